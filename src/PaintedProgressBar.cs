/*
 * Paints a ProgressBar itself: BackColor fills the whole control, then a ForeColor bar with a
 * sky-blue outline is drawn with a width proportional to Value/Maximum.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

public sealed class PaintedProgressBar : ProgressBar
{
    public PaintedProgressBar()
    {
        // UserPaint makes OnPaint replace the native drawing. AllPaintingInWmPaint and double
        // buffering stop the background erase and reduce flicker.
        this.SetStyle(ControlStyles.UserPaint, true);
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }
    protected override void OnPaint(PaintEventArgs e)
    {
        //第一个矩形（整体的外边框）  
        Rectangle rec = new Rectangle(0, 0, Width, Height);
        using (Pen pen = new Pen(Color.SkyBlue, 1))
        {
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                using (SolidBrush brush2 = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRectangle(brush2, 0, 0, rec.Width, rec.Height);
                    // For example, a width of 200 with Value 30 and Maximum 100 gives 60, so the
                    // bar is filled and outlined at (1,1) with width 58.
                    rec.Width = (int)(rec.Width * ((double)Value / Maximum));
                    //这个方块会随着值的增加而变宽  
                    e.Graphics.FillRectangle(brush, 1, 1, rec.Width - 2, rec.Height - 2);
                    e.Graphics.DrawRectangle(pen, 1, 1, rec.Width - 2, rec.Height - 2);
                }
            }
        }
    }
}
