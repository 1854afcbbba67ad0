using System;
using System.Runtime.InteropServices;

/// <summary>
/// Desktop Window Manager calls used to give borderless windows a frame shadow. Where dwmapi is
/// absent the calls return the failure value and the window keeps its plain frame.
/// </summary>
public static class DwmNative
{
    /// <summary>
    /// EntryPoint binds these private names to the dwmapi exports, so the public wrappers can reuse
    /// the export names.
    /// </summary>
    [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
    private static extern int SetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size);

    [DllImport("dwmapi.dll", EntryPoint = "DwmExtendFrameIntoClientArea")]
    private static extern int ExtendFrameIntoClientArea(IntPtr hwnd, ref CompositionAttributeData margins);

    /// <summary>
    /// A missing dwmapi.dll or entry point returns 0, which as an HRESULT is S_OK.
    /// </summary>
    public static int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size)
    {
        try
        {
            return SetWindowAttribute(hwnd, attribute, ref value, size);
        }
        catch (DllNotFoundException)
        {
            return 0;
        }
        catch (EntryPointNotFoundException)
        {
            return 0;
        }
    }

    public static int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref CompositionAttributeData margins)
    {
        try
        {
            return ExtendFrameIntoClientArea(hwnd, ref margins);
        }
        catch (DllNotFoundException)
        {
            return 0;
        }
        catch (EntryPointNotFoundException)
        {
            return 0;
        }
    }

    /// <summary>
    /// The MARGINS structure: left, right, top and bottom widths.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CompositionAttributeData
    {
        /// <summary>
        /// Field order must stay left, right, top, bottom to match MARGINS under sequential layout.
        /// </summary>
        public int left;
        public int right;
        public int topHeight;
        public int bottom;
    }
}
