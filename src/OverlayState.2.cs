using System;
using System.Collections.Generic;
using System.Drawing;

public static partial class OverlayState
{
    /// <summary>
    /// The capture region in form coordinates, drawn by the region shape and read when the capture
    /// is taken.
    /// </summary>
    public static Rectangle Bounds;

    /// <summary>
    /// The four strips around the perspective quad's region.
    /// </summary>
    public static Rectangle[] Regions = new Rectangle[4];

    /// <summary>
    /// The annotation form open now; set by its constructor.
    /// </summary>
    public static AnnotationForm Current;

    private static ShapeKind theme;

    private static bool enabled;

    private static bool visible;

    private static bool running;

    private static bool topmost;

    private static QuadShape renderer;

    private static Rectangle savedBounds;

    private static Rectangle clientArea;

    private static string caption;

    private static string status;

    private static string label;

    private static IntPtr hookHandle;

    private static IntPtr overlayHandle;

    private static List<IntPtr> handles = new List<IntPtr>();

    public static ShapeKind GetTheme()
    {
        return theme;
    }

    public static void SetTheme(ShapeKind value)
    {
        theme = value;
    }

    public static bool GetEnabled()
    {
        return enabled;
    }

    public static void SetEnabled(bool value)
    {
        enabled = value;
    }

    /// <summary>
    /// True while the inline text editor is shown on the annotation form.
    /// </summary>
    public static bool GetVisible()
    {
        return visible;
    }

    public static void SetVisible(bool value)
    {
        visible = value;
    }

    /// <summary>
    /// True while the shapes are drawn into the composite image rather than on screen.
    /// </summary>
    public static bool GetRunning()
    {
        return running;
    }

    public static void SetRunning(bool value)
    {
        running = value;
    }

    public static bool GetTopmost()
    {
        return topmost;
    }

    public static void SetTopmost(bool value)
    {
        topmost = value;
    }

    public static QuadShape GetRenderer()
    {
        return renderer;
    }

    public static void SetRenderer(QuadShape value)
    {
        renderer = value;
    }

    public static Rectangle GetSavedBounds()
    {
        return savedBounds;
    }

    public static void SetSavedBounds(Rectangle value)
    {
        savedBounds = value;
    }

    public static Rectangle GetClientArea()
    {
        return clientArea;
    }

    public static void SetClientArea(Rectangle value)
    {
        clientArea = value;
    }

    public static string GetCaption()
    {
        return caption;
    }

    public static void SetCaption(string value)
    {
        caption = value;
    }

    public static string GetStatus()
    {
        return status;
    }

    public static void SetStatus(string value)
    {
        status = value;
    }

    public static void SetLabel(string value)
    {
        label = value;
    }

    public static IntPtr GetHookHandle()
    {
        return hookHandle;
    }

    public static void SetHookHandle(IntPtr value)
    {
        hookHandle = value;
    }

    public static void SetOverlayHandle(IntPtr value)
    {
        overlayHandle = value;
    }

    /// <summary>
    /// Handles of the preview windows open now.
    /// </summary>
    public static List<IntPtr> GetHandles()
    {
        return handles;
    }
}
