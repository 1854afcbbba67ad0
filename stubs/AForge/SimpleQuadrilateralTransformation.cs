// Stand-in for AForge.Imaging.Filters.SimpleQuadrilateralTransformation (AForge.NET is not served
// by any package registry here). Hands the warp on to OpenCvSharp: the four source corners, in the
// order top-left, top-right, bottom-right, bottom-left, go to the corners of a new image of the
// given size.
using System.Collections.Generic;
using System.Drawing;
using OpenCvSharp;
using OpenCvSharp.Extensions;

namespace AForge.Imaging.Filters
{
    public class SimpleQuadrilateralTransformation
    {
        private readonly List<IntPoint> sourceQuadrilateral;

        private readonly int newWidth;

        private readonly int newHeight;

        public SimpleQuadrilateralTransformation(List<IntPoint> sourceQuadrilateral, int newWidth, int newHeight)
        {
            this.sourceQuadrilateral = sourceQuadrilateral;
            this.newWidth = newWidth;
            this.newHeight = newHeight;
        }

        public Bitmap Apply(Bitmap image)
        {
            Point2f[] source = new Point2f[4];
            for (int i = 0; i < 4; i++)
            {
                source[i] = new Point2f(sourceQuadrilateral[i].X, sourceQuadrilateral[i].Y);
            }
            Point2f[] target = new Point2f[]
            {
                new Point2f(0, 0),
                new Point2f(newWidth, 0),
                new Point2f(newWidth, newHeight),
                new Point2f(0, newHeight)
            };
            using (Mat sourceMat = image.ToMat())
            using (Mat transform = Cv2.GetPerspectiveTransform(source, target))
            using (Mat result = new Mat())
            {
                Cv2.WarpPerspective(sourceMat, result, transform, new OpenCvSharp.Size(newWidth, newHeight));
                return result.ToBitmap();
            }
        }
    }
}
