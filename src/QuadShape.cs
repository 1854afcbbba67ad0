/*
 * Models a four-cornered region annotation whose Frame rectangle and corners array can diverge.
 * MoveHandle rebuilds every corner from Frame as an axis-aligned rectangle, while ResizeHandle
 * moves a single corner freely and leaves Frame as it was. The handles array mirrors corners as
 * 10-pixel squares and must be refreshed with UpdateHandles after each corner change. Drawing, hit
 * testing and padded bounds follow corners, while GetBounds, OverlapsRect and Normalize work on
 * Frame. Painting also publishes the four quadrants of the first pending item's bounds into
 * OverlayState.Regions.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

public sealed class QuadShape : ReportBase
{
	public QuadShape()
		: this(0, 0, 1, 1)
	{
	}

	public Rectangle Frame;

	private AnnotationForm owner;

	/// <summary>
	/// One 10x10 square per corner, in the same index order as corners; drawn in red while the
	/// shape is selected.
	/// </summary>
	public RectangleF[] handles = new RectangleF[4];

	/// <summary>
	/// Corners run clockwise from top-left (TL, TR, BR, BL); InsetCorners, OutsetCorners and the
	/// handle mapping all depend on this order.
	/// </summary>
	public Point[] corners = new Point[4];

	public QuadShape(int x, int y, int width, int height)
	{
		Frame = new Rectangle(x, y, width, height);
		base.ApplyDefaults();
	}

	public override Rectangle GetPaddedBounds()
	{
		GraphicsPath path = new GraphicsPath();
		Rectangle result2;
		try
		{
			// Bounds come from a curve through the corners rather than from Frame, then grow by a
			// DPI-scaled 15 on every side before Ceiling rounds outward.
			path.AddCurve(this.corners.ToArray<Point>());
			RectangleF rectF = path.GetBounds();
			int padding = DpiHelper.ScaleByDpi(15);
			rectF.Inflate((float)padding, (float)padding);
			result2 = Rectangle.Ceiling(rectF);
		}
		finally
		{
			((IDisposable)path).Dispose();
		}
		return result2;
	}

	public override Rectangle GetBounds()
	{
		return this.Frame;
	}

	public override void SetBounds(Rectangle value)
	{
		this.Frame = value;
	}

	public void SetOwner(AnnotationForm form)
	{
		this.owner = form;
	}

	public override ReportBase Clone()
	{
		QuadShape result = new QuadShape();
		result.Frame = this.Frame;
		// The corner array is cloned so the copy's corners can change without moving this shape's,
		// and handles are rebuilt from the copied corners.
		result.corners = (Point[])this.corners.Clone();
		result.UpdateHandles();
		base.CopyTo(result);
		return result;
	}

	public void SetCorners(Rectangle rect)
	{
		int left = rect.X;
		int top = rect.Y;
		int width = rect.Width;
		int height = rect.Height;
		// Example: rect (10,20,30,40) gives corners (10,20), (40,20), (40,60), (10,60).
		this.corners[0] = new Point(left, top);
		this.corners[1] = new Point(left + width, top);
		this.corners[2] = new Point(left + width, top + height);
		this.corners[3] = new Point(left, top + height);
		this.UpdateHandles();
	}

	public void UpdateHandles()
	{
		int i = 0;
		while (i < 4)
		{
			// Each handle is centred on its corner: corner (40,20) gives the square from (35,15)
			// to (45,25).
			this.handles[i] = new RectangleF((float)(this.corners[i].X - 5), (float)(this.corners[i].Y - 5), 10f, 10f);
			i++;
		}
	}

	public override void Draw(Graphics g)
	{
		g.SmoothingMode = SmoothingMode.HighQuality;
		using (Pen pen = new Pen(Color.ForestGreen))
		{
			using (Brush brush = new SolidBrush(Color.FromArgb(60, Color.ForestGreen)))
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					if (this.corners != null)
					{
						path.AddLines(this.corners);
						g.FillPath(brush, path);
						// The outline repeats corners[0] as a fifth point to close the shape; the
						// fixed length of 5 expects exactly four corners.
						PointF[] points = new PointF[5];
						for (int i2 = 0; i2 < this.corners.Length; i2++)
						{
							points[i2] = this.corners[i2];
						}
						points[4] = this.corners[0];
						g.DrawLines(pen, points);
						if (base.IsSelected())
						{
							for (int i3 = 0; i3 < 4; i3++)
							{
								g.FillRectangle(Brushes.Red, this.handles[i3]);
							}
						}
					}
				}
			}
		}
		// When a pending item exists, its bounds are split into quadrants stored in Regions as
		// top-left, top-right, bottom-right, bottom-left, and a dashed cross marks the split.
		// These regions are refreshed only when this method paints.
		if (OverlayState.Current.FindFirstPending() == null)
		{
			return;
		}
		using (Pen pen2 = new Pen(Color.DodgerBlue, 2f))
		{
			pen2.DashPattern = new float[]
			{
				3f,
				3f
			};
			Rectangle rect = OverlayState.Current.FindFirstPending().GetBounds();
			// Integer halving drops odd pixels: bounds (0,0,101,51) yield 50x25 quadrants, with
			// the right and bottom ones starting at x=50 and y=25.
			Rectangle windowRect = new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2);
			OverlayState.Regions[0] = windowRect;
			Rectangle windowRect2 = new Rectangle(rect.X + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height / 2);
			OverlayState.Regions[1] = windowRect2;
			Rectangle windowRect3 = new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2);
			OverlayState.Regions[2] = windowRect3;
			Rectangle windowRect4 = new Rectangle(rect.X, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2);
			OverlayState.Regions[3] = windowRect4;
			g.DrawLine(pen2, new Point(rect.X, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2));
			g.DrawLine(pen2, new Point(rect.X + rect.Width / 2, rect.Y), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height));
			pen2.Dispose();
		}
	}

	public override ShapeKind Describe()
	{
		return ShapeKind.Quad;
	}

	public override int GetHandleCount()
	{
		return 8;
	}

	public override Point GetHandlePoint(int handleIndex)
	{
		int x = this.corners[0].X;
		int y = this.corners[0].Y;
		// Eight handle indices are reported, but only the odd ones 1, 3, 5 and 7 map to corners 0
		// to 3; any other index falls back to corners[0].
		switch (handleIndex)
		{
		case 1:
			x = this.corners[0].X;
			y = this.corners[0].Y;
			break;
		case 3:
			x = this.corners[1].X;
			y = this.corners[1].Y;
			break;
		case 5:
			x = this.corners[2].X;
			y = this.corners[2].Y;
			break;
		case 7:
			x = this.corners[3].X;
			y = this.corners[3].Y;
			break;
		}
		return new Point(x, y);
	}

	public override int GetHandleIndexAt(Point point)
	{
		if (base.IsSelected())
		{
			for (int index = 1; index <= this.GetHandleCount(); index++)
			{
				if (this.GetHandleSquare(index).Contains(point))
				{
					return index;
				}
			}
		}
		int result;
		if (this.HitTest(point))
		{
			result = 0;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Pulls each corner 5 pixels toward the inside, relying on the TL, TR, BR, BL order.
	/// </summary>
	public Point[] InsetCorners(Point[] rect)
	{
		int p = 5;
		Point[] result = new Point[]
		{
			new Point(rect[0].X + p, rect[0].Y + p),
			new Point(rect[1].X - p, rect[1].Y + p),
			new Point(rect[2].X - p, rect[2].Y - p),
			new Point(rect[3].X + p, rect[3].Y - p)
		};
		return result;
	}

	/// <summary>
	/// Pushes each corner 5 pixels outward under the same order.
	/// </summary>
	public Point[] OutsetCorners(Point[] rect)
	{
		int p = 5;
		Point[] result = new Point[]
		{
			new Point(rect[0].X - p, rect[0].Y - p),
			new Point(rect[1].X + p, rect[1].Y - p),
			new Point(rect[2].X + p, rect[2].Y + p),
			new Point(rect[3].X - p, rect[3].Y + p)
		};
		return result;
	}

	public override bool HitTest(Point p)
	{
		Point[] rectIn = this.InsetCorners(this.corners);
		Point[] rectOut = this.OutsetCorners(this.corners);
		bool result;
		// A hit needs the point inside the outset polygon but outside the inset one, so only a
		// band about 5 pixels on each side of the border counts and presses in the interior miss.
		if (this.IsInsidePolygon(p, rectOut) && !this.IsInsidePolygon(p, rectIn))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public bool IsInsidePolygon(Point p, Point[] rect)
	{
		GraphicsPath path = new GraphicsPath();
		// The figure is left open, but IsVisible tests the fill area, which treats it as closed.
		path.AddLines(rect.ToArray<Point>());
		bool result;
		if (path.IsVisible(p))
		{
			path.Dispose();
			result = true;
		}
		else
		{
			path.Dispose();
			result = false;
		}
		return result;
	}

	public override void MoveHandle(Point p, int dotIndex, bool isCtrl)
	{
		int left = this.GetBounds().Left;
		int top = this.GetBounds().Top;
		int right = this.GetBounds().Right;
		int bottom = this.GetBounds().Bottom;
		// Only the dragged corner and the two Frame edges it touches take the cursor position; an
		// unlisted index leaves Frame as it was.
		switch (dotIndex)
		{
		case 1:
			left = p.X;
			top = p.Y;
			this.corners[0] = new Point(left, top);
			break;
		case 3:
			right = p.X;
			top = p.Y;
			this.corners[1] = new Point(right, top);
			break;
		case 5:
			right = p.X;
			bottom = p.Y;
			this.corners[2] = new Point(right, bottom);
			break;
		case 7:
			left = p.X;
			bottom = p.Y;
			this.corners[3] = new Point(left, bottom);
			break;
		}
		this.UpdateHandles();
		// Frame is rebuilt from the four edges and SetCorners replaces every corner, so the quad
		// snaps back to a rectangle. Example: Frame (0,0,100,50) dragged by handle 5 to (120,80)
		// becomes (0,0,120,80). Dragging past the opposite edge gives a negative width or height,
		// which Normalize swaps back.
		this.Frame.X = left;
		this.Frame.Y = top;
		this.Frame.Width = right - left;
		this.Frame.Height = bottom - top;
		this.SetCorners(this.Frame);
	}

	public override Cursor GetHandleCursor(int handleIndex)
	{
		switch (handleIndex)
		{
		case 1:
			return CursorSet.CursorSeven;
		case 3:
			return CursorSet.CursorFive;
		case 5:
			return CursorSet.CursorSeven;
		case 7:
			return CursorSet.CursorFive;
		default:
			return CursorSet.CursorTwo;
		}
	}

	public override void ResizeHandle(Point p, int dotIndex)
	{
		int left = this.GetBounds().Left;
		int top = this.GetBounds().Top;
		int right = this.GetBounds().Right;
		int bottom = this.GetBounds().Bottom;
		Rectangle bi = OverlayState.Bounds;
		// Each dragged corner is held outside a 20x20 box centred on OverlayState.Bounds. For
		// bounds (0,0,200,100) the top-left corner can go no further right than x=90 or further
		// down than y=40.
		Point onTimeBoxLeftTopPoint = new Point(bi.X + bi.Width / 2 - 10, bi.Y + bi.Height / 2 - 10);
		Point onTimeBoxRightTopPoint = new Point(bi.X + bi.Width / 2 + 10, bi.Y + bi.Height / 2 - 10);
		Point onTimeBoxRightBottomPoint = new Point(bi.X + bi.Width / 2 + 10, bi.Y + bi.Height / 2 + 10);
		Point onTimeBoxLeftBottomPoint = new Point(bi.X + bi.Width / 2 - 10, bi.Y + bi.Height / 2 + 10);
		switch (dotIndex)
		{
		case 1:
			left = p.X;
			top = p.Y;
			if (left > onTimeBoxLeftTopPoint.X)
			{
				left = onTimeBoxLeftTopPoint.X;
			}
			if (top > onTimeBoxLeftTopPoint.Y)
			{
				top = onTimeBoxLeftTopPoint.Y;
			}
			this.corners[0] = new Point(left, top);
			break;
		case 3:
			right = p.X;
			top = p.Y;
			if (right < onTimeBoxRightTopPoint.X)
			{
				right = onTimeBoxRightTopPoint.X;
			}
			if (top > onTimeBoxRightTopPoint.Y)
			{
				top = onTimeBoxRightTopPoint.Y;
			}
			this.corners[1] = new Point(right, top);
			break;
		case 5:
			right = p.X;
			bottom = p.Y;
			if (right < onTimeBoxRightBottomPoint.X)
			{
				right = onTimeBoxRightBottomPoint.X;
			}
			if (bottom < onTimeBoxRightBottomPoint.Y)
			{
				bottom = onTimeBoxRightBottomPoint.Y;
			}
			this.corners[2] = new Point(right, bottom);
			break;
		case 7:
			left = p.X;
			bottom = p.Y;
			if (left > onTimeBoxLeftBottomPoint.X)
			{
				left = onTimeBoxLeftBottomPoint.X;
			}
			if (bottom < onTimeBoxLeftBottomPoint.Y)
			{
				bottom = onTimeBoxLeftBottomPoint.Y;
			}
			this.corners[3] = new Point(left, bottom);
			break;
		}
		// Frame is not updated here, so afterwards GetBounds and OverlapsRect can disagree with
		// the drawn corners.
		this.UpdateHandles();
	}

	public override bool OverlapsRect(Rectangle r)
	{
		Rectangle shapeRect = this.GetBounds();
		bool result = shapeRect.IntersectsWith(r);
		return result;
	}

	/// <summary>
	/// Shifts corners, handles and Frame together.
	/// </summary>
	public override void MoveBy(int dx, int dy)
	{
		for (int i = 0; i < 4; i++)
		{
			this.corners[i].X += dx;
			this.corners[i].Y += dy;
		}
		this.Frame.Offset(dx, dy);
		this.UpdateHandles();
	}

	public override void Normalize()
	{
		// Only Frame is normalised; corners keep their positions.
		this.Frame = QuadShape.Normalize(this.Frame);
	}

	public static Rectangle FromCorners(int x1, int y1, int x2, int y2)
	{
		// Example: (50,40,10,20) swaps to x 10..50 and y 20..40, giving Rectangle(10,20,40,20).
		bool flag = x2 < x1;
		int swap;
		if (flag)
		{
			swap = x2;
			x2 = x1;
			x1 = swap;
		}
		bool flag2 = y2 < y1;
		int swap2;
		if (flag2)
		{
			swap2 = y2;
			y2 = y1;
			y1 = swap2;
		}
		Rectangle result = new Rectangle(x1, y1, x2 - x1, y2 - y1);
		return result;
	}

	public static Rectangle Normalize(Rectangle rect)
	{
		// Example: (100,100,-30,-20) has its far corner at (70,80) and normalises to
		// (70,80,30,20).
		Rectangle result = QuadShape.FromCorners(rect.X, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
		return result;
	}
}
