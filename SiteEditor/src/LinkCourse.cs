/*
 * A fixed-size dialog for linking a courseware package to the open site. Browse puts a chosen
 * manifest path into a read-only box, and confirm reads that path back. On confirm, the folder
 * holding the manifest is copied through a temp staging folder into the site's courseware folder
 * using libBase. The public dr field tells the caller the outcome.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using CommonLib;
using BLL;
namespace SiteEditor
{
    public class LinkCourse : DevComponents.DotNetBar.Office2007Form
	{
        private DevComponents.DotNetBar.Controls.TextBoxX txtSavePath;
        private DevComponents.DotNetBar.ButtonX butBrowse;
        private DevComponents.DotNetBar.ButtonX butConfirm;
        private OpenFileDialog openFileDialog1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The caller reads this after the dialog closes. It becomes OK only after a successful
        /// link, so closing the window any other way leaves Cancel.
        /// </summary>
        public DialogResult dr = DialogResult.Cancel;

		public LinkCourse()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
        {
            this.txtSavePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.butBrowse = new DevComponents.DotNetBar.ButtonX();
            this.butConfirm = new DevComponents.DotNetBar.ButtonX();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // txtSavePath
            // 
            this.txtSavePath.Border.Class = "TextBoxBorder";
            this.txtSavePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSavePath.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.txtSavePath.Location = new System.Drawing.Point(53, 49);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.ReadOnly = true;
            this.txtSavePath.Size = new System.Drawing.Size(311, 21);
            this.txtSavePath.TabIndex = 82;
            // 
            // butBrowse
            // 
            this.butBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.butBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butBrowse.Location = new System.Drawing.Point(370, 49);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(66, 23);
            this.butBrowse.TabIndex = 83;
            this.butBrowse.Text = "浏览";
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // butConfirm
            // 
            this.butConfirm.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butConfirm.Location = new System.Drawing.Point(207, 120);
            this.butConfirm.Name = "butConfirm";
            this.butConfirm.Size = new System.Drawing.Size(75, 57);
            this.butConfirm.TabIndex = 84;
            this.butConfirm.Text = "确定";
            this.butConfirm.Click += new System.EventHandler(this.butConfirm_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // LinkCourse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 224);
            this.Controls.Add(this.butConfirm);
            this.Controls.Add(this.txtSavePath);
            this.Controls.Add(this.butBrowse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LinkCourse";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关联课件";
            this.ResumeLayout(false);

        }
		#endregion

        private void butBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "请选择imsmanifest文件";
            openFileDialog1.Filter = "imsmanifest文档 (*.xml)|*.xml|Zip文档 (*.zip)|*.zip|所有文件 (*.*)|*.*";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Only the file name is tested, and Contains is case-sensitive. A picked zip or
                // xml whose name lacks "imsmanifest" is ignored, and any earlier path stays in the
                // box.
                if (Path.GetFileName(openFileDialog1.FileName).Contains("imsmanifest"))
                {
                    txtSavePath.Text = openFileDialog1.FileName;
                }
            }
        }

        private void butConfirm_Click(object sender, EventArgs e)
        {
            string path = this.txtSavePath.Text;
            // The box is read-only and only browse fills it, so an empty value means no manifest
            // has been chosen yet.
            if (path != "")
            {
                // The whole folder holding the manifest is taken as the package. For example,
                // C:\pkg\imsmanifest.xml gives C:\pkg.
                string fileDir = Path.GetDirectoryName(path);
                // This relies on Program.currentSitePath being set for the open site. With its
                // empty default, the target becomes "\courseware".
                string newCourseFolderPath = Program.currentSitePath + @"\courseware";
                libBase lib = new libBase();
                // The package is staged outside the courseware folder first, so the source and the
                // old content survive until the copy has succeeded.
                string stagingPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(stagingPath);
                bool result = lib.copyDirectory(fileDir, stagingPath, false);
                if (result)
                {
                    // The existing courseware is removed only once staging has succeeded. The
                    // folder is then recreated empty to receive the staged copy.
                    lib.deleteDirectory(newCourseFolderPath);
                    if (!Directory.Exists(newCourseFolderPath))
                    {
                        Directory.CreateDirectory(newCourseFolderPath);
                    }
                    result = lib.copyDirectory(stagingPath, newCourseFolderPath, false);
                    if (result)
                    {
                        lib.deleteDirectory(stagingPath);
                    }
                }
                else
                {
                    // This removes the partly filled staging folder when the first copy fails.
                    lib.deleteDirectory(stagingPath);
                }
                // On failure dr stays Cancel and the dialog remains open.
                if (result)
                {
                    MessageBox.Show("关联成功！");
                    dr = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("关联失败！");
                }
            }
            else
            {
                MessageBox.Show("请选择课件包imsmanifest文件！");
            }
        }

    }
}
