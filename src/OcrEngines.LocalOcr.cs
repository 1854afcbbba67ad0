/*
 * Turns an image into recognised text through several engines: an HTTP service reached with an
 * access token, a C# script the user supplies that is compiled at run time, an external table
 * executable, and local runner classes. Each engine's output is turned into TextBlock lists with
 * four corner points or into flat item lists. The line recognisers then store plain, JSON and CSV
 * renderings through the partial class's static setters and return the one that a type string
 * selects, with JSON as the default. Local engines exchange data through a temporary image file
 * under AppDataFolder, which is saved before the runner starts and deleted after it finishes.
 * Several recognisers rethrow caught failures as ArgumentNullException after logging them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using CSScriptLibrary;
using VelnoVel;

public static partial class OcrEngines
{
    /// <summary>
    /// 百度OCR的识别方法
    /// </summary>
    /// <param name="g">需要识别的图片</param>
    /// <param name="ocrlang">语言种类参数</param>
    /// <param name="type">类型参数</param>
    /// <param name="loc">定位框</param>
    /// <returns>返回识别的文本</returns>
    public static string RecognizeWithBaidu(Image g, string ocrlang, string type, out List<TextBlock> loc)
    {
        // loc stays null unless the interface setting matches the position-aware choice checked in
        // the result loop, so callers must accept a null box list.
        loc = null;
        ConfigModels.AppConfiguration model = UserDataStore.LoadOrCreateConfig();
        string lang = ocrlang;
        bool auto = false;
        // When ocrlang equals the auto-detect value, a fixed language value is sent in its place
        // and the auto flag is set to true, and the request body then carries that flag.
        bool detect = ocrlang == StringTable.Get(1503789221);
        if (detect)
        {
            lang = StringTable.Get(1503789232);
            auto = true;
        }

        string accessToken = string.Empty;
        string appid = string.Empty;
        string appkey = string.Empty;

        // This default platform value is also the one chosen by the first and third interface
        // branches, and the catch block tests plat against it to decide whether a fallback is
        // allowed.
        string plat = StringTable.Get(1503802348);
        bool custom = model.Interface.TxtOCR == StringTable.Get(1503795510);
        if (custom)
        {
            plat = StringTable.Get(1503802348);
            Random rm = new Random();
            // Next(0, Count) returns an index in [0, Count). With an empty KeyList it returns 0
            // and the indexer throws, so at least one key must be loaded first. The index is kept
            // in the shared RetryCount field so that a rejected key can be removed later.
            RetryCount = rm.Next(0, ApiKeys.KeyList.Count);
            appid = ApiKeys.GetAppId(ApiKeys.KeyList[RetryCount]);
            appkey = ApiKeys.GetAppKey(ApiKeys.KeyList[RetryCount]);
        }
        else
        {
            // The remaining interface choices read keys that the user entered in the config. If
            // TxtOCR matches none of the four values, appid and appkey stay empty and the default
            // platform is used.
            bool normal = model.Interface.TxtOCR == StringTable.Get(1503796487);
            if (normal)
            {
                plat = StringTable.Get(1503833658);
                appid = model.CustomKey.TxtOCR.baiduAppidAll;
                appkey = model.CustomKey.TxtOCR.baiduKeyAll;
            }
            else
            {
                bool normalfree = model.Interface.TxtOCR == StringTable.Get(1503796519);
                if (normalfree)
                {
                    plat = StringTable.Get(1503802348);
                    appid = model.CustomKey.TxtOCR.baiduAppid;
                    appkey = model.CustomKey.TxtOCR.baiduKey;
                }
                else
                {
                    bool accfree = model.Interface.TxtOCR == StringTable.Get(1503796534);
                    if (accfree)
                    {
                        plat = StringTable.Get(1503826541);
                        appid = model.CustomKey.TxtOCR.baiduaccurateAppid;
                        appkey = model.CustomKey.TxtOCR.baiduaccurateKey;
                    }
                }
            }
        }

        // The token URL is formatted from templates with appid and appkey appended. This call and
        // the recognition POST below sit outside the try, so network and token-parse exceptions
        // reach the caller without the log entry or the fallback.
        accessToken = FetchUrlText(string.Format(StringTable.Get(1503826546), StringTable.Get(1503826496), StringTable.Get(1503826623) + appid + StringTable.Get(1503802246) + appkey));
        // JObject's indexer returns null for a missing property, so a response without the token
        // field throws NullReferenceException on ToString.
        accessToken = ((JObject)JsonConvert.DeserializeObject(accessToken))[StringTable.Get(1503802352)].ToString();

        byte[] bt = ImageToJpegBytes(g);
        // The Base64 image is URL-encoded because '+', '/' and '=' would otherwise be misread in a
        // form body. string.Format writes the bool as "True" or "False".
        string draw = StringTable.Get(1503802307) + HttpUtility.UrlEncode(Convert.ToBase64String(bt)) + StringTable.Get(1503833622) + lang + StringTable.Get(1503833724) + string.Format(StringTable.Get(1503809736), auto);
        byte[] dataBytes = Encoding.UTF8.GetBytes(draw);

        // The endpoint is built as prefix plus platform segment plus the access token, so the
        // interface choice above decides which recognition path is called.
        string url = StringTable.Get(1503802320) + plat + StringTable.Get(1503802368) + accessToken;

        var req = (HttpWebRequest)WebRequest.Create(url);
        req.Method = StringTable.Get(1503801699);
        req.ContentType = StringTable.Get(1503801726);
        // Timeout (8000 ms) limits GetRequestStream and GetResponse. ReadWriteTimeout (5000 ms)
        // limits each stream read or write.
        req.Timeout = 8000;
        req.ReadWriteTimeout = 5000;

        using (Stream si = req.GetRequestStream())
        {
            si.Write(dataBytes, 0, dataBytes.Length);
        }

        Stream stream = req.GetResponse().GetResponseStream();
        // The whole body is read into result before parsing, so the catch block can log the raw
        // response text.
        var result = new StreamReader(stream, Encoding.GetEncoding(StringTable.Get(1503809098))).ReadToEnd();
        stream.Close();

        string words = string.Empty;
        try
        {
            global::OcrModels.OcrResponse rs = JsonConvert.DeserializeObject<global::OcrModels.OcrResponse>(result);
            // For error_code 17 or 19, the key at the current RetryCount index is dropped so that
            // later random picks skip it. The first interface branch sets that index. The removal
            // happens before the result loop, so it stands even if the loop then throws.
            bool eq = rs.error_code == 17 || rs.error_code == 19;
            if (eq)
            {
                ApiKeys.KeyList.Remove(ApiKeys.KeyList[RetryCount]);
            }
            string total = string.Empty;
            OcrResultDocument doc = new OcrResultDocument();
            doc.SetItems(new List<OcrResultItem>());
            List<TextBlock> list = new List<TextBlock>();
            // If the response carries no words_result, Count throws NullReferenceException and
            // control moves to the catch block.
            for (int i = 0; i < rs.words_result.Count; i++)
            {
                // Plain text joins every line trimmed, each followed by the separator string. The
                // unlocated item below keeps the untrimmed words, so the JSON and plain outputs
                // can differ in whitespace.
                total += rs.words_result[i].words.Trim() + StringTable.Get(1503817065);
                bool web = model.Interface.TxtOCR == StringTable.Get(1503796487);
                if (web)
                {
                    TextBlock item = new TextBlock();
                    item.SetText(rs.words_result[i].words.Trim());
                    global::OcrModels.BoundingBox _location = rs.words_result[i].location;
                    // The service reports left/top/width/height, and they are expanded to four
                    // corners. For example, left 10, top 20, width 100, height 30 gives (10,20),
                    // (110,20), (110,50) and (10,50).
                    item.SetTopLeft(new Point(_location.left, _location.top));
                    item.SetTopRight(new Point(_location.left + _location.width, _location.top));
                    item.SetBottomRight(new Point(_location.left + _location.width, _location.top + _location.height));
                    item.SetBottomLeft(new Point(_location.left, _location.top + _location.height));
                    list.Add(item);
                }
                else
                {
                    OcrResultItem detailWord = new OcrResultItem();
                    detailWord.SetText(rs.words_result[i].words);
                    doc.GetItems().Add(detailWord);
                }
            }

            bool pol = model.Interface.TxtOCR == StringTable.Get(1503796487);
            if (pol)
            {
                loc = list;
                // Plain and JSON outputs are both rendered from the same located list, and the
                // list is also handed back through loc.
                SetPlainResult(OcrTextFormatter.FormatTextWithPadding(list, 0));
                SetJsonResult(OcrTextFormatter.FormatOcrLines(list));
            }
            else
            {
                SetPlainResult(total);

                SetJsonResult(MergeTextLines(doc.GetItems()));
            }

            // CSV is derived from the JSON result just stored, by deleting two fixed substrings,
            // so it must be set after SetJsonResult.
            SetCsvResult(GetJsonResult().Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));

            // JSON is the default. A type that matches none of the three selector values returns
            // the JSON rendering. The first branch reassigns the same value.
            words = GetJsonResult();

            bool c = type == StringTable.Get(1503796127);
            if (c)
            {
                words = GetJsonResult();
            }
            else
            {
                bool g2 = type == StringTable.Get(1503790808);
                if (g2)
                {

                    words = GetPlainResult();
                }
                else
                {
                    bool g3 = type == StringTable.Get(1503790886);
                    if (g3)
                    {

                        words = GetCsvResult();
                    }
                }
            }
            return words;
        }
        catch (Exception)
        {
            // The fallback is tried only for the default platform value, so the two paths that set
            // other platform values go straight to logging and throwing.
            bool free = plat == StringTable.Get(1503802348);
            if (free)
            {
                // The two MD5 hex digests match when UserToken equals the fixed string, and only
                // then is the alternate recognizer tried.
                string Eatting = ComputeMd5Hex(ApiKeys.UserToken);
                string ImageOCR = ComputeMd5Hex(StringTable.Get(1503793421));
                bool n = Eatting.Equals(ImageOCR);
                if (n)
                {
                    // The retry receives the original arguments and fills loc itself. Its return
                    // value replaces both result and words.
                    words = result = RecognizeBaiduText(g, ocrlang, type, out loc);
                    return words;
                }
            }

            // The log entry pairs the interface name with the raw response text. The
            // ArgumentNullException that follows carries no message and replaces the original
            // exception.
            LogWriter.WriteLog(model.Interface.TxtOCR + StringTable.Get(1503820803), result);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Encodes an image as PNG bytes in memory, returning null when Save or the copy throws.
    /// </summary>
    public static byte[] ToPngBytes(Image img)
    {
        try
        {
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                var bytes = new byte[ms.Length];
                // After Save the stream position is at the end, so it is rewound before the whole
                // length is read back into the array.
                ms.Position = 0;
                ms.Read(bytes, 0, (int)ms.Length);
                ms.Close();
                return bytes;
            }
        }
        catch { return null; }
    }

    public static string RecognizeViaHttpPost(Image g, string ocrlang, string type)
    {
        // If ToPngBytes returned null, Convert.ToBase64String throws ArgumentNullException, which
        // propagates to the caller.
        byte[] bt = ToPngBytes(g);

        // The form body holds the URL-encoded, prefixed Base64 image followed by fixed fields,
        // sent as UTF-8 bytes.
        string draw = StringTable.Get(1503802307) + HttpUtility.UrlEncode(StringTable.Get(1503801958) + Convert.ToBase64String(bt)) + StringTable.Get(1503826670) + HttpUtility.UrlEncode(StringTable.Get(1503826677)) + StringTable.Get(1503826749);
        byte[] dataBytes = Encoding.UTF8.GetBytes(draw);

        HttpClientHelper http = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503826715));
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(dataBytes);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.String);

        // The response text is returned without parsing, so callers receive whatever the endpoint
        // sends back.
        string re = http.Send(options, false, false).GetHtml();

        string words = re;
        return words;
    }

    /// <summary>
    /// The user's script text is compiled and invoked inside this process. It must return a JSON
    /// string in the BlockList shape.
    /// </summary>
    public static string RecognizeWithCustomScript(Image g, string type, out List<TextBlock> loc)
    {
        loc = null;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // The cast requires g to be a Bitmap; any other Image subtype throws InvalidCastException.
        // The script receives the scaled copy, not the original image.
        Image img = ScaleBitmapToMinimum((Bitmap)g, 120, 120);

        string know = MachineCode;
        // When the named assembly file sits beside the executable, it is referenced for the
        // evaluator and a different source prefix is put before MachineCode.
        string referencePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.Get(1503826813));
        bool hasReference = File.Exists(referencePath);
        if (hasReference)
        {
            CSScript.Evaluator.ReferenceAssembly(referencePath);
            know = StringTable.Get(1503826756) + MachineCode;
        }

        string testCode = config.CustOCRTxt.Custom_script;
        // The user's script is placed between two fixed strings after the prefix, so it must be a
        // fragment that those wrappers turn into compilable source.
        string iDoc = know + StringTable.Get(1503805431) + testCode + StringTable.Get(1503797291);
        var script = CSScript.LoadCode(iDoc, null, false);
        AsmHelper helper = new AsmHelper(script);

        // The method is looked up by a fixed name and called with the scaled image as its only
        // argument.
        object ret = helper.Invoke(StringTable.Get(1503797285), img);

        // A non-string return value throws InvalidCastException. A null string makes JsonConvert
        // throw ArgumentNullException.
        string parse = (string)ret;
        BlockListModels.BlockList model = JsonConvert.DeserializeObject<BlockListModels.BlockList>(parse);

        // isHasLocation chooses between building corner-bearing TextBlocks, which also fill loc,
        // and a flat item list with loc left null.
        if (model.isHasLocation)
        {
            List<TextBlock> items = new List<TextBlock>();
            for (int i = 0; i < model.result.Count; i++)
            {
                var text = model.result[i].Text.Trim();
                var item = new TextBlock();
                item.SetText(text);
                item.SetTopLeft(model.result[i].TopLeft);
                item.SetTopRight(model.result[i].TopRight);
                item.SetBottomRight(model.result[i].BottomRight);
                item.SetBottomLeft(model.result[i].BottomLeft);
                items.Add(item);
            }

            loc = items;
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(items, 0));
            SetJsonResult(OcrTextFormatter.FormatOcrLines(items));

            SetCsvResult(GetJsonResult().Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));
        }
        else
        {
            // Without locations, plain text is the trimmed lines joined with separators and JSON
            // comes from MergeTextLines over the items.
            OcrResultDocument doc = new OcrResultDocument();
            doc.SetItems(new List<OcrResultItem>());

            string total = string.Empty;
            for (int i = 0; i < model.result.Count; i++)
            {
                total += model.result[i].Text.Trim() + StringTable.Get(1503817065);
                OcrResultItem item = new OcrResultItem();
                item.SetText(model.result[i].Text.Trim());
                doc.GetItems().Add(item);
            }

            SetPlainResult(total);
            SetJsonResult(MergeTextLines(doc.GetItems()));

            SetCsvResult(GetJsonResult().Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));
        }

        string words = string.Empty;

        // The selector is the same as in the HTTP recognizer: JSON by default, or plain or CSV
        // when type matches their values.
        words = GetJsonResult();

        bool c = type == StringTable.Get(1503796127);
        if (c)
        {
            words = GetJsonResult();
        }
        else
        {
            bool g2 = type == StringTable.Get(1503790808);
            if (g2)
            {

                words = GetPlainResult();
            }
            else
            {
                bool g3 = type == StringTable.Get(1503790886);
                if (g3)
                {

                    words = GetCsvResult();
                }
            }
        }
        return words;
    }

    /// <summary>
    /// Maps a JSON result in the BlockList shape into the plain, JSON and CSV outputs, then
    /// returns the one type selects.
    /// </summary>
    public static string ParseJsonResult(string result, string type, out List<TextBlock> loc)
    {
        // The mapping is identical to the part of RecognizeWithCustomScript after the script call,
        // so a script's JSON can be processed either way.
        loc = null;
        // A null or malformed string makes DeserializeObject throw or return null. A null result
        // makes the isHasLocation read throw NullReferenceException.
        BlockListModels.BlockList oCRRegex = JsonConvert.DeserializeObject<BlockListModels.BlockList>(result);

        bool nr = oCRRegex.isHasLocation;
        if (nr)
        {
            List<TextBlock> items = new List<TextBlock>();
            for (int i = 0; i < oCRRegex.result.Count; i++)
            {
                var text = oCRRegex.result[i].Text.Trim();
                var item = new TextBlock();
                item.SetText(text);
                item.SetTopLeft(oCRRegex.result[i].TopLeft);
                item.SetTopRight(oCRRegex.result[i].TopRight);
                item.SetBottomRight(oCRRegex.result[i].BottomRight);
                item.SetBottomLeft(oCRRegex.result[i].BottomLeft);
                items.Add(item);
            }

            loc = items;
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(items, 0));
            SetJsonResult(OcrTextFormatter.FormatOcrLines(items));
            // CSV is again derived from the JSON just stored, so the setter order matters.
            SetCsvResult(GetJsonResult().Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));


        }
        else
        {
            string total = string.Empty;
            OcrResultDocument doc = new OcrResultDocument();
            doc.SetItems(new List<OcrResultItem>());

            for (int i = 0; i < oCRRegex.result.Count; i++)
            {
                // Each line is trimmed both for the plain text and for the item, so the JSON and
                // plain outputs agree here.
                total += oCRRegex.result[i].Text.Trim() + StringTable.Get(1503817065);
                OcrResultItem item = new OcrResultItem();
                item.SetText(oCRRegex.result[i].Text.Trim());
                doc.GetItems().Add(item);
            }

            SetPlainResult(total);
            SetJsonResult(MergeTextLines(doc.GetItems()));
            SetCsvResult(GetJsonResult().Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));

        }




        string words = string.Empty;



        // With no type match the JSON rendering is returned.
        words = GetJsonResult();


        bool c = type == StringTable.Get(1503796127);
        if (c)
        {
            words = GetJsonResult();
        }
        else
        {
            bool g2 = type == StringTable.Get(1503790808);
            if (g2)
            {

                words = GetPlainResult();
            }
            else
            {
                bool g3 = type == StringTable.Get(1503790886);
                if (g3)
                {

                    words = GetCsvResult();
                }
            }
        }

        return words;
    }

    public static void EmptyHookOne()
    {

    }

    public static void EmptyHookTwo()
    {
    }

    /// <summary>
    /// Converts the first table of a table-recognition JSON reply into cell ranges with text, then
    /// renders and wraps them. An empty string is returned when the reply, its table list or the
    /// list's contents are missing.
    /// </summary>
    public static string ConvertTableJson(string candidate)
    {
        OcrTableModels.TableResponse bean = JsonConvert.DeserializeObject<OcrTableModels.TableResponse>(candidate);
        if (bean == null || bean.resultTables == null || bean.resultTables.Count == 0)
        {
            return string.Empty;
        }

        // Only the first table is used; any further tables in resultTables are ignored.
        OcrTableModels.TableInfo resultTable = bean.resultTables[0];

        SpreadsheetModel.SheetGrid gt = new SpreadsheetModel.SheetGrid()
        {
            maxcol = resultTable.colNum,
            maxrow = resultTable.rowNum,
            cells = new List<SpreadsheetModel.CellRange>()
        };



        foreach (OcrTableModels.TableCell state in resultTable.resultCells)
        {
            SpreadsheetModel.CellRange ov = new SpreadsheetModel.CellRange();
            // Ranges are "start,end" pairs. For example, rowRange "2,3" and colRange "0,1" give
            // start_row 2, end_row 3, start_col 0 and end_col 1.
            string[] ab = state.rowRange.Split(',');
            string[] cd = state.colRange.Split(',');

            // Values are parsed as base-10. A range without a comma throws
            // IndexOutOfRangeException, and a non-numeric part throws FormatException.
            int a = Convert.ToInt32(ab[0], 10);
            int b = Convert.ToInt32(ab[1], 10);
            int c = Convert.ToInt32(cd[0], 10);
            int d = Convert.ToInt32(cd[1], 10);

            ov.start_col = c;
            ov.end_col = d;
            ov.start_row = a;
            ov.end_row = b;
            string key = string.Empty;
            // A cell without resultLines keeps empty text. Otherwise each line's words are
            // followed by the separator, so the text ends with one.
            bool reStr = state.resultLines != null;
            if (reStr)
            {
                foreach (OcrTableModels.CellWord result in state.resultLines)
                {
                    key += result.words + StringTable.Get(1503817065);
                }
            }


            ov.Text = key;
            gt.cells.Add(ov);
        }

        return WrapWithTemplate(TableCellHelper.BuildCellText(gt));
    }

    /// <summary>
    /// Runs an external executable on the image, passing along a text file, and converts its
    /// standard output into a table through ConvertTableJson. When the folder or executable is
    /// absent, it shows a message box and returns an empty string.
    /// </summary>
    public static string RunExternalOcrProcess(Image g, string text)
    {
        string appData = AppDomain.CurrentDomain.BaseDirectory;
        string str = Path.Combine(appData, StringTable.Get(1503826889));
        Directory.CreateDirectory(str);
        string text2 = Path.Combine(str, StringTable.Get(1503826905));
        // The text is written to a fixed file in the tool folder before the checks, and its path
        // is passed to the process in the arguments.
        File.WriteAllText(text2, text, Encoding.UTF8);
        string path = text2;
        string str2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.Get(1503826889));
        if (!Directory.Exists(str2))
        {
            MessageBox.Show(StringTable.Get(1503826987) + str2);
        }
        else
        {
            string str3 = Path.Combine(str2, StringTable.Get(1503826996));
            bool flag = !File.Exists(str3);
            if (flag)
            {
                MessageBox.Show(StringTable.Get(1503826960) + str3);
            }
            else
            {
                // The image is saved as JPEG under AppDataFolder and that path goes into the
                // arguments. The file is deleted only after the process exits normally.
                string str4 = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503827065));
                g.Save(str4, ImageFormat.Jpeg);
                string arguments = StringTable.Get(1503827019) + str4 + StringTable.Get(1503827033) + path + StringTable.Get(1503827117);
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    FileName = str3,
                    Arguments = arguments,
                    WorkingDirectory = str2,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    StandardOutputEncoding = Encoding.UTF8,
                    StandardErrorEncoding = Encoding.UTF8,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                };

                Process process = new Process();
                try
                {
                    process.StartInfo = startInfo;
                    process.Start();
                    // Standard output is read to the end first, then standard error is drained and
                    // discarded, and only then does the code wait for exit.
                    string stdout_str = process.StandardOutput.ReadToEnd();
                    process.StandardError.ReadToEnd();
                    process.WaitForExit();

                    File.Delete(str4);

                    // Whatever the process printed is parsed as table JSON, and an empty or
                    // table-less reply yields an empty string.
                    return ConvertTableJson(stdout_str);
                }
                finally
                {
                    ((IDisposable)process).Dispose();
                }

            }
        }

        return string.Empty;
    }

    public static string RecognizeLocalData(Image img)
    {
        UserDataStore.LoadOrCreateConfig();
        string str = string.Empty;
        // Failures while saving or running are swallowed and leave str empty. Json.NET then
        // returns null for the empty string, so data.Blocks throws NullReferenceException.
        try
        {
            string path = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503833738));
            img.Save(path, ImageFormat.Jpeg);
            str = OneNoteOcrRunner.RunOcrProcess(path);
            File.Delete(path);
        }
        catch
        {
        }

        OneNoteOcrReply.ApiResponse data = JsonConvert.DeserializeObject<OneNoteOcrReply.ApiResponse>(str);
        BlockListModels.BlockList re = new BlockListModels.BlockList();
        re.result = new List<BlockListModels.TextBlock>();
        // Every block is marked as located, so the layout conversion always receives corner
        // points.
        re.isHasLocation = true;
        for (int i = 0; i < data.Blocks.Count; i++)
        {
            BlockListModels.TextBlock item = new BlockListModels.TextBlock();
            item.Text = data.Blocks[i].Text;
            // Boxes must hold at least four points, each with x and y, taken in the order
            // top-left, top-right, bottom-right, bottom-left.
            item.TopLeft = new Point(data.Blocks[i].Boxes[0][0], data.Blocks[i].Boxes[0][1]);
            item.TopRight = new Point(data.Blocks[i].Boxes[1][0], data.Blocks[i].Boxes[1][1]);
            item.BottomRight = new Point(data.Blocks[i].Boxes[2][0], data.Blocks[i].Boxes[2][1]);
            item.BottomLeft = new Point(data.Blocks[i].Boxes[3][0], data.Blocks[i].Boxes[3][1]);
            re.result.Add(item);
        }

        string words = PaddleOcr.ConvertLayoutJson(re.result, img);
        return words;
    }

    /// <summary>
    /// Converts line results into serialisable blocks. Null data or a null lines list yields an
    /// empty BlockResult rather than null.
    /// </summary>
    public static TableModels.BlockResult ToTextBlocks(RawOcrModel.LineResult data)
    {
        List<List<int>> haijia;
        TableModels.BlockResult re = new TableModels.BlockResult();
        TableModels.BlockResult pro;
        bool dam = data == null || data.lines == null;
        if (dam)
        {
            pro = re;
        }
        else
        {
            bool method;
            foreach (RawOcrModel.LineItem line in data.lines)
            {
                TableModels.OcrItem item = new TableModels.OcrItem();
                item.BlockText = line.text;

                method = line.bbox != null;
                if (method)
                {
                    haijia = new List<List<int>>();
                    // An eight-value bbox is split into four [x,y] pairs. For example,
                    // [1,2,3,4,5,6,7,8] becomes [[1,2],[3,4],[5,6],[7,8]]. Fewer than eight values
                    // throws ArgumentOutOfRangeException.
                    haijia.Add(new List<int> { line.bbox[0], line.bbox[1] });
                    haijia.Add(new List<int> { line.bbox[2], line.bbox[3] });
                    haijia.Add(new List<int> { line.bbox[4], line.bbox[5] });
                    haijia.Add(new List<int> { line.bbox[6], line.bbox[7] });
                    // A line without bbox keeps the empty CellGroups.
                    item.CellGroups = haijia;
                }


                re.Blocks.Add(item);
            }

            pro = re;
        }

        return pro;
    }

    /// <summary>
    /// Converts local OCR blocks into serialisable blocks, returning an empty BlockResult for null
    /// input or null Blocks.
    /// </summary>
    public static TableModels.BlockResult ToTextBlocksFromData(OneNoteOcrReply.ApiResponse data)
    {
        TableModels.BlockResult re = new TableModels.BlockResult();
        TableModels.OcrItem item;
        List<int> list;
        TableModels.BlockResult oMM;
        bool wordLansge = data == null || data.Blocks == null;
        if (wordLansge)
        {
            oMM = re;
        }
        else
        {
            bool isNullOrEmpty;
            foreach (OneNoteOcrReply.TextBlock tb in data.Blocks)
            {
                item = new TableModels.OcrItem();
                item.BlockText = tb.Text;
                isNullOrEmpty = tb.Boxes != null;
                if (isNullOrEmpty)
                {
                    List<List<int>> list2 = new List<List<int>>();
                    // Unlike the eight-value bbox path, any number of points is copied, keeping
                    // only the first two coordinates of each.
                    for (Int32 j = 0; j != tb.Boxes.Count; ++j)
                    {
                        list = new List<int>();
                        list.Add(tb.Boxes[j][0]);
                        list.Add(tb.Boxes[j][1]);
                        list2.Add(list);
                    }
                    item.CellGroups = list2;
                }

                re.Blocks.Add(item);
            }

            oMM = re;
        }

        return oMM;
    }

    /// <summary>
    /// Runs the local OCR runner on a temporary JPEG and returns its blocks as BlockResult JSON.
    /// </summary>
    public static string RecognizeToJsonBlocks(Image img)
    {

        string path = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503833738));
        img.Save(path, ImageFormat.Jpeg);




        // There is no try here: a runner failure propagates and leaves the temporary image on
        // disk.
        string str = OneNoteOcrRunner.RunOcrProcess(path);
        File.Delete(path);

        OneNoteOcrReply.ApiResponse data = JsonConvert.DeserializeObject<OneNoteOcrReply.ApiResponse>(str);
        TableModels.BlockResult re = ToTextBlocksFromData(data);
        string result = JsonConvert.SerializeObject(re);
        return result;
    }

    /// <summary>
    /// Flattens the table engine's output to word level: every word of every line becomes its own
    /// block with its own corner points.
    /// </summary>
    public static string RecognizeToTableJson(Image img)
    {
        string signal = RecognizeTableText(img);
        RawOcrModel.LineResult rectValue = JsonConvert.DeserializeObject<RawOcrModel.LineResult>(signal);
        TableModels.BlockResult preSolved = new TableModels.BlockResult();
        // Missing output or missing lines gives an empty string, while a line whose words list is
        // null throws inside the loop.
        bool nr = rectValue == null || rectValue.lines == null;
        if (nr)
        {
            return string.Empty;
        }

        List<List<int>> haijia;
        bool method;
        foreach (RawOcrModel.LineItem line in rectValue.lines)
        {
            foreach (RawOcrModel.LocalOcrWord word in line.words)
            {
                TableModels.OcrItem item = new TableModels.OcrItem();
                item.BlockText = word.text;
                method = word.bbox != null;
                if (method)
                {
                    haijia = new List<List<int>>();
                    haijia.Add(new List<int> { word.bbox[0], word.bbox[1] });
                    haijia.Add(new List<int> { word.bbox[2], word.bbox[3] });
                    haijia.Add(new List<int> { word.bbox[4], word.bbox[5] });
                    haijia.Add(new List<int> { word.bbox[6], word.bbox[7] });
                    item.CellGroups = haijia;
                }
                preSolved.Blocks.Add(item);
            }
        }

        string result = JsonConvert.SerializeObject(preSolved);
        return result;
    }

    /// <summary>
    /// Returns the raw output of OcrRunner for a temporary JPEG.
    /// </summary>
    public static string RecognizeTextPlain(Image img)
    {
        UserDataStore.LoadOrCreateConfig();
        string result = string.Empty;
        try
        {
            string path = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503833738));
            img.Save(path, ImageFormat.Jpeg);
            string str = string.Empty;
            try
            {
                str = OcrRunner.Recognize(path);
                File.Delete(path);
                // result is set only after the delete succeeds, yet str already holds the output,
                // so the catch still returns it when only the delete fails.
                result = str;
            }
            catch
            {
                result = str;
            }
            return result;
        }
        catch (Exception)
        {
            // Failure to save the image surfaces as ArgumentNullException without the original
            // exception.
            throw new ArgumentNullException();
        }
    }

    public static string RecognizeToBlocksJson(Image img)
    {
        // Chains raw recognition into ToTextBlocks, so an empty or null reply serialises as an
        // empty BlockResult.
        string str = RecognizeTextPlain(img);
        RawOcrModel.LineResult resultState = JsonConvert.DeserializeObject<RawOcrModel.LineResult>(str);
        TableModels.BlockResult oCRRegex = ToTextBlocks(resultState);
        string result = JsonConvert.SerializeObject(oCRRegex);
        string words = result;
        return words;
    }

    /// <summary>
    /// Runs the local engine on a temporary JPEG and returns its raw JSON. Signal starts empty, so
    /// an engine failure returns an empty string instead of throwing.
    /// </summary>
    public static string RecognizeTableText(Image img)
    {
        string str;
        string signal, image1, ImageItem;
        ConfigModels.AppConfiguration keys = UserDataStore.LoadOrCreateConfig();
        ImageItem = string.Empty;
        // When TableOCR matches this value, a marker is set, and a non-empty result then starts a
        // worker with a fixed name.
        bool gl = keys.Interface.TableOCR == StringTable.Get(1503796221);
        if (gl)
        {
            ImageItem = StringTable.Get(1503833609);
        }

        str = string.Empty;
        try
        {
            image1 = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503833738));
            img.Save(image1, ImageFormat.Jpeg);

            signal = string.Empty;
            try
            {
                signal = LocalOcrEngine.Run(image1);
                File.Delete(image1);
                str = signal;
                bool relate = str != string.Empty;
                if (relate)
                {
                    bool relate2 = ImageItem == StringTable.Get(1503833609);
                    if (relate2)
                    {
                        StartWorker(StringTable.Get(1503827110), 0);
                    }
                }
            }
            catch
            {
                // signal holds the engine output if only the delete failed, and otherwise is still
                // empty.
                str = signal;
            }
            return str;
        }
        catch (Exception)
        {
            // Only a failure to build the path or save the image reaches this handler.
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Reads located lines from the local OCR runner. Note that ocrlang acts here as the
    /// output-type selector, not as a language.
    /// </summary>
    public static string RecognizeLocalLines(Image img, string ocrlang, out List<TextBlock> loc)
    {
        ConfigModels.AppConfiguration model = UserDataStore.LoadOrCreateConfig();
        string result = string.Empty;
        List<TextBlock> list;
        TextBlock item;
        string words;
        try
        {
            string json = string.Empty;
            try
            {
                string path = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503833738));
                img.Save(path, ImageFormat.Jpeg);
                json = OneNoteOcrRunner.RunOcrProcess(path);
                File.Delete(path);
            }
            catch
            {
                // A runner failure leaves json empty. Deserialising it gives null, rs.Blocks then
                // throws, and the outer handler logs and rethrows.
                result = json;
            }

            OneNoteOcrReply.ApiResponse rs = JsonConvert.DeserializeObject<OneNoteOcrReply.ApiResponse>(json);
            list = new List<TextBlock>();
            for (int i = 0; i < rs.Blocks.Count; i++)
            {
                item = new TextBlock();
                item.SetText(rs.Blocks[i].Text);
                item.SetTopLeft(new Point(rs.Blocks[i].Boxes[0][0], rs.Blocks[i].Boxes[0][1]));
                item.SetTopRight(new Point(rs.Blocks[i].Boxes[1][0], rs.Blocks[i].Boxes[1][1]));
                item.SetBottomRight(new Point(rs.Blocks[i].Boxes[2][0], rs.Blocks[i].Boxes[2][1]));
                item.SetBottomLeft(new Point(rs.Blocks[i].Boxes[3][0], rs.Blocks[i].Boxes[3][1]));
                list.Add(item);
            }

            loc = list;
            // JSON is stored before the CSV is derived from it; the plain rendering does not
            // depend on either.
            SetJsonResult(OcrTextFormatter.FormatOcrLines(list));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(list, 0));
            SetCsvResult(GetJsonResult().Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));


            words = GetJsonResult();

            // The same three-way selection, with JSON as the default when ocrlang matches none of
            // the values.
            bool nalquno = ocrlang == StringTable.Get(1503796127);
            if (nalquno)
            {
                words = GetJsonResult();
            }
            else
            {
                bool ba = ocrlang == StringTable.Get(1503790808);
                if (ba)
                {

                    words = GetPlainResult();
                }
                else
                {
                    bool cc = ocrlang == StringTable.Get(1503790886);
                    if (cc)
                    {

                        words = GetCsvResult();
                    }
                }
            }

            return words;
        }
        catch (Exception)
        {
            // result holds at most the runner output captured when the inner catch ran, so the log
            // entry may be empty.
            LogWriter.WriteLog(model.Interface.TxtOCR + StringTable.Get(1503820803), result);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Reads located lines through OcrRunner from a temporary PNG, fills loc, and returns the
    /// rendering that type selects.
    /// </summary>
    public static string RecognizeLinesWithAka(Image g, string type, out List<TextBlock> loc)
    {
        ConfigModels.AppConfiguration model = UserDataStore.LoadOrCreateConfig();
        string str = string.Empty;
        string text;
        try
        {
            string appData = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503827081));
            g.Save(appData, ImageFormat.Png);

            string json = string.Empty;
            try
            {
                json = OcrRunner.Recognize(appData);
                File.Delete(appData);
            }
            catch
            {
                str = json;
            }

            RawOcrModel.LineResult word = JsonConvert.DeserializeObject<RawOcrModel.LineResult>(json);
            List<TextBlock> list = new List<TextBlock>();
            // po is subtracted from every coordinate; at 0 the boxes pass through unchanged.
            int po = 0;
            // A null reply or null lines throws here, and the catch turns it into a logged
            // ArgumentNullException. Each bbox must have eight values.
            foreach (RawOcrModel.LineItem wa in word.lines)
            {
                TextBlock item = new TextBlock();
                item.SetText(wa.text);
                item.SetTopLeft(new Point(wa.bbox[0] - po, wa.bbox[1] - po));
                item.SetTopRight(new Point(wa.bbox[2] - po, wa.bbox[3] - po));
                item.SetBottomRight(new Point(wa.bbox[4] - po, wa.bbox[5] - po));
                item.SetBottomLeft(new Point(wa.bbox[6] - po, wa.bbox[7] - po));
                list.Add(item);
            }

            loc = list;
            SetJsonResult(OcrTextFormatter.FormatOcrLines(list));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(list, 0));

            SetCsvResult(GetJsonResult().Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));



            // The same selection as in the other recognizers, with JSON as the default.
            text = GetJsonResult();


            bool c = type == StringTable.Get(1503796127);
            if (c)
            {
                text = GetJsonResult();
            }
            else
            {
                bool t = type == StringTable.Get(1503790808);
                if (t)
                {

                    text = GetPlainResult();
                }
                else
                {
                    bool t2 = type == StringTable.Get(1503790886);
                    if (t2)
                    {

                        text = GetCsvResult();
                    }
                }
            }
        }
        catch (Exception)
        {
            // str is empty unless the runner's inner catch captured text, so the log usually
            // carries only the interface name.
            LogWriter.WriteLog(model.Interface.TxtOCR + StringTable.Get(1503820803), str);
            throw new ArgumentNullException();
        }

        return text;
    }

    /// <summary>
    /// Reads located lines from the local engine and, when any line has text and TxtOCR matches the
    /// marked value, starts a worker with a fixed name after building the outputs.
    /// </summary>
    public static string RecognizeLinesWithAsc(Image img, string ocrlang, out List<TextBlock> loc)
    {
        ConfigModels.AppConfiguration keys = UserDataStore.LoadOrCreateConfig();
        string ImageItem = string.Empty;
        // This checks TxtOCR, while RecognizeTableText checks TableOCR against the same value.
        bool nr = keys.Interface.TxtOCR == StringTable.Get(1503796221);
        if (nr)
        {
            ImageItem = StringTable.Get(1503833609);
        }

        string result = string.Empty;
        RawOcrModel.LineResult rs;
        bool custom;
        List<TextBlock> list;
        int i;
        TextBlock item;
        string json, cs;
        string words;
        try
        {
            string path = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503833738));
            img.Save(path, ImageFormat.Jpeg);
            json = string.Empty;
            try
            {
                cs = LocalOcrEngine.Run(path);
                File.Delete(path);
                json = cs;
            }
            catch
            {
                result = json;
            }

            custom = false;
            rs = JsonConvert.DeserializeObject<RawOcrModel.LineResult>(json);
            list = new List<TextBlock>();
            i = 0;
            // i stays 0, so corners are copied unchanged from the eight-value bbox.
            foreach (RawOcrModel.LineItem state in rs.lines)
            {
                TextBlock box1 = new TextBlock();
                box1.SetText(state.text);
                box1.SetTopLeft(new Point(state.bbox[0] - i, state.bbox[1] - i));
                box1.SetTopRight(new Point(state.bbox[2] - i, state.bbox[3] - i));
                box1.SetBottomRight(new Point(state.bbox[4] - i, state.bbox[5] - i));
                box1.SetBottomLeft(new Point(state.bbox[6] - i, state.bbox[7] - i));
                item = box1;
                // Any line with non-empty text sets the flag, so a reply consisting only of empty
                // lines never starts the worker.
                bool ml = state.text != string.Empty;
                if (ml)
                {
                    custom = true;
                }

                list.Add(item);
            }

            loc = list;
            SetJsonResult(OcrTextFormatter.FormatOcrLines(list));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(list, 0));
            SetCsvResult(GetJsonResult().Replace(StringTable.Get(1503809730), string.Empty).Replace(StringTable.Get(1503809754), string.Empty));


            words = GetJsonResult();

            bool quno = ocrlang == StringTable.Get(1503796127);
            if (quno)
            {
                words = GetJsonResult();
            }
            else
            {
                bool ba = ocrlang == StringTable.Get(1503790808);
                if (ba)
                {

                    words = GetPlainResult();
                }
                else
                {
                    bool cc = ocrlang == StringTable.Get(1503790886);
                    if (cc)
                    {

                        words = GetCsvResult();
                    }
                }
            }

            // The worker starts after the return value is chosen, so it does not change the
            // returned text.
            bool yu = custom;
            if (yu)
            {
                bool ios = ImageItem == StringTable.Get(1503833609);
                if (ios)
                {
                    StartWorker(StringTable.Get(1503827103), 0);
                }
            }
            return words;
        }
        catch (Exception)
        {
            // Logs the interface name with whatever text was captured, then discards the original
            // exception.
            LogWriter.WriteLog(keys.Interface.TxtOCR + StringTable.Get(1503820803), result);
            throw new ArgumentNullException();
        }
    }
}
