/*
 * Sends an image to an HTTP table-recognition service and turns the table it returns into a
 * spreadsheet-style JSON grid. UploadImageForCells encodes the image as PNG, then base64, builds a
 * form-style body carrying a key and an MD5 signature, posts it, and passes the response text to
 * ConvertOcrToCellJson. That method deserializes the text into the nested OcrModels classes, reads
 * only the first table, and copies each cell's row and column span and its text into a SheetGrid,
 * which it serializes back to JSON.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;

internal sealed class TableOcrConverter
{
    public static string UploadImageForCells(System.Drawing.Image image)
    {
        var pngBytes = NetUtil.ImageToPngCopy(image);
        var payload = StringTable.ays(1503801958) + Convert.ToBase64String(pngBytes);
        var appKey = StringTable.ays(1503801923);
        // The signature hashes the payload's length before URL encoding, so a 1000-character
        // payload contributes "1000", joined with a StringTable piece and the app key.
        var sign = NetUtil.Md5Hex(payload.Length + StringTable.ays(1503801942) + appKey);
        // The payload is URL-encoded because base64 text may contain '+', '/' and '=', while the
        // key and signature are inserted as they are.
        var body = StringTable.ays(1503802047) + HttpUtility.UrlEncode(payload) + StringTable.ays(1503801994) + appKey + StringTable.ays(1503801991) + sign + StringTable.ays(1503802004);
        string response = NetUtil.PostText(StringTable.ays(1503802086), body);
        var cellJson = ConvertOcrToCellJson(response);
        return cellJson;
    }

    public static string ConvertOcrToCellJson(string json)
    {
        SpreadsheetModel.SheetGrid grid;
        SpreadsheetModel.CellRange cellRange;
        var ocr = JsonConvert.DeserializeObject<OcrModels.OcrResponse>(json);
        grid = new SpreadsheetModel.SheetGrid();
        // Only the first table is read; if the list is empty, indexing it throws
        // ArgumentOutOfRangeException. The x cell count becomes columns and the y cell count
        // becomes rows.
        grid.maxcol = ocr.data.prism_tablesInfo[0].xCellSize;
        grid.maxrow = ocr.data.prism_tablesInfo[0].yCellSize;
        grid.cells = new List<SpreadsheetModel.CellRange>();
        for (int i = 0; i < ocr.data.prism_tablesInfo[0].cellInfos.Count; i++)
        {
            var cell = ocr.data.prism_tablesInfo[0].cellInfos[i];
            cellRange = new SpreadsheetModel.CellRange();
            // Spans are copied unchanged, with y mapped to rows and x mapped to columns, so a cell
            // with xsc 1 and xec 2 keeps start_col 1 and end_col 2. Corners and tableCellId are
            // not carried over.
            var startRow = cell.YStart;
            var endRow = cell.YEnd;
            var startCol = cell.XStart;
            var endCol = cell.XEnd;
            cellRange.start_col = startCol;
            cellRange.end_col = endCol;
            cellRange.start_row = startRow;
            cellRange.end_row = endRow;
            cellRange.Text = cell.word;
            grid.cells.Add(cellRange);
        }
        string result = JsonConvert.SerializeObject(grid);
        return result;
    }

    public sealed class OcrModels
    {
        /// <summary>
        /// JsonProperty binds the short wire names xsc, xec, ysc and yec to readable properties,
        /// and properties without the attribute bind by their own name.
        /// </summary>
        public sealed class TableCellInfo
        {
            [JsonProperty("pos")]
            public List<CellPoint> Corners { get; set; }

            public int tableCellId { get; set; }

            public string word { get; set; }

            [JsonProperty("xec")]
            public int XEnd { get; set; }

            [JsonProperty("xsc")]
            public int XStart { get; set; }

            [JsonProperty("yec")]
            public int YEnd { get; set; }

            [JsonProperty("ysc")]
            public int YStart { get; set; }
        }

        public sealed class OcrPageData
        {
            public int angle { get; set; }

            public int height { get; set; }

            public int width { get; set; }

            public List<WordInfo> prism_wordsInfo { get; set; }

            public List<TableInfo> prism_tablesInfo { get; set; }

            public int orgHeight { get; set; }

            public int orgWidth { get; set; }

            public string content { get; set; }
        }

        /// <summary>
        /// One corner point of the region given in pos, with x and y coordinates.
        /// </summary>
        public sealed class CellPoint
        {
            [JsonProperty("x")]
            public int X { get; set; }

            [JsonProperty("y")]
            public int Y { get; set; }
        }

        public sealed class WordInfo
        {
            [JsonProperty("pos")]
            public List<CellPoint> Corners { get; set; }

            public int tableCellId { get; set; }

            public int tableId { get; set; }

            public string word { get; set; }
        }

        public sealed class TableInfo
        {
            public List<TableCellInfo> cellInfos { get; set; }

            public int tableId { get; set; }

            public int xCellSize { get; set; }

            public int yCellSize { get; set; }
        }

        public sealed class OcrResponse
        {
            public int code { get; set; }

            public OcrPageData data { get; set; }
        }
    }
}
