/// <summary>
/// Null checks used throughout the editor.
/// </summary>
public static class GeneralUtil
{
    public static bool IsNull(object value)
    {
        // DBNull counts as null, so values read from a database pass the same check.
        return value == null || value is System.DBNull;
    }

    public static bool IsNullOrEmpty(string value)
    {
        return string.IsNullOrEmpty(value);
    }
}
