/// <summary>
/// Header sends RequestOptions' cookie text only; Container also collects the reply's cookies.
/// </summary>
public enum CookieMode
{
    /// <summary>
    /// Header is the default value, because it is the first member.
    /// </summary>
    Header,
    Container
}
