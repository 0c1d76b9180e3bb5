using System;
using CommonLib;

namespace SiteEditor
{
    partial class eCourseMaker
    {
        /// <summary>
        /// 启用 LinkCourseware 设置知识点学习界面路径
        /// </summary>
        /// <param name="nd"></param>
        private void SetCourseLearnFile(DevComponents.AdvTree.Node nd)
        {
            string sLearnFile = System.IO.Path.GetDirectoryName(BLL.Constant.sCurCoursePath) + "\\skjxx\\llxx.html";

            if (System.IO.File.Exists(sLearnFile))
            {
                DevComponents.AdvTree.Node ndRoot = (DevComponents.AdvTree.Node)tvCourseNav.Nodes[0];
                while (ndRoot.HasChildNodes)
                {
                    ndRoot = ndRoot.Nodes[0];
                }
                if (nd == ndRoot)
                {
                    CommonLib.libBase oLibBase = new CommonLib.libBase();
                    string sImsmanifestPath = BLL.Constant.sCurCourseImsmanifestPath;
                    System.Xml.XmlDocument docimsmanifest = oLibBase.parseXML(sImsmanifestPath);
                    System.Xml.XmlNamespaceManager nsmgr = parseImsmanifestXMLNamespace(docimsmanifest);

                    string[] sInformation = nd.Tag.ToString().Split(',');
                    string sCourseIdentifierRef = sInformation[1];

                    if (sCourseIdentifierRef != "")
                    {
                        System.Xml.XmlNode nResourceImport = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sCourseIdentifierRef + "\"]", nsmgr);

                        if (nResourceImport != null)
                        {
                            string sHref = "../courseware/" + nResourceImport.Attributes["href"].Value.Replace("\\", "/");

                            System.IO.FileStream oFs = new System.IO.FileStream(sLearnFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            System.IO.StreamReader oSr = new System.IO.StreamReader(oFs, System.Text.Encoding.GetEncoding("utf-8"));
                            string sCon = oSr.ReadToEnd();

                            string sBegin = "<tr>";
                            string sEnd = "</tr>";
                            string sReplacement = @"
      <td align=""left"" valign=""top""><div id=""idleftframe""></div></td>
      <td align=""left""  valign=""top""><iframe src=""" + sHref + @""" scrolling=""No"" name=""RightMain"" id=""RightMain""  frameborder=""0"" style=""width:760px;
      height:600px;""></iframe></td>
";
                            
                            sCon = System.Text.RegularExpressions.Regex.Replace(sCon, @"(?<=(" + sBegin + @"))[.\s\S]*?(?=(" + sEnd + @"))", sReplacement);

                            oSr.Close();
                            oFs.Close();

                            System.IO.FileStream oFw = new System.IO.FileStream(sLearnFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                            System.IO.StreamWriter oSw = new System.IO.StreamWriter(oFw, System.Text.Encoding.GetEncoding("utf-8"));
                            oSw.Write(sCon);
                            oSw.Flush();
                            oSw.Close();
                            oSw.Dispose();
                            oFw.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加知识点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandAddKnowledge_Executed(object sender, EventArgs e)
        {
            CommonLib.libBase oLibBase = new CommonLib.libBase();
            string[] sNamespace = getArrNameSpace();
            string sImsmanifestPath = BLL.Constant.sCurCourseImsmanifestPath;
            docimsmanifest = oLibBase.parseXML(sImsmanifestPath);
            System.Xml.XmlNamespaceManager nsmgr = parseImsmanifestXMLNamespace(docimsmanifest);
            bool bUpdate = false; //是否为更新整个course文件夹
            DevComponents.AdvTree.Node nActiveNode = tvCourseNav.SelectedNode;
            if (nActiveNode != null)
            {
                bool updateResource = false; //是否为知识点节点新建资源数据
                System.Windows.Forms.DialogResult oConfirm = System.Windows.Forms.DialogResult.OK;
                string[] sInformation = nActiveNode.Tag.ToString().Split(',');
                string sCourseIdentifier = sInformation[0];
                string sCourseIdentifierRef = sInformation[1];
                string sCourseType = sInformation[2];
                System.Xml.XmlNode nResourceImport = null;

                System.Drawing.Image pCurImageSiteMap = global::SiteEditor.Properties.Resources.sitemap;
                System.Drawing.Image pCurImageFolder = global::SiteEditor.Properties.Resources.vt_folder;
                if (nActiveNode.Text == BLL.Constant.sCurCourseName && Same(nActiveNode.Image, pCurImageFolder))
                {
                    System.Windows.Forms.MessageBox.Show("不能为根节点新建知识点！");
                    oConfirm = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    if (Same(nActiveNode.Image, pCurImageSiteMap))
                    {
                        if (!nActiveNode.HasChildNodes)
                        {
                            oConfirm = System.Windows.Forms.MessageBox.Show("所选节点为非知识点节点！是否确定添加", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                            if (oConfirm == System.Windows.Forms.DialogResult.OK)
                            {
                                updateResource = true;
                                nActiveNode.Image = global::SiteEditor.Properties.Resources.course_learn;
                                string[] sInformation2 = nActiveNode.Tag.ToString().Split(',');
                                sCourseIdentifierRef = oLibBase.generateSCORMIdentifierID((int)BLL.Constant.SCORMIdentifyPrefixE.resIdentify);
                                string sTag = sInformation2[0] + "," + sCourseIdentifierRef + "," + sInformation2[2];
                                nActiveNode.Tag = sTag;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("所选节点为非知识点节点,且有子节点，不能为该节点新建知识点");
                            oConfirm = System.Windows.Forms.DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        //重新抽取出节点标识符的引用id
                        nResourceImport = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sCourseIdentifierRef + "\"]", nsmgr);
                        if (nResourceImport != null)
                        {
                            bUpdate = true;
                            if (nResourceImport.HasChildNodes)
                            {
                                oConfirm = System.Windows.Forms.MessageBox.Show("所选节点已经关联知识点文件！是否确定更新关联为新建知识点", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                            }
                        }
                    }
                    if (oConfirm == System.Windows.Forms.DialogResult.OK)
                    {
                        AddKnowledge oFrm = new AddKnowledge();
                        oFrm.ShowDialog(this);
                        if (oFrm.m_Result == System.Windows.Forms.DialogResult.OK)
                        {
                            
                            string sKnowledgeName = oFrm.m_KnowledgeFolderName;
                            string sScormType = oFrm.m_ScormType;
                            string sHref = "SCOs\\" + sKnowledgeName + "\\index.html";
                            
                            System.Xml.XmlNode nResources = getResourcesNode(nsmgr);
                            // 如果包含，则为使用已定义好的资源id
                            if (bUpdate) //整理文件分组更新标识符节点
                            {
                                nResourceImport = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sCourseIdentifierRef + "\"]", nsmgr);
                                if (nResourceImport != null)
                                {
                                    if (!string.IsNullOrEmpty(sScormType))
                                        nResourceImport.Attributes["adlcp:" + getAdlcpScormType()].Value = sScormType;
                                    if (!string.IsNullOrEmpty(sHref))
                                        nResourceImport.Attributes["href"].Value = sHref.Replace("\\", "/");

                                    while (nResourceImport.ChildNodes.Count > 0)
                                    {
                                        nResourceImport.RemoveChild(nResourceImport.ChildNodes[0]);
                                    }

                                    nResourceImport = updateResourceFileNode(sHref, nResourceImport, docimsmanifest);
                                }
                            }
                            else
                            {
                                if (updateResource)
                                {
                                    System.Xml.XmlNode nOrganizationItem = getOrganizationItemNode(sCourseIdentifier, nsmgr);
                                    System.Xml.XmlAttribute XmlAttr = null;
                                    XmlAttr = docimsmanifest.CreateAttribute("identifierref");
                                    XmlAttr.Value = sCourseIdentifierRef;
                                    nOrganizationItem.Attributes.Append(XmlAttr);
                                }

                                System.Xml.XmlElement rResourceImport = docimsmanifest.CreateElement("resource", sNamespace[0]);
                                rResourceImport.SetAttribute("identifier", sCourseIdentifierRef);
                                rResourceImport.SetAttribute("type", BLL.Constant.sScoType);
                                rResourceImport.SetAttribute("href", sHref.Replace("\\", "/"));
                                rResourceImport.SetAttribute("adlcp:scormtype", sScormType);

                                rResourceImport = createResourceFileNode(sHref, rResourceImport, docimsmanifest);
                                nResources.AppendChild(rResourceImport);
                            }
                            saveDocimsmanifestNode();
                            clearXmlnsAttribuit(nResources, nsmgr);
                            txtFilePath.Text = sHref;
                            SetCourseLearnFile(nActiveNode);
                        }
                        else if (updateResource)
                        {
                            // Cancelled: the node is a navigation node again.
                            nActiveNode.Image = pCurImageSiteMap;
                            nActiveNode.Tag = string.Join(",", sInformation);
                        }
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请先选中知识点节点！");
            }
        }

        /// <summary>
        /// 获取资源节点
        /// </summary>
        /// <param name="docimsmanifest"></param>
        /// <returns></returns>
        private System.Xml.XmlNode getResourcesNode(System.Xml.XmlDocument docimsmanifest, System.Xml.XmlNamespaceManager nsMgr)
        {
            return docimsmanifest.SelectSingleNode("/ns:manifest/ns:resources", nsMgr);
        }

        /// <summary>
        /// 创建知识单元资源子节点
        /// </summary>
        /// <param name="sHref">href路径</param>
        /// <param name="nodeItem">资源节点</param>
        /// <returns></returns>
        private System.Xml.XmlElement createResourceFileNode(string sHref, System.Xml.XmlElement nodeItem, System.Xml.XmlDocument docimsmanifest)
        {
            System.Xml.XmlElement pFile;
            string[] sNamespace = getArrNameSpace();
            //获取要生成出的知识点index网页的路径
            string sKnowledgeFilePath = BLL.Constant.sCurCoursePath + "\\" + sHref;
            CommonLib.libBase oLib = new CommonLib.libBase();
            string[] sKnowledgeFiles = oLib.getHTMLReferFiles(sKnowledgeFilePath);
            string directoryName = System.IO.Path.GetDirectoryName(sKnowledgeFilePath);
            // The course folder is cut off by its length: GetDirectoryName writes the system's separator after it.
            string workspace = directoryName.Substring(BLL.Constant.sCurCoursePath.Length + 1); //导入知识点包的工作空间
            string fileHref;

            //创建file子节点资源
            for (int i = 0; i < sKnowledgeFiles.Length; i++)
            {
                pFile = docimsmanifest.CreateElement("file", sNamespace[0]);
                fileHref = workspace.Replace("\\", "/") + "/" + sKnowledgeFiles[i].Replace("\\", "/");
                pFile.SetAttribute("href", fileHref.Replace("\\", "/"));

                nodeItem.RemoveAttribute("xmlns");
                nodeItem.AppendChild(pFile);
            }

            return nodeItem;

        }

        /// <summary>
        /// 获取adlcp节点的scorm属性名字（scormType或scormtype）
        /// </summary>
        /// <returns></returns>
        private string getAdlcpScormType()
        {
            string sAdlcpScormType = string.Empty;
            if (BLL.Constant.iCurSCORMVer == (int)BLL.Constant.enumSCORMVer.scorm12)
            {
                sAdlcpScormType = "scormtype";

            }
            else if (BLL.Constant.iCurSCORMVer == (int)BLL.Constant.enumSCORMVer.scorm2004)
            {
                sAdlcpScormType = "scormType";
            }
            return sAdlcpScormType;
        }

        /// <summary>
        /// 更新知识单元导入资源子节点
        /// </summary>
        /// <param name="sHref">href路径</param>
        /// <param name="nodeItem">资源节点</param>
        /// <param name="docimsmanifest">imsmanifest文档</param>
        /// <returns></returns>
        private System.Xml.XmlNode updateResourceFileNode(string sHref, System.Xml.XmlNode nodeItem, System.Xml.XmlDocument docimsmanifest)
        {
            CommonLib.libBase oLib = new CommonLib.libBase();
            System.Xml.XmlElement pFile;
            string[] sNamespace = getArrNameSpace();
            //获取要生成出的知识点index网页的路径
            string sKnowledgeFilePath = BLL.Constant.sCurCoursePath + "\\" + sHref;
            string[] sKnowledgeFiles = oLib.getHTMLReferFiles(sKnowledgeFilePath);
            string directoryName = System.IO.Path.GetDirectoryName(sKnowledgeFilePath);
            // The course folder is cut off by its length: GetDirectoryName writes the system's separator after it.
            string workspace = directoryName.Substring(BLL.Constant.sCurCoursePath.Length + 1); //导入知识点包的工作空间
            string fileHref;

            //创建file子节点资源
            for (int i = 0; i < sKnowledgeFiles.Length; i++)
            {
                pFile = docimsmanifest.CreateElement("file", sNamespace[0]);
                fileHref = workspace.Replace("\\", "/") + "/" + sKnowledgeFiles[i].Replace("\\", "/");
                pFile.SetAttribute("href", fileHref.Replace("\\", "/"));

                nodeItem.AppendChild(pFile);
            }

            return nodeItem;
        }

        /// <summary>
        /// 关联导入新知识点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandImportKnowledge_Executed(object sender, EventArgs e)
        {
            CommonLib.libBase oLibBase = new CommonLib.libBase();
            string[] sNamespace = getArrNameSpace();
            string sImsmanifestPath = BLL.Constant.sCurCourseImsmanifestPath;
            docimsmanifest = oLibBase.parseXML(sImsmanifestPath);
            System.Xml.XmlNamespaceManager nsmgr = parseImsmanifestXMLNamespace(docimsmanifest);
            bool bUpdate = false; //是否为更新整个course文件夹
            DevComponents.AdvTree.Node nActiveNode = tvCourseNav.SelectedNode;
            if (nActiveNode != null)
            {
                bool updateResource = false; //是否为知识点节点新建资源数据
                System.Windows.Forms.DialogResult oConfirm = System.Windows.Forms.DialogResult.OK;
                string[] sInformation = nActiveNode.Tag.ToString().Split(',');
                string sCourseIdentifier = sInformation[0];
                string sCourseIdentifierRef = sInformation[1];
                string sCourseType = sInformation[2];
                System.Xml.XmlNode nResourceImport = null;

                System.Drawing.Image pCurImageSiteMap = global::SiteEditor.Properties.Resources.sitemap;
                System.Drawing.Image pCurImageFolder = global::SiteEditor.Properties.Resources.vt_folder;
                if (nActiveNode.Text == BLL.Constant.sCurCourseName && Same(nActiveNode.Image, pCurImageFolder))
                {
                    System.Windows.Forms.MessageBox.Show("不能为根节点关联导入的知识点！");
                    oConfirm = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    if (Same(nActiveNode.Image, pCurImageSiteMap))
                    {
                        if (!nActiveNode.HasChildNodes)
                        {
                            oConfirm = System.Windows.Forms.MessageBox.Show("所选节点为非知识点节点！是否确定关联导入的知识点", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                            if (oConfirm == System.Windows.Forms.DialogResult.OK)
                            {
                                updateResource = true;
                                nActiveNode.Image = global::SiteEditor.Properties.Resources.course_learn;
                                string[] sInformation2 = nActiveNode.Tag.ToString().Split(',');
                                sCourseIdentifierRef = oLibBase.generateSCORMIdentifierID((int)BLL.Constant.SCORMIdentifyPrefixE.resIdentify);
                                string sTag = sInformation2[0] + "," + sCourseIdentifierRef + "," + sInformation2[2];
                                nActiveNode.Tag = sTag;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("所选节点为非知识点节点,且有子节点，不能为该节点新建知识点");
                            oConfirm = System.Windows.Forms.DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        //重新抽取出节点标识符的引用id
                        nResourceImport = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sCourseIdentifierRef + "\"]", nsmgr);
                        if (nResourceImport != null)
                        {
                            bUpdate = true;
                            if (nResourceImport.HasChildNodes)
                            {
                                oConfirm = System.Windows.Forms.MessageBox.Show("所选节点已经关联知识点文件！是否确定更新关联为导入的知识点", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                            }
                        }
                    }
                    if (oConfirm == System.Windows.Forms.DialogResult.OK)
                    {
                        ImportKnowledge oFrm = new ImportKnowledge();
                        oFrm.ShowDialog(this);
                        if (oFrm.m_Result == System.Windows.Forms.DialogResult.OK)
                        {
                            string sKnowledgeName = oFrm.m_KnowledgeFolderName;
                            string sScormType = oFrm.m_ScormType;
                            string sKnowledgePath = oFrm.m_ImportKnowledgePath;
                            string sKnowledgeFileName = System.IO.Path.GetFileName(sKnowledgePath);
                            string sTargetKnowledgeHref = "SCOs\\" + sKnowledgeName + "\\" + sKnowledgeFileName;

                            System.Xml.XmlNode nResources = getResourcesNode(nsmgr);

                            if (bUpdate) //整理文件分组更新标识符节点
                            {
                                nResourceImport = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sCourseIdentifierRef + "\"]", nsmgr);
                                if (nResourceImport != null)
                                {
                                    if (!string.IsNullOrEmpty(sScormType))
                                        nResourceImport.Attributes["adlcp:" + getAdlcpScormType()].Value = sScormType;
                                    if (!string.IsNullOrEmpty(sTargetKnowledgeHref))
                                        nResourceImport.Attributes["href"].Value = sTargetKnowledgeHref.Replace("\\", "/");

                                    while (nResourceImport.ChildNodes.Count > 0)
                                    {
                                        nResourceImport.RemoveChild(nResourceImport.ChildNodes[0]);
                                    }

                                    nResourceImport = updateResourceFileNode(sTargetKnowledgeHref, nResourceImport, docimsmanifest);
                                }
                            }
                            else
                            {
                                if (updateResource)
                                {
                                    System.Xml.XmlNode nOrganizationItem = getOrganizationItemNode(sCourseIdentifier, nsmgr);
                                    System.Xml.XmlAttribute XmlAttr = null;
                                    XmlAttr = docimsmanifest.CreateAttribute("identifierref");
                                    XmlAttr.Value = sCourseIdentifierRef;
                                    nOrganizationItem.Attributes.Append(XmlAttr);
                                }

                                System.Xml.XmlElement rResourceImport = docimsmanifest.CreateElement("resource", sNamespace[0]);
                                rResourceImport.SetAttribute("identifier", sCourseIdentifierRef);
                                rResourceImport.SetAttribute("type", BLL.Constant.sScoType);
                                rResourceImport.SetAttribute("href", sTargetKnowledgeHref.Replace("\\", "/"));
                                rResourceImport.SetAttribute("adlcp:scormtype", sScormType);

                                rResourceImport = createResourceFileNode(sTargetKnowledgeHref, rResourceImport, docimsmanifest);
                                nResources.AppendChild(rResourceImport);
                            }
                            saveDocimsmanifestNode();
                            clearXmlnsAttribuit(nResources, nsmgr);
                            txtFilePath.Text = sTargetKnowledgeHref;
                            SetCourseLearnFile(nActiveNode);
                        }
                        else if (updateResource)
                        {
                            // Cancelled: the node is a navigation node again.
                            nActiveNode.Image = pCurImageSiteMap;
                            nActiveNode.Tag = string.Join(",", sInformation);
                        }
                    }
                }
                tvCourseNav.SelectedNode = nActiveNode;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请先选中欲关联导入知识点的节点！");
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (resultCheckDog)
            {
                System.Windows.Forms.DialogResult oResult = System.Windows.Forms.DialogResult.OK;
                if (tabStripFile.Tabs.Count > 0)
                {
                    oResult = System.Windows.Forms.MessageBox.Show("关闭前请确认保存当前所有编辑的文档，是否退出？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                    if (oResult == System.Windows.Forms.DialogResult.OK)
                    {
                        Program.allClose = true;
                        Dispose();
                    }
                }
                else
                {
                    Dispose();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("加密验证失败！请查看帮助文档", "错误");
            }
        }

        #region 开发新增方法

        /// <summary>
        /// 关联课件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommand_LinkCourse_Executed(object sender, EventArgs e)
        {
            //确认已经关联课件
            bool bHasCourseWare = false;
            System.Windows.Forms.DialogResult resultCheck = System.Windows.Forms.DialogResult.OK;
            string CourseFolder = Program.currentSitePath + @"\courseware";
            string[] allFile = new string[] { };
            if (System.IO.Directory.Exists(CourseFolder))
            {
                allFile = System.IO.Directory.GetFiles(CourseFolder);
            }
            if (allFile.Length > 0)
            {
                foreach (string item in allFile)
                {
                    if (item.ToLower().Contains("imsmanifest"))
                    {
                        bHasCourseWare = true;
                        break;
                    }
                }
            }
            if (bHasCourseWare)
            {
                resultCheck = System.Windows.Forms.MessageBox.Show("课程网站已经关联课件，是否确定关联新的课件", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
            }

            if (resultCheck == System.Windows.Forms.DialogResult.OK)
            {
                LinkCourse frmLinkCourse = new LinkCourse();
                frmLinkCourse.ShowDialog(this);
                if (frmLinkCourse.dr == System.Windows.Forms.DialogResult.OK)
                {
                    //课件学习页面更新
                    CommonLib.libBase oLib = new CommonLib.libBase();
                    string sLearnIndexPath = Program.currentSitePath + @"\skjxx\llxx.html";
                    string sCourseIdentifierRef = string.Empty;

                    // The linked package becomes the current one, with its version and title.
                    BLL.Constant.sCurCoursePath = Program.currentSitePath + @"\courseware";
                    BLL.Constant.sCurCourseImsmanifestPath = BLL.Constant.sCurCoursePath + @"\imsmanifest.xml";
                    SetCourseVersionAndName();
                    //打开课程目录下的imsmanifest.xml文件
                    System.Xml.XmlDocument docCurCourseImsmanifest = new System.Xml.XmlDocument();
                    System.Xml.XmlElement nCurCourseImsmanifest = null;

                    docCurCourseImsmanifest.Load(BLL.Constant.sCurCourseImsmanifestPath);
                    nCurCourseImsmanifest = docCurCourseImsmanifest.DocumentElement;
                    int SCORMVer = oLib.getSCORMVersion(BLL.Constant.sCurCourseImsmanifestPath);
                    if (SCORMVer == 0)
                    {
                        System.Xml.XmlNode courseNode = nCurCourseImsmanifest.ChildNodes[0].ChildNodes[0].ChildNodes[1];
                        if (courseNode != null)
                        {
                            while (courseNode.HasChildNodes && courseNode.ChildNodes.Count > 1)
                            {
                                courseNode = courseNode.ChildNodes[1];
                            }
                            if (courseNode != null)
                                sCourseIdentifierRef = courseNode.Attributes["identifierref"].Value;
                        }
                    }
                    else if (SCORMVer == 1)
                    {
                        System.Xml.XmlNode courseNode = nCurCourseImsmanifest.ChildNodes[1].ChildNodes[0].ChildNodes[1];
                        if (courseNode != null)
                        {
                            while (courseNode.HasChildNodes && courseNode.ChildNodes.Count > 1)
                            {
                                courseNode = courseNode.ChildNodes[1];
                            }
                            if (courseNode != null)
                                sCourseIdentifierRef = courseNode.Attributes["identifierref"].Value;
                        }
                    }

                    if (sCourseIdentifierRef != "")
                    {
                        
                        System.Xml.XmlNode itemCurNode = null;
                        System.Xml.XmlNode resourceNode = null;
                        foreach (System.Xml.XmlNode oSubNode in nCurCourseImsmanifest.ChildNodes)
                        {
                            if (oSubNode.Name == "resources")
                            {
                                itemCurNode = oSubNode;
                                break;
                            }
                        }
                        if (itemCurNode != null)
                        {
                            foreach (System.Xml.XmlNode oItemNode in itemCurNode.ChildNodes)
                            {
                                if (oItemNode.Attributes["identifier"].Value == sCourseIdentifierRef)
                                {
                                    resourceNode = oItemNode;
                                    break;
                                }
                            }
                        }
                        if (resourceNode != null)
                        {
                            string sHref = "../courseware/" + resourceNode.Attributes["href"].Value.Replace("\\", "/");

                            System.IO.FileStream oFs = new System.IO.FileStream(sLearnIndexPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            System.IO.StreamReader oSr = new System.IO.StreamReader(oFs, System.Text.Encoding.GetEncoding("utf-8"));
                            string sCon = oSr.ReadToEnd();

                            string sBegin = "<div id=\"fcolumnright\">";
                            string sEnd = "</div>";
                            string sReplacement = @"
      <iframe src=""" + sHref + @""" scrolling=""No"" name=""RightMain"" id=""RightMain""  frameborder=""0"" style=""width:760px;
      height:600px;""></iframe>
";

                            sCon = System.Text.RegularExpressions.Regex.Replace(sCon, @"(?<=(" + sBegin + @"))[.\s\S]*?(?=(" + sEnd + @"))", sReplacement);

                            oSr.Close();
                            oFs.Close();

                            System.IO.FileStream oFw = new System.IO.FileStream(sLearnIndexPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                            System.IO.StreamWriter oSw = new System.IO.StreamWriter(oFw, System.Text.Encoding.GetEncoding("utf-8"));
                            oSw.Write(sCon);
                            oSw.Flush();
                            oSw.Close();
                            oSw.Dispose();
                            oFw.Dispose();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 读取当前课件包的SCORM版本和课程名称（sCurCourseImsmanifestPath）
        /// </summary>
        private void SetCourseVersionAndName()
        {
            CommonLib.libBase oLib = new CommonLib.libBase();
            // 1.2 holds organizations first, 2004 second (after metadata); the title is the
            // organization's first child.
            BLL.Constant.iCurSCORMVer = oLib.getSCORMVersion(BLL.Constant.sCurCourseImsmanifestPath) == 1 ? 1 : 0;
            BLL.Constant.sCurCourseName = oLib.parseXML(BLL.Constant.sCurCourseImsmanifestPath).DocumentElement.ChildNodes[BLL.Constant.iCurSCORMVer].ChildNodes[0].ChildNodes[0].InnerText;
        }

        private void AppCommand_About_Executed(object sender, EventArgs e)
        {
            About aboutFrm = new About();
            aboutFrm.Show();
        }
        #endregion


        /// <summary>
        /// 清理资源和时。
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
    }
}
