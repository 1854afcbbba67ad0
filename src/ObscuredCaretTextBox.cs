/*
 * A read-only, centered text box that captures a keyboard chord and shows it as text instead of
 * letting keys edit the content. Key presses are suppressed in OnKeyDown. OnKeyUp formats the
 * chord through HotKeyHelper2.FormatKeyChord and keeps the raw key text for GetLastKeyText, and
 * Backspace resets both. WndProc swallows right-button presses and, after the standard paint,
 * draws its own one-pixel border over the window's device context, colored by focus state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class ObscuredCaretTextBox : TextBox
{
    [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
    private static extern IntPtr GetWindowDC(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
    private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("user32", EntryPoint = "HideCaret")]
    private static extern bool HideCaret(IntPtr hWnd);

    public ObscuredCaretTextBox()
    {
        // IME input is disabled so keys arrive as plain key events for chord capture.
        ImeMode = ImeMode.Disable;
        BorderStyle = BorderStyle.FixedSingle;
        TextAlign = HorizontalAlignment.Center;
        ReadOnly = true;
        TabStop = true;
    }
    private Color borderColor = Color.FromArgb(192, 192, 192);
    public Color GetBorderColor()
    {
        return borderColor;
    }
    public void SetBorderColor(Color value)
    {
        borderColor = value;
        Invalidate();
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool keepCaret;
    public bool GetKeepCaret()
    {
        return keepCaret;
    }
    public void SetKeepCaret(bool value)
    {
        keepCaret = value;
    }
    private bool highlightOnFocus = true;
    private Color focusColor = Color.FromArgb(30, 144, 255);
    protected override void OnMouseDown(MouseEventArgs e)
    {
        // Unless keepCaret is set, the caret is hidden on each click. A missing user32 function is
        // ignored and the click still goes to the base handler.
        if (!GetKeepCaret())
        {
            try { HideCaret(Handle); }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }
        base.OnMouseDown(e);
    }
    public Color GetFocusColor()
    {
        return focusColor;
    }
    public void SetFocusColor(Color value)
    {
        focusColor = value;
        Invalidate();
    }
    protected override void OnGotFocus(EventArgs e)
    {
        // Repainting on focus changes makes WndProc redraw the border in its focused or unfocused
        // color.
        if (highlightOnFocus)
        {
            Invalidate();
        }
        base.OnGotFocus(e);
    }
    protected override void OnLostFocus(EventArgs e)
    {
        if (highlightOnFocus)
        {
            Invalidate();
        }
        base.OnLostFocus(e);
    }
    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Suppressing every key press keeps typed characters out of Text, so only OnKeyUp changes
        // it. base.OnKeyDown is not called.
        e.SuppressKeyPress = true;
    }
    protected override void OnKeyUp(KeyEventArgs e)
    {
        if (e.KeyData == Keys.Back)
        {
            Text = StringTable.ays(1503790483);
            SetLastKeyText(string.Empty);
            base.OnKeyUp(e);
        }
        else
        {
            // Key values 16, 17 and 18 are Shift, Ctrl and Alt. Releasing a modifier alone, or
            // Escape or Enter, leaves the current text as it is.
            bool isChord = e.KeyValue != 16 && e.KeyValue != 17 && e.KeyValue != 18 && e.KeyData != Keys.Escape && e.KeyData != Keys.Return;
            if (isChord)
            {
                string keyText;
                string display = HotKeyHelper2.FormatKeyChord(e, out keyText);
                SetLastKeyText(keyText);
                Text = display;
            }
        }
    }
    private bool alwaysHighlight = false;
    public void SetLastKeyText(string value)
    {
        lastKeyText = value;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string lastKeyText;
    public string GetLastKeyText()
    {
        return lastKeyText;
    }
    protected override void WndProc(ref Message m)
    {
        // 516 is WM_RBUTTONDOWN; returning before base.WndProc means the underlying text box never
        // sees right-button presses.
        if (m.Msg == 516)
        {
            return;
        }
        base.WndProc(ref m);
        // 15 is WM_PAINT and 307 is WM_CTLCOLOREDIT. The border is drawn after base processing so
        // the default painting does not cover it.
        if (m.Msg == 15 || m.Msg == 307)
        {
            IntPtr hdc;
            // GetWindowDC covers the whole window, border area included. A missing entry point is
            // treated like a failed call, and drawing is skipped.
            try { hdc = GetWindowDC(m.HWnd); }
            catch (DllNotFoundException) { hdc = IntPtr.Zero; }
            catch (EntryPointNotFoundException) { hdc = IntPtr.Zero; }
            if (hdc.ToInt32() == 0)
            {
                return;
            }
            if (BorderStyle == BorderStyle.FixedSingle)
            {
                Pen pen = new Pen(borderColor, 1f);
                // When the box is focused or alwaysHighlight is set, the border uses
                // SharedState.HighlightColor; otherwise it uses borderColor.
                if (highlightOnFocus)
                {
                    if (Focused)
                    {
                        pen.Color = SharedState.HighlightColor;
                    }
                    else if (alwaysHighlight)
                    {
                        pen.Color = SharedState.HighlightColor;
                    }
                    else
                    {
                        pen.Color = borderColor;
                    }
                }
                Graphics graphics = Graphics.FromHdc(hdc);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Width - 1 and Height - 1 keep the right and bottom lines inside the window,
                // since DrawRectangle's outline reaches one pixel past the given size.
                graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                pen.Dispose();
                graphics.Dispose();
            }
            m.Result = IntPtr.Zero;
            // The window DC is released only on the path that obtained one; the early return with
            // a zero handle has nothing to release.
            ReleaseDC(m.HWnd, hdc);
        }
    }
}
