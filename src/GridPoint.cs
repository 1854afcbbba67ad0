/*
 * Stores an integer pair that is read-only from outside and computes the bounding corners of a
 * list of points. MinCorner and MaxCorner start from a copy of the first item and take the minimum
 * or maximum of each axis on its own, so the result need not be one of the inputs. For example,
 * (3,1) and (1,4) give (1,1) and (3,4). Both return null for an empty list.
 */
using System.Collections.Generic;

/// <summary>
/// 整数坐标点
/// </summary>
internal sealed class GridPoint
{
    private int x;

    private int y;

    public GridPoint(int x, int y)
    {
        SetFirst(x);
        SetSecond(y);
    }

    public int GetFirst()
    {
        return x;
    }

    private void SetFirst(int value)
    {
        x = value;
    }

    public int GetSecond()
    {
        return y;
    }

    private void SetSecond(int value)
    {
        y = value;
    }

    /// <returns></returns>
    public override string ToString()
    {
        // Joins the two coordinates with a separator string from StringTable.
        var pt = GetFirst() + StringTable.ays(1503835125) + GetSecond();
        return pt;
    }

    /// <summary>
    /// 获得最小点
    /// </summary>
    public static GridPoint MinCorner(List<GridPoint> list)
    {
        GridPoint ret;
        if (list.Count > 0)
        {
            // Copies list[0] rather than returning it, so the setters below never change a point
            // in the input list.
            ret = new GridPoint(list[0].GetFirst(), list[0].GetSecond());
            foreach (var item in list)
            {
                if (item.GetFirst() <= ret.GetFirst())
                {
                    ret.SetFirst(item.GetFirst());
                }

                if (item.GetSecond() <= ret.GetSecond())
                {
                    ret.SetSecond(item.GetSecond());
                }
            }
        }
        else
        {
            ret = null;
        }

        return ret;
    }

    /// <summary>
    /// 获得最大点
    /// </summary>
    public static GridPoint MaxCorner(List<GridPoint> list)
    {
        GridPoint ret;
        if (list.Count > 0)
        {
            ret = new GridPoint(list[0].GetFirst(), list[0].GetSecond());
            foreach (var item in list)
            {
                if (item.GetFirst() >= ret.GetFirst())
                {
                    ret.SetFirst(item.GetFirst());
                }

                if (item.GetSecond() >= ret.GetSecond())
                {
                    ret.SetSecond(item.GetSecond());
                }
            }
        }
        else
        {
            ret = null;
        }

        return ret;
    }
}
