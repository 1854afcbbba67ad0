using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using WinHtmlEditor;

/// <summary>
/// 字体属性类型转换器
/// </summary>
public sealed class HtmlFontPropertyConverter : ExpandableObjectConverter
{
    /// <summary>
    /// Lets the property grid rebuild the value through CreateInstance when one sub-property is
    /// edited.
    /// </summary>
    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
    {
        // Each key must name a property in propertyValues; a null value for any non-string entry
        // makes its cast throw.
        string name = (string)propertyValues[StringTable.Get(1503860831)];
        HtmlFontSize size = (HtmlFontSize)propertyValues[StringTable.Get(1503860906)];
        bool bold = (bool)propertyValues[StringTable.Get(1503866068)];
        bool italic = (bool)propertyValues[StringTable.Get(1503866055)];
        bool underline = (bool)propertyValues[StringTable.Get(1503866103)];
        bool strikeout = (bool)propertyValues[StringTable.Get(1503860901)];
        bool subscript = (bool)propertyValues[StringTable.Get(1503866358)];
        bool superscript = (bool)propertyValues[StringTable.Get(1503866340)];
        return new HtmlFontProperty(name, size, bold, italic, underline, strikeout, subscript, superscript);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // InstanceDescriptor lets the designer write the value out as a constructor call.
        if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        // Values of other types fall through to the base converter.
        if (value is HtmlFontProperty)
        {
            HtmlFontProperty font = (HtmlFontProperty)value;
            if (destinationType == typeof(string))
                return font.ToString();

            if (destinationType == typeof(InstanceDescriptor))
            {
                // Order and types must match an eight-parameter HtmlFontProperty constructor
                // exactly; otherwise GetConstructor returns null.
                object[] values = new object[8];
                Type[] types = new Type[8];
                values[0] = font.Name;
                types[0] = typeof(string);
                values[1] = font.Size;
                types[1] = typeof(HtmlFontSize);
                values[2] = font.Bold;
                types[2] = typeof(bool);
                values[3] = font.Italic;
                types[3] = typeof(bool);
                values[4] = font.Underline;
                types[4] = typeof(bool);
                values[5] = font.Strikeout;
                types[5] = typeof(bool);
                values[6] = font.Subscript;
                types[6] = typeof(bool);
                values[7] = font.Superscript;
                types[7] = typeof(bool);
                ConstructorInfo constructor = typeof(HtmlFontProperty).GetConstructor(types);
                return new InstanceDescriptor(constructor, values);
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
            return true;
        return base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (!(value is string))
            return base.ConvertFrom(context, culture, value);

        string text = (string)value;
        // The name stays empty unless parsing succeeds, so both failure paths end in the same
        // state.
        HtmlFontProperty font = new HtmlFontProperty(string.Empty);
        try
        {
            string fontName = string.Empty;
            string fontSize = string.Empty;
            // ExplicitCapture means only named groups capture.
            Regex regex = new Regex(StringTable.Get(1503860917), RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
            Match match = regex.Match(text);
            if (match.Success)
            {
                // Result expands group references in the given pattern against this match.
                fontName = match.Result(StringTable.Get(1503860965));
                fontSize = match.Result(StringTable.Get(1503860979));
                TextInfo textInfo = Thread.CurrentThread.CurrentCulture.TextInfo;
                // Title-casing follows the current thread's culture.
                font.Name = textInfo.ToTitleCase(fontName);
                // A match with no size part uses a default size name.
                if (fontSize == string.Empty)
                    fontSize = StringTable.Get(1503860929);
                // Case-insensitive; an unknown size name throws and is caught below.
                font.Size = (HtmlFontSize)Enum.Parse(typeof(HtmlFontSize), fontSize, true);
            }
        }
        catch (Exception)
        {
            // Any parse failure leaves the name empty, the same as no match.
            font.Name = string.Empty;
        }

        if (HtmlFontProperty.IsNull(font))
        {
            // The message lists every HtmlFontSize name as the accepted sizes.
            string message = string.Format(StringTable.Get(1503860957), text, string.Join(StringTable.Get(1503861110), Enum.GetNames(typeof(HtmlFontSize))));
            throw new ArgumentException(message);
        }
        return font;
    }
}

/// <summary>
/// 位图效果扩展
/// </summary>
public static class BitmapExtensions
{
    /// <summary>
    /// Running-sum box blur along each row: each output is the average of pixels from x - halfRange
    /// to x + halfRange.
    /// </summary>
    private static void BlurHorizontal(LockedBitmap bitmap, int range)
    {
        int width = bitmap.Width;
        int height = bitmap.Height;
        int halfRange = range / 2;
        PackedColor[] line = new PackedColor[width];

        for (int y = 0; y < height; y++)
        {
            int hits = 0;
            int red = 0;
            int green = 0;
            int blue = 0;
            int alpha = 0;

            // x starts at -halfRange so the window is primed before the first output at x = 0.
            for (int x = -halfRange; x < width; x++)
            {
                // The pixel that has just left the window.
                int oldX = x - halfRange - 1;
                if (oldX >= 0)
                {
                    PackedColor color = bitmap.GetPixel(oldX, y);
                    if (color.Value != 0)
                    {
                        red -= color.Red;
                        green -= color.Green;
                        blue -= color.Blue;
                        alpha -= color.Alpha;
                    }
                    // hits counts only pixels inside the image, so edge averages use fewer pixels;
                    // with range 5, x = 0 averages columns 0 to 2, three pixels.
                    hits--;
                }

                int newX = x + halfRange;
                if (newX < width)
                {
                    PackedColor color = bitmap.GetPixel(newX, y);
                    if (color.Value != 0)
                    {
                        red += color.Red;
                        green += color.Green;
                        blue += color.Blue;
                        alpha += color.Alpha;
                    }
                    hits++;
                }

                if (x >= 0)
                    line[x] = new PackedColor((byte)(blue / hits), (byte)(green / hits), (byte)(red / hits), (byte)(alpha / hits));
            }

            // Results are buffered and written afterwards because the running sums must keep
            // reading unblurred pixels from this row.
            for (int x = 0; x < width; x++)
                bitmap.SetPixel(x, y, line[x]);
        }
    }

    /// <summary>
    /// Same running-sum blur as BlurHorizontal, down each column.
    /// </summary>
    private static void BlurVertical(LockedBitmap bitmap, int range)
    {
        int width = bitmap.Width;
        int height = bitmap.Height;
        int halfRange = range / 2;
        PackedColor[] column = new PackedColor[height];

        for (int x = 0; x < width; x++)
        {
            int hits = 0;
            int red = 0;
            int green = 0;
            int blue = 0;
            int alpha = 0;

            for (int y = -halfRange; y < height; y++)
            {
                int oldY = y - halfRange - 1;
                if (oldY >= 0)
                {
                    PackedColor color = bitmap.GetPixel(x, oldY);
                    if (color.Value != 0)
                    {
                        red -= color.Red;
                        green -= color.Green;
                        blue -= color.Blue;
                        alpha -= color.Alpha;
                    }
                    hits--;
                }

                int newY = y + halfRange;
                if (newY < height)
                {
                    PackedColor color = bitmap.GetPixel(x, newY);
                    if (color.Value != 0)
                    {
                        red += color.Red;
                        green += color.Green;
                        blue += color.Blue;
                        alpha += color.Alpha;
                    }
                    hits++;
                }

                if (y >= 0)
                    column[y] = new PackedColor((byte)(blue / hits), (byte)(green / hits), (byte)(red / hits), (byte)(alpha / hits));
            }

            // Written after the column is finished, for the same reason as the row pass.
            for (int y = 0; y < height; y++)
                bitmap.SetPixel(x, y, column[y]);
        }
    }

    /// <summary>
    /// 模糊处理
    /// </summary>
    public static void Blur(this Bitmap bitmap, int range)
    {
        // A range of 0 or 1 leaves the bitmap unchanged.
        if (range > 1)
        {
            // halfRange is range / 2 either way, so 4 and 5 both give a five-pixel window.
            if (GeometryHelper2.IsEven(range))
                range++;

            using (LockedBitmap locked = new LockedBitmap(bitmap, true, ImageLockMode.ReadWrite))
            {
                // Two rounds of horizontal and vertical box blur give a smoother falloff than a
                // single box.
                BlurHorizontal(locked, range);
                BlurVertical(locked, range);
                BlurHorizontal(locked, range);
                BlurVertical(locked, range);
            }
        }
    }

    /// <summary>
    /// 着色处理
    /// </summary>
    public static void Tint(this Bitmap bitmap, Color color)
    {
        Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
        using (LockedBitmap locked = new LockedBitmap(bitmap, true, ImageLockMode.ReadWrite))
        {
            for (int y = rect.Y; y < rect.Height; y++)
            {
                for (int x = rect.X; x < rect.Width; x++)
                {
                    PackedColor pixel = locked.GetPixel(x, y);
                    // Each channel is capped at the tint colour's channel, so pixels only get
                    // darker.
                    pixel.Red = Math.Min(pixel.Red, color.R);
                    pixel.Green = Math.Min(pixel.Green, color.G);
                    pixel.Blue = Math.Min(pixel.Blue, color.B);
                    // Alpha is set to 80 for every pixel, whatever it was before.
                    pixel.Alpha = 80;
                    locked.SetPixel(x, y, pixel);
                }
            }
        }
    }

    /// <summary>
    /// 马赛克处理
    /// </summary>
    public static void Pixelate(this Bitmap bitmap, int pixelSize)
    {
        // Sizes of 0 or 1 leave the bitmap unchanged.
        if (pixelSize > 1)
        {
            using (LockedBitmap locked = new LockedBitmap(bitmap, true, ImageLockMode.ReadWrite))
            {
                for (int y = 0; y < locked.Height; y += pixelSize)
                {
                    for (int x = 0; x < locked.Width; x += pixelSize)
                    {
                        // Blocks at the right and bottom edges are clipped; width 10 with size 4
                        // leaves a last block of columns 8 and 9.
                        int xLimit = Math.Min(x + pixelSize, locked.Width);
                        int yLimit = Math.Min(y + pixelSize, locked.Height);
                        // count is the clipped block's real pixel count, so edge averages are not
                        // diluted.
                        int count = (xLimit - x) * (yLimit - y);
                        int red = 0;
                        int green = 0;
                        int blue = 0;
                        int alpha = 0;

                        for (int yy = y; yy < yLimit; yy++)
                        {
                            for (int xx = x; xx < xLimit; xx++)
                            {
                                PackedColor color = locked.GetPixel(xx, yy);
                                red += color.Red;
                                green += color.Green;
                                blue += color.Blue;
                                alpha += color.Alpha;
                            }
                        }

                        PackedColor average = new PackedColor((byte)(blue / count), (byte)(green / count), (byte)(red / count), (byte)(alpha / count));

                        for (int yy = y; yy < yLimit; yy++)
                        {
                            for (int xx = x; xx < xLimit; xx++)
                                locked.SetPixel(xx, yy, average);
                        }
                    }
                }
            }
        }
    }
}

/// <summary>
/// 四角选区调整工具
/// </summary>
internal sealed class QuadSelectionTool : ShapeTool
{
    private QuadShape _shape;
    private int _clickCount = 0;

    public QuadSelectionTool()
    {
    }

    public override void OnMouseDown(AnnotationForm form, MouseEventArgs e)
    {
        // With any other cursor, a left press starts a rectangle selection through Tools[3].
        if (form.Cursor != CursorSet.CursorTwo)
        {
            if (e.Button == MouseButtons.Left)
            {
                OverlayState.SetClientArea(form.GetSelectionBounds());
                form.SetShapeKind(ShapeKind.Rectangle);
                form.Tools[3].OnMouseDown(form, e);
            }
            return;
        }

        if (form.CheckState(1))
            return;

        // Keeps the previous shape when the renderer returns null.
        if (OverlayState.GetRenderer() != null)
            _shape = OverlayState.GetRenderer();

        _clickCount++;
        // Every corner whose hit region contains the point moves to it, so overlapping regions
        // move more than one corner.
        for (int i = 0; i < 4; i++)
        {
            if (OverlayState.Regions[i].Contains(e.Location))
                _shape.corners[i] = e.Location;
        }
        _shape.Selected = true;
        _shape.UpdateHandles();
        form.Refresh();
    }

    protected void EndSelection(AnnotationForm form, ReportBase shape)
    {
        // Other shapes are unselected first, so only the added shape ends up selected.
        form.Shapes.UnselectAll();
        form.Shapes.Add(shape);
        form.Capture = false;
        shape.Selected = true;
        form.Refresh();
    }

    public override void OnMouseMove(AnnotationForm form, MouseEventArgs e)
    {
        UpdateCursor(form, e);
        if (e.Button != MouseButtons.Left)
            return;

        // Dragging before any shape exists only switches the shape kind to Quad.
        if (_shape == null)
        {
            form.SetShapeKind(ShapeKind.Quad);
            return;
        }

        _shape.Moving = true;
        // Handles are dragged only while _clickCount is still 0.
        if (_clickCount == 0)
        {
            using (new RegionScope(form, _shape.GetPaddedBounds))
            {
                _shape.MoveHandle(e.Location, 5, form.IsActionActive(ActionKind.KeepRatio));
            }
        }
    }

    public override void OnDoubleClick(AnnotationForm form, MouseEventArgs e)
    {
        // Any double click makes _clickCount nonzero, after which OnMouseMove no longer moves a
        // handle.
        _clickCount++;
        if (_shape == null)
            return;

        using (new RegionScope(form, _shape.GetPaddedBounds))
        {
            form.ExecuteCommand(new SourceVisitor(_shape));
        }
    }
}
