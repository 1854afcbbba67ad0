using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// 带边框颜色的文本框
/// </summary>
public sealed class BorderedTextBox : TextBox
{
    /// <summary>
    /// Win32 message numbers. Only WM_PAINT and WM_CTLCOLOREDIT lead to the border redraw, and
    /// WM_COPYDATA is used only for the message filter.
    /// </summary>
    private const int WM_PAINT = 0x000F;
    private const int WM_CTLCOLOREDIT = 0x0133;
    private const uint WM_COPYDATA = 0x004A;
    private const uint MSGFLT_ALLOW = 1;

    /// <summary>
    /// Hidden from debugger views. Read it through CaretHidden.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _caretHidden;

    [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
    private static extern IntPtr GetWindowDC(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
    private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("user32", EntryPoint = "HideCaret")]
    private static extern bool HideCaret(IntPtr hWnd);

    [DllImport("user32", EntryPoint = "ChangeWindowMessageFilterEx", SetLastError = true)]
    private static extern bool ChangeWindowMessageFilterEx(IntPtr hWnd, uint message, uint action, IntPtr changeFilterStruct);

    private Color _borderColor = Color.FromArgb(192, 192, 192);
    /// <summary>
    /// Nothing in this class changes this, so it stays true.
    /// </summary>
    private bool _highlightOnFocus = true;
    /// <summary>
    /// Read once, when the box is constructed.
    /// </summary>
    private Color _focusBorderColor = SharedState.HighlightColor;
    private bool _mouseOver = false;

    public BorderedTextBox()
    {
        // Input methods are turned off for this box.
        ImeMode = ImeMode.Disable;
        // WndProc draws the custom border only while the style is FixedSingle. Any other style
        // gets no custom border.
        BorderStyle = BorderStyle.FixedSingle;
        TabStop = true;
    }

    /// <summary>
    /// 边框颜色
    /// </summary>
    public Color BorderColor
    {
        get { return _borderColor; }
        set
        {
            _borderColor = value;
            // Invalidate makes the new colour show on the next paint.
            Invalidate();
        }
    }

    /// <summary>
    /// A plain flag. Setting it shows or hides nothing by itself; it only decides whether a press
    /// calls HideCaret.
    /// </summary>
    public bool CaretHidden
    {
        get { return _caretHidden; }
        set { _caretHidden = value; }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        if (!CaretHidden)
        {
            // A missing user32 or export is swallowed so the press still reaches base.OnMouseDown.
            try { HideCaret(Handle); }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }
        base.OnMouseDown(e);
    }

    /// <summary>
    /// 获得焦点时的边框颜色
    /// </summary>
    public Color FocusBorderColor
    {
        get { return _focusBorderColor; }
        set
        {
            _focusBorderColor = value;
            Invalidate();
        }
    }

    protected override void OnGotFocus(EventArgs e)
    {
        // Repaints so the border switches between the focus colour and the normal colour.
        if (_highlightOnFocus)
            Invalidate();
        base.OnGotFocus(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
        if (_highlightOnFocus)
            Invalidate();
        base.OnLostFocus(e);
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        // Lets WM_COPYDATA through the message filter for this window; the return value is not
        // checked.
        try { ChangeWindowMessageFilterEx(Handle, WM_COPYDATA, MSGFLT_ALLOW, IntPtr.Zero); }
        catch (DllNotFoundException) { }
        catch (EntryPointNotFoundException) { }
    }

    protected override void WndProc(ref Message m)
    {
        // Default painting runs first so the border drawn below sits on top of it.
        base.WndProc(ref m);
        if (m.Msg != WM_PAINT && m.Msg != WM_CTLCOLOREDIT)
            return;

        // The window DC covers the non-client area, so drawing at 0,0 reaches the frame that
        // FixedSingle draws.
        IntPtr hdc;
        try { hdc = GetWindowDC(m.HWnd); }
        catch (DllNotFoundException) { hdc = IntPtr.Zero; }
        catch (EntryPointNotFoundException) { hdc = IntPtr.Zero; }
        // With no DC there is nothing to release, so the method returns early.
        if (hdc.ToInt32() == 0)
            return;

        if (BorderStyle == BorderStyle.FixedSingle)
        {
            Pen pen = new Pen(_borderColor, 1f);
            if (_highlightOnFocus)
            {
                // Focus or hover both use the focus colour.
                if (Focused)
                    pen.Color = _focusBorderColor;
                else if (_mouseOver)
                    pen.Color = _focusBorderColor;
                else
                    pen.Color = _borderColor;
            }
            Graphics graphics = Graphics.FromHdc(hdc);
            // HighSpeed draws without anti-aliasing, so the one-pixel line stays on whole pixels.
            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            // Width - 1 and Height - 1 because a one-pixel pen covers one extra pixel to the right
            // and below.
            graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            pen.Dispose();
            graphics.Dispose();
        }
        m.Result = IntPtr.Zero;
        // Every DC taken from GetWindowDC is handed back here.
        ReleaseDC(m.HWnd, hdc);
    }
}
