/*
 * Holds JSON-mapped data for a recognition result: an angle, an error code and message, and a list
 * of items, each with text, a string and an ItemBounds box of x, y, width and height. Json.NET
 * fills these through the public properties, whose names serve as the JSON keys.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

internal sealed class ResultTypes
{
	/// <summary>
	/// Box of one item in integer coordinates; values are stored exactly as given, with no range
	/// checks.
	/// </summary>
	public sealed class ItemBounds
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int xValue;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int yValue;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int widthValue;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int heightValue;

		public int x
		{
			get
			{
				return xValue;
			}
			set
			{
				xValue = value;
			}
		}

		public int y
		{
			get
			{
				return yValue;
			}
			set
			{
				yValue = value;
			}
		}

		public int width
		{
			get
			{
				return widthValue;
			}
			set
			{
				widthValue = value;
			}
		}

		public int height
		{
			get
			{
				return heightValue;
			}
			set
			{
				heightValue = value;
			}
		}
	}

	public sealed class ResultItem
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string itemText;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ItemBounds itemCoord;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string itemString;

		/// <summary>
		/// Json.NET reads and writes this property under the key item rather than under its
		/// property name.
		/// </summary>
		[JsonProperty("item")]
		public string ItemText
		{
			get
			{
				return itemText;
			}
			set
			{
				itemText = value;
			}
		}

		/// <summary>
		/// Maps to a nested object whose keys are the ItemBounds property names x, y, width and
		/// height.
		/// </summary>
		public ItemBounds itemcoord
		{
			get
			{
				return itemCoord;
			}
			set
			{
				itemCoord = value;
			}
		}

		public string itemstring
		{
			get
			{
				return itemString;
			}
			set
			{
				itemString = value;
			}
		}
	}

	public sealed class RecognitionResult
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private float angleValue;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int errorCodeValue;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string errorMessage;

		/// <summary>
		/// Has no initializer, so items stays null when the JSON lacks that key or no list is
		/// assigned.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<ResultItem> itemList;

		public float angle
		{
			get
			{
				return angleValue;
			}
			set
			{
				angleValue = value;
			}
		}

		public int errorcode
		{
			get
			{
				return errorCodeValue;
			}
			set
			{
				errorCodeValue = value;
			}
		}

		public string errormsg
		{
			get
			{
				return errorMessage;
			}
			set
			{
				errorMessage = value;
			}
		}

		public List<ResultItem> items
		{
			get
			{
				return itemList;
			}
			set
			{
				itemList = value;
			}
		}
	}
}
