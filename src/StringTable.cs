// Stand-in for the program's hidden string table: the real table is not part of the source.
// Each lookup returns a token naming its id ("str:" and the id in invariant decimal), never the
// text itself (see README). The same id always gives the same token; the token is an absolute URI.
using System.Globalization;

internal static class StringTable
{
    internal static string Get(int id)
    {
        return "str:" + id.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// For ids up to int.MaxValue this gives the same token as the int overload.
    /// </summary>
    internal static string Get(uint id)
    {
        return "str:" + id.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// ays and GetString only forward to Get(int), so all three give the same token for an id.
    /// </summary>
    internal static string ays(int id)
    {
        return Get(id);
    }

    internal static string GetString(int id)
    {
        return Get(id);
    }
}
