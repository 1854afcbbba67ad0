/*
 * Implements a rectangle shape that shows a blurred copy of the part of the underlying image it
 * covers. Draw crops the image at the normalized bounds with CropImage and blurs the crop by
 * passing the line width to BitmapExtensions.Blur. It caches the result with SetBitmap and
 * SetRegion, so later draws with unchanged bounds reuse the cache until the shape is marked
 * modified.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed class ImageSlice : OutlineRectangle
{
    public ImageSlice() : this(0, 0, 1, 1)
    {
    }

    public ImageSlice(int x, int y, int width, int height)
    {
        SetBounds(new Rectangle(x, y, width, height));
        ApplyDefaults();
    }

    public override ReportBase Clone()
    {
        ImageSlice copy = new ImageSlice();
        copy.SetBounds(GetBounds());
        copy.setImg(getImg());
        this.CopyTo(copy);
        return copy;
    }

    public override bool HitTest(Point point)
    {
        // A point counts only inside the normalized bounds, and then only while the shape is
        // selected or the Select modifier is held.
        Rectangle bounds = DrawingExtensions.Normalized(GetBounds());
        if (bounds.Contains(point) && this.IsSelected())
        {
            return true;
        }
        return bounds.Contains(point) && IsModifierPressed(ActionKind.Select);
    }

    // Methods
    public Bitmap CropImage(Image source, Rectangle region)
    {
        // The region is copied to a new bitmap of the region's own size at origin 0,0; for region
        // (10, 20, 30, 40) the result is 30 by 40 and holds source pixels x 10 to 39, y 20 to 59.
        // Nearest-neighbour sampling with a half-pixel offset maps pixels one to one, and the
        // transparent clear leaves any part of the region outside the source transparent. The
        // caller owns the returned bitmap.
        Rectangle target = new Rectangle(0, 0, region.Width, region.Height);
        Bitmap result = new Bitmap(target.Width, target.Height);
        Graphics graphics = Graphics.FromImage(result);
        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        graphics.PixelOffsetMode = PixelOffsetMode.Half;
        graphics.Clear(Color.FromArgb(0, 0, 0, 0));
        graphics.DrawImage(source, target, region, GraphicsUnit.Pixel);
        graphics.Dispose();
        return result;
    }

    public override void Draw(Graphics graphics)
    {
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        Rectangle bounds = OutlineRectangle.Normalized(GetBounds());
        // Bounds that cannot be sized draw nothing and leave the cache untouched.
        if (!DrawingExtensions.IsSizable(bounds))
        {
            return;
        }

        Bitmap slice;
        // The bounds differ from GetRegion(), so the slice is cropped again.
        if (GetRegion() != bounds)
        {
            slice = CropImage(getImg(), bounds);
            // While the shape is neither committed nor modified, the crop is discarded and a
            // translucent black fill previews the area; the cache and region change only once the
            // shape is committed or modified.
            if (IsCommitted() || IsModified())
            {
                SetModified(false);
                this.SetBitmap(slice);
                SetRegion(bounds);
                BitmapExtensions.Blur(slice, GetLineWidth());
                graphics.DrawImage(slice, bounds);
            }
            else
            {
                slice.Dispose();
                using (Brush shade = new SolidBrush(Color.FromArgb(50, Color.Black)))
                {
                    graphics.FillRectangle(shade, bounds);
                }
            }
            return;
        }

        slice = GetBitmap();
        if (IsModified())
        {
            slice = CropImage(getImg(), bounds);
            SetModified(false);
            BitmapExtensions.Blur(slice, GetLineWidth());
            this.SetBitmap(slice);
            graphics.DrawImage(slice, bounds);
        }
        else if (slice.Width > 6 && slice.Height > 6)
        {
            graphics.DrawImage(slice, bounds);
        }
    }

    public override ShapeKind Describe()
    {
        return ShapeKind.Blur;
    }
}
