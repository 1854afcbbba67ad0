/*
 * Blurs a bitmap, then clusters its pixel colors with k-means for 2, 4, 6 and 8 centers, showing
 * the original, blurred and each quantized image in OpenCV windows.
 */
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System.Drawing;

internal static class KMeansColorQuantizer
{
    public static void QuantizeAndShow(Bitmap bitmap)
    {
        var res = bitmap.ToMat();
        Cv2.ImShow("原图", res);
        Cv2.WaitKey(1);

        // The 15x15 box blur overwrites res in place, so clustering and output sizes use the
        // blurred image.
        Cv2.Blur(res, res, new OpenCvSharp.Size(15, 15));
        Cv2.ImShow("模糊", res);
        Cv2.WaitKey(1);

        var set = res.Reshape(3, res.Rows * res.Cols);
        Mat m2 = new Mat();
        set.ConvertTo(m2, MatType.CV_32FC3);

        for (int count = 2; count <= 8; count += 2)
        {
            Mat bestLabels = new Mat();
            Mat centers = new Mat();
            // Stops after 10 iterations or when centers move less than 1.0, keeping the best of 3
            // k-means++ runs.
            Cv2.Kmeans(m2, count, bestLabels, new TermCriteria(CriteriaTypes.Count | CriteriaTypes.Eps, 10, 1.0), 3, KMeansFlags.PpCenters, centers);
            Mat save = new Mat(res.Rows, res.Cols, res.Type());
            for (int y = 0; y < res.Cols * res.Rows; y++)
            {
                int tmp = bestLabels.At<int>(0, y);
                Vec3b rgbas = new Vec3b
                {
                    Item0 = (byte)centers.At<float>(tmp, 0),
                    Item1 = (byte)centers.At<float>(tmp, 1),
                    Item2 = (byte)centers.At<float>(tmp, 2)
                };
                // Maps the flat index back to a pixel: with 100 columns, y=250 lands at row 2,
                // column 50.
                save.Set(y / res.Cols, y % res.Cols, rgbas);
            }

            Cv2.ImShow($"中心数{count}", save);
            Cv2.WaitKey(1);

        }
        // Blocks until a key press, then closes every window opened above.
        Cv2.WaitKey(0);
        Cv2.DestroyAllWindows();
    }
}
