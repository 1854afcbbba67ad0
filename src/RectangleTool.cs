/*
 * Drives the rectangle drawing tool through one press-drag-release cycle. A press while the form
 * shows CursorTwo starts a 1x1 OutlineRectangle, and left-button drags move its handle 5 to the
 * cursor. Release either discards a shape too small to size, or normalises it and records it as a
 * command. A left press with any other cursor switches to Select mode and hands the event to
 * tools[3].
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class RectangleTool : ShapeTool
{
	public RectangleTool()
	{
	}

	public override void OnMouseDown(AnnotationForm form, MouseEventArgs e)
	{
		bool flag = form.Cursor != CursorSet.CursorTwo;
		if (flag)
		{
			bool flag2 = e.Button == MouseButtons.Left;
			if (flag2)
			{
				OverlayState.SetRenderer(form.GetActiveQuad());
				form.SetShapeKind(ShapeKind.Select);
				// The active quad is installed as renderer and the mode switched before
				// forwarding, so tools[3] receives this same press.
				form.tools[3].OnMouseDown(form, e);
			}
		}
		else
		{
			this.currentShape = new OutlineRectangle(e.X, e.Y, 1, 1);
			base.StartShape(form, this.currentShape);
		}
	}

	public override void OnMouseMove(AnnotationForm form, MouseEventArgs e)
	{
		base.UpdateCursor(form, e);
		bool flag = e.Button == MouseButtons.Left;
		if (flag)
		{
			bool flag2 = this.currentShape == null;
			if (flag2)
			{
				form.SetShapeKind(ShapeKind.Pointer);
			}
			else
			{
				this.currentShape.SetPaddingEnabled(true);
				using (new RegionScope(form, new Func<Rectangle>(this.currentShape.GetPaddedBounds)))
				{
					this.currentShape.MoveHandle(e.Location, 5, form.IsActionActive(ActionKind.Control));
				}
			}
		}
	}

	public override void OnMouseUp(AnnotationForm form, MouseEventArgs e)
	{
		bool flag = this.currentShape != null;
		if (flag)
		{
			OverlayState.SetSavedBounds(this.currentShape.GetBounds());
			// Bounds are saved before the size check, so even a discarded shape's bounds are kept.
			// A shape that fails IsSizable is dropped by removing index 0 of the shapes list.
			bool flag2 = !DrawingExtensions.IsSizable(this.currentShape.GetBounds());
			if (flag2)
			{
				form.GetShapes().RemoveAt(0);
			}
			else
			{
				using (new RegionScope(form, new Func<Rectangle>(this.currentShape.GetPaddedBounds)))
				{
					this.currentShape.Normalize();
					form.AddCommand(new SourceVisitor(this.currentShape));
				}
			}
		}
	}

	private OutlineRectangle currentShape;
}
