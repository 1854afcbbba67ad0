/// <summary>
/// Outcome of AccountSession.LoginAsync: whether it succeeded and the text to show.
/// </summary>
public sealed class AuthResult
{
    private bool success;
    private string message;

    /// <summary>
    /// Both setters are named dqm, and the argument type decides which field is written.
    /// </summary>
    public void dqm(bool value)
    {
        success = value;
    }

    public void dqm(string value)
    {
        message = value;
    }

    public bool 是否成功()
    {
        return success;
    }

    public string 检测文本()
    {
        return message;
    }
}
