// Stand-in for the DSkin UI library (not served by any registry): shared enums and the border
// settings its controls draw.
using System.Drawing;

namespace DSkin.Common
{
    public enum RoundStyle
    {
        None,
        All
    }

    /// <summary>Per-side border lines drawn inside a control's bounds (width 0 or a transparent colour draws nothing).</summary>
    public class Borders
    {
        public Color LeftColor = Color.Transparent, TopColor = Color.Transparent, RightColor = Color.Transparent, BottomColor = Color.Transparent;
        public int LeftWidth = 1, TopWidth = 1, RightWidth = 1, BottomWidth = 1;

        public Color AllColor
        {
            get { return this.LeftColor; }
            set { this.LeftColor = this.TopColor = this.RightColor = this.BottomColor = value; }
        }

        public int AllWidth
        {
            get { return this.LeftWidth; }
            set { this.LeftWidth = this.TopWidth = this.RightWidth = this.BottomWidth = value; }
        }

        public void Draw(Graphics g, Rectangle r)
        {
            Fill(g, this.LeftColor, r.Left, r.Top, this.LeftWidth, r.Height);
            Fill(g, this.TopColor, r.Left, r.Top, r.Width, this.TopWidth);
            Fill(g, this.RightColor, r.Right - this.RightWidth, r.Top, this.RightWidth, r.Height);
            Fill(g, this.BottomColor, r.Left, r.Bottom - this.BottomWidth, r.Width, this.BottomWidth);
        }

        private static void Fill(Graphics g, Color color, int x, int y, int width, int height)
        {
            if (width <= 0 || color.A == 0)
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, x, y, width, height);
            }
        }
    }
}

namespace DSkin
{
    public enum TextShowModes
    {
        None
    }
}
