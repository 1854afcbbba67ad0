using System.Collections.Generic;
using mshtml;

namespace WinHtmlEditor.Table
{
    /// <summary>
    /// Grid model of a table: CoordinateMap[column, row] holds the DOM position of the cell that
    /// covers the slot, CoordinateCellMap maps each slot to its cell and CellCoordinateMap each
    /// cell to all of its slots.
    /// </summary>
    internal sealed class TableGrid
    {
        public TableGrid(int colCount, int rowCount)
        {
            ColCount = colCount;
            RowCount = rowCount;
            CoordinateMap = new GridPoint[colCount, rowCount];
            CoordinateCellMap = new Dictionary<GridPoint, HTMLTableCell>();
            CellCoordinateMap = new Dictionary<HTMLTableCell, List<GridPoint>>();
        }

        public int ColCount { get; private set; }

        public int RowCount { get; private set; }

        public GridPoint[,] CoordinateMap { get; private set; }

        public Dictionary<GridPoint, HTMLTableCell> CoordinateCellMap { get; private set; }

        public Dictionary<HTMLTableCell, List<GridPoint>> CellCoordinateMap { get; private set; }

        /// <summary>
        /// All slots the given cells cover.
        /// </summary>
        public List<GridPoint> GetCellCoordinateList(IList<HTMLTableCell> cells)
        {
            var list = new List<GridPoint>();
            foreach (var cell in cells)
            {
                list.AddRange(CellCoordinateMap[cell]);
            }
            return list;
        }
    }
}
