/*
 * Holds the parts of an OCR result and turns a four-cornered image region into an upright bitmap.
 * A response carries a code, message and time, plus one page result; the page holds the rotated
 * image's size and angle, the full text and a list of lines, each with its text, scores and
 * per-character centers and polygons. GeometryHelper's rectify method either crops the region when
 * its corners already form an upright rectangle, or uses AForge to warp the region to a rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;

public sealed class OcrResults
{
	public sealed class TextLineInfo
	{
		public int angle { get; set; }

		public int property { get; set; }

		public string Text { get; set; }

		public List<List<int>> char_centers { get; set; }

		public List<int> position { get; set; }

		public double score { get; set; }

		public List<double> char_score { get; set; }

		public List<List<int>> char_polygons { get; set; }
	}

	public sealed class OcrPageResult
	{
		public int rotated_image_height { get; set; }

		public int image_angle { get; set; }

		public int rotated_image_width { get; set; }

		public List<string> property_map { get; set; }

		public List<OcrResults.TextLineInfo> lines { get; set; }

		public string whole_text { get; set; }
	}

	public sealed class OcrResponse
	{
		public int Code { get; set; }

		public OcrResults.OcrPageResult result { get; set; }

		public int cost_time { get; set; }

		public string message { get; set; }
	}
}


public sealed class GeometryHelper
{
	/// <summary>
	/// Copies section into a new bitmap of its size at the origin. Nearest-neighbour sampling with
	/// half pixel offset copies pixels 1:1 without blending, and the transparent clear leaves any
	/// part of section outside the image transparent. The caller owns and must dispose the returned
	/// bitmap.
	/// </summary>
	public static Bitmap CropImage(Image image, Rectangle section)
	{
		Rectangle destRect = new Rectangle(0, 0, section.Width, section.Height);
		Bitmap bitmap = new Bitmap(destRect.Width, destRect.Height);
		Graphics graphics = Graphics.FromImage(bitmap);
		graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
		graphics.PixelOffsetMode = PixelOffsetMode.Half;
		graphics.Clear(Color.FromArgb(0, 0, 0, 0));
		graphics.DrawImage(image, destRect, section, GraphicsUnit.Pixel);
		graphics.Dispose();
		return bitmap;
	}

	public static int PointDistance(PointF first, PointF second)
	{
		double distance = 0.0;
		distance = Math.Sqrt((first.X - second.X) * (first.X - second.X) + (first.Y - second.Y) * (first.Y - second.Y));
		// Rounds to the nearest integer, for example (0,0) to (3,4) gives 5.
		return Convert.ToInt32(distance);
	}

	/// <summary>
	/// Expects corners in the order top-left, top-right, bottom-right, bottom-left; success is set
	/// true on both return paths.
	/// </summary>
	public static Bitmap RectifyQuadrilateral(out bool success, System.Drawing.Point[] corners, Bitmap source)
	{
		List<System.Drawing.Point> points = new List<System.Drawing.Point>();
		System.Drawing.Point topLeft = corners[0];
		System.Drawing.Point topRight = corners[1];
		System.Drawing.Point bottomRight = corners[2];
		System.Drawing.Point bottomLeft = corners[3];
		points.Add(topLeft);
		points.Add(topRight);
		points.Add(bottomRight);
		points.Add(bottomLeft);
		int minX = points.Min((System.Drawing.Point ix) => ix.X);
		int minY = points.Min((System.Drawing.Point ix) => ix.Y);
		int maxX = points.Max((System.Drawing.Point ix) => ix.X);
		int maxY = points.Max((System.Drawing.Point ix) => ix.Y);
		int width = maxX - minX;
		int height = maxY - minY;
		Bitmap result = null;
		// Matches only an upright rectangle, for example (10,20), (110,20), (110,70), (10,70)
		// gives width 100 and height 50 on every side, so a plain crop replaces the warp.
		if (width == topRight.X - topLeft.X && height == bottomLeft.Y - topLeft.Y && width == bottomRight.X - bottomLeft.X && height == bottomRight.Y - topRight.Y)
		{
			result = CropImage(source, new Rectangle(topLeft.X, topLeft.Y, topRight.X - topLeft.X, bottomLeft.Y - topLeft.Y));
			success = true;
			return result;
		}
		List<int> sideLengths = new List<int>();
		int leftSide = PointDistance(topLeft, bottomLeft);
		int rightSide = PointDistance(topRight, bottomRight);
		sideLengths.Add(leftSide);
		sideLengths.Add(rightSide);
		// The shorter of the two opposite sides sets the output size, so left 48 and right 52 give
		// height 48.
		height = sideLengths.Min((int ix) => ix);
		List<int> edgeLengths = new List<int>();
		int topSide = PointDistance(topLeft, topRight);
		int bottomSide = PointDistance(bottomLeft, bottomRight);
		edgeLengths.Add(topSide);
		edgeLengths.Add(bottomSide);
		width = edgeLengths.Min((int ix) => ix);
		List<AForge.IntPoint> list = new List<AForge.IntPoint>();
		list.Add(new AForge.IntPoint(topLeft.X, topLeft.Y));
		list.Add(new AForge.IntPoint(topRight.X, topRight.Y));
		list.Add(new AForge.IntPoint(bottomRight.X, bottomRight.Y));
		list.Add(new AForge.IntPoint(bottomLeft.X, bottomLeft.Y));
		// Maps the four corners, in this order, onto a width by height output bitmap.
		AForge.Imaging.Filters.SimpleQuadrilateralTransformation transformation = new AForge.Imaging.Filters.SimpleQuadrilateralTransformation(list, width, height);
		Bitmap transformed = transformation.Apply(source);
		success = true;
		return transformed;
	}
}
