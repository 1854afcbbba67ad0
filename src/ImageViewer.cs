using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Hands captured images on: to the clipboard, or to a viewer window.
/// </summary>
public static partial class ImageViewer
{
    /// <summary>
    /// The program's own folder for the image files it hands on; emptied when the program exits.
    /// </summary>
    public static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "Program");

    /// <summary>
    /// Puts the image on the clipboard; with withFile it also goes there as a PNG file, for
    /// pasting into a folder or a chat.
    /// </summary>
    public static void CopyImage(Image image, bool withFile)
    {
        DataObject data = new DataObject();
        // The clipboard gets its own Bitmap copy, so the caller may dispose or change the passed
        // image afterwards.
        data.SetData(DataFormats.Bitmap, true, new Bitmap(image));
        if (withFile)
        {
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(TempFolder);
            string path = Path.Combine(TempFolder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".png");
            image.Save(path, ImageFormat.Png);
            StringCollection files = new StringCollection();
            files.Add(path);
            data.SetFileDropList(files);
        }
        // True keeps the data on the clipboard after the program exits.
        Clipboard.SetDataObject(data, true);
    }

    /// <summary>
    /// Opens the image in a viewer window; with copy the window gets its own copy of it.
    /// </summary>
    public static void ShowImage(Image image, bool copy)
    {
        // Without copy the window holds the caller's own image object, so the caller should not
        // dispose it while the window is open.
        ImageViewForm viewer = new ImageViewForm(copy ? new Bitmap(image) : image);
        viewer.Show();
    }
}
