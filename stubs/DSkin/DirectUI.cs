// Stand-in for the DSkin UI library (not served by any registry): the DirectUI ("Dui") controls.
// DSkin draws these without windows of their own; here each is a plain Windows Forms control
// added to a Controls collection, with mouse events that carry DuiMouseEventArgs.
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Controls;
using DSkin.Forms;

namespace DSkin.DirectUI
{
    public enum ButtonStyles
    {
        Style1,
        Style2,
        Custorm,
        TextButton
    }

    public enum ForeImageDrawModes
    {
        None
    }

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { }
    }

    /// <summary>A container that draws its borders.</summary>
    public class DuiBaseControl : UserControl
    {
        public Borders Borders { get; } = new Borders();
        /// <summary>Whether moving the control repaints its parent.</summary>
        public bool IsMoveParentPaint { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.Borders.Draw(e.Graphics, this.ClientRectangle);
        }
    }

    public class DuiButton : DSkinButton
    {
        private readonly ToolTip toolTip = new ToolTip();
        private string toolTipText;

        public bool DesignModeCanMove { get; set; }
        public bool DesignModeCanResize { get; set; }

        public string ToolTip
        {
            get { return this.toolTipText; }
            set { this.toolTipText = value; this.toolTip.SetToolTip(this, value); }
        }

        public new event EventHandler<DuiMouseEventArgs> MouseDown;
        public new event EventHandler<DuiMouseEventArgs> MouseUp;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.MouseDown?.Invoke(this, new DuiMouseEventArgs(e));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.MouseUp?.Invoke(this, new DuiMouseEventArgs(e));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A picture whose mouse input also reaches the DSkinForm it sits on.</summary>
    public class DuiPictureBox : PictureBox
    {
        public bool DesignModeCanMove { get; set; }
        public bool DesignModeCanResize { get; set; }
        /// <summary>Frames of an animation; unused when null.</summary>
        public Image[] Images { get; set; }
        public bool SudokuDrawBackImage { get; set; }

        public new event EventHandler<DuiMouseEventArgs> MouseDown;
        public new event EventHandler<DuiMouseEventArgs> MouseMove;
        public new event EventHandler<DuiMouseEventArgs> MouseUp;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.MouseDown?.Invoke(this, new DuiMouseEventArgs(e));
            (this.Parent as DSkinForm)?.RelayMouseDown(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.MouseMove?.Invoke(this, new DuiMouseEventArgs(e));
            (this.Parent as DSkinForm)?.RelayMouseMove(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.MouseUp?.Invoke(this, new DuiMouseEventArgs(e));
            (this.Parent as DSkinForm)?.RelayMouseUp(this, e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            (this.Parent as DSkinForm)?.RelayDoubleClick(this, e);
        }
    }
}

namespace DSkin.DirectUI.Windows
{
    // MenuButton.cs imports this namespace and uses nothing from it; a namespace exists in an
    // assembly only through a type, so this empty one holds it.
    internal static class NamespaceAnchor
    {
    }
}
