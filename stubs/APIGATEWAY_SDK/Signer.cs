// Stand-in for the API gateway signing SDK (APIGATEWAY_SDK, not served by any registry): a request
// description and a signer that signs it with the app key and secret (SDK-HMAC-SHA256 over the
// canonical request) and hands back the web request, to which the caller writes the body.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace APIGATEWAY_SDK
{
    public class HttpRequest
    {
        public string method;

        public string host;

        public string uri;

        public string body;

        public Dictionary<string, string> headers = new Dictionary<string, string>();

        public HttpRequest(string method, string host, string uri, string body)
        {
            this.method = method;
            this.host = host;
            this.uri = uri;
            this.body = body;
        }
    }

    public class Signer
    {
        public string Key;

        public string Secret;

        public HttpWebRequest Sign(HttpRequest r)
        {
            string url = r.host + r.uri;
            if (url.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                url = "https://" + url;
            }
            Uri address = new Uri(url);
            string date = DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'");
            SortedDictionary<string, string> signed = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> header in r.headers)
            {
                signed[header.Key.ToLowerInvariant()] = header.Value.Trim();
            }
            signed["host"] = address.Authority;
            signed["x-sdk-date"] = date;
            string path = address.AbsolutePath.EndsWith("/") ? address.AbsolutePath : address.AbsolutePath + "/";
            string query = string.Join("&", address.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(p => p, StringComparer.Ordinal));
            string signedHeaders = string.Join(";", signed.Keys);
            string canonical = r.method.ToUpperInvariant() + "\n" + path + "\n" + query + "\n" + string.Concat(signed.Select(h => h.Key + ":" + h.Value + "\n")) + "\n" + signedHeaders + "\n" + Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(r.body ?? string.Empty)));
            string toSign = "SDK-HMAC-SHA256\n" + date + "\n" + Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(canonical)));
            string signature = Hex(new HMACSHA256(Encoding.UTF8.GetBytes(Secret ?? string.Empty)).ComputeHash(Encoding.UTF8.GetBytes(toSign)));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
            request.Method = r.method.ToUpperInvariant();
            foreach (KeyValuePair<string, string> header in r.headers)
            {
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    request.ContentType = header.Value;
                }
                else
                {
                    request.Headers[header.Key] = header.Value;
                }
            }
            request.Headers["X-Sdk-Date"] = date;
            request.Headers["Authorization"] = "SDK-HMAC-SHA256 Access=" + Key + ", SignedHeaders=" + signedHeaders + ", Signature=" + signature;
            return request;
        }

        private static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
        }
    }
}
