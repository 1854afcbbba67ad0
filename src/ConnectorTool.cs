/*
 * Lets the user draw an ArrowConnector by pressing, dragging and releasing the mouse, with the
 * shape field carrying the connector across the three handlers. Each left-button drag moves the
 * connector's handle 2 inside a RegionScope over its padded bounds. The release saves the bounds
 * to OverlayState, then either removes a shape from the form or records the connector as a
 * SourceVisitor command.
 */
using System.Windows.Forms;

sealed class ConnectorTool : ShapeTool {
	ArrowConnector shape;

	public ConnectorTool() {}

	public override void OnMouseDown(AnnotationForm form, MouseEventArgs e) {
		// Unless the cursor is CursorTwo, a left press is handed to the tool at tools index 3, and
		// this tool starts no shape.
		if (form.Cursor != CursorSet.CursorTwo) {
			if (e.Button == MouseButtons.Left) {
				OverlayState.SetTheme(form.GetActiveKind());
				form.SetShapeKind(ShapeKind.CORE_AERO_TO_FORM);
				form.tools[3].OnMouseDown(form, e);
			}
		} else {
			// The far corner sits one pixel past the press point, so the new connector starts with
			// a 1 by 1 extent until the first drag.
			shape = new ArrowConnector(e.X, e.Y, e.X + 1, e.Y + 1);
			StartShape(form, shape);
		}
	}

	public override void OnMouseMove(AnnotationForm form, MouseEventArgs e) {
		UpdateCursor(form, e);
		if (e.Button == MouseButtons.Left) {
			if (shape == null) {
				form.SetShapeKind(ShapeKind.STOP_TIMER);
			} else {
				shape.SetPaddingEnabled(true);
				using (new RegionScope(form, shape.GetPaddedBounds))
					shape.MoveHandle(e.Location, 2, form.IsActionActive(ActionKind.OCR_SPECIAL_OCR));
			}
		}
	}

	public override void OnMouseUp(AnnotationForm form, MouseEventArgs e) {
		if (shape == null) {
			return;
		}
		OverlayState.SetSavedBounds(shape.GetBounds());
		// When the bounds fail IsSizable, the entry at index 0 of the form's shape list is removed
		// and no command is added.
		if (!DrawingExtensions.IsSizable(shape.GetBounds()))
			form.GetShapes().RemoveAt(0);
		else
			using (new RegionScope(form, shape.GetPaddedBounds)) {
				shape.GetHandleCount();
				form.AddCommand(new SourceVisitor(shape));
			}
	}
}
