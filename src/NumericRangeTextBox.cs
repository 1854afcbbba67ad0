/*
 * A text box for a whole number kept between 1 and 100. It passes each value to an optional
 * SpacerBox owner and redraws it. Key presses other than digits and backspace are dropped, and the
 * text is clamped on every change. After painting, a silver one-pixel border is drawn over the
 * window.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class NumericRangeTextBox : System.Windows.Forms.TextBox
{
    private SpacerBox owner;

    public NumericRangeTextBox()
    {
        // Starts at 1, the lowest allowed value.
        base.Text = 1.ToString();
    }

    public void SetOwner(SpacerBox spacer)
    {
        owner = spacer;
        base.Text = 1.ToString();
    }

    protected override void OnTextChanged(EventArgs e)
    {
        int num = 100;
        if (base.Text != null && base.Text != string.Empty)
        {
            int value;
            if (!int.TryParse(base.Text, out value))
            {
                // Text that fails to parse becomes 101 if it is all digits (too large for int) and
                // 0 otherwise, so the clamps below turn it into 99 or 1.
                value = Array.TrueForAll(base.Text.ToCharArray(), char.IsDigit) ? num + 1 : 0;
            }
            // Values above 100 become 99, not 100: for example, 150 becomes 99, while 100 itself
            // is kept. Setting Text here runs this method again with the clamped value.
            if (value > num)
            {
                base.Text = (num - 1).ToString();
            }
            if (value < 1)
            {
                base.Text = 1.ToString();
            }
            // The owner receives the text after clamping. Empty text skips this, so the owner
            // keeps its last value.
            if (owner != null)
            {
                owner.SetValue(base.Text);
                owner.Redraw();
            }
        }
    }

    protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
    {
        // Char 8 is backspace; every other non-digit key is swallowed. Pasted text still reaches
        // OnTextChanged, where the parse and clamps handle it.
        if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
        {
            e.Handled = true;
        }
    }

    [DllImport("user32.dll")]
    private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("user32.dll")]
    private static extern IntPtr GetWindowDC(IntPtr hWnd);

    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);
        // After the base handles messages 15 and 307, a 1 px silver rectangle is drawn on the
        // whole window area, border included, but only when the border is FixedSingle.
        if (m.Msg == 15 || m.Msg == 307)
        {
            IntPtr intPtr = GetWindowDC(m.HWnd);
            if (intPtr.ToInt32() != 0)
            {
                if (base.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
                {
                    Pen pen = new Pen(System.Drawing.Color.Silver);
                    System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHdc(intPtr);
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                    graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                    pen.Dispose();
                    graphics.Dispose();
                }
                // The window DC is released on every path where it was obtained.
                m.Result = IntPtr.Zero;
                ReleaseDC(m.HWnd, intPtr);
            }
        }
    }
}
