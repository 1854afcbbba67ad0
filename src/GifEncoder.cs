/*
 * Writes an animated GIF89a stream one frame at a time. StartFile or StartStream writes the header
 * and enables AddFrame. The first AddFrame writes the logical screen descriptor, a 256-entry
 * global colour table and, if a loop count was set, the NETSCAPE2.0 loop block. Each frame then
 * gets a graphic control extension, an image descriptor, a local colour table for frames after the
 * first, and LZW-compressed indices. Pixels go to a palette directly when a frame has at most 256
 * distinct colours, otherwise through PaletteQuantizer. Finish or Dispose writes the trailer and
 * resets the per-run state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

public sealed class GifEncoder : IDisposable
{
    #region Variable

    /// <summary>
    /// 图片高
    /// </summary>
    private int _height;

    /// <summary>
    /// 图片宽
    /// </summary>
    private int _width;

    /// <summary>
    /// 循环次数（0为无限循环）
    /// </summary>
    private int _repeat = -1;

    /// <summary>
    /// 调色板大小
    /// </summary>
    private int _paletteSize = 7;

    /// <summary>
    /// 结束流
    /// </summary>
    private FileStream _fs;

    /// <summary>
    /// 当前索引的图片
    /// </summary>
    private Image _currentImage;//当前索引的图片

    /// <summary>
    /// 当前图片的字节
    /// </summary>
    private byte[] _currentImageBytes;

    /// <summary>
    /// 图片索引的结果
    /// </summary>
    private byte[] _indexedResultImage;

    /// <summary>
    /// Every pixel of the current frame in row order, duplicates included, so grouping the list
    /// gives each colour's frequency.
    /// </summary>
    private List<Color> colorList;

    /// <summary>
    /// Marks the palette indices that some pixel of the current frame uses; GetRGBColor only
    /// considers marked entries.
    /// </summary>
    private bool[] wasThere = new bool[256];

    /// <summary>
    /// 调色板颜色
    /// </summary>
    private byte[] _indexColor;

    /// <summary>
    /// 透明色索引
    /// </summary>
    private int _transIndex;

    /// <summary>
    /// 颜色深度
    /// </summary>
    private int _colorDepth;

    private int _loopSetting = -1;

    /// <summary>
    /// 透明色
    /// </summary>
    private System.Windows.Media.Color? _transparent;//透明色

    /// <summary>
    /// 帧间延迟
    /// </summary>
    private int _delay = 0;

    /// <summary>
    /// 是否开始设置流
    /// </summary>
    private bool _start;

    /// <summary>
    /// 是否设置大小
    /// </summary>
    private bool _setSize = false;

    /// <summary>
    /// 是否第一桢
    /// </summary>
    private bool _first = true;

    /// <summary>
    /// 是否打开文件
    /// </summary>
    private bool _openFile;

    /// <summary>
    /// 采样间隔
    /// </summary>
    private int _quality = 10;
    #endregion

    #region Mothod

    public void SetLoopSetting(int wid)
    {
        if (wid >= 0)
        {
            _loopSetting = wid;
        }
    }

    /// <summary>
    /// 帧间延迟（毫秒）
    /// </summary>
    /// <param name="delay"></param>
    public void SetFrameDelay(int delay)
    {
        // GIF delays count hundredths of a second, so milliseconds are divided by ten and rounded
        // half away from zero: 125 ms becomes 13.
        _delay = (int)Math.Round(delay / 10f, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// 循环次数
    /// </summary>
    /// <param name="wid"></param>
    public void SetLoopCount(int wid)
    {
        // Must be set before the first frame, because the loop block is only written then;
        // negative values are ignored and leave -1, which writes no loop block.
        if (wid >= 0)
        {
            _repeat = wid;
        }
    }

    public void SetTransparent(System.Windows.Media.Color color)
    {
        _transparent = color;
    }

    /// <summary>
    /// 写到文件
    /// </summary>
    /// <param name="image">图片</param>
    /// <param name="left">左的位置</param>
    /// <param name="top">顶的位置</param>
    /// <returns>是否成功</returns>
    public bool AddFrame(Image image, int left, int top)
    {
        // Frames are refused until a Start call has succeeded; without a prior SetDimensions the
        // first image's size becomes the screen size.
        if (image == null || _start == false)
        {
            return false;
        }
        else
        {
            // Only IOException turns into false; other exceptions, such as from SetDimensions or
            // pixel reading, reach the caller.
            bool ok = true;
            try
            {
                if (!_setSize)
                {
                    SetDimensions(image.Width, image.Height);
                }
                _currentImage = image;
                // GetImagePixels must run first: it fills colorList and _currentImageBytes, which
                // GetImageColors consumes and then clears.
                GetImagePixels();
                GetImageColors();
                if (_first)
                {
                    // The global parts are written once, and the global colour table is the first
                    // frame's palette.
                    WriteLogicalScreenDescriptor();
                    WriteColorTable();
                    if (_repeat >= 0)
                    {
                        WriteNetscapeExtension();
                    }
                }

                WriteGraphicsControlExtension();
                WriteImageDescriptor(image.Width, image.Height, left, top);
                // Later frames carry their own palette as a local table, announced by the flag in
                // the image descriptor just written.
                if (!_first)
                {
                    WriteColorTable();
                }

                WritePixels(image.Width, image.Height);
                _first = false;
            }
            catch (IOException)
            {
                ok = false;
            }
            return ok;
        }
    }

    /// <summary>
    /// 完成
    /// </summary>
    /// <returns>是否成功</returns>
    public bool Finish()
    {
        if (!_start)
        {
            return false;
        }
        else
        {
            bool ok = true;
            // _start is cleared before writing, so no further frames are accepted even if the
            // write fails.
            _start = false;
            try
            {
                // 59 is the GIF trailer byte 0x3B.
                _fs.WriteByte(59);
                _fs.Flush();
                // Only a stream opened by StartFile is closed; a stream given to StartStream stays
                // open for its owner.
                if (_openFile)
                {
                    _fs.Close();
                }
            }
            catch (IOException)
            {
                ok = false;
            }
            // Per-run state is reset so a new Start call begins a fresh file; the size and
            // _setSize are kept, so the next run reuses the old size unless SetDimensions is
            // called again.
            _transIndex = 0;
            _fs = null;
            _currentImage = null;
            _currentImageBytes = null;
            _indexedResultImage = null;
            _indexColor = null;
            _openFile = false;
            _first = true;
            return ok;
        }
    }

    public void SetFrameRate(float par)
    {
        if (par != 0)
        {
            // Converts frames per second into hundredths: 30 gives 100/30 = 3.33, stored as 3;
            // zero leaves the delay unchanged.
            _delay = (int)Math.Round(100f / par, MidpointRounding.AwayFromZero);
        }
    }

    public void SetSampleInterval(int value)
    {
        // The value becomes PaletteQuantizer's sampling step; anything below 1 is raised to 1.
        if (value < 1)
        {
            value = 1;
        }
        _quality = value;
    }

    /// <summary>
    /// 设置大小
    /// </summary>
    /// <param name="wid">宽度</param>
    /// <param name="heig">高度</param>
    public void SetDimensions(int wid, int heig)
    {
        // Size changes are ignored once a frame has been written in the current run.
        if (_start && !_first)
        {
            return;
        }
        _width = wid;
        _height = heig;
        if (_width < 1)
        {
            throw new ArgumentException("宽度不能小于1色");
        }
        if (_height < 1)
        {
            throw new ArgumentException("高度不能小于1色");
        }
        _setSize = true;
    }

    /// <summary>
    /// 设置文件
    /// </summary>
    /// <param name="fileStream">文件的流</param>
    /// <returns>是否成功</returns>
    public bool StartStream(FileStream fileStream)
    {
        bool ok;
        if (fileStream == null)
        {
            ok = false;
        }
        else
        {
            ok = true;
            // Marks the stream as owned by the caller; StartFile sets _openFile only after this
            // call returns, because this line would reset it.
            _openFile = false;
            _fs = fileStream;
            try
            {
                // The six-byte header starts the file; if writing it fails, _start stays false.
                WriteString("GIF89a");
            }
            catch (IOException)
            {
                ok = false;
            }
            _start = ok;
        }
        return ok;
    }

    /// <summary>
    /// 是否开始
    /// </summary>
    /// <param name="fileName">文件名</param>
    /// <returns></returns>
    public bool StartFile(string fileName)
    {
        bool ok;
        try
        {
            _fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
            ok = StartStream(_fs);
            _openFile = true;
        }
        catch (IOException)
        {
            ok = false;
        }
        _start = ok;
        return ok;
    }

    /// <summary>
    /// 整理图片索引
    /// </summary>
    private void GetImageColors()
    {
        int lenght;
        int n;
        //确定每个像素有几个需要几个字节 
        int count = _currentImageBytes.Length / 3;//(流的长度/rgb为几个) 
        // One index byte per pixel: a 2×2 frame has 12 colour bytes and gets 4 indices.
        _indexedResultImage = new byte[count];
        ///降序排列找出值最大的 
        List<Color> sortedColors = colorList.AsParallel().GroupBy(c => c).OrderByDescending(c => c.Count()).Select(c => c.Key).ToList();
        wasThere = new bool[256];
        if (sortedColors.Count <= 256)//如果颜色树小于256 
        {
            //建立用于存储图片颜色的调色板颜色数组 
            _indexColor = new byte[768];
            // Palette slots beyond the distinct colours stay zero, so the table is always 768
            // bytes.
            int num = 0;
            foreach (Color color in sortedColors)
            {
                _indexColor[num++] = color.R;
                _indexColor[num++] = color.G;
                _indexColor[num++] = color.B;
            }
            //将所有的像素映射到颜色表颜色范围内 
            lenght = 0;
            for (int t = 0; t < count; t++)
            {
                byte b = _currentImageBytes[lenght++];
                byte g = _currentImageBytes[lenght++];
                byte r = _currentImageBytes[lenght++];
                // Each pixel is rebuilt as an opaque colour and searched in the sorted list; a
                // colour not found there falls back to index 0.
                int idx = sortedColors.IndexOf(Color.FromArgb(r, g, b));
                if (idx == -1 || idx > 255)
                {
                    idx = 0;
                }
                wasThere[idx] = true;
                _indexedResultImage[t] = (byte)idx;
            }
            if (_transparent.HasValue)
            {
                System.Windows.Media.Color transparent = _transparent.Value;
                // IndexOf gives -1 when the transparent colour is absent, and
                // WriteGraphicsControlExtension then turns transparency off.
                _transIndex = sortedColors.IndexOf(Color.FromArgb(transparent.R, transparent.G, transparent.B));
            }
        }
        else
        {
            // Above 256 colours the palette comes from PaletteQuantizer; pixel bytes and the
            // transparent colour are passed to FindClosestIndex in the stored B,G,R order.
            PaletteQuantizer quantik = new PaletteQuantizer(_currentImageBytes, _quality);
            _indexColor = quantik.Quantize();
            lenght = 0;
            for (int i = 0; i < count; i++)
            {
                n = quantik.FindClosestIndex(_currentImageBytes[lenght++], _currentImageBytes[lenght++], _currentImageBytes[lenght++]);
                wasThere[n] = true;//为真的时候为对应的索引颜色
                _indexedResultImage[i] = (byte)n;
            }
            if (_transparent.HasValue)
            {
                System.Windows.Media.Color transparent = _transparent.Value;
                _transIndex = quantik.FindClosestIndex(transparent.B, transparent.G, transparent.R);
            }
        }
        // Both branches yield an 8-bit, 256-entry palette, and the byte buffer is released once
        // the indices exist.
        _colorDepth = 8;
        _paletteSize = 7;
        _currentImageBytes = null;
    }

    /// <summary>
    /// 查找最接近的调色板颜色
    /// </summary>
    /// <param name="rgbColor">RGB颜色</param>
    /// <returns>颜色索引</returns>
    private int GetRGBColor(Color rgbColor)
    {
        int colorIndex;
        if (_indexColor == null)
        {
            colorIndex = -1;

        }
        else
        {
            //需要的RGB数据量
            int R = rgbColor.R;
            int G = rgbColor.G;
            int B = rgbColor.B;

            int b = 0;
            // 16777216 is larger than the largest possible squared distance, 3×255² = 195075, so
            // the first marked entry always wins its comparison.
            int r = 16777216;
            int j = _indexColor.Length;
            // Each pass reads one R,G,B triple and leaves i on the blue byte, so d = i/3 is the
            // entry number: for entry 2, i is 8 and 8/3 = 2.
            for (int i = 0; i < j;)
            {
                int rV = R - (_indexColor[i++] & 255);
                int gV = G - (_indexColor[i++] & 255);
                int bV = B - (_indexColor[i] & 255);
                int t = rV * rV + gV * gV + bV * bV;
                int d = i / 3;
                if (wasThere[d] && t < r)
                {
                    r = t;
                    b = d;
                }
                i++;
            }
            // If no entry is marked in wasThere the result is 0; with no palette it is -1.
            colorIndex = b;
        }
        return colorIndex;
    }

    /// <summary>
    /// 读取图片像素
    /// </summary>
    private void GetImagePixels()
    {
        int count = 0;
        // The frame is copied into a new Bitmap before locking, and that copy is disposed at the
        // end.
        Bitmap bitmap = new Bitmap(_currentImage);
        BitmapPixelAccessor reader = new BitmapPixelAccessor(bitmap);
        reader.Lock();
        colorList = new List<Color>();
        _currentImageBytes = new byte[3 * _currentImage.Width * _currentImage.Height];
        for (int y = 0; y < _currentImage.Height; y++)
        {
            for (int x = 0; x < _currentImage.Width; x++)
            {
                Color color = reader.GetPixel(x, y);
                colorList.Add(color);
                // Bytes are stored per pixel as B, G, R in row order, the order GetImageColors
                // reads them back.
                _currentImageBytes[count++] = color.B;
                _currentImageBytes[count++] = color.G;
                _currentImageBytes[count++] = color.R;
            }
        }
        reader.Unlock();
        bitmap.Dispose();
    }

    /// <summary>
    /// 写图形控制扩展
    /// </summary>
    private void WriteGraphicsControlExtension()
    {
        // 33, 249 and 4 are the extension introducer, the graphic control label and the block
        // size.
        _fs.WriteByte(33);
        _fs.WriteByte(249);
        _fs.WriteByte(4);
        int transp = 0;
        int disp = 0;
        // With a transparent colour, the first frame gets disposal value 4 (disposal method 1 in
        // bits 2 to 4) and no transparency flag; later frames get the transparency flag and no
        // disposal.
        if (_transparent.HasValue)
        {
            if (_first)
            {
                transp = 0;
                disp = 4;
            }
            else
            {
                transp = 1;
                disp = 0;
            }
        }
        // An absent transparent colour (index -1) clears the flag and writes index 0, since
        // Convert.ToByte would throw on -1.
        if (_transIndex == -1)
        {
            transp = 0;
            _transIndex = 0;
        }
        _fs.WriteByte(Convert.ToByte(0 | disp | transp));
        // The delay is written little-endian in hundredths, followed by the transparent index and
        // the block terminator 0.
        WriteShort(_delay);
        _fs.WriteByte(Convert.ToByte(_transIndex));
        _fs.WriteByte(0);
    }

    /// <summary>
    /// 写图像描述
    /// </summary>
    /// <param name="wid">宽度</param>
    /// <param name="heig">高度</param>
    /// <param name="left">左端位置</param>
    /// <param name="top">顶端位置</param>
    private void WriteImageDescriptor(int wid, int heig, int left, int top)
    {
        // 44 (0x2C) starts an image descriptor; position and size follow as little-endian 16-bit
        // values.
        _fs.WriteByte(44);
        WriteShort(left);
        WriteShort(top);
        WriteShort(wid);
        WriteShort(heig);
        // Packed byte 0 on the first frame means no local table, so the global one applies; later
        // frames set 0x80 with size 7 for the 256-entry local table AddFrame writes next.
        if (_first)
        {
            _fs.WriteByte(0);
        }
        else
        {
            _fs.WriteByte(Convert.ToByte(0x80 | _paletteSize));
        }
    }

    /// <summary>
    /// 写逻辑屏幕描述
    /// </summary>
    private void WriteLogicalScreenDescriptor()
    {
        WriteShort(_width);
        WriteShort(_height);
        // 0xF0 | 7 = 0xF7: global colour table present, 8-bit colour resolution, unsorted, 256
        // entries; background index and aspect ratio follow as 0.
        _fs.WriteByte(Convert.ToByte(0xF0 | _paletteSize));
        _fs.WriteByte(0);
        _fs.WriteByte(0);

    }

    /// <summary>
    /// 写Netscape应用程序扩展块
    /// </summary>
    private void WriteNetscapeExtension()
    {
        // Application extension: introducer 33, label 255, an 11-byte identifier, then a 3-byte
        // sub-block with id 1 and the loop count, then terminator 0.
        _fs.WriteByte(33);
        _fs.WriteByte(255);
        _fs.WriteByte(11);
        WriteString("NETSCAPE2.0");
        _fs.WriteByte(3);
        _fs.WriteByte(1);
        WriteShort(_repeat);
        _fs.WriteByte(0);
    }
    /// <summary>
    /// 写调色板表
    /// </summary>
    private void WriteColorTable()
    {
        _fs.Write(_indexColor, 0, _indexColor.Length);
        // Pads the palette with zeros to 768 bytes; for a longer palette n is negative and nothing
        // is added.
        int n = 3 * 256 - _indexColor.Length;
        for (int i = 0; i < n; i++)
        {
            _fs.WriteByte(0);
        }
    }

    /// <summary>
    /// 写图片数据流
    /// </summary>
    private void WritePixels(int wid, int heig)
    {
        // The index array is encoded with _colorDepth, fixed at 8 by GetImageColors.
        LzwEncoder encoder = new LzwEncoder(wid, heig, _indexedResultImage, _colorDepth);
        encoder.Encode(_fs);
    }

    /// <summary>
    /// 写注释扩展块
    /// </summary>
    /// <param name="str">字符串</param>
    private void WriteComment(string str)
    {
        _fs.WriteByte(33);
        _fs.WriteByte(254);
        // The text goes into one sub-block whose length is a single byte, so it has to fit in 255
        // ASCII bytes.
        byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str);
        _fs.WriteByte((byte)bytes.Length);
        _fs.Write(bytes, 0, bytes.Length);
        _fs.WriteByte(0);
    }

    /// <summary>
    /// 十六进制字符串转字节数组
    /// </summary>
    static public byte[] HexToBytes(String code)
    {
        int i;
        if (code.Length % 2 == 1)
        {
            // An odd-length string gets a leading zero: "ABC" becomes "0ABC" and yields 0x0A,
            // 0xBC; a non-hex pair makes Convert.ToByte throw.
            code = code.PadLeft(code.Length + 1, '0');
        }
        int nLth = code.Length / 2;   //长度除以2
        byte[] bytes = new byte[nLth];
        using (StringReader sr = new StringReader(code))
        {
            for (i = 0; i < nLth; i++)
            {
                bytes[i] = Convert.ToByte(new string(new char[2] { (char)sr.Read(), (char)sr.Read() }), 16);
            }
        }
        return bytes;
    }
    /// <summary>
    /// 写入int
    /// </summary>
    private void WriteShort(int val)
    {
        // Little-endian 16 bits: 300 is written as 0x2C then 0x01, and only the low 16 bits of val
        // are kept.
        _fs.WriteByte(Convert.ToByte(val & 255));
        _fs.WriteByte(Convert.ToByte((val >> 8) & 255));
    }

    /// <summary>
    /// 写入字符串
    /// </summary>
    private void WriteString(string s)
    {
        char[] ca = s.ToCharArray();
        foreach (char c in ca)
        {
            // Each char is cast to one byte, so outside a checked context only its low 8 bits are
            // kept.
            _fs.WriteByte((Byte)c);
        }
    }
    #endregion
    #region IDisposable 成员

    public void Dispose()
    {
        _start = false;
        try
        {
            // After Finish _fs is null, so this throw is caught and nothing more is written;
            // otherwise a comment block and the trailer end the file. Every exception here is
            // swallowed.
            if (_fs == null)
            {
                throw new Exception("没有打开文件进行写入");
            }
            WriteComment("Write in complate");
            _fs.WriteByte(59);
            _fs.Flush();
            if (_openFile)
            {
                _fs.Close();
            }
        }
        catch (Exception) { }
        _transIndex = 0;
        _fs = null;
        _currentImage = null;
        _currentImageBytes = null;
        _indexedResultImage = null;
        _indexColor = null;
        _openFile = false;
        _first = true;
    }

    #endregion
}
