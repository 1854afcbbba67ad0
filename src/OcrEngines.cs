/*
 * Turns recognition responses from several text-recognition services into text, CSV-style output
 * and HTML tables. RecognizeSougouText, RecognizeHuaweiText and RecognizeTencentText each send one
 * image, map the returned boxes into TextBlock lines, and store JSON, plain and CSV renderings in
 * shared static fields before returning the one chosen by the format argument. The table
 * converters read a service's cell list into a SheetGrid or an HtmlAgilityPack document and pass
 * the markup through WrapWithTemplate. MergeTextLines joins recognized lines by testing the last
 * character of one line against the first character of the next. The static result fields are
 * shared by every caller, so each recognition call overwrites what the previous one stored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using APIGATEWAY_SDK;
using VelnoVel;

public static partial class OcrEngines
{
    public static string LastRawResponse;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string PlainResult;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string CsvResult;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string JsonResult;

    private static int RetryCount;

    public static ConsoleProcessHost ActiveCaptureSession;

    public static Thread WorkerThread;

    public static Thread ListenerThread;

    public static string ActiveCaptureId;

    public static string SougouAppId = string.Empty;

    public static string SougouKey = string.Empty;

    private static string ServiceHost = StringTable.ays(1503836770);

    public static string MachineCode = Resources2.GetText01();

    private static string ApiBaseUrl = StringTable.ays(1503831733);

    /// <summary>
    /// The sixteen lowercase hexadecimal digits, in value order, so that index n holds the digit
    /// for n.
    /// </summary>
    private static char[] HexDigits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };

    /// <summary>
    /// Needs at least one item: with an empty list, items[0] throws. A single item is returned
    /// untrimmed, while with two or more items every line is trimmed and the lines are joined.
    /// </summary>
    public static string MergeTextLines(List<OcrResultItem> items)
    {
        int maxLength = 0;
        // Holds the texts of items 1 to n-1, so nextLines[index] is always the line that follows
        // items[index].
        List<string> nextLines = new List<string>();
        string result;
        if (items.Count <= 1)
        {
            result = items[0].GetText();
        }
        else
        {
            for (int i = 0; i < items.Count; i++)
            {
                int length = items[i].GetText().Length;
                if (length > maxLength)
                {
                    maxLength = length;
                }

                if (i > 0)
                {
                    nextLines.Add(items[i].GetText());
                }
            }

            // Each pass appends the trimmed current line and then decides from its last and the
            // next line's first character whether a separator string follows it. The last line is
            // added after the loop with nothing after it.
            string merged = string.Empty;
            for (int index = 0; index < items.Count - 1; index++)
            {
                string current = items[index].GetText().Trim();
                string next = nextLines[index].Trim();
                char[] currentChars = current.ToCharArray();
                char[] nextChars = next.ToCharArray();
                int currentLength = current.Length;
                int nextLength = next.Length;
                string lastChar = string.Empty;
                // An empty trimmed line has no last character; the exception is swallowed and
                // lastChar stays empty.
                try
                {
                    lastChar = currentChars[currentChars.Length - 1].ToString();
                }
                catch
                {
                }

                string firstChar = string.Empty;
                // Likewise, an empty next line leaves firstChar empty. IsDigitsOnly returns true
                // for an empty string, so an empty token counts as digits in the tests below.
                try
                {
                    firstChar = nextChars[0].ToString();
                }
                catch
                {
                }

                // Most specific case, tested first: letter then digit, the next line is fewer than
                // 4 characters longer than the current one, and its second character equals a
                // fixed string. Only then is a separator added. Otherwise the letter-then-digit
                // pair falls through to the later rule that joins the lines directly.
                if (IsLetterToken(lastChar) && IsDigitsOnly(firstChar) && (nextLength - currentLength) < 4 && nextChars.Length > 1 && nextChars[1].ToString() == StringTable.ays(1503817911))
                {
                    merged = merged + current + StringTable.ays(1503817065);
                }
                else if (IsLetterToken(lastChar) && IsLetterToken(firstChar))
                {
                    // The branches below join lines with nothing between them, except
                    // punctuation-then-CJK and CJK-then-CJK, which append a separator. For
                    // example, a line ending in a character that passes IsLetterToken, followed by
                    // one starting with such a character, is concatenated directly.
                    merged += current;
                }
                else if (IsLetterToken(lastChar) && IsCjkToken(firstChar))
                {
                    merged += current;
                }
                else if (IsInPunctuationSet(lastChar) && IsCjkToken(firstChar))
                {
                    merged = merged + current + StringTable.ays(1503818329);
                }
                else if (IsCjkToken(lastChar) && IsCjkToken(firstChar))
                {
                    merged = merged + current + StringTable.ays(1503818329);
                }
                else if (IsCjkToken(lastChar) && IsLetterToken(firstChar))
                {
                    merged += current;
                }
                else if (IsLetterToken(lastChar) && IsInPunctuationSet(firstChar))
                {
                    merged += current;
                }
                else if (IsInPunctuationSet(lastChar) && IsLetterToken(firstChar))
                {
                    merged += current;
                }
                else if (IsLetterToken(lastChar) && IsDigitsOnly(firstChar))
                {
                    merged += current;
                }
                else if (IsDigitsOnly(lastChar) && IsLetterToken(firstChar))
                {
                    merged += current;
                }
                else if (IsDigitsOnly(lastChar) && IsDigitsOnly(firstChar))
                {
                    merged += current;
                }
                else
                {
                    // Any pair matched by no rule gets a separator, so unclassified characters
                    // keep the lines apart.
                    merged = merged + current + StringTable.ays(1503817065);
                }
            }

            string joined = merged + items[items.Count - 1].GetText().Trim();
            result = joined;
        }

        return result;
    }

    /// <summary>
    /// Checks every character against the ASCII range '0' to '9' only; "12a" returns false and the
    /// empty string returns true because the loop never runs.
    /// </summary>
    public static bool IsDigitsOnly(string text)
    {
        int index = 0;
        while (index < text.Length)
        {
            if (text[index] < '0' || text[index] > '9')
            {
                return false;
            }

            index++;
        }

        return true;
    }

    /// <summary>
    /// Uses string.IndexOf, so the test is a substring search: a multi-character text passes when
    /// it occurs anywhere in the set, and an empty text gives index 0 and so returns true.
    /// </summary>
    public static bool IsInPunctuationSet(string text)
    {
        bool found = StringTable.ays(1503831803).IndexOf(text) != -1;
        return found;
    }

    /// <summary>
    /// Same substring test as IsInPunctuationSet, against a different character set.
    /// </summary>
    public static bool IsInSymbolSet(string text)
    {
        bool found = StringTable.ays(1503803681).IndexOf(text) != -1;
        return found;
    }

    public static bool IsLetterToken(string text)
    {
        bool matched = Regex.IsMatch(text, StringTable.ays(1503803647));
        return matched;
    }

    public static bool IsCjkToken(string text)
    {
        bool matched = Regex.IsMatch(text, StringTable.ays(1503803589));
        return matched;
    }

    /// <summary>
    /// The three setter/getter pairs read and write static fields, so a value stays until the next
    /// recognition call replaces it.
    /// </summary>
    public static void SetPlainResult(string value)
    {
        PlainResult = value;
    }

    public static string GetPlainResult()
    {
        return PlainResult;
    }

    public static void SetCsvResult(string value)
    {
        CsvResult = value;
    }

    public static string GetCsvResult()
    {
        return CsvResult;
    }

    public static void SetJsonResult(string value)
    {
        JsonResult = value;
    }

    public static string GetJsonResult()
    {
        return JsonResult;
    }

    /// <summary>
    /// Reads a cell array nested inside the first element of a top-level property, sizes an HTML
    /// table from the largest column and row indexes, writes each cell's text into its slot, and
    /// returns the saved document wrapped by WrapWithTemplate.
    /// </summary>
    public static string ApplyCellsToHtml(string json)
    {
        Newtonsoft.Json.Linq.JArray cells = Newtonsoft.Json.Linq.JArray.Parse(((Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(json))[StringTable.ays(1503831746)][0][StringTable.ays(1503831765)].ToString());
        int maxRow = 0;
        int maxCol = 0;
        // Indexes are zero-based, so the grid is one larger than the maximum: cells with largest
        // column 2 and largest row 3 give a table of 4 rows by 3 columns.
        for (int i = 0; i < cells.Count; i++)
        {
            if (Convert.ToInt32(cells[i][StringTable.ays(1503831840)]) > maxCol)
            {
                maxCol = Convert.ToInt32(cells[i][StringTable.ays(1503831840)]);
            }

            if (Convert.ToInt32(cells[i][StringTable.ays(1503831869)]) > maxRow)
            {
                maxRow = Convert.ToInt32(cells[i][StringTable.ays(1503831869)]);
            }
        }

        HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
        string tableHtml = BuildHtmlTable(maxRow + 1, maxCol + 1);
        document.LoadHtml(tableHtml);
        HtmlAgilityPack.HtmlNodeCollection tables = document.DocumentNode.SelectNodes(StringTable.ays(1503794059));
        if (tables != null)
        {
            foreach (HtmlAgilityPack.HtmlNode table in tables)
            {
                for (int i = 0; i < cells.Count; i++)
                {
                    int column = Convert.ToInt32(cells[i][StringTable.ays(1503831840)]);
                    int row = Convert.ToInt32(cells[i][StringTable.ays(1503831869)]);
                    // Addresses the slot by child position, row first then column, and sets its
                    // InnerHtml, so the cell text is inserted as markup rather than escaped.
                    table.ChildNodes[row].ChildNodes[column].InnerHtml = cells[i][StringTable.ays(1503831863)].ToString();
                }
            }
        }

        StringBuilder builder = new StringBuilder();
        using (StringWriter writer = new StringWriter(builder))
        {
            document.Save(writer);
            string html = WrapWithTemplate(builder.ToString());
            return html;
        }
    }

    /// <summary>
    /// Converts the first table of the response into a SheetGrid, joins each cell's text fragments,
    /// sorts the cells with TableCellHelper.SortCells and renders them with BuildCellText and
    /// WrapWithTemplate.
    /// </summary>
    public static string ConvertTableJsonToHtml(string json)
    {
        OcrModels4.ApiResponse response = Newtonsoft.Json.JsonConvert.DeserializeObject<OcrModels4.ApiResponse>(json);
        SpreadsheetModel.SheetGrid grid = new SpreadsheetModel.SheetGrid();
        // Grid size is the largest value returned by CallbackCache.Instance.GetLastRow or
        // GetLastColumn over all cells, plus one. Max throws on an empty cell list.
        int rowCount = response.tableRes.tables[0].cells.Max(new Func<OcrModels4.TableCell, int>(CallbackCache.Instance.GetLastRow)) + 1;
        int columnCount = response.tableRes.tables[0].cells.Max(new Func<OcrModels4.TableCell, int>(CallbackCache.Instance.GetLastColumn)) + 1;
        grid.maxcol = columnCount;
        grid.maxrow = rowCount;
        grid.cells = new List<SpreadsheetModel.CellRange>();
        for (int i = 0; i < response.tableRes.tables[0].cells.Count; i++)
        {
            OcrModels4.TableCell cell = response.tableRes.tables[0].cells[i];
            string text = string.Empty;
            for (int j = 0; j < cell.contents.Count; j++)
            {
                string current = ShellExtensions.StripDelimiters(cell.contents[j].itemstring);
                string previous = string.Empty;
                if (j > 0)
                {
                    previous = ShellExtensions.StripDelimiters(cell.contents[j - 1].itemstring);
                    // A separator goes between two fragments only when the current fragment ends
                    // with an ASCII letter or digit and the previous one starts with one; other
                    // fragments are concatenated directly.
                    if (CharClassifier.EndsWithAsciiLetterOrDigit(current) && CharClassifier.StartsWithAsciiLetterOrDigit(previous))
                    {
                        text += StringTable.ays(1503818329);
                    }
                }

                text += ShellExtensions.StripDelimiters(cell.contents[j].itemstring);
            }

            cell.cell_content_text = text;
            SpreadsheetModel.CellRange range = new SpreadsheetModel.CellRange();
            range.start_col = cell.tl_col;
            // The br values are treated as exclusive ends and stored as inclusive ones: tl_col 2
            // with br_col 4 gives a cell spanning columns 2 to 3.
            range.end_col = cell.br_col - 1;
            range.start_row = cell.tl_row;
            range.end_row = cell.br_row - 1;
            // The joined text is stripped again, trimmed of whitespace and then of every character
            // in a fixed set at both ends.
            range.Text = ShellExtensions.StripDelimiters(cell.cell_content_text).Trim().Trim(StringTable.ays(1503809032).ToCharArray());
            grid.cells.Add(range);
        }

        SpreadsheetModel.SheetGrid sorted = TableCellHelper.SortCells(grid);
        string html = WrapWithTemplate(TableCellHelper.BuildCellText(sorted));
        return html;
    }

    /// <summary>
    /// Unlike ConvertTableJsonToHtml, takes the table size from the response's own row and column
    /// counts, copies the end indexes unchanged and does not sort the cells before rendering.
    /// </summary>
    public static string ConvertTableResultToHtml(string json)
    {
        OcrModels11.OcrResult2 response = Newtonsoft.Json.JsonConvert.DeserializeObject<OcrModels11.OcrResult2>(json);
        SpreadsheetModel.SheetGrid grid = new SpreadsheetModel.SheetGrid();
        grid.maxcol = Convert.ToInt32(response.result.tables[0].table_cols);
        grid.maxrow = Convert.ToInt32(response.result.tables[0].table_rows);
        grid.cells = new List<SpreadsheetModel.CellRange>();
        for (int i = 0; i < response.result.tables[0].table_cells.Count; i++)
        {
            OcrModels11.OcrTableCell cell = response.result.tables[0].table_cells[i];
            SpreadsheetModel.CellRange range = new SpreadsheetModel.CellRange();
            int startRow = cell.start_row;
            int endRow = cell.end_row;
            int startCol = cell.start_col;
            int endCol = cell.end_col;
            range.start_col = startCol;
            range.end_col = endCol;
            range.start_row = startRow;
            range.end_row = endRow;
            range.Text = cell.Text;
            grid.cells.Add(range);
        }

        string html = WrapWithTemplate(TableCellHelper.BuildCellText(grid));
        return html;
    }

    /// <summary>
    /// Builds a SheetGrid from the first element of a top-level array, skipping that element's
    /// first and last entries; for example, 5 entries give rows from entries 1 to 3 and maxrow 3.
    /// </summary>
    public static SpreadsheetModel.SheetGrid ParseLineTable(string json)
    {
        SpreadsheetModel.SheetGrid grid = new SpreadsheetModel.SheetGrid();
        int i;
        Newtonsoft.Json.Linq.JArray rows = Newtonsoft.Json.Linq.JArray.Parse(((Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(json))[StringTable.ays(1503831811)][0].ToString());
        int rowCount = 0;
        int maxColumn = 0;
        grid.cells = new List<SpreadsheetModel.CellRange>();
        rowCount = rows.Count - 2;
        for (i = 1; i < rows.Count - 1; i++)
        {
            // The whole JSON is parsed again on every row, and the row is wrapped in fixed prefix
            // and suffix strings so it can be read as a TextLayoutModels.TextBlock.
            string rowJson = ((Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(json))[StringTable.ays(1503831811)][0][i].ToString();
            string wrapped = StringTable.ays(1503831824) + rowJson + StringTable.ays(1503803433);
            TextLayoutModels.TextBlock block = Newtonsoft.Json.JsonConvert.DeserializeObject<TextLayoutModels.TextBlock>(wrapped);
            int j;
            for (j = 0; j < block.Line.Count; j++)
            {
                string text = string.Empty;
                TextLayoutModels.TextSpan span = block.Line[j];
                // A span with no text list still yields a cell, with empty text.
                if (span != null && span.text != null)
                {
                    int k;
                    for (k = 0; k < block.Line[j].text.Count; k++)
                    {
                        text += block.Line[j].text[k];
                    }
                }

                SpreadsheetModel.CellRange range = new SpreadsheetModel.CellRange();
                range.start_col = span.sx;
                // ex and ey act as exclusive end column and end row here. maxcol becomes the
                // largest ex seen.
                range.end_col = span.ex - 1;
                range.start_row = span.sy;
                range.end_row = span.ey - 1;
                range.Text = text;
                if (span.ex > maxColumn)
                {
                    maxColumn = span.ex;
                }

                grid.cells.Add(range);
            }
        }

        grid.maxcol = maxColumn;
        grid.maxrow = rowCount;
        SpreadsheetModel.SheetGrid result = grid;
        return result;
    }

    /// <summary>
    /// Reads the first table's size and its cells, whose row and column ranges are comma-separated
    /// start,end pairs, and renders the grid with BuildCellText and WrapWithTemplate.
    /// </summary>
    public static string ParseCellTable(string json)
    {
        OcrModels3.AnalysisResponse response = Newtonsoft.Json.JsonConvert.DeserializeObject<OcrModels3.AnalysisResponse>(json);
        SpreadsheetModel.SheetGrid grid = new SpreadsheetModel.SheetGrid();
        grid.maxcol = ShellExtensions.ToInt32(response.Result.tables[0].colNum);
        grid.maxrow = ShellExtensions.ToInt32(response.Result.tables[0].rowNum);
        grid.cells = new List<SpreadsheetModel.CellRange>();
        for (int i = 0; i < response.Result.tables[0].cells.Count; i++)
        {
            OcrModels3.TableCell cell = response.Result.tables[0].cells[i];
            SpreadsheetModel.CellRange range = new SpreadsheetModel.CellRange();
            // A range such as "1,3" gives start 1 and end 3. A value without a comma makes index 1
            // throw, and Convert.ToInt32 with base 10 rejects anything that is not a plain
            // integer.
            string[] rowRange = cell.rowRange.Split(new char[] { ',' });
            string[] colRange = cell.colRange.Split(new char[] { ',' });
            int startRow = Convert.ToInt32(rowRange[0], 10);
            int endRow = Convert.ToInt32(rowRange[1], 10);
            int startCol = Convert.ToInt32(colRange[0], 10);
            int endCol = Convert.ToInt32(colRange[1], 10);
            range.start_col = startCol;
            range.end_col = endCol;
            range.start_row = startRow;
            range.end_row = endRow;
            string text = string.Empty;
            if (cell.lines != null)
            {
                int j;
                for (j = 0; j < cell.lines.Count; j++)
                {
                    // Every line, the last one included, is followed by the separator, so a cell's
                    // text ends with it whenever the cell has lines.
                    text = text + cell.lines[j].text + StringTable.ays(1503817065);
                }
            }

            range.Text = text;
            grid.cells.Add(range);
        }

        string html = WrapWithTemplate(TableCellHelper.BuildCellText(grid));
        return html;
    }

    /// <summary>
    /// Loads a fixed base document, selects its table node, adds four fixed attributes, then
    /// appends row and cell elements for the requested counts and returns the saved markup.
    /// </summary>
    public static string BuildHtmlTable(int rowCount, int columnCount)
    {
        HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
        document.LoadHtml(StringTable.ays(1503831919));
        HtmlAgilityPack.HtmlNode table = document.DocumentNode.SelectSingleNode(StringTable.ays(1503794059));
        HtmlAgilityPack.HtmlAttribute firstAttribute = document.CreateAttribute(StringTable.ays(1503794055), StringTable.ays(1503816737));
        HtmlAgilityPack.HtmlAttribute secondAttribute = document.CreateAttribute(StringTable.ays(1503794068), StringTable.ays(1503794150));
        HtmlAgilityPack.HtmlAttribute thirdAttribute = document.CreateAttribute(StringTable.ays(1503794174), StringTable.ays(1503794112));
        HtmlAgilityPack.HtmlAttribute fourthAttribute = document.CreateAttribute(StringTable.ays(1503794142), StringTable.ays(1503794218));
        table.Attributes.Add(firstAttribute);
        table.Attributes.Add(secondAttribute);
        table.Attributes.Add(thirdAttribute);
        table.Attributes.Add(fourthAttribute);
        HtmlAgilityPack.HtmlNode row = document.CreateElement(StringTable.ays(1503831982));
        HtmlAgilityPack.HtmlNode cell = document.CreateElement(StringTable.ays(1503831975));
        int i;
        for (i = 0; i < rowCount; i++)
        {
            table.ChildNodes.Add(row);
        }

        int j;
        for (j = 0; j < columnCount; j++)
        {
            row.ChildNodes.Add(cell);
        }

        StringBuilder builder = new StringBuilder();
        using (StringWriter writer = new StringWriter(builder))
        {
            document.Save(writer);
        }

        string html = builder.ToString();
        return html;
    }

    /// <summary>
    /// Returns the selected node's inner HTML between a fixed prefix and suffix. If the selector
    /// matches nothing, node is null and reading InnerHtml throws.
    /// </summary>
    public static string WrapHtmlBody(string html)
    {
        HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
        document.LoadHtml(html);
        HtmlAgilityPack.HtmlNode node = document.DocumentNode.SelectSingleNode(StringTable.ays(1503831984));
        string wrapped = StringTable.ays(1503831950) + node.InnerHtml + StringTable.ays(1503832010);
        return wrapped;
    }

    /// <summary>
    /// Normalizes the markup with WrapHtmlBody, adds the same four table attributes as
    /// BuildHtmlTable, and adds one more attribute to every node matched by a second selector.
    /// </summary>
    public static string AddTableAttributes(string html)
    {
        HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
        document.LoadHtml(WrapHtmlBody(html));
        HtmlAgilityPack.HtmlNode table = document.DocumentNode.SelectSingleNode(StringTable.ays(1503831984));
        HtmlAgilityPack.HtmlAttribute firstAttribute = document.CreateAttribute(StringTable.ays(1503794055), StringTable.ays(1503816737));
        HtmlAgilityPack.HtmlAttribute secondAttribute = document.CreateAttribute(StringTable.ays(1503794068), StringTable.ays(1503794150));
        HtmlAgilityPack.HtmlAttribute thirdAttribute = document.CreateAttribute(StringTable.ays(1503794174), StringTable.ays(1503794112));
        HtmlAgilityPack.HtmlAttribute fourthAttribute = document.CreateAttribute(StringTable.ays(1503794142), StringTable.ays(1503794218));
        HtmlAgilityPack.HtmlAttribute cellAttribute = document.CreateAttribute(StringTable.ays(1503794193), StringTable.ays(1503832114));
        table.Attributes.Add(firstAttribute);
        table.Attributes.Add(secondAttribute);
        table.Attributes.Add(thirdAttribute);
        table.Attributes.Add(fourthAttribute);
        // HtmlAgilityPack's SelectNodes returns null when nothing matches, so the loop below
        // expects at least one matching node.
        HtmlAgilityPack.HtmlNodeCollection cells = document.DocumentNode.SelectNodes(StringTable.ays(1503832075));
        int i = 0;
        while (i < cells.Count)
        {
            cells[i].Attributes.Add(cellAttribute);
            i++;
        }

        StringBuilder builder = new StringBuilder();
        using (StringWriter writer = new StringWriter(builder))
        {
            document.Save(writer);
        }

        string result = WrapWithTemplate(builder.ToString());
        return result;
    }

    /// <summary>
    /// Any exception from encoding or reading the stream returns null instead of bytes, so callers
    /// receive null for an image that cannot be saved as JPEG.
    /// </summary>
    public static byte[] ImageToJpegBytes(Image image)
    {
        byte[] bytes;
        try
        {
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Jpeg);
            byte[] buffer = new byte[stream.Length];
            stream.Position = 0L;
            // The stream is rewound before reading, because Save leaves the position at the end.
            stream.Read(buffer, 0, (int)stream.Length);
            stream.Close();
            bytes = buffer;
        }
        catch
        {
            bytes = null;
        }

        byte[] result = bytes;
        return result;
    }

    /// <summary>
    /// Fills clientId and clientSecret into the {0} and {1} slots of a URL template, sends the
    /// request, and returns one property of the JSON reply.
    /// </summary>
    public static string RequestAccessToken(string clientId, string clientSecret)
    {
        HttpClientHelper client = new HttpClientHelper();
        RequestOptions builder = new RequestOptions();
        builder.SetUrl(string.Format(StringTable.ays(1503832070), clientId, clientSecret));
        builder.SetUserAgent(StringTable.ays(1503796063));
        builder.SetKeepAlive(true);
        builder.SetRequestEncoding(Encoding.UTF8);
        builder.SetCachePolicy(ResponseFormat.String);
        RequestOptions request = builder;
        string response = client.Send(request, false, false).GetHtml();
        try
        {
            string token = ((Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response))[StringTable.ays(1503802352)].ToString();
            string result = token;
            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(StringTable.ays(1503832242), response);
            string empty = string.Empty;
            return empty;
        }
    }

    /// <summary>
    /// Uses local time, not UTC, formatted with a fixed format string.
    /// </summary>
    public static string GetTimestamp()
    {
        DateTime now = DateTime.Now;
        string text = now.ToString(StringTable.ays(1503817842));
        return text;
    }

    /// <summary>
    /// A null secret is treated as an empty key. The result is the Base64 form of the 32-byte
    /// HMAC-SHA256, which is always 44 characters long.
    /// </summary>
    private static string ComputeHmacSha256(string message, string secret)
    {
        secret = secret ?? string.Empty;
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] keyBytes = encoding.GetBytes(secret);
        byte[] messageBytes = encoding.GetBytes(message);
        using (System.Security.Cryptography.HMACSHA256 hmac = new System.Security.Cryptography.HMACSHA256(keyBytes))
        {
            byte[] hash = hmac.ComputeHash(messageBytes);
            return Convert.ToBase64String(hash);
        }
    }

    /// <summary>
    /// Builds the header from a fixed prefix, SougouAppId and the Unix time in seconds, followed by
    /// a signature. The signature is the HMAC of the same prefix, app id and time plus a closing
    /// string, keyed with SougouKey. Both fields must be set before calling, as RecognizeSougouText
    /// does.
    /// </summary>
    public static string BuildAuthHeader()
    {
        string header = StringTable.ays(1503832193) + SougouAppId + StringTable.ays(1503819521) + GetUnixTimeSeconds() + StringTable.ays(1503832212) + ComputeHmacSha256(StringTable.ays(1503832193) + SougouAppId + StringTable.ays(1503819521) + GetUnixTimeSeconds() + StringTable.ays(1503832289), SougouKey);
        {
            string result = header;
            return result;
        }
    }

    /// <summary>
    /// Takes the text after the first comma, removes every occurrence of a fixed string from it and
    /// parses the remainder; "x,12" gives 12 when that string does not occur. Text without a comma
    /// throws.
    /// </summary>
    public static int ParseSecondField(string text)
    {
        int value = Convert.ToInt32(text.Split(new char[] { ',' })[1].Replace(StringTable.ays(1503809210), string.Empty));
        return value;
    }

    /// <summary>
    /// Sends the image as a multipart body to the Sougou service, turns each result into a
    /// TextBlock with four corner points, and stores the JSON, plain and CSV renderings.
    /// </summary>
    public static string RecognizeSougouText(Image image, string format, out List<TextBlock> blocks)
    {
        string result;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // Picks the credentials from the configured interface value. If neither value matches,
        // SougouAppId and SougouKey keep whatever an earlier call left in these static fields.
        if (config.Interface.TxtOCR == StringTable.ays(1503796232))
        {
            SougouAppId = ApiKeys.jdc;
            SougouKey = ApiKeys.jdd;
        }
        else if (config.Interface.TxtOCR == StringTable.ays(1503796231))
        {
            SougouAppId = config.CustomKey.TxtOCR.sougouAppid;
            SougouKey = config.CustomKey.TxtOCR.sougouKey;
        }

        string boundary = StringTable.ays(1503832285);
        byte[] imageBytes = ImageToJpegBytes(image);
        string header = boundary + StringTable.ays(1503832332);
        string footer = StringTable.ays(1503817065) + boundary + StringTable.ays(1503832481);
        byte[] headerBytes = Encoding.ASCII.GetBytes(header);
        byte[] footerBytes = Encoding.ASCII.GetBytes(footer);
        // The request body is the ASCII header, the JPEG bytes and the ASCII footer, in that
        // order. The image bytes are null if JPEG encoding failed.
        byte[] body = ConcatByteArrays(headerBytes, imageBytes, footerBytes);
        HttpClientHelper client = new HttpClientHelper();
        RequestOptions builder = new RequestOptions();
        builder.SetUrl(StringTable.ays(1503832508));
        builder.SetUserAgent(StringTable.ays(1503789932));
        builder.SetData(body);
        builder.SetMode(RequestBodyKind.Byte);
        builder.SetKeepAlive(true);
        builder.SetCachePolicy(ResponseFormat.String);
        builder.SetRequestEncoding(Encoding.UTF8);
        RequestOptions request = builder;
        // Substring(2) drops the first two characters of the boundary string.
        request.SetReferer(StringTable.ays(1503832466) + boundary.Substring(2));
        request.GetHeaders().Add(HttpRequestHeader.Authorization, BuildAuthHeader());
        string response = client.Send(request, false, false).GetHtml();
        result = string.Empty;
        try
        {
            SougouOcrResponse parsed = Newtonsoft.Json.JsonConvert.DeserializeObject<SougouOcrResponse>(response);
            List<TextBlock> lines = new List<TextBlock>();
            int i;
            for (i = 0; i < parsed.result.Count; i++)
            {
                TextBlock line = new TextBlock();
                line.SetText(parsed.result[i].content.Trim());
                List<string> frame = parsed.result[i].frame;
                // Each frame holds four "x,y" strings, read in order as left-top, right-top,
                // right-bottom and left-bottom.
                line.SetLeftTop(ParsePoint(frame[0]));
                line.SetRightTop(ParsePoint(frame[1]));
                line.SetRightBottom(ParsePoint(frame[2]));
                line.SetLeftBottom(ParsePoint(frame[3]));
                lines.Add(line);
            }

            blocks = lines;
            SetJsonResult(OcrTextFormatter.FormatOcrLines(lines));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(lines, 0));
            // The CSV result is the JSON result with two fixed strings removed, so SetJsonResult
            // must run before this line.
            SetCsvResult(GetJsonResult().Replace(StringTable.ays(1503809730), string.Empty).Replace(StringTable.ays(1503809754), string.Empty));
            result = GetJsonResult();
            // An unrecognized format returns the JSON result, the same as the JSON format.
            if (format == StringTable.ays(1503796127))
            {
                result = GetJsonResult();
            }
            else if (format == StringTable.ays(1503790808))
            {
                result = GetPlainResult();
            }
            else if (format == StringTable.ays(1503790886))
            {
                result = GetCsvResult();
            }
            else
            {
                result = GetJsonResult();
            }

            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(config.Interface.TxtOCR + StringTable.ays(1503820803), response);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Sends the image as Base64 inside a fixed JSON body through a Signer-signed request to the
    /// Huawei service. The reply is mapped and the three results are stored the same way as in
    /// RecognizeSougouText.
    /// </summary>
    public static string RecognizeHuaweiText(Image image, string format, out List<TextBlock> blocks)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string imageBase64 = Convert.ToBase64String(ImageToJpegBytes2(image));
        string body = StringTable.ays(1503832567) + imageBase64 + StringTable.ays(1503832539);
        Signer signer = new Signer();
        signer.Key = string.Empty;
        signer.Secret = string.Empty;
        HttpRequest request = new HttpRequest(StringTable.ays(1503799140), null, null, null);
        request.method = StringTable.ays(1503801699);
        request.host = StringTable.ays(1503832625);
        request.uri = StringTable.ays(1503832672);
        request.body = body;
        request.headers.Add(StringTable.ays(1503832653), StringTable.ays(1503832656));
        // Sign returns the prepared HttpWebRequest; the body is then written to its request stream
        // and flushed before GetResponse sends it.
        HttpWebRequest webRequest = signer.Sign(request);
        StreamWriter writer = new StreamWriter(webRequest.GetRequestStream());
        writer.Write(request.body);
        writer.Flush();
        HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
        StreamReader reader = new StreamReader(webResponse.GetResponseStream());
        string response = reader.ReadToEnd();
        string result = response;
        try
        {
            HuaweiOcrResponse parsed = Newtonsoft.Json.JsonConvert.DeserializeObject<HuaweiOcrResponse>(response);
            List<TextBlock> lines = new List<TextBlock>();
            int i;
            for (i = 0; i < parsed.result.words_block_list.Count; i++)
            {
                TextBlock line = new TextBlock();
                line.SetText(parsed.result.words_block_list[i].words);
                HuaweiBlock wordBlock = parsed.result.words_block_list[i];
                // Each location entry is an [x, y] pair; entries 0 to 3 are taken as left-top,
                // right-top, right-bottom and left-bottom.
                line.SetLeftTop(new Point(wordBlock.location[0][0], wordBlock.location[0][1]));
                line.SetRightTop(new Point(wordBlock.location[1][0], wordBlock.location[1][1]));
                line.SetRightBottom(new Point(wordBlock.location[2][0], wordBlock.location[2][1]));
                line.SetLeftBottom(new Point(wordBlock.location[3][0], wordBlock.location[3][1]));
                lines.Add(line);
            }

            blocks = lines;
            SetJsonResult(OcrTextFormatter.FormatOcrLines(lines));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(lines, 0));
            SetCsvResult(GetJsonResult().Replace(StringTable.ays(1503809730), string.Empty).Replace(StringTable.ays(1503809754), string.Empty));
            result = GetJsonResult();
            // There is no final else branch here, but result already holds the JSON output, so an
            // unrecognized format still returns JSON.
            if (format == StringTable.ays(1503796127))
            {
                result = GetJsonResult();
            }
            else if (format == StringTable.ays(1503790808))
            {
                result = GetPlainResult();
            }
            else if (format == StringTable.ays(1503790886))
            {
                result = GetCsvResult();
            }

            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(config.Interface.TxtOCR + StringTable.ays(1503820803), response);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Parses "x,y" into a Point, with spaces around either number allowed; for example " 12, 40"
    /// gives (12, 40). Missing parts or non-integers throw.
    /// </summary>
    public static Point ParsePoint(string text)
    {
        string[] parts = text.Split(new char[] { ',' });
        Point point = new Point(int.Parse(parts[0].Trim()), int.Parse(parts[1].Trim()));
        return point;
    }

    /// <summary>
    /// Signs the image payload with the custom Tencent app id and key from the configuration, posts
    /// it, and converts each returned item into a TextBlock.
    /// </summary>
    public static string RecognizeTencentText(Image image, string format)
    {
        string result;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string appId = string.Empty;
        string appKey = string.Empty;
        appId = config.CustomKey.TxtOCR.TencentAppid;
        appKey = config.CustomKey.TxtOCR.TencentKey;
        byte[] body = Encoding.UTF8.GetBytes(ImageRequestSigner.SignImagePayload(image, appId, appKey));
        HttpClientHelper client = new HttpClientHelper();
        RequestOptions builder = new RequestOptions();
        builder.SetUrl(StringTable.ays(1503832743));
        builder.SetUserAgent(StringTable.ays(1503789932));
        builder.SetReferer(StringTable.ays(1503801726));
        builder.SetData(body);
        builder.SetMode(RequestBodyKind.Byte);
        builder.SetKeepAlive(true);
        builder.SetRequestEncoding(Encoding.UTF8);
        builder.SetCachePolicy(ResponseFormat.String);
        RequestOptions request = builder;
        string response = client.Send(request, false, false).GetHtml();
        result = string.Empty;
        try
        {
            TencentOcrResponse parsed = Newtonsoft.Json.JsonConvert.DeserializeObject<TencentOcrResponse>(response);
            // When msg contains a fixed string, the raw reply is returned as is, and the stored
            // results keep their previous values.
            if (parsed.msg.Contains(StringTable.ays(1503832815)))
            {
                string raw = response;
                return raw;
            }

            List<TextBlock> lines = new List<TextBlock>();
            int i;
            for (i = 0; i < parsed.data.item_list.Count; i++)
            {
                string text = parsed.data.item_list[i].itemstring.Trim();
                TextBlock line = new TextBlock();
                line.SetText(text);
                // Only the first itemcoord entry is used. The corners come from x, y, width and
                // height: x=10, y=20, width=100, height=30 gives (10,20), (110,20), (110,50) and
                // (10,50).
                TencentItemCoord coord = parsed.data.item_list[i].itemcoord[0];
                line.SetLeftTop(new Point(coord.x, coord.y));
                line.SetRightTop(new Point(coord.x + coord.width, coord.y));
                line.SetRightBottom(new Point(coord.x + coord.width, coord.y + coord.height));
                line.SetLeftBottom(new Point(coord.x, coord.y + coord.height));
                lines.Add(line);
            }

            // The plain result is set before the JSON result here, which is harmless because only
            // the CSV result is derived from the JSON.
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(lines, 0));
            SetJsonResult(OcrTextFormatter.FormatOcrLines(lines));
            SetCsvResult(GetJsonResult().Replace(StringTable.ays(1503809730), string.Empty).Replace(StringTable.ays(1503809754), string.Empty));
            result = GetJsonResult();
            // Like RecognizeHuaweiText, an unrecognized format falls back to the JSON result
            // assigned just above.
            if (format == StringTable.ays(1503796127))
            {
                result = GetJsonResult();
            }
            else if (format == StringTable.ays(1503790808))
            {
                result = GetPlainResult();
            }
            else if (format == StringTable.ays(1503790886))
            {
                result = GetCsvResult();
            }

            string output = result;
            return output;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(config.Interface.TxtOCR + StringTable.ays(1503820803), response);
            throw new ArgumentNullException();
        }
    }
}
