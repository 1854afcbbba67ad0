/*
 * Runs Windows OCR on a GDI+ image and returns the lines as JSON, each with its text and a
 * four-corner box. The image goes through an in-memory stream as BMP into a WinRT SoftwareBitmap.
 * For each line, the words are joined, the box is the union of the word boxes, and the
 * constructor's replacement pairs are applied to the text before serialization. Any failure yields
 * an empty string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Windows.Globalization;
using Windows.Graphics.Imaging;
using Windows.Media.Ocr;
using Windows.Storage.Streams;

internal sealed class OcrTextExtractor
{
    public sealed class OcrLineResult
    {
        /// <summary>
        /// Serialized under its own property name, text_box_position, next to text.
        /// </summary>
        public OcrTextExtractor.TextBoxPosition text_box_position { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }
    }

    public sealed class TextBoxPosition
    {
        /// <summary>
        /// All four corners come from one axis-aligned rectangle, so TopRight and BottomLeft are
        /// built from TopLeft and BottomRight.
        /// </summary>
        public Point TopLeft { get; set; }

        public Point TopRight { get; set; }

        public Point BottomRight { get; set; }

        public Point BottomLeft { get; set; }
    }

    public sealed class OcrReport
    {
        public List<OcrTextExtractor.OcrLineResult> Result { get; set; }
    }

    private string pairsSource = StringTable.ays(1503877587);

    private List<TextPair> replacements = new List<TextPair>();

    public OcrTextExtractor()
    {
        // Each piece separated by '|' needs at least three characters. The first becomes First,
        // and the next two, each trimmed, are joined into Second; a shorter piece throws here.
        string[] array = pairsSource.Split('|');
        for (int i = 0; i < array.Length; i++)
        {
            string s = array[i];
            char[] array2 = s.ToCharArray();
            replacements.Add(new TextPair
            {
                First = array2[0].ToString().Trim(),
                Second = array2[1].ToString().Trim() + array2[2].ToString().Trim()
            });
        }
    }

    public async void RecognizeFileAsync(string filePath)
    {
        // The stream stays open until recognition ends, because an image from Image.FromStream
        // keeps reading from its stream for its lifetime.
        FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        Image image = Image.FromStream(stream);
        await RecognizeImageAsync(image);
        stream.Close();
    }

    public async Task<string> RecognizeImageAsync(Image image)
    {
        try
        {
            InMemoryRandomAccessStream stream = new InMemoryRandomAccessStream();
            try
            {
                image.Save(stream.AsStream(), ImageFormat.Bmp);
                BitmapDecoder decoder = await BitmapDecoder.CreateAsync(stream);
                SoftwareBitmap bitmap = await decoder.GetSoftwareBitmapAsync();
                string languageTag = StringTable.ays(1503877570);
                Language language = new Language(languageTag);
                // TryCreateFromLanguage returns null when the language is not available. The call
                // below then throws into the outer catch, which gives an empty string.
                OcrEngine engine = OcrEngine.TryCreateFromLanguage(language);
                OcrResult ocrResult = await engine.RecognizeAsync(bitmap);
                OcrReport report = new OcrReport();
                report.Result = new List<OcrLineResult>();
                for (int j = 0; j < ocrResult.Lines.Count; j++)
                {
                    OcrLine line = ocrResult.Lines[j];
                    OcrLineResult lineResult = new OcrLineResult();
                    OcrWord firstWord = line.Words[0];
                    // The line box starts at the first word's rectangle, truncated to int, and
                    // grows by union with each word.
                    Rectangle lineRect = new Rectangle((int)firstWord.BoundingRect.X, (int)firstWord.BoundingRect.Y, (int)firstWord.BoundingRect.Width, (int)firstWord.BoundingRect.Height);
                    string lineText = string.Empty;
                    for (int k = 0; k < line.Words.Count; k++)
                    {
                        OcrWord word = line.Words[k];
                        Rectangle wordRect = new Rectangle((int)word.BoundingRect.X, (int)word.BoundingRect.Y, (int)word.BoundingRect.Width, (int)word.BoundingRect.Height);
                        lineRect = Rectangle.Union(lineRect, wordRect);
                        if (k > 0)
                        {
                            double previousRight = line.Words[k - 1].BoundingRect.X + line.Words[k - 1].BoundingRect.Width;
                            // Words are joined with nothing between them, unless the previous word
                            // ends and the next starts with an ASCII letter or digit and the gap
                            // exceeds 4 px. Example: a previous word at X 10 with width 30 ends at
                            // 40, so a word at 46 (gap 6) gets the table separator, while one at
                            // 43 (gap 3) is joined directly.
                            if (CharClassifier.EndsWithAsciiLetterOrDigit(line.Words[k - 1].Text) && CharClassifier.StartsWithAsciiLetterOrDigit(line.Words[k].Text) && line.Words[k].BoundingRect.X - previousRight > 4.0)
                            {
                                lineText += StringTable.ays(1503818329);
                            }
                        }
                        lineText += word.Text;
                    }
                    Point topLeft = new Point(lineRect.X, lineRect.Y);
                    Point bottomRight = new Point(lineRect.Right, lineRect.Bottom);
                    for (int m = 0; m < replacements.Count; m++)
                    {
                        TextPair pair = replacements[m];
                        // Every occurrence of a pair's two-character Second is replaced by its
                        // single-character First, in list order, so a later pair can match text
                        // produced by an earlier one.
                        lineText = lineText.Replace(pair.Second, pair.First);
                    }
                    lineResult.Text = lineText;
                    lineResult.text_box_position = new TextBoxPosition();
                    lineResult.text_box_position.TopLeft = new Point(topLeft.X, topLeft.Y);
                    lineResult.text_box_position.TopRight = new Point(bottomRight.X, topLeft.Y);
                    lineResult.text_box_position.BottomRight = new Point(bottomRight.X, bottomRight.Y);
                    lineResult.text_box_position.BottomLeft = new Point(topLeft.X, bottomRight.Y);
                    report.Result.Add(lineResult);
                }
                // Property names come from the classes: Result, text_box_position and the four
                // corner names, with Text written as text.
                string json = JsonConvert.SerializeObject(report);
                return json;
            }
            finally
            {
                if (stream != null)
                {
                    // The stream is disposed before the outer catch runs, on success and on
                    // failure.
                    stream.Dispose();
                }
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
}
