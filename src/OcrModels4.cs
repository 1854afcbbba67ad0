/// <summary>
/// These property names follow the field names of the recognition response. Renaming one breaks any
/// serializer that maps fields by name.
/// </summary>
internal sealed class OcrModels4
{
    public sealed class TextItem
    {
        public double itemconf { get; set; }
        public string itemstring { get; set; }
        /// <summary>
        /// These coordinates are strings, unlike cell_coord_point, which holds integer x and y
        /// pairs.
        /// </summary>
        public global::System.Collections.Generic.List<string> coords { get; set; }
        public global::System.Collections.Generic.List<OcrModels4.CharInfo> words { get; set; }
        public global::System.Collections.Generic.List<string> candword { get; set; }
        public global::System.Collections.Generic.List<string> wordcoordpoint { get; set; }
    }
    public sealed class CharInfo
    {
        public string character { get; set; }
        public double confidence { get; set; }
    }
    public sealed class TableCell
    {
        public int tl_col { get; set; }
        public int tl_row { get; set; }
        public int br_col { get; set; }
        public int br_row { get; set; }
        public global::System.Collections.Generic.List<OcrModels4.TextItem> contents { get; set; }
        public global::System.Collections.Generic.List<OcrModels4.CoordPoint> cell_coord_point { get; set; }
        public string cell_content_text { get; set; }
        public double cell_conf { get; set; }
        public string description { get; set; }
    }
    public sealed class CoordPoint
    {
        public int x { get; set; }
        public int y { get; set; }
    }
    public sealed class TableResult
    {
        /// <summary>
        /// Each entry is a TableRow that holds the cells in its cells list. No list in these models
        /// has an initializer, so each stays null until it is set.
        /// </summary>
        public global::System.Collections.Generic.List<OcrModels4.TableRow> tables { get; set; }
    }
    public sealed class ApiResponse
    {
        /// <summary>
        /// A response carries the error fields alongside tableRes, so tableRes can be null whenever
        /// the response leaves it out.
        /// </summary>
        public int errorcode { get; set; }
        public string errormsg { get; set; }
        public string session_id { get; set; }
        public double angle { get; set; }
        public OcrModels4.TableResult tableRes { get; set; }
    }
    public sealed class TableRow
    {
        public global::System.Collections.Generic.List<OcrModels4.TableCell> cells { get; set; }
    }
}
