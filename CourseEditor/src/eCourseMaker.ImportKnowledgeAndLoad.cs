/*
 * Runs the course editor's ribbon commands for importing a knowledge file, exiting, loading the
 * form, previewing and showing the About box. The import handler reads the current manifest into
 * the shared docimsmanifest field and decides from the selected tree node's image and
 * comma-separated Tag whether to refuse, convert the node, create a resource or rewrite an
 * existing one. Only after that does it show the ImportKnowledge dialog and save the manifest. The
 * load handler chooses between loading the manifest, showing placeholder chapters, or clearing the
 * tree, based on the site config and manifest paths in shared state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BLL;
using CommonLib;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace CourseEditor {
	public partial class eCourseMaker : Office2007RibbonForm {
		/// <summary>
		/// The manifest is reparsed on every run, so edits made here always start from the saved
		/// file rather than an earlier in-memory copy.
		/// </summary>
		private void AppCommandImportKnowledge_Executed(object sender, EventArgs e) {
			libBase lb = new libBase();
			string[] arrNameSpace = getArrNameSpace();
			string strimsmanifestPath = BLL.Constant.sCurCourseImsmanifestPath;
			docimsmanifest = lb.parseXML(strimsmanifestPath);
			XmlNamespaceManager theNamespace = this.parseImsmanifestXMLNamespace(docimsmanifest);
			Boolean isUpdateImport = false;
			Node theSeletedTreeNode = tvCourseNav.SelectedNode;
			if (theSeletedTreeNode != null) {
				Boolean isNodeTag = false;
				DialogResult dialogResult = DialogResult.OK;
				// The Tag must hold at least three comma-separated fields, item id, resource id
				// and folder path. For example, "item_3,res_7,ch1" gives theID "item_3" and
				// resourceID "res_7".
				string aa = theSeletedTreeNode.Tag.ToString();
				string[] arr = aa.Split(",".ToCharArray());
				string theID = arr[0];
				string resourceID = arr[1];
				string classifyFolderPath = arr[2];
				Image image = Properties.Resources.sitemap;
				Image rootImage = Properties.Resources.vt_folder;
				// The root is recognised by both its text and its folder image, so a child that
				// happens to share the course name is not refused.
				if (theSeletedTreeNode.Text == BLL.Constant.sCurCourseName && this.Same(theSeletedTreeNode.Image, rootImage)) {
					MessageBox.Show("不能为根节点关联导入的知识点！");
					dialogResult = DialogResult.Cancel;
				}
				else {
					// A sitemap image marks a plain navigation node. It can become a knowledge
					// node only when it has no children.
					if (this.Same(theSeletedTreeNode.Image, image)) {
						if (!theSeletedTreeNode.HasChildNodes) {
							dialogResult = MessageBox.Show("所选节点为非知识点节点！是否确定关联导入的知识点", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
							if (dialogResult == DialogResult.OK) {
								isNodeTag = true;
								theSeletedTreeNode.Image = Properties.Resources.course_learn;
								aa = theSeletedTreeNode.Tag.ToString();
								arr = aa.Split(",".ToCharArray());
								// The converted node gets a freshly generated resource id, because
								// its old Tag id does not point to any resource yet.
								resourceID = lb.generateSCORMIdentifierID(1);
								aa = arr[0] + "," + resourceID + "," + arr[2];
								theSeletedTreeNode.Tag = aa;
							}
						}
						else {
							MessageBox.Show("所选节点为非知识点节点,且有子节点，不能为该节点关联导入的知识点");

							dialogResult = DialogResult.Cancel;
						}
					}
					else {
						// For a knowledge node, an existing resource with this id means the import
						// rewrites that resource in place instead of adding a new one.
						XmlNode naviXMLElement = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + resourceID + "\"]", theNamespace);
						if (naviXMLElement != null) {
							isUpdateImport = true;
							if (naviXMLElement.HasChildNodes) {
								dialogResult = MessageBox.Show("所选节点已经关联知识点文件！是否确定更新关联为导入的知识点", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
							}
						}
					}
					// The dialog is skipped when the user declined any of the confirmations above,
					// or when the node is the root.
					if (dialogResult == DialogResult.OK) {
						ImportKnowledge importKnowledge = new ImportKnowledge();

						importKnowledge.ShowDialog(this);
						if (importKnowledge.m_Result == DialogResult.OK) {
							string knowledgeFolderName = importKnowledge.m_KnowledgeFolderName;
							string scormType = importKnowledge.m_ScormType;
							string knowledgePath = importKnowledge.m_ImportKnowledgePath;
							string fileName = Path.GetFileName(knowledgePath);
							// If the folder is "k1" and the file is "index.html", this gives
							// "SCOs\k1\index.html", which becomes the href "SCOs/k1/index.html".
							string knowledgeRelativePath = "SCOs" + "\\" + knowledgeFolderName + "\\" + fileName;
							XmlNode naviResourcesNode = getResourcesNode(theNamespace);
							if (isUpdateImport) {
								XmlNode naviResourceFileNode = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + resourceID + "\"]", theNamespace);
								if (naviResourceFileNode != null) {
									if (!string.IsNullOrEmpty(scormType)) {
										// This step expects the resource to already carry the
										// adlcp type and href attributes, since it sets their
										// values rather than creating them.
										naviResourceFileNode.Attributes["adlcp:" + this.getAdlcpScormType()].Value = scormType;
									}
									if (!string.IsNullOrEmpty(knowledgeRelativePath)) {
										naviResourceFileNode.Attributes["href"].Value = knowledgeRelativePath.Replace("\\", "/");
									}
									// Always removing the first child until none are left clears
									// the live ChildNodes list without skipping entries as it
									// shifts.
									while (naviResourceFileNode.ChildNodes.Count > 0) {
										naviResourceFileNode.RemoveChild(naviResourceFileNode.ChildNodes[0]);
									}
									naviResourceFileNode = this.updateResourceFileNode(knowledgeRelativePath, naviResourceFileNode, docimsmanifest);
								}
							}
							else {
								// Only a node converted just now lacks an identifierref on its
								// organization item. A knowledge node without a resource gets a
								// new resource under its existing id, with no item change.
								if (isNodeTag) {
									#region  建立标签与资源的引用
									XmlNode naviOrgItem = this.getOrganizationItemNode(theID, theNamespace);
									// 建立标签与资源的引用
									XmlAttribute theAttribute = null;
									theAttribute = docimsmanifest.CreateAttribute("identifierref");
									theAttribute.Value = resourceID;
									naviOrgItem.Attributes.Append(theAttribute); 
									#endregion
								}

								#region 创建资源
								XmlElement element = docimsmanifest.CreateElement("resource", arrNameSpace[0]);
								
								element.SetAttribute("identifier", resourceID);
								element.SetAttribute("type", BLL.Constant.sScoType);
								element.SetAttribute("href", knowledgeRelativePath.Replace("\\", "/"));
								string theResourceAtt = "adlcp:" + this.getAdlcpScormType();
								element.SetAttribute(theResourceAtt, scormType);
								element = createResourceFileNode(knowledgeRelativePath, element, docimsmanifest);
								naviResourcesNode.AppendChild(element); 
								#endregion
							}
							// Saving happens before the xmlns cleanup and before the file path box
							// and node state are refreshed.
							saveDocimsmanifestNode();
							this.clearXmlnsAttribuit(naviResourcesNode, theNamespace);
							txtFilePath.Text = knowledgeRelativePath;
							this.SetCourseLearnFile(theSeletedTreeNode);
						}
						else if (isNodeTag) {
							// Cancelled: the node is a navigation node again.
							theSeletedTreeNode.Image = image;
							// arr still holds the split of the node's original Tag, so joining it
							// puts back the old resource id that was replaced when the node was
							// converted.
							theSeletedTreeNode.Tag = string.Join(",", arr);
						}
					}
				}
				// Reselecting the node keeps the tree focused on it even after its image or Tag
				// changed.
				tvCourseNav.SelectedNode = theSeletedTreeNode;
			}
			else {
				MessageBox.Show("请先选中欲关联导入知识点的节点！");
			}
		}

		private void btnExit_Click(object sender, EventArgs e) {
			// Without a passed resultCheckDog check the form never closes and only an error is
			// shown.
			if(resultCheckDog) {
				DialogResult result = DialogResult.OK;
				if(tabStripFile.Tabs.Count > 0) {
					result = MessageBox.Show("关闭前请确认保存当前所有编辑的文档，是否退出？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if(result == DialogResult.OK) {
						// Program.allClose is set only on the confirmed path. An exit with no open
						// tabs disposes without setting it.
						Program.allClose = true;
						Dispose();
					}
				}
				else {
					Dispose();
				}
			}
			else {
				MessageBox.Show("加密验证失败！请查看帮助文档", "错误");
			}
		}

		private void eCourseMaker_Load(object sender, EventArgs e) {
			ribbonTabCourseEdit.Select();
			CurrentEditTab = 1;
			lableNavName.Text = "课程课件导航";
			NewHtmlButton.Enabled = true;
			btnOpenHtml.Enabled = true;
			btnOpenSite.Enabled = false;
			TsbtnNewProject.Enabled = false;
			controlContainerItem5.Visible = false;
			ribbonBar7.Refresh();
			// An empty site config path means no site is open, so the manifest path alone decides
			// between loading and showing placeholder chapters.
			if(Program.currentSiteConfigPath == "") {
				if(BLL.Constant.sCurCourseImsmanifestPath != "") {
					this.loadImsmanifestXML();
					tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];
					this.BtnAddSubNode2.Enabled = this.BtnDelNode2.Enabled = this.BtnMoveTop2.Enabled = this.BtnMovebottom2.Enabled
							= this.BtnSaveSiteNav2.Enabled = this.btnAddKnowledge.Enabled = this.btnImportKnowledge.Enabled = true;
				}
				else {
					node1.Text = "课程课件名称";
					node1.Image = Properties.Resources.vt_folder;
					node2.Text = "第一章";
					node2.Image = Properties.Resources.course_learn;
					node3.Text = "第二章";
					node3.Image = Properties.Resources.course_learn;
					node4.Text = "第三章";
					node4.Image = Properties.Resources.course_learn;
				}
			}
			else {
				string strimsmanifestPath = BLL.Constant.sCurCourseImsmanifestPath;
				// When a site is open, the manifest file must exist on disk. Otherwise the tree is
				// emptied and every navigation editing button is disabled.
				if(File.Exists(strimsmanifestPath)) {
					this.loadImsmanifestXML();
					tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];
					this.BtnAddSubNode2.Enabled = this.BtnDelNode2.Enabled = this.BtnMoveTop2.Enabled = this.BtnMovebottom2.Enabled
							= this.BtnSaveSiteNav2.Enabled = this.btnAddKnowledge.Enabled = this.btnImportKnowledge.Enabled = true;
				}
				else {
					this.tvCourseNav.Nodes.Clear();
					this.BtnAddSubNode2.Enabled = this.BtnDelNode2.Enabled = this.BtnMoveTop2.Enabled = this.BtnMovebottom2.Enabled
							= this.BtnSaveSiteNav2.Enabled = this.btnAddKnowledge.Enabled = this.btnImportKnowledge.Enabled = false;
				}
			}
		}

		private void AppCommand_CourseBrowser_Executed(object sender, EventArgs e) {
			previewCourseware();
		}

		/// <summary>
		/// 预览课程课件
		/// </summary>
		private void previewCourseware() {
			// An empty course path means no course is open, so nothing happens.
			if(BLL.Constant.sCurCoursePath != "") {
				libBase lb = new libBase();
				string curCoursePath = BLL.Constant.sCurCoursePath;
				string previewPath = Application.StartupPath + "\\previewCourseware\\content\\courseware\\";
				string startFilePath = Application.StartupPath + "\\previewCourseware\\Start.exe";
				// The preview folder is deleted and recreated so files from an earlier preview do
				// not mix with the current course.
				lb.deleteDirectory(previewPath);
				Directory.CreateDirectory(previewPath);
				// If the course folder is missing, the preview folder stays empty and Start.exe is
				// not launched.
				if(Directory.Exists(curCoursePath)) {
					lb.copyDirectory(curCoursePath, previewPath, false);
					lb.excuteCMD(startFilePath, string.Empty);
				}
			}
		}

		private void App_CommandAbout_Executed(object sender, EventArgs e) {
			About about = new About();
			// Show rather than ShowDialog, so the About window does not block the editor.
			about.Show();
		}
	}
}
