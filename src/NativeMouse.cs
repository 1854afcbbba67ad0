using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal static class NativeMouse
{
	[DllImport("user32.dll", EntryPoint = "SendMessage")]
	public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

	public static void RightClickAt(this Control control, System.Drawing.Point point)
	{
		System.Drawing.Point point2 = new System.Drawing.Point();
		point2.X = control.PointToScreen(point).X - 1;
		point2.Y = control.PointToScreen(point).Y - 1;
		point2 = control.Parent.PointToClient(point2);
		// Message 516 is a right-button press. lParam puts Y in the high word and X in the low
		// word, so (10,20) packs to 1310730.
		NativeMouse.SendMessage(control.Parent.Handle, 516, new IntPtr(2), new IntPtr(point2.Y * 65536 + point2.X));
	}
}
