/*
 * Creates a course website from a template picked in a tree built from config\systemSetting.xml.
 * Picking a template copies its image set into that template's images folder and previews its
 * index.html in an embedded browser. Confirm copies the template site and its image set to the
 * save path on a worker thread. It then optionally adds SCORM 1.2 or 2004 courseware with a
 * renamed manifest, rewrites page titles and the footer, and updates siteConfig.xml. Paths reach
 * the worker through fields set before it starts, and results leave through public fields and
 * statics on Program and BLL.Constant. Load builds the tree and the browser, and only a selection
 * enables Confirm.
 */
namespace SiteEditor
{
    using Common;
    using CommonLib;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// The dialog reports its outcome through public fields (m_Result, m_siteConfigPath, newPath)
    /// and the SCORMType property, plus the Program and BLL.Constant statics set in
    /// butConfirm_Click.
    /// </summary>
    public class NewSitePWin : Office2007Form
    {
        private ButtonX butBrowse;
        private ButtonX butConfirm;
        /// <summary>
        /// Win32 class-style bit for a window drop shadow, ORed into the style read through
        /// GCL_STYLE in the constructor.
        /// </summary>
        private const int CS_DropSHADOW = 0x20000;
        /// <summary>
        /// Index passed to GetClassLong and SetClassLong to select the window class style.
        /// </summary>
        private const int GCL_STYLE = -26;
        private IContainer components = null;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer10;
        private ItemContainer itemContainer2;
        private ItemContainer itemContainer3;
        private ItemContainer itemContainer4;
        private ItemContainer itemContainer5;
        private ItemContainer itemContainer6;
        private ItemContainer itemContainer7;
        private ItemContainer itemContainer8;
        private ItemContainer itemContainer9;
        private ImageList imageList1;
        private LabelItem labelItem1;
        private LabelItem labelItem2;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX4;
        private OpenFileDialog openFileDialog1;
        private RibbonBar ribbonBar1;
        private RibbonBar ribbonBar2;
        /// <summary>
        /// Created in NewSitePWin_Load, not in InitializeComponent, so it stays null until the form
        /// has loaded. treeView1_AfterSelect navigates it to the preview page.
        /// </summary>
        private Common.WebBrowserEx _Browser = null;
        private CheckBoxItem cb12;
        private CheckBoxItem cb2004;
        private CheckBoxItem cb00;
        /// <summary>
        /// Backing field for SCORMType. The radio handlers set it to 0, 1 or 3, and Load sets it to
        /// 1.
        /// </summary>
        private int _SCORMType;
        private ControlContainerItem controlContainerItem1;
        private ControlContainerItem controlContainerItem10;
        private ControlContainerItem controlContainerItem2;
        private ControlContainerItem controlContainerItem3;
        private ControlContainerItem controlContainerItem4;
        private ControlContainerItem controlContainerItem5;
        private ControlContainerItem controlContainerItem6;
        private ControlContainerItem controlContainerItem7;
        private ControlContainerItem controlContainerItem8;
        private ControlContainerItem controlContainerItem9;
        private GroupPanel groupPanel1;
        private GroupPanel groupShow;
        public DialogResult m_Result = DialogResult.Cancel;
        public string m_siteConfigPath = string.Empty;
        /// <summary>
        /// Result of copying the template site folder. When it is false, Confirm does nothing
        /// further and shows no message.
        /// </summary>
        public bool copyResult;
        /// <summary>
        /// The template's site folder, StartupPath\&lt;template folder&gt;\site, which FileCopy
        /// copies from.
        /// </summary>
        public string oldPath = string.Empty;
        /// <summary>
        /// Template folder without the site suffix. FileCopy joins it with imageVersion to find the
        /// image set.
        /// </summary>
        public string oldRootPath = string.Empty;
        /// <summary>
        /// Last part of the selected node's Tag, naming the image set folder under oldRootPath.
        /// </summary>
        public string imageVersion = string.Empty;
        /// <summary>
        /// New site folder, the save path joined with the course name, and the destination of
        /// FileCopy.
        /// </summary>
        public string newPath = string.Empty;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        /// <summary>
        /// Kept as a field so NewSitePWin_FormClosing can abort a copy that is still running.
        /// </summary>
        public Thread thread;
        private TreeView treeViewTemplates;
        private TextBoxX txtCompanyName;
        private TextBoxX txtCompanySite;
        private TextBoxX txtCourseName;
        private TextBoxX txtSavePath;

        /// <summary>
        /// Used only by the constructor to add CS_DropSHADOW to the window class style.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        public NewSitePWin()
        {
            // Reading base.Handle below creates the window handle if it does not exist yet, so the
            // class style can be changed before the form is shown.
            this.InitializeComponent();
            // Adds the drop-shadow bit to the window class style, keeping the existing bits. The
            // style belongs to the window class, so other windows of the same class get it too.
            SetClassLong(base.Handle, GCL_STYLE, GetClassLong(base.Handle, GCL_STYLE) | CS_DropSHADOW);
        }

        /// <summary>
        /// Only an OK result changes the save path. The box can also be typed into, and
        /// butConfirm_Click checks only that it is not empty.
        /// </summary>
        private void butBrowse_Click(object sender, EventArgs e)
        {
            FolderDialog dialog = new FolderDialog();
            if (dialog.DisplayDialog() == DialogResult.OK)
            {
                this.txtSavePath.Text = dialog.Path;
            }
        }

        /// <summary>
        /// Closing leaves m_Result at Cancel and runs NewSitePWin_FormClosing, which aborts any
        /// copy in progress.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Validates the name and save path, derives the template paths from the selected node, and
        /// creates the site folder. It then copies the template on a worker thread before adding
        /// courseware, patching HTML pages and updating siteConfig.xml. Only the CreateDirectory
        /// call is guarded; other file or XML errors propagate out of the handler.
        /// </summary>
        private void butConfirm_Click(object sender, EventArgs e)
        {
            string siteName = this.txtCourseName.Text;
            // Only exactly empty strings are rejected, so a name made of spaces passes. A name of
            // "" with the path "D:\Sites" shows the first message, and both fields empty shows the
            // third.
            if ((siteName == "") || (this.txtSavePath.Text == ""))
            {
                if ((siteName == "") && (this.txtSavePath.Text != ""))
                {
                    MessageBox.Show("请输入课程网站名称！");
                }
                else if ((this.txtSavePath.Text == "") && (siteName != ""))
                {
                    MessageBox.Show("请选择保存路径！");
                }
                else
                {
                    MessageBox.Show("请输入课程网站名称并选择保存路径！");
                }
            }
            else
            {
                // Assumes a node is selected and has a Tag. Confirm becomes enabled only after
                // treeView1_AfterSelect succeeded for a node.
                string templatePath = this.treeViewTemplates.SelectedNode.Tag.ToString();
                // The node Tag is a backslash-separated path. Its last part names the image set
                // and the parts before it name the template root. For example, "templates\t1\blue"
                // gives imageVersion "blue", oldRootPath StartupPath\templates\t1 and source
                // StartupPath\templates\t1\site.
                string[] strArray = templatePath.Split(new char[] { '\\' });
                string templateFolder = string.Empty;
                this.imageVersion = strArray[strArray.Length - 1];
                // Rejoins every part but the last with backslashes. With a one-part Tag such as
                // "blue", the loop does nothing, templateFolder stays empty and oldRootPath is
                // StartupPath followed by a backslash.
                for (int i = 0; i < (strArray.Length - 1); i++)
                {
                    if (templateFolder == "")
                    {
                        templateFolder = strArray[i];
                    }
                    else
                    {
                        templateFolder = templateFolder + @"\" + strArray[i];
                    }
                }
                this.oldRootPath = Application.StartupPath + @"\" + templateFolder;
                templateFolder = Application.StartupPath + @"\" + templateFolder + @"\site";
                // Example: the path "D:\Sites" and the name "Course" give "D:\Sites\Course".
                string siteDir = this.txtSavePath.Text + @"\" + siteName;
                string pathRoot = Path.GetPathRoot(this.txtSavePath.Text);
                // A drive root such as "D:\" already ends in a backslash, so the name is appended
                // directly. "D:\" and "Course" give "D:\Course", not "D:\\Course".
                if (this.txtSavePath.Text == pathRoot)
                {
                    siteDir = this.txtSavePath.Text + siteName;
                }
                this.oldPath = templateFolder;
                this.newPath = siteDir;
                // An existing folder with the same name is reused as is, and the template is
                // copied into it without a warning.
                if (!Directory.Exists(siteDir))
                {
                    try
                    {
                        // CreateDirectory throws for names with invalid path characters or when
                        // access is denied. The user is then asked for another name and the dialog
                        // stays open.
                        Directory.CreateDirectory(siteDir);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("课程网站名称无效或无法创建文件夹，请重新输入！");
                        return;
                    }
                }
                string srcFolder = "";
                // Courseware goes into a courseware subfolder of the new site, and its manifest is
                // coursewareFolder\imsmanifest.xml.
                string coursewareFolder = siteDir + @"\courseware";
                // True in both paths above, since the folder either existed or was just created.
                if (Directory.Exists(siteDir))
                {
                    // The copy runs on a worker thread, but this loop waits for it to finish. So
                    // copyResult is final before it is read below, and FileCopy sees oldPath,
                    // newPath and imageVersion as set above.
                    this.thread = new Thread(new ThreadStart(this.FileCopy));
                    this.thread.Start();
                    // Join(100) returns false while the worker is still running, so each pass
                    // waits about 200 ms in all. The UI thread stays in this loop and handles no
                    // window messages until the copy ends.
                    while (!this.thread.Join(100))
                    {
                        Thread.Sleep(100);
                    }
                    if (this.copyResult)
                    {
                        // Set as soon as the template copy succeeds, before any of the edits
                        // below.
                        Program.currentSitePath = siteDir;
                        // SCORMType 1 is SCORM 2004, 0 is SCORM 1.2 and 3 is no courseware.
                        // iCurSCORMVer must be set before modifyCourseName, because
                        // parseImsmanifestXMLNamespace picks the namespace set from it.
                        if (this.SCORMType == 1)
                        {
                            BLL.Constant.iCurSCORMVer = (int)BLL.Constant.enumSCORMVer.scorm2004;
                            srcFolder = Application.StartupPath + @"\templates\scorm\2004ims\";
                        }
                        else if (this.SCORMType == 0)
                        {
                            BLL.Constant.iCurSCORMVer = (int)BLL.Constant.enumSCORMVer.scorm12;
                            srcFolder = Application.StartupPath + @"\templates\scorm\1.2ims\";
                        }
                        // With type 3, srcFolder stays empty and no courseware folder or manifest
                        // is produced.
                        if (this.SCORMType != 3)
                        {
                            CommonLib.libBase libBase = new CommonLib.libBase();
                            // The manifest path and course name are recorded only when the
                            // courseware copy succeeded.
                            if (libBase.copyDirectory(srcFolder, coursewareFolder, false))
                            {
                                BLL.Constant.sCurCourseImsmanifestPath = coursewareFolder + @"\imsmanifest.xml";
                                this.modifyCourseName(coursewareFolder + @"\imsmanifest.xml", siteName);
                                BLL.Constant.sCurCourseName = siteName;
                            }
                        }
                        string copyrightHtml = string.Empty;
                        string htmlContext = string.Empty;
                        string path = siteDir + @"\index.html";
                        if (File.Exists(path))
                        {
                            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                            StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                            htmlContext = reader.ReadToEnd();
                            // The tag strings go into the pattern unescaped and contain no regex
                            // metacharacters. The class [.\s\S] matches any character, including
                            // newlines.
                            string pSdStartTag = "<div id=\"hpagemain2\">";
                            string pSdEndTag = "</div>";
                            // The lookbehind and lookahead keep the tags and replace only the text
                            // between them. The lazy match stops at the first closing div after
                            // the opening tag. Every occurrence is replaced, not just the first.
                            htmlContext = Regex.Replace(htmlContext, "(?<=(" + pSdStartTag + "))[.\\s\\S]*?(?=(" + pSdEndTag + "))", siteName);
                            string footerStartTag = "<div id=\"hfooter\">";
                            string footerEndTag = "</div>";
                            string companySite = this.txtCompanySite.Text;
                            if (companySite == "")
                            {
                                companySite = "#";
                            }
                            else
                            {
                                companySite = "http://" + companySite;
                            }
                            string companyName = this.txtCompanyName.Text;
                            // The company name and site are placed in the anchor as typed. The
                            // same string replaces the index.html footer here and becomes the
                            // whole of footer.shtml below.
                            copyrightHtml = "版权所有：<a  href=\"" + companySite + "\" target=\"_blank\">" + companyName + "</a>";
                            htmlContext = Regex.Replace(htmlContext, "(?<=(" + footerStartTag + "))[.\\s\\S]*?(?=(" + footerEndTag + "))", copyrightHtml);
                            string titleStartTag = "<title>";
                            string titleEndTag = "</title>";
                            htmlContext = Regex.Replace(htmlContext, "(?<=(" + titleStartTag + "))[.\\s\\S]*?(?=(" + titleEndTag + "))", siteName);
                            // The reader and stream are closed before the same file is reopened
                            // with FileMode.Create. Create truncates the file, so the whole text
                            // is rewritten.
                            reader.Close();
                            stream.Close();
                            FileStream stream3 = new FileStream(path, FileMode.Create, FileAccess.Write);
                            StreamWriter writer3 = new StreamWriter(stream3, Encoding.GetEncoding("utf-8"));
                            writer3.Write(htmlContext);
                            writer3.Flush();
                            writer3.Close();
                            writer3.Dispose();
                            stream3.Dispose();
                        }
                        path = siteDir + @"\include\footer.shtml";
                        if (File.Exists(path))
                        {
                            FileStream stream4 = new FileStream(path, FileMode.Open, FileAccess.Read);
                            StreamReader reader3 = new StreamReader(stream4, Encoding.GetEncoding("utf-8"));
                            htmlContext = reader3.ReadToEnd();
                            htmlContext = copyrightHtml;
                            reader3.Close();
                            stream4.Close();
                            FileStream stream5 = new FileStream(path, FileMode.Create, FileAccess.Write);
                            StreamWriter writer4 = new StreamWriter(stream5, Encoding.GetEncoding("utf-8"));
                            writer4.Write(htmlContext);
                            writer4.Flush();
                            writer4.Close();
                            writer4.Dispose();
                            stream5.Dispose();
                        }
                        // The three remaining pages get only their title replaced with the site
                        // name, and each is skipped silently when absent.
                        path = siteDir + @"\skjxx\kjxx_frame.html";
                        if (File.Exists(path))
                        {
                            FileStream stream6 = new FileStream(path, FileMode.Open, FileAccess.Read);
                            StreamReader reader4 = new StreamReader(stream6, Encoding.GetEncoding("utf-8"));
                            htmlContext = reader4.ReadToEnd();
                            string titleStartTag = "<title>";
                            string titleEndTag = "</title>";
                            htmlContext = Regex.Replace(htmlContext, "(?<=(" + titleStartTag + "))[.\\s\\S]*?(?=(" + titleEndTag + "))", siteName);
                            reader4.Close();
                            stream6.Close();
                            FileStream stream7 = new FileStream(path, FileMode.Create, FileAccess.Write);
                            StreamWriter writer5 = new StreamWriter(stream7, Encoding.GetEncoding("utf-8"));
                            writer5.Write(htmlContext);
                            writer5.Flush();
                            writer5.Close();
                            writer5.Dispose();
                            stream7.Dispose();
                        }
                        path = siteDir + @"\sModel\xxx_frame.html";
                        if (File.Exists(path))
                        {
                            FileStream stream8 = new FileStream(path, FileMode.Open, FileAccess.Read);
                            StreamReader reader5 = new StreamReader(stream8, Encoding.GetEncoding("utf-8"));
                            htmlContext = reader5.ReadToEnd();
                            string titleStartTag = "<title>";
                            string titleEndTag = "</title>";
                            htmlContext = Regex.Replace(htmlContext, "(?<=(" + titleStartTag + "))[.\\s\\S]*?(?=(" + titleEndTag + "))", siteName);
                            reader5.Close();
                            stream8.Close();
                            FileStream stream9 = new FileStream(path, FileMode.Create, FileAccess.Write);
                            StreamWriter writer6 = new StreamWriter(stream9, Encoding.GetEncoding("utf-8"));
                            writer6.Write(htmlContext);
                            writer6.Flush();
                            writer6.Close();
                            writer6.Dispose();
                            stream9.Dispose();
                        }
                        path = siteDir + @"\sModel\xxx.html";
                        if (File.Exists(path))
                        {
                            FileStream stream10 = new FileStream(path, FileMode.Open, FileAccess.Read);
                            StreamReader reader6 = new StreamReader(stream10, Encoding.GetEncoding("utf-8"));
                            htmlContext = reader6.ReadToEnd();
                            string titleStartTag = "<title>";
                            string titleEndTag = "</title>";
                            htmlContext = Regex.Replace(htmlContext, "(?<=(" + titleStartTag + "))[.\\s\\S]*?(?=(" + titleEndTag + "))", siteName);
                            reader6.Close();
                            stream10.Close();
                            FileStream stream11 = new FileStream(path, FileMode.Create, FileAccess.Write);
                            StreamWriter writer7 = new StreamWriter(stream11, Encoding.GetEncoding("utf-8"));
                            writer7.Write(htmlContext);
                            writer7.Flush();
                            writer7.Close();
                            writer7.Dispose();
                            stream11.Dispose();
                        }
                        // m_siteConfigPath is set even when the file is absent. A caller should
                        // rely on it only when m_Result is OK.
                        XmlDocument xmldoc = new XmlDocument();
                        string siteConfigPath = siteDir + @"\siteConfig.xml";
                        this.m_siteConfigPath = siteConfigPath;
                        if (File.Exists(siteConfigPath))
                        {
                            // Program.currentSiteConfigPath is set only when the file exists,
                            // unlike m_siteConfigPath.
                            Program.currentSiteConfigPath = siteConfigPath;
                            xmldoc.Load(siteConfigPath);
                            // SelectSingleNode returns null when there is no XmlNode element, and
                            // reading ChildNodes then throws. This handler does not catch that
                            // exception.
                            XmlNodeList xdNodes = xmldoc.SelectSingleNode("descendant::XmlNode").ChildNodes;
                            // The dialog closes with OK only when siteConfig.xml exists and has
                            // been updated. In every other path it stays open and m_Result remains
                            // Cancel.
                            if (this.updateCourseConfig(xmldoc, xdNodes, siteConfigPath, siteName, siteDir))
                            {
                                this.m_Result = DialogResult.OK;
                                base.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The value 3 makes Confirm skip the courseware copy and makes updateCourseConfig remove
        /// the courseware entry.
        /// </summary>
        private void cb00_Click(object sender, EventArgs e)
        {
            this.SCORMType = 3;
        }

        /// <summary>
        /// Selects SCORM 1.2. Confirm then copies templates\scorm\1.2ims and sets iCurSCORMVer to
        /// scorm12.
        /// </summary>
        private void cb12_Click(object sender, EventArgs e)
        {
            this.SCORMType = 0;
        }

        /// <summary>
        /// Selects SCORM 2004, the same value Load sets as the default.
        /// </summary>
        private void cb2004_Click(object sender, EventArgs e)
        {
            this.SCORMType = 1;
        }

        /// <summary>
        /// components holds the ImageList created in InitializeComponent. The controls themselves
        /// are disposed through the form's control tree by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs on the worker thread started by butConfirm_Click. The chosen image set is copied
        /// into the new site's images folder only if the site copy succeeded. copyResult reflects
        /// only the site copy, not the image copy.
        /// </summary>
        private void FileCopy()
        {
            CommonLib.libBase libBase = new CommonLib.libBase();
            // Reads fields that butConfirm_Click set before Start. That thread waits in Join and
            // does not change them while this runs.
            this.copyResult = libBase.copyDirectory(this.oldPath, this.newPath, false);
            if (this.copyResult)
            {
                // Example: oldRootPath StartupPath\templates\t1 and imageVersion "blue" copy
                // StartupPath\templates\t1\blue into newPath\images.
                string srcFolder = this.oldRootPath + @"\" + this.imageVersion;
                string destFolder = this.newPath + @"\images";
                libBase.copyDirectory(srcFolder, destFolder, false);
            }
        }

        /// <summary>
        /// Loads the template list from config\systemSetting.xml. The children of its first XmlNode
        /// element become the top-level tree nodes.
        /// </summary>
        private void GetXML()
        {
            XmlDocument document = new XmlDocument();
            string filePath = Application.StartupPath + @"\config\systemSetting.xml";
            // Load throws when the file is missing or not well-formed XML, and the exception comes
            // out of NewSitePWin_Load.
            document.Load(filePath);
            this.TreeViewBind(this.treeViewTemplates, document.SelectSingleNode("descendant::XmlNode").ChildNodes);
        }

        /// <summary>
        /// Builds the layout: a top bar with the name, save path, company name and site fields; a
        /// left template tree above the SCORM radio items and Confirm; and the preview panel
        /// groupShow on the right. It wires Confirm, Browse, the three radio items, the tree's
        /// AfterSelect and the form's Load and FormClosing handlers. cb2004 starts checked to match
        /// SCORMType 1. The name box holds at most 15 characters and the company fields at most 30.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewSitePWin));
            this.openFileDialog1 = new OpenFileDialog();
            this.imageList1 = new ImageList(this.components);
            this.splitContainer2 = new SplitContainer();
            this.splitContainer3 = new SplitContainer();
            this.groupPanel1 = new GroupPanel();
            this.treeViewTemplates = new TreeView();
            this.ribbonBar1 = new RibbonBar();
            this.butConfirm = new ButtonX();
            this.itemContainer1 = new ItemContainer();
            this.labelItem1 = new LabelItem();
            this.itemContainer2 = new ItemContainer();
            this.cb2004 = new CheckBoxItem();
            this.cb12 = new CheckBoxItem();
            this.cb00 = new CheckBoxItem();
            this.controlContainerItem1 = new ControlContainerItem();
            this.groupShow = new GroupPanel();
            this.splitContainer1 = new SplitContainer();
            this.ribbonBar2 = new RibbonBar();
            this.labelX1 = new LabelX();
            this.txtCourseName = new TextBoxX();
            this.labelX3 = new LabelX();
            this.txtSavePath = new TextBoxX();
            this.butBrowse = new ButtonX();
            this.labelX2 = new LabelX();
            this.txtCompanyName = new TextBoxX();
            this.labelX4 = new LabelX();
            this.txtCompanySite = new TextBoxX();
            this.itemContainer3 = new ItemContainer();
            this.itemContainer4 = new ItemContainer();
            this.itemContainer6 = new ItemContainer();
            this.controlContainerItem2 = new ControlContainerItem();
            this.controlContainerItem3 = new ControlContainerItem();
            this.itemContainer7 = new ItemContainer();
            this.controlContainerItem4 = new ControlContainerItem();
            this.controlContainerItem5 = new ControlContainerItem();
            this.controlContainerItem10 = new ControlContainerItem();
            this.itemContainer5 = new ItemContainer();
            this.itemContainer8 = new ItemContainer();
            this.controlContainerItem6 = new ControlContainerItem();
            this.controlContainerItem7 = new ControlContainerItem();
            this.itemContainer9 = new ItemContainer();
            this.controlContainerItem8 = new ControlContainerItem();
            this.itemContainer10 = new ItemContainer();
            this.controlContainerItem9 = new ControlContainerItem();
            this.labelItem2 = new LabelItem();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.ribbonBar1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ribbonBar2.SuspendLayout();
            base.SuspendLayout();
            this.openFileDialog1.FileName = "openFileDialog1";
            this.imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder_page.png");
            this.imageList1.Images.SetKeyName(1, "page.png");
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2.Controls.Add(this.groupShow);
            this.splitContainer2.Size = new System.Drawing.Size(879, 466);
            this.splitContainer2.SplitterDistance = 0xea;
            this.splitContainer2.TabIndex = 0;
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Location = new Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.groupPanel1);
            this.splitContainer3.Panel2.Controls.Add(this.ribbonBar1);
            this.splitContainer3.Size = new System.Drawing.Size(0xea, 466);
            this.splitContainer3.SplitterDistance = 0x11d;
            this.splitContainer3.TabIndex = 0;
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.treeViewTemplates);
            this.groupPanel1.Dock = DockStyle.Fill;
            this.groupPanel1.Location = new Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(0xea, 0x11d);
            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Text = "课程模版";
            this.groupPanel1.TitleImagePosition = eTitleImagePosition.Left;
            this.treeViewTemplates.Cursor = Cursors.Hand;
            this.treeViewTemplates.Dock = DockStyle.Fill;
            this.treeViewTemplates.ImageIndex = 0;
            this.treeViewTemplates.ImageList = this.imageList1;
            this.treeViewTemplates.ItemHeight = 20;
            this.treeViewTemplates.Location = new Point(0, 0);
            this.treeViewTemplates.Name = "treeViewTemplates";
            this.treeViewTemplates.SelectedImageIndex = 0;
            this.treeViewTemplates.Size = new System.Drawing.Size(0xe4, 261);
            this.treeViewTemplates.TabIndex = 0x19;
            this.treeViewTemplates.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            this.ribbonBar1.AutoOverflowEnabled = true;
            this.ribbonBar1.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.ribbonBar1.BackgroundStyle.Class = "";
            this.ribbonBar1.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            this.ribbonBar1.Controls.Add(this.butConfirm);
            this.ribbonBar1.Dock = DockStyle.Fill;
            this.ribbonBar1.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
            this.ribbonBar1.Items.AddRange(new BaseItem[] { this.itemContainer1 });
            this.ribbonBar1.Location = new Point(0, 0);
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Size = new System.Drawing.Size(0xea, 0xb1);
            this.ribbonBar1.Style = eDotNetBarStyle.Office2007;
            this.ribbonBar1.TabIndex = 0;
            this.ribbonBar1.TitleStyle.Class = "";
            this.ribbonBar1.TitleStyle.CornerType = eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.Class = "";
            this.ribbonBar1.TitleStyleMouseOver.CornerType = eCornerType.Square;
            this.ribbonBar1.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
            this.butConfirm.AccessibleRole = AccessibleRole.PushButton;
            this.butConfirm.Cursor = Cursors.Hand;
            this.butConfirm.Location = new Point(0x2d, 0x60);
            this.butConfirm.Name = "butConfirm";
            this.butConfirm.Size = new System.Drawing.Size(0x4b, 0x39);
            this.butConfirm.TabIndex = 0;
            this.butConfirm.Text = "确定";
            this.butConfirm.Click += new EventHandler(this.butConfirm_Click);
            this.itemContainer1.BackgroundStyle.Class = "";
            this.itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer1.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new BaseItem[] { this.labelItem1, this.itemContainer2, this.controlContainerItem1 });
            this.labelItem1.ForeColor = Color.Green;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "为课程网站创建课件：";
            this.itemContainer2.BackgroundStyle.Class = "";
            this.itemContainer2.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer2.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new BaseItem[] { this.cb2004, this.cb12, this.cb00 });
            this.cb2004.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.cb2004.Checked = true;
            this.cb2004.CheckState = CheckState.Checked;
            this.cb2004.Name = "cb2004";
            this.cb2004.Text = "创建SCORM1.3标准课件";
            this.cb2004.Click += new EventHandler(this.cb2004_Click);
            this.cb12.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.cb12.Name = "cb12";
            this.cb12.Text = "创建SCORM1.2标准课件";
            this.cb12.Click += new EventHandler(this.cb12_Click);
            this.cb00.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.cb00.Name = "cb00";
            this.cb00.Text = "不创建课件";
            this.cb00.Click += new EventHandler(this.cb00_Click);
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.Control = this.butConfirm;
            this.controlContainerItem1.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            this.controlContainerItem1.Text = "controlContainerItem1";
            this.groupShow.AutoScroll = true;
            this.groupShow.CanvasColor = SystemColors.Control;
            this.groupShow.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupShow.Dock = DockStyle.Fill;
            this.groupShow.Location = new Point(0, 0);
            this.groupShow.Name = "groupShow";
            this.groupShow.Size = new System.Drawing.Size(641, 0x1d2);
            this.groupShow.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupShow.Style.BackColorGradientAngle = 90;
            this.groupShow.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupShow.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupShow.Style.BorderBottomWidth = 1;
            this.groupShow.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupShow.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupShow.Style.BorderLeftWidth = 1;
            this.groupShow.Style.BorderRight = eStyleBorderType.Solid;
            this.groupShow.Style.BorderRightWidth = 1;
            this.groupShow.Style.BorderTop = eStyleBorderType.Solid;
            this.groupShow.Style.BorderTopWidth = 1;
            this.groupShow.Style.Class = "";
            this.groupShow.Style.CornerDiameter = 4;
            this.groupShow.Style.CornerType = eCornerType.Rounded;
            this.groupShow.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupShow.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupShow.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupShow.StyleMouseDown.Class = "";
            this.groupShow.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupShow.StyleMouseOver.Class = "";
            this.groupShow.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupShow.TabIndex = 0;
            this.groupShow.Text = "效果浏览";
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.ribbonBar2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(879, 0x23f);
            this.splitContainer1.SplitterDistance = 0x69;
            this.splitContainer1.TabIndex = 0;
            this.ribbonBar2.AutoOverflowEnabled = true;
            this.ribbonBar2.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar2.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.ribbonBar2.BackgroundStyle.Class = "";
            this.ribbonBar2.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonBar2.ContainerControlProcessDialogKey = true;
            this.ribbonBar2.Controls.Add(this.labelX1);
            this.ribbonBar2.Controls.Add(this.txtCourseName);
            this.ribbonBar2.Controls.Add(this.labelX3);
            this.ribbonBar2.Controls.Add(this.txtSavePath);
            this.ribbonBar2.Controls.Add(this.butBrowse);
            this.ribbonBar2.Controls.Add(this.labelX2);
            this.ribbonBar2.Controls.Add(this.txtCompanyName);
            this.ribbonBar2.Controls.Add(this.labelX4);
            this.ribbonBar2.Controls.Add(this.txtCompanySite);
            this.ribbonBar2.Dock = DockStyle.Fill;
            this.ribbonBar2.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
            this.ribbonBar2.Items.AddRange(new BaseItem[] { this.itemContainer3 });
            this.ribbonBar2.LayoutOrientation = eOrientation.Vertical;
            this.ribbonBar2.Location = new Point(0, 0);
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Size = new System.Drawing.Size(879, 0x69);
            this.ribbonBar2.Style = eDotNetBarStyle.Office2007;
            this.ribbonBar2.TabIndex = 0;
            this.ribbonBar2.TitleStyle.Class = "";
            this.ribbonBar2.TitleStyle.CornerType = eCornerType.Square;
            this.ribbonBar2.TitleStyleMouseOver.Class = "";
            this.ribbonBar2.TitleStyleMouseOver.CornerType = eCornerType.Square;
            this.ribbonBar2.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(0x62, 8);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(0x5b, 0x17);
            this.labelX1.TabIndex = 0x4a;
            this.labelX1.Text = "课程网站名称:";
            this.txtCourseName.Border.Class = "TextBoxBorder";
            this.txtCourseName.Border.CornerType = eCornerType.Square;
            this.txtCourseName.Location = new Point(0xc2, 9);
            this.txtCourseName.MaxLength = 15;
            this.txtCourseName.Name = "txtCourseName";
            this.txtCourseName.Size = new System.Drawing.Size(0xf7, 0x15);
            this.txtCourseName.TabIndex = 0x52;
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new Point(0x1c7, 8);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(0x4b, 0x17);
            this.labelX3.TabIndex = 0x4c;
            this.labelX3.Text = "保存路径:";
            this.txtSavePath.Border.Class = "TextBoxBorder";
            this.txtSavePath.Border.CornerType = eCornerType.Square;
            this.txtSavePath.Location = new Point(0x217, 9);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Size = new System.Drawing.Size(0xaf, 0x15);
            this.txtSavePath.TabIndex = 80;
            this.butBrowse.AccessibleRole = AccessibleRole.PushButton;
            this.butBrowse.ColorTable = eButtonColor.Office2007WithBackground;
            this.butBrowse.Cursor = Cursors.Hand;
            this.butBrowse.Location = new Point(715, 8);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(0x42, 0x17);
            this.butBrowse.TabIndex = 0x51;
            this.butBrowse.Text = "浏览";
            this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new Point(0x62, 0x2b);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(0x4b, 0x17);
            this.labelX2.TabIndex = 0x4b;
            this.labelX2.Text = "开发单位:";
            this.txtCompanyName.Border.Class = "TextBoxBorder";
            this.txtCompanyName.Border.CornerType = eCornerType.Square;
            this.txtCompanyName.Location = new Point(0xc3, 0x2c);
            this.txtCompanyName.MaxLength = 30;
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(0xf7, 0x15);
            this.txtCompanyName.TabIndex = 0x4e;
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Location = new Point(0x1c9, 0x2b);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(61, 0x17);
            this.labelX4.TabIndex = 0x4d;
            this.labelX4.Text = "单位网址:";
            this.txtCompanySite.Border.Class = "TextBoxBorder";
            this.txtCompanySite.Border.CornerType = eCornerType.Square;
            this.txtCompanySite.Location = new Point(0x215, 0x2b);
            this.txtCompanySite.MaxLength = 30;
            this.txtCompanySite.Name = "txtCompanySite";
            this.txtCompanySite.Size = new System.Drawing.Size(0xf7, 0x15);
            this.txtCompanySite.TabIndex = 0;
            this.itemContainer3.BackgroundStyle.Class = "";
            this.itemContainer3.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer3.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
            this.itemContainer3.ItemSpacing = 10;
            this.itemContainer3.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new BaseItem[] { this.itemContainer4, this.itemContainer5 });
            this.itemContainer4.BackgroundStyle.Class = "";
            this.itemContainer4.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer4.ItemSpacing = 10;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new BaseItem[] { this.itemContainer6, this.itemContainer7 });
            this.itemContainer6.BackgroundStyle.Class = "";
            this.itemContainer6.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new BaseItem[] { this.controlContainerItem2, this.controlContainerItem3 });
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.Control = this.labelX1;
            this.controlContainerItem2.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            this.controlContainerItem2.Text = "controlContainerItem2";
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.Control = this.txtCourseName;
            this.controlContainerItem3.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            this.controlContainerItem3.Text = "controlContainerItem3";
            this.itemContainer7.BackgroundStyle.Class = "";
            this.itemContainer7.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new BaseItem[] { this.controlContainerItem4, this.controlContainerItem5, this.controlContainerItem10 });
            this.controlContainerItem4.AllowItemResize = false;
            this.controlContainerItem4.Control = this.labelX3;
            this.controlContainerItem4.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem4.Name = "controlContainerItem4";
            this.controlContainerItem4.Text = "controlContainerItem4";
            this.controlContainerItem5.AllowItemResize = false;
            this.controlContainerItem5.Control = this.txtSavePath;
            this.controlContainerItem5.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem5.Name = "controlContainerItem5";
            this.controlContainerItem5.Text = "controlContainerItem5";
            this.controlContainerItem10.AllowItemResize = false;
            this.controlContainerItem10.Control = this.butBrowse;
            this.controlContainerItem10.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem10.Name = "controlContainerItem10";
            this.controlContainerItem10.Text = "controlContainerItem10";
            this.itemContainer5.BackgroundStyle.Class = "";
            this.itemContainer5.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer5.ItemSpacing = 11;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new BaseItem[] { this.itemContainer8, this.itemContainer9, this.itemContainer10 });
            this.itemContainer8.BackgroundStyle.Class = "";
            this.itemContainer8.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer8.ItemSpacing = 0x12;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new BaseItem[] { this.controlContainerItem6, this.controlContainerItem7 });
            this.controlContainerItem6.AllowItemResize = false;
            this.controlContainerItem6.Control = this.labelX2;
            this.controlContainerItem6.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem6.Name = "controlContainerItem6";
            this.controlContainerItem6.Text = "controlContainerItem6";
            this.controlContainerItem7.AllowItemResize = false;
            this.controlContainerItem7.Control = this.txtCompanyName;
            this.controlContainerItem7.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem7.Name = "controlContainerItem7";
            this.controlContainerItem7.Text = "controlContainerItem7";
            this.itemContainer9.BackgroundStyle.Class = "";
            this.itemContainer9.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new BaseItem[] { this.controlContainerItem8 });
            this.controlContainerItem8.AllowItemResize = false;
            this.controlContainerItem8.Control = this.labelX4;
            this.controlContainerItem8.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem8.Name = "controlContainerItem8";
            this.controlContainerItem8.Text = "controlContainerItem8";
            this.itemContainer10.BackgroundStyle.Class = "";
            this.itemContainer10.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer10.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new BaseItem[] { this.controlContainerItem9, this.labelItem2 });
            this.controlContainerItem9.AllowItemResize = false;
            this.controlContainerItem9.Control = this.txtCompanySite;
            this.controlContainerItem9.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.controlContainerItem9.Name = "controlContainerItem9";
            this.controlContainerItem9.Text = "controlContainerItem9";
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "(例如：www.company.example)";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(879, 0x23f);
            base.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "NewSitePWin";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新建课程网站";
            base.FormClosing += new FormClosingEventHandler(this.NewSitePWin_FormClosing);
            base.Load += new EventHandler(this.NewSitePWin_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.ribbonBar1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ribbonBar2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Opens the copied manifest, sets the organization title to the course name, and gives the
        /// manifest and its organization new identifiers. With no organization title it returns
        /// false without saving; otherwise it saves over the same file and returns true.
        /// </summary>
        private bool modifyCourseName(string sXMLPath, string sCourseName)
        {
            bool flag = false;
            CommonLib.libBase libBase = new CommonLib.libBase();
            // Generated once so that the organizations default and the organization's own
            // identifier get the same value, and the default keeps pointing at that organization.
            string sOrgIdentifier = libBase.generateSCORMIdentifierID(3);
            XmlDocument xd = libBase.parseXML(sXMLPath);
            XmlNamespaceManager nsmgr = this.parseImsmanifestXMLNamespace(xd);
            // The ns prefix is bound to the manifest's namespace, so elements in the default
            // namespace are matched. An unprefixed /manifest path would not match them.
            XmlNode node = xd.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title", nsmgr);
            if (node != null)
            {
                node.InnerText = sCourseName;
                // These lines assume the identifier and default attributes exist in the template
                // manifest.
                xd.DocumentElement.Attributes["identifier"].Value = libBase.generateSCORMIdentifierID(2);
                xd.DocumentElement.SelectSingleNode("./ns:organizations", nsmgr).Attributes["default"].Value = sOrgIdentifier;
                xd.DocumentElement.SelectSingleNode("./ns:organizations/ns:organization", nsmgr).Attributes["identifier"].Value = sOrgIdentifier;
                xd.Save(sXMLPath);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Ends a copy still in progress when the dialog closes, so the worker does not keep
        /// writing into the target folder.
        /// </summary>
        private void NewSitePWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.thread != null)
            {
                if (this.thread.IsAlive)
                {
                    // Thread.Abort raises ThreadAbortException in the worker and stops
                    // copyDirectory mid-copy. Files already copied stay in the target folder.
                    this.thread.Abort();
                }
            }
        }

        /// <summary>
        /// SCORMType starts at 1 to match cb2004, which is checked by default. Confirm stays
        /// disabled until a template node is selected in treeView1_AfterSelect.
        /// </summary>
        private void NewSitePWin_Load(object sender, EventArgs e)
        {
            // GetXML runs first. If it throws, the default SCORMType, the disabled Confirm button
            // and the browser are not set up.
            this.GetXML();
            this.SCORMType = 1;
            this.butConfirm.Enabled = false;
            this._Browser = new Common.WebBrowserEx();
            this._Browser.Dock = DockStyle.Fill;
            this.groupShow.Controls.Add(this._Browser);
            // about:blank gives an empty preview until a template is chosen.
            this._Browser.Navigate("about:blank");
        }

        /// <summary>
        /// The "ns" prefix is the one the XPath queries in modifyCourseName use. It maps to the
        /// first entry of the 1.2 or 2004 namespace table, chosen by BLL.Constant.iCurSCORMVer. The
        /// document element must carry an identifier attribute, because it is read here.
        /// </summary>
        private XmlNamespaceManager parseImsmanifestXMLNamespace(XmlDocument xd)
        {
            XmlNamespaceManager manager = new XmlNamespaceManager(xd.NameTable);
            string str = xd.DocumentElement.Attributes["identifier"].Value;
            // Any version other than scorm12 uses the 2004 table.
            if (BLL.Constant.iCurSCORMVer == (int)BLL.Constant.enumSCORMVer.scorm12)
            {
                manager.AddNamespace("ns", BLL.Constant.Xmlns12[0]);
                manager.AddNamespace(string.Empty, BLL.Constant.Xmlns12[0]);
                manager.AddNamespace("xmlns:imsmd", BLL.Constant.Xmlns12[1]);
                manager.AddNamespace("xmlns:xsi", BLL.Constant.Xmlns12[2]);
                manager.AddNamespace("xmlns:adlcp", BLL.Constant.Xmlns12[3]);
                manager.AddNamespace("identifier", str);
                manager.AddNamespace("xsi:schemaLocation", BLL.Constant.Xmlns12[5]);
            }
            else
            {
                manager.AddNamespace("ns", BLL.Constant.Xmlns2004[0]);
                manager.AddNamespace(string.Empty, BLL.Constant.Xmlns2004[0]);
                manager.AddNamespace("xmlns:imsmd", BLL.Constant.Xmlns2004[1]);
                manager.AddNamespace("xmlns:xsi", BLL.Constant.Xmlns2004[2]);
                manager.AddNamespace("xmlns:adlcp", BLL.Constant.Xmlns2004[3]);
                manager.AddNamespace("xmlns:imsss", BLL.Constant.Xmlns2004[4]);
                manager.AddNamespace("xmlns:adlseq", BLL.Constant.Xmlns2004[5]);
                manager.AddNamespace("xmlns:adlnav", BLL.Constant.Xmlns2004[6]);
                manager.AddNamespace("identifier", str);
                manager.AddNamespace("xsi:schemaLocation", BLL.Constant.Xmlns2004[8]);
            }
            return manager;
        }

        /// <summary>
        /// A Tag of "#" marks nodes that cannot be chosen; they leave the preview and the Confirm
        /// button unchanged. Any failure, such as a missing folder or a node without a Tag, is
        /// reported with a message and not rethrown.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // A null SelectedNode or Tag throws here and is reported by the catch below.
                if (this.treeViewTemplates.SelectedNode.Tag.ToString() != "#")
                {
                    string iconName = string.Empty;
                    string[] strArray = this.treeViewTemplates.SelectedNode.Tag.ToString().Split(new char[] { '\\' });
                    // Split returns at least one element, so this holds for every Tag. For
                    // example, "t1\blue" gives the iconName "blue".
                    if (strArray.Length > 0)
                    {
                        iconName = strArray[strArray.Length - 1];
                    }
                    // ToolTipText holds the template folder relative to the startup path, taken
                    // from the node's Icon attribute. The last part of the Tag names the image set
                    // copied into that folder's images directory for the preview.
                    string templateFolder = this.treeViewTemplates.SelectedNode.ToolTipText;
                    // Example: ToolTipText "templates\t1" and iconName "blue" give srcFolder
                    // templates\t1\blue, and imageFolder becomes StartupPath\templates\t1\images.
                    string srcFolder = templateFolder + @"\" + iconName;
                    string imageFolder = templateFolder + @"\images";
                    imageFolder = Application.StartupPath + @"\" + imageFolder;
                    CommonLib.libBase libBase = new CommonLib.libBase();
                    // The preview images folder is deleted and recreated first, so images from a
                    // previously selected set do not remain.
                    libBase.deleteDirectory(imageFolder);
                    // Recreates the folder after the delete so the copy has a destination.
                    if (!Directory.Exists(imageFolder))
                    {
                        Directory.CreateDirectory(imageFolder);
                    }
                    srcFolder = Application.StartupPath + @"\" + srcFolder;
                    libBase.copyDirectory(srcFolder, imageFolder);
                    string navigateUrl = "file:///" + Application.StartupPath + @"\" + this.treeViewTemplates.SelectedNode.ToolTipText + @"\index.html";
                    // An empty folder shows a blank page instead of a file URL built without a
                    // folder.
                    if (this.treeViewTemplates.SelectedNode.ToolTipText == "")
                    {
                        this._Browser.Navigate("about:blank");
                    }
                    else
                    {
                        // Refresh comes before Navigate so the preview shows the images just
                        // copied.
                        this._Browser.Refresh();
                        this._Browser.Navigate(navigateUrl);
                    }
                    // Reached only when every step above ran without throwing.
                    this.butConfirm.Enabled = true;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("您选择的文件不正确！");
            }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate stop the tree repainting during the rebuild. ExpandAll runs
        /// after EndUpdate so every template is visible.
        /// </summary>
        private void TreeViewBind(TreeView tv, XmlNodeList xnl)
        {
            tv.BeginUpdate();
            // Clear removes the previous nodes, so binding again does not duplicate them.
            tv.Nodes.Clear();
            this.XmlToTreeNode(xnl, tv.Nodes);
            tv.EndUpdate();
            tv.ExpandAll();
        }

        /// <summary>
        /// Node id "0" receives the site name and folder. Under it, the child with id "1" and
        /// navType "1" points at index.html. The child with id "1" and navType "2" points at the
        /// courseware frame page, or is removed when no courseware was created. Every node and
        /// child must have an id attribute, and a child with id "1" must also have navType. The
        /// method saves the file and always returns true.
        /// </summary>
        private bool updateCourseConfig(XmlDocument xmldoc, XmlNodeList xdNodes, string filePath, string SiteName, string sitPath)
        {
            // Both loops read attributes from every node they visit. A node without an id throws
            // out of this method before the Save call, and butConfirm_Click does not catch it.
            foreach (XmlNode node in xdNodes)
            {
                if (node.Attributes["id"].Value == "0")
                {
                    // The cast is needed because SetAttribute belongs to XmlElement, not XmlNode.
                    // SetAttribute adds the attribute when it is missing.
                    XmlElement element = (XmlElement) node;
                    element.SetAttribute("Text", SiteName);
                    element.SetAttribute("folderPath", sitPath);
                }
                if (node.HasChildNodes)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        XmlElement childElement = (XmlElement) childNode;
                        if ((childNode.Attributes["id"].Value == "1") && (childNode.Attributes["navType"].Value == "1"))
                        {
                            childElement.SetAttribute("folderPath", sitPath);
                            childElement.SetAttribute("filePath", "index.html");
                        }
                        if ((childNode.Attributes["id"].Value == "1") && (childNode.Attributes["navType"].Value == "2"))
                        {
                            if (this.SCORMType == 3)
                            {
                                childNode.ParentNode.RemoveChild(childNode);
                            }
                            else
                            {
                                // Example: site D:\Sites\Course gets folderPath
                                // D:\Sites\Course\skjxx, matching the kjxx_frame.html page
                                // retitled in butConfirm_Click.
                                childElement.SetAttribute("folderPath", sitPath + @"\skjxx");
                                childElement.SetAttribute("filePath", @"skjxx\kjxx_frame.html");
                            }
                        }
                    }
                }
            }
            // Saves over the siteConfig.xml copied into the new site, not the template's copy.
            xmldoc.Save(filePath);
            return true;
        }

        /// <summary>
        /// Each XML node must carry Text, Path and Icon attributes. Path goes to Tag and Icon to
        /// ToolTipText, which treeView1_AfterSelect uses as the template folder. Children are built
        /// before the parent is added, so whole subtrees are attached at once.
        /// </summary>
        private void XmlToTreeNode(XmlNodeList XmlNodes, TreeNodeCollection TreeNodes)
        {
            foreach (XmlNode node in XmlNodes)
            {
                // Attributes returns null for a missing attribute, and reading Value then throws,
                // so one malformed node stops the whole bind.
                string nodeText = node.Attributes["Text"].Value;
                string nodePath = node.Attributes["Path"].Value;
                string nodeIcon = node.Attributes["Icon"].Value;
                TreeNode treeNode = new TreeNode(nodeText);
                treeNode.Tag = nodePath;
                treeNode.ToolTipText = nodeIcon;
                if (node.HasChildNodes)
                {
                    // Recursion builds the subtree into treeNode.Nodes before treeNode itself is
                    // added below.
                    this.XmlToTreeNode(node.ChildNodes, treeNode.Nodes);
                }
                // Only the node titled with this exact text gets the folder image. All other nodes
                // get the page image.
                if (treeNode.Text == "选择课程模板")
                {
                    // Indexes into imageList1, where 0 is folder_page.png and 1 is page.png.
                    treeNode.ImageIndex = 0;
                }
                else
                {
                    treeNode.ImageIndex = 1;
                }
                TreeNodes.Add(treeNode);
            }
        }

        /// <summary>
        /// 0 is SCORM 1.2, 1 is SCORM 2004 and 3 is no courseware. Any other value creates no
        /// courseware either, yet still leaves the courseware entry in siteConfig.xml.
        /// </summary>
        public int SCORMType
        {
            get
            {
                return this._SCORMType;
            }
            set
            {
                this._SCORMType = value;
            }
        }
    }
}
