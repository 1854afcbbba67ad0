/*
 * Runs a local OCR executable on an image and turns its standard output JSON into positioned text
 * boxes. Each Run method reads the engine folder from the stored config and saves the image as a
 * PNG under the app data folder. It then starts the executable with redirected output, waits for
 * it to exit, deletes the PNG and deserializes the collected output. RunPaddleOcrToJson also
 * inverts dark images and passes the boxes through ConvertLayoutJson to get a sorted cell grid.
 * All three methods use the same temp file name, so overlapping calls write and delete each
 * other's image.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Newtonsoft.Json;

internal sealed partial class PaddleOcr
{
    public PaddleOcr()
    {
    }

    /// <summary>
    /// TableDetector.ExtractTableJson returns JSON, which is read as SheetData.CellGrid and copied
    /// field by field into SpreadsheetModel types. The mapping is columns to maxcol, rows to
    /// maxrow, and start_column/end_column to start_col/end_col. TableCellHelper.SortCells orders
    /// the cells before they are serialized. The image is cast to Bitmap, so any other Image
    /// subtype throws InvalidCastException.
    /// </summary>
    public static string ConvertLayoutJson(List<BlockListModels.TextBlock> blocks, Image image)
    {
        SpreadsheetModel.SheetGrid result = new SpreadsheetModel.SheetGrid();
        TableDetector detector = new TableDetector();
        var strData = detector.ExtractTableJson(blocks, (Bitmap)image);
        var data = Newtonsoft.Json.JsonConvert.DeserializeObject<SheetData.CellGrid>(strData);
        result.maxcol = data.columns;
        result.maxrow = data.rows;
        result.cells = new List<SpreadsheetModel.CellRange>();
        for (int i = 0; i < data.cells.Count; i++)
        {
            var cell = new SpreadsheetModel.CellRange();
            var item = data.cells[i];
            cell.start_col = item.start_column;
            cell.end_col = item.end_column;
            cell.start_row = item.start_row;
            cell.end_row = item.end_row;
            cell.Text = item.text;
            result.cells.Add(cell);
        }
        var finalresult = TableCellHelper.SortCells(result);
        string json = Newtonsoft.Json.JsonConvert.SerializeObject(finalresult);

        return json;
    }


    public static string RunPaddleOcrToJson(Image image, string language)
    {
        var holder = new OutputHolder();
        // The returned image replaces the parameter, so both the engine and ConvertLayoutJson work
        // on the possibly inverted version.
        image = OcrEngines.InvertIfDark(image);
        string msg;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string paddlePath = config.CustomKey.TxtOCR.paddleocrPath;
        // The path is built by plain concatenation rather than Path.Combine, so paddleocrPath and
        // the StringTable suffix must form a valid path on their own.
        string exePath = paddlePath + StringTable.ays(1503824246);
        if (!File.Exists(exePath))
        {
            // A missing executable returns this StringTable message instead of JSON, so callers
            // cannot assume the result parses.
            msg = StringTable.ays(1503824219);
        }
        else
        {
            string imagePath = Path.Combine(UserDataStore.AppDataFolder, StringTable.ays(1503809192));
            image.Save(imagePath, ImageFormat.Png);
            holder.outputText = string.Empty;
            Process process = new Process();
            process.StartInfo.FileName = exePath;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Arguments = StringTable.ays(1503809210) + imagePath + StringTable.ays(1503824304);
            process.OutputDataReceived += holder.OnOutputDataReceived;
            process.Start();
            // BeginOutputReadLine must come after Start. Each output line then arrives through
            // OutputDataReceived on another thread. The parameterless WaitForExit blocks with no
            // timeout and returns only after the asynchronous output handlers have finished, so
            // outputText is complete when read below.
            process.BeginOutputReadLine();
            process.WaitForExit();
            File.Delete(imagePath);

            var ocrResult = new BlockListModels.BlockList();
            ocrResult.result = new List<BlockListModels.TextBlock>();
            ocrResult.isHasLocation = true;
            // The lines were joined with no separators, so the engine's JSON must still parse with
            // line breaks removed. If there is no output, outputText is empty, DeserializeObject
            // returns null and response.Result throws.
            var response = JsonConvert.DeserializeObject<OcrResponse>(holder.outputText);
            for (int i = 0; i < response.Result.Count; i++)
            {
                var entry = response.Result[i];
                var block = new BlockListModels.TextBlock();
                block.Text = entry.Text;
                // The four corners are copied in the order TopLeft, TopRight, BottomRight,
                // BottomLeft, matching the TextBlock fields.
                block.TopLeft = entry.text_box_position.TopLeft;
                block.TopRight = entry.text_box_position.TopRight;
                block.BottomRight = entry.text_box_position.BottomRight;
                block.BottomLeft = entry.text_box_position.BottomLeft;
                ocrResult.result.Add(block);
            }
            msg = ConvertLayoutJson(ocrResult.result, image);
        }
        return msg;
    }

    /// <summary>
    /// Returns source itself while CapturePreviewForm.IsProcessing is set. Otherwise it grows both
    /// sides by 10% steps, keeping the aspect ratio, until width and then height reach their
    /// minimums. For example, 100×50 with a minimum of 150×40 takes five steps to 161.05×80.53,
    /// giving a 161×80 bitmap. A source that already meets both minimums still comes back as a new
    /// same-size copy.
    /// </summary>
    public static Bitmap EnlargeBitmap(Bitmap source, int minWidth, int minHeight)
    {
        if (CapturePreviewForm.IsProcessing)
        {
            return source;
        }

        double width = source.Width;
        double height = source.Height;
        while (width < minWidth)
        {
            height *= 1.1;
            width *= 1.1;
        }
        while (height < minHeight)
        {
            height *= 1.1;
            width *= 1.1;
        }

        var bitmap = new Bitmap((int)width, (int)height);
        Graphics graphics = Graphics.FromImage(bitmap);
        graphics.DrawImage(source, 0, 0, bitmap.Width, bitmap.Height);
        graphics.Save();
        graphics.Dispose();
        return bitmap;
    }

    /// <summary>
    /// Runs the same engine call as RunPaddleOcrToJson, but without dark-image inversion or table
    /// detection. It returns the raw boxes serialized as BlockList.
    /// </summary>
    public static string RunOcrProcess(Image image, string language)
    {
        var holder = new ResultHolder();
        string msg;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string paddlePath = config.CustomKey.TxtOCR.paddleocrPath;
        string exePath = paddlePath + StringTable.ays(1503824246);
        if (!File.Exists(exePath))
        {
            msg = StringTable.ays(1503824219);
        }
        else
        {
            string imagePath = Path.Combine(UserDataStore.AppDataFolder, StringTable.ays(1503809192));
            image.Save(imagePath, ImageFormat.Png);
            holder.outputText = string.Empty;
            Process process = new Process();
            process.StartInfo.FileName = exePath;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Arguments = StringTable.ays(1503809210) + imagePath + StringTable.ays(1503824304);
            process.OutputDataReceived += holder.OnOutputDataReceived;
            process.Start();
            process.BeginOutputReadLine();
            process.WaitForExit();
            File.Delete(imagePath);

            var ocrResult = new BlockListModels.BlockList();
            ocrResult.result = new List<BlockListModels.TextBlock>();
            ocrResult.isHasLocation = true;
            var response = JsonConvert.DeserializeObject<OcrResponse>(holder.outputText);
            for (int i = 0; i < response.Result.Count; i++)
            {
                var entry = response.Result[i];
                var block = new BlockListModels.TextBlock();
                block.Text = entry.Text;
                block.TopLeft = entry.text_box_position.TopLeft;
                block.TopRight = entry.text_box_position.TopRight;
                block.BottomRight = entry.text_box_position.BottomRight;
                block.BottomLeft = entry.text_box_position.BottomLeft;
                ocrResult.result.Add(block);
            }
            // Unlike RunPaddleOcrToJson, the whole BlockList is serialized, including
            // isHasLocation set to true, with no table step.
            msg = JsonConvert.SerializeObject(ocrResult);
        }
        return msg;
    }

    /// <summary>
    /// Uses a different executable suffix and argument layout and runs with the engine folder as
    /// its working directory. The output is read as PaddleV2Response, where each box is a flat list
    /// of eight ints taken in pairs. For example, [10,20,90,20,90,40,10,40] gives TopLeft (10,20),
    /// TopRight (90,20), BottomRight (90,40) and BottomLeft (10,40). A box with fewer than eight
    /// values throws ArgumentOutOfRangeException, and code and score are not checked.
    /// </summary>
    public static string RunOcrWithWorkingDirectory(Image image, string language)
    {
        var state = new ProcessState();
        string msg;
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string paddlePath = config.CustomKey.TxtOCR.paddleocrPath;
        string exePath = paddlePath + StringTable.ays(1503824268);
        if (!File.Exists(exePath))
        {
            msg = StringTable.ays(1503824219);
        }
        else
        {
            string imagePath = Path.Combine(UserDataStore.AppDataFolder, StringTable.ays(1503809192));
            image.Save(imagePath, ImageFormat.Png);
            state.errorText = string.Empty;
            state.process = new Process();
            state.process.StartInfo.WorkingDirectory = paddlePath;
            state.process.StartInfo.FileName = exePath;
            state.process.StartInfo.UseShellExecute = false;
            state.process.StartInfo.Arguments = StringTable.ays(1503824278) + imagePath + StringTable.ays(1503809210);
            state.process.StartInfo.UseShellExecute = false;
            state.process.StartInfo.RedirectStandardInput = true;
            state.process.StartInfo.RedirectStandardOutput = true;
            state.output = string.Empty;
            state.process.OutputDataReceived += state.OnOutputDataReceived;
            state.process.Start();
            state.process.BeginOutputReadLine();
            state.process.WaitForExit();
            File.Delete(imagePath);

            var ocrResult = new BlockListModels.BlockList();
            ocrResult.result = new List<BlockListModels.TextBlock>();
            ocrResult.isHasLocation = true;
            var response = JsonConvert.DeserializeObject<PaddleV2Models.PaddleV2Response>(state.output);
            for (int i = 0; i < response.data.Count; i++)
            {
                var entry = response.data[i];
                var block = new BlockListModels.TextBlock();
                block.Text = entry.text;
                block.TopLeft = new Point(entry.box[0], entry.box[1]);
                block.TopRight = new Point(entry.box[2], entry.box[3]);
                block.BottomRight = new Point(entry.box[4], entry.box[5]);
                block.BottomLeft = new Point(entry.box[6], entry.box[7]);
                ocrResult.result.Add(block);
            }
            string json = JsonConvert.SerializeObject(ocrResult);
            // The JSON is handed to ShellExtensions.DeepCopyAs before the same string is returned.
            ShellExtensions.DeepCopyAs(json);
            msg = json;
        }
        return msg;
    }

    /// <summary>
    /// Compares code with == against seven StringTable values, which is ordinal and case-sensitive.
    /// The first match picks the paired display string, and an unmatched or null code returns an
    /// empty string.
    /// </summary>
    public static string GetLanguageName(string code)
    {
        string msg = string.Empty;
        if (code == StringTable.ays(1503797373))
            msg = StringTable.ays(1503789370);
        else if (code == StringTable.ays(1503797320))
            msg = StringTable.ays(1503789657);
        else if (code == StringTable.ays(1503789182))
            msg = StringTable.ays(1503789261);
        else if (code == StringTable.ays(1503789129))
            msg = StringTable.ays(1503789254);
        else if (code == StringTable.ays(1503789124))
            msg = StringTable.ays(1503789279);
        else if (code == StringTable.ays(1503789151))
            msg = StringTable.ays(1503789352);
        else if (code == StringTable.ays(1503789226))
            msg = StringTable.ays(1503789345);
        return msg;
    }

    private sealed partial class OutputHolder
    {
        public string outputText;

        public OutputHolder()
        {
        }

        /// <summary>
        /// Collects the engine's standard output, line by line, into outputText.
        /// </summary>
        public void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // The final end-of-stream event has null Data, and appending null leaves the string
            // unchanged. Lines are joined with no separator, so JSON split across lines is rebuilt
            // as one text.
            outputText += e.Data;
        }
    }

    private sealed partial class ResultHolder
    {
        public string outputText;

        public ResultHolder()
        {
        }

        public void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            outputText += e.Data;
        }
    }

    private sealed partial class ProcessState
    {
        /// <summary>
        /// Each call creates its own instance, so output buffers are never shared between calls.
        /// </summary>
        public string errorText;
        public string output;
        public Process process;

        public ProcessState()
        {
        }

        public void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            output += e.Data;
        }
    }

    /// <summary>
    /// Only Result is read by the methods here. Newtonsoft matches property names to the engine's
    /// JSON keys and falls back to case-insensitive matching.
    /// </summary>
    public sealed class OcrResponse
    {
        /// <summary>
        /// 用时
        /// </summary>
        public double Time { get; set; }
        /// <summary>
        /// 全文
        /// </summary>
        public string AllText { get; set; }
        /// <summary>
        /// 结果
        /// </summary>
        public List<OcrResultItem> Result { get; set; }
    }

    public sealed class OcrResultItem
    {
        public TextBoxPosition text_box_position { get; set; }
        public string Text { get; set; }
    }

    public sealed class TextBoxPosition
    {
        public Point TopLeft { get; set; }
        public Point TopRight { get; set; }
        public Point BottomRight { get; set; }
        public Point BottomLeft { get; set; }
    }

    public sealed class PaddleV2Models
    {
        public sealed class PaddleV2Item
        {
            /// <summary>
            /// Holds eight coordinates as x,y pairs in corner order, which
            /// RunOcrWithWorkingDirectory reads by index 0 to 7.
            /// </summary>
            public List<int> box { get; set; }

            public double score { get; set; }

            public string text { get; set; }
        }

        public sealed class PaddleV2Response
        {
            public int code { get; set; }
            public List<PaddleV2Item> data { get; set; }
        }
    }
}
