using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// The four bytes overlay Value. On a little-endian machine Value reads 0xAARRGGBB, so Blue is the
/// lowest byte.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct PackedColor
{
	[FieldOffset(0)]
	public uint Value;

	[FieldOffset(0)]
	public byte Blue;

	[FieldOffset(1)]
	public byte Green;

	[FieldOffset(2)]
	public byte Red;

	[FieldOffset(3)]
	public byte Alpha;

	public PackedColor(uint value)
	{
		// Assigning default first satisfies definite assignment of every field before the
		// overlapping fields are set.
		this = default(PackedColor);
		Value = value;
	}

	/// <summary>
	/// Alpha defaults to 255, so a call with three arguments gives an opaque color.
	/// </summary>
	public PackedColor(byte blue, byte green, byte red, byte alpha = byte.MaxValue)
	{
		this = default(PackedColor);
		Blue = blue;
		Green = green;
		Red = red;
		Alpha = alpha;
	}

	public PackedColor(Color color)
	{
		// Color exposes A, R, G, B, so the arguments are reordered for this struct's blue-first
		// constructor.
		this = new PackedColor(color.B, color.G, color.R, color.A);
	}

	/// <summary>
	/// Equality and the hash use Value alone, so two colors match exactly when all four bytes
	/// match.
	/// </summary>
	public static bool operator ==(PackedColor left, PackedColor right)
	{
		return left.Value == right.Value;
	}

	public static bool operator !=(PackedColor left, PackedColor right)
	{
		return !(left.Value == right.Value);
	}

	public override bool Equals(object obj)
	{
		return obj is PackedColor && ((PackedColor)obj).Value == Value;
	}

	public override int GetHashCode()
	{
		// The cast is unchecked, so values above 0x7FFFFFFF give negative hashes. For example,
		// 0xFF000000 becomes -16777216.
		return (int)Value;
	}

	public static implicit operator PackedColor(uint value)
	{
		return new PackedColor(value);
	}

	public static implicit operator uint(PackedColor color)
	{
		return color.Value;
	}

	public Color ToColor()
	{
		return Color.FromArgb((int)Alpha, (int)Red, (int)Green, (int)Blue);
	}

	public override string ToString()
	{
		return string.Format(StringTable.ays(1503817871), Blue, Green, Red, Alpha);
	}

	/// <summary>
	/// Each argument must be 0 to 255, otherwise it spills into the next channel. Example:
	/// Pack(1,2,3,255) is 0xFF030201.
	/// </summary>
	public static uint Pack(uint blue, uint green, uint red, uint alpha)
	{
		return blue + (green << 8) + (red << 16) + (alpha << 24);
	}

	public static uint PackBytes(byte blue, byte green, byte red, byte alpha)
	{
		// The shifts are done in int, so alpha of 128 or more turns negative before the cast back
		// to the same bits.
		return (uint)(blue + (green << 8) + (red << 16) + (alpha << 24));
	}
}
