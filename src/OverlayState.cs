using System;
using System.Drawing;

/// <summary>
/// State shared by the capture overlay, its tools and the dialogs it opens. All static, so every
/// window of the process sees the same values.
/// </summary>
public static partial class OverlayState
{
    private static Color accentColor = AppSettings3.AccentColor;

    /// <summary>
    /// Ends with a directory separator, as its callers append file names directly.
    /// </summary>
    private static string dataFolder = AppDomain.CurrentDomain.BaseDirectory;

    private static string message;

    public static Color GetAccentColor()
    {
        return accentColor;
    }

    public static void SetAccentColor(Color value)
    {
        accentColor = value;
    }

    public static string GetDataFolder()
    {
        return dataFolder;
    }

    public static string GetMessage()
    {
        return message;
    }

    public static void SetMessage(string value)
    {
        message = value;
    }
}
