/*
 * Builds small GDI+ icon bitmaps for graphics controls. Each public icon method creates a Bitmap
 * sized through DpiHelper.ScaleByDpi, opens a Graphics on it, draws with pens, brushes and fonts,
 * and returns the bitmap. The size is 30 for most icons, 28 for the window-button icons, and 32,
 * 25 or 100 for a few; two icons take a width or size from the caller. Most icons take the bitmap
 * centre, build a square box around it, and place strokes at integer fractions of that box.
 * Private helpers draw figures that several icons share, such as corner brackets, stacked frames,
 * corner handles and the grey-or-white selection background. Public helpers and extension methods
 * turn a centre and radius into GDI+ rectangles or draw aligned text, and the class holds no
 * fields, so calls share no state.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 图形相关控件中用到的图标绘制方法
/// </summary>
public static class IconFactory2
{
    /// <summary>
    /// 圆心十字刻度图标
    /// </summary>
    public static System.Drawing.Image CrosshairIcon()
    {
        // Each icon method draws into a new bitmap whose untouched pixels stay transparent. The
        // caller owns the returned image and must dispose it. Most pens are 1f wide whatever ScaleByDpi
        // returns; only some icons use ScaleByDpi-scaled widths.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        // Only the Graphics and the pen sit in using blocks. The Bitmap is created outside them
        // because it is the return value, so all drawing is finished and the Graphics released
        // before the image leaves the method.
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Gray, 1f))
            {
                // HighQuality turns on antialiasing, so the ring and the ticks are drawn with
                // smoothed edges.
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // Integer halving puts the centre at (15,15) for a 30 px bitmap. An odd size such
                // as 31 also gives 15, so the figure then sits half a pixel up and left of the
                // true middle.
                System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                // The ring radius ScaleByDpi(6) lies inside the tick length ScaleByDpi(8), so every tick crosses
                // the ring.
                DrawCenteredCircle(graphics, pen, point, DpiHelper.ScaleByDpi(6));
                int num = DpiHelper.ScaleByDpi(8);
                // Each tick runs from num out to num / 4 from the centre, which leaves the middle
                // open. At 30 px with num = 8 and integer num / 4 = 2, the top tick is
                // (15,7)→(15,13) and the bottom one is (15,17)→(15,23).
                graphics.DrawLine(pen, new System.Drawing.Point(point.X, point.Y - num), new System.Drawing.Point(point.X, point.Y - num / 4));
                graphics.DrawLine(pen, new System.Drawing.Point(point.X, point.Y + num / 4), new System.Drawing.Point(point.X, point.Y + num));
                // The horizontal pair mirrors the vertical one: (7,15)→(13,15) on the left and
                // (17,15)→(23,15) on the right at 30 px, so the four ticks and the ring share one
                // centre.
                graphics.DrawLine(pen, new System.Drawing.Point(point.X - num, point.Y), new System.Drawing.Point(point.X - num / 4, point.Y));
                graphics.DrawLine(pen, new System.Drawing.Point(point.X + num / 4, point.Y), new System.Drawing.Point(point.X + num, point.Y));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 关闭按钮图标
    /// </summary>
    public static System.Drawing.Image CloseIcon(System.Drawing.Color color)
    {
        // 28 px, like the other window-button icons. color fills the whole background, while the
        // mark uses the active border colour at alpha 200 with a ScaleByDpi(2) pen.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(28), DpiHelper.ScaleByDpi(28));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(200, SharedState.GetActiveBorderColor()), (float)DpiHelper.ScaleByDpi(2)))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                    // At 28 px the centre is (14,14) and num = 5, so the two strokes run
                    // (9,9)→(19,19) and (19,9)→(9,19), a cross 10 px across.
                    int num = DpiHelper.ScaleByDpi(5);
                    // The fill starts one pixel outside the top-left corner and is one pixel
                    // larger, so it reaches past the top and left edges and every border pixel
                    // gets the background colour.
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    // The strokes are drawn after the fill so the mark sits on the background;
                    // swapping the order would paint the background over the cross.
                    graphics.DrawLine(pen, point.X - num, point.Y - num, point.X + num, point.Y + num);
                    graphics.DrawLine(pen, point.X + num, point.Y - num, point.X - num, point.Y + num);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// T形图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image ToggleIcon(System.Drawing.Color color, bool selected)
    {
        // Draws the same T as PlusIcon, but over an opaque background chosen by selected, so no
        // part of this bitmap stays transparent.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        // The square box of half-size num around the centre is (7,7,16,16) at 30 px. Its right and
        // bottom edges are X + Width = 23 and Y + Height = 23.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(230, 230, 230)))
                {
                    using (System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        // When selected, the whole bitmap is filled light grey (230,230,230);
                        // otherwise it is filled white. Either way the fill comes before the
                        // strokes so they stay on top.
                        if (selected)
                        {
                            graphics.FillRectangle(brush, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
                        }
                        else
                        {
                            graphics.FillRectangle(brush2, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
                        }
                    }
                }
                // HighSpeed is set only after the background fill. It draws the 1 px lines without
                // antialiasing, so the horizontal and vertical strokes stay one pixel sharp.
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // The top bar spans the full box width along its top edge: (7,7)→(23,7) at 30 px.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y), new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y));
                // The stem drops from the bar's middle, X + Width / 2 = 15, to the box's bottom
                // edge at 23, which forms a T rather than a plus.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y), new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// T形图标
    /// </summary>
    public static System.Drawing.Image PlusIcon(System.Drawing.Color color)
    {
        // Draws the same T as ToggleIcon on a fully transparent bitmap; no background is filled.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // At 30 px the top bar is (7,7)→(23,7) and the stem is (15,7)→(15,23); num = 8
                // sets both lengths to 16.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y), new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y), new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 方框十字图标
    /// </summary>
    public static System.Drawing.Image PlusBoxIcon(System.Drawing.Color color)
    {
        // Draws the box outline plus both of its midlines, a square divided into quarters, on a
        // transparent bitmap.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // DrawRectangle outlines Width + 1 by Height + 1 pixels. The 16-wide box therefore
                // covers x 7 through 23 and lines up with the midline endpoints drawn next.
                graphics.DrawRectangle(pen, rectangle);
                // The vertical midline is at x 15 and the horizontal one at y 15. Each runs from
                // edge to edge of the box so it meets the outline.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y), new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 2), new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 小十字图标
    /// </summary>
    public static System.Drawing.Image SmallPlusIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        // Smaller half-size ScaleByDpi(6): box (9,9,12,12) at 30 px. The lines lie at x 15 and y 15 from
        // 9 to 21, and no box is drawn.
        int num = DpiHelper.ScaleByDpi(6);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y), new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 2), new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 减号图标
    /// </summary>
    public static System.Drawing.Image MinusIcon(System.Drawing.Color color)
    {
        // Uses the same geometry as SmallPlusIcon but draws only the horizontal stroke.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(6);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // At 30 px with num = 6 the box is (9,9,12,12) and the single stroke is
                // (9,15)→(21,15).
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 2), new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 方框文字图标
    /// </summary>
    public static System.Drawing.Image TextBoxIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        // The centre is moved down by ScaleByDpi(2), so at 30 px the tile is (7,9,16,16) and its bottom
        // edge sits at 25 instead of 23.
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2 + DpiHelper.ScaleByDpi(2));
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            // The font family name comes from StringTable.ays(1503818032), the id most text icons
            // here use, at 8 points. The using block disposes the font after drawing.
            using (System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 8f, System.Drawing.FontStyle.Regular))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                    // Rectangle is a value type, so rect is an independent copy of rectangle with
                    // the same bounds. The fill and text use rect while the outline uses
                    // rectangle.
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        // Only the tile is filled white; pixels outside it stay transparent.
                        graphics.FillRectangle(brush, rect);
                    }
                    // The gray text is centred inside the tile. The default StringFormat leaves
                    // NoClip off, so DrawString clips anything past the tile.
                    DrawCenteredText(graphics, StringTable.ays(1503800437), font, System.Drawing.Color.Gray, rect);
                    // The outline comes last so it is drawn over any glyph pixels that reach the
                    // tile edge.
                    graphics.DrawRectangle(pen, rectangle);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 三栏图标
    /// </summary>
    public static System.Drawing.Image ColumnsIcon(System.Drawing.Color color)
    {
        // Draws three narrow, full-height rectangles spread across the box on a transparent
        // bitmap.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // num2 shifts all three columns sideways by the same amount; at 0 they start at
                // the box's left edge.
                int num2 = 0;
                // Each column is Width / 5 = 3 wide (16 / 5 in integer maths) and the full 16
                // tall. DrawRectangle adds one pixel, so at 30 px the first column covers x 7 to
                // 10.
                graphics.DrawRectangle(pen, new System.Drawing.Rectangle(rectangle.X + num2, rectangle.Y, rectangle.Width / 5, rectangle.Height));
                // The second column starts at X + Width * 2 / 5 = 7 + 6 = 13 and covers 13 to 16.
                // Multiplying before dividing gives 32 / 5 = 6 instead of 2 * 3.
                graphics.DrawRectangle(pen, new System.Drawing.Rectangle(rectangle.X + rectangle.Width * 2 / 5 + num2, rectangle.Y, rectangle.Width / 5, rectangle.Height));
                // The third column starts at 7 + 64 / 5 = 19 and covers 19 to 22, one pixel inside
                // the box's right edge at 23.
                graphics.DrawRectangle(pen, new System.Drawing.Rectangle(rectangle.X + rectangle.Width * 4 / 5 + num2, rectangle.Y, rectangle.Width / 5, rectangle.Height));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 文字方块图标
    /// </summary>
    public static System.Drawing.Image TextTileIcon(System.Drawing.Color color)
    {
        // Draws a white tile with text anchored at its top-left corner and an outline, on an
        // otherwise transparent bitmap.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                System.Drawing.Rectangle r = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                {
                    graphics.FillRectangle(brush, r);
                }
                System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 10f, System.Drawing.FontStyle.Regular);
                // DrawLeadingText aligns Near on both axes. The 10-point text therefore starts at
                // the tile's top-left, (7,7) at 30 px, and is clipped to the 16 px tile.
                DrawLeadingText(graphics, StringTable.ays(1503800398), font, System.Drawing.Color.Gray, r);
                // As in TextBoxIcon, the outline is drawn after the text so it stays unbroken.
                graphics.DrawRectangle(pen, rectangle);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 圆形文字徽标
    /// </summary>
    public static System.Drawing.Image BadgeIcon(System.Drawing.Color color, bool isText)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2 + DpiHelper.ScaleByDpi(2));
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                // HighQuality antialiases the disc fill and the ring, unlike the square tiles,
                // which use HighSpeed.
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                {
                    // The disc is filled white, then the text goes in, then the ring on top. The
                    // centre is moved ScaleByDpi(2) down, giving box (7,9,16,16) at 30 px.
                    graphics.FillEllipse(brush, rect);
                }
                // isText picks one of two strings and the font size: 10 points when isText is true
                // and 9 points otherwise. Both are centred in the same box.
                if (isText)
                {
                    System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 10f, System.Drawing.FontStyle.Regular);
                    DrawCenteredTextWithFormat(graphics, StringTable.ays(1503816728), font, System.Drawing.Color.Gray, rect);
                }
                else
                {
                    System.Drawing.Font font2 = new System.Drawing.Font(StringTable.ays(1503818032), 9f, System.Drawing.FontStyle.Regular);
                    DrawCenteredTextWithFormat(graphics, StringTable.ays(1503819521), font2, System.Drawing.Color.Gray, rect);
                }
                // The ring uses rectangle, which has the same bounds as rect, so it outlines the
                // white disc exactly.
                graphics.DrawEllipse(pen, rectangle);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 文字下划线图标
    /// </summary>
    public static System.Drawing.Image TextUnderlineIcon(System.Drawing.Color color)
    {
        // The three underline icons share DrawUnderlinedText and differ only in the
        // StringTable.ays id passed as text. This one passes 1503800398, the same id as
        // TextTileIcon.
        return DrawUnderlinedText(color, StringTable.ays(1503800398));
    }

    /// <summary>
    /// 文件夹形图标
    /// </summary>
    public static System.Drawing.Image FolderIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        // The box is shifted right by ScaleByDpi(2), leaving room at the left: (9,7,16,16) at 30 px.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num + DpiHelper.ScaleByDpi(2), point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // num2 = ScaleByDpi(4) is how far the diagonal is inset from the box corners.
                int num2 = DpiHelper.ScaleByDpi(4);
                // A diagonal runs from near the bottom-left to near the top-right: (13,19)→(21,11)
                // for box (9,7,16,16).
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + num2, rectangle.Y + rectangle.Height - num2), new System.Drawing.Point(rectangle.X + rectangle.Width - num2, rectangle.Y + num2));
                // The left side of the outline runs from a quarter of the way down to the bottom:
                // (9,11)→(9,23).
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 4), new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height));
                // A short top edge runs from the left side one third of the way across:
                // (9,11)→(14,11), since 16 / 3 = 5.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 4), new System.Drawing.Point(rectangle.X + rectangle.Width / 3, rectangle.Y + rectangle.Height / 4));
                // The bottom edge runs from three quarters of the way across back to the left:
                // (21,23)→(9,23).
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width * 3 / 4, rectangle.Y + rectangle.Height), new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height));
                // A right-hand stub rises from the bottom edge's end to two thirds of the way down
                // the box: (21,23)→(21,17), using 32 / 3 = 10.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width * 3 / 4, rectangle.Y + rectangle.Height), new System.Drawing.Point(rectangle.X + rectangle.Width * 3 / 4, rectangle.Y + rectangle.Height * 2 / 3));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 文字下划线图标（分段）
    /// </summary>
    public static System.Drawing.Image TextUnderlineSplitIcon(System.Drawing.Color color)
    {
        // Passes id 1503800390. The tile, underline and font match the other two underline icons.
        return DrawUnderlinedText(color, StringTable.ays(1503800390));
    }

    /// <summary>
    /// 文字下划线图标（页脚）
    /// </summary>
    public static System.Drawing.Image TextUnderlineFooterIcon(System.Drawing.Color color)
    {
        // Passes id 1503800437, the same id used for the text in TextBoxIcon and
        // TextRectangleIcon.
        return DrawUnderlinedText(color, StringTable.ays(1503800437));
    }

    /// <summary>
    /// 绘制带下划线的文字方块
    /// </summary>
    private static System.Drawing.Image DrawUnderlinedText(System.Drawing.Color color, string text)
    {
        // Shared body of the three TextUnderline icons: a white tile, top-left text, then a line
        // under the tile, on a 30 px bitmap.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                // num2 = ScaleByDpi(2) is the gap between the tile's bottom edge and the
                // underline.
                int num2 = DpiHelper.ScaleByDpi(2);
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                {
                    graphics.FillRectangle(brush, rect);
                }
                // The text is 10 points in the family from StringTable.ays(1503818032), as in
                // TextTileIcon.
                System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 10f, System.Drawing.FontStyle.Regular);
                // The text is anchored at the tile's top-left and clipped to the tile, so a long
                // string is cut off rather than spilling onto the underline.
                DrawLeadingText(graphics, text, font, System.Drawing.Color.Gray, rect);
                // The underline lies ScaleByDpi(2) below the white tile, outside it. At 30 px the tile is
                // (7,7,16,16) and the line is at y 25 from x 7 to 23. Only the tile is filled, so
                // the rest of the bitmap stays transparent.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height + num2), new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height + num2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 横幅文字图标
    /// </summary>
    public static System.Drawing.Image BannerIcon(System.Drawing.Color color, string text, int width, System.Drawing.Color backColor)
    {
        // width is used as given, with no ScaleByDpi scaling, while the height is ScaleByDpi(30). The text band
        // spans the full width, is two num tall and is centred vertically: with width 100 and a 30
        // px height it is (0,7,100,16).
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        // X is point.X - bitmap.Width / 2, and point.X is that same halving, so X is always 0. The
        // band starts at the left edge for even and odd widths alike.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - bitmap.Width / 2, point.Y - num, bitmap.Width, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                // num2 = ScaleByDpi(2) serves both as the underline's drop below the band and as
                // its inset from each end.
                int num2 = DpiHelper.ScaleByDpi(2);
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(backColor))
                {
                    // Unlike the tile icons, the whole bitmap gets backColor, so no pixel stays
                    // transparent.
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                }
                System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 10f, System.Drawing.FontStyle.Regular);
                // The text goes through DrawCenteredTextWithFormat and is centred in gray in the
                // full-width band.
                DrawCenteredTextWithFormat(graphics, text, font, System.Drawing.Color.Gray, rect);
                // The underline is inset num2 at both ends and sits num2 below the band. With
                // width 100 at 30 px it runs (2,25)→(98,25).
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + num2, rectangle.Y + rectangle.Height + num2), new System.Drawing.Point(rectangle.X + rectangle.Width - num2, rectangle.Y + rectangle.Height + num2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 居中绘制文字
    /// </summary>
    public static void DrawCenteredTextWithFormat(System.Drawing.Graphics graph, string text, System.Drawing.Font font, System.Drawing.Color foreColor, System.Drawing.Rectangle rect)
    {
        // The StringFormat and the brush are both disposed after the single DrawString call.
        // DrawCenteredText produces the same alignment.
        using (System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat())
        {
            drawFormat.Alignment = System.Drawing.StringAlignment.Center; //水平
            drawFormat.LineAlignment = System.Drawing.StringAlignment.Center;  //垂直
            using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(foreColor))
            {
                // The text is centred on both axes in rect, wraps at rect's width, and is clipped
                // to rect by the default format flags.
                graph.DrawString(text, font, brush, rect, drawFormat);
            }
        }
    }

    /// <summary>
    /// 斜十字图标
    /// </summary>
    public static System.Drawing.Image DiagonalCrossIcon(System.Drawing.Color color)
    {
        // Draws an X of two diagonals in the given colour with a 1 px pen, on a transparent
        // bitmap.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                int num = DpiHelper.ScaleByDpi(6);
                // With num = 6 at 30 px the strokes run (9,9)→(21,21) and (21,9)→(9,21), 12 px
                // across. The construction matches CloseIcon, but this cross is smaller.
                graphics.DrawLine(pen, point.X - num, point.Y - num, point.X + num, point.Y + num);
                graphics.DrawLine(pen, point.X + num, point.Y - num, point.X - num, point.Y + num);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 四角括号中加横线图标
    /// </summary>
    public static System.Drawing.Image BracketsIcon(System.Drawing.Color color)
    {
        // Draws four corner brackets around the box with a short bar at the centre, on a
        // transparent bitmap. No SmoothingMode is set, so the Graphics keeps its default.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                // num2 = ScaleByDpi(4) is the half-length of the centre bar. num3 = ScaleByDpi(2)
                // is the half-width of the gap left in the middle of each box side.
                int num2 = DpiHelper.ScaleByDpi(4);
                int num3 = DpiHelper.ScaleByDpi(2);
                DrawCornerBrackets(graphics, pen, point, rectangle, num3);
                // The centre bar is (11,15)→(19,15) at 30 px.
                graphics.DrawLine(pen, new System.Drawing.Point(point.X - num2, point.Y), new System.Drawing.Point(point.X + num2, point.Y));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 四角括号中加十字图标
    /// </summary>
    public static System.Drawing.Image CrossArrowsIcon(System.Drawing.Color color)
    {
        // Draws the same brackets as BracketsIcon, with a T inside instead of a bar.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                int num2 = DpiHelper.ScaleByDpi(4);
                int num3 = DpiHelper.ScaleByDpi(2);
                DrawCornerBrackets(graphics, pen, point, rectangle, num3);
                // The top bar of the T sits num2 above the centre: (11,11)→(19,11) at 30 px.
                graphics.DrawLine(pen, new System.Drawing.Point(point.X - num2, point.Y - num2), new System.Drawing.Point(point.X + num2, point.Y - num2));
                // The stem runs from the bar down to num2 below the centre: (15,11)→(15,19).
                graphics.DrawLine(pen, new System.Drawing.Point(point.X, point.Y - num2), new System.Drawing.Point(point.X, point.Y + num2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 绘制四个角的括号线
    /// </summary>
    private static void DrawCornerBrackets(System.Drawing.Graphics graphics, System.Drawing.Pen pen, System.Drawing.Point center, System.Drawing.Rectangle box, int gap)
    {
        // Each polyline is an L traced from a side, through a corner, to the adjacent side,
        // stopping gap short of the centre line. For centre (15,15), box (7,7,16,16) and gap 2,
        // the top-left one is (13,7)→(7,7)→(7,13).
        graphics.DrawLines(pen, new System.Drawing.Point[] { new System.Drawing.Point(center.X - gap, box.Y), new System.Drawing.Point(box.X, box.Y), new System.Drawing.Point(box.X, center.Y - gap) });
        // The top-right one is (17,7)→(23,7)→(23,13). The openings are 2 · gap wide and measured
        // from center, so the brackets are symmetric only when box is centred on center, as every
        // caller builds it.
        graphics.DrawLines(pen, new System.Drawing.Point[] { new System.Drawing.Point(center.X + gap, box.Y), new System.Drawing.Point(box.X + box.Width, box.Y), new System.Drawing.Point(box.X + box.Width, center.Y - gap) });
        // The bottom-left one is (7,17)→(7,23)→(13,23).
        graphics.DrawLines(pen, new System.Drawing.Point[] { new System.Drawing.Point(box.X, center.Y + gap), new System.Drawing.Point(box.X, box.Y + box.Height), new System.Drawing.Point(center.X - gap, box.Y + box.Height) });
        // The bottom-right one is (17,23)→(23,23)→(23,17), with box.X + box.Width as the right
        // edge.
        graphics.DrawLines(pen, new System.Drawing.Point[] { new System.Drawing.Point(center.X + gap, box.Y + box.Height), new System.Drawing.Point(box.X + box.Width, box.Y + box.Height), new System.Drawing.Point(box.X + box.Width, center.Y + gap) });
    }

    /// <summary>
    /// 上传箭头与底框图标
    /// </summary>
    public static System.Drawing.Image CornerLinesIcon(System.Drawing.Color color)
    {
        // The drawing box is fixed at (8,8,16,16), scaled, rather than built from the bitmap
        // centre. On the 30 px bitmap it spans 8 to 24 and sits a pixel right of and below the
        // middle.
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // DrawArrowTray draws every stroke. BoxLinesIcon draws the same figure on a filled
                // 32 px bitmap.
                DrawArrowTray(graphics, pen, rect);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 绘制向上箭头与托盘线
    /// </summary>
    private static void DrawArrowTray(System.Drawing.Graphics graphics, System.Drawing.Pen pen, System.Drawing.Rectangle rect)
    {
        // Only rectangle's X, the horizontal middle of rect, and its Width, half of rect's width,
        // feed the strokes. For rect (8,8,16,16) that gives X = 16 and Width = 8.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(rect.X + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height / 2);
        // The shaft starts one pixel below the tip at rect.Y and ends two pixels above the bottom,
        // so it stops short of the tray line: (16,9)→(16,22).
        graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rect.Y + 1), new System.Drawing.Point(rectangle.X, rect.Y + rect.Height - 2));
        // The right barb runs from the tip at (16,8) down to three quarters of Width to the right
        // at half height: (22,16), since 8 * 3 / 4 = 6.
        graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rect.Y), new System.Drawing.Point(rectangle.X + rectangle.Width * 3 / 4, rect.Y + rect.Height / 2));
        // The left barb mirrors the right one and ends at (10,16).
        graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rect.Y), new System.Drawing.Point(rectangle.X - rectangle.Width * 3 / 4, rect.Y + rect.Height / 2));
        // The tray floor runs along rect's bottom edge: (8,24)→(24,24).
        graphics.DrawLine(pen, new System.Drawing.Point(rect.X, rect.Y + rect.Height), new System.Drawing.Point(rect.X + rect.Width, rect.Y + rect.Height));
        // The left tray wall rises Width * 2 / 3 = 5 from the floor: (8,24)→(8,19).
        graphics.DrawLine(pen, new System.Drawing.Point(rect.X, rect.Y + rect.Height), new System.Drawing.Point(rect.X, rect.Y + rect.Height - rectangle.Width * 2 / 3));
        // The right wall has the same height: (24,24)→(24,19).
        graphics.DrawLine(pen, new System.Drawing.Point(rect.X + rect.Width, rect.Y + rect.Height), new System.Drawing.Point(rect.X + rect.Width, rect.Y + rect.Height - rectangle.Width * 2 / 3));
    }

    /// <summary>
    /// 带圆点的斜十字图标
    /// </summary>
    public static System.Drawing.Image MarkedCrossIcon(System.Drawing.Color color)
    {
        // Draws an X of grey strokes with two small white circles at its lower ends, on a
        // transparent bitmap.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            // The pen is a fixed grey, (130,130,130), and is used for both the cross and the ring
            // outlines.
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(130, 130, 130), 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                int num = DpiHelper.ScaleByDpi(6);
                // num2 = ScaleByDpi(3) is the radius of the two end circles.
                int num2 = DpiHelper.ScaleByDpi(3);
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                {
                    // The cross strokes are drawn first: (9,9)→(21,21) and (21,9)→(9,21) at 30 px
                    // with num = 6.
                    graphics.DrawLine(pen, point.X - num, point.Y - num, point.X + num, point.Y + num);
                    graphics.DrawLine(pen, point.X + num, point.Y - num, point.X - num, point.Y + num);
                    // The white discs are filled after the strokes, so they cover the line ends
                    // inside each circle; filling them first would let the strokes show through.
                    // Their centres are (21,21) and (9,21), with radius 3.
                    FillCenteredCircle(graphics, brush, new System.Drawing.Point(point.X + num, point.Y + num), num2);
                    FillCenteredCircle(graphics, brush, new System.Drawing.Point(point.X - num, point.Y + num), num2);
                    // The outlines go on last, in the same grey, so each end reads as a hollow
                    // ring on the cross.
                    DrawCenteredCircle(graphics, pen, new System.Drawing.Point(point.X + num, point.Y + num), num2);
                    DrawCenteredCircle(graphics, pen, new System.Drawing.Point(point.X - num, point.Y + num), num2);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 带方点的列表图标
    /// </summary>
    public static System.Drawing.Image HandleIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int size = DpiHelper.ScaleByDpi(8);
        // The box is (9,7,16,16) at 30 px, moved right by ScaleByDpi(2) to leave room for the
        // bullets on its left edge.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - size + DpiHelper.ScaleByDpi(2), point.Y - size, size * 2, size * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // num = ScaleByDpi(2) is how far the rows are inset from the box's top and bottom.
                // num2 = ScaleByDpi(4) is how far each line is inset from the box's left and
                // right.
                int num = DpiHelper.ScaleByDpi(2);
                int num2 = DpiHelper.ScaleByDpi(4);
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
                {
                    // Three bullets on the box's left edge at the top, bottom and middle rows,
                    // ScaleByDpi(2) in from the top and bottom: rows y 9, 21 and 15 for box (9,7,16,16).
                    IconFactory.FillSquare(graphics, brush, new System.Drawing.Point(rectangle.X, rectangle.Y + num), DpiHelper.ScaleByDpi(1));
                    IconFactory.FillSquare(graphics, brush, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height - num), DpiHelper.ScaleByDpi(1));
                    IconFactory.FillSquare(graphics, brush, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 2), DpiHelper.ScaleByDpi(1));
                }
                // Each of the three rows runs from x 13 to 21. This one is at y 9, and the next
                // two are at y 21 and 15, matching the bullet rows.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + num2, rectangle.Y + num), new System.Drawing.Point(rectangle.X + rectangle.Width - num2, rectangle.Y + num));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + num2, rectangle.Y + rectangle.Height - num), new System.Drawing.Point(rectangle.X + rectangle.Width - num2, rectangle.Y + rectangle.Height - num));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + num2, rectangle.Y + rectangle.Height / 2), new System.Drawing.Point(rectangle.X + rectangle.Width - num2, rectangle.Y + rectangle.Height / 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 首行缩进列表图标
    /// </summary>
    public static System.Drawing.Image ListLinesIcon(System.Drawing.Color color)
    {
        // Draws three horizontal rows in which only the top one is indented on the left.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int size = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - size + DpiHelper.ScaleByDpi(2), point.Y - size, size * 2, size * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                int num2 = DpiHelper.ScaleByDpi(2);
                int num3 = DpiHelper.ScaleByDpi(4);
                // The top row starts num3 in from the left: (13,9)→(21,9) at 30 px.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + num3, rectangle.Y + num2), new System.Drawing.Point(rectangle.X + rectangle.Width - num3, rectangle.Y + num2));
                // The bottom and middle rows start at the box's left edge: (9,21)→(21,21) and
                // (9,15)→(21,15). All three rows end num3 short of the right edge.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height - num2), new System.Drawing.Point(rectangle.X + rectangle.Width - num3, rectangle.Y + rectangle.Height - num2));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 2), new System.Drawing.Point(rectangle.X + rectangle.Width - num3, rectangle.Y + rectangle.Height / 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 左对齐列表图标
    /// </summary>
    public static System.Drawing.Image LeftListIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int size = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - size + DpiHelper.ScaleByDpi(2), point.Y - size, size * 2, size * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                int num2 = DpiHelper.ScaleByDpi(2);
                int num3 = DpiHelper.ScaleByDpi(4);
                // Unlike ListLinesIcon, no row is indented: all three run from the box's left edge
                // to num3 short of its right, x 9 to 21 at y 9, 21 and 15.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + num2), new System.Drawing.Point(rectangle.X + rectangle.Width - num3, rectangle.Y + num2));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height - num2), new System.Drawing.Point(rectangle.X + rectangle.Width - num3, rectangle.Y + rectangle.Height - num2));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 2), new System.Drawing.Point(rectangle.X + rectangle.Width - num3, rectangle.Y + rectangle.Height / 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 放大镜搜索图标
    /// </summary>
    public static System.Drawing.Image SearchIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // The lens is the top-left two thirds of the box: (7,7,10,10) at 30 px, since 16 *
                // 2 / 3 = 10.
                System.Drawing.Rectangle rectangle2 = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Height * 2 / 3, rectangle.Height * 2 / 3);
                graphics.DrawEllipse(pen, rectangle2);
                // The handle starts one pixel inside the lens box's lower-right corner, at
                // (16,16), and runs to the main box's corner at (23,23), so it touches the lens
                // outline.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Height * 2 / 3 - 1, rectangle.Y + rectangle.Height * 2 / 3 - 1), new System.Drawing.Point(rectangle.X + rectangle.Height, rectangle.Y + rectangle.Height));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 圆点加符号图标
    /// </summary>
    public static System.Drawing.Image LabelSymbolIcon(System.Drawing.Color color, bool selected)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                // num2 = ScaleByDpi(4) sets how far the dot sits up and left of the centre.
                int num2 = DpiHelper.ScaleByDpi(4);
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // Selected draws the dot as an outline only; not selected fills it. The dot sits
                // num2 up and left of the centre: (11,11) with radius ScaleByDpi(2) at 30 px.
                if (selected)
                {
                    DrawCenteredCircle(graphics, pen, new System.Drawing.Point(point.X - num2, point.Y - num2), DpiHelper.ScaleByDpi(2));
                }
                else
                {
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
                    {
                        FillCenteredCircle(graphics, brush, new System.Drawing.Point(point.X - num2, point.Y - num2), DpiHelper.ScaleByDpi(2));
                    }
                }
                using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
                {
                    format.Alignment = System.Drawing.StringAlignment.Center;
                    format.LineAlignment = System.Drawing.StringAlignment.Center;
                    using (System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
                    {
                        // The text box starts at the centre and extends right: (15,9,16,16) at 30
                        // px, which runs past the bitmap's right edge. Centring puts the character
                        // around (23,17).
                        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(point.X, point.Y - num + DpiHelper.ScaleByDpi(2), num * 2, num * 2);
                        // The AntiAlias hint applies to this Graphics only, which is disposed
                        // right after.
                        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        // The font family id 1503817999 differs from the 1503818032 used by the
                        // other text icons, and the size is 13 points. The text is always black,
                        // whatever color is.
                        graphics.DrawString(StringTable.ays(1503800415), new System.Drawing.Font(StringTable.ays(1503817999), 13f), brush2, rect, format);
                    }
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 喇叭图标
    /// </summary>
    public static System.Drawing.Image SpeakerIcon(System.Drawing.Color color)
    {
        // The speaker box is (6,8,16,16) at 30 px, two pixels further left than in SpeakerAltIcon,
        // which leaves room for the sound waves on the right.
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(6), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // DrawSpeaker does all the drawing. This wrapper only supplies the box, the pen
                // and antialiasing.
                DrawSpeaker(graphics, pen, rect);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 绘制喇叭与声波
    /// </summary>
    private static void DrawSpeaker(System.Drawing.Graphics graphics, System.Drawing.Pen pen, System.Drawing.Rectangle rect)
    {
        // The four polygon corners take their vertical offsets from rect.Width, so the cone keeps
        // its shape only for a square rect; both callers pass 16 by 16. With rect (6,8,16,16) the
        // points are (6,13), (14,9), (14,23) and (6,18).
        System.Drawing.Point[] array = new System.Drawing.Point[]
        {
            new System.Drawing.Point(rect.X, rect.Y + rect.Width / 3),
            new System.Drawing.Point(rect.X + rect.Width / 2, rect.Y + rect.Width / 10),
            new System.Drawing.Point(rect.X + rect.Width / 2, rect.Y + rect.Width - rect.Width / 10),
            new System.Drawing.Point(rect.X, rect.Y + rect.Width * 2 / 3)
        };
        // DrawPolygon closes the outline back to the first point. The result is a short left edge
        // flaring to a tall right edge.
        graphics.DrawPolygon(pen, array);
        // Outer sound wave: the right part of an ellipse from -75° to +75°. GDI+ measures these
        // angles clockwise from the positive x-axis, so the sweep is centred on the right. The
        // ellipse width is a fixed ScaleByDpi(10) rather than a share of rect, so it does not follow
        // rect's size.
        graphics.DrawArc(pen, new System.Drawing.Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Width / 10, DpiHelper.ScaleByDpi(10), rect.Width - rect.Width / 10), -75f, 150f);
        // The inner wave's ellipse starts at rect.X + Width / 6 = 8 and has the same fixed
        // ScaleByDpi(10) width, so its right extreme at x 18 sits just beyond the cone's right
        // side at 14. It sweeps from -40° to +40°, a shorter arc than the outer wave.
        graphics.DrawArc(pen, new System.Drawing.Rectangle(rect.X + rect.Width / 6, rect.Y + rect.Width / 10, DpiHelper.ScaleByDpi(10), rect.Width - rect.Width / 10), -40f, 80f);
    }

    /// <summary>
    /// 在中心点周围居中绘制文字
    /// </summary>
    public static void DrawLabelInCircle(this System.Drawing.Graphics graph, System.Drawing.Pen pen, System.Drawing.Point center, int radius, System.Drawing.Color color, string text)
    {
        // The text box is the square around a circle of the given radius about center: centre
        // (15,15) with radius 8 gives (7,7,16,16).
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2);
        using (System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat())
        {
            drawFormat.Alignment = System.Drawing.StringAlignment.Center; //水平
            drawFormat.LineAlignment = System.Drawing.StringAlignment.Center;  //垂直
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
            {
                // The AntiAlias hint is set on the caller's Graphics and stays set after this
                // method returns.
                graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // The text uses a 14-point font in the StringTable.ays(1503818032) family and is
                // centred both ways in the square and clipped to it.
                graph.DrawString(text, new System.Drawing.Font(StringTable.ays(1503818032), 14f), brush, rect, drawFormat);
            }
        }
    }

    /// <summary>
    /// 四角控制点方框图标
    /// </summary>
    public static System.Drawing.Image CornerHandlesIcon(System.Drawing.Color color)
    {
        // Draws a square with a small hollow handle on each corner, on a transparent bitmap.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(7);
        // The half-size is ScaleByDpi(7), giving box (8,8,14,14) at 30 px with corners at 8 and
        // 22.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                {
                    // The box outline is drawn before the handles, so each white handle covers the
                    // outline where they overlap.
                    graphics.DrawRectangle(pen, rectangle);
                    DrawCornerHandles(graphics, pen, brush, rectangle);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 绘制方框四角的控制点
    /// </summary>
    private static void DrawCornerHandles(System.Drawing.Graphics graphics, System.Drawing.Pen pen, System.Drawing.SolidBrush brush, System.Drawing.Rectangle rectangle)
    {
        // The four corners are stored in the order top-left, top-right, bottom-left, bottom-right,
        // with X + Width and Y + Height as the far edges. For (8,8,14,14) they are (8,8), (22,8),
        // (8,22) and (22,22).
        System.Drawing.Point[] array = new System.Drawing.Point[4];
        array[0] = new System.Drawing.Point(rectangle.X, rectangle.Y);
        array[1] = new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y);
        array[2] = new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height);
        array[3] = new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
        // Each corner is filled with the caller's brush first, hiding the box outline under the
        // handle before the handle outlines are drawn.
        IconFactory.FillSquare(graphics, brush, array[0], DpiHelper.ScaleByDpi(2));
        IconFactory.FillSquare(graphics, brush, array[1], DpiHelper.ScaleByDpi(2));
        IconFactory.FillSquare(graphics, brush, array[2], DpiHelper.ScaleByDpi(2));
        IconFactory.FillSquare(graphics, brush, array[3], DpiHelper.ScaleByDpi(2));
        // Each handle is outlined as a square of half-side ScaleByDpi(2). DrawRectangle covers width + 1
        // pixels, so at ScaleByDpi(2) = 2 each handle is 5 px across.
        DrawCenteredRectangle(graphics, pen, array[0], DpiHelper.ScaleByDpi(2));
        DrawCenteredRectangle(graphics, pen, array[1], DpiHelper.ScaleByDpi(2));
        DrawCenteredRectangle(graphics, pen, array[2], DpiHelper.ScaleByDpi(2));
        DrawCenteredRectangle(graphics, pen, array[3], DpiHelper.ScaleByDpi(2));
    }

    /// <summary>
    /// 方框中心点图标
    /// </summary>
    public static System.Drawing.Image RectangleDotIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(7);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // A box of half-size ScaleByDpi(7), (8,8,14,14) at 30 px, with a 5 px square at the
                // centre.
                graphics.DrawRectangle(pen, rectangle);
                // The centre square is (13,13,4,4), which lies inside the box without touching it.
                DrawCenteredRectangle(graphics, pen, point, DpiHelper.ScaleByDpi(2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 四角控制点方框图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image ToggleBoxIcon(System.Drawing.Color color, bool selected)
    {
        // Draws CornerHandlesIcon's figure over an opaque background that depends on selected.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(7);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(230, 230, 230)))
                {
                    using (System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        if (selected)
                        {
                            // When selected, brush2 takes brush's grey, so one brush paints both
                            // the background and the handle interiors. The handles therefore
                            // always match the background and look hollow in either state.
                            brush2.Color = brush.Color;
                        }
                        // The background covers the whole bitmap before the outline and handles
                        // are drawn over it.
                        graphics.FillRectangle(brush2, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
                        graphics.DrawRectangle(pen, rectangle);
                        DrawCornerHandles(graphics, pen, brush2, rectangle);
                    }
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 指定大小的白底文字图标
    /// </summary>
    public static System.Drawing.Image SizedTextIcon(System.Drawing.Color color, System.Drawing.Size size)
    {
        // The bitmap is made at exactly the size given, with no ScaleByDpi scaling. A zero or negative
        // width or height makes the Bitmap constructor throw ArgumentException.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, size.Width, size.Height);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            // SingleBitPerPixel draws glyphs without antialiasing, so each text pixel is either
            // the text colour or the background.
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
            // Clear paints every pixel white, so this icon has no transparent area.
            graphics.Clear(System.Drawing.Color.White);
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
            {
                graphics.FillRectangle(brush, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
            }
            using (System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 11f, System.Drawing.FontStyle.Regular))
            {
                // The string from id 1503800488 is centred over the whole bitmap in (128,128,128)
                // grey at 11 points and clipped to the bitmap's rect.
                DrawCenteredText(graphics, StringTable.ays(1503800488), font, System.Drawing.Color.FromArgb(128, 128, 128), rect);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 四角括号中加横线图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image ArrowToggleIcon(System.Drawing.Color color, bool selected)
    {
        // Draws BracketsIcon's figure over a background chosen by selected.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(230, 230, 230)))
            {
                using (System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                {
                    if (selected)
                    {
                        // When selected, brush2 takes the grey (230,230,230); otherwise it stays
                        // white.
                        brush2.Color = brush.Color;
                    }
                    // Both brushes are disposed right after this fill; the pen is created
                    // afterwards in its own using block.
                    graphics.FillRectangle(brush2, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
                }
            }
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                int num2 = DpiHelper.ScaleByDpi(4);
                int num3 = DpiHelper.ScaleByDpi(2);
                // With a gap of ScaleByDpi(2) and a centre bar of half-length ScaleByDpi(4), the
                // strokes match BracketsIcon, with the bar at (11,15)→(19,15) at 30 px.
                DrawCornerBrackets(graphics, pen, point, rectangle, num3);
                graphics.DrawLine(pen, new System.Drawing.Point(point.X - num2, point.Y), new System.Drawing.Point(point.X + num2, point.Y));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 方框文字图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image TextRectangleIcon(System.Drawing.Color color, bool selected)
    {
        // Draws the background, then top-left text, then the outline. Unlike TextBoxIcon, the tile
        // is not filled white separately, so when selected its inside is grey too.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 10f, System.Drawing.FontStyle.Regular))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                    // FillSelectionBackground covers the whole bitmap, so it must come first;
                    // calling it after the text or outline would paint over them.
                    FillSelectionBackground(graphics, bitmap, selected);
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                    // The 10-point text, id 1503800437, is anchored at the box's top-left and
                    // clipped to the box.
                    DrawLeadingText(graphics, StringTable.ays(1503800437), font, System.Drawing.Color.Gray, rect);
                    graphics.DrawRectangle(pen, rectangle);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 按是否选中填充背景
    /// </summary>
    private static void FillSelectionBackground(System.Drawing.Graphics graphics, System.Drawing.Bitmap bitmap, bool selected)
    {
        // The bitmap argument supplies only the fill size, so it must be the bitmap the Graphics
        // draws on; a smaller one would leave part of the image unfilled.
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(230, 230, 230)))
        {
            using (System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
            {
                // When selected, the whole bitmap is filled (230,230,230) grey; otherwise it is
                // filled white. Both brushes are created on every call and disposed before it
                // returns.
                if (selected)
                {
                    graphics.FillRectangle(brush, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
                }
                else
                {
                    graphics.FillRectangle(brush2, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
                }
            }
        }
    }

    /// <summary>
    /// 方框文字图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image ColumnsToggleIcon(System.Drawing.Color color, bool selected)
    {
        // Draws TextTileIcon's text and outline over a background chosen by selected; the tile
        // itself gets no separate fill.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // The background comes first, then the text, then the outline, for the same reason
                // as in TextRectangleIcon.
                FillSelectionBackground(graphics, bitmap, selected);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 10f, System.Drawing.FontStyle.Regular);
                DrawLeadingText(graphics, StringTable.ays(1503800398), font, System.Drawing.Color.Gray, rect);
                graphics.DrawRectangle(pen, rectangle);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 三栏图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image ColumnsFillIcon(System.Drawing.Color color, bool selected)
    {
        // Draws ColumnsIcon's three columns over a background chosen by selected.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                int num2 = 0;
                FillSelectionBackground(graphics, bitmap, selected);
                // The column geometry is identical to ColumnsIcon: x 7 to 10, 13 to 16 and 19 to
                // 22 at 30 px.
                graphics.DrawRectangle(pen, new System.Drawing.Rectangle(rectangle.X + num2, rectangle.Y, rectangle.Width / 5, rectangle.Height));
                graphics.DrawRectangle(pen, new System.Drawing.Rectangle(rectangle.X + rectangle.Width * 2 / 5 + num2, rectangle.Y, rectangle.Width / 5, rectangle.Height));
                graphics.DrawRectangle(pen, new System.Drawing.Rectangle(rectangle.X + rectangle.Width * 4 / 5 + num2, rectangle.Y, rectangle.Width / 5, rectangle.Height));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 方框十字图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image ColumnsLinesIcon(System.Drawing.Color color, bool selected)
    {
        // Draws PlusBoxIcon's divided square over a background chosen by selected.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                FillSelectionBackground(graphics, bitmap, selected);
                // The outline is (7,7,16,16) and the midlines are at x 15 and y 15, as in
                // PlusBoxIcon.
                graphics.DrawRectangle(pen, rectangle);
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y), new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X, rectangle.Y + rectangle.Height / 2), new System.Drawing.Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 以中心点绘制正方形边框
    /// </summary>
    /// <param name="graph">画板</param>
    /// <param name="pen">画笔</param>
    /// <param name="center">中心坐标</param>
    /// <param name="radius">半边长</param>
    public static void DrawCenteredRectangle(this System.Drawing.Graphics graph, System.Drawing.Pen pen, System.Drawing.Point center, int radius)
    {
        // radius is a half side, so the rectangle is 2 · radius wide: centre (15,15) with radius 2
        // gives (13,13,4,4). As an extension method it can also be called as
        // graphics.DrawCenteredRectangle(...).
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2);
        graph.DrawRectangle(pen, rect);
    }

    /// <summary>
    /// 垃圾桶图标
    /// </summary>
    public static System.Drawing.Image BinIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        // Draws a bin outline with a lid, a handle and two ribs, on a transparent bitmap.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                int num = DpiHelper.ScaleByDpi(8);
                // The bin centre sits a quarter of num above the bitmap centre, then ScaleByDpi(1) back
                // down. With 30 px and num = 8 that gives (15, 15 - 2 + 1) = (15,14).
                System.Drawing.Point location = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2 - num / 4 + DpiHelper.ScaleByDpi(1));
                // The body box is built from X = 15 - 8 * 4 / 5 = 9, Y = 14 - 8 + 4 = 10, Width =
                // 16 - 16 / 5 = 13 and Height = 16 - 8 / 3 = 14. That gives (9,10,13,14) at 30 px
                // with num = 8.
                System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(location.X - num * 4 / 5, location.Y - num + num / 2, num * 2 - num * 2 / 5, num * 2 - num / 3);
                // The lid line runs along the body's top edge at y 10 and overhangs num / 4 = 2 on
                // each side: (7,10)→(24,10).
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X - num / 4, location.Y - num + num / 2), new System.Drawing.Point(rectangle.X + rectangle.Width + num / 4, location.Y - num + num / 2));
                graphics.DrawRectangle(pen, rectangle);
                // The handle box sits above the lid at (13,8,5,2), using num / 3 = 2 and num * 2 /
                // 3 = 5.
                graphics.DrawRectangle(pen, new System.Drawing.Rectangle(location.X - num / 3, location.Y - num + num / 2 - num / 3, num * 2 / 3, num / 3));
                // The two ribs sit at location.X ∓ Width / 5, that is x 13 and 17, and each runs
                // from y 24 - 3 = 21 up to 14 - 1 = 13.
                graphics.DrawLine(pen, new System.Drawing.Point(location.X - rectangle.Width / 5, rectangle.Y + rectangle.Height - num * 2 / 5), new System.Drawing.Point(location.X - rectangle.Width / 5, location.Y - num / 5));
                graphics.DrawLine(pen, new System.Drawing.Point(location.X + rectangle.Width / 5, rectangle.Y + rectangle.Height - num * 2 / 5), new System.Drawing.Point(location.X + rectangle.Width / 5, location.Y - num / 5));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 带圆点的斜十字图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image CrossDotsIcon(System.Drawing.Color color, bool selected)
    {
        // Draws MarkedCrossIcon's figure over a background chosen by selected, with the cross and
        // rings in the given colour.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                int num = DpiHelper.ScaleByDpi(6);
                int num2 = DpiHelper.ScaleByDpi(3);
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(230, 230, 230)))
                {
                    using (System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.White))
                    {
                        // The first selected check picks the background. The second one, after the
                        // strokes, fills the end discs with the same brush, so the circles always
                        // match the background.
                        if (selected)
                        {
                            graphics.FillRectangle(brush, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
                        }
                        else
                        {
                            graphics.FillRectangle(brush2, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
                        }
                        graphics.DrawLine(pen, point.X - num, point.Y - num, point.X + num, point.Y + num);
                        graphics.DrawLine(pen, point.X + num, point.Y - num, point.X - num, point.Y + num);
                        if (selected)
                        {
                            FillCenteredCircle(graphics, brush, new System.Drawing.Point(point.X + num, point.Y + num), num2);
                            FillCenteredCircle(graphics, brush, new System.Drawing.Point(point.X - num, point.Y + num), num2);
                        }
                        else
                        {
                            FillCenteredCircle(graphics, brush2, new System.Drawing.Point(point.X + num, point.Y + num), num2);
                            FillCenteredCircle(graphics, brush2, new System.Drawing.Point(point.X - num, point.Y + num), num2);
                        }
                        // The ring outlines are drawn last, over the discs: centres (21,21) and
                        // (9,21), radius 3 at 30 px.
                        DrawCenteredCircle(graphics, pen, new System.Drawing.Point(point.X + num, point.Y + num), num2);
                        DrawCenteredCircle(graphics, pen, new System.Drawing.Point(point.X - num, point.Y + num), num2);
                    }
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 叠放方框图标
    /// </summary>
    public static System.Drawing.Image PentagonIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        // The fixed box (8,8,16,16) is the same as in CornerLinesIcon.
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                // The front box that DrawStackedFrames returns is discarded here; the sibling
                // icons use it to place extra strokes.
                DrawStackedFrames(graphics, pen, rect);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 绘制叠放的两个方框，返回前面的方框
    /// </summary>
    private static System.Drawing.Rectangle DrawStackedFrames(System.Drawing.Graphics graphics, System.Drawing.Pen pen, System.Drawing.Rectangle rect)
    {
        // The front box is offset by a fifth of rect and is four fifths its size: for rect
        // (8,8,16,16) that is (11,11,12,12). Its Y offset uses rect.Width, so the layout assumes a
        // square rect, as every caller passes.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(rect.X + rect.Width / 5, rect.Y + rect.Width / 5, rect.Height * 4 / 5, rect.Height * 4 / 5);
        // The back frame is drawn as an open polyline rather than a rectangle. It stops where it
        // meets the front box, so none of its hidden edges are drawn.
        System.Drawing.Point[] array = new System.Drawing.Point[5];
        // For (8,8,16,16) the path starts at (11,20) on the front box's left side, goes left to
        // (8,20), up to (8,8), right to (20,8), and down to (20,11) on the front box's top.
        array[0] = new System.Drawing.Point(rect.X + rect.Width / 5, rect.Y + rect.Width * 4 / 5);
        array[1] = new System.Drawing.Point(rect.X, rect.Y + rect.Width * 4 / 5);
        array[2] = new System.Drawing.Point(rect.X, rect.Y);
        array[3] = new System.Drawing.Point(rect.X + rect.Width * 4 / 5, rect.Y);
        array[4] = new System.Drawing.Point(rect.X + rect.Width * 4 / 5, rect.Y + rect.Width / 5);
        graphics.DrawLines(pen, array);
        graphics.DrawRectangle(pen, rectangle);
        // Returns the front box so callers can place marks inside it.
        return rectangle;
    }

    /// <summary>
    /// 叠放方框加两条横线图标
    /// </summary>
    public static System.Drawing.Image PentagonGridIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                System.Drawing.Rectangle rectangle2 = DrawStackedFrames(graphics, pen, rect);
                // Two short lines cross the front box at its thirds. With box (11,11,12,12) they
                // run from x 11 + 4 = 15 to 11 + 4 * 2 = 19, the first at y 15. Width / 3 * 2
                // divides first, so a width of 14 gives 8 where 14 * 2 / 3 would give 9.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle2.X + rectangle2.Width / 3, rectangle2.Y + rectangle2.Height / 3), new System.Drawing.Point(rectangle2.X + rectangle2.Width / 3 * 2, rectangle2.Y + rectangle2.Height / 3));
                // The second line is at y 11 + 4 * 2 = 19 with the same x span.
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle2.X + rectangle2.Width / 3, rectangle2.Y + rectangle2.Height / 3 * 2), new System.Drawing.Point(rectangle2.X + rectangle2.Width / 3 * 2, rectangle2.Y + rectangle2.Height / 3 * 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 叠放方框加T形图标
    /// </summary>
    public static System.Drawing.Image PentagonCrossIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                System.Drawing.Rectangle rectangle = DrawStackedFrames(graphics, pen, rect);
                int num = DpiHelper.ScaleByDpi(4);
                // This is the centre of the front box: (17,17) for (11,11,12,12).
                System.Drawing.Point center = new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
                // A T is drawn here: bar (13,13)→(21,13) and stem (17,13)→(17,21), with num = 4.
                graphics.DrawLine(pen, new System.Drawing.Point(center.X - num, center.Y - num), new System.Drawing.Point(center.X + num, center.Y - num));
                graphics.DrawLine(pen, new System.Drawing.Point(center.X, center.Y - num), new System.Drawing.Point(center.X, center.Y + num));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 叠放方框加十字图标
    /// </summary>
    public static System.Drawing.Image PentagonLinesIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                System.Drawing.Rectangle rectangle = DrawStackedFrames(graphics, pen, rect);
                // A small plus is drawn in the front box: horizontal (15,17)→(19,17) and vertical
                // (17,15)→(17,19) for box (11,11,12,12).
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width / 3, rectangle.Y + rectangle.Height / 2), new System.Drawing.Point(rectangle.X + rectangle.Width / 3 * 2, rectangle.Y + rectangle.Height / 2));
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 3), new System.Drawing.Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 3 * 2));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 居中绘制文字
    /// </summary>
    public static void DrawCenteredText(System.Drawing.Graphics graph, string text, System.Drawing.Font font, System.Drawing.Color foreColor, System.Drawing.Rectangle rect)
    {
        // Gives the same alignment as DrawCenteredTextWithFormat; TextBoxIcon and SizedTextIcon
        // call this one.
        using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(foreColor))
        {
            System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat();
            drawFormat.Alignment = System.Drawing.StringAlignment.Center; //水平
            drawFormat.LineAlignment = System.Drawing.StringAlignment.Center;  //垂直
            // The text is centred on both axes and clipped to rect.
            graph.DrawString(text, font, brush, rect, drawFormat);
        }
    }

    /// <summary>
    /// 左上对齐绘制文字
    /// </summary>
    public static void DrawTopLeftText(System.Drawing.Graphics graph, string text, System.Drawing.Font font, System.Drawing.Color foreColor, System.Drawing.Rectangle rect)
    {
        // Near alignment on both axes puts the text's first line at rect's top-left corner in
        // left-to-right layout.
        using (System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat())
        {
            drawFormat.Alignment = System.Drawing.StringAlignment.Near;
            drawFormat.LineAlignment = System.Drawing.StringAlignment.Near;
            using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(foreColor))
            {
                graph.DrawString(text, font, brush, rect, drawFormat);
            }
        }
    }

    /// <summary>
    /// 左上对齐绘制文字
    /// </summary>
    public static void DrawLeadingText(System.Drawing.Graphics graph, string text, System.Drawing.Font font, System.Drawing.Color foreColor, System.Drawing.Rectangle rect)
    {
        // Produces the same output as DrawTopLeftText. TextTileIcon, DrawUnderlinedText,
        // TextRectangleIcon and ColumnsToggleIcon call this one.
        using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(foreColor))
        {
            System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat();
            drawFormat.Alignment = System.Drawing.StringAlignment.Near;
            drawFormat.LineAlignment = System.Drawing.StringAlignment.Near;
            graph.DrawString(text, font, brush, rect, drawFormat);
        }
    }

    /// <summary>
    /// 叠放方框加文字图标
    /// </summary>
    public static System.Drawing.Image PentagonLabelIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        // On this 32 px bitmap the fixed box from 8 to 24 is centred, with its centre at 16.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color2))
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                // The pen is ScaleByDpi(1) wide, so unlike the 1f pens elsewhere its width follows ScaleByDpi.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(color, (float)DpiHelper.ScaleByDpi(1)))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                    // color2 fills the whole bitmap before anything else is drawn.
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    System.Drawing.Rectangle r = DrawStackedFrames(graphics, pen, rect);
                    System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), 7f, System.Drawing.FontStyle.Regular);
                    // The 7-point text goes at the top-left of the front box that
                    // DrawStackedFrames returns, (11,11,12,12). It is drawn over the frames and
                    // clipped to that box.
                    DrawTopLeftText(graphics, StringTable.ays(1503800398), font, System.Drawing.Color.Gray, r);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 上传箭头与底框图标，带背景
    /// </summary>
    public static System.Drawing.Image BoxLinesIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        // This uses the same 32 px layout as PentagonLabelIcon, so the tray figure is centred,
        // unlike in the 30 px CornerLinesIcon.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color2))
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    // The color2 background is painted before any stroke so the strokes stay on
                    // top.
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    DrawArrowTray(graphics, pen, rect);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 喇叭图标，带背景
    /// </summary>
    public static System.Drawing.Image SpeakerAltIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        // The box sits at x 8 rather than SpeakerIcon's 6, on a 30 px bitmap, so the outer wave's
        // ellipse reaches 8 + 8 + 10 = 26.
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color2))
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    DrawSpeaker(graphics, pen, rect);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 双向箭头横线图标
    /// </summary>
    public static System.Drawing.Image ListDashIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                // num = 6 with num / 3 = 2 puts the two rows at y 13 and 17 at 30 px.
                int num = DpiHelper.ScaleByDpi(6);
                // The upper row runs (9,13)→(21,13), and the next stroke adds a barb from its
                // right end up to (15,9).
                graphics.DrawLine(pen, new System.Drawing.Point(point.X - num, point.Y - num / 3), new System.Drawing.Point(point.X + num, point.Y - num / 3));
                graphics.DrawLine(pen, new System.Drawing.Point(point.X + num, point.Y - num / 3), new System.Drawing.Point(point.X, point.Y - num));
                // The lower row runs (9,17)→(21,17), and the next stroke adds a barb from its left
                // end down to (15,21), so the two half-heads point opposite ways.
                graphics.DrawLine(pen, new System.Drawing.Point(point.X - num, point.Y + num / 3), new System.Drawing.Point(point.X + num, point.Y + num / 3));
                graphics.DrawLine(pen, new System.Drawing.Point(point.X - num, point.Y + num / 3), new System.Drawing.Point(point.X, point.Y + num));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 绘制正多边形
    /// </summary>
    /// <param name="graph">画板</param>
    /// <param name="pen">画笔</param>
    /// <param name="center">中心坐标</param>
    /// <param name="radius">半径</param>
    /// <param name="num">边数</param>
    private static void DrawRegularPolygon(this System.Drawing.Graphics graph, System.Drawing.Pen pen, System.Drawing.Point center, int radius, int num)
    {
        // Fewer than three sides cannot form a polygon, so any num below 3, including 0 and
        // negative values, draws nothing and returns.
        if (num < 3)
        {
            return;
        }
        // num2 is the angle between vertices in radians; vertex 0 lies on the positive x-axis at
        // angle 0.
        double num2 = Math.PI * 2 / num;
        List<System.Drawing.Point> list = new List<System.Drawing.Point>();
        int num3 = 0;
        while (num3 < num)
        {
            double num4 = num2 * num3;
            // Because y grows downward, rising angles move clockwise on screen. The int cast
            // truncates toward zero: radius 10 and num = 4 give (c+10,c), (c,c+10), (c-10,c) and
            // (c,c-10), with the tiny cosine and sine remainders falling to 0.
            System.Drawing.Point item = new System.Drawing.Point(center.X + (int)(radius * Math.Cos(num4)), center.Y + (int)(radius * Math.Sin(num4)));
            list.Add(item);
            num3++;
        }
        // DrawPolygon joins the last vertex back to the first.
        graph.DrawPolygon(pen, list.ToArray());
    }

    /// <summary>
    /// 圆圈文字加说明文字图标
    /// </summary>
    /// <param name="size">大小</param>
    /// <param name="text1">圆内文字</param>
    /// <param name="text2">下方文字</param>
    /// <param name="color">背景颜色</param>
    public static System.Drawing.Image SizedLabelIcon(System.Drawing.Size size, string text1, string text2, System.Drawing.Color color)
    {
        int num;
        // The bitmap is a fixed ScaleByDpi(100) square.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(100), DpiHelper.ScaleByDpi(100));
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(110, 110, 110), (float)DpiHelper.ScaleByDpi(1)))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    // color fills the whole bitmap as the background.
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    // The circle's centre sits a third of the way down, at (50,33) on 100 px,
                    // which leaves the lower part for the caption.
                    System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 3);
                    num = DpiHelper.ScaleByDpi(15);
                    // The ring has radius 15 around (50,33), spanning x 35 to 65 and y 18 to 48.
                    // It is drawn in grey (110,110,110) with a ScaleByDpi(1) pen.
                    DrawCenteredCircle(graphics, pen, point, num);
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
                    // DrawFittedText sizes text1 from the circle's box (35,18,30,30) and radius
                    // 15: min(30,30) - 15 = 15 px.
                    DrawFittedText(graphics, text1, System.Drawing.Color.Black, rect, num);
                    // The caption box starts at the circle's bottom and is six radii wide and two
                    // radii tall: (5,48,90,30).
                    System.Drawing.Rectangle rect2 = new System.Drawing.Rectangle(point.X - num * 3, point.Y + num, num * 6, num * 2);
                    // Pixel-unit font, so the caption is ScaleByDpi(11) pixels tall whatever DPI the
                    // Graphics reports.
                    using (System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), (float)DpiHelper.ScaleByDpi(11), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel))
                    {
                        using (System.Drawing.StringFormat format2 = new System.Drawing.StringFormat())
                        {
                            format2.Alignment = System.Drawing.StringAlignment.Center;
                            format2.LineAlignment = System.Drawing.StringAlignment.Center;
                            using (System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
                            {
                                // text2 is centred in black in the caption box and clipped to it.
                                graphics.DrawString(text2, font, brush2, rect2, format2);
                            }
                        }
                    }
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 居中文字图标
    /// </summary>
    /// <param name="size">大小</param>
    /// <param name="text1">文字</param>
    /// <param name="text2">说明文字</param>
    /// <param name="color">背景颜色</param>
    public static System.Drawing.Image SizedCircleLabelIcon(System.Drawing.Size size, string text1, string text2, System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(100), DpiHelper.ScaleByDpi(100));
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                // Draws the text alone, with no ring, centred at (50,50) on 100 px. The box is
                // (35,35,30,30) and DrawFittedText gives a 15 px font.
                System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                int num = DpiHelper.ScaleByDpi(15);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
                DrawFittedText(graphics, text1, System.Drawing.Color.Black, rect, num);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 以中心点绘制圆形边框
    /// </summary>
    /// <param name="graph">画板</param>
    /// <param name="pen">画笔</param>
    /// <param name="center">中心坐标</param>
    /// <param name="radius">半径</param>
    public static void DrawCenteredCircle(this System.Drawing.Graphics graph, System.Drawing.Pen pen, System.Drawing.Point center, int radius)
    {
        // The ellipse's bounding square has side 2 · radius: centre (15,15) with radius 6 gives
        // (9,9,12,12).
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2);
        graph.DrawEllipse(pen, rect);
    }

    /// <summary>
    /// 按区域大小绘制居中文字
    /// </summary>
    /// <param name="graph">画板</param>
    /// <param name="text">文字</param>
    /// <param name="color">颜色</param>
    /// <param name="rect">绘制区域</param>
    /// <param name="radius">半径</param>
    public static void DrawFittedText(this System.Drawing.Graphics graph, string text, System.Drawing.Color color, System.Drawing.Rectangle rect, int radius)
    {
        // The font size in pixels is the shorter side of rect minus radius, so a 30 by 30 box with
        // radius 15 gives 15 px. If radius is at least the shorter side, the size is 0 or negative
        // and the Font constructor throws ArgumentException.
        int emSize = Math.Min(rect.Width, rect.Height) - radius;
        // GraphicsUnit.Pixel makes emSize a pixel height independent of the Graphics DPI, which
        // matches the pixel sizes of rect.
        using (System.Drawing.Font font = new System.Drawing.Font(StringTable.ays(1503818032), (float)emSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel))
        {
            using (System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat())
            {
                drawFormat.Alignment = System.Drawing.StringAlignment.Center; //水平
                drawFormat.LineAlignment = System.Drawing.StringAlignment.Center;  //垂直
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(color))
                {
                    // The text is centred in rect and clipped to it.
                    graph.DrawString(text, font, brush, rect, drawFormat);
                }
            }
        }
    }

    /// <summary>
    /// 将位图旋转180度
    /// </summary>
    /// <param name="bmp">位图</param>
    /// <returns>旋转后的位图，失败返回null</returns>
    public static System.Drawing.Bitmap RotateIcon(System.Drawing.Bitmap bmp)
    {
        try
        {
            // RotateFlip turns bmp itself, so the caller's bitmap is changed and the same instance
            // is returned.
            bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
            return bmp;
        }
        catch
        {
            // Any exception, including one from a null bmp, makes the method return null instead
            // of throwing.
            return null;
        }
    }

    /// <summary>
    /// 放大镜图标，带背景
    /// </summary>
    public static System.Drawing.Image CircleLineIcon(System.Drawing.Color color, System.Drawing.Color color2)
    {
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(16), DpiHelper.ScaleByDpi(16));
        // On this 32 px bitmap the fixed box (8,8,16,16) is centred. The lens is (8,8,10,10) and
        // the handle runs (17,17)→(24,24), over a color2 background.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(32), DpiHelper.ScaleByDpi(32));
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color2))
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    // The background is painted before the strokes so the strokes stay on top.
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    System.Drawing.Rectangle rectangle2 = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Height * 2 / 3, rectangle.Height * 2 / 3);
                    graphics.DrawEllipse(pen, rectangle2);
                    graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Height * 2 / 3 - 1, rectangle.Y + rectangle.Height * 2 / 3 - 1), new System.Drawing.Point(rectangle.X + rectangle.Height, rectangle.Y + rectangle.Height));
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 放大镜图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image CircleToggleIcon(System.Drawing.Color color, bool selected)
    {
        // Draws SearchIcon's lens and handle over a background chosen by selected, on 30 px.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
        int num = DpiHelper.ScaleByDpi(8);
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2);
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                FillSelectionBackground(graphics, bitmap, selected);
                System.Drawing.Rectangle rectangle2 = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Height * 2 / 3, rectangle.Height * 2 / 3);
                graphics.DrawEllipse(pen, rectangle2);
                graphics.DrawLine(pen, new System.Drawing.Point(rectangle.X + rectangle.Height * 2 / 3 - 1, rectangle.Y + rectangle.Height * 2 / 3 - 1), new System.Drawing.Point(rectangle.X + rectangle.Height, rectangle.Y + rectangle.Height));
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 最大化或还原窗口图标
    /// </summary>
    /// <param name="color">背景颜色</param>
    /// <param name="selected">是否显示还原样式</param>
    public static System.Drawing.Image SquareToggleIcon(System.Drawing.Color color, bool selected)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(28), DpiHelper.ScaleByDpi(28));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(200, SharedState.GetActiveBorderColor()), (float)DpiHelper.ScaleByDpi(2)))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                    System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                    // num = ScaleByDpi(5) is the half-size of the single box and the base for the
                    // two offset boxes.
                    int num = DpiHelper.ScaleByDpi(5);
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    if (selected)
                    {
                        // The restore style draws two 8 px boxes (num * 2 * 4 / 5 = 40 / 5) offset
                        // from each other by num * 4 / 5 = 4. The back one is (13,9,8,8) at 28 px,
                        // up and to the right.
                        graphics.DrawRectangle(pen, new System.Drawing.Rectangle(point.X - num + num * 4 / 5, point.Y - num, num * 2 * 4 / 5, num * 2 * 4 / 5));
                        // The front box (9,13,8,8) is filled with the background colour before its
                        // outline, which hides the back box's lines where they overlap. Outlining
                        // it without the fill would show both boxes' edges crossing.
                        graphics.FillRectangle(brush, new System.Drawing.Rectangle(point.X - num, point.Y - num + num * 4 / 5, num * 2 * 4 / 5, num * 2 * 4 / 5));
                        graphics.DrawRectangle(pen, new System.Drawing.Rectangle(point.X - num, point.Y - num + num * 4 / 5, num * 2 * 4 / 5, num * 2 * 4 / 5));
                    }
                    else
                    {
                        // The maximise style draws one box at (9,9,10,10).
                        graphics.DrawRectangle(pen, new System.Drawing.Rectangle(point.X - num, point.Y - num, num * 2, num * 2));
                    }
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 最小化按钮图标
    /// </summary>
    /// <param name="color">背景颜色</param>
    public static System.Drawing.Image CrossFillIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(28), DpiHelper.ScaleByDpi(28));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(200, SharedState.GetActiveBorderColor()), (float)DpiHelper.ScaleByDpi(2)))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                    System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                    int num = DpiHelper.ScaleByDpi(5);
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    // Draws one horizontal stroke at y 19, num below the centre, from x 9 to 19 at
                    // 28 px, with a ScaleByDpi(2) pen.
                    graphics.DrawLine(pen, point.X - num, point.Y + num, point.X + num, point.Y + num);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 菜单按钮图标
    /// </summary>
    /// <param name="color">背景颜色</param>
    public static System.Drawing.Image TripleLinesIcon(System.Drawing.Color color)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(28), DpiHelper.ScaleByDpi(28));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(200, SharedState.GetActiveBorderColor()), (float)DpiHelper.ScaleByDpi(2)))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                    System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                    int num = DpiHelper.ScaleByDpi(5);
                    int num2 = DpiHelper.ScaleByDpi(2);
                    graphics.FillRectangle(brush, -1, -1, bitmap.Size.Width + 1, bitmap.Size.Height + 1);
                    // The lines extend num2 past num on each side, from x 7 to 21 at 28 px, at y
                    // 9, 14 and 19.
                    graphics.DrawLine(pen, point.X - num - num2, point.Y - num, point.X + num + num2, point.Y - num);
                    graphics.DrawLine(pen, point.X - num - num2, point.Y, point.X + num + num2, point.Y);
                    graphics.DrawLine(pen, point.X - num - num2, point.Y + num, point.X + num + num2, point.Y + num);
                }
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 方框加斜线图标
    /// </summary>
    public static System.Drawing.Image SquareArrowIcon(System.Drawing.Color color)
    {
        // No background is filled, so unlike the other 28 px window icons this one stays
        // transparent around the strokes.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(28), DpiHelper.ScaleByDpi(28));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(200, SharedState.GetActiveBorderColor()), 1f))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                int num = DpiHelper.ScaleByDpi(5);
                // The box is (9,9,10,10) at 28 px.
                graphics.DrawRectangle(pen, point.X - num, point.Y - num, num * 2, num * 2);
                // A diagonal runs from (7,14), left of the box at mid-height, to (14,7), above the
                // box at mid-width, cutting across the top-left corner.
                graphics.DrawLine(pen, point.X - num - num / 2, point.Y, point.X, point.Y - num - num / 2);
                // A short vertical stroke runs on the box's left side from y 15 to 14, since 5 / 3
                // = 1.
                graphics.DrawLine(pen, point.X - num, point.Y + num / 3, point.X - num, point.Y);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 三条横线图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image LinesToggleIcon(System.Drawing.Color color, bool selected)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            // The ScaleByDpi(2) pen uses the given colour, whereas TripleLinesIcon uses the active
            // border colour at alpha 200.
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, (float)DpiHelper.ScaleByDpi(2)))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                int num = DpiHelper.ScaleByDpi(5);
                int num2 = DpiHelper.ScaleByDpi(2);
                FillSelectionBackground(graphics, bitmap, selected);
                // The same three lines as TripleLinesIcon, on a 30 px bitmap: x 8 to 22 at y 10,
                // 15 and 20, with a ScaleByDpi(2) pen in the given colour.
                graphics.DrawLine(pen, point.X - num - num2, point.Y - num, point.X + num + num2, point.Y - num);
                graphics.DrawLine(pen, point.X - num - num2, point.Y, point.X + num + num2, point.Y);
                graphics.DrawLine(pen, point.X - num - num2, point.Y + num, point.X + num + num2, point.Y + num);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 斜十字图标，可显示选中背景
    /// </summary>
    public static System.Drawing.Image CrossFillToggleIcon(System.Drawing.Color color, bool selected)
    {
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, (float)DpiHelper.ScaleByDpi(2)))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // At 30 px the centre is (15,15), so the strokes run (10,10)→(20,20) and
                // (20,10)→(10,20).
                System.Drawing.Point point = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                int num = DpiHelper.ScaleByDpi(5);
                FillSelectionBackground(graphics, bitmap, selected);
                // A cross with arms of num = ScaleByDpi(5) and a ScaleByDpi(2) pen, drawn after the background
                // so it stays visible.
                graphics.DrawLine(pen, point.X - num, point.Y - num, point.X + num, point.Y + num);
                graphics.DrawLine(pen, point.X + num, point.Y - num, point.X - num, point.Y + num);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// 以中心点填充圆形
    /// </summary>
    /// <param name="graph">画板</param>
    /// <param name="brush">画刷</param>
    /// <param name="center">中心坐标</param>
    /// <param name="radius">半径</param>
    public static void FillCenteredCircle(this System.Drawing.Graphics graph, System.Drawing.SolidBrush brush, System.Drawing.Point center, int radius)
    {
        // Uses the same bounding square as DrawCenteredCircle, so a fill and an outline with the
        // same centre and radius line up, as MarkedCrossIcon and CrossDotsIcon rely on.
        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2);
        graph.FillEllipse(brush, rect);
    }

    /// <summary>
    /// 状态图标：成功显示绿底对勾，失败显示红底叉号
    /// </summary>
    /// <param name="isOk">是否成功</param>
    public static System.Drawing.Image StatusIcon(bool isOk)
    {
        // 25 px square, smaller than the other icons. With ScaleByDpi(n) = n the centre is (12,12) and
        // the disc of radius 10 spans 2 to 22, leaving a 2 px margin.
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(DpiHelper.ScaleByDpi(25), DpiHelper.ScaleByDpi(25));
        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            // White strokes ScaleByDpi(2) wide, drawn over the filled disc.
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(255, 255, 255), (float)DpiHelper.ScaleByDpi(2)))
            {
                // The success disc is a fixed green (51,182,56) and the failure disc a fixed red
                // (233,66,66); only isOk chooses between them.
                using (System.Drawing.SolidBrush greenBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(51, 182, 56)))
                {
                    using (System.Drawing.SolidBrush redBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(233, 66, 66)))
                    {
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        System.Drawing.Point center = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                        int bigRadius = DpiHelper.ScaleByDpi(10);
                        int num = DpiHelper.ScaleByDpi(5);
                        // num2 is a fifth of ScaleByDpi(5) in whole pixels and sets the tick's
                        // proportions. When ScaleByDpi(5) is below 5 it becomes 0, and the tick turns
                        // into a V whose arms both end at the centre.
                        int num2 = DpiHelper.ScaleByDpi(5) / 5;
                        // On failure the icon is a red disc with an X of arms num = 5:
                        // (7,7)→(17,17) and (17,7)→(7,17) at 25 px.
                        if (!isOk)
                        {
                            FillCenteredCircle(graphics, redBrush, center, bigRadius);
                            graphics.DrawLine(pen, center.X - num, center.Y - num, center.X + num, center.Y + num);
                            graphics.DrawLine(pen, center.X + num, center.Y - num, center.X - num, center.Y + num);
                        }
                        else
                        {
                            FillCenteredCircle(graphics, greenBrush, center, bigRadius);
                            // Both tick strokes end at the same point (center.X - 2·num2, center.Y
                            // + 4·num2), which forms the bend. With a 25 px bitmap and ScaleByDpi(5) = 5:
                            // centre (12,12), num2 = 1, short stroke (6,11)→(10,16), long stroke
                            // (18,8)→(10,16).
                            graphics.DrawLine(pen, center.X - num - num2, center.Y - num + num2 * 4, center.X - num2 * 2, center.Y + num2 * 4);
                            graphics.DrawLine(pen, center.X + num + num2, center.Y - num + num2, center.X - num2 * 2, center.Y + num2 * 4);
                        }
                    }
                }
            }
        }
        return bitmap;
    }
}
