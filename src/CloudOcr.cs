/*
 * Sends an image to a remote OCR service and flattens the JSON reply into plain text. The image is
 * encoded as PNG and then base64, prefixed, and URL-encoded into the request body, using the URL,
 * method and content type taken from StringTable. The reply is read in an encoding named by
 * StringTable, deserialized into CloudOcrModels.CloudOcrResponse, and its lines are walked to
 * build the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;

internal sealed class CloudOcr
{
    public CloudOcr()
    {
    }
    public static string RecognizeTextCloud(Image image)
    {
        string type;
        int i, j;
        string strResult = string.Empty;
        byte[] imagedata = NetUtil.ImageToPngCopy(image);
        string dataString = StringTable.ays(1503801958) + Convert.ToBase64String(imagedata);
        // URL-encoding is applied after base64, so base64's '+' and '/' survive form decoding
        // instead of turning into spaces or separators.
        string httpContent = StringTable.ays(1503876367) + HttpUtility.UrlEncode(dataString);

        byte[] data = Encoding.UTF8.GetBytes(httpContent);
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(StringTable.ays(1503876382));
        // The 8000 ms limit covers both GetRequestStream and GetResponse. A timeout throws
        // WebException, which is not caught here and reaches the caller.
        request.Timeout = 8000;
        request.Method = StringTable.ays(1503801699);
        request.ContentType = StringTable.ays(1503801726);
        Stream reqstream = request.GetRequestStream();
        try
        {
            reqstream.Write(data, 0, data.Length);
        }
        finally
        {
            if (reqstream != null) ((IDisposable)reqstream).Dispose();
        }
        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
        Stream answer = response.GetResponseStream();
        var json = new StreamReader(answer, Encoding.GetEncoding(StringTable.ays(1503809098))).ReadToEnd();
        answer.Close();
        // If the reply carries no lines array, lines stays null and the loop below throws
        // NullReferenceException.
        var kcProVm = Newtonsoft.Json.JsonConvert.DeserializeObject<CloudOcrModels.CloudOcrResponse>(json);
        strResult =
            string.Empty;
        // Each outer list is one line. Words of the first matched type have two substrings
        // removed, words of the second are wrapped in the same marker on both sides, and any other
        // type is dropped. A separator is appended after every line, including the last, and an
        // empty lines list returns an empty string.
        for (i = 0; i < kcProVm.lines.Count; i++)
        {

            for (j = 0; j < kcProVm.lines[i].Count; j++)
            {
                type = kcProVm.lines[i][j].type;
                if (type == StringTable.ays(1503826006))
                    strResult += kcProVm.lines[i][j].text.Replace(StringTable.ays(1503809730), string.Empty).Replace(StringTable.ays(1503809754), string.Empty);
                else if (type == StringTable.ays(1503826081))
                    strResult += StringTable.ays(1503826111) + kcProVm.lines[i][j].text + StringTable.ays(1503826111);
            }

            strResult += StringTable.ays(1503817065);

        }

        return strResult;
    }


    /// <summary>
    /// Only lines and each word's text and type are read. boundingBox, orientation, angle and
    /// errorCode are deserialized but unused here.
    /// </summary>
    public sealed class CloudOcrModels
    {
        /// <summary>
        /// 线条识别数据
        /// </summary>
        public sealed class CloudWord
        {
            public string boundingBox { get; set; }
            /// <summary>
            /// 线条识别的文本
            /// </summary>
            public string text { get; set; }

            public string type { get; set; }

        }

        public sealed class CloudOcrResponse
        {

            public string orientation { get; set; }

            public string angle { get; set; }


            public string errorCode { get; set; }

            /// <summary>
            /// CloudWord 集合
            /// </summary>
            public List<List<CloudWord>> lines { get; set; }
        }
    }
}
