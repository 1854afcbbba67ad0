/// <summary>
/// Where a link the user follows in the editor opens.
/// </summary>
public enum NavigationPolicy
{
    /// <summary>
    /// InPlace is 0, the default value of an unset field of this type.
    /// </summary>
    InPlace,
    NewWindow
}
