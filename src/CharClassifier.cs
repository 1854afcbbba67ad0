using System.Text;

/// <summary>
/// Character checks for joining recognised words, and full-width to half-width conversion.
/// </summary>
public static partial class CharClassifier
{
    /// <summary>
    /// True when the text ends in an ASCII letter or digit.
    /// </summary>
    public static bool EndsWithAsciiLetterOrDigit(string text)
    {
        // Null or empty text gives false rather than throwing.
        return !string.IsNullOrEmpty(text) && IsAsciiLetterOrDigit(text[text.Length - 1]);
    }

    /// <summary>
    /// True when the text starts with an ASCII letter or digit.
    /// </summary>
    public static bool StartsWithAsciiLetterOrDigit(string text)
    {
        return !string.IsNullOrEmpty(text) && IsAsciiLetterOrDigit(text[0]);
    }

    private static bool IsAsciiLetterOrDigit(char c)
    {
        // ASCII only, unlike char.IsLetterOrDigit, so full-width letters and CJK characters do not
        // count.
        return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9');
    }

    /// <summary>
    /// Full-width forms (U+FF01 to U+FF5E and the ideographic space) become their ASCII forms.
    /// </summary>
    public static string ToDBC(string input)
    {
        // A null input throws here.
        StringBuilder builder = new StringBuilder(input.Length);
        foreach (char c in input)
        {
            if (c == '\u3000')
            {
                builder.Append(' ');
            }
            else if (c >= '\uFF01' && c <= '\uFF5E')
            {
                // The full-width block sits 0xFEE0 above ASCII: U+FF21 minus 0xFEE0 is U+0041,
                // 'A'.
                builder.Append((char)(c - 0xFEE0));
            }
            else
            {
                builder.Append(c);
            }
        }
        return builder.ToString();
    }
}
