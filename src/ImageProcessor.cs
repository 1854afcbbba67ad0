/*
 * Produces a background-cleaned copy of a bitmap through a native routine. The source pixels are
 * copied into unmanaged memory, a new bitmap is locked for writing, and the native call writes its
 * output into that bitmap's buffer. The scan0 and stride fields are set during each call and read
 * only within it.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

internal sealed class ImageProcessor
{
    [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, EntryPoint = "IM_PureBackGround", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    private static extern unsafe int PureBackground(byte* source, byte* destination, int width, int height, int stride, int option1, int option2, int option3, int option4, int option5, int option6);

    [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
    public static extern unsafe void RtlMoveMemory(void* destination, void* source, int length);

    public ImageProcessor()
    {
    }

    public unsafe System.Drawing.Bitmap RemoveBackground(System.Drawing.Bitmap source)
    {
        int width = source.Width;
        int height = source.Height;
        BitmapData bitmapData = source.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadWrite, source.PixelFormat);
        this.scan0 = (byte*)(void*)bitmapData.Scan0;
        this.stride = bitmapData.Stride;
        // The copy holds height times stride bytes, which covers every row including its padding.
        // It lets the source be unlocked before the native call runs, and it is freed after the
        // call returns.
        byte* ptr = (byte*)(void*)Marshal.AllocHGlobal(height * this.stride);
        ImageProcessor.RtlMoveMemory((void*)ptr, (void*)this.scan0, height * this.stride);
        source.UnlockBits(bitmapData);
        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(source.Width, source.Height);
        BitmapData bitmapData2 = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);
        byte* ptr2 = (byte*)(void*)bitmapData2.Scan0;
        // The source copy, the destination buffer, the dimensions and the source stride go to the
        // native routine together with six fixed option values. Its integer result is discarded.
        ImageProcessor.PureBackground(ptr, ptr2, width, height, this.stride, 8, 25, 0, 0, 0, 1);
        bitmap.UnlockBits(bitmapData2);
        Marshal.FreeHGlobal((IntPtr)ptr);
        return bitmap;
    }

    private System.Drawing.Bitmap sourceBitmap;

    private unsafe byte* scan0;

    private int stride;
}
