/*
 * Sorts mshtml table cells into four separate lists, each created empty by the constructor and
 * handed out by reference, so callers fill a group by adding to the list its getter returns.
 * Setters are private, so a group list cannot be replaced from outside. GetAllCells joins the four
 * groups into one list in first, second, third, fourth order.
 */
using System.Collections.Generic;
using System.Diagnostics;
using mshtml;

internal sealed class TableCellCollection
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<HTMLTableCell> firstCells;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<HTMLTableCell> secondCells;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<HTMLTableCell> thirdCells;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<HTMLTableCell> fourthCells;

	/// <summary>
	/// After construction no group is null and each starts empty.
	/// </summary>
	public TableCellCollection()
	{
		this.SetFirstCells(new List<HTMLTableCell>());
		this.SetSecondCells(new List<HTMLTableCell>());
		this.SetThirdCells(new List<HTMLTableCell>());
		this.SetFourthCells(new List<HTMLTableCell>());
	}

	public List<HTMLTableCell> GetFirstCells()
	{
		return this.firstCells;
	}

	private void SetFirstCells(List<HTMLTableCell> value)
	{
		this.firstCells = value;
	}

	public List<HTMLTableCell> GetSecondCells()
	{
		return this.secondCells;
	}

	private void SetSecondCells(List<HTMLTableCell> value)
	{
		this.secondCells = value;
	}

	public List<HTMLTableCell> GetThirdCells()
	{
		return this.thirdCells;
	}

	private void SetThirdCells(List<HTMLTableCell> value)
	{
		this.thirdCells = value;
	}

	public List<HTMLTableCell> GetFourthCells()
	{
		return this.fourthCells;
	}

	private void SetFourthCells(List<HTMLTableCell> value)
	{
		this.fourthCells = value;
	}

	/// <summary>
	/// Builds a new list on every call, so adding to or removing from the result leaves the groups
	/// unchanged, though the cell objects themselves are shared; a null group is skipped.
	/// </summary>
	public List<HTMLTableCell> GetAllCells()
	{
		List<HTMLTableCell> list = new List<HTMLTableCell>();
		bool flag = this.GetFirstCells() != null;
		if (flag)
		{
			list.AddRange(this.GetFirstCells());
		}
		bool flag2 = this.GetSecondCells() != null;
		if (flag2)
		{
			list.AddRange(this.GetSecondCells());
		}
		bool flag3 = this.GetThirdCells() != null;
		if (flag3)
		{
			list.AddRange(this.GetThirdCells());
		}
		bool flag4 = this.GetFourthCells() != null;
		if (flag4)
		{
			list.AddRange(this.GetFourthCells());
		}
		return list;
	}
}
