/*
 * Keeps the form's navigation tree in step with two XML files. The first is a site config, where
 * the last child of the first XmlNode element is rebuilt from the tree. The second is a course
 * imsmanifest, whose organization is loaded into the tree and written back from it. Both
 * directions carry node data in comma-separated Tag strings read by fixed position, so loading,
 * saving and knowledge-point adding must agree on the field order. Adding a knowledge point
 * reloads the manifest into the shared docimsmanifest field and edits its resources, building file
 * entries from the pages an HTML file refers to. Paths, SCORM version and course name come from
 * Constant and Program.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CommonLib;
using BLL;

using CourseEditor.Properties;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Xml;
using mshtml;


namespace CourseEditor
{
    public partial class eCourseMaker : Office2007RibbonForm
    {
        /// <summary>
        /// 保存网站导航结构
        /// </summary>
        private void treeToXml()
        {
            string xmlPath = Program.currentSiteConfigPath;
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            // descendant::XmlNode finds the first element named XmlNode anywhere in the config,
            // and the loop below keeps only the last of its children as FatherNode. If that
            // element has no children, FatherNode stays null and RemoveAll throws, which
            // AppCommandSaveNav_Executed reports.
            XmlNodeList NodeList = doc.SelectSingleNode("descendant::XmlNode").ChildNodes;
            System.Xml.XmlNode FatherNode = null;
            foreach (System.Xml.XmlNode nd in NodeList)
            {
                FatherNode = nd;
            }

            // RemoveAll drops attributes as well as children, so every attribute is appended again
            // below and every child element comes from the tree.
            FatherNode.RemoveAll();//清楚原来结构
            #region 添加XML括号内节点属性和值
            XmlAttribute xa = null;
            XmlAttribute xa1 = null;
            XmlAttribute xa2 = null;
            XmlAttribute xa3 = null;
            XmlAttribute xa4 = null;
            XmlAttribute xa5 = null;
            XmlAttribute xa6 = null;
            XmlAttribute xa7 = null;

            // The attribute objects are created once, and the root's data is written onto
            // FatherNode itself rather than onto a new element.
            xa = doc.CreateAttribute("id");
            xa1 = doc.CreateAttribute("navType");
            xa2 = doc.CreateAttribute("Text");
            xa3 = doc.CreateAttribute("folderPath");
            xa4 = doc.CreateAttribute("filePath");
            xa5 = doc.CreateAttribute("hasChildNode");
            xa6 = doc.CreateAttribute("navCount");
            xa7 = doc.CreateAttribute("navTotleWidth");



            DevComponents.AdvTree.Node rootnode = tvCourseNav.Nodes[0];

            // Root Tag fields by position are 0 id, 1 Text, 2 navType, 3 folderPath, 4 filePath
            // and 5 hasChildNode. For example, "1,Home,0,site,site/index.html,1" gives id=1 and
            // Text=Home. A Tag with fewer than six fields throws IndexOutOfRangeException.
            string[] node1tag = rootnode.Tag.ToString().Split(',');

            xa.Value = node1tag[0];
            xa2.Value = node1tag[1];
            xa1.Value = node1tag[2];
            xa3.Value = node1tag[3];
            xa4.Value = node1tag[4];
            xa5.Value = node1tag[5];
            // navCount and navTotleWidth are not in the Tag. They are taken from Program's current
            // site values at save time.
            xa6.Value = Program.currentSiteNavCount.ToString();
            xa7.Value = Program.currentSiteNavTotleWidth.ToString();

            // Append order sets the order in the saved file: id, navType, Text, folderPath,
            // filePath, hasChildNode, navCount, navTotleWidth.
            FatherNode.Attributes.Append(xa);
            FatherNode.Attributes.Append(xa1);
            FatherNode.Attributes.Append(xa2);
            FatherNode.Attributes.Append(xa3);
            FatherNode.Attributes.Append(xa4);
            FatherNode.Attributes.Append(xa5);
            FatherNode.Attributes.Append(xa6);
            FatherNode.Attributes.Append(xa7);
            #endregion

            // Only the root's children are recursed, because the root itself is already
            // represented by FatherNode's attributes.
            if (rootnode.HasChildNodes)
            {
                foreach (DevComponents.AdvTree.Node tn in rootnode.Nodes)
                {
                    generateChildNode(tn, FatherNode, doc);
                }
            }

            // Saves over the same path it loaded from. Any exception above happens before this
            // line, so the file is left as it was.
            doc.Save(xmlPath);

        }

        /// <summary>
        /// 内部方法
        /// </summary>
        /// <param name="nd"></param>
        /// <param name="xd"></param>
        /// <param name="XmlDoc"></param>
        private void generateChildNode(DevComponents.AdvTree.Node nd, System.Xml.XmlNode xd, XmlDocument XmlDoc)
        {
            // The parent is FatherNode on the first call and the element made for the parent tree
            // node on deeper calls, so each tree level becomes one XML nesting level.
            System.Xml.XmlElement xe = (System.Xml.XmlElement)xd;
            string treenodetag = nd.Tag.ToString();
            string[] treenodeatt = treenodetag.Split(',');
            // The element name is built from the id. For example, id "3" yields an element named
            // itemNoed3, so siblings may have different element names.
            System.Xml.XmlElement childxe = XmlDoc.CreateElement("itemNoed" + treenodeatt[0]);
            // Child elements get the same six Tag fields as the root but no navCount or
            // navTotleWidth attributes.
            childxe.SetAttribute("id", treenodeatt[0]);
            childxe.SetAttribute("Text", treenodeatt[1]);
            childxe.SetAttribute("navType", treenodeatt[2]);
            childxe.SetAttribute("folderPath", treenodeatt[3]);
            childxe.SetAttribute("filePath", treenodeatt[4]);
            childxe.SetAttribute("hasChildNode", treenodeatt[5]);
            xe.AppendChild(childxe);
            // Depth-first recursion in tree order, so the XML sibling order matches the tree's
            // sibling order.
            if (nd.HasChildNodes)
            {
                foreach (DevComponents.AdvTree.Node childnode in nd.Nodes)
                {
                    generateChildNode(childnode, childxe, XmlDoc);
                }
            }
        }


        /// <summary>
        /// 保存导航
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandSaveNav_Executed(object sender, EventArgs e)
        {
            try
            {
                // Only tabs 0 and 1 save, and any other tab does nothing. A failed save is
                // reported in a message box.
                if (CurrentEditTab == 0) //站点导航编辑
                {
                    //保存导航栏

                    treeToXml();

                }
                else if (CurrentEditTab == 1)
                {
                    //保存结构树
                    saveProjectImsmanifest();
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is shown. A missing file, a short Tag or a missing node from
                // either save ends here.
                MessageBox.Show("保存失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 获取编辑区内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandEditModel_Executed(object sender, EventArgs e)
        {
            HtmlEditer active = this.ActiveMdiChild as HtmlEditer;
            // Nothing is shown unless the active MDI child is an HtmlEditer.
            if (active == null) return;
            // Shows the body's full OuterHtml, tag included, of the active editor's page.
            MessageBox.Show(active.webBrowserEx.Document.Body.OuterHtml);
        }

        /// <summary>
        /// 设计视图剪切粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandViewModel_Executed(object sender, EventArgs e)
        {
            #region 剪切时的一些运算
            // Deletes the current design-view selection. In edit mode, it then puts a caret marker
            // back when no P element has text left.
            HtmlEditer active = this.ActiveMdiChild as HtmlEditer;
            if (active == null) return;
            IHTMLDocument2 doc = active.webBrowserEx.Document.DomDocument as IHTMLDocument2;
            IHTMLSelectionObject sel = doc.selection;
            if (sel != null)
            {
                // For a control selection, createRange returns a control range, so the as-cast
                // gives null and nothing is deleted.
                IHTMLTxtRange rang = sel.createRange() as IHTMLTxtRange;
                if (rang != null && rang.queryCommandSupported("Delete"))
                {
                    rang.execCommand("Delete", false, null);
                    // The document is fetched again after the delete: doc2 for the new selection,
                    // and doc3 as HTMLDocumentClass for getElementsByTagName and getElementById.
                    IHTMLDocument2 doc2 = active.webBrowserEx.Document.DomDocument as IHTMLDocument2;
                    HTMLDocumentClass doc3 = active.webBrowserEx.Document.DomDocument as HTMLDocumentClass;

                    #region 03
                    // After the delete, the selection is the collapsed caret, so rang2 marks where
                    // the marker will be pasted.
                    IHTMLTxtRange rang2 = doc2.selection.createRange() as IHTMLTxtRange;

                    if (active.isEdit)
                    {
                        // isempty stays true when there are no P elements or when every P's
                        // innerText equals the empty string. The first P with other text stops the
                        // scan.
                        bool isempty = true;
                        IHTMLElementCollection uselessps=doc3.getElementsByTagName("P");
                        foreach (IHTMLElement useless in uselessps)
                        {
                            if (useless.innerText!="")
                            {
                                isempty  = false ;
                                break;
                            }
                        }

                        if(isempty )
                        {
                        //这里是用来解决一个出现的问题，要编辑文件时，里面有'<p>&nbsp;</p>'，这样是不能在里面编辑，如在IE的页面上可以，因此要在里面插入个可以编辑的
                        //所以在粘贴后，如果body里面没有内容，就添加可编辑的语句。
                        IHTMLDOMNode testn2 = (IHTMLDOMNode)doc3.getElementById("caret_pos");
                        // Removes an earlier caret_pos span first, so that only one element with
                        // that id exists after the paste.
                        if (testn2 != null) testn2.removeNode(true);


                        // Inserts non-breaking spaces around an empty caret_pos span at the caret,
                        // giving the body editable text to type into.
                        rang2.pasteHTML("&nbsp;<span id=\"caret_pos\"></span>&nbsp;");
                        }
                    }

                    #endregion
                }
            }
            #endregion
        }
        private void ribbonTabSiteEdit_Click(object sender, EventArgs e)
        {
        }

        private void ribbonTabCourseEdit_Click(object sender, EventArgs e)
        {


            // The dock change runs on every click of this tab, even when tab 1 is already current.
            ribbonBar8.Dock = System.Windows.Forms.DockStyle.Right;

            

            // The guard means the tree is reloaded and the buttons reset only when switching into
            // tab 1, not on repeated clicks.
            if (CurrentEditTab != 1)
            {
                CurrentEditTab = 1;
                lableNavName.Text = "课程课件导航";

                NewHtmlButton.Enabled = true;
                btnOpenHtml.Enabled = true;
                btnOpenSite.Enabled = false;
                TsbtnNewProject.Enabled = false;
                controlContainerItem5.Visible = false;
            
                //更改界面显示
                this.ribbonBar7.Refresh();

                // An empty site config path means no site is open. In that branch the manifest is
                // loaded whenever its path is non-empty, without a File.Exists check.
                if (Program.currentSiteConfigPath == "") //加载树结构
                {
                    if (Constant.sCurCourseImsmanifestPath != "")
                    {
                        loadImsmanifestXML();
                        // Selecting the root gives the node buttons a target. Nodes[0] relies on
                        // the load having added at least the organization node.
                        tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];

                        // All seven course-tree buttons are enabled or disabled together in each
                        // branch.
                        BtnAddSubNode2.Enabled = BtnDelNode2.Enabled = BtnMoveTop2.Enabled = BtnMovebottom2.Enabled = BtnSaveSiteNav2.Enabled = btnAddKnowledge.Enabled = btnImportKnowledge.Enabled = true;
                    }
                    else
                    {
                        // With no manifest, the existing node1 to node4 nodes get placeholder
                        // texts and images only. Their Tags are not set here.
                        node1.Text = "课程课件名称";
                        node1.Image = Resources.vt_folder;
                        node2.Text = "第一章";
                        node2.Image = Resources.course_learn;
                        node3.Text = "第二章";
                        node3.Image = Resources.course_learn;
                        node4.Text = "第三章";
                        node4.Image = Resources.course_learn;
                    }
                }
                else
                {
                    string sImsPath = Constant.sCurCourseImsmanifestPath;
                    // With a site open, a manifest path whose file is missing clears the tree and
                    // disables the course buttons.
                    if (File.Exists(sImsPath))
                    {
                        loadImsmanifestXML();

                        tvCourseNav.SelectedNode = tvCourseNav.Nodes[0];
                        BtnAddSubNode2.Enabled = BtnDelNode2.Enabled = BtnMoveTop2.Enabled = BtnMovebottom2.Enabled = BtnSaveSiteNav2.Enabled = btnAddKnowledge.Enabled = btnImportKnowledge.Enabled = true;
                    }
                    else
                    {
                        tvCourseNav.Nodes.Clear();
                        BtnAddSubNode2.Enabled = BtnDelNode2.Enabled = BtnMoveTop2.Enabled = BtnMovebottom2.Enabled = BtnSaveSiteNav2.Enabled = btnAddKnowledge.Enabled = btnImportKnowledge.Enabled = false;
                    }
                }
            }


        }

        private void ribbonTabPubish_Click(object sender, EventArgs e)
        {
            // Tab 2 matches neither save branch, so saving on the publish tab does nothing.
            CurrentEditTab = 2;
        }

        private void loadImsmanifestXML()
        {
            tvCourseNav.Enabled = true;
            string imsPath = Constant.sCurCourseImsmanifestPath;
            CommonLib.libBase cl = new CommonLib.libBase();
            XmlDocument doc = cl.parseXML(imsPath);

            //设置XML命名空间
            XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(doc);

            // The first organization element is the start of the recursion, so its title becomes
            // the single root of the tree.
            XmlNode OrganizationNode = getOrganizationNode(doc, nsMgr);
            XmlNode NodeClassName = doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization/ns:title", nsMgr);//课件名称

            // Clearing first keeps repeated loads from adding a second copy of the tree.
            tvCourseNav.Nodes.Clear();
            LoadCourseSXml(tvCourseNav.Nodes, OrganizationNode, nsMgr);
        }

        private XmlNamespaceManager parseImsmanifestXMLNamespace(XmlDocument xd)
        {
            // Every XPath query in these methods uses the ns prefix mapped here, so they only
            // match when the manifest's default namespace equals element 0 of the chosen array.
            XmlNamespaceManager xnm = new XmlNamespaceManager(xd.NameTable);

            // Reads the manifest root's identifier attribute. A manifest without it throws
            // NullReferenceException here.
            string idString = xd.DocumentElement.Attributes["identifier"].Value;
            // Version 0 uses the Xmlns12 array, and any other value takes the Xmlns2004 branch.
            if (Constant.iCurSCORMVer == 0)
            {
                xnm.AddNamespace("ns", Constant.Xmlns12[0]);
                // An empty-prefix mapping is not used for unprefixed names in XPath, which is why
                // every query spells out ns:.
                xnm.AddNamespace(string.Empty, Constant.Xmlns12[0]);
                xnm.AddNamespace("xmlns:imsmd", Constant.Xmlns12[1]);
                xnm.AddNamespace("xmlns:xsi", Constant.Xmlns12[2]);
                xnm.AddNamespace("xmlns:adlcp", Constant.Xmlns12[3]);
                xnm.AddNamespace("identifier", idString);
                xnm.AddNamespace("xsi:schemaLocation", Constant.Xmlns12[5]);
            }
            else
            {
                xnm.AddNamespace("ns", Constant.Xmlns2004[0]);
                xnm.AddNamespace(string.Empty, Constant.Xmlns2004[0]);
                xnm.AddNamespace("xmlns:imsmd", Constant.Xmlns2004[1]);
                xnm.AddNamespace("xmlns:xsi", Constant.Xmlns2004[2]);
                xnm.AddNamespace("xmlns:adlcp", Constant.Xmlns2004[3]);
                xnm.AddNamespace("xmlns:imsss", Constant.Xmlns2004[4]);
                xnm.AddNamespace("xmlns:adlseq", Constant.Xmlns2004[5]);
                xnm.AddNamespace("xmlns:adlnav", Constant.Xmlns2004[6]);
                xnm.AddNamespace("identifier", idString);
                xnm.AddNamespace("xsi:schemaLocation", Constant.Xmlns2004[8]);
            }
            return xnm;
        }

        private XmlNode getOrganizationNode(XmlDocument doc, XmlNamespaceManager nsMgr)
        {
            // Returns null when the manifest has no organization. LoadCourseSXml would then throw
            // on its first SelectSingleNode.
            return (doc.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr));//第一节点
        }

        /// <summary>
        /// Builds one tree node from the element's direct ns:title child, then recurses into its
        /// direct ns:item children under that node, so the tree mirrors the organization's item
        /// nesting.
        /// </summary>
        private void LoadCourseSXml(
            NodeCollection treeNodes, System.Xml.XmlNode xmlNodes, XmlNamespaceManager nsMgr)
        {
            string strTitle = string.Empty;
            string strHRef = string.Empty;
            string strIdRef = string.Empty;
            string strIsvisible = string.Empty;
            string strIdentifier = string.Empty;

            CommonLib.libBase lb = new CommonLib.libBase();
            XmlNode NodeTitle = xmlNodes.SelectSingleNode("./ns:title", nsMgr); //得到第一个title
            XmlNode NodeItem = null; //ns:item
            XmlNodeList NodeItems = xmlNodes.SelectNodes("./ns:item", nsMgr); //得到所有下一级的item
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
            XmlAttribute x = null;

            if (NodeTitle != null)
            {
                strTitle = NodeTitle.InnerText;
                // The title's parent is xmlNodes itself, so the attributes come from the current
                // organization or item. Missing attributes stay "". For the organization, this
                // usually gives a Tag such as "ORG-1,,".
                NodeItem = NodeTitle.ParentNode;

                //获取目前节点的属性
                x = NodeItem.Attributes["identifier"];
                if (x != null)
                {
                    strIdentifier = x.Value;
                }

                x = NodeItem.Attributes["identifierref"];
                if (x != null)
                {
                    strIdRef = x.Value;
                }

                x = NodeItem.Attributes["isvisible"];
                if (x != null)
                {
                    strIsvisible = x.Value;
                }

                // Tag holds "identifier,identifierref,isvisible", for example "ITEM-1,RES-1,true".
                // createChildItem and AppCommandAddKnowledge split it by position, so a comma
                // inside any value shifts the fields.
                string[] treedeepTag = { strIdentifier, ",", strIdRef, ",", strIsvisible };
                strHRef = string.Concat(treedeepTag);

                //生成子节点
                node.Text = strTitle;
                // Image rules: a title equal to the course name gets vt_folder, an element with
                // child items gets sitemap, a leaf with an identifierref gets course_learn, and
                // other leaves get sitemap. AppCommandAddKnowledge later decides the node kind
                // from these images.
                if (strTitle == Constant.sCurCourseName)
                {
                    node.Image = Resources.vt_folder;
                }
                else
                {

                    if (NodeItems != null && NodeItems.Count > 0)
                    {
                        node.Image = Resources.sitemap;
                    }
                    else
                    {
                        if (strIdRef != "")
                        {
                            node.Image = Resources.course_learn;
                        }
                        else
                        {
                            node.Image = Resources.sitemap;
                        }
                    }
                }
                // The Tag uses a different field layout from the site tree's six-field Tag, so the
                // two trees' Tags are not interchangeable.
                node.Tag = strHRef;
                //++++++ 加载节点时导航树展开 ++++++//
                node.Expanded = true;
                //生成子节点
                treeNodes.Add(node);
            }

            //循环递归增加子节点
            if (NodeItems != null && NodeItems.Count > 0)
            {
                // Children are added in document order, so the tree keeps the manifest's item
                // order.
                foreach (XmlNode NodeChild in NodeItems)
                {
                    LoadCourseSXml(node.Nodes, NodeChild, nsMgr);
                }
            }
        }
        private void tvCourseNav_NodeMouseMove(object sender, TreeNodeMouseEventArgs e)
        {
        }

        private void tvCourseNav_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            #region 编辑树节点名字的函数
            if (CurrentEditTab == 1)
            {
                // Copies the new text onto CourseSelect_node, then rewrites the whole manifest, so
                // every rename on tab 1 is saved straight away.
                CourseSelect_node.Text = e.NewText;
                saveProjectImsmanifest();
            }
            #endregion

        }

        /// <summary>
        /// 生成导航树
        /// </summary>
        private void saveProjectImsmanifest()
        {

            CommonLib.libBase cl = new CommonLib.libBase();

            string imsPath = Constant.sCurCourseImsmanifestPath;
            // Reloads the manifest from disk into the shared field, so the file as it is now, not
            // an earlier in-memory copy, is what gets rebuilt.
            docimsmanifest = cl.parseXML(imsPath);


            //设置XML命名空间
            XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(docimsmanifest);


            XmlNode OrganizationNode = docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
            // The identifier is read before RemoveAll. A manifest without an organization throws
            // NullReferenceException here.
            string orgid = OrganizationNode.Attributes["identifier"].Value;
            // The deep clone keeps the old items, which keepItemExtras receives after the new
            // items are built.
            XmlNode OldOrganizationNode = OrganizationNode.CloneNode(true);


            // RemoveAll strips every attribute and child of the organization. The identifier read
            // just above survives, the rest is replaced by what the tree holds, and keepItemExtras
            // gives back what the tree does not hold.
            OrganizationNode.RemoveAll();


            #region 修改原XML里面的内容
            XmlAttribute xa = null;
            XmlAttribute xa1 = null;

            // Only identifier and structure are put back, and structure is always set to
            // hierarchical.
            xa = docimsmanifest.CreateAttribute("identifier");
            xa1 = docimsmanifest.CreateAttribute("structure");

            xa.Value = orgid;
            xa1.Value = "hierarchical";

            OrganizationNode.Attributes.Append(xa);
            OrganizationNode.Attributes.Append(xa1);

            string[] arrNameSpace = getArrNameSpace();
            // The title takes its text from Constant.sCurCourseName, not from the tree root's
            // Text, so renaming the root node does not change the saved course title. It is
            // created in the default namespace, like the items.
            XmlElement xmla = docimsmanifest.CreateElement("title", arrNameSpace[0]);
            xmla.InnerText = Constant.sCurCourseName;//放在这里可以及时替换课程的名称

            OrganizationNode.AppendChild(xmla);

            #endregion


            // The root tree node stands for the organization, so only its children become item
            // elements. Nodes[0] needs a non-empty tree.
            DevComponents.AdvTree.Node rootNode = tvCourseNav.Nodes[0];
            if (rootNode.HasChildNodes)
            {
                foreach (DevComponents.AdvTree.Node childNode in rootNode.Nodes)
                {
                    createChildItem(childNode, OrganizationNode, docimsmanifest);
                }
            }
            // This runs after every item is rebuilt and before the save, with the pre-edit clone
            // as the first argument.
            new CoursePackage().keepItemExtras(OldOrganizationNode, OrganizationNode);

            docimsmanifest.Save(Constant.sCurCourseImsmanifestPath);

       

        }

        //按SCORM版本取得命名空间数组
        private string[] getArrNameSpace()
        {
            // Xmlns12 is the default. Only version 1 selects Xmlns2004, and any other value keeps
            // Xmlns12.
            string[] arrNameSpace = Constant.Xmlns12;
            if (Constant.iCurSCORMVer == 0)
            {
                arrNameSpace = Constant.Xmlns12;
            }
            else if (Constant.iCurSCORMVer == 1)
            {
                arrNameSpace = Constant.Xmlns2004;
            }
            return arrNameSpace;
        }




        #region 添加子节点
        private void createChildItem(DevComponents.AdvTree.Node tn, XmlNode Test, XmlDocument docimsmanifest)
        {
             // Test is the organization on the first call and the parent item element on deeper
             // calls.
             XmlElement xe = (XmlElement)Test;  //将当前节点看做对象

            XmlNode node1;

            string treenodetag = tn.Tag.ToString();


            // Tag fields are identifier, identifierref and isvisible. For example, "ITEM-2,,true"
            // gives id ITEM-2 with an empty href, so no identifierref attribute is written. Fewer
            // than three fields throws IndexOutOfRangeException.
            string[] arr = treenodetag.Split(','); ;
            string node_id = arr[0];   //. 这些是为了下面制作XML的要传入当前的参数
            string node_href = arr[1];
            string node_isVisble = arr[2];

            CommonLib.libBase lb = new CommonLib.libBase();
            string[] arrNameSpace = getArrNameSpace();

            // Items are created in arrNameSpace[0] to match the manifest's default namespace, so
            // the ns: queries find them on the next load.
            XmlElement childxe = docimsmanifest.CreateElement("item", arrNameSpace[0]);

            childxe.SetAttribute("identifier", node_id);
            if (!string.IsNullOrEmpty(node_href))
            {
                childxe.SetAttribute("identifierref", node_href);
            }
            childxe.SetAttribute("isvisible", node_isVisble);

            XmlElement secondchildxe = docimsmanifest.CreateElement("title", arrNameSpace[0]);

            secondchildxe.InnerText = tn.Text;


            // The title is appended before any nested items, so each item's first child is its
            // title, which LoadCourseSXml reads through ./ns:title.
            childxe.AppendChild(secondchildxe);

            xe.AppendChild(childxe);

            if (tn.HasChildNodes)
            {
                foreach (DevComponents.AdvTree.Node childnode in tn.Nodes)
                {
                    createChildItem(childnode,childxe, docimsmanifest);
                }
            }
        }
        #endregion

        private void SetCourseLearnFile(DevComponents.AdvTree.Node nd)
        {
        }


        #region 添加知识点的具体操作


        private void AppCommandAddKnowledge_Executed(object sender, EventArgs e)
        {

            CommonLib.libBase lb = new CommonLib.libBase();

            string[] arrNameSpace = getArrNameSpace();


            string imsPath = Constant.sCurCourseImsmanifestPath;
            // Reloads the manifest into the shared docimsmanifest field before any check, so the
            // resource lookups below see the file as it is on disk.
            docimsmanifest = lb.parseXML(imsPath);


            bool isRepeat = false;
            //设置XML命名空间
            XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(docimsmanifest);
            DevComponents.AdvTree.Node selNode = tvCourseNav.SelectedNode;
            if (selNode != null)
            {
                bool IsNewLink = false;
                DialogResult dr = System.Windows.Forms.DialogResult.OK;
                // The original Tag fields are kept in arrSelecNodeTag so that a cancelled dialog
                // can put the Tag back.
                string[] arrSelecNodeTag = selNode.Tag.ToString().Split(',');
                string id = arrSelecNodeTag[0];
                string sIdRef = arrSelecNodeTag[1];
                string sIsVisble = arrSelecNodeTag[2];


                Image navLinkImage = Resources.sitemap;
                Image vtfolderImage = Resources.vt_folder;

                // The root is recognised by text equal to the course name together with the
                // vt_folder image, compared through Same. It is refused, and dr is set to Cancel
                // so the dialog never opens.
                if (selNode.Text == Constant.sCurCourseName && Same(selNode.Image, vtfolderImage))
                {
                    MessageBox.Show("不能为根节点新建知识点！");
                    dr = DialogResult.Cancel;
                }
                else
                {
                    // A sitemap image marks a node with no linked resource. A leaf may be turned
                    // into a knowledge point after confirmation, but a node with children is
                    // refused.
                    if (Same(selNode.Image, navLinkImage))
                    {
                        if (selNode.HasChildNodes == false)
                        {
                            dr = MessageBox.Show("所选节点为非知识点节点！是否确定添加", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (dr == DialogResult.OK)
                            {
                                IsNewLink = true;
                                // Image and Tag change before the dialog. For example,
                                // "ITEM-3,,true" becomes "ITEM-3,<new id>,true", and the code
                                // after a cancelled dialog undoes both.
                                selNode.Image = Resources.course_learn;
                                string[] ar=selNode.Tag.ToString().Split(',');
                                

                                 sIdRef = lb.generateSCORMIdentifierID(1);//生成一个新的标识
                                string[] treedeepTag = { ar[0], ",", sIdRef, ",", ar[2] };
                                string strHRef = string.Concat(treedeepTag);
                                selNode.Tag = strHRef;
                            }
                        }
                        else
                        {
                            MessageBox.Show("所选节点为非知识点节点,且有子节点，不能为该节点新建知识点");
                            dr = DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        //判断一下，看一下是不是已经有现成的关联节点了，即资源存在了

                        XmlNode nNode = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdRef + "\"]", nsMgr);

                        if (nNode != null)
                        {
                            isRepeat = true;
                            if (nNode.HasChildNodes)
                            {
                                dr = MessageBox.Show("所选节点已经关联知识点文件！是否确定更新关联为新建知识点", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                            }

                        }

                    }
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        AddKnowledge addkn = new AddKnowledge();
                        addkn.ShowDialog(this);
                        if (addkn.m_Result == System.Windows.Forms.DialogResult.OK)
                        {
                            string foldrname = addkn.m_KnowledgeFolderName;
                            string scromType = addkn.m_ScormType;
                            // For example, folder "k1" gives "SCOs\k1\index.html". The backslash
                            // form is joined to the course path on disk, and the href attribute
                            // gets "SCOs/k1/index.html".
                            string sHref = @"SCOs\" + foldrname + @"\index.html";
                            XmlNode rsNode = getResourcesNode(nsMgr);

                            if (isRepeat)
                            {
                                // The resource is looked up again because the earlier nNode only
                                // exists inside the else branch above.
                                XmlNode nNode = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdRef + "\"]", nsMgr);
                                if (nNode != null)
                                {

                                    if (!string.IsNullOrEmpty(scromType))
                                    {
                                        // The attribute is adlcp:scormtype or adlcp:scormType
                                        // depending on the SCORM version. If the resource lacks
                                        // it, the indexer returns null and this line throws.
                                        nNode.Attributes["adlcp:" + getAdlcpScormType()].Value = scromType;
                                    }



                                    if (!string.IsNullOrEmpty(sHref))
                                    {
                                        // sHref always begins with "SCOs\", so this check always
                                        // passes and href is always rewritten.
                                        nNode.Attributes["href"].Value = sHref.Replace("\\", "/");
                                    }
                                    // Removes every old child so that updateResourceFileNode
                                    // appends only the file list of the new page.
                                    while (nNode.ChildNodes.Count > 0)
                                    {
                                        nNode.RemoveChild(nNode.ChildNodes[0]);
                                    }

                                    nNode = updateResourceFileNode(sHref, nNode, docimsmanifest);
                                }
                            }
                            else
                            {
                                if (IsNewLink)
                                {

                                    XmlNode CurItemNode = getOrganizationItemNode(id, nsMgr);

                                    XmlAttribute idrefAttr = null;
                                    // Links the existing organization item to the new resource
                                    // through the identifier generated above.
                                    idrefAttr = docimsmanifest.CreateAttribute("identifierref");
                                    idrefAttr.Value = sIdRef;
                                    CurItemNode.Attributes.Append(idrefAttr);
                                }
                                // A new resource gets identifier, type, href and the version's
                                // scormType attribute, then one file child per referenced file.
                                XmlElement  curResourceNode = docimsmanifest.CreateElement("resource", arrNameSpace[0]);

                                curResourceNode.SetAttribute("identifier", sIdRef);

                                curResourceNode.SetAttribute("type", Constant.sScoType);

                                curResourceNode.SetAttribute("href", sHref.Replace("\\","/"));

                                curResourceNode.SetAttribute("adlcp:"+getAdlcpScormType() , scromType);



                                curResourceNode = createResourceFileNode(sHref,curResourceNode, docimsmanifest);


                                rsNode.AppendChild(curResourceNode);




                            }

                            saveDocimsmanifestNode();
                            //移除资源里的xmlns 属性
                            clearXmlnsAttribuit(rsNode, nsMgr);

                            // Shows the backslash form of the path, not the href stored in the
                            // manifest.
                            txtFilePath.Text = sHref;
                            SetCourseLearnFile(selNode);

                        }
                        else if (IsNewLink)
                        {
                            // Undoes the conversion made before the dialog. Joining the original
                            // split fields gives back the original Tag string.
                            selNode.Image = navLinkImage;
                            selNode.Tag = string.Join(",", arrSelecNodeTag);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请先选中知识点节点！");
            }



        }
#endregion


        private XmlNode getResourcesNode(XmlDocument docimsmanifest, XmlNamespaceManager nsMgr)
        {
            // Returns null when the manifest has no resources section.
            return docimsmanifest.SelectSingleNode("/ns:manifest/ns:resources", nsMgr);
        }

            /// <summary>
            /// 创造每个resource的file子元素 
             /// </summary>
            /// <param name="sHref"></param>
            /// <param name="nodeItem"></param>
            /// <param name="docimsmanifest"></param>
            /// <returns></returns>
        private XmlElement createResourceFileNode(string sHref, XmlElement nodeItem, XmlDocument docimsmanifest)
        {
            XmlElement xe;
            string[] arrNameSpace = getArrNameSpace();
            // Joins the course path and the backslash href into the page's path on disk, whose
            // referenced files are listed by getHTMLReferFiles.
            string filePath = Constant.sCurCoursePath + @"\" + sHref;

            libBase lb = new libBase();
            string[] referencedFiles = lb.getHTMLReferFiles(filePath);
            string folderName = Path.GetDirectoryName(filePath);
            //修改文件名格式为/而不是\

            string  sfolderName = folderName.Replace(Constant.sCurCoursePath +"\\", "");

            string newhref;
            for (int i = 0; i < referencedFiles.Length; i++)
            {
                xe = docimsmanifest.CreateElement("file", arrNameSpace[0]);
                // Continuing the example, the reference images\a.png becomes
                // "SCOs/k1/images/a.png".
                newhref = sfolderName.Replace("\\", "/") + @"/" + referencedFiles[i].Replace("\\", "/");
                xe.SetAttribute("href", newhref.Replace(@"\", "/"));
                // Runs only inside the loop, so a page with no referenced files returns the
                // resource with no file children and no xmlns change.
                nodeItem.RemoveAttribute("xmlns");
                nodeItem.AppendChild(xe);
            }
            return nodeItem;
        }

        //通过SCORM版本来获得对应的ScormType
        private string getAdlcpScormType()
        {
            // Version 0 gives "scormtype" and version 1 gives "scormType". Any other value returns
            // "", so callers build the bare name "adlcp:".
            string adlcpScormType = string.Empty;

            if (Constant.iCurSCORMVer == 0)
            {
                adlcpScormType = "scormtype";
            }
            else if (Constant.iCurSCORMVer == 1)
            {
                adlcpScormType = "scormType";
            }
            return adlcpScormType;
        }

        //创建文件总结点，主要是资源是不是存在
        private XmlNode updateResourceFileNode(string sHref, XmlNode nodeItem, XmlDocument docimsmanifest)
        {
            // Uses the same path and href derivation as createResourceFileNode, but appends to an
            // existing resource node that the caller has already emptied.
            CommonLib.libBase lb = new CommonLib.libBase();
            XmlElement xe;
            string[] arrNameSpace = getArrNameSpace();
            string filePath = Constant.sCurCoursePath + @"\" + sHref;
            string[] referencedFiles = lb.getHTMLReferFiles(filePath);
            string folderName = Path.GetDirectoryName(filePath);
            //修改文件名格式为/而不是\
            string sfolderName = folderName.Replace(Constant.sCurCoursePath + "\\", "");

            string newhref;
            for (int i = 0; i < referencedFiles.Length; i++)
            {
                xe = docimsmanifest.CreateElement("file", arrNameSpace[0]);
                 newhref= sfolderName.Replace(@"\", @"/") + @"/" + referencedFiles[i].Replace("\\","/");//改文件路径，让它变成正确的标准URL连接形式

                xe.SetAttribute("href",newhref);
                 nodeItem.AppendChild(xe);
            }
            return nodeItem;
        }


    }


}
