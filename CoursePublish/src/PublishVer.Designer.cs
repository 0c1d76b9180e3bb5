using System;

using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

namespace CoursePublish
{
    partial class PublishVer
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishVer));
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.PnlCourseHome = new System.Windows.Forms.Panel();
            this.BtnBroswerHome = new System.Windows.Forms.Button();
            this.TxtCourseHomeURL = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtResultsLoc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtnBroswerDir = new System.Windows.Forms.Button();
            this.BtnPublish = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.PnlPreview = new System.Windows.Forms.Panel();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TxtSourceLoc = new System.Windows.Forms.TextBox();
            this.BtnBroswerSourceDir = new System.Windows.Forms.Button();
            this.PnlCourseHome.SuspendLayout();
            this.PnlPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // PnlCourseHome
            // 
            this.PnlCourseHome.Controls.Add(this.BtnBroswerHome);
            this.PnlCourseHome.Controls.Add(this.TxtCourseHomeURL);
            this.PnlCourseHome.Controls.Add(this.label1);
            this.PnlCourseHome.Location = new System.Drawing.Point(12, 23);
            this.PnlCourseHome.Name = "PnlCourseHome";
            this.PnlCourseHome.Size = new System.Drawing.Size(480, 32);
            this.PnlCourseHome.TabIndex = 0;
            // 
            // BtnBroswerHome
            // 
            this.BtnBroswerHome.Location = new System.Drawing.Point(398, 3);
            this.BtnBroswerHome.Name = "BtnBroswerHome";
            this.BtnBroswerHome.Size = new System.Drawing.Size(75, 23);
            this.BtnBroswerHome.TabIndex = 5;
            this.BtnBroswerHome.Text = "浏览...";
            this.BtnBroswerHome.UseVisualStyleBackColor = true;
            this.BtnBroswerHome.Click += new System.EventHandler(this.BtnBroswerHome_Click);
            // 
            // TxtCourseHomeURL
            // 
            this.TxtCourseHomeURL.Location = new System.Drawing.Point(120, 3);
            this.TxtCourseHomeURL.Name = "TxtCourseHomeURL";
            this.TxtCourseHomeURL.Size = new System.Drawing.Size(273, 21);
            this.TxtCourseHomeURL.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(50, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "课程首页：";
            // 
            // TxtResultsLoc
            // 
            this.TxtResultsLoc.Location = new System.Drawing.Point(132, 107);
            this.TxtResultsLoc.Name = "TxtResultsLoc";
            this.TxtResultsLoc.Size = new System.Drawing.Size(272, 21);
            this.TxtResultsLoc.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "成果文件保存位置：";
            // 
            // BtnBroswerDir
            // 
            this.BtnBroswerDir.Location = new System.Drawing.Point(410, 105);
            this.BtnBroswerDir.Name = "BtnBroswerDir";
            this.BtnBroswerDir.Size = new System.Drawing.Size(75, 23);
            this.BtnBroswerDir.TabIndex = 7;
            this.BtnBroswerDir.Text = "浏览...";
            this.BtnBroswerDir.UseVisualStyleBackColor = true;
            this.BtnBroswerDir.Click += new System.EventHandler(this.BtnBroswerDir_Click);
            // 
            // BtnPublish
            // 
            this.BtnPublish.Location = new System.Drawing.Point(132, 166);
            this.BtnPublish.Name = "BtnPublish";
            this.BtnPublish.Size = new System.Drawing.Size(86, 38);
            this.BtnPublish.TabIndex = 7;
            this.BtnPublish.Text = "发布";
            this.BtnPublish.UseVisualStyleBackColor = true;
            this.BtnPublish.Click += new System.EventHandler(this.BtnPublish_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(254, 166);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(90, 38);
            this.BtnCancel.TabIndex = 7;
            this.BtnCancel.Text = "取消";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // PnlPreview
            // 
            this.PnlPreview.Controls.Add(this.ChkPreview);
            this.PnlPreview.Location = new System.Drawing.Point(132, 135);
            this.PnlPreview.Name = "PnlPreview";
            this.PnlPreview.Size = new System.Drawing.Size(350, 25);
            this.PnlPreview.TabIndex = 8;
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(3, 3);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(96, 16);
            this.ChkPreview.TabIndex = 0;
            this.ChkPreview.Text = "预览发布成果";
            this.ChkPreview.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(49, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "源文件位置：";
            // 
            // TxtSourceLoc
            // 
            this.TxtSourceLoc.Location = new System.Drawing.Point(133, 70);
            this.TxtSourceLoc.Name = "TxtSourceLoc";
            this.TxtSourceLoc.Size = new System.Drawing.Size(272, 21);
            this.TxtSourceLoc.TabIndex = 6;
            // 
            // BtnBroswerSourceDir
            // 
            this.BtnBroswerSourceDir.Location = new System.Drawing.Point(411, 68);
            this.BtnBroswerSourceDir.Name = "BtnBroswerSourceDir";
            this.BtnBroswerSourceDir.Size = new System.Drawing.Size(75, 23);
            this.BtnBroswerSourceDir.TabIndex = 7;
            this.BtnBroswerSourceDir.Text = "浏览...";
            this.BtnBroswerSourceDir.UseVisualStyleBackColor = true;
            this.BtnBroswerSourceDir.Click += new System.EventHandler(this.BtnBroswerSourceDir_Click);
            // 
            // PublishVer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 216);
            this.Controls.Add(this.PnlPreview);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnPublish);
            this.Controls.Add(this.BtnBroswerSourceDir);
            this.Controls.Add(this.BtnBroswerDir);
            this.Controls.Add(this.TxtSourceLoc);
            this.Controls.Add(this.TxtResultsLoc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PnlCourseHome);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PublishVer";
            this.ShowInTaskbar = false;
            this.Text = "发布";
            this.Load += new System.EventHandler(this.PublishVer_Load);
            this.PnlCourseHome.ResumeLayout(false);
            this.PnlCourseHome.PerformLayout();
            this.PnlPreview.ResumeLayout(false);
            this.PnlPreview.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
