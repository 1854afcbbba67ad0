/*
 * Provides image and file helpers that convert between GDI+ bitmaps and WPF bitmaps, read image
 * sizes, and create, clear or delete files and folders. TrimImageBorders and MaskUnchangedRegions
 * walk a list of CaptureSettings from last to first, compare each image with its predecessor, and
 * shrink each one to the bounding box of changed pixels, replacing fully unchanged images with a
 * 1×1 filled PNG. Both need consecutive images of equal size, because the second image is indexed
 * with the first image's width and height. GridForm is a borderless topmost skinned form whose
 * Load handler builds a 3×4 grid of 80-pixel picture cells and sizes the form to fit them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Forms;
using DSkin.Forms;
using Color = System.Windows.Media.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using FontStyle = System.Drawing.FontStyle;

public static class ImageExtensions
{
    /// <summary>
    /// Opens the file and returns its pixel width and height, not DPI-adjusted units, reading them
    /// while the stream is still open inside the using block.
    /// </summary>
    public static System.Windows.Size GetImageSize(this string path)
    {
        using (var sm = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            var br = new BitmapImage();
            br.BeginInit();
            br.CacheOption = BitmapCacheOption.Default;
            br.StreamSource = sm;
            br.EndInit();
            return new System.Windows.Size(br.PixelWidth, br.PixelHeight);
        }
    }
    /// <summary>
    /// Goes through an in-memory PNG. OnLoad makes EndInit decode the whole stream, so the stream
    /// can be disposed afterwards. Freeze makes the result usable from other threads.
    /// </summary>
    public static BitmapImage ToBitmapImage(this System.Drawing.Bitmap bp)
    {
        var newbp = (System.Drawing.Bitmap)bp.Clone();
        using (MemoryStream sm = new MemoryStream())
        {
            newbp.Save(sm, System.Drawing.Imaging.ImageFormat.Png);
            sm.Position = 0;
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.StreamSource = sm;
            bitmapImage.EndInit();
            bitmapImage.Freeze();
            return bitmapImage;
        }
    }

    /// <summary>
    /// Encodes the image as BMP. The GDI+ bitmap read from the stream is then copied into a new
    /// Bitmap, so the returned object does not depend on the stream that the using block disposes.
    /// </summary>
    public static System.Drawing.Bitmap ToDrawingBitmap(this BitmapImage image)
    {
        using (MemoryStream outStream = new MemoryStream())
        {
            BitmapEncoder enc = new BmpBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(image));
            enc.Save(outStream);
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(outStream);
            return new System.Drawing.Bitmap(bitmap);
        }
    }
    /// <summary>
    /// 流转BitmapImage
    /// </summary>
    public static BitmapImage LoadBitmapImage(this Stream sm)
    {
        // Rewinds first, so a stream that was just written can be passed straight in. OnLoad reads
        // everything during EndInit, and the caller keeps ownership of the stream.
        sm.Position = 0;
        BitmapImage bitmapImage = new BitmapImage();
        bitmapImage.BeginInit();
        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
        bitmapImage.StreamSource = sm;
        bitmapImage.EndInit();
        bitmapImage.Freeze();
        return bitmapImage;
    }
    /// <summary>
    /// Sizes the buffer to the full stream length, so the stream must be seekable. It is rewound
    /// afterwards so it can be read again.
    /// </summary>
    public static byte[] ToByteArray(this Stream strm)
    {
        byte[] buffer = new byte[strm.Length];
        strm.Read(buffer, 0, buffer.Length);
        strm.Seek(0, SeekOrigin.Begin);
        return buffer;
    }
    /// <summary>
    /// Copying into a second Bitmap and disposing the one built from the path releases the file
    /// lock that GDI+ keeps on a bitmap loaded from a file, so the file can be overwritten later.
    /// </summary>
    public static System.Drawing.Bitmap LoadBitmap(this string path)
    {
        System.Drawing.Bitmap temp = new System.Drawing.Bitmap(path);
        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(temp);
        temp.Dispose();
        return bmp;
    }
    /// <summary>
    /// 加载BitmapSource
    /// </summary>
    public static BitmapSource LoadBitmapSourceScaled(this string imgPath, int? DecodePixelHeight)
    {
        // FileShare.ReadWrite allows opening a file that another handle is still writing. A null
        // height decodes at full size, which is what both callers in this class pass. A given
        // height scales the width to keep the aspect ratio.
        using (var fs = new FileStream(imgPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            var bi = new BitmapImage();
            bi.BeginInit();
            bi.CacheOption = BitmapCacheOption.OnLoad;

            if (DecodePixelHeight != null)
                bi.DecodePixelHeight = DecodePixelHeight.Value;

            bi.StreamSource = fs;
            bi.EndInit();
            bi.Freeze();
            return bi;
        };
    }
    /// <summary>
    /// 清空文件夹
    /// </summary>
    public static void ClearDirectory(this string path)
    {
        // Deletes the top-level files first, then each subdirectory recursively. Any exception
        // ends the loop silently, so the folder may be left partly cleared.
        try
        {
            if (!Directory.Exists(path)) return;
            DirectoryInfo file = new DirectoryInfo(path);
            foreach (FileInfo f in file.GetFiles())
            {
                f.Delete();
            }
            foreach (DirectoryInfo f in file.GetDirectories())
            {
                f.Delete(true);
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// 创建文件夹
    /// </summary>
    public static void EnsureDirectory(this string path)
    {
        if (!Directory.Exists(path))
            Directory.CreateDirectory(path);
    }
    /// <summary>
    /// 创建文件
    /// </summary>
    public static void EnsureFile(this string path)
    {
        // File.Create returns an open stream. Disposing it at once leaves an empty file that is
        // not locked.
        if (!File.Exists(path))
            File.Create(path).Dispose();
    }
    /// <summary>
    /// 删除文件
    /// </summary>
    public static void DeleteFileIfExists(this string path)
    {
        // Exceptions are rethrown, so callers still see access or IO failures.
        try
        {
            if (File.Exists(path))
                File.Delete(path);
        }
        catch (Exception)
        {
            throw;
        }
    }
    public static Color ToMediaColor(this System.Drawing.Color sourceColor)
    {
        // Copies all four channels, including alpha, one byte each.
        Color targetColor = Color.FromArgb(sourceColor.A, sourceColor.R, sourceColor.G, sourceColor.B);
        return targetColor;
    }
    public static System.Drawing.Color ToDrawingColor(this Color sourceColor)
    {
        System.Drawing.Color targetColor = System.Drawing.Color.FromArgb(sourceColor.A, sourceColor.R, sourceColor.G, sourceColor.B);
        return targetColor;
    }
    /// <summary>
    /// Images count as equal only when their PNG encodings produce the same Base64 text, so the
    /// comparison is on encoded bytes, not pixel by pixel.
    /// </summary>
    public static bool AreBitmapsEqual(System.Drawing.Bitmap pic1, System.Drawing.Bitmap pic2)
    {
        var MS = new MemoryStream();
        pic1.Save(MS, System.Drawing.Imaging.ImageFormat.Png);
        var pic1Str = Convert.ToBase64String(MS.ToArray());
        MS.Position = 0;
        pic2.Save(MS, System.Drawing.Imaging.ImageFormat.Png);
        var pic2Str = Convert.ToBase64String(MS.ToArray());
        if (pic1Str.Equals(pic2Str))
        {
            MS.Dispose();
            return true;
        }
        else
        {
            MS.Dispose();
            return false;
        }
    }
    public static List<CaptureSettings> TrimImageBorders(List<CaptureSettings> Folders)
    {
        // Only the first entry keeps its whole image as the selection. Every later entry is
        // cropped against its predecessor in the loop.
        System.Windows.Size FsSize = Folders[0].GetFileName().GetImageSize();
        Folders[0].SetSelectionRect(new Int32Rect(0, 0, (int)FsSize.Width, (int)FsSize.Height));
        // Runs backwards, so a margin moved onto entry i-1 is carried further down if i-1 also
        // matches i-2. Example: with entries 1 to 3 each identical to the one before, entry 2
        // receives margin3, then entry 1 receives margin2+margin3.
        for (int i = Folders.Count - 1; i > 0; i--)
        {
            var bp1 = Folders[i - 1].GetOutputFolder().LoadBitmap();
            var bp2 = Folders[i].GetOutputFolder().LoadBitmap();
            // Each flag marks a row or column containing at least one differing pixel. The pair of
            // flag arrays later gives the changed bounding box.
            var diffRows = new bool[bp1.Height];
            //判断整行中是否有差异值，有差异值则保存下标
            var diffColumns = new bool[bp1.Width];
            var firstPixels = new BitmapPixelAccessor(bp1);
            var secondPixels = new BitmapPixelAccessor(bp2);
            firstPixels.Lock();
            secondPixels.Lock();
            var imageHeight = bp1.Height;
            int lpq = bp1.Width;
            // The cutoff is 150000 pixels. For example, 400×400 = 160000 runs in parallel. Workers
            // only ever write true into the shared flag arrays, so concurrent writes store the
            // same value.
            var useMuntilThread = lpq * imageHeight > 150000;
            if (useMuntilThread)
                System.Threading.Tasks.Parallel.For(0, lpq, (clor) =>//判断整列中是否有差异值，有差异值则保存下标
                {
                    for (int ri = 0; ri < imageHeight; ri++)
                        if (firstPixels.GetPixel(clor, ri) != secondPixels.GetPixel(clor, ri))
                        {
                            diffColumns[clor] = true;
                            diffRows[ri] = true;
                        }
                });
            else
                for (int ri = 0; ri < lpq; ri++)
                    for (int jk = 0; jk < imageHeight; jk++)
                        if (firstPixels.GetPixel(ri, jk) != secondPixels.GetPixel(ri, jk))
                        {
                            diffColumns[ri] = true;
                            diffRows[jk] = true;
                        }
            firstPixels.Unlock();
            secondPixels.Unlock();
            // When nothing differs, the range falls back to the full width and height, which the
            // identical-image test below relies on.
            var x1 = diffColumns.ToList().FindIndex(a => a == true);//获取图片中间有误差的区域
            var x2 = diffColumns.ToList().FindLastIndex(a => a == true);
            if (x1 == -1)//如果没有找到误差区域
                x1 = 0;
            if (x2 == -1)//如果没有找到误差区域
                x2 = bp1.Width;
            var y1 = diffRows.ToList().FindIndex(a => a == true);//获取图片中间有误差的区域
            var y2 = diffRows.ToList().FindLastIndex(a => a == true);
            if (y2 == -1)//如果没有找到误差区域
                y2 = bp1.Height;
            if (y1 == -1)//如果没有找到误差区域
                y1 = 0;
            if (x2 < x1)
            {
                var xhjh = x2;
                x2 = x1;
                x1 = xhjh;
            }
            if (y2 < y1)
            {
                var gaad = y2;
                y2 = y1;
                y1 = gaad;
            }
            // W holds the row span and H the column span. When differences exist, the largest
            // spans are Height-1 and Width-1, so W+H equals Height+Width only when no pixel
            // differed.
            int W = Math.Abs(y2 - y1);
            int H = Math.Abs(x2 - x1);
            if (W + H == imageHeight + lpq)//整个图片完全一样,直接复制模板数据
            {

                var aaaaaa = Folders[i - 1];//移动高度数据到上一张图片
                // The unchanged frame's margin is added to its predecessor before the frame's
                // selection is emptied, so the total margin is kept.
                aaaaaa.SetMargin(aaaaaa.GetMargin() + Folders[i].GetMargin());
                Folders[i].SetSelectionRect(new Int32Rect(0, 0, 0, 0));

                // A 1×1 image filled with the unchanged-frame color replaces the file of the
                // identical frame.
                var bitmap3 = new System.Drawing.Bitmap(1, 1);
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap3))
                using (var brush = new System.Drawing.SolidBrush(ScrollStitchColors.UnchangedFrameFill))
                    graphics.FillRectangle(brush, 0, 0, bitmap3.Width, bitmap3.Height);
                DrawingExtensions.SaveImage(bitmap3, Folders[i].GetFileName(), System.Drawing.Imaging.ImageFormat.Png);
                bitmap3.Dispose();
                GC.Collect(1);
                continue;
            }
            else
            {
                // Converts from last index to count. For example, differing columns 10 through 19
                // give x2-x1 = 9, raised to a width of 10.
                if (W != imageHeight) W++;
                if (H != lpq) H++;
                // The rectangle is (column, row, width, height). H is passed as the width and W as
                // the height.
                Folders[i].SetSelectionRect(new Int32Rect(x1, y1, H, W));//计算切图坐标
                //在目标图片进行切图
                var Bitmap1new = new System.Drawing.Bitmap(bp2.Clone(new System.Drawing.Rectangle(x1, y1, H, W), bp2.PixelFormat));
                bp2.Dispose();
                bp1.Dispose();
                Bitmap1new.Save(Folders[i].GetFileName());
                GC.Collect(1);
                continue;

            }
        }
        return Folders;
    }
    public static List<CaptureSettings> MaskUnchangedRegions(List<CaptureSettings> Folders, Color cl)
    {
        for (int i = Folders.Count - 1; i > 0; i--)
        {
            var bp1 = Folders[i - 1].GetOutputFolder().LoadBitmapSourceScaled(null);
            var bp2 = Folders[i].GetOutputFolder().LoadBitmapSourceScaled(null);

            var bp1Bits = new PixelBuffer(bp1);
            var bp2Bits = new PixelBuffer(bp2);

            bp1Bits.Load();
            bp2Bits.Load();

            // bp1Pixies flags rows and bp2Pixies flags columns that contain a changed pixel.
            var bp1Pixies = new bool[bp1.PixelHeight];//有差异的行
            var bp2Pixies = new bool[bp1.PixelWidth];//有差异的列
            var height = bp1.PixelHeight;
            var width = bp1.PixelWidth;
            // Bytes per pixel. Only the first three bytes are compared, and the writes below treat
            // them as B, G, R, with alpha as a fourth byte when present.
            var ptwr = bp1Bits.GetBitsPerPixel() / 8;
            var useMuntilThread = width * height > 150000;
            if (useMuntilThread)
                System.Threading.Tasks.Parallel.For(0, bp1Bits.GetPixelData().Length / ptwr, (pi) =>
                {
                    // Each pi is handled by exactly one worker, so the byte writes never overlap
                    // between workers.
                    var rend = pi * ptwr;
                    if (bp1Bits.GetPixelData()[rend] != bp2Bits.GetPixelData()[rend]||
                    bp1Bits.GetPixelData()[rend + 1] != bp2Bits.GetPixelData()[rend + 1] ||
                    bp1Bits.GetPixelData()[rend + 2] != bp2Bits.GetPixelData()[rend + 2])
                    {
                        // Here x is the row and y the column. The math treats the data as rows of
                        // exactly width pixels with no padding. For example, with width 100 and 4
                        // bytes per pixel, offset 1240 is pixel 310, which is row 3, column 10.
                        var x = rend / ptwr / bp1Bits.GetWidth();
                        var y = rend / ptwr - x * bp1Bits.GetWidth();
                        bp2Pixies[y] = true;
                        bp1Pixies[x] = true;
                        return;
                    }
                    // An unchanged pixel is overwritten in the second image's buffer with the mask
                    // color, so the cropped output shows unchanged areas in that color.
                    bp2Bits.GetPixelData()[rend] = cl.B;
                    bp2Bits.GetPixelData()[rend + 1] = cl.G;
                    bp2Bits.GetPixelData()[rend + 2] = cl.R; 
                    if (ptwr == 4)
                        bp2Bits.GetPixelData()[rend + 3] = cl.A; 
                });
            else
            for (int rend = 0; rend < bp1Bits.GetPixelData().Length; rend += ptwr)//判断整列中是否有没差异的像素，没有差异的则为模板，并切图
            {
                            if (bp1Bits.GetPixelData()[rend] != bp2Bits.GetPixelData()[rend] ||
                            bp1Bits.GetPixelData()[rend+1] != bp2Bits.GetPixelData()[rend+1] ||
                            bp1Bits.GetPixelData()[rend+2] != bp2Bits.GetPixelData()[rend+2])
                    {
                        var x = rend / ptwr / bp1Bits.GetWidth();
                        var y = rend / ptwr - x * bp1Bits.GetWidth();
                        bp2Pixies[y] = true;
                        bp1Pixies[x] = true;
                    }
                    else
                    {
                        bp2Bits.GetPixelData()[rend] = cl.B;
                        bp2Bits.GetPixelData()[rend+1] = cl.G;
                        bp2Bits.GetPixelData()[rend+2] = cl.R;
                        if (ptwr == 4)
                            bp2Bits.GetPixelData()[rend+3] = cl.A;
                    }
            }
            // Only the first buffer is released here, because the second one is still needed for
            // CopyRegion below.
            bp1Bits.Release();
            //计算切图坐标
            var Leftindex = bp2Pixies.ToList().FindIndex(a => a == true);
            var rightindex = bp2Pixies.ToList().FindLastIndex(a => a == true);
            if (Leftindex == -1)//如果没有找到误差区域
                Leftindex = 0;
            if (rightindex == -1)//如果没有找到误差区域
                rightindex = bp1.PixelWidth;

            var inctop = bp1Pixies.ToList().FindIndex(a => a == true);
            var incbottom = bp1Pixies.ToList().FindLastIndex(a => a == true);
            if (incbottom == -1)//如果没有找到误差区域
                incbottom = bp1.PixelHeight;
            if (inctop == -1)//如果没有找到误差区域
                inctop = 0;
            if (rightindex < Leftindex)
            {
                var xhjh = rightindex;
                rightindex = Leftindex;
                Leftindex = xhjh;
            }
            if (incbottom < inctop)
            {
                var gaad = incbottom;
                incbottom = inctop;
                inctop = gaad;
            }
            int W = Math.Abs(incbottom - inctop);
            int H = Math.Abs(rightindex - Leftindex);
            // The sum equals the full dimensions only when no pixel differed. Unlike
            // TrimImageBorders, this branch leaves the margins and selection untouched.
            if (W + H == height + width)//整个图片完全一样,直接复制模板数据
            {

                var bitmap3 = new System.Drawing.Bitmap(1, 1);
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap3))
                using (var brush = new System.Drawing.SolidBrush(cl.ToDrawingColor()))
                    graphics.FillRectangle(brush, 0, 0, bitmap3.Width, bitmap3.Height);
                DrawingExtensions.SaveImage(bitmap3, Folders[i].GetFileName(), System.Drawing.Imaging.ImageFormat.Png);
                bitmap3.Dispose();
                GC.Collect(1);
            }
            else
            {
                // The same last-index-to-count conversion as in TrimImageBorders. H is the width
                // and W is the height of the region.
                if (W != height) W++;
                if (H != width) H++;
                Folders[i].SetSelectionRect(new Int32Rect(Leftindex, inctop,H ,W));//计算切图坐标
                // FileMode.Create overwrites the existing file with the masked, cropped PNG taken
                // from the second buffer.
                var fn = new FileStream(Folders[i].GetFileName(), FileMode.Create);
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bp2Bits.CopyRegion(new Int32Rect(Leftindex, inctop, H, W))));
                encoder.Save(fn);
                fn.Dispose();
                bp1 = null;
                bp2 = null;
                GC.Collect(1);
                continue;
            }
        }
        return Folders;
    }
}
public sealed class GridForm : DSkinForm
{
    /// <summary>
    /// The spacing around and between cells is already passed through ScaleByDpi at construction.
    /// </summary>
    private int margin = DpiHelper.ScaleByDpi(8);
    private System.ComponentModel.IContainer components = null;
	public GridForm()
	{
		this.InitializeComponent();
	}
	/// <summary>
	/// Positions and the 80×80 size go through ScaleByDpi, so the caller passes unscaled
	/// coordinates. Row and Column are stored on the cell as given.
	/// </summary>
	private GridPictureBox CreateCell(Point point, int row, int column)
	{
		GridPictureBox dUIImageControl = new GridPictureBox();
		dUIImageControl.AutoSize = false;
		dUIImageControl.BackColor = System.Drawing.Color.Silver;
		dUIImageControl.Font = new Font("微软雅黑", 9f, FontStyle.Regular);
		dUIImageControl.Location = new Point(DpiHelper.ScaleByDpi(point.X), DpiHelper.ScaleByDpi(point.Y));
		dUIImageControl.Size = new Size(DpiHelper.ScaleByDpi(80), DpiHelper.ScaleByDpi(80));
		dUIImageControl.SizeMode = PictureBoxSizeMode.Normal;
		dUIImageControl.Row = row;
		dUIImageControl.Column = column;
		return dUIImageControl;
	}
	private void GridForm_Load(object sender, EventArgs e)
	{
		// The outer index i is the vertical position and j is the horizontal one, giving 3 rows of
		// 4 cells. With a margin of 8, cell j=3 gets x = 8 + 84×3 = 260 before CreateCell scales
		// it. CreateCell receives j as its row argument and i as its column argument.
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				int num = this.margin + (80 + this.margin / 2) * i;
				int num2 = this.margin + (80 + this.margin / 2) * j;
				Point point = new Point(num2, num);
				GridPictureBox dUIImageControl = this.CreateCell(point, j, i);
				base.DUIControls.Add(dUIImageControl);
			}
		}
		// The last cell added is the bottom-right one, so its right and bottom edges plus the
		// margin set the form size.
		base.Width = base.DUIControls[base.DUIControls.Count - 1].Left + base.DUIControls[base.DUIControls.Count - 1].Width + this.margin;
		base.Height = base.DUIControls[base.DUIControls.Count - 1].Top + base.DUIControls[base.DUIControls.Count - 1].Height + this.margin;
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Configures a borderless, non-resizable, topmost skinned form with no control box or icon. It
	/// wires Load to GridForm_Load, which builds the grid and overrides the initial client size.
	/// </summary>
	private void InitializeComponent()
	{
		base.SuspendLayout();
		base.AutoScaleDimensions = new SizeF(8f, 19f);
		base.AutoScaleMode = AutoScaleMode.Font;
		this.AutoValidate = AutoValidate.Disable;
		this.BackgroundImage = Resources2.GetBitmap08();
		base.BorderWidth = 4;
		base.CanResize = false;
		base.CaptionColor = System.Drawing.Color.DimGray;
		base.CaptionFont = new Font("微软雅黑", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
		base.CaptionHeight = 4;
		base.CaptionOffset = new Point(10, 10);
		base.CaptionShowMode = DSkin.TextShowModes.None;
		base.CaptionTextRender = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
		base.ClientSize = new Size(409, 303);
		base.ControlBox = false;
		base.DoubleClickMaximized = false;
		base.DrawIcon = false;
		base.EnableAnimation = false;
		this.Font = new Font("微软雅黑", 10f);
		this.ForeColor = System.Drawing.Color.FromArgb(130, 130, 130);
		base.FormBorderStyle = FormBorderStyle.None;
		base.IconRectangle = new System.Drawing.Rectangle(0, 0, 5, 5);
		base.Margin = new Padding(3, 4, 3, 4);
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		this.MinimumSize = new Size(30, 30);
		base.Name = StringTable.ays(1503800517);
		base.Padding = new Padding(2, 4, 2, 4);
		base.ShadowColor = System.Drawing.Color.Silver;
		base.ShadowWidth = 3;
		base.ShowIcon = false;
		base.SizeGripStyle = SizeGripStyle.Hide;
		base.SudokuDrawBackImage = true;
		base.SudokuPartitionWidth = new Padding(10);
		base.SystemButtonsGap = 5;
		base.SystemButtonsOffset = new Point(15, 22);
		this.Text = StringTable.ays(1503806732);
		base.TopMost = true;
		this.Load += new EventHandler(this.GridForm_Load);
		base.ResumeLayout(false);
	}
}
