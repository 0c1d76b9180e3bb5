/*
 * Declares the controls, commands and small pieces of state behind a ribbon-style editor window,
 * plus the disposal step that releases its designer-created components. The ribbon has a site-edit
 * tab and a course-edit tab. Their clipboard, font, paragraph, insert and heading groups appear
 * twice as separate instances, the second set suffixed with 2 or a. Around them sit a navigation
 * tree, dock sites and bars, file dialogs, labels, text boxes and a set of DotNetBar Command
 * objects. Beyond the controls, the shared state is an edit-tab index, an HTML document reference,
 * two remembered tree nodes and one public flag.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using CommonLib;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using mshtml;
using DataGridView = System.Windows.Forms.DataGridView;
using Keys = System.Windows.Forms.Keys;
using Point = System.Drawing.Point;
using Timer = System.Windows.Forms.Timer;
using WebBrowser = System.Windows.Forms.WebBrowser;

namespace CourseEditor
{
    public partial class eCourseMaker : Office2007RibbonForm 
    {
        /// <summary>
        /// Integer index of the edit tab in use; as an unassigned field it starts at 0, so code
        /// reading it before any assignment sees the first index.
        /// </summary>
        private int _CurrentEditTab;
        private ButtonItem buttonItem10;      

        /// <summary>
        /// Nine combo entries declared together; this declaration alone does not attach them to any
        /// combo box, so their owner must be found where they are added to an Items collection.
        /// </summary>
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private ItemContainer itemContainer9;
        private ButtonItem buttonItem16;
        private ButtonItem buttonItem17;
        private ButtonItem buttonItem19;
        private ItemContainer itemContainer8;
        private ButtonItem buttonItem15;
        private DockContainerItem dockContainerItem1;
        private DockContainerItem dockContainerItem2;
        private DockContainerItem dockContainerItem3;
        private DockSite dockSite10;
        private DockSite dockSite9;
        private DockContainerItem dockContainerItem4;
        private DockContainerItem dockContainerItem7;
        private DockContainerItem dockContainerItem5;
        /// <summary>
        /// Bar and ribbon hosts; the RibbonBar fields that follow are the groups shown inside the
        /// ribbon panels.
        /// </summary>
        private Bar MainBar;
        private RibbonControl ribbonControl1;
        private RibbonPanel ribbonPanel1;
        private RibbonBar ribbonBar6;
        private ItemContainer itemContainer18;
        /// <summary>
        /// Insert-group buttons of the first ribbon set; the same six actions exist again as the
        /// 2-suffixed buttons, and because they are distinct objects, each handler or enabled state
        /// must be wired for both sets.
        /// </summary>
        private ButtonItem buttonHyperlink;
        private ButtonItem buttonPicture;
        private ButtonItem buttonAudio;
        private ButtonItem buttonMedia;
        private ButtonItem buttonSwf;
        private ButtonItem buttonTable;
        private RibbonBar ribbonBar4;
        private ItemContainer itemContainer15;
        private ItemContainer itemContainer16;
        private ButtonItem buttonAlignLeft;
        private ButtonItem buttonAlignCenter;
        private ButtonItem buttonAlignRight;
        private ButtonItem buttonAlignJustify;
        private RibbonBar ribbonBar3;
        private ItemContainer itemContainer10;
        private ItemContainer itemContainer11;
        private ItemContainer itemContainer13;
        /// <summary>
        /// Font name and size pickers; the seven entries comboItem10 to comboItem16 are declared
        /// next to them, and the course-edit tab has its own comboFont2, comboFontSize2 and seven
        /// more entries.
        /// </summary>
        private DevComponents.DotNetBar.ComboBoxItem comboFont;
        private DevComponents.DotNetBar.ComboBoxItem comboFontSize;
        private DevComponents.Editors.ComboItem comboItem10;
        private DevComponents.Editors.ComboItem comboItem11;
        private DevComponents.Editors.ComboItem comboItem12;
        private DevComponents.Editors.ComboItem comboItem13;
        private DevComponents.Editors.ComboItem comboItem14;
        private DevComponents.Editors.ComboItem comboItem15;
        private DevComponents.Editors.ComboItem comboItem16;
        private ItemContainer itemContainer12;
        private ItemContainer itemContainer14;
        private ButtonItem buttonFontBold;
        private ButtonItem buttonFontItalic;
        private ButtonItem buttonFontUnderline;
        private ButtonItem buttonSup;
        private ButtonItem buttonSub;
        /// <summary>
        /// Colour pickers for text colour and the second colour option, one pair per ribbon set.
        /// </summary>
        private ColorPickerDropDown buttonTextColor;
        private ColorPickerDropDown buttonTextBlackColor;
        private RibbonBar ribbonBar2;
        private ItemContainer itemContainer19;
        private ButtonItem buttonPaste;
        private ItemContainer itemContainer20;
        private ButtonItem buttonCut;
        private ButtonItem buttonCopy;
        private ButtonItem buttonDelete;
        private RibbonBar ribbonBar1;
        private ItemContainer itemContainer5;
        /// <summary>
        /// Tree-editing buttons for adding a child node, deleting a node and moving a node up or
        /// down, followed by the save-navigation button.
        /// </summary>
        private ButtonItem BtnAddSubNode;
        private ButtonItem BtnDelNode;
        private ItemContainer itemContainer6;
        private ButtonItem BtnMoveTop;
        private ButtonItem BtnMovebottom;
        private ItemContainer itemContainer7;
        private ButtonItem BtnSaveSiteNav;
        /// <summary>
        /// Ribbon tab for site editing; ribbonTabCourseEdit further down is its counterpart for
        /// course editing.
        /// </summary>
        private RibbonTabItem ribbonTabSiteEdit;
        /// <summary>
        /// Office 2007 style application button whose menu containers hold the new-site, open-site
        /// and exit items declared next.
        /// </summary>
        private Office2007StartButton btnSite;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer2;
        private ItemContainer itemContainer3;
        private ButtonItem btnNewSite;
        private ButtonItem buttonOpenSite;
        private ItemContainer itemContainer4;
        private ButtonItem btnExit;
        private ButtonItem TsbtnNewProject;
        private ButtonItem btnOpenSite;
       
        /// <summary>
        /// Undo and redo items; their effect depends on the handlers attached to them, not on these
        /// declarations.
        /// </summary>
        private ButtonItem btnUndo;
        private ButtonItem btnRedo;
        private DockContainerItem dockContainerItem6;
        private ButtonItem bContextMenu;
        private ButtonItem bLargeIcons;
        private ButtonItem bSmallIcons;
        private ButtonItem bRemoveItem;       
        private GroupPanel groupPanel1;
        private RibbonBar ribbonBar5;
        private GalleryContainer galleryContainer1;
        private ButtonItem buttonH1;
        private ButtonItem buttonH2;
        private ButtonItem buttonH3;
        private Bar NavigationBar;
        private LabelItem lableNavName;
        private ItemContainer itemContainer21;
        private ButtonItem buttonItem9;
        private ButtonItem buttonItem8;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Navigation tree with four declared nodes and one connector; node1 to node4 exist as
        /// fields, so code can reach them directly instead of searching the tree.
        /// </summary>
        private DevComponents.AdvTree.AdvTree tvCourseNav;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.Node node3;
        private DevComponents.AdvTree.Node node4;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;      
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private RibbonBar ribbonBar7;
        /// <summary>
        /// Text box for a node name, followed by a file-path box and a browse button that sit in
        /// the same ribbon containers.
        /// </summary>
        private TextBoxX txtNodeName;
        private ItemContainer itemContainer22;
        private ItemContainer itemContainer23;
        private LabelItem labelItem1;
        private ExpandableSplitter expandableSplitter1;
        private TextBoxX txtFilePath;
        private ButtonX btnBrowser;       
        private ControlContainerItem controlContainerItem1;        
        private ItemContainer itemContainer24;
        private ItemContainer itemContainer25;
        private LabelItem labelLink;
        private ControlContainerItem controlContainerItem2;
        private ControlContainerItem controlContainerItem5;
        private ControlContainerItem controlContainerItem6;
        private ControlContainerItem controlContainerItem7;
        private ControlContainerItem controlContainerItem8;
        private ButtonItem NewHtmlButton;
        private ButtonItem btnOpenHtml;
        private ButtonItem btnSaveHtml;
        /// <summary>
        /// Dialogs for choosing an HTML file to open and a target to save to, shared by every open
        /// or save entry point.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;       

        /// <summary>
        /// DotNetBar Command objects; one Command can be assigned to several items so each of them
        /// runs the same Executed handler, which keeps duplicated buttons in step.
        /// </summary>
        private DevComponents.DotNetBar.Command AppCommandOpenHtml;
        private DevComponents.DotNetBar.Command AppCommandNewHtml;
        private DevComponents.DotNetBar.Command AppCommandSaveHtml;
        /// <summary>
        /// Image list for the tree; node images are looked up in it by index or key, so reordering
        /// images changes node icons.
        /// </summary>
        private ImageList siteImageList;
        private DevComponents.DotNetBar.Command AppCommandAddNode;
        private DevComponents.DotNetBar.Command AppCommandDeleteNode;
        private ItemContainer itemContainer28;
        private ItemContainer itemContainer27;
        private DevComponents.DotNetBar.Command AppCommandNodeSetUp;
        private DevComponents.DotNetBar.Command AppCommandNodeSetDown;
        private ButtonX btnUpdate;
        private ItemContainer itemContainer26;
        private ControlContainerItem controlContainerItem3;
        /// <summary>
        /// Secondary bar holding edit, view and refresh items for the model, with
        /// AppCommandEditModel and AppCommandViewModel declared as matching commands.
        /// </summary>
        private Bar ModelBar;
        private ButtonItem btnEditModel;
        private ButtonItem btnViewModel;
        private ButtonItem btnRefesh;
        private DevComponents.DotNetBar.Command CommandTheme;
        private DevComponents.DotNetBar.Command AppCommandSaveNav;
        /// <summary>
        /// Super tooltip provider; its tooltips are attached to items at run time or in
        /// initialisation.
        /// </summary>
        private SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.Command AppCommandEditModel;
        private DevComponents.DotNetBar.Command AppCommandViewModel;
        private RibbonPanel ribbonPanel2;
        private DevComponents.Editors.ComboItem comboItem17;
        private DevComponents.Editors.ComboItem comboItem18;
        private DevComponents.Editors.ComboItem comboItem19;
        private DevComponents.Editors.ComboItem comboItem20;
        private DevComponents.Editors.ComboItem comboItem21;
        private DevComponents.Editors.ComboItem comboItem22;
        private DevComponents.Editors.ComboItem comboItem23;
        /// <summary>
        /// Course-edit tab; the ribbonBar8 to ribbonBar14 fields below form its second copy of the
        /// editing groups.
        /// </summary>
        private RibbonTabItem ribbonTabCourseEdit;
        private ButtonItem buttonItem1;
        private ButtonItem buttonItem2;
        private ButtonItem buttonItem3;
        private ButtonItem buttonItem4;
        private ButtonItem buttonItem18;
        private RibbonBar ribbonBar14;
        private ItemContainer itemContainer38;
        private ButtonItem BtnDelNode2;
        private ItemContainer itemContainer39;
        private ButtonItem BtnMoveTop2;
        private ButtonItem BtnMovebottom2;
        private RibbonBar ribbonBar8;
        private GalleryContainer galleryContainer2;
        private ButtonItem buttonH1a;
        private ButtonItem buttonH2a;
        private ButtonItem buttonH3a;
        private RibbonBar ribbonBar10;
        private ItemContainer itemContainer17;
        private ButtonItem buttonHyperlink2;
        private ButtonItem buttonPicture2;
        private ButtonItem buttonAudio2;
        private ButtonItem buttonMedia2;
        private ButtonItem buttonSwf2;
        private ButtonItem buttonTable2;
        private RibbonBar ribbonBar11;
        private ItemContainer itemContainer29;
        private ItemContainer itemContainer30;
        private ButtonItem buttonAlignLeft2;
        private ButtonItem buttonAlignCenter2;
        private ButtonItem buttonAlignRight2;
        private ButtonItem buttonAlignJustify2;
        private RibbonBar ribbonBar12;
        private ItemContainer itemContainer31;
        private ItemContainer itemContainer32;
        private ItemContainer itemContainer33;
        private DevComponents.DotNetBar.ComboBoxItem comboFont2;
        private DevComponents.DotNetBar.ComboBoxItem comboFontSize2;
        private DevComponents.Editors.ComboItem comboItem24;
        private DevComponents.Editors.ComboItem comboItem25;
        private DevComponents.Editors.ComboItem comboItem26;
        private DevComponents.Editors.ComboItem comboItem27;
        private DevComponents.Editors.ComboItem comboItem28;
        private DevComponents.Editors.ComboItem comboItem29;
        private DevComponents.Editors.ComboItem comboItem30;
        /// <summary>
        /// Declared as an ItemContainer, not a ButtonItem, so it is a layout grouping despite its
        /// name and offers no click behaviour of its own.
        /// </summary>
        private ItemContainer buttonFontB;
        private ItemContainer itemContainer35;
        private ButtonItem buttonFontBold2;
        private ButtonItem buttonFontItalic2;
        private ButtonItem buttonFontUnderline2;
        private ButtonItem buttonSup2;
        private ButtonItem buttonSub2;
        private ColorPickerDropDown buttonTextColor2;
        private ColorPickerDropDown buttonTextBlackColor2;
        private RibbonBar ribbonBar13;
        private ItemContainer itemContainer36;
        private ButtonItem buttonPaste2;
        private ItemContainer itemContainer37;
        private ButtonItem buttonCut2;
        private ButtonItem buttonCopy2;
        private ButtonItem buttonDelete2;
        private RibbonBar ribbonBar9;
        /// <summary>
        /// Buttons for adding and importing the item type the names refer to, paired with
        /// AppCommandAddKnowledge and AppCommandImportKnowledge.
        /// </summary>
        private ButtonItem btnAddKnowledge;
        private ButtonItem btnImportKnowledge;
        private ItemContainer itemContainer34;
        private ButtonItem BtnSaveSiteNav2;
        /// <summary>
        /// Three further add-node buttons on the course-edit tab; each is a separate instance that
        /// needs its own wiring or a shared Command.
        /// </summary>
        private ButtonItem BtnAddSubNode2;
        private ButtonItem BtnAddSubNode3;
        private ButtonItem BtnAddSubNode4;
        private DevComponents.DotNetBar.Command AppCommandAddKnowledge;
        private DevComponents.DotNetBar.Command AppCommandImportKnowledge;
        /// <summary>
        /// Tab strip on a background panel, available to show one tab per open document.
        /// </summary>
        private DevComponents.DotNetBar.TabStrip tabStripFile;
        private PanelEx panelBg;
        /// <summary>
        /// Instance of CommonLib.CheckDog kept by the form; the public resultCheckDog flag beside
        /// it starts false and is the only public field in this part of the class, so any code
        /// holding the form can read or overwrite it.
        /// </summary>
        private CommonLib.CheckDog checkDog;
        public bool resultCheckDog = false;
        /// <summary>
        /// Style manager that can apply one colour scheme across all DotNetBar controls of the form
        /// at once.
        /// </summary>
        private StyleManager styleManager1;
        private ButtonItem btnCourseBrowser;
        /// <summary>
        /// Identifier text box with its label, followed by two check box items and labels that
        /// display a course path and a type value.
        /// </summary>
        private TextBoxX txtIdentifier;
        private ItemContainer itemContainer41;
        private LabelItem labelItem3;
        private ControlContainerItem controlContainerItem4;
        private ItemContainer itemContainer40;
        private LabelItem labelItem2;
        private CheckBoxItem ScoCheckBox;
        private CheckBoxItem chbAsset;
        private LabelItem labelItem4;
        private LabelItem labCoursePath;
        private LabelItem labelItem5;
        private LabelItem labScormType;
        /// <summary>
        /// Commands for the course browser and the about action, each of which can drive more than
        /// one item.
        /// </summary>
        private DevComponents.DotNetBar.Command AppCommand_CourseBrowser;
        private ButtonItem buttonItem5;
        private DevComponents.DotNetBar.Command App_CommandAbout;

        #region CourseBrowser
        /// <summary>
        /// MSHTML document interface used to work with a loaded HTML page through COM; it is null
        /// until assigned, so calls through it need a loaded document first.
        /// </summary>
        private mshtml.IHTMLDocument2 docHtml;
        #endregion

        #region 当前选中的节点
        /// <summary>
        /// Two independent node references, one per selection context; both start null, so code
        /// acting on a selection must handle the case where nothing has been chosen yet.
        /// </summary>
        private DevComponents.AdvTree.Node select_node;
        private DevComponents.AdvTree.Node CourseSelect_node;
        #endregion       

        /// <summary>
        /// Container for designer-created components such as dialogs, image lists and tooltips; it
        /// may be null, which Dispose checks for.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region Dispose
        /// <summary>
        /// When disposing is true and the container exists, every component registered in it is
        /// released; when disposing is false, managed objects are left alone; base.Dispose always
        /// runs last so the form's own handle and controls are torn down after its components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
