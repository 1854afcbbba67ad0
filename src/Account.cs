using System.Collections.Generic;

/// <summary>
/// The signed-in account as the account service returns it and as iTOOL_JSON_DOWN.json stores it.
/// </summary>
public sealed class Account
{
    public string Email { get; set; }

    public string Password { get; set; }

    public string Nickname { get; set; }

    public string Vip { get; set; }

    public string MaxDevices { get; set; }

    public string Money { get; set; }

    public string MathApi { get; set; }

    public List<RecordInfo> Devices { get; set; } = new List<RecordInfo>();

    /// <summary>
    /// Counts Devices on every read, so it throws NullReferenceException if Devices has been set to
    /// null.
    /// </summary>
    public int DeviceCount
    {
        get { return Devices.Count; }
    }
}
