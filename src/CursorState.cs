/*
 * Holds one process-wide cursor in a static field, starting as NoMoveHoriz, that any code can read
 * or replace.
 */
using System.Windows.Forms;

/// <summary>
/// 暂存窗体变量传递
/// </summary>
public sealed class CursorState
{
    public CursorState()
    {
    }

    private static Cursor cursor = Cursors.NoMoveHoriz;

    public static Cursor GetCursor()
    {
        return cursor;
    }

    public static void SetCursor(Cursor value)
    {
        cursor = value;
    }
}
