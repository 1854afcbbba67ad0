/*
 * Compresses a byte array with variable-width LZW and writes it to a stream in three parts: a
 * code-size byte, data blocks of at most 254 bytes each preceded by a length byte, and a
 * zero-length block at the end. Encode calls Compress, which reads bytes through NextPixel and
 * looks up each prefix-plus-byte string in an open-addressed hash table; htab holds the keys and
 * codetab the matching codes. char_out packs the codes into bytes, least significant bit first,
 * widens the codes as the table fills, and passes the bytes to output, which buffers them for
 * flush_char. All encoding state lives in instance fields shared by these methods.
 */
using System;
using System.IO;
using System.Linq;

public sealed class LzwEncoder
{
    private readonly int _headerSize;
    private readonly byte[] _headerData;
    private int offset = 0;
    private int n_bits;
    private int maxcode;
    private int g_init_bits;
    private int ClearCode;
    private int EOFCode;
    private int a_count;
    private readonly int LZW_MAXBITS = 12;
    private int[] htab = new int[5003];
    private readonly int[] codetab = new int[5003];
    private int hsize = 5003;
    private int free_ent = 0;
    private bool clear_flg = false;
    private int cur_accum = 0;
    private int cur_bits = 0;
    private int[] masks = new int[] { 0, 1, 3, 7, 15, 31, 63, 127, 255, 511, 1023, 2047, 4095, 8191, 16383, 32767, 65535 };
    private readonly byte[] accum = new byte[256];
    public LzwEncoder(int height, int width, byte[] data, int headerSize)
    {
        _headerData = data;
        // Clamped to at least 2; it is written as the first output byte, and codes start one bit
        // wider than it.
        _headerSize = Math.Max(2, headerSize);
    }

    private void output(byte b, Stream os)
    {
        accum[a_count++] = b;
        // A block is flushed once 254 bytes are buffered, so its length always fits in the single
        // length byte.
        if (a_count >= 254)
            flush_char(os);
    }

    /// <summary>
    /// Empties the hash table, restarts code numbering just after ClearCode and EOFCode, and sets
    /// clear_flg; ClearCode is written at the current width, and only then does char_out reset the
    /// width.
    /// </summary>
    private void cl_block(Stream os)
    {
        cl_hash(hsize);
        free_ent = ClearCode + 2;
        clear_flg = true;

        char_out(ClearCode, os);
    }

    private void cl_hash(int hsize)
    {
        for (int i = 0; i < hsize; ++i)
            htab[i] = -1;
    }

    private void Compress(int init_bits, Stream outs)
    {
        int fcode;
        int i;
        int c;
        int ent;
        int disp;
        int hsize_reg;
        int hshift;

        // Set up the globals: g_init_bits - initial number of bits
        g_init_bits = init_bits;

        // Set up the necessary values
        clear_flg = false;
        n_bits = g_init_bits;
        maxcode = MAXCODE(n_bits);

        // With headerSize 8, init_bits is 9: ClearCode is 256, EOFCode 257 and the first free code
        // 258, and codes start 9 bits wide with maxcode 511.
        ClearCode = 1 << (init_bits - 1);
        EOFCode = ClearCode + 1;
        free_ent = ClearCode + 2;

        a_count = 0;
        ent = NextPixel();

        hshift = 0;
        // hsize 5003 doubles to 10006, 20012 and 40024 before it reaches 65536, so hshift becomes
        // 8 - 4 = 4 and the slot index is (c << 4) ^ ent.
        for (fcode = hsize; fcode < 65536; fcode *= 2)
            ++hshift;
        hshift = 8 - hshift; // set hash code range bound

        hsize_reg = hsize;
        cl_hash(hsize_reg); // clear hash table

        char_out(ClearCode, outs);
    #region Outer loop
        // Outer loop
        while ((c = NextPixel()) != -1)
            {
            // The key puts the next byte above the 12-bit prefix code, so each prefix-and-byte
            // pair gets its own key.
            fcode = (c << LZW_MAXBITS) + ent;
            i = (c << hshift) ^ ent; // xor hashing

            if (htab[i] == fcode)
                {
                ent = codetab[i];
                continue;
                }
            else if (htab[i] >= 0) // non-empty slot
                {
                // Probing steps backwards by a fixed stride, wrapping around the table, and stops
                // at the first empty slot (-1); if the key is absent, that slot is where the new
                // entry goes.
                disp = hsize_reg - i; // secondary hash (after G. Knott)
                if (i == 0)
                    disp = 1;
                bool found = false;
                do
                    {
                    if ((i -= disp) < 0)
                        i += hsize_reg;

                    if (htab[i] == fcode)
                        {
                        ent = codetab[i];
                        found = true;
                        break;
                        }
                    }
                while (htab[i] >= 0);
                if (found)
                    continue;
                }
            char_out(ent, outs);
            ent = c;
            // After 4096 codes have been assigned no more entries are added; instead the table is
            // cleared and ClearCode is emitted.
            if (free_ent < 1 << LZW_MAXBITS)
                {
                codetab[i] = free_ent++; // code -> hashtable
                htab[i] = fcode;
                }
            else
                cl_block(outs);
            }
    #endregion

        // Put out the final code.
        char_out(ent, outs);
        char_out(EOFCode, outs);
    }

    public void Encode(Stream stream)
    {
        stream.WriteByte(Convert.ToByte(_headerSize));
        offset = 0;
        Compress(_headerSize + 1, stream);
        stream.WriteByte(0); // Write out a Zero-length packet (to end the series)
    }

    private void flush_char(Stream outs)
    {
        if (a_count > 0)
            {
            outs.WriteByte(Convert.ToByte(a_count));
            outs.Write(accum, 0, a_count);
            a_count = 0;
            }
    }

    private int MAXCODE(int n_bits)
    {
        int maxcode = (1 << n_bits) - 1;
        return maxcode;
    }

    private int NextPixel()
    {
        // Returns -1 once every byte has been read, which ends the compress loop.
        if (offset > _headerData.GetUpperBound(0))
            return -1;
        byte r = _headerData[offset++];
        return r & 0xff;
    }

    private void char_out(int c, Stream outs)
    {
        // Keeps only the bits not yet written, so the new code can be shifted in above them.
        cur_accum &= masks[cur_bits];

        if (cur_bits > 0)
            cur_accum |= c << cur_bits;
        else
            cur_accum = c;

        cur_bits += n_bits;

        while (cur_bits >= 8)
            {
            output((byte)cur_accum, outs);
            cur_accum >>= 8;
            cur_bits -= 8;
            }

        // If the next entry is going to be too big for the code size, then increase it, if possible.
        if (free_ent > maxcode || clear_flg)
            {
            // After a clear the width goes back to g_init_bits. Otherwise it grows by one bit; at
            // 12 bits maxcode becomes 4096, which free_ent never exceeds, so the width stops
            // growing there.
            if (clear_flg)
                {
                maxcode = MAXCODE(n_bits = g_init_bits);
                clear_flg = false;
                }
            else
                {
                ++n_bits;
                maxcode = n_bits == LZW_MAXBITS ? 1 << LZW_MAXBITS : MAXCODE(n_bits);
                }
            }

        // EOFCode pushes out the last partial byte and the buffered block.
        if (c == EOFCode)
            {
            // At EOF,  write the rest of the buffer.
            while (cur_bits > 0)
                {
                output((byte)cur_accum, outs);
                cur_accum >>= 8;
                cur_bits -= 8;
                }
            flush_char(outs);
            }
    }
}
