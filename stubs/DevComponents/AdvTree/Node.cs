// Stand-in for DevComponents.AdvTree.Node and NodeCollection (the node model of the DevComponents AdvTree
// tree control, a commercial library that can't be had): a node knows the collection it sits in, so Parent,
// Index, Level and TreeControl follow its place, also for a subtree built detached and attached later.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevComponents.AdvTree
{
    public class Node
    {
        private string text;
        private Image image;
        private int imageIndex = -1;
        private bool expanded;
        internal NodeCollection Owner;

        public Node()
        {
            Nodes = new NodeCollection(this, null);
        }

        public Node(string text) : this()
        {
            this.text = text;
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public NodeCollection Nodes { get; private set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; Changed(); }
        }

        /// <summary>
        /// Expanding a node in a tree raises the tree's BeforeExpand first, so a handler can fill the
        /// children before they show.
        /// </summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                AdvTree tree = TreeControl;
                if (value && !expanded && tree != null)
                    tree.OnBeforeExpand(this);
                expanded = value;
                Changed();
            }
        }

        public Node Parent
        {
            get { return Owner == null ? null : Owner.ParentNode; }
        }

        public AdvTree TreeControl
        {
            get { return Owner == null ? null : Owner.TreeControl; }
        }

        public int Index
        {
            get { return Owner == null ? -1 : Owner.IndexOf(this); }
        }

        public int Level
        {
            get { return Parent == null ? 0 : Parent.Level + 1; }
        }

        public Node PrevNode
        {
            get { return Owner != null && Index > 0 ? Owner[Index - 1] : null; }
        }

        public Node NextNode
        {
            get { return Owner != null && Index < Owner.Count - 1 ? Owner[Index + 1] : null; }
        }

        public bool HasChildNodes
        {
            get { return Nodes.Count > 0; }
        }

        /// <summary>A detached copy with the same values and copies of all descendants.</summary>
        public Node DeepCopy()
        {
            Node copy = new Node(text);
            copy.Name = Name;
            copy.Tag = Tag;
            copy.image = image;
            copy.imageIndex = imageIndex;
            copy.expanded = expanded;
            foreach (Node child in Nodes)
                copy.Nodes.Add(child.DeepCopy());
            return copy;
        }

        public void Remove()
        {
            if (Owner != null)
                Owner.Remove(this);
        }

        /// <summary>Shows an in-place text box over the node's text; does nothing outside a tree.</summary>
        public void BeginEdit()
        {
            if (TreeControl != null)
                TreeControl.BeginEdit(this);
        }

        public void EndEdit(bool cancelChanges)
        {
            if (TreeControl != null)
                TreeControl.EndEdit(this, cancelChanges);
        }

        private void Changed()
        {
            if (Owner != null)
                Owner.Changed();
        }
    }

    /// <summary>The roots of a tree (ParentNode null) or the children of a node (tree null).</summary>
    public class NodeCollection : Collection<Node>
    {
        internal readonly Node ParentNode;
        private readonly AdvTree tree;

        internal NodeCollection(Node parentNode, AdvTree tree)
        {
            ParentNode = parentNode;
            this.tree = tree;
        }

        internal AdvTree TreeControl
        {
            get { return tree ?? ParentNode.TreeControl; }
        }

        protected override void InsertItem(int index, Node item)
        {
            item.Remove();
            item.Owner = this;
            base.InsertItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (Node node in this)
                node.Owner = null;
            base.ClearItems();
            Changed();
        }

        internal void Changed()
        {
            if (TreeControl != null)
                TreeControl.Changed();
        }
    }
}
