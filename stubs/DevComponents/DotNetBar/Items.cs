// Stand-in for the DevComponents control library (a commercial library that can't be had here):
// the items that bars, ribbons and menus hold. Each item keeps its state and shows through one
// plain Windows Forms control (a button, label, check box, combo box or flow panel) that the bar
// holding it places; a button's sub-items open as a drop-down menu. Clicking an item raises its
// Click and then its Command's Executed, with the item as sender.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar
{
    public interface ICommandSource
    {
        Command Command { get; set; }
        object CommandParameter { get; set; }
    }

    /// <summary>The items of a bar, a ribbon or a container item.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
        }
    }

    public class BaseItem : Component, ICommandSource
    {
        static ToolTip tips;
        internal static ToolTip Tips { get { return tips ?? (tips = new ToolTip()); } }

        internal Control view;
        internal SubItemsCollection Owner;
        string text = "", tooltip;
        bool enabled = true, visible = true;
        Command command;

        public string Name { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
        public object CommandParameter { get; set; }
        public event EventHandler Click;

        public string Text
        {
            get { return text; }
            set { text = value; if (view != null) view.Text = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; if (view != null) view.Enabled = value; }
        }

        public virtual bool Visible
        {
            get { return visible; }
            set { visible = value; if (view != null) view.Visible = value; }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; if (view != null) Tips.SetToolTip(view, value); }
        }

        /// <summary>The command this item runs; the item follows its Enabled (and Checked). Null unbinds.</summary>
        public Command Command
        {
            get { return command; }
            set
            {
                if (command != null)
                    command.Items.Remove(this);
                command = value;
                if (value != null)
                {
                    value.Items.Add(this);
                    FollowCommand();
                }
            }
        }

        internal virtual void FollowCommand() { Enabled = command.Enabled; }

        /// <summary>Shows the item through the given control; a button-like control raises the item's Click.</summary>
        protected void SetView(Control control)
        {
            view = control;
            control.Text = text;
            control.Enabled = enabled;
            control.Visible = visible;
            if (tooltip != null)
                Tips.SetToolTip(control, tooltip);
            if (control is ButtonBase)
                control.Click += delegate { OnClick(); };
        }

        /// <summary>Puts the item's control into the control of the bar or container that holds it.</summary>
        internal virtual void Place(Control parent)
        {
            if (view != null && view.Parent == null)
                parent.Controls.Add(view);
        }

        protected internal virtual void OnClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
            if (command != null)
                command.Execute(this);
        }
    }

    public class ButtonItem : BaseItem
    {
        ContextMenuStrip menu;
        eImagePosition imagePosition;

        public ButtonItem()
        {
            SetView(new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true,
                TextImageRelation = TextImageRelation.ImageBeforeText });
        }

        CheckBox Box { get { return (CheckBox)view; } }

        public bool Checked { get { return Box.Checked; } set { Box.Checked = value; } }
        public Image Image { get { return Box.Image; } set { Box.Image = value; } }
        public Cursor Cursor { get { return Box.Cursor; } set { Box.Cursor = value; } }
        public eButtonStyle ButtonStyle { get; set; }
        public int SubItemsExpandWidth { get; set; }

        public eImagePosition ImagePosition
        {
            get { return imagePosition; }
            set
            {
                imagePosition = value;
                Box.TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }

        /// <summary>Whether the drop-down of the sub-items is open; false closes it.</summary>
        public bool Expanded
        {
            get { return menu != null && menu.Visible; }
            set
            {
                if (!value)
                {
                    if (menu != null)
                        menu.Close();
                    return;
                }
                menu = new ContextMenuStrip();
                AddMenuItems(menu.Items, SubItems);
                menu.Show(Box, new Point(0, Box.Height));
            }
        }

        static void AddMenuItems(ToolStripItemCollection menuItems, SubItemsCollection items)
        {
            foreach (BaseItem item in items)
            {
                if (!item.Visible)
                    continue;
                if (item is ItemContainer)
                {
                    AddMenuItems(menuItems, item.SubItems);
                    continue;
                }
                ButtonItem button = item as ButtonItem;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text, button != null ? button.Image : null);
                menuItem.Enabled = item.Enabled;
                if (item.SubItems.Count > 0)
                    AddMenuItems(menuItem.DropDownItems, item.SubItems);
                else
                    menuItem.Click += delegate { item.OnClick(); };
                menuItems.Add(menuItem);
            }
        }

        internal override void FollowCommand()
        {
            base.FollowCommand();
            Checked = Command.Checked;
        }

        protected internal override void OnClick()
        {
            if (SubItems.Count > 0)
                Expanded = true;
            else
                base.OnClick();
        }
    }

    public class Office2007StartButton : ButtonItem { }

    /// <summary>A tab of a RibbonControl: selecting it shows its Panel and hides the other tabs' panels.</summary>
    public class RibbonTabItem : ButtonItem
    {
        public RibbonPanel Panel { get; set; }

        public void Select()
        {
            foreach (BaseItem item in Owner != null ? (IEnumerable<BaseItem>)Owner : new BaseItem[] { this })
            {
                RibbonTabItem tab = item as RibbonTabItem;
                if (tab == null)
                    continue;
                tab.Checked = tab == this;
                if (tab.Panel != null)
                    tab.Panel.Visible = tab == this;
            }
            if (Panel != null)
                Panel.BringToFront();
        }

        protected internal override void OnClick()
        {
            Select();
            base.OnClick();
        }
    }

    /// <summary>A button that opens a colour dialog; the chosen colour runs the item.</summary>
    public class ColorPickerDropDown : ButtonItem
    {
        public Color SelectedColor { get; set; }

        protected internal override void OnClick()
        {
            using (ColorDialog dialog = new ColorDialog { Color = SelectedColor })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                SelectedColor = dialog.Color;
            }
            base.OnClick();
        }
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() { SetView(new Label { AutoSize = true, Margin = new Padding(3, 3, 6, 0) }); }

        public Color ForeColor { get { return view.ForeColor; } set { view.ForeColor = value; } }
    }

    public class CheckBoxItem : BaseItem
    {
        public CheckBoxItem() { SetView(new CheckBoxX { AutoSize = true }); }

        CheckBoxX Box { get { return (CheckBoxX)view; } }

        /// <summary>Radio-style items uncheck the other radio-style items of the same container.</summary>
        public eCheckBoxStyle CheckBoxStyle { get { return Box.CheckBoxStyle; } set { Box.CheckBoxStyle = value; } }
        public bool Checked { get { return Box.Checked; } set { Box.Checked = value; } }
        public CheckState CheckState { get { return Box.CheckState; } set { Box.CheckState = value; } }
    }

    /// <summary>Lays its sub-items out in a row, or in a column when vertical.</summary>
    public class ItemContainer : BaseItem
    {
        public ItemContainer()
        {
            SetView(new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink,
                WrapContents = false, Margin = Padding.Empty });
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public int ItemSpacing { get; set; }

        public eOrientation LayoutOrientation
        {
            get { return ((FlowLayoutPanel)view).FlowDirection == FlowDirection.TopDown ? eOrientation.Vertical : eOrientation.Horizontal; }
            set { ((FlowLayoutPanel)view).FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
        }

        internal override void Place(Control parent)
        {
            base.Place(parent);
            foreach (BaseItem item in SubItems)
                item.Place(view);
        }
    }

    public class GalleryContainer : ItemContainer { }

    /// <summary>
    /// Hosts a control. A control already placed in a bar's Controls keeps its place there; one
    /// with no parent is placed where the item stands.
    /// </summary>
    public class ControlContainerItem : BaseItem
    {
        Control control;

        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }

        public Control Control
        {
            get { return control; }
            set { control = value; if (value != null && !Visible) value.Visible = false; }
        }

        public override bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; if (control != null) control.Visible = value; }
        }

        internal override void Place(Control parent)
        {
            if (control != null && control.Parent == null)
                parent.Controls.Add(control);
        }
    }

    /// <summary>A drop-down list; picking an entry runs the item.</summary>
    public class ComboBoxItem : BaseItem
    {
        public ComboBoxItem()
        {
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.SelectionChangeCommitted += delegate { OnClick(); };
            SetView(combo);
        }

        public ComboBox.ObjectCollection Items { get { return ((ComboBox)view).Items; } }
        public object SelectedItem { get { return ((ComboBox)view).SelectedItem; } set { ((ComboBox)view).SelectedItem = value; } }
    }

    public class DockContainerItem : BaseItem { }
}

namespace DevComponents.Editors
{
    /// <summary>An entry of a ComboBoxItem; it shows its Text.</summary>
    public class ComboItem
    {
        public string Text { get; set; }

        public override string ToString() { return Text; }
    }
}
