/*
 * Float helpers for 2D geometry on FloatPoint: linear interpolation, degree-to-radian conversion,
 * unit and polar vectors, the angle of the line between two points, and Euclidean distance. All
 * angles are in radians.
 */
using System;

public static class VectorMath
{
    public static float Lerp(float from, float to, float amount)
    {
        // amount is not clamped: Lerp(10, 20, 0.25) gives 12.5, and amount 2 extrapolates to 30.
        float result = from + (to - from) * amount;
        return result;
    }

    public static FloatPoint Lerp(FloatPoint from, FloatPoint to, float amount)
    {
        float x = Lerp(from.X(), to.X(), amount);
        float y = Lerp(from.Y(), to.Y(), amount);
        FloatPoint result = new FloatPoint(x, y);
        return result;
    }

    public static float ToRadians(float degrees)
    {
        float result = degrees * 0.01745329f;
        return result;
    }

    public static FloatPoint UnitVector(float angle)
    {
        FloatPoint result = new FloatPoint((float)Math.Cos(angle), (float)Math.Sin(angle));
        return result;
    }

    public static FloatPoint FromPolar(float angle, float length)
    {
        FloatPoint result = UnitVector(angle) * length;
        return result;
    }

    public static float AngleBetween(FloatPoint from, FloatPoint to)
    {
        // Atan2 returns a value from -π to π, measured from the positive X axis; from (0,0) to
        // (0,1) it gives π/2.
        float result = (float)Math.Atan2(to.Y() - from.Y(), to.X() - from.X());
        return result;
    }

    public static float Distance(FloatPoint from, FloatPoint to)
    {
        float result = (float)Math.Sqrt(Math.Pow(to.X() - from.X(), 2.0) + Math.Pow(to.Y() - from.Y(), 2.0));
        return result;
    }
}
