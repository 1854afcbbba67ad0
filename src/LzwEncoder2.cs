/*
 * Compresses a one-byte-per-pixel buffer with variable-width LZW in the GIF image-data layout.
 * Encode writes the minimum code size, Compress walks the pixels through NextPixel, and Output
 * packs each code least-significant-bit first into an accumulator. Full bytes go through AddByte
 * into a packet that FlushPacket writes as length-prefixed blocks, and Encode ends with a
 * zero-length block. The string table is an open-addressed hash: hashTable holds keys built from
 * prefix and pixel, codeTable the assigned codes, and ClearTable empties both once 4096 codes are
 * used.
 */
using System;
using System.IO;

public sealed class LzwEncoder2
{
	public LzwEncoder2(int width, int height, byte[] pixelData, int colorDepth)
	{
		this.pixels = pixelData;
		// A colorDepth below 2 is raised to 2; codes then start one bit wider, since Encode passes
		// initialCodeSize + 1.
		this.initialCodeSize = Math.Max(2, colorDepth);
	}

	private void AddByte(byte value, Stream output)
	{
		this.packet[this.packetLength++] = value;
		// Flushing at 254 keeps every block length byte at most 254.
		if (this.packetLength >= 254)
		{
			this.FlushPacket(output);
		}
	}

	private void ClearTable(Stream output)
	{
		this.ResetHashTable(this.hashSize);
		this.freeEntry = this.clearCode + 2;
		this.clearFlag = true;
		this.Output(this.clearCode, output);
	}

	private void ResetHashTable(int size)
	{
		int i = 0;
		while (i < size)
		{
			this.hashTable[i] = -1;
			i++;
		}
	}

	private void Compress(int initBits, Stream output)
	{
		this.initialBits = initBits;
		this.clearFlag = false;
		this.bitCount = this.initialBits;
		this.maxCode = this.MaxCode(this.bitCount);
		// Subtraction binds before the shift: for initBits 9, the clear code is 256, the end code
		// 257 and the first free code 258.
		this.clearCode = 1 << initBits - 1;
		this.endCode = this.clearCode + 1;
		this.freeEntry = this.clearCode + 2;
		this.packetLength = 0;
		int current = this.NextPixel();
		int hashShift = 0;
		int fcode = this.hashSize;
		// With hashSize 5003 the loop doubles four times (5003 to 80048), so hashShift is 4 and
		// pixel << 4 ^ current stays below 4096, inside the table.
		while (fcode < 65536)
		{
			hashShift++;
			fcode *= 2;
		}
		hashShift = 8 - hashShift;
		int tableSize = this.hashSize;
		this.ResetHashTable(tableSize);
		this.Output(this.clearCode, output);
		int pixel;
		while ((pixel = this.NextPixel()) != -1)
		{
			// Pixel is shifted past maxBits (12) and prefix codes stay below 4096, so each prefix
			// and pixel pair gives a distinct key.
			fcode = (pixel << this.maxBits) + current;
			int index = pixel << hashShift ^ current;
			if (this.hashTable[index] == fcode)
			{
				current = this.codeTable[index];
			}
			else
			{
				bool found = false;
				if (this.hashTable[index] >= 0)
				{
					// On collision the probe steps backward by tableSize - index, wrapping around;
					// slot 0 uses a step of 1.
					int displacement = tableSize - index;
					if (index == 0)
					{
						displacement = 1;
					}
					do
					{
						index -= displacement;
						if (index < 0)
						{
							index += tableSize;
						}
						if (this.hashTable[index] == fcode)
						{
							found = true;
							break;
						}
					}
					while (this.hashTable[index] >= 0);
				}
				if (found)
				{
					current = this.codeTable[index];
				}
				else
				{
					// No match: emit the prefix code and start a new string at this pixel, then
					// either assign the next free code or reset the table when all 4096 are taken.
					this.Output(current, output);
					current = pixel;
					if (this.freeEntry < 4096)
					{
						this.codeTable[index] = this.freeEntry++;
						this.hashTable[index] = fcode;
					}
					else
					{
						this.ClearTable(output);
					}
				}
			}
		}
		// The last pending prefix must be written before the end code, which also drains and
		// flushes the bit buffer.
		this.Output(current, output);
		this.Output(this.endCode, output);
	}

	public void Encode(Stream l)
	{
		l.WriteByte(Convert.ToByte(this.initialCodeSize));
		this.currentPixel = 0;
		this.Compress(this.initialCodeSize + 1, l);
		l.WriteByte(0);
	}

	private void FlushPacket(Stream output)
	{
		if (this.packetLength > 0)
		{
			output.WriteByte(Convert.ToByte(this.packetLength));
			output.Write(this.packet, 0, this.packetLength);
			this.packetLength = 0;
		}
	}

	private int MaxCode(int bits)
	{
		return (1 << bits) - 1;
	}

	private int NextPixel()
	{
		int result;
		// Returns -1 past the last element; otherwise a value from 0 to 255.
		if (this.currentPixel > this.pixels.GetUpperBound(0))
		{
			result = -1;
		}
		else
		{
			byte b = this.pixels[this.currentPixel++];
			result = ((int)b & 255);
		}
		return result;
	}

	private void Output(int code, Stream output)
	{
		// Keeps only the currentBits low bits still pending, so earlier high bits cannot mix into
		// the new code.
		this.currentAccumulator &= this.masks[this.currentBits];
		if (this.currentBits > 0)
		{
			this.currentAccumulator |= code << this.currentBits;
		}
		else
		{
			this.currentAccumulator = code;
		}
		this.currentBits += this.bitCount;
		while (this.currentBits >= 8)
		{
			this.AddByte((byte)this.currentAccumulator, output);
			this.currentAccumulator >>= 8;
			this.currentBits -= 8;
		}
		// Width grows once freeEntry passes maxCode; at 12 bits maxCode becomes 4096, so the width
		// stops growing, and after a clear it returns to initialBits.
		if (this.freeEntry > this.maxCode || this.clearFlag)
		{
			if (this.clearFlag)
			{
				this.maxCode = this.MaxCode(this.bitCount = this.initialBits);
				this.clearFlag = false;
			}
			else
			{
				this.bitCount++;
				this.maxCode = ((this.bitCount == this.maxBits) ? 4096 : this.MaxCode(this.bitCount));
			}
		}
		if (code == this.endCode)
		{
			// Pads the last partial byte with zero bits before the final packet is written.
			while (this.currentBits > 0)
			{
				this.AddByte((byte)this.currentAccumulator, output);
				this.currentAccumulator >>= 8;
				this.currentBits -= 8;
			}
			this.FlushPacket(output);
		}
	}

	private readonly byte[] pixels;

	private readonly int initialCodeSize;

	private int currentPixel;

	private int bitCount;

	private int maxCode;

	private int initialBits;

	private int clearCode;

	private int endCode;

	private int packetLength;

	private readonly int maxBits = 12;

	private int[] hashTable = new int[5003];

	private readonly int[] codeTable = new int[5003];

	private int hashSize = 5003;

	private int freeEntry;

	private bool clearFlag;

	private int currentAccumulator;

	private int currentBits;

	private int[] masks = new int[]
	{
		0,
		1,
		3,
		7,
		15,
		31,
		63,
		127,
		255,
		511,
		1023,
		2047,
		4095,
		8191,
		16383,
		32767,
		65535
	};

	private readonly byte[] packet = new byte[256];
}
