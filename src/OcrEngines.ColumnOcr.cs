/*
 * Turns an image into recognized text through several OCR back ends: the Tencent Cloud SDK general
 * recognizer, two signed HTTP endpoints for handwriting and column recognition, a form-encoded
 * token service, a local engine fed through a temporary JPEG, a SHA-256-signed form post, and a
 * raw multipart upload. Each recognizer scales or encodes the image as JPEG, sends it,
 * deserializes the reply into provider models, and turns every detected word or character into a
 * TextBlock with four corner points. That list goes to OcrTextFormatter. The formatted text is
 * stored through SetJsonResult, SetPlainResult and SetCsvResult, and the methods read it back
 * through the matching getters to choose their return value. Parse failures are logged with the
 * raw reply and rethrown as ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using TencentCloud.Ocr.V20181119;
using TencentCloud.Ocr.V20181119.Models;
using VelnoVel;

#region 表格OCR检测区域
public static partial class OcrEngines
{
    /// <summary>
    /// 调用腾讯云通用文字识别接口
    /// </summary>
    /// <param name="bitmap">图片对象</param>
    /// <param name="SectionRecognition">分项类别</param>
    /// <param name="BaiDuType">精度类别</param>
    /// <returns></returns>
    public static string RecognizeTencentText(Image bitmap, string SectionRecognition, string BaiDuType, out List<TextBlock> result)
    {

        // Configuration is reloaded on every call. This method reads its Tencent Cloud credentials
        // from CustomKey.TxtOCR, while RecognizeTencentColumn reads them from CustomKey.ColumnOCR.
        ConfigModels.AppConfiguration jsonFileSetting = UserDataStore.LoadOrCreateConfig();
        //获取图片Base64位数
        bitmap = ScaleBitmapToMinimum((Bitmap)bitmap, 120, 120);
        // The line above casts to Bitmap, so callers must pass a Bitmap. The image is first
        // enlarged to at least 120×120 and then sent as base64 JPEG.
        string base64 = Convert.ToBase64String(ImageToJpegBytes(bitmap));


        // The SDK signs requests with this pair, so both config values must be set before the
        // call.
        Credential cred = new Credential
        {
            SecretId = jsonFileSetting.CustomKey.TxtOCR.TencentCloudAppid,
            SecretKey = jsonFileSetting.CustomKey.TxtOCR.TencentCloudKey
        };
        ClientProfile clientProfile = new ClientProfile();
        HttpProfile httpProfile = new HttpProfile();
        httpProfile.Endpoint = "ocr.tencentcloudapi.com";
        clientProfile.HttpProfile = httpProfile;

        // The client is bound to the ap-beijing region on the public OCR endpoint set just above.
        OcrClient client = new OcrClient(cred, "ap-beijing", clientProfile);

        GeneralBasicOCRRequest req = new GeneralBasicOCRRequest();
        // SectionRecognition is spliced in verbatim as extra JSON members. For example,
        // "\"LanguageType\":\"zh\"" yields {"ImageBase64":"...","LanguageType":"zh"}, so it must
        // be valid member text.
        string strReq = "{\"ImageBase64\":\"" + base64 + "\"," + SectionRecognition + "}";
        req = GeneralBasicOCRRequest.FromJsonString<GeneralBasicOCRRequest>(strReq);
        // Blocks synchronously on the async SDK call. Network and API errors thrown here are
        // outside the try and reach the caller unlogged.
        GeneralBasicOCRResponse resp = client.GeneralBasicOCR(req).ConfigureAwait(false).GetAwaiter().GetResult();
        // The SDK response is serialized back to JSON so it can be read into the local
        // TencentModels types and written to the log on failure.
        string resultStrJson = AbstractModel.ToJsonString(resp);

        string content = string.Empty;
        try
        {
            // Everything from here on sits in the try. A missing TextDetections list or a polygon
            // with fewer than four points ends in the catch.
            TencentModels.DetectionResult baiDuResult = JsonConvert.DeserializeObject<TencentModels.DetectionResult>(resultStrJson);
            List<TencentModels.PolygonPoint> Polygon;
            List<TextBlock> charOcrInfoList = new List<TextBlock>();
            for (int i = 0; i < baiDuResult.TextDetections.Count; i++)
            {
                TextBlock item = new TextBlock();

                item.Char = baiDuResult.TextDetections[i].DetectedText.Trim();
                Polygon = baiDuResult.TextDetections[i].Polygon;
                // The polygon is read as top-left, top-right, bottom-right, bottom-left, in that
                // index order.
                item.LeftTopPoint = new Point(Polygon[0].X, Polygon[0].Y);
                item.RightTopPoint = new Point(Polygon[1].X, Polygon[1].Y);
                item.RightBottomPoint = new Point(Polygon[2].X, Polygon[2].Y);
                item.LeftBottomPoint = new Point(Polygon[3].X, Polygon[3].Y);

                charOcrInfoList.Add(item);
            }
            // The out list is assigned only on success. On any parse failure the method throws
            // instead of returning.
            result = charOcrInfoList;
            // The JSON-style result comes from FormatOcrLines. The plain result comes from
            // FormatTextWithPadding with zero padding.
            SetJsonResult(OcrTextFormatter.FormatOcrLines(charOcrInfoList));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(charOcrInfoList, 0));

            // The CSV result is the JSON result with the "&gt;" and "&lt;" entities deleted rather
            // than decoded, so "a&gt;b" becomes "ab".
            var str = GetJsonResult().Replace("&gt;", string.Empty).Replace("&lt;", string.Empty);
            SetCsvResult(str);
            // The JSON result is the default. BaiDuType picks one of three stored forms, and any
            // unmatched value keeps the JSON form.
            content = GetJsonResult();
            if (BaiDuType == StringTable.GetString(1503796127))
            {
                content = GetJsonResult();
            }
            else if (BaiDuType == StringTable.GetString(1503790808))
            {
                content = GetPlainResult();
            }
            else if (BaiDuType == StringTable.GetString(1503790886))
            {
                content = GetCsvResult();
            }
        }
        catch (Exception)
        {
            // The log entry is keyed by the configured TxtOCR interface name and holds the whole
            // reply for diagnosis.
            LogWriter.WriteLog(jsonFileSetting.Interface.TxtOCR + StringTable.GetString(1503820803), resultStrJson);
            // Any parse exception is replaced by an ArgumentNullException with no inner exception
            // attached.
            throw new ArgumentNullException();
        }

        return content;
    }

    /// <summary>
    /// 腾讯手写OCR
    /// 采用新的OCR接口进行操作
    /// </summary>
    /// <param name="bitmap"></param>
    /// <param name="SectionRecognition"></param>
    /// <param name="BaiDuType"></param>
    /// <returns></returns>
    public static string RecognizeHandwritingTencent(Image bitmap, string SectionRecognition, string BaiDuType, out List<TextBlock> result)
    {
        // Set first so the out value stays null when the error branch below returns the raw reply.
        result = null;

        ConfigModels.AppConfiguration jsonFileSetting = UserDataStore.LoadOrCreateConfig();
        string txtAppId = string.Empty;
        string secretId = string.Empty;
        string secretKey = string.Empty;
        string userId = string.Empty;

        txtAppId = jsonFileSetting.CustomKey.TxtOCR.Handtencent_appid;
        secretId = jsonFileSetting.CustomKey.TxtOCR.Handtencent_secretId;
        secretKey = jsonFileSetting.CustomKey.TxtOCR.Handtencent_secretKey;
        userId = jsonFileSetting.CustomKey.TxtOCR.Handtencent_userid;

        // SetAppInfo stores these values in SignatureHelper, and GetAppId, GetUserId and AppSign
        // read them back later. RecognizeColumnAccurate overwrites the same state, so the
        // signature always reflects the most recent SetAppInfo.
        SignatureHelper.SetAppInfo(txtAppId, secretId, secretKey, userId);

        TencentHandwritingReply.ItemCoord words_result;
        TextBlock charinfo;

        // 2592000 seconds is 30 days (30 × 86400). It is the validity window handed to the
        // signature.
        string expiredTime = SignatureHelper.GetExpiredTime(2592000);
        StringBuilder _sb = new StringBuilder();

        // This endpoint gets a slightly larger minimum size, 125×125, than the SDK path.
        bitmap = ScaleBitmapToMinimum((Bitmap)bitmap, 125, 125);
        byte[] byteData = ImageToJpegBytes(bitmap);
        string base64 = Convert.ToBase64String(byteData);

        string postData = "\"image\":\"{1}\"";
        // Only placeholder {1} occurs in the template, so the formatted pair is "image":"<base64>"
        // and the app id argument does not appear in the body.
        postData = string.Format(postData, SignatureHelper.GetAppId(), base64);

        // 构造body的Json结构体，body就是图片的base64+图片的参数
        _sb.Append("{");
        _sb.Append(postData);

        _sb.Append("}");
        // The JSON body is sent as UTF-8 bytes, matching SetMode(Byte) and SetRequestEncoding
        // below.
        byte[] postBs = Encoding.UTF8.GetBytes(_sb.ToString());

        HttpClientHelper net = new HttpClientHelper();
        RequestOptions url = new RequestOptions();
        url.SetUrl(StringTable.GetString(1503833480));
        url.SetUserAgent(StringTable.GetString(1503789932));
        url.SetReferer(StringTable.GetString(1503801726));
        url.SetData(postBs);
        url.SetMode(RequestBodyKind.Byte);
        url.SetKeepAlive(true);
        url.SetRequestEncoding(Encoding.UTF8);
        url.SetCachePolicy(ResponseFormat.String);
        // The Authorization header carries the AppSign signature built from the expiry and the
        // stored user id. It must be computed after SetAppInfo above.
        url.GetHeaders().Add(HttpRequestHeader.Authorization, SignatureHelper.AppSign(expiredTime, SignatureHelper.GetUserId()));
        // GetHtml returns the reply body as a string. Transport errors here are not caught by the
        // try below.
        var ret = net.Send(url, false, false).GetHtml();

        var hoNetReply = "";

        try
        {
            TencentHandwritingReply.RecognitionResult hoMes = JsonConvert.DeserializeObject<TencentHandwritingReply.RecognitionResult>(ret);

            var content = string.Empty;
            // A reply whose errormsg contains "[ErrCode=1000]" is returned as raw JSON, and result
            // stays null. A null errormsg throws and lands in the catch.
            if (hoMes.errormsg.Contains("[ErrCode=1000]"))
            {
                hoNetReply = ret;
            }
            else
            {
                List<TextBlock> charInfoList = new List<TextBlock>();
                for (int i = 0; i < hoMes.items.Count; i++)
                {
                    // Spaces and tabs inside the text are removed as well as trimmed, so " a b\t"
                    // becomes "ab".
                    var itemString = hoMes.items[i].itemstring.Trim().Replace(" ", string.Empty).Replace("\t", string.Empty);
                    content = content + itemString + "\r\n";
                    charinfo = new TextBlock();

                    charinfo.Char = itemString;
                    words_result = hoMes.items[i].itemcoord;
                    // itemcoord gives an origin plus size. For X=10, Y=20, width=30, height=5, the
                    // corners are (10,20), (40,20), (40,25), (10,25).
                    charinfo.LeftTopPoint = new Point(words_result.X, words_result.Y);
                    charinfo.RightTopPoint = new Point((words_result.X) + words_result.width, words_result.Y);
                    charinfo.RightBottomPoint = new Point((words_result.X) + words_result.width, words_result.Y + words_result.height);
                    charinfo.LeftBottomPoint = new Point(words_result.X, (words_result.Y + words_result.height));

                    charInfoList.Add(charinfo);
                }
                result = charInfoList;
                SetJsonResult(OcrTextFormatter.FormatOcrLines(charInfoList));
                SetPlainResult(OcrTextFormatter.FormatTextWithPadding(charInfoList, 0));

                // Post-processing matches RecognizeTencentText: the JSON, plain and
                // entity-stripped CSV forms are stored, and BaiDuType picks the return value.
                var str = GetJsonResult().Replace("&gt;", string.Empty).Replace("&lt;", string.Empty);
                SetCsvResult(str);
                content = GetJsonResult();

                if (BaiDuType == StringTable.GetString(1503796127))
                {
                    content = GetJsonResult();
                }
                else if (BaiDuType == StringTable.GetString(1503790808))
                {
                    content = GetPlainResult();
                }
                else if (BaiDuType == StringTable.GetString(1503790886))
                {
                    content = GetCsvResult();
                }

                hoNetReply = content;
            }
        }
        catch (Exception)
        {
            LogWriter.WriteLog(jsonFileSetting.Interface.TxtOCR + StringTable.GetString(1503820803), ret);
            throw new ArgumentNullException();
        }
        return hoNetReply;
    }

    /// <summary>
    /// 腾讯分栏OCR
    /// </summary>
    /// <param name="bitmap"></param>
    /// <param name="picbase64"></param>
    /// <returns></returns>
    public static string RecognizeColumnAccurate(Image bitmap, string picbase64)
    {
        BaiduModels.BaiduAccurateResponse OcrResult;
        TextBlock charinfo;

        ConfigModels.AppConfiguration jsonFileSetting = UserDataStore.LoadOrCreateConfig();

        // The column endpoint uses its own credential set under CustomKey.ColumnOCR, separate from
        // the handwriting keys.
        string txtAppId = jsonFileSetting.CustomKey.ColumnOCR.tencent_appid;
        string secretId = jsonFileSetting.CustomKey.ColumnOCR.tencent_secretId;
        string secretKey = jsonFileSetting.CustomKey.ColumnOCR.tencent_secretKey;
        string userId = jsonFileSetting.CustomKey.ColumnOCR.tencent_userid;

        // This overwrites the SignatureHelper state that RecognizeHandwritingTencent also sets.
        SignatureHelper.SetAppInfo(txtAppId, secretId, secretKey, userId);

        string expiredTime = SignatureHelper.GetExpiredTime(2592000);
        StringBuilder _sb = new StringBuilder();

        bitmap = ScaleBitmapToMinimum((Bitmap)bitmap, 125, 125);
        byte[] byteData = ImageToJpegBytes(bitmap);
        string base64 = Convert.ToBase64String(byteData);

        string postData = "\"image\":\"{1}\"";
        postData = string.Format(postData, SignatureHelper.GetAppId(), base64);

        // 构造body的Json结构体，body就是图片的base64+图片的参数
        _sb.Append("{");
        _sb.Append(postData);
        // picbase64 is inserted without JSON escaping, so it must contain no quote or backslash.
        // Base64 text meets that.
        _sb.Append(",\"pic_data\":\"" + picbase64 + "\"");
        _sb.Append("}");
        byte[] postBs = Encoding.UTF8.GetBytes(_sb.ToString());

        HttpClientHelper net = new HttpClientHelper();
        RequestOptions url = new RequestOptions();
        // A different endpoint entry from the handwriting call. The headers and signing are
        // otherwise the same.
        url.SetUrl(StringTable.GetString(1503833450));
        url.SetUserAgent(StringTable.GetString(1503789932));
        url.SetReferer(StringTable.GetString(1503801726));
        url.SetData(postBs);
        url.SetMode(RequestBodyKind.Byte);
        url.SetKeepAlive(true);
        url.SetRequestEncoding(Encoding.UTF8);
        url.SetCachePolicy(ResponseFormat.String);
        url.GetHeaders().Add(HttpRequestHeader.Authorization, SignatureHelper.AppSign(expiredTime, SignatureHelper.GetUserId()));
        var ret = net.Send(url, false, false).GetHtml();
        var hoNetReply = "";

        try
        {
            OcrResult = JsonConvert.DeserializeObject<BaiduModels.BaiduAccurateResponse>(ret);
            // The marker check lowercases the message first, so any casing of "[ErrCode=1000]"
            // matches. On a match the raw reply is returned.
            if (OcrResult.error_message.ToLower().Contains("[errcode=1000]"))
            {
                hoNetReply = ret;
            }
            else
            {
                List<TextBlock> charInfoList = new List<TextBlock>();
                // Only the first recognize_list entry is read. An empty list throws an index error
                // and ends in the catch.
                for (int place = 0; place < OcrResult.recognize_list[0].item_content.item_list.Count; place++)
                {
                    for (int placeWordList = 0; placeWordList < OcrResult.recognize_list[0].item_content.item_list[place].word_info.word_list.Count; placeWordList++)
                    {
                        BaiduModels.BaiduWord point = OcrResult.recognize_list[0].item_content.item_list[place].word_info.word_list[placeWordList];
                        // The same space and tab stripping as the handwriting path is applied to
                        // each word.
                        var word = point.content.Trim().Replace(" ", string.Empty).Replace("\t", string.Empty);

                        charinfo = new TextBlock();
                        charinfo.Char = word;
                        charinfo.LeftTopPoint = new Point(point.coord.x, point.coord.y);
                        charinfo.RightTopPoint = new Point(point.coord.x + point.coord.width, point.coord.y);
                        charinfo.RightBottomPoint = new Point(point.coord.x + point.coord.width, point.coord.y + point.coord.height);
                        charinfo.LeftBottomPoint = new Point(point.coord.x, point.coord.y + point.coord.height);

                        charInfoList.Add(charinfo);
                    }
                }

                // Column results use FormatText, and all three stored forms hold the same text.
                SetPlainResult(OcrTextFormatter.FormatText(charInfoList));
                SetJsonResult(GetPlainResult());
                SetCsvResult(GetPlainResult());
                hoNetReply = GetPlainResult();
            }
        }
        catch (Exception)
        {
            LogWriter.WriteLog(jsonFileSetting.Interface.ColumnOCR + StringTable.GetString(1503820761), ret);
            throw new ArgumentNullException();
        }

        return hoNetReply;
    }

    /// <summary>
    /// 调用腾讯云通用文字识别接口（分栏）
    /// </summary>
    /// <param name="bitmap">图片对象</param>
    /// <param name="SectionRecognition">分项类别</param>
    /// <returns></returns>
    public static string RecognizeTencentColumn(Image bitmap, string SectionRecognition)
    {
        ConfigModels.AppConfiguration jsonFileSetting = UserDataStore.LoadOrCreateConfig();
        // Same flow as RecognizeTencentText except for the ColumnOCR credentials and the single
        // FormatText output. There is no format selector.
        bitmap = ScaleBitmapToMinimum((Bitmap)bitmap, 120, 120);
        string base64 = Convert.ToBase64String(ImageToJpegBytes(bitmap));

        Credential cred = new Credential
        {
            SecretId = jsonFileSetting.CustomKey.ColumnOCR.TencentCloudAppid,
            SecretKey = jsonFileSetting.CustomKey.ColumnOCR.TencentCloudKey
        };
        ClientProfile clientProfile = new ClientProfile();
        HttpProfile httpProfile = new HttpProfile();
        httpProfile.Endpoint = "ocr.tencentcloudapi.com";
        clientProfile.HttpProfile = httpProfile;

        OcrClient client = new OcrClient(cred, "ap-beijing", clientProfile);

        string strReq = "{\"ImageBase64\":\"" + base64 + "\"," + SectionRecognition + "}";
        // The static AbstractModel.FromJsonString builds the request directly from the spliced
        // JSON.
        GeneralBasicOCRRequest req = AbstractModel.FromJsonString<GeneralBasicOCRRequest>(strReq);
        GeneralBasicOCRResponse resp = client.GeneralBasicOCR(req).ConfigureAwait(false).GetAwaiter().GetResult();
        string resultStrJson = AbstractModel.ToJsonString(resp);

        string content;
        try
        {
            TencentModels.DetectionResult detection = JsonConvert.DeserializeObject<TencentModels.DetectionResult>(resultStrJson);
            List<TextBlock> charOcrInfoList = new List<TextBlock>();
            foreach (var textDetection in detection.TextDetections)
            {
                // Polygon points are read in the same corner order as the general text path.
                List<TencentModels.PolygonPoint> polygon = textDetection.Polygon;
                charOcrInfoList.Add(new TextBlock
                {
                    Char = textDetection.DetectedText.Trim(),
                    LeftTopPoint = new Point(polygon[0].X, polygon[0].Y),
                    RightTopPoint = new Point(polygon[1].X, polygon[1].Y),
                    RightBottomPoint = new Point(polygon[2].X, polygon[2].Y),
                    LeftBottomPoint = new Point(polygon[3].X, polygon[3].Y)
                });
            }

            SetPlainResult(OcrTextFormatter.FormatText(charOcrInfoList));
            SetJsonResult(GetPlainResult());
            SetCsvResult(GetPlainResult());
            content = GetPlainResult();
        }
        catch (Exception)
        {
            // Failures here are logged under the configured ColumnOCR interface name.
            LogWriter.WriteLog(jsonFileSetting.Interface.ColumnOCR + StringTable.GetString(1503820761), resultStrJson);
            throw new ArgumentNullException();
        }

        return content;
    }

    /// <summary>
    /// 调用百度OCR接口
    /// </summary>
    /// <param name="bitmap">图片对象</param>
    /// <param name="URLSetting">接口类别</param>
    /// <returns></returns>
    public static string RecognizeBaiduOcr(Image bitmap, string URLSetting)
    {
        global::OcrModels.OcrResponse TClient;


        ConfigModels.AppConfiguration jsonFileSetting = UserDataStore.LoadOrCreateConfig();
        var urlStr = URLSetting;
        bool isHandwriting = false;
        // One specific URLSetting value is swapped for another table entry and marks the request
        // as handwriting. Every other value is sent unchanged.
        if (URLSetting == StringTable.GetString(1503789221))
        {
            urlStr = StringTable.GetString(1503789232);
            isHandwriting = true;
        }

        string appkey = string.Empty;
        string noceStr = string.Empty;
        string signStr = string.Empty;
        string Interface = string.Empty;
        string urlPoly = StringTable.GetString(1503833658);

        bool needAuthFailedProcess = false;

        // For the "腾讯" setting, the built-in ApiKeys are used and auth-failure handling is
        // enabled. Because the following branch tests other values, these keys are kept.
        if (jsonFileSetting.Interface.ColumnOCR == "腾讯")
        {
            needAuthFailedProcess = true;
            Interface = StringTable.GetString(1503833609);
            urlPoly = StringTable.GetString(1503833658);
            noceStr = ApiKeys.ColumnAppId;
            appkey = ApiKeys.ColumnAppKey;
        }

        // Both Baidu settings take the user's own keys. Any setting outside these three leaves the
        // id and key empty.
        if (jsonFileSetting.Interface.ColumnOCR == "百度")
        {
            urlPoly = StringTable.GetString(1503833624);
            noceStr = jsonFileSetting.CustomKey.ColumnOCR.baiduAppid;
            appkey = jsonFileSetting.CustomKey.ColumnOCR.baiduKey;
        }
        else if (jsonFileSetting.Interface.ColumnOCR == "百度精准")
        {
            urlPoly = StringTable.GetString(1503833658);
            noceStr = jsonFileSetting.CustomKey.ColumnOCR.baiduaccurateAppid;
            appkey = jsonFileSetting.CustomKey.ColumnOCR.baiduaccurateKey;
        }

        // An access token is requested with the chosen id and key, then appended to the request
        // URL below.
        signStr = RequestAccessToken(noceStr, appkey);

        byte[] picdata = ImageToJpegBytes(bitmap);
        // The JPEG base64 is URL-encoded so "+", "/" and "=" survive form encoding. The bool is
        // formatted through string.Format as "True" or "False".
        string picbase64 = StringTable.GetString(1503802307) + HttpUtility.UrlEncode(Convert.ToBase64String(picdata)) + StringTable.GetString(1503833622) + urlStr + StringTable.GetString(1503833724) + string
            .Format(StringTable.GetString(1503809736), isHandwriting) + StringTable.GetString(1503833668);
        byte[] postdatabyte = Encoding.UTF8.GetBytes(picbase64);

        HttpClientHelper net = new HttpClientHelper();
        RequestOptions url = new RequestOptions();
        url.SetUrl(StringTable.GetString(1503802320) + urlPoly + StringTable.GetString(1503802368) + signStr);
        url.SetUserAgent(StringTable.GetString(1503789932));
        url.SetReferer(StringTable.GetString(1503801726));
        url.SetData(postdatabyte);
        url.SetMode(RequestBodyKind.Byte);
        url.SetKeepAlive(true);
        url.SetRequestEncoding(Encoding.UTF8);
        url.SetCachePolicy(ResponseFormat.String);

        // needAuthFailedProcess is true only on the built-in "腾讯" path.
        var ret = net.Send(url, needAuthFailedProcess, false).GetHtml();

        // Deserialization and the error_code check sit outside the try, so failures here reach the
        // caller without the log entry.
        TClient = JsonConvert.DeserializeObject<global::OcrModels.OcrResponse>(ret);
        // StartWorker runs only when the reply reports error_code 0 and the built-in path set
        // Interface.
        if (TClient.error_code == 0)
        {
            if (Interface == StringTable.GetString(1503833609))
            {
                StartWorker(StringTable.GetString(1503833767), 0);
            }
        }

        try
        {
            List<TextBlock> charInfoList = new List<TextBlock>();
            global::OcrModels.BoundingBox trs;

            for (int i = 0; i < TClient.words_result.Count; i++)
            {
                // One TextBlock is made per character in chars, not per word. Corners come from
                // left/top/width/height, the same way as in the handwriting path.
                for (int j = 0; j < TClient.words_result[i].chars.Count; j++)
                {
                    TextBlock charinfo = new TextBlock();

                    charinfo.Char = TClient.words_result[i].chars[j].Char.Trim();
                    trs = TClient.words_result[i].chars[j].location;
                    charinfo.LeftTopPoint = new Point(trs.left, trs.top);
                    charinfo.RightTopPoint = new Point(trs.left + trs.width, trs.top);
                    charinfo.RightBottomPoint = new Point(trs.left + trs.width, trs.top + trs.height);
                    charinfo.LeftBottomPoint = new Point(trs.left, trs.top + trs.height);

                    charInfoList.Add(charinfo);
                }
            }

            SetPlainResult(OcrTextFormatter.FormatText(charInfoList));
            SetJsonResult(GetPlainResult());
            SetCsvResult(GetPlainResult());
            return GetPlainResult();
        }
        catch (Exception)
        {
            // Logged under the TxtOCR interface name, although the keys above come from the
            // ColumnOCR settings.
            LogWriter.WriteLog(jsonFileSetting.Interface.TxtOCR + StringTable.GetString(1503820803), ret);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// 调用本地OCR引擎识别
    /// </summary>
    /// <param name="bitmap">图片对象</param>
    /// <returns></returns>
    public static string RecognizeLocalFileOcr(Image bitmap)
    {
        ConfigModels.AppConfiguration jsonFileSetting = UserDataStore.LoadOrCreateConfig();
        string Interface = string.Empty;
        // Interface is set only when ColumnOCR matches one table entry. It later decides whether
        // StartWorker runs.
        if (jsonFileSetting.Interface.ColumnOCR == StringTable.GetString(1503796221))
        {
            Interface = StringTable.GetString(1503833609);
        }

        // The image goes to a fixed file name in AppDataFolder, which each call overwrites. If
        // Recognize throws, the Delete below is skipped and the file stays.
        string imagePath = Path.Combine(UserDataStore.AppDataFolder, StringTable.GetString(1503833738));
        bitmap.Save(imagePath, ImageFormat.Jpeg);
        string resultJson = LocalOcrEngine.Recognize(imagePath);
        File.Delete(imagePath);

        string content;
        try
        {
            // Each word's bbox holds eight numbers read as x,y pairs for top-left, top-right,
            // bottom-right and bottom-left. A shorter array throws into the catch.
            RawOcrModel.LineResult lineResult = JsonConvert.DeserializeObject<RawOcrModel.LineResult>(resultJson);
            List<TextBlock> charInfoList = new List<TextBlock>();
            foreach (RawOcrModel.LineItem line in lineResult.lines)
            {
                foreach (RawOcrModel.LocalOcrWord word in line.words)
                {
                    charInfoList.Add(new TextBlock
                    {
                        Char = word.text,
                        LeftTopPoint = new Point(word.bbox[0], word.bbox[1]),
                        RightTopPoint = new Point(word.bbox[2], word.bbox[3]),
                        RightBottomPoint = new Point(word.bbox[4], word.bbox[5]),
                        LeftBottomPoint = new Point(word.bbox[6], word.bbox[7])
                    });
                }
            }

            // StartWorker runs after a successful parse and before the results are stored.
            if (Interface == StringTable.GetString(1503833609))
            {
                StartWorker(StringTable.GetString(1503833744), 0);
            }

            SetPlainResult(OcrTextFormatter.FormatText(charInfoList));
            SetJsonResult(GetPlainResult());
            SetCsvResult(GetPlainResult());
            content = GetPlainResult();
        }
        catch (Exception)
        {
            LogWriter.WriteLog(jsonFileSetting.Interface.TxtOCR + StringTable.GetString(1503820761), resultJson);
            throw new ArgumentNullException();
        }

        return content;
    }

    /// <summary>
    /// 调用有道OCR接口
    /// </summary>
    /// <param name="bitmap">图片对象</param>
    /// <param name="urlSetting">接口类别</param>
    /// <param name="dataType">数据类型</param>
    /// <returns></returns>
    public static string RecognizeYoudaoOcr(Image bitmap, string urlSetting, string dataType)
    {
        OcrResponseModels.OcrResponse YModel;

        ConfigModels.AppConfiguration jsonFileSetting = UserDataStore.LoadOrCreateConfig();
        var appid = "";
        var appkey = "";
        var Interface = "";
        // The "腾讯" setting uses built-in keys and marks Interface, and "有道" uses the user's keys.
        // Any other setting leaves appid and appkey empty, which still produces a signature.
        if (jsonFileSetting.Interface.ColumnOCR == "腾讯")
        {
            appid = ApiKeys.YoudaoAppId;
            appkey = ApiKeys.YoudaoAppKey;
            Interface = StringTable.GetString(1503833609);
        }
        else if (jsonFileSetting.Interface.ColumnOCR == "有道")
        {
            appid = jsonFileSetting.CustomKey.ColumnOCR.youdaoAppid;
            appkey = jsonFileSetting.CustomKey.ColumnOCR.youdaoKey;
        }

        // This is only the millisecond component of local time, 0 to 999. At 12:00:00.042 it is
        // "42". It is used both in the signature and as a sent field.
        var m_timestamp = DateTime.Now.Millisecond.ToString();

        //请求接口
        var url = StringTable.GetString(1503833819);
        //语言简体中文
        var lang = StringTable.GetString(1503816737);
        //图片数据
        var picdata = ImageToJpegBytes(bitmap);
        var m_img = Convert.ToBase64String(picdata);

        var m_dataType = dataType;

        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add(StringTable.GetString(1503831840), StringTable.GetString(1503833119));
        dictionary.Add(StringTable.GetString(1503833815), url);
        dictionary.Add(StringTable.GetString(1503833912), lang);
        dictionary.Add(StringTable.GetString(1503833864), m_dataType);
        dictionary.Add(StringTable.GetString(1503833176), StringTable.GetString(1503833174));
        dictionary.Add(StringTable.GetString(1503833249), StringTable.GetString(1503833264));
        // The form value is URL-encoded, while the signature below uses the unencoded m_img. The
        // two must stay in step with the server's own computation.
        dictionary.Add(StringTable.GetString(1503833863), HttpUtility.UrlEncode(m_img));

        //10位时间搓，精确到秒
        var m_salt = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds / 1000).ToString();
        // The salt is whole UTC seconds, found by integer-dividing elapsed milliseconds by 1000,
        // so 5,999 ms gives "5".
        dictionary.Add(StringTable.GetString(1503833217), m_salt);
        //计算签名时的原始请求内容
        var content_pettern = appid + TranslationService.TruncateForSign(m_img) + m_timestamp + m_salt + appkey;
        //根据原始请求内容计算签名signature，使用SHA-256算法
        var m_sign = ComputeHexHash(content_pettern, new SHA256CryptoServiceProvider());

        // The signature is SHA-256 hex over appid, TruncateForSign(m_img), timestamp, salt and
        // appkey, concatenated. The same variables are then sent, so the server can recompute it.
        dictionary.Add(StringTable.GetString(1503833247), appid);
        dictionary.Add(StringTable.GetString(1503833324), m_timestamp);
        dictionary.Add(StringTable.GetString(1503801837), m_sign);

        //计算及构建字典类型的请求对象转换成UTF-8编码后的请求内容（Post body）
        var content = new StringBuilder();
        // Pairs are joined with '&' before every pair except the first, and each is formatted by a
        // table template.
        int i = 0;
        foreach (KeyValuePair<string, string> kv in dictionary)
        {
            if (i > 0)
            {
                content.Append('&');
            }
            content.AppendFormat(StringTable.GetString(1503833319), kv.Key, kv.Value);
            i++;
        }

        //HTPP POST请求返回结果
        HttpClientHelper net = new HttpClientHelper();
        RequestOptions post_url = new RequestOptions();
        post_url.SetUrl(StringTable.GetString(1503833827));
        post_url.SetUserAgent(StringTable.GetString(1503789932));
        post_url.SetReferer(StringTable.GetString(1503799052));
        // The body is passed as a string with SetMode(String), unlike the byte bodies of the other
        // endpoints.
        post_url.SetContent(content.ToString());
        post_url.SetMode(RequestBodyKind.String);
        post_url.SetKeepAlive(true);
        post_url.SetCachePolicy(ResponseFormat.String);
        var result = net.Send(post_url, false, false).GetHtml();

        try
        {
            List<TextBlock> charInfoList = new List<TextBlock>();
            YModel = JsonConvert.DeserializeObject<OcrResponseModels.OcrResponse>(result);

            // With zero regions the list stays empty and empty formatted text is stored. A null
            // Result throws into the catch.
            if (YModel.Result.regions.Count > 0)
            {
                int Words = 0; //每一行的总数

                for (var RegionsPosition = 0; RegionsPosition < YModel.Result.regions.Count; RegionsPosition++)
                {
                    for (var LinesPosition = 0; LinesPosition < YModel.Result.regions[RegionsPosition].lines.Count; LinesPosition++)
                    {
                        for (Words = 0; Words < YModel.Result.regions[RegionsPosition].lines[LinesPosition].words.Count; Words++)
                        {
                            TextBlock charinfo = new TextBlock();

                            charinfo.Char = YModel.Result.regions[RegionsPosition].lines[LinesPosition].words[Words].word.Trim();
                            // Each corner is parsed separately from the word's boundingBox by the
                            // ParseTopLeft family of helpers.
                            charinfo.LeftTopPoint = ParseTopLeft(YModel.Result.regions[RegionsPosition].lines[LinesPosition].words[Words].boundingBox); //左上
                            charinfo.RightTopPoint = ParseTopRight(YModel.Result.regions[RegionsPosition].lines[LinesPosition].words[Words].boundingBox);  //右上
                            charinfo.RightBottomPoint = ParseBottomRight(YModel.Result.regions[RegionsPosition].lines[LinesPosition].words[Words].boundingBox);  //右下
                            charinfo.LeftBottomPoint = ParseBottomLeft(YModel.Result.regions[RegionsPosition].lines[LinesPosition].words[Words].boundingBox); //左下

                            charInfoList.Add(charinfo);
                        }
                    }
                }
            }

            SetPlainResult(OcrTextFormatter.FormatText(charInfoList));
            SetJsonResult(GetPlainResult());
            SetCsvResult(GetPlainResult());

            // StartWorker runs only after the results are stored, only for errorCode "0", and only
            // on the built-in key path.
            if (YModel.errorCode == "0")
            {
                if (Interface == StringTable.GetString(1503833609))
                {
                    StartWorker(StringTable.GetString(1503833873), 0);
                }
            }
            return GetPlainResult();
        }
        catch (Exception)
        {
            LogWriter.WriteLog(jsonFileSetting.Interface.ColumnOCR + StringTable.GetString(1503820761), result);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// 特殊时间搓格式1970年起始计算数开始
    /// </summary>
    /// <returns></returns>
    public static long GetUnixTimeSeconds()
    {
        // Convert.ToInt64 rounds to the nearest integer, with ties to even, rather than
        // truncating: 1.5 s gives 2 and 2.5 s gives 2. This differs from the Youdao salt, which
        // truncates.
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        var time_strap = Convert.ToInt64(ts.TotalSeconds);
        return time_strap;
    }

    #region 图片处理


    /// <summary>
    /// 表格识图图片处理（深色框，显示框体）
    /// </summary>
    /// <param name="img"></param>
    /// <returns></returns>
    private static Bitmap AddBitmapBorder(Bitmap img)
    {
        // Adds a 5-pixel margin on each side, so the canvas is 10 pixels larger in both
        // directions. The margin stays whatever the new Bitmap's initial pixels are.
        int width = img.Width + 10;
        int height = img.Height + 10;
        Bitmap bmpOut = new Bitmap(width, height);
        Graphics g = Graphics.FromImage(bmpOut);
        g.DrawImage(img, 5, 5, img.Width, img.Height);
        g.Save();
        g.Dispose();
        // The returned image is a further copy of the bordered canvas.
        var newImg = new Bitmap(bmpOut);
        return newImg;
    }



    /// <summary>
    /// 图片添加边框
    /// </summary>
    /// <param name="img"></param>
    /// <returns></returns>
    private static Image AddImageBorder(Image img)
    {
        // Adds a 30-pixel margin on each side. A 100×40 image becomes 160×100 with the original
        // drawn at (30,30).
        int width = img.Width + 60;
        int height = img.Height + 60;
        Bitmap bmpOut = new Bitmap(width, height);

        using (Graphics g = Graphics.FromImage(bmpOut))
        {
            g.DrawImage(img, 30, 30, img.Width, img.Height);
        }

        Image newImg = bmpOut;

        return newImg;
    }




    /// <summary>
    /// 按1.1倍逐步放大图片，直到宽度和高度都不小于指定值
    /// </summary>
    /// <param name="img"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    private static Bitmap ScaleBitmapToMinimum(Bitmap img, int width, int height)
    {
        // While CapturePreviewForm.IsProcessing is set, the input comes back unscaled and
        // uncopied.
        if (CapturePreviewForm.IsProcessing)
        {
            return img;
        }

        double _width = img.Width;
        double _height = img.Height;

        // Both sides grow by 1.1 together to keep the aspect ratio, first until the width reaches
        // the minimum and then until the height does. For 100×50 with a minimum of 120, the width
        // loop gives 121×60.5 and the height loop gives about 259.4×129.7. Both dimensions must be
        // positive for the loops to end.
        while (_width < width)
        {
            _height = _height * 1.1;
            _width = _width * 1.1;
        }

        while (_height < height)
        {
            _height = _height * 1.1;
            _width = _width * 1.1;
        }


        // The casts truncate, so 259.4×129.7 becomes a 259×129 bitmap.
        int resWidth = (int)_width;
        int resHeight = (int)_height;


        // A new bitmap is drawn even when no growth happened, so callers always get a copy outside
        // the IsProcessing case.
        Bitmap rs = new Bitmap(resWidth, resHeight);
        Graphics g = Graphics.FromImage(rs);
        g.DrawImage(img, 0, 0, rs.Width, rs.Height);
        g.Save();
        g.Dispose();
        return rs;
    }

    /// <summary>
    /// 把多个byte数组拼接到一起，顺序是形参顺序
    /// </summary>
    /// <param name="bytes1"></param>
    /// <param name="bytes2"></param>
    /// <param name="bytes3"></param>
    /// <returns></returns>
    public static byte[] ConcatByteArrays(byte[] bytes1, byte[] bytes2, byte[] bytes3)
    {
        // The output length is the sum of the three lengths. Each array is copied at the running
        // offset, and a null argument throws.
        byte[] result = new byte[bytes1.Length + bytes2.Length + bytes3.Length];
        bytes1.CopyTo(result, 0);
        bytes2.CopyTo(result, bytes1.Length);
        bytes3.CopyTo(result, bytes1.Length + bytes2.Length);
        return result;
    }

    #endregion

    /// <summary>
    /// MD5加密
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static string ComputeMd5Hex(string input)
    {
        // Null input yields an empty string rather than a hash.
        if (input == null) return string.Empty;
        MD5 md5 = MD5.Create();
        byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
        var result = new StringBuilder();
        for (int i = 0; i < bytes.Length; i++)
        {
            // Each byte of the 16-byte digest is formatted with a format string from the table and
            // appended in order.
            result.Append(bytes[i].ToString(StringTable.GetString(1503801965)));
        }
        return result.ToString();
    }

    /// <summary>
    /// Sends the image as a hand-built multipart body: a text header, the JPEG bytes, then a
    /// closing delimiter. It returns the text field of every array element, each followed by a
    /// separator.
    /// </summary>
    public static string RecognizeMultipartUpload(Image img)
    {
        HttpWebRequest request;

        string boundary = StringTable.GetString(1503832285);
        byte[] postBytes;
        Stream memStream;
        Stream responseStream;
        JArray lstResult;

        Image newImg = ScaleBitmapToMinimum((Bitmap)img, 120, 120);
        byte[] imgData = ImageToJpegBytes(newImg);
        // The prefix is the boundary followed by the part headers. The suffix is a separator, the
        // boundary and closing text. Both are ASCII-encoded just below.
        string formdataTemplate = boundary + StringTable.GetString(1503832332);
        string dataTemplate = StringTable.GetString(1503817065) + boundary + StringTable.GetString(1503832481);
        byte[] formdataBytes = Encoding.ASCII.GetBytes(formdataTemplate);
        byte[] dataBytes = Encoding.ASCII.GetBytes(dataTemplate);
        // The order of prefix, image and suffix matters, because it forms the single part of the
        // upload.
        postBytes = ConcatByteArrays(formdataBytes, imgData, dataBytes);
        request = (HttpWebRequest)WebRequest.Create(StringTable.GetString(1503833956));
        // The 8000 ms timeout covers the GetRequestStream and GetResponse calls.
        request.Timeout = 8000;
        request.Method = StringTable.GetString(1503801699);
        // The header declares the boundary without its first two characters, while the body uses
        // the stored boundary string whole.
        request.ContentType = StringTable.GetString(1503832466) + boundary.Substring(2);
        // The request stream is disposed in the finally, which completes the upload before
        // GetResponse is called.
        memStream = request.GetRequestStream();
        try
        {
            memStream.Write(postBytes, 0, postBytes.Length);
        }
        finally
        {
            if (memStream != null)
                memStream.Dispose();
        }

        HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();
        responseStream = httpWebResponse.GetResponseStream();
        // The reply is decoded with the encoding named by a table entry, not with a default
        // encoding.
        string jsonStr = new StreamReader(responseStream, Encoding.GetEncoding(StringTable.GetString(1503809098))).ReadToEnd();
        responseStream.Close();
        var jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
        // The result array is read from one key of the reply object. A missing key throws, because
        // there is no try here.
        lstResult = JArray.Parse(jo[StringTable.GetString(1503833048)].ToString());

        string result = string.Empty;

        for (int i = 0; i < lstResult.Count; i++)
        {
            JObject resJo = JObject.Parse(lstResult[i].ToString());
            // Each element's text has "&gt;" and "&lt;" removed and gets the separator appended,
            // including after the last element.
            result = result + resJo[StringTable.GetString(1503833938)].ToString().Replace("&gt;", string.Empty).Replace("&lt;", string.Empty) + StringTable.GetString(1503817065);
        }
        return result;
    }
}
#endregion
