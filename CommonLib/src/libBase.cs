/*
 * Gathers the helpers shared by editing and publishing: XML loading, SCORM identifiers and version
 * detection, copying, deleting and unlocking files, running programs, finding the local files a
 * web page references, and text search and truncation. Each path parameter goes through localPath,
 * which turns '\' into the platform separator. Directory operations use localFolder, which also
 * drops trailing separators. getSCORMVersion builds on parseXML. getHTMLReferFiles uses
 * EncodingType.GetType for the page encoding and referPattern to find references. The only state
 * is two read-only static fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace CommonLib
{
    /// <summary>
    /// 课程编辑和发布共用的文件、进程、文本和SCORM操作。
    /// Callers join paths with '\'; each path is turned to the local separator before use.
    /// </summary>
    public class libBase
    {
        /// <summary>
        /// 标识符前缀：0 item，1 resource，2 manifest，3 organization
        /// </summary>
        private static readonly string[] identifierPrefix = { "ITEM-", "RES-", "MANIFEST-", "ORG-" };

        /// <summary>
        /// 网页中引用文件的属性（src、href、background、value、data）和样式中的url(...)
        /// </summary>
        private static readonly Regex referPattern = new Regex(@"\b(?:src|href|background|value|data)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))|url\(\s*[""']?([^""')]*)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Only '\' is replaced, so a path already using '/' passes through. On Windows the result
        /// equals the input.
        /// </summary>
        private static string localPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Trimming makes "C:\course\" and "C:\course" name the same folder for Directory calls and
        /// CopyFolder.
        /// </summary>
        private static string localFolder(string path)
        {
            return localPath(path).TrimEnd(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 读取XML文件（不解析外部引用，不保留空白）
        /// </summary>
        public XmlDocument parseXML(string path)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities are not fetched, so loading needs no
            // schema files or network.
            doc.XmlResolver = null;
            using (FileStream fs = File.OpenRead(localPath(path)))
            {
                doc.Load(fs);
            }
            return doc;
        }

        /// <summary>
        /// 生成有效的SCORM标识符，kind：0 item，1 resource，2 manifest，3 organization
        /// </summary>
        public string generateSCORMIdentifierID(int kind)
        {
            // Example: kind 1 gives "RES-" plus 32 upper-case hex digits with no hyphens. A kind
            // outside 0..3 throws IndexOutOfRangeException.
            return identifierPrefix[kind] + Guid.NewGuid().ToString("N").ToUpper();
        }

        /// <summary>
        /// 判断课件包的SCORM版本：-1 SCORM 1.1，0 SCORM 1.2，1 SCORM 2004，2 未知。
        /// metadata/schemaversion decides first, then the package's and adlcp's namespaces.
        /// </summary>
        public int getSCORMVersion(string manifestPath)
        {
            XmlElement root = parseXML(manifestPath).DocumentElement;
            // local-name() matches metadata/schemaversion in any namespace, so 1.2 and 2004
            // manifests are both found.
            XmlNode schemaVersion = root.SelectSingleNode("*[local-name()='metadata']/*[local-name()='schemaversion']");
            string adlcp = root.GetNamespaceOfPrefix("adlcp");
            // Each mark is compared by prefix. Examples: schemaversion "2004 3rd Edition", root
            // namespace tail "imscp_rootv1p1p2", adlcp tail "adlcp_v1p3".
            string[] marks = {
                schemaVersion == null ? "" : schemaVersion.InnerText.Trim(),
                root.NamespaceURI.Substring(root.NamespaceURI.LastIndexOf('/') + 1),
                adlcp.Substring(adlcp.LastIndexOf('/') + 1)
            };
            // Row i maps to return value 1 - i: row 0 gives 1 (2004), row 1 gives 0 (1.2), row 2
            // gives -1 (1.1).
            string[][] versions = {
                new[] { "2004", "CAM 1.3", "imscp_v1p1", "adlcp_v1p3" },
                new[] { "1.2", "imscp_rootv1p1p2", "adlcp_rootv1p2" },
                new[] { "1.1", "ims_cp_rootv1p1", "adl_cp_rootv1p1" }
            };
            // Marks are tried in order and the first prefix match wins, so schemaversion outranks
            // both namespaces. Example: "CAM 1.3" matches row 0 and returns 1 at once. An empty
            // mark matches nothing, since no table entry is empty.
            foreach (string mark in marks)
            {
                for (int i = 0; i < versions.Length; i++)
                {
                    if (versions[i].Any(v => mark.StartsWith(v)))
                        return 1 - i;
                }
            }
            // Reached when no mark starts with any known entry.
            return 2;
        }

        /// <summary>
        /// 把src目录下的内容复制到dst目录（不存在则创建，同名文件覆盖），全部复制成功返回true。
        /// The third argument, false at every caller, changes nothing.
        /// </summary>
        public bool copyDirectory(string src, string dst, bool flag = false)
        {
            return MyFile.CopyFolder(localFolder(src), localFolder(dst));
        }

        /// <summary>
        /// 复制文件，存在就覆盖；失败返回false
        /// </summary>
        public bool copyFile(string src, string dst)
        {
            try
            {
                // Passing true overwrites dst. Any exception, such as a missing source, a
                // read-only or locked target, or a bad path, turns into false.
                File.Copy(localPath(src), localPath(dst), true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除目录及其内容；目录不存在时不做任何事
        /// </summary>
        public void deleteDirectory(string dir)
        {
            // A recursive delete throws when a file inside is read-only or in use.
            // removeFileReadOnly clears the first case.
            if (Directory.Exists(localFolder(dir)))
                Directory.Delete(localFolder(dir), true);
        }

        /// <summary>
        /// 去掉目录下所有文件的只读属性；目录不存在时不做任何事
        /// </summary>
        public void removeFileReadOnly(string dir)
        {
            if (!Directory.Exists(localFolder(dir)))
                return;
            // &= ~ReadOnly clears only that flag and keeps Hidden, Archive and the rest.
            // AllDirectories reaches every subfolder.
            foreach (FileInfo file in new DirectoryInfo(localFolder(dir)).GetFiles("*", SearchOption.AllDirectories))
                file.Attributes &= ~FileAttributes.ReadOnly;
        }

        /// <summary>
        /// 运行程序并等待它结束
        /// </summary>
        public void excuteCMD(string exe, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(localPath(exe), args);
            // Without the shell, exe must be an executable file, not a document opened through
            // file associations. The call blocks the calling thread until the process exits.
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// 网页引用的本地文件（图片、脚本、样式等），为相对网页所在目录的路径；
        /// 网址、javascript:、data:、#锚点和不存在的文件不算。网页不存在时返回空数组
        /// </summary>
        public string[] getHTMLReferFiles(string htmlPath)
        {
            string page = localPath(htmlPath);
            List<string> files = new List<string>();
            if (!File.Exists(page))
                return files.ToArray();
            string folder = Path.GetDirectoryName(page);
            // GetType reads the whole file and closes its stream, so the page is read twice
            // without leaving a handle open.
            string html = File.ReadAllText(page, EncodingType.GetType(File.OpenRead(page)));
            foreach (Match match in referPattern.Matches(html))
            {
                // Only one group matches per hit (double-quoted, single-quoted, unquoted
                // attribute, or url(...)). The others are empty, so joining them yields that one
                // value.
                string refer = (match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value + match.Groups[4].Value).Trim();
                // Example: "img/a%20b.png?v=2#top" becomes "img/a%20b.png", then "img/a b.png".
                refer = Uri.UnescapeDataString(refer.Split('?', '#')[0]);
                // A colon marks a scheme or drive (http:, javascript:, data:, C:), and a leading
                // '/' marks a site-root path. Repeats are dropped only when spelled the same way.
                if (refer == "" || refer.Contains(":") || refer.StartsWith("/") || files.Contains(refer))
                    continue;
                // Resolved against the page's folder, so "../css/s.css" is checked one level up
                // but kept as written.
                if (File.Exists(Path.Combine(folder, localPath(refer))))
                    files.Add(refer);
            }
            return files.ToArray();
        }

        /// <summary>
        /// text中是否包含part
        /// </summary>
        public bool isFind(string text, string part)
        {
            return Str.findStr(text, part);
        }

        /// <summary>
        /// 截取前len个字符，flag为true时被截断的文字后加"..."
        /// </summary>
        public string getStr(string text, int len, bool flag)
        {
            string cut = Str.SubString(text, len);
            // The ellipsis depends only on the cut being shorter than text, so text that is not
            // cut never gets "...".
            return flag && cut.Length < text.Length ? cut + "..." : cut;
        }
    }
}
