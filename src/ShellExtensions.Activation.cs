public static partial class ShellExtensions
{
    /// <summary>
    /// True only while the signed-in account holds the level the licence server grants on
    /// activation; the engine choices and the batch window open only then.
    /// </summary>
    public static bool IsActivated()
    {
        // Read on every call rather than cached, so the result follows the session as it changes.
        return AccountSession.HasVipAccess();
    }
}
