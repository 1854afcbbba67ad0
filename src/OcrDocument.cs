using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Json.NET binds these properties to keys of the same name; JsonProperty maps the renamed ones.
/// </summary>
internal sealed class OcrDocument
{
    public sealed class OcrRegionSet
    {
        public int words_region_count { get; set; }

        /// <summary>
        /// words_region_count is a separate value and is not derived from the list length.
        /// </summary>
        public List<OcrDocument.OcrBlock> words_region_list { get; set; }
    }

    public sealed class OcrResponse
    {
        public OcrDocument.OcrRegionSet result { get; set; }
    }

    public sealed class OcrWordLine
    {
        public string words { get; set; }

        [JsonProperty("rows")]
        public List<int> Rows { get; set; }

        public List<int> columns { get; set; }
    }

    public sealed class OcrBlock
    {
        [JsonProperty("type")]
        public string BlockType { get; set; }

        public int words_block_count { get; set; }

        public List<OcrDocument.OcrWordLine> words_block_list { get; set; }
    }
}

/// <summary>
/// Each cell spans start_row/start_col through end_row/end_col; maxrow and maxcol are separate
/// values in the grid.
/// </summary>
public sealed class SpreadsheetModel
{
    public sealed class CellRange
    {
        public int start_col { get; set; }

        public int start_row { get; set; }

        public int end_col { get; set; }

        public int end_row { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }
    }

    public sealed class SheetGrid
    {
        public int maxcol { get; set; }

        public int maxrow { get; set; }

        public List<SpreadsheetModel.CellRange> cells { get; set; }
    }
}
