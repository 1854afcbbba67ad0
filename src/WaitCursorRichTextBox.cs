/*
 * A RichTextBox that intercepts the cursor-setting window message. Unless its cursor is the wait
 * cursor, default processing runs and the message is marked handled, so base RichTextBox cursor
 * handling is skipped.
 */
using System;
using System.Windows.Forms;

internal sealed class WaitCursorRichTextBox : RichTextBox
{
    public WaitCursorRichTextBox()
    {

    }

    protected override void WndProc(ref Message message)
    {
        // 32 is the Windows WM_SETCURSOR message.
        bool isSetCursor = message.Msg == 32;
        if (isSetCursor)
        {
            base.DefWndProc(ref message);
            bool notWaiting = !base.Cursor.Equals(Cursors.WaitCursor);
            if (notWaiting)
            {
                // A nonzero result tells Windows the cursor has been set, ending further cursor
                // handling for this message.
                message.Result = (System.IntPtr)1;
            }

            else
            {
                // With the wait cursor set, the message also passes through base RichTextBox
                // handling after the default procedure has run.
                base.WndProc(ref message);
            }

        }

        else
        {
            base.WndProc(ref message);
        }

    }
}
