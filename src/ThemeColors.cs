/*
 * Shared named colors as static mutable fields, so assigning one changes it for every later reader
 * in the process.
 */
using System.Drawing;

public static class ThemeColors
{
    public static Color AccentRed = Color.FromArgb(255, 30, 16); //美好

    public static Color AccentOrange = Color.FromArgb(247, 187, 65); //丝绸金

    public static Color AccentBlue = Color.FromArgb(26, 155, 255);

    public static Color AccentGreen = Color.FromArgb(26, 173, 25);

    public static Color AccentPurple = Color.FromArgb(151, 16, 255);

    public static Color DarkGray = Color.FromArgb(77, 77, 77);

    public static Color LightGray = Color.FromArgb(227, 227, 227);

    /// <summary>
    ///     首席蓝
    /// </summary>
    public static Color HighlightBlue = Color.DodgerBlue;

    public static Color MediumGray = Color.FromArgb(120, 120, 120);

    /// <summary>
    /// Color.Transparent has alpha 0, so it draws nothing over the background.
    /// </summary>
    public static Color TransparentColor = Color.Transparent;
}
