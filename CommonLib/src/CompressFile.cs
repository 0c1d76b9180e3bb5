/*
 * Packs one file or the top-level files of a directory into a zip archive, and extracts a zip
 * archive into a folder, reporting expected failures as small sbyte codes instead of exceptions.
 * The compress overloads fill in defaults and all reach sbCompressFile, which builds the file
 * list. sbSetCompressFileAttrib opens the output and sets level and password, and
 * sbWriteCompressFile writes each entry and closes the stream. Extraction goes through the virtual
 * sbDecompression, which checks that the archive exists and hands off to sbExecuteDecompression.
 * The two message methods turn codes into text; the compress and extract code sets share numbers
 * but differ in meaning.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace CommonLib
{
    /// <summary>
    /// 功能：压缩文件和解压文件。实例：CompressFile.sbCompressFile(@"E:\MyDocuments\我的文档","test")。
    /// 创建时间：2008-3-13 14：11
    /// 版本号：版本1.00
    /// 历史版本：
    /// 2008-3-13 18:00(版本1.00)：
    ///		完成压缩文件和解压文件。
    ///	2008-3-13 10：00（版本0.01）
    ///		基本框架。
    /// </summary>
    public class CompressFile
    {
        /// <summary>
        /// 压缩文件。
        /// </summary>
        /// <param name="strZipFileName">压缩文件名。（压缩后文件名）</param>
        /// <param name="strSourceFile">源文件。</param>
        /// <param name="strPassword">如果压缩文件要加密，请输入密码。（默认密码为null）</param>
        /// <param name="sbyteLevel">压缩级别。从0---9，代码越小，压缩后文件容量越大。默认为6。</param>
        /// <param name="isDirectory">源文件是否为目录，true，是目录，false，不是目录，如果未false，压缩当个文件.</param>
        /// <returns>返回错误号</returns>
        public static sbyte sbCompressFile(string strZipFileName, string strSourceFile, string strPassword, sbyte sbyteLevel, bool isDirectory)
        {
            // Holds full paths, but only the file-name part of each becomes an entry name, so the
            // archive has no folders inside it.
            string[] strsFiles; //压缩文件列表。
            if (isDirectory) //是目录，所有文件。
            {
                // Only top-level files are taken, so subdirectories and their contents are left
                // out. A directory with no files still goes on to produce an archive with no
                // entries and code 0. A missing directory makes GetFiles throw, and that exception
                // reaches the caller instead of becoming a code.
                strsFiles = Directory.GetFiles(strSourceFile);
            }
            else //不是目录。
            {
                if (File.Exists(strSourceFile)) //文件存在。
                {
                    strsFiles = new string[] { strSourceFile }; //一个文件。
                }
                else //文件不存在。
                {
                    // Code 2 means the single source file was not found; no archive is created in
                    // that case.
                    return 2;
                }
            }
            // From here the result is 0 on success, 3 if the archive file cannot be created, or 4
            // if writing fails.
            return sbSetCompressFileAttrib(strZipFileName, strsFiles, strPassword, sbyteLevel);
        }
        /// <summary>
        /// 压缩文件，默认压缩级别。
        /// </summary>
        /// <param name="strZipFileName">压缩文件名。（压缩后文件名）</param>
        /// <param name="strSourceFile">源文件。</param>
        /// <param name="strPassword">如果压缩文件要加密，请输入密码。（默认密码为null）</param>
        /// <param name="isDirectory">源文件是否为目录，true，是目录，false，不是目录，如果未false，压缩当个文件.</param>
        /// <returns>返回错误号</returns>
        public static sbyte sbCompressFile(string strZipFileName, string strSourceFile, string strPassword, bool isDirectory)
        {
            // Level 6 is the same value sbSetCompressFileAttrib falls back to for an out-of-range
            // level.
            return sbCompressFile(strZipFileName, strSourceFile, strPassword, 6, isDirectory);
        }
        /// <summary>
        /// 压缩文件，不要密码，默认压缩级别。
        /// </summary>
        /// <param name="strZipFileName">压缩文件名。（压缩后文件名）</param>
        /// <param name="strSourceFile">源文件。</param>
        /// <param name="isDirectory">源文件是否为目录，true，是目录，false，不是目录，如果未false，压缩当个文件.</param>
        /// <returns>返回错误号</returns>
        public static sbyte sbCompressFile(string strZipFileName, string strSourceFile, bool isDirectory)
        {
            return sbCompressFile(strZipFileName, strSourceFile, null, 6, isDirectory);
        }
        /// <summary>
        /// 压缩文件，不要密码。
        /// </summary>
        /// <param name="strZipFileName">压缩文件名。（压缩后文件名）</param>
        /// <param name="strSourceFile">源文件。</param>
        /// <param name="sbyteLevel">压缩级别。从0---9，代码越小，压缩后文件容量越大。默认为6。</param>
        /// <param name="isDirectory">源文件是否为目录，true，是目录，false，不是目录，如果未false，压缩当个文件.</param>
        /// <returns>返回错误号</returns>
        public static sbyte sbCompressFile(string strZipFileName, string strSourceFile, sbyte sbyteLevel, bool isDirectory)
        {
            return sbCompressFile(strZipFileName, strSourceFile, null, sbyteLevel, isDirectory);
        }
        /// <summary>
        /// 设置压缩文件属性，并压缩文件。
        /// </summary>
        /// <param name="strZipFileName">压缩文件名。（压缩后文件名）</param>
        /// <param name="strsSourceFileNames">源文件名。</param>
        /// <param name="strPassword">如果压缩文件要加密，请输入密码。（默认密码为null）</param>
        /// <param name="sbyteLevel">压缩级别。从0---9，代码越小，压缩后文件容量越大。默认为6。</param>
        /// <returns>返回错误号</returns>
        private static sbyte sbSetCompressFileAttrib(string strZipFileName, string[] strsSourceFileNames, string strPassword, sbyte sbyteLevel)
        {
            ZipOutputStream zipOutputStream; //压缩包输出流（及压缩包）。
            try
            {
                // File.Create overwrites an existing archive of the same name; any failure here,
                // such as a missing folder or no write access, becomes code 3.
                zipOutputStream = new ZipOutputStream(File.Create(strZipFileName));
            }
            catch
            {
                return 3;
            }
            //检查压缩级别是否合法。如果不合法，使用默认压缩级别。
            if (sbyteLevel >= 0 & sbyteLevel <= 9)
            {
                zipOutputStream.SetLevel(sbyteLevel); //压缩级别。
            }
            else
            {
                // Example: a level of 12 or -1 fails the range test and is written as 6 instead of
                // being rejected.
                zipOutputStream.SetLevel(6); //使用默认压缩级别。
            }
            // Set before any entry is added, because sbWriteCompressFile adds all the entries.
            zipOutputStream.Password = strPassword; //加密压缩包（如未密码，将默认密码为null）。
            // From this call on, sbWriteCompressFile owns the stream and finishes and closes it on
            // success and on failure.
            sbyte sbResult = sbWriteCompressFile(zipOutputStream, strsSourceFileNames); //写入压缩文件。
            if (sbResult != 0)//压缩不成功
            {
                return sbResult;
            }
            else
            {
                return 0;
            }
        }
       

        /// <summary>
        /// 写入压缩文件。
        /// </summary>
        /// <param name="streamZipFile">压缩包输出流（及压缩包）。</param>
        /// <param name="strsSourceFileNames">源文件名。</param>
        /// <returns>返回错误号</returns>
        private static sbyte sbWriteCompressFile(ZipOutputStream streamZipFile, string[] strsSourceFileNames)
        {
            try
            {
                Crc32 crc32 = new Crc32(); //累积 32 位 循环冗余校验的值。
                foreach (string file in strsSourceFileNames)
                {
                    //打开压缩文件。
                    FileStream streamReadFile = File.OpenRead(file);
                    //读取文件字节数组。
                    byte[] buffer = new byte[streamReadFile.Length];
                    // The buffer is sized to the whole file, so each file is held in memory at
                    // once and a single Read call is used to fill it.
                    streamReadFile.Read(buffer, 0, buffer.Length);
                    //构建新文件。
                    ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                    //设置文件属性。
                    entry.DateTime = DateTime.Now; //文件时间。
                    // Size and CRC are put on the entry before PutNextEntry, so they are known
                    // when the entry header is written.
                    entry.Size = streamReadFile.Length; //文件大小。
                    //关闭将要压缩的文件（如果文件不关闭，将出现错误）。
                    streamReadFile.Close();
                    //清楚当前 CRC 值并将它设置为初始值。
                    crc32.Reset();
                    //使用指定的数据更新 32 位 值。
                    crc32.Update(buffer);
                    //设置 32 位 循环冗余校验 (CRC32) 值。
                    entry.Crc = crc32.Value;
                    //开始一个新的压缩文件实体。
                    streamZipFile.PutNextEntry(entry);
                    //将指定字节范围内的字节块写入 ZipOutputStream（流）。
                    streamZipFile.Write(buffer, 0, buffer.Length);
                }
                // Finish writes the archive's central directory, without which the zip cannot be
                // read; Close also closes the FileStream created in sbSetCompressFileAttrib.
                streamZipFile.Finish();
                streamZipFile.Close();
                return 0;
            }
            catch
            {
                // Finish and Close still run on failure so the archive file is released; the
                // partial archive stays on disk and code 4 is returned.
                streamZipFile.Finish();
                streamZipFile.Close();
                return 4;
            }
        }
        /// <summary>
        /// 压缩错误信息。
        /// </summary>
        /// <param name="sbErrorNumber">错误号。</param>
        /// <returns>错误信息。</returns>
        public static string strCompressErrorMessage(sbyte sbErrorNumber)
        {
            // Any code without a case below is returned as this empty string.
            string strError = "";
            switch (sbErrorNumber)
            {
                case 0:
                    strError = "文件（目录）压缩成功！";
                    break;
                case 1:
                    strError = "此目录下没有文件，不能压缩 ！";
                    break;
                case 2:
                    strError = "文件不存在！";
                    break;
                case 3:
                    strError = "建立文件失败,请检查目录是否可写！";
                    break;
                case 4:
                    strError = "未知错误．";
                    break;
            }
            return strError;
        }


        /// <summary>
        /// 解压缩文件。
        /// </summary>
        /// <param name="strDecompressionFileName">解压文件（压缩包）名。</param>
        /// <param name="strPassword">如果压缩文件加密，请输入密码。（默认密码为null）</param>
        /// <param name="strSavePath">解压文件保存路径。</param>
        /// <param name="IsCreateDirectory">是否建立压缩包同名目录。true，建立；false，不建立。</param>
        /// <returns>返回错误号。</returns>
        public virtual sbyte sbDecompression(string strDecompressionFileName, string strPassword, string strSavePath, bool IsCreateDirectory)
        {
            // Only the archive path is checked here; the save path is not validated before
            // extraction.
            if (File.Exists(strDecompressionFileName)) //文件存在。
            {
                // The shorter overloads below also call the four-argument method, so a subclass
                // override of it is reached from every overload.
                return sbExecuteDecompression(strDecompressionFileName, strPassword, strSavePath, IsCreateDirectory);
            }
            else //文件不存在。
            {
                // For extraction, 1 means the archive is missing, whereas for compression 2 means
                // a missing source file.
                return 1;
            }
        }
        /// <summary>
        /// 解压归档文件(dll)。
        /// </summary>
        /// <param name="strDecompressionFileName">解压文件（压缩包）名。</param>
        /// <param name="strPassword">如果压缩文件加密，请输入密码。（默认密码为null）</param>
        /// <param name="IsCreateDirectory">是否建立压缩包同名目录。true，建立；false，不建立。</param>
        /// <returns>返回错误号。</returns>
        public virtual sbyte sbDecompression(string strDecompressionFileName, string strPassword, bool IsCreateDirectory)
        {
            // The save path defaults to the folder that holds the archive.
            return sbDecompression(strDecompressionFileName, strPassword, Path.GetDirectoryName(strDecompressionFileName), IsCreateDirectory);
        }
        /// <summary>
        /// 解压归档文件，要求没有密码，(dll)。
        /// </summary>
        /// <param name="strDecompressionFileName">解压文件（压缩包）名。</param>
        /// <param name="IsCreateDirectory">是否建立压缩包同名目录。true，建立；false，不建立。</param>
        /// <returns>返回错误号。</returns>
        public virtual sbyte sbDecompression(string strDecompressionFileName, bool IsCreateDirectory)
        {
            return sbDecompression(strDecompressionFileName, null, Path.GetDirectoryName(strDecompressionFileName), IsCreateDirectory);
        }
        /// <summary>
        /// 执行解压文件。
        /// </summary>
        /// <param name="strDecompressionFileName">解压文件（压缩包）名。</param>
        /// <param name="strPassword">如果压缩文件加密，请输入密码。（默认密码为null）</param>
        /// <param name="strSavePath">解压文件保存路径。</param>
        /// <param name="IsCreateDirectory">是否建立压缩包同名目录。true，建立；false，不建立。</param>
        /// <returns>返回错误号。</returns>
        private static sbyte sbExecuteDecompression(string strDecompressionFileName, string strPassword, string strSavePath, bool IsCreateDirectory)
        {
            //检查是否建立压缩包同名目录
            if (IsCreateDirectory)
            {
                // Example: archive C:\data\pack.zip with save path C:\out gives C:\out\pack as the
                // actual target folder.
                strSavePath = strSavePath + "\\" + Path.GetFileNameWithoutExtension(strDecompressionFileName);
            }
            // Opened before the try, so a failure to open the archive is thrown to the caller
            // rather than turned into a code.
            ZipInputStream zipfile = new ZipInputStream(File.OpenRead(strDecompressionFileName)); //压缩文件。
            // Set before the first GetNextEntry so encrypted entries can be read.
            zipfile.Password = strPassword; //解压密码。
            ZipEntry theEntry;
            try
            {
                //循环解析每个文件。
                while ((theEntry = zipfile.GetNextEntry()) != null)
                {
                    // Example: entry "docs/a.txt" under C:\out gives strPath C:\out\docs and file
                    // name a.txt; a top-level entry "a.txt" gives C:\out\ because its directory
                    // part is empty.
                    string strPath = strSavePath + "\\" + Path.GetDirectoryName(theEntry.Name);
                    string strFileName = Path.GetFileName(theEntry.Name);
                    //跳过解压路径之外的条目。
                    if (!IsInsideDirectory(strSavePath, strPath))
                    {
                        // Entries whose folder resolves outside the save path, such as
                        // "..\x\a.txt", are skipped without changing the result code.
                        continue;
                    }
                    //创建相应目录
                    if (!Directory.Exists(strPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(strPath); //创建目录。
                        }
                        catch
                        {
                            // Code 2 when a target folder cannot be created.
                            return 2;
                        }
                    }
                    //如果只是目录无文件，进入下一个循环。
                    if (strFileName == string.Empty)
                    {
                        // Directory entries, whose names end in a separator, have an empty
                        // file-name part and need only the folder created above.
                        continue;
                    }
                    //创建并解压文件。
                    FileStream streamWriter = null; //创建文件。
                    try
                    {
                        //创建文件。
                        streamWriter = File.Create(strPath + "\\" + Path.GetFileName(theEntry.Name));
                        // Data is copied in 2048-byte chunks until Read returns no bytes.
                        int nLength = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            // When Length reports 0, Read is never called, so the entry becomes an
                            // empty file.
                            if (zipfile.Length > 0)
                            {
                                nLength = zipfile.Read(data, 0, data.Length);
                            }
                            else
                            {
                                nLength = 0; //表示文件结束。
                            }
                            if (nLength > 0) //如果未结束。
                            {
                                streamWriter.Write(data, 0, nLength);
                            }
                            else
                            {
                                break; //文件结束。
                            }
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // This exception skips only the current entry; the finally still closes
                        // the partly written file and extraction goes on with the next entry.
                        continue;
                    }
                    catch (ZipException ex) when (ex.Message == "No password set." || ex.Message == "Invalid password")
                    {
                        // A missing or wrong password shows only when the entry is read: the outer
                        // handler tells which.
                        throw;
                    }
                    catch (Exception)
                    {
                        // Any other failure while writing an entry stops the whole extraction with
                        // code 3, and files already written stay on disk.
                        zipfile.Close();
                        return 3;
                    }
                    finally
                    {
                        if (streamWriter != null)
                        {
                            // The finally runs on every path out of the try, including the
                            // continue and the rethrow above.
                            streamWriter.Close();
                        }
                    }
                }
                //解压完毕
                zipfile.Close();
                // Code 0 once GetNextEntry has returned null.
                return 0;
            }
            catch (Exception ex)//捕获解压错误，添加密码错误的捕获
            {
                // Reached by the rethrown password errors and by anything thrown from
                // GetNextEntry, which lies outside the per-entry handlers.
                zipfile.Close();
                // The password errors are told apart only by the library's message text. If that
                // text changes, they fall through to the final return 4.
                if (ex.Message.Equals("No password set."))
                {
                    // Code 5 means the archive needs a password, and 6 below means the given one
                    // was wrong.
                    return 5;
                }
                else if (ex.Message == "Invalid password")
                {
                    return 6;
                }
            }
            // Reached only when an exception is not one of the two password messages, so such
            // failures are reported as an unknown error.
            return 4;
        }
        /// <summary>
        /// 检查路径是否位于解压文件保存路径之内。
        /// </summary>
        /// <param name="strBasePath">解压文件保存路径。</param>
        /// <param name="strPath">要检查的路径。</param>
        /// <returns>在保存路径之内返回true。</returns>
        private static bool IsInsideDirectory(string strBasePath, string strPath)
        {
            try
            {
                // A trailing separator is forced on both sides so the prefix test matches whole
                // folder names: with base C:\out, C:\out2\ does not start with C:\out\ and is
                // rejected, while C:\out\ itself and C:\out\docs\ pass.
                string strBase = Path.GetFullPath(strBasePath + "\\");
                if (!strBase.EndsWith("\\"))
                {
                    strBase += "\\";
                }
                // GetFullPath resolves ".." segments, so C:\out\..\x becomes C:\x\ before the
                // comparison.
                string strFull = Path.GetFullPath(strPath);
                if (!strFull.EndsWith("\\"))
                {
                    strFull += "\\";
                }
                // Case is ignored in the comparison, so C:\OUT\docs\ also counts as inside
                // C:\out\.
                return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // A path GetFullPath cannot handle, such as one with invalid characters, counts as
                // outside, so its entry is skipped.
                return false;
            }
        }
        /// <summary>
        /// 收到解压缩文件错误信息。
        /// </summary>
        /// <param name="sbErrNo">错误号。</param>
        /// <returns>返回错误信息。</returns>
        public static string strDecompressionErrorMessage(sbyte sbErrNo)
        {
            // Code 4 (unknown error) has no message here.
            string strError = "";
            // Codes without a case fall through with the empty string.
            switch (sbErrNo)
            {
                case 0:
                    strError = "解压完毕！";
                    break;
                case 1:
                    strError = "指定的文件不存在 ！";
                    break;
                case 2:
                    strError = "建立目录失败，请检查目录是否可写！";
                    break;
                case 3:
                    strError = "建立文件失败,请检查目录是否可写！";
                    break;
                case 5:
                    strError = "压缩包必须要密码！";
                    break;
                case 6:
                    strError = "解压密码错误！";
                    break;
            }
            return strError;
        }
    }
}
