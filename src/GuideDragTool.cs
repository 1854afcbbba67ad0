using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal sealed class GuideDragTool : ShapeTool
{
	public GuideDragTool()
	{
	}

	public override void OnMouseDown(AnnotationForm form, MouseEventArgs e)
	{
		// With any other cursor, a left press switches to the Rectangle tool and hands this same
		// press to it.
		bool flag = form.Cursor != CursorSet.CursorTwo;
		if (flag)
		{
			bool flag2 = e.Button == MouseButtons.Left;
			if (flag2)
			{
				OverlayState.SetTheme(form.GetActiveKind());
				// The kind is switched before the press is forwarded, so tools[3] sees Rectangle
				// already active.
				form.SetShapeKind(ShapeKind.Rectangle);
				form.tools[3].OnMouseDown(form, e);
			}
		}
		else
		{
			bool flag3 = !OverlayState.Current.bfz.klb();
			if (flag3)
			{
				Rectangle rectangle = OverlayState.Current.kif();
				bool flag4 = rectangle.Contains(e.Location);
				if (flag4)
				{
					// The guide spans the full width of kif() at the press height. For X=100,
					// Width=300 and Y=50 it runs from (100,50) to (400,50).
					int x = rectangle.X;
					int num = rectangle.X + rectangle.Width;
					// Both ends share e.Y, so the guide is horizontal with zero height.
					this.guideLine = new CurveShape(x, e.Y, num, e.Y);
					this.BeginDrag(form, this.guideLine);
				}
			}
		}
	}

	protected void BeginDrag(AnnotationForm form, ReportBase shape)
	{
		form.GetShapes().DeselectAll();
		form.GetShapes().PushFront(shape);
		// Capturing keeps mouse events coming to the form while the pointer is dragged outside it.
		form.Capture = true;
		form.Refresh();
	}

	public override void OnMouseMove(AnnotationForm form, MouseEventArgs e)
	{
		this.UpdateCursor(form, e);
		// With no pending shape, a move only updates the cursor.
		ReportBase shape = OverlayState.Current.FindFirstPending();
		bool flag = shape != null;
		if (flag)
		{
			// Nothing runs inside the block; any effect comes from creating and disposing the
			// scope with the padded bounds.
			using (RegionScope scope = new RegionScope(form, new System.Func<Rectangle>(shape.GetPaddedBounds)))
			{
			}
		}
	}

	/// <summary>
	/// Overridden without calling the base, so a double-click does nothing with this tool.
	/// </summary>
	public override void OnMouseUp(AnnotationForm form, MouseEventArgs e)
	{
	}

	private CurveShape guideLine;
}
