/*
 * Mouse tool that drags out a rectangle selection over the form's edited bitmap when the cursor is
 * CursorTwo, and otherwise hands a left press to tools[3] after switching to the Pointer kind.
 * Mouse down puts the shape at the front of the shape list, mouse move resizes it, and mouse up
 * either removes it or records a command.
 */
using System;
using System.Windows.Forms;

internal sealed class SelectionTool3 : ShapeTool
{
	private RectangleShape selectionShape;

	private bool isSelecting = false;

	public override void OnMouseDown(AnnotationForm form, MouseEventArgs e)
	{
		bool flag = form.Cursor != CursorSet.CursorTwo;
		if (flag)
		{
			bool flag2 = e.Button == MouseButtons.Left;
			if (flag2)
			{
				OverlayState.SetTheme(form.GetActiveKind());
				form.SetShapeKind(ShapeKind.Pointer);
				form.tools[3].OnMouseDown(form, e);
			}
		}
		else
		{
			bool flag3 = form.IsEnabled(1);
			if (flag3)
			{
				selectionShape = new RectangleShape(e.X, e.Y, 1, 1);
				selectionShape.setImg(form.GetEditedBitmap());
				BeginSelection(form, selectionShape);
				isSelecting = true;
			}
		}
	}

	protected void BeginSelection(AnnotationForm form, ReportBase shape)
	{
		form.GetShapes().DeselectAll();
		// The front position matters: OnMouseUp removes a selection that is too small with
		// RemoveAt(0).
		form.GetShapes().PushFront(shape);
		form.Capture = true;
		shape.SetSelected(true);
		form.Refresh();
	}

	public override void OnMouseMove(AnnotationForm form, MouseEventArgs e)
	{
		UpdateCursor(form, e);
		bool flag = e.Button == MouseButtons.Left;
		if (flag)
		{
			bool flag2 = isSelecting;
			if (flag2)
			{
				using (new RegionScope(form, selectionShape.GetPaddedBounds))
				{
					// Runs only while isSelecting; handle 5 follows the cursor, keeping the aspect
					// ratio while KeepRatio is active.
					selectionShape.MoveHandle(e.Location, 5, form.IsActionActive(ActionKind.KeepRatio));
				}
			}
		}
	}

	public override void OnMouseUp(AnnotationForm form, MouseEventArgs e)
	{
		isSelecting = false;
		bool flag = selectionShape == null;
		if (flag)
		{
			return;
		}
		// Saved before Normalize, so these bounds describe the shape exactly as it was dragged.
		OverlayState.SetSavedBounds(selectionShape.GetBounds());
		selectionShape.Normalize();
		bool flag2 = !DrawingExtensions.IsSizable(selectionShape.GetBounds());
		if (flag2)
		{
			form.GetShapes().RemoveAt(0);
			return;
		}
		using (new RegionScope(form, selectionShape.GetPaddedBounds))
		{
			selectionShape.GetHandleCount();
			form.AddCommand(new SourceVisitor(selectionShape));
		}
	}
}
