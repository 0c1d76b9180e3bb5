/*
 * Runs a SCORM course editor window. The left tree lists the course folder on disk, the middle
 * tree mirrors the item hierarchy of the course's imsmanifest.xml, and the right panel edits the
 * selected item. The course path, manifest path, name and SCORM version live in static Constant
 * fields: the open and new-course handlers set them and the rest of the class reads them. Edits
 * follow one pattern: reload the shared docimsmanifest field from the manifest file, change it
 * through the lookup helpers that read that field, save it back, then rebuild the middle tree from
 * the file. Each course-tree node's Tag holds "identifier,identifierref,isvisible", which ties the
 * node to its manifest item and, when identifierref is set, to a resource. Dropping an html page
 * from the disk tree onto a leaf creates or replaces that resource.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using CommonLib;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Ribbon;

using System.Diagnostics;

using BLL;
using System.Collections.Generic;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace CoursePublish
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class OpenCoursePWin : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// The new-course handler uses this checker again, creating a new one first when the field
        /// is null, before calling DetectDog.
        /// </summary>
        CheckDog checkDog;

        /// <summary>
        /// Holds the DetectDog result from construction; the new-course handler does not read it
        /// and calls DetectDog afresh.
        /// </summary>
        public bool resultCheckDog = false;

        // 当前的图素材选择节点
        Node g_curSuCaiChoose = null;

        // 当前的课件选择节点
        Node g_curCourseChoose = null;

        // 复制节点
        DevComponents.AdvTree.Node TrvCourseSelectNode;

        /// <summary>
        /// TrvCourweS_BeforeNodeDragStart sets this flag and TrvCourweS_BeforeNodeDrop reads it;
        /// only when it is true does a drop link a page to the target node.
        /// </summary>
        bool isDragFromDisk = false;

        /// <summary>
        /// Shared working copy of the manifest. The helpers getOrganizationItemNode,
        /// getOrganizationNode, getResourcesOfNode and getResourcesNode that take no document
        /// parameter search this field. Each editing path therefore first reloads it from
        /// Constant.sCurCourseImsmanifestPath, and saveDocimsmanifestNode writes it back over that
        /// file. Changes made to nodes found before a reload do not reach the file.
        /// </summary>
        XmlDocument docimsmanifest = new XmlDocument();

        #region 界面设计

        /// <summary>
        /// The check runs before InitializeComponent, and its outcome does not stop the form from
        /// being built.
        /// </summary>
        public OpenCoursePWin()
        {
            checkDog = new CheckDog();
            resultCheckDog = checkDog.DetectDog();
            InitializeComponent();
        }

        /// <summary>
        /// Load form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenCoursePWin_Load(object sender, System.EventArgs e)
        {
            // The cross-thread control check is switched off for the whole application here.
            Control.CheckForIllegalCrossThreadCalls = false;

            // An empty path means no course is open: both trees stay empty, and Save and Preview
            // keep the disabled state InitializeComponent gives them. The new-course and
            // open-course handlers repeat the same setup sequence.
            if (Constant.sCurCoursePath != "")
            {
                // This only queues InitTree. The manifest load below runs first and sets
                // Constant.sCurCourseName from the organization title, which InitTree then uses as
                // the disk tree's root text.
                this.TreeInitTp();

                TsslSCORMStatus.Text = Constant.sCurSCORMVer;
                TsslSCORMStatus.Tooltip = Constant.sCurSCORMVer;

                TsslEditPath.Text = Constant.sCurCoursePath;
                TsslEditPath.Tooltip = Constant.sCurCoursePath;

                this.loadImsmanifestXML();

                // The help provider is pointed at the compiled help file next to the executable
                // and switched on for the whole form.
                this.hpMainForm.HelpNamespace = System.Windows.Forms.Application.StartupPath + @"\帮助.chm";
                this.hpMainForm.SetShowHelp(this, true);
                // Save and preview are enabled only after a course is loaded, because both rely on
                // Constant.sCurCourseImsmanifestPath and Constant.sCurCoursePath.
                TsbtnSaveProject.Enabled = true;
                TsbtnPriview.Enabled = true;
            }
        }

        /// <summary>
        /// 磁盘树和课程包树
        /// </summary>
        private void TreeInitTp()
        {
            // The disk tree is filled on the UI thread once the current event is done, so the
            // manifest tree below is loaded first.
            this.BeginInvoke(new MethodInvoker(InitTree));
        }

        /// <summary>
        /// Rebuilds the disk tree from Constant.sCurCoursePath: a root node for the course folder,
        /// one level of children from BindNode, and deeper levels on demand as folders expand.
        /// </summary>
        private void InitTree()
        {
            this.TrvChooseTree.Nodes.Clear();

            // Image paths are relative to the executable's folder. A missing image makes
            // Image.FromFile throw and stops this method after the tree was cleared, so no root
            // node is added.
            string sStartPath = System.Windows.Forms.Application.StartupPath + "/";
            ImageList imageList = new ImageList();

            // Each image is copied into a new Bitmap and the loaded one disposed at once;
            // Image.FromFile keeps the file locked until the image is disposed. Its path goes
            // to the native image loader as it is, so it is joined with '/' (good on every system).
            Image img = Image.FromFile(sStartPath + "images/disk.png");
            imageList.Images.Add(new Bitmap(img));
            img.Dispose();
            img = Image.FromFile(sStartPath + "images/folder.png");
            imageList.Images.Add(new Bitmap(img));
            img.Dispose();
            img = Image.FromFile(sStartPath + "images/file.png");
            imageList.Images.Add(new Bitmap(img));
            img.Dispose();

            //树目录的节点载入
            this.TrvChooseTree.NodeDoubleClick += new TreeNodeMouseEventHandler(TrvChooseTree_NodeMouseClick);

            // Clicks and double clicks share one handler, which re-reads an already expanded
            // folder from disk.
            this.TrvChooseTree.NodeClick += new TreeNodeMouseEventHandler(TrvChooseTree_NodeMouseClick);

            this.TrvChooseTree.AfterNodeSelect += new AdvTreeNodeEventHandler(this.TrvChooseTree_AfterSelect);

            this.TrvChooseTree.BeforeExpand += new AdvTreeNodeCancelEventHandler(this.TrvChooseTree_BeforeExpand);

            // Image indices follow the order the images were added: 0 for the disk root, 1 for a
            // folder, 2 for a file, which is how BindNode assigns them.
            this.TrvChooseTree.ImageList = imageList;

            Node tn = new Node();
            tn.Text = Constant.sCurCourseName;
            this.TrvChooseTree.Nodes.Add(tn);
            tn.ImageIndex = 0;
            // Every node's Tag is a full disk path. The click, expand and selection handlers turn
            // it back into a DirectoryInfo or a manifest link.
            tn.Tag = Constant.sCurCoursePath;

            BindNode(tn, new DirectoryInfo(Constant.sCurCoursePath));
        }

        /// <summary>
        /// Replaces the children of tn with one level of the entries of di: folders get image 1 and
        /// files image 2, each with its full path as Tag. A folder holding anything gets a single
        /// "Loading..." child so it can be expanded; BeforeExpand then calls this method again, and
        /// its Nodes.Clear drops the placeholder. Any exception, such as a folder that cannot be
        /// read, is swallowed, and nodes added before it stay.
        /// </summary>
        private void BindNode(Node tn, DirectoryInfo di)
        {
            try
            {
                tn.Nodes.Clear();

                FileSystemInfo[] fsInfoArr = di.GetFileSystemInfos();

                Node tnChild;

                foreach (FileSystemInfo fsInfo in fsInfoArr)
                {
                    if (fsInfo is DirectoryInfo)
                    {
                        DirectoryInfo subDir = fsInfo as DirectoryInfo;

                        tnChild = new Node();
                        tnChild.Text = subDir.Name;
                        tn.Nodes.Add(tnChild);
                        tnChild.ImageIndex = 1;
                        tnChild.Tag = subDir.FullName;
                        // MoveNext on the entry enumerator is true when the subfolder has at least
                        // one file or folder, so empty folders get no placeholder child.
                        if ((fsInfo as DirectoryInfo).GetFileSystemInfos().GetEnumerator().MoveNext())
                        {
                            tnChild.Nodes.Add(new Node("Loading..."));
                        }
                    }
                    if (fsInfo is FileInfo)
                    {
                        FileInfo subFiles = fsInfo as FileInfo;

                        tnChild = new Node();
                        tnChild.Text = subFiles.Name;
                        tn.Nodes.Add(tnChild);
                        tnChild.ImageIndex = 2;
                        tnChild.Tag = subFiles.FullName;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 节点选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrvChooseTree_NodeMouseClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            // Only an expanded node is refreshed, so a click picks up files added on disk since
            // the node was opened; BeforeExpand fills a collapsed node later.
            if (e.Node.Expanded)
            {
                BindNode(e.Node, new DirectoryInfo(e.Node.Tag.ToString()));
            }
        }

        /// <summary>
        /// 要展开父节点前的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrvChooseTree_BeforeExpand(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            // Runs on every expand, so the children always reflect the disk at that moment, and
            // any earlier children, the placeholder included, are discarded.
            BindNode(e.Node, new DirectoryInfo(e.Node.Tag.ToString()));
        }

        /// <summary>
        /// 图素材库选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrvChooseTree_AfterSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            // Decides whether the selected disk entry may be dragged to the course tree and shows
            // its manifest link in LblSuCaiPath. TrvChooseTree_Click applies the same rules to the
            // selected node.
            DevComponents.AdvTree.Node tnNode;

            tnNode = e.Node;

            if (tnNode != null)
            {
                libBase bases = new libBase();

                string strTag = string.Empty;

                if (tnNode.Tag != null)
                {
                    strTag = tnNode.Tag.ToString();

                    // For example, the Tag "D:\c\SCOs\L1\index.html" yields the href
                    // "SCOs/L1/index.html" and the extension ".html".
                    string href = this.convertSCORMHref(strTag.ToString());

                    string sDisExt = System.IO.Path.GetExtension(href);

                    // Both isFind checks must pass, one on the extension with "." and one on the
                    // link with "SCOs/". Otherwise dragging is disabled and the label is cleared.
                    if (bases.isFind(sDisExt, ".") && bases.isFind(href, "SCOs/"))
                    {
                        List<string> sl = new List<string>();
                        sl.Add(".html");
                        sl.Add(".htm");
                        sl.Add(".shtml");

                        List<string> allowedExt = sl;

                        string[] strPath = href.Split('/');

                        // A page can be dragged only with one of the listed extensions, compared
                        // lower-cased, and with exactly three link parts. "SCOs/L1/index.html"
                        // splits into 3 and is accepted, while "SCOs/index.html" (2) and
                        // "SCOs/L1/sub/page.html" (4) are rejected. getScormtypeTypeString also
                        // relies on this shape when it reads part 1.
                        if (allowedExt.Contains(sDisExt.ToLower()) && strPath.Length == 3)
                        {
                            this.TrvChooseTree.DragDropEnabled = true;

                            this.LblSuCaiPath.Text = href;
                        }
                        else
                        {
                            this.TrvChooseTree.DragDropEnabled = false;

                            // The label is cleared to an empty string here, not reset to "无",
                            // which is the text createTreeNode compares against and
                            // BtnSubmit_Click restores.
                            this.LblSuCaiPath.Text = "";
                        }
                        // The node is recorded whenever the link passes the two isFind checks,
                        // even if the extension or depth was rejected just above.
                        g_curSuCaiChoose = tnNode;
                    }
                    else
                    {
                        this.TrvChooseTree.DragDropEnabled = false;

                        this.LblSuCaiPath.Text = "";
                    }
                }
                else
                {
                    this.TrvChooseTree.DragDropEnabled = false;

                    this.LblSuCaiPath.Text = "";
                }
            }
        }

        /// <summary>
        /// 将磁盘路径转换为以SCOs开头的相对链接
        /// </summary>
        /// <param name="sOldHref"></param>
        private string convertSCORMHref(string sOldHref)
        {
            // Turns a disk path into a manifest link that starts at the first folder named scos in
            // any case, using forward slashes. For example "D:\\course\\SCOs\\L1\\index.html"
            // becomes "SCOs/L1/index.html" (a disk path may use '/' too, as on Linux). When no
            // part is named scos, the input is returned unchanged.
            string newHref = sOldHref;
            // sHref2 collects the parts from the scos part onward, each followed by '/'. For
            // "C:\x\SCOs\L1\a.htm" it becomes "SCOs/L1/a.htm/" before trimming.
            string sHref2 = string.Empty;

            string[] arrHref = sOldHref.Split('\\', '/');
            bool isScos = false;
            for (int i = 0; i < arrHref.Length; i++)
            {
                if (arrHref[i].ToLower() == "scos")
                {
                    isScos = true;
                }
                // Once set, isScos stays true, so every later part is kept, including a second
                // folder named scos.
                if (isScos)
                {
                    sHref2 += arrHref[i] + "/";
                }
            }
            if (sHref2 != string.Empty)
            {
                // Trimming drops the '/' added after the last part.
                newHref = sHref2.TrimEnd('/');
            }
            return newHref;
        }

        /// <summary>
        /// 根据课程imsmanifest路径加载课程目录树
        /// </summary>
        private void loadImsmanifestXML()
        {
            // Reads the manifest from disk into a local document, not into docimsmanifest, so the
            // course tree always mirrors the saved file. This is why the delete, submit and drop
            // handlers save before calling it.
            string sXmlPath = Constant.sCurCourseImsmanifestPath;
            libBase bases = new libBase();
            XmlDocument xdMainDoc = bases.parseXML(sXmlPath);

            //加载命名空间
            CoursePackage bll_stManageDoJ_Pr = new CoursePackage();
            // The XPath queries here use the prefix "ns:", which must be defined by the manager
            // this call returns.
            XmlNamespaceManager nsMgr = bll_stManageDoJ_Pr.parseImsmanifestXMLNamespace(xdMainDoc);

            XmlNode xmlNodes = getOrganizationNode(xdMainDoc, nsMgr);
            // Only the first organization is read; a missing title leaves the course name empty.
            XmlNode xndTitle = xdMainDoc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title", nsMgr);
            string Title = "";
            if (xndTitle != null)
            {
                Title = xndTitle.InnerText;
            }
            // Overwrites the course name chosen when the course was opened or created, so the disk
            // tree root and the title written by saveProjectImsmanifest both follow the manifest.
            Constant.sCurCourseName = Title;

            this.TrvCourweS.Nodes.Clear();

            // The organization element itself is passed in, so its title becomes the single
            // level-0 root node and its items become the levels below.
            LoadCourseSXml(TrvCourweS.Nodes, xmlNodes, nsMgr);

            this.TrvCourweS.ExpandAll();
        }

        /// <summary>
        /// 建立目录文件树,并取得相关属性
        /// </summary>
        /// <param name="treeNodes">课程的根节点</param>
        /// <param name="xmlNodes">文件资源根节点</param>
        /// <param name="nsMgr">要解析的XML之前已经加载</param>
        private void LoadCourseSXml(DevComponents.AdvTree.NodeCollection treeNodes, XmlNode xmlNodes, XmlNamespaceManager nsMgr)
        {
            // Adds one tree node for xmlNodes when it has a title child. It then recurses into
            // each direct item child with the new node's collection as target, so the tree depth
            // matches the item nesting.
            string sText = string.Empty;
            string sTag = string.Empty;
            string sIdentifierref = string.Empty;
            string sIsvisible = string.Empty;
            string sIdentifier = string.Empty;
            libBase bases = new libBase();
            //取title节点
            XmlNode xndTitle = xmlNodes.SelectSingleNode("./ns:title", nsMgr);

            XmlNode xndParentItems = null;

            //取item,check节点数量
            XmlNodeList xndItems = xmlNodes.SelectNodes("./ns:item", nsMgr);

            DevComponents.AdvTree.Node tnNode = new DevComponents.AdvTree.Node();

            XmlAttribute xndItemAttributes = null;

            //检查title节点是否为空，空则退出，不为空则处理并生成树
            if (xndTitle != null)
            {
                sText = xndTitle.InnerText;
                // The title's parent is xmlNodes itself, so the attributes come from the
                // organization or item being converted.
                xndParentItems = xndTitle.ParentNode;
                xndItemAttributes = xndParentItems.Attributes["identifier"];

                if (xndItemAttributes != null)
                {
                    sIdentifier = xndItemAttributes.Value;
                }

                xndItemAttributes = xndParentItems.Attributes["identifierref"];

                if (xndItemAttributes != null)
                {
                    sIdentifierref = xndItemAttributes.Value;
                }

                xndItemAttributes = xndParentItems.Attributes["isvisible"];

                if (xndItemAttributes != null)
                {
                    sIsvisible = xndItemAttributes.Value;
                }

                // Builds the Tag that every other handler splits on ','. A missing attribute
                // leaves its field empty: a chapter item with isvisible="true" gives
                // "<identifier>,,true", and an organization without those attributes gives
                // "<identifier>,,". All three fields always exist, which is why the handlers can
                // index [0] to [2]; identifiers must not contain commas.
                sTag = sIdentifier + "," + sIdentifierref + "," + sIsvisible;

                tnNode.Text = sText;
                tnNode.Tag = sTag;
                tnNode.Expanded = true;
                treeNodes.Add(tnNode);
            }

            //检查xndItems节点是否存在，存在则递归传入TV.Nodes进入下一次树的载入
            if (xndItems != null && xndItems.Count > 0)
            {
                foreach (XmlNode xnd in xndItems)
                {
                    //递归加载SO/Asset树
                    LoadCourseSXml(tnNode.Nodes, xnd, nsMgr);
                }
            }
        }

        /// <summary>
        /// 为scormtype属性补上adlcp前缀并保存
        /// </summary>
        /// <param name="xmlNodes"></param>
        /// <param name="nsMgr"></param>
        private void clearXmlnsAttribuit(System.Xml.XmlNode xmlNodes, XmlNamespaceManager nsMgr)
        {
            // Works on text: every " scormtype" preceded by a space in the serialized children of
            // xmlNodes gets the adlcp prefix for the current version. An attribute already written
            // as " adlcp:scormtype" has a colon before the name, not a space, so running this
            // again does not prefix it twice.
            string sInnerXml = xmlNodes.InnerXml;

            string sNewXml = sInnerXml.Replace(" scormtype", " adlcp:" + getAdlcpScormType());

            // Assigning InnerXml replaces all children of xmlNodes with freshly parsed nodes, so
            // references to those children taken earlier no longer point into the document.
            xmlNodes.InnerXml = sNewXml;

            // The whole of docimsmanifest is saved, so xmlNodes must belong to that document for
            // the change to reach the file.
            saveDocimsmanifestNode();
        }

        /// <summary>
        /// 根据课件的版本信息获取adlcp中的scormType[scormtype/scormType];
        /// </summary>
        /// <returns></returns>
        private string getAdlcpScormType()
        {
            // Returns the attribute's local name by Constant.iCurSCORMVer: "scormtype" for 0,
            // "scormType" for 1, and an empty string for any other value. With the empty string,
            // the "adlcp:" lookups in the select, submit and drop handlers find no attribute.
            string adlcpScormTypeStr = string.Empty;

            if (Constant.iCurSCORMVer == 0)
            {
                adlcpScormTypeStr = "scormtype";
            }
            else if (Constant.iCurSCORMVer == 1)
            {
                adlcpScormTypeStr = "scormType";
            }
            return adlcpScormTypeStr;
        }

        /// <summary>
        /// Finds the resource element with the given identifier in a fresh read of the manifest
        /// file and leaves docimsmanifest untouched. Returns null for an empty identifier or when
        /// no resource matches; callers read its href and adlcp attributes.
        /// </summary>
        private System.Xml.XmlNode getScormNodeType(string sIdentifierID)
        {
            System.Xml.XmlNode xmlNdOfScormType = null;

            string sXmlPath = Constant.sCurCourseImsmanifestPath;
            libBase bases = new libBase();
            XmlDocument xdMainDoc = bases.parseXML(sXmlPath);

            //加载命名空间
            CoursePackage bll_stManageDoJ_Pr = new CoursePackage();
            XmlNamespaceManager nsMgr = bll_stManageDoJ_Pr.parseImsmanifestXMLNamespace(xdMainDoc);

            if (sIdentifierID.Length > 0)
            {
                XmlNode xndChoosed = getResourcesOfNode(xdMainDoc, sIdentifierID, nsMgr);

                if (xndChoosed != null)
                {
                    xmlNdOfScormType = xndChoosed;
                }
            }
            return xmlNdOfScormType;
        }

        #endregion

        #region 选择树的操作
        /// <summary>
        /// A sibling needs a parent, so both the root node and the case of no selection are refused
        /// here.
        /// </summary>
        private void BtnAddNode_Click(object sender, System.EventArgs e)
        {
            if (this.TrvCourweS.SelectedNode != null && this.TrvCourweS.SelectedNode.Parent != null)
            {
                createTreeNode(true);
                
                // Clears the link boxes that createTreeNode filled before returning.
                this.TxtHref.Text = "";
                this.TxtReference.Text = "";
            }
            else
            {
                MessageBox.Show("不允许新建根节点。");
            }
        }

        /// <summary>
        /// There is no selection check here; createTreeNode shows its own message when nothing is
        /// selected.
        /// </summary>
        private void BtnAddSubNode_Click(object sender, System.EventArgs e)
        {
            createTreeNode(false);

            this.TxtHref.Text = "";
            this.TxtReference.Text = "";
        }

        /// <summary>
        /// Adds a node titled "新节点" with new identifiers, either beside the selected course node
        /// (bIsSameLevel) or under it, and writes a matching item into the manifest. For a
        /// non-chapter node it also injects the SCORM scripts into the page and adds a resource
        /// with its file list. It also removes the resource of a parent that gains such a child.
        /// The manifest is reloaded before the XML change and saved after it.
        /// </summary>
        private void createTreeNode(bool bIsSameLevel)
        {
            string IdentifierID, IdentifierrefID, isVisible;
            libBase bases = new libBase();
            // sSuCaiPath is compared against "无", the label's initial text, both here and after
            // the XML is saved.
            string sSuCaiPath = this.LblSuCaiPath.Text.Trim();

            if (sSuCaiPath != "无")
            {
                this.TxtHref.Text = this.LblSuCaiPath.Text.Trim();
                this.TxtHref.Text = "";
            }

            string href = TxtHref.Text.Trim();
            href = "";

            // An empty href marks a chapter: no identifierref in the Tag or item, no resource and
            // no page changes.
            bool bIsChapterType = (href == string.Empty) ? true : false;
            // csHref is the page's disk path. "SCOs/L1/index.html" under the course "C:\c" gives
            // "C:\c\SCOs\L1\index.html".
            string csHref = Constant.sCurCoursePath + "\\" + href.Replace("/", "\\");
            string sScormtypeType = string.Empty;
            if (bIsChapterType == false)
            {
                string sHref = Constant.sCurCoursePath + "\\" + href.Replace("/", "\\");

                string scosPath = sHref;
                string sExtName = System.IO.Path.GetExtension(scosPath);
                string dirName = System.IO.Path.GetDirectoryName(scosPath);
                // Only pages ending in exactly lower-case ".html" or ".htm" are edited.
                if (sExtName == ".html" || sExtName == ".htm")
                {
                    int scoVer = Constant.iCurSCORMVer;
                    string topJs = "";
                    string midJs = "";

                    string topHref = "";
                    string midHref = "";
                    string sDirectory = "";

                    // SCORM 1.2 pages get two script files; the 2004 branch below does the same
                    // with one.
                    if (scoVer == (int)Constant.enumSCORMVer.scorm12)
                    {
                        topJs = System.Windows.Forms.Application.StartupPath + "\\templates\\scorm\\1.2js\\APIWrapper.js";
                        midJs = System.Windows.Forms.Application.StartupPath + "\\templates\\scorm\\1.2js\\SCOFunctions.js";
                        //创建目录
                        string[] dir = Directory.GetDirectories(Path.GetFullPath(dirName).ToString());
                        bool isFind = false;
                        // The first subfolder of the page's folder whose name contains "script",
                        // in any case, is reused; otherwise a "scripts" folder is created. Its
                        // name, not its path, goes into the script src, so the tags are relative
                        // to the page.
                        for (int int_d = 0; int_d < dir.Length; int_d++)
                        {
                            sDirectory = dir[int_d];
                            sDirectory = Path.GetFileName(sDirectory);
                            if (sDirectory.ToLower().Contains("script"))
                            {
                                isFind = true;
                                break;
                            }
                        }

                        if (isFind == true)
                        {
                            topHref = dirName + "\\" + sDirectory + "\\APIWrapper.js";
                            midHref = dirName + "\\" + sDirectory + "\\SCOFunctions.js";
                        }
                        else
                        {
                            Directory.CreateDirectory(dirName + "\\scripts");
                            sDirectory = "scripts";
                            topHref = dirName + "\\scripts\\APIWrapper.js";
                            midHref = dirName + "\\scripts\\SCOFunctions.js";
                        }

                        //拷贝SCORM js文件到具体目录 
                        //如果文件存在就覆盖

                        bool topBool = bases.copyFile(topJs, topHref);
                        // The page is edited only when both copies report success.
                        if (topBool)
                        {
                            bool midBool = bases.copyFile(midJs, midHref);
                            if (midBool)
                            {
                                // Two read streams are opened: fs1 goes to EncodingType.GetType to
                                // find the encoding, and fs is read with that encoding, so the
                                // reader starts at the beginning whatever the detection consumes.
                                FileStream fs = new FileStream(csHref, FileMode.Open, FileAccess.Read);
                                FileStream fs1 = new FileStream(csHref, FileMode.Open, FileAccess.Read);
                                string encoding = EncodingType.GetType(fs1).WebName;
                                StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding(encoding));
                                string strReadStr = sr.ReadToEnd();

                                string strHeadBegin = @"<head>";
                                string strHeadEnd = @"</head>";
                                // The lookbehind and lookahead match the text between a literal
                                // "<head>" and the next "</head>", leaving both tags in place. A
                                // head tag with attributes or in upper case does not match; Value
                                // is then empty and the Replace below changes nothing.
                                string strHeadReg = @"(?<=(" + strHeadBegin + @"))[.\s\S]*?(?=(" +
                                             strHeadEnd + @"))";
                                Regex regHead = new Regex(strHeadReg, RegexOptions.Multiline |
                                                                      RegexOptions.Singleline);
                                string strHeadVal = regHead.Match(strReadStr).Value;
                                // This check keeps the insertion from repeating: a page whose head
                                // already mentions scofunctions in any case is left as it is.
                                if (!strHeadVal.ToLower().Contains("scofunctions"))
                                {
                                    string strNewHeadVal = @"
<script src=""" + sDirectory + @"/SCOFunctions.js"" type=""text/javascript""></script>

<script src=""" + sDirectory + @"/APIWrapper.js"" type=""text/javascript""></script>
";
                                    string strNewVal = strHeadVal + strNewHeadVal;

                                    // The replacement is the old head content plus the tags, so
                                    // they land just before "</head>".
                                    strReadStr = Regex.Replace(strReadStr, @"(?<=(" + strHeadBegin + @"))[.\s\S]*?(?=(" + strHeadEnd + @"))", strNewVal);
                                }

                                string strBodyBegin = @"<body>";
                                string strBodyEnd = @"</body>";
                                string strBodyReg = @"(?<=(" + strBodyBegin + @"))[.\s\S]*?(?=(" +
                                             strBodyEnd + @"))";
                                Regex regBody = new Regex(strBodyReg, RegexOptions.Multiline |
                                                                      RegexOptions.Singleline);
                                string strBodyVal = regBody.Match(strReadStr).Value;
                                // The body gets its page hooks unless it already contains
                                // "window.onunload" in any case. The same tag-matching limits
                                // apply as for the head.
                                if (!strBodyVal.ToLower().Contains("window.onunload"))
                                {
                                    // Hooks the page's load, unload and before-unload events to
                                    // loadPage and unloadPage.
                                    string strNewBodyVal = @"
<script type=""text/javascript"" language=""javascript"">
       window.onunload = function()
       {
          unloadPage();
       }
       window.onload = function()
       {
           loadPage();
       }
           window.onbeforeunload = function()
       {
           unloadPage();
       }
  </script>
";
                                    string strNewBodyVal1 = strBodyVal + strNewBodyVal;

                                    strReadStr = Regex.Replace(strReadStr, @"(?<=(" + strBodyBegin + @"))[.\s\S]*?(?=(" + strBodyEnd + @"))", strNewBodyVal1);
                                }

                                // The reader is closed before FileMode.Create truncates the same
                                // file, and the text is written back in the detected encoding.
                                sr.Close();
                                fs.Close();

                                FileStream fs2 = new FileStream(csHref, FileMode.Create, FileAccess.Write);
                                StreamWriter swFile = new StreamWriter(fs2, System.Text.Encoding.GetEncoding(encoding));
                                swFile.Write(strReadStr);
                                swFile.Flush();
                                swFile.Close();
                                swFile.Dispose();
                                fs2.Dispose();
                            }
                        }
                    }
                    else if (scoVer == (int)Constant.enumSCORMVer.scorm2004)
                    {
                        // SCORM 2004 pages get one script. The folder search, head and body edits
                        // and write-back follow the 1.2 branch.
                        topJs = System.Windows.Forms.Application.StartupPath + "\\templates\\scorm\\2004js\\SCORMAPI.js";
                        //创建目录
                        string[] dir = Directory.GetDirectories(Path.GetFullPath(dirName).ToString());
                        bool isFind = false;
                        for (int int_d = 0; int_d < dir.Length; int_d++)
                        {
                            sDirectory = dir[int_d];
                            sDirectory = Path.GetFileName(sDirectory);
                            if (sDirectory.ToLower().Contains("script"))
                            {
                                isFind = true;
                                break;
                            }
                        }

                        if (isFind == true)
                        {
                            topHref = dirName + "\\" + sDirectory + "\\SCORMAPI.js";
                        }
                        else
                        {
                            Directory.CreateDirectory(dirName + "\\scripts");
                            sDirectory = "scripts";
                            topHref = dirName + "\\scripts\\SCORMAPI.js";
                        }

                        //拷贝SCORM js文件到具体目录 
                        //如果文件存在就覆盖

                        bool topBool = bases.copyFile(topJs, topHref);
                        if (topBool)
                        {
                            FileStream fs = new FileStream(csHref, FileMode.Open, FileAccess.Read);
                            FileStream fs1 = new FileStream(csHref, FileMode.Open, FileAccess.Read);
                            string encoding = EncodingType.GetType(fs1).WebName;
                            StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding(encoding));
                            string strReadStr = sr.ReadToEnd();

                            //<head>
                            //中间的内容
                            //</head>

                            string strHeadBegin = @"<head>";
                            string strHeadEnd = @"</head>";
                            string strHeadReg = @"(?<=(" + strHeadBegin + @"))[.\s\S]*?(?=(" +
                                         strHeadEnd + @"))";
                            Regex regHead = new Regex(strHeadReg, RegexOptions.Multiline |
                                                                  RegexOptions.Singleline);
                            string strHeadVal = regHead.Match(strReadStr).Value;
                            // The head check for scormapi ignores case; the body check below for
                            // "SCOFinish" is case-sensitive.
                            if (!strHeadVal.ToLower().Contains("scormapi"))
                            {
                                string strNewHeadVal = @"
<script src="""+ sDirectory +@"/SCORMAPI.js"" type=""text/javascript""></script>
";
                                string strNewVal = strHeadVal + strNewHeadVal;

                                strReadStr = Regex.Replace(strReadStr, @"(?<=(" + strHeadBegin + @"))[.\s\S]*?(?=(" + strHeadEnd + @"))", strNewVal);
                            }

                            //<body>
                            //中间的内容
                            //</body>

                            string strBodyBegin = @"<body>";
                            string strBodyEnd = @"</body>";
                            string strBodyReg = @"(?<=(" + strBodyBegin + @"))[.\s\S]*?(?=(" +
                                         strBodyEnd + @"))";
                            Regex regBody = new Regex(strBodyReg, RegexOptions.Multiline |
                                                                  RegexOptions.Singleline);
                            string strBodyVal = regBody.Match(strReadStr).Value;
                            if (!strBodyVal.Contains("SCOFinish"))
                            {
                                // Besides the load and unload hooks, this block starts a timer
                                // that calls waitForAPI every g_intPollSecs seconds.
                                string strNewBodyVal = @"
<script type=""text/javascript"" language=""javascript"">
       window.onunload = function()
       {
          SCOFinish();
       }
       window.onload = function()
       {
           SCOInitialize();
       }
       window.onbeforeunload = function()
       {
           SCOFinish();
       }
       //开始检查并启动SCO
       g_varInterval = setInterval('waitForAPI()', (g_intPollSecs * 1000));
  </script>
";
                                string strNewBodyVal1 = strBodyVal + strNewBodyVal;

                                strReadStr = Regex.Replace(strReadStr, @"(?<=(" + strBodyBegin + @"))[.\s\S]*?(?=(" + strBodyEnd + @"))", strNewBodyVal1);
                            }

                            sr.Close();
                            fs.Close();

                            FileStream fs2 = new FileStream(csHref, FileMode.Create, FileAccess.Write);
                            StreamWriter swFile = new StreamWriter(fs2, System.Text.Encoding.GetEncoding(encoding));
                            swFile.Write(strReadStr);
                            swFile.Flush();
                            swFile.Close();
                            swFile.Dispose();
                            fs2.Dispose();
                        }

                    }
                }

                // The scormtype value comes from the second link part, for example "L1" in
                // "SCOs/L1/index.html".
                sScormtypeType = getScormtypeTypeString(href);
            }

            // A chapter skips the file check. A non-chapter node whose page is missing stops here
            // with a message, and nothing is added.
            if (href != string.Empty && !File.Exists(csHref))
            {
                MessageBox.Show("选择的SCO/Asset(.html)起始页文件不存在，请重新选择。");
            }
            else
            {
                // subNode, set by TrvCourweS_AfterSelect, decides which manifest item receives the
                // new element, while SelectedNode decides where the tree node goes.
                DevComponents.AdvTree.Node subNode = g_curCourseChoose;

                string strText = "新节点";
                DevComponents.AdvTree.Node newNode = new DevComponents.AdvTree.Node(strText);
                // The item and resource get two new identifiers, made from different prefixes,
                // even for a chapter; a chapter's Tag and manifest item carry no identifierref.
                IdentifierID = bases.generateSCORMIdentifierID((int)Constant.SCORMIdentifyPrefixE.itemIdentify);
                IdentifierrefID = bases.generateSCORMIdentifierID((int)Constant.SCORMIdentifyPrefixE.resIdentify);
                isVisible = "true";

                string sTag = IdentifierID + "," + (bIsChapterType ? "" : IdentifierrefID) + "," + isVisible;

                newNode.Tag = sTag;
                if (this.TrvCourweS.SelectedNode != null)
                {
                    if (bIsSameLevel)
                    {
                        // Sibling insertion appends at the end of the parent's children, which
                        // matches ParentNode.AppendChild on the XML side below.
                        this.TrvCourweS.SelectedNode.Parent.Nodes.Add(newNode);
                    }
                    else
                    {
                        this.TrvCourweS.SelectedNode.Nodes.Add(newNode);
                    }
                    this.TrvCourweS.Focus();
                    // The new node becomes the selection, so later edits from the panel target it.
                    this.TrvCourweS.SelectedNode = newNode;

                    // smxmlns[0] is the namespace of every element created here, so the new item,
                    // title and resource carry the namespace chosen for the course's version.
                    string[] smxmlns = this.getArrNameSpace();
                    //操作imsmanifest数据
                    string sImsxmlPath = Constant.sCurCourseImsmanifestPath;

                    // Reloading discards the in-memory document, so the XML change starts from the
                    // saved file.
                    this.docimsmanifest = bases.parseXML(sImsxmlPath);
                    CoursePackage coursePackageBll = new CoursePackage();
                    XmlNamespaceManager nsMgr = coursePackageBll.parseImsmanifestXMLNamespace(this.docimsmanifest);
                    // Defaults to the organization element, which stays the parent when the root
                    // (Level 0) is selected.
                    XmlNode xndItemElement = this.getOrganizationNode(nsMgr);

                    XmlElement xndItem;
                    XmlElement xndTitle;
                    // When a non-chapter node is added under an item, that item becomes a
                    // container, and its identifierref and resource are removed.
                    if (subNode != null && !bIsSameLevel && !bIsChapterType)
                    {
                        string sOldTag = subNode.Tag.ToString();

                        string[] sOTag = sOldTag.Split(',');

                        //非根节点时移除其原有的resource关联
                        if (subNode.Level>0)
                        {
                            xndItemElement = getOrganizationItemNode(sOTag[0]/*Identifier*/, nsMgr);

                            // If the item has no identifierref, reading it throws, and the catch
                            // leaves the item and the resources unchanged.
                            try
                            {
                                string sOld_Ref = xndItemElement.Attributes["identifierref"].Value;

                                xndItemElement.Attributes.RemoveNamedItem("identifierref");

                                XmlNode xndOfRes = getResourcesOfNode(sOld_Ref, nsMgr);

                                XmlNode xndOfResources = getResourcesNode(nsMgr);
                                xndOfResources.RemoveChild(xndOfRes);
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // The sibling and chapter cases only look up the selected item. A sibling
                        // then goes under that item's XML parent.
                        string sOldTag = subNode.Tag.ToString();

                        string[] sOTag = sOldTag.Split(',');
                        if (subNode.Level > 0)
                        {
                            xndItemElement = getOrganizationItemNode(sOTag[0]/*Identifier*/, nsMgr);
                        }
                    }
                    xndItem = this.docimsmanifest.CreateElement("item", smxmlns[0]);

                    xndItem.SetAttribute("identifier", IdentifierID);

                    if (!bIsChapterType)
                    {
                        xndItem.SetAttribute("identifierref", IdentifierrefID);
                    }
                    xndItem.SetAttribute("isvisible", isVisible);

                    xndTitle = docimsmanifest.CreateElement("title", smxmlns[0]);
                    xndTitle.InnerText = strText;
                    xndItem.AppendChild(xndTitle);
                    if (bIsSameLevel)
                        xndItemElement.ParentNode.AppendChild(xndItem);
                    else
                        xndItemElement.AppendChild(xndItem);

                    // Add the new child element to the resources node.
                    if (!bIsChapterType)
                    {
                        xndItemElement = this.getResourcesNode(nsMgr);
                        xndItem = this.docimsmanifest.CreateElement("resource", smxmlns[0]);

                        xndItem.SetAttribute("identifier", IdentifierrefID);
                        // type comes from Constant.sScoType, and scormtype comes from the link's
                        // folder name through getScormtypeTypeString.
                        xndItem.SetAttribute("type", Constant.sScoType);
                        xndItem.SetAttribute("href", href);
                        xndItem.SetAttribute("adlcp:scormtype", sScormtypeType);

                        //根据href获取file
                        xndItem = createResourceFileNode(href, xndItem);
                        xndItemElement.AppendChild(xndItem);
                    }
                    // Saved before clearXmlnsAttribuit, which rewrites the children of
                    // xndItemElement as text and saves again. For a non-chapter node,
                    // xndItemElement is by now the resources element; otherwise it is the item or
                    // organization that received the new item.
                    saveDocimsmanifestNode();

                    this.clearXmlnsAttribuit(xndItemElement, nsMgr);

                    // The link box shows the chosen page again; both Add handlers clear it right
                    // after this method returns.
                    if (sSuCaiPath != "无")
                    {
                        this.TxtHref.Text = this.LblSuCaiPath.Text.Trim();
                    }
                    // Focus moves to the name box so the title "新节点" can be typed over and
                    // confirmed with BtnSubmit.
                    this.TxtNodeName.Focus();
                    this.TxtNodeName.SelectAll();
                }
                else
                {
                    MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
                }
            }
        }

        /// <summary>
        /// 创建ResourceFile节点
        /// </summary>
        /// <param name="sHref"></param>
        /// <param name="nodeItem"></param>
        /// <returns></returns>
        private XmlElement createResourceFileNode(string sHref, XmlElement nodeItem)
        {
            // Adds one file child to nodeItem for each entry getHTMLReferFiles returns for the
            // page, each made relative to the course folder. A page in "C:\c\SCOs\L1" with an
            // entry "img\a.png" gives "SCOs/L1/img/a.png". Elements are created from
            // docimsmanifest, so nodeItem must belong to it. Here the course prefix is removed in
            // backslash form, unlike updateResourceFileNode, which converts to '/' first.
            XmlElement xndItem;
            string[] smxmlns = this.getArrNameSpace();

            string strFileHrefs = Constant.sCurCoursePath + "\\" + sHref;
            libBase bases = new libBase();
            string[] arrAllHref = bases.getHTMLReferFiles(strFileHrefs);

            string strHtmlHref = System.IO.Path.GetDirectoryName(strFileHrefs);

            string tmpStrHtmlHref = strHtmlHref.Replace(Constant.sCurCoursePath + "\\", "");

            string sNewFileHref;

            //对html下的所有资源进行循环
            for (int i = 0; i < arrAllHref.Length; i++)
            {
                xndItem = docimsmanifest.CreateElement("file", smxmlns[0]);

                sNewFileHref = tmpStrHtmlHref.Replace("\\", "/") + "/" + arrAllHref[i].Replace("\\", "/");

                xndItem.SetAttribute("href", sNewFileHref);
                // An xmlns attribute on the resource is removed on every pass; when there are no
                // referenced files, it stays.
                nodeItem.RemoveAttribute("xmlns");
                nodeItem.AppendChild(xndItem);
            }
            return nodeItem;
        }

        /// <summary>
        /// 修改ResourceFile节点
        /// </summary>
        /// <param name="sHref"></param>
        /// <param name="nodeItem"></param>
        /// <returns></returns>
        private XmlNode updateResourceFileNode(string sHref, XmlNode nodeItem)
        {
            // Builds the same file list as createResourceFileNode, but turns both the folder and
            // the course path to '/' before removing the prefix, so the match holds when the path
            // mixes separators. It leaves nodeItem's attributes alone; the caller removes the old
            // children first.
            libBase bases = new libBase();
            XmlElement xndItem;
            string[] smxmlns = this.getArrNameSpace();

            string strFileHrefs = Constant.sCurCoursePath + "\\" + sHref;
            string[] arrAllHref = bases.getHTMLReferFiles(strFileHrefs);

            string strHtmlHref = System.IO.Path.GetDirectoryName(strFileHrefs);

            string tmpStrHtmlHref = strHtmlHref.Replace("\\", "/").Replace(Constant.sCurCoursePath.Replace("\\", "/") + "/", "");

            string sNewFileHref;

            for (int i = 0; i < arrAllHref.Length; i++)
            {
                xndItem = docimsmanifest.CreateElement("file", smxmlns[0]);

                sNewFileHref = tmpStrHtmlHref.Replace("\\", "/") + "/" + arrAllHref[i].Replace("\\", "/");

                xndItem.SetAttribute("href", sNewFileHref);
                nodeItem.AppendChild(xndItem);
            }
            return nodeItem;
        }

        /// <summary>
        /// 返回版本对应的命名空间
        /// </summary>
        /// <returns></returns>
        private string[] getArrNameSpace()
        {
            // Returns Constant.Xmlns2004 only for SCORM 2004 and Constant.Xmlns12 otherwise.
            // Callers use element [0] as the namespace of new elements.
            string[] smxmlns = Constant.Xmlns12;
            if (Constant.iCurSCORMVer == (int)Constant.enumSCORMVer.scorm12)
            {
                smxmlns = Constant.Xmlns12;
            }
            else if (Constant.iCurSCORMVer == (int)Constant.enumSCORMVer.scorm2004)
            {
                smxmlns = Constant.Xmlns2004;
            }

            return smxmlns;
        }

        /// <summary>
        /// Removes the selected item and its resources from the manifest, then rebuilds the course
        /// tree from the saved file. The root (Level 0) is refused.
        /// </summary>
        private void BtnDelNode_Click(object sender, System.EventArgs e)
        {
            if (this.TrvCourweS.SelectedNode != null)
            {
                if (this.TrvCourweS.SelectedNode.Level != 0)
                {
                    string strTag = this.TrvCourweS.SelectedNode.Tag.ToString();

                    string[] sTags = strTag.Split(',');

                    string sIdentifier = sTags[0];

                    //加载Xml文件
                    CoursePackage cp = new CoursePackage();

                    // With XmlResolver set to null, Load does not fetch external DTDs or entities
                    // the manifest may reference.
                    docimsmanifest.XmlResolver = null;
                    docimsmanifest.Load(Constant.sCurCourseImsmanifestPath);

                    //加载命名空间
                    XmlNamespaceManager nsMgr = cp.parseImsmanifestXMLNamespace(docimsmanifest);

                    //移除资源
                    this.delOrganizationItemNode(sIdentifier/*Identifier*/, nsMgr);

                    //移除节点
                    this.TrvCourweS.SelectedNode.Remove();

                    this.TrvCourweS.Refresh();

                    // Rebuilding from the file makes the tree match the manifest, whatever the
                    // local Remove left behind.
                    this.loadImsmanifestXML();
                }
                else
                {
                    MessageBox.Show("课程根节点不能删除。");
                }
            }
            else
            {
                MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
            }
        }

        /// <summary>
        /// 将选中节点向上移动
        /// </summary>
        /// <param name="node">选中的节点</param>
        private void SetTreeNodeUp(DevComponents.AdvTree.Node node)
        {
            // Moves a node above its previous sibling by inserting a deep copy at that sibling's
            // index and removing the original. For siblings A, B, C with C selected, the copy goes
            // to index 1 (A, C', B, C), and removing C leaves A, C', B. Only the tree changes; the
            // caller rewrites the manifest from it.
            if (node == null || null == node.PrevNode)  //选中的节点为空
                return;
            DevComponents.AdvTree.Node plNode = node.DeepCopy();  //备份选中的节点

            if (null != node.PrevNode.PrevNode)  //若选中节点的上级节点不是最上级
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.PrevNode.Index, plNode);   //删除后插入名为plNode，位于父需点node.PrevNode.index的子节点
                else
                    node.TreeControl.Nodes.Insert(node.PrevNode.Index, plNode);
            }
            else
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.PrevNode.Index, plNode);  //删除后插入名为plNode，位于父需点node.PrevNode.index的子节点
                else
                    node.TreeControl.Nodes.Insert(node.PrevNode.Index, plNode);
            }
            // The copy is selected before the original is removed, so the selection follows the
            // moved node.
            node.TreeControl.SelectedNode = plNode;
            node.Remove();
        }
        /// <summary>
        /// 将选中节点向下移动
        /// </summary>
        /// <param name="node">选中的节点</param>
        private void SetTreeNodeDown(DevComponents.AdvTree.Node node)
        {
            // Inserting the copy before the sibling after next moves the node down one place. A,
            // B, C, D with B selected gives A, B, C, B', D and then A, C, B', D. When the next
            // sibling is the last one, the copy is appended instead: A, B, C becomes A, C, B'.
            if (node == null || null == node.NextNode)   //选中节点为空
                return;
            DevComponents.AdvTree.Node plNode = node.DeepCopy();  //备份选中的节点

            if (null != node.NextNode.NextNode)  //若选中节点的最后一个节点不是最下级节点
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.NextNode.NextNode.Index, plNode);  //删除后插入名为plNode，位于父需点node.PrevNode.index的子节点
                else
                    node.TreeControl.Nodes.Insert(node.NextNode.NextNode.Index, plNode);
            }
            else
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Add(plNode);
                else
                    node.TreeControl.Nodes.Add(plNode);
            }
            node.TreeControl.SelectedNode = plNode;
            node.Remove();
        }
        //将选中的节点上移
        private void BtnMoveTop_Click(object sender, System.EventArgs e)
        {
            if (this.TrvCourweS.SelectedNode != null)
            {
                // After the tree move, saveProjectImsmanifest(false) rebuilds the organization
                // from the whole tree without a message, which is how the new order reaches the
                // manifest.
                this.SetTreeNodeUp(TrvCourweS.SelectedNode);
                //xml节点保存
                this.saveProjectImsmanifest(false);
            }
            else
            {
                MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
            }
        }

        /// <summary>
        /// 将选中的节点下移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMovebottom_Click(object sender, System.EventArgs e)
        {
            if (this.TrvCourweS.SelectedNode != null)
            {
                // As for moving up, the new order reaches the file only through the save below.
                SetTreeNodeDown(TrvCourweS.SelectedNode);

                //xml节点保存
                this.saveProjectImsmanifest(false);
            }
            else
            {
                MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
            }
        }
        #endregion

        #region  章节知识点预览

        /// <summary>
        /// 预览选中的知识点
        /// </summary>
        private void previewKnowledge()
        {
            // Copies the folder of the selected node's page into the preview player's content
            // folder, renames that page to index.html and starts the player.
            DevComponents.AdvTree.Node xmltreeNode = this.TrvCourweS.SelectedNode;

            if (xmltreeNode != null)
            {
                libBase bases = new libBase();

                string strTag = xmltreeNode.Tag.ToString();

                string[] sTags = strTag.Split(',');

                string strText = xmltreeNode.Text;

                string sIdentifier = sTags[0];

                string sIdentifierref = sTags[1];

                string sIsvisible = sTags[2];

                // Tag field 1 is the identifierref. Chapter nodes have it empty and get the
                // message in the else branch.
                if (sIdentifierref.Trim().Length > 0)
                {
                    XmlNode nodeType = getScormNodeType(sIdentifierref);

                    // No message appears when the reference names no resource.
                    if (nodeType != null)
                    {
                        // For the href "SCOs/L1/page.html", the folder is "<course>\SCOs\L1".
                        string strPath = Constant.sCurCoursePath + "\\" + System.IO.Path.GetDirectoryName(nodeType.Attributes["href"].Value.Replace("/", "\\"));

                        string strToolPath = System.Windows.Forms.Application.StartupPath + @"\preview\courseware\content\";

                        string strCmd = System.Windows.Forms.Application.StartupPath + @"\preview\Start.exe";

                        // The content folder is deleted and recreated, so pages from an earlier
                        // preview do not remain.
                        bases.deleteDirectory(strToolPath);

                        Directory.CreateDirectory(strToolPath);

                        if (Directory.Exists(strPath))
                        {
                            bases.copyDirectory(strPath, strToolPath, false);

                            // The page that the node's href names becomes the player's index.html, in
                            // place of an index.html already there.
                            string strName = strToolPath + System.IO.Path.GetFileName(nodeType.Attributes["href"].Value);

                            string strIndexFile = strToolPath + "index.html";

                            // When the page is missing, the tool is still started.
                            if (!System.IO.File.Exists(strName))
                            {
                                MessageBox.Show("文件不存在，无法预览。");
                            }
                            else if (strName != strIndexFile)
                            {
                                System.IO.File.Delete(strIndexFile);

                                System.IO.File.Move(strName, strIndexFile);
                            }

                            // The player is started whether or not the page was found and renamed.
                            bases.excuteCMD(strCmd, string.Empty);
                        }
                        else
                        {
                            MessageBox.Show("选中知识点的目录不存在，请仔细检查，是否有此目录：\n\r" + strPath);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("选中的节点(必须为知识点类型[SCO或是Asset])。");
                }
            }
            else
            {
                MessageBox.Show("请先选中课程目录树中的XML节点(必须为知识点类型[SCO或是Asset])。");
            }
        }

        /// <summary>
        /// 预览课件
        /// </summary>
        private void previewCourseware()
        {
            // Copies the whole course folder into the player's courseware folder and starts the
            // player. The target is cleared first; when the course folder does not exist, nothing
            // is copied and the player is not started.
            libBase bases = new libBase();

            string strPath = Constant.sCurCoursePath;

            string strToolPath = System.Windows.Forms.Application.StartupPath + @"\previewCourseware\content\courseware\";

            string strCmd = System.Windows.Forms.Application.StartupPath + @"\previewCourseware\Start.exe";

            bases.removeFileReadOnly(strToolPath);

            bases.deleteDirectory(strToolPath);

            Directory.CreateDirectory(strToolPath);

            if (Directory.Exists(strPath))
            {
                bases.copyDirectory(strPath, strToolPath, false);

                bases.excuteCMD(strCmd, string.Empty);
            }
        }

        private void BtnOpenknowlodge_Click(object sender, System.EventArgs e)
        {
            previewKnowledge();
        }
        #endregion

        /// <summary>
        /// Finds the item, at any depth under the first organization of docimsmanifest, whose
        /// identifier equals the argument, or null. The identifier is placed inside double quotes
        /// in the XPath.
        /// </summary>
        private System.Xml.XmlNode getOrganizationItemNode(string identifier, XmlNamespaceManager nsMgr)
        {
            XmlNode xndffOrganizationNode = docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);

            //得到指定的item节点
            XmlNode xndchoosedItem = xndffOrganizationNode.SelectSingleNode(".//ns:item[@identifier=\"" + identifier + "\"]", nsMgr); ;

            return xndchoosedItem;

        }
        /// <summary>
        /// Runs the same search in the given document instead of the field.
        /// </summary>
        private System.Xml.XmlNode getOrganizationItemNode(XmlDocument doc, string identifier, XmlNamespaceManager nsMgr)
        {
             XmlNode xndffOrganizationNode = doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);

            //得到指定的item节点
            XmlNode xndchoosedItem = xndffOrganizationNode.SelectSingleNode(".//ns:item[@identifier=\"" + identifier + "\"]", nsMgr); ;

            return xndchoosedItem;

        }


        /// <summary>
        /// Returns the first organization element of docimsmanifest; the overload below takes the
        /// document as a parameter.
        /// </summary>
        private System.Xml.XmlNode getOrganizationNode(XmlNamespaceManager nsMgr)
        {
            XmlNode xndffOrganizationNode = docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
            return xndffOrganizationNode;

        }

        private System.Xml.XmlNode getOrganizationNode(XmlDocument doc, XmlNamespaceManager nsMgr)
        {
            XmlNode xndffOrganizationNode = doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
            return xndffOrganizationNode;

        }

        /// <summary>
        /// Looks only at resource elements directly under the manifest's resources element, matched
        /// by identifier.
        /// </summary>
        private System.Xml.XmlNode getResourcesOfNode(string sIdentifierref, XmlNamespaceManager nsMgr)
        {
            XmlNode xdnOfResources = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdentifierref + "\"]", nsMgr);

            return xdnOfResources;
        }

        private System.Xml.XmlNode getResourcesOfNode(XmlDocument doc, string sIdentifierref, XmlNamespaceManager nsMgr)
        {
            XmlNode xdnOfResources = doc.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdentifierref + "\"]", nsMgr);

            return xdnOfResources;
        }


        /// <summary>
        /// Returns the resources element of docimsmanifest, the parent for new and removed
        /// resources.
        /// </summary>
        private System.Xml.XmlNode getResourcesNode(XmlNamespaceManager nsMgr)
        {
            XmlNode xndffresourcesNode = docimsmanifest.SelectSingleNode("/ns:manifest/ns:resources", nsMgr);
            return xndffresourcesNode;

        }

        private System.Xml.XmlNode getResourcesNode(XmlDocument doc, XmlNamespaceManager nsMgr)
        {
            XmlNode xndffresourcesNode = doc.SelectSingleNode("/ns:manifest/ns:resources", nsMgr);
            return xndffresourcesNode;

        }

        /// <summary>
        /// Overwrites the manifest file with docimsmanifest as it stands in memory.
        /// </summary>
        private void saveDocimsmanifestNode()
        {
            //保存xml文件
            docimsmanifest.Save(Constant.sCurCourseImsmanifestPath);
        }

        /// <summary>
        /// Applies the edit panel to the manifest item whose identifier is in TxtIdentfier. The
        /// title is always updated. For a linked item with a non-empty link box, the scormtype is
        /// set from the radio buttons, and when the link changed the href is set and the file list
        /// rebuilt. The item and resource are found through the text boxes that
        /// TrvCourweS_AfterSelect fills, not through the node's Tag.
        /// </summary>
        private void BtnSubmit_Click(object sender, System.EventArgs e)
        {
            DevComponents.AdvTree.Node nodeTreeTN = this.g_curCourseChoose;

            string sTxtNName = TxtNodeName.Text.Trim();

            string sTxtSHref = TxtHref.Text.Trim();

            string sTxtSreference = TxtReference.Text.Trim();

            string sTxtSIdentifier = TxtIdentfier.Text.Trim();

            if (nodeTreeTN != null)
            {
                CoursePackage cpa = new CoursePackage();

                docimsmanifest.XmlResolver = null;
                docimsmanifest.Load(Constant.sCurCourseImsmanifestPath);

                //加载命名空间
                XmlNamespaceManager nsMgr = cpa.parseImsmanifestXMLNamespace(docimsmanifest);

                XmlNode itemNode = getOrganizationItemNode(sTxtSIdentifier, nsMgr);

                XmlNode xndTitle = itemNode.SelectSingleNode("./ns:title", nsMgr);

                //目录节点只修改标题，知识点节点同时修改资源
                bool isUpdataResourceFile = false;
                // An empty reference marks a chapter, whose only editable field is the title.
                if (string.IsNullOrEmpty(sTxtSreference))
                {
                    if (xndTitle != null)
                    {
                        xndTitle.InnerText = sTxtNName;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(sTxtSHref))
                    {
                        isUpdataResourceFile = true;
                    }
                    if (xndTitle != null)
                    {
                        xndTitle.InnerText = sTxtNName;
                    }
                    if (isUpdataResourceFile)
                    {
                        //修改新的资源项目
                        string sTag = nodeTreeTN.Tag.ToString();
                        string[] sTags = sTag.Split(',');

                        XmlNode xdnOfRes = getResourcesOfNode(sTxtSreference, nsMgr);

                        if (xdnOfRes != null)
                        {
                            string strHrefOri = xdnOfRes.Attributes["href"].Value;

                            //ScromTypeStr
                            string sScormTypeStr = this.getScormtypeTypeString();

                            // With neither radio button checked, the type is left as stored.
                            if (!string.IsNullOrEmpty(sScormTypeStr))
                            {
                                // The attribute is looked up under the prefixed name that
                                // clearXmlnsAttribuit writes for the current version.
                                xdnOfRes.Attributes["adlcp:" + this.getAdlcpScormType()].Value = sScormTypeStr;
                            }

                            // A changed href drops every child of the resource and lists the files
                            // of the new page; an unchanged href keeps the old list.
                            if (sTxtSHref != strHrefOri)
                            {
                                xdnOfRes.Attributes["href"].Value = sTxtSHref;

                                //删除节点资源文件file
                                while (xdnOfRes.ChildNodes.Count > 0)
                                {
                                    xdnOfRes.RemoveChild(xdnOfRes.ChildNodes[0]);
                                }
                                xdnOfRes = updateResourceFileNode(sTxtSHref, xdnOfRes);
                            }
                        }
                    }
                }

                saveDocimsmanifestNode();

                // Restoring "无" makes the next createTreeNode treat no disk page as chosen.
                this.LblSuCaiPath.Text = "无";

                this.loadImsmanifestXML();
            }
            else
            {
                MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
            }
        }

        #region 新建工程

        /// <summary>
        /// Writes one item per child of ParentNode under the XML node Test, in tree order, then
        /// recurses so nested nodes become nested items. Each item takes identifier, identifierref
        /// and isvisible from the node's Tag and its title from the node's text. When called with
        /// the root, it writes the level-1 nodes under the organization; the root's own text is not
        /// written.
        /// </summary>
        private XmlElement generateChildNodsNode(DevComponents.AdvTree.Node ParentNode, System.Xml.XmlNode Test)
        {
            XmlElement xeSubjectName = null;
            XmlElement xeData = null;
            XmlNode xeTest;
            string sText, sTag;
            string[] nodes;
            libBase bases = new libBase();
            string[] smxmlns = this.getArrNameSpace();

            foreach (DevComponents.AdvTree.Node TnNode in ParentNode.Nodes)
            {
                xeData = docimsmanifest.CreateElement("item", smxmlns[0]);

                sTag = TnNode.Tag.ToString();

                nodes = sTag.Split(',');
                string IdentifierID = nodes[0];
                string IdentifierrefID = nodes[1];
                string isVisible = nodes[2];

                xeData.SetAttribute("identifier", IdentifierID);

                // An empty identifierref is left out, so chapters are written without the
                // attribute.
                if (!string.IsNullOrEmpty(IdentifierrefID))
                {
                    xeData.SetAttribute("identifierref", IdentifierrefID);
                }
                xeData.SetAttribute("isvisible", isVisible);

                xeSubjectName = docimsmanifest.CreateElement("title", smxmlns[0]);
                xeSubjectName.InnerText = TnNode.Text;
                xeData.AppendChild(xeSubjectName);
                // AppendChild returns the appended item, which becomes the parent for the
                // recursion.
                xeTest = Test.AppendChild(xeData);

                if (TnNode.Nodes != null && TnNode.Level > 0)
                {
                    xeSubjectName = generateChildNodsNode(TnNode, xeTest);
                }
            }
            return xeSubjectName;
        }

        /// <summary>
        /// Chooses the scormtype from the folder right under the scos folder. For the href
        /// "SCOs/asset01/x.html", the part "asset01" is checked by isFind for "asset" and picks the
        /// asset entry of Constant.arrScormtypeType; any other folder gives the sco entry. The href
        /// needs at least two '/'-separated parts, or indexing part 1 throws.
        /// </summary>
        private string getScormtypeTypeString(string sPath)
        {
            string scormtypeTypeString = string.Empty;

            string[] tmpSHref = sPath.Split('/');
            string scos = tmpSHref[1];
            libBase bases = new libBase();

            if (bases.isFind(scos.ToLower().ToString(), "asset"))
            {
                scormtypeTypeString = Constant.arrScormtypeType[(int)Constant.enumScormtypeType.sAsset];
            }
            else
            {
                scormtypeTypeString = Constant.arrScormtypeType[(int)Constant.enumScormtypeType.sSco];
            }

            return scormtypeTypeString;
        }

        /// <summary>
        /// Returns "asset" or "sco" from the radio buttons, or an empty string when neither is
        /// checked, in which case callers keep the stored type.
        /// </summary>
        private string getScormtypeTypeString()
        {
            string scormtypeTypeString = string.Empty;

            if (this.RadType01.Checked == true)
            {
                scormtypeTypeString = "asset";
            }
            if (this.RadType02.Checked == true)
            {
                scormtypeTypeString = "sco";
            }
            return scormtypeTypeString;

        }

        #endregion

        #region 节点的创建、删除、修改部分

        /// <summary>
        /// 功能为：根据传入的节点标识删除课程包imsmanifest文件中的指定数据结构信息。
        /// </summary>
        /// <param name="sIdentifier"></param>
        private void delOrganizationItemNode(string sIdentifier, XmlNamespaceManager nsMgr)
        {
            // Resources are removed first, while the item is still in the document to be found by
            // identifier; the item is then removed with all its children. The file is saved even
            // when no item matched.
            XmlNode xndItemNode = getOrganizationItemNode(sIdentifier/*Identifier*/, nsMgr);
            if (xndItemNode != null)
            {
                delItemNodeAllResourceNode(sIdentifier, nsMgr);
                xndItemNode.ParentNode.RemoveChild(xndItemNode);
            }
            ////同时要删除对应resource节点下的内容和xml数据
            ////保存xml
            saveDocimsmanifestNode();
        }

        /// <summary>
        /// 删除节点对应的resource数据
        /// </summary>
        /// <param name="sIdentifier"></param>
        /// <param name="nsMgr"></param>
        private void delItemNodeAllResourceNode(string sIdentifier, XmlNamespaceManager nsMgr)
        {
            // For a linked item, only its own resource is removed. For an item without
            // identifierref, each child item is handled the same way, recursively, so a chapter's
            // whole subtree loses its resources.
            XmlNode xndChosedNode = getOrganizationItemNode(sIdentifier, nsMgr);

            // This attribute is null for chapters, which selects the recursive branch.
            XmlAttribute xndChose_Attribuit = xndChosedNode.Attributes["identifierref"];

            XmlNode xndResources = getResourcesNode(nsMgr);

            XmlNode xndOrganizationNode = getOrganizationNode(nsMgr);

            //如果该节点为知识点类型
            if (xndChose_Attribuit != null)
            {
                string sRes_Ref = xndChose_Attribuit.Value;

                XmlNode xndOfRes = getResourcesOfNode(sRes_Ref, nsMgr);

                if (xndOfRes != null)
                {
                    xndResources.RemoveChild(xndOfRes);
                }
            }
            //非知识点类型要级联删除
            else
            {
                foreach (XmlNode item in xndChosedNode.ChildNodes)
                {
                    if (item.LocalName == "item")
                    {
                        string sItem_Sd = item.Attributes["identifier"].Value;

                        delItemNodeAllResourceNode(sItem_Sd, nsMgr);
                    }
                }
            }
        }

        /// <summary>
        /// 新建课程包
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsbtnNewProject_Click(object sender, EventArgs e)
        {
            // The check runs on every click, creating the checker first if the field is null. A
            // failed check shows a message and opens nothing.
            bool bSuccessCheckSerial = false;

            if (checkDog!=null)
            {
                bSuccessCheckSerial = checkDog.DetectDog();
            }
            else
            {
                checkDog = new CheckDog();
                bSuccessCheckSerial = checkDog.DetectDog();
            }
            
            if (bSuccessCheckSerial)
            {
                NewCoursePWin newCourseForm = new NewCoursePWin();

                // With a course open, Yes saves the tree into the manifest first, No opens the
                // dialog without saving, and Cancel skips the dialog.
                if (Constant.sCurCourseImsmanifestPath != "")
                {
                    DialogResult result = MessageBox.Show("保存改变到 " + Constant.sCurCourseName + " ？", "提示", MessageBoxButtons.YesNoCancel);
                    if (DialogResult.Yes == result)
                    {
                        saveProjectImsmanifest(true);
                        newCourseForm.ShowDialog(this);
                    }
                    else if (DialogResult.No == result)
                    {
                        newCourseForm.ShowDialog(this);
                    }
                }
                else
                {
                    newCourseForm.ShowDialog(this);
                }

                // m_Result is read even when the dialog was skipped. When it is OK, the form is
                // set up for the new course exactly as in OpenCoursePWin_Load.
                if (newCourseForm.m_Result == DialogResult.OK)
                {
                    TreeInitTp();

                    TsslSCORMStatus.Text = Constant.sCurSCORMVer;
                    TsslSCORMStatus.Tooltip = Constant.sCurSCORMVer;

                    TsslEditPath.Text = Constant.sCurCoursePath;
                    TsslEditPath.Tooltip = Constant.sCurCoursePath;

                    this.loadImsmanifestXML();

                    this.hpMainForm.HelpNamespace = System.Windows.Forms.Application.StartupPath + @"\帮助.chm";
                    this.hpMainForm.SetShowHelp(this, true);

                    TsbtnSaveProject.Enabled = true;
                    TsbtnPriview.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("产品验证失败，请检查是否插入产品验证加密狗。");
            }
        }
        #endregion

        #region 打开与保存课程

        /// <summary>
        /// Asks whether to save the open course (Yes saves, No discards, Cancel aborts), then lets
        /// the user pick a manifest and makes it the current course. A zip file is refused. The
        /// current course path becomes the manifest's folder, and the version from getSCORMVersion
        /// decides the status text and Constant.iCurSCORMVer.
        /// </summary>
        private void TsbtnOpenProject_Click(object sender, EventArgs e)
        {
            bool bIsCanOpen = false;

            if (Constant.sCurCourseImsmanifestPath != "")
            {
                DialogResult dialogResult = MessageBox.Show("保存改变到 " + Constant.sCurCourseName + " ？", "提示", MessageBoxButtons.YesNoCancel);
                if (DialogResult.Yes == dialogResult)
                {
                    this.saveProjectImsmanifest(true);
                    bIsCanOpen = true;
                }
                else if (DialogResult.No == dialogResult)
                {
                    bIsCanOpen = true;
                }
            }
            else
            {
                bIsCanOpen = true;
            }
            if (bIsCanOpen)
            {
                this.openFileDialog1.Title = "请选择imsmanifest文件";//文件打开对话框的标题内容

                this.openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml|Zip文档 (*.zip)|*.zip|所有文件 (*.*)|*.*";//文件打开的文件格式过滤内容

                if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    string sUpdateManifestPath = this.openFileDialog1.FileName;
                    // The extension check ignores case, so ".ZIP" is refused too.
                    if (String.Equals(Path.GetExtension(sUpdateManifestPath), ".zip", StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("请先解压Zip课程包，再选择其中的imsmanifest.xml文件。");
                        return;
                    }
                    string sCourseFilePath = Path.GetDirectoryName(sUpdateManifestPath);

                    // The paths are set before anything reads the manifest, because
                    // getSCORMVersion is given the same file and the load below uses them.
                    Constant.sCurCourseImsmanifestPath = sUpdateManifestPath;
                    Constant.sCurCoursePath = sCourseFilePath;

                    libBase bases = new libBase();

                    int sCurSCORMVer = bases.getSCORMVersion(sUpdateManifestPath);

                    // This local document hides the docimsmanifest field, which is left unchanged
                    // here.
                    XmlDocument docimsmanifest = new XmlDocument();
                    XmlElement xe = null;
                    docimsmanifest.XmlResolver = null;
                    docimsmanifest.Load(Constant.sCurCourseImsmanifestPath);
                    xe = docimsmanifest.DocumentElement;

                    if (sCurSCORMVer == (int)Constant.enumSCORMVer.scorm11)
                    {
                        Constant.sCurSCORMVer = "当前处于SCORM 1.1 编辑环境";
                        Constant.iCurSCORMVer = (int)Constant.enumSCORMVer.scorm12;//先统一为1.2
                        // The course name is read by position: for 1.2, the first child of the
                        // first child of the root's first child. A comment node before these
                        // elements would shift the positions. loadImsmanifestXML later replaces
                        // the name with the organization title.
                        XmlNode xdn = xe.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                        if (xdn != null)
                        {
                            Constant.sCurCourseName = xdn.InnerText;
                        }
                    }
                    else if (sCurSCORMVer == (int)Constant.enumSCORMVer.scorm12)
                    {
                        Constant.sCurSCORMVer = "当前处于SCORM 1.2 编辑环境";
                        Constant.iCurSCORMVer = (int)Constant.enumSCORMVer.scorm12;
                        XmlNode xdn = xe.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                        if (xdn != null)
                        {
                            Constant.sCurCourseName = xdn.InnerText;
                        }
                    }
                    else if (sCurSCORMVer == (int)Constant.enumSCORMVer.scorm2004)
                    {
                        Constant.sCurSCORMVer = "当前处于SCORM 2004 编辑环境";
                        Constant.iCurSCORMVer = (int)Constant.enumSCORMVer.scorm2004;

                        // For 2004, the path starts at the root's second child instead of its
                        // first.
                        XmlNode xdn = xe.ChildNodes[1].ChildNodes[0].ChildNodes[0];
                        if (xdn != null)
                        {
                            Constant.sCurCourseName = xdn.InnerText;
                        }
                    }
                    else
                    {
                        // After this message, loading continues with the version values left from
                        // the previous course.
                        MessageBox.Show("未知SCORM版本课件，请检查目录是否正确？");
                    }

                    TreeInitTp();

                    TsslSCORMStatus.Text = Constant.sCurSCORMVer;
                    TsslSCORMStatus.Tooltip = Constant.sCurSCORMVer;

                    TsslEditPath.Text = Constant.sCurCoursePath;
                    TsslEditPath.Tooltip = Constant.sCurCoursePath;

                    this.loadImsmanifestXML();

                    this.hpMainForm.HelpNamespace = System.Windows.Forms.Application.StartupPath + @"\帮助.chm";
                    this.hpMainForm.SetShowHelp(this, true);

                    TsbtnSaveProject.Enabled = true;
                    TsbtnPriview.Enabled = true;
                }
            }
        }

        private void TsbtnSaveProject_Click(object sender, EventArgs e)
        {
            this.saveProjectImsmanifest(true);
        }

        /// <summary>
        /// 保存工程
        /// </summary>
        /// <param name="bPopup">如果为false,不弹出提示框；true，弹出提示框。</param>
        private void saveProjectImsmanifest(bool bPopup)
        {
            // Rewrites the first organization of the manifest from the course tree. The file is
            // reloaded, and the organization is cloned, emptied, refilled with a title and one
            // item per tree node, and saved. The tree is the source here, so item order and
            // nesting in the file follow the tree.
            libBase bases = new libBase();
            string sSavePath = Constant.sCurCourseImsmanifestPath;
            docimsmanifest = bases.parseXML(sSavePath);
            CoursePackage coursePackageBll = new CoursePackage();
            XmlNamespaceManager nsMgr = coursePackageBll.parseImsmanifestXMLNamespace(docimsmanifest);
            XmlNode xndOrganizationNode = this.getOrganizationNode(nsMgr);

            // The identifier is read before RemoveAll, which clears attributes as well as
            // children. Only identifier and structure are put back, and structure is always
            // "hierarchical".
            string sIdentifier = xndOrganizationNode.Attributes["identifier"].Value;
            // The deep clone keeps the old content for keepItemExtras once the node is emptied.
            XmlNode xndOldOrganizationNode = xndOrganizationNode.CloneNode(true);

            xndOrganizationNode.RemoveAll();

            //organization node's head
            XmlAttribute identifierOrgFrom = null;
            XmlAttribute strcureOrgFrom = null;

            identifierOrgFrom = docimsmanifest.CreateAttribute("identifier");
            strcureOrgFrom = docimsmanifest.CreateAttribute("structure");

            identifierOrgFrom.Value = sIdentifier;
            strcureOrgFrom.Value = "hierarchical";

            xndOrganizationNode.Attributes.Append(identifierOrgFrom);
            xndOrganizationNode.Attributes.Append(strcureOrgFrom);

            string[] smxmlns = this.getArrNameSpace();

            // Add the new child element to the organization node.
            XmlElement titleNode = docimsmanifest.CreateElement("title", smxmlns[0]);

            // The organization title is Constant.sCurCourseName, not the text of the root tree
            // node.
            titleNode.InnerText = Constant.sCurCourseName;

            // The tree's top level normally holds just the root, whose children become the
            // organization's items.
            foreach (DevComponents.AdvTree.Node TnNode in this.TrvCourweS.Nodes)
            {
                if (TnNode.Nodes != null)
                {
                    generateChildNodsNode(TnNode, xndOrganizationNode);
                }
            }

            // The title goes first. With no items, ChildNodes[0] is null, and InsertBefore then
            // appends the title.
            xndOrganizationNode.InsertBefore(titleNode, xndOrganizationNode.ChildNodes[0]);
            // keepItemExtras receives the old copy and the rebuilt organization, after all items
            // are written and before the save.
            coursePackageBll.keepItemExtras(xndOldOrganizationNode, xndOrganizationNode);

            saveDocimsmanifestNode();

            if (bPopup)
            {
                MessageBox.Show("项目保存成功！");
            }
        }

        #region 预览方法

        private void TsbtnPriview_Click(object sender, EventArgs e)
        {
            this.previewCourseware();
        }

        #endregion

        #region 发布

        private void TsbtnPubSCORM_Click(object sender, EventArgs e)
        {
            // Passes the button text, the course folder and "1" to the publishing dialog, which is
            // shown modally.
            string[] sTexts = new string[3];
            sTexts[0] = TsbtnPubSCORM.Text;
            sTexts[1] = Constant.sCurCoursePath;
            sTexts[2] = "1";

            PublishVer publishWin = new PublishVer(sTexts);
            publishWin.ShowDialog();
        }

        #endregion

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

        }

        #endregion

        #region 用户手册

        private void TsbtnUserHelp_Click(object sender, EventArgs e)
        {
            // Process.Start with a file path opens it with the program associated with .chm files.
            Process.Start(Application.StartupPath + "\\帮助.chm");    
        }

        #endregion       

        #region TreeViewAfterSelect

        private void TrvCourweS_AfterSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {

            // Fills the edit panel from the selected node: its name, its Tag fields and, for a
            // linked node, the href and scormtype of its resource read from the manifest file. It
            // also records the node in g_curCourseChoose and TrvCourseSelectNode, which
            // BtnSubmit_Click, createTreeNode and the drop handler use, so those act on the node
            // last shown here.
            DevComponents.AdvTree.Node xmltreeNode = this.TrvCourweS.SelectedNode;
            if (xmltreeNode != null)
            {
                TrvCourseSelectNode = TrvCourweS.SelectedNode;

                // The root maps to the organization, which BtnSubmit_Click does not edit, so the
                // confirm button is hidden for it.
                if (xmltreeNode.Level==0)
                {
                    this.BtnSubmit.Visible = false;
                }
                else
                {
                    this.BtnSubmit.Visible = true;
                }

                if (xmltreeNode != null)
                {
                    string strTag = xmltreeNode.Tag.ToString();
                    string[] sTags = strTag.Split(',');
                    TxtNodeName.Text = xmltreeNode.Text;

                    LblCoursePath.Text = xmltreeNode.Text;
                    TxtIdentfier.Text = sTags[0];
                    TxtReference.Text = sTags[1];

                    TxtIsVisible.Text = sTags[2];

                    // Looked up for every node; a chapter's empty reference returns null at once.
                    System.Xml.XmlNode scormTypeNode = getScormNodeType(sTags[1]);

                    this.g_curCourseChoose = xmltreeNode;

                    // A chapter, or a reference with no resource, gets cleared radio buttons and
                    // an empty link box.
                    if (sTags[1].Trim().Length <= 0 || scormTypeNode == null)
                    {
                        pnlSCORMType.Visible = true;

                        RadType01.Checked = RadType02.Checked = false;

                        TxtHref.Text = string.Empty;
                    }
                    else
                    {
                        if (scormTypeNode != null)
                        {
                            // The prefixed attribute name depends on the version. "sco" in any
                            // case checks the sco button; any other value checks the asset button.
                            string sTypeStr = scormTypeNode.Attributes["adlcp:" + this.getAdlcpScormType()].Value;

                            if (sTypeStr.ToLower() == "sco")
                            {
                                RadType01.Checked = false;
                                RadType02.Checked = true;
                            }
                            else
                            {
                                RadType01.Checked = true;
                                RadType02.Checked = false;
                            }


                            string shref = scormTypeNode.Attributes["href"].Value;

                            TxtHref.Text = shref;
                        }
                        pnlSCORMType.Visible = true;
                    }
                }
            }
        }

        #endregion

        #region 拖动部分

        /// <summary>
        /// Cancelling every drop keeps the disk tree from being rearranged, while drags can still
        /// start from it.
        /// </summary>
        private void TrvChooseTree_BeforeNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// The control's own move is always cancelled. For a drag from the disk tree, the page in
        /// LblSuCaiPath is linked to the target instead. TrvCourseSelectNode must be a leaf, and a
        /// page equal to the current link changes nothing. An already linked target is relinked
        /// after confirmation; an unlinked one gets a new resource and identifierref.
        /// </summary>
        private void TrvCourweS_BeforeNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
        {
            e.Cancel = true;
            if (isDragFromDisk)
            {
                if (this.TrvCourseSelectNode != null)
                {
                    // Only nodes without children take a page.
                    if (this.TrvCourseSelectNode.Nodes.Count == 0)
                    {
                        libBase bases = new libBase();
                        CoursePackage coursePackageBll = new CoursePackage();
                        string sImsxmlPath = Constant.sCurCourseImsmanifestPath;

                        // Reloaded from the file, so the change starts from the saved manifest.
                        this.docimsmanifest = bases.parseXML(sImsxmlPath);

                        XmlNamespaceManager nsMgr = coursePackageBll.parseImsmanifestXMLNamespace(this.docimsmanifest);

                        string[] smxmlns = this.getArrNameSpace();

                        XmlNode xndResourcesNode = this.getResourcesNode(nsMgr);

                        string sTxtSHref = TxtHref.Text;

                        string sSuCaiHref = LblSuCaiPath.Text;

                        // Dropping the page already shown in the link box changes nothing.
                        if (sSuCaiHref != sTxtSHref)
                        {
                            if (sTxtSHref != "")
                            {
                                DialogResult msgResult = DialogResult.OK;
                                // On Cancel nothing is changed, but the save and reload below
                                // still run.
                                msgResult = MessageBox.Show("选择章节已经关联知识点！是否更改关联？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question); ;
                                if (msgResult == DialogResult.OK)
                                {
                                    // The type comes from the radio buttons and is left as stored
                                    // when neither is checked.
                                    string sScormTypeStr = string.Empty;
                                    if (this.RadType01.Checked == true)
                                    {
                                        sScormTypeStr = "asset";
                                    }
                                    if (this.RadType02.Checked == true)
                                    {
                                        sScormTypeStr = "sco";
                                    }

                                    // hIdentifier holds the dropped link, which becomes the
                                    // resource href.
                                    string hIdentifier = sSuCaiHref;
                                    //文本框显示对应到图树的路径

                                    this.TxtHref.Text = sSuCaiHref;
                                    // The resource to update is the one named in TxtReference,
                                    // which TrvCourweS_AfterSelect filled.
                                    string sIdentifierref = this.TxtReference.Text;

                                    XmlNode xndOfRes = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdentifierref + "\"]", nsMgr);

                                    if (xndOfRes != null)
                                    {
                                        //ScromTypeStr

                                        if (!string.IsNullOrEmpty(sScormTypeStr))
                                        {
                                            xndOfRes.Attributes["adlcp:" + this.getAdlcpScormType()].Value = sScormTypeStr;
                                        }

                                        if (!string.IsNullOrEmpty(hIdentifier))
                                        {
                                            xndOfRes.Attributes["href"].Value = hIdentifier;
                                        }

                                        // All children of the resource are removed and the file
                                        // list is rebuilt for the new page.
                                        while (xndOfRes.ChildNodes.Count > 0)
                                        {
                                            xndOfRes.RemoveChild(xndOfRes.ChildNodes[0]);
                                        }

                                        xndOfRes = updateResourceFileNode(hIdentifier, xndOfRes, docimsmanifest);
                                    }
                                }
                            }
                            else
                            {
                                // An unlinked item gets a new resource identifier, the sco type by
                                // default, and an identifierref attribute pointing to that
                                // resource.
                                string sIdentifier = this.TxtIdentfier.Text;
                                string sScormTypeStr = "sco";
                                RadType02.Checked = true;

                                //文本框显示对应到图树的路径

                                this.TxtHref.Text = sSuCaiHref;

                                string hIdentifier = bases.generateSCORMIdentifierID((int)Constant.SCORMIdentifyPrefixE.resIdentify);

                                this.TxtReference.Text = hIdentifier;
                                string sIdentifierref = this.TxtReference.Text;

                                if (this.TxtReference.Text != "")
                                {
                                    hIdentifier = this.TxtReference.Text;
                                }

                                XmlNode xndItemsNode = this.getOrganizationItemNode(sIdentifier, nsMgr);

                                XmlAttribute xndItemFrom1 = null;
                                xndItemFrom1 = docimsmanifest.CreateAttribute("identifierref");
                                xndItemFrom1.Value = hIdentifier;
                                // The item's new identifierref ties it to the resource appended
                                // below.
                                xndItemsNode.Attributes.Append(xndItemFrom1);

                                // Create a resource node to add
                                XmlElement xndResourcesItem = docimsmanifest.CreateElement("resource", smxmlns[0]);

                                xndResourcesItem.SetAttribute("identifier", hIdentifier);
                                xndResourcesItem.SetAttribute("type", Constant.sScoType);
                                xndResourcesItem.SetAttribute("href", sSuCaiHref);
                                xndResourcesItem.SetAttribute("adlcp:scormtype", sScormTypeStr);

                                //根据href获取file
                                xndResourcesItem = createResourceFileNode(sSuCaiHref, xndResourcesItem, docimsmanifest);
                                //处理资源
                                xndResourcesNode.AppendChild(xndResourcesItem);

                            }
                            // Saved before clearXmlnsAttribuit rewrites the resources element as
                            // text and saves again; the course tree is then rebuilt from the file.
                            this.saveDocimsmanifestNode();

                            this.clearXmlnsAttribuit(xndResourcesNode, nsMgr);

                            this.loadImsmanifestXML();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新ResourceFile节点
        /// </summary>
        /// <param name="sHref"></param>
        /// <param name="nodeItem"></param>
        /// <param name="docimsmanifest"></param>
        /// <returns></returns>
        private XmlNode updateResourceFileNode(string sHref, XmlNode nodeItem, XmlDocument docimsmanifest)
        {
            // Works like the two-argument version but builds elements from the given document.
            // That document must own nodeItem, since AppendChild rejects a node created by another
            // document.
            libBase bases = new libBase();
            XmlElement xndItem;
            string[] smxmlns = this.getArrNameSpace();

            string strFileHrefs = Constant.sCurCoursePath + "\\" + sHref;
            string[] arrAllHref = bases.getHTMLReferFiles(strFileHrefs);

            string strHtmlHref = System.IO.Path.GetDirectoryName(strFileHrefs);

            string tmpStrHtmlHref = strHtmlHref.Replace("\\", "/").Replace(Constant.sCurCoursePath.Replace("\\", "/") + "/", "");

            string sNewFileHref;

            for (int i = 0; i < arrAllHref.Length; i++)
            {
                xndItem = docimsmanifest.CreateElement("file", smxmlns[0]);

                sNewFileHref = tmpStrHtmlHref.Replace("\\", "/") + "/" + arrAllHref[i].Replace("\\", "/");

                xndItem.SetAttribute("href", sNewFileHref.Replace("\\", "/"));
                nodeItem.AppendChild(xndItem);
            }
            return nodeItem;
        }

        /// <summary>
        /// 加入知识点资源
        /// </summary>
        /// <param name="sHref"></param>
        /// <param name="nodeItem"></param>
        /// <param name="docimsmanifest"></param>
        /// <returns></returns>
        private XmlElement createResourceFileNode(string sHref, XmlElement nodeItem, XmlDocument docimsmanifest)
        {
            // Builds the same listing as the two-argument createResourceFileNode, but removes the
            // prefix after converting to '/' and creates elements from the given document.
            XmlElement xndItem;
            string[] smxmlns = this.getArrNameSpace();

            string strFileHrefs = Constant.sCurCoursePath + "\\" + sHref;
            libBase bases = new libBase();
            string[] arrAllHref = bases.getHTMLReferFiles(strFileHrefs);

            string strHtmlHref = System.IO.Path.GetDirectoryName(strFileHrefs);

            string tmpStrHtmlHref = strHtmlHref.Replace("\\", "/").Replace(Constant.sCurCoursePath.Replace("\\", "/") + "/", "");

            string sNewFileHref;

            for (int i = 0; i < arrAllHref.Length; i++)
            {
                xndItem = docimsmanifest.CreateElement("file", smxmlns[0]);

                sNewFileHref = tmpStrHtmlHref.Replace("\\", "/") + "/" + arrAllHref[i].Replace("\\", "/");

                xndItem.SetAttribute("href", sNewFileHref.Replace("\\", "/"));
                nodeItem.RemoveAttribute("xmlns");
                nodeItem.AppendChild(xndItem);
            }
            return nodeItem;
        }

        /// <summary>
        /// Shows the link effect over the course tree and selects whatever GetNodeAt returns for
        /// the pointer, after converting the drag's screen coordinates to client coordinates. The
        /// NodeMarker style marks the drop target.
        /// </summary>
        private void TrvCourweS_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Link;
            DevComponents.AdvTree.Node node = this.TrvCourweS.GetNodeAt(this.TrvCourweS.PointToClient(new Point(e.X, e.Y)));
            this.TrvCourweS.SelectedNode = node;
            this.TrvCourweS.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.NodeMarker;
        }

        private void TrvCourweS_BeforeNodeDragStart(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            // isDragFromDisk is true only when the drag starts from a tree other than the course tree, so
            // moving nodes inside the course tree never links a file.
            string strName = e.Node.TreeControl.Name;

            if (strName == this.TrvCourweS.Name)
            {
                isDragFromDisk = false;
            }
            else
            {
                isDragFromDisk = true;
            }
        }

        #endregion

        /// <summary>
        /// The about box opens non-modal, so the editor stays usable while it is shown.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.Show();
        }


        /// <summary>
        /// Applies the same drag rules as TrvChooseTree_AfterSelect to the selected node on every
        /// click of the disk tree. Clicking a node that is already selected therefore refreshes
        /// LblSuCaiPath and the drag setting.
        /// </summary>
        private void TrvChooseTree_Click(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node tnNode = this.TrvChooseTree.SelectedNode;

            if (tnNode != null)
            {
                libBase bases = new libBase();

                string strTag = string.Empty;

                if (tnNode.Tag != null)
                {
                    strTag = tnNode.Tag.ToString();

                    string href = this.convertSCORMHref(strTag.ToString());

                    string sDisExt = System.IO.Path.GetExtension(href);

                    if (bases.isFind(sDisExt, ".") && bases.isFind(href, "SCOs/"))
                    {
                        List<string> sl = new List<string>();
                        sl.Add(".html");
                        sl.Add(".htm");
                        sl.Add(".shtml");

                        List<string> allowedExt = sl;

                        string[] strPath = href.Split('/');

                        if (allowedExt.Contains(sDisExt.ToLower()) && strPath.Length == 3)
                        {
                            this.TrvChooseTree.DragDropEnabled = true;

                            this.LblSuCaiPath.Text = href;
                        }
                        else
                        {
                            this.TrvChooseTree.DragDropEnabled = false;

                            this.LblSuCaiPath.Text = "";
                        }
                        g_curSuCaiChoose = tnNode;
                    }
                    else
                    {
                        this.TrvChooseTree.DragDropEnabled = false;

                        this.LblSuCaiPath.Text = "";
                    }
                }
                else
                {
                    this.TrvChooseTree.DragDropEnabled = false;

                    this.LblSuCaiPath.Text = "";
                }
            }
        }

    }
}
