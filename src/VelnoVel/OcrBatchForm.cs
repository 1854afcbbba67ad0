/*
 * Lists image files from a chosen input folder in a grid, sorted by natural file-name order, and
 * runs OCR over those rows one by one on a background thread. Each result is exported as its own
 * file, or all results are joined into one packed file when the batch ends. The seven dropdowns
 * and two path boxes are kept in step with the batch section of the stored user config: they are
 * loaded on form load and saved on every change. The OCR call goes through the main window, whose
 * ResultText carries each row's text. For that reason a batch swaps config.Set.OCRFormat for its
 * run and puts it back when the batch ends or is stopped. The worker and the UI thread share the
 * grid, posting cell updates through Invoke; a ManualResetEvent gates each row, and the Start
 * button's text acts as the run state. A separate button stacks all input images vertically into
 * one saved image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using WinHtmlEditor;
using WinHtmlEditor.Excel;
using Xceed.Words.NET;

namespace VelnoVel
{
    /// <summary>
    /// 批量OCR窗体
    /// </summary>
    public sealed class OcrBatchForm : CaptionForm
    {
        /// <summary>
        /// Set each time a batch starts; the stop branch of StartButton_Click aborts it.
        /// </summary>
        private Thread workerThread;
        /// <summary>
        /// Set by the right-click handler to the first selected row and read by the retry, edit and
        /// preview menu handlers; it stays null until the first right-click on a selected row.
        /// </summary>
        public DataGridViewRow SelectedRow;
        private System.Windows.Forms.GroupBox pathGroupBox;
        private System.Windows.Forms.Label inputPathLabel;
        private BorderedTextBox outputPathTextBox;
        private System.Windows.Forms.Label outputPathLabel;
        private BorderedTextBox inputPathTextBox;
        private System.Windows.Forms.DataGridView fileGrid;
        private System.Windows.Forms.GroupBox optionsGroupBox;
        private DropDownButton formatTypeDropDown;
        private DSkin.Controls.DSkinLabel formatTypeLabel;
        private DropDownButton interfaceTypeDropDown;
        private DSkin.Controls.DSkinLabel interfaceTypeLabel;
        private DropDownButton punctuationDropDown;
        private DSkin.Controls.DSkinLabel punctuationLabel;
        private DropDownButton outTypeDropDown;
        private DSkin.Controls.DSkinLabel outTypeLabel;
        private DropDownButton outModelDropDown;
        private DSkin.Controls.DSkinLabel outModelLabel;
        private DropDownButton outParagraphDropDown;
        private DSkin.Controls.DSkinLabel outParagraphLabel;
        private System.Windows.Forms.Label countLabel;
        private System.Windows.Forms.Label statusLabel;
        public FlatButton BrowseOutputButton;
        public FlatButton BrowseInputButton;
        public FlatButton LoadFilesButton;
        public FlatButton StartButton;
        public FlatButton RunButton;
        public FlatButton ClearButton;
        public FlatButton OpenFolderButton;
        private DSkin.Controls.DSkinContextMenuStrip rowContextMenu;
        private System.Windows.Forms.ToolStripMenuItem retryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn progressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn saveColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pathColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultColumn;
        private System.Windows.Forms.ToolStripMenuItem previewMenuItem;
        private DSkin.Controls.DSkinLabel batchTimeLabel;
        private DropDownButton batchTimeDropDown;

        /// <summary>
        /// Shlwapi's logical compare treats runs of digits as numbers, so "img2" sorts before
        /// "img10", which is the order Explorer shows.
        /// </summary>
        [DllImport("Shlwapi.dll", EntryPoint = "StrCmpLogicalW", CharSet = CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string x, string y);

        /// <summary>
        /// Sort comparer used by both the file list and the stitch action. When the native function
        /// cannot be loaded it returns 0, so every pair compares equal and the resulting order does
        /// not follow the names.
        /// </summary>
        private static int CompareFileNames(string x, string y)
        {
            try { return StrCmpLogicalW(x, y); }
            catch (DllNotFoundException) { return 0; }
            catch (EntryPointNotFoundException) { return 0; }
        }

        /// <summary>
        /// Set by the catch block of any export method and cleared on every Start click;
        /// SavePackedResult offers to open the packed file only while it is still false.
        /// </summary>
        private bool exportFailed = false;
        /// <summary>
        /// Path last built by an export method, kept so SavePackedResult can open the file it just
        /// wrote.
        /// </summary>
        private string exportPath = string.Empty;
        /// <summary>
        /// The OCR format held in the config before a batch swapped it. It lives in a field rather
        /// than a local so the stop branch can restore it after the worker is aborted.
        /// </summary>
        private string savedOcrFormat = string.Empty;
        /// <summary>
        /// Starts signalled so a new batch runs at once. Reset makes the worker block at its next
        /// WaitOne, before it takes up another row; a row already in progress still finishes.
        /// </summary>
        private readonly ManualResetEvent pauseEvent = new ManualResetEvent(true);
        private IContainer components = null;

        public OcrBatchForm()
        {
            // Only builds the controls; stored settings are applied later in the Load handler.
            InitializeComponent();
        }

        private void FileGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 加载配置
        /// </summary>
        private void LoadSettings()
        {
            // Any blank batch field in the stored config is filled from the control's current
            // designer default. The config is then saved, and all nine values are pushed back into
            // the controls. On a first run this stores the defaults; later runs restore the last
            // choices.
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            bool interfaceEmpty = ShellExtensions.IsNullOrBlank(config.Batch.InterfaceType);
            if (interfaceEmpty)
            {
                config.Batch.InterfaceType = interfaceTypeDropDown.GetText();
            }
            bool inputEmpty = ShellExtensions.IsNullOrBlank(config.Batch.inputPathTxt);
            if (inputEmpty)
            {
                config.Batch.inputPathTxt = inputPathTextBox.Text;
            }
            bool outModelEmpty = ShellExtensions.IsNullOrBlank(config.Batch.OutModel);
            if (outModelEmpty)
            {
                config.Batch.OutModel = outModelDropDown.GetText();
            }
            bool outTypeEmpty = ShellExtensions.IsNullOrBlank(config.Batch.OutType);
            if (outTypeEmpty)
            {
                config.Batch.OutType = outTypeDropDown.GetText();
            }
            bool outParagraphEmpty = ShellExtensions.IsNullOrBlank(config.Batch.OutParagraph);
            if (outParagraphEmpty)
            {
                config.Batch.OutParagraph = outParagraphDropDown.GetText();
            }
            bool batchTimeEmpty = ShellExtensions.IsNullOrBlank(config.Batch.Batchtime);
            if (batchTimeEmpty)
            {
                config.Batch.Batchtime = batchTimeDropDown.GetText();
            }
            bool punctuationEmpty = ShellExtensions.IsNullOrBlank(config.Batch.Punctuation);
            if (punctuationEmpty)
            {
                config.Batch.Punctuation = punctuationDropDown.GetText();
            }
            bool outputEmpty = ShellExtensions.IsNullOrBlank(config.Batch.outPathTxt);
            if (outputEmpty)
            {
                config.Batch.outPathTxt = outputPathTextBox.Text;
            }
            bool formatTypeEmpty = ShellExtensions.IsNullOrBlank(config.Batch.FormatType);
            if (formatTypeEmpty)
            {
                config.Batch.FormatType = formatTypeDropDown.GetText();
            }
            // Saving before the controls are set means the stored config never keeps a blank batch
            // field after the form has loaded once.
            UserDataStore.ApplyOnUiThread(config);

            // From here the controls mirror the completed config, one assignment per stored field.
            interfaceTypeDropDown.SetText(config.Batch.InterfaceType);
            inputPathTextBox.Text = config.Batch.inputPathTxt;
            outModelDropDown.SetText(config.Batch.OutModel);
            outTypeDropDown.SetText(config.Batch.OutType);
            outParagraphDropDown.SetText(config.Batch.OutParagraph);
            batchTimeDropDown.SetText(config.Batch.Batchtime);
            punctuationDropDown.SetText(config.Batch.Punctuation);
            outputPathTextBox.Text = config.Batch.outPathTxt;
            formatTypeDropDown.SetText(config.Batch.FormatType);
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        private void SaveSettings()
        {
            // Copies all nine control values into the config and saves it. Every dropdown pick
            // calls this, so the stored batch options always match what is on screen.
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            config.Batch.InterfaceType = interfaceTypeDropDown.GetText();
            config.Batch.inputPathTxt = inputPathTextBox.Text;
            config.Batch.OutModel = outModelDropDown.GetText();
            config.Batch.OutType = outTypeDropDown.GetText();
            config.Batch.OutParagraph = outParagraphDropDown.GetText();
            config.Batch.Batchtime = batchTimeDropDown.GetText();
            config.Batch.Punctuation = punctuationDropDown.GetText();
            config.Batch.outPathTxt = outputPathTextBox.Text;
            config.Batch.FormatType = formatTypeDropDown.GetText();
            UserDataStore.ApplyOnUiThread(config);
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void OcrBatchForm_Load(object sender, EventArgs e)
        {
            //设置自适应
            fileGrid.ColumnHeadersHeight = DpiHelper.ScaleByDpi(30);
            // Rows take the scaled header height, so header and rows stay the same height at any
            // DPI.
            fileGrid.RowTemplate.Height = fileGrid.ColumnHeadersHeight;
            indexColumn.Width = DpiHelper.ScaleByDpi(60);
            fileNameColumn.Width = DpiHelper.ScaleByDpi(183);
            statusColumn.Width = DpiHelper.ScaleByDpi(80);
            progressColumn.Width = DpiHelper.ScaleByDpi(80);
            // The save column takes whatever width the four scaled columns leave. With a 500-pixel
            // grid and scaled widths of 60, 183, 80 and 80 it gets 97. The path and result columns
            // are hidden, so the five visible columns fill the grid.
            saveColumn.Width = fileGrid.Width - indexColumn.Width - fileNameColumn.Width - statusColumn.Width - progressColumn.Width;
            // The hidden path column still holds each file's full path. ProcessRow, the exports,
            // and the edit and preview items read it by column name.
            pathColumn.Visible = false;

            //加载配置
            try
            {
                // Any failure while loading the config is swallowed, and the controls keep their
                // designer defaults.
                LoadSettings();
            }
            catch (Exception)
            {
            }

            HideButtons();
            fileGrid.AllowUserToResizeColumns = false;
            fileGrid.AllowUserToResizeRows = false;

            fileGrid.RowsDefaultCellStyle.BackColor = Color.White;
            fileGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(242, 242, 242);
            fileGrid.EnableHeadersVisualStyles = false;
            // Cells can't be edited in place; a result changes only through the edit dialog.
            fileGrid.ReadOnly = true;
            fileGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            fileGrid.DefaultCellStyle.SelectionBackColor = Color.Red;

            // Sorting is disabled so row positions keep the order set at load. The worker walks
            // the rows by index, and the packed export joins them in that same order.
            for (int i = 0; i < fileGrid.Columns.Count; i++)
            {
                //禁止列单击排序
                fileGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //批量添加文件拖入支持
            EnableTextBoxDragDrop(inputPathTextBox);
            // Both path boxes are ReadOnly in the designer, so a folder dialog or a drop is the
            // only way to set them.
            EnableTextBoxDragDrop(outputPathTextBox);
        }

        /// <summary>
        /// 文本框拖拽
        /// </summary>
        /// <param name="textBox"></param>
        private void EnableTextBoxDragDrop(TextBox textBox)
        {
            // Reading Handle creates the box's window handle if it does not exist yet, so the
            // handle registered here is the same one the drop handler compares against.
            ElevatedDragDropManager.Instance.EnableDragDrop(textBox.Handle);
            // Each call adds another handler to the shared singleton event, and the box removes it
            // when it is disposed. The HWnd test limits each box to drops on itself, and only the
            // first dropped item is used.
            EventHandler<ElevatedDragDropManager.ElevatedDragDropArgs> onDrop = (sender, e) =>
            {
                if (e.HWnd == textBox.Handle && e.Items.Count > 0)
                {
                    textBox.Text = e.Items[0];
                }
            };
            ElevatedDragDropManager.Instance.ElevatedDragDrop += onDrop;
            textBox.Disposed += (sender, e) => ElevatedDragDropManager.Instance.ElevatedDragDrop -= onDrop;
        }

        private void InterfaceTypeDropDown_Click(object sender, EventArgs e)
        {
        }

        private void ContentPanel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 打开输入地址按钮
        /// </summary>
        private void BrowseInputButton_Click(object sender, EventArgs e)
        {
            // A folder picker opens at Program Files. On OK the choice goes into both the text box
            // and the stored config, which is saved at once, so the path persists even if no
            // dropdown is touched afterwards.
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            dialog.Title = StringTable.Get(1503806956);
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            CommonFileDialogResult result = dialog.ShowDialog();
            if (result == CommonFileDialogResult.Ok)
            {
                ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
                // The chained assignment sets the text box first and then stores the same string
                // in the config.
                config.Batch.inputPathTxt = inputPathTextBox.Text = dialog.FileName;
                UserDataStore.ApplyOnUiThread(config);
            }
        }

        /// <summary>
        /// 下拉框切换
        /// </summary>
        private void DropDown_ItemClick(object sender, EventArgs e)
        {
            // Shared by all seven dropdowns. If the interface dropdown is moved off its first
            // item, it is set back to that item and a table string is handed to RunUiTask. As a
            // result only the first interface item can be kept from this form.
            if (sender == interfaceTypeDropDown)
            {
                if (interfaceTypeDropDown.GetText() != StringTable.Get(1503806973))
                {
                    interfaceTypeDropDown.SetText(StringTable.Get(1503806973));
                    ShellExtensions.RunUiTask(StringTable.Get(1503806924));
                }
            }
            // Saves after every pick, including the forced reset above, so the stored options
            // follow the controls.
            SaveSettings();
        }

        /// <summary>
        /// 输出文件夹按钮
        /// </summary>
        private void BrowseOutputButton_Click(object sender, EventArgs e)
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            dialog.Title = StringTable.Get(1503806956);
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            CommonFileDialogResult result = dialog.ShowDialog();
            if (result == CommonFileDialogResult.Ok)
            {
                ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
                config.Batch.outPathTxt = outputPathTextBox.Text = dialog.FileName;
                UserDataStore.ApplyOnUiThread(config);
            }
        }

        /// <summary>
        /// 加载输入目录的图片
        /// </summary>
        private void LoadFilesButton_Click(object sender, EventArgs e)
        {
            // A blank output folder returns silently, even though only the input folder is read
            // here; a missing input folder gets a message instead.
            if (ShellExtensions.IsNullOrBlank(outputPathTextBox.Text)) return;

            if (!Directory.Exists(inputPathTextBox.Text))
            {
                ShellExtensions.RunUiTask(StringTable.Get(1503806935));
                return;
            }

            //清空任务
            statusLabel.Text = StringTable.Get(1503807038);
            // Previous rows, and any results held in their hidden column, are dropped before the
            // refill.
            fileGrid.Rows.Clear();

            List<FileItem> items = new List<FileItem>();
            // GetFiles with no search option lists only the folder's top level, not its
            // subfolders.
            foreach (string file in Directory.GetFiles(inputPathTextBox.Text))
            {
                string extension = Path.GetExtension(file);
                // The lowercased extension, which includes its dot, is tested with Contains
                // against five table strings rather than for equality. An extension that merely
                // contains one of them also passes; a file with no extension gives an empty string
                // and fails.
                bool isImage = extension.ToLower().Contains(StringTable.Get(1503817809)) || extension.ToLower().Contains(StringTable.Get(1503806977)) ||
                     extension.ToLower().Contains(StringTable.Get(1503817899)) || extension.ToLower().Contains(StringTable.Get(1503817799)) ||
                     extension.ToLower().Contains(StringTable.Get(1503807004));
                if (isImage)
                {
                    // FileItem only stages values for the grid; each row starts with fixed table
                    // strings for its status, progress and time cells.
                    FileItem item = new FileItem();
                    item.SetFileName(Path.GetFileName(file));
                    item.SetStatus(StringTable.Get(1503806998));
                    item.SetProgress(StringTable.Get(1503807074));
                    item.SetTime(StringTable.Get(1503807103));
                    item.SetPath(file);
                    items.Add(item);
                }
            }

            //重排文件顺序
            items.Sort((x, y) => CompareFileNames(x.GetFileName() + "", y.GetFileName() + ""));

            //填充
            int index = 0;
            // Indexes are 1-based and follow the sorted order, so the first row shows 1.
            for (int i = 0; i < items.Count; i++)
            {
                items[i].SetIndex(++index);
                // Cells are filled by position in the designer's column order: index, file name,
                // status, progress, save, path. The result column is left empty. ProcessRow later
                // reuses the status column for elapsed time and treats the progress column as the
                // row's run state; the save column receives the time value.
                fileGrid.Rows.Add(items[i].GetIndex(), items[i].GetFileName(),
                        items[i].GetStatus(), items[i].GetProgress(), items[i].GetTime(), items[i].GetPath());
            }

            // Clears the selection so no row appears selected after the refill.
            fileGrid.ClearSelection();
            // The count is formatted into a table format string, so a folder with no matching
            // images shows 0.
            countLabel.Text = string.Format(StringTable.Get(1503807052), items.Count);
        }

        /// <summary>
        /// 移除任务
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            // Needs both paths before doing anything. Resetting the Start button to its idle text
            // sends the next Start click down the start-batch branch again.
            if (outputPathTextBox.Text.Trim() == string.Empty || inputPathTextBox.Text.Trim() == string.Empty) return;
            statusLabel.Text = StringTable.Get(1503807038);
            countLabel.Text = string.Format(StringTable.Get(1503807052), 0);
            fileGrid.Rows.Clear();
            fileGrid.ClearSelection();
            StartButton.Text = StringTable.Get(1503817390);
        }

        /// <summary>
        /// 文件转 Bitmap
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private Bitmap LoadBitmap(string path)
        {
            // The whole file is read into memory and the file is closed before decoding, so the
            // image file is not held open or locked while the bitmap exists.
            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] bytes = new byte[fileStream.Length];
            fileStream.Read(bytes, 0, bytes.Length);
            fileStream.Close();

            // 设置当前流的位置为流的开始
            Stream stream = new MemoryStream(bytes);
            stream.Read(bytes, 0, bytes.Length);
            // Rewinds the memory stream so the bitmap decoder starts reading at the first byte.
            stream.Seek(0, SeekOrigin.Begin);
            try
            {
                // The inner bitmap depends on the stream for its lifetime. The outer constructor
                // copies it into a bitmap with no link to the stream, which is why the stream can
                // be closed in the finally block.
                return new Bitmap(new Bitmap(stream));
            }
            catch (ArgumentNullException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// 导出txt
        /// </summary>
        private void ExportTxt(string fileName, string text)
        {
            // The path is the output folder, a separator string, the base name and an extension
            // string, joined by plain concatenation. exportPath is set before writing so
            // SavePackedResult can open the file later. Any exception sets exportFailed and shows
            // a message without rethrowing, so the caller carries on with its next step.
            try
            {
                exportPath = outputPathTextBox.Text + StringTable.Get(1503819831) + fileName + StringTable.Get(1503807071);
                TextFileIO.WriteAllText(exportPath, text);
            }
            catch (Exception)
            {
                exportFailed = true;
                ShellExtensions.ShowInfoMessage(StringTable.Get(1503807146));
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        private void ExportExcel(string fileName, string text)
        {
            try
            {
                UserDataStore.LoadOrCreateConfig();
                exportPath = outputPathTextBox.Text + StringTable.Get(1503819831) + fileName + StringTable.Get(1503807107);
                // Hands the OCR text and the built path to the table exporter; failures follow the
                // same flag-and-message path as the text export.
                HtmlTableExport.tableToExcel(text, exportPath);
            }
            catch (Exception)
            {
                exportFailed = true;
                ShellExtensions.ShowInfoMessage(StringTable.Get(1503807146));
            }
        }

        /// <summary>
        /// 导出Doc
        /// </summary>
        private void ExportDocx(string fileName, string text)
        {
            try
            {
                // The config is read here only for the paragraph-indent option used below.
                ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
                exportPath = outputPathTextBox.Text + StringTable.Get(1503819831) + fileName + StringTable.Get(1503807135);
                using (DocX document = DocX.Create(exportPath, Xceed.Document.NET.DocumentTypes.Document))
                {
                    // Splitting on each character of NewLine turns a CRLF into an empty piece
                    // between the two halves. For example "a\r\nb" gives "a", "" and "b", and the
                    // next line removes the empty one.
                    string[] lines = text.Split(Environment.NewLine.ToCharArray());
                    lines = lines.Where(line => line != string.Empty).ToArray();
                    for (int i = 0; i < lines.Length; i++)
                    {
                        // Each non-empty line becomes its own justified paragraph, in a
                        // table-string font at 10.5 pt with line spacing 18.
                        Xceed.Document.NET.Paragraph paragraph = document.InsertParagraph().Append(lines[i]);
                        paragraph.Alignment = Xceed.Document.NET.Alignment.both;
                        paragraph.Font(StringTable.Get(1503817999));
                        paragraph.FontSize(10.5);
                        paragraph.LineSpacing = 18.0f;
                        // A first-line indent is added only when the paragraph dropdown holds its
                        // first item, which is also its designer default.
                        if (config.Batch.OutParagraph == StringTable.Get(1503807211))
                        {
                            paragraph.IndentationFirstLine = 0.75f;
                        }
                    }
                    // Save writes the file; the using block then disposes the document even if a
                    // later step throws.
                    document.Save();
                }
            }
            catch (Exception)
            {
                exportFailed = true;
                ShellExtensions.ShowInfoMessage(StringTable.Get(1503807146));
            }
        }

        /// <summary>
        /// 图片增大像素
        /// </summary>
        /// <param name="source"></param>
        /// <param name="minWidth"></param>
        /// <param name="minHeight"></param>
        /// <returns></returns>
        private static Bitmap EnlargeBitmap(Bitmap source, int minWidth, int minHeight)
        {
            // While CapturePreviewForm.IsProcessing is true the source is returned unscaled.
            // Otherwise both sides are multiplied by 1.1 until the width reaches minWidth, then
            // again until the height reaches minHeight, so the aspect ratio is kept. For 1000x500
            // with both minimums at 3000: twelve steps reach about 3138x1569, seven more reach
            // about 6116x3058, and truncation gives 6115x3057. The source bitmap is not disposed
            // here.
            if (CapturePreviewForm.IsProcessing) return source;
            double width = source.Width;
            double height = source.Height;
            if (width < minWidth) { do { height = (height * 1.1); width = (width * 1.1); } while (width < minWidth); }
            if (height < minHeight) { do { height = (height * 1.1); width = (width * 1.1); } while (height < minHeight); }
            int newWidth = (int)width;
            int newHeight = (int)height;
            Bitmap result = new Bitmap(newWidth, newHeight);
            Graphics graphics = Graphics.FromImage(result);
            graphics.DrawImage(source, 0, 0, result.Width, result.Height);
            graphics.Save();
            graphics.Dispose();
            return result;
        }

        /// <summary>
        /// 开始OCR分析处理
        /// </summary>
        private bool ProcessRow(DataGridViewRow row, ConfigModels.AppConfiguration config)
        {
            // A row whose run-state cell already holds the value this method writes after a
            // successful pass is skipped and counts as success (true), so finished rows are not
            // processed again.
            if (row.Cells[StringTable.Get(1503806824)].Value.ToString() != StringTable.Get(1503806882))
            {
                // Invoke runs the update on the UI thread and waits for it, so the running state
                // shows before the slow OCR step begins.
                Invoke((ThreadStart)(() =>
                {
                    //更新状态
                    row.Cells[StringTable.Get(1503806824)].Value = StringTable.Get(1503807011);
                    row.Cells[StringTable.Get(1503806824)].Style.ForeColor = Color.FromArgb(6, 193, 182);
                }));

                DateTime startTime = DateTime.Now;
                TimeSpan startSpan = new TimeSpan(startTime.Ticks);
                // The interface option chooses which source the main window uses. Any other value
                // leaves the source unchanged and also skips the OCR block below, so the row is
                // marked finished with whatever ResultText already holds.
                if (config.Batch.InterfaceType == StringTable.Get(1503806973))
                {
                    MainForm.SetCurrentSource(StringTable.Get(1503819875));
                }
                else if (config.Batch.InterfaceType == StringTable.Get(1503807226))
                {
                    MainForm.SetCurrentSource(StringTable.Get(1503819890));
                }

                // Loads the image from the full path kept in the hidden path column.
                Bitmap image = LoadBitmap(row.Cells[StringTable.Get(1503807177)].Value.ToString());
                //增加图片像素质量
                if (image != null && (image.Width < 3000 | image.Height < 3000))
                {
                    image = EnlargeBitmap(image, 3000, 3000);
                }

                // A failed decode marks the row with the failure value in red and returns false;
                // the batch loop breaks on false, so one unreadable image ends the whole batch.
                if (image == null)
                {
                    Invoke((ThreadStart)(() =>
                    {
                        row.Cells[StringTable.Get(1503806824)].Value = StringTable.Get(1503807172);
                        row.Cells[StringTable.Get(1503806824)].Style.ForeColor = Color.FromArgb(255, 0, 102);
                    }));
                    return false;
                }

                if (config.Batch.InterfaceType == StringTable.Get(1503806973) ||
                    config.Batch.InterfaceType == StringTable.Get(1503807226))
                {
                    // The batch-time option adds a pause before each OCR call: none for the first
                    // item, then 1, 2 or 3 seconds. The sleep runs on the worker or task thread,
                    // so the UI stays responsive.
                    if (config.Batch.Batchtime == StringTable.Get(1503807187))
                    {
                    }
                    else if (config.Batch.Batchtime == StringTable.Get(1503807278))
                    {
                        Thread.Sleep(1000);
                    }
                    else if (config.Batch.Batchtime == StringTable.Get(1503807289))
                    {
                        Thread.Sleep(2000);
                    }
                    else if (config.Batch.Batchtime == StringTable.Get(1503807284))
                    {
                        Thread.Sleep(3000);
                    }

                    try
                    {
                        // The result lands in the main window's ResultText. This shared state
                        // is what the filter, formatting and export steps below all read.
                        SharedState.GetMainForm().ProcessCapture(config, image, true);
                    }
                    catch
                    {
                        Invoke((ThreadStart)(() =>
                        {
                            row.Cells[StringTable.Get(1503806824)].Value = StringTable.Get(1503807172);
                            row.Cells[StringTable.Get(1503806824)].Style.ForeColor = Color.FromArgb(255, 0, 102);
                        }));
                        return false;
                    }
                    // The enlarged or loaded bitmap is disposed only after a successful OCR call.
                    image.Dispose();

                    //过滤消息
                    if (SharedState.GetMainForm().ResultText.Contains(StringTable.Get(1503807247)))
                    {
                        Invoke((ThreadStart)(() =>
                        {
                            row.Cells[StringTable.Get(1503806824)].Value = StringTable.Get(1503807172);
                            row.Cells[StringTable.Get(1503806824)].Style.ForeColor = Color.FromArgb(255, 0, 102);
                        }));
                        return false;
                    }
                    else
                    {
                        //格式化处理
                        if (config.Batch.FormatType == StringTable.Get(1503807254))
                        {
                            SharedState.GetMainForm().ResultText = CharClassifier.MergeParagraphs(OcrEngines.GetPlainResult());
                        }
                        else if (config.Batch.FormatType == StringTable.Get(1503807333))
                        {
                            SharedState.GetMainForm().ResultText = OcrEngines.GetJsonResult();
                        }
                        else if (config.Batch.FormatType == StringTable.Get(1503807348))
                        {
                            SharedState.GetMainForm().ResultText = OcrEngines.GetPlainResult();
                        }

                        //标点替换
                        if (config.Batch.Punctuation == StringTable.Get(1503807299))
                        {
                            SharedState.GetMainForm().ResultText = HtmlEditorControl.ToFullWidthText(SharedState.GetMainForm().ResultText);
                        }
                        else if (config.Batch.Punctuation == StringTable.Get(1503807314))
                        {
                            SharedState.GetMainForm().ResultText = HtmlEditorControl.ToHalfWidthText(SharedState.GetMainForm().ResultText);
                        }

                        // Trimming last keeps leading and trailing blank lines out of both the
                        // per-file and the packed exports.
                        SharedState.GetMainForm().ResultText = SharedState.GetMainForm().ResultText.Trim();
                    }
                }

                DateTime endTime = DateTime.Now;
                TimeSpan endSpan = new TimeSpan(endTime.Ticks);
                // Duration makes the span positive even though start minus end is negative. A
                // start at 10.000 s and an end at 11.234 s gives 1.234 s.
                TimeSpan elapsed = startSpan.Subtract(endSpan).Duration();
                // Seconds is only the 0–59 part, so whole minutes drop out; the two digits are the
                // hundredths. For 1234 ms this gives 1 and "23".
                string elapsedText = elapsed.Seconds + StringTable.Get(1503817911) + (elapsed.Milliseconds / 10).ToString("00") +
                         StringTable.Get(1503807393);
                // Stores the text in the hidden result column, which the packed export and the
                // edit item read later, along with the elapsed time and the grey finished state.
                Invoke((ThreadStart)(() =>
                {
                    row.Cells[StringTable.Get(1503806897)].Value = SharedState.GetMainForm().ResultText;
                    row.Cells[StringTable.Get(1503806807)].Value = elapsedText;
                    row.Cells[StringTable.Get(1503806824)].Value = StringTable.Get(1503806882);
                    row.Cells[StringTable.Get(1503806824)].Style.ForeColor = Color.FromArgb(130, 130, 130);
                }));

                //导出文件
                Invoke((ThreadStart)(() => SaveRowResult(row, config)));
            }
            // Skipped rows also return true, so they never stop the batch.
            return true;
        }

        //自动保存
        private void SaveRowResult(DataGridViewRow row, ConfigModels.AppConfiguration config)
        {
            // The export base name comes from the full path, so "C:\in\a.png" exports as "a" plus
            // the type's extension. Work happens only in the first (independent) output mode; in
            // the packed mode this does nothing and SavePackedResult exports at the end.
            string fileName = row.Cells[StringTable.Get(1503807177)].Value.ToString();
            fileName = Path.GetFileNameWithoutExtension(fileName);
            if (config.Batch.OutModel == StringTable.Get(1503806860))//独立保存模式
            {
                // The three branches differ only in the export method called. Each one sets the
                // save cell to an in-progress value in orange, exports, then sets a done value in
                // teal. An unrecognised output type leaves the save cell untouched.
                if (config.Batch.OutType == StringTable.Get(1503807417))
                {
                    //正在保存
                    row.Cells[StringTable.Get(1503806799)].Value = StringTable.Get(1503807411);
                    row.Cells[StringTable.Get(1503806799)].Style.ForeColor = Color.FromArgb(255, 128, 0);

                    //导出文件
                    ExportTxt(fileName, SharedState.GetMainForm().ResultText);

                    row.Cells[StringTable.Get(1503806799)].Style.ForeColor = Color.FromArgb(6, 193, 182);
                    row.Cells[StringTable.Get(1503806799)].Value = StringTable.Get(1503807360);
                }
                else if (config.Batch.OutType == StringTable.Get(1503807391))
                {
                    //正在保存
                    row.Cells[StringTable.Get(1503806799)].Value = StringTable.Get(1503807411);
                    row.Cells[StringTable.Get(1503806799)].Style.ForeColor = Color.FromArgb(255, 128, 0);

                    //导出文件
                    ExportDocx(fileName, SharedState.GetMainForm().ResultText);

                    row.Cells[StringTable.Get(1503806799)].Style.ForeColor = Color.FromArgb(6, 193, 182);
                    row.Cells[StringTable.Get(1503806799)].Value = StringTable.Get(1503807360);
                }
                else if (config.Batch.OutType == StringTable.Get(1503807466))
                {
                    //正在保存
                    row.Cells[StringTable.Get(1503806799)].Value = StringTable.Get(1503807411);
                    row.Cells[StringTable.Get(1503806799)].Style.ForeColor = Color.FromArgb(255, 128, 0);

                    //导出文件
                    ExportExcel(fileName, SharedState.GetMainForm().ResultText);

                    row.Cells[StringTable.Get(1503806799)].Style.ForeColor = Color.FromArgb(6, 193, 182);
                    row.Cells[StringTable.Get(1503806799)].Value = StringTable.Get(1503807360);
                }
            }
        }

        /// <summary>
        /// 打包保存
        /// </summary>
        private void SavePackedResult(ConfigModels.AppConfiguration config)
        {
            // Runs only in the second (packed) output mode. Every row's result is joined with a
            // separator string; a row with no result contributes only the separator, because ?.
            // yields null and null concatenates as empty. The joined text is then trimmed.
            if (config.Batch.OutModel == StringTable.Get(1503806832))//打包保存模式
            {
                string text = string.Empty;
                for (int i = 0; i < fileGrid.Rows.Count; i++)
                {
                    text += fileGrid.Rows[i].Cells[StringTable.Get(1503806897)].Value?.ToString() + StringTable.Get(1503817065);
                }
                text = text.Trim();

                // The packed file is named after the first row's file name plus a suffix string;
                // for a first row "p1.png" the base is "p1" plus that suffix. The caller runs this
                // only when the grid has at least one row.
                string fileName = fileGrid.Rows[0].Cells[StringTable.Get(1503807177)].Value.ToString();
                fileName = Path.GetFileNameWithoutExtension(fileName) + StringTable.Get(1503807461);
                if (config.Batch.OutType == StringTable.Get(1503807417))
                {
                    ExportTxt(fileName, text);
                }
                else if (config.Batch.OutType == StringTable.Get(1503807391))
                {
                    ExportDocx(fileName, text);
                }
                else if (config.Batch.OutType == StringTable.Get(1503807466))
                {
                    ExportExcel(fileName, text);
                }

                // The prompt to open the file appears only if no export failed since the last
                // Start click; exportPath is the path just written.
                if (!exportFailed)
                {
                    bool open = ShellExtensions.ConfirmOkCancel(StringTable.Get(1503807474));
                    if (open)
                    {
                        ShellExtensions.StartProcess(exportPath);
                    }
                }
            }
        }

        /// <summary>
        /// 开始OCR
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
            //验证路径
            if (outputPathTextBox.Text.Trim() == string.Empty || inputPathTextBox.Text.Trim() == string.Empty) return;

            // Cleared on every click of this button, including pause, resume and stop clicks, not
            // only when a batch starts.
            exportFailed = false;

            // The button's text selects the branch. The idle text starts a batch; the text set
            // when a batch starts makes the next click stop it; two other values toggle pause and
            // resume.
            if (StartButton.Text == StringTable.Get(1503817390))
            {
                //列表为空，停止点击
                if (fileGrid.Rows.Count == 0) return;

                statusLabel.Text = StringTable.Get(1503807521);
                ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();

                //验证代码不为空
                if (interfaceTypeDropDown.GetText() == StringTable.Get(1503806973))
                {
                    // If the stored interface setting for the chosen OCR type contains any of
                    // three table strings, a message is shown and the batch is not started;
                    // nothing has been changed yet at that point.
                    if (config.Interface.TxtOCR.Contains(StringTable.Get(1503807540)) || config.Interface.TxtOCR.Contains(StringTable.Get(1503807503)) || config.Interface.TxtOCR.Contains(StringTable.Get(1503807514)))
                    {
                        ShellExtensions.RunUiTask(StringTable.Get(1503807511));
                        return;
                    }
                }

                if (interfaceTypeDropDown.GetText() == StringTable.Get(1503807226))
                {
                    if (config.Interface.TableOCR.Contains(StringTable.Get(1503807540)) || config.Interface.TableOCR.Contains(StringTable.Get(1503807503)) || config.Interface.TableOCR.Contains(StringTable.Get(1503807514)))
                    {
                        ShellExtensions.RunUiTask(StringTable.Get(1503807664));
                        return;
                    }
                }

                //使用中转格式，传输大型文字
                savedOcrFormat = config.Set.OCRFormat;
                config.Set.OCRFormat = StringTable.Get(1503807707);
                UserDataStore.ApplyOnUiThread(config);
                StartButton.Text = StringTable.Get(1503807786);

                // A plain Thread with IsBackground left false. The loop bound re-reads Rows.Count
                // on every pass, so rows cleared mid-run shorten the loop.
                workerThread = new Thread(() =>
                {
                    //开始转换图片文字
                    for (int i = 0; i < fileGrid.Rows.Count; i++)
                    {
                        //等待信号
                        pauseEvent.WaitOne();
                        // The grid is read on the UI thread, where a clear of the list may have
                        // removed the row.
                        DataGridViewRow row = null;
                        Invoke((ThreadStart)(() =>
                        {
                            // Only rows whose run-state cell equals one particular table string
                            // are handed to ProcessRow; any other row is passed over without being
                            // counted as a failure.
                            if (i < fileGrid.Rows.Count && fileGrid.Rows[i].Cells[StringTable.Get(1503806824)].Value.ToString() == StringTable.Get(1503806819)) row = fileGrid.Rows[i];
                        }));
                        if (row != null)
                        {
                            //图片文字转换
                            if (!ProcessRow(row, config)) break;
                        }
                    }

                    //结束后
                    Invoke((ThreadStart)(() =>
                    {
                        StartButton.Text = StringTable.Get(1503817390);
                        if (fileGrid.Rows.Count > 0) SavePackedResult(config);
                    }));

                    //返回配置格式化
                    config.Set.OCRFormat = savedOcrFormat;
                    UserDataStore.ApplyOnUiThread(config);
                });
                workerThread.Start();
            }
            else if (StartButton.Text == StringTable.Get(1503807781))
            {
                // The worker blocks at its next WaitOne, before taking up another row.
                pauseEvent.Reset();
                StartButton.Text = StringTable.Get(1503807792);
            }
            else if (StartButton.Text == StringTable.Get(1503807792))
            {
                pauseEvent.Set();
                StartButton.Text = StringTable.Get(1503807781);
            }
            else if (StartButton.Text == StringTable.Get(1503807786))
            {
                if (workerThread != null)
                {
                    // The gate is opened before aborting because the event is a shared field; if
                    // it were left reset, the next batch would block at its first WaitOne.
                    pauseEvent.Set();
                    statusLabel.Text = StringTable.Get(1503807038);
                    // Abort raises ThreadAbortException in the worker, and the worker has no
                    // try/finally, so the rest of its lambda, including its end block and format
                    // restore, never runs. That is why this branch resets the button and restores
                    // the format here.
                    workerThread.Abort();
                    StartButton.Text = StringTable.Get(1503817390);

                    //返回配置格式化
                    if (savedOcrFormat != string.Empty)
                    {
                        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
                        config.Set.OCRFormat = savedOcrFormat;
                        UserDataStore.ApplyOnUiThread(config);
                    }
                }

                // After a stop, rows still holding the state the worker picks are set to another
                // state value in grey.
                for (int i = 0; i < fileGrid.Rows.Count; i++)
                {
                    //停止状态
                    if (fileGrid.Rows[i].Cells[StringTable.Get(1503806824)].Value.ToString() == StringTable.Get(1503806819))
                    {
                        fileGrid.Rows[i].Cells[StringTable.Get(1503806824)].Value = StringTable.Get(1503807074);
                        fileGrid.Rows[i].Cells[StringTable.Get(1503806824)].Style.ForeColor = Color.FromArgb(130, 130, 130);
                    }
                }
            }
        }

        /// <summary>
        /// 拼接输入目录的图片并保存
        /// </summary>
        private void RunButton_Click(object sender, EventArgs e)
        {
            //验证路径
            if (outputPathTextBox.Text.Trim() == string.Empty || inputPathTextBox.Text.Trim() == string.Empty) return;

            // The input and output folders are read from the stored config, not from the text
            // boxes; the browse buttons and SaveSettings keep the two in step.
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            // Runs on a thread-pool task so the UI stays responsive while the images are loaded
            // and stitched.
            Task.Factory.StartNew(() =>
            {
                string[] files = Directory.GetFiles(config.Batch.inputPathTxt);

                //重排文件顺序
                Array.Sort(files, new Comparison<string>(CompareFileNames));

                List<Bitmap> bitmaps = new List<Bitmap>();

                foreach (string file in files)
                {
                    string extension = Path.GetExtension(file);
                    if (extension.ToLower().Contains(StringTable.Get(1503817809)) || extension.ToLower().Contains(StringTable.Get(1503806977)) ||
                        extension.ToLower().Contains(StringTable.Get(1503817899)) || extension.ToLower().Contains(StringTable.Get(1503817799)) ||
                        extension.ToLower().Contains(StringTable.Get(1503807004)))
                    {
                        // Uses the same extension test as loading the grid, then decodes each
                        // image through LoadBitmap.
                        Bitmap bitmap = LoadBitmap(file);
                        bitmaps.Add(bitmap);
                    }
                }

                //拼接新图片
                Bitmap merged = ImageStitcher.StitchBitmaps(bitmaps, Orientation.Vertical, ImageStitcher.StitchAlignment.Left, 0, false);

                //存储路径
                string savePath = Path.Combine(config.Batch.outPathTxt, DateTime.Now.ToString(StringTable.Get(1503807877)) + StringTable.Get(1503807062));
                merged.Save(savePath);
                merged.Dispose();

                // Opens the stitched image once it has been saved and its bitmap disposed.
                ShellExtensions.StartProcess(savePath);
            });
        }

        /// <summary>
        /// 打开导出文件所在目录
        /// </summary>
        private void OpenFolderButton_Click(object sender, EventArgs e)
        {
            // Directory.Exists returns false for an empty path, so a blank output folder gets the
            // message and never reaches the blank check below; that check then matters only when
            // the input box is blank.
            if (!Directory.Exists(outputPathTextBox.Text))
            {
                ShellExtensions.RunUiTask(StringTable.Get(1503807755));
                return;
            }
            //验证路径
            if (outputPathTextBox.Text.Trim() == string.Empty || inputPathTextBox.Text.Trim() == string.Empty)
            {
                return;
            }
            // Opens the output folder itself, not any particular exported file.
            ShellExtensions.StartProcess(outputPathTextBox.Text);
        }

        /// <summary>
        /// The grid has no border of its own (BorderStyle None). When the rows don't fill it, this
        /// draws a one-pixel frame in the grid-line colour. For example, 10 rows of 30 pixels total
        /// 300, less than the designer height of 351, so the frame is drawn. The header height is
        /// not counted in the sum.
        /// </summary>
        private void FileGrid_Paint(object sender, PaintEventArgs e)
        {
            int i;
            int rowsHeight = 0;
            for (i = 0; i < fileGrid.Rows.Count; i++)
            {
                rowsHeight = rowsHeight + fileGrid.Rows[i].Height;
            }
            if (rowsHeight < fileGrid.Height)
            {
                using (Pen pen = new Pen(Color.FromArgb(222, 226, 230)))
                {
                    e.Graphics.DrawRectangle(pen,
                        new Rectangle(0, 0, fileGrid.Width - 1, fileGrid.Height - 1));
                }
            }
        }

        /// <summary>
        /// 获得鼠标位置的行数
        /// </summary>
        /// <param name="y">Y座标</param>
        public int GetRowIndexAtY(int y)
        {
            // Walks the displayed rows from the first scrolled-in row, skipping hidden rows
            // without counting them, and returns the index whose display rectangle contains y. It
            // returns -1 when nothing is displayed, when y falls in the header, or when y is below
            // the last row. With a 30-pixel header, 30-pixel rows and row 0 at the top, y = 75
            // falls in the band from 60 to 89 and returns 1.
            int rowIndex, shown, displayedCount;
            if (fileGrid.FirstDisplayedScrollingRowIndex < 0)
                return -1;
            if (fileGrid.ColumnHeadersVisible && (y <= fileGrid.ColumnHeadersHeight))
                return -1;
            rowIndex = fileGrid.FirstDisplayedScrollingRowIndex;
            displayedCount = fileGrid.DisplayedRowCount(true);
            shown = 1;
            while (shown <= displayedCount)
            {
                if (fileGrid.Rows[rowIndex].Visible)
                {
                    Rectangle rect = fileGrid.GetRowDisplayRectangle(rowIndex, true);
                    if (rect.Top <= y && y < rect.Bottom)
                        return rowIndex;
                    shown++;
                }
                rowIndex++;
            }
            return -1;
        }

        /// <summary>
        /// 鼠标按下获取行数传值
        /// </summary>
        private void FileGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // On a right-click, SelectedRow becomes the first selected row. The context menu opens
            // only when that row is the one under the pointer; otherwise the selection is cleared,
            // and SelectedRow keeps the row it was just given.
            if (e.Button == MouseButtons.Right)
            {
                //鼠标右键选中事件
                int selectedIndex = -1;
                for (int i = 0; i < fileGrid.Rows.Count; i++)
                {
                    if (fileGrid.Rows[i].Selected)
                    {
                        SelectedRow = fileGrid.Rows[i];
                        selectedIndex = i;
                        break;
                    }
                }
                // Comparing indexes limits the menu to right-clicks on the selected row itself,
                // not on some other row while one stays selected.
                if (selectedIndex != -1 && selectedIndex == GetRowIndexAtY(e.Y))
                {
                    rowContextMenu.Show(fileGrid, e.Location);
                    return;
                }
                fileGrid.ClearSelection();
            }
        }

        /// <summary>
        /// 指定行重新识别
        /// </summary>
        private void RetryMenuItem_Click(object sender, EventArgs e)
        {
            // Checks only the text-OCR interface setting, and against two of the three strings the
            // Start button checks, whatever the interface dropdown shows.
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            if (config.Interface.TxtOCR.Contains(StringTable.Get(1503807540)) || config.Interface.TxtOCR.Contains(StringTable.Get(1503807503)))
            {
                ShellExtensions.RunUiTask(StringTable.Get(1503807762));
                return;
            }

            //使用中转格式，传输大型文字
            string previousFormat = config.Set.OCRFormat;
            config.Set.OCRFormat = StringTable.Get(1503807707);
            UserDataStore.ApplyOnUiThread(config);

            // Puts a different value in the run-state cell than the one ProcessRow treats as
            // finished, so a finished row is processed again instead of skipped.
            SelectedRow.Cells[StringTable.Get(1503806824)].Value = StringTable.Get(1503807074);
            SelectedRow.Cells[StringTable.Get(1503806824)].Style.ForeColor = Color.FromArgb(130, 130, 130);
            // ProcessRow runs on a pool thread, and its own Invoke calls move its cell updates to
            // the UI thread. Its return value is ignored: a failure just leaves the row marked
            // red.
            Task.Factory.StartNew(() =>
            {
                //执行指定行
                ProcessRow(SelectedRow, config);

                config.Set.OCRFormat = previousFormat;
                UserDataStore.ApplyOnUiThread(config);

                // Once the retry is done, rows in the state the worker picks are reset, as the
                // stop branch does.
                Invoke((ThreadStart)(() =>
                {
                    for (int i = 0; i < fileGrid.Rows.Count; i++)
                    {
                        //指定行转为停止状态
                        if (fileGrid.Rows[i].Cells[StringTable.Get(1503806824)].Value.ToString() == StringTable.Get(1503806819))
                        {
                            fileGrid.Rows[i].Cells[StringTable.Get(1503806824)].Value = StringTable.Get(1503807074);
                            fileGrid.Rows[i].Cells[StringTable.Get(1503806824)].Style.ForeColor = Color.FromArgb(130, 130, 130);
                        }
                    }
                }));
            });
        }

        /// <summary>
        /// 重编辑
        /// </summary>
        private void EditMenuItem_Click(object sender, EventArgs e)
        {
            // Editing is allowed only for a finished row that holds a result. The source image and
            // the text go into the dialog, and OK writes the edited text back to the result cell.
            // A later packed export uses the edited text; a per-file export already written is not
            // rewritten.
            if (SelectedRow.Cells[StringTable.Get(1503806824)].Value.ToString() == StringTable.Get(1503806882) && SelectedRow.Cells[StringTable.Get(1503806897)].Value != null)
            {
                Bitmap image = LoadBitmap(SelectedRow.Cells[StringTable.Get(1503807177)].Value.ToString());
                EditResultDialog dialog = new EditResultDialog();
                dialog.Editor.SetText(SelectedRow.Cells[StringTable.Get(1503806897)].Value.ToString());
                dialog.SourceImage = image;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SelectedRow.Cells[StringTable.Get(1503806897)].Value = dialog.Editor.GetText();
                }
            }
            else
            {
                ShellExtensions.RunUiTask(StringTable.Get(1503807817));
            }
        }

        /// <summary>
        /// 预览OCR截图
        /// </summary>
        private void PreviewMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the row's image path through ThumbnailGridForm.OpenPathInExplorer, or shows a
            // message when the path cell is empty.
            if (!GeneralUtil.IsNull(SelectedRow.Cells[StringTable.Get(1503807177)].Value))
            {
                ThumbnailGridForm.OpenPathInExplorer(SelectedRow.Cells[StringTable.Get(1503807177)].Value.ToString());
            }
            else
            {
                ShellExtensions.RunUiTask(StringTable.Get(1503807826));
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control in designer style, taking each name and caption from the string
        /// table. Each grid column gets the same string as both Name and HeaderText, and that
        /// string is how the rest of the form looks up cells. The seven columns are added in the
        /// order the positional Rows.Add call relies on. Every dropdown gets its item list and
        /// default text and sends item clicks to DropDown_ItemClick.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OcrBatchForm));
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            pathGroupBox = new System.Windows.Forms.GroupBox();
            BrowseOutputButton = new FlatButton();
            BrowseInputButton = new FlatButton();
            outputPathTextBox = new BorderedTextBox();
            outputPathLabel = new System.Windows.Forms.Label();
            inputPathTextBox = new BorderedTextBox();
            inputPathLabel = new System.Windows.Forms.Label();
            fileGrid = new System.Windows.Forms.DataGridView();
            indexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            fileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            progressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            saveColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            resultColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            optionsGroupBox = new System.Windows.Forms.GroupBox();
            batchTimeDropDown = new DropDownButton();
            outParagraphDropDown = new DropDownButton();
            outParagraphLabel = new DSkin.Controls.DSkinLabel();
            outModelDropDown = new DropDownButton();
            outModelLabel = new DSkin.Controls.DSkinLabel();
            outTypeDropDown = new DropDownButton();
            outTypeLabel = new DSkin.Controls.DSkinLabel();
            punctuationDropDown = new DropDownButton();
            punctuationLabel = new DSkin.Controls.DSkinLabel();
            formatTypeDropDown = new DropDownButton();
            formatTypeLabel = new DSkin.Controls.DSkinLabel();
            interfaceTypeDropDown = new DropDownButton();
            interfaceTypeLabel = new DSkin.Controls.DSkinLabel();
            batchTimeLabel = new DSkin.Controls.DSkinLabel();
            countLabel = new System.Windows.Forms.Label();
            statusLabel = new System.Windows.Forms.Label();
            LoadFilesButton = new FlatButton();
            StartButton = new FlatButton();
            RunButton = new FlatButton();
            ClearButton = new FlatButton();
            OpenFolderButton = new FlatButton();
            rowContextMenu = new DSkin.Controls.DSkinContextMenuStrip();
            retryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(MinimizeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MaximizeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(CloseButton)).BeginInit();
            TitleBar.SuspendLayout();
            ContentPanel.SuspendLayout();
            pathGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fileGrid)).BeginInit();
            optionsGroupBox.SuspendLayout();
            rowContextMenu.SuspendLayout();
            SuspendLayout();
            // 
            // MinimizeButton
            // 
            MinimizeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(1503807929))));
            MinimizeButton.Location = new System.Drawing.Point(634, 0);
            // 
            // MaximizeButton
            // 
            MaximizeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(1503807885))));
            MaximizeButton.Location = new System.Drawing.Point(662, 0);
            // 
            // CloseButton
            // 
            CloseButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(1503807889))));
            CloseButton.Location = new System.Drawing.Point(690, 0);
            // 
            // TitleBar
            // 
            TitleBar.Size = new System.Drawing.Size(720, 32);
            // 
            // ContentPanel
            // 
            ContentPanel.Location = new System.Drawing.Point(1, 1);
            ContentPanel.Size = new System.Drawing.Size(720, 581);
            ContentPanel.Click += new System.EventHandler(ContentPanel_Click);
            // 
            // pathGroupBox
            // 
            pathGroupBox.Controls.Add(BrowseOutputButton);
            pathGroupBox.Controls.Add(BrowseInputButton);
            pathGroupBox.Controls.Add(outputPathTextBox);
            pathGroupBox.Controls.Add(outputPathLabel);
            pathGroupBox.Controls.Add(inputPathTextBox);
            pathGroupBox.Controls.Add(inputPathLabel);
            pathGroupBox.ForeColor = System.Drawing.Color.DimGray;
            pathGroupBox.Location = new System.Drawing.Point(18, 48);
            pathGroupBox.Name = StringTable.Get(1503807975);
            pathGroupBox.Size = new System.Drawing.Size(689, 111);
            pathGroupBox.TabIndex = 3;
            pathGroupBox.TabStop = false;
            pathGroupBox.Text = StringTable.Get(1503807991);
            // 
            // BrowseOutputButton
            // 
            BrowseOutputButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BrowseOutputButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
            BrowseOutputButton.Location = new System.Drawing.Point(612, 71);
            BrowseOutputButton.Name = StringTable.Get(1503807942);
            BrowseOutputButton.Size = new System.Drawing.Size(64, 28);
            BrowseOutputButton.TabIndex = 24;
            BrowseOutputButton.Text = StringTable.Get(1503807956);
            BrowseOutputButton.Click += new System.EventHandler(BrowseOutputButton_Click);
            // 
            // BrowseInputButton
            // 
            BrowseInputButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BrowseInputButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
            BrowseInputButton.Location = new System.Drawing.Point(612, 28);
            BrowseInputButton.Name = StringTable.Get(1503808047);
            BrowseInputButton.Size = new System.Drawing.Size(64, 28);
            BrowseInputButton.TabIndex = 23;
            BrowseInputButton.Text = StringTable.Get(1503807956);
            BrowseInputButton.Click += new System.EventHandler(BrowseInputButton_Click);
            // 
            // outputPathTextBox
            // 
            outputPathTextBox.BackColor = System.Drawing.Color.White;
            outputPathTextBox.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            outputPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            outputPathTextBox.CaretHidden = true;
            outputPathTextBox.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            outputPathTextBox.FocusBorderColor = System.Drawing.Color.FromArgb(30, 144, 255);
            outputPathTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            outputPathTextBox.Location = new System.Drawing.Point(73, 73);
            outputPathTextBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            outputPathTextBox.Multiline = true;
            outputPathTextBox.Name = StringTable.Get(1503808063);
            outputPathTextBox.ReadOnly = true;
            outputPathTextBox.Size = new System.Drawing.Size(527, 25);
            outputPathTextBox.TabIndex = 22;
            // 
            // outputPathLabel
            // 
            outputPathLabel.AutoSize = true;
            outputPathLabel.Location = new System.Drawing.Point(17, 75);
            outputPathLabel.Name = StringTable.Get(1503808000);
            outputPathLabel.Size = new System.Drawing.Size(37, 20);
            outputPathLabel.TabIndex = 20;
            outputPathLabel.Text = StringTable.Get(1503808029);
            // 
            // inputPathTextBox
            // 
            inputPathTextBox.BackColor = System.Drawing.Color.White;
            inputPathTextBox.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            inputPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            inputPathTextBox.CaretHidden = true;
            inputPathTextBox.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            inputPathTextBox.FocusBorderColor = System.Drawing.Color.FromArgb(30, 144, 255);
            inputPathTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            inputPathTextBox.Location = new System.Drawing.Point(73, 30);
            inputPathTextBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            inputPathTextBox.Multiline = true;
            inputPathTextBox.Name = StringTable.Get(1503808104);
            inputPathTextBox.ReadOnly = true;
            inputPathTextBox.Size = new System.Drawing.Size(527, 25);
            inputPathTextBox.TabIndex = 19;
            // 
            // inputPathLabel
            // 
            inputPathLabel.AutoSize = true;
            inputPathLabel.Location = new System.Drawing.Point(17, 32);
            inputPathLabel.Name = StringTable.Get(1503813716);
            inputPathLabel.Size = new System.Drawing.Size(37, 20);
            inputPathLabel.TabIndex = 0;
            inputPathLabel.Text = StringTable.Get(1503808123);
            // 
            // fileGrid
            // 
            fileGrid.AllowUserToAddRows = false;
            fileGrid.AllowUserToDeleteRows = false;
            alternatingCellStyle.SelectionBackColor = System.Drawing.Color.Red;
            fileGrid.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            fileGrid.BackgroundColor = System.Drawing.Color.White;
            fileGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            fileGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            fileGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            fileGrid.ColumnHeadersHeight = 30;
            fileGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            fileGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            indexColumn,
            fileNameColumn,
            statusColumn,
            progressColumn,
            saveColumn,
            pathColumn,
            resultColumn});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            defaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(130, 130, 130);
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.Red;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            fileGrid.DefaultCellStyle = defaultCellStyle;
            fileGrid.GridColor = System.Drawing.Color.FromArgb(222, 226, 230);
            fileGrid.Location = new System.Drawing.Point(18, 175);
            fileGrid.Name = StringTable.Get(1503808118);
            fileGrid.ReadOnly = true;
            fileGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            rowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = System.Drawing.Color.White;
            rowHeadersCellStyle.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            rowHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            rowHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            fileGrid.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            fileGrid.RowHeadersVisible = false;
            fileGrid.RowHeadersWidth = 62;
            rowsCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            fileGrid.RowsDefaultCellStyle = rowsCellStyle;
            fileGrid.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            fileGrid.RowTemplate.Height = 30;
            fileGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            fileGrid.Size = new System.Drawing.Size(500, 351);
            fileGrid.TabIndex = 0;
            fileGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(FileGrid_CellContentClick);
            fileGrid.Paint += new System.Windows.Forms.PaintEventHandler(FileGrid_Paint);
            fileGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(FileGrid_MouseUp);
            // 
            // indexColumn
            // 
            indexColumn.HeaderText = StringTable.Get(1503820075);
            indexColumn.MinimumWidth = 8;
            indexColumn.Name = StringTable.Get(1503820075);
            indexColumn.ReadOnly = true;
            indexColumn.Width = 60;
            // 
            // fileNameColumn
            // 
            fileNameColumn.HeaderText = StringTable.Get(1503808090);
            fileNameColumn.MinimumWidth = 8;
            fileNameColumn.Name = StringTable.Get(1503808090);
            fileNameColumn.ReadOnly = true;
            fileNameColumn.Width = 183;
            // 
            // statusColumn
            // 
            statusColumn.HeaderText = StringTable.Get(1503806807);
            statusColumn.MinimumWidth = 8;
            statusColumn.Name = StringTable.Get(1503806807);
            statusColumn.ReadOnly = true;
            statusColumn.Width = 80;
            // 
            // progressColumn
            // 
            progressColumn.HeaderText = StringTable.Get(1503806824);
            progressColumn.MinimumWidth = 8;
            progressColumn.Name = StringTable.Get(1503806824);
            progressColumn.ReadOnly = true;
            progressColumn.Width = 80;
            // 
            // saveColumn
            // 
            saveColumn.HeaderText = StringTable.Get(1503806799);
            saveColumn.MinimumWidth = 8;
            saveColumn.Name = StringTable.Get(1503806799);
            saveColumn.ReadOnly = true;
            saveColumn.Width = 80;
            // 
            // pathColumn
            // 
            pathColumn.HeaderText = StringTable.Get(1503807177);
            pathColumn.MinimumWidth = 8;
            pathColumn.Name = StringTable.Get(1503807177);
            pathColumn.ReadOnly = true;
            pathColumn.Width = 150;
            // 
            // resultColumn
            // 
            resultColumn.HeaderText = StringTable.Get(1503806897);
            resultColumn.MinimumWidth = 8;
            resultColumn.Name = StringTable.Get(1503806897);
            resultColumn.ReadOnly = true;
            resultColumn.Visible = false;
            resultColumn.Width = 150;
            // 
            // optionsGroupBox
            // 
            optionsGroupBox.Controls.Add(batchTimeDropDown);
            optionsGroupBox.Controls.Add(outParagraphDropDown);
            optionsGroupBox.Controls.Add(outParagraphLabel);
            optionsGroupBox.Controls.Add(outModelDropDown);
            optionsGroupBox.Controls.Add(outModelLabel);
            optionsGroupBox.Controls.Add(outTypeDropDown);
            optionsGroupBox.Controls.Add(outTypeLabel);
            optionsGroupBox.Controls.Add(punctuationDropDown);
            optionsGroupBox.Controls.Add(punctuationLabel);
            optionsGroupBox.Controls.Add(formatTypeDropDown);
            optionsGroupBox.Controls.Add(formatTypeLabel);
            optionsGroupBox.Controls.Add(interfaceTypeDropDown);
            optionsGroupBox.Controls.Add(interfaceTypeLabel);
            optionsGroupBox.Controls.Add(batchTimeLabel);
            optionsGroupBox.ForeColor = System.Drawing.Color.DimGray;
            optionsGroupBox.Location = new System.Drawing.Point(524, 165);
            optionsGroupBox.Name = StringTable.Get(1503808085);
            optionsGroupBox.Size = new System.Drawing.Size(183, 362);
            optionsGroupBox.TabIndex = 24;
            optionsGroupBox.TabStop = false;
            optionsGroupBox.Text = StringTable.Get(1503808165);
            // 
            // batchTimeDropDown
            // 
            batchTimeDropDown.AdaptImage = true;
            batchTimeDropDown.IsHighlighted2(false);
            batchTimeDropDown.BackColor = System.Drawing.Color.White;
            batchTimeDropDown.Borders.AllColor = System.Drawing.Color.Silver;
            batchTimeDropDown.Borders.BottomColor = System.Drawing.Color.Silver;
            batchTimeDropDown.Borders.LeftColor = System.Drawing.Color.Silver;
            batchTimeDropDown.Borders.RightColor = System.Drawing.Color.Silver;
            batchTimeDropDown.Borders.TopColor = System.Drawing.Color.Silver;
            batchTimeDropDown.ButtonBorderColor = System.Drawing.Color.White;
            batchTimeDropDown.ButtonBorderWidth = 1;
            batchTimeDropDown.ButtonStyle = DSkin.DirectUI.ButtonStyles.Style2;
            batchTimeDropDown.DialogResult = System.Windows.Forms.DialogResult.None;
            batchTimeDropDown.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            batchTimeDropDown.ShowArrow2(true);
            batchTimeDropDown.HoverColor = System.Drawing.Color.White;
            batchTimeDropDown.HoverImage = null;
            batchTimeDropDown.UseCustomColors2(false);
            batchTimeDropDown.IsPureColor = false;
            batchTimeDropDown.IsLocked2(false);
            batchTimeDropDown.SetItems(new string[] {
        StringTable.Get(1503807187),
        StringTable.Get(1503807278),
        StringTable.Get(1503807289),
        StringTable.Get(1503807284)});
            batchTimeDropDown.Location = new System.Drawing.Point(87, 318);
            batchTimeDropDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            batchTimeDropDown.ButtonWidth(84);
            batchTimeDropDown.Name = StringTable.Get(1503808180);
            batchTimeDropDown.NormalImage = null;
            batchTimeDropDown.Hint2(null);
            batchTimeDropDown.PressColor = System.Drawing.Color.White;
            batchTimeDropDown.PressedImage = null;
            batchTimeDropDown.Radius = 10;
            batchTimeDropDown.RoundStyle = DSkin.Common.RoundStyle.None;
            batchTimeDropDown.ShowButtonBorder = true;
            batchTimeDropDown.Size = new System.Drawing.Size(84, 25);
            batchTimeDropDown.TabIndex = 73;
            batchTimeDropDown.SetText(StringTable.Get(1503807278));
            batchTimeDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            batchTimeDropDown.TextPadding = 0;
            batchTimeDropDown.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            batchTimeDropDown.IsChecked2(false);
            batchTimeDropDown.AddClickListener(new DropDownButton.ClickHandler(DropDown_ItemClick));
            // 
            // outParagraphDropDown
            // 
            outParagraphDropDown.AdaptImage = true;
            outParagraphDropDown.IsHighlighted2(false);
            outParagraphDropDown.BackColor = System.Drawing.Color.White;
            outParagraphDropDown.Borders.AllColor = System.Drawing.Color.Silver;
            outParagraphDropDown.Borders.BottomColor = System.Drawing.Color.Silver;
            outParagraphDropDown.Borders.LeftColor = System.Drawing.Color.Silver;
            outParagraphDropDown.Borders.RightColor = System.Drawing.Color.Silver;
            outParagraphDropDown.Borders.TopColor = System.Drawing.Color.Silver;
            outParagraphDropDown.ButtonBorderColor = System.Drawing.Color.White;
            outParagraphDropDown.ButtonBorderWidth = 1;
            outParagraphDropDown.ButtonStyle = DSkin.DirectUI.ButtonStyles.Style2;
            outParagraphDropDown.DialogResult = System.Windows.Forms.DialogResult.None;
            outParagraphDropDown.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            outParagraphDropDown.ShowArrow2(true);
            outParagraphDropDown.HoverColor = System.Drawing.Color.White;
            outParagraphDropDown.HoverImage = null;
            outParagraphDropDown.UseCustomColors2(false);
            outParagraphDropDown.IsPureColor = false;
            outParagraphDropDown.IsLocked2(false);
            outParagraphDropDown.SetItems(new string[] {
        StringTable.Get(1503807211),
        StringTable.Get(1503808132)});
            outParagraphDropDown.Location = new System.Drawing.Point(86, 274);
            outParagraphDropDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            outParagraphDropDown.ButtonWidth(84);
            outParagraphDropDown.Name = StringTable.Get(1503808145);
            outParagraphDropDown.NormalImage = null;
            outParagraphDropDown.Hint2(null);
            outParagraphDropDown.PressColor = System.Drawing.Color.White;
            outParagraphDropDown.PressedImage = null;
            outParagraphDropDown.Radius = 10;
            outParagraphDropDown.RoundStyle = DSkin.Common.RoundStyle.None;
            outParagraphDropDown.ShowButtonBorder = true;
            outParagraphDropDown.Size = new System.Drawing.Size(84, 25);
            outParagraphDropDown.TabIndex = 71;
            outParagraphDropDown.SetText(StringTable.Get(1503807211));
            outParagraphDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            outParagraphDropDown.TextPadding = 0;
            outParagraphDropDown.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            outParagraphDropDown.IsChecked2(false);
            outParagraphDropDown.AddClickListener(new DropDownButton.ClickHandler(DropDown_ItemClick));
            // 
            // outParagraphLabel
            // 
            outParagraphLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            outParagraphLabel.Location = new System.Drawing.Point(10, 279);
            outParagraphLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            outParagraphLabel.Name = StringTable.Get(1503808228);
            outParagraphLabel.Size = new System.Drawing.Size(60, 20);
            outParagraphLabel.TabIndex = 70;
            outParagraphLabel.Text = StringTable.Get(1503808246);
            outParagraphLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // outModelDropDown
            // 
            outModelDropDown.AdaptImage = true;
            outModelDropDown.IsHighlighted2(false);
            outModelDropDown.BackColor = System.Drawing.Color.White;
            outModelDropDown.Borders.AllColor = System.Drawing.Color.Silver;
            outModelDropDown.Borders.BottomColor = System.Drawing.Color.Silver;
            outModelDropDown.Borders.LeftColor = System.Drawing.Color.Silver;
            outModelDropDown.Borders.RightColor = System.Drawing.Color.Silver;
            outModelDropDown.Borders.TopColor = System.Drawing.Color.Silver;
            outModelDropDown.ButtonBorderColor = System.Drawing.Color.White;
            outModelDropDown.ButtonBorderWidth = 1;
            outModelDropDown.ButtonStyle = DSkin.DirectUI.ButtonStyles.Style2;
            outModelDropDown.DialogResult = System.Windows.Forms.DialogResult.None;
            outModelDropDown.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            outModelDropDown.ShowArrow2(true);
            outModelDropDown.HoverColor = System.Drawing.Color.White;
            outModelDropDown.HoverImage = null;
            outModelDropDown.UseCustomColors2(false);
            outModelDropDown.IsPureColor = false;
            outModelDropDown.IsLocked2(false);
            outModelDropDown.SetItems(new string[] {
        StringTable.Get(1503806860),
        StringTable.Get(1503806832)});
            outModelDropDown.Location = new System.Drawing.Point(86, 227);
            outModelDropDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            outModelDropDown.ButtonWidth(84);
            outModelDropDown.Name = StringTable.Get(1503808197);
            outModelDropDown.NormalImage = null;
            outModelDropDown.Hint2(null);
            outModelDropDown.PressColor = System.Drawing.Color.White;
            outModelDropDown.PressedImage = null;
            outModelDropDown.Radius = 10;
            outModelDropDown.RoundStyle = DSkin.Common.RoundStyle.None;
            outModelDropDown.ShowButtonBorder = true;
            outModelDropDown.Size = new System.Drawing.Size(84, 25);
            outModelDropDown.TabIndex = 69;
            outModelDropDown.SetText(StringTable.Get(1503806860));
            outModelDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            outModelDropDown.TextPadding = 0;
            outModelDropDown.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            outModelDropDown.IsChecked2(false);
            outModelDropDown.AddClickListener(new DropDownButton.ClickHandler(DropDown_ItemClick));
            // 
            // outModelLabel
            // 
            outModelLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            outModelLabel.Location = new System.Drawing.Point(10, 232);
            outModelLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            outModelLabel.Name = StringTable.Get(1503808212);
            outModelLabel.Size = new System.Drawing.Size(60, 20);
            outModelLabel.TabIndex = 68;
            outModelLabel.Text = StringTable.Get(1503808294);
            outModelLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // outTypeDropDown
            // 
            outTypeDropDown.AdaptImage = true;
            outTypeDropDown.IsHighlighted2(false);
            outTypeDropDown.BackColor = System.Drawing.Color.White;
            outTypeDropDown.Borders.AllColor = System.Drawing.Color.Silver;
            outTypeDropDown.Borders.BottomColor = System.Drawing.Color.Silver;
            outTypeDropDown.Borders.LeftColor = System.Drawing.Color.Silver;
            outTypeDropDown.Borders.RightColor = System.Drawing.Color.Silver;
            outTypeDropDown.Borders.TopColor = System.Drawing.Color.Silver;
            outTypeDropDown.ButtonBorderColor = System.Drawing.Color.White;
            outTypeDropDown.ButtonBorderWidth = 1;
            outTypeDropDown.ButtonStyle = DSkin.DirectUI.ButtonStyles.Style2;
            outTypeDropDown.DialogResult = System.Windows.Forms.DialogResult.None;
            outTypeDropDown.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            outTypeDropDown.ShowArrow2(true);
            outTypeDropDown.HoverColor = System.Drawing.Color.White;
            outTypeDropDown.HoverImage = null;
            outTypeDropDown.UseCustomColors2(false);
            outTypeDropDown.IsPureColor = false;
            outTypeDropDown.IsLocked2(false);
            outTypeDropDown.SetItems(new string[] {
        StringTable.Get(1503807417),
        StringTable.Get(1503807391),
        StringTable.Get(1503807466)});
            outTypeDropDown.Location = new System.Drawing.Point(87, 178);
            outTypeDropDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            outTypeDropDown.ButtonWidth(84);
            outTypeDropDown.Name = StringTable.Get(1503808309);
            outTypeDropDown.NormalImage = null;
            outTypeDropDown.Hint2(null);
            outTypeDropDown.PressColor = System.Drawing.Color.White;
            outTypeDropDown.PressedImage = null;
            outTypeDropDown.Radius = 10;
            outTypeDropDown.RoundStyle = DSkin.Common.RoundStyle.None;
            outTypeDropDown.ShowButtonBorder = true;
            outTypeDropDown.Size = new System.Drawing.Size(84, 25);
            outTypeDropDown.TabIndex = 67;
            outTypeDropDown.SetText(StringTable.Get(1503807417));
            outTypeDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            outTypeDropDown.TextPadding = 0;
            outTypeDropDown.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            outTypeDropDown.IsChecked2(false);
            outTypeDropDown.AddClickListener(new DropDownButton.ClickHandler(DropDown_ItemClick));
            // 
            // outTypeLabel
            // 
            outTypeLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            outTypeLabel.Location = new System.Drawing.Point(11, 183);
            outTypeLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            outTypeLabel.Name = StringTable.Get(1503808259);
            outTypeLabel.Size = new System.Drawing.Size(60, 20);
            outTypeLabel.TabIndex = 66;
            outTypeLabel.Text = StringTable.Get(1503808277);
            outTypeLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // punctuationDropDown
            // 
            punctuationDropDown.AdaptImage = true;
            punctuationDropDown.IsHighlighted2(false);
            punctuationDropDown.BackColor = System.Drawing.Color.White;
            punctuationDropDown.Borders.AllColor = System.Drawing.Color.Silver;
            punctuationDropDown.Borders.BottomColor = System.Drawing.Color.Silver;
            punctuationDropDown.Borders.LeftColor = System.Drawing.Color.Silver;
            punctuationDropDown.Borders.RightColor = System.Drawing.Color.Silver;
            punctuationDropDown.Borders.TopColor = System.Drawing.Color.Silver;
            punctuationDropDown.ButtonBorderColor = System.Drawing.Color.White;
            punctuationDropDown.ButtonBorderWidth = 1;
            punctuationDropDown.ButtonStyle = DSkin.DirectUI.ButtonStyles.Style2;
            punctuationDropDown.DialogResult = System.Windows.Forms.DialogResult.None;
            punctuationDropDown.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            punctuationDropDown.ShowArrow2(true);
            punctuationDropDown.HoverColor = System.Drawing.Color.White;
            punctuationDropDown.HoverImage = null;
            punctuationDropDown.UseCustomColors2(false);
            punctuationDropDown.IsPureColor = false;
            punctuationDropDown.IsLocked2(false);
            punctuationDropDown.SetItems(new string[] {
        StringTable.Get(1503807299),
        StringTable.Get(1503807314)});
            punctuationDropDown.Location = new System.Drawing.Point(87, 130);
            punctuationDropDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            punctuationDropDown.ButtonWidth(84);
            punctuationDropDown.Name = StringTable.Get(1503808356);
            punctuationDropDown.NormalImage = null;
            punctuationDropDown.Hint2(null);
            punctuationDropDown.PressColor = System.Drawing.Color.White;
            punctuationDropDown.PressedImage = null;
            punctuationDropDown.Radius = 10;
            punctuationDropDown.RoundStyle = DSkin.Common.RoundStyle.None;
            punctuationDropDown.ShowButtonBorder = true;
            punctuationDropDown.Size = new System.Drawing.Size(84, 25);
            punctuationDropDown.TabIndex = 65;
            punctuationDropDown.SetText(StringTable.Get(1503807299));
            punctuationDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            punctuationDropDown.TextPadding = 0;
            punctuationDropDown.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            punctuationDropDown.IsChecked2(false);
            punctuationDropDown.AddClickListener(new DropDownButton.ClickHandler(DropDown_ItemClick));
            // 
            // punctuationLabel
            // 
            punctuationLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            punctuationLabel.Location = new System.Drawing.Point(11, 135);
            punctuationLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            punctuationLabel.Name = StringTable.Get(1503808374);
            punctuationLabel.Size = new System.Drawing.Size(60, 20);
            punctuationLabel.TabIndex = 64;
            punctuationLabel.Text = StringTable.Get(1503808344);
            punctuationLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // formatTypeDropDown
            // 
            formatTypeDropDown.AdaptImage = true;
            formatTypeDropDown.IsHighlighted2(false);
            formatTypeDropDown.BackColor = System.Drawing.Color.White;
            formatTypeDropDown.Borders.AllColor = System.Drawing.Color.Silver;
            formatTypeDropDown.Borders.BottomColor = System.Drawing.Color.Silver;
            formatTypeDropDown.Borders.LeftColor = System.Drawing.Color.Silver;
            formatTypeDropDown.Borders.RightColor = System.Drawing.Color.Silver;
            formatTypeDropDown.Borders.TopColor = System.Drawing.Color.Silver;
            formatTypeDropDown.ButtonBorderColor = System.Drawing.Color.White;
            formatTypeDropDown.ButtonBorderWidth = 1;
            formatTypeDropDown.ButtonStyle = DSkin.DirectUI.ButtonStyles.Style2;
            formatTypeDropDown.DialogResult = System.Windows.Forms.DialogResult.None;
            formatTypeDropDown.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            formatTypeDropDown.ShowArrow2(true);
            formatTypeDropDown.HoverColor = System.Drawing.Color.White;
            formatTypeDropDown.HoverImage = null;
            formatTypeDropDown.UseCustomColors2(false);
            formatTypeDropDown.IsPureColor = false;
            formatTypeDropDown.IsLocked2(false);
            formatTypeDropDown.SetItems(new string[] {
        StringTable.Get(1503807254),
        StringTable.Get(1503807333),
        StringTable.Get(1503807348)});
            formatTypeDropDown.Location = new System.Drawing.Point(87, 78);
            formatTypeDropDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            formatTypeDropDown.ButtonWidth(84);
            formatTypeDropDown.Name = StringTable.Get(1503808343);
            formatTypeDropDown.NormalImage = null;
            formatTypeDropDown.Hint2(null);
            formatTypeDropDown.PressColor = System.Drawing.Color.White;
            formatTypeDropDown.PressedImage = null;
            formatTypeDropDown.Radius = 10;
            formatTypeDropDown.RoundStyle = DSkin.Common.RoundStyle.None;
            formatTypeDropDown.ShowButtonBorder = true;
            formatTypeDropDown.Size = new System.Drawing.Size(84, 25);
            formatTypeDropDown.TabIndex = 63;
            formatTypeDropDown.SetText(StringTable.Get(1503807254));
            formatTypeDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            formatTypeDropDown.TextPadding = 0;
            formatTypeDropDown.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            formatTypeDropDown.IsChecked2(false);
            formatTypeDropDown.AddClickListener(new DropDownButton.ClickHandler(DropDown_ItemClick));
            // 
            // formatTypeLabel
            // 
            formatTypeLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            formatTypeLabel.Location = new System.Drawing.Point(11, 83);
            formatTypeLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            formatTypeLabel.Name = StringTable.Get(1503808440);
            formatTypeLabel.Size = new System.Drawing.Size(60, 20);
            formatTypeLabel.TabIndex = 62;
            formatTypeLabel.Text = StringTable.Get(1503808395);
            formatTypeLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // interfaceTypeDropDown
            // 
            interfaceTypeDropDown.AdaptImage = true;
            interfaceTypeDropDown.IsHighlighted2(false);
            interfaceTypeDropDown.BackColor = System.Drawing.Color.White;
            interfaceTypeDropDown.Borders.AllColor = System.Drawing.Color.Silver;
            interfaceTypeDropDown.Borders.BottomColor = System.Drawing.Color.Silver;
            interfaceTypeDropDown.Borders.LeftColor = System.Drawing.Color.Silver;
            interfaceTypeDropDown.Borders.RightColor = System.Drawing.Color.Silver;
            interfaceTypeDropDown.Borders.TopColor = System.Drawing.Color.Silver;
            interfaceTypeDropDown.ButtonBorderColor = System.Drawing.Color.White;
            interfaceTypeDropDown.ButtonBorderWidth = 1;
            interfaceTypeDropDown.ButtonStyle = DSkin.DirectUI.ButtonStyles.Style2;
            interfaceTypeDropDown.DialogResult = System.Windows.Forms.DialogResult.None;
            interfaceTypeDropDown.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            interfaceTypeDropDown.ShowArrow2(true);
            interfaceTypeDropDown.HoverColor = System.Drawing.Color.White;
            interfaceTypeDropDown.HoverImage = null;
            interfaceTypeDropDown.UseCustomColors2(false);
            interfaceTypeDropDown.IsPureColor = false;
            interfaceTypeDropDown.IsLocked2(false);
            interfaceTypeDropDown.SetItems(new string[] {
        StringTable.Get(1503806973),
        StringTable.Get(1503807226)});
            interfaceTypeDropDown.Location = new System.Drawing.Point(87, 32);
            interfaceTypeDropDown.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            interfaceTypeDropDown.ButtonWidth(84);
            interfaceTypeDropDown.Name = StringTable.Get(1503808410);
            interfaceTypeDropDown.NormalImage = null;
            interfaceTypeDropDown.Hint2(null);
            interfaceTypeDropDown.PressColor = System.Drawing.Color.White;
            interfaceTypeDropDown.PressedImage = null;
            interfaceTypeDropDown.Radius = 10;
            interfaceTypeDropDown.RoundStyle = DSkin.Common.RoundStyle.None;
            interfaceTypeDropDown.ShowButtonBorder = true;
            interfaceTypeDropDown.Size = new System.Drawing.Size(84, 25);
            interfaceTypeDropDown.TabIndex = 61;
            interfaceTypeDropDown.SetText(StringTable.Get(1503806973));
            interfaceTypeDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            interfaceTypeDropDown.TextPadding = 0;
            interfaceTypeDropDown.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            interfaceTypeDropDown.IsChecked2(false);
            interfaceTypeDropDown.AddClickListener(new DropDownButton.ClickHandler(DropDown_ItemClick));
            interfaceTypeDropDown.Click += new System.EventHandler(InterfaceTypeDropDown_Click);
            // 
            // interfaceTypeLabel
            // 
            interfaceTypeLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            interfaceTypeLabel.Location = new System.Drawing.Point(11, 37);
            interfaceTypeLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            interfaceTypeLabel.Name = StringTable.Get(1503808494);
            interfaceTypeLabel.Size = new System.Drawing.Size(60, 20);
            interfaceTypeLabel.TabIndex = 60;
            interfaceTypeLabel.Text = StringTable.Get(1503808497);
            interfaceTypeLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // batchTimeLabel
            // 
            batchTimeLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
            batchTimeLabel.Location = new System.Drawing.Point(11, 322);
            batchTimeLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            batchTimeLabel.Name = StringTable.Get(1503808448);
            batchTimeLabel.Size = new System.Drawing.Size(60, 20);
            batchTimeLabel.TabIndex = 72;
            batchTimeLabel.Text = StringTable.Get(1503808466);
            batchTimeLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // countLabel
            // 
            countLabel.AutoSize = true;
            countLabel.Location = new System.Drawing.Point(142, 540);
            countLabel.Name = StringTable.Get(1503808545);
            countLabel.Size = new System.Drawing.Size(59, 20);
            countLabel.TabIndex = 25;
            countLabel.Text = StringTable.Get(1503808571);
            // 
            // statusLabel
            // 
            statusLabel.AutoSize = true;
            statusLabel.Location = new System.Drawing.Point(18, 540);
            statusLabel.Name = StringTable.Get(1503808522);
            statusLabel.Size = new System.Drawing.Size(93, 20);
            statusLabel.TabIndex = 26;
            statusLabel.Text = StringTable.Get(1503808540);
            // 
            // LoadFilesButton
            // 
            LoadFilesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            LoadFilesButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
            LoadFilesButton.Location = new System.Drawing.Point(245, 538);
            LoadFilesButton.Name = StringTable.Get(1503808623);
            LoadFilesButton.Size = new System.Drawing.Size(78, 30);
            LoadFilesButton.TabIndex = 27;
            LoadFilesButton.Text = StringTable.Get(1503808638);
            LoadFilesButton.Click += new System.EventHandler(LoadFilesButton_Click);
            // 
            // StartButton
            // 
            StartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            StartButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
            StartButton.Location = new System.Drawing.Point(339, 538);
            StartButton.Name = StringTable.Get(1503808585);
            StartButton.Size = new System.Drawing.Size(78, 30);
            StartButton.TabIndex = 28;
            StartButton.Text = StringTable.Get(1503817390);
            StartButton.Click += new System.EventHandler(StartButton_Click);
            // 
            // RunButton
            // 
            RunButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            RunButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
            RunButton.Location = new System.Drawing.Point(433, 538);
            RunButton.Name = StringTable.Get(1503808604);
            RunButton.Size = new System.Drawing.Size(78, 30);
            RunButton.TabIndex = 29;
            RunButton.Text = StringTable.Get(1503808683);
            RunButton.Click += new System.EventHandler(RunButton_Click);
            // 
            // ClearButton
            // 
            ClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ClearButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
            ClearButton.Location = new System.Drawing.Point(524, 538);
            ClearButton.Name = StringTable.Get(1503808698);
            ClearButton.Size = new System.Drawing.Size(78, 30);
            ClearButton.TabIndex = 30;
            ClearButton.Text = StringTable.Get(1503808650);
            ClearButton.Click += new System.EventHandler(ClearButton_Click);
            // 
            // OpenFolderButton
            // 
            OpenFolderButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            OpenFolderButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
            OpenFolderButton.Location = new System.Drawing.Point(625, 538);
            OpenFolderButton.Name = StringTable.Get(1503808645);
            OpenFolderButton.Size = new System.Drawing.Size(78, 30);
            OpenFolderButton.TabIndex = 31;
            OpenFolderButton.Text = StringTable.Get(1503808663);
            OpenFolderButton.Click += new System.EventHandler(OpenFolderButton_Click);
            // 
            // rowContextMenu
            // 
            rowContextMenu.AllowDrop = true;
            rowContextMenu.Arrow = System.Drawing.Color.Black;
            rowContextMenu.Back = System.Drawing.Color.White;
            rowContextMenu.BackRadius = 4;
            rowContextMenu.Base = System.Drawing.Color.FromArgb(224, 224, 224);
            rowContextMenu.CheckedImage = null;
            rowContextMenu.DropDownImageSeparator = System.Drawing.Color.FromArgb(197, 197, 197);
            rowContextMenu.Fore = System.Drawing.Color.Black;
            rowContextMenu.HoverFore = System.Drawing.Color.Black;
            rowContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            rowContextMenu.ItemAnamorphosis = true;
            rowContextMenu.ItemBorder = System.Drawing.Color.Silver;
            rowContextMenu.ItemBorderShow = true;
            rowContextMenu.ItemHover = System.Drawing.Color.Transparent;
            rowContextMenu.ItemPressed = System.Drawing.Color.FromArgb(224, 224, 224);
            rowContextMenu.ItemRadius = 4;
            rowContextMenu.ItemRadiusStyle = DSkin.Common.RoundStyle.All;
            rowContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            retryMenuItem,
            editMenuItem,
            previewMenuItem});
            rowContextMenu.ItemSplitter = System.Drawing.Color.Transparent;
            rowContextMenu.Name = StringTable.Get(1503808742);
            rowContextMenu.RadiusStyle = DSkin.Common.RoundStyle.All;
            rowContextMenu.Size = new System.Drawing.Size(125, 70);
            rowContextMenu.SkinAllColor = true;
            rowContextMenu.TitleAnamorphosis = false;
            rowContextMenu.TitleColor = System.Drawing.Color.WhiteSmoke;
            rowContextMenu.TitleRadius = 4;
            rowContextMenu.TitleRadiusStyle = DSkin.Common.RoundStyle.All;
            // 
            // retryMenuItem
            // 
            retryMenuItem.Name = StringTable.Get(1503808715);
            retryMenuItem.Size = new System.Drawing.Size(124, 22);
            retryMenuItem.Text = StringTable.Get(1503808828);
            retryMenuItem.Click += new System.EventHandler(RetryMenuItem_Click);
            // 
            // editMenuItem
            // 
            editMenuItem.Name = StringTable.Get(1503808779);
            editMenuItem.Size = new System.Drawing.Size(124, 22);
            editMenuItem.Text = StringTable.Get(1503808892);
            editMenuItem.Click += new System.EventHandler(EditMenuItem_Click);
            // 
            // previewMenuItem
            // 
            previewMenuItem.Name = StringTable.Get(1503808843);
            previewMenuItem.Size = new System.Drawing.Size(124, 22);
            previewMenuItem.Text = StringTable.Get(1503808956);
            previewMenuItem.Click += new System.EventHandler(PreviewMenuItem_Click);
            // 
            // OcrBatchForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(722, 583);
            Controls.Add(OpenFolderButton);
            Controls.Add(ClearButton);
            Controls.Add(RunButton);
            Controls.Add(StartButton);
            Controls.Add(LoadFilesButton);
            Controls.Add(fileGrid);
            Controls.Add(statusLabel);
            Controls.Add(countLabel);
            Controls.Add(optionsGroupBox);
            Controls.Add(pathGroupBox);
            Name = StringTable.Get(1503808907);
            Padding = new System.Windows.Forms.Padding(1);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = StringTable.Get(1503808922);
            Load += new System.EventHandler(OcrBatchForm_Load);
            Controls.SetChildIndex(ContentPanel, 0);
            Controls.SetChildIndex(pathGroupBox, 0);
            Controls.SetChildIndex(optionsGroupBox, 0);
            Controls.SetChildIndex(countLabel, 0);
            Controls.SetChildIndex(statusLabel, 0);
            Controls.SetChildIndex(fileGrid, 0);
            Controls.SetChildIndex(LoadFilesButton, 0);
            Controls.SetChildIndex(StartButton, 0);
            Controls.SetChildIndex(RunButton, 0);
            Controls.SetChildIndex(ClearButton, 0);
            Controls.SetChildIndex(OpenFolderButton, 0);
            ((System.ComponentModel.ISupportInitialize)(MinimizeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MaximizeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(CloseButton)).EndInit();
            TitleBar.ResumeLayout(false);
            ContentPanel.ResumeLayout(false);
            pathGroupBox.ResumeLayout(false);
            pathGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(fileGrid)).EndInit();
            optionsGroupBox.ResumeLayout(false);
            optionsGroupBox.PerformLayout();
            rowContextMenu.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Holds one image file's display values between the folder scan and the grid fill. The
        /// get/set pairs do no checking, and the grid keeps its own copy of the values once rows
        /// are added.
        /// </summary>
        public sealed class FileItem
        {
            /// <summary>
            /// The 1-based position assigned after sorting.
            /// </summary>
            private int index;
            private string fileName;
            /// <summary>
            /// Goes into the column ProcessRow later overwrites with elapsed time.
            /// </summary>
            private string status;
            /// <summary>
            /// Goes into the column ProcessRow uses as the row's run state.
            /// </summary>
            private string progress;
            /// <summary>
            /// Goes into the save column, which SaveRowResult later overwrites.
            /// </summary>
            private string time;
            /// <summary>
            /// The full path from Directory.GetFiles; it ends up in the hidden path column.
            /// </summary>
            private string path;

            public int GetIndex()
            {
                return index;
            }

            /// <summary>
            /// Stored as given, with no range check; the loading loop passes 1, 2, 3 and so on in
            /// sorted order.
            /// </summary>
            public void SetIndex(int value)
            {
                index = value;
            }

            public string GetFileName()
            {
                return fileName;
            }

            /// <summary>
            /// Only the name with its extension; the sort compares these values.
            /// </summary>
            public void SetFileName(string value)
            {
                fileName = value;
            }

            public string GetStatus()
            {
                return status;
            }

            public void SetStatus(string value)
            {
                status = value;
            }

            public string GetProgress()
            {
                return progress;
            }

            public void SetProgress(string value)
            {
                progress = value;
            }

            public string GetTime()
            {
                return time;
            }

            public void SetTime(string value)
            {
                time = value;
            }

            public string GetPath()
            {
                return path;
            }

            /// <summary>
            /// The full path that ProcessRow, the exports, and the edit and preview items later
            /// read back from the grid.
            /// </summary>
            public void SetPath(string value)
            {
                path = value;
            }
        }
    }
}
