// Stand-in for the DevComponents control library (a commercial library that can't be had here):
// the style, colour-scheme and theme types. They keep the values they are given and draw nothing
// special; the controls look like plain Windows Forms controls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { Flat, OrangeWithBackground, Office2007WithBackground }

    public enum eButtonStyle { Default, ImageAndText }

    public enum eImagePosition { Left, Top }

    public enum eCheckBoxStyle { CheckBox, RadioButton }

    public enum eDotNetBarStyle { Office2007, StyleManagerControlled }

    public enum eHorizontalItemsAlignment { Left, Center }

    public enum eVerticalItemsAlignment { Top, Middle }

    public enum eOrientation { Horizontal, Vertical }

    public enum eMenuVisibility { VisibleIfRecentlyUsed, VisibleAlways }

    public enum eTitleImagePosition { Left }

    public enum eBarType { Toolbar, StatusBar }

    public enum eStyle { VisualStudio2010Blue, Office2010Silver }

    public class StyleManager : Component
    {
        public StyleManager() { }

        public StyleManager(IContainer container) { container.Add(this); }

        public eStyle ManagerStyle { get; set; }
        public MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    public static class RibbonPredefinedColorSchemes
    {
        // Colour tables are not drawn here, so a new tint changes nothing on the form.
        public static void ChangeOffice2007ColorTable(Form form, eOffice2007ColorScheme scheme, Color baseColor) { }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Silver, Black, VistaGlass }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    // Only imported by the Editor, never used: a namespace needs one type to exist in the assembly.
    public static class NamespacePlaceholder { }
}
