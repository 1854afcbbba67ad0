/*
 * Represents a straight line annotation between two points. It is drawn and hit-tested only while
 * the overlay's lines-visible toggle is checked, and editing also requires the lines-editable
 * toggle. Handle 1 is StartPoint and any other handle index maps to EndPoint. GetHandleIndexAt
 * combines the handle squares with a widened-path body test to return -1 for a miss, 0 for the
 * body or the handle number. Padded bounds come from the path of the two points, inflated only
 * when the base class reports padding enabled.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed class LineShape : ReportBase
{
	/// <summary>
	/// Default line is a one-pixel horizontal segment from (0,0) to (1,0).
	/// </summary>
	public LineShape()
		: this(0, 0, 1, 0)
	{
	}

	public Point StartPoint;

	public Point EndPoint;

	public LineShape(int x1, int y1, int x2, int y2)
	{
		StartPoint = new Point(x1, y1);
		EndPoint = new Point(x2, y2);
		base.ApplyDefaults();
	}

	public override Rectangle GetPaddedBounds()
	{
		using (GraphicsPath linePath = CreateLinePath())
		{
			RectangleF rect = linePath.GetBounds();
			bool flag = base.IsPaddingEnabled();
			if (flag)
			{
				// Example: if the scaled padding is 10, a line from (0,0) to (100,0) has path
				// bounds (0,0,100,0) and inflates to (-10,-10,120,20); Ceiling then rounds outward
				// to whole pixels.
				int padding = DpiHelper.ScaleByDpi(10);
				rect.Inflate((float)padding, (float)padding);
			}
			return Rectangle.Ceiling(rect);
		}
	}

	/// <summary>
	/// With only two points the cardinal curve is the straight segment itself, so the 0.7 tension
	/// does not bend it. The caller owns the returned path and must dispose it, as GetPaddedBounds
	/// does with using.
	/// </summary>
	private GraphicsPath CreateLinePath()
	{
	    GraphicsPath linePath = new GraphicsPath();
	    var points = new[] { this.StartPoint, this.EndPoint };
	    linePath.AddCurve(points, 0.7f);
	    GraphicsPath graphicsPath = linePath;
	    return graphicsPath;
	}

	public override ReportBase Clone()
	{
		LineShape result = new LineShape();
		result.StartPoint = this.StartPoint;
		result.EndPoint = this.EndPoint;
		base.CopyTo(result);
		return result;
	}

	public override void Draw(Graphics g)
	{
		// Nothing is drawn while the lines toggle is unchecked; otherwise the line is green, or
		// black while OverlayState reports running.
		bool flag = !OverlayState.Current.LinesVisibleButton.IsChecked();
		if (!flag)
		{
			g.SmoothingMode = SmoothingMode.HighSpeed;
			Pen pen = new Pen(Color.Green, 1f);
			bool flag2 = OverlayState.GetRunning();
			if (flag2)
			{
				pen.Color = Color.Black;
			}
			g.DrawLine(pen, this.StartPoint.X, this.StartPoint.Y, this.EndPoint.X, this.EndPoint.Y);
			pen.Dispose();
		}
	}

	public override int GetHandleCount()
	{
		return 2;
	}

	public override Point GetHandlePoint(int handleIndex)
	{
		bool flag = handleIndex == 1;
		Point result;
		if (flag)
		{
			result = this.StartPoint;
		}
		else
		{
			result = this.EndPoint;
		}
		return result;
	}

	public override int GetHandleIndexAt(Point p)
	{
		bool flag = !OverlayState.Current.LinesVisibleButton.IsChecked();
		int result;
		if (flag)
		{
			result = -1;
		}
		else
		{
			bool flag2 = !OverlayState.Current.LinesEditableButton.IsChecked();
			if (flag2)
			{
				result = -1;
			}
			else
			{
				bool flag3 = base.IsSelected();
				if (flag3)
				{
					// Handle squares are tested before the body, so a press on an endpoint of a
					// selected line returns 1 or 2 rather than 0.
					for (int i = 1; i <= this.GetHandleCount(); i++)
					{
						bool flag4 = this.GetHandleSquare(i).Contains(p);
						if (flag4)
						{
							result = i;
							return result;
						}
					}
				}
				bool flag5 = this.HitTest(p);
				if (flag5)
				{
					result = 0;
				}
				else
				{
					result = -1;
				}
			}
		}
		return result;
	}

	public override bool HitTest(Point p)
	{
		bool flag = !OverlayState.Current.LinesVisibleButton.IsChecked();
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			bool flag2 = !OverlayState.Current.LinesEditableButton.IsChecked();
			if (flag2)
			{
				result = false;
			}
			else
			{
				// A zero-length line is never hit because there is no segment to widen.
				bool flag3 = this.StartPoint == this.EndPoint;
				if (flag3)
				{
					result = false;
				}
				else
				{
					using (GraphicsPath lpath = new GraphicsPath())
					{
						// A 20-pixel pen widens the segment into a band about 10 pixels on each
						// side, so presses near the line count as hits.
						using (Pen widenPen = new Pen(Color.Black, 20f))
						{
							lpath.AddLine(this.StartPoint.X, this.StartPoint.Y, this.EndPoint.X, this.EndPoint.Y);
							lpath.Widen(widenPen);
							result = lpath.IsVisible(p);
						}
					}
				}
			}
		}
		return result;
	}

	public override Cursor GetHandleCursor(int handleIndex)
	{
		switch (handleIndex)
		{
		case 1:
			return CursorSet.CursorSix;
		case 2:
			return CursorSet.CursorSix;
		default:
			return CursorSet.CursorOne;
		}
	}

	public override void ResizeHandle(Point p, int dotIndex)
	{
		Rectangle rect = OverlayState.Current.GetCanvasBounds();
		// The handle moves only while the cursor is inside the canvas bounds; a point outside
		// leaves the line unchanged.
		bool flag = rect.Contains(p);
		if (flag)
		{
			bool flag2 = dotIndex == 1;
			if (flag2)
			{
				this.StartPoint = new Point(this.StartPoint.X, p.Y);
			}
			else
			{
				this.EndPoint = new Point(this.StartPoint.X, p.Y);
			}
		}
	}

	public override void MoveHandle(Point p, int dotIndex, bool isCtrl)
	{
		float tang = 45f;
		float rad = 0f;
		switch (dotIndex)
		{
		case 1:
			// With Ctrl held, the dragged end is passed to SnapToAngle with the opposite end as
			// the anchor and 45 and 0 as the remaining arguments; otherwise it follows the cursor
			// exactly.
			this.StartPoint = (isCtrl ? ReportBase.SnapToAngle(this.EndPoint, p, tang, rad) : p);
			break;
		case 2:
			this.EndPoint = (isCtrl ? ReportBase.SnapToAngle(this.StartPoint, p, tang, rad) : p);
			break;
		}
	}

	public override void MoveBy(int dx, int dy)
	{
		this.StartPoint.X += dx;
		this.EndPoint.X += dx;
	}

	public override ShapeKind Describe()
	{
		return ShapeKind.VerticalLine;
	}
}
