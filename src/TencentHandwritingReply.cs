/*
 * Holds a handwriting recognition reply as plain data. RecognitionResult sits at the top with an
 * error code, a message and a list of ResultItem. Each item carries its recognized text, one
 * ItemCoord rectangle, a list of BoundingBox rectangles and a list of WordCharacter entries. No
 * type here has logic or validation. Every property is a bare get and set, and every string, list
 * and object reference stays null until assigned. Code reading a reply has to handle null items,
 * coords, words, itemcoord and strings.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

/// <summary>
/// The outer class has no members of its own and only groups the nested types.
/// </summary>
public sealed class TencentHandwritingReply
{
	public TencentHandwritingReply()
	{
	}

	/// <summary>
	/// A rectangle with X, Y and lowercase width and height. Nothing rejects negative sizes, and
	/// unset values are 0.
	/// </summary>
	public sealed class BoundingBox
	{
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int xValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int yValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int widthValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int heightValue;

		public BoundingBox()
		{
		}

		public int X
		{
			[CompilerGenerated]
			get
			{
				return xValue;
			}
			[CompilerGenerated]
			set
			{
				xValue = value;
			}
		}

		public int Y
		{
			[CompilerGenerated]
			get
			{
				return yValue;
			}
			[CompilerGenerated]
			set
			{
				yValue = value;
			}
		}

		public int width
		{
			[CompilerGenerated]
			get
			{
				return widthValue;
			}
			[CompilerGenerated]
			set
			{
				widthValue = value;
			}
		}

		public int height
		{
			[CompilerGenerated]
			get
			{
				return heightValue;
			}
			[CompilerGenerated]
			set
			{
				heightValue = value;
			}
		}
	}

	/// <summary>
	/// ItemCoord has the same four members as BoundingBox but is a separate type. Moving values
	/// between the two means copying each property.
	/// </summary>
	public sealed class ItemCoord
	{
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int xValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int yValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int widthValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int heightValue;

		public ItemCoord()
		{
		}

		public int X
		{
			[CompilerGenerated]
			get
			{
				return xValue;
			}
			[CompilerGenerated]
			set
			{
				xValue = value;
			}
		}

		public int Y
		{
			[CompilerGenerated]
			get
			{
				return yValue;
			}
			[CompilerGenerated]
			set
			{
				yValue = value;
			}
		}

		public int width
		{
			[CompilerGenerated]
			get
			{
				return widthValue;
			}
			[CompilerGenerated]
			set
			{
				widthValue = value;
			}
		}

		public int height
		{
			[CompilerGenerated]
			get
			{
				return heightValue;
			}
			[CompilerGenerated]
			set
			{
				heightValue = value;
			}
		}
	}

	/// <summary>
	/// Nothing ties the counts of coords and words to each other or to the length of itemstring.
	/// </summary>
	public sealed class ResultItem
	{
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ItemCoord itemcoordValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string itemstringValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<BoundingBox> coordsValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<WordCharacter> wordsValue;

		public ResultItem()
		{
		}

		/// <summary>
		/// Null unless assigned; unlike the int fields of the rectangle types, it gets no default
		/// object.
		/// </summary>
		public ItemCoord itemcoord
		{
			[CompilerGenerated]
			get
			{
				return itemcoordValue;
			}
			[CompilerGenerated]
			set
			{
				itemcoordValue = value;
			}
		}

		public string itemstring
		{
			[CompilerGenerated]
			get
			{
				return itemstringValue;
			}
			[CompilerGenerated]
			set
			{
				itemstringValue = value;
			}
		}

		public List<BoundingBox> coords
		{
			[CompilerGenerated]
			get
			{
				return coordsValue;
			}
			[CompilerGenerated]
			set
			{
				coordsValue = value;
			}
		}

		public List<WordCharacter> words
		{
			[CompilerGenerated]
			get
			{
				return wordsValue;
			}
			[CompilerGenerated]
			set
			{
				wordsValue = value;
			}
		}
	}

	/// <summary>
	/// The value is a string rather than a char, so one entry may hold zero, one or several
	/// characters.
	/// </summary>
	public sealed class WordCharacter
	{
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string characterValue;

		public WordCharacter()
		{
		}

		public string character
		{
			[CompilerGenerated]
			get
			{
				return characterValue;
			}
			[CompilerGenerated]
			set
			{
				characterValue = value;
			}
		}
	}

	/// <summary>
	/// Nothing here interprets errorcode. An unset code reads as 0, the same as an explicit 0, so
	/// the code alone cannot tell a missing value from a real one.
	/// </summary>
	public sealed class RecognitionResult
	{
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int errorcodeValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string errormsgValue;

		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<ResultItem> itemsValue;

		public RecognitionResult()
		{
		}

		public int errorcode
		{
			[CompilerGenerated]
			get
			{
				return errorcodeValue;
			}
			[CompilerGenerated]
			set
			{
				errorcodeValue = value;
			}
		}

		public string errormsg
		{
			[CompilerGenerated]
			get
			{
				return errormsgValue;
			}
			[CompilerGenerated]
			set
			{
				errormsgValue = value;
			}
		}

		/// <summary>
		/// A reply may carry an error code with a null or empty list, so check errorcode and
		/// errormsg before walking items.
		/// </summary>
		public List<ResultItem> items
		{
			[CompilerGenerated]
			get
			{
				return itemsValue;
			}
			[CompilerGenerated]
			set
			{
				itemsValue = value;
			}
		}
	}
}
