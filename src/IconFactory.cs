/*
 * Draws small toolbar-style glyphs (crosses, dots, documents, grids, arrows, polygons) into new
 * bitmaps and turns raw cursor file bytes into a Cursor. Each Create method other than
 * CreateCursorFromBytes builds a fresh Bitmap whose side is passed through DpiHelper.ScaleByDpi,
 * draws on it through a Graphics disposed before the bitmap is returned, and hands ownership of
 * the bitmap to the caller. Pixels a method does not paint stay transparent, because a new Bitmap
 * starts fully transparent. Most glyphs are laid out inside a 15- or 16-unit box whose corner sits
 * 8 units in, so they share one visual footprint. The public static extension methods on Graphics
 * (FillCircle, FillSquare, DrawSquareOutline, the label and text helpers and others) hold the
 * shared centre-and-radius geometry that the icon builders call.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

/// <summary>
/// Holds only static members, so it keeps no state between calls; every bitmap, pen and brush is
/// created per call.
/// </summary>
public static class IconFactory
{
    /// <summary>
    /// Binds the Win32 user32 function that loads a cursor from a file path and returns its native
    /// handle, used only by CreateCursorFromBytes.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "LoadCursorFromFile")]
    private static extern IntPtr LoadCursorFromFile(String str);

    /// <summary>
    /// Returns a 28-unit square filled edge to edge with kv and crossed by a grey 2-unit X. Taking
    /// ScaleByDpi(n) as n, the centre is (14,14) and point_size is 5, so the strokes run from (9,9)
    /// to (19,19) and from (19,9) to (9,19).
    /// </summary>
    public static Image CreateCloseIcon(Color kv)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(28), DpiHelper.ScaleByDpi(28));
        using (Graphics g = Graphics.FromImage(bit))
        {
            using (SolidBrush brush = new SolidBrush(kv))
            using (Pen pen = new Pen(Color.FromArgb(163, 163, 163), DpiHelper.ScaleByDpi(2)))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                int point_size = DpiHelper.ScaleByDpi(5);

                // The fill starts one pixel above and left of the bitmap and is one pixel larger
                // than it, so the whole surface is painted with kv before the X goes on top.
                g.FillRectangle(brush, -1, -1, bit.Size.Width + 1, bit.Size.Height + 1);
                g.DrawLine(pen, point.X - point_size, point.Y - point_size, point.X + point_size, point.Y + point_size);
                g.DrawLine(pen, point.X + point_size, point.Y - point_size, point.X - point_size, point.Y + point_size);
            }
        }
        return bit;
    }
    /// <summary>
    /// Writes kvafths to a file named temp.cur in the local application data folder, asks Windows
    /// to load a cursor from that file, wraps the handle in a WinForms Cursor and deletes the file
    /// again. The order is needed: the file must exist when LoadCursorFromFile reads it, and it is
    /// removed only after the handle has been made. A null array makes File.WriteAllBytes throw
    /// before anything is loaded.
    /// </summary>
    public static Cursor CreateCursorFromBytes(byte[] kvafths)
    {
        // Although the variable is called tempdir, the path comes from the per-user local
        // application data folder, not the system temp folder.
        string tempdir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        string cursorfile = tempdir + @"\temp.cur";
        File.WriteAllBytes(cursorfile, kvafths);
        Cursor cur = new Cursor(LoadCursorFromFile(cursorfile));
        File.Delete(cursorfile);
        return cur;
    }
    /// <summary>
    /// Draws one filled disc of colour kv centred on a 30-unit bitmap, sized by mode: 1, 2 and 3
    /// give radii 4, 6 and 8 (diameters 8, 12 and 16 at unit scale). Any other mode matches no
    /// case, so the bitmap comes back fully transparent.
    /// </summary>
    public static Image CreateSizedDotIcon(Color kv, int mode)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            using (SolidBrush brush = new SolidBrush(kv))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                switch (mode)
                {
                    case 1: g.FillCircle(brush, point, DpiHelper.ScaleByDpi(4)); break;
                    case 2: g.FillCircle(brush, point, DpiHelper.ScaleByDpi(6)); break;
                    case 3: g.FillCircle(brush, point, DpiHelper.ScaleByDpi(8)); break;
                }
            }
        }
        return bit;
    }
    /// <summary>
    /// Draws a radio-button glyph on an opaque white 30-unit square: an outer ring of radius 8 in
    /// kv, and an inner disc of radius 4 tinted with black at alpha 20 and then outlined in kv. The
    /// inner fill comes before its outline so the outline stays on top.
    /// </summary>
    public static Image CreateRadioButtonIcon(Color kv)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            using (SolidBrush squar = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
            using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
            {
                // Paints the whole bitmap white so the result is opaque; SmoothingMode is set
                // afterwards because it does not affect this axis-aligned fill.
                g.FillRectangle(Brushes.White, new Rectangle(new Point(), bit.Size));
                g.SmoothingMode = SmoothingMode.HighQuality;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                g.DrawCircleOutline(pen, point, DpiHelper.ScaleByDpi(8));
                g.FillCircle(squar, point, DpiHelper.ScaleByDpi(4));
                g.DrawCircleOutline(pen, point, DpiHelper.ScaleByDpi(4));
            }
        }
        return bit;
    }
    /// <summary>
    /// Draws on a white 30-unit square a small square of side 8 at the centre, with one chevron
    /// above it and one below. Taking ScaleByDpi(n) as n with centre (15,15), the upper chevron has
    /// its apex at (15,6) and arms to (11,9) and (19,9), the lower one apex (15,24) and arms to
    /// (11,21) and (19,21), and the square spans (11,11) to (19,19).
    /// </summary>
    public static Image CreateExpandIcon(Color kv)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            using (SolidBrush squar = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
            using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
            {
                g.FillRectangle(Brushes.White, new Rectangle(new Point(), bit.Size));
                g.SmoothingMode = SmoothingMode.HighQuality;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                g.DrawLine(pen, new Point(point.X, point.Y - DpiHelper.ScaleByDpi(9)),
                                new Point(point.X - DpiHelper.ScaleByDpi(4), point.Y - DpiHelper.ScaleByDpi(6)));
                g.DrawLine(pen, new Point(point.X, point.Y - DpiHelper.ScaleByDpi(9)),
                                new Point(point.X + DpiHelper.ScaleByDpi(4), point.Y - DpiHelper.ScaleByDpi(6)));
                g.DrawLine(pen, new Point(point.X, point.Y + DpiHelper.ScaleByDpi(9)),
                                new Point(point.X - DpiHelper.ScaleByDpi(4), point.Y + DpiHelper.ScaleByDpi(6)));
                g.DrawLine(pen, new Point(point.X, point.Y + DpiHelper.ScaleByDpi(9)),
                                new Point(point.X + DpiHelper.ScaleByDpi(4), point.Y + DpiHelper.ScaleByDpi(6)));
                // Builds the central square from the centre minus 4 with side 4 * 2, so it stays
                // centred even if the bitmap side is odd.
                Rectangle rect = new Rectangle(point.X - DpiHelper.ScaleByDpi(4), point.Y - DpiHelper.ScaleByDpi(4), DpiHelper.ScaleByDpi(4) * 2, DpiHelper.ScaleByDpi(4) * 2);
                g.DrawRectangle(pen, rect);
            }
        }
        return bit;
    }
    /// <summary>
    /// Fills a disc of radius 7 in the fixed red (197,73,73) at the centre of a transparent 30-unit
    /// bitmap; kv is not a parameter here, so the colour cannot be changed by the caller.
    /// </summary>
    public static Image CreateRedDotIcon()
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(197, 73, 73)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            g.FillCircle(brush, point, DpiHelper.ScaleByDpi(7));
        }
        return bit;
    }
    /// <summary>
    /// Draws a grey crosshair: a ring of radius 6 and four ticks that run from size/4 to size units
    /// out from the centre. With size 8, each tick covers 2 to 8 units, so it crosses the ring at 6
    /// and leaves a 4-unit gap at the middle. The pen width is the literal 1, not scaled by DPI.
    /// </summary>
    public static Image CreateCrosshairIcon()
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(Color.Gray, 1))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            g.DrawCircleOutline(pen, point, DpiHelper.ScaleByDpi(6));
            int size = DpiHelper.ScaleByDpi(8);
            // size / 4 is integer division, so the inner gap shrinks in steps: size 8 gives 2,
            // size 10 also gives 2.
            g.DrawLine(pen, new Point(point.X, point.Y - size), new Point(point.X, point.Y - size / 4));
            g.DrawLine(pen, new Point(point.X, point.Y + size / 4), new Point(point.X, point.Y + size));
            g.DrawLine(pen, new Point(point.X - size, point.Y), new Point(point.X - size / 4, point.Y));
            g.DrawLine(pen, new Point(point.X + size / 4, point.Y), new Point(point.X + size, point.Y));
        }
        return bit;
    }
    /// <summary>
    /// Same crosshair on a 60-unit bitmap with a ring of radius 12; the ticks keep size 8, so at
    /// unit scale they reach only 8 units out and end inside the ring instead of crossing it.
    /// </summary>
    public static Image CreateLargeCrosshairIcon()
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(60), DpiHelper.ScaleByDpi(60));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(Color.Gray, 1))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            g.DrawCircleOutline(pen, point, DpiHelper.ScaleByDpi(12));
            int size = DpiHelper.ScaleByDpi(8);
            g.DrawLine(pen, new Point(point.X, point.Y - size), new Point(point.X, point.Y - size / 4));
            g.DrawLine(pen, new Point(point.X, point.Y + size / 4), new Point(point.X, point.Y + size));
            g.DrawLine(pen, new Point(point.X - size, point.Y), new Point(point.X - size / 4, point.Y));
            g.DrawLine(pen, new Point(point.X + size / 4, point.Y), new Point(point.X + size, point.Y));
        }
        return bit;
    }
    /// <summary>
    /// Draws a red X with a 2-unit pen inside the box (8,8,15,15), inset by Height/6 on each side.
    /// Taking ScaleByDpi(n) as n, 15/6 is 2, so the strokes go from (10,10) to (21,21) and from
    /// (10,21) to (21,10). The background stays transparent.
    /// </summary>
    public static Image CreateRedCrossIcon()
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(Color.FromArgb(197, 73, 73), DpiHelper.ScaleByDpi(2)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Height / 6, rectangle.Y + rectangle.Height / 6),
                    new Point(rectangle.X + rectangle.Width - rectangle.Height / 6, rectangle.Y + rectangle.Height - rectangle.Height / 6));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Height / 6, rectangle.Y + rectangle.Height - rectangle.Height / 6),
                    new Point(rectangle.X + rectangle.Width - rectangle.Height / 6, rectangle.Y + rectangle.Height / 6));
        }
        return bit;
    }
    /// <summary>
    /// Despite using a round-sounding brush colour, the shape is a filled square: FillSquare with
    /// radius 7 paints a 14-unit square centred on the bitmap, (8,8) to (22,22) at unit scale, with
    /// fast non-antialiased smoothing.
    /// </summary>
    public static Image CreateRedBallIcon()
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(197, 73, 73)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            g.FillSquare(brush, point, DpiHelper.ScaleByDpi(7));
        }
        return bit;
    }
    /// <summary>
    /// Draws a red T in a 2-unit pen: a bar along the top of the (8,8,15,15) box and a stem down
    /// its middle. With Width/6 = 2 and Width/2 = 7 at unit scale, the bar runs from (10,10) to
    /// (21,10) and the stem from (15,10) to (15,21). The fill argument does not change the drawing.
    /// </summary>
    public static Image CreateRedLineIcon(bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(Color.Gray, DpiHelper.ScaleByDpi(2)))
        {
            // The pen is created grey and recoloured before any line is drawn, so only the red
            // colour ever reaches the bitmap.
            pen.Color = Color.FromArgb(197, 73, 73);
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 6, rectangle.Y + rectangle.Width / 6),
                    new Point(rectangle.X + rectangle.Width - rectangle.Width / 6, rectangle.Y + rectangle.Width / 6));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Width / 6),
                    new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height - rectangle.Width / 6));
        }
        return bit;
    }
    /// <summary>
    /// Draws a kv circle outline in the (8,8,15,15) box and then a short text label, taken from
    /// StringTable.ays(1503816737) via DrawLabelInCircleTop, centred near the top of the circle.
    /// </summary>
    public static Image CreateLabeledCircleIcon(Color kv)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
            g.DrawEllipse(pen, rectangle);
            // Passes the bitmap centre and radius 6, so the label's layout box is 12 units square
            // starting at (10,9) at unit scale.
            g.DrawLabelInCircleTop(pen, point, DpiHelper.ScaleByDpi(6), kv);
        }
        return bit;
    }
    /// <summary>
    /// Draws the string from StringTable.ays(1503816737) in the font named by
    /// StringTable.ays(1503816761) at 10 points, in color, inside a square of side radius*2 centred
    /// on point and nudged right by ScaleByDpi(1). The text is centred horizontally and aligned to
    /// the top of that square. It sets TextRenderingHint to AntiAlias on the caller's Graphics, and
    /// that setting stays in force for later drawing on the same surface.
    /// </summary>
    public static void DrawLabelInCircleTop(this Graphics g, Pen pen, Point point, int radius, Color color)
    {
        // Example: point (15,15) and radius 6 give the box (10,9,12,12) when ScaleByDpi(1) is 1.
        Rectangle rect = new Rectangle(point.X - radius + DpiHelper.ScaleByDpi(1), point.Y - radius, radius * 2, radius * 2);
        using (StringFormat format = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Near
        })
        using (SolidBrush drawBrush = new SolidBrush(color))
        {
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            g.DrawString(StringTable.ays(1503816737), new Font(StringTable.ays(1503816761), 10f), drawBrush, rect, format);
        }
    }
    /// <summary>
    /// Same layout as DrawLabelInCircleTop, with the same font and alignment, but draws the string
    /// from StringTable.ays(1503816704). It also leaves TextRenderingHint set to AntiAlias on g.
    /// </summary>
    public static void DrawLabelInCircle(this Graphics g, Pen pen, Point point, int radius, Color color)
    {
        Rectangle rect = new Rectangle(point.X - radius + DpiHelper.ScaleByDpi(1), point.Y - radius, radius * 2, radius * 2);
        using (StringFormat format = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Near
        })
        using (SolidBrush drawBrush = new SolidBrush(color))
        {
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            g.DrawString(StringTable.ays(1503816704), new Font(StringTable.ays(1503816761), 10f), drawBrush, rect, format);
        }
    }
    /// <summary>
    /// Outlines the circle of the given radius around point by turning it into its bounding square,
    /// (point.X - radius, point.Y - radius) with side 2 * radius; for example point (15,15) and
    /// radius 8 give (7,7,16,16).
    /// </summary>
    public static void DrawCircleOutline(this Graphics g, Pen pen, Point point, int radius)
    {
        Rectangle rect = new Rectangle(point.X - radius, point.Y - radius, radius * 2, radius * 2);
        g.DrawEllipse(pen, rect);
    }
    /// <summary>
    /// Fills the disc with the same bounding square as DrawCircleOutline, so a fill and an outline
    /// of equal radius line up.
    /// </summary>
    public static void FillCircle(this Graphics g, SolidBrush brush, Point point, int radius)
    {
        Rectangle rect = new Rectangle(point.X - radius, point.Y - radius, radius * 2, radius * 2);
        g.FillEllipse(brush, rect);
    }
    /// <summary>
    /// Outlines the square of half-side radius around point; DrawRectangle strokes the right and
    /// bottom edges at x + width and y + height, so the outline frames a FillSquare of the same
    /// radius.
    /// </summary>
    public static void DrawSquareOutline(this Graphics g, Pen pen, Point point, int radius)
    {
        Rectangle rect = new Rectangle(point.X - radius, point.Y - radius, radius * 2, radius * 2);
        g.DrawRectangle(pen, rect);
    }
    /// <summary>
    /// Draws a horizontal line of half-length radius through point with a hole in the middle: the
    /// two pieces run from radius to radius/3 out on each side. With radius 9 they cover x-9 to x-3
    /// and x+3 to x+9; radius/3 is integer division, so radius 2 leaves no gap.
    /// </summary>
    public static void DrawHorizontalGapLine(this Graphics g, Pen pen, Point point, int radius)
    {
        Point left = new Point(point.X - radius, point.Y);
        Point leftInner = new Point(point.X - radius / 3, point.Y);
        Point rightInner = new Point(point.X + radius / 3, point.Y);
        Point right = new Point(point.X + radius, point.Y);
        g.DrawLine(pen, left, leftInner);
        g.DrawLine(pen, rightInner, right);
    }
    /// <summary>
    /// Vertical twin of DrawHorizontalGapLine: pieces from radius to radius/3 above and below
    /// point, leaving a centre gap of 2 * (radius / 3).
    /// </summary>
    public static void DrawVerticalGapLine(this Graphics g, Pen pen, Point point, int radius)
    {
        Point top = new Point(point.X, point.Y - radius);
        Point topInner = new Point(point.X, point.Y - radius / 3);
        Point bottomInner = new Point(point.X, point.Y + radius / 3);
        Point bottom = new Point(point.X, point.Y + radius);
        g.DrawLine(pen, top, topInner);
        g.DrawLine(pen, bottomInner, bottom);
    }
    /// <summary>
    /// Draws an unbroken vertical line of length 2 * radius centred on point.
    /// </summary>
    public static void DrawVerticalLine(this Graphics g, Pen pen, Point point, int radius)
    {
        g.DrawLine(pen, new Point(point.X, point.Y - radius), new Point(point.X, point.Y + radius));
    }
    /// <summary>
    /// Fills the square of half-side radius around point; it takes any Brush, so shared brushes
    /// such as Brushes.White can be passed.
    /// </summary>
    public static void FillSquare(this Graphics g, Brush brush, Point point, int radius)
    {
        Rectangle rect = new Rectangle(point.X - radius, point.Y - radius, radius * 2, radius * 2);
        g.FillRectangle(brush, rect);
    }
    /// <summary>
    /// Draws an ellipse outline in kv inside the (8,8,15,15) box with antialiasing. visible
    /// switches the pen to a 3-on, 3-off dash, and rectflag adds a faint black fill at alpha 20
    /// under the outline.
    /// </summary>
    public static Image CreateEllipseIcon(Color kv, bool visible, bool rectflag)
    {
        Rectangle rect = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
        using (Pen penx = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            if (visible)
            {
                // A DashPattern is measured in multiples of the pen width, so with a 1-unit pen
                // the dashes and gaps are 3 units each.
                penx.DashPattern = new float[] { 3, 3 };
            }
            if (rectflag)
            {
                // The fill goes down before DrawEllipse so the outline is painted over its edge.
                g.FillEllipse(brush, rect);
            }
            g.DrawEllipse(penx, rect);
        }
        return bit;
    }
    /// <summary>
    /// Rectangle version of CreateEllipseIcon with the same flags: visible dashes the kv outline,
    /// rectflag adds the alpha-20 black fill first. It uses HighSpeed smoothing, so axis-aligned
    /// edges stay crisp.
    /// </summary>
    public static Image CreateRectangleIcon(Color kv, bool visible, bool rectflag)
    {
        Rectangle rect = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
        using (Pen penx = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            if (visible)
            {
                penx.DashPattern = new float[] { 3, 3 };
            }
            if (rectflag)
            {
                g.FillRectangle(brush, rect);
            }
            g.DrawRectangle(penx, rect);
        }
        return bit;
    }
    /// <summary>
    /// Always draws the alpha-20 black fill and a solid kv outline in the (8,8,15,15) box, matching
    /// CreateRectangleIcon with rectflag set and visible cleared.
    /// </summary>
    public static Image CreateFilledRectangleIcon(Color kv)
    {
        Rectangle rect = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.FillRectangle(brush, rect);
            g.DrawRectangle(pen, rect);
        }
        return bit;
    }
    /// <summary>
    /// Draws a square tinted with kv at alpha 40, outlines it in kv, and places the label from
    /// DrawLabelInCircle at the bitmap centre with radius 6. Color.FromArgb(40, kv) keeps kv's red,
    /// green and blue and replaces only its alpha.
    /// </summary>
    public static Image CreateRectangleWithCircleIcon(Color kv)
    {
        Rectangle rect = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(40, kv)))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.FillRectangle(brush, rect);
            g.DrawRectangle(pen, rect);
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            g.DrawLabelInCircle(pen, point, DpiHelper.ScaleByDpi(6), kv);
        }
        return bit;
    }
    /// <summary>
    /// Draws the (8,8,15,15) square tinted with kv at alpha 40 and outlined in solid kv, with no
    /// label; the code is the same as CreateSoftSquareIcon.
    /// </summary>
    public static Image CreateTintedSquareIcon(Color kv)
    {
        Rectangle rect = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(40, kv)))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.FillRectangle(brush, rect);
            g.DrawRectangle(pen, rect);
        }
        return bit;
    }
    /// <summary>
    /// Produces the same image as CreateTintedSquareIcon for the same kv: an alpha-40 kv fill with
    /// a solid kv outline.
    /// </summary>
    public static Image CreateSoftSquareIcon(Color kv)
    {
        Rectangle rect = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(40, kv)))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.FillRectangle(brush, rect);
            g.DrawRectangle(pen, rect);
        }
        return bit;
    }
    /// <summary>
    /// Draws one straight segment from start to end; DrawLines with exactly two points is a single
    /// line.
    /// </summary>
    public static void DrawSegment(this Graphics g, Pen pen, Point start, Point end)
    {
        Point[] points = new Point[] { start, end };
        g.DrawLines(pen, points);
    }
    /// <summary>
    /// Outlines a T-shaped polygon inside the (8,8,15,15) box: a bar two ScaleByDpi(1) steps tall
    /// across the top and a stem two steps wide down the middle. The pen is
    /// ThemeColors.HighlightBlue when visible is true, otherwise ThemeColors.MediumGray at alpha
    /// 150. At unit scale the bar spans y 8 to 10 and the stem spans x 14 to 16 down to y 23.
    /// </summary>
    public static Image CreateHighlightedPolygonIcon(bool visible)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            // Color.FromArgb(150, ...) keeps MediumGray's colour and makes it partly transparent
            // so the unselected state reads as dimmed.
            Color color = Color.FromArgb(150, ThemeColors.MediumGray);
            if (visible)
            {
                color = ThemeColors.HighlightBlue;
            }
            using (Pen pen = new Pen(color, DpiHelper.ScaleByDpi(1)))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                // The last point repeats the first; DrawPolygon closes the shape on its own, so
                // the repeat only adds a zero-length edge.
                g.DrawPolygon(pen, new Point[] {
                    new Point(rectangle.X, rectangle.Y),
                    new Point(rectangle.X + rectangle.Width, rectangle.Y),
                    new Point(rectangle.X + rectangle.Width, rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X + rectangle.Width / 2 + DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X + rectangle.Width / 2 + DpiHelper.ScaleByDpi(1), rectangle.Y + rectangle.Height),
                    new Point(rectangle.X + rectangle.Width / 2 - DpiHelper.ScaleByDpi(1), rectangle.Y + rectangle.Height),
                    new Point(rectangle.X + rectangle.Width / 2 - DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X, rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X, rectangle.Y)
                });
            }
        }
        return bit;
    }
    /// <summary>
    /// Draws two overlapping sheets in kv outlines. The front sheet is a square of side Height*4/5
    /// moved in by Width/5, and the back sheet is an open L-shaped outline whose visible edges stop
    /// where they meet the front sheet. At unit scale 15/5 is 3 and 15*4/5 is 12, so the front
    /// sheet is (11,11,12,12) and the back path goes (11,20), (8,20), (8,8), (20,8), (20,11).
    /// </summary>
    public static Image CreateDocumentIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Rectangle rect = new Rectangle(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width / 5, rectangle.Height * 4 / 5, rectangle.Height * 4 / 5);
            Point[] points = {
                new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Width / 5)};
            // DrawLines leaves the path open, so no edge is drawn across the front sheet between
            // its two ends.
            g.DrawLines(pen, points);
            g.DrawRectangle(pen, rect);
        }
        return bit;
    }
    /// <summary>
    /// Same two-sheet drawing as CreateDocumentIcon, over an opaque white background that covers
    /// the full 30-unit bitmap, with antialiasing on.
    /// </summary>
    public static Image CreateFilledDocumentIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush solidBrush = new SolidBrush(Color.White))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            // The fill size uses ScaleByDpi(30) again, matching the bitmap's own size so the whole
            // surface becomes white.
            g.FillRectangle(solidBrush, new Rectangle(0, 0, DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30)));
            Rectangle rect = new Rectangle(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width / 5, rectangle.Height * 4 / 5, rectangle.Height * 4 / 5);
            Point[] points = {
                new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Width / 5)};
            g.DrawLines(pen, points);
            g.DrawRectangle(pen, rect);
        }
        return bit;
    }
    /// <summary>
    /// Two-sheet drawing where the back sheet is shaded: the five path points are filled as a
    /// closed polygon with kv at alpha 80, then outlined, and the front sheet is filled white and
    /// outlined on top. The white fill must come after the tinted polygon, since it covers the part
    /// of the tint that overlaps the front sheet.
    /// </summary>
    public static Image CreateShadedDocumentIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush filler = new SolidBrush(Color.FromArgb(80, kv)))
        using (SolidBrush white = new SolidBrush(Color.White))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Rectangle rect = new Rectangle(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width / 5, rectangle.Height * 4 / 5, rectangle.Height * 4 / 5);
            Point[] points = {
                new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Width / 5)};

            // FillPolygon closes the open path with an edge from its last point back to its first,
            // and that edge crosses the area the white front sheet covers next.
            g.FillPolygon(filler, points);
            g.DrawLines(pen, points);

            g.FillRectangle(white, rect);
            g.DrawRectangle(pen, rect);
        }
        return bit;
    }
    /// <summary>
    /// Adds three parallel rising diagonals inside the front sheet of the two-sheet drawing: one
    /// across the whole sheet and one in each of its top-left and bottom-right quarters. Taking
    /// ScaleByDpi(n) as n with the front sheet at (11,11,12,12), the long stroke runs from (14,20)
    /// to (20,14), the top-left one from (13,15) to (15,13) and the bottom-right one from (19,21)
    /// to (21,19).
    /// </summary>
    public static Image CreateDocumentDiagramIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Rectangle rect = new Rectangle(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width / 5, rectangle.Height * 4 / 5, rectangle.Height * 4 / 5);
            Point[] points = {
                new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Width / 5)};
            g.DrawLines(pen, points);
            g.DrawRectangle(pen, rect);
            // The sheet outlines are drawn without antialiasing so they stay sharp; smoothing is
            // switched on only for the diagonals that follow.
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rect.X + rect.Height / 4, rect.Y + rect.Height - rect.Height / 4), new Point(rect.X + rect.Width - rect.Height / 4, rect.Y + rect.Height / 4));
            Rectangle rectq = new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2);
            Rectangle rectw = new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2);
            g.DrawLine(pen, new Point(rectq.X + rectq.Height / 3, rectq.Y + rectq.Height - rectq.Height / 3), new Point(rectq.X + rectq.Width - rectq.Height / 3, rectq.Y + rectq.Height / 3));
            g.DrawLine(pen, new Point(rectw.X + rectw.Height / 3, rectw.Y + rectw.Height - rectw.Height / 3), new Point(rectw.X + rectw.Width - rectw.Height / 3, rectw.Y + rectw.Height / 3));
        }
        return bit;
    }
    /// <summary>
    /// Draws text left-aligned and vertically centred in rect, using a brush made from color that
    /// is released after the call.
    /// </summary>
    public static void DrawTextLeftAligned(this Graphics g, string text, Font font, Color color, Rectangle rect)
    {
        using (StringFormat format = new StringFormat()
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center
        })
        using (Brush drawBrush = new SolidBrush(color))
        {
            g.DrawString(text, font, drawBrush, rect, format);
        }
    }
    /// <summary>
    /// Draws the two-sheet glyph on a white background, then writes the fullwidth letter "Ａ" in
    /// grey in a 9-point regular font, left-aligned in the front sheet. The text box is the front
    /// sheet moved down by ScaleByDpi(1), which lowers the letter slightly within the sheet.
    /// </summary>
    public static Image CreateLabeledDocumentIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            using (SolidBrush solidBrush = new SolidBrush(Color.White))
            {
                // The white fill reaches one pixel outside the bitmap on the top and left so every
                // pixel is covered.
                g.FillRectangle(solidBrush, -1, -1, bit.Size.Width + 1, bit.Size.Height + 1);
            }
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Rectangle rect = new Rectangle(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width / 5, rectangle.Height * 4 / 5, rectangle.Height * 4 / 5);
            Point[] points = new Point[] {
                new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Width / 5)
            };
            g.DrawLines(pen, points);
            g.DrawRectangle(pen, rect);
            g.SmoothingMode = SmoothingMode.HighQuality;
            Font font = new Font("微软雅黑", 9, FontStyle.Regular);
            // rect is a value type, so moving it down here changes only the text box, after the
            // front sheet has already been drawn with the original position.
            rect.Y = rect.Y + DpiHelper.ScaleByDpi(1);
            g.DrawTextLeftAligned("Ａ", font, Color.Gray, rect);
        }
        return bit;
    }
    /// <summary>
    /// Draws the two-sheet glyph on white and adds two short horizontal lines across the middle
    /// third of the front sheet, at one third and two thirds of its height. For the front sheet
    /// (11,11,12,12) at unit scale, both lines run from x 15 to 19, at y 15 and y 19.
    /// </summary>
    public static Image CreateDocumentListIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            using (SolidBrush solidBrush = new SolidBrush(Color.White))
            {
                g.FillRectangle(solidBrush, -1, -1, bit.Size.Width + 1, bit.Size.Height + 1);
            }
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Rectangle rect = new Rectangle(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width / 5, rectangle.Height * 4 / 5, rectangle.Height * 4 / 5);
            Point[] points = {
                new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y + rectangle.Width * 4 / 5),
                new Point(rectangle.X, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y),
                new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Width / 5)};
            g.DrawLines(pen, points);
            g.DrawRectangle(pen, rect);
            g.DrawLine(pen, new Point(rect.X + rect.Width / 3, rect.Y + rect.Height / 3), new Point(rect.X + rect.Width * 2 / 3, rect.Y + rect.Height / 3));
            g.DrawLine(pen, new Point(rect.X + rect.Width / 3, rect.Y + rect.Height * 2 / 3), new Point(rect.X + rect.Width * 2 / 3, rect.Y + rect.Height * 2 / 3));
        }
        return bit;
    }
    /// <summary>
    /// Draws text centred both ways in rect with a brush made from color and released after the
    /// call.
    /// </summary>
    public static void DrawTextCentered(this Graphics g, string text, Font font, Color color, Rectangle rect)
    {
        using (StringFormat format = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        })
        using (Brush drawBrush = new SolidBrush(color))
        {
            g.DrawString(text, font, drawBrush, rect, format);
        }
    }
    /// <summary>
    /// Fills the whole bitmap with background, then draws in kv an upward arrow above an open tray.
    /// Taking ScaleByDpi(n) as n, rect is (15,8,7,7): the shaft is x 15 from y 9 to 21, the arrow's
    /// arms go from (15,8) to (20,15) and (10,15), the tray floor runs (8,23) to (23,23) and its
    /// walls rise 7*2/3 = 4 units to y 19.
    /// </summary>
    public static Image CreateTwoToneIcon(Color kv, Color background)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (SolidBrush solidBrush = new SolidBrush(background))
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.FillRectangle(solidBrush, -1, -1, bit.Size.Width + 1, bit.Size.Height + 1);
            Rectangle rect = new Rectangle(rectangle.X + rectangle.Width / 2, rectangle.Y, rectangle.Width / 2, rectangle.Height / 2);
            // The +1 and -2 offsets are plain pixels, not passed through ScaleByDpi, so they stay
            // fixed at every DPI.
            g.DrawLine(pen, new Point(rect.X, rectangle.Y + 1), new Point(rect.X, rectangle.Y + rectangle.Height - 2));
            g.DrawLine(pen, new Point(rect.X, rectangle.Y), new Point(rect.X + rect.Width * 3 / 4, rectangle.Y + rectangle.Height / 2));
            g.DrawLine(pen, new Point(rect.X, rectangle.Y), new Point(rect.X - rect.Width * 3 / 4, rectangle.Y + rectangle.Height / 2));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X, rectangle.Y + rectangle.Height - rect.Width * 2 / 3));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height),
                            new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height - rect.Width * 2 / 3));
        }
        return bit;
    }
    /// <summary>
    /// Draws a magnifier in kv: a circle of diameter Height*2/3 at the top-left of the (8,8,15,15)
    /// box and a handle from just inside its lower right out to the box corner. At unit scale the
    /// circle is (8,8,10,10) and the handle runs from (17,17) to (23,23).
    /// </summary>
    public static Image CreateSearchIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle rect = new Rectangle(rectangle.X, rectangle.Y, rectangle.Height * 2 / 3, rectangle.Height * 2 / 3);
            g.DrawEllipse(pen, rect);
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Height * 2 / 3 - 1, rectangle.Y + rectangle.Height * 2 / 3 - 1),
                            new Point(rectangle.X + rectangle.Height, rectangle.Y + rectangle.Height));
        }
        return bit;
    }
    /// <summary>
    /// Draws a selection frame on a 28-unit bitmap: the square (7,7,14,14) outlined in kv with a
    /// small grab handle of half-side 2 at each corner. The background and handle interiors are
    /// white, or light grey (230,230,230) when fill is true. Order matters: the frame is drawn
    /// first, then the handle fills hide its corners, then the handle outlines go on top.
    /// </summary>
    public static Image CreateSelectionIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(7), DpiHelper.ScaleByDpi(7), DpiHelper.ScaleByDpi(14), DpiHelper.ScaleByDpi(14));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(28), DpiHelper.ScaleByDpi(28));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            using (SolidBrush shadow1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                if (fill)
                {
                    // Recolouring brush makes the background and handle interiors share one
                    // colour, so the handles look punched out of whatever background was chosen.
                    brush.Color = shadow1.Color;
                }
                g.FillRectangle(brush, 0, 0, bit.Size.Width, bit.Size.Height);
                g.DrawRectangle(pen, rectangle);
                Point[] points = new Point[4];
                points[0] = new Point(rectangle.X, rectangle.Y);
                points[1] = new Point(rectangle.X + rectangle.Width, rectangle.Y);
                points[2] = new Point(rectangle.X, rectangle.Y + rectangle.Height);
                points[3] = new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
                g.FillSquare(brush, points[0], DpiHelper.ScaleByDpi(2));
                g.FillSquare(brush, points[1], DpiHelper.ScaleByDpi(2));
                g.FillSquare(brush, points[2], DpiHelper.ScaleByDpi(2));
                g.FillSquare(brush, points[3], DpiHelper.ScaleByDpi(2));
                g.DrawSquareOutline(pen, points[0], DpiHelper.ScaleByDpi(2));
                g.DrawSquareOutline(pen, points[1], DpiHelper.ScaleByDpi(2));
                g.DrawSquareOutline(pen, points[2], DpiHelper.ScaleByDpi(2));
                g.DrawSquareOutline(pen, points[3], DpiHelper.ScaleByDpi(2));
            }
        }
        return bit;
    }
    /// <summary>
    /// Draws three tall narrow kv column outlines in the (8,8,16,16) box on a 32-unit bitmap, over
    /// a white background or light grey when fill is true. Each column is Width/5 wide and starts
    /// at 0, 2/5 and 4/5 of the width, shifted right by ScaleByDpi(2). At unit scale that is width
    /// 3 at x 10, 16 and 22.
    /// </summary>
    public static Image CreateColumnsIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            // Despite its name, shadow is used only as the horizontal offset applied to all three
            // columns.
            int shadow = DpiHelper.ScaleByDpi(2);
            using (SolidBrush shadow1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                if (fill)
                {
                    g.FillRectangle(shadow1, 0, 0, bit.Size.Width, bit.Size.Height);
                }
                else
                {
                    g.FillRectangle(brush, 0, 0, bit.Size.Width, bit.Size.Height);
                }
            }
            g.DrawRectangle(pen, new Rectangle(rectangle.X + shadow, rectangle.Y, rectangle.Width / 5, rectangle.Height));
            g.DrawRectangle(pen, new Rectangle(rectangle.X + rectangle.Width * 2 / 5 + shadow, rectangle.Y, rectangle.Width / 5, rectangle.Height));
            g.DrawRectangle(pen, new Rectangle(rectangle.X + rectangle.Width * 4 / 5 + shadow, rectangle.Y, rectangle.Width / 5, rectangle.Height));
        }
        return bit;
    }
    /// <summary>
    /// Draws, on a white or light grey (fill) 32-unit background, four dashed kv lines placed at
    /// the box centre plus and minus size, and a solid vertical kv line through the centre. With
    /// centre 16 and size 8 at unit scale, the dashed lines fall on x 8 and 24 and y 8 and 24,
    /// which are the box's own edges, so they form a dashed square. The solid line runs from y 11
    /// to 21.
    /// </summary>
    public static Image CreateCrossHatchIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)), pen1 = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            // Only the first pen is dashed; pen1 stays solid for the centre line.
            pen.DashStyle = DashStyle.Dash;
            g.SmoothingMode = SmoothingMode.HighSpeed;
            int size = DpiHelper.ScaleByDpi(8);
            using (SolidBrush shadow1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                if (fill)
                {
                    g.FillRectangle(shadow1, 0, 0, bit.Size.Width, bit.Size.Height);
                }
                else
                {
                    g.FillRectangle(brush, 0, 0, bit.Size.Width, bit.Size.Height);
                }
            }
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 - size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 - size));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 + size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 + size));
            // length is a plain pixel count, not scaled by DPI, so the centre line's margin stays
            // 3 at every DPI.
            int length = 3;
            g.DrawLine(pen1, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + length), new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height - length));
        }
        return bit;
    }
    /// <summary>
    /// Same dashed square and background as CreateCrossHatchIcon, with the solid centre line
    /// horizontal instead of vertical: at unit scale it runs from x 11 to 21 at y 16.
    /// </summary>
    public static Image CreateDashedHatchIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)), pen1 = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            pen.DashStyle = DashStyle.Dash;
            g.SmoothingMode = SmoothingMode.HighSpeed;
            int size = DpiHelper.ScaleByDpi(8);
            using (SolidBrush shadow1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                if (fill)
                {
                    g.FillRectangle(shadow1, 0, 0, bit.Size.Width, bit.Size.Height);
                }
                else
                {
                    g.FillRectangle(brush, 0, 0, bit.Size.Width, bit.Size.Height);
                }
            }
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 - size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 - size));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 + size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 + size));
            int length = 3;
            g.DrawLine(pen1, new Point(rectangle.X + length, rectangle.Y + rectangle.Height / 2), new Point(rectangle.X + rectangle.Width - length, rectangle.Y + rectangle.Height / 2));
        }
        return bit;
    }
    /// <summary>
    /// Dashed kv square on a white or light grey (fill) background, with a vertical centre line
    /// drawn with the shared red 1-pixel pen, so that line is red whatever kv is.
    /// </summary>
    public static Image CreateVerticalHatchIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            pen.DashStyle = DashStyle.Dash;
            g.SmoothingMode = SmoothingMode.HighSpeed;
            int size = DpiHelper.ScaleByDpi(8);
            using (SolidBrush shadow = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush shadow1 = new SolidBrush(Color.White))
            {
                if (fill)
                {
                    g.FillRectangle(shadow, 0, 0, bit.Size.Width, bit.Size.Height);
                }
                else
                {
                    g.FillRectangle(shadow1, 0, 0, bit.Size.Width, bit.Size.Height);
                }
            }
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 - size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 - size));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 + size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 + size));
            int length = 3;
            // Pens.Red is a shared system pen and is not created here, so it is not part of the
            // using block.
            g.DrawLine(Pens.Red, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + length), new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height - length));
        }
        return bit;
    }
    /// <summary>
    /// Horizontal counterpart of CreateVerticalHatchIcon: dashed kv square plus a red 1-pixel
    /// horizontal centre line, from x 11 to 21 at y 16 at unit scale.
    /// </summary>
    public static Image CreateHorizontalHatchIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            pen.DashStyle = DashStyle.Dash;
            g.SmoothingMode = SmoothingMode.HighSpeed;
            int size = DpiHelper.ScaleByDpi(8);
            using (SolidBrush shadow = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush shadow1 = new SolidBrush(Color.White))
            {
                if (fill)
                {
                    g.FillRectangle(shadow, 0, 0, bit.Size.Width, bit.Size.Height);
                }
                else
                {
                    g.FillRectangle(shadow1, 0, 0, bit.Size.Width, bit.Size.Height);
                }
            }
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 - size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 - size));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 + size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 + size));
            int length = 3;
            g.DrawLine(Pens.Red, new Point(rectangle.X + length, rectangle.Y + rectangle.Height / 2), new Point(rectangle.X + rectangle.Width - length, rectangle.Y + rectangle.Height / 2));
        }
        return bit;
    }
    /// <summary>
    /// Fills the (8,8,16,16) box with kv at alpha 20 and draws a solid kv line along each of its
    /// edges; centre plus and minus size lands exactly on those edges when size equals half the box
    /// side. The area outside the box stays transparent, and fill does not change the drawing.
    /// </summary>
    public static Image CreateGridIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            int size = DpiHelper.ScaleByDpi(8);
            using (SolidBrush shadow = new SolidBrush(Color.FromArgb(20, kv)))
            {
                g.FillRectangle(shadow, rectangle);
            }
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 - size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 - size));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 + size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 + size));
        }
        return bit;
    }
    /// <summary>
    /// Draws the tinted box with solid kv edges as CreateGridIcon does, then a dashed kv line
    /// across the middle, from x 11 to 21 at y 16 at unit scale.
    /// </summary>
    public static Image CreateDashedGridIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            int size = DpiHelper.ScaleByDpi(8);
            using (SolidBrush shadow = new SolidBrush(Color.FromArgb(20, kv)))
            {
                g.FillRectangle(shadow, rectangle);
            }
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 - size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 - size));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 + size), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 + size));
            int length = 3;
            // The dash style is switched only after the four edges are drawn, so the edges stay
            // solid and only the middle line is dashed.
            pen.DashStyle = DashStyle.Dash;
            g.DrawLine(pen, new Point(rectangle.X + length, rectangle.Y + rectangle.Height / 2), new Point(rectangle.X + rectangle.Width - length, rectangle.Y + rectangle.Height / 2));
        }
        return bit;
    }
    /// <summary>
    /// Draws a 2-by-2 grid in kv over a white or light grey (fill) 32-unit background: three
    /// vertical and three horizontal lines at the box centre minus size, the centre and the centre
    /// plus size. At unit scale they fall at 8, 16 and 24 on each axis.
    /// </summary>
    public static Image CreateSelectableGridIcon(Color kv, bool fill)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            int size = DpiHelper.ScaleByDpi(8);
            using (SolidBrush shadow1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                if (fill)
                {
                    g.FillRectangle(shadow1, 0, 0, bit.Size.Width, bit.Size.Height);
                }
                else
                {
                    g.FillRectangle(brush, 0, 0, bit.Size.Width, bit.Size.Height);
                }
            }
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y),
                            new Point(rectangle.X + rectangle.Width / 2 - size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y),
                            new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y),
                            new Point(rectangle.X + rectangle.Width / 2 + size, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 - size),
                            new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 - size));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2),
                            new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2 + size),
                            new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2 + size));
        }
        return bit;
    }
    /// <summary>
    /// Draws a square of half-side 8 around the bitmap centre with its top-left quarter shaded at
    /// alpha 100 of kv and its bottom-right quarter at alpha 40, outlined in kv, and then overlays
    /// a plus-shaped outline whose arms are two ScaleByDpi(1) steps thick and reach the square's
    /// edges. Taking ScaleByDpi(n) as n the square is (7,7,16,16) and the plus arms span 14 to 16.
    /// visible does not change the drawing.
    /// </summary>
    public static Image CreateCrossBadgeIcon(Color kv, bool visible)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            using (Pen pen = new Pen(kv))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, kv)))
            using (SolidBrush brush1 = new SolidBrush(Color.FromArgb(40, kv)))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                Rectangle rect = new Rectangle(point.X - DpiHelper.ScaleByDpi(8), point.Y - DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8) * 2, DpiHelper.ScaleByDpi(8) * 2);
                // The quarter fills are drawn before the square outline so the outline stays
                // visible over their edges.
                g.FillRectangle(brush, new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2));
                g.FillRectangle(brush1, new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2));
                g.DrawSquareOutline(pen, point, DpiHelper.ScaleByDpi(8));
            }

            using (Pen pen = new Pen(kv))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                Rectangle rect = new Rectangle(point.X - DpiHelper.ScaleByDpi(8), point.Y - DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8) * 2, DpiHelper.ScaleByDpi(8) * 2);
                // The points trace the plus clockwise from the top of its upper arm, turning at
                // each inner corner next to the centre; the final point repeats the first.
                Point[] points = {
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), rect.Y),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X + rect.Width, point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X + rect.Width, point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), rect.Y + rect.Height),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y + rect.Height),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X, point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X, point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y)
                };
                g.DrawPolygon(pen, points);
            }
        }

        return bit;
    }
    /// <summary>
    /// Draws a plus in kv with a small white square handle at each of its four ends, over a light
    /// grey background when visible is true or white otherwise. With dash 2 and the (8,8,16,16) box
    /// at unit scale, the arms run from x 10 to 22 at y 16 and from y 10 to 22 at x 16, and each
    /// handle is a 4-unit square centred on an arm end.
    /// </summary>
    public static Image CreateAddButtonIcon(Color kv, bool visible)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen1 = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            using (SolidBrush shadow = new SolidBrush(Color.FromArgb(230, 230, 230)))
            using (SolidBrush shadow1 = new SolidBrush(Color.White))
            {
                if (visible)
                {
                    g.FillRectangle(shadow, 0, 0, bit.Size.Width, bit.Size.Height);
                }
                else
                {
                    g.FillRectangle(shadow1, 0, 0, bit.Size.Width, bit.Size.Height);
                }
            }
            // dash is a plain pixel count, not scaled, so the arms always stop 2 pixels short of
            // the box edge.
            int dash = 2;
            g.DrawLine(pen1, new Point(rectangle.X + dash, rectangle.Y + rectangle.Height / 2), new Point(rectangle.X + rectangle.Width - dash, rectangle.Y + rectangle.Height / 2));
            g.DrawLine(pen1, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + dash), new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height - dash));
            Point[] points1 = { new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + dash),
                                new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height - dash),
                                new Point(rectangle.X + dash, rectangle.Y + rectangle.Height / 2),
                                new Point(rectangle.X + rectangle.Width - dash, rectangle.Y + rectangle.Height / 2) };
            // Each handle is filled before it is outlined, and after the arms, so its white
            // interior hides the arm's end underneath.
            for (int i = 0; i < 4; i++)
            {
                g.FillSquare(Brushes.White, points1[i], DpiHelper.ScaleByDpi(2));
                g.DrawSquareOutline(pen1, points1[i], DpiHelper.ScaleByDpi(2));
            }
        }
        return bit;
    }
    /// <summary>
    /// Draws text aligned to the top-left corner of rect. Unlike the other text helpers it is not
    /// an extension method, so it is called as IconFactory.DrawTextTopLeft(g, ...).
    /// </summary>
    public static void DrawTextTopLeft(Graphics g, string text, Font font, Color color, Rectangle rect)
    {
        using (StringFormat format = new StringFormat()
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Near,
        })
        using (Brush drawBrush = new SolidBrush(color))
        {
            g.DrawString(text, font, drawBrush, rect, format);
        }
    }
    /// <summary>
    /// Shades the top-left quarter of the (8,8,15,15) box with kv at alpha 100 and the bottom-right
    /// quarter at alpha 40, then outlines the full box in kv. Width/2 is 7, so at unit scale the
    /// quarters are (8,8,7,7) and (15,15,7,7).
    /// </summary>
    public static Image CreateHalfShadedSquareIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(100, kv)))
        using (SolidBrush squar = new SolidBrush(Color.FromArgb(40, kv)))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.FillRectangle(solidBrush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width / 2, rectangle.Height / 2));
            g.FillRectangle(squar, new Rectangle(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2, rectangle.Width / 2, rectangle.Height / 2));
            g.DrawRectangle(pen, rectangle);
        }
        return bit;
    }
    /// <summary>
    /// Outlines the (8,8,15,15) box in kv and draws three parallel rising diagonals, one across the
    /// box and one in each of its top-left and bottom-right quarters. At unit scale the long stroke
    /// goes from (11,20) to (20,11), the small ones from (10,13) to (13,10) and from (17,20) to
    /// (20,17).
    /// </summary>
    public static Image CreateSquareCrossIcon(Color kv)
    {
        Rectangle rect = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.DrawRectangle(pen, rect);
            g.DrawLine(pen, new Point(rect.X + rect.Height / 4, rect.Y + rect.Height - rect.Height / 4), new Point(rect.X + rect.Width - rect.Height / 4, rect.Y + rect.Height / 4));
            Rectangle rectq = new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2);
            Rectangle rectw = new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2);
            g.DrawLine(pen, new Point(rectq.X + rectq.Height / 3, rectq.Y + rectq.Height - rectq.Height / 3), new Point(rectq.X + rectq.Width - rectq.Height / 3, rectq.Y + rectq.Height / 3));
            g.DrawLine(pen, new Point(rectw.X + rectw.Height / 3, rectw.Y + rectw.Height - rectw.Height / 3), new Point(rectw.X + rectw.Width - rectw.Height / 3, rectw.Y + rectw.Height / 3));
        }
        return bit;
    }
    /// <summary>
    /// Draws a horizontal kv shaft with its arrowhead at the left end. At unit scale the shaft is y
    /// 15 from x 9 to 23, and the two head strokes start at (8,15) and end at (13,10) and (13,21),
    /// using rect = (8,8,7,7) for the proportions.
    /// </summary>
    public static Image CreateArrowRightIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rectangle.X + 1, rectangle.Y + rectangle.Height / 2), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2));
            Rectangle rect = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width / 2, rectangle.Height / 2);
            g.DrawLine(pen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width - rect.Height / 3, rect.Y + rect.Height / 3));
            // The lower stroke's y uses rectangle.Height instead of rect.Height, which mirrors the
            // upper stroke about the shaft: 8 + 15 - 2 gives 21 against the upper stroke's 10.
            g.DrawLine(pen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width - rect.Height / 3, rect.Y + rectangle.Height - rect.Height / 3));
        }
        return bit;
    }
    /// <summary>
    /// Mirror of CreateArrowRightIcon with the head at the right end. At unit scale the shaft runs
    /// y 15 from x 8 to 21, and the head strokes go from (17,10) and (17,21) to the tip at (22,15),
    /// where rect is (15,8,7,7).
    /// </summary>
    public static Image CreateArrowLeftIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2), new Point(rectangle.X + rectangle.Width - 2, rectangle.Y + rectangle.Height / 2));
            Rectangle rect = new Rectangle(rectangle.X + rectangle.Width / 2, rectangle.Y, rectangle.Width / 2, rectangle.Height / 2);
            // The tip's y is rect.Y + rect.Width, which is the shaft's height only because rect is
            // square: 8 + 7 gives 15.
            g.DrawLine(pen, new Point(rect.X + rect.Height / 3, rect.Y + rect.Height / 3), new Point(rect.X + rect.Width, rect.Y + rect.Width));
            g.DrawLine(pen, new Point(rect.X + rect.Height / 3, rectangle.Y + rectangle.Height - rect.Height / 3), new Point(rect.X + rect.Width, rect.Y + rect.Width));
        }
        return bit;
    }
    /// <summary>
    /// Draws in kv a box with its top-right corner cut off, a short bar near the top, and an
    /// open-bottomed inner box in its lower half. At unit scale the outline goes (8,8), (19,8),
    /// (23,11), (23,23), (8,23), back to (8,8); the bar is y 11 from x 11 to 19, and the inner box
    /// runs from x 11 to 20 with its top at y 15.
    /// </summary>
    public static Image CreateFolderIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            // The last point repeats the first so DrawLines, which never closes a path by itself,
            // draws the left edge.
            Point[] positions = {
                                    new Point(rectangle.X, rectangle.Y),
                                    new Point(rectangle.X + rectangle.Width * 3 / 4, rectangle.Y),
                                    new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 4),
                                    new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height),
                                    new Point(rectangle.X, rectangle.Y + rectangle.Height),
                                    new Point(rectangle.X, rectangle.Y),
                                };
            g.DrawLines(pen, positions);
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 4, rectangle.Y + rectangle.Height / 5),
                            new Point(rectangle.X + rectangle.Width * 3 / 4, rectangle.Y + rectangle.Height / 5));
            // The inner path starts and ends on the outer bottom edge, so it leaves its bottom
            // side open.
            Point[] positions1 = {
                                    new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Height),
                                    new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Height / 2),
                                    new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Height / 2),
                                    new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Height)
                                };
            g.DrawLines(pen, positions1);
        }
        return bit;
    }
    /// <summary>
    /// Same outline as CreateFolderIcon drawn over an opaque white background that covers the whole
    /// 30-unit bitmap.
    /// </summary>
    public static Image CreateFilledFolderIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (SolidBrush squar = new SolidBrush(Color.White))
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.FillRectangle(squar, new Rectangle(0, 0, DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30)));
            Point[] positions = {
                                    new Point(rectangle.X, rectangle.Y),
                                    new Point(rectangle.X + rectangle.Width * 3 / 4, rectangle.Y),
                                    new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 4),
                                    new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height),
                                    new Point(rectangle.X, rectangle.Y + rectangle.Height),
                                    new Point(rectangle.X, rectangle.Y),
                                };
            g.DrawLines(pen, positions);
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 4, rectangle.Y + rectangle.Height / 5),
                            new Point(rectangle.X + rectangle.Width * 3 / 4, rectangle.Y + rectangle.Height / 5));
            Point[] positions1 = {
                                    new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Height),
                                    new Point(rectangle.X + rectangle.Width / 5, rectangle.Y + rectangle.Height / 2),
                                    new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Height / 2),
                                    new Point(rectangle.X + rectangle.Width * 4 / 5, rectangle.Y + rectangle.Height)
                                };
            g.DrawLines(pen, positions1);
        }
        return bit;
    }
    /// <summary>
    /// Draws a kv X on an opaque white 30-unit background, inset by Height/8 from the (8,8,15,15)
    /// box. At unit scale 15/8 is 1, so the strokes run from (9,9) to (22,22) and from (9,22) to
    /// (22,9).
    /// </summary>
    public static Image CreateCloseBoxIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (SolidBrush squar = new SolidBrush(Color.White))
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.FillRectangle(squar, new Rectangle(0, 0, DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30)));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Height / 8, rectangle.Y + rectangle.Height / 8),
                            new Point(rectangle.X + rectangle.Width - rectangle.Height / 8, rectangle.Y + rectangle.Height - rectangle.Height / 8));

            g.DrawLine(pen, new Point(rectangle.X + rectangle.Height / 8, rectangle.Y + rectangle.Height - rectangle.Height / 8),
                            new Point(rectangle.X + rectangle.Width - rectangle.Height / 8, rectangle.Y + rectangle.Height / 8));
        }
        return bit;
    }
    /// <summary>
    /// Draws the same kv X as CreateCloseBoxIcon but leaves the background transparent.
    /// </summary>
    public static Image CreateCrossIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Height / 8, rectangle.Y + rectangle.Height / 8),
                            new Point(rectangle.X + rectangle.Width - rectangle.Height / 8, rectangle.Y + rectangle.Height - rectangle.Height / 8));

            g.DrawLine(pen, new Point(rectangle.X + rectangle.Height / 8, rectangle.Y + rectangle.Height - rectangle.Height / 8),
                            new Point(rectangle.X + rectangle.Width - rectangle.Height / 8, rectangle.Y + rectangle.Height / 8));
        }
        return bit;
    }
    /// <summary>
    /// Draws a 2-unit kv diagonal rising across the (8,8,15,15) box, then a 2-unit white stroke
    /// that starts at the box's left midpoint and falls to the right, crossing and cutting through
    /// the diagonal because it is drawn last. The fill and rect arguments do not change the
    /// drawing. At unit scale the white stroke goes from (8,15) to (23,30).
    /// </summary>
    public static Image CreateDiagonalIcon(Color kv, bool fill, bool rect)
    {
        // Color's == compares the ARGB value and also whether the colour is named or known, so
        // only an unnamed colour built from these components matches; a match has its alpha
        // lowered to 165 while keeping its RGB.
        if (kv == Color.FromArgb(120, 120, 120))
        {
            kv = Color.FromArgb(165, kv);
        }
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(Color.White, DpiHelper.ScaleByDpi(2)))
        using (Pen pen1 = new Pen(kv, DpiHelper.ScaleByDpi(2)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen1, new Point(rectangle.X, rectangle.Y + rectangle.Width), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height / 2), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height + rectangle.Height / 2));
        }
        return bit;
    }
    /// <summary>
    /// Draws one kv line rising from the bottom-left to the top-right corner of the (8,8,15,15)
    /// box. fill makes the line dashed, 3 on and 3 off; rect first lays a 6-unit black stroke at
    /// alpha 20 along the same path as a soft halo. The halo must go first so the thin line is
    /// painted over it.
    /// </summary>
    public static Image CreateDashedArrowIcon(Color kv, bool fill, bool rect)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(Color.FromArgb(20, 0, 0, 0), DpiHelper.ScaleByDpi(6)))
        using (Pen pen1 = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            if (fill)
            {
                pen1.DashPattern = new float[] { 3, 3 };
            }
            if (rect)
            {
                g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            }
            g.DrawLine(pen1, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y));
        }
        return bit;
    }
    /// <summary>
    /// Draws the rising kv diagonal with corner brackets at both ends in a fixed grey
    /// (152,152,152), dashing the diagonal when fill is true. At unit scale the top-right bracket
    /// runs from x 18 to 23 on y 8 and down x 23 to y 13, and the bottom-left one from x 8 to 13 on
    /// y 23 and up x 8 to y 18. When rect is true, all five strokes are first laid down as 6-unit
    /// alpha-20 halos.
    /// </summary>
    public static Image CreateFrameArrowIcon(Color kv, bool fill, bool rect)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen1 = new Pen(Color.FromArgb(152, 152, 152), DpiHelper.ScaleByDpi(1)))
        using (Pen pen = new Pen(Color.FromArgb(20, 0, 0, 0), DpiHelper.ScaleByDpi(6)))
        using (Pen penx = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            if (fill)
            {
                penx.DashPattern = new float[] { 3, 3 };
            }
            // The halos are drawn before the real strokes, so each thin line sits on top of its
            // wider shadow.
            if (rect)
            {
                g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y));
                g.DrawLine(pen, new Point(rectangle.X + rectangle.Width * 2 / 3, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y));
                g.DrawLine(pen, new Point(rectangle.X + rectangle.Width, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 3));
                g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width / 3, rectangle.Y + rectangle.Height));
                g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height * 2 / 3), new Point(rectangle.X, rectangle.Y + rectangle.Height));
            }
            g.DrawLine(penx, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen1, new Point(rectangle.X + rectangle.Width * 2 / 3, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen1, new Point(rectangle.X + rectangle.Width, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 3));
            g.DrawLine(pen1, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width / 3, rectangle.Y + rectangle.Height));
            g.DrawLine(pen1, new Point(rectangle.X, rectangle.Y + rectangle.Height * 2 / 3), new Point(rectangle.X, rectangle.Y + rectangle.Height));
        }
        return bit;
    }
    /// <summary>
    /// Draws a rising kv diagonal with a bracket at its top-right end whose arms are half the box
    /// long: at unit scale along y 8 from x 15 to 23 and down x 23 from y 8 to 15, which reads as
    /// an arrowhead pointing up and right.
    /// </summary>
    public static Image CreateCornerIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2));
        }
        return bit;
    }
    /// <summary>
    /// Draws a rising diagonal with short brackets at both ends, one third of the box long (5 units
    /// at unit scale), in ThemeColors.HighlightBlue when visible is true or grey (120,120,120) at
    /// alpha 150 otherwise.
    /// </summary>
    public static Image CreateCornerOutlineIcon(bool visible)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        Color color = Color.FromArgb(150, 120, 120, 120);
        if (visible)
        {
            color = ThemeColors.HighlightBlue;
        }
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(color, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width * 2 / 3, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 3));

            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height * 2 / 3), new Point(rectangle.X, rectangle.Y + rectangle.Height));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 3, rectangle.Y + rectangle.Height), new Point(rectangle.X, rectangle.Y + rectangle.Height));
        }
        return bit;
    }
    /// <summary>
    /// In the same blue or dimmed grey, draws a half-length bracket at the top-right corner and two
    /// lines fanning out from the bottom-left corner, one to (19,8) on the top edge and one to
    /// (23,11) on the right edge at unit scale, forming a narrow wedge.
    /// </summary>
    public static Image CreateCornerLeftIcon(bool visible)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        Color color = Color.FromArgb(150, 120, 120, 120);
        if (visible)
        {
            color = ThemeColors.HighlightBlue;
        }
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(color, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width * 3 / 4, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 4));
        }
        return bit;
    }
    /// <summary>
    /// Draws a rising diagonal with a one-third-length bracket at the top-right end only, in
    /// ThemeColors.HighlightBlue when visible is true or dimmed grey otherwise.
    /// </summary>
    public static Image CreateCornerPartialIcon(bool visible)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        Color color = Color.FromArgb(150, 120, 120, 120);
        if (visible)
        {
            color = ThemeColors.HighlightBlue;
        }
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(color, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y + rectangle.Height), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width * 2 / 3, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 3));
        }
        return bit;
    }
    /// <summary>
    /// Draws a kv T: a line along the top edge of the (8,8,15,15) box and a line down its middle
    /// from x 15, y 8 to y 23 at unit scale.
    /// </summary>
    public static Image CreateSplitLinesIcon(Color kv)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(kv, DpiHelper.ScaleByDpi(1)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.DrawLine(pen, new Point(rectangle.X, rectangle.Y), new Point(rectangle.X + rectangle.Width, rectangle.Y));
            g.DrawLine(pen, new Point(rectangle.X + rectangle.Width / 2, rectangle.Y), new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height));
        }
        return bit;
    }
    /// <summary>
    /// Fills a 16-unit square of the given colour at the bitmap centre with a black 1-pixel
    /// outline; when visible is true it adds a white 8-unit square, also outlined in black, at the
    /// middle. Its drawing code is the same as CreateDotCrossIcon.
    /// </summary>
    public static Image CreateCircleCrossIcon(Color color, bool visible)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (SolidBrush solidBrush = new SolidBrush(Color.White))
        using (Pen pen = new Pen(Color.Black))
        using (SolidBrush brush = new SolidBrush(color))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            g.FillSquare(brush, point, DpiHelper.ScaleByDpi(8));
            g.DrawSquareOutline(pen, point, DpiHelper.ScaleByDpi(8));
            if (visible)
            {
                // The inner square is filled before it is outlined, and after the outer square, so
                // it sits cleanly on top.
                g.FillSquare(solidBrush, point, DpiHelper.ScaleByDpi(4)); g.DrawSquareOutline(pen, point, DpiHelper.ScaleByDpi(4));
            }
        }
        return bit;
    }
    /// <summary>
    /// Produces the same image as CreateCrossBadgeIcon: a kv-outlined square with its top-left
    /// quarter at alpha 100 and its bottom-right quarter at alpha 40, overlaid with a plus-shaped
    /// outline reaching the square's edges.
    /// </summary>
    public static Image CreateShadedShapeIcon(Color kv)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            using (Pen pen = new Pen(kv))
            using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(100, kv)))
            using (SolidBrush squar = new SolidBrush(Color.FromArgb(40, kv)))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                Rectangle rect = new Rectangle(point.X - DpiHelper.ScaleByDpi(8), point.Y - DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8) * 2, DpiHelper.ScaleByDpi(8) * 2);
                g.FillRectangle(solidBrush, new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2));
                g.FillRectangle(squar, new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2));
                g.DrawSquareOutline(pen, point, DpiHelper.ScaleByDpi(8));
            }

            // The plus is drawn in a second block after the shaded square, so its outline crosses
            // over the quarter fills.
            using (Pen pen1 = new Pen(kv))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                Rectangle rect = new Rectangle(point.X - DpiHelper.ScaleByDpi(8), point.Y - DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8) * 2, DpiHelper.ScaleByDpi(8) * 2);
                Point[] points = {
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), rect.Y),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X + rect.Width, point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X + rect.Width, point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), rect.Y + rect.Height),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y + rect.Height),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X, point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X, point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y)
                };

                g.DrawPolygon(pen1, points);
            }
        }
        return bit;
    }
    /// <summary>
    /// Outlines only the plus-shaped polygon from CreateShadedShapeIcon, with no square or fill, in
    /// ThemeColors.HighlightBlue when visible is true or MediumGray at alpha 150 otherwise. The pen
    /// keeps the default 1-pixel width, not a DPI-scaled one.
    /// </summary>
    public static Image CreateOutlinedPolygonIcon(bool visible)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            Color color = Color.FromArgb(150, ThemeColors.MediumGray);
            if (visible)
            {
                color = ThemeColors.HighlightBlue;
            }
            using (Pen pen = new Pen(color))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                Point point = new Point(bit.Width / 2, bit.Height / 2);
                Rectangle rect = new Rectangle(point.X - DpiHelper.ScaleByDpi(8), point.Y - DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8) * 2, DpiHelper.ScaleByDpi(8) * 2);
                Point[] points =
                {
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), rect.Y),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X + rect.Width, point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X + rect.Width, point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(point.X + DpiHelper.ScaleByDpi(1), rect.Y + rect.Height),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y + rect.Height),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X, point.Y + DpiHelper.ScaleByDpi(1)),
                    new Point(rect.X, point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), point.Y - DpiHelper.ScaleByDpi(1)),
                    new Point(point.X - DpiHelper.ScaleByDpi(1), rect.Y)
                };
                g.DrawPolygon(pen, points);
            }
        }
        return bit;
    }
    /// <summary>
    /// Draws the two shaded quarters of kv, alpha 100 top-left and alpha 40 bottom-right, inside a
    /// 16-unit square with a black outline and no plus. visible does not change the drawing.
    /// </summary>
    public static Image CreateShadedCircleIcon(Color kv, bool visible)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(Color.Black))
        using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, kv)))
        using (SolidBrush brush1 = new SolidBrush(Color.FromArgb(40, kv)))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            Rectangle rect = new Rectangle(point.X - DpiHelper.ScaleByDpi(8), point.Y - DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8) * 2, DpiHelper.ScaleByDpi(8) * 2);
            g.FillRectangle(brush, new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2));
            g.FillRectangle(brush1, new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2));
            g.DrawSquareOutline(pen, point, DpiHelper.ScaleByDpi(8));
        }
        return bit;
    }
    /// <summary>
    /// Same drawing as CreateCircleCrossIcon: a kv-filled 16-unit square outlined in black, plus a
    /// black-outlined white 8-unit centre square when visible is true.
    /// </summary>
    public static Image CreateDotCrossIcon(Color kv, bool visible)
    {
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        using (Pen pen = new Pen(Color.Black))
        using (SolidBrush solidBrush = new SolidBrush(Color.White))
        using (SolidBrush brush = new SolidBrush(kv))
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            Point point = new Point(bit.Width / 2, bit.Height / 2);
            g.FillSquare(brush, point, DpiHelper.ScaleByDpi(8));
            g.DrawSquareOutline(pen, point, DpiHelper.ScaleByDpi(8));
            if (visible)
            {
                g.FillSquare(solidBrush, point, DpiHelper.ScaleByDpi(4)); g.DrawSquareOutline(pen, point, DpiHelper.ScaleByDpi(4));
            }
        }
        return bit;
    }
    /// <summary>
    /// Outlines the same T-shaped polygon as CreateHighlightedPolygonIcon, with the same choice
    /// between ThemeColors.HighlightBlue for visible and MediumGray at alpha 150 otherwise, so both
    /// methods give the same image for the same flag.
    /// </summary>
    public static Image CreateSilverPolygonIcon(bool visible)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            Color color = Color.FromArgb(150, ThemeColors.MediumGray);
            if (visible)
            {
                color = ThemeColors.HighlightBlue;
            }
            using (Pen pen1 = new Pen(color, DpiHelper.ScaleByDpi(1)))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                Point[] points = {
                    new Point(rectangle.X, rectangle.Y),
                    new Point(rectangle.X + rectangle.Width, rectangle.Y),
                    new Point(rectangle.X + rectangle.Width, rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X + rectangle.Width / 2 + DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X + rectangle.Width / 2 + DpiHelper.ScaleByDpi(1), rectangle.Y + rectangle.Height),
                    new Point(rectangle.X + rectangle.Width / 2 - DpiHelper.ScaleByDpi(1), rectangle.Y + rectangle.Height),
                    new Point(rectangle.X + rectangle.Width / 2 - DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X, rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X, rectangle.Y)
                };
                g.DrawPolygon(pen1, points);
            }
        }
        return bit;
    }
    /// <summary>
    /// Outlines the T-shaped polygon in the caller's color when visible is true, and in MediumGray
    /// at alpha 150 otherwise, so the dimmed state looks the same as in the other T-polygon icons
    /// whatever color is.
    /// </summary>
    public static Image CreateBorderedPolygonIcon(bool visible, Color color)
    {
        Rectangle rectangle = new Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15));
        Bitmap bit = new Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (Graphics g = Graphics.FromImage(bit))
        {
            Color penColor = Color.FromArgb(150, ThemeColors.MediumGray);
            if (visible)
            {
                penColor = color;
            }
            using (Pen pen1 = new Pen(penColor, DpiHelper.ScaleByDpi(1)))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                Point[] points = {
                    new Point(rectangle.X, rectangle.Y),
                    new Point(rectangle.X + rectangle.Width, rectangle.Y),
                    new Point(rectangle.X + rectangle.Width, rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X + rectangle.Width / 2 + DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X + rectangle.Width / 2 + DpiHelper.ScaleByDpi(1), rectangle.Y + rectangle.Height),
                    new Point(rectangle.X + rectangle.Width / 2 - DpiHelper.ScaleByDpi(1), rectangle.Y + rectangle.Height),
                    new Point(rectangle.X + rectangle.Width / 2 - DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X, rectangle.Y + DpiHelper.ScaleByDpi(1) + DpiHelper.ScaleByDpi(1)),
                    new Point(rectangle.X, rectangle.Y)
                };
                g.DrawPolygon(pen1, points);
            }
        }
        return bit;
    }
}
