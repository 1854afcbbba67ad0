/*
 * Holds the settings for one HTTP request as private fields with get and set method pairs. These
 * cover the target URL and method, the body as text or bytes, encodings, headers, cookies,
 * credentials, proxy, certificates, timeouts and size limits, and the redirect, decompression,
 * keep-alive and retry flags. Every getter returns its field as stored, and every setter
 * overwrites it without validation, so null, zero or negative values pass through unchanged.
 * Reference-type values such as headers, cookies and the byte array are passed by reference, so
 * changes made through a returned object show up in this instance. A static helper builds random
 * sixteen-character tokens.
 */
using System;
using System.Text;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// 请求参数项
/// </summary>
public sealed class RequestOptions
{
    public RequestOptions()
    {
        // Field initializers run before the constructor body, so cacheKeyBase already holds its
        // value here. The constructor appends a fixed suffix and replaces the initializer value of
        // cacheKey.
        cacheKey = cacheKeyBase + "jhrewhjrwejhrwer";
    }

    #region 请求地址
    /// <summary>
    /// No default; stays null until SetUrl is called.
    /// </summary>
    private string url;
    public string GetUrl()
    {
        return url;
    }
    public void SetUrl(string value)
    {
        url = value;
    }
    #endregion

    #region 用户代理
    /// <summary>
    /// Default user agent, replaced by SetUserAgent.
    /// </summary>
    private string userAgent = "api.service.example";
    public string GetUserAgent()
    {
        string ft = userAgent;
        return ft;
    }
    public void SetUserAgent(string value)
    {
        userAgent = value;
    }
    #endregion

    #region 最大响应长度（默认100000）
    /// <summary>
    /// Defaults to 100000 and is stored as given; zero or negative values are accepted.
    /// </summary>
    private int maxResponseSize = 100000;
    public int GetMaxResponseSize()
    {
        int ft = maxResponseSize;
        return ft;
    }
    public void SetMaxResponseSize(int value)
    {
        maxResponseSize = value;
    }
    #endregion

    #region 超时时间（默认30000）
    /// <summary>
    /// Defaults to 30000 and is kept as an int with no range check.
    /// </summary>
    private int timeout = 30000;
    public int GetTimeout()
    {
        int ft = timeout;
        return ft;
    }
    public void SetTimeout(int value)
    {
        timeout = value;
    }
    #endregion

    #region 请求方法
    /// <summary>
    /// Left null by default; no method is assumed here.
    /// </summary>
    private string method;
    public string GetMethod()
    {
        return method;
    }
    public void SetMethod(string value)
    {
        method = value;
    }
    #endregion

    #region 是否保持连接（默认true）
    /// <summary>
    /// Keep-alive starts enabled.
    /// </summary>
    private bool keepAlive = true;
    public bool GetKeepAlive()
    {
        bool ft = keepAlive;
        return ft;
    }
    public void SetKeepAlive(bool value)
    {
        keepAlive = value;
    }
    #endregion

    #region Accept
    /// <summary>
    /// Accept defaults to a fixed string and is replaced by SetAccept.
    /// </summary>
    private string accept = "YOUR_API_KEY";
    public string GetAccept()
    {
        string ft = accept;
        return ft;
    }
    public void SetAccept(string value)
    {
        accept = value;
    }
    #endregion

    #region Referer
    /// <summary>
    /// Starts empty rather than null, so it can be read without a null check until SetReferer
    /// stores something else.
    /// </summary>
    private string referer = string.Empty;
    public string GetReferer()
    {
        string ft = referer;
        return ft;
    }
    public void SetReferer(string value)
    {
        referer = value;
    }
    #endregion

    #region 随机标识
    /// <summary>
    /// Ten characters, so each random value is reduced modulo 10 to pick one.
    /// </summary>
    private static char[] tokenChars = new char[] { 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'z', 'x', 'k' };
    /// <summary>
    /// 生成随机标识
    /// </summary> 
    public static string GenerateToken()
    {
        // CodeSize is 16, so the token is always sixteen characters from tokenChars.
        int CodeSize = 16;
        // Capacity 16 matches the token length, so the builder does not need to grow.
        System.Text.StringBuilder code_Rev = new System.Text.StringBuilder(16);
        // A cryptographic generator is created per call and disposed by using. Each character
        // takes four fresh random bytes read as an unsigned int; for example, a value of 23 gives
        // 23 % 10 = 3, which selects 'd'.
        using (RandomNumberGenerator random = RandomNumberGenerator.Create())
        {
            byte[] buffer = new byte[4];
            for (int i = 0; i < CodeSize; i++)
            {
                random.GetBytes(buffer);
                code_Rev.Append(tokenChars[BitConverter.ToUInt32(buffer, 0) % (uint)tokenChars.Length]);
            }
        }
        string strCodeRev = code_Rev.ToString();
        return strCodeRev;
    }
    #endregion

    #region 缓存键
    /// <summary>
    /// Feeds the constructor; cacheKey's initializer value is overwritten there before any caller
    /// can read it.
    /// </summary>
    private string cacheKeyBase = "fwerhjghoerwqewr";
    private string cacheKey = "fwerhjghoerwqewr";
    public string GetCacheKey()
    {
        string ft = cacheKey;
        return ft;
    }
    public void SetCacheKey(string value)
    {
        cacheKey = value;
    }
    #endregion

    #region 请求编码
    /// <summary>
    /// No default; null until set.
    /// </summary>
    private Encoding requestEncoding;
    public Encoding GetRequestEncoding()
    {
        return requestEncoding;
    }
    public void SetRequestEncoding(Encoding value)
    {
        requestEncoding = value;
    }
    #endregion

    #region 请求体类型
    /// <summary>
    /// default(RequestBodyKind) is the enum's zero value.
    /// </summary>
    private RequestBodyKind mode = default(RequestBodyKind);
    public RequestBodyKind GetMode()
    {
        RequestBodyKind ft = mode;
        return ft;
    }
    public void SetMode(RequestBodyKind value)
    {
        mode = value;
    }
    #endregion

    #region 请求内容
    private string content;
    public string GetContent()
    {
        return content;
    }
    public void SetContent(string value)
    {
        content = value;
    }
    #endregion

    #region 请求的byte数组
    /// <summary>
    /// The array is stored by reference, so later changes the caller makes to it are visible
    /// through GetData.
    /// </summary>
    private byte[] data;
    public byte[] GetData()
    {
        return data;
    }
    public void SetData(byte[] value)
    {
        data = value;
    }
    #endregion

    #region cookies信息
    /// <summary>
    /// Null until SetCookies is called.
    /// </summary>
    private CookieCollection cookies;
    public CookieCollection GetCookies()
    {
        return cookies;
    }
    public void SetCookies(CookieCollection value)
    {
        cookies = value;
    }
    #endregion

    #region 用户名
    private string username;
    public string GetUsername()
    {
        return username;
    }
    public void SetUsername(string value)
    {
        username = value;
    }
    #endregion

    #region 密码
    private string password;
    public string GetPassword()
    {
        return password;
    }
    public void SetPassword(string value)
    {
        password = value;
    }
    #endregion

    #region 域
    private string domain;
    public string GetDomain()
    {
        return domain;
    }
    public void SetDomain(string value)
    {
        domain = value;
    }
    #endregion

    #region 代理
    /// <summary>
    /// Null until SetProxy is called.
    /// </summary>
    private WebProxy proxy;
    public WebProxy GetProxy()
    {
        return proxy;
    }
    public void SetProxy(WebProxy value)
    {
        proxy = value;
    }
    #endregion

    #region 是否允许重定向
    /// <summary>
    /// Redirects are off by default.
    /// </summary>
    private bool allowRedirect = false;
    public bool GetAllowRedirect()
    {
        bool ft = allowRedirect;
        return ft;
    }
    public void SetAllowRedirect(bool value)
    {
        allowRedirect = value;
    }
    #endregion

    #region 是否解压
    /// <summary>
    /// Decompression is off by default.
    /// </summary>
    private bool decompress = false;
    public bool GetDecompress()
    {
        bool ft = decompress;
        return ft;
    }
    public void SetDecompress(bool value)
    {
        decompress = value;
    }
    #endregion

    #region 分块大小
    /// <summary>
    /// Defaults to 1024.
    /// </summary>
    private int chunkSize = 1024;
    public int GetChunkSize()
    {
        int ft = chunkSize;
        return ft;
    }
    public void SetChunkSize(int value)
    {
        chunkSize = value;
    }
    #endregion

    #region Content-Type
    private string contentType;
    public string GetContentType()
    {
        return contentType;
    }
    public void SetContentType(string value)
    {
        contentType = value;
    }
    #endregion

    #region Origin
    private string origin;
    public string GetOrigin()
    {
        return origin;
    }
    public void SetOrigin(string value)
    {
        origin = value;
    }
    #endregion

    #region 语言
    private string language;
    public string GetLanguage()
    {
        return language;
    }
    public void SetLanguage(string value)
    {
        language = value;
    }
    #endregion

    #region 缓存策略
    /// <summary>
    /// default(ResponseFormat) is the enum's zero value.
    /// </summary>
    private ResponseFormat cachePolicy = default(ResponseFormat);
    public ResponseFormat GetCachePolicy()
    {
        ResponseFormat ft = cachePolicy;
        return ft;
    }
    public void SetCachePolicy(ResponseFormat value)
    {
        cachePolicy = value;
    }
    #endregion

    #region http请求头
    /// <summary>
    /// A fresh, empty header collection per instance, so headers can be added through GetHeaders
    /// without a null check; SetHeaders can replace it, including with null.
    /// </summary>
    private WebHeaderCollection headers = new WebHeaderCollection();
    public WebHeaderCollection GetHeaders()
    {
        WebHeaderCollection ft = headers;
        return ft;
    }
    public void SetHeaders(WebHeaderCollection value)
    {
        headers = value;
    }
    #endregion

    #region 协议版本
    /// <summary>
    /// Null until SetProtocolVersion is called.
    /// </summary>
    private Version protocolVersion;
    public Version GetProtocolVersion()
    {
        return protocolVersion;
    }
    public void SetProtocolVersion(Version value)
    {
        protocolVersion = value;
    }
    #endregion

    #region 是否管道化
    private bool pipelined = false;
    public bool GetPipelined()
    {
        bool ft = pipelined;
        return ft;
    }
    public void SetPipelined(bool value)
    {
        pipelined = value;
    }
    #endregion

    #region X509证书集合
    private X509CertificateCollection clientCertificates;
    public X509CertificateCollection GetClientCertificates()
    {
        return clientCertificates;
    }
    public void SetClientCertificates(X509CertificateCollection value)
    {
        clientCertificates = value;
    }
    #endregion

    #region 响应编码
    private Encoding responseEncoding;
    public Encoding GetResponseEncoding()
    {
        return responseEncoding;
    }
    public void SetResponseEncoding(Encoding value)
    {
        responseEncoding = value;
    }
    #endregion

    #region Cookie处理方式
    /// <summary>
    /// Starts at the enum's zero value.
    /// </summary>
    private CookieMode handler = default(CookieMode);
    public CookieMode GetHandler()
    {
        CookieMode ft = handler;
        return ft;
    }
    public void SetHandler(CookieMode value)
    {
        handler = value;
    }
    #endregion

    #region 身份验证信息
    /// <summary>
    /// Defaults to the current security context's credentials from CredentialCache rather than
    /// null.
    /// </summary>
    private ICredentials credentials = CredentialCache.DefaultCredentials;
    public ICredentials GetCredentials()
    {
        ICredentials ft = credentials;
        return ft;
    }
    public void SetCredentials(ICredentials value)
    {
        credentials = value;
    }
    #endregion

    #region 重试次数
    /// <summary>
    /// Zero unless set.
    /// </summary>
    private int retries;
    public int GetRetries()
    {
        return retries;
    }
    public void SetRetries(int value)
    {
        retries = value;
    }
    #endregion

    #region If-Modified-Since
    /// <summary>
    /// Null means no If-Modified-Since value is given.
    /// </summary>
    private DateTime? ifModifiedSince = default(DateTime?);
    public DateTime? GetIfModifiedSince()
    {
        DateTime? ft = ifModifiedSince;
        return ft;
    }
    public void SetIfModifiedSince(DateTime? value)
    {
        ifModifiedSince = value;
    }
    #endregion

    #region 本地端点
    /// <summary>
    /// Null until SetLocalEndPoint is called.
    /// </summary>
    private IPEndPoint localEndPoint = null;
    public IPEndPoint GetLocalEndPoint()
    {
        IPEndPoint ft = localEndPoint;
        return ft;
    }
    public void SetLocalEndPoint(IPEndPoint value)
    {
        localEndPoint = value;
    }
    #endregion

    #region 是否忙碌
    private bool isBusy = false;
    public bool GetIsBusy()
    {
        bool ft = isBusy;
        return ft;
    }
    public void SetIsBusy(bool value)
    {
        isBusy = value;
    }
    #endregion

}
