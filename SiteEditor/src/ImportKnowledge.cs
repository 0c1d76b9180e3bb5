/*
 * Dialog for importing an existing HTML page as a knowledge point. The user picks the page through
 * butBrowse, and the createKnowledge override copies that page plus every file it references into
 * the given folder, keeping their relative layout. It returns false and copies nothing when the
 * text box does not name an existing .html or .htm file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SiteEditor
{
    /// <summary>
    /// 关联导入新知识点：把所选网页和它引用的文件复制到课件的SCOs下新建的知识点文件夹
    /// </summary>
    public class ImportKnowledge : AddKnowledge
    {
        private OpenFileDialog openFileDialog1;
        private LabelX labelX3;
        private TextBoxX txtKnowledgePath;
        private ButtonX butBrowse;

        /// <summary>
        /// 所选的知识点网页
        /// </summary>
        public string m_ImportKnowledgePath = "";

        public ImportKnowledge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 浏览知识点网页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtKnowledgePath.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// 复制网页和它引用的文件（保持相对路径）
        /// </summary>
        protected override bool createKnowledge(string folder)
        {
            // Read from the text box rather than the file dialog, so a typed path is accepted too,
            // and kept in the public field for reading after the dialog closes.
            m_ImportKnowledgePath = txtKnowledgePath.Text;
            string ext = Path.GetExtension(m_ImportKnowledgePath).ToLower();
            if (!File.Exists(m_ImportKnowledgePath) || (ext != ".html" && ext != ".htm"))
            {
                MessageBox.Show("请选择要导入的知识点网页");
                return false;
            }
            libBase lib = new libBase();
            string source = Path.GetDirectoryName(m_ImportKnowledgePath);
            // The referenced paths are joined onto the page's own folder when copying, so they are
            // relative to it; the page itself is appended last so it is copied too.
            List<string> files = new List<string>(lib.getHTMLReferFiles(m_ImportKnowledgePath));
            files.Add(Path.GetFileName(m_ImportKnowledgePath));
            foreach (string file in files)
            {
                // Slashes from HTML links become backslashes, e.g. file "img/a.png" into folder
                // "K1" gives "K1\img\a.png", and that parent folder is created first so the copy
                // has a target.
                string destPath = folder + "\\" + file.Replace("/", "\\");
                Directory.CreateDirectory(Path.GetDirectoryName(destPath));
                lib.copyFile(source + "\\" + file, destPath);
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.openFileDialog1 = new OpenFileDialog();
            this.labelX3 = new LabelX();
            this.txtKnowledgePath = new TextBoxX();
            this.butBrowse = new ButtonX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "网页文件(*.html;*.htm)|*.html;*.htm";
            this.openFileDialog1.Title = "请选择知识点网页";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.txtKnowledgePath);
            this.groupPanel1.Controls.Add(this.butBrowse);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.Location = new Point(24, 96);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(75, 23);
            this.labelX3.Text = "知识点网页:";
            // 
            // txtKnowledgePath
            // 
            this.txtKnowledgePath.Location = new Point(104, 96);
            this.txtKnowledgePath.Name = "txtKnowledgePath";
            this.txtKnowledgePath.Size = new Size(160, 21);
            this.txtKnowledgePath.TabIndex = 3;
            // 
            // butBrowse
            // 
            this.butBrowse.Location = new Point(272, 96);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new Size(52, 23);
            this.butBrowse.TabIndex = 4;
            this.butBrowse.Text = "浏 览";
            this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(140, 136);
            // 
            // ImportKnowledge
            // 
            this.ClientSize = new Size(360, 176);
            this.Name = "ImportKnowledge";
            this.Text = "关联导入新知识点";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
