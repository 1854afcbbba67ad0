/*
 * Supplies design-time conversion for HtmlFontProperty. A property grid can expand it into eight
 * sub-values and rebuild it through CreateInstance, code serialization gets an InstanceDescriptor
 * for its eight-argument constructor, and text is parsed back by a regular expression into a name
 * and an HtmlFontSize. The file also holds QuadSelectionTool, a mouse tool that moves the corners
 * of a quad shape when the form shows CursorTwo. The tool drags a handle only during the first
 * press and records the edit as a command on release; with other cursors it hands a left press to
 * a rectangle tool.
 */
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
    /// Returning true makes the property grid rebuild the whole object from the edited sub-values
    /// through CreateInstance, instead of setting them one by one.
    /// </summary>
    public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
    {
        // Each entry is looked up by a key from StringTable and then cast, so a missing key or a
        // value of another type makes the cast throw.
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
        if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
            return true;
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (value is HtmlFontProperty)
        {
            HtmlFontProperty font = (HtmlFontProperty)value;
            if (destinationType == typeof(string))
                return font.ToString();

            if (destinationType == typeof(InstanceDescriptor))
            {
                // Values and types follow the same order as the constructor arguments in
                // CreateInstance, so GetConstructor finds that eight-parameter overload.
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
        // The font starts with an empty name. If the pattern does not match, or any step below
        // throws, the name stays empty or is reset to empty before the IsNull check.
        HtmlFontProperty font = new HtmlFontProperty(string.Empty);
        try
        {
            string fontName = string.Empty;
            string fontSize = string.Empty;
            Regex regex = new Regex(StringTable.Get(1503860917), RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
            Match match = regex.Match(text);
            if (match.Success)
            {
                // Result expands a substitution pattern against the match, which yields the
                // captured name text and size text.
                fontName = match.Result(StringTable.Get(1503860965));
                fontSize = match.Result(StringTable.Get(1503860979));
                TextInfo textInfo = Thread.CurrentThread.CurrentCulture.TextInfo;
                font.Name = textInfo.ToTitleCase(fontName);
                // A size left empty by the match is replaced by a default value from StringTable
                // before parsing.
                if (fontSize == string.Empty)
                    fontSize = StringTable.Get(1503860929);
                // Enum.Parse ignores case here. It throws for text that names no HtmlFontSize
                // member, and the catch below turns that into an empty name.
                font.Size = (HtmlFontSize)Enum.Parse(typeof(HtmlFontSize), fontSize, true);
            }
        }
        catch (Exception)
        {
            font.Name = string.Empty;
        }

        if (HtmlFontProperty.IsNull(font))
        {
            // The message includes the input text and every HtmlFontSize name, joined by a
            // separator from StringTable.
            string message = string.Format(StringTable.Get(1503860957), text, string.Join(StringTable.Get(1503861110), Enum.GetNames(typeof(HtmlFontSize))));
            throw new ArgumentException(message);
        }
        return font;
    }
}

/// <summary>
/// 四角选区调整工具
/// </summary>
internal sealed class QuadSelectionTool : ShapeTool
{
    private QuadShape _shape;
    /// <summary>
    /// Presses and releases both add to this count. The first press makes it 1, so OnMouseMove
    /// drags handles, and the first release raises it to 2, so later moves no longer do.
    /// </summary>
    private int _clickCount = 0;

    public QuadSelectionTool()
    {
    }

    public override void OnMouseDown(AnnotationForm form, MouseEventArgs e)
    {
        // With any other cursor, a left press starts a rectangle selection through tools[3].
        if (form.Cursor != CursorSet.CursorTwo)
        {
            if (e.Button == MouseButtons.Left)
            {
                OverlayState.SetClientArea(form.GetOverlayBounds());
                form.SetShapeKind(ShapeKind.Rectangle);
                form.tools[3].OnMouseDown(form, e);
            }
            return;
        }

        // The press is ignored while option 1 is enabled on the form.
        if (form.IsEnabled(1))
            return;

        // The current shape is taken from OverlayState when there is one; otherwise the shape from
        // an earlier press is kept.
        if (OverlayState.GetRenderer() != null)
            _shape = OverlayState.GetRenderer();

        _clickCount++;
        // Each of the four corner regions that contains the click moves its corner to the click
        // point.
        for (int i = 0; i < 4; i++)
        {
            if (OverlayState.Regions[i].Contains(e.Location))
                _shape.corners[i] = e.Location;
        }
        _shape.SetSelected(true);
        _shape.UpdateHandles();
        form.Refresh();
    }

    protected void EndSelection(AnnotationForm form, ReportBase shape)
    {
        // Other selections are cleared and the finished shape is brought to the front before it is
        // selected and mouse capture is released.
        form.GetShapes().DeselectAll();
        form.GetShapes().PushFront(shape);
        form.Capture = false;
        shape.SetSelected(true);
        form.Refresh();
    }

    public override void OnMouseMove(AnnotationForm form, MouseEventArgs e)
    {
        UpdateCursor(form, e);
        if (e.Button != MouseButtons.Left)
            return;

        if (_shape == null)
        {
            // Without a shape, a left drag only switches the form's shape kind to Quad.
            form.SetShapeKind(ShapeKind.Quad);
            return;
        }

        _shape.SetModified(true);
        // Handles are dragged only during the first press, which OnMouseDown counts as 1.
        if (_clickCount == 1)
        {
            // RegionScope is given the shape's padded bounds, and the move uses handle number 5
            // with the keep-ratio flag read from the form.
            using (new RegionScope(form, _shape.GetPaddedBounds))
            {
                _shape.MoveHandle(e.Location, 5, form.IsActionActive(ActionKind.KeepRatio));
            }
        }
    }

    public override void OnMouseUp(AnnotationForm form, MouseEventArgs e)
    {
        // The first release ends the dragging; after it OnMouseMove no longer moves a handle.
        _clickCount++;
        if (_shape == null)
            return;

        using (new RegionScope(form, _shape.GetPaddedBounds))
        {
            // The command that wraps the shape is added inside a RegionScope over the shape's
            // padded bounds.
            form.AddCommand(new SourceVisitor(_shape));
        }
    }
}
