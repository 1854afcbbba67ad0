/*
 * Holds the object shapes that a JSON description of tables binds to. TablesResult lists pages;
 * each page lists its cell blocks in body and its X/Y points in table_location. Each TableBlock
 * spans rows row_start to row_end and columns col_start to col_end, with its text in words and its
 * own points in cell_location. Property names match the JSON keys, so a serializer binds them by
 * name.
 */
using System.Collections.Generic;

/// <summary>
/// Json对象
/// </summary>
internal sealed class TableModels
{
    public sealed class TableBlock
    {
        public TableBlock()
        {
        }

        public int col_end { get; set; }

        public int row_end { get; set; }

        public List<TableModels.CellPoint> cell_location { get; set; }

        public int row_start { get; set; }

        public int col_start { get; set; }

        public string words { get; set; }
    }

    public sealed class CellPoint
    {
        public CellPoint()
        {
        }

        public int X { get; set; }

        public int Y { get; set; }
    }

    public sealed class TablesResult
    {
        public TablesResult()
        {
        }

        public List<TableModels.TablePage> tables_result { get; set; }
    }

    public sealed class TablePage
    {
        public TablePage()
        {
        }

        public List<TableModels.TableBlock> body { get; set; }

        public List<TableModels.TableLocation> table_location { get; set; }
    }

    public sealed class TableLocation
    {
        public TableLocation()
        {
        }

        public int X { get; set; }

        public int Y { get; set; }
    }
}
