/*
 * Holds a response as plain data: an integer success value and a list of items, each pairing a
 * content string with a frame list of strings.
 */
using System.Collections.Generic;
using System.Diagnostics;

public sealed class SougouOcr
{
    /// <summary>
    /// Each field stays null until assigned; nothing here parses the frame strings.
    /// </summary>
    public sealed class SougouOcrItem
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string content_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<string> frame_;

        public SougouOcrItem()
		{
		}

		public string content
		{
			get
			{
				return this.content_;
			}
			set
			{
				this.content_ = value;
			}
		}

		public List<string> frame
		{
			get
			{
				return this.frame_;
			}
			set
			{
				this.frame_ = value;
			}
		}
	}

	public sealed class SougouOcrResponse
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<SougouOcrItem> result_;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int success_;

		public SougouOcrResponse()
		{
		}

		public List<SougouOcrItem> result
		{
			get
			{
				return this.result_;
			}
			set
			{
				this.result_ = value;
			}
		}

		/// <summary>
		/// No value of success is interpreted in these classes.
		/// </summary>
		public int success
		{
			get
			{
				return this.success_;
			}
			set
			{
				this.success_ = value;
			}
		}
	}
}
