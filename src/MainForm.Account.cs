/// <summary>
/// The main window's account display.
/// </summary>
public sealed partial class MainForm
{
    /// <summary>
    /// Shows the signed-in account on the main window, after start-up and whenever the session
    /// changes.
    /// </summary>
    public void RefreshAccountInfo()
    {
        // A partial method with no implementing declaration is removed along with its calls,
        // including evaluation of the argument.
        ShowAccountStatus(AccountSession.GetCurrentUser());
    }

    /// <summary>
    /// Puts the account on the window's status label (the nickname while an account with an e-mail
    /// is signed in, the sign-in prompt otherwise); it lives with the label in the window's own
    /// parts.
    /// </summary>
    partial void ShowAccountStatus(Account user);
}
