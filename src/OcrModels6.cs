using Newtonsoft.Json;
using System.Collections.Generic;

internal sealed class OcrModels6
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

		public OcrModels6.TimingDetail elapse_part
		{
			get;
			set;
		}
	}

	public sealed class BoundingBox
	{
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

		public List<OcrModels6.OcrRegion> regions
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
		public OcrModels6.BoundingBox Rect
		{
			get;
			set;
		}
	}

	public sealed class OcrResponse
	{
		public OcrModels6.OcrPage result
		{
			get;
			set;
		}

		[JsonProperty("info")]
		public OcrModels6.TimingInfo Timing
		{
			get;
			set;
		}
	}
}
