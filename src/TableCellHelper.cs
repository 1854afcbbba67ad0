/*
 * Turns a sparse spreadsheet model into markup text. SortCells orders the cell ranges by start row
 * and then start column. BuildCellText walks the maxrow by maxcol grid in that same order,
 * consuming one range per matching position and emitting empty cells for gaps, while skipping
 * cells already covered by an earlier span. NaturalStringComparer orders objects by their string
 * form with numeric-aware comparison from the Windows shell library, placing nulls first.
 * RenderStateContainer only nests flag holders whose fields all start false or zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

internal sealed class RenderStateContainer
{
	public RenderStateContainer()
	{
	}

	internal sealed class RenderStateScope
	{
		public RenderStateScope()
		{
		}

		internal sealed class RenderFlags
		{
			internal bool IsActive = false;

			internal bool IsSelected = false;

			internal bool IsLocked = false;

			internal bool IsVisible = false;

			internal bool IsHovered = false;

			internal int Depth = 0;

			internal int Index = 0;

			internal int Count = 0;

			internal bool IsEnabled = false;

			public RenderFlags()
			{
			}
		}
	}
}

public sealed class NaturalStringComparer : IComparer
{
	/// <summary>
	/// StrCmpLogicalW compares digit runs by numeric value, so "file2" sorts before "file10"; the
	/// import is available only on Windows.
	/// </summary>
	[DllImport("Shlwapi.dll", EntryPoint = "StrCmpLogicalW", CharSet = CharSet.Unicode)]
	private static extern int StrCmpLogical(string p0, string p1);

	public NaturalStringComparer()
	{
	}

	public int Compare(object x, object y)
	{
		int result;
		// Nulls sort before any object and two nulls are equal; other values are compared by
		// ToString.
		if (x == null && y == null)
		{
			result = 0;
		}
		else if (x == null)
		{
			result = -1;
		}
		else if (y == null)
		{
			result = 1;
		}
		else
		{
			result = NaturalStringComparer.StrCmpLogical(x.ToString(), y.ToString());
		}
		return result;
	}
}

internal sealed partial class TableCellHelper
{
	public TableCellHelper()
	{
	}

	public static SpreadsheetModel.SheetGrid SortCells(SpreadsheetModel.SheetGrid accExcelData)
	{
		SpreadsheetModel.SheetGrid PositionExcel;
		try
		{
			// List.Sort is not stable, so cells sharing a start column may swap places. The
			// comparison delegate is created once and kept in a static field.
			accExcelData.cells.Sort(TableCellHelper.CellComparerCache.CachedComparison ?? (TableCellHelper.CellComparerCache.CachedComparison = new Comparison<SpreadsheetModel.CellRange>(TableCellHelper.CellComparerCache.Instance.CompareCells)));
			List<List<SpreadsheetModel.CellRange>> listOut = new List<List<SpreadsheetModel.CellRange>>();
			int maxrow = accExcelData.maxrow;
			int maxcol = accExcelData.maxcol;
			// Example: cells at (row 1, col 2), (row 0, col 3) and (row 1, col 0) come out as
			// (0,3), (1,0), (1,2). Cells whose start row is negative or not below maxrow are left
			// out of the result.
			for (int currentRow = 0; currentRow < maxrow; currentRow++)
			{
				List<SpreadsheetModel.CellRange> current = new List<SpreadsheetModel.CellRange>();
				bool add = false;
				for (int i = 0; i < accExcelData.cells.Count; i++)
				{
					if ((accExcelData.cells[i].start_col != -1 || accExcelData.cells[i].start_row != -1) && accExcelData.cells[i].start_row == currentRow)
					{
						current.Add(accExcelData.cells[i]);
						add = true;
					}
				}
				if (add)
				{
					listOut.Add(current);
				}
			}
			SpreadsheetModel.SheetGrid ac2 = new SpreadsheetModel.SheetGrid();
			ac2.maxrow = maxrow;
			ac2.maxcol = maxcol;
			List<SpreadsheetModel.CellRange> lt = new List<SpreadsheetModel.CellRange>();
			for (int k = 0; k < listOut.Count; k++)
			{
				for (int j = 0; j < listOut[k].Count; j++)
				{
					lt.Add(listOut[k][j]);
				}
			}
			ac2.cells = lt;
			PositionExcel = ac2;
		}
		catch (Exception)
		{
			throw;
		}
		return PositionExcel;
	}

	public static string BuildCellText(SpreadsheetModel.SheetGrid accExcelData)
	{
		string xmlScript = "";
		List<SpreadsheetModel.CellRange> Positions = accExcelData.cells;
		int maxrow = accExcelData.maxrow;
		int maxcol = accExcelData.maxcol;
		bool[,] isMerge = new bool[maxrow, maxcol];
		for (int m = 0; m < maxrow; m++)
		{
			for (int n = 0; n < maxcol; n++)
			{
				isMerge[m, n] = false;
			}
		}
		StringBuilder cellFormatString = new StringBuilder(StringTable.Get(1503886240));
		cellFormatString.Append(StringTable.Get(1503886260));
		cellFormatString.Append(StringTable.Get(1503886237));
		cellFormatString.Append(StringTable.Get(1503886332));
		string cellFormat = cellFormatString.ToString();
		xmlScript = StringTable.Get(1503886294) + cellFormat + StringTable.Get(1503886372);
		// row is a cursor into Positions, which must be ordered as SortCells returns them, because
		// only the range at the cursor is compared with the current grid cell.
		int row = 0;
		bool newRow = false;
		// Example: a 2x2 grid with one range from (0,0) to (0,1) holding text A writes A spanning
		// two columns, skips (0,1) as covered, then writes two empty cells for row 1.
		for (int currentRow = 0; currentRow < maxrow; currentRow++)
		{
			for (int currentCol = 0; currentCol < maxcol; currentCol++)
			{
				int rowspan = 1;
				int colspan = 1;
				string val = string.Empty;
				bool empty = false;
				SpreadsheetModel.CellRange pos = new SpreadsheetModel.CellRange();
				bool flag = row < Positions.Count && Positions[row] != null;
				if (flag)
				{
					pos = Positions[row];
					int e_row = pos.start_row;
					int eRow = pos.end_row;
					int e_col = pos.start_col;
					int eCol = pos.end_col;
					rowspan = eRow - e_row + 1;
					colspan = eCol - e_col + 1;
					// A range is consumed when it starts at or before the current cell in both row
					// and column. Otherwise the cell is empty and, unless an earlier span covers
					// it, is written as a 1x1 cell.
					empty = (e_row > currentRow || e_col > currentCol);
				}
				else
				{
					empty = true;
				}
				bool flag2 = empty;
				if (flag2)
				{
					bool flag3 = isMerge[currentRow, currentCol];
					if (flag3)
					{
						continue;
					}
					rowspan = 1;
					colspan = 1;
				}
				else
				{
					val = pos.Text;
					row++;
				}
				// Marks the span as covered; a span reaching past maxrow or maxcol throws
				// IndexOutOfRangeException here.
				for (int i = currentRow; i < currentRow + rowspan; i++)
				{
					for (int j = currentCol; j < currentCol + colspan; j++)
					{
						isMerge[i, j] = true;
					}
				}
				// The row separator is written before the first cell emitted after a row ends, so
				// none precedes the first row and none follows the last.
				bool flag4 = newRow;
				if (flag4)
				{
					xmlScript += StringTable.Get(1503886384);
					newRow = false;
				}
				// Span fragments are added only when a span exceeds 1, and three substrings of the
				// cell text are each replaced by the same fragment.
				string box = rowspan == 1 ? string.Empty : string.Format(StringTable.Get(1503886336), rowspan);
				string col = colspan == 1 ? string.Empty : string.Format(StringTable.Get(1503886356), colspan);
				string dir = (val != null) ? val.Replace(StringTable.Get(1503817065), StringTable.Get(1503794359)).Replace(StringTable.Get(1503809754), StringTable.Get(1503794359)).Replace(StringTable.Get(1503809730), StringTable.Get(1503794359)) : null;
				xmlScript = string.Concat(new string[]
				{
					xmlScript,
					StringTable.Get(1503886456),
					box,
					StringTable.Get(1503818329),
					col,
					StringTable.Get(1503886415),
					dir,
					StringTable.Get(1503886424)
				});
			}
			newRow = true;
		}
		// If the assembled text equals this table entry, ArgumentNullException is thrown and the
		// closing fragment is not added.
		bool flag5 = xmlScript == StringTable.Get(1503886420);
		if (flag5)
		{
			throw new ArgumentNullException();
		}
		xmlScript += StringTable.Get(1503886529);
		return xmlScript;
	}

	[Serializable]
	private sealed partial class CellComparerCache
	{
		public CellComparerCache()
		{
		}

		public static readonly TableCellHelper.CellComparerCache Instance = new TableCellHelper.CellComparerCache();

		/// <summary>
		/// Filled on first use by SortCells and reused afterwards.
		/// </summary>
		public static Comparison<SpreadsheetModel.CellRange> CachedComparison;

		/// <summary>
		/// Orders cells by start column, so each row lists its cells left to right.
		/// </summary>
		public int CompareCells(SpreadsheetModel.CellRange x, SpreadsheetModel.CellRange y)
		{
			return x.start_col.CompareTo(y.start_col);
		}
	}
}

internal sealed class ReservedType
{
	public ReservedType()
	{
	}
}
