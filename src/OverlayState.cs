using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// State shared by the capture overlay, its tools and the dialogs it opens. All static, so every
/// window of the process sees the same values.
/// </summary>
public static partial class OverlayState
{
    /// <summary>
    /// Copied from SharedState.AccentColor once, when OverlayState is first used. Color is a
    /// struct, so later changes there reach this field only through SetAccentColor.
    /// </summary>
    private static Color accentColor = SharedState.AccentColor;

    /// <summary>
    /// Ends with a directory separator, as its callers append file names directly.
    /// </summary>
    private static string dataFolder = AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>
    /// Null until SetMessage is called.
    /// </summary>
    private static string message;

    /// <summary>
    /// The selection in overlay coordinates; a field, so callers can move its Location in place.
    /// </summary>
    public static Rectangle Bounds;

    /// <summary>
    /// The four quarters of a quad selection, hit-tested by the overlay.
    /// </summary>
    public static Rectangle[] Regions = new Rectangle[4];

    private static Rectangle savedBounds;
    private static Rectangle clientArea;
    private static string caption;
    private static string status;
    private static string label;
    private static bool visible;
    private static bool running;
    private static bool enabled;
    private static bool topmost;
    /// <summary>
    /// IntPtr.Zero until SetHookHandle stores a handle.
    /// </summary>
    private static IntPtr hookHandle;
    private static IntPtr overlayHandle;
    /// <summary>
    /// GetHandles returns this list itself, not a copy, so callers add and remove entries in place
    /// and every window sees the change.
    /// </summary>
    private static List<IntPtr> handles = new List<IntPtr>();

    /// <summary>
    /// Rectangle is a struct, so the getters return copies. Changing a returned value leaves the
    /// stored one alone until the matching setter runs.
    /// </summary>
    public static Rectangle GetSavedBounds() { return savedBounds; }
    public static void SetSavedBounds(Rectangle value) { savedBounds = value; }

    public static Rectangle GetClientArea() { return clientArea; }
    public static void SetClientArea(Rectangle value) { clientArea = value; }

    /// <summary>
    /// The folder captures are saved to (Set.CatchName).
    /// </summary>
    public static string GetCaption() { return caption; }
    public static void SetCaption(string value) { caption = value; }

    public static string GetStatus() { return status; }
    public static void SetStatus(string value) { status = value; }

    public static void SetLabel(string value) { label = value; }

    /// <summary>
    /// These flags start false, as bool fields do, until a setter is called.
    /// </summary>
    public static bool GetVisible() { return visible; }
    public static void SetVisible(bool value) { visible = value; }

    public static bool GetRunning() { return running; }
    public static void SetRunning(bool value) { running = value; }

    public static bool GetEnabled() { return enabled; }
    public static void SetEnabled(bool value) { enabled = value; }

    public static bool GetTopmost() { return topmost; }
    public static void SetTopmost(bool value) { topmost = value; }

    public static IntPtr GetHookHandle() { return hookHandle; }
    public static void SetHookHandle(IntPtr value) { hookHandle = value; }

    public static void SetOverlayHandle(IntPtr value) { overlayHandle = value; }

    /// <summary>
    /// Handles of the open image windows (ImageViewForm, CapturePreviewForm).
    /// </summary>
    public static List<IntPtr> GetHandles() { return handles; }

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
