// Stand-in for the DevComponents control library (a commercial library that can't be had here):
// TabStrip, the tab bar of an MDI parent. Given the parent in MdiForm, it shows one tab per MDI
// child in the order of MdiChildren, named by the child's Text; clicking a tab or setting
// SelectedTab activates its child, and a closed child loses its tab. Removing a tab leaves its
// child open.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabItem : ToolStripButton
    {
        /// <summary>The MDI child form this tab stands for.</summary>
        public Control AttachedControl { get; set; }
    }

    public class TabStrip : ToolStrip
    {
        Form mdiForm;

        public TabStrip() { GripStyle = ToolStripGripStyle.Hidden; }

        /// <summary>The tabs, all TabItems.</summary>
        public ToolStripItemCollection Tabs { get { return Items; } }

        /// <summary>The MDI parent whose children the tabs follow.</summary>
        public Form MdiForm
        {
            get { return mdiForm; }
            set { mdiForm = value; value.MdiChildActivate += MdiChildActivated; }
        }

        public TabItem SelectedTab
        {
            get
            {
                foreach (TabItem tab in Items)
                    if (tab.Checked)
                        return tab;
                return null;
            }
            set
            {
                Check(value);
                Form child = value.AttachedControl as Form;
                if (child != null)
                    child.Activate();
            }
        }

        public int SelectedTabIndex { get { return Items.IndexOf(SelectedTab); } }

        void Check(TabItem selected)
        {
            foreach (TabItem tab in Items)
                tab.Checked = tab == selected;
        }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            SelectedTab = (TabItem)e.ClickedItem;
            base.OnItemClicked(e);
        }

        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            if (SelectedTab == null && Items.Count > 0)
                Check((TabItem)Items[0]);
            base.OnItemRemoved(e);
        }

        void MdiChildActivated(object sender, EventArgs e)
        {
            Form child = mdiForm.ActiveMdiChild;
            if (child == null)
                return;
            TabItem found = null;
            foreach (TabItem tab in Items)
                if (tab.AttachedControl == child)
                    found = tab;
            if (found == null)
            {
                TabItem tab = new TabItem { Text = child.Text, AttachedControl = child };
                child.TextChanged += delegate { tab.Text = child.Text; };
                child.FormClosed += delegate { if (Items.Contains(tab)) Items.Remove(tab); };
                Items.Insert(Math.Min(Array.IndexOf(mdiForm.MdiChildren, child), Items.Count), tab);
                found = tab;
            }
            Check(found);
        }
    }
}
