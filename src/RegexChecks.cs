using System.Text.RegularExpressions;

/// <summary>
/// The checks that tell a formula line from a text line.
/// </summary>
public static class RegexChecks
{
    /// <summary>
    /// Chinese characters only.
    /// </summary>
    public static bool MatchesFirstPattern(string text)
    {
        return Regex.IsMatch(text, @"^[\u4e00-\u9fff]+$");
    }

    /// <summary>
    /// Digits only.
    /// </summary>
    public static bool MatchesSecondPattern(string text)
    {
        return Regex.IsMatch(text, @"^[0-9]+$");
    }

    /// <summary>
    /// Holds a Chinese character.
    /// </summary>
    public static bool MatchesFourthPattern(string text)
    {
        return Regex.IsMatch(text, @"[\u4e00-\u9fff]");
    }

    /// <summary>
    /// Holds a Latin letter, a backslash command or a math sign.
    /// </summary>
    public static bool MatchesFifthPattern(string text)
    {
        return Regex.IsMatch(text, @"[A-Za-z\\=+\-*/^_<>]");
    }
}
