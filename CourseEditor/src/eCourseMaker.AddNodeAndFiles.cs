/*
 * Adds nodes to the course tree and the navigation tree and keeps the files on disk in step with
 * them. CourseAddNode appends a child under CourseSelect_node, writes a matching item element into
 * the organization of the imsmanifest XML, and saves that file. When a course-learn node becomes a
 * container, it also removes that node's identifierref and resource. CreateFileByNodeAdd creates
 * the folder or page for a new navigation node, rewrites the comma-separated Tags of that node and
 * its ancestors, then calls UpdateHtmlFile. UpdateHtmlFile regenerates menu markup between fixed
 * markers in index.html, header.shtml and frame pages, or hands off to UpdateIndex and
 * UpdateFrameFile for deeper levels. Tags are read by field position, so every method here depends
 * on the same field order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Mail;
using System.Xml;
using CourseEditor.Properties;
using CommonLib;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace CourseEditor
{
    public partial class eCourseMaker : Office2007RibbonForm
    {
        /// <summary>
        ///  添加课程节点
        /// </summary>
        /// <param name="AddNodeType">添加节点的类型NavNode：导航节点；CourseNode：课程节点；</param>
        private void CourseAddNode(string AddNodeType)
        {
            string NodeValue;
            string identifier, isvisible;
            // Stays empty for a NavNode, so that node's Tag has an empty middle field, e.g.
            // "ID,,true", and no identifierref attribute is written.
            string identifierrefStr = string.Empty;
            //用以生成加节点的唯一标志
            libBase libbase = new libBase();
            // Set only when a course-learn node is turned into a container. It later triggers
            // removal of that node's identifierref and resource from the manifest.
            bool flag = false; //标记是否已经用过选中节点
            DevComponents.AdvTree.Node nd = CourseSelect_node;
            DialogResult dr = DialogResult.OK;
            Image CourseIcon = Resources.course_learn;
            // Nodes whose image matches the course icon are course-learn items. Adding a child
            // turns the node into a container, so the user must confirm first.
            if (this.Same(nd.Image, CourseIcon))
            {
                dr = MessageBox.Show("选中节点类型是知识点节点，添加子节点将不再是知识点节点！是否确定添加", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    nd.Image = Resources.sitemap;
                    // Tags here are "identifier,identifierref,isvisible". Keeping fields 0 and 2
                    // and blanking field 1 turns "A,R,true" into "A,,true". The Tag needs at least
                    // three fields, or indexing throws.
                    string[] splitNDtag = nd.Tag.ToString().Split(new char[] { ',' });
                    nd.Tag = splitNDtag[0] + ",," + splitNDtag[2];
                    flag = true;
                }
            }
            // dr is OK unless the user cancelled the conversion prompt. Cancel leaves both the
            // tree and the manifest untouched.
            if (dr == DialogResult.OK)
            {
                // Every added node gets a new identifier. Only course nodes also get a second
                // generated value that becomes the identifierref of their item.
                identifier = libbase.generateSCORMIdentifierID(0);
                if (AddNodeType == "CourseNode")
                {
                    identifierrefStr = libbase.generateSCORMIdentifierID(1);
                }
                isvisible = "true";
                // Uses the same three-field layout that the manifest lookups below split on ','.
                NodeValue = identifier + "," + identifierrefStr + "," + isvisible;
                DevComponents.AdvTree.NodeCollection nodes = nd.Nodes;
                DevComponents.AdvTree.Node myNode = new DevComponents.AdvTree.Node();
                myNode.Text = "New Node";
                myNode.Tag = NodeValue;
                myNode.EndEdit(true);
                myNode.Expanded = true;
                if (AddNodeType == "NavNode")
                {
                    myNode.Image = Resources.sitemap;
                }
                else if (AddNodeType == "CourseNode")
                {
                    myNode.Image = Resources.course_learn;
                }
                // The new node is appended as the last child of the selected node.
                nodes.Add(myNode);
                txtNodeName.Text = "New Node";
                txtFilePath.ReadOnly = true;

                //添加节点到imsnamespace中
                string[] arrNameSpace = getArrNameSpace();
                string sImsmanFilePath = BLL.Constant.sCurCourseImsmanifestPath;
                // The manifest is re-parsed from disk before each edit, so docimsmanifest reflects
                // the saved file and not earlier in-memory state.
                this.docimsmanifest = libbase.parseXML(sImsmanFilePath);
                XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(this.docimsmanifest);
                // Default parent is the organization element itself, so a child of the root tree
                // node becomes a top-level item.
                XmlNode item = getOrganizationNode(nsMgr);

                //返回选中的节点                
                DevComponents.AdvTree.Node selectedND = this.CourseSelect_node;
                // flag is true only after a confirmed conversion, so this is the only path that
                // strips the former course node's resource.
                if (selectedND != null && flag == true)
                {
                    string nodeValueStr = selectedND.Tag.ToString();
                    string[] childND = nodeValueStr.Split(new char[] { ',' });
                    // Field 0 of the Tag is the item identifier used to find the matching item
                    // element anywhere under the organization.
                    if (selectedND.Level > 0)  //非根节点即课程节点
                    {
                        item = getOrganizationItemNode(childND[0], nsMgr);
                        //修改之前选中的节点的资源
                        try
                        {
                            // If the item has no identifierref attribute, .Value throws and the
                            // catch below swallows it. Any step that ran before the throw stays
                            // applied, and the add continues.
                            string identifierrefValue = item.Attributes["identifierref"].Value;
                            item.Attributes.RemoveNamedItem("identifierref");
                            XmlNode xmlnode = getResourcesOfNode(identifierrefValue, nsMgr);
                            XmlNode rs = getResourcesNode(nsMgr);
                            rs.RemoveChild(xmlnode);
                        }
                        catch (Exception ex) 
                        {
                        }
                    }
                }
                else
                {
                    // Without a conversion, the parent item is found the same way, but its
                    // identifierref and resource stay in place.
                    string nodeValueStr = selectedND.Tag.ToString();
                    string[] childND = nodeValueStr.Split(new char[] { ',' });
                    if (selectedND.Level > 0)  //非根节点即课程节点
                    {
                        item = getOrganizationItemNode(childND[0], nsMgr);
                    }
                }

                //增加新节点                
                XmlElement itemNew = docimsmanifest.CreateElement("item", arrNameSpace[0]);  // 创建节点
                itemNew.SetAttribute("identifier", identifier);//创建节点属性
                // Only course nodes point at a resource. Navigation items are plain containers
                // with an identifier and isvisible.
                if (AddNodeType == "CourseNode")
                {
                    itemNew.SetAttribute("identifierref", identifierrefStr);//创建节点属性
                }
                itemNew.SetAttribute("isvisible", isvisible);//创建节点属性
                XmlElement title = docimsmanifest.CreateElement("title", arrNameSpace[0]);// 创建节点
                title.InnerText = "New Node";
                itemNew.AppendChild(title);
                item.AppendChild(itemNew);
                // The manifest is saved here and again inside clearXmlnsAttribuit after the
                // namespace cleanup.
                saveDocimsmanifestNode();

                //写xml前防止命名空间冗余
                clearXmlnsAttribuit(item, nsMgr);
            }
        }

        /// <summary>
        /// Rewrites the parent's InnerXml as text. Each occurrence of the getAdlcpScormType()
        /// string gets " adlcp:" in front of it, and the doubled prefix this creates is collapsed
        /// back. Text already written as "adlcp:X" becomes "adlcp: adlcp:X" and then "adlcp:X"
        /// again, while a bare "X" becomes " adlcp:X". Setting InnerXml reparses the string, so the
        /// result must be well-formed XML with the adlcp prefix resolvable in scope. The document
        /// is then saved.
        /// </summary>
        private void clearXmlnsAttribuit(XmlNode xmlNodes, XmlNamespaceManager nsMgr)
        {

            string nodeStr = xmlNodes.InnerXml;
            string itemstr1 = nodeStr.Replace(this.getAdlcpScormType(), " adlcp:" + this.getAdlcpScormType());
            string itemstr2 = itemstr1.Replace("adlcp: adlcp:" + this.getAdlcpScormType(), "adlcp:" + this.getAdlcpScormType());
            xmlNodes.InnerXml = itemstr2;
            saveDocimsmanifestNode();
        }

        private void saveDocimsmanifestNode()
        {
            // Overwrites the same path CourseAddNode parsed from, writing the whole document.
            this.docimsmanifest.Save(BLL.Constant.sCurCourseImsmanifestPath);
        }

        private XmlNode getOrganizationNode(XmlNamespaceManager nsMgr)
        {
            // The XPath uses the "ns" prefix, so nsMgr must bind it to the manifest namespace.
            // Returns the first organization, or null if there is none.
            return this.docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
        }

        /// <summary>
        /// 指定identifier取出节点（item）
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        private XmlNode getOrganizationItemNode(string identifier, XmlNamespaceManager nsMgr)
        {
            // ".//" matches an item at any depth under the first organization. Returns null when
            // no item has that identifier, and needs the organization to exist.
            return this.docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr).SelectSingleNode(".//ns:item[@identifier=\"" + identifier + "\"]", nsMgr);                   
        }

        /// <summary>
        /// 获取“resources”下指定资源的节点
        /// </summary>
        /// <param name="sIdentifierref"></param>
        /// <returns></returns>
        private XmlNode getResourcesOfNode(string sIdentifierref, XmlNamespaceManager nsMgr)
        {
            // Searches only direct resource children of the document element's resources element.
            // Returns null when none has the identifier.
            return this.docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdentifierref + "\"]", nsMgr);
        }

        /// <summary>
        /// 获取“resources”节点
        /// </summary>
        /// <returns></returns>
        private XmlNode getResourcesNode(XmlNamespaceManager nsMgr)
        {
            // Returns the resources container that CourseAddNode removes a resource from. Returns
            // null if the manifest has none.
            return this.docimsmanifest.SelectSingleNode("/ns:manifest/ns:resources", nsMgr);
        }


        /// <summary>
        /// 根据节点的级别，生成Imsmanifest.xml文件对应的节点
        /// </summary>
        /// <param name="tvND">tree的节点</param>
        /// <param name="tvNDid">tree的节点等级</param>
        /// <param name="tvNDnavType">等级类型</param>
        /// <param name="folderPath">文件夹路径</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="tvNDnavText">节点名称</param>
        /// <param name="navFileName">文件名称</param>
        /// <param name="navDesign">导航是否为自设计</param>
        private void CreateFileByNodeAdd(DevComponents.AdvTree.Node tvND, int tvNDid, string tvNDnavType, string folderPath, string filePath, string tvNDnavText, string navFileName, int navDesign)
        {
            // Navigation Tags have six fields: "level,text,navType,folderPath,filePath,navDesign".
            // The code below reads and rewrites them by position.
            libBase libbase1 = new libBase();
            string currentSitePath = Program.currentSitePath;
            // A level-1 node gets its own folder named "s" + navFileName, copied from the sModel
            // template. This happens only when that folder does not exist yet. Otherwise no file
            // or Tag is changed here, and the UI block at the end uses folderPath as passed in.
            if (tvNDid == 1)
            {
                string srcPath = currentSitePath + @"\sModel\";
                string dirPath = Program.currentSitePath + @"\s" + navFileName;

                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                    // folderPath becomes the absolute new folder path, which is stored in field 3
                    // and read by deeper nodes as their folder.
                    folderPath = dirPath;
                    bool flag1 = libbase1.copyDirectory(srcPath, dirPath, false);
                    if (flag1)
                    {
                        // The template frame is renamed after the node. For navFileName "ab", it
                        // moves from ...\sab\xxx_frame.html to ...\sab\sab_frame.html, the path
                        // UpdateHtmlFile later opens.
                        string navFileName2 = "s" + navFileName + "_frame.html";
                        string oldFileName = dirPath + @"\xxx_frame.html";
                        string frameFileName2 = dirPath + @"\" + navFileName2;
                        File.Move(oldFileName, frameFileName2);

                        // Only the model1 navigation type builds a frame URL with a ?url= query.
                        // For other types, filePath keeps its incoming value.
                        if (Program.currentSiteNavType == "model1")
                        {
                            if (navDesign == 1)//自设计导航
                            {
                                // A self-designed section opens the template page. Otherwise
                                // "ab.html" is copied from xxx.html, and filePath becomes
                                // "sab\sab_frame.html?url=ab.html".
                                filePath = @"s" + navFileName + @"\" + navFileName2 + @"?url=xxx.html";
                            }
                            else
                            {
                                libbase1.copyFile(srcPath + @"\xxx.html", dirPath + @"\" + navFileName + ".html");
                                filePath = @"s" + navFileName + @"\" + navFileName2 + @"?url=" + navFileName + ".html";
                            }
                        }

                        // The Tag is written before UpdateHtmlFile because that method rebuilds
                        // the top menus from the Tags of all level-1 nodes.
                        tvND.Tag = tvNDid.ToString() + "," + tvNDnavText + "," + tvNDnavType + "," + folderPath + "," + filePath + "," + navDesign.ToString();
                        UpdateHtmlFile(tvND, navFileName, tvNDid.ToString(), navDesign.ToString());
                    }
                }
            }
            else
            {
                string targetPath = currentSitePath + @"\sModel\xxx.html";
                // Walks up from the parent of select_node until it finds a Tag whose level field
                // is "1". A level-1 ancestor must exist, or the walk reaches a null parent and
                // throws.
                DevComponents.AdvTree.Node tvNDSelected1 = this.select_node.Parent;
                while (tvNDSelected1.Tag.ToString().Split(new char[] { ',' })[0].ToString() != "1")
                {
                    tvNDSelected1 = tvNDSelected1.Parent;
                }

                // Deeper pages live in the ancestor's folder. With field 3 "C:\site\sab" and
                // navFileName "cd", the page is C:\site\sab\cd.html.
                string newFilePath = tvNDSelected1.Tag.ToString().Split(new char[] { ',' })[3].ToString() + @"\" + navFileName + ".html";
                folderPath = tvNDSelected1.Tag.ToString().Split(new char[] { ',' })[3].ToString();

                // The parent's six fields are unpacked so its Tag can be rebuilt with a new
                // filePath and navDesign. The Tag must have all six fields.
                DevComponents.AdvTree.Node tvNDSelected2 = this.select_node.Parent;
                string selecttvNDid = tvNDSelected2.Tag.ToString().Split(new char[] { ',' })[0].ToString();
                string selecttvNDtext = tvNDSelected2.Tag.ToString().Split(new char[] { ',' })[1].ToString();
                string selecttvNDnavType = tvNDSelected2.Tag.ToString().Split(new char[] { ',' })[2].ToString();
                string selecttvNDfolderPath = tvNDSelected2.Tag.ToString().Split(new char[] { ',' })[3].ToString();
                string selecttvNDfilePath = tvNDSelected2.Tag.ToString().Split(new char[] { ',' })[4].ToString();
                string selecttvNDnavDesign = tvNDSelected2.Tag.ToString().Split(new char[] { ',' })[5].ToString();

                // A self-designed node links to the template page xxx.html, and no page is copied
                // unless the node is at the deepest level.
                if (navDesign == 1)
                {
                    filePath = "xxx.html";
                    if (tvNDid == 2)
                    {
                        // Only when the new node is the parent's first child does the parent's
                        // link change to point at it. Splitting on '=' keeps the frame part:
                        // "sab\sab_frame.html?url=ab.html" becomes
                        // "sab\sab_frame.html?url=xxx.html". Any text after a second '=' is
                        // dropped.
                        if (tvNDSelected2.Nodes[0] == tvND)
                        {
                            selecttvNDnavDesign = "1";
                            string[] selecttvNDfilePathArr = selecttvNDfilePath.Split(new char[] { '=' });
                            selecttvNDfilePath = selecttvNDfilePathArr[0].ToString() + @"=xxx.html";
                            tvNDSelected2.Tag = selecttvNDid + "," + selecttvNDtext + "," + selecttvNDnavType + "," + selecttvNDfolderPath + "," + selecttvNDfilePath + "," + selecttvNDnavDesign;
                        }
                    }
                    else if (tvNDid == 3)
                    {
                        // A level-3 node's parent is a level-2 node whose filePath is a plain page
                        // name, so it is replaced outright instead of by editing a query.
                        if (tvNDSelected2.Nodes[0] == tvND)
                        {
                            selecttvNDnavDesign = "1";
                            selecttvNDfilePath = "xxx.html";
                            tvNDSelected2.Tag = selecttvNDid + "," + selecttvNDtext + "," + selecttvNDnavType + "," + selecttvNDfolderPath + "," + selecttvNDfilePath + "," + selecttvNDnavDesign;
                        }

                        // The level-1 ancestor's link follows its first descendant chain. When the
                        // parent is its first child and the new node the parent's first child, the
                        // ancestor's url is pointed at the new page and its navDesign field is set
                        // to 1.
                        if (tvNDSelected1.Nodes[0] == tvNDSelected2 && tvNDSelected2.Nodes[0] == tvND)
                        {
                            // The ancestor's Tag is rebuilt from its first four fields plus the
                            // new URL and a literal "1". Any fields past six are dropped.
                            string[] currenttvNDValArr = tvNDSelected1.Tag.ToString().Split(new char[] { ',' });
                            string currenttvNDfilePath = tvNDSelected1.Tag.ToString().Split(new char[] { ',' })[4];
                            string[] currenttvNDfilePathArr = currenttvNDfilePath.Split(new char[] { '=' });
                            string tempfilePath = currenttvNDfilePathArr[0] + "=xxx.html";
                            tvNDSelected1.Tag = currenttvNDValArr[0] + "," + currenttvNDValArr[1] + "," + currenttvNDValArr[2] + "," + currenttvNDValArr[3] + "," + tempfilePath + ",1";
                        }
                    }

                    // At the deepest configured level, self-designed navigation is turned off.
                    // navDesign drops to 0, a real page is copied, and the parent and ancestor
                    // links set just above are repointed from xxx.html to navFileName.html. The
                    // reset navDesign also flows into the Tag and into the UI branch at the end.
                    if (tvNDid == Program.currentSiteNavCount)
                    {
                        navDesign = 0;
                        // If the copy fails, filePath stays "xxx.html" even though navDesign is
                        // now 0.
                        bool flag1 = libbase1.copyFile(targetPath, newFilePath);//创建html文件   
                        if (flag1)
                        {
                            filePath = navFileName + ".html";
                            if (tvNDid == 2)
                            {
                                if (tvNDSelected2.Nodes[0] == tvND)
                                {
                                    selecttvNDnavDesign = "1";
                                    string[] selecttvNDfilePathArr = selecttvNDfilePath.Split(new char[] { '=' });
                                    selecttvNDfilePath = selecttvNDfilePathArr[0].ToString() + @"=" + navFileName + ".html";
                                    tvNDSelected2.Tag = selecttvNDid + "," + selecttvNDtext + "," + selecttvNDnavType + "," + selecttvNDfolderPath + "," + selecttvNDfilePath + "," + selecttvNDnavDesign;
                                }
                            }
                            else if (tvNDid == 3)
                            {
                                if (tvNDSelected2.Nodes[0] == tvND)
                                {
                                    selecttvNDnavDesign = "1";
                                    selecttvNDfilePath = navFileName + ".html";
                                    tvNDSelected2.Tag = selecttvNDid + "," + selecttvNDtext + "," + selecttvNDnavType + "," + selecttvNDfolderPath + "," + selecttvNDfilePath + "," + selecttvNDnavDesign;
                                }

                                if (tvNDSelected1.Nodes[0] == tvNDSelected2 && tvNDSelected2.Nodes[0] == tvND)
                                {
                                    string[] currenttvNDValArr = tvNDSelected1.Tag.ToString().Split(new char[] { ',' });
                                    string currenttvNDfilePath = tvNDSelected1.Tag.ToString().Split(new char[] { ',' })[4];
                                    string[] currenttvNDfilePathArr = currenttvNDfilePath.Split(new char[] { '=' });
                                    string tempfilePath = currenttvNDfilePathArr[0] + "=" + navFileName + ".html";
                                    tvNDSelected1.Tag = currenttvNDValArr[0] + "," + currenttvNDValArr[1] + "," + currenttvNDValArr[2] + "," + currenttvNDValArr[3] + "," + tempfilePath + ",1";
                                }
                            }

                        }
                    }

                }
                else
                {
                    // The non-self-designed path always copies a page and applies the same
                    // first-child link updates as the deepest-level case.
                    bool isSuccessed = libbase1.copyFile(targetPath, newFilePath);//创建html文件
                    if (isSuccessed)
                    {
                        filePath = navFileName + ".html";
                        if (tvNDid == 2)
                        {
                            if (tvNDSelected2.Nodes[0] == tvND)
                            {
                                selecttvNDnavDesign = "1";
                                string[] selecttvNDfilePathArr = selecttvNDfilePath.Split(new char[] { '=' });
                                selecttvNDfilePath = selecttvNDfilePathArr[0].ToString() + @"=" + navFileName + ".html";
                                tvNDSelected2.Tag = selecttvNDid + "," + selecttvNDtext + "," + selecttvNDnavType + "," + selecttvNDfolderPath + "," + selecttvNDfilePath + "," + selecttvNDnavDesign;                                
                            }
                        }
                        else if (tvNDid == 3)
                        {
                            if (tvNDSelected2.Nodes[0] == tvND)
                            {
                                selecttvNDnavDesign = "1";
                                selecttvNDfilePath = navFileName + ".html";
                                tvNDSelected2.Tag = selecttvNDid + "," + selecttvNDtext + "," + selecttvNDnavType + "," + selecttvNDfolderPath + "," + selecttvNDfilePath + "," + selecttvNDnavDesign;
                            }

                            if (tvNDSelected1.Nodes[0] == tvNDSelected2 && tvNDSelected2.Nodes[0] == tvND)
                            {
                                string[] currenttvNDValArr = tvNDSelected1.Tag.ToString().Split(new char[] { ',' });
                                string currenttvNDfilePath = tvNDSelected1.Tag.ToString().Split(new char[] { ',' })[4];
                                string[] currenttvNDfilePathArr = currenttvNDfilePath.Split(new char[] { '=' });
                                string tempfilePath = currenttvNDfilePathArr[0] + "=" + navFileName + ".html";
                                tvNDSelected1.Tag = currenttvNDValArr[0] + "," + currenttvNDValArr[1] + "," + currenttvNDValArr[2] + "," + currenttvNDValArr[3] + "," + tempfilePath + ",1";
                            }
                        }

                    }
                }

                // Deeper nodes store the ancestor's folder and a file name relative to it. The Tag
                // is written before UpdateHtmlFile reads the tree.
                tvND.Tag = tvNDid.ToString() + "," + tvNDnavText + "," + tvNDnavType + "," + folderPath + "," + filePath + "," + navDesign.ToString();
                UpdateHtmlFile(tvND, navFileName, tvNDid.ToString(), navDesign.ToString());
            }

            // A self-designed node shows the template page and disables browsing. Otherwise the
            // node's own page is shown and can be replaced. Both cases mirror the text and path
            // into Program.currentNodeText and Program.currentNodeFilePath.
            if (navDesign == 1)//自设计导航
            {
                this.txtNodeName.ReadOnly = false;
                this.btnBrowser.Enabled = false;
                this.txtFilePath.Text = folderPath + "\\xxx.html";
                this.txtFilePath.ReadOnly = true;
                Program.currentNodeText = tvNDnavText;
                Program.currentNodeFilePath = folderPath + "\\xxx.html";
            }
            else//总是个性化的课程导航
            {
                this.txtNodeName.ReadOnly = false;
                this.btnBrowser.Enabled = true;
                this.txtFilePath.Text = folderPath + @"\" + navFileName + ".html";
                this.txtFilePath.ReadOnly = true;
                Program.currentNodeText = tvNDnavText;
                Program.currentNodeFilePath = folderPath + @"\" + navFileName + ".html";
            }
        }

        /// <summary>
        /// 修改所有导航的.html文件
        /// </summary>
        /// <param name="addNd">当前选择的节点</param>
        /// <param name="navFileName">创建编辑器产生的文件</param>
        /// <param name="tvNDid">节点等级</param>
        /// <param name="navDesign">导航是否为自设计</param>
        private void UpdateHtmlFile(DevComponents.AdvTree.Node addNd, string navFileName, string tvNDid, string navDesign)
        {
            // sbIndex collects the menu for index.html and sbFrame the menu for pages one folder
            // down. Both are filled only in the level-1 branch.
            StringBuilder sbIndex = new StringBuilder();
            StringBuilder sbFrame = new StringBuilder();

            if (tvNDid == "1")
            {
                #region

                // The whole top menu is rebuilt from the Tags of every level-1 child of the
                // level-0 root node, not only from the new node.
                DevComponents.AdvTree.NodeCollection tvNDs = tvCourseNav.Nodes;
                DevComponents.AdvTree.Node tvND0 = null;
                foreach (DevComponents.AdvTree.Node nd0 in tvNDs)
                {
                    if (nd0.Tag.ToString().Split(new char[] { ',' })[0] == "0")
                    {
                        tvND0 = nd0;
                        if (tvND0.Nodes.Count > 0)
                        {
                            for (int i = 0; i < tvND0.Nodes.Count; i++)
                            {
                                DevComponents.AdvTree.Node nd1 = tvND0.Nodes[i];

                                string[] tvND1 = nd1.Tag.ToString().Split(new char[] { ',' });
                                string pidTemp = tvND1[0].ToString();
                                string nameTemp = tvND1[1].ToString();
                                string typeTemp = tvND1[2].ToString();
                                string folderPathTemp = tvND1[3].ToString();
                                string filePathTemp = tvND1[4].ToString();
                                // Backslashes become URL slashes, so
                                // "sab\sab_frame.html?url=ab.html" becomes
                                // "sab/sab_frame.html?url=ab.html".
                                filePathTemp = filePathTemp.Replace(@"\", "/");



                                string curNavid = string.Empty;
                                // Ids are zero-padded to two digits: i = 0 gives nav01, i = 9
                                // gives nav10, i = 11 gives nav12.
                                if (i < 9)
                                {
                                    curNavid = @"nav0" + (i + 1).ToString();
                                }
                                else
                                {
                                    curNavid = @"nav" + (i + 1).ToString();
                                }

                                // Only the first entry is marked li_action in index.html. Frame
                                // links are always li_normal and are prefixed with "../" because
                                // frame pages sit one folder below the site root.
                                if (i == 0)
                                {
                                    // A level-1 node with navType "3" opens skjxx/jhyd.html in a
                                    // popup through call_openWindow instead of linking to its
                                    // filePath.
                                    if (pidTemp == "1" && typeTemp == "3")
                                    {
                                        sbIndex.Append(" \r\n<li class=\"li_action\" id=\"" + curNavid + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + nameTemp + "</a></li>");
                                        sbFrame.Append(" \r\n<li class=\"li_normal\" id=\"" + curNavid + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + nameTemp + "</a></li>");
                                    }
                                    else
                                    {
                                        sbIndex.Append(" \r\n<li class=\"li_action\" id=\"" + curNavid + "\"><a href=\"" + filePathTemp + "\">" + nameTemp + "</a></li>");
                                        sbFrame.Append(" \r\n<li class=\"li_normal\" id=\"" + curNavid + "\"><a href=\"../" + filePathTemp + "\">" + nameTemp + "</a></li>");
                                    }
                                }
                                else
                                {
                                    if (pidTemp == "1" && typeTemp == "3")
                                    {
                                        sbIndex.Append(" \r\n<li class=\"li_normal\" id=\"" + curNavid + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + nameTemp + "</a></li>");
                                        sbFrame.Append(" \r\n<li class=\"li_normal\" id=\"" + curNavid + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + nameTemp + "</a></li>");
                                    }
                                    else
                                    {
                                        sbIndex.Append(" \r\n<li class=\"li_normal\" id=\"" + curNavid + "\"><a href=\"" + filePathTemp + "\">" + nameTemp + "</a></li>");
                                        sbFrame.Append(" \r\n<li class=\"li_normal\" id=\"" + curNavid + "\"><a href=\"../" + filePathTemp + "\">" + nameTemp + "</a></li>");
                                    }
                                }
                            }
                        }
                    }
                }

                #region 修改index.html

                string patch1 = Program.currentSitePath + "\\index.html";
                FileStream fs1 = new FileStream(patch1, FileMode.Open, FileAccess.Read);
                StreamReader sr1 = new StreamReader(fs1, System.Text.Encoding.GetEncoding("utf-8"));
                string fileContent1 = sr1.ReadToEnd();

                string pattern1 = @"<ul>";
                string pattern2 = @"</ul>";
                // Regex.Replace affects every match. The body of each literal "<ul>", up to the
                // next "</ul>", is replaced with the same list. Lookbehind and lookahead keep the
                // tags themselves.
                fileContent1 = System.Text.RegularExpressions.Regex.Replace(fileContent1, @"(?<=(" + pattern1 + @"))[.\s\S]*?(?=(" + pattern2 + @"))", sbIndex.ToString());
                sr1.Close();
                fs1.Close();

                // FileMode.Create truncates the file, so the whole edited content is written back.
                FileStream fs11 = new FileStream(patch1, FileMode.Create, FileAccess.Write);
                StreamWriter sw1 = new StreamWriter(fs11, System.Text.Encoding.GetEncoding("utf-8"));
                sw1.Write(fileContent1);
                sw1.Flush();
                sw1.Close();
                sw1.Dispose();
                fs11.Dispose();
                #endregion

                #region 修改header.shtml

                string patch11 = Program.currentSitePath + "\\include\\header.shtml";
                FileStream fs111 = new FileStream(patch11, FileMode.Open, FileAccess.Read);
                StreamReader sr111 = new StreamReader(fs111, System.Text.Encoding.GetEncoding("utf-8"));
                string fileContent11 = sr111.ReadToEnd();

                string pattern11 = @"<div id=""fnav"">";
                string pattern22 = @"</div>";
                // Only the text between <div id="fnav"> and the first following </div> is
                // replaced, with the frame list wrapped in its own <ul>.
                fileContent11 = System.Text.RegularExpressions.Regex.Replace(fileContent11, @"(?<=(" + pattern11 + @"))[.\s\S]*?(?=(" + pattern22 + @"))", "\r\n<ul>" + sbFrame.ToString() + "\r\n</ul>\r\n");
                sr111.Close();
                fs111.Close();

                FileStream fs1111 = new FileStream(patch11, FileMode.Create, FileAccess.Write);
                StreamWriter sw11 = new StreamWriter(fs1111, System.Text.Encoding.GetEncoding("utf-8"));
                sw11.Write(fileContent11);
                sw11.Flush();
                sw11.Close();
                sw11.Dispose();
                fs1111.Dispose();
                #endregion


                #region 修改右下角目录

                // The frame page of this level-1 node, named the same way CreateFileByNodeAdd
                // renamed it: site\sab\sab_frame.html for navFileName "ab".
                string patch = Program.currentSitePath + "\\s" + navFileName + "\\s" + navFileName + "_frame.html";
                FileStream fs = new FileStream(patch, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                string fileContent = sr.ReadToEnd();

                string pattern3 = @"<ul id=""Tree2"">";
                string pattern4 = @"</ul>";

                string tempPattern = string.Empty;
                // With navDesign "0", the Tree2 list gets one active link to navFileName.html.
                // With "1", tempPattern is empty and the list is cleared.
                if (navDesign == "0")//总是个性化的课程导航
                {
                    tempPattern = "<li class=\"Menu1_Active\"><span><a href=\"" + navFileName + ".html\">" + addNd.Text + "</a></span></li>";
                }

                fileContent = System.Text.RegularExpressions.Regex.Replace(fileContent, @"(?<=(" + pattern3 + @"))[.\s\S]*?(?=(" + pattern4 + @"))", tempPattern);


                string pattern5 = @"<title>";
                string pattern6 = @"</title>";
                string tempPattern1 = Program.currentCourseName;
                // The text of every title element in the frame page is set to the current course
                // name.
                fileContent = System.Text.RegularExpressions.Regex.Replace(fileContent, @"(?<=(" + pattern5 + @"))[.\s\S]*?(?=(" + pattern6 + @"))", tempPattern1);

                string pattern7 = @"change_Class";
                string pattern8 = @";";
                string tempPattern22 = string.Empty;
                // Each span between "change_Class" and the next ";" becomes ('navNN'), using the
                // node's sibling index + 1. Index 0 gives ('nav01') and index 10 gives ('nav11').
                // This matches the id built in the menu loop when the node's position among the
                // root's children equals i.
                int n = addNd.Index + 1;
                if (n < 10)
                {
                    tempPattern22 = @"('nav0" + n.ToString() + "')";
                }
                else
                {
                    tempPattern22 = @"('nav" + n.ToString() + "')";
                }
                fileContent = System.Text.RegularExpressions.Regex.Replace(fileContent, @"(?<=(" + pattern7 + @"))[.\s\S]*?(?=(" + pattern8 + @"))", tempPattern22);

                sr.Close();
                fs.Close();

                FileStream fs2 = new FileStream(patch, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs2, System.Text.Encoding.GetEncoding("utf-8"));
                sw.Write(fileContent);
                sw.Flush();
                sw.Close();
                sw.Dispose();
                fs2.Dispose();

                #endregion
                #endregion
            }
            else
            {
                // Levels 2 and 3 do not rebuild the top menus here. They find the level-1 ancestor
                // whose frame page holds their menu.
                DevComponents.AdvTree.Node tvNDParent = addNd.Parent;
                DevComponents.AdvTree.Node tvNDSelected1 = tvNDParent;

                while (tvNDSelected1.Tag.ToString().Split(new char[] { ',' })[0].ToString() != "1")
                {
                    tvNDSelected1 = tvNDSelected1.Parent;
                }

                #region
                if (tvNDid == "2")
                {
                    // index.html changes only when the new node is the parent's first child. That
                    // is the case where CreateFileByNodeAdd repointed the level-1 link. The
                    // ancestor's frame is updated either way.
                    if (tvNDParent.Nodes[0] == addNd)
                    {
                        this.UpdateIndex();//修改index.html
                        UpdateFrameFile(tvNDSelected1);
                    }
                    else
                    {
                        UpdateFrameFile(tvNDSelected1);
                    }
                }
                else if (tvNDid == "3")
                {
                    // A level-3 node reaches index.html only when it heads the ancestor's first
                    // chain, matching the condition under which the ancestor's URL was rewritten.
                    // Levels other than "2" and "3" do nothing in this branch.
                    if (tvNDSelected1.Nodes[0] == tvNDParent && tvNDParent.Nodes[0] == addNd)
                    {
                        this.UpdateIndex();
                        UpdateFrameFile(tvNDSelected1);
                    }
                    else
                    {
                        UpdateFrameFile(tvNDSelected1);
                    }
                }
                #endregion
            }
        }



        /// <summary>
        /// 修改文件
        /// </summary>
        /// <param name="curLine">修改的行数</param>
        /// <param name="newLineValue">修改后的值</param>
        /// <param name="patch">文件路径</param>
        private void EditFile(int curLine, string newLineValue, string patch)
        {
            //读
            FileStream fs = new FileStream(patch, FileMode.Open, FileAccess.Read); 
            StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
            // Replaces line curLine of the file with newLineValue, keeping every other line. The
            // loop appends the current line, and when i == curLine - 1 it reads and discards the
            // next line and uses newLineValue in its place.
            string strLine = sr.ReadLine();
            StringBuilder sb = new StringBuilder();
            //修改
            int i = 1;
            while (strLine != null)
            {
                sb.Append(strLine + "\r\n");
                // Trace for curLine = 3: i = 1 appends L1; i = 2 appends L2, discards L3 and sets
                // strLine to the new value; i = 3 appends the new value; reading then resumes at
                // L4. With curLine 1 or past the end, nothing is replaced.
                if (i == curLine - 1)
                {
                    sr.ReadLine();
                    strLine = newLineValue;   //修改
                }
                else
                {
                    strLine = sr.ReadLine();
                }
                i++;
            }

            sr.Close();
            fs.Close();

            //写
            FileStream fs2 = new FileStream(patch, FileMode.Create, FileAccess.Write); 
            // Every line, including the last, is written back ending in "\r\n". No encoding is
            // given here, so the writer uses StreamWriter's default UTF-8.
            StreamWriter sw = new StreamWriter(fs2);
            sw.Write(sb.ToString());
            sw.Close();
            fs2.Close();
        }
    }
}
