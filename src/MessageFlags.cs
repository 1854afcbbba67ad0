using System;

/// <summary>
/// The modifier bits a hotkey is registered with (RegisterHotKey's fsModifiers).
/// </summary>
[Flags]
public enum MessageFlags
{
    /// <summary>
    /// Values are separate bits, so Alt | Shift gives 5.
    /// </summary>
    None = 0,
    Alt = 1,
    Control = 2,
    Shift = 4
}
