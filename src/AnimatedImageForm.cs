/*
 * Plays a frame animation in a borderless, topmost, per-pixel-alpha window centered on the working
 * area. On load, OnFormLoad fills the frame list through LoadFrames, which sorts matching files in
 * natural order and reads each with LoadImage, then sizes the window to the first frame and starts
 * a System.Timers.Timer. Each tick marshals AdvanceFrame onto the UI thread, which draws the
 * current frame with ShowFrame and wraps the index back to zero. SetFrameRate overrides the
 * configured rate on later ticks, and SetIsStopping stops the timer and closes the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

public sealed class AnimatedImageForm : Form
{
	/// <summary>
	/// Orders items with StrCmpLogicalW, so runs of digits compare by value: frame2 sorts before
	/// frame10. A null sorts before any non-null item, two nulls are equal, and other items compare
	/// by their ToString text.
	/// </summary>
	public sealed class NaturalFileComparer : IComparer
	{
		[DllImport("Shlwapi.dll", EntryPoint = "StrCmpLogicalW", CharSet = CharSet.Unicode)]
		private static extern int CompareLogical(string left, string right);

		public int Compare(object x, object y)
		{
			bool flag = x == null && y == null;
			int result;
			if (flag)
			{
				result = 0;
			}
			else
			{
				bool flag2 = x == null;
				if (flag2)
				{
					result = -1;
				}
				else
				{
					bool flag3 = y == null;
					if (flag3)
					{
						result = 1;
					}
					else
					{
						result = CompareLogical(x.ToString(), y.ToString());
					}
				}
			}
			return result;
		}
	}

	private System.Timers.Timer frameTimer;

	/// <summary>
	/// Zero keeps the interval taken from the configuration; any other value replaces it, as frames
	/// per second, on the next tick.
	/// </summary>
	private int frameRate = 0;

	private List<Image> frames = new List<Image>();

	private int frameIndex = 0;

	private bool isStopping = false;

	private IContainer components = null;

	public AnimatedImageForm()
	{
		InitializeComponent();
	}

	public void SetFrameRate(int value)
	{
		frameRate = value;
	}

	public void ShowFrame(Bitmap bitmap)
	{
		// Only canonical pixel formats with an alpha channel are accepted, because the blend below
		// reads per-pixel alpha; other formats throw before any GDI handle is taken.
		bool flag = !Image.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Image.IsAlphaPixelFormat(bitmap.PixelFormat);
		if (flag)
		{
			throw new ApplicationException(StringTable.Get(1503821647));
		}
		IntPtr oldBitmap = IntPtr.Zero;
		IntPtr screenDc = LayeredWindowApi.GetDC(IntPtr.Zero);
		IntPtr hBitmap = IntPtr.Zero;
		IntPtr memoryDc = LayeredWindowApi.CreateCompatibleDC(screenDc);
		try
		{
			LayeredWindowApi.NativePoint topLeft = new LayeredWindowApi.NativePoint(Left, Top);
			LayeredWindowApi.NativeSize size = new LayeredWindowApi.NativeSize(bitmap.Width, bitmap.Height);
			LayeredWindowApi.BlendFunction blend = default(LayeredWindowApi.BlendFunction);
			LayeredWindowApi.NativePoint sourcePoint = new LayeredWindowApi.NativePoint(0, 0);
			hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
			oldBitmap = LayeredWindowApi.SelectObject(memoryDc, hBitmap);
			blend.BlendOp = 0;
			blend.SourceConstantAlpha = byte.MaxValue;
			// AlphaFormat 1 (AC_SRC_ALPHA) with constant alpha 255 lets each pixel's own alpha
			// decide transparency; the flag 2 passed below is ULW_ALPHA.
			blend.AlphaFormat = 1;
			blend.BlendFlags = 0;
			LayeredWindowApi.UpdateLayeredWindow(Handle, screenDc, ref topLeft, ref size, memoryDc, ref sourcePoint, 0, ref blend, 2);
		}
		catch
		{
		}
		finally
		{
			bool flag2 = hBitmap != IntPtr.Zero;
			if (flag2)
			{
				// The original bitmap goes back into the memory DC before DeleteObject, because a
				// bitmap still selected into a DC is not deleted.
				LayeredWindowApi.SelectObject(memoryDc, oldBitmap);
				LayeredWindowApi.DeleteObject(hBitmap);
			}
			LayeredWindowApi.ReleaseDC(IntPtr.Zero, screenDc);
			LayeredWindowApi.DeleteDC(memoryDc);
		}
	}

	public Image LoadImage(string path)
	{
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
		// Copying the bytes into a MemoryStream lets the file be closed at once, since GDI+ needs
		// the stream it decoded from to stay open for the image's lifetime.
		Image result = Image.FromStream(new MemoryStream(new BinaryReader(fileStream).ReadBytes((int)fileStream.Length)));
		fileStream.Close();
		Image result2 = result;
		return result2;
	}

	public void LoadFrames(string directory)
	{
		try
		{
			bool flag = directory == null;
			if (flag)
			{
				frames = null;
			}
			else
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(directory);
				FileInfo[] files = directoryInfo.GetFiles(StringTable.Get(1503799482));
				Array.Sort(files, new NaturalFileComparer());
				FileInfo[] array = files;
				// Frames are appended in sorted order, each path built from the directory, a
				// separator string and the FileInfo's text; on any exception the message box shows
				// and frames already added stay in the list.
				foreach (FileInfo fileInfo in array)
				{
					Image item = LoadImage(directory + StringTable.Get(1503819831) + fileInfo);
					frames.Add(item);
				}
			}
		}
		catch
		{
			MessageBox.Show(StringTable.Get(1503799478), StringTable.Get(1503818135));
		}
	}

	public bool GetIsStopping()
	{
		bool result = isStopping;
		return result;
	}

	public void SetIsStopping(bool value)
	{
		isStopping = value;
		if (frameTimer != null)
		{
			frameTimer.Stop();
		}
		Close();
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		LoadFrames(config.Set.AnimationPath);
		bool flag = frames != null && frames.Count > 0;
		if (flag)
		{
			MaximumSize = (MinimumSize = (Size = frames[frameIndex].Size));
			// Centers the window in the working area: a 400x300 frame in a 1920x1040 area lands at
			// (760, 370).
			int x = (SystemInformation.WorkingArea.Width - Size.Width) / 2;
			int y = (SystemInformation.WorkingArea.Height - Size.Height) / 2;
			StartPosition = FormStartPosition.Manual;
			Location = new Point(x, y);
			frameTimer = new System.Timers.Timer();
			// Integer division: 24 fps gives 41 ms.
			frameTimer.Interval = 1000 / config.Set.Animationfps;
			frameTimer.Elapsed += OnTimerElapsed;
			frameTimer.Start();
		}
	}

	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams createParams = base.CreateParams;
			createParams.Style |= 131072;
			bool flag = !DesignMode;
			if (flag)
			{
				// WS_EX_LAYERED (0x80000) is what lets ShowFrame draw through UpdateLayeredWindow;
				// it is left off in the designer.
				createParams.ExStyle |= 524288;
			}
			CreateParams result = createParams;
			return result;
		}
	}

	protected override void Dispose(bool disposing)
	{
		bool flag = disposing && components != null;
		if (flag)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(471, 238);
		ForeColor = Color.Aqua;
		FormBorderStyle = FormBorderStyle.None;
		base.Name = StringTable.Get(1503821710);
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.Get(1503821710);
		TopMost = true;
		Load += OnFormLoad;
		ResumeLayout(performLayout: false);
	}

	private void OnTimerElapsed(object sender, ElapsedEventArgs e)
	{
		bool flag = frameRate != 0;
		if (flag)
		{
			frameTimer.Interval = 1000 / frameRate;
		}
		// System.Timers.Timer raises Elapsed on a thread-pool thread, so Invoke runs AdvanceFrame
		// on the UI thread and waits for it.
		Invoke(new ThreadStart(AdvanceFrame));
	}

	private void AdvanceFrame()
	{
		bool flag = frameRate != 0;
		if (flag)
		{
			frameTimer.Interval = 1000 / frameRate;
		}
		ShowFrame((Bitmap)frames[frameIndex]);
		frameIndex++;
		bool flag2 = frameIndex == frames.Count;
		if (flag2)
		{
			frameIndex = 0;
		}
		bool flag3 = GetIsStopping();
		if (flag3)
		{
			frameTimer.Stop();
			Close();
		}
	}
}
