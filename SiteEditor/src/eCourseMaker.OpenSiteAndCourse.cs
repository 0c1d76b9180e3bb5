/*
 * Opens or creates either a course site or a SCORM courseware package, and points the ribbon's
 * editing commands at the active editor. The site path runs a dialog, then GetSiteXML, which loads
 * siteConfig.xml into Program's static site fields and rebuilds tvCourseNav through TreeViewBind
 * and the recursive XmlToTreeNode. It then closes every open tab and opens a maximized HtmlEditer
 * on the site's index.html. The courseware path sets BLL.Constant course fields and calls
 * loadImsmanifestXML. CurrentEditTab (0 for site, 1 for courseware), Program.current* and
 * BLL.Constant.sCurCourse* are the state these handlers share. BindDocumentCommands keeps two
 * parallel ribbon button sets tied to the active HtmlEditer or clears them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;
//DotNetBar Suite DLL by www.DevComponents.com
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors.DateTimeAdv;
using CommonLib;
using BLL;

namespace SiteEditor
{
    public partial class eCourseMaker : Office2007RibbonForm
    {
        #region 检查文档命令的可用性和文档的当前选择，并且反映当前格式是否生效在菜单控件上
        /// <summary>
        /// 启用或禁用编辑框命令和格式化按钮.
        /// </summary>
        private void BindDocumentCommands()
        {
            // The `as` cast yields null both when no MDI child is active and when the active child
            // is not an HtmlEditer, so either case takes the clearing branch.
            HtmlEditer c = (this.ActiveMdiChild) as HtmlEditer;

            if (c == null)
            {

                // Undo and redo have one button each, while every other command has a second
                // control in the set below.
                btnRedo.Command = null;
                btnUndo.Command = null;
                // With no editor active, both button sets are unbound, whatever the ribbon tab.
                buttonPaste.Command = null;
                buttonCopy.Command = null;
                buttonCut.Command = null;
                buttonDelete.Command = null;
                comboFont.Command = null;
                comboFontSize.Command = null;
                buttonFontBold.Command = null;
                buttonFontItalic.Command = null;
                buttonFontUnderline.Command = null;
                buttonSup.Command = null;
                buttonSub.Command = null;
                buttonTextColor.Command = null;
                buttonTextBlackColor.Command = null;
                buttonAlignCenter.Command = null;
                buttonAlignLeft.Command = null;
                buttonAlignRight.Command = null;
                buttonAlignJustify.Command = null;
                buttonHyperlink.Command = null;
                buttonPicture.Command = null;
                buttonAudio.Command = null;
                buttonMedia.Command = null;
                buttonSwf.Command = null;
                buttonTable.Command = null;
                buttonH1.Command = null;
                buttonH2.Command = null;
                buttonH3.Command = null;

                buttonPaste2.Command = null;
                buttonCopy2.Command = null;
                buttonCut2.Command = null;
                buttonDelete2.Command = null;
                comboFont2.Command = null;
                comboFontSize2.Command = null;
                buttonFontBold2.Command = null;
                buttonFontItalic2.Command = null;
                buttonFontUnderline2.Command = null;
                buttonSup2.Command = null;
                buttonSub2.Command = null;
                buttonTextColor2.Command = null;
                buttonTextBlackColor2.Command = null;
                buttonAlignCenter2.Command = null;
                buttonAlignLeft2.Command = null;
                buttonAlignRight2.Command = null;
                buttonAlignJustify2.Command = null;
                buttonHyperlink2.Command = null;
                buttonPicture2.Command = null;
                buttonAudio2.Command = null;
                buttonMedia2.Command = null;
                buttonSwf2.Command = null;
                buttonTable2.Command = null;
                buttonH1a.Command = null;
                buttonH2a.Command = null;
                buttonH3a.Command = null;
            }
            else
            {
                //绑定命令

                btnRedo.Command = c.CommandRedo;
                // Each button gets the command object owned by the active editor, so switching MDI
                // children requires calling this method again to rebind.
                btnUndo.Command = c.CommandUndo;
                buttonPaste.Command = c.CommandPaste;
                buttonCopy.Command = c.CommandCopy;
                buttonCut.Command = c.CommandCut;
                buttonDelete.Command = c.CommandDelete;
                comboFont.Command = c.CommandFont;
                comboFontSize.Command = c.CommandFontSize;
                buttonFontBold.Command = c.CommandFontBold;
                buttonFontItalic.Command = c.CommandFontItalic;
                buttonFontUnderline.Command = c.CommandFontUnderline;
                buttonSup.Command = c.CommandFontSup;
                buttonSub.Command = c.CommandFontSub;
                buttonTextColor.Command = c.CommandTextColor;
                buttonTextBlackColor.Command = c.CommandTextBlackColor;
                buttonAlignCenter.Command = c.CommandAlignCenter;
                buttonAlignLeft.Command = c.CommandAlignLeft;
                buttonAlignRight.Command = c.CommandAlignRight;
                buttonAlignJustify.Command = c.CommandAlignJustify;
                buttonHyperlink.Command = c.CommandHyperlink;
                buttonPicture.Command = c.CommandPicture;
                buttonAudio.Command = c.CommandAudio;
                buttonMedia.Command = c.CommandMedia;
                buttonSwf.Command = c.CommandSwf;
                buttonTable.Command = c.CommandTable;
                buttonH1.Command = c.CommandH1;
                buttonH2.Command = c.CommandH2;
                buttonH3.Command = c.CommandH3;

                // The second set receives the very same command objects from c as the first, so a
                // command used from either ribbon tab acts on the same editor.
                buttonPaste2.Command = c.CommandPaste;
                buttonCopy2.Command = c.CommandCopy;
                buttonCut2.Command = c.CommandCut;
                buttonDelete2.Command = c.CommandDelete;
                comboFont2.Command = c.CommandFont;
                comboFontSize2.Command = c.CommandFontSize;
                buttonFontBold2.Command = c.CommandFontBold;
                buttonFontItalic2.Command = c.CommandFontItalic;
                buttonFontUnderline2.Command = c.CommandFontUnderline;
                buttonSup2.Command = c.CommandFontSup;
                buttonSub2.Command = c.CommandFontSub;
                buttonTextColor2.Command = c.CommandTextColor;
                buttonTextBlackColor2.Command = c.CommandTextBlackColor;
                buttonAlignCenter2.Command = c.CommandAlignCenter;
                buttonAlignLeft2.Command = c.CommandAlignLeft;
                buttonAlignRight2.Command = c.CommandAlignRight;
                buttonAlignJustify2.Command = c.CommandAlignJustify;
                buttonHyperlink2.Command = c.CommandHyperlink;
                buttonPicture2.Command = c.CommandPicture;
                buttonAudio2.Command = c.CommandAudio;
                buttonMedia2.Command = c.CommandMedia;
                buttonSwf2.Command = c.CommandSwf;
                buttonTable2.Command = c.CommandTable;
                buttonH1a.Command = c.CommandH1;
                buttonH2a.Command = c.CommandH2;
                buttonH3a.Command = c.CommandH3;
            }
        }
        #endregion

        #region 读取SiteXml的结构,绑定导航树

        /// <summary>
        /// 遍历path指向的XML文件，递归生成导航树。
        /// </summary>
        /// <param name="path">XML文件路径</param>
        private void GetSiteXML(string path)
        {
            // Any exception below, such as a missing file, a missing attribute, no XmlNode element
            // or a non-integer count, ends in the one message box, and Program fields assigned
            // before the failure keep their new values.
            try
            {
                tvCourseNav.Nodes.Clear();
                XmlDocument dom = new XmlDocument();
                // With a null resolver, external DTDs and entities referenced by the file are not
                // fetched while loading.
                dom.XmlResolver = null;

                #region  读取siteConfig.xml 一些 基本数据至 程序符号

                dom.Load(path);
                //获取站点XML文件路径。
                Program.currentSiteConfigPath = path;
                // The XPath picks the first element named XmlNode at any depth, and its children
                // are the top-level site entries; if there is none, SelectSingleNode returns null
                // and reading ChildNodes throws, which lands in the catch.
                XmlNodeList siteNodes = dom.SelectSingleNode("descendant::XmlNode").ChildNodes;//获取站点子节点集合
                // Every child overwrites the same fields, so with several top-level entries the
                // last one's values win, and with none the fields keep their earlier values; each
                // child must carry Text, navCount, navType and navTotleWidth.
                foreach (XmlNode i in siteNodes)
                {
                    //读取并保存出站点名称
                    Program.currentCourseName = i.Attributes["Text"].Value;
                    //读取并保存出站点导航条长度
                    NavCount = Int32.Parse(i.Attributes["navCount"].Value);
                    //保存全局
                    Program.currentSiteNavCount = NavCount;

                    Program.currentSiteNavType = i.Attributes["navType"].Value;
                    Program.currentSiteNavTotleWidth = Int32.Parse(i.Attributes["navTotleWidth"].Value);
                }

                #endregion

                // The same top-level entries become the root nodes of the tree, each with its
                // descendants below it.
                TreeViewBind(tvCourseNav, dom.SelectSingleNode("descendant::XmlNode").ChildNodes);

                tvCourseNav.Enabled = true;

                // The index update runs only after the tree has been bound successfully.
                UpdateIndex();
            }
            catch
            {
                // The message asks for a correct edit configuration file; the caller gets no other
                // sign of failure and continues.
                MessageBox.Show("请打开正确的编辑备置文件");
            }
        }

        /// <summary>
        /// 使用递归方法绑定TreeView
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="xnl"></param>
        private void TreeViewBind(AdvTree tv, XmlNodeList xnl)
        {
            // Repainting is suspended while the whole hierarchy is built, so the tree redraws once
            // at EndUpdate.
            tv.BeginUpdate();
            tv.Nodes.Clear();
            XmlToTreeNode(xnl, tv.Nodes);
            tv.EndUpdate();
        }

        /// <summary>
        /// 递归遍历XmlToTreeNode
        /// </summary>
        /// <param name="XmlNodes"></param>
        /// <param name="TreeNodes"></param>
        private void XmlToTreeNode(XmlNodeList XmlNodes, NodeCollection TreeNodes)
        {
            // Each XML child must be an element with all six attributes, or Attributes lookup
            // throws and the whole load fails in GetSiteXML's catch.
            foreach (XmlNode xn in XmlNodes)//遍历所有子节点
            {
                //子节点标识
                string sId = xn.Attributes["id"].Value;
                //子节点显示文件
                string sText = xn.Attributes["Text"].Value;
                //子节点指定路径
                string sNodeFilePath = xn.Attributes["filePath"].Value;
                //子节文件目录路径
                string sNodeFolderPath = xn.Attributes["folderPath"].Value;
                //子节点是否为切换视图
                string sNodeNavType = xn.Attributes["navType"].Value;
                //子节点是否包含子节点
                string sNodeHasChildNode = xn.Attributes["hasChildNode"].Value;

                //用逗号连接一个节点元素的相关属性
                string sNode = sId + "," + sText + "," + sNodeNavType + "," + sNodeFolderPath + "," + sNodeFilePath + "," + sNodeHasChildNode;

                // Example Tag: id "3", Text "Intro", navType "0", folderPath "ch1", filePath
                // "ch1/a.html", hasChildNode "0" give "3,Intro,0,ch1,ch1/a.html,0"; splitting it
                // on commas yields six fields only when no value itself contains a comma.
                Node n = new Node();
                n.Tag = sNode;//将节点属性装入Tag
                n.Text = sText;//显示文件
                // Name is the display text, so two nodes with the same text share a Name.
                n.Name = sText;
                n.Expanded = true;//展开节点
                // Children are added to n's own collection before n is added to its parent, so
                // each subtree is complete when it is attached.
                if (xn.HasChildNodes)//是否还有下一节点
                    XmlToTreeNode(xn.ChildNodes, n.Nodes);//递归调用方法，将Node子节点添加至n.Nodes下 

                // Icon rules are tested in order: id "0", then id "1" with navType "1" or "2",
                // then hasChildNode "1", else a page; for example, id "1" with navType "3" and
                // hasChildNode "1" gets the folder icon.
                if (sId == "0")
                {
                    n.Image = Properties.Resources.folder_home;
                }
                else if (sId == "1" && sNodeNavType == "1")
                {
                    n.Image = Properties.Resources.house;
                }
                else if (sId == "1" && sNodeNavType == "2")
                {
                    n.Image = Properties.Resources.course_learn;
                }

                else if (sNodeHasChildNode == "1")
                {
                    n.Image = Properties.Resources.vt_folder_click;
                }
                else
                {
                    n.Image = Properties.Resources.vt_page;
                }
                // Nodes keep the order of their XML elements.
                TreeNodes.Add(n);//将节点添加至TreeNodes节点集合

            }
        }
        #endregion

        /// <summary>
        /// 新建课程站点
        /// </summary>
        private void TsbtnNewProject_Click(object sender, EventArgs e)
        {

            // Success is read from the dialog's m_Result field, not from ShowDialog's return
            // value.
            NewSitePWin newsite = new NewSitePWin();

            newsite.ShowDialog(this);
            //当对话框返回参数为OK，则表示成功创建新项目
            if (newsite.m_Result == DialogResult.OK)
            {
                // Value 0 is site mode: the node commands act on the site tree.
                CurrentEditTab = 0;

                // Site mode disables the courseware New/Open buttons and enables the site-tree
                // editing buttons and controlContainerItem5.
                btnNewHtml.Enabled= false;
                btnOpenHtml.Enabled = false;

                btnOpenSite.Enabled = true;
                TsbtnNewProject.Enabled = true;
                controlContainerItem5.Visible = true;
                ribbonBar7.Refresh();
                BtnAddSubNode.Enabled = BtnDelNode.Enabled = BtnMoveTop.Enabled = BtnMovebottom.Enabled = BtnSaveSiteNav.Enabled = true;
                //获取Site.xml路径并读取该XML
                GetSiteXML(newsite.m_siteConfigPath);

                // The course path is taken from the manifest path only when that path is
                // non-empty; otherwise it keeps its previous value, which then appears in the
                // status bar.
                if (BLL.Constant.sCurCourseImsmanifestPath != "")
                BLL.Constant.sCurCoursePath = Path.GetDirectoryName(BLL.Constant.sCurCourseImsmanifestPath);

                // Requires GetSiteXML to have produced at least one root node.
                tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];

                if (!tabStripFile.Visible)
                {
                    tabStripFile.Visible = true;
                }

                // Removing the background panel uncovers the MDI area where the editor pages
                // appear.
                if (this.Controls.Contains(panelBg))
                {
                    this.Controls.Remove(panelBg);
                }

                //清空TabForm集合
                while (tabStripFile.Tabs.Count > 0)
                {
                    // The selected tab and its page are closed on each pass until no tabs remain.
                    int activeIndex = tabStripFile.SelectedTabIndex;
                    // The tab and the MDI child are removed at the same index, which relies on
                    // tabStripFile.Tabs and MdiChildren listing pages in the same order.
                    tabStripFile.Tabs.RemoveAt(activeIndex);
                    this.MdiChildren[activeIndex].Close();
                }

                //给窗体设置标题

                this.Text = "课程网站编辑 -【" + Program.currentCourseName + "】";

                //设置状态栏信息

                labCoursePath.Text = BLL.Constant.sCurCoursePath;

                //初始化欢迎页
                HtmlEditer hf = new HtmlEditer();
                // firstTabName records the home page's tab title.
                hf.Text = "课程首页";
                firstTabName = hf.Text;

                // The root tree node is stored in Tag so that IsOpenTab matches this page to that
                // node.
                hf.Tag = tvCourseNav.Nodes[0];

                //从课程预览文件夹读取课程index.html
                string path = "file:///" + Program.currentSitePath + "\\index.html";
                hf.webBrowserEx.Navigate(path);
                // MdiParent is set before Show so the page opens inside this form, maximized.
                hf.MdiParent = this;
                hf.WindowState = FormWindowState.Maximized;
                hf.Show();
                hf.Update();
            }

        }

        /// <summary>
        /// Opens an existing site's siteConfig.xml, but only after DetectDog reports success.
        /// </summary>
        private void btnOpenSite_Click(object sender, EventArgs e)
        {
            bool bCheckResult = false;
            // checkDog is created on first use and kept in the field for later clicks; either
            // branch ends in exactly one DetectDog call.
            if (checkDog != null)
            {
                bCheckResult = checkDog.DetectDog();
            }
            else
            {
                checkDog = new CheckDog();
                bCheckResult = checkDog.DetectDog();
            }

            if (bCheckResult)
            {

                // This presets the current path to the open site's siteConfig.xml. Choosing that
                // same file again then skips the reload below.
                if (Program.currentSitePath != "")
                {
                    // Example: with currentSitePath "D:\S" this yields "D:\S\siteConfig.xml".
                    m_CurrentSiteConfigPath = Program.currentSitePath + "\\siteConfig.xml";
                }

                // Site mode is set before the dialog, so it stays set even if the user cancels.
                CurrentEditTab = 0;
                openFileDialog1.Title = "请选择站点备置文件";
                openFileDialog1.Filter = "xml文档 (*.xml)|*.xml|所有文件 (*.*)|*.*";
                // On Cancel nothing below runs, but CurrentEditTab and any path preset above are
                // already changed.
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {

                    string siteConfigPath = openFileDialog1.FileName;

                    // The site path must be set before copyCss, which builds its target from it.
                    // The paths are updated even when the same file is chosen again: the course
                    // package is the site's courseware folder, as after a new site.
                    Program.currentSitePath = Path.GetDirectoryName(siteConfigPath);

                    // Example: choosing "D:\S\siteConfig.xml" gives site path "D:\S", course path
                    // "D:\S\courseware" and manifest "D:\S\courseware\imsmanifest.xml".
                    BLL.Constant.sCurCoursePath = Program.currentSitePath + "\\courseware";
                    BLL.Constant.sCurCourseImsmanifestPath = BLL.Constant.sCurCoursePath + "\\imsmanifest.xml";
                    // Without a manifest file the course paths still change, but the version and
                    // name from SetCourseVersionAndName are not refreshed.
                    if (File.Exists(BLL.Constant.sCurCourseImsmanifestPath))
                        SetCourseVersionAndName();

                    // This overwrites css\frame.css in the site with the lk01 template copy. The
                    // site's css folder must already exist.
                    copyCss();//复制css


                    // The comparison is an ordinal string comparison, so the same file written
                    // with different letter case counts as a different file and is reloaded.
                    if (siteConfigPath != m_CurrentSiteConfigPath)
                    {
                        // The new path is recorded before GetSiteXML runs, so even a failed load
                        // marks it as current and choosing it again skips the reload.
                        m_CurrentSiteConfigPath = siteConfigPath;

                        btnNewHtml.Enabled = false;
                        btnOpenHtml.Enabled = false;

                        btnOpenSite.Enabled = true;
                        TsbtnNewProject.Enabled = true;
                        controlContainerItem5.Visible = true;
                        ribbonBar7.Refresh();
                        BtnAddSubNode.Enabled = BtnDelNode.Enabled = BtnMoveTop.Enabled = BtnMovebottom.Enabled = BtnSaveSiteNav.Enabled = true;
                       
                        //获取Site.xml路径并读取该XML
                        GetSiteXML(siteConfigPath);

                        
                            // Tabs, title and home page are replaced only when the load produced a
                            // root node; otherwise the previous pages stay open.
                            if (tvCourseNav.Nodes.Count > 0)
                            {
                                tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];

                                if (!tabStripFile.Visible)
                                {
                                    tabStripFile.Visible = true;
                                }

                                if (this.Controls.Contains(panelBg))
                                {
                                    this.Controls.Remove(panelBg);
                                }

                                //清空TabForm集合
                                while (tabStripFile.Tabs.Count > 0)
                                {
                                    // Same index pairing of tabs and MDI children as after a new
                                    // site.
                                    int activeIndex = tabStripFile.SelectedTabIndex;
                                    tabStripFile.Tabs.RemoveAt(activeIndex);
                                    this.MdiChildren[activeIndex].Close();
                                }

                                //给窗体设置标题

                                this.Text = "课程网站编辑 -【" + Program.currentCourseName + "】";

                                //设置状态栏信息

                                labCoursePath.Text = BLL.Constant.sCurCoursePath;

                                //初始化欢迎页
                                HtmlEditer hf = new HtmlEditer();
                                hf.Text = "课程首页";
                                firstTabName = hf.Text;

                                hf.Tag = tvCourseNav.Nodes[0];

                                //从课程预览文件夹读取课程index.html
                                string path = "file:///" + Program.currentSitePath + "\\index.html";
                                // The home page is the site root's index.html, the same location
                                // used after creating a site.
                                hf.webBrowserEx.Navigate(path);
                                hf.MdiParent = this;
                                hf.WindowState = FormWindowState.Maximized;
                                hf.Show();
                                hf.Update();
                            }
                        
                    }

                }
            }
            else
            {
                // Shown when DetectDog returns false; no path, mode or tree is changed in that
                // case.
                MessageBox.Show("产品验证失败，请检查是否插入产品验证加密狗。");
            }

        }

        /// <summary>
        /// 复制css
        /// </summary>
        private void copyCss()
        {
            // The source sits under the application's startup folder, in the lk01 template's site
            // css folder.
            string originalPath = Path.Combine(Application.StartupPath, @"Templates\CourseHome\lk01\site\css\frame.css");
            string targetPath = Path.Combine(Program.currentSitePath, @"css\frame.css");
            // Passing true replaces an existing frame.css; File.Copy throws if the source file or
            // the target css folder does not exist.
            File.Copy(originalPath, targetPath, true);
        }

        /// <summary>
        /// 当前节点是否包含在TAB中，如果包含，则激活TAB
        /// </summary>
        /// <param name="nd">导航树中对应的节点</param>
        /// <returns></returns>
        private bool IsOpenTab(Node nd)
        {
            // Returns true after activating the first editor whose Tag equals nd, and false when
            // no open page belongs to that node.
            bool bFlag = false;
            foreach (Form cForm in this.MdiChildren)
            {

                // The direct cast requires every MDI child to be an HtmlEditer, or it throws
                // InvalidCastException.
                HtmlEditer hf = (HtmlEditer)cForm;
                if ((Node)hf.Tag == nd)
                {
                    bFlag = true;
                    hf.Activate();
                    break;
                }
            }
            return bFlag;

        }




        #region 打开imsmanifest.xml课程。
        /// <summary>
        /// XML命令执行内容
        /// </summary>
        private void AppCommandOpenHtml_Executed(object sender, EventArgs e)
        {
            // The empty catch makes any failure end silently, keeping whatever BLL.Constant values
            // were assigned before it.
            try
            {
                this.btnSite.Expanded = false;
                openFileDialog1.Title = "请选择imsmanifest文件";
                openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml|Zip文档 (*.zip)|*.zip|所有文件 (*.*)|*.*";
                // A file is accepted only when its name contains "imsmanifest", with letter case
                // significant; any other chosen file, zip files included, is ignored without a
                // message.
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK && Path.GetFileName(openFileDialog1.FileName).Contains("imsmanifest"))
                {
                   
                    string manifestPath = openFileDialog1.FileName;
                    string path = Path.GetDirectoryName(manifestPath);
                    #region  获取当前课件版本 
                    BLL.Constant.sCurCourseImsmanifestPath = manifestPath;

                    BLL.Constant.sCurCoursePath = path;
                    CommonLib.libBase lib = new CommonLib.libBase();
                    string sOrg = lib.generateSCORMIdentifierID(3);
                    XmlDocument dom = lib.parseXML(BLL.Constant.sCurCourseImsmanifestPath);
                    XmlNamespaceManager mgr = parseImsmanifestXMLNamespace(dom);


                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    XmlElement rootEle = null;
                   
                    // A second load of the same manifest, again without external resolution,
                    // supplies the root element used to read the course name by position.
                    xmlDoc.Load(BLL.Constant.sCurCourseImsmanifestPath);
                    rootEle = xmlDoc.DocumentElement;

                    // getSCORMVersion's result selects the version: -1 and 0 mean SCORM 1.2, 1
                    // means SCORM 2004, and any other value only shows a message.
                    int iSCORMVer = lib.getSCORMVersion(manifestPath);
                    
                    if (iSCORMVer == -1)
                    {
                        BLL.Constant.iCurSCORMVer = (int)BLL.Constant.enumSCORMVer.scorm12;
                        // The name is read from the first child of the first child of the root's
                        // first child; an index past the end returns null, so a missing middle
                        // level throws into the catch, and only the last level is null-checked.
                        XmlNode cNode = rootEle.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                        if (cNode != null)
                        {
                            BLL.Constant.sCurCourseName = cNode.InnerText;
                        }

                    }
                    else if (iSCORMVer == 0)
                    {
                        BLL.Constant.iCurSCORMVer = (int)BLL.Constant.enumSCORMVer.scorm12;
                        XmlNode cNode = rootEle.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                        if (cNode != null)
                        {
                            BLL.Constant.sCurCourseName = cNode.InnerText;
                        }
                       
                    }
                    else if (iSCORMVer == 1)
                    {
                        BLL.Constant.iCurSCORMVer = (int)BLL.Constant.enumSCORMVer.scorm2004;

                        // For SCORM 2004 the path starts at the root's second child instead of its
                        // first.
                        XmlNode cNode = rootEle.ChildNodes[1].ChildNodes[0].ChildNodes[0];
                        if (cNode != null)
                        {
                            BLL.Constant.sCurCourseName = cNode.InnerText;
                        }
                       
                    }
                    else
                    {
                        // The message reports an unknown SCORM version; execution continues and
                        // the course tree is still loaded below.
                        MessageBox.Show("未知SCORM版本课件，请检查目录是否正确？");
                    }
                    #endregion

                    // Switching to the course-edit ribbon tab shows the courseware buttons enabled
                    // below.
                    ribbonTabCourseEdit.Select();

                    // Value 1 is courseware mode: the node commands act on the course tree.
                    CurrentEditTab = 1;

                    // The site tree is cleared so that the course tree replaces it rather than
                    // being appended to it.
                    tvCourseNav.Nodes.Clear();
                    loadImsmanifestXML();

                    // Courseware mode enables the course-tree editing and knowledge buttons and
                    // hides controlContainerItem5, which site mode shows.
                    BtnAddSubNode2.Enabled = BtnDelNode2.Enabled = BtnMoveTop2.Enabled = BtnMovebottom2.Enabled = BtnSaveSiteNav2.Enabled  = btnAddKnowledge.Enabled= btnImportKnowledge.Enabled=true;
                    controlContainerItem5.Visible = false;
                    ribbonBar7.Refresh();
                    // Requires loadImsmanifestXML to have added a root node; otherwise the
                    // exception ends in the silent catch.
                    this.tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];



                }
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// 新建课程项目
        /// </summary>
        private void AppCommandNewHtml_Executed(object sender, EventArgs e)
        {
            // Collapsing btnSite closes its menu before the new-course dialog opens.
            this.btnSite.Expanded = false;
            NewCoursePackage projwin = new NewCoursePackage();

            // As with a new site, success is read from the dialog's m_Result field.
            projwin.ShowDialog(this);
            //当对话框返回参数为OK，则表示成功创建课程
            if (projwin.m_Result == DialogResult.OK)
            {
                // This method sets no BLL.Constant course path itself before loading, so those
                // values must already be in place when the dialog returns OK.
                loadImsmanifestXML();

                ribbonTabCourseEdit.Select();

                CurrentEditTab = 1;
                BtnAddSubNode2.Enabled = BtnDelNode2.Enabled = BtnMoveTop2.Enabled = BtnMovebottom2.Enabled = BtnSaveSiteNav2.Enabled = btnAddKnowledge.Enabled = btnImportKnowledge.Enabled = true;
                controlContainerItem5.Visible = false;
                ribbonBar7.Refresh();
                // The first course node is selected, which requires the load to have added at
                // least one node.
                this.tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];
            }
        }

    }
}
