/*
 * Hosts a page in a WebBrowserEx and turns it into a WYSIWYG page editor, or a read-only viewer
 * when isEdit is false. When a page finishes loading, the DocumentCompleted handler makes the body
 * editable, replaces embedded media with blank.gif placeholder images through setDoc, attaches
 * keyboard and mouse handlers and starts the timer. The toolbar Commands created in
 * InitializeComponent run handlers that either call the browser's ExecCommand or rewrite the DOM
 * directly through text and control ranges. On each tick, the timer brings toggle, clipboard and
 * undo states in line with the browser and, through CursorPosition, pulls a stray caret back into
 * the last paragraph. The media insert commands read their choices from static argument arrays on
 * Program that the insert dialogs fill, and InsertCode turns them into placeholder markup whose
 * class names and numbered ids the counting loops and setDoc rely on.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Text;
using Common;
using mshtml;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Web;
using CourseEditor.Properties;
using BLL;
using System.Drawing;
using CommonLib;

namespace CourseEditor
{
    /// <summary>
    /// 页面文档编辑
    /// </summary>
    public class HtmlEditer : Office2007Form
    {

        /// <summary>
        /// Set in DocumentCompleted only when the page opens in edit mode, and stays null for a
        /// page opened read-only. It is public, so code outside this form can reach the live,
        /// editable DOM through it.
        /// </summary>
        public mshtml.HTMLDocument saveDoc = null;
        private string bodyHtml;
        public string filePath;
        public string sHtml;
        /// <summary>
        /// Chooses between edit and read mode. DocumentCompleted reads it, so it has to be set
        /// before the page loads to affect that load. It also decides whether the timer does any
        /// work, whether mouse-up changes the toolbar and whether closing asks for confirmation.
        /// </summary>
        public bool isEdit;
        /// <summary>
        /// Only the font name, font size, bold, italic and underline handlers raise this flag, and
        /// nothing in this class clears it.
        /// </summary>
        public bool DocumentChanged = false;
        private string _BaseDir = string.Empty;
        /// <summary>
        /// CursorPosition reads this on every timer tick, so a new value takes effect on the next
        /// tick without reloading the page.
        /// </summary>
        public int m_CurrentTab = 0;            //当前打开节点的节点排序号

        /// <summary>
        /// Fills the form. Every handler reaches the DOM through its Document.DomDocument, cast to
        /// whichever mshtml interface that handler needs.
        /// </summary>
        public Common.WebBrowserEx webBrowserEx;
        /// <summary>
        /// Created in InitializeComponent without setting Interval, so it ticks at the Windows
        /// Forms default of 100 milliseconds. Only DocumentCompleted in edit mode starts it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// These Commands are the toolbar's actions. Apart from CommandTable, each one has its
        /// Executed event wired to one handler below in InitializeComponent. EnableDocMenuItems,
        /// Document_MouseUp and the timer drive their Enabled and Checked states.
        /// </summary>
        public DevComponents.DotNetBar.Command CommandCut;
        public DevComponents.DotNetBar.Command CommandCopy;
        public DevComponents.DotNetBar.Command CommandPaste;
        public DevComponents.DotNetBar.Command CommandDelete;
        public DevComponents.DotNetBar.Command CommandFontBold;
        public DevComponents.DotNetBar.Command CommandFontItalic;
        public DevComponents.DotNetBar.Command CommandFontUnderline;
        public DevComponents.DotNetBar.Command CommandFontSup;
        public DevComponents.DotNetBar.Command CommandAlignLeft;
        public DevComponents.DotNetBar.Command CommandAlignCenter;
        public DevComponents.DotNetBar.Command CommandAlignRight;
        public DevComponents.DotNetBar.Command CommandFont;
        public DevComponents.DotNetBar.Command CommandFontSize;
        public DevComponents.DotNetBar.Command CommandRedo;
        public DevComponents.DotNetBar.Command CommandFontSub;
        public DevComponents.DotNetBar.Command CommandTextColor;
        public DevComponents.DotNetBar.Command CommandTextBlackColor;
        public DevComponents.DotNetBar.Command CommandAlignJustify;
        public DevComponents.DotNetBar.Command CommandOrderedList;
        public DevComponents.DotNetBar.Command CommandUnorderedList;
        public DevComponents.DotNetBar.Command CommandHyperlink;
        public DevComponents.DotNetBar.Command CommandPicture;
        public DevComponents.DotNetBar.Command CommandAudio;
        public DevComponents.DotNetBar.Command CommandMedia;
        public DevComponents.DotNetBar.Command CommandSwf;
        public DevComponents.DotNetBar.Command CommandTable;
        public DevComponents.DotNetBar.Command CommandH1;
        public DevComponents.DotNetBar.Command CommandH2;
        public DevComponents.DotNetBar.Command CommandH3;
        public DevComponents.DotNetBar.Command CommandUndo;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls and wires their events. No page is loaded here, so all setup
        /// that depends on the document waits for DocumentCompleted.
        /// </summary>
        public HtmlEditer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体激活
        /// </summary>
        public void FormActivated()
        {
            // Command availability is recalculated each time the form is activated. In edit mode
            // this also runs the plugin scan of the page's folder again, so a plugin added on disk
            // is picked up at the next activation.
            EnableDocMenuItems();
        }

        /// <summary>
        /// 是否插入媒体（是否添加了myjs插入多媒体插件）
        /// </summary>
        private bool isInsertMedia(string filePath)
        {
            string currentFolderName = string.Empty;
            bool isInsertMedia = false;
            // For a page at D:\c\p.html, this looks at the subfolders of D:\c. If one of them, for
            // example D:\c\Bin-Release, holds myJs.js, the result is true and Media is enabled.
            string currentFilePath = System.IO.Path.GetDirectoryName(filePath);
            // A bare file name yields an empty directory part. The scan is then skipped, and false
            // is returned without the Media command being touched.
            if (currentFilePath != "")
            {
                // The loop stops at the first release subdirectory that holds the plugin. The
                // file test is a substring match, so any name containing "myJs.js" counts.
                string[] folders = Directory.GetDirectories(System.IO.Path.GetFullPath(currentFilePath).ToString());
                foreach (string folder in folders)
                {
                    currentFolderName = System.IO.Path.GetFileName(folder);
                    // The folder test is lower-cased, so it ignores case, while the file-name test
                    // below does not: a file named myjs.js in lower case would not count.
                    if (currentFolderName.ToLower().Contains("bin-release"))
                    {
                        string[] files = Directory.GetFiles(System.IO.Path.GetFullPath(folder).ToString());
                        for (int i = 0; i < files.Length; i++)
                        {
                            string subFile = files[i];
                            currentFolderName = System.IO.Path.GetFileName(subFile);
                            if (currentFolderName.Contains("myJs.js"))
                            {
                                isInsertMedia = true;
                                break;
                            }
                        }
                    }
                    if (isInsertMedia) break;
                }
                // The return value and the Media command's enabled state always agree after this
                // call, except when the page path has no directory part, where the command is left
                // unchanged.
                if (!isInsertMedia)
                {
                    CommandMedia.Enabled = false;
                }
                else
                {
                    CommandMedia.Enabled = true;
                }
            }
            return isInsertMedia;
        }


        /// <summary>
        /// 根据编辑状态启用或禁用编辑命令
        /// </summary>
        private void EnableDocMenuItems()
        {

            // The document is read before the visibility check, so an editor that is not yet
            // loaded still touches webBrowserEx.Document.
            IHTMLDocument2 iDoc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            // A hidden form keeps its current command states. The next activation while the form
            // is visible refreshes them.
            if (!this.Visible) return;
            // Edit mode runs the plugin scan first, so Media is settled before the rest of the
            // editing commands are switched on. Cut, Copy, Undo and Redo are not set here in
            // either mode; in edit mode the timer sets them from the browser's command state.
            if (this.isEdit)
            {
                // The document URL is turned into a path the same way as in DocumentCompleted, so
                // the scan looks beside the page that is shown now.
                string filePath = iDoc.url.Replace("file://", "");
                isInsertMedia(filePath);
                CommandPaste.Enabled = true;
                CommandDelete.Enabled = true;
                CommandFontSize.Enabled = true;
                CommandFont.Enabled = true;
                CommandFontBold.Enabled = true;
                CommandFontItalic.Enabled = true;
                CommandFontUnderline.Enabled = true;
                CommandFontSup.Enabled = true;
                CommandFontSub.Enabled = true;
                CommandTextColor.Enabled = true;
                CommandTextBlackColor.Enabled = true;
                CommandAlignLeft.Enabled = true;
                CommandAlignRight.Enabled = true;
                CommandAlignCenter.Enabled = true;
                CommandAlignJustify.Enabled = true;
                CommandOrderedList.Enabled = true;
                CommandUnorderedList.Enabled = true;
                CommandHyperlink.Enabled = true;
                CommandPicture.Enabled = true;
                CommandAudio.Enabled = true;
                CommandSwf.Enabled = true;
                CommandTable.Enabled = true;
                CommandH1.Enabled = true;
                CommandH2.Enabled = true;
                CommandH3.Enabled = true;
                UpdateSelectionCommandsState();

            }
            else
            {
                // Read mode switches off each editing command listed here. Cut, Copy, Undo and
                // Redo keep whatever state they had.
                CommandPaste.Enabled = false;
                CommandDelete.Enabled = false;
                CommandFontSize.Enabled = false;
                CommandFont.Enabled = false;
                CommandFontBold.Enabled = false;
                CommandFontItalic.Enabled = false;
                CommandFontUnderline.Enabled = false;
                CommandFontSup.Enabled = false;
                CommandFontSub.Enabled = false;
                CommandTextColor.Enabled = false;
                CommandTextBlackColor.Enabled = false;
                CommandAlignLeft.Enabled = false;
                CommandAlignRight.Enabled = false;
                CommandAlignCenter.Enabled = false;
                CommandAlignJustify.Enabled = false;
                CommandOrderedList.Enabled = false;
                CommandUnorderedList.Enabled = false;
                CommandHyperlink.Enabled = false;
                CommandPicture.Enabled = false;
                CommandAudio.Enabled = false;
                // Media is disabled only in read mode. In edit mode its state comes from
                // isInsertMedia.
                CommandMedia.Enabled = false;
                CommandSwf.Enabled = false;
                CommandTable.Enabled = false;
                CommandH1.Enabled = false;
                CommandH2.Enabled = false;
                CommandH3.Enabled = false;

            }
        }
        /// <summary>
        /// This is called after each command and on enabling, and it currently does nothing.
        /// </summary>
        private void UpdateSelectionCommandsState()
        {
        }
        /// <summary>
        /// Every formatting command that goes through here marks the document as changed. Commands
        /// that do not call it leave DocumentChanged alone.
        /// </summary>
        private void CommandExecuted()
        {
            this.DocumentChanged = true;
            UpdateSelectionCommandsState();
        }

        /// <summary>
        /// 初始化文档处理事件
        /// </summary>
        private void webBrowserEx_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The same DOM is used through two views: IHTMLDocument2 for url, body and selection,
            // and HTMLDocumentClass for getElementsByTagName.
            IHTMLDocument2 iDoc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
            filePath = iDoc.url.Replace("file://", "");
            // Read-only pages skip all of the editing setup below: no placeholders, no event
            // handlers, no extra style sheet and no timer.
            if (isEdit)
            {
                // The third argument of 1 makes the attribute name case-sensitive. Editing is
                // switched on at the body, so content outside the body stays read-only.
                iDoc.body.setAttribute("contentEditable", "true", 1);
                // The document reference is kept after the attribute change so that later saves
                // see the editable DOM, including components added afterwards.
                this.saveDoc = iDoc as HTMLDocument;        //改完html属性防止在添加泳道，分页组件后，保存无效
                mshtml.HTMLDocument doc1 = (mshtml.HTMLDocument)webBrowserEx.Document.DomDocument;
                // This rule gives every paragraph a thin border while editing. It lives in a style
                // sheet created at run time, not in the page markup.
                mshtml.IHTMLStyleSheet styleSheet = doc1.createStyleSheet("", 0);
                styleSheet.addRule("P", "border:1px solid #E1F4EB;", 0);
                // After the style rule, the caret is placed at the end of the last paragraph's
                // content, so typing continues at the bottom of the page.
                mshtml.IHTMLBodyElement body = iDoc.body as mshtml.IHTMLBodyElement;
                if (body != null)
                {
                    mshtml.IHTMLTxtRange textRange = body.createTextRange();
                    mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                    mshtml.IHTMLElement lastTag = null;
                    // getElementsByTagName returns an empty collection rather than null. With no
                    // P, the caret is left where it is.
                    if (collection != null && collection.length > 0)
                    {
                        // Walking the whole collection only to keep the current item leaves
                        // lastTag holding the final P in document order.
                        foreach (mshtml.IHTMLElement tag in collection)
                        {
                            lastTag = tag;
                        }
                        // moveToElementText covers the paragraph's content, collapse(false) moves
                        // the range to its end, and select makes that point the visible caret.
                        textRange.moveToElementText(lastTag);
                        textRange.collapse(false);
                        textRange.select();
                    }
                }

                // Media is turned into placeholders before the mouse and key handlers are
                // attached, so those handlers only ever see placeholders.
                setDoc(iDoc);
                // Mouse events are taken at document level, and key and double-click events at
                // body level. A click anywhere in the document therefore reaches the toolbar
                // logic, while keys are handled only inside the body.
                webBrowserEx.Document.MouseDown += new HtmlElementEventHandler(Document_MouseDown);
                webBrowserEx.Document.MouseMove += new HtmlElementEventHandler(Document_MouseMove);
                webBrowserEx.Document.MouseUp += new HtmlElementEventHandler(Document_MouseUp);

                webBrowserEx.Document.Body.KeyDown += new HtmlElementEventHandler(Body_KeyDown);
                webBrowserEx.Document.Body.KeyUp += new HtmlElementEventHandler(Body_KeyUp);
                webBrowserEx.Document.Body.KeyPress += new HtmlElementEventHandler(Body_KeyPress);
                webBrowserEx.Document.Body.DoubleClick += new HtmlElementEventHandler(Body_DoubleClick);
                webBrowserEx.Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
                // Script errors in the page are also swallowed by Window_Error, so the user never
                // sees them while editing.
                webBrowserEx.ScriptErrorsSuppressed = true;

                //判断页面组件是否添加了myjs插件
                string currentFolderName = string.Empty;
                bool isInsertMedia = false;
                string currentFilePath = System.IO.Path.GetDirectoryName(this.filePath);
                // Only the first subdirectory returned is examined, because of the break after it.
                string[] folders = Directory.GetDirectories(System.IO.Path.GetFullPath(currentFilePath).ToString());
                foreach (string folder in folders)
                {
                    currentFolderName = System.IO.Path.GetFileName(folder);
                    // The name tests are the same as in isInsertMedia: bin-release ignores case,
                    // and myJs.js is matched with case.
                    if (currentFolderName.ToLower().Contains("bin-release"))
                    {
                        string[] files = Directory.GetFiles(System.IO.Path.GetFullPath(folder).ToString());
                        for (int i = 0; i < files.Length; i++)
                        {
                            string subFile = files[i];
                            currentFolderName = System.IO.Path.GetFileName(subFile);
                            if (currentFolderName.Contains("myJs.js"))
                            {
                                isInsertMedia = true;
                                break;
                            }
                        }
                    }
                    break;
                }
                if (!isInsertMedia)
                {
                    CommandMedia.Enabled = true;
                }
                else
                {
                    CommandMedia.Enabled = true;
                }
                // The timer only runs in edit mode. It syncs the toolbar and, through
                // CursorPosition, may move the caret on every tick.
                timer1.Start();
            }
            else
            {
                // In read mode, editing is switched off explicitly on the body, so a body whose
                // own markup sets contentEditable also becomes read-only.
                iDoc.body.setAttribute("contentEditable", "false", 1);
            }
        }

        /// <summary>
        /// 屏蔽页面脚本错误
        /// </summary>
        public void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marking the error handled stops the browser from showing its script error dialog.
            e.Handled = true;
        }

        /// <summary>
        /// 解析编辑组件
        /// </summary>
        public void setDoc(mshtml.IHTMLDocument2 doc)
        {
            // setDoc replaces four kinds of media with placeholder images of class ke-flv, ke-rm,
            // ke-media, ke-audio or ke-flash, all pointing at images/design/blank.gif: divs whose
            // id contains flv or f4v, objects, embeds, and snplayer iframes. The insert commands
            // count these classes, so they must match InsertCode.
            mshtml.IHTMLBodyElement body = doc.body as mshtml.IHTMLBodyElement;
            // One text range, created from the body, is reused to position every placeholder. Each
            // branch moves it onto the element being replaced before pasting.
            mshtml.IHTMLTxtRange textRange = body.createTextRange();
            string bodyhtml = string.Empty;
            string width = string.Empty;
            string height = string.Empty;
            string insertCode = string.Empty;
            // The IHTMLDocument3 view provides getElementsByTagName, which the IHTMLDocument2
            // parameter does not expose.
            mshtml.IHTMLDocument3 idoc = doc as mshtml.IHTMLDocument3;
            mshtml.IHTMLElementCollection collections = idoc.getElementsByTagName("div");
            // Nodes are removed while the live collection is being enumerated, which can shift
            // later items.
            foreach (mshtml.IHTMLElement values in collections)
            {
                // Divs without an id are skipped. With flag 0, getAttribute looks the name up
                // without regard to case and returns null when the attribute is absent.
                if (values.getAttribute("id", 0) != null)
                {
                    //flv组件
                    if (((string)values.getAttribute("id", 0)).ToString().Contains("flv") || ((string)values.getAttribute("id", 0)).ToString().Contains("f4v"))
                    {

                        

                        string idName = ((string)values.getAttribute("id", 0)).ToString();
                        // The data-tag value is expected to be URL-encoded and "|"-separated with
                        // at least three fields, because fields 1 and 2 are read as width and
                        // height. A div whose id contains "flv" or "f4v" but has no such tag makes
                        // the indexing or the string cast throw, and nothing in this method
                        // catches it.
                        string Code = ((string)values.getAttribute("data-tag", 0)).ToString();
                        // Example: a data-tag of videoImage%2fa.jpg%7c400%7c300%7c640%7c480%7c1
                        // decodes to videoImage/a.jpg|400|300|640|480|1. Splitting on "|" gives
                        // width 400 and height 300, the size of the cover image, not of the video.
                        Code = HttpUtility.UrlDecode(Code);
                        string[] arrayString = Code.Split('|');
                        width = arrayString[1].ToString();
                        height = arrayString[2].ToString();
                        // The tag is encoded again before it goes into data-ke-tag, so the
                        // placeholder keeps it in the same encoded form that InsertCode produces
                        // for flv and f4v.
                        Code = HttpUtility.UrlEncode(Code);
                        //常用视频组件
                        IHTMLElement preRange = (IHTMLElement)values;
                        // The div's own markup is dropped, and only its id and its encoded tag
                        // survive. The placeholder is wrapped in a P so it sits in a paragraph of
                        // its own, whereas the object, embed and iframe placeholders below are
                        // pasted without a P.
                        insertCode = "<P>" +
                                "<image id =\"" + idName +
                                "\" data-ke-tag=\"" + Code + "\" style=\"" +
                                "width:" + width + "px;height:" + height +
                                "px;\"  src=\"" + "images/design/blank.gif" +
                                "\" class=\"" + "ke-flv" +
                                "\"/></P>";

                        // The order matters here. The range is collapsed to just after the div and
                        // selected before the div is removed, and pasteHTML then fills the spot
                        // where the div was.
                        textRange.moveToElementText(values);
                        textRange.collapse(false);
                        textRange.select();
                        IHTMLDOMNode dom = (IHTMLDOMNode)values;
                        dom.removeNode(true);
                        textRange.pasteHTML(insertCode);

                        // Removing the div can leave empty paragraphs behind. Each empty P gets a
                        // non-breaking space so it keeps a height and can still hold the caret.
                        IHTMLElementCollection pCollections = idoc.getElementsByTagName("P");
                        if (pCollections.length > 0)
                        {
                            foreach (IHTMLElement pValues in pCollections)
                            {
                                if (pValues.innerHTML == null)
                                {
                                    pValues.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                            }
                        }




                    }
                }
            }
            // Objects are sorted by a substring of their lower-cased outerHTML, so any object
            // whose markup mentions ".rm" anywhere is treated as RealMedia. The ".rm" test runs
            // before ".mpg" and ".mp3".
            foreach (mshtml.IHTMLElement value in doc.applets)
            {
                // doc.applets lists the page's object elements, so this loop handles object-based
                // players. Embeds are collected separately in the next loop.
                IHTMLElement element = (IHTMLElement)value;
                string test = element.outerHTML.ToLower();
                string testId = "object";
                // When an object has no id, the placeholder gets the literal id "object". Several
                // such objects therefore end up sharing one id.
                if (element.getAttribute("id", 0) != null)
                {
                    testId = ((string)element.getAttribute("id", 0)).ToString();
                }
                //rm视频组件
                if (test.Contains(".rm"))
                {
                    bodyhtml = element.outerHTML;
                    // The whole original markup is URL-encoded into data-ke-tag, which keeps
                    // quotes and angle brackets from breaking the attribute the value is put into.
                    bodyhtml = HttpUtility.UrlEncode(bodyhtml);
                    // offsetWidth and offsetHeight are the laid-out size in pixels. An element
                    // that is not rendered gives 0, and its placeholder then has zero size.
                    width = element.offsetWidth.ToString();
                    height = element.offsetHeight.ToString();
                    // The object's size at the moment of conversion is copied into the
                    // placeholder's style. A 320 by 285 player therefore becomes a 320px by 285px
                    // placeholder, and the player gets that space back when the markup is
                    // restored.
                    insertCode = "<image id =\"" + testId +
                            "\" data-ke-tag=\"" + bodyhtml + "\" data-src=\"" + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-rm" +
                            "\"/>";
                    textRange.moveToElementText(element);
                    textRange.collapse(false);
                    textRange.select();
                    // In these branches the placeholder is pasted after the collapsed range before
                    // the element is removed, which is the reverse of the div branch above. Either
                    // order lands the placeholder where the element stood.
                    textRange.pasteHTML(insertCode);
                    IHTMLDOMNode dom = (IHTMLDOMNode)value;
                    dom.removeNode(true);
                }
                    //mpg视频组件
                else if (test.Contains(".mpg"))
                {
                    bodyhtml = element.outerHTML;
                    bodyhtml = HttpUtility.UrlEncode(bodyhtml);
                    width = element.offsetWidth.ToString();
                    height = element.offsetHeight.ToString();
                    insertCode = "<image id =\"" + testId +
                            "\" data-ke-tag=\"" + bodyhtml + "\" data-src=\"" + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-media" +
                            "\"/>";
                    textRange.moveToElementText(element);
                    textRange.collapse(false);
                    textRange.select();
                    textRange.pasteHTML(insertCode);
                    IHTMLDOMNode dom = (IHTMLDOMNode)value;
                    dom.removeNode(true);
                }
                    //mp3音频件
                else if (test.Contains(".mp3"))
                {
                    bodyhtml = element.outerHTML;
                    bodyhtml = HttpUtility.UrlEncode(bodyhtml);
                    width = element.offsetWidth.ToString();
                    height = element.offsetHeight.ToString(); ;
                    insertCode = "<image id =\"" + testId +
                            "\" data-ke-tag=\"" + bodyhtml + "\" data-src=\"" + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-audio" +
                            "\"/>";
                    textRange.moveToElementText(element);
                    textRange.collapse(false);
                    textRange.select();
                    textRange.pasteHTML(insertCode);
                    IHTMLDOMNode dom = (IHTMLDOMNode)value;
                    dom.removeNode(true);
                }
            }
            //Object组件
            foreach (mshtml.IHTMLEmbedElement value in doc.embeds)
            {
                IHTMLElement element = (IHTMLElement)value;
                // An embed with no id gets an empty id on its placeholder, whereas an object with
                // no id gets the literal id object.
                string testId = string.Empty;
                if (element.getAttribute("id", 0) != null)
                {
                    testId = ((string)element.getAttribute("id", 0)).ToString();
                }
                // Flag 2 asks MSHTML for the attribute text exactly as written in the page rather
                // than as a resolved URL, so data-src keeps the relative path.
                string sourceString = (string)element.getAttribute("src", 2);
                // An embed with no src is left untouched.
                if (!String.IsNullOrEmpty(sourceString))
                {
                    // The extension tests run on the lower-cased src rather than on the whole
                    // markup, so for embeds only the source path decides the class. For example,
                    // MOVIE.SWF matches .swf.
                    string sourceTag = sourceString.ToLower();
                    //swf动画视频组件
                    if (sourceTag.Contains(".swf"))
                    {
                        bodyhtml = element.outerHTML;
                        bodyhtml = HttpUtility.UrlEncode(bodyhtml);
                        width = element.offsetWidth.ToString();
                        height = element.offsetHeight.ToString();
                        // Embed placeholders carry the source in data-src and leave data-ke-tag
                        // empty. Object and iframe placeholders do the reverse and keep their full
                        // encoded markup.
                        insertCode = "<image id =\"" + testId +
                                "\" data-ke-tag=\"" + "" + "\" data-src=\"" + sourceString + "\" style=\"" +
                                "width:" + width + "px;height:" + height +
                                "px;\"  src=\"" + "images/design/blank.gif" +
                                "\" class=\"" + "ke-flash" +
                                "\"/>";
                        textRange.moveToElementText(element);
                        textRange.collapse(false);
                        textRange.select();
                        textRange.pasteHTML(insertCode);

                        IHTMLDOMNode dom = (IHTMLDOMNode)element;
                        dom.removeNode(true);
                    }
                    //wma,wav,mid音频组件
                    else if (sourceTag.Contains(".wma") || sourceTag.Contains(".wav") || sourceTag.Contains(".mid"))
                    {
                        bodyhtml = element.outerHTML;
                        bodyhtml = HttpUtility.UrlEncode(bodyhtml);
                        width = element.offsetWidth.ToString();
                        height = element.offsetHeight.ToString();
                        insertCode = "<image id =\"" + testId +
                                "\" data-ke-tag=\"" + "" + "\" data-src=\"" + sourceString + "\" style=\"" +
                                "width:" + width + "px;height:" + height +
                                "px;\"  src=\"" + "images/design/blank.gif" +
                                "\" class=\"" + "ke-audio" +
                                "\"/>";
                        textRange.moveToElementText(element);
                        textRange.collapse(false);
                        textRange.select();
                        textRange.pasteHTML(insertCode);

                        IHTMLDOMNode dom = (IHTMLDOMNode)element;
                        dom.removeNode(true);
                    }
                    //wmv,asf视频组件
                    else if (sourceTag.Contains(".wmv") || sourceTag.Contains(".asf"))
                    {
                        bodyhtml = element.outerHTML;
                        bodyhtml = HttpUtility.UrlEncode(bodyhtml);
                        width = element.offsetWidth.ToString();
                        height = element.offsetHeight.ToString(); ;
                        insertCode = "<image id =\"" + testId +
                                "\" data-ke-tag=\"" + "" + "\" data-src=\"" + sourceString + "\" style=\"" +
                                "width:" + width + "px;height:" + height +
                                "px;\"  src=\"" + "images/design/blank.gif" +
                                "\" class=\"" + "ke-media" +
                                "\"/>";

                        textRange.moveToElementText(element);
                        textRange.collapse(false);
                        textRange.select();
                        textRange.pasteHTML(insertCode);

                        IHTMLDOMNode dom = (IHTMLDOMNode)element;
                        dom.removeNode(true);
                    }
                }
            }

            //从本地转换过来的视频组件
            IHTMLElementCollection iframeCollection = ((mshtml.IHTMLDocument3)doc).getElementsByTagName("iframe");
            foreach (object iframeElement in iframeCollection)
            {
                // Items that do not cast to DispHTMLFrameElement give null here and are skipped.
                DispHTMLFrameElement tempIframeElement = iframeElement as DispHTMLFrameElement;
                if (tempIframeElement != null)
                {
                    string test = tempIframeElement.outerHTML.ToLower();
                    // Only iframes whose markup contains both the file extension and "snplayer"
                    // become placeholders. Any other iframe is left as it is.
                    if (test.Contains(".flv") && test.Contains("snplayer"))
                    {
                        // The two iframe branches build the same ke-flv placeholder and differ
                        // only in the extension they look for. .flv is tested first, so markup
                        // that mentions both extensions is handled by this branch.
                        string testId = string.Empty;
                        if (tempIframeElement.getAttribute("id", 0) != null)
                        {
                            testId = ((string)tempIframeElement.getAttribute("id", 0)).ToString();
                        }
                        // The whole iframe markup is kept URL-encoded in data-ke-tag. Div-based
                        // flv placeholders, by contrast, carry the pipe-separated field list in
                        // their tag.
                        bodyhtml = tempIframeElement.outerHTML;
                        bodyhtml = System.Web.HttpUtility.UrlEncode(bodyhtml);
                        width = tempIframeElement.offsetWidth.ToString();
                        height = tempIframeElement.offsetHeight.ToString();
                        insertCode = "<image id =\"" + testId +
                                "\" data-ke-tag=\"" + bodyhtml + "\" data-src=\"" + "\" style=\"" +
                                "width:" + width + "px;height:" + height +
                                "px;\"  src=\"" + "images/design/blank.gif" +
                                "\" class=\"" + "ke-flv" +
                                "\"/>";
                        textRange.moveToElementText(tempIframeElement);
                        textRange.collapse(false);
                        textRange.select();
                        textRange.pasteHTML(insertCode);
                        IHTMLDOMNode dom = (IHTMLDOMNode)tempIframeElement;
                        dom.removeNode(true);
                    }
                    else if (test.Contains(".f4v") && test.Contains("snplayer"))
                    {
                        string testId = string.Empty;
                        if (tempIframeElement.getAttribute("id", 0) != null)
                        {
                            testId = ((string)tempIframeElement.getAttribute("id", 0)).ToString();
                        }
                        bodyhtml = tempIframeElement.outerHTML;
                        bodyhtml = System.Web.HttpUtility.UrlEncode(bodyhtml);
                        width = tempIframeElement.offsetWidth.ToString();
                        height = tempIframeElement.offsetHeight.ToString();
                        insertCode = "<image id =\"" + testId +
                                "\" data-ke-tag=\"" + bodyhtml + "\" data-src=\"" + "\" style=\"" +
                                "width:" + width + "px;height:" + height +
                                "px;\"  src=\"" + "images/design/blank.gif" +
                                "\" class=\"" + "ke-flv" +
                                "\"/>";
                        textRange.moveToElementText(tempIframeElement);
                        textRange.collapse(false);
                        textRange.select();
                        textRange.pasteHTML(insertCode);
                        IHTMLDOMNode dom = (IHTMLDOMNode)tempIframeElement;
                        dom.removeNode(true);
                    }
                }

            }
        }

        #region//根据退格删除的代码块的不同进行删除

        /// <summary>
        /// Takes over the browser's Backspace handling in three cases: a caret at the very start of
        /// the first paragraph is blocked, an empty first paragraph is removed when others follow
        /// it, and any selection is deleted explicitly. Every other key passes through untouched,
        /// and any exception is swallowed.
        /// </summary>
        private void Body_KeyDown(object sender, HtmlElementEventArgs e)
        {
            try
            {
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                // The class view is needed here only to fetch the P collection below.
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;

                mshtml.IHTMLBodyElement body = iDoc2.body as mshtml.IHTMLBodyElement;
                int intKey = (int)e.KeyPressedCode;  //按键值
                // Key code 8 is Backspace. Setting ReturnValue to false stops the browser's own
                // handling of the key.
                if (intKey == 8)
                {
                    mshtml.IHTMLSelectionObject selection;
                    selection = iDoc2.selection;

                    if (selection != null)
                    {
                        string selectionType = selection.type;
                        //选区数据
                        if (selectionType == "None")
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            // item(null, 0) asks the collection for the element at index 0, which
                            // is the first P in document order.
                            mshtml.IHTMLElement firstTag = collection.item(null, 0) as mshtml.IHTMLElement;
                            mshtml.IHTMLTxtRange textRange;
                            textRange = selection.createRange() as mshtml.IHTMLTxtRange;
                            mshtml.IHTMLElement parentEle = textRange.parentElement();
                            // parentElement gives the innermost element around the caret. Only a
                            // caret sitting directly in a P is checked, so a caret inside a span
                            // or heading falls through and Backspace works as usual.
                            if (parentEle.tagName == "P")
                            {
                                // Only the first paragraph is protected. Backspace in any later
                                // paragraph is left to the browser, which may merge that paragraph
                                // into the one before it.
                                if (parentEle == firstTag)
                                {
                                    // An empty paragraph reports innerHTML as null, not as an
                                    // empty string.
                                    if (parentEle.innerHTML == null)
                                    {
                                        //若段落数为1 则不进行操作
                                        if (collection.length == 1)
                                        {
                                            e.ReturnValue = false;
                                        }
                                        else
                                        {
                                            //若段落数大于1 则删掉当前段落
                                            e.ReturnValue = false;
                                            // When there are several paragraphs, the empty first
                                            // one is removed outright instead of being merged by
                                            // Backspace. The new selection is then collapsed to
                                            // its start so the caret has a defined position.
                                            IHTMLDOMNode pNode = (IHTMLDOMNode)parentEle;
                                            pNode.removeNode(true);
                                            IHTMLTxtRange textRange2;
                                            textRange2 = iDoc2.selection.createRange() as IHTMLTxtRange;
                                            textRange2.collapse(true);
                                            textRange2.select();
                                        }
                                    }
                                    else
                                    {
                                        // This range marks the position one character past the
                                        // start of the paragraph. When the caret is before that
                                        // point, it is at the very start of the first paragraph,
                                        // and Backspace is blocked so the paragraph does not merge
                                        // with whatever comes before it.
                                        IHTMLTxtRange rng = body.createTextRange();
                                        rng.moveToElementText(parentEle);
                                        rng.collapse(true);
                                        rng.moveStart("character", 1);

                                        // compareEndPoints returns -1, 0 or 1. Example: with the
                                        // caret at offset 0 of "Hello", the result is -1 and
                                        // Backspace is blocked; at offset 1 the result is 0 and
                                        // the key goes through to the browser.
                                        int returnNum = textRange.compareEndPoints("StartToStart", rng);

                                        //光标相差一个字符串则不处理
                                        if (returnNum < 0)
                                        {
                                            e.ReturnValue = false;
                                        }
                                    }
                                }
                            }
                        }
                        else  //对选区数据进行删除的处理
                        {
                            // Whenever something is selected, the default Backspace is always
                            // replaced by an explicit Delete. The text range is then collapsed to
                            // its start so the caret stays where the selection began.
                            e.ReturnValue = false;
                            if (selectionType == "Control")
                            {
                                mshtml.IHTMLControlRange controlRange;
                                controlRange = (mshtml.IHTMLControlRange)iDoc2.selection.createRange();
                                // A control selection, such as a selected placeholder image, is
                                // deleted through its control range, because a text range cannot
                                // be created from it.
                                controlRange.execCommand("Delete", false, null);
                            }
                            else
                            {
                                IHTMLTxtRange textRange;
                                textRange = selection.createRange() as IHTMLTxtRange;
                                // Where the range does not support Delete, the key has already
                                // been cancelled above, so nothing is removed.
                                if (textRange.queryCommandSupported("Delete"))
                                {
                                    textRange.execCommand("Delete", false, null);
                                    textRange.collapse(true);
                                    textRange.select();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
            }
        }

        private void Body_KeyPress(object sender, HtmlElementEventArgs e)
        {

        }

        private void Body_KeyUp(object sender, HtmlElementEventArgs e)
        {

        }
        #endregion
        private void Document_MouseDown(object sender, HtmlElementEventArgs e)
        {
        }
        private void Document_MouseMove(object sender, HtmlElementEventArgs e)
        {
        }

        /// <summary>
        /// 鼠标抬起时，根据当前选取文本的标签不同，改变样式栏按钮的可用性
        /// </summary>
        private void Document_MouseUp(object sender, HtmlElementEventArgs e)
        {
            // Only edit mode adjusts the toolbar. In read mode, clicks leave every command as it
            // was.
            if (this.isEdit)
            {
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                if (selection != null)
                {
                    string selectionType = selection.type;
                    // For a text selection, the innermost element decides. Inside a heading, the
                    // text can be switched between heading levels, but media and pictures cannot
                    // be inserted there.
                    if (selectionType == "Text")
                    {
                        mshtml.IHTMLTxtRange textRange;
                        textRange = selection.createRange() as IHTMLTxtRange;
                        mshtml.IHTMLElement parentEle = textRange.parentElement();
                        if (parentEle.tagName.ToLower() == "h1" || parentEle.tagName.ToLower() == "h2" || parentEle.tagName.ToLower() == "h3")
                        {
                            // Media, picture, audio and Flash insertion are disabled inside
                            // headings and re-enabled inside paragraphs. Text under any other tag
                            // keeps the previous state.
                            CommandAudio.Enabled = CommandPicture.Enabled = CommandMedia.Enabled = CommandSwf.Enabled = false;
                        }
                        else if (parentEle.tagName.ToLower() == "p")
                        {
                            CommandAudio.Enabled = CommandPicture.Enabled = CommandMedia.Enabled = CommandSwf.Enabled = true;
                        }
                        // The heading commands are switched on again for any text selection,
                        // because an earlier control selection may have switched them off.
                        CommandH1.Enabled = CommandH2.Enabled = CommandH3.Enabled = true;
                    }
                    //若选择对象为控件，则根据其标签设置组件可用性
                    else if (selectionType == "Control")
                    {
                        mshtml.IHTMLControlRange controlRange;
                        controlRange = (mshtml.IHTMLControlRange)selection.createRange();
                        // Only the first selected control is examined. A placeholder image reports
                        // the tag IMG, so it falls to the else branch and the heading commands are
                        // disabled while it is selected.
                        mshtml.IHTMLElement iEle = controlRange.item(0);
                        // Only h1 and h2 are checked for controls here, whereas the text branch
                        // also covers h3.
                        if (iEle.tagName.ToLower() == "h1" || iEle.tagName.ToLower() == "h2")
                        {
                            CommandH1.Enabled = CommandH2.Enabled = CommandH3.Enabled = true;
                            CommandAudio.Enabled = CommandPicture.Enabled = CommandMedia.Enabled = CommandSwf.Enabled = false;
                        }
                        else
                        {
                            CommandH1.Enabled = CommandH2.Enabled = CommandH3.Enabled = false;
                        }
                    }
                }
            }
        }


        #region//修改的时候弹出文字修改窗口（本意为修改标题文字，现替换为点击双击出现对话框进行文字修改）
        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Body_DoubleClick(object sender, HtmlElementEventArgs e)
        {
            // Double-clicking in a heading opens Hinput preloaded with the heading's text and
            // writes the edited text back. A double-click anywhere other than h1, h2 or h3 is
            // ignored, and any exception is swallowed.
            try
            {
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                if (selection != null)
                {
                    string selectionType = selection.type;
                    // A caret or a text selection inside a heading opens the dialog with the
                    // heading's text.
                    if (selectionType == "None" || selectionType == "Text")
                    {
                        mshtml.IHTMLTxtRange textRange;
                        textRange = selection.createRange() as IHTMLTxtRange;
                        mshtml.IHTMLElement parentEle = textRange.parentElement();
                        // The tag name is lower-cased before the comparison, so the upper-case
                        // names MSHTML reports still match.
                        string parentElementName = parentEle.tagName;
                        if (parentElementName.ToLower() == "h1" || parentElementName.ToLower() == "h2" || parentElementName.ToLower() == "h3")
                        {
                            string text = parentEle.innerText;
                            Hinput hinput = new Hinput();
                            hinput.Htext = text;
                            hinput.ShowDialog(this);
                            // The outcome is read from the dialog's m_Result field rather than
                            // from the value ShowDialog returns.
                            if (hinput.m_Result == DialogResult.OK)
                            {
                                text = hinput.Htext;
                                IHTMLDOMNode elementNode = (IHTMLDOMNode)parentEle;
                                // Clearing the text in the dialog deletes the whole heading.
                                if (text == "")
                                {
                                    elementNode.removeNode(true);
                                }
                                else
                                {
                                    // createTextNode inserts the dialog's text literally, so any
                                    // markup typed there appears as text instead of becoming
                                    // elements.
                                    IHTMLDOMNode textNode = doc.createTextNode(text);
                                    IHTMLDOMNode parentElementNode = elementNode.firstChild;
                                    // Only the first child is replaced, so a heading with inline
                                    // markup keeps its later children after the new text.
                                    elementNode.replaceChild(textNode, parentElementNode);
                                }
                            }
                        }

                    }
                    else
                    {
                        mshtml.IHTMLControlRange controlRange;
                        controlRange = (mshtml.IHTMLControlRange)selection.createRange();
                        mshtml.IHTMLElement selectElementControl = controlRange.commonParentElement();
                        string parentElementName = selectElementControl.tagName;
                        if (parentElementName.ToLower() == "h1" || parentElementName.ToLower() == "h2" || parentElementName.ToLower() == "h3")
                        {
                            // Unlike the text branch, this branch cancels the browser's default
                            // double-click action before opening the dialog.
                            e.ReturnValue = false;
                            string text = selectElementControl.innerText;
                            Hinput hinput = new Hinput();
                            hinput.Htext = text;
                            hinput.ShowDialog(this);
                            if (hinput.m_Result == DialogResult.OK)
                            {
                                text = hinput.Htext;
                                IHTMLDOMNode elementNode = (IHTMLDOMNode)selectElementControl;
                                if (text == "")
                                {
                                    elementNode.removeNode(true);
                                }
                                else
                                {
                                    IHTMLDOMNode textNode = doc.createTextNode(text);
                                    IHTMLDOMNode parentElementNode = elementNode.firstChild;
                                    elementNode.replaceChild(textNode, parentElementNode);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception expt)
            {
            }
        }
        #endregion
        /// <summary>
        /// 定时更新光标位置和命令按钮状态
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick reads toggle and availability states from the browser's queryCommandState
            // and queryCommandEnabled. An exception raised during a tick, for example while a new
            // page is loading, is caught here so it does not escape the timer event.
            try
            {
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                if (isEdit)
                {
                    // CursorPosition runs before the state checks, so the toolbar reflects the
                    // caret after any move it makes.
                    CursorPosition();
                    // Alignment checks reflect the browser's command state, while the align
                    // commands in this class set the P align attribute directly.
                    CommandAlignCenter.Checked = iDoc2.queryCommandState("JustifyCenter");
                    CommandAlignJustify.Checked = iDoc2.queryCommandState("JustifyFull");
                    CommandAlignLeft.Checked = iDoc2.queryCommandState("JustifyLeft");
                    CommandAlignRight.Checked = iDoc2.queryCommandState("JustifyRight");
                    // Bold, Italic and Underline are read at the caret or selection, so their
                    // buttons follow the caret as it moves through formatted text.
                    CommandFontBold.Checked = iDoc2.queryCommandState("Bold");
                    CommandFontItalic.Checked = iDoc2.queryCommandState("Italic");
                    CommandFontUnderline.Checked = iDoc2.queryCommandState("Underline");
                    // Copy and Cut are enabled only while the browser reports that there is
                    // something it can copy or cut.
                    CommandCopy.Enabled = iDoc2.queryCommandEnabled("Copy");
                    CommandCut.Enabled = iDoc2.queryCommandEnabled("Cut");
                    CommandRedo.Enabled = iDoc2.queryCommandEnabled("Redo");
                    CommandUndo.Enabled = iDoc2.queryCommandEnabled("Undo");
                    // 2D-Position is re-enabled on every tick so that absolutely positioned
                    // elements stay draggable after a reload.
                    iDoc2.execCommand("2D-Position", false, true);
                }
            }
            catch (Exception ex)
            {
            }
        }


        #region Access datastore through Commands
        /// <summary>
        /// Applies the font chosen in the combo box by name. When nothing is selected, no font is
        /// applied, but the document is still marked as changed.
        /// </summary>
        private void CommandFont_Executed(object sender, System.EventArgs e)
        {
            ComboBoxItem combo = sender as ComboBoxItem;
            if ((combo != null) && (combo.SelectedItem != null))
            {
                try
                {
                    // Any failure while applying the font name is swallowed, so an unknown name
                    // simply has no effect.
                    webBrowserEx.Document.ExecCommand("FontName", false, combo.SelectedItem.ToString());
                }
                catch
                {
                }
            }

            CommandExecuted();
        }
        private void CommandFontSize_Executed(object sender, System.EventArgs e)
        {
            ComboBoxItem combo = sender as ComboBoxItem;
            if ((combo != null) && (combo.SelectedItem != null))
            {
                //因为FontSize的枚举从1-7，不是实际的字体大小，需要转换一下
                int temp = 7;
                // The combo's labels 6 to 12 map onto the browser's 1 to 7 scale by subtracting
                // five: "9" becomes 4. Any other label, such as "14", becomes 7, the largest step.
                switch (combo.SelectedItem.ToString())
                {
                    case "6":
                        temp = 1;
                        break;
                    case "7":
                        temp = 2;
                        break;
                    case "8":
                        temp = 3;
                        break;
                    case "9":
                        temp = 4;
                        break;
                    case "10":
                        temp = 5;
                        break;
                    case "11":
                        temp = 6;
                        break;
                    case "12":
                        temp = 7;
                        break;
                    default:
                        temp = 7;
                        break;
                }
                webBrowserEx.Document.ExecCommand("FontSize", false, temp.ToString());
            }
            CommandExecuted();
        }

        private void CommandFontBold_Executed(object sender, System.EventArgs e)
        {
            // Bold, Italic and Underline toggle, so running one of them on text that already has
            // that style removes it.
            webBrowserEx.Document.ExecCommand("Bold", false, null);
            CommandExecuted();
        }

        private void CommandFontItalic_Executed(object sender, System.EventArgs e)
        {
            webBrowserEx.Document.ExecCommand("Italic", false, null);
            CommandExecuted();
        }

        private void CommandFontUnderline_Executed(object sender, System.EventArgs e)
        {
            webBrowserEx.Document.ExecCommand("Underline", false, null);
            CommandExecuted();
        }

        /// <summary>
        /// 上标
        /// </summary>
        private void CommandFontSup_Executed(object sender, System.EventArgs e)
        {
            // Superscript is toggled by rewriting markup instead of using ExecCommand. Existing
            // SUP markup is replaced by the plain text; otherwise the selected text is wrapped in
            // a sup element. Only text selections are handled, and the document is not marked as
            // changed.
            IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            mshtml.IHTMLSelectionObject selection;
            selection = iDoc2.selection;
            if (selection != null)
            {
                string selectionType = selection.type;
                if (selectionType == "Text")
                {
                    mshtml.IHTMLTxtRange textRange;
                    textRange = selection.createRange() as IHTMLTxtRange;
                    if (textRange != null)
                    {
                        string text;
                        //判断是否已经存在sub或sup标记，如果存在，去掉标记
                        if (textRange.htmlText.Contains("SUP") || textRange.parentElement().tagName == "SUP")
                        {
                            text = textRange.text;
                            textRange.execCommand("Delete", false, null);
                            textRange.collapse(false);
                            textRange.select();
                            textRange.pasteHTML(text);
                        }
                        else
                        {
                            text = textRange.text;
                            // An empty text selection inserts nothing, which avoids producing an
                            // empty sup element.
                            if (text == null || text == "")
                            {
                                return;
                            }
                            // Example: selecting x2 replaces it with <sup>x2</sup> at the same
                            // place.
                            string insertText = "<sup>" + text + "</sup>";
                            textRange.pasteHTML(insertText);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 下标
        /// </summary>
        private void CommandFontSub_Executed(object sender, System.EventArgs e)
        {
            // Mirrors the superscript handler, with SUB in place of SUP. Selected text that
            // contains superscript markup is wrapped in sub, and the superscript is not removed.
            IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            mshtml.IHTMLSelectionObject selection;
            selection = iDoc2.selection;
            if (selection != null)
            {
                string selectionType = selection.type;
                if (selectionType == "Text")
                {
                    mshtml.IHTMLTxtRange textRange;
                    textRange = selection.createRange() as IHTMLTxtRange;
                    if (textRange != null)
                    {
                        string text;
                        //判断是否已经存在sub或sup标记，如果存在，去掉标记
                        if (textRange.htmlText.Contains("SUB") || textRange.parentElement().tagName == "SUB")
                        {
                            text = textRange.text;
                            textRange.execCommand("Delete", false, null);
                            textRange.collapse(false);
                            textRange.select();
                            textRange.pasteHTML(text);
                        }
                        else
                        {
                            text = textRange.text;
                            if (text == null || text == "")
                            {
                                return;
                            }
                            string insertText = "<sub>" + text + "</sub>";
                            textRange.pasteHTML(insertText);
                        }
                    }
                }
            }
        }

        //字体颜色
        private void CommandTextColor_Executed(object sender, System.EventArgs e)
        {
            // Only a ColorPickerDropDown sender is handled. ForeColor applies the colour to the
            // current selection, and the document is not marked as changed.
            if (sender is ColorPickerDropDown)
            {
                // The colour is formatted as a six-digit hex triplet from RGB, so alpha is
                // dropped: red is "#FF0000".
                string color = string.Format("#{0:X2}{1:X2}{2:X2}",
                    ((ColorPickerDropDown)sender).SelectedColor.R,
                    ((ColorPickerDropDown)sender).SelectedColor.G,
                    ((ColorPickerDropDown)sender).SelectedColor.B);
                webBrowserEx.Document.ExecCommand("ForeColor", false, color);
            }
        }

        //字体背景颜色
        private void CommandTextBlackColor_Executed(object sender, System.EventArgs e)
        {
            // Uses the same hex formatting as the text colour but applies it as the background
            // behind the text through BackColor. White gives #FFFFFF.
            if (sender is ColorPickerDropDown)
            {
                string color = string.Format("#{0:X2}{1:X2}{2:X2}",
                    ((ColorPickerDropDown)sender).SelectedColor.R,
                    ((ColorPickerDropDown)sender).SelectedColor.G,
                    ((ColorPickerDropDown)sender).SelectedColor.B);
                webBrowserEx.Document.ExecCommand("BackColor", false, color);
            }
        }

        //左对齐
        private void CommandAlignLeft_Executed(object sender, System.EventArgs e)
        {
            // Left alignment is written into the align attribute of the P around the selection
            // instead of running JustifyLeft, so the alignment is stored on the paragraph element.
            // A selection outside any P leaves the page unchanged, and errors are swallowed.
            try
            {
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                // The selection type decides which kind of range is created: Control gives a
                // control range, and every other type, including a bare caret, gives a text range.
                string selectionType = selection.type;

                if (selectionType == "Control")
                {
                    mshtml.IHTMLBodyElement body = iDoc2.body as mshtml.IHTMLBodyElement;
                    mshtml.IHTMLControlRange controlRange;
                    controlRange = (mshtml.IHTMLControlRange)iDoc2.selection.createRange();
                    mshtml.IHTMLElement iEle = controlRange.commonParentElement();
                    // This walks up from the selection to the nearest P. The walk stops when it
                    // reaches a tag reported as "body", and only a P is ever given an alignment.
                    while (iEle.tagName != "P")
                    {
                        // MSHTML normally reports tag names in upper case, so this comparison with
                        // lower-case "body" may never match. The walk can then pass beyond the
                        // body until parentElement is null, and the catch absorbs that.
                        if (iEle.tagName == "body")
                        {
                            break;
                        }
                        else
                        {
                            iEle = iEle.parentElement;
                        }
                    }
                    if (iEle.tagName == "P")
                    {
                        //选中对象用此方法设置对齐
                        iEle.setAttribute("align", "left", 1);
                    }

                }
                else
                {
                    // A text or caret selection starts from the range's parent element and walks
                    // up in the same way as a control selection.
                    mshtml.IHTMLTxtRange textRange;
                    textRange = (mshtml.IHTMLTxtRange)selection.createRange();
                    mshtml.IHTMLElement iEle = textRange.parentElement();
                    while (iEle.tagName != "P")
                    {
                        if (iEle.tagName == "body")
                        {
                            break;
                        }
                        else
                        {
                            iEle = iEle.parentElement;
                        }
                    }
                    //选中文字使用此方法设置对齐
                    if (iEle.tagName == "P")
                    {
                        iEle.setAttribute("align", "left", 1);
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        //居中
        private void CommandAlignCenter_Executed(object sender, System.EventArgs e)
        {
            // Follows the left-alignment logic exactly, writing center into the align attribute of
            // the enclosing P.
            try
            {
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                string selectionType = selection.type;

                if (selectionType == "Control")
                {
                    mshtml.IHTMLBodyElement body = iDoc2.body as mshtml.IHTMLBodyElement;
                    mshtml.IHTMLControlRange controlRange;
                    controlRange = (mshtml.IHTMLControlRange)iDoc2.selection.createRange();
                    // For a control selection, the walk starts at the common parent of the
                    // selected controls.
                    mshtml.IHTMLElement iEle = controlRange.commonParentElement();
                    while (iEle.tagName != "P")
                    {
                        if (iEle.tagName == "body")
                        {
                            break;
                        }
                        else
                        {
                            iEle = iEle.parentElement;
                        }
                    }
                    if (iEle.tagName == "P")
                    {
                        //选中对象用此方法设置对齐
                        iEle.setAttribute("align", "center", 1);
                    }

                }
                else
                {
                    mshtml.IHTMLTxtRange textRange;
                    textRange = (mshtml.IHTMLTxtRange)selection.createRange();
                    mshtml.IHTMLElement iEle = textRange.parentElement();
                    while (iEle.tagName != "P")
                    {
                        if (iEle.tagName == "body")
                        {
                            break;
                        }
                        else
                        {
                            iEle = iEle.parentElement;
                        }
                    }
                    //选中文字使用此方法设置对齐
                    if (iEle.tagName == "P")
                    {
                        iEle.setAttribute("align", "center", 1);
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        //右对齐
        private void CommandAlignRight_Executed(object sender, System.EventArgs e)
        {
            // Follows the left-alignment logic exactly, writing right into the align attribute of
            // the enclosing P.
            try
            {
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                string selectionType = selection.type;

                if (selectionType == "Control")
                {
                    mshtml.IHTMLBodyElement body = iDoc2.body as mshtml.IHTMLBodyElement;
                    mshtml.IHTMLControlRange controlRange;
                    controlRange = (mshtml.IHTMLControlRange)iDoc2.selection.createRange();
                    mshtml.IHTMLElement iEle = controlRange.commonParentElement();
                    while (iEle.tagName != "P")
                    {
                        if (iEle.tagName == "body")
                        {
                            break;
                        }
                        else
                        {
                            iEle = iEle.parentElement;
                        }
                    }
                    if (iEle.tagName == "P")
                    {
                        //选中对象用此方法设置对齐
                        iEle.setAttribute("align", "right", 1);
                    }

                }
                else
                {
                    mshtml.IHTMLTxtRange textRange;
                    textRange = (mshtml.IHTMLTxtRange)selection.createRange();
                    mshtml.IHTMLElement iEle = textRange.parentElement();
                    while (iEle.tagName != "P")
                    {
                        if (iEle.tagName == "body")
                        {
                            break;
                        }
                        else
                        {
                            iEle = iEle.parentElement;
                        }
                    }
                    //选中文字使用此方法设置对齐
                    if (iEle.tagName == "P")
                    {
                        iEle.setAttribute("align", "right", 1);
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        //左右对齐(两端)
        private void CommandAlignJustify_Executed(object sender, System.EventArgs e)
        {
            // Follows the left-alignment logic exactly, writing justify into the align attribute
            // of the enclosing P. The timer reports this state through the browser's JustifyFull
            // query.
            try
            {
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                string selectionType = selection.type;

                if (selectionType == "Control")
                {
                    mshtml.IHTMLBodyElement body = iDoc2.body as mshtml.IHTMLBodyElement;
                    mshtml.IHTMLControlRange controlRange;
                    controlRange = (mshtml.IHTMLControlRange)iDoc2.selection.createRange();
                    mshtml.IHTMLElement iEle = controlRange.commonParentElement();
                    while (iEle.tagName != "P")
                    {
                        if (iEle.tagName == "body")
                        {
                            break;
                        }
                        else
                        {
                            iEle = iEle.parentElement;
                        }
                    }
                    if (iEle.tagName == "P")
                    {
                        //选中对象用此方法设置对齐
                        iEle.setAttribute("align", "justify", 1);
                    }

                }
                else
                {
                    mshtml.IHTMLTxtRange textRange;
                    textRange = (mshtml.IHTMLTxtRange)selection.createRange();
                    mshtml.IHTMLElement iEle = textRange.parentElement();
                    while (iEle.tagName != "P")
                    {
                        if (iEle.tagName == "body")
                        {
                            break;
                        }
                        else
                        {
                            iEle = iEle.parentElement;
                        }
                    }
                    //选中文字使用此方法设置对齐
                    if (iEle.tagName == "P")
                    {
                        iEle.setAttribute("align", "justify", 1);
                    }

                }
            }
            catch (Exception ex)
            {

            }
        }

        //有序列表
        private void CommandOrderedList_Executed(object sender, System.EventArgs e)
        {
            // The list commands go straight to the browser. Unlike the font commands, they do not
            // mark the document as changed.
            webBrowserEx.Document.ExecCommand("InsertOrderedList", false, null);
        }

        //无序列表
        private void CommandUnorderedList_Executed(object sender, System.EventArgs e)
        {

            webBrowserEx.Document.ExecCommand("InsertUnorderedList", false, null);
        }

        //缩进
        private void CommandIndent_Executed(object sender, System.EventArgs e)
        {
            webBrowserEx.Document.ExecCommand("Indent", false, null);
        }

        //凸出
        private void CommandOutdent_Executed(object sender, System.EventArgs e)
        {
            webBrowserEx.Document.ExecCommand("Outdent", false, null);
        }

        //插入超链接
        private void CommandHyperlink_Executed(object sender, System.EventArgs e)
        {
            // Passing true lets the browser show its own hyperlink dialog.
            webBrowserEx.Document.ExecCommand("CreateLink", true, null);
        }

        /// <summary>
        /// 图片插入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandPicture_Executed(object sender, System.EventArgs e)
        {
            // Asks InsertImage for a file, then pastes an img at the caret whose id is image_
            // followed by the part of the file name before its first dot. Errors anywhere in the
            // process are swallowed.
            try
            {
                string fileName = "";
                string width = "";
                string height = "";
                InsertImage insertPhoto = new InsertImage();
                string sCurPath = string.Empty;
                //获取当前页面路径
                sCurPath = webBrowserEx.Url.ToString().Replace("file:///", "").Replace("/", "\\");
                string fileDirectory = sCurPath.Substring(0, sCurPath.LastIndexOf("\\"));
                insertPhoto.openFileDirectory = fileDirectory;
                if (insertPhoto.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialogs report their result through static arrays on Program: the path
                    // at index 0, the width at 1 and the height at 2.
                    fileName = Program.argsImagePars[0];
                    width = Program.argsImagePars[1];
                    height = Program.argsImagePars[2];
                    string fileNameLast = System.IO.Path.GetFileName(fileName);
                    string imgSrc = string.Empty;

                    string[] path = fileName.Split('\\');
                    if (path.Length > 1)
                    {
                        // The image src is the file's parent folder plus its name, relative to the
                        // page. For "D:\site\images\a.png" it is "images/a.png", which assumes the
                        // file sits in a folder directly beside the page.
                        imgSrc = path[path.Length - 2] + "/" + fileNameLast;
                    }

                    // The id uses the part of the name before the first dot, so a.b.png gives the
                    // id image_a.
                    string[] arr = fileNameLast.Split('.');

                    if (fileName != null)
                    {
                        string Extension = System.IO.Path.GetExtension(fileName);
                        //转换为全部小写
                        Extension = Extension.ToLower();
                        //图片类型
                        if (Extension == ".jpg" || Extension == ".gif" || Extension == ".png" || Extension == ".jpeg")
                        {
                            IHTMLDocument2 idoc = (IHTMLDocument2)webBrowserEx.Document.DomDocument;
                            mshtml.IHTMLTxtRange rng = idoc.selection.createRange() as mshtml.IHTMLTxtRange;
                            //插入id="image_图片名"
                            string imageId = "image_" + arr[0];
                            // The width and height are placed in the style exactly as the dialog
                            // returned them, with no unit added.
                            string insertImg = "<img id=\"" + imageId + "\" src=\"" + imgSrc + "\" style=\"width:" + width + "; height:" + height + "\"/>";
                            rng.pasteHTML(insertImg);
                            HtmlElement element = webBrowserEx.Document.GetElementById(imageId);
                            // src is set again through the DOM after the paste. This keeps the
                            // relative text as given, in case pasteHTML resolved it against the
                            // page URL.
                            element.SetAttribute("src", imgSrc);
                        }
                        else
                        {
                            // Any other file type is refused with a message, and nothing is
                            // inserted.
                            MessageBox.Show("插入文件不是支持图片格式");
                        }
                    }

                }
            }
            catch (Exception expt)
            {
            }
        }

        /// <summary>
        /// 插入Audio音频
        /// </summary>
        private void CommandAudio_Executed(object sender, System.EventArgs e)
        {
            // Gets a file and a size from InsertAudio, builds a ke-audio placeholder through
            // InsertCode and pastes it at the caret. The document is not marked as changed.
            try
            {
                string fileName = "";
                string width = "";
                string height = "";
                string sCurPath = string.Empty;

                sCurPath = webBrowserEx.Url.ToString().Replace("file:///", "").Replace("/", "\\");
                string fileDirectory = sCurPath.Substring(0, sCurPath.LastIndexOf("\\"));
                InsertAudio insertAudio = new InsertAudio();
                insertAudio.openFileDirectory = fileDirectory;
                if (insertAudio.ShowDialog(this) == DialogResult.OK)
                {
                    fileName = Program.argsAudioPars[0];
                    width = Program.argsAudioPars[1];
                    height = Program.argsAudioPars[2];
                    if (fileName != null)
                    {
                        // A path that does not exist on disk ends the command without any message.
                        if (File.Exists(fileName))
                        {
                            string Extension = Path.GetExtension(fileName);
                            Extension = Extension.ToLower();
                            string fileNameLast = System.IO.Path.GetFileName(fileName);
                            string imgSrc = string.Empty;

                            string[] path = fileName.Split('\\');
                            if (path.Length > 1)
                            {
                                imgSrc = path[path.Length - 2] + "/" + fileNameLast;
                            }
                            string insertCode = string.Empty;
                            IHTMLDocument2 iDoc2 = (IHTMLDocument2)webBrowserEx.Document.DomDocument;
                            // Audio ids count up from 1 plus the number of ke-audio placeholders
                            // already in the page: with two present, a new mp3 gets "mp3_3".
                            // Removing a placeholder and inserting again can reuse an id.
                            int idNumber = 1;
                            //根据音频数目设置媒体播放id
                            foreach (mshtml.IHTMLImgElement img in iDoc2.images)
                            {
                                string tempType = string.Empty;
                                IHTMLElement element = (IHTMLElement)img;
                                if (element.getAttribute("class", 0) != null)
                                {
                                    // The class attribute must equal ke-audio exactly, so an image
                                    // that carries ke-audio together with another class is not
                                    // counted.
                                    tempType = ((string)element.getAttribute("class", 0)).ToString();
                                    if (tempType == "ke-audio")
                                    {
                                        idNumber++;
                                    }
                                }
                            }
                            // int.Parse throws on a non-numeric width or height from the dialog.
                            // The surrounding catch then swallows the exception, and nothing is
                            // inserted.
                            insertCode = InsertCode(Extension, imgSrc, int.Parse(width), int.Parse(height), idNumber);

                            //插入音频组件
                            mshtml.IHTMLSelectionObject selection;
                            selection = iDoc2.selection;
                            string selectionType = selection.type;
                            // When a control such as an image is selected, nothing is inserted,
                            // because a control range cannot be cast to a text range.
                            if (selectionType != "Control")
                            {
                                mshtml.IHTMLTxtRange textRange;
                                textRange = (mshtml.IHTMLTxtRange)selection.createRange();
                                textRange.pasteHTML(insertCode);
                                textRange.select();
                            }
                        }
                    }
                }
            }
            catch (Exception expt)
            {

            }
        }

        /// <summary>
        /// 插入视频媒体
        /// </summary>
        private void CommandMedia_Executed(object sender, System.EventArgs e)
        {
            // Inserts a video. It copies a player page template beside the edited page, fills in
            // the size and the path, then pastes a placeholder built by InsertCode at the caret.
            // Errors anywhere in the process are swallowed.
            try
            {
                string fileName = "";
                string width = "";
                string height = "";
                string coverImagePath = "";
                string coverWidth = "";
                string coverHeight = "";
                string isCoverImgAdjustToCenter = "";
                InsertVideo insertVideo = new InsertVideo();
                string sCurPath = string.Empty;

                sCurPath = webBrowserEx.Url.ToString().Replace("file:///", "").Replace("/", "\\");
                // GetDirectoryName gives the page's folder, where the numbered player page is
                // written.
                string fileDirectory = System.IO.Path.GetDirectoryName(sCurPath);
                insertVideo.openFileDirectory = System.IO.Path.GetDirectoryName(sCurPath);
                if (insertVideo.ShowDialog(this) == DialogResult.OK)
                {
                    IHTMLDocument2 iDoc2 = (IHTMLDocument2)webBrowserEx.Document.DomDocument;
                    fileName = Program.argsVideoPars[0];
                    width = Program.argsVideoPars[1];
                    height = Program.argsVideoPars[2];
                    // Index 3 of the video arguments is the centring flag for the cover image. It
                    // ends up both in the flv placeholder's alt and in its data-ke-tag.
                    isCoverImgAdjustToCenter= Program.argsVideoPars[3];
                    // The cover image values come from the shared image arguments. The video
                    // dialog is expected to have filled them, and InsertCode reads them again for
                    // flv and f4v.
                    coverImagePath = Program.argsImagePars[0];
                    coverWidth = Program.argsImagePars[1];
                    coverHeight = Program.argsImagePars[2];
                    string insertCode = string.Empty;
                    string Extension = Path.GetExtension(fileName);
                    //转换为全部小写
                    Extension = Extension.ToLower();
                    string vediName = System.IO.Path.GetFileName(fileName);
                    //播放ID
                    int idNumber = 0;
                    //根据视频数目设置媒体播放id
                    foreach (mshtml.IHTMLImgElement img in iDoc2.images)
                    {
                        string tempType = string.Empty;
                        IHTMLElement element = (IHTMLElement)img;
                        if (element.getAttribute("class", 0) != null)
                        {
                            // className returns the same class string that the other counting
                            // loops read through getAttribute.
                            tempType = element.className;
                            if (tempType == "ke-flv")
                            {
                                idNumber++;
                            }
                        }
                    }
                    //插入组件
                    string savePagePath = System.Windows.Forms.Application.StartupPath + @"\Templates\videoImage\videoPage.html";
                    // The template page is copied next to the edited page under that number. When
                    // the numbers repeat, an earlier generated page is replaced.
                    string setPagePath = fileDirectory + @"\" + idNumber + @".html";
                    CommonLib.libBase file=new libBase();
                    // If the copy fails, the template step is skipped, but the placeholder is
                    // still inserted below.
                    bool ckCopy=file.copyFile(savePagePath, setPagePath);
                    //替换Ｗ，Ｈ，Ｐ
                    if (ckCopy)
                    {
                        FileStream phtmlFileStream = new FileStream(setPagePath, FileMode.Open, FileAccess.Read);
                        // The encoding is sniffed on a second stream so the reading stream still
                        // starts at position 0. This check stream is never closed here.
                        FileStream phtmlFileStreamCheck = new FileStream(setPagePath, FileMode.Open, FileAccess.Read);
                        //调用EncodingType类的GetType方法获取文本编码
                        string pageEncodingTyep = EncodingType.GetType(phtmlFileStreamCheck).WebName;
                        //实例化StreanReader类，并将操作的文本文件的存放位置及其编码以参数的形式传递
                        StreamReader pSr = new StreamReader(phtmlFileStream, System.Text.Encoding.GetEncoding(pageEncodingTyep));
                        //按流读取文件
                        string pText = pSr.ReadToEnd();
                        // The template placeholders @@W, @@H and @@P are replaced by the width,
                        // the height and a path relative to the generated page. For
                        // "D:\c\video\a.flv", @@P becomes "../video/a.flv".
                        pText = pText.Replace("@@W", width);
                        pText = pText.Replace("@@H", height);
                        string tempString = string.Empty;
                        string vediName1 = System.IO.Path.GetFileName(fileName);
                        string[] path = fileName.Split('\\');
                        if (path.Length > 1)
                        {
                            string tempDiriew = path[path.Length - 2];
                            tempString = "../" + tempDiriew + "/" + vediName1;
                        }
                        // A file name with no folder part replaces @@P with an empty string.
                        pText = pText.Replace("@@P", tempString);

                        pSr.Close();
                        phtmlFileStream.Close();
                        //实例化FileStream类的对象，通过此对象给操作的文本文件指定了存放路径及打开方式为写入
                        FileStream phtmlFileStream1 = new FileStream(setPagePath, FileMode.Create, FileAccess.Write);
                        StreamWriter pSr1 = new StreamWriter(phtmlFileStream1, System.Text.Encoding.GetEncoding(pageEncodingTyep));
                        pSr1.Write(pText);
                        pSr1.Flush();
                        pSr1.Close();
                        pSr1.Dispose();
                        phtmlFileStream1.Dispose();
                    }

                    // Video and Audio both pass only "folder/file". flv and f4v ignore the path
                    // and use the image arguments instead.
                    string[] mediaPath = fileName.Split('\\');
                    // A bare file name without backslashes is used on its own as the src.
                    string mediaSrc = mediaPath.Length > 1 ? mediaPath[mediaPath.Length - 2] + "/" + vediName : vediName;
                    insertCode = InsertCode(Extension, mediaSrc, int.Parse(width), int.Parse(height), idNumber);
                    //插入视频组件
                    mshtml.IHTMLSelectionObject selection;
                    selection = iDoc2.selection;
                    string selectionType = selection.type;
                    if (selectionType != "Control")
                    {
                        mshtml.IHTMLTxtRange textRange;
                        textRange = (mshtml.IHTMLTxtRange)selection.createRange();
                        textRange.pasteHTML(insertCode);
                        textRange.select();
                    }
                }
            }
            catch (Exception expt)
            {

            }
        }

        /// <summary>
        /// 插入Swf视频动画
        /// </summary>
        private void CommandSwf_Executed(object sender, System.EventArgs e)
        {
            // Follows the audio flow, using InsertFlash and the Flash arguments. The placeholder
            // has the class ke-flash, and the counting loop looks for that class.
            try
            {
                string fileName = "";
                string width = "";
                string height = "";
                InsertFlash insertFlash = new InsertFlash();
                string sCurPath = string.Empty;

                sCurPath = webBrowserEx.Url.ToString().Replace("file:///", "").Replace("/", "\\");
                //获取本地地址
                insertFlash.openFileDirectory = System.IO.Path.GetDirectoryName(sCurPath);
                if (insertFlash.ShowDialog(this) == DialogResult.OK)
                {
                    fileName = Program.argsFlashPars[0];
                    width = Program.argsFlashPars[1];
                    height = Program.argsFlashPars[2];
                    if (fileName != null)
                    {
                        if (File.Exists(fileName))
                        {
                            string Extension = Path.GetExtension(fileName);
                            //转换为全部小写
                            Extension = Extension.ToLower();
                            string fileNameLast = System.IO.Path.GetFileName(fileName);
                            string imgSrc = string.Empty;

                            string[] path = fileName.Split('\\');
                            if (path.Length > 1)
                            {
                                imgSrc = path[path.Length - 2] + "/" + fileNameLast;
                            }
                            string insertCode = string.Empty;
                            IHTMLDocument2 iDoc2 = (IHTMLDocument2)webBrowserEx.Document.DomDocument;
                            int idNumber = 1;
                            //根据动画数目设置媒体播放id
                            foreach (mshtml.IHTMLImgElement img in iDoc2.images)
                            {
                                string tempType = string.Empty;
                                IHTMLElement element = (IHTMLElement)img;
                                if (element.getAttribute("class", 0) != null)
                                {
                                    tempType = ((string)element.getAttribute("class", 0)).ToString();
                                    if (tempType == "ke-flash")
                                    {
                                        idNumber++;
                                    }
                                }
                            }
                            // Flash ids count existing ke-flash placeholders from 1, so the first
                            // swf gets "swf_1".
                            insertCode = InsertCode(Extension, imgSrc, int.Parse(width), int.Parse(height), idNumber);

                            //插入动画组件
                            mshtml.IHTMLSelectionObject selection;
                            selection = iDoc2.selection;
                            string selectionType = selection.type;
                            if (selectionType != "Control")
                            {
                                mshtml.IHTMLTxtRange textRange;
                                textRange = (mshtml.IHTMLTxtRange)selection.createRange();
                                textRange.pasteHTML(insertCode);
                                textRange.select();
                            }
                        }
                    }
                }
            }
            catch (Exception ep)
            {

            }
        }

        //插入一级标题
        private void CommandH1_Executed(object sender, System.EventArgs e)
        {
            // Turns the selection into an h1. A selected control is replaced by an h1 holding its
            // text. A caret outside a heading asks for a title. Selected text is wrapped, or
            // retyped at h1 level when it is already in a heading. Afterwards, empty paragraphs
            // are padded and a trailing paragraph is ensured.
            try
            {
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                if (selection != null)
                {
                    string text = string.Empty;
                    string selectionType = selection.type;
                    if (selectionType == "Control")
                    {
                        IHTMLControlRange controlRange;
                        controlRange = (IHTMLControlRange)selection.createRange();
                        IHTMLElement element = controlRange.item(0);
                        IHTMLElement ele = doc.createElement("h1");
                        // A control with no text, such as an image, has empty innerText, and that
                        // is what brings up the dialog with the default title.
                        string selecttxet = element.innerText;
                        if (selecttxet == "")
                        {
                            string selectText = "一级标题";
                            Hinput hinput = new Hinput();
                            hinput.Htext = selectText;
                            hinput.ShowDialog(this);
                            if (hinput.m_Result == DialogResult.OK)
                            {
                                selecttxet = hinput.Htext;
                            }
                        }
                        // In the control branch the chosen element is replaced by a new heading
                        // that holds only its text. If the dialog is cancelled, the text stays
                        // empty and an empty heading is inserted.
                        ele.insertAdjacentText("afterBegin", selecttxet);
                        // Calling replaceChild on the parent puts the new heading exactly where
                        // the control stood.
                        IHTMLDOMNode eNode = (IHTMLDOMNode)element.parentElement;
                        eNode.replaceChild((IHTMLDOMNode)ele, (IHTMLDOMNode)element);
                    }
                    else
                    {
                        IHTMLTxtRange textRange;
                        textRange = (IHTMLTxtRange)selection.createRange();
                        IHTMLElement parentEle = textRange.parentElement();
                        IHTMLElement grandEle = parentEle.parentElement;
                        mshtml.IHTMLElement newEle;
                        // An empty caret range reports text as null. The dialog appears only when
                        // the caret is not already inside a heading.
                        if (textRange.text == null)
                        {
                            if (parentEle.tagName.ToLower() == "h1" || parentEle.tagName.ToLower() == "h2" || parentEle.tagName.ToLower() == "h3")
                            {

                            }
                            else
                            {
                                string selectText = "一级标题";
                                Hinput hinput = new Hinput();
                                hinput.Htext = selectText;
                                hinput.ShowDialog(this);
                                if (hinput.m_Result == DialogResult.OK)
                                {
                                    selectText = hinput.Htext;
                                    // The heading is preceded by a non-breaking space entity
                                    // without its semicolon and followed by an empty paragraph, so
                                    // there is always a paragraph after the heading to continue
                                    // typing in.
                                    text += "&nbsp<h1>" + selectText + "</h1>\r\n<p>&nbsp;</p>";
                                    textRange.pasteHTML(text);
                                }
                            }
                        }
                        else
                        {
                            if (parentEle.tagName.ToLower() == "h1" || parentEle.tagName.ToLower() == "h2" || parentEle.tagName.ToLower() == "h3")
                            {
                                // When the selection is inside a heading, the old heading is
                                // removed and retyped at the new level. Only its plain text is
                                // kept.
                                text = "<h1>" + textRange.text + "</h1>";        //临时变量用来存储待设置标题的文字内容
                                IHTMLDOMNode parentEleNode = (IHTMLDOMNode)parentEle;
                                parentEleNode.removeNode(true);
                                textRange.pasteHTML(text);
                            }
                            else
                            {
                                // Replacing the text with itself just wraps it, so this line
                                // amounts to building the heading markup around the selected text.
                                text = textRange.text.Replace(textRange.text, "&nbsp<h1>" + textRange.text + "</h1>\r\n<p>&nbsp;</p>");
                                textRange.pasteHTML(text);
                            }
                        }
                        // The P collection is fetched after the paste, so it already includes the
                        // paragraphs the paste created.
                        mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                        mshtml.IHTMLElement lastTag = null;
                        if (collection.length > 0)
                        {
                            foreach (mshtml.IHTMLElement tag in collection)
                            {
                                lastTag = tag;
                                // Empty paragraphs left behind by the paste get a non-breaking
                                // space so they keep a height.
                                if (tag.innerHTML == null)
                                {
                                    tag.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                            }

                            // If the edit happened in the last paragraph, an extra empty P is
                            // appended to its parent so there is always one below the heading.
                            if (parentEle == lastTag)
                            {
                                newEle = doc.createElement("P");
                                IHTMLDOMNode footDom = (IHTMLDOMNode)grandEle;
                                IHTMLDOMNode newDom = (IHTMLDOMNode)newEle;
                                footDom.appendChild(newDom);
                                newEle.insertAdjacentHTML("afterBegin", "&nbsp;");
                            }
                        }
                        else
                        {
                            // When no P is left anywhere, a new one is appended to the selection's
                            // grandparent, so there is somewhere to type.
                            newEle = doc.createElement("P");
                            IHTMLDOMNode footDom = (IHTMLDOMNode)grandEle;
                            IHTMLDOMNode newDom = (IHTMLDOMNode)newEle;
                            footDom.appendChild(newDom);
                            newEle.insertAdjacentHTML("afterBegin", "&nbsp;");
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        //插入二级标题
        private void CommandH2_Executed(object sender, System.EventArgs e)
        {
            // Follows the h1 command with h2 and its own default title, and adds one extra case
            // for trailing paragraphs below.
            try
            {
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                if (selection != null)
                {
                    string text = string.Empty;
                    string selectionType = selection.type;
                    if (selectionType == "Control")
                    {
                        IHTMLControlRange controlRange;
                        controlRange = (IHTMLControlRange)selection.createRange();
                        IHTMLElement element = controlRange.item(0);
                        IHTMLElement ele = doc.createElement("h2");
                        string selecttxet = element.innerText;
                        if (selecttxet == "")
                        {
                            string selectText = "二级标题";
                            Hinput hinput = new Hinput();
                            hinput.Htext = selectText;
                            hinput.ShowDialog(this);
                            if (hinput.m_Result == DialogResult.OK)
                            {
                                selecttxet = hinput.Htext;
                            }
                        }
                        ele.insertAdjacentText("afterBegin", selecttxet);
                        IHTMLDOMNode eNode = (IHTMLDOMNode)element.parentElement;
                        eNode.replaceChild((IHTMLDOMNode)ele, (IHTMLDOMNode)element);
                    }
                    else
                    {
                        IHTMLTxtRange textRange;
                        textRange = selection.createRange() as IHTMLTxtRange;
                        IHTMLElement parentEle = textRange.parentElement();
                        IHTMLElement grandEle = parentEle.parentElement;
                        IHTMLElement newEle;
                        if (textRange.text == null)
                        {
                            if (parentEle.tagName.ToLower() == "h1" || parentEle.tagName.ToLower() == "h2" || parentEle.tagName.ToLower() == "h3")
                            {

                            }
                            else
                            {
                                string selectText = "二级标题";
                                Hinput hinput = new Hinput();
                                hinput.Htext = selectText;
                                hinput.ShowDialog(this);
                                if (hinput.m_Result == DialogResult.OK)
                                {
                                    selectText = hinput.Htext;
                                    text += "&nbsp<h2>" + selectText + "</h2>\r\n<p>&nbsp;</p>";
                                    textRange.pasteHTML(text);
                                }
                            }
                        }
                        else
                        {
                            if (parentEle.tagName.ToLower() == "h1" || parentEle.tagName.ToLower() == "h2" || parentEle.tagName.ToLower() == "h3")
                            {
                                text = "<h2>" + textRange.text + "</h2>";        //临时变量用来存储待设置标题的文字内容
                                IHTMLDOMNode parentEleNode = (IHTMLDOMNode)parentEle;
                                parentEleNode.removeNode(true);
                                textRange.pasteHTML(text);
                            }
                            else
                            {
                                text = textRange.text.Replace(textRange.text, "&nbsp<h2>" + textRange.text + "</h2>\r\n<p>&nbsp;</p>");
                                textRange.pasteHTML(text);
                            }
                        }
                        mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                        mshtml.IHTMLElement lastTag = null;
                        if (collection.length > 0)
                        {
                            foreach (mshtml.IHTMLElement tag in collection)
                            {
                                lastTag = tag;
                                if (tag.innerHTML == null)
                                {
                                    tag.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                            }

                            if (parentEle == lastTag)
                            {
                                newEle = doc.createElement("P");
                                IHTMLDOMNode footDom = (IHTMLDOMNode)grandEle;
                                IHTMLDOMNode newDom = (IHTMLDOMNode)newEle;
                                footDom.appendChild(newDom);
                                newEle.insertAdjacentHTML("afterBegin", "&nbsp;");
                            }
                            else if (collection.length == 1)
                            {
                                newEle = doc.createElement("P");
                                IHTMLDOMNode footDom = (IHTMLDOMNode)grandEle;
                                IHTMLDOMNode newDom = (IHTMLDOMNode)newEle;
                                footDom.appendChild(newDom);
                                newEle.insertAdjacentHTML("afterBegin", "&nbsp;");
                            }
                        }
                        else
                        {
                            newEle = doc.createElement("P");
                            IHTMLDOMNode footDom = (IHTMLDOMNode)grandEle;
                            IHTMLDOMNode newDom = (IHTMLDOMNode)newEle;
                            footDom.appendChild(newDom);
                            newEle.insertAdjacentHTML("afterBegin", "&nbsp;");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        //插入三级标题
        private void CommandH3_Executed(object sender, System.EventArgs e)
        {
            // Follows the h2 command with h3. Here the P collection is taken before the paste, and
            // because it is live, the loop below still sees the paragraphs the paste creates.
            try
            {
                mshtml.HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as mshtml.HTMLDocumentClass;
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                if (selection != null)
                {
                    string text = string.Empty;
                    string selectionType = selection.type;
                    if (selectionType == "Control")
                    {
                        IHTMLControlRange controlRange;
                        controlRange = (IHTMLControlRange)selection.createRange();
                        IHTMLElement element = controlRange.item(0);
                        IHTMLElement ele = doc.createElement("h3");
                        string selecttxet = element.innerText;
                        if (selecttxet == "")
                        {
                            string selectText = "三级标题";
                            Hinput hinput = new Hinput();
                            hinput.Htext = selectText;
                            hinput.ShowDialog(this);
                            if (hinput.m_Result == DialogResult.OK)
                            {
                                selecttxet = hinput.Htext;
                            }
                        }
                        ele.insertAdjacentText("afterBegin", selecttxet);
                        IHTMLDOMNode eNode = (IHTMLDOMNode)element.parentElement;
                        eNode.replaceChild((IHTMLDOMNode)ele, (IHTMLDOMNode)element);
                    }
                    else
                    {
                        mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                        IHTMLTxtRange textRange;
                        textRange = selection.createRange() as IHTMLTxtRange;
                        IHTMLElement parentEle = textRange.parentElement();
                        IHTMLElement grandEle = parentEle.parentElement;
                        // The null check comes after the range has already been used, so it never
                        // guards the line above it.
                        if (textRange != null)
                        {
                            string selectText;
                            IHTMLElement newEle;
                            if (textRange.text == null)
                            {
                                if (parentEle.tagName.ToLower() == "h1" || parentEle.tagName.ToLower() == "h2" || parentEle.tagName.ToLower() == "h3")
                                {

                                }
                                else
                                {
                                    selectText = "三级标题";
                                    Hinput hinput = new Hinput();
                                    hinput.Htext = selectText;
                                    hinput.ShowDialog(this);
                                    if (hinput.m_Result == DialogResult.OK)
                                    {
                                        selectText = hinput.Htext;
                                        text = "&nbsp<h3>" + selectText + "</h3>\r\n<p>&nbsp;</p>";
                                        textRange.pasteHTML(text);
                                    }
                                }
                            }
                            else
                            {
                                selectText = textRange.text;
                                if (parentEle.tagName.ToLower() == "h1" || parentEle.tagName.ToLower() == "h2" || parentEle.tagName.ToLower() == "h3")
                                {
                                    text = "<h3>" + selectText + "</h3>";        //临时变量用来存储待设置标题的文字内容
                                    IHTMLDOMNode parentEleNode = (IHTMLDOMNode)parentEle;
                                    parentEleNode.removeNode(true);
                                    textRange.pasteHTML(text);
                                }
                                else
                                {
                                    text = selectText.Replace(selectText, "&nbsp<h3>" + selectText + "</h3>\r\n<p>&nbsp;</p>");
                                    textRange.pasteHTML(text);
                                }
                            }
                            IHTMLElement lastTag = null;
                            if (collection.length > 0)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                    if (tag.innerHTML == null)
                                    {
                                        tag.insertAdjacentHTML("afterBegin", "&nbsp;");
                                    }
                                }

                                if (parentEle == lastTag)
                                {
                                    newEle = doc.createElement("P");
                                    IHTMLDOMNode footDom = (IHTMLDOMNode)grandEle;
                                    IHTMLDOMNode newDom = (IHTMLDOMNode)newEle;
                                    footDom.appendChild(newDom);
                                    newEle.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                                else if (collection.length == 1)
                                {
                                    newEle = doc.createElement("P");
                                    IHTMLDOMNode footDom = (IHTMLDOMNode)grandEle;
                                    IHTMLDOMNode newDom = (IHTMLDOMNode)newEle;
                                    footDom.appendChild(newDom);
                                    newEle.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                            }
                            else
                            {
                                newEle = doc.createElement("P");
                                IHTMLDOMNode footDom = (IHTMLDOMNode)grandEle;
                                IHTMLDOMNode newDom = (IHTMLDOMNode)newEle;
                                footDom.appendChild(newDom);
                                newEle.insertAdjacentHTML("afterBegin", "&nbsp;");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 光标定位函数
        /// </summary>
        private void CursorPosition()
        {
            // Tab 0 is the site home page and tab 1 is a course page. Any other value leaves the
            // caret alone.
            if (m_CurrentTab == 0)
            {
                SiteCursorPosition();
            }
            else if (m_CurrentTab == 1)
            {
                CourseCursorPosition();
            }
        }

        /// <summary>
        /// 网站首页光标定位
        /// </summary>
        private void SiteCursorPosition()
        {
            // Looks at where a bare caret sits. If it sits directly in one of the four layout
            // containers found by id, or directly in the body, the caret is moved to the end of
            // the last P.
            IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
            mshtml.IHTMLBodyElement body = iDoc2.body as mshtml.IHTMLBodyElement;

            if (body != null)
            {
                // A container that is missing from the page comes back null, and its check is
                // skipped. Pages without this layout therefore only use the body test.
                mshtml.IHTMLElement frighttop = doc.getElementById("frighttop");
                mshtml.IHTMLElement frightmiddle = doc.getElementById("frightmiddle");
                mshtml.IHTMLElement pageframe = doc.getElementById("pageframe");
                mshtml.IHTMLElement frightbottom = doc.getElementById("frightbottom");
                mshtml.IHTMLTxtRange textRange = body.createTextRange();
                // Only a text range counts. When a control is selected, the as cast gives null and
                // the caret is left alone.
                mshtml.IHTMLTxtRange textRange1 = iDoc2.selection.createRange() as IHTMLTxtRange;
                if (textRange1 != null)
                {
                    mshtml.IHTMLElement textParent = textRange1.parentElement();

                    if (frighttop != null)
                    {
                        // When the caret lands directly in one of these layout containers, or
                        // directly in the body, with nothing selected, it is moved to the end of
                        // the last paragraph. This keeps typing inside a P rather than in the
                        // layout divs.
                        if (textParent.id == frighttop.id && textRange1.text == null)
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            mshtml.IHTMLElement lastTag = null;
                            if (collection != null)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                }
                                // When the page has no P at all, the caret stays where it is.
                                if (lastTag != null)
                                {
                                    textRange.moveToElementText(lastTag);
                                    textRange.collapse(false);
                                    textRange.select();
                                }
                            }
                        }
                    }

                    if (frightmiddle != null)
                    {
                        if (textParent.id == frightmiddle.id && textRange1.text == null)
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            mshtml.IHTMLElement lastTag = null;
                            if (collection != null)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                }
                                if (lastTag != null)
                                {
                                    textRange.moveToElementText(lastTag);
                                    textRange.collapse(false);
                                    textRange.select();
                                }
                            }
                        }
                    }

                    if (pageframe != null)
                    {
                        if (textParent.id == pageframe.id && textRange1.text == null)
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            mshtml.IHTMLElement lastTag = null;
                            if (collection != null)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                }
                                if (lastTag != null)
                                {
                                    textRange.moveToElementText(lastTag);
                                    textRange.collapse(false);
                                    textRange.select();
                                }
                            }
                        }
                    }

                    if (frightbottom != null)
                    {
                        if (textParent.id == frightbottom.id && textRange1.text == null)
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            mshtml.IHTMLElement lastTag = null;
                            if (collection != null)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                }
                                if (lastTag != null)
                                {
                                    textRange.moveToElementText(lastTag);
                                    textRange.collapse(false);
                                    textRange.select();
                                }
                            }
                        }
                    }

                    // The body case is checked last and uses the upper-case tag name as MSHTML
                    // reports it.
                    if (textParent.tagName == "BODY" && textRange1.text == null)
                    {
                        mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                        mshtml.IHTMLElement lastTag = null;
                        if (collection != null)
                        {
                            foreach (mshtml.IHTMLElement tag in collection)
                            {
                                lastTag = tag;
                            }
                            if (lastTag != null)
                            {
                                textRange.moveToElementText(lastTag);
                                textRange.collapse(false);
                                textRange.select();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 课程光标定位
        /// </summary>
        private void CourseCursorPosition()
        {
            // Runs the same container and body checks and the same caret move as
            // SiteCursorPosition, for the course page tab.
            IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
            mshtml.IHTMLBodyElement body = iDoc2.body as mshtml.IHTMLBodyElement;

            if (body != null)
            {


                mshtml.IHTMLElement frighttop = doc.getElementById("frighttop");
                mshtml.IHTMLElement frightmiddle = doc.getElementById("frightmiddle");
                mshtml.IHTMLElement pageframe = doc.getElementById("pageframe");
                mshtml.IHTMLElement frightbottom = doc.getElementById("frightbottom");
                mshtml.IHTMLTxtRange textRange = body.createTextRange();
                mshtml.IHTMLTxtRange textRange1 = iDoc2.selection.createRange() as IHTMLTxtRange;
                if (textRange1 != null)
                {
                    mshtml.IHTMLElement textParent = textRange1.parentElement();

                    if (frighttop != null)
                    {
                        if (textParent.id == frighttop.id && textRange1.text == null)
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            mshtml.IHTMLElement lastTag = null;
                            if (collection != null)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                }
                                if (lastTag != null)
                                {
                                    textRange.moveToElementText(lastTag);
                                    textRange.collapse(false);
                                    textRange.select();
                                }
                            }
                        }
                    }

                    if (frightmiddle != null)
                    {
                        if (textParent.id == frightmiddle.id && textRange1.text == null)
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            mshtml.IHTMLElement lastTag = null;
                            if (collection != null)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                }
                                if (lastTag != null)
                                {
                                    textRange.moveToElementText(lastTag);
                                    textRange.collapse(false);
                                    textRange.select();
                                }
                            }
                        }
                    }

                    if (pageframe != null)
                    {
                        if (textParent.id == pageframe.id && textRange1.text == null)
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            mshtml.IHTMLElement lastTag = null;
                            if (collection != null)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                }
                                if (lastTag != null)
                                {
                                    textRange.moveToElementText(lastTag);
                                    textRange.collapse(false);
                                    textRange.select();
                                }
                            }
                        }
                    }

                    if (frightbottom != null)
                    {
                        if (textParent.id == frightbottom.id && textRange1.text == null)
                        {
                            mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                            mshtml.IHTMLElement lastTag = null;
                            if (collection != null)
                            {
                                foreach (mshtml.IHTMLElement tag in collection)
                                {
                                    lastTag = tag;
                                }
                                if (lastTag != null)
                                {
                                    textRange.moveToElementText(lastTag);
                                    textRange.collapse(false);
                                    textRange.select();
                                }
                            }
                        }
                    }

                    if (textParent.tagName == "BODY" && textRange1.text == null)
                    {
                        mshtml.IHTMLElementCollection collection = doc.getElementsByTagName("P");
                        mshtml.IHTMLElement lastTag = null;
                        if (collection != null)
                        {
                            foreach (mshtml.IHTMLElement tag in collection)
                            {
                                lastTag = tag;
                            }
                            if (lastTag != null)
                            {
                                textRange.moveToElementText(lastTag);
                                textRange.collapse(false);
                                textRange.select();
                            }
                        }
                    }
                }
            }
        }

        //撤销
        private void CommandUndo_Executed(object sender, System.EventArgs e)
        {
            // Undo and Redo are left to the browser's own history and do not touch
            // DocumentChanged.
            webBrowserEx.Document.ExecCommand("Undo", false, null);

        }

        //重做
        private void CommandRedo_Executed(object sender, System.EventArgs e)
        {
            webBrowserEx.Document.ExecCommand("Redo", false, null);
        }

        #endregion

        #region 生成插入代码的函数
        /// <summary>
        /// 插入视频和动画的编辑代码
        /// </summary>
        private string InsertCode(string Extension, string path, int width, int height, int idNumber)
        {
            // Builds the placeholder markup for a new media insertion. The id is the extension
            // without its dot followed by idNumber, so .wma with 2 gives wma_2. data-src carries
            // the folder/file path, and the class tells the counting loops what kind of media the
            // image stands for.
            string result = string.Empty;
            string mediaId = string.Empty;
            // The extension must already be lower-case and include its dot. Any extension not
            // listed returns an empty string, and an empty paste then inserts nothing.
            switch (Extension)
            {
                // mp3, wma, wav and mid all produce ke-audio placeholders at exactly the requested
                // size.
                case ".mp3":
                    mediaId = "mp3_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-audio" +
                            "\"/>";
                    break;
                case ".wma":
                    mediaId = "wma_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-audio" +
                            "\"/>";
                    break;
                case ".wav":
                    mediaId = "wav_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-audio" +
                            "\"/>";
                    break;
                case ".mid":
                    mediaId = "mid_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-audio" +
                            "\"/>";
                    break;
                case ".wmv":
                    // Windows Media and RealMedia placeholders are made 45 pixels taller than
                    // requested, so a 320 by 240 request yields a 320 by 285 placeholder. The wmv,
                    // asf, mpg and rm cases share this rule, and the audio and Flash cases do not.
                    height = height + 45;
                    mediaId = "wmv_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-media" +
                            "\"/>";
                    break;
                case ".asf":
                    height = height + 45;
                    mediaId = "asf_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-media" +
                            "\"/>";
                    break;
                case ".mpg":
                    height = height + 45;
                    mediaId = "mpg_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-media" +
                            "\"/>";
                    break;
                case ".rm":
                    height = height + 45;
                    mediaId = "rm_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-rm" +
                            "\"/>";
                    break;
                case ".flv":
                    mediaId = "flv_" + idNumber;
                    //获取插入图片路径
                    string imagePath = Program.argsImagePars[0];
                    string imageSrc = string.Empty;
                    string imageName = System.IO.Path.GetFileName(imagePath);
                    // Example: a cover image at D:\c\videoImage\a.jpg gives videoImage/a.jpg. A
                    // cover path without a backslash leaves the image part of the tag empty.
                    string[] spitImage = imagePath.Split('\\');
                    if (spitImage.Length > 1)
                    {
                        string imageDu = spitImage[spitImage.Length - 2];
                        imageSrc = imageDu + "/" + imageName;
                    }
                    // The flv data-ke-tag packs six fields joined by "|": cover image path, cover
                    // width, cover height, video width, video height and the centring flag. For
                    // example "videoImage/a.jpg|400|300|640|480|1" is then URL-encoded. setDoc
                    // reads fields 1 and 2 back as the placeholder size, so this field order must
                    // stay in step with it.
                    string preCode = imageSrc + "|" + Program.argsImagePars[1] + "|" + Program.argsImagePars[2] + "|" + width + "|" + height + "|" + Program.argsVideoPars[3] + "";
                    preCode = System.Web.HttpUtility.UrlEncode(preCode);
                    // For flv the placeholder is sized by the cover image, not by the video, and
                    // the centring flag is copied into alt.
                    result = "<image id =\"" + mediaId +
                            "\" alt=\"" + Program.argsVideoPars[3] +
                            "\" data-ke-tag=\"" + preCode + "\"  style=\"" +
                            "width:" + Program.argsImagePars[1] + "px;height:" + Program.argsImagePars[2] +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-flv" +
                            "\"/>";
                    break;
                // f4v builds the same markup as flv with an f4v id. Both are therefore ke-flv
                // placeholders and are counted together when videos are numbered.
                case ".f4v":
                    mediaId = "f4v_" + idNumber;
                    //获取插入图片路径
                    string imagePath4 = Program.argsImagePars[0];
                    string imageSrc4 = string.Empty;
                    string imageName4 = System.IO.Path.GetFileName(imagePath4);
                    string[] spitImage4 = imagePath4.Split('\\');
                    if (spitImage4.Length > 1)
                    {
                        string imageDu = spitImage4[spitImage4.Length - 2];
                        imageSrc4 = imageDu + "/" + imageName4;
                    }
                    string preCode4 = imageSrc4 + "|" + Program.argsImagePars[1] + "|" + Program.argsImagePars[2] + "|" + width + "|" + height+"|"+Program.argsVideoPars[3]+"";
                    preCode4 = System.Web.HttpUtility.UrlEncode(preCode4);
                    result = "<image id =\"" + mediaId +
                            "\" alt=\"" + Program.argsVideoPars[3] +
                            "\" data-ke-tag=\"" + preCode4 + "\"  style=\"" +
                            "width:" + Program.argsImagePars[1] + "px;height:" + Program.argsImagePars[2] +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-flv" +
                            "\"/>";
                    break;
                case ".swf":
                    mediaId = "swf_" + idNumber;
                    result = "<image id =\"" + mediaId +
                            "\" data-ke-tag=\"" + "" + "\" data-src=\"" + path + "\" style=\"" +
                            "width:" + width + "px;height:" + height +
                            "px;\"  src=\"" + "images/design/blank.gif" +
                            "\" class=\"" + "ke-flash" +
                            "\"/>";
                    break;
            }

            return result;
        }

        #endregion

        #region 粘贴，复制，剪切

        //粘贴
        private void CommandPaste_Executed(object sender, System.EventArgs e)
        {
            // The clipboard commands go straight to the browser. Pasted media is not turned into
            // placeholders, because setDoc runs only when a page loads.
            webBrowserEx.Document.ExecCommand("Paste", false, null);
        }

        //复制
        private void CommandCopy_Executed(object sender, System.EventArgs e)
        {
            webBrowserEx.Document.ExecCommand("Copy", false, null);
        }

        //剪切
        private void CommandCut_Executed(object sender, System.EventArgs e)
        {
            webBrowserEx.Document.ExecCommand("Cut", false, null);
        }
        #endregion


        #region 删除
        //Delete键
        private void CommandDelete_Executed(object sender, System.EventArgs e)
        {
            // Performs the same control or text deletion as Backspace over a selection, but from
            // the toolbar. A bare caret, of type None, goes to the text branch. Errors are
            // swallowed.
            try
            {
                IHTMLDocument2 iDoc2 = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                HTMLDocumentClass doc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;

                mshtml.IHTMLSelectionObject selection;
                selection = iDoc2.selection;
                if (selection != null)
                {
                    string selectionType = selection.type;
                    if (selectionType == "Control")
                    {
                        mshtml.IHTMLBodyElement body = iDoc2.body as mshtml.IHTMLBodyElement;
                        mshtml.IHTMLControlRange controlRange;
                        controlRange = (mshtml.IHTMLControlRange)iDoc2.selection.createRange();
                        // A selected control, such as a placeholder image, is removed as a whole.
                        controlRange.execCommand("Delete", false, null);
                    }
                    else
                    {
                        mshtml.IHTMLTxtRange textRange;
                        textRange = selection.createRange() as IHTMLTxtRange;
                        // Delete runs only where the range supports it, and the caret is then left
                        // at the start of what was removed.
                        if (textRange.queryCommandSupported("Delete"))
                        {
                            textRange.execCommand("Delete", false, null);
                            textRange.collapse(true);
                            textRange.select();
                        }
                    }
                }
            }
            catch (Exception exp)
            {

            }
        }
        #endregion


        /// <summary>
        /// 关闭窗口提示
        /// </summary>
        private void HtmlEditer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the whole application is closing, allClose skips the prompt. In read mode the
            // form closes without asking.
            if (Program.allClose == false)
            {
                // The prompt only asks for confirmation, and nothing here saves the document.
                // Choosing OK closes the form; choosing Cancel keeps it open with the edits
                // intact.
                if (isEdit == true)            //判断是否打开编辑视图
                {
                    DialogResult result = DialogResult.OK;
                    result = MessageBox.Show("关闭前请确认保存当前编辑的文档\"" + this.Text + "\"" + "，" + "是否关闭？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        // Dispose is called inside FormClosing after OK. The form then finishes
                        // closing on an object that is already disposed.
                        Dispose();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the timer and every Command, since each was
            // created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the browser, the timer and the Commands, with the timer and Commands owned by
        /// components, and wires the Executed events to their handlers. It also wires the browser's
        /// DocumentCompleted event, which starts the whole editing setup once a page loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlEditer));
            this.webBrowserEx = new Common.WebBrowserEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.CommandUndo = new DevComponents.DotNetBar.Command(this.components);
            this.CommandCut = new DevComponents.DotNetBar.Command(this.components);
            this.CommandCopy = new DevComponents.DotNetBar.Command(this.components);
            this.CommandPaste = new DevComponents.DotNetBar.Command(this.components);
            this.CommandDelete = new DevComponents.DotNetBar.Command(this.components);
            this.CommandFontBold = new DevComponents.DotNetBar.Command(this.components);
            this.CommandFontItalic = new DevComponents.DotNetBar.Command(this.components);
            this.CommandFontUnderline = new DevComponents.DotNetBar.Command(this.components);
            this.CommandFontSup = new DevComponents.DotNetBar.Command(this.components);
            this.CommandAlignLeft = new DevComponents.DotNetBar.Command(this.components);
            this.CommandAlignCenter = new DevComponents.DotNetBar.Command(this.components);
            this.CommandAlignRight = new DevComponents.DotNetBar.Command(this.components);
            this.CommandFont = new DevComponents.DotNetBar.Command(this.components);
            this.CommandFontSize = new DevComponents.DotNetBar.Command(this.components);
            this.CommandRedo = new DevComponents.DotNetBar.Command(this.components);
            this.CommandFontSub = new DevComponents.DotNetBar.Command(this.components);
            this.CommandTextColor = new DevComponents.DotNetBar.Command(this.components);
            this.CommandTextBlackColor = new DevComponents.DotNetBar.Command(this.components);
            this.CommandAlignJustify = new DevComponents.DotNetBar.Command(this.components);
            this.CommandOrderedList = new DevComponents.DotNetBar.Command(this.components);
            this.CommandUnorderedList = new DevComponents.DotNetBar.Command(this.components);
            this.CommandHyperlink = new DevComponents.DotNetBar.Command(this.components);
            this.CommandPicture = new DevComponents.DotNetBar.Command(this.components);
            this.CommandAudio = new DevComponents.DotNetBar.Command(this.components);
            this.CommandMedia = new DevComponents.DotNetBar.Command(this.components);
            this.CommandSwf = new DevComponents.DotNetBar.Command(this.components);
            this.CommandTable = new DevComponents.DotNetBar.Command(this.components);
            this.CommandH1 = new DevComponents.DotNetBar.Command(this.components);
            this.CommandH2 = new DevComponents.DotNetBar.Command(this.components);
            this.CommandH3 = new DevComponents.DotNetBar.Command(this.components);
            this.SuspendLayout();
            // 
            // webBrowserEx
            // 
            this.webBrowserEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserEx.Location = new System.Drawing.Point(0, 0);
            this.webBrowserEx.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserEx.Name = "webBrowserEx";
            this.webBrowserEx.Size = new System.Drawing.Size(502, 350);
            this.webBrowserEx.TabIndex = 0;
            this.webBrowserEx.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserEx_DocumentCompleted);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CommandUndo
            // 
            this.CommandUndo.Name = "CommandUndo";
            this.CommandUndo.Executed += new System.EventHandler(this.CommandUndo_Executed);
            // 
            // CommandCut
            // 
            this.CommandCut.Name = "CommandCut";
            this.CommandCut.Executed += new System.EventHandler(this.CommandCut_Executed);
            // 
            // CommandCopy
            // 
            this.CommandCopy.Name = "CommandCopy";
            this.CommandCopy.Executed += new System.EventHandler(this.CommandCopy_Executed);
            // 
            // CommandPaste
            // 
            this.CommandPaste.Name = "CommandPaste";
            this.CommandPaste.Executed += new System.EventHandler(this.CommandPaste_Executed);
            // 
            // CommandDelete
            // 
            this.CommandDelete.Name = "CommandDelete";
            this.CommandDelete.Executed += new System.EventHandler(this.CommandDelete_Executed);
            // 
            // CommandFontBold
            // 
            this.CommandFontBold.Name = "CommandFontBold";
            this.CommandFontBold.Executed += new System.EventHandler(this.CommandFontBold_Executed);
            // 
            // CommandFontItalic
            // 
            this.CommandFontItalic.Name = "CommandFontItalic";
            this.CommandFontItalic.Executed += new System.EventHandler(this.CommandFontItalic_Executed);
            // 
            // CommandFontUnderline
            // 
            this.CommandFontUnderline.Name = "CommandFontUnderline";
            this.CommandFontUnderline.Executed += new System.EventHandler(this.CommandFontUnderline_Executed);
            // 
            // CommandFontSup
            // 
            this.CommandFontSup.Name = "CommandFontSup";
            this.CommandFontSup.Executed += new System.EventHandler(this.CommandFontSup_Executed);
            // 
            // CommandAlignLeft
            // 
            this.CommandAlignLeft.Name = "CommandAlignLeft";
            this.CommandAlignLeft.Executed += new System.EventHandler(this.CommandAlignLeft_Executed);
            // 
            // CommandAlignCenter
            // 
            this.CommandAlignCenter.Name = "CommandAlignCenter";
            this.CommandAlignCenter.Executed += new System.EventHandler(this.CommandAlignCenter_Executed);
            // 
            // CommandAlignRight
            // 
            this.CommandAlignRight.Name = "CommandAlignRight";
            this.CommandAlignRight.Executed += new System.EventHandler(this.CommandAlignRight_Executed);
            // 
            // CommandFont
            // 
            this.CommandFont.Name = "CommandFont";
            this.CommandFont.Executed += new System.EventHandler(this.CommandFont_Executed);
            // 
            // CommandFontSize
            // 
            this.CommandFontSize.Name = "CommandFontSize";
            this.CommandFontSize.Executed += new System.EventHandler(this.CommandFontSize_Executed);
            // 
            // CommandRedo
            // 
            this.CommandRedo.Name = "CommandRedo";
            this.CommandRedo.Executed += new System.EventHandler(this.CommandRedo_Executed);
            // 
            // CommandFontSub
            // 
            this.CommandFontSub.Name = "CommandFontSub";
            this.CommandFontSub.Executed += new System.EventHandler(this.CommandFontSub_Executed);
            // 
            // CommandTextColor
            // 
            this.CommandTextColor.Name = "CommandTextColor";
            this.CommandTextColor.Executed += new System.EventHandler(this.CommandTextColor_Executed);
            // 
            // CommandTextBlackColor
            // 
            this.CommandTextBlackColor.Name = "CommandTextBlackColor";
            this.CommandTextBlackColor.Executed += new System.EventHandler(this.CommandTextBlackColor_Executed);
            // 
            // CommandAlignJustify
            // 
            this.CommandAlignJustify.Name = "CommandAlignJustify";
            this.CommandAlignJustify.Executed += new System.EventHandler(this.CommandAlignJustify_Executed);
            // 
            // CommandOrderedList
            // 
            this.CommandOrderedList.Name = "CommandOrderedList";
            this.CommandOrderedList.Executed += new System.EventHandler(this.CommandOrderedList_Executed);
            // 
            // CommandUnorderedList
            // 
            this.CommandUnorderedList.Name = "CommandUnorderedList";
            this.CommandUnorderedList.Executed += new System.EventHandler(this.CommandUnorderedList_Executed);
            // 
            // CommandHyperlink
            // 
            this.CommandHyperlink.Name = "CommandHyperlink";
            this.CommandHyperlink.Executed += new System.EventHandler(this.CommandHyperlink_Executed);
            // 
            // CommandPicture
            // 
            this.CommandPicture.Name = "CommandPicture";
            this.CommandPicture.Executed += new System.EventHandler(this.CommandPicture_Executed);
            // 
            // CommandAudio
            // 
            this.CommandAudio.Name = "CommandAudio";
            this.CommandAudio.Executed += new System.EventHandler(this.CommandAudio_Executed);
            // 
            // CommandMedia
            // 
            this.CommandMedia.Name = "CommandMedia";
            this.CommandMedia.Executed += new System.EventHandler(this.CommandMedia_Executed);
            // 
            // CommandSwf
            // 
            this.CommandSwf.Name = "CommandSwf";
            this.CommandSwf.Executed += new System.EventHandler(this.CommandSwf_Executed);
            // 
            // CommandTable
            // 
            this.CommandTable.Name = "CommandTable";
            // 
            // CommandH1
            // 
            this.CommandH1.Name = "CommandH1";
            this.CommandH1.Executed += new System.EventHandler(this.CommandH1_Executed);
            // 
            // CommandH2
            // 
            this.CommandH2.Name = "CommandH2";
            this.CommandH2.Executed += new System.EventHandler(this.CommandH2_Executed);
            // 
            // CommandH3
            // 
            this.CommandH3.Name = "CommandH3";
            this.CommandH3.Executed += new System.EventHandler(this.CommandH3_Executed);
            // 
            // HtmlEditer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 350);
            this.Controls.Add(this.webBrowserEx);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.Name = "HtmlEditer";
            this.Text = "HtmlEditer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HtmlEditer_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
