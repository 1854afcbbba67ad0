// Stand-in for the DSkin UI library (not served by any registry): DSkinContextMenuStrip, a
// ContextMenuStrip painted in the colours the program sets on it. Rounded corners and the
// stretch effects (the *Radius*, *Anamorphosis* settings) are kept as settings only.
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;

namespace DSkin.Controls
{
    public class DSkinContextMenuStrip : ContextMenuStrip
    {
        public DSkinContextMenuStrip()
        {
            this.Renderer = new SkinRenderer(this);
        }

        public Color Arrow { get; set; } = Color.Black;
        public Color Back { get; set; } = Color.White;
        public Color Base { get; set; } = Color.FromArgb(224, 224, 224);
        public Color Fore { get; set; } = Color.Black;
        public Color HoverFore { get; set; } = Color.Black;
        public Color ItemHover { get; set; } = Color.FromArgb(224, 224, 224);
        public Color ItemPressed { get; set; } = Color.Silver;
        public Color ItemBorder { get; set; } = Color.Silver;
        public bool ItemBorderShow { get; set; }
        public Color ItemSplitter { get; set; } = Color.Silver;
        public Color DropDownImageSeparator { get; set; } = Color.FromArgb(197, 197, 197);
        public Image CheckedImage { get; set; }
        public Color TitleColor { get; set; }
        public bool SkinAllColor { get; set; } = true;
        public int BackRadius { get; set; }
        public int ItemRadius { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public bool TitleAnamorphosis { get; set; }

        private sealed class SkinRenderer : ToolStripProfessionalRenderer
        {
            private readonly DSkinContextMenuStrip menu;

            public SkinRenderer(DSkinContextMenuStrip menu)
            {
                this.menu = menu;
            }

            private static void Fill(Graphics g, Color color, Rectangle r)
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, r);
                }
            }

            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                Fill(e.Graphics, this.menu.Back, e.AffectedBounds);
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                using (Pen pen = new Pen(this.menu.Base))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
                }
            }

            protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
            {
                Fill(e.Graphics, this.menu.Back, e.AffectedBounds);
                using (Pen pen = new Pen(this.menu.DropDownImageSeparator))
                {
                    e.Graphics.DrawLine(pen, e.AffectedBounds.Right - 1, e.AffectedBounds.Top, e.AffectedBounds.Right - 1, e.AffectedBounds.Bottom);
                }
            }

            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                if (!e.Item.Enabled || !(e.Item.Selected || e.Item.Pressed))
                {
                    return;
                }
                Rectangle r = new Rectangle(2, 0, e.Item.Width - 4, e.Item.Height - 1);
                Fill(e.Graphics, e.Item.Pressed ? this.menu.ItemPressed : this.menu.ItemHover, r);
                if (this.menu.ItemBorderShow)
                {
                    using (Pen pen = new Pen(this.menu.ItemBorder))
                    {
                        e.Graphics.DrawRectangle(pen, r);
                    }
                }
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                if (this.menu.SkinAllColor && e.Item.Enabled)
                {
                    e.TextColor = e.Item.Selected ? this.menu.HoverFore : this.menu.Fore;
                }
                base.OnRenderItemText(e);
            }

            protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
            {
                int y = e.Item.Height / 2;
                using (Pen pen = new Pen(this.menu.ItemSplitter))
                {
                    e.Graphics.DrawLine(pen, 4, y, e.Item.Width - 4, y);
                }
            }

            protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
            {
                e.ArrowColor = this.menu.Arrow;
                base.OnRenderArrow(e);
            }

            protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
            {
                if (this.menu.CheckedImage == null)
                {
                    base.OnRenderItemCheck(e);
                    return;
                }
                e.Graphics.DrawImage(this.menu.CheckedImage, e.ImageRectangle);
            }
        }
    }
}
