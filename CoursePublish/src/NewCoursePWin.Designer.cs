namespace CoursePublish
{
    partial class NewCoursePWin
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NewCoursePWin ) );
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine( ( (System.ComponentModel.Component)( this ) ) );
            this.label1 = new System.Windows.Forms.Label();
            this.TxtCourseName = new System.Windows.Forms.TextBox();
            this.BtnResetInput = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.RdoType01 = new System.Windows.Forms.RadioButton();
            this.RdoType02 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.TxtChooseCourseFolder = new System.Windows.Forms.TextBox();
            this.BtnBroswer = new DevComponents.DotNetBar.ButtonX();
            this.label5 = new System.Windows.Forms.Label();
            this.BtnSubmit = new DevComponents.DotNetBar.ButtonX();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 43, 29 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 137, 12 );
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入新建的课程名称：";
            // 
            // TxtCourseName
            // 
            this.TxtCourseName.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.TxtCourseName.Location = new System.Drawing.Point( 186, 26 );
            this.TxtCourseName.Name = "TxtCourseName";
            this.TxtCourseName.Size = new System.Drawing.Size( 308, 21 );
            this.TxtCourseName.TabIndex = 1;
            // 
            // BtnResetInput
            // 
            this.BtnResetInput.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnResetInput.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnResetInput.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnResetInput.Location = new System.Drawing.Point( 500, 24 );
            this.BtnResetInput.Name = "BtnResetInput";
            this.BtnResetInput.Size = new System.Drawing.Size( 75, 23 );
            this.BtnResetInput.TabIndex = 2;
            this.BtnResetInput.Text = "重新输入";
            this.BtnResetInput.Click += new System.EventHandler( this.BtnResetInput_Click );
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 43, 69 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 143, 12 );
            this.label2.TabIndex = 0;
            this.label2.Text = "请选择SCORM课程包版本：";
            // 
            // RdoType01
            // 
            this.RdoType01.AutoSize = true;
            this.RdoType01.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RdoType01.Location = new System.Drawing.Point( 188, 69 );
            this.RdoType01.Name = "RdoType01";
            this.RdoType01.Size = new System.Drawing.Size( 107, 16 );
            this.RdoType01.TabIndex = 3;
            this.RdoType01.TabStop = true;
            this.RdoType01.Text = "SCORM1.2网络版";
            this.RdoType01.UseVisualStyleBackColor = true;
            this.RdoType01.CheckedChanged += new System.EventHandler( this.RdoType01_CheckedChanged );
            // 
            // RdoType02
            // 
            this.RdoType02.AutoSize = true;
            this.RdoType02.Checked = true;
            this.RdoType02.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RdoType02.Location = new System.Drawing.Point( 310, 67 );
            this.RdoType02.Name = "RdoType02";
            this.RdoType02.Size = new System.Drawing.Size( 113, 16 );
            this.RdoType02.TabIndex = 3;
            this.RdoType02.TabStop = true;
            this.RdoType02.Text = "SCORM2004网络版";
            this.RdoType02.UseVisualStyleBackColor = true;
            this.RdoType02.CheckedChanged += new System.EventHandler( this.RdoType02_CheckedChanged );
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 19, 109 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 161, 12 );
            this.label3.TabIndex = 0;
            this.label3.Text = "请选择保存课程包的文件夹：";
            // 
            // TxtChooseCourseFolder
            // 
            this.TxtChooseCourseFolder.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.TxtChooseCourseFolder.Location = new System.Drawing.Point( 186, 106 );
            this.TxtChooseCourseFolder.Name = "TxtChooseCourseFolder";
            this.TxtChooseCourseFolder.Size = new System.Drawing.Size( 308, 21 );
            this.TxtChooseCourseFolder.TabIndex = 1;
            // 
            // BtnBroswer
            // 
            this.BtnBroswer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnBroswer.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnBroswer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnBroswer.Location = new System.Drawing.Point( 500, 104 );
            this.BtnBroswer.Name = "BtnBroswer";
            this.BtnBroswer.Size = new System.Drawing.Size( 75, 23 );
            this.BtnBroswer.TabIndex = 2;
            this.BtnBroswer.Text = "浏  览";
            this.BtnBroswer.Click += new System.EventHandler( this.BtnBroswer_Click );
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 37, 69 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 143, 12 );
            this.label5.TabIndex = 0;
            this.label5.Text = "请选择SCORM课程包版本：";
            // 
            // BtnSubmit
            // 
            this.BtnSubmit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnSubmit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BtnSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSubmit.Location = new System.Drawing.Point( 260, 162 );
            this.BtnSubmit.Name = "BtnSubmit";
            this.BtnSubmit.Size = new System.Drawing.Size( 99, 38 );
            this.BtnSubmit.TabIndex = 2;
            this.BtnSubmit.Text = "确  定";
            this.BtnSubmit.Click += new System.EventHandler( this.BtnSubmit_Click );
            // 
            // NewCoursePWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 619, 256 );
            this.Controls.Add( this.RdoType02 );
            this.Controls.Add( this.RdoType01 );
            this.Controls.Add( this.BtnSubmit );
            this.Controls.Add( this.BtnBroswer );
            this.Controls.Add( this.BtnResetInput );
            this.Controls.Add( this.TxtChooseCourseFolder );
            this.Controls.Add( this.TxtCourseName );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.label5 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.label1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewCoursePWin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新建课程包";
            this.Load += new System.EventHandler( this.NewCoursePWin_Load );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion
    }
}
