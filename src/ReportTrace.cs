/*
 * Dumps the geometry of each shape in a ReportCollection to the System.Diagnostics.Trace listeners
 * as labeled text lines. WriteAll writes one empty line and then calls the virtual WriteTrace of
 * every item in Shapes, in order. ReportBase.WriteTrace writes the runtime type name and a
 * combined X/Y line. Each override shown calls the base first, then adds one line each for X, Y,
 * Width and Height. Labels come from StringTable by numeric id, and values are formatted with the
 * invariant culture. Defining TRACE here keeps the Trace.WriteLine calls in this file compiled
 * even when the project does not define that symbol, because those methods are conditional on it.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;

public sealed partial class ReportCollection : ISerializable
{
    /// <summary>
    /// With an empty Shapes the whole output is the single empty line.
    /// </summary>
    public void WriteAll()
    {
        // The empty line sets this dump apart from earlier trace output.
        Trace.WriteLine(string.Empty);
        foreach (ReportBase drawobject in this.Shapes)
        {
            // Virtual dispatch runs the most derived override, so each shape adds its own lines
            // after the base type-name and position lines.
            drawobject.WriteTrace();
        }
    }
}

internal sealed partial class RegionReporterOne : ReportBase
{
    public override void WriteTrace()
    {
        // Calling the base first keeps the type name as the first line of each shape's block,
        // which is what marks where one block ends and the next begins.
        base.WriteTrace();
        Trace.WriteLine(StringTable.GetString(1503821552) + this.GetBounds().X.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821509) + this.GetBounds().Y.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821610) + this.GetBounds().Width.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821619) + this.GetBounds().Height.ToString(CultureInfo.InvariantCulture));
    }
}

internal sealed partial class RegionNumberMarker : ReportBase
{
    /// <summary>
    /// Writes the same four labeled lines as RegionReporterOne after the base lines.
    /// </summary>
    public override void WriteTrace()
    {
        base.WriteTrace();
        Trace.WriteLine(StringTable.GetString(1503821552) + this.GetBounds().X.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821509) + this.GetBounds().Y.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821610) + this.GetBounds().Width.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821619) + this.GetBounds().Height.ToString(CultureInfo.InvariantCulture));
    }
}

namespace VelnoVel
{
internal sealed partial class SelectionRegion : ReportBase
{
    /// <summary>
    /// Same output shape as the other region overrides: base lines, then X, Y, Width, Height.
    /// </summary>
    public override void WriteTrace()
    {
        base.WriteTrace();
        Trace.WriteLine(StringTable.GetString(1503821552) + this.GetBounds().X.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821509) + this.GetBounds().Y.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821610) + this.GetBounds().Width.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821619) + this.GetBounds().Height.ToString(CultureInfo.InvariantCulture));
    }
}
}

public abstract partial class ReportBase
{
    /// <summary>
    /// GetType().Name gives the runtime class, so a derived class gets a correct heading without
    /// overriding this. For bounds at X 10 and Y 20, the second line is the first label, then 10,
    /// the second label, then 20.
    /// </summary>
    public virtual void WriteTrace()
    {
        Trace.WriteLine(this.GetType().Name);
        // Invariant culture keeps the digits and sign independent of the machine's regional
        // settings.
        Trace.WriteLine(StringTable.GetString(1503821597) + this.GetBounds().X.ToString(CultureInfo.InvariantCulture) + StringTable.GetString(1503821679) + this.GetBounds().Y.ToString(CultureInfo.InvariantCulture));
    }
}

internal partial class OutlineRectangle : ReportBase
{
    /// <summary>
    /// Adds the same four bound lines after the base lines.
    /// </summary>
    public override void WriteTrace()
    {
        base.WriteTrace();
        Trace.WriteLine(StringTable.GetString(1503821552) + this.GetBounds().X.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821509) + this.GetBounds().Y.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821610) + this.GetBounds().Width.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821619) + this.GetBounds().Height.ToString(CultureInfo.InvariantCulture));
    }
}

public sealed partial class EditableSelectionRegion : ReportBase
{
    /// <summary>
    /// Adds the same four bound lines after the base lines.
    /// </summary>
    public override void WriteTrace()
    {
        base.WriteTrace();
        Trace.WriteLine(StringTable.GetString(1503821552) + this.GetBounds().X.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821509) + this.GetBounds().Y.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821610) + this.GetBounds().Width.ToString(CultureInfo.InvariantCulture));
        Trace.WriteLine(StringTable.GetString(1503821619) + this.GetBounds().Height.ToString(CultureInfo.InvariantCulture));
    }
}
