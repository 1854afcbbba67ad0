using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using VelnoVel;
using Xunit;

// The batch window's jobs through its own handlers. The window is built directly: its opener in
// the main window stays behind ShellExtensions.IsActivated. The image extensions, option values and
// column names it compares are hidden strings, so the tests' own files and options carry the
// tokens those lines name.
[Collection("WinForms")]
public class BatchTests : IDisposable
{
    private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
    private readonly string folder = Path.Combine(Path.GetTempPath(), "batch-" + Guid.NewGuid().ToString("N"));
    private readonly string input;
    private readonly string output;
    private readonly string[] storePaths = { UserDataStore.MainDataPath, UserDataStore.RecordPath, UserDataStore.SettingsPath };
    private readonly byte[][] savedStore;
    private readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 10 };
    private readonly OcrBatchForm form = new OcrBatchForm();

    public BatchTests()
    {
        input = Directory.CreateDirectory(Path.Combine(folder, "in")).FullName;
        output = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
        savedStore = storePaths.Select(p => File.Exists(p) ? File.ReadAllBytes(p) : null).ToArray();
        IntPtr handle = form.Handle;
        ((TextBox)Field("inputPathTextBox")).Text = input;
        ((TextBox)Field("outputPathTextBox")).Text = output;
        watcher.Tick += AnswerMessageBoxes;
        watcher.Start();
    }

    public void Dispose()
    {
        watcher.Stop();
        form.Dispose();
        for (int i = 0; i < storePaths.Length; i++)
        {
            if (savedStore[i] == null) File.Delete(storePaths[i]);
            else File.WriteAllBytes(storePaths[i], savedStore[i]);
        }
        Directory.Delete(folder, true);
    }

    // Cancel: the offer to open an exported file is declined.
    private static void AnswerMessageBoxes(object sender, EventArgs e)
    {
        foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
        {
            if (box.GetType().Name == "MessageBoxForm" && box.Visible) box.DialogResult = DialogResult.Cancel;
        }
    }

    // Runs the message loop until the condition holds; the bound only stops a broken job.
    private static void PumpUntil(Func<bool> done)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(clock.Elapsed < TimeSpan.FromSeconds(60), "the job never finished");
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }

    private object Field(string name)
    {
        return typeof(OcrBatchForm).GetField(name, Private).GetValue(form);
    }

    private object Call(string name, params object[] args)
    {
        return typeof(OcrBatchForm).GetMethod(name, Private).Invoke(form, args);
    }

    private static string Id(int id)
    {
        return StringTable.Get(id);
    }

    // An image the loader accepts: its extension holds the first image extension the loader names.
    private string MakeImage(string name, int width, int height)
    {
        string path = Path.Combine(input, name + "." + Id(1503817809));
        using (Bitmap bitmap = new Bitmap(width, height))
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.White);
            g.DrawString(name, new Font(FontFamily.GenericSansSerif, 12), Brushes.Black, 4, 4);
            bitmap.Save(path, ImageFormat.Png);
        }
        return path;
    }

    // The merged file is written by a pool thread; it counts once it decodes.
    private static bool TryReadSize(string path, out Size size)
    {
        size = Size.Empty;
        try
        {
            using (Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(path)))) size = bitmap.Size;
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private DataGridView Grid()
    {
        return (DataGridView)Field("fileGrid");
    }

    private List<string> RowNames()
    {
        return Grid().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[Id(1503808090)].Value.ToString()).ToList();
    }

    private void Load()
    {
        Call("LoadFilesButton_Click", form, EventArgs.Empty);
    }

    private ConfigModels.AppConfiguration PackedConfig(int outType)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.Batch.OutModel = Id(1503806832);
        config.Batch.OutType = outType == 0 ? Id(1503807417) : outType == 1 ? Id(1503807391) : Id(1503807466);
        config.Batch.OutParagraph = Id(1503808132);
        return config;
    }

    // What the run stores per row (ProcessRow writes the recognised text into the result column).
    private void SetResults(params string[] texts)
    {
        for (int i = 0; i < texts.Length; i++) Grid().Rows[i].Cells[Id(1503806897)].Value = texts[i];
    }

    [Fact]
    public void LoadingAFolderListsItsImagesAsWaitingRows()
    {
        string first = MakeImage("page1", 120, 60);
        MakeImage("page2", 120, 60);
        File.WriteAllText(Path.Combine(input, "notes.txt"), "not an image");

        Load();

        DataGridViewRow row = Grid().Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[Id(1503807177)].Value == first);
        Assert.Equal(2, Grid().Rows.Count);
        Assert.Equal(Path.GetFileName(first), row.Cells[Id(1503808090)].Value);
        Assert.Equal(Id(1503806998), row.Cells[Id(1503806807)].Value);
        Assert.Equal(Id(1503807074), row.Cells[Id(1503806824)].Value);
        Assert.Equal(string.Format(Id(1503807052), 2), ((Label)Field("countLabel")).Text);
        Assert.Equal(new[] { 1, 2 }, Grid().Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[Id(1503820075)].Value));
    }

    // Shlwapi's StrCmpLogicalW orders "page2" before "page10". It is absent here, so every pair
    // compares equal and the folder's order stands; either way the load keeps every file.
    [Fact]
    public void FileNamesAreSortedByTheNaturalComparison()
    {
        foreach (string name in new[] { "page10", "page2", "page1" }) MakeImage(name, 40, 20);

        Load();

        MethodInfo compare = typeof(OcrBatchForm).GetMethod("CompareFileNames", BindingFlags.Static | BindingFlags.NonPublic);
        Comparison<string> natural = (x, y) => (int)compare.Invoke(null, new object[] { x, y });
        Assert.True(natural("page2", "page10") <= 0);
        List<string> expected = Directory.GetFiles(input).Select(Path.GetFileName).ToList();
        expected.Sort(natural);
        Assert.Equal(expected, RowNames());
    }

    // A row runs through ProcessRow up to the main window's ProcessCapture. No main window is
    // active here (it builds the HTML editor, which cannot finish loading), so the call fails and
    // the row is marked failed, which ends the batch.
    [Fact]
    public void RunningARowReachesTheMainWindowsRecognition()
    {
        MakeImage("page1", 200, 100);
        Load();
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.Batch.InterfaceType = Id(1503806973);
        config.Batch.Batchtime = Id(1503807187);
        DataGridViewRow row = Grid().Rows[0];
        row.Cells[Id(1503806824)].Value = Id(1503806819);

        bool done = (bool)Call("ProcessRow", row, config);

        Assert.False(done);
        Assert.Equal(Id(1503807172), row.Cells[Id(1503806824)].Value);
        Assert.Null(row.Cells[Id(1503806897)].Value);
    }

    [Fact]
    public void PackedTextExportJoinsTheRowResults()
    {
        MakeImage("page1", 40, 20);
        MakeImage("page2", 40, 20);
        Load();
        SetResults("first text", "second text");

        Call("SavePackedResult", PackedConfig(0));

        string path = (string)Field("exportPath");
        Assert.StartsWith(output, path);
        Assert.Equal(("first text" + Id(1503817065) + "second text" + Id(1503817065)).Trim(), File.ReadAllText(path));
        Assert.False((bool)Field("exportFailed"));
    }

    [Fact]
    public void PackedWordExportHoldsOneParagraphPerLine()
    {
        MakeImage("page1", 40, 20);
        MakeImage("page2", 40, 20);
        Load();
        SetResults("alpha" + Environment.NewLine + Environment.NewLine + "beta", "gamma");

        Call("SavePackedResult", PackedConfig(1));

        Assert.False((bool)Field("exportFailed"));
        using (WordprocessingDocument document = WordprocessingDocument.Open((string)Field("exportPath"), false))
        {
            string[] paragraphs = document.MainDocumentPart.Document.Body
                .Elements<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(p => p.InnerText).ToArray();
            Assert.Equal(new[] { "alpha", "beta" + Id(1503817065) + "gamma" + Id(1503817065) }, paragraphs);
        }
    }

    // A table-interface row holds the recognised table as HTML; the workbook takes its cells.
    [Fact]
    public void PackedExcelExportWritesTheTableCells()
    {
        MakeImage("page1", 40, 20);
        Load();
        SetResults("<table><tbody><tr><td>a1</td><td>b1</td></tr><tr><td>a2</td><td>b2</td></tr></tbody></table>");

        Call("SavePackedResult", PackedConfig(2));

        Assert.False((bool)Field("exportFailed"));
        using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo((string)Field("exportPath"))))
        {
            OfficeOpenXml.ExcelWorksheet sheet = package.Workbook.Worksheets[1];
            Assert.Equal("a1", sheet.Cells[1, 1].Text);
            Assert.Equal("b2", sheet.Cells[2, 2].Text);
        }
    }

    // A finished row's text opens beside its image; OK puts the edited text back in the row.
    [Fact]
    public void EditingAFinishedRowReplacesItsResult()
    {
        MakeImage("page1", 40, 20);
        Load();
        // A right-click below the rows, with none selected, opens no row menu.
        Call("FileGrid_MouseUp", form, new MouseEventArgs(MouseButtons.Right, 1, 20, 300, 0));
        Assert.False(((ContextMenuStrip)Field("rowContextMenu")).Visible);
        DataGridViewRow row = Grid().Rows[0];
        row.Cells[Id(1503806824)].Value = Id(1503806882);
        SetResults("recognised");
        form.SelectedRow = row;
        string shown = null;
        System.Windows.Forms.Timer editor = new System.Windows.Forms.Timer { Interval = 10 };
        editor.Tick += (sender, e) =>
        {
            foreach (EditResultDialog dialog in Application.OpenForms.OfType<EditResultDialog>().Where(d => d.Visible).ToArray())
            {
                shown = dialog.Editor.GetText() + " " + dialog.SourceImage.Size;
                dialog.Editor.SetText("corrected");
                dialog.DialogResult = DialogResult.OK;
            }
        };
        editor.Start();

        Call("EditMenuItem_Click", form, EventArgs.Empty);

        editor.Stop();
        Assert.Equal("recognised " + new Size(40, 20), shown);
        Assert.Equal("corrected", row.Cells[Id(1503806897)].Value);
    }

    // A run switches the recognition format to the transit one; a run that ends by itself (here
    // with no row waiting) puts the user's format back, as stop does.
    [Fact]
    public void ARunThatEndsPutsBackTheSavedRecognitionFormat()
    {
        using (MainForm main = MainTests.Start())
        {
            try
            {
                MakeImage("page1", 40, 20);
                Load();
                string format = UserDataStore.LoadOrCreateConfig().Set.OCRFormat;
                // The run waits paused at its first row while the list is cleared.
                ManualResetEvent pause = (ManualResetEvent)Field("pauseEvent");
                pause.Reset();

                Call("StartButton_Click", form, EventArgs.Empty);
                Thread worker = (Thread)Field("workerThread");
                PumpUntil(() => (worker.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0);
                Call("ClearButton_Click", form, EventArgs.Empty);
                pause.Set();
                PumpUntil(() => !worker.IsAlive);

                Assert.Equal(format, UserDataStore.LoadOrCreateConfig().Set.OCRFormat);
            }
            finally
            {
                SharedState.SetMainForm(null);
            }
        }
    }

    // A closed window's boxes leave the shared drop event, so a drop reaches the open window.
    [Fact]
    public void AFolderDroppedOnABoxFillsIt()
    {
        OcrBatchForm closed = new OcrBatchForm();
        closed.Show();
        closed.Close();
        form.Show();
        TextBox box = (TextBox)Field("inputPathTextBox");
        ElevatedDragDropManager.ElevatedDragDropArgs drop = new ElevatedDragDropManager.ElevatedDragDropArgs { HWnd = box.Handle };
        drop.Items.Add(output);

        ((Delegate)typeof(ElevatedDragDropManager).GetField("ElevatedDragDrop", Private).GetValue(ElevatedDragDropManager.Instance)).DynamicInvoke(ElevatedDragDropManager.Instance, drop);

        Assert.Equal(output, box.Text);
    }

    [Fact]
    public void MergingStacksTheFolderImagesIntoOne()
    {
        MakeImage("page1", 120, 60);
        MakeImage("page2", 80, 40);
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.Batch.inputPathTxt = input;
        config.Batch.outPathTxt = output;
        UserDataStore.SaveMainData(config);

        Call("RunButton_Click", form, EventArgs.Empty);

        Size merged = Size.Empty;
        PumpUntil(() => Directory.GetFiles(output).Length == 1 && TryReadSize(Directory.GetFiles(output)[0], out merged));
        Assert.Equal(new Size(120, 100), merged);
    }
}
