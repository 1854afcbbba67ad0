/// <summary>
/// Handler for an error reported with a message and the exception behind it.
/// </summary>
public delegate void ErrorReportedHandler(object sender, FailureEventArgs e);
