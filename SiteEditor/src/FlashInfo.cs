/*
 * Reads an SWF's stage size in pixels from its header. The constructor reads the signature and
 * length, then wraps the rest of the stream in a zlib or LZMA decompressor when needed. It then
 * decodes the RECT bit field and converts twips to pixels. An unknown signature returns early, and
 * any exception resets the sizes, so both cases leave Width and Height at 0.
 */
using System;
using System.IO;
using System.IO.Compression;
using SharpCompress.Compressors.LZMA;

namespace SiteEditor
{
    /// <summary>
    /// 读取swf文件头中的影片宽高（像素）；不是swf或读不出时宽高为0
    /// </summary>
    public class FlashInfo
    {
        public int Width;
        public int Height;

        public FlashInfo(string swfPath)
        {
            try
            {
                using (Stream file = File.OpenRead(swfPath))
                {
                    // 文件头：FWS未压缩，CWS为zlib压缩，ZWS为LZMA压缩（第8字节起为压缩长度和5字节LZMA属性）；第4-7字节为解压后的文件长度
                    byte[] head = new byte[17];
                    file.Read(head, 0, 8);
                    string signature = System.Text.Encoding.ASCII.GetString(head, 0, 3);
                    Stream body = file;
                    if (signature == "CWS")
                    {
                        // Skips the 2-byte zlib header, since DeflateStream reads only raw deflate
                        // data.
                        file.Seek(2, SeekOrigin.Current);
                        body = new DeflateStream(file, CompressionMode.Decompress);
                    }
                    else if (signature == "ZWS")
                    {
                        // Bytes 8-16 hold the 4-byte compressed length and then 5 property bytes,
                        // so the properties start at head[12].
                        file.Read(head, 8, 9);
                        byte[] properties = new byte[5];
                        Array.Copy(head, 12, properties, 0, 5);
                        // Output size is the file length minus the 8 header bytes, which are
                        // stored uncompressed.
                        body = new LzmaStream(properties, file, BitConverter.ToInt32(head, 8), BitConverter.ToInt32(head, 4) - 8);
                    }
                    else if (signature != "FWS")
                    {
                        return;
                    }
                    // 影片大小RECT：5位的位数n，再依次为n位有符号的Xmin、Xmax、Ymin、Ymax（单位twip，1像素=20twip）
                    byte[] rect = new byte[17];
                    // Loops because a decompressing stream may return fewer bytes than asked, and
                    // stops at 17 bytes or end of stream. 17 bytes fit the largest RECT: 5 + 4 ×
                    // 31 = 129 bits.
                    for (int read = 0, n = 1; read < rect.Length && n > 0; read += n)
                    {
                        n = body.Read(rect, read, rect.Length - read);
                    }
                    // The top 5 bits of the first byte give n, from 0 to 31.
                    int bits = rect[0] >> 3;
                    long[] values = new long[4];
                    for (int i = 0; i < 4; i++)
                    {
                        for (int b = 5 + i * bits; b < 5 + (i + 1) * bits; b++)
                        {
                            // Bits are counted from the most significant bit of rect[0]. Example:
                            // b = 5 is (rect[0] >> 2) & 1.
                            values[i] = (values[i] << 1) | (uint)((rect[b / 8] >> (7 - b % 8)) & 1);
                        }
                        // Applies the two's-complement sign: if the top of the n bits is set, 2^n
                        // is subtracted. Example: n = 4, raw 1111 (15) becomes -1.
                        if (bits > 0 && (values[i] >> (bits - 1)) == 1)
                        {
                            values[i] -= 1L << bits;
                        }
                    }
                    // Example: Xmin 0 and Xmax 11000 twips give 11000 / 20 = 550 pixels. The
                    // division truncates.
                    Width = (int)(values[1] - values[0]) / 20;
                    Height = (int)(values[3] - values[2]) / 20;
                }
            }
            catch (Exception)
            {
                Width = Height = 0;
            }
        }
    }
}
