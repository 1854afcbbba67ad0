/// <summary>
/// Holds a mode number, a label, a hint and an Account value through plain getters and setters,
/// with no checks or defaults beyond the field defaults of 0 and null.
/// </summary>
public sealed class ToolState
{
    private int mode;
    private string label;
    private string hint;
    private Account style;

    public ToolState()
    {
    }

    public int GetMode()
    {
        return this.mode;
    }

    public void SetMode(int value)
    {
        this.mode = value;
    }

    public string GetLabel()
    {
        return this.label;
    }

    public void SetLabel(string value)
    {
        this.label = value;
    }

    public string GetHint()
    {
        return this.hint;
    }

    public void SetHint(string value)
    {
        this.hint = value;
    }

    public Account GetStyle()
    {
        return this.style;
    }

    public void SetStyle(Account value)
    {
        this.style = value;
    }
}
