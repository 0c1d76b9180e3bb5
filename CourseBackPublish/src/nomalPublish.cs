/*
 * Provides a dialog that publishes a course as a "normal network" build into a folder the user
 * chooses. The two path boxes are read-only and are filled only by the browse buttons; the course
 * name is typed. On Publish, the code checks the inputs and refuses when the output folder already
 * holds a clashing subfolder. It then creates the publish folder, copies the yn_nomal template
 * tree into it, and copies the course root into its courseware subfolder. When the course copy
 * succeeds, it puts the typed name into frames\header.html; when it fails, it removes the publish
 * folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using CommonLib;

namespace CourseBackPublish
{
    public class nomalPublish : DevComponents.DotNetBar.Office2007Form
    {
        private System.Windows.Forms.TextBox txtCourseName;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.ButtonX BtnCancel;
        private DevComponents.DotNetBar.ButtonX BtnPublish;
        private DevComponents.DotNetBar.ButtonX BtnBroswerSourceDir;
        private DevComponents.DotNetBar.ButtonX BtnBroswerDir;
        private System.Windows.Forms.TextBox TxtSourceLoc;
        private System.Windows.Forms.TextBox TxtResultsLoc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private FolderBrowserDialog folderBrowserDialog1;
        private OpenFileDialog openFileDialog1;

        private System.ComponentModel.IContainer components = null;

        public nomalPublish()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// FileName is cleared each time, so an earlier choice is not offered again; the chosen
        /// path goes straight into the read-only box.
        /// </summary>
        private void BtnBroswerSourceDir_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "请选择课程包imsmanifest.xml文件";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml;*.xml|所有文件 (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                String cfileName = this.openFileDialog1.FileName;
                this.TxtSourceLoc.Text = cfileName;
            }
        }

        private void BtnBroswerDir_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                String proFileLoc = this.folderBrowserDialog1.SelectedPath;
                this.TxtResultsLoc.Text = proFileLoc;
            }
        }

        private void BtnPublish_Click(object sender, EventArgs e)
        {
            libBase baseLib = new libBase();
            bool isPublished = false;
           
            String courseName = this.txtCourseName.Text.Trim();
            String sourceLoc = this.TxtSourceLoc.Text.Trim();
            String resultsLoc = this.TxtResultsLoc.Text.Trim();
            string sExistedFolderName = string.Empty;

            // The check runs after trimming, so whitespace-only input counts as empty.
            if (courseName == "" || sourceLoc == "" || resultsLoc == "")
            {
                MessageBox.Show("必须指定课程名称，课程包imsmanifest文件以及成果文件保存位置。");
                return;
            }

            // For example, "Math" becomes the folder name "Math-普通网络版"; header.html later gets the
            // plain "Math".
            courseName = courseName + "-普通网络版";

            //----------------imsmanifest.xml--------------//
            String courseRootDir = Path.GetDirectoryName(sourceLoc);

            //检测成果文件位置目录下是否存在跟课程名一样的文件目录
            String[] arResultsLoc = Directory.GetDirectories(Path.GetFullPath(resultsLoc).ToString());
            bool isFileNameExit = false;

            // The match is a case-insensitive substring test, so an existing "Math-普通网络版-old" also
            // blocks publishing "Math-普通网络版". The first hit stops the loop.
            for (int i = 0; i < arResultsLoc.Length; i++)
            {
                String sTempStr = arResultsLoc[i];
                sExistedFolderName = Path.GetFileName(sTempStr);
                if (sExistedFolderName.ToLower().Contains(courseName.ToLower()))
                {
                    isFileNameExit = true;
                    break;
                }
            }
            //目录下存跟课程名一样的文件目录则返回提示
            if (isFileNameExit)
            {
                MessageBox.Show("成果文件保存目录下存在跟课程名一样的文件夹，请另选保存目录！");
                return;
            }

            //----------------templates--------------//
            //创建发布路径
            String publishDir = resultsLoc + "\\" + courseName;

            // The result of the template copy is not checked; only the course copy below decides
            // success.
            Directory.CreateDirectory(publishDir);
            //普通网络版模版
            String nomalTemplatesLoc = Application.StartupPath + "\\templates\\yn_nomal";
            //复制模版文件
            baseLib.copyDirectory(nomalTemplatesLoc, publishDir);

            //----------------发布课程包--------------//
            bool isOk = baseLib.copyDirectory(courseRootDir, publishDir + "\\courseware");
            // The header is edited only when the course copy reports success. If copyDirectory
            // returns false, the folder already created is removed and a message is shown.
            if (isOk)
            {
                //修改标题名
                String headerLoc = publishDir + "\\frames\\header.html";

                // A template without a header.html is still reported as published, with no title
                // replaced.
                if (File.Exists(headerLoc))
                {
                    // The file is read fully and its streams closed before it is reopened with
                    // FileMode.Create, which truncates it. Reading and writing both use UTF-8.
                    FileStream fs1 = new FileStream(headerLoc, FileMode.Open, FileAccess.Read);
                    StreamReader fs1sr = new StreamReader(fs1, System.Text.Encoding.GetEncoding("utf-8"));
                    string cur_data = fs1sr.ReadToEnd();

                    cur_data = cur_data.Replace("@@", this.txtCourseName.Text.Trim());

                    fs1sr.Close();
                    fs1.Close();

                    FileStream fs = new FileStream(headerLoc, FileMode.Create, FileAccess.Write);
                    StreamWriter fssw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("utf-8"));
                    fssw.Write(cur_data);
                    fssw.Flush();
                    fssw.Close();
                    fssw.Dispose();
                    fs.Dispose();
                }

                MessageBox.Show("发布\"" + courseName + "\"成功！");

                isPublished = true;
            }
            else
            {
                // IO and access errors from the recursive delete are swallowed, so a partly copied
                // folder can remain while the failure message is still shown.
                try
                {
                    Directory.Delete(publishDir, true);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                MessageBox.Show("发布\"" + courseName + "\"失败！");
            }
         }

        /// <summary>
        /// Closing only ends this modal dialog; the launcher that opened it stays as it was.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.txtCourseName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.BtnCancel = new DevComponents.DotNetBar.ButtonX();
            this.BtnPublish = new DevComponents.DotNetBar.ButtonX();
            this.BtnBroswerSourceDir = new DevComponents.DotNetBar.ButtonX();
            this.BtnBroswerDir = new DevComponents.DotNetBar.ButtonX();
            this.TxtSourceLoc = new System.Windows.Forms.TextBox();
            this.TxtResultsLoc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // txtCourseName
            // 
            this.txtCourseName.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.txtCourseName.Location = new System.Drawing.Point(184, 30);
            this.txtCourseName.Name = "txtCourseName";
            this.txtCourseName.Size = new System.Drawing.Size(273, 21);
            this.txtCourseName.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(111, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "课程名称：";
            // 
            // BtnCancel
            // 
            this.BtnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnCancel.Location = new System.Drawing.Point(306, 207);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(90, 38);
            this.BtnCancel.TabIndex = 21;
            this.BtnCancel.Text = "取消";
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnPublish
            // 
            this.BtnPublish.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnPublish.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnPublish.Location = new System.Drawing.Point(184, 207);
            this.BtnPublish.Name = "BtnPublish";
            this.BtnPublish.Size = new System.Drawing.Size(86, 38);
            this.BtnPublish.TabIndex = 20;
            this.BtnPublish.Text = "发布";
            this.BtnPublish.Click += new System.EventHandler(this.BtnPublish_Click);
            // 
            // BtnBroswerSourceDir
            // 
            this.BtnBroswerSourceDir.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnBroswerSourceDir.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnBroswerSourceDir.Location = new System.Drawing.Point(463, 109);
            this.BtnBroswerSourceDir.Name = "BtnBroswerSourceDir";
            this.BtnBroswerSourceDir.Size = new System.Drawing.Size(75, 23);
            this.BtnBroswerSourceDir.TabIndex = 18;
            this.BtnBroswerSourceDir.Text = "浏览...";
            this.BtnBroswerSourceDir.Click += new System.EventHandler(this.BtnBroswerSourceDir_Click);
            // 
            // BtnBroswerDir
            // 
            this.BtnBroswerDir.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnBroswerDir.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnBroswerDir.Location = new System.Drawing.Point(462, 146);
            this.BtnBroswerDir.Name = "BtnBroswerDir";
            this.BtnBroswerDir.Size = new System.Drawing.Size(75, 23);
            this.BtnBroswerDir.TabIndex = 19;
            this.BtnBroswerDir.Text = "浏览...";
            this.BtnBroswerDir.Click += new System.EventHandler(this.BtnBroswerDir_Click);
            // 
            // TxtSourceLoc
            // 
            this.TxtSourceLoc.Location = new System.Drawing.Point(185, 111);
            this.TxtSourceLoc.Name = "TxtSourceLoc";
            this.TxtSourceLoc.ReadOnly = true;
            this.TxtSourceLoc.Size = new System.Drawing.Size(272, 21);
            this.TxtSourceLoc.TabIndex = 16;
            // 
            // TxtResultsLoc
            // 
            this.TxtResultsLoc.Location = new System.Drawing.Point(184, 148);
            this.TxtResultsLoc.Name = "TxtResultsLoc";
            this.TxtResultsLoc.ReadOnly = true;
            this.TxtResultsLoc.Size = new System.Drawing.Size(272, 21);
            this.TxtResultsLoc.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "课件包imsmanifest文件：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(64, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "成果文件保存位置：";
            // 
            // nomalPublish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 315);
            this.Controls.Add(this.txtCourseName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnPublish);
            this.Controls.Add(this.BtnBroswerSourceDir);
            this.Controls.Add(this.BtnBroswerDir);
            this.Controls.Add(this.TxtSourceLoc);
            this.Controls.Add(this.TxtResultsLoc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "nomalPublish";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发布普通网络版";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
