// Stand-in for the second hidden string lookup: returns the same token as StringTable (see README).
internal static class aq
{
    internal static string ays(int id)
    {
        return StringTable.ays(id);
    }
}
