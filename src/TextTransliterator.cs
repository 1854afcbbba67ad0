/*
 * Transliterates text character by character using a lookup table built once from an embedded
 * resource. The constructor parses the resource into a Hashtable. Transliterate maps each
 * character that matches one pattern through that table, and uses a second pattern, applied to the
 * current character and the previous output, to put a separator around non-word characters.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

public sealed class TextTransliterator
{
    private Hashtable map;

    public TextTransliterator()
    {
        string text = Resources2.GetText10();
        map = new Hashtable();
        string[] array = text.Split('|');
        foreach (string text2 in array)
        {
            // Entries are split on '|' and then at the first separator, with the value starting
            // one character past it. An entry without the separator makes Substring throw, and a
            // repeated key keeps its last value.
            string key = text2.Substring(0, text2.IndexOf(StringTable.ays(1503818432)));
            string value = text2.Substring(1 + text2.IndexOf(StringTable.ays(1503818432)));
            map[key] = value;
        }
    }

    public bool IsMappedCharacter(string key)
    {
        bool flag = Regex.IsMatch(key, StringTable.ays(1503803647));
        return flag;
    }

    public bool IsWordCharacter(string key)
    {
        bool flag = Regex.IsMatch(key, StringTable.ays(1503803589));
        return flag;
    }

    public string Transliterate(string str)
    {
        string text;
        StringBuilder stringBuilder = new StringBuilder();
        string previous = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            text = c.ToString();
            bool flag = IsMappedCharacter(c.ToString());
            if (flag)
            {
                text = (map[c.ToString()] as string);
            }

            bool flag2 = IsWordCharacter(c.ToString());
            if (flag2)
            {
                stringBuilder.Append(text);
            }
            else
            {
                bool flag3 = IsWordCharacter(previous);
                if (flag3)
                {
                    stringBuilder.Append(StringTable.ays(1503818329) + text + StringTable.ays(1503818329));
                }
                else
                {
                    stringBuilder.Append(text + StringTable.ays(1503818329));
                }
            }

            // previous holds the mapped output, not the source character, so spacing depends on
            // what was actually appended.
            previous = text;
        }

        string result = stringBuilder.ToString().Replace(StringTable.ays(1503818487), StringTable.ays(1503818329)).Replace(StringTable.ays(1503824447), StringTable.ays(1503809754)).Replace(StringTable.ays(1503824392), StringTable.ays(1503809754))
            .Trim();
        return result;
    }
}
