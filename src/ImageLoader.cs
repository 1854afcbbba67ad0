/*
 * Loads an image file on a thread-pool task and returns a Bitmap copy, so the file is released
 * once the source image is disposed; a null or empty path gives null.
 */
using System.Drawing;
using System.Threading.Tasks;

public static class ImageLoader
{
    public static async Task<Image> LoadImageAsync(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }

        return await Task.Run(() =>
        {
            using (var source = Image.FromFile(path))
            {
                return new Bitmap(source);
            }
        });
    }
}
