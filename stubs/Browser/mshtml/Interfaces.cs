// Stand-in for the mshtml interop of Internet Explorer's HTML engine (a renderer that can't be had
// here): the document, element, selection and style-sheet interfaces the Editor names, with only
// the members it calls. HTMLDocumentClass.cs implements them on a DOM held by HtmlAgilityPack.
using System.Collections;

namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
        IHTMLSelectionObject selection { get; }
        string url { get; }
        IHTMLElementCollection images { get; }
        IHTMLElementCollection embeds { get; }
        IHTMLElementCollection applets { get; }
        IHTMLElementCollection scripts { get; }
        IHTMLElement createElement(string eTag);
        IHTMLStyleSheet createStyleSheet(string bstrHref, int lIndex);
        bool execCommand(string cmdID, bool showUI, object value);
        bool queryCommandState(string cmdID);
        bool queryCommandEnabled(string cmdID);
    }

    public interface IHTMLDocument3
    {
        IHTMLElementCollection getElementsByTagName(string v);
    }

    public interface DispHTMLDocument : IHTMLDocument2, IHTMLDocument3 { }

    public interface HTMLDocument : DispHTMLDocument { }

    public interface IHTMLElement
    {
        string tagName { get; }
        string id { get; }
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        void removeAttribute(string strAttributeName, int lFlags);
        IHTMLElement parentElement { get; }
        string innerHTML { get; set; }
        string innerText { get; }
        string outerHTML { get; }
        int offsetWidth { get; }
        int offsetHeight { get; }
        void insertAdjacentHTML(string where, string html);
        void insertAdjacentText(string where, string text);
    }

    public interface IHTMLDOMNode
    {
        IHTMLDOMNode firstChild { get; }
        void appendChild(IHTMLDOMNode newChild);
        void replaceChild(IHTMLDOMNode newChild, IHTMLDOMNode oldChild);
        void replaceNode(IHTMLDOMNode replacement);
        void removeNode(bool fDeep);
    }

    /// <summary>A text node is a DOM node here, so createTextNode's result can go to replaceChild.</summary>
    public interface IHTMLDOMTextNode : IHTMLDOMNode { }

    public interface IHTMLBodyElement
    {
        IHTMLTxtRange createTextRange();
    }

    public interface IHTMLImgElement { }

    public interface IHTMLEmbedElement { }

    public interface IHTMLScriptElement
    {
        string text { get; }
    }

    public interface DispHTMLFrameElement : IHTMLElement { }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
        object item(object name, object index);
    }

    public interface IHTMLStyleSheet
    {
        void addRule(string bstrSelector, string bstrStyle, int lIndex);
    }

    public interface IHTMLSelectionObject
    {
        string type { get; }
        object createRange();
    }

    public interface IHTMLTxtRange
    {
        string text { get; }
        string htmlText { get; }
        IHTMLElement parentElement();
        void moveToElementText(IHTMLElement element);
        void collapse(bool Start);
        void select();
        void pasteHTML(string html);
        int moveStart(string Unit, int Count);
        int compareEndPoints(string how, IHTMLTxtRange SourceRange);
        bool queryCommandSupported(string cmdID);
        bool execCommand(string cmdID, bool showUI, object value);
    }

    /// <summary>A selected element. The stand-in has no element selection (nothing can be clicked),
    /// so nothing implements it.</summary>
    public interface IHTMLControlRange
    {
        IHTMLElement item(int index);
        IHTMLElement commonParentElement();
        bool execCommand(string cmdID, bool showUI, object value);
    }
}
