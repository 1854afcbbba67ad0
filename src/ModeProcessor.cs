/// <summary>
/// Texts of the interface looked up by key. They belong to the hidden string table, so each
/// lookup gives a token naming its key, as Common.LoadIni2 does.
/// </summary>
public static class ModeProcessor
{
    /// <summary>
    /// A null key yields the bare prefix, since concatenation treats null as empty.
    /// </summary>
    public static string GetText(string key)
    {
        return "str:" + key;
    }
}
