/*
 * Fixed-size dialog showing Application.ProductName and ProductVersion, filled in by the
 * constructor. The OK button closes it, and Enter does too.
 */
using System;
using System.Windows.Forms;

namespace CommonLib
{
    /// <summary>
    /// 关于窗口：显示正在运行的程序的名称和版本，课程编辑和发布共用
    /// </summary>
    public class About : Form
    {
        private Label LblProduct;
        private Button BtnOK;

        public About()
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates LblProduct.
            this.Text = "关于" + Application.ProductName;
            LblProduct.Text = Application.ProductName + "\r\n\r\n版本：" + Application.ProductVersion;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.LblProduct = new System.Windows.Forms.Label();
            this.BtnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblProduct
            // 
            this.LblProduct.Location = new System.Drawing.Point(20, 20);
            this.LblProduct.Name = "LblProduct";
            this.LblProduct.Size = new System.Drawing.Size(260, 60);
            this.LblProduct.TabIndex = 0;
            // 
            // BtnOK
            // 
            this.BtnOK.Location = new System.Drawing.Point(205, 90);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 1;
            this.BtnOK.Text = "确定";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // About
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 130);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.LblProduct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }
    }
}
