using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

/// <summary>
/// Containers for the recognition service's JSON reply. Only the nested types carry data.
/// </summary>
public sealed class OneNoteOcrReply
{
	public OneNoteOcrReply()
	{
	}

	/// <summary>
	/// Properties for missing keys keep their defaults: null for lists and text, 0 for score.
	/// </summary>
	public sealed class TextBlock
	{
		public TextBlock()
		{
		}

		/// <summary>
		/// The JSON key is pinned to "box", so this property can be renamed freely. The score
		/// property below has no attribute, so its C# name is its JSON key.
		/// </summary>
		[JsonProperty("box")]
		public List<List<int>> Boxes
		{
			get
			{
				return this.boxes;
			}
			set
			{
				this.boxes = value;
			}
		}

		public double score
		{
			get
			{
				return this.scoreValue;
			}
			set
			{
				this.scoreValue = value;
			}
		}

		[JsonProperty("text")]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<List<int>> boxes;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double scoreValue;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string text;
	}

	public sealed class ApiResponse
	{
		public ApiResponse()
		{
		}

		/// <summary>
		/// A reply without "code" leaves StatusCode at 0.
		/// </summary>
		[JsonProperty("code")]
		public int StatusCode
		{
			get
			{
				return this.statusCode;
			}
			set
			{
				this.statusCode = value;
			}
		}

		/// <summary>
		/// Newtonsoft leaves this null when the reply has no "data" key, so callers must check for
		/// null before iterating.
		/// </summary>
		[JsonProperty("data")]
		public List<TextBlock> Blocks
		{
			get
			{
				return this.blocks;
			}
			set
			{
				this.blocks = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int statusCode;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<TextBlock> blocks;
	}
}
