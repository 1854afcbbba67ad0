using System;
using System.Drawing;

/// <summary>
/// 2D 向量
/// </summary>
public struct FloatPoint
{
    private float _x;
    private float _y;

    /// <summary>
    /// Zero is readonly, so calling X(value) or Y(value) on it changes a copy and Zero stays (0,
    /// 0). The same applies to any copy of this struct.
    /// </summary>
    public static readonly FloatPoint Zero = new FloatPoint();

    public FloatPoint(float x, float y)
    {
        _x = x;
        _y = y;
    }

    /// <summary> 取得 X </summary>
    public float X() => this._x;

    /// <summary> 设置 X </summary>
    public void X(float value) => this._x = value;

    /// <summary> 取得 Y </summary>
    public float Y() => this._y;

    /// <summary> 设置 Y </summary>
    public void Y(float value) => this._y = value;

    /// <summary>
    /// Exact comparison: a point holding NaN never equals itself, either here or through ==.
    /// </summary>
    public override bool Equals(object obj)
    {
        bool result;
        if (obj is FloatPoint)
        {
            FloatPoint vec = (FloatPoint) obj;
            // Floats are compared exactly here, so 0.1f + 0.2f may not equal 0.3f.
            result = vec._x == this._x && vec._y == this._y;
        }
        else
        {
            result = false;
        }

        return result;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        return String.Format(StringTable.ays(1503809765), this._x, this._y);
    }

    public static bool operator ==(FloatPoint vec1, FloatPoint vec2)
    {
        // Same exact comparison as Equals.
        return vec1._x == vec2._x && vec1._y == vec2._y;
    }

    public static bool operator !=(FloatPoint vec1, FloatPoint vec2)
    {
        return !(vec1 == vec2);
    }

    public static FloatPoint operator +(FloatPoint vec1, FloatPoint vec2)
    {
        return new FloatPoint(vec1._x + vec2._x, vec1._y + vec2._y);
    }

    public static FloatPoint operator -(FloatPoint vec1, FloatPoint vec2)
    {
        return new FloatPoint(vec1._x - vec2._x, vec1._y - vec2._y);
    }

    /// <summary>
    /// Only vector * scalar is defined. scalar * vector does not compile.
    /// </summary>
    public static FloatPoint operator *(FloatPoint vec, float value)
    {
        return new FloatPoint(value * vec._x, value * vec._y);
    }

    public static FloatPoint operator /(FloatPoint vec, float value)
    {
        // Dividing by 0 gives infinity or NaN and does not throw.
        return new FloatPoint(vec._x / value, vec._y / value);
    }

    public static FloatPoint operator -(FloatPoint vec)
    {
        return new FloatPoint(-vec._x, -vec._y);
    }

    /// <summary>
    /// Explicit because rounding drops the fraction. NaN or values beyond the int range give an
    /// unspecified result in this unchecked cast.
    /// </summary>
    public static explicit operator Point(FloatPoint vector)
    {
        // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
        return new Point((int) Math.Round(vector._x), (int) Math.Round(vector._y));
    }

    /// <summary>
    /// Implicit because every Point converts, with the precision limit above.
    /// </summary>
    public static implicit operator FloatPoint(Point vector)
    {
        // An int above 2^24 may lose precision in float; for example, 16777217 becomes 16777216.
        return new FloatPoint(vector.X, vector.Y);
    }
}
