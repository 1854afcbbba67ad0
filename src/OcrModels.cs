/*
 * Plain data classes for an OCR reply: an error code and message, plus a list of recognized lines,
 * each with its text, a left/top/width/height box and per-character boxes.
 */
using System.Collections.Generic;

public sealed class OcrModels {
	public OcrModels()
	{
	}

	public sealed class CharInfo
	{
		public string Char { get; set; }

		public OcrModels.BoundingBox location { get; set; }
	}

	public sealed class BoundingBox
	{
		public int left { get; set; }

		public int top { get; set; }

		public int width { get; set; }

		public int height { get; set; }
	}

	public sealed class OcrResponse
	{
		public int error_code { get; set; }

		public string error_msg { get; set; }

		public List<OcrModels.WordResult> words_result { get; set; }
	}

	public sealed class WordResult
	{
		public OcrModels.BoundingBox location { get; set; }

		public List<OcrModels.CharInfo> chars { get; set; }

		public string words { get; set; }
	}
}
