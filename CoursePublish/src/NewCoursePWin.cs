/*
 * Collects a course name, a SCORM version and a target folder, then builds a new course package
 * there by copying the matching manifest template and rewriting its manifest. The two radio
 * buttons keep SCORMType at 0 (1.2) or 1 (2004). BtnSubmit_Click reads SCORMType to pick the
 * template folder and set the BLL.Constant version fields, copies the template, and records the
 * course path, manifest path and name in BLL.Constant. It then calls modifyCourseName to write the
 * title and fresh identifiers into imsmanifest.xml. m_Result becomes OK only when that rewrite
 * succeeds, and disposing the form calls mainForm.ShowMainForm.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using System.Xml;
using CourseBackPublish;
namespace CoursePublish
{
    /// <summary>
    /// 新建课程输入名称窗口
    /// </summary>
    public partial class NewCoursePWin : DevComponents.DotNetBar.Office2007Form
    {

        #region 界面设计器变量定义
        private System.ComponentModel.IContainer components = null;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        private Label label1;
        private TextBox TxtCourseName;
        private DevComponents.DotNetBar.ButtonX BtnResetInput;
        private Label label2;
        private RadioButton RdoType01;
        private RadioButton RdoType02;
        private Label label3;
        private TextBox TxtChooseCourseFolder;
        private DevComponents.DotNetBar.ButtonX BtnBroswer;
        private Label label5;
        private DevComponents.DotNetBar.ButtonX BtnSubmit;
        private FolderBrowserDialog folderBrowserDialog1;
        #endregion
        /// <summary>
        /// 用于保存各窗体返回值的公共变量
        /// </summary>
        public DialogResult m_Result = DialogResult.Cancel;
        public NewCoursePWin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体载入
        /// </summary>
        private void NewCoursePWin_Load(object sender, EventArgs e)
        {
            // Matches the designer default, where RdoType02 (SCORM 2004) starts checked; that
            // initial state is set before its CheckedChanged handler is attached, so no event sets
            // the value.
            SCORMType = 1;
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            libBase baseLib = new libBase();
            string sFromPath = string.Empty;
            string sChooseFolder = TxtChooseCourseFolder.Text.Trim();
            // Example: a folder of "D:\course\" trims to "D:\course" and gives
            // "D:\course\imsmanifest.xml", where the template copy is expected to leave the
            // manifest.
            string sToPath = sChooseFolder.TrimEnd('\\') + "\\imsmanifest.xml";//转换后的课程的Imsmanifest文件的路径
            string sCourseName = TxtCourseName.Text.Trim();
            // Both fields are required after trimming; input of spaces only falls through to the
            // message at the end.
            if (TxtChooseCourseFolder.Text.Trim() != string.Empty && TxtCourseName.Text.Trim() != string.Empty)
            {
                // Only 0 and 1 pick a template; any other SCORMType leaves sFromPath empty, so
                // Directory.Exists below returns false and the error message is shown.
                if (SCORMType == 0)
                {
                    sFromPath = Application.StartupPath + "\\templates\\scorm\\1.2ims\\";//启动路径
                    BLL.Constant.sCurSCORMVer = "当前处于SCORM 1.2 编辑环境";
                    BLL.Constant.iCurSCORMVer = (int)BLL.Constant.enumSCORMVer.scorm12;
                }
                else if (SCORMType == 1)
                {
                    sFromPath = Application.StartupPath + "\\templates\\scorm\\2004ims\\";
                    BLL.Constant.sCurSCORMVer = "当前处于SCORM 2004 编辑环境";
                    BLL.Constant.iCurSCORMVer = (int)BLL.Constant.enumSCORMVer.scorm2004;
                }
                //copy编辑文件到课程包中
                if(Directory.Exists(sFromPath) && Directory.Exists(sChooseFolder))
                {
                    // The template goes into the chosen folder itself, not a subfolder, and the
                    // global course fields are set only after this copy.
                    baseLib.copyDirectory(sFromPath, sChooseFolder, false);

                    //设置全局变量
                    BLL.Constant.sCurCourseImsmanifestPath = sToPath;
                    BLL.Constant.sCurCoursePath = sChooseFolder;
                    BLL.Constant.sCurCourseName = sCourseName;
                }
                else
                {
                    MessageBox.Show("源路径或目标目录不存在，请更正。");
                    return;
                }
                //修改课程名称
                if (modifyCourseName(sToPath,sCourseName))
                {
                    m_Result = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show("课程名称或课程文件夹为空。");
            }
        }

        /// <summary>
        /// 修改imsmanifest.xml中课程名称的操作
        /// </summary>
        /// <param name="sXMLPath">imsmanifest.xml的路径</param>
        private bool modifyCourseName(string sXMLPath,string sCourseName)
        {
            bool bResult = false;
            libBase baseLib = new libBase();
            // One identifier is shared by the organizations default attribute and the organization
            // identifier below, so the default keeps pointing at the rewritten organization; the
            // manifest root gets a separate one.
            string sOrgIdValue = baseLib.generateSCORMIdentifierID(3);
            XmlDocument xmlDoc = baseLib.parseXML(sXMLPath);
            // The queries below use the ns prefix, which this namespace manager must map to the
            // manifest's namespace or no node is found.
            XmlNamespaceManager nsmgr = new BLL.CoursePackage().parseImsmanifestXMLNamespace(xmlDoc);
            
           // Only the first organization's title is read; a missing title leaves the file unsaved
           // and the method returns false.
           XmlNode titleNode = xmlDoc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title", nsmgr);

           if (titleNode != null)
           {
               titleNode.InnerText = sCourseName;
               // The manifest must carry these identifier and default attributes; if one is absent
               // the indexer returns null and the assignment throws.
               xmlDoc.DocumentElement.Attributes["identifier"].Value = baseLib.generateSCORMIdentifierID(2);
               xmlDoc.DocumentElement.SelectSingleNode("./ns:organizations", nsmgr).Attributes["default"].Value = sOrgIdValue;
               xmlDoc.DocumentElement.SelectSingleNode("./ns:organizations/ns:organization", nsmgr).Attributes["identifier"].Value = sOrgIdValue;

                // Writes back to the same path that was parsed, the manifest inside the chosen
                // folder.
                xmlDoc.Save(sXMLPath);
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// 浏览按钮
        /// </summary>
        private void BtnBroswer_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string path = folderBrowserDialog1.SelectedPath;
                TxtChooseCourseFolder.Text = path;
            }
        }

        /// <summary>
        /// 重置录入按钮
        /// </summary>
        private void BtnResetInput_Click(object sender, EventArgs e)
        {
            TxtCourseName.Text = string.Empty;
            // Only the course name is cleared; the version choice and the folder keep their
            // values.
            TxtCourseName.Focus();
        }

        /// <summary>
        /// 选择的课程包类型
        /// </summary>
        private int _SCORMType;
        /// <summary>
        /// 0 means SCORM 1.2 and 1 means SCORM 2004, as set by the two radio handlers and read by
        /// BtnSubmit_Click.
        /// </summary>
        public int SCORMType
        {
            set { _SCORMType = value; }
            get { return _SCORMType; }
        }

        /// <summary>
        /// scorm1.2radiobox是否选中的判断
        /// </summary>
        private void RdoType01_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking also raises CheckedChanged, so this guard stops the button being cleared
            // from overwriting the value set by the one being checked.
            if (RdoType01.Checked)
            {
                SCORMType = 0;
            }
        }

        /// <summary>
        /// scorm2004radiobox是否选中的判断
        /// </summary>
        private void RdoType02_CheckedChanged(object sender, EventArgs e)
        {
            if (RdoType02.Checked)
            {
                SCORMType = 1;
            }

        }

        //资源回收
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Runs on disposal after the base class has released the form, whether the course was
            // created or the dialog was cancelled.
            mainForm.ShowMainForm();
        }
    }
}
