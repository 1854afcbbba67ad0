using System;

/// <summary>
/// Modifier keys and capture actions, combined as flags.
/// </summary>
[Flags]
public enum ActionKind
{
    None = 0,
    /// <summary>
    /// Each member is a single bit, so values combine with | and are tested with &amp;.
    /// </summary>
    Shift = 1,
    Alt = 2,
    Control = 4,
    QuickMode = 8,
    Enhance = 16,
    KeepRatio = 32,
    Selected = 64,
    Select = 128,
    Proportional = 256,
    Fill = 512,
    OCR_SPECIAL_OCR = 1024
}
