/*
 * Starts the Windows Forms application and shows a launcher form with three buttons: open a course
 * package, publish a standalone build, and publish a normal network build. Opening a package asks
 * for an imsmanifest XML file and rejects zip files. It then stores the manifest path, the course
 * root folder, the course title and the SCORM version in static Constant fields, opens
 * OpenCoursePWin and hides this form. Both publish buttons share one lazily created CheckDog and
 * call DetectDog on every click, showing their dialog modally only when it returns true.
 */
using BLL;
using CommonLib;
using CoursePublish;
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;

namespace CourseBackPublish
{
    public class mainForm : Office2007Form
    {
        /// <summary>
        /// Set once in Main before Application.Run; ShowMainForm depends on it, so it must not be
        /// called before Main has run.
        /// </summary>
        private static mainForm thisForum;
        /// <summary>
        /// Created on the first publish click by either button and reused after that, so later
        /// clicks only call DetectDog again.
        /// </summary>
        private CheckDog checkDog;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevComponents.DotNetBar.ButtonX BtnPublicSingle;
        private DevComponents.DotNetBar.ButtonX BtnNormalNet;
        private DevComponents.DotNetBar.ButtonX BtnOpenCoursePackage;
        private DevComponents.DotNetBar.StyleManager styleManager1;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            thisForum = new mainForm();
            Application.Run(thisForum);
        }
        /// <summary>
        /// Lets other windows bring back this form after it has been hidden; any exception from
        /// Show or Activate ends the whole application.
        /// </summary>
        public static void ShowMainForm()
        {
            try
            {
                thisForum.Show();
                thisForum.Activate();
            }
            catch
            {
                Application.Exit();
            }
        }

        private System.ComponentModel.IContainer components = null;

        public mainForm()
        {
            this.InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void BtnNewCoursePackage_Click(object sender, EventArgs e)
        {
            NewCoursePWin newCourseWin = new NewCoursePWin();
            newCourseWin.Visible = true;
            this.Hide();
        }

        private void BtnOpenCoursePackage_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "请选择imsmanifest文件";
            openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml|Zip文档 (*.zip)|*.zip|所有文件 (*.*)|*.*";
            if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                String manifestPath = this.openFileDialog1.FileName;
                // The extension check ignores case, so "COURSE.ZIP" is rejected too; only an
                // extracted manifest is accepted.
                if (String.Equals(System.IO.Path.GetExtension(manifestPath), ".zip", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("请先解压Zip课程包，再选择其中的imsmanifest.xml文件。");
                    return;
                }
                // The course root is the folder that holds the manifest, for example
                // C:\c\imsmanifest.xml gives C:\c.
                String courseRoot = System.IO.Path.GetDirectoryName(manifestPath);
                //课程包路径
                Constant.sCurCourseImsmanifestPath = manifestPath;
                //课程路径
                Constant.sCurCoursePath = courseRoot;
                
                libBase baseLib = new libBase();

                string sCourseID = baseLib.generateSCORMIdentifierID(3);
               
                XmlDocument manifestDom = baseLib.parseXML(manifestPath);

                CoursePackage courseOpr = new CoursePackage();
                
                XmlNamespaceManager nsmgr = courseOpr.parseImsmanifestXMLNamespace(manifestDom);

                // The "ns" prefix only resolves if parseImsmanifestXMLNamespace registered it.
                // SelectSingleNode takes the first matching organization title, and if none is
                // found sCurCourseName keeps whatever value it had before.
                XmlNode courseTitle = manifestDom.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title", nsmgr);
                if (courseTitle != null)
                {
                    Constant.sCurCourseName = courseTitle.InnerText;
                }
               
                //课程版本检查
                int iSCORMVer = baseLib.getSCORMVersion(manifestPath);
                // A 1.1 package gets the 1.1 label, but iCurSCORMVer is set to the 1.2 value; 1.2
                // and 2004 map to their own values.
                if (iSCORMVer == (int)SCORM_VER_T.SCORM_VER_1_1)
                {
                    Constant.sCurSCORMVer = "当前处于SCORM 1.1 编辑环境";
                    Constant.iCurSCORMVer = (int)SCORM_VER_T.SCORM_VER_1_2;
                }
                else
                    if (iSCORMVer == (int)SCORM_VER_T.SCORM_VER_1_2)
                    {
                        Constant.sCurSCORMVer = "当前处于SCORM 1.2 编辑环境";
                        Constant.iCurSCORMVer = (int)SCORM_VER_T.SCORM_VER_1_2;
                    }
                    else
                        if (iSCORMVer == (int)SCORM_VER_T.SCORM_VER_2004)
                        {
                            Constant.sCurSCORMVer = "当前处于SCORM 2004 编辑环境";
                            Constant.iCurSCORMVer = (int)SCORM_VER_T.SCORM_VER_2004;
                        }
                        else
                        {
                            // On an unknown version the Constant version fields keep their
                            // previous values, and the method does not return, so the open window
                            // is still shown below.
                            MessageBox.Show("未知SCORM版本课件，请检查目录是否正确？");
                        }

                // This form is hidden, not closed, so the message loop keeps running and
                // ShowMainForm can show it again.
                OpenCoursePWin openCourseWin = new OpenCoursePWin();
                openCourseWin.Visible = true;
                this.Hide();
           }
        }
      
        /// <summary>
        /// A fresh DetectDog result is taken on every click, so the dongle can be removed or
        /// inserted between publishes.
        /// </summary>
        private void BtnPublicSingle_Click(object sender, EventArgs e)
        {
            bool isCanPublish = false;
            if (checkDog != null)
            {
                isCanPublish = checkDog.DetectDog();
            }
            else
            {
                checkDog = new CheckDog();
                isCanPublish = checkDog.DetectDog();
            }
            if (isCanPublish)
            {
                PublishVer publishWin = new PublishVer();
                publishWin.ShowDialog(this);
            }
            else
            {
                MessageBox.Show("产品验证失败，请检查是否插入产品验证加密狗。");
            }
        }

        /// <summary>
        /// Same dongle gate as the standalone button; only the dialog shown on success differs.
        /// </summary>
        private void BtnNormalNet_Click(object sender, EventArgs e)
        {
            bool isCanPublish = false;
            if (checkDog != null)
            {
                isCanPublish = checkDog.DetectDog();
            }
            else
            {
                checkDog = new CheckDog();
                isCanPublish = checkDog.DetectDog();
            }
            if (isCanPublish)
            {
                nomalPublish netPublishWin = new nomalPublish();
                netPublishWin.ShowDialog(this);
            }
            else
            {
                MessageBox.Show("产品验证失败，请检查是否插入产品验证加密狗。");
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns styleManager1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.BtnPublicSingle = new DevComponents.DotNetBar.ButtonX();
            this.BtnNormalNet = new DevComponents.DotNetBar.ButtonX();
            this.BtnOpenCoursePackage = new DevComponents.DotNetBar.ButtonX();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.SuspendLayout();
            // 
            // BtnPublicSingle
            // 
            this.BtnPublicSingle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnPublicSingle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnPublicSingle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnPublicSingle.Location = new System.Drawing.Point(105, 103);
            this.BtnPublicSingle.Name = "BtnPublicSingle";
            this.BtnPublicSingle.Size = new System.Drawing.Size(101, 59);
            this.BtnPublicSingle.TabIndex = 5;
            this.BtnPublicSingle.Text = "发布单机版课程";
            this.BtnPublicSingle.Click += new System.EventHandler(this.BtnPublicSingle_Click);
            // 
            // BtnNormalNet
            // 
            this.BtnNormalNet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnNormalNet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnNormalNet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnNormalNet.Location = new System.Drawing.Point(342, 103);
            this.BtnNormalNet.Name = "BtnNormalNet";
            this.BtnNormalNet.Size = new System.Drawing.Size(103, 59);
            this.BtnNormalNet.TabIndex = 6;
            this.BtnNormalNet.Text = "发布普通网络版";
            this.BtnNormalNet.Click += new System.EventHandler(this.BtnNormalNet_Click);
            // 
            // BtnOpenCoursePackage
            // 
            this.BtnOpenCoursePackage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnOpenCoursePackage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnOpenCoursePackage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnOpenCoursePackage.Location = new System.Drawing.Point(224, 103);
            this.BtnOpenCoursePackage.Name = "BtnOpenCoursePackage";
            this.BtnOpenCoursePackage.Size = new System.Drawing.Size(101, 59);
            this.BtnOpenCoursePackage.TabIndex = 7;
            this.BtnOpenCoursePackage.Text = "打开课程包";
            this.BtnOpenCoursePackage.Click += new System.EventHandler(this.BtnOpenCoursePackage_Click);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.VisualStudio2010Blue;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(26))))));
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 264);
            this.Controls.Add(this.BtnOpenCoursePackage);
            this.Controls.Add(this.BtnNormalNet);
            this.Controls.Add(this.BtnPublicSingle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.MaximizeBox = false;
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "课程封装发布";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }
    }
}
