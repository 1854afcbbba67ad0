/// <summary>
/// Returns the local version (DefaultKeys.GetDefaultKey) unchanged, without caching, on every call.
/// </summary>
internal sealed class VersionInfo
{
    public static string GetVersionString()
    {
        string result = DefaultKeys.GetDefaultKey();
        return result;
    }
}
