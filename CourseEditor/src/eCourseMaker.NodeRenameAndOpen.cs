/*
 * Handles edits and double-clicks on the course navigation tree of the main editor form, where
 * each node carries a comma-separated Tag string. On the site map, SiteUpdateNode splits that Tag
 * into six fields, rewrites the Tag after a rename or relink, and regenerates the matching HTML
 * pages. SitetreeNodeDoubleClick and openNewEditTab use the same fields to open the linked page in
 * a maximised HtmlEditer MDI child. On the chapter tab, CourseUpdateNode and
 * CoursetreeNodeDoubleClick instead work from the side panel's file box and the course
 * imsmanifest. Every editor opened here stores its node in the form's Tag and points the shared
 * docHtml field at its DOM.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Xml;
using CommonLib;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar.Rendering;
using Microsoft.Win32;

namespace CourseEditor
{
    public partial class eCourseMaker : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region 站点地图

        #region 更新节点
        /// <summary>
        /// Applies the name and file typed in the side panel to a site-map node. A changed name
        /// (compared with Program.currentNodeText) wins: if both the name and the file differ, only
        /// the rename is applied on this call. Every path past the comma check ends with treeToXml,
        /// even when nothing changed or the user cancels.
        /// </summary>
        private void SiteUpdateNode(DevComponents.AdvTree.Node nd)
        {
            string nodeInfo = nd.Tag.ToString();
            // The Tag holds six comma-separated fields: type, name, subtype, folder, linked file,
            // mark. A name typed with a comma is refused, since it would add a field when written
            // back and shift every later field on the next split.
            string[] nodes = nodeInfo.Split(',');
            string nodeName = this.txtNodeName.Text;
            string filePath = this.txtFilePath.Text;
            if (nodeName.Contains(","))
            {
                MessageBox.Show("节点名称不能包含逗号！");
                return;
            }

            // Rename branch, chosen by the type in field 0. Type "0" is the course root and "1"
            // rebuilds the index, while types "2" and "3" regenerate the frame of their parent and
            // grandparent.
            if (nodeName != Program.currentNodeText)
            {
                if (nodes[0] == "0")
                {
                    DialogResult result = MessageBox.Show("确实要更改课程名称吗?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        // The course is renamed in place: the folder in field 3 is kept, and the
                        // sibling path with the new name is only used to refuse the rename when
                        // such a folder exists. Example: field 3 "site\Old" and new name "New"
                        // checks "site\New".
                        string chongmingzhi = nodes[3];
                        string chongmingzhi1 = Path.GetDirectoryName(nodes[3]) + "\\" + nodeName;
                        if (Directory.Exists(chongmingzhi1))
                        {
                            // The OK/Cancel answer here is not read; either button ends the rename
                            // with nothing changed.
                            MessageBox.Show("当前课程站点文件夹所在路径下已经存在相同名称课程，请移除同名课程文件夹！", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // If the course folder does not exist, nothing is written and the Tag
                            // and tree text stay as they were.
                            if (Directory.Exists(chongmingzhi))
                            {
                                string path = chongmingzhi + "\\index.html";
                                //打开文件
                                FileStream fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                                string htmldoc = sr.ReadToEnd();

                                string start = "<title>";
                                string end = "</title>";
                                string xiugaiqian = nodeName;
                                // The lookbehind on the start marker and lookahead on the end
                                // marker keep both markers and swap only the lazily matched span
                                // between them; Regex.Replace does this for every match in the
                                // page.
                                htmldoc = Regex.Replace(htmldoc, @"(?<=(" + start + "))[.\\s\\S]*?(?=(" + end + "))", xiugaiqian);

                                start = "<div id=\"hpagemain2\">";
                                end = "</div>";
                                htmldoc = Regex.Replace(htmldoc, @"(?<=(" + start + "))[.\\s\\S]*?(?=(" + end + "))", xiugaiqian);
                                sr.Close();
                                fs.Close();

                                //重新写入
                                FileStream fs1 = new FileStream(path, FileMode.Create, System.IO.FileAccess.Write);
                                StreamWriter sw = new StreamWriter(fs1, System.Text.Encoding.GetEncoding("utf-8"));
                                sw.Write(htmldoc);
                                sw.Flush();
                                sw.Close();
                                sw.Dispose();
                                fs1.Dispose();

                                // Field 1 takes the new name; field 3 is written back from
                                // chongmingzhi, which still holds the old folder path.
                                nd.Tag = nodes[0] + "," +
                                     nodeName + "," +
                                     nodes[2] + "," +
                                        chongmingzhi + "," +
                                      nodes[4] + "," +
                                      nodes[5];
                                nd.Text = nodeName;
                            }
                        }
                    }
                }
                else if (nodes[0] == "1")
                {
                    DialogResult result1 = MessageBox.Show("确实要更改导航名称吗？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result1 == DialogResult.OK)
                    {
                        // The Tag is rewritten before UpdateIndex runs, so the new name is already
                        // in the tree when the index is rebuilt.
                        nd.Tag = nodes[0] + "," + nodeName + "," + nodes[2] + "," + nodes[3] + "," + nodes[4] + "," +
                                 nodes[5];
                        UpdateIndex();
                        nd.Text = nodeName;
                        // Only items with subtype "4" and mark "0" get their frame page rewritten.
                        // Its path is field 3 plus the folder's own name and "_frame.html": field
                        // 3 "site\intro" gives "site\intro\intro_frame.html".
                        if (nodes[5] == "0" && nodes[2] == "4")
                        {
                            string path = nodes[3] + "\\" + Path.GetFileName(nodes[3]) + "_frame.html";
                            //打开文件
                            FileStream fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                            string htmldoc = sr.ReadToEnd();
                            string start = "<ul id=\"Tree2\">";
                            string end = "</ul>";
                            string xiugaiqian = string.Empty;
                            // The Tree2 list becomes one active entry linking to everything after
                            // the first '=' in field 4, so "x=page.html" links to "page.html";
                            // with no '=', IndexOf gives -1 and the whole field is used.
                            xiugaiqian = "<li class=\"Menu1_Active\"><span><a href=\"" + nodes[4].Substring(nodes[4].IndexOf('=') + 1) + "\">" + nodeName + "</a></span></li>";
                            htmldoc = Regex.Replace(htmldoc, @"(?<=(" + start + "))[.\\s\\S]*?(?=(" + end + "))", xiugaiqian);
                            sr.Close();
                            fs.Close();

                            //重新写入
                            FileStream fs1 = new FileStream(path, FileMode.Create, System.IO.FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fs1, System.Text.Encoding.GetEncoding("utf-8"));
                            sw.Write(htmldoc);
                            sw.Flush();
                            sw.Close();
                            sw.Dispose();
                            fs1.Dispose();
                        }
                    }
                }
                else if (nodes[0] == "2")
                {
                    DialogResult result1 = MessageBox.Show("确实要更改导航名称吗？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result1 == DialogResult.OK)
                    {
                        nd.Tag = nodes[0] + "," + nodeName + "," + nodes[2] + "," + nodes[3] + "," + nodes[4] + "," +
                                nodes[5];
                        // A child's rename is shown by regenerating the frame file of its parent
                        // item.
                        UpdateFrameFile(nd.Parent);
                        nd.Text = nodeName;
                    }
                }
                else if (nodes[0] == "3")
                {
                    DialogResult result1 = MessageBox.Show("确实要更改导航名称吗？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result1 == DialogResult.OK)
                    {
                        nd.Tag = nodes[0] + "," + nodeName + "," + nodes[2] + "," + nodes[3] + "," + nodes[4] + "," +
                                 nodes[5];
                        // A grandchild's rename regenerates the frame file of the item two levels
                        // up.
                        UpdateFrameFile(nd.Parent.Parent);
                        nd.Text = nodeName;
                    }
                }
                    
                // Runs after any rename branch, including a cancelled one, and refreshes the
                // course page only when it is the selected tab.
                UpdateNavDesign();
            }
            else if (filePath != Program.currentNodeFilePath)
            {
                if (nodes[0] == "1")
                {
                    DialogResult result1 = MessageBox.Show("确实要更改导航关联的文件么?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (result1 == DialogResult.OK)
                    {
                        string tempStr = Path.GetFileName(filePath);
                        // Keeps the part before the first '=' and swaps only the file:
                        // "x=old.html" with new file "new.html" becomes "x=new.html".
                        string oldStr = nodes[4].Split('=')[0];
                        string newStr = oldStr + "=" + tempStr;
                        nd.Tag = nodes[0] + "," + nodes[1] + "," + nodes[2] + "," + nodes[3] + "," + newStr + "," + nodes[5];
                        UpdateIndex();

                        // The frame page is opened with FileMode.Open, so it has to exist at field
                        // 3 plus the folder name and "_frame.html".
                        string path = nodes[3] + "\\" + Path.GetFileName(nodes[3]) + "_frame.html";
                        //打开文件
                        FileStream fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                        string htmldoc = sr.ReadToEnd();
                        string start = "<ul id=\"Tree2\">";
                        string end = "</ul>";
                        string xiugaiqian = string.Empty;
                        // The single active entry keeps the current name from field 1 and links to
                        // the new file.
                        xiugaiqian = "<li class=\"Menu1_Active\"><span><a href=\"" + tempStr + "\">" + nodes[1] + "</a></span></li>";
                        htmldoc = Regex.Replace(htmldoc, @"(?<=(" + start + "))[.\\s\\S]*?(?=(" + end + "))", xiugaiqian);
                        sr.Close();
                        fs.Close();

                        //重新写入
                        FileStream fs1 = new FileStream(path, FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs1, System.Text.Encoding.GetEncoding("utf-8"));
                        sw.Write(htmldoc);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                        fs1.Dispose();
                    }
                }
                else if (nodes[0] == "2")
                {
                    DialogResult result1 = MessageBox.Show("确实要更改导航关联的文件么?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result1 == DialogResult.OK)
                    {
                        string tempStr = Path.GetFileName(filePath);
                        string newStr = tempStr;
                        // A child stores a bare file name in field 4, with no '=' prefix.
                        nd.Tag = nodes[0] + "," + nodes[1] + "," + nodes[2] + "," + nodes[3] + "," + newStr + "," + nodes[5];

                        // When the relinked child is first under its parent, the parent's link
                        // moves to the same file, keeping its prefix before '='. The index is
                        // rebuilt only in that case, while the parent's frame page is regenerated
                        // either way.
                        if (nd.Parent.Nodes[0] == nd)
                        {
                            string nodeinfotemp = nd.Parent.Tag.ToString();
                            string[] nodes1 = nodeinfotemp.Split(',');
                            string temp = nodes1[4];
                            string oldStr1 = temp.Split('=')[0];
                            string newStr1 = oldStr1 + "=" + tempStr;
                            nd.Parent.Tag = nodes1[0] + "," + nodes1[1] + "," + nodes1[2] + "," + nodes1[3] + "," + newStr1 + "," + nodes1[5];
                            UpdateIndex();
                            UpdateFrameFile(nd.Parent);
                        }
                        else
                        {
                            UpdateFrameFile(nd.Parent);
                        }
                    }
                }
                else if (nodes[0] == "3")
                {
                    DialogResult result1 = MessageBox.Show("确实要更改导航关联的文件么?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (result1 == DialogResult.OK)
                    {
                        string tempStr = Path.GetFileName(filePath);
                        string newStr = tempStr;
                        nd.Tag = nodes[0] + "," + nodes[1] + "," + nodes[2] + "," + nodes[3] + "," + newStr + "," + nodes[5];
                        // A first grandchild sets its parent's field 4 to the bare file name. If
                        // that parent is in turn first under its own parent, the top item's
                        // prefixed link follows too and the index is rebuilt. Each path ends by
                        // regenerating the top item's frame page.
                        if (nd.Parent.Nodes[0] == nd)
                        {
                            string nodeinfotemp = nd.Parent.Tag.ToString();
                            string[] nodes1 = nodeinfotemp.Split(',');
                            string temp = tempStr;
                            nd.Parent.Tag = nodes1[0] + "," + nodes1[1] + "," + nodes1[2] + "," + nodes1[3] + "," + temp + "," + nodes1[5];
                            if (nd.Parent.Parent.Nodes[0] == nd.Parent)
                            {
                                string nodeinfotemp1 = nd.Parent.Parent.Tag.ToString();
                                string[] nodes2 = nodeinfotemp1.Split(',');
                                string temp1 = nodes2[4];
                                string oldStr1 = temp1.Split('=')[0];
                                string newStr1 = oldStr1 + "=" + tempStr;
                                nd.Parent.Parent.Tag = nodes2[0] + "," + nodes2[1] + "," + nodes2[2] + "," + nodes2[3] + "," + newStr1 + "," + nodes2[5];
                                UpdateIndex();
                                UpdateFrameFile(nd.Parent.Parent);
                            }
                            else
                            {
                                UpdateFrameFile(nd.Parent.Parent);
                            }
                        }
                        else
                        {
                            UpdateFrameFile(nd.Parent.Parent);
                        }
                    }
                }
                // Refreshes the course page after any relink branch, including cancelled ones.
                UpdateNavDesign();
            }

            // Serialises the whole tree once the Tag edits are done.
            treeToXml();
        }
        #endregion

        #region 章节编辑
        #region 更新节点
        /// <summary>
        /// Renames a chapter node and may switch its SCORM resource between "sco" and "asset". An
        /// empty name is refused before anything changes.
        /// </summary>
        private void CourseUpdateNode(DevComponents.AdvTree.Node nd)
        {
            if (this.txtNodeName.Text == "")
            {
                MessageBox.Show("请填写节点名称！");
                return;
            }
            else
            {
                nd.Text = this.txtNodeName.Text;//更改树中该节点的Text显示内容
                // The manifest is reloaded into docimsmanifest after saveProjectImsmanifest runs,
                // so the edits below start from the file on disk.
                saveProjectImsmanifest();
                string nodeInfo = nd.Tag.ToString();
                string[] nodes = nodeInfo.Split(',');
                // In this tree, field 1 of the Tag is the identifierref used to find the matching
                // resource in the manifest.
                string identifierref = nodes[1];
                docimsmanifest.Load(BLL.Constant.sCurCourseImsmanifestPath);
                XmlNamespaceManager ns = parseImsmanifestXMLNamespace(docimsmanifest);
                XmlNode resource = getResourcesOfNode(identifierref, ns);
                // When no resource matches, the rename stays in the tree and the manifest is not
                // saved again here.
                if (resource != null)
                {
                    // The page path is the course folder plus the typed relative path with forward
                    // slashes turned into backslashes: "sco1/index.html" becomes
                    // "<course>\sco1\index.html".
                    string fileName = BLL.Constant.sCurCoursePath + "\\" + this.txtFilePath.Text.Trim().Replace("/", "\\");

                    String file1 = string.Empty;
                    String file2 = string.Empty;
                    // SCORM version 0 uses the two 1.2 script templates. Version 1 uses the single
                    // 2004 API script and leaves the second name empty, and any other version
                    // leaves both names empty.
                    if (BLL.Constant.iCurSCORMVer == 0)
                    {
                        file1 = System.Windows.Forms.Application.StartupPath + "\\templates\\scorm\\1.2js\\APIWrapper.js";
                        file2 = System.Windows.Forms.Application.StartupPath + "\\templates\\scorm\\1.2js\\SCOFunctions.js";
                    }
                    else if (BLL.Constant.iCurSCORMVer == 1)
                    {
                        file1 = System.Windows.Forms.Application.StartupPath + "\\templates\\scorm\\2004js\\SCORMAPI.js";
                        file2 = "";
                    }

                    libBase baseLib = new libBase();
                    // The old type is compared in lower case, and a switch happens only when the
                    // checked box differs from it. Checking the box that already matches changes
                    // neither the resource nor the page scripts.
                    string oldScormType = resource.Attributes["adlcp:" + getAdlcpScormType()].Value;
                    if (ScoCheckBox.Checked && oldScormType.ToLower() == "asset")// ========sco
                    {
                        resource.Attributes["adlcp:" + getAdlcpScormType()].Value = "sco";//<resource类型赋值
                        // UpdateScormJs receives the page, the SCORM version, the target type and
                        // the template scripts chosen above.
                        baseLib.UpdateScormJs(fileName, BLL.Constant.iCurSCORMVer, "sco", file1, file2);
                    }
                    else if (chbAsset.Checked && oldScormType.ToLower() == "sco")// =========asset
                    {
                        resource.Attributes["adlcp:" + getAdlcpScormType()].Value = "asset";//<resource类型赋值
                        baseLib.UpdateScormJs(fileName, BLL.Constant.iCurSCORMVer, "asset", file1, file2);
                    }
                    // Saved whenever a resource was found, even if its type did not change.
                    docimsmanifest.Save(BLL.Constant.sCurCourseImsmanifestPath);
                }
            }
        }
        #endregion
        #endregion

        #region 主题设置
        /// <summary>
        /// Switches the ribbon theme. A string parameter must name an eOffice2007ColorScheme, since
        /// Enum.Parse throws on other text, and a Color parameter tints m_BaseColorScheme with that
        /// colour. Any other parameter changes nothing but still repaints.
        /// </summary>
        private void CommandTheme_Executed(object sender, EventArgs e)
        {
            ICommandSource source = sender as ICommandSource;
            if (source.CommandParameter is string)
            {
                eOffice2007ColorScheme scheme = (eOffice2007ColorScheme)Enum.Parse(typeof(eOffice2007ColorScheme), source.CommandParameter.ToString());
                ribbonControl1.Office2007ColorTable = scheme;
            }
            else if (source.CommandParameter is Color)
            {
                RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, m_BaseColorScheme, (Color)source.CommandParameter);
            }
            this.Invalidate();
        }
        #endregion

        #endregion

        /// <summary>
        /// 更新左侧至课件
        /// </summary>
        private void UpdateNavDesign()
        {
            // The refresh happens only when the course tab is selected. The active MDI child is
            // refreshed only when it is an HtmlEditer.
            if (this.tabStripFile.SelectedTab != null && this.tabStripFile.SelectedTab.Text == Program.currentCourseName)
            {
                HtmlEditer htmlEditer = this.ActiveMdiChild as HtmlEditer;
                if (htmlEditer != null)
                    htmlEditer.webBrowserEx.Refresh();
            }
        }

        /// <summary>
        /// Rewrites the text after "change_Class" up to the next ';' in a subtype "4" item's frame
        /// page so it names the item's one-based position, padded to two digits. A null node or
        /// another subtype is ignored.
        /// </summary>
        private void UpdateNavIndex(DevComponents.AdvTree.Node nd)
        {
            if (nd != null)
            {
                string nodeInfo = nd.Tag.ToString();
                string[] nodes = nodeInfo.Split(',');
                if (nodes[2] == "4")
                {
                    string path = nodes[3] + "\\" + Path.GetFileName(nodes[3]) + "_frame.html";
                    //打开文件
                    FileStream fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                    string htmldoc = sr.ReadToEnd();
                    string start = "change_Class";
                    string end = ";";
                    string xiugaiqian = string.Empty;
                    // Index is zero-based, so the third item gives 3 and "('nav03')" and the
                    // twelfth gives "('nav12')"; from 100 on the number grows to three digits.
                    int index = nd.Index + 1;
                    if (index < 10)
                    {
                        xiugaiqian = "('nav0" + (index).ToString() + "')";
                    }
                    else
                    {
                        xiugaiqian = "('nav" + (index).ToString() + "')";
                    }
                    // Every "change_Class" span in the page gets the same value.
                    htmldoc = Regex.Replace(htmldoc, @"(?<=(" + start + "))[.\\s\\S]*?(?=(" + end + "))", xiugaiqian);
                    sr.Close();
                    fs.Close();

                    //重新写入
                    FileStream fs1 = new FileStream(path, FileMode.Create, System.IO.FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs1, System.Text.Encoding.GetEncoding("utf-8"));
                    sw.Write(htmldoc);
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                    fs1.Dispose();
                }
            }
        }

        #region 节点双击事件
        /// <summary>
        /// Dispatches a double-click by the active editor tab: 0 is the site map, 1 is chapter
        /// editing, and any other value opens nothing.
        /// </summary>
        private void tvCourseNav_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            DevComponents.AdvTree.Node nd = e.Node;
            if (nd != null)
            {
                if (this.CurrentEditTab == 0)
                {
                    SitetreeNodeDoubleClick(nd);
                }
                else if (this.CurrentEditTab == 1)
                {
                    CoursetreeNodeDoubleClick(nd);
                }
                else
                {
                }
            }

            // The window title is reset to the current course name after every double-click, even
            // when no node was hit.
            this.Text = "课程知识点编辑 -【" + BLL.Constant.sCurCourseName + "】";
        }

        /// <summary>
        /// 站点地图 节点双击事件
        /// </summary>
        /// <param name="nd"></param>
        private void SitetreeNodeDoubleClick(DevComponents.AdvTree.Node nd)
        {
            // The Tag must hold all six fields, since field 5 is read unconditionally.
            string nodeInfo = nd.Tag.ToString();
            string[] nodes = nodeInfo.Split(','); //按照逗号分割节点的Tag信息
            string nodeType = nodes[0];
            string nodeText = nodes[1];
            string nodeSubType = nodes[2];
            string nodefilePath = nodes[3];
            string nodeAssociateFilePath = nodes[4];
            string nodeMark = nodes[5];
            // For the course root, a tab titled with the course name is selected, the last one if
            // several match. Only when none is found does the site's index.html open in a new
            // maximised editor, with the edit and view buttons off and refresh on.
            if (nodeType == "0")
            {
                string name = string.Empty;
                if (this.tabStripFile.Tabs.Count > 0)
                {
                    foreach (DevComponents.DotNetBar.TabItem itemTab in this.tabStripFile.Tabs)
                    {
                        if (itemTab.Text.Trim() == Program.currentCourseName)
                        {
                            this.tabStripFile.SelectedTab = itemTab;
                            name = itemTab.Text.Trim();
                        }
                    }
                }

                if (name == "")
                {
                    HtmlEditer childForm = new HtmlEditer();
                    childForm.Text = Program.currentCourseName;
                    childForm.Tag = nd;
                    string www = "file:///" + Program.currentSitePath + "\\" + "index.html";
                    childForm.webBrowserEx.Navigate(www);
                    childForm.MdiParent = this;
                    childForm.WindowState = FormWindowState.Maximized;
                    childForm.Show();
                    childForm.Update();
                    this.btnEditModel.Enabled = false;
                    this.btnViewModel.Enabled = false;
                    this.btnRefesh.Enabled = true;
                }
            }

            // This test is separate from the one above, so a type "0" node also reaches the else
            // branch and, with mark "0", can open an edit tab through openNewEditTab.
            if (nodeType == "1")
            {
                // Subtype "1" shows the site's index.html like the root, but a new window is
                // titled with the item's own name while the tab lookup still matches the course
                // name.
                if (nodeSubType == "1")
                {
                    string name = string.Empty;
                    if (this.tabStripFile.Tabs.Count > 0)
                    {
                        foreach (DevComponents.DotNetBar.TabItem itemTab in this.tabStripFile.Tabs)
                        {
                            if (itemTab.Text.Trim() == Program.currentCourseName)
                            {
                                this.tabStripFile.SelectedTab = itemTab;
                                name = itemTab.Text;
                            }
                        }
                    }
                    
                    if (name == "")
                    {
                        HtmlEditer childForm = new HtmlEditer();
                        childForm.Text = nodeText;
                        childForm.Tag = nd;
                        string www = "file:///" + Program.currentSitePath + "\\" + "index.html";
                        childForm.webBrowserEx.Navigate(www);
                        childForm.MdiParent = this;
                        childForm.WindowState = FormWindowState.Maximized;
                        childForm.Show();
                        childForm.Update();
                        this.btnEditModel.Enabled = false;
                        this.btnViewModel.Enabled = false;
                        this.btnRefesh.Enabled = true;
                    }
                }
                else if (nodeSubType == "2")
                {
                    // Subtype "2" switches the ribbon to chapter editing by calling the tab's
                    // click handler directly with null arguments.
                    this.ribbonTabCourseEdit.Select();
                    this.ribbonTabCourseEdit_Click(null,null); 
                }
                else if (nodeSubType == "4" && nodeMark == "0")
                {
                    // Subtype "4" with mark "0" opens the linked page for editing unless IsOpenTab
                    // reports it open. The file is the text after the first '=' in field 4, so the
                    // field must contain '='.
                    if (!IsOpenTab(nd))
                    {
                        HtmlEditer childForm = new HtmlEditer() ;
                        // Loading an empty DocumentText first gives the browser a document, whose
                        // DOM is stored in the shared docHtml before the real page is navigated
                        // to.
                        childForm.webBrowserEx.DocumentText = string.Empty;
                        docHtml = childForm.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;//给docHtml实例初始化

                        childForm.isEdit = true;
                        childForm.Text = nodeText;
                        childForm.Tag = nd;
                        string www = "file:///" + nodefilePath + "\\" + nodeAssociateFilePath.Split('=')[1];
                        childForm.webBrowserEx.Navigate(www);
                        childForm.MdiParent = this;
                        childForm.WindowState = FormWindowState.Maximized;
                        childForm.Show();
                        childForm.Update();
                        this.btnEditModel.Enabled = true;
                        this.btnViewModel.Enabled = true;
                        this.btnRefesh.Enabled = true;
                    }
                }
            }
            else
            {
                // Other node types open their page only when mark is "0" and no tab is already
                // open for the node.
                if (nodeMark == "0")
                {
                    if (!IsOpenTab(nd))
                    {
                        openNewEditTab(nd);
                    }
                }
            }
        }
        /// <summary>
        /// Opens a node's page in a new maximised editor in edit mode. Field 4 is used whole as the
        /// file name under the folder in field 3, unlike the subtype "4" case that strips a prefix
        /// up to '='. The edit, view and refresh buttons are enabled afterwards.
        /// </summary>
        private void openNewEditTab(DevComponents.AdvTree.Node nd)
        {
            string nodeInfo = nd.Tag.ToString();
            string[] nodes = nodeInfo.Split(','); //按照逗号分割节点的Tag信息
            string nodeType = nodes[0];
            string nodeText = nodes[1];
            string nodeSubType = nodes[2];
            string nodefilePath = nodes[3];
            string nodeAssociateFilePath = nodes[4];
            string nodeMark = nodes[5];

            HtmlEditer childForm = new HtmlEditer();
            childForm.webBrowserEx.DocumentText = string.Empty;
            docHtml = childForm.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;//给docHtml实例初始化

            childForm.isEdit = true;
            childForm.Text = nodeText;
            childForm.Tag = nd;
            string www = "file:///" + nodefilePath + "\\" + nodeAssociateFilePath;
            childForm.webBrowserEx.Navigate(www);
            childForm.MdiParent = this;
            childForm.WindowState = FormWindowState.Maximized;
            childForm.Show();
            childForm.Update();
            this.btnEditModel.Enabled = true;
            this.btnViewModel.Enabled = true;
            this.btnRefesh.Enabled = true;
        }

        /// <summary>
        /// 课程编辑 节点双击事件
        /// </summary>
        /// <param name="nd"></param>
        private void CoursetreeNodeDoubleClick(DevComponents.AdvTree.Node nd)
        {
            //判断标识1：位置关系
            if (!IsOpenTab(nd))
            {
                // Nothing happens if the node already has an open tab; otherwise the tab strip is
                // shown and the background panel removed, each only when needed.
                if (!this.tabStripFile.Visible) { this.tabStripFile.Visible = true; }
                if (this.Controls.Contains(this.panelBg)) { this.Controls.Remove(this.panelBg); }
                    // The placeholder text or an empty box means the chapter has no linked file,
                    // so no editor opens.
                    if (this.txtFilePath.Text != "尚未关联知识点文件" && this.txtFilePath.Text != "")
                    {
                        string path = BLL.Constant.sCurCoursePath + "\\" + this.txtFilePath.Text;
                        path = path.Replace("/", "\\");

                        //判断标识2：打开模式
                        string content = string.Empty;
                        bool mark = false;
                        string filePath = Path.GetDirectoryName(path);
                        string[] dirs = Directory.GetDirectories(Path.GetFullPath(filePath).ToString());
                        for (int j = 0; j < dirs.Length; j++)
                        {
                            String str = dirs[j].ToString();
                            content = Path.GetFileName(str);
                            if (content.ToLower().Contains("bin-release"))
                            {
                                string[] files = Directory.GetFiles(Path.GetFullPath(str).ToString());
                                for (int i = 0; i < files.Length; i++)
                                {
                                    String str1 = files[i].ToString();
                                    content = Path.GetFileName(str1);
                                    if (content.Contains("myJs.js"))
                                    {
                                        mark = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        }

                        HtmlEditer childForm = new HtmlEditer();
                        if (!mark)
                        {
                            childForm.isEdit = true;
                        }
                        else
                        {
                            childForm.isEdit = true;
                        }

                        // As in the site-map case, docHtml is pointed at the new editor's DOM
                        // before the page loads.
                        childForm.webBrowserEx.DocumentText = string.Empty;
                        docHtml = childForm.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;
                        // The window is titled with the node's tree text, and the node is kept in
                        // the form's Tag.
                        childForm.Text = nd.Text;
                        childForm.Tag = nd;
                        childForm.webBrowserEx.Navigate(path);
                        childForm.MdiParent = this;
                        childForm.WindowState = FormWindowState.Maximized;
                        childForm.Show();
                        childForm.Update();
                    }
                
            }
        }
        #endregion
    }
}
