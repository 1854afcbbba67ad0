// Stand-in for the Msdn5HttpCode HTTP helper (not served by any registry): the request item, the
// helper that sends it with HttpClient, and the result holding the reply text or the exception.
using System;
using System.Net.Http;
using System.Text;

namespace Msdn5HttpCode
{
    public enum HttpProxyType
    {
        NoProxy
    }

    public class Msdn5HttpItem
    {
        public string URL { get; set; }

        public HttpMethod MethodItem { get; set; }

        public string PostData { get; set; }

        public HttpProxyType ProxyType { get; set; }

        // Milliseconds.
        public int TimeOut { get; set; }
    }

    public class Msdn5HttpResult
    {
        public string StrResult { get; set; }

        public Exception RequestException { get; set; }
    }

    public class Msdn5HttpHelper
    {
        private readonly Msdn5HttpItem item;

        public Msdn5HttpHelper(Msdn5HttpItem item)
        {
            this.item = item;
        }

        // A null item sends the one given to the constructor.
        public Msdn5HttpResult GetHttpResult(Msdn5HttpItem httpItem)
        {
            Msdn5HttpItem request = httpItem ?? item;
            Msdn5HttpResult result = new Msdn5HttpResult();
            try
            {
                HttpClientHandler handler = new HttpClientHandler();
                handler.UseProxy = request.ProxyType != HttpProxyType.NoProxy;
                using (HttpClient client = new HttpClient(handler))
                {
                    if (request.TimeOut > 0)
                    {
                        client.Timeout = TimeSpan.FromMilliseconds(request.TimeOut);
                    }
                    HttpRequestMessage message = new HttpRequestMessage(request.MethodItem ?? HttpMethod.Get, request.URL);
                    if (request.PostData != null && message.Method != HttpMethod.Get)
                    {
                        message.Content = new StringContent(request.PostData, Encoding.UTF8, "application/x-www-form-urlencoded");
                    }
                    HttpResponseMessage response = client.SendAsync(message).GetAwaiter().GetResult();
                    result.StrResult = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                result.RequestException = ex;
                result.StrResult = ex.Message;
            }
            return result;
        }
    }
}
