/*
 * Guesses a text file's encoding from its bytes. It checks for a UTF-16 little- or big-endian byte
 * order mark, then tries a strict UTF-8 decode, and falls back to GB2312.
 */
using System;
using System.IO;
using System.Text;

namespace CommonLib
{
    /// <summary>
    /// 判断文本文件的编码
    /// </summary>
    public class EncodingType
    {
        /// <summary>
        /// 取得文件流的编码：有BOM按BOM，合法的UTF-8按UTF-8，否则按GB2312。读完后关闭文件流
        /// </summary>
        public static Encoding GetType(FileStream fs)
        {
            byte[] data;
            // Disposing the reader also closes fs, so callers can pass File.OpenRead directly, as
            // getHTMLReferFiles does.
            using (BinaryReader reader = new BinaryReader(fs))
            {
                data = reader.ReadBytes((int)fs.Length);
            }
            if (data.Length > 1 && data[0] == 0xFF && data[1] == 0xFE)
                return Encoding.Unicode;
            if (data.Length > 1 && data[0] == 0xFE && data[1] == 0xFF)
                return Encoding.BigEndianUnicode;
            try
            {
                // The decoder throws on invalid sequences. A UTF-8 BOM decodes as valid UTF-8, so
                // files with one land here too.
                new UTF8Encoding(false, true).GetString(data);
                return Encoding.UTF8;
            }
            catch (ArgumentException)
            {
                return Encoding.GetEncoding("gb2312");
            }
        }
    }
}
