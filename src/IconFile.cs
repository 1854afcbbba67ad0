/*
 * Reads ICO data into a list of 32-bit ARGB bitmaps and writes such a list back out as ICO bytes,
 * to a file, a byte array or a stream. On load, the image directory is walked one entry at a time,
 * and `header` doubles as the cursor holding the current image's size and data offset.
 * `DecodeImage` reads each image's bitmap header, fills `currentBitmap` through the parser for its
 * bit depth, and the loader then appends that bitmap to `images`. On save, each image is turned
 * into BMP-style data, a 16-byte directory entry is written for it with a running data offset, and
 * the data blocks follow in the same order. Images must be present, from a constructor or
 * `SetImages`, before any save method is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Collections;

/// <summary>
/// 图标操作类
/// </summary>
public sealed partial class IconFile
{
    /// <summary>
    /// Parsed directory state; while loading, its offset points at the image being decoded, and
    /// each save method replaces it with a fresh one to build directory entries.
    /// </summary>
    private IconHeader header;
    /// <summary>
    /// Output slot of DecodeImage, read by LoadFromBytes right after each decode.
    /// </summary>
    private Bitmap currentBitmap;
    /// <summary>
    /// Holds the decoded images in directory order, or whatever list SetImages supplied; the save
    /// methods read from it by index.
    /// </summary>
    private IList<System.Drawing.Image> images = new List<System.Drawing.Image>();   //所有图标的集合

    /// <summary>
    /// 通过一个ico图标文件加载
    /// </summary>
    /// <param name="path">Ico图标文件的路径</param>
    public IconFile(string path)
    {
        byte[] temp = File.ReadAllBytes(path);
        LoadFromBytes(temp);
    }

    #region 构造函数
    /// <summary>
    /// 通过指定图标的字节数组加载图标，字节数组不符合ICO文件格式时会引发异常
    /// </summary>
    /// <param name="icoBytes">符合ICO文件规则的字节数组</param>
    public IconFile(byte[] icoBytes)
    {
        LoadFromBytes(icoBytes);
    }

    /// <summary>
    /// 初始化一个空的图标对象
    /// 初始化后需要通过SetImages传入图像集合
    /// </summary>
    public IconFile()
    {
    }
    #endregion

    #region 解析ico字节方法
    /// <summary>
    /// 将ico主文件头中读取到的字节转化为信息类型并填充过对相应的值
    /// </summary>
    private void LoadFromBytes(byte[] temp)
    {
        // Only the count and the first entry are taken from the directory here; width and height
        // are then replaced for each image from that image's own bitmap header.
        header = new IconHeader(temp);
        for (int j = 0; j < header.GetCount(); j++)
        {
            // biWidth sits 4 bytes into the 40-byte bitmap header; only its low 16 bits are read,
            // then cut to a byte.
            header.SetWidth((byte)BitConverter.ToInt16(temp, (int)(header.GetImageOffset() + 4)));
            // biHeight covers the colour rows plus the mask rows, so it is halved; a 32x32 image
            // stores 64 here.
            header.SetHeight((byte)(BitConverter.ToInt16(temp, (int)(header.GetImageOffset() + 8)) / 2));
            // biBitCount sits at byte 14 of the bitmap header and chooses the parser in
            // DecodeImage.
            short bitCount = BitConverter.ToInt16(temp, (int)(header.GetImageOffset() + 14));
            // Pixel data, including any palette, starts right after the 40-byte bitmap header.
            this.DecodeImage(bitCount, temp, (int)(header.GetImageOffset() + 40));
            images.Add(currentBitmap);

            // Reads the next image's offset. Entries start at byte 6 and are 16 bytes each, with
            // the offset at +12, so entry j+1's offset is at 16*(j+1)+18; for j=0 that is byte 34.
            // The bytes are copied in little-endian order.
            byte[] tempImgByteOff = new byte[4];
            tempImgByteOff[3] = temp[(j + 1) * 16 + 18 + 3];
            tempImgByteOff[2] = temp[(j + 1) * 16 + 18 + 2];
            tempImgByteOff[1] = temp[(j + 1) * 16 + 18 + 1];
            tempImgByteOff[0] = temp[(j + 1) * 16 + 18];
            header.SetImageOffset(BitConverter.ToUInt32(tempImgByteOff, 0));
        }
    }
    #endregion

    #region 解析成32位图像的5个方法
    /// <summary>
    ///  解析32位24真彩色图 
    /// </summary>
    private void Parse32Bit(byte[] bits, byte[] pixel, int offset, int width, int height, int bits_length, BitmapData bmpData)
    {
        int y_pixelValue = 0;					//水平坐标方向的变量
        int y_dataValue = bmpData.Height - 1;			//垂直坐标方向的变量
        // Rows are stored bottom-up, so the first source row fills the last bitmap row.
        for (; y_dataValue != -1; y_dataValue--)
        {
            y_pixelValue = y_dataValue * bmpData.Stride;
            for (int x_pixelValue = 0; x_pixelValue != bmpData.Width; x_pixelValue++)
            {
                // All four bytes are copied as stored, so alpha comes from the data and the mask
                // after the colour rows is not read.
                pixel[y_pixelValue + x_pixelValue * 4] = bits[offset];   //b
                pixel[y_pixelValue + x_pixelValue * 4 + 1] = bits[offset + 1]; //g
                pixel[y_pixelValue + x_pixelValue * 4 + 2] = bits[offset + 2]; //r
                pixel[y_pixelValue + x_pixelValue * 4 + 3] = bits[offset + 3]; //a
                offset += 4;
            }
        }
    }

    /// <summary>
    /// 解析24位24真彩色图
    /// </summary>
    private void Parse24Bit(byte[] bits, byte[] pixel, int offset, int width, int height, int bits_length, BitmapData bmpData)
    {
        // Mask row length: one bit per pixel rounded up to whole bytes, then up to a multiple of
        // 4. Width 20 gives 3 bytes, padded to 4; width 16 gives 2, padded to 4.
        int linebytes = width / 8;									//一行总共的字节数（bits）
        int mod = width % 8;											//一行上给出的像素值数量是否能铺满所有字节
        // Only `linebytes++` is under the if; `mod = linebytes % 4` runs in every case.
        if (mod != 0) linebytes++; mod = linebytes % 4;		//一行所占字节数如果不能被4整除则补够					
        if (mod != 0) linebytes += 4 - mod;
        byte[] recv_bits = new byte[linebytes * height];		//新建透明掩码数据缓存
        // bits_length arrives as offset + width*height*3, the byte where the mask starts.
        Array.Copy(bits, bits_length, recv_bits, 0, recv_bits.Length);  //复制数据
        // After reversal, BitArray's LSB-first indexing puts the leftmost pixel of each byte at
        // the lowest index.
        for (int i = 0; i != recv_bits.Length; i++)
            recv_bits[i] = ReverseBits(recv_bits[i]);					//每8位颠倒 -> 满足为数据最终sata的方位从左往右一次减小 因为按位运算是从低位向高位运算

        BitArray bits_binary = new BitArray(recv_bits);
        int counter = 0;
        int viewline = 0;

        for (int i = bmpData.Height - 1; i != -1; i--)
        {
            // Bit index where this row's mask starts; the first pass (i = Height-1) starts at 0,
            // matching the bottom-up storage.
            viewline = (height - 1 - i) * (linebytes * 8);							//每行需偏移的位数
            counter = i * bmpData.Stride;											//每行需要偏移的值

            for (int j = 0; j != bmpData.Width; j++)
            {
                // Colour bytes are read one after another, 3 per pixel, with no skip between rows.
                pixel[counter + j * 4] = bits[offset];	//b							//写入数据
                pixel[counter + j * 4 + 1] = bits[offset + 1];//g
                pixel[counter + j * 4 + 2] = bits[offset + 2];//r
                pixel[counter + j * 4 + 3] = 255;//a
                // A set mask bit makes the pixel fully transparent; otherwise alpha stays 255.
                if (bits_binary[viewline] == true)							//方便按位读取数据
                    pixel[counter + j * 4 + 3] = 0;
                offset += 3;
                viewline++;
            }
        }
    }

    /// <summary>
    ///  解析8位256色图
    /// </summary>
    private void Parse8Bit(byte[] bits, byte[] pixel, int offset, int width, int height, int bits_length, BitmapData bmpData)
    {
        int counter = 0;
        byte[] recv_bits;
        Hashtable pixelTable = new Hashtable();
        // 256 palette entries of 4 bytes (blue, green, red, fourth byte), keyed by the index as a
        // decimal string.
        for (int i = 0; i != 256; i++)						//调色表
        {
            pixelTable.Add(i.ToString(), Color.FromArgb(bits[offset + 3], bits[offset + 2], bits[offset + 1], bits[offset]));
            offset += 4;
        }

        // Recomputed after the palette has moved offset: the mask begins one byte per pixel after
        // the palette, so a 16x16 image's mask starts 1024 + 256 bytes past the original offset.
        bits_length = width * height + offset;						//设置源数据中的数据终点位置
        int linebytes = width / 8;								//一行总共的字节数（bits）
        int mod = width % 8;										//一行上给出的像素值数量是否能铺满所有字节
        if (mod != 0) linebytes++; mod = linebytes % 4;				
        if (mod != 0) linebytes += 4 - mod;
        recv_bits = new byte[linebytes * height];					            //构造色彩信息缓存
        Array.Copy(bits, bits_length, recv_bits, 0, recv_bits.Length);  //复制色彩信息数据
        for (int i = 0; i != recv_bits.Length; i++)
            recv_bits[i] = ReverseBits(recv_bits[i]);					//每八位颠倒		

        BitArray bits_binary = new BitArray(recv_bits);
        int viewline = 0;

        for (int i = bmpData.Height - 1; i != -1; i--)
        {
            viewline = (height - 1 - i) * (linebytes * 8);							//每行需偏移的位数
            counter = i * bmpData.Stride;											//每行需要偏移的值			

            for (int j = 0; j != bmpData.Width; j++)
            {
                byte key = bits[offset]; //颜色索引ID 需要参照调色表ID
                // The palette's alpha is never used; only B, G and R are copied, and alpha comes
                // from the mask below.
                Color col = (Color)pixelTable[key.ToString()];			//为预先构造好的32位二进制内容赋值			
                pixel[counter + j * 4] = col.B;							//这里将color.r,g,b值分别赋于空数组中的32位内容相应位置
                pixel[counter + j * 4 + 1] = col.G;                     //这样32位二进制内容无论是否使用的RGBA颜色模式都能正确解析
                pixel[counter + j * 4 + 2] = col.R;                     //ico头尾文件中存储的色彩信息一般为BGRA颜色模式。
                pixel[counter + j * 4 + 3] = 255;

                if (bits_binary[viewline] == true)							//方便按位读取数据
                    pixel[counter + j * 4 + 3] = 0;

                offset++;
                viewline++;
            }
        }
    }

    /// <summary>
    ///  解析4位16色图
    /// </summary>
    private void Parse4Bit(byte[] bits, byte[] pixel, int offset, int width, int height, int bits_length, BitmapData bmpData)
    {
        int counter = 0;
        byte[] recv_bits;
        Hashtable pixelTable = new Hashtable();
        // 16 palette entries of 4 bytes each, keyed the same way as in Parse8Bit.
        for (int i = 0; i != 16; i++)					//调色表
        {
            pixelTable.Add(i.ToString(), Color.FromArgb(bits[offset + 3], bits[offset + 2], bits[offset + 1], bits[offset]));
            offset += 4;
        }
        // Two pixels per byte, so a 16x16 image has 128 index bytes before its mask.
        bits_length = width * height / 2 + offset;					//设置源数据中的数据终点位置
        int linebytes = width / 8;								//一行总共的字节数（bits）
        int mod = width % 8;									//一行上给出的像素值数量是否能铺满所有字节
        if (mod != 0) linebytes++; mod = linebytes % 4;				
        if (mod != 0) linebytes += 4 - mod;
        recv_bits = new byte[linebytes * height];				//构造色彩信息缓存
        Array.Copy(bits, bits_length, recv_bits, 0, recv_bits.Length);  //复制色彩信息数据
        for (int i = 0; i != recv_bits.Length; i++)
            recv_bits[i] = ReverseBits(recv_bits[i]);				//每八位颠倒			

        BitArray bits_binary = new BitArray(recv_bits);
        // High nibble first; the flag is not reset per row, so the nibble order continues across
        // row ends.
        bool begin = true;
        int viewline = 0;

        for (int i = bmpData.Height - 1; i != -1; i--)
        {
            viewline = (height - 1 - i) * (linebytes * 8);							//每行需偏移的位数
            counter = i * bmpData.Stride;											//每行需要偏移的值					
            for (int j = 0; j != bmpData.Width; j++)
            {
                byte key = bits[offset];//颜色索引
                if (begin)//索引
                {
                    key = (byte)((key & 0xf0) >> 4);
                    begin = false;
                }
                else
                {
                    key = (byte)(key & 0x0f);
                    begin = true;
                    // Offset moves on only after the low nibble, so each byte serves two pixels.
                    offset++;
                }

                Color col = (Color)pixelTable[key.ToString()];			//为预先构造好的32位二进制内容赋值
                pixel[counter + j * 4] = col.B;							//这里将color.r,g,b值分别赋于空数组中的32位内容相应位置
                pixel[counter + j * 4 + 1] = col.G;                     //这样32位二进制内容无论是否使用的RGBA颜色模式都能正确解析
                pixel[counter + j * 4 + 2] = col.R;                     //ico头尾文件中存储的色彩信息一般为BGRA颜色模式。
                pixel[counter + j * 4 + 3] = 255;

                if (bits_binary[viewline] == true)						//方便按位读取数据				
                    pixel[counter + j * 4 + 3] = 0;

                viewline++;
            }
        }
    }

    /// <summary>
    ///  解析1位双色图
    /// </summary>
    private void Parse1Bit(byte[] bits, byte[] pixel, int offset, int width, int height, int bits_length, BitmapData bmpData)
    {
        int counter = 0;
        byte[] recv_bits;
        Hashtable pixelTable = new Hashtable();
        // Two palette entries of 4 bytes.
        for (int i = 0; i != 2; i++)							//调色表
        {
            pixelTable.Add(i.ToString(), Color.FromArgb(bits[offset + 3], bits[offset + 2], bits[offset + 1], bits[offset]));
            offset += 4;
        }
        int linebytes = width / 8;										//一行总共的字节数（bits）
        int mod = width % 8;										//一行上给出的像素值数量是否能铺满所有字节
        if (mod != 0) linebytes++; mod = linebytes % 4;	
        if (mod != 0) linebytes += 4 - mod;
        // At 1 bit per pixel, colour rows and mask rows have the same padded length; width 20 and
        // height 20 give 4 bytes per row and 80 bytes of colour data.
        bits_length = linebytes * height + offset;					//设置源数据中的数据终点位置（色彩行与掩码行一样补齐4字节）
        recv_bits = new byte[linebytes * height];				//构造色彩信息缓存
        Array.Copy(bits, bits_length, recv_bits, 0, recv_bits.Length);  //复制色彩信息数据
        for (int i = 0; i != recv_bits.Length; i++)
            recv_bits[i] = ReverseBits(recv_bits[i]);				//每八位颠倒			

        BitArray bits_binary = new BitArray(recv_bits);
        int r = 7;							//设置索引移动边界
        int viewline = 0;

        for (int i = bmpData.Height - 1; i != -1; i--)
        {
            viewline = (height - 1 - i) * (linebytes * 8);							//每行需偏移的位数
            counter = i * bmpData.Stride;											//每行需要偏移的值					
            // Each row is read from its own padded start. For i = Height-1 this is bits_length -
            // linebytes*Height, the first row after the palette, and each smaller i is one padded
            // row further on.
            offset = bits_length - linebytes * (i + 1); r = 7;						//每行色彩数据从补齐后的行首开始
            for (int j = 0; j != bmpData.Width; j++)
            {
                byte key = bits[offset];													//颜色索引
                // BitArray index 7 is the byte's high bit, so counting r down from 7 reads the
                // leftmost pixel first.
                BitArray key_binary = new BitArray(new byte[] { key });  //8个像素点
                if (key_binary[r])															//按位读取数据
                    key = 1;
                else
                    key = 0;

                // After bit 0 the next byte is taken and r goes back to 7.
                if (r == 0) { offset++; r = 7; }											//移动截取边界，当数据刚好8位时，切换到下个字节。
                else r--;

                Color col = (Color)pixelTable[key.ToString()];			//为预先构造好的32位二进制内容赋值
                pixel[counter + j * 4] = col.B;							//这里将color.r,g,b值分别赋于空数组中的32位内容相应位置
                pixel[counter + j * 4 + 1] = col.G;                     //这样32位二进制内容无论是否使用的RGBA颜色模式都能正确解析
                pixel[counter + j * 4 + 2] = col.R;                     //ico头尾文件中存储的色彩信息一般为BGRA颜色模式。
                pixel[counter + j * 4 + 3] = 255;

                if (bits_binary[viewline] == true)						//方便按位读取数据					
                    pixel[counter + j * 4 + 3] = 0;

                viewline++;
            }
        }
    }
    #endregion

    /// <summary>
    /// 按图像的位深把数据解析为32位图像
    /// </summary>
    private void DecodeImage(short bitCount, byte[] bits, int offset)
    {
        // Size comes from the values LoadFromBytes just put into header.
        int width = header.GetWidth();
        int height = header.GetHeight();
        // A new bitmap is made for every image and handed back through currentBitmap.
        currentBitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        BitmapData bmpData = currentBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
        // Staging buffer sized by the locked stride; the parsers write into it and it is copied to
        // the bitmap at the end.
        byte[] pixel = new byte[bmpData.Stride * bmpData.Height];       //32位图像数据缓存
        // Start of the mask, taken as the end of the colour data without counting any palette; the
        // 1-, 4- and 8-bit parsers compute their own value after reading the palette.
        int bits_length = 0;                                            //透明信息在源数据中的起点
        switch (bitCount)
        {
            case 1:
                bits_length = width * height / 8 + offset;
                Parse1Bit(bits, pixel, offset, width, height, bits_length, bmpData);
                break;
            case 4:
                bits_length = width * height / 2 + offset;
                Parse4Bit(bits, pixel, offset, width, height, bits_length, bmpData);
                break;
            case 8:
                bits_length = width * height + offset;
                Parse8Bit(bits, pixel, offset, width, height, bits_length, bmpData);
                break;
            case 24:
                bits_length = width * height * 3 + offset;
                Parse24Bit(bits, pixel, offset, width, height, bits_length, bmpData);
                break;
            case 32:
                bits_length = width * height * 4 + offset;
                Parse32Bit(bits, pixel, offset, width, height, bits_length, bmpData);
                break;
            default:
                // Depths other than 1, 4, 8, 24 and 32 throw.
                throw new Exception(StringTable.GetString(1503816598));
        }
        // The buffer must be copied to Scan0 before UnlockBits, or the decoded pixels never reach
        // the bitmap.
        Marshal.Copy(pixel, 0, bmpData.Scan0, pixel.Length);           //写回位图
        currentBitmap.UnlockBits(bmpData);
    }

    #region 将传入图像转化为图标字节

    /// <summary>
    /// 将一张图片保存为一个图标文件
    /// </summary>
    /// <param name="path"></param>
    public void SaveToFile(string path, bool spourceAA)
    {
        // With no images, no file is created or truncated.
        if (images.Count == 0)return;					//是否含有任何图像
        
        // FileMode.Create overwrites an existing file.
        FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
        // A fresh header starts with image size 0 and colour count 0, which the first offset step
        // and every entry depend on.
        header = new IconHeader();			//初始化ICOHEADER，并写入

        // ICONDIR: two reserved zero bytes, then type 1.
        fs.Write(new byte[] { 0, 0, 1, 0 }, 0, 4);			//写IcoType
        // Image count as a 16-bit little-endian value.
        fs.Write(BitConverter.GetBytes((ushort)images.Count), 0, 2);	//写xCount

        List<byte[]> bitByteList = new List<byte[]>();//命名 文件中图像实际位数组列表

        //计算写到文件中图像真实位数据
        header.SetImageOffset((uint)(images.Count * 16 + 6));
        // The running offset starts at 6 + 16*count, the first byte after the directory. Each pass
        // adds the previous image's size before storing the current one, so with sizes 1000 and
        // 2000 and two images the offsets are 38 and 1038.
        for (int i = 0; i != images.Count; i++)
        {
            // Entry width and height are single bytes; the stream is closed before the throw, but
            // the bytes already written stay in the file.
            if (images[i].Width > 255 || images[i].Height > 255)
            {
                fs.Close();
                throw new Exception("invalid ico file");

            }

            byte[] imgByte = new byte[10];
            // spourceAA chooses the mask-building encoder over a plain BMP save.
            if (spourceAA == true) imgByte = ConvertTo32BitIconBytes(i);			//最高像素
            else imgByte = ConvertToIconBytes(i);									//最高像素

            header.SetHeight((byte)GetImages()[i].Height);				//写第i张图的bHeight
            header.SetWidth((byte)GetImages()[i].Width);				//写第i张图的bWidth
            // This must come before SetImageSize: on the first pass the size is still 0, and later
            // passes add the previous image's length.
            header.SetImageOffset(header.GetImageOffset() + header.GetImageSize());						//写偏移量

            header.SetImageSize((uint)imgByte.Length);				//第i张图的picture数据长度				

            bitByteList.Add(imgByte);
            // Entries are written in image order, and the data blocks below follow in that same
            // order, so the offsets line up.
            fs.Write(header.GetEntryBytes(), 0, 16);				//写Entrys1-n (byte)
        }

        //写数据到文件中
        for (int i = 0; i != bitByteList.Count; i++)
        {
            // Writes height*2 into biHeight at bytes 8-11 of each block. The arrays were measured
            // earlier, so the sizes in the entries stay valid.
            byte[] tempByte1 = BitConverter.GetBytes((uint)(images[i].Height * 2));		//万恶的微软  其实是Height*2而不是height。

            bitByteList[i][8] = tempByte1[0];
            bitByteList[i][9] = tempByte1[1];
            bitByteList[i][10] = tempByte1[2];
            bitByteList[i][11] = tempByte1[3];

            fs.Write(bitByteList[i], 0, bitByteList[i].Length);	//写picture位图数据
        }
        fs.Close();
    }

    /// <summary>
    /// 将一张图片保存为一个图标文件的字节数组
    /// </summary>
    /// <param name="spourceAA"></param>
    public byte[] SaveToBytes(bool spourceAA)
    {
        // Returns null instead of throwing when there are no images.
        if (images.Count == 0) return null;					//是否含有任何图像
        // Builds the same layout as SaveToFile in memory.
        System.IO.Stream fs = new System.IO.MemoryStream();
        header = new IconHeader();			//初始化ICOHEADER，并写入

        fs.Write(new byte[] { 0, 0, 1, 0 }, 0, 4);			//写IcoType
        fs.Write(BitConverter.GetBytes((ushort)images.Count), 0, 2);	//写xCount

        List<byte[]> bitByteList = new List<byte[]>();//命名 文件中图像实际位数组列表
        //计算写到文件中图像真实位数据
        header.SetImageOffset((uint)(images.Count * 16 + 6));
        for (int i = 0; i != images.Count; i++)
        {
            // Any image over 255 pixels in either direction throws after closing the memory
            // stream.
            if (images[i].Width > 255 || images[i].Height > 255)
            {
                fs.Close();
                throw new Exception("invalid ico file");
            }

            byte[] imgByte = new byte[10];
            if (spourceAA == true) imgByte = ConvertTo32BitIconBytes(i);			//最高像素
            else imgByte = ConvertToIconBytes(i);									//最高像素

            header.SetHeight((byte)GetImages()[i].Height);				//写第i张图的bHeight
            header.SetWidth((byte)GetImages()[i].Width);				//写第i张图的bWidth
            header.SetImageOffset(header.GetImageOffset() + header.GetImageSize());						//写偏移量

            header.SetImageSize((uint)imgByte.Length);				//第i张图的picture数据长度				

            bitByteList.Add(imgByte);
            fs.Write(header.GetEntryBytes(), 0, 16);				//写Entrys1-n (byte)
        }

        //写数据到文件中
        for (int i = 0; i != bitByteList.Count; i++)
        {
            byte[] tempByte1 = BitConverter.GetBytes((uint)(images[i].Height * 2));		//万恶的微软  其实是Height*2而不是height。
            bitByteList[i][8] = tempByte1[0];
            bitByteList[i][9] = tempByte1[1];
            bitByteList[i][10] = tempByte1[2];
            bitByteList[i][11] = tempByte1[3];

            fs.Write(bitByteList[i], 0, bitByteList[i].Length);	//写picture位图数据
        }
        // The rewind is needed because ReadStreamBytes reads from the current position.
        fs.Seek(0, SeekOrigin.Begin);
        var icoBytes = this.ReadStreamBytes(fs);
        return icoBytes;
    }

    /// <summary>
    /// 得到图标的内存流，必须先通过SetImages设置图像集合
    /// 如果没有设置图像则引发异常
    /// </summary>
    /// <param name="spourceAA"></param>
    /// <returns></returns>
    public MemoryStream SaveToStream(bool spourceAA)
    {
        // Unlike SaveToBytes, an empty list throws here.
        if (images.Count == 0) throw new Exception("请先初始化Image实例的值");					//是否含有任何图像

        // Same layout as SaveToFile; the stream is returned open, and the caller takes over
        // disposing it.
        MemoryStream fs = new MemoryStream();
        header = new IconHeader();			//初始化ICOHEADER，并写入

        fs.Write(new byte[] { 0, 0, 1, 0 }, 0, 4);			//写IcoType
        fs.Write(BitConverter.GetBytes((ushort)images.Count), 0, 2);	//写xCount

        List<byte[]> bitByteList = new List<byte[]>();//命名 文件中图像实际位数组列表
        //计算写到文件中图像真实位数据
        header.SetImageOffset((uint)(images.Count * 16 + 6));
        for (int i = 0; i != images.Count; i++)
        {
            if (images[i].Width > 255 || images[i].Height > 255)
            {
                fs.Close();
                throw new Exception("invalid ico file");
            }

            byte[] imgByte = new byte[10];
            if (spourceAA == true) imgByte = ConvertTo32BitIconBytes(i);			//最高像素
            else imgByte = ConvertToIconBytes(i);									//最高像素

            header.SetHeight((byte)GetImages()[i].Height);				//写第i张图的bHeight
            header.SetWidth((byte)GetImages()[i].Width);				//写第i张图的bWidth
            header.SetImageOffset(header.GetImageOffset() + header.GetImageSize());						//写偏移量

            header.SetImageSize((uint)imgByte.Length);				//第i张图的picture数据长度				

            bitByteList.Add(imgByte);
            fs.Write(header.GetEntryBytes(), 0, 16);				//写Entrys1-n (byte)
        }

        //写数据到文件中
        for (int i = 0; i != bitByteList.Count; i++)
        {
            byte[] tempByte1 = BitConverter.GetBytes((uint)(images[i].Height * 2));		//万恶的微软  其实是Height*2而不是height。
            bitByteList[i][8] = tempByte1[0];
            bitByteList[i][9] = tempByte1[1];
            bitByteList[i][10] = tempByte1[2];
            bitByteList[i][11] = tempByte1[3];

            fs.Write(bitByteList[i], 0, bitByteList[i].Length);	//写picture位图数据
        }
        // Rewound so the caller can read from the first byte.
        fs.Seek(0, SeekOrigin.Begin);
        return fs;
    }

    #endregion

    /// <summary>
    /// 得到此对象相应的所有ico图像集合
    /// </summary>
    /// <returns></returns>
    public IList<System.Drawing.Image> GetImages()
    {
        // Returns the live list, so edits to it change what later saves write.
        return images;
    }

    /// <summary>
    /// 设置此对象相应的图像集合
    /// </summary>
    /// <param name="icoImages"></param>
    public void SetImages(IList<System.Drawing.Image> icoImages)
    {
        // Stores the caller's list reference, replacing any images loaded from ICO data.
        this.images = icoImages;
    }

    #region 32位色彩图像转化为ico字所需要的图像数据
    /// <summary>
    ///  转化成32位图 
    /// </summary>
    /// <returns></returns>
    private byte[] ConvertTo32BitIconBytes(int index)
    {
        // Builds a DIB with a 40-byte header, bottom-up 3-byte colour rows and a padded 1-bit mask
        // built from alpha.
        int width = images[index].Width;
        int height = images[index].Height;
        Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);

        //绘制成32位全彩Bitmap方式。
        Graphics g = Graphics.FromImage(bitmap);							//新建画布的图像引擎
        // Drawing onto a 32bpp ARGB bitmap of the same size turns any source format into 4-byte
        // BGRA pixels.
        g.DrawImage(images[index], 0, 0, width, height);								//画布中绘制相应的图像
        g.Dispose();                                                        //释放资源

        //提取色彩信息
        BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);//锁定位图 
        // Three bytes per pixel with no row padding.
        byte[] originaldata = new byte[width * height * 3];	//声明所描述的图形在剥掉透明色彩右的数据数组  32位的图片为24位的色彩值
        byte[] pixel = new byte[width * height * 4];			//声明所描述的图像的数组	   32位图上色彩信息全在里面
        // For 32bpp the stride is width*4, so this copies the whole image.
        Marshal.Copy(bmpData.Scan0, pixel, 0, pixel.Length);//复制位图信息到pixel缓存中，已备截取
        bitmap.UnlockBits(bmpData);							//解锁位图

        // Mask rows are padded the same way as in the parsers; width 20 gives 4 bytes per row.
        int linebytes = bitmap.Width / 8;								//计算32图每行所占字节数
        if (bitmap.Width % 8 != 0) linebytes++;							//不足8位的像素也占一个字节
        int mod = linebytes % 4;								//是否需要补齐
        if (mod != 0) linebytes += 4 - mod;
        byte[] bitsbuf = new byte[linebytes * height];			 //存储二进制透明信息数组

        int i_pixelValue = 0;
        int row = 0;
        int x = 0;
        int y = 0;
        int bitCount = 0;
        // i walks the source from its last row up, while row counts output rows, giving the
        // bottom-up order ICO expects.
        for (int i = height - 1; i != -1; i--, row++)					//反序按ico字节等顺序填充32颜色位图信息源数组
        {
            y = row * linebytes;
            i_pixelValue = row * width * 3;
            bitCount = 0;													//每行从字节的最高位开始

            // The Stride value is still held in bmpData after unlocking; only pixel, not Scan0, is
            // read.
            x = i * bmpData.Stride;

            for (int j = 0; j != width; j++)
            {
                originaldata[i_pixelValue] = pixel[x];
                originaldata[i_pixelValue + 1] = pixel[x + 1];
                originaldata[i_pixelValue + 2] = pixel[x + 2];

                // Only alpha exactly 255 gives mask bit 0 (opaque); partial alpha becomes
                // transparent. Bits shift in from the right, so after 8 pixels the first pixel
                // sits in the high bit.
                if (pixel[x + 3] == 255) bitsbuf[y] = (byte)(bitsbuf[y] << 1 & 0xfe);//为每个像素生成透明信息
                else bitsbuf[y] = (byte)(bitsbuf[y] << 1 | 0x01);
                x += 4;
                i_pixelValue += 3;
                bitCount++;
                // Every 8 pixels the mask moves to the next byte of the row.
                if (bitCount % 8 == 0)
                {
                    y++;
                    bitCount = 0;
                }

            }
            // Left-aligns a partial last byte; width 20 leaves 4 bits in the third byte, which are
            // shifted up by 4. The fourth byte stays 0 as padding.
            if (bitCount != 0) bitsbuf[y] = (byte)(bitsbuf[y] << 8 - bitCount);	//行尾不足8位时左对齐
        }
        MemoryStream fa = new MemoryStream();
        // A 10x1 24bpp BMP is saved only to get a ready BITMAPINFOHEADER; bit count 24 and the
        // other fields come from it.
        System.Drawing.Bitmap newbitmap = new System.Drawing.Bitmap(10, 1, PixelFormat.Format24bppRgb);		//构造24图像
        newbitmap.Save(fa, ImageFormat.Bmp);									//存储

        // Skips the 14-byte BMP file header to reach the 40-byte info header.
        fa.Position = 14;													//定位到40字节的图像头部信息源数据
        byte[] temp = new byte[40];
        fa.Read(temp, 0, 40);												//读取ico所需要的图像头部信息				
        fa.Dispose();

        MemoryStream fb = new MemoryStream();										//构造存储器

        // Width goes into bytes 4-7 and height*2 into bytes 8-11, because biHeight counts colour
        // and mask rows together.
        byte[] tempByte = BitConverter.GetBytes(width);				//写入真实宽度修改bitmap头部信息
        byte[] tempByte1 = BitConverter.GetBytes(height * 2);		//万恶的微软  其实是Height*2而不是height。
        temp[4] = tempByte[0];											//写入真实宽度修改bitmap头部信息
        temp[5] = tempByte[1];											//写入真实宽度修改bitmap头部信息
        temp[6] = tempByte[2];											//写入真实宽度修改bitmap头部信息
        temp[7] = tempByte[3];											//写入真实宽度修改bitmap头部信息
        temp[8] = tempByte1[0];											//写入真实高度修改bitmap头部信息
        temp[9] = tempByte1[1];											//写入真实高度修改bitmap头部信息
        temp[10] = tempByte1[2];											//写入真实高度修改bitmap头部信息
        temp[11] = tempByte1[3];											//写入真实高度修改bitmap头部信息

        // Block order: header, colour rows, mask rows.
        fb.Write(temp, 0, 40);												//填充正确的bitmap头部信息
        fb.Write(originaldata, 0, originaldata.Length);						//写入像素数据缓存

        fb.Write(bitsbuf, 0, bitsbuf.Length);								//透明信息数据缓存
        byte[] icoimgbytes1 = fb.ToArray();
        return icoimgbytes1;
    }

    /// <summary>
    /// 将任意格式的图像字节转化为ico需要的图像字节信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private byte[] ConvertToIconBytes(int index)
    {
        MemoryStream mss = new MemoryStream();
        // Images in any other pixel format are redrawn onto a 32bpp ARGB bitmap of the same size
        // before saving.
        if (images[index].PixelFormat != PixelFormat.Format32bppArgb)	//将图像强制转化为32位
        {
            Bitmap bit = new Bitmap(images[index].Width, images[index].Height, PixelFormat.Format32bppArgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bit);
            g.DrawImage(images[index], 0, 0, bit.Width, bit.Height);
            g.RotateTransform(90);
            g.Dispose();
            bit.Save(mss, ImageFormat.Bmp);
        }
        else
        {
            // A 32bpp ARGB image is saved as BMP without being redrawn.
            images[index].Save(mss, ImageFormat.Bmp);				//原样式本样式返回
        }				
        // Dropping the 14-byte BMP file header leaves the info header first, so the save methods'
        // patch at bytes 8-11 lands on biHeight.
        byte[] icoimgbytes = new byte[mss.Length - 14];
        mss.Position = 14;
        mss.Read(icoimgbytes, 0, icoimgbytes.Length);					//读取最终结果图像文件			
        return icoimgbytes;
    }
    #endregion

    #region 颠倒按位信息									
    /// <summary>
    /// 颠倒按位信息　　　1010 0110 -> 0110 0101
    /// ICO数据中重要信息存储方式是从高字节向低字节排列的所以这里对8位信息进行来个颠倒
    /// 因为BitArray对象是从0-7这样读取，为了满足逻辑结构将位置信息进行对换。
    /// </summary>
    /// <param name="b"></param>
    /// <returns></returns>
    public static byte ReverseBits(byte b)
    {
        // Moves bit k to bit 7-k, so the parsers' BitArray indexes follow left-to-right pixel
        // order.
        byte xb = 0;
        xb |= (byte)((b & 0x01) << 7);
        xb |= (byte)((b >> 1 & 0x01) << 6);
        xb |= (byte)((b >> 2 & 0x01) << 5);
        xb |= (byte)((b >> 3 & 0x01) << 4);
        xb |= (byte)((b >> 4 & 0x01) << 3);
        xb |= (byte)((b >> 5 & 0x01) << 2);
        xb |= (byte)((b >> 6 & 0x01) << 1);
        xb |= (byte)((b >> 7 & 0x01) << 0);

        return xb;
    }
    #endregion

    /// <summary>
    /// 根据一个流得到流中包含的所有字节信息
    /// </summary>
    public byte[] ReadStreamBytes(Stream ms)
    {
        // Reads Length bytes from the current position with one Read call, so the caller must
        // rewind first.
        byte[] b = new byte[ms.Length];
        ms.Read(b, 0, b.Length);
        // Rewinds again so the stream can be read once more.
        ms.Seek(0, SeekOrigin.Begin);
        return b;
    }

    /// <summary>
    /// 图标文件头
    /// </summary>
    private sealed partial class IconHeader
    {
        /// <summary>
        /// Width and height are single bytes, matching the entry fields.
        /// </summary>
        private byte width;
        private byte height;
        private byte colorCount;
        /// <summary>
        /// Zero-filled blocks; entryReserved fills entry bytes 3-7.
        /// </summary>
        private byte[] reserved = new byte[2];
        private byte[] iconType = new byte[] { 2, 0 };
        private byte[] count = new byte[2];
        private byte[] entryReserved = new byte[5];
        private byte[] imageSize = new byte[4];
        /// <summary>
        /// Size and offset are kept as BitConverter bytes in platform byte order and copied into
        /// entries without change.
        /// </summary>
        private byte[] imageOffset = new byte[4];

        /// <summary>
        /// 构造方法 
        /// </summary>
        public IconHeader()
        {

        }

        /// <summary>
        /// 根据ico文件头字节数组解析ico主文件头
        /// </summary>
        public IconHeader(byte[] icomains)
        {
            // Reads ICONDIR's count at byte 4 and the first entry, which starts at byte 6.
            this.SetCount(System.BitConverter.ToUInt16(icomains, 4)); //图像数量
            this.SetHeight(icomains[7]); //高度
            this.SetWidth(icomains[6]); //宽度
            this.SetColorCount(icomains[8]); //颜色数

            // Size at 6+8 and offset at 6+12 within the first entry.
            this.SetImageSize(System.BitConverter.ToUInt32(icomains, 14)); //图像数据长度
            this.SetImageOffset(System.BitConverter.ToUInt32(icomains, 18)); //图像数据偏移量
        }

        public ushort GetCount() { return System.BitConverter.ToUInt16(count, 0); }
        public void SetCount(ushort value) { count = System.BitConverter.GetBytes(value); }
        public byte GetWidth() { return width; }
        public void SetWidth(byte value) { width = value; }
        public byte GetHeight() { return height; }
        public void SetHeight(byte value) { height = value; }
        public void SetColorCount(byte value) { colorCount = value; }
        public uint GetImageSize() { return System.BitConverter.ToUInt32(imageSize, 0); }
        public void SetImageSize(uint value) { imageSize = System.BitConverter.GetBytes(value); }
        public uint GetImageOffset() { return System.BitConverter.ToUInt32(imageOffset, 0); }
        public void SetImageOffset(uint value) { imageOffset = System.BitConverter.GetBytes(value); }

        /// <summary>
        /// The 16-byte directory entry of one image: size, colour count, reserved, data length, data offset.
        /// </summary>
        public byte[] GetEntryBytes()
        {
            // Layout: width, height, colour count, five reserved bytes, then the 4-byte size at 8
            // and the 4-byte offset at 12.
            byte[] entry = new byte[16];
            entry[0] = width;
            entry[1] = height;
            entry[2] = colorCount;
            System.Array.Copy(entryReserved, 0, entry, 3, 5);
            System.Array.Copy(imageSize, 0, entry, 8, 4);
            System.Array.Copy(imageOffset, 0, entry, 12, 4);
            return entry;
        }
    }
}
