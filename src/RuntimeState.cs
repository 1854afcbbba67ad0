/// <summary>
/// Holds the current user and profile names in static fields shared across the process; both stay
/// null until assigned.
/// </summary>
public sealed class RuntimeState
{
    private static string currentUser;
    private static string currentProfile;
    /// <summary>
    /// 当前用户
    /// </summary>
    public static string CurrentUser
    {
        set { currentUser = value; }
        get { return currentUser; }
    }

    /// <summary>
    /// 当前配置
    /// </summary>
    public static string CurrentProfile
    {
        set { currentProfile = value; }
        get { return currentProfile; }
    }
}
