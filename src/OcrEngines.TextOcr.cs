/*
 * Sends images to several remote OCR services and to one local recognizer, and turns each reply
 * into a list of text blocks with four corner points. The text methods share one pipeline: load
 * the config, choose built-in or user-supplied keys, encode the image, sign and send the request,
 * deserialize the reply, then build blocks. The static JSON, plain and CSV result slots are
 * written before the requested form is read back, so every call overwrites what the previous call
 * stored. Helpers below handle box-string parsing, multipart upload, hashing, plain HTTP calls and
 * image padding, scaling and inversion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using VelnoVel;

public static partial class OcrEngines
{
    #region 文字OCR

    /// <summary>
    /// Encodes the image as JPEG base64 and signs it with an MD5 over appid, pid, salt, the image
    /// prefix and the secret key. Posts the form to the service and fills ocrResults from the
    /// reply's frame corners. Returns the JSON, plain or CSV rendering according to resultType.
    /// </summary>
    public static string RecognizeSogouText(Image img, string lang, string resultType, out List<TextBlock> ocrResults)
    {
        ocrResults = null;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();

        byte[] imageBytes = ImageToJpegBytes(img);
        string imageBase64 = Convert.ToBase64String(imageBytes);
        string appid = string.Empty;
        string secret_key = string.Empty;
        string salt = string.Empty;
        string sign = string.Empty;
        string signImage = imageBase64;
        string pid = StringTable.ays(1503834016);

        //签名只取图片编码的前1024个字符
        if (imageBase64.Length > 1024)
        {
            // Only the signature uses the prefix; the request body still carries the whole image.
            // For example, a 5000-character base64 string is signed over its first 1024
            // characters.
            signImage = imageBase64.Substring(0, 1024);
        }

        string builtInMarker = string.Empty;
        bool useBuiltIn = false;
        // When the configured interface matches this table entry, the built-in key pair is used
        // and builtInMarker is set; otherwise the user's keys from the config are used.
        if (config.Interface.TxtOCR == StringTable.ays(1503796185))
        {
            useBuiltIn = true;
            builtInMarker = StringTable.ays(1503833609);
            appid = ApiKeys.jdo;
            secret_key = ApiKeys.jdq;
        }
        else
        {
            appid = config.CustomKey.TxtOCR.sougouAppid;
            secret_key = config.CustomKey.TxtOCR.sougouKey;
        }

        // The salt is the current Unix time in seconds. It must be the same value that goes into
        // the body below, or the signature will not match.
        salt = GetUnixTimeSeconds().ToString();
        sign = ComputeMd5Hex2(appid + pid + salt + signImage + secret_key);

        HttpClientHelper http = new HttpClientHelper();
        RequestOptions item = new RequestOptions();
        item.SetUrl(StringTable.ays(1503834035));
        item.SetUserAgent(StringTable.ays(1503789932));
        item.SetReferer(StringTable.ays(1503799052));
        // The body is built by concatenation. Only the image is URL-encoded; pid, appid, salt,
        // lang and sign are inserted as they are.
        item.SetContent(StringTable.ays(1503834081) + pid + StringTable.ays(1503834096) + appid + StringTable.ays(1503834060) + salt + StringTable.ays(1503834073) + lang + StringTable.ays(1503834070) + HttpUtility.UrlEncode(imageBase64) + StringTable.ays(1503801991) + sign);
        item.SetMode(RequestBodyKind.Text);
        item.SetKeepAlive(true);
        item.SetCachePolicy(ResponseFormat.Text);
        item.SetRequestEncoding(Encoding.UTF8);

        // useBuiltIn is passed to Send, so requests made with built-in keys are sent differently
        // from those made with custom keys.
        string json = http.Send(item, useBuiltIn, false).GetHtml();
        SougouApiReply.OcrResponse root = JsonConvert.DeserializeObject<SougouApiReply.OcrResponse>(json);

        // This check comes before the try, so the worker starts on success == 1 even if building
        // the blocks below then fails.
        if (root.success == 1 && builtInMarker == StringTable.ays(1503833609))
        {
            StartWorker(StringTable.ays(1503825956), 0);
        }

        try
        {
            List<TextBlock> blocks = new List<TextBlock>();
            // Each result entry carries a four-element frame of corner strings. A missing entry or
            // a short frame throws inside the try and ends in the logged failure path.
            for (int i = 0; i < root.result.Count; i++)
            {
                TextBlock block = new TextBlock();
                block.SetText(root.result[i].content.Trim());
                List<string> frame = root.result[i].frame;
                // Corners go to SetLeftTop, SetRightTop, SetRightBottom and SetLeftBottom in the order
                // frame[0] to frame[3]. The other paths below fill them in the same order.
                block.SetLeftTop(ParsePoint(frame[0]));
                block.SetRightTop(ParsePoint(frame[1]));
                block.SetRightBottom(ParsePoint(frame[2]));
                block.SetLeftBottom(ParsePoint(frame[3]));
                blocks.Add(block);
            }

            ocrResults = blocks;
            SetJsonResult(OcrTextFormatter.FormatOcrLines(blocks));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(blocks, 0));
            // The CSV form is the JSON form with two table strings removed; it is derived from the
            // slot just written, so it must come after SetJsonResult.
            SetCsvResult(GetJsonResult().Replace(StringTable.ays(1503809730), string.Empty).Replace(StringTable.ays(1503809754), string.Empty));

            // Starts from the JSON form, so a resultType that matches none of the three entries
            // still returns JSON.
            string result = GetJsonResult();
            if (resultType == StringTable.ays(1503796127))
            {
                result = GetJsonResult();
            }
            else if (resultType == StringTable.ays(1503790808))
            {
                result = GetPlainResult();
            }
            else if (resultType == StringTable.ays(1503790886))
            {
                result = GetCsvResult();
            }
            return result;
        }
        catch (Exception)
        {
            // Any parse or indexing failure writes the raw reply to the log under the interface
            // name, then throws ArgumentNullException. In that case ocrResults stays null.
            LogWriter.WriteLog(config.Interface.TxtOCR + StringTable.ays(1503820803), json);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Builds a signed form request from a parameter dictionary, sends it, and flattens every line
    /// of every region into one block list. The worker is started only after the reply parses and
    /// its errorCode matches the success entry.
    /// </summary>
    public static string RecognizeYoudaoText(Image img, string lang, string resultType, out List<TextBlock> ocrResults)
    {
        string appKey = string.Empty;
        string appSecret = string.Empty;
        string builtInMarker = string.Empty;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();

        if (config.Interface.TxtOCR == StringTable.ays(1503796221))
        {
            builtInMarker = StringTable.ays(1503833609);
            appKey = ApiKeys.jdt;
            appSecret = ApiKeys.jdu;
        }
        else
        {
            appKey = config.CustomKey.TxtOCR.youdaoAppid;
            appSecret = config.CustomKey.TxtOCR.youdaoKey;
        }

        var parameters = new Dictionary<string, string>();
        string url = StringTable.ays(1503833827);
        byte[] imageBytes = ImageToJpegBytes(img);
        string imageBase64 = Convert.ToBase64String(imageBytes);

        DateTime now = DateTime.Now;
        now = now.ToLocalTime();
        // The salt is the millisecond part of the current time, a value from 0 to 999.
        string salt = now.Millisecond.ToString();
        string docType = StringTable.ays(1503816737);

        parameters.Add(StringTable.ays(1503833815), StringTable.ays(1503833819));
        parameters.Add(StringTable.ays(1503833912), docType);
        parameters.Add(StringTable.ays(1503833864), lang);
        parameters.Add(StringTable.ays(1503833176), StringTable.ays(1503833174));
        parameters.Add(StringTable.ays(1503833249), StringTable.ays(1503833264));
        // The form value is URL-encoded here, while the signature below is computed from the raw
        // base64 string.
        parameters.Add(StringTable.ays(1503833863), HttpUtility.UrlEncode(imageBase64));

        //获取10位的时间戳字符串（秒）
        TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        long millis = (long)span.TotalMilliseconds;
        // Whole seconds since the Unix epoch; for example, 12,345,678 ms gives "12345".
        string curtime = Convert.ToString(millis / 1000L);
        parameters.Add(StringTable.ays(1503833217), curtime);

        // The signature order is appKey, truncated image, salt, curtime, appSecret, and SHA-256 is
        // hashed over that string. The salt and curtime that go into it are the same values sent
        // in the form.
        string signSource = appKey + TranslationService.TruncateForSign(imageBase64) + salt + curtime + appSecret;
        string sign = ComputeHexHash(signSource, new SHA256CryptoServiceProvider());
        parameters.Add(StringTable.ays(1503833247), appKey);
        parameters.Add(StringTable.ays(1503833324), salt);
        parameters.Add(StringTable.ays(1503801837), sign);

        var sb = new StringBuilder();
        var i = 0;
        // Pairs are joined with '&' in the dictionary's enumeration order, each one formatted by a
        // table pattern from its key and value.
        foreach (var p in parameters)
        {
            if (i > 0)
            {
                sb.Append('&');
            }
            sb.AppendFormat(StringTable.ays(1503833319), p.Key, p.Value);
            i++;
        }

        HttpClientHelper http = new HttpClientHelper();
        RequestOptions item = new RequestOptions();
        item.SetUrl(url);
        item.SetUserAgent(StringTable.ays(1503789932));
        item.SetReferer(StringTable.ays(1503799052));
        item.SetContent(sb.ToString());
        item.SetMode(RequestBodyKind.Text);
        item.SetKeepAlive(true);
        item.SetCachePolicy(ResponseFormat.Text);

        // Unlike the other signed requests, this call always passes false for the built-in flag.
        string json = http.Send(item, false, false).GetHtml();

        try
        {
            List<TextBlock> blocks = new List<TextBlock>();
            OcrResponseModels.OcrResponse root = JsonConvert.DeserializeObject<OcrResponseModels.OcrResponse>(json);

            // Regions and their lines are flattened in reading order into one list, so region
            // boundaries are not kept.
            for (int r = 0; r < root.Result.regions.Count; r++)
            {
                for (int l = 0; l < root.Result.regions[r].lines.Count; l++)
                {
                    var line = root.Result.regions[r].lines[l];
                    TextBlock block = new TextBlock();
                    block.SetText(line.text.Trim());
                    // boundingBox is a comma-separated string of eight numbers, read as four x,y
                    // pairs by the Parse* helpers.
                    block.SetLeftTop(ParseTopLeft(line.boundingBox));
                    block.SetRightTop(ParseTopRight(line.boundingBox));
                    block.SetRightBottom(ParseBottomRight(line.boundingBox));
                    block.SetLeftBottom(ParseBottomLeft(line.boundingBox));
                    blocks.Add(block);
                }
            }

            ocrResults = blocks;
            SetJsonResult(OcrTextFormatter.FormatOcrLines(blocks));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(blocks, 0));
            SetCsvResult(GetJsonResult().Replace(StringTable.ays(1503809730), string.Empty).Replace(StringTable.ays(1503809754), string.Empty));

            string result = GetJsonResult();
            if (resultType == StringTable.ays(1503796127))
            {
                result = GetJsonResult();
            }
            else if (resultType == StringTable.ays(1503790808))
            {
                result = GetPlainResult();
            }
            else if (resultType == StringTable.ays(1503790886))
            {
                result = GetCsvResult();
            }

            // Placed after the blocks are built, so a reply that fails to parse never reaches this
            // check.
            if (root.errorCode == StringTable.ays(1503794150) && builtInMarker == StringTable.ays(1503833609))
            {
                StartWorker(StringTable.ays(1503825975), 0);
            }
            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(config.Interface.TxtOCR + StringTable.ays(1503820803), json);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Small images are padded with white before upload, and the pad is subtracted from every
    /// returned coordinate so that boxes match the caller's image.
    /// </summary>
    public static string RecognizeBaiduText(Image img, string lang, string resultType, out List<TextBlock> ocrResults)
    {
        int padX = 40;
        int padY = 150;
        // For example, an image 200 pixels tall becomes (width + 80) by 500 pixels. A region at
        // Left 100, Top 160 then maps back to (60, 10). At 250 pixels or taller, no padding is
        // added and both offsets are zero.
        if (img.Height < 250)
        {
            img = PadWithWhite((Bitmap)img, padX, padY);
        }
        else
        {
            padX = 0;
            padY = 0;
        }

        ocrResults = null;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // Unlike the signed services, this path sends PNG bytes, wrapped between two table
        // fragments.
        byte[] imageBytes = NetUtil.ImageToPngCopy(img);
        string payload = StringTable.ays(1503826359) + Convert.ToBase64String(imageBytes) + StringTable.ays(1503832987);
        string json = PostApiRequest(StringTable.ays(1503826429), payload);

        try
        {
            BaiduRegionReply.OcrResponse root = JsonConvert.DeserializeObject<BaiduRegionReply.OcrResponse>(json);
            List<TextBlock> blocks = new List<TextBlock>();
            for (int i = 0; i < root.result.regions.Count; i++)
            {
                string text = root.result.regions[i].Text;
                TextBlock block = new TextBlock();
                block.SetText(text);
                BaiduRegionReply.BoundingBox rect = root.result.regions[i].Rect;
                // Rect has only left, top, right and bottom, so the four corners are built as an
                // axis-aligned rectangle.
                block.SetLeftTop(new Point(rect.Left - padX, rect.Top - padY));
                block.SetRightTop(new Point(rect.right - padX, rect.Top - padY));
                block.SetRightBottom(new Point(rect.right - padX, rect.bottom - padY));
                block.SetLeftBottom(new Point(rect.Left - padX, rect.bottom - padY));
                blocks.Add(block);
            }

            ocrResults = blocks;
            SetJsonResult(OcrTextFormatter.FormatOcrLines(blocks));
            SetPlainResult(OcrTextFormatter.FormatTextWithPadding(blocks, 0));
            SetCsvResult(GetJsonResult().Replace(StringTable.ays(1503809730), string.Empty).Replace(StringTable.ays(1503809754), string.Empty));

            string result = GetJsonResult();
            if (resultType == StringTable.ays(1503796127))
            {
                result = GetJsonResult();
            }
            else if (resultType == StringTable.ays(1503790808))
            {
                result = GetPlainResult();
            }
            else if (resultType == StringTable.ays(1503790886))
            {
                result = GetCsvResult();
            }
            return result;
        }
        catch (Exception)
        {
            LogWriter.WriteLog(config.Interface.TxtOCR + StringTable.ays(1503820803), json);
            throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Same upload as RecognizeBaiduText but to a different table endpoint, with no padding. It
    /// returns serialized BlockList JSON instead of filling the result slots; lang is not sent.
    /// </summary>
    public static string RecognizeRegionsJson(Image img, string lang)
    {
        byte[] imageBytes = NetUtil.ImageToPngCopy(img);
        string payload = StringTable.ays(1503826359) + Convert.ToBase64String(imageBytes) + StringTable.ays(1503832987);
        string json = PostApiRequest(StringTable.ays(1503826390), payload);
        BaiduRegionReply.OcrResponse root = JsonConvert.DeserializeObject<BaiduRegionReply.OcrResponse>(json);

        BlockListModels.BlockList result = new BlockListModels.BlockList();
        result.result = new List<BlockListModels.TextBlock>();
        // Marks every block as carrying coordinates, since each one gets all four corners below.
        result.isHasLocation = true;

        for (int i = 0; i < root.result.regions.Count; i++)
        {
            string text = root.result.regions[i].Text.Trim();
            BlockListModels.TextBlock block = new BlockListModels.TextBlock();
            block.Text = text;
            BaiduRegionReply.BoundingBox rect = root.result.regions[i].Rect;
            block.TopLeft = new Point(rect.Left, rect.Top);
            block.TopRight = new Point(rect.right, rect.Top);
            block.BottomRight = new Point(rect.right, rect.bottom);
            block.BottomLeft = new Point(rect.Left, rect.bottom);
            result.result.Add(block);
        }

        return JsonConvert.SerializeObject(result);
    }

    /// <summary>
    /// Runs the local OcrTextExtractor and returns serialized BlockList JSON. Images under 100
    /// pixels tall are padded by 20 and 40 pixels per side first, and those offsets are removed
    /// from each returned box.
    /// </summary>
    public static string RecognizeAsyncJson(Image img, string lang, string resultType, out List<TextBlock> ocrResults)
    {
        int padX = 20;
        int padY = 40;
        if (img.Height < 100)
        {
            img = PadWithWhite((Bitmap)img, padX, padY);
        }
        else
        {
            padX = 0;
            padY = 0;
        }

        ocrResults = null;
        OcrTextExtractor extractor = new OcrTextExtractor();
        Task<string> task = extractor.RecognizeImageAsync(img);
        // Reading Result blocks the calling thread until the recognizer finishes; an exception
        // inside the task surfaces here wrapped in an AggregateException.
        string json = task.Result;

        BlockListModels.BlockList result = new BlockListModels.BlockList();
        result.result = new List<BlockListModels.TextBlock>();
        result.isHasLocation = true;

        WindowsOcrReport root = JsonConvert.DeserializeObject<WindowsOcrReport>(json);
        for (int i = 0; i < root.Result.Count; i++)
        {
            BlockListModels.TextBlock block = new BlockListModels.TextBlock();
            // Shifts the reply's quad in place by the negative pad. For example, a corner at (25,
            // 45) on a padded image becomes (5, 5).
            ShiftQuad(root.Result[i].text_box_position, -padX, -padY);
            block.Text = root.Result[i].text;
            block.TopLeft = root.Result[i].text_box_position.TopLeft;
            block.TopRight = root.Result[i].text_box_position.TopRight;
            block.BottomRight = root.Result[i].text_box_position.BottomRight;
            block.BottomLeft = root.Result[i].text_box_position.BottomLeft;
            result.result.Add(block);
        }

        return JsonConvert.SerializeObject(result);
    }

    #endregion

    #region 公式OCR

    /// <summary>
    /// Sends a signed form request like RecognizeYoudaoText, using the math keys and a different
    /// table value for the first parameter. It then joins the pieces of the first region into one
    /// string, with a table separator after each line.
    /// </summary>
    public static string RecognizeMathText(Image img)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        var parameters = new Dictionary<string, string>();
        string url = StringTable.ays(1503825946);
        byte[] imageBytes = ImageToJpegBytes(img);
        string imageBase64 = Convert.ToBase64String(imageBytes);

        string appid = config.CustomKey.MathOCR.youdaoAppid;
        string secret_key = config.CustomKey.MathOCR.youdaoKey;
        string builtInMarker = string.Empty;
        bool useBuiltIn = false;

        // The choice of keys is keyed on the MathOCR interface setting, not on TxtOCR. Choosing
        // the built-in keys also sets the flag passed to Send.
        if (config.Interface.MathOCR == StringTable.ays(1503796221))
        {
            useBuiltIn = true;
            builtInMarker = StringTable.ays(1503833609);
            appid = ApiKeys.jdz;
            secret_key = ApiKeys.jea;
        }
        else
        {
            appid = config.CustomKey.MathOCR.youdaoAppid;
            secret_key = config.CustomKey.MathOCR.youdaoKey;
        }

        // The salt and curtime must be the same values used in signSource below; the signature is
        // rebuilt in the same order as in RecognizeYoudaoText.
        string salt = DateTime.Now.Millisecond.ToString();
        string docType = StringTable.ays(1503816737);
        parameters.Add(StringTable.ays(1503833815), StringTable.ays(1503826039));
        parameters.Add(StringTable.ays(1503833912), docType);
        parameters.Add(StringTable.ays(1503833176), StringTable.ays(1503833174));
        parameters.Add(StringTable.ays(1503833249), StringTable.ays(1503833264));
        parameters.Add(StringTable.ays(1503833863), HttpUtility.UrlEncode(imageBase64));

        //获取10位的时间戳字符串（秒）
        TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        long millis = (long)span.TotalMilliseconds;
        string curtime = Convert.ToString(millis / 1000L);
        parameters.Add(StringTable.ays(1503833217), curtime);

        string signSource = appid + TranslationService.TruncateForSign(imageBase64) + salt + curtime + secret_key;
        string sign = ComputeHexHash(signSource, new SHA256CryptoServiceProvider());
        parameters.Add(StringTable.ays(1503833247), appid);
        parameters.Add(StringTable.ays(1503833324), salt);
        parameters.Add(StringTable.ays(1503801837), sign);

        var sb = new StringBuilder();
        var i = 0;
        foreach (var p in parameters)
        {
            if (i > 0)
            {
                sb.Append('&');
            }
            sb.AppendFormat(StringTable.ays(1503833319), p.Key, p.Value);
            i++;
        }

        HttpClientHelper http = new HttpClientHelper();
        RequestOptions item = new RequestOptions();
        item.SetUrl(url);
        item.SetUserAgent(StringTable.ays(1503789932));
        item.SetReferer(StringTable.ays(1503799052));
        item.SetContent(sb.ToString());
        item.SetMode(RequestBodyKind.Text);
        item.SetKeepAlive(true);
        item.SetCachePolicy(ResponseFormat.Text);

        string json = http.Send(item, useBuiltIn, false).GetHtml();
        FormulaReply.BaiduOcrResponse root = JsonConvert.DeserializeObject<FormulaReply.BaiduOcrResponse>(json);

        // errorCode is converted to an integer; 0 with built-in keys starts the worker. This check
        // runs before the lines are read.
        if (ShellExtensions.ToInt32(root.errorCode) == 0 && builtInMarker == StringTable.ays(1503833609))
        {
            StartWorker(StringTable.ays(1503825987), 0);
        }

        string previewHtml = string.Empty;
        // Only regions[0] is read, so an empty regions list throws here; this method has no try or
        // log path.
        for (int jj = 0; jj < root.Result.regions[0].lines.Count; jj++)
        {
            for (int kk = 0; kk < root.Result.regions[0].lines[jj].Count; kk++)
            {
                var tmp = root.Result.regions[0].lines[jj][kk];
                string type = tmp.type;

                // Pieces of this type are appended with the same two table strings removed that
                // the CSV form strips.
                if (type == StringTable.ays(1503826006))
                {
                    previewHtml += tmp.text.Replace(StringTable.ays(1503809730), string.Empty).Replace(StringTable.ays(1503809754), string.Empty);
                }
                else if (type == StringTable.ays(1503826081))
                {
                    // Pieces of the other recognized type pass through RemoveMarkers and are
                    // wrapped on both sides by one table delimiter. Pieces of any other type are
                    // skipped.
                    previewHtml = previewHtml + StringTable.ays(1503826111) + RemoveMarkers(tmp.text) + StringTable.ays(1503826111);
                }
            }
            // The separator is added after every line, including the last, so non-empty output
            // ends with it.
            previewHtml += StringTable.ays(1503817065);
        }

        return previewHtml;
    }

    #endregion

    #region 坐标解析

    /// <summary>
    /// The four Parse* helpers split the same eight-number string and each takes one pair. For
    /// example, "10,20,30,20,30,40,10,40" gives TopLeft (10,20), TopRight (30,20), BottomRight
    /// (30,40) and BottomLeft (10,40). Fewer than eight parts throws IndexOutOfRangeException, and
    /// non-integers throw FormatException.
    /// </summary>
    public static Point ParseTopLeft(string box)
    {
        string[] parts = box.Split(new char[] { ',' });
        return new Point(int.Parse(parts[0].Trim()), int.Parse(parts[1].Trim()));
    }

    public static Point ParseTopRight(string box)
    {
        string[] parts = box.Split(new char[] { ',' });
        return new Point(int.Parse(parts[2].Trim()), int.Parse(parts[3].Trim()));
    }

    public static Point ParseBottomRight(string box)
    {
        string[] parts = box.Split(new char[] { ',' });
        return new Point(int.Parse(parts[4].Trim()), int.Parse(parts[5].Trim()));
    }

    public static Point ParseBottomLeft(string box)
    {
        string[] parts = box.Split(new char[] { ',' });
        return new Point(int.Parse(parts[6].Trim()), int.Parse(parts[7].Trim()));
    }

    #endregion

    #region 图片上传

    /// <summary>
    /// Builds a multipart body by hand from a header, the raw JPEG bytes and a footer, posts it,
    /// and returns the Url field of the JSON reply.
    /// </summary>
    public static string RequestImageUrl(Image img, string fileName)
    {
        string boundary = StringTable.ays(1503832285);
        byte[] imageBytes = ImageToJpegBytes(img);
        string header = boundary + StringTable.ays(1503826103) + fileName + StringTable.ays(1503826121);
        string footer = StringTable.ays(1503817065) + boundary + StringTable.ays(1503832481);
        byte[] headerBytes = Encoding.ASCII.GetBytes(header);
        byte[] footerBytes = Encoding.ASCII.GetBytes(footer);
        // The header and footer are ASCII-encoded, so fileName must be ASCII to pass through
        // unchanged.
        byte[] body = ConcatByteArrays(headerBytes, imageBytes, footerBytes);

        HttpClientHelper http = new HttpClientHelper();
        RequestOptions item = new RequestOptions();
        item.SetUrl(StringTable.ays(1503826210));
        item.SetUserAgent(StringTable.ays(1503789932));
        item.SetCacheKey(StringTable.ays(1503826177));
        // The referer value is the table prefix plus the boundary without its first two
        // characters.
        item.SetReferer(StringTable.ays(1503832466) + boundary.Substring(2));
        item.SetData(body);
        item.SetMode(RequestBodyKind.Bytes);
        item.SetCachePolicy(ResponseFormat.Text);
        item.SetRequestEncoding(Encoding.UTF8);

        string json = http.Send(item, false, false).GetHtml();
        UploadModels.UploadResponse response = JsonConvert.DeserializeObject<UploadModels.UploadResponse>(json);
        // A reply without Data throws NullReferenceException here; nothing is caught.
        return response.Data.Url;
    }

    #endregion

    #region 通用类

    /// <summary>
    /// Returns null for null input; otherwise it hashes the UTF-8 bytes and appends each of the 16
    /// hash bytes using a table format string.
    /// </summary>
    public static string ComputeMd5Hex2(string text)
    {
        if (text == null)
        {
            return null;
        }

        MD5 md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString(StringTable.ays(1503801965)));
        }
        return sb.ToString();
    }

    /// <summary>
    /// Sends a simple request and reads the whole body as UTF-8.
    /// </summary>
    public static string FetchUrlText(string url)
    {
        string result = string.Empty;
        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
        request.Method = StringTable.ays(1503801699);
        request.ContentType = StringTable.ays(1503799052);
        try
        {
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    result = reader.ReadToEnd();
                    reader.Close();
                    response.Close();
                }
            }
            request.Abort();
        }
        catch
        {
            // Any failure, including a non-success HTTP status that GetResponse throws on, yields
            // an empty string instead of an exception.
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// 发送post请求
    /// </summary>
    /// <param name="url"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public static string PostApiRequest(string url, string param)
    {
        // These ServicePointManager settings are process-wide, so they also apply to every later
        // request in the process, not just this one.
        System.Net.ServicePointManager.Expect100Continue = true;
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                                                        | System.Net.SecurityProtocolType.Tls11
                                                        | System.Net.SecurityProtocolType.Tls12;

        HttpClientHelper http = new HttpClientHelper();
        RequestOptions item = new RequestOptions();
        item.SetUrl(url);
        item.SetUserAgent(StringTable.ays(1503789932));
        item.SetCacheKey(StringTable.ays(1503826177));
        item.SetReferer(StringTable.ays(1503826440));
        item.SetContent(param);
        item.SetMode(RequestBodyKind.Text);
        item.SetCachePolicy(ResponseFormat.Text);
        // The proxy is explicitly set to null before sending.
        item.SetProxy(null);
        item.SetRequestEncoding(Encoding.UTF8);

        return http.Send(item, false, false).GetHtml();
    }

    #endregion

    #region 图片处理

    /// <summary>
    /// Finds the single most common color in 24 buckets and inverts the bitmap when its Rec. 709
    /// luminance is below 168. This turns light-on-dark images into dark-on-light ones.
    /// </summary>
    public static Image InvertIfDark(Image img)
    {
        List<ImageTools.ColorCount> colors = ImageTools.GetDominantColors((Bitmap)img, 1, 24);
        Color dominant = ImageTools.ColorFromInt(colors[0].ColorValue);
        // For example, a mid-gray background of (128,128,128) gives 128, which is below 168, so
        // the image is inverted; a white background gives 255 and is returned unchanged.
        double luminance = 0.2126 * dominant.R + 0.7152 * dominant.G + 0.0722 * dominant.B;

        //背景偏暗时反色
        if (luminance < 168d)
        {
            img = ImageTools.InvertColors((Bitmap)img);
        }
        return img;
    }

    /// <summary>
    /// Converts the POST reply from ToDataUrl into indented TableModels JSON, tolerating null
    /// levels at each step. A region with no Rect is still added, with its text but no CellGroups.
    /// </summary>
    public static string ToPolygonJson(Image img)
    {
        string json = ToDataUrl(img);
        BaiduRegionReply.OcrResponse root = JsonConvert.DeserializeObject<BaiduRegionReply.OcrResponse>(json);
        TableModels.BlockResult result = new TableModels.BlockResult();

        if (root?.result?.regions != null)
        {
            foreach (BaiduRegionReply.OcrRegion region in root.result.regions)
            {
                TableModels.OcrItem item = new TableModels.OcrItem();
                item.BlockText = region.Text?.Trim() ?? string.Empty;
                // The corners are listed clockwise from the top-left as [x, y] pairs.
                if (region.Rect != null)
                {
                    int left = region.Rect.Left;
                    int right = region.Rect.right;
                    int top = region.Rect.Top;
                    int bottom = region.Rect.bottom;

                    List<List<int>> points = new List<List<int>>();
                    points.Add(new List<int> { left, top });
                    points.Add(new List<int> { right, top });
                    points.Add(new List<int> { right, bottom });
                    points.Add(new List<int> { left, bottom });
                    item.CellGroups = points;
                }
                result.Blocks.Add(item);
            }
        }

        return JsonConvert.SerializeObject(result, Formatting.Indented);
    }

    /// <summary>
    /// In spite of its name, this returns the raw reply body of the POST, not a data URL. It
    /// inverts dark images first and uses a different closing payload fragment than
    /// RecognizeBaiduText.
    /// </summary>
    public static string ToDataUrl(Image img)
    {
        img = InvertIfDark(img);
        byte[] imageBytes = NetUtil.ImageToPngCopy(img);
        string payload = StringTable.ays(1503826359) + Convert.ToBase64String(imageBytes) + StringTable.ays(1503826414);
        return PostApiRequest(StringTable.ays(1503826429), payload);
    }

    /// <summary>
    /// Reads the eight-integer bbox of each line from RecognizeTableText, in the same corner order
    /// as the Parse* helpers, and hands the blocks and the image to PaddleOcr.ConvertLayoutJson.
    /// </summary>
    public static string BuildTextRegions(Image img)
    {
        string json = RecognizeTableText(img);
        RawOcrModel.LineResult root = JsonConvert.DeserializeObject<RawOcrModel.LineResult>(json);
        List<BlockListModels.TextBlock> blocks = new List<BlockListModels.TextBlock>();

        for (int i = 0; i < root.lines.Count; i++)
        {
            RawOcrModel.LineItem line = root.lines[i];
            BlockListModels.TextBlock block = new BlockListModels.TextBlock();
            block.Text = line.text;
            block.TopLeft = new Point(line.bbox[0], line.bbox[1]);
            block.TopRight = new Point(line.bbox[2], line.bbox[3]);
            block.BottomRight = new Point(line.bbox[4], line.bbox[5]);
            block.BottomLeft = new Point(line.bbox[6], line.bbox[7]);
            blocks.Add(block);
        }

        return PaddleOcr.ConvertLayoutJson(blocks, img);
    }

    /// <summary>
    /// Draws the bitmap onto a white canvas enlarged by padX on the left and right and by padY on
    /// the top and bottom. Callers must subtract the same offsets from any coordinates found on the
    /// result.
    /// </summary>
    private static Bitmap PadWithWhite(Bitmap bmp, int padX, int padY)
    {
        int width = bmp.Width + padX * 2;
        int height = bmp.Height + padY * 2;
        Bitmap canvas = new Bitmap(width, height);
        Graphics g = Graphics.FromImage(canvas);
        g.FillRectangle(Brushes.White, 0, 0, canvas.Width, canvas.Height);
        g.DrawImage(bmp, padX, padY, bmp.Width, bmp.Height);
        g.Save();
        g.Dispose();
        // The returned image is a fresh copy of the canvas.
        return new Bitmap(canvas);
    }

    /// <summary>
    /// Moves all four corners of a box by (dx, dy), e.g. from a padded image back to the original.
    /// </summary>
    private static void ShiftQuad(TextQuad quad, int dx, int dy)
    {
        quad.TopLeft = new Point(quad.TopLeft.X + dx, quad.TopLeft.Y + dy);
        quad.TopRight = new Point(quad.TopRight.X + dx, quad.TopRight.Y + dy);
        quad.BottomRight = new Point(quad.BottomRight.X + dx, quad.BottomRight.Y + dy);
        quad.BottomLeft = new Point(quad.BottomLeft.X + dx, quad.BottomLeft.Y + dy);
    }

    #region 图片的base64编码
    /// <summary>
    /// 读取图片，并转为base64编码
    /// </summary>
    public static string EncodeToBase64Png(Image img)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            byte[] buffer = ms.ToArray();
            return Convert.ToBase64String(buffer);
        }
    }
    #endregion

    /// <summary>
    /// Resizes by independent factors onto a white background, with sizes truncated toward zero.
    /// For example, 2.5 × 3 gives a width of 7. A size of zero makes the Bitmap constructor throw,
    /// and the method then returns null.
    /// </summary>
    public static Image ScaleImage(Image img, float scaleX, float scaleY)
    {
        int width = (int)(scaleX * img.Width);
        int height = (int)(scaleY * img.Height);
        try
        {
            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            g.DrawImage(img, 0, 0, width, height);
            // The input image is disposed on success, so callers must use only the returned bitmap
            // from then on.
            img.Dispose();
            return bmp;
        }
        catch (Exception)
        {
            // On failure, null is returned, and the input is not disposed if the failure happened
            // before the line above.
            return null;
        }
    }

    #endregion
}
