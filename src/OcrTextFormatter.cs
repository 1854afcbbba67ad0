/*
 * Turns OCR results, each a text block with four corner points, into plain text by grouping the
 * blocks by position. GroupIntoLines gathers blocks into lines by vertical midpoint, orders each
 * line by right edge, cleans each piece with CleanOcrText and joins them. FormatOcrLines either
 * lists the block texts one per line or rebuilds paragraphs from those merged lines with a chain
 * of layout tests. GroupIntoColumns groups blocks into rows by top edge, and BuildTabbedText
 * groups them into columns by left edge. The grouping methods sort the caller's list in place, and
 * each takes its distance tolerance from a measured minimum height or gap, never going below a
 * fixed base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

public static partial class OcrTextFormatter
{
    private static int lineOffSet = 8;


    /// <summary>
    /// 判断文本是否是纯中文
    /// </summary>
    public static bool IsCjkText(string content)
    {
        // True only for one or more characters from U+4E00 to U+9FFF; an empty string, CJK
        // punctuation or mixed text gives false.
        bool result = Regex.IsMatch(content, @"^[\u4e00-\u9fff]+$");
        return result;
    }

    /// <summary>
    /// 判断文本是否是纯英文
    /// </summary>
    public static bool IsLatinText(string content)
    {
        // Accepts ASCII letters only; an empty string or accented letters give false.
        bool result = Regex.IsMatch(content, @"^[A-Za-z]+$");
        return result;
    }

    /// <summary>
    /// 判断文本是否为标点符号
    /// </summary>
    public static bool IsSymbolText(string content)
    {
        bool result = PUNCTUATION_MARK.IndexOf(content) != -1;
        return result;
    }

    /// <summary>
    /// 获取出现次数最多的行高
    /// </summary>
    private static int GetAverageHeight(List<TextBlock> textOCR)
    {
        // Runs a majority vote over block heights: a height equal to the candidate adds one to the
        // count, a different height takes one away, and when the count reaches zero the next
        // height becomes the candidate. Heights 20, 20, 18, 20 give 20, but 20, 18, 22 give 22, so
        // the result is the most common height only when one height covers more than half the
        // blocks. An empty list returns 0.
        int charnum = 0;
        int worknum = 0;
        int index = 0;
        while (true)
        {
            if (index >= textOCR.Count)
            {
                break;
            }
            int cur_height = textOCR[index].LeftDown.Y - textOCR[index].LeftTop.Y;
            if (charnum == 0)
            {
                charnum++;
                worknum = cur_height;
            }
            else if (worknum == cur_height)
            {
                charnum++;
            }
            else
            {
                charnum--;
            }

            index++;
        }
        return worknum;
    }

    /// <summary>
    /// 判断文本中行间距的平均值
    /// </summary>
    private static int GetAverageSpace(List<TextBlock> textOCR)
    {
        // Collects the gap from each block's top to the previous block's bottom, in list order,
        // and returns the mean rounded by Convert.ToInt32. With fewer than two blocks the list is
        // empty and Average throws InvalidOperationException.
        List<int> list = new List<int>();
        for (int i = 0; i < textOCR.Count; i++)
        {
            TextBlock keyValue = textOCR[i];
            if (i > 0)
            {
                TextBlock keyValue2 = textOCR[i - 1];
                int item = keyValue.LeftTop.Y - keyValue2.LeftDown.Y;
                list.Add(item);
            }
        }
        int result = Convert.ToInt32(list.Average());
        return result;
    }

    /// <summary>
    /// 判断文本是否为中文标点
    /// </summary>
    public static bool IsPunctuationText(string content)
    {
        bool result = ZH_PUNCTUATION.IndexOf(content) != -1;
        return result;
    }

    /// <summary>
    ///  判断文本是否全为数字
    /// </summary>
    public static bool IsAllDigits(string content)
    {
        // An empty string returns true because the loop ends before any character is tested; only
        // ASCII 0 to 9 count as digits.
        int num = 0;
        while (true)
        {
            if (num >= content.Length)
            {
                return true;
            }
            bool flag = content[num] < '0' || content[num] > '9';
            if (flag)
            {
                break;
            }
            num++;
        }
        return false;
    }

    /// <summary>
    /// 还原文本段落排版
    /// </summary>
    public static string FormatOcrLines(List<TextBlock> textOCR)
    {
        string result;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // Reads the configuration on every call. When OCRFormat is "分行", each block's text becomes
        // its own line in list order and the whole result passes through CharClassifier.ToDBC,
        // which the other branch never calls.
        if (config.Set.OCRFormat == "分行")
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < textOCR.Count; i++)
            {
                TextBlock keyValue2 = textOCR[i];
                stringBuilder.Append(keyValue2.Text);
                stringBuilder.Append("\n");
            }
            result = CharClassifier.ToDBC(stringBuilder.ToString());
        }
        else
        {
            // Replaces textOCR with the merged lines. Because xSpace is 0, a wide gap inside a
            // line gets at most one space.
            textOCR = GroupIntoLines(textOCR, out string text, 0);
            int averageHeight = GetAverageHeight(textOCR);
            // The tolerance num2 is the smallest line height, or lineOffSet when that is larger: a
            // minimum height of 14 gives 14, a minimum of 5 gives 8.
            int num = System.Linq.Enumerable.Min(textOCR, (TextBlock k) => k.RightDown.Y - k.RightTop.Y);
            int num2 = lineOffSet;
            bool flag = num > num2;
            if (flag)
            {
                num2 = num;
            }
            int y = System.Linq.Enumerable.Min(textOCR, (TextBlock k) => k.LeftTop.X);
            int num3 = System.Linq.Enumerable.Max(textOCR, (TextBlock k) => k.RightTop.X);
            StringBuilder stringBuilder2 = new StringBuilder();
            for (int j = 0; j < textOCR.Count; j++)
            {
                TextBlock keyValue3 = textOCR[j];
                // The tests run in order and the first one that applies decides. The first two
                // tests prevent a break, each later test inserts a newline, and a line that meets
                // none of them is appended straight after the previous one.
                bool flag3 = j > 0;
                if (flag3)
                {
                    TextBlock keyValue4 = textOCR[j - 1];
                    int upperHeight = keyValue3.LeftDown.Y - keyValue3.LeftTop.Y;
                    int upHeight = keyValue3.LeftTop.Y - keyValue4.LeftTop.Y;
                    int lineSpace = keyValue3.LeftTop.Y - keyValue4.LeftDown.Y;
                    string text2 = keyValue4.Text.Trim();
                    // Takes the last character of the trimmed previous line and the first
                    // character of this line; an empty line text makes Substring throw
                    // ArgumentOutOfRangeException.
                    string a = text2.Substring(text2.Length - 1);
                    string a2 = textOCR[j].Text.Substring(0, 1);
                    // Tops closer together than half the tolerance (under 7 when num2 is 14) are
                    // treated as the same visual line, so no break is written.
                    bool flag4 = upHeight < num2 / 2;
                    if (!flag4)
                    {
                        // A previous line whose last character passes IsSymbolText also prevents
                        // the break.
                        bool flag5 = IsSymbolText(a);
                        if (!flag5)
                        {
                            // A line that starts with a full-width opening parenthesis or a digit
                            // starts a new paragraph. So does a line shorter than 6 characters
                            // that is at least as long as the previous line.
                            bool flag6 = a2 == "（";
                            if (flag6)
                            {
                                stringBuilder2.Append("\n");
                            }
                            else
                            {
                                bool flag7 = IsAllDigits(a2);
                                if (flag7)
                                {
                                    stringBuilder2.Append("\n");
                                }
                                else
                                {
                                    bool flag8 = keyValue3.Text.Length < 6 && keyValue3.Text.Length >= keyValue4.Text.Length;
                                    if (flag8)
                                    {
                                        stringBuilder2.Append("\n");
                                    }
                                    else
                                    {
                                        // A gap above the typical line height breaks when this
                                        // line has fewer than 10 characters. Next, a line whose
                                        // height differs from the typical height by more than the
                                        // tolerance breaks, but only when there are more than two
                                        // lines.
                                        bool flag9 = lineSpace > averageHeight && keyValue3.Text.Length < 10;
                                        if (flag9)
                                        {
                                            stringBuilder2.Append("\n");
                                        }
                                        else
                                        {
                                            bool flag10 = Math.Abs(averageHeight - upperHeight) > num2 && textOCR.Count > 2;
                                            if (flag10)
                                            {
                                                stringBuilder2.Append("\n");
                                            }
                                            else
                                            {
                                                // If the previous line ends in ZH_PUNCTUATION, a
                                                // break needs this line's right edge at least one
                                                // tolerance further right. Otherwise a break needs
                                                // this line indented more than one tolerance from
                                                // the left margin.
                                                bool flag11 = IsPunctuationText(a) && keyValue3.RightTop.X - keyValue4.RightTop.X >= num2;
                                                if (flag11)
                                                {
                                                    stringBuilder2.Append("\n");
                                                }
                                                else
                                                {
                                                    bool flag12 = !IsPunctuationText(a) && keyValue3.LeftTop.X - y > num2;
                                                    if (flag12)
                                                    {
                                                        stringBuilder2.Append("\n");
                                                    }
                                                    else
                                                    {
                                                        // The previous line reaches the right margin, and
                                                        // this line ends at least one tolerance earlier and
                                                        // starts at least one tolerance further in. For
                                                        // example, with num2 14, a margin of 600, a previous
                                                        // right edge of 600, and this line's right edge at
                                                        // 580 with its left edge at 40 against a previous
                                                        // left edge of 20 gives a break.
                                                        bool flag13 = num3 == keyValue4.RightTop.X && keyValue4.RightTop.X - keyValue3.RightTop.X >= num2 && keyValue3.LeftTop.X - keyValue4.LeftTop.X >= num2;
                                                        if (flag13)
                                                        {
                                                            stringBuilder2.Append("\n");
                                                        }
                                                        else
                                                        {
                                                            // The last test: the previous line stops at least
                                                            // two tolerances short of the right margin, for
                                                            // example 28 or more when num2 is 14.
                                                            bool flag14 = num3 - keyValue4.RightTop.X >= num2 * 2;
                                                            if (flag14)
                                                            {
                                                                stringBuilder2.Append("\n");
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                string text3 = keyValue3.Text;
                string text4 = keyValue3.Text.Substring(text3.Length - 1);
                stringBuilder2.Append(text3);
                bool flag17 = j < textOCR.Count - 1;
                if (flag17)
                {
                    string text5 = textOCR[j + 1].Text.Substring(0, 1);
                    // Adds a space only when this line ends in an ASCII letter and the next line
                    // starts with one, so English words joined across lines stay apart.
                    bool flag18 = IsLatinText(text4) && IsLatinText(text5);
                    if (flag18)
                    {
                        stringBuilder2.Append(' ');
                    }
                }
            }
            result = stringBuilder2.ToString();
        }
        return result;
    }

    /// <summary>
    /// 还原文本段落排版
    /// </summary>
    public static string FormatTextWithPadding(List<TextBlock> textOCR, int xSpace)
    {
        string result;
        // Only the joined text is returned; the merged line list is dropped, and the caller's list
        // is left sorted by bottom edge.
        GroupIntoLines(textOCR, out string content, xSpace);
        result = content;
        return result;
    }

    /// <summary>
    /// 匹配和处理文本
    /// </summary>
    public static string FormatText(List<TextBlock> textOCR)
    {
        string result;
        BuildTabbedText(textOCR, out string content);
        result = content;
        return result;
    }

    /// <summary>
    /// 清理识别文本
    /// </summary>
    public static string CleanOcrText(this string content)
    {
        // The six patterns run in this order, each on the previous result. Matches of
        // DEL_ENGLISH_SENTENCE become the marker <##>, and all other matches are deleted.
        string result = Regex.Replace(content, DEL_NUM_PREFIX, string.Empty);
        result = Regex.Replace(result, DEL_ENGLISH_SENTENCE, "<##>");
        result = Regex.Replace(result, DEL_ZH_PUNCTUS, string.Empty);
        result = Regex.Replace(result, DEL_PUNCTUS_ZH, string.Empty);
        result = Regex.Replace(result, DEL_PUNCTUS_SENTENCE, string.Empty);
        result = Regex.Replace(result, DEL_ZH_PUNCTUS_SENTENCE, string.Empty);
        return result;
    }

    /// <summary>
    /// 整理文本格式
    /// </summary>
    public static string StripFormatting(this string content)
    {
        // EN_ZH_CONTINUATION must define two capture groups, and each match is replaced by group
        // 1, a space and group 2; matches of ZH_EN_CONTINUATION are then removed.
        string result = Regex.Replace(content, EN_ZH_CONTINUATION, "$1 $2");
        result = Regex.Replace(result, ZH_EN_CONTINUATION, string.Empty);
        return result;
    }

    /// <summary>
    /// 处理文本中的段落排版
    /// </summary>
    public static List<TextBlock> GroupIntoLines(List<TextBlock> textOCR, out string text, int xSpace)
    {
        List<TextBlock> result;
        List<int> list = new List<int>();
        // With one block the tolerance comes from its height; with more, from the smallest
        // absolute gap between consecutive blocks in the incoming order. num2 is that value or
        // lineOffSet, whichever is larger. An empty list makes Min throw
        // InvalidOperationException.
        int num = System.Linq.Enumerable.Min(textOCR, (TextBlock k) => k.RightDown.Y - k.RightTop.Y);
        bool flag2 = textOCR.Count > 1;
        if (flag2)
        {
            for (int i = 0; i < textOCR.Count - 1; i++)
            {
                TextBlock keyValue = textOCR[i];
                TextBlock keyValue2 = textOCR[i + 1];
                int item = Math.Abs(keyValue2.LeftTop.Y - keyValue.LeftDown.Y);
                list.Add(item);
            }
            num = System.Linq.Enumerable.Min(list);
        }
        int num2 = lineOffSet;
        bool flag = num > num2;
        if (flag)
        {
            num2 = num;
        }
        // This sorts the caller's list in place by bottom edge. Grouping below compares only
        // neighbours in this order.
        textOCR.Sort((TextBlock x, TextBlock y) => x.RightDown.Y.CompareTo(y.RightDown.Y));
        List<List<TextBlock>> list2 = new List<List<TextBlock>>();
        List<TextBlock> list3 = new List<TextBlock>();
        bool flag4 = true;
        // num5 is the vertical midpoint of the block that opened the current line; each later
        // block is compared with this anchor, not with its neighbour.
        int num5 = -1;
        int num6 = -1;
        int num7 = 0;
        while (true)
        {
            bool flag5 = num7 >= textOCR.Count;
            if (flag5)
            {
                break;
            }
            TextBlock keyValue3 = textOCR[num7];
            bool flag8 = num5 == -1;
            if (flag8)
            {
                num5 = keyValue3.LeftTop.Y + (keyValue3.LeftDown.Y - keyValue3.LeftTop.Y) / 2;
            }
            else
            {
                // For example, with num2 8 and an anchor of 110, a block with midpoint 116 joins
                // the line, while one at 130 closes the line and becomes the new anchor.
                num6 = keyValue3.LeftTop.Y + (keyValue3.LeftDown.Y - keyValue3.LeftTop.Y) / 2;
                flag4 = Math.Abs(num6 - num5) <= num2;
            }
            bool flag9 = !flag4;
            if (flag9)
            {
                list3.Sort((TextBlock x, TextBlock y) => x.RightTop.X.CompareTo(y.RightTop.X));
                list2.Add(list3);
                list3 = new List<TextBlock>();
                flag4 = true;
                num5 = keyValue3.LeftTop.Y + (keyValue3.LeftDown.Y - keyValue3.LeftTop.Y) / 2;
            }
            list3.Add(keyValue3);
            num7++;
        }
        bool flag10 = list3.Count > 0;
        if (flag10)
        {
            list3.Sort((TextBlock x, TextBlock y) => x.RightTop.X.CompareTo(y.RightTop.X));
            list2.Add(list3);
        }
        StringBuilder stringBuilder = new StringBuilder();
        List<TextBlock> list4 = new List<TextBlock>();
        for (int j = 0; j < list2.Count; j++)
        {
            List<TextBlock> list5 = list2[j];
            bool flag11 = j > 0;
            if (flag11)
            {
                stringBuilder.Append("\n");
            }
            TextBlock keyValue4 = new TextBlock();
            StringBuilder stringBuilder2 = new StringBuilder();
            for (int num8 = 0; num8 < list5.Count; num8++)
            {
                string item2 = CleanOcrText(list5[num8].Text);
                bool flag12 = num8 > 0;
                if (flag12)
                {
                    // When the left edge jumps by more than three tolerances (24 when num2 is 8),
                    // xSpace spaces are inserted, plus one more unless both the cleaned current
                    // piece and the raw previous text are purely CJK. The spaces go into both the
                    // line text and the overall text.
                    bool flag13 = list5[num8].LeftTop.X - list5[num8 - 1].LeftTop.X > num2 * 3;
                    if (flag13)
                    {
                        for (int num9 = 0; num9 < xSpace; num9++)
                        {
                            stringBuilder2.Append(' ');
                            stringBuilder.Append(' ');
                        }
                        bool flag14 = IsCjkText(item2) && IsCjkText(list5[num8 - 1].Text);
                        if (!flag14)
                        {
                            stringBuilder2.Append(' ');
                            stringBuilder.Append(' ');
                        }
                    }
                }
                stringBuilder2.Append(item2);
                stringBuilder.Append(item2);
            }
            keyValue4.Text = stringBuilder2.ToString();
            // The merged block takes its left corners from the first piece and its right corners
            // from the last.
            keyValue4.LeftTop = list5[0].LeftTop;
            keyValue4.LeftDown = list5[0].LeftDown;
            keyValue4.RightTop = list5[list5.Count - 1].RightTop;
            keyValue4.RightDown = list5[list5.Count - 1].RightDown;
            list4.Add(keyValue4);
        }
        text = stringBuilder.ToString();
        result = list4;
        return result;
    }

    /// <summary>
    /// 按行重新排列文本块
    /// </summary>
    public static List<TextBlock> GroupIntoColumns(List<TextBlock> textOCR)
    {
        // The tolerance is the smallest block height or lineOffSet, whichever is larger; an empty
        // list makes Min throw InvalidOperationException.
        int num = System.Linq.Enumerable.Min(textOCR, (TextBlock k) => k.LeftDown.Y - k.LeftTop.Y);
        int num2 = lineOffSet;
        bool flag = num > num2;
        if (flag)
        {
            num2 = num;
        }
        textOCR.Sort((TextBlock x, TextBlock y) => x.LeftTop.Y.CompareTo(y.LeftTop.Y));
        List<List<TextBlock>> rows = new List<List<TextBlock>>();
        List<TextBlock> row = new List<TextBlock>();
        bool sameRow = true;
        int rowTop = -1;
        for (int i = 0; i < textOCR.Count; i++)
        {
            TextBlock keyValue = textOCR[i];
            bool flag2 = rowTop == -1;
            if (flag2)
            {
                rowTop = keyValue.LeftTop.Y;
            }
            else
            {
                // A block joins the current row when its top is at most half the tolerance below
                // the row's first top; the sort by top keeps this difference from being negative.
                // With num2 16, tops 100 and 107 share a row, and 109 starts a new row anchored at
                // 109.
                sameRow = keyValue.LeftTop.Y - rowTop <= num2 / 2;
            }
            bool flag3 = !sameRow;
            if (flag3)
            {
                row.Sort((TextBlock x, TextBlock y) => x.LeftTop.X.CompareTo(y.LeftTop.X));
                rows.Add(row);
                row = new List<TextBlock>();
                sameRow = true;
                rowTop = keyValue.LeftTop.Y;
            }
            row.Add(keyValue);
        }
        bool flag4 = row.Count > 0;
        if (flag4)
        {
            row.Sort((TextBlock x, TextBlock y) => x.LeftTop.X.CompareTo(y.LeftTop.X));
            rows.Add(row);
        }
        // The rows are flattened into new TextBlock copies in reading order: top row first, and
        // left to right within each row.
        List<TextBlock> result = new List<TextBlock>();
        for (int j = 0; j < rows.Count; j++)
        {
            List<TextBlock> current = rows[j];
            for (int k = 0; k < current.Count; k++)
            {
                TextBlock keyValue2 = new TextBlock();
                keyValue2.Text = current[k].Text;
                keyValue2.LeftTop = current[k].LeftTop;
                keyValue2.LeftDown = current[k].LeftDown;
                keyValue2.RightTop = current[k].RightTop;
                keyValue2.RightDown = current[k].RightDown;
                result.Add(keyValue2);
            }
        }
        return result;
    }

    /// <summary>
    /// 按列整理文本，间距较大处插入制表符
    /// </summary>
    public static void BuildTabbedText(List<TextBlock> textOCR, out string text)
    {
        int num = System.Linq.Enumerable.Min(textOCR, (TextBlock k) => k.LeftDown.Y - k.LeftTop.Y);
        // The base tolerance here is DpiHelper.ScaleByDpi(8), raised to the smallest block height when
        // that is larger.
        int num2 = DpiHelper.ScaleByDpi(8);
        bool flag = num > num2;
        if (flag)
        {
            num2 = num;
        }
        // Blocks sorted by left edge form columns: a block joins while its left x is within num2
        // of the column's first left x, and otherwise starts a new column.
        textOCR.Sort((TextBlock x, TextBlock y) => x.LeftTop.X.CompareTo(y.LeftTop.X));
        List<List<TextBlock>> columns = new List<List<TextBlock>>();
        List<TextBlock> column = new List<TextBlock>();
        bool sameColumn = true;
        int columnLeft = -1;
        for (int i = 0; i < textOCR.Count; i++)
        {
            TextBlock keyValue = textOCR[i];
            bool flag2 = columnLeft == -1;
            if (flag2)
            {
                columnLeft = keyValue.LeftTop.X;
            }
            else
            {
                sameColumn = keyValue.LeftTop.X - columnLeft <= num2;
            }
            bool flag3 = !sameColumn;
            if (flag3)
            {
                column.Sort((TextBlock x, TextBlock y) => x.LeftTop.Y.CompareTo(y.LeftTop.Y));
                columns.Add(column);
                column = new List<TextBlock>();
                sameColumn = true;
                columnLeft = keyValue.LeftTop.X;
            }
            column.Add(keyValue);
        }
        bool flag4 = column.Count > 0;
        if (flag4)
        {
            column.Sort((TextBlock x, TextBlock y) => x.LeftTop.Y.CompareTo(y.LeftTop.Y));
            columns.Add(column);
        }
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        StringBuilder stringBuilder = new StringBuilder();
        for (int j = 0; j < columns.Count; j++)
        {
            List<TextBlock> current = columns[j];
            for (int k = 0; k < current.Count; k++)
            {
                bool flag5 = k > 0;
                if (flag5)
                {
                    // When the jump between consecutive tops in a column exceeds 3.2 tolerances
                    // (more than 64 when num2 is 20), a tab is inserted, but only when ColumnSpace
                    // equals COLUMN_SPACE_TAB; otherwise the pieces are joined directly.
                    bool flag6 = current[k].LeftTop.Y - current[k - 1].LeftTop.Y > num2 * 3.2;
                    if (flag6)
                    {
                        bool flag7 = config.Set.ColumnSpace == COLUMN_SPACE_TAB;
                        if (flag7)
                        {
                            stringBuilder.Append('\t');
                        }
                    }
                }
                string item = CleanOcrText(current[k].Text);
                stringBuilder.Append(item);
            }
            // A newline ends each column, not each row, so the output lists whole columns one
            // after another.
            stringBuilder.Append("\n");
        }
        text = stringBuilder.ToString();
    }
}
