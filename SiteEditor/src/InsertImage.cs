/*
 * Form that copies a chosen media file next to the page being edited and reports where it went.
 * Browsing fills the path and, through the overridable fileChosen, the size fields.
 * btnInsert_Click checks the extension against formatStrings, picks a destination subfolder of
 * openFileDirectory, copies the file and passes path, width and height to setPars before closing
 * with OK. Subclasses change the formats, folder names and defaults and override fileChosen and
 * setPars.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SiteEditor
{
    /// <summary>
    /// 插入图片类
    /// </summary>
    public class InsertImage : Office2007Form
    {
        protected OpenFileDialog openFileDialog1;
        protected GroupPanel groupPanel1;
        protected LabelX labelX1;
        protected LabelX labelX2;
        protected TextBoxX txtSavePath;
        protected TextBoxX txtWidth;
        protected TextBoxX txtHeight;
        protected ButtonX butBrowse;
        protected ButtonX btnInsert;
        /// <summary>
        /// Folder of the page being edited; it must hold a real directory before Insert is clicked,
        /// since the subfolder scan and the copy target are built under it.
        /// </summary>
        public string openFileDirectory = "";

        /// <summary>
        /// 可插入的文件格式
        /// </summary>
        protected string[] formatStrings = { ".jpg", ".jpeg", ".gif", ".png" };

        /// <summary>
        /// 文件复制到当前网页目录下第一个名称包含folderKey的子文件夹，没有则新建folderName文件夹
        /// </summary>
        protected string folderKey = "image";
        protected string folderName = "images";

        public InsertImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 浏览图片文件，读出图片的宽高
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSavePath.Text = openFileDialog1.FileName;
                fileChosen(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Reads the pixel size from the image, disposing it at once so the file is not held open;
        /// if it cannot be loaded as an image the size fields stay unchanged and a message is
        /// shown.
        /// </summary>
        protected virtual void fileChosen(string filePath)
        {
            try
            {
                using (Image image = Image.FromFile(filePath))
                {
                    txtWidth.Text = image.Width + "px";
                    txtHeight.Text = image.Height + "px";
                }
            }
            catch (Exception)
            {
                MessageBox.Show("所选文件不是支持的图片格式");
            }
        }

        /// <summary>
        /// 把文件复制到当前网页目录下的子文件夹，交回路径、宽度、高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            string filePath = txtSavePath.Text;
            if (!File.Exists(filePath) || Array.IndexOf(formatStrings, Path.GetExtension(filePath).ToLower()) < 0)
            {
                MessageBox.Show("没有选择支持格式的文件");
                return;
            }
            // Defaults to a new folderName folder, but the first existing subfolder whose
            // lower-cased name contains folderKey wins; e.g. with key "image" a folder "MyImages"
            // is used instead of creating "images".
            string destFolder = openFileDirectory + "\\" + folderName;
            foreach (string folder in Directory.GetDirectories(openFileDirectory))
            {
                if (Path.GetFileName(folder).ToLower().Contains(folderKey))
                {
                    destFolder = openFileDirectory + "\\" + Path.GetFileName(folder);
                    break;
                }
            }
            Directory.CreateDirectory(destFolder);
            string destPath = destFolder + "\\" + Path.GetFileName(filePath);
            // 所选文件已在该文件夹中时不复制
            if (Path.GetFullPath(destPath) != Path.GetFullPath(filePath) && !new libBase().copyFile(filePath, destPath))
            {
                MessageBox.Show("复制文件失败");
                return;
            }
            // Width and height go out as the text boxes hold them, e.g. "640px" after browsing an
            // image.
            setPars(new string[] { destPath, txtWidth.Text, txtHeight.Text });
            DialogResult = DialogResult.OK;
            Close();
        }

        protected virtual void setPars(string[] pars)
        {
            Program.argsImagePars = pars;
        }

        private void InitializeComponent()
        {
            this.openFileDialog1 = new OpenFileDialog();
            this.groupPanel1 = new GroupPanel();
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.txtSavePath = new TextBoxX();
            this.txtWidth = new TextBoxX();
            this.txtHeight = new TextBoxX();
            this.butBrowse = new ButtonX();
            this.btnInsert = new ButtonX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "图片文件(*.jpg;*.jpeg;*.gif;*.png)|*.jpg;*.jpeg;*.gif;*.png";
            this.openFileDialog1.Title = "请选择图片";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.txtSavePath);
            this.groupPanel1.Controls.Add(this.txtWidth);
            this.groupPanel1.Controls.Add(this.txtHeight);
            this.groupPanel1.Controls.Add(this.butBrowse);
            this.groupPanel1.Controls.Add(this.btnInsert);
            this.groupPanel1.Dock = DockStyle.Fill;
            this.groupPanel1.Name = "groupPanel1";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(48, 72);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(65, 23);
            this.labelX1.Text = "图片宽度:";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.Location = new Point(48, 110);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(65, 23);
            this.labelX2.Text = "图片高度:";
            // 
            // txtSavePath
            // 
            this.txtSavePath.Location = new Point(48, 30);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Size = new Size(228, 21);
            this.txtSavePath.TabIndex = 0;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new Point(116, 72);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new Size(128, 21);
            this.txtWidth.TabIndex = 2;
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new Point(116, 110);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new Size(128, 21);
            this.txtHeight.TabIndex = 3;
            // 
            // butBrowse
            // 
            this.butBrowse.Location = new Point(297, 30);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new Size(75, 23);
            this.butBrowse.TabIndex = 1;
            this.butBrowse.Text = "浏 览";
            this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new Point(172, 152);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new Size(75, 30);
            this.btnInsert.TabIndex = 4;
            this.btnInsert.Text = "插 入";
            this.btnInsert.Click += new EventHandler(this.btnInsert_Click);
            // 
            // InsertImage
            // 
            this.ClientSize = new Size(420, 200);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertImage";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "插入图片";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
