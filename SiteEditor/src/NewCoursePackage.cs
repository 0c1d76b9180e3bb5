/*
 * Creates a new SCORM course package from a dialog that takes a course name and a save folder.
 * butConfirm_Click checks the input and picks a template folder under the application's startup
 * path from SCORMType. It sets Constant.iCurSCORMVer to match that template, creates the course
 * folder, copies the template into it and sets the Constant current-course fields. It then calls
 * modifyCourseName, which uses parseImsmanifestXMLNamespace to look up and rewrite the copied
 * imsmanifest.xml. The result reaches the caller through m_Result when the form closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BLL;
using CommonLib;
using DevComponents.DotNetBar.Controls;
namespace SiteEditor
{
	public class NewCoursePackage : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Read by the caller once the form has closed; the form's own DialogResult property is not
		/// set anywhere in this class.
		/// </summary>
		public DialogResult m_Result = DialogResult.Cancel;
		private GroupPanel groupPanel1;
		private TextBoxX txtCoursePackageName;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.LabelX labelX2;
		private RadioButton RdoType02;
		private RadioButton RdoType01;
		private DevComponents.DotNetBar.LabelX labelX3;
		private TextBoxX txtSavePath;
		private DevComponents.DotNetBar.ButtonX butBrowse;
		private DevComponents.DotNetBar.ButtonX butConfirm;
		private System.ComponentModel.IContainer components = null;
		private OpenFileDialog openFileDialog1;
		/// <summary>
		/// Backing value for SCORMType: 0 selects the SCORM 1.2 template and 1 the 2004 one. Any
		/// other value leaves the source path empty, which ends in the "source path missing"
		/// message after the course folder has been created.
		/// </summary>
		private int _SCORMType;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCoursePackage));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.butConfirm = new DevComponents.DotNetBar.ButtonX();
            this.butBrowse = new DevComponents.DotNetBar.ButtonX();
            this.RdoType02 = new System.Windows.Forms.RadioButton();
            this.RdoType01 = new System.Windows.Forms.RadioButton();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.txtSavePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtCoursePackageName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.butConfirm);
            this.groupPanel1.Controls.Add(this.butBrowse);
            this.groupPanel1.Controls.Add(this.RdoType02);
            this.groupPanel1.Controls.Add(this.RdoType01);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.txtSavePath);
            this.groupPanel1.Controls.Add(this.txtCoursePackageName);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(563, 247);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 0;
            // 
            // butConfirm
            // 
            this.butConfirm.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butConfirm.Location = new System.Drawing.Point(247, 158);
            this.butConfirm.Name = "butConfirm";
            this.butConfirm.Size = new System.Drawing.Size(75, 57);
            this.butConfirm.TabIndex = 83;
            this.butConfirm.Text = "确定";
            this.butConfirm.Click += new System.EventHandler(this.butConfirm_Click);
            // 
            // butBrowse
            // 
            this.butBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.butBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butBrowse.Location = new System.Drawing.Point(464, 111);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(66, 23);
            this.butBrowse.TabIndex = 82;
            this.butBrowse.Text = "浏览";
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // RdoType02
            // 
            this.RdoType02.AutoSize = true;
            this.RdoType02.BackColor = System.Drawing.Color.Transparent;
            this.RdoType02.Checked = true;
            this.RdoType02.Location = new System.Drawing.Point(332, 66);
            this.RdoType02.Name = "RdoType02";
            this.RdoType02.Size = new System.Drawing.Size(113, 16);
            this.RdoType02.TabIndex = 6;
            this.RdoType02.TabStop = true;
            this.RdoType02.Text = "SCORM2004网络版";
            this.RdoType02.UseVisualStyleBackColor = false;
            this.RdoType02.Visible = false;
            this.RdoType02.CheckedChanged += new System.EventHandler(this.RdoType02_CheckedChanged);
            // 
            // RdoType01
            // 
            this.RdoType01.AutoSize = true;
            this.RdoType01.BackColor = System.Drawing.Color.Transparent;
            this.RdoType01.Location = new System.Drawing.Point(210, 68);
            this.RdoType01.Name = "RdoType01";
            this.RdoType01.Size = new System.Drawing.Size(107, 16);
            this.RdoType01.TabIndex = 5;
            this.RdoType01.TabStop = true;
            this.RdoType01.Text = "SCORM1.2网络版";
            this.RdoType01.UseVisualStyleBackColor = false;
            this.RdoType01.Visible = false;
            this.RdoType01.CheckedChanged += new System.EventHandler(this.RdoType01_CheckedChanged);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(47, 111);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(128, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "请选择课件保存路径：";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(47, 66);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(137, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "请选择SCORM课件版本：";
            this.labelX2.Visible = false;
            // 
            // txtSavePath
            // 
            // 
            // 
            // 
            this.txtSavePath.Border.Class = "TextBoxBorder";
            this.txtSavePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSavePath.Location = new System.Drawing.Point(193, 111);
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.ReadOnly = true;
            this.txtSavePath.Size = new System.Drawing.Size(248, 21);
            this.txtSavePath.TabIndex = 3;
            // 
            // txtCoursePackageName
            // 
            // 
            // 
            // 
            this.txtCoursePackageName.Border.Class = "TextBoxBorder";
            this.txtCoursePackageName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCoursePackageName.Location = new System.Drawing.Point(193, 24);
            this.txtCoursePackageName.Name = "txtCoursePackageName";
            this.txtCoursePackageName.Size = new System.Drawing.Size(248, 21);
            this.txtCoursePackageName.TabIndex = 3;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(47, 24);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(140, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "请输入新建的课件名称：";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // NewCoursePackage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 247);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewCoursePackage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建课程";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		public NewCoursePackage()
		{
			InitializeComponent();
			// The 2004 radio button starts checked, so the default type is 1; both radio buttons
			// are hidden, so this default normally decides the template.
			this.SCORMType=1;
			
		}
		/// <summary>
		/// Public so that a caller can choose the template before showing the form, because the
		/// radio buttons that would otherwise set it are hidden.
		/// </summary>
		public int SCORMType
		{
			get{return _SCORMType;}
			set{_SCORMType = value;}
		}
		#region 事件函数
		/// <summary>
		/// 用来选择课件生成的路径
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butBrowse_Click(object sender, EventArgs e)
		{
			FolderDialog folderDialog1 = new FolderDialog();

			// On cancel the save path keeps its previous text, which may still be empty.
			if(folderDialog1.DisplayDialog()==DialogResult.OK)
			{
				// txtSavePath is read-only, so this browse dialog is the only way to fill it.
				txtSavePath.Text=folderDialog1.Path.ToString();
			}
		}

		private void RdoType01_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged also fires when a button is unchecked, so the Checked test makes only
			// the newly selected button write SCORMType.
			if(RdoType01.Checked)
			{
				this.SCORMType = 0;
			}
		}
		private void RdoType02_CheckedChanged(object sender, EventArgs e)
		{
			
			// RdoType02 is checked in InitializeComponent before this handler is attached, so that
			// setting raises no event here and the constructor supplies the default instead.
			if(RdoType02.Checked)
			{
				this.SCORMType = 1;
			}
		}
		#endregion

		#region 自定义函数
		/// <summary>
		/// 修改xml文件中的课件名称和所有相关标识符identifier
		/// </summary>
		/// <param name="sXMLPath">课件清单路径和名称</param>
		/// <param name="sCourseName">课件名称</param>
		/// <returns>修改课件名称成功则返回true</returns>
		private bool modifyCourseName(string sXMLPath,string sCourseName)
		{
			bool bResult = false;
			libBase lb = new libBase();
			string sOrgIdentifier=lb.generateSCORMIdentifierID(3);//生成有效的SCORM课程清单相关标识符identifie
			// Loads the manifest that was just copied into the course folder; the template itself
			// is never opened here.
			XmlDocument xdmanifest = lb.parseXML(sXMLPath);
			XmlNamespaceManager xmlnsManager = this.parseImsmanifestXMLNamespace(xdmanifest);

			XmlNode xnTitle = xdmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title",xmlnsManager);
			// When the template manifest has no organization title, nothing is changed or saved
			// and false is returned, so the caller leaves the dialog open.
			if(xnTitle!=null)
			{
				//修改课件名称
				xnTitle.InnerText=sCourseName;
				// The root identifier gets its own generated value, separate from sOrgIdentifier, so the
				// manifest and its default organization never share an identifier.
				xdmanifest.DocumentElement.Attributes["identifier"].Value=lb.generateSCORMIdentifierID(2);
				// The organizations default attribute and the organization identifier must both
				// hold sOrgIdentifier; the default must name an existing organization, so these two lines
				// change together.
				xdmanifest.DocumentElement.SelectSingleNode("./ns:organizations",xmlnsManager).Attributes["default"].Value=sOrgIdentifier;
				xdmanifest.DocumentElement.SelectSingleNode("./ns:organizations/ns:organization",xmlnsManager).Attributes["identifier"].Value=sOrgIdentifier;
				// Writes the edits back to the same path that was read, replacing the copied
				// manifest in the new course folder.
				xdmanifest.Save(sXMLPath);
				bResult = true;
			}
			return bResult;
		}
		/// <summary>
		/// 解析imsmanifest.xml文件中的命名空间和架构规范的定义
		/// </summary>
		/// <param name="xd">imsmanifest.xml转化的XmlDocument文档</param>
		/// <returns>解析后imsmanifest.xml的命名空间列表</returns>
		private XmlNamespaceManager parseImsmanifestXMLNamespace(XmlDocument xd)
		{
			// Both branches map "ns" to element 0 of the version's namespace array. The XPath
			// queries in modifyCourseName only match if that URI equals the manifest's default
			// namespace.
			XmlNamespaceManager xmlnsManager = new XmlNamespaceManager(xd.NameTable);
			// If the root element has no identifier attribute, the indexer returns null and this
			// line throws before any mapping is added.
			string manifestid = xd.DocumentElement.Attributes["identifier"].Value;
			// The prefix "ns" is what modifyCourseName queries with, so Constant.iCurSCORMVer must
			// be set before this runs; butConfirm_Click sets it from SCORMType first.
			if(Constant.iCurSCORMVer==(int)Constant.enumSCORMVer.scorm12)
			{
				xmlnsManager.AddNamespace("ns", Constant.Xmlns12[0]);
				xmlnsManager.AddNamespace(String.Empty, Constant.Xmlns12[0]); 
				xmlnsManager.AddNamespace("xmlns:imsmd", Constant.Xmlns12[1]); 
				xmlnsManager.AddNamespace("xmlns:xsi", Constant.Xmlns12[2]); 
				xmlnsManager.AddNamespace("xmlns:adlcp", Constant.Xmlns12[3]);
				xmlnsManager.AddNamespace("identifier", manifestid);
				xmlnsManager.AddNamespace("xsi:schemaLocation",Constant.Xmlns12[5]);
			}
			else
			{
				// Every version other than scorm12 falls here and uses the 2004 array, which also
				// maps the imsss, adlseq and adlnav entries.
				xmlnsManager.AddNamespace("ns", Constant.Xmlns2004[0]);
				xmlnsManager.AddNamespace(String.Empty, Constant.Xmlns2004[0]); 
				xmlnsManager.AddNamespace("xmlns:imsmd", Constant.Xmlns2004[1]); 
				xmlnsManager.AddNamespace("xmlns:xsi", Constant.Xmlns2004[2]); 
				xmlnsManager.AddNamespace("xmlns:adlcp", Constant.Xmlns2004[3]);
				xmlnsManager.AddNamespace("xmlns:imsss", Constant.Xmlns2004[4]); 
				xmlnsManager.AddNamespace("xmlns:adlseq", Constant.Xmlns2004[5]); 
				xmlnsManager.AddNamespace("xmlns:adlnav", Constant.Xmlns2004[6]);
				xmlnsManager.AddNamespace("identifier", manifestid);
				xmlnsManager.AddNamespace("xsi:schemaLocation",Constant.Xmlns2004[8]);
			}
			return xmlnsManager;
		}
		#endregion
		/// <summary>
		/// 用来实现新建课件包的操作过程
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void butConfirm_Click(object sender, EventArgs e)
		{
			CheckForIllegalCrossThreadCalls=false;
			libBase libbase = new libBase();
			String CourseNameEnter = txtCoursePackageName.Text;
			// Only the empty string is refused, so a name made of spaces passes. The three
			// branches below choose the message according to which field is empty.
			if(CourseNameEnter == "" || txtSavePath.Text == "")
			{
				if(CourseNameEnter == "" && txtSavePath.Text != "")
				{
					MessageBox.Show("请输入课件名称！");
				}
				else if(txtSavePath.Text == "" && CourseNameEnter != "")
				{
					MessageBox.Show("请选择保存路径！");
				}
				else
				{
					MessageBox.Show("请输入课件名称并选择保存路径！");
				}
			}
			else
			{
				//以下判断路径中是否存在同名文件夹
				string sSrcPath = string.Empty;
				// Only the save path is trimmed; the name is used as typed, both for the folder
				// and for the manifest title.
				string temp = txtSavePath.Text.Trim();
				// Example: path D:\out and name Demo give D:\out\Demo, with the manifest at
				// D:\out\Demo\imsmanifest.xml.
				string sCoursePath = temp+"\\"+CourseNameEnter;
				string sManifestPath= sCoursePath+"\\imsmanifest.xml";//新建课件imsmanifest.xml文件绝对路径

				//设置课件模板的源路径
				if(this.SCORMType==0)
				{
					sSrcPath=Application.StartupPath + "\\templates\\scorm\\1.2ims\\";
					// Constant.iCurSCORMVer is read later by parseImsmanifestXMLNamespace, so it
					// must match the template copied here.
					Constant.iCurSCORMVer = (int)Constant.enumSCORMVer.scorm12;
				}
				else if(this.SCORMType==1)
				{
					sSrcPath=Application.StartupPath + "\\templates\\scorm\\2004ims\\";
					Constant.iCurSCORMVer=(int)Constant.enumSCORMVer.scorm2004;
				}
				bool bexist =false;	//判断课件包保存的路径下是否有同名文件夹
				// An existing folder is refused rather than reused, so a new course never
				// overwrites files of another.
				if(!Directory.Exists(sCoursePath))
				{
					try
					{
						// Any exception, for example from characters not allowed in a folder name,
						// is caught and turned into bexist = true, so the copy and rename steps
						// are skipped.
						Directory.CreateDirectory(sCoursePath);
					}
					catch(Exception)
					{
						MessageBox.Show("课件名称无效或无法创建文件夹，请重新输入！");
						bexist=true;
					}
				}
				else
				{
					MessageBox.Show("保存路径下存在同名文件夹，请另选保存路径！");
					bexist=true;
				}
				if(!bexist)
				{
					// When the template folder is absent, the course folder created above stays
					// behind, empty.
					if(Directory.Exists(sSrcPath)&&Directory.Exists(sCoursePath))
					{
						// The course folder already exists at this point, so a false return leaves
						// it in place with whatever the copy produced.
						bool bcopydir = libbase.copyDirectory(sSrcPath,sCoursePath,false);
						if(bcopydir)
						{
							// The current course globals are set before the manifest edit, so they
							// already point at the new folder even if modifyCourseName returns
							// false.
							Constant.sCurCourseImsmanifestPath = sManifestPath;
							Constant.sCurCoursePath = sCoursePath;
							Constant.sCurCourseName = CourseNameEnter;

							if(modifyCourseName(sManifestPath, CourseNameEnter))
							{
								// m_Result stays Cancel on every failure path; only a full copy
								// and rename reports OK to the caller.
								m_Result=DialogResult.OK;
								// Close runs only on full success; on every other path the form
								// stays open for correction. A folder created on a failed attempt
								// stays on disk, so retrying with the same name and path gets the
								// same-name folder message.
								Close();
							}
						}
						else
						{
							MessageBox.Show("文件拷贝失败，请关闭需要拷贝的文件！");
						}
					}
					else
					{
						MessageBox.Show("源路径或目标目录不存在，请更正。");
					}
				}
			}
		}
	}
}
