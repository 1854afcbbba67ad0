internal sealed partial class TableCellHelper
{
	private sealed partial class CellComparerCache
	{
		/// <summary>
		/// Row-major order: by start_row, then by start_col.
		/// </summary>
		internal int CompareCells(SpreadsheetModel.CellRange left, SpreadsheetModel.CellRange right)
		{
			int result = left.start_row.CompareTo(right.start_row);
			return result != 0 ? result : left.start_col.CompareTo(right.start_col);
		}
	}
}
