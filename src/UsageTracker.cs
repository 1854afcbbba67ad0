/// <summary>
/// Counts how often the image viewer is opened from a preview.
/// </summary>
public static partial class UsageTracker
{
    private static int viewerOpenCount;

    private static int recordCount;

    public static void dix()
    {
        // No overflow check: past int.MaxValue the count wraps to a negative value in an unchecked
        // context.
        viewerOpenCount++;
    }

    /// <summary>
    /// Counts an image taken from a file or the list instead of a screen capture.
    /// </summary>
    public static void Record(System.Drawing.Image image)
    {
        // Kept apart from viewerOpenCount. Screen captures never reach this counter.
        recordCount++;
    }
}
