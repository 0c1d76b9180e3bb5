namespace CourseBackPublish
{
    partial class OpenCoursePWin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            mainForm.ShowMainForm();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenCoursePWin));
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.TsslSCORMStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TsslEditPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.TsbtnNewProject = new System.Windows.Forms.ToolStripButton();
            this.TsbtnOpenProject = new System.Windows.Forms.ToolStripButton();
            this.TsbtnSaveProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripSeparator();
            this.TsbtnPriview = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TsbtnPubSCORM = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TsbtnUserHelp = new System.Windows.Forms.ToolStripButton();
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
            this.BtnOpenknowlodge = new System.Windows.Forms.Button();
            this.BtnMovebottom = new System.Windows.Forms.Button();
            this.BtnMoveTop = new System.Windows.Forms.Button();
            this.BtnDelNode = new System.Windows.Forms.Button();
            this.BtnAddNode = new System.Windows.Forms.Button();
            this.BtnSubmit = new System.Windows.Forms.Button();
            this.BtnAddSubNode = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.LblSuCaiPath = new System.Windows.Forms.Label();
            this.LblCoursePath = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.hpMainForm = new System.Windows.Forms.HelpProvider();
            this.ssStatus.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.GpbChooseC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrvChooseTree)).BeginInit();
            this.GpbCourseS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrvCourweS)).BeginInit();
            this.GpbCourseSEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlSCORMType.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton2,
            this.TsslSCORMStatus,
            this.toolStripStatusLabel1,
            this.TsslEditPath});
            this.ssStatus.Location = new System.Drawing.Point(0, 618);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(1111, 22);
            this.ssStatus.TabIndex = 0;
            this.ssStatus.Text = "当前编辑目录：";
            // 
            // toolStripSplitButton2
            // 
            this.toolStripSplitButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripSplitButton2.Name = "toolStripSplitButton2";
            this.toolStripSplitButton2.Size = new System.Drawing.Size(16, 20);
            this.toolStripSplitButton2.Text = "toolStripSplitButton2";
            // 
            // TsslSCORMStatus
            // 
            this.TsslSCORMStatus.Name = "TsslSCORMStatus";
            this.TsslSCORMStatus.Size = new System.Drawing.Size(167, 17);
            this.TsslSCORMStatus.Text = "当前处于SCORM 2004 编辑环境";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusLabel1.Text = "当前项目：";
            // 
            // TsslEditPath
            // 
            this.TsslEditPath.Name = "TsslEditPath";
            this.TsslEditPath.Size = new System.Drawing.Size(203, 17);
            this.TsslEditPath.Text = "D:\\Courwseware\\content.index.html";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsbtnNewProject,
            this.TsbtnOpenProject,
            this.TsbtnSaveProject,
            this.toolStripButton3,
            this.TsbtnPriview,
            this.toolStripSeparator1,
            this.TsbtnPubSCORM,
            this.toolStripSeparator2,
            this.TsbtnUserHelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1111, 51);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // TsbtnNewProject
            // 
            this.TsbtnNewProject.Font = new System.Drawing.Font("SimSun", 9F);
            this.TsbtnNewProject.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnNewProject.Image")));
            this.TsbtnNewProject.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TsbtnNewProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsbtnNewProject.Name = "TsbtnNewProject";
            this.TsbtnNewProject.Size = new System.Drawing.Size(57, 48);
            this.TsbtnNewProject.Text = "新建项目";
            this.TsbtnNewProject.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TsbtnNewProject.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.TsbtnNewProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsbtnNewProject.ToolTipText = "新建项目";
            this.TsbtnNewProject.Click += new System.EventHandler(this.TsbtnNewProject_Click);
            // 
            // TsbtnOpenProject
            // 
            this.TsbtnOpenProject.Font = new System.Drawing.Font("SimSun", 9F);
            this.TsbtnOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnOpenProject.Image")));
            this.TsbtnOpenProject.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TsbtnOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsbtnOpenProject.Name = "TsbtnOpenProject";
            this.TsbtnOpenProject.Size = new System.Drawing.Size(57, 48);
            this.TsbtnOpenProject.Text = "打开项目";
            this.TsbtnOpenProject.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TsbtnOpenProject.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.TsbtnOpenProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsbtnOpenProject.ToolTipText = "打开项目";
            this.TsbtnOpenProject.Click += new System.EventHandler(this.TsbtnOpenProject_Click);
            // 
            // TsbtnSaveProject
            // 
            this.TsbtnSaveProject.Font = new System.Drawing.Font("SimSun", 9F);
            this.TsbtnSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnSaveProject.Image")));
            this.TsbtnSaveProject.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TsbtnSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsbtnSaveProject.Name = "TsbtnSaveProject";
            this.TsbtnSaveProject.Size = new System.Drawing.Size(57, 48);
            this.TsbtnSaveProject.Text = "保存项目";
            this.TsbtnSaveProject.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TsbtnSaveProject.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.TsbtnSaveProject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsbtnSaveProject.ToolTipText = "保存项目";
            this.TsbtnSaveProject.Click += new System.EventHandler(this.TsbtnSaveProject_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(6, 51);
            // 
            // TsbtnPriview
            // 
            this.TsbtnPriview.Font = new System.Drawing.Font("SimSun", 9F);
            this.TsbtnPriview.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnPriview.Image")));
            this.TsbtnPriview.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TsbtnPriview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsbtnPriview.Name = "TsbtnPriview";
            this.TsbtnPriview.Size = new System.Drawing.Size(87, 48);
            this.TsbtnPriview.Text = "预览SCORM课件";
            this.TsbtnPriview.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TsbtnPriview.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.TsbtnPriview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsbtnPriview.ToolTipText = "预览效果";
            this.TsbtnPriview.Click += new System.EventHandler(this.TsbtnPriview_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 51);
            // 
            // TsbtnPubSCORM
            // 
            this.TsbtnPubSCORM.Font = new System.Drawing.Font("SimSun", 9F);
            this.TsbtnPubSCORM.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnPubSCORM.Image")));
            this.TsbtnPubSCORM.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TsbtnPubSCORM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsbtnPubSCORM.Name = "TsbtnPubSCORM";
            this.TsbtnPubSCORM.Size = new System.Drawing.Size(93, 48);
            this.TsbtnPubSCORM.Text = "发布单机版课件";
            this.TsbtnPubSCORM.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TsbtnPubSCORM.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.TsbtnPubSCORM.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsbtnPubSCORM.ToolTipText = "发布为SCORM网络版";
            this.TsbtnPubSCORM.Visible = false;
            this.TsbtnPubSCORM.Click += new System.EventHandler(this.TsbtnPubSCORM_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 51);
            // 
            // TsbtnUserHelp
            // 
            this.TsbtnUserHelp.Font = new System.Drawing.Font("SimSun", 9F);
            this.TsbtnUserHelp.Image = ((System.Drawing.Image)(resources.GetObject("TsbtnUserHelp.Image")));
            this.TsbtnUserHelp.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TsbtnUserHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsbtnUserHelp.Name = "TsbtnUserHelp";
            this.TsbtnUserHelp.Size = new System.Drawing.Size(57, 48);
            this.TsbtnUserHelp.Text = "用户手册";
            this.TsbtnUserHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TsbtnUserHelp.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.TsbtnUserHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsbtnUserHelp.ToolTipText = "用户手册";
            this.TsbtnUserHelp.Click += new System.EventHandler(this.TsbtnUserHelp_Click);
            // 
            // GpbChooseC
            // 
            this.GpbChooseC.Controls.Add(this.TrvChooseTree);
            this.GpbChooseC.Location = new System.Drawing.Point(12, 94);
            this.GpbChooseC.Name = "GpbChooseC";
            this.GpbChooseC.Size = new System.Drawing.Size(272, 479);
            this.GpbChooseC.TabIndex = 3;
            this.GpbChooseC.TabStop = false;
            this.GpbChooseC.Text = "选择SCO/Asset起始页(.html文件)点+号展开树";
            // 
            // TrvChooseTree
            // 
            this.TrvChooseTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.TrvChooseTree.AllowDrop = true;
            this.TrvChooseTree.BackColor = System.Drawing.SystemColors.Window;
            this.TrvChooseTree.BackgroundStyle.Class = "TreeBorderKey";
            this.TrvChooseTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TrvChooseTree.DragDropNodeCopyEnabled = false;
            this.TrvChooseTree.Location = new System.Drawing.Point(7, 20);
            this.TrvChooseTree.Name = "TrvChooseTree";
            this.TrvChooseTree.NodesConnector = this.nodeConnector2;
            this.TrvChooseTree.NodeStyle = this.elementStyle2;
            this.TrvChooseTree.PathSeparator = ";";
            this.TrvChooseTree.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            this.TrvChooseTree.Size = new System.Drawing.Size(259, 453);
            this.TrvChooseTree.Styles.Add(this.elementStyle2);
            this.TrvChooseTree.TabIndex = 0;
            this.TrvChooseTree.Text = "TrvChooseTree";
            this.TrvChooseTree.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.TrvChooseTree_BeforeNodeDrop);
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
            this.GpbCourseS.Location = new System.Drawing.Point(309, 94);
            this.GpbCourseS.Name = "GpbCourseS";
            this.GpbCourseS.Size = new System.Drawing.Size(442, 479);
            this.GpbCourseS.TabIndex = 3;
            this.GpbCourseS.TabStop = false;
            this.GpbCourseS.Text = "选择课程目录树节点(imsmanifest.xml)";
            // 
            // TrvCourweS
            // 
            this.TrvCourweS.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.TrvCourweS.AllowDrop = true;
            this.TrvCourweS.BackColor = System.Drawing.SystemColors.Window;
            this.TrvCourweS.BackgroundStyle.Class = "TreeBorderKey";
            this.TrvCourweS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TrvCourweS.Location = new System.Drawing.Point(23, 20);
            this.TrvCourweS.MultiSelect = true;
            this.TrvCourweS.Name = "TrvCourweS";
            this.TrvCourweS.NodesConnector = this.nodeConnector1;
            this.TrvCourweS.NodeStyle = this.elementStyle1;
            this.TrvCourweS.PathSeparator = ";";
            this.TrvCourweS.SelectionFocusAware = false;
            this.TrvCourweS.Size = new System.Drawing.Size(402, 453);
            this.TrvCourweS.Styles.Add(this.elementStyle1);
            this.TrvCourweS.TabIndex = 0;
            this.TrvCourweS.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.TrvCourweS_AfterSelect);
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
            this.GpbCourseSEdit.Location = new System.Drawing.Point(771, 94);
            this.GpbCourseSEdit.Name = "GpbCourseSEdit";
            this.GpbCourseSEdit.Size = new System.Drawing.Size(321, 479);
            this.GpbCourseSEdit.TabIndex = 3;
            this.GpbCourseSEdit.TabStop = false;
            this.GpbCourseSEdit.Text = "(imsmanifest.xml)节点属性编辑";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label13.Location = new System.Drawing.Point(9, 264);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(130, 12);
            this.label13.TabIndex = 6;
            this.label13.Text = "针对选中XML节点操作";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pictureBox1.Location = new System.Drawing.Point(9, 276);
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
            this.pnlSCORMType.Location = new System.Drawing.Point(6, 160);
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
            this.TxtHref.Location = new System.Drawing.Point(86, 139);
            this.TxtHref.Name = "TxtHref";
            this.TxtHref.Size = new System.Drawing.Size(216, 21);
            this.TxtHref.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 144);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "      link：";
            // 
            // TxtIsVisible
            // 
            this.TxtIsVisible.Location = new System.Drawing.Point(86, 112);
            this.TxtIsVisible.Name = "TxtIsVisible";
            this.TxtIsVisible.ReadOnly = true;
            this.TxtIsVisible.Size = new System.Drawing.Size(216, 21);
            this.TxtIsVisible.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 117);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "Is Visible：";
            // 
            // TxtReference
            // 
            this.TxtReference.Location = new System.Drawing.Point(86, 85);
            this.TxtReference.Name = "TxtReference";
            this.TxtReference.ReadOnly = true;
            this.TxtReference.Size = new System.Drawing.Size(216, 21);
            this.TxtReference.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "Referenced：";
            // 
            // TxtNodeName
            // 
            this.TxtNodeName.Location = new System.Drawing.Point(86, 31);
            this.TxtNodeName.Name = "TxtNodeName";
            this.TxtNodeName.Size = new System.Drawing.Size(216, 21);
            this.TxtNodeName.TabIndex = 2;
            // 
            // TxtIdentfier
            // 
            this.TxtIdentfier.Location = new System.Drawing.Point(86, 58);
            this.TxtIdentfier.Name = "TxtIdentfier";
            this.TxtIdentfier.ReadOnly = true;
            this.TxtIdentfier.Size = new System.Drawing.Size(216, 21);
            this.TxtIdentfier.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 36);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = " Node Name：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "Identifier：";
            // 
            // BtnOpenknowlodge
            // 
            this.BtnOpenknowlodge.Location = new System.Drawing.Point(108, 431);
            this.BtnOpenknowlodge.Name = "BtnOpenknowlodge";
            this.BtnOpenknowlodge.Size = new System.Drawing.Size(124, 23);
            this.BtnOpenknowlodge.TabIndex = 0;
            this.BtnOpenknowlodge.Text = "预览选中知识点";
            this.BtnOpenknowlodge.UseVisualStyleBackColor = true;
            this.BtnOpenknowlodge.Click += new System.EventHandler(this.BtnOpenknowlodge_Click);
            // 
            // BtnMovebottom
            // 
            this.BtnMovebottom.Location = new System.Drawing.Point(133, 402);
            this.BtnMovebottom.Name = "BtnMovebottom";
            this.BtnMovebottom.Size = new System.Drawing.Size(75, 23);
            this.BtnMovebottom.TabIndex = 0;
            this.BtnMovebottom.Text = "下移";
            this.BtnMovebottom.UseVisualStyleBackColor = true;
            this.BtnMovebottom.Click += new System.EventHandler(this.BtnMovebottom_Click);
            // 
            // BtnMoveTop
            // 
            this.BtnMoveTop.Location = new System.Drawing.Point(133, 373);
            this.BtnMoveTop.Name = "BtnMoveTop";
            this.BtnMoveTop.Size = new System.Drawing.Size(75, 23);
            this.BtnMoveTop.TabIndex = 0;
            this.BtnMoveTop.Text = "上移";
            this.BtnMoveTop.UseVisualStyleBackColor = true;
            this.BtnMoveTop.Click += new System.EventHandler(this.BtnMoveTop_Click);
            // 
            // BtnDelNode
            // 
            this.BtnDelNode.Location = new System.Drawing.Point(133, 334);
            this.BtnDelNode.Name = "BtnDelNode";
            this.BtnDelNode.Size = new System.Drawing.Size(93, 23);
            this.BtnDelNode.TabIndex = 0;
            this.BtnDelNode.Text = "删除选中节点";
            this.BtnDelNode.UseVisualStyleBackColor = true;
            this.BtnDelNode.Click += new System.EventHandler(this.BtnDelNode_Click);
            // 
            // BtnAddNode
            // 
            this.BtnAddNode.Location = new System.Drawing.Point(182, 305);
            this.BtnAddNode.Name = "BtnAddNode";
            this.BtnAddNode.Size = new System.Drawing.Size(75, 23);
            this.BtnAddNode.TabIndex = 0;
            this.BtnAddNode.Text = "增加节点";
            this.toolTip1.SetToolTip(this.BtnAddNode, "增加同级节点");
            this.BtnAddNode.UseVisualStyleBackColor = true;
            this.BtnAddNode.Click += new System.EventHandler(this.BtnAddNode_Click);
            // 
            // BtnSubmit
            // 
            this.BtnSubmit.Location = new System.Drawing.Point(108, 210);
            this.BtnSubmit.Name = "BtnSubmit";
            this.BtnSubmit.Size = new System.Drawing.Size(88, 31);
            this.BtnSubmit.TabIndex = 0;
            this.BtnSubmit.Text = "确定";
            this.BtnSubmit.UseVisualStyleBackColor = true;
            this.BtnSubmit.Click += new System.EventHandler(this.BtnSubmit_Click);
            // 
            // BtnAddSubNode
            // 
            this.BtnAddSubNode.Location = new System.Drawing.Point(86, 305);
            this.BtnAddSubNode.Name = "BtnAddSubNode";
            this.BtnAddSubNode.Size = new System.Drawing.Size(75, 23);
            this.BtnAddSubNode.TabIndex = 0;
            this.BtnAddSubNode.Text = "插入子节点";
            this.toolTip1.SetToolTip(this.BtnAddSubNode, "插入子级节点");
            this.BtnAddSubNode.UseVisualStyleBackColor = true;
            this.BtnAddSubNode.Click += new System.EventHandler(this.BtnAddSubNode_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(233, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "选择知识点下的html文件，拖动至关联章节";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(479, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "创建课程目录";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(836, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "点击确定按钮设置关联章节";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 590);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 5;
            this.label11.Text = "当前选择：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(474, 590);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 5;
            this.label12.Text = "当前选择：";
            // 
            // LblSuCaiPath
            // 
            this.LblSuCaiPath.Location = new System.Drawing.Point(79, 590);
            this.LblSuCaiPath.Name = "LblSuCaiPath";
            this.LblSuCaiPath.Size = new System.Drawing.Size(355, 12);
            this.LblSuCaiPath.TabIndex = 5;
            this.LblSuCaiPath.Text = "无";
            // 
            // LblCoursePath
            // 
            this.LblCoursePath.Location = new System.Drawing.Point(540, 590);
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
            // OpenCoursePWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1111, 640);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.LblCoursePath);
            this.Controls.Add(this.LblSuCaiPath);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.GpbCourseSEdit);
            this.Controls.Add(this.GpbCourseS);
            this.Controls.Add(this.GpbChooseC);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.ssStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "OpenCoursePWin";
            this.Text = "依能课件开发工具-课程组装工具";
            this.Load += new System.EventHandler(this.OpenCoursePWin_Load);
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.GpbChooseC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrvChooseTree)).EndInit();
            this.GpbCourseS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrvCourweS)).EndInit();
            this.GpbCourseSEdit.ResumeLayout(false);
            this.GpbCourseSEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlSCORMType.ResumeLayout(false);
            this.pnlSCORMType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        private System.Windows.Forms.StatusStrip ssStatus;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton TsbtnNewProject;
        private System.Windows.Forms.ToolStripButton TsbtnOpenProject;
        private System.Windows.Forms.ToolStripButton TsbtnSaveProject;
        private System.Windows.Forms.ToolStripButton TsbtnPriview;
        private System.Windows.Forms.ToolStripButton TsbtnPubSCORM;
        private System.Windows.Forms.ToolStripSeparator toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton TsbtnUserHelp;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel TsslEditPath;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.GroupBox GpbChooseC;
        private System.Windows.Forms.GroupBox GpbCourseS;
        private System.Windows.Forms.GroupBox GpbCourseSEdit;
        private System.Windows.Forms.Button BtnAddSubNode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button BtnOpenknowlodge;
        private System.Windows.Forms.Button BtnMovebottom;
        private System.Windows.Forms.Button BtnMoveTop;
        private System.Windows.Forms.Button BtnDelNode;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton2;
        private System.Windows.Forms.Button BtnAddNode;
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
        private System.Windows.Forms.Button BtnSubmit;
        private System.Windows.Forms.ToolStripStatusLabel TsslSCORMStatus;
        private System.Windows.Forms.Panel pnlSCORMType;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox TxtHref;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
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
    }
}
