/// <summary>
/// FlatHoverButton of the tool windows; bxw turns its border on or off and bxv sets the names of
/// its items.
/// </summary>
public sealed class FlatButton2 : FlatHoverButton
{
    private string[] itemNames;

    public void bxw(bool border)
    {
        SetBorder(border);
    }

    public void bxv(string[] names)
    {
        itemNames = names;
    }
}
