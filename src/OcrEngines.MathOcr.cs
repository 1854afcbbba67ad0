/*
 * Turns images into text through several recognition back ends (HTTP OCR services, the Tencent
 * Cloud SDK and scripts compiled with CS-Script). It converts each reply into a table grid,
 * laid-out text or delimited formula text. Most Recognize methods read the saved configuration
 * through UserDataStore.LoadOrCreateConfig, choose built-in ApiKeys or user-supplied keys, encode
 * the image, send it, and parse the JSON reply with Newtonsoft.Json. Positional replies are copied
 * into BlockListModels blocks and then into TextBlock objects for OcrTextFormatter, while table
 * replies become SpreadsheetModel.SheetGrid. Formula text is cleaned by RemoveMarkers, which runs
 * ReplaceToken once per entry of a comma-separated list. Several methods log the raw reply through
 * LogWriter and throw ArgumentNullException when processing the reply fails.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using VelnoVel;

public static partial class OcrEngines
{
    /// <summary>
    /// Builds a SheetGrid from a table reply whose first form's body lists cells, each carrying a
    /// Rows list and a column list of 1-based indices. Each cell becomes a CellRange with 0-based
    /// bounds taken from the first and last entries of those lists. An empty body makes rows zero,
    /// so reading index rows - 1 throws.
    /// </summary>
    public static SpreadsheetModel.SheetGrid ParseTable(string json)
    {
        BaiduFormReply.OcrPage parsed = JsonConvert.DeserializeObject<BaiduFormReply.OcrPage>(json);

        SpreadsheetModel.SheetGrid result = new SpreadsheetModel.SheetGrid();
        SpreadsheetModel.CellRange cell;
        // The grid extent comes from the last body entry only: maxcol is the last value of its
        // column list and maxrow the last value of its Rows list, both left 1-based. For example,
        // a last entry with column [4,5] and Rows [3] gives maxcol 5 and maxrow 3, which relies on
        // the bottom-right cell being listed last.
        int rows = parsed.forms[0].body.Count;
        int columns = parsed.forms[0].body[rows - 1].column.Count;
        int cellCount = parsed.forms[0].body[rows - 1].Rows.Count; // 行数
        result.maxcol = parsed.forms[0].body[rows - 1].column[columns - 1]; // 获取最大列数
        result.maxrow = parsed.forms[0].body[rows - 1].Rows[cellCount - 1]; // 获取最大行数
        result.cells = new List<SpreadsheetModel.CellRange>();

        int sr;
        sr = 0;
        while (sr < parsed.forms[0].body.Count)
        {
            BaiduFormReply.FormCell col = parsed.forms[0].body[sr];
            cell = new SpreadsheetModel.CellRange();
            int columnCount = parsed.forms[0].body[sr].column.Count;
            int rowCount = parsed.forms[0].body[sr].Rows.Count;
            // Worked example: a cell with Rows [2,3] and column [1] yields start_row 1, end_row 2,
            // start_col 0 and end_col 0. A single-cell entry gets equal start and end values. Both
            // lists must be non-empty, because index 0 and Count - 1 are read.
            int startRow = parsed.forms[0].body[sr].Rows[0] - 1; // 起始行编号
            int endRow = parsed.forms[0].body[sr].Rows[rowCount - 1] - 1; // 结束行编号
            int startCol = parsed.forms[0].body[sr].column[0] - 1; // 起始列编号
            int endCol = parsed.forms[0].body[sr].column[columnCount - 1] - 1; // 结束列编号
            cell.start_col = startCol;
            cell.end_col = endCol;
            cell.start_row = startRow;
            cell.end_row = endRow;
            cell.Text = col.Word;
            result.cells.Add(cell);
            sr++;
        }

        // Cells are added in reply order, and TableCellHelper.SortCells puts them in its own order
        // before the grid is returned.
        SpreadsheetModel.SheetGrid sorted = TableCellHelper.SortCells(result);
        return sorted;
    }

    /// <summary>
    /// Sends the image to the table OCR endpoint and returns the reply as converted by
    /// ApplyCellsToHtml. The access token comes from the built-in ApiKeys table credentials when
    /// the TableOCR setting equals one configured value, and from the user's custom table keys
    /// otherwise.
    /// </summary>
    public static string RecognizeTableBaidu(Image image)
    {
        ConfigModels.AppConfiguration config;
        string token;
        string result = string.Empty;
        string str;
        byte[] bytee = ImageToJpegBytes(image);
        config = UserDataStore.LoadOrCreateConfig();
        token = string.Empty;
        if (config.Interface.TableOCR == StringTable.Get(1503795510))
        {
            string baiduAppid = ApiKeys.BaiduTableAppId;
            string baiduKey = ApiKeys.BaiduTableKey;
            token = RequestAccessToken(baiduAppid, baiduKey);
        }
        else
        {
            string baiduAppid = config.CustomKey.TableOCR.baiduAppid;
            string baiduKey = config.CustomKey.TableOCR.baiduKey;
            token = RequestAccessToken(baiduAppid, baiduKey);
        }
        // Base64 output may contain '+', '/' and '=', so HttpUtility.UrlEncode escapes them to
        // keep them intact inside the encoded body. The token travels in the URL instead.
        string body = StringTable.Get(1503802307) + HttpUtility.UrlEncode(Convert.ToBase64String(bytee)) + StringTable.Get(1503828684);
        byte[] bdd = Encoding.UTF8.GetBytes(body);
        HttpClientHelper myHTTP = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503828693) + token);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bdd);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetMaxResponseSize(8000);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.String);
        str = myHTTP.Send(options, false, false).GetHtml();
        // Only the conversion is guarded. A failure inside Send propagates unchanged, while a
        // reply that ApplyCellsToHtml cannot handle is logged in full and reported as
        // ArgumentNullException.
        try
        {
            result = ApplyCellsToHtml(str);
            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(StringTable.Get(1503796979), str);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Runs PendingRequest.Run with the given name and priority on a new thread and returns without
    /// waiting. New threads are foreground threads by default, so the process stays alive until Run
    /// returns.
    /// </summary>
    public static void StartWorker(string displayName, int priority)
    {
        PendingRequest request = new PendingRequest();
        request.DisplayName = displayName;
        request.Priority = priority;
        Thread worker = new Thread(new ThreadStart(request.Run));
        worker.Start();
    }

    /// <summary>
    /// Returns length characters, each chosen by rd.Next(16) from the first 16 entries of
    /// HexDigits. A length of zero or below gives an empty string. The StringBuilder capacity of 16
    /// is only a starting size and grows as needed.
    /// </summary>
    public static string CreateRandomHex(int length)
    {
        StringBuilder Randoma = new StringBuilder(16);
        Random rd = new Random();
        int lengths;
        lengths = 0;

        while (lengths < length)
        {
            Randoma.Append(HexDigits[rd.Next(16)]);
            lengths++;
        }
        string result = Randoma.ToString();
        return result;
    }

    /// <summary>
    /// Recognizes a formula image and returns cleaned text. When the MathOCR setting equals one
    /// configured value, the built-in ApiKeys are used and biaotu is set for the follow-up worker;
    /// any other setting uses the custom keys. The request goes through PostTokenRequest or
    /// PostOcrRequest, and the named reply field is then cleaned, split and rejoined.
    /// </summary>
    public static string RecognizeMath(Image bitmap)
    {
        string code, temp, backCode;
        ConfigModels.AppConfiguration all = UserDataStore.LoadOrCreateConfig();
        int c;
        string mathAppId = string.Empty;
        string mathSecret = string.Empty;
        bool isLaTeX;
        string biaotu = string.Empty;
        isLaTeX = false;
        string authorization;
        string[] res;
        byte[] bytee;
        string base64ED;
        if (all.Interface.MathOCR == StringTable.Get(1503796221))
        {
            isLaTeX = true;
            biaotu = StringTable.Get(1503833609);
            mathAppId = ApiKeys.MathpixAppId;
            mathSecret = ApiKeys.MathpixKey;
        }
        else
        {
            mathAppId = all.CustomKey.MathOCR.mathpixAppid;
            mathSecret = all.CustomKey.MathOCR.mathpixKey;
        }

        // 设置HTTPS支持  
        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        // The TLS 1.2 setting just above is process-wide state of ServicePointManager, so it also
        // governs every later ServicePointManager-based connection in the process.
        bytee = ImageToJpegBytes(bitmap);
        base64ED = Convert.ToBase64String(bytee);
        backCode = string.Empty;
        authorization = ApiKeys.MathAuthorization;
        code = string.Empty;
        // The route through PostTokenRequest with app id and secret is taken when the built-in
        // authorization string is blank or the MathOCR setting equals a second configured value.
        // Otherwise PostOcrRequest sends the image with that authorization. In both cases isLaTeX
        // is passed as the final bool argument.
        if (authorization.Trim() == string.Empty || all.Interface.MathOCR == StringTable.Get(1503797175))
        {
            backCode = PostTokenRequest(base64ED, mathAppId, mathSecret, isLaTeX);
            // The field is read before the try, so a missing field or a non-JSON reply raises its
            // own exception here instead of being logged. The chained Replace calls then map two
            // pairs of markers onto two replacement strings, applied left to right.
            code = ((JObject)JsonConvert.DeserializeObject(backCode))[StringTable.Get(1503826006)].ToString();
            code = code.Replace(StringTable.Get(1503828759), StringTable.Get(1503828832)).Replace(StringTable.Get(1503828857), StringTable.Get(1503828832)).Replace(StringTable.Get(1503828850), StringTable.Get(1503826111)).Replace(StringTable.Get(1503828811), StringTable.Get(1503826111));
        }
        else
        {
            backCode = PostOcrRequest(bitmap, authorization, isLaTeX);
            code = ((JObject)JsonConvert.DeserializeObject(backCode))[StringTable.Get(1503826006)].ToString();
        }
        try
        {
            // Two more markers are normalised on both routes before RemoveMarkers strips the
            // listed keywords.
            code = code.Replace(StringTable.Get(1503828804), StringTable.Get(1503826111)).Replace(StringTable.Get(1503828830), StringTable.Get(1503826111));
            code = RemoveMarkers(code);
            // The trimmed text is split on a separator, and each piece is appended followed by the
            // joining string used throughout this file, so the result always ends with one. For
            // example, pieces "a" and "b" give "a", joiner, "b", joiner.
            res = code.Trim().Split(new string[] { StringTable.Get(1503809754) }, StringSplitOptions.None);
            temp = string.Empty;
            c = 0;

            while (c < res.Length)
            {
                temp += res[c];
                temp += StringTable.Get(1503817065);
                c++;
            }
            // Two regular-expression patterns from StringTable are removed from the rebuilt text,
            // in this order.
            temp = System.Text.RegularExpressions.Regex.Replace(temp, StringTable.Get(1503828904), String.Empty);
            temp = System.Text.RegularExpressions.Regex.Replace(temp, StringTable.Get(1503828887), String.Empty);
            var mathedText = temp;

            // When the reply has no entry under the checked field and the built-in key route set
            // biaotu, a PendingRequest worker is started. The text is returned in either case.
            var json = ((JObject)JsonConvert.DeserializeObject(backCode))[StringTable.Get(1503828950)];
            if (json == null)
            {
                if (biaotu == StringTable.Get(1503833609))
                {
                    StartWorker(StringTable.Get(1503829026), 0);
                }
            }
            return mathedText;
        }
        catch (Exception)
        {
            // Any failure during cleanup is logged with the raw reply and rethrown as
            // ArgumentNullException, so callers never see the original exception type.
            LogWriter.WriteLog(StringTable.Get(1503829003), backCode);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// 进行文本处理
    /// </summary>
    /// <param name="text">原始字符串</param>
    /// <param name="specificKeyworks">特定关键词</param>
    /// <returns></returns>
    public static string ReplaceToken(string text, string specificKeyworks)
    {
        // Builds a regular-expression pattern from the keyword plus two fixed pieces and replaces
        // every match in text with a fixed string. The keyword is inserted unescaped, so regex
        // metacharacters in it act as pattern syntax.
        string tempText = specificKeyworks + StringTable.Get(1503828850);
        string kx = tempText + StringTable.Get(1503829018) + StringTable.Get(1503828811);
        text = Regex.Replace(text, kx, StringTable.Get(1503829014));
        string afterReplace = text;
        return afterReplace;
    }

    public static string RemoveMarkers(string text)
    {
        // Applies ReplaceToken once for each comma-separated entry of a StringTable list, in list
        // order, with each pass working on the previous pass's output. Empty entries caused by
        // adjacent commas are still applied as empty keywords.
        string[] result = StringTable.Get(1503829089).Split(new Char[] { ',' });
        int i;
        i = 0;

        while (i < result.Length)
        {
            string item = result[i];
            text = ReplaceToken(text, item);
            i++;
        }
        string afterReplace = text;
        return afterReplace;
    }

    public static string PostOcrRequest(Image image, string authorization, bool useProxy)
    {
        string footer, header;
        // Assembles the request body by hand: a header framed by a fresh 32-character boundary
        // from CreateRandomToken, then the raw JPEG bytes, then a footer. The footer opens a
        // second part holding a new 32-digit value from CreateHexNonce and closes with the
        // boundary plus a suffix. The same boundary is also embedded in the Referer value.
        string boundary = CreateRandomToken();
        header = StringTable.Get(1503829105) + boundary;
        header += StringTable.Get(1503817065);
        header += StringTable.Get(1503829081);
        header += StringTable.Get(1503817065);
        header += StringTable.Get(1503829176);
        header += StringTable.Get(1503817065);
        header += StringTable.Get(1503817065);
        footer = StringTable.Get(1503817065);
        footer = footer + StringTable.Get(1503829105) + boundary;
        footer += StringTable.Get(1503817065);
        footer += StringTable.Get(1503829232);
        footer += StringTable.Get(1503817065);
        footer += StringTable.Get(1503817065);
        footer = footer + StringTable.Get(1503829306) + CreateHexNonce() + StringTable.Get(1503829615);
        footer += StringTable.Get(1503817065);
        footer += StringTable.Get(1503817065);
        footer = footer + StringTable.Get(1503829105) + boundary + StringTable.Get(1503833535);
        RequestOptions options;
        byte[] imageBytes = ImageToJpegBytes(image);
        // Header and footer are encoded as ASCII, so every StringTable piece used in them must be
        // ASCII text. ConcatByteArrays places the image bytes unchanged between them.
        byte[] headerBytes = Encoding.ASCII.GetBytes(header);
        byte[] footerBytes = Encoding.ASCII.GetBytes(footer);
        byte[] data = ConcatByteArrays(headerBytes, imageBytes, footerBytes);
        HttpClientHelper http = new HttpClientHelper();
        options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503829664));
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetData(data);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetKeepAlive(true);
        options.SetCachePolicy(ResponseFormat.String);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetReferer(StringTable.Get(1503829649) + boundary + StringTable.Get(1503809210));
        // The authorization string is sent verbatim as the Authorization header, and useProxy is
        // passed straight through to Send.
        options.GetHeaders().Add(HttpRequestHeader.Authorization, authorization);
        string result = http.Send(options, useProxy, false).GetHtml();
        return result;
    }

    public static string PostTokenRequest(string base64, string appId, string appKey, bool useProxy)
    {
        // Wraps the base64 image between two fixed strings and sends it as string content to a
        // fixed URL. The app id and key travel in two custom headers, and the reply text is
        // returned unparsed.
        string content = StringTable.Get(1503829702) + base64 + StringTable.Get(1503832987);
        HttpClientHelper http = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503829929));
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503832656));
        options.SetContent(content);
        options.SetCachePolicy(ResponseFormat.String);
        options.GetHeaders().Add(StringTable.Get(1503829903), appId);
        options.GetHeaders().Add(StringTable.Get(1503829916), appKey);
        string result = http.Send(options, useProxy, false).GetHtml();
        return result;
    }

    public static string CreateRandomToken()
    {
        int i;
        StringBuilder builder;
        // Picks 32 characters by index 0 to 61 from a StringTable alphabet, so that string must
        // hold at least 62 characters or indexing throws IndexOutOfRangeException.
        string chars = StringTable.Get(1503829994);
        int length = 32;
        builder = new StringBuilder(16);
        Random rd = new Random();
        i = 0;

        while (i < length)
        {
            builder.Append(chars[rd.Next(62)]);
            i++;
        }
        string result = builder.ToString();
        return result;
    }

    public static string CreateHexNonce()
    {
        // Uses the same generator as CreateRandomHex with the length fixed at 32, drawing from the
        // first 16 HexDigits entries.
        int length = 32;
        StringBuilder Randoma = new StringBuilder(16);
        Random rd = new Random();
        int lengths;
        lengths = 0;

        while (lengths < length)
        {
            Randoma.Append(HexDigits[rd.Next(16)]);
            lengths++;
        }
        string result = Randoma.ToString();
        return result;
    }

    public static string PostOcrUsage(string base64, string authorization, bool useProxy)
    {
        // Serialises a RequestInfo with a random count from 1 to 50 (the upper bound 51 of Next is
        // exclusive), an empty email and a fresh 32-digit user_id. That JSON and the base64 image
        // are placed inside a fixed body, sent with the given Authorization header, and the raw
        // reply is returned.
        RequestInfo info = new RequestInfo();
        RequestOptions options;
        Random random = new Random();
        info.count = random.Next(1, 51);
        info.email = string.Empty;
        info.platform = StringTable.Get(1503821871);
        info.skip_recrop = true;
        info.user_id = CreateHexNonce();
        info.version = StringTable.Get(1503821872);
        string infoJson = JsonConvert.SerializeObject(info);
        string body = StringTable.Get(1503821854) + infoJson + StringTable.Get(1503821982) + base64 + StringTable.Get(1503832987);
        string url = StringTable.Get(1503822068);
        HttpClientHelper http = new HttpClientHelper();
        options = new RequestOptions();
        options.SetUrl(url);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503832656));
        options.SetContent(body);
        options.SetCachePolicy(ResponseFormat.String);
        options.GetHeaders().Add(HttpRequestHeader.Authorization, authorization);
        string result = http.Send(options, useProxy, false).GetHtml();
        return result;
    }

    /* 自定义表格OCR脚本识别 */
    public static string RecognizeViaScript(Image bitmap)
    {
        // Reads the table-script name from the configuration on every call and combines
        // MachineCode, a separator, that name and a suffix into the string given to
        // CSScript.LoadCode. The script is therefore compiled afresh each time. Its entry method,
        // named by StringTable, receives the bitmap and must return SheetGrid JSON, which is then
        // rendered through BuildCellText and WrapWithTemplate.
        ConfigModels.AppConfiguration all = UserDataStore.LoadOrCreateConfig();
        string standbyPath = MachineCode;
        string temp = all.CustOCRTable.Custom_script;

        string path = standbyPath + StringTable.Get(1503805431) + temp + StringTable.Get(1503797291);
        Assembly asm = CSScriptLibrary.CSScript.LoadCode(path, null, false, new string[0]);
        CSScriptLibrary.AsmHelper scriptAgent = new CSScriptLibrary.AsmHelper(asm);
        // The cast requires the script method to return a string, and a non-string result throws
        // InvalidCastException. A null string makes JsonConvert.DeserializeObject throw.
        var recognitionResult = (string)scriptAgent.Invoke(StringTable.Get(1503797285), bitmap);
        SpreadsheetModel.SheetGrid resultForHandle = JsonConvert.DeserializeObject<SpreadsheetModel.SheetGrid>(recognitionResult);
        string result = WrapWithTemplate(TableCellHelper.BuildCellText(resultForHandle));
        return result;
    }

    public static string ConvertTableJson2(String str)
    {
        // Renders SheetGrid JSON the caller already has, using the same BuildCellText and
        // WrapWithTemplate steps as the script-based table methods.
        SpreadsheetModel.SheetGrid resultForHandle = JsonConvert.DeserializeObject<SpreadsheetModel.SheetGrid>(str);
        string result = WrapWithTemplate(TableCellHelper.BuildCellText(resultForHandle));
        return result;
    }

    /// <summary>
    ///  将图片四周添加边距的复制方法
    /// </summary>
    /// <param name="bmp">原图片</param>
    /// <param name="extWidth">增加的宽度</param>
    /// <returns></returns>
    public static Bitmap PadImage(Image bmp, int extWidth)
    {
        // The full extWidth is added to each dimension and the source is drawn at (extWidth / 2,
        // extWidth / 2). A 100 × 50 image with extWidth 20 becomes 120 × 70 with a 10-pixel margin
        // all round. With an odd extWidth such as 21, integer division leaves 10 pixels at left
        // and top and 11 at right and bottom.
        int width = bmp.Width + extWidth;
        int height = bmp.Height + extWidth;

        // Nothing is drawn in the margin, so those pixels keep the new Bitmap's initial value. Any
        // exception, such as from a non-positive size, returns null instead of throwing, so
        // callers must check the result.
        try
        {
            Bitmap copySourceImage = new Bitmap(width, height);

            var g = Graphics.FromImage(copySourceImage);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            g.DrawImage(bmp, new System.Drawing.Rectangle(extWidth / 2, extWidth / 2, bmp.Width, bmp.Height),
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                GraphicsUnit.Pixel);
            g.Dispose();
            return copySourceImage;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Follows the same script route as RecognizeViaScript, except that the caller supplies the
    /// script name instead of it being read from the configuration.
    /// </summary>
    public static string RecognizeWithScript(Image image, string scriptName)
    {
        string standbyPath = MachineCode;
        string path = standbyPath + StringTable.Get(1503805431) + scriptName + StringTable.Get(1503797291);
        Assembly asm = CSScriptLibrary.CSScript.LoadCode(path, null, false, new string[0]);
        CSScriptLibrary.AsmHelper scriptAgent = new CSScriptLibrary.AsmHelper(asm);
        var recognitionResult = (string)scriptAgent.Invoke(StringTable.Get(1503797285), image);
        SpreadsheetModel.SheetGrid resultForHandle = JsonConvert.DeserializeObject<SpreadsheetModel.SheetGrid>(recognitionResult);
        string result = WrapWithTemplate(TableCellHelper.BuildCellText(resultForHandle));
        return result;
    }

    /// <summary>
    /// Runs the named script and parses its reply as a BlockList. With isHasLocation set, each
    /// block's trimmed text and four corners go into TextBlock objects laid out by
    /// FormatTextWithPadding with padding 0. Otherwise the trimmed texts are concatenated, each
    /// followed by the joining string, and an empty list gives an empty string.
    /// </summary>
    public static string RecognizeTextLayout(Image image, string scriptName)
    {
        BlockListModels.BlockList document;
        int i;
        TextBlock doc;
        string recognitionResult;
        int j;
        string plainText;
        List<TextBlock> docs;
        string standbyPath = MachineCode;
        string path = standbyPath + StringTable.Get(1503805431) + scriptName + StringTable.Get(1503797291);
        Assembly asm = CSScriptLibrary.CSScript.LoadCode(path, null, false, new string[0]);
        CSScriptLibrary.AsmHelper scriptAgent = new CSScriptLibrary.AsmHelper(asm);
        recognitionResult = (string)scriptAgent.Invoke(StringTable.Get(1503797285), image);
        document = JsonConvert.DeserializeObject<BlockListModels.BlockList>(recognitionResult);
        if (document.isHasLocation)
        {
            docs = new List<TextBlock>();
            i = 0;

            while (i < document.result.Count)
            {
                string entry = document.result[i].Text.Trim();
                doc = new TextBlock();
                doc.SetText(entry);
                doc.SetTopLeft(document.result[i].TopLeft);
                doc.SetTopRight(document.result[i].TopRight);
                doc.SetBottomRight(document.result[i].BottomRight);
                doc.SetBottomLeft(document.result[i].BottomLeft);
                docs.Add(doc);
                i++;
            }
            recognitionResult = OcrTextFormatter.FormatTextWithPadding(docs, 0);
        }
        else
        {
            plainText = string.Empty;
            j = 0;

            while (j < document.result.Count)
            {
                plainText = plainText + document.result[j].Text.Trim() + StringTable.Get(1503817065);
                j++;
            }
            recognitionResult = plainText;
        }
        return recognitionResult;
    }

    /// <summary>
    /// Works like RecognizeTextLayout, with three differences. It passes parameter to the script
    /// method as a second argument. It treats every reply as positional whatever isHasLocation
    /// says. It lays text out with FormatText rather than FormatTextWithPadding. Block angles are
    /// not copied.
    /// </summary>
    public static string RecognizeWithParameters(Image image, string scriptName, string parameter)
    {
        int i;
        BlockListModels.BlockList document;
        TextBlock item;
        string recognitionResult;
        List<TextBlock> docs;
        string standbyPath = MachineCode;
        string path = standbyPath + StringTable.Get(1503805431) + scriptName + StringTable.Get(1503797291);
        Assembly asm = CSScriptLibrary.CSScript.LoadCode(path, null, false, new string[0]);
        CSScriptLibrary.AsmHelper scriptAgent = new CSScriptLibrary.AsmHelper(asm);
        recognitionResult = (string)scriptAgent.Invoke(StringTable.Get(1503797285), image, parameter);
        document = JsonConvert.DeserializeObject<BlockListModels.BlockList>(recognitionResult);
        docs = new List<TextBlock>();
        i = 0;

        while (i < document.result.Count)
        {
            string entry = document.result[i].Text.Trim();
            item = new TextBlock();
            item.SetText(entry);
            item.SetTopLeft(document.result[i].TopLeft);
            item.SetTopRight(document.result[i].TopRight);
            item.SetBottomRight(document.result[i].BottomRight);
            item.SetBottomLeft(document.result[i].BottomLeft);
            docs.Add(item);
            i++;
        }
        recognitionResult = OcrTextFormatter.FormatText(docs);
        return recognitionResult;
    }

    /// <summary>
    /// Recognizes mixed text and formulas with a signed request. Credentials come from ApiKeys when
    /// MathOCR equals one configured value and from the custom keys when it equals another. For any
    /// other setting all four stay empty but are still passed to SignatureHelper.
    /// </summary>
    public static string RecognizeTencentText(Image image)
    {
        ResultTypes.ItemBounds coord;
        BlockListModels.BlockList document;
        int i;
        ConfigModels.AppConfiguration config;
        BlockListModels.TextBlock block;
        TextBlock item;
        int j;
        StringBuilder builder;
        ResultTypes.RecognitionResult parsed;
        string text;
        string tencent_appid = string.Empty;
        string tencent_secretId = string.Empty;
        string tencent_secretKey = string.Empty;
        string tencent_userid = string.Empty;
        config = UserDataStore.LoadOrCreateConfig();
        List<TextBlock> docs;

        if (config.Interface.MathOCR == StringTable.Get(1503796387))
        {
            tencent_appid = ApiKeys.TencentAppId;
            tencent_secretId = ApiKeys.TencentSecretId;
            tencent_secretKey = ApiKeys.TencentSecretKey;
            tencent_userid = ApiKeys.TencentUserId;
        }
        else if (config.Interface.MathOCR == StringTable.Get(1503796461))
        {
            tencent_appid = config.CustomKey.MathOCR.tencent_appid;
            tencent_secretId = config.CustomKey.MathOCR.tencent_secretId;
            tencent_secretKey = config.CustomKey.MathOCR.tencent_secretKey;
            tencent_userid = config.CustomKey.MathOCR.tencent_userid;
        }

        // Initialize receives the credentials before GetExpiredTime, GetUserId and
        // GetAuthorization are called. Those later calls take no credentials of their own, so they
        // depend on what Initialize was given. The expiry argument 2.592E+06 equals 2,592,000.
        SignatureHelper.Initialize(tencent_appid, tencent_secretId, tencent_secretKey, tencent_userid);
        string strExpiredTime = SignatureHelper.GetExpiredTime(2.592E+06);
        builder = new StringBuilder();
        // The cast requires a Bitmap instance. ScaleBitmapToMinimum is applied with 125 and 125
        // before JPEG encoding, and the image it returns replaces the parameter and is what gets
        // sent.
        image = ScaleBitmapToMinimum((Bitmap)image, 125, 125);
        byte[] imageBytes = ImageToJpegBytes(image);
        string strRequestImage = Convert.ToBase64String(imageBytes);

        string strBodyOrigin = StringTable.Get(1503801848);
        // The template receives the user id as {0} and the base64 image as {1}. The enclosing
        // braces are appended separately, so the template needs none of the {{ }} escaping that
        // string.Format requires for literal braces.
        strBodyOrigin = string.Format(strBodyOrigin, SignatureHelper.GetUserId(), strRequestImage);

        builder.Append('{');
        builder.Append(strBodyOrigin);
        builder.Append(StringTable.Get(1503822123));
        builder.Append('}');

        byte[] bodyBytes = Encoding.UTF8.GetBytes(builder.ToString());
        HttpClientHelper http = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503822198));
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bodyBytes);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.String);
        // The Authorization value is built from the expiry string and the current time span at the
        // moment of sending.
        options.GetHeaders().Add(HttpRequestHeader.Authorization, SignatureHelper.GetAuthorization(strExpiredTime, SignatureHelper.GetTimeSpan()));
        string result = http.Send(options, false, false).GetHtml();
        try
        {
            parsed = JsonConvert.DeserializeObject<ResultTypes.RecognitionResult>(result);
            document = new BlockListModels.BlockList();
            document.result = new List<BlockListModels.TextBlock>();
            document.isHasLocation = true;
            j = 0;

            // Items whose ItemText equals a configured value are treated as formulas: markers are
            // stripped and the text is wrapped in the formula delimiter on both sides. Other items
            // keep their trimmed text.
            while (j < parsed.items.Count)
            {
                text = parsed.items[j].itemstring.Trim();
                if (parsed.items[j].ItemText == StringTable.Get(1503794150))
                {
                    text = RemoveMarkers(text);
                    text = StringTable.Get(1503826111) + text + StringTable.Get(1503826111);
                }
                block = new BlockListModels.TextBlock();
                block.Text = text;
                coord = parsed.items[j].itemcoord;
                // The stored top edge is the vertical middle of the box. For x 10, y 20, width 30
                // and height 9, the corners become (10,24), (40,24), (40,29) and (10,29), since
                // height / 2 rounds down. Every item gets the reply's single angle value.
                block.TopLeft = new Point(coord.x, coord.y + coord.height / 2);
                block.TopRight = new Point(coord.x + coord.width, coord.y + coord.height / 2);
                block.BottomRight = new Point(coord.x + coord.width, coord.y + coord.height);
                block.BottomLeft = new Point(coord.x, coord.y + coord.height);
                block.Angle = parsed.angle;
                document.result.Add(block);
                j++;
            }

            // The blocks are copied into TextBlock objects, angles included, because
            // OcrTextFormatter takes a list of that type.
            docs = new List<TextBlock>();
            i = 0;

            while (i < document.result.Count)
            {
                string entry = document.result[i].Text.Trim();
                item = new TextBlock();
                item.SetText(entry);
                item.SetTopLeft(document.result[i].TopLeft);
                item.SetTopRight(document.result[i].TopRight);
                item.SetBottomRight(document.result[i].BottomRight);
                item.SetBottomLeft(document.result[i].BottomLeft);
                item.SetAngle(document.result[i].Angle);
                docs.Add(item);
                i++;
            }
            string formatted = OcrTextFormatter.FormatTextWithPadding(docs, 0);
            return formatted;
        }
        catch (Exception)
        {
            // Parsing or layout failures log the TxtOCR setting plus a suffix together with the
            // raw reply, then raise ArgumentNullException.
            LogWriter.WriteLog(config.Interface.TxtOCR + StringTable.Get(1503820803), result);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Performs character-level recognition using only the custom MathOCR keys, with no fallback to
    /// built-in ones. Each character entry becomes its own block, and entries longer than one
    /// character are treated as formulas: stripped by RemoveMarkers and wrapped in the delimiter.
    /// There is no try/catch, so request or parse failures propagate with their original exception.
    /// </summary>
    public static string RecognizeBaiduWords(Image image)
    {
        BaiduFormulaReply.BoundingBox location;
        BlockListModels.BlockList document;
        int i;
        TextBlock item;
        string text;
        BlockListModels.TextBlock block;
        int j, k;
        List<BaiduFormulaReply.CharacterItem> chars;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string token = string.Empty;
        string baiduAppid = string.Empty;
        string baiduKey = string.Empty;
        baiduAppid = config.CustomKey.MathOCR.baiduAppid;
        baiduKey = config.CustomKey.MathOCR.baiduKey;
        token = RequestAccessToken(baiduAppid, baiduKey);
        BaiduFormulaReply.FormulaResponse parsed;
        List<TextBlock> docs;
        byte[] bytee = ImageToJpegBytes(image);
        // Uses the same URL-encoded base64 body as RecognizeTableBaidu, with a different trailing
        // string and endpoint.
        string body = StringTable.Get(1503802307) + HttpUtility.UrlEncode(Convert.ToBase64String(bytee)) + StringTable.Get(1503822256);
        byte[] bdd = Encoding.UTF8.GetBytes(body);
        HttpClientHelper myHTTP = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503822284) + token);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bdd);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.String);
        string str = myHTTP.Send(options, false, false).GetHtml();
        parsed = JsonConvert.DeserializeObject<BaiduFormulaReply.FormulaResponse>(str);
        document = new BlockListModels.BlockList();
        document.result = new List<BlockListModels.TextBlock>();
        document.isHasLocation = true;
        k = 0;

        while (k < parsed.words_result.Count)
        {
            chars = parsed.words_result[k].chars;
            j = 0;

            while (j < chars.Count)
            {
                text = chars[j].Character.Trim();
                if (text.Length > 1)
                {
                    text = RemoveMarkers(text);
                    text = StringTable.Get(1503826111) + text + StringTable.Get(1503826111);
                }
                block = new BlockListModels.TextBlock();
                block.Text = text;
                location = chars[j].location;
                // Corners follow the same midpoint rule as RecognizeTencentText. Angle is never
                // assigned to these blocks, so SetAngle below receives its default value.
                block.TopLeft = new Point(location.Left, location.Top + location.height / 2);
                block.TopRight = new Point(location.Left + location.width, location.Top + location.height / 2);
                block.BottomRight = new Point(location.Left + location.width, location.Top + location.height);
                block.BottomLeft = new Point(location.Left, location.Top + location.height);
                document.result.Add(block);
                j++;
            }
            k++;
        }

        docs = new List<TextBlock>();
        i = 0;

        while (i < document.result.Count)
        {
            string entry = document.result[i].Text.Trim();
            item = new TextBlock();
            item.SetText(entry);
            item.SetTopLeft(document.result[i].TopLeft);
            item.SetTopRight(document.result[i].TopRight);
            item.SetBottomRight(document.result[i].BottomRight);
            item.SetBottomLeft(document.result[i].BottomLeft);
            item.SetAngle(document.result[i].Angle);
            docs.Add(item);
            i++;
        }
        string result = OcrTextFormatter.FormatTextWithPadding(docs, 0);
        return result;
    }

    /// <summary>
    /// Calls the educational paper OCR of the Tencent Cloud SDK with the custom TencentCloud keys,
    /// after ScaleBitmapToMinimum with 120 and 120. The endpoint, region and request JSON all come
    /// from StringTable.
    /// </summary>
    public static string RecognizeEduPaper(Image image)
    {
        global::TencentEduPaperReply.ItemCoord coord;
        BlockListModels.BlockList document;
        int i;
        TextBlock item;
        int j;
        BlockListModels.TextBlock block;
        string text;
        global::TencentEduPaperReply.EduPaperResult parsed;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string secretId = string.Empty;
        string secretKey = string.Empty;
        secretId = config.CustomKey.MathOCR.TencentCloudAppid;
        secretKey = config.CustomKey.MathOCR.TencentCloudKey;
        image = ScaleBitmapToMinimum((Bitmap)image, 120, 120);
        TencentCloud.Common.Profile.ClientProfile clientProfile;
        TencentCloud.Common.Profile.HttpProfile httpProfile;
        TencentCloud.Ocr.V20181119.Models.EduPaperOCRRequest request;
        string response;
        List<TextBlock> docs;
        byte[] imageBytes = ImageToJpegBytes(image);
        string base64 = Convert.ToBase64String(imageBytes);
        TencentCloud.Common.Credential credential = new TencentCloud.Common.Credential { SecretId = secretId, SecretKey = secretKey };
        clientProfile = new TencentCloud.Common.Profile.ClientProfile();
        httpProfile = new TencentCloud.Common.Profile.HttpProfile();
        httpProfile.Endpoint = StringTable.Get(1503832901);
        clientProfile.HttpProfile = httpProfile;
        TencentCloud.Ocr.V20181119.OcrClient client = new TencentCloud.Ocr.V20181119.OcrClient(credential, StringTable.Get(1503832995), clientProfile);
        string requestJson = StringTable.Get(1503833012) + base64 + StringTable.Get(1503832987);
        request = TencentCloud.Common.AbstractModel.FromJsonString<TencentCloud.Ocr.V20181119.Models.EduPaperOCRRequest>(requestJson);
        // The SDK call is asynchronous. GetAwaiter().GetResult() blocks the caller until it
        // finishes and rethrows any failure directly, not wrapped in AggregateException.
        TencentCloud.Ocr.V20181119.Models.EduPaperOCRResponse resp = client.EduPaperOCR(request).ConfigureAwait(false).GetAwaiter().GetResult();
        // The SDK response object is serialised back to JSON and parsed into the local
        // EduPaperResult model, so its items are read with Newtonsoft.Json.
        response = TencentCloud.Common.AbstractModel.ToJsonString(resp);
        string result;
        try
        {
            parsed = JsonConvert.DeserializeObject<global::TencentEduPaperReply.EduPaperResult>(response);
            document = new BlockListModels.BlockList();
            document.result = new List<BlockListModels.TextBlock>();
            document.isHasLocation = true;
            j = 0;

            while (j < parsed.EduPaperInfos.Count)
            {
                text = parsed.EduPaperInfos[j].DetectedText.Trim();
                // Formula items are stripped by RemoveMarkers and then have one delimiter string
                // swapped for another, instead of being wrapped as in RecognizeTencentText. Boxes
                // use the same midpoint top edge.
                if (parsed.EduPaperInfos[j].Item == StringTable.Get(1503794150))
                {
                    text = RemoveMarkers(text);
                    text = text.Replace(StringTable.Get(1503828832), StringTable.Get(1503826111));
                }
                block = new BlockListModels.TextBlock();
                block.Text = text;
                coord = parsed.EduPaperInfos[j].Itemcoord;
                block.TopLeft = new Point(coord.X, coord.Y + coord.Height / 2);
                block.TopRight = new Point(coord.X + coord.Width, coord.Y + coord.Height / 2);
                block.BottomRight = new Point(coord.X + coord.Width, coord.Y + coord.Height);
                block.BottomLeft = new Point(coord.X, coord.Y + coord.Height);
                document.result.Add(block);
                j++;
            }

            docs = new List<TextBlock>();
            i = 0;

            while (i < document.result.Count)
            {
                string entry = document.result[i].Text.Trim();
                item = new TextBlock();
                item.SetText(entry);
                item.SetTopLeft(document.result[i].TopLeft);
                item.SetTopRight(document.result[i].TopRight);
                item.SetBottomRight(document.result[i].BottomRight);
                item.SetBottomLeft(document.result[i].BottomLeft);
                item.SetAngle(document.result[i].Angle);
                docs.Add(item);
                i++;
            }
            result = OcrTextFormatter.FormatTextWithPadding(docs, 0);
        }
        catch (Exception)
        {
            LogWriter.WriteLog(config.Interface.TxtOCR + StringTable.Get(1503820803), response);
            throw new ArgumentNullException();
        }
        return result;
    }

    /// <summary>
    /// Blocks the calling thread until Console.Read returns a character or end of input. The args
    /// parameter is ignored.
    /// </summary>
    private static void WaitForKey(string[] args)
    {
        Console.Read();
    }

    /// <summary>
    /// Sends a PNG copy of the image through HttpWebRequest directly, using the token and api name
    /// from the custom MathOCR keys, with the name appended to a base URL. It returns the latex
    /// field of the result object wrapped in the formula delimiter.
    /// </summary>
    public static string RecognizeSimpleTex(Image image)
    {
        HttpWebRequest request;
        string boundary;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        byte[] body;
        string token = config.CustomKey.MathOCR.simpletex;
        string apiName = config.CustomKey.MathOCR.simpletexName;
        boundary = StringTable.Get(1503822337);
        byte[] imageBytes = NetUtil.ImageToPngCopy(image);
        string header = boundary + StringTable.Get(1503822461);
        string footer = StringTable.Get(1503817065) + boundary + StringTable.Get(1503832481);
        byte[] headerBytes = Encoding.ASCII.GetBytes(header);
        byte[] footerBytes = Encoding.ASCII.GetBytes(footer);
        body = NetUtil.ConcatBytes(headerBytes, imageBytes, footerBytes);
        string url = StringTable.Get(1503822485) + apiName;
        request = (HttpWebRequest)WebRequest.Create(url);
        // The timeout is 15000 milliseconds. A timeout or non-success status makes
        // GetRequestStream or GetResponse throw WebException, which nothing here catches.
        request.Timeout = 15000;
        request.Method = StringTable.Get(1503801699);
        // The content type carries the boundary without its first two characters, while the body
        // uses it in full, so both must change together.
        request.ContentType = StringTable.Get(1503832466) + boundary.Substring(2);
        request.Headers.Add(StringTable.Get(1503822540), token);
        // The using block writes and closes the request stream, which has to happen before
        // GetResponse is called.
        using (Stream requestStream = request.GetRequestStream())
        {
            requestStream.Write(body, 0, body.Length);
        }
        string responseText;
        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        {
            using (Stream responseStream = response.GetResponseStream())
            {
                using (StreamReader reader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    responseText = reader.ReadToEnd();
                }
            }
        }
        // If either JSON field is missing, the indexer yields null and the next index or ToString
        // call throws NullReferenceException.
        JObject json = (JObject)JsonConvert.DeserializeObject(responseText);
        JToken res = json[StringTable.Get(1503822552)];
        JToken latex = res[StringTable.Get(1503822546)];
        string result = StringTable.Get(1503826111) + latex.ToString() + StringTable.Get(1503826111);
        return result;
    }
}
