/// <summary>
/// The drawing flags shared through OverlayState, cleared when a capture form builds its toolbar.
/// </summary>
public static class DrawState
{
    public static void Reset()
    {
        // All three flags read false afterwards, whatever they held before.
        OverlayState.SetVisible(false);
        OverlayState.SetRunning(false);
        OverlayState.SetTopmost(false);
    }
}
