/*
 * Draws its own one-pixel border colour over a single-line-border text box after Windows has
 * painted it. WndProc lets the base class paint first, then on the paint and edit-colour messages
 * takes the window DC and strokes a rectangle whose colour depends on focus. The focus handlers
 * invalidate so the colour changes at once. SetCustomBorder switches the whole behaviour on or
 * off, and the focus-dependent colour also needs _controlFlag.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// 自绘边框颜色的文本框
/// </summary>
public sealed class BorderedTextBox2 : TextBox
{
    /// <summary>
    /// Read through IsCustomBorder; while it is false, WndProc draws nothing extra and focus
    /// changes cause no repaint.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _tempWidthFlag=true;
    private Color _defaultColor = Color.FromArgb(192, 192, 192);
    private bool _controlFlag = true;
    private Color _controlColor = Color.FromArgb(30, 144, 255);
    /// <summary>
    /// Private and never assigned in this class, so an unfocused box is drawn in _defaultColor.
    /// </summary>
    private bool _userXPColor = false;

    public BorderedTextBox2()
    {
        ImeMode = ImeMode.Disable;
        // WndProc only draws when BorderStyle is FixedSingle, and the drawn rectangle covers that
        // one-pixel frame.
        BorderStyle = BorderStyle.FixedSingle;
        TabStop = true;
    }

    public void SetCustomBorder(bool flag)
    {
        _tempWidthFlag = flag;
    }

    public bool IsCustomBorder()
    {
        return _tempWidthFlag;
    }

    protected override void OnGotFocus(EventArgs e)
    {
        if (this._controlFlag&&IsCustomBorder () )
        {
            // Invalidating forces a WM_PAINT so the border switches to the focused colour; the
            // lost-focus handler does the same to restore the other colour.
            Invalidate();
        }
        base.OnGotFocus(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
        if (this._controlFlag&&IsCustomBorder ())
        {
            Invalidate();
        }
        base.OnLostFocus(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // base.OnKeyDown is not called, so KeyDown handlers attached to this control are not
        // raised from this override.
        if (e.Control && e.KeyCode == Keys.A)
        {
            SelectAll();
        }
    }

   

    protected override void WndProc(ref Message m)
    {
        // The base paint runs first so the custom frame is drawn over the system border instead of
        // being painted over by it.
        base.WndProc(ref m);
        // 15 is WM_PAINT and 0x133 is WM_CTLCOLOREDIT; both draw only with the custom border on.
        if ((m.Msg == 15 || m.Msg == 0x133) && IsCustomBorder () )
        {
            IntPtr hDC;
            // GetWindowDC covers the whole window including the non-client border; a missing
            // library, missing entry point or zero handle skips the drawing.
            try { hDC = GetWindowDC(m.HWnd); }
            catch (DllNotFoundException) { hDC = IntPtr.Zero; }
            catch (EntryPointNotFoundException) { hDC = IntPtr.Zero; }
            if (hDC.ToInt32() == 0)
            {
                return;
            }

            
            if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                using (Graphics g = Graphics.FromHdc(hDC))
                using (Pen p = new Pen(this._defaultColor))
                {
                    if (this._controlFlag)
                    {
                        if (this.Focused)
                        {
                            p.Color = SharedState.HighlightColor;
                        }
                        else
                        {
                            if (this._userXPColor)
                            {
                                p.Color = SharedState.HighlightColor; 
                            }
                            else
                            {
                                p.Color = this._defaultColor;
                            }
                        }
                    }

                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                    // Width-1 and Height-1 keep the outline inside the window: for a 100×20 box
                    // the rectangle runs from (0,0) to (99,19).
                    g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
                }
            }

            // The DC is released here whenever it was obtained; the early return above only
            // happens when no DC was obtained.
            m.Result = IntPtr.Zero;
            ReleaseDC(m.HWnd, hDC);
        }
    }

    [DllImport("user32.dll")]
    private static extern IntPtr GetWindowDC(IntPtr hWnd);

    [DllImport("user32.dll")]
    private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
}
