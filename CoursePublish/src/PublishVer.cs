/*
 * Publishes a courseware folder into an output folder by copying a player template and the
 * content, in one of three modes chosen by the third constructor argument. Mode -1 copies a plain
 * template with no preview. Mode 0 copies the player template and the content. Mode 1 also
 * replaces the frames folder with the chosen home page's folder and adds SCORM API scripts to each
 * SCO. The constructor stores the title, source path and mode, and PublishVer_Load uses them to
 * set the title, hide panels that do not apply and prefill the source in web mode.
 * BtnPublish_Click reads the text boxes and the mode to do the copy, and initControl locks the
 * inputs while files are copied.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using CommonLib;

namespace CoursePublish
{
    /// <summary>
    /// 发布的窗口，根据有课件类型进行外部参数的修改，用于指示窗体标题，以及是否进行预览
    /// </summary>
    public partial class PublishVer : Form
    {
        #region 界面设计器变量定义
        private System.ComponentModel.IContainer components = null;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        private Panel PnlCourseHome;
        private Button BtnBroswerHome;
        private TextBox TxtCourseHomeURL;
        private Label label1;
        private TextBox TxtResultsLoc;
        private Label label2;
        private Button BtnBroswerDir;
        private Button BtnPublish;
        private Button BtnCancel;
        private FolderBrowserDialog folderBrowserDialog1;
        private OpenFileDialog openFileDialog1;
        private Panel PnlPreview;
        private CheckBox ChkPreview;
        private Label label4;
        private TextBox TxtSourceLoc;
        private Button BtnBroswerSourceDir;
        #endregion

        #region 全局变量，非设计器变量

        private string g_sourcePath = string.Empty;//当前需要发布的内容所在的目录
        /// <summary>
        /// 窗口标题
        /// </summary>
        private string g_sWinTitle = string.Empty;

        /// <summary>
        /// 记录发布的类型
        /// -1. 无课件
        /// 0. swf包
        /// 1. web
        /// </summary>
        private int g_publishtype = 0; 

        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="args">全部参数
        /// args[0] 窗口标题
        /// args[1] 课件包的路径
        /// args[2] 本次课件的类型
        /// -1. 无课件
        /// 0. swf包
        /// 1. web
        /// </param>
        public PublishVer(string[] args)
        {
            // args needs at least three entries; fewer throws IndexOutOfRangeException before the
            // form is built.
            g_sWinTitle = args[0];//窗口标题
            g_sourcePath = args[1];//课件包的路径
            // int.Parse throws on a non-integer mode; a value other than -1, 0 or 1 is accepted
            // here, but BtnPublish_Click then does nothing for it.
            g_publishtype = int.Parse(args[2]);
            InitializeComponent();
        }

        /// <summary>
        /// 窗体载入，加载外部参数
        /// </summary>
        private void PublishVer_Load(object sender, EventArgs e)
        {
            this.Text = g_sWinTitle;
            //根据类型隐藏不相关的面板
            if (g_publishtype == -1)//无课件
            {
                // Mode -1 has no player to launch, so the preview checkbox is hidden; modes 0 and
                // 1 keep it.
                PnlPreview.Visible = false;               
            }
            //继续判断，保证web模式下可以有预览按钮
            if (g_publishtype < 1)
            {
                // Modes -1 and 0 need no home page, so its panel is hidden; mode 1 and above show
                // it and get the source path filled in.
                PnlCourseHome.Visible = false;
            }
            else
            {
                //如果是web模式则写入课程包中需要发布的位置
                TxtSourceLoc.Text = g_sourcePath;
            }
            //设置皮肤
            string skinFile = Application.StartupPath + "\\" + ConfigurationManager.AppSettings[BLL.Constant.SkinName].Trim();
            // The skin file name comes from the app setting named by BLL.Constant.SkinName,
            // relative to the startup folder; a missing setting makes Trim throw on null.
            skinEngine1.SkinFile = skinFile;
        }

        /// <summary>
        /// 选择课件成果保存的路径
        /// </summary>
        private void BtnBroswerDir_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string path = folderBrowserDialog1.SelectedPath;
                TxtResultsLoc.Text = path;
            }
        }

        /// <summary>
        /// 选择课程首页所在目录
        /// </summary>
        private void BtnBroswerHome_Click(object sender, EventArgs e)
        {
            // The first filter entry matches both .html and .htm; the full file path goes into the
            // box, and BtnPublish_Click later takes its directory.
            openFileDialog1.Title = "请选择课程首页（.html）文件";
            openFileDialog1.Filter = "网页文档 (*.html)|*.html;*.htm|所有文件 (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string xmlpath = openFileDialog1.FileName;
                TxtCourseHomeURL.Text = xmlpath;
            }
        }

        /// <summary>
        /// 初始化控件状态
        /// </summary>
        /// <param name="bIsEnable"></param>
        private void initControl(bool bIsEnable)
        {
            // Switches every input and both action buttons together; BtnPublish_Click disables
            // them before copying and enables them again just before closing.
            TxtCourseHomeURL.Enabled = bIsEnable;
            BtnBroswerHome.Enabled = bIsEnable;
            TxtSourceLoc.Enabled = bIsEnable;
            TxtResultsLoc.Enabled = bIsEnable;
            BtnBroswerSourceDir.Enabled = bIsEnable;
            BtnBroswerDir.Enabled = bIsEnable;
            ChkPreview.Enabled = bIsEnable;
            BtnCancel.Enabled = bIsEnable;
            BtnPublish.Enabled = bIsEnable;
        }
        /// <summary>
        /// 发布操作
        /// </summary>
        private void BtnPublish_Click(object sender, EventArgs e)
        {
            libBase baseLib = new libBase();
            string sTargetPath = TxtResultsLoc.Text.Trim();
            // Start.exe is expected at the output root once the player template is copied; modes 0
            // and 1 launch it for the preview.
            string sPlayerPath = sTargetPath + "\\Start.exe";
            string sSourcePath = TxtSourceLoc.Text.Trim();
            // sPath and sSourcePath hold the same trimmed source folder.
            string sPath = sSourcePath;
            string sHomeURL = TxtCourseHomeURL.Text.Trim();
            string sPlayerSourcePath, sCoursewareTargetPath;
            string sScormJsDirPath = string.Empty;//SCORM API的js文件所在的目录
            bool bPreview = ChkPreview.Checked;
            #region 支持发布后预览
            // Mode -1 copies the yn_nomal template into the output root and the source into
            // output\courseware\, then closes without a preview.
            if (g_publishtype == -1)//无课件
            {
                if (Directory.Exists(sSourcePath) && Directory.Exists(sTargetPath))
                {
                    // Controls stay locked while the copies run synchronously in this click
                    // handler.
                    initControl(false);
                    //如果发布目标路径不存在则按照模板生成发布版本
                    sPlayerSourcePath = Application.StartupPath + "\\templates\\yn_nomal\\";
                    sCoursewareTargetPath = sTargetPath + "\\courseware\\";
                    baseLib.copyDirectory(sPlayerSourcePath, sTargetPath, false);
                    baseLib.copyDirectory(sPath, sCoursewareTargetPath, false);
                    
                    MessageBox.Show(this.g_sWinTitle + "成功！\n文件已发布至 " + sTargetPath);
                    initControl(true);
                    this.Close();
                }
                else
                {
                    MessageBox.Show("源文件/成果文件保存位置不存在.");
                }
                return;
            }
            #endregion
            if (g_publishtype == 0)//swf
            {
                if (Directory.Exists(sSourcePath) && Directory.Exists(sTargetPath))
                {
                    initControl(false);
                    sPlayerSourcePath = Application.StartupPath + "\\templates\\yn_player\\";
                    // Content goes one level deeper than in mode -1; an output of "D:\out" gives
                    // "D:\out\content\courseware\".
                    sCoursewareTargetPath = sTargetPath + "\\content\\courseware\\";
                    baseLib.copyDirectory(sPlayerSourcePath, sTargetPath, false);
                    baseLib.copyDirectory(sSourcePath, sCoursewareTargetPath, false);
                    MessageBox.Show(this.g_sWinTitle + "成功！");
                    // The success message box is modal, so the player starts only after the user
                    // dismisses it.
                    if (bPreview)
                    {
                        baseLib.excuteCMD(sPlayerPath, "");
                    }
                    initControl(true);
                    this.Close();
                }
                else
                {
                    MessageBox.Show("源文件/成果文件保存位置不存在.");
                }
                return;
            }

            // Mode 1 does the same copies as mode 0, then replaces content\frames\ with the folder
            // holding the chosen home page and adds the SCORM API scripts.
            if (g_publishtype == 1)//web
            {
                sPlayerSourcePath = Application.StartupPath + "\\templates\\yn_player\\";
                sCoursewareTargetPath = sTargetPath + "\\content\\courseware\\";
                string sChangingDir = sTargetPath + "\\content\\frames\\";
                // An empty home page is reported by the last message, without copying, reporting
                // success or starting the preview.
                if (Directory.Exists(sSourcePath) && Directory.Exists(sTargetPath) && !string.IsNullOrEmpty(sHomeURL))
                {
                    // Only the home page file is checked here; if it is absent, the message below
                    // is shown and the method returns with the controls still enabled.
                    if (File.Exists(sHomeURL))
                    {
                        initControl(false);
                        //先把相应的目录通过模板生成
                        baseLib.copyDirectory(sPlayerSourcePath, sTargetPath, false);
                        baseLib.copyDirectory(sPath, sCoursewareTargetPath, false);

                        // The whole folder of the home page is published, not just the file; for
                        // example "C:\site\index.html" gives "C:\site".
                        string sHomeDirPath = Path.GetDirectoryName(sHomeURL);//获取课程首页URL文件的路径

                        // The frames folder from the player template goes to deleteDirectory and
                        // is then created again before the home page folder is copied in;
                        // CreateDirectory does nothing if the folder still exists.
                        baseLib.deleteDirectory(sChangingDir);
                        Directory.CreateDirectory(sChangingDir);//再把需要发布的课程的首页所在的目录拷贝过去生成发布后的目录
                        baseLib.copyDirectory(sHomeDirPath, sChangingDir, false);

                        //根据课程包版本拷贝与之相应的课程包js文件进发布目录
                        if (BLL.Constant.iCurSCORMVer == (int)BLL.Constant.enumSCORMVer.scorm12)//SCORM 1.2
                        {
                            sScormJsDirPath = Application.StartupPath + "\\templates\\scorm\\1.2js\\";
                        }
                        else if (BLL.Constant.iCurSCORMVer == (int)BLL.Constant.enumSCORMVer.scorm2004)//SCORM 2004
                        {
                            sScormJsDirPath = Application.StartupPath + "\\templates\\scorm\\2004js\\";
                        }

                        // Every direct subfolder of content\courseware\SCOs gets the API
                        // scripts copied into its own scripts folder. Nothing is copied if
                        // SCOs does not exist in the copied source.
                        string sSCOsDirPath = sCoursewareTargetPath + "SCOs\\";

                        // The existence check avoids the DirectoryNotFoundException that
                        // GetDirectories throws on a missing folder.
                        DirectoryInfo sourceDirInfo = new DirectoryInfo(sSCOsDirPath);
                        DirectoryInfo[] subDirs = sourceDirInfo.Exists ? sourceDirInfo.GetDirectories() : new DirectoryInfo[0];
                        //将各种API文件拷贝到各种课件的scripts目录下
                        int count = subDirs.Length;
                        for (int i = 0; i < count; i++)
                        {
                            // Example: "D:\out\content\courseware\SCOs\sco1" gets its scripts in
                            // "D:\out\content\courseware\SCOs\sco1\scripts\".
                            string scriptsDir = subDirs[i].FullName + "\\scripts\\";
                            baseLib.copyDirectory(sScormJsDirPath, scriptsDir, false);
                        }
                    }
                    else
                    {
                        MessageBox.Show("课程首页的源目录或目标目录不存在.");
                        return;
                    }
                    // Reached only after the copies for a found home page, since the missing-file
                    // branch returns first.
                    MessageBox.Show(this.g_sWinTitle + "成功！");
                    if (bPreview)
                    {
                        baseLib.excuteCMD(sPlayerPath, "");
                    }
                    initControl(true);
                    this.Close();
                }
                else
                {
                    // Covers a missing source or output folder as well as an empty home page box;
                    // nothing is copied.
                    MessageBox.Show("源文件/成果文件保存位置不存在或未选择课程首页.");
                }          
            }
        }

        /// <summary>
        /// 取消发布
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closing without publishing leaves the output folder as it was.
            this.Close();
        }

        /// <summary>
        /// 选择发布的课件的目录
        /// </summary>
        private void BtnBroswerSourceDir_Click(object sender, EventArgs e)
        {
            // The same folder dialog serves the output browse button, so it opens at whichever
            // folder was last picked in either.
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string path = folderBrowserDialog1.SelectedPath;
                TxtSourceLoc.Text = path;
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
        }

    }
}
