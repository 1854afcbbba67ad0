using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CSScriptLibrary;
using Microsoft.Win32;
using Newtonsoft.Json;
using Xunit;

public class OcrTests
{
    static OcrTests()
    {
        // As in the program, Windows Forms (which loads GTK+ 2 for the desktop colours) starts
        // before OpenCV's native library (linked to GTK+ 3) is loaded.
        using (Form form = new Form())
        {
            form.CreateControl();
        }
    }

    private static BlockListModels.TextBlock Box(string text, int x, int y, int width, int height)
    {
        BlockListModels.TextBlock block = new BlockListModels.TextBlock();
        block.Text = text;
        block.TopLeft = new Point(x, y);
        block.TopRight = new Point(x + width, y);
        block.BottomRight = new Point(x + width, y + height);
        block.BottomLeft = new Point(x, y + height);
        return block;
    }

    [Fact]
    public void TableDetectorFindsTheRowsAndColumnsOfADrawnGrid()
    {
        List<BlockListModels.TextBlock> blocks = new List<BlockListModels.TextBlock>();
        string[,] texts = { { "A1", "B1", "C1" }, { "A2", "B2", "C2" } };
        for (int row = 0; row < 2; row++)
        {
            for (int column = 0; column < 3; column++)
            {
                blocks.Add(Box(texts[row, column], 40 + column * 150, 40 + row * 60, 100, 30));
            }
        }
        string json = new TableDetector().ExtractTableJson(blocks, new Bitmap(600, 300));
        TableDetector.TableModels.TableInfo table = JsonConvert.DeserializeObject<TableDetector.TableModels.TableInfo>(json);
        Assert.Equal(6, table.cells.Count);
        foreach (TableDetector.TableModels.CellInfo cell in table.cells)
        {
            Assert.Equal(texts[cell.start_row, cell.start_column], cell.text);
        }
    }

    private static Bitmap Render(params string[] lines)
    {
        Bitmap bitmap = new Bitmap(720, 90 + lines.Length * 80);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.White);
            for (int i = 0; i < lines.Length; i++)
            {
                bool cjk = lines[i].Any(c => c >= '\u4e00' && c <= '\u9fff');
                using (Font font = new Font(cjk ? "WenQuanYi Zen Hei" : "DejaVu Sans", 28))
                {
                    g.DrawString(lines[i], font, Brushes.Black, 30, 40 + i * 80);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// Runs the call while a timer closes each message box it opens; returns the boxes' texts.
    /// </summary>
    private static List<string> ClosingMessageBoxes(Action call)
    {
        List<string> shown = new List<string>();
        using (Timer timer = new Timer())
        {
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        // Mono's message box draws its text itself and keeps it in a private field.
                        shown.Add(string.Join(" ", form.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))));
                        form.Close();
                    }
                }
            };
            timer.Start();
            call();
        }
        return shown;
    }

    private static TextBlock Block(string text, int x, int y, int width, int height)
    {
        TextBlock block = new TextBlock();
        block.Text = text;
        block.LeftTop = new Point(x, y);
        block.RightTop = new Point(x + width, y);
        block.RightDown = new Point(x + width, y + height);
        block.LeftDown = new Point(x, y + height);
        return block;
    }

    [Fact]
    public void LineGroupingJoinsTwoColumnsRowByRowAndKeepsATiltedLineWhole()
    {
        string text;
        List<TextBlock> columns = new List<TextBlock> { Block("Alpha", 10, 10, 100, 20), Block("Beta", 300, 10, 100, 20), Block("Gamma", 10, 50, 100, 20), Block("Delta", 300, 50, 100, 20) };
        OcrTextFormatter.GroupIntoLines(columns, out text, 2);
        Assert.Equal("Alpha   Beta\nGamma   Delta", text);

        List<TextBlock> tilted = new List<TextBlock> { Block("three", 130, 108, 50, 20), Block("one", 10, 100, 50, 20), Block("two", 70, 104, 50, 20), Block("below", 10, 160, 170, 20) };
        List<TextBlock> lines = OcrTextFormatter.GroupIntoLines(tilted, out text, 0);
        Assert.Equal(new[] { "one two three", "below" }, lines.Select(l => l.Text));
        Assert.Equal(new Point(10, 100), lines[0].LeftTop);
        Assert.Equal(new Point(180, 128), lines[0].RightDown);
    }

    [Fact]
    public void QuotaRefusesPastTheDailyLimitUntilTheNextDay()
    {
        string path = @"Software\VelnoVel\TestQuota";
        Registry.CurrentUser.DeleteSubKeyTree(path, false);
        UsageLimiter quota = new UsageLimiter(path, 2);
        quota.RecordUse();
        Assert.True(quota.CanUse());
        quota.RecordUse();
        Assert.False(quota.CanUse());
        quota.RecordUse();
        Assert.Equal(2, quota.GetUsageCount());

        // The stored day is written in a hidden format; the test stores it in a readable one.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
        {
            key.SetValue(StringTable.ays(1503882220), DateTime.Today.ToString("yyyy-MM-dd"));
        }
        Assert.False(new UsageLimiter(path, 2).CanUse());
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
        {
            key.SetValue(StringTable.ays(1503882220), DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
        }
        UsageLimiter nextDay = new UsageLimiter(path, 2);
        Assert.True(nextDay.CanUse());
        Assert.Equal(0, nextDay.GetUsageCount());
    }


    [Fact]
    public void TextOcrWithoutAKeyGivesTheLinesInReadingOrder()
    {
        List<TextBlock> blocks;
        string text = OcrEngines.RecognizeLocalLines(Render("Hello OCR world", "你好世界今天天气很好", "Second English line"), StringTable.Get(1503796127), out blocks);
        Assert.Equal(3, blocks.Count);
        int hello = text.IndexOf("Hello");
        int chinese = text.IndexOf("你好世界");
        int second = text.IndexOf("Second");
        Assert.True(hello >= 0 && chinese > hello && second > chinese, text);
        Assert.Contains("English line", OcrEngines.GetPlainResult());
    }

    [Fact]
    public void TableOcrWithoutAKeyEndsInTheMissingProgramMessage()
    {
        string result = null;
        List<string> shown = ClosingMessageBoxes(() =>
        {
            string blocksJson = OcrEngines.RecognizeToJsonBlocks(Render("Name    Age", "Alice    30"));
            Assert.Contains("Alice", blocksJson);
            result = OcrEngines.RunExternalOcrProcess(new Bitmap(10, 10), blocksJson);
        });
        Assert.Single(shown);
        Assert.Contains(StringTable.Get(1503826960), shown[0]);
        Assert.Equal(string.Empty, result);
    }

    [Fact]
    public void CustomOcrScriptIsCompiledAndItsLinesParsed()
    {
        // The wrapper the program puts around the user's script is a hidden string, so the test
        // wraps it itself and goes on with the script's reply as the program does.
        string source = OcrEngines.MachineCode + @"
public static class Pipe
{
    public static string Run(Image image)
    {
        return ""{\""isHasLocation\"":true,\""result\"":[{\""Text\"":\""width "" + image.Width + ""\"",\""TopLeft\"":\""0, 0\"",\""TopRight\"":\""100, 0\"",\""BottomRight\"":\""100, 20\"",\""BottomLeft\"":\""0, 20\""}]}"";
    }
}";
        string reply = (string)new AsmHelper(CSScript.LoadCode(source, null, false, new string[0])).Invoke("Pipe.Run", new Bitmap(64, 32));
        List<TextBlock> blocks;
        string text = OcrEngines.ParseJsonResult(reply, StringTable.Get(1503796127), out blocks);
        Assert.Equal("width 64", blocks.Single().Text);
        Assert.Equal(new Point(100, 20), blocks[0].RightDown);
        Assert.Contains("width 64", text);
    }

    [Fact]
    public void TextOcrOfABlankImageEndsInTheEnginesFailure()
    {
        List<TextBlock> blocks;
        Assert.Throws<ArgumentNullException>(() => OcrEngines.RecognizeLocalLines(Render(), StringTable.Get(1503796127), out blocks));
    }

    // The script editor's format button runs the user's script text through this formatter.
    [Fact]
    public void FormattingAScriptKeepsItsWordsAndTheTextAfterTheLastBracket()
    {
        // Only the characters of the hidden bracket list (here those of its stand-in token, which
        // holds '1') are tokens of their own; the words around them must come through unchanged.
        Assert.Equal("a1b", new CodeFormatter().Format("a1b"));
    }
}
