using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal sealed class RectangleShape2 : RegionReporterFour
{
	public RectangleShape2()
		: this(0, 0, 1, 1)
	{
	}

	public RectangleShape2(int x, int y, int width, int height)
	{
		this.SetBounds(new Rectangle(x, y, width, height));
		this.kmv();
	}

	public override ReportBase Clone()
	{
		RectangleShape2 copy = new RectangleShape2();
		copy.SetBounds(this.GetBounds());
		copy.cyb(this.kmn());
		this.cya(copy);
		return copy;
	}

	public override bool HitTest(Point point)
	{
		// Bounds are normalised first because Rectangle.Contains is false for every point when
		// width or height is negative.
		Rectangle rectangle = GeometryHelper2.Normalized(this.GetBounds());
		bool flag = rectangle.Contains(point) && this.cya();
		bool result;
		if (flag)
		{
			result = true;
		}
		else
		{
			bool flag2 = rectangle.Contains(point) && base.__nf927fb22a702377570607182(ActionKind.Selected);
			if (flag2)
			{
				result = true;
			}
			else
			{
				result = false;
			}
		}
		return result;
	}

	public Bitmap CropImage(Image image, Rectangle source)
	{
		Rectangle rectangle = new Rectangle(0, 0, source.Width, source.Height);
		Bitmap bitmap = new Bitmap(rectangle.Width, rectangle.Height);
		Graphics graphics = Graphics.FromImage(bitmap);
		// Nearest-neighbour sampling with a half-pixel offset copies pixels 1:1 without smoothing
		// or shifting at the edges. Parts of source outside the image stay transparent after the
		// clear. The caller owns the returned bitmap.
		graphics.InterpolationMode = global::System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
		graphics.PixelOffsetMode = global::System.Drawing.Drawing2D.PixelOffsetMode.Half;
		graphics.Clear(Color.FromArgb(0, 0, 0, 0));
		graphics.DrawImage(image, rectangle, source, GraphicsUnit.Pixel);
		graphics.Dispose();
		return bitmap;
	}

	public void DrawBackground(Graphics graphics)
	{
		graphics.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.HighQuality;
		Rectangle rectangle = RegionReporterFour.Normalized(this.GetBounds());
		bool flag = GeometryHelper2.IsSizable(rectangle);
		if (flag)
		{
			// LightGray is replaced through cya with White before the brush is built from klw().
			bool flag2 = this.klw() == ThemeColors.LightGray;
			if (flag2)
			{
				this.cya(Color.White);
			}
			Brush brush = new SolidBrush(this.klw());
			try
			{
				graphics.FillRectangle(brush, rectangle);
			}
			finally
			{
				if (brush != null)
				{
					((global::System.IDisposable)brush).Dispose();
				}
			}
		}
	}

	public void DrawContent(Graphics graphics)
	{
		graphics.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.HighQuality;
		Rectangle rectangle = RegionReporterFour.Normalized(this.GetBounds());
		bool flag = GeometryHelper2.IsSizable(rectangle);
		if (flag)
		{
			// The crop is redone only when the bounds differ from kml() or the
			// __n45a92ef10dd363a718a5d8ea flag is set. Otherwise the cached bitmap from klx() is
			// reused.
			bool flag2 = this.kml() != rectangle || this.__n45a92ef10dd363a718a5d8ea();
			if (flag2)
			{
				Bitmap bitmap = this.CropImage(this.kmn(), rectangle);
				// The effect is applied only when one of these flags holds. The bitmap and
				// rectangle are then stored with cya and cyb, and __n504d5b1ba264a9c1541f211b is
				// cleared so it fires once.
				bool flag3 = this.__n2846d3076fdde50e95ab2e64() || this.__n504d5b1ba264a9c1541f211b();
				if (flag3)
				{
					this.__n504d5b1ba264a9c1541f211b(false);
					this.cya(bitmap);
					this.cyb(rectangle);
					bool flag4 = this.kmi() == ReportBase.BrushKind.Blur;
					if (flag4)
					{
						BitmapExtensions.Blur(bitmap, 15);
					}
					else
					{
						bool flag5 = this.kmi() == ReportBase.BrushKind.Pixelate;
						if (flag5)
						{
							BitmapExtensions.Pixelate(bitmap, 15);
						}
						else
						{
							bool flag6 = this.kmi() == ReportBase.BrushKind.Tint;
							if (flag6)
							{
								BitmapExtensions.Tint(bitmap, this.klw());
							}
						}
					}
					graphics.DrawImage(bitmap, rectangle);
				}
				else
				{
					// Until then the area is shown as black at alpha 50, about 20% opacity
					// (50/255).
					Brush brush = new SolidBrush(Color.FromArgb(50, Color.Black));
					try
					{
						graphics.FillRectangle(brush, rectangle);
					}
					finally
					{
						if (brush != null)
						{
							((global::System.IDisposable)brush).Dispose();
						}
					}
				}
			}
			else
			{
				Bitmap bitmap = this.klx();
				// With the bounds unchanged, this flag forces a fresh crop, which is tinted with
				// klw() and cached.
				bool flag7 = this.__n504d5b1ba264a9c1541f211b();
				if (flag7)
				{
					bitmap = this.CropImage(this.kmn(), rectangle);
					this.__n504d5b1ba264a9c1541f211b(false);
					BitmapExtensions.Tint(bitmap, this.klw());
					this.cya(bitmap);
					graphics.DrawImage(bitmap, rectangle);
				}
				else
				{
					// Cached bitmaps of 6 pixels or less on either side are skipped: 6x40 is not
					// drawn, 7x7 is.
					bool flag8 = bitmap.Width > 6 && bitmap.Height > 6;
					if (flag8)
					{
						graphics.DrawImage(bitmap, rectangle);
					}
				}
			}
		}
	}

	/// <summary>
	/// Blur, Pixelate and Tint share DrawContent, and Fill paints a solid rectangle. Any other
	/// BrushKind draws nothing.
	/// </summary>
	public override void Draw(Graphics graphics)
	{
		bool flag = this.kmi() == ReportBase.BrushKind.Blur;
		if (flag)
		{
			this.DrawContent(graphics);
		}
		else
		{
			bool flag2 = this.kmi() == ReportBase.BrushKind.Pixelate;
			if (flag2)
			{
				this.DrawContent(graphics);
			}
			else
			{
				bool flag3 = this.kmi() == ReportBase.BrushKind.Tint;
				if (flag3)
				{
					this.DrawContent(graphics);
				}
				else
				{
					bool flag4 = this.kmi() == ReportBase.BrushKind.Fill;
					if (flag4)
					{
						this.DrawBackground(graphics);
					}
				}
			}
		}
	}

	public override ShapeKind Describe()
	{
		return ShapeKind.Effect;
	}
}
