/// <summary>
/// FlatHoverButton of the tool windows; SetBorder turns its border on or off and SetItemNames sets
/// the names of its items.
/// </summary>
public sealed class FlatButton2 : FlatHoverButton
{
    /// <summary>
    /// SetItemNames keeps the caller's array by reference, so later changes to it show here.
    /// </summary>
    private string[] itemNames;

    public void SetItemNames(string[] names)
    {
        itemNames = names;
    }
}
