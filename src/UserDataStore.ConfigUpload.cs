using System;
using Newtonsoft.Json;

/// <summary>
/// The parts of UserDataStore that wait for ShellExtensions and MainForm.FloatingPanel.
/// </summary>
public static partial class UserDataStore
{
    /// <summary>
    ///     解密配置文件并写入指定路径
    /// </summary>
    public static void DecryptFileTo(string url, string upath)
    {
        var jsons = TextFileIO.ReadAllText(url);
        var deserbe = DesCrypto.DecryptFromHex(jsons, DesKey);
        // The decrypted text is shown to the user before it is written to upath.
        ShellExtensions.ShowInfoMessage(deserbe);
        TextFileIO.WriteAllText(upath,deserbe);
    }

    /// <summary>
    ///     存储配置文件
    /// </summary>
    public static void UploadConfig(DateTime currentmachine)
    {
        try
        {
            var content = String.Empty;
            // The upload starts from the local configuration file. If none exists, one is created
            // first.
            var data = LoadOrCreateConfig();
            //记录保存位置
            data.Set.PanelLocation = SharedState.GetMainForm().FloatingPanel.Location;
            //上传不記錄臨時
            data.CustOCRTemp = null;

            // ApplyOnUiThread saves before returning, so the cleared CustOCRTemp and the panel
            // location also reach the local file.
            ApplyOnUiThread(data);
            content = JsonConvert.SerializeObject(data);
            // Whitespace is stripped before encryption, so the ciphertext covers the compact JSON.
            content = StripJsonWhitespace(content);
            content = DesCrypto.EncryptToHex(content,DesKey);
            PostUploadRequest(ApiKeys.UserEmail, ApiKeys.Password, content,currentmachine);
            //上传提示
            ShellExtensions.RunOnUiThread("配置已上传");
            //更新账号信息
            var deserbe = LoadUploadRecord();

            // Reached only if the post did not throw. On any failure the catch shows the error,
            // and the upload date stays unchanged.
            ApiKeys.UploadDate = deserbe.uploaddate = currentmachine.ToString();
            SaveUploadRecord(deserbe);
        }
        catch
        {
            //提示保存失败
            ShellExtensions.RunUiTask("配置保存失败");
        }
    }
}
