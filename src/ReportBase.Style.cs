using System.Drawing;
using System.Drawing.Drawing2D;

public abstract partial class ReportBase
{
    /// <summary>
    /// The shape was changed and its cached rendering must be rebuilt.
    /// </summary>
    public bool IsModified()
    {
        return this.modified;
    }

    public void SetModified(bool l)
    {
        this.modified = l;
    }

    /// <summary>
    /// The drawing gesture that made the shape has ended.
    /// </summary>
    public bool IsCommitted()
    {
        return this.isFinished;
    }

    public void SetCommitted(bool l)
    {
        this.isFinished = l;
    }

    public bool IsDashed()
    {
        return this.dashed;
    }

    public void SetDashed(bool l)
    {
        this.dashed = l;
    }

    public bool IsOutlined()
    {
        return this.outlined;
    }

    public bool IsRounded()
    {
        return this.rounded;
    }

    public int GetOpacity()
    {
        return this.opacity;
    }

    public bool AreHandlesVisible()
    {
        return this.handlesVisible;
    }

    public void SetHandlesVisible(bool l)
    {
        this.handlesVisible = l;
    }

    public FontStyle GetFontStyle()
    {
        FontStyle style = FontStyle.Regular;
        if (this.IsBold())
        {
            style |= FontStyle.Bold;
        }
        if (this.IsItalic())
        {
            style |= FontStyle.Italic;
        }
        if (this.IsUnderline())
        {
            style |= FontStyle.Underline;
        }
        return style;
    }

    public void SetFontStyle(FontStyle l)
    {
        this.SetBold((l & FontStyle.Bold) != 0);
        this.SetItalic((l & FontStyle.Italic) != 0);
        this.SetUnderline((l & FontStyle.Underline) != 0);
    }

    /// <summary>
    /// The outline path, its widening pen and the hit region built from them, kept between hit
    /// tests.
    /// </summary>
    protected GraphicsPath GetPath()
    {
        return this.path;
    }

    protected void SetPath(GraphicsPath l)
    {
        this.path = l;
    }

    protected Pen GetPathPen()
    {
        return this.pathPen;
    }

    protected void SetPathPen(Pen l)
    {
        this.pathPen = l;
    }

    protected Region GetHitRegion()
    {
        return this.hitRegion;
    }

    protected void SetHitRegion(Region l)
    {
        this.hitRegion = l;
    }

    /// <summary>
    /// Moves a label box so that it lies inside the client area, keeping its size.
    /// </summary>
    protected Rectangle FindAutoSizeRect(Rectangle l)
    {
        Rectangle area = OverlayState.GetClientArea();
        l.X = System.Math.Max(area.X, System.Math.Min(l.X, area.Right - l.Width));
        l.Y = System.Math.Max(area.Y, System.Math.Min(l.Y, area.Bottom - l.Height));
        return l;
    }

    public static FontStyle GetDefaultFontStyle()
    {
        FontStyle style = FontStyle.Regular;
        if (ReportBase.GetDefaultBold())
        {
            style |= FontStyle.Bold;
        }
        if (ReportBase.GetDefaultItalic())
        {
            style |= FontStyle.Italic;
        }
        if (ReportBase.GetDefaultUnderline())
        {
            style |= FontStyle.Underline;
        }
        return style;
    }

    /// <summary>
    /// The fill and highlighter switches of the toolbar, read into each new shape.
    /// </summary>
    public static bool GetFilled()
    {
        return ReportBase.defaultFilled;
    }

    public static void SetFilled(bool l)
    {
        ReportBase.defaultFilled = l;
    }

    public static bool GetHighlight()
    {
        return ReportBase.defaultHighlight;
    }

    public static void SetHighlight(bool l)
    {
        ReportBase.defaultHighlight = l;
    }

    public static bool GetDefaultDashed()
    {
        return ReportBase.defaultDashed;
    }

    public static void SetDefaultDashed(bool l)
    {
        ReportBase.defaultDashed = l;
    }

    public static void SetDefaultOpacity(int l)
    {
        ReportBase.defaultOpacity = l;
    }

    public static void SetDefaultShadow(bool l)
    {
        ReportBase.defaultShadow = l;
    }

    public static void SetDefaultOutlined(bool l)
    {
        ReportBase.defaultOutlined = l;
    }

    public static void SetDefaultRounded(bool l)
    {
        ReportBase.defaultRounded = l;
    }

    public static string GetDefaultText()
    {
        return ReportBase.defaultText;
    }

    public static int GetDefaultInterval()
    {
        return ReportBase.defaultInterval;
    }

    private bool modified;

    private bool dashed;

    private bool outlined;

    private bool rounded;

    private int opacity = 255;

    private bool handlesVisible = true;

    private GraphicsPath path;

    private Pen pathPen;

    private Region hitRegion;

    private static bool defaultFilled;

    private static bool defaultHighlight;

    private static bool defaultDashed;

    private static int defaultOpacity = 255;

    private static bool defaultShadow;

    private static bool defaultOutlined;

    private static bool defaultRounded;

    private static string defaultText = string.Empty;

    private static int defaultInterval;
}
