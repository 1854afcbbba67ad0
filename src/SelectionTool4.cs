using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class SelectionTool4 : Tool
{
	private ReportBase selectedShape;

	private int handleIndex;

	private SelectionTool4.DragState dragState = SelectionTool4.DragState.None;

	private Point startPoint = new Point(0, 0);

	private Point lastPoint = new Point(0, 0);

	public SelectionTool4()
	{
	}

	public void HandleMouseDown(AnnotationForm form, MouseEventArgs e)
	{
		ReportBase shape = form.FindFirstPending();
		bool flag = shape == null;
		if (!flag)
		{
			form.GetShapes().DeselectAll();
			shape.SetSelected(true);
			this.dragState = SelectionTool4.DragState.None;
			form.SetDragging(true);
			Point p = new Point(e.X, e.Y);
			int num = shape.GetHandleIndexAt(p);
			// Handle indexes above 0 start a resize. Any other press, even outside the shape,
			// falls through to a move.
			bool flag2 = num > 0;
			if (flag2)
			{
				this.dragState = SelectionTool4.DragState.Resizing;
				this.selectedShape = shape;
				this.handleIndex = num;
			}
			bool flag3 = this.dragState == SelectionTool4.DragState.None;
			if (flag3)
			{
				this.dragState = SelectionTool4.DragState.Moving;
				form.Cursor = CursorSet.CursorFour;
			}
			// Both points start at the press position, so the first move is measured from here.
			this.startPoint.X = e.X;
			this.startPoint.Y = e.Y;
			this.lastPoint.X = e.X;
			this.lastPoint.Y = e.Y;
			// Capture keeps mouse events coming to the form while the pointer is outside it.
			form.Capture = true;
			form.Refresh();
		}
	}

	public override void OnMouseDown(AnnotationForm form, MouseEventArgs e)
	{
		this.HandleMouseDown(form, e);
	}

	public override void OnMouseUp(AnnotationForm form, MouseEventArgs e)
	{
		form.SelectElement(this.selectedShape);
		form.Capture = false;
		form.GetShapes().DeselectAll();
		form.Refresh();
	}

	private enum DragState
	{
		None,
		Moving,
		Resizing
	}
}
