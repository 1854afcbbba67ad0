/*
 * Adds a Truncate extension that shortens a string to a given length and marks the cut with an
 * ellipsis.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;

/// <summary>
/// 扩展类，已拓展字符串截取方法
/// </summary>
internal static class StringExtensions
{

    /// <summary>

    /// 截取字符串

    /// </summary>

    internal static string Truncate(this string original, int len)
    {
        // Null and empty strings come back unchanged.
        if (string.IsNullOrEmpty(original))
        {
            return original;
        }
        // A cut string is len + 3 characters long: "abcdef" with len 4 gives "abcd...". A negative
        // len throws from Substring.
        return original.Length <= len ? original : original.Substring(0, len) + "...";

    }
}
