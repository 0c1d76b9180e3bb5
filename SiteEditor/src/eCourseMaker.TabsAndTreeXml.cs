/*
 * Handles the double-click, ribbon and save commands for two navigation trees that share the
 * tvCourseNav control: a course site navigation kept in a site config XML file, and a course
 * package navigation kept in an imsmanifest file. Tree nodes carry their data in comma-separated
 * Tag strings. A double-click parses that string to decide whether to open an HtmlEditer MDI child
 * on a local page, reuse an open tab or only show a message. CurrentEditTab, set by the ribbon tab
 * clicks (0 site, 1 course, 2 publish), picks which tree is loaded and which file the save command
 * rewrites. Saving rebuilds XML from the tree by depth-first recursion and writes it back to the
 * same path. Loading the manifest walks its organization items recursively into tree nodes whose
 * Tags keep identifier, identifierref and isvisible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using CommonLib;
using BLL;
using System.Xml;
using Microsoft.Win32;
using System.IO;
using System.Drawing;

namespace SiteEditor
{
    public partial class eCourseMaker : Office2007RibbonForm
    {
        /// <summary>
        /// 站点编辑器双击事件
        /// </summary>
        /// <param name="nd"></param>
        private void SitetreeNodeDoubleClick(Node nd)
        {
            // The Tag must hold at least six comma-separated fields; fewer throw
            // IndexOutOfRangeException, and a comma inside any field shifts every later field.
            string[] arrNd;
            string nodeTag = nd.Tag.ToString();
            char[] chArr = new char[] { ',' };
            arrNd = nodeTag.Split(chArr);
            // Field 0, read here as the type, is the field treeToXml writes out as id. Field 2,
            // read here as the page type, is written as navType.
            string nodeType = arrNd[0];
            string nodeText = arrNd[1];
            string nodeHtmlType = arrNd[2];
            string folderPath = arrNd[3];
            string filePath = arrNd[4];
            string hasChildNode = arrNd[5];

            // Type "0" always opens or selects the course home page from Program.currentSitePath,
            // whatever the other fields hold.
            if (nodeType == "0")
            {
                    // Stays empty unless a home tab already exists; the open-editor step below
                    // runs only when it is still empty.
                    string homeTabName = string.Empty;
                    if (tabStripFile.Tabs.Count > 0)
                    {
                        foreach (TabItem ti in tabStripFile.Tabs)
                        {
                            // Either home tab title counts. If several match, the last one stays
                            // selected. A non-empty homeTabName means an existing tab was reused and
                            // no editor is opened.
                            if (ti.Text.Trim() == "课程首页" || ti.Text.Trim() == "首页")
                            {
                                tabStripFile.SelectedTab = ti;
                                homeTabName = ti.Text.Trim();
                            }
                        }
                    }
                    if (homeTabName == "")
                    {
                        HtmlEditer htmlForm = new HtmlEditer();
                        htmlForm.Text = "课程首页";
                        // firstTabName keeps the home tab's title for use elsewhere in the form.
                        firstTabName = htmlForm.Text;//标签名
                        htmlForm.Tag = nd;
                        string filePathName = "file:///" + Program.currentSitePath + "\\" + "index.html";
                        htmlForm.webBrowserEx.Navigate(filePathName);
                        htmlForm.MdiParent = this;
                        htmlForm.WindowState = FormWindowState.Maximized;
                        htmlForm.Show();
                        htmlForm.Update();
                        // The home page opens with edit and view disabled while refresh stays on,
                        // unlike the editable pages opened below.
                        btnEditModel.Enabled = false;
                        btnViewModel.Enabled = false;
                        btnRefesh.Enabled = true;
                    }
            }
            else if (nodeType == "1")
            {
                // Under type "1", page type "1" repeats the home-page steps used for type "0".
                if (nodeHtmlType == "1")
                {
                    string homeTabName = string.Empty;
                    if (tabStripFile.Tabs.Count > 0)
                    {
                        foreach (TabItem ti in tabStripFile.Tabs)
                        {
                            if (ti.Text.Trim() == "课程首页" || ti.Text.Trim() == "首页")
                            {
                                tabStripFile.SelectedTab = ti;
                                homeTabName = ti.Text;
                            }
                        }
                    }
                    if (homeTabName == "")
                    {
                        HtmlEditer htmlForm = new HtmlEditer();
                        htmlForm.Text = "课程首页";
                        firstTabName = htmlForm.Text;
                        htmlForm.Tag = nd;
                        string filePathName = "file:///" + Program.currentSitePath + "\\" + "index.html";
                        htmlForm.webBrowserEx.Navigate(filePathName);
                        htmlForm.MdiParent = this;
                        htmlForm.WindowState = FormWindowState.Maximized;
                        htmlForm.Show();
                        htmlForm.Update();
                        btnEditModel.Enabled = false;
                        btnViewModel.Enabled = false;
                        btnRefesh.Enabled = true;
                    }
               }
                else if (nodeHtmlType == "2")
                {//点击课件网站文件为课件节点打开课件学习页面第二列表设置为课件学习索引文件
                    // Page type "2" opens nothing and only shows this message.
                    MessageBox.Show("请用课程知识点编辑工具编辑课件！");
                }
                else if (nodeHtmlType == "4" && hasChildNode == "0")
                {
                    // Page type "4" opens only leaf nodes (child flag "0") that IsOpenTab does not
                    // report as open. Any other page type under type "1" does nothing.
                    if (!IsOpenTab(nd))
                    {
                        HtmlEditer htmlForm = new HtmlEditer();
                        // The blank document is set before DomDocument is read. docHtml is a
                        // form-level field that every path opening an editable page replaces with
                        // the new editor's document.
                        htmlForm.webBrowserEx.DocumentText = string.Empty;
                        docHtml = htmlForm.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;
                        // isEdit marks the page as freely edited; AppCommandViewModel checks it
                        // before inserting its caret marker span.
                        htmlForm.isEdit = true;
                        htmlForm.Text = nodeText;
                        htmlForm.Tag = nd;
                        // Only the text between the first and second '=' of the file field becomes
                        // the file name. For example, "page=intro.html" gives "intro.html". A
                        // field without '=' throws IndexOutOfRangeException.
                        string filePathName = "file:///" + folderPath + "\\" + filePath.Split('=')[1];
                        htmlForm.webBrowserEx.Navigate(filePathName);
                        htmlForm.MdiParent = this;
                        htmlForm.WindowState = FormWindowState.Maximized;
                        htmlForm.Show();
                        htmlForm.Update();
                        btnEditModel.Enabled = true;
                        btnViewModel.Enabled = true;
                        btnRefesh.Enabled = true;
                    }
                }
            }
            else//课程网站文件节点 
            {
                // Any other type opens only leaf nodes not already open, through openNewEditTab.
                if (hasChildNode == "0")
                {
                    if (!IsOpenTab(nd))//判断当前收要打开的节点是不是已经打开了
                    {
                        openNewEditTab(nd);
                    }
                }
            }
        }
        /// <summary>
        /// 打开新的编辑窗口编辑;
        /// </summary>
        private void openNewEditTab(Node nd)
        {
            // Parses the same six-field Tag as SitetreeNodeDoubleClick but uses only the text,
            // folder and file fields.
            string nodeTag = nd.Tag.ToString();
            string[] arrNd;
            char[] chArr = new char[] { ',' };
            arrNd = nodeTag.Split(chArr);
            string nodeType = arrNd[0];
            string nodeText = arrNd[1];
            string nodeHtmlType = arrNd[2];
            string folderPath = arrNd[3];
            string filePath = arrNd[4];
            string hasChildNode = arrNd[5];
            HtmlEditer htmlForm = new HtmlEditer();
            htmlForm.webBrowserEx.DocumentText = string.Empty;
            docHtml = htmlForm.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;
            htmlForm.isEdit = true;
            htmlForm.Text = nodeText;
            htmlForm.Tag = nd;
            string filePathName = "file:///" + folderPath + "\\" + filePath;
            htmlForm.webBrowserEx.Navigate(filePathName);
            htmlForm.MdiParent = this;
            htmlForm.WindowState = FormWindowState.Maximized;
            htmlForm.Show();
            htmlForm.Update();
            // Turning edit and view on lets the user run AppCommandEditModel and
            // AppCommandViewModel on this page.
            btnEditModel.Enabled = true;
            btnViewModel.Enabled = true;
            btnRefesh.Enabled = true;
        }

        /// <summary>
        /// 课件编辑器双击事件
        /// </summary>
        /// <param name="nd"></param>
        private void CoursetreeNodeDoubleClick(Node nd)
        {
                // Nothing happens for a node IsOpenTab reports as open. Otherwise the tab strip is
                // shown and panelBg removed, even when no file ends up opened.
                if (!IsOpenTab(nd))
                {
                    if (!this.tabStripFile.Visible)//鼠标点击课件节点时使tabstrip可见知识点和课件节点都是双击都可显示，那这里就不用显示出来了
                    {
                        this.tabStripFile.Visible = true;
                    }
                    if (Controls.Contains(panelBg))
                    {
                        Controls.Remove(panelBg);
                    }
                    // The page comes from txtFilePath, not from the node. The placeholder text or
                    // an empty box means no knowledge-point file is linked, so no editor opens.
                    // The path is relative to Constant.sCurCoursePath.
                    if (txtFilePath.Text != "尚未关联知识点文件" && txtFilePath.Text != "")
                    {
                        string FilePath = Constant.sCurCoursePath + "\\" + txtFilePath.Text;
                        HtmlEditer htmlForm = new HtmlEditer();
                        htmlForm.webBrowserEx.DocumentText = string.Empty;
                        docHtml = htmlForm.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;
                        htmlForm.isEdit = true;
                        htmlForm.Text = nd.Text;
                        htmlForm.Tag = nd;
                        htmlForm.webBrowserEx.Navigate(FilePath);
                        htmlForm.MdiParent = this;
                        htmlForm.WindowState = FormWindowState.Maximized;
                        htmlForm.Show();
                        htmlForm.Update();
                    }
                }
        }
        private void treeToXml()
        {
            // Rewrites the site config in place. The whole target element is rebuilt from
            // tvCourseNav, so any attribute or child it had that the tree does not hold is lost.
            string xmlPath = Program.currentSiteConfigPath;
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            // Takes the first element named XmlNode at any depth and keeps its last child node. If
            // it has no children, xmlNode stays null and RemoveAll throws; the save command
            // reports that, and the file is left as it was, because Save runs only at the end.
            XmlNodeList xsitenavNodelist = doc.SelectSingleNode("descendant::XmlNode").ChildNodes;
            XmlNode xmlNode = null;
            foreach (XmlNode node in xsitenavNodelist)
            {
                xmlNode = node;
            }           

            // RemoveAll drops both the attributes and the children of the target element before
            // they are rebuilt.
            xmlNode.RemoveAll();

            XmlAttribute nodeId = null, nodeType = null, nodeText = null, foldPath = null, filePath = null,hasChildNode=null, xmlNavCounts = null, xmlTotleWidth = null;
            nodeId = doc.CreateAttribute("id");
            nodeType = doc.CreateAttribute("navType");
            nodeText = doc.CreateAttribute("Text");
            foldPath = doc.CreateAttribute("folderPath");
            filePath = doc.CreateAttribute("filePath");
            hasChildNode = doc.CreateAttribute("hasChildNode");
            xmlNavCounts = doc.CreateAttribute("navCount");
            xmlTotleWidth = doc.CreateAttribute("navTotleWidth");

            // The root tree node becomes the target element itself, and tvCourseNav must have at
            // least one root node. Its Tag fields map by position: field 0 becomes id, 1 Text, 2
            // navType, 3 folderPath, 4 filePath and 5 hasChildNode.
            Node fNode = this.tvCourseNav.Nodes[0];
            string[] stringArr;
            char[] chArr = new char[] { ',' };
            string attrString = fNode.Tag.ToString();
            stringArr = attrString.Split(chArr);

            nodeId.Value = stringArr[0];
            nodeText.Value = stringArr[1];
            nodeType.Value = stringArr[2];
            foldPath.Value = stringArr[3];
            filePath.Value = stringArr[4];
            hasChildNode.Value = stringArr[5];
            // navCount and navTotleWidth come from Program, not from the tree, and are written
            // only on this root element.
            xmlNavCounts.Value = Program.currentSiteNavCount.ToString();
            xmlTotleWidth.Value = Program.currentSiteNavTotleWidth.ToString();

            xmlNode.Attributes.Append(nodeId);
            xmlNode.Attributes.Append(nodeType);
            xmlNode.Attributes.Append(nodeText);
            xmlNode.Attributes.Append(foldPath);
            xmlNode.Attributes.Append(filePath);
            xmlNode.Attributes.Append(hasChildNode);
            xmlNode.Attributes.Append(xmlNavCounts);
            xmlNode.Attributes.Append(xmlTotleWidth);
           
            if (fNode.HasChildNodes)
            {
                // Children are written depth-first in tree order, so sibling order in the file
                // follows the tree.
                foreach (Node childNode in fNode.Nodes)
                {
                    generateChildNode(childNode, xmlNode, doc);//递归生成
                }
            }

            // Save runs once, after the whole tree has been written.
            doc.Save(xmlPath);
        }

        private void generateChildNode(Node tn, XmlNode parentNode, XmlDocument XmlDoc)
        {
            // The cast requires parentNode to be an element. treeToXml passes the rebuilt target,
            // and each recursive call passes the element it just created.
            XmlElement an = (XmlElement)parentNode;

            string[] stringArr;
            char[] chArr = new char[] { ',' };
            string attrString = tn.Tag.ToString();
            stringArr = attrString.Split(chArr);

            // Each child's element name embeds its id; for example, id "12" gives <itemNoed12>. An
            // id with characters not allowed in an XML name makes CreateElement throw. Attribute
            // positions match the root's.
            XmlElement xe = XmlDoc.CreateElement("itemNoed" + stringArr[0]);
            xe.SetAttribute("id", stringArr[0]);
            xe.SetAttribute("Text", stringArr[1]);
            xe.SetAttribute("navType", stringArr[2]);
            xe.SetAttribute("folderPath", stringArr[3]);
            xe.SetAttribute("filePath", stringArr[4]);
            xe.SetAttribute("hasChildNode", stringArr[5]);

            // The element is appended before recursion, so its own children are then added under
            // it in pre-order.
            an.AppendChild(xe);

            if (tn.HasChildNodes)
            {
                foreach (Node childNode in tn.Nodes)
                {
                    generateChildNode(childNode, xe, XmlDoc);
                }
            }
        }
        /// <summary>
        /// 保存课程导航
        /// </summary>
        private void AppCommandSaveNav_Executed(object sender, EventArgs e)
        {
            try
            {
                // 0 saves the site navigation and 1 saves the course manifest. In publish mode (2)
                // nothing is saved. Errors are reported in a message box.
                if (CurrentEditTab == 0)
                {
                    treeToXml();
                }
                else if (CurrentEditTab == 1)//课件  imsmanifest.xml
                {
                    saveProjectImsmanifest();
                }
            }
            catch (Exception ex)
            {
                // Like treeToXml, saveProjectImsmanifest calls Save only as its last step, so a
                // failure in either leaves its file on disk unchanged.
                MessageBox.Show("保存失败：" + ex.Message);
            }
        }

        /// <summary>
        ///  查看当前编辑的网页;
        /// </summary>
        private void AppCommandEditModel_Executed(object sender, EventArgs e)
        {
            // Nothing is shown unless the active child is an HtmlEditer: the button stays enabled
            // after the last page is closed.
            HtmlEditer htmlForm = this.ActiveMdiChild as HtmlEditer;
            if (htmlForm == null) return;
                // Shows the body element's full markup, including its own tag, from the active
                // editor in a message box. The page is not modified.
                MessageBox.Show(htmlForm.webBrowserEx.Document.Body.OuterHtml);
        }
        /// <summary>
        ///  当前编辑的网页查看;
        /// </summary>
        private void AppCommandViewModel_Executed(object sender, EventArgs e)
        {
            HtmlEditer htmlForm = this.ActiveMdiChild as HtmlEditer;
            if (htmlForm == null) return;
            // This local docHtml hides the form field of the same name, so the active child's
            // document is used rather than the last one opened.
            mshtml.IHTMLDocument2 docHtml = htmlForm.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;
            mshtml.IHTMLSelectionObject sel = docHtml.selection;
            if (sel != null)
            {
                // A control selection yields no text range here, and a range that does not support
                // Delete is skipped; in both cases the page is left untouched.
                mshtml.IHTMLTxtRange r = sel.createRange() as mshtml.IHTMLTxtRange;
                if (r != null && r.queryCommandSupported("Delete"))
                {
                    // The selection is deleted first. The document and a fresh range are then read
                    // again, so the caret position after the deletion is the one used.
                    r.execCommand("Delete", false, null);

                    mshtml.IHTMLDocument2 docHtml1 = htmlForm.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;
                    mshtml.HTMLDocumentClass doc = htmlForm.webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;

                    mshtml.IHTMLTxtRange r1 = docHtml1.selection.createRange() as mshtml.IHTMLTxtRange;
                    if (htmlForm.isEdit)//为自由编辑的网页解决光标无法定位的问题
                    {

                        // allEmpty ends true when every P element has empty inner text, and also
                        // when the page has no P element at all.
                        bool allEmpty = true;
                        mshtml.IHTMLElementCollection ecPs = doc.getElementsByTagName("P");

                        foreach (mshtml.IHTMLElement pe in ecPs)
                        {
                            if (pe.innerText != "")
                            {
                                allEmpty = false;
                            }
                        }

                        if (allEmpty)
                        {
                            // Any marker left by an earlier run is removed before a new one is
                            // pasted.
                            mshtml.IHTMLDOMNode posNd = (mshtml.IHTMLDOMNode)doc.getElementById("caret_pos");
                            if (posNd != null)
                            {
                                posNd.removeNode(true);
                            }
                            // Pastes a marker span between two non-breaking spaces at the current
                            // range, giving the emptied page content around the caret.
                            r1.pasteHTML("&nbsp;<span id=\"caret_pos\"></span>&nbsp;");
                        }
                    }
                }
            }
         }
        
        private void ribbonTabSiteEdit_Click(object sender, EventArgs e)
        {
            // Runs only when switching from another mode, so clicking the active site tab does not
            // reload the tree.
            if (CurrentEditTab != 0)
            {            
                CurrentEditTab = 0;
                // Site mode disables the new-page and open-page buttons and enables opening a site
                // and creating a project; ribbonTabCourseEdit_Click sets the reverse.
                this.btnNewHtml.Enabled = false;
                this.btnOpenHtml.Enabled = false;
                this.btnOpenSite.Enabled = true;
                this.TsbtnNewProject.Enabled = true;
                this.controlContainerItem5.Visible = true;
                this.ribbonBar7.Refresh();
                this.lableNavName.Text = "课程网站导航";
                // An empty Program.currentSiteConfigPath means no site config is known. Default
                // labels and icons go on node1 to node4, and tvCourseNav is emptied when a course
                // manifest path is set.
                if (Program.currentSiteConfigPath == "")
                {//不存在课程网站结构配置文件（课程网站文件夹下的siteConfig.xml）则初始化加载网站导航节点内容
                    node1.Text = "课程网站名称";
                    node1.Image = global::SiteEditor.Properties.Resources.folder_home;
                    node2.Text = "首  页";
                    node2.Image = global::SiteEditor.Properties.Resources.house;
                    node3.Text = "课件学习";
                    node3.Image = global::SiteEditor.Properties.Resources.course_learn;
                    node4.Text = "教学互动";
                    node4.Image = global::SiteEditor.Properties.Resources.jiaoxuehudong;
                    if (Constant.sCurCourseImsmanifestPath != "")
                    {
                        tvCourseNav.Nodes.Clear();
                    }
                }
                else
                {
                    GetSiteXML(Program.currentSiteConfigPath);//否则加载课程网站结构配置文件
                    // Selecting Nodes[0] expects GetSiteXML to have added at least one node; an
                    // empty tree throws here.
                    this.tvCourseNav.SelectedNode = this.tvCourseNav.Nodes[0];
                }

            }
        }

        /// <summary>
        /// 课件编辑按钮点击,为当前课件载入导航
        /// </summary>
        private void ribbonTabCourseEdit_Click(object sender, EventArgs e)
        {
            // The docking of ribbonBar8 runs on every click, even when course mode is already
            // active.
            this.ribbonBar8.Dock = DockStyle.Right;
            if (CurrentEditTab != 1)
            {
                CurrentEditTab = 1;
                this.lableNavName.Text = "课程课件导航";
                this.btnNewHtml.Enabled = true;
                this.btnOpenHtml.Enabled = true;
                this.btnOpenSite.Enabled = false;
                this.TsbtnNewProject.Enabled = false;
                this.controlContainerItem5.Visible = false;
                this.ribbonBar7.Refresh();
                // With no site config, a non-empty manifest path alone leads to loading; this
                // branch does not check that the file exists.
                if (Program.currentSiteConfigPath == "")//站点文件还没有，课程导航文件肯定也没有
                {
                    if (Constant.sCurCourseImsmanifestPath != "")//但是不是新建的课程网站
                    {
                        loadImsmanifestXML();//imsmanifest.xml格式
                        this.tvCourseNav.SelectedNode = this.tvCourseNav.Nodes[0];
                        // The tree-editing and knowledge buttons are enabled only once a manifest
                        // has been loaded into the tree.
                        this.BtnAddSubNode2.Enabled = this.BtnDelNode2.Enabled = this.BtnMoveTop2.Enabled = this.BtnMovebottom2.Enabled = this.BtnSaveSiteNav2.Enabled = this.btnAddKnowledge.Enabled = this.btnImportKnowledge.Enabled = true;
                    }
                    else
                    {
                        node1.Text = "课程课件名称";
                        node1.Image = global::SiteEditor.Properties.Resources.vt_folder;
                        node2.Text = "第一章";
                        node2.Image = global::SiteEditor.Properties.Resources.course_learn;
                        node3.Text = "第二章";
                        node3.Image = global::SiteEditor.Properties.Resources.course_learn;
                        node4.Text = "第三章";
                        node4.Image = global::SiteEditor.Properties.Resources.course_learn;
                    }
                }
                else//站点配置文件已经有了，但是课程导航文件还没有则加载为之新建课程导航
                {
                    string courseImsmanifestFile = Constant.sCurCourseImsmanifestPath;
                    // With a site config, the manifest file must exist on disk. Otherwise the tree
                    // is cleared and every tree-editing and knowledge button is disabled.
                    if (File.Exists(courseImsmanifestFile))
                    {
                        loadImsmanifestXML();//imsmanifest.xml格式
                        this.tvCourseNav.SelectedNode = this.tvCourseNav.Nodes[0];
                        this.BtnAddSubNode2.Enabled = this.BtnDelNode2.Enabled = this.BtnMoveTop2.Enabled = this.BtnMovebottom2.Enabled = this.BtnSaveSiteNav2.Enabled = this.btnAddKnowledge.Enabled = this.btnImportKnowledge.Enabled = true;
                    }
                    else
                    {
                        tvCourseNav.Nodes.Clear();
                        this.BtnAddSubNode2.Enabled = this.BtnDelNode2.Enabled = this.BtnMoveTop2.Enabled = this.BtnMovebottom2.Enabled = this.BtnSaveSiteNav2.Enabled = this.btnAddKnowledge.Enabled =false;
                        this.btnImportKnowledge.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// 课件发布按钮点击
        /// </summary>
        private void ribbonTabPubish_Click(object sender, EventArgs e)
        {
            // Publish mode only changes CurrentEditTab. Buttons and tree stay as the previous mode
            // left them, and the save command then writes nothing.
            CurrentEditTab = 2;
        } 
      
        #region SiteNav

/// <summary>
/// Replaces the whole tree with the first organization of the manifest at
/// Constant.sCurCourseImsmanifestPath.
/// </summary>
private void loadImsmanifestXML()
        {
            this.tvCourseNav.Enabled = true;
            string sXmlPath = Constant.sCurCourseImsmanifestPath;
            libBase lib = new libBase();
            XmlDocument doc = lib.parseXML(sXmlPath);
            XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(doc);
            XmlNode nodeOrg = getOrganizationNode(doc, nsMgr);
            XmlNode courseTitle = doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title", nsMgr);
            // The tree is cleared first, so the organization becomes the only root node, provided
            // it has a title.
            tvCourseNav.Nodes.Clear();
            // If no organization matches, LoadCourseSXml receives null and throws on its first
            // SelectSingleNode.
            LoadCourseSXml(tvCourseNav.Nodes, nodeOrg, nsMgr);
        }

        private XmlNamespaceManager parseImsmanifestXMLNamespace(XmlDocument xd)
        {
            // XPath 1.0 cannot use an empty prefix, so elements in a namespace are matched only
            // through the "ns" prefix bound here to element 0 of the version's namespace table.
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xd.NameTable);
            // A document element without an identifier attribute throws NullReferenceException
            // here.
            string identifier = xd.DocumentElement.Attributes["identifier"].Value;
            // Any version value other than scorm12 takes the 2004 namespace table.
            if (Constant.iCurSCORMVer==(int)Constant.enumSCORMVer.scorm12)
            {
                nsMgr.AddNamespace("ns", Constant.Xmlns12[0]);
                nsMgr.AddNamespace(string.Empty, Constant.Xmlns12[0]);
                nsMgr.AddNamespace("xmlns:imsmd", Constant.Xmlns12[1]);
                nsMgr.AddNamespace("xmlns:xsi", Constant.Xmlns12[2]);
                nsMgr.AddNamespace("xmlns:adlcp", Constant.Xmlns12[3]);
                nsMgr.AddNamespace("identifier", identifier);
                nsMgr.AddNamespace("xsi:schemaLocation", Constant.Xmlns12[5]);
            }
            else//2004
            {
                nsMgr.AddNamespace("ns", Constant.Xmlns2004[0]);
                nsMgr.AddNamespace(string.Empty, Constant.Xmlns2004[0]);
                nsMgr.AddNamespace("xmlns:imsmd", Constant.Xmlns2004[1]);
                nsMgr.AddNamespace("xmlns:xsi", Constant.Xmlns2004[2]);
                nsMgr.AddNamespace("xmlns:adlcp", Constant.Xmlns2004[3]);
                nsMgr.AddNamespace("xmlns:imsss", Constant.Xmlns2004[4]);
                nsMgr.AddNamespace("xmlns:adlseq", Constant.Xmlns2004[5]);
                nsMgr.AddNamespace("xmlns:adlnav", Constant.Xmlns2004[6]);
                nsMgr.AddNamespace("identifier", identifier);
                nsMgr.AddNamespace("xsi:schemaLocation", Constant.Xmlns2004[8]);
            }
            return nsMgr;
        }

        private XmlNode getOrganizationNode(XmlDocument doc, XmlNamespaceManager nsMgr)
        {
            // Returns only the first organization in document order, or null when there is none.
            return doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
        }

        /// <summary>
        /// Adds one tree node for xmlNodes, first the organization and then each item. It then
        /// recurses into the element's direct item children, so the tree mirrors the item nesting.
        /// </summary>
        private void LoadCourseSXml(NodeCollection treeNodes, XmlNode xmlNodes, XmlNamespaceManager nsMgr)
        {
            string title = string.Empty;
            string attrString = string.Empty;
            string identifierref = string.Empty;
            string isvisible = string.Empty;
            string identifier = string.Empty;
            libBase ibl = new libBase();
            // Only a direct title child counts. Its parent is xmlNodes itself, so the attributes
            // below are read from the element being loaded.
            XmlNode xnTitle = xmlNodes.SelectSingleNode("./ns:title", nsMgr);
            XmlNode itemNode = null;
            XmlNodeList nodes = xmlNodes.SelectNodes("./ns:item", nsMgr);
    
            Node tn = new Node();
            XmlAttribute xa = null;
            if (xnTitle != null)
            {
                title = xnTitle.InnerText;
                itemNode = xnTitle.ParentNode;
                xa = itemNode.Attributes["identifier"];
                if (xa != null)
                {
                    identifier = xa.Value;
                }
                xa = itemNode.Attributes["identifierref"];
                if (xa != null)
                {
                    identifierref = xa.Value;
                }
                xa = itemNode.Attributes["isvisible"];
                if (xa != null)
                {
                    isvisible = xa.Value;
                }

                // Missing attributes leave empty fields. For example, identifier "ITEM1", no
                // identifierref and isvisible "true" give the Tag "ITEM1,,true", the three-field
                // form that createChildItem reads back.
                attrString = identifier + "," + identifierref + "," + isvisible;

                tn.Text = title;
                // A title equal to the current course name gets the course folder icon. Otherwise
                // an element with items gets the sitemap icon, a leaf with a resource reference
                // the learning icon, and a leaf without one the sitemap icon.
                if (title == Constant.sCurCourseName)
                {
                    tn.Image = global::SiteEditor.Properties.Resources.vt_folder;
                }
                else if (nodes != null && nodes.Count > 0)
                {
                    tn.Image = global::SiteEditor.Properties.Resources.sitemap;
                }
                else
                {
                    if (identifierref != "")
                    {
                        tn.Image = global::SiteEditor.Properties.Resources.course_learn;
                    }
                    else
                    {
                        tn.Image = global::SiteEditor.Properties.Resources.sitemap;
                    }
                }

                tn.Tag = attrString;
                tn.Expanded = true;
                treeNodes.Add(tn);
            }
            // Children are loaded even when no title was found. In that case tn was never added to
            // treeNodes, so they do not appear in the tree.
            if (nodes != null && nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    LoadCourseSXml(tn.Nodes, node, nsMgr);
                }
            }
        }
        #endregion

        private void tvCourseNav_NodeMouseMove(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
        }
        /// <summary>
        /// 编辑课件导航节点名称后保存
        /// </summary>
        private void tvCourseNav_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            // Only course mode reacts; a rename in the site tree is not saved here.
            if (CurrentEditTab == 1)
            {
                CourseSelect_node.Text = e.NewText;
                // Renaming the root also sets Constant.sCurCourseName, which
                // saveProjectImsmanifest writes as the organization title. It therefore has to be
                // set before the save below.
                if (CourseSelect_node.Level == 0) Constant.sCurCourseName = e.NewText;

                // Each rename rewrites the whole manifest immediately.
                this.saveProjectImsmanifest();
             }
        }
        /// <summary>
        /// 将正在编辑的课程网站目录文件保存起来
        /// </summary>
        private void saveProjectImsmanifest()
        {           
            string sXmlPath = Constant.sCurCourseImsmanifestPath;
            libBase lib = new libBase();
            // The manifest is parsed again from disk into the docimsmanifest field. Only the
            // organization is rebuilt from the tree; the rest of the file is kept as read.
            docimsmanifest = lib.parseXML(sXmlPath);
            XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(docimsmanifest);//ns:  
           
            XmlNode org = docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
            string identifier = org.Attributes["identifier"].Value;
            // The deep clone keeps the old organization, items included, for keepItemExtras after
            // RemoveAll has emptied the live one.
            XmlNode oldOrg = org.CloneNode(true);
            // RemoveAll clears every attribute and child of the organization. Its identifier is
            // carried over, structure is always reset to hierarchical, and keepItemExtras gives
            // back what the tree does not hold.
            org.RemoveAll();

            XmlAttribute nodeId = null, structure = null;
            nodeId = docimsmanifest.CreateAttribute("identifier");
            structure = docimsmanifest.CreateAttribute("structure");
            nodeId.Value = identifier;//注意和imsmanifest.xml manifest里面的identifier区分开了
            structure.Value = "hierarchical";
            org.Attributes.Append(nodeId); 
            org.Attributes.Append(structure);
            
            string[] ns = getArrNameSpace();
            // Elements are created in namespace element 0 of the version's table, the same
            // namespace the "ns" prefix matches when loading.
            XmlElement titleNode = docimsmanifest.CreateElement("title",ns[0]);  
            // The title comes from Constant.sCurCourseName, not from the root node's text.
            titleNode.InnerText = Constant.sCurCourseName;
            org.AppendChild(titleNode);
            // The root tree node stands for the organization itself and is not written as an item;
            // only its descendants become item elements.
            Node fNode = this.tvCourseNav.Nodes[0];

            //attString:identifier,identifierref,isvisible
            if (fNode.HasChildNodes)
            {
                foreach (Node childNode in fNode.Nodes)
                {
                    createChildItem(childNode, org, docimsmanifest);//递归生成
                }
            }
            new CoursePackage().keepItemExtras(oldOrg, org);

            // Writes back to the same path the manifest was read from.
            docimsmanifest.Save(Constant.sCurCourseImsmanifestPath);      
        }

        private string[] getArrNameSpace()
        {
            // Returns the namespace table of the current version; a value matching neither enum
            // member falls back to Xmlns12.
            string[] ns = Constant.Xmlns12;
            if (Constant.iCurSCORMVer == (int)Constant.enumSCORMVer.scorm12)
            {
                ns = Constant.Xmlns12;
            }
            else if (Constant.iCurSCORMVer == (int)Constant.enumSCORMVer.scorm2004)
            {
                ns = Constant.Xmlns2004;
            }
            return ns;
        }

        private void createChildItem(Node tn, XmlNode parentNode, XmlDocument docimsmanifest)
        {
            XmlElement an = (XmlElement)parentNode;

            string[] stringArrTag;
            string attrString = tn.Tag.ToString();

            string attrStringtemp = attrString;
            char[] chArr = new char[] { ',' };
            // The Tag needs at least three fields: identifier, identifierref and isvisible. Any
            // fields after the third are ignored.
            stringArrTag = attrStringtemp.Split(chArr);
            string identifier = stringArrTag[0];
            string identifierref = stringArrTag[1];
            string isvisible = stringArrTag[2];

            libBase lib = new libBase();
            string[] ns = getArrNameSpace();
            XmlElement xe = docimsmanifest.CreateElement("item", ns[0]);  //创建一个<item>节点
            xe.SetAttribute("identifier", identifier);
            // An empty identifierref is omitted, while isvisible is always written, even when
            // empty. For example, Tag "ITEM1,,true" gives an item with only identifier "ITEM1" and
            // isvisible "true".
            if (!string.IsNullOrEmpty(identifierref))
            {
                xe.SetAttribute("identifierref", identifierref);
            }
            xe.SetAttribute("isvisible", isvisible);
            
            XmlElement titleNode = docimsmanifest.CreateElement("title",ns[0]);
            titleNode.InnerText = tn.Text;
            // The title is appended before any child items, so it comes first inside each item.
            xe.AppendChild(titleNode);
            an.AppendChild(xe);

            if (tn.HasChildNodes)
            {
                foreach (Node childNode in tn.Nodes)
                {
                    createChildItem(childNode, xe, docimsmanifest);
                }
            }
        }

    }
}
