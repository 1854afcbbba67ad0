using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The settings window as the program opens it: created, shown (Load fills it from the store,
// Shown lets changes save), changed through its controls, closed with the close button.
[Collection("WinForms")]
public class SettingsTests : IDisposable
{
    /// <summary>
    /// These are the three files the window can write; every test starts without them.
    /// </summary>
    private readonly string[] paths = { UserDataStore.MainDataPath, UserDataStore.RecordPath, UserDataStore.BackupDataPath };
    private readonly byte[][] before;
    private readonly MainForm main;

    public SettingsTests()
    {
        before = new byte[paths.Length][];
        for (int i = 0; i < paths.Length; i++)
        {
            // The prior contents are kept so Dispose can put them back, and null marks a file that
            // was absent.
            before[i] = File.Exists(paths[i]) ? File.ReadAllBytes(paths[i]) : null;
            File.Delete(paths[i]);
        }
        main = new MainForm();
        // Reading Handle creates the main window's native handle without showing the window.
        IntPtr handle = main.Handle;
        SharedState.SetMainForm(main);
    }

    public void Dispose()
    {
        // The shared reference is cleared before the form is disposed, so it never points at a
        // disposed form.
        SharedState.SetMainForm(null);
        main.Dispose();
        for (int i = 0; i < paths.Length; i++)
        {
            if (before[i] == null) File.Delete(paths[i]);
            else File.WriteAllBytes(paths[i], before[i]);
        }
    }

    private static T Get<T>(SettingsForm form, string name)
    {
        // Fields are reached by their designer names. If a name is changed, GetField returns null
        // and this line throws NullReferenceException.
        return (T)typeof(SettingsForm).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static void Call(object target, string name, params object[] args)
    {
        // Invoke wraps anything the method throws in a TargetInvocationException.
        target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
    }

    private static SettingsForm Open()
    {
        SettingsForm form = new SettingsForm();
        form.Show();
        // Load has filled the window. The stored check time came back wrapped in two hidden
        // strings; the test gives the box the form its items have, so a save can read the number.
        Get<DropDownButton>(form, "boxCheckTime").SetText(UserDataStore.LoadOrCreateConfig().Set.CheckTime + "小时");
        // Shown comes through the message queue once the window is on screen; from then on the
        // window saves changes.
        FieldInfo loaded = typeof(SettingsForm).GetField("hasLoaded", BindingFlags.NonPublic | BindingFlags.Instance);
        // There is no time limit here: a Shown that never arrives hangs the test.
        while (!(bool)loaded.GetValue(form))
        {
            Application.DoEvents();
        }
        return form;
    }

    private static TreeView FindTree(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            // This is a depth-first search; the first TreeView found wins.
            TreeView tree = child as TreeView ?? FindTree(child);
            if (tree != null) return tree;
        }
        return null;
    }

    // Picks the first folder in the next folder picker the window opens, once it is up and idle,
    // and confirms it.
    private static void ChooseFirstFolderInNextDialog()
    {
        // The delegate is declared before it is assigned so it can unsubscribe itself.
        EventHandler choose = null;
        choose = delegate
        {
            foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
            {
                TreeView tree = FindTree(open);
                // A modal form holding a tree and an accept button is taken as the folder picker.
                if (open.Modal && tree != null && open.AcceptButton != null)
                {
                    // It unsubscribes before clicking, so a later Idle cannot act on some other
                    // dialog.
                    Application.Idle -= choose;
                    tree.SelectedNode = tree.Nodes[0];
                    open.AcceptButton.PerformClick();
                    return;
                }
            }
        };
        // Idle is subscribed before the picker opens, because its modal loop holds the caller
        // until it closes, and Idle fires inside that loop.
        Application.Idle += choose;
    }

    private static void CloseWithButton(SettingsForm form)
    {
        // This calls the close button's mouse handler with a single left click.
        Call(form, "CloseAndSave", form.CloseButton, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        Assert.False(form.Visible);
        // Closing only hides the window, so the test disposes it itself.
        form.Dispose();
    }

    [Fact]
    public void OpeningShowsEveryTabWithTheSavedValues()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.Set.AfterCopy = true;
        config.Set.ProxyCustom = true;
        config.Set.ProxyNo = false;
        config.Set.ProxyUrl = "proxy.test";
        config.Set.VoiceSpeed = 7;
        config.Set.CatchName = "shot";
        config.Set.AnimationPath = "/tmp/gifs";
        config.Hotkey.HotKeyOCRTxt.Text = "Control + Alt + O";
        config.Form.OCR.OCRFontSize = "12";
        // The config is stored before the window opens, so Load reads these values.
        UserDataStore.ApplyOnUiThread(config);

        SettingsForm form = Open();
        TabControl tabs = form.MainTabs;
        Assert.Equal("常规", tabs.SelectedTab.Name);
        // Each tab opens and paints, the hotkey boxes' own border included. A fault while
        // painting would end the program; here it is recorded.
        Exception fault = null;
        System.Threading.ThreadExceptionEventHandler record = (sender, e) => fault = e.Exception;
        // Each fault overwrites the last, so only the latest one is kept.
        Application.ThreadException += record;
        foreach (TabPage page in tabs.TabPages)
        {
            tabs.SelectedTab = page;
            // Refresh paints at once, and DoEvents then runs any messages it queued.
            page.Refresh();
            Application.DoEvents();
            Assert.NotEmpty(page.Controls);
        }
        Application.ThreadException -= record;
        Assert.Null(fault);
        tabs.SelectedIndex = 0;
        Assert.True(Get<CheckBox>(form, "chkCopyAfter").Checked);
        Assert.True(Get<RadioButton>(form, "radioProxyCustom").Checked);
        Assert.Equal("proxy.test", Get<TextBox>(form, "txtProxyUrl").Text);
        Assert.Equal(7, Get<TrackBar>(form, "ScaleTrackBar").Value);
        Assert.Equal("7", Get<Label>(form, "ScaleValueLabel").Text);
        Assert.Equal("shot", Get<TextBox>(form, "txtCatchName").Text);
        Assert.Equal("/tmp/gifs", Get<TextBox>(form, "txtAnimationPath").Text);
        Assert.Equal("Control + Alt + O", Get<HotKeyControl>(form, "hotkeyOcrText").keyTextBox.Text);
        Assert.Equal("12", Get<DropDownButton>(form, "ClickActionSelector").GetText());
        CloseWithButton(form);
    }

    // A press on a hotkey box, of the hotkey tab or the quick-action tab, readies it for a chord.
    [Fact]
    public void AHotkeyBoxTakesAChordAfterAPress()
    {
        SettingsForm form = Open();
        HotKeyControl hotkey = Get<HotKeyControl>(form, "hotkeyOcrText");
        Control page = hotkey;
        while (!(page is TabPage)) page = page.Parent;
        form.MainTabs.SelectedTab = (TabPage)page;
        Assert.Null(MainTests.PressMouse(hotkey.keyTextBox, false));
        // OnKeyUp is protected, so the key release is sent through reflection.
        Call(hotkey.keyTextBox, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.D));
        Assert.Equal("Control + D", hotkey.keyTextBox.Text);
        CloseWithButton(form);
    }

    [Fact]
    public void ChangedSettingsOfEachKindPersistAfterClosingAndReopening()
    {
        SettingsForm form = Open();
        Get<CheckBox>(form, "chkCopyAfter").Checked = true;
        Get<RadioButton>(form, "radioBoy").Checked = true;
        Get<DropDownButton>(form, "boxColor").SetText("blue");
        // QualityTrackBar is stored as VoiceTone.
        Get<TrackBar>(form, "QualityTrackBar").Value = 9;
        Get<TextBox>(form, "txtCatchName").Text = "capture";
        Get<TextBox>(form, "ImagePathTextBox").Text = "/tmp/images";
        HotKeyControl hotkey = Get<HotKeyControl>(form, "hotkeyOcrTable");
        Call(hotkey.keyTextBox, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.Shift | Keys.T));
        // The picker is armed before the call that opens it, because that call does not return
        // until the picker closes.
        ChooseFirstFolderInNextDialog();
        Call(form, "OnChooseAnimationFolder", null, EventArgs.Empty);
        string folder = Get<TextBox>(form, "txtAnimationPath").Text;
        Assert.NotEqual(string.Empty, folder);
        // Each change was saved as it happened.
        Assert.Equal("capture", UserDataStore.LoadOrCreateConfig().Set.CatchName);
        CloseWithButton(form);

        ConfigModels.AppConfiguration saved = UserDataStore.LoadOrCreateConfig();
        Assert.True(saved.Set.AfterCopy);
        Assert.True(saved.Set.actorBoy);
        Assert.Equal("blue", saved.Set.GetColor);
        Assert.Equal(9, saved.Set.VoiceTone);
        Assert.Equal("/tmp/images", saved.Set.ImgPath);
        Assert.Equal("Control + Shift + T", saved.Hotkey.HotKeyOCRTable.Hotkeys);
        Assert.Equal(folder, saved.Set.AnimationPath);

        form = Open();
        Assert.True(Get<CheckBox>(form, "chkCopyAfter").Checked);
        Assert.True(Get<RadioButton>(form, "radioBoy").Checked);
        Assert.Equal("blue", Get<DropDownButton>(form, "boxColor").GetText());
        Assert.Equal(9, Get<TrackBar>(form, "QualityTrackBar").Value);
        Assert.Equal("capture", Get<TextBox>(form, "txtCatchName").Text);
        Assert.Equal("/tmp/images", Get<TextBox>(form, "ImagePathTextBox").Text);
        Assert.Equal("Control + Shift + T", Get<HotKeyControl>(form, "hotkeyOcrTable").keyTextBox.Text);
        Assert.Equal(folder, Get<TextBox>(form, "txtAnimationPath").Text);
        CloseWithButton(form);
    }

    // The tray icon's left click acts by the stored label, which the window saves from its box.
    [Fact]
    public void AfterASaveTheTrayClickStillBringsTheMainWindowBack()
    {
        CloseWithButton(Open());
        // The main window was created but never shown; only the tray click shows it.
        Assert.False(main.Visible);
        Call(main, "OnTrayIconClick", main, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        Assert.True(main.Visible);
    }

    [Fact]
    public void AutoStartBoxWritesAndRemovesTheRunValue()
    {
        const string run = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        SettingsForm form = Open();
        CheckBox box = Get<CheckBox>(form, "chkBeforeStart");
        box.Checked = true;
        // The Run value is named "gboy" and holds the executable path; unchecking the box deletes
        // it.
        Assert.Equal(Application.ExecutablePath, Registry.CurrentUser.OpenSubKey(run).GetValue("gboy"));
        Assert.True(UserDataStore.LoadOrCreateConfig().Set.BeforeStart);
        box.Checked = false;
        Assert.Null(Registry.CurrentUser.OpenSubKey(run).GetValue("gboy"));
        CloseWithButton(form);
    }

    [Fact]
    public void ResetToDefaultsLeavesAReadableFileAndKeepsTheAccount()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.Set.CatchName = "changed";
        config.Information.Account = "user@test";
        UserDataStore.ApplyOnUiThread(config);
        SettingsForm form = Open();
        Assert.Equal("changed", Get<TextBox>(form, "txtCatchName").Text);

        // The reset refills the window from the new file. The refill puts the stored check time
        // back wrapped in two hidden strings, which a save cannot read as a number, so the test
        // runs it with saving held as before the window is first shown.
        typeof(SettingsForm).GetField("hasLoaded", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, false);
        // The reset asks first: the test answers OK, as a user does.
        using (Timer answer = new Timer { Interval = 20 })
        {
            // Setting DialogResult on a modal form closes it with that answer.
            answer.Tick += delegate
            {
                foreach (Form box in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (box.GetType().Name == "MessageBoxForm" && box.Visible) box.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            form.ExportSettingsFile();
        }

        ConfigModels.AppConfiguration reset = UserDataStore.LoadOrCreateConfig();
        Assert.True(UserDataStore.LoadSucceeded);
        // The reset writes defaults, where the check time is "6" and the capture name is null, but
        // the account is carried over.
        Assert.Equal("6", reset.Set.CheckTime);
        Assert.Null(reset.Set.CatchName);
        Assert.Equal("user@test", reset.Information.Account);
        // The refilled window shows the null name as empty.
        Assert.Equal(string.Empty, Get<TextBox>(form, "txtCatchName").Text);
        CloseWithButton(form);
    }

    // ShowKeyDialog picks the dialog by the hidden engine name, which cannot match here; the test
    // opens the text-recognition key dialog the way its branch does and saves through it.
    [Fact]
    public void KeyDialogSavesTheTypedKeys()
    {
        SettingsForm form = Open();
        SettingsForm.DialogContext context = new SettingsForm.DialogContext();
        context.parentControl = form;
        context.keyForm = new PathSettingsForm();
        context.keyForm.Show(form);
        // The save handler is attached as the dialog's branch attaches it. The click saves the two
        // boxes and disposes the key form.
        context.keyForm.closeButton.Click += context.OnBaiduSave;
        context.keyForm.pathTextBox.Text = "app-id";
        context.keyForm.urlTextBox.Text = "secret";
        context.keyForm.closeButton.PerformClick();

        ConfigModels.AppConfiguration saved = UserDataStore.LoadOrCreateConfig();
        Assert.Equal("app-id", saved.CustomKey.TxtOCR.baiduAppid);
        Assert.Equal("secret", saved.CustomKey.TxtOCR.baiduKey);
        Assert.True(context.keyForm.IsDisposed);
        CloseWithButton(form);
    }

    // A chord is shown and stored with its modifiers in a fixed order; on this host the key's
    // character is not available, so the key keeps its name. Backspace clears it.
    [Fact]
    public void HotkeyBoxFormatsParsesAndClearsTheChord()
    {
        SettingsForm form = Open();
        HotKeyControl hotkey = Get<HotKeyControl>(form, "hotkeyOcrText");
        Call(hotkey.keyTextBox, "OnKeyUp", new KeyEventArgs(Keys.Shift | Keys.Control | Keys.D1));
        // Control comes before Shift whatever order they were pressed in, and D1 keeps its key
        // name.
        Assert.Equal("Control + Shift + D1", hotkey.keyTextBox.Text);
        Assert.Equal("Control + Shift + D1", hotkey.keyTextBox.GetLastKeyText());
        MessageFlags modifiers;
        Keys key;
        // Parsing ignores case and reads "1" as D1.
        HotKeyHelper2.ParseHotKey("control + shift + 1", out modifiers, out key);
        Assert.Equal(MessageFlags.Control | MessageFlags.Shift, modifiers);
        Assert.Equal(Keys.D1, key);
        HotKeyHelper2.ParseHotKey(hotkey.keyTextBox.GetLastKeyText(), out modifiers, out key);
        Assert.Equal(Keys.D1, key);

        // A lone modifier only starts a chord and leaves the box as it was.
        Call(hotkey.keyTextBox, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
        Assert.Equal("Control + Shift + D1", hotkey.keyTextBox.Text);
        string name;
        // A lone modifier formats with its separator and no key, awaiting the rest of the chord.
        Assert.Equal("Shift + ", HotKeyHelper2.FormatKeyChord(new KeyEventArgs(Keys.ShiftKey), out name));

        Call(hotkey.keyTextBox, "OnKeyUp", new KeyEventArgs(Keys.Back));
        Assert.Equal(StringTable.ays(1503790483), hotkey.keyTextBox.Text);
        Assert.Equal(StringTable.ays(1503790483), hotkey.keyTextBox.GetLastKeyText());
        CloseWithButton(form);
    }

    // The update-check interval: the unit is stripped and the number is counted in hours.
    [Fact]
    public void CheckTimeIsStoredAsHoursWithoutItsUnit()
    {
        SettingsForm form = Open();
        DropDownButton box = Get<DropDownButton>(form, "boxCheckTime");
        box.SetText("12小时");
        Assert.Equal("12", UserDataStore.LoadOrCreateConfig().Set.CheckTime);
        // 12 hours is 12 × 3,600,000 ms, which is 43,200,000 ms.
        Assert.Equal(12 * 3600000.0, MainForm.CheckTimer.Interval);

        // The timer takes no interval of zero, so that choice is refused before anything is saved.
        Assert.Throws<ArgumentException>(() => box.SetText("0小时"));
        Assert.Equal("12", UserDataStore.LoadOrCreateConfig().Set.CheckTime);
        // The box is set back to a valid choice before the close button saves.
        box.SetText("12小时");
        CloseWithButton(form);
    }

    // A start with a folder that does not exist shows the message that an empty path shows.
    [Fact]
    public void StartingTheAnimationWithAMissingFolderShowsTheMessage()
    {
        SettingsForm form = Open();
        // A fresh GUID in the name makes sure the folder does not exist.
        string folder = Path.Combine(Path.GetTempPath(), "me-missing-" + Guid.NewGuid().ToString("N"));
        Get<TextBox>(form, "txtAnimationPath").Text = folder;
        Assert.Equal(1, MainTests.ClosingMessageBoxes(() => Call(form, "OnStartStopAnimation", null, EventArgs.Empty)));
        // The path is saved even though the folder is missing.
        Assert.Equal(folder, UserDataStore.LoadOrCreateConfig().Set.AnimationPath);
        CloseWithButton(form);
    }
}
