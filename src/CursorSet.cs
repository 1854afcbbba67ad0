using System.Windows.Forms;

/// <summary>
/// Cursors of the capture and annotation tools, by role: the resize cursors match the handle they
/// sit on, Two is the drawing cross, Four the move cursor and Nine the link hand.
/// </summary>
public static class CursorSet
{
    /// <summary>
    /// The fields are not readonly, so assigning a new cursor to a role changes it for every tool
    /// that reads the field.
    /// </summary>
    public static Cursor CursorOne = Cursors.Default;

    public static Cursor CursorTwo = Cursors.Cross;

    public static Cursor CursorThree = Cursors.SizeWE;

    public static Cursor CursorFour = Cursors.SizeAll;

    public static Cursor CursorFive = Cursors.SizeNESW;

    public static Cursor CursorSix = Cursors.SizeNS;

    public static Cursor CursorSeven = Cursors.SizeNWSE;

    public static Cursor CursorNine = Cursors.Hand;
}
