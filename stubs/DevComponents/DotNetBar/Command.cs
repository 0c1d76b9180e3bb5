// Stand-in for the DevComponents control library (a commercial library that can't be had here):
// Command, an action that items are bound to. Its Enabled and Checked show on every bound item;
// an item that is clicked raises Executed with itself as sender.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class Command : Component
    {
        internal readonly List<BaseItem> Items = new List<BaseItem>();
        bool enabled = true, isChecked;

        public Command() { }

        public Command(IContainer container) { container.Add(this); }

        public string Name { get; set; }
        public event EventHandler Executed;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Follow(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Follow(); }
        }

        void Follow()
        {
            foreach (BaseItem item in Items)
                item.FollowCommand();
        }

        internal void Execute(BaseItem item)
        {
            if (Executed != null)
                Executed(item, EventArgs.Empty);
        }
    }
}
