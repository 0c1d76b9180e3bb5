/*
 * Moves the selected node of the course navigation tree one place up or down, and shows a selected
 * node's details in the edit panel; CurrentEditTab picks site behaviour (0) or course behaviour
 * (1). A site node carries a comma-separated Tag. Its field 0 gives the tree level and field 4
 * names the page. After a site move, the start-page field of the parent (and, for third-level
 * nodes, the grandparent) is rewritten, frame files and nav indexes are refreshed, and the tree is
 * saved with treeToXml. A course move only re-saves the imsmanifest. Selecting a node fills
 * txtNodeName and txtFilePath and copies them into Program.currentNodeText and
 * Program.currentNodeFilePath.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using CommonLib;
using BLL;

namespace CourseEditor
{
    public partial class eCourseMaker : Office2007RibbonForm
    {

        /// <summary>
        /// Follow-up work after the selected site node may have moved one place up; it is chosen by
        /// the level in Tag field 0 and is skipped when SetTreeNodeUp returns false.
        /// </summary>
        private void SiteNodeSetUp()
        {
            // The move happens before the Tag and the sibling positions are read, so Index and the
            // first-child checks below see the node's new place.
            bool blnPrepared = SetTreeNodeUp(tvCourseNav.SelectedNode);
            Node overNode = tvCourseNav.SelectedNode;
            string toverTag = overNode.Tag.ToString();
            string[] strPara = toverTag.Split(',');
            string signal = strPara[0];
            Node overNodeParent = overNode.Parent;

            if (blnPrepared)
            {
                if (signal == "1")
                {
                    UpdateIndex();

                    // First-level nodes of type 4 keep a frame page inside their folder (field 3);
                    // a folder ending in ch1 gives ...\ch1\ch1_frame.html.
                    if (strPara[2] == "4")
                    {
                        string htmlroot = strPara[3] + "\\" + Path.GetFileName(strPara[3]) + "_frame.html";
                        FileStream fs1 = new FileStream(htmlroot, FileMode.Open, FileAccess.Read);
                        StreamReader sr1 = new StreamReader(fs1, System.Text.Encoding.GetEncoding("utf-8"));
                        string sad2 = sr1.ReadToEnd();

                        string s1 = @"change_Class";
                        string e1 = @";";
                        string str3 = string.Empty;

                        // The 1-based position is padded to two digits: Index 2 gives ('nav03'),
                        // Index 11 gives ('nav12').
                        int node_num = overNode.Index + 1;

                        if (node_num >= 10)
                        {
                            str3 = "('nav" + node_num.ToString() + "')";
                        }
                        else
                        {
                            str3 = "('nav0" + node_num.ToString() + "')";
                        }

                        // The lazy match replaces only the text between "change_Class" and the
                        // next ";", so change_Class('nav02'); becomes change_Class('nav03');.
                        // Every such occurrence in the page is rewritten.
                        sad2 = Regex.Replace(sad2, "(?<=(" + s1 + "))[.\\s\\S]*?(?=(" + e1 + "))", str3);
                        // 正则替换

                        sr1.Close();
                        // The reader is closed before the same path is reopened with
                        // FileMode.Create, which truncates the file before the new text is
                        // written.
                        fs1.Close();

                        //写入文件改内容
                        FileStream fs1_1 = new FileStream(htmlroot, FileMode.Create, FileAccess.Write);
                        StreamWriter sw1 = new StreamWriter(fs1_1, System.Text.Encoding.GetEncoding("utf-8"));
                        sw1.Write(sad2);
                        sw1.Flush();
                        sw1.Close();
                        sw1.Dispose();
                        fs1_1.Dispose();
                    }
                    // After a move up, the sibling that was passed is now the next node, so its
                    // nav index is refreshed as well.
                    UpdateNavIndex(overNode.NextNode);
                }
                else if (signal == "2")
                {
                    // The moved node is now the parent's first child, so the parent's start page
                    // must point at it. The parent's field 4 has the form key=file, and only the
                    // part after '=' is replaced; for example, k=a.html with a moved field 4 of
                    // b.html becomes k=b.html.
                    if (overNodeParent.Nodes[0] == overNode)
                    {
                        string[] strPara1 = overNodeParent.Tag.ToString().Split(',');
                        string[] strPara2 = strPara1[4].Split('=');
                        string speSrc = strPara2[0] + "=" + strPara[4];

                        // The Tag is rebuilt from fields 0 to 5, with only field 4 changed.
                        overNodeParent.Tag = strPara1[0] + "," + strPara1[1] + "," + strPara1[2] + "," +
                                 strPara1[3] + "," + speSrc + "," + strPara1[5];

                        UpdateIndex();
                        UpdateFrameFile(overNodeParent);
                    }
                    else
                    {
                        // The parent's frame file is regenerated either way, because the order of
                        // its children changed.
                        UpdateFrameFile(overNodeParent);
                    }
                }
                else if (signal == "3")
                {
                    // For a third-level node that is now first, the parent's field 4 takes the
                    // file value as it is, without a key= prefix.
                    if (overNodeParent.Nodes[0] == overNode)
                    {
                        string[] strPara1 = overNodeParent.Tag.ToString().Split(',');
                        string speSrc = strPara[4];

                        overNodeParent.Tag = strPara1[0] + "," + strPara1[1] + "," + strPara1[2] + "," +
                                 strPara1[3] + "," + speSrc + "," + strPara1[5];

                        // If the parent is also the first child of its own parent, the first-level
                        // grandparent's start page follows in its key=file form.
                        if (overNodeParent.Parent.Nodes[0] == overNodeParent)
                        {
                            string[] strPara2 = overNodeParent.Parent.Tag.ToString().Split(',');
                            string[] strPara3 = strPara2[4].Split('=');
                            string speSrc2 = strPara3[0] + "=" + strPara[4];

                            overNodeParent.Parent.Tag = strPara2[0] + "," + strPara2[1] + "," + strPara2[2] + "," +
                                     strPara2[3] + "," + speSrc2 + "," + strPara2[5];

                            UpdateIndex();
                            UpdateFrameFile(overNodeParent.Parent);
                        }
                        else
                        {
                            UpdateFrameFile(overNodeParent.Parent);
                        }
                    }
                    else
                    {
                        // Third-level moves always regenerate the frame file of the first-level
                        // grandparent.
                        UpdateFrameFile(overNodeParent.Parent);
                    }
                }

                UpdateNavDesign();
            }
            // treeToXml runs even when SetTreeNodeUp reports no move.
            treeToXml();
        }

        /// <summary>
        /// The course-tab move up saves the imsmanifest only when SetTreeNodeUp reports that the
        /// node moved.
        /// </summary>
        private void CourseNodeSetUp()
        {
            bool blnPrepared = SetTreeNodeUp(tvCourseNav.SelectedNode);
            if (blnPrepared)
            {
                saveProjectImsmanifest();
            }
        }

        /// <summary>
        /// Does nothing when no node is selected or when CurrentEditTab is neither 0 nor 1.
        /// </summary>
        private void AppCommandNodeSetDown_Executed(object sender, EventArgs e)
        {
            if (tvCourseNav.SelectedNode != null)
            {
                if (this.CurrentEditTab == 0)
                {
                    SiteNodeSetDown();
                }
                else if (this.CurrentEditTab == 1)
                {
                    CourseNodeSetDown();
                }
            }
        }

        /// <summary>
        /// Mirror of SiteNodeSetUp for a move down, with the same Tag fields and the same
        /// frame-file rewrite.
        /// </summary>
        private void SiteNodeSetDown()
        {
            bool blnPrepared = SetTreeNodeDown(tvCourseNav.SelectedNode);

            Node overNode = tvCourseNav.SelectedNode;
            string toverTag = overNode.Tag.ToString();
            string[] strPara = toverTag.Split(',');
            string signal = strPara[0];
            Node overNodeParent = overNode.Parent;

            if (blnPrepared)
            {
                if (signal == "1")
                {
                    UpdateIndex();

                    if (strPara[2] == "4")
                    {
                        string htmlroot = strPara[3] + "\\" + Path.GetFileName(strPara[3]) + "_frame.html";
                        FileStream fs1 = new FileStream(htmlroot, FileMode.Open, FileAccess.Read);
                        StreamReader sr1 = new StreamReader(fs1, System.Text.Encoding.GetEncoding("utf-8"));
                        string sad2 = sr1.ReadToEnd();

                        string s1 = @"change_Class";
                        string e1 = @";";
                        string str3 = string.Empty;

                        // Same numbering as in the move up: the node's new 1-based position,
                        // padded to two digits.
                        int node_num = overNode.Index + 1;

                        if (node_num >= 10)
                        {
                            str3 = "('nav" + node_num.ToString() + "')";
                        }
                        else
                        {
                            str3 = "('nav0" + node_num.ToString() + "')";
                        }

                        sad2 = Regex.Replace(sad2, "(?<=(" + s1 + "))[.\\s\\S]*?(?=(" + e1 + "))", str3);
                        // 正则替换

                        sr1.Close();
                        fs1.Close();

                        //写入文件改内容
                        FileStream fs1_1 = new FileStream(htmlroot, FileMode.Create, FileAccess.Write);
                        StreamWriter sw1 = new StreamWriter(fs1_1, System.Text.Encoding.GetEncoding("utf-8"));
                        sw1.Write(sad2);
                        sw1.Flush();
                        sw1.Close();
                        sw1.Dispose();
                        fs1_1.Dispose();
                    }

                    // After a move down, the sibling that was passed is now the previous node.
                    UpdateNavIndex(overNode.PrevNode);
                }
                else if (signal == "2")
                {
                    // Being at index 1 now means the node was the first child before the move. The
                    // start page therefore passes to the sibling now at index 0, and that
                    // sibling's field 4 is copied in.
                    if (overNodeParent.Nodes[1] == overNode)
                    {
                        string[] strPara1 = overNodeParent.Tag.ToString().Split(',');
                        string[] strPara2 = strPara1[4].Split('=');
                        string speSrc = strPara2[0] + "=" + overNodeParent.Nodes[0].Tag.ToString().Split(',')[4];

                        overNodeParent.Tag = strPara1[0] + "," + strPara1[1] + "," + strPara1[2] + "," +
                                 strPara1[3] + "," + speSrc + "," + strPara1[5];

                        UpdateIndex();
                        UpdateFrameFile(overNodeParent);
                    }
                    else
                    {
                        UpdateFrameFile(overNodeParent);
                    }
                }
                else if (signal == "3")
                {
                    // Same handover for a third-level node; speSrc is reused for the grandparent's
                    // key=file value.
                    if (overNodeParent.Nodes[1] == overNode)
                    {
                        string[] strPara1 = overNodeParent.Tag.ToString().Split(',');
                        string speSrc = overNodeParent.Nodes[0].Tag.ToString().Split(',')[4];

                        overNodeParent.Tag = strPara1[0] + "," + strPara1[1] + "," + strPara1[2] + "," +
                                 strPara1[3] + "," + speSrc + "," + strPara1[5];

                        if (overNodeParent.Parent.Nodes[0] == overNodeParent)
                        {
                            string[] strPara2 = overNodeParent.Parent.Tag.ToString().Split(',');
                            string[] strPara3 = strPara2[4].Split('=');
                            string speSrc2 = strPara3[0] + "=" + speSrc;

                            overNodeParent.Parent.Tag = strPara2[0] + "," + strPara2[1] + "," + strPara2[2] + "," +
                                     strPara2[3] + "," + speSrc2 + "," + strPara2[5];

                            UpdateIndex();
                            UpdateFrameFile(overNodeParent.Parent);
                        }
                        else
                        {
                            UpdateFrameFile(overNodeParent.Parent);
                        }
                    }
                    else
                    {
                        UpdateFrameFile(overNodeParent.Parent);
                    }
                }

                UpdateNavDesign();
            }
            treeToXml();
        }

        private void CourseNodeSetDown()
        {
            bool blnPrepared = SetTreeNodeDown(tvCourseNav.SelectedNode);
            if (blnPrepared)
            {
                saveProjectImsmanifest();
            }
        }

        /// <summary>
        /// Chooses site or course selection by tab. In the course tab the node is kept in
        /// CourseSelect_node, and a node still named "New Node" opens for label editing first.
        /// </summary>
        private void tvCourseNav_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            Node nd = e.Node;

            if (nd != null)
            {
                if (this.CurrentEditTab == 0)
                {
                    SiteNodeSelect(nd);
                }
                else if (this.CurrentEditTab == 1)
                {
                    CourseSelect_node = nd;
                    if (e.Node.Text == "New Node")
                    {
                        e.Node.BeginEdit();
                        CourseNodeSelect(nd);
                    }
                    else
                    {
                        CourseNodeSelect(nd);
                    }
                }
            }
        }

        /// <summary>
        /// Tag fields read here: 0 level, 1 name, 2 type, 3 folder, 4 file, 5 flag. Decides which
        /// panel fields are editable and which path is shown and stored in Program.
        /// </summary>
        private void SiteNodeSelect(Node nd)
        {
            string toverTag = nd.Tag.ToString();
            string[] strPara = toverTag.Split(',');
            txtNodeName.Text = strPara[1];
            // Level 0 is the root: name and path are read-only, and the path is the folder itself.
            if (strPara[0] == "0")
            {
                btnBrowser.Enabled = false;
                txtFilePath.Text = strPara[3];
                txtFilePath.ReadOnly = true;
                txtNodeName.ReadOnly = true;

                Program.currentNodeText = txtNodeName.Text;
                Program.currentNodeFilePath = txtFilePath.Text;
            }
            else if (strPara[0] == "1" && strPara[2] == "1")
            {
                // First-level type-1 nodes point to index.html inside their folder.
                txtNodeName.ReadOnly = false;
                btnBrowser.Enabled = false;
                txtFilePath.Text = strPara[3] + "\\index.html";
                txtFilePath.ReadOnly = true;

                Program.currentNodeText = txtNodeName.Text;
                Program.currentNodeFilePath = txtFilePath.Text;
            }
            else if (strPara[0] == "1" && strPara[2] == "2")
            {
                // First-level type-2 nodes use field 4 directly as the file name.
                txtNodeName.ReadOnly = false;
                btnBrowser.Enabled = false;
                txtFilePath.Text = strPara[3] + "\\" + strPara[4];
                txtFilePath.ReadOnly = true;

                Program.currentNodeText = txtNodeName.Text;
                Program.currentNodeFilePath = txtFilePath.Text;
            }
            else
            {
                txtNodeName.ReadOnly = false;
                Program.currentNodeText = txtNodeName.Text;
                // Nodes with children, or with field 5 equal to "1", keep a fixed page. Only
                // leaves without that flag enable the browse button.
                if (nd.HasChildNodes || strPara[5] == "1")
                {
                    btnBrowser.Enabled = false;
                    txtFilePath.Text = strPara[3] + "\\" + strPara[4];
                    txtFilePath.ReadOnly = true;
                }
                else
                {
                    btnBrowser.Enabled = true;
                    if (strPara[0] == "1")
                    {
                        // First-level nodes reaching here hold key=file in field 4, so the path
                        // uses the part after '='; k=intro.html in folder F gives F\intro.html. An
                        // empty field 4 yields only the folder plus a backslash.
                        if (strPara[4] != "")
                        {
                            string[] fileInfo = strPara[4].Split('=');
                            txtFilePath.Text = strPara[3] + "\\" + fileInfo[1];
                        }
                        else
                        {
                            txtFilePath.Text = strPara[3] + "\\" + strPara[4];
                        }
                    }
                    else
                    {
                        txtFilePath.Text = strPara[3] + "\\" + strPara[4];
                    }
                    txtFilePath.ReadOnly = true;
                }

                Program.currentNodeFilePath = txtFilePath.Text;
            }
        }

        /// <summary>
        /// Parses the manifest at BLL.Constant.sCurCourseImsmanifestPath on every selection. Tag
        /// field 0 is shown as the identifier, and field 1 is the resource identifier looked up
        /// below.
        /// </summary>
        private void CourseNodeSelect(Node nd)
        {
            libBase libBase = new CommonLib.libBase();
            string fileimsmanifest = BLL.Constant.sCurCourseImsmanifestPath;
            XmlDocument xmlimsmanifest = libBase.parseXML(fileimsmanifest);
            XmlNamespaceManager xmlnsManager = this.parseImsmanifestXMLNamespace(xmlimsmanifest);

            string xmlTag = nd.Tag.ToString();
            string[] strTags = xmlTag.Split(',');
            txtNodeName.Text = nd.Text;
            txtIdentifier.Text = strTags[0];

            string xmlResSourceId = strTags[1];
            Image img1 = Properties.Resources.course_learn;
            Image img2 = Properties.Resources.sitemap;
            Image img3 = Properties.Resources.vt_folder;

            // Only nodes showing the course_learn image are looked up as resources. Any other node
            // clears the path and both check boxes.
            if (Same(nd.Image, img1))
            {
                XmlNode resNode = xmlimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + xmlResSourceId + "\"]", xmlnsManager);
                if (resNode != null)
                {
                    txtFilePath.Text = resNode.Attributes["href"].Value;
                    // The attribute name comes from getAdlcpScormType. "sco" is compared without
                    // regard to case, and any other value checks the asset box instead.
                    string strResScormType = resNode.Attributes["adlcp:" + this.getAdlcpScormType()].Value;
                    if (strResScormType.ToLower() == "sco")
                    {
                        ScoCheckBox.Checked = true;
                    }
                    else
                    {
                        chbAsset.Checked = true;
                    }
                }
                else
                {
                    // When no resource has this identifier, the panel is cleared as for a
                    // non-resource node.
                    txtFilePath.Text = "";
                    ScoCheckBox.Checked = chbAsset.Checked = false;
                }
            }
            else
            {
                txtFilePath.Text = "";
                ScoCheckBox.Checked = chbAsset.Checked = false;
            }
        }

        /// <summary>
        /// Lets the user pick an HTML file for the selected site node. A file outside the current
        /// page's folder is copied into that folder, and the path box then points at the copy.
        /// </summary>
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            libBase libBase = new libBase();
            string pathCourseOld = txtFilePath.Text;

            openFileDialog1.Title = "请选择Html文件";
            openFileDialog1.Filter = "html文档 (*.html)|*.html|所有文件 (*.*)|*.*";
            openFileDialog1.FileName = "";
            openFileDialog1.ShowDialog();
            // FileName was reset to "" before the dialog opened, so an empty value means the
            // dialog was cancelled.
            if (openFileDialog1.FileName == "") return;

            string state1 = Path.GetDirectoryName(pathCourseOld);
            string state2 = Path.GetDirectoryName(openFileDialog1.FileName);
            string stringName = Path.GetFileName(openFileDialog1.FileName);

            if (state1 != state2)
            {
                string osourcePath = openFileDialog1.FileName;
                string otargetPath = state1 + "\\" + stringName;
                bool state = libBase.copyFile(osourcePath, otargetPath);
                // If the copy fails, the path box keeps its old value.
                if (state)
                {
                    this.txtFilePath.Text = state1 + "\\" + stringName;
                }
            }
            else
            {
                this.txtFilePath.Text = openFileDialog1.FileName;
            }

            Program.currentNodeText = txtNodeName.Text;
        }

        /// <summary>
        /// Sends the update to the site or course handler according to CurrentEditTab; nothing
        /// happens when no node is selected.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            Node nd = tvCourseNav.SelectedNode;
            if (nd != null)
            {
                if (this.CurrentEditTab == 0)
                {
                    SiteUpdateNode(nd);
                }
                else if (this.CurrentEditTab == 1)
                {
                    CourseUpdateNode(nd);
                }
            }
        }
    }
}
