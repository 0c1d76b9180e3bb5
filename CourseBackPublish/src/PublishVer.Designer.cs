namespace CourseBackPublish
{
    partial class PublishVer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishVer));
            this.PnlCourseHome = new System.Windows.Forms.Panel();
            this.BtnBroswerHome = new DevComponents.DotNetBar.ButtonX();
            this.TxtCourseHomeURL = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtResultsLoc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtnBroswerDir = new DevComponents.DotNetBar.ButtonX();
            this.BtnPublish = new DevComponents.DotNetBar.ButtonX();
            this.BtnCancel = new DevComponents.DotNetBar.ButtonX();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.PnlPreview = new System.Windows.Forms.Panel();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TxtSourceLoc = new System.Windows.Forms.TextBox();
            this.BtnBroswerSourceDir = new DevComponents.DotNetBar.ButtonX();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCourseName = new System.Windows.Forms.TextBox();
            this.chbBt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chbSco = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.PnlCourseHome.SuspendLayout();
            this.PnlPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // PnlCourseHome
            // 
            this.PnlCourseHome.Controls.Add(this.BtnBroswerHome);
            this.PnlCourseHome.Controls.Add(this.TxtCourseHomeURL);
            this.PnlCourseHome.Controls.Add(this.label1);
            this.PnlCourseHome.Location = new System.Drawing.Point(55, 94);
            this.PnlCourseHome.Name = "PnlCourseHome";
            this.PnlCourseHome.Size = new System.Drawing.Size(480, 32);
            this.PnlCourseHome.TabIndex = 0;
            // 
            // BtnBroswerHome
            // 
            this.BtnBroswerHome.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnBroswerHome.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnBroswerHome.Enabled = false;
            this.BtnBroswerHome.Location = new System.Drawing.Point(398, 3);
            this.BtnBroswerHome.Name = "BtnBroswerHome";
            this.BtnBroswerHome.Size = new System.Drawing.Size(75, 23);
            this.BtnBroswerHome.TabIndex = 5;
            this.BtnBroswerHome.Text = "浏览...";
            this.BtnBroswerHome.Click += new System.EventHandler(this.BtnBroswerHome_Click);
            // 
            // TxtCourseHomeURL
            // 
            this.TxtCourseHomeURL.Location = new System.Drawing.Point(120, 3);
            this.TxtCourseHomeURL.Name = "TxtCourseHomeURL";
            this.TxtCourseHomeURL.ReadOnly = true;
            this.TxtCourseHomeURL.Size = new System.Drawing.Size(273, 21);
            this.TxtCourseHomeURL.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "课程网站首页：";
            // 
            // TxtResultsLoc
            // 
            this.TxtResultsLoc.Location = new System.Drawing.Point(175, 174);
            this.TxtResultsLoc.Name = "TxtResultsLoc";
            this.TxtResultsLoc.ReadOnly = true;
            this.TxtResultsLoc.Size = new System.Drawing.Size(272, 21);
            this.TxtResultsLoc.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(55, 177);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "成果文件保存位置：";
            // 
            // BtnBroswerDir
            // 
            this.BtnBroswerDir.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnBroswerDir.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnBroswerDir.Location = new System.Drawing.Point(453, 172);
            this.BtnBroswerDir.Name = "BtnBroswerDir";
            this.BtnBroswerDir.Size = new System.Drawing.Size(75, 23);
            this.BtnBroswerDir.TabIndex = 7;
            this.BtnBroswerDir.Text = "浏览...";
            this.BtnBroswerDir.Click += new System.EventHandler(this.BtnBroswerDir_Click);
            // 
            // BtnPublish
            // 
            this.BtnPublish.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnPublish.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnPublish.Location = new System.Drawing.Point(175, 233);
            this.BtnPublish.Name = "BtnPublish";
            this.BtnPublish.Size = new System.Drawing.Size(86, 38);
            this.BtnPublish.TabIndex = 7;
            this.BtnPublish.Text = "发布";
            this.BtnPublish.Click += new System.EventHandler(this.BtnPublish_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnCancel.Location = new System.Drawing.Point(297, 233);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(90, 38);
            this.BtnCancel.TabIndex = 7;
            this.BtnCancel.Text = "取消";
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // PnlPreview
            // 
            this.PnlPreview.Controls.Add(this.ChkPreview);
            this.PnlPreview.Location = new System.Drawing.Point(175, 202);
            this.PnlPreview.Name = "PnlPreview";
            this.PnlPreview.Size = new System.Drawing.Size(350, 25);
            this.PnlPreview.TabIndex = 8;
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(-1, 3);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(96, 16);
            this.ChkPreview.TabIndex = 0;
            this.ChkPreview.Text = "预览发布成果";
            this.ChkPreview.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "课件包imsmanifest文件：";
            // 
            // TxtSourceLoc
            // 
            this.TxtSourceLoc.Location = new System.Drawing.Point(176, 137);
            this.TxtSourceLoc.Name = "TxtSourceLoc";
            this.TxtSourceLoc.ReadOnly = true;
            this.TxtSourceLoc.Size = new System.Drawing.Size(272, 21);
            this.TxtSourceLoc.TabIndex = 6;
            // 
            // BtnBroswerSourceDir
            // 
            this.BtnBroswerSourceDir.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnBroswerSourceDir.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnBroswerSourceDir.Location = new System.Drawing.Point(454, 135);
            this.BtnBroswerSourceDir.Name = "BtnBroswerSourceDir";
            this.BtnBroswerSourceDir.Size = new System.Drawing.Size(75, 23);
            this.BtnBroswerSourceDir.TabIndex = 7;
            this.BtnBroswerSourceDir.Text = "浏览...";
            this.BtnBroswerSourceDir.Click += new System.EventHandler(this.BtnBroswerSourceDir_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(102, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "课程名称：";
            // 
            // txtCourseName
            // 
            this.txtCourseName.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.txtCourseName.Location = new System.Drawing.Point(175, 17);
            this.txtCourseName.Name = "txtCourseName";
            this.txtCourseName.Size = new System.Drawing.Size(273, 21);
            this.txtCourseName.TabIndex = 10;
            // 
            // chbBt
            // 
            this.chbBt.BackgroundStyle.Class = "";
            this.chbBt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbBt.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbBt.Location = new System.Drawing.Point(184, 58);
            this.chbBt.Name = "chbBt";
            this.chbBt.Size = new System.Drawing.Size(100, 23);
            this.chbBt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbBt.TabIndex = 11;
            this.chbBt.Text = "普通网页课件";
            this.chbBt.CheckedChanged += new System.EventHandler(this.chbBt_CheckedChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(101, 58);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 12;
            this.labelX1.Text = "发布选项：";
            // 
            // chbSco
            // 
            this.chbSco.BackgroundStyle.Class = "";
            this.chbSco.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSco.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbSco.Checked = true;
            this.chbSco.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSco.CheckValue = "Y";
            this.chbSco.Location = new System.Drawing.Point(299, 58);
            this.chbSco.Name = "chbSco";
            this.chbSco.Size = new System.Drawing.Size(100, 23);
            this.chbSco.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSco.TabIndex = 11;
            this.chbSco.Text = "SCORM标准包";
            this.chbSco.CheckedChanged += new System.EventHandler(this.chbSco_CheckedChanged);
            // 
            // PublishVer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 317);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.chbSco);
            this.Controls.Add(this.chbBt);
            this.Controls.Add(this.txtCourseName);
            this.Controls.Add(this.label3);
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PublishVer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发布单机版";
            this.Load += new System.EventHandler(this.PublishVer_Load);
            this.PnlCourseHome.ResumeLayout(false);
            this.PnlCourseHome.PerformLayout();
            this.PnlPreview.ResumeLayout(false);
            this.PnlPreview.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel PnlCourseHome;
        private DevComponents.DotNetBar.ButtonX BtnBroswerHome;
        private System.Windows.Forms.TextBox TxtCourseHomeURL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxtResultsLoc;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.ButtonX BtnBroswerDir;
        private DevComponents.DotNetBar.ButtonX BtnPublish;
        private DevComponents.DotNetBar.ButtonX BtnCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel PnlPreview;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TxtSourceLoc;
        private DevComponents.DotNetBar.ButtonX BtnBroswerSourceDir;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCourseName;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbBt;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSco;
    }
}
