/// <summary>
/// The main window's log: notes and warnings go to the log file, messages to the user.
/// </summary>
public sealed class MainLogger
{
    /// <summary>
    /// Info and Warn differ only in the level label passed to the log writer.
    /// </summary>
    public void Info(string text)
    {
        LogWriter.WriteLog("Info", text);
    }

    public void Warn(string text)
    {
        LogWriter.WriteLog("Warn", text);
    }

    public void ShowMessage(string text)
    {
        ShellExtensions.ShowInfoMessage(text);
    }
}
