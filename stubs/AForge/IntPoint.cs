// Stand-in for AForge.IntPoint (AForge.NET is not served by any package registry here).
namespace AForge
{
    public struct IntPoint
    {
        public int X;

        public int Y;

        public IntPoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
