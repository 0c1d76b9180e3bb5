// Stand-in for Internet Explorer's HTML engine (mshtml), a renderer that can't be had here: the
// page's DOM is held by HtmlAgilityPack, and nothing is laid out or drawn. It keeps the engine's
// habits the Editor relies on: upper-case tagName, a null innerHTML for an empty element, a null
// getAttribute for an absent attribute, <image> read as <img>, a null parentElement above <html>.
// The selection is a plain text range (see HTMLTxtRangeClass). Commands that need a live renderer
// (execCommand such as 2D-Position) are accepted and change nothing; queryCommandState and
// queryCommandEnabled answer false.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace mshtml
{
    /// <summary>
    /// The loaded page: one object is every document type the Editor casts to, and its selection.
    /// </summary>
    public class HTMLDocumentClass : HTMLDocument, IHTMLSelectionObject
    {
        internal readonly HtmlDocument Html = new HtmlDocument();
        readonly Dictionary<HtmlNode, HTMLNodeClass> wrappers = new Dictionary<HtmlNode, HTMLNodeClass>();

        /// <summary>The current selection: select() makes a range current.</summary>
        internal HTMLTxtRangeClass Range;

        public HTMLDocumentClass(string html, string url)
        {
            this.url = url;
            Html.LoadHtml(html);
            if (Find("body") == null)
            {
                Html.LoadHtml("<html><head></head><body>" + html + "</body></html>");
            }
            Range = new HTMLTxtRangeClass(this, Find("body"));
            Range.collapse(true);
        }

        public string url { get; private set; }

        public IHTMLElement body { get { return Wrap(Find("body")); } }

        public IHTMLSelectionObject selection { get { return this; } }

        public IHTMLElementCollection images { get { return getElementsByTagName("img"); } }

        public IHTMLElementCollection embeds { get { return getElementsByTagName("embed"); } }

        /// <summary>As in IE, the applets are the object and applet elements.</summary>
        public IHTMLElementCollection applets { get { return Collect(n => n.Name == "object" || n.Name == "applet"); } }

        public IHTMLElementCollection scripts { get { return getElementsByTagName("script"); } }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return Collect(n => n.Name == v.ToLower());
        }

        public IHTMLElement getElementById(string v)
        {
            return Wrap(Html.DocumentNode.Descendants().FirstOrDefault(n => n.GetAttributeValue("id", "") == v));
        }

        public IHTMLElement createElement(string eTag)
        {
            return Wrap(Html.CreateElement(eTag.ToLower()));
        }

        public IHTMLDOMTextNode createTextNode(string text)
        {
            return Wrap(Html.CreateTextNode(HtmlDocument.HtmlEncode(text)));
        }

        /// <summary>Adds a style element to the head; the sheet is that element.</summary>
        public IHTMLStyleSheet createStyleSheet(string bstrHref, int lIndex)
        {
            return Wrap(Find("head").AppendChild(Html.CreateElement("style")));
        }

        public bool execCommand(string cmdID, bool showUI, object value)
        {
            return true;
        }

        public bool queryCommandState(string cmdID)
        {
            return false;
        }

        public bool queryCommandEnabled(string cmdID)
        {
            return false;
        }

        string IHTMLSelectionObject.type { get { return Range.Start == Range.End ? "None" : "Text"; } }

        object IHTMLSelectionObject.createRange()
        {
            return Range.Copy();
        }

        /// <summary>The one wrapper of a node, so that elements compare by reference.</summary>
        internal HTMLNodeClass Wrap(HtmlNode node)
        {
            HTMLNodeClass wrapper = null;
            if (node != null && !wrappers.TryGetValue(node, out wrapper))
            {
                wrappers[node] = wrapper = new HTMLNodeClass(this, node);
            }
            return wrapper;
        }

        /// <summary>Takes a node out of the page; a selection in it moves to where the node was.</summary>
        internal void Remove(HtmlNode node)
        {
            if (Range.Parent.AncestorsAndSelf().Contains(node))
            {
                Range.Parent = node.ParentNode;
                Range.Start = Range.End = node.NextSibling;
            }
            if (Range.Start == node)
            {
                Range.Start = node.NextSibling;
            }
            if (Range.End == node)
            {
                Range.End = node.NextSibling;
            }
            node.Remove();
        }

        /// <summary>Parses a piece of HTML into nodes to insert.</summary>
        internal List<HtmlNode> Parse(string html)
        {
            HtmlDocument part = new HtmlDocument();
            part.LoadHtml(Regex.Replace(html, @"<image\b", "<img", RegexOptions.IgnoreCase));
            List<HtmlNode> nodes = part.DocumentNode.ChildNodes.ToList();
            part.DocumentNode.RemoveAllChildren();
            return nodes;
        }

        HtmlNode Find(string name)
        {
            return Html.DocumentNode.Descendants(name).FirstOrDefault();
        }

        IHTMLElementCollection Collect(System.Func<HtmlNode, bool> match)
        {
            return new HTMLElementCollectionClass(Html.DocumentNode.Descendants().Where(match).Select(Wrap).ToList());
        }
    }

    /// <summary>
    /// A node of the page (element or text). It is every element type the Editor casts to; a
    /// style element is also its style sheet.
    /// </summary>
    public class HTMLNodeClass : IHTMLDOMTextNode, IHTMLBodyElement, IHTMLImgElement, IHTMLEmbedElement,
        IHTMLScriptElement, DispHTMLFrameElement, IHTMLStyleSheet
    {
        readonly HTMLDocumentClass doc;
        internal readonly HtmlNode Node;

        internal HTMLNodeClass(HTMLDocumentClass doc, HtmlNode node)
        {
            this.doc = doc;
            Node = node;
        }

        public string tagName { get { return Node.Name.ToUpper(); } }

        public string id { get { return Node.GetAttributeValue("id", ""); } }

        public object getAttribute(string strAttributeName, int lFlags)
        {
            return Node.GetAttributeValue(strAttributeName, (string)null);
        }

        /// <summary>A script's "text" is its content.</summary>
        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
        {
            if (strAttributeName == "text" && Node.Name == "script")
            {
                Node.RemoveAllChildren();
                Node.AppendChild(doc.Html.CreateTextNode(AttributeValue.ToString()));
            }
            else
            {
                Node.SetAttributeValue(strAttributeName, AttributeValue.ToString());
            }
        }

        public void removeAttribute(string strAttributeName, int lFlags)
        {
            Node.Attributes.Remove(strAttributeName);
        }

        public IHTMLElement parentElement
        {
            get { return Node.ParentNode != null && Node.ParentNode.NodeType == HtmlNodeType.Element ? doc.Wrap(Node.ParentNode) : null; }
        }

        public string innerHTML
        {
            get { return Node.InnerHtml == "" ? null : Node.InnerHtml; }
            set { Node.InnerHtml = value; }
        }

        public string innerText { get { return HtmlEntity.DeEntitize(Node.InnerText); } }

        public string outerHTML { get { return Node.OuterHtml; } }

        public int offsetWidth { get { return Size("width"); } }

        public int offsetHeight { get { return Size("height"); } }

        /// <summary>
        /// Nothing is laid out: a size set in the style counts with the 1px border IE draws round a
        /// media placeholder, else the width or height attribute counts.
        /// </summary>
        int Size(string name)
        {
            Match style = Regex.Match(Node.GetAttributeValue("style", ""), @"(^|;)\s*" + name + @"\s*:\s*(\d+)");
            int size;
            if (style.Success)
            {
                return int.Parse(style.Groups[2].Value) + 2;
            }
            int.TryParse(Node.GetAttributeValue(name, ""), out size);
            return size;
        }

        /// <summary>The Editor inserts only "afterBegin", at the start of the element's content.</summary>
        public void insertAdjacentHTML(string where, string html)
        {
            List<HtmlNode> nodes = doc.Parse(html);
            nodes.Reverse();
            foreach (HtmlNode node in nodes)
            {
                Node.PrependChild(node);
            }
        }

        public void insertAdjacentText(string where, string text)
        {
            insertAdjacentHTML(where, HtmlDocument.HtmlEncode(text));
        }

        public IHTMLDOMNode firstChild { get { return doc.Wrap(Node.FirstChild); } }

        public void appendChild(IHTMLDOMNode newChild)
        {
            Node.AppendChild(NodeOf(newChild));
        }

        public void replaceChild(IHTMLDOMNode newChild, IHTMLDOMNode oldChild)
        {
            Node.ReplaceChild(NodeOf(newChild), NodeOf(oldChild));
        }

        public void replaceNode(IHTMLDOMNode replacement)
        {
            Node.ParentNode.ReplaceChild(NodeOf(replacement), Node);
        }

        public void removeNode(bool fDeep)
        {
            doc.Remove(Node);
        }

        public IHTMLTxtRange createTextRange()
        {
            return new HTMLTxtRangeClass(doc, Node);
        }

        public string text { get { return Node.InnerHtml; } }

        public void addRule(string bstrSelector, string bstrStyle, int lIndex)
        {
            Node.AppendChild(doc.Html.CreateTextNode(bstrSelector + " {" + bstrStyle + "}\r\n"));
        }

        internal static HtmlNode NodeOf(object node)
        {
            return ((HTMLNodeClass)node).Node;
        }
    }

    /// <summary>
    /// A plain text range: the children of Parent from Start up to End (null: to Parent's end),
    /// collapsed when Start == End. Character moves and comparisons need laid-out text: moveStart
    /// moves nothing and compareEndPoints answers 0.
    /// </summary>
    public class HTMLTxtRangeClass : IHTMLTxtRange
    {
        readonly HTMLDocumentClass doc;
        internal HtmlNode Parent, Start, End;

        internal HTMLTxtRangeClass(HTMLDocumentClass doc, HtmlNode parent)
        {
            this.doc = doc;
            Parent = parent;
            Start = parent.FirstChild;
        }

        internal HTMLTxtRangeClass Copy()
        {
            return (HTMLTxtRangeClass)MemberwiseClone();
        }

        IEnumerable<HtmlNode> Nodes()
        {
            for (HtmlNode node = Start; node != End && node != null; node = node.NextSibling)
            {
                yield return node;
            }
        }

        public string text
        {
            get { return Start == End ? null : HtmlEntity.DeEntitize(string.Concat(Nodes().Select(n => n.InnerText))); }
        }

        /// <summary>IE writes the tags in upper case.</summary>
        public string htmlText
        {
            get { return Regex.Replace(string.Concat(Nodes().Select(n => n.OuterHtml)), @"</?\w+", m => m.Value.ToUpper()); }
        }

        public IHTMLElement parentElement()
        {
            return doc.Wrap(Parent);
        }

        /// <summary>The element's content; an embedded object holds no text, so there the element itself.</summary>
        public void moveToElementText(IHTMLElement element)
        {
            HtmlNode node = HTMLNodeClass.NodeOf(element);
            if (Regex.IsMatch(node.Name, "^(img|object|applet|embed|iframe)$"))
            {
                Parent = node.ParentNode;
                Start = node;
                End = node.NextSibling;
            }
            else
            {
                Parent = node;
                Start = node.FirstChild;
                End = null;
            }
        }

        public void collapse(bool Start)
        {
            if (Start)
            {
                End = this.Start;
            }
            else
            {
                this.Start = End;
            }
        }

        public void select()
        {
            doc.Range = this;
        }

        /// <summary>Replaces the range's content and leaves the range collapsed after the new nodes.</summary>
        public void pasteHTML(string html)
        {
            foreach (HtmlNode node in Nodes().ToList())
            {
                doc.Remove(node);
            }
            Start = End;
            foreach (HtmlNode node in doc.Parse(html))
            {
                Parent.InsertBefore(node, End);
            }
        }

        public int moveStart(string Unit, int Count)
        {
            return 0;
        }

        public int compareEndPoints(string how, IHTMLTxtRange SourceRange)
        {
            return 0;
        }

        public bool queryCommandSupported(string cmdID)
        {
            return cmdID == "Delete";
        }

        /// <summary>Delete removes the range's content; other commands need a renderer and change nothing.</summary>
        public bool execCommand(string cmdID, bool showUI, object value)
        {
            if (cmdID == "Delete")
            {
                pasteHTML("");
            }
            return true;
        }
    }

    public class HTMLElementCollectionClass : IHTMLElementCollection
    {
        readonly List<HTMLNodeClass> elements;

        internal HTMLElementCollectionClass(List<HTMLNodeClass> elements)
        {
            this.elements = elements;
        }

        public int length { get { return elements.Count; } }

        /// <summary>By position: item(i) or item(null, i); null past the end.</summary>
        public object item(object name, object index)
        {
            int i = System.Convert.ToInt32(name ?? index);
            return i < elements.Count ? elements[i] : null;
        }

        public IEnumerator GetEnumerator()
        {
            return elements.GetEnumerator();
        }
    }
}
