using System.IO;
using OfficeOpenXml;
using WinHtmlEditor.Excel;
using Xunit;

public class EditorTests
{
    private static string TempFile(string extension)
    {
        return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
    }

    [Fact]
    public void TableToExcelLaysMergedCellsAndRaggedRowsOnOneGrid()
    {
        // Row 1: A spans two columns. Row 2: C spans two rows. Row 3 is two cells wider than
        // row 1, so the grid must be widened rather than its last cells piled up or dropped.
        string html = "<table><tr><td colspan=\"2\">A</td><td>B</td></tr>"
            + "<tr><td rowspan=\"2\">C</td><td>D</td><td>E</td></tr>"
            + "<tr><td>F</td><td>G</td><td>H</td><td>I</td></tr></table>";
        string path = TempFile(".xlsx");
        HtmlTableExport.tableToExcel(html, path);
        using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[1];
            Assert.Equal("A", sheet.Cells[1, 1].Text);
            Assert.True(sheet.Cells[1, 1, 1, 2].Merge);
            Assert.Equal("B", sheet.Cells[1, 3].Text);
            Assert.Equal("C", sheet.Cells[2, 1].Text);
            Assert.True(sheet.Cells[2, 1, 3, 1].Merge);
            Assert.Equal("D", sheet.Cells[2, 2].Text);
            Assert.Equal("E", sheet.Cells[2, 3].Text);
            Assert.Equal("F", sheet.Cells[3, 2].Text);
            Assert.Equal("G", sheet.Cells[3, 3].Text);
            Assert.Equal("H", sheet.Cells[3, 4].Text);
            Assert.Equal("I", sheet.Cells[3, 5].Text);
        }
    }

    [Fact]
    public void TableToExcelStacksTablesAndSavesAnEmptyBookWithoutOne()
    {
        string path = TempFile(".xlsx");
        HtmlTableExport.tableToExcel("<table><tr><td>1</td></tr><tr><td>2</td></tr></table><p>x</p><table><tr><td>3</td></tr></table>", path);
        using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets[1];
            Assert.Equal("2", sheet.Cells[2, 1].Text);
            Assert.Equal("", sheet.Cells[3, 1].Text);
            Assert.Equal("3", sheet.Cells[4, 1].Text);
        }
        string empty = TempFile(".xlsx");
        HtmlTableExport.tableToExcel("<p>no table</p>", empty);
        using (ExcelPackage package = new ExcelPackage(new FileInfo(empty)))
        {
            Assert.Null(package.Workbook.Worksheets[1].Dimension);
        }
    }
}
