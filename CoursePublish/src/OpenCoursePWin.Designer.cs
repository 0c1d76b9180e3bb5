using CourseBackPublish;
namespace CoursePublish
{
    partial class OpenCoursePWin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
            mainForm.ShowMainForm();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenCoursePWin));
            this.GpbChooseC = new System.Windows.Forms.GroupBox();
            this.TrvChooseTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.GpbCourseS = new System.Windows.Forms.GroupBox();
            this.TrvCourweS = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.GpbCourseSEdit = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlSCORMType = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.RadType01 = new System.Windows.Forms.RadioButton();
            this.RadType02 = new System.Windows.Forms.RadioButton();
            this.TxtHref = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.TxtIsVisible = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TxtReference = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TxtNodeName = new System.Windows.Forms.TextBox();
            this.TxtIdentfier = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.BtnOpenknowlodge = new DevComponents.DotNetBar.ButtonX();
            this.BtnMovebottom = new DevComponents.DotNetBar.ButtonX();
            this.BtnMoveTop = new DevComponents.DotNetBar.ButtonX();
            this.BtnDelNode = new DevComponents.DotNetBar.ButtonX();
            this.BtnAddNode = new DevComponents.DotNetBar.ButtonX();
            this.BtnSubmit = new DevComponents.DotNetBar.ButtonX();
            this.BtnAddSubNode = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label11 = new System.Windows.Forms.Label();
            this.LblSuCaiPath = new System.Windows.Forms.Label();
            this.LblCoursePath = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.hpMainForm = new System.Windows.Forms.HelpProvider();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.ribbonClientPanel1 = new DevComponents.DotNetBar.Ribbon.RibbonClientPanel();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.TsbtnNewProject = new DevComponents.DotNetBar.ButtonItem();
            this.TsbtnOpenProject = new DevComponents.DotNetBar.ButtonItem();
            this.TsbtnSaveProject = new DevComponents.DotNetBar.ButtonItem();
            this.TsbtnPriview = new DevComponents.DotNetBar.ButtonItem();
            this.TsbtnUserHelp = new DevComponents.DotNetBar.ButtonItem();
            this.TsbtnPubSCORM = new DevComponents.DotNetBar.ButtonItem();
            this.label4 = new System.Windows.Forms.Label();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.TsslSCORMStatus = new DevComponents.DotNetBar.LabelItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.TsslEditPath = new DevComponents.DotNetBar.LabelItem();
            this.label12 = new System.Windows.Forms.Label();
            this.GpbChooseC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrvChooseTree)).BeginInit();
            this.GpbCourseS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrvCourweS)).BeginInit();
            this.GpbCourseSEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlSCORMType.SuspendLayout();
            this.ribbonClientPanel1.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // GpbChooseC
            // 
            this.GpbChooseC.Controls.Add(this.TrvChooseTree);
            this.GpbChooseC.Location = new System.Drawing.Point(12, 96);
            this.GpbChooseC.Name = "GpbChooseC";
            this.GpbChooseC.Size = new System.Drawing.Size(272, 489);
            this.GpbChooseC.TabIndex = 3;
            this.GpbChooseC.TabStop = false;
            // 
            // TrvChooseTree
            // 
            this.TrvChooseTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.TrvChooseTree.AllowDrop = true;
            this.TrvChooseTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.TrvChooseTree.BackgroundStyle.Class = "TreeBorderKey";
            this.TrvChooseTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TrvChooseTree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TrvChooseTree.DragDropNodeCopyEnabled = false;
            this.TrvChooseTree.Location = new System.Drawing.Point(7, 20);
            this.TrvChooseTree.Name = "TrvChooseTree";
            this.TrvChooseTree.NodesConnector = this.nodeConnector2;
            this.TrvChooseTree.NodeStyle = this.elementStyle2;
            this.TrvChooseTree.PathSeparator = ";";
            this.TrvChooseTree.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            this.TrvChooseTree.Size = new System.Drawing.Size(259, 461);
            this.TrvChooseTree.Styles.Add(this.elementStyle2);
            this.TrvChooseTree.TabIndex = 0;
            this.TrvChooseTree.Text = "TrvChooseTree";
            this.TrvChooseTree.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.TrvChooseTree_BeforeNodeDrop);
            this.TrvChooseTree.Click += new System.EventHandler(this.TrvChooseTree_Click);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.Class = "";
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // GpbCourseS
            // 
            this.GpbCourseS.Controls.Add(this.TrvCourweS);
            this.GpbCourseS.Location = new System.Drawing.Point(309, 96);
            this.GpbCourseS.Name = "GpbCourseS";
            this.GpbCourseS.Size = new System.Drawing.Size(442, 489);
            this.GpbCourseS.TabIndex = 3;
            this.GpbCourseS.TabStop = false;
            // 
            // TrvCourweS
            // 
            this.TrvCourweS.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.TrvCourweS.AllowDrop = true;
            this.TrvCourweS.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.TrvCourweS.BackgroundStyle.Class = "TreeBorderKey";
            this.TrvCourweS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TrvCourweS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TrvCourweS.Location = new System.Drawing.Point(23, 20);
            this.TrvCourweS.MultiSelect = true;
            this.TrvCourweS.Name = "TrvCourweS";
            this.TrvCourweS.NodesConnector = this.nodeConnector1;
            this.TrvCourweS.NodeStyle = this.elementStyle1;
            this.TrvCourweS.PathSeparator = ";";
            this.TrvCourweS.SelectionFocusAware = false;
            this.TrvCourweS.Size = new System.Drawing.Size(402, 461);
            this.TrvCourweS.Styles.Add(this.elementStyle1);
            this.TrvCourweS.TabIndex = 0;
            this.TrvCourweS.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.TrvCourweS_AfterSelect);
            this.TrvCourweS.BeforeNodeDragStart += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.TrvCourweS_BeforeNodeDragStart);
            this.TrvCourweS.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.TrvCourweS_BeforeNodeDrop);
            this.TrvCourweS.DragOver += new System.Windows.Forms.DragEventHandler(this.TrvCourweS_DragOver);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // GpbCourseSEdit
            // 
            this.GpbCourseSEdit.Controls.Add(this.label13);
            this.GpbCourseSEdit.Controls.Add(this.pictureBox1);
            this.GpbCourseSEdit.Controls.Add(this.pnlSCORMType);
            this.GpbCourseSEdit.Controls.Add(this.TxtHref);
            this.GpbCourseSEdit.Controls.Add(this.label10);
            this.GpbCourseSEdit.Controls.Add(this.TxtIsVisible);
            this.GpbCourseSEdit.Controls.Add(this.label7);
            this.GpbCourseSEdit.Controls.Add(this.TxtReference);
            this.GpbCourseSEdit.Controls.Add(this.label6);
            this.GpbCourseSEdit.Controls.Add(this.TxtNodeName);
            this.GpbCourseSEdit.Controls.Add(this.TxtIdentfier);
            this.GpbCourseSEdit.Controls.Add(this.label9);
            this.GpbCourseSEdit.Controls.Add(this.label5);
            this.GpbCourseSEdit.Controls.Add(this.BtnOpenknowlodge);
            this.GpbCourseSEdit.Controls.Add(this.BtnMovebottom);
            this.GpbCourseSEdit.Controls.Add(this.BtnMoveTop);
            this.GpbCourseSEdit.Controls.Add(this.BtnDelNode);
            this.GpbCourseSEdit.Controls.Add(this.BtnAddNode);
            this.GpbCourseSEdit.Controls.Add(this.BtnSubmit);
            this.GpbCourseSEdit.Controls.Add(this.BtnAddSubNode);
            this.GpbCourseSEdit.Location = new System.Drawing.Point(771, 96);
            this.GpbCourseSEdit.Name = "GpbCourseSEdit";
            this.GpbCourseSEdit.Size = new System.Drawing.Size(321, 489);
            this.GpbCourseSEdit.TabIndex = 3;
            this.GpbCourseSEdit.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label13.Location = new System.Drawing.Point(9, 265);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(130, 12);
            this.label13.TabIndex = 6;
            this.label13.Text = "针对选中XML节点操作";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pictureBox1.Location = new System.Drawing.Point(9, 277);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(306, 1);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // pnlSCORMType
            // 
            this.pnlSCORMType.Controls.Add(this.label8);
            this.pnlSCORMType.Controls.Add(this.RadType01);
            this.pnlSCORMType.Controls.Add(this.RadType02);
            this.pnlSCORMType.Location = new System.Drawing.Point(6, 173);
            this.pnlSCORMType.Name = "pnlSCORMType";
            this.pnlSCORMType.Size = new System.Drawing.Size(270, 35);
            this.pnlSCORMType.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(1, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "SCORM Type：";
            // 
            // RadType01
            // 
            this.RadType01.AutoSize = true;
            this.RadType01.Location = new System.Drawing.Point(90, 10);
            this.RadType01.Name = "RadType01";
            this.RadType01.Size = new System.Drawing.Size(53, 16);
            this.RadType01.TabIndex = 3;
            this.RadType01.TabStop = true;
            this.RadType01.Text = "asset";
            this.toolTip1.SetToolTip(this.RadType01, "在添加XML节点时，程序会根据文件夹的名称自动识别；如果自动识别有错，可自行修改。");
            this.RadType01.UseVisualStyleBackColor = true;
            // 
            // RadType02
            // 
            this.RadType02.AutoSize = true;
            this.RadType02.Location = new System.Drawing.Point(186, 10);
            this.RadType02.Name = "RadType02";
            this.RadType02.Size = new System.Drawing.Size(41, 16);
            this.RadType02.TabIndex = 3;
            this.RadType02.TabStop = true;
            this.RadType02.Text = "sco";
            this.toolTip1.SetToolTip(this.RadType02, "在添加XML节点时，程序会根据文件夹的名称自动识别；如果自动识别有错，可自行修改。");
            this.RadType02.UseVisualStyleBackColor = true;
            // 
            // TxtHref
            // 
            this.TxtHref.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.TxtHref.Location = new System.Drawing.Point(86, 152);
            this.TxtHref.Name = "TxtHref";
            this.TxtHref.Size = new System.Drawing.Size(216, 21);
            this.TxtHref.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 157);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "      link：";
            // 
            // TxtIsVisible
            // 
            this.TxtIsVisible.Location = new System.Drawing.Point(86, 125);
            this.TxtIsVisible.Name = "TxtIsVisible";
            this.TxtIsVisible.ReadOnly = true;
            this.TxtIsVisible.Size = new System.Drawing.Size(216, 21);
            this.TxtIsVisible.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "Is Visible：";
            // 
            // TxtReference
            // 
            this.TxtReference.Location = new System.Drawing.Point(86, 98);
            this.TxtReference.Name = "TxtReference";
            this.TxtReference.ReadOnly = true;
            this.TxtReference.Size = new System.Drawing.Size(216, 21);
            this.TxtReference.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 103);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "Referenced：";
            // 
            // TxtNodeName
            // 
            this.TxtNodeName.ImeMode = System.Windows.Forms.ImeMode.OnHalf;
            this.TxtNodeName.Location = new System.Drawing.Point(86, 44);
            this.TxtNodeName.Name = "TxtNodeName";
            this.TxtNodeName.Size = new System.Drawing.Size(216, 21);
            this.TxtNodeName.TabIndex = 2;
            // 
            // TxtIdentfier
            // 
            this.TxtIdentfier.Location = new System.Drawing.Point(86, 71);
            this.TxtIdentfier.Name = "TxtIdentfier";
            this.TxtIdentfier.ReadOnly = true;
            this.TxtIdentfier.Size = new System.Drawing.Size(216, 21);
            this.TxtIdentfier.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = " Node Name：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "Identifier：";
            // 
            // BtnOpenknowlodge
            // 
            this.BtnOpenknowlodge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnOpenknowlodge.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.BtnOpenknowlodge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnOpenknowlodge.Location = new System.Drawing.Point(111, 441);
            this.BtnOpenknowlodge.Name = "BtnOpenknowlodge";
            this.BtnOpenknowlodge.Size = new System.Drawing.Size(124, 42);
            this.BtnOpenknowlodge.TabIndex = 0;
            this.BtnOpenknowlodge.Text = "预览选中知识点";
            this.BtnOpenknowlodge.Click += new System.EventHandler(this.BtnOpenknowlodge_Click);
            // 
            // BtnMovebottom
            // 
            this.BtnMovebottom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnMovebottom.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.BtnMovebottom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnMovebottom.Location = new System.Drawing.Point(139, 406);
            this.BtnMovebottom.Name = "BtnMovebottom";
            this.BtnMovebottom.Size = new System.Drawing.Size(75, 29);
            this.BtnMovebottom.TabIndex = 0;
            this.BtnMovebottom.Text = "下移";
            this.BtnMovebottom.Click += new System.EventHandler(this.BtnMovebottom_Click);
            // 
            // BtnMoveTop
            // 
            this.BtnMoveTop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnMoveTop.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.BtnMoveTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnMoveTop.Location = new System.Drawing.Point(139, 372);
            this.BtnMoveTop.Name = "BtnMoveTop";
            this.BtnMoveTop.Size = new System.Drawing.Size(75, 30);
            this.BtnMoveTop.TabIndex = 0;
            this.BtnMoveTop.Text = "上移";
            this.BtnMoveTop.Click += new System.EventHandler(this.BtnMoveTop_Click);
            // 
            // BtnDelNode
            // 
            this.BtnDelNode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnDelNode.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.BtnDelNode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnDelNode.Location = new System.Drawing.Point(131, 335);
            this.BtnDelNode.Name = "BtnDelNode";
            this.BtnDelNode.Size = new System.Drawing.Size(93, 33);
            this.BtnDelNode.TabIndex = 0;
            this.BtnDelNode.Text = "删除选中节点";
            this.BtnDelNode.Click += new System.EventHandler(this.BtnDelNode_Click);
            // 
            // BtnAddNode
            // 
            this.BtnAddNode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnAddNode.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.BtnAddNode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnAddNode.Location = new System.Drawing.Point(182, 297);
            this.BtnAddNode.Name = "BtnAddNode";
            this.BtnAddNode.Size = new System.Drawing.Size(75, 32);
            this.BtnAddNode.TabIndex = 0;
            this.BtnAddNode.Text = "增加节点";
            this.toolTip1.SetToolTip(this.BtnAddNode, "增加同级节点");
            this.BtnAddNode.Click += new System.EventHandler(this.BtnAddNode_Click);
            // 
            // BtnSubmit
            // 
            this.BtnSubmit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnSubmit.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.BtnSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSubmit.Location = new System.Drawing.Point(133, 223);
            this.BtnSubmit.Name = "BtnSubmit";
            this.BtnSubmit.Size = new System.Drawing.Size(88, 31);
            this.BtnSubmit.TabIndex = 0;
            this.BtnSubmit.Text = "确定";
            this.BtnSubmit.Click += new System.EventHandler(this.BtnSubmit_Click);
            // 
            // BtnAddSubNode
            // 
            this.BtnAddSubNode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnAddSubNode.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.BtnAddSubNode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnAddSubNode.Location = new System.Drawing.Point(86, 297);
            this.BtnAddSubNode.Name = "BtnAddSubNode";
            this.BtnAddSubNode.Size = new System.Drawing.Size(75, 32);
            this.BtnAddSubNode.TabIndex = 0;
            this.BtnAddSubNode.Text = "插入子节点";
            this.toolTip1.SetToolTip(this.BtnAddSubNode, "插入子级节点");
            this.BtnAddSubNode.Click += new System.EventHandler(this.BtnAddSubNode_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(233, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "选择知识点下的html文件，拖动至关联章节";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(479, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "创建课程目录";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 595);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 5;
            this.label11.Text = "当前选择：";
            // 
            // LblSuCaiPath
            // 
            this.LblSuCaiPath.Location = new System.Drawing.Point(79, 595);
            this.LblSuCaiPath.Name = "LblSuCaiPath";
            this.LblSuCaiPath.Size = new System.Drawing.Size(355, 12);
            this.LblSuCaiPath.TabIndex = 5;
            this.LblSuCaiPath.Text = "无";
            // 
            // LblCoursePath
            // 
            this.LblCoursePath.Location = new System.Drawing.Point(540, 594);
            this.LblCoursePath.Name = "LblCoursePath";
            this.LblCoursePath.Size = new System.Drawing.Size(378, 12);
            this.LblCoursePath.TabIndex = 5;
            this.LblCoursePath.Text = "无";
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "提示";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Silver;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(26))))));
            // 
            // ribbonClientPanel1
            // 
            // 
            // 
            // 
            this.ribbonClientPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.ribbonClientPanel1.Controls.Add(this.ribbonPanel1);
            this.ribbonClientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonClientPanel1.Location = new System.Drawing.Point(0, 0);
            this.ribbonClientPanel1.Name = "ribbonClientPanel1";
            this.ribbonClientPanel1.Size = new System.Drawing.Size(1111, 75);
            // 
            // 
            // 
            this.ribbonClientPanel1.Style.Class = "RibbonClientPanel";
            this.ribbonClientPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonClientPanel1.StyleMouseDown.Class = "";
            this.ribbonClientPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonClientPanel1.StyleMouseOver.Class = "";
            this.ribbonClientPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonClientPanel1.TabIndex = 6;
            this.ribbonClientPanel1.Text = "ribbonClientPanel1";
            // 
            // ribbonPanel1
            // 
            // 
            // 
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.buttonX1);
            this.ribbonPanel1.Controls.Add(this.ribbonBar1);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel1.Size = new System.Drawing.Size(1111, 75);
            // 
            // 
            // 
            this.ribbonPanel1.Style.Class = "";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.Class = "";
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.Class = "";
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.TabIndex = 5;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX1.Image = ((System.Drawing.Image)(resources.GetObject("buttonX1.Image")));
            this.buttonX1.Location = new System.Drawing.Point(1050, 14);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(47, 45);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 1;
            this.buttonX1.Tooltip = "关于eCourseMaker";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // ribbonBar1
            // 
            // 
            // 
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundStyle.Class = "";
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            this.ribbonBar1.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // 
            // 
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.TsbtnNewProject,
            this.TsbtnOpenProject,
            this.TsbtnSaveProject,
            this.TsbtnPriview,
            this.TsbtnUserHelp,
            this.TsbtnPubSCORM});
            this.ribbonBar1.ItemSpacing = 10;
            this.ribbonBar1.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Size = new System.Drawing.Size(630, 72);
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar1.TabIndex = 0;
            // 
            // 
            // 
            this.ribbonBar1.TitleStyle.Class = "";
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar1.TitleStyleMouseOver.Class = "";
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Top;
            // 
            // TsbtnNewProject
            // 
            this.TsbtnNewProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.TsbtnNewProject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TsbtnNewProject.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnNewProject.Image")));
            this.TsbtnNewProject.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.TsbtnNewProject.Name = "TsbtnNewProject";
            this.TsbtnNewProject.SubItemsExpandWidth = 14;
            this.TsbtnNewProject.Text = "新建课程";
            this.TsbtnNewProject.Click += new System.EventHandler(this.TsbtnNewProject_Click);
            // 
            // TsbtnOpenProject
            // 
            this.TsbtnOpenProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.TsbtnOpenProject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TsbtnOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnOpenProject.Image")));
            this.TsbtnOpenProject.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.TsbtnOpenProject.Name = "TsbtnOpenProject";
            this.TsbtnOpenProject.SubItemsExpandWidth = 14;
            this.TsbtnOpenProject.Text = "打开课程";
            this.TsbtnOpenProject.Click += new System.EventHandler(this.TsbtnOpenProject_Click);
            // 
            // TsbtnSaveProject
            // 
            this.TsbtnSaveProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.TsbtnSaveProject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TsbtnSaveProject.Enabled = false;
            this.TsbtnSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnSaveProject.Image")));
            this.TsbtnSaveProject.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.TsbtnSaveProject.Name = "TsbtnSaveProject";
            this.TsbtnSaveProject.SubItemsExpandWidth = 14;
            this.TsbtnSaveProject.Text = "保存课件包";
            this.TsbtnSaveProject.Click += new System.EventHandler(this.TsbtnSaveProject_Click);
            // 
            // TsbtnPriview
            // 
            this.TsbtnPriview.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.TsbtnPriview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TsbtnPriview.Enabled = false;
            this.TsbtnPriview.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnPriview.Image")));
            this.TsbtnPriview.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.TsbtnPriview.Name = "TsbtnPriview";
            this.TsbtnPriview.SubItemsExpandWidth = 14;
            this.TsbtnPriview.Text = "预览SCORM课件";
            this.TsbtnPriview.Click += new System.EventHandler(this.TsbtnPriview_Click);
            // 
            // TsbtnUserHelp
            // 
            this.TsbtnUserHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.TsbtnUserHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TsbtnUserHelp.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnUserHelp.Image")));
            this.TsbtnUserHelp.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.TsbtnUserHelp.Name = "TsbtnUserHelp";
            this.TsbtnUserHelp.SubItemsExpandWidth = 14;
            this.TsbtnUserHelp.Text = "用户手册";
            this.TsbtnUserHelp.Visible = false;
            this.TsbtnUserHelp.Click += new System.EventHandler(this.TsbtnUserHelp_Click);
            // 
            // TsbtnPubSCORM
            // 
            this.TsbtnPubSCORM.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnPubSCORM.Image")));
            this.TsbtnPubSCORM.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.TsbtnPubSCORM.Name = "TsbtnPubSCORM";
            this.TsbtnPubSCORM.SubItemsExpandWidth = 14;
            this.TsbtnPubSCORM.Text = "发布单机版课件";
            this.TsbtnPubSCORM.Visible = false;
            this.TsbtnPubSCORM.Click += new System.EventHandler(this.TsbtnPubSCORM_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(849, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "点击确定按钮设置关联章节";
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // 
            // 
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.TsslSCORMStatus,
            this.labelItem2,
            this.TsslEditPath});
            this.bar1.Location = new System.Drawing.Point(0, 621);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1111, 19);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 8;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // TsslSCORMStatus
            // 
            this.TsslSCORMStatus.Name = "TsslSCORMStatus";
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "当前项目：";
            // 
            // TsslEditPath
            // 
            this.TsslEditPath.Name = "TsslEditPath";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(462, 592);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 5;
            this.label12.Text = "当前选择：";
            // 
            // OpenCoursePWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1111, 640);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ribbonClientPanel1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.LblCoursePath);
            this.Controls.Add(this.LblSuCaiPath);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.GpbCourseSEdit);
            this.Controls.Add(this.GpbCourseS);
            this.Controls.Add(this.GpbChooseC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "OpenCoursePWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SCORM通用打包工具";
            this.Load += new System.EventHandler(this.OpenCoursePWin_Load);
            this.GpbChooseC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrvChooseTree)).EndInit();
            this.GpbCourseS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrvCourweS)).EndInit();
            this.GpbCourseSEdit.ResumeLayout(false);
            this.GpbCourseSEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlSCORMType.ResumeLayout(false);
            this.pnlSCORMType.PerformLayout();
            this.ribbonClientPanel1.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.GroupBox GpbChooseC;
        private System.Windows.Forms.GroupBox GpbCourseS;
        private System.Windows.Forms.GroupBox GpbCourseSEdit;
        private DevComponents.DotNetBar.ButtonX BtnAddSubNode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.ButtonX BtnOpenknowlodge;
        private DevComponents.DotNetBar.ButtonX BtnMovebottom;
        private DevComponents.DotNetBar.ButtonX BtnMoveTop;
        private DevComponents.DotNetBar.ButtonX BtnDelNode;
        private DevComponents.DotNetBar.ButtonX BtnAddNode;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TextBox TxtIsVisible;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TxtReference;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TxtIdentfier;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton RadType01;
        private System.Windows.Forms.RadioButton RadType02;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox TxtNodeName;
        private System.Windows.Forms.Label label9;
        
        private DevComponents.DotNetBar.ButtonX BtnSubmit;
        private System.Windows.Forms.Panel pnlSCORMType;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox TxtHref;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label LblSuCaiPath;
        private System.Windows.Forms.Label LblCoursePath;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.HelpProvider hpMainForm;
        private DevComponents.AdvTree.AdvTree TrvCourweS;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.AdvTree TrvChooseTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.Ribbon.RibbonClientPanel ribbonClientPanel1;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar1;
        private DevComponents.DotNetBar.ButtonItem TsbtnNewProject;
        private DevComponents.DotNetBar.ButtonItem TsbtnOpenProject;
        private DevComponents.DotNetBar.ButtonItem TsbtnSaveProject;
        private DevComponents.DotNetBar.ButtonItem TsbtnPriview;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.ButtonItem TsbtnUserHelp;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelItem TsslSCORMStatus;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.LabelItem TsslEditPath;
        private System.Windows.Forms.Label label12;
        private DevComponents.DotNetBar.ButtonItem TsbtnPubSCORM;
        private DevComponents.DotNetBar.ButtonX buttonX1;
    }
}
