using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// 管理员权限下的文件拖入：lets WM_DROPFILES through the message filter of an elevated process
/// and raises ElevatedDragDrop with the window and the dropped paths.
/// </summary>
public sealed class ElevatedDragDropManager : IMessageFilter
{
    private const uint WM_DROPFILES = 0x0233;
    private const uint WM_COPYDATA = 0x004A;
    private const uint WM_COPYGLOBALDATA = 0x0049;
    private const uint MSGFLT_ALLOW = 1;

    [DllImport("user32", EntryPoint = "ChangeWindowMessageFilterEx", SetLastError = true)]
    private static extern bool ChangeWindowMessageFilterEx(IntPtr hWnd, uint message, uint action, IntPtr changeFilterStruct);

    [DllImport("shell32", EntryPoint = "DragAcceptFiles")]
    private static extern void DragAcceptFiles(IntPtr hWnd, bool accept);

    [DllImport("shell32", EntryPoint = "DragQueryFileW", CharSet = CharSet.Unicode)]
    private static extern uint DragQueryFile(IntPtr hDrop, uint index, StringBuilder file, uint size);

    [DllImport("shell32", EntryPoint = "DragFinish")]
    private static extern void DragFinish(IntPtr hDrop);

    /// <summary>
    /// The single instance registers its filter once, when first created, and keeps it for the
    /// application's life.
    /// </summary>
    public static readonly ElevatedDragDropManager Instance = new ElevatedDragDropManager();

    public event EventHandler<ElevatedDragDropArgs> ElevatedDragDrop;

    private ElevatedDragDropManager()
    {
        Application.AddMessageFilter(this);
    }

    /// <summary>
    /// 允许窗口接收拖入的文件
    /// </summary>
    public void EnableDragDrop(IntPtr hWnd)
    {
        // A missing DLL or entry point is swallowed, so the call does nothing. If the first call
        // throws, DragAcceptFiles is never reached.
        try
        {
            ChangeWindowMessageFilterEx(hWnd, WM_DROPFILES, MSGFLT_ALLOW, IntPtr.Zero);
            ChangeWindowMessageFilterEx(hWnd, WM_COPYDATA, MSGFLT_ALLOW, IntPtr.Zero);
            ChangeWindowMessageFilterEx(hWnd, WM_COPYGLOBALDATA, MSGFLT_ALLOW, IntPtr.Zero);
            DragAcceptFiles(hWnd, true);
        }
        catch (DllNotFoundException) { }
        catch (EntryPointNotFoundException) { }
    }

    public bool PreFilterMessage(ref Message m)
    {
        if (m.Msg != WM_DROPFILES) return false;
        ElevatedDragDropArgs args = new ElevatedDragDropArgs();
        args.HWnd = m.HWnd;
        // Index 0xFFFFFFFF asks for the number of dropped files.
        uint count = DragQueryFile(m.WParam, 0xFFFFFFFF, null, 0);
        for (uint i = 0; i < count; i++)
        {
            // The length query excludes the terminating null, hence the +1.
            StringBuilder file = new StringBuilder((int)DragQueryFile(m.WParam, i, null, 0) + 1);
            DragQueryFile(m.WParam, i, file, (uint)file.Capacity);
            args.Items.Add(file.ToString());
        }
        // This releases the drop handle, so handlers receive only the copied paths and never
        // m.WParam.
        DragFinish(m.WParam);
        ElevatedDragDrop?.Invoke(this, args);
        // Returning true keeps WM_DROPFILES from reaching the window.
        return true;
    }

    public sealed class ElevatedDragDropArgs : EventArgs
    {
        public IntPtr HWnd;
        public List<string> Items = new List<string>();
    }
}
