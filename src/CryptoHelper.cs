/// <summary>
/// Digest of a text, used on passwords and sign-out inputs before they are sent to the licence
/// server. Callers apply it twice.
/// </summary>
public static class CryptoHelper
{
    /// <summary>
    /// Equal texts always give equal digests, because no salt is added here.
    /// </summary>
    public static string 计算摘要(string text)
    {
        return NetUtil.Md5Hex(text);
    }
}
