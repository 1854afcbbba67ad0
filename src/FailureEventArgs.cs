/// <summary>
/// Values are set only in the constructor and stored as passed, with no null check.
/// </summary>
public sealed class FailureEventArgs : System.EventArgs
{
	private string message;

	private System.Exception exception;

	public FailureEventArgs(string message, System.Exception exception)
	{
		this.message = message;
		this.exception = exception;
	}

	public string GetMessage()
	{
		string result = this.message;
		return result;
	}

	public System.Exception GetException()
	{
		System.Exception result = this.exception;
		return result;
	}
}
