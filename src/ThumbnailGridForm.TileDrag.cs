using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class ThumbnailGridForm
{
    private sealed partial class ThumbnailState
    {
        /// <summary>
        /// Entering or pressing a tile makes it the one the context menu acts on; a left press
        /// also marks it as the drag source.
        /// </summary>
        public void OnPointerDown(object sender, EventArgs e)
        {
            // Plain EventArgs, such as those from entering a tile, only reach this line. Only a
            // real left press records the drag start.
            Owner.menuThumbnail = Thumbnail;
            MouseEventArgs mouse = e as MouseEventArgs;
            if (mouse != null && mouse.Button == MouseButtons.Left)
            {
                Owner.DragSource = Thumbnail;
                Owner.move_Point = mouse.Location;
            }
        }

        /// <summary>
        /// Moving the pressed tile past the system drag distance starts dragging it onto another
        /// tile (ThumbnailGridForm_DragDrop swaps the two).
        /// </summary>
        public void OnPointerMove(object sender, EventArgs e)
        {
            MouseEventArgs mouse = e as MouseEventArgs;
            // The DragSource check stops a drag from starting on a tile the pointer merely passes
            // over with the button already held.
            if (mouse == null || mouse.Button != MouseButtons.Left || Owner.DragSource != Thumbnail)
            {
                return;
            }
            Size drag = SystemInformation.DragSize;
            // Either axis alone past the system threshold starts the drag. Both offsets are
            // measured from the point saved on press.
            if (Math.Abs(mouse.X - Owner.move_Point.X) > drag.Width || Math.Abs(mouse.Y - Owner.move_Point.Y) > drag.Height)
            {
                // DoDragDrop blocks until the drop completes or is cancelled.
                Thumbnail.DoDragDrop(Thumbnail, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Releasing the button without a drop ends the drag.
        /// </summary>
        public void OnPointerUp(object sender, EventArgs e)
        {
            // Only the tile that started the drag clears DragSource. Releasing over another tile
            // leaves the source set.
            if (e is MouseEventArgs && Owner.DragSource == Thumbnail)
            {
                Owner.DragSource = null;
            }
        }
    }
}
