using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Describe reports this shape as a mosaic, and Draw shows a pixelated crop of the image under its
/// bounds once the shape is committed.
/// </summary>
internal sealed class ImageShape : OutlineRectangle
{
	public ImageShape()
		: this(0, 0, 1, 1)
	{
	}

	public ImageShape(int x, int y, int width, int height)
	{
		this.SetBounds(new Rectangle(x, y, width, height));
		this.ApplyDefaults();
	}

	public override ReportBase Clone()
	{
		ImageShape copy = new ImageShape();
		copy.SetBounds(this.GetBounds());
		copy.setImg(this.getImg());
		this.CopyTo(copy);
		return copy;
	}

	/// <summary>
	/// A point hits only inside the normalized bounds, and only while the shape is selected or the
	/// Selected modifier is pressed.
	/// </summary>
	public override bool HitTest(Point point)
	{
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
		// The destination starts at the origin and has the source's size, so pixels are copied one
		// to one without scaling.
		Rectangle rectangle = new Rectangle(0, 0, source.Width, source.Height);
		Bitmap bitmap = new Bitmap(rectangle.Width, rectangle.Height);
		Graphics graphics = Graphics.FromImage(bitmap);
		graphics.InterpolationMode = global::System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
		graphics.PixelOffsetMode = global::System.Drawing.Drawing2D.PixelOffsetMode.Half;
		// Starting fully transparent means parts of source that lie outside the image stay
		// transparent.
		graphics.Clear(Color.FromArgb(0, 0, 0, 0));
		graphics.DrawImage(image, rectangle, source, GraphicsUnit.Pixel);
		graphics.Dispose();
		return bitmap;
	}

	public override void Draw(Graphics graphics)
	{
		graphics.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.HighQuality;
		Rectangle rectangle = OutlineRectangle.Normalized(this.GetBounds());
		bool flag = DrawingExtensions.IsSizable(rectangle);
		if (flag)
		{
			// The crop is redone only when the bounds differ from the region last recorded.
			// SetRegion runs only on the committed path, so uncommitted draws recrop every time.
			bool flag2 = this.GetRegion() != rectangle;
			if (flag2)
			{
				Bitmap bitmap = this.CropImage(this.getImg(), rectangle);
				// Only Pixelate at 15 is applied here, and only when this flag holds. Otherwise a
				// 50-alpha black overlay is shown.
				bool flag3 = this.IsCommitted();
				if (flag3)
				{
					// Caching the bitmap and region here lets later draws with unchanged bounds
					// take the cached path below.
					this.SetBitmap(bitmap);
					this.SetRegion(rectangle);
					BitmapExtensions.Pixelate(bitmap, 15);
					graphics.DrawImage(bitmap, rectangle);
				}
				else
				{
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
				// Same 6-pixel threshold as EffectRectangle: smaller cached bitmaps are not drawn.
				bool flag4 = bitmap.Width > 6 && bitmap.Height > 6;
				if (flag4)
				{
					graphics.DrawImage(bitmap, rectangle);
				}
			}
		}
	}

	public override ShapeKind Describe()
	{
		return ShapeKind.Mosaic;
	}
}
