/*
 * Regenerates the static navigation of a course site from the tvCourseNav tree, and deletes and
 * reorders tree nodes. Each node's Tag is a comma-separated string whose fields (kind, name, type,
 * folder or path, file, frame data) decide what markup is written and which files are removed.
 * UpdateIndex, UpdateFrameFile and UpdateCssFile each read a whole file in UTF-8, replace the text
 * between two literal markers with a lazy lookaround regex, and rewrite the file. Site deletion
 * removes the tree node, repairs the parent's frame field, optionally deletes files, and then
 * regenerates the affected pages before the tree is saved. Course deletion removes the item and
 * its resources from the loaded imsmanifest document instead.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using CommonLib;
using BLL;


namespace SiteEditor
{
    public partial class eCourseMaker : Office2007RibbonForm
    {
        #region  创建自己的应用程序命令、工具条

        /// <summary>
        /// Builds two copies of the top menu from the children of the root whose kind field is "0":
        /// indexMenu goes into index.html and headerMenu into include/header.shtml. Each child's
        /// Tag must have at least five comma-separated fields: kind, name, type, a selection field
        /// and a path.
        /// </summary>
        private void UpdateIndex()
        {
            // getStr supplies the shortened label shown in the menu. The full name stays in the
            // title attribute.
            libBase libbase = new libBase();

            StringBuilder indexMenu = new StringBuilder();
            StringBuilder headerMenu = new StringBuilder();
            DevComponents.AdvTree.NodeCollection nodes = tvCourseNav.Nodes;

            DevComponents.AdvTree.Node homeNode = null;
            foreach (DevComponents.AdvTree.Node rootNode in nodes)
            {
                // homeNode keeps the first matching root across iterations, so any later root whose kind
                // is not "0" is skipped. A second "0" root would also be processed, and its items
                // appended with ids starting again at nav01.
                string equalStr = rootNode.Tag.ToString().Split(',')[0];
                switch (equalStr)
                {
                    case "0":
                        homeNode = rootNode;
                        break;
                }
                if (homeNode != rootNode)
                {
                    continue;
                }

                if (homeNode.Nodes.Count > 0)
                {
                    for (int i = 0; i < homeNode.Nodes.Count; i++)
                    {
                        DevComponents.AdvTree.Node node = homeNode.Nodes[i];
                        // Fewer than five comma-separated fields in a child's Tag throws
                        // IndexOutOfRangeException at the field reads below.
                        string[] fields = node.Tag.ToString().Split(',');
                        string nodekind = fields[0];
                        string nodename = fields[1];
                        string shortName = libbase.getStr(nodename, 8,false);
                        string nodetype = fields[2];
                        string nodecourseselect = fields[3];
                        string path = fields[4];

                        // Tree paths use Windows backslashes, but href values need forward
                        // slashes.
                        path = path.Replace("\\", "/");

                        // Ids are zero-padded to two digits for the first nine items. For example,
                        // i=0 gives nav01, i=8 gives nav09, i=9 gives nav10 and i=11 gives nav12.
                        string DomId = string.Empty;
                        if (i < 9)
                        {
                            DomId = "nav0" + (i + 1).ToString();
                        }
                        else
                        {
                            DomId = "nav" + (i + 1).ToString();
                        }


                        // Only the first item in index.html gets class li_action, which marks it
                        // current. Every header item uses li_normal.
                        if (i == 0)
                        {
                            // A kind "1", type "3" entry ignores its path and opens
                            // skjxx/jhyd.html through call_openWindow instead. The header copy
                            // prefixes ../ so the link resolves from one folder below the site
                            // root.
                            if (nodekind == "1" && nodetype == "3")
                            {
                                indexMenu.Append(" \r\n<li class=\"li_action\" id=\""+ DomId + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + shortName + "</a></li>");
                                headerMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + DomId + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + shortName + "</a></li>");
                            }
                            else
                            {
                                // The header copy of an ordinary link also gets ../ in front of
                                // the same path.
                                indexMenu.Append(" \r\n<li class=\"li_action\" id=\""+DomId+"\"><a href=\"" + path + "\" title=\"" + nodename + "\">" + shortName + "</a></li>");
                                headerMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + DomId + "\"><a href=\"../" + path + "\" title=\"" + nodename + "\">" + shortName + "</a></li>");
                            }
                        }
                        else
                        {
                            if (nodekind == "1" && nodetype == "3")
                            {
                                indexMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + DomId + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + shortName + "</a></li>");
                                headerMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + DomId + "\"><a href=\"#\" onclick=\"javascript:call_openWindow('../skjxx/jhyd.html','&nbsp;','500');\" style=\"cursor:pointer;\">" + shortName + "</a></li>");
                            }
                            else
                            {
                                indexMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + DomId + "\"><a href=\"" + path + "\" title=\"" + nodename + "\">" + shortName + "</a></li>");
                                headerMenu.Append(" \r\n<li class=\"li_normal\" id=\"" + DomId + "\"><a href=\"../" + path + "\" title=\"" + nodename + "\">" + shortName + "</a></li>");
                            }
                        }

                    }
                }
            }



            // index.html must already exist in the current site folder, because FileMode.Open
            // throws if it does not.
            string indexPath = Program.currentSitePath + "\\index.html";

       


            FileStream fs = new FileStream(indexPath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
            string htmlSource = sr.ReadToEnd();
            string strStart = "<ul>";
            string strEnd = "</ul>";
            // The lookbehind and lookahead keep the markers and replace only what lies between
            // each <ul> and the nearest following </ul>. For example, <ul><li>a</li></ul> becomes
            // <ul> plus the new items plus </ul>. Regex.Replace handles every match, so every list
            // in the page receives the same menu.
            htmlSource = Regex.Replace(htmlSource, "(?<=(" + strStart + "))[.\\s\\S]*?(?=(" + strEnd + "))", indexMenu.ToString());
            // The read stream must be closed before the file is reopened for writing. The read
            // handle only shares read access, so a write open would fail while it is still held.
            sr.Close();
            fs.Close();

            // FileMode.Create truncates the file, so the whole edited text is written back.
            FileStream fs11 = new FileStream(indexPath, FileMode.Create, FileAccess.Write);
            StreamWriter sw11 = new StreamWriter(fs11, Encoding.GetEncoding("utf-8"));
            sw11.Write(htmlSource);
            sw11.Flush();
            sw11.Close();
            sw11.Dispose();
            fs11.Dispose();



            // The header include lives in the include folder under the site root.
            string headerPath = Program.currentSitePath + "\\include\\header.shtml";



            fs = new FileStream(headerPath, FileMode.Open, FileAccess.Read);
            sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
           htmlSource = sr.ReadToEnd();
            strStart = "<div id=\"fnav\">";
            strEnd = "</div>";
            // Unlike index.html, the header's fnav div is refilled up to its first </div> with a
            // fresh <ul> that wraps headerMenu. Any markup inside that div before its first </div>
            // is therefore replaced.
            htmlSource = Regex.Replace(htmlSource, "(?<=(" + strStart + "))[.\\s\\S]*?(?=(" + strEnd + "))", "\r\n<ul>" +headerMenu.ToString() + "\r\n</ul>\r\n");
            sr.Close();
            fs.Close();

           fs11 = new FileStream(headerPath, FileMode.Create, FileAccess.Write);
           sw11 = new StreamWriter(fs11, Encoding.GetEncoding("utf-8"));
            sw11.Write(htmlSource);
            sw11.Flush();
            sw11.Close();
            sw11.Dispose();
            fs11.Dispose();




        }

        /// <summary>
        /// Rebuilds the left menu in the frame page of a section. Children of sectionNode become
        /// top entries and their children a nested list; deeper nodes are not written. With no
        /// children the page gets an empty Tree2 list.
        /// </summary>
        private void UpdateFrameFile(DevComponents.AdvTree.Node sectionNode)
        {
            libBase libbase = new libBase();
            StringBuilder sbmenu = new StringBuilder();
            // The list is always opened and closed, so a section with no children still gets an
            // empty Tree2 list.
            sbmenu.Append("\r\n<ul id=\"Tree2\">\r\n");
            int count = sectionNode.Nodes.Count;
            string nodenamechange = string.Empty;
            string chnage = string.Empty;
            string nodename = string.Empty;
            string nodename1 = string.Empty;
            string path = string.Empty;
            if (count > 0)
            {

                for (int i = 0; i < count; i++)
                {
                    DevComponents.AdvTree.Node nd = sectionNode.Nodes[i];
                    nodename = nd.Tag.ToString().Split(',')[1].ToString();
                    // Top entries and nested entries both use a 16-character limit through getStr
                    // with true.
                    nodenamechange = libbase.getStr(nodename, 16, true);

                    // Field 4 of each child is written as the href as-is, without converting
                    // backslashes.
                    path = nd.Tag.ToString().Split(',')[4].ToString();



                    // A child with its own children becomes a span link followed by a nested <ul>.
                    // That nested list is closed after the inner loop.
                    if (nd.HasChildNodes)
                    {

                        #region

                       

                       // The first top entry gets Menu1_Active and the first nested entry of each
                       // list gets Active. For example, children A (with A1 and A2) and B give <li
                       // class="Menu1_Active">A<ul><li
                       // class="Active">A1</li><li>A2</li></ul></li><li>B</li>.
                       if (i == 0)
                       {
                           sbmenu.Append("\r\n<li class=\"Menu1_Active\"><span><a href=\"" + path + "\" title=\"" + nodename + "\">" + nodenamechange + "</a></span>\r\n<ul>");
                       }
                       else
                       {
                          sbmenu.Append("\r\n<li><span><a href=\"" + path + "\" title=\"" + nodename + "\">" + nodenamechange + "</a></span>\r\n<ul>");
                       }

                        for (int j = 0; j < nd.Nodes.Count; j++)
                        {
                            DevComponents.AdvTree.Node nd1 = nd.Nodes[j];
                            string nodename1_1 = nd1.Tag.ToString().Split(',')[1].ToString();
                            string path1 = nd1.Tag.ToString().Split(',')[4].ToString();




                            if (j == 0)
                            {
                                sbmenu.Append("\r\n<li class=\"Active\"><a href=\"" + path1 + "\" title=\"" + nodename1_1 + "\">" + libbase.getStr(nodename1_1, 16, true) + "</a></li>");
                            }
                            else
                            {
                                sbmenu.Append("\r\n<li><a href=\"" + path1 + "\" title=\"" + nodename1_1 + "\">" + libbase.getStr(nodename1_1, 16, true) + "</a></li>");
                            }

                        }

                        sbmenu.Append("\r\n</ul>\r\n</li>\r\n");

                        #endregion
                    }
                    else
                    {

                        #region

                        if (i == 0)
                        {
                            sbmenu.Append("\r\n<li class=\"Menu1_Active\"><span><a href=\"" + path + "\" title=\"" + nodename + "\">" + nodenamechange + "</a></span></li>\r\n");
                        }
                        else
                        {
                            sbmenu.Append("\r\n<li><span><a href=\"" + path + "\" title=\"" + nodename + "\">" + nodenamechange + "</a></span></li>\r\n");
                        }



                        #endregion
                    }

                }

            }
            sbmenu.Append("\r\n</ul>\r\n");

            string dirpath2 = sectionNode.Tag.ToString().Split(',')[3];
            string pathrom = Path.GetFileName(dirpath2);
            string pathfile = dirpath2 + "\\" + pathrom + "_frame.html";

            FileStream fs = new FileStream(pathfile, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
            string htmlSource = sr.ReadToEnd();
            // The marker contains two spaces between div and id. The frame page must contain
            // exactly this text, or nothing is replaced and the file is rewritten unchanged.
            string strStart = "<div  id=\"leftnav\">";
            string strEnd = "</div>";
            htmlSource = Regex.Replace(htmlSource, "(?<=(" + strStart + "))[.\\s\\S]*?(?=(" + strEnd + "))", sbmenu.ToString());
            sr.Close();
            fs.Close();

            FileStream fs11 = new FileStream(pathfile, FileMode.Create, FileAccess.Write);
            StreamWriter sw11 = new StreamWriter(fs11, Encoding.GetEncoding("utf-8"));
            sw11.Write(htmlSource);
            sw11.Flush();
            sw11.Close();
            sw11.Dispose();
            fs11.Dispose();

        }

        private void UpdateCssFile()
        {
            // Gives every top menu item the same width: the total width split evenly over the
            // first root's children, minus 5. Integer division applies, so a total of 900 with 6
            // items gives 900/6-5 = 145px. At least one child under the first root is required.
            int totalWidth = Program.currentSiteNavTotleWidth;
            // The count comes from tvCourseNav.Nodes[0], not from the kind "0" root that
            // UpdateIndex searches for.
            int navItemCount = tvCourseNav.Nodes[0].Nodes.Count;
            int width = totalWidth / navItemCount - 5;
            string pathCss =  Program.currentSitePath + "\\css\\frame.css";


            FileStream fs = new FileStream(pathCss, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
            string cssSource = sr.ReadToEnd();
            string strStart = "li.li_normal { width:";
            string strEnd = ";";
            // The text between "li.li_normal { width:" and the next semicolon becomes, for
            // example, 145px. The stylesheet must spell the rule with exactly these spaces for the
            // match to happen.
            cssSource = Regex.Replace(cssSource, "(?<=(" + strStart + "))[.\\s\\S]*?(?=(" + strEnd + "))", width.ToString() + "px");



            string strStart1 = "li.li_action { width:";
            string strEnd1 = ";";
            // li_action gets the same width so that the current item lines up with the others.
            cssSource = Regex.Replace(cssSource, "(?<=(" + strStart1 + "))[.\\s\\S]*?(?=(" + strEnd1 + "))", width.ToString() + "px");





            sr.Close();
            fs.Close();

            FileStream fs11 = new FileStream(pathCss, FileMode.Create, FileAccess.Write);
            StreamWriter sw11 = new StreamWriter(fs11, Encoding.GetEncoding("utf-8"));
            sw11.Write(cssSource);
            sw11.Flush();
            sw11.Close();
            sw11.Dispose();
            fs11.Dispose();

        }



        private void AppCommandDeleteNode_Executed(object sender, EventArgs e)
        {
            // Nothing happens without a selection. CurrentEditTab 0 routes to site deletion and 1
            // to course deletion; any other value does nothing.
            if (tvCourseNav.SelectedNode != null)
            {
                if (CurrentEditTab == 0)
                {
                    SiteDeleteNode();
                }
                else if (CurrentEditTab ==1)
                {
                    CourseDeleteNode();
                }

            }

        }


        /// <summary>
        /// 站点编辑删除节点
        /// </summary>
        private void SiteDeleteNode()
        {

            // Refuses roots and protected sections, then asks for confirmation and removes the
            // node. It then repairs the frame field that points at a section's first page,
            // optionally deletes files, and regenerates the pages that list the node.
            DevComponents.AdvTree.Node selectNode = tvCourseNav.SelectedNode;//获取当前选中节点
            DevComponents.AdvTree.Node parentNode = selectNode.Parent;//父节点

            // The Tag needs at least six fields. The code treats field 0 as depth: 0 is a root, 1
            // is a top menu section, 2 is a child of a section, and 3 is a child of such a child.
            string[] tag = selectNode.Tag.ToString().Split(',');
            string nodeKeyOfTag = tag[0].ToString();//节点唯一标示
            string nodeNameOfTag = tag[1].ToString();//节点名称
            string nodeTypeOfTag = tag[2].ToString();//节点类型  
            string filePathOfTag = tag[3].ToString();//文件路径
            string htmlFileOfTag = tag[4].ToString();//文件名称
            string htmlFrameOfTag = tag[5].ToString();//框架关联信息
            // Kind "1" nodes of type "1" or "2" are refused as well as roots. Any other kind "1"
            // node can be deleted.
            if (nodeKeyOfTag=="0")
            {
                MessageBox.Show("该节点是课程根节点，不能删除！", "",
               MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (nodeKeyOfTag == "1" && nodeTypeOfTag == "1")
            {
                MessageBox.Show("节点\"" + nodeNameOfTag + "\"不能删除！", "",
              MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (nodeKeyOfTag == "1" && nodeTypeOfTag == "2")
            {
                MessageBox.Show("该课程网站创建了课件，节点\"" + nodeNameOfTag + "\"不能删除！", "",
             MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The first-child test must run before Remove. After removal the next sibling
                // becomes Nodes[0].
                bool isFirstNode = false;
                if (parentNode.Nodes[0] == selectNode)
                {
                    isFirstNode = true;
                }

                // The open-editor check uses whatever path txtFilePath currently shows.
                string selectNodeHtmlFilePath = txtFilePath.Text;
                if (!NodeIsEdit(selectNodeHtmlFilePath))
                {
                    DialogResult dr;
                    dr = MessageBox.Show("是否删除该节点？", "",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (dr == DialogResult.OK)
                    {

                        // The node is removed first, so parentNode.Nodes[0] below already refers
                        // to the new first child.
                        tvCourseNav.SelectedNode.Remove();//删除节点

                        // Deleting a type "2" node clears the current course paths.
                        if (nodeTypeOfTag == "2")
                        {
                            Constant.sCurCourseImsmanifestPath = "";
                            Constant.sCurCoursePath = "";
                        }
                        





                        // A section's field 4 has the form prefix=file, with file being its first
                        // page. When that first page is deleted, the part after '=' is repointed
                        // at the new first child's field 4, or at xxx.html if none remain. For
                        // example, x=a.html with children a and b becomes x=b.html.
                        if (nodeKeyOfTag == "2")
                        {
                            if (isFirstNode)
                            {
                                string[] htmlFrameOfParentNode = parentNode.Tag.ToString().Split(',');
                                string[] htmlFileFramOfParentNode = htmlFrameOfParentNode[4].Split('=');
                                string htmlFileFrame;
                                if (parentNode.HasChildNodes)
                                {
                                    htmlFileFrame = htmlFileFramOfParentNode[0].ToString() + "=" + parentNode.Nodes[0].Tag.ToString().Split(',')[4];
                                    parentNode.Tag = htmlFrameOfParentNode[0] + "," + htmlFrameOfParentNode[1] + "," + htmlFrameOfParentNode[2] + "," + htmlFrameOfParentNode[3] + "," + htmlFileFrame + "," + htmlFrameOfParentNode[5];
                                }
                                else
                                {
                                    htmlFileFrame = htmlFileFramOfParentNode[0].ToString() + "=xxx.html";
                                    parentNode.Tag = htmlFrameOfParentNode[0] + "," + htmlFrameOfParentNode[1] + "," + htmlFrameOfParentNode[2] + "," + htmlFrameOfParentNode[3] + "," + htmlFileFrame + "," + htmlFrameOfParentNode[5];
                                }

                            }
                        }
                        else if (nodeKeyOfTag == "3")
                        {
                            if (isFirstNode)
                            {
                                string[] htmlFrameOfParentNode = parentNode.Tag.ToString().Split(',');
                                string htmlFileFrame;
                                if (parentNode.HasChildNodes)
                                {
                                    htmlFileFrame = parentNode.Nodes[0].Tag.ToString().Split(',')[4];
                                    parentNode.Tag = htmlFrameOfParentNode[0] + "," + htmlFrameOfParentNode[1] + "," + htmlFrameOfParentNode[2] + "," + htmlFrameOfParentNode[3] + "," + htmlFileFrame + "," + htmlFrameOfParentNode[5];
                                }
                                else
                                {
                                    htmlFileFrame = "xxx.html";
                                    parentNode.Tag = htmlFrameOfParentNode[0] + "," + htmlFrameOfParentNode[1] + "," + htmlFrameOfParentNode[2] + "," + htmlFrameOfParentNode[3] + "," + htmlFileFrame + "," + htmlFrameOfParentNode[5];
                                }



                                // If the parent is itself the first page of its section, the
                                // section's prefix=file field is updated to the parent's new file
                                // as well. That keeps the section link on its first reachable
                                // page.
                                DevComponents.AdvTree.Node grandparentNode = parentNode.Parent;

                                if (grandparentNode.Nodes[0] == parentNode)
                                {
                                    string[] htmlFrameOfParentParentNode = grandparentNode.Tag.ToString().Split(',');
                                    string htmlFileFramOfParentParentNode = htmlFrameOfParentParentNode[4];
                                    string[] htmlFileFramOfParentParentNodeArr = htmlFileFramOfParentParentNode.Split('=');
                                    htmlFileFrame =htmlFileFramOfParentParentNodeArr[0].ToString() + "=" + parentNode.Tag.ToString().Split(',')[4];
                                    grandparentNode.Tag = htmlFrameOfParentParentNode[0] + "," + htmlFrameOfParentParentNode[1] + "," + htmlFrameOfParentParentNode[2] + "," + htmlFrameOfParentParentNode[3] + "," + htmlFileFrame + "," + htmlFrameOfParentParentNode[5];
                                }
                            }
                        }
                        // Cancelling here keeps the files, but the pages are still regenerated
                        // below.
                        DialogResult dr1 = MessageBox.Show("是否删除与该节点关联的文件？", "",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                        if (dr1 == DialogResult.OK)
                        {

                            if (nodeKeyOfTag == "1")
                            {
                                // For a section, the whole folder is deleted recursively, except
                                // when the type is "2". A failure shows a message and does not
                                // stop the rest of the method.
                                if (Directory.Exists(filePathOfTag))
                                {
                                    if (nodeTypeOfTag != "2")
                                    {
                                        try
                                        {
                                            Directory.Delete(filePathOfTag, true);
                                        }
                                        catch
                                        {
                                            MessageBox.Show("无法删除关联文件，请确认文件是否处于打开状态");
                                        }
                                    }
                                }
                            }
                            else if (nodeKeyOfTag == "2")
                            { 
                                // selectNode is out of the tree but keeps its own children, so
                                // their field 4 file names can still be read. Each existing child
                                // file in the folder is deleted except the xxx.html placeholder.
                                if(selectNode.HasChildNodes)
                                {
                                    for (int i = 0; i < selectNode.Nodes.Count;i++ )
                                    {
                                        DevComponents.AdvTree.Node oNode = selectNode.Nodes[i];
                                        string fileName = filePathOfTag + "\\" + oNode.Tag.ToString().Split(',')[4];
                                        if (File.Exists(fileName) && fileName != filePathOfTag + "\\xxx.html")
                                        {
                                            try
                                            {
                                                File.Delete(fileName);
                                            }
                                            catch
                                            {
                                                MessageBox.Show("无法删除关联文件，请确认文件是否处于打开状态");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without children, the node's page is deleted only when field
                                    // 5 is "0". Any other value leaves the file in place.
                                    string htmlFileIsSelf = selectNode.Tag.ToString().Split(',')[5].ToString();
                                    if (htmlFileIsSelf == "0")
                                    {
                                        string fileName = filePathOfTag + "\\" + htmlFileOfTag;
                                        if (File.Exists(fileName) && fileName != filePathOfTag + "\\xxx.html")
                                        {
                                            try
                                            {
                                                File.Delete(fileName);
                                            }
                                            catch
                                            {
                                                MessageBox.Show("无法删除关联文件，请确认文件是否处于打开状态");
                                            }
                                        }
                                    }
                                }
                            }
                            else if (nodeKeyOfTag == "3")
                            {
                                // A kind "3" page's file is deleted unless it is the placeholder.
                                // A failed delete shows a message and the method continues.
                                string fileName = filePathOfTag + "\\" + htmlFileOfTag;
                                if (File.Exists(fileName) && fileName != filePathOfTag + "\\xxx.html")
                                {
                                    try
                                    {
                                        File.Delete(fileName);
                                    }
                                    catch
                                    {
                                        MessageBox.Show("无法删除关联文件，请确认文件是否处于打开状态");
                                    }
                                }
                            }
                        }

                        //更新索引文件和框架文件
                        if (nodeKeyOfTag == "1")
                        {
                            // Deleting a section changes the top menu, so index.html and the
                            // header are rebuilt.
                            UpdateIndex();
                        }
                        else if (nodeKeyOfTag == "2")
                        {
                            // The top menu links use the section's field 4, which changes only
                            // when the first page was deleted. The section's left menu always
                            // needs rebuilding.
                            if (isFirstNode)
                            {
                                UpdateIndex();
                                UpdateFrameFile(parentNode);
                            }
                            else
                            {
                                UpdateFrameFile(parentNode);
                            }
                        }
                        else if (nodeKeyOfTag == "3")
                        {
                            // The index is rebuilt only when both the parent and the deleted node
                            // were first. Those are the cases where the section's field 4 changed
                            // above. The frame of the section two levels up is rebuilt because its
                            // left menu lists two levels.
                            if (parentNode.Parent.Nodes[0] == parentNode && isFirstNode)
                            {
                                UpdateIndex();
                                UpdateFrameFile(parentNode.Parent);
                            }
                            else
                            {
                                UpdateFrameFile(parentNode.Parent);
                            }
                        }

                    }
                }
                else
                {
                    MessageBox.Show("该节点处于编辑状态，请关闭后再删除节点！");
                }

            }
            // These two calls run on every path through the method, including refusals, a
            // cancelled confirmation and the open-editor warning.
            UpdateNavDesign();
            treeToXml();
        }

        /// <summary>
        /// 课程编辑删除节点
        /// </summary>
        private void CourseDeleteNode()
        {
            // Level 0 is the course root, which cannot be deleted.
            if (CourseSelect_node.Level != 0)
            {

                // Built as the page was opened in its tab: the course folder plus txtFilePath
                // as it stands.
                string htmlFilePath = Constant.sCurCoursePath + "\\" + txtFilePath.Text;

                if (!NodeIsEdit(htmlFilePath))
                {
                    // Leaf items are deleted without a prompt. Only items with children ask before
                    // their resources go.
                    if (CourseSelect_node.HasChildNodes)
                    {
                        DialogResult dr;
                        dr = MessageBox.Show("是否删除关联的知识点文件？", "",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        // Cancel keeps the node, its children and their resources.
                        if (dr != DialogResult.OK)
                        {
                            return;
                        }
                    }

                    string[] identifiers = CourseSelect_node.Tag.ToString().Split(',');//获取当前选中节点

                    string identifier = identifiers[0];//节点唯一标识

                // The manifest is reloaded from disk before it is edited. delOrganizationItemNode
                // saves it after the removal, so the file changes before the tree node is removed.
                docimsmanifest.Load(Constant.sCurCourseImsmanifestPath);
                XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(docimsmanifest);

                delOrganizationItemNode(identifier, nsMgr);
                tvCourseNav.SelectedNode.Remove();//删除节点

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
        /// 判断节点文件html是否处于编辑中
        /// </summary>
        /// <param name="htmlFilePath"></param>
        /// <returns></returns>
        private bool NodeIsEdit(string htmlFilePath)
        {
            bool isEdit = false;
            // Returns true on the first tab whose editor path equals htmlFilePath exactly; with no
            // tabs the result is false. Every tab's attached container must be an HtmlEditer, or
            // the cast throws.
            foreach (DevComponents.DotNetBar.TabItem item in tabStripFile.Tabs)
            {
                string htmlFilePathOfTabItem = ((HtmlEditer)item.AttachedControl.GetContainerControl()).filePath;
                if (htmlFilePathOfTabItem==htmlFilePath)
                {
                    return true;
                }
            }
            return isEdit;
        }

        /// <summary>
        /// 删除imsmanifest节点
        /// </summary>
        /// <param name="sIdentifier"></param>
        /// <param name="nsMgr"></param>
        private void delOrganizationItemNode(string sIdentifier, XmlNamespaceManager nsMgr)
        {
            // Resources are cleared first, while the item is still in place, because
            // delItemNodeAllResourceNode finds the item again by its identifier.
            XmlNode currNode = getOrganizationItemNode(sIdentifier, nsMgr);
            if (currNode != null)
            {
                delItemNodeAllResourceNode(sIdentifier, nsMgr);
                currNode.ParentNode.RemoveChild(currNode);
            }
            // The manifest is saved even when no item with that identifier was found.
            saveDocimsmanifestNode();
        }

        /// <summary>
        /// 删除指定组织结构目录条目节点下的所有资源文件节点
        /// </summary>
        /// <param name="sIdentifier"></param>
        /// <param name="nsMgr"></param>
        private void delItemNodeAllResourceNode(string sIdentifier, XmlNamespaceManager nsMgr)
        {
            // An item with an identifierref has only its one resource removed. An item without one
            // is walked recursively through its child items. For example, a chapter with no
            // reference holding pages that refer to r1 and r2 loses r1 and r2.
            XmlNode itemNode = getOrganizationItemNode(sIdentifier, nsMgr);
            XmlAttribute identifierrefAttr = itemNode.Attributes["identifierref"];
            XmlNode resourcesNode = getResourcesNode(nsMgr);
            XmlNode organizationNode = getOrganizationNode(nsMgr);

            if (identifierrefAttr != null)
            {
                string identifierref = identifierrefAttr.Value;
                XmlNode resourceNode = getResourcesOfNode(identifierref, nsMgr);
                if (resourceNode != null)
                {
                    // The resource must be a direct child of the resources element for RemoveChild
                    // to accept it.
                    resourcesNode.RemoveChild(resourceNode);
                }
            }
            else
            {
                foreach (XmlNode childNode in itemNode.ChildNodes)
                {
                    // Only child items are followed; title, metadata and sequencing are not.
                    if (childNode.LocalName == "item")
                    {
                        // Every child item must carry an identifier attribute, because a missing
                        // one makes Attributes return null here.
                        string childNodeIdentifier = childNode.Attributes["identifier"].Value;
                        delItemNodeAllResourceNode(childNodeIdentifier, nsMgr);
                    }
                }
            }
        }

        #endregion

        #region "站点编辑视图"


        /// <summary>
        /// 节点上移
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool SetTreeNodeUp(DevComponents.AdvTree.Node node)
        {
            // 如果为空， 或上移的已经为第一个节点， 那么它就不需要移动了， 直接返回false
            if (node == null || node.PrevNode == null)
                return false;

            //复制节点， 节点被复制后节点的value等属性都和被复制的节点相同
            DevComponents.AdvTree.Node newNode = node.DeepCopy();
            // Moves a node up by inserting a deep copy at the previous sibling's index, then
            // removing the original. For example, with siblings A, B and C, moving C inserts C' at
            // index 1, giving A, C', B, C, and removing C leaves A, C', B. Root nodes are inserted
            // through TreeControl.Nodes. The return value is true whenever a move happened.
            bool value = false;
            // 根据当前节点的位置， 判断将节点插入到哪个位置
            if (node.PrevNode.PrevNode != null)
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.PrevNode.Index, newNode);
                else
                    node.TreeControl.Nodes.Insert(node.PrevNode.Index, newNode);

                value = true;
            }
            else
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.PrevNode.Index, newNode);
                else
                    node.TreeControl.Nodes.Insert(node.PrevNode.Index, newNode);

                value = true;
            }

            value = true;
            // The copy is selected before the original is removed. The selection then lands on the
            // moved node, and the original's TreeControl is still reachable.
            node.TreeControl.SelectedNode = newNode;
            node.Remove();
            return value;
        }
        /// <summary>
        /// 节点下移
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool SetTreeNodeDown(DevComponents.AdvTree.Node node)
        {
            // 如果为空， 或下移的已经为最后一个节点， 那么它就不需要移动了， 直接返回false
            if (node == null || node.NextNode == null)
                return false;

            // Moves a node down by inserting a deep copy after the next sibling, then removing the
            // original. For example, with A, B and C, moving A inserts A' at C's index 2, giving
            // B, A', C after A is removed. Moving B, whose next sibling is last, appends B' and
            // leaves A, C, B'.
            bool value = false;
            //复制节点， 节点被复制后节点的value等属性都和被复制的节点相同
            DevComponents.AdvTree.Node newNode = node.DeepCopy();

            // 根据当前节点的位置， 判断将节点插入到哪个位置
            if (node.NextNode.NextNode != null)
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Insert(node.NextNode.NextNode.Index, newNode);
                else
                    node.TreeControl.Nodes.Insert(node.NextNode.NextNode.Index, newNode);

                value = true;
            }
            else
            {
                // When the next sibling is the last one, there is no later index to insert at, so
                // the copy is appended.
                if (node.Parent != null)
                    node.Parent.Nodes.Add(newNode);
                else
                    node.TreeControl.Nodes.Add(newNode);

                value = true;
            }


            value = true;
            // The selection moves to the copy before the original is removed, as in SetTreeNodeUp.
            node.TreeControl.SelectedNode = newNode;
            node.Remove();
            return value;
        }

        /// <summary>
        /// 应用程序命令节点上移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandNodeSetUp_Executed(object sender, EventArgs e)
        {


            // The move-up command follows the same routing as delete. With a selection, tab 0
            // moves a site node and tab 1 a course node.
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
        #endregion
    }
}
