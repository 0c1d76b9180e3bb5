/*
 * Assembles a SCORM course by linking HTML start pages in the course folder to items of its
 * imsmanifest.xml. The left tree lists the course folder one level at a time, and the middle tree
 * mirrors the manifest's organization; each course-tree node carries its item's identifier,
 * identifierref and isvisible joined by commas in its Tag. Each editing action reloads the
 * manifest from disk into docimsmanifest and edits items or resources through XPath with the ns
 * prefix. It then saves the file and usually rebuilds the course tree from it. Moves change only
 * the tree, then regenerate the whole organization from the node Tags. Paths, SCORM version and
 * course name live in shared Constant fields, which the open-project button rewrites before
 * starting a fresh window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using CommonLib;
using BLL;

namespace CourseBackPublish
{
    public partial class OpenCoursePWin : Form
    {
        //  课程 目录状态树 临时缓存 节点
        private DevComponents.AdvTree.Node TrvCourseSelectNode;

        /// <summary>
        /// Last file-tree node whose href had an extension and a SCOs/ part, set by
        /// TrvChooseTree_AfterSelect even when its extension or depth leaves dragging disabled.
        /// </summary>
        private DevComponents.AdvTree.Node g_curSuCaiChoose = null;
        /// <summary>
        /// Course-tree node whose values fill the edit panel; TrvCourweS_AfterSelect sets it, and
        /// createTreeNode and BtnSubmit_Click use it as their anchor and guard.
        /// </summary>
        private DevComponents.AdvTree.Node g_curCourseChoose = null;
        /// <summary>
        /// XML创建的Document对象
        /// </summary>
        private XmlDocument docimsmanifest = new XmlDocument();

        //  加密锁
        private CheckDog checkDog;

        /// <summary>
        /// Result of CheckDog.DetectDog, taken once when the window is built and not checked again
        /// anywhere in this class.
        /// </summary>
        public bool resultCheckDog;
        public OpenCoursePWin()
        {
            // The detection runs before InitializeComponent, so it happens before any control of
            // the window exists.
            checkDog = new CheckDog();
            resultCheckDog = checkDog.DetectDog();

            InitializeComponent();
        }

        /// <summary>
        /// Because InitTree is queued and runs only after this handler returns, the file tree's
        /// root already shows the course name that loadImsmanifestXML reads below.
        /// </summary>
        private void OpenCoursePWin_Load(object sender, EventArgs e)
        {
            // InitTree touches TrvChooseTree and is queued to the UI thread. The cross-thread
            // check is turned off here.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The skin file name comes from the app setting keyed by Constant.SkinName, trimmed
            // and resolved against the executable's folder, e.g. a value " blue.ssk " becomes
            // StartupPath\blue.ssk.
            string skinFile = Application.StartupPath + "\\" + System.Configuration.ConfigurationManager.AppSettings[Constant.SkinName].ToString().Trim(); 
            skinEngine1.SkinFile = skinFile;

            TreeInitTp();

            TsslSCORMStatus.Text = Constant.sCurSCORMVer;
            TsslSCORMStatus.ToolTipText = Constant.sCurSCORMVer;
            TsslEditPath.Text = Constant.sCurCoursePath;
            TsslEditPath.ToolTipText = Constant.sCurCoursePath;

            // Besides filling the course tree, this overwrites Constant.sCurCourseName with the
            // manifest's organization title.
            loadImsmanifestXML();

            // With the help provider set on the form, F1 opens this help file; TsbtnUserHelp_Click
            // opens the same file directly.
            hpMainForm.HelpNamespace = Application.StartupPath + "\\帮助.chm";
            hpMainForm.SetShowHelp(this, true);
        }

        /// <summary>
        /// 初始化文件树控件
        /// </summary>
        private void TreeInitTp()
        {
            // Fills the content file tree on the UI thread once loading has finished, so the form
            // reads the manifest without waiting for the disk scan.
            this.BeginInvoke(new MethodInvoker(InitTree));
        }

        /// <summary>
        /// The icons are added in the order disk, folder, file, so image indices 0, 1 and 2 here
        /// and in BindNode stand for those three.
        /// </summary>
        private void InitTree()
        {
            //  本目录下
            string sPath = Application.StartupPath + "\\";

            ImageList img = new ImageList();
            
            // Each icon is copied into a new Bitmap and the loaded image disposed, which releases
            // the file that Image.FromFile keeps open.
            Image im = Image.FromFile(sPath + "images\\disk.png");
            img.Images.Add(new System.Drawing.Bitmap(im));
            im.Dispose();

            im = Image.FromFile(sPath + "images\\folder.png");
            img.Images.Add(new System.Drawing.Bitmap(im));
            im.Dispose();

            im = Image.FromFile(sPath + "images\\file.png");
            img.Images.Add(new System.Drawing.Bitmap(im));
            im.Dispose();

            // Single and double clicks both go to TrvChooseTree_NodeMouseClick, which rereads an
            // already expanded folder; BeforeExpand fills a folder each time it opens.
            TrvChooseTree.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(TrvChooseTree_NodeMouseClick);
            TrvChooseTree.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(TrvChooseTree_NodeMouseClick);
            TrvChooseTree.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(TrvChooseTree_AfterSelect);
            TrvChooseTree.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(TrvChooseTree_BeforeExpand);
            TrvChooseTree.ImageList = img;

            // Only the course folder itself is listed now; the root's Tag holds the course path
            // just as each folder node's Tag holds its full path, which the expand handlers pass
            // back to BindNode.
            DevComponents.AdvTree.Node tn = new DevComponents.AdvTree.Node();
            tn.Text = Constant.sCurCourseName;
            TrvChooseTree.Nodes.Add(tn);
            tn.ImageIndex = 0;
            tn.Tag = Constant.sCurCoursePath;
            BindNode(tn, new DirectoryInfo(Constant.sCurCoursePath));
        }

        /// <summary>
        /// Replaces tn's children with one node per entry directly inside di; only one level is
        /// read, so deeper folders are listed only when the user opens them.
        /// </summary>
        private void BindNode(DevComponents.AdvTree.Node tn, DirectoryInfo di)
        {
            // Any I/O error, such as a denied folder or a Tag naming a file, is swallowed: the
            // node keeps the children added before the failure, or none if the listing itself
            // failed after Clear.
            try
            {
                tn.Nodes.Clear();
                FileSystemInfo[] fi = di.GetFileSystemInfos();
                DevComponents.AdvTree.Node tndir, tnfile;
                DirectoryInfo dirinfo;
                FileInfo fileinfo;
                foreach (FileSystemInfo fsinfo in fi)
                {
                    if (fsinfo is DirectoryInfo)  //判断是否为文件夹
                    {
                        dirinfo = fsinfo as DirectoryInfo;    //是文件夹即类型转换
                        tndir = new DevComponents.AdvTree.Node();
                        tndir.Text = dirinfo.Name;
                        tn.Nodes.Add(tndir);
                        tndir.ImageIndex = 1;

                        tndir.Tag = dirinfo.FullName;
                        // A folder with at least one entry gets a "Loading..." child so the tree
                        // draws an expand sign; the next BindNode on that folder clears the
                        // placeholder before listing the real entries.
                        if ((fsinfo as DirectoryInfo).GetFileSystemInfos().GetEnumerator().MoveNext())
                        {
                            tndir.Nodes.Add(new DevComponents.AdvTree.Node("Loading..."));    //有一个子文件(或文件夹)即在其下创建空白节点
                        }

                    }
                    if (fsinfo is FileInfo)    //判断是否为文件
                    {
                        fileinfo = fsinfo as FileInfo;    //是文件即类型转换
                        tnfile = new DevComponents.AdvTree.Node();
                        tnfile.Text = fileinfo.Name;
                        tn.Nodes.Add(tnfile);
                        tnfile.ImageIndex = 2;

                        // File nodes keep their full disk path in Tag; TrvChooseTree_AfterSelect
                        // turns it into a SCOs-relative href.
                        tnfile.Tag = fileinfo.FullName;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clicking a node that is already expanded lists its folder again, picking up files added
        /// on disk since it opened; collapsed nodes are left as they are.
        /// </summary>
        void TrvChooseTree_NodeMouseClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            if (e.Node.Expanded)
            {
                BindNode(e.Node, new DirectoryInfo(e.Node.Tag.ToString()));
            }
        }

        /// <summary>
        /// Relists the folder on every expansion, replacing the placeholder child that BindNode put
        /// there.
        /// </summary>
        void TrvChooseTree_BeforeExpand(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            BindNode(e.Node, new DirectoryInfo(e.Node.Tag.ToString()));
        }

        /// <summary>
        /// 当选中节点时触发 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TrvChooseTree_AfterSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            DevComponents.AdvTree.Node tn = e.Node;
            if (tn != null)
            {
                libBase xBase = new libBase();

                string fullpath = string.Empty;
                if (tn.Tag != null)
                {
                    fullpath = tn.Tag.ToString();
                    // Example: a Tag of D:\Course\SCOs\asset_01\index.html becomes
                    // SCOs/asset_01/index.html; a path with no SCOs segment comes back unchanged
                    // and then fails the SCOs/ test below.
                    string sRef = convertSCORMHref(fullpath);

                    string sExt = Path.GetExtension(sRef);
                    // The page is considered only when libBase.isFind reports a dot in the
                    // extension and a SCOs/ part in the href; otherwise dragging is disabled and
                    // the label cleared.
                    if (xBase.isFind(sExt, ".") && xBase.isFind(sRef, "SCOs/"))
                    {
                        List<string> arrSCOSuffix = new List<string>();
                        arrSCOSuffix.Add(".html");
                        arrSCOSuffix.Add(".htm");
                        arrSCOSuffix.Add(".shtml");

                        List<string> scoSuffix = arrSCOSuffix;

                        string[] arrSCO = sRef.Split('/');
                        // Draggable only with one of the three HTML extensions, compared in lower
                        // case, and sitting directly in a folder under SCOs:
                        // SCOs/asset_01/index.html splits into 3 parts and passes,
                        // SCOs/asset_01/pages/a.html splits into 4 and fails.
                        if (scoSuffix.Contains(sExt.ToLower()) && arrSCO.Length==3)
                        {
                            TrvChooseTree.DragDropEnabled = true;

                            // LblSuCaiPath carries the chosen href to the drop handler and to
                            // createTreeNode, so it holds the converted SCOs/... form, not the
                            // disk path.
                            LblSuCaiPath.Text = sRef;
                        }
                        else
                        {
                            TrvChooseTree.DragDropEnabled = false;

                            LblSuCaiPath.Text = "";
                        }
                        g_curSuCaiChoose = tn;
                    }
                    else
                    {
                        TrvChooseTree.DragDropEnabled = false;

                        LblSuCaiPath.Text = "";
                    }
                }
                else
                {
                    TrvChooseTree.DragDropEnabled = false;

                    LblSuCaiPath.Text = "";
                }
            }
        }

        /// <summary>
        /// 转换Href为SCORM课程组装中的标准Href
        /// </summary>
        /// <param name="sOldHref"></param>
        /// <returns></returns>
        private string convertSCORMHref(string sOldHref)
        {
            string sNewHref = sOldHref;
            string sRef = string.Empty;
            // Example: D:\Course\SCOs\sco_02\p.htm splits into D:, Course, SCOs, sco_02 and p.htm;
            // the loop builds SCOs/sco_02/p.htm/ and the trailing slash is trimmed.
            string[] sScos = sOldHref.Split('\\');
            bool bIsNew = false;
            for (int i = 0; i < sScos.Length; i++)
            {
                // The scos match ignores case, but the kept segments keep their own case, and
                // every segment from the first scos onward is joined, including any later scos.
                if (sScos[i].ToLower() == "scos")
                {
                    bIsNew = true;
                }
                if (bIsNew)
                {
                    sRef += sScos[i] + "/";
                }
            }
            // With no scos segment sRef stays empty and the original backslash path is returned
            // unchanged.
            if (sRef != string.Empty)
            {
                sNewHref = sRef.TrimEnd('/');
            }

            return sNewHref;
        }

        /// <summary>
        /// 加载课程包资源定义描述文件：imsmanifest.xml
        /// </summary>
        private void loadImsmanifestXML()
        {
            // Parses into a local document rather than docimsmanifest, so this only refreshes the
            // view and never alters the document the editing methods save.
            string imsmanifest = Constant.sCurCourseImsmanifestPath;

            libBase m_libBase = new libBase();
            XmlDocument doc = m_libBase.parseXML(imsmanifest);

            CoursePackage m_BLL = new CoursePackage();
            // Every XPath in this class uses the ns prefix, so each lookup needs a manager
            // obtained this way for its own document.
            XmlNamespaceManager nsMgr = m_BLL.parseImsmanifestXMLNamespace(doc);

            XmlNode nodeOrganization = getOrganizationNode(doc,nsMgr);

            // Only the first organization's title is read, and a missing title leaves the course
            // name empty; saveProjectImsmanifest later writes this name back as the organization
            // title.
            XmlNode nodeTitle = doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title", nsMgr);
            string sTitle = "";
            if (nodeTitle != null)
            {
                sTitle = nodeTitle.InnerText;
            }
            Constant.sCurCourseName = sTitle;

            // The tree is cleared and rebuilt wholly from the file on every reload, then ExpandAll
            // opens every level.
            TrvCourweS.Nodes.Clear();
            LoadCourseSXml(TrvCourweS.Nodes, nodeOrganization,nsMgr);

            TrvCourweS.ExpandAll();
        }

        /// <summary>
        /// 将imsmanifest.xml中的信息按格式写入Treeview中
        /// </summary>
        /// <param name="treeNodes">Treeview的Nodes属性</param>
        /// <param name="xmlNodes">XML中的某个节点</param>
        private void LoadCourseSXml(DevComponents.AdvTree.NodeCollection treeNodes, XmlNode xmlNodes, XmlNamespaceManager nsMgr)
        {
            // Recursive: each call turns xmlNodes, the organization or an item, into one tree node
            // named by its title child, then calls itself for each direct item child with the new
            // node's collection.
            string sTitle = string.Empty;
            string sTag = string.Empty;
            string sIdentifierref = string.Empty;
            string sIsvisible = string.Empty;
            string sIdentifier = string.Empty;

            libBase xBase = new libBase();

            /* Title */
            XmlNode TitleNode = xmlNodes.SelectSingleNode("./ns:title", nsMgr);

            XmlNode tnoode = null;
            /* Item */
            XmlNodeList ItemNodeList = xmlNodes.SelectNodes("./ns:item", nsMgr);

            DevComponents.AdvTree.Node childNode = new DevComponents.AdvTree.Node();
            XmlAttribute refAttrribe = null;
            if (TitleNode != null)
            {
                sTitle = TitleNode.InnerText;
                tnoode = TitleNode.ParentNode;
                // The title's parent is xmlNodes itself, so the attributes read are those of the
                // organization or item being loaded.
                refAttrribe = tnoode.Attributes["identifier"];
                if (refAttrribe != null)
                {
                    sIdentifier = refAttrribe.Value;
                }
                refAttrribe = tnoode.Attributes["identifierref"];
                if (refAttrribe != null)
                {
                    sIdentifierref = refAttrribe.Value;
                }
                refAttrribe = tnoode.Attributes["isvisible"];
                if (refAttrribe != null)
                {
                    sIsvisible = refAttrribe.Value;
                }
                // Tag layout used across the class is identifier,identifierref,isvisible; a linked
                // item gives e.g. ITEM-3,RES-3,true and an item without a link ITEM-4,,true. A
                // missing attribute leaves its slot empty but both commas remain, so Split(',')
                // yields three parts as long as no value holds a comma.
                sTag = sIdentifier + "," + sIdentifierref + "," + sIsvisible;

                childNode.Text = sTitle;
                childNode.Tag = sTag;
                childNode.Expanded = true;
                treeNodes.Add(childNode);
            }
            if (ItemNodeList != null && ItemNodeList.Count > 0)
            {
                foreach (XmlNode item in ItemNodeList)
                {
                    LoadCourseSXml(childNode.Nodes, item, nsMgr);
                }
            }
        }

        /// <summary>
        /// Works on text: the unprefixed scormtype attributes inside xmlNodes are renamed to the
        /// adlcp form for the current version and InnerXml is reassigned so the children are
        /// reparsed. For SCORM 2004, scormtype="sco" becomes adlcp:scormType="sco"; names already
        /// written as adlcp:scormtype are untouched, since a colon, not a space, precedes them. It
        /// then saves docimsmanifest, so xmlNodes must belong to that document.
        /// </summary>
        private void clearXmlnsAttribuit(XmlNode xmlNodes, XmlNamespaceManager nsMgr)
        {
            string sText = xmlNodes.InnerXml;
            string strText = sText.Replace(" scormtype", " adlcp:" + getAdlcpScormType());

            xmlNodes.InnerXml = strText;

            saveDocimsmanifestNode();
        }

        /// <summary>
        /// Maps Constant.iCurSCORMVer to the attribute's local name: 0, used for 1.1 and 1.2
        /// manifests, gives scormtype, 1 for 2004 gives scormType, and any other value an empty
        /// string.
        /// </summary>
        private string getAdlcpScormType()
        {
            string sScormtype = string.Empty;
            if (Constant.iCurSCORMVer == 0)
            {
                sScormtype = "scormtype";
            }
            else if (Constant.iCurSCORMVer == 1)
            {
                sScormtype = "scormType";
            }
            return sScormtype;
        }
        /// <summary>
        /// 根据 identifier 获得对应的 resource 节点
        /// </summary>
        /// <param name="sIdentifierID"></param>
        /// <returns></returns>
        private XmlNode getScormNodeType(string sIdentifierID)
        {
            // Parses the manifest from disk into its own document on every call, so the returned
            // resource is only for reading; changes to it are never saved. An empty id returns
            // null without a lookup.
            XmlNode selectNode = null;

            string imsmanifest = Constant.sCurCourseImsmanifestPath;

            libBase m_libBase = new libBase();
            XmlDocument doc = m_libBase.parseXML(imsmanifest);

            CoursePackage m_BLL = new CoursePackage();
            XmlNamespaceManager nsMgr = m_BLL.parseImsmanifestXMLNamespace(doc);

            if (sIdentifierID.Length > 0)
            {
                XmlNode resourceOfNode = getResourcesOfNode(doc ,sIdentifierID, nsMgr);
                if (resourceOfNode != null)
                {
                    selectNode = resourceOfNode;
                }
            }

            return selectNode;
        }

        /// <summary>
        /// A sibling needs a parent to attach to, so the root, which stands for the organization
        /// and has no Parent, is refused.
        /// </summary>
        private void BtnAddNode_Click(object sender, EventArgs e)
        {
            if ((this.TrvCourweS.SelectedNode != null) && (this.TrvCourweS.SelectedNode.Parent != null))
            {
                createTreeNode(true);
                // After the insert the new item has no resource link yet, so the href and
                // reference boxes are emptied.
                TxtHref.Text = "";
                TxtReference.Text = "";
            }
            else
            {
                MessageBox.Show("不允许新建根节点。");
            }
        }

        private void BtnAddSubNode_Click(object sender, EventArgs e)
        {
            // Children may be added under any selected node, the root included, where they become
            // top-level items of the organization.
            createTreeNode(false);
            TxtHref.Text = "";
            TxtReference.Text = "";
        }

        /// <summary>
        /// 创建一个新节点
        /// </summary>
        /// <param name="bIsSameLevel">新节点是否将添加到当前节点的上级目录下，即当前节点的同级目录。true：同级目录添加；false：子目录添加</param>
        private void createTreeNode(bool bIsSameLevel)
        {
            string sTag = string.Empty;
            string sIdentifier = string.Empty;
            string sIdentifierref = string.Empty;
            string sIsvisible = string.Empty;
            string sScormtype = string.Empty;

            libBase m_libBase = new libBase();

            // LblSuCaiPath shows the literal 无 when no page is chosen; the designer sets that text
            // and BtnSubmit_Click sets it again after each submit.
            string sCheckHref = LblSuCaiPath.Text.Trim();
            if (sCheckHref != "无")
            {
                //  选择的目标为SCORM模板资源路径
                TxtHref.Text = LblSuCaiPath.Text.Trim();
                TxtHref.Text = "";
            }
            string sel_href = TxtHref.Text.Trim();
            sel_href = "";
            // bIsFolderNode decides whether the new item gets an identifierref and a resource
            // element of its own.
            bool bIsFolderNode = sel_href == string.Empty;
            string chooseFullPath = Constant.sCurCoursePath + "\\" + sel_href.Replace("/", "\\");
            if (!bIsFolderNode)
            {
                
                string fileFullPath = Constant.sCurCoursePath + "\\" + sel_href.Replace("/", "\\");
                string sFullFileName = fileFullPath;
                string sExt = Path.GetExtension(sFullFileName);
                string sPath = Path.GetDirectoryName(sFullFileName);
                if (sExt == ".html" || sExt == ".htm")
                {
                    int iSCORMVer = Constant.iCurSCORMVer;
                    string sfile1 = string.Empty;
                    string sfile2 = string.Empty;
                    string sscript_path = string.Empty;
                    string sfunctions_path = string.Empty;
                    string sScriptedDir = string.Empty;
                    if (iSCORMVer == 0)
                    {
                        sfile1 = Application.StartupPath + "\\templates\\scorm\\1.2js\\APIWrapper.js";
                        sfile2 = Application.StartupPath + "\\templates\\scorm\\1.2js\\SCOFunctions.js";

                        string[] dirs =  Directory.GetDirectories(Path.GetFullPath(sPath).ToString());  
                        bool bIsExist = false;  
                        foreach (string dir in dirs)  
                        {  
                            sScriptedDir = Path.GetFileName(dir);
                            if (sScriptedDir.ToLower().Contains("script"))
                            {
                                bIsExist = true;
                                break;
                            }
                        }
                        if (bIsExist)
                        {
                            sscript_path = sPath + "\\"+ sScriptedDir + "\\APIWrapper.js";
                            sfunctions_path = sPath + "\\" + sScriptedDir + "\\SCOFunctions.js";
                        }
                        else
                        {
                            Directory.CreateDirectory(sPath + "\\scripts");
                            sScriptedDir = "scripts";
                            sscript_path = sPath + "\\scripts\\APIWrapper.js";
                            sfunctions_path = sPath + "\\scripts\\SCOFunctions.js";
                        }
                        //  Copy SCORM脚本文件
                        bool b1 = m_libBase.copyFile(sfile1, sscript_path);
                        if (b1)
                        {
                            bool b2 = m_libBase.copyFile(sfile2, sfunctions_path);
                            if (b2)
                            {
                                //  动态修改HTML文件，使HTML页面与LMS交互
                                FileStream fileHTMLR = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read);
                                FileStream EncConfigureR = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read);
                                string sCodingType = EncodingType.GetType(EncConfigureR).WebName;
                                StreamReader srHTML = new StreamReader(fileHTMLR, System.Text.Encoding.GetEncoding(sCodingType));
                                string strHTMLText = srHTML.ReadToEnd();

                                string sStartFlag = "<head>";
                                string sEndFlag = "</head>";
                                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("(?<=(" + sStartFlag + "))[.\\s\\S]*?(?=(" + sEndFlag + "))", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);
                                string match = r.Match(strHTMLText).Value;

                                if (!match.ToLower().Contains("scofunctions"))
                                {
                                    string script = "\r\n<script src=\"" + sScriptedDir + "/SCOFunctions.js\" type=\"text/javascript\"></script>\r\n\r\n<script src=\"" + sScriptedDir + "/APIWrapper.js\" type=\"text/javascript\"></script>\r\n";
                                    string strReplace = match + script;

                                    strHTMLText = System.Text.RegularExpressions.Regex.Replace(strHTMLText, "(?<=(" + sStartFlag + "))[.\\s\\S]*?(?=(" + sEndFlag + "))", strReplace);
                                }

                                string sStartBodyFlag = "<body>";
                                string sEndBodyFlag = "</body>";
                                System.Text.RegularExpressions.Regex rBody = new System.Text.RegularExpressions.Regex("(?<=(" + sStartBodyFlag + "))[.\\s\\S]*?(?=(" + sEndBodyFlag + "))", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);
                                string bodyMatch = rBody.Match(strHTMLText).Value;
                                if (!bodyMatch.ToLower().Contains("window.onunload"))
                                {
                                    string bodyScript = @"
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
                                    string bodyStrReplace = bodyMatch + bodyScript;

                                    strHTMLText = System.Text.RegularExpressions.Regex.Replace(strHTMLText, "(?<=(" + sStartBodyFlag + "))[.\\s\\S]*?(?=(" + sEndBodyFlag + "))", bodyStrReplace);
                                }
                                srHTML.Close();
                                fileHTMLR.Close();

                                FileStream fileHTMLW = new FileStream(sFullFileName, FileMode.Create, FileAccess.Write);
                                StreamWriter swHTML = new StreamWriter(fileHTMLW, System.Text.Encoding.GetEncoding(sCodingType));
                                swHTML.Write(strHTMLText);
                                swHTML.Flush();
                                swHTML.Close();
                                swHTML.Dispose();
                                fileHTMLW.Dispose();
                            }
                        }
                    }
                    else if (iSCORMVer == 1)
                    {
                        sfile1 = Application.StartupPath + "\\templates\\scorm\\2004js\\SCORMAPI.js";

                        string[] dirs =  Directory.GetDirectories(Path.GetFullPath(sPath).ToString());  
                        bool bIsExist = false;  
                        foreach (string dir in dirs)  
                        {  
                            sScriptedDir = Path.GetFileName(dir);
                            if (sScriptedDir.ToLower().Contains("script"))
                            {
                                bIsExist = true;
                                break;
                            }
                        }
                        if (bIsExist)
                        {
                            sscript_path = sPath + "\\" + sScriptedDir + "\\SCORMAPI.js";
                        }
                        else
                        {
                            Directory.CreateDirectory(sPath + "\\scripts");
                            sScriptedDir = "scripts";
                            sscript_path = sPath + "\\scripts\\SCORMAPI.js";
                        }
                        //  Copy SCORM脚本文件
                        bool b1 = m_libBase.copyFile(sfile1, sscript_path);
                        if (b1)
                        {
                            //  动态修改HTML文件，使HTML页面与LMS交互
                            FileStream fileHTMLR = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read);
                            FileStream EncConfigureR = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read);
                            string sCodingType = EncodingType.GetType(EncConfigureR).WebName;
                            StreamReader srHTML = new StreamReader(fileHTMLR, System.Text.Encoding.GetEncoding(sCodingType));
                            string strHTMLText = srHTML.ReadToEnd();

                            string sStartFlag = "<head>";
                            string sEndFlag = "</head>";
                            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("(?<=(" + sStartFlag + "))[.\\s\\S]*?(?=(" + sEndFlag + "))", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);
                            string match = r.Match(strHTMLText).Value;
                            if (!match.ToLower().Contains("scormapi"))
                            {
                                string script = "\r\n<script src=\"" + sScriptedDir + "/SCORMAPI.js\" type=\"text/javascript\"></script>\r\n";
                                string strReplace = match + script;

                                strHTMLText = System.Text.RegularExpressions.Regex.Replace(strHTMLText, "(?<=(" + sStartFlag + "))[.\\s\\S]*?(?=(" + sEndFlag + "))", strReplace);
                            }

                            string sStartBodyFlag = "<body>";
                            string sEndBodyFlag = "</body>";
                            System.Text.RegularExpressions.Regex rBody = new System.Text.RegularExpressions.Regex("(?<=(" + sStartBodyFlag + "))[.\\s\\S]*?(?=(" + sEndBodyFlag + "))", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);
                            string bodyMatch = rBody.Match(strHTMLText).Value;
                            if (!bodyMatch.Contains("SCOFinish"))
                            {
                                string bodyScript = @"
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
                                string bodyStrReplace = bodyMatch + bodyScript;

                                strHTMLText = System.Text.RegularExpressions.Regex.Replace(strHTMLText, "(?<=(" + sStartBodyFlag + "))[.\\s\\S]*?(?=(" + sEndBodyFlag + "))", bodyStrReplace);
                            }

                            srHTML.Close();
                            fileHTMLR.Close();

                            FileStream fileHTMLW = new FileStream(sFullFileName, FileMode.Create, FileAccess.Write);
                            StreamWriter swHTML = new StreamWriter(fileHTMLW, System.Text.Encoding.GetEncoding(sCodingType));
                            swHTML.Write(strHTMLText);
                            swHTML.Flush();
                            swHTML.Close();
                            swHTML.Dispose();
                            fileHTMLW.Dispose();
                        }
                    }
                }

                sScormtype = getScormtypeTypeString(sel_href);
            }

            // A non-empty href must name an existing file under the course folder, otherwise
            // nothing is changed and the method returns.
            if ((sel_href != string.Empty) && !File.Exists(chooseFullPath))
            {
                MessageBox.Show("选择的SCO/Asset(.html)起始页文件不存在，请重新选择。");
                return;
            }
            //  初始化
            DevComponents.AdvTree.Node currentNode = g_curCourseChoose;
            string choosetext = "新节点";
            DevComponents.AdvTree.Node treenode = new DevComponents.AdvTree.Node(choosetext);

            // Both ids are generated even for a folder node; the resource id is then left out of
            // the Tag and the XML.
            sIdentifier = m_libBase.generateSCORMIdentifierID(0);
            sIdentifierref = m_libBase.generateSCORMIdentifierID(1);
            sIsvisible = "true";
            //  将 sIdentifier ，sIdentifierref ，sIsvisible 拼接成字符串 
            sTag = sIdentifier + "," + (bIsFolderNode ? string.Empty : sIdentifierref) + "," + sIsvisible;
            // Example: a folder node gets a Tag like ID,,true with an empty middle slot, the same
            // shape LoadCourseSXml builds for an item without identifierref.
            treenode.Tag = sTag;
            if (this.TrvCourweS.SelectedNode != null)
            {
                // The tree insert mirrors the XML insert below: a sibling goes to the end of the
                // selected node's parent, a child to the end of the selected node.
                if (bIsSameLevel)
                {
                    this.TrvCourweS.SelectedNode.Parent.Nodes.Add(treenode);
                }
                else
                {
                    this.TrvCourweS.SelectedNode.Nodes.Add(treenode);
                }
                this.TrvCourweS.Focus();
                this.TrvCourweS.SelectedNode = treenode;
                string[] arrNameSpace = getArrNameSpace();

                //  操作目录树imsmanifest.xml中的数据
                string imsmanifest = Constant.sCurCourseImsmanifestPath;
                // The shared document is reloaded from disk before editing, since the save at the
                // end overwrites the file with it.
                docimsmanifest = m_libBase.parseXML(imsmanifest);

                CoursePackage m_BLL = new CoursePackage();
                XmlNamespaceManager nsMgr = m_BLL.parseImsmanifestXMLNamespace(docimsmanifest);

                // The organization element is the default XML parent, kept when the selected node
                // is the root at Level 0.
                XmlNode nodeOrganizationSelect = getOrganizationNode(nsMgr);
                // When a linked item receives a child that will carry a resource, the item gives
                // up its own link: its identifierref is removed and the matching resource deleted.
                // An item without identifierref throws on the attribute read, and the catch leaves
                // the document as it was.
                if (currentNode != null && !bIsSameLevel && !bIsFolderNode)
                {
                    string[] recentXmlVal = currentNode.Tag.ToString().Split(',');

                    /* 判断选择的是否为资源组 */
                    if (currentNode.Level > 0)
                    {
                        // Items are found by the identifier in slot 0 of the Tag, searched at any
                        // depth below the organization.
                        nodeOrganizationSelect = getOrganizationItemNode(recentXmlVal[0], nsMgr);

                        try
                        {
                            string recentIdentifierref = nodeOrganizationSelect.Attributes["identifierref"].Value;
                            nodeOrganizationSelect.Attributes.RemoveNamedItem("identifierref");

                            XmlNode OldResource = getResourcesOfNode(recentIdentifierref,nsMgr);
                            getResourcesNode(nsMgr).RemoveChild(OldResource);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // Otherwise the selected item, or the organization when the root is selected,
                    // becomes the XML anchor.
                    string[] recentXmlVal = currentNode.Tag.ToString().Split(',');

                    /* 判断选择的是否为资源组 */
                    if (currentNode.Level > 0)
                    {
                        nodeOrganizationSelect = getOrganizationItemNode(recentXmlVal[0], nsMgr);
                    }
                }

                /* Item */
                XmlElement nodeItem = docimsmanifest.CreateElement("item", arrNameSpace[0]);
                // The same attribute set that LoadCourseSXml reads back into a Tag: identifier,
                // identifierref only for linked items, and isvisible.
                nodeItem.SetAttribute("identifier", sIdentifier);
                if (!bIsFolderNode)
                {
                    nodeItem.SetAttribute("identifierref", sIdentifierref);
                }
                nodeItem.SetAttribute("isvisible", sIsvisible);

                /* Title */
                XmlElement nodeTitle = docimsmanifest.CreateElement("title", arrNameSpace[0]);
                // Every new item starts titled 新节点; the user renames it in TxtNodeName, which gets
                // focus at the end, and confirms with BtnSubmit_Click.
                nodeTitle.InnerText = choosetext;

                nodeItem.AppendChild(nodeTitle);

                if (bIsSameLevel)
                {
                    // A sibling is appended to the selected item's XML parent, so it lands after
                    // the last sibling, matching the tree's Add above; with A, B, C and B selected
                    // the order becomes A, B, C, new.
                    nodeOrganizationSelect.ParentNode.AppendChild(nodeItem);
                }
                else
                {
                    nodeOrganizationSelect.AppendChild(nodeItem);
                }

                /*resources/resource */
                if (!bIsFolderNode)
                {
                    if (!bIsFolderNode)
                    {
                        // The resource goes under manifest/resources with the generated resource
                        // id, which is the value the item's identifierref holds.
                        nodeOrganizationSelect = getResourcesNode(nsMgr);
                        nodeItem = docimsmanifest.CreateElement("resource", arrNameSpace[0]);
                        nodeItem.SetAttribute("identifier", sIdentifierref);
                        nodeItem.SetAttribute("type", Constant.sScoType);
                        nodeItem.SetAttribute("href", sel_href);
                        nodeItem.SetAttribute("adlcp:scormtype", sScormtype);

                        // One file child is added for each file the start page references.
                        nodeItem = createResourceFileNode(sel_href, nodeItem);

                        nodeOrganizationSelect.AppendChild(nodeItem);
                    }
                }
                // Saved once here and again inside clearXmlnsAttribuit after the scormtype
                // attributes are renamed.
                saveDocimsmanifestNode();

                // nodeOrganizationSelect is the resources element when a resource was added,
                // otherwise the item or organization that received the new item; only that
                // subtree's text is rewritten.
                clearXmlnsAttribuit(nodeOrganizationSelect, nsMgr);

                if (sCheckHref != "无")
                {
                    //  选择的目标为SCORM模板资源路径
                    TxtHref.Text = LblSuCaiPath.Text.Trim();
                }
                // Focus moves to the name box with its text selected, ready to replace the default
                // title.
                TxtNodeName.Focus();
                TxtNodeName.SelectAll();
            }
            else
            {
                MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
            }
        }

        /// <summary>
        /// 根据 sHref 得到新创建的 resource/file 节点
        /// </summary>
        /// <param name="sHref"></param>
        /// <returns></returns>
        private XmlElement createResourceFileNode(string sHref, XmlElement nodeItem)
        {
            // Creates the file elements with the field docimsmanifest, so nodeItem must belong to
            // that document; XmlNode.AppendChild throws for a node from another document.
            XmlElement nodeFile;

            string[] arrNameSpace = getArrNameSpace();

            string fileFullPath = Constant.sCurCoursePath + "\\" + sHref;

            libBase m_libBase = new libBase();
            string[] sRefs = m_libBase.getHTMLReferFiles(fileFullPath);
            string fileNodePath = Path.GetDirectoryName(fileFullPath);
            // Example with course folder D:\C and href SCOs/a01/index.html: the relative folder is
            // SCOs/a01 once slashes are unified, and a reference images\bg.png becomes the file
            // href SCOs/a01/images/bg.png.
            string sRelativeFilePath = fileNodePath.Replace(Constant.sCurCoursePath + "\\", "");

            for (int i = 0; i < sRefs.Length; i++)
            {
                nodeFile = docimsmanifest.CreateElement("file", arrNameSpace[0]);
                string sFileHref = sRelativeFilePath.Replace("\\", "/") + "/" + sRefs[i].Replace("\\", "/");
                nodeFile.SetAttribute("href", sFileHref);
                // Drops any literal xmlns attribute on the resource; this runs only when the page
                // has at least one reference.
                nodeItem.RemoveAttribute("xmlns");
                nodeItem.AppendChild(nodeFile);
            }
            return nodeItem;
        }

        /// <summary>
        /// 根据 sHref 修改资源文件/file节点
        /// </summary>
        /// <param name="sHref"></param>
        /// <param name="nodeItem"></param>
        /// <returns></returns>
        private XmlNode updateResourceFileNode(string sHref, XmlNode nodeItem)
        {
            // Same file-list build as createResourceFileNode, for an existing resource; its
            // callers remove the old children first so entries are not duplicated.
            XmlElement nodeFile;

            string[] arrNameSpace = getArrNameSpace();

            string fileFullPath = Constant.sCurCoursePath + "\\" + sHref;

            libBase m_libBase = new libBase();
            string[] sRefs = m_libBase.getHTMLReferFiles(fileFullPath);
            string fileNodePath = Path.GetDirectoryName(fileFullPath);
            string sRelativeFilePath = fileNodePath.Replace(Constant.sCurCoursePath + "\\", "");

            for (int i = 0; i < sRefs.Length; i++)
            {
                nodeFile = docimsmanifest.CreateElement("file", arrNameSpace[0]);
                string sFileHref = sRelativeFilePath.Replace("\\", "/") + "/" + sRefs[i].Replace("\\", "/");
                nodeFile.SetAttribute("href", sFileHref);

                nodeItem.AppendChild(nodeFile);
            }
            return nodeItem;
        }

        /// <summary>
        /// Index 0 of the chosen array is the namespace URI for every element this class creates;
        /// any version other than 0 or 1 keeps Xmlns12.
        /// </summary>
        private string[] getArrNameSpace()
        {
            string[] arrNameSpace = Constant.Xmlns12;
            if (Constant.iCurSCORMVer == 0)
            {
                arrNameSpace = Constant.Xmlns12;
            }
            else if (Constant.iCurSCORMVer == 1)
            {
                arrNameSpace = Constant.Xmlns2004;
            }

            return arrNameSpace;
        }

        private void BtnDelNode_Click(object sender, EventArgs e)
        {
            if (this.TrvCourweS.SelectedNode != null)
            {
                // The root stands for the organization element and is never deleted.
                if (this.TrvCourweS.SelectedNode.Level != 0)
                {
                    string sseltag = TrvCourweS.SelectedNode.Tag.ToString();
                    string[] recentXmlVal = sseltag.Split(',');
                    string recentIdentifier = recentXmlVal[0];

                    //  操作目录树imsmanifest.xml中的数据
                    string imsmanifest = Constant.sCurCourseImsmanifestPath;
                    // Load refreshes the shared document from disk; delOrganizationItemNode then
                    // edits and saves it.
                    docimsmanifest.Load(imsmanifest);

                    CoursePackage m_BLL = new CoursePackage();
                    XmlNamespaceManager nsMgr = m_BLL.parseImsmanifestXMLNamespace(docimsmanifest);

                    // The XML item and its resources are removed and saved first, then the tree
                    // node, and loadImsmanifestXML rebuilds the tree from the saved file so both
                    // agree.
                    delOrganizationItemNode(recentIdentifier,nsMgr); 
                    this.TrvCourweS.SelectedNode.Remove();
                    TrvCourweS.Refresh();
                    loadImsmanifestXML();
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
        /// 向上移动节点   
        /// </summary>   
        /// <param name="node"></param>   
        private void SetTreeNodeUp(DevComponents.AdvTree.Node node)
        {
            // The first child has nothing above it and is left where it is.
            if (node == null || node.PrevNode == null)
                return;
            // Moves by copy: a deep copy is inserted at the previous sibling's index, pushing that
            // sibling down, then the original is removed. With A, B, C and C moving up, the copy
            // goes to index 1 giving A, C', B, C, and removing C leaves A, C', B.
            DevComponents.AdvTree.Node pNode = node.DeepCopy();
            if (node.PrevNode.PrevNode != null)
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.PrevNode.Index, pNode);
                else
                    node.TreeControl.Nodes.Insert(node.PrevNode.Index, pNode);
            }
            else
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.PrevNode.Index, pNode);
                else
                    node.TreeControl.Nodes.Insert(node.PrevNode.Index, pNode);
            }
            // The copy is selected before the original is removed, so the selection follows the
            // moved node.
            node.TreeControl.SelectedNode = pNode;
            node.Remove();
        }
        /// <summary>   
        /// 向下移动节点   
        /// </summary>   
        /// <param name="node"></param>   
        private void SetTreeNodeDown(DevComponents.AdvTree.Node node)
        {
            //添加一个当前节点的副本   
            if (node == null || node.NextNode == null)
                return;
            // The copy goes in front of the sibling after next: with A, B, C and A moving down, it
            // is inserted at index 2 giving A, B, A', C, and removing A leaves B, A', C.
            DevComponents.AdvTree.Node pNode = node.DeepCopy();
            if (node.NextNode.NextNode != null)
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.NextNode.NextNode.Index, pNode);
                else
                    node.TreeControl.Nodes.Insert(node.NextNode.NextNode.Index, pNode);
            }
            else
            {
                // When the next sibling is the last one, the copy is appended at the end instead.
                if (node.Parent != null)
                    node.Parent.Nodes.Add(pNode);
                else
                    node.TreeControl.Nodes.Add(pNode);
            }
            node.TreeControl.SelectedNode = pNode;
            node.Remove();
        }   
        /// <summary>
        /// 上移一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMoveTop_Click(object sender, EventArgs e)
        {
            if (this.TrvCourweS.SelectedNode != null)
            {
                // Only the tree moves; saveProjectImsmanifest(false) then rebuilds the
                // organization element from the tree's order and Tags and saves without a message.
                SetTreeNodeUp(TrvCourweS.SelectedNode);
                saveProjectImsmanifest(false);
            }
            else
            {
                MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
            }
        }

        /// <summary>
        /// 下移一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMovebottom_Click(object sender, EventArgs e)
        {
            if (this.TrvCourweS.SelectedNode != null)
            {
                // As for moving up: the tree changes first, then the organization is silently
                // rebuilt from it.
                SetTreeNodeDown(TrvCourweS.SelectedNode);
                saveProjectImsmanifest(false);
            }
            else
            {
                MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
            }
        }

        /// <summary>
        /// 预览知识点
        /// </summary>
        private void previewKnowledge()
        {
            DevComponents.AdvTree.Node currentNode = TrvCourweS.SelectedNode;
            if (currentNode != null)
            {
                libBase libB = new libBase();

                // Slot 1 of the Tag is the identifierref; a folder node has it empty and is
                // refused below.
                string fullpath = currentNode.Tag.ToString();
                string[] xmlVal = fullpath.Split(',');

                string sNodeText = currentNode.Text;

                string sIdentifier = xmlVal[0];
               
                string sIdentifierref = xmlVal[1];

                string sIsVisible = xmlVal[2];

                if (sIdentifierref.Trim().Length > 0)
                {
                    // The resource comes from a fresh parse of the file, so the preview uses the
                    // saved href; if no resource matches, nothing happens.
                    XmlNode nodeOrganizationResource = getScormNodeType(sIdentifierref);
                    if (nodeOrganizationResource != null)
                    {
                        // Example: href SCOs/a01/index.html with course D:\C gives the folder
                        // D:\C\SCOs\a01; the whole folder is copied for the preview, not only the
                        // start page.
                        string fileFullPath = Constant.sCurCoursePath + "\\" + Path.GetDirectoryName(nodeOrganizationResource.Attributes["href"].Value.Replace("/", "\\"));

                        string apppath = Application.StartupPath + "\\preview\\courseware\\content\\";
                        string appfilename = Application.StartupPath + "\\preview\\Start.exe";

                        // The preview content folder is deleted and recreated each time so no
                        // files from an earlier preview remain.
                        libB.deleteDirectory(apppath);

                        Directory.CreateDirectory(apppath);

                        if (Directory.Exists(fileFullPath))
                        {
                            libB.copyDirectory(fileFullPath, apppath, false);

                            FileInfo[] fileinfo_html = libB.getDirectoryFiles(apppath, "html");
                            
                            FileInfo[] fileinfo_htm = libB.getDirectoryFiles(apppath, "htm");

                            string firsthtml = string.Empty;
                            // The first .html file in the list returned by getDirectoryFiles is
                            // preferred, then the first .htm one.
                            if (fileinfo_html.Length > 0)
                            {
                                firsthtml = fileinfo_html[0].FullName;
                            }
                            else if (fileinfo_htm.Length > 0)
                            {
                                firsthtml = fileinfo_htm[0].FullName;
                            }
                            else
                            {
                                MessageBox.Show("文件不存在，无法预览。");
                            }

                            if (File.Exists(firsthtml))
                            {
                                // The chosen page is renamed to index.html unless the folder
                                // already has a file of that name, in which case the existing one
                                // is kept.
                                string sIndex = Path.GetDirectoryName(firsthtml) + "\\index.html";
                                if (!File.Exists(sIndex))
                                    File.Move(firsthtml, sIndex);
                            }

                            // Start.exe in the preview folder is started with no arguments and
                            // shows whatever was copied above.
                            libB.excuteCMD(appfilename,string.Empty);
                        }
                        else
                        {
                            MessageBox.Show("选中知识点的目录不存在，请仔细检查，是否有此目录：\n\r" + fileFullPath);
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
            libBase libB = new libBase();
            string sCoursePath = Constant.sCurCoursePath;
            
            string apppath = Application.StartupPath + "\\previewCourseware\\content\\courseware\\";
            string appfilename = Application.StartupPath + "\\previewCourseware\\Start.exe";

            // Read-only flags are cleared before the previous copy is deleted; then the whole
            // course folder is copied again and previewCourseware\Start.exe is started.
            libB.removeFileReadOnly(apppath);

            libB.deleteDirectory(apppath);

            Directory.CreateDirectory(apppath);
            
            // If the course folder is missing, the emptied preview folder is left behind and
            // nothing is launched.
            if (Directory.Exists(sCoursePath))
            {
                libB.copyDirectory(sCoursePath, apppath, false);

                libB.excuteCMD(appfilename, string.Empty);
            }            
        }
        private void BtnOpenknowlodge_Click(object sender, EventArgs e)
        {
            previewKnowledge();
        }

        /// <summary>
        /// 根据identifier查询item节点
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        private XmlNode getOrganizationItemNode(string identifier, XmlNamespaceManager nsMgr)
        {
            // Searches items at any depth below the first organization for one whose identifier
            // equals the text placed inside the double quotes. This overload reads the field
            // docimsmanifest, so callers load or parse it first.
            XmlNode selectNode = docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr).SelectSingleNode(".//ns:item[@identifier=\"" + identifier + "\"]", nsMgr);
            return selectNode;
        }
        /// <summary>
        /// 根据identifier查询item节点
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="identifier"></param>
        /// <returns></returns>
        private XmlNode getOrganizationItemNode(XmlDocument doc, string identifier, XmlNamespaceManager nsMgr)
        {
            // Same search on a passed document instead of the shared field.
            XmlNode selectNode = doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr).SelectSingleNode(".//ns:item[@identifier=\"" + identifier + "\"]", nsMgr);
            return selectNode;
        }
        /// <summary>
        /// 获取organization节点
        /// </summary>
        private XmlNode getOrganizationNode(XmlNamespaceManager nsMgr)
        {
            // Returns the first organization of the shared document, or null if there is none.
            return docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
        }
        /// <summary>
        /// 获取organization节点
        /// </summary>
        private XmlNode getOrganizationNode(XmlDocument doc, XmlNamespaceManager nsMgr)
        {
            // Same lookup on a passed document, used by loadImsmanifestXML on its own parse.
            return doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
        }
        /// <summary>
        /// 根据identifierref查询resources/resource节点
        /// </summary>
        /// <param name="sIdentifierref"></param>
        /// <returns></returns>
        private XmlNode getResourcesOfNode(string sIdentifierref, XmlNamespaceManager nsMgr)
        {
            // Looks only at resources/resource directly under the root element, matching a
            // resource's identifier against an item's identifierref value.
            return docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdentifierref + "\"]",nsMgr);
        }
        /// <summary>
        /// 根据identifierref查询resources/resource节点
        /// </summary>
        /// <param name="sIdentifierref"></param>
        /// <returns></returns>
        private XmlNode getResourcesOfNode(XmlDocument doc,string sIdentifierref, XmlNamespaceManager nsMgr)
        {
            // Same lookup on a passed document, used by getScormNodeType on its own parse.
            return doc.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdentifierref + "\"]",nsMgr);
        }
        /// <summary>
        /// 获取resources节点
        /// </summary>
        /// <returns></returns>
        private XmlNode getResourcesNode(XmlNamespaceManager nsMgr)
        {
            return docimsmanifest.SelectSingleNode("/ns:manifest/ns:resources", nsMgr);
        }
        /// <summary>
        /// 获取resources节点
        /// </summary>
        /// <returns></returns>
        private XmlNode getResourcesNode(XmlDocument doc, XmlNamespaceManager nsMgr)
        {
            return doc.SelectSingleNode("/ns:manifest/ns:resources", nsMgr);
        }

        /// <summary>
        /// Overwrites the manifest file with docimsmanifest; each caller reloads that document from
        /// the same path before editing, so changes saved earlier are kept.
        /// </summary>
        private void saveDocimsmanifestNode()
        {
            //*** 保存（覆盖原先的课程的树型数据到[XML文件]）
            docimsmanifest.Save(Constant.sCurCourseImsmanifestPath);
        }

        /// <summary>
        /// 提交课程目录编辑内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            // g_curCourseChoose only gates the action; the item actually edited is found by the
            // identifier shown in TxtIdentfier, which TrvCourweS_AfterSelect fills.
            DevComponents.AdvTree.Node currentNode = g_curCourseChoose;

            string newName = TxtNodeName.Text.Trim();
            string newHref = TxtHref.Text.Trim();
            string newRef = TxtReference.Text.Trim();

            string sIdentifier = TxtIdentfier.Text.Trim();

            if (currentNode != null)
            {
                //  操作目录树imsmanifest.xml中的数据
                string imsmanifest = Constant.sCurCourseImsmanifestPath;
                // The shared document is reloaded before the edit, since the save below overwrites
                // the file with it.
                docimsmanifest.Load(imsmanifest);

                CoursePackage m_BLL = new CoursePackage();
                XmlNamespaceManager nsMgr = m_BLL.parseImsmanifestXMLNamespace(docimsmanifest);

                XmlNode nodeOrganizationItem = getOrganizationItemNode(sIdentifier, nsMgr);
                XmlNode nodeOrganizationTitle = nodeOrganizationItem.SelectSingleNode("./ns:title", nsMgr);
                bool bUpdateHref = false;
                // A node without a reference is a folder item, so only its title changes.
                if (string.IsNullOrEmpty(newRef))
                {
                    /* 判断 title 是否存在 */
                    if (nodeOrganizationTitle != null)
                    {
                        nodeOrganizationTitle.InnerText = newName;
                    }
                }
                else
                {
                    // With a reference the title changes too, and a non-empty href also updates
                    // the linked resource.
                    if (!string.IsNullOrEmpty(newHref))
                    {
                        /*获取原资源文件 */
                        bUpdateHref = true;

                    }
                    /* 判断 title 是否存在 */
                    if (nodeOrganizationTitle != null)
                    {
                        nodeOrganizationTitle.InnerText = newName;
                    }

                    if (bUpdateHref)
                    {
                        string recenthref;
                        string recentXmlVal = currentNode.Tag.ToString();
                        string[] xmlVal = recentXmlVal.Split(',');

                        // The resource is looked up by the reference text, which is the item's
                        // identifierref.
                        XmlNode nodeOrganizationResource = getResourcesOfNode(newRef, nsMgr);
                        if (nodeOrganizationResource != null)
                        {
                            recenthref = nodeOrganizationResource.Attributes["href"].Value;
                            
                            // The radio buttons choose the type; with neither checked the
                            // attribute keeps its value. The lookup uses the adlcp-prefixed name
                            // that clearXmlnsAttribuit gives the attributes this class writes.
                            string sScormtype = getScormtypeTypeString();
                            if (!string.IsNullOrEmpty(sScormtype))
                            {
                                nodeOrganizationResource.Attributes["adlcp:" + getAdlcpScormType()].Value = sScormtype;
                            }

                            // Only a changed href rebuilds the file list: every child of the
                            // resource is removed and updateResourceFileNode adds one file per
                            // reference of the new page.
                            if (newHref != recenthref)
                            {
                                nodeOrganizationResource.Attributes["href"].Value = newHref;
                                while (nodeOrganizationResource.ChildNodes.Count > 0)
                                {
                                    nodeOrganizationResource.RemoveChild(nodeOrganizationResource.ChildNodes[0]);
                                }

                                nodeOrganizationResource = updateResourceFileNode(newHref, nodeOrganizationResource);
                            }
                        }
                    }
                }
                saveDocimsmanifestNode();

                // Resetting the label to 无 clears the chosen page, so a following createTreeNode
                // treats nothing as chosen.
                LblSuCaiPath.Text = "无";

                // Rebuilding the tree from the saved file shows the new title and refreshes every
                // Tag.
                loadImsmanifestXML();
            }
            else
            {
                MessageBox.Show("请 事先 选中一个课程目录树的XML节点。");
            }
        }

        /// <summary>
        /// Recursively writes the tree below ParentNode as item elements under the XML node Test,
        /// one per child node, with the three Tag slots as attributes and the node text as title.
        /// identifierref is written only when slot 1 is non-empty, the rule LoadCourseSXml follows
        /// when reading. Example: root children A and B, with A holding A1, give item A containing
        /// item A1, then item B, all under Test.
        /// </summary>
        private XmlElement generateChildNodsNode(DevComponents.AdvTree.Node ParentNode, XmlNode Test)
        {
            XmlElement nodeItem = null;

            XmlElement nodeTitle;

            
            string[] arrNameSpace = getArrNameSpace();

            string sIdentifier = string.Empty;
            string sIdentifierref = string.Empty;
            string sIsvisible = string.Empty;
            string sText = string.Empty;
            XmlNode TestNode;
            char[] charSplit = new char[] { ',' };

            libBase m_libBase = new libBase();

            foreach (DevComponents.AdvTree.Node node in ParentNode.Nodes)
            {
                nodeItem = docimsmanifest.CreateElement("item", arrNameSpace[0]);

                sText = node.Tag.ToString();
                string[] xmlVal = sText.Split(charSplit);

                sIdentifier = xmlVal[0];
                sIdentifierref = xmlVal[1];
                sIsvisible = xmlVal[2];

                nodeItem.SetAttribute("identifier", sIdentifier);
                if (!string.IsNullOrEmpty(sIdentifierref))
                {
                    nodeItem.SetAttribute("identifierref", sIdentifierref);
                }
                nodeItem.SetAttribute("isvisible", sIsvisible);

                /* Title */
                nodeTitle = docimsmanifest.CreateElement("title", arrNameSpace[0]);
                nodeTitle.InnerText = node.Text;

                nodeItem.AppendChild(nodeTitle);

                // The item is appended before recursing, so grandchildren attach to the element
                // just placed in the document.
                TestNode = Test.AppendChild(nodeItem);
                // Every node below the root has Level 1 or more, so each child is descended into;
                // a node without children adds nothing there.
                if ( node.Nodes != null && node.Level > 0)
                {
                    nodeItem = generateChildNodsNode(node, TestNode);
                }
            }
            return nodeItem;
        }

        /// <summary>
        /// Chooses the type from the folder right under SCOs: for SCOs/asset_01/index.html the
        /// second segment asset_01 is tested with isFind for asset and gets entry 1 of
        /// Constant.arrScormtypeType, any other folder such as sco_02 gets entry 0. An href without
        /// a slash has no second segment and throws.
        /// </summary>
        private string getScormtypeTypeString(string sPath)
        {
            string sType = string.Empty;

            string sCheckHref = sPath;
            string[] arrCheck = sCheckHref.Split('/');
            string sCheckType = arrCheck[1];

            libBase xlib = new libBase();
            if (xlib.isFind(sCheckType.ToLower().ToString(), "asset"))
            {
                sType = Constant.arrScormtypeType[1];
            }
            else
            {
                sType = Constant.arrScormtypeType[0];
            }

            return sType;
        }

        /// <summary>
        /// Reads the type from the radio buttons; with neither checked the empty result tells
        /// callers to keep the stored value.
        /// </summary>
        private string getScormtypeTypeString()
        {
            string sType = string.Empty;

            if (RadType01.Checked)
            {
                sType = "asset";
            }
            if (RadType02.Checked)
            {
                sType = "sco";
            }

            return sType;
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="sIdentifier"></param>
        private void delOrganizationItemNode(string sIdentifier, XmlNamespaceManager nsMgr)
        {
            // Resources are removed first, while the item and its children can still be searched;
            // then the item itself is detached from its parent. The save runs even when no item
            // matched.
            XmlNode nodeOrganizationItem = getOrganizationItemNode(sIdentifier, nsMgr);
            if (nodeOrganizationItem != null)
            {
                delItemNodeAllResourceNode(sIdentifier, nsMgr);

                nodeOrganizationItem.ParentNode.RemoveChild(nodeOrganizationItem);
            }

            saveDocimsmanifestNode();
        }

        /// <summary>
        /// 删除 Item节点下及子节点的的全部resource相关资源 (不处理 Item 节点)
        /// </summary>
        /// <param name="sIdentifier"></param>
        private void delItemNodeAllResourceNode(string sIdentifier,XmlNamespaceManager nsMgr)
        {
            // Recursive: an item with an identifierref has its resource deleted and its children
            // are not visited, while an item without one descends into each child item. Example:
            // an unlinked chapter holding linked pages P1 and P2 loses the resources of P1 and P2.
            XmlNode nodeOrganizationItem = getOrganizationItemNode(sIdentifier, nsMgr);
            XmlAttribute attrItem = nodeOrganizationItem.Attributes["identifierref"];
            XmlNode nodeOrganizationResource = getResourcesNode(nsMgr);

            XmlNode nodeOrganization = getOrganizationNode(nsMgr);

            string sOldIdentifierRef;

            /* 判断对象是否存在（该级是否存在资源） */
            if (attrItem != null)
            {
                sOldIdentifierRef = attrItem.Value;
                XmlNode nodeOrganizationResourceRemove = getResourcesOfNode(sOldIdentifierRef, nsMgr);
                if (nodeOrganizationResourceRemove != null)
                {
                    nodeOrganizationResource.RemoveChild(nodeOrganizationResourceRemove);
                }
            }
            else
            {
                foreach (XmlNode node in nodeOrganizationItem.ChildNodes)
                {
                    /* 判断该节点是否为 item */
                    if (node.LocalName == "item")
                    {
                        // Only item children are followed; the title child and other elements are
                        // passed over by their local name.
                        string sIdentifierItem = node.Attributes["identifier"].Value;
                        delItemNodeAllResourceNode(sIdentifierItem, nsMgr);
                    }
                }
            }
        }

        private void TsbtnNewProject_Click(object sender, EventArgs e)
        {
            // Yes saves with a confirmation message, No skips saving, and Cancel keeps this
            // window; in the first two cases the main window is shown and this one only hidden,
            // not closed.
            DialogResult dgr = MessageBox.Show("保存改变到 " + Constant.sCurCourseName + " ？", "提示", MessageBoxButtons.YesNoCancel);
            if (DialogResult.Yes == dgr)
            {
                saveProjectImsmanifest(true);
                mainForm.ShowMainForm();
                this.Hide();
            }
            else if (DialogResult.No == dgr)
            {
                mainForm.ShowMainForm();
                this.Hide();
            }
        }

        private void TsbtnOpenProject_Click(object sender, EventArgs e)
        {
            bool bIsTo = false;
            DialogResult dgr = MessageBox.Show("保存改变到 " + Constant.sCurCourseName + " ？", "提示", MessageBoxButtons.YesNoCancel);
            if (DialogResult.Yes == dgr)
            {
                saveProjectImsmanifest(true);
                bIsTo = true;
            }
            else if (DialogResult.No == dgr)
            {
                bIsTo = true;
            }
            if (bIsTo)
            {
                openFileDialog1.Title = "请选择imsmanifest文件";
                openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml|Zip文档 (*.zip)|*.zip|所有文件 (*.*)|*.*";
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    string sIMSManifestFile = openFileDialog1.FileName;
                    // Zip packages are refused by extension, ignoring case, before any shared path
                    // is changed.
                    if (String.Equals(Path.GetExtension(sIMSManifestFile), ".zip", StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("请先解压Zip课程包，再选择其中的imsmanifest.xml文件。");
                        return;
                    }
                    string sPath = Path.GetDirectoryName(sIMSManifestFile);
                    // The shared Constant paths are replaced here, and the new window built below
                    // reads them in its Load handler.
                    Constant.sCurCourseImsmanifestPath = sIMSManifestFile;
                    Constant.sCurCoursePath = sPath;

                    //   重新赋值环境版本
                    libBase xlib = new libBase();
                    // Versions -1 and 0 both set iCurSCORMVer 0, differing only in the status
                    // text, and 1 means SCORM 2004. Any other value only shows a warning; the
                    // version fields keep their previous values and the window still opens.
                    int ver = xlib.getSCORMVersion(sIMSManifestFile);
                    if (ver == -1)
                    {
                        Constant.sCurSCORMVer = "当前处于SCORM 1.1 编辑环境";
                        Constant.iCurSCORMVer = 0;
                    }
                    else if (ver == 0)
                    {
                        Constant.sCurSCORMVer = "当前处于SCORM 1.2 编辑环境";
                        Constant.iCurSCORMVer = 0;
                    }
                    else if (ver == 1)
                    {
                        Constant.sCurSCORMVer = "当前处于SCORM 2004 编辑环境";
                        Constant.iCurSCORMVer = 1;
                    }
                    else
                    {
                        MessageBox.Show("未知SCORM版本课件，请检查目录是否正确？");
                    }
                    // A new window is created for the chosen course and this one is hidden.
                    OpenCoursePWin oP = new OpenCoursePWin();
                    oP.Visible = true;
                    this.Hide();
                }
            }
        }

        private void TsbtnSaveProject_Click(object sender, EventArgs e)
        {
            saveProjectImsmanifest(true);
        }

        /// <summary>
        /// 保存当前编辑树的数据到目录配置文件imsmanifest.xml
        /// </summary>
        private void saveProjectImsmanifest(bool bPopup)
        {
            {
                /*** 操作XML目录树数据 ***/
                libBase xlib = new libBase();

                string imsmanifest = Constant.sCurCourseImsmanifestPath;
                // Starts from the manifest on disk so resources and other sections stay as they
                // are; only the organization element is rebuilt from the course tree.
                docimsmanifest = xlib.parseXML(imsmanifest);

                CoursePackage m_BLL = new CoursePackage();
                XmlNamespaceManager nsMgr = m_BLL.parseImsmanifestXMLNamespace(docimsmanifest);

                XmlNode nodeOrganization = getOrganizationNode(nsMgr);
                // The identifier is read and the organization deep-cloned before RemoveAll, which
                // strips attributes as well as children; that is why identifier is added back and
                // structure set to hierarchical.
                string sIdentifier = nodeOrganization.Attributes["identifier"].Value;
                XmlNode nodeOldOrganization = nodeOrganization.CloneNode(true);
                /* 清空 organization 下所有子节点 */
                nodeOrganization.RemoveAll();

                /* 创建新的属性 */
                XmlAttribute attrIdentifier = null;
                XmlAttribute attrStructure = null;
                attrIdentifier = docimsmanifest.CreateAttribute("identifier");
                attrStructure = docimsmanifest.CreateAttribute("structure");
               

                attrIdentifier.Value = sIdentifier;
                attrStructure.Value = "hierarchical";

                nodeOrganization.Attributes.Append(attrIdentifier);
                nodeOrganization.Attributes.Append(attrStructure);

                string[] arrNameSpace = getArrNameSpace();

                XmlElement nodeTitle = docimsmanifest.CreateElement("title", arrNameSpace[0]);
                // The title comes from Constant.sCurCourseName, set by loadImsmanifestXML, not
                // from the text of the tree's root node.
                nodeTitle.InnerText = Constant.sCurCourseName;


                XmlElement nodeItem;
                // Top-level tree nodes stand for the organization, so their children become its
                // items.
                foreach (DevComponents.AdvTree.Node node in TrvCourweS.Nodes)
                {
                    if (node.Nodes != null)
                    {
                        nodeItem = generateChildNodsNode(node, nodeOrganization);
                    }
                }

                // The title is placed before the first item; with no items ChildNodes[0] is null
                // and InsertBefore appends it as the only child.
                nodeOrganization.InsertBefore(nodeTitle, nodeOrganization.ChildNodes[0]);
                // The clone taken before RemoveAll is passed to keepItemExtras together with the
                // rebuilt organization, before the file is written.
                m_BLL.keepItemExtras(nodeOldOrganization, nodeOrganization);

                //*** 保存（覆盖原先的课程的树型数据到[XML文件]）
                saveDocimsmanifestNode();

                // Moves pass false and so save without a message.
                if (bPopup)
                {
                    MessageBox.Show("项目保存成功！");
                }
            }
        }

        private void TsbtnPriview_Click(object sender, EventArgs e)
        {
            previewCourseware();
        }
        
        private void TsbtnPubSCORM_Click(object sender, EventArgs e)
        {
 
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

        }

        /// <summary>
        /// 用户手册（CHM格式）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsbtnUserHelp_Click(object sender, EventArgs e)
        {
            // Opens the help file with the program associated with it; it is the same file the F1
            // help provider uses.
            Process.Start(Application.StartupPath + "\\帮助.chm");
        }

        private void TrvCourweS_AfterSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            DevComponents.AdvTree.Node tn = TrvCourweS.SelectedNode;
            if (tn != null)
            {
                // TrvCourseSelectNode is the node the drop handler links; since
                // TrvCourweS_DragOver selects the node under the pointer, this handler also runs
                // during a drag and refills the boxes the drop handler compares.
                TrvCourseSelectNode = TrvCourweS.SelectedNode;
                // The root cannot be renamed or relinked here, so the confirm button is hidden
                // while it is selected.
                if (tn.Level == 0)
                {
                    //  修改 根节点信息属性
                    BtnSubmit.Visible = false;
                }
                else
                {
                    BtnSubmit.Visible = true;
                }
                if (tn != null)
                {
                    string value = tn.Tag.ToString();
                    string[] xmlVal = value.Split(',');

                    TxtNodeName.Text = tn.Text;
                    LblCoursePath.Text = tn.Text;
                    // The three Tag slots fill the read-only identifier, reference and visibility
                    // boxes.
                    TxtIdentfier.Text = xmlVal[0];
                    TxtReference.Text = xmlVal[1];
                    TxtIsVisible.Text = xmlVal[2];

                    // The resource is looked up on a fresh parse of the file; an empty reference
                    // skips the search.
                    XmlNode nodeOrganizationResource = getScormNodeType(xmlVal[1]);
                    g_curCourseChoose = tn;
                    // No link, or a link whose resource is missing, clears both radio buttons and
                    // the href.
                    if (xmlVal[1].Trim().Length <= 0 || nodeOrganizationResource==null)
                    {
                        pnlSCORMType.Visible = true;
                        RadType01.Checked = RadType02.Checked = false;
                        TxtHref.Text = string.Empty;
                    }
                    else
                    {
                        if (nodeOrganizationResource != null)
                        {
                            // The type is read from the adlcp-prefixed attribute for the current
                            // version; anything other than sco, in any letter case, selects asset.
                            string sType = nodeOrganizationResource.Attributes["adlcp:" + getAdlcpScormType()].Value;
                            if (sType.ToLower() == "sco")
                            {
                                RadType01.Checked = false;
                                RadType02.Checked = true;
                            }
                            else
                            {
                                RadType01.Checked = true;
                                RadType02.Checked = false;
                            }

                            string sHref = nodeOrganizationResource.Attributes["href"].Value;
                            // The href shown here is what the drop handler compares with the page
                            // newly chosen in the file tree.
                            TxtHref.Text = sHref;
                        }
                        pnlSCORMType.Visible = true;
                    }
                }
            }
        }

        //  拖拽课程包知识点到树控件节点时触发事件
        private void TrvChooseTree_BeforeNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
        {
            // Cancelling keeps the file tree's own nodes from being rearranged by a drag.
            e.Cancel = true;
        }

        private void TrvCourweS_BeforeNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
        {
            // The dragged file node is never inserted into the course tree; the drop only links
            // the chosen page to the selected item in the manifest.
            e.Cancel = true;

            if (TrvCourseSelectNode != null)    //  选中课程列表中的节点
            {
                // Only leaf nodes take a link; a node with children is left unchanged.
                if (TrvCourseSelectNode.Nodes.Count == 0)
                {
                    libBase m_libBase = new libBase();
                    CoursePackage m_BLL = new CoursePackage();

                    string imsmanifest = Constant.sCurCourseImsmanifestPath;

                    // The shared document is reparsed from disk before editing, since the save
                    // below overwrites the file with it.
                    docimsmanifest = m_libBase.parseXML(imsmanifest);

                    XmlNamespaceManager nsMgr = m_BLL.parseImsmanifestXMLNamespace(docimsmanifest);

                    string[] arrNameSpace = getArrNameSpace();

                    XmlNode nodeOrganizationResource = getResourcesNode(nsMgr);

                    string olnNodeSelect = TxtHref.Text;
                    string newNodeSelect = LblSuCaiPath.Text;
                    string sResIdentifier;
                    // Compares the target's current href, put in TxtHref by
                    // TrvCourweS_AfterSelect, with the page chosen in the file tree; equal values
                    // leave everything as it is.
                    if (newNodeSelect != olnNodeSelect)
                    {
                        // A target that already has an href is relinked only after the user
                        // confirms; its resource keeps its id and gets the new href, type and file
                        // list.
                        if (olnNodeSelect != "")
                        {
                            DialogResult dgr = DialogResult.OK;

                            //  是否替换知识点
                            dgr = MessageBox.Show("选择章节已经关联知识点！是否更改关联？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (dgr == DialogResult.OK)
                            {
                                string sScormtype = string.Empty;
                                if (RadType01.Checked)
                                {
                                    sScormtype = "asset";
                                }
                                if (RadType02.Checked)
                                {
                                    sScormtype = "sco";
                                }

                                string sHref = newNodeSelect;
                                TxtHref.Text = newNodeSelect;

                                sResIdentifier = TxtReference.Text;
                                // The resource is found by the reference text shown for the target
                                // item.
                                nodeOrganizationResource = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sResIdentifier + "\"]", nsMgr);
                                if (nodeOrganizationResource != null)
                                {
                                    if (!string.IsNullOrEmpty(sScormtype))
                                    {
                                        nodeOrganizationResource.Attributes["adlcp:" + getAdlcpScormType()].Value = sScormtype;
                                    }
                                    if (!string.IsNullOrEmpty(sHref))
                                    {
                                        nodeOrganizationResource.Attributes["href"].Value = sHref;
                                    }
                                    // All old file children are removed before
                                    // updateResourceFileNode adds the new page's references.
                                    while (nodeOrganizationResource.ChildNodes.Count > 0)
                                    {
                                        nodeOrganizationResource.RemoveChild(nodeOrganizationResource.ChildNodes[0]);
                                    }

                                    nodeOrganizationResource = updateResourceFileNode(sHref, nodeOrganizationResource, docimsmanifest);
                                }
                            }
                        }
                        else
                        {  /*添加关联章节*/
                            // A target without a link gets a new resource id, an identifierref
                            // pointing to it and a resource element of type sco by default; the
                            // sco radio button is checked to match.
                            string ssel_identifier = TxtIdentfier.Text;
                            string sScormtype = "sco";    /* 关联后设置默认脚本类型 type=sco */
                            RadType02.Checked = true;    /* 默认设置为sco类型 */
                            string sHref = newNodeSelect;
                            TxtHref.Text = newNodeSelect;

                            sResIdentifier = m_libBase.generateSCORMIdentifierID(1);
                            TxtReference.Text = sResIdentifier;

                            if (TxtReference.Text != "")
                            {
                                sResIdentifier = TxtReference.Text;
                            }
                            /* 向选中节点添加itemref属性 */
                            XmlNode NodeOrganizationSel = getOrganizationItemNode(ssel_identifier, nsMgr);
                            XmlAttribute attritemref = null;
                            attritemref = docimsmanifest.CreateAttribute("identifierref");
                            attritemref.Value = sResIdentifier;
                            // The identifierref attribute is added to the item found by the
                            // identifier shown in TxtIdentfier.
                            NodeOrganizationSel.Attributes.Append(attritemref);

                            /* 向 resources 节点添加 resource 子节点 */
                            XmlElement nodeItem2 = docimsmanifest.CreateElement("resource", arrNameSpace[0]);
                            nodeItem2.SetAttribute("identifier", sResIdentifier);
                            nodeItem2.SetAttribute("type", Constant.sScoType);
                            nodeItem2.SetAttribute("href", sHref);
                            nodeItem2.SetAttribute("adlcp:scormtype", sScormtype);

                            // The file children are built with the document parsed above, the same
                            // one that created the resource element.
                            nodeItem2 = createResourceFileNode(sHref, nodeItem2, docimsmanifest);

                            nodeOrganizationResource.AppendChild(nodeItem2);
                        }
                        //*** 保存（覆盖原先的课程的树型数据到[XML文件]）
                        saveDocimsmanifestNode();

                        // clearXmlnsAttribuit renames unprefixed scormtype attributes under
                        // resources to the adlcp form for the current version and saves again; the
                        // tree is then rebuilt from the file.
                        clearXmlnsAttribuit(nodeOrganizationResource, nsMgr);

                        loadImsmanifestXML();

                    }
                }
            }


        }

        /// <summary>
        /// Overload whose document parameter hides the field; the file elements come from the
        /// passed document, which must own nodeItem for AppendChild to accept them.
        /// </summary>
        private XmlNode updateResourceFileNode(string sHref, XmlNode nodeItem, XmlDocument docimsmanifest)
        {
            libBase m_libBase = new libBase();

            XmlElement nodeFile;

            string[] arrNameSpace = getArrNameSpace();

            string fileFullPath = Constant.sCurCoursePath + "\\" + sHref;

            string[] sRefs = m_libBase.getHTMLReferFiles(fileFullPath);
            string fileNodePath = Path.GetDirectoryName(fileFullPath);
            string sRelativeFilePath = fileNodePath.Replace(Constant.sCurCoursePath + "\\", "");

            for (int i = 0; i < sRefs.Length; i++)
            {
                nodeFile = docimsmanifest.CreateElement("file", arrNameSpace[0]);
                string sFileHref = sRelativeFilePath.Replace("\\", "/") + "/" + sRefs[i].Replace("\\", "/");
                nodeFile.SetAttribute("href", sFileHref.Replace("\\","/"));

                nodeItem.AppendChild(nodeFile);
            }
            return nodeItem;
        }

        /// <summary>
        /// 根据 sHref 得到新创建的 resource/file 节点
        /// </summary>
        /// <param name="sHref"></param>
        /// <returns></returns>
        private XmlElement createResourceFileNode(string sHref, XmlElement nodeItem, XmlDocument docimsmanifest)
        {
            // Same as the two-argument version but with an explicit document; the drop handler
            // passes the one it has just parsed.
            XmlElement nodeFile;

            string[] arrNameSpace = getArrNameSpace();

            string fileFullPath = Constant.sCurCoursePath + "\\" + sHref;

            libBase m_libBase = new libBase();
            string[] sRefs = m_libBase.getHTMLReferFiles(fileFullPath);
            string fileNodePath = Path.GetDirectoryName(fileFullPath);
            string sRelativeFilePath = fileNodePath.Replace(Constant.sCurCoursePath + "\\", "");

            for (int i = 0; i < sRefs.Length; i++)
            {
                nodeFile = docimsmanifest.CreateElement("file", arrNameSpace[0]);
                string sFileHref = sRelativeFilePath.Replace("\\", "/") + "/" + sRefs[i].Replace("\\", "/");
                nodeFile.SetAttribute("href", sFileHref.Replace("\\", "/"));
                nodeItem.RemoveAttribute("xmlns");
                nodeItem.AppendChild(nodeFile);
            }
            return nodeItem;
        }

        private void TrvCourweS_DragOver(object sender, DragEventArgs e)
        {
            // Link is the only effect offered, so the pointer shows a link rather than a move or
            // copy.
            e.Effect = DragDropEffects.Link;

            // Drag coordinates are in screen space and are converted to client coordinates for the
            // hit test; the node under the pointer, or none, becomes the selection and so the drop
            // target.
            DevComponents.AdvTree.Node tnDropTarget = TrvCourweS.GetNodeAt(TrvCourweS.PointToClient(new Point(e.X, e.Y)));
            this.TrvCourweS.SelectedNode = tnDropTarget;
            // While a drag passes over the tree, the selection is drawn as a node marker instead
            // of a full-row box.
            this.TrvCourweS.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.NodeMarker;
        }




    }
}
