/*
 * Builds a standalone copy of a course in one of two modes, picked with the radio-style boxes
 * chbBt (plain web courseware) and chbSco (SCORM package). The browse buttons are the only way to
 * fill the read-only path boxes, and the two CheckedChanged handlers decide which source box is
 * usable. BtnPublish_Click then validates the inputs and refuses names that clash with existing
 * folders. It creates the output folder, copies a player template from the templates folder beside
 * the executable, and copies the course folder into it. On success it can launch Start.exe; on
 * failure it deletes the output folder. update rewrites an iframe in a course site page to point
 * at the manifest's first leaf item, and stores the manifest path in the shared static
 * Constant.sCurCourseImsmanifestPath.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BLL;
using CommonLib;
using DevComponents.DotNetBar.Controls;

namespace CourseBackPublish
{
    public partial class PublishVer : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 发布成果版
        /// </summary>
        public PublishVer()
        {
            // The designer starts the form in SCORM mode: chbSco is checked and BtnBroswerHome is
            // disabled before its handler is attached.
            InitializeComponent();
        }

        private void PublishVer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 浏览成果文件保存目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBroswerDir_Click(object sender, EventArgs e)
        {
            // Only OK changes the path; cancelling keeps whatever was chosen before.
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string selected;
                selected = folderBrowserDialog1.SelectedPath;
                this.TxtResultsLoc.Text = selected;
            }
        }

        /// <summary>
        /// 选择课程首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBroswerHome_Click(object sender, EventArgs e)
        {
            // Title, filter and file name are reset on each click because openFileDialog1 is
            // shared with BtnBroswerSourceDir_Click.
            openFileDialog1.Title = "请选择课程首页（.html）文件";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "网页文档 (*.html)|*.html;*.htm|所有文件 (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string selected;
                selected = openFileDialog1.FileName;
                this.TxtCourseHomeURL.Text = selected;

            }
        }
        /// <summary>
        /// 执行发布操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPublish_Click(object sender, EventArgs e)
        {
            // All four inputs are trimmed before use. If neither mode box is checked, nothing
            // happens.
            libBase baseLib = new libBase();
            bool isSuccess = false;
            string courseName = this.txtCourseName.Text.Trim();
            string sitePath = this.TxtCourseHomeURL.Text.Trim();
            string srcCourseManifest = this.TxtSourceLoc.Text.Trim();
            string resultsPath = TxtResultsLoc.Text.Trim();
            string imsFolder = string.Empty;
            // Plain web mode needs the course home page; the manifest box is ignored here.
            if (chbBt.Checked)    //单机版本
            {
                if (courseName == "" || sitePath == "" || resultsPath == "")
                {
                    MessageBox.Show("必须指定课程名称，课程首页以及成果文件保存位置。");
                    return;
                }
                // The suffix is added after validation, so the folder name for "Math" becomes
                // "Math-单机版".
                courseName += "-单机版";
                
                // The whole folder holding the home page is published; for example,
                // C:\site\index.html gives C:\site.
                string curCoursePath = Path.GetDirectoryName(sitePath);
          
                // A results folder that does not exist yet yields no subfolders, so the name check
                // passes and CreateDirectory below creates the full path.
                string[] dirArray = Directory.Exists(resultsPath) ? Directory.GetDirectories(Path.GetFullPath(resultsPath)) : new string[0];
                bool isExist = false;
                for (int i = 0; i < dirArray.Length; i++)
                {
                    string curDir = dirArray[i];
                    imsFolder = Path.GetFileName(curDir);
                    // This is a case-insensitive substring test, so existing folders such as
                    // "math-单机版-old" or "Advanced Math-单机版" also block "Math-单机版".
                    if (imsFolder.ToLower().Contains(courseName.ToLower()))
                    {
                        isExist = true;
                        break;
                    }
                }
                if (isExist)
                {
                    MessageBox.Show("成果文件保存目录下存在跟课程名一样的文件夹，请另选保存目录！");
                    return;
                }


                // Directory.CreateDirectory also creates any missing parent folders of this path.
                string cPath = resultsPath + "\\" + courseName;
                Directory.CreateDirectory(cPath);
                // The template is copied first and the course goes into courseware\content inside
                // it. Only the second copy's result decides success.
                string srcSinglePath = Application.StartupPath + "\\templates\\yn_player_single";
                baseLib.copyDirectory(srcSinglePath, cPath);

                bool rsuccess = baseLib.copyDirectory(curCoursePath, cPath + "\\courseware\\content");
                if (rsuccess)
                {
                    MessageBox.Show("发布\"" + courseName + "\"成功！");
                    isSuccess = true;
                    if (ChkPreview.Checked)
                    {
                        string startupExe;
                        startupExe = cPath + "\\Start.exe";
                        // Preview runs Start.exe from the new output folder with an empty argument
                        // string.
                        baseLib.excuteCMD(startupExe, string.Empty);
                    }
                }
                else
                {
                    // Failure removes the whole output folder, template included, so a retry with
                    // the same name is not blocked by the name check.
                    if (Directory.Exists(cPath))
                    {
                        Directory.Delete(cPath, true);
                    }
                    MessageBox.Show("发布\"" + courseName + "\"失败！");
                }
            }
            else if(chbSco.Checked)
            {
                if (courseName == "" || srcCourseManifest == "" || resultsPath == "")
                {
                    MessageBox.Show("必须指定课程名称，课程包imsmanifest文件以及成果文件保存位置。");
                    return;
                }
                courseName += "-单机版";
                string curManifestPath = Path.GetDirectoryName(srcCourseManifest);
                string[] dirArray = Directory.Exists(resultsPath) ? Directory.GetDirectories(Path.GetFullPath(resultsPath)) : new string[0];
                bool isExist = false;
                for (int i = 0; i < dirArray.Length; i++)
                {
                    string curDir = dirArray[i];
                    imsFolder = Path.GetFileName(curDir);
                    if (imsFolder.ToLower().Contains(courseName.ToLower()))
                    {
                        isExist = true;
                        break;
                    }
                }
                if (isExist)
                {
                    MessageBox.Show("成果文件保存目录下存在跟课程名一样的文件夹，请另选保存目录！");
                    return;
                }


                string cPath = resultsPath + "\\" + courseName;
                Directory.CreateDirectory(cPath);
                // This mode uses the yn_player template, and content goes into content\courseware,
                // the reverse order of the plain web mode path.
                string srcPath = Application.StartupPath + "\\templates\\yn_player";
                baseLib.copyDirectory(srcPath, cPath);

                bool rsuccess = baseLib.copyDirectory(curManifestPath, cPath + "\\content\\courseware");
                if (rsuccess)
                {
                    // header.html comes from the template. Its "@@" placeholder gets the course
                    // name as typed, without the "-单机版" suffix. If the file is absent, this step
                    // is skipped.
                    string headerfile = cPath + "\\content\\frames\\header.html";
                    if (File.Exists(headerfile))
                    {
                        FileStream fs = new FileStream(headerfile, FileMode.Open, FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
                        string headerHtml = sr.ReadToEnd();
                        headerHtml = headerHtml.Replace("@@", this.txtCourseName.Text.Trim());
                        sr.Close();
                        fs.Close();

                        // The file is read completely and its streams closed before it is
                        // reopened. FileMode.Create then truncates it, so the old contents are
                        // replaced in full.
                        FileStream fs1 = new FileStream(headerfile, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs1, Encoding.GetEncoding("utf-8"));
                        sw.Write(headerHtml);
                        sw.Flush();

                        sw.Close();
                        sw.Dispose();
                        fs1.Dispose();
                    }
                    MessageBox.Show("发布\"" + courseName + "\"成功！");
                    isSuccess = true;
                    if (ChkPreview.Checked)
                    {
                        string startupExe;
                        startupExe = cPath + "\\Start.exe";
                        baseLib.excuteCMD(startupExe, string.Empty);
                    }
                }
                else
                {
                    if (Directory.Exists(cPath))
                    {
                        Directory.Delete(cPath, true);
                    }
                    MessageBox.Show("发布\"" + courseName + "\"失败！");
                }
            }
        }

        /// <summary>
        /// 导入课件包
        /// </summary>
        /// <param name="sitePath"></param>
        /// <param name="coursewareFolder"></param>
        /// <param name="srcCoursePath"></param>
        private void update(string sitePath, string coursewareFolder, string srcCoursePath)
        {
            // If coursewareFolder already holds a manifest, update asks before replacing it. It
            // then deletes the folder and copies srcCoursePath into it. After a successful copy it
            // reads sitePath\courseware\imsmanifest.xml and retargets the iframe in
            // sitePath\skjxx\llxx.html.
            bool isLinked = false;
            DialogResult dlgResult = DialogResult.Cancel;
            string dest = coursewareFolder;
            string[] fileArray = new String[] { };
            if (Directory.Exists(dest))
            {
                fileArray = Directory.GetFiles(dest);
            }
            if (fileArray.Length > 0)
            {
                foreach (string curFile in fileArray)
                {
                    // The test runs on the full lower-cased path, so any file path containing
                    // "imsmanifest" counts as already linked.
                    if (curFile.ToLower().Contains("imsmanifest"))
                    {
                        isLinked = true;
                        break;
                    }
                }
            }
            if (isLinked)
            {
                dlgResult = MessageBox.Show("选择的课程网站已经关联课件，是否确定导入选择的课件包", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }

            else
            {
                // With no existing manifest, the import goes ahead without asking.
                dlgResult = DialogResult.OK;
            }

            if (dlgResult == DialogResult.OK)
            {
                libBase baseLib = new libBase();
                baseLib.deleteDirectory(coursewareFolder);
                bool rsuccess = baseLib.copyDirectory(srcCoursePath, coursewareFolder);
                if (rsuccess)
                {

                    string htmlFile = sitePath + "\\skjxx\\llxx.html";
                    string resourceId = string.Empty;
                    // This static is shared beyond this form, so it keeps the last imported
                    // manifest path even if later steps find no resource.
                    Constant.sCurCourseImsmanifestPath = sitePath + "\\courseware\\imsmanifest.xml";
                    if (Constant.sCurCourseImsmanifestPath != "")
                    {
                        XmlDocument xmlRead = new XmlDocument();
                        // With no resolver, Load does not fetch external DTDs or entities that the
                        // manifest references.
                        xmlRead.XmlResolver = null;
                        XmlElement rootNode = null;
                        xmlRead.Load(Constant.sCurCourseImsmanifestPath);
                        rootNode = xmlRead.DocumentElement;
                        // The detected version decides which child of the root is treated as the
                        // organizations element.
                        int iSCORMVer = baseLib.getSCORMVersion(Constant.sCurCourseImsmanifestPath);

                        if (iSCORMVer == (int)SCORM_VER_T.SCORM_VER_1_2)
                        {
                            // SCORM 1.2 layout: root's first child, its first child (an
                            // organization), then that element's second child as the first item.
                            // Lookups are by position, so any comment node in these elements
                            // changes which node is picked.
                            XmlNode itemNode = rootNode.ChildNodes[0].ChildNodes[0].ChildNodes[1];
                            if (itemNode != null)
                            {
                                // Descends through the second child while a node has more than one
                                // child. For example, item[title, item[title]] moves to the inner
                                // item, which has one child, so the loop stops and its
                                // identifierref is read.
                                while (itemNode.HasChildNodes && itemNode.ChildNodes.Count > 1)
                                {
                                    itemNode = itemNode.ChildNodes[1];
                                }
                                if (itemNode != null)
                                {
                                    resourceId = itemNode.Attributes["identifierref"].Value;
                                }
                            }

                        }
                        else if (iSCORMVer == (int)SCORM_VER_T.SCORM_VER_2004)
                        {
                            // SCORM 2004 layout: the organizations element is taken as the root's
                            // second child, and the descent below is the same as for 1.2.
                            XmlNode itemNode = rootNode.ChildNodes[1].ChildNodes[0].ChildNodes[1];
                            if (itemNode != null)
                            {
                                while (itemNode.HasChildNodes && itemNode.ChildNodes.Count > 1)
                                {
                                    itemNode = itemNode.ChildNodes[1];
                                }
                                if (itemNode != null)
                                {
                                    resourceId = itemNode.Attributes["identifierref"].Value;
                                }
                            }
                        }
                        // resourceId stays empty for any other version, so the page is left
                        // unchanged.
                        if (resourceId != "")
                        {
                            XmlNode resourcesNode = null;
                            XmlNode refNode = null;
                            // Only the root's direct children are searched for "resources"; then
                            // the resource whose identifier equals the item's identifierref is
                            // picked.
                            foreach (XmlNode node in rootNode.ChildNodes)
                            {
                                if (node.Name == "resources")
                                {
                                    resourcesNode = node;
                                    break;
                                }
                            }
                            if (resourcesNode != null)
                            {
                                foreach (XmlNode node2 in resourcesNode.ChildNodes)
                                {
                                    if (node2.Attributes["identifier"].Value == resourceId)
                                    {
                                        refNode = node2;
                                        break;
                                    }
                                }
                            }
                            if (refNode != null)
                            {
                                string iframeSrc = "";
                                // The href is made relative to the skjxx page, e.g.
                                // "sco1\index.html" becomes "../courseware/sco1/index.html".
                                iframeSrc = "../courseware/" + refNode.Attributes["href"].Value.Replace("\\", "/");
                                if (File.Exists(htmlFile))
                                {
                                    FileStream fs = new FileStream(htmlFile, FileMode.Open, FileAccess.Read);
                                    StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
                                    string pageHtml = sr.ReadToEnd();
                                    string regexFrom, regexTo;
                                    regexFrom = "<div id=\"fcolumnright\">";
                                    regexTo = "</div>";
                                    string replaceStr = "\r\n      <iframe src=\""
                                        + iframeSrc
                                        + "\" scrolling=\"No\" name=\"RightMain\" id=\"RightMain\"  frameborder=\"0\" style=\"width:760px;\r\n      height:600px;\"></iframe>\r\n";
                                    // The lookbehind and lookahead keep both tags. The lazy match
                                    // replaces only the text between each opening fcolumnright div
                                    // and the first "</div>" after it with the iframe markup.
                                    pageHtml = System.Text.RegularExpressions.Regex.Replace(pageHtml,
                                        "(?<=(" + regexFrom + "))[.\\s\\S]*?(?=(" + regexTo + "))",
                                       replaceStr);
                                    sr.Close();
                                    fs.Close();

                                    FileStream fs1 = new FileStream(htmlFile, FileMode.Create, FileAccess.Write);
                                    StreamWriter sw = new StreamWriter(fs1, Encoding.GetEncoding("utf-8"));
                                    sw.Write(pageHtml);
                                    sw.Flush();

                                    sw.Close();
                                    sw.Dispose();
                                    fs1.Dispose();
                                }
                            }
                        }
                    }
                }

            }

            else
            {
                // Shown when the user cancels the confirmation; the existing courseware is left
                // untouched.
                MessageBox.Show("发布课程成功，发布的课程中不包含课件包");
            }

        }

        /// <summary>
        /// 取消发布操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 兼容标准包，选择课程包imsmanifest文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBroswerSourceDir_Click(object sender, EventArgs e)
        {
            // The shared dialog is reconfigured here so this button shows the manifest title and
            // XML filter.
            openFileDialog1.Title = "请选择课程包imsmanifest.xml文件";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml;*.xml|所有文件 (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string selected;
                selected = openFileDialog1.FileName;
                this.TxtSourceLoc.Text = selected;
            }
        }

        /// <summary>
        /// Only the checked transition does anything. The old home page path is cleared so a switch
        /// back to this mode cannot carry it over.
        /// </summary>
        private void chbSco_CheckedChanged(object sender, EventArgs e)
        {
            if (chbSco.Checked)
            {
                this.BtnBroswerHome.Enabled = false;
                this.BtnBroswerSourceDir.Enabled = true;
                this.TxtCourseHomeURL.Text = "";
            }
        }

        /// <summary>
        /// Mirror of chbSco_CheckedChanged: it enables the home page browse button and clears the
        /// manifest path.
        /// </summary>
        private void chbBt_CheckedChanged(object sender, EventArgs e)
        {
            if (chbBt.Checked)
            {
                this.BtnBroswerHome.Enabled = true;
                this.BtnBroswerSourceDir.Enabled = false;
                this.TxtSourceLoc.Text = "";
            }
        }



    }
}
