using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Builds the windows, buttons and input boxes of the account and input dialogs in one look.
/// Positions and sizes are given at 96 dpi and scaled with DpiHelper.ScaleByDpi.
/// </summary>
public static class ControlFactory
{
    /// <summary>
    /// These fields are not readonly. Reassigning one changes only controls built afterwards, since
    /// each control keeps the value it was given.
    /// </summary>
    public static Color 主题色 = Color.FromArgb(99, 102, 241);

    public static Color 文字色 = Color.FromArgb(31, 41, 55);

    public static Color 浅灰字体色 = Color.FromArgb(156, 163, 175);

    public static Color 绿色 = Color.FromArgb(34, 197, 94);

    public static Color PanelColor = Color.FromArgb(249, 250, 251);

    // 边框色
    public static Color BorderColor = Color.FromArgb(229, 231, 235);

    public static Font 标题粗体 = new Font("微软雅黑", 14F, FontStyle.Bold);

    public static Font 正文粗体 = new Font("微软雅黑", 10.5F, FontStyle.Bold);

    public static Font 微小 = new Font("微软雅黑", 9F);

    public static void InitDialog(Form form, string title, int width, int height)
    {
        form.Text = title;
        form.Font = new Font("微软雅黑", 10F);
        form.BackColor = Color.White;
        form.FormBorderStyle = FormBorderStyle.FixedSingle;
        form.MaximizeBox = false;
        form.MinimizeBox = false;
        form.StartPosition = FormStartPosition.CenterScreen;
        // Only the client area is scaled. The border and caption keep their system size.
        form.ClientSize = new Size(DpiHelper.ScaleByDpi(width), DpiHelper.ScaleByDpi(height));
    }

    /// <summary>
    /// The default height of 40 at 96 dpi becomes 50 pixels at 120 dpi.
    /// </summary>
    public static ActionButton CreateButton(string text, int x, int y, int width, int height = 40)
    {
        ActionButton button = new ActionButton();
        button.Text = text;
        button.Font = 正文粗体;
        button.BackColor = Color.FromArgb(243, 244, 246);
        button.ForeColor = 文字色;
        button.Location = new Point(DpiHelper.ScaleByDpi(x), DpiHelper.ScaleByDpi(y));
        button.Size = new Size(DpiHelper.ScaleByDpi(width), DpiHelper.ScaleByDpi(height));
        return button;
    }

    public static ActionButton CreatePrimaryButton(string text, int x, int y, int width, int height)
    {
        // Built from the plain button, so position, size and font match it and only the colours
        // differ.
        ActionButton button = CreateButton(text, x, y, width, height);
        button.BackColor = 主题色;
        button.ForeColor = Color.White;
        return button;
    }

    /// <summary>
    /// The same box is both returned and passed out through box, so a caller can use either one.
    /// </summary>
    public static PlaceholderTextBox CreateTextBox(string hint, int x, int y, int width, out PlaceholderTextBox box, bool password)
    {
        box = new PlaceholderTextBox(hint, password);
        box.Font = new Font("微软雅黑", 11F);
        box.BorderStyle = BorderStyle.FixedSingle;
        box.Location = new Point(DpiHelper.ScaleByDpi(x), DpiHelper.ScaleByDpi(y));
        // Only the width is set here. The height follows from the font and border.
        box.Width = DpiHelper.ScaleByDpi(width);
        return box;
    }
}
