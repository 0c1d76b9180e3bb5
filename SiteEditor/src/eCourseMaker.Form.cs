namespace SiteEditor
{
    partial class eCourseMaker
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonPanel2 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.TsbtnNewProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenSite = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.BtnAddSubNode = new DevComponents.DotNetBar.ButtonItem();
            this.BtnDelNode = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.BtnMoveTop = new DevComponents.DotNetBar.ButtonItem();
            this.BtnMovebottom = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.BtnSaveSiteNav = new DevComponents.DotNetBar.ButtonItem();
            this.btnLinkCourse = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar2 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer19 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonPaste = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer20 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonCut = new DevComponents.DotNetBar.ButtonItem();
            this.buttonCopy = new DevComponents.DotNetBar.ButtonItem();
            this.buttonDelete = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar3 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer10 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer11 = new DevComponents.DotNetBar.ItemContainer();
            this.comboFont = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboFontSize = new DevComponents.DotNetBar.ComboBoxItem();
            this.itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer14 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonFontBold = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontItalic = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontUnderline = new DevComponents.DotNetBar.ButtonItem();
            this.buttonSup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonSub = new DevComponents.DotNetBar.ButtonItem();
            this.buttonTextColor = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.buttonTextBlackColor = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.comboItem12 = new DevComponents.Editors.ComboItem();
            this.comboItem13 = new DevComponents.Editors.ComboItem();
            this.comboItem14 = new DevComponents.Editors.ComboItem();
            this.comboItem15 = new DevComponents.Editors.ComboItem();
            this.comboItem16 = new DevComponents.Editors.ComboItem();
            this.ribbonBar4 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer15 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignLeft = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignCenter = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignRight = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignJustify = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar5 = new DevComponents.DotNetBar.RibbonBar();
            this.galleryContainer1 = new DevComponents.DotNetBar.GalleryContainer();
            this.buttonH1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonH2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonH3 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar6 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer18 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer16 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonHyperlink = new DevComponents.DotNetBar.ButtonItem();
            this.buttonPicture = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAudio = new DevComponents.DotNetBar.ButtonItem();
            this.buttonMedia = new DevComponents.DotNetBar.ButtonItem();
            this.buttonSwf = new DevComponents.DotNetBar.ButtonItem();
            this.buttonTable = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar14 = new DevComponents.DotNetBar.RibbonBar();
            this.BtnAddSubNode2 = new DevComponents.DotNetBar.ButtonItem();
            this.BtnAddSubNode3 = new DevComponents.DotNetBar.ButtonItem();
            this.BtnAddSubNode4 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer38 = new DevComponents.DotNetBar.ItemContainer();
            this.BtnDelNode2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer39 = new DevComponents.DotNetBar.ItemContainer();
            this.BtnMoveTop2 = new DevComponents.DotNetBar.ButtonItem();
            this.BtnMovebottom2 = new DevComponents.DotNetBar.ButtonItem();
            this.BtnSaveSiteNav2 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar9 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer34 = new DevComponents.DotNetBar.ItemContainer();
            this.btnAddKnowledge = new DevComponents.DotNetBar.ButtonItem();
            this.btnImportKnowledge = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar13 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer36 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonPaste2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer37 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonCut2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonCopy2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonDelete2 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar12 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer31 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer32 = new DevComponents.DotNetBar.ItemContainer();
            this.comboFont2 = new DevComponents.DotNetBar.ComboBoxItem();
            this.comboFontSize2 = new DevComponents.DotNetBar.ComboBoxItem();
            this.itemContainer33 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer35 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonFontBold2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontItalic2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonFontUnderline2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonSup2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonSub2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonTextColor2 = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.buttonTextBlackColor2 = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.comboItem17 = new DevComponents.Editors.ComboItem();
            this.comboItem18 = new DevComponents.Editors.ComboItem();
            this.comboItem19 = new DevComponents.Editors.ComboItem();
            this.comboItem20 = new DevComponents.Editors.ComboItem();
            this.comboItem21 = new DevComponents.Editors.ComboItem();
            this.comboItem22 = new DevComponents.Editors.ComboItem();
            this.comboItem23 = new DevComponents.Editors.ComboItem();
            this.comboItem24 = new DevComponents.Editors.ComboItem();
            this.comboItem25 = new DevComponents.Editors.ComboItem();
            this.comboItem26 = new DevComponents.Editors.ComboItem();
            this.comboItem27 = new DevComponents.Editors.ComboItem();
            this.comboItem28 = new DevComponents.Editors.ComboItem();
            this.comboItem29 = new DevComponents.Editors.ComboItem();
            this.comboItem30 = new DevComponents.Editors.ComboItem();
            this.ribbonBar11 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer29 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonAlignLeft2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignCenter2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignRight2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAlignJustify2 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar8 = new DevComponents.DotNetBar.RibbonBar();
            this.galleryContainer2 = new DevComponents.DotNetBar.GalleryContainer();
            this.buttonH1a = new DevComponents.DotNetBar.ButtonItem();
            this.buttonH2a = new DevComponents.DotNetBar.ButtonItem();
            this.buttonH3a = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar10 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer17 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer30 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonHyperlink2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonPicture2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAudio2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonMedia2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonSwf2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonTable2 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonTabSiteEdit = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabCourseEdit = new DevComponents.DotNetBar.RibbonTabItem();
            this.btnSite = new DevComponents.DotNetBar.Office2007StartButton();
            this.btnNewHtml = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenHtml = new DevComponents.DotNetBar.ButtonItem();
            this.btnSaveHtml = new DevComponents.DotNetBar.ButtonItem();
            this.btnAbout = new DevComponents.DotNetBar.ButtonItem();
            this.btnExit = new DevComponents.DotNetBar.ButtonItem();
            this.btnUndo = new DevComponents.DotNetBar.ButtonItem();
            this.btnRedo = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem18 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.NavBar = new DevComponents.DotNetBar.Bar();
            this.lableNavName = new DevComponents.DotNetBar.LabelItem();
            this.tvCourseNav = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.node2 = new DevComponents.AdvTree.Node();
            this.node3 = new DevComponents.AdvTree.Node();
            this.node4 = new DevComponents.AdvTree.Node();
            this.ribbonBar7 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer22 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.txtNodeName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.itemContainer23 = new DevComponents.DotNetBar.ItemContainer();
            this.labelLink = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.txtFilePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.itemContainer24 = new DevComponents.DotNetBar.ItemContainer();
            this.controlContainerItem5 = new DevComponents.DotNetBar.ControlContainerItem();
            this.btnBrowser = new DevComponents.DotNetBar.ButtonX();
            this.controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();
            this.btnUpdate = new DevComponents.DotNetBar.ButtonX();
            this.ModelBar = new DevComponents.DotNetBar.Bar();
            this.itemContainer28 = new DevComponents.DotNetBar.ItemContainer();
            this.btnEditModel = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewModel = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefesh = new DevComponents.DotNetBar.ButtonItem();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.tabStripFile = new DevComponents.DotNetBar.TabStrip();
            this.panelBg = new DevComponents.DotNetBar.PanelEx();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.labCoursePath = new DevComponents.DotNetBar.LabelItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.AppCommandOpenHtml = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandNewHtml = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandSaveHtml = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandAddNode = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandDeleteNode = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandNodeSetUp = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandNodeSetDown = new DevComponents.DotNetBar.Command(this.components);
            this.CommandTheme = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandSaveNav = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandEditModel = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandViewModel = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandAddKnowledge = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommandImportKnowledge = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommand_LinkCourse = new DevComponents.DotNetBar.Command(this.components);
            this.AppCommand_About = new DevComponents.DotNetBar.Command(this.components);
            this.ribbonControl1.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvCourseNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModelBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            this.ribbonControl1.Controls.Add(this.ribbonPanel2);
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSite,
            this.ribbonTabSiteEdit,
            this.ribbonTabCourseEdit,
            this.btnUndo,
            this.btnRedo,
            this.buttonItem18});
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Size = new System.Drawing.Size(1016, 135);
            this.ribbonControl1.TabIndex = 0;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.Controls.Add(this.ribbonBar6);
            this.ribbonPanel1.Controls.Add(this.ribbonBar5);
            this.ribbonPanel1.Controls.Add(this.ribbonBar4);
            this.ribbonPanel1.Controls.Add(this.ribbonBar3);
            this.ribbonPanel1.Controls.Add(this.ribbonBar2);
            this.ribbonPanel1.Controls.Add(this.ribbonBar1);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.TabIndex = 1;
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.Controls.Add(this.ribbonBar10);
            this.ribbonPanel2.Controls.Add(this.ribbonBar8);
            this.ribbonPanel2.Controls.Add(this.ribbonBar11);
            this.ribbonPanel2.Controls.Add(this.ribbonBar12);
            this.ribbonPanel2.Controls.Add(this.ribbonBar13);
            this.ribbonPanel2.Controls.Add(this.ribbonBar9);
            this.ribbonPanel2.Controls.Add(this.ribbonBar14);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.TabIndex = 2;
            this.ribbonPanel2.Visible = false;
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.TsbtnNewProject,
            this.btnOpenSite,
            this.itemContainer5,
            this.itemContainer6,
            this.itemContainer7});
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Size = new System.Drawing.Size(390, 100);
            this.ribbonBar1.Text = "课程网站";
            // 
            // TsbtnNewProject
            // 
            this.TsbtnNewProject.Name = "TsbtnNewProject";
            this.TsbtnNewProject.Click += new System.EventHandler(this.TsbtnNewProject_Click);
            this.TsbtnNewProject.Text = "新建课程站点";
            // 
            // btnOpenSite
            // 
            this.btnOpenSite.Name = "btnOpenSite";
            this.btnOpenSite.Click += new System.EventHandler(this.btnOpenSite_Click);
            this.btnOpenSite.Text = "打开课程站点";
            // 
            // itemContainer5
            // 
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BtnAddSubNode,
            this.BtnDelNode});
            // 
            // BtnAddSubNode
            // 
            this.BtnAddSubNode.Command = this.AppCommandAddNode;
            this.BtnAddSubNode.Enabled = false;
            this.BtnAddSubNode.Name = "BtnAddSubNode";
            this.BtnAddSubNode.Text = "添加节点";
            // 
            // BtnDelNode
            // 
            this.BtnDelNode.Command = this.AppCommandDeleteNode;
            this.BtnDelNode.Enabled = false;
            this.BtnDelNode.Name = "BtnDelNode";
            this.BtnDelNode.Text = "删除节点";
            // 
            // itemContainer6
            // 
            this.itemContainer6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BtnMoveTop,
            this.BtnMovebottom});
            // 
            // BtnMoveTop
            // 
            this.BtnMoveTop.Command = this.AppCommandNodeSetUp;
            this.BtnMoveTop.Enabled = false;
            this.BtnMoveTop.Name = "BtnMoveTop";
            this.BtnMoveTop.Text = "节点上移";
            // 
            // BtnMovebottom
            // 
            this.BtnMovebottom.Command = this.AppCommandNodeSetDown;
            this.BtnMovebottom.Enabled = false;
            this.BtnMovebottom.Name = "BtnMovebottom";
            this.BtnMovebottom.Text = "节点下移";
            // 
            // itemContainer7
            // 
            this.itemContainer7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BtnSaveSiteNav,
            this.btnLinkCourse});
            // 
            // BtnSaveSiteNav
            // 
            this.BtnSaveSiteNav.Command = this.AppCommandSaveNav;
            this.BtnSaveSiteNav.Enabled = false;
            this.BtnSaveSiteNav.Name = "BtnSaveSiteNav";
            this.BtnSaveSiteNav.Text = "保存课程导航";
            // 
            // btnLinkCourse
            // 
            this.btnLinkCourse.Command = this.AppCommand_LinkCourse;
            this.btnLinkCourse.Enabled = false;
            this.btnLinkCourse.Name = "btnLinkCourse";
            this.btnLinkCourse.Text = "关联课件";
            // 
            // ribbonBar2
            // 
            this.ribbonBar2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer19,
            this.itemContainer20});
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Size = new System.Drawing.Size(90, 100);
            this.ribbonBar2.Text = "编辑";
            // 
            // itemContainer19
            // 
            this.itemContainer19.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer19.Name = "itemContainer19";
            this.itemContainer19.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonPaste});
            // 
            // buttonPaste
            // 
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.Text = "粘贴";
            // 
            // itemContainer20
            // 
            this.itemContainer20.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer20.Name = "itemContainer20";
            this.itemContainer20.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonCut,
            this.buttonCopy,
            this.buttonDelete});
            // 
            // buttonCut
            // 
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.Text = "剪切";
            // 
            // buttonCopy
            // 
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Text = "复制";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Text = "删除";
            // 
            // ribbonBar3
            // 
            this.ribbonBar3.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer10});
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Size = new System.Drawing.Size(245, 100);
            this.ribbonBar3.Text = "文字";
            // 
            // itemContainer10
            // 
            this.itemContainer10.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer11,
            this.itemContainer12,
            this.itemContainer14});
            // 
            // itemContainer11
            // 
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboFont,
            this.comboFontSize});
            // 
            // comboFont
            // 
            this.comboFont.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7,
            this.comboItem8,
            this.comboItem9});
            this.comboFont.Name = "comboFont";
            // 
            // comboFontSize
            // 
            this.comboFontSize.Items.AddRange(new object[] {
            this.comboItem10,
            this.comboItem11,
            this.comboItem12,
            this.comboItem13,
            this.comboItem14,
            this.comboItem15,
            this.comboItem16});
            this.comboFontSize.Name = "comboFontSize";
            // 
            // itemContainer12
            // 
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonFontBold,
            this.buttonFontItalic,
            this.buttonFontUnderline,
            this.buttonSup,
            this.buttonSub});
            // 
            // itemContainer14
            // 
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonTextColor,
            this.buttonTextBlackColor});
            // 
            // buttonFontBold
            // 
            this.buttonFontBold.Name = "buttonFontBold";
            this.buttonFontBold.Text = "加粗";
            // 
            // buttonFontItalic
            // 
            this.buttonFontItalic.Name = "buttonFontItalic";
            this.buttonFontItalic.Text = "倾斜";
            // 
            // buttonFontUnderline
            // 
            this.buttonFontUnderline.Name = "buttonFontUnderline";
            this.buttonFontUnderline.Text = "下划线";
            // 
            // buttonSup
            // 
            this.buttonSup.Name = "buttonSup";
            this.buttonSup.Text = "上标";
            // 
            // buttonSub
            // 
            this.buttonSub.Name = "buttonSub";
            this.buttonSub.Text = "下标";
            // 
            // buttonTextColor
            // 
            this.buttonTextColor.Name = "buttonTextColor";
            this.buttonTextColor.Text = "文本颜色";
            // 
            // buttonTextBlackColor
            // 
            this.buttonTextBlackColor.Name = "buttonTextBlackColor";
            this.buttonTextBlackColor.Text = "文本背景颜色";
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "宋体";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "黑体";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "楷体_GB2312";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "仿宋_GB2312";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "隶书";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "幼圆";
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "微软雅黑";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "Arial";
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "Times New Roman";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "6";
            // 
            // comboItem11
            // 
            this.comboItem11.Text = "7";
            // 
            // comboItem12
            // 
            this.comboItem12.Text = "8";
            // 
            // comboItem13
            // 
            this.comboItem13.Text = "9";
            // 
            // comboItem14
            // 
            this.comboItem14.Text = "10";
            // 
            // comboItem15
            // 
            this.comboItem15.Text = "11";
            // 
            // comboItem16
            // 
            this.comboItem16.Text = "12";
            // 
            // ribbonBar4
            // 
            this.ribbonBar4.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer15});
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.Size = new System.Drawing.Size(65, 100);
            this.ribbonBar4.Text = "对齐";
            // 
            // itemContainer15
            // 
            this.itemContainer15.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignLeft,
            this.buttonAlignCenter,
            this.buttonAlignRight,
            this.buttonAlignJustify});
            // 
            // buttonAlignLeft
            // 
            this.buttonAlignLeft.Name = "buttonAlignLeft";
            this.buttonAlignLeft.Text = "左对齐";
            // 
            // buttonAlignCenter
            // 
            this.buttonAlignCenter.Name = "buttonAlignCenter";
            this.buttonAlignCenter.Text = "中间对齐";
            // 
            // buttonAlignRight
            // 
            this.buttonAlignRight.Name = "buttonAlignRight";
            this.buttonAlignRight.Text = "右对齐";
            // 
            // buttonAlignJustify
            // 
            this.buttonAlignJustify.Name = "buttonAlignJustify";
            this.buttonAlignJustify.Text = "对齐";
            // 
            // ribbonBar5
            // 
            this.ribbonBar5.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.galleryContainer1});
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.Size = new System.Drawing.Size(65, 100);
            this.ribbonBar5.Text = "标题";
            // 
            // galleryContainer1
            // 
            this.galleryContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.galleryContainer1.Name = "galleryContainer1";
            this.galleryContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonH1,
            this.buttonH2,
            this.buttonH3});
            // 
            // buttonH1
            // 
            this.buttonH1.Name = "buttonH1";
            this.buttonH1.Text = "一级标题";
            // 
            // buttonH2
            // 
            this.buttonH2.Name = "buttonH2";
            this.buttonH2.Text = "二级标题";
            // 
            // buttonH3
            // 
            this.buttonH3.Name = "buttonH3";
            this.buttonH3.Text = "三级标题";
            // 
            // ribbonBar6
            // 
            this.ribbonBar6.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer18,
            this.itemContainer16});
            this.ribbonBar6.Name = "ribbonBar6";
            this.ribbonBar6.Size = new System.Drawing.Size(160, 100);
            this.ribbonBar6.Text = "插入";
            // 
            // itemContainer18
            // 
            this.itemContainer18.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer18.Name = "itemContainer18";
            this.itemContainer18.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonHyperlink,
            this.buttonPicture,
            this.buttonAudio});
            // 
            // itemContainer16
            // 
            this.itemContainer16.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer16.Name = "itemContainer16";
            this.itemContainer16.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonMedia,
            this.buttonSwf,
            this.buttonTable});
            // 
            // buttonHyperlink
            // 
            this.buttonHyperlink.Name = "buttonHyperlink";
            this.buttonHyperlink.Text = "插入超链接";
            // 
            // buttonPicture
            // 
            this.buttonPicture.Name = "buttonPicture";
            this.buttonPicture.Text = "插入图片";
            // 
            // buttonAudio
            // 
            this.buttonAudio.Name = "buttonAudio";
            this.buttonAudio.Text = "插入音频";
            // 
            // buttonMedia
            // 
            this.buttonMedia.Name = "buttonMedia";
            this.buttonMedia.Text = "插入视频";
            // 
            // buttonSwf
            // 
            this.buttonSwf.Name = "buttonSwf";
            this.buttonSwf.Text = "插入SWF文件";
            // 
            // buttonTable
            // 
            this.buttonTable.Name = "buttonTable";
            this.buttonTable.Text = "表格";
            // 
            // ribbonBar14
            // 
            this.ribbonBar14.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar14.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BtnAddSubNode2,
            this.itemContainer38,
            this.itemContainer39});
            this.ribbonBar14.Name = "ribbonBar14";
            this.ribbonBar14.Size = new System.Drawing.Size(210, 100);
            this.ribbonBar14.Text = "课程课件";
            // 
            // BtnAddSubNode2
            // 
            this.BtnAddSubNode2.Enabled = false;
            this.BtnAddSubNode2.Name = "BtnAddSubNode2";
            this.BtnAddSubNode2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BtnAddSubNode3,
            this.BtnAddSubNode4});
            this.BtnAddSubNode2.Text = "添加节点";
            // 
            // BtnAddSubNode3
            // 
            this.BtnAddSubNode3.Command = this.AppCommandAddNode;
            this.BtnAddSubNode3.Name = "BtnAddSubNode3";
            this.BtnAddSubNode3.CommandParameter = "NavNode";
            this.BtnAddSubNode3.Text = "导航节点";
            // 
            // BtnAddSubNode4
            // 
            this.BtnAddSubNode4.Command = this.AppCommandAddNode;
            this.BtnAddSubNode4.Name = "BtnAddSubNode4";
            this.BtnAddSubNode4.CommandParameter = "CourseNode";
            this.BtnAddSubNode4.Text = "知识点节点";
            // 
            // itemContainer38
            // 
            this.itemContainer38.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer38.Name = "itemContainer38";
            this.itemContainer38.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BtnDelNode2,
            this.BtnSaveSiteNav2});
            // 
            // BtnDelNode2
            // 
            this.BtnDelNode2.Command = this.AppCommandDeleteNode;
            this.BtnDelNode2.Enabled = false;
            this.BtnDelNode2.Name = "BtnDelNode2";
            this.BtnDelNode2.Text = "删除节点";
            // 
            // itemContainer39
            // 
            this.itemContainer39.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer39.Name = "itemContainer39";
            this.itemContainer39.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BtnMoveTop2,
            this.BtnMovebottom2});
            // 
            // BtnMoveTop2
            // 
            this.BtnMoveTop2.Command = this.AppCommandNodeSetUp;
            this.BtnMoveTop2.Enabled = false;
            this.BtnMoveTop2.Name = "BtnMoveTop2";
            this.BtnMoveTop2.Text = "节点上移";
            // 
            // BtnMovebottom2
            // 
            this.BtnMovebottom2.Command = this.AppCommandNodeSetDown;
            this.BtnMovebottom2.Enabled = false;
            this.BtnMovebottom2.Name = "BtnMovebottom2";
            this.BtnMovebottom2.Text = "节点下移";
            // 
            // BtnSaveSiteNav2
            // 
            this.BtnSaveSiteNav2.Command = this.AppCommandSaveNav;
            this.BtnSaveSiteNav2.Enabled = false;
            this.BtnSaveSiteNav2.Name = "BtnSaveSiteNav2";
            this.BtnSaveSiteNav2.Text = "保存课程导航";
            // 
            // ribbonBar9
            // 
            this.ribbonBar9.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar9.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer34});
            this.ribbonBar9.Name = "ribbonBar9";
            this.ribbonBar9.Size = new System.Drawing.Size(110, 100);
            this.ribbonBar9.Text = "知识点";
            // 
            // itemContainer34
            // 
            this.itemContainer34.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer34.Name = "itemContainer34";
            this.itemContainer34.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAddKnowledge,
            this.btnImportKnowledge});
            // 
            // btnAddKnowledge
            // 
            this.btnAddKnowledge.Command = this.AppCommandAddKnowledge;
            this.btnAddKnowledge.Enabled = false;
            this.btnAddKnowledge.Name = "btnAddKnowledge";
            this.btnAddKnowledge.Text = "添加知识点";
            // 
            // btnImportKnowledge
            // 
            this.btnImportKnowledge.Command = this.AppCommandImportKnowledge;
            this.btnImportKnowledge.Enabled = false;
            this.btnImportKnowledge.Name = "btnImportKnowledge";
            this.btnImportKnowledge.Text = "关联导入新知识点";
            // 
            // ribbonBar13
            // 
            this.ribbonBar13.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar13.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer36,
            this.itemContainer37});
            this.ribbonBar13.Name = "ribbonBar13";
            this.ribbonBar13.Size = new System.Drawing.Size(90, 100);
            this.ribbonBar13.Text = "编辑";
            // 
            // itemContainer36
            // 
            this.itemContainer36.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer36.Name = "itemContainer36";
            this.itemContainer36.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonPaste2});
            // 
            // buttonPaste2
            // 
            this.buttonPaste2.Name = "buttonPaste2";
            this.buttonPaste2.Text = "粘贴";
            // 
            // itemContainer37
            // 
            this.itemContainer37.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer37.Name = "itemContainer37";
            this.itemContainer37.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonCut2,
            this.buttonCopy2,
            this.buttonDelete2});
            // 
            // buttonCut2
            // 
            this.buttonCut2.Name = "buttonCut2";
            this.buttonCut2.Text = "剪切";
            // 
            // buttonCopy2
            // 
            this.buttonCopy2.Name = "buttonCopy2";
            this.buttonCopy2.Text = "复制";
            // 
            // buttonDelete2
            // 
            this.buttonDelete2.Name = "buttonDelete2";
            this.buttonDelete2.Text = "删除";
            // 
            // ribbonBar12
            // 
            this.ribbonBar12.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar12.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer31});
            this.ribbonBar12.Name = "ribbonBar12";
            this.ribbonBar12.Size = new System.Drawing.Size(245, 100);
            this.ribbonBar12.Text = "文字";
            // 
            // itemContainer31
            // 
            this.itemContainer31.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer31.Name = "itemContainer31";
            this.itemContainer31.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer32,
            this.itemContainer33,
            this.itemContainer35});
            // 
            // itemContainer32
            // 
            this.itemContainer32.Name = "itemContainer32";
            this.itemContainer32.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboFont2,
            this.comboFontSize2});
            // 
            // comboFont2
            // 
            this.comboFont2.Items.AddRange(new object[] {
            this.comboItem17,
            this.comboItem18,
            this.comboItem19,
            this.comboItem20,
            this.comboItem21,
            this.comboItem22,
            this.comboItem23});
            this.comboFont2.Name = "comboFont2";
            // 
            // comboFontSize2
            // 
            this.comboFontSize2.Items.AddRange(new object[] {
            this.comboItem24,
            this.comboItem25,
            this.comboItem26,
            this.comboItem27,
            this.comboItem28,
            this.comboItem29,
            this.comboItem30});
            this.comboFontSize2.Name = "comboFontSize2";
            // 
            // itemContainer33
            // 
            this.itemContainer33.Name = "itemContainer33";
            this.itemContainer33.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonFontBold2,
            this.buttonFontItalic2,
            this.buttonFontUnderline2,
            this.buttonSup2,
            this.buttonSub2});
            // 
            // itemContainer35
            // 
            this.itemContainer35.Name = "itemContainer35";
            this.itemContainer35.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonTextColor2,
            this.buttonTextBlackColor2});
            // 
            // buttonFontBold2
            // 
            this.buttonFontBold2.Name = "buttonFontBold2";
            this.buttonFontBold2.Text = "加粗";
            // 
            // buttonFontItalic2
            // 
            this.buttonFontItalic2.Name = "buttonFontItalic2";
            this.buttonFontItalic2.Text = "倾斜";
            // 
            // buttonFontUnderline2
            // 
            this.buttonFontUnderline2.Name = "buttonFontUnderline2";
            this.buttonFontUnderline2.Text = "下划线";
            // 
            // buttonSup2
            // 
            this.buttonSup2.Name = "buttonSup2";
            this.buttonSup2.Text = "上标";
            // 
            // buttonSub2
            // 
            this.buttonSub2.Name = "buttonSub2";
            this.buttonSub2.Text = "下标";
            // 
            // buttonTextColor2
            // 
            this.buttonTextColor2.Name = "buttonTextColor2";
            this.buttonTextColor2.Text = "文本颜色";
            // 
            // buttonTextBlackColor2
            // 
            this.buttonTextBlackColor2.Name = "buttonTextBlackColor2";
            this.buttonTextBlackColor2.Text = "文本背景颜色";
            // 
            // comboItem17
            // 
            this.comboItem17.Text = "宋体";
            // 
            // comboItem18
            // 
            this.comboItem18.Text = "黑体";
            // 
            // comboItem19
            // 
            this.comboItem19.Text = "楷体_GB2312";
            // 
            // comboItem20
            // 
            this.comboItem20.Text = "仿宋_GB2312";
            // 
            // comboItem21
            // 
            this.comboItem21.Text = "隶书";
            // 
            // comboItem22
            // 
            this.comboItem22.Text = "幼圆";
            // 
            // comboItem23
            // 
            this.comboItem23.Text = "微软雅黑";
            // 
            // comboItem24
            // 
            this.comboItem24.Text = "6";
            // 
            // comboItem25
            // 
            this.comboItem25.Text = "7";
            // 
            // comboItem26
            // 
            this.comboItem26.Text = "8";
            // 
            // comboItem27
            // 
            this.comboItem27.Text = "9";
            // 
            // comboItem28
            // 
            this.comboItem28.Text = "10";
            // 
            // comboItem29
            // 
            this.comboItem29.Text = "11";
            // 
            // comboItem30
            // 
            this.comboItem30.Text = "12";
            // 
            // ribbonBar11
            // 
            this.ribbonBar11.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar11.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer29});
            this.ribbonBar11.Name = "ribbonBar11";
            this.ribbonBar11.Size = new System.Drawing.Size(65, 100);
            this.ribbonBar11.Text = "对齐";
            // 
            // itemContainer29
            // 
            this.itemContainer29.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer29.Name = "itemContainer29";
            this.itemContainer29.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAlignLeft2,
            this.buttonAlignCenter2,
            this.buttonAlignRight2,
            this.buttonAlignJustify2});
            // 
            // buttonAlignLeft2
            // 
            this.buttonAlignLeft2.Name = "buttonAlignLeft2";
            this.buttonAlignLeft2.Text = "左对齐";
            // 
            // buttonAlignCenter2
            // 
            this.buttonAlignCenter2.Name = "buttonAlignCenter2";
            this.buttonAlignCenter2.Text = "中间对齐";
            // 
            // buttonAlignRight2
            // 
            this.buttonAlignRight2.Name = "buttonAlignRight2";
            this.buttonAlignRight2.Text = "右对齐";
            // 
            // buttonAlignJustify2
            // 
            this.buttonAlignJustify2.Name = "buttonAlignJustify2";
            this.buttonAlignJustify2.Text = "对齐";
            // 
            // ribbonBar8
            // 
            this.ribbonBar8.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar8.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.galleryContainer2});
            this.ribbonBar8.Name = "ribbonBar8";
            this.ribbonBar8.Size = new System.Drawing.Size(65, 100);
            this.ribbonBar8.Text = "标题";
            // 
            // galleryContainer2
            // 
            this.galleryContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.galleryContainer2.Name = "galleryContainer2";
            this.galleryContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonH1a,
            this.buttonH2a,
            this.buttonH3a});
            // 
            // buttonH1a
            // 
            this.buttonH1a.Name = "buttonH1a";
            this.buttonH1a.Text = "一级标题";
            // 
            // buttonH2a
            // 
            this.buttonH2a.Name = "buttonH2a";
            this.buttonH2a.Text = "二级标题";
            // 
            // buttonH3a
            // 
            this.buttonH3a.Name = "buttonH3a";
            this.buttonH3a.Text = "三级标题";
            // 
            // ribbonBar10
            // 
            this.ribbonBar10.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar10.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer17,
            this.itemContainer30});
            this.ribbonBar10.Name = "ribbonBar10";
            this.ribbonBar10.Size = new System.Drawing.Size(160, 100);
            this.ribbonBar10.Text = "插入";
            // 
            // itemContainer17
            // 
            this.itemContainer17.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer17.Name = "itemContainer17";
            this.itemContainer17.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonHyperlink2,
            this.buttonPicture2,
            this.buttonAudio2});
            // 
            // itemContainer30
            // 
            this.itemContainer30.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer30.Name = "itemContainer30";
            this.itemContainer30.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonMedia2,
            this.buttonSwf2,
            this.buttonTable2});
            // 
            // buttonHyperlink2
            // 
            this.buttonHyperlink2.Name = "buttonHyperlink2";
            this.buttonHyperlink2.Text = "插入超链接";
            // 
            // buttonPicture2
            // 
            this.buttonPicture2.Name = "buttonPicture2";
            this.buttonPicture2.Text = "插入图片";
            // 
            // buttonAudio2
            // 
            this.buttonAudio2.Name = "buttonAudio2";
            this.buttonAudio2.Text = "插入音频";
            // 
            // buttonMedia2
            // 
            this.buttonMedia2.Name = "buttonMedia2";
            this.buttonMedia2.Text = "插入视频";
            // 
            // buttonSwf2
            // 
            this.buttonSwf2.Name = "buttonSwf2";
            this.buttonSwf2.Text = "插入SWF文件";
            // 
            // buttonTable2
            // 
            this.buttonTable2.Name = "buttonTable2";
            this.buttonTable2.Text = "表格";
            // 
            // ribbonTabSiteEdit
            // 
            this.ribbonTabSiteEdit.Name = "ribbonTabSiteEdit";
            this.ribbonTabSiteEdit.Panel = this.ribbonPanel1;
            this.ribbonTabSiteEdit.Text = "站点编辑";
            this.ribbonTabSiteEdit.Click += new System.EventHandler(this.ribbonTabSiteEdit_Click);
            // 
            // ribbonTabCourseEdit
            // 
            this.ribbonTabCourseEdit.Name = "ribbonTabCourseEdit";
            this.ribbonTabCourseEdit.Panel = this.ribbonPanel2;
            this.ribbonTabCourseEdit.Text = "课件编辑";
            this.ribbonTabCourseEdit.Click += new System.EventHandler(this.ribbonTabCourseEdit_Click);
            // 
            // btnSite
            // 
            this.btnSite.Name = "btnSite";
            this.btnSite.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNewHtml,
            this.btnOpenHtml,
            this.btnSaveHtml,
            this.btnAbout,
            this.btnExit});
            this.btnSite.Text = "文件";
            // 
            // btnNewHtml
            // 
            this.btnNewHtml.Command = this.AppCommandNewHtml;
            this.btnNewHtml.Enabled = false;
            this.btnNewHtml.Name = "btnNewHtml";
            this.btnNewHtml.Text = "新建课程项目";
            // 
            // btnOpenHtml
            // 
            this.btnOpenHtml.Command = this.AppCommandOpenHtml;
            this.btnOpenHtml.Enabled = false;
            this.btnOpenHtml.Name = "btnOpenHtml";
            this.btnOpenHtml.Text = "打开imsmanifest.xml课程";
            // 
            // btnSaveHtml
            // 
            this.btnSaveHtml.Command = this.AppCommandSaveHtml;
            this.btnSaveHtml.Name = "btnSaveHtml";
            this.btnSaveHtml.Text = "保存html数据";
            // 
            // btnAbout
            // 
            this.btnAbout.Command = this.AppCommand_About;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Text = "关于";
            // 
            // btnExit
            // 
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnExit.Text = "退出";
            // 
            // btnUndo
            // 
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Text = "撤消";
            // 
            // btnRedo
            // 
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Text = "向前";
            // 
            // buttonItem18
            // 
            this.buttonItem18.Name = "buttonItem18";
            this.buttonItem18.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2,
            this.buttonItem3,
            this.buttonItem4});
            this.buttonItem18.Text = "修改皮肤";
            // 
            // buttonItem1
            // 
            this.buttonItem1.Command = this.CommandTheme;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.CommandParameter = "Blue";
            this.buttonItem1.Text = "蓝色";
            // 
            // buttonItem2
            // 
            this.buttonItem2.Command = this.CommandTheme;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.CommandParameter = "Silver";
            this.buttonItem2.Text = "银色";
            // 
            // buttonItem3
            // 
            this.buttonItem3.Command = this.CommandTheme;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.CommandParameter = "Black";
            this.buttonItem3.Text = "黑色";
            // 
            // buttonItem4
            // 
            this.buttonItem4.Command = this.CommandTheme;
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.CommandParameter = "VistaGlass";
            this.buttonItem4.Text = "玻璃";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.tvCourseNav);
            this.groupPanel1.Controls.Add(this.ribbonBar7);
            this.groupPanel1.Controls.Add(this.ModelBar);
            this.groupPanel1.Controls.Add(this.NavBar);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(260, 500);
            this.groupPanel1.TabIndex = 3;
            // 
            // NavBar
            // 
            this.NavBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.NavBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lableNavName});
            this.NavBar.Name = "NavBar";
            this.NavBar.Size = new System.Drawing.Size(258, 24);
            this.NavBar.TabIndex = 0;
            this.NavBar.TabStop = false;
            // 
            // lableNavName
            // 
            this.lableNavName.Name = "lableNavName";
            this.lableNavName.Text = "课程网站导航";
            // 
            // tvCourseNav
            // 
            this.tvCourseNav.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCourseNav.Enabled = false;
            this.tvCourseNav.Name = "tvCourseNav";
            this.tvCourseNav.Nodes.Add(this.node1);
            this.tvCourseNav.TabIndex = 1;
            this.tvCourseNav.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.tvCourseNav_AfterNodeSelect);
            this.tvCourseNav.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.tvCourseNav_NodeDoubleClick);
            this.tvCourseNav.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.tvCourseNav_AfterCellEdit);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Image = global::SiteEditor.Properties.Resources.folder_home;
            this.node1.Name = "node1";
            this.node1.Nodes.Add(this.node2);
            this.node1.Nodes.Add(this.node3);
            this.node1.Nodes.Add(this.node4);
            this.node1.Text = "课程网站名称";
            // 
            // node2
            // 
            this.node2.Image = global::SiteEditor.Properties.Resources.house;
            this.node2.Name = "node2";
            this.node2.Text = "首  页";
            // 
            // node3
            // 
            this.node3.Image = global::SiteEditor.Properties.Resources.course_learn;
            this.node3.Name = "node3";
            this.node3.Text = "课件学习";
            // 
            // node4
            // 
            this.node4.Image = global::SiteEditor.Properties.Resources.jiaoxuehudong;
            this.node4.Name = "node4";
            this.node4.Text = "教学互动";
            // 
            // ribbonBar7
            // 
            this.ribbonBar7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ribbonBar7.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer22,
            this.itemContainer23,
            this.itemContainer24});
            this.ribbonBar7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonBar7.Name = "ribbonBar7";
            this.ribbonBar7.Size = new System.Drawing.Size(258, 110);
            this.ribbonBar7.Text = "节点属性";
            // 
            // itemContainer22
            // 
            this.itemContainer22.Name = "itemContainer22";
            this.itemContainer22.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.controlContainerItem1});
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "节点名称：";
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.Control = this.txtNodeName;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // txtNodeName
            // 
            this.txtNodeName.Name = "txtNodeName";
            this.txtNodeName.Size = new System.Drawing.Size(170, 21);
            this.txtNodeName.TabIndex = 0;
            // 
            // itemContainer23
            // 
            this.itemContainer23.Name = "itemContainer23";
            this.itemContainer23.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelLink,
            this.controlContainerItem2});
            // 
            // labelLink
            // 
            this.labelLink.Name = "labelLink";
            this.labelLink.Text = "链接地址：";
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.Control = this.txtFilePath;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(170, 21);
            this.txtFilePath.TabIndex = 1;
            // 
            // itemContainer24
            // 
            this.itemContainer24.Name = "itemContainer24";
            this.itemContainer24.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem5,
            this.controlContainerItem3});
            // 
            // controlContainerItem5
            // 
            this.controlContainerItem5.Control = this.btnBrowser;
            this.controlContainerItem5.Name = "controlContainerItem5";
            // 
            // btnBrowser
            // 
            this.btnBrowser.Enabled = false;
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(75, 23);
            this.btnBrowser.TabIndex = 2;
            this.btnBrowser.Text = "浏览";
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.Control = this.btnUpdate;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // ModelBar
            // 
            this.ModelBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ModelBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer28});
            this.ModelBar.Name = "ModelBar";
            this.ModelBar.Size = new System.Drawing.Size(258, 86);
            this.ModelBar.TabIndex = 2;
            this.ModelBar.TabStop = false;
            // 
            // itemContainer28
            // 
            this.itemContainer28.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer28.Name = "itemContainer28";
            this.itemContainer28.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnEditModel,
            this.btnViewModel,
            this.btnRefesh});
            // 
            // btnEditModel
            // 
            this.btnEditModel.Command = this.AppCommandEditModel;
            this.btnEditModel.Enabled = false;
            this.btnEditModel.Name = "btnEditModel";
            this.btnEditModel.Text = "查看当前编辑的网页";
            // 
            // btnViewModel
            // 
            this.btnViewModel.Command = this.AppCommandViewModel;
            this.btnViewModel.Enabled = false;
            this.btnViewModel.Name = "btnViewModel";
            this.btnViewModel.Text = "当前编辑的网页查看";
            // 
            // btnRefesh
            // 
            this.btnRefesh.Enabled = false;
            this.btnRefesh.Name = "btnRefesh";
            this.btnRefesh.Text = "刷新";
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.Location = new System.Drawing.Point(260, 135);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(3, 500);
            this.expandableSplitter1.TabIndex = 4;
            this.expandableSplitter1.TabStop = false;
            // 
            // tabStripFile
            // 
            this.tabStripFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStripFile.MdiForm = this;
            this.tabStripFile.Name = "tabStripFile";
            this.tabStripFile.TabIndex = 5;
            this.tabStripFile.Visible = false;
            // 
            // panelBg
            // 
            this.panelBg.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panelBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBg.Name = "panelBg";
            this.panelBg.TabIndex = 6;
            // 
            // bar1
            // 
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem4,
            this.labCoursePath});
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1016, 22);
            this.bar1.TabIndex = 7;
            this.bar1.TabStop = false;
            // 
            // labelItem4
            // 
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.Text = "课程路径：";
            // 
            // labCoursePath
            // 
            this.labCoursePath.Name = "labCoursePath";
            // 
            // AppCommandOpenHtml
            // 
            this.AppCommandOpenHtml.Name = "AppCommandOpenHtml";
            this.AppCommandOpenHtml.Executed += new System.EventHandler(this.AppCommandOpenHtml_Executed);
            // 
            // AppCommandNewHtml
            // 
            this.AppCommandNewHtml.Name = "AppCommandNewHtml";
            this.AppCommandNewHtml.Executed += new System.EventHandler(this.AppCommandNewHtml_Executed);
            // 
            // AppCommandSaveHtml
            // 
            this.AppCommandSaveHtml.Enabled = false;
            this.AppCommandSaveHtml.Name = "AppCommandSaveHtml";
            this.AppCommandSaveHtml.Executed += new System.EventHandler(this.AppCommandSaveHtml_Executed);
            // 
            // AppCommandAddNode
            // 
            this.AppCommandAddNode.Name = "AppCommandAddNode";
            this.AppCommandAddNode.Executed += new System.EventHandler(this.AppCommandAddNode_Executed);
            // 
            // AppCommandDeleteNode
            // 
            this.AppCommandDeleteNode.Name = "AppCommandDeleteNode";
            this.AppCommandDeleteNode.Executed += new System.EventHandler(this.AppCommandDeleteNode_Executed);
            // 
            // AppCommandNodeSetUp
            // 
            this.AppCommandNodeSetUp.Name = "AppCommandNodeSetUp";
            this.AppCommandNodeSetUp.Executed += new System.EventHandler(this.AppCommandNodeSetUp_Executed);
            // 
            // AppCommandNodeSetDown
            // 
            this.AppCommandNodeSetDown.Name = "AppCommandNodeSetDown";
            this.AppCommandNodeSetDown.Executed += new System.EventHandler(this.AppCommandNodeSetDown_Executed);
            // 
            // CommandTheme
            // 
            this.CommandTheme.Name = "CommandTheme";
            this.CommandTheme.Executed += new System.EventHandler(this.CommandTheme_Executed);
            // 
            // AppCommandSaveNav
            // 
            this.AppCommandSaveNav.Name = "AppCommandSaveNav";
            this.AppCommandSaveNav.Executed += new System.EventHandler(this.AppCommandSaveNav_Executed);
            // 
            // AppCommandEditModel
            // 
            this.AppCommandEditModel.Name = "AppCommandEditModel";
            this.AppCommandEditModel.Executed += new System.EventHandler(this.AppCommandEditModel_Executed);
            // 
            // AppCommandViewModel
            // 
            this.AppCommandViewModel.Name = "AppCommandViewModel";
            this.AppCommandViewModel.Executed += new System.EventHandler(this.AppCommandViewModel_Executed);
            // 
            // AppCommandAddKnowledge
            // 
            this.AppCommandAddKnowledge.Name = "AppCommandAddKnowledge";
            this.AppCommandAddKnowledge.Executed += new System.EventHandler(this.AppCommandAddKnowledge_Executed);
            // 
            // AppCommandImportKnowledge
            // 
            this.AppCommandImportKnowledge.Name = "AppCommandImportKnowledge";
            this.AppCommandImportKnowledge.Executed += new System.EventHandler(this.AppCommandImportKnowledge_Executed);
            // 
            // AppCommand_LinkCourse
            // 
            this.AppCommand_LinkCourse.Name = "AppCommand_LinkCourse";
            this.AppCommand_LinkCourse.Executed += new System.EventHandler(this.AppCommand_LinkCourse_Executed);
            // 
            // AppCommand_About
            // 
            this.AppCommand_About.Name = "AppCommand_About";
            this.AppCommand_About.Executed += new System.EventHandler(this.AppCommand_About_Executed);
            // 
            // eCourseMaker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 700);
            this.Controls.Add(this.panelBg);
            this.Controls.Add(this.tabStripFile);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.ribbonControl1);
            this.IsMdiContainer = true;
            this.Name = "eCourseMaker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "课程网站编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvCourseNav)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NavBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModelBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
