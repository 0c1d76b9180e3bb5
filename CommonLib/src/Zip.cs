/*
 * Extracts a .zip course package and then moves its content folder to the requested save path. The
 * archive is first unpacked beside itself, then the chain of single-item folders in the result is
 * followed down to the first folder with more than one item, and that folder replaces whatever is
 * at the save path. Only the four-argument sbDecompression is overridden, but the inherited
 * shorter overloads call it too, so they also take this path.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
namespace CommonLib
{
    public class Zip : CompressFile
    {
        #region 解压到指定目录
        public override sbyte sbDecompression(string strDecompressionFileName, string strPassword, string strSavePath, bool IsCreateDirectory)
        {
            string ext = Path.GetExtension(strDecompressionFileName);
            // The comparison ignores case; a name without an extension gives an empty string and
            // also throws.
            if (ext.ToLower() != ".zip")
            {
                throw new Exception("不能解压文件格式" + ext);
            }
            // The base extraction always targets the archive's own folder, and strSavePath is used
            // only for the final move; calling base avoids recursing into this override.
            sbyte result = base.sbDecompression(strDecompressionFileName, strPassword, Path.GetDirectoryName(strDecompressionFileName), IsCreateDirectory);
            if (result == 0)
            {
                string archiveName = Path.GetFileNameWithoutExtension(strDecompressionFileName);
                string archiveDir = Path.GetDirectoryName(strDecompressionFileName);
                string extractedDir = archiveDir + @"\" + archiveName;
                // This folder exists after extraction when IsCreateDirectory is true; otherwise
                // only if the archive's own content created it.
                if (!Directory.Exists(extractedDir))
                {
                    throw new Exception("未找到解压后的目标路径");
                }
                string coursePath = GetCoursePath(extractedDir);
                MoveDir(coursePath, strSavePath);
            }
            // A non-zero code is returned as is, with nothing moved.
            return result;
        }
        /// <summary>
        /// MoveDir:此方法用来移动课件.
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="strSavePath"></param>
        public void MoveDir(string sp, string strSavePath)
        {
            string targetCourseDir = strSavePath;
            if (Directory.Exists(targetCourseDir))
                Directory.Delete(targetCourseDir, true);
            // Directory.Move fails when the target exists, hence the recursive delete of any old
            // content first.
            Directory.Move(sp, targetCourseDir);
        }
        /// <summary>
        /// GetCoursePath:此方法用来获取课件的最后存放目录.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public string GetCoursePath(string path)
        {
            string coursePath = "";
            string[] dirs = Directory.GetDirectories(path);
            string[] files = Directory.GetFiles(path);
            // Example: X holds only folder A, and A holds folder B and c.txt; X has one item so
            // the search descends, A has two, so A is returned.
            if ((dirs.Length + files.Length) > 1)
            {
                coursePath = path;
            }
            else
            {
                if (dirs.Length > 0)
                {
                    coursePath = GetCoursePath(dirs[0]);
                }
                else
                {
                    if (files.Length > 0)
                    {
                        // A single file counts as content, so its folder is returned; an empty
                        // folder returns the empty string.
                        coursePath = path;
                    }
                }
            }
            return coursePath;
        }
        #endregion
    }
}
