/*
 * Sends images to remote OCR services over HTTP and turns their JSON replies into the program's
 * own models. RecognizeImage posts a base64 PNG with an authorization value it first fetches and
 * parses. RecognizeWords and RecognizeWordsRaw post a signed ampersand-joined body, map each
 * word's corners into a BlockList, write that to OCR_Result.json and show it, yet return the raw
 * reply. BuildTableJson later reshapes such a raw reply. Every request uses an 8-second timeout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

using Newtonsoft.Json;

using static OcrService.OcrModels;

sealed partial class OcrService {
	/// <summary>
	/// Returns the whole reply decoded as UTF-8. A timeout or an error status surfaces as a
	/// WebException from GetResponse.
	/// </summary>
	public static string PostWithAuthorization(string url, string body, string authorization) {
		byte[] byteData = Encoding.UTF8.GetBytes(body);
		HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
		request.Method = "POST";
		request.ContentType = "text/json";
		// This is the byte count, not the character count: one "é" is 1 character but 2 UTF-8
		// bytes.
		request.ContentLength = byteData.Length;
		request.Timeout = 8000;
		request.Headers.Add(HttpRequestHeader.Authorization, authorization);
		using (Stream stream = request.GetRequestStream())
			stream.Write(byteData, 0, byteData.Length);
		string content;
		using (WebResponse response = request.GetResponse()) {
			StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
			content = streamReader.ReadToEnd();
			streamReader.Close();
			streamReader.Dispose();
		}
		return content;
	}

	public static string RecognizeImage(Image image) {
		string appcode = GetText("03iPEavNhH");
		// The fetched text must be a JSON object with an appcode key. If GetText failed, the text
		// is an exception message and parsing it here throws.
		appcode = ((Newtonsoft.Json.Linq.JObject) JsonConvert.DeserializeObject(appcode))["appcode"].ToString();
		byte[] bytes = NetUtil.ImageToPngCopy(image);
		string base64 = Convert.ToBase64String(bytes);
		StringBuilder sb = new StringBuilder();
		// The JSON body is built by hand, and this needs no escaping because base64 uses only
		// letters, digits, +, / and =.
		string paramStr = "\"image\":\"{0}\"";
		paramStr = string.Format(paramStr, "data:image/png;base64," + base64);
		sb.Append("{");
		sb.Append(paramStr);
		sb.Append("}");
		string result = PostWithAuthorization("https://tysbgpu.market.alicloudapi.com/api/predict/ocr_general", sb.ToString(), appcode);

		// The relative path resolves against the current working directory and overwrites any
		// earlier result.
		File.WriteAllText("OCR_Result.json", result);

		ShellExtensions.ShowInfoMessage(result);
		return result;
	}

	/// <summary>
	/// Each of the 16 hash bytes becomes two uppercase hex digits through "X2" (0x0A gives "0A"),
	/// so the result has 32 characters. Null input returns null.
	/// </summary>
	public static string ComputeMd5(string text) {
		if (text == null)
			return null;
		MD5 md5 = MD5.Create();
		byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; ++i)
			sb.Append(hash[i].ToString("X2"));
		return sb.ToString();
	}

	public static string RecognizeWords(Image image) {
		byte[] bytes = NetUtil.ImageToPngCopy(image);
		string ImageToBase64 = "image=" + Convert.ToBase64String(bytes);
		string app_key = "Sxe505Kas8tW0v2t24Ozb5hmikUc2I";
		// The signature covers only the decimal length of the image= string plus the key; a
		// 1000-character string signs "1000&" followed by the key.
		string sign = ComputeMd5(ImageToBase64.Length.ToString() + "&" + app_key);
		// UrlEncode is applied to the whole image= string, so its +, / and = characters become
		// percent escapes.
		string paramx = "app_id=2174372713&" + HttpUtility.UrlEncode(ImageToBase64) + "&" + app_key + "&sign=" + sign + "&version=1.7&type=0";
		string result = PostJson("https://api.youtu.qq.com/ocrapi/tableocr", paramx);
		// Inside OcrService, OcrResponse resolves to the nested OcrService.OcrModels.OcrResponse
		// and not to the top-level OcrModels class.
		OcrResponse resultRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<OcrResponse>(result);
		BlockListModels.BlockList resultTemp = new BlockListModels.BlockList();
		resultTemp.result = new List<BlockListModels.TextBlock>();
		resultTemp.isHasLocation = true;
		// A null data or prism_wordsInfo throws here.
		for (int i = 0; i < resultRoot.data.prism_wordsInfo.Count; i++) {
			string finalText = resultRoot.data.prism_wordsInfo[i].word.Trim();

			BlockListModels.TextBlock ryTemp = new BlockListModels.TextBlock();
			ryTemp.Text = finalText;
			var points = resultRoot.data.prism_wordsInfo[i].pos;
			ryTemp.TopLeft = new Point(points[0].x, points[0].y);
			ryTemp.TopRight = new Point(points[1].x, points[1].y);
			ryTemp.BottomRight = new Point(points[2].x, points[2].y);
			ryTemp.BottomLeft = new Point(points[3].x, points[3].y);
			resultTemp.result.Add(ryTemp);
		}
		string jsonTemp = Newtonsoft.Json.JsonConvert.SerializeObject(resultTemp);

		File.WriteAllText("OCR_Result.json", jsonTemp);

		ShellExtensions.ShowInfoMessage(jsonTemp);
		
		// The method returns the raw reply rather than the BlockList JSON, and that raw form is
		// what BuildTableJson parses.
		return result;
	}

	/// <summary>
	/// Runs the same request, mapping, file write and message as RecognizeWords, and it also
	/// returns the raw reply.
	/// </summary>
	public static string RecognizeWordsRaw(Image image) {
		byte[] bytes = NetUtil.ImageToPngCopy(image);
		string ImageToBase64 = "image=" + Convert.ToBase64String(bytes);
		string app_key = "Sxe505Kas8tW0v2t24Ozb5hmikUc2I";
		string sign = ComputeMd5(ImageToBase64.Length.ToString() + "&" + app_key);
		string paramx = "app_id=2174372713&" + HttpUtility.UrlEncode(ImageToBase64) + "&" + app_key + "&sign=" + sign + "&version=1.7&type=0";
		string result = PostJson("https://api.youtu.qq.com/ocrapi/tableocr", paramx);
		OcrResponse resultRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<OcrResponse>(result);
		BlockListModels.BlockList resultTemp = new BlockListModels.BlockList();
		resultTemp.result = new List<BlockListModels.TextBlock>();
		resultTemp.isHasLocation = true;
		for (int i = 0; i < resultRoot.data.prism_wordsInfo.Count; i++) {
			string finalText = resultRoot.data.prism_wordsInfo[i].word.Trim();

			BlockListModels.TextBlock ryTemp = new BlockListModels.TextBlock();
			ryTemp.Text = finalText;
			var points = resultRoot.data.prism_wordsInfo[i].pos;
			ryTemp.TopLeft = new Point(points[0].x, points[0].y);
			ryTemp.TopRight = new Point(points[1].x, points[1].y);
			ryTemp.BottomRight = new Point(points[2].x, points[2].y);
			ryTemp.BottomLeft = new Point(points[3].x, points[3].y);
			resultTemp.result.Add(ryTemp);
		}
		string jsonTemp = Newtonsoft.Json.JsonConvert.SerializeObject(resultTemp);

		File.WriteAllText("OCR_Result.json", jsonTemp);

		ShellExtensions.ShowInfoMessage(jsonTemp);
		
		return result;
	}

	/// <summary>
	/// Only prism_tablesInfo[0] is read: a reply with no tables throws ArgumentOutOfRangeException,
	/// and any further tables are ignored.
	/// </summary>
	public static string BuildTableJson(string json) {
		OcrResponse resultRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<OcrResponse>(json);
		TableModels.TableResult resultTemp = new TableModels.TableResult();
		resultTemp.maxcol = resultRoot.data.prism_tablesInfo[0].xCellSize;
		resultTemp.maxrow = resultRoot.data.prism_tablesInfo[0].yCellSize;
		resultTemp.cells = new List<TableModels.TableCell>();
		for (int i = 0; i < resultRoot.data.prism_tablesInfo[0].cellInfos.Count; i++) {
			CellInfo temp = resultRoot.data.prism_tablesInfo[0].cellInfos[i];
			TableModels.TableCell cellTemp= new TableModels.TableCell();
			// Y values become rows and X values become columns; for example, xsc=1, xec=2, ysc=0,
			// yec=0 gives a cell on row 0 spanning columns 1 to 2.
			int start_row = temp.YStart;
			int end_row = temp.YEnd;
			int start_col = temp.XStart;
			int end_col = temp.XEnd;
			cellTemp.start_col = start_col;
			cellTemp.end_col = end_col;
			cellTemp.start_row = start_row;
			cellTemp.end_row = end_row;
			cellTemp.Text = temp.word;
			resultTemp.cells.Add(cellTemp);
		}
		string result = Newtonsoft.Json.JsonConvert.SerializeObject(resultTemp);
		return result;
	}
	
	/// <summary>
	/// Same as PostWithAuthorization but without an Authorization header.
	/// </summary>
	public static string PostJson(string url, string body) {
		byte[] byteData = Encoding.UTF8.GetBytes(body);
		HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
		request.Method = "POST";
		request.ContentType = "text/json";
		request.ContentLength = byteData.Length;
		request.Timeout = 8000;

		using (Stream stream = request.GetRequestStream())
			stream.Write(byteData, 0, byteData.Length);

		string content;
		using (WebResponse response = request.GetResponse()) {
			StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
			content = streamReader.ReadToEnd();
			streamReader.Close();
			streamReader.Dispose();
		}
		return content;
	}

	/// <summary>
	/// Issues a GET and decodes the reply with the system default encoding. Any exception,
	/// including a timeout or a malformed URL, is caught, and its message is returned as the
	/// content.
	/// </summary>
	public static string GetText(string url) {
		string content;
		try {
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
			request.Timeout = 8000;
			HttpWebResponse response = (HttpWebResponse) request.GetResponse();
			Stream stream = response.GetResponseStream();
			StreamReader reader = new StreamReader(stream, Encoding.Default);
			StringBuilder sb = new StringBuilder();
			// Every line, including the last, gets CRLF appended, so "a\nb" becomes "a\r\nb\r\n".
			// An empty reply gives an empty string.
			while (-1 != reader.Peek())
				sb.Append(reader.ReadLine() + "\r\n");
			content = sb.ToString();

			response.Close();
		} catch (Exception ex) {
			content = ex.Message;
		}
		return content;
	}
}
