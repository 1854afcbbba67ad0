/*
 * Sends text to several online translation services and returns the translated text, in most cases
 * as one result per input line joined with CRLF. Most translators load their credentials from
 * UserDataStore.LoadOrCreateConfig on every call and sign the request with MD5 or SHA-256 over
 * appid, text, salt and key. They send it through HttpClientHelper, WebClient, HttpWebRequest or
 * the cloud SDK and pull the text out of the JSON reply. When that extraction fails, most of them
 * log the reply or error and throw ArgumentNullException. Helpers supply hashing, timestamps,
 * escaping, plain HTTP, user C# or JScript snippets run as translators, and a server reply that is
 * decrypted and has its millisecond stamps rewritten as dates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using CSScriptLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using TencentCloud.Tmt.V20180321;
using TencentCloud.Tmt.V20180321.Models;
using VelnoVel;

public sealed partial class TranslationService
{
	/// <summary>
	/// Hashes the UTF-8 bytes of the input and returns 32 lowercase hex characters, two per byte
	/// via "x2". A null input returns null instead of throwing. The Baidu and Sogou translators
	/// build their signatures with it.
	/// </summary>
	public static string Md5Hash(string str)
	{
		bool flag = str == null;
		string result;
		if (flag)
		{
			result = null;
		}
		else
		{
			MD5 md = MD5.Create();
			byte[] array = md.ComputeHash(Encoding.UTF8.GetBytes(str));
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < array.Length; i++)
			{
				stringBuilder.Append(array[i].ToString("x2"));
			}
			result = stringBuilder.ToString();
		}
		return result;
	}

	/// <summary>
	/// Signs the request as MD5(appid + content + salt + key), where salt is the current Unix
	/// second. The hash uses the raw content, while the query carries its UTF-8 URL-encoded form,
	/// so the two must not be swapped.
	/// </summary>
	public static string BaiduTranslate(string content, string sourceLan, string targetLan)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		string str = string.Empty;
		string text = string.Empty;
		string text2 = string.Empty;
		str = config.CustomKey.Translate.baiduAppid;
		string baiduKey = config.CustomKey.Translate.baiduKey;
		text = TranslationService.UnixTimeSeconds().ToString();
		text2 = TranslationService.Md5Hash(str + content + text + baiduKey);
		string url = string.Format("http://api.fanyi.baidu.com/api/trans/vip/translate?q={0}&from={1}&to={2}&appid={3}&salt={4}&sign={5}", new object[]
		{
			HttpUtility.UrlEncode(content, Encoding.UTF8),
			sourceLan,
			targetLan,
			str,
			text,
			text2
		});
		HttpClientHelper httpClientHelper = new HttpClientHelper();
		RequestOptions requestOptions = new RequestOptions();
		requestOptions.SetUrl(url);
		requestOptions.SetUserAgent("get");
		requestOptions.SetMaxResponseSize(8000);
		requestOptions.SetKeepAlive(true);
		requestOptions.SetCachePolicy(ResponseFormat.String);
		string text3 = httpClientHelper.Send(requestOptions, false, false).GetHtml();
		// Any reply containing the error_code text is logged and turned into a fixed error
		// message. That message is returned as if it were a translation, so callers get no
		// exception on this path.
		bool flag = text3.Contains("error_code");
		string result;
		if (flag)
		{
			LogWriter.WriteLog("baidu_Information", text3);
			result = "翻译出错";
		}
		else
		{
			string text4 = string.Empty;
			try
			{
				// Each trans_result entry's dst is appended with CRLF, so two entries give
				// "a\r\nb\r\n" with a trailing break. An entry without dst adds only the CRLF,
				// because concatenating null adds nothing.
				JArray jarray = JArray.Parse(((JObject)JsonConvert.DeserializeObject(text3))["trans_result"].ToString());
				for (int i = 0; i < jarray.Count; i++)
				{
					JObject jobject = JObject.Parse(jarray[i].ToString());
					text4 = text4 + jobject["dst"]?.ToString() + "\r\n";
				}
				result = text4;
			}
			catch
			{
				LogWriter.WriteLog("baidu_Information", text3);
				throw new ArgumentNullException();
			}
		}
		return result;
	}

	/// <summary>
	/// Posts the text as a form, with the client name in the query string and the key in the body.
	/// The reply's data field is taken as the translation.
	/// </summary>
	public static string OpenLcTranslate(string content, string sourceLan, string targetLan)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		string openlclubKey = config.CustomKey.Translate.openlclubKey;
		string openlclubName = config.CustomKey.Translate.openlclubName;
		// Line breaks become spaces and every occurrence of one StringTable entry is dropped, so
		// the service receives a single line. Breaks are put back later by replacing another table
		// entry with Environment.NewLine.
		content = content.Replace(Environment.NewLine, " ").Replace(StringTable.ays(1503809210), string.Empty);
		string requestUrl = "http://api.openlclub.com/api/open/translate/baidu?client=" + openlclubName + "&channelKey=";
		string param = string.Concat(new string[]
		{
			"key=",
			openlclubKey,
			"&q=",
			HttpUtility.UrlEncode(content, Encoding.UTF8),
			"&from=",
			sourceLan,
			"&to=",
			targetLan,
			StringTable.ays(1503832987)
		});
		string text = NetUtil.PostText(requestUrl, param);
		try
		{
			text = ((JObject)JsonConvert.DeserializeObject(text))["data"].ToString();
			text = text.Replace(StringTable.ays(1503809754), Environment.NewLine);
		}
		catch
		{
			LogWriter.WriteLog("gailv_Information", text);
			throw new ArgumentNullException();
		}
		return text;
	}

	/// <summary>
	/// Maps a name to a code through exact, case-sensitive comparisons. Any input not listed, null
	/// included, yields an empty string. Two different inputs map to the same output entry.
	/// </summary>
	public static string LanguageToCode(string codes)
	{
		string result = string.Empty;
		if (codes == StringTable.ays(1503797259))
		{
			result = StringTable.ays(1503789221);
		}
		else if (codes == StringTable.ays(1503797373))
		{
			result = StringTable.ays(1503789370);
		}
		else if (codes == StringTable.ays(1503797320))
		{
			result = StringTable.ays(1503789657);
		}
		else if (codes == StringTable.ays(1503789182))
		{
			result = StringTable.ays(1503789261);
		}
		else if (codes == StringTable.ays(1503789129))
		{
			result = StringTable.ays(1503789370);
		}
		else if (codes == StringTable.ays(1503789124))
		{
			result = StringTable.ays(1503789279);
		}
		else if (codes == StringTable.ays(1503789151))
		{
			result = StringTable.ays(1503789352);
		}
		else if (codes == StringTable.ays(1503789226))
		{
			result = StringTable.ays(1503789345);
		}
		return result;
	}

	/// <summary>
	/// Sends all lines in one JSON request, with transtype built as source + "2" + target (for
	/// example "en" and "zh" give "en2zh") and detect set to true. The configured token goes in the
	/// X-Authorization header.
	/// </summary>
	public static string CaiyunTranslate(string str, string sourceLan, string targetLan)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		string arg = sourceLan + "2" + targetLan;
		string address = StringTable.ays(1503880399);
		WebClient webClient = new WebClient();
		webClient.Encoding = Encoding.UTF8;
		webClient.Headers.Add("Content-Type", "application/json");
		webClient.Headers.Add("X-Authorization", "token " + config.CustomKey.Translate.caiyuntoken);
		// Splitting on CRLF with StringSplitOptions.None keeps blank lines, so the number of items
		// sent equals the number of input lines.
		string[] array = str.Split(new string[]
		{
			"\r\n"
		}, StringSplitOptions.None);
		string text2 = string.Empty;
		// The JSON array is built by hand. Every occurrence of one StringTable entry is removed
		// from a line, and the line is then closed with that entry. The first line also opens with
		// it, while later lines open with a comma and a quote.
		for (int i = 0; i < array.Length; i++)
		{
			bool flag = i == 0;
			if (flag)
			{
				text2 = text2 + StringTable.ays(1503809210) + array[i].Replace(StringTable.ays(1503809210), string.Empty) + StringTable.ays(1503809210);
			}
			else
			{
				text2 = text2 + ",\"" + array[i].Replace(StringTable.ays(1503809210), string.Empty) + StringTable.ays(1503809210);
			}
		}
		text2 = "\"trans_text\":[" + text2 + "],";
		string str2 = "{" + text2 + "\"transtype\":\"" + arg + "\",\"detect\":true\r\n}";
		// UploadString throws a WebException on network or HTTP-status errors, and this method
		// does not catch it.
		string text3 = webClient.UploadString(address, "POST", str2);
		string text4 = string.Empty;
		string result;
		try
		{
			// Each target item is appended with CRLF, which leaves a trailing break. A missing
			// target or a non-JSON reply is logged and surfaces as an ArgumentNullException.
			JArray jarray = JArray.Parse(((JObject)JsonConvert.DeserializeObject(text3))["target"].ToString());
			for (int j = 0; j < jarray.Count; j++)
			{
				text4 = text4 + jarray[j].ToString() + "\r\n";
			}
			result = text4;
		}
		catch
		{
			LogWriter.WriteLog("caiyunxiaoniu_Information", text3);
			throw new ArgumentNullException();
		}
		return result;
	}

	/// <summary>
	/// Uses an 8-second timeout and always passes the body through GZipStream, so an uncompressed
	/// body fails during decompression and ends up in the catch.
	/// </summary>
	public static string DownloadGzipText(string Url)
	{
		string result;
		try
		{
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
			httpWebRequest.ContentType = StringTable.ays(1503801726);
			httpWebRequest.Timeout = 8000;
			httpWebRequest.Method = "GET";
			HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			Stream stream = new GZipStream(httpWebResponse.GetResponseStream(), CompressionMode.Decompress);
			StreamReader streamReader = new StreamReader(stream, Encoding.UTF8);
			StringBuilder stringBuilder = new StringBuilder();
			// ReadLine strips LF, CR or CRLF, and each line is re-appended with CRLF. As a result
			// all line endings become CRLF and the last line also gains one.
			while (-1 != streamReader.Peek())
			{
				stringBuilder.Append(streamReader.ReadLine() + "\r\n");
			}
			result = stringBuilder.ToString();
			httpWebResponse.Close();
			stream.Close();
			streamReader.Close();
		}
		catch (Exception ex)
		{
			result = ex.Message;
		}
		return result;
	}

	/// <summary>
	/// Posts the string as UTF-8 with an 8-second timeout. ContentLength is the encoded byte count,
	/// not the character count, because they differ for multibyte text: two Chinese characters are
	/// 6 bytes. Network and HTTP-status errors propagate as WebException.
	/// </summary>
	public static string PostText(string url, string param)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(param);
		HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = StringTable.ays(1503801726);
		httpWebRequest.ContentLength = (long)bytes.Length;
		httpWebRequest.Timeout = 8000;
		using (Stream requestStream = httpWebRequest.GetRequestStream())
		{
			requestStream.Write(bytes, 0, bytes.Length);
		}
		string result;
		using (WebResponse response = httpWebRequest.GetResponse())
		{
			StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
			result = streamReader.ReadToEnd();
			streamReader.Close();
			streamReader.Dispose();
		}
		return result;
	}

	public static string FetchText(string GetUrl)
	{
		string str = string.Empty;
		string url = GetUrl;
		HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
		httpWebRequest.Method = "get";
		try
		{
			using (WebResponse response = httpWebRequest.GetResponse())
			{
				Stream responseStream = response.GetResponseStream();
				byte[] array = new byte[1024];
				MemoryStream memoryStream = new MemoryStream();
				// Reads chunks of up to 1024 bytes into a MemoryStream and decodes them once at
				// the end. A UTF-8 character split across two reads therefore still decodes
				// correctly.
				for (;;)
				{
					int num = responseStream.Read(array, 0, array.Length);
					bool flag = num <= 0;
					if (flag)
					{
						break;
					}
					memoryStream.Write(array, 0, num);
				}
				str += Encoding.GetEncoding("utf-8").GetString(memoryStream.ToArray());
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
		return str;
	}

	/// <summary>
	/// A second mapping with seven branches. It has no branch for the first name LanguageToCode
	/// checks, so that name returns an empty string here. Three names shared with LanguageToCode
	/// map to different StringTable entries here.
	/// </summary>
	public static string LanguageToAlternateCode(string codes)
	{
		string result = string.Empty;
		if (codes == StringTable.ays(1503797373))
		{
			result = StringTable.ays(1503879916);
		}
		else if (codes == StringTable.ays(1503797320))
		{
			result = StringTable.ays(1503789657);
		}
		else if (codes == StringTable.ays(1503789182))
		{
			result = StringTable.ays(1503789254);
		}
		else if (codes == StringTable.ays(1503789129))
		{
			result = StringTable.ays(1503789261);
		}
		else if (codes == StringTable.ays(1503789124))
		{
			result = StringTable.ays(1503789279);
		}
		else if (codes == StringTable.ays(1503789151))
		{
			result = StringTable.ays(1503789352);
		}
		else if (codes == StringTable.ays(1503789226))
		{
			result = StringTable.ays(1503789345);
		}
		return result;
	}

	/// <summary>
	/// Wraps the configured script as the body of Evaluator.pcEvaluate(string word), adds the
	/// OcrEngines.MachineCode text in front, compiles it with CS-Script and calls it with obj. The
	/// script sees its input as word and must return a string. It is compiled on every call, and
	/// compile or runtime errors reach the caller.
	/// </summary>
	public static string RunCustomScript(string obj)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		string machineCode = OcrEngines.MachineCode;
		string custom_script = config.CustOCRMath.Custom_script;
		string source = machineCode + "\r\n public class Evaluator\r\n                {\r\n                    public string pcEvaluate(string word)\r\n                    {\r\n                       " + custom_script + "\r\n                    }\r\n                }";
		AsmHelper asmHelper = new AsmHelper(CSScript.LoadCode(source, null, false, new string[0]));
		string result = (string)asmHelper.Invoke("Evaluator.pcEvaluate", new object[]
		{
			obj
		});
		return result;
	}

	/// <summary>
	/// Wraps the script the same way, but with three parameters: word, outlang and targetLan. Any
	/// compile or runtime failure returns an empty string, so an empty result can mean either an
	/// error or an empty translation.
	/// </summary>
	public static string InvokeScriptOrEmpty(string obj, string script, string outlang, string targetLan)
	{
		string result;
		try
		{
			string machineCode = OcrEngines.MachineCode;
			string source = machineCode + "\r\n public class Evaluator\r\n                {\r\n                    public string pcEvaluate(string word, string outlang, string targetLan)\r\n                    {\r\n                       " + script + "\r\n                    }\r\n                }";
			AsmHelper asmHelper = new AsmHelper(CSScript.LoadCode(source, null, false, new string[0]));
			string text = (string)asmHelper.Invoke("Evaluator.pcEvaluate", new object[]
			{
				obj,
				outlang,
				targetLan
			});
			result = text;
		}
		catch (Exception)
		{
			result = string.Empty;
		}
		return result;
	}

	/// <summary>
	/// If the configured interface equals a StringTable entry, the key comes from ApiKeys.jdw, true
	/// is passed as Send's second argument and a marker is set. Otherwise the configured googlekey
	/// is used. The key goes into the hl parameter, and the encoded text is appended after "&amp;"
	/// as a bare query item.
	/// </summary>
	public static string GoogleTranslate(string str, string paperFrom, string paprTo)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		string result = string.Empty;
		try
		{
			string text = string.Empty;
			string text2 = string.Empty;
			bool flag = false;
			bool flag2 = config.Interface.Trans == StringTable.ays(1503852495);
			if (flag2)
			{
				flag = true;
				text2 = StringTable.ays(1503833609);
				text = ApiKeys.jdw;
			}
			else
			{
				text = config.CustomKey.Translate.googlekey;
			}
			string url = string.Concat(new string[]
			{
				"https://translate.google.cn/_/TranslateWebserverUi/data/batchexecute?rpcids=MkEWBc&f.sid=-7527733141374896000&bl=boq_translate-webserver_20200518.14_p1&hl=zh-CN&soc-app=1&soc-platform=1&soc-device=1&_reqid=5017277&rt=c&=sl=",
				paperFrom,
				"&tl=",
				paprTo,
				"&client=te_lib&hl=",
				text,
				"&",
				TranslationService.UrlEncodeForSign(str)
			});
			HttpClientHelper httpClientHelper = new HttpClientHelper();
			RequestOptions requestOptions = new RequestOptions();
			requestOptions.SetUrl(url);
			requestOptions.SetUserAgent("get");
			requestOptions.SetCachePolicy(ResponseFormat.String);
			string html = httpClientHelper.Send(requestOptions, flag, false).GetHtml();
			// The marker starts a worker with a value proportional to text length: length /
			// 1,000,000 × 150 × 100. A text of 2,000 characters gives 0.3 and then 30.
			bool flag3 = text2 == StringTable.ays(1503833609);
			if (flag3)
			{
				double num = (double)str.Length / 1000000.0 * 150.0;
				int value = ShellExtensions.ToInt32(num * 100.0);
				OcrEngines.StartWorker("搜狗翻译", value);
			}
			// Reads the result along a three-level path of StringTable keys, taking index 0 at the
			// second level. Any failure, request errors included, is logged with the full
			// exception and rethrown as an ArgumentNullException.
			result = ((JObject)JsonConvert.DeserializeObject(html))[StringTable.ays(1503823040)][StringTable.ays(1503880416)][0][StringTable.ays(1503880804)].ToString();
		}
		catch (Exception ex)
		{
			LogWriter.WriteLog("sougou_Information", ex.ToString());
			throw new ArgumentNullException();
		}
		return result;
	}

	/// <summary>
	/// Runs JScript through the COM ScriptControl. The scriptPath argument is given to AddCode as
	/// script source text. eval then calls translate with the target language first and the text
	/// second.
	/// </summary>
	public static string ComObjectTranslate(string content, string scriptPath, string paperTo)
	{
		string result;
		try
		{
			Type typeFromProgID = Type.GetTypeFromProgID("MSScriptControl.ScriptControl");
			bool flag = typeFromProgID == null;
			// GetTypeFromProgID returns null when the ProgID is not registered, and the method
			// then returns an empty string.
			if (flag)
			{
				result = string.Empty;
			}
			else
			{
				object obj = Activator.CreateInstance(typeFromProgID);
				typeFromProgID.InvokeMember("Language", BindingFlags.SetProperty, null, obj, new object[]
				{
					"JScript"
				});
				typeFromProgID.InvokeMember("AddCode", BindingFlags.InvokeMethod, null, obj, new object[]
				{
					scriptPath
				});
				string text = typeFromProgID.InvokeMember("eval", BindingFlags.InvokeMethod, null, obj, new object[]
				{
					string.Format("translate(\"{0}\", \"{1}\");", TranslationService.EscapeScriptString(paperTo), TranslationService.EscapeScriptString(content))
				}).ToString();
				result = text;
			}
		}
		catch (Exception ex)
		{
			string text2 = string.Format("{0}. Inner Exception: {1}, Source: {2}", ex.Message, ex.InnerException?.Message, ex.InnerException?.Source);
			result = text2;
		}
		return result;
	}

	/// <summary>
	/// Escapes text for a double-quoted JScript literal. Backslash is replaced first so the
	/// backslashes added by later replacements are not doubled again: a"b becomes a\"b, and a\b
	/// becomes a\\b. Null stays null, which string.Format writes as empty text.
	/// </summary>
	private static string EscapeScriptString(string value)
	{
		if (value == null)
		{
			return null;
		}
		return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
	}

	/// <summary>
	/// URL-encodes as UTF-8, swaps seven StringTable pairs, then uppercases the whole string. Plain
	/// letters change case as well as percent escapes: "ab c" becomes "AB+C" if none of the pairs
	/// applies.
	/// </summary>
	public static string UrlEncodeForSign(string str)
	{
		string text = HttpUtility.UrlEncode(str, Encoding.UTF8);
		text = text.Replace(StringTable.ays(1503799098), StringTable.ays(1503799090)).Replace(StringTable.ays(1503844917), StringTable.ays(1503880898)).Replace(StringTable.ays(1503880924), StringTable.ays(1503880918)).Replace(StringTable.ays(1503881006), StringTable.ays(1503880998)).Replace(StringTable.ays(1503835015), StringTable.ays(1503881008)).Replace(StringTable.ays(1503803546), StringTable.ays(1503880970)).Replace(StringTable.ays(1503813656), StringTable.ays(1503880964)).ToUpper();
		string result = text;
		return result;
	}

	/// <summary>
	/// Subtraction ignores DateTimeKind, so the unspecified-kind epoch minus UtcNow gives the true
	/// offset. Convert.ToInt64 rounds to nearest with halves to even rather than truncating: 1.6 s
	/// gives 2. UnixTimeSeconds computes the same value as a long.
	/// </summary>
	public static string UnixTimestampText()
	{
		TimeSpan d = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
		long value = Convert.ToInt64(d.TotalSeconds);
		string result = value.ToString();
		return result;
	}

	/// <summary>
	/// The "N" format gives 32 hex digits with no hyphens or braces.
	/// </summary>
	public static string NewGuidText()
	{
		Guid guid = Guid.NewGuid();
		string result = guid.ToString("N");
		return result;
	}

	/// <summary>
	/// Sends src with the ApiKeys account to the server's /transtypes path and decodes the reply.
	/// The out parameters receive data.src, data.str and data.dst. They are set to empty strings on
	/// any failure or when login is required.
	/// </summary>
	public static string RequestTokenInfo(string src, out string _text, out string _from, out string _to)
	{
		// The form template comes from StringTable. Its arguments are email, password, the encoded
		// label and src, in that order, and src is inserted without URL encoding.
		string postData = string.Format(StringTable.ays(1503880990), new object[]
		{
			ApiKeys.UserEmail,
			ApiKeys.Password,
			HttpUtility.UrlEncode("翻译内容"),
			src
		});
		HttpClientHelper httpClientHelper = new HttpClientHelper();
		RequestOptions requestOptions = new RequestOptions();
		requestOptions.SetUrl(SharedState.GetServerAddress() + "/transtypes");
		requestOptions.SetUserAgent("post");
		requestOptions.SetContent(postData);
		requestOptions.SetReferer(StringTable.ays(1503801726));
		requestOptions.SetKeepAlive(true);
		requestOptions.SetRequestEncoding(Encoding.UTF8);
		requestOptions.SetCachePolicy(ResponseFormat.String);
		string text = string.Empty;
		string result;
		try
		{
			// The reply is trimmed, URL-decoded and decrypted from hex with a StringTable key. Its
			// 13-digit millisecond stamps are then rewritten as quoted dates before the JSON is
			// parsed.
			text = httpClientHelper.Send(requestOptions, false, true).GetHtml();
			text = TranslationService.ReplaceByRegexEvaluator(DesCrypto.DecryptFromHex(HttpUtility.UrlDecode(text.Trim()), StringTable.ays(1503809580)));
			// A reply containing the login-required text empties all three outs and returns a
			// fixed login prompt.
			bool flag = text.Contains("请先登录");
			if (flag)
			{
				_text = string.Empty;
				_from = string.Empty;
				_to = string.Empty;
				result = "请登录";
			}
			else
			{
				// The text is parsed once per out parameter. If data lacks src, str or dst, the
				// catch empties all three.
				_text = ((JObject)JsonConvert.DeserializeObject(text))[StringTable.ays(1503823040)]["src"].ToString();
				_from = ((JObject)JsonConvert.DeserializeObject(text))[StringTable.ays(1503823040)]["str"].ToString();
				_to = ((JObject)JsonConvert.DeserializeObject(text))[StringTable.ays(1503823040)]["dst"].ToString();
				result = text;
			}
		}
		catch
		{
			_text = string.Empty;
			_from = string.Empty;
			_to = string.Empty;
			result = text;
		}
		return result;
	}

	/// <summary>
	/// The lookbehind requires ": " before the digits, and the optional-comma lookahead always
	/// succeeds. Any 13-digit run after a colon and space is therefore rewritten, so "t": followed
	/// by a 13-digit value becomes "t": "yyyy-MM-dd HH:mm:ss". The evaluator is built once, stored
	/// in EvaluatorCache.cachedEvaluator and reused.
	/// </summary>
	public static string ReplaceByRegexEvaluator(string json)
	{
		Regex regex = new Regex("(?<=: )\\d{13}(?=,?)");
		string result = regex.Replace(json, TranslationService.EvaluatorCache.cachedEvaluator ?? (TranslationService.EvaluatorCache.cachedEvaluator = new MatchEvaluator(TranslationService.EvaluatorCache.Instance.FormatTimestamp)));
		return result;
	}

	/// <summary>
	/// Signs as uppercase-hex SHA-256 over appid + TruncateForSign(src) + salt + curtime + key.
	/// Salt is the local-time millisecond field (0–999) and curtime is in Unix seconds. The
	/// signature uses the raw text, while the q field carries it URL-encoded.
	/// </summary>
	public static string YoudaoTranslate(string src, string paperFrom, string paprTo)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		string text = "https://openapi.youdao.com/api";
		string youdaoAppid = config.CustomKey.Translate.youdaoAppid;
		string youdaoKey = config.CustomKey.Translate.youdaoKey;
		string s = DateTime.Now.Millisecond.ToString();
		dictionary.Add("from", paperFrom);
		dictionary.Add("to", paprTo);
		dictionary.Add(StringTable.ays(1503833249), StringTable.ays(1503833264));
		TimeSpan timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		// Integer division by 1000 truncates, so 1,999 ms gives curtime 1. UnixTimeSeconds rounds
		// instead and would give 2.
		long num = (long)timeSpan.TotalMilliseconds;
		string value = Convert.ToString(num / 1000L);
		dictionary.Add("curtime", value);
		string text2 = youdaoAppid + TranslationService.TruncateForSign(src) + s + value + youdaoKey;
		string text3 = TranslationService.ComputeHashHex(text2, new SHA256CryptoServiceProvider());
		dictionary.Add(StringTable.ays(1503833225), HttpUtility.UrlEncode(src, Encoding.UTF8));
		dictionary.Add("appKey", youdaoAppid);
		dictionary.Add(StringTable.ays(1503833324), s);
		dictionary.Add(StringTable.ays(1503801837), text3);
		string text4 = string.Empty;
		StringBuilder stringBuilder = new StringBuilder();
		int num2 = 0;
		// Pairs are joined as key=value with "&" between them and none before the first. Only q
		// was URL-encoded when it was added; the other values go in unchanged.
		foreach (KeyValuePair<string, string> keyValuePair in dictionary)
		{
			bool flag = num2 > 0;
			if (flag)
			{
				stringBuilder.Append('&');
			}
			stringBuilder.AppendFormat("{0}={1}", keyValuePair.Key, keyValuePair.Value);
			num2++;
		}
		HttpClientHelper httpClientHelper = new HttpClientHelper();
		RequestOptions requestOptions = new RequestOptions();
		requestOptions.SetUrl(text);
		requestOptions.SetUserAgent("post");
		requestOptions.SetReferer("application/x-www-form-urlencoded");
		requestOptions.SetContent(stringBuilder.ToString());
		requestOptions.SetMode(RequestBodyKind.String);
		requestOptions.SetKeepAlive(true);
		requestOptions.SetCachePolicy(ResponseFormat.String);
		// Send sits outside the try, so request errors propagate directly. Only reply parsing is
		// caught.
		text4 = httpClientHelper.Send(requestOptions, false, false).GetHtml();
		string result;
		try
		{
			// Only the first translation entry is used, with one StringTable entry replaced by
			// CRLF. A missing or empty translation list is logged and becomes an
			// ArgumentNullException.
			TranslateModels.TranslateResponse translateResponse = JsonConvert.DeserializeObject<TranslateModels.TranslateResponse>(text4);
			string text5 = string.Empty;
			text5 += translateResponse.translation[0].Replace(StringTable.ays(1503809754), "\r\n");
			result = text5;
		}
		catch
		{
			LogWriter.WriteLog("youdao_Information", text4);
			throw new ArgumentNullException();
		}
		return result;
	}

	/// <summary>
	/// BitConverter writes uppercase hex pairs with dashes, as in "AB-CD". Removing the dashes
	/// leaves two characters per byte, 64 for SHA-256. Md5Hash produces lowercase instead.
	/// hashAlgorithm is not disposed here.
	/// </summary>
	protected static string ComputeHashHex(string sSource, HashAlgorithm hashAlgorithm)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(sSource);
		byte[] value = hashAlgorithm.ComputeHash(bytes);
		string result = BitConverter.ToString(value).Replace("-", string.Empty);
		return result;
	}

	/// <summary>
	/// Null stays null and text up to 20 characters passes unchanged. Longer text becomes its first
	/// 10 characters, its length and its last 10: a 25-character "abcdefghijklmnopqrstuvwxy" gives
	/// "abcdefghij25pqrstuvwxy". Length counts UTF-16 code units.
	/// </summary>
	public static string TruncateForSign(string q)
	{
		bool flag = q == null;
		string result;
		if (flag)
		{
			result = null;
		}
		else
		{
			int length = q.Length;
			if (length <= 20)
			{
				result = q;
			}
			else
			{
				result = (q.Substring(0, 10) + length.ToString() + q.Substring(length - 10, 10));
			}
		}
		return result;
	}

	/// <summary>
	/// Signs as MD5(appid + raw text + salt + key), with salt in Unix seconds. The body joins
	/// StringTable pieces with from, to, salt, appid, the URL-encoded text and the sign. An extra
	/// header from the table is added, and Accept is JSON.
	/// </summary>
	public static string SogouTranslate(string str, string paperFrom, string paprTo)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		string appid = string.Empty;
		string key = string.Empty;
		appid = config.CustomKey.Translate.sougouAppid;
		key = config.CustomKey.Translate.sougouKey;
		string from = paperFrom;
		string to = paprTo;
		long salt = TranslationService.UnixTimeSeconds();
		string sign = TranslationService.Md5Hash(appid + str + salt.ToString() + key);
		HttpClientHelper httpClientHelper = new HttpClientHelper();
		RequestOptions requestOptions = new RequestOptions();
		requestOptions.SetUrl(StringTable.ays(1503881325));
		requestOptions.SetUserAgent("post");
		requestOptions.SetReferer("application/x-www-form-urlencoded");
		requestOptions.SetAccept("application/json");
		requestOptions.SetContent(StringTable.ays(1503881384) + from + StringTable.ays(1503881380) + to + StringTable.ays(1503834060) + salt.ToString() + StringTable.ays(1503834096) + appid + "&" + HttpUtility.UrlEncode(str, Encoding.UTF8) + StringTable.ays(1503801991) + sign);
		requestOptions.SetMode(RequestBodyKind.String);
		requestOptions.SetKeepAlive(true);
		requestOptions.SetCachePolicy(ResponseFormat.String);
		requestOptions.GetHeaders().Add(StringTable.ays(1503881407), StringTable.ays(1503881347));
		string text = httpClientHelper.Send(requestOptions, false, false).GetHtml();
		string result;
		try
		{
			text = ((JObject)JsonConvert.DeserializeObject(text))[StringTable.ays(1503881362)].ToString().Replace(StringTable.ays(1503809754), "\r\n");
			result = text;
		}
		catch
		{
			LogWriter.WriteLog(StringTable.ays(1503789483), text);
			throw new ArgumentNullException();
		}
		return result;
	}

	/// <summary>
	/// The Baidu and Sogou translators use this value as their salt. Two calls within the same
	/// second get the same value.
	/// </summary>
	public static long UnixTimeSeconds()
	{
		TimeSpan d = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
		long value = Convert.ToInt64(d.TotalSeconds);
		return value;
	}

	/// <summary>
	/// The Authorization value is a StringTable prefix plus deeplKey. The body is built by hand as
	/// JSON-RPC: each CRLF-separated line becomes one quoted item with a StringTable entry replaced
	/// by "__and__", and commas go only between items.
	/// </summary>
	public static string DeeplTranslate(string content, string paperFrom, string paperTo)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		string url = StringTable.ays(1503851151) + config.CustomKey.Translate.deeplName + StringTable.ays(1503880267);
		string authorization = StringTable.ays(1503880361) + config.CustomKey.Translate.deeplKey;
		string[] array = content.Split(new string[]
		{
			"\r\n"
		}, StringSplitOptions.None);
		StringBuilder stringBuilder = new StringBuilder("{\"jsonrpc\":\"2.0\",\"method\":\"LMT_handle_texts\",\"params\":{\"splitting\":\"newlines\",\"texts\":[");
		for (int i = 0; i < array.Length; i++)
		{
			string value = array[i].Replace(StringTable.ays(1503809210), "__and__");
			stringBuilder.Append('"');
			stringBuilder.Append(value);
			stringBuilder.Append('"');
			bool flag2 = i < array.Length - 1;
			if (flag2)
			{
				stringBuilder.Append(',');
			}
		}
		stringBuilder.Append("],\"lang\":{\"target_lang\":\"ZH\",\"source_lang_user_selected\":\"");
		stringBuilder.Append(paperTo);
		stringBuilder.Append("\"}}}");
		string s = stringBuilder.ToString();
		// Errors from PostJson or JObject.Parse are not caught here; DeeplTranslateSafe provides
		// the catch.
		string result2 = TranslationService.PostJson(url, s, authorization);
		JObject jobject = JObject.Parse(result2);
		// Each item's text is added with AppendLine. TrimEnd with an empty char array then removes
		// all trailing white space, so unlike the other translators the result has no trailing
		// break.
		JArray jarray = (JArray)jobject[StringTable.ays(1503880416)];
		StringBuilder stringBuilder2 = new StringBuilder();
		foreach (JToken jtoken in jarray)
		{
			stringBuilder2.AppendLine(jtoken["text"].ToString());
		}
		string text = stringBuilder2.ToString().TrimEnd(new char[0]);
		return text;
	}

	/// <summary>
	/// The third argument goes into the Authorization header as given; DeeplTranslate passes the
	/// prefix plus the key. The request uses a 20-second timeout, a JSON content type and a
	/// ContentLength from the UTF-8 byte count. Network and HTTP errors propagate as WebException.
	/// </summary>
	public static string PostJson(string url, string data, string deeplKey)
	{
		string result = string.Empty;
		HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
		httpWebRequest.Headers.Add("Authorization", deeplKey);
		httpWebRequest.Method = "POST";
		httpWebRequest.Timeout = 20000;
		httpWebRequest.ContentType = "application/json";
		byte[] bytes = Encoding.UTF8.GetBytes(data);
		httpWebRequest.ContentLength = (long)bytes.Length;
		Stream requestStream = httpWebRequest.GetRequestStream();
		try
		{
			requestStream.Write(bytes, 0, bytes.Length);
			// Calling Dispose after Close has no further effect. The finally releases the stream
			// even if Write throws.
			requestStream.Close();
		}
		finally
		{
			bool flag = requestStream != null;
			if (flag)
			{
				((IDisposable)requestStream).Dispose();
			}
		}
		HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
		Stream responseStream = httpWebResponse.GetResponseStream();
		StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
		try
		{
			result = streamReader.ReadToEnd();
		}
		finally
		{
			((IDisposable)streamReader).Dispose();
		}
		return result;
	}

	/// <summary>
	/// Any failure of DeeplTranslate is logged only as a fixed StringTable message, without the
	/// exception or the reply, and then becomes an ArgumentNullException.
	/// </summary>
	public static string DeeplTranslateSafe(string content, string paperFrom, string paperTo)
	{
		string text = StringTable.ays(1503880435);
		try
		{
			return TranslationService.DeeplTranslate(content, paperFrom, paperTo);
		}
		catch
		{
			LogWriter.WriteLog(StringTable.ays(1503789464), text);
			throw new ArgumentNullException();
		}
	}

	/// <summary>
	/// Uses the cloud SDK with credentials from configuration, a fixed endpoint and region, and
	/// project 0. Lines split on CRLF, blank ones included, are sent as one batch, and SDK
	/// exceptions are not caught.
	/// </summary>
	public static string TencentTranslate(string str, string sourceLan, string targetLan)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		Credential cred = new Credential
		{
			SecretId = config.CustomKey.Translate.tencentAppid,
			SecretKey = config.CustomKey.Translate.tencentKey
		};
		ClientProfile cp = new ClientProfile();
		HttpProfile httpProfile = new HttpProfile();
		httpProfile.Endpoint = "tmt.tencentcloudapi.com";
		cp.HttpProfile = httpProfile;
		TmtClient tmtClient = new TmtClient(cred, "ap-shanghai", cp);
		TextTranslateBatchRequest textTranslateBatchRequest = new TextTranslateBatchRequest();
		textTranslateBatchRequest.Source = sourceLan;
		textTranslateBatchRequest.Target = targetLan;
		textTranslateBatchRequest.ProjectId = new long?(0L);
		string[] sourceTextList = str.Split(new string[]
		{
			"\r\n"
		}, StringSplitOptions.None);
		textTranslateBatchRequest.SourceTextList = sourceTextList;
		TextTranslateBatchResponse resp = tmtClient.TextTranslateBatchSync(textTranslateBatchRequest);
		// The typed response is serialized back to JSON and TargetTextList is read as a JArray.
		// Each item is appended with CRLF, which leaves a trailing break.
		string s = AbstractModel.ToJsonString(resp);
		s = ((JObject)JsonConvert.DeserializeObject(s))["TargetTextList"].ToString();
		string text = string.Empty;
		TextReader textReader = new StringReader(s);
		try
		{
			JsonTextReader jsonTextReader = new JsonTextReader(textReader);
			try
			{
				JArray jarray = (JArray)JToken.ReadFrom(jsonTextReader);
				for (int i = 0; i < jarray.Count; i++)
				{
					text = text + jarray[i].ToString() + "\r\n";
				}
			}
			finally
			{
				((IDisposable)jsonTextReader).Dispose();
			}
		}
		finally
		{
			((IDisposable)textReader).Dispose();
		}
		return text;
	}

	[Serializable]
	private sealed partial class EvaluatorCache
	{
		/// <summary>
		/// Set on the first ReplaceByRegexEvaluator call and reused after that. It is public and
		/// mutable, so assigning another delegate changes how every later call formats stamps.
		/// </summary>
		public static MatchEvaluator cachedEvaluator;

		/// <summary>
		/// The single instance that the cached delegate's FormatTimestamp is bound to.
		/// </summary>
		public static readonly TranslationService.EvaluatorCache Instance = new TranslationService.EvaluatorCache();

		// A 13-digit millisecond stamp becomes its date, quoted so the JSON stays valid.
		internal string FormatTimestamp(Match match)
		{
			return "\"" + UnixTimeConverter.ParseUnixMilliseconds(match.Value).ToString("yyyy-MM-dd HH:mm:ss") + "\"";
		}
	}

	/// <summary>
	/// Eight codes read from StringTable when the class is first used. The fields are public static
	/// and not readonly, so any code can reassign them. CodeOne uses the same entry in all six
	/// sets.
	/// </summary>
	public static class LanguageCodeSetA
	{
		public static string CodeOne = StringTable.ays(1503789221);

		public static string CodeTwo = StringTable.ays(1503789370);

		public static string CodeThree = StringTable.ays(1503789657);

		public static string CodeFour = StringTable.ays(1503879770);

		public static string CodeFive = StringTable.ays(1503789325);

		public static string CodeSix = StringTable.ays(1503879763);

		public static string CodeSeven = StringTable.ays(1503789279);

		public static string CodeEight = StringTable.ays(1503789345);
	}

	/// <summary>
	/// Shares only CodeOne's entry with the other sets. CodeTwo to CodeEight use entries that no
	/// other set reads.
	/// </summary>
	public static class LanguageCodeSetB
	{
		public static string CodeOne = StringTable.ays(1503789221);

		public static string CodeTwo = StringTable.ays(1503879853);

		public static string CodeThree = StringTable.ays(1503879846);

		public static string CodeFour = StringTable.ays(1503879871);

		public static string CodeFive = StringTable.ays(1503879816);

		public static string CodeSix = StringTable.ays(1503879809);

		public static string CodeSeven = StringTable.ays(1503879834);

		public static string CodeEight = StringTable.ays(1503879827);
	}

	/// <summary>
	/// Differs from sets D and E only in CodeTwo.
	/// </summary>
	public static class LanguageCodeSetC
	{
		public static string CodeOne = StringTable.ays(1503789221);

		public static string CodeTwo = StringTable.ays(1503789296);

		public static string CodeThree = StringTable.ays(1503789657);

		public static string CodeFour = StringTable.ays(1503789261);

		public static string CodeFive = StringTable.ays(1503789254);

		public static string CodeSix = StringTable.ays(1503789352);

		public static string CodeSeven = StringTable.ays(1503789279);

		public static string CodeEight = StringTable.ays(1503789345);
	}

	/// <summary>
	/// CodeTwo here is the entry LanguageToAlternateCode returns for its first branch.
	/// </summary>
	public static class LanguageCodeSetD
	{
		public static string CodeOne = StringTable.ays(1503789221);

		public static string CodeTwo = StringTable.ays(1503879916);

		public static string CodeThree = StringTable.ays(1503789657);

		public static string CodeFour = StringTable.ays(1503789261);

		public static string CodeFive = StringTable.ays(1503789254);

		public static string CodeSix = StringTable.ays(1503789352);

		public static string CodeSeven = StringTable.ays(1503789279);

		public static string CodeEight = StringTable.ays(1503789345);
	}

	/// <summary>
	/// Shares CodeOne, CodeTwo, CodeThree, CodeSeven and CodeEight with set A, and differs in
	/// CodeFour to CodeSix.
	/// </summary>
	public static class LanguageCodeSetE
	{
		public static string CodeOne = StringTable.ays(1503789221);

		public static string CodeTwo = StringTable.ays(1503789370);

		public static string CodeThree = StringTable.ays(1503789657);

		public static string CodeFour = StringTable.ays(1503789261);

		public static string CodeFive = StringTable.ays(1503789254);

		public static string CodeSix = StringTable.ays(1503789352);

		public static string CodeSeven = StringTable.ays(1503789279);

		public static string CodeEight = StringTable.ays(1503789345);
	}

	/// <summary>
	/// Reads the same StringTable entries as set C, field by field. The two sets are separate
	/// fields, so reassigning one does not change the other.
	/// </summary>
	public static class LanguageCodeSetF
	{
		public static string CodeOne = StringTable.ays(1503789221);

		public static string CodeTwo = StringTable.ays(1503789296);

		public static string CodeThree = StringTable.ays(1503789657);

		public static string CodeFour = StringTable.ays(1503789261);

		public static string CodeFive = StringTable.ays(1503789254);

		public static string CodeSix = StringTable.ays(1503789352);

		public static string CodeSeven = StringTable.ays(1503789279);

		public static string CodeEight = StringTable.ays(1503789345);
	}
}
