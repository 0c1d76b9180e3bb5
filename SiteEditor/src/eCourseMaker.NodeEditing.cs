/*
 * Edits the navigation tree in one of two modes, chosen by CurrentEditTab. Tab 0 edits the site
 * map, whose nodes carry a comma-separated Tag of six fields: level, name, kind code, folder, link
 * and flag. Tab 1 edits the course tree, which is backed by the imsmanifest file. Site-map moves,
 * renames and file changes first rewrite tags in the tree, then patch HTML pages on disk directly
 * or through UpdateIndex and UpdateFrameFile, refresh the preview with UpdateNavDesign and save
 * the tree with treeToXml. Course-tree edits change the tree and then call saveProjectImsmanifest.
 * The select handlers fill txtNodeName, txtFilePath, btnBrowser's enabled state and the
 * Program.currentNode* fields, and the update handlers read them back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using CommonLib;
using BLL;

namespace SiteEditor
{
    public partial class eCourseMaker : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region 导航站点树功能函数
        /// <summary>
        /// 站点树节点上移
        /// </summary>
        private void SiteNodeSetUp()
        {
            // Moves the selected site-map node one place up. Only when the move happened does it
            // patch what depends on sibling order: level-1 frame numbering, and the links that
            // parents take from their first child. The code after this call treats nd's Index and
            // its place among siblings as its new position.
            bool moved = SetTreeNodeUp(tvCourseNav.SelectedNode);
            DevComponents.AdvTree.Node nd = this.tvCourseNav.SelectedNode;
            // Tag fields are [0] level ("0" for the root up to "3"), [1] name, [2] kind code, [3]
            // folder, [4] link and [5] flag. Every branch below indexes up to field 5.
            string strtag = nd.Tag.ToString();
            string[] tag = strtag.Split(',');
            string CurrentNodeRank = tag[0];
            DevComponents.AdvTree.Node NodeParent = nd.Parent;
            if (moved)
            {
                if (CurrentNodeRank == "1")
                {
                    UpdateIndex();
                    // A kind "4" node's page sits at folder\<last folder name>_frame.html. For
                    // example, folder C:\site\nav2 gives C:\site\nav2\nav2_frame.html.
                    if (tag[2] == "4")//对网页tree中需要处理的节点调用函数更新数据
                    {
                        string navpagePath = tag[3] + "\\" + System.IO.Path.GetFileName(tag[3]) + "_frame.html";
                        FileStream fs = new System.IO.FileStream(navpagePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                        string htmlSource = sr.ReadToEnd();
                        string BegParen = "change_Class";
                        string EndParen = ";";
                        string nodeNumberName = string.Empty;
                        // The number is the new 1-based position, padded to two digits. Index 0
                        // gives ('nav01'), Index 11 gives ('nav12'), and from position 100 on it
                        // has three digits.
                        int nodeNumber = nd.Index + 1;
                        if (nodeNumber < 10)
                        {
                            nodeNumberName = "('nav0" + nodeNumber.ToString() + "')";
                        }
                        else
                        {
                            nodeNumberName = "('nav" + nodeNumber.ToString() + "')";
                        }
                        // The lookbehind and lookahead keep "change_Class" and ";" and replace
                        // only the text between them, lazily up to the first ";". Every such call
                        // in the page is rewritten, so change_Class('nav02'); becomes
                        // change_Class('nav01'); when the node moves from second to first.
                        htmlSource = System.Text.RegularExpressions.Regex.Replace(htmlSource, "(?<=(" + BegParen + "))[.\\s\\S]*?(?=(" + EndParen + "))", nodeNumberName);
                        sr.Close();
                        fs.Close();
                        // The reader must be closed first. FileMode.Create then truncates the
                        // file, so the whole rewritten text has to be in htmlSource at this point.
                        FileStream fsNew = new FileStream(navpagePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fsNew, System.Text.Encoding.GetEncoding("utf-8"));
                        sw.Write(htmlSource);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                        fsNew.Dispose();
                    }
                    // The sibling that was swapped past now sits right after nd, so its frame page
                    // is renumbered too. UpdateNavIndex does nothing for a null node or one whose
                    // kind is not "4".
                    this.UpdateNavIndex(nd.NextNode);
                }
                else if (CurrentNodeRank == "2")
                {
                    // nd is now first under its level-1 parent, so the parent's link must point to
                    // nd's page. The parent keeps the text before '=' and takes nd's link after
                    // it: parent link "X=old.html" with nd link "a.html" gives "X=a.html".
                    if (NodeParent.Nodes[0] == nd)
                    {
                        string strnodeparent = NodeParent.Tag.ToString();
                        string[] nodeparent = strnodeparent.Split(',');
                        string strUrl = nodeparent[4].Split('=')[0];
                        string strUrlTag = nd.Tag.ToString();
                        string[] Url = strUrlTag.Split(',');
                        string strNodeParentUrl = strUrl + '=' + Url[4];
                        // The parent's tag is rebuilt from its six fields with only field 4
                        // replaced.
                        NodeParent.Tag = nodeparent[0] + "," + nodeparent[1] + "," + nodeparent[2] + "," + nodeparent[3] + "," + strNodeParentUrl + "," + nodeparent[5];
                        this.UpdateIndex();
                        this.UpdateFrameFile(NodeParent);
                    }
                    else
                    {
                        // The first child is unchanged, but the order under the parent changed, so
                        // UpdateFrameFile still runs on it.
                        this.UpdateFrameFile(NodeParent);
                    }
                }
                else if (CurrentNodeRank == "3")
                {
                    // A level-3 node that became first gives its link, as is and without '=', to
                    // its level-2 parent. The change climbs to the level-1 grandparent only when
                    // that parent is also first there.
                    if (NodeParent.Nodes[0] == nd)
                    {
                        string strNodeTag = NodeParent.Tag.ToString();
                        string[] Tag = strNodeTag.Split(',');
                        string strUrlTag = nd.Tag.ToString();
                        string[] Url = strUrlTag.Split(',');
                        string strChildUrl = Url[4];
                        NodeParent.Tag = Tag[0] + "," + Tag[1] + "," + Tag[2] + "," + Tag[3] + "," + strChildUrl + "," + Tag[5];
                        if (NodeParent.Parent.Nodes[0] == NodeParent)
                        {
                            string strnodeGrandad = NodeParent.Parent.Tag.ToString();
                            string[] nodeGrandad = strnodeGrandad.Split(',');
                            string strUrl = nodeGrandad[4].Split('=')[0];
                            // The grandparent takes the "prefix=" form: "X=old.html" with child
                            // link "c.html" becomes "X=c.html".
                            string strGrandadUrl = strUrl + '=' + strChildUrl;
                            NodeParent.Parent.Tag = nodeGrandad[0] + "," + nodeGrandad[1] + "," + nodeGrandad[2] + "," + nodeGrandad[3] + "," + strGrandadUrl + "," + nodeGrandad[5];
                            this.UpdateIndex();
                            // Level-3 changes are written through the level-1 grandparent's frame
                            // file in each branch.
                            this.UpdateFrameFile(NodeParent.Parent);
                        }
                        else
                        {
                            this.UpdateFrameFile(NodeParent.Parent);
                        }
                    }
                    else
                    {
                        this.UpdateFrameFile(NodeParent.Parent);
                    }
                }
                UpdateNavDesign();//课程导航更新
            }
            // treeToXml runs even when nothing moved, saving the tree as it stands.
            treeToXml();
        }
        /// <summary>
        /// 站点树节点下移
        /// </summary>
        private void SiteNodeSetDown()
        {
            // Mirrors SiteNodeSetUp for a move one place down, with the same tag layout,
            // renumbering and parent-link rules. The swapped neighbour now sits before nd instead
            // of after it.
            bool moved = SetTreeNodeDown(tvCourseNav.SelectedNode);
            DevComponents.AdvTree.Node nd = this.tvCourseNav.SelectedNode;
            string strtag = nd.Tag.ToString();
            string[] tag = strtag.Split(',');
            string CurrentNodeRank = tag[0];
            DevComponents.AdvTree.Node NodeParent = nd.Parent;
            if (moved)
            {
                if (CurrentNodeRank == "1")
                {
                    UpdateIndex();
                    if (tag[2] == "4")//对网页tree中需要处理的节点调用函数更新数据
                    {
                        string navpagePath = tag[3] + "\\" + System.IO.Path.GetFileName(tag[3]) + "_frame.html";
                        FileStream fs = new System.IO.FileStream(navpagePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                        string htmlSource = sr.ReadToEnd();
                        string BegParen = "change_Class";
                        string EndParen = ";";
                        string nodeNumberName = string.Empty;
                        // Same numbering as the move up: moving from Index 0 to Index 1 gives nd
                        // ('nav02').
                        int nodeNumber = nd.Index + 1;
                        if (nodeNumber < 10)
                        {
                            nodeNumberName = "('nav0" + nodeNumber.ToString() + "')";
                        }
                        else
                        {
                            nodeNumberName = "('nav" + nodeNumber.ToString() + "')";
                        }
                        htmlSource = System.Text.RegularExpressions.Regex.Replace(htmlSource, "(?<=(" + BegParen + "))[.\\s\\S]*?(?=(" + EndParen + "))", nodeNumberName);
                        sr.Close();
                        fs.Close();
                        FileStream fsNew = new FileStream(navpagePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fsNew, System.Text.Encoding.GetEncoding("utf-8"));
                        sw.Write(htmlSource);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                        fsNew.Dispose();
                    }
                    // The sibling moved past is now immediately before nd, so its page gets the
                    // number of its new, lower position.
                    this.UpdateNavIndex(nd.PrevNode);
                }
                else if (CurrentNodeRank == "2")
                {
                    // After a move down, index 1 means nd has just left first place.
                    if (NodeParent.Nodes[1] == nd)
                    {
                        //处理子节点的url链接
                        string strnodeparent = NodeParent.Tag.ToString();
                        string[] nodeparent = strnodeparent.Split(',');
                        string strUrl = nodeparent[4].Split('=')[0];
                        // The parent's link is taken from the node now first, not from nd.
                        string strUrlTag = NodeParent.Nodes[0].Tag.ToString();
                        string[] Url = strUrlTag.Split(',');
                        // For example, if the new first child's link is "b.html", a parent link
                        // "X=a.html" becomes "X=b.html".
                        string strNodeParentUrl = strUrl + '=' + Url[4];
                        NodeParent.Tag = nodeparent[0] + "," + nodeparent[1] + "," + nodeparent[2] + "," + nodeparent[3] + "," + strNodeParentUrl + "," + nodeparent[5];
                        this.UpdateIndex();
                        //处理父节点的frame文件

                        this.UpdateFrameFile(NodeParent);
                    }
                    else
                    {

                        // nd moved but the first child stayed the same; UpdateFrameFile still runs
                        // for the new order.
                        this.UpdateFrameFile(NodeParent);
                    }
                }
                else if (CurrentNodeRank == "3")
                {
                    // For level 3, nd at index 1 means the former second child is now Nodes[0],
                    // and the level-2 parent takes that node's plain link.
                    if (NodeParent.Nodes[1] == nd)
                    {
                        string parentTag = NodeParent.Tag.ToString();
                        string[] parentFields = parentTag.Split(',');

                        string strUrlTag = NodeParent.Nodes[0].Tag.ToString();
                        string[] Url = strUrlTag.Split(',');
                        string strChildUrl = Url[4];
                        NodeParent.Tag = parentFields[0] + "," + parentFields[1] + "," + parentFields[2] + "," + parentFields[3] + "," + strChildUrl + "," + parentFields[5];
                        // The link climbs one more level, in "prefix=" form, only when that parent
                        // is also first under its level-1 node.
                        if (NodeParent.Parent.Nodes[0] == NodeParent)
                        {
                            //处理孙节点的url链接
                            string grandadTag = NodeParent.Parent.Tag.ToString();
                            string[] grandadFields = grandadTag.Split(',');
                            string strUrl = grandadFields[4].Split('=')[0];
                            string strNodeGrandadUrl = strUrl + '=' + strChildUrl;
                            NodeParent.Parent.Tag = grandadFields[0] + "," + grandadFields[1] + "," + grandadFields[2] + "," + grandadFields[3] + "," + strNodeGrandadUrl + "," + grandadFields[5];
                            this.UpdateIndex();
                            //处理父节点的frame文件

                            this.UpdateFrameFile(NodeParent.Parent);
                        }
                        else
                        {
                            this.UpdateFrameFile(NodeParent.Parent);
                        }
                    }
                    else
                    {
                        this.UpdateFrameFile(NodeParent.Parent);
                    }
                }
                UpdateNavDesign();//课程导航更新
            }
            // The tree is saved whether or not the move took place.
            treeToXml();
        }
        #endregion

        #region tvCourseNav树事件
        /// <summary>
        /// 导航树节点选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvCourseNav_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            // Dispatches the selection by CurrentEditTab. Tab 0 fills the edit boxes from the
            // site-map tag, tab 1 fills them from the course manifest, and other tabs ignore it. A
            // null node does nothing.
            Node currentNode = e.Node;
            if (currentNode == null) return;
            if (CurrentEditTab == 0) //当前选项卡在编辑站点地图
            {
                SiteNodeSelect(currentNode);//站点树
            }
            else if (CurrentEditTab == 1) //当前选项卡在编辑课程文件
            {
                CourseSelect_node = currentNode;//记录上一次点击节点，用于编辑后复原选择
                // A node still named "New Node" is put straight into label editing so it can be
                // renamed in place. The edit boxes are filled in both cases.
                if (e.Node.Text == "New Node")//编辑重命名节点
                {
                    e.Node.BeginEdit();
                    CourseNodeSelect(currentNode);//课程树

                }
                else
                {
                    CourseNodeSelect(currentNode);//课程树
                }
            }
            else//其他选项卡
            { }
        }
        void tvCourseNav_NodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            // Double-clicks are routed by CurrentEditTab the same way as selection; other tabs
            // ignore them.
            Node currentNode = e.Node;
            if (currentNode == null) return;
            if (CurrentEditTab == 0)
            {
                SitetreeNodeDoubleClick(currentNode);//站点树

            }
            else if (CurrentEditTab == 1)
            {
                CoursetreeNodeDoubleClick(currentNode);//课程树

            }
            else
            {
            }
        }
        #endregion

        #region 控件事件
        #region 工具栏按钮事件
        //节点下移
        private void AppCommandNodeSetDown_Executed(object sender, EventArgs e)
        {
            // With nothing selected the command does nothing. Otherwise it moves the node down in
            // the tree that the current tab edits.
            if (this.tvCourseNav.SelectedNode != null)
            {
                if (CurrentEditTab == 0) //当前选项卡在编辑站点地图
                {
                    SiteNodeSetDown();
                }
                else if (CurrentEditTab == 1) //当前选项卡在编辑课程文件
                {
                    CourseNodeSetDown();
                }
            }
        }
        /// <summary>
        /// 课程树节点上移
        /// </summary>
        private void CourseNodeSetUp()
        {
            // saveProjectImsmanifest runs only when SetTreeNodeUp reports a move, so a node
            // already at the top causes no save.
            bool moved = SetTreeNodeUp(tvCourseNav.SelectedNode);
            if (moved)
            {
                saveProjectImsmanifest();
            }

        }
        /// <summary>
        /// 课程树节点下移
        /// </summary>
        private void CourseNodeSetDown()
        {
            // Same as the move up: the manifest is written only when a move happened.
            bool moved = SetTreeNodeDown(tvCourseNav.SelectedNode);
            if (moved)
            {
                saveProjectImsmanifest();
            }

        }
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            // Lets the user pick an HTML page for the selected node. A page outside the current
            // file's folder is copied into that folder, so the node can refer to it by file name.
            // For example, current C:\site\nav1\a.html and chosen D:\docs\b.html copy to
            // C:\site\nav1\b.html.
            libBase lib = new libBase();

            string oldstartPath = this.txtFilePath.Text;
            openFileDialog1.Title = "请选择Html文件";
            openFileDialog1.Filter = "html文档 (*.html)|*.html|所有文件 (*.*)|*.*";
            // Clearing FileName first makes a cancelled dialog leave it empty, which the next
            // check treats as no choice.
            openFileDialog1.FileName = "";
            openFileDialog1.ShowDialog();
            if (openFileDialog1.FileName == "") return;

            string oldPath = Path.GetDirectoryName(oldstartPath);
            string newPath = Path.GetDirectoryName(openFileDialog1.FileName);
            string newFileName = Path.GetFileName(openFileDialog1.FileName);

            if (oldPath != newPath)
            {
                string startPath = openFileDialog1.FileName;
                string targetPath = oldPath + "\\" + newFileName;
                bool copyresult = lib.copyFile(startPath, targetPath);
                // If the copy fails, the path box keeps its old value.
                if (copyresult)
                    this.txtFilePath.Text = oldPath + "\\" + newFileName;
            }
            else
            {
                this.txtFilePath.Text = openFileDialog1.FileName;
            }
            Program.currentNodeText = this.txtNodeName.Text;
        }
        #endregion
        #region 右侧按钮控件点击事件
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Applies the edit boxes to the selected node, through the site-map or course handler
            // for the current tab.
            DevComponents.AdvTree.Node nd = this.tvCourseNav.SelectedNode;
            if (nd == null) return;

            if (CurrentEditTab == 0) //当前选项卡在编辑站点地图
            {
                SiteUpdateNode(nd);
            }
            else if (CurrentEditTab == 1) //当前选项卡在编辑课程文件
            {
                CourseUpdateNode(nd);
            }
        }
        #endregion

        #region 编辑站点收藏夹事件
        private void SiteUpdateNode(Node nd)
        {
            // Applies the edited name, and the picked file if there is one, to a site-map node
            // after a confirmation, then rewrites the files that show it. The branch is chosen by
            // the level in Tag[0]. Cancelling a dialog leaves nd.Tag unchanged, and the
            // parent-link loop below relies on that.
            libBase lib = new libBase();
            string oldTag = nd.Tag.ToString();
            string[] Tag = oldTag.Split(',');
            string strNodeName = this.txtNodeName.Text;
            // The shortened form from getStr is used only as the link text in a level-1 frame
            // page; the full name goes in its title attribute.
            string strNodeNameOut = lib.getStr(strNodeName, 16, true);
            string strChildNodeUrl = this.txtFilePath.Text;//当前选择节点存在链接url时有效
            // The tag's fields are joined by commas, so a name with one would shift every later
            // field on the next split.
            if (strNodeName.Contains(","))
            {
                MessageBox.Show("节点名称不能包含逗号！");
                return;
            }
            // A page picked with 浏览 becomes the node's file; a level-1 page keeps its frame
            // link and shows the page after '='.
            if (btnBrowser.Enabled && Tag[0] != "0" && (Tag[0] != "1" || Tag[4].Contains("=")))
                Tag[4] = (Tag[0] == "1" ? Tag[4].Split('=')[0] + "=" : "") + Path.GetFileName(strChildNodeUrl);
            if (Tag[0] == "0")
            {
                // Renaming the root changes the course title. Field 3 keeps the old folder path,
                // and the new name is only checked against a folder of that name beside it.
                DialogResult dr = MessageBox.Show("确实要更改课程名称吗?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    //更改主页节点显示 
                    string oldPath = Tag[3];
                    string newPath = Path.GetDirectoryName(Tag[3]) + "\\" + strNodeName;
                    // A folder with the new name beside the course folder stops the rename with a
                    // message. The tree and files stay unchanged, though the refresh and treeToXml
                    // below still run.
                    if (Directory.Exists(newPath))
                    {
                        MessageBox.Show("当前课程站点文件夹所在路径下已经存在相同名称课程，请移除同名课程文件夹！", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // If the course folder itself is missing, nothing is changed either.
                        if (Directory.Exists(oldPath) == true)
                        {
                            string IndexPath = oldPath + "\\index.html";
                            FileStream fs = new System.IO.FileStream(IndexPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                            string htmlSource = sr.ReadToEnd();
                            string TitleBegParen = "<title>";
                            string TitleEndParen = "</title>";
                            string TitleName = strNodeName;
                            // Replaces the text between <title> and the next </title> with the new
                            // name, then the text between <div id="hpagemain2"> and its first
                            // </div>. Every match in the page is replaced.
                            htmlSource = System.Text.RegularExpressions.Regex.Replace(htmlSource, "(?<=(" + TitleBegParen + "))[.\\s\\S]*?(?=(" + TitleEndParen + "))", TitleName);
                            string BegParen = "<div id=\"hpagemain2\">";
                            string EndParen = "</div>";
                            htmlSource = System.Text.RegularExpressions.Regex.Replace(htmlSource, "(?<=(" + BegParen + "))[.\\s\\S]*?(?=(" + EndParen + "))", TitleName);
                            sr.Close();
                            fs.Close();

                            FileStream fsNew = new FileStream(IndexPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fsNew, System.Text.Encoding.GetEncoding("utf-8"));
                            sw.Write(htmlSource);
                            sw.Flush();
                            sw.Close();
                            sw.Dispose();
                            fsNew.Dispose();

                            // Field 3 keeps oldPath, so the node still points at the existing
                            // folder under its new name.
                            nd.Tag = Tag[0] + "," + strNodeName + "," + Tag[2] + "," + oldPath + "," + Tag[4] + "," + Tag[5];
                            nd.Text = strNodeName;
                        }
                    }
                }
            }
            else if (Tag[0] == "1")
            {
                DialogResult dr = MessageBox.Show("确实要更改导航名称吗？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    // Field 4 may already hold the new file set above.
                    nd.Tag = Tag[0] + "," + strNodeName + "," + Tag[2] + "," + Tag[3] + "," + Tag[4] + "," + Tag[5];
                    UpdateIndex();
                    nd.Text = strNodeName;
                    // Only a kind "4" node with flag "0" has the menu in its own frame page
                    // rebuilt.
                    if (Tag[5] == "0" && Tag[2] == "4")
                    {
                        string frame_path = Tag[3] + "\\" + System.IO.Path.GetFileName(Tag[3]) + "_frame.html";
                        FileStream fs = new System.IO.FileStream(frame_path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                        string htmlSource = sr.ReadToEnd();
                        string BegParen = "<ul id=\"Tree2\">";
                        string EndParen = "</ul>";
                        string newNode = string.Empty;
                        // The menu becomes one active item linking to the part of the link after
                        // '=', so "X=a.html" links to a.html. A link without '=' is used whole,
                        // because IndexOf gives -1 and Substring(0) returns the full string.
                        newNode = "<li class=\"Menu1_Active\"><span><a href=\"" + Tag[4].Substring(Tag[4].IndexOf('=') + 1) + "\" title=\"" + strNodeName + "\">" + strNodeNameOut + "</a></span></li>";
                        // Everything between <ul id="Tree2"> and the first </ul> after it is
                        // replaced by that single item.
                        htmlSource = System.Text.RegularExpressions.Regex.Replace(htmlSource, "(?<=(" + BegParen + "))[.\\s\\S]*?(?=(" + EndParen + "))", newNode);
                        sr.Close();

                        fs.Close();
                        FileStream fsNew = new FileStream(frame_path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fsNew, System.Text.Encoding.GetEncoding("utf-8"));
                        sw.Write(htmlSource);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                        fsNew.Dispose();
                    }
                }
            }
            else if (Tag[0] == "2")
            {
                DialogResult dr = MessageBox.Show("确实要更改导航名称吗？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    //更改子节点显示 需要更改上层节点的frame文件
                    nd.Tag = Tag[0] + "," + strNodeName + "," + Tag[2] + "," + Tag[3] + "," + Tag[4] + "," + Tag[5];
                    UpdateFrameFile(nd.Parent);
                    nd.Text = strNodeName;

                }
            }
            else if (Tag[0] == "3")
            {
                DialogResult dr = MessageBox.Show("确实要更改导航名称吗？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    //更改子节点显示 需要更改上层节点的frame文件
                    nd.Tag = Tag[0] + "," + strNodeName + "," + Tag[2] + "," + Tag[3] + "," + Tag[4] + "," + Tag[5];
                    // For level 3 the frame file belongs to the level-1 grandparent, as in the
                    // move handlers.
                    UpdateFrameFile(nd.Parent.Parent);
                    nd.Text = strNodeName;

                }
            }
            // A new file confirmed above is also the link of each parent the node stands first
            // under, as when a node is moved up.
            Node first = nd;
            // The loop runs only when the tag was rewritten with a different link. It climbs while
            // the current node is first under a parent below the root's children. Example: a
            // level-3 node first under a level-2 node that is first under its level-1 node, with
            // new file "p.html", sets the level-2 link to "p.html" and the level-1 link to
            // "X=p.html".
            while (nd.Tag.ToString() != oldTag && Tag[4] != oldTag.Split(',')[4] && first.Level > 1 && first.Parent.Nodes[0] == first)
            {
                string[] up = first.Parent.Tag.ToString().Split(',');
                // Level-1 parents keep their text before '=', and level-2 parents take the file
                // name as it is.
                up[4] = first.Level == 2 ? up[4].Split('=')[0] + "=" + Tag[4] : Tag[4];
                first.Parent.Tag = string.Join(",", up);
                first = first.Parent;
            }
            // first differs from nd only when at least one parent link changed. In that case
            // UpdateIndex runs and UpdateFrameFile runs on the level-1 ancestor.
            if (first != nd)
            {
                UpdateIndex();
                UpdateFrameFile(nd.Level == 2 ? nd.Parent : nd.Parent.Parent);
            }
            // The refresh and the save run on every path past the comma check, including cancelled
            // dialogs.
            UpdateNavDesign();//课程导航更新
            treeToXml();
        }
        private void SiteNodeSelect(Node nd)
        {
            // Fills the name and path boxes from the tag and sets which controls can be used. The
            // btnBrowser enabled state set here is what SiteUpdateNode reads to decide whether a
            // picked file replaces the link. The path box is read-only in every branch, so the
            // path changes only through the browse button.
            string strTag = nd.Tag.ToString();
            string[] Tag = strTag.Split(',');

            txtNodeName.Text = Tag[1];
            // The root's name cannot be edited here, and its path box shows the course folder.
            if (Tag[0] == "0")
            {
                btnLinkCourse.Enabled = false;
                btnBrowser.Enabled = false;
                this.txtFilePath.Text = Tag[3];
                this.txtFilePath.ReadOnly = true;
                this.txtNodeName.ReadOnly = true;
                Program.currentNodeText = this.txtNodeName.Text;
                Program.currentNodeFilePath = this.txtFilePath.Text;
            }
            else if (Tag[0] == "1" && Tag[2] == "1")
            {
                btnLinkCourse.Enabled = false;
                this.txtNodeName.ReadOnly = false;
                btnBrowser.Enabled = false;
                this.txtFilePath.Text = Tag[3] + "\\index.html";
                this.txtFilePath.ReadOnly = true;
                Program.currentNodeText = this.txtNodeName.Text;
                Program.currentNodeFilePath = this.txtFilePath.Text;
            }
            else if (Tag[0] == "1" && Tag[2] == "2")
            {
                btnLinkCourse.Enabled = true;
                this.txtNodeName.ReadOnly = false;
                btnBrowser.Enabled = false;
                this.txtFilePath.Text = Tag[3] + "\\" + Tag[4];
                this.txtFilePath.ReadOnly = true;
                Program.currentNodeText = this.txtNodeName.Text;
                Program.currentNodeFilePath = this.txtFilePath.Text;

            }
            else
            {
                btnLinkCourse.Enabled = false;
                this.txtNodeName.ReadOnly = false;
                Program.currentNodeText = this.txtNodeName.Text;
                // Nodes with children, or with flag "1", show their stored link and cannot take a
                // new file.
                if (nd.HasChildNodes || Tag[5] == "1")
                {
                    //父节点和导航按钮
                    btnBrowser.Enabled = false;
                    this.txtFilePath.Text = Tag[3] + "\\" + Tag[4];
                    this.txtFilePath.ReadOnly = true;

                }
                else
                {
                    btnBrowser.Enabled = true;
                    if (Tag[0] == "1")
                    {
                        // A first-level leaf link must contain '=' if it is not empty, because the
                        // file name is the part after it. An empty link shows the folder alone.
                        if (Tag[4] != "")
                        {
                            string strUrl = Tag[4];
                            string[] Url = strUrl.Split('=');
                            // Url[1] is the text after the first '=', up to a second '=' if there
                            // is one, so "X=a.html" shows folder\a.html.
                            this.txtFilePath.Text = Tag[3] + "\\" + Url[1];
                        }
                        else
                        {
                            this.txtFilePath.Text = Tag[3] + "\\" + Tag[4];
                        }
                    }
                    else
                    {
                        // Lower-level leaves use field 4 directly as the file name.
                        this.txtFilePath.Text = Tag[3] + "\\" + Tag[4];
                    }
                    this.txtFilePath.ReadOnly = true;

                }
                Program.currentNodeFilePath = this.txtFilePath.Text;
            }


        }
        #endregion

        #region 编辑课程收藏夹
        private void CourseNodeSelect(Node nd)
        {
            // Shows a course-tree node. The name box gets the node's text, and for content nodes
            // the path box gets the href of the manifest resource whose identifier is Tag[1]. The
            // manifest is parsed from disk on each selection, so it reflects the last save.
            libBase lib = new libBase();

            string saveXmlfilePath = Constant.sCurCourseImsmanifestPath;
            XmlDocument xmldoc = lib.parseXML(saveXmlfilePath);
            // The ns prefix in the XPath below depends on the namespace manager built here.
            XmlNamespaceManager ns = parseImsmanifestXMLNamespace(xmldoc);

            string strTag = nd.Tag.ToString();
            string[] Tag = strTag.Split(',');
            this.txtNodeName.Text = nd.Text;
            this.txtNodeName.ReadOnly = false;
            this.txtFilePath.ReadOnly = true;
            //获取资源identifier
            string moudleidentifierref = Tag[1];
            Image realImage = Properties.Resources.course_learn;
            Image siteImage = Properties.Resources.sitemap;
            Image moudleImage =Properties.Resources.vt_folder;

            // Content nodes are told apart by their tree image, which Same compares with the
            // course_learn resource; other nodes get an empty path.
            if (Same(nd.Image, realImage))//获取内容文件路径
            {
                // The identifier is placed inside double quotes in the XPath. With no matching
                // resource, the path box is cleared.
                XmlNode node = xmldoc.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + moudleidentifierref + "\"]", ns);
                if (node != null)
                {
                    this.txtFilePath.Text = node.Attributes["href"].Value;
                }
                else
                {
                    this.txtFilePath.Text = "";
                }
            }
            else
            {
                this.txtFilePath.Text = "";
            }

        }
        private void CourseUpdateNode(Node nd)
        {
            // An empty name is refused before anything in the tree changes.
            if (this.txtNodeName.Text == "")
            {
                MessageBox.Show("请填写节点名称！");
                return;

            }
            else
            {
                // The tree text is changed first, because the manifest is saved from the tree; the
                // root's text is the course name, which the save writes as the title.
                nd.Text = this.txtNodeName.Text;
                if (nd.Level == 0) Constant.sCurCourseName = nd.Text;
                saveProjectImsmanifest();
            }

        }
        #endregion
        #endregion


        #region 工具栏修改皮肤
        private void CommandTheme_Executed(object sender, EventArgs e)
        {
            // A string parameter must name a member of eOffice2007ColorScheme, or Enum.Parse
            // throws. A Color parameter instead tints m_BaseColorScheme with that colour. Any
            // other parameter type changes nothing but still repaints the form.
            ICommandSource item = sender as ICommandSource;
            if (item.CommandParameter is string)
            {
                eOffice2007ColorScheme newScheme =
                    (eOffice2007ColorScheme)Enum.Parse(typeof(eOffice2007ColorScheme), item.CommandParameter.ToString());
                ribbonControl1.Office2007ColorTable = newScheme;
            }
            else if (item.CommandParameter is Color)
            {
                RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, m_BaseColorScheme, (Color)item.CommandParameter);
            }
            this.Invalidate();
        }

        #endregion
        /// <summary>
        /// 站点地图更新，使用了全局的webBrowserEx控件更新的方式
        /// </summary>
        private void UpdateNavDesign()
        {
            // The preview is refreshed only while the first file tab is selected and its page
            // is active. With no tab open there is nothing to refresh.
            if (tabStripFile.SelectedTab != null && tabStripFile.SelectedTab.Text == firstTabName && this.ActiveMdiChild is HtmlEditer)
            {
                HtmlEditer CurForm = this.ActiveMdiChild as HtmlEditer;
                CurForm.webBrowserEx.Refresh();
            }

        }
        /// <summary>
        /// 站点地图更新第一个父节点的导航，只更新父节点
        /// </summary>
        /// <param name="nd"></param>
        private void UpdateNavIndex(DevComponents.AdvTree.Node nd)
        {
            // Renumbers the frame page of one level-1 neighbour after a move, the same way the
            // move handlers renumber the moved node: Index 2 gives ('nav03'). A null node, or one
            // whose kind is not "4", leaves the files alone.
            if (nd != null)
            {
                string strtag = nd.Tag.ToString();
                string[] tag = strtag.Split(',');
                if (tag[2] == "4")//对网页tree中需要处理的节点调用函数更新数据
                {
                    string navpagePath = tag[3] + "\\" + System.IO.Path.GetFileName(tag[3]) + "_frame.html";
                    FileStream fs = new System.IO.FileStream(navpagePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                    string htmlSource = sr.ReadToEnd();
                    string BegParen = "change_Class";
                    string EndParen = ";";
                    string nodeNumberName = string.Empty;
                    int nodeNumber = nd.Index + 1;
                    if (nodeNumber < 10)
                    {
                        nodeNumberName = "('nav0" + nodeNumber.ToString() + "')";
                    }
                    else
                    {
                        nodeNumberName = "('nav" + nodeNumber.ToString() + "')";
                    }
                    // Every change_Class call in the page gets the new number.
                    htmlSource = System.Text.RegularExpressions.Regex.Replace(htmlSource, "(?<=(" + BegParen + "))[.\\s\\S]*?(?=(" + EndParen + "))", nodeNumberName);
                    sr.Close();
                    fs.Close();
                    // The whole page is held in htmlSource before FileMode.Create truncates the
                    // file.
                    FileStream fsNew = new FileStream(navpagePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fsNew, System.Text.Encoding.GetEncoding("utf-8"));
                    sw.Write(htmlSource);
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                    fsNew.Dispose();
                }
            }
        }
    }
}
