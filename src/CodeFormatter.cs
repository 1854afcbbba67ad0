/*
 * Re-indents code text by splitting it into tokens and writing them back with line breaks and tab
 * indentation around open and close tokens. Format first loads five comma-separated lists from
 * StringTable into hashtables. It then splits the input so each character listed in wordPart
 * becomes its own token while runs of other characters stay together. Finally it walks the tokens,
 * moving the indent counter number and asking gragTab for the matching tabs. number, lineNumber
 * and the comment flags are instance fields, so a second Format call on the same object starts
 * from the state the first left.
 */
using System;
using System.Collections;
using System.Text;

/// <summary>
/// 按括号缩进整理代码文本
/// </summary>
public sealed class CodeFormatter
{
    /// <summary>
    /// Filled by Format and read by isF, which isH uses for its test.
    /// </summary>
    private Hashtable md;

    private Hashtable ms;

    private Hashtable mv;

    private Hashtable mt;

    /// <summary>
    /// Filled by Format and read by isMean, which selects tokens to copy unchanged.
    /// </summary>
    private Hashtable mc;

    //缩进个数
    private int number = 0;

    /// <summary>
    /// Each character found in this string becomes a single-character token in Format; bracket
    /// counts the same characters.
    /// </summary>
    private string wordPart = StringTable.Get(1503803276);

    /// <summary>
    /// Only read in Format's first token branch; Format turns it on whenever singleLine is set.
    /// </summary>
    private bool dropSpaces = false;

    // 是否区分大小写
    private bool caseSensitive = true;

    private string guardToken = StringTable.Get(1503803335);

    private string openToken = StringTable.Get(1503803345);

    private string closeToken = StringTable.Get(1503803433);

    private string lineFeed = StringTable.Get(1503803425);

    private string tab = StringTable.Get(1503819831);

    private string wellNumber = StringTable.Get(1503803450);

    private string period = StringTable.Get(1503803443);

    private string endToken = StringTable.Get(1503803404);

    private string noEnStr = StringTable.Get(1503803396);

    /// <summary>
    /// When true, Format writes no line breaks or tabs and appends endToken after a close token
    /// that is not already followed by one.
    /// </summary>
    private bool singleLine = false;

    /// <summary>
    /// 0 leaves the open token on the current line, 1 first breaks and indents so it starts its own
    /// line, and any other value writes no break at all.
    /// </summary>
    private int braceStyle = 0;

    private bool keepLine = false;

    private bool inLineComment = false;

    /// <summary>
    /// Incremented for each token that ends a line; Format never resets it.
    /// </summary>
    private int lineNumber = 1;

    private string lastWord = string.Empty;

    private bool inBlockComment = false;

    private string lastToken = string.Empty;

    public CodeFormatter()
    {
    }

    /// <summary>
    /// 整理代码文本的缩进
    /// </summary>
    public string Format(string sj)
    {
        // Set by guardToken; while set, endToken gets no following break, until the next openToken
        // clears it.
        bool inGuard = false;

        // The tables are rebuilt on every call, and LoadData throws if a list repeats an entry.
        mv = LoadData(StringTable.Get(1503803421));

        mc = LoadData(StringTable.Get(1503803519));

        md = LoadData(StringTable.Get(1503803470));

        ms = LoadData(StringTable.Get(1503803487));

        mt = LoadData(StringTable.Get(1503803528));

        ArrayList lineStr = new ArrayList();
        int count = 0;
        StringBuilder sb = new StringBuilder();

        if (singleLine)
        {
            dropSpaces = true;
        }

        // Tokenising pass: characters not in wordPart extend lineStr[count], while a wordPart
        // character first closes any non-empty run and then takes its own slot. With s in
        // wordPart, "ab" s "c" yields "ab", s, "c".
        for (int i = 0; i < sj.Length; i++)
        {
            while (lineStr.Count <= count)
            {
                lineStr.Add(string.Empty);
            }
            string ch = sj.Substring(i, 1);
            if (wordPart.IndexOf(ch) == -1)
            {
                if (count == 0 || lineStr[count] == null)
                {
                    lineStr.Add(string.Empty);
                }
                lineStr.Add(string.Empty);
                lineStr[count] = lineStr[count].ToString() + ch;
            }
            else
            {
                if (lineStr[count].ToString().Length > 0)
                {
                    count++;
                    lineStr.Add(string.Empty);
                }
                lineStr[count++] = ch;
            }
        }
        while (lineStr.Count <= count)
        {
            lineStr.Add(string.Empty);
        }

        for (int p = 0; p <= count; p++)
        {
            string token = lineStr[p].ToString();
            // The padding above leaves empty entries in lineStr; skipping them keeps those slots
            // from changing the output.
            if (token.Length == 0)
            {
                continue;
            }
            // plain is true only outside line comments, block comments and keepLine; every
            // structural branch below requires it.
            bool plain = !inLineComment && !inBlockComment && !keepLine;

            // These two tokens are kept only inside a comment (unless dropSpaces is set) or while
            // keepLine is set; otherwise they are dropped.
            if (token == StringTable.Get(1503818329) || token == StringTable.Get(1503803522))
            {
                if ((inLineComment || inBlockComment) && !dropSpaces)
                {
                    sb.Append(token);
                }
                if (keepLine)
                {
                    sb.Append(token);
                }
            }
            else if (token == StringTable.Get(1503809754))
            {
                // This token is dropped from the input; the formatter writes it back itself after
                // open, close and end tokens.
                continue;
            }
            else if (token == StringTable.Get(1503809730))
            {
                // Ends any line comment and keepLine, counts the line and, unless singleLine,
                // writes a line start followed by the current indentation.
                inLineComment = false;
                keepLine = false;
                lineNumber++;
                if (!singleLine)
                {
                    sb.Append(StringTable.Get(1503817065) + gragTab());
                }
            }
            else if (plain && isMean(token))
            {
                sb.Append(token);
            }
            else if (plain && token == guardToken)
            {
                sb.Append(token);
                inGuard = true;
            }
            else if (plain && token == StringTable.Get(1503803546))
            {
                sb.Append(token);
            }
            else if (plain && token == StringTable.Get(1503813656))
            {
                sb.Append(token);
            }
            else if (plain && token == endToken)
            {
                // Outside singleLine and guard mode, a break plus indentation follows endToken,
                // but the break is left out when the next token is one of the two line tokens, so
                // breaks are not doubled.
                if (!singleLine && !inGuard)
                {
                    string next = lineStr[p + 1].ToString();
                    if (next != StringTable.Get(1503809730) && next != StringTable.Get(1503809754))
                    {
                        sb.Append(token + StringTable.Get(1503809754) + gragTab());
                    }
                    else
                    {
                        sb.Append(token + gragTab());
                    }
                }
                else
                {
                    sb.Append(token);
                }
            }
            else if (plain && token == openToken)
            {
                // An open token ends guard mode. With number at 1 and braceStyle 0, the token is
                // written, number becomes 2 and the next line starts with two tabs.
                inGuard = false;
                if (!singleLine)
                {
                    switch (braceStyle)
                    {
                        case 0:
                            number++;
                            sb.Append(token + StringTable.Get(1503809754) + gragTab());
                            break;
                        case 1:
                            sb.Append(StringTable.Get(1503809754) + gragTab());
                            number++;
                            sb.Append(token + StringTable.Get(1503809754) + gragTab());
                            break;
                        default:
                            number++;
                            sb.Append(token);
                            break;
                    }
                }
                else
                {
                    sb.Append(token);
                }
            }
            else if (plain && token == closeToken)
            {
                if (!singleLine)
                {
                    // Decrementing before gragTab outdents the close token itself: at number 2 it
                    // is written after a single tab.
                    number--;
                    sb.Append(StringTable.Get(1503809754) + gragTab() + token);
                }
                else if (lineStr[p + 1].ToString() != endToken)
                {
                    // In singleLine mode endToken is added after the close token, unless the next
                    // token already is endToken.
                    sb.Append(token + endToken);
                }
                else
                {
                    sb.Append(token);
                }
            }
            else
            {
                sb.Append(token);
            }
        }

        return sb.ToString();
    }

    private bool isMean(string s0)
    {
        // With caseSensitive off only the probe is lower-cased, so table entries must already be
        // lower case to match; isF, isEn and isE apply the same rule to their own tables.
        bool b = mc.Contains(caseSensitive ? s0 : s0.ToLower());
        return b;
    }

    private bool isF(string s0)
    {
        bool b = md.Contains(caseSensitive ? s0 : s0.ToLower());
        return b;
    }

    private bool isEn(string s0)
    {
        bool b = mv.Contains(caseSensitive ? s0 : s0.ToLower());
        return b;
    }

    private bool isE(string s0)
    {
        bool b = ms.Contains(caseSensitive ? s0 : s0.ToLower());
        return b;
    }

    /// <summary>
    /// 判断从指定位置起的内容是否以该词开头
    /// </summary>
    private bool isPrefix(string word, ArrayList list, int index)
    {
        if (string.IsNullOrEmpty(word) || word.Length == 0)
        {
            return false;
        }

        // Joins word.Length list items starting at index and matches only if the join is no longer
        // than word and starts with it. Word "ab" with items "a","b" matches; with items "abc","d"
        // the join has length 4 > 2 and fails. Reading past the list end throws.
        StringBuilder joined = new StringBuilder();
        for (int i = index; i < index + word.Length; i++)
        {
            joined.Append(list[i]);
        }
        string text = joined.ToString();

        if (caseSensitive)
        {
            if (word.Length >= joined.Length && text.IndexOf(word) == 0)
            {
                return true;
            }
        }
        else
        {
            if (word.Length >= joined.Length && text.ToLower().IndexOf(word.ToLower()) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 判断下一个非空白字符是否在词首表中
    /// </summary>
    private bool isH(int index, string s)
    {
        // Skips spaces, tabs, CR and LF from index and tests the first other character through
        // isF; reaching the end of s returns false.
        int p = index;
        while (p < s.Length)
        {
            if (s[p] != ' ' && s[p] != '\t' && s[p] != '\r' && s[p] != '\n')
            {
                return isF(s[p] + "");
            }
            else
            {
                p++;
            }
        }

        return false;
    }

    private int bracket(string s)
    {
        int index = 0;

        // Counts characters of s that are in wordPart and returns one fewer, floored at zero:
        // three matches give 2, none give 0.
        for (int i = 0; i < s.Length; i++)
        {
            if (wordPart.IndexOf(s.Substring(i, 1)) >= 0)
            {
                index++;
            }
        }

        if (index > 0)
        {
            index--;
        }

        return index;
    }

    private string gragTab()
    {
        StringBuilder sb = new StringBuilder();

        // Emits number tabs; if close tokens outnumber open ones and number goes negative, the
        // loop does not run and no indent is written.
        for (int i = 0; i < number; i++)
        {
            sb.Append('\t');
        }

        return sb.ToString();
    }

    /// <summary>
    /// 把逗号分隔的字符串加载到hashTable里
    /// </summary>
    /// <param name="s">逗号分隔的字符串</param>
    /// <returns></returns>
    private Hashtable LoadData(string s)
    {
        Hashtable hs = new Hashtable();

        // Each comma-separated piece becomes both key and value; Hashtable.Add throws
        // ArgumentException when a piece repeats.
        string[] ts = s.Split(new char[] { ',' });

        foreach (string str in ts)
        {
            hs.Add(str, str);
        }

        return hs;
    }
}
