/// <summary>
/// Holds two static strings, set at start from StringTable entries, with plain getters and setters.
/// A setter call changes what every later getter call returns, for the whole process.
/// </summary>
public static class KeyStore
{
    #region PRIVATE
    private static string primaryKey = StringTable.ays(1503809705);

    private static string secondaryKey = StringTable.ays(1503809701);
    #endregion

    public static string GetPrimaryKey()
    {
        return primaryKey;
    }

    public static void SetPrimaryKey(string value)
    {
        primaryKey = value;
    }

    public static string GetSecondaryKey()
    {
        return secondaryKey;
    }

    public static void SetSecondaryKey(string value)
    {
        secondaryKey = value;
    }
}
