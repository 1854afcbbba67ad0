/*
 * Sends captured images to remote recognition services and turns the replies into text. The
 * formula path returns positioned lines merged by the shared formatter. The raw path returns the
 * service reply unparsed. The table path turns the reply into a grid and then into cell text.
 * URLs, body fragments, content types, encodings and replacement strings all come from
 * Common.LoadIni2 lookups keyed by OCR_Breanch_Define members, so the wire format is held in
 * configuration. QueryRemoteService fetches a key from the application's server into
 * ApiKeys.mAPIKey, using NormalizeEscapedText as its last decoding step, and the nested sealed
 * classes are data shapes for deserialized replies and intermediate results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelnoVel;

public static partial class OcrEngines
{
    #region 数学公式OCR（免费）

    /// <summary>
    /// 数学公式OCR
    /// </summary>
    /// <param name="img">截图</param>
    /// <returns></returns>
    public static string RecognizeMathFormula(Image img)
    {
        HttpWebRequest httpWebRequest;
        BlockListModels.BlockList result;
        int num;
        string str;
        TextBlock aOL;
        int num1;
        int num2;
        string marksBase64;
        string str1;
        HttpWebResponse httpWebResponse;
        string str2;
        CookieContainer cookieContainer;
        StreamWriter streamWriter;
        Stream responseStream;
        StreamReader streamReader;
        OcrResponse latexJson;
        List<TextBlock> aOLs;
        // The configuration is reloaded on every call, so a key changed in the settings takes
        // effect on the next recognition without a restart.
        ConfigModels.AppConfiguration accountInformation = UserDataStore.LoadOrCreateConfig();
        string ocrkey = accountInformation.CustomKey.MathOCR.simpletex;
        // The cast requires img to be a Bitmap; any other Image subtype throws
        // InvalidCastException here, before any network work is done.
        img = ScaleBitmapToMinimum((Bitmap)img, 125, 125);
        byte[] imageBytes = ImageToJpegBytes(img);
        marksBase64 = Convert.ToBase64String(imageBytes);
        // Base64 output can contain '+', '/' and '=', so it is URL-encoded to survive inside the
        // form-style body string assembled on the next line.
        marksBase64 = HttpUtility.UrlEncode(marksBase64);
        string urlAPI = Common.LoadIni2(OCR_Breanch_Define.MathOCRUrl);
        // The body is four configured fragments with the user key and the encoded image placed
        // between them; their order fixes where each value lands in the request.
        str2 = Common.LoadIni2(OCR_Breanch_Define.MathOCRMarks) + ocrkey + Common.LoadIni2(OCR_Breanch_Define.MathOCRMarks2) + marksBase64 + Common.LoadIni2(OCR_Breanch_Define.MathOCRMarks3);
        cookieContainer = new CookieContainer();
        httpWebRequest = (HttpWebRequest)WebRequest.Create(urlAPI);
        // ContentLength is the UTF-8 byte count of the body, so the encoding configured for the
        // writer below must produce the same number of bytes or the send fails.
        httpWebRequest.ContentLength = Encoding.UTF8.GetByteCount(str2);
        httpWebRequest.ContentType = Common.LoadIni2(OCR_Breanch_Define.MathOCRContentType2);
        httpWebRequest.CookieContainer = cookieContainer;
        httpWebRequest.Method = Common.LoadIni2(OCR_Breanch_Define.MathOCRMarks4);
        Stream requestStream = httpWebRequest.GetRequestStream();
        streamWriter = new StreamWriter(requestStream, Encoding.GetEncoding(Common.LoadIni2(OCR_Breanch_Define.MathOCRMarks5)));
        streamWriter.Write(str2);
        // Closing the writer flushes the body and closes the request stream, which must happen
        // before GetResponse is called.
        streamWriter.Close();
        httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
        httpWebResponse.Cookies = cookieContainer.GetCookies(httpWebResponse.ResponseUri);
        responseStream = httpWebResponse.GetResponseStream();
        streamReader = new StreamReader(responseStream, Encoding.GetEncoding(Common.LoadIni2(OCR_Breanch_Define.MathOCRMarks6)));
        string str3 = streamReader.ReadToEnd();
        streamReader.Close();
        responseStream.Close();
        // The loops below read data.recognition.ocrLinesList directly, so a reply without these
        // members ends in a NullReferenceException.
        latexJson = JsonConvert.DeserializeObject<OcrResponse>(str3);
        result = new BlockListModels.BlockList();
        result.result = new List<BlockListModels.TextBlock>();
        result.isHasLocation = true;
        // Every word box of every line becomes one block, kept in the order the service returned
        // them.
        for (num = 0; num < latexJson.data.recognition.ocrLinesList.Count; num++)
        {
            FormulaLine item = latexJson.data.recognition.ocrLinesList[num];
            for (num1 = 0; num1 < item.data.Count; num1++)
            {
                string src = item.data[num1].value.Replace(Common.LoadIni2(OCR_Breanch_Define.MathOCRSplit2), Common.LoadIni2(OCR_Breanch_Define.MathOCRSplit1)).Replace(Common.LoadIni2(OCR_Breanch_Define.MathOCRSplit3), Common.LoadIni2(OCR_Breanch_Define.MathOCRSplit4));
                // The configured marker is stripped only from the copy used for classification;
                // src keeps it until RemoveMarkers runs for formulas.
                str1 = src.Replace(Common.LoadIni2(OCR_Breanch_Define.MathOCRRemove), string.Empty).Trim();
                // An entry counts as a formula only if it is longer than one character, matches
                // none of the first, second or fourth patterns, and does match the fifth. Single
                // characters are therefore always treated as plain text.
                bool isFormula = str1.Length > 1 && !RegexChecks.MatchesSecondPattern(str1) && !RegexChecks.MatchesFirstPattern(str1) && RegexChecks.MatchesFifthPattern(str1) && !RegexChecks.MatchesFourthPattern(str1);
                if (isFormula)
                {
                    src = RemoveMarkers(src);
                    // Formulas get the same configured delimiter on both sides; plain entries are
                    // only trimmed.
                    src = Common.LoadIni2(OCR_Breanch_Define.MathOCRWrap) + src.Trim() + Common.LoadIni2(OCR_Breanch_Define.MathOCRWrap);
                }
                else
                {
                    src = src.Trim();
                }
                string str4 = src;
                BlockListModels.TextBlock rR = new BlockListModels.TextBlock()
                {
                    Text = str4
                };
                OcrWordBox _result = item.data[num1];
                // The quad's top edge sits at the vertical middle of the box, so the quad covers
                // only the lower half. For example, y=100 and height=40 give a top of 120 and a
                // bottom of 140; with height=41, integer division still gives 20.
                rR.TopLeft = new Point(_result.x, _result.y + _result.height / 2);
                rR.TopRight = new Point(_result.x + _result.width, _result.y + _result.height / 2);
                rR.BottomRight = new Point(_result.x + _result.width, _result.y + _result.height);
                rR.BottomLeft = new Point(_result.x, _result.y + _result.height);
                result.result.Add(rR);
            }
        }

        // The blocks are copied into TextBlock objects for the formatter. Angle is never assigned
        // in the loop above, so each block keeps its default value.
        aOLs = new List<TextBlock>();
        for (num2 = 0; num2 < result.result.Count; num2++)
        {
            string text = result.result[num2].Text;
            aOL = new TextBlock();
            aOL.SetText(text);
            aOL.SetLeftTop(result.result[num2].TopLeft);
            aOL.AddTopRight(result.result[num2].TopRight);
            aOL.AddBottomRight(result.result[num2].BottomRight);
            aOL.AddBottomLeft(result.result[num2].BottomLeft);
            aOL.SetAngle(result.result[num2].Angle);
            aOLs.Add(aOL);
        }
        str = OcrTextFormatter.FormatTextWithPadding(aOLs, 0);
        // A final configured replacement is applied to the whole formatted text after the lines
        // are joined.
        str = str.Replace(Common.LoadIni2(OCR_Breanch_Define.MathOCRMarks7), Common.LoadIni2(OCR_Breanch_Define.MathOCRMarks8));
        return str;
    }
    #endregion

    #region 原生OCR
    /// <summary>
    /// Gets an authorization value from a configured URL, posts the image as base64 inside a JSON
    /// body, and returns the raw reply text without parsing it.
    /// </summary>
    public static string RecognizeBase64Image(Image img)
    {
        HttpWebRequest httpWebRequest;
        string str;
        string str1 = DownloadText(Common.LoadIni2(OCR_Breanch_Define.BaiDuOCR_URL1));
        // DownloadText returns an exception message instead of throwing, and such a message is not
        // JSON, so a failed token fetch surfaces as an exception on this line.
        str1 = ((JObject)JsonConvert.DeserializeObject(str1))[Common.LoadIni2(OCR_Breanch_Define.BaiDuOCR_URL2)].ToString();
        byte[] imageBytes = ImageToJpegBytes(img);
        string str2 = Convert.ToBase64String(imageBytes);
        StringBuilder stringBuilder = new StringBuilder();
        str = Common.LoadIni2(OCR_Breanch_Define.BaiDuOCR_URL3);
        // The configured format string takes two arguments: a configured field name and the base64
        // image.
        str = string.Format(str, Common.LoadIni2(OCR_Breanch_Define.BaiDuOCR_URL4), str2);
        // The braces are appended outside string.Format, because a literal brace inside a format
        // string would have to be doubled.
        stringBuilder.Append('{');
        stringBuilder.Append(str);
        stringBuilder.Append('}');
        // ASCII is enough for the base64 text; any non-ASCII character in the configured fragments
        // would be sent as '?'.
        byte[] bytes = Encoding.ASCII.GetBytes(stringBuilder.ToString());
        httpWebRequest = (HttpWebRequest)WebRequest.Create(Common.LoadIni2(OCR_Breanch_Define.BaiDuOCR_URL5));
        httpWebRequest.Timeout = 8000;
        httpWebRequest.Method = Common.LoadIni2(OCR_Breanch_Define.BaiDuOCR_URL6);
        httpWebRequest.ContentType = Common.LoadIni2(OCR_Breanch_Define.BaiDuOCR_URL7);
        httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, str1);
        using (Stream requestStream = httpWebRequest.GetRequestStream())
        {
            requestStream.Write(bytes, 0, bytes.Length);
        }
        Stream responseStream = ((HttpWebResponse)httpWebRequest.GetResponse()).GetResponseStream();
        string str3 = new StreamReader(responseStream, Encoding.GetEncoding(Common.LoadIni2(OCR_Breanch_Define.BaiDuOCR_URL9))).ReadToEnd();
        responseStream.Close();
        return str3;
    }

    /// <summary>
    /// Reads the reply line by line and appends "\n" after each line, so CRLF endings become LF and
    /// non-empty text always ends in a newline. Any failure returns the exception message as the
    /// result, so callers cannot tell an error from content by the return type.
    /// </summary>
    public static string DownloadText(string url)
    {
        string end;
        try
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Timeout = 8000;
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            Stream responseStream = httpWebResponse.GetResponseStream();
            StreamReader streamReader = new StreamReader(responseStream, Encoding.Default);
            StringBuilder stringBuilder = new StringBuilder();
            // Peek returns -1 only at the end of the stream, which ends the loop.
            while (-1 != streamReader.Peek())
            {
                stringBuilder.Append(streamReader.ReadLine() + "\n");
            }
            end = stringBuilder.ToString();
            httpWebResponse.Close();
        }
        catch (Exception exception)
        {
            end = exception.Message;
        }
        string str = end;
        return str;
    }
    #endregion

    #region 通用OCR配置
    /// <summary>
    /// Posts the URL-encoded text, an encrypted account key and the type to the application's
    /// server, then decrypts and unescapes the reply and stores its result.apikey. On any exception
    /// it returns whatever text2 held at that moment: empty if the send failed, or the decoded
    /// reply, without updating the key, if only the key lookup failed.
    /// </summary>
    public static string QueryRemoteService(string text, int intType)
    {
        string text2 = string.Empty;
        try
        {
            ConfigModels.AppConfiguration accountInformation = UserDataStore.LoadOrCreateConfig();
            int mAPPID2 = -1;
            mAPPID2 = accountInformation.Information.id;
            string text3 = string.Format("{0}accountID={1}&gfile={2}&type={3}", new object[]
            {
                ApiKeys.API,
                DesCrypto.EncryptToHex(ApiKeys.APIKey, "OCR"),
                HttpUtility.UrlEncode(text),
                intType
            });
            // An account id of zero or less leaves login_uid out of the request.
            if (mAPPID2 > 0)
            {
                text3 = string.Format("{0}accountID={1}&gfile={2}&type={3}&login_uid={4}", new object[]
                {
                    ApiKeys.API,
                    DesCrypto.EncryptToHex(ApiKeys.APIKey, "OCR"),
                    HttpUtility.UrlEncode(text),
                    intType,
                    mAPPID2
                });
            }
            HttpClientHelper postClass = new HttpClientHelper();
            RequestOptions httpObject = new RequestOptions();
            httpObject.SetUrl(SharedState.GetServerAddress() + Common.LoadIni2(OCR_Breanch_Define.QueryService_Path));
            httpObject.SetUserAgent("POST");
            httpObject.SetContent(text3);
            httpObject.SetReferer(Common.LoadIni2(OCR_Breanch_Define.QueryService_Referer));
            httpObject.SetKeepAlive(true);
            httpObject.SetRequestEncoding(Encoding.UTF8);
            httpObject.SetCachePolicy(ResponseFormat.String);
            RequestOptions httpObject2 = httpObject;
            text2 = postClass.Send(httpObject2, false, true).GetHtml();
            // The decoding order is trim, URL-decode, hex-decrypt with "OCR", then unescape; it
            // reverses how the reply was encoded, so the steps cannot be reordered.
            text2 = NormalizeEscapedText(DesCrypto.DecryptFromHex(HttpUtility.UrlDecode(text2.Trim()), "OCR"));
            // A reply without result.apikey throws here, and the catch below then returns the
            // decoded text.
            String api_Key = JObject.FromObject(JsonConvert.DeserializeObject(text2))["result"]["apikey"].ToString();
            ApiKeys.mAPIKey = api_Key;
            return text2;
        }
        catch
        {
            return text2;
        }
    }
    #endregion

    #region 正则处理
    /// <summary>
    /// Builds the regex from configuration on every call and replaces each match with the output of
    /// DecodeEscapedMatch; text that has no match comes back unchanged.
    /// </summary>
    public static string NormalizeEscapedText(string text)
    {
        Regex regex = new Regex(Common.LoadIni2(OCR_Breanch_Define.Other_StringScale));
        string str = regex.Replace(text, new MatchEvaluator(DecodeEscapedMatch));
        return str;
    }
    #endregion

    #region tabOCROnline在线TabOCR
    /// <summary>
    /// Uses either a built-in key or the user's custom key, posts the image, and parses the reply
    /// into a grid that is rendered as cell text inside a template.
    /// </summary>
    public static string RecognizeTable2(Image img)
    {
        string mAccessKeySecret;
        string respondString;
        string result = string.Empty;
        mAccessKeySecret = string.Empty;
        string str = string.Empty;
        bool useDefaultKey = false;
        ConfigModels.AppConfiguration accountInformation = UserDataStore.LoadOrCreateConfig();
        // When the table interface setting equals the configured default, the built-in AppKeys is
        // used and useDefaultKey is passed to Send. Otherwise the user's custom key is used.
        if (accountInformation.Interface.TableOCR == Common.LoadIni2(OCR_Breanch_Define.OCR_001))
        {
            useDefaultKey = true;
            str = Common.LoadIni2(OCR_Breanch_Define.TENCENTOCR_DATA);
            mAccessKeySecret = ApiKeys.AppKeys;
        }
        else
        {
            mAccessKeySecret = accountInformation.CustomKey.TableOCR.aliKey;
        }

        byte[] imageBytes = ImageToJpegBytes(img);
        string str1 = Convert.ToBase64String(imageBytes);
        // The configured prefix must open a JSON string value, because only the closing quote and
        // brace are added after the base64 text.
        string str2 = Common.LoadIni2(OCR_Breanch_Define.TableOCR_BASE64) + str1 + "\"}";
        byte[] bytes = Encoding.UTF8.GetBytes(str2);
        HttpClientHelper postClass = new HttpClientHelper();
        RequestOptions requestOptions = new RequestOptions();
        requestOptions.SetUrl(Common.LoadIni2(OCR_Breanch_Define.TableOCR_URL));
        requestOptions.SetUserAgent("POST");
        requestOptions.SetReferer(Common.LoadIni2(OCR_Breanch_Define.TableOCR_Referer));
        requestOptions.SetData(bytes);
        requestOptions.SetRequestEncoding(Encoding.UTF8);
        requestOptions.SetMode(RequestBodyKind.Bytes);
        requestOptions.SetCachePolicy(ResponseFormat.String);
        // The header value is a configured prefix joined directly to the selected key.
        requestOptions.GetHeaders().Add(Common.LoadIni2(OCR_Breanch_Define.TableOCR_HeaderName), Common.LoadIni2(OCR_Breanch_Define.TableOCR_contentType) + mAccessKeySecret);
        respondString = postClass.Send(requestOptions, useDefaultKey, false).GetHtml();

        if (respondString != string.Empty)
        {
            // str is set only in the default-key branch, so StartWorker runs only after a
            // non-empty reply on that path.
            if (str == Common.LoadIni2(OCR_Breanch_Define.TENCENTOCR_DATA))
            {
                StartWorker(Common.LoadIni2(OCR_Breanch_Define.TableOCR_Data2), 0);
            }
        }
        try
        {
            // If parsing or rendering fails, the raw reply is logged and the caller sees an
            // ArgumentNullException, whatever the original error was.
            SpreadsheetModel.SheetGrid sheetGrid = ParseLineTable(respondString);
            result = WrapWithTemplate(TableCellHelper.BuildCellText(sheetGrid));
            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(StringHelper.DataAPIError, respondString);
            throw new ArgumentNullException();
        }
    }
    #endregion

    /// <summary>
    /// Intermediate layout shapes. The constructors start every list and string empty, so a freshly
    /// built object has no null members.
    /// </summary>
    public sealed class TableModels
    {
        /// <summary>
        /// One recognized block: its text, its rows, and groups of integer indexes.
        /// </summary>
        public sealed class OcrItem
        {
            public OcrItem()
            {
                CellGroups = new List<List<int>>();
                Rows = new List<TableRow>();
                BlockText = string.Empty;
            }

            public List<List<int>> CellGroups { get; set; }

            public string BlockText { get; set; }

            public List<TableRow> Rows { get; set; }
        }

        public sealed class BlockResult
        {
            public BlockResult()
            {
                Blocks = new List<OcrItem>();
            }

            public List<OcrItem> Blocks { get; set; }
        }

        /// <summary>
        /// A row label with lists of cell indexes; each inner list is one group of indexes.
        /// </summary>
        public sealed class TableRow
        {
            public TableRow()
            {
                RowLabel = string.Empty;
                CellIndexes = new List<List<int>>();
            }

            public string RowLabel { get; set; }

            public List<List<int>> CellIndexes { get; set; }
        }
    }

    /// <summary>
    /// Deserialization shapes for a detection reply: each detected string comes with a polygon of
    /// integer points.
    /// </summary>
    public sealed class TencentModels
    {
        /// <summary>
        /// 
        /// </summary>
        public sealed class PolygonPoint
        {
            public int X { get; set; }
            public int Y { get; set; }
        }

        public sealed class DetectionResult
        {
            public List<TextDetection> TextDetections { get; set; }
        }

        public sealed class TextDetection
        {
            public string DetectedText { get; set; }
            public List<PolygonPoint> Polygon { get; set; }
        }
    }

    /// <summary>
    /// Four corners in the same top-left, top-right, bottom-right, bottom-left order that the
    /// formula path fills.
    /// </summary>
    public sealed class TextQuad
    {
        public Point TopLeft { get; set; }
        public Point TopRight { get; set; }
        public Point BottomRight { get; set; }
        public Point BottomLeft { get; set; }
    }

    /// <summary>
    /// Table reply shapes. Row and column spans arrive as strings, and each cell carries a pixel
    /// rectangle and its recognized lines.
    /// </summary>
    public sealed class OcrTableModels
    {
        public sealed class CellRect
        {
            public int x { get; set; }
            public int y { get; set; }
            public int width { get; set; }
            public int height { get; set; }
        }

        public sealed class TableCell
        {
            public string rowRange { get; set; }
            public string colRange { get; set; }
            public CellRect rect { get; set; }
            public List<CellWord> resultLines { get; set; }
        }

        public sealed class CellWord
        {
            public string words { get; set; }
        }

        public sealed class TableResponse
        {
            public List<TableInfo> resultTables { get; set; }
        }

        public sealed class TableInfo
        {
            public int colNum { get; set; }
            public int rowNum { get; set; }
            public List<TableCell> resultCells { get; set; }
        }
    }

    /// <summary>
    /// A reply envelope: a header with code, message and sid, plus a payload whose text comes with
    /// compress, encoding and format fields.
    /// </summary>
    public sealed class ApiResponseModels
    {
        public sealed class ResponseHeader
        {
            public int code { set; get; }
            public string message { set; get; }
            public string sid { set; get; }
        }

        public sealed class ResponsePayload
        {
            public PayloadResult result { set; get; }
        }

        public sealed class PayloadResult
        {
            public string compress { set; get; }
            public string encoding { set; get; }
            public string format { set; get; }
            public string text { set; get; }
        }

        public sealed class ApiEnvelope
        {
            public ResponseHeader header { set; get; }
            public ResponsePayload payload { set; get; }
        }
    }

    /// <summary>
    /// Request metadata sent with a recognition call; the property names mirror the JSON keys they
    /// map to.
    /// </summary>
    public sealed class RequestInfo
    {
        public int count { set; get; }
        public string email { set; get; }
        public string platform { set; get; }
        public bool skip_recrop { set; get; }
        public string user_id { set; get; }
        public string version { set; get; }
    }

    /// <summary>
    /// Layout reply shapes. Each span carries integer coordinates, a size and a list of strings,
    /// and each block groups spans under a type label.
    /// </summary>
    public sealed class TextLayoutModels
    {
        public sealed class TextSpan
        {
            public int ex { get; set; }
            public int ey { get; set; }
            public int height { get; set; }
            public int sx { get; set; }
            public int sy { get; set; }
            public List<string> text { get; set; }
            public int width { get; set; }
        }

        public sealed class TextBlock
        {
            public string type { get; set; }
            public List<TextSpan> Line { get; set; }
        }
    }

    public sealed partial class RecognitionEntry
    {
        /// <summary>
        /// The corner points of this entry, in TextQuad's corner order.
        /// </summary>
        private TextQuad quad;
        private string entryText;
    }
}
