/*
 * Manages the app's local data files in the Tiling folder: a DES-hex encoded main config with a
 * backup copy, an encoded account file, a plain record file and writers for custom paths.
 * LoadOrCreateConfig is the main entry. It creates the folder and seeds the main file on first
 * run, reads it with a fallback to the backup, and fills missing sections through ConvertJson.
 * BackupMainData and RestoreMainData copy between the main and backup files. MergeImportedConfig
 * decodes incoming data, keeps local paths and current credentials, and hands the result to the
 * main form's thread. The nested action classes carry a config into those Invoke calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using VelnoVel;

public static partial class UserDataStore
{
    private const string DesKey = "DES_KEY_PLACEHOLDER";

    /// <summary>
    /// Path.Combine here gives the same folder that ConfigFile builds by concatenation, so both
    /// classes share files.
    /// </summary>
    public static string AppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                    "Tiling");

    public static string MainDataPath = AppDataFolder + "\\iTOOL_JSON.json";
    /// <summary>
    /// Holds the last main file copy that decoded to non-null; LoadOrCreateConfig falls back to it.
    /// </summary>
    public static string BackupDataPath = AppDataFolder + "\\iTOOL_JSON_LIST.json";
    public static string TempPath = AppDataFolder + "\\iTOOL_JSON_custom.json";
    public static string CachePath = AppDataFolder + "\\iTOOL_JSON_PRO.json";
    public static string RecordPath = AppDataFolder + "\\iTOOL_JSON_UPDATE.json";
    public static string HistoryPath = AppDataFolder + "\\cfg.cfg";

    public static string SettingsPath = AppDataFolder + "\\iTOOL_JSON_DOWN.json";

    /// <summary>
    /// Only LoadOrCreateConfig assigns this, and only ever to false, so one failed load stays
    /// visible for the rest of the process.
    /// </summary>
    public static bool LoadSucceeded = true;

    public static void BackupMainData()
    {
        // All exceptions are swallowed, so a failed backup gives no signal to the caller.
        try
        {
            if (!Directory.Exists(AppDataFolder)) Directory.CreateDirectory(AppDataFolder);

            if (File.Exists(MainDataPath))
            {
                var content = TextFileIO.ReadAllText(MainDataPath);
                var account = DesCrypto.DecryptFromHex(content, DesKey);

                // The copy happens only when the main file decodes to non-null, so an undecodable
                // main file does not replace the last good backup. The overwrite flag replaces any
                // earlier backup.
                if (account != null) File.Copy(MainDataPath, BackupDataPath, true);
            }
        }
        catch
        {
        }
    }

    public static void RestoreMainData()
    {
        // Copies with no decode check whenever the backup exists, and overwrites the main file.
        // Exceptions propagate.
        if (File.Exists(BackupDataPath)) File.Copy(BackupDataPath, MainDataPath, true);
    }

    public static UserAccount LoadUploadRecord()
    {
        UserAccount record;
        // Reads the same SettingsPath file as LoadStateRecord but deserializes it as UserAccount.
        // It returns null when the file is absent, while read, decode or JSON errors propagate.
        if (File.Exists(SettingsPath))
        {
            var fileeList = TextFileIO.ReadAllText(SettingsPath);
            var debe = DesCrypto.DecryptFromHex(fileeList, DesKey);
            var deserbe =JsonConvert.DeserializeObject<UserAccount>(debe);
            record=deserbe;
        }else record = null;
        return record;
    }
    
    public static void SaveUploadRecord(UserAccount value)
    {
    }

    public static Account LoadStateRecord()
    {
        Account record;
        // Returns null only when the file is absent; other failures throw to the caller.
        if (File.Exists(SettingsPath))
        {
            var fileeList = TextFileIO.ReadAllText(SettingsPath);
            var debe = DesCrypto.DecryptFromHex(fileeList, DesKey);
            var deserbe = JsonConvert.DeserializeObject<Account>(debe);
            record = deserbe;
        }
        else
        {
            record = null;
        }

        return record;
    }

    public static void SaveStateRecord(Account value)
    {
        // Counterpart of LoadStateRecord: serialize, encode with the same key and overwrite
        // SettingsPath. Nothing here creates the folder.
        var data = JsonConvert.SerializeObject(value);
        var encryptdata = DesCrypto.EncryptToHex(data, DesKey);
        TextFileIO.WriteAllText(SettingsPath,encryptdata);
    }

    /// <summary>
    ///     本地个性配置
    /// </summary>
    /// <returns></returns>
    public static ConfigModels.AppConfiguration LoadRecordConfig()
    {
        // Reads RecordPath as plain JSON with no decoding. Empty text deserializes to null, and
        // ConvertJson then throws NullReferenceException.
        var json = TextFileIO.ReadAllText(RecordPath);
        var deserbe = JsonConvert.DeserializeObject<ConfigModels.AppConfiguration>(json);
        var result = ConvertJson(deserbe);
        return result;
    }

    /// <summary>
    ///     读取加密的配置文件
    /// </summary>
    public static ConfigModels.AppConfiguration ReadConfigFile(string path)
    {
        var content = TextFileIO.ReadAllText(path);
        var decrypted = DesCrypto.DecryptFromHex(content, DesKey);
        // ConvertJson is not applied, so sections missing from the file stay null.
        var config = JsonConvert.DeserializeObject<ConfigModels.AppConfiguration>(decrypted);
        var result = config;
        return result;
    }

    /// <summary>
    ///     检查账号
    /// </summary>
    public static bool IsMainDataValid()
    {
        // Returns true only when the main file reads, decodes to non-null text and that text
        // parses as AppConfiguration JSON. Any exception returns false, including Json.NET
        // rejecting a null string.
        try
        {
            var content = TextFileIO.ReadAllText(MainDataPath);
            var account = DesCrypto.DecryptFromHex(content, DesKey);
            var data = JsonConvert.DeserializeObject<ConfigModels.AppConfiguration>(account);

            if (account == null)
                return false;
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    ///     读取配置文件,不存在时创建默认配置
    /// </summary>
    public static ConfigModels.AppConfiguration LoadOrCreateConfig()
    {
        // Pre-created so that a failure still returns a non-null object, but ConvertJson is never
        // applied to it.
        ConfigModels.AppConfiguration result = new ConfigModels.AppConfiguration();
        try
        {
            if (!Directory.Exists(AppDataFolder)) Directory.CreateDirectory(AppDataFolder);
            //新人
            if (!File.Exists(MainDataPath))
            {
                // First run: the default JSON comes from Resources2.GetText02(). It must contain
                // Set, or the next line throws into the catch.
                var tips = JsonConvert.DeserializeObject<ConfigModels.AppConfiguration>(Resources2.GetText02());
                tips.Set.SoundPath = AppDomain.CurrentDomain.BaseDirectory + "\\Resource\\杂项\\语音\\老师BdMs.mp3";
                var defaultvalue = JsonConvert.SerializeObject(tips);
                var encrypvalue = DesCrypto.EncryptToHex(defaultvalue, DesKey);
                // Stored encoded, so the read below takes the same path as an existing file.
                TextFileIO.WriteAllText(MainDataPath,encrypvalue);
            }

            //文件为空防止检查失败
            if (!File.Exists(RecordPath)) File.Create(RecordPath).Dispose();

            var content = TextFileIO.ReadAllText(MainDataPath);
            var account = DesCrypto.DecryptFromHex(content, DesKey);

            // Falls back to the backup copy. The backup file is not checked for existence, so any
            // failure there lands in the catch.
            if (account == null)
            {
                content = TextFileIO.ReadAllText(BackupDataPath);
                account = DesCrypto.DecryptFromHex(content, DesKey);
            }

            // If both decodes gave null, Json.NET throws on the null string, which also lands in
            // the catch.
            var jsons = JsonConvert.DeserializeObject<ConfigModels.AppConfiguration>(account);
            result = ConvertJson(jsons);
        }
        catch (Exception)
        {
            LoadSucceeded = false;
        }

        return result;
    }

    /// <summary>
    /// Repairs a deserialized config in place: each listed section, list and hotkey binding that is
    /// null gets a fresh instance, and existing values are kept. Callers can then dereference these
    /// members without null checks. Parents such as CustomPanel, Form, CustomKey and Hotkey are
    /// filled before their children, so the nested checks never meet a null parent. A null argument
    /// throws.
    /// </summary>
    private static ConfigModels.AppConfiguration ConvertJson(ConfigModels.AppConfiguration jsons)
    {
        //详细信息
        if (jsons.Information == null) jsons.Information = new ConfigModels.AccountInfo();
        //自定义面板
        if (jsons.CustomPanel == null) jsons.CustomPanel = new ConfigModels.PanelLayout();
        if (jsons.CustomPanel.PanelSet == null) jsons.CustomPanel.PanelSet = new List<ConfigModels.PanelCell>();
        //表单识别
        if (jsons.Form == null) jsons.Form = new ConfigModels.CaptureState();
        //批量文件
        if (jsons.Batch == null) jsons.Batch = new ConfigModels.BatchSettings();
        if (jsons.Form.OCR == null) jsons.Form.OCR = new ConfigModels.OcrTextSettings();
        if (jsons.Form.Trans == null) jsons.Form.Trans = new ConfigModels.TransSettings();
        //操作设置
        if (jsons.Set == null) jsons.Set = new ConfigModels.ApplicationSettings();
        //滴答主页
        if (jsons.Interface == null) jsons.Interface = new ConfigModels.ApiUrls();

        #region 功能设置项

        //自定义截图
        if (jsons.CustomKey == null) jsons.CustomKey = new ConfigModels.OcrSettings();
        //文本识别
        if (jsons.CustomKey.TxtOCR == null) jsons.CustomKey.TxtOCR = new ConfigModels.OcrEngineKeys();
        //竖排识别
        if (jsons.CustomKey.ColumnOCR == null) jsons.CustomKey.ColumnOCR = new ConfigModels.ColumnOcrKeys();
        //表格识别
        if (jsons.CustomKey.TableOCR == null) jsons.CustomKey.TableOCR = new ConfigModels.TableOcrKeys();
        //公式布局
        if (jsons.CustomKey.MathOCR == null) jsons.CustomKey.MathOCR = new ConfigModels.MathOcrKeys();
        //截图翻译
        if (jsons.CustomKey.Translate == null) jsons.CustomKey.Translate = new ConfigModels.TranslateKeys();

        //线上截图翻译
        if (jsons.Custrans == null) jsons.Custrans = new ConfigModels.CustransSettings();

        //文字识别
        if (jsons.CustOCRTxt == null) jsons.CustOCRTxt = new ConfigModels.CustomScriptGroup();
        if (jsons.CustOCRTxt.CustomItem == null) jsons.CustOCRTxt.CustomItem = new List<ConfigModels.CustomScriptEntry>();

        //文字竖排识别
        if (jsons.CustOCRColumn == null) jsons.CustOCRColumn = new ConfigModels.CustomScriptGroup();
        if (jsons.CustOCRColumn.CustomItem == null) jsons.CustOCRColumn.CustomItem = new List<ConfigModels.CustomScriptEntry>();

        //文字临时识别
        if (jsons.CustOCRTemp == null) jsons.CustOCRTemp = new ConfigModels.CustomScriptGroup();
        if (jsons.CustOCRTemp.CustomItem == null) jsons.CustOCRTemp.CustomItem = new List<ConfigModels.CustomScriptEntry>();

        //表格替代方案
        if (jsons.CustOCRTable == null) jsons.CustOCRTable = new ConfigModels.CustomScriptGroup();
        if (jsons.CustOCRTable.CustomItem == null) jsons.CustOCRTable.CustomItem = new List<ConfigModels.CustomScriptEntry>();

        //公式识别
        if (jsons.CustOCRMath == null) jsons.CustOCRMath = new ConfigModels.CustomScriptGroup();
        if (jsons.CustOCRMath.CustomItem == null) jsons.CustOCRMath.CustomItem = new List<ConfigModels.CustomScriptEntry>();

        //截图翻译
        if (jsons.CustOCRTrans == null) jsons.CustOCRTrans = new ConfigModels.CustomScriptGroup();
        if (jsons.CustOCRTrans.CustomItem == null) jsons.CustOCRTrans.CustomItem = new List<ConfigModels.CustomScriptEntry>();

        #endregion

        #region 快捷设置项

        //热键连招
        if (jsons.Hotkey == null) jsons.Hotkey = new ConfigModels.HotkeySettings();
        //界面连招
        if (jsons.Interfacelist == null) jsons.Interfacelist = new ConfigModels.InterfaceItems();
        if (jsons.Hotkey.HotKeyOCRTxt == null) jsons.Hotkey.HotKeyOCRTxt = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyShow == null) jsons.Hotkey.HotKeyShow = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyMuliti == null) jsons.Hotkey.HotKeyMuliti = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyRecoder == null) jsons.Hotkey.HotKeyRecoder = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyPaste == null) jsons.Hotkey.HotKeyPaste = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyCatch == null) jsons.Hotkey.HotKeyCatch = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyOCRRect == null) jsons.Hotkey.HotKeyOCRRect = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyQuicktrans == null) jsons.Hotkey.HotKeyQuicktrans = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeySearch == null) jsons.Hotkey.HotKeySearch = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.QuickPanel == null) jsons.Hotkey.QuickPanel = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyOCRTable == null) jsons.Hotkey.HotKeyOCRTable = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyOCRMagic == null) jsons.Hotkey.HotKeyOCRMagic = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeySelecttrans == null) jsons.Hotkey.HotKeySelecttrans = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyOCRColumn == null) jsons.Hotkey.HotKeyOCRColumn = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyOCRMath == null) jsons.Hotkey.HotKeyOCRMath = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyOCRPlus == null) jsons.Hotkey.HotKeyOCRPlus = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotKeyOCRTrans == null) jsons.Hotkey.HotKeyOCRTrans = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotkeyFloatPanel == null) jsons.Hotkey.HotkeyFloatPanel = new ConfigModels.HotkeyBinding();
        if (jsons.Hotkey.HotkeyVoice == null) jsons.Hotkey.HotkeyVoice = new ConfigModels.HotkeyBinding();
        // Same OCRPlus default that ConfigFile.ConvertJson applies.
        if (jsons.OCRPlus == null) jsons.OCRPlus = new ConfigModels.ImageAdjustSettings();

        #endregion

        return jsons;
    }

    public static void RunOnUiThread(ConfigModels.AppConfiguration jsons)
    {
        // Sets the config on a SetConfigAction, then runs its Run method through Invoke on the
        // object returned by SharedState.GetMainForm().
        var action = new SetConfigAction();
        action.Config = jsons;
        SharedState.GetMainForm().Invoke(new ThreadStart(action.Run));
    }

    public static void ApplyOnUiThread(ConfigModels.AppConfiguration jsons)
    {
        // Same pattern as RunOnUiThread, but with ApplyConfigAction.
        var action = new ApplyConfigAction();
        action.Config = jsons;
        SharedState.GetMainForm().Invoke(new ThreadStart(action.Run));
    }

    /// <summary>
    ///     清除设置
    /// </summary>
    public static void DeleteDataFiles()
    {
        //普通用户数据删除
        try
        {
            // Deletes the main, temp and settings files in that order; the backup and record files
            // are kept. File.Delete ignores missing files, but any other exception stops the
            // remaining deletes and is swallowed.
            File.Delete(MainDataPath);
            File.Delete(TempPath);
            File.Delete(SettingsPath);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Removes whitespace outside string literals and keeps it inside them. For example, {"a b": 1}
    /// becomes {"a b":1}.
    /// </summary>
    public static string StripJsonWhitespace(string jsonstr)
    {
        int last = -1;
        int current = -1;
        var isQuote = false;
        var jsonBuilder = new System.Text.StringBuilder();
        using (var jsonReader = new StringReader(jsonstr))
        {
            // Read returns -1 at end of text. In the loop, last is the current char and current
            // holds the previous one.
            while ((last = jsonReader.Read()) > -1)
            {
                // A quote toggles string mode unless the previous char is an unescaped backslash.
                // In "x\"y" the middle quote does not toggle.
                if (current != '\\' && last == '\"') isQuote = isQuote ? false : true;
                //补充替换为 carriage return (U+000D)、 line feed (U+000A)、 tab (U+0009) 
                if (!char.IsWhiteSpace((char)last) || isQuote == true)
                    jsonBuilder.Append((char)last);
                // After a backslash pair, the previous char resets to -1. In "x\\" the closing
                // quote therefore still ends the string.
                current = (current == '\\' && last == '\\') ? -1 : last;
            }
        }

        var result = jsonBuilder.ToString();
        return result;
    }

    /// <summary>
    ///     重写配置文件
    /// </summary>
    /// <param name="profileData"></param>
    public static void SaveMainData(ConfigModels.AppConfiguration profileData)
    {
        // Inverse of the read in LoadOrCreateConfig: serialize, encode with DesKey and overwrite
        // MainDataPath. BackupDataPath is not updated here.
        var value = JsonConvert.SerializeObject(profileData);
        var activevalue = DesCrypto.EncryptToHex(value, DesKey);
        TextFileIO.WriteAllText(MainDataPath,activevalue);
    }

    /// <summary>
    ///     写入自定义配置文件
    /// </summary>
    /// <param name="profileData"></param>
    public static void SaveConfigTo(ConfigModels.AppConfiguration profileData, string path)
    {
        // Writes unencoded JSON, the same format WriteConfigFile writes.
        var value = JsonConvert.SerializeObject(profileData);
        TextFileIO.WriteAllText(path,value);
    }
    
    /// <summary>
    ///     从云端下载的数据更新文件
    /// </summary>
    /// <param name="value"></param>
    public static void MergeImportedConfig(string value)
    {
        // Expects the same encoded form as the main file.
        value = DesCrypto.DecryptFromHex(value, DesKey);
        var verifytoken = JsonConvert.DeserializeObject<ConfigModels.AppConfiguration>(value);

        if(verifytoken!=null)
        {
            // Calls LoadOrCreateConfig, which may create or seed local files, to keep this
            // machine's sound and animation paths instead of the imported ones. The imported
            // config is not passed through ConvertJson, so Set, Information and Form.OCR must
            // already be present in it.
            var currentmachine = LoadOrCreateConfig();
            verifytoken.Set.AnimationPath = currentmachine.Set.AnimationPath;
            verifytoken.Set.SoundPath = currentmachine.Set.SoundPath;
            // Credentials come from ApiKeys, replacing whatever the imported data holds.
            verifytoken.Information.Account =ApiKeys.UserEmail;
            verifytoken.Information.Password =ApiKeys.Password;
            
            // A missing OCRStatus defaults to "OFF".
            if (verifytoken.Form.OCR.OCRStatus == null)
                verifytoken.Form.OCR.OCRStatus = "OFF";
            // Nothing is written to disk here; the config goes to ApplyConfigAction on the UI
            // thread.
            ApplyOnUiThread(verifytoken);
        }
    }

    //数据上传同时上传上传时间
    public static void PostUploadRequest(string account, string password, string content, DateTime currentmachine)
    {
        // Only account and password are URL-encoded. Content goes in as given, and currentmachine
        // is formatted with DateTime's current-culture ToString.
        account = HttpUtility.UrlEncode(account);
        password = HttpUtility.UrlEncode(password);

        // The form body starts with '&' and holds four fields.
        var postString = string.Format(
            "&account={0}&password={1}&data={2}&currentmachine={3}",
            account,
            password,
            content,
            currentmachine
        );

        var ihigh = new HttpClientHelper();
        var hitem = new RequestOptions();
        hitem.SetUrl(SharedState.GetServerAddress() + "/iSpring/iTool_UpdateConfig.ashx");
        hitem.SetUserAgent("POST");
        hitem.SetContent(postString);
        hitem.SetReferer("application/x-www-form-urlencoded");
        hitem.SetRequestEncoding(Encoding.UTF8);
        hitem.SetCachePolicy(ResponseFormat.String);
        var hstart = hitem;

        // The response text is fetched and discarded.
        ihigh.Send(hstart, false, true).GetHtml();
    }
    
    public static void WriteConfigFile(ConfigModels.AppConfiguration profileData, string path)
    {
        var value = JsonConvert.SerializeObject(profileData);
        TextFileIO.WriteAllText(path,value);
    }

    private sealed partial class SetConfigAction
    {
        /// <summary>
        /// Set before Invoke and read by Run on the UI thread.
        /// </summary>
        public ConfigModels.AppConfiguration Config;
    }

    private sealed partial class ApplyConfigAction
    {
        /// <summary>
        /// Holds the config that MergeImportedConfig or ApplyOnUiThread passes to Run.
        /// </summary>
        public ConfigModels.AppConfiguration Config;
    }
}

/// <summary>
/// Holds two strings as public mutable fields with no validation.
/// </summary>
public sealed class TextPair
{
    public string First;

    public string Second;
}
