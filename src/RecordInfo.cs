/*
 * A record with an id, a name and a bind time, each held as a string with plain accessors.
 */
using System.Diagnostics;

public sealed class RecordInfo
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string id;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string bindTime;

    public string Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    /// <summary>
    /// The bind time is kept as text; no date format is parsed or enforced.
    /// </summary>
    public string BindTime
    {
        get
        {
            return bindTime;
        }
        set
        {
            bindTime = value;
        }
    }
}
