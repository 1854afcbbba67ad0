/*
 * Runs an external OCR engine on an image and turns its console output into JSON text blocks with
 * corner points. Each Run method saves the image as a JPEG in the app data folder, writes a small
 * script into the engine folder named by the user config, runs that script hidden, and collects
 * its standard output. ParseOcrOutput picks box lines and text lines out of that output, pairs
 * them by position, and serializes them as an OcrResponse. NormalizeOcrJson or BuildLocatedText
 * then recasts that JSON into the BlockList models. The variants differ in which executable they
 * call, whether the image is enlarged or inverted first, and which of those two converters they
 * use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;

internal sealed class OcrHelper
{
    /// <summary>
    /// One recognized line as it passes between ParseOcrOutput and the BlockList converters. It
    /// holds the text plus four corner points, already shifted by the parser's margin, so
    /// coordinates can be negative.
    /// </summary>
    public sealed class EngineOutputLine
    {
        public string Text { get; set; }

        /// <summary>
        /// Holds the raw box line only while ParseOcrOutput works on it. It is reset to an empty
        /// string afterwards, so it reaches the JSON as an empty value rather than as engine
        /// output.
        /// </summary>
        public string modtxt { get; set; }

        public Point TopLeft { get; set; }

        public Point TopRight { get; set; }

        public Point BottomRight { get; set; }

        public Point BottomLeft { get; set; }
    }

    /// <summary>
    /// JSON envelope that ParseOcrOutput serializes and both converters deserialize, so its shape
    /// must stay the same on both sides.
    /// </summary>
    public sealed class OcrResponse
    {
        public List<EngineOutputLine> Result { get; set; }
    }

    /// <summary>
    /// Splits the engine output into records and keeps two kinds: box records, which are matched by
    /// a 7-character prefix, and text records, which are matched by an 8-character prefix. It
    /// parses each box into four points and attaches text to boxes by position. The result is
    /// returned as indented JSON.
    /// </summary>
    private static string ParseOcrOutput(string output)
    {
        // The Run methods join output lines with no line break, so this split must find record
        // boundaries by the separator text inside the joined output.
        string[] lines = output.Split(new string[]
        {
            StringTable.ays(1503817065)
        }, StringSplitOptions.None);
        List<EngineOutputLine> boxes = new List<EngineOutputLine>();
        List<string> texts = new List<string>();
        for (int i = 0; i < lines.Length; i++)
        {
            // Records shorter than the prefix are skipped rather than passed to Substring, which
            // would throw.
            bool hasBoxPrefix = lines[i].Length >= 7;
            if (hasBoxPrefix)
            {
                string boxPrefix = lines[i].Substring(0, 7);
                bool isBox = boxPrefix == StringTable.ays(1503809021);
                if (isBox)
                {
                    EngineOutputLine line = new EngineOutputLine();
                    line.modtxt = lines[i];
                    boxes.Add(line);
                }
            }
            bool hasTextPrefix = lines[i].Length >= 8;
            if (hasTextPrefix)
            {
                string textPrefix = lines[i].Substring(0, 8);
                bool isText = textPrefix == StringTable.ays(1503808971);
                if (isText)
                {
                    texts.Add(lines[i]);
                }
            }
        }
        // Each box record is reduced to a list of corner coordinates. First one regex match is
        // removed, then the outer delimiters, then a chain of replacements. What is left is a
        // leading field, followed by four corners separated by '|', each written as x,y.
        for (int p = 0; p < boxes.Count; p++)
        {
            string boxLine = boxes[p].modtxt;
            Regex boxRegex = new Regex(StringTable.ays(1503808986));
            // The count of 1 removes only the first match, so later text of the same pattern in
            // the record is kept.
            boxLine = boxRegex.Replace(boxLine, string.Empty, 1);
            // Drops the first and last character. This assumes at least two characters remain
            // after the regex step.
            string coords = boxLine.Substring(1, boxLine.Length - 2);
            // All but one of these replacements delete text outright; the second swaps one piece
            // for another. This leaves commas inside each corner and '|' between corners.
            coords = coords.Replace(StringTable.ays(1503818329), string.Empty).Replace(StringTable.ays(1503809086), StringTable.ays(1503809032)).Replace(StringTable.ays(1503809024), string.Empty).Replace(StringTable.ays(1503809048), string.Empty).Replace(StringTable.ays(1503809040), string.Empty).Replace(StringTable.ays(1503809129), string.Empty);
            string[] fields = coords.Split(new char[]
            {
                ','
            });
            // Removes the first field and its comma. For example, "7,10,20|30,20|30,40|10,40"
            // becomes "10,20|30,20|30,40|10,40".
            coords = coords.Substring(fields[0].Length + 1, coords.Length - fields[0].Length - 1);
            string[] corners = coords.Split(new char[]
            {
                '|'
            });
            // Every coordinate is reduced by this margin. For example, a corner "150,80" becomes
            // Point(100, 30). int.Parse throws if a coordinate is not an integer.
            int margin = 50;
            boxes[p].TopLeft = new Point(int.Parse(corners[0].Split(new char[]
            {
                ','
            })[0]) - margin, int.Parse(corners[0].Split(new char[]
            {
                ','
            })[1]) - margin);
            boxes[p].TopRight = new Point(int.Parse(corners[1].Split(new char[]
            {
                ','
            })[0]) - margin, int.Parse(corners[1].Split(new char[]
            {
                ','
            })[1]) - margin);
            boxes[p].BottomRight = new Point(int.Parse(corners[2].Split(new char[]
            {
                ','
            })[0]) - margin, int.Parse(corners[2].Split(new char[]
            {
                ','
            })[1]) - margin);
            boxes[p].BottomLeft = new Point(int.Parse(corners[3].Split(new char[]
            {
                ','
            })[0]) - margin, int.Parse(corners[3].Split(new char[]
            {
                ','
            })[1]) - margin);
            boxes[p].modtxt = string.Empty;
        }
        // Text records are assigned to boxes in order, so the p-th text goes to the p-th box. The
        // output must therefore contain at most as many text records as box records, and a box
        // without a matching text keeps a null Text.
        for (int p = 0; p < texts.Count; p++)
        {
            string textLine = texts[p];
            Regex textRegex = new Regex(StringTable.ays(1503809122));
            textLine = textRegex.Replace(textLine, string.Empty, 1);
            // Strips one leading and one trailing character, the same way as the box records.
            string text = textLine.Substring(1, textLine.Length - 2);
            boxes[p].Text = text;
        }
        OcrResponse response = new OcrResponse();
        response.Result = boxes;
        string json = JsonConvert.SerializeObject(response);
        // The round trip through FormatJson only changes the layout; the data stays the same.
        string formatted = OcrHelper.FormatJson(json);
        return formatted;
    }

    /// <summary>
    /// Reads the JSON into a generic object and writes it back with 4-space indentation. If the
    /// parse yields null, the input string is returned unchanged.
    /// </summary>
    private static string FormatJson(string json)
    {
        JsonSerializer serializer = new JsonSerializer();
        TextReader textReader = new StringReader(json);
        JsonTextReader jsonReader = new JsonTextReader(textReader);
        object parsed = serializer.Deserialize(jsonReader);
        bool hasValue = parsed != null;
        string result;
        if (hasValue)
        {
            StringWriter stringWriter = new StringWriter();
            JsonTextWriter jsonWriter = new JsonTextWriter(stringWriter);
            jsonWriter.Formatting = Formatting.Indented;
            jsonWriter.Indentation = 4;
            jsonWriter.IndentChar = ' ';
            serializer.Serialize(jsonWriter, parsed);
            result = stringWriter.ToString();
        }
        else
        {
            result = json;
        }
        return result;
    }

    public static string[] ReadLines(string path)
    {
        // Reads and writes in this file use the same named encoding, so text written by
        // WriteTextFile reads back identically.
        string[] lines = File.ReadAllLines(path, Encoding.GetEncoding(StringTable.ays(1503809098)));
        return lines;
    }

    public static string ReadTextFile(string path)
    {
        string text = File.ReadAllText(path, Encoding.GetEncoding(StringTable.ays(1503809098)));
        return text;
    }

    public static void WriteTextFile(string path, string content)
    {
        // FileMode.Create replaces any existing file, so each call leaves only the new content.
        FileStream stream = new FileStream(path, FileMode.Create);
        byte[] bytes = Encoding.GetEncoding(StringTable.ays(1503809098)).GetBytes(content);
        stream.Write(bytes, 0, bytes.Length);
        stream.Flush();
        stream.Close();
    }

    public static string RunRapidOcr(Image image)
    {
        // Sends the image at its own size to the engine and returns the flat BlockList JSON.
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string enginePath = config.CustomKey.TxtOCR.rapidocrPath;
        string path = enginePath + StringTable.ays(1503819831);
        // One of two table strings is chosen by whether the operating system is 64-bit. It becomes
        // part of the executable path.
        bool is64Bit = Environment.Is64BitOperatingSystem;
        string str = StringTable.ays(1503809094);
        if (is64Bit)
        {
            str = StringTable.ays(1503809119);
        }
        // Every call uses the same image file name and script file name, so calls must not overlap
        // or they overwrite each other's files.
        string imagePath = Path.Combine(UserDataStore.AppDataFolder, StringTable.ays(1503809192));
        Image source = image;
        source.Save(imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
        string quotedImagePath = StringTable.ays(1503809210) + imagePath + StringTable.ays(1503809210);
        string exePath = path + StringTable.ays(1503809202) + str + StringTable.ays(1503809166);
        string script = StringTable.ays(1503809174) + exePath + StringTable.ays(1503809273) + quotedImagePath + StringTable.ays(1503809440);
        string path2 = path + StringTable.ays(1503801398);
        OcrHelper.WriteTextFile(path2, script);
        // The script is run from the engine folder as its working directory, with no window and
        // with stdout read as UTF-8.
        Process process = new Process();
        process.StartInfo.WorkingDirectory = path;
        process.StartInfo.FileName = path2;
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.StandardOutputEncoding = Encoding.UTF8;
        process.StartInfo.RedirectStandardOutput = true;
        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        process.StartInfo.Arguments = string.Empty;
        string output = string.Empty;
        // Each line is appended with no separator. The final null Data that marks the end of the
        // stream adds nothing to the string.
        process.OutputDataReceived += (sender, e) => output += e.Data;
        process.Start();
        process.BeginOutputReadLine();
        // The parameterless WaitForExit also waits for the asynchronous output reading to finish,
        // so output is complete before it is parsed.
        process.WaitForExit();
        // The image is deleted after the engine exits. The script file is left in place and
        // overwritten on the next call.
        File.Delete(imagePath);
        string json = OcrHelper.ParseOcrOutput(output);
        string result = OcrHelper.NormalizeOcrJson(json);
        return result;
    }

    public static string RunRapidOcrScaled(Image source)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string enginePath = config.CustomKey.TxtOCR.rapidocrPath;
        string path = enginePath + StringTable.ays(1503819831);
        bool is64Bit = Environment.Is64BitOperatingSystem;
        string str = StringTable.ays(1503809094);
        if (is64Bit)
        {
            str = StringTable.ays(1503809119);
        }
        // The cast requires a Bitmap and throws for any other Image type. The enlarged copy is the
        // image that is recognized.
        Image image = PaddleOcr.EnlargeBitmap((Bitmap)source, 200, 200);
        string imagePath = Path.Combine(UserDataStore.AppDataFolder, StringTable.ays(1503809192));
        image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
        string quotedImagePath = StringTable.ays(1503809210) + imagePath + StringTable.ays(1503809210);
        string exePath = path + StringTable.ays(1503809202) + str + StringTable.ays(1503809166);
        // Uses different pieces around the image path than RunRapidOcr does, so the command line
        // sent to the engine differs.
        string script = StringTable.ays(1503809174) + exePath + StringTable.ays(1503801369) + quotedImagePath + StringTable.ays(1503801486);
        string path2 = path + StringTable.ays(1503801398);
        OcrHelper.WriteTextFile(path2, script);
        Process process = new Process();
        process.StartInfo.WorkingDirectory = path;
        process.StartInfo.FileName = path2;
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.StandardOutputEncoding = Encoding.UTF8;
        process.StartInfo.RedirectStandardOutput = true;
        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        process.StartInfo.Arguments = string.Empty;
        string output = string.Empty;
        process.OutputDataReceived += (sender, e) => output += e.Data;
        process.Start();
        process.BeginOutputReadLine();
        process.WaitForExit();
        File.Delete(imagePath);
        string json = OcrHelper.ParseOcrOutput(output);
        // The layout is built against the enlarged image, matching the coordinate space the engine
        // saw.
        string result = OcrHelper.BuildLocatedText(json, image);
        return result;
    }

    /// <summary>
    /// The image passes through OcrEngines.InvertIfDark before enlarging; the layout is built
    /// against the enlarged copy.
    /// </summary>
    public static string RunChineseLiteOcr(Image source)
    {
        // The inverted image replaces the parameter, so the enlarging step below works on that
        // inverted copy.
        source = OcrEngines.InvertIfDark(source);
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string enginePath = config.CustomKey.TxtOCR.chineselitePath;
        string path = enginePath + StringTable.ays(1503819831);
        bool is64Bit = Environment.Is64BitOperatingSystem;
        string str = StringTable.ays(1503809094);
        if (is64Bit)
        {
            str = StringTable.ays(1503809119);
        }
        Image image = PaddleOcr.EnlargeBitmap((Bitmap)source, 200, 200);
        string imagePath = Path.Combine(UserDataStore.AppDataFolder, StringTable.ays(1503809192));
        image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
        string quotedImagePath = StringTable.ays(1503809210) + imagePath + StringTable.ays(1503809210);
        // Uses a different executable name from the rapid methods, inside the chinese lite engine
        // folder.
        string exePath = path + StringTable.ays(1503809202) + str + StringTable.ays(1503801628);
        string script = StringTable.ays(1503809174) + exePath + StringTable.ays(1503801369) + quotedImagePath + StringTable.ays(1503801486);
        string path2 = path + StringTable.ays(1503801398);
        OcrHelper.WriteTextFile(path2, script);
        Process process = new Process();
        process.StartInfo.WorkingDirectory = path;
        process.StartInfo.FileName = path2;
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.StandardOutputEncoding = Encoding.UTF8;
        process.StartInfo.RedirectStandardOutput = true;
        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        process.StartInfo.Arguments = string.Empty;
        string output = string.Empty;
        process.OutputDataReceived += (sender, e) => output += e.Data;
        process.Start();
        process.BeginOutputReadLine();
        process.WaitForExit();
        File.Delete(imagePath);
        string json = OcrHelper.ParseOcrOutput(output);
        string result = OcrHelper.BuildLocatedText(json, image);
        return result;
    }

    public static string RunChineseLiteOcrScaled(Image source)
    {
        // Enlarges but does not invert. Unlike RunChineseLiteOcr, it returns the flat BlockList
        // JSON rather than a layout built against the image.
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string enginePath = config.CustomKey.TxtOCR.chineselitePath;
        string path = enginePath + StringTable.ays(1503819831);
        bool is64Bit = Environment.Is64BitOperatingSystem;
        string str = StringTable.ays(1503809094);
        if (is64Bit)
        {
            str = StringTable.ays(1503809119);
        }
        Image image = PaddleOcr.EnlargeBitmap((Bitmap)source, 200, 200);
        string imagePath = Path.Combine(UserDataStore.AppDataFolder, StringTable.ays(1503809192));
        image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
        string quotedImagePath = StringTable.ays(1503809210) + imagePath + StringTable.ays(1503809210);
        string exePath = path + StringTable.ays(1503809202) + str + StringTable.ays(1503801628);
        string script = StringTable.ays(1503809174) + exePath + StringTable.ays(1503801369) + quotedImagePath + StringTable.ays(1503801486);
        string path2 = path + StringTable.ays(1503801398);
        OcrHelper.WriteTextFile(path2, script);
        Process process = new Process();
        process.StartInfo.WorkingDirectory = path;
        process.StartInfo.FileName = path2;
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.StandardOutputEncoding = Encoding.UTF8;
        process.StartInfo.RedirectStandardOutput = true;
        process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        process.StartInfo.Arguments = string.Empty;
        string output = string.Empty;
        process.OutputDataReceived += (sender, e) => output += e.Data;
        process.Start();
        process.BeginOutputReadLine();
        process.WaitForExit();
        File.Delete(imagePath);
        string json = OcrHelper.ParseOcrOutput(output);
        string result = OcrHelper.NormalizeOcrJson(json);
        return result;
    }

    /// <summary>
    /// Copies each parsed line into a TextBlock and hands the list, with the image, to
    /// PaddleOcr.ConvertLayoutJson. The isHasLocation flag is set on the wrapper, but only the list
    /// is passed on, so the flag is not part of this result.
    /// </summary>
    public static string BuildLocatedText(string json, Image image)
    {
        BlockListModels.BlockList ocrResult = new BlockListModels.BlockList();
        ocrResult.result = new List<BlockListModels.TextBlock>();
        ocrResult.isHasLocation = true;
        OcrResponse response = JsonConvert.DeserializeObject<OcrResponse>(json);
        // An empty Result gives an empty block list, which is still passed to the layout step.
        for (int i = 0; i < response.Result.Count; i++)
        {
            BlockListModels.TextBlock block = new BlockListModels.TextBlock();
            block.Text = response.Result[i].Text;
            block.TopLeft = response.Result[i].TopLeft;
            block.TopRight = response.Result[i].TopRight;
            block.BottomRight = response.Result[i].BottomRight;
            block.BottomLeft = response.Result[i].BottomLeft;
            ocrResult.result.Add(block);
        }
        string result = PaddleOcr.ConvertLayoutJson(ocrResult.result, image);
        return result;
    }

    /// <summary>
    /// Re-wraps the parsed lines as a BlockList marked as having locations; the order of lines is
    /// kept.
    /// </summary>
    public static string NormalizeOcrJson(string json)
    {
        BlockListModels.BlockList ocrResult = new BlockListModels.BlockList();
        ocrResult.result = new List<BlockListModels.TextBlock>();
        ocrResult.isHasLocation = true;
        OcrResponse response = JsonConvert.DeserializeObject<OcrResponse>(json);
        for (int i = 0; i < response.Result.Count; i++)
        {
            BlockListModels.TextBlock block = new BlockListModels.TextBlock();
            block.Text = response.Result[i].Text;
            block.TopLeft = response.Result[i].TopLeft;
            block.TopRight = response.Result[i].TopRight;
            block.BottomRight = response.Result[i].BottomRight;
            block.BottomLeft = response.Result[i].BottomLeft;
            ocrResult.result.Add(block);
        }
        // Serialized without indentation, so the formatting that FormatJson added to the input
        // does not carry over.
        string value = JsonConvert.SerializeObject(ocrResult);
        string result = value;
        return result;
    }
}
