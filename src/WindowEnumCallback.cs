using System;

/// <summary>
/// Callback of EnumWindows and EnumChildWindows: return true to go on.
/// </summary>
public delegate bool WindowEnumCallback(IntPtr handle, IntPtr parameter);
