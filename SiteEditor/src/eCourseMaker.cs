/*
 * Holds part of the editor's main ribbon form: the fields for its ribbon controls and commands, a
 * little editing state, the constructor, and the handling of MDI child activation. The constructor
 * first calls DetectDog on a new CheckDog and keeps the result in resultCheckDog. It then
 * subscribes to MdiChildActivate, builds the controls with InitializeComponent, and selects the
 * site editing tab. Each time an MDI child is activated or closed, MdiChildActivated runs
 * EnableFileItems and then BindDocumentCommands. EnableFileItems enables the save command only
 * while a child is active, and hands CurrentEditTab to the child when it is an HtmlEditer.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.Editors;
using System.Collections;
using System.Data;
using CommonLib;
using BLL;
using mshtml;
using System.Xml;
using System.Security.Cryptography;

namespace SiteEditor
{
    /// <summary>
    /// 课件编辑器
    /// </summary>
    public partial class eCourseMaker : Office2007RibbonForm
    {
        /// <summary>
        /// Backing field for CurrentEditTab; it starts at 0 until something assigns the property.
        /// </summary>
        private int _CurrentEditTab;
        /// <summary>
        /// The property has no validation, so any int is accepted. Its value reaches an HtmlEditer
        /// only when EnableFileItems runs on a later activation. Setting it while an editor is
        /// already active does not change that editor's m_CurrentTab until the next activation or
        /// close event.
        /// </summary>
        public int CurrentEditTab
        {
            // Returns the stored value unchanged.
            get { return _CurrentEditTab; }
            // Stores the value as given; no range check and no change notification are raised
            // here.
            set { _CurrentEditTab = value; }
        }

        /// <summary>
        /// Created once with the form and never reassigned here. Being a non-generic ArrayList, its
        /// elements come back as object and need a cast when read.
        /// </summary>
        private ArrayList SiteTabDoc = new ArrayList();
        /// <summary>
        /// Same construction as SiteTabDoc: one list per form instance, created empty at
        /// construction, elements typed as object.
        /// </summary>
        private ArrayList CourseTabDoc = new ArrayList();

        #region 私有变量
        /// <summary>
        /// 当前工作目录
        /// </summary>
        private string _BaseDir = string.Empty;

        // The constant color scheme for the active application
        private DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme m_BaseColorScheme = DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.VistaGlass;
        /// <summary>
        /// Starts as an empty string rather than null, so string calls on it are valid before any
        /// site is chosen.
        /// </summary>
        private string m_CurrentSiteConfigPath = string.Empty;
        /// <summary>
        /// Assigned in the constructor before InitializeComponent, so it is set before any control
        /// exists.
        /// </summary>
        private CommonLib.CheckDog checkDog;
        /// <summary>
        /// Public so other code can read the outcome. It defaults to false and is overwritten once
        /// in the constructor by the value DetectDog returns.
        /// </summary>
        public bool resultCheckDog = false;
        /// <summary>
        /// Holds an mshtml document interface; nothing here assigns it, so it is null until other
        /// code does.
        /// </summary>
        private mshtml.IHTMLDocument2 docHtml;
        /// <summary>
        /// Null until a node is stored; code that reads it must allow for the null case.
        /// </summary>
        private DevComponents.AdvTree.Node select_node;
        /// <summary>
        /// Kept separately from select_node, so the two trees can each track their own selection;
        /// like select_node it is null until assigned.
        /// </summary>
        private DevComponents.AdvTree.Node CourseSelect_node;
        /// <summary>
        /// No initializer, so it is null, not empty, until assigned.
        /// </summary>
        private string firstTabName;
        /// <summary>
        /// Public counter that starts at 0; nothing in this part of the class changes it.
        /// </summary>
        public int NavCount = 0;
        /// <summary>
        /// An empty XmlDocument is created with the form, so the field is never null, though it has
        /// no content until something loads into it.
        /// </summary>
        private System.Xml.XmlDocument docimsmanifest = new System.Xml.XmlDocument();
        #endregion

        #region 窗体控件
        /// <summary>
        /// Standard container for components that need disposal; null until InitializeComponent
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonItem buttonItem10;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private DevComponents.DotNetBar.ItemContainer itemContainer9;
        private DevComponents.DotNetBar.ButtonItem buttonItem16;
        private DevComponents.DotNetBar.ButtonItem buttonItem17;
        private DevComponents.DotNetBar.ButtonItem buttonItem19;
        private DevComponents.DotNetBar.ItemContainer itemContainer8;
        private DevComponents.DotNetBar.ButtonItem buttonItem15;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem3;
        private DevComponents.DotNetBar.DockSite dockSite10;
        private DevComponents.DotNetBar.DockSite dockSite9;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem4;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem7;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem5;
        private DevComponents.DotNetBar.Bar bar1;
        /// <summary>
        /// Top-level ribbon that hosts the panels, tabs and the bars declared below.
        /// </summary>
        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar6;
        private DevComponents.DotNetBar.ItemContainer itemContainer18;
        private DevComponents.DotNetBar.ButtonItem buttonHyperlink;
        private DevComponents.DotNetBar.ButtonItem buttonPicture;
        private DevComponents.DotNetBar.ButtonItem buttonAudio;
        private DevComponents.DotNetBar.ButtonItem buttonMedia;
        private DevComponents.DotNetBar.ButtonItem buttonSwf;
        private DevComponents.DotNetBar.ButtonItem buttonTable;
        private DevComponents.DotNetBar.RibbonBar ribbonBar4;
        private DevComponents.DotNetBar.ItemContainer itemContainer15;
        private DevComponents.DotNetBar.ItemContainer itemContainer16;
        private DevComponents.DotNetBar.ButtonItem buttonAlignLeft;
        private DevComponents.DotNetBar.ButtonItem buttonAlignCenter;
        private DevComponents.DotNetBar.ButtonItem buttonAlignRight;
        private DevComponents.DotNetBar.ButtonItem buttonAlignJustify;
        private DevComponents.DotNetBar.RibbonBar ribbonBar3;
        private DevComponents.DotNetBar.ItemContainer itemContainer10;
        private DevComponents.DotNetBar.ItemContainer itemContainer11;
        private DevComponents.DotNetBar.ItemContainer itemContainer13;
        /// <summary>
        /// Font name and size pickers for the first editing tab; comboItem10 to comboItem16 appear
        /// to be their entries.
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
        private DevComponents.DotNetBar.ItemContainer itemContainer12;
        private DevComponents.DotNetBar.ItemContainer itemContainer14;
        private DevComponents.DotNetBar.ButtonItem buttonFontBold;
        private DevComponents.DotNetBar.ButtonItem buttonFontItalic;
        private DevComponents.DotNetBar.ButtonItem buttonFontUnderline;
        private DevComponents.DotNetBar.ButtonItem buttonSup;
        private DevComponents.DotNetBar.ButtonItem buttonSub;
        private DevComponents.DotNetBar.ColorPickerDropDown buttonTextColor;
        private DevComponents.DotNetBar.ColorPickerDropDown buttonTextBlackColor;
        private DevComponents.DotNetBar.RibbonBar ribbonBar2;
        private DevComponents.DotNetBar.ItemContainer itemContainer19;
        private DevComponents.DotNetBar.ButtonItem buttonPaste;
        private DevComponents.DotNetBar.ItemContainer itemContainer20;
        private DevComponents.DotNetBar.ButtonItem buttonCut;
        private DevComponents.DotNetBar.ButtonItem buttonCopy;
        private DevComponents.DotNetBar.ButtonItem buttonDelete;
        /// <summary>
        /// Ribbon bar for the navigation tree: adding and deleting nodes, moving them up and down,
        /// and saving the navigation.
        /// </summary>
        private DevComponents.DotNetBar.RibbonBar ribbonBar1;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ButtonItem BtnAddSubNode;
        private DevComponents.DotNetBar.ButtonItem BtnDelNode;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private DevComponents.DotNetBar.ButtonItem BtnMoveTop;
        private DevComponents.DotNetBar.ButtonItem BtnMovebottom;
        private DevComponents.DotNetBar.ItemContainer itemContainer7;
        private DevComponents.DotNetBar.ButtonItem BtnSaveSiteNav;
        /// <summary>
        /// This tab is selected at the end of the constructor, so it is the tab shown when the form
        /// first opens.
        /// </summary>
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabSiteEdit;
        private DevComponents.DotNetBar.Office2007StartButton btnSite;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ButtonItem btnNewSite;
        private DevComponents.DotNetBar.ButtonItem buttonOpenSite;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.ButtonItem btnExit;
        private DevComponents.DotNetBar.ButtonItem TsbtnNewProject;
        private DevComponents.DotNetBar.ButtonItem btnOpenSite;
        private DevComponents.DotNetBar.ButtonItem btnUndo;
        private DevComponents.DotNetBar.ButtonItem btnRedo;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem6;
        private DevComponents.DotNetBar.ButtonItem bContextMenu;
        private DevComponents.DotNetBar.ButtonItem bLargeIcons;
        private DevComponents.DotNetBar.ButtonItem bSmallIcons;
        private DevComponents.DotNetBar.ButtonItem bRemoveItem;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar5;
        private DevComponents.DotNetBar.GalleryContainer galleryContainer1;
        private DevComponents.DotNetBar.ButtonItem buttonH1;
        private DevComponents.DotNetBar.ButtonItem buttonH2;
        private DevComponents.DotNetBar.ButtonItem buttonH3;
        /// <summary>
        /// Bar whose label, lableNavName, is a place to show a navigation name.
        /// </summary>
        private DevComponents.DotNetBar.Bar NavBar;
        private DevComponents.DotNetBar.LabelItem lableNavName;
        private DevComponents.DotNetBar.ItemContainer itemContainer21;
        private DevComponents.DotNetBar.ButtonItem buttonItem9;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar7;
        private DevComponents.DotNetBar.Controls.TextBoxX txtNodeName;
        private DevComponents.DotNetBar.ItemContainer itemContainer22;
        private DevComponents.DotNetBar.ItemContainer itemContainer23;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFilePath;
        private DevComponents.DotNetBar.ButtonX btnBrowser;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ItemContainer itemContainer24;
        private DevComponents.DotNetBar.ItemContainer itemContainer25;
        private DevComponents.DotNetBar.LabelItem labelLink;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem5;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem6;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem7;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem8;
        private DevComponents.DotNetBar.ButtonItem btnNewHtml;
        private DevComponents.DotNetBar.ButtonItem btnOpenHtml;
        private DevComponents.DotNetBar.ButtonItem btnSaveHtml;
        /// <summary>
        /// File dialogs shared by the open and save commands.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevComponents.DotNetBar.Command AppCommandOpenHtml;
        private DevComponents.DotNetBar.Command AppCommandNewHtml;
        /// <summary>
        /// Enabled and disabled by EnableFileItems according to whether an MDI child is active, so
        /// the save button follows the current child window.
        /// </summary>
        private DevComponents.DotNetBar.Command AppCommandSaveHtml;
        private System.Windows.Forms.ImageList siteImageList;
        private DevComponents.DotNetBar.Command AppCommandAddNode;
        private DevComponents.DotNetBar.Command AppCommandDeleteNode;
        private DevComponents.DotNetBar.Command AppCommandNodeSetUp;
        private DevComponents.DotNetBar.Command AppCommandNodeSetDown;
        private DevComponents.DotNetBar.ButtonX btnUpdate;
        private DevComponents.DotNetBar.ItemContainer itemContainer26;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem3;
        /// <summary>
        /// Bar holding the edit, view and refresh buttons for the model.
        /// </summary>
        private DevComponents.DotNetBar.Bar ModelBar;
        private DevComponents.DotNetBar.ItemContainer itemContainer28;
        private DevComponents.DotNetBar.ItemContainer itemContainer27;
        private DevComponents.DotNetBar.ButtonItem btnEditModel;
        private DevComponents.DotNetBar.ButtonItem btnViewModel;
        private DevComponents.DotNetBar.ButtonItem btnRefesh;
        private DevComponents.DotNetBar.Command CommandTheme;
        private DevComponents.DotNetBar.Command AppCommandSaveNav;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.Command AppCommandEditModel;
        private DevComponents.DotNetBar.Command AppCommandViewModel;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel2;
        private DevComponents.Editors.ComboItem comboItem17;
        private DevComponents.Editors.ComboItem comboItem18;
        private DevComponents.Editors.ComboItem comboItem19;
        private DevComponents.Editors.ComboItem comboItem20;
        private DevComponents.Editors.ComboItem comboItem21;
        private DevComponents.Editors.ComboItem comboItem22;
        private DevComponents.Editors.ComboItem comboItem23;
        /// <summary>
        /// Second ribbon tab. Its buttons carry a 2 or a suffix, such as buttonPaste2 and
        /// buttonH1a, and mirror the controls on the site editing tab.
        /// </summary>
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabCourseEdit;
        private DevComponents.DotNetBar.RibbonBar ribbonBar14;
        private DevComponents.DotNetBar.ItemContainer itemContainer38;
        private DevComponents.DotNetBar.ButtonItem BtnDelNode2;
        private DevComponents.DotNetBar.ItemContainer itemContainer39;
        private DevComponents.DotNetBar.ButtonItem BtnMoveTop2;
        private DevComponents.DotNetBar.ButtonItem BtnMovebottom2;
        private DevComponents.DotNetBar.RibbonBar ribbonBar8;
        private DevComponents.DotNetBar.GalleryContainer galleryContainer2;
        private DevComponents.DotNetBar.ButtonItem buttonH1a;
        private DevComponents.DotNetBar.ButtonItem buttonH2a;
        private DevComponents.DotNetBar.ButtonItem buttonH3a;
        private DevComponents.DotNetBar.RibbonBar ribbonBar10;
        private DevComponents.DotNetBar.ItemContainer itemContainer17;
        private DevComponents.DotNetBar.ButtonItem buttonHyperlink2;
        private DevComponents.DotNetBar.ButtonItem buttonPicture2;
        private DevComponents.DotNetBar.ButtonItem buttonAudio2;
        private DevComponents.DotNetBar.ButtonItem buttonMedia2;
        private DevComponents.DotNetBar.ButtonItem buttonSwf2;
        private DevComponents.DotNetBar.ButtonItem buttonTable2;
        private DevComponents.DotNetBar.RibbonBar ribbonBar11;
        private DevComponents.DotNetBar.ItemContainer itemContainer29;
        private DevComponents.DotNetBar.ItemContainer itemContainer30;
        private DevComponents.DotNetBar.ButtonItem buttonAlignLeft2;
        private DevComponents.DotNetBar.ButtonItem buttonAlignCenter2;
        private DevComponents.DotNetBar.ButtonItem buttonAlignRight2;
        private DevComponents.DotNetBar.ButtonItem buttonAlignJustify2;
        private DevComponents.DotNetBar.RibbonBar ribbonBar12;
        private DevComponents.DotNetBar.ItemContainer itemContainer31;
        private DevComponents.DotNetBar.ItemContainer itemContainer32;
        private DevComponents.DotNetBar.ItemContainer itemContainer33;
        private DevComponents.DotNetBar.ComboBoxItem comboFont2;
        private DevComponents.DotNetBar.ComboBoxItem comboFontSize2;
        private DevComponents.Editors.ComboItem comboItem24;
        private DevComponents.Editors.ComboItem comboItem25;
        private DevComponents.Editors.ComboItem comboItem26;
        private DevComponents.Editors.ComboItem comboItem27;
        private DevComponents.Editors.ComboItem comboItem28;
        private DevComponents.Editors.ComboItem comboItem29;
        private DevComponents.Editors.ComboItem comboItem30;
        private DevComponents.DotNetBar.ItemContainer buttonFontB;
        private DevComponents.DotNetBar.ItemContainer itemContainer35;
        private DevComponents.DotNetBar.ButtonItem buttonFontBold2;
        private DevComponents.DotNetBar.ButtonItem buttonFontItalic2;
        private DevComponents.DotNetBar.ButtonItem buttonFontUnderline2;
        private DevComponents.DotNetBar.ButtonItem buttonSup2;
        private DevComponents.DotNetBar.ButtonItem buttonSub2;
        private DevComponents.DotNetBar.ColorPickerDropDown buttonTextColor2;
        private DevComponents.DotNetBar.ColorPickerDropDown buttonTextBlackColor2;
        private DevComponents.DotNetBar.RibbonBar ribbonBar13;
        private DevComponents.DotNetBar.ItemContainer itemContainer36;
        private DevComponents.DotNetBar.ButtonItem buttonPaste2;
        private DevComponents.DotNetBar.ItemContainer itemContainer37;
        private DevComponents.DotNetBar.ButtonItem buttonCut2;
        private DevComponents.DotNetBar.ButtonItem buttonCopy2;
        private DevComponents.DotNetBar.ButtonItem buttonDelete2;
        private DevComponents.DotNetBar.RibbonBar ribbonBar9;
        private DevComponents.DotNetBar.ButtonItem btnAddKnowledge;
        private DevComponents.DotNetBar.ButtonItem btnImportKnowledge;
        private DevComponents.DotNetBar.ItemContainer itemContainer34;
        private DevComponents.DotNetBar.ButtonItem BtnSaveSiteNav2;
        private DevComponents.DotNetBar.ButtonItem BtnAddSubNode2;
        private DevComponents.DotNetBar.ButtonItem BtnAddSubNode3;
        private DevComponents.DotNetBar.ButtonItem BtnAddSubNode4;
        /// <summary>
        /// Tree control for the course navigation. node1 to node4, the connector and the element
        /// style declared after it configure its contents and look.
        /// </summary>
        private DevComponents.AdvTree.AdvTree tvCourseNav;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.Node node3;
        private DevComponents.AdvTree.Node node4;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.Command AppCommandAddKnowledge;
        private DevComponents.DotNetBar.Command AppCommandImportKnowledge;
        /// <summary>
        /// Tab strip across the open files, sitting above the panelBg background panel.
        /// </summary>
        private DevComponents.DotNetBar.TabStrip tabStripFile;
        private DevComponents.DotNetBar.PanelEx panelBg;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.ButtonItem btnLinkCourse;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private DevComponents.DotNetBar.ButtonItem buttonItem18;
        private DevComponents.DotNetBar.Command AppCommand_LinkCourse;
        private DevComponents.DotNetBar.LabelItem labelItem4;
        private DevComponents.DotNetBar.LabelItem labCoursePath;
        private DevComponents.DotNetBar.ButtonItem btnAbout;
        /// <summary>
        /// Command behind the about button; like the other Command fields it is assigned in
        /// InitializeComponent.
        /// </summary>
        private DevComponents.DotNetBar.Command AppCommand_About;
        #endregion

        #region 构造函数

        /// <summary>
        /// The order of the steps matters. The check on CheckDog runs first, so resultCheckDog is
        /// set before any control is built. The activation handler is attached before
        /// InitializeComponent. ribbonTabSiteEdit.Select() comes last because that field has no
        /// initializer and is only non-null after InitializeComponent.
        /// </summary>
        public eCourseMaker()
        {
            // A new CheckDog is created for each form instance and kept in checkDog.
            checkDog = new CommonLib.CheckDog();
            // Whatever DetectDog returns replaces the default false; the constructor goes on
            // building the form whatever the result.
            resultCheckDog = checkDog.DetectDog();
            // Subscribing here means each later child activation, or the closing of a child,
            // reaches MdiChildActivated.
            this.MdiChildActivate += new EventHandler(MdiChildActivated);
            // Creates and lays out every control field declared in the region above; nothing that
            // touches a control can run before this call.
            InitializeComponent();
            // Selecting the tab needs the ribbon already built by the line above, otherwise
            // ribbonTabSiteEdit would still be null.
            ribbonTabSiteEdit.Select();
        }
        #endregion

        #region 事件


        /// <summary>
        /// Runs on each MDI activation change, including when the last child closes and
        /// ActiveMdiChild becomes null. Sender and arguments are ignored, and the current state is
        /// read from ActiveMdiChild instead.
        /// </summary>
        private void MdiChildActivated(object sender, EventArgs e)
        {
            //当产生打开事件时更新选择状态
            EnableFileItems();
            // Runs after EnableFileItems, so the save command state and the active editor's
            // m_CurrentTab are already updated when the document commands are bound.
            BindDocumentCommands();
        }

        /// <summary>
        /// Derives the enabled state from ActiveMdiChild alone. For example, closing the only child
        /// leaves ActiveMdiChild null and disables save. Activating an HtmlEditer with
        /// CurrentEditTab equal to 1 enables save, calls FormActivated and sets that editor's
        /// m_CurrentTab to 1.
        /// </summary>
        private void EnableFileItems()
        {
            // A null ActiveMdiChild means no child form is open or active, so there is nothing to
            // save.
            if (this.ActiveMdiChild == null)
            {
                // Disabling the Command also disables every button bound to it, such as
                // btnSaveHtml.
                this.AppCommandSaveHtml.Enabled = false;
            }
            else
            {
                // Any kind of active child enables save, not only an HtmlEditer.
                this.AppCommandSaveHtml.Enabled = true;
                // Children of other types get the save command but no FormActivated call and no
                // tab index. The cast below is only reached after this type test has passed.
                if (this.ActiveMdiChild is HtmlEditer)
                {
                    ((HtmlEditer)this.ActiveMdiChild).FormActivated();
                    ((HtmlEditer)this.ActiveMdiChild).m_CurrentTab = this.CurrentEditTab;
                }
            }
        }
        #endregion
    }
}
