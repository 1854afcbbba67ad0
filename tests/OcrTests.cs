using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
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

    private static OcrModels10.TextBlock Box(string text, int x, int y, int width, int height)
    {
        OcrModels10.TextBlock block = new OcrModels10.TextBlock();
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
        List<OcrModels10.TextBlock> blocks = new List<OcrModels10.TextBlock>();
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
            Assert.Equal(texts[cell.start_row, cell.start_column] + ",", cell.text);
        }
    }
}
