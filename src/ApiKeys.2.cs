using System.Collections.Generic;

/// <summary>
/// The engine keys the recognizers read besides the account's own (ApiKeys.cs). Nothing fills
/// them here, so each stays null until its writer sets it.
/// </summary>
public static partial class ApiKeys
{
    public static string BaiduApiKey;
    public static string BaiduSecretKey;
    public static string BaiduTableAppId;
    public static string BaiduTableKey;
    public static string ColumnAppId;
    public static string ColumnAppKey;
    public static string YoudaoAppId;
    public static string YoudaoAppKey;
    public static string MathpixAppId;
    public static string MathpixKey;
    public static string MathAuthorization;
    public static string TencentAppId;
    public static string TencentSecretId;
    public static string TencentSecretKey;
    public static string TencentUserId;

    //在线服务
    public static string API;
    public static string APIKey;
    public static string mAPIKey;
    public static string AppKeys;

    /// <summary>
    /// Shared engine keys, each entry "appid|appkey".
    /// </summary>
    public static List<string> KeyList = new List<string>();

    /// <summary>
    /// An entry with no '|' comes back whole as the app id, and a null entry throws.
    /// </summary>
    public static string GetAppId(string entry)
    {
        return entry.Split('|')[0];
    }

    public static string GetAppKey(string entry)
    {
        string[] parts = entry.Split('|');
        // An entry without a '|' gives an empty key instead of an error, and any text after a
        // second '|' is dropped.
        return parts.Length > 1 ? parts[1] : string.Empty;
    }
}
