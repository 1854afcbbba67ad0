/*
 * Shows a captured image in a borderless, topmost window that keeps the image's aspect ratio while
 * resized, zooms with the mouse wheel, moves with a left-button drag and offers a context menu to
 * save, view, rotate, pin and recognise text. Recognition runs on its own thread through
 * ScanContext, which stores the resulting text blocks on the form and has OnScanFinished run
 * through the main form's Invoke; meanwhile a timer repaints a four-step progress bar.
 * OnPicturePaint draws the blocks either as red outlines or, in select mode, as fitted white text
 * over a dark veil, and a single click copies the text of the block under the pointer. Load wires
 * the timers and menu handlers, and Shown records the original size, aspect ratio and minimum size
 * that the zoom and sizing code depend on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using Clipboard = System.Windows.Clipboard;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Timer = System.Timers.Timer;

public sealed partial class CapturePreviewForm : DSkinForm {
	/// <summary>
	/// Pointer position inside the picture box when a single left click starts a drag; the window
	/// is moved by the pointer's offset from this point.
	/// </summary>
	private Point dragStart;
	private bool isDragging;
	private System.Timers.Timer animationTimer;
	private System.Timers.Timer successTimer;
	/// <summary>
	/// The fields from here down to originalSize that no shown method reads do not affect the
	/// form's behaviour.
	/// </summary>
	private int selectedIndex = -1;
	private Button button;
	/// <summary>
	/// Height divided by width, set in OnFormShown; sizing multiplies a width by it or divides a
	/// height by it to keep the image's proportions.
	/// </summary>
	private double aspectRatio = -1.0;
	/// <summary>
	/// Width in client pixels of the band along each edge that the hit-test code treats as a resize
	/// border.
	/// </summary>
	private int resizeBorder = 6;

	/// <summary>
	/// Border under the pointer, written by the hit-test branch of WndProc and read by the sizing
	/// branch; a corner hit does not update it, so the last edge hit stays in effect.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private HitArea hitArea;
	/// <summary>
	/// Recognised text blocks, in image coordinates; null before a scan, after Clear and after a
	/// rotation, and every consumer checks for null first.
	/// </summary>
	private List<TextBlock> textBlocks = null;
	/// <summary>
	/// Static, so it is shared by all preview windows; OnScanFinished resets it to false.
	/// </summary>
	public static bool IsProcessing;
	private Thread scanThread;
	/// <summary>
	/// Which of the four progress segments is highlighted, cycled 1 to 4 by OnAnimationTick.
	/// </summary>
	private int animationStep = 1;
	/// <summary>
	/// Window size when first shown; every zoom factor multiplies this, not the current size.
	/// </summary>
	private Size originalSize;
	/// <summary>
	/// Current wheel zoom factor, reset to 1.0 by Ctrl plus wheel and capped at a little over 10 on
	/// the way up.
	/// </summary>
	private double zoom = 1.0;
	/// <summary>
	/// Minimum width and height, both -1 until OnFormShown computes them from the DPI-scaled 40 and
	/// the aspect ratio.
	/// </summary>
	private int minWidth = -1;
	private int minHeight = -1;
	public bool IsSelectMode = false;
	public bool IsScanning = false;
	private Bitmap overlayBitmap;
	private Bitmap canvasBitmap;
	/// <summary>
	/// Area and cell size used by DrawCheckerboard when it paints a two-colour grid into
	/// canvasBitmap.
	/// </summary>
	private int checkerLeft;
	private int checkerTop;
	private int checkerWidth;
	private int checkerHeight;
	private int cellSize;
	private Color lightCellColor = Color.FromArgb(255, 255, 255);
	private Color darkCellColor = Color.FromArgb(220, 220, 220);

	public bool ShowSuccess = false;

	/// <summary>
	/// Form location captured on mouse down, compared by IsNearMouseDown on mouse up.
	/// </summary>
	private Point mouseDownLocation = new Point();

	private Point mouseMoveLocation = new Point();

	[DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
	public static extern int SetClassLong(IntPtr p0, int p1, int p2);

	[DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
	public static extern int GetClassLong(IntPtr p0, int p1);

	/// <summary>
	/// Fills CursorPosition with the pointer position in screen coordinates; the hit-test code
	/// converts it with PointToClient.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "GetCursorPos")]
	public static extern bool GetCursorPos(out CapturePreviewForm.CursorPosition p0);

	public DSkinContextMenuStrip SourceMenuStrip;

	private Image sourceImage;
	private ToolStripMenuItem closeMenuItem;
	private ToolStripMenuItem previewMenuItem;
	private IContainer components = null;
	private DSkinContextMenuStrip contextMenu;
	private SaveFileDialog saveFileDialog;
	private ToolStripMenuItem saveAsMenuItem;
	private ToolStripMenuItem fixMenuItem;
	private ToolStripMenuItem topMostMenuItem;
	private ToolStripMenuItem recognizeMenuItem;
	private DuiPictureBox pictureBox;
	private ToolStripMenuItem clearMenuItem;
	private ToolStripMenuItem selectTextMenuItem;
	private ToolStripMenuItem imageViewerMenuItem;
	private ToolStripSeparator firstSeparator;
	private ToolStripSeparator secondSeparator;
	private ToolStripMenuItem rotateMenuItem;

	/// <summary>
	/// Opens the preview centred on the primary screen at the image's own pixel size.
	/// </summary>
	public CapturePreviewForm(Image l) {
		InitializeComponent();
		BackColor = Color.FromArgb(1, Color.Black);
		sourceImage = l;
		pictureBox.Image = l;
		SubscribePictureEvents();
		// The window is sized to the image, so the picture box, which fills the form, starts at a
		// scale of 1.
		Size m = new Size(l.Size.Width, l.Size.Height);
		ApplyWindowSize(m);
		Left = (Screen.PrimaryScreen.Bounds.Width - Width) / 2;
		Top = (Screen.PrimaryScreen.Bounds.Height - Height) / 2;
		// 截图界面鼠标样式
		Cursor = Cursors.Arrow;
		MouseWheel += OnMouseWheelZoom;
	}

	/// <summary>
	/// Opens the preview with its top-left corner at m; when p is true the pin item starts labelled
	/// "Fixed", though the shadow stays on until OnFixClick runs.
	/// </summary>
	public CapturePreviewForm(Image l, Point m, bool p = false) {
		// These centring lines are overwritten by the Location assignment below.
		Left = (Screen.PrimaryScreen.Bounds.Width - Width) / 2;
		Top = (Screen.PrimaryScreen.Bounds.Height - Height) / 2;
		InitializeComponent();
		BackColor = Color.FromArgb(1, Color.Black);
		AutoScaleMode = AutoScaleMode.None;
		StartPosition = FormStartPosition.Manual;
		FormBorderStyle = FormBorderStyle.None;
		sourceImage = l;
		pictureBox.Image = l;
		SubscribePictureEvents();
		Location = new Point(m.X, m.Y);
		Size r = new Size(l.Size.Width, l.Size.Height);
		ApplyWindowSize(r);
		// 截图界面鼠标样式
		Cursor = Cursors.Arrow;
		MouseWheel += OnMouseWheelZoom;
		if (p) {
			// 固定截图
			fixMenuItem.Text = "Fixed";
		}
	}

	/// <summary>
	/// The drag handlers are attached here in addition to the click handlers the designer attaches,
	/// so both sets run for each mouse event on the picture box.
	/// </summary>
	public void SubscribePictureEvents() {
		pictureBox.MouseDown += OnPictureDragStart;
		pictureBox.MouseMove += OnPictureDragMove;
		pictureBox.MouseUp += OnPictureDragEnd;
	}

	/// <summary>
	/// Reads the window value at index -16, clears one bit and sets the top bit, writes it back,
	/// then moves and resizes the window to l while keeping its position; a missing native library
	/// or entry point is swallowed, leaving the size unchanged.
	/// </summary>
	public void ApplyWindowSize(Size l) {
		int m = NativeWindowMethods.GetWindowLong(base.Handle, -16);
		m &= -262145;
		m |= int.MinValue;
		try {
			NativeWindowMethods.SetWindowLong(base.Handle, -16, m);
			NativeWindowMethods.MoveWindow(base.Handle, base.Left, base.Top, l.Width, l.Height, true);
		}
		catch (DllNotFoundException) { }
		catch (EntryPointNotFoundException) { }
	}

	/// <summary>
	/// Same style rewrite as ApplyWindowSize, but reapplies the current bounds instead of a new
	/// size.
	/// </summary>
	private void RefreshWindowStyle() {
		int l = NativeWindowMethods.GetWindowLong(base.Handle, -16);
		l &= -262145;
		l |= int.MinValue;
		try {
			NativeWindowMethods.SetWindowLong(base.Handle, -16, l);
			NativeWindowMethods.MoveWindow(base.Handle, base.Left, base.Top, base.Width, base.Height, true);
		}
		catch (DllNotFoundException) { }
		catch (EntryPointNotFoundException) { }
	}

	/// <summary>
	/// Escape during a scan aborts the recognition thread and runs the end-of-scan reset, which
	/// reports a timeout when no blocks were stored; otherwise Escape closes the preview.
	/// </summary>
	protected override void OnKeyDown(KeyEventArgs l) {
		switch (l.KeyData) {
			case Keys.Escape:
				if (IsScanning) {
					if (scanThread != null)
						scanThread.Abort();
					EndScan();
				} else {
					Close();
				}

				break;
		}
	}

	public double ToDouble(int l) {
		double m = Convert.ToDouble(l);
		return m;
	}

	private void SetHitArea(CapturePreviewForm.HitArea l) {
		this.hitArea = l;
	}

	private CapturePreviewForm.HitArea GetHitArea() {
		return this.hitArea;
	}

	/// <summary>
	/// The base handler runs first so that any message left unhandled below keeps the default
	/// result.
	/// </summary>
	protected override void WndProc(ref Message l) {
		base.WndProc(ref l);
		switch (l.Msg) {
			// Pointer within resizeBorder of an edge (but not a corner) gets the matching HitArea
			// code as the result, so the window resizes from that edge; left corners re-run the
			// default handling and right corners keep the default result.
			case 132:
				CapturePreviewForm.CursorPosition cursor;
				GetCursorPos(out cursor);
				Point point = new Point(cursor.X, cursor.Y);
				point = PointToClient(point);
				// Example with resizeBorder 6 and a 400-wide client area: x 3 is the left band, x
				// 396 the right band, and x 200 falls through to the top and bottom tests.
				if (point.X <= resizeBorder) {
					if (point.Y <= resizeBorder) {
						base.WndProc(ref l);
					} else if (point.Y >= ClientSize.Height - resizeBorder) {
						base.WndProc(ref l);
					} else {
						SetHitArea(CapturePreviewForm.HitArea.Left);
						l.Result = (IntPtr)(int)GetHitArea();
					}
				} else if (point.X >= ClientSize.Width - resizeBorder) {
					if (point.Y <= resizeBorder) {
						break;
					}

					if (point.Y >= ClientSize.Height - resizeBorder) {
						break;
					}

					SetHitArea(CapturePreviewForm.HitArea.Right);
					l.Result = (IntPtr)(int)GetHitArea();
				} else if (point.Y <= resizeBorder) {
					SetHitArea(CapturePreviewForm.HitArea.Top);
					l.Result = (IntPtr)(int)GetHitArea();
				} else if (point.Y >= ClientSize.Height - resizeBorder) {
					SetHitArea(CapturePreviewForm.HitArea.Bottom);
					l.Result = (IntPtr)(int)GetHitArea();
				}

				break;
			// LParam points at the proposed window rectangle; it is read, adjusted and written
			// back, so the window takes the edited bounds.
			case 532: {
				CapturePreviewForm.WindowRect res = (CapturePreviewForm.WindowRect)Marshal.PtrToStructure(l.LParam, typeof(CapturePreviewForm.WindowRect));
				int width = res.Right - res.Left;
				int num = res.Bottom - res.Top;
				// A proposal narrower or shorter than the minimum is replaced by the current
				// bounds, so the window stops shrinking instead of going below the limit.
				if (width < minWidth) {
					width = minWidth;
					res.Left = Left;
					res.Right = Right;
					res.Top = Top;
					res.Bottom = Bottom;
				}

				if (num < minHeight) {
					num = minHeight;
					res.Left = Left;
					res.Right = Right;
					res.Top = Top;
					res.Bottom = Bottom;
				}

				// num2 is the height matching the proposed width, num3 the width matching the
				// proposed height; with a ratio of 0.5, a width of 300 gives a height of 150 and a
				// height of 100 gives a width of 200.
				int num2 = Convert.ToInt32((double)width * aspectRatio);
				int num3 = Convert.ToInt32((double)num / aspectRatio);
				// Side drags keep the width and derive the bottom edge; top and bottom drags keep
				// the height and derive the right edge.
				switch (GetHitArea()) {
					case CapturePreviewForm.HitArea.Top:
						res.Right = res.Left + num3;
						break;
					case CapturePreviewForm.HitArea.Left:
						res.Bottom = res.Top + num2;
						break;
					case CapturePreviewForm.HitArea.Right:
						res.Bottom = res.Top + num2;
						break;
					case CapturePreviewForm.HitArea.Bottom:
						res.Right = res.Left + num3;
						break;
				}

				Marshal.StructureToPtr(res, l.LParam, true);
				break;
			}
		}
	}

	/// <summary>
	/// The pin-on-top item is labelled with the action it will take, based on the current TopMost
	/// state.
	/// </summary>
	private void OnContextMenuOpening(object l, CancelEventArgs m) {
		if (TopMost) {
			// 取消置顶
			topMostMenuItem.Text = "Cancel Top";
		} else {
			// 置顶
			topMostMenuItem.Text = "Top";
		}
	}

	private void OnTopMostClick(object l, EventArgs m) {
		TopMost = !TopMost;
	}
	
	/// <summary>
	/// 关闭
	/// </summary>
	private void OnCloseClick(object l, EventArgs m) {
		GC.Collect();
		Close();
	}

	private void OnPreviewClick(object l, EventArgs m) {
		OpenInViewer(this.sourceImage);
	}
	
	/// <summary>
	/// 另存为
	/// </summary>
	private void SaveImageAs(Image l) {
		// The timestamp pattern yyyyMMdd HH-mm-ss loses its space in the loop below, giving
		// yyyyMMddHH-mm-ss as the default file name; the loop starts from null, which string
		// concatenation treats as empty.
		string text = System.DateTime.Now.ToString("yyyyMMdd HH-mm-ss");
		string text2 = null;
		foreach (char c in text) {
			if (c != '/' && c != ':' && c != ' ') {
				text2 += c.ToString();
			}
		}

		saveFileDialog.Filter = "PNG (*.png)|*.png|JPEG (*.jpeg)|*.jpeg|BMP (*.bmp)|*.bmp|Gif (*.gif)|*.gif";
		saveFileDialog.Title = "Save Picture";
		// The default name is placed under the folder returned by OverlayState.GetCaption().
		saveFileDialog.FileName = OverlayState.GetCaption() + "\\" + text2;
		saveFileDialog.FilterIndex = 0;
		WindowHelper.SetTopMost(this);
		// The format follows the chosen file's extension, compared case-sensitively: .jpeg, .bmp
		// and .gif map to their formats, anything else including .jpg is written as PNG, and a
		// name with no extension is not saved.
		if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
			string extension = System.IO.Path.GetExtension(saveFileDialog.FileName);
			ImageFormat imageFormat = ImageFormat.Png;
			if (extension != string.Empty) {
				if (extension == ".jpeg") {
					imageFormat = ImageFormat.Jpeg;
				} else if (extension == ".bmp") {
					imageFormat = ImageFormat.Bmp;
				} else if (extension == ".png") {
					imageFormat = ImageFormat.Png;
				} else if (extension == ".gif") {
					imageFormat = ImageFormat.Gif;
				} else {
					imageFormat = ImageFormat.Png;
				}

				DrawingExtensions.SaveImage(l, saveFileDialog.FileName, imageFormat);
			}
		}
	}

	private void OnSaveAsClick(object l, EventArgs m) {
		this.SaveImageAs(this.pictureBox.Image);
	}

	private void OnFormDoubleClick(object l, MouseEventArgs m) {
		GC.Collect();
		Close();
	}


	/// <summary>
	/// Round-trips the image through a PNG in memory; OnLoad caching makes the decoder read the
	/// whole stream during EndInit, so disposing the stream afterwards is allowed.
	/// </summary>
	public BitmapSource ToBitmapSource(System.Drawing.Image l) {
		MemoryStream memoryStream = new MemoryStream();
		BitmapSource result;
		try {
			l.Save(memoryStream, ImageFormat.Png);
			memoryStream.Position = 0L;
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.StreamSource = memoryStream;
			bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
			bitmapImage.EndInit();
			result = bitmapImage;
		} finally {
			memoryStream.Dispose();
		}

		return result;
	}

	/// <summary>
	/// Same PNG round-trip as ToBitmapSource, plus Freeze, which makes the result read-only and
	/// usable from threads other than the one that created it.
	/// </summary>
	public BitmapImage ToBitmapImage(Bitmap l) {
		MemoryStream memoryStream = new MemoryStream();
		BitmapImage result;
		try {
			l.Save(memoryStream, ImageFormat.Png);
			memoryStream.Position = 0L;
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
			bitmapImage.StreamSource = memoryStream;
			bitmapImage.EndInit();
			bitmapImage.Freeze();
			result = bitmapImage;
		} finally {
			memoryStream.Dispose();
		}

		return result;
	}

	public void CopyToClipboard(BitmapSource l) {
		Clipboard.SetImage(l);
	}

	private void CopyImageToClipboard(System.Drawing.Image l) {
		// The image is first copied into a new Bitmap, then handed to the WPF clipboard through
		// the Clipboard alias.
		BitmapSource bitmapSource = ToBitmapImage(new Bitmap(l));
		this.CopyToClipboard(bitmapSource);
	}

	private void OpenInViewer(System.Drawing.Image l) {
		ImageViewer.ShowImage(l, true);
	}

	/// <summary>
	/// The ScanContext carries the form and the loaded configuration to the worker thread; the
	/// animation timer is started before the thread so the progress bar shows at once, and it must
	/// already exist, which OnFormLoad ensures.
	/// </summary>
	public void StartScan() {
		CapturePreviewForm.ScanContext context = new CapturePreviewForm.ScanContext();
		context.ownerForm = this;
		IsScanning = true;
		animationTimer.Start();
		context.ocrEngine = UserDataStore.LoadOrCreateConfig();
		scanThread = new Thread(new ThreadStart(context.Run));
		scanThread.Start();
	}
	
	/// <summary>
	/// Runs OnScanFinished synchronously on the main form's thread, so the scan thread waits until
	/// the UI reset has finished.
	/// </summary>
	private void EndScan() {
		SharedState.GetMainForm().Invoke(new ThreadStart(OnScanFinished));
	}

	private void OnFormLoad(object l, EventArgs m) {
		// System.Timers timers raise Elapsed on a thread-pool thread, not on the UI thread.
		this.animationTimer = new System.Timers.Timer();
		this.animationTimer.Interval = 120.0;
		this.animationTimer.Elapsed += this.OnAnimationTick;
		this.successTimer = new System.Timers.Timer();
		this.successTimer.Interval = 500.0;
		this.successTimer.Elapsed += OnSuccessTimerElapsed;
		this.ForeColor = SharedState.AccentColor;
		this.saveFileDialog = new SaveFileDialog();
		this.saveAsMenuItem.Click += this.OnSaveAsClick;
		this.topMostMenuItem.Click += this.OnTopMostClick;
		this.previewMenuItem.Click += this.OnPreviewClick;
		this.closeMenuItem.Click += this.OnCloseClick;
		// The recognise and image-viewer items also carry designer-wired handlers with empty
		// bodies, so these are the handlers that do the work.
		this.recognizeMenuItem.Click += OnRecognizeClick;
		this.imageViewerMenuItem.Click += OnImageViewerClick;
		this.selectTextMenuItem.Click += OnSelectTextClick;
		this.fixMenuItem.Click += OnFixClick;
		MouseDoubleClick += OnFormDoubleClick;
		((ToolStripDropDown)this.contextMenu).Opening += OnContextMenuOpening;
	}

	/// <summary>
	/// Scales originalSize by l and applies it, clamped to the minimum size; for 400x300 and l =
	/// 1.2 the window becomes 480x360.
	/// </summary>
	private void ApplyZoom(double l) {
		int num = Convert.ToInt32((double)this.originalSize.Width * l);
		int num2 = Convert.ToInt32((double)this.originalSize.Height * l);
		// A window left or above the virtual screen is moved back onto it and this call returns
		// without resizing; the next wheel step resizes it.
		if (base.Left < SystemInformation.VirtualScreen.Left) {
			base.Left = SystemInformation.VirtualScreen.Left;
			return;
		}

		if (base.Top < SystemInformation.VirtualScreen.Top) {
			base.Top = SystemInformation.VirtualScreen.Top;
			return;
		}

		if (num <= this.minWidth) {
			num = this.minWidth;
		}

		if (num2 <= this.minHeight) {
			num2 = this.minHeight;
		}

		ApplyWindowSize(new Size(num, num2));
	}

	/// <summary>
	/// Ctrl plus wheel restores the original size; otherwise each notch changes the factor by 0.1.
	/// </summary>
	private void OnMouseWheelZoom(object l, MouseEventArgs m) {
		if (ModifierKeys == Keys.Control) {
			this.zoom = 1.0;
			this.ApplyZoom(this.zoom);
			return;
		}

		// Shrinking applies the current factor first and lowers it afterwards, so from 1.0 the
		// first notch applies 1.0 and leaves the factor at 0.9; nothing happens once the current
		// size is no larger than the minimum on either axis.
		if (m.Delta < 0) {
			int num = Convert.ToInt32((double)this.originalSize.Width * this.zoom);
			int num2 = Convert.ToInt32((double)this.originalSize.Height * this.zoom);
			if (num > this.minWidth && num2 > this.minHeight) {
				this.ApplyZoom(this.zoom);
				this.zoom -= 0.1;
				return;
			}
		} else if (m.Delta > 0 && this.zoom <= 10.0) {
			this.zoom += 0.1;
			this.ApplyZoom(this.zoom);
		}
	}

	/// <summary>
	/// Runs once when first shown; everything computed here is the basis for zooming and for the
	/// sizing limits in WndProc.
	/// </summary>
	private void OnFormShown(object l, EventArgs m) {
		this.originalSize = base.Size;
		OverlayState.GetHandles().Add(base.Handle);
		// Example: a 200x100 window gives a ratio of 0.5, a minimum width of the DPI-scaled 40 and
		// a minimum height of half that.
		this.aspectRatio = this.ToDouble(base.Height) / this.ToDouble(base.Width);
		this.minWidth = DpiHelper.ScaleByDpi(40);
		this.minHeight = Convert.ToInt32((double)this.minWidth * this.aspectRatio);
		// An image narrower than the minimum width keeps its own size as the minimum, so it can
		// never be shrunk below what it started at.
		if (this.minWidth > this.originalSize.Width) {
			this.minWidth = this.originalSize.Width;
			this.minHeight = this.originalSize.Height;
		}
	}

	/// <summary>
	/// Undoes the handle registration from OnFormShown and removes the base64 PNG of the currently
	/// shown image from ScreenCatcher.EncodedImages.
	/// </summary>
	private void OnFormClosed(object l, FormClosedEventArgs m) {
		OverlayState.GetHandles().Remove(base.Handle);
		ScreenCatcher.EncodedImages.Remove(ScreenCatcher.EncodeToBase64Png(pictureBox.Image));
	}

	private void OnFormSizeChanged(object l, EventArgs m) {
	}

	/// <summary>
	/// 获取当前光标所在的图像块
	/// </summary>
	public TextBlock FindBlockUnderPointer(Point l) {
		CapturePreviewForm.PointHitFilter c = new CapturePreviewForm.PointHitFilter();
		c.hitPoint = l;
		int height = pictureBox.Image.Height;
		c.scaleY = (double)this.pictureBox.Size.Height / (double)height;
		TextBlock result = this.textBlocks.FirstOrDefault(new Func<TextBlock, bool>(c.Matches));
		return result;
	}

	/// <summary>
	/// 获取当前光标所在的图像块
	/// </summary>
	public TextBlock FindBlockUnderLocation(Point l) {
		CapturePreviewForm.LocationFilter c = new CapturePreviewForm.LocationFilter();
		c.targetPoint = l;
		TextBlock result = this.textBlocks.FirstOrDefault(new Func<TextBlock, bool>(c.Matches));
		return result;
	}

	/// <summary>
	/// Fills the checker area with square cells of min(width/30, height/30) pixels, alternating
	/// colours by the parity of column plus row index, then draws overlayBitmap on top at the
	/// origin.
	/// </summary>
	private void DrawCheckerboard() {
		Graphics graphics = Graphics.FromImage(this.canvasBitmap);
		try {
			// Both sides must exceed 25 pixels; for a 300x240 area the cells are 8 pixels, while a
			// side between 26 and 29 gives a cell size of 0 and returns before the overlay is
			// drawn.
			if (this.checkerWidth > 25 && this.checkerHeight > 25) {
				this.cellSize = Math.Min(this.checkerWidth / 30, this.checkerHeight / 30);
				if (this.cellSize <= 0) {
					return;
				}

				for (int i = this.checkerLeft; i < this.checkerLeft + this.checkerWidth; i += this.cellSize) {
					for (int j = this.checkerTop; j < this.checkerTop + this.checkerHeight; j += this.cellSize) {
						Brush brush2;
						if ((i / this.cellSize + j / this.cellSize & 1) == 0) {
							Brush brush = new SolidBrush(this.lightCellColor);
							brush2 = brush;
						} else {
							Brush brush = new SolidBrush(this.darkCellColor);
							brush2 = brush;
						}

						Rectangle rect = new Rectangle(i, j, this.cellSize, this.cellSize);
						// The last cell in a row or column is trimmed so the grid never spills
						// past the area's right or bottom edge.
						if (rect.Right > this.checkerLeft + this.checkerWidth) {
							int num3 = rect.Right - (this.checkerLeft + this.checkerWidth);
							rect.Width -= num3;
						}

						if (rect.Bottom > this.checkerTop + this.checkerHeight) {
							int num3 = rect.Bottom - (this.checkerTop + this.checkerHeight);
							rect.Height -= num3;
						}

						graphics.FillRectangle(brush2, rect);
					}
				}
			}

			graphics.DrawImage(this.overlayBitmap, 0, 0);
		} finally {
			if (graphics != null) {
				((IDisposable)graphics).Dispose();
			}
		}
	}

	private void OnPicturePaint(object l, PaintEventArgs m) {
		// Factor from image pixels to shown pixels, based on heights only since the picture box
		// stretches the image at the same ratio.
		double num = (double)this.pictureBox.Size.Height / (double)this.pictureBox.Image.Height;
		Graphics canvas = m.Graphics;
		Pen pen = new Pen(Color.Red, 1f);
		try {
			// A 180-alpha black veil darkens the image while selecting or scanning, so white text
			// and the progress bar stand out.
			if (this.IsSelectMode || this.IsScanning) {
				SolidBrush solidBrush = new SolidBrush(Color.FromArgb(180, 0, 0, 0));
				try {
					m.Graphics.FillRectangle(solidBrush, 0, 0, this.pictureBox.Size.Width, this.pictureBox.Size.Height);
				} finally {
					((IDisposable)solidBrush).Dispose();
				}
			}

			canvas.SmoothingMode = SmoothingMode.HighSpeed;
			if (this.textBlocks != null) {
				int j = 0;
				while (j < this.textBlocks.Count) {
					TextBlock block = this.textBlocks[j];
					Rectangle rectangle = LayoutMath.Scale(block.GetBounds(), block, num);
					if (this.IsSelectMode) {
						// With several blocks, the text width limit is the distance to the form's
						// right edge, unless the next block starts on the same line (image Y
						// within 5 pixels), in which case it is the scaled gap to that block's
						// left edge, taken as an absolute value when the next block lies to the
						// left.
						if (this.textBlocks.Count > 1) {
							int width = base.Width - rectangle.X;
							if (j < this.textBlocks.Count - 1 && Math.Abs(this.textBlocks[j + 1].GetLeftTop().Y - block.GetLeftTop().Y) < 5) {
								int result;
								if ((result = LayoutMath.Scale(this.textBlocks[j + 1].GetLeftTop().X, block, num) - rectangle.X) > 0) {
									width = result;
								} else {
									width = Math.Abs(LayoutMath.Scale(this.textBlocks[j + 1].GetLeftTop().X, block, num) - LayoutMath.Scale(this.textBlocks[j].GetLeftTop().X, block, num));
								}
							}

							// Drawing errors for a single block are swallowed so the remaining
							// blocks still paint.
							try {
								if (!ShellExtensions.IsNullOrBlank(block.GetText())) {
									// The drawn text bounds are passed to SetDrawnBounds.
									// FindBlockUnderLocation later tests clicks in select mode
									// against them.
									this.DrawFittedText(canvas, rectangle, block.GetText(), width, Color.White, "Microsoft YaHei", out rectangle);
									this.textBlocks[j].SetDrawnBounds(rectangle);
								}
							} catch {
							}
						} else if (!ShellExtensions.IsNullOrBlank(block.GetText())) {
							int width2 = base.Width - rectangle.X;
							this.DrawFittedText(canvas, rectangle, block.GetText(), width2, Color.White, "Microsoft YaHei", out rectangle);
							this.textBlocks[j].SetDrawnBounds(rectangle);
						}
					} else {
						// Outside select mode each block is shown only as a 1-pixel red outline.
						canvas.DrawRectangle(pen, rectangle);
					}

					j++;
				}
			}
		} finally {
			((IDisposable)pen).Dispose();
		}

		// Progress bar: a white box of 20 units plus 4 pixels by 25, centred on the form, holding
		// four segments 4 units wide at offsets 1, 6, 11 and 16 units; the segment at
		// animationStep uses ForeColor and the rest are grey. At a unit of 5 the box is 104 pixels
		// wide.
		if (this.IsScanning) {
			SolidBrush solidBrush2 = new SolidBrush(Color.White);
			try {
				Pen pen2 = new Pen(Color.Silver);
				try {
					SolidBrush solidBrush3 = new SolidBrush(this.ForeColor);
					try {
						SolidBrush solidBrush4 = new SolidBrush(Color.FromArgb(200, 200, 200));
						try {
							Graphics graphics = m.Graphics;
							int num2 = DpiHelper.ScaleByDpi(5);
							int num3 = DpiHelper.ScaleByDpi(25);
							int num4 = DpiHelper.ScaleByDpi(105);
							Point point = new Point(base.Width / 2 - num4 / 2, base.Height / 2 - num3 / 2);
							graphics.FillRectangle(solidBrush2,
								new Rectangle(point.X, point.Y, num2 * 20 + DpiHelper.ScaleByDpi(4), num3));
							graphics.DrawRectangle(pen2,
								new Rectangle(point.X, point.Y, num2 * 20 + DpiHelper.ScaleByDpi(4), num3));
							if (this.animationStep == 1) {
								graphics.FillRectangle(solidBrush3,
									new Rectangle(point.X + num2, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 6, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 11, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 16, point.Y + num2, num2 * 4, num3 - num2 * 2));
							} else if (this.animationStep == 2) {
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush3,
									new Rectangle(point.X + num2 * 6, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 11, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 16, point.Y + num2, num2 * 4, num3 - num2 * 2));
							} else if (this.animationStep == 3) {
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 6, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush3,
									new Rectangle(point.X + num2 * 11, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 16, point.Y + num2, num2 * 4, num3 - num2 * 2));
							} else if (this.animationStep == 4) {
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 6, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush4,
									new Rectangle(point.X + num2 * 11, point.Y + num2, num2 * 4, num3 - num2 * 2));
								graphics.FillRectangle(solidBrush3,
									new Rectangle(point.X + num2 * 16, point.Y + num2, num2 * 4, num3 - num2 * 2));
							}
						} finally {
							((IDisposable)solidBrush4).Dispose();
						}
					} finally {
						((IDisposable)solidBrush3).Dispose();
					}
				} finally {
					((IDisposable)pen2).Dispose();
				}
			} finally {
				((IDisposable)solidBrush2).Dispose();
			}
		}

		// While ShowSuccess is set, a green 120x30 banner reading "Fixed" is drawn centred on the
		// form.
		if (this.GetShowSuccess()) {
			SolidBrush solidBrush5 = new SolidBrush(Color.White);
			try {
				SolidBrush solidBrush6 = new SolidBrush(Color.FromArgb(67, 167, 71));
				try {
					Graphics graphics2 = m.Graphics;
					int num5 = DpiHelper.ScaleByDpi(30);
					int num6 = DpiHelper.ScaleByDpi(120);
					Point point2 = new Point(base.Width / 2 - num6 / 2, base.Height / 2 - num5 / 2);
					Rectangle rectangle2 = new Rectangle(point2.X, point2.Y, num6, num5);
					graphics2.FillRectangle(solidBrush6, rectangle2);
					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					graphics2.DrawString("Fixed", this.Font, solidBrush5, rectangle2, stringFormat);
				} finally {
					((IDisposable)solidBrush6).Dispose();
				}
			} finally {
				((IDisposable)solidBrush5).Dispose();
			}
		}
	}
	
	/// <summary>
	/// Repaints immediately so the success banner appears or disappears with the flag change.
	/// </summary>
	public void SetShowSuccess(bool l) {
		this.ShowSuccess = l;
		Invalidate();
	}

	public bool GetShowSuccess() {
		bool result = this.ShowSuccess;
		return result;
	}
	
	public void DrawFittedText(Graphics l, Rectangle m, string p, int r, Color x, string y, out Rectangle @as) {
		float num = (float)m.X;
		float num2 = (float)m.Y;
		float num3 = (float)m.Y + (float)m.Height;
		float num4 = num3 - num2;
		float num5 = num4;
		Font font = new Font(y, num5, GraphicsUnit.Pixel);
		SizeF sizeF = l.MeasureString(p, font);
		// The size starts at m's height and moves in 0.1-pixel steps; the growing loop stops on
		// the first size whose measured height reaches the target, so it can end slightly taller
		// than m.
		if (sizeF.Height > num4) {
			while (sizeF.Height > num4) {
				num5 -= 0.1f;
				font = new Font(y, num5, GraphicsUnit.Pixel);
				sizeF = l.MeasureString(p, font);
			}
		} else if (sizeF.Height < num4) {
			while (sizeF.Height < num4) {
				num5 += 0.1f;
				font = new Font(y, num5, GraphicsUnit.Pixel);
				sizeF = l.MeasureString(p, font);
			}
		}

		// At a zoom of 1 or more the size is raised to at least 14 pixels so small blocks stay
		// readable; the width limit below can still shrink it again.
		if (this.zoom >= 1.0 && num5 < 14f) {
			num5 = 14f;
			font = new Font(y, num5, GraphicsUnit.Pixel);
			sizeF = l.MeasureString(p, font);
		}

		if (sizeF.Width > r) {
			while (sizeF.Width > r) {
				num5 -= 0.1f;
				font = new Font(y, num5, GraphicsUnit.Pixel);
				sizeF = l.MeasureString(p, font);
			}
		}

		SolidBrush solidBrush = new SolidBrush(x);
		try {
			l.DrawString(p, font, solidBrush, num, num2);
		} finally {
			((IDisposable)solidBrush).Dispose();
		}

		@as = new Rectangle(Convert.ToInt32(num), Convert.ToInt32(num2), Convert.ToInt32(sizeF.Width),
			Convert.ToInt32(sizeF.Height));
	}

	/// <summary>
	/// Scales the font so the text width matches m's width, shrinking or growing in 0.1-pixel steps
	/// from m's height, then centres the text in m on both axes.
	/// </summary>
	public static void DrawCenteredText(Graphics l, Rectangle m, string p, Color r, string x) {
		float num = (float)m.X;
		float num2 = (float)m.Y;
		float num3 = (float)m.X + (float)m.Width;
		float num4 = (float)m.Y + (float)m.Height;
		float num5 = num3 - num;
		float num6 = num4 - num2;
		float num7 = num6;
		Font font = new Font(x, num7, GraphicsUnit.Pixel);
		SizeF sizeF = l.MeasureString(p, font);
		if (sizeF.Width > num5) {
			while (sizeF.Width > num5) {
				num7 -= 0.1f;
				font = new Font(x, num7, GraphicsUnit.Pixel);
				sizeF = l.MeasureString(p, font);
			}
		} else if (sizeF.Width < num5) {
			while (sizeF.Width < num5) {
				num7 += 0.1f;
				font = new Font(x, num7, GraphicsUnit.Pixel);
				sizeF = l.MeasureString(p, font);
			}
		}

		num += (num5 - sizeF.Width) / 2f;
		num2 += (num6 - sizeF.Height) / 2f;
		SolidBrush solidBrush = new SolidBrush(r);
		try {
			l.DrawString(p, font, solidBrush, num, num2);
		} finally {
			((IDisposable)solidBrush).Dispose();
		}
	}
	
	/// <summary>
	/// Select mode matches clicks against the drawn text bounds and copies the block's text.
	/// Outline mode matches scaled image positions and copies it too.
	/// </summary>
	private void OnPictureMouseUp(object l, DuiMouseEventArgs m) {
		// Only a single left click copies text, and only when blocks exist; the form must not have
		// moved far from where it was at mouse down.
		if (m.Button == MouseButtons.Left && m.Clicks == 1) {
			if (this.textBlocks != null) {
				if (this.IsSelectMode) {
					TextBlock block = this.FindBlockUnderLocation(m.Location);
					if (block != null && IsNearMouseDown(base.Location)) {
						// 添加文本到系统剪切板
						ShellExtensions.InvokeOnUiAction(block.GetText());
						ShellExtensions.RunOnUiThread("copy success");
					}
				} else {
					TextBlock block2 = this.FindBlockUnderPointer(m.Location);
					if (block2 != null && IsNearMouseDown(base.Location)) {
						// 添加文本到系统剪切板
						ShellExtensions.InvokeOnUiAction(block2.GetText());
						ShellExtensions.RunOnUiThread("copy success");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 比较当前位置与点击区域的的位置是否在误差范围内
	/// </summary>
	private bool IsNearMouseDown(Point l) {
		int num = Math.Abs(this.mouseDownLocation.X - l.X);
		int num2 = Math.Abs(this.mouseDownLocation.Y - l.Y);
		bool result = num < 10 || num2 < 10;
		bool result2;
		if (result) {
			result2 = true;
		} else {
			result2 = false;
		}

		return result2;
	}

	private void OnPictureMouseDown(object l, DuiMouseEventArgs m) {
		// Records the form's location, not the pointer's, for the comparison in IsNearMouseDown.
		mouseDownLocation = base.Location;
	}

	private void OnPictureMouseMove(object l, DuiMouseEventArgs m) {
	}

	private void OnClearClick(object l, EventArgs m) {
		// Dropping the blocks hides outlines and text on the next repaint and makes clicks copy
		// nothing.
		this.textBlocks = null;
		this.pictureBox.Invalidate();
	}

	private void OnFormMouseMove(object l, MouseEventArgs m) {
		mouseMoveLocation = m.Location;
	}

	private void OnImageViewerMenuItemClick(object l, EventArgs m) {
	}

	private void OnRecognizeMenuItemClick(object l, EventArgs m) {
	}

	/// <summary>
	/// 菜单关闭后的事件
	/// </summary>
	private void OnContextMenuClosed(object l, ToolStripDropDownClosedEventArgs m) {
		TopMost = !TopMost;
		TopMost = !TopMost;
	}

	private void OnMenuOpening(object l, System.ComponentModel.CancelEventArgs m) {
	}

	private void OnFormMouseDown(object l, System.Windows.Forms.MouseEventArgs m) {
		// Only the field is replaced; the form's ContextMenuStrip property keeps the menu assigned
		// in InitializeComponent.
		this.contextMenu = this.SourceMenuStrip;
	}
	
	/// <summary>
	/// Rotates the given image in place and returns the same instance, or null when rotation
	/// throws.
	/// </summary>
	public static Image RotateImageNinety(Image l) {
		try {
			l.RotateFlip(RotateFlipType.Rotate90FlipNone);
			return l;
		} catch {
			return null;
		}
	}

	/// <summary>
	/// Rotates the image a quarter turn clockwise and swaps the window's width and height around
	/// its centre; recognised blocks are dropped because their coordinates belong to the unrotated
	/// image.
	/// </summary>
	private void RotateImage() {
		float num = (float)base.Width / 2f;
		float num2 = (float)base.Height / 2f;
		Point center = new Point((int)num, (int)num2);
		this.textBlocks = null;
		this.pictureBox.Invalidate();
		if (this.sourceImage == null) {
			this.sourceImage = this.pictureBox.Image;
		}
		
		// sourceImage is rotated in place; when it is the same object the picture box shows, the
		// reassignment at the end makes the box pick up the change.
		this.sourceImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
		int height = base.Height;
		int width = base.Width;
		float num3 = (float)height / 2f;
		float num4 = (float)width / 2f;
		Point point = new Point((int)num3, (int)num4);
		// Example: a 400x200 window at (100, 100) has its centre at (300, 200); it becomes 200x400
		// at (200, 0), keeping the same centre.
		int num5 = center.X - point.X;
		int num6 = center.Y - point.Y;
		base.Left += num5;
		base.Top += num6;
		base.Size = new Size(height, width);
		this.pictureBox.Image = this.sourceImage;
	}

	/// <summary>
	/// 单击翻转按钮
	/// </summary>
	private void OnRotateClick(object l, EventArgs m) {
		RotateImage();
	}

	/// <summary>
	/// Disposes the designer container; other fields such as the timers and bitmaps are not
	/// released here.
	/// </summary>
	protected override void Dispose(bool l) {
		if (l && components != null) {
			components.Dispose();
		}

		base.Dispose(l);
	}

	/// <summary>
	/// Designer layout: the picture box fills the form and stretches the image, the context menu
	/// lists the actions in display order, and the form starts borderless, topmost, hidden from the
	/// taskbar and with a shadow.
	/// </summary>
	private void InitializeComponent() {
		this.pictureBox = new DuiPictureBox();
		this.contextMenu = new DSkinContextMenuStrip();
		this.closeMenuItem = new ToolStripMenuItem();
		this.previewMenuItem = new ToolStripMenuItem();
		this.saveAsMenuItem = new ToolStripMenuItem();
		this.firstSeparator = new ToolStripSeparator();
		this.fixMenuItem = new ToolStripMenuItem();
		this.topMostMenuItem = new ToolStripMenuItem();
		this.secondSeparator = new ToolStripSeparator();
		this.rotateMenuItem = new ToolStripMenuItem();
		this.recognizeMenuItem = new ToolStripMenuItem();
		this.selectTextMenuItem = new ToolStripMenuItem();
		this.imageViewerMenuItem = new ToolStripMenuItem();
		this.clearMenuItem = new ToolStripMenuItem();
		this.contextMenu.SuspendLayout();
		this.SuspendLayout();
		// 
		// pictureBox
		// 
		this.pictureBox.AutoSize = false;
		this.pictureBox.DesignModeCanMove = false;
		this.pictureBox.DesignModeCanResize = false;
		this.pictureBox.Dock = DockStyle.Fill;
		this.pictureBox.Font = new Font(StringTable.ays(1503817999), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
		this.pictureBox.Images = new Image[1];
		this.pictureBox.Location = new Point(0, 0);
		this.pictureBox.Name = StringTable.ays(1503814565);
		this.pictureBox.Size = new Size(495, 299);
		this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
		this.pictureBox.SudokuDrawBackImage = true;
		this.pictureBox.MouseMove += this.OnPictureMouseMove;
		this.pictureBox.MouseDown += this.OnPictureMouseDown;
		this.pictureBox.MouseUp += this.OnPictureMouseUp;
		this.pictureBox.Paint += this.OnPicturePaint;
		// 
		// contextMenu
		// 
		this.contextMenu.AllowDrop = true;
		this.contextMenu.Arrow = Color.Black;
		this.contextMenu.Back = Color.White;
		this.contextMenu.BackRadius = 4;
		this.contextMenu.Base = Color.FromArgb(224, 224, 224);
		this.contextMenu.CheckedImage = null;
		this.contextMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
		this.contextMenu.Fore = Color.Black;
		this.contextMenu.HoverFore = Color.Black;
		this.contextMenu.ItemAnamorphosis = false;
		this.contextMenu.ItemBorder = Color.Silver;
		this.contextMenu.ItemBorderShow = true;
		this.contextMenu.ItemHover = Color.Transparent;
		this.contextMenu.ItemPressed = Color.FromArgb(224, 224, 224);
		this.contextMenu.ItemRadius = 4;
		this.contextMenu.ItemRadiusStyle = RoundStyle.None;
		this.contextMenu.Items.AddRange(new ToolStripItem[] {
			this.closeMenuItem,
			this.previewMenuItem,
			this.saveAsMenuItem,
			this.firstSeparator,
			this.fixMenuItem,
			this.topMostMenuItem,
			this.secondSeparator,
			this.rotateMenuItem,
			this.recognizeMenuItem,
			this.selectTextMenuItem,
			this.imageViewerMenuItem,
			this.clearMenuItem});
		this.contextMenu.ItemSplitter = Color.Silver;
		this.contextMenu.Name = StringTable.ays(1503814286);
		this.contextMenu.RadiusStyle = RoundStyle.All;
		this.contextMenu.Size = new Size(125, 236);
		this.contextMenu.SkinAllColor = true;
		this.contextMenu.TitleAnamorphosis = false;
		this.contextMenu.TitleColor = Color.WhiteSmoke;
		this.contextMenu.TitleRadius = 4;
		this.contextMenu.TitleRadiusStyle = RoundStyle.All;
		this.contextMenu.Closed += this.OnContextMenuClosed;
		this.contextMenu.Opening += this.OnMenuOpening;
		// 
		// closeMenuItem
		// 
		this.closeMenuItem.Name = StringTable.ays(1503814302);
		this.closeMenuItem.Size = new Size(124, 22);
		this.closeMenuItem.Text = StringTable.ays(1503820118);
		// 
		// previewMenuItem
		// 
		this.previewMenuItem.Name = StringTable.ays(1503817169);
		this.previewMenuItem.Size = new Size(124, 22);
		this.previewMenuItem.Text = StringTable.ays(1503820260);
		// 
		// saveAsMenuItem
		// 
		this.saveAsMenuItem.Name = StringTable.ays(1503817248);
		this.saveAsMenuItem.Size = new Size(124, 22);
		this.saveAsMenuItem.Text = StringTable.ays(1503815024);
		// 
		// firstSeparator
		// 
		this.firstSeparator.BackColor = SystemColors.ActiveCaptionText;
		this.firstSeparator.ForeColor = SystemColors.ActiveCaption;
		this.firstSeparator.Name = StringTable.ays(1503814979);
		this.firstSeparator.Size = new Size(121, 6);
		// 
		// fixMenuItem
		// 
		this.fixMenuItem.Name = StringTable.ays(1503817279);
		this.fixMenuItem.Size = new Size(124, 22);
		this.fixMenuItem.Text = "Cancel Fixed";
		// 
		// topMostMenuItem
		// 
		this.topMostMenuItem.Name = StringTable.ays(1503814502);
		this.topMostMenuItem.Size = new Size(124, 22);
		this.topMostMenuItem.Text = "Top";
		// 
		// secondSeparator
		// 
		this.secondSeparator.Name = StringTable.ays(1503817230);
		this.secondSeparator.Size = new Size(121, 6);
		// 
		// rotateMenuItem
		// 
		this.rotateMenuItem.Name = StringTable.ays(1503817320);
		this.rotateMenuItem.Size = new Size(124, 22);
		this.rotateMenuItem.Text = StringTable.ays(1503817285);
		this.rotateMenuItem.Click += this.OnRotateClick;
		// 
		// recognizeMenuItem
		// 
		this.recognizeMenuItem.Name = StringTable.ays(1503817296);
		this.recognizeMenuItem.Size = new Size(124, 22);
		this.recognizeMenuItem.Text = StringTable.ays(1503817390);
		this.recognizeMenuItem.Click += this.OnRecognizeMenuItemClick;
		// 
		// selectTextMenuItem
		// 
		this.selectTextMenuItem.Name = StringTable.ays(1503817401);
		this.selectTextMenuItem.Size = new Size(124, 22);
		this.selectTextMenuItem.Text = StringTable.ays(1503817356);
		// 
		// imageViewerMenuItem
		// 
		this.imageViewerMenuItem.Name = StringTable.ays(1503817351);
		this.imageViewerMenuItem.Size = new Size(124, 22);
		this.imageViewerMenuItem.Text = StringTable.ays(1503819540);
		this.imageViewerMenuItem.Click += this.OnImageViewerMenuItemClick;
		// 
		// clearMenuItem
		// 
		this.clearMenuItem.Name = StringTable.ays(1503817416);
		this.clearMenuItem.Size = new Size(124, 22);
		this.clearMenuItem.Text = StringTable.ays(1503817529);
		this.clearMenuItem.Click += this.OnClearClick;
		// 
		// CapturePreviewForm
		// 
		this.AllowDrop = false;
		this.AnimationType = AnimationTypes.ThreeDTurn;
		this.AutoValidate = AutoValidate.Disable;
		this.BackColor = Color.Transparent;
		this.BackgroundImageLayout = ImageLayout.None;
		this.BorderWidth = 0;
		this.CanResize = false;
		this.ClientSize = new Size(495, 299);
		this.ContextMenuStrip = this.contextMenu;
		this.ControlBox = false;
		this.DrawIcon = false;
		this.DuiBackgroundRender.BorderColor = Color.Transparent;
		this.DuiBackgroundRender.BorderWidth = 0;
		this.DUIControls.Add(this.pictureBox);
		this.EnableAnimation = false;
		this.Font = new Font("Microsoft YaHei", 10F);
		this.FormBorderStyle = FormBorderStyle.None;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MoveMode = MoveModes.None;
		this.Name = StringTable.ays(1503817524);
		this.Padding = new Padding(0);
		this.RoundStyle = RoundStyle.None;
		this.ShadowColor = Color.DarkGray;
		this.ShadowWidth = 6;
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.ShowShadow = true;
		this.ShowSystemButtons = false;
		this.SizeGripStyle = SizeGripStyle.Hide;
		this.StartPosition = FormStartPosition.Manual;
		this.SudokuPartitionWidth = new Padding(0);
		this.SystemButtonsGap = 5;
		this.SystemButtonsOffset = new Point(15, 22);
		this.Text = string.Empty;
		this.TopMost = true;
		this.FormClosed += this.OnFormClosed;
		this.Load += this.OnFormLoad;
		this.Shown += this.OnFormShown;
		this.SizeChanged += this.OnFormSizeChanged;
		this.MouseDown += this.OnFormMouseDown;
		this.MouseMove += this.OnFormMouseMove;
		this.contextMenu.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	
	private void OnPictureDragStart(object l, DuiMouseEventArgs m) {
		// A single left click starts a drag; a left button press with any other click count closes
		// the window.
		if (m.Button == MouseButtons.Left && m.Clicks == 1) {
			if (m.Button == MouseButtons.Left) {
				dragStart = new Point(m.X, m.Y);
				isDragging = true;
			}
		} else {
			if (m.Button == MouseButtons.Left) {
				Close();
			}
		}
	}

	/// <summary>
	/// Moves the form by the pointer's offset from dragStart, so the grabbed point stays under the
	/// pointer; a guard compares MousePosition with dragStart and needs a difference of more than 2
	/// pixels on both axes.
	/// </summary>
	private void OnPictureDragMove(object l, DuiMouseEventArgs m) {
		if (m.Button == MouseButtons.Left) {
			if (isDragging) {
				bool flag;
				Point mousePosition = MousePosition;
				flag = Math.Abs(mousePosition.X - dragStart.X) > 2 && Math.Abs(mousePosition.Y - dragStart.Y) > 2;
				if (flag) {
					Point location = base.Location;
					int x = location.X + m.X - dragStart.X;
					location = base.Location;
					base.Location = new Point(x, location.Y + m.Y - dragStart.Y);
				}
			}
		}
	}

	private void OnPictureDragEnd(object l, DuiMouseEventArgs m) {
		if (m.Button == MouseButtons.Left) {
			isDragging = false;
		}
	}

	/// <summary>
	/// Runs on the main form's thread through EndScan; a null block list, from failed recognition
	/// or an Escape abort, is reported as a timeout before the scan flags are reset and the
	/// progress timer stops.
	/// </summary>
	private void OnScanFinished() {
		if (this.textBlocks == null) {
			// OCR识别超时
			ShellExtensions.RunUiTask("OCR recognition timeout");
		}

		this.pictureBox.Invalidate();
		IsProcessing = false;
		this.IsScanning = false;
		this.animationTimer.Stop();
	}

	/// <summary>
	/// Cycles the highlighted segment through 1, 2, 3, 4 and back every 120 ms while scanning.
	/// </summary>
	private void OnAnimationTick(object l, System.Timers.ElapsedEventArgs m) {
		this.animationStep++;
		if (this.animationStep > 4) {
			this.animationStep = 1;
		}

		base.Invalidate();
	}

	/// <summary>
	/// Hides the success banner after the 500 ms interval and stops the timer so it fires only once
	/// per start.
	/// </summary>
	private void OnSuccessTimerElapsed(object l, System.Timers.ElapsedEventArgs m) {
		this.SetShowSuccess(false);
		this.successTimer.Stop();
	}

	/// <summary>
	/// Recognition shown as red outlines, as opposed to OnSelectTextClick, which shows the
	/// recognised text itself.
	/// </summary>
	private void OnRecognizeClick(object l, EventArgs m) {
		this.IsSelectMode = false;
		this.StartScan();
	}

	private void OnImageViewerClick(object l, EventArgs m) {
		OpenInViewer(this.sourceImage);
		UsageTracker.dix();
	}
	
	private void OnSelectTextClick(object l, EventArgs m) {
		IsSelectMode = true;
		StartScan();
	}

	/// <summary>
	/// 固定
	/// </summary>
	private void OnFixClick(object l, EventArgs m) {
		// The label names the current pin state: "Fixed" turns into "Cancel Fixed" with the shadow
		// back on, and the other label turns into "Fixed" with the shadow off.
		if (fixMenuItem.Text == "Fixed") {
			// 取消固定
			fixMenuItem.Text = "Cancel Fixed";
			this.ShowShadow = true;
		} else {
			fixMenuItem.Text = "Fixed";
			this.ShowShadow = false;
		}
	}

	private sealed partial class ScanContext {
		/// <summary>
		/// Configuration loaded in StartScan before the thread starts; Run does not read it.
		/// </summary>
		public ConfigModels.AppConfiguration ocrEngine;
		public CapturePreviewForm ownerForm;

		/// <summary>
		/// Runs on the scan thread: recognises the shown image with the local engine and hands the
		/// text blocks to the form; no blocks when recognition fails.
		/// </summary>
		public void Run() {
			// Runs on the worker thread; blocks is stored as returned, so a failed recognition
			// leaves textBlocks null and OnScanFinished reports it.
			List<TextBlock> blocks;
			OcrEngines.RecognizeLocalJson(ownerForm.sourceImage, string.Empty, out blocks);
			ownerForm.textBlocks = blocks;
			ownerForm.EndScan();
		}
	}

	private sealed partial class PointHitFilter {
		/// <summary>
		/// Shown height divided by image height, used to scale each block's rectangle before the
		/// containment test.
		/// </summary>
		public double scaleY;
		public Point hitPoint;

		/// <summary>
		/// The block's rectangle, scaled to the shown size, holds the point.
		/// </summary>
		public bool Matches(TextBlock block) {
			return LayoutMath.Scale(block.GetBounds(), block, scaleY).Contains(hitPoint);
		}
	}

	private sealed partial class LocationFilter {
		public Point targetPoint;

		/// <summary>
		/// Tests the block's GetBounds rectangle as is, with no scaling to the shown size.
		/// </summary>
		public bool Matches(TextBlock block) {
			return block.GetBounds().Contains(targetPoint);
		}
	}

	/// <summary>
	/// Two consecutive ints, the layout GetCursorPos writes into.
	/// </summary>
	public struct CursorPosition {
		public int X;
		public int Y;

		public CursorPosition(int l, int m) {
			X = l;
			Y = m;
		}
	}

	/// <summary>
	/// Left, top, right, bottom in that order, matching the native rectangle the sizing branch of
	/// WndProc reads from and writes back to LParam.
	/// </summary>
	private struct WindowRect {
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	/// <summary>
	/// The border the pointer is on, as the WM_NCHITTEST result codes.
	/// </summary>
	private enum HitArea {
		Left = 10,
		Right = 11,
		Top = 12,
		Bottom = 15
	}
}
