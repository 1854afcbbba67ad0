/*
 * Sends one HTTP request through HttpWebRequest and packs the response into an HttpResponseInfo.
 * Send chooses where the proxy comes from. PrepareRequest then builds and configures the request
 * and writes any body. ReadResponse copies the status, headers, cookies and decoded body text, and
 * the text is stored through SetCharset. The fields request, response and the two encodings carry
 * state between these steps on one instance, so PrepareRequest must run before ReadResponse.
 * Static helpers check connectivity, save a URL to a file and set the process-wide default proxy.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VelnoVel
{
    public sealed partial class HttpClientHelper
    {
        [DllImport("wininet", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int flags, [In] int reserved);

        /// <summary>
        /// PrepareRequest overwrites this with options.GetRequestEncoding() on every request; a
        /// null there makes DetectEncoding work the charset out from the body and headers.
        /// </summary>
        private Encoding responseEncoding = Encoding.Default;
        /// <summary>
        /// WriteBody changes this only when options.GetResponseEncoding() is non-null, so an
        /// encoding set by one call stays in force for later calls on the same instance.
        /// </summary>
        private Encoding postEncoding = Encoding.Default;
        private HttpWebRequest request = null;
        private HttpWebResponse response = null;
        private IPEndPoint localEndPoint = null;

        public HttpClientHelper()
        {
        }

        public static bool IsInternetConnected()
        {
            int flags;
            return InternetGetConnectedState(out flags, 0);
        }

        /// <summary>
        /// Copies the body to path in 2048-byte chunks, creating or truncating the file; a
        /// WebException from GetResponse, such as for a 404 status, reaches the caller.
        /// </summary>
        public static void DownloadFile(string url, string path)
        {
            HttpWebResponse webResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(url)).GetResponse();
            using (Stream responseStream = webResponse.GetResponseStream())
            {
                using (Stream fileStream = new FileStream(path, FileMode.Create))
                {
                    byte[] buffer = new byte[2048];
                    int read = responseStream.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        fileStream.Write(buffer, 0, read);
                        read = responseStream.Read(buffer, 0, buffer.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Sets WebRequest.DefaultWebProxy, which every later request in the process uses unless it
        /// assigns its own Proxy; None installs null, meaning a direct connection.
        /// </summary>
        public static void ConfigureProxy(ProxyMode mode, string host, string port, string userName, string password)
        {
            if (mode == ProxyMode.None)
            {
                WebRequest.DefaultWebProxy = null;
            }
            else if (mode == ProxyMode.SystemProxy)
            {
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
            }
            else if (mode == ProxyMode.Custom)
            {
                try
                {
                    WebProxy proxy = new WebProxy(host, Convert.ToInt32(port));
                    // Credentials attach only when both strings differ from string.Empty; a user
                    // name with an empty password leaves the proxy without credentials.
                    if (userName != string.Empty && password != string.Empty)
                    {
                        ICredentials credentials = new NetworkCredential(userName, password);
                        proxy.Credentials = credentials;
                    }
                    WebRequest.DefaultWebProxy = proxy;
                }
                catch
                {
                    // Reached when, for example, Convert.ToInt32 cannot parse port; the message
                    // box is shown and DefaultWebProxy keeps its previous value.
                    MessageBox.Show(StringTable.ays(1503834902), StringTable.ays(1503818135));
                }
            }
        }

        /// <summary>
        /// useIeProxy wins over noProxy. It stores, through SetLanguage, the same StringTable entry
        /// that ApplyProxy later tests for, so request.Proxy keeps its default. noProxy clears the
        /// options' proxy, and otherwise ProxyConfigurator fills in the proxy settings.
        /// </summary>
        public HttpResponseInfo Send(RequestOptions options, bool noProxy, bool useIeProxy)
        {
            if (useIeProxy)
            {
                options.SetLanguage(StringTable.ays(1503835005));
            }
            else if (noProxy)
            {
                options.SetProxy((WebProxy)null);
            }
            else
            {
                ProxyConfigurator.ApplyProxySettings(options);
            }

            HttpResponseInfo result = new HttpResponseInfo();

            // Any exception while building the request returns a new HttpResponseInfo with an
            // empty URL, null headers and the message, instead of result. Such exceptions include
            // a bad URL, an unreadable certificate or body file, or a failure while writing the
            // body.
            try
            {
                PrepareRequest(options);
            }
            catch (Exception ex)
            {
                HttpResponseInfo error = new HttpResponseInfo();
                error.SetUrl(string.Empty);
                error.SetHeaders((WebHeaderCollection)null);
                error.SetCharset(ex.Message);
                error.SetContentType(StringTable.ays(1503834955) + ex.Message);
                return error;
            }

            try
            {
                HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse();
                // The field must be set before ReadResponse, which reads response rather than
                // taking it as a parameter.
                response = webResponse;
                using (webResponse)
                {
                    ReadResponse(options, result);
                }
            }
            catch (WebException ex)
            {
                // HttpWebRequest throws for error statuses such as 404 or 500 but attaches the
                // response, which is then read like a success. With no response, as on a name
                // lookup failure or a timeout, only the message is stored.
                if (ex.Response != null)
                {
                    HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
                    response = errorResponse;
                    using (errorResponse)
                    {
                        try
                        {
                            ReadResponse(options, result);
                        }
                        catch (Exception readEx)
                        {
                            result.SetCharset(readEx.Message);
                        }
                    }
                }
                else
                {
                    result.SetCharset(ex.Message);
                }
            }
            catch (Exception ex)
            {
                result.SetCharset(ex.Message);
            }

            if (options.GetAllowRedirect())
            {
                result.SetCharset(result.GetCharset().ToLower());
            }

            // The fields are cleared only when GetIsBusy() is true; otherwise they keep pointing
            // at the last request and its disposed response until the next Send.
            if (options.GetIsBusy())
            {
                request = null;
                response = null;
            }

            return result;
        }

        /// <summary>
        /// The final URI after any redirects comes from ResponseUri, and StatusDescription is
        /// stored through SetContentType. An empty body stores an empty string and skips encoding
        /// detection.
        /// </summary>
        private void ReadResponse(RequestOptions options, HttpResponseInfo result)
        {
            if (response == null)
            {
                return;
            }

            result.SetStatusCode(response.StatusCode);
            result.SetContentType(response.StatusDescription);
            result.SetHeaders(response.Headers);
            result.SetBaseUrl(response.ResponseUri.ToString());

            if (response.Cookies != null)
            {
                result.SetCookies(response.Cookies);
            }

            if (response.Headers[StringTable.ays(1503834962)] != null)
            {
                result.SetUrl(response.Headers[StringTable.ays(1503834962)]);
            }

            byte[] body = ReadBody();
            if (body != null && body.Length != 0)
            {
                DetectEncoding(options, result, body);
                result.SetCharset(responseEncoding.GetString(body));
            }
            else
            {
                result.SetCharset(string.Empty);
            }
        }

        /// <summary>
        /// Raw bytes are kept through SetBody only in ResponseFormat.Bytes mode. An encoding is
        /// chosen only when responseEncoding is null. In that case the body is decoded with
        /// Encoding.Default and searched with a StringTable pattern, and its first group is cleaned
        /// and passed to Encoding.GetEncoding. An unknown name falls back to response.CharacterSet,
        /// or to UTF-8 when that is empty.
        /// </summary>
        private void DetectEncoding(RequestOptions options, HttpResponseInfo result, byte[] body)
        {
            if (options.GetCachePolicy() == ResponseFormat.Bytes)
            {
                result.SetBody(body);
            }

            if (responseEncoding != null)
            {
                return;
            }

            Match match = Regex.Match(Encoding.Default.GetString(body), StringTable.ays(1503835043), RegexOptions.IgnoreCase);
            string charset = string.Empty;
            // Regex.Match returns a failed Match rather than null, and its Groups[1].Value is
            // empty, so when no charset is found, charset stays empty.
            if (match != null && match.Groups.Count > 0)
            {
                charset = match.Groups[1].Value.ToLower().Trim();
            }

            // Captures of two characters or fewer, including the empty one, go straight to the
            // header charset; a capture such as "utf-8" is tried first.
            if (charset.Length > 2)
            {
                try
                {
                    responseEncoding = Encoding.GetEncoding(charset.Replace(StringTable.ays(1503809210), string.Empty).Replace(StringTable.ays(1503835015), string.Empty).Replace(StringTable.ays(1503803404), string.Empty).Replace(StringTable.ays(1503835039), StringTable.ays(1503835104)).Trim());
                }
                catch
                {
                    // An unknown CharacterSet makes GetEncoding throw here too; Send then records
                    // that message through SetCharset.
                    if (string.IsNullOrEmpty(response.CharacterSet))
                    {
                        responseEncoding = Encoding.UTF8;
                    }
                    else
                    {
                        responseEncoding = Encoding.GetEncoding(response.CharacterSet);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(response.CharacterSet))
                {
                    responseEncoding = Encoding.UTF8;
                }
                else
                {
                    responseEncoding = Encoding.GetEncoding(response.CharacterSet);
                }
            }
        }

        /// <summary>
        /// The whole body is buffered in memory. It is decompressed with GZipStream when
        /// Content-Encoding matches a StringTable value, ignoring case. An empty body yields a
        /// zero-length array, not null.
        /// </summary>
        private byte[] ReadBody()
        {
            byte[] body = null;
            using (MemoryStream buffer = new MemoryStream())
            {
                bool isGzip = response.ContentEncoding != null && response.ContentEncoding.Equals(StringTable.ays(1503835130), StringComparison.InvariantCultureIgnoreCase);
                if (isGzip)
                {
                    new GZipStream(response.GetResponseStream(), CompressionMode.Decompress).CopyTo(buffer, 10240);
                }
                else
                {
                    response.GetResponseStream().CopyTo(buffer, 10240);
                }
                body = buffer.ToArray();
            }
            return body;
        }

        /// <summary>
        /// CreateRequest must come first because every later step writes to request. WriteBody
        /// comes after all request properties because HttpWebRequest rejects property changes once
        /// the request stream has been opened.
        /// </summary>
        private void PrepareRequest(RequestOptions options)
        {
            CreateRequest(options);

            if (options.GetLocalEndPoint() != null)
            {
                localEndPoint = options.GetLocalEndPoint();
                // The ServicePoint is shared by requests to the same host, so this binding
                // delegate also applies to later connections through it.
                request.ServicePoint.BindIPEndPointDelegate = new BindIPEndPoint(BindLocalEndPoint);
            }

            if (options.GetHeaders() != null && options.GetHeaders().Count > 0)
            {
                foreach (string key in options.GetHeaders().AllKeys)
                {
                    // Headers.Add throws for names that HttpWebRequest reserves for its own
                    // properties, such as Host or Content-Length; Send turns that into its error
                    // result.
                    request.Headers.Add(key, options.GetHeaders()[key]);
                }
            }

            ApplyProxy(options);

            if (options.GetProtocolVersion() != (Version)null)
            {
                request.ProtocolVersion = options.GetProtocolVersion();
            }

            // Each property takes the getter on its line, not the one with a matching name: Method
            // comes from GetUserAgent, Timeout from GetMaxResponseSize, ReadWriteTimeout from
            // GetTimeout, and Host from GetMethod. Both timeouts are in milliseconds.
            request.ServicePoint.Expect100Continue = options.GetPipelined();
            request.Method = options.GetUserAgent();
            request.Timeout = options.GetMaxResponseSize();
            request.KeepAlive = options.GetKeepAlive();
            request.ReadWriteTimeout = options.GetTimeout();

            if (!string.IsNullOrWhiteSpace(options.GetMethod()))
            {
                request.Host = options.GetMethod();
            }

            if (options.GetIfModifiedSince().HasValue)
            {
                request.IfModifiedSince = Convert.ToDateTime(options.GetIfModifiedSince());
            }

            request.Accept = options.GetAccept();
            // Likewise ContentType comes from GetReferer, UserAgent from GetCacheKey, Referer from
            // GetPassword, and AllowAutoRedirect from GetDecompress.
            request.ContentType = options.GetReferer();
            request.UserAgent = options.GetCacheKey();
            responseEncoding = options.GetRequestEncoding();
            request.Credentials = options.GetCredentials();
            ApplyCookies(options);
            request.Referer = options.GetPassword();
            request.AllowAutoRedirect = options.GetDecompress();

            // The guard matters because MaximumAutomaticRedirections throws on zero or negative
            // values.
            if (options.GetRetries() > 0)
            {
                request.MaximumAutomaticRedirections = options.GetRetries();
            }

            WriteBody(options);

            if (options.GetChunkSize() > 0)
            {
                request.ServicePoint.ConnectionLimit = options.GetChunkSize();
            }
        }

        /// <summary>
        /// A non-empty GetDomain() is used as a certificate file path, added after the client
        /// certificates from options. It also installs ValidateServerCertificate on
        /// ServicePointManager, which then applies to every later HTTPS request in the process.
        /// </summary>
        private void CreateRequest(RequestOptions options)
        {
            if (!string.IsNullOrWhiteSpace(options.GetDomain()))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                request = (HttpWebRequest)WebRequest.Create(options.GetUrl());
                AddClientCertificates(options);
                request.ClientCertificates.Add(new X509Certificate(options.GetDomain()));
            }
            else
            {
                request = (HttpWebRequest)WebRequest.Create(options.GetUrl());
                AddClientCertificates(options);
            }
        }

        private void AddClientCertificates(RequestOptions options)
        {
            if (options.GetClientCertificates() != null && options.GetClientCertificates().Count > 0)
            {
                foreach (X509Certificate certificate in options.GetClientCertificates())
                {
                    request.ClientCertificates.Add(certificate);
                }
            }
        }

        /// <summary>
        /// GetUsername() supplies a raw Cookie header. In Container mode a fresh CookieContainer is
        /// created for each request, so cookies the server sets reach the caller only through
        /// response.Cookies in ReadResponse.
        /// </summary>
        private void ApplyCookies(RequestOptions options)
        {
            if (!string.IsNullOrEmpty(options.GetUsername()))
            {
                request.Headers[HttpRequestHeader.Cookie] = options.GetUsername();
            }

            if (options.GetHandler() == CookieMode.Container)
            {
                request.CookieContainer = new CookieContainer();
                if (options.GetCookies() != null && options.GetCookies().Count > 0)
                {
                    request.CookieContainer.Add(options.GetCookies());
                }
            }
        }

        /// <summary>
        /// No body is written when the trimmed, lowercased method contains a StringTable value.
        /// Otherwise Bytes mode sends GetData(), and FilePath mode reads the file named by
        /// GetContent() and re-encodes its text with postEncoding. Any other mode encodes the
        /// GetContent() text itself.
        /// </summary>
        private void WriteBody(RequestOptions options)
        {
            if (request.Method.Trim().ToLower().Contains(StringTable.ays(1503796063)))
            {
                return;
            }

            if (options.GetResponseEncoding() != null)
            {
                postEncoding = options.GetResponseEncoding();
            }

            byte[] data = null;
            // Bytes mode with null or empty data falls through to the last branch, so non-empty
            // GetContent() text is sent instead.
            if (options.GetMode() == RequestBodyKind.Bytes && options.GetData() != null && options.GetData().Length != 0)
            {
                data = options.GetData();
            }
            else if (options.GetMode() == RequestBodyKind.FilePath && !string.IsNullOrWhiteSpace(options.GetContent()))
            {
                StreamReader reader = new StreamReader(options.GetContent(), postEncoding);
                data = postEncoding.GetBytes(reader.ReadToEnd());
                reader.Close();
            }
            else if (!string.IsNullOrWhiteSpace(options.GetContent()))
            {
                data = postEncoding.GetBytes(options.GetContent());
            }

            if (data != null)
            {
                // ContentLength has to be set before GetRequestStream opens the stream; without
                // data it is 0.
                request.ContentLength = (long)data.Length;
                request.GetRequestStream().Write(data, 0, data.Length);
            }
            else
            {
                request.ContentLength = 0L;
            }
        }

        /// <summary>
        /// GetLanguage() holds the proxy address here. If it contains the entry Send stores for
        /// useIeProxy, request.Proxy is not touched and keeps WebRequest.DefaultWebProxy. An
        /// address containing a second StringTable value is split on ':' into host and port, and
        /// any other address is passed whole; both get credentials from GetContentType() and
        /// GetOrigin(). An empty value uses GetProxy().
        /// </summary>
        private void ApplyProxy(RequestOptions options)
        {
            bool useIeProxy = false;

            if (!string.IsNullOrWhiteSpace(options.GetLanguage()))
            {
                useIeProxy = options.GetLanguage().ToLower().Contains(StringTable.ays(1503835005));
            }

            if (!string.IsNullOrWhiteSpace(options.GetLanguage()) && !useIeProxy)
            {
                if (options.GetLanguage().Contains(StringTable.ays(1503835125)))
                {
                    string[] parts = options.GetLanguage().Split(new char[] { ':' });
                    WebProxy proxy = new WebProxy(parts[0].Trim(), Convert.ToInt32(parts[1].Trim()));
                    proxy.Credentials = new NetworkCredential(options.GetContentType(), options.GetOrigin());
                    request.Proxy = proxy;
                }
                else
                {
                    WebProxy proxy = new WebProxy(options.GetLanguage(), false);
                    proxy.Credentials = new NetworkCredential(options.GetContentType(), options.GetOrigin());
                    request.Proxy = proxy;
                }
            }
            else if (!useIeProxy)
            {
                request.Proxy = options.GetProxy();
            }
        }

        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        private IPEndPoint BindLocalEndPoint(ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
        {
            return localEndPoint;
        }

        /// <summary>
        /// Resolves a COM type from a StringTable ProgID once, when the class is first used;
        /// Type.GetTypeFromProgID returns null when that ProgID is not registered.
        /// </summary>
        internal sealed class ComTypeHolder
        {
            public ComTypeHolder()
            {
            }

            private static Type comType = Type.GetTypeFromProgID(StringTable.ays(1503834844));
        }
    }
}
