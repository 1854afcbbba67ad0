using System.Windows.Forms;

public static partial class AccountSession
{
    /// <summary>
    /// Shows the signed-in state on the main window, as its start-up load does.
    /// </summary>
    private static void RefreshUserView()
    {
        // The main window must exist when this runs, because the returned form is used without a
        // null check.
        SharedState.GetMainForm().RefreshAccountInfo();
    }

    /// <summary>
    /// Tells the user why the session was ended; the server's label says it.
    /// </summary>
    private static void NotifySessionRevoked(ToolState response)
    {
        MessageBox.Show(response.GetLabel());
    }
}
