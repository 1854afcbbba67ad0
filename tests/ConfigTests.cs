using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// Sharing the "WinForms" collection keeps these tests from running in parallel with the other
/// window tests, which use the same saved files and static state.
/// </summary>
[Collection("WinForms")]
public class ConfigTests
{
    private static string ConfigKey()
    {
        // GetRawConstantValue reads the value from metadata, so DesKey must stay a const; a static
        // readonly field would make this call throw.
        return (string)typeof(UserDataStore).GetField("DesKey", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
    }

    // Runs against the real store under the user's local application data; files present before
    // the test are put back afterwards.
    [Fact]
    public void ConfigurationIsCreatedFromDefaultsSavedAndReadBack()
    {
        string[] paths = { UserDataStore.MainDataPath, UserDataStore.RecordPath };
        byte[][] before = new byte[paths.Length][];
        for (int i = 0; i < paths.Length; i++)
        {
            // A null entry marks a file that did not exist, and the finally deletes it again
            // instead of writing it. Deleting here makes the first load below start from defaults.
            before[i] = File.Exists(paths[i]) ? File.ReadAllBytes(paths[i]) : null;
            File.Delete(paths[i]);
        }
        try
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            Assert.True(File.Exists(UserDataStore.MainDataPath));
            // The setting's name must not appear as plain text in the stored file.
            Assert.DoesNotContain("CheckTime", File.ReadAllText(UserDataStore.MainDataPath));
            Assert.Equal("6", config.Set.CheckTime);
            Assert.Equal("OFF", config.Form.OCR.OCRStatus);
            Assert.NotNull(config.Hotkey.HotKeyOCRTxt);

            // The save path's own step (ApplyConfigAction.Run); ApplyOnUiThread reaches it through the
            // main window, which cannot be built here (README).
            config.Set.CheckTime = "12";
            UserDataStore.SaveMainData(config);

            // A fresh load reads the file again, so this checks the saved bytes rather than the
            // object in memory.
            Assert.Equal("12", UserDataStore.LoadOrCreateConfig().Set.CheckTime);
            // The capture windows read the same file through ConfigFile.
            Assert.Equal("12", ConfigFile.LoadConfig().Set.CheckTime);
        }
        finally
        {
            for (int i = 0; i < paths.Length; i++)
            {
                if (before[i] == null) File.Delete(paths[i]);
                else File.WriteAllBytes(paths[i], before[i]);
            }
        }
    }

    [Fact]
    public void ProfileListsHoldTheDefaultsOnFirstUse()
    {
        Assert.Equal(SharedState.DefaultTextItems, SharedState.GetTextItems());
        Assert.Equal(SharedState.DefaultTableItems, SharedState.GetTableItems());
        Assert.Equal(SharedState.DefaultMathItems, SharedState.GetMathItems());
        Assert.Equal(SharedState.DefaultTransItems, SharedState.GetTransItems());
        Assert.Equal(SharedState.DefaultColumnItems, SharedState.GetColumnItems());
    }

    [Fact]
    public void ConfigKeyEncryptsAndDecryptsBack()
    {
        string hex = DesCrypto.EncryptToHex("{\"Set\":{\"CheckTime\":\"6\"}} 中文", ConfigKey());
        // Output is uppercase hex only. The round trip includes non-ASCII characters, so both
        // directions must use the same text encoding.
        Assert.Matches("^[0-9A-F]+$", hex);
        Assert.Equal("{\"Set\":{\"CheckTime\":\"6\"}} 中文", DesCrypto.DecryptFromHex(hex, ConfigKey()));
    }

    // A damaged file is logged and its own error reaches the caller.
    [Fact]
    public void DecryptingDamagedTextLogsAndThrowsItsOwnError()
    {
        string log = Path.Combine(UserDataStore.AppDataFolder, "log", "api", "GDImgSDKLog.txt");
        string before = File.Exists(log) ? File.ReadAllText(log) : null;
        try
        {
            // "zz" is not hex, so the parse's FormatException is what comes back, not a wrapped
            // error.
            Assert.Throws<FormatException>(() => DesCrypto.DecryptFromHex("zz", ConfigKey()));
            Assert.Contains("DESWithKey.Decrypt()", File.ReadAllText(log));
        }
        finally
        {
            if (before == null) File.Delete(log);
            else File.WriteAllText(log, before);
        }
    }

    // A folder path ending in a backslash closes its string: the later values keep their spaces.
    [Fact]
    public void StrippingWhitespaceKeepsTheStringsAfterAPathEndingInABackslash()
    {
        // The escaped path value ends in a backslash right before its closing quote. A stripper
        // that reads that quote as escaped would think the string is still open, keep the
        // whitespace added after the comma and take the space out of "my shot".
        string json = "{\"ImgPath\":\"C:\\\\shots\\\\\",\"CatchName\":\"my shot\"}";
        Assert.Equal(json, UserDataStore.StripJsonWhitespace(json.Replace(",", ",\r\n  ")));
    }
}
