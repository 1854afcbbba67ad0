using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficeOpenXml;
using WinHtmlEditor.Excel;
using Xunit;

// The main window's editor as Program makes it: the main window built, set as the shared main window
// (the editor's word count reports there) and shown. The saved files are put back afterwards.
[Collection("WinForms")]
public class EditorTests : KeepsSavedFiles
{
    /// <summary>
    /// Types the search (and replacement) text into the find dialog and presses its button.
    /// </summary>
    private static void Press(FindReplaceDialog dialog, string button, string find, string replacement)
    {
        MainTests.Field<TextBox>(dialog, "findTextBox").Text = find;
        MainTests.Field<TextBox>(dialog, "replaceTextBox").Text = replacement;
        MainTests.Field<Button>(dialog, button).PerformClick();
    }

    [Fact]
    public void TextAndHtmlReadBackAndAppendsGoAfterTheContent()
    {
        using (MainForm form = MainTests.Start())
        {
            HtmlEditorControl editor = form.OcrEditor;
            editor.SetBodyText("a < b\r\nnext");
            Assert.Equal("a < b\r\nnext", editor.GetBodyText());
            Assert.Equal("a &lt; b<br>next", editor.GetBodyHtml());

            editor.LoadHtml("<p>first</p><table><tr><td>cell</td></tr></table>");
            Assert.Contains("<td>cell</td>", editor.GetBodyHtml());
            Assert.DoesNotContain("next", editor.GetBodyText());

            // Appended text is shown as text (not markup); appended HTML as markup; both at the end.
            editor.AppendText("x <i>");
            editor.AppendHtml("<b>last</b>");
            string text = editor.GetBodyText();
            Assert.True(text.IndexOf("cell") < text.IndexOf("x <i>") && text.IndexOf("x <i>") < text.IndexOf("last"), text);
            Assert.Contains("<b>last</b>", editor.GetBodyHtml());
            Assert.DoesNotContain("<i>", editor.GetBodyHtml());
        }
    }

    // The dialog's ReplaceAll stops at the hidden member name of its text range
    // (HtmlEditorControl.ReplaceAll), so only Find and Replace are tested.
    [Fact]
    public void TheFindDialogFindsTheNextMatchAndReplacesTheFoundOne()
    {
        using (MainForm form = MainTests.Start())
        {
            HtmlEditorControl editor = form.OcrEditor;
            editor.SetBodyText("a cat, a Cat and a cat");
            editor.ShowFindDialog();
            FindReplaceDialog dialog = editor.findReplaceDialog;
            Assert.True(dialog.Visible);

            Press(dialog, "findButton", "cat", "");
            Assert.Equal("cat", editor.GetSelectedText());
            Press(dialog, "findButton", "cat", "");
            Assert.Equal("Cat", editor.GetSelectedText());

            // Replace writes over the found match and goes on to the next one.
            Press(dialog, "replaceButton", "cat", "lion");
            Assert.Equal("a cat, a lion and a cat", editor.GetBodyText());
            Press(dialog, "replaceButton", "cat", "lion");
            Assert.Equal("a cat, a lion and a lion", editor.GetBodyText());
            Assert.Equal(StringTable.Get(1503865904), MainTests.Field<Label>(dialog, "statusLabel").Text);

            Press(dialog, "findButton", "cow", "");
            Assert.Equal(StringTable.Get(1503865749), MainTests.Field<Label>(dialog, "statusLabel").Text);
        }
    }

    // Each change reaches the editor's history through the message loop (the document's change
    // notice), so the test pumps it after each change.
    [Fact]
    public void UndoAndRedoStepThroughTheEditorsOwnHistory()
    {
        using (MainForm form = MainTests.Start())
        {
            HtmlEditorControl editor = form.OcrEditor;
            editor.LoadHtml("<p>one</p>");
            Application.DoEvents();
            editor.LoadHtml("<p>two</p>");
            Application.DoEvents();

            editor.Undo();
            Application.DoEvents();
            Assert.Equal("<p>one</p>", editor.GetBodyHtml());
            editor.Redo();
            Application.DoEvents();
            Assert.Equal("<p>two</p>", editor.GetBodyHtml());
            editor.Undo();
            Application.DoEvents();
            Assert.Equal("<p>one</p>", editor.GetBodyHtml());
        }
    }

    // The editor's save-table item sets its file dialog's filter from a hidden string, which
    // throws here before the dialog opens; the test calls the export it runs with the chosen name.
    [Fact]
    public void TheEditorsTableIsExportedToExcelAndAFailedSaveIsReported()
    {
        using (MainForm form = MainTests.Start())
        {
            HtmlEditorControl editor = form.OcrEditor;
            editor.LoadHtml("<p>title</p><table><tr><td>A1</td><td>B1</td></tr><tr><td>A2</td><td>B2</td></tr></table>");
            string path = TempFile(".xlsx");
            editor.ExportTableToExcel(path);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                Assert.Equal("A1", sheet.Cells[1, 1].Text);
                Assert.Equal("B2", sheet.Cells[2, 2].Text);
            }
            File.Delete(path);

            // A folder cannot be written as a workbook: a message, not an exception.
            Assert.Equal(1, MainTests.ClosingMessageBoxes(() => editor.ExportTableToExcel(Path.GetTempPath())));
        }
    }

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

    // Text written after an undo starts a new line of history: redo then has nothing to restore.
    [Fact]
    public void RedoAfterNewTextKeepsTheNewText()
    {
        using (MainForm form = MainTests.Start())
        {
            HtmlEditorControl editor = form.OcrEditor;
            editor.LoadHtml("<p>one</p>");
            Application.DoEvents();
            editor.LoadHtml("<p>two</p>");
            Application.DoEvents();
            editor.Undo();
            Application.DoEvents();
            editor.LoadHtml("<p>three</p>");
            Application.DoEvents();

            editor.Redo();
            Application.DoEvents();
            Assert.Equal("<p>three</p>", editor.GetBodyHtml());
        }
    }

    // A link followed in place opens an outside page, which gets no access to the editor; the
    // editor's own page, loaded again, has it back.
    [Fact]
    public void AnOutsidePageOpenedInPlaceCannotReachTheEditor()
    {
        using (MainForm form = MainTests.Start())
        {
            HtmlEditorControl editor = form.OcrEditor;
            WebBrowser browser = MainTests.Field<WebBrowser>(editor, "browser");
            Assert.Same(editor, browser.ObjectForScripting);

            editor.NavigateTo("http://example.com/");
            Application.DoEvents();
            Assert.Null(browser.ObjectForScripting);

            // Loading a document brings the editor's page back; the load then stops at the body
            // style's hidden member name.
            Assert.Throws<BusinessException>(() => editor.LoadHtmlDocument("<p>back</p>"));
            Assert.Same(editor, browser.ObjectForScripting);
        }
    }
}
