using System;

/// <summary>
/// Failure of an editor operation: the message names the operation and the detail the item it
/// worked on (a command name, a property).
/// </summary>
public sealed class BusinessException : Exception
{
    /// <summary>
    /// Kept apart from Message and read through Detail(). It holds whatever was passed, null
    /// included.
    /// </summary>
    private readonly string detail;

    public BusinessException(string message, string detail)
        : base(message)
    {
        this.detail = detail;
    }

    public BusinessException(string message, string detail, Exception innerException)
        : base(message, innerException)
    {
        this.detail = detail;
    }

    public string Detail()
    {
        return detail;
    }
}
