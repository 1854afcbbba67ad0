using System.Diagnostics;

public static class DefaultKeys
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string defaultKey = KeyStore.GetPrimaryKey();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string defaultIv = KeyStore.GetSecondaryKey();

    public static string GetDefaultKey()
    {
        return defaultKey;
    }

    public static void SetDefaultKey(string value)
    {
        defaultKey = value;
    }

    public static string GetDefaultIv()
    {
        return defaultIv;
    }

    public static void SetDefaultIv(string value)
    {
        defaultIv = value;
    }
}
