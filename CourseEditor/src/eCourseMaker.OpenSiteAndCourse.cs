/*
 * Keeps the main ribbon window in step with course files and the active editor. A chosen
 * imsmanifest file sets the static Constant fields (manifest path, folder, SCORM version and
 * course name), then loadImsmanifestXML refills tvCourseNav and the first node is selected.
 * GetSiteXML reads a site config file into Program fields instead, and builds the tree through
 * TreeViewBind and the recursive XmlToTreeNode. XmlToTreeNode packs six attributes into each
 * node's comma-joined Tag. Each MDI child activation runs EnableFileItems and then
 * BindDocumentCommands, so the save command, the edit tab value and both ribbon button sets follow
 * the active editor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;

using System.Windows.Forms;
using System.Xml;
using HtmlEditorControl;
using DevComponents.DotNetBar;
using ScormEngineInterface;
using System.Web.Security;
using BLL;
using CommonLib;
using DevComponents.DotNetBar.Rendering;

namespace CourseEditor
{
    public partial class eCourseMaker : Office2007RibbonForm
    {
        private System.ComponentModel.IContainer components = null;
        private ArrayList SiteTabDoc = new ArrayList();
        private ArrayList CourseTabDoc = new ArrayList();
        private String _BaseDir = String.Empty;
        private eOffice2007ColorScheme m_BaseColorScheme = eOffice2007ColorScheme.VistaGlass;
        private String m_CurrentSiteConfigPath = String.Empty;
        /// <summary>
        /// GetSiteXML sets this from the navCount attribute of the last child of the first XmlNode
        /// element, and copies it to Program.currentSiteNavCount.
        /// </summary>
        public int NavCount = 0;

        private System.Xml.XmlDocument docimsmanifest = new System.Xml.XmlDocument();

        /// <summary>
        /// DetectDog runs once here and its result is stored in resultCheckDog before any UI
        /// exists. The MdiChildActivate handler is attached before InitializeComponent, so every
        /// later child activation rebinds the ribbon.
        /// </summary>
        public eCourseMaker()
        {
            checkDog = new CheckDog();
            resultCheckDog = checkDog.DetectDog();
            this.MdiChildActivate += new EventHandler(MdiChildActivated);
            InitializeComponent();    

        }

        /// <summary>
        /// WinForms raises MdiChildActivate both when a child is activated and when the last child
        /// closes, so both helpers must handle ActiveMdiChild being null.
        /// </summary>
        private void MdiChildActivated(object sender, System.EventArgs e)
        {
            EnableFileItems();
            BindDocumentCommands();
        }
        /// <summary>
        /// 0 and 1 select the ribbon edit tab. Setting it does nothing else; the active editor
        /// only receives the value on its next MDI activation.
        /// </summary>
        public int CurrentEditTab
        {
            get
            {
               return _CurrentEditTab;
            }
            set
            {
                
               _CurrentEditTab=value;
            }
        }
        /// <summary>
        /// Save is enabled for any active child, even one that is not an HtmlEditer. Only an
        /// HtmlEditer child gets FormActivated and the current tab value, and m_CurrentTab is
        /// refreshed only at activation time.
        /// </summary>
        private void EnableFileItems()
        {
           
            if (this.ActiveMdiChild == null)
            {               
                AppCommandSaveHtml.Enabled = false;
            }
            else
            {
                AppCommandSaveHtml.Enabled = true;
               
                if (this.ActiveMdiChild is HtmlEditer)
                {
                    ((HtmlEditer)this.ActiveMdiChild).FormActivated();
                    ((HtmlEditer)this.ActiveMdiChild).m_CurrentTab = this.CurrentEditTab;
                }
            }
        }
        /// <summary>
        /// The 'as' cast sends both "no child" and "a child that is not an HtmlEditer" to the null
        /// branch. There are two parallel button sets, the 2-suffixed buttons plus H1a to H3a, and
        /// both are given the same command objects. A new formatting button must therefore be added
        /// to both branches and to both sets.
        /// </summary>
        private void BindDocumentCommands()
        {

            var childForm = this.ActiveMdiChild as HtmlEditer;
            if (childForm == null)
            {
                btnRedo.Command = null;
                btnUndo.Command = null;
                // Both button sets are cleared, whatever CurrentEditTab is.
                this.buttonPaste.Command = null;
                this.buttonCopy.Command = null;
                this.buttonCut.Command = null;
                this.buttonDelete.Command = null;
                this.comboFont.Command = null;
                this.comboFontSize.Command = null;
                this.buttonFontBold.Command = null;
                this.buttonFontItalic.Command = null;
                this.buttonFontUnderline.Command = null;
                this.buttonSup.Command = null;
                this.buttonSub.Command = null;
                this.buttonTextColor.Command = null;
                this.buttonTextBlackColor.Command = null;
                this.buttonAlignCenter.Command = null;
                this.buttonAlignLeft.Command = null;
                this.buttonAlignRight.Command = null;
                this.buttonAlignJustify.Command = null;
                this.buttonHyperlink.Command = null;
                this.buttonPicture.Command = null;
                this.buttonAudio.Command = null;
                this.buttonMedia.Command = null;
                this.buttonSwf.Command = null;
                this.buttonTable.Command = null;

                this.buttonH1.Command = null;
                this.buttonH2.Command = null;
                this.buttonH3.Command = null;

                this.buttonPaste2.Command = null;
                this.buttonCopy2.Command = null;
                this.buttonCut2.Command = null;
                this.buttonDelete2.Command = null;
                this.comboFont2.Command = null;
                this.comboFontSize2.Command = null;
                this.buttonFontBold2.Command = null;
                this.buttonFontItalic2.Command = null;
                this.buttonFontUnderline2.Command = null;
                this.buttonSup2.Command = null;
                this.buttonSub2.Command = null;
                this.buttonTextColor2.Command = null;
                this.buttonTextBlackColor2.Command = null;
                this.buttonAlignCenter2.Command = null;
                this.buttonAlignLeft2.Command = null;
                this.buttonAlignRight2.Command = null;
                this.buttonAlignJustify2.Command = null;
                this.buttonHyperlink2.Command = null;
                this.buttonPicture2.Command = null;
                this.buttonAudio2.Command = null;
                this.buttonMedia2.Command = null;
                this.buttonSwf2.Command = null;
                this.buttonTable2.Command = null;

                this.buttonH1a.Command = null;
                this.buttonH2a.Command = null;
                this.buttonH3a.Command = null;
                
            }
            else
            {

                // Each command below is taken from the active editor, so the buttons act on that
                // editor's document until the next activation replaces them.
                btnRedo.Command = childForm.CommandRedo;
                btnUndo.Command = childForm.CommandUndo;

                this.buttonPaste.Command = childForm.CommandPaste;
                this.buttonCopy.Command = childForm.CommandCopy;
                this.buttonCut.Command = childForm.CommandCut;
                this.buttonDelete.Command = childForm.CommandDelete;
                this.comboFont.Command = childForm.CommandFont;
                this.comboFontSize.Command = childForm.CommandFontSize;
                this.buttonFontBold.Command = childForm.CommandFontBold;
                this.buttonFontItalic.Command = childForm.CommandFontItalic;
                this.buttonFontUnderline.Command = childForm.CommandFontUnderline;
                this.buttonSup.Command = childForm.CommandFontSup;
                this.buttonSub.Command = childForm.CommandFontSub;
                this.buttonTextColor.Command = childForm.CommandTextColor;
                this.buttonTextBlackColor.Command = childForm.CommandTextBlackColor;
                this.buttonAlignCenter.Command = childForm.CommandAlignCenter;
                this.buttonAlignLeft.Command = childForm.CommandAlignLeft;
                this.buttonAlignRight.Command = childForm.CommandAlignRight;
                this.buttonAlignJustify.Command = childForm.CommandAlignJustify;
                this.buttonHyperlink.Command = childForm.CommandHyperlink;
                this.buttonPicture.Command = childForm.CommandPicture;
                this.buttonAudio.Command = childForm.CommandAudio;
                this.buttonMedia.Command = childForm.CommandMedia;
                this.buttonSwf.Command = childForm.CommandSwf;
                this.buttonTable.Command = childForm.CommandTable;

                this.buttonH1.Command = childForm.CommandH1;
                this.buttonH2.Command = childForm.CommandH2;
                this.buttonH3.Command = childForm.CommandH3;

                this.buttonPaste2.Command = childForm.CommandPaste;
                this.buttonCopy2.Command = childForm.CommandCopy;
                this.buttonCut2.Command = childForm.CommandCut;
                this.buttonDelete2.Command = childForm.CommandDelete;
                this.comboFont2.Command = childForm.CommandFont;
                this.comboFontSize2.Command = childForm.CommandFontSize;
                this.buttonFontBold2.Command = childForm.CommandFontBold;
                this.buttonFontItalic2.Command = childForm.CommandFontItalic;
                this.buttonFontUnderline2.Command = childForm.CommandFontUnderline;
                this.buttonSup2.Command = childForm.CommandFontSup;
                this.buttonSub2.Command = childForm.CommandFontSub;
                this.buttonTextColor2.Command = childForm.CommandTextColor;
                this.buttonTextBlackColor2.Command = childForm.CommandTextBlackColor;
                this.buttonAlignCenter2.Command = childForm.CommandAlignCenter;
                this.buttonAlignLeft2.Command = childForm.CommandAlignLeft;
                this.buttonAlignRight2.Command = childForm.CommandAlignRight;
                this.buttonAlignJustify2.Command = childForm.CommandAlignJustify;
                this.buttonHyperlink2.Command = childForm.CommandHyperlink;
                this.buttonPicture2.Command = childForm.CommandPicture;
                this.buttonAudio2.Command = childForm.CommandAudio;
                this.buttonMedia2.Command = childForm.CommandMedia;
                this.buttonSwf2.Command = childForm.CommandSwf;
                this.buttonTable2.Command = childForm.CommandTable;

                this.buttonH1a.Command = childForm.CommandH1;
                this.buttonH2a.Command = childForm.CommandH2;
                this.buttonH3a.Command = childForm.CommandH3;
            }

        }
        /// <summary>
        /// XmlResolver is null, so Load does not fetch external DTDs or entities.
        /// Program.currentSiteConfigPath is set only after Load succeeds. Any exception, such as a
        /// missing file, a missing attribute or a non-numeric navCount, goes to the catch. The
        /// catch shows a message and leaves the tree cleared and not re-enabled, while Program
        /// fields set before the failure keep their new values.
        /// </summary>
        private void GetSiteXML( String path)
        {


            try
            {
                this.tvCourseNav.Nodes.Clear();
                System.Xml.XmlDocument tmpXML = new System.Xml.XmlDocument();
                tmpXML.XmlResolver = null;

                tmpXML.Load(path);

                Program.currentSiteConfigPath = path;
             
                // descendant::XmlNode picks the first element named XmlNode anywhere in the
                // document, and its children are the top-level entries. If there is none,
                // SelectSingleNode returns null and the ChildNodes access throws into the catch.
                XmlNodeList tmpRootNode = tmpXML.SelectSingleNode("descendant::XmlNode").ChildNodes;
                // Each top-level child overwrites the same fields, so the last child wins. For
                // example, children with navCount 3 and then 5 leave NavCount and
                // Program.currentSiteNavCount at 5.
                foreach(XmlNode xnlaa in tmpRootNode)
                {
                    Program.currentCourseName = xnlaa.Attributes["Text"].Value;
                    // int.Parse throws FormatException for an empty or non-numeric value, and the
                    // catch below handles it.
                    this.NavCount = int.Parse(xnlaa.Attributes["navCount"].Value);
                    Program.currentSiteNavCount = this.NavCount;

                    Program.currentSiteNavType = xnlaa.Attributes["navType"].Value;

                    Program.currentSiteNavTotleWidth = int.Parse(xnlaa.Attributes["navTotleWidth"].Value);
                }
                // The same children are bound again, this time recursively, so every descendant
                // becomes a tree node and not only the top level.
                TreeViewBind(this.tvCourseNav, tmpXML.SelectSingleNode("descendant::XmlNode").ChildNodes);
                this.tvCourseNav.Enabled = true;
                UpdateIndex();
            }
            catch
            {
                MessageBox.Show("请打开正确的编辑备置文件");
                
            }
            
        }

        /// <summary>
        /// BeginUpdate and EndUpdate suspend redrawing while the tree is rebuilt. Clear makes each
        /// call replace the tree rather than add to it.
        /// </summary>
        private void TreeViewBind(DevComponents.AdvTree.AdvTree tv, XmlNodeList xnl)
        {
            tv.BeginUpdate();
           
            tv.Nodes.Clear();
            XmlToTreeNode(xnl, tv.Nodes);
            tv.EndUpdate();

        }
        /// <summary>
        /// Every node in XmlNodes must carry all six attributes. A missing one makes the indexer
        /// return null, and .Value then throws NullReferenceException. A comment node has no
        /// Attributes at all and throws the same way. These exceptions go up to the caller.
        /// </summary>
        private void XmlToTreeNode(XmlNodeList XmlNodes, DevComponents.AdvTree.NodeCollection TreeNodes)
        {
            foreach (XmlNode xn in XmlNodes)
            {

                string Id = xn.Attributes["id"].Value;
                string Text = xn.Attributes["Text"].Value;
                string filePath = xn.Attributes["filePath"].Value;
                string folderPath = xn.Attributes["folderPath"].Value;
                string navType = xn.Attributes["navType"].Value;
                string hasChildNode = xn.Attributes["hasChildNode"].Value;

                // The values are joined in this order without escaping, e.g.
                // "3,Intro,1,ch1,ch1/a.htm,0". A comma inside Text or a path adds extra separators
                // to the Tag.
                string tag = Id + "," + Text + "," + navType + "," + folderPath + "," + filePath + "," + hasChildNode;

                DevComponents.AdvTree.Node nd = new DevComponents.AdvTree.Node();
                nd.Tag = tag;
                nd.Text = Text;
                // Name copies Text, so two pages with the same title get the same Name.
                nd.Name = Text;
                nd.Expanded = true;

                //如果有子节点则递归此过程
                if (xn.HasChildNodes)
                {
                    // Children are built before this node gets its icon and before it is added, so
                    // each subtree is complete when its parent joins the collection.
                    XmlToTreeNode(xn.ChildNodes, nd.Nodes);
                }

                //为节点标识图标
                if (Id == "0")
                {
                    // Icon rules are checked in order. Id "0" gets folder_home. Id "1" gets house
                    // for navType "1" or course_learn for navType "2". Anything else, including id
                    // "1" with another navType, gets vt_folder_click when hasChildNode is "1" and
                    // vt_page otherwise. The comparisons are exact string matches, so "01" is not
                    // treated as "1".
                    nd.Image = CourseEditor.Properties.Resources.folder_home;
                }
                else
                    if (Id == "1" && navType == "1")
                    {
                        nd.Image = CourseEditor.Properties.Resources.house;

                    }
                    else if (Id == "1" && navType == "2")
                    {
                        nd.Image = CourseEditor.Properties.Resources.course_learn;

                    }
                    else
                        if (hasChildNode == "1")
                        {
                            nd.Image = CourseEditor.Properties.Resources.vt_folder_click;
                        }
                        else
                        {
                            nd.Image = CourseEditor.Properties.Resources.vt_page;
                        }


                // Nodes are appended in document order, so the tree keeps the XML sibling order.
                TreeNodes.Add(nd);
            }
            
        }

        //添加新课程
        private void TsbtnNewProject_Click(object sender, EventArgs e)
        {
            // The btnSite menu is collapsed before the modal NewCoursePackage dialog opens. The
            // outcome is read from the dialog's m_Result field, not from ShowDialog's return
            // value.
            this.btnSite.Expanded = false;

            NewCoursePackage frmNewCoursePackage = new NewCoursePackage();
            frmNewCoursePackage.ShowDialog(this);

            //改变界面
            if (frmNewCoursePackage.m_Result == DialogResult.OK)
            {
                // Only an OK result loads the manifest and switches to the course edit tab; any
                // other result leaves the window unchanged.
                loadImsmanifestXML();

                ribbonTabCourseEdit.Select();
                this.CurrentEditTab = 1;

                this.BtnAddSubNode2.Enabled = true;
                this.BtnDelNode2.Enabled = true;
                this.BtnMoveTop2.Enabled = true;
                this.BtnMovebottom2.Enabled = true;
                this.BtnSaveSiteNav2.Enabled = true;

                this.btnAddKnowledge.Enabled = true;
                this.btnImportKnowledge.Enabled = true;
                this.controlContainerItem5.Visible = false;
                this.ribbonBar7.Refresh();

                // Requires loadImsmanifestXML to have added at least one root node. There is no
                // try here, so an empty tree throws out of the click handler.
                tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];
               
            }

            
        }

        /// <summary>
        /// Only a picked file whose name contains "imsmanifest" is processed. The match is
        /// case-sensitive and checks the file name, not the folder, so "IMSManifest.xml" is ignored
        /// without a message. The manifest's folder becomes Constant.sCurCoursePath. The empty
        /// catch absorbs every exception, so a failed open shows nothing and can leave Constant
        /// fields partly updated.
        /// </summary>
        private void btnOpenSite_Click(object sender, EventArgs e)
        {
            try
            {
                bool checkDogResult = false;
                if (checkDog != null)
                {
                    checkDogResult = checkDog.DetectDog();
                }
                {
                    btnSite.Expanded = false;
                    openFileDialog1.Title = "请选择imsmanifest文件";
                    openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml|Zip文档 (*.zip)|*.zip|所有文件 (*.*)|*.*";
                    if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                    {
                        if (Path.GetFileName(openFileDialog1.FileName).Contains("imsmanifest"))
                        {
                            string fileName = openFileDialog1.FileName;
                            string folderName = Path.GetDirectoryName(fileName);

                            Constant.sCurCourseImsmanifestPath = fileName;
                            Constant.sCurCoursePath = folderName;

                            libBase im = new libBase();
                            string id = im.generateSCORMIdentifierID(3);

                            XmlDocument xmlDoc = im.parseXML(Constant.sCurCourseImsmanifestPath);
                            XmlNamespaceManager xmlnm = this.parseImsmanifestXMLNamespace(xmlDoc);

                            XmlDocument xmlFileDoc = new XmlDocument();
                            // A null resolver stops Load from fetching external resources named in
                            // the manifest.
                            xmlFileDoc.XmlResolver = null;
                            XmlElement root = null;
                            xmlFileDoc.Load(Constant.sCurCourseImsmanifestPath);
                            root = xmlFileDoc.DocumentElement;

                            //获得当前课件的版本
                            int nVersion = im.getSCORMVersion(fileName);
                            // Versions -1 and 0 are handled alike: SCORM version 0, with the
                            // course name read from the root's first child's first child's first
                            // child. Version 1 reads the root's second child instead, root →
                            // ChildNodes[1] → [0] → [0]. The ChildNodes indexer returns null past
                            // the end, so a missing middle level throws on the next ChildNodes.
                            // The null check guards only the last step.
                            if (nVersion == -1)
                            {
                                Constant.iCurSCORMVer = 0;

                                XmlNode node = root.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                                if (node != null)
                                {
                                    Constant.sCurCourseName = node.InnerText;
                                }
                            }
                            else if (nVersion == 0)
                            {
                                Constant.iCurSCORMVer = 0;

                                XmlNode node = root.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                                if (node != null)
                                {
                                    Constant.sCurCourseName = node.InnerText;
                                }
                            }
                            else if (nVersion == 1)
                            {
                                Constant.iCurSCORMVer = 1;

                                XmlNode node = root.ChildNodes[1].ChildNodes[0].ChildNodes[0];
                                if (node != null)
                                {
                                    Constant.sCurCourseName = node.InnerText;
                                }
                            }
                            else
                            {
                                // An unknown version only shows a warning. iCurSCORMVer and
                                // sCurCourseName keep their previous values, and the tree is still
                                // reloaded below.
                                MessageBox.Show("未知SCORM版本课件，请检查目录是否正确？");
                            }

                            ribbonTabCourseEdit.Select();
                            this.CurrentEditTab = 1;

                            this.tvCourseNav.Nodes.Clear();
                            loadImsmanifestXML();

                            this.BtnAddSubNode2.Enabled = true;
                            this.BtnDelNode2.Enabled = true;
                            this.BtnMoveTop2.Enabled = true;
                            this.BtnMovebottom2.Enabled = true;
                            this.BtnSaveSiteNav2.Enabled = true;

                            this.btnAddKnowledge.Enabled = true;
                            this.btnImportKnowledge.Enabled = true;
                            this.controlContainerItem5.Visible = false;
                            this.ribbonBar7.Refresh();

                            // An empty tree makes Nodes[0] throw, and the empty catch of this
                            // handler absorbs it.
                            tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];
                        }
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Looks for an open editor whose Tag is this exact node object and activates the first
        /// match, which raises MdiChildActivated. Every MDI child is cast directly to HtmlEditer,
        /// so MdiChildren may hold no other form type. The method returns false when no child
        /// matches or none is open.
        /// </summary>
        private bool IsOpenTab(DevComponents.AdvTree.Node nd)
        {
            bool result = false;

            foreach (Form frm in this.MdiChildren)
            {
                HtmlEditer htmlFrm = (HtmlEditer)frm;
                // This compares references. After TreeViewBind rebuilds the tree the nodes are new
                // objects, so an editor opened for an old node no longer matches.
                if ((DevComponents.AdvTree.Node)htmlFrm.Tag == nd)
                {
                    result = true;
                    htmlFrm.Activate();
                    break;
                }
            }

            return result;


        }

 

        /// <summary>
        /// Follows the same open flow as btnOpenSite_Click, but gated. DetectDog runs first, and
        /// checkDog is created if it is null. A false result shows a message and returns before any
        /// dialog. After a successful open this handler also enables btnCourseBrowser and sets the
        /// title, path label and version label.
        /// </summary>
        private void AppCommandOpenHtml_Executed(object sender, EventArgs e)
        {
            try
            {
                bool checkDogResult = false;
                if (checkDog != null)
                {
                    checkDogResult = checkDog.DetectDog();
                }
                else
                {
                    checkDog = new CheckDog();
                    checkDogResult = checkDog.DetectDog();
                }

                if (checkDogResult)
                {
                    btnSite.Expanded = false;
                    openFileDialog1.Title = "请选择imsmanifest文件";
                    openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml|Zip文档 (*.zip)|*.zip|所有文件 (*.*)|*.*";
                    if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                    {
                        if (Path.GetFileName(openFileDialog1.FileName).Contains("imsmanifest"))
                        {
                            string fileName = openFileDialog1.FileName;
                            string folderName = Path.GetDirectoryName(fileName);

                            Constant.sCurCourseImsmanifestPath = fileName;
                            Constant.sCurCoursePath = folderName;

                            libBase im = new libBase();
                            string id = im.generateSCORMIdentifierID(3);

                            XmlDocument xmlDoc = im.parseXML(Constant.sCurCourseImsmanifestPath);
                            XmlNamespaceManager xmlnm = this.parseImsmanifestXMLNamespace(xmlDoc);

                            XmlDocument xmlFileDoc = new XmlDocument();
                            xmlFileDoc.XmlResolver = null;
                            XmlElement root = null;
                            xmlFileDoc.Load(Constant.sCurCourseImsmanifestPath);
                            root = xmlFileDoc.DocumentElement;

                            //获得当前课件的版本
                            int nVersion = im.getSCORMVersion(fileName);
                            if (nVersion == -1)
                            {
                                Constant.iCurSCORMVer = 0;

                                XmlNode node = root.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                                if (node != null)
                                {
                                    Constant.sCurCourseName = node.InnerText;
                                }
                            }
                            else if (nVersion == 0)
                            {
                                Constant.iCurSCORMVer = 0;

                                XmlNode node = root.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                                if (node != null)
                                {
                                    Constant.sCurCourseName = node.InnerText;
                                }
                            }
                            else if (nVersion == 1)
                            {
                                Constant.iCurSCORMVer = 1;

                                XmlNode node = root.ChildNodes[1].ChildNodes[0].ChildNodes[0];
                                if (node != null)
                                {
                                    Constant.sCurCourseName = node.InnerText;
                                }
                            }
                            else
                            {
                                MessageBox.Show("未知SCORM版本课件，请检查目录是否正确？");
                            }

                            ribbonTabCourseEdit.Select();
                            this.CurrentEditTab = 1;

                            // The old tree is cleared before loadImsmanifestXML repopulates it.
                            this.tvCourseNav.Nodes.Clear();
                            loadImsmanifestXML();

                            this.BtnAddSubNode2.Enabled = true;
                            this.BtnDelNode2.Enabled = true;
                            this.BtnMoveTop2.Enabled = true;
                            this.BtnMovebottom2.Enabled = true;
                            this.BtnSaveSiteNav2.Enabled = true;

                            this.btnAddKnowledge.Enabled = true;
                            this.btnImportKnowledge.Enabled = true;

                            this.btnCourseBrowser.Enabled = true;

                            this.controlContainerItem5.Visible = false;
                            this.ribbonBar7.Refresh();

                            // Requires loadImsmanifestXML to have added at least one root node;
                            // with none, Nodes[0] throws.
                            tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];
                            // If the version was unknown, the title shows the course name left
                            // over from an earlier open.
                            this.Text = "课程知识点编辑 -【" + Constant.sCurCourseName + "】";
                            this.labCoursePath.Text = Constant.sCurCoursePath;
                            // Only iCurSCORMVer 0 gets the 1.2 label. Every other value gets the
                            // 2004 label, including a stale value left by the unknown-version
                            // branch.
                            if (Constant.iCurSCORMVer == 0)
                            {
                                this.labScormType.Text = "SCORM1.2版本";
                            }
                            else
                            {
                                this.labScormType.Text = "SCORM2004版本";
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("产品验证失败，请检查是否插入产品验证加密狗。");
                    return;
                }

            }
            catch
            {
                // Any exception ends the handler silently, including ones from getSCORMVersion,
                // the XML loads or the Nodes[0] selection. The window can be left half updated,
                // for example with the tab switched and buttons enabled but the labels unchanged.
                return;
            }

        }
    }
}
