using System;
using System.Windows.Forms;

namespace f4vmdi
{
    partial class f4vmdi
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(f4vmdi));
            this.flashobj = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.flashobj)).BeginInit();
            this.SuspendLayout();
            // 
            // flashobj
            // 
            this.flashobj.Enabled = true;
            this.flashobj.Location = new System.Drawing.Point(12, 12);
            this.flashobj.Name = "flashobj";
            this.flashobj.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("flashobj.OcxState")));
            this.flashobj.Size = new System.Drawing.Size(192, 192);
            this.flashobj.TabIndex = 0;
            this.flashobj.UseWaitCursor = true;
            this.flashobj.FlashCall += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEventHandler(this.FlashobjFlashCall);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(21, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "正在修复媒体文件，请稍候...";
            this.label1.UseWaitCursor = true;
            // 
            // f4vmdi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(215, 215);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.flashobj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "f4vmdi";
            this.ShowInTaskbar = false;
            this.Text = "f4vmdiForm";
            this.UseWaitCursor = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.f4vmdi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.flashobj)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private AxShockwaveFlashObjects.AxShockwaveFlash flashobj;
        private System.Windows.Forms.Label label1;

 
    }
}
