/*
 * Handles the course editor's ribbon commands for creating a course package, saving the page open
 * in the active HTML editor, and adding navigation nodes, plus two helpers. A save strips
 * edit-only styling, rebuilds media placeholders as real markup and scripts, writes the whole page
 * as XHTML, restores edit mode, and in course mode rewrites the page's resource entry in
 * imsmanifest. Adding a node dispatches on CurrentEditTab. In enterprise mode it checks the
 * selected node's comma-separated tag, asks for details in a dialog, appends a child node and
 * refreshes the navigation files. State is shared through CurrentEditTab, select_node,
 * docimsmanifest and BLL.Constant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml;
using DevComponents;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Text;
using CommonLib;
using System.Linq;
using CourseEditor.Properties;

namespace CourseEditor
{
    /// <summary>
    /// 课程知识点设计器主窗口，并实现用户自行设计功能
    /// </summary>
    public partial class eCourseMaker : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region dotnetbar事件

        /// <summary>
        /// 文件-新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandNewHtml_Executed(object sender, EventArgs e)
        {
            // Collapses the btnSite ribbon item before the modal new-package dialog is shown.
            this.btnSite.Expanded = false;
            NewCoursePackage dlg = new NewCoursePackage();
            dlg.ShowDialog(this);

            // Only an OK result from the dialog changes the form; a cancelled dialog leaves the
            // tree, title and buttons as they were.
            if (dlg.m_Result == DialogResult.OK)
            {                
                // The selection of Nodes[0] further down requires the course tree to contain at
                // least one root node once this load has run.
                loadImsmanifestXML();
                
                this.ribbonTabCourseEdit.Select();
                // Switching CurrentEditTab to 1 puts the form in course-teaching mode. The save
                // and add-node handlers both branch on this value: 0 is enterprise training and 1
                // is course teaching.
                CurrentEditTab = 1;
                this.BtnAddSubNode2.Enabled = this.BtnDelNode2.Enabled = this.BtnMoveTop2.Enabled = this.BtnMovebottom2.Enabled = this.BtnSaveSiteNav2.Enabled = this.btnAddKnowledge.Enabled = this.btnImportKnowledge.Enabled = true;
                this.btnCourseBrowser.Enabled = true;
                this.controlContainerItem5.Visible = false;
                this.ribbonBar7.Refresh();
                
                this.tvCourseNav.SelectedNode = this.tvCourseNav.Nodes[0];
                // The window title wraps the current course name in brackets after the fixed
                // caption. For a course named "Math" it reads 课程知识点编辑 -【Math】.
                this.Text = "课程知识点编辑 -【" + BLL.Constant.sCurCourseName + "】";
                this.labCoursePath.Text = BLL.Constant.sCurCoursePath;
                
                // A SCORM version value of 0 is shown as 1.2, and any other value is shown as
                // 2004.
                if (BLL.Constant.iCurSCORMVer == 0)
                {
                    this.labScormType.Text = "SCORM1.2版本";
                }
                else
                {
                    this.labScormType.Text = "SCORM2004版本";
                }
                
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandSaveHtml_Executed(object sender, System.EventArgs e)
        {
            //1.清除可编辑区域，获取节点相关信息并传入
            HtmlEditer ed_active;
            // Saving works on the active MDI child viewed as an HtmlEditer. doc is kept so that
            // contentEditable can be switched back on after the file is written.
            ed_active = this.ActiveMdiChild as HtmlEditer;
            
            mshtml.IHTMLDocument2 doc = ed_active.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;

            // Only an editor in edit mode is saved; otherwise the handler returns without doing
            // anything.
            if (ed_active.isEdit)
            {
                //去除所有样式
                mshtml.HTMLDocumentClass pdoc = ed_active.webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                mshtml.IHTMLElementCollection style_element = pdoc.getElementsByTagName("style");
                // The style collection is copied into a list first, so that removing nodes does
                // not disturb the collection being iterated. Every <style> element goes, including
                // the paragraph-border sheet that is added again at the end of this method, so
                // edit-only styling never reaches the saved file.
                foreach (mshtml.IHTMLElement element in style_element.Cast<mshtml.IHTMLElement>().ToList())
                {
                    mshtml.IHTMLDOMNode node = (mshtml.IHTMLDOMNode)element;
                    // removeNode(true) removes the element together with all of its children.
                    node.removeNode(true);
                }

                //去除编辑状态
                doc.body.removeAttribute("contentEditable", 1);

                #region 获取文件名与文件代码

                //1.要保存的文件名
                string fileName = string.Empty;
                string ResourceId = string.Empty;
                // The editor's Tag holds the tree node it was opened for. That node's own Tag is
                // the comma-separated field string that SiteAddNode builds: depth, title, course
                // flag, page folder, page source and continue flag.
                DevComponents.AdvTree.Node node_Active = (DevComponents.AdvTree.Node)ed_active.Tag;
                string[] tagText = ((object)node_Active.Tag).ToString().Split(new Char[] { ',' });
                if (CurrentEditTab == 0)//企业培训
                {
                    // When the depth field is "1", field 4 has the form key=value and only the
                    // part after the first '=' is the file name. For example, folder "C:\site" and
                    // "src=index.html" give "C:\site\index.html".
                    if (tagText[0] == "1")//继续教学
                    {
                        string sourceName = tagText[4];
                        string[] sourceNameArry = sourceName.Split(new Char[] { '=' });
                        fileName = tagText[3] + @"\" + sourceNameArry[1];
                    }
                    else
                    { 
                        // For other depths, the page folder and page source fields are joined
                        // directly with a backslash.
                        fileName = tagText[3] + @"\" + tagText[4];
                    }
                }
                else//课程教学
                {
                    //获取节点资源标识符
                    ResourceId = tagText[1];
                    // In course mode the file path is taken from the local path of the URL the
                    // browser is showing, not from the node tag.
                    fileName = ed_active.webBrowserEx.Url.LocalPath;

                    fileName = fileName.Replace("file:///", "");
                }

                #endregion

                #region 获取浏览器-document对象并构建并对媒体控件事件进行合并保存

                //获取浏览器-document对象并构建并对媒体控件事件进行合并保存
                mshtml.HTMLDocument d = (mshtml.HTMLDocument)ed_active.webBrowserEx.Document.DomDocument;
                // The body is needed as IHTMLBodyElement because only that interface offers
                // createTextRange, which is used to paste media markup.
                mshtml.IHTMLBodyElement body = d.body as mshtml.IHTMLBodyElement;//BODY节点               

                //媒体嵌入处理
                string hm_Function = string.Empty;

                // Media placeholders are img elements carrying an id and usually data-ke-tag. The
                // list is a snapshot because the loop replaces or removes images while it runs.
                foreach (mshtml.IHTMLElement ele in d.images.Cast<mshtml.IHTMLElement>().ToList())
                {
                    // A fresh text range is made for each image. It is only used to paste markup
                    // next to that image.
                    mshtml.IHTMLTxtRange range = body.createTextRange();

                    string idText = string.Empty;
                    // Passing flag 0 makes the attribute lookup case-insensitive. A missing
                    // attribute leaves idText empty, and such an image matches neither branch
                    // below.
                    if (ele.getAttribute("id", 0) != null)
                    {
                        idText = ele.getAttribute("id", 0).ToString();
                    }

                    string keTagValue = string.Empty;
                    if (ele.getAttribute("data-ke-tag", 0) != null)
                    {
                        keTagValue = ele.getAttribute("data-ke-tag", 0).ToString();
                        // data-ke-tag is stored URL-encoded. It is decoded here for parsing and
                        // encoded again when it is copied onto the replacement div.
                        keTagValue = System.Web.HttpUtility.UrlDecode(keTagValue);
                    }
                    #region flv字符串解析
                    // Ids containing "flv" or "f4v" take the popup-video path. Every other image
                    // is checked against the embeddable media extensions.
                    if (idText.Contains("flv") || idText.Contains("f4v"))
                    {
                        if (keTagValue != "")
                        {
                            // The decoded tag is pipe-separated and needs at least six fields.
                            // Field 0 is the preview image, fields 3 and 4 are passed to
                            // tipsWindown, and field 5 is the display name.
                            string[] tmpArry = keTagValue.Split(new char[]{'|'});
                            string videoceng = tmpArry[3];
                            string controlImage = tmpArry[4];
                            string prevFileName = tmpArry[0];
                            // The clickable area is inset by 2 pixels. A 322 x 242 placeholder
                            // gives area coords "2,2,320,240".
                            string vecWidth = (ele.offsetWidth - 2).ToString();
                            string vecHeight = (ele.offsetHeight - 2).ToString();
                            string chName = tmpArry[5]; //获取flv文件名称
                            string videoId = idText;
                            string idRand = string.Empty;
                            // idRand is the text after the last underscore. For an id "flv_123" it
                            // is "123", which names map "Map123", area "url123" and page
                            // "get?123.html".
                            string[] idRandArray = idText.Split(new char[] { '_' });
                            if (idRandArray.Length > 0)
                            {
                                idRand = idRandArray[idRandArray.Length - 1]; //获取媒体编辑器标识符
                            }

                            // The placeholder becomes a div.ke-flv holding the original id and the
                            // encoded tag. Inside it is a preview image tied through usemap to a
                            // map with one rectangular area.
                            mshtml.IHTMLElement div = d.createElement("div") as mshtml.IHTMLElement;
                            div.setAttribute("id",videoId,1);
                            string vt_Str = System.Web.HttpUtility.UrlEncode(keTagValue);
                            div.setAttribute("data-tag", vt_Str, 1);
                            div.setAttribute("class", "ke-flv",1); 
                            mshtml.IHTMLElement img = d.createElement("img") as mshtml.IHTMLElement;
                            img.setAttribute("src",prevFileName,1);
                            img.setAttribute("alt",chName,1);
                            img.setAttribute("border","0",1);                            
                            string tmp_Str = "#Map" + idRand;
                            img.setAttribute("usemap", tmp_Str, 1);

                            mshtml.IHTMLElement map = d.createElement("map") as mshtml.IHTMLElement;
                            tmp_Str = "Map" + idRand;
                            map.setAttribute("name",tmp_Str,1);
                            map.setAttribute("id",tmp_Str,1);
                            
                            mshtml.IHTMLElement area = d.createElement("area") as mshtml.IHTMLElement;
                            area.setAttribute("shape","rect",1);
                            area.setAttribute("coords", "2,2," + vecWidth + "," + vecHeight,1);
                            string tmpAttribut = "url" + idRand;
                            area.setAttribute("id",tmpAttribut,1);


                            mshtml.IHTMLDOMNode n_map = (mshtml.IHTMLDOMNode)map;
                            n_map.appendChild((mshtml.IHTMLDOMNode)area);

                            mshtml.IHTMLDOMNode n_div = (mshtml.IHTMLDOMNode)div;
                            n_div.appendChild((mshtml.IHTMLDOMNode)img);
                            n_div.appendChild(n_map);

                            mshtml.IHTMLDOMNode n_img = (mshtml.IHTMLDOMNode)ele;
                            // replaceNode swaps the placeholder for the new div at the same
                            // position in the document.
                            n_img.replaceNode(n_div);
                            // Each video adds a jQuery click handler on its area that opens the
                            // popup with the name, page and fields 3 and 4. Braces are doubled
                            // because this is an interpolated string.
                            string tmpFunction = $"$(\"#{tmpAttribut}\").click(function(){{\r\n";
                            tmpFunction += $"    tipsWindown(\"{chName}\",\"url:get?{idRand}.html\",\"{videoceng}\",\"{controlImage}\",\"true\",\"\",\"true\",\"text\");\r\n";
                            tmpFunction += "});\r\n";
                            hm_Function = hm_Function + tmpFunction;
                        }
                    }
                    #endregion
                    else
                    {
                        //媒体控件：mp3,wma,wav,mid,wmv,asf,mpg,rm
                        string audioName = string.Empty;
                        // For other media, the id text before the first underscore is the file
                        // extension, so "mp3_2" gives "mp3". An id with no underscore leaves
                        // audioName empty.
                        string[] idArray = idText.Split(new char[] { '_' });
                        if (idArray.Length > 1)
                        {
                            audioName = idArray[0];
                        }
                        audioName = audioName.ToLower();
                        List<string> arryExtension = new List<string>(BLL.Constant.arryExtension);
                        // Only ids whose prefix is listed in BLL.Constant.arryExtension are
                        // converted. Any other image is left as it is.
                        if (arryExtension.Contains(audioName))
                        {
                            //由于用三种插件技术同时嵌入播放控件，所以无法在源代码里存储HTML代码,因此采取先插入再用自定义属性存储，保存完成后再删除该节点
                            if (keTagValue != "")
                            {
                                // The range is moved onto the placeholder and collapsed to its
                                // end, so pasteHTML inserts the stored player markup right after
                                // it. The placeholder is removed only afterwards, because removing
                                // it first would lose the insertion point.
                                range.moveToElementText(ele);
                                range.collapse(false);
                                range.select();
                                range.pasteHTML(keTagValue);

                                //删节点
                                mshtml.IHTMLDOMNode n_img_remove = (mshtml.IHTMLDOMNode)ele;
                                n_img_remove.removeNode(true);
                            }
                            else //如果是冷加载（即直接嵌入已有的知识点，属性中无原始代码）
                            {
                                // A placeholder with no stored markup is rebuilt from its data-src
                                // and size through GetMediaHtmlCode. A placeholder that has
                                // neither attribute is left untouched.
                                if (ele.getAttribute("data-src", 0) != null)
                                {
                                    //媒体基本信息
                                    string mediaName = ele.getAttribute("data-src", 0).ToString();//媒体名称
                                    string vecWidth = (ele.offsetWidth - 2).ToString();//控件起始宽度
                                    string vecHeight = (ele.offsetHeight - 2).ToString();//控件起始高度
                                    //根据媒体基本信息输出HTML代码
                                    keTagValue = GetMediaHtmlCode(mediaName, int.Parse(vecWidth), int.Parse(vecHeight), idText);
                                    range.moveToElementText(ele);
                                    range.collapse(false);
                                    range.select();
                                    range.pasteHTML(keTagValue);
                                    //删节点
                                    mshtml.IHTMLDOMNode n_img_remove = (mshtml.IHTMLDOMNode)ele;
                                    n_img_remove.removeNode(true);
                                }
                            }
                        }
                    }
                }
                //展示函数统一输出
                if (hm_Function != "")
                {
                    // All collected click handlers are wrapped in one document-ready block. Two
                    // videos therefore give a single ready function containing two bindings.
                    hm_Function = "\r\n     $(document).ready(function() {\r\n     " + hm_Function + "     });\r\n";
                    mshtml.IHTMLElement nHead = null;
                    mshtml.IHTMLElement nBody = d.body;
                    // Every element is scanned for a head tag. If there were several, the last one
                    // found would be used.
                    foreach (mshtml.IHTMLElement element in d.all)
                    {
                        if (element.tagName.ToLower() == "head")
                        {
                            nHead = element;
                        }             
                    }

                    mshtml.IHTMLElement iScript = null;
                    mshtml.IHTMLElementCollection ieScript = d.scripts;
                    // An existing non-empty script that mentions tipsWindown is reused, and its
                    // whole text is replaced by the new block. The search stops at the first such
                    // script.
                    if (ieScript.length > 0)
                    {
                        foreach (mshtml.IHTMLScriptElement nScript in ieScript)
                        {
                            string tmpText = nScript.text;
                            if (tmpText != "")
                            {
                                if (tmpText.Contains("tipsWindown"))
                                {
                                    iScript = nScript as mshtml.IHTMLElement;
                                    iScript.setAttribute("text", hm_Function, 1);
                                    break;  
                                }  
                            }
                        }
                    }
                    // If no such script exists, a new text/javascript element is appended to the
                    // head, or to the body when no head was found.
                    if (iScript == null)
                    {
                        iScript = doc.createElement("script");
                        iScript.setAttribute("type", "text/javascript", 1);
                        iScript.setAttribute("text",hm_Function,1);

                        if (nHead != null)
                        {
                            mshtml.IHTMLDOMNode n_nHead = (mshtml.IHTMLDOMNode)nHead;
                            n_nHead.appendChild((mshtml.IHTMLDOMNode)iScript);
                        }
                        else if (nBody != null)
                        {
                            mshtml.IHTMLDOMNode n_nBody = (mshtml.IHTMLDOMNode)nBody;
                            n_nBody.appendChild((mshtml.IHTMLDOMNode)iScript);
                        }

                    }
                }
                #endregion
                #region 获取当前编辑器中的HEAD及Body生成HTML代码并保存
                //获取当前编辑器中的HEAD及Body
                mshtml.IHTMLDocument2 htmlDoc = ed_active.webBrowserEx.Document.DomDocument as mshtml.IHTMLDocument2;
                // The head is read through the WinForms HtmlDocument wrapper and the body through
                // mshtml. Both see the DOM as modified above.
                HtmlElement nodeHead = ed_active.webBrowserEx.Document.GetElementsByTagName("head")[0];
                string headOuterText = nodeHead.OuterHtml;
                string bodyOuterText = htmlDoc.body.outerHTML;

                // The saved file is an XHTML 1.0 Transitional document: the doctype, an html
                // element with the XHTML namespace, then the current head and body outer HTML.
                StringBuilder html = new StringBuilder();
                html.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n");
                html.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
                html.Append(headOuterText + "\r\n");
                html.Append(bodyOuterText + "\r\n");
                html.Append("</html>\r\n");

                //保存文件
                string childFolder = string.Empty;
                bool fileExsit = false;

                // The page's folder is resolved to a full path, so a relative fileName is taken
                // relative to the process's current directory.
                string folderName = Path.GetDirectoryName(fileName);

                //当前文件所在目录的子目录
                string[] folders = Directory.GetDirectories(Path.GetFullPath(folderName).ToString());
                // Only the first subfolder whose name contains "bin-release", compared
                // case-insensitively, is searched. The outer loop stops after it whether or not
                // the script file was found.
                foreach (string folderEntry in folders)
                {
                    childFolder = System.IO.Path.GetFileName(folderEntry);

                    //检查是否存在bin-release
                    if (childFolder.ToLower().Contains("bin-release"))
                    {
                        string[] fileEntries = Directory.GetFiles(Path.GetFullPath(folderEntry).ToString());
                        foreach (string fileEntry in fileEntries)
                        {
                            childFolder = System.IO.Path.GetFileName(fileEntry);

                            //检查是否存在myjs.js文件
                            if (childFolder.Contains("myJs.js"))
                            {
                                fileExsit = true;

                                break;
                            }
                        }
                        break;
                    }
                }


                //保存
                if (fileExsit)
                {
                    // FileMode.Create creates the file or truncates an existing one. The text is
                    // written with a UTF-8 encoding.
                    FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("utf-8"));
                    sw.Write(html.ToString());
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                    fs.Close();
                }

                #endregion

                #region 恢复编辑

                //恢复编辑
                ed_active.setDoc(htmlDoc);
                // Edit mode is switched back on with the same case-sensitive flag that was used to
                // remove it.
                doc.body.setAttribute("contentEditable", "true", 1);

                mshtml.HTMLDocument editClass = (mshtml.HTMLDocument)ed_active.webBrowserEx.Document.DomDocument;
                // A new stylesheet draws a light border around paragraphs while editing. The next
                // save strips it again together with every other style element.
                mshtml.IHTMLStyleSheet cssClass = editClass.createStyleSheet("", 0);
                cssClass.addRule("P", "border:1px solid #E1F4EB;", 0);

                #endregion

                #region 保存imsmanifest.xml
                // Only course mode sets ResourceId, so in enterprise mode the manifest is not
                // touched.
                if (ResourceId != "")
                {
                    libBase lb = new libBase();
                    string[] arrayNameSpace = getArrNameSpace();
                    string imsmanifestPath = BLL.Constant.sCurCourseImsmanifestPath;
                    // The manifest is parsed again from disk into the shared docimsmanifest field,
                    // which saveDocimsmanifestNode later writes back.
                    docimsmanifest = lb.parseXML(imsmanifestPath);
                    XmlNamespaceManager nameSpaceManage = parseImsmanifestXMLNamespace(docimsmanifest);

                    //获取资源集
                    XmlNode resources = getResourcesNode(nameSpaceManage);
                    // The resource is looked up by identifier through the manifest namespace bound
                    // to the "ns" prefix.
                    XmlNode nodeResource = docimsmanifest.DocumentElement.SelectSingleNode("./ns:resources/ns:resource[@identifier=\"" + ResourceId + "\"]", nameSpaceManage);

                    if (nodeResource != null)
                    {
                        string filePath = string.Empty;
                        if (!string.IsNullOrEmpty(nodeResource.Attributes["href"].Value))
                        {
                            filePath = nodeResource.Attributes["href"].Value;
                        }
                        //移除当前节点的子节点
                        while (nodeResource.ChildNodes.Count > 0)
                        {
                            nodeResource.RemoveChild(nodeResource.ChildNodes[0]);
                        }

                        nodeResource = updateResourceFileNode(filePath, nodeResource, docimsmanifest);
                    }

                    // The manifest is saved even when no resource matched the identifier.
                    saveDocimsmanifestNode();
                    clearXmlnsAttribuit(resources, nameSpaceManage);
                }
                #endregion

            }



        }



        #region 播放器生成相应代码（flash本身后面的自动生成里实现）
        
        /// <summary>
        /// 播放器生成相应代码
        /// </summary>
        /// <param name="path"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private string GetMediaHtmlCode(string path, int width, int height, string id)
        {
            // The media type is the text after the last dot of the path, so "media/a.b.mp3" gives
            // "mp3". A path without a dot leaves it empty.
            string fileType = string.Empty;
            string srcText = path;
            string[] tmp_Array;
            string htmlText = string.Empty;
            tmp_Array = srcText.Split(new char[] { '.' });
            if (tmp_Array.Length > 1)
                fileType = tmp_Array[tmp_Array.Length - 1];
            // Each known extension produces its own player markup using the given id, width,
            // height and path. An extension not listed returns an empty string, so the caller
            // pastes nothing and still removes the placeholder.
            switch (fileType.ToLower())
            {
                // mp3 is played through an object that loads the singlemp3player movie with the
                // file and a volume of 80, and an embed using the same movie as fallback.
                case "mp3":
                    htmlText += "\r\n<object id=\"" + id + "\" classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" width=\"" + width
                + "\" height=\"" + height
                + "\"\r\n      codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab\">\r\n";
                    htmlText += "  <param name=\"movie\" value=\"media/singlemp3player.swf?file=" + path
                    + "&songVolume=80\" />\r\n  <param name=\"wmode\" value=\"transparent\" />\r\n";
                    htmlText += "  <embed wmode=\"transparent\" width=\"" + width + "\" height=\"" + height + "\" src=\"media/singlemp3player.swf?file=" + path + "&songVolume=80\" />\r\n";
                    break;
                // wma, wmv and asf produce the same embed with the asf plugin type, not
                // autostarting and looping.
                case "wma":
                    htmlText += "\r\n<embed id =\"" + id + "\" src=\"" + path +
                "\" type=\"video/x-ms-asf-plugin\" width=\"" + width + "\" height=\"" +
                height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "wav":
                    htmlText += "\r\n<embed id =\"" + id + "\" src=\"" + path +
                "\" type=\"video/x-wav\" width=\"" + width + "\" height=\"" +
                height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "mid":
                    htmlText += "\r\n<embed id =\"" + id + "\" src=\"" + path +
                "\" type=\"video/x-mid\" width=\"" + width + "\" height=\"" +
                height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "wmv":
                    htmlText += "\r\n<embed id =\"" + id + "\" src=\"" + path +
               "\" type=\"video/x-ms-asf-plugin\" width=\"" + width + "\" height=\"" +
                height + "\" autostart=\"false\" loop=\"true\" />\r\n";
                    break;
                case "asf":
                    htmlText += "\r\n<embed id =\"" + id + "\" src=\"" + path +
                "\" type=\"video/x-ms-asf-plugin\" width=\"" + width + "\" height=\"" +
                height + "\" autostart=\"false\" loop=\"true\" />\r\n";

                    break;
                // mpg uses an object with a url param plus an embed of type video/x-ms-wmv, both
                // set not to autostart.
                case "mpg":
                    htmlText += "\r\n<object id =\"" + id + "\" classid=\"clsid:6BF52A52-394A-11d3-B153-00C04F79FAA6\" width=\""
                    + width + "\" height=\"" + height + "\">\r\n  <param name=\"autostart\" value=\"false\" />\r\n";
                    htmlText += "   <param name=\"url\" value=\"" + path + "\" />\r\n";
                    htmlText += "   <embed autostart=\"false\" src=\"" + path
                    + "\" type=\"video/x-ms-wmv\" width=\"" + width + "\" height=\""
                    + height
                    + "\" controls=\"ImageWindow\" console=\"cons\"> </embed>\r\n</object>\r\n";
                    break;
                case "rm":
                    htmlText += "\r\n<object id =\"" + id + "\" classid=\"CLSID:CFCDAA03-8BE4-11cf-B84B-0020AFBBCCFA\" width=\""
                    + width + "\" height=\"" + height + "\">\r\n  <param name=\"autostart\" value=\"false\" />\r\n";
                    htmlText += "   <param name=\"src\" value=\"" + path + "\" />\r\n";
                    htmlText += "   <param name=\"controls\" value=\"ImageWindow,ControlPanel\" />\r\n";
                    htmlText += "   <param name=\"console\" value=\"cons\" />\r\n</object>\r\n";
                    break;
                // flv and f4v point an iframe at the Snplayer page, passing width, height and path
                // in the query string.
                case "flv":
                    htmlText += "\r\n<IFRAME id =\"" + id + "\" src=\"../client-side/component/mediaPlayer/Snplayer.html?w="
                    + width + "&amp;h=" + height + "&amp;id=" + path + "\" width=\"" + width
                    + "\"  height=\"" + height + "\" frameBorder=0 scrolling=no>\r\n  </IFRAME>";
                    break;
                case "f4v":
                    htmlText += "\r\n<IFRAME id =\"" + id + "\" src=\"../client-side/component/mediaPlayer/Snplayer.html?w="
                    + width + "&amp;h=" + height + "&amp;id=" + path + "\" width=\"" + width
                    + "\"  height=\"" + height + "\" frameBorder=0 scrolling=no>\r\n  </IFRAME>";
                    break;
                // swf is embedded directly as a shockwave-flash type at high quality.
                case "swf":
                    htmlText += "\r\n<embed id =\"" + id + "\" src=\"" + path + "\" type=\"application/x-shockwave-flash\" width=\""
                    + width + "\" height=\"" + height +
                    "\" quality=\"high\"/>\r\n";
                    break;
            }
            return htmlText;
        }
        #endregion


        /// <summary>
        /// 课程编辑-新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppCommandAddNode_Executed(object sender, EventArgs e)
        {
            // Adding a node requires a selected tree node; otherwise only a prompt is shown.
            if (this.tvCourseNav.SelectedNode != null)
            {
                if (CurrentEditTab == 0)
                {
                    SiteAddNode();
                }
                else if (CurrentEditTab == 1)
                {
                    // In course mode the sender's CommandParameter must be a string. Any other
                    // value leaves the handler without adding a node.
                    DevComponents.DotNetBar.ICommandSource icommandSource = sender as DevComponents.DotNetBar.ICommandSource;

                    if (icommandSource.CommandParameter is string)
                    {
                        string CommandParameter = ((object)icommandSource.CommandParameter).ToString();
                        CourseAddNode(CommandParameter);
                    }
                }
                
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请先选中节点！", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 企业培训-新增节点
        /// </summary>
        private void SiteAddNode()
        {
            #region 节点状态校验
            // select_node is set to the selected node, which becomes the parent of the new child
            // and is the node whose icon may change.
            DevComponents.AdvTree.Node tmpNode = this.tvCourseNav.SelectedNode;
            this.select_node = tmpNode;
            // The tag must hold at least six comma-separated fields: depth, title, course flag,
            // page folder, page source and continue flag.
            string[] infoArray = ((object)tmpNode.Tag).ToString().Split(new char[] { ',' });
            string nodeDepth = infoArray[0].ToString();
            string navName = infoArray[1].ToString();
            string course = infoArray[2].ToString();
            string pageFile = infoArray[3].ToString();
            string pageFileSrc = infoArray[4].ToString();
            string isContinue = infoArray[5].ToString();
            int currentDepth = 0;
            // An empty depth field counts as depth 0.
            if (nodeDepth != "")
            {
                currentDepth = int.Parse(nodeDepth);
            }
            // A node already at Program.currentSiteNavCount levels deep cannot get children.
            if (currentDepth == Program.currentSiteNavCount)
            {
                System.Windows.Forms.MessageBox.Show("模版只提供" + Program.currentSiteNavCount.ToString() + "级导航设计！", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else if (currentDepth == 1 && course == "1")//已链接课件的节点深度1，是设计导航
            {
                System.Windows.Forms.MessageBox.Show("\"" + navName + "\"下不能添加子导航！", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else if (currentDepth == 1 && course == "2")
            {
                System.Windows.Forms.MessageBox.Show("\"" + navName + "\"下不能添加子导航！请到课件编辑模式下编辑！", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else
            {
                DialogResult dialogRe = DialogResult.OK;
                // The continue flag is read as an integer, so "0" is false and any other number is
                // true. A false flag asks for confirmation, and accepting switches the parent's
                // icon to the open-folder image.
                Boolean isContinue_Bool = System.Convert.ToBoolean(int.Parse(isContinue));
                if (!isContinue_Bool)//isContinue==0
                {
                    dialogRe = System.Windows.Forms.MessageBox.Show("\"" + navName + "\"先前设置不需添加子导航！是否确定添加", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);

                    if (dialogRe == System.Windows.Forms.DialogResult.OK)
                    {
                        select_node.Image = Properties.Resources.vt_folder_click;
                    }
                }
                // Cancelling that confirmation skips the dialog and adds no node.
                if (dialogRe == DialogResult.OK)
                { 
                    #endregion 节点状态校验
                
                    #region 窗体引用
                    AddNewSiteNavNode sn = new AddNewSiteNavNode();
                    sn.parenNode = tvCourseNav.SelectedNode;
                    sn.ShowDialog(this);

                    if (sn.m_Result == DialogResult.OK)
                    {
                    #endregion 窗体引用

                        #region 节点添加

                        // The child is one level deeper, has course flag "4" and empty page
                        // fields, and ends with the design value from the dialog. A depth-1 parent
                        // with title "Intro" and design 1 gives the tag "2,Intro,4,,,1".
                        int nodeDepthNew = currentDepth + 1;
                        string courseNew = "4";
                        string pageFile_New = string.Empty;
                        string pageFileSrc_New = string.Empty;
                        string continueNavNew = sn.navName;
                        string continueFileName = sn.navFileName;
                        int design = sn.navDesign;

                        DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                        node.Text = sn.navName;
                        node.Tag = nodeDepthNew + "," + continueNavNew + "," + courseNew + "," + pageFile_New + "," + pageFileSrc_New + "," + design;//节点深度,导航标题,是否为课件，课案地址，课件地址,是否继续操作
                        node.Name = sn.navName;
                        //库设计
                        if (design == 0)//0位库设计
                        {
                            node.Image = Properties.Resources.vt_page;
                        }
                        else 
                        {
                            //并列设计
                            if (nodeDepthNew == Program.currentSiteNavCount)
                            {
                                node.Image = Properties.Resources.vt_page;
                            }
                            else//并列设计
                            {
                                node.Image = Properties.Resources.vt_folder_click;
                            }
                        }
                        DevComponents.AdvTree.NodeCollection subElements = select_node.Nodes;
                        // The new node goes under the original parent. After that select_node is
                        // moved to the new node.
                        subElements.Add(node);
                        this.tvCourseNav.Focus();
                        this.tvCourseNav.SelectedNode = node;
                        //当前选中节点更新
                        this.select_node = node;
                        // The files for the new node are created from its depth, flags, title,
                        // file name and design.
                        CreateFileByNodeAdd(node, nodeDepthNew, courseNew, pageFile_New, pageFileSrc_New, continueNavNew, continueFileName, design);
                    }
                }
            }
            //导航节点文件更新AddNewSiteNavNode
            UpdateNavDesign();//更新
            treeToXml();
            #endregion 节点添加
        }



        
        /// <summary>
        /// 比较两张图片是不是一样
        /// </summary>
        /// <param name="image1"></param>
        /// <param name="image2"></param>
        /// <returns></returns>
        Boolean Same(System.Drawing.Image image1, System.Drawing.Image image2)
        {
            //将两个图片保存为流数据
            System.IO.MemoryStream ms1 = new System.IO.MemoryStream();
            System.IO.MemoryStream ms2 = new System.IO.MemoryStream();

            // Both images are encoded as BMP into memory streams, so two images with equal size
            // and pixels give equal bytes.
            image1.Save(ms1, System.Drawing.Imaging.ImageFormat.Bmp);
            image2.Save(ms2, System.Drawing.Imaging.ImageFormat.Bmp);

            //实例化Byte数组
            byte[] Bytes1 = ms1.GetBuffer();
            byte[] Bytes2 = ms2.GetBuffer();

            // Buffers of different lengths return false at once, before any byte is compared.
            if (Bytes1.Length != Bytes2.Length)//宽度如果不相等
            {
                return false;
            }

            //逐个byte进行比较
            for (int i = 0; i < Bytes1.Length; i++)
            {
                if (Bytes1[i] != Bytes2[i])
                    return false;
            }

            return true;
        } 
        #endregion dotnetbar事件
    }
}
