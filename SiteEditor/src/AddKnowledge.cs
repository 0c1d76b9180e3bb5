/*
 * Dialog that creates a knowledge point in the current course. On OK it validates the typed name
 * and rejects one whose folder already exists under SCOs. It then picks sco or asset from two
 * radio-style check boxes and lets createKnowledge make the folder and a starter index.html. After
 * the dialog closes, the caller reads m_Result, m_KnowledgeFolderName and m_ScormType. m_Result
 * stays Cancel unless createKnowledge returns true. createKnowledge is virtual, so a subclass can
 * change what gets created.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BLL;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SiteEditor
{
    /// <summary>
    /// 添加知识点：在课件的SCOs文件夹下新建知识点文件夹和它的index.html
    /// </summary>
    public class AddKnowledge : Office2007Form
    {
        protected GroupPanel groupPanel1;
        protected LabelX labelX1;
        protected LabelX labelX2;
        protected TextBoxX txtKnowledgeName;
        protected CheckBoxX rdoSco;
        protected CheckBoxX rdoAsset;
        protected ButtonX btnOK;
        public DialogResult m_Result = DialogResult.Cancel;

        /// <summary>
        /// 知识点文件夹名称（SCOs下）
        /// </summary>
        public string m_KnowledgeFolderName = "";

        /// <summary>
        /// 知识点的adlcp:scormtype：sco或asset
        /// </summary>
        public string m_ScormType = "";

        public AddKnowledge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 确定：检查名称，建立知识点文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_KnowledgeFolderName = txtKnowledgeName.Text.Trim();
            // Built before the name check but used only after it passes, so names with '.', '\' or
            // '/' never reach the disk.
            string folder = Constant.sCurCoursePath + "\\SCOs\\" + m_KnowledgeFolderName;
            if (!Regex.IsMatch(m_KnowledgeFolderName, "^[A-Za-z0-9_-]+$"))
            {
                MessageBox.Show("知识点名称只能由字母、数字、下划线和减号组成");
                return;
            }
            // A name whose folder already exists stops here, so an existing knowledge point is
            // never overwritten.
            if (Directory.Exists(folder))
            {
                MessageBox.Show("该知识点已存在，请更换名称");
                return;
            }
            // rdoSco checked gives index 0 ("sco"); otherwise index 1 ("asset").
            m_ScormType = Constant.arrScormtypeType[rdoSco.Checked ? (int)Constant.enumScormtypeType.sSco : (int)Constant.enumScormtypeType.sAsset];
            // If this returns false, the dialog stays open and m_Result stays Cancel. IO
            // exceptions propagate to the caller.
            if (createKnowledge(folder))
            {
                m_Result = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// 新建知识点网页index.html
        /// </summary>
        protected virtual bool createKnowledge(string folder)
        {
            Directory.CreateDirectory(folder);
            // The name, already limited to letters, digits, '_' and '-', goes into <title>
            // unescaped. Encoding.UTF8 writes a BOM, matching the utf-8 meta tag.
            File.WriteAllText(folder + "\\index.html", "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n"
                + "<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\r\n<title>"
                + m_KnowledgeFolderName + "</title>\r\n</head>\r\n<body>\r\n<p>&nbsp;</p>\r\n</body>\r\n</html>\r\n", Encoding.UTF8);
            // Always true here. Only an override can refuse.
            return true;
        }

        private void InitializeComponent()
        {
            this.groupPanel1 = new GroupPanel();
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.txtKnowledgeName = new TextBoxX();
            this.rdoSco = new CheckBoxX();
            this.rdoAsset = new CheckBoxX();
            this.btnOK = new ButtonX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.txtKnowledgeName);
            this.groupPanel1.Controls.Add(this.rdoSco);
            this.groupPanel1.Controls.Add(this.rdoAsset);
            this.groupPanel1.Controls.Add(this.btnOK);
            this.groupPanel1.Dock = DockStyle.Fill;
            this.groupPanel1.Name = "groupPanel1";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(24, 24);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(75, 23);
            this.labelX1.Text = "知识点名称:";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.Location = new Point(24, 60);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(75, 23);
            this.labelX2.Text = "知识点类型:";
            // 
            // txtKnowledgeName
            // 
            this.txtKnowledgeName.Location = new Point(104, 24);
            this.txtKnowledgeName.Name = "txtKnowledgeName";
            this.txtKnowledgeName.Size = new Size(220, 21);
            this.txtKnowledgeName.TabIndex = 0;
            // 
            // rdoSco
            // 
            this.rdoSco.BackColor = Color.Transparent;
            this.rdoSco.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdoSco.Checked = true;
            this.rdoSco.Location = new Point(104, 60);
            this.rdoSco.Name = "rdoSco";
            this.rdoSco.Size = new Size(70, 23);
            this.rdoSco.TabIndex = 1;
            this.rdoSco.Text = "sco";
            // 
            // rdoAsset
            // 
            this.rdoAsset.BackColor = Color.Transparent;
            this.rdoAsset.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdoAsset.Location = new Point(184, 60);
            this.rdoAsset.Name = "rdoAsset";
            this.rdoAsset.Size = new Size(70, 23);
            this.rdoAsset.TabIndex = 2;
            this.rdoAsset.Text = "asset";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(140, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确 定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // AddKnowledge
            // 
            this.ClientSize = new Size(360, 140);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddKnowledge";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加知识点";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
