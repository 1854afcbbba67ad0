/*
 * Data holders for a grid of cells: CellGrid has row and column counts and a list of SheetCell
 * items. Each cell has text plus start and end row and column, so one cell can span several rows
 * or columns. The properties pass values through with no checks, and cells stays null until it is
 * assigned.
 */
using System.Collections.Generic;

public sealed class SheetData
{
    public SheetData()
    {
    }

    public sealed class SheetCell
    {
        #region PROPERTY
        private string text_;
        public string text { get { return text_; } set { text_ = value; } }
        private int startRow;
        public int start_row { get { return startRow; } set { startRow = value; } }
        private int endRow;
        public int end_row { get { return endRow; } set { endRow = value; } }
        private int startColumn;
        public int start_column { get { return startColumn; } set { startColumn = value; } }
        private int endColumn;
        public int end_column { get { return endColumn; } set { endColumn = value; } }
        #endregion
    }
    public sealed class CellGrid
    {
        #region PROPERTY
        private List<SheetData.SheetCell> cellList;
        public List<SheetData.SheetCell> cells { get { return cellList; } set { cellList = value; } }
        private int columnCount;
        public int columns { get { return columnCount; } set { columnCount = value; } }
        private int rowCount;
        public int rows { get { return rowCount; } set { rowCount = value; } }
        #endregion
    }
}
