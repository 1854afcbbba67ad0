/*
 * Tracks a rectangular cell selection that the user drags across an HTML table in a hosted
 * WebBrowser, and edits that table's structure: inserting and deleting rows and columns, merging
 * the selected cells, unmerging through a page script, restyling borders and removing the whole
 * table. Mouse-down on a cell records the anchor cell and its table, mouse-over with the left
 * button held extends the selection, and mouse-up ends the drag. Structural edits work on a
 * TableGrid that maps every visual slot of the table, spans included, to the DOM cell covering it.
 * That grid is cached in _cellCollectionInfo and dropped by ClearColorFormat, so any edit that
 * changes the table must clear it before the next edit reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using mshtml;

namespace WinHtmlEditor.Table
{
    /// <summary>
    /// Table辅助类
    /// </summary>
    public partial class TableHelp : IDisposable
    {
        /// <summary>
        /// The hosted browser whose document events are hooked and whose DOM is edited; the same
        /// object is the lock taken while subscribing and unsubscribing those events.
        /// </summary>
        private readonly WebBrowser _webBrowser;
        /// <summary>
        /// Gates the mouse-down and mouse-over handlers and CanMerge; while false no drag selection
        /// is built.
        /// </summary>
        private bool _bEnabledCellMerge = false;
        /// <summary>
        /// Set when a left mouse-down lands on a table cell and cleared on every mouse-up;
        /// mouse-over only extends the selection while it is set.
        /// </summary>
        private bool _bIsButtonLeftDown = false;
        /// <summary>
        /// Cached slot map of the active table, built on first use by GetCellCollectionInfo and
        /// reset to null by ClearColorFormat.
        /// </summary>
        private TableGrid _cellCollectionInfo;
        /// <summary>
        /// Anchor cell of the drag, taken from the mouse-down; UnMerge also starts from it.
        /// </summary>
        private HtmlElement _firstSelectedCell;
        /// <summary>
        /// Cell currently under the pointer during the drag; together with the anchor it defines
        /// the selection rectangle.
        /// </summary>
        private HtmlElement _lastSelectedCell;
        /// <summary>
        /// Cells that currently carry the selection style, split into four lists; Merge,
        /// DeleteRows, DeleteColumns and CanMerge all read it.
        /// </summary>
        private TableCellCollection _lastSelectedCellGroup;
        /// <summary>
        /// Table that holds the anchor cell; mouse-over on an element of any other table clears the
        /// selection.
        /// </summary>
        private HtmlElement _activeTargetTable;
        /// <summary>
        /// Suffix of the class name applied to selected cells; with the default the class is
        /// "cell_selected_light-blue".
        /// </summary>
        private string _selectedCellColor = "light-blue";
        /// <summary>
        /// Script text that UnMerge appends to the page head before invoking the page function by
        /// name.
        /// </summary>
        private readonly string _jsStr = "SelectAll()";
        private readonly string _scriptName = "tableScript";

        /// <summary>
        /// Hooks the document and body events at construction, so the browser should already hold a
        /// loaded document; with no Document or Body at that moment the corresponding handlers are
        /// not attached.
        /// </summary>
        public TableHelp(WebBrowser theBrowser)
        {
            _webBrowser = theBrowser;
            ResetGlobalMouseOverEventHandler();
        }

        /// <summary>
        /// Turning merging off reverts the style of the selected cells; turning it on changes
        /// nothing until the next mouse-down.
        /// </summary>
        public bool EnabledCellMerge
        {
            get { return _bEnabledCellMerge; }
            set
            {
                _bEnabledCellMerge = value;
                if (!value)
                {
                    clearCellSelection();
                }
            }
        }

        /// <summary>
        /// Builds the class name for selected cells from _selectedCellColor, or an empty string
        /// when no colour is set.
        /// </summary>
        private string GetFunctionClassString()
        {
            if (!string.IsNullOrEmpty(_selectedCellColor))
            {
                return string.Format("cell_selected_{0}", _selectedCellColor);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the browser's DOM document through the mshtml interface, or null when no
        /// document is loaded.
        /// </summary>
        private IHtmlDocument GetHtmlDocument()
        {
            return _webBrowser.Document != null ? _webBrowser.Document.DomDocument as IHtmlDocument : null;
        }

        #region Dispose

        /// <summary>
        /// Detaches exactly the handlers that ResetGlobalMouseOverEventHandler attached, under the
        /// same lock.
        /// </summary>
        public void Dispose()
        {
            lock (_webBrowser)
            {
                if (_webBrowser.Document != null)
                {
                    _webBrowser.Document.MouseDown -= ResetGlobalMouseOverEventHandler;
                    _webBrowser.Document.MouseOver -= MouseOverEventHandler;
                    _webBrowser.Document.MouseUp -= MouseUpEventHandler;
                }
                // The body KeyDown handler is removed separately because the body can be absent
                // while the document exists.
                if (_webBrowser.Document != null && _webBrowser.Document.Body != null)
                {
                    _webBrowser.Document.Body.KeyDown -= CloseSelectedCells;
                }
            }
        }

        #endregion

        /// <summary>
        /// Finds the element holding the caret or selection: for a text selection, or none, it is
        /// the text range's parent element; for a control selection it is the common parent of the
        /// selected controls. Returns null for a null document, an unknown status, or when any COM
        /// call throws.
        /// </summary>
        public static IHTMLElement GetActiveHtmlElement(IHtmlDocument msHtmlDoc2)
        {
            try
            {
                if (msHtmlDoc2 != null)
                {
                    var objSel = msHtmlDoc2.Selection;
                    // The status string is lowered so "Text", "None" and "Control" match
                    // regardless of case.
                    switch (objSel.Status.ToLower())
                    {
                        case "text":
                        case "none":
                            var objRange = objSel.GetSource() as IHTMLTxtRange;
                            if (objRange != null)
                            {
                                return objRange.parentElement();
                            }

                            break;
                        case "control":
                            var objCtrlRange = objSel.GetSource() as IHTMLControlRange;
                            if (objCtrlRange != null)
                            {
                                return objCtrlRange.commonParentElement();
                            }
                            break;
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the cached grid when one exists and ignores the argument in that case, so a grid
        /// built for another table, or before a structural change, is reused until ClearColorFormat
        /// resets it.
        /// </summary>
        private TableGrid GetCellCollectionInfo(TableModel table)
        {
            if (_cellCollectionInfo == null)
            {
                _cellCollectionInfo = BuildCellCollectionInfo(table);
            }
            return _cellCollectionInfo;
        }

        /// <summary>
        /// Resets all selection state; clearCellSelection has to run first because it needs
        /// _lastSelectedCellGroup to know which cells to unstyle.
        /// </summary>
        private void ClearColorFormat()
        {
            clearCellSelection();
            _cellCollectionInfo = null;
            _activeTargetTable = null;
            _firstSelectedCell = null;
            _lastSelectedCell = null;
            _lastSelectedCellGroup = null;
        }

        /// <summary>
        /// Builds the slot map of a table in two passes: the first sizes the grid, the second
        /// places every cell into free slots, skipping slots already taken by row spans from rows
        /// above.
        /// </summary>
        private static TableGrid BuildCellCollectionInfo(TableModel table)
        {
            var rowCount = 0;
            var colCount = 0;
            // The first size passed to TableGrid is the largest per-row sum of cellIndex +
            // colSpan, which is at least the row's spanned width; the second is the largest
            // RowIndex + rowSpan, the number of rows reached by any span.
            foreach (RowInfo ts in table.Rows)
            {
                var actualColCount = 0;
                foreach (var o in ts.Cells)
                {
                    var cell = (HTMLTableCell)o;
                    actualColCount += cell.cellIndex + cell.colSpan;
                    if (ts.RowIndex + cell.rowSpan > colCount)
                    {
                        colCount = ts.RowIndex + cell.rowSpan;
                    }
                }

                if (actualColCount > rowCount)
                {
                    rowCount = actualColCount;
                }
            }
            var cellCollectionInfo = new TableGrid(rowCount, colCount);
            var rowIndex = 0;
            // Example: row 0 holds A with rowSpan 2 and then B, and row 1 holds C. A fills slots
            // [0,0] and [0,1], B fills [1,0], and C skips the occupied [0,1] and lands in [1,1].
            foreach (RowInfo tr in table.Rows)
            {
                var colIndex = 0;

                foreach (HTMLTableCell cell in tr.Cells)
                {
                    // Each slot stores the cell's DOM address, its cellIndex within its row and
                    // its row index, and not the slot position, so CoordinateMap[x, y] tells which
                    // DOM cell covers that slot.
                    var col = new GridPoint(cell.cellIndex, tr.RowIndex);
                    // Skips slots already claimed by a cell spanning down from an earlier row;
                    // colIndex carries on from the previous cell in the same row.
                    while (cellCollectionInfo.CoordinateMap[colIndex, rowIndex] != null)
                    {
                        colIndex++;
                    }
                    var cells = new List<GridPoint>();
                    // Marks the whole colSpan × rowSpan block, with columns first and rows second,
                    // and records it in both directions: slot to cell in CoordinateCellMap and
                    // cell to its list of slots in CellCoordinateMap.
                    for (var i = colIndex; i < colIndex + cell.colSpan; i++)
                    {
                        for (var j = rowIndex; j < rowIndex + cell.rowSpan; j++)
                        {
                            cellCollectionInfo.CoordinateMap[i, j] = col;
                            var coordinate = new GridPoint(i, j);
                            cells.Add(coordinate);
                            cellCollectionInfo.CoordinateCellMap.Add(coordinate, cell);
                        }
                    }
                    cellCollectionInfo.CellCoordinateMap.Add(cell, cells);
                    // Moves past the block just placed so the next cell of the row starts right
                    // after it.
                    colIndex += cell.colSpan;
                }
                rowIndex++;
            }
            return cellCollectionInfo;
        }

        /// <summary>
        /// Subscribes the mouse and key handlers; Dispose removes the same set.
        /// </summary>
        private void ResetGlobalMouseOverEventHandler()
        {
            lock (_webBrowser)
            {
                if (_webBrowser.Document != null)
                {
                    // MouseDown is routed to the event-args overload of this method name, which
                    // starts a new drag selection.
                    _webBrowser.Document.MouseDown += ResetGlobalMouseOverEventHandler;
                    _webBrowser.Document.MouseOver += MouseOverEventHandler;
                    _webBrowser.Document.MouseUp += MouseUpEventHandler;
                }
                if (_webBrowser.Document != null && _webBrowser.Document.Body != null)
                {
                    // Any key press in the body only reverts selection styling; the selection
                    // state itself stays until the next reset.
                    _webBrowser.Document.Body.KeyDown += CloseSelectedCells;
                }
            }
        }

        private void CloseSelectedCells(object sender, HtmlElementEventArgs e)
        {
            clearCellSelection();
        }

        /// <summary>
        /// Starts a drag: marks the left button as down, remembers the cell's table and makes the
        /// cell the anchor.
        /// </summary>
        private void SetHtmlTableRelateInfo(HtmlElement element)
        {
            _bIsButtonLeftDown = true;
            _activeTargetTable = TableLogicUtils.GetTable(element);
            _firstSelectedCell = element;
        }

        /// <summary>
        /// Extends the drag to an element. An element outside the anchor's table drops the end cell
        /// and unstyles the selection. A table cell becomes the new end and the selection is
        /// recomputed. Any other element inside the table leaves the selection unchanged.
        /// </summary>
        private void SetHtmlTableRelateInfo(HtmlElement element, bool reordrCells)
        {
            if (TableLogicUtils.GetTable(element) != _activeTargetTable)
            {
                _lastSelectedCell = null;
                clearCellSelection();
                return;
            }
            if (TableLogicUtils.IsTableCell(element))
            {
                _lastSelectedCell = element;
                UpdateActiveCells();
                // During a drag the browser's own text selection is removed so it does not show on
                // top of the cell highlighting.
                if (reordrCells)
                {
                    TableLogicUtils.RemoveDefaultSelection(_webBrowser);
                }
            }
        }


        /// <summary>
        /// Left mouse-down handler: when merging is enabled and the pointer is on a table cell, it
        /// discards the old selection and cached grid and starts a new one-cell selection on that
        /// cell.
        /// </summary>
        private void ResetGlobalMouseOverEventHandler(object sender, HtmlElementEventArgs e)
        {
            // Right or middle clicks, merging turned off, or no document leave the current
            // selection as it is.
            if (!EnabledCellMerge || e.MouseButtonsPressed != MouseButtons.Left ||
                _webBrowser.Document == null)
                return;
            try
            {
                var elementFromPoint = _webBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (elementFromPoint != null && TableLogicUtils.IsTableCell(elementFromPoint))
                {
                    ClearColorFormat();
                    // ClearColorFormat has just set _firstSelectedCell to null, so this test
                    // passes for any cell found under the pointer.
                    if (_firstSelectedCell != elementFromPoint)
                    {
                        SetHtmlTableRelateInfo(elementFromPoint);
                        // Calling the extend overload with the same cell makes anchor and end
                        // equal, so the selection starts as that single cell, highlighted, without
                        // removing the browser selection.
                        SetHtmlTableRelateInfo(elementFromPoint, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// While the left button is held after a mouse-down on a cell, every element the pointer
        /// moves over is offered as the new end of the selection; errors from the DOM are
        /// swallowed.
        /// </summary>
        private void MouseOverEventHandler(object sender, HtmlElementEventArgs e)
        {
            if (!EnabledCellMerge || !_bIsButtonLeftDown || _webBrowser.Document == null)
                return;
            try
            {
                var elementFromPoint = _webBrowser.Document.GetElementFromPoint(e.MousePosition);
                if (elementFromPoint != null)
                {
                    SetHtmlTableRelateInfo(elementFromPoint, true);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Ends the drag regardless of EnabledCellMerge. When the caret sits in a table that is not
        /// a RemovableTable, the selection styling is also reverted.
        /// </summary>
        private void MouseUpEventHandler(object sender, HtmlElementEventArgs e)
        {
            var activeHtmlElement = GetActiveHtmlElement(_webBrowser.Document != null
                ? _webBrowser.Document.DomDocument as IHtmlDocument
                : null);
            if (activeHtmlElement != null)
            {
                var table = TableLogicUtils.GetParentTable(activeHtmlElement);
                if (!(table is RemovableTable))
                {
                    clearCellSelection();
                }
            }
            _bIsButtonLeftDown = false;
        }


        /// <summary>
        /// Converts a cell's cellIndex within its row into its visual column by adding, per row,
        /// the slots taken by wider cells and by row spans coming from above. The dictionary holds
        /// that extra offset for each row index.
        /// </summary>
        private static int GetColIndex(IHTMLTableCell cell, IHTMLTableRow currentRow, IChildrenHost table)
        {
            var index = cell.cellIndex;
            var dictionary = new Dictionary<int, int>();
            for (var i = 0; i < table.Children.length; i++)
            {
                dictionary.Add(i, 0);
            }

            foreach (IHTMLTableRow item in table.Children)
            {
                foreach (var item2 in item.cells)
                {
                    var ihtmlTableCell = item2 as IHTMLTableCell;
                    // num is the cell's index shifted back by the offset gathered so far for this
                    // row, so only cells standing before the target position are counted.
                    var num = index - dictionary[item.rowIndex];
                    // Counts cells before the target in the same row, and every cell of the rows
                    // above, because their spans can push the target row's cells to the right.
                    if (ihtmlTableCell != null && (ihtmlTableCell.cellIndex < num || item.rowIndex < currentRow.rowIndex))
                    {
                        if (ihtmlTableCell.colSpan > 1)
                        {
                            var dictionary2 = dictionary;
                            var rowIndex = item.rowIndex;
                            // A cell wider than one column moves the later cells of its own row
                            // right by colSpan - 1.
                            dictionary2[rowIndex] += ihtmlTableCell.colSpan - 1;
                        }

                        for (var j = 1; j < ihtmlTableCell.rowSpan; j++)
                        {
                            var dictionary2 = dictionary;
                            var rowIndex = item.rowIndex + j;
                            // A cell spanning down occupies colSpan slots in each lower row it
                            // covers, pushing those rows' cells right.
                            dictionary2[rowIndex] += ihtmlTableCell.colSpan;
                        }
                    }
                }
            }
            // Example: row 0 holds A with rowSpan 2 and then B, row 1 holds C. For C, A adds 1 to
            // row 1's offset, so C's cellIndex 0 becomes visual column 1.
            return index + dictionary[currentRow.rowIndex];
        }


        /// <summary>
        /// Inserts one column before or after the caret's cell, or appends one after the first
        /// row's cells when the caret is in the table but not in a cell. Cells that straddle the
        /// insertion point are widened instead of getting a new cell beside them.
        /// </summary>
        public void InsertColumn(InsertSide insertPosition)
        {
            try
            {
                var column = insertPosition == InsertSide.After;
                // Drops any cached grid and selection before the table is changed.
                ClearColorFormat();
                var activeHtmlElement = GetActiveHtmlElement(_webBrowser.Document != null
                    ? _webBrowser.Document.DomDocument as IHtmlDocument
                    : null);
                if (activeHtmlElement != null)
                {
                    var parentCell = TableLogicUtils.GetParentCell(activeHtmlElement);
                    var parentRow = TableLogicUtils.GetParentRow(activeHtmlElement);
                    var table = TableLogicUtils.GetParentTable(activeHtmlElement);
                    if (table != null && table.Children.length > 0)
                    {
                        var list = new List<int>();
                        var dictionary = new Dictionary<int, int>();
                        for (var i = 0; i < table.Children.length; i++)
                        {
                            dictionary.Add(i, 0);
                        }
                        int insertIndex;
                        // With no active cell, the insertion index is the first row's cell count,
                        // so each row gets a cell at or before its end.
                        if (parentCell == null)
                        {
                            insertIndex = ((IHTMLTableRow)table.Children.item(0)).cells.length;
                        }
                        else
                        {
                            // The visual column of the active cell; inserting after adds its
                            // colSpan so the new column lands just right of a wide cell.
                            insertIndex = GetColIndex(parentCell, parentRow, table);
                            if (column)
                            {
                                insertIndex += parentCell.colSpan;
                            }
                            foreach (IHTMLTableRow item in table.Children)
                            {
                                foreach (var item2 in item.cells)
                                {
                                    if (item2 is IHTMLTableCell ihtmlTableCell)
                                    {
                                        // num3 is the insertion column converted into this row's
                                        // cellIndex space using the offset gathered from earlier
                                        // cells and rows.
                                        var num3 = insertIndex - dictionary[item.rowIndex];
                                        if (ihtmlTableCell.cellIndex < num3)
                                        {
                                            // A wide cell that starts before the insertion point
                                            // and reaches past it is straddled: it grows by one
                                            // column and every row it covers is marked so no
                                            // separate cell is inserted there.
                                            var flag = ihtmlTableCell.colSpan > 1 &&
                                                       ihtmlTableCell.cellIndex + ihtmlTableCell.colSpan > num3;
                                            if (flag)
                                            {
                                                for (var k = 0; k < ihtmlTableCell.rowSpan; k++)
                                                {
                                                    list.Add(item.rowIndex + k);
                                                }
                                                ihtmlTableCell.colSpan++;
                                                // Leaves this row's cells once a straddling cell is
                                                // handled; the remaining cells of the row are not
                                                // examined.
                                                break;
                                            }

                                            // Wide cells before the insertion point shift this
                                            // row's later cells, as in GetColIndex.
                                            if (ihtmlTableCell.colSpan > 1)
                                            {
                                                var dictionary2 = dictionary;
                                                var rowIndex = item.rowIndex;
                                                dictionary2[rowIndex] += ihtmlTableCell.colSpan - 1;
                                            }
                                            for (var j = 1; j < ihtmlTableCell.rowSpan; j++)
                                            {
                                                var dictionary2 = dictionary;
                                                var rowIndex = item.rowIndex + j;
                                                // For rows below covered by a row span, only the
                                                // columns of the span that lie before the insertion
                                                // point shift that row: the partial width when the
                                                // span reaches the insertion point, otherwise its
                                                // whole colSpan.
                                                if (num3 - ihtmlTableCell.cellIndex < ihtmlTableCell.colSpan)
                                                {
                                                    dictionary2[rowIndex] += num3 - ihtmlTableCell.cellIndex;
                                                }
                                                else
                                                {
                                                    dictionary2[rowIndex] += ihtmlTableCell.colSpan;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Each row not covered by a widened cell gets one new cell at the
                        // insertion point translated to that row, clamped to the row's cell count.
                        // Example: in a plain 2×2 table with the caret in the first cell and
                        // After, insertIndex is 1 and every row gets insertCell(1).
                        foreach (IHTMLTableRow row in table.Children)
                        {
                            if (!list.Contains(row.rowIndex))
                            {
                                var num6 = insertIndex - dictionary[row.rowIndex];
                                row.insertCell(row.cells.length < num6 ? row.cells.length : num6);
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Inserts a row above or below the caret's row. Cells from rows above whose row span
        /// reaches into the new position are lengthened by one, and plain cells fill the other
        /// columns.
        /// </summary>
        public void InsertRow(InsertSide insertPosition)
        {
            try
            {
                var flag = insertPosition == InsertSide.After;
                ClearColorFormat();
                var activeHtmlElement = GetActiveHtmlElement(_webBrowser.Document != null
                    ? _webBrowser.Document.DomDocument as IHtmlDocument
                    : null);
                if (activeHtmlElement != null)
                {
                    var parentCell = TableLogicUtils.GetParentCell(activeHtmlElement);
                    var parentRow = TableLogicUtils.GetParentRow(activeHtmlElement);
                    var table = TableLogicUtils.GetParentTable(activeHtmlElement);
                    if (table != null)
                    {
                        // When the caret is in the table but not in a row, the last row is used; a
                        // table with no rows is left alone.
                        if (parentRow == null)
                        {
                            if (table.Children.length <= 0)
                            {
                                return;
                            }
                            parentRow = (IHTMLTableRow)table.Children.item(table.Children.length - 1);
                        }
                        IHTMLTableRow row;
                        // Inserting after skips past the active cell's rowSpan, so the new row
                        // goes below the whole cell and does not split it.
                        if (flag)
                        {
                            row = (IHTMLTableRow)table.insertRow(parentRow.rowIndex + (parentCell != null ? parentCell.rowSpan : 1));
                        }
                        else
                        {
                            row = (IHTMLTableRow)table.insertRow(parentRow.rowIndex);
                        }
                        // A row inserted at index 0 has no rows above it to supply a column
                        // layout, so it copies one cell per cell of the reference row, keeping
                        // each colSpan.
                        if (row.rowIndex == 0)
                        {
                            for (var j = 0; j < parentRow.cells.length; j++)
                            {
                                var ihtmlTableCell = (HTMLTableCell)parentRow.cells.item(j);
                                if (ihtmlTableCell != null)
                                {
                                    var td = (HTMLTableCell)row.insertCell(-1);
                                    td.colSpan = ihtmlTableCell.colSpan;
                                }
                            }
                        }

                        // Maps each column slot, counted by colSpan across each upper row's cells,
                        // to a cell that spans down into the new row, or to null when the column
                        // needs a new cell.
                        var dictionary = new Dictionary<int, IHTMLTableCell>();
                        foreach (IHTMLTableRow item2 in table.Children)
                        {
                            if (item2.rowIndex < row.rowIndex)
                            {
                                var num2 = 0;
                                foreach (var item in item2.cells)
                                {
                                    if (item is IHTMLTableCell ihtmlTableCell2)
                                    {
                                        // flag2 is true when the cell's row span reaches the new
                                        // row's position.
                                        var flag2 = item2.rowIndex + ihtmlTableCell2.rowSpan > row.rowIndex;
                                        for (var i = 0; i < ihtmlTableCell2.colSpan; i++)
                                        {
                                            // A slot already seen keeps its earlier value unless
                                            // this cell spans into the new row; a slot seen for
                                            // the first time records the spanning cell or null.
                                            if (dictionary.ContainsKey(num2))
                                            {
                                                if (flag2)
                                                {
                                                    dictionary[num2] = ihtmlTableCell2;
                                                }
                                            }
                                            else
                                            {
                                                dictionary.Add(num2, flag2 ? ihtmlTableCell2 : null);
                                            }
                                            num2++;
                                        }
                                        if (flag2)
                                        {
                                            // The spanning cell grows by one so it also covers the
                                            // newly inserted row.
                                            ihtmlTableCell2.rowSpan++;
                                        }
                                    }
                                }
                            }
                        }

                        // Appends one plain cell per column slot not covered from above. Example:
                        // in a 2×2 table whose first cell has rowSpan 2, inserting after row 0
                        // lengthens that cell to rowSpan 3 and adds one cell for column 1.
                        foreach (var item3 in dictionary)
                        {
                            if (item3.Value == null)
                            {
                                row.insertCell(-1);
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Deletes the grid column holding the caret's cell, or holding the last cell of the first
        /// row when the caret is not in a cell. Cells wider than one column shrink instead of being
        /// removed, and an emptied RemovableTable is removed from its parent.
        /// </summary>
        public void DeleteColumn()
        {
            try
            {
                var activeHtmlElement =
                    GetActiveHtmlElement(_webBrowser.Document != null ? _webBrowser.Document.DomDocument as IHtmlDocument : null);
                if (activeHtmlElement != null)
                {
                    var parentCell = TableLogicUtils.GetParentCell(activeHtmlElement);
                    var table = TableLogicUtils.GetParentTable(activeHtmlElement);
                    if (table != null && table.Children.length > 0)
                    {
                        HTMLTableCell activeCell;
                        // Without an active cell, the last cell of the first row picks the column.
                        if (parentCell == null)
                        {
                            var cells = ((IHTMLTableRow)table.Children.item(0)).cells;
                            activeCell = (HTMLTableCell)cells.item(cells.length - 1);
                        }
                        else
                        {
                            activeCell = (HTMLTableCell)parentCell;
                        }
                        var cellCollectionInfo = GetCellCollectionInfo((TableModel)(DomTableElement)table);
                        // MinCorner of the cell's slots gives its top-left slot; its first value
                        // is the grid column to delete.
                        var coordinate = GridPoint.MinCorner(cellCollectionInfo.CellCoordinateMap[activeCell]);
                        var list = new List<GridPoint>();
                        // Reads the DOM address covering that column in each row, limited by both
                        // the table's row count and the grid's RowCount.
                        for (var j = 0; j < table.Children.length; j++)
                        {
                            if (j < cellCollectionInfo.RowCount)
                            {
                                list.Add(cellCollectionInfo.CoordinateMap[coordinate.GetFirst(), j]);
                            }
                        }
                        // A cell spanning several rows appears once per row in the column, so
                        // duplicates are dropped and each cell is handled once.
                        var list2 = new List<HTMLTableCell>();
                        foreach (var item in list)
                        {
                            if (item != null)
                            {
                                var cell = (HTMLTableCell)((IHTMLTableRow)table.Children.item(item.GetSecond())).cells.item(item.GetFirst());
                                if (!list2.Contains(cell))
                                {
                                    list2.Add(cell);
                                }
                            }
                        }

                        // Narrowing a wide cell keeps its content while still removing one column
                        // of width.
                        foreach (var cell in list2)
                        {
                            if (cell.colSpan > 1)
                            {
                                cell.colSpan--;
                                continue;
                            }

                            TableLogicUtils.RemoveElement((IHTMLElement)cell);
                        }
                        // When the first row has no cells left, the whole table is removed if it
                        // is a RemovableTable.
                        if (((IHTMLTableRow)table.Children.item(0)).cells.length == 0)
                        {
                            var targetTable = table as RemovableTable;
                            if (targetTable != null)
                            {
                                targetTable.parentNode.removeChild(targetTable);
                            }
                        }
                    }
                    // Drops the cached grid, which no longer matches the table after the deletion.
                    ClearColorFormat();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Same column deletion as the parameterless overload, but for a given element, so
        /// DeleteColumns can run it once per selected cell.
        /// </summary>
        public void DeleteColumn(IHTMLElement activeHtmlElement)
        {
            try
            {
                if (activeHtmlElement == null) return;
                var parentCell = TableLogicUtils.GetParentCell(activeHtmlElement);
                var table = TableLogicUtils.GetParentTable(activeHtmlElement);
                if (table != null && table.Children.length > 0)
                {
                    HTMLTableCell activeCell;
                    if (parentCell == null)
                    {
                        var cells = ((IHTMLTableRow)table.Children.item(0)).cells;
                        activeCell = (HTMLTableCell)cells.item(cells.length - 1);
                    }
                    else
                    {
                        activeCell = (HTMLTableCell)parentCell;
                    }
                    var cellCollectionInfo = GetCellCollectionInfo((TableModel)(DomTableElement)table);
                    var coordinate = GridPoint.MinCorner(cellCollectionInfo.CellCoordinateMap[activeCell]);
                    var list = new List<GridPoint>();
                    for (var j = 0; j < table.Children.length; j++)
                    {
                        if (j < cellCollectionInfo.RowCount)
                        {
                            list.Add(cellCollectionInfo.CoordinateMap[coordinate.GetFirst(), j]);
                        }
                    }
                    var list2 = new List<HTMLTableCell>();
                    foreach (var item in list)
                    {
                        if (item != null)
                        {
                            var cell = (HTMLTableCell)((IHTMLTableRow)table.Children.item(item.GetSecond())).cells.item(item.GetFirst());
                            if (!list2.Contains(cell))
                            {
                                list2.Add(cell);
                            }
                        }
                    }

                    foreach (var cell in list2)
                    {
                        if (cell.colSpan > 1)
                        {
                            cell.colSpan--;
                        }
                        else
                        {
                            TableLogicUtils.RemoveElement((IHTMLElement)cell);
                        }
                    }
                    if (((IHTMLTableRow)table.Children.item(0)).cells.length == 0)
                    {
                        var targetTable = table as RemovableTable;
                        targetTable?.parentNode.removeChild(targetTable);
                    }
                }
                // Runs after every call, so the next call made from DeleteColumns rebuilds the
                // grid for the changed table.
                ClearColorFormat();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Deletes the row holding the given element, or the last row when the element is in the
        /// table but not in a row. Spans are kept consistent: cells from above that reach into the
        /// row shrink, and cells starting in the row that span further down are recreated in the
        /// next row.
        /// </summary>
        public void DeleteRow(IHTMLElement activeHtmlElement)
        {
            try
            {
                IChildrenHost table;
                TableGrid cellCollectionInfo;
                int num2;
                int num3;
                List<GridPoint> list;
                List<HTMLTableCell> list2;
                IHTMLTableRow row;
                HTMLTableCell cell2;
                GridPoint coordinate2;
                if (activeHtmlElement != null)
                {
                    row = TableLogicUtils.GetParentRow(activeHtmlElement);
                    table = TableLogicUtils.GetParentTable(activeHtmlElement);
                    if (table != null && table.Children.length > 0)
                    {
                        if (row == null)
                        {
                            row = (IHTMLTableRow)table.Children.item(table.Children.length - 1);
                        }
                        // Uses the cached grid if one exists; the ClearColorFormat at the end
                        // resets it for the next call.
                        cellCollectionInfo = GetCellCollectionInfo((TableModel)(DomTableElement)table);
                        list = new List<GridPoint>();
                        // Collects, once each, the DOM addresses of the cells covering every slot
                        // of the row, including cells that start in rows above.
                        for (num2 = 0; num2 < cellCollectionInfo.ColCount; num2++)
                        {
                            var coordinate4 = cellCollectionInfo.CoordinateMap[num2, row.rowIndex];
                            if (coordinate4 != null && !list.Contains(coordinate4))
                            {
                                list.Add(coordinate4);
                            }
                        }
                        list2 = new List<HTMLTableCell>();
                        foreach (var current in list)
                        {
                            var cell = (HTMLTableCell)((IHTMLTableRow)table.Children.item(current.GetSecond())).cells.item(current.GetFirst());
                            // A cell that starts in an earlier row loses one row of span instead
                            // of being deleted.
                            if (current.GetSecond() != row.rowIndex)
                            {
                                cell.rowSpan--;
                            }
                            else if (cell.rowSpan > 1)
                            {
                                // Cells starting in this row and spanning further down are kept
                                // aside so their remaining part can be rebuilt in the next row.
                                list2.Add(cell);
                            }
                        }
                        // The rebuild only happens when a next row exists; on the last row the
                        // spanning cells are simply deleted with it.
                        if (row.rowIndex + 1 < table.Children.length)
                        {
                            var row2 = (IHTMLTableRow)table.Children.item(row.rowIndex + 1);
                            // Works from right to left, so inserting a cell into the next row does
                            // not shift the cellIndex of cells further left that later lookups
                            // still rely on.
                            for (num3 = list2.Count - 1; num3 >= 0; num3--)
                            {
                                cell2 = list2[num3];
                                coordinate2 = GridPoint.MinCorner(cellCollectionInfo.CellCoordinateMap[cell2]);
                                var num5 = -1;
                                // Finds the rightmost cell of the next row, among columns up to
                                // the end of the spanning cell, that starts in that row; the copy
                                // is inserted just after it, or at index 0 when there is none.
                                for (var k = 0; k < coordinate2.GetFirst() + cell2.colSpan; k++)
                                {
                                    var coordinate3 = cellCollectionInfo.CoordinateMap[k, row2.rowIndex];
                                    if (coordinate3 != null && coordinate3.GetSecond() == row2.rowIndex)
                                    {
                                        num5 = coordinate3.GetFirst();
                                    }
                                }
                                // The copy keeps the width and content and covers one row fewer.
                                // Example: a cell with rowSpan 3 and colSpan 2 becomes a cell in
                                // the next row with rowSpan 2 and colSpan 2.
                                var td = (HTMLTableCell)row2.insertCell(num5 + 1);
                                td.rowSpan = cell2.rowSpan - 1;
                                td.colSpan = cell2.colSpan;
                                td.innerHTML = cell2.innerHTML;
                            }
                        }
                        table.deleteRow(row.rowIndex);
                        // Deleting the last row removes the table itself when it is a
                        // RemovableTable.
                        if (table.Children.length == 0)
                        {
                            var targetTable = table as RemovableTable;
                            targetTable?.parentNode.removeChild(targetTable);
                        }
                    }
                    ClearColorFormat();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Same row deletion as DeleteRow(IHTMLElement), using the element that holds the caret or
        /// selection.
        /// </summary>
        public void DeleteRow()
        {
            try
            {
                IHTMLTableRow ownerRow;
                IChildrenHost table;
                TableGrid cellCollectionInfo;
                int i;
                int num2;
                int num3;
                List<GridPoint> list;
                List<HTMLTableCell> list2;
                GridPoint coordinate;
                var activeHtmlElement = GetActiveHtmlElement(_webBrowser.Document != null
                    ? _webBrowser.Document.DomDocument as IHtmlDocument
                    : null);
                if (activeHtmlElement != null)
                {
                    ownerRow = TableLogicUtils.GetParentRow(activeHtmlElement);
                    table = TableLogicUtils.GetParentTable(activeHtmlElement);
                    if (table != null && table.Children.length > 0)
                    {
                        if (ownerRow == null)
                        {
                            ownerRow = (IHTMLTableRow)table.Children.item(table.Children.length - 1);
                        }
                        // The cached grid is used when present; the ClearColorFormat below drops
                        // it once the row is gone.
                        cellCollectionInfo = GetCellCollectionInfo((TableModel)(DomTableElement)table);
                        list = new List<GridPoint>();
                        for (i = 0; i < cellCollectionInfo.ColCount; i++)
                        {
                            var coordinate4 = cellCollectionInfo.CoordinateMap[i, ownerRow.rowIndex];
                            if (coordinate4 != null && !list.Contains(coordinate4))
                            {
                                list.Add(coordinate4);
                            }
                        }
                        list2 = new List<HTMLTableCell>();
                        foreach (var current in list)
                        {
                            var cell = (HTMLTableCell)((IHTMLTableRow)table.Children.item(current.GetSecond())).cells.item(current.GetFirst());
                            if (current.GetSecond() != ownerRow.rowIndex)
                            {
                                cell.rowSpan--;
                            }
                            else if (cell.rowSpan > 1)
                            {
                                list2.Add(cell);
                            }
                        }
                        // The spanning cells of the deleted row are rebuilt right to left in the
                        // following row, as in the other overload.
                        if (ownerRow.rowIndex + 1 < table.Children.length)
                        {
                            var row2 = (IHTMLTableRow)table.Children.item(ownerRow.rowIndex + 1);
                            for (num2 = list2.Count - 1; num2 >= 0; num2--)
                            {
                                var cell2 = list2[num2];
                                coordinate = GridPoint.MinCorner(cellCollectionInfo.CellCoordinateMap[cell2]);
                                num3 = -1;
                                for (var j = 0; j < coordinate.GetFirst() + cell2.colSpan; j++)
                                {
                                    var coordinate3 = cellCollectionInfo.CoordinateMap[j, row2.rowIndex];
                                    if (coordinate3 != null && coordinate3.GetSecond() == row2.rowIndex)
                                    {
                                        num3 = coordinate3.GetFirst();
                                    }
                                }
                                var td = (HTMLTableCell)row2.insertCell(num3 + 1);
                                td.rowSpan = cell2.rowSpan - 1;
                                td.colSpan = cell2.colSpan;
                                td.innerHTML = cell2.innerHTML;
                            }
                        }
                        table.deleteRow(ownerRow.rowIndex);
                        if (table.Children.length == 0)
                        {
                            var targetTable = table as RemovableTable;
                            targetTable?.parentNode.removeChild(targetTable);
                        }
                    }
                    ClearColorFormat();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Merges the current selection. Each of the four cell lists of the group is merged into
        /// its own cell, in the order second, third, first, fourth; afterwards the selection and
        /// cached grid are reset.
        /// </summary>
        public void Merge()
        {
            try
            {
                // Merging needs merge mode and more than one selected cell.
                if (!CanMerge()) { return; }
                var cellCollectionInfo = GetCellCollectionInfo((TableModel)(DomTableElement)_activeTargetTable.DomElement);
                // All four merges use the one grid read before any change, so each merge's spans
                // are computed from the table as it was.
                MergeCellContent(cellCollectionInfo, _lastSelectedCellGroup.GetSecondCells());
                MergeCellContent(cellCollectionInfo, _lastSelectedCellGroup.GetThirdCells());
                MergeCellContent(cellCollectionInfo, _lastSelectedCellGroup.GetFirstCells());
                MergeCellContent(cellCollectionInfo, _lastSelectedCellGroup.GetFourthCells());
                ClearColorFormat();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// With a multi-cell selection, deletes the row of each cell in the group's second list;
        /// otherwise deletes the caret's row.
        /// </summary>
        public void DeleteRows()
        {
            if (CanMerge())
            {
                var tdList = _lastSelectedCellGroup.GetSecondCells();
                var cells = tdList;
                // An empty or missing second list deletes nothing, even when other lists hold
                // cells.
                if (cells == null || !(cells.Count > 0)) return;
                // Each DeleteRow call clears the selection state and cached grid, but the loop
                // keeps going over the cells taken before the first call.
                foreach (HTMLTableCell t in cells)
                {
                    DeleteRow((IHTMLElement)t);
                }
            }
            else
            {
                DeleteRow();
            }
        }

        /// <summary>
        /// With a multi-cell selection, deletes the column of each cell in the group's second list;
        /// otherwise deletes the caret's column.
        /// </summary>
        public void DeleteColumns()
        {
            if (CanMerge())
            {
                var tdList = _lastSelectedCellGroup.GetSecondCells();
                var cells = tdList;
                if (cells == null || !(cells.Count > 0)) return;
                foreach (HTMLTableCell t in cells)
                {
                    DeleteColumn((IHTMLElement)t);
                }
            }
            else
            {
                DeleteColumn();
            }
        }

        /// <summary>
        /// True only in merge mode with a selection group holding more than one cell; DeleteRows
        /// and DeleteColumns use it to choose between the selection and the caret.
        /// </summary>
        public bool CanMerge()
        {
            return EnabledCellMerge && _lastSelectedCellGroup != null && _lastSelectedCellGroup.GetAllCells().Count > 1;
        }

        #region 单元格内容合并

        /// <summary>
        /// Merges a list of cells into its first cell: the content is joined, the other cells are
        /// removed, and the first cell's spans are set to the bounding box of all their slots.
        /// </summary>
        private static void MergeCellContent(TableGrid cellCollectionInfo, IList<HTMLTableCell> tdList)
        {
            // A null or empty list leaves the table untouched.
            if (tdList == null || tdList.Count <= 0) return;
            var cellCoordinateList = cellCollectionInfo.GetCellCoordinateList(tdList);
            var chMin = GridPoint.MinCorner(cellCoordinateList);
            var chMax = GridPoint.MaxCorner(cellCoordinateList);

            // The corners are inclusive slot positions, so width and height are the differences
            // plus one. Example: slots from (1,0) to (2,1) give colSpan 2 and rowSpan 2.
            var totalColSpan = chMax.GetFirst() - chMin.GetFirst();
            var totalRowSpan = chMax.GetSecond() - chMin.GetSecond();
            var content = string.Empty;
            var text = string.Empty;
            foreach (var current in tdList)
            {
                // A "<br/>" is added only when both the joined text and the previous cell's
                // content are non-empty. Example: contents "a", "" and "b" give "a<br/>b".
                if (!string.IsNullOrEmpty(content) && !string.IsNullOrEmpty(text))
                {
                    content += string.Format("{0}", "<br/>");
                }
                text = current.innerHTML;
                content += string.Format("{0}", current.innerHTML);
                // Every cell but the first is removed from the DOM once its content has been
                // taken.
                if (current != tdList[0])
                {
                    TableLogicUtils.RemoveElement((IHTMLElement)current);
                }
            }
            // The first cell in list order keeps the joined content and the new spans.
            tdList[0].innerHTML = content.Trim();
            tdList[0].colSpan = totalColSpan + 1;
            tdList[0].rowSpan = totalRowSpan + 1;
        }

        #endregion

        /// <summary>
        /// Computes the selection for a drag from firstCell to lastCell: it starts from the
        /// bounding box of both cells' slots and keeps enlarging the box until no cell in it
        /// reaches outside, so merged cells are never cut by the selection edge.
        /// </summary>
        private static TableCellCollection FetchCellGroup(TableGrid cellCollectionInfo, HTMLTableCell firstCell,
                                                HTMLTableCell lastCell)
        {
            var coordList = new List<GridPoint>();
            coordList.AddRange(cellCollectionInfo.CellCoordinateMap[firstCell]);
            // With equal cells, the slots are not added twice.
            if (firstCell != lastCell)
            {
                coordList.AddRange(cellCollectionInfo.CellCoordinateMap[lastCell]);
            }

            // The corners are taken per coordinate, so the drag can go in any direction.
            var beginCoord = GridPoint.MinCorner(coordList);
            var endCoord = GridPoint.MaxCorner(coordList);
            var cellGroup = FetchCellGroup(cellCollectionInfo, beginCoord, endCoord);
            // Example: with the box on column 1, a cell with colSpan 2 starting in column 0 inside
            // it pulls the box out to column 0, and the next pass may add more cells there.
            var loop = false;
            while (!loop)
            {
                var subCoordList = new List<GridPoint>();
                foreach (var current in cellGroup.GetAllCells())
                {
                    subCoordList.AddRange(cellCollectionInfo.CellCoordinateMap[current]);
                }
                var min = GridPoint.MinCorner(subCoordList);
                var max = GridPoint.MaxCorner(subCoordList);
                // Stops when the box matches the bounding box of the cells it contains; otherwise
                // the box becomes that bounding box and the search is repeated.
                if ((beginCoord.GetFirst() == min.GetFirst()) && (beginCoord.GetSecond() == min.GetSecond())
                    && (endCoord.GetFirst() == max.GetFirst()) && (endCoord.GetSecond() == max.GetSecond()))
                {
                    loop = true;
                }
                else
                {
                    beginCoord = min;
                    endCoord = max;
                    cellGroup = FetchCellGroup(cellCollectionInfo, beginCoord, endCoord);
                }
            }
            return cellGroup;
        }

        /// <summary>
        /// Gathers every cell covering a slot inside the inclusive box and sorts it into one of the
        /// four lists of a TableCellCollection by the name that TableLogicUtils.GetTableGroupName
        /// returns for it.
        /// </summary>
        private static TableCellCollection FetchCellGroup(TableGrid cellCollectionInfo, GridPoint coordMin, GridPoint coordMax)
        {
            var cellGroup = new TableCellCollection();

            foreach (var current  in cellCollectionInfo.CoordinateCellMap)
            {
                var coord = current.Key;
                // Keeps slots with both coordinates inside the inclusive box.
                bool flag =
                    (coord.GetFirst() >= coordMin.GetFirst() && coord.GetFirst() <= coordMax.GetFirst())
                    && (coord.GetSecond() >= coordMin.GetSecond() && coord.GetSecond() <= coordMax.GetSecond());
                if (flag)
                {
                    // "ltCells" goes to the fourth list, "lbCells" to the first, "rbCells" to the
                    // second and "rtCells" to the third; a cell with any other name is not added
                    // to any list.
                    var groupName = TableLogicUtils.GetTableGroupName(current.Value);
                    bool flag2 = !(groupName == "ltCells");
                    if (flag2)
                    {
                        bool flag3 = groupName != "lbCells";
                        if (flag3)
                        {
                            bool flag4 = groupName != "rbCells";
                            if (flag4)
                            {
                                bool flag5 = groupName == "rtCells";
                                if (flag5)
                                {
                                    // A cell covering several slots is seen once per slot, so each
                                    // list checks for it before adding.
                                    bool flag6 = !cellGroup.GetThirdCells().Contains(current.Value);
                                    if (flag6)
                                    {
                                        cellGroup.GetThirdCells().Add(current.Value);
                                    }
                                }
                            }
                            else
                            {
                                bool flag7 = !cellGroup.GetSecondCells().Contains(current.Value);
                                if (flag7)
                                {
                                    cellGroup.GetSecondCells().Add(current.Value);
                                }
                            }
                        }
                        else
                        {
                            bool flag8 = !cellGroup.GetFirstCells().Contains(current.Value);
                            if (flag8)
                            {
                                cellGroup.GetFirstCells().Add(current.Value);
                            }
                        }
                    }
                    else
                    {
                        bool flag9 = !cellGroup.GetFourthCells().Contains(current.Value);
                        if (flag9)
                        {
                            cellGroup.GetFourthCells().Add(current.Value);
                        }
                    }
                }
            }
            return cellGroup;
        }

        /// <summary>
        /// Recomputes the selected group from the anchor and current end cells, styles its cells,
        /// and unstyles cells of the previous group that fell out of it. If the table or either
        /// cell is not of the expected DOM type, the new group is empty and every previously styled
        /// cell is reverted.
        /// </summary>
        private void UpdateActiveCells()
        {
            var firstCell = _firstSelectedCell.DomElement as HTMLTableCell;
            var lastCell = _lastSelectedCell.DomElement as HTMLTableCell;
            var cellGroup = new TableCellCollection();
            if (_activeTargetTable.DomElement is DomTableElement table && firstCell != null && lastCell != null)
            {
                // Uses the cached grid, which the mouse-down reset cleared, so it is built for the
                // active table at the start of each drag.
                cellGroup = FetchCellGroup(GetCellCollectionInfo((TableModel)table), firstCell, lastCell);
                foreach (var current in cellGroup.GetAllCells())
                {
                    TableLogicUtils.ApplySelectedCellStyle((IHTMLElement)current, GetFunctionClassString());
                }
            }
            // Only cells dropped from the selection are reverted; cells still selected keep the
            // style applied just above.
            if (_lastSelectedCellGroup != null)
            {
                foreach (var current in _lastSelectedCellGroup.GetAllCells())
                {
                    if (!cellGroup.GetAllCells().Contains(current))
                    {
                        TableLogicUtils.RevertSelectedCellStyle((IHTMLElement)current);
                    }
                }
            }
            // The new group replaces the old one and is what Merge and the delete methods read.
            _lastSelectedCellGroup = cellGroup;
        }
        /// <summary>
        /// Reverts the style of every cell in the current group that is still inside the document
        /// body; cells already deleted are skipped. The group itself is left in place;
        /// ClearColorFormat nulls it.
        /// </summary>
        public void clearCellSelection()
        {
            if (_lastSelectedCellGroup == null) { return; }
            foreach (var current in _lastSelectedCellGroup.GetAllCells())
            {
                if (GetHtmlDocument() != null && GetHtmlDocument().Body.contains((IHTMLElement)current))
                {
                    TableLogicUtils.RevertSelectedCellStyle((IHTMLElement)current);
                }
            }
        }
        /// <summary>
        /// Removes the whole table around the caret, with all its contents, when it is a
        /// RemovableTable; other tables are left as they are.
        /// </summary>
        public void DeleteTable()
        {
            var activeHtmlElement = GetActiveHtmlElement(_webBrowser.Document != null
                ? _webBrowser.Document.DomDocument as IHtmlDocument
                : null);
            if (activeHtmlElement != null)
            {
                var table = TableLogicUtils.GetParentTable(activeHtmlElement);
                if (table is RemovableTable targetTable)
                {
                    targetTable.removeNode(true);
                }
            }
        }

        /// <summary>
        /// 设置表格的所有外边框
        /// </summary>
        public void Three_table()
        {
            // Applies a fixed border scheme to a RemovableTable around the caret: the table's own
            // borders are set to zero and each cell gets borders chosen by its row.
            IHTMLElement currentElement = GetActiveHtmlElement(_webBrowser.Document != null
                ? _webBrowser.Document.DomDocument as IHtmlDocument
                : null);
            if (currentElement != null)
            {
                var currenttable = TableLogicUtils.GetParentTable(currentElement);
                if (currenttable is RemovableTable)
                {
                    //设置表格的组合效果
                    var configTable = (IHTMLElement)currenttable;
                    configTable.style.borderRight = "0";
                    configTable.style.borderTop = "0";
                    configTable.style.borderBottom = "0";
                    configTable.style.borderLeft = "0";
                    // The table's class is replaced outright, so any earlier class names on it are
                    // lost.
                    configTable.className = "6";
                    for (int i = 0; i < currenttable.Children.length; i++)
                    {
                        for (int j = 0; j < currenttable.Children.item(i).cells.length; j++)
                        {
                            IHTMLTableCell currentTd = currenttable.Children.item(i).cells(j);
                            if (currentTd != null)
                            {
                                var tdStyle = ((IHTMLElement)currentTd).style;
                                // Cells of the first row get the top-row borders; a table with a
                                // single row only ever uses this branch.
                                if (i == 0)
                                {
                                    tdStyle.borderTop = "1px solid lightgray";
                                    tdStyle.borderRight = "1px solid lightgray";
                                    tdStyle.borderBottom = "1.67px solid #DDDDDD";
                                    tdStyle.borderLeft = "1.67px solid #DDDDDD";
                                }
                                else if (i == currenttable.Children.length - 1)
                                {
                                    // Cells of the last row get the bottom-row borders.
                                    tdStyle.borderTop = "1px solid lightgray";
                                    tdStyle.borderRight = "1.67px solid #DDDDDD";
                                    tdStyle.borderBottom = "1.67px solid #DDDDDD";
                                    tdStyle.borderLeft = "1.67px solid #DDDDDD";
                                }
                                else
                                {
                                    // Cells of every middle row get the same border on all four
                                    // sides.
                                    tdStyle.borderTop = "1.67px solid #DDDDDD";
                                    tdStyle.borderRight = "1.67px solid #DDDDDD";
                                    tdStyle.borderBottom = "1.67px solid #DDDDDD";
                                    tdStyle.borderLeft = "1.67px solid #DDDDDD";
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取消单挑元素的合并
        /// </summary>
        public void UnMerge()
        {
            // Splits the anchor cell through a page script when it spans more than one row or
            // column. With no anchor from a previous mouse-down, nothing happens.
            HtmlElement tableElement = null;
            HtmlElement tableTdElement = _firstSelectedCell;
            // Walks up from the anchor to the nearest TD ancestor; only TD counts, so if none is
            // found the element ends as null.
            while (tableTdElement != null && tableTdElement.TagName.ToUpper() != "TD") //是td或者最外层直接退出
                tableTdElement = tableTdElement.Parent;
            HtmlElement tempNode = tableTdElement;
            if (tempNode != null)
            {
                // Walks on from that cell to its enclosing TABLE element.
                while (tempNode != null && tempNode.TagName.ToUpper() != "TABLE")
                {
                    tempNode = tempNode.Parent;
                }
                tableElement = tempNode;
            }

            // Only a cell with colSpan or rowSpan above 1 is passed to the script; the attribute
            // text is converted to a number for the comparison.
            if (tableElement != null && tableTdElement != null &&
                (Convert.ToDouble(tableTdElement.GetAttribute("colSpan")) > 1 || Convert.ToDouble(tableTdElement.GetAttribute("rowSpan")) > 1))
            {
                try
                {
                    // Passes the table and cell DOM objects to the page function named "Hebing",
                    // after adding _jsStr as script text; script errors are swallowed.
                    ExecJS(_webBrowser.Document, _jsStr, "Hebing", tableElement.DomElement, tableTdElement.DomElement);
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Appends a script element whose text is JsFun to the first head element, then calls the
        /// page's global function FunNanme with the two objects. Every call adds another script
        /// element to the head.
        /// </summary>
        public void ExecJS(HtmlDocument Doc, string JsFun, string FunNanme, object cet1, object cet2)
        {
            // The document must contain a head element, since the first one found is used.
            HtmlElement head = Doc.GetElementsByTagName("head")[0];
            HtmlElement scriptEl = Doc.CreateElement("script");
            ScriptElement Tscr = (ScriptElement)scriptEl.DomElement;
            Tscr.text = JsFun;
            head.AppendChild(scriptEl);//将脚本代码附加到head标记中  
            // InvokeScript calls the function by name in the page's script context and passes cet1
            // and cet2 as its two arguments.
            Doc.InvokeScript(FunNanme, new object[] { cet1, cet2 });//执行指定的脚本
        }
    }
}
