using System.Diagnostics;
using DSkin.DirectUI;

/// <summary>
/// A picture box tagged with its Row and Column. Both start at 0.
/// </summary>
public sealed class GridPictureBox : DuiPictureBox
{
	public GridPictureBox()
	{
	}

	public int Row
	{
		get
		{
			return this.row;
		}
		set
		{
			this.row = value;
		}
	}

	public int Column
	{
		get
		{
			return this.column;
		}
		set
		{
			this.column = value;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int row;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int column;
}
