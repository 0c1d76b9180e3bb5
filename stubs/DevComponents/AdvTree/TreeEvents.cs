// Stand-in for the event arguments, delegates and small types of the DevComponents AdvTree tree control
// (a commercial library that can't be had): each carries what the suite's handlers read.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eSelectionStyle { FullRowSelect, NodeMarker }

    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(Node node)
        {
            Node = node;
        }

        public Node Node { get; private set; }
    }

    public class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs
    {
        public AdvTreeNodeCancelEventArgs(Node node) : base(node)
        {
        }
    }

    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node)
        {
            Node = node;
        }

        public Node Node { get; private set; }
    }

    /// <summary>Raised before a dropped node is moved; Cancel stops the move.</summary>
    public class TreeDragDropEventArgs : CancelEventArgs
    {
    }

    /// <summary>Raised when an in-place edit of a node's text is committed, with the typed text.</summary>
    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(string newText)
        {
            NewText = newText;
        }

        public string NewText { get; private set; }
    }

    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    /// <summary>The connector line settings; kept, not drawn.</summary>
    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }

    public class ElementStyleCollection : Collection<ElementStyle>
    {
    }
}
