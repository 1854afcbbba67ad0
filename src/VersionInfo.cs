/// <summary>
/// Returns AppInfo.ism's result unchanged, without caching, on every call.
/// </summary>
internal sealed class VersionInfo
{
    public static string GetVersionString()
    {
        string result = AppInfo.ism();
        return result;
    }
}
