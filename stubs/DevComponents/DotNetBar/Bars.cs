// Stand-in for the DevComponents control library (a commercial library that can't be had here):
// Bar, RibbonBar and RibbonControl. A bar is a panel that lays the controls of its items out in a
// flow behind the controls placed on it directly; a ribbon bar shows its Text as a title below;
// a ribbon control shows its items (tabs, buttons) in a strip above its panels.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public class Bar : Panel, ISupportInitialize
    {
        /// <summary>Holds the controls of the items.</summary>
        protected readonly FlowLayoutPanel ItemPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };

        public Bar() { Controls.Add(ItemPanel); }

        public SubItemsCollection Items { get; } = new SubItemsCollection();
        public bool AntiAlias { get; set; }
        public bool Stretch { get; set; }
        public eBarType BarType { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnCreateControl()
        {
            // Last in the z-order: it is docked first, and the controls placed directly stay above it.
            ItemPanel.SendToBack();
            foreach (BaseItem item in Items)
                item.Place(ItemPanel);
            base.OnCreateControl();
        }
    }

    public class RibbonBar : Bar
    {
        readonly Label title = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Visible = false };

        public RibbonBar() { Controls.Add(title); }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public bool AutoOverflowEnabled { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
        public int ItemSpacing { get; set; }

        public eOrientation LayoutOrientation
        {
            get { return ItemPanel.FlowDirection == FlowDirection.TopDown ? eOrientation.Vertical : eOrientation.Horizontal; }
            set { ItemPanel.FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            title.Text = Text;
            title.Visible = Text != "";
            base.OnTextChanged(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            title.SendToBack();
        }
    }

    /// <summary>
    /// The ribbon: its Items (RibbonTabItems, whose Panel is a RibbonPanel added to Controls, and
    /// other items) show in a strip on top; a tab's Select() shows its panel.
    /// </summary>
    public class RibbonControl : Bar
    {
        public RibbonControl()
        {
            ItemPanel.Dock = DockStyle.Top;
            ItemPanel.AutoSize = true;
        }

        public eOffice2007ColorScheme Office2007ColorTable { get; set; }
    }
}
