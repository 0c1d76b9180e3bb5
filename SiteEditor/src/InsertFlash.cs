/*
 * Shows a dialog where the user picks an .swf file, fills the width and height boxes from the
 * file's own size, and on insert puts the file in a folder under openFileDirectory whose name
 * contains "media". The Browse handler sets flashWidth and flashHeight, which the two TextChanged
 * handlers use as a fixed ratio while isCheck2, through IsCheck, turns proportional resizing on.
 * Inserting publishes the path, width text and height text through Program.argsFlashPars and
 * closes with OK. The caller must set openFileDirectory to an existing folder before the user
 * inserts, because its subfolders are listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BLL;
using CommonLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SiteEditor
{
    /// <summary>
    /// 插入Flash类
    /// </summary>
    public class InsertFlash : Office2007Form
    {
        /// <summary>
        /// Size read from the chosen file. Both stay 0 until a .swf is browsed, and the resize
        /// handlers do nothing while either is not positive.
        /// </summary>
        private int flashWidth;
        private int flashHeight;
        private OpenFileDialog openFileDialog1;
        private GroupPanel groupPanel1;
        private LabelX labelX4;
        private LabelX labelX3;
        private LabelX labelX2;
        private LabelX labelX1;
        private TextBoxX txtFlashHeight;
        private TextBoxX txtFlashWidth;
        private TextBoxX txtSavePath;
        private CheckBoxX isCheck2;
        private ButtonX btnInsertImage;
        private ButtonX butBrowse;
        /// <summary>
        /// Mirrors isCheck2.Checked. Both TextChanged handlers do nothing unless it is true.
        /// </summary>
        private bool IsCheck = false;
        public string openFileDirectory = "";
        /// <summary>
        /// Set in KeyDown and read in KeyPress for the same keystroke. WinForms raises KeyDown
        /// first.
        /// </summary>
        private bool nonNumberEntered = false;
        private System.ComponentModel.IContainer components = null;

        public InsertFlash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 判断输入的是不是数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Reset for each key, so one rejected key does not block the next digit. Only top-row
            // digits, numpad digits and Backspace leave it false.
            nonNumberEntered = false;
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9))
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
        /// 判断输入的是不是数字
        /// </summary>
        /// <param name="e"></param>
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the event handled stops the character from reaching the box.
            if (nonNumberEntered)
            { e.Handled = true; }

        }
        /// <summary>
        /// 浏览Flash文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "请选择Flash文件";
            // "All files" is listed first, so a non-swf file can be chosen. That case is caught
            // below.
            openFileDialog1.Filter = "所有文件 (*.*)|*.*|swf格式(*.swf)|*.swf";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSavePath.Text = openFileDialog1.FileName;
                string filePath = openFileDialog1.FileName;
                string ext = Path.GetExtension(filePath);
                // The comparison is case-sensitive, so "clip.SWF" shows the message and leaves the
                // size fields unchanged.
                if (ext == ".swf")
                {
                    // The boxes and the fields are set together, so the ratio always matches the
                    // file last read.
                    FlashInfo flash = new FlashInfo(openFileDialog1.FileName);
                    txtFlashWidth.Text = flash.Width.ToString();
                    flashWidth = flash.Width;
                    txtFlashHeight.Text = flash.Height.ToString();
                    flashHeight = flash.Height;
                }
                else
                {
                    MessageBox.Show("所选文件不是swf文件格式！");
                }
            }
        }
        /// <summary>
        /// Flash宽度文本框值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFlashWidth_TextChanged(object sender, EventArgs e)
        {
            if (IsCheck)
            {
                // Writing into the other box raises its TextChanged too. Acting only while this
                // box has focus stops the two handlers from feeding each other, and stops the
                // assignments in Browse from being treated as edits.
                if (txtFlashWidth.Focused)
                {
                    if (txtFlashWidth.Text == "")
                    {
                        // Clearing the width puts the height back to the file's own height.
                        txtFlashHeight.Text = flashHeight.ToString();
                    }
                    else
                    {
                        // The ratio always comes from the size read from the file, not from the
                        // current text, so repeated edits do not drift. For a 400×300 file, ratio =
                        // 0.75, and typing 200 gives a height of 150.
                        double ratio = Convert.ToDouble(flashHeight) / Convert.ToDouble(flashWidth);
                        int changeWidth;
                        // Nothing changes when no file has been read, or when the text is not a
                        // whole number such as "12a".
                        if (flashWidth <= 0 || flashHeight <= 0 || !int.TryParse(txtFlashWidth.Text, out changeWidth))
                        {
                            return;
                        }
                        // Convert.ToInt32 rounds halves to even. With ratio 0.75, a width of 2
                        // gives 1.5, which becomes 2, and a width of 6 gives 4.5, which becomes 4.
                        int newHeight = Convert.ToInt32(changeWidth * ratio);
                        txtFlashHeight.Text = newHeight.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Flash高度文本框值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFlashHeight_TextChanged(object sender, EventArgs e)
        {
            if (IsCheck)
            {
                if (txtFlashHeight.Focused)
                {
                    if (txtFlashHeight.Text == "")
                    {
                        // Clearing the height puts the width back to the file's own width.
                        txtFlashWidth.Text = flashWidth.ToString();
                    }
                    else
                    {

                        double ratio = Convert.ToDouble(flashHeight) / Convert.ToDouble(flashWidth);

                        int changeHeight;
                        // Same guard as for the width: no file read, or text that is not an
                        // integer, leaves the width alone.
                        if (flashWidth <= 0 || flashHeight <= 0 || !int.TryParse(txtFlashHeight.Text, out changeHeight))
                        {
                            return;
                        }
                        // This is the inverse of the width case. With ratio = 0.75, a height of 150
                        // gives 150 / 0.75 = 200.
                        int newWidth = Convert.ToInt32(changeHeight / ratio);
                        txtFlashWidth.Text = newWidth.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 等比例调整的CheckBox.CheckChanged事件，设置是否等比例调整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void isCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (isCheck2.Checked)
            {
                // Turning the option on has no effect on the current values. Only the next edit
                // rescales the other box.
                IsCheck = true;
            }
            else
            {
                IsCheck = false;
            }
        }
        /// <summary>
        /// 检查文件名称里面是否包含中文字符
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private bool HasNonAscii(string text)
        {
            // Returns true at the first character with a code of 128 or more, so any non-ASCII
            // letter counts, not only Chinese. An empty string returns false.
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
        /// 插入Flash事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInsertFlash_Click(object sender, EventArgs e)
        {
            string widthText = string.Empty;
            string heightText = string.Empty;
            // The box can also be typed into, so the path may point to a file that was never
            // browsed. An empty box fails the extension check and ends in the final message.
            string pathOfOpenedFile = txtSavePath.Text;  //将要插入的flash的绝对路径
            string fileName = Path.GetFileName(pathOfOpenedFile);
            if (pathOfOpenedFile == null)
            {
                MessageBox.Show("没有选择文件");
                return;
            }
            // Only the file name is checked. Non-ASCII characters in the folder part are allowed.
            if (HasNonAscii(fileName))
            {
                MessageBox.Show("插入文件名包含中文字符，不符合html规范，请更改文件名后再插入");
                return;
            }

            string fileExt = Path.GetExtension(pathOfOpenedFile);

            // The extension is lower-cased here, so ".SWF" passes, unlike in Browse.
            fileExt = fileExt.ToLower();
            string[] formatStrings = { ".swf" };

            //通过swf格式选择文件是否复制，转化为string类型数组
            List<string> format = new List<string>(formatStrings);
            if (format.Contains(fileExt))
            {
                string sourceFolder = Path.GetDirectoryName(pathOfOpenedFile);
                string flashFileName = Path.GetFileName(pathOfOpenedFile);
                string destFolderName = string.Empty;
                string destPath = string.Empty;

                string[] subDirectorys;
                // Only direct subfolders are searched, and the first one whose name contains
                // "media" in any case is used, for example "Media" or "mediafiles".
                subDirectorys = Directory.GetDirectories(Path.GetFullPath(openFileDirectory));   //抓取当前工程文件夹下所有的文件夹名

                bool hasMediaFolder = false;
                for (int i = 0; i < subDirectorys.Length; i++) //如果文件夹存在，且名称包含media
                {
                    string destCopyFolder = subDirectorys[i];
                    destFolderName = Path.GetFileName(destCopyFolder);
                    if (destFolderName.ToLower().Contains("media"))
                    {
                        hasMediaFolder = true;
                        break;
                    }

                }
                if (hasMediaFolder)
                {
                    destPath = openFileDirectory + "\\" + destFolderName;
                }
                else
                {
                    // When no such folder exists, "media" is created, so later inserts find and
                    // reuse it.
                    Directory.CreateDirectory(openFileDirectory + "\\media");
                    destFolderName = "media";
                    destPath = openFileDirectory + "\\media";
                }
                // This is a plain string comparison. When the file already sits in the chosen
                // folder, it is not copied and its original path is used.
                if (sourceFolder != destPath)
                {
                    libBase opt = new libBase();
                    destPath = destPath + "\\" + flashFileName;
                    // If the copy fails, the method returns and the dialog stays open with no
                    // further message.
                    bool isCopied = opt.copyFile(pathOfOpenedFile, destPath);  //复制文件，返回布尔值
                    if (isCopied)
                    {
                        widthText = txtFlashWidth.Text; //如果成功则设置插入flash的width，height值
                        heightText = txtFlashHeight.Text;
                        // The order is path, width text, height text. The width and height are
                        // passed as typed, without parsing.
                        string[] flashPars = { destPath, widthText, heightText };
                        Program.argsFlashPars = flashPars;     //将值赋给外部变量
                        // Setting DialogResult is what lets the caller of ShowDialog see OK.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    widthText = txtFlashWidth.Text; //设置插入flash的width，height值
                    heightText = txtFlashHeight.Text;
                    string[] flashPars = { pathOfOpenedFile, widthText, heightText };
                    Program.argsFlashPars = flashPars;     //将值赋给外部变量
                    DialogResult = DialogResult.OK;
                    Close();
                }


            }
            else
            {
                MessageBox.Show("没有选择flash格式文件");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and connects the handlers. The "插 入" button, btnInsertImage, raises
        /// btnInsertFlash_Click, and the size boxes and checkbox are connected to their change
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertFlash));
            this.openFileDialog1 = new OpenFileDialog();
            this.groupPanel1 = new GroupPanel();
            this.labelX4 = new LabelX();
            this.labelX3 = new LabelX();
            this.labelX2 = new LabelX();
            this.labelX1 = new LabelX();
            this.txtFlashHeight = new TextBoxX();
            this.txtFlashWidth = new TextBoxX();
            this.txtSavePath = new TextBoxX();
            this.isCheck2 = new CheckBoxX();
            this.btnInsertImage = new ButtonX();
            this.butBrowse = new ButtonX();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.txtFlashHeight);
            this.groupPanel1.Controls.Add(this.txtFlashWidth);
            this.groupPanel1.Controls.Add(this.txtSavePath);
            this.groupPanel1.Controls.Add(this.isCheck2);
            this.groupPanel1.Controls.Add(this.btnInsertImage);
            this.groupPanel1.Controls.Add(this.butBrowse);
            this.groupPanel1.Dock = DockStyle.Fill;
            this.groupPanel1.ImeMode = ImeMode.OnHalf;
            this.groupPanel1.Location = new Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new Size(446, 269);
            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel1.TabIndex = 3;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Location = new Point(247, 128);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(29, 23);
            this.labelX4.TabIndex = 53;
            this.labelX4.Text = "像素";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new Point(250, 82);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(29, 23);
            this.labelX3.TabIndex = 53;
            this.labelX3.Text = "像素";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new Point(48, 128);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(65, 23);
            this.labelX2.TabIndex = 53;
            this.labelX2.Text = "动画高度:";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(48, 82);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(65, 23);
            this.labelX1.TabIndex = 53;
            this.labelX1.Text = "动画宽度:";
            // 
            // txtFlashHeight
            // 
            this.txtFlashHeight.Border.Class = "TextBoxBorder";
            this.txtFlashHeight.Border.CornerType = eCornerType.Square;
            this.txtFlashHeight.ImeMode = ImeMode.OnHalf;
            this.txtFlashHeight.Location = new Point(116, 128);
            this.txtFlashHeight.Name = "txtFlashHeight";
            this.txtFlashHeight.Size = new Size(128, 21);
            this.txtFlashHeight.TabIndex = 52;
            this.txtFlashHeight.TextChanged += new EventHandler(this.txtFlashHeight_TextChanged);
            // 
            // txtFlashWidth
            // 
            this.txtFlashWidth.Border.Class = "TextBoxBorder";
            this.txtFlashWidth.Border.CornerType = eCornerType.Square;
            this.txtFlashWidth.ImeMode = ImeMode.OnHalf;
            this.txtFlashWidth.Location = new Point(116, 82);
            this.txtFlashWidth.Name = "txtFlashWidth";
            this.txtFlashWidth.Size = new Size(128, 21);
            this.txtFlashWidth.TabIndex = 51;
            this.txtFlashWidth.TextChanged += new EventHandler(this.txtFlashWidth_TextChanged);
            // 
            // txtSavePath
            // 
            this.txtSavePath.Border.Class = "TextBoxBorder";
            this.txtSavePath.Border.CornerType = eCornerType.Square;
            this.txtSavePath.ImeMode = ImeMode.OnHalf;
            this.txtSavePath.Location = new Point(48, 34);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Size = new Size(228, 21);
            this.txtSavePath.TabIndex = 50;
            // 
            // isCheck2
            // 
            this.isCheck2.BackColor = Color.Transparent;
            this.isCheck2.BackgroundStyle.Class = "";
            this.isCheck2.BackgroundStyle.CornerType = eCornerType.Square;
            this.isCheck2.Location = new Point(297, 128);
            this.isCheck2.Name = "isCheck2";
            this.isCheck2.Size = new Size(75, 23);
            this.isCheck2.TabIndex = 49;
            this.isCheck2.Text = "等比例调整";
            this.isCheck2.CheckedChanged += new EventHandler(this.isCheck_CheckedChanged);
            // 
            // btnInsertImage
            // 
            this.btnInsertImage.AccessibleRole = AccessibleRole.PushButton;
            this.btnInsertImage.Font = new Font("SimSun", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnInsertImage.Location = new Point(172, 177);
            this.btnInsertImage.Name = "btnInsertImage";
            this.btnInsertImage.Size = new Size(72, 58);
            this.btnInsertImage.TabIndex = 48;
            this.btnInsertImage.Text = "插 入";
            this.btnInsertImage.Click += new EventHandler(this.btnInsertFlash_Click);
            // 
            // butBrowse
            // 
            this.butBrowse.AccessibleRole = AccessibleRole.PushButton;
            this.butBrowse.ColorTable = eButtonColor.OrangeWithBackground;
            this.butBrowse.Cursor = Cursors.Hand;
            this.butBrowse.Location = new Point(297, 34);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new Size(75, 23);
            this.butBrowse.TabIndex = 47;
            this.butBrowse.Text = "浏 览";
            this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
            // 
            // InsertFlash
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(446, 269);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertFlash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "插入动画";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
