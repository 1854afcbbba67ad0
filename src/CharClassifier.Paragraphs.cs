using System;
using System.Text;

public static partial class CharClassifier
{
    /// <summary>
    /// 合并段落：a line that does not end a sentence is joined to the next one, with a space only
    /// between two ASCII words. A line ending a sentence, or a blank line, ends the paragraph.
    /// </summary>
    public static string MergeParagraphs(string text)
    {
        StringBuilder builder = new StringBuilder();
        string previous = string.Empty;
        // Only \n and \r\n split lines. A lone \r stays inside a line.
        foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
        {
            string line = raw.Trim();
            if (line.Length == 0)
            {
                // An empty previous forces a line break before the next text line.
                previous = string.Empty;
                continue;
            }
            if (builder.Length > 0)
            {
                // For example "Hello" then "world" gives "Hello world", but two Chinese lines join
                // with no space.
                if (previous.Length == 0 || "。！？!?.:：;；…\"”".IndexOf(previous[previous.Length - 1]) >= 0)
                {
                    builder.Append(Environment.NewLine);
                }
                else if (EndsWithAsciiLetterOrDigit(previous) && StartsWithAsciiLetterOrDigit(line))
                {
                    builder.Append(' ');
                }
            }
            builder.Append(line);
            previous = line;
        }
        return builder.ToString();
    }
}
