using System;
using System.Diagnostics;

public sealed partial class HttpResponseInfo
{
	public HttpResponseInfo()
	{
	}

	public string GetUrl()
	{
		return this.url;
	}

	public void SetUrl(string value)
	{
		this.url = value;
	}

	public global::System.Net.CookieCollection GetCookies()
	{
		return this.cookies;
	}

	public void SetCookies(global::System.Net.CookieCollection value)
	{
		this.cookies = value;
	}

	public string GetCharset()
	{
		string result = this.charset;
		return result;
	}

	public void SetCharset(string value)
	{
		this.charset = value;
	}

	/// <summary>
	/// The response text (or the error message) that HttpClientHelper.Send keeps in the charset slot.
	/// </summary>
	public string GetHtml()
	{
		// Reads the same field as GetCharset, and SetCharset is the only way to change what either
		// returns.
		return this.GetCharset();
	}

	public byte[] GetBody()
	{
		return this.body;
	}

	public void SetBody(byte[] value)
	{
		this.body = value;
	}

	public global::System.Net.WebHeaderCollection GetHeaders()
	{
		return this.headers;
	}

	public void SetHeaders(global::System.Net.WebHeaderCollection value)
	{
		this.headers = value;
	}

	public string GetContentType()
	{
		return this.contentType;
	}

	public void SetContentType(string value)
	{
		this.contentType = value;
	}

	public global::System.Net.HttpStatusCode GetStatusCode()
	{
		return this.statusCode;
	}

	public void SetStatusCode(global::System.Net.HttpStatusCode value)
	{
		this.statusCode = value;
	}

	public string GetBaseUrl()
	{
		return this.baseUrl;
	}

	public void SetBaseUrl(string value)
	{
		this.baseUrl = value;
	}

	public string GetRedirectUrl()
	{
		string result;
		try
		{
			// A null or empty header collection skips straight to the empty result.
			bool flag = this.GetHeaders() != null && this.GetHeaders().Count > 0;
			if (flag)
			{
				// The key match ignores case, and WebHeaderCollection lookups are case-insensitive
				// as well, so the indexer below finds the same header.
				bool flag2 = System.Linq.Enumerable.Any<string>(this.GetHeaders().AllKeys, HttpResponseInfo.IsRedirectHeader);
				if (flag2)
				{
					// Trimmed here. The lower-case copy serves only the prefix test, so the
					// returned address keeps its case.
					string text = this.GetHeaders()[StringTable.ays(1503835218)].ToString().Trim();
					string text2 = text.ToLower();
					bool flag3 = !string.IsNullOrWhiteSpace(text2);
					if (flag3)
					{
						// A value without either prefix is resolved against GetBaseUrl. A null or
						// malformed base URL throws and falls through to the empty result.
						bool flag4 = text2.StartsWith(StringTable.ays(1503835297)) || text2.StartsWith(StringTable.ays(1503851151));
						bool flag5 = !flag4;
						if (flag5)
						{
							// Relative forms such as ../x or /x follow the usual URI rules against
							// the base, so the base must be absolute.
							text = new global::System.Uri(new global::System.Uri(this.GetBaseUrl()), text).AbsoluteUri;
						}
					}
					// A header that is blank after trimming is returned as an empty string, like
					// the no-header path.
					result = text;
					return result;
				}
			}
		}
		catch
		{
		}
		// Reached when there are no headers, no matching key, or any step threw. Never returns
		// null.
		result = string.Empty;
		return result;
	}

	/// <summary>
	/// True for the header that GetRedirectUrl reads the address from.
	/// </summary>
	private static bool IsRedirectHeader(string key)
	{
		return string.Equals(key, StringTable.ays(1503835218), StringComparison.OrdinalIgnoreCase);
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string url;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private global::System.Net.CookieCollection cookies;

	/// <summary>
	/// Starts empty rather than null, so GetCharset and GetHtml return an empty string until
	/// something is set.
	/// </summary>
	private string charset = string.Empty;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private byte[] body;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private global::System.Net.WebHeaderCollection headers;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string contentType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private global::System.Net.HttpStatusCode statusCode;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string baseUrl;
}
