using System;

/// <summary>
/// Carries a message and a handled flag, which starts false.
/// </summary>
public sealed class MessageEventArgs2 : EventArgs
{
    private string message = string.Empty;
    private bool handled = false;
    public MessageEventArgs2(string message_)
    {
        message = message_;
    }
    public string GetMessage()
    {
        string result = message;
        return result;
    }
    public bool IsHandled()
    {
        bool result = handled;
        return result;
    }
    public void SetHandled(bool handled_)
    {
        handled = handled_;
    }
}
