/*
 * Undoable removal of the visible report shapes, plus a buffer that copies a 24- or 32-bit bitmap
 * into a managed byte array for per-pixel edits. ItemDeduplicator keeps clones of the visible
 * shapes and uses their ids to remove the live shapes again on Redo. PixelBuffer must be loaded
 * first, which leaves its writable copy locked. Commit, Release or CopyRegion then unlocks it, and
 * only Commit writes edited bytes back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Newtonsoft.Json;


internal sealed class ItemDeduplicator : ICommand
{
	/// <summary>
	/// Snapshots clones of the shapes visible at construction time, so later edits to the live
	/// shapes do not change what Undo restores.
	/// </summary>
	public ItemDeduplicator(ReportCollection l, AnnotationForm m)
	{
		this.form = m;
		this.items = new List<ReportBase>();
		foreach (ReportBase r in l.GetVisibleShapes())
		{
			this.items.Add(r.Clone());
		}
	}

	public override void Undo(ReportCollection l)
	{
		l.DeselectAll();
		// Each stored clone is put back at the front, after clearing any selection.
		foreach (ReportBase p in this.items)
		{
			l.PushFront(p);
		}
	}

	public override void Redo(ReportCollection l)
	{
		int m = l.CountShapes();
		// Walks from the last index down, so RemoveAt never shifts a shape that has not been
		// checked yet.
		int p = m - 1;
		while (p >= 0)
		{
			bool r = false;
			ReportBase x = l[p];
			foreach (ReportBase other in this.items)
			{
				// Shapes match by id, not by reference, because the stored items are clones.
				bool by = x.GetId() == other.GetId();
				if (by)
				{
					r = true;
					break;
				}
			}
			bool found = r;
			if (found)
			{
				l.RemoveAt(p);
			}
			p--;
		}
	}

	private List<ReportBase> items;

	private AnnotationForm form;
}

public sealed class PixelBuffer
{
	public PixelBuffer(BitmapSource l)
	{
		this.source = l;
	}

	public byte[] GetPixelData()
	{
		return this.pixelData;
	}

	public void SetPixelData(byte[] l)
	{
		this.pixelData = l;
	}

	public int GetBitsPerPixel()
	{
		return this.bitsPerPixel;
	}

	private void SetBitsPerPixel(int l)
	{
		this.bitsPerPixel = l;
	}

	public int GetWidth()
	{
		return this.width;
	}

	private void SetWidth(int l)
	{
		this.width = l;
	}

	public int GetHeight()
	{
		return this.height;
	}

	private void SetHeight(int l)
	{
		this.height = l;
	}

	public void Load()
	{
		// Must run before any other member, since they all read the dimensions and the pixel array
		// set here.
		this.SetWidth(this.source.PixelWidth);
		this.SetHeight(this.source.PixelHeight);
		int l = this.GetWidth() * this.GetHeight();
		this.SetBitsPerPixel(this.source.Format.BitsPerPixel);
		bool flag = this.GetBitsPerPixel() != 32 && this.GetBitsPerPixel() != 24;
		if (flag)
		{
			throw new ArgumentException("Not Support Bite Per Pix!!");
		}
		// The bitmap stays locked after this method, so its back buffer pointer stays usable until
		// Commit, Release or CopyRegion unlocks it.
		this.bitmap = new WriteableBitmap(this.source);
		this.bitmap.Lock();
		int m = this.GetBitsPerPixel() / 8;
		this.SetPixelData(new byte[l * m]);
		this.backBuffer = this.bitmap.BackBuffer;
		int stride = this.bitmap.BackBufferStride;
		// Rows are copied one by one because the back buffer stride can exceed width times bytes
		// per pixel. pixelData keeps rows tightly packed with no padding.
		for (int y = 0; y < this.GetHeight(); y++)
		{
			Marshal.Copy(IntPtr.Add(this.backBuffer, y * stride), this.GetPixelData(), y * this.GetWidth() * m, this.GetWidth() * m);
		}
	}

	/// <summary>
	/// Copies the packed rows back into the locked back buffer, marks the whole image dirty and
	/// unlocks it.
	/// </summary>
	public WriteableBitmap Commit()
	{
		int m = this.GetBitsPerPixel() / 8;
		int stride = this.bitmap.BackBufferStride;
		for (int y = 0; y < this.GetHeight(); y++)
		{
			Marshal.Copy(this.GetPixelData(), y * this.GetWidth() * m, IntPtr.Add(this.backBuffer, y * stride), this.GetWidth() * m);
		}
		this.bitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, this.GetWidth(), this.GetHeight()));
		this.bitmap.Unlock();
		GC.Collect(1);
		return this.bitmap;
	}

	/// <summary>
	/// Unlocks without copying, so edits to pixelData are not written to the bitmap.
	/// </summary>
	public WriteableBitmap Release()
	{
		this.bitmap.Unlock();
		GC.Collect(1);
		return this.bitmap;
	}

	/// <summary>
	/// Reads from pixelData rather than the bitmap, so the result reflects unsaved edits. For
	/// example, a 2x2 region at (1,1) in a 3-wide 32-bit image starts at byte (1*3+1)*4 = 16.
	/// </summary>
	public WriteableBitmap CopyRegion(System.Windows.Int32Rect l)
	{
		int width = this.bitmap.PixelWidth;
		int num = this.source.Format.BitsPerPixel / 8;
		byte[] array = new byte[l.Width * l.Height * num];
		for (int i = 0; i <= l.Height - 1; i++)
		{
			int sourceIndex = ((l.Y + i) * width + l.X) * num;
			int destinationIndex = i * l.Width * num;
			Array.Copy(this.GetPixelData(), sourceIndex, array, destinationIndex, l.Width * num);
		}
		WriteableBitmap writeableBitmap = new WriteableBitmap(l.Width, l.Height, this.source.DpiX, this.source.DpiY, this.source.Format, this.source.Palette);
		writeableBitmap.Lock();
		for (int i = 0; i < l.Height; i++)
		{
			Marshal.Copy(array, i * l.Width * num, IntPtr.Add(writeableBitmap.BackBuffer, i * writeableBitmap.BackBufferStride), l.Width * num);
		}
		writeableBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, l.Width, l.Height));
		writeableBitmap.Unlock();
		// This also unlocks the buffer's own bitmap, ending the lock taken in Load.
		this.bitmap.Unlock();
		GC.Collect(1);
		return writeableBitmap;
	}

	public System.Windows.Media.Color GetPixel(int l, int m)
	{
		int num = this.GetBitsPerPixel() / 8;
		// Row-major offset: at 32 bits and width 3, pixel (2,1) starts at (1*3+2)*4 = 20.
		int num2 = (m * this.GetWidth() + l) * num;
		// Offsets past the last whole pixel return Transparent instead of throwing.
		if (num2 > this.GetPixelData().Length - num)
		{
			return System.Windows.Media.Colors.Transparent;
		}
		System.Windows.Media.Color transparent = System.Windows.Media.Colors.Transparent;
		if (this.GetBitsPerPixel() == 32)
		{
			// Bytes are stored in blue, green, red, alpha order.
			byte b = this.GetPixelData()[num2];
			byte b2 = this.GetPixelData()[num2 + 1];
			byte b3 = this.GetPixelData()[num2 + 2];
			byte a = this.GetPixelData()[num2 + 3];
			transparent = System.Windows.Media.Color.FromArgb(a, b3, b2, b);
		}
		else if (this.GetBitsPerPixel() == 24)
		{
			byte b4 = this.GetPixelData()[num2];
			byte b5 = this.GetPixelData()[num2 + 1];
			byte b6 = this.GetPixelData()[num2 + 2];
			transparent = System.Windows.Media.Color.FromRgb(b6, b5, b4);
		}
		else if (this.GetBitsPerPixel() == 8 || this.GetBitsPerPixel() == 4 || this.GetBitsPerPixel() == 2 || this.GetBitsPerPixel() == 1)
		{
			int index = (int)this.GetPixelData()[num2];
			if (this.source.Palette != null)
			{
				transparent = this.source.Palette.Colors[index];
			}
		}
		return transparent;
	}

	/// <summary>
	/// Averages blue, green and red over the rectangle at (l,m) of size p by r, skipping offsets
	/// beyond the array. Alpha is fixed at 255. If no pixel is counted, num4 stays 0 and the
	/// division throws.
	/// </summary>
	public System.Windows.Media.Color AverageColor(int l, int m, int p, int r)
	{
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		int num4 = 0;
		int num5 = this.GetBitsPerPixel() / 8;
		for (int i = l; i < p + l; i++)
		{
			for (int j = m; j < r + m; j++)
			{
				int num6 = (j * this.GetWidth() + i) * num5;
				if (num6 <= this.GetPixelData().Length - num5)
				{
					num3 += (int)this.GetPixelData()[num6];
					num2 += (int)this.GetPixelData()[num6 + 1];
					num += (int)this.GetPixelData()[num6 + 2];
					num4++;
				}
			}
		}
		return System.Windows.Media.Color.FromArgb(byte.MaxValue, (byte)(num / num4), (byte)(num2 / num4), (byte)(num3 / num4));
	}

	/// <summary>
	/// Returns pixels in row-major order. For formats other than 24 and 32 bits, the list is empty.
	/// </summary>
	public List<System.Windows.Media.Color> ReadColors()
	{
		List<System.Windows.Media.Color> list = new List<System.Windows.Media.Color>();
		if (this.GetBitsPerPixel() == 32)
		{
			int num = 0;
			while (num + 3 < this.GetPixelData().Length)
			{
				list.Add(new System.Windows.Media.Color
				{
					B = this.GetPixelData()[num],
					G = this.GetPixelData()[num + 1],
					R = this.GetPixelData()[num + 2],
					A = this.GetPixelData()[num + 3]
				});
				num += 4;
			}
		}
		else if (this.GetBitsPerPixel() == 24)
		{
			int num2 = 0;
			while (num2 + 2 < this.GetPixelData().Length)
			{
				// Colors built this way keep the default alpha of 0.
				list.Add(new System.Windows.Media.Color
				{
					B = this.GetPixelData()[num2],
					G = this.GetPixelData()[num2 + 1],
					R = this.GetPixelData()[num2 + 2]
				});
				num2 += 3;
			}
		}
		return list;
	}

	public void SetPixel(int l, int m, System.Windows.Media.Color p)
	{
		int num = this.GetBitsPerPixel() / 8;
		int num2 = (m * this.GetWidth() + l) * num;
		// Writes past the end of the array are silently ignored.
		if (num2 > this.GetPixelData().Length - num)
		{
			return;
		}
		if (this.GetBitsPerPixel() == 32)
		{
			this.GetPixelData()[num2] = p.B;
			this.GetPixelData()[num2 + 1] = p.G;
			this.GetPixelData()[num2 + 2] = p.R;
			this.GetPixelData()[num2 + 3] = p.A;
			return;
		}
		// At 24 bits, the alpha of the given color is discarded.
		if (this.GetBitsPerPixel() == 24)
		{
			this.GetPixelData()[num2] = p.B;
			this.GetPixelData()[num2 + 1] = p.G;
			this.GetPixelData()[num2 + 2] = p.R;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private byte[] pixelData;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int bitsPerPixel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int width;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int height;

	private readonly BitmapSource source = null;

	private WriteableBitmap bitmap = null;

	private IntPtr backBuffer = IntPtr.Zero;
}
