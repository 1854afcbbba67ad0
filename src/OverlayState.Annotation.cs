public static partial class OverlayState
{
    /// <summary>
    /// The annotation form open now; set by its constructor.
    /// </summary>
    public static AnnotationForm Current;

    /// <summary>
    /// Static, so the kind outlives any one tool and keeps its value until SetTheme runs again.
    /// </summary>
    private static ShapeKind theme;

    /// <summary>
    /// Null until SetRenderer is first called.
    /// </summary>
    private static QuadShape renderer;

    /// <summary>
    /// The kind of the tool in use, kept while a tool hands a press over to the select tool.
    /// </summary>
    public static ShapeKind GetTheme()
    {
        return theme;
    }

    public static void SetTheme(ShapeKind value)
    {
        theme = value;
    }

    /// <summary>
    /// The perspective quad being placed over the capture region.
    /// </summary>
    public static QuadShape GetRenderer()
    {
        return renderer;
    }

    public static void SetRenderer(QuadShape value)
    {
        renderer = value;
    }
}
