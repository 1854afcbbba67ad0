/*
 * Keeps application-wide settings in static fields: the OCR interface name lists per category
 * (text, table, math, translation, column), a temp path, the main form, border colors and a server
 * address string. ApplyOcrSettings reconciles the stored configuration with the built-in defaults.
 * MergeItems aligns each saved item list with the default names, and ResolveItem replaces any
 * current selection that is missing or disabled with a fallback. UserDataStore.ApplyOnUiThread
 * then receives the result, and the Sync methods rebuild the published name arrays from enabled
 * entries. Getters return the stored array references rather than copies.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;

public static class SharedState
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static MainForm mainForm;

    /// <summary>
    /// Default name lists per category. They seed the published arrays below and set the order that
    /// MergeItems imposes on saved lists.
    /// </summary>
    public static string[] DefaultColumnItems = new string[]{
    StringTable.ays(1503796172),
    StringTable.ays(1503796382),
    StringTable.ays(1503796534)};
    public static string[] DefaultTextItems = new string[]{
    StringTable.ays(1503795510),
    StringTable.ays(1503796172),
    StringTable.ays(1503796265),
    StringTable.ays(1503796429),
    StringTable.ays(1503796446),
    StringTable.ays(1503796340),
    StringTable.ays(1503796246),
    StringTable.ays(1503796291),
    StringTable.ays(1503796325),
    StringTable.ays(1503796306),
    StringTable.ays(1503796402),
    StringTable.ays(1503796367),
    StringTable.ays(1503796382),
    StringTable.ays(1503796519),
    StringTable.ays(1503796534),
    StringTable.ays(1503796487)};
    public static string[] DefaultTableItems = new string[] {
    StringTable.ays(1503795510),
    StringTable.ays(1503796172),
    StringTable.ays(1503796265),
    StringTable.ays(1503796883),
    StringTable.ays(1503796461),
    StringTable.ays(1503796979),
    StringTable.ays(1503796930),
    StringTable.ays(1503797028),
    StringTable.ays(1503796949),
    StringTable.ays(1503797043),
    StringTable.ays(1503796994)};
    public static string[] DefaultMathItems = new string[] {
    StringTable.ays(1503797175),
    StringTable.ays(1503797234),
    StringTable.ays(1503797140),
    StringTable.ays(1503797125),
    StringTable.ays(1503797219)};
    public static string[] DefaultTransItems = new string[] {
    StringTable.ays(1503789389),
    StringTable.ays(1503789404),
    StringTable.ays(1503789483),
    StringTable.ays(1503789498),
    StringTable.ays(1503789549),
    StringTable.ays(1503789449),
    StringTable.ays(1503789464),
    StringTable.ays(1503789564)};
    /// <summary>
    /// Starts as the same array object as DefaultTextItems, and setters replace the reference
    /// without copying. Editing a returned array in place therefore edits the shared one, including
    /// the default array until a Set call replaces it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string[] textItems = DefaultTextItems;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string[] tableItems = DefaultTableItems;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string[] mathItems = DefaultMathItems;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string[] transItems = DefaultTransItems;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string[] columnItems = DefaultColumnItems;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string tempPath = string.Concat(Path.GetTempPath(), StringTable.ays(1503886201));
    public static Color HighlightColor = Palette.Blue;
    public static Color AccentColor = Palette.Blue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static Color idleBorderColor = Color.LightGray;
    /// <summary>
    /// Static initializers run in textual order and Color is a value type, so this copies
    /// HighlightColor's initial value. Later assignments to HighlightColor don't reach it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static Color activeBorderColor = HighlightColor;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string serverAddress = StringTable.ays(1503886152);

    public static void SetTextItems(string[] items)
    {
        textItems = items;
    }
    public static string[] GetTextItems()
    {
        return textItems;
    }
    public static void SetTableItems(string[] items)
    {
        tableItems = items;
    }
    public static string[] GetTableItems()
    {
        return tableItems;
    }
    public static void SetMathItems(string[] items)
    {
        mathItems = items;
    }
    public static string[] GetMathItems()
    {
        return mathItems;
    }
    public static void SetTransItems(string[] items)
    {
        transItems = items;
    }
    public static string[] GetTransItems()
    {
        return transItems;
    }
    public static void SetColumnItems(string[] items)
    {
        columnItems = items;
    }
    public static string[] GetColumnItems()
    {
        return columnItems;
    }
    public static void SetTempPath(string path)
    {
        tempPath = path;
    }
    public static string GetTempPath()
    {
        return tempPath;
    }
    /// <summary>
    /// The form is held until replaced; GetMainForm returns null before the first SetMainForm call.
    /// </summary>
    public static void SetMainForm(MainForm form)
    {
        mainForm = form;
    }
    public static MainForm GetMainForm()
    {
        return mainForm;
    }
    public static void SetIdleBorderColor(Color color)
    {
        idleBorderColor = color;
    }
    public static Color GetIdleBorderColor()
    {
        return idleBorderColor;
    }
    public static void SetActiveBorderColor(Color color)
    {
        activeBorderColor = color;
    }
    public static Color GetActiveBorderColor()
    {
        return activeBorderColor;
    }
    public static void SetServerAddress(string name)
    {
        serverAddress = name;
    }
    public static string GetServerAddress()
    {
        return serverAddress;
    }

    /// <summary>
    /// Appends one enabled entry per name, without clearing the list or checking for duplicates.
    /// </summary>
    public static void FillItems(List<InterfaceItemInfo> items, string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            InterfaceItemInfo item = new InterfaceItemInfo();
            item.Text = names[i];
            item.Enable = true;
            items.Add(item);
        }
    }
    public static void MergeItems(List<InterfaceItemInfo> items, string[] names)
    {
        // The old entries are snapshotted before clearing so their Enable flags can be carried
        // over.
        InterfaceItemInfo[] previous = new InterfaceItemInfo[items.Count];
        items.CopyTo(previous);
        items.Clear();
        // The result follows names exactly. Each name reuses the first old entry with equal Text,
        // or else gets a new enabled entry, and old entries with no matching name are dropped.
        // Example: old [A disabled, X] with names [A, B] gives [A disabled (same object), B
        // enabled].
        for (int i = 0; i < names.Length; i++)
        {
            InterfaceItemInfo item = new InterfaceItemInfo();
            item.Text = names[i];
            item.Enable = true;
            for (int j = 0; j < previous.Length; j++)
            {
                if (names[i] == previous[j].Text)
                {
                    item = previous[j];
                    break;
                }
            }
            items.Add(item);
        }
    }
    public static string ResolveItem(List<InterfaceItemInfo> items, List<ConfigModels.CustomScriptEntry> customItems, string current, string fallback)
    {
        // A null or empty selection falls back at once.
        if (string.IsNullOrEmpty(current))
        {
            return fallback;
        }
        // Names with this prefix refer to custom script entries. The lookup key drops the first
        // character of current, and current (prefix included) is kept only if that entry exists
        // and is enabled.
        if (current.StartsWith(StringTable.ays(1503799166)))
        {
            string key = current.Substring(1);
            ConfigModels.CustomScriptEntry custom = customItems.FirstOrDefault(entry => entry.text == key);
            if (custom != null && custom.Enable)
            {
                return current;
            }
        }
        else
        {
            // Otherwise the name must match a built-in item exactly and be enabled. Every failed
            // check ends in fallback.
            InterfaceItemInfo item = items.FirstOrDefault(entry => entry.Text == current);
            if (item != null && item.Enable)
            {
                return current;
            }
        }
        return fallback;
    }
    public static void ApplyOcrSettings()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // Merging first makes each saved list match the defaults, so the ResolveItem checks below
        // see only default names among the built-ins.
        MergeItems(config.Interfacelist.Ori_TxtinterfaceItem, DefaultTextItems);
        MergeItems(config.Interfacelist.Ori_TableinterfaceItem, DefaultTableItems);
        MergeItems(config.Interfacelist.Ori_ColumninterfaceItem, DefaultColumnItems);
        MergeItems(config.Interfacelist.Ori_MathinterfaceItem, DefaultMathItems);
        MergeItems(config.Interfacelist.Ori_TransinterfaceItem, DefaultTransItems);
        // Math and translation use their own fallback strings; the other three categories share
        // one.
        config.Interface.TxtOCR = ResolveItem(config.Interfacelist.Ori_TxtinterfaceItem, config.CustOCRTxt.CustomItem, config.Interface.TxtOCR, StringTable.ays(1503796172));
        config.Interface.TableOCR = ResolveItem(config.Interfacelist.Ori_TableinterfaceItem, config.CustOCRTable.CustomItem, config.Interface.TableOCR, StringTable.ays(1503796172));
        config.Interface.ColumnOCR = ResolveItem(config.Interfacelist.Ori_ColumninterfaceItem, config.CustOCRColumn.CustomItem, config.Interface.ColumnOCR, StringTable.ays(1503796172));
        config.Interface.MathOCR = ResolveItem(config.Interfacelist.Ori_MathinterfaceItem, config.CustOCRMath.CustomItem, config.Interface.MathOCR, StringTable.ays(1503796221));
        config.Interface.Trans = ResolveItem(config.Interfacelist.Ori_TransinterfaceItem, config.CustOCRTrans.CustomItem, config.Interface.Trans, StringTable.ays(1503789404));
        // The Sync calls come after the resolved config is handed over, and each one reloads the
        // configuration through LoadOrCreateConfig before rebuilding its array.
        UserDataStore.ApplyOnUiThread(config);
        SyncTextItems();
        SyncTableItems();
        SyncMathItems();
        SyncTransItems();
        SyncColumnItems();
    }
    public static void SetItemEnabled(List<InterfaceItemInfo> items, string name, bool enabled)
    {
        // Updates every entry with matching text, not just the first; an unknown name changes
        // nothing.
        for (int i = 0; i < items.Count; i++)
        {
            if (name == items[i].Text)
            {
                items[i].Enable = enabled;
            }
        }
    }
    public static string[] CollectEnabledItems(List<InterfaceItemInfo> items, List<ConfigModels.CustomScriptEntry> customItems)
    {
        List<string> result = new List<string>();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Enable)
            {
                result.Add(items[i].Text);
            }
        }
        // Custom entries come after the built-ins and get the same prefix ResolveItem checks, so a
        // returned name can be resolved back to its entry.
        for (int i = 0; i < customItems.Count; i++)
        {
            if (customItems[i].Enable)
            {
                result.Add(StringTable.ays(1503799166) + customItems[i].text);
            }
        }
        return result.ToArray();
    }
    public static void SyncTextItems()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // An empty saved list is seeded from the defaults as enabled entries. A non-empty list is
        // used as stored, even if it lacks some default names.
        if (config.Interfacelist.Ori_TxtinterfaceItem.Count == 0)
        {
            MergeItems(config.Interfacelist.Ori_TxtinterfaceItem, DefaultTextItems);
        }
        SetTextItems(CollectEnabledItems(config.Interfacelist.Ori_TxtinterfaceItem, config.CustOCRTxt.CustomItem));
    }
    public static void SyncTableItems()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        if (config.Interfacelist.Ori_TableinterfaceItem.Count == 0)
        {
            MergeItems(config.Interfacelist.Ori_TableinterfaceItem, DefaultTableItems);
        }
        SetTableItems(CollectEnabledItems(config.Interfacelist.Ori_TableinterfaceItem, config.CustOCRTable.CustomItem));
    }
    public static void SyncMathItems()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        if (config.Interfacelist.Ori_MathinterfaceItem.Count == 0)
        {
            MergeItems(config.Interfacelist.Ori_MathinterfaceItem, DefaultMathItems);
        }
        SetMathItems(CollectEnabledItems(config.Interfacelist.Ori_MathinterfaceItem, config.CustOCRMath.CustomItem));
    }
    public static void SyncTransItems()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        if (config.Interfacelist.Ori_TransinterfaceItem.Count == 0)
        {
            MergeItems(config.Interfacelist.Ori_TransinterfaceItem, DefaultTransItems);
        }
        SetTransItems(CollectEnabledItems(config.Interfacelist.Ori_TransinterfaceItem, config.CustOCRTrans.CustomItem));
    }
    public static void SyncColumnItems()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        if (config.Interfacelist.Ori_ColumninterfaceItem.Count == 0)
        {
            MergeItems(config.Interfacelist.Ori_ColumninterfaceItem, DefaultColumnItems);
        }
        SetColumnItems(CollectEnabledItems(config.Interfacelist.Ori_ColumninterfaceItem, config.CustOCRColumn.CustomItem));
    }

    /// <summary>
    /// Fixed RGB values, with Blue seeding HighlightColor and AccentColor. The fields are not
    /// readonly, so any assignment changes what every later reader gets.
    /// </summary>
    public static class Palette
    {
        public static Color Blue = Color.FromArgb(30, 144, 255);
        public static Color Purple = Color.FromArgb(151, 16, 255);
        public static Color Red = Color.FromArgb(255, 30, 16);
        public static Color Green = Color.FromArgb(26, 173, 25);
        public static Color Pink = Color.FromArgb(253, 168, 189);
        public static Color Gray = Color.FromArgb(90, 90, 90);
        public static Color Orange = Color.FromArgb(255, 128, 0);
    }
}
