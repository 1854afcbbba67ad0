/*
 * Builds signed URL query strings for a request. The parameters are sorted by lower-cased key and
 * joined as key=value pairs with percent-encoded values, skipping empty values. Then "&key=" and
 * the token are appended, and the whole string is MD5-hashed to upper-case hex. That hash is
 * stored back as Signature, and the complete sorted query is returned. SignImagePayload sends a
 * JPEG image as Base64 in Body, while BuildSignedQuery sends url, channel and trade_no. Each call
 * adds the current Unix time and a new GUID nonce, so two calls never produce the same string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

public sealed class ImageRequestSigner
{
    /// <summary>
    /// Returns the image encoded as JPEG bytes, or null when saving or reading throws.
    /// </summary>
    public static byte[] ToJpegBytes(Image img)
    {
        byte[] imgBytes;
        try
        {
            using (var stream = new MemoryStream())
            {
                img.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] imgData = new byte[stream.Length];
                stream.Position = 0;
                stream.Read(imgData, 0, (int)stream.Length);
                stream.Close();
                imgBytes = imgData;
            }

        }
        catch
        {
           imgBytes = null;
        }

        return imgBytes;
    }
    
    
    public static string SignImagePayload(Image img,string purchaseTips,string xAppAuthToken)
    {
        string resp = string.Empty;
        
        byte[] imgBytes = ToJpegBytes(img);
        
        string bodyStr = Convert.ToBase64String(imgBytes);
        
        Dictionary<string, string> @params = new Dictionary<string, string>();
        @params.Add("q", purchaseTips);
        @params.Add("Time", GetUnixTimestamp());
        @params.Add("Nonce", NewRequestId());
        // Signature is added empty so its key already exists. BuildSortedQueryString skips empty
        // values, so it stays out of the string that gets hashed.
        @params.Add("Signature", string.Empty);
        @params.Add("Body", bodyStr);

        resp = BuildSortedQueryString(@params);

        // The hashed text has the form "Body=...&Nonce=...&q=...&Time=...&key=" followed by the
        // token.
        resp = string.Concat(resp, "&key=", xAppAuthToken);

        resp = ComputeMd5Hex(resp, new UTF8Encoding()).ToUpper();

        @params["Signature"] = resp;

        // Final key order, by lower-cased name: Body, Nonce, q, Signature, Time. Unlike the signed
        // string, this query includes Signature.
        @params = @params.OrderBy(a => (a.Key).ToLower()).ToDictionary(x => x.Key, x => x.Value);

        string query = BuildQueryString(@params);

        return query;
    }
    
    public static string BuildSignedQuery(string url, string channel, string serialNo, string tips, string xAppAuthToken)
    {
        string resp = string.Empty;

        Dictionary<string, string> @params = new Dictionary<string, string>();
        @params.Add("q", tips);
        @params.Add("url", url);
        @params.Add("channel", channel);
        @params.Add("trade_no", serialNo);
        @params.Add("Time", GetUnixTimestamp());
        @params.Add("Nonce", NewRequestId());
        @params.Add("Signature", string.Empty);

        resp = BuildSortedQueryString(@params);

        resp = string.Concat(resp, "&key=", xAppAuthToken);

        resp = ComputeMd5Hex(resp, new UTF8Encoding()).ToUpper();

        @params["Signature"] = resp;

        // Final key order: channel, Nonce, q, Signature, Time, trade_no, url.
        @params = @params.OrderBy(a => (a.Key).ToLower()).ToDictionary(x => x.Key, x => x.Value);

        string query = BuildQueryString(@params);

        return query;
    }

    public static string UrlEncodeForm(string origin)
    {
        string encoderStr = HttpUtility.UrlEncode(origin, Encoding.UTF8);

        // HttpUtility.UrlEncode writes a space as "+". A literal "+" in the input is already
        // escaped as %2b, so this replace only changes spaces into %20.
        encoderStr = encoderStr.Replace("+", "%20");
        string result = encoderStr;

        return result;
    }

    public static string BuildQueryString(IDictionary<string, string> paramsAll)
    {
        StringBuilder resultStr = new StringBuilder();
        int i = 0;
        foreach (string key in paramsAll.Keys)
        {
            // i becomes 1 after the first pair, so only the first pair has no leading "&". Values
            // are encoded, but keys are written as they are.
            bool flag = i > 0;
            if (flag)
            {
                resultStr.AppendFormat("&{0}={1}", key, EncodeSegment(paramsAll[key]));

            }
            else
            {
                resultStr.AppendFormat("{0}={1}", key, EncodeSegment(paramsAll[key]));
                i++;
            }
        }
        return resultStr.ToString();
    }

    public static string BuildSortedQueryString(Dictionary<string, string> @params)
    {
        string str = string.Empty;
        // Example: {"q":"a b","Time":"5","Signature":""} gives "q=a%20b&Time=5". The empty
        // Signature is dropped, and the trailing "&" is trimmed.
        @params = @params.OrderBy(a => (a.Key).ToLower()).ToDictionary(x => x.Key, x => x.Value);
        foreach (var item in @params)
        {
            bool flag = string.IsNullOrEmpty(item.Value);
            if (flag)
                continue;

            str = str + item.Key + "=" + EncodeSegment(item.Value) + "&";
        }
        return str.TrimEnd('&');
    }

    /// <summary>
    /// Encodes one character at a time. A character that UrlEncodeForm leaves as a single character
    /// is kept. Otherwise its escape is upper-cased, so "/" becomes %2F and "é" becomes %C3%A9. A
    /// null input gives an empty string.
    /// </summary>
    public static string EncodeSegment(string str)
    {
        string result = string.Empty;

        if (str == null)
        {
            result = string.Empty;
        }
        else
        {
            foreach (char c in str)
            {
                if (UrlEncodeForm(c.ToString()).Length > 1)
                {
                    result += UrlEncodeForm(c.ToString()).ToUpper();
                }
                else
                {
                    result += c.ToString();
                }
            }
        }
        return result;
    }

    public static string ComputeMd5Hex(string str, Encoding encode)
    {
        // A null or empty input returns null without hashing. Otherwise the result is 32
        // lower-case hex characters, which the callers upper-case.
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }
        var md5 = new MD5CryptoServiceProvider();
        byte[] hash = md5.ComputeHash(encode.GetBytes(str));
        var result = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
            result.Append(hash[i].ToString("x2"));
        return result.ToString();
    }

    public static string GetUnixTimestamp()
    {
        // Seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional seconds to
        // the nearest whole number.
        var t = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        long seconds = Convert.ToInt64(t.TotalSeconds);
        return seconds.ToString();
    }

    public static string NewRequestId()
    {
        var uid = Guid.NewGuid();
        // The "N" format gives the GUID as 32 hex digits with no hyphens.
        var suid = uid.ToString("N");
        return suid;
    }
}
