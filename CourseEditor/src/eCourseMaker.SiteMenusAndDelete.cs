/*
 * Regenerates the navigation markup of a static course site from the tvCourseNav tree, and deletes
 * or reorders nodes of that tree for both the site tab and the course-manifest tab. Each site
 * node's Tag is a comma-separated record read by position: type, name, vist, path, address, refs.
 * Deletion logic branches on type 0 to 3 and on vist. SiteDeleteNode removes a node and rewrites
 * ancestor addresses that pointed at a removed first child. It then optionally deletes linked
 * files and rebuilds index.html, include/header.shtml and a *_frame.html through UpdateIndex and
 * UpdateFrameFile, which overwrite the text between fixed HTML markers. CourseDeleteNode instead
 * reloads the manifest, removes the organization item and the resource entries it references, and
 * saves it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using BLL;
using CommonLib;

namespace CourseEditor
{
    public partial class eCourseMaker : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// 更新网站主页面的导航列表
        /// </summary>
        private void UpdateIndex()
        {
            // stLeft collects the list items for index.html and stRight the same items for
            // include/header.shtml. They differ only in the "../" prefix on every stRight link and
            // in stRight never marking an item li_action.
            StringBuilder stLeft = new StringBuilder();
            StringBuilder stRight = new StringBuilder();
            DevComponents.AdvTree.NodeCollection nodes = tvCourseNav.Nodes;
            DevComponents.AdvTree.Node node1 = null;
            // Only top-level nodes whose type field is "0" contribute, and their direct children
            // become the menu entries in tree order. If several such nodes exist, all their
            // children are appended to the same two lists.
            foreach (DevComponents.AdvTree.Node node in nodes)
            {
                String sNodeTag = node.Tag.ToString();
                if (sNodeTag.Split(',')[0] == "0")
                {
                    node1 = node;

                    if (node1.Nodes.Count > 0)
                    {
                        for (int i = 0; i < node1.Nodes.Count; i++)
                        {
                            DevComponents.AdvTree.Node node2 = node1.Nodes[i];
                            String sNode2Tag = node2.Tag.ToString();
                            // The tag fields are read by position, so a child tag with fewer than
                            // five comma-separated fields throws IndexOutOfRangeException here.
                            string[] tag = sNode2Tag.Split(',');

                            string type = tag[0].ToString();
                            string name = tag[1].ToString();
                            string vist = tag[2].ToString();
                            string path = tag[3].ToString();
                            string address = tag[4].ToString();
                            // Stored addresses use Windows separators and are turned into URL
                            // slashes, e.g. "ch1\ch1_frame.html" becomes "ch1/ch1_frame.html".
                            address = address.Replace(@"\", "/");
                            string nav = string.Empty;
                            // The ids are zero-padded to two digits: i = 0 gives nav01, i = 8
                            // gives nav09, and i = 9 gives nav10.
                            if (i < 9)
                            {
                                nav = "nav0" + (i + 1).ToString();
                            }
                            else
                            {
                                nav = "nav" + (i + 1).ToString();
                            }

                            // Only the first entry written to index.html gets the li_action class.
                            // Every entry in header.shtml stays li_normal.
                            if (i == 0)
                            {
                                // An entry of type 1 with vist 3 does not follow its address. Its
                                // link calls call_openWindow on skjxx/jhyd.html, or on
                                // ../skjxx/jhyd.html for the header copy.
                                if (type == "1" && vist == "3")
                                {

                                    stLeft.Append(" \r\n<li class=\"li_action\" id=\"" + nav + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + name + "</a></li>");
                                    stRight.Append(" \r\n<li class=\"li_normal\" id=\"" + nav + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + name + "</a></li>");
                                }
                                else
                                {
                                    stLeft.Append(" \r\n<li class=\"li_action\" id=\"" + nav + "\"><a href=\"" + address + "\">" + name + "</a></li>");
                                    stRight.Append(" \r\n<li class=\"li_normal\" id=\"" + nav + "\"><a href=\"../" + address + "\">" + name + "</a></li>");
                                }
                            }
                            else
                            {
                                if (type == "1" && vist == "3")
                                {
                                    stLeft.Append(" \r\n<li class=\"li_normal\" id=\"" + nav + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + name + "</a></li>");
                                    stRight.Append(" \r\n<li class=\"li_normal\" id=\"" + nav + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + name + "</a></li>");
                                }
                                else
                                {
                                    stLeft.Append(" \r\n<li class=\"li_normal\" id=\"" + nav + "\"><a href=\"" + address + "\">" + name + "</a></li>");
                                    stRight.Append(" \r\n<li class=\"li_normal\" id=\"" + nav + "\"><a href=\"../" + address + "\">" + name + "</a></li>");
                                }
                            }

                        }
                    }
                }
            }

            //1. 更新首页文件
            String indexpath = Program.currentSitePath + "\\index.html";
            // The file is read completely and closed before it is reopened for writing, because
            // FileMode.Create truncates it. A missing index.html makes FileMode.Open throw
            // FileNotFoundException.
            FileStream fileStream = new FileStream(indexpath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fileStream, Encoding.GetEncoding("utf-8"));
            String rs12 = sr.ReadToEnd();
            String st1 = "<ul>";
            String st2 = "</ul>";
            // The lookbehind and lookahead keep the markers and replace only the text between
            // them. The lazy *? stops at the first </ul> after a <ul>, and Regex.Replace does this
            // for every <ul>…</ul> span in the file. [.\s\S] matches any character, including line
            // breaks.
            rs12 = Regex.Replace(rs12, @"(?<=(" + st1 + "))[.\\s\\S]*?(?=(" + st2 + "))", stLeft.ToString());
            sr.Close();
            fileStream.Close();
            // FileMode.Create truncates the existing file, so the whole rewritten text replaces
            // the old content.
            FileStream file = new FileStream(indexpath, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(file, Encoding.GetEncoding("utf-8"));
            sw.Write(rs12);
            sw.Flush();
            sw.Close();
            sw.Dispose();
            file.Dispose();

            //2更新网站编辑模板
            String modelpath = Program.currentSitePath + "\\include\\header.shtml";
            // The header template is rewritten in the same read-all, truncate, write sequence as
            // index.html. The file must already exist.
            FileStream fileStream2 = new FileStream(modelpath, FileMode.Open, FileAccess.Read);
            StreamReader sr2 = new StreamReader(fileStream2, Encoding.GetEncoding("utf-8"));
            String rs123 = sr2.ReadToEnd();
            String st3 = "<div id=\"fnav\">";
            String st4 = "</div>";
            // Everything between <div id="fnav"> and the first following </div> is replaced,
            // including the old list. For this reason the new items are wrapped in a fresh <ul>.
            rs123 = Regex.Replace(rs123, @"(?<=(" + st3 + "))[.\\s\\S]*?(?=(" + st4 + "))", "\r\n<ul>" + stRight.ToString() + "\r\n</ul>\r\n");
            sr2.Close();
            fileStream2.Close();
            FileStream file2 = new FileStream(modelpath, FileMode.Create, FileAccess.Write);
            StreamWriter sw2 = new StreamWriter(file2, Encoding.GetEncoding("utf-8"));
            sw2.Write(rs123);
            sw2.Flush();
            sw2.Close();
            sw2.Dispose();
            file2.Dispose();
        }
        /// <summary>
        /// 更新章节文件
        /// </summary>
        /// <param name="firstParenNd"></param>
        private void UpdateFrameFile(DevComponents.AdvTree.Node firstParenNd)
        {
            // Builds a two-level list: each child of firstParenNd becomes a top item, and each
            // grandchild becomes a nested item. Deeper descendants are not written.
            StringBuilder st = new StringBuilder();
            st.Append("\r\n<ul id=\"Tree2\">\r\n");
            // depth is the number of direct children. Zero leaves an empty <ul id="Tree2"> that
            // still replaces the old list.
            int depth = firstParenNd.Nodes.Count;
            string KNodeName = string.Empty;
            string KNodeVist = string.Empty;
            string KNodePath = string.Empty;
            string KNodeAddr = string.Empty;
            string KNodeRefs = string.Empty;
            if (depth > 0)
            {
                for (int i = 0; i < depth; i++)
                {
                    DevComponents.AdvTree.Node tempKNode = firstParenNd.Nodes[i];
                    // The name comes from field 1 and the link from field 4. Unlike UpdateIndex,
                    // backslashes in the address are not converted.
                    KNodeName = tempKNode.Tag.ToString().Split(',')[1].ToString();
                    KNodeRefs = tempKNode.Tag.ToString().Split(',')[4].ToString();
                    KNodeAddr = KNodeRefs;
                    if (tempKNode.HasChildNodes)//有子节点
                    {
                        // The first child gets Menu1_Active, and in every nested list the first
                        // entry gets Active.
                        if (i == 0)
                        {
                            st.Append("\r\n<li class=\"Menu1_Active\"><span><a href=\"" + KNodeAddr + "\">" + KNodeName + "</a></span>\r\n<ul>");
                        }
                        else
                        {
                            st.Append("\r\n<li><span><a href=\"" + KNodeAddr + "\">" + KNodeName + "</a></span>\r\n<ul>");
                        }
                        for (int j = 0; j < tempKNode.Nodes.Count; j++)
                        {
                            DevComponents.AdvTree.Node childN = tempKNode.Nodes[j];

                            string tempChildName = childN.Tag.ToString().Split(',')[1].ToString();

                            string tempChildAddr = childN.Tag.ToString().Split(',')[4].ToString();
                            if (j == 0)
                            {
                                st.Append("\r\n<li class=\"Active\"><a href=\"" + tempChildAddr + "\">" + tempChildName + "</a></li>");
                            }
                            else
                            {
                                st.Append("\r\n<li><a href=\"" + tempChildAddr + "\">" + tempChildName + "</a></li>");
                            }
                        }
                        st.Append("\r\n</ul>\r\n</li>\r\n");
                    }
                    else
                    {
                        if (i == 0)
                        {
                            st.Append("\r\n<li class=\"Menu1_Active\"><span><a href=\"" + KNodeAddr + "\">" + KNodeName + "</a></span></li>\r\n");
                        }
                        else
                        {
                            st.Append("\r\n<li><span><a href=\"" + KNodeAddr + "\">" + KNodeName + "</a></span></li>\r\n");
                        }
                    }
                }
            }
            st.Append("\r\n</ul>\r\n");
            // The frame file path is derived from field 3 of the parent's tag: that folder, plus
            // its last segment, plus "_frame.html". For example, "D:\site\ch1" gives
            // "D:\site\ch1\ch1_frame.html".
            KNodePath = firstParenNd.Tag.ToString().Split(',')[3];
            string ss1 = Path.GetFileName(KNodePath);
            String sFrameHtmlPath = KNodePath + "\\" + ss1 + "_frame.html";
            FileStream fileStream = new FileStream(sFrameHtmlPath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fileStream, Encoding.GetEncoding("utf-8"));
            String rs12 = sr.ReadToEnd();
            // The marker has two spaces between div and id and must match the file text exactly.
            // Otherwise nothing is replaced and the file is rewritten unchanged.
            String st1 = "<div  id=\"leftnav\">";
            String st2 = "</div>";
            String s2 = st.ToString();
            // The lazy match ends at the first </div> after the marker. The generated list
            // contains no </div>, so a later call finds the same span again.
            rs12 = Regex.Replace(rs12, @"(?<=(" + st1 + "))[.\\s\\S]*?(?=(" + st2 + "))", s2);
            sr.Close();
            fileStream.Close();
            FileStream file = new FileStream(sFrameHtmlPath, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(file, Encoding.GetEncoding("utf-8"));
            sw.Write(rs12);
            sw.Flush();
            sw.Close();
            sw.Dispose();
            file.Dispose();
        }
        private void UpdateCssFile()
        {
            // The item width is the total width divided by the number of children of the first
            // top-level node, minus 5. For example, 900 / 6 - 5 = 145, written as "145px". Integer
            // division truncates, so 1000 / 6 - 5 = 161. The first top-level node must have at
            // least one child, or the division throws DivideByZeroException.
            int allNavWidth = Program.currentSiteNavTotleWidth;
            int firstNavCount = tvCourseNav.Nodes[0].Nodes.Count;
            int w = allNavWidth / firstNavCount - 5;
            //更新页面编辑模板样式
            String cssFile1 = Program.currentSitePath + "\\css\\frame.css";
            FileStream fileStream1 = new FileStream(cssFile1, FileMode.Open, FileAccess.Read);
            StreamReader sr1 = new StreamReader(fileStream1, Encoding.GetEncoding("utf-8"));
            string rs1 = sr1.ReadToEnd();
            String s1 = "li.li_normal { width:";
            String s2 = ";";
            // The text between "li.li_normal { width:" and the next ";" is replaced, so " 120px"
            // becomes "145px". The marker, including its single spaces, must match frame.css
            // exactly for any change to happen.
            rs1 = Regex.Replace(rs1, @"(?<=(" + s1 + "))[.\\s\\S]*?(?=(" + s2 + "))", w.ToString() + "px");
            String s3 = "li.li_action { width:";
            String s4 = ";";
            // li_action gets the same width, so the highlighted first menu entry is as wide as the
            // others.
            rs1 = Regex.Replace(rs1, @"(?<=(" + s3 + "))[.\\s\\S]*?(?=(" + s4 + "))", w.ToString() + "px");
            sr1.Close();
            fileStream1.Close();
            FileStream file1 = new FileStream(cssFile1, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(file1, Encoding.GetEncoding("utf-8"));
            sw.Write(rs1);
            sw.Flush();
            sw.Close();
            sw.Dispose();
            file1.Dispose();
        }
        private void AppCommandDeleteNode_Executed(object sender, EventArgs e)
        {
            // Nothing happens without a selection. CurrentEditTab 0 routes to SiteDeleteNode, 1
            // routes to CourseDeleteNode, and any other value does nothing.
            if (tvCourseNav.SelectedNode != null)
            {
                if (CurrentEditTab == 0)
                {
                    SiteDeleteNode();
                }
                else if (CurrentEditTab == 1)
                {
                    CourseDeleteNode();
                }
            }
        }

        private void SiteDeleteNode()
        {
            DevComponents.AdvTree.Node tNode = tvCourseNav.SelectedNode;
            // pNode is used after removal to update ancestors. Every path that reaches that code
            // has a type other than "0", so the node is below the root.
            DevComponents.AdvTree.Node pNode = tNode.Parent;
            String sTreeTagStr = tNode.Tag.ToString();
            // The tag here must have at least six fields, because refs at index 5 is read
            // unconditionally.
            string[] sstrtag = sTreeTagStr.Split(',');

            string type = sstrtag[0].ToString();
            string name = sstrtag[1].ToString();
            string vist = sstrtag[2].ToString();
            string path = sstrtag[3].ToString();
            string address = sstrtag[4].ToString();
            string refs = sstrtag[5].ToString();
            // Type 0, type 1 with vist 1 and type 1 with vist 2 are refused. Types 2 and 3, and
            // type 1 with any other vist, go on to deletion.
            if (type == "0")
            {
                MessageBox.Show("该节点是课程根节点，不能删除！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (type == "1" && vist == "1")
            {
                MessageBox.Show(@"节点""" + name + @"""不能删除！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (type == "1" && vist == "2")
            {
                MessageBox.Show(@"该课程网站创建了课件，节点""" + name + @"""不能删除！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                ////1.0 更新树后更新网站导航列表

                bool bisFirstNode = false;
                // This must be captured before Remove, because afterwards pNode.Nodes[0] is the
                // next sibling. It decides whether ancestor addresses that point at the first
                // child need rewriting.
                if (pNode.Nodes[0] == tNode)
                {
                    bisFirstNode = true;
                }

                string currenttab = txtFilePath.Text;
                // The edit check uses the path in txtFilePath, the file shown in the editor field,
                // not the files of the node being deleted.
                if (!NodeIsEdit(currenttab))
                {
                    DialogResult dr = MessageBox.Show("是否删除该节点？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.OK)
                    {
                        // The tree node is removed before the file question is asked. Cancelling
                        // the second dialog keeps the tree change but leaves the files on disk.
                        tvCourseNav.SelectedNode.Remove();

                        // Clearing these paths means later manifest work, such as CourseDeleteNode
                        // loading sCurCourseImsmanifestPath, sees empty paths.
                        if (vist == "2")
                        {
                            Constant.sCurCourseImsmanifestPath = "";
                            Constant.sCurCoursePath = "";
                        }
                        if (type == "2")//（章）
                        {
                            if (bisFirstNode)
                            {
                                string[] partenttag = pNode.Tag.ToString().Split(',');
                                // The parent's address has the form prefix=page. Only the text
                                // before the first '=' is kept, and the page part is replaced. For
                                // example, "p=a.html" with "b.html" now first becomes "p=b.html".
                                string[] partentHref = partenttag[4].Split('=');
                                string childNodeHref = string.Empty;
                                // HasChildNodes is read after Remove, so it reflects the siblings
                                // left. When none remain, the placeholder xxx.html is linked, and
                                // the file deletion below never removes that placeholder.
                                if (pNode.HasChildNodes)
                                {
                                    childNodeHref = partentHref[0].ToString() + "=" + pNode.Nodes[0].Tag.ToString().Split(',')[4];
                                    pNode.Tag = partenttag[0] + "," + partenttag[1] + "," + partenttag[2] + "," + partenttag[3] + "," + childNodeHref + "," + partenttag[5];
                                }
                                else
                                {
                                    childNodeHref = partentHref[0].ToString() + "=" + "xxx.html";
                                    pNode.Tag = partenttag[0] + "," + partenttag[1] + "," + partenttag[2] + "," + partenttag[3] + "," + childNodeHref + "," + partenttag[5];
                                }
                            }

                        }
                        if (type == "3")//（节）
                        {
                            if (bisFirstNode)
                            {
                                string[] partenttag = pNode.Tag.ToString().Split(',');
                                string childNodeHref = string.Empty;
                                if (pNode.HasChildNodes)
                                {
                                    // For a section, the chapter's address becomes the first
                                    // remaining section's address itself, with no prefix.
                                    childNodeHref = pNode.Nodes[0].Tag.ToString().Split(',')[4];
                                    pNode.Tag = partenttag[0] + "," + partenttag[1] + "," + partenttag[2] + "," + partenttag[3] + "," + childNodeHref + "," + partenttag[5];
                                }
                                else
                                {
                                    childNodeHref = "xxx.html";
                                    pNode.Tag = partenttag[0] + "," + partenttag[1] + "," + partenttag[2] + "," + partenttag[3] + "," + childNodeHref + "," + partenttag[5];
                                }

                                //第一节第一个知识点删除了。节点上移
                                DevComponents.AdvTree.Node ppNode = pNode.Parent;
                                // If the chapter is also first under its parent, the top node's
                                // prefix=page address is rebuilt from the chapter's new address.
                                // For example, "p=a.html" becomes "p=b.html", so the top menu link
                                // follows the new first section.
                                if (ppNode.Nodes[0] == pNode)
                                {
                                    string strppTag = ppNode.Tag.ToString();
                                    string[] sppTagArr = strppTag.Split(',');
                                    string[] partentHref = sppTagArr[4].Split('=');
                                    childNodeHref = partentHref[0].ToString() + "=" + pNode.Tag.ToString().Split(',')[4];
                                    ppNode.Tag = sppTagArr[0] + "," + sppTagArr[1] + "," + sppTagArr[2] + "," + sppTagArr[3] + "," + childNodeHref + "," + sppTagArr[5];
                                }

                            }
                        }




                        //2.0 删除关联文件

                        DialogResult dr2 = MessageBox.Show("是否删除与该节点关联的文件？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dr2 == DialogResult.OK)
                        {
                            if (type == "1")//(根)
                            {
                                // For type 1, the whole folder in field 3 is deleted recursively,
                                // including all files of its chapters and sections.
                                if (Directory.Exists(path))
                                {
                                    if (vist != "2")
                                    {
                                        try
                                        {
                                            Directory.Delete(path, true);
                                        }
                                        catch
                                        {
                                            MessageBox.Show("无法删除关联文件，请确认文件是否处于打开状态");
                                        }
                                    }
                                }
                            }
                            else if (type == "2")//(章)
                            {
                                // For a chapter, each direct section's page is joined to the
                                // chapter's field-3 folder and deleted. A failure shows a message
                                // and the loop continues with the next section.
                                if (tNode.HasChildNodes)
                                {
                                    for (int i = 0; i < tNode.Nodes.Count; i++)
                                    {
                                        DevComponents.AdvTree.Node cNode = tNode.Nodes[i];
                                        string delHtmlPath = path + @"\" + cNode.Tag.ToString().Split(',')[4];
                                        if (File.Exists(delHtmlPath))
                                        {
                                            // The shared placeholder page is kept even when a node
                                            // links to it.
                                            if (delHtmlPath != path + @"\xxx.html")
                                            {
                                                try
                                                {
                                                    File.Delete(delHtmlPath);
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("无法删除关联文件，请确认文件是否处于打开状态");
                                                }
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // A chapter without sections has its own page deleted only
                                    // when field 5 is "0". Any other value keeps the file.
                                    string itemAddr = tNode.Tag.ToString().Split(',')[5];
                                    if (itemAddr.ToString() == "0")
                                    {
                                        string delHtmlPath = path + @"\" + address;
                                        if (File.Exists(delHtmlPath))
                                        {
                                            if (delHtmlPath != path + @"\xxx.html")
                                            {
                                                try
                                                {
                                                    File.Delete(delHtmlPath);
                                                }
                                                catch
                                                {
                                                    MessageBox.Show("无法删除关联文件，请确认文件是否处于打开状态");
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            else if (type == "3")//（节）
                            {
                                // A section's page is resolved against the section's own field-3
                                // folder.
                                string delHtmlPath = path + "\\" + address;
                                if (File.Exists(delHtmlPath))
                                {
                                    if (delHtmlPath != path + @"\xxx.html")
                                    {
                                        try
                                        {
                                            File.Delete(delHtmlPath);
                                        }
                                        catch
                                        {
                                            MessageBox.Show("无法删除关联文件，请确认文件是否处于打开状态");
                                        }
                                    }
                                }


                            }
                        }
                        //===================  网站导航文件或者章节文件 更新
                        if (type == "1")
                        {
                            // Type-1 nodes are the menu entries themselves, so only index.html and
                            // the header need rebuilding.
                            UpdateIndex();
                        }
                        else if (type == "2")
                        {
                            // Deleting the first chapter changed the parent's address, which
                            // appears in the menus, so the index is rebuilt as well. The parent's
                            // frame file lists its chapters, so it is rewritten in both cases.
                            if (bisFirstNode)
                            {
                                UpdateIndex();
                                UpdateFrameFile(pNode);
                            }
                            else
                            {
                                UpdateFrameFile(pNode);
                            }
                        }
                        else if (type == "3")
                        {
                            // The index is rebuilt only when the address change reached the top
                            // node. That happens when the deleted section was first and its
                            // chapter is first under its parent, matching the condition above. The
                            // grandparent's frame file holds the two-level list, so it is always
                            // rewritten.
                            if (pNode.Parent.Nodes[0] == pNode && bisFirstNode)
                            {
                                UpdateIndex();
                                UpdateFrameFile(pNode.Parent);
                            }
                            else
                            {
                                UpdateFrameFile(pNode.Parent);
                            }
                        }


                    }
                }
                else
                {
                    MessageBox.Show("该节点处于编辑状态，请关闭后再删除节点！");
                }

            }
            // These two calls run on every path through the method, including refusals, cancelled
            // dialogs and the edit-state message.
            UpdateNavDesign();
            treeToXml();
        }
        private void CourseDeleteNode()
        {
            // Level 0 is the course root, which is refused.
            if (CourseSelect_node.Level != 0)
            {
                // The path is built like an open editor's path: the manifest folder plus the
                // txtFilePath text with forward slashes flipped. For example,
                // "D:\c\imsmanifest.xml" with "res/a.html" gives "D:\c\res\a.html".
                String currenttab = Path.GetDirectoryName(Constant.sCurCourseImsmanifestPath) + "\\" + txtFilePath.Text.Replace("/", "\\");
                if (!NodeIsEdit(currenttab))
                {
                    if (CourseSelect_node.HasChildNodes)
                    {
                        //子节点存在，是否删除子节点关联资源
                        DialogResult dr2 = MessageBox.Show("是否删除关联的知识点文件？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        // For a node with children, cancelling aborts the whole deletion, not only
                        // the file part. OK goes on to delete both the manifest item and the tree
                        // node.
                        if (dr2 != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    //如果资源文件关联
                    string sItemTag = CourseSelect_node.Tag.ToString();
                    String[] arrTag = sItemTag.Split(',');
                    // Field 0 of a course-tree tag is the manifest item identifier looked up
                    // below.
                    string sItemIdentifier = arrTag[0];
                    // Reloading replaces whatever docimsmanifest held in memory with the saved
                    // file before the item is removed and the file is written back.
                    docimsmanifest.Load(Constant.sCurCourseImsmanifestPath);

                    XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(docimsmanifest);

                    delOrganizationItemNode(sItemIdentifier, nsMgr);
                    // The tree node is removed after delOrganizationItemNode has saved the
                    // manifest, whether or not the item was found in it.
                    tvCourseNav.SelectedNode.Remove();
                }
                else
                {
                    MessageBox.Show("该节点处于编辑状态，请关闭后再删除节点！");
                }
            }
            else
            {
                MessageBox.Show("该节点是课程根节点，不能删除！");
            }
        }

        /// <summary>
        /// 判断节点是否处于编辑状态
        /// </summary>
        /// <param name="htmlFilePath"></param>
        /// <returns></returns>
        private bool NodeIsEdit(string htmlFilePath)
        {
            bool bisEdit = false;
            //判断该节点是否处于编辑状态
            foreach (DevComponents.DotNetBar.TabItem item in this.tabStripFile.Tabs)
            {
                // Every tab's attached container is cast to HtmlEditer, and a tab hosting another
                // control type makes the cast throw InvalidCastException.
                HtmlEditer zero = (HtmlEditer)item.AttachedControl.GetContainerControl();
                String ss = zero.filePath;

                // This is an exact, case-sensitive string comparison, so the same file written
                // with different case or separators counts as not open. The method returns true on
                // the first match and false otherwise.
                if (ss == htmlFilePath)
                {
                    return true;
                }
            }
            return bisEdit;
        }
        /// <summary>
        /// 删除机构节点，及根据maniefest描述文件，自动删除指向的资源文件
        /// </summary>
        /// <param name="sIdentifier"></param>
        private void delOrganizationItemNode(string sIdentifier, XmlNamespaceManager nsMgr)
        {
            // The resources are removed first, while the item and its identifierref attribute are
            // still in the document.
            XmlNode organizationItemN = getOrganizationItemNode(sIdentifier, nsMgr);
            if (organizationItemN != null)
            {
                //删除所有关联的文件
                delItemNodeAllResourceNode(sIdentifier, nsMgr);
                //删除节点本身
                organizationItemN.ParentNode.RemoveChild(organizationItemN);
            }
            // The manifest is saved even when the identifier is not found, which rewrites the
            // freshly reloaded document unchanged.
            saveDocimsmanifestNode();
        }
        /// <summary>
        /// 删除机构节点所有子节点，以及所有资源
        /// </summary>
        /// <param name="sIdentifier"></param>
        private void delItemNodeAllResourceNode(string sIdentifier, XmlNamespaceManager nsMgr)
        {
            //1. 机构节点
            XmlNode t_organizationItemN = getOrganizationItemNode(sIdentifier, nsMgr);
            //item关联的资源
            XmlAttribute attrResource = t_organizationItemN.Attributes["identifierref"];
            //2. resources节点
            XmlNode t_resourcesN = getResourcesNode(nsMgr);
            //3. orgination节点
            XmlNode t_organizationN = getOrganizationNode(nsMgr);
            // An item with identifierref is treated as a leaf: its resource is removed and its
            // child items are not visited. Only items without the attribute recurse. For example,
            // A with children B(ref r1) and C(ref r2) removes r1 and r2.
            if (attrResource != null)
            {
                //1. 绝对删除资源
                string identifierRef = attrResource.Value;
                XmlNode t_resourcesOfN = getResourcesOfNode(identifierRef, nsMgr);
                if (t_resourcesOfN != null)
                {
                    // When no resource matches the identifierref, the resources element is left
                    // unchanged.
                    t_resourcesN.RemoveChild(t_resourcesOfN);
                }
            }
            else
            {
                // Only child items are followed; title, metadata and sequencing are not.
                foreach (XmlNode t_n in t_organizationItemN.ChildNodes)
                {
                    if (t_n.LocalName == "item")
                    {
                        // Every child item needs an identifier attribute, or reading Value throws
                        // NullReferenceException.
                        string id = t_n.Attributes["identifier"].Value;
                        delItemNodeAllResourceNode(id, nsMgr);
                    }
                }
            }
        }

        #region 上下移动节点
        /// <summary>
        /// 上移节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool SetTreeNodeUp(DevComponents.AdvTree.Node node)
        {
            // A null node or a first child returns false and leaves the tree unchanged.
            if (node == null || node.PrevNode == null)
                return false;
            // A deep copy is inserted and the original removed, so the node's whole subtree moves
            // with it.
            DevComponents.AdvTree.Node newNode = node.DeepCopy();
            Boolean bool_ = false;
            // Both branches do the same thing: the copy is inserted at the previous sibling's
            // index. With siblings A, B, C, moving C inserts the copy at 1, giving A, C', B, C,
            // and removing C leaves A, C', B.
            if (node.PrevNode.PrevNode != null)
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.PrevNode.Index, newNode);
                else
                    node.TreeControl.Nodes.Insert(node.PrevNode.Index, newNode);
                bool_ = true;
            }
            else
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.PrevNode.Index, newNode);
                else
                    node.TreeControl.Nodes.Insert(node.PrevNode.Index, newNode);
                bool_ = true;
            }
            // The copy is selected before the original is removed. Afterwards the node passed in
            // is detached, so callers must continue with tvCourseNav.SelectedNode.
            node.TreeControl.SelectedNode = newNode;
            node.Remove();
            return bool_;
        }


        private bool SetTreeNodeDown(DevComponents.AdvTree.Node node)
        {
            if (node == null || node.NextNode == null)
                return false;
            Boolean bool_ = false;
            DevComponents.AdvTree.Node newNode = node.DeepCopy();
            // The index is taken while the original is still in the list, so inserting at the
            // index of the node after next places the copy right after the next sibling. With A,
            // B, C, D, moving B inserts at 3, giving A, B, C, B', D, and removal leaves A, C, B',
            // D.
            if (node.NextNode.NextNode != null)
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.NextNode.NextNode.Index, newNode);
                else
                    node.TreeControl.Nodes.Insert(node.NextNode.NextNode.Index, newNode);
                bool_ = true;
            }
            else
            {
                // When the next sibling is last, the copy is appended. A, B, C with B moved
                // becomes A, C, B'.
                if (node.Parent != null)
                    node.Parent.Nodes.Add(newNode);
                else
                    node.TreeControl.Nodes.Add(newNode);
                bool_ = true;
            }
            node.TreeControl.SelectedNode = newNode;
            node.Remove();
            return bool_;
        }
        private void AppCommandNodeSetUp_Executed(object sender, EventArgs e)
        {
            // The move command uses the same dispatch as deletion: CurrentEditTab 0 goes to
            // SiteNodeSetUp, 1 to CourseNodeSetUp, and nothing happens without a selection.
            if (tvCourseNav.SelectedNode != null)
            {
                if (CurrentEditTab == 0)
                {
                    SiteNodeSetUp();
                }
                else if (CurrentEditTab == 1)
                {
                    CourseNodeSetUp();
                }
            }
        }
        #endregion 上下移动节点
    }
}
