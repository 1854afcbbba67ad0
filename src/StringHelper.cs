/// <summary>
/// A const value is copied into each caller at compile time, so callers in other assemblies keep
/// the old value until rebuilt.
/// </summary>
public static class StringHelper
{
    /// <summary>
    /// The log tag for a reply that could not be read.
    /// </summary>
    public const string DataAPIError = "DataAPIError";
}
