// Stand-in for the DevComponents control library (a commercial library that can't be had here):
// the forms, buttons, labels, text and check boxes and panels, each a plain Windows Forms control
// of the nearest kind. Styles are kept and not drawn; a radio-style CheckBoxX unchecks its radio
// siblings, and a GroupPanel shows its Text as a caption.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Most classes here are empty subclasses or add style properties that are only stored. ButtonX
    /// sends its Tooltip to the same shared ToolTip that bar items use. A radio-style CheckBoxX
    /// turns off AutoCheck and checks itself on click. When checked, it unchecks every other
    /// radio-style CheckBoxX under the same parent and draws a round mark over the square box.
    /// GroupPanel paints a one-pixel border. When its Text is set to something non-empty, it keeps
    /// an 18-pixel top padding and draws the caption there.
    /// </summary>
    public class Office2007Form : Form { }

    public class Office2007RibbonForm : Form { }

    public class ButtonX : Button
    {
        string tooltip;

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; BaseItem.Tips.SetToolTip(this, value); }
        }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class PanelEx : Panel { }

    public class RibbonPanel : Panel
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    public class DockSite : Panel { }

    public class ExpandableSplitter : Splitter { }

    public class SuperTooltip : Component { }
}

namespace DevComponents.DotNetBar.Ribbon
{
    public class RibbonClientPanel : Panel
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    public class CheckBoxX : CheckBox
    {
        eCheckBoxStyle checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public object CheckValue { get; set; }

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return checkBoxStyle; }
            set { checkBoxStyle = value; AutoCheck = !IsRadio; Invalidate(); }
        }

        bool IsRadio { get { return checkBoxStyle == eCheckBoxStyle.RadioButton; } }

        protected override void OnClick(System.EventArgs e)
        {
            if (IsRadio)
                Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            if (IsRadio && Checked && Parent != null)
                foreach (Control c in Parent.Controls)
                {
                    CheckBoxX other = c as CheckBoxX;
                    if (other != null && other != this && other.IsRadio)
                        other.Checked = false;
                }
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsRadio)
                return;
            // A round mark over the square box, as a radio button shows.
            Rectangle box = new Rectangle(0, (Height - 13) / 2, 13, 13);
            using (Brush back = new SolidBrush(BackColor.A == 0 && Parent != null ? Parent.BackColor : BackColor))
                e.Graphics.FillRectangle(back, box);
            RadioButtonRenderer.DrawRadioButton(e.Graphics, box.Location,
                Checked ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal);
        }
    }

    public class GroupPanel : Panel
    {
        const int CaptionHeight = 18;

        public GroupPanel() { ResizeRedraw = true; }

        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public eTitleImagePosition TitleImagePosition { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Padding = new Padding(1, string.IsNullOrEmpty(value) ? 1 : CaptionHeight, 1, 1);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            if (string.IsNullOrEmpty(Text))
                return;
            Rectangle caption = new Rectangle(1, 1, Width - 2, CaptionHeight - 1);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
