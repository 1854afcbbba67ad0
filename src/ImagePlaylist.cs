using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The main window's picture list: every capture recognised is added, one is shown at a time and
/// the list is stepped through with Previous and Next.
/// </summary>
public sealed class ImagePlaylist : PictureBox
{
    /// <summary>
    /// The list holds references only; removing or clearing never disposes an image.
    /// </summary>
    private readonly List<Image> images = new List<Image>();

    /// <summary>
    /// -1 only while the list is empty; otherwise it always indexes a picture in the list.
    /// </summary>
    private int index = -1;

    public ImagePlaylist()
    {
        this.SizeMode = PictureBoxSizeMode.Zoom;
    }

    /// <summary>
    /// The picture shown, or null when the list is empty.
    /// </summary>
    public Image CurrentImage
    {
        get
        {
            if (this.index < 0 || this.index >= this.images.Count)
            {
                return null;
            }
            return this.images[this.index];
        }
    }

    public Image SelectedItem
    {
        get { return this.CurrentImage; }
    }

    /// <summary>
    /// Adds a picture at the end of the list and shows it.
    /// </summary>
    public void AddImage(Image image)
    {
        this.images.Add(image);
        this.index = this.images.Count - 1;
        // Adding always jumps to the new picture, whatever was shown before.
        this.Image = this.CurrentImage;
    }

    public void Previous()
    {
        // At either end Previous and Next do nothing; the list does not wrap.
        if (this.index > 0)
        {
            this.index--;
            this.Image = this.CurrentImage;
        }
    }

    public void Next()
    {
        if (this.index < this.images.Count - 1)
        {
            this.index++;
            this.Image = this.CurrentImage;
        }
    }

    /// <summary>
    /// Removes the picture shown; the one before it is shown next.
    /// </summary>
    public void ClearImage()
    {
        if (this.CurrentImage == null)
        {
            return;
        }
        this.images.RemoveAt(this.index);
        // The index stays put, so the picture after the removed one is shown; it steps back only
        // when the last picture was removed, reaching -1 when the list empties.
        if (this.index >= this.images.Count)
        {
            this.index = this.images.Count - 1;
        }
        this.Image = this.CurrentImage;
    }

    public void Clear()
    {
        this.images.Clear();
        this.index = -1;
        this.Image = null;
    }
}
