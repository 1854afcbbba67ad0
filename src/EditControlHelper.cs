/*
 * Sends one Windows message to a control's native window, passing a filled layout struct by
 * reference, to apply a style value taken from the top argument. Any exception is swallowed and
 * the message result is discarded.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class EditControlHelper
{
    [DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wparam, ref NativeTextInfo lparam);

    public EditControlHelper()
    {
    }

    public static void ApplyEditStyle(Control ctrl, int top)
    {
        NativeTextInfo lparam = default(NativeTextInfo);
        // Size carries the struct's own marshalled byte size so the receiver can tell which layout
        // it got; because it is computed at runtime, adding or removing fields changes it.
        lparam.Size = Marshal.SizeOf(lparam);
        lparam.Extra4 = 4;
        lparam.Value = top;
        lparam.Mask = 256u;
        try
        {
            // Reading Handle creates the native window if it does not exist yet, so the message
            // can be sent before the control is shown.
            HandleRef hWnd = new HandleRef(ctrl, ctrl.Handle);
            int msg = 1095;
            IntPtr intPtr = SendMessage(hWnd, msg, 0, ref lparam);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Field order, field types and the inline 32-int Buffer fix the native byte layout; reordering
    /// or resizing any field shifts the offsets the receiver reads.
    /// </summary>
    private struct NativeTextInfo
    {
        public int Size;

        public uint Mask;

        public short Reserved1;

        public short Reserved2;

        public int Bounds1;

        public int Bounds2;

        public int Bounds3;

        public short Reserved3;

        public short Reserved4;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] Buffer;

        public int Extra1;

        public int Extra2;

        public int Value;

        public short Extra3;

        public byte Extra4;

        public byte Extra5;

        public short Extra6;

        public short Extra7;

        public short Extra8;

        public short Extra9;

        public short Extra10;

        public short Extra11;

        public short Extra12;

        public short Extra13;
    }
}
