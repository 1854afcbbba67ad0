/*
 * Shows a small topmost window that downloads SourceUrl into TargetPath and reports progress on a
 * painted bar. On Load it fills the info label with FileName and the server-reported size. It then
 * starts zUpdateWork on a task, which streams the response to disk, sends progress to the UI
 * thread through Invoke, and finally invokes zCheckEnd. The cancelled, downloading and failed
 * flags are the state shared between the worker and the UI thread. SourceUrl, TargetPath and
 * FileName must be set before the form is shown, because Load reads them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// 下载更新
/// </summary>
public sealed class DownloadForm : DraggableForm
{
    /// <summary>
    ///下载地址
    /// </summary>
    public string SourceUrl;

    /// <summary>
    /// 文件路径
    /// </summary>
    public string TargetPath;

    /// <summary>
    /// Shown in the info label at Load only; the file is written to TargetPath, not to this name.
    /// </summary>
    public string FileName;

    private Label zTitleLabel;

    private Label zVersionSource;

    private PaintedProgressBar zUpdateProgress;

    private Label zHintLabel;

    private DSkin.Controls.ControlHost zControlHost;

    private Panel zTitlePanel;

    /// <summary>
    /// 发送拖动窗体消息指令
    /// </summary>
    /// <param name="hwnd"></param>
    /// <param name="wmsg"></param>
    /// <param name="wparam"></param>
    /// <param name="lparam"></param>
    /// <returns></returns>
    [DllImport("user32.dll", EntryPoint = "SendMessageA")]
    private static extern int SendMessage(int hwnd, int wmsg, int wparam,
        int lparam);

    /// <summary>
    /// 取消鼠标捕获
    /// </summary>
    /// <returns></returns>
    [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    private static extern int ReleaseCapture();

    /// <summary>
    /// 是否已取消下载
    /// </summary>
    private bool cancelled = false;

    /// <summary>
    /// Set by the worker once the download starts; zCancelBtn_Click uses it to choose between
    /// cancelling and closing.
    /// </summary>
    private bool downloading = false;

    /// <summary>
    /// 是否下载失败
    /// </summary>
    private bool failed = false;

    private IContainer components = null;

    public DownloadForm()
    {
        InitializeComponent();
        // 设置字体
        Font = new Font(StringTable.ays(1503818032), 10);
        AutoScaleMode = AutoScaleMode.Font;
        // Scales the position and size of each direct child, then of the form itself, through
        // DpiHelper; controls nested inside zControlHost are not visited by this loop.
        foreach (Control c in Controls)
        {
            c.Top = DpiHelper.ScaleByDpi(c.Top);
            c.Left = DpiHelper.ScaleByDpi(c.Left);
            c.Size = new Size(DpiHelper.ScaleByDpi(c.Width), DpiHelper.ScaleByDpi(c.Height));
        }

        Top = DpiHelper.ScaleByDpi(Top);
        Left = DpiHelper.ScaleByDpi(Left);
        Size = new Size(DpiHelper.ScaleByDpi(Width), DpiHelper.ScaleByDpi(Height));
    }

    /// <summary>
    /// 点击取消按钮
    /// </summary>
    private void zCancelBtn_Click(object sender, EventArgs e)
    {
        // While a download runs, this only raises the flag: DownloadFile sees it between chunks
        // and returns, then zCheckEnd deletes the cached path and closes the form.
        if (downloading)
        {
            // 取消下载
            cancelled = true;
        }
        else
        {
            Close();
        }
    }

    private void zUpdateInfo_Click()
    {
        // Runs the download off the UI thread so the form stays responsive; the result comes back
        // through Invoke in zUpdateWork.
        Task.Factory.StartNew(zUpdateWork);
    }

    /// <summary>
    /// 删除文件或文件夹
    /// </summary>
    /// <param name="path">待删除的文件路径</param>
    public void DeletePath(string path)
    {
        // The path is treated as a directory only when its attributes equal Directory exactly;
        // otherwise it is deleted as a file. A missing path makes GetAttributes throw.
        var attr = File.GetAttributes(path);
        if (attr == FileAttributes.Directory)
        {
            Directory.Delete(path, true);
        }
        else
        {
            File.Delete(path);
        }
    }

    private void zVersionContent_Load(object sender, EventArgs e)
    {
        zUpdateInfo_Click();
    }

    /// <summary>
    /// 拖动窗体
    /// </summary>
    private void zBody_MouseDown(object sender, MouseEventArgs e)
    {
        // If user32 or its entry point cannot be found, the exception is swallowed and the press
        // simply does not drag the window.
        try
        {
            ReleaseCapture();
            SendMessage((int) Handle, 161, 2, 0);
        }
        catch (DllNotFoundException) { }
        catch (EntryPointNotFoundException) { }
    }

    /// <summary>
    /// 获得服务器给出文件大小
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public string GetFileSizeText(string url)
    {
        // Issues a separate request just to read ContentLength. It runs synchronously, so the
        // caller waits on the server; a length of -1 formats as -1 with the first unit.
        using (var webRespons = (HttpWebResponse) WebRequest.Create(url).GetResponse())
        {
            double fileSize = webRespons.ContentLength;
            var serverNetworkFileSize = zFormatFileLength(fileSize);
            return serverNetworkFileSize;
        }
    }

    /// <summary>
    /// 格式化文件大小
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private string zFormatFileLength(double num)
    {
        var unit = new[] { StringTable.ays(1503821769), StringTable.ays(1503821761), StringTable.ays(1503821786), StringTable.ays(1503821779), StringTable.ays(1503813676), StringTable.ays(1503813669) };
        double divisor = 1024;
        var i = 0;

        // Divides by 1024 until the value is below 1024, counting steps as the unit index. For
        // example, 5,242,880 bytes goes to 5120 and then to 5 with i = 2, so the third unit string
        // is appended after Math.Round.
        while (num >= divisor)
        {
            num = num / divisor;
            ++i;
        }
        //这里我们把 以Byte来算的 size 变成它最适合的单位
        var size = Math.Round(num) + unit[i];
        return size;
    }

    /// <summary>
    /// Downloads the requested resource as a file in the local file system.
    /// </summary>
    public void DownloadFile(string url, string path, ProgressBar pb)
    {
        try
        {
            using (var webRespons = (HttpWebResponse) WebRequest.Create(url).GetResponse())
            using (var sr = webRespons.GetResponseStream())
            using (Stream ss = new FileStream(path, FileMode.Create))
            {
                // ContentLength is -1 when the server sends no length; the bar is then dropped so
                // no Maximum or Value is ever set.
                double fileSize = webRespons.ContentLength;
                if (fileSize < 0)
                {
                    pb = null;
                }
                if (pb != null)
                {
                    // 进度条最大值
                    Invoke(new Action(() => { pb.Maximum = (int) fileSize; }));
                }

                long sum = 0; // 记录的进度
                // Reads in 2 KB chunks; a Read returning 0 marks the end of the response.
                var data = new byte[1024 * 2];
                var length = sr.Read(data, 0, data.Length);
                while (length > 0)
                {
                    // Cancellation is checked once per chunk; returning here leaves a partial
                    // file, which the using blocks still close.
                    if (cancelled)
                    {
                        return;
                    }
                    Application.DoEvents();
                    sum += length;
                    ss.Write(data, 0, length);
                    if (pb != null)
                    {
                        // Copies the running total into a local so the lambda captures this
                        // chunk's value.
                        var count = sum;
                        Invoke(new Action(() => 
                        { 
                            // 进度条设置进度
                            pb.Value = (int) count; 
                        }));
                    }
                    length = sr.Read(data, 0, data.Length);
                }
            }
        }
        catch
        {
            // Any exception, whether from the request, the file or Invoke, only sets failed;
            // zCheckEnd then closes the form without a result.
            failed = true;
        }
    }

    /// <summary>
    /// 窗体加载时显示文件信息并开始下载
    /// </summary>
    private void zUpdateInfo_Load(object sender, EventArgs e)
    {
        // The size is fetched synchronously on the UI thread before the download task starts.
        zVersionSource.Text = StringTable.ays(1503813694) + FileName + StringTable.ays(1503813647) + GetFileSizeText(SourceUrl) + StringTable.ays(1503813656);
        zUpdateInfo_Click();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        zUpdateProgress = new PaintedProgressBar();
        zVersionSource = new Label();
        zTitleLabel = new Label();
        zHintLabel = new Label();
        zControlHost = new DSkin.Controls.ControlHost();
        zTitlePanel = new Panel();
        zControlHost.SuspendLayout();
        zTitlePanel.SuspendLayout();
        SuspendLayout();
        // zUpdateProgress
        zUpdateProgress.BackColor = Color.FromArgb(240, 240, 240);
        zUpdateProgress.Cursor = Cursors.Default;
        zUpdateProgress.ForeColor = Color.LightSkyBlue;
        zUpdateProgress.Location = new Point(28, 74);
        zUpdateProgress.Margin = new Padding(2);
        zUpdateProgress.Name = StringTable.ays(1503813648);
        zUpdateProgress.Size = new Size(227, 23);
        zUpdateProgress.TabIndex = 1;
        // zVersionSource
        zVersionSource.AutoSize = true;
        zVersionSource.Font = new Font(StringTable.ays(1503818032), 10F);
        zVersionSource.Location = new Point(24, 40);
        zVersionSource.Name = StringTable.ays(1503813753);
        zVersionSource.Size = new Size(132, 20);
        zVersionSource.TabIndex = 1;
        zVersionSource.Text = StringTable.ays(1503813751);
        // zTitleLabel
        zTitleLabel.AutoSize = true;
        zTitleLabel.Font = new Font(StringTable.ays(1503818032), 10F);
        zTitleLabel.Location = new Point(4, 5);
        zTitleLabel.Name = StringTable.ays(1503813716);
        zTitleLabel.Size = new Size(37, 20);
        zTitleLabel.TabIndex = 0;
        zTitleLabel.Text = StringTable.ays(1503818135);
        // zHintLabel
        zHintLabel.AutoSize = true;
        zHintLabel.BackColor = Color.Transparent;
        zHintLabel.Font = new Font(StringTable.ays(1503818032), 10F);
        zHintLabel.Location = new Point(124, 113);
        zHintLabel.Margin = new Padding(2, 0, 2, 0);
        zHintLabel.Name = StringTable.ays(1503813793);
        zHintLabel.Size = new Size(29, 20);
        zHintLabel.TabIndex = 8;
        zHintLabel.Text = StringTable.ays(1503813813);
        // zControlHost
        zControlHost.BackColor = Color.White;
        zControlHost.Controls.Add(zTitlePanel);
        zControlHost.Controls.Add(zVersionSource);
        zControlHost.Controls.Add(zHintLabel);
        zControlHost.Controls.Add(zUpdateProgress);
        zControlHost.Dock = DockStyle.Fill;
        zControlHost.Location = new Point(4, 4);
        zControlHost.Name = StringTable.ays(1503813774);
        zControlHost.Size = new Size(283, 147);
        zControlHost.TabIndex = 10;
        zControlHost.Text = StringTable.ays(1503813774);
        zControlHost.TransparencyKey = Color.Empty;
        // zTitlePanel
        zTitlePanel.Controls.Add(zTitleLabel);
        zTitlePanel.Dock = DockStyle.Top;
        zTitlePanel.Location = new Point(0, 0);
        zTitlePanel.Name = StringTable.ays(1503813777);
        zTitlePanel.Size = new Size(283, 28);
        zTitlePanel.TabIndex = 9;
        zTitlePanel.MouseDown += zBody_MouseDown;
        // DownloadForm
        AutoScaleDimensions = new SizeF(8F, 19F);
        BackColor = Color.Transparent;
        BackgroundImage = Resources2.GetBitmap08();
        BackgroundImageLayout = ImageLayout.None;
        BorderWidth = 4;
        CaptionHeight = 4;
        ClientSize = new Size(291, 155);
        ControlBox = false;
        Controls.Add(zControlHost);
        DuiBackgroundRender.BorderWidth = 0;
        Font = new Font(StringTable.ays(1503818032), 10F);
        FormBorderStyle = FormBorderStyle.None;
        MoveMode = DSkin.Forms.MoveModes.Whole;
        Name = StringTable.ays(1503813870);
        Padding = new Padding(0);
        ShadowColor = Color.DarkGray;
        ShadowWidth = 10;
        ShowShadow = false;
        SudokuDrawBackImage = true;
        SudokuPartitionWidth = new Padding(4);
        SystemButtonsGap = 5;
        SystemButtonsOffset = new Point(15, 22);
        TopMost = true;
        Load += zUpdateInfo_Load;
        zControlHost.ResumeLayout(false);
        zControlHost.PerformLayout();
        zTitlePanel.ResumeLayout(false);
        zTitlePanel.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// 后台下载
    /// </summary>
    private void zUpdateWork()
    {
        // Set on the worker thread, so a Cancel click that arrives before this line closes the
        // form instead of cancelling.
        downloading = true;
        // DownloadFile catches its own errors, so they reach zCheckEnd through the failed flag
        // rather than as exceptions here.
        DownloadFile(SourceUrl, TargetPath, zUpdateProgress);
        // 下载结束
        Invoke(new Action(zCheckEnd));
    }

    /// <summary>
    /// 下载结束
    /// </summary>
    private void zCheckEnd()
    {
        // 取消
        if (cancelled)
        {
            // 删除缓存文件
            DeletePath(OverlayState.GetDataFolder() + OverlayState.GetMessage());
            // Closing here leaves DialogResult unset, while the success branch sets OK, so a modal
            // caller can tell completion from cancel or failure.
            Close();
        }
        else if (failed)
        {
            // 失败
            Close();
        }
        else
        {
            // 完成
            DialogResult = DialogResult.OK;
        }
    }
}
