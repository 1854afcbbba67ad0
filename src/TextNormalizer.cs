/*
 * Cleans text with three regular-expression removals, then counts pattern matches to decide
 * whether to return a fixed result string or an empty one. ExtractResult drives the flow:
 * Normalize, then ShellExtensions.StripDelimiters and Trim, then MatchesPattern as a gate, then
 * CountMatchingChars compared against the rest of CountPatternMatches. All patterns come from
 * StringTable lookups, and each call builds its Regex objects anew.
 */
using System;

internal sealed class TextNormalizer
{
    public TextNormalizer()
    {
    }

    public static string Normalize(string str)
    {
        // Order matters, because each removal sees the text left by the one before, and the first
        // two also trim. A null str throws in StripFirstPattern, since Regex.Replace rejects null;
        // only StripThirdPattern maps null or empty to empty.
        str = StripFirstPattern(str);
        str = StripSecondPattern(str);
        str = StripThirdPattern(str);
        string result = str;
        return result;
    }

    public static int CountMatchingChars(string str)
    {
        int num = 0;
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(StringTable.ays(1503876662));
        // Each character is tested alone as a one-character string, so a pattern that needs
        // context or spans several characters never matches here.
        for (int i = 0; i < str.Length; i++)
        {
            bool flag = regex.IsMatch(str[i].ToString());
            if (flag)
            {
                num++;
            }
        }

        return num;
    }

    public static bool MatchesPattern(string s)
    {
        bool result = System.Text.RegularExpressions.Regex.IsMatch(s, StringTable.ays(1503803647));
        return result;
    }

    public static int CountPatternMatches(string str)
    {
        int result;
        string text = StringTable.ays(1503876639);
        string pattern = StringTable.ays(1503876731);
        string pattern2 = StringTable.ays(1503876782);
        string pattern3 = StringTable.ays(1503803647);
        result = 0;
        // The five counts are simply added, so text matched by more than one pattern is counted
        // once per pattern; pattern3 is the same pattern that MatchesPattern uses.
        result = System.Text.RegularExpressions.Regex.Matches(str, StringTable.ays(1503876761)).Count + System.Text.RegularExpressions.Regex.Matches(str, pattern).Count + System.Text.RegularExpressions.Regex.Matches(str, pattern2).Count + System.Text.RegularExpressions.Regex.Matches(str, text).Count + System.Text.RegularExpressions.Regex.Matches(str, pattern3).Count;
        int result2 = result;
        return result2;
    }

    public static string ExtractResult(string str)
    {
        str = Normalize(str);
        str = ShellExtensions.StripDelimiters(str).Trim();
        bool flag = MatchesPattern(str);
        string result;
        if (flag)
        {
            int num = CountMatchingChars(str);
            // num2 is the matches not explained by single characters. With num 5 and a total of 8,
            // num2 is 3, and 5 > 3 returns the fixed string; with num 3 and a total of 8, num2 is
            // 5 and the result is empty.
            int num2 = CountPatternMatches(str) - num;
            bool flag2 = num > num2;
            if (flag2)
            {
                result = StringTable.ays(1503789428);
                return result;
            }
        }

        result = string.Empty;
        return result;
    }

    public static string StripFirstPattern(string str)
    {
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(StringTable.ays(1503876847));
        string text = regex.Replace(str, string.Empty).Trim();
        string result = text;
        return result;
    }

    public static string StripSecondPattern(string str)
    {
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(StringTable.ays(1503876980));
        string text = regex.Replace(str, string.Empty).Trim();
        string result = text;
        return result;
    }

    public static string StripThirdPattern(string str)
    {
        string result;
        if (string.IsNullOrEmpty(str))
        {
            result = string.Empty;
        }
        else
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(StringTable.ays(1503876942));
            string text = regex.Replace(str, string.Empty);
            result = text;
        }

        return result;
    }
}
