/*
 * Holds Newtonsoft.Json deserialization targets for an OCR reply: OcrResponse carries a result
 * page and an info block of total and per-stage elapsed times, and the page's regions list gives
 * each recognized text with its confidence and bounding rectangle.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

internal sealed class BaiduRegionReply
{
	public sealed class TimingDetail
	{
		public double det_elapse
		{
			get;
			set;
		}

		public double rec_elapse
		{
			get;
			set;
		}
	}

	public sealed class TimingInfo
	{
		public double total_elapse
		{
			get;
			set;
		}

		public BaiduRegionReply.TimingDetail elapse_part
		{
			get;
			set;
		}
	}

	public sealed class BoundingBox
	{
		/// <summary>
		/// JsonProperty maps lowercase JSON keys onto PascalCase names, while right and bottom
		/// below bind to keys with their own names.
		/// </summary>
		[JsonProperty("left")]
		public int Left
		{
			get;
			set;
		}

		[JsonProperty("top")]
		public int Top
		{
			get;
			set;
		}

		public int right
		{
			get;
			set;
		}

		public int bottom
		{
			get;
			set;
		}
	}

	public sealed class OcrPage
	{
		public string lines
		{
			get;
			set;
		}

		public List<BaiduRegionReply.OcrRegion> regions
		{
			get;
			set;
		}
	}

	public sealed class OcrRegion
	{
		[JsonProperty("text")]
		public string Text
		{
			get;
			set;
		}

		public double confidence
		{
			get;
			set;
		}

		[JsonProperty("rect")]
		public BaiduRegionReply.BoundingBox Rect
		{
			get;
			set;
		}
	}

	public sealed class OcrResponse
	{
		public BaiduRegionReply.OcrPage result
		{
			get;
			set;
		}

		[JsonProperty("info")]
		public BaiduRegionReply.TimingInfo Timing
		{
			get;
			set;
		}
	}
}
