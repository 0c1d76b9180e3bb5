/*
 * Static string helpers: padding to a fixed length, turning a Windows path into a file URL,
 * stripping some control characters, taking an upper-cased file extension and testing for blank
 * text. Each method stands alone with no shared state.
 */
using System;

namespace CommonLib
{
    public class MyString
    {
        public MyString()
        {
        }

        public static string ConvertToLength(string raw, int resultLength, char fillChar, bool left)
        {
            // A zero or negative difference skips the loop, so longer input comes back unchanged,
            // not truncated; e.g. "7", length 3, fill '0', left gives "007".
            int fillLength = resultLength - raw.Length;
            for (int i = 0; i < fillLength; i++)
            {
                if (left)
                {
                    raw = fillChar.ToString() + raw;
                }
                else
                {
                    raw = raw + fillChar.ToString();
                }
            }

            return raw;
        }

        public static string ConverToFireworkReadablePath(string path)
        {
            return "file:///" + path.Replace("\\", "/").Replace(":", "|");
        }

        public static string PureageContent(string raw)
        {
            return raw.Replace("\r", "").Replace("\a", "").Replace("\v", "").Replace("\x0001", "").Trim();
        }

        public static string GetFileExtenstion(string fileName)
        {
            string tp = "";
            // Only the last dot counts: "a.tar.gz" yields "GZ", while "readme" and "name." both
            // yield "".
            int i = fileName.LastIndexOf(".");
            if (i >= 0)
            {
                tp = fileName.Substring(i + 1).ToUpper();
            }
            return tp;
        }

        public static bool IsEmptyString(string target)
        {
            if (target == null)
            {
                return true;
            }

            // Whitespace-only text counts as empty as well.
            return target.Trim().Length == 0;
        }
    }
}
