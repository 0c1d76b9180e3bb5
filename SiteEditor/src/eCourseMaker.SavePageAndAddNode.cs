/*
 * Saves the page open in the active HTML editor and adds nodes to the navigation tree, keeping the
 * site files and the course manifest in step with both. Saving strips the editing-only styling,
 * turns placeholder images into player or media markup, writes a complete XHTML file, and then
 * restores the editing styling. For course pages it also rebuilds the page's resource entry in the
 * manifest. Adding a node follows CurrentEditTab: on the site tab it builds a child with a
 * six-field comma-separated Tag, and on the course tab it appends an item element to the manifest.
 * Each manifest edit first reloads the docimsmanifest field from
 * Constant.sCurCourseImsmanifestPath, because the get*Node helpers query that field.
 */
using BLL;
using CommonLib;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SiteEditor.Properties;
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.Web;
using mshtml;
using System.Collections.Generic;
using System.Linq;

namespace SiteEditor
{
    public partial class eCourseMaker : Office2007RibbonForm
    {
        //保存html数据
        private void AppCommandSaveHtml_Executed(object sender, EventArgs e)
        {
            // The active MDI child must be an HtmlEditer; for any other child the cast gives null.
            HtmlEditer editor = this.ActiveMdiChild as HtmlEditer;
            // 清除style标签及contentEditable属性
            IHTMLDocument2 doc = editor.webBrowserEx.Document.DomDocument as IHTMLDocument2;
            // Outside edit mode the command does nothing, so there is no stripping, saving or
            // manifest change.
            if (editor.isEdit)
            {
                HTMLDocumentClass HTMLDoc = editor.webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLElementCollection collection = HTMLDoc.getElementsByTagName("style");
                // The live collection is copied with ToList first, because removing nodes while
                // walking the live collection would shift it and skip elements.
                foreach (IHTMLElement element in collection.Cast<IHTMLElement>().ToList())
                {
                    IHTMLDOMNode node = (IHTMLDOMNode)element;

                    node.removeNode(true);
                }
                // contentEditable is taken off so the saved file is not editable; it is put back
                // after the file is written.
                doc.body.removeAttribute("contentEditable", 1);



                string filepath = string.Empty;
                string docimsmanifestNodeidentifier = string.Empty;

                DevComponents.AdvTree.Node currentNode = editor.Tag as DevComponents.AdvTree.Node;
                // The Tag is a comma-separated string whose field count tells a site node (six
                // fields) from a course node (identifier, identifierref, isvisible).
                string[] dataInfo = currentNode.Tag.ToString().Split(',');


                // The page's own node decides, not the ribbon tab: a site node (six fields) gives
                // the file path from its Tag; a course node uses the page's URL and the manifest
                // is updated afterwards.
                if (dataInfo.Length == 6)
                {
                    // For a level-1 site node the href field carries an '=' and the file name is
                    // the text after it; for example "index.html?p=news.html" gives tmpHref[1]
                    // "news.html", so filepath is the path field plus "\news.html".
                    if (dataInfo[0] == "1")
                    {
                        string[] tmpHref = dataInfo[4].Split('=');
                        filepath = dataInfo[3] + "\\" + tmpHref[1];
                    }
                    else
                    {
                        // Deeper site nodes join the path and href fields directly, for example
                        // "C:\site" and "a.html" give "C:\site\a.html".
                        filepath = dataInfo[3] + "\\" + dataInfo[4];

                    }
                }
                else
                {
                    // Field 1 of a course Tag is the identifierref, which later selects the
                    // matching resource element in the manifest.
                    docimsmanifestNodeidentifier = dataInfo[1];
                    filepath = editor.webBrowserEx.Url.ToString();
                    filepath = filepath.Replace("file:///", "");
                }
                #region 初始化参数
                HTMLDocument xDoc = (HTMLDocument)editor.webBrowserEx.Document.DomDocument;
                IHTMLBodyElement body = (IHTMLBodyElement)xDoc.body;
                IHTMLElementCollection scripts = xDoc.scripts;
                // Any script whose text mentions loadF4v is reset to Constant.script before the
                // images are handled. The loadF4v calls appended below therefore build on that
                // base text rather than on text left by an earlier save.
                if (scripts.length > 0)
                {
                    foreach (IHTMLScriptElement script in scripts)
                    {

                        string scriptText = script.text;
                        if (scriptText != "")
                        {
                            if (scriptText.Contains("loadF4v"))
                            {
                                IHTMLElement scriptElement = script as IHTMLElement;
                                scriptElement.setAttribute("text", Constant.script, 1);

                            }
                        }

                    }

                }

                // The images are copied to a list because the loop replaces or removes them, which
                // changes the live collection.
                foreach (IHTMLElement img in xDoc.images.Cast<IHTMLElement>().ToList())
                {
                    // Each image gets a fresh text range, used to insert markup just after that
                    // image.
                    IHTMLTxtRange txtRange = body.createTextRange();
                    string id = string.Empty;
                    if (img.getAttribute("id", 0) != null)
                    {
                        id = img.getAttribute("id", 0).ToString();
                    }
                    string ketag = string.Empty;
                    if (img.getAttribute("data-ke-tag", 0) != null)
                    {
                        ketag = img.getAttribute("data-ke-tag", 0).ToString();
                        // data-ke-tag stores URL-encoded text, which is either pipe-separated
                        // player data or ready markup; it is decoded once here.
                        ketag = HttpUtility.UrlDecode(ketag);
                    }
                    #region F4v视频处理
                    // An id containing "divPlayer" marks a video placeholder, and its
                    // pipe-separated tag gives the source in field 0 and the new element id in
                    // field 3; for example "v.f4v|x|y|p1" gives "v.f4v" and "p1".
                    if (id.Contains("divPlayer"))
                    {
                        if (ketag != "")
                        {
                            string[] tempSrc = ketag.Split('|');
                            string temp_src = tempSrc[0];
                            // The player size is the rendered image size less 2 pixels, for
                            // example offsetWidth 322 gives "320".
                            string temp_width = (img.offsetWidth - 2).ToString();
                            string temp_height = (img.offsetHeight - 2).ToString();
                            string temp_Id = tempSrc[3];

                            IHTMLElement div = xDoc.createElement("div") as IHTMLElement;
                            div.setAttribute("id", temp_Id, 1);
                            div.setAttribute("data-tag", ketag, 1);
                            IHTMLDOMNode imgNode = (IHTMLDOMNode)img;
                            // The image is swapped for a div with the player id and the full tag,
                            // so the saved page keeps a target element for the script call.
                            imgNode.replaceNode((IHTMLDOMNode)div);

                            IHTMLElementCollection scriptlist = xDoc.scripts;
                            if (scriptlist.length > 0)
                            {

                                foreach (IHTMLScriptElement script in ((IHTMLDocument2)xDoc).scripts)
                                {
                                    string scriptText = script.text;
                                    if (scriptText != "")
                                    {
                                        if (scriptText.Contains("loadF4v"))
                                        {
                                            // A call is appended for each placeholder; for src
                                            // v.f4v, id p1 and size 320x240 the script gains
                                            // "loadF4v('v.f4v',p1,320,240);".
                                            string text = scriptText + "\r\n        loadF4v('" + temp_src + "'," + temp_Id + "," + temp_width + "," + temp_height + ");\r\n";
                                            IHTMLElement scriptElement = script as IHTMLElement;
                                            scriptElement.setAttribute("text", text, 1);

                                        }
                                    }

                                }

                            }

                        }
                    }
                    #endregion
                    else
                    {
                        string prefix = string.Empty;
                        // The prefix is the text before the first underscore, and only when an
                        // underscore exists; for example "MP3_2" gives "mp3", while "photo" gives
                        // an empty prefix, which matches no listed extension.
                        string[] spl = id.Split('_');
                        if (spl.Length > 1)
                        {
                            prefix = spl[0];
                        }
                        prefix = prefix.ToLower();
                        List<string> es = new List<string>(Constant.arryExtension);
                        // Only images whose id prefix is in Constant.arryExtension are converted;
                        // all other images are saved as they are.
                        if (es.Contains(prefix))
                        {
                            if (ketag != "")
                            {

                                // The range is moved onto the image and collapsed to its end, and
                                // the markup is pasted there. The image is then removed, so the
                                // markup takes its place.
                                txtRange.moveToElementText(img);
                                txtRange.collapse(false);
                                txtRange.select();
                                txtRange.pasteHTML(ketag);

                                IHTMLDOMNode imgNode = (IHTMLDOMNode)img;

                                imgNode.removeNode(true);
                            }
                            else
                            {
                                // Without a stored tag, the media path comes from data-src and the
                                // markup is generated; an image with neither attribute is left in
                                // place.
                                if (img.getAttribute("data-src", 0) != null)
                                {
                                    string tempSrc = img.getAttribute("data-src", 0).ToString();
                                    string width = (img.offsetWidth - 2).ToString();
                                    string height = (img.offsetHeight - 2).ToString();
                                    // The size strings are parsed back to numbers; an extension
                                    // that GetMediaHtmlCode does not know yields an empty string,
                                    // so nothing is pasted and the image is still removed.
                                    ketag = GetMediaHtmlCode(tempSrc, int.Parse(width), int.Parse(height), id);
                                    txtRange.moveToElementText(img);
                                    txtRange.collapse(false);
                                    txtRange.select();
                                    txtRange.pasteHTML(ketag);

                                    IHTMLDOMNode imgNode = (IHTMLDOMNode)img;

                                    imgNode.removeNode(true);
                                }
                            }
                        }
                    }
                }
                #endregion
                #region 保存Html
                IHTMLDocument2 htmlDoc = editor.webBrowserEx.Document.DomDocument as IHTMLDocument2;
                // The head comes from the WinForms DOM and the body from the mshtml document; both
                // are wrapped in a fixed XHTML doctype and html element, so attributes on the
                // page's own html element are not carried over.
                var headElement = editor.webBrowserEx.Document.GetElementsByTagName("head")[0];
                string heads = headElement.OuterHtml;
                string bodyContent = htmlDoc.body.outerHTML;
                StringBuilder sb = new StringBuilder();
                sb.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n");
                sb.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
                sb.Append(heads + "\r\n");
                sb.Append(bodyContent + "\r\n");
                sb.Append("</html>\r\n");
                // FileMode.Create overwrites an existing file at the path chosen above.
                using (FileStream stream = new FileStream(filepath, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding("utf-8")))
                    {
                        writer.Write(sb.ToString());
                        writer.Flush();
                        writer.Close();
                    }
                    stream.Close();
                }
                editor.setDoc(htmlDoc);

                //开启样式
                htmlDoc.body.setAttribute("contentEditable", "true", 1);
                HTMLDocument objDoc = (HTMLDocument)editor.webBrowserEx.Document.DomDocument;
                IHTMLStyleSheet css = objDoc.createStyleSheet("", 0);

                css.addRule("P", "border:1px solid #E1F4EB;", 0);

                #endregion
                #region//清理文档


                // Only course pages, which set the identifier from their Tag, update the manifest.
                if (docimsmanifestNodeidentifier != "")
                {
                    libBase xml = new libBase();
                    string[] aryNS = getArrNameSpace();
                    string imsmanifestPath = Constant.sCurCourseImsmanifestPath;
                    // The manifest is reparsed from disk into the shared docimsmanifest field
                    // before it is queried.
                    docimsmanifest = xml.parseXML(imsmanifestPath);
                    XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(docimsmanifest);
                    XmlNode resources_node = getResourcesNode(nsMgr);
                    // Finds the resource whose identifier equals the page's identifierref; if none
                    // matches, the manifest is saved unchanged apart from the scormtype rewrite.
                    XmlNode xn = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + docimsmanifestNodeidentifier + "\"]", nsMgr);
                    if (xn != null)
                    {
                        string fileNodeHerf = string.Empty;
                        // The resource's href is kept before its child entries are cleared, so the
                        // file list can be rebuilt from it.
                        if (!string.IsNullOrEmpty(xn.Attributes["href"].Value))
                        {
                            fileNodeHerf = xn.Attributes["href"].Value;
                        }
                        // Every child of the resource is removed, and the emptied node and the
                        // href are then handed to updateResourceFileNode.
                        while (xn.ChildNodes.Count > 0)
                        {
                            xn.RemoveChild(xn.ChildNodes[0]);
                        }
                        xn = updateResourceFileNode(fileNodeHerf, xn, docimsmanifest);

                    }
                    // The manifest is saved, and then clearXmlnsAttribuit rewrites the scormtype
                    // attributes under resources and saves again, so the file ends with the
                    // rewritten text.
                    saveDocimsmanifestNode();
                    clearXmlnsAttribuit(resources_node, nsMgr);
                }
                #endregion
            }

        }

        //生成Html 音频 视频标签
        private string GetMediaHtmlCode(string path, int width, int height, string id)
        {

            // The extension is the text after the last dot, for example "media/a.b.MP3" gives
            // "MP3", which is lowercased to "mp3"; a path without a dot gives an empty extension.
            string fileextension = string.Empty;
            string src = path;
            string[] strs = src.Split('.');
            if (strs.Length > 1)
            {
                fileextension = strs[strs.Length - 1];
            }
            string strHtml = string.Empty;
            switch (fileextension.ToLower())
            {
                case "mp3":
                    // mp3 is wrapped in an object element, plus an embed, that loads
                    // media/singlemp3player.swf with the path in its file query and a volume of
                    // 80.
                    strHtml = "\r\n<object id=\"" + id + "\" classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" width=\"" + width + "\" height=\""
                          + height + "\"\r\n      codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab\">\r\n  <param name=\"movie\" value=\"media/singlemp3player.swf?file="
                          + path + "&songVolume=80\" />\r\n  <param name=\"wmode\" value=\"transparent\" />\r\n  <embed wmode=\"transparent\" width=\"" + width + "\" height=\"" + height + "\" src=\"media/singlemp3player.swf?file="
                          + path + "&songVolume=80\" />\r\n";
                    break;
                case "wma":
                    // wma, wmv and asf produce the same embed type; wav and mid use the same embed
                    // and differ only in type.
                    strHtml = "\r\n<embed id =\"" + id + "\" src=\"" + path + "\" type=\"video/x-ms-asf-plugin\" width=\"" + width + "\" height=\"" + height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "wav":
                    strHtml = "\r\n<embed id =\"" + id + "\" src=\"" + path + "\" type=\"video/x-wav\" width=\"" + width + "\" height=\"" + height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "mid":
                    strHtml = "\r\n<embed id =\"" + id + "\" src=\"" + path + "\" type=\"video/x-mid\" width=\"" + width + "\" height=\"" + height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "wmv":
                    strHtml = "\r\n<embed id =\"" + id + "\" src=\"" + path + "\" type=\"video/x-ms-asf-plugin\" width=\"" + width + "\" height=\"" + height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "asf":
                    strHtml = "\r\n<embed id =\"" + id + "\" src=\"" + path + "\" type=\"video/x-ms-asf-plugin\" width=\"" + width + "\" height=\"" + height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "mpg":
                    strHtml = "\r\n<object id =\"" + id + "\" classid=\"clsid:6BF52A52-394A-11d3-B153-00C04F79FAA6\" width=\"" + width + "\" height=\"" + height + "\">\r\n  <param name=\"autostart\" value=\"false\" />\r\n   <param name=\"url\" value=\"" + path + "\" />\r\n   <embed autostart=\"false\" src=\"" + path + "\" type=\"video/x-ms-wmv\" width=\"" + width + "\" height=\"" + height + "\" controls=\"ImageWindow\" console=\"cons\"> </embed>\r\n</object>\r\n";
                    break;
                case "rm":
                    strHtml = "\r\n<object id =\"" + id + "\" classid=\"CLSID:CFCDAA03-8BE4-11cf-B84B-0020AFBBCCFA\" width=\"" + width + "\" height=\"" + height + "\">\r\n  <param name=\"autostart\" value=\"false\" />\r\n   <param name=\"src\" value=\"" + path + "\" />\r\n   <param name=\"controls\" value=\"ImageWindow,ControlPanel\" />\r\n   <param name=\"console\" value=\"cons\" />\r\n</object>\r\n";
                    break;
                case "flv":
                    // flv and f4v give the same iframe, which points at the player page with
                    // width, height and path in the query, the ampersands written as &amp;.
                    strHtml = "\r\n<IFRAME id =\"" + id + "\" src=\"../client-side/component/mediaPlayer/Snplayer.html?w=" + width + "&amp;h=" + height + "&amp;id=" + path + "\" width=\"" + width + "\"  height=\"" + height + "\" frameBorder=0 scrolling=no>\r\n  </IFRAME>";
                    break;
                case "f4v":
                    strHtml = "\r\n<IFRAME id =\"" + id + "\" src=\"../client-side/component/mediaPlayer/Snplayer.html?w=" + width + "&amp;h=" + height + "&amp;id=" + path + "\" width=\"" + width + "\"  height=\"" + height + "\" frameBorder=0 scrolling=no>\r\n  </IFRAME>";
                    break;
                case "swf":
                    strHtml = "\r\n<embed id =\"" + id + "\" src=\"" + path + "\" type=\"application/x-shockwave-flash\" width=\"" + width + "\" height=\"" + height + "\" quality=\"high\"/>\r\n";
                    break;
            }

            // Any extension not listed, including an empty one, returns an empty string.
            return strHtml;

        }




        //添加节点
        private void AppCommandAddNode_Executed(object sender, EventArgs e)
        {
            // A selected tree node is required; without one the user gets a prompt and nothing
            // else happens.
            if (this.tvCourseNav.SelectedNode != null)
            {
                // Tab 0 edits the site navigation and tab 1 edits the course; any other value does
                // nothing.
                if (this.CurrentEditTab == 0)
                {
                    this.SiteAddNode();
                }
                else if (this.CurrentEditTab == 1)
                {
                    // The sender must be an ICommandSource; its string parameter ("CourseNode" or
                    // "NavNode") chooses the kind of course node.
                    ICommandSource source = sender as ICommandSource;
                    if (source.CommandParameter is string)
                    {
                        string AddNodeType = source.CommandParameter.ToString();
                        this.CourseAddNode(AddNodeType);
                    }
                }

            }
            else
            {
                MessageBox.Show("请先选中节点！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }

        }

        private void SiteAddNode()
        {
            Node currentNode = this.tvCourseNav.SelectedNode;
            // The selection is kept in select_node, which later receives the new child and then
            // moves to it.
            this.select_node = currentNode;
            string nIndex;
            string pName;
            string pType;
            string pPath;
            string pHref;
            string pCanHaveSub;
            // The site Tag fields are level, name, type, path, href and a can-have-children flag,
            // in that order.
            string[] param = currentNode.Tag.ToString().Split(',');
            nIndex = param[0].ToString();
            pName = param[1].ToString();
            pType = param[2].ToString();
            pPath = param[3].ToString();
            pHref = param[4].ToString();
            pCanHaveSub = param[5].ToString();
            int level = 0;
            // An empty level field counts as level 0.
            if (nIndex != "")
            {
                level = int.Parse(nIndex);
            }
            //已达最大级数
            if (level == Program.currentSiteNavCount)
            {
                MessageBox.Show("模版只提供" + Program.currentSiteNavCount + "级导航设计！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            //一级节点下 不能加子类
            else if (level == 1 && pType == "1")
            {
                MessageBox.Show("\"" + pName + "\"下不能添加子导航！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            //知识点节点下 不能加子类
            else if (level == 1 && pType == "2")
            {
                MessageBox.Show("\"" + pName + "\"下不能添加子导航！请到课件编辑模式下编辑！", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                //判断选中节点 如果没有设置 允许子类添加子节点 可以修改
                DialogResult result = DialogResult.OK;
                // The flag is stored as a number; "0" gives false and any other integer gives
                // true.
                bool isCanHaveSub = Convert.ToBoolean(int.Parse(pCanHaveSub));

                //设置图片为已编辑
                if (!isCanHaveSub)
                {
                    // A node marked as childless can still take children once the user confirms,
                    // and it then gets the folder icon.
                    result = MessageBox.Show("\"" + pName + "\"先前设置不需添加子导航！是否确定添加", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (result == DialogResult.OK)
                    {
                        //设置该节点下图标
                        select_node.Image = Resources.vt_folder_click;
                    }
                }

                // result stays OK when the node already allows children, so the dialog opens
                // directly.
                if (result == DialogResult.OK)
                {
                    AddNewSiteNavNode node = new AddNewSiteNavNode();
                    node.parenNode = this.tvCourseNav.SelectedNode;
                    node.ShowDialog(this);

                    if (node.m_Result == DialogResult.OK)
                    {

                        // The child is one level deeper, with type "4", empty path and href, and
                        // the dialog's design value as the sixth field; for example, under a
                        // level-1 node it gets the Tag "2,Name,4,,,1".
                        int sIndex = level + 1;
                        string sType = "4";
                        string sPath = "";
                        string sHref = "";
                        string sName = node.navName;
                        string navFileName = node.navFileName;

                        int navDesign = node.navDesign;

                        Node ccNode = new Node();

                        ccNode.Text = node.navName;
                        ccNode.Tag = sIndex + "," + sName + "," + sType + "," + sPath + "," + sHref + "," + navDesign;
                        ccNode.Name = node.navName;
                        // Design 0 gets a page icon; any other design gets a folder icon, unless
                        // the child sits at the maximum depth.
                        if (navDesign == 0)
                        {
                            ccNode.Image = Resources.vt_page;
                        }
                        else
                        {
                            if (sIndex == Program.currentSiteNavCount)
                            {
                                ccNode.Image = Resources.vt_page;
                            }
                            else
                            {
                                ccNode.Image = Resources.vt_folder_click;
                            }
                        }

                        NodeCollection nodes = select_node.Nodes;
                        nodes.Add(ccNode);
                        this.tvCourseNav.Focus();
                        // The new node becomes the selection, and select_node follows it.
                        this.tvCourseNav.SelectedNode = ccNode;
                        select_node = ccNode;


                        //添加目录
                        this.CreateFileByNodeAdd(ccNode, sIndex, sType, sPath, sHref, sName, navFileName, navDesign);


                    }

                }
            }
            //更新导航设计
            UpdateNavDesign();
            // The navigation design update and the tree-to-XML export run on every call, including
            // when the add was refused or cancelled.
            treeToXml();
        }

        /// <summary>
        /// Compares two images by encoding each as BMP into memory and checking the buffers byte by
        /// byte; callers use it to tell a node's kind from its icon.
        /// </summary>
        private bool Same(System.Drawing.Image image1, System.Drawing.Image image2)
        {
            System.IO.MemoryStream ms1 = new System.IO.MemoryStream();
            System.IO.MemoryStream ms2 = new System.IO.MemoryStream();

            image1.Save(ms1, System.Drawing.Imaging.ImageFormat.Bmp);
            image2.Save(ms2, System.Drawing.Imaging.ImageFormat.Bmp);

            byte[] b1 = ms1.GetBuffer();
            byte[] b2 = ms2.GetBuffer();
            // Buffers of different lengths are unequal at once, before any byte is compared.
            if (b1.Length != b2.Length) return false;

            for (int i = 0; i < b1.Length; i++)
                if (b1[i] != b2[i])
                    return false;

            return true;
        }

        private void CourseAddNode(string AddNodeType)
        {
            string identifier;
            string identifierref = string.Empty;
            string isvisible;
            libBase lib = new libBase();
            bool isCanHaveSub = false;

            // The course tab works on CourseSelect_node, not on the tree's current selection.
            Node CurrentNode = this.CourseSelect_node;
            //设置图片为已编辑
            DialogResult result = DialogResult.OK;
            System.Drawing.Image tmp_Image = SiteEditor.Properties.Resources.course_learn;
            // A node showing the course_learn icon is a learning node; adding a child turns it
            // into a navigation node once the user confirms.
            if (Same(CurrentNode.Image,tmp_Image))
            {
                result = MessageBox.Show("选中节点类型是知识点节点，添加子节点将不再是知识点节点！是否确定添加", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    //设置图标
                    CurrentNode.Image = SiteEditor.Properties.Resources.sitemap;
                    string[] param = CurrentNode.Tag.ToString().Split(',');
                    // The Tag drops its identifierref, for example "ITEM1,RES1,true" becomes
                    // "ITEM1,,true", since the node no longer owns a resource.
                    CurrentNode.Tag = param[0] + ",," + param[2];
                    isCanHaveSub = true;
                }
            }
            if (result == DialogResult.OK)
            {
                // Every new node gets an item identifier; only a CourseNode also gets a resource
                // identifier.
                identifier = lib.generateSCORMIdentifierID((int)Constant.SCORMIdentifyPrefixE.itemIdentify);

                if (AddNodeType == "CourseNode")
                {
                    identifierref = lib.generateSCORMIdentifierID((int)Constant.SCORMIdentifyPrefixE.resIdentify);
                }
                isvisible = "true";
                // The Tag layout matches the course layout read when saving; a NavNode gets an
                // empty middle field, for example "ITEM2,,true".
                string pararms = identifier + "," + identifierref + "," + isvisible;
                NodeCollection nodes = CurrentNode.Nodes;
                Node newNode = new Node();
                newNode.Text = "New Node";
                newNode.Tag = pararms;
                newNode.EndEdit(true);
                newNode.Expanded = true;
                if (AddNodeType == "NavNode")
                {
                    newNode.Image = Resources.sitemap;

                }
                else if (AddNodeType == "CourseNode")
                {
                    newNode.Image = Resources.course_learn;
                }
                nodes.Add(newNode);
                this.txtNodeName.Text = "New Node";
                // The file path box is made read-only for the new node.
                this.txtFilePath.ReadOnly = true;

                //imsmanifest.xml修改
                string[] aryNS = getArrNameSpace();
                string imsmanifestPath = Constant.sCurCourseImsmanifestPath;
                // The manifest is reloaded into docimsmanifest before the organization is looked
                // up.
                docimsmanifest = lib.parseXML(imsmanifestPath);
                XmlNamespaceManager nsMgr = parseImsmanifestXMLNamespace(docimsmanifest);
                // The organization element is the default parent; it is used when the selected
                // node is the tree root (level 0).
                XmlNode organization_node = getOrganizationNode(nsMgr);
                Node node_tmp = CourseSelect_node;
                // For a converted node, its item loses the identifierref attribute, and the
                // matching resource element is removed from resources. Any exception here, such as
                // a missing attribute, is ignored and the add continues.
                if (node_tmp != null && isCanHaveSub)
                {
                    string tmp_oldnode = node_tmp.Tag.ToString();
                    string[] oldNode = tmp_oldnode.Split(',');
                    if (node_tmp.Level > 0)
                    {
                        organization_node = getOrganizationItemNode(oldNode[0], nsMgr);
                        try
                        {
                            string tmp_identifierref = organization_node.Attributes["identifierref"].Value;
                            organization_node.Attributes.RemoveNamedItem("identifierref");

                            XmlNode resourceOfNode = getResourcesOfNode(tmp_identifierref, nsMgr);
                            XmlNode resourcesNode = getResourcesNode(nsMgr);
                            resourcesNode.RemoveChild(resourceOfNode);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    // Otherwise the parent is the item whose identifier is field 0 of the selected
                    // node's Tag.
                    string tmp_oldnode = node_tmp.Tag.ToString();
                    string[] oldNode = tmp_oldnode.Split(',');
                    if (node_tmp.Level > 0)
                    {
                        organization_node = getOrganizationItemNode(oldNode[0], nsMgr);
                    }
                }
                XmlElement itemNode = null;
                // The item and title elements are created in the manifest namespace from aryNS[0],
                // so they match their siblings.
                itemNode = docimsmanifest.CreateElement("item", aryNS[0]);
                itemNode.SetAttribute("identifier", identifier);
                if (AddNodeType == "CourseNode")
                {
                    itemNode.SetAttribute("identifierref", identifierref);
                }
                itemNode.SetAttribute("isvisible", isvisible);
                //添加title节点
                XmlElement titleNode = docimsmanifest.CreateElement("title", aryNS[0]);
                titleNode.InnerText = "New Node";
                itemNode.AppendChild(titleNode);
                // The new item is appended as the last child of the parent item or of the
                // organization.
                organization_node.AppendChild(itemNode);
                //xml 存储
                saveDocimsmanifestNode();
                clearXmlnsAttribuit(organization_node, nsMgr);
            }
        }

        private void clearXmlnsAttribuit(XmlNode xmlNodes, XmlNamespaceManager nsMgr)
        {
            // The inner XML is rewritten as text: each " scormtype" becomes " adlcp:" plus
            // getAdlcpScormType(). Assigning InnerXml reparses it, and the document is then saved.
            string content = xmlNodes.InnerXml;
            content = content.Replace(" scormtype", " adlcp:" + getAdlcpScormType());
            xmlNodes.InnerXml = content;
            this.saveDocimsmanifestNode();
        }

        private void saveDocimsmanifestNode()
        {
            // Writes back to the same path the manifest was loaded from, overwriting it.
            this.docimsmanifest.Save(Constant.sCurCourseImsmanifestPath);
        }

        private XmlNode getOrganizationNode(XmlNamespaceManager nsMgr)
        {
            // Returns the first organization only; the "ns" prefix must be registered in nsMgr.
            return docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr);
        }

        private XmlNode getOrganizationItemNode(string identifier, XmlNamespaceManager nsMgr)
        {
            // Searches every depth under the first organization for the item with that identifier,
            // and returns null if there is none.
            return docimsmanifest.SelectSingleNode("/ns:manifest/ns:organizations/ns:organization", nsMgr).
                SelectSingleNode(".//ns:item[@identifier=\"" + identifier + "\"]", nsMgr);
        }

        private XmlNode getResourcesOfNode(string sIdentifierref, XmlNamespaceManager nsMgr)
        {
            // Looks up a resource by identifier under the root's resources element, and returns
            // null if none matches.
            return docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + sIdentifierref + "\"]", nsMgr);
        }


        private XmlNode getResourcesNode(XmlNamespaceManager nsMgr)
        {
            // Returns the resources element that holds every resource entry.
            return docimsmanifest.SelectSingleNode("/ns:manifest/ns:resources", nsMgr);
        }

    }
}
