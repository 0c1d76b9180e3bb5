// Stand-in for DevComponents.AdvTree.AdvTree (the DevComponents AdvTree tree control, a commercial library
// that can't be had): a scrolling control that draws its nodes (expander, image, text) one row each,
// indented by level, and handles selection, expanding, in-place text editing and drag and drop of nodes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class AdvTree : ScrollableControl, ISupportInitialize
    {
        private const int Indent = 18;
        private Node selectedNode;
        private int updating;
        private Node dragNode;
        private Point dragStart;
        private TextBox editBox;
        private Node editNode;

        public AdvTree()
        {
            Nodes = new NodeCollection(null, this);
            BackgroundStyle = new ElementStyle();
            Styles = new ElementStyleCollection();
            DragDropEnabled = true;
            AutoScroll = true;
            BackColor = SystemColors.Window;
            DoubleBuffered = true;
        }

        public event AdvTreeNodeEventHandler AfterNodeSelect;
        public event AdvTreeNodeCancelEventHandler BeforeExpand;
        public event AdvTreeNodeCancelEventHandler BeforeNodeDragStart;
        public event TreeDragDropEventHandler BeforeNodeDrop;
        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick;
        public event CellEditEventHandler AfterCellEdit;

        public NodeCollection Nodes { get; private set; }
        public ImageList ImageList { get; set; }
        public bool DragDropEnabled { get; set; }
        public bool DragDropNodeCopyEnabled { get; set; }
        /// <summary>
        /// MultiSelect is only stored here and at most one node is ever selected, unlike AdvTree,
        /// where it lets the user select several nodes at once.
        /// </summary>
        public bool MultiSelect { get; set; }
        public bool SelectionFocusAware { get; set; }
        public string PathSeparator { get; set; }
        public eSelectionStyle SelectionBoxStyle { get; set; }
        public ElementStyle BackgroundStyle { get; private set; }
        public ElementStyle NodeStyle { get; set; }
        /// <summary>
        /// NodesConnector and NodeStyle are only stored here, and OnPaint never reads them, whereas
        /// AdvTree draws connector lines between nodes and styles the nodes from these settings.
        /// </summary>
        public NodeConnector NodesConnector { get; set; }
        public ElementStyleCollection Styles { get; private set; }

        /// <summary>Null when nothing is selected or the selected node left the tree; a new node raises AfterNodeSelect.</summary>
        public Node SelectedNode
        {
            get { return selectedNode != null && selectedNode.TreeControl == this ? selectedNode : null; }
            set
            {
                if (value == SelectedNode)
                    return;
                selectedNode = value;
                Invalidate();
                if (AfterNodeSelect != null)
                    AfterNodeSelect(this, new AdvTreeNodeEventArgs(value));
            }
        }

        private int RowHeight
        {
            get { return Math.Max(Font.Height, 16) + 4; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            updating--;
            Changed();
        }

        public void ExpandAll()
        {
            BeginUpdate();
            ExpandAll(Nodes);
            EndUpdate();
        }

        private void ExpandAll(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                if (node.HasChildNodes)
                    node.Expanded = true;
                ExpandAll(node.Nodes);
            }
        }

        /// <summary>The node on the row at a client point, or null below the last row.</summary>
        public Node GetNodeAt(Point p)
        {
            List<Node> rows = Rows();
            int i = (p.Y - AutoScrollPosition.Y) / RowHeight;
            return p.Y >= AutoScrollPosition.Y && i < rows.Count ? rows[i] : null;
        }

        /// <summary>The shown nodes, top to bottom: the roots and the children of expanded nodes.</summary>
        private List<Node> Rows()
        {
            List<Node> rows = new List<Node>();
            AddRows(Nodes, rows);
            return rows;
        }

        private static void AddRows(NodeCollection nodes, List<Node> rows)
        {
            foreach (Node node in nodes)
            {
                rows.Add(node);
                if (node.Expanded)
                    AddRows(node.Nodes, rows);
            }
        }

        private Image ImageOf(Node node)
        {
            if (node.Image != null)
                return node.Image;
            if (ImageList != null && node.ImageIndex >= 0 && node.ImageIndex < ImageList.Images.Count)
                return ImageList.Images[node.ImageIndex];
            return null;
        }

        /// <summary>Where the node's text is drawn, in client coordinates.</summary>
        private Rectangle TextBounds(Node node, int row)
        {
            int x = AutoScrollPosition.X + node.Level * Indent + Indent + (ImageOf(node) != null ? 18 : 0);
            Size size = TextRenderer.MeasureText(node.Text ?? "", Font);
            return new Rectangle(x, AutoScrollPosition.Y + row * RowHeight, size.Width + 4, RowHeight);
        }

        /// <summary>Called on every change of the nodes: sizes the scroll area and redraws.</summary>
        internal void Changed()
        {
            if (updating > 0)
                return;
            List<Node> rows = Rows();
            int width = 0;
            for (int i = 0; i < rows.Count; i++)
                width = Math.Max(width, TextBounds(rows[i], i).Right - AutoScrollPosition.X);
            AutoScrollMinSize = new Size(width, rows.Count * RowHeight);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<Node> rows = Rows();
            int h = RowHeight;
            for (int i = 0; i < rows.Count; i++)
            {
                Node node = rows[i];
                Rectangle text = TextBounds(node, i);
                if (text.Bottom < 0 || text.Top > ClientSize.Height)
                    continue;
                Color color = ForeColor;
                if (node == selectedNode)
                {
                    Rectangle mark = SelectionBoxStyle == eSelectionStyle.FullRowSelect ? new Rectangle(0, text.Top, ClientSize.Width, h) : text;
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, mark);
                    color = SystemColors.HighlightText;
                }
                int x = AutoScrollPosition.X + node.Level * Indent;
                if (node.HasChildNodes)
                {
                    Rectangle box = new Rectangle(x + 4, text.Top + (h - 9) / 2, 8, 8);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
                    e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                    if (!node.Expanded)
                        e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                }
                Image image = ImageOf(node);
                if (image != null)
                    e.Graphics.DrawImage(image, x + Indent, text.Top + (h - 16) / 2, 16, 16);
                TextRenderer.DrawText(e.Graphics, node.Text, Font, text, color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }

        /// <summary>A click on the expander toggles the node; elsewhere on a row it selects the node.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Node node = GetNodeAt(e.Location);
            if (node == null)
                return;
            int x = e.X - AutoScrollPosition.X - node.Level * Indent;
            if (node.HasChildNodes && x >= 0 && x < Indent)
            {
                node.Expanded = !node.Expanded;
                return;
            }
            SelectedNode = node;
            if (e.Button == MouseButtons.Left)
            {
                dragNode = node;
                dragStart = e.Location;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Node node = dragNode;
            dragNode = null;
            if (node != null && node == GetNodeAt(e.Location) && NodeClick != null)
                NodeClick(this, new TreeNodeMouseEventArgs(node));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Node node = GetNodeAt(e.Location);
            if (node != null && NodeDoubleClick != null)
                NodeDoubleClick(this, new TreeNodeMouseEventArgs(node));
        }

        /// <summary>
        /// Dragging a selected node past the drag size starts a drag of the Node itself, after
        /// BeforeNodeDragStart on this tree.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Size drag = SystemInformation.DragSize;
            if (dragNode == null || !DragDropEnabled || e.Button != MouseButtons.Left
                || (Math.Abs(e.X - dragStart.X) < drag.Width && Math.Abs(e.Y - dragStart.Y) < drag.Height))
                return;
            Node node = dragNode;
            dragNode = null;
            // A Cancel set by a BeforeNodeDragStart handler is not read here, so the drag starts
            // anyway; in AdvTree, cancelling this event stops the drag.
            OnBeforeNodeDragStart(node);
            DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link);
        }

        private static Node DraggedNode(DragEventArgs e)
        {
            return e.Data.GetData(typeof(Node)) as Node;
        }

        /// <summary>A node dragged in from another tree raises BeforeNodeDragStart on this tree too.</summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            Node node = DraggedNode(e);
            if (node != null && node.TreeControl != this)
                OnBeforeNodeDragStart(node);
            base.OnDragEnter(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (DraggedNode(e) != null)
                e.Effect = DragDropEffects.Move;
            base.OnDragOver(e);
        }

        /// <summary>
        /// BeforeNodeDrop comes first; unless it is cancelled the node moves under the node at the
        /// drop point, or to the roots.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            Node node = DraggedNode(e);
            if (node != null)
            {
                Node target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
                TreeDragDropEventArgs args = new TreeDragDropEventArgs();
                if (BeforeNodeDrop != null)
                    BeforeNodeDrop(this, args);
                for (Node up = target; up != null && !args.Cancel; up = up.Parent)
                    args.Cancel = up == node;
                if (!args.Cancel)
                    (target == null ? Nodes : target.Nodes).Add(node);
            }
            base.OnDragDrop(e);
        }

        private void OnBeforeNodeDragStart(Node node)
        {
            if (BeforeNodeDragStart != null)
                BeforeNodeDragStart(this, new AdvTreeNodeCancelEventArgs(node));
        }

        internal void OnBeforeExpand(Node node)
        {
            if (BeforeExpand != null)
                BeforeExpand(this, new AdvTreeNodeCancelEventArgs(node));
        }

        /// <summary>Puts a text box over the node's text: Enter or leaving commits, Escape cancels.</summary>
        internal void BeginEdit(Node node)
        {
            EndEdit(editNode, false);
            int row = Rows().IndexOf(node);
            if (row < 0)
                return;
            Rectangle bounds = TextBounds(node, row);
            editNode = node;
            editBox = new TextBox();
            editBox.Text = node.Text;
            editBox.SetBounds(bounds.X, bounds.Y, Math.Max(bounds.Width + 20, 100), bounds.Height);
            editBox.KeyDown += new KeyEventHandler(EditBox_KeyDown);
            editBox.Leave += new EventHandler(EditBox_Leave);
            Controls.Add(editBox);
            editBox.Focus();
            editBox.SelectAll();
        }

        private void EditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                EndEdit(editNode, e.KeyCode == Keys.Escape);
            }
        }

        private void EditBox_Leave(object sender, EventArgs e)
        {
            EndEdit(editNode, false);
        }

        /// <summary>A committed edit raises AfterCellEdit with the new text, then sets the node's Text.</summary>
        internal void EndEdit(Node node, bool cancelChanges)
        {
            if (editBox == null || node != editNode)
                return;
            TextBox box = editBox;
            editBox = null;
            editNode = null;
            Controls.Remove(box);
            if (!cancelChanges)
            {
                if (AfterCellEdit != null)
                    AfterCellEdit(this, new CellEditEventArgs(box.Text));
                node.Text = box.Text;
            }
            box.Dispose();
            Focus();
        }
    }
}
