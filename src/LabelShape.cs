/*
 * Represents a text label filling a rectangle and keeps its own text and font. It paints in one of
 * two modes. While not committed, it draws the text straight onto the target graphics inside a
 * dashed gray frame. Once committed, it renders into a bitmap sized to the rectangle and stores
 * that bitmap, the region and the text through the base class. It then reuses the bitmap until the
 * rectangle or text changes or the modified flag is set. Outlined labels are drawn bold as a
 * stroked and filled glyph path, and others as plain wrapped text.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing;
using System.Linq;

/// <summary>
/// 自定义图形类
/// </summary>
sealed class LabelShape : OutlineRectangle
{
    /// <summary>
    /// 输出文本
    /// </summary>
    string labelText;

    /// <summary>
    /// 文本字体
    /// </summary>
    System.Drawing.Font labelFont;

    /// <summary>
    /// 默认构造函数
    /// </summary>
    /// <param name="x">X坐标</param>
    /// <param name="y">Y坐标</param>
    /// <param name="width">宽</param>
    /// <param name="height">高</param>
    public LabelShape(int x, int y, int width, int height)
    {
        // Bounds are set before ApplyDefaults. The text then starts as placeholder text, and the
        // font as a fixed family at size 16.
        SetBounds(new Rectangle(x, y, width, height));

        //设置默认颜色
        ApplyDefaults();

        //边框输入
        Label = "请输入文本";

        //生成特色字体
        Font = new System.Drawing.Font(("方正黑体简体"), 16);
    }

    /// <summary>
    /// 默认构造函数
    /// </summary>
    public LabelShape()
    {
    }

    /// <summary>
    /// 返回包含阈值的虚拟边框
    /// </summary>
    public override Rectangle GetPaddedBounds()
    {
        //取得矩形大小
        Rectangle bounds = DrawingExtensions.Normalized(GetBounds());

        //判断是否特殊显示
        bool selected = IsSelected();
        if (selected)
        {
            // Only a selected label gets this margin on every side. For example, a 100×40 label
            // whose margin scales to 30 becomes 160×100 and moves 30 up and 30 left.
            int margin = DpiHelper.ScaleByDpi(30);
            bounds.Inflate(margin, margin);
        }

        //返回结果
        Rectangle result = bounds;

        //返回
        return result;
    }

    /// <summary>
    /// 返回副本
    /// </summary>
    /// <returns></returns>
    public override ReportBase Clone()
    {
        // The placeholder contents from the constructor are overwritten at once. The clone shares
        // this label's Font instance rather than a copy, because the setter only stores the
        // reference.
        LabelShape obj = new LabelShape(0, 0, 1, 1);
        obj.SetBounds(GetBounds());
        obj.Label = Label;
        obj.Font = Font;
        CopyTo(obj);
        return obj;
    }

    /// <summary>
    /// 返回是否包含某点
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public override bool HitTest(Point point)
    {
        // Hit testing uses the plain normalized bounds, without the selection margin that
        // GetPaddedBounds adds. So a click in that margin does not count as a hit.
        Rectangle bounds = DrawingExtensions.Normalized(GetBounds());
        bool contains = bounds.Contains(point);
        bool result;
        if (contains)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// 绘制几何体
    /// </summary>
    /// <param name="g"></param>
    public void PaintContent(Graphics g)
    {
        //取得区域
        Rectangle bounds = OutlineRectangle.Normalized(GetBounds());
        System.Drawing.Font displayFont;
        System.Drawing.Pen pen;
        Bitmap cache;
        Graphics cacheGraphics;
        //判断区域是否有效
        bool sizable = DrawingExtensions.IsSizable(bounds);

        if (sizable)
        {
            // Outlined labels get the Bold style of GetFontName/GetFontSize, and other labels get
            // Regular. The result also replaces Font on every paint of a sizable label.
            displayFont = new System.Drawing.Font(GetFontName(), GetFontSize(), System.Drawing.FontStyle.Regular);

            bool bold = IsOutlined();
            if (bold)
            {
                displayFont = new System.Drawing.Font(GetFontName(), GetFontSize(), System.Drawing.FontStyle.Bold);
            }
            else
            {
                displayFont = new System.Drawing.Font(GetFontName(), GetFontSize(), System.Drawing.FontStyle.Regular);
            }

            //判断是否需要强制重绘
            Font = displayFont;
            // A repaint from the cache is allowed only when the stored region equals the current
            // bounds, the stored description equals Label, and the modified flag is clear. Moving
            // the label, editing its text or setting modified forces a fresh render.
            bool needsRender = !((GetRegion() == bounds && GetDescription() == Label) && !(IsModified()));
            if (needsRender)
            {
                bool committed = IsCommitted();
                // A committed label stores the region, clears the modified flag and records its
                // text, so later paints with the same bounds and text take the cached-bitmap
                // branch at the end.
                if (committed)
                {
                    //创建缓存位图
                    SetRegion(bounds);
                    SetModified(false);
                    SetDescription(Label);
                    OverlayState.SetLabel(Label);

                    //创建缓存位图
                    Rectangle cacheRect = new Rectangle(0, 0, bounds.Width, bounds.Height);
                    // The bitmap has the rectangle's size and the text is drawn at its origin.
                    // Drawing it at bounds then places it back on screen. For example, bounds at
                    // (50,80) sized 200×60 give a 200×60 cache drawn at (50,80).
                    cache = new Bitmap(cacheRect.Width, cacheRect.Height);
                    cacheGraphics = Graphics.FromImage(cache);

                    bool outlined = IsOutlined();
                    if (outlined)
                    {
                        //输出
                        DrawOutlinedText(cacheGraphics, Label, displayFont, Color.White, GetColor(), DpiHelper.ScaleByDpi(3), cacheRect);
                    }
                    else
                    {
                        //输出
                        DrawTextBlock(cacheGraphics, Label, displayFont, GetColor(), cacheRect);
                    }

                    //设置缓存
                    SetBitmap(cache);

                    //绘制位图
                    g.DrawImage(cache, bounds);

                    //释放资源
                    cacheGraphics.Dispose();
                }
                else
                {
                    // An uncommitted label caches nothing, so every paint draws the text again
                    // directly onto g.
                    bool outlinedDirect = IsOutlined();
                    if (outlinedDirect)
                    {
                        //输出
                        DrawOutlinedText(g, Label, displayFont, Color.White, GetColor(), DpiHelper.ScaleByDpi(3), bounds);
                    }
                    else
                    {
                        //输出
                        DrawTextBlock(g, Label, displayFont, GetColor(), bounds);
                    }

                    //设置画笔
                    pen = new System.Drawing.Pen(Color.Gray, 1);
                    try
                    {
                        // GDI+ dash lengths are multiples of the pen width. With width 1, the
                        // {5,5} pattern gives 5-pixel dashes separated by 5-pixel gaps.
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                        pen.DashPattern = new float[] { 5, 5 };
                        g.DrawRectangle(pen, bounds);
                    }
                    finally
                    {
                        pen.Dispose();
                    }
                }
            }
            else
            {
                // This cached path runs only after a committed render has stored a bitmap for
                // these bounds and text.
                g.DrawImage(GetBitmap(), bounds);
            }
        }
    }

    /// <summary>
    /// 绘制几何体
    /// </summary>
    /// <param name="g"></param>
    public override void Draw(Graphics g)
    {
        PaintContent(g);
    }

    /// <summary>
    /// 输出文字
    /// </summary>
    /// <param name="g"></param>
    /// <param name="text"></param>
    /// <param name="font"></param>
    /// <param name="color"></param>
    /// <param name="rect"></param>
    protected void DrawTextBlock(Graphics g, string text, Font font, System.Drawing.Color color, System.Drawing.Rectangle rect)
    {
        // These quality settings stay on the passed Graphics after the call. DrawString with a
        // layout rectangle wraps the text inside rect, anchored at its top-left corner.
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//画图质量
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;//文本呈现质量

        //创建格式
        System.Drawing.StringFormat format = new System.Drawing.StringFormat();
        //设置左对齐
        format.Alignment = System.Drawing.StringAlignment.Near;
        format.LineAlignment = System.Drawing.StringAlignment.Near;

        using (System.Drawing.StringFormat usedFormat = format)
        {
            //声明画笔
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(color);
            try
            {
                g.DrawString(text, font, brush, rect, usedFormat);
            }
            finally
            {
                brush.Dispose();
            }
        }
    }

    /// <summary>
    /// 输出描边文字
    /// </summary>
    /// <param name="g"></param>
    /// <param name="text"></param>
    /// <param name="sourceFont"></param>
    /// <param name="fillColor"></param>
    /// <param name="outlineColor"></param>
    /// <param name="outlineWidth"></param>
    /// <param name="rect"></param>
    protected void DrawOutlinedText(Graphics g, string text, Font sourceFont, System.Drawing.Color fillColor, Color outlineColor, int outlineWidth, System.Drawing.Rectangle rect)
    {
        // A LightGray label ignores the passed colors and uses a dark-gray fill with a light-gray
        // outline.
        if (GetColor() == ThemeColors.LightGray)
        {
            fillColor = ThemeColors.DarkGray;
            outlineColor = ThemeColors.LightGray;
        }
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//画图质量

        // Empty or null text draws nothing.
        if (!string.IsNullOrEmpty(text))
        {
            using (var path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                // 创建字体格式
                using (var font = new System.Drawing.Font(sourceFont.FontFamily, sourceFont.Size, sourceFont.Style))
                {
                    // GraphicsPath.AddString takes the em size in pixels, so the point size is
                    // converted with the vertical DPI. For example, 16 pt at 96 DPI gives 96 × 16
                    // / 72 ≈ 21.3 px.
                    using (var format = new System.Drawing.StringFormat())
                    {
                        // 设置左对齐
                        format.Alignment = System.Drawing.StringAlignment.Near;
                        format.LineAlignment = System.Drawing.StringAlignment.Near;

                        // 计算DPI调整后的字体大小
                        float dpiAdjustedSize = g.DpiY * font.SizeInPoints / 72;

                        // 添加文字到路径
                        path.AddString(
                            text,
                            font.FontFamily,
                            (int)font.Style,
                            dpiAdjustedSize,
                            rect,
                            format
                        );
                    }
                }

                // 绘制描边
                using (var pen = new System.Drawing.Pen(outlineColor, outlineWidth))
                {
                    // Round joins stop the wide stroke from forming spikes at sharp glyph corners.
                    pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                    g.DrawPath(pen, path);
                }

                // 填充文字
                using (var brush = new System.Drawing.SolidBrush(fillColor))
                {
                    // The fill is drawn after the stroke and covers its inner half. Only about
                    // outlineWidth / 2 pixels of outline show outside each glyph.
                    g.FillPath(brush, path);
                }
            }
        }
    }

    /// <summary>
    /// 绘制自动调节文本大小，绘制在矩形框中
    /// </summary>
    /// <param name="g">Graphics对象</param>
    /// <param name="rect">矩形框</param>
    /// <param name="text">文本</param>
    /// <param name="fontName">字体</param>
    /// <param name="color">颜色</param>
    public void DrawFittedText(Graphics g, Rectangle rect, string text, string fontName, Color color)
    {
        // 矩形框大小  
        float left = rect.X;
        // The starting size is the current Font's Height, taken as a pixel em size. So the result
        // of one call depends on the Font left by the previous call.
        float top = rect.Y;
        float width = rect.Width;
        float height = rect.Height;

        // 字体大小  
        float size = Font.Height;

        // 创建字体  
        System.Drawing.Font font = new System.Drawing.Font(fontName, size, System.Drawing.GraphicsUnit.Pixel);

        // 测量文本大小  
        SizeF measured = g.MeasureString(text, font);

        // 判断文本大小是否符合矩形框大小  
        if (measured.Width > width)
        {
            // 文本大小大于矩形框大小，调整字体大小  
            while (measured.Width > width && size > 0.1f)
            {
                // 字体大小递减  
                size -= 0.1f;
                // The shrinking loop stops at the first size whose measured width is no larger
                // than the rectangle, or once the size is down to 0.1 px; it never reaches zero.
                font = new System.Drawing.Font(fontName, size, System.Drawing.GraphicsUnit.Pixel);
                measured = g.MeasureString(text, font);
            }
        }
        else if (measured.Width < width)
        {
            // 文本大小小于矩形框大小，调整字体大小  
            while (measured.Width < width && measured.Width > 0)
            {
                // 字体大小递增  
                size += 0.1f;
                // The growing loop stops at the first size that reaches or passes the width, so
                // the text can be up to one step wider than the rectangle. Empty text measures
                // zero wide and is not grown.
                font = new System.Drawing.Font(fontName, size, System.Drawing.GraphicsUnit.Pixel);
                measured = g.MeasureString(text, font);
            }
        }

        // 计算文本绘制位置以使其在矩形框中心  
        left += (width - measured.Width) / 2;
        // The text is centered on its measured size. For example, a 200-wide rect holding text
        // measured 180 wide shifts left by 10. Text that overshoots the width gets a negative
        // offset and starts left of rect.
        top += (height - measured.Height) / 2;

        // 绘制文本  
        g.DrawString(text, font, new System.Drawing.SolidBrush(color), left, top);

        //设置文本大小
        if (size - 1 > 0)
        {
            // When the fitted size is above 1 pixel, Font becomes a pixel-unit font one pixel
            // smaller. For example, 23.4 becomes 22.4, and the next call starts from that font.
            this.Font = new System.Drawing.Font(fontName, size - 1, System.Drawing.GraphicsUnit.Pixel);
        }
    }

    public override ShapeKind Describe()
    {
        return ShapeKind.Label;
    }

    /// <summary>
    /// PaintContent compares this text with the stored description, so assigning a new value makes
    /// a committed label render again on its next paint.
    /// </summary>
    public override string Label
    {
        get
        {
            return labelText;
        }
        set
        {
            labelText = value;
        }
    }

    /// <summary>
    /// PaintContent overwrites this on each paint of a sizable label, and DrawFittedText may
    /// replace it too, so a value set from outside may not last.
    /// </summary>
    public override System.Drawing.Font Font
    {
        get
        {
            return labelFont;
        }
        set
        {
            labelFont = value;
        }
    }
}
