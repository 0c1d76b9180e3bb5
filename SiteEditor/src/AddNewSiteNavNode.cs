/*
 * Dialog that collects a new site navigation node's text, its file name and whether it will get
 * child navigation. The caller sets parenNode before showing it. On OK, the comma-separated Tag
 * values of parenNode and its ancestors decide where the file would live. A parent whose Tag
 * starts with "0" gives an "s"+name folder under Program.currentSitePath. Any other parent gives
 * name.html in its nearest level-1 ancestor's folder. A name already taken there is refused.
 * Otherwise navName, navFileName and navDesign are set and m_Result becomes OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SiteEditor
{
    /// <summary>
    /// 添加站点导航节点：导航名称、文件名称、是否需添加子导航
    /// </summary>
    public class AddNewSiteNavNode : Office2007Form
    {
        private GroupPanel groupPanel1;
        private LabelX labelX1;
        private LabelX labelX2;
        private TextBoxX txtNavName;
        private TextBoxX txtNavFileName;
        private CheckBoxX chbNavDesign;
        private ButtonX btnOK;
        public DialogResult m_Result = DialogResult.Cancel;

        /// <summary>
        /// 新节点的父节点
        /// </summary>
        public Node parenNode;

        /// <summary>
        /// 导航名称（菜单文字）
        /// </summary>
        public string navName = "";

        /// <summary>
        /// 文件名称：一级导航为s{名称}文件夹，其下级为{名称}.html
        /// </summary>
        public string navFileName = "";

        /// <summary>
        /// 0：单独的网页；1：需添加子导航
        /// </summary>
        public int navDesign = 0;

        public AddNewSiteNavNode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 确定：检查名称，文件名称不能与已有的文件夹或网页重复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            navName = txtNavName.Text.Trim();
            navFileName = txtNavFileName.Text.Trim();
            // Whitespace-only names are refused, because the text is trimmed first.
            if (navName == "" || navName.IndexOfAny(new char[] { ',', '$' }) >= 0)
            {
                MessageBox.Show("导航名称不能为空，且不能包含“,”和“$”");
                return;
            }
            if (!Regex.IsMatch(navFileName, "^[A-Za-z0-9_-]+$"))
            {
                MessageBox.Show("文件名称只能由字母、数字、下划线和减号组成");
                return;
            }
            // 一级导航：站点下的s{名称}文件夹；二、三级：所在一级导航文件夹下的{名称}.html
            string filePath = Program.currentSitePath + "\\s" + navFileName;
            Node section = parenNode;
            // Field 0 of a Tag is the node level. "0" places the new node at the top, as its own
            // folder.
            if (section.Tag.ToString().Split(',')[0] != "0")
            {
                // Walks up to the level-1 ancestor. If none exists, Parent eventually becomes null
                // and the next Tag access throws.
                while (section.Tag.ToString().Split(',')[0] != "1")
                {
                    section = section.Parent;
                }
                // Field 3 of a level-1 Tag is its folder. Example: Tag "1,About,x,C:\site\sabout"
                // with name "team" gives "C:\site\sabout\team.html".
                filePath = section.Tag.ToString().Split(',')[3] + "\\" + navFileName + ".html";
            }
            // Both checks apply in each case, so a file named like the new folder, or a folder
            // named like the new page, also blocks the name.
            if (Directory.Exists(filePath) || File.Exists(filePath))
            {
                MessageBox.Show("该文件名称已被使用，请更换");
                return;
            }
            // 1 only when the check box is ticked.
            navDesign = chbNavDesign.Checked ? 1 : 0;
            m_Result = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.groupPanel1 = new GroupPanel();
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.txtNavName = new TextBoxX();
            this.txtNavFileName = new TextBoxX();
            this.chbNavDesign = new CheckBoxX();
            this.btnOK = new ButtonX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.txtNavName);
            this.groupPanel1.Controls.Add(this.txtNavFileName);
            this.groupPanel1.Controls.Add(this.chbNavDesign);
            this.groupPanel1.Controls.Add(this.btnOK);
            this.groupPanel1.Dock = DockStyle.Fill;
            this.groupPanel1.Name = "groupPanel1";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(24, 24);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(65, 23);
            this.labelX1.Text = "导航名称:";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.Location = new Point(24, 60);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(65, 23);
            this.labelX2.Text = "文件名称:";
            // 
            // txtNavName
            // 
            this.txtNavName.Location = new Point(94, 24);
            this.txtNavName.Name = "txtNavName";
            this.txtNavName.Size = new Size(230, 21);
            this.txtNavName.TabIndex = 0;
            // 
            // txtNavFileName
            // 
            this.txtNavFileName.Location = new Point(94, 60);
            this.txtNavFileName.Name = "txtNavFileName";
            this.txtNavFileName.Size = new Size(230, 21);
            this.txtNavFileName.TabIndex = 1;
            // 
            // chbNavDesign
            // 
            this.chbNavDesign.BackColor = Color.Transparent;
            this.chbNavDesign.Location = new Point(94, 94);
            this.chbNavDesign.Name = "chbNavDesign";
            this.chbNavDesign.Size = new Size(150, 23);
            this.chbNavDesign.TabIndex = 2;
            this.chbNavDesign.Text = "需添加子导航";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(140, 130);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确 定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // AddNewSiteNavNode
            // 
            this.ClientSize = new Size(360, 170);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewSiteNavNode";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加导航节点";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
