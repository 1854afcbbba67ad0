/*
 * Base for drawable shapes: it keeps each shape's style, geometry, selection state and id, along
 * with static defaults that ApplyDefaults copies into a shape. Most members are plain accessors.
 * The virtual hit-test, handle and move members return neutral values or do nothing here, so a
 * shape gains those abilities only by overriding them. DrawHandles combines MarkType, which goes
 * through Describe, with the handle points to choose how a selected shape's frame and handles are
 * painted. SnapToAngle, MakeSquare, Sign and NearlyEqual are static geometry helpers that need no
 * instance.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public abstract partial class ReportBase
{
    public ReportBase()
    {
        // Seeds the id from the object's hash code. SetId and CopyTo can overwrite it, and a
        // target of CopyTo ends up with the source's id.
        this.id = this.GetHashCode();
    }

    public int GetLineWidth()
	{
		return this.lineWidth;
	}

	public void SetLineWidth(int l)
	{
		this.lineWidth = l;
	}

	/// <summary>
	/// True when the two values differ by less than 6: 10 and 15 match, 10 and 16 do not.
	/// </summary>
	public static bool NearlyEqual(int l, int m)
	{
		int num = Math.Abs(l - m);
		bool flag = num < 6;
		return flag;
	}

	public bool IsSelected()
	{
		bool result = this.selected;
		return result;
	}

	/// <summary>
	/// The assignment's value feeds SetActive, so selecting also activates and deselecting clears
	/// both. CopyTo writes the selected field directly and leaves the target's active flag as it
	/// was.
	/// </summary>
	public void SetSelected(bool l)
	{
		this.SetActive(this.selected = l);
	}

	public bool IsActive()
	{
		return this.active;
	}

	public void SetActive(bool l)
	{
		this.active = l;
	}

	public Color GetColor()
	{
		Color result = this.color;
		return result;
	}

	public void SetColor(Color l)
	{
		this.color = l;
	}

	public Bitmap GetBitmap()
	{
		return this.bitmap;
	}

	public void SetBitmap(Bitmap l)
	{
		this.bitmap = l;
	}

	public Rectangle GetRegion()
	{
		return this.region;
	}

	public void SetRegion(Rectangle l)
	{
		this.region = l;
	}

	public Rectangle GetViewRegion()
	{
		return this.viewRegion;
	}

	public void SetViewRegion(Rectangle l)
	{
		this.viewRegion = l;
	}

    public virtual string GetDescription()
    {
        return this.description;
    }

    public virtual void SetDescription(string l)
    {
        this.description = l;
    }

    public virtual bool value
    {
        get
        {
            return this.valueFlag;
        }
        set
        {
            this.valueFlag = value;
        }
    }

    public virtual string Label
    {
        get
        {
            return this.label;
        }
        set
        {
            this.label = value;
        }
    }

	public virtual Font Font
	{
		get
		{
			return this.font;
		}
		set
		{
			this.font = value;
		}
	}

	public virtual bool IsFlagged()
	{
		return this.flagged;
	}

	public virtual void SetFlagged(bool l)
	{
		this.flagged = l;
	}

	public virtual bool IsPinned()
	{
		return this.pinned;
	}

	public virtual void SetPinned(bool l)
	{
		this.pinned = l;
	}

	public virtual bool IsPaddingEnabled()
	{
		return this.padded;
	}

	public virtual void SetPaddingEnabled(bool l)
	{
		this.padded = l;
	}

	/// <summary>
	/// Each requested modifier among Shift, Alt and Control is checked against the keys held right
	/// now through Control.ModifierKeys, and the results are ORed. Asking for Shift and Control
	/// while only Control is down gives true. A request naming none of the three gives false.
	/// </summary>
	public virtual bool IsModifierPressed(ActionKind l)
	{
		bool flag = false;
		bool flag2 = (l & ActionKind.Shift) != 0;
		if (flag2)
		{
			flag |= ((Control.ModifierKeys & Keys.Shift) != 0);
		}
		bool flag3 = (l & ActionKind.Alt) != 0;
		if (flag3)
		{
			flag |= ((Control.ModifierKeys & Keys.Alt) != 0);
		}
		bool flag4 = (l & ActionKind.Control) != 0;
		if (flag4)
		{
			flag |= ((Control.ModifierKeys & Keys.Control) != 0);
		}
		bool result = flag;
		return result;
	}

	public virtual Rectangle GetBounds()
	{
		return this.bounds;
	}

	public virtual void SetBounds(Rectangle l)
	{
		this.bounds = l;
	}

	/// <summary>
	/// Rectangle is a value type, so the normalized box is a copy and the stored bounds keep
	/// whatever orientation they were set with.
	/// </summary>
	public virtual Rectangle GetNormalizedBounds()
	{
		Rectangle result = DrawingExtensions.Normalized(this.GetBounds());
		return result;
	}

	public virtual Rectangle GetOriginalBounds()
	{
		return this.originalBounds;
	}

	public virtual void SetOriginalBounds(Rectangle l)
	{
		this.originalBounds = l;
	}

	/// <summary>
	/// Keeps the origin-to-target distance but rounds the direction to the nearest multiple of the
	/// step, on a grid shifted by the offset. Both arrive in degrees and are converted with
	/// ToRadians. With step 45 and offset 0, a 50-degree direction becomes 45. With step 90 and
	/// offset 45, a 10-degree direction gives (10 + 45) / 90 ≈ 0.61, which rounds to 1, so 90 - 45
	/// = 45. The sum is cast back to Point.
	/// </summary>
	public static Point SnapToAngle(Point origin, Point target, float stepDegrees, float offsetDegrees)
	{
		double angle = VectorMath.AngleBetween((FloatPoint)origin, (FloatPoint)target);
		float offset = VectorMath.ToRadians(offsetDegrees);
		float step = VectorMath.ToRadians(stepDegrees);
		float snapped = (float)Math.Round((angle + offset) / step) * step - offset;
		float distance = VectorMath.Distance((FloatPoint)origin, (FloatPoint)target);
		Point result = (Point)((FloatPoint)origin + VectorMath.FromPolar(snapped, distance));
		return result;
	}

	/// <summary>
	/// The base reports no handles, so every handle loop in DrawHandles draws nothing unless a
	/// subclass overrides this.
	/// </summary>
	public virtual int GetHandleCount()
	{
		return 0;
	}

	public int GetId()
	{
		int result = this.id;
		return result;
	}

	public void SetId(int l)
	{
		this.id = l;
	}

	public virtual bool HasEditCursor
	{
		get
		{
			return this.hasEditCursor;
		}
		set
		{
			this.hasEditCursor = value;
		}
	}

	/// <summary>
	/// The getter returns Describe(), not the field. The base Describe returns the field, but a
	/// subclass that overrides Describe makes the getter ignore what was set.
	/// </summary>
	public virtual ShapeKind MarkType
	{
		get
		{
			return this.Describe();
		}
		set
		{
			this.markType = value;
		}
	}

	/// <summary>
	/// These static defaults are shared by all shapes; changing one affects only shapes that call
	/// ApplyDefaults afterwards.
	/// </summary>
	public static Color GetDefaultColor()
	{
		Color result = ReportBase.defaultColor;
		return result;
	}

	public static void SetDefaultColor(Color l)
	{
		ReportBase.defaultColor = l;
	}

	public static int GetDefaultLineWidth()
	{
		int result = ReportBase.defaultLineWidth;
		return result;
	}

	public static void SetDefaultLineWidth(int l)
	{
		ReportBase.defaultLineWidth = l;
	}

	public static bool GetDefaultBold()
	{
		return ReportBase.defaultBold;
	}

	public static void SetDefaultBold(bool l)
	{
		ReportBase.defaultBold = l;
	}

	public static bool GetDefaultItalic()
	{
		return ReportBase.defaultItalic;
	}

	public static void SetDefaultItalic(bool l)
	{
		ReportBase.defaultItalic = l;
	}

	public static float GetDefaultFontSize()
	{
		return ReportBase.defaultFontSize;
	}

	public static void SetDefaultFontSize(float l)
	{
		ReportBase.defaultFontSize = l;
	}

	public static string GetDefaultFontName()
	{
		return ReportBase.defaultFontName;
	}

	public static void SetDefaultFontName(string l)
	{
		ReportBase.defaultFontName = l;
	}

	public float GetFontSize()
	{
		return this.fontSize;
	}

	public void SetFontSize(float l)
	{
		this.fontSize = l;
	}

	public string GetFontName()
	{
		return this.fontName;
	}

	public void SetFontName(string l)
	{
		this.fontName = l;
	}

	public bool IsBold()
	{
		return this.bold;
	}

	public void SetBold(bool l)
	{
		this.bold = l;
	}

	public static ReportBase.EndCapMode GetDefaultEndCap()
	{
		return ReportBase.defaultEndCap;
	}

	public static void SetDefaultEndCap(ReportBase.EndCapMode l)
	{
		ReportBase.defaultEndCap = l;
	}

	public static bool GetDefaultUnderline()
	{
		return ReportBase.defaultUnderline;
	}

	public static void SetDefaultUnderline(bool l)
	{
		ReportBase.defaultUnderline = l;
	}

	public bool IsUnderline()
	{
		return this.underline;
	}

	public void SetUnderline(bool l)
	{
		this.underline = l;
	}

	public ReportBase.EndCapMode GetEndCap()
	{
		return this.endCap;
	}

	public void SetEndCap(ReportBase.EndCapMode l)
	{
		this.endCap = l;
	}

	public ReportBase.BrushKind GetBrushKind()
	{
		return this.brushKind;
	}

	public void SetBrushKind(ReportBase.BrushKind l)
	{
		this.brushKind = l;
	}

	public static ReportBase.BrushKind GetDefaultBrushKind()
	{
		return ReportBase.defaultBrushKind;
	}

	public static void SetDefaultBrushKind(ReportBase.BrushKind l)
	{
		ReportBase.defaultBrushKind = l;
	}

	public bool IsShadowVisible()
	{
		return this.shadowVisible;
	}

	public void setShadowVisible(bool l)
	{
        this.shadowVisible = l;
	}

    public bool IsItalic()
    {
        return this.italic;
    }

    public void SetItalic(bool l)
    {
        this.italic = l;
    }

    public virtual void Draw(Graphics l)
    {
    }

    public void setImg(Bitmap l)
    {
        this.image = l;
    }

    public Bitmap getImg()
    {
        return this.image;
    }

    /// <summary>
    /// The base places every handle at (0, 0). GetHandleCircle, GetHandleSquare and DrawHandles all
    /// build on whatever an override returns.
    /// </summary>
    public virtual Point GetHandlePoint(int l)
    {
        Point result = new Point(0, 0);
        return result;
    }

    /// <summary>
    /// A box reaching the DPI-scaled size of 4 out from the handle on each side. If ScaleByDpi
    /// returns 4 and the handle is at (100, 50), the box is (96, 46, 8, 8). GetHandleSquare does
    /// the same with 3.
    /// </summary>
    public virtual Rectangle GetHandleCircle(int l)
    {
        int size = DpiHelper.ScaleByDpi(4);
        Point point = this.GetHandlePoint(l);
        Rectangle result = new Rectangle(point.X - size, point.Y - size, size * 2, size * 2);
        return result;
    }

    public virtual Rectangle GetHandleSquare(int l)
    {
        int size = DpiHelper.ScaleByDpi(3);
        Point point = this.GetHandlePoint(l);
        Rectangle result = new Rectangle(point.X - size, point.Y - size, size * 2, size * 2);
        return result;
    }

    /// <summary>
    /// Smoothing is set on the caller's Graphics before the selection check, so it changes even
    /// when an unselected shape draws nothing.
    /// </summary>
    public virtual void DrawHandles(Graphics g)
    {
        Rectangle rectangle;
        int index;
        g.SmoothingMode = SmoothingMode.HighQuality;
        if (!this.IsSelected())
        {
            return;
        }
        // Only the handles at index 1 and at GetHandleCount() are painted here.
        if (this.MarkType == ShapeKind.Arrow)
        {
            SolidBrush brush = new SolidBrush(Color.White);
            Pen pen = new Pen(Color.Red, 2f);
            g.FillEllipse(brush, this.GetHandleCircle(1));
            g.DrawEllipse(pen, this.GetHandleCircle(1));
            g.FillEllipse(brush, this.GetHandleCircle(this.GetHandleCount()));
            g.DrawEllipse(pen, this.GetHandleCircle(this.GetHandleCount()));
            pen.Dispose();
            brush.Dispose();
            return;
        }
        // The left edge is handle 1's X unless handle 3 lies further left, and the top is handle
        // 1's Y unless handle 5 lies higher. Width and height are the absolute gaps between the
        // handle circles, whose equal offsets cancel. With handle 1 at (100, 100), handle 3 at X
        // 40 and handle 5 at Y 160, the box is (40, 100, 60, 60).
        Point point = this.GetHandlePoint(1);
        int x = point.X;
        point = this.GetHandlePoint(1);
        int y = point.Y;
        rectangle = this.GetHandleCircle(3);
        if ((rectangle.X - this.GetHandleCircle(1).X) < 0)
        {
            point = this.GetHandlePoint(3);
            x = point.X;
        }
        rectangle = this.GetHandleCircle(5);
        if ((rectangle.Y - this.GetHandleCircle(1).Y) < 0)
        {
            point = this.GetHandlePoint(5);
            y = point.Y;
        }
        rectangle = this.GetHandleCircle(3);
        int width = rectangle.X - this.GetHandleCircle(1).X;
        rectangle = this.GetHandleCircle(5);
        int height = rectangle.Y - this.GetHandleCircle(1).Y;
        width = Math.Abs(width);
        height = Math.Abs(height);
        // A box under 6 pixels in both directions, or a None, Eraser or Brush shape, gets no frame
        // or handles.
        if (((width < 6) && (height < 6)) || (this.MarkType == ShapeKind.None) || (this.MarkType == ShapeKind.Eraser) || (this.MarkType == ShapeKind.Brush))
        {
            return;
        }
        Pen pen2;
        Pen pen3;
        Brush brush2;
        Brush brush3;
        // Text shows only a dashed gray frame grown by 2 pixels on every side, drawn with fast
        // smoothing, and no handles.
        if (this.MarkType == ShapeKind.Text)
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            pen2 = new Pen(Color.Gray, 1f);
            pen2.DashStyle = DashStyle.Custom;
            pen2.DashPattern = new float[] { 5f, 5f };
            g.DrawRectangle(pen2, new Rectangle(x - 2, y - 2, width + 4, height + 4));
            pen2.Dispose();
            return;
        }
        // Polylines show a white circle with a dim gray rim on each handle and no frame.
        if (this.MarkType == ShapeKind.Polyline)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            for (index = 1; index <= this.GetHandleCount(); index++)
            {
                brush2 = new SolidBrush(Color.White);
                pen2 = new Pen(Color.DimGray, 1f);
                g.FillEllipse(brush2, this.GetHandleCircle(index));
                g.DrawEllipse(pen2, this.GetHandleCircle(index));
                pen2.Dispose();
                brush2.Dispose();
            }
            return;
        }
        // These kinds get a dashed gray frame, and square handles only while
        // OverlayState.GetVisible() returns false.
        if ((this.MarkType == ShapeKind.Mosaic) || (this.MarkType == ShapeKind.Ellipse) || (this.MarkType == ShapeKind.Rectangle) || (this.MarkType == ShapeKind.Highlight) || (this.MarkType == ShapeKind.Blur) || (this.MarkType == ShapeKind.Image))
        {
            pen2 = new Pen(Color.Gray, 1f);
            pen2.DashStyle = DashStyle.Custom;
            pen2.DashPattern = new float[] { 5f, 5f };
            g.DrawRectangle(pen2, new Rectangle(x, y, width, height));
            pen2.Dispose();
            if (!OverlayState.GetVisible())
            {
                for (index = 1; index <= this.GetHandleCount(); index++)
                {
                    brush3 = new SolidBrush(Color.FromArgb(199, 199, 199));
                    pen3 = new Pen(Color.Gray, 1f);
                    g.FillRectangle(brush3, this.GetHandleSquare(index));
                    g.DrawRectangle(pen3, this.GetHandleSquare(index));
                    pen3.Dispose();
                    brush3.Dispose();
                }
            }
            return;
        }
        // Selection adds a solid red frame, then falls through to the red round handles that every
        // remaining kind receives.
        if (this.MarkType == ShapeKind.Selection)
        {
            pen3 = new Pen(Color.Red, 1f);
            g.DrawRectangle(pen3, new Rectangle(x, y, width, height));
            pen3.Dispose();
        }
        for (index = 1; index <= this.GetHandleCount(); index++)
        {
            brush3 = new SolidBrush(Color.White);
            pen3 = new Pen(Color.Red, 2f);
            g.FillEllipse(brush3, this.GetHandleCircle(index));
            g.DrawEllipse(pen3, this.GetHandleCircle(index));
            pen3.Dispose();
            brush3.Dispose();
        }
    }

    public virtual int GetHandleIndexAt(Point l)
	{
		return -1;
	}

    /// <summary>
    /// The kind this shape draws; the base gives the kind set through MarkType.
    /// </summary>
    public virtual ShapeKind Describe()
    {
        return this.markType;
    }

    /// <summary>
    /// MemberwiseClone is shallow: the clone shares the Bitmap and Font references with the
    /// original, while value fields such as bounds are copied.
    /// </summary>
    public virtual ReportBase Clone()
    {
        return (ReportBase)this.MemberwiseClone();
    }

    /// <summary>
    /// The box to repaint around the shape, its handles included.
    /// </summary>
    public virtual Rectangle GetPaddedBounds()
    {
        return this.GetBounds();
    }

    /// <summary>
    /// Turns a rectangle drawn up or to the left into one with positive width and height.
    /// </summary>
    public virtual void Normalize()
    {
    }

	/// <summary>
	/// These base hit tests report no handle (-1) and no hit (false), so a shape that overrides
	/// none of them can't be picked.
	/// </summary>
	public virtual int HitTestHandle(Point l)
	{
		return -1;
	}

	public virtual bool HitTest(Point l)
	{
		return false;
	}

	public virtual bool HitTestBorder(Point l)
	{
		return false;
	}

	public virtual Cursor GetHandleCursor(int l)
	{
		Cursor result = CursorSet.CursorTwo;
		return result;
	}

	public virtual bool OverlapsRect(Rectangle l)
	{
		return false;
	}

	public virtual void MoveBy(int l, int m)
	{
	}

	/// <summary>
	/// Zero counts as positive and returns 1, so MakeSquare leaves a zero side at zero.
	/// </summary>
	public static int Sign(int l)
	{
		bool flag = l < 0;
		int result;
		if (flag)
		{
			result = -1;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Shrinks the longer side to the shorter one's length while keeping each side's sign: width
	/// -30 and height 20 give width -20 and height 20. The location stays put, and the caller's
	/// rectangle is untouched since it is passed by value.
	/// </summary>
	public static Rectangle MakeSquare(Rectangle l)
	{
		int num = Math.Min(Math.Abs(l.Width), Math.Abs(l.Height));
		l.Height = num * ReportBase.Sign(l.Height);
		l.Width = num * ReportBase.Sign(l.Width);
		Rectangle result = l;
		return result;
	}

	public virtual void ResizeHandle(Point l, int m)
	{
	}

	public virtual void MoveHandle(Point l, int m, bool p)
	{
	}

	public virtual void EndEdit()
	{
	}

	/// <summary>
	/// Copies the current static defaults into this shape's own style fields, so later changes to
	/// the defaults do not reach shapes that have already run it.
	/// </summary>
	protected void ApplyDefaults()
	{
		this.SetColor(ReportBase.GetDefaultColor());
		this.SetLineWidth(ReportBase.GetDefaultLineWidth());
		this.SetBold(ReportBase.GetDefaultBold());
		this.SetItalic(ReportBase.GetDefaultItalic());
		this.SetUnderline(ReportBase.GetDefaultUnderline());
		this.SetBrushKind(ReportBase.GetDefaultBrushKind());
		this.SetEndCap(ReportBase.GetDefaultEndCap());
		this.SetFontName(ReportBase.GetDefaultFontName());
		this.SetFontSize(ReportBase.GetDefaultFontSize());
	}

	/// <summary>
	/// Copies selection, color, line width, bold and id to the target; its other style, its
	/// geometry and its active flag stay as they were. Because the id is copied, both shapes then
	/// share it.
	/// </summary>
	protected void CopyTo(ReportBase l)
	{
		l.selected = this.selected;
		l.color = this.color;
		l.lineWidth = this.lineWidth;
		l.SetBold(this.IsBold());
		l.SetId(this.GetId());
	}

	private bool selected;

	private Color color;

	private int lineWidth;

	public bool isFinished = false;

	private int id;

	/// <summary>
	/// A shape receives black and a width of 1 through ApplyDefaults unless these are changed
	/// first.
	/// </summary>
	private static Color defaultColor = Color.Black;

	private static int defaultLineWidth = 1;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool active;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Bitmap bitmap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Rectangle region;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Rectangle viewRegion;

	public bool isEditable = true;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string description;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool valueFlag;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string label;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Font font;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool flagged;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool pinned;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool padded;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Rectangle bounds;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Rectangle originalBounds;

	protected int handleSize = 10;

	public Point startPoint;

	public Point endPoint;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool hasEditCursor;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ShapeKind markType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool defaultBold = false;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool defaultItalic;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float fontSize;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string fontName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool bold = false;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static ReportBase.EndCapMode defaultEndCap;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static float defaultFontSize = 14f;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool defaultUnderline;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool underline;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ReportBase.EndCapMode endCap;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ReportBase.BrushKind brushKind;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static ReportBase.BrushKind defaultBrushKind;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool shadowVisible;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool italic;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Bitmap image;
    /// <summary>
    /// Read once through StringTable when the class's static fields initialize.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static string defaultFontName = StringTable.ays(1503818032);
    /// <summary>
    /// The heads of an arrow, set by the three end-cap buttons: one head (the default), a head at
    /// each end, or a filled head.
    /// </summary>
    public enum EndCapMode
    {
        Single,
        Double,
        Filled
    }

    /// <summary>
    /// The brush tool's tip and the effect a mosaic shape applies.
    /// </summary>
    public enum BrushKind
    {
        Solid,
        HalfShade,
        Circle,
        Soft,
        Tint,
        Pixelate,
        Blur,
        Fill
    }
}
