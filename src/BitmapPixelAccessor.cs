/*
 * Gives direct byte access to the pixels of a Bitmap stored at 8, 24 or 32 bits per pixel. Lock
 * must run first: it records width, height and bit depth, rejects any other depth, locks the whole
 * image for read and write, and keeps the BitmapData and its first-row pointer. GetPixel and
 * SetPixel work out each address from that pointer and the stride, and do no bounds checks. Unlock
 * releases the lock, after which the saved pointer must not be used.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

public sealed class BitmapPixelAccessor
{
	public BitmapPixelAccessor(Bitmap l)
	{
		this.bitmap = l;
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

	public void Lock()
	{
		try
		{
			this.SetWidth(this.bitmap.Width);
			this.SetHeight(this.bitmap.Height);
			// The rectangle covers the whole image, so any in-range coordinate can be addressed
			// later.
			Rectangle rect = new Rectangle(0, 0, this.GetWidth(), this.GetHeight());
			this.SetBitsPerPixel(Image.GetPixelFormatSize(this.bitmap.PixelFormat));
			// Only whole-byte depths are handled, since the address arithmetic below divides bits
			// by 8; for example, a 16-bit or 1-bit format is rejected here before anything is
			// locked.
			if (this.GetBitsPerPixel() != 8 && this.GetBitsPerPixel() != 24 && this.GetBitsPerPixel() != 32)
			{
				throw new ArgumentException(aq.ays(1503817660));
			}
			// Locking in the bitmap's own format keeps the byte layout matching the depth recorded
			// above, so no conversion takes place.
			this.bitmapData = this.bitmap.LockBits(rect, ImageLockMode.ReadWrite, this.bitmap.PixelFormat);
			this.scan0 = this.bitmapData.Scan0;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	public void Unlock()
	{
		try
		{
			this.bitmap.UnlockBits(this.bitmapData);
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	public unsafe Color GetPixel(int l, int m)
	{
		byte* ptr = (byte*)this.scan0.ToPointer();
		// The row offset uses Stride rather than width times bytes per pixel because rows may
		// carry padding. For example, at 24 bpp with stride 60, pixel (10, 2) is at 60*2 + 24*10/8
		// = 120 + 30 = 150.
		ptr += this.bitmapData.Stride * m;
		ptr += this.GetBitsPerPixel() * l / 8;
		Color result = Color.Empty;
		int num2;
		if (this.GetBitsPerPixel() == 32)
		{
			// In memory, 32-bit pixels are ordered B, G, R, A, so the offsets count down from
			// alpha to blue.
			int l2 = (int)ptr[3];
			int num = (int)ptr[2];
			num2 = (int)ptr[1];
			int m2 = (int)(*ptr);
			result = Color.FromArgb(l2, num, num2, m2);
		}
		else if (this.GetBitsPerPixel() == 24)
		{
			int l3 = (int)ptr[2];
			int m3 = (int)ptr[1];
			int num3 = (int)(*ptr);
			result = Color.FromArgb(l3, m3, num3);
		}
		else if (this.GetBitsPerPixel() == 8)
		{
			// An 8-bit pixel is read as one byte, which is copied into all three channels to give
			// a gray colour.
			num2 = (int)(*ptr);
			result = Color.FromArgb(num2, num2, num2);
		}
		return result;
	}

	public unsafe void SetPixel(int l, int m, Color p)
	{
		byte* ptr = (byte*)this.scan0.ToPointer();
		ptr += this.bitmapData.Stride * m;
		ptr += this.GetBitsPerPixel() * l / 8;
		// Bytes are written in the same B, G, R(, A) order that GetPixel reads.
		if (this.GetBitsPerPixel() == 32)
		{
			ptr[3] = p.A;
			ptr[2] = p.R;
			ptr[1] = p.G;
			*ptr = p.B;
		}
		else if (this.GetBitsPerPixel() == 24)
		{
			ptr[2] = p.R;
			ptr[1] = p.G;
			*ptr = p.B;
		}
		else if (this.GetBitsPerPixel() == 8)
		{
			*ptr = p.B;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int bitsPerPixel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int width;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int height;

	private Bitmap bitmap = null;

	/// <summary>
	/// Scan0 and the BitmapData are valid only between Lock and Unlock.
	/// </summary>
	private IntPtr scan0 = IntPtr.Zero;

	private BitmapData bitmapData = null;
}
