/*
 * Runs an image through one of several OCR backends (a local engine, code compiled at run time, or
 * remote HTTP services) and turns the reply into class-wide result strings. Most recognizers
 * encode the image as a JPEG file, raw JPEG bytes or URL-encoded Base64. They send it with
 * credentials from the loaded configuration, deserialize the reply, and map each line into a
 * TextBlock with four corners or into a text-only OcrResultItem. OcrTextFormatter or
 * MergeTextLines then fills the JSON, plain and CSV results, the CSV one always derived from the
 * JSON one, and ComboxPositionSwitch picks which to return. The table methods instead build a
 * SheetGrid of cell ranges, which TableCellHelper and WrapWithTemplate render.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelnoVel;

public static partial class OcrEngines
{
    #region 本地识别

    /// <summary>
    /// Maps each line from the local engine into a TextBlock, fills the three shared results and
    /// returns one of them. zfbb is only assigned on the success path; every failure ends in the
    /// outer catch, which throws, so no caller reads it unset.
    /// </summary>
    public static string RecognizeLocalJson(Image img, string ComboxPositionSwitch, out List<TextBlock> zfbb)
    {
        ConfigModels.AppConfiguration custom = UserDataStore.LoadOrCreateConfig();
        string res = string.Empty;
        string result;
        try
        {
            // The image goes to a fixed file name under the app data folder, and
            // LocalOcrEngine.Recognize reads it by path. The file is deleted only after Recognize
            // returns normally.
            string fileName = Path.Combine(UserDataStore.AppDataFolder, StringTable.Get(1503833738));
            img.Save(fileName, ImageFormat.Jpeg);
            string response = string.Empty;
            try
            {
                response = LocalOcrEngine.Recognize(fileName);
                File.Delete(fileName);
            }
            catch
            {
                // If Recognize throws, response is still empty, so res stays empty and the parse
                // below yields no usable lines object; the failure that follows reaches the outer
                // catch, which logs res.
                res = response;
            }

            RawOcrModel.LineResult jsonResult;
            jsonResult = JsonConvert.DeserializeObject<RawOcrModel.LineResult>(response);

            List<TextBlock> baiduLocates = new List<TextBlock>();
            // Each bbox holds eight numbers as four x,y pairs in left-top, right-top,
            // right-bottom, left-bottom order; [10,20,110,20,110,40,10,40] gives corners (10,20),
            // (110,20), (110,40), (10,40). A line with fewer than eight values throws into the
            // outer catch.
            foreach (RawOcrModel.LineItem item in jsonResult.lines)
            {
                TextBlock location = new TextBlock();
                location.SetText(item.text);
                location.SetLeftTop(new Point(item.bbox[0], item.bbox[1]));
                location.SetRightTop(new Point(item.bbox[2], item.bbox[3]));
                location.SetRightBottom(new Point(item.bbox[4], item.bbox[5]));
                location.SetLeftBottom(new Point(item.bbox[6], item.bbox[7]));
                baiduLocates.Add(location);
            }

            zfbb = baiduLocates;

            #region 坐标处理
            // The JSON result must be set before the CSV result, because the CSV text is the JSON
            // text with every "@" and "￥" removed; "a@b￥c" becomes "abc". The plain result comes
            // from FormatTextWithPadding with 0 as its second argument.
            SetJsonResult(OcrTextFormatter.FormatOcrLines(baiduLocates));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(baiduLocates, 0));
            SetCsvResult(GetJsonResult().Replace("@", string.Empty).Replace("￥", string.Empty));
            result = GetJsonResult();
            #endregion

            // The switch strings are compared exactly: "自然段" picks the JSON result, "带纵坐标" the
            // plain result and "带横坐标" the CSV result. Null or any other string keeps the JSON
            // result assigned above. The other recognizers repeat this selection.
            if (ComboxPositionSwitch == "自然段")
            {
                result = GetJsonResult();
            }
            else if (ComboxPositionSwitch == "带纵坐标")
            {
                result = GetPlainResult();
            }
            else if (ComboxPositionSwitch == "带横坐标")
            {
                result = GetCsvResult();
            }
        }
        catch (Exception)
        {
            // Any exception from the try block is logged with the configured engine name, a table
            // string and the captured response. It is then replaced by a parameterless
            // ArgumentNullException, so callers see one exception type for file, engine and parse
            // errors alike.
            LogWriter.WriteLog(custom.Interface.TxtOCR + StringTable.Get(1503820803), res);
            throw new ArgumentNullException();
        }

        return result;
    }

    #endregion

    #region OEM版

    /// <summary>
    /// Compiles source text at run time, invokes it on the image and turns its JSON reply into the
    /// shared results. There is no catch here, so compile, invoke and parse errors reach the caller
    /// unchanged. lmresult stays null when the reply reports no positions.
    /// </summary>
    public static string RecognizeWithScript(Image img, string ComboxPositionSwitch, string fgWord, string BlockOcr, out List<TextBlock> lmresult)
    {
        #region oem_ocr
        lmresult = null;
        // The cast requires img to be a Bitmap, otherwise InvalidCastException is thrown. The
        // bitmap then passes through ScaleBitmapToMinimum with 100 and 100, and the result
        // replaces img for the rest of the method.
        img = ScaleBitmapToMinimum((Bitmap)img, 100, 100);

        string DllPath = AppDomain.CurrentDomain.BaseDirectory;
        string AssemblypPath = Path.Combine(DllPath, StringTable.Get(1503826813));
        string str1 = MachineCode;
        //添加OEM验证程序集引用
        bool flag = File.Exists(AssemblypPath);

        // When the assembly named by the table string exists in the base directory, the evaluator
        // references it and str1 gets a table-string prefix before MachineCode. Otherwise the
        // source starts with MachineCode alone.
        if (flag)
        {
            CSScriptLibrary.CSScript.Evaluator.ReferenceAssembly(AssemblypPath);
            str1 = StringTable.Get(1503826756) + MachineCode;
        }
        string strBig = fgWord;
        // The source is str1, a table string, fgWord and another table string concatenated in that
        // order, so fgWord becomes part of the compiled code text.
        string src = str1 + StringTable.Get(1503805431) + strBig + StringTable.Get(1503797291);
        CSScriptLibrary.AsmHelper helper = new CSScriptLibrary.AsmHelper(CSScriptLibrary.CSScript.LoadCode(src, null, false, new string[0]));
        // The compiled code's method named by the table string receives the scaled image and
        // BlockOcr; its return value is cast to string and parsed as a BlockList.
        string resString = (string)helper.Invoke(StringTable.Get(1503797285), img, BlockOcr);

        BlockListModels.BlockList ResData = JsonConvert.DeserializeObject<BlockListModels.BlockList>(resString);

        //识别文字
        if (ResData.isHasLocation)
        {
            // With positions, each entry's text is trimmed and its four corner points are copied
            // unchanged. Setting the plain result before the JSON result is harmless here, since
            // only the CSV result depends on another result.
            List<TextBlock> locateDwzbs = new List<TextBlock>();
            int i;

            for (i = 0; i < ResData.result.Count; i++)
            {
                string zy = ResData.result[i].Text.Trim();
                TextBlock locateDwzb = new TextBlock();
                locateDwzb.SetText(zy);
                locateDwzb.SetLeftTop(ResData.result[i].TopLeft);
                locateDwzb.SetRightTop(ResData.result[i].TopRight);
                locateDwzb.SetRightBottom(ResData.result[i].BottomRight);
                locateDwzb.SetLeftBottom(ResData.result[i].BottomLeft);
                locateDwzbs.Add(locateDwzb);
            }
            lmresult = locateDwzbs;
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(locateDwzbs, 0));
            SetJsonResult(OcrTextFormatter.FormatOcrLines(locateDwzbs));
            SetCsvResult(GetJsonResult().Replace("@", string.Empty).Replace("￥", string.Empty));
        }
        else
        {
            // Without positions, trimmed texts are joined with a trailing space each, so ["ab",
            // "cd"] gives "ab cd " as the plain result. The same trimmed texts become
            // OcrResultItem entries that MergeTextLines turns into the JSON result.
            var words = string.Empty;
            OcrResultDocument fui = new OcrResultDocument();
            fui.SetItems(new List<OcrResultItem>());

            for (int i = 0; i < ResData.result.Count; i++)
            {
                words = words + ResData.result[i].Text.Trim() + " ";
                OcrResultItem wordPosition = new OcrResultItem();
                wordPosition.SetText(ResData.result[i].Text.Trim());

                fui.GetItems().Add(wordPosition);
            }

            SetPlainResult(words);
            SetJsonResult(MergeTextLines(fui.GetItems()));
            SetCsvResult(GetJsonResult().Replace("@", string.Empty).Replace("￥", string.Empty));
        }

        var result = string.Empty;
        result = GetJsonResult();
        if (ComboxPositionSwitch == "自然段")
        {
            result = GetJsonResult();
        }
        else if (ComboxPositionSwitch == "带纵坐标")
        {
            result = GetPlainResult();
        }
        else if (ComboxPositionSwitch == "带横坐标")
        {
            result = GetCsvResult();
        }
        return result;

        #endregion
    }

    #endregion

    #region 百度高精度版

    //百度手写
    public static string RecognizeBaiduHandwriting(Image img, string fgWord, string ComboxPositionSwitch, out List<TextBlock> lmresult)
    {
        #region baiduocrv2
        // Posts the image as a form body to an endpoint built from table strings, the API name and
        // a token. The token comes from RequestAccessToken with the handwriting credentials in the
        // configuration. The shared results are built from text only. The HTTP call sits before
        // the try, so network errors escape without being logged.
        ConfigModels.AppConfiguration custom = UserDataStore.LoadOrCreateConfig();
        string token = string.Empty;
        string APP_ID = string.Empty;
        string API_KEY = string.Empty;
        string apiName = StringTable.Get(1503827170);
        APP_ID = custom.CustomKey.TxtOCR.baiduhandwritingAppid;
        API_KEY = custom.CustomKey.TxtOCR.baiduhandwritingKey;
        token = RequestAccessToken(APP_ID, API_KEY);
        byte[] ImageData = ImageToJpegBytes(img);
        // The body is "image=" plus the URL-encoded Base64 of the JPEG bytes; URL encoding turns
        // the Base64 characters '+', '/' and '=' into percent escapes so the form value decodes
        // intact.
        string str2 = "image=" + HttpUtility.UrlEncode(Convert.ToBase64String(ImageData));
        byte[] bytes = Encoding.UTF8.GetBytes(str2);

        HttpClientHelper httpHelper = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        // The URL is a table-string prefix, apiName, another table string, and the raw token
        // appended last.
        options.SetUrl(StringTable.Get(1503802320) + apiName + StringTable.Get(1503802368) + token);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bytes);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.Text);
        string response = httpHelper.Send(options, false, false).GetHtml();

        string result = string.Empty;
        try
        {
            var ocr = JsonConvert.DeserializeObject<global::OcrModels.OcrResponse>(response);
            var words = string.Empty;
            OcrResultDocument fui = new OcrResultDocument();
            fui.SetItems(new List<OcrResultItem>());
            List<TextBlock> baiduLocates = new List<TextBlock>();
            // The plain text uses trimmed words joined by trailing spaces, while each
            // OcrResultItem keeps the untrimmed words, so MergeTextLines may see whitespace that
            // the plain result drops.
            for (int i = 0; i < ocr.words_result.Count; i++)
            {
                words = words + ocr.words_result[i].words.Trim() + " ";
                OcrResultItem wordPosition = new OcrResultItem();
                wordPosition.SetText(ocr.words_result[i].words);

                fui.GetItems().Add(wordPosition);
            }
            // lmresult receives a list that nothing in this method adds to, so on success callers
            // get an empty list rather than null.
            lmresult = baiduLocates;

            SetPlainResult(words);
            SetJsonResult(MergeTextLines(fui.GetItems()));
            SetCsvResult(GetJsonResult().Replace("@", string.Empty).Replace("￥", string.Empty));
            result = GetJsonResult();
            if (ComboxPositionSwitch == "自然段")
            {
                result = GetJsonResult();
            }
            else if (ComboxPositionSwitch == "带纵坐标")
            {
                result = GetPlainResult();
            }
            else if (ComboxPositionSwitch == "带横坐标")
            {
                result = GetCsvResult();
            }
            return result;
        }
        catch (Exception)
        {
            // A reply without words_result, or any other parse failure, lands here and is logged
            // with the raw response before ArgumentNullException is thrown.
            LogWriter.WriteLog(custom.Interface.TxtOCR + StringTable.Get(1503820803), response);
            throw new ArgumentNullException();
        }
        #endregion
    }

    //百度通用版
    public static string RecognizeBaiduGeneral(Image img, string fgWord, string ComboxPositionSwitch)
    {
        #region baiduocr
        // Takes its keys from ApiKeys rather than the configuration. The configuration is read
        // only to choose between positioned and text-only output and to label the log entry.
        ConfigModels.AppConfiguration custom = UserDataStore.LoadOrCreateConfig();
        string token = string.Empty;
        string APP_ID = string.Empty;
        string API_KEY = string.Empty;
        APP_ID = ApiKeys.BaiduApiKey;
        API_KEY = ApiKeys.BaiduSecretKey;
        token = RequestAccessToken(APP_ID, API_KEY);
        byte[] ImageData = ImageToJpegBytes(img);
        string str2 = "image=" + HttpUtility.UrlEncode(Convert.ToBase64String(ImageData));
        byte[] bytes = Encoding.UTF8.GetBytes(str2);

        HttpClientHelper httpHelper = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503827188) + token);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bytes);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.Text);
        string str = httpHelper.Send(options, false, false).GetHtml();

        string result = string.Empty;
        try
        {
            global::OcrModels.OcrResponse ocrResult;
            ocrResult = JsonConvert.DeserializeObject<global::OcrModels.OcrResponse>(str);
            string words = string.Empty;
            OcrResultDocument fui = new OcrResultDocument();
            fui.SetItems(new List<OcrResultItem>());
            List<TextBlock> locateDwzbs = new List<TextBlock>();
            int i;

            for (i = 0; i < ocrResult.words_result.Count; i++)
            {
                words = words + ocrResult.words_result[i].words.Trim() + " ";
                // This engine-name test decides per line whether boxes are kept, and it is
                // repeated after the loop. Both tests agree because custom is not reloaded in
                // between.
                if (custom.Interface.TxtOCR == StringTable.Get(1503852173))
                {
                    TextBlock locateDwzb = new TextBlock();
                    locateDwzb.SetText(ocrResult.words_result[i].words.Trim());
                    global::OcrModels.BoundingBox location = ocrResult.words_result[i].location;
                    // Boxes arrive as left, top, width and height; left 10, top 20, width 100,
                    // height 30 yields corners (10,20), (110,20), (110,50), (10,50).
                    locateDwzb.SetLeftTop(new Point(location.left, location.top));
                    locateDwzb.SetRightTop(new Point(location.left + location.width, location.top));
                    locateDwzb.SetRightBottom(new Point(location.left + location.width, location.top + location.height));
                    locateDwzb.SetLeftBottom(new Point(location.left, location.top + location.height));
                    locateDwzbs.Add(locateDwzb);
                }
                else
                {
                    OcrResultItem wordPosition = new OcrResultItem();
                    wordPosition.SetText(ocrResult.words_result[i].words);
                    fui.GetItems().Add(wordPosition);
                }
            }

            // With positions, both results come from OcrTextFormatter. Otherwise the plain result
            // is the space-joined text and the JSON result comes from MergeTextLines, so the two
            // branches can format the same words differently.
            if (custom.Interface.TxtOCR == StringTable.Get(1503852173))
            {
                SetPlainResult(OcrTextFormatter.FormatTextWithPadding(locateDwzbs, 0));
                SetJsonResult(OcrTextFormatter.FormatOcrLines(locateDwzbs));
            }
            else
            {
                SetPlainResult(words);
                SetJsonResult(MergeTextLines(fui.GetItems()));
            }
            SetCsvResult(GetJsonResult().Replace("@", string.Empty).Replace("￥", string.Empty));

            //返回结果
            result = GetJsonResult();
            if (ComboxPositionSwitch == "自然段")
            {
                result = GetJsonResult();
            }
            else if (ComboxPositionSwitch == "带纵坐标")
            {
                result = GetPlainResult();
            }
            else if (ComboxPositionSwitch == "带横坐标")
            {
                result = GetCsvResult();
            }
            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(custom.Interface.TxtOCR + StringTable.Get(1503820803), str);
            throw new ArgumentNullException();
        }
        #endregion
    }

    #endregion

    #region 科大讯飞

    /// <summary>
    /// Hashes the UTF-8 bytes of Key with MD5 and writes each byte as two lowercase hex digits;
    /// byte 0x0A becomes "0a". The 16-byte hash already gives 32 characters, so the final PadLeft
    /// changes nothing.
    /// </summary>
    public static string ComputeMd5Hex3(string Key)
    {
        MD5 x = new MD5CryptoServiceProvider();
        byte[] SourceBytes = Encoding.UTF8.GetBytes(Key);
        SourceBytes = x.ComputeHash(SourceBytes);
        x.Clear();
        string Result = string.Empty;
        for (int i = 0; i < SourceBytes.Length; i++)
        {
            Result += Convert.ToString(SourceBytes[i], 16).PadLeft(2, '0');
        }
        string fs = Result.PadLeft(32, '0');
        return fs;
    }

    public static long GetUnixTimestamp()
    {
        // Counts seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional
        // seconds to the nearest whole number, ties to even, rather than truncating; 1.5 becomes
        // 2.
        TimeSpan sa = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
        long time = Convert.ToInt64(sa.TotalSeconds);
        return time;
    }

    public static byte[] ImageToJpegBytes2(Image img)
    {
        // Encodes the image as JPEG into memory and copies the stream into an array of its exact
        // length. The position reset is needed because Save leaves the stream at its end, where
        // Read would return nothing.
        MemoryStream ms = new MemoryStream();
        img.Save(ms, ImageFormat.Jpeg);//将图像以指定的格式存入缓存内存流
        byte[] res = new byte[ms.Length];
        ms.Position = 0;
        ms.Read(res, 0, res.Length);
        ms.Close();
        return (res);
    }

    public static string FormatUtcTimestamp(DateTime time)
    {
        // ToUniversalTime shifts Local and Unspecified values by the local offset and returns Utc
        // values unchanged. The output pattern comes from the string table.
        DateTime sa = time.ToUniversalTime();
        string ax = sa.ToString(StringTable.Get(1503827209));

        return (ax);
    }

    /// <summary>
    /// Signs a request for the configured engine and posts a JSON body built from table-string
    /// fragments with the Base64 image. It then Base64-decodes the payload text into a page
    /// document and turns the first page's lines into TextBlocks.
    /// </summary>
    public static string RecognizeXunfei(Image img, string fgWord, string ComboxPositionSwitch, out List<TextBlock> lmresult)
    {
        lmresult = null;
        string xunfei_Multilingual_appid = string.Empty;
        string xunfei_Multilingual_secretkey = string.Empty;
        string xunfei_Multilingual_key = string.Empty;
        string host = StringTable.Get(1503827201);
        string XunFei_Multilingual_TypeIsChooseForText = string.Empty;
        string xunFei_Multilingual_APIGateWayUrl = string.Empty;
        ConfigModels.AppConfiguration custom = UserDataStore.LoadOrCreateConfig();
        var ocrType = custom.Interface.TxtOCR;
        // The credentials, type string and gateway string are chosen by comparing the configured
        // engine name with two table strings. When neither matches, all stay empty and the request
        // is still signed and sent with them.
        if (ocrType == StringTable.Get(1503796246))
        {
            xunfei_Multilingual_appid = custom.CustomKey.TxtOCR.xunfei_appid;
            xunfei_Multilingual_secretkey = custom.CustomKey.TxtOCR.xunfei_secretkey;
            xunfei_Multilingual_key = custom.CustomKey.TxtOCR.xunfei_key;
            XunFei_Multilingual_TypeIsChooseForText = StringTable.Get(1503827222);
            xunFei_Multilingual_APIGateWayUrl = StringTable.Get(1503827302);
        }
        else if (ocrType == StringTable.Get(1503796306))
        {
            xunfei_Multilingual_appid = custom.CustomKey.TxtOCR.xunfei_Multilingual_appid;
            xunfei_Multilingual_secretkey = custom.CustomKey.TxtOCR.xunfei_Multilingual_secretkey;
            xunfei_Multilingual_key = custom.CustomKey.TxtOCR.xunfei_Multilingual_key;
            XunFei_Multilingual_TypeIsChooseForText = StringTable.Get(1503827279);
            xunFei_Multilingual_APIGateWayUrl = StringTable.Get(1503827295);
        }

        //签名
        string curTime = FormatUtcTimestamp(DateTime.Now);
        string requestLine = StringTable.Get(1503827370) + XunFei_Multilingual_TypeIsChooseForText + StringTable.Get(1503827389);
        string signatureOrigin = StringTable.Get(1503827341) + host + StringTable.Get(1503827354) + curTime + StringTable.Get(1503827432) + requestLine;
        // The signature is an HMAC-SHA256, keyed with the secret, over the host, time string and
        // request line joined by table strings. The same curTime value must appear in both the
        // signed text and the query, which is why it is computed once.
        string signature = ComputeHmacSha256(signatureOrigin, xunfei_Multilingual_secretkey);
        string authorizationOrigin = StringTable.Get(1503827429) + xunfei_Multilingual_key + StringTable.Get(1503827445) + signature + StringTable.Get(1503809210);
        // The authorization text is turned into bytes with Encoding.Default rather than UTF-8,
        // then Base64-encoded and URL-encoded. It is formatted into the query together with the
        // URL-encoded host and time.
        byte[] authorizationBytes = Encoding.Default.GetBytes(authorizationOrigin);
        string authorization = Convert.ToBase64String(authorizationBytes);
        string query = string.Format(StringTable.Get(1503827461), HttpUtility.UrlEncode(authorization), HttpUtility.UrlEncode(host), HttpUtility.UrlEncode(curTime));

        var pSrcData = Convert.ToBase64String(ImageToJpegBytes2(img));
        string url = StringTable.Get(1503827583) + XunFei_Multilingual_TypeIsChooseForText + StringTable.Get(1503836594) + query;

        //请求体
        string body = string.Empty;
        // The body is built by appending table-string fragments in a fixed order. The app id, the
        // type string twice, the gateway string and the Base64 image are inserted between them, so
        // reordering these lines changes the JSON the service receives.
        body += StringTable.Get(1503803345);
        body += StringTable.Get(1503827624);
        body = body + StringTable.Get(1503827644) + xunfei_Multilingual_appid + StringTable.Get(1503827586);
        body += StringTable.Get(1503827611);
        body += StringTable.Get(1503827681);
        body += StringTable.Get(1503827708);
        body = body + StringTable.Get(1503827651) + XunFei_Multilingual_TypeIsChooseForText + StringTable.Get(1503827679);
        body = body + StringTable.Get(1503827754) + xunFei_Multilingual_APIGateWayUrl + StringTable.Get(1503827586);
        body += StringTable.Get(1503827764);
        body += StringTable.Get(1503827740);
        body += StringTable.Get(1503827838);
        body += StringTable.Get(1503827807);
        body += StringTable.Get(1503827902);
        body += StringTable.Get(1503827852);
        body += StringTable.Get(1503827681);
        body += StringTable.Get(1503827864);
        body = body + StringTable.Get(1503827651) + XunFei_Multilingual_TypeIsChooseForText + StringTable.Get(1503827949);
        body += StringTable.Get(1503827967);
        body += StringTable.Get(1503827934);
        body = body + StringTable.Get(1503828007) + pSrcData + StringTable.Get(1503809210);
        body += StringTable.Get(1503827852);
        body += StringTable.Get(1503827982);
        body += StringTable.Get(1503803433);

        HttpClientHelper httpHelper = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(url);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503832656));
        options.SetContent(body);
        options.SetMode(RequestBodyKind.Text);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.Text);
        string response = httpHelper.Send(options, false, false).GetHtml();

        // The envelope is parsed outside the try, so a reply lacking payload.result.text throws
        // without being logged. That text is Base64 and is decoded before being parsed as the page
        // document.
        ApiResponseModels.ApiEnvelope envelope = JsonConvert.DeserializeObject<ApiResponseModels.ApiEnvelope>(response);
        string result2 = envelope.payload.result.text;
        result2 = Base64Codec.DecodeBase64(result2);

        try
        {
            List<TextBlock> postDataTexts = new List<TextBlock>();

            var ocrResult = JsonConvert.DeserializeObject<OcrModels.OcrDocument>(result2);

            // Only pages[0] is read, with a rotated corner mapping: coord[3] becomes left-top,
            // coord[0] right-top, coord[1] right-bottom and coord[2] left-bottom. A line with
            // fewer than four points throws into the catch.
            for (int i = 0; i < ocrResult.pages[0].lines.Count; i++)
            {
                TextBlock postDataText = new TextBlock();
                postDataText.SetText(ocrResult.pages[0].lines[i].content);
                List<OcrModels.PageLine> wordCoord = ocrResult.pages[0].lines[i].coord;

                postDataText.SetLeftTop(new Point(wordCoord[3].x, wordCoord[3].y));
                postDataText.SetRightTop(new Point(wordCoord[0].x, wordCoord[0].y));
                postDataText.SetRightBottom(new Point(wordCoord[1].x, wordCoord[1].y));
                postDataText.SetLeftBottom(new Point(wordCoord[2].x, wordCoord[2].y));

                postDataTexts.Add(postDataText);
            }
            lmresult = postDataTexts;

            SetJsonResult(OcrTextFormatter.FormatOcrLines(postDataTexts));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(postDataTexts, 0));
            SetCsvResult(GetJsonResult().Replace("@", string.Empty).Replace("￥", string.Empty));

            string dd1 = GetJsonResult();
            if (ComboxPositionSwitch == "自然段")
            {
                dd1 = GetJsonResult();
            }
            else if (ComboxPositionSwitch == "带纵坐标")
            {
                dd1 = GetPlainResult();
            }
            else if (ComboxPositionSwitch == "带横坐标")
            {
                dd1 = GetCsvResult();
            }
            return dd1;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(custom.Interface.TxtOCR + StringTable.Get(1503820803), response);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// BAse64解码
    /// </summary>
    /// <param name="encodeName">指定编码方式解码</param>
    /// <param name="txt">包含BASE64的txt</param>
    /// <returns></returns>
    public static string DecodeBase64Text(string encodeName, string txt)
    {
        string result = string.Empty;
        // Convert.FromBase64String runs outside the try, so malformed Base64 throws
        // FormatException to the caller. Only a failure inside the try, such as an unknown
        // encodeName, falls back to returning txt unchanged.
        byte[] bytes = Convert.FromBase64String(txt);
        try
        {
            result = Encoding.GetEncoding(encodeName).GetString(bytes);
        }
        catch
        {
            result = txt;
        }
        return result;
    }

    #endregion

    #region 合合OCR

    /// <summary>
    /// Posts the raw JPEG bytes, not a form field, with the app id and secret from the
    /// configuration in two headers named by table strings. Each returned line's eight-number
    /// position becomes TextBlock corners.
    /// </summary>
    public static string RecognizeHeheService(Image img, string fgWord, string ComboxPositionSwitch, out List<TextBlock> locate)
    {
        locate = null;
        ConfigModels.AppConfiguration custom = UserDataStore.LoadOrCreateConfig();
        string appKey = custom.CustomKey.TxtOCR.hehe_appid;
        string appSecrt = custom.CustomKey.TxtOCR.hehe_key;
        string url = StringTable.Get(1503827992);

        //图片转字节流
        byte[] bt = ImageToJpegBytes2(img);

        HttpClientHelper httpHelper = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(url);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bt);
        options.SetMode(RequestBodyKind.Bytes);
        // SetMaxResponseSize gets 8000 here and in both table methods, but is not set in the other
        // recognizers.
        options.SetMaxResponseSize(8000);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.Text);
        //header param
        options.GetHeaders().Add(StringTable.Get(1503832871), appKey);
        options.GetHeaders().Add(StringTable.Get(1503832841), appSecrt);
        var result = httpHelper.Send(options, false, false).GetHtml();

        try
        {
            OcrResults.OcrResponse ocr = JsonConvert.DeserializeObject<OcrResults.OcrResponse>(result);
            List<TextBlock> lmresult = new List<TextBlock>();
            for (var i = 0; i < ocr.result.lines.Count; i++)
            {
                TextBlock locate_list = new TextBlock();
                locate_list.SetText(ocr.result.lines[i].Text);
                // position holds four x,y pairs in left-top, right-top, right-bottom, left-bottom
                // order, the same layout as bbox in RecognizeLocalJson. Fewer than eight values
                // throws into the catch.
                List<int> locditTmp = ocr.result.lines[i].position;
                locate_list.SetLeftTop(new Point(locditTmp[0], locditTmp[1]));
                locate_list.SetRightTop(new Point(locditTmp[2], locditTmp[3]));
                locate_list.SetRightBottom(new Point(locditTmp[4], locditTmp[5]));
                locate_list.SetLeftBottom(new Point(locditTmp[6], locditTmp[7]));
                lmresult.Add(locate_list);
            }
            locate = lmresult;

            SetJsonResult(OcrTextFormatter.FormatOcrLines(lmresult));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(lmresult, 0));
            SetCsvResult(GetJsonResult().Replace("@", string.Empty).Replace("￥", string.Empty));

            var result1 = GetJsonResult();
            if (ComboxPositionSwitch == "自然段")
            {
                result1 = GetJsonResult();
            }
            else if (ComboxPositionSwitch == "带纵坐标")
            {
                result1 = GetPlainResult();
            }
            else if (ComboxPositionSwitch == "带横坐标")
            {
                result1 = GetCsvResult();
            }
            return result1;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(custom.Interface.TxtOCR + StringTable.Get(1503820803), result);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// FileMode.Open requires an existing file and throws if it is missing. The buffer is sized to
    /// the stream length and filled by a single Read call.
    /// </summary>
    private static byte[] ReadFileBytes(string path)
    {
        FileStream fs = new FileStream(path, FileMode.Open);
        byte[] data = new byte[fs.Length];
        fs.Read(data, 0, data.Length);
        fs.Close();
        return data;
    }

    #endregion

    #region 讯飞通用OCR

    /// <summary>
    /// Sends the URL-encoded Base64 image as a form body, with the app id, a seconds timestamp, a
    /// Base64 parameter and an MD5 checksum in headers. The first block's lines then become
    /// TextBlocks.
    /// </summary>
    public static string RecognizeXunfeiGeneral(Image img, string fgWord, string ComboxPositionSwitch, out List<TextBlock> lmresult)
    {
        lmresult = null;
        // This table URL is the fallback; each of the four engine names replaces it together with
        // AppId and AppKey. With no match, the default URL is posted with empty credentials.
        string api_url = StringTable.Get(1503828039);
        var reqData1 = "image=" + HttpUtility.UrlEncode(Convert.ToBase64String(ImageToJpegBytes2(img)));
        ConfigModels.AppConfiguration currentConfig = UserDataStore.LoadOrCreateConfig();
        string AppId = string.Empty;
        string AppKey = string.Empty;
        var type = currentConfig.Interface.TxtOCR;
        if (type == StringTable.Get(1503796246))
        {
            AppId = currentConfig.CustomKey.TxtOCR.xunfei_appid;
            AppKey = currentConfig.CustomKey.TxtOCR.xunfei_key;
            api_url = StringTable.Get(1503828110);
        }
        else if (type == StringTable.Get(1503796291))
        {
            AppId = currentConfig.CustomKey.TxtOCR.xunfei_handwriting_appid;
            AppKey = currentConfig.CustomKey.TxtOCR.xunfei_handwriting_key;
            api_url = StringTable.Get(1503828208);
        }
        else if (type == StringTable.Get(1503796325))
        {
            AppId = currentConfig.CustomKey.TxtOCR.xunfei_general_appid;
            AppKey = currentConfig.CustomKey.TxtOCR.xunfei_general_key;
            api_url = StringTable.Get(1503828284);
        }
        else if (type == StringTable.Get(1503796306))
        {
            AppId = currentConfig.CustomKey.TxtOCR.xunfei_Multilingual_appid;
            AppKey = currentConfig.CustomKey.TxtOCR.xunfei_Multilingual_key;
            api_url = StringTable.Get(1503828324);
        }

        var buffer = Encoding.Default.GetBytes(StringTable.Get(1503828310));
        string param = Convert.ToBase64String(buffer);
        string curTime = GetUnixTimestamp().ToString();
        // The checksum is the lowercase MD5 hex of AppKey, curTime and param concatenated in that
        // order. The same curTime and param values go into the headers, so they must not be
        // recomputed between hashing and sending.
        string md5 = ComputeMd5Hex3(AppKey + curTime + param);
        byte[] bytes = Encoding.UTF8.GetBytes(reqData1);

        HttpClientHelper httpHelper = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(api_url);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bytes);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.Text);
        options.GetHeaders().Add(StringTable.Get(1503828355), AppId);
        options.GetHeaders().Add(StringTable.Get(1503828369), curTime);
        options.GetHeaders().Add(StringTable.Get(1503828449), param);
        options.GetHeaders().Add(StringTable.Get(1503828479), md5);
        string txt = httpHelper.Send(options, false, false).GetHtml();

        try
        {
            List<TextBlock> locateDwzbs = new List<TextBlock>();
            OcrBlockModels.OcrBlockResponse result = JsonConvert.DeserializeObject<OcrBlockModels.OcrBlockResponse>(txt);
            // Only block[0] is read, and each line contributes only the content of its first word.
            for (int i = 0; i < result.data.block[0].line.Count; i++)
            {
                TextBlock lc = new TextBlock();
                lc.SetText(result.data.block[0].line[i].word[0].content);
                OcrBlockModels.OcrBlockInfo location = result.data.block[0].line[i].location;
                // The box is rebuilt from two corners; top_left (5,8) and right_bottom (60,30)
                // give left-top (5,8), right-top (60,8), right-bottom (60,30), left-bottom (5,30).
                lc.SetLeftTop(new Point(location.top_left.x, location.top_left.y));
                lc.SetRightTop(new Point(location.right_bottom.x, location.top_left.y));
                lc.SetRightBottom(new Point(location.right_bottom.x, location.right_bottom.y));
                lc.SetLeftBottom(new Point(location.top_left.x, location.right_bottom.y));
                locateDwzbs.Add(lc);
            }
            lmresult = locateDwzbs;

            SetJsonResult(OcrTextFormatter.FormatOcrLines(locateDwzbs));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(locateDwzbs, 0));
            SetCsvResult(GetJsonResult().Replace("@", string.Empty).Replace("￥", string.Empty));

            var result1 = GetJsonResult();
            if (ComboxPositionSwitch == "自然段")
            {
                result1 = GetJsonResult();
            }
            else if (ComboxPositionSwitch == "带纵坐标")
            {
                result1 = GetPlainResult();
            }
            else if (ComboxPositionSwitch == "带横坐标")
            {
                result1 = GetCsvResult();
            }
            return result1;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(currentConfig.Interface.TxtOCR + StringTable.Get(1503820803), txt);
            throw new ArgumentNullException();
        }
    }

    #endregion

    #region 百度ocr表格

    /// <summary>
    /// Uses the V2 table credentials, appends a table-string parameter to the form body and hands
    /// the reply to ParseTableResult. Failures are logged under a fixed table string instead of the
    /// engine name.
    /// </summary>
    public static string RecognizeTableV2(Image img)
    {
        var inputStream = ImageToJpegBytes(img);
        ConfigModels.AppConfiguration custom = UserDataStore.LoadOrCreateConfig();
        string token = string.Empty;
        var APP_ID = custom.CustomKey.TableOCR.baiduAppidV2;
        var API_KEY = custom.CustomKey.TableOCR.baiduKeyV2;

        token = RequestAccessToken(APP_ID, API_KEY);
        string str2 = "image=" + HttpUtility.UrlEncode(Convert.ToBase64String(inputStream)) + StringTable.Get(1503828416);
        byte[] bytes = Encoding.UTF8.GetBytes(str2);

        HttpClientHelper httpHelper = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503828542) + token);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bytes);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetMaxResponseSize(8000);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.Text);
        string result = httpHelper.Send(options, false, false).GetHtml();
        try
        {
            result = ParseTableResult(result);
            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(StringTable.Get(1503796930), result);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Takes a nested value from the reply by two table-string keys and parses its text with
    /// ParseTable into a grid. TableCellHelper renders the grid and WrapWithTemplate wraps the
    /// result.
    /// </summary>
    public static string RecognizeTable(Image img)
    {
        var imgArray = ImageToJpegBytes(img);
        ConfigModels.AppConfiguration custom = UserDataStore.LoadOrCreateConfig();
        string token = string.Empty;
        var appidTable = custom.CustomKey.TableOCR.baiduAppid;
        var keyTable = custom.CustomKey.TableOCR.baiduKey;
        token = RequestAccessToken(appidTable, keyTable);
        var param = "image=" + HttpUtility.UrlEncode(Convert.ToBase64String(imgArray)) + StringTable.Get(1503828593);
        byte[] bytesTable = Encoding.UTF8.GetBytes(param);

        HttpClientHelper httpHelper = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        options.SetUrl(StringTable.Get(1503828567) + token);
        options.SetUserAgent(StringTable.Get(1503789932));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetData(bytesTable);
        options.SetMode(RequestBodyKind.Bytes);
        options.SetMaxResponseSize(8000);
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.Text);
        var result = httpHelper.Send(options, false, false).GetHtml();
        try
        {
            var jo = (JObject)JsonConvert.DeserializeObject(result);
            // On a nested object, ToString yields its JSON text. A missing outer key makes the
            // JObject indexer return null, so the second lookup fails into the catch.
            result = jo[StringTable.Get(1503833048)][StringTable.Get(1503828730)].ToString();
            SpreadsheetModel.SheetGrid grid = ParseTable(result);
            return WrapWithTemplate(TableCellHelper.BuildCellText(grid));
        }
        catch (Exception)
        {
            LogWriter.WriteLog(StringTable.Get(1503796979), result);
            throw new ArgumentNullException();
        }
    }

    #endregion

    #region 其他

    /// <summary>
    /// string.Format uses ApiBaseUrl as the format and result as argument {0}, so braces inside
    /// result are not interpreted. If ApiBaseUrl has no {0}, the result does not appear in the
    /// output.
    /// </summary>
    public static string WrapWithTemplate(this string result)
    {
        string dd = string.Format(ApiBaseUrl, result);
        return dd;
    }

    //解析表格结果
    public static string ParseTableResult(string tableResult)
    {
        global::TableModels.TablesResult tables = JsonConvert.DeserializeObject<global::TableModels.TablesResult>(tableResult);
        SpreadsheetModel.SheetGrid grid = new SpreadsheetModel.SheetGrid();
        // Only the first table is used, and the grid size comes from the last body cell's col_end
        // and row_end, which stand for the whole table. An empty body makes count - 1 equal -1 and
        // throws.
        int count = tables.tables_result[0].body.Count;
        grid.maxcol = tables.tables_result[0].body[count - 1].col_end;
        grid.maxrow = tables.tables_result[0].body[count - 1].row_end;
        grid.cells = new List<SpreadsheetModel.CellRange>();
        for (int i = 0; i < tables.tables_result[0].body.Count; i++)
        {
            global::TableModels.TableBlock block = tables.tables_result[0].body[i];
            SpreadsheetModel.CellRange c = new SpreadsheetModel.CellRange();
            // The reply's end indices are exclusive and the grid's are inclusive, hence the -1; a
            // cell with col_start 0 and col_end 2 covers columns 0 and 1.
            c.start_col = block.col_start;
            c.end_col = block.col_end - 1;
            c.start_row = block.row_start;
            c.end_row = block.row_end - 1;
            c.Text = block.words;
            grid.cells.Add(c);
        }
        string result = WrapWithTemplate(TableCellHelper.BuildCellText(grid));
        return result;
    }

    //解析表单结果
    public static SpreadsheetModel.SheetGrid ParseFormTable(string formResult)
    {
        // Form cells list every row and column they occupy, numbered from 1. The grid size is the
        // last row and column numbers of the last body cell, taken without the -1 that the cells
        // get.
        BaiduFormReply.OcrPage page = JsonConvert.DeserializeObject<BaiduFormReply.OcrPage>(formResult);
        SpreadsheetModel.SheetGrid zzb = new SpreadsheetModel.SheetGrid();
        int bodyCount = page.forms[0].body.Count;
        int colCount = page.forms[0].body[bodyCount - 1].column.Count;
        int rowCount = page.forms[0].body[bodyCount - 1].Rows.Count;
        zzb.maxcol = page.forms[0].body[bodyCount - 1].column[colCount - 1];
        zzb.maxrow = page.forms[0].body[bodyCount - 1].Rows[rowCount - 1];
        zzb.cells = new List<SpreadsheetModel.CellRange>();
        for (int i = 0; i < page.forms[0].body.Count; i++)
        {
            BaiduFormReply.FormCell item = page.forms[0].body[i];
            SpreadsheetModel.CellRange c = new SpreadsheetModel.CellRange();
            int cols = page.forms[0].body[i].column.Count;
            int rows = page.forms[0].body[i].Rows.Count;
            // Start and end come from the first and last list entries, shifted to zero-based; Rows
            // [2,3] with column [1] give rows 1 to 2 and column 0. A cell with an empty list
            // throws.
            int begin_row = page.forms[0].body[i].Rows[0] - 1;
            int end_row = page.forms[0].body[i].Rows[rows - 1] - 1;
            int begin_col = page.forms[0].body[i].column[0] - 1;
            int end_col = page.forms[0].body[i].column[cols - 1] - 1;
            c.start_col = begin_col;
            c.end_col = end_col;
            c.start_row = begin_row;
            c.end_row = end_row;
            c.Text = item.Word;
            zzb.cells.Add(c);
        }
        // Cells are reordered by TableCellHelper.SortCells before returning, whereas
        // ParseTableResult keeps the reply's order.
        SpreadsheetModel.SheetGrid sorted = TableCellHelper.SortCells(zzb);
        return sorted;
    }

    #endregion
}
