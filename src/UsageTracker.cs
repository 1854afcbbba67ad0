/// <summary>
/// Counts how often the image viewer is opened from a preview.
/// </summary>
public static partial class UsageTracker
{
    private static int viewerOpenCount;

    public static void dix()
    {
        viewerOpenCount++;
    }
}
