// Stand-in for Common.WebBrowserEx, the Editor's host control for Internet Explorer's engine. Mono's
// WebBrowser never loads a page, so Navigate reads the file into the mshtml stand-in
// (HTMLDocumentClass) and raises DocumentCompleted from the message loop after Navigate returns, as
// IE does. Nothing is drawn: no mouse, key or script-error event ever reaches the page, and the
// document's formatting, clipboard and undo commands (ExecCommand) change nothing.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using mshtml;

#pragma warning disable 67

namespace Common
{
    public class WebBrowserEx : WebBrowser
    {
        /// <summary>A window of the thread that made the control, whose message loop raises DocumentCompleted.</summary>
        readonly Control messageLoop = new Control();

        public WebBrowserEx()
        {
            // Its window is made now, so that it belongs to this thread.
            messageLoop.Handle.ToString();
            DocumentText = string.Empty;
        }

        /// <summary>
        /// "file:///" + the page's path as it was given (a string, not a Uri, so the path comes
        /// back unchanged once the prefix is stripped), or "about:blank".
        /// </summary>
        public new string Url { get; private set; }

        public new WebDocument Document { get; private set; }

        /// <summary>Loads the given markup at once, as an about:blank page.</summary>
        public new string DocumentText
        {
            set { Load("about:blank", value); }
        }

        /// <summary>Takes "file:///" + a path, a plain path, or "about:blank".</summary>
        public new void Navigate(string urlString)
        {
            string path = urlString.StartsWith("file:///") ? urlString.Substring(8) : urlString;
            if (path == "about:blank")
            {
                Load(path, string.Empty);
            }
            else
            {
                Load("file:///" + path, File.Exists(path) ? File.ReadAllText(path) : string.Empty);
            }
            messageLoop.BeginInvoke((MethodInvoker)(() => OnDocumentCompleted(new WebBrowserDocumentCompletedEventArgs(null))));
        }

        /// <summary>Loads the page again from its file.</summary>
        public new void Refresh()
        {
            Navigate(Url);
        }

        /// <summary>
        /// Mono redraws a control whose Enabled changes (as when a modal window opens) through the
        /// virtual Refresh, which Mono's WebBrowser turns into a reload by its engine, and there is
        /// none here: the stand-in only redraws.
        /// </summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            Invalidate();
        }

        /// <summary>The document's url of a local page is "file://" + its path, as IE gives it.</summary>
        void Load(string url, string html)
        {
            Url = url;
            Document = new WebDocument(new HTMLDocumentClass(html, url.Replace("file:///", "file://")));
        }
    }

    /// <summary>What the Editor uses of the WinForms document: the mshtml document and a few members.</summary>
    public class WebDocument
    {
        readonly HTMLDocumentClass dom;

        internal WebDocument(HTMLDocumentClass dom)
        {
            this.dom = dom;
        }

        public object DomDocument { get { return dom; } }

        public WebElement Body { get { return new WebElement(dom.body); } }

        /// <summary>The page's window: only its Error event is used.</summary>
        public WebDocument Window { get { return this; } }

        public event HtmlElementEventHandler MouseDown, MouseMove, MouseUp;

        public event HtmlElementErrorEventHandler Error;

        public void ExecCommand(string command, bool showUI, object value)
        {
            dom.execCommand(command, showUI, value);
        }

        public WebElement GetElementById(string id)
        {
            IHTMLElement element = dom.getElementById(id);
            return element == null ? null : new WebElement(element);
        }

        public List<WebElement> GetElementsByTagName(string tagName)
        {
            return dom.getElementsByTagName(tagName).Cast<IHTMLElement>().Select(e => new WebElement(e)).ToList();
        }
    }

    public class WebElement
    {
        readonly IHTMLElement element;

        internal WebElement(IHTMLElement element)
        {
            this.element = element;
        }

        public string OuterHtml { get { return element.outerHTML; } }

        public void SetAttribute(string attributeName, string value)
        {
            element.setAttribute(attributeName, value, 1);
        }

        public event HtmlElementEventHandler KeyDown, KeyUp, KeyPress, DoubleClick;
    }
}
