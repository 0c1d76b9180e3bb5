/*
 * Turns an HTML page shown in a WebBrowserEx control into a WYSIWYG editor. When a page finishes
 * loading with isEdit set, webBrowserEx_DocumentCompleted makes the body editable, outlines
 * paragraphs, places the caret after the last paragraph, swaps embedded media for placeholder
 * images through setDoc, hooks the page's mouse and key events and starts timer1. From then on,
 * the DotNetBar Commands wired in InitializeComponent act on the current selection, either through
 * browser editing commands or through direct DOM edits. timer1 keeps the caret inside paragraphs
 * and refreshes toolbar states, and InsertCode builds placeholders for newly inserted audio, video
 * and Flash.
 */
using System;
using System.Windows.Forms;
using Common;
using mshtml;
using System.IO;
using System.Web;

namespace SiteEditor
{
    /// <summary>
    /// An Office 2007–styled DotNetBar form whose only control is webBrowserEx, docked to fill the
    /// client area. Every Command field is public, so code outside this class can reach the
    /// commands and bind toolbar items to them. Several handlers cast their sender to the bound
    /// item type: CommandFont_Executed and CommandFontSize_Executed expect a ComboBoxItem, and the
    /// two colour handlers expect a ColorPickerDropDown.
    /// </summary>
    public class HtmlEditer : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 用于表示IE内核的WebBrowserEx控件
        /// </summary>
        public WebBrowserEx webBrowserEx;

        /// <summary>
        /// 用于显示当前光标位置的时间器
        /// </summary>
        private Timer timer1;

        /// <summary>
        /// 剪切 
        /// </summary>
        public DevComponents.DotNetBar.Command CommandCut;

        /// <summary>
        /// 复制
        /// </summary>
        public DevComponents.DotNetBar.Command CommandCopy;

        /// <summary>
        /// 粘贴
        /// </summary>
        public DevComponents.DotNetBar.Command CommandPaste;

        /// <summary>
        /// 删除
        /// </summary>
        public DevComponents.DotNetBar.Command CommandDelete;

        /// <summary>
        /// 加粗
        /// </summary>
        public DevComponents.DotNetBar.Command CommandFontBold;

        /// <summary>
        /// 倾斜体
        /// </summary>
        public DevComponents.DotNetBar.Command CommandFontItalic;

        /// <summary>
        /// 下划线
        /// </summary>
        public DevComponents.DotNetBar.Command CommandFontUnderline;

        /// <summary>
        /// 上标效果
        /// </summary>
        public DevComponents.DotNetBar.Command CommandFontSup;

        /// <summary>
        /// 左对齐
        /// </summary>
        public DevComponents.DotNetBar.Command CommandAlignLeft;

        /// <summary>
        /// 居中对齐
        /// </summary>
        public DevComponents.DotNetBar.Command CommandAlignCenter;

        /// <summary>
        /// 右对齐
        /// </summary>
        public DevComponents.DotNetBar.Command CommandAlignRight;

        /// <summary>
        /// 字体
        /// </summary>
        public DevComponents.DotNetBar.Command CommandFont;

        /// <summary>
        /// 字体大小
        /// </summary>
        public DevComponents.DotNetBar.Command CommandFontSize;

        /// <summary>
        /// 向前
        /// </summary>
        public DevComponents.DotNetBar.Command CommandRedo;

        /// <summary>
        /// 下标效果
        /// </summary>
        public DevComponents.DotNetBar.Command CommandFontSub;

        /// <summary>
        /// 设置文本颜色
        /// </summary>
        public DevComponents.DotNetBar.Command CommandTextColor;

        /// <summary>
        /// 设置背景颜色
        /// </summary>
        public DevComponents.DotNetBar.Command CommandTextBlackColor;

        /// <summary>
        /// 两端对齐
        /// </summary>
        public DevComponents.DotNetBar.Command CommandAlignJustify;

        /// <summary>
        /// 数字列表
        /// </summary>
        public DevComponents.DotNetBar.Command CommandOrderedList;

        /// <summary>
        /// 符号列表
        /// </summary>
        public DevComponents.DotNetBar.Command CommandUnorderedList;

        /// <summary>
        /// 超链接
        /// </summary>
        public DevComponents.DotNetBar.Command CommandHyperlink;
        
        /// <summary>
        /// 图片
        /// </summary>
        public DevComponents.DotNetBar.Command CommandPicture;

        /// <summary>
        /// 音频
        /// </summary>
        public DevComponents.DotNetBar.Command CommandAudio;

        /// <summary>
        /// 视频
        /// </summary>
        public DevComponents.DotNetBar.Command CommandMedia;

        /// <summary>
        /// swf文件
        /// </summary>
        public DevComponents.DotNetBar.Command CommandSwf;

        /// <summary>
        /// 表格
        /// </summary>
        public DevComponents.DotNetBar.Command CommandTable;

        /// <summary>
        /// H1
        /// </summary>
        public DevComponents.DotNetBar.Command CommandH1;

        /// <summary>
        /// H2
        /// </summary>
        public DevComponents.DotNetBar.Command CommandH2;

        /// <summary>
        /// H3
        /// </summary>
        public DevComponents.DotNetBar.Command CommandH3;

        /// <summary>
        /// 撤消
        /// </summary>
        public DevComponents.DotNetBar.Command CommandUndo;

        /// <summary>
        /// Holds the document of the most recent load made in edit mode, including everything later
        /// injected into it: the paragraph stylesheet, the placeholders and any user edits. A later
        /// load with isEdit false does not reassign it, so in that case it keeps pointing at the
        /// previous editable document. It stays null until the first edit-mode load completes.
        /// </summary>
        public HTMLDocument saveDoc = null;

        /// <summary>
        /// Html文档改变
        /// </summary>
        public bool DocumentChanged = false;

        /// <summary>
        /// 文件夹的目录
        /// </summary>
        private string _BaseDir = String.Empty;

        private string bodyHtml;

        public string filePath;

        public string sHtml;

        /// <summary>
        /// Read once per load by webBrowserEx_DocumentCompleted to choose between editable and
        /// read-only. It is also read live by timer1_Tick, Document_MouseUp, EnableDocMenuItems and
        /// HtmlEditer_FormClosing. Changing it without reloading therefore affects the toolbar, the
        /// timer and the closing prompt, but not the body's contentEditable attribute.
        /// </summary>
        public bool isEdit;

        /// <summary>
        /// Chooses which caret routine CursorPosition runs. It is read on every timer tick, so a
        /// change takes effect at the next tick without a reload.
        /// </summary>
        public int m_CurrentTab;

        /// <summary>
        /// Owns timer1 and every Command created in InitializeComponent, because each of them is
        /// constructed with this container. Disposing the form therefore disposes all of them
        /// through Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// HtmlEditor构造函数
        /// </summary>
        public HtmlEditer()
        {
            // This call must come before any other member touches webBrowserEx, timer1 or a
            // Command, since all of them are created inside InitializeComponent and are null until
            // then.
            InitializeComponent();            
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null only if InitializeComponent never ran. When Dispose is reached
            // with disposing set to false, managed objects are not touched here.
            if (disposing && (components != null))
            {
                // Disposes the timer and all Commands that were registered in the container, along
                // with anything else added to it.
                components.Dispose();
            }
            // Always runs, whether or not components existed, so the base form releases its own
            // handle and controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the browser, the timer and all Commands, then names each Command and subscribes
        /// its Executed event to the matching handler. The browser's DocumentCompleted event and
        /// the form's FormClosing event are wired here too. Layout is suspended during setup and
        /// resumed without forcing an immediate layout pass. The timer's interval is not set in
        /// this method.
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
            this.webBrowserEx.Size = new System.Drawing.Size(553, 380);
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
            this.ClientSize = new System.Drawing.Size(553, 380);
            this.Controls.Add(this.webBrowserEx);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HtmlEditer";
            this.Text = "HtmlEditer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HtmlEditer_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 当编辑窗口激活时执行
        /// </summary>
        public void FormActivated()
        {
            // Re-evaluates command availability from isEdit. A change to isEdit therefore reaches
            // the toolbar the next time the form is activated, or when EnableDocMenuItems runs
            // again.
            this.EnableDocMenuItems();
        }

        /// <summary>
        /// 判断编辑文本菜单是否可用
        /// </summary>
        private void EnableDocMenuItems()
        {
            // Returns early while the form is hidden, so the command states stay as they were.
            IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2; 
            if (!this.Visible)return ;
            // The enabled branch switches on every formatting, alignment, list, insertion and
            // heading command. Cut, Copy, Undo and Redo are not listed, because timer1_Tick sets
            // them on each tick from the browser's own queryCommandEnabled results.
            if (isEdit)
            {
                this.CommandPaste.Enabled = true;
                this.CommandDelete.Enabled = true;

                this.CommandFontSize.Enabled = true;
                this.CommandFont.Enabled = true;
                this.CommandFontBold.Enabled = true;
                this.CommandFontItalic.Enabled = true;
                this.CommandFontUnderline.Enabled = true;
                this.CommandFontSup.Enabled = true;
                this.CommandFontSub.Enabled = true;
                this.CommandTextColor.Enabled = true;
                this.CommandTextBlackColor.Enabled = true;
                this.CommandAlignLeft.Enabled = true;
                this.CommandAlignRight.Enabled = true;
                this.CommandAlignCenter.Enabled = true;
                this.CommandAlignJustify.Enabled = true;
                this.CommandOrderedList.Enabled = true;
                this.CommandUnorderedList.Enabled = true;
                this.CommandHyperlink.Enabled = true;
                this.CommandPicture.Enabled = true;
                this.CommandAudio.Enabled = true;
                this.CommandMedia.Enabled = true;
                this.CommandSwf.Enabled = true;
                this.CommandTable.Enabled = true;
                this.CommandH1.Enabled = true;
                this.CommandH2.Enabled = true;
                this.CommandH3.Enabled = true;

                UpdateSelectionCommandsState();
            }
            else
            {
                // The read-only branch switches off the same set. Cut, Copy, Undo and Redo keep
                // whatever state they last had, since only timer1_Tick updates them and it does so
                // only while isEdit is true.
                this.CommandPaste.Enabled = false;
                this.CommandDelete.Enabled = false;
                this.CommandFontSize.Enabled = false;
                this.CommandFont.Enabled = false;
                this.CommandFontBold.Enabled = false;
                this.CommandFontItalic.Enabled = false;
                this.CommandFontUnderline.Enabled = false;
                this.CommandFontSup.Enabled = false;
                this.CommandFontSub.Enabled = false;
                this.CommandTextColor.Enabled = false;
                this.CommandTextBlackColor.Enabled = false;
                this.CommandAlignLeft.Enabled = false;
                this.CommandAlignRight.Enabled = false;
                this.CommandAlignCenter.Enabled = false;
                this.CommandAlignJustify.Enabled = false;
                this.CommandOrderedList.Enabled = false;
                this.CommandUnorderedList.Enabled = false;
                this.CommandHyperlink.Enabled = false;
                this.CommandPicture.Enabled = false;
                this.CommandAudio.Enabled = false;
                this.CommandMedia.Enabled = false;
                this.CommandSwf.Enabled = false;
                this.CommandTable.Enabled = false;
                this.CommandH1.Enabled = false;
                this.CommandH2.Enabled = false;
                this.CommandH3.Enabled = false;
            }      
        }

        /// <summary>
        /// 更新文本样式菜单状态（即置是否可用、是否为选中状态）
        /// </summary>
        private void UpdateSelectionCommandsState()
        {
            
        }

        /// <summary>
        /// 文本操作（菜单、工具栏等）执行完成后须要执行的操作
        /// </summary>
        private void CommandExecuted()
        {
            // Only commands that call this mark the document as changed.
            DocumentChanged = true;  
            UpdateSelectionCommandsState();
        }

        /// <summary>
        /// 当Html文档加载完成后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowserEx_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs on every completed load. The contentEditable state follows isEdit, so isEdit
            // must be set before navigation starts.
            IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            // The same DOM object is viewed through two interfaces. IHTMLDocument2 gives access to
            // url and body. HTMLDocumentClass is needed here for getElementsByTagName when
            // searching for P elements.
            HTMLDocumentClass basedoc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
            // filePath is rewritten on every load, whether the page is editable or read-only.
            this.filePath = doc.url.Replace("file://", "");
            if (isEdit)
            {
                // The third argument 1 makes setAttribute match the attribute name
                // case-sensitively. Editability is set on the body element, so the whole body
                // becomes the editing region.
                doc.body.setAttribute("contentEditable", "true", 1);
                // From this point, anything that reads saveDoc sees the live DOM. That includes
                // the stylesheet and placeholders added below and every later edit.
                saveDoc = doc as HTMLDocument;

                // A direct cast is used here, unlike the "as" casts above. A document that is not
                // an HTMLDocument would throw at this line rather than give null.
                HTMLDocument htmlDoc = (HTMLDocument)webBrowserEx.Document.DomDocument;
                // This stylesheet is injected only into the live document and gives every P a thin
                // border. Paragraph bounds stay visible while editing.
                IHTMLStyleSheet pStyleSheet = ((DispHTMLDocument)htmlDoc).createStyleSheet("", 0); 
                // createStyleSheet("", 0) adds an empty sheet at index 0, and addRule appends the
                // P rule to it at index 0. This runs on every edit-mode load, but each load brings
                // a fresh document, so rules do not pile up across pages.
                pStyleSheet.addRule("P", "border:1px solid #E1F4EB;", 0); 

                // The cast yields null when the body is not an IHTMLBodyElement, for example a
                // frameset page. In that case the caret placement is skipped, but setDoc below
                // still runs.
                IHTMLBodyElement body = doc.body as IHTMLBodyElement;
                if (body != null)
                {
                    // This range spans the body and is used only to move the caret. setDoc creates
                    // a range of its own.
                    IHTMLTxtRange rang = body.createTextRange();
                    // Places the caret at the end of the last paragraph, so typing starts after
                    // the existing content. The loop keeps the final element of the collection.
                    IHTMLElementCollection pCollection = basedoc.getElementsByTagName("P");
                    IHTMLElement pNext = null;
                    if (pCollection != null)
                    {
                        foreach (IHTMLElement element in pCollection)
                        {
                            pNext = element;
                        }
                        if (pNext != null)
                        {
                            // moveToElementText makes the range cover the paragraph's text,
                            // collapse(false) shrinks it to the end point, and select shows it as
                            // the caret. With no P at all on the page, the caret stays wherever
                            // the browser placed it.
                            rang.moveToElementText(pNext);
                            rang.collapse(false);
                            rang.select();
                        }
                    }
                }

                // Media is converted after editing is switched on and the caret is placed. The
                // placeholder pastes rely on text ranges from the body.
                setDoc(doc);
                
                // The document is new on each load, so the handlers are attached again after every
                // navigation.
                webBrowserEx.Document.MouseDown += new HtmlElementEventHandler(this.Document_MouseDown);
                webBrowserEx.Document.MouseMove += new HtmlElementEventHandler(this.Document_MouseMove);
                webBrowserEx.Document.MouseUp += new HtmlElementEventHandler(this.Document_MouseUp);
                // Body_KeyDown is the handler that stops Backspace from removing or merging the
                // first paragraph. Without this subscription, the first P could be deleted like
                // any other text.
                webBrowserEx.Document.Body.KeyDown+=new HtmlElementEventHandler(Body_KeyDown);
                webBrowserEx.Document.Body.KeyUp += new HtmlElementEventHandler(this.Body_KeyUp);
                webBrowserEx.Document.Body.KeyPress += new HtmlElementEventHandler(this.Body_KeyPress);
                webBrowserEx.Document.Body.DoubleClick += new HtmlElementEventHandler(this.Body_DoubleClick);
                // Every script error raised by the page is routed to Window_Error, which marks it
                // handled.
                webBrowserEx.Document.Window.Error += new HtmlElementErrorEventHandler(this.Window_Error);
                // Set only in edit mode, and only after the handlers are attached. This keeps the
                // browser from showing its own script-error dialogs over the editor.
                webBrowserEx.ScriptErrorsSuppressed = true;

                // The timer drives caret repositioning and the toolbar's checked and enabled
                // states while editing.
                this.timer1.Start();
            }
            else
            {
                // timer1 is not stopped in this branch. timer1_Tick checks isEdit itself, so a
                // timer still running from an earlier editable page does nothing while this page
                // is read-only.
                doc.body.setAttribute("contentEditable", "false", 1);
            }
        }

        //*******屏蔽掉所有的javascript错误****************
        public void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Setting Handled suppresses the browser's default error report. Every script error on
            // the page is absorbed this way, whatever its source.
            e.Handled = true;
        }

        /// <summary>
        /// Replaces existing media on the page with placeholder images, so the editor shows a sized
        /// box instead of a live player. It handles four sources in turn: divPlayer divs, applets
        /// (.rm, .mpg, .mp3), embeds (.swf, .wma/.wav/.mid, .wmv/.asf) and snplayer iframes (.flv,
        /// .f4v). Each match is removed, and a placeholder is pasted at the caret placed just after
        /// its text.
        /// </summary>
        public void setDoc(IHTMLDocument2 doc)
        {
            // doc.body is assumed to be an IHTMLBodyElement. If the cast returns null,
            // createTextRange on the next line throws.
            IHTMLBodyElement body = doc.body as IHTMLBodyElement;
            // One text range is reused for every replacement. For each match it is moved onto the
            // element, collapsed to the element's end and selected, and the placeholder is pasted
            // at that point.
            IHTMLTxtRange rang = body.createTextRange();

            // These locals carry over from one iteration to the next. Each branch overwrites
            // tagData, width and height before using them. The id is reset for each embed and
            // iframe, while each applet starts from "object".
            string tagData = string.Empty;
            string width = string.Empty;
            string height = string.Empty;
            string dataSrc = string.Empty;
            string id = string.Empty;
            // Divs and iframes are looked up through IHTMLDocument3, because that interface
            // provides getElementsByTagName for the document.
            IHTMLDocument3 doc3 = doc as IHTMLDocument3;
            IHTMLElementCollection pElementCollection = doc3.getElementsByTagName("div");
            foreach (IHTMLElement pElement in pElementCollection)
            {
                // Flag 0 makes getAttribute match the name case-insensitively. A div without an id
                // is skipped entirely, whatever else it holds.
                if (pElement.getAttribute("id", 0) != null)
                {
                    // Any div whose id contains "divPlayer" is treated as a player. Its data-tag
                    // must hold at least three '|'-separated parts: file name, width, height. For
                    // example, "v.flv|400|300" gives data-src "media\v.flv" and style
                    // width:400px;height:300px. With fewer parts, or no data-tag, indexing or
                    // ToString throws here, and this method has no catch.
                    if (pElement.getAttribute("id", 0).ToString().Contains("divPlayer"))
                    {
                        // The div's own id is copied onto the placeholder. A later lookup by that
                        // id therefore finds the placeholder image instead of the removed div.
                        id = pElement.getAttribute("id", 0).ToString();
                        // Flag 0 again matches the attribute name case-insensitively. The raw
                        // value is split before it is URL-encoded, so the parts are taken from the
                        // original text.
                        string strTag = pElement.getAttribute("data-tag",0).ToString();
                        string[] tagParts = strTag.Split('|');
                        // pDiv is only another name for the same element. The range and the node
                        // removal both act on it.
                        IHTMLElement pDiv = pElement;
                        // The whole data-tag is URL-encoded before it goes into data-ke-tag, so
                        // its '|' and quotes cannot break the attribute.
                        strTag = HttpUtility.UrlEncode(strTag);
                        dataSrc = ("media\\" + tagParts[0]);
                        width = tagParts[1];
                        height = tagParts[2];
                        // In this placeholder, data-src is built from the media folder plus the
                        // file name, and data-ke-tag holds the encoded tag. This differs from
                        // applets, which keep an empty data-src, and from embeds, which keep an
                        // empty data-ke-tag.
                        tagData = "<image id =\"" + id + "\" " +
                                            "data-ke-tag=\"" + strTag + "\" " +
                                            "data-src=\"" + dataSrc + "\" " +
                                            "style=\"width:" +
                                            width + "px;height:" +
                                            height + "px;\"" +
                                            "  src=\"images/design/blank.gif\" " +
                                            "class=\"ke-flv\"/>";
                        // The range is positioned before the div is removed. A range taken after
                        // removal would have no element to move to.
                        rang.moveToElementText(pDiv);
                        rang.collapse(false);
                        rang.select();
                        IHTMLDOMNode pDomNode = pDiv as IHTMLDOMNode;
                        // Here the div is removed before the paste. The range was already
                        // collapsed and selected, so the placeholder still lands where the div
                        // was.
                        pDomNode.removeNode(true);
                        rang.pasteHTML(tagData);
                    }
                }
            }
            // Applets are examined in document order. codeApplet is a lower-cased copy used only
            // for matching, so ".RM" and ".rm" are treated alike, while the placeholder stores the
            // markup in its original case.
            foreach (IHTMLElement pApplet in doc.applets)
            {
                IHTMLElement pElement = pApplet;
                // The whole outer markup is searched, not just one attribute. A file name
                // appearing in any parameter or attribute of the applet therefore triggers its
                // branch.
                string codeApplet = pElement.outerHTML.ToLower();
                // Applets without an id get the id "object". Several such placeholders therefore
                // share that id.
                id = "object";
                // When the applet has an id, the placeholder keeps it, so the page's id references
                // still resolve to the placeholder.
                if (pElement.getAttribute("id", 0) != null)
                {
                    id = pElement.getAttribute("id", 0).ToString();
                }
                // The checks run in order and the first match wins. Any applet markup containing
                // ".rm" is handled as RealMedia even if it also names an .mpg or .mp3 file.
                // Applets matching none of the three are left in place.
                if (codeApplet.Contains(".rm"))
                {
                    tagData = pElement.outerHTML;
                    // The original applet markup is URL-encoded into data-ke-tag. The width and
                    // height come from the rendered offset size at this moment.
                    tagData = HttpUtility.UrlEncode(tagData);
                    width = pElement.offsetWidth.ToString();
                    height = pElement.offsetHeight.ToString();

                    tagData = "<image id =\"" + id + "\" " +
                                   "data-ke-tag=\"" + tagData + "\" " +
                                   "data-src=\"" + "" + "\" " +
                                   "style=\"width:" +
                                   width + "px;height:" +
                                   height + "px;\"" +
                                   "  src=\"images/design/blank.gif\" " +
                                   "class=\"ke-rm\"/>";

                    rang.moveToElementText(pApplet);
                    rang.collapse(false);
                    rang.select();
                    // The placeholder is pasted first and the applet removed after, the reverse of
                    // the divPlayer case above.
                    rang.pasteHTML(tagData);
                    IHTMLDOMNode pDomNode = pApplet as IHTMLDOMNode;
                    pDomNode.removeNode(true);
                }
                else if (codeApplet.Contains(".mpg"))
                {
                    // .mpg applets become ke-media placeholders. That is the class InsertCode
                    // gives newly inserted .mpg files, so both kinds are counted together when
                    // CommandMedia_Executed numbers new video ids.
                    tagData = pElement.outerHTML;
                    tagData = HttpUtility.UrlEncode(tagData);
                    width = pElement.offsetWidth.ToString();
                    height = pElement.offsetHeight.ToString();

                    tagData = "<image id =\"" + id + "\" " +
                                   "data-ke-tag=\"" + tagData + "\" " +
                                   "data-src=\"" + "" + "\" " +
                                   "style=\"width:" +
                                   width + "px;height:" +
                                   height + "px;\"" +
                                   "  src=\"images/design/blank.gif\" " +
                                   "class=\"ke-media\"/>";

                    rang.moveToElementText(pApplet);
                    rang.collapse(false);
                    rang.select();
                    rang.pasteHTML(tagData);
                    IHTMLDOMNode pDomNode = pApplet as IHTMLDOMNode;
                    pDomNode.removeNode(true);
                }
                else if (codeApplet.Contains(".mp3"))
                {
                    // .mp3 applets become ke-audio placeholders. CommandAudio_Executed counts that
                    // class when it numbers new audio ids, so converted applets raise the next
                    // number.
                    tagData = pElement.outerHTML;
                    tagData = HttpUtility.UrlEncode(tagData);
                    width = pElement.offsetWidth.ToString();
                    height = pElement.offsetHeight.ToString();

                    tagData = "<image id =\"" + id + "\" " +
                                   "data-ke-tag=\"" + tagData + "\" " +
                                   "data-src=\"" + "" + "\" " +
                                   "style=\"width:" +
                                   width + "px;height:" +
                                   height + "px;\"" +
                                   "  src=\"images/design/blank.gif\" " +
                                   "class=\"ke-audio\"/>";

                    rang.moveToElementText(pApplet);
                    rang.collapse(false);
                    rang.select();
                    rang.pasteHTML(tagData);
                    IHTMLDOMNode pDomNode = pApplet as IHTMLDOMNode;
                    pDomNode.removeNode(true);
                }
            }
            // Embeds are handled after applets. Each one resets id to empty, so an embed without
            // an id produces a placeholder whose id attribute is empty.
            foreach (IHTMLEmbedElement pEmbed in doc.embeds)
            {
                IHTMLElement pElement = (IHTMLElement)pEmbed;
                // Resetting here stops an embed without an id from inheriting the id of whatever
                // applet or embed was handled before it.
                id = string.Empty;
                if (pElement.getAttribute("id", 0) != null)
                {
                    id = pElement.getAttribute("id", 0).ToString();
                }
                // Flag 2 asks for the src attribute exactly as written in the markup. Embeds with
                // no src are skipped.
                string playPath = (string)pElement.getAttribute("src", 2);
                if (string.IsNullOrEmpty(playPath) == false)
                {
                    // Only the src is matched here, unlike applets, where the whole markup is
                    // searched. The first extension found wins: a src containing both ".swf" and
                    // ".wav" is handled as Flash. data-src keeps playPath in its original case.
                    string embedPath = playPath.ToLower();
                    if (embedPath.Contains(".swf"))
                    {
                        tagData = pElement.outerHTML;
                        tagData = HttpUtility.UrlEncode(tagData);
                        width = pElement.offsetWidth.ToString();
                        height = pElement.offsetHeight.ToString();
                        // Embed placeholders keep the src in data-src and leave data-ke-tag empty.
                        tagData = "<image id =\"" + id + "\" " +
                                        "data-ke-tag=\"" + "" + "\" " +
                                        "data-src=\"" + playPath + "\" " +
                                        "style=\"width:" +
                                        width + "px;height:" +
                                        height + "px;\"" +
                                        "  src=\"images/design/blank.gif\" " +
                                        "class=\"ke-flash\"/>";
                        rang.moveToElementText(pElement);
                        rang.collapse(false);
                        rang.select();
                        rang.pasteHTML(tagData);
                        IHTMLDOMNode pDomNode = pElement as IHTMLDOMNode;
                        pDomNode.removeNode(true);
                    }
                    else if (embedPath.Contains(".wma") || embedPath.Contains(".wav") || embedPath.Contains(".mid"))
                    {
                        // .wma, .wav and .mid embeds become ke-audio placeholders, the same class
                        // InsertCode uses for those extensions. An embed whose src matches none of
                        // the branches stays in the page as a live element.
                        tagData = pElement.outerHTML;
                        tagData = HttpUtility.UrlEncode(tagData);
                        width = pElement.offsetWidth.ToString();
                        height = pElement.offsetHeight.ToString();
                        tagData = "<image id =\"" + id + "\" " +
                                        "data-ke-tag=\"" + "" + "\" " +
                                        "data-src=\"" + playPath + "\" " +
                                        "style=\"width:" +
                                        width + "px;height:" +
                                        height + "px;\"" +
                                        "  src=\"images/design/blank.gif\" " +
                                        "class=\"ke-audio\"/>";
                        rang.moveToElementText(pElement);
                        rang.collapse(false);
                        rang.select();
                        rang.pasteHTML(tagData);
                        IHTMLDOMNode pDomNode = pElement as IHTMLDOMNode;
                        pDomNode.removeNode(true);
                    }
                    else if (embedPath.Contains(".wmv") || embedPath.Contains(".asf"))
                    {
                        // .wmv and .asf embeds become ke-media placeholders. Their size is the
                        // embed's rendered size as it is; the 45-pixel addition that InsertCode
                        // makes for new .wmv or .asf files is not applied here.
                        tagData = pElement.outerHTML;
                        tagData = HttpUtility.UrlEncode(tagData);
                        width = pElement.offsetWidth.ToString();
                        height = pElement.offsetHeight.ToString();
                        tagData = "<image id =\"" + id + "\" " +
                                        "data-ke-tag=\"" + "" + "\" " +
                                        "data-src=\"" + playPath + "\" " +
                                        "style=\"width:" +
                                        width + "px;height:" +
                                        height + "px;\"" +
                                        "  src=\"images/design/blank.gif\" " +
                                        "class=\"ke-media\"/>";
                        rang.moveToElementText(pElement);
                        rang.collapse(false);
                        rang.select();
                        rang.pasteHTML(tagData);
                        IHTMLDOMNode pDomNode = pElement as IHTMLDOMNode;
                        pDomNode.removeNode(true);
                    }
                }
            }
                //Iframe列表
                IHTMLElementCollection _Col = (doc as IHTMLDocument3).getElementsByTagName("iframe");
                // Iframes form the last pass. A frame is replaced only when its lower-cased outer
                // markup names both snplayer and a .flv or .f4v file. Unlike embeds, the
                // placeholder keeps the whole encoded iframe markup in data-ke-tag and leaves
                // data-src empty.
                foreach (object _item in _Col)
                {
                    // Items in the collection that do not cast to DispHTMLFrameElement are skipped
                    // without a message.
                    DispHTMLFrameElement _FrameItem = _item as DispHTMLFrameElement;
                    if (_FrameItem != null)
                    {
                        //得到iframe的outerHTML
                        string _outerHTML = _FrameItem.outerHTML.ToLower();

                        //如果项为flv文件
                        if (_outerHTML.Contains(".flv") && _outerHTML.Contains("snplayer"))
                        {
                            // The id is reset for each frame, so an iframe without an id does not
                            // pick up the id of the previous match.
                            id = string.Empty;
                            if (_FrameItem.getAttribute("id", 0) != null)
                            {
                                id = _FrameItem.getAttribute("id", 0).ToString();
                            }
                            tagData = _FrameItem.outerHTML;
                            tagData = HttpUtility.UrlEncode(tagData);
                            // The size comes from the frame as rendered at this moment. A frame
                            // that is hidden or has no layout reports 0, which gives a placeholder
                            // styled 0px by 0px.
                            width = _FrameItem.offsetWidth.ToString();
                            height = _FrameItem.offsetHeight.ToString();

                            tagData = "<image id =\"" + id + "\" " +
                                        "data-ke-tag=\"" + tagData + "\" " +
                                        "data-src=\"" + "" + "\" " +
                                        "style=\"width:" +
                                        width + "px;height:" +
                                        height + "px;\"" +
                                        "  src=\"images/design/blank.gif\" " +
                                        "class=\"ke-flv\"/>";
                            rang.moveToElementText((IHTMLElement)_FrameItem);
                            rang.collapse(false);
                            rang.select();
                            rang.pasteHTML(tagData);
                            IHTMLDOMNode pDomNode = _FrameItem as IHTMLDOMNode;
                            pDomNode.removeNode(true);
                        }
                        else if (_outerHTML.Contains(".f4v") && _outerHTML.Contains("snplayer"))
                        {
                            // .f4v frames take the same path as .flv, including the ke-flv class.
                            // A frame naming both extensions is handled by the .flv branch,
                            // because that check runs first.
                            id = string.Empty;
                            if (_FrameItem.getAttribute("id", 0) != null)
                            {
                                id = _FrameItem.getAttribute("id", 0).ToString();
                            }
                            tagData = _FrameItem.outerHTML;
                            tagData = HttpUtility.UrlEncode(tagData);
                            width = _FrameItem.offsetWidth.ToString();
                            height = _FrameItem.offsetHeight.ToString();

                            tagData = "<image id =\"" + id + "\" " +
                                        "data-ke-tag=\"" + tagData + "\" " +
                                        "data-src=\"" + "" + "\" " +
                                        "style=\"width:" +
                                        width + "px;height:" +
                                        height + "px;\"" +
                                        "  src=\"images/design/blank.gif\" " +
                                        "class=\"ke-flv\"/>";
                            rang.moveToElementText((IHTMLElement)_FrameItem);
                            rang.collapse(false);
                            rang.select();
                            rang.pasteHTML(tagData);
                            IHTMLDOMNode pDomNode = _FrameItem as IHTMLDOMNode;
                            pDomNode.removeNode(true);
                        }
                    }
                }
        }
        /// <summary>
        /// 文本控件 按下键盘事件（取消文档中P标记的删除）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Body_KeyDown(object sender, HtmlElementEventArgs e)
        {
            // COM failures while reading the selection or editing nodes are swallowed. The key
            // then keeps its default browser behaviour, unless ReturnValue had already been set to
            // false before the failure.
            try
            {
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                HTMLDocumentClass basedoc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLBodyElement body = doc.body as IHTMLBodyElement;
                // Only key code 8 is acted on. Shift, Ctrl and other modifiers are not checked, so
                // a modified Backspace follows the same rules.
                int keyCode = e.KeyPressedCode;
                // Key code 8 is Backspace; all other keys pass through untouched. The handler
                // keeps the first paragraph from being merged away or deleted.
                if (keyCode == 8)
                {

                    IHTMLSelectionObject docSel = doc.selection;
                    if (docSel != null)
                    {
                        string selType = docSel.type;
                        // "None" means a caret with no selection.
                        if (selType == "None")
                        {
                            // pFirst is the first P in source order; item(null, 0) fetches it by
                            // index. With no P on the page, pFirst is null and no parent can ever
                            // equal it.
                            IHTMLElementCollection pCollection = basedoc.getElementsByTagName("P");
                            IHTMLElement pFirst = pCollection.item(null, 0) as IHTMLElement;
                            IHTMLTxtRange pRang = docSel.createRange() as IHTMLTxtRange;
                            // parentElement is the innermost element enclosing the caret. If the
                            // caret sits inside a span or a bold run within the first P, the tag
                            // is not P and Backspace is left to the browser.
                            IHTMLElement pParent = pRang.parentElement();
                            if (pParent.tagName == "P")
                            {
                                // Only the first paragraph is guarded. Backspace in any later P,
                                // or in text outside paragraphs, goes through unchanged.
                                if (pParent == pFirst)
                                {
                                    // An empty first paragraph is never deleted by Backspace when
                                    // it is the only P. When other paragraphs follow, the
                                    // paragraph node is removed directly and the caret moves to
                                    // the start of the current range.
                                    if (pParent.innerHTML == null)
                                    {
                                        if (pCollection.length == 1)
                                        {
                                            e.ReturnValue = false;
                                        }
                                        else
                                        {
                                            e.ReturnValue = false;
                                            IHTMLDOMNode pDom = pParent as IHTMLDOMNode;
                                            pDom.removeNode(true);
                                            // The selection is read again from the document after
                                            // the removal, since the earlier range was built
                                            // inside the node that has just been deleted.
                                            IHTMLTxtRange pTxtRang = doc.selection.createRange() as IHTMLTxtRange;
                                            pTxtRang.collapse(true);
                                            pTxtRang.select();
                                        }
                                    }
                                    else
                                    {
                                        // Builds a range starting one character into the
                                        // paragraph. The caret is at the very start only when it
                                        // sits before that point.
                                        IHTMLTxtRange pBodyTxt = body.createTextRange();
                                        //获取p标记的txtrange对象
                                        pBodyTxt.moveToElementText(pParent);
                                        //将范围折叠到p标记文本的开头
                                        pBodyTxt.collapse(true);
                                        //将pRang.text的开始点移动一个文本
                                        pBodyTxt.moveStart("character", 1);
                                        //判断光标是否位于p标记文本的开头
                                        int iRangcomare = pRang.compareEndPoints("StartToStart", pBodyTxt);
                                        // A negative result means the caret is at the start of the
                                        // first paragraph. Backspace is cancelled there so the
                                        // paragraph cannot join with whatever precedes it.
                                        if (iRangcomare < 0)
                                        {
                                            // For example, with the caret before the first
                                            // character the comparison gives -1 and the key is
                                            // cancelled. With the caret one character in, both
                                            // starts are equal, the result is 0, and Backspace
                                            // deletes that character normally.
                                            e.ReturnValue = false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With a real selection the browser's own Backspace is always
                            // cancelled. The selection is deleted here instead, so text and
                            // control selections go through the same Delete command that
                            // CommandDelete uses.
                            e.ReturnValue = false;
                            if (selType == "Control")
                            {
                                //获取选中的 例如 图片
                                IHTMLControlRange pControlRange = (IHTMLControlRange)doc.selection.createRange();
                                // Deleting through the control range removes the selected element
                                // itself, such as an image or a media placeholder.
                                pControlRange.execCommand("Delete", false, null);
                            }
                            else
                            {
                                IHTMLTxtRange pTxtRange = docSel.createRange() as IHTMLTxtRange;
                                // If the text range does not report Delete as supported, nothing
                                // is deleted. The key has already been cancelled above, so the
                                // selection then stays as it was.
                                if (pTxtRange.queryCommandSupported("Delete"))
                                {
                                    pTxtRange.execCommand("Delete", false, null);
                                    // Collapsing to the start and selecting leaves the caret where
                                    // the deleted text began, matching what CommandDelete_Executed
                                    // does.
                                    pTxtRange.collapse(true);
                                    pTxtRange.select();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 文本控件 按下某键盘建时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Body_KeyPress(object sender, HtmlElementEventArgs e)
        {
        }

        /// <summary>
        /// 文本控件 放开某键时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Body_KeyUp(object sender, HtmlElementEventArgs e)
        {           
        }

        /// <summary>
        /// 文本控件 鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Document_MouseDown(object sender, HtmlElementEventArgs e)
        {            
        }

        /// <summary>
        /// 文本控件 鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Document_MouseMove(object sender, HtmlElementEventArgs e)
        {
        }

        /// <summary>
        /// 文本控件 鼠标放开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Document_MouseUp(object sender, HtmlElementEventArgs e)
        {
            // Runs on every mouse release while editing. It adjusts only the heading and
            // media-insertion commands, based on where the click landed. timer1_Tick never touches
            // these commands, so the state set here lasts until the next mouse release or the next
            // EnableDocMenuItems call.
            if (isEdit)
            {
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject docSel = doc.selection;
                if (docSel != null)
                {
                    string selType = docSel.type;
                    // Only "Text" and "Control" selections are examined. For any other type, such
                    // as "None", every command keeps its current state.
                    if (selType == "Text")
                    {
                        IHTMLTxtRange pRang = docSel.createRange() as IHTMLTxtRange;
                        IHTMLElement parent = pRang.parentElement();
                        // Media insertion is disabled while the caret is in an h1–h3 and enabled
                        // again inside a P. In other elements it stays as it was. Heading commands
                        // are always enabled for a text selection.
                        if (parent.tagName.ToLower() == "h1" || parent.tagName.ToLower() == "h2" || parent.tagName.ToLower() == "h3")
                        {
                            // Media insertion is switched off inside headings, so the insertion
                            // handlers cannot be started from a heading while these stay disabled.
                            CommandAudio.Enabled = CommandPicture.Enabled = CommandMedia.Enabled = CommandSwf.Enabled = false;
                        }
                        else if (parent.tagName.ToLower() == "p")
                        {
                            CommandAudio.Enabled = CommandPicture.Enabled = CommandMedia.Enabled = CommandSwf.Enabled = true;
                        }
                        CommandH1.Enabled = CommandH2.Enabled = CommandH3.Enabled = true;
                    }
                    else if (selType == "Control")
                    {
                        IHTMLControlRange pControlRange = (IHTMLControlRange)docSel.createRange();
                        // item(0) is the first selected element. When several controls are
                        // selected, only that one is examined.
                        IHTMLElement element = pControlRange.item(0) as IHTMLElement;
                        // For a selected element, only h1 and h2 keep the heading commands
                        // enabled. Every other element disables them.
                        if (element.tagName.ToLower() == "h1" || element.tagName.ToLower() == "h2")
                        {
                            CommandH1.Enabled = CommandH2.Enabled = CommandH3.Enabled =  true;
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

        /// <summary>
        /// 文本控件 双击鼠标事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Body_DoubleClick(object sender, HtmlElementEventArgs e)
        {
            // Double-click edits headings only. Any COM failure, including one during the dialog
            // round trip or the node replacement, is swallowed and leaves the page as it is.
            try
            {
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                HTMLDocumentClass basedoc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLSelectionObject docSel = doc.selection;
                if (docSel != null)
                {
                    string selType = docSel.type;
                    // A bare caret ("None") and a text selection ("Text") are both resolved
                    // through the text range's parent element. Every other selection type goes to
                    // the control branch below.
                    if (selType == "None" || selType == "Text")
                    {
                        IHTMLTxtRange pRang = docSel.createRange() as IHTMLTxtRange;
                        IHTMLElement pHElement = pRang.parentElement();
                        string ptagName = pHElement.tagName;
                        if (ptagName.ToLower() == "h1" || ptagName.ToLower() == "h2" || ptagName.ToLower() == "h3")
                        {
                            // Double-clicking a heading opens Hinput to edit its text. An empty
                            // result removes the heading. Otherwise the heading's first child is
                            // replaced with the new text, and any later children stay.
                            string strH = pHElement.innerText;
                            // Hinput is shown modally with the heading's current text prefilled.
                            // Its outcome is read from the dialog's m_Result field, not from the
                            // ShowDialog return value.
                            Hinput input = new Hinput();
                            input.Htext = strH;
                            input.ShowDialog(this);
                            if (input.m_Result == DialogResult.OK)
                            {
                                strH = input.Htext;
                                IHTMLDOMNode headingNode = pHElement as IHTMLDOMNode;
                                if (strH == "")
                                {
                                    headingNode.removeNode(true);
                                }
                                else
                                {
                                    // createTextNode stores the text literally, so any markup
                                    // typed in the dialog appears as characters in the heading
                                    // instead of being parsed.
                                    IHTMLDOMTextNode textNode = basedoc.createTextNode(strH);
                                    IHTMLDOMNode fNode = headingNode.firstChild;
                                    headingNode.replaceChild(textNode, fNode);
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch assumes a control selection. The cast throws for any other
                        // range type, and the catch then ends the handler.
                        IHTMLControlRange pControlRange = (IHTMLControlRange)docSel.createRange();
                        IHTMLElement iElement = pControlRange.commonParentElement();
                        string tagName = iElement.tagName;
                        if (tagName.ToLower() == "h1" || tagName.ToLower() == "h2" || tagName.ToLower() == "h3")
                        {
                            // For a selected heading element, the browser's default double-click
                            // action is cancelled before the prompt.
                            e.ReturnValue = false;
                            string strH = iElement.innerText;
                            Hinput input = new Hinput();
                            input.Htext = strH;
                            input.ShowDialog(this);
                            if (input.m_Result == DialogResult.OK)
                            {
                                strH = input.Htext;
                                IHTMLDOMNode headingNode = iElement as IHTMLDOMNode;
                                if (strH == "")
                                {
                                    headingNode.removeNode(true);
                                }
                                else
                                {
                                    IHTMLDOMTextNode textNode = basedoc.createTextNode(strH);
                                    IHTMLDOMNode fNode = headingNode.firstChild;
                                    headingNode.replaceChild(textNode, fNode);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// 时间控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Polled on each tick (the WinForms Timer default interval is 100 ms unless set
                // elsewhere). All errors are swallowed, so a tick during a reload does nothing.
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                // Ticks in read-only mode do nothing at all. The timer can therefore keep running
                // across pages and mode changes without editing a read-only document.
                if (isEdit)
                {
                    //根据光标变化位置显示层中html内容
                    this.CursorPosition();

                    //当文本样式菜单命令启用时，若光标处于某文本样式中（如黑体）,则在状态样式菜单中显示此种文本样式，且命令的状态置为可用
                    this.CommandAlignCenter.Checked = doc.queryCommandState("JustifyCenter");
                    this.CommandAlignJustify.Checked = doc.queryCommandState("JustifyFull");
                    this.CommandAlignLeft.Checked = doc.queryCommandState("JustifyLeft");
                    this.CommandAlignRight.Checked = doc.queryCommandState("JustifyRight");
                    this.CommandFontBold.Checked = doc.queryCommandState("Bold");
                    this.CommandFontItalic.Checked = doc.queryCommandState("Italic");
                    this.CommandFontUnderline.Checked = doc.queryCommandState("Underline");
                    // Copy, Cut, Undo and Redo are enabled only when the document reports the
                    // command as available at the caret.
                    this.CommandCopy.Enabled = doc.queryCommandEnabled("Copy");
                    this.CommandCut.Enabled = doc.queryCommandEnabled("Cut");
                    this.CommandRedo.Enabled = doc.queryCommandEnabled("Redo");
                    this.CommandUndo.Enabled = doc.queryCommandEnabled("Undo");
                    // "2D-Position" lets absolutely positioned elements be dragged in edit mode.
                    // It is re-applied on every tick.
                    doc.execCommand("2D-Position", false, true);
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// 文字字体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandFont_Executed(object sender, EventArgs e)
        {
            // The sender is expected to be the DotNetBar combo bound to this command. If it is
            // another sender or nothing is selected, the font change is skipped, but
            // CommandExecuted below still marks the document as changed.
            DevComponents.DotNetBar.ComboBoxItem item = sender as DevComponents.DotNetBar.ComboBoxItem;
            if (item != null && item.SelectedItem != null)
            {
                try
                {
                    // FontName applies the chosen face to the current selection. Errors raised by
                    // the browser for this one call are swallowed.
                    this.webBrowserEx.Document.ExecCommand("FontName", false, item.SelectedItem.ToString());
                }
                catch { }
            }
            this.CommandExecuted();
        }

        /// <summary>
        /// 文字大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandFontSize_Executed(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ComboBoxItem item = sender as DevComponents.DotNetBar.ComboBoxItem;
            if (item != null && item.SelectedItem != null)
            {
                // Maps point-like sizes from the combo onto HTML font sizes 1 to 7: "6"→1, "7"→2,
                // "8"→3, "9"→4, "10"→5, "11"→6, "12"→7. Any other entry falls back to 7.
                int fontSize = 7;
                switch (item.SelectedItem.ToString())
                {
                    case "6":
                        fontSize = 1;
                        break;
                    case "7":
                        fontSize = 2;
                        break;
                    case "8":
                        fontSize = 3;
                        break;
                    case "9":
                        fontSize = 4;
                        break;
                    case "10":
                        fontSize = 5;
                        break;
                    case "11":
                        fontSize = 6;
                        break;
                    case "12":
                        fontSize = 7;
                        break;
                    default:
                        fontSize = 7;
                        break;
                }
                // For example, choosing "9" runs FontSize with "4", the fourth of the seven HTML
                // font sizes. An entry such as "14" falls to the default and gives 7.
                this.webBrowserEx.Document.ExecCommand("FontSize", false, fontSize.ToString());
            }
            // As with the font face, DocumentChanged is set even when the sender was not a combo
            // item and nothing was applied.
            this.CommandExecuted();
        }
        /// <summary>
        /// 文字加粗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandFontBold_Executed(object sender, EventArgs e)
        {
            // Bold is a toggle: run on text that is already bold, it removes the bold.
            // CommandExecuted then sets DocumentChanged.
            this.webBrowserEx.Document.ExecCommand("Bold", false, null);
            this.CommandExecuted();
        }

        /// <summary>
        /// 文字倾斜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandFontItalic_Executed(object sender, EventArgs e)
        {
            // Italic toggles in the same way as Bold and is followed by the same change flag.
            this.webBrowserEx.Document.ExecCommand("Italic", false, null);
            this.CommandExecuted();
        }

        /// <summary>
        /// 文字下划线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandFontUnderline_Executed(object sender, EventArgs e)
        {
            // Underline toggles the same way and is followed by the same change flag.
            this.webBrowserEx.Document.ExecCommand("Underline", false, null);
            this.CommandExecuted();
        }
        
        /// <summary>
        /// 上标效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandFontSup_Executed(object sender, EventArgs e)
        {
            // This handler edits the text range directly and never calls CommandExecuted, so
            // DocumentChanged is not set by it.
            IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            IHTMLSelectionObject docSel = doc.selection;
            if (docSel != null)
            {
                string selType = docSel.type;
                // Only a text selection is handled. A bare caret ("None") or a selected element
                // ("Control") leaves the document unchanged.
                if (selType == "Text")
                {
                    IHTMLTxtRange pRang = docSel.createRange() as IHTMLTxtRange;
                    if (pRang != null)
                    {
                        string sText = string.Empty;
                        // Acts as a toggle. If the selection already contains or sits inside a
                        // SUP, the selection is replaced with its plain text, which also drops any
                        // other inline formatting it had. Otherwise the text is wrapped in sup
                        // tags.
                        if (pRang.htmlText.Contains("SUP") || pRang.parentElement().tagName == "SUP")
                        {
                            sText = pRang.text;
                            // Delete removes the selected markup. collapse(false) then puts the
                            // range at the deletion point, and the paste puts the plain text back
                            // there.
                            pRang.execCommand("Delete", false, null);
                            pRang.collapse(false);
                            pRang.select();
                            pRang.pasteHTML(sText);
                        }
                        else
                        {
                            sText = pRang.text;
                            // An empty selection leaves the document unchanged.
                            if (sText == null || sText == "")
                            {
                                return;
                            }

                            // For example, selecting "2" in "x2" pastes "<sup>2</sup>" over the
                            // selection, so only that character is raised.
                            string sTxt = "<sup>" + sText + "</sup>";
                            pRang.pasteHTML(sTxt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 下标效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandFontSub_Executed(object sender, EventArgs e)
        {
             // Mirrors the superscript handler: the same selection checks, the same toggle and the
             // same empty-selection return. It also leaves DocumentChanged alone.
             IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
             IHTMLSelectionObject docSel = doc.selection;
             if (docSel != null)
             {
                 string selType = docSel.type;
                 if (selType == "Text")
                 {
                     IHTMLTxtRange pRang = docSel.createRange() as IHTMLTxtRange;
                     if (pRang != null)
                     {
                         string sText = string.Empty;
                         // Same toggle as superscript, using SUB.
                         if (pRang.htmlText.Contains("SUB") || pRang.parentElement().tagName == "SUB")
                         {
                             sText = pRang.text;
                             pRang.execCommand("Delete", false, null);
                             pRang.collapse(false);
                             pRang.select();
                             pRang.pasteHTML(sText);
                         }
                         else
                         {
                             sText = pRang.text;
                             if (sText == null || sText == "")
                             {
                                 return;
                             }

                             // For example, selecting "2" in "H2O" pastes "<sub>2</sub>" over the
                             // selection.
                             string sTxt = "<sub>" + sText + "</sub>";
                             pRang.pasteHTML(sTxt);
                         }
                     }
                 }
             }
        }

        /// <summary>
        /// 文本颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandTextColor_Executed(object sender, EventArgs e)
        {
            // The colour comes from the ColorPickerDropDown that raised the command, and any other
            // sender is ignored. No CommandExecuted call follows, so DocumentChanged is not set.
            if (sender is DevComponents.DotNetBar.ColorPickerDropDown)
            {
                // Formats the colour as #RRGGBB with two uppercase hex digits each. For example,
                // R=255, G=0, B=16 gives "#FF0010". Alpha is dropped.
                string hexStr = string.Format("#{0:X2}{1:X2}{2:X2}", ((DevComponents.DotNetBar.ColorPickerDropDown)sender).SelectedColor.R,
                    ((DevComponents.DotNetBar.ColorPickerDropDown)sender).SelectedColor.G, ((DevComponents.DotNetBar.ColorPickerDropDown)sender).SelectedColor.B);
                // ForeColor applies the colour to the current selection's text.
                this.webBrowserEx.Document.ExecCommand("ForeColor", false, hexStr);
            }
        }

        /// <summary>
        /// 文本背景颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandTextBlackColor_Executed(object sender, EventArgs e)
        {
            // Uses the same conversion as the text colour. For example, R=255, G=255, B=0 gives
            // "#FFFF00".
            if (sender is DevComponents.DotNetBar.ColorPickerDropDown)
            {
                string hexStr = string.Format("#{0:X2}{1:X2}{2:X2}", ((DevComponents.DotNetBar.ColorPickerDropDown)sender).SelectedColor.R,
                    ((DevComponents.DotNetBar.ColorPickerDropDown)sender).SelectedColor.G, ((DevComponents.DotNetBar.ColorPickerDropDown)sender).SelectedColor.B);
                // BackColor sets the background colour behind the selected text rather than the
                // text colour.
                this.webBrowserEx.Document.ExecCommand("BackColor", false, hexStr);
            }
        }

        /// <summary>
        /// 左对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandAlignLeft_Executed(object sender, EventArgs e)
        {
            // Alignment is written as the align attribute of the enclosing P, not run as a browser
            // Justify command, so only an existing paragraph is changed. The checked state shown
            // on the toolbar still comes from queryCommandState("JustifyLeft") in timer1_Tick.
            try
            {
                HTMLDocumentClass baseDoc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject docSel = doc.selection;
                // docSel is used without a null check. A failure here ends in the catch, and
                // nothing is aligned.
                string selType = docSel.type;
                if (selType == "Control")
                {
                    IHTMLBodyElement pBody = doc.body as IHTMLBodyElement;
                    IHTMLControlRange pControlRang = (IHTMLControlRange)doc.selection.createRange();
                    IHTMLElement pElement = pControlRang.commonParentElement();
                    // Walks up from the selection to the nearest P and sets its align attribute.
                    // Elements that are not inside a P are left unaligned. Any COM error is
                    // swallowed.
                    while (!(pElement.tagName == "P"))
                    {
                        if (pElement.tagName == "body")
                        {
                            break;
                        }
                        pElement = pElement.parentElement;
                    }
                    if (pElement.tagName == "P")
                    {
                        // Flag 1 writes the attribute with the exact name given. For example, a
                        // caret inside a span inside a paragraph turns that paragraph into <p
                        // align="left">.
                        pElement.setAttribute("align", "left", 1);
                    }
                }
                else
                {
                    // Any selection that is not a control, including a bare caret, is handled as a
                    // text range. Placing the caret in a paragraph is therefore enough to align
                    // it.
                    IHTMLTxtRange pTxtRang = (IHTMLTxtRange)docSel.createRange();
                    IHTMLElement pElement = pTxtRang.parentElement();
                    while (!(pElement.tagName == "P"))
                    {
                        if (pElement.tagName == "body")
                        {
                            break;
                        }
                        pElement = pElement.parentElement;
                    }
                    if (pElement.tagName == "P")
                    {
                        pElement.setAttribute("align", "left", 1);
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 中间对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandAlignCenter_Executed(object sender, EventArgs e)
        {
            // Walks to the nearest P in the same way as left alignment and writes align="center".
            // It does not call CommandExecuted.
            try
            {
                HTMLDocumentClass baseDoc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject docSel = doc.selection;
                string selType = docSel.type;
                if (selType == "Control")
                {
                    IHTMLControlRange pControlRang = (IHTMLControlRange)doc.selection.createRange();
                    IHTMLElement pElement = pControlRang.commonParentElement();
                    while (!(pElement.tagName == "P"))
                    {
                        if (pElement.tagName == "body")
                        {
                            break;
                        }
                        pElement = pElement.parentElement;
                    }
                    if (pElement.tagName == "P")
                    {
                        pElement.setAttribute("align", "center", 1);
                    }
                }
                else
                {
                    IHTMLTxtRange pTxtRang = (IHTMLTxtRange)docSel.createRange();
                    IHTMLElement pElement = pTxtRang.parentElement();
                    while (!(pElement.tagName == "P"))
                    {
                        if (pElement.tagName == "body")
                        {
                            break;
                        }
                        pElement = pElement.parentElement;
                    }
                    if (pElement.tagName == "P")
                    {
                        pElement.setAttribute("align", "center", 1);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        ///右对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandAlignRight_Executed(object sender, EventArgs e)
        {
            // Same walk to the nearest P, writing align="right". Like the other alignment
            // handlers, it leaves DocumentChanged untouched.
            try
            {
                HTMLDocumentClass baseDoc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject docSel = doc.selection;
                string selType = docSel.type;
                if (selType == "Control")
                {
                    IHTMLControlRange pControlRang = (IHTMLControlRange)doc.selection.createRange();
                    IHTMLElement pElement = pControlRang.commonParentElement();
                    while (!(pElement.tagName == "P"))
                    {
                        if (pElement.tagName == "body")
                        {
                            break;
                        }
                        pElement = pElement.parentElement;
                    }
                    if (pElement.tagName == "P")
                    {
                        pElement.setAttribute("align", "right", 1);
                    }
                }
                else
                {
                    IHTMLTxtRange pTxtRang = (IHTMLTxtRange)docSel.createRange();
                    IHTMLElement pElement = pTxtRang.parentElement();
                    while (!(pElement.tagName == "P"))
                    {
                        if (pElement.tagName == "body")
                        {
                            break;
                        }
                        pElement = pElement.parentElement;
                    }
                    if (pElement.tagName == "P")
                    {
                        pElement.setAttribute("align", "right", 1);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 对齐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandAlignJustify_Executed(object sender, EventArgs e)
        {
            // Same walk to the nearest P, writing align="justify". The toolbar's checked state for
            // it is read from "JustifyFull" on each tick.
            try
            {
                HTMLDocumentClass baseDoc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject docSel = doc.selection;
                string selType = docSel.type;
                if (selType == "Control")
                {
                    IHTMLControlRange pControlRang = (IHTMLControlRange)doc.selection.createRange();
                    IHTMLElement pElement = pControlRang.commonParentElement();
                    while (!(pElement.tagName == "P"))
                    {
                        if (pElement.tagName == "body")
                        {
                            break;
                        }
                        pElement = pElement.parentElement;
                    }
                    if (pElement.tagName == "P")
                    {
                        // For example, a selected image inside a paragraph makes that paragraph
                        // justify-aligned; the image itself is not changed.
                        pElement.setAttribute("align", "justify", 1);
                    }
                }
                else
                {
                    IHTMLTxtRange pTxtRang = (IHTMLTxtRange)docSel.createRange();
                    IHTMLElement pElement = pTxtRang.parentElement();
                    while (!(pElement.tagName == "P"))
                    {
                        if (pElement.tagName == "body")
                        {
                            break;
                        }
                        pElement = pElement.parentElement;
                    }
                    if (pElement.tagName == "P")
                    {
                        pElement.setAttribute("align", "justify", 1);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 数字列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandOrderedList_Executed(object sender, EventArgs e)
        {
            // InsertOrderedList turns the paragraphs in the selection into a numbered list.
            // Running it again inside such a list removes the list.
            this.webBrowserEx.Document.ExecCommand("InsertOrderedList", false, null);
        }

        /// <summary>
        /// 符号列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandUnorderedList_Executed(object sender, EventArgs e)
        {
            // InsertUnorderedList does the same with a bulleted list, and also toggles off when
            // run inside one.
            this.webBrowserEx.Document.ExecCommand("InsertUnorderedList", false, null);
        }

        /// <summary>
        /// 增加缩进
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandIndent_Executed(object sender, EventArgs e)
        {
            // Indent nests the selected block one level deeper; Outdent below reverses one level.
            this.webBrowserEx.Document.ExecCommand("Indent", false, null);
        }

        /// <summary>
        /// 减少缩进
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandOutdent_Executed(object sender, EventArgs e)
        {
            // Outdent moves the selected block one level out. Run on a block that is not indented,
            // it leaves the block where it is.
            this.webBrowserEx.Document.ExecCommand("Outdent", false, null);
        }

        /// <summary>
        /// 插入超链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandHyperlink_Executed(object sender, EventArgs e)
        {
            // The true argument makes the browser show its own link dialog, which supplies the
            // URL.
            this.webBrowserEx.Document.ExecCommand("CreateLink", true, null);
        }

        /// <summary>
        /// 插入图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandPicture_Executed(object sender, EventArgs e)
        {
            // Any failure, from path handling to the paste, is swallowed, and the document is left
            // as it was before the dialog.
            try
            {
                string srcImage = "";
                string width = "";
                string height = "";
                InsertImage openDialog = new InsertImage();
                string currentFile = string.Empty;
                currentFile = this.webBrowserEx.Url.ToString().Replace("file:///", "").Replace("/", "\\");
                // If the converted path has no backslash, LastIndexOf returns -1, Substring
                // throws, and the catch ends the handler before the dialog is shown.
                string openDir = currentFile.Substring(0, currentFile.LastIndexOf("\\"));
                openDialog.openFileDirectory = openDir;
                if (openDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The dialog reports its result through Program.argsImagePars: index 0 is the
                    // file path, 1 the width, 2 the height.
                    srcImage = Program.argsImagePars[0];
                    width = Program.argsImagePars[1];
                    height = Program.argsImagePars[2];
                    string fileName = System.IO.Path.GetFileName(srcImage);
                    string srcDic = string.Empty;
                    string[] spath = srcImage.Split('\\');
                    if (spath.Length > 1)
                    {
                        // For example, "C:\site\page\img\logo.png" gives srcDic "img/logo.png". A
                        // bare file name with no folder leaves srcDic empty.
                        srcDic = spath[spath.Length - 2] + "/" + fileName;
                    }
                    string[] fileNames = fileName.Split('.');

                    if (srcImage != null)
                    {
                        // GetExtension keeps the leading dot, which is why the comparisons below
                        // are written as ".jpg" and so on.
                        string excName = System.IO.Path.GetExtension(srcImage);
                        excName = excName.ToLower();
                        // Only jpg, gif, png and jpeg are accepted. The extension check ignores
                        // case.
                        if (excName == ".jpg" || excName == ".gif" || excName == ".png" || excName == ".jpeg")
                        {
                            IHTMLDocument2 domDoc = (IHTMLDocument2)webBrowserEx.Document.DomDocument;
                            // The image is pasted at the current text selection and replaces any
                            // selected text. If an element is selected instead, the cast gives
                            // null and the paste throws into the catch.
                            IHTMLTxtRange pRang = domDoc.selection.createRange() as IHTMLTxtRange;
                            // The id comes from the file name up to its first dot. For example,
                            // "logo.small.png" gives "image_logo".
                            string imageId = "image_" + fileNames[0];
                            // The src is folder/name, relative to the page: the dialog copied the
                            // image into a folder beside the page.
                            string strTxt = "<img id=\"" + imageId + "\" src=\"" + srcDic + "\" style=\"width:" + width + "; height:" + height + "\"/>";
                            pRang.pasteHTML(strTxt);
                            // After the paste, the element is found by its id, and its src is set
                            // once more through the managed HtmlElement wrapper to the same
                            // folder/name path.
                            var pElement = webBrowserEx.Document.GetElementById(imageId);
                            pElement.SetAttribute("src", srcDic);
                        }
                        else
                        {
                            // Any other extension only shows this message. Nothing is inserted.
                            MessageBox.Show("插入文件不是支持图片格式");
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// 插入音频
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandAudio_Executed(object sender, EventArgs e)
        {
            // Follows the same pattern as picture insertion. The dialog opens in the page's folder
            // and returns path, width and height through Program.argsAudioPars. The file must
            // exist, and a ke-audio placeholder from InsertCode is pasted at the selection.
            try
            {
                string srcAudio = "";
                string width = "";
                string height = "";
                string currentFile = string.Empty;
                currentFile = this.webBrowserEx.Url.ToString().Replace("file:///", "").Replace("/", "\\");
                string openDir = currentFile.Substring(0, currentFile.LastIndexOf("\\"));
                InsertAudio openDialog = new InsertAudio();
                openDialog.openFileDirectory = openDir;
                if (openDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    srcAudio = Program.argsAudioPars[0];
                    width = Program.argsAudioPars[1];
                    height = Program.argsAudioPars[2];
                    if (srcAudio != null)
                    {
                        // A path that does not exist on disk inserts nothing and shows no message.
                        if (System.IO.File.Exists(srcAudio))
                        {
                            string excName = System.IO.Path.GetExtension(srcAudio);
                            excName = excName.ToLower();
                            string fileName = System.IO.Path.GetFileName(srcAudio);
                            string[] spath = srcAudio.Split('\\');
                            if (spath.Length > 1)
                            {
                                // The path is rewritten to folder/name relative to the page. For
                                // example, "C:\site\page\audio\a.mp3" becomes "audio/a.mp3", and
                                // that string goes into data-src.
                                srcAudio = spath[spath.Length - 2] + "/" + fileName;
                            }
                            string strTxt = string.Empty;

                            IHTMLDocument2 doc = (IHTMLDocument2)webBrowserEx.Document.DomDocument;
                            // The number is one more than the count of existing ke-audio
                            // placeholders. It may repeat after placeholders are deleted.
                            // Non-numeric width or height makes int.Parse throw, and the catch
                            // swallows it, so nothing is inserted.
                            int idNumber = 1;
                            foreach (IHTMLImgElement image in doc.images)
                            {
                                string className = string.Empty;
                                IHTMLElement element = image as IHTMLElement;
                                if (element.getAttribute("class", 0) != null)
                                {
                                    className = element.getAttribute("class", 0).ToString();
                                    if (className == "ke-audio")
                                    {
                                        idNumber += 1;
                                    }
                                }
                            }
                            // InsertCode picks the class and id prefix from the lower-cased
                            // extension. For example, "a.WAV" with two ke-audio placeholders
                            // already present gives id "wav_3". An extension it does not list
                            // returns an empty string, so nothing visible is pasted.
                            strTxt = InsertCode(excName, srcAudio, int.Parse(width), int.Parse(height), idNumber);
                            IHTMLSelectionObject docSel = doc.selection;
                            string selType = docSel.type;
                            // Nothing is inserted while an element (control) is selected.
                            if (selType != "Control")
                            {
                                // The placeholder replaces any text that was selected, and the
                                // range is then selected again.
                                IHTMLTxtRange pTxtRange = (IHTMLTxtRange)docSel.createRange();
                                pTxtRange.pasteHTML(strTxt);
                                pTxtRange.select();
                            }
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// 插入视频
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandMedia_Executed(object sender, EventArgs e)
        {
            // Same flow as audio insertion, reading Program.argsVideoPars. The difference is how
            // the relative path is built, which depends on the extension as described below.
            try
            {
                string videoPath = "";
                string width = "";
                string height = "";
                InsertVideo openDialog = new InsertVideo();
                string currentFile = string.Empty;
                currentFile = this.webBrowserEx.Url.ToString().Replace("file:///", "").Replace("/", "\\");
                // Here the dialog folder comes from Path.GetDirectoryName, not from Substring. A
                // page path without a folder therefore gives an empty directory instead of an
                // exception.
                openDialog.openFileDirectory = System.IO.Path.GetDirectoryName(currentFile);
                if (openDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    videoPath = Program.argsVideoPars[0];
                    width = Program.argsVideoPars[1];
                    height = Program.argsVideoPars[2];
                    if (videoPath != null)
                    {
                        if (System.IO.File.Exists(videoPath))
                        {
                            IHTMLDocument2 doc = (IHTMLDocument2)webBrowserEx.Document.DomDocument;

                            string strTxt = string.Empty;
                            string excName = System.IO.Path.GetExtension(videoPath);
                            excName = excName.ToLower();
                            string fileName = System.IO.Path.GetFileName(videoPath);
                            // These parts come from the page path, not the video path. Their
                            // second-to-last element is the name of the page's own folder.
                            string[] spath = currentFile.Split('\\');
                            string pageFolder = string.Empty;
                            if (spath.Length > 1)
                            {
                                pageFolder = spath[spath.Length - 2];
                            }
                            string[] videoPathParts = videoPath.Split('\\');
                            string videoFolder = string.Empty;
                            if (videoPathParts.Length > 1)
                            {
                                videoFolder = videoPathParts[videoPathParts.Length - 2];
                            }
                            // .flv and .f4v paths are prefixed with the page's own folder name.
                            // For example, page "C:\site\page\a.html" and video
                            // "C:\site\media\v.flv" give "page/media/v.flv", while a .wmv there
                            // gives "media/v.wmv".
                            if (excName == ".flv" || excName == ".f4v")
                            {
                                videoPath = pageFolder + "/" + videoFolder + "/" + fileName;
                            }
                            else
                            {
                                videoPath = videoFolder + "/" + fileName;
                            }
                            int idNumber = 1;
                            foreach (IHTMLImgElement image in doc.images)
                            {
                                string className = string.Empty;
                                IHTMLElement element = image as IHTMLElement;
                                if (element.getAttribute("class", 0) != null)
                                {
                                    className = element.getAttribute("class", 0).ToString();
                                    // Video numbering counts ke-media, ke-rm and ke-flv
                                    // placeholders together.
                                    if (className == "ke-media" || className == "ke-rm" || className == "ke-flv")
                                    {
                                        idNumber += 1;
                                    }
                                }
                            }
                            // For example, "v.wmv" requested at 400 by 300 with one ke-media
                            // placeholder already present gives id "wmv_2" and style
                            // width:400px;height:345px.
                            strTxt = InsertCode(excName, videoPath, int.Parse(width), int.Parse(height), idNumber);
                            IHTMLSelectionObject docSel = doc.selection;
                            string selType = docSel.type;
                            if (selType != "Control")
                            {
                                IHTMLTxtRange pTxtRange = (IHTMLTxtRange)docSel.createRange();
                                pTxtRange.pasteHTML(strTxt);
                                pTxtRange.select();
                            }
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// 插入SWF文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandSwf_Executed(object sender, EventArgs e)
        {
            // Flash insertion counts only ke-flash placeholders to number its swf_N ids. The
            // chosen file path is reduced to folder/name, in the same way as audio.
            try
            {
                InsertFlash openDialog = new InsertFlash();
                string currentFile = string.Empty;
                currentFile = this.webBrowserEx.Url.ToString().Replace("file:///", "").Replace("/", "\\");
                openDialog.openFileDirectory = System.IO.Path.GetDirectoryName(currentFile);
                if (openDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    string flashPath = Program.argsFlashPars[0];
                    string width = Program.argsFlashPars[1];
                    string height = Program.argsFlashPars[2];
                    if (flashPath != null)
                    {
                        if (System.IO.File.Exists(flashPath))
                        {
                            string excName = System.IO.Path.GetExtension(flashPath);
                            excName = excName.ToLower();
                            string fileName = System.IO.Path.GetFileName(flashPath);
                            string[] spath = flashPath.Split('\\');
                            string flashFolder = string.Empty;
                            if (spath.Length > 1)
                            {
                                flashFolder = spath[spath.Length - 2];
                            }
                            // For example, "C:\site\flash\b.swf" becomes "flash/b.swf".
                            flashPath = flashFolder + "/" + fileName;

                            string strTxt = string.Empty;

                            IHTMLDocument2 doc = (IHTMLDocument2)webBrowserEx.Document.DomDocument;
                            int idNumber = 1;
                            foreach (IHTMLImgElement image in doc.images)
                            {
                                string className = string.Empty;
                                IHTMLElement element = image as IHTMLElement;
                                if (element.getAttribute("class", 0) != null)
                                {
                                    className = element.getAttribute("class", 0).ToString();
                                    if (className == "ke-flash")
                                    {
                                        idNumber += 1;
                                    }
                                }
                            }
                            // If the dialog returns a file whose extension InsertCode does not
                            // list, the result is an empty string and nothing visible is pasted.
                            strTxt = InsertCode(excName, flashPath, int.Parse(width), int.Parse(height), idNumber);

                            IHTMLSelectionObject docSel = doc.selection;
                            string selType = docSel.type;
                            if (selType != "Control")
                            {
                                IHTMLTxtRange pTxtRange = (IHTMLTxtRange)docSel.createRange();
                                pTxtRange.pasteHTML(strTxt);
                                pTxtRange.select();
                            }
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// 创建h1标题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandH1_Executed(object sender, EventArgs e)
        {
            // Turns the selection into an h1 in one of three ways. A selected element is replaced
            // by an h1 holding its text. Selected text becomes an h1, replacing the whole heading
            // when the text is inside one. A bare caret prompts for the heading text. In the text
            // and caret cases, empty paragraphs are then padded and a trailing paragraph is
            // ensured.
            try
            {
                HTMLDocumentClass doc1 = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject docSel = doc.selection;
                if (docSel != null)
                {
                    string strModel = string.Empty;
                    string selType = docSel.type;
                    // When an element is selected, it is replaced by a new h1 holding its text.
                    // The user is asked for the text when the element has none. If the prompt is
                    // cancelled, the original empty text is used.
                    if (selType == "Control")
                    {                       
                        IHTMLControlRange pControlRang = (IHTMLControlRange)docSel.createRange();
                        // Only the first selected element is converted, even when several are
                        // selected.
                        IHTMLElement pElement = pControlRang.item(0);
                        IHTMLElement pH1 = doc1.createElement("h1");
                        string sH = pElement.innerText;
                        if (sH == "")
                        {
                            // The prompt opens with this default text. Confirming it unchanged
                            // gives the heading exactly that text.
                            string strText = "一级标题";
                            Hinput input = new Hinput();
                            input.Htext = strText;
                            input.ShowDialog(this);
                            if (input.m_Result == DialogResult.OK)
                            {
                                sH = input.Htext;
                            }
                        }
                        // insertAdjacentText inserts the text literally, so the new h1 holds plain
                        // text with no markup taken over from the replaced element.
                        pH1.insertAdjacentText("afterBegin",sH);
                        IHTMLDOMNode dNode = pElement.parentElement as IHTMLDOMNode;
                        // replaceChild swaps the new h1 into the old element's exact position
                        // under the same parent. The old element and everything inside it are
                        // dropped.
                        dNode.replaceChild(pH1 as IHTMLDOMNode,pElement as IHTMLDOMNode);
                        
                    }
                    else
                    {
                        IHTMLTxtRange pTxtRange = (IHTMLTxtRange)docSel.createRange();
                        IHTMLElement pElement = pTxtRange.parentElement();
                        // This is captured before any paste and is the node that may later receive
                        // an appended P. It is the body only when the caret's element sits
                        // directly in the body.
                        IHTMLElement bodyElement = pElement.parentElement;
                        string sText = pTxtRange.text;
                        // A collapsed caret reports null text, so this test separates a real
                        // selection from a bare caret.
                        if (sText != null)
                        {
                            // A selection inside an existing heading replaces that whole heading
                            // with an h1 of just the selected text.
                            if (pElement.tagName.ToLower() == "h1" || pElement.tagName.ToLower() == "h2" || pElement.tagName.ToLower() == "h3")
                            {
                                strModel = "<h1>" + sText + "</h1>";
                                IHTMLDOMNode pDomNode = pElement as IHTMLDOMNode;
                                pDomNode.removeNode(true);
                                pTxtRange.pasteHTML(strModel);
                            }
                            else
                            {
                                // Outside a heading, the selection becomes an h1 followed by an
                                // empty paragraph, so there is a P to keep typing in after the
                                // heading.
                                strModel = sText.Replace(sText, "&nbsp<h1>" + sText + "</h1>" + "\r\n" + "<p>&nbsp;</p>");
                                // For example, selecting "Intro" in a paragraph pastes
                                // "&nbsp<h1>Intro</h1>" followed by "<p>&nbsp;</p>" over the
                                // selection.
                                pTxtRange.pasteHTML(strModel);
                            }
                        }
                        else
                        {
                            // A bare caret inside an existing heading changes nothing in this
                            // branch. Anywhere else the user is prompted, and a cancelled prompt
                            // inserts nothing.
                            if (pElement.tagName.ToLower() == "h1" || pElement.tagName.ToLower() == "h2" || pElement.tagName.ToLower() == "h3")
                            { }
                            else
                            { 
                                string strText = "一级标题";
                                Hinput input = new Hinput();
                                input.Htext = strText;
                                input.ShowDialog(this);
                                if (input.m_Result == DialogResult.OK)
                                {
                                    strText = input.Htext;
                                    // For example, confirming "Summary" pastes
                                    // "&nbsp<h1>Summary</h1>" and an empty padded paragraph at the
                                    // caret.
                                    strModel = "&nbsp" + "<h1>" + strText + "</h1>" + "\r\n" + "<p>&nbsp;</p>";
                                    pTxtRange.pasteHTML(strModel);
                                }
                            }
                        }
                        // Every empty P gets an &nbsp; so it keeps a caret position. When the
                        // caret's element is the last P, a new P is appended to its parent, so a
                        // paragraph always follows.
                        IHTMLElementCollection pCollection = doc1.getElementsByTagName("P");
                        IHTMLElement pNext = null;
                        if (pCollection.length > 0)
                        {
                            foreach (IHTMLElement element in pCollection)
                            {
                                pNext = element;
                                // An empty element reports a null innerHTML, and that is the test
                                // used here for an empty paragraph.
                                if (element.innerHTML == null)
                                {
                                    element.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                            }
                            // After the loop, pNext is the last P. pElement is the element that
                            // held the caret before the edit, so the extra P is appended only when
                            // that was the last paragraph.
                            if (pElement == pNext)
                            {
                                IHTMLElement pElementNew = doc1.createElement("P");
                                IHTMLDOMNode parent = bodyElement as IHTMLDOMNode;
                                IHTMLDOMNode child = pElementNew as IHTMLDOMNode;
                                parent.appendChild(child);
                                pElementNew.insertAdjacentHTML("afterBegin", "&nbsp;");
                            }
                        }
                        else
                        {
                            // With no P on the page at all, a first one is created under
                            // bodyElement and padded so it can hold the caret.
                            IHTMLElement pElementNew = doc1.createElement("P");
                            IHTMLDOMNode parent = bodyElement as IHTMLDOMNode;
                            IHTMLDOMNode child = pElementNew as IHTMLDOMNode;
                            parent.appendChild(child);
                            pElementNew.insertAdjacentHTML("afterBegin", "&nbsp;");
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// H2标题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandH2_Executed(object sender, EventArgs e)
        {
            // Takes the same three paths as CommandH1_Executed, producing an h2 and using its own
            // default prompt text.
            try
            {
                HTMLDocumentClass doc1 = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject docSel = doc.selection;
                if (docSel != null)
                {
                    string strModel = string.Empty;
                    string selType = docSel.type;
                    if (selType == "Control")
                    {
                        IHTMLControlRange pControlRang = (IHTMLControlRange)docSel.createRange();
                        IHTMLElement pElement = pControlRang.item(0);
                        IHTMLElement pH2 = doc1.createElement("h2");
                        string sH = pElement.innerText;
                        if (sH == "")
                        {                          
                            string strText = "二级标题";
                            Hinput input = new Hinput();
                            input.Htext = strText;
                            input.ShowDialog(this);
                            if (input.m_Result == DialogResult.OK)
                            {
                                sH = input.Htext;
                            }
                        }
                        pH2.insertAdjacentText("afterBegin", sH);
                        IHTMLDOMNode dNode = pElement.parentElement as IHTMLDOMNode;
                        dNode.replaceChild(pH2 as IHTMLDOMNode, pElement as IHTMLDOMNode);
                    }
                    else
                    {
                        IHTMLTxtRange pTxtRange = (IHTMLTxtRange)docSel.createRange();
                        IHTMLElement pElement = pTxtRange.parentElement();
                        IHTMLElement bodyElement = pElement.parentElement;
                        string sText = pTxtRange.text;
                        if (sText != null)
                        {
                            if (pElement.tagName.ToLower() == "h1" || pElement.tagName.ToLower() == "h2" || pElement.tagName.ToLower() == "h3")
                            {
                                strModel = "<h2>" + sText + "</h2>";
                                IHTMLDOMNode pDomNode = pElement as IHTMLDOMNode;
                                pDomNode.removeNode(true);
                                pTxtRange.pasteHTML(strModel);
                            }
                            else
                            {
                                strModel = sText.Replace(sText, "&nbsp<h2>" + sText + "</h2>" + "\r\n" + "<p>&nbsp;</p>");
                                pTxtRange.pasteHTML(strModel);
                            }
                        }
                        else
                        {
                            if (pElement.tagName.ToLower() == "h1" || pElement.tagName.ToLower() == "h2" || pElement.tagName.ToLower() == "h3")
                            { }
                            else
                            {

                                string strText = "二级标题";
                                Hinput input = new Hinput();
                                input.Htext = strText;
                                input.ShowDialog(this);
                                if (input.m_Result == DialogResult.OK)
                                {
                                    strText = input.Htext;
                                    strModel = "&nbsp" + "<h2>" + strText + "</h2>" + "\r\n" + "<p>&nbsp;</p>";
                                    pTxtRange.pasteHTML(strModel);
                                }
                            }
                        }

                        IHTMLElementCollection pCollection = doc1.getElementsByTagName("P");
                        IHTMLElement pNext = null;
                        if (pCollection.length > 0)
                        {
                            foreach (IHTMLElement element in pCollection)
                            {
                                pNext = element;
                                if (element.innerHTML == null)
                                {
                                    element.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                            }
                            // The same last-paragraph check as for h1, so typing can continue
                            // after the new heading.
                            if (pElement == pNext)
                            {
                                IHTMLElement pElementNew = doc1.createElement("P");
                                IHTMLDOMNode parent = bodyElement as IHTMLDOMNode;
                                IHTMLDOMNode child = pElementNew as IHTMLDOMNode;
                                parent.appendChild(child);
                                pElementNew.insertAdjacentHTML("afterBegin", "&nbsp;");
                            }
                            else if (pCollection.length == 1)
                            {
                                IHTMLElement pElementNew = doc1.createElement("P");
                                IHTMLDOMNode parent = bodyElement as IHTMLDOMNode;
                                IHTMLDOMNode child = pElementNew as IHTMLDOMNode;
                                parent.appendChild(child);
                                pElementNew.insertAdjacentHTML("afterBegin", "&nbsp;");
                            }
                        }
                        else
                        {
                            IHTMLElement pElementNew = doc1.createElement("P");
                            IHTMLDOMNode parent = bodyElement as IHTMLDOMNode;
                            IHTMLDOMNode child = pElementNew as IHTMLDOMNode;
                            parent.appendChild(child);
                            pElementNew.insertAdjacentHTML("afterBegin", "&nbsp;");
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// H3标题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandH3_Executed(object sender, EventArgs e)
        {
            // Works like the h2 handler and produces an h3, with its own default prompt text.
            try
            {
                HTMLDocumentClass doc1 = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                IHTMLSelectionObject docSel = doc.selection;
                if (docSel != null)
                {
                    string strModel = string.Empty;
                    string selType = docSel.type;
                    if (selType == "Control")
                    {
                        IHTMLControlRange pControlRang = (IHTMLControlRange)docSel.createRange();
                        IHTMLElement pElement = pControlRang.item(0);
                        IHTMLElement pH3 = doc1.createElement("h3");
                        string sH = pElement.innerText;
                        if (sH == "")
                        {
                            string strText = "三级标题";
                            Hinput input = new Hinput();
                            input.Htext = strText;
                            input.ShowDialog(this);
                            if (input.m_Result == DialogResult.OK)
                            {
                                sH = input.Htext;
                            }
                        }
                        pH3.insertAdjacentText("afterBegin", sH);
                        IHTMLDOMNode dNode = pElement.parentElement as IHTMLDOMNode;
                        dNode.replaceChild(pH3 as IHTMLDOMNode, pElement as IHTMLDOMNode);
                        
                    }
                    else
                    {
                        // Here the P collection is fetched before the heading is pasted, while the
                        // h1 and h2 handlers fetch it after their paste.
                        IHTMLElementCollection pCollection = doc1.getElementsByTagName("P");
                        IHTMLTxtRange pTxtRange = (IHTMLTxtRange)docSel.createRange();
                        // Unlike the h1 and h2 handlers, this one checks the text range for null
                        // before using it.
                        if (pTxtRange != null)
                        {
                            IHTMLElement pElement = pTxtRange.parentElement();
                            IHTMLElement bodyElement = pElement.parentElement;
                            string sText = pTxtRange.text;
                            if (sText != null)
                            {
                                if (pElement.tagName.ToLower() == "h1" || pElement.tagName.ToLower() == "h2" || pElement.tagName.ToLower() == "h3")
                                {
                                    strModel = "<h3>" + sText + "</h3>";
                                    IHTMLDOMNode pDomNode = pElement as IHTMLDOMNode;
                                    pDomNode.removeNode(true);
                                    pTxtRange.pasteHTML(strModel);
                                }
                                else
                                {
                                    strModel = sText.Replace(sText, "&nbsp<h3>" + sText + "</h3>" + "\r\n" + "<p>&nbsp;</p>");
                                    pTxtRange.pasteHTML(strModel);
                                }
                            }
                            else
                            {
                                if (pElement.tagName.ToLower() == "h1" || pElement.tagName.ToLower() == "h2" || pElement.tagName.ToLower() == "h3")
                                { }
                                else
                                {
                                    string strText = "三级标题";
                                    Hinput input = new Hinput();
                                    input.Htext = strText;
                                    input.ShowDialog(this);
                                    if (input.m_Result == DialogResult.OK)
                                    {
                                        strText = input.Htext;
                                        strModel = "&nbsp" + "<h3>" + strText + "</h3>" + "\r\n" + "<p>&nbsp;</p>";
                                        pTxtRange.pasteHTML(strModel);
                                    }
                                }
                            }
                            IHTMLElement pNext = null;
                            if (pCollection.length > 0)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                    if (element.innerHTML == null)
                                    {
                                        element.insertAdjacentHTML("afterBegin", "&nbsp;");
                                    }
                                }
                                if (pElement == pNext)
                                {
                                    IHTMLElement pElementNew = doc1.createElement("P");
                                    IHTMLDOMNode parent = bodyElement as IHTMLDOMNode;
                                    IHTMLDOMNode child = pElementNew as IHTMLDOMNode;
                                    parent.appendChild(child);
                                    pElementNew.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                                else if (pCollection.length == 1)
                                {
                                    IHTMLElement pElementNew = doc1.createElement("P");
                                    IHTMLDOMNode parent = bodyElement as IHTMLDOMNode;
                                    IHTMLDOMNode child = pElementNew as IHTMLDOMNode;
                                    parent.appendChild(child);
                                    pElementNew.insertAdjacentHTML("afterBegin", "&nbsp;");
                                }
                            }
                            else
                            {
                                IHTMLElement pElementNew = doc1.createElement("P");
                                IHTMLDOMNode parent = bodyElement as IHTMLDOMNode;
                                IHTMLDOMNode child = pElementNew as IHTMLDOMNode;
                                parent.appendChild(child);
                                pElementNew.insertAdjacentHTML("afterBegin", "&nbsp;");
                            }
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// 根据光标变化位置显示层中html内容
        /// </summary>
        private void CursorPosition()
        {
            // Tab 0 uses SiteCursorPosition and tab 1 uses CourseCursorPosition. Any other value
            // leaves the caret alone.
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
        /// 视点返回栏目下
        /// </summary>
        /// 
        private void SiteCursorPosition()
        {
            // When the caret is empty and sits directly in one of the container elements
            // (frighttop, frightmiddle, pageframe, frightbottom) or in BODY, it is moved to the
            // end of the last paragraph. This keeps typed text inside a P rather than in the
            // layout containers.
            IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            // Runs on every timer tick while m_CurrentTab is 0 and the editor is in edit mode.
            HTMLDocumentClass doc2 = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
            IHTMLBodyElement pbody = doc.body as IHTMLBodyElement;
            if (pbody != null)
            {
                // Any of these ids may be missing from the page. A null lookup simply skips that
                // container's check.
                IHTMLElement divTop = doc2.getElementById("frighttop");
                IHTMLElement divMiddle = doc2.getElementById("frightmiddle");
                IHTMLElement divPageFrame = doc2.getElementById("pageframe");
                IHTMLElement divBottom = doc2.getElementById("frightbottom");
                // This range spans the whole body and is reused to select the end of the last
                // paragraph.
                IHTMLTxtRange _mainRang = pbody.createTextRange();
                // For a control selection, the cast gives null and the caret is not moved.
                IHTMLTxtRange caretRange = doc.selection.createRange() as IHTMLTxtRange;
                if (caretRange != null)
                {
                    IHTMLElement pAnchorParent = caretRange.parentElement();
                    if (divTop != null)
                    {
                        // A text of null means a collapsed caret, so a real selection inside these
                        // containers is never moved.
                        if (pAnchorParent.id == divTop.id && caretRange.text == null)
                        {
                            //获取文档中的最后一个p标记
                            //移动到p最尾端
                            IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                            IHTMLElement pNext = null;
                            if (pCollection != null)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                }
                                if (pNext != null)
                                {
                                    // For example, with paragraphs A and B on the page, a bare
                                    // caret placed directly in frighttop jumps to just after B's
                                    // last character.
                                    _mainRang.moveToElementText(pNext);
                                    _mainRang.collapse(false);
                                    _mainRang.select();
                                }
                            }
                        }
                    }
                    // The checks are independent, not else-if, so more than one may match. Each
                    // one moves the caret to the same spot, so the result is the same.
                    if (divMiddle != null)
                    {
                        if (pAnchorParent.id == divMiddle.id && caretRange.text == null)
                        {
                            //获取文档中的最后一个p标记
                            //移动到p最尾端
                            IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                            IHTMLElement pNext = null;
                            if (pCollection != null)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                }
                                if (pNext != null)
                                {
                                    _mainRang.moveToElementText(pNext);
                                    _mainRang.collapse(false);
                                    _mainRang.select();
                                }
                            }
                        }
                    }
                    if (divPageFrame != null)
                    {
                        if (pAnchorParent.id == divPageFrame.id && caretRange.text == null)
                        {
                            //获取文档中的最后一个p标记
                            //移动到p最尾端
                            IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                            IHTMLElement pNext = null;
                            if (pCollection != null)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                }
                                if (pNext != null)
                                {
                                    _mainRang.moveToElementText(pNext);
                                    _mainRang.collapse(false);
                                    _mainRang.select();
                                }
                            }
                        }
                    }
                    if (divBottom != null)
                    {
                        if (pAnchorParent.id == divBottom.id && caretRange.text == null)
                        {
                            //获取文档中的最后一个p标记
                            //移动到p最尾端
                            IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                            IHTMLElement pNext = null;
                            if (pCollection != null)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                }
                                if (pNext != null)
                                {
                                    _mainRang.moveToElementText(pNext);
                                    _mainRang.collapse(false);
                                    _mainRang.select();
                                }
                            }
                        }
                    }
                    // The tag name is compared in upper case, the form MSHTML reports, so a bare
                    // caret sitting directly in the body is also moved.
                    if (pAnchorParent.tagName == "BODY" && caretRange.text == null)
                    {
                        //获取文档中的最后一个p标记
                        //移动到p最尾端
                        IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                        IHTMLElement pNext = null;
                        if (pCollection != null)
                        {
                            foreach (IHTMLElement element in pCollection)
                            {
                                pNext = element;
                            }
                            if (pNext != null)
                            {
                                _mainRang.moveToElementText(pNext);
                                _mainRang.collapse(false);
                                _mainRang.select();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 文章定位到栏目下
        /// </summary>
        private void CourseCursorPosition()
        {
            // Same rule as SiteCursorPosition, applied to the same element ids.
            IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
            HTMLDocumentClass doc2 = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
            IHTMLBodyElement pbody = doc.body as IHTMLBodyElement;
            if (pbody != null)
            {
                IHTMLElement divTop = doc2.getElementById("frighttop");
                IHTMLElement divMiddle = doc2.getElementById("frightmiddle");
                IHTMLElement divPageFrame = doc2.getElementById("pageframe");
                IHTMLElement divBottom = doc2.getElementById("frightbottom");
                IHTMLTxtRange _mainRang = pbody.createTextRange();
                // As in the site routine, this runs on every tick while m_CurrentTab is 1, and a
                // selection containing text is never moved.
                IHTMLTxtRange caretRange = doc.selection.createRange() as IHTMLTxtRange;
                if (caretRange != null)
                {
                    IHTMLElement pAnchorParent = caretRange.parentElement();
                    if (divTop != null)
                    {
                        if (pAnchorParent.id == divTop.id && caretRange.text == null)
                        {
                            //获取文档中的最后一个p标记
                            //移动到p最尾端
                            IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                            IHTMLElement pNext = null;
                            if (pCollection != null)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                }
                                if (pNext != null)
                                {
                                    _mainRang.moveToElementText(pNext);
                                    _mainRang.collapse(false);
                                    _mainRang.select();
                                }
                            }
                        }
                    }
                    if (divMiddle != null)
                    {
                        if (pAnchorParent.id == divMiddle.id && caretRange.text == null)
                        {
                            //获取文档中的最后一个p标记
                            //移动到p最尾端
                            IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                            IHTMLElement pNext = null;
                            if (pCollection != null)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                }
                                if (pNext != null)
                                {
                                    _mainRang.moveToElementText(pNext);
                                    _mainRang.collapse(false);
                                    _mainRang.select();
                                }
                            }
                        }
                    }
                    if (divPageFrame != null)
                    {
                        if (pAnchorParent.id == divPageFrame.id && caretRange.text == null)
                        {
                            //获取文档中的最后一个p标记
                            //移动到p最尾端
                            IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                            IHTMLElement pNext = null;
                            if (pCollection != null)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                }
                                if (pNext != null)
                                {
                                    _mainRang.moveToElementText(pNext);
                                    _mainRang.collapse(false);
                                    _mainRang.select();
                                }
                            }
                        }
                    }
                    if (divBottom != null)
                    {
                        if (pAnchorParent.id == divBottom.id && caretRange.text == null)
                        {
                            //获取文档中的最后一个p标记
                            //移动到p最尾端
                            IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                            IHTMLElement pNext = null;
                            if (pCollection != null)
                            {
                                foreach (IHTMLElement element in pCollection)
                                {
                                    pNext = element;
                                }
                                if (pNext != null)
                                {
                                    _mainRang.moveToElementText(pNext);
                                    _mainRang.collapse(false);
                                    _mainRang.select();
                                }
                            }
                        }
                    }
                    if (pAnchorParent.tagName == "BODY" && caretRange.text == null)
                    {
                        //获取文档中的最后一个p标记
                        //移动到p最尾端
                        IHTMLElementCollection pCollection = doc2.getElementsByTagName("P");
                        IHTMLElement pNext = null;
                        if (pCollection != null)
                        {
                            foreach (IHTMLElement element in pCollection)
                            {
                                pNext = element;
                            }
                            if (pNext != null)
                            {
                                _mainRang.moveToElementText(pNext);
                                _mainRang.collapse(false);
                                _mainRang.select();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 撤消（undo）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandUndo_Executed(object sender, EventArgs e)
        {
            // Undo acts on the browser's own editing history. The command is enabled on each tick
            // only when the browser reports something to undo.
            this.webBrowserEx.Document.ExecCommand("Undo", false, null);
        }

        /// <summary>
        /// 向前（redo）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandRedo_Executed(object sender, EventArgs e)
        {
            // Redo reapplies the last undone browser edit and is enabled on each tick from the
            // same kind of query.
            this.webBrowserEx.Document.ExecCommand("Redo", false, null);
        }

        /// <summary>
        /// 插入图片、媒体文件的编码
        /// </summary>
        /// <param name="Extension">媒体或图片扩展名</param>
        /// <param name="path">媒体或图片的路径</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        private string InsertCode(string Extension, string path, int width, int height, int idNumber)
        {
            // Builds the placeholder markup for an inserted audio, video or Flash file. The
            // placeholder is an image showing images/design/blank.gif. Its class names the media
            // kind, data-src holds the path, and the given size goes into the style. An extension
            // not listed below returns an empty string, so the caller pastes nothing.
            string strTxt = string.Empty;
            string html = string.Empty;
            string id = string.Empty;
            // The extension must already be lower case and include its dot. Every caller
            // lower-cases it first, so ".MP3" never reaches this switch.
            switch (Extension)
            {
                case ".mp3":
                    // The id is the extension plus the running number from the caller. For
                    // example, with two ke-audio placeholders already on the page, the caller
                    // passes 3 and the id becomes "mp3_3".
                    id = "mp3_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-audio\"/>";
                    break;
                case ".wma":
                    // .wma, .wav and .mid differ from .mp3 only in the id prefix. All four use the
                    // ke-audio class and keep the given height.
                    id = "wma_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-audio\"/>";
                    break;
                case ".wav":
                    id = "wav_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-audio\"/>";
                    break;
                case ".mid":
                    id = "mid_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-audio\"/>";
                    break;
                case ".wmv":
                    // Video kinds (.wmv, .asf, .mpg, .rm) get 45 extra pixels of height on top of
                    // the requested size. For example, 400x300 becomes width:400px;height:345px.
                    // The .flv, .f4v and .swf cases keep the height as given.
                    height += 45;
                    id = "wmv_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-media\"/>";
                    break;
                case ".asf":
                    height += 45;
                    id = "asf_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-media\"/>";
                    break;
                case ".mpg":
                    height += 45;
                    id = "mpg_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-media\"/>";
                    break;
                // .rm uses the ke-rm class, which CommandMedia_Executed counts together with
                // ke-media and ke-flv when numbering new videos.
                case ".rm":
                    height += 45;
                    id = "rm_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-rm\"/>";
                    break;
                // .flv and .f4v share the ke-flv class but keep separate id prefixes. Because
                // numbering counts both together, their numbers never restart per extension.
                case ".flv":
                    id = "flv_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-flv\"/>";
                    break;
                case ".f4v":
                    id = "f4v_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-flv\"/>";
                    break;
                // .swf gives the ke-flash class, the only class CommandSwf_Executed counts when
                // numbering.
                case ".swf":
                    id = "swf_" + idNumber;
                    strTxt = "<image id =\"" + id + "\" " +
                                    "data-ke-tag=\"" + "" + "\" " +
                                    "data-src=\"" + path + "\" " +
                                    "style=\"width:" +
                                    width + "px;height:" +
                                    height + "px;\"" +
                                    "  src=\"images/design/blank.gif\" " +
                                    "class=\"ke-flash\"/>";
                    break;
            }
            // Returns an empty string when no case matched.
            return strTxt;
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandPaste_Executed(object sender, EventArgs e)
        {
            // Paste, Copy and Cut go through the browser's clipboard commands. Paste is enabled as
            // part of the group set by EnableDocMenuItems, while Copy and Cut are re-queried on
            // each tick.
            this.webBrowserEx.Document.ExecCommand("Paste", false, null);
        }

       /// <summary>
       /// 复制
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void CommandCopy_Executed(object sender, EventArgs e)
        {
            // Copy puts the current selection on the clipboard and leaves the document unchanged.
            this.webBrowserEx.Document.ExecCommand("Copy", false, null);
        }

        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandCut_Executed(object sender, EventArgs e)
        {
            // Cut copies the selection to the clipboard and then removes it from the document.
            this.webBrowserEx.Document.ExecCommand("Cut", false, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandDelete_Executed(object sender, EventArgs e)
        {
            // Uses the same deletion logic that Body_KeyDown applies to a selection. A control
            // range deletes the selected element; a text range deletes the text and leaves the
            // caret at its start. Failures are swallowed.
            try
            {
                IHTMLDocument2 doc = webBrowserEx.Document.DomDocument as IHTMLDocument2;
                HTMLDocumentClass basedoc = webBrowserEx.Document.DomDocument as HTMLDocumentClass;
                IHTMLSelectionObject docSel = doc.selection;
                if (docSel != null)
                {
                    string selType = docSel.type;
                    if (selType == "Control")
                    {
                        IHTMLBodyElement pBody = doc.body as IHTMLBodyElement;
                        IHTMLControlRange pControlRang = (IHTMLControlRange)doc.selection.createRange();
                        // Removes the selected element itself, such as an image or a media
                        // placeholder.
                        pControlRang.execCommand("Delete", false, null);
                    }
                    else
                    {
                        IHTMLTxtRange pTxtRange = docSel.createRange() as IHTMLTxtRange;
                        if (pTxtRange.queryCommandSupported("Delete"))
                        {
                            pTxtRange.execCommand("Delete", false, null);
                            pTxtRange.collapse(true);
                            pTxtRange.select();
                        }
                    }
                }
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// htmleditor窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HtmlEditer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When Program.allClose is set, the form closes without asking. In edit mode the user
            // must confirm, and Cancel keeps the window open.
            if (!Program.allClose)
            {           
                if (isEdit)
                {
                    DialogResult result = DialogResult.OK;
                    // The prompt names the window title, so the user can see which document it
                    // refers to.
                    result = MessageBox.Show("关闭前请确认保存当前编辑的文档\"" + this.Text + "\"，是否关闭？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        // On OK the form is disposed from inside FormClosing. e.Cancel stays
                        // false, so the close goes ahead.
                        this.Dispose();
                    }
                    else
                    {
                        // Cancel keeps the form open with the document and its edits intact.
                        e.Cancel = true;
                    }
                }
            }
        }
    }   
}
