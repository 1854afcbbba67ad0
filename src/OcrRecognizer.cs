using DSkin.DirectUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
/// <summary>
/// Wraps a two-step remote text-recognition call and reshapes its reply into the program's
/// BlockList JSON; the nested classes are only the reply shape that Json.NET fills.
/// </summary>
internal sealed class OcrRecognizer
{
	public OcrRecognizer()
	{
	}

	/// <summary>
	/// Runs in a fixed order: a GET built from ApiKey and SecretKey returns JSON holding a token,
	/// the token goes into the recognition URL, and the image is posted as form data. Each
	/// recognized line becomes one TextBlock, and the serialized BlockList is returned.
	/// </summary>
	public static string RecognizeText(Image image, string notes)
	{
		string apiKey = OcrRecognizer.ApiKey;
		string secretKey = OcrRecognizer.SecretKey;
		string address = StringTable.ays(1503802239) + apiKey + StringTable.ays(1503802246) + secretKey;
		string text = StringTable.ays(1503802348);
		// This request has to succeed first, because its token is appended to the recognition URL
		// built below.
		string json = NetUtil.FetchText(address);
		string token = ((JObject)JsonConvert.DeserializeObject(json))[StringTable.ays(1503802352)].ToString();
		// The image is Base64-encoded and then URL-encoded so that characters such as '+' and '/'
		// survive in the posted body.
		string data = StringTable.ays(1503802307) + NetUtil.UrlEncodeCustom(NetUtil.ImageToBase64(image));
		string url = StringTable.ays(1503802320) + text + StringTable.ays(1503802368) + token;
		string responseJson = NetUtil.PostText(url, data);
		OcrRecognizer.OcrResponse response = JsonConvert.DeserializeObject<OcrRecognizer.OcrResponse>(responseJson);
		// The reply carries text only, so isHasLocation is false and every corner is (0,0). An
		// empty words_result gives a BlockList with an empty result list.
		BlockListModels.BlockList result = new BlockListModels.BlockList();
		result.result = new List<BlockListModels.TextBlock>();
		result.isHasLocation = false;
		int num = 0;
		while (num < response.words_result.Count)
		{
			BlockListModels.TextBlock block = new BlockListModels.TextBlock();
			block.Text = response.words_result[num].words.ToString();
			block.TopLeft = new Point(0, 0);
			block.TopRight = new Point(0, 0);
			block.BottomRight = new Point(0, 0);
			block.BottomLeft = new Point(0, 0);
			result.result.Add(block);
			num++;
		}
		return JsonConvert.SerializeObject(result);
	}

	/// <summary>
	/// Only words_result is mapped. By default Json.NET ignores any other fields in the reply.
	/// </summary>
	public sealed class OcrResponse
	{
		public List<OcrRecognizer.WordsEntry> words_result
		{
			get
			{
				return this.wordsResult;
			}
			set
			{
				this.wordsResult = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<OcrRecognizer.WordsEntry> wordsResult;
	}

	public sealed class WordsEntry
	{
		public string words
		{
			get
			{
				return this.wordsText;
			}
			set
			{
				this.wordsText = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string wordsText;
	}

	/// <summary>
	/// Both keys are read from StringTable once, when the type is first used, and are then shared
	/// by every call.
	/// </summary>
	public static string ApiKey = StringTable.ays(1503802169);

	public static string SecretKey = StringTable.ays(1503802136);
}

/// <summary>
/// Maps each pixel colour to the index of its nearest entry in a fixed palette and caches the
/// answer per ARGB value, so repeated colours cost one lookup.
/// </summary>
public class FixedPaletteQuantizer : ColorQuantizer
{
	public FixedPaletteQuantizer(global::System.Collections.ArrayList colors)
		: base(true)
	{
		this.colorCache = new global::System.Collections.Hashtable();
		this.paletteColors = new System.Windows.Media.Color[colors.Count];
		// CopyTo throws if the list holds anything other than Colors.
		colors.CopyTo(this.paletteColors);
	}

	protected override byte QuantizePixel(System.Windows.Media.Color color)
	{
		byte b = 0;
		// The four channel bytes are packed into one Int32 key. The byte order depends on the
		// machine, but each distinct ARGB colour still gets a distinct key.
		bool flag = this.colorCache.ContainsKey(BitConverter.ToInt32(new byte[] { color.A, color.R, color.G, color.B }, 0));
		if (flag)
		{
			b = (byte)this.colorCache[BitConverter.ToInt32(new byte[] { color.A, color.R, color.G, color.B }, 0)];
		}
		else
		{
			// Fully transparent pixels go to the first palette entry whose alpha is 0. If there is
			// no such entry, b stays 0.
			bool flag2 = color.A == 0;
			if (flag2)
			{
				for (int i = 0; i < this.paletteColors.Length; i++)
				{
					bool flag3 = this.paletteColors[i].A != 0;
					if (!flag3)
					{
						b = (byte)i;
						break;
					}
				}
			}
			else
			{
				// Nearest means the smallest squared RGB distance, and alpha is ignored. For
				// example, colour (10,20,30) against entry (12,20,27) gives 4+0+9=13. Because the
				// comparison is strict, a tie keeps the lower index, and an exact match (distance
				// 0) ends the search early.
				int num = int.MaxValue;
				int r = (int)color.R;
				int g = (int)color.G;
				int b2 = (int)color.B;
				for (int j = 0; j < this.paletteColors.Length; j++)
				{
					System.Windows.Media.Color paletteColor = this.paletteColors[j];
					int num2 = (int)(paletteColor.R - r);
					int num3 = (int)(paletteColor.G - g);
					int num4 = (int)(paletteColor.B - b2);
					int num5 = num2 * num2 + num3 * num3 + num4 * num4;
					bool flag4 = num5 < num;
					if (flag4)
					{
						b = (byte)j;
						num = num5;
						bool flag5 = num5 == 0;
						if (flag5)
						{
							break;
						}
					}
				}
			}
			// Add is reached only when the key was missing, so it never meets a duplicate.
			this.colorCache.Add(BitConverter.ToInt32(new byte[] { color.A, color.R, color.G, color.B }, 0), b);
		}
		return b;
	}

	/// <summary>
	/// Returns a new List built from the palette array in its original order.
	/// </summary>
	protected override global::System.Collections.Generic.List<System.Windows.Media.Color> BuildPalette()
	{
		global::System.Collections.Generic.List<System.Windows.Media.Color> list = System.Linq.Enumerable.ToList<System.Windows.Media.Color>(this.paletteColors);
		return list;
	}

	private readonly global::System.Collections.Hashtable colorCache;

	protected System.Windows.Media.Color[] paletteColors;
}
/// <summary>
/// Builds time-limited signed authorization strings from AccessKey and SecretKey and sends HTTP
/// requests that carry them in a header. Both keys are empty until they are assigned from outside
/// the class.
/// </summary>
internal sealed class ApiHelper
{
	public ApiHelper()
	{
	}

	public static string AccessKey = string.Empty;
	public static string SecretKey = string.Empty;
	
	/// <summary>
	/// The epoch is converted to local time, so subtracting it from a local time gives seconds
	/// since the epoch, truncated to int.
	/// </summary>
	private static int ToUnixTime(DateTime time)
	{
		DateTime d = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		TimeSpan timeSpan = time - d;
		int result = (int)timeSpan.TotalSeconds;
		return result;
	}

	/// <summary>
	/// Signs in two HMAC stages. The key time is "start" plus a separator plus "start+900" (for
	/// example 1000 and 1900), and it is HMAC'd with SecretKey to give a signing key. Next, method,
	/// path, parameters and headers are joined, each followed by the same separator, and SHA-1
	/// hashed. That hash goes into a string-to-sign together with the key time. HMAC of that string
	/// with the signing key gives the signature, which is returned with the access key, the key
	/// time (twice) and both lists.
	/// </summary>
	public static string BuildSignedUrl(string method, string path, string headerList, string paramList)
	{
		method = method.ToLower();
		// A fixed prefix is added unless the path already starts with it, so "x" and a prefixed
		// "x" sign the same way.
		bool flag = path.IndexOf(StringTable.ays(1503819521)) != 0;
		if (flag)
		{
			path = StringTable.ays(1503819521) + path;
		}
		string text = string.Empty;
		int num = ApiHelper.ToUnixTime(DateTime.Now);
		int num2 = ApiHelper.ToUnixTime(DateTime.Now.AddMinutes(15.0));
		text = num.ToString() + StringTable.ays(1503803404) + num2.ToString();
		string text2 = ApiHelper.ComputeHmacSha1(text, ApiHelper.SecretKey);
		string text3 = string.Concat(new string[]
		{
			method,
			StringTable.ays(1503809754),
			path,
			StringTable.ays(1503809754),
			paramList,
			StringTable.ays(1503809754),
			headerList,
			StringTable.ays(1503809754)
		});
		string text4 = string.Empty;
		text4 = ApiHelper.ComputeSha1(text3);
		string text5 = string.Concat(new string[]
		{
			StringTable.ays(1503879599),
			text,
			StringTable.ays(1503809754),
			text4,
			StringTable.ays(1503809754)
		});
		string arg = ApiHelper.ComputeHmacSha1(text5, text2);
		string result = string.Concat(new string[]
		{
			StringTable.ays(1503879611),
			ApiHelper.AccessKey,
			StringTable.ays(1503879581),
			text,
			StringTable.ays(1503879649),
			text,
			StringTable.ays(1503879668),
			headerList,
			StringTable.ays(1503879642),
			paramList,
			StringTable.ays(1503879715),
			arg
		});
		return result;
	}

	/// <summary>
	/// Encodes the input as UTF-8 and formats each hash byte with the table's format string; the
	/// whole result is then lowercased.
	/// </summary>
	public static string ComputeSha1(string input)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(input);
		byte[] array = System.Security.Cryptography.SHA1.Create().ComputeHash(bytes);
		StringBuilder stringBuilder = new StringBuilder();
		byte[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			byte b = array2[i];
			stringBuilder.Append(b.ToString(StringTable.ays(1503800349)));
		}
		return stringBuilder.ToString().ToLower();
	}

	/// <summary>
	/// Both key and input use Encoding.Default rather than UTF-8, so ComputeSha1 and this method
	/// can encode non-ASCII text differently.
	/// </summary>
	public static string ComputeHmacSha1(string input, string key)
	{
		System.Security.Cryptography.HMACSHA1 hmacsha = new System.Security.Cryptography.HMACSHA1(Encoding.Default.GetBytes(key));
		byte[] value = hmacsha.ComputeHash(Encoding.Default.GetBytes(input));
		StringBuilder stringBuilder = new StringBuilder();
		byte[] array = value;
		for (int i = 0; i < array.Length; i++)
		{
			byte b = array[i];
			stringBuilder.AppendFormat(StringTable.ays(1503879735), b);
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Signs with an empty header list and parameter list. The same signature is appended to the
	/// URL and also sent as the header in UploadFile.
	/// </summary>
	public static string SignRequest(string baseUrl, string key, string filePath)
	{
		string text = ApiHelper.BuildSignedUrl(StringTable.ays(1503879684), key, string.Empty, string.Empty);
		string url = baseUrl + key + StringTable.ays(1503879710) + text;
		string result = ApiHelper.UploadFile(url, filePath, text);
		return result;
	}

	/// <summary>
	/// Returns the initial table string on success, or the message if a WebException occurs. Errors
	/// from opening the file happen before the try block and propagate to the caller.
	/// </summary>
	public static string UploadFile(string url, string filePath, string authorization)
	{
		string text = StringTable.ays(1503825226);
		System.Net.WebClient webClient = new System.Net.WebClient();
		webClient.Headers.Add(StringTable.ays(1503836554), authorization);
		webClient.Credentials = System.Net.CredentialCache.DefaultCredentials;
		global::System.IO.FileStream fileStream = new global::System.IO.FileStream(filePath, System.IO.FileMode.Open, global::System.IO.FileAccess.Read);
		global::System.IO.BinaryReader reader = new global::System.IO.BinaryReader(fileStream);
		try
		{
			// Reads the whole file into memory in one call. Closing the reader in finally also
			// closes fileStream.
			byte[] buffer = reader.ReadBytes((int)fileStream.Length);
			global::System.IO.Stream stream = webClient.OpenWrite(url, StringTable.ays(1503879787));
			bool canWrite = stream.CanWrite;
			if (canWrite)
			{
				stream.Write(buffer, 0, buffer.Length);
			}
			stream.Close();
		}
		catch (WebException ex)
		{
			text = ex.Message;
		}
		finally
		{
			reader.Close();
		}
		return text;
	}

	/// <summary>
	/// Reads the response body and throws it away. The result is the initial table string when the
	/// request succeeds, or the exception message when any exception occurs.
	/// </summary>
	public static string SendRequest(string baseUrl, string key)
	{
		string text = StringTable.ays(1503825226);
		string text2 = ApiHelper.BuildSignedUrl(StringTable.ays(1503879781), key, string.Empty, string.Empty);
		string address = baseUrl + key;
		System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(address);
		httpWebRequest.Method = StringTable.ays(1503879781);
		httpWebRequest.Headers.Add(StringTable.ays(1503836554), text2);
		try
		{
			System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
			new global::System.IO.StreamReader(httpWebResponse.GetResponseStream()).ReadToEnd();
		}
		catch (Exception ex)
		{
			text = ex.Message;
		}
		return text;
	}

	/// <summary>
	/// Downloads into a temporary file inside a new folder next to savePath, then moves the file
	/// into place and deletes the folder. Any exception, including File.Move finding that savePath
	/// already exists, is returned as a message rather than thrown.
	/// </summary>
	public static string DownloadFile(string baseUrl, string key, string savePath)
	{
		string text = StringTable.ays(1503825226);
		string directoryName = global::System.IO.Path.GetDirectoryName(savePath);
		string path = directoryName + StringTable.ays(1503879794);
		global::System.IO.Directory.CreateDirectory(path);
		string text2 = path + StringTable.ays(1503819831) + global::System.IO.Path.GetFileName(savePath) + StringTable.ays(1503879758);
		bool flag = global::System.IO.File.Exists(text2);
		if (flag)
		{
			// A leftover temporary file is deleted first, so Append mode below starts from an
			// empty file.
			global::System.IO.File.Delete(text2);
		}
		global::System.IO.FileStream fileStream = null;
		try
		{
			fileStream = new global::System.IO.FileStream(text2, global::System.IO.FileMode.Append, global::System.IO.FileAccess.Write, global::System.IO.FileShare.ReadWrite);
			System.Net.HttpWebRequest httpWebRequest = System.Net.WebRequest.Create(baseUrl + key) as System.Net.HttpWebRequest;
			httpWebRequest.Method = StringTable.ays(1503796063);
			string text3 = ApiHelper.BuildSignedUrl(StringTable.ays(1503796063), key, string.Empty, string.Empty);
			httpWebRequest.Headers.Add(StringTable.ays(1503836554), text3);
			System.Net.HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as System.Net.HttpWebResponse;
			global::System.IO.Stream responseStream = httpWebResponse.GetResponseStream();
			// Copies the response in 1024-byte chunks; a Read that returns 0 marks the end of the
			// stream.
			byte[] array = new byte[1024];
			int num = responseStream.Read(array, 0, array.Length);
			while (num > 0)
			{
				fileStream.Write(array, 0, num);
				num = responseStream.Read(array, 0, array.Length);
			}
			fileStream.Close();
			responseStream.Close();
			global::System.IO.File.Move(text2, savePath);
			global::System.IO.Directory.Delete(path, true);
		}
		catch (Exception ex)
		{
			text = ex.Message;
		}
		finally
		{
			// Closes the stream again on the error path. On the success path it was already closed
			// before the move, and a second Close does nothing.
			if (fileStream != null)
			{
				fileStream.Close();
			}
		}
		return text;
	}
}
