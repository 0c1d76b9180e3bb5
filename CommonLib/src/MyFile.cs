/*
 * File helpers: write a string to a file in GB2312 or UTF-8, copy a directory tree, and split
 * names out of paths. The write methods turn any exception into false. CopyFolder does the same
 * for directory creation and file copies, and uses GetFileName to build each destination path as
 * it recurses.
 */
using System;
using System.Text;
using System.IO;
namespace CommonLib
{
    class MyFile
    {
        /// <summary>
        /// 写入GB2312文件
        /// </summary>
        /// <returns></returns>
        public static bool WriteGB2312Text(string path,string content)
        {
            //创建文件编码利用StreamWriter()重新构造保存的文件数据充分将原先文件覆盖
            try
            {
                // An unknown encoding, a bad path or a null content (ToCharArray throws) is caught
                // and reported as false.
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("gb2312");
                StreamWriter writer = new StreamWriter(path, false, encoding);
                writer.Write(content.ToCharArray());
                writer.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 写入文件，UTF编码
        /// </summary>
        /// <returns></returns>
        public static bool WriteUTF8Text(string path, string content)
        {
            //创建文件编码利用StreamWriter()重新构造保存的文件数据充分将原先文件覆盖
            try
            {
                // Same flow as WriteGB2312Text, using UTF-8 instead.
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");
                StreamWriter writer = new StreamWriter(path, false, encoding);
                writer.Write(content.ToCharArray());
                writer.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies this level's files first, then recurses into each subdirectory. A failed
        /// directory creation or file copy returns false at once, leaving the remaining files and
        /// subdirectories uncopied. A failing subdirectory only marks the result false, and its
        /// siblings are still copied. A missing source returns false.
        /// </summary>
        public static bool CopyFolder(string src, string des)
        {
            bool flag = true;
            if (Directory.Exists(src))
            {
                if (!Directory.Exists(des))
                {
                    try
                    {
                        Directory.CreateDirectory(des);
                    }
                    catch
                    {
                        return false;
                    }
                }

                string[] files = Directory.GetFiles(src);
                int flen = files.Length;
                for (int i = 0; i < flen; i++)
                {
                    string file = files[i];
                    string fileName = GetFileName(file);
                    try
                    {
                        // Existing destination files are overwritten; the destination path is
                        // joined with a backslash.
                        File.Copy(file, des + "\\" + fileName,true);  // 复制文件,
                    }
                    catch
                    {

                        return false;
                    }
                }
                string[] directories = Directory.GetDirectories(src);
                int dlen = directories.Length;
                for (int i = 0; i < dlen; i++)
                {
                    string dir = directories[i];
                    string dirName = GetFileName(dir);
                    bool b = CopyFolder(dir, des + "\\" + dirName);
                    if (!b)
                    {
                        flag = false;
                    }
                }
                return flag;
            }
            return false;
        }

        /// <summary>   
        /// 得到文件名   
        /// </summary>   
        /// <param name="filePath">文件路径   </param>   
        /// <returns></returns>   
        public static string GetFileName(string filePath)
        {
            // Uses whichever separator, / or \, occurs last. "C:\a\b.txt" gives "b.txt" and
            // "x/y\z" gives "z". A name with no separator gives the whole string (index -1 + 1 =
            // 0), and a trailing separator gives an empty string.
            int index = filePath.LastIndexOf("/");// 因为路径中有“\”所以   
            if (filePath.LastIndexOf("\\") > index)
            {
                index = filePath.LastIndexOf("\\");
            }

            return filePath.Substring(index + 1);
        }



        /// <summary>
        /// 获取文件扩展名
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetFileExtenstion(string fileName)
        {
            string ext = "";
            // Takes the last dot anywhere in the string and uppercases what follows. "a.tar.gz"
            // gives "GZ", while "readme" and "file." both give an empty string. A dot only in a
            // folder name, as in "v1.2\readme", yields "2\README".
            int pos = fileName.LastIndexOf(".");
            if (pos >= 0)
            {
                ext = fileName.Substring(pos + 1).ToUpper();
            }
            return ext;
        }

    }
}
