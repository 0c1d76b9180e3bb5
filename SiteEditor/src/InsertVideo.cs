/*
 * A modal dialog in which the user picks an .flv or .f4v video, a thumbnail (a bundled default or
 * a browsed picture), a name and a display size; it copies the files under openFileDirectory and
 * passes the results out through static fields on Program. On load, the template picture is copied
 * into the first subfolder of openFileDirectory whose name contains "image", or into a new
 * "images" folder, and its path and pixel size become the default thumbnail. Browsing a video
 * reads its pixel size and fills the width and height boxes: .f4v files go through DirectShow, and
 * .flv files through an external tool's XML output. The two radio options switch
 * Program.argsImagePars between the stored default and custom arrays, and insert copies the video
 * into a "media" folder before closing with OK. openFileDirectory must name an existing folder
 * before the form loads, because the load handler lists its subfolders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SiteEditor
{
    /// <summary>
    /// 插入视频类
    /// </summary>
    public class InsertVideo : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both browse buttons share this one dialog, so each click sets its own Title and Filter
        /// before showing it.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtVideoH;
        private DevComponents.DotNetBar.Controls.TextBoxX txtVideoW;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSavePath;
        private DevComponents.DotNetBar.Controls.CheckBoxX isCheck2;
        private DevComponents.DotNetBar.ButtonX btnInsertVideo;
        private DevComponents.DotNetBar.ButtonX butBrowse;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX txtVideoImage;
        private DevComponents.DotNetBar.ButtonX butBrowser2;
        private DevComponents.DotNetBar.LabelX labelX5;
        /// <summary>
        /// chbSet and chbdef are radio-style options; chbdef starts checked and butBrowser2 starts
        /// disabled to match.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSet;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbdef;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX txtVideoName;
        
        /// <summary>
        /// 视频宽度
        /// </summary>
        private int videoWidth = 320;

        /// <summary>
        /// 视频高度
        /// </summary>
        private int videoHeight = 240;

        /// <summary>
        /// 是否选中保持比例的复选框
        /// </summary>
        private bool IsCheck = false;
        /// <summary>
        /// Root folder under which the media and image subfolders are found or created;
        /// Path.GetFullPath rejects the empty default, so it must be set first.
        /// </summary>
        public string openFileDirectory = "";
        /// <summary>
        /// Each array holds path, width and height. defaultImagePars is filled on load and
        /// customImagePars by butBrowser2; until then they hold three nulls, so selecting the
        /// option clears the thumbnail box.
        /// </summary>
        private string[] defaultImagePars = new string[3], customImagePars = new string[3];//配给的图片和自选图片的路径、宽、高

        /// <summary>
        /// 文本框是否输入了非数字
        /// </summary>
        private bool nonNumberEntered = false;

        public InsertVideo()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every handler, including the Load handler that sets up the
        /// default thumbnail.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertVideo));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.txtVideoName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.chbSet = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbdef = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.txtVideoImage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.butBrowser2 = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtVideoH = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtVideoW = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtSavePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.isCheck2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnInsertVideo = new DevComponents.DotNetBar.ButtonX();
            this.butBrowse = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.txtVideoName);
            this.groupPanel1.Controls.Add(this.chbSet);
            this.groupPanel1.Controls.Add(this.chbdef);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.txtVideoImage);
            this.groupPanel1.Controls.Add(this.butBrowser2);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.txtVideoH);
            this.groupPanel1.Controls.Add(this.txtVideoW);
            this.groupPanel1.Controls.Add(this.txtSavePath);
            this.groupPanel1.Controls.Add(this.isCheck2);
            this.groupPanel1.Controls.Add(this.btnInsertVideo);
            this.groupPanel1.Controls.Add(this.butBrowse);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(526, 359);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 4;
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(51, 127);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(65, 23);
            this.labelX7.TabIndex = 61;
            this.labelX7.Text = "视频名称:";
            // 
            // txtVideoName
            // 
            this.txtVideoName.Border.Class = "TextBoxBorder";
            this.txtVideoName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVideoName.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.txtVideoName.Location = new System.Drawing.Point(149, 127);
            this.txtVideoName.Name = "txtVideoName";
            this.txtVideoName.Size = new System.Drawing.Size(228, 21);
            this.txtVideoName.TabIndex = 60;
            // 
            // chbSet
            // 
            this.chbSet.BackColor = System.Drawing.Color.Transparent;
            this.chbSet.BackgroundStyle.Class = "";
            this.chbSet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSet.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbSet.Location = new System.Drawing.Point(280, 64);
            this.chbSet.Name = "chbSet";
            this.chbSet.Size = new System.Drawing.Size(100, 23);
            this.chbSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSet.TabIndex = 59;
            this.chbSet.Text = "自定义截图";
            this.chbSet.CheckedChanged += new System.EventHandler(this.chbSet_CheckedChanged);
            // 
            // chbdef
            // 
            this.chbdef.BackColor = System.Drawing.Color.Transparent;
            this.chbdef.BackgroundStyle.Class = "";
            this.chbdef.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbdef.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbdef.Checked = true;
            this.chbdef.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbdef.CheckValue = "Y";
            this.chbdef.Location = new System.Drawing.Point(149, 64);
            this.chbdef.Name = "chbdef";
            this.chbdef.Size = new System.Drawing.Size(100, 23);
            this.chbdef.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbdef.TabIndex = 58;
            this.chbdef.Text = "系统默认截图";
            this.chbdef.CheckedChanged += new System.EventHandler(this.chbdef_CheckedChanged);
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(51, 64);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(95, 23);
            this.labelX6.TabIndex = 57;
            this.labelX6.Text = "选择视频截图：";
            // 
            // txtVideoImage
            // 
            this.txtVideoImage.Border.Class = "TextBoxBorder";
            this.txtVideoImage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVideoImage.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.txtVideoImage.Location = new System.Drawing.Point(149, 90);
            this.txtVideoImage.Name = "txtVideoImage";
            this.txtVideoImage.ReadOnly = true;
            this.txtVideoImage.Size = new System.Drawing.Size(228, 21);
            this.txtVideoImage.TabIndex = 56;
            // 
            // butBrowser2
            // 
            this.butBrowser2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butBrowser2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.butBrowser2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butBrowser2.Enabled = false;
            this.butBrowser2.Location = new System.Drawing.Point(395, 90);
            this.butBrowser2.Name = "butBrowser2";
            this.butBrowser2.Size = new System.Drawing.Size(75, 23);
            this.butBrowser2.TabIndex = 55;
            this.butBrowser2.Text = "浏 览";
            this.butBrowser2.Click += new System.EventHandler(this.butBrowser2_Click);
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(51, 25);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(95, 23);
            this.labelX5.TabIndex = 54;
            this.labelX5.Text = "选择视频文件：";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(277, 208);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(29, 23);
            this.labelX4.TabIndex = 53;
            this.labelX4.Text = "像素";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(280, 162);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(29, 23);
            this.labelX3.TabIndex = 53;
            this.labelX3.Text = "像素";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(51, 208);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(65, 23);
            this.labelX2.TabIndex = 53;
            this.labelX2.Text = "视频高度:";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(51, 162);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(65, 23);
            this.labelX1.TabIndex = 53;
            this.labelX1.Text = "视频宽度:";
            // 
            // txtVideoH
            // 
            this.txtVideoH.Border.Class = "TextBoxBorder";
            this.txtVideoH.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVideoH.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.txtVideoH.Location = new System.Drawing.Point(149, 208);
            this.txtVideoH.Name = "txtVideoH";
            this.txtVideoH.Size = new System.Drawing.Size(128, 21);
            this.txtVideoH.TabIndex = 52;
            this.txtVideoH.TextChanged += new System.EventHandler(this.txtVideoH_TextChanged);
            // 
            // txtVideoW
            // 
            this.txtVideoW.Border.Class = "TextBoxBorder";
            this.txtVideoW.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVideoW.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.txtVideoW.Location = new System.Drawing.Point(149, 162);
            this.txtVideoW.Name = "txtVideoW";
            this.txtVideoW.Size = new System.Drawing.Size(128, 21);
            this.txtVideoW.TabIndex = 51;
            this.txtVideoW.TextChanged += new System.EventHandler(this.txtVideoW_TextChanged);
            // 
            // txtSavePath
            // 
            this.txtSavePath.Border.Class = "TextBoxBorder";
            this.txtSavePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSavePath.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.txtSavePath.Location = new System.Drawing.Point(149, 25);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.ReadOnly = true;
            this.txtSavePath.Size = new System.Drawing.Size(228, 21);
            this.txtSavePath.TabIndex = 50;
            // 
            // isCheck2
            // 
            this.isCheck2.BackColor = System.Drawing.Color.Transparent;
            this.isCheck2.BackgroundStyle.Class = "";
            this.isCheck2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.isCheck2.Location = new System.Drawing.Point(327, 184);
            this.isCheck2.Name = "isCheck2";
            this.isCheck2.Size = new System.Drawing.Size(93, 23);
            this.isCheck2.TabIndex = 49;
            this.isCheck2.Text = "等比例调整";
            this.isCheck2.CheckedChanged += new System.EventHandler(this.isCheck_CheckedChanged);
            // 
            // btnInsertVideo
            // 
            this.btnInsertVideo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInsertVideo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnInsertVideo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInsertVideo.Location = new System.Drawing.Point(224, 260);
            this.btnInsertVideo.Name = "btnInsertVideo";
            this.btnInsertVideo.Size = new System.Drawing.Size(72, 58);
            this.btnInsertVideo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnInsertVideo.TabIndex = 48;
            this.btnInsertVideo.Text = "插 入";
            this.btnInsertVideo.Click += new System.EventHandler(this.btnInsertVideo_Click);
            // 
            // butBrowse
            // 
            this.butBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.butBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butBrowse.Location = new System.Drawing.Point(395, 25);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(75, 23);
            this.butBrowse.TabIndex = 47;
            this.butBrowse.Text = "浏 览";
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // InsertVideo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 359);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertVideo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "插入视频";
            this.Load += new System.EventHandler(this.InsertVideo_Load);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 文本框按钮按下
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">按键事件</param>
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Reset on every key, so a rejected key does not also block the next digit.
            nonNumberEntered = false;
            // Allowed keys are top-row digits, keypad digits and Backspace; anything else, such as
            // a letter or Delete, is flagged.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    if (e.KeyCode != Keys.Back)
                    {
                        nonNumberEntered = true;
                    }
                }
            }
        }

        /// <summary>
        /// 文本框键盘按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumberEntered == true)
            {
                // Marking the KeyPress handled stops the character from reaching the text box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 浏览插入，当用户点击浏览时，触发此事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butBrowse_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Title = "请选择flv或f4v格式视频文件";
            this.openFileDialog1.Filter = "flv格式(*.flv)|*.flv|f4v格式(*.f4v)|*.f4v";

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The path is shown before the extension check, so an unsupported file still
                // appears in the box after the warning.
                this.txtSavePath.Text = openFileDialog1.FileName;

                string fileName = openFileDialog1.FileName;
                string extension = System.IO.Path.GetExtension(fileName);
                // Lower-casing lets ".FLV" match the list below.
                extension = extension.ToLower();

                string[] types = new string[] { ".flv",".f4v"};
                if (new List<string>(types).Contains(extension))
                {
                    string videoSize = string.Empty;
                    CommonLib.libBase libbase = new CommonLib.libBase();
                    // Only .f4v reaches this branch, and DirectShow supplies its size.
                    if (extension != ".flv")//利用视频截图程序返回的视频宽高以便更准的设置视频宽高
                    {
                        //返回视频宽高
                        videoSize = getVideoSize(fileName);

                    }
                    else if (extension == ".flv")//调用插件工具读取flv视频信息
                    {
                        // The external tool is run first because getFlvVideoSize reads the XML file
                        // it writes next to the video.
                        string toolPath = Application.StartupPath + @"\tool\f4vmdi\f4vmdi.exe";
                        // The path is quoted so that a folder or file name with spaces stays one
                        // argument.
                        string fileArgs = "f \"" + fileName + "\"";//执行命令行
                        libbase.excuteCMD(toolPath, fileArgs);
                        videoSize = getFlvVideoSize(fileName);
                    }


                    // Expected form is "width,height": "640,360" sets 640 and 360. The "," from a
                    // failed DirectShow read splits into two empty parts, so both previous values
                    // stay. An empty string from a missing XML gives one part, and the boxes are
                    // left untouched.
                    string[] sizeParts = videoSize.Split(',');
                    string width = "";
                    string height = "";

                    if (sizeParts.Length > 1)
                    {
                        width = sizeParts[0];
                        height = sizeParts[1];

                        if (width != "")
                        {
                            // int.Parse throws on text such as "640.0", and nothing here catches
                            // it.
                            videoWidth = int.Parse(width);
                        }
                        if (height != "")
                        {
                            videoHeight = int.Parse(height);
                        }

                        //重置默认值
                        this.txtVideoW.Text = videoWidth.ToString();
                        // Setting these fires the TextChanged handlers, but each acts only while
                        // its own box has focus, so no recalculation follows.
                        this.txtVideoH.Text = videoHeight.ToString();
                    }

                }
                else
                {
                    MessageBox.Show("只支持插入flv，f4v通用网页视频格式");
                }
            }
        }

        /// <summary>
        /// 获取视频文件分辨率
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        string getVideoSize(string path)
        {
            // Returns "width,height" read through DirectShow, or "," if any step throws.
            string videoSize = string.Empty;
            try
            {
                QuartzTypeLib.IBasicVideo pBasicVideo = null;
                //启用COM视音频连接库工作
                QuartzTypeLib.FilgraphManager pFilgraphManager = new QuartzTypeLib.FilgraphManagerClass();
                pFilgraphManager.RenderFile(path);//渲染视频文件
                // If the graph does not expose IBasicVideo, the cast yields null and the next line
                // throws into the catch.
                pBasicVideo = pFilgraphManager as QuartzTypeLib.IBasicVideo;//取视频文件内容
                int width = pBasicVideo.SourceWidth;//取宽度
                int height = pBasicVideo.SourceHeight;//取高度
                videoSize = (width.ToString() + "," + height.ToString());
                return videoSize;
            }
            catch
            {

                // Two empty parts tell the caller to keep its current size.
                return  ",";
            }
        
        }


        /// <summary>
        /// Reads root/width and root/height from the XML the tool wrote and returns "width,height",
        /// or an empty string when no XML exists.
        /// </summary>
        string getFlvVideoSize(string filePath)
        {
            string videoSize =string.Empty;

            // The tool names the XML after the video without its extension: "a.b.flv" gives "a.b.xml".
            string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            string fileDirectory = System.IO.Path.GetDirectoryName(filePath);
            filePath = fileDirectory + "\\" + fileName + ".xml";


            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities in the XML are not fetched.
            xdoc.XmlResolver = null;
            if (System.IO.File.Exists(filePath))
            {
                xdoc.Load(filePath);
                System.Xml.XmlNode node = xdoc.SelectSingleNode("root");
                System.Xml.XmlElement root = (System.Xml.XmlElement)node;

                // A missing root, width or height element makes the cast or InnerText access
                // throw, and nothing here catches it.
                System.Xml.XmlNode Xwidth = root.SelectSingleNode("width");
                System.Xml.XmlNode Xheight = root.SelectSingleNode("height");
    
                string width = Xwidth.InnerText;
                string height = Xheight.InnerText;

                videoSize = width + "," + height;

                // The XML is deleted once read, so a later call for the same video returns an
                // empty string unless the tool runs again.
                System.IO.File.Delete(filePath);
            }


            return videoSize;
        
        }

        /// <summary>
        /// 插入视频文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInsertVideo_Click(object sender, EventArgs e)
        {
            string width = string.Empty;
            string height = string.Empty;
            string path = this.txtSavePath.Text.Trim();//要插入的视频文件路径
            string VpathName = System.IO.Path.GetFileName(path);
            string IpathName = System.IO.Path.GetFileName(this.txtVideoImage.Text.Trim());

            // The thumbnail box is normally filled on load, so usually only the video or the name
            // is missing.
            if (path == null || path == ""|| this.txtVideoImage.Text.Trim()==""|| this.txtVideoName.Text.Trim()=="")
            {
                MessageBox.Show("请选择视频文件以及设置视频截图，并输入视频名称");
            }
            else if (HasNonAscii(VpathName)||HasNonAscii(IpathName))//路径中包含中文
            {
                MessageBox.Show("插入文件名包含中文字符，不符合html规范，请更改文件名后再插入");
            }
            else
            {
                string vName=this.txtVideoName.Text.Trim();
                string extension = System.IO.Path.GetExtension(path);
                extension = extension.ToLower();

                string[] types = new string[] { ".flv", ".f4v" };
                if (new List<string>(types).Contains(extension))
                {
                    string oldDirectory = System.IO.Path.GetDirectoryName(path);
                    string fileName = System.IO.Path.GetFileName(path);

                    string directoryName = string.Empty;
                    string mediaPath = string.Empty;
                    // The first subfolder whose name contains "media" in any case, such as
                    // "MyMedia", is used, in the order GetDirectories returns them.
                    string[] directoryNames = System.IO.Directory.GetDirectories(System.IO.Path.GetFullPath(openFileDirectory));
                    bool found = false;
                    for (int i = 0; i < directoryNames.Length; i++)
                    {
                        string path1 = directoryNames[i];
                        directoryName = System.IO.Path.GetFileName(path1);
                        if (directoryName.ToLower().Contains("media"))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (found == true)
                    {
                        // Built from openFileDirectory as given rather than its full path, so the
                        // comparison below is a plain string match.
                        mediaPath = openFileDirectory + "\\" + directoryName ;
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(openFileDirectory + "\\media");
                        directoryName = "media";
                        mediaPath = openFileDirectory + "\\media";
                    }
                    
                    string newDirectory = mediaPath;

                    // A video already in the media folder is used in place; any other path is
                    // copied into it first.
                    if (oldDirectory != newDirectory)
                    {
                        CommonLib.libBase lib = new CommonLib.libBase();
                        newDirectory =newDirectory + "\\" + fileName;
                        // If the copy returns false, the dialog stays open and shows no message.
                        bool isCopy = lib.copyFile(path, newDirectory);//拷贝视频文件至guid文件夹内
                        if (isCopy)
                        {
                            width = this.txtVideoW.Text;
                            height = this.txtVideoH.Text;
                            // Order is path, width, height, name; width and height are the raw box
                            // text, not parsed.
                            string[] argsVideoPars = new string[] { newDirectory, width, height ,vName};
                            Program.argsVideoPars = argsVideoPars;
                            // Setting OK before Close lets the caller that showed the dialog see
                            // the result and read Program.argsVideoPars.
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                    else
                    {
                        width = this.txtVideoW.Text;
                        height = this.txtVideoH.Text;
                        string[] argsVideoPars = new string[] { path, width, height,vName};
                        Program.argsVideoPars = argsVideoPars;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
     
                }
                else
                {
                    MessageBox.Show("只支持插入flv，f4v等常用网页视频格式");
                }
            }

        }

        /// <summary>
        /// 插入视频截图，当用户选择插入视频截图时，触发此事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butBrowser2_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Title = "请选择图片";
            // The filter lists four types, but a typed file name can bypass it, hence the check
            // below.
            this.openFileDialog1.Filter = "jpg格式(*.jpg)|*.jpg|jpeg格式(*.jpeg)|*.jpeg|gif格式(*.gif)|*.gif|png格式(*.png)|*.png";

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtVideoImage.Text = openFileDialog1.FileName;

                string imagepath = this.txtVideoImage.Text;//读取原始图片路径
                string extension = System.IO.Path.GetExtension(imagepath);//图片后缀
                string IpathName = System.IO.Path.GetFileName(imagepath);//图片名称
                extension = extension.ToLower();

                string[] types = new string[] { ".jpg", ".jpeg", ".gif", ".png" };
                if (new List<string>(types).Contains(extension))
                {
                    string directoryName = string.Empty;
                    string oldDirectory = imagepath;
                    string newDirectory = string.Empty;
                    string[] directoryNames = System.IO.Directory.GetDirectories(System.IO.Path.GetFullPath(openFileDirectory));
                    bool found = false;
                    for (int i = 0; i < directoryNames.Length; i++)
                    {
                        string path1 = directoryNames[i];
                        directoryName = System.IO.Path.GetFileName(path1);
                        // Matches names such as "images" or "Image"; the first match wins.
                        if (directoryName.ToLower().Contains("image"))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (found == true)
                    {
                        newDirectory = openFileDirectory + "\\" + directoryName + "\\" + IpathName;
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(openFileDirectory + "\\images");
                        directoryName = "images";
                        newDirectory = openFileDirectory + "\\images" + "\\" + IpathName;
                    }

                    CommonLib.libBase lib = new CommonLib.libBase();
                    // The picture is copied into the site's image folder so the page can refer to
                    // it there.
                    bool isCopy = lib.copyFile(oldDirectory, newDirectory);//拷贝文件至guid文件夹内
                    if (isCopy)
                    {
                        // Loaded from the copy to read its pixel size; the size goes to
                        // Program.argsImagePars as path, width, height, and is kept so switching
                        // back to the custom option restores this picture. Read as bytes: Mono's
                        // GDI+ opens no path written with "\".
                        System.Drawing.Image myimg=System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(newDirectory)));
                        string[] argsImagePars = new string[] {newDirectory,myimg.Width.ToString(),myimg.Height.ToString()};
                        // Program and customImagePars now share one array, so switching options
                        // later restores this picture.
                        Program.argsImagePars = customImagePars = argsImagePars;
                    }
                }
                else
                {
                    MessageBox.Show("只支持插入jpg，jpeg，gif等图片格式");
                }
            }
        }

        /// <summary>
        /// 系统配图选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbdef_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on unchecking, so only the option that just became checked
            // acts.
            if (this.chbdef.Checked == true)
            {
                this.butBrowser2.Enabled = false;
                // If the load-time copy failed, this is null and the box ends up empty.
                this.txtVideoImage.Text = defaultImagePars[0];
                Program.argsImagePars = defaultImagePars;
            }
        }


        /// <summary>
        /// 自由配图选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbSet_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbSet.Checked == true)
            {
                this.butBrowser2.Enabled = true;
                this.txtVideoImage.Text = customImagePars[0];
                Program.argsImagePars = customImagePars;
            }
        }

        /// <summary>
        /// 窗体加载前读取视频截图信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsertVideo_Load(object sender, System.EventArgs e)
        {
            string directoryName = string.Empty;
            // The bundled template picture under the application folder serves as the default
            // thumbnail.
            string oldDirectory = Application.StartupPath + @"\Templates\videoImage\videoPic.jpg";
            string newDirectory = string.Empty;

            string[] directoryNames = System.IO.Directory.GetDirectories(System.IO.Path.GetFullPath(openFileDirectory));
            bool found = false;
            for (int i = 0; i < directoryNames.Length; i++)
            {
                string path1 = directoryNames[i];
                directoryName = System.IO.Path.GetFileName(path1);
                if (directoryName.ToLower().Contains("image"))
                {
                    found = true;
                    break;
                }
            }

            if (found == true)
            {
                newDirectory = openFileDirectory + "\\" + directoryName + "\\" + "videoPic.jpg";
            }
            else
            {
                System.IO.Directory.CreateDirectory(openFileDirectory + "\\images");
                directoryName = "images";
                newDirectory = openFileDirectory + "\\images" + "\\" + "videoPic.jpg";
            }

            
            CommonLib.libBase lib = new CommonLib.libBase();
            bool isCopy = lib.copyFile(oldDirectory, newDirectory);//拷贝文件至guid文件夹内
            // If the copy fails, the thumbnail box stays empty and insert refuses to proceed until
            // a custom picture is chosen.
            if (isCopy)
            {
                this.txtVideoImage.Text = newDirectory;
               // Reading the bytes first leaves the copied file unlocked by the Image.
               System.Drawing.Image myimg=System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(newDirectory)));
                string[] argsImagePars = new string[] { newDirectory, myimg.Width.ToString(), myimg.Height.ToString() };
                // Sets the thumbnail result up front; picking a custom image replaces it, and
                // choosing the default option again restores it.
                Program.argsImagePars = defaultImagePars = argsImagePars;
            }
        }

        /// <summary>
        /// 宽度设置时重新计算高度
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVideoW_TextChanged(object sender, System.EventArgs e)
        {
            // Only typing in the width box recalculates the height; the Focused check stops the
            // height handler's writes from coming back here. Example: at 320x240 the ratio is
            // 0.75, so typing 640 sets the height to 480.
            if (IsCheck)
            {
                if (this.txtVideoW.Focused)
                {
                    if (this.txtVideoW.Text == "")
                    {
                        // Clearing the width restores the native height.
                        this.txtVideoH.Text = this.videoHeight.ToString();
                    }
                    else
                    {
                        double ratio = System.Convert.ToDouble(this.videoHeight) / System.Convert.ToDouble(this.videoWidth);
                        int width;
                        // Text such as "6a" leaves the height unchanged.
                        if (!int.TryParse(this.txtVideoW.Text, out width))
                        {
                            return;
                        }
                        // Convert.ToInt32 rounds halves to even: width 2 at ratio 0.75 gives 1.5,
                        // which becomes 2.
                        int newHeight = System.Convert.ToInt32(width * ratio);
                        this.txtVideoH.Text = newHeight.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 高度设置时重新计算宽度
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVideoH_TextChanged(object sender, System.EventArgs e)
        {
            if (IsCheck)
            {
                if (this.txtVideoH.Focused)
                {
                    if (this.txtVideoH.Text == "")
                    {
                        //计算后的宽度值赋值到txt文本改动件中
                        this.txtVideoW.Text = this.videoWidth.ToString();
                    }
                    else
                    {
                        double ratio = System.Convert.ToDouble(this.videoHeight) / System.Convert.ToDouble(this.videoWidth);
                        int typedHeight;
                        if (!int.TryParse(this.txtVideoH.Text, out typedHeight))
                        {
                            return;
                        }
                        // Dividing by the same height/width ratio: at 320x240, typing 300 gives
                        // 300 / 0.75 = 400.
                        int newWidth = System.Convert.ToInt32(typedHeight / ratio);
                        //计算后的宽度值赋值到txt文本改动件中
                        this.txtVideoW.Text = newWidth.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Returns true at the first character at or above 128, so "视频.flv" gives true and
        /// "clip.flv" false; an empty string gives false.
        /// </summary>
        private bool HasNonAscii(string text)//判断字符串中是否包含中文
        {
            bool BoolValue = false;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] < 128)
                {
                    BoolValue = false;

                }
                else
                {
                    return BoolValue = true;
                }
            }
            return BoolValue;
        }
        /// <summary>
        /// 保持比例的复选框选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void isCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box does not resize anything at once; the ratio applies from the next
            // edit of either box.
            if (this.isCheck2.Checked == true)
            {
                IsCheck = true;
            }
            else
            {
                IsCheck = false;
            }
        }
    }
}
