// Stand-in for the hidden settings lookup: LoadIni2 returns "str:" and the key's own name (see README).
internal static class Common
{
    /// <summary>
    /// A value with no named member gives its number, as Enum.ToString does.
    /// </summary>
    internal static string LoadIni2(OCR_Breanch_Define key)
    {
        return "str:" + key.ToString();
    }
}
