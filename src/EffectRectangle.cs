using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal sealed class EffectRectangle : OutlineRectangle
{
	public EffectRectangle()
		: this(0, 0, 1, 1)
	{
	}

	public EffectRectangle(int x, int y, int width, int height)
	{
		this.SetBounds(new Rectangle(x, y, width, height));
		this.ApplyDefaults();
	}

	public override ReportBase Clone()
	{
		EffectRectangle copy = new EffectRectangle();
		copy.SetBounds(this.GetBounds());
		copy.setImg(this.getImg());
		this.CopyTo(copy);
		return copy;
	}

	public override bool HitTest(Point point)
	{
		// Bounds are normalised first because Rectangle.Contains is false for every point when
		// width or height is negative.
		Rectangle rectangle = DrawingExtensions.Normalized(this.GetBounds());
		bool flag = rectangle.Contains(point) && this.IsSelected();
		bool result;
		if (flag)
		{
			result = true;
		}
		else
		{
			bool flag2 = rectangle.Contains(point) && base.IsModifierPressed(ActionKind.Selected);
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
		Rectangle rectangle = OutlineRectangle.Normalized(this.GetBounds());
		bool flag = DrawingExtensions.IsSizable(rectangle);
		if (flag)
		{
			// LightGray is painted as White; the stored color stays LightGray.
			Color fill = this.GetColor();
			bool flag2 = fill == ThemeColors.LightGray;
			if (flag2)
			{
				fill = Color.White;
			}
			Brush brush = new SolidBrush(fill);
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
		Rectangle rectangle = OutlineRectangle.Normalized(this.GetBounds());
		bool flag = DrawingExtensions.IsSizable(rectangle);
		if (flag)
		{
			// The crop is redone only when the bounds differ from GetRegion() or the
			// modified flag is set. Otherwise the cached bitmap from GetBitmap() is
			// reused.
			bool flag2 = this.GetRegion() != rectangle || this.IsModified();
			if (flag2)
			{
				Bitmap bitmap = this.CropImage(this.getImg(), rectangle);
				// The effect is applied only when one of these flags holds. The bitmap and
				// rectangle are then stored with SetBitmap and SetRegion, and the modified flag is
				// cleared so it fires once.
				bool flag3 = this.IsCommitted() || this.IsModified();
				if (flag3)
				{
					this.SetModified(false);
					this.SetBitmap(bitmap);
					this.SetRegion(rectangle);
					bool flag4 = this.GetBrushKind() == ReportBase.BrushKind.Blur;
					if (flag4)
					{
						BitmapExtensions.Blur(bitmap, 15);
					}
					else
					{
						bool flag5 = this.GetBrushKind() == ReportBase.BrushKind.Pixelate;
						if (flag5)
						{
							BitmapExtensions.Pixelate(bitmap, 15);
						}
						else
						{
							bool flag6 = this.GetBrushKind() == ReportBase.BrushKind.Tint;
							if (flag6)
							{
								BitmapExtensions.Tint(bitmap, this.GetColor());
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
				Bitmap bitmap = this.GetBitmap();
				// With the bounds unchanged, this flag forces a fresh crop, which is tinted with
				// GetColor() and cached.
				bool flag7 = this.IsModified();
				if (flag7)
				{
					bitmap = this.CropImage(this.getImg(), rectangle);
					this.SetModified(false);
					BitmapExtensions.Tint(bitmap, this.GetColor());
					this.SetBitmap(bitmap);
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
		bool flag = this.GetBrushKind() == ReportBase.BrushKind.Blur;
		if (flag)
		{
			this.DrawContent(graphics);
		}
		else
		{
			bool flag2 = this.GetBrushKind() == ReportBase.BrushKind.Pixelate;
			if (flag2)
			{
				this.DrawContent(graphics);
			}
			else
			{
				bool flag3 = this.GetBrushKind() == ReportBase.BrushKind.Tint;
				if (flag3)
				{
					this.DrawContent(graphics);
				}
				else
				{
					bool flag4 = this.GetBrushKind() == ReportBase.BrushKind.Fill;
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
