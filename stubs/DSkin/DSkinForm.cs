// Stand-in for the DSkin UI library (not served by any registry): DSkinForm, a Windows Forms
// form that moves by dragging when MoveMode says so, draws its background image in nine parts
// (SudokuDrawBackImage) and its border. Shadows and animations have no managed counterpart here
// and stay settings.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;

namespace DSkin.Forms
{
    public enum MoveModes
    {
        None,
        Whole
    }

    public enum AnimationTypes
    {
        ThreeDTurn
    }

    /// <summary>The form's border line.</summary>
    public class BackgroundRender
    {
        public Color BorderColor = Color.Transparent;
        public int BorderWidth = 1;
    }

    public class DSkinForm : Form
    {
        private Point dragOffset;
        private bool dragging;

        public DSkinForm()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public MoveModes MoveMode { get; set; } = MoveModes.Whole;
        public bool DoubleClickMaximized { get; set; } = true;
        public BackgroundRender DuiBackgroundRender { get; } = new BackgroundRender();
        public bool SudokuDrawBackImage { get; set; }
        public Padding SudokuPartitionWidth { get; set; } = new Padding(5);

        /// <summary>DirectUI children are plain controls here.</summary>
        public Control.ControlCollection DUIControls { get { return this.Controls; } }

        public AnimationTypes AnimationType { get; set; }
        public bool EnableAnimation { get; set; }
        public int BorderWidth { get; set; } = 2;
        public bool CanResize { get; set; } = true;
        public bool DragChangeBackImage { get; set; }
        public bool DrawIcon { get; set; } = true;
        public Rectangle IconRectangle { get; set; }
        public Color CaptionColor { get; set; } = Color.Black;
        public Font CaptionFont { get; set; }
        public int CaptionHeight { get; set; } = 24;
        public Point CaptionOffset { get; set; }
        public TextShowModes CaptionShowMode { get; set; }
        public TextRenderingHint CaptionTextRender { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public Color ShadowColor { get; set; } = Color.Black;
        public int ShadowWidth { get; set; } = 4;
        public bool ShowShadow { get; set; }
        public bool ShowSystemButtons { get; set; } = true;
        public int SystemButtonsGap { get; set; }
        public Point SystemButtonsOffset { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.MoveMode == MoveModes.Whole && e.Button == MouseButtons.Left)
            {
                this.dragOffset = e.Location;
                this.dragging = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.dragging)
            {
                Point p = Control.MousePosition;
                this.Location = new Point(p.X - this.dragOffset.X, p.Y - this.dragOffset.Y);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.dragging = false;
            base.OnMouseUp(e);
        }

        // DirectUI children are drawn on the form in DSkin, so the form sees their mouse input too.
        internal void RelayMouseDown(Control source, MouseEventArgs e)
        {
            this.OnMouseDown(this.ToClient(source, e));
        }

        internal void RelayMouseMove(Control source, MouseEventArgs e)
        {
            this.OnMouseMove(this.ToClient(source, e));
        }

        internal void RelayMouseUp(Control source, MouseEventArgs e)
        {
            this.OnMouseUp(this.ToClient(source, e));
        }

        /// <summary>A double-click reaches the form as its window message, which forms read in WndProc.</summary>
        internal void RelayDoubleClick(Control source, MouseEventArgs e)
        {
            MouseEventArgs c = this.ToClient(source, e);
            Message m = Message.Create(this.Handle, 0x0203, (System.IntPtr)1, (System.IntPtr)((c.Y << 16) | (c.X & 0xFFFF)));
            this.WndProc(ref m);
            // The child reports a double-click once the button is up again, so nothing is held.
            this.Capture = false;
            this.dragging = false;
        }

        private MouseEventArgs ToClient(Control source, MouseEventArgs e)
        {
            Point p = this.PointToClient(source.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (this.DoubleClickMaximized && this.MaximizeBox)
            {
                this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Image image = this.BackgroundImage;
            if (!this.SudokuDrawBackImage || image == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            if (this.BackColor.A > 0)
            {
                e.Graphics.Clear(this.BackColor);
            }
            // Nine parts: corners keep their size, edges stretch one way, the middle both ways.
            Padding p = this.SudokuPartitionWidth;
            int[] sx = { 0, p.Left, image.Width - p.Right, image.Width };
            int[] sy = { 0, p.Top, image.Height - p.Bottom, image.Height };
            int[] dx = { 0, p.Left, this.ClientSize.Width - p.Right, this.ClientSize.Width };
            int[] dy = { 0, p.Top, this.ClientSize.Height - p.Bottom, this.ClientSize.Height };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Rectangle dest = Rectangle.FromLTRB(dx[i], dy[j], dx[i + 1], dy[j + 1]);
                    Rectangle src = Rectangle.FromLTRB(sx[i], sy[j], sx[i + 1], sy[j + 1]);
                    if (dest.Width > 0 && dest.Height > 0 && src.Width > 0 && src.Height > 0)
                    {
                        e.Graphics.DrawImage(image, dest, src, GraphicsUnit.Pixel);
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BackgroundRender border = this.DuiBackgroundRender;
            if (border.BorderWidth > 0 && border.BorderColor.A > 0)
            {
                using (Pen pen = new Pen(border.BorderColor, border.BorderWidth))
                {
                    pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                    e.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
                }
            }
        }
    }
}
