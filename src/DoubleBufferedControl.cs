/*
 * Hosts content in a DSkin ControlHost whose constructor turns on user painting, repaint on
 * resize, transparent back colors and optimized double-buffered painting done wholly in WM_PAINT.
 */
using System.Windows.Forms;

/// <summary>
/// 自定义Box
/// </summary>
public sealed class DoubleBufferedControl : DSkin.Controls.ControlHost
{
    ///<summary>
    ///自定义Box初始化
    ///</summary>
    public DoubleBufferedControl()
    {
        var style = ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
            ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer;
        SetStyle(style, true);
    }
}
