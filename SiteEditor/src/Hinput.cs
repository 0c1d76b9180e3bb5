/*
 * Small form for entering a title text: the caller fills Htext, shows the form, then reads Htext
 * back and trusts it only when m_Result is OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Common
{
    /// <summary>
    /// 输入标题文字
    /// </summary>
    public class Hinput : Office2007Form
    {
        private GroupPanel groupPanel1;
        private LabelX labelX1;
        private TextBoxX txtHtext;
        private ButtonX btnOK;
        /// <summary>
        /// Starts as Cancel and only btnOK_Click changes it, so closing the window any other way
        /// reports Cancel.
        /// </summary>
        public DialogResult m_Result = DialogResult.Cancel;

        public Hinput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 标题文字：显示前填入，确定后读出
        /// </summary>
        public string Htext
        {
            get { return txtHtext.Text; }
            set { txtHtext.Text = value; }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_Result = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.groupPanel1 = new GroupPanel();
            this.labelX1 = new LabelX();
            this.txtHtext = new TextBoxX();
            this.btnOK = new ButtonX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.txtHtext);
            this.groupPanel1.Controls.Add(this.btnOK);
            this.groupPanel1.Dock = DockStyle.Fill;
            this.groupPanel1.Name = "groupPanel1";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.Location = new Point(20, 24);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(65, 23);
            this.labelX1.Text = "标题文字:";
            // 
            // txtHtext
            // 
            this.txtHtext.Location = new Point(88, 24);
            this.txtHtext.Name = "txtHtext";
            this.txtHtext.Size = new Size(240, 21);
            this.txtHtext.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(150, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确 定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // Hinput
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(360, 110);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Hinput";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "输入标题";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
