namespace RCD
{
    partial class frmSecColumn
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSecColumn));
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.cboFc = new System.Windows.Forms.ComboBox();
            this.lblFc = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.lblSizeX = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.lblSize = new System.Windows.Forms.Label();
            this.cboShape = new System.Windows.Forms.ComboBox();
            this.lblShape = new System.Windows.Forms.Label();
            this.grpMain = new System.Windows.Forms.GroupBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.cboCorner = new System.Windows.Forms.ComboBox();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.lblCorner = new System.Windows.Forms.Label();
            this.cboMainBar = new System.Windows.Forms.ComboBox();
            this.lblMainBar = new System.Windows.Forms.Label();
            this.cboMainStrength = new System.Windows.Forms.ComboBox();
            this.lblMainStrength = new System.Windows.Forms.Label();
            this.grpBand = new System.Windows.Forms.GroupBox();
            this.cboCoreShape = new System.Windows.Forms.ComboBox();
            this.lblCoreShape = new System.Windows.Forms.Label();
            this.cboBandShape = new System.Windows.Forms.ComboBox();
            this.lblBandShape = new System.Windows.Forms.Label();
            this.cboBandBar = new System.Windows.Forms.ComboBox();
            this.lblBandBar = new System.Windows.Forms.Label();
            this.cboBandStrength = new System.Windows.Forms.ComboBox();
            this.lblBandStrength = new System.Windows.Forms.Label();
            this.grpSpacing = new System.Windows.Forms.GroupBox();
            this.cboSpacingShape = new System.Windows.Forms.ComboBox();
            this.lblSpacingShape = new System.Windows.Forms.Label();
            this.cboSpacingBar = new System.Windows.Forms.ComboBox();
            this.lblSpacingBar = new System.Windows.Forms.Label();
            this.cboSpacingStrength = new System.Windows.Forms.ComboBox();
            this.lblSpacingStrength = new System.Windows.Forms.Label();
            this.txtKs = new System.Windows.Forms.TextBox();
            this.txtKe = new System.Windows.Forms.TextBox();
            this.txtKn = new System.Windows.Forms.TextBox();
            this.txtKw = new System.Windows.Forms.TextBox();
            this.lblCover = new System.Windows.Forms.Label();
            this.grpBase = new System.Windows.Forms.GroupBox();
            this.dpBase = new SYRALIO.DrawingPanel();
            this.tabBase = new System.Windows.Forms.TabControl();
            this.tabBMain = new System.Windows.Forms.TabPage();
            this.nudBMainY2 = new System.Windows.Forms.NumericUpDown();
            this.nudBMainY1 = new System.Windows.Forms.NumericUpDown();
            this.nudBMainX2 = new System.Windows.Forms.NumericUpDown();
            this.nudBMainX1 = new System.Windows.Forms.NumericUpDown();
            this.lblBMainY2 = new System.Windows.Forms.Label();
            this.lblBMainX2 = new System.Windows.Forms.Label();
            this.lblBMainY1 = new System.Windows.Forms.Label();
            this.lblBMainX1 = new System.Windows.Forms.Label();
            this.tabBBand = new System.Windows.Forms.TabPage();
            this.nudBBandY = new System.Windows.Forms.NumericUpDown();
            this.nudBBandX = new System.Windows.Forms.NumericUpDown();
            this.lblBBandY = new System.Windows.Forms.Label();
            this.lblBBandX = new System.Windows.Forms.Label();
            this.txtBBandPitch = new System.Windows.Forms.TextBox();
            this.lblBBandPitch = new System.Windows.Forms.Label();
            this.tabBSpacing = new System.Windows.Forms.TabPage();
            this.nudBSpacingY = new System.Windows.Forms.NumericUpDown();
            this.nudBSpacingX = new System.Windows.Forms.NumericUpDown();
            this.txtBSpacingPitch = new System.Windows.Forms.TextBox();
            this.lblBSpacingPitch = new System.Windows.Forms.Label();
            this.lblBSpacingY = new System.Windows.Forms.Label();
            this.lblBSpacingX = new System.Windows.Forms.Label();
            this.grpTop = new System.Windows.Forms.GroupBox();
            this.dpTop = new SYRALIO.DrawingPanel();
            this.tabTop = new System.Windows.Forms.TabControl();
            this.tabTMain = new System.Windows.Forms.TabPage();
            this.nudTMainY2 = new System.Windows.Forms.NumericUpDown();
            this.lblTMainY2 = new System.Windows.Forms.Label();
            this.nudTMainY1 = new System.Windows.Forms.NumericUpDown();
            this.lblTMainX2 = new System.Windows.Forms.Label();
            this.nudTMainX2 = new System.Windows.Forms.NumericUpDown();
            this.lblTMainY1 = new System.Windows.Forms.Label();
            this.nudTMainX1 = new System.Windows.Forms.NumericUpDown();
            this.lblTMainX1 = new System.Windows.Forms.Label();
            this.tabTBand = new System.Windows.Forms.TabPage();
            this.nudTBandY = new System.Windows.Forms.NumericUpDown();
            this.nudTBandX = new System.Windows.Forms.NumericUpDown();
            this.lblTBandY = new System.Windows.Forms.Label();
            this.lblTBandX = new System.Windows.Forms.Label();
            this.txtTBandPitch = new System.Windows.Forms.TextBox();
            this.lblTBandPitch = new System.Windows.Forms.Label();
            this.tabTSpacing = new System.Windows.Forms.TabPage();
            this.nudTSpacingY = new System.Windows.Forms.NumericUpDown();
            this.nudTSpacingX = new System.Windows.Forms.NumericUpDown();
            this.txtTSpacingPitch = new System.Windows.Forms.TextBox();
            this.lblTSpacingPitch = new System.Windows.Forms.Label();
            this.lblTSpacingY = new System.Windows.Forms.Label();
            this.lblTSpacingX = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.cboFloor = new System.Windows.Forms.ComboBox();
            this.lblFloor = new System.Windows.Forms.Label();
            this.chkIsSameBarArrangement = new System.Windows.Forms.CheckBox();
            this.cboKind = new System.Windows.Forms.ComboBox();
            this.lblKind = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            this.grpMain.SuspendLayout();
            this.grpBand.SuspendLayout();
            this.grpSpacing.SuspendLayout();
            this.grpBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpBase)).BeginInit();
            this.tabBase.SuspendLayout();
            this.tabBMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBMainY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBMainY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBMainX2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBMainX1)).BeginInit();
            this.tabBBand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBBandY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBBandX)).BeginInit();
            this.tabBSpacing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBSpacingY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBSpacingX)).BeginInit();
            this.grpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpTop)).BeginInit();
            this.tabTop.SuspendLayout();
            this.tabTMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTMainY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTMainY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTMainX2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTMainX1)).BeginInit();
            this.tabTBand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTBandY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTBandX)).BeginInit();
            this.tabTSpacing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTSpacingY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTSpacingX)).BeginInit();
            this.SuspendLayout();
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 549);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(499, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 26;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(95, 10);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(35, 20);
            this.lblCode.TabIndex = 19;
            this.lblCode.Text = "符号:";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCode
            // 
            this.txtCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCode.Location = new System.Drawing.Point(130, 10);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(50, 19);
            this.txtCode.TabIndex = 1;
            // 
            // cboFc
            // 
            this.cboFc.FormattingEnabled = true;
            this.cboFc.Location = new System.Drawing.Point(40, 105);
            this.cboFc.Name = "cboFc";
            this.cboFc.Size = new System.Drawing.Size(50, 20);
            this.cboFc.TabIndex = 10;
            // 
            // lblFc
            // 
            this.lblFc.Location = new System.Drawing.Point(5, 105);
            this.lblFc.Name = "lblFc";
            this.lblFc.Size = new System.Drawing.Size(35, 20);
            this.lblFc.TabIndex = 25;
            this.lblFc.Text = "FC:";
            this.lblFc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtY
            // 
            this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtY.Location = new System.Drawing.Point(455, 10);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(35, 19);
            this.txtY.TabIndex = 5;
            this.txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSizeX
            // 
            this.lblSizeX.Location = new System.Drawing.Point(440, 10);
            this.lblSizeX.Name = "lblSizeX";
            this.lblSizeX.Size = new System.Drawing.Size(15, 20);
            this.lblSizeX.TabIndex = 23;
            this.lblSizeX.Text = "×";
            this.lblSizeX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtX
            // 
            this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtX.Location = new System.Drawing.Point(405, 10);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(35, 19);
            this.txtX.TabIndex = 4;
            this.txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(360, 10);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(45, 20);
            this.lblSize.TabIndex = 22;
            this.lblSize.Text = "DXxDY:";
            this.lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboShape
            // 
            this.cboShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShape.FormattingEnabled = true;
            this.cboShape.Items.AddRange(new object[] {
            "矩形",
            "円形"});
            this.cboShape.Location = new System.Drawing.Point(310, 10);
            this.cboShape.Name = "cboShape";
            this.cboShape.Size = new System.Drawing.Size(50, 20);
            this.cboShape.TabIndex = 3;
            // 
            // lblShape
            // 
            this.lblShape.Location = new System.Drawing.Point(275, 10);
            this.lblShape.Name = "lblShape";
            this.lblShape.Size = new System.Drawing.Size(35, 20);
            this.lblShape.TabIndex = 21;
            this.lblShape.Text = "形状:";
            this.lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpMain
            // 
            this.grpMain.Controls.Add(this.lblInterval);
            this.grpMain.Controls.Add(this.cboCorner);
            this.grpMain.Controls.Add(this.txtInterval);
            this.grpMain.Controls.Add(this.lblCorner);
            this.grpMain.Controls.Add(this.cboMainBar);
            this.grpMain.Controls.Add(this.lblMainBar);
            this.grpMain.Controls.Add(this.cboMainStrength);
            this.grpMain.Controls.Add(this.lblMainStrength);
            this.grpMain.Location = new System.Drawing.Point(120, 40);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new System.Drawing.Size(115, 120);
            this.grpMain.TabIndex = 11;
            this.grpMain.TabStop = false;
            this.grpMain.Text = "主筋";
            // 
            // lblInterval
            // 
            this.lblInterval.Location = new System.Drawing.Point(5, 90);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(40, 20);
            this.lblInterval.TabIndex = 7;
            this.lblInterval.Text = "あき:";
            this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboCorner
            // 
            this.cboCorner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCorner.FormattingEnabled = true;
            this.cboCorner.Items.AddRange(new object[] {
            "無",
            "X",
            "Y",
            "XY"});
            this.cboCorner.Location = new System.Drawing.Point(45, 65);
            this.cboCorner.Name = "cboCorner";
            this.cboCorner.Size = new System.Drawing.Size(60, 20);
            this.cboCorner.TabIndex = 2;
            // 
            // txtInterval
            // 
            this.txtInterval.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtInterval.Location = new System.Drawing.Point(45, 90);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(60, 19);
            this.txtInterval.TabIndex = 3;
            // 
            // lblCorner
            // 
            this.lblCorner.Location = new System.Drawing.Point(5, 65);
            this.lblCorner.Name = "lblCorner";
            this.lblCorner.Size = new System.Drawing.Size(40, 20);
            this.lblCorner.TabIndex = 6;
            this.lblCorner.Text = "ｺｰﾅｰ:";
            this.lblCorner.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboMainBar
            // 
            this.cboMainBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMainBar.FormattingEnabled = true;
            this.cboMainBar.Items.AddRange(new object[] {
            "D10",
            "D13",
            "D16",
            "D19",
            "D22",
            "D25",
            "D29",
            "D32",
            "D35",
            "D38",
            "D41",
            "D51"});
            this.cboMainBar.Location = new System.Drawing.Point(45, 15);
            this.cboMainBar.Name = "cboMainBar";
            this.cboMainBar.Size = new System.Drawing.Size(60, 20);
            this.cboMainBar.TabIndex = 0;
            // 
            // lblMainBar
            // 
            this.lblMainBar.Location = new System.Drawing.Point(10, 15);
            this.lblMainBar.Name = "lblMainBar";
            this.lblMainBar.Size = new System.Drawing.Size(35, 20);
            this.lblMainBar.TabIndex = 4;
            this.lblMainBar.Text = "径:";
            this.lblMainBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboMainStrength
            // 
            this.cboMainStrength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMainStrength.FormattingEnabled = true;
            this.cboMainStrength.Items.AddRange(new object[] {
            "SD295",
            "SD295A",
            "SD295B",
            "SD345",
            "SD390",
            "SD490"});
            this.cboMainStrength.Location = new System.Drawing.Point(45, 40);
            this.cboMainStrength.Name = "cboMainStrength";
            this.cboMainStrength.Size = new System.Drawing.Size(60, 20);
            this.cboMainStrength.TabIndex = 1;
            // 
            // lblMainStrength
            // 
            this.lblMainStrength.Location = new System.Drawing.Point(5, 40);
            this.lblMainStrength.Name = "lblMainStrength";
            this.lblMainStrength.Size = new System.Drawing.Size(40, 20);
            this.lblMainStrength.TabIndex = 5;
            this.lblMainStrength.Text = "鋼種:";
            this.lblMainStrength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBand
            // 
            this.grpBand.Controls.Add(this.cboCoreShape);
            this.grpBand.Controls.Add(this.lblCoreShape);
            this.grpBand.Controls.Add(this.cboBandShape);
            this.grpBand.Controls.Add(this.lblBandShape);
            this.grpBand.Controls.Add(this.cboBandBar);
            this.grpBand.Controls.Add(this.lblBandBar);
            this.grpBand.Controls.Add(this.cboBandStrength);
            this.grpBand.Controls.Add(this.lblBandStrength);
            this.grpBand.Location = new System.Drawing.Point(240, 40);
            this.grpBand.Name = "grpBand";
            this.grpBand.Size = new System.Drawing.Size(135, 120);
            this.grpBand.TabIndex = 12;
            this.grpBand.TabStop = false;
            this.grpBand.Text = "帯筋・中子筋";
            // 
            // cboCoreShape
            // 
            this.cboCoreShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCoreShape.FormattingEnabled = true;
            this.cboCoreShape.Items.AddRange(new object[] {
            "135,135",
            "135,180",
            "180,180"});
            this.cboCoreShape.Location = new System.Drawing.Point(65, 90);
            this.cboCoreShape.Name = "cboCoreShape";
            this.cboCoreShape.Size = new System.Drawing.Size(60, 20);
            this.cboCoreShape.TabIndex = 3;
            // 
            // lblCoreShape
            // 
            this.lblCoreShape.Location = new System.Drawing.Point(5, 90);
            this.lblCoreShape.Name = "lblCoreShape";
            this.lblCoreShape.Size = new System.Drawing.Size(60, 20);
            this.lblCoreShape.TabIndex = 7;
            this.lblCoreShape.Text = "中子形状:";
            this.lblCoreShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBandShape
            // 
            this.cboBandShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBandShape.FormattingEnabled = true;
            this.cboBandShape.Items.AddRange(new object[] {
            "O型",
            "溶接閉鎖"});
            this.cboBandShape.Location = new System.Drawing.Point(65, 65);
            this.cboBandShape.Name = "cboBandShape";
            this.cboBandShape.Size = new System.Drawing.Size(60, 20);
            this.cboBandShape.TabIndex = 2;
            // 
            // lblBandShape
            // 
            this.lblBandShape.Location = new System.Drawing.Point(5, 65);
            this.lblBandShape.Name = "lblBandShape";
            this.lblBandShape.Size = new System.Drawing.Size(60, 20);
            this.lblBandShape.TabIndex = 6;
            this.lblBandShape.Text = "帯筋形状:";
            this.lblBandShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBandBar
            // 
            this.cboBandBar.FormattingEnabled = true;
            this.cboBandBar.Items.AddRange(new object[] {
            "D10",
            "D13",
            "D16",
            "D19",
            "D22",
            "D25",
            "D29",
            "D32",
            "D35",
            "D38",
            "D41",
            "D51"});
            this.cboBandBar.Location = new System.Drawing.Point(65, 15);
            this.cboBandBar.Name = "cboBandBar";
            this.cboBandBar.Size = new System.Drawing.Size(60, 20);
            this.cboBandBar.TabIndex = 0;
            // 
            // lblBandBar
            // 
            this.lblBandBar.Location = new System.Drawing.Point(30, 15);
            this.lblBandBar.Name = "lblBandBar";
            this.lblBandBar.Size = new System.Drawing.Size(35, 20);
            this.lblBandBar.TabIndex = 4;
            this.lblBandBar.Text = "径:";
            this.lblBandBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBandStrength
            // 
            this.cboBandStrength.FormattingEnabled = true;
            this.cboBandStrength.Items.AddRange(new object[] {
            "SD295",
            "SD295A",
            "SD295B",
            "SD345",
            "SD390",
            "SD490"});
            this.cboBandStrength.Location = new System.Drawing.Point(65, 40);
            this.cboBandStrength.Name = "cboBandStrength";
            this.cboBandStrength.Size = new System.Drawing.Size(60, 20);
            this.cboBandStrength.TabIndex = 1;
            // 
            // lblBandStrength
            // 
            this.lblBandStrength.Location = new System.Drawing.Point(25, 40);
            this.lblBandStrength.Name = "lblBandStrength";
            this.lblBandStrength.Size = new System.Drawing.Size(40, 20);
            this.lblBandStrength.TabIndex = 5;
            this.lblBandStrength.Text = "鋼種:";
            this.lblBandStrength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpSpacing
            // 
            this.grpSpacing.Controls.Add(this.cboSpacingShape);
            this.grpSpacing.Controls.Add(this.lblSpacingShape);
            this.grpSpacing.Controls.Add(this.cboSpacingBar);
            this.grpSpacing.Controls.Add(this.lblSpacingBar);
            this.grpSpacing.Controls.Add(this.cboSpacingStrength);
            this.grpSpacing.Controls.Add(this.lblSpacingStrength);
            this.grpSpacing.Location = new System.Drawing.Point(380, 40);
            this.grpSpacing.Name = "grpSpacing";
            this.grpSpacing.Size = new System.Drawing.Size(115, 120);
            this.grpSpacing.TabIndex = 13;
            this.grpSpacing.TabStop = false;
            this.grpSpacing.Text = "巾止筋";
            // 
            // cboSpacingShape
            // 
            this.cboSpacingShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpacingShape.FormattingEnabled = true;
            this.cboSpacingShape.Items.AddRange(new object[] {
            "90,135",
            "135,135"});
            this.cboSpacingShape.Location = new System.Drawing.Point(45, 65);
            this.cboSpacingShape.Name = "cboSpacingShape";
            this.cboSpacingShape.Size = new System.Drawing.Size(60, 20);
            this.cboSpacingShape.TabIndex = 2;
            // 
            // lblSpacingShape
            // 
            this.lblSpacingShape.Location = new System.Drawing.Point(5, 65);
            this.lblSpacingShape.Name = "lblSpacingShape";
            this.lblSpacingShape.Size = new System.Drawing.Size(40, 20);
            this.lblSpacingShape.TabIndex = 5;
            this.lblSpacingShape.Text = "形状:";
            this.lblSpacingShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboSpacingBar
            // 
            this.cboSpacingBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpacingBar.FormattingEnabled = true;
            this.cboSpacingBar.Items.AddRange(new object[] {
            "D10",
            "D13",
            "D16",
            "D19",
            "D22",
            "D25",
            "D29",
            "D32",
            "D35",
            "D38",
            "D41",
            "D51"});
            this.cboSpacingBar.Location = new System.Drawing.Point(45, 15);
            this.cboSpacingBar.Name = "cboSpacingBar";
            this.cboSpacingBar.Size = new System.Drawing.Size(60, 20);
            this.cboSpacingBar.TabIndex = 0;
            // 
            // lblSpacingBar
            // 
            this.lblSpacingBar.Location = new System.Drawing.Point(10, 15);
            this.lblSpacingBar.Name = "lblSpacingBar";
            this.lblSpacingBar.Size = new System.Drawing.Size(35, 20);
            this.lblSpacingBar.TabIndex = 3;
            this.lblSpacingBar.Text = "径:";
            this.lblSpacingBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboSpacingStrength
            // 
            this.cboSpacingStrength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpacingStrength.FormattingEnabled = true;
            this.cboSpacingStrength.Items.AddRange(new object[] {
            "SD295",
            "SD295A",
            "SD295B",
            "SD345",
            "SD390",
            "SD490"});
            this.cboSpacingStrength.Location = new System.Drawing.Point(45, 40);
            this.cboSpacingStrength.Name = "cboSpacingStrength";
            this.cboSpacingStrength.Size = new System.Drawing.Size(60, 20);
            this.cboSpacingStrength.TabIndex = 1;
            // 
            // lblSpacingStrength
            // 
            this.lblSpacingStrength.Location = new System.Drawing.Point(5, 40);
            this.lblSpacingStrength.Name = "lblSpacingStrength";
            this.lblSpacingStrength.Size = new System.Drawing.Size(40, 20);
            this.lblSpacingStrength.TabIndex = 4;
            this.lblSpacingStrength.Text = "鋼種:";
            this.lblSpacingStrength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKs
            // 
            this.txtKs.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtKs.Location = new System.Drawing.Point(40, 80);
            this.txtKs.Name = "txtKs";
            this.txtKs.Size = new System.Drawing.Size(40, 19);
            this.txtKs.TabIndex = 8;
            this.txtKs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtKe
            // 
            this.txtKe.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtKe.Location = new System.Drawing.Point(65, 60);
            this.txtKe.Name = "txtKe";
            this.txtKe.Size = new System.Drawing.Size(40, 19);
            this.txtKe.TabIndex = 7;
            this.txtKe.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtKn
            // 
            this.txtKn.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtKn.Location = new System.Drawing.Point(40, 40);
            this.txtKn.Name = "txtKn";
            this.txtKn.Size = new System.Drawing.Size(40, 19);
            this.txtKn.TabIndex = 6;
            this.txtKn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtKw
            // 
            this.txtKw.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtKw.Location = new System.Drawing.Point(10, 60);
            this.txtKw.Name = "txtKw";
            this.txtKw.Size = new System.Drawing.Size(40, 19);
            this.txtKw.TabIndex = 9;
            this.txtKw.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCover
            // 
            this.lblCover.Location = new System.Drawing.Point(0, 40);
            this.lblCover.Name = "lblCover";
            this.lblCover.Size = new System.Drawing.Size(40, 20);
            this.lblCover.TabIndex = 24;
            this.lblCover.Text = "ｶﾌﾞﾘ:";
            this.lblCover.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBase
            // 
            this.grpBase.Controls.Add(this.dpBase);
            this.grpBase.Controls.Add(this.tabBase);
            this.grpBase.Location = new System.Drawing.Point(5, 195);
            this.grpBase.Name = "grpBase";
            this.grpBase.Size = new System.Drawing.Size(240, 320);
            this.grpBase.TabIndex = 15;
            this.grpBase.TabStop = false;
            this.grpBase.Text = "柱脚";
            // 
            // dpBase
            // 
            this.dpBase.AddGridLine = true;
            this.dpBase.AreaZoom = false;
            this.dpBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dpBase.BottomMargin = 15;
            this.dpBase.CheckApplicationName = false;
            this.dpBase.DrawingMode = SYRALIO.DrawingModeEnum.Default;
            this.dpBase.GridLineColor = System.Drawing.Color.White;
            this.dpBase.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dpBase.GridLineVisible = false;
            this.dpBase.GridLineWidth = 1F;
            this.dpBase.GridShadowColor = System.Drawing.Color.DarkGray;
            this.dpBase.HighSpeedSnap = true;
            this.dpBase.ImageData = null;
            this.dpBase.ImageDensity = 1F;
            this.dpBase.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dpBase.ImageOrigin")));
            this.dpBase.ImageSize = new System.Drawing.Size(0, 0);
            this.dpBase.LastDrawArcLayers = null;
            this.dpBase.LastDrawCircleLayers = null;
            this.dpBase.LastDrawDimensionLayers = null;
            this.dpBase.LastDrawLineLayers = null;
            this.dpBase.LastDrawPointLayers = null;
            this.dpBase.LastDrawPolygonLayers = null;
            this.dpBase.LastDrawPolylineLayers = null;
            this.dpBase.LastDrawRectangleLayers = null;
            this.dpBase.LastDrawStringLayers = null;
            this.dpBase.LeftMargin = 15;
            this.dpBase.Location = new System.Drawing.Point(10, 95);
            this.dpBase.MaxUndo = 100;
            this.dpBase.MaxVertex = 100;
            this.dpBase.MinusXGrid = 0;
            this.dpBase.MinusYGrid = 0;
            this.dpBase.Mode = SYRALIO.ModeEnum.Neutral;
            this.dpBase.Name = "dpBase";
            this.dpBase.OffsetX = 0F;
            this.dpBase.OffsetY = 0F;
            this.dpBase.RedoFileName = "";
            this.dpBase.RightAngleOnly = false;
            this.dpBase.RightMargin = 15;
            this.dpBase.SelectMode = SYRALIO.SelectModeEnum.Single;
            this.dpBase.Size = new System.Drawing.Size(215, 215);
            this.dpBase.SnapCrossPoint = false;
            this.dpBase.SnapDimensionEnd = false;
            this.dpBase.SnapGuideRectangleVertex = false;
            this.dpBase.SnapLineEnd = false;
            this.dpBase.SnapMode = SYRALIO.SnapModeEnum.Default;
            this.dpBase.SnapPointObject = false;
            this.dpBase.SnapPolygonSideCrossPoint = false;
            this.dpBase.SnapPolygonVertex = false;
            this.dpBase.SnapRectangleVertex = false;
            this.dpBase.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
            this.dpBase.TabIndex = 48;
            this.dpBase.TabStop = false;
            this.dpBase.TopMargin = 15;
            this.dpBase.TrimR = 500F;
            this.dpBase.UndoFileName = "";
            this.dpBase.XGrid = 20;
            this.dpBase.XMax = 1000F;
            this.dpBase.XPitch = 50F;
            this.dpBase.YGrid = 20;
            this.dpBase.YMax = 1000F;
            this.dpBase.YPitch = 50F;
            // 
            // tabBase
            // 
            this.tabBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabBase.Controls.Add(this.tabBMain);
            this.tabBase.Controls.Add(this.tabBBand);
            this.tabBase.Controls.Add(this.tabBSpacing);
            this.tabBase.Location = new System.Drawing.Point(5, 15);
            this.tabBase.Name = "tabBase";
            this.tabBase.SelectedIndex = 0;
            this.tabBase.Size = new System.Drawing.Size(225, 80);
            this.tabBase.TabIndex = 0;
            // 
            // tabBMain
            // 
            this.tabBMain.Controls.Add(this.nudBMainY2);
            this.tabBMain.Controls.Add(this.nudBMainY1);
            this.tabBMain.Controls.Add(this.nudBMainX2);
            this.tabBMain.Controls.Add(this.nudBMainX1);
            this.tabBMain.Controls.Add(this.lblBMainY2);
            this.tabBMain.Controls.Add(this.lblBMainX2);
            this.tabBMain.Controls.Add(this.lblBMainY1);
            this.tabBMain.Controls.Add(this.lblBMainX1);
            this.tabBMain.Location = new System.Drawing.Point(4, 22);
            this.tabBMain.Name = "tabBMain";
            this.tabBMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabBMain.Size = new System.Drawing.Size(217, 54);
            this.tabBMain.TabIndex = 0;
            this.tabBMain.Text = "主筋";
            this.tabBMain.UseVisualStyleBackColor = true;
            // 
            // nudBMainY2
            // 
            this.nudBMainY2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudBMainY2.Location = new System.Drawing.Point(115, 31);
            this.nudBMainY2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudBMainY2.Name = "nudBMainY2";
            this.nudBMainY2.Size = new System.Drawing.Size(40, 19);
            this.nudBMainY2.TabIndex = 3;
            this.nudBMainY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudBMainY1
            // 
            this.nudBMainY1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudBMainY1.Location = new System.Drawing.Point(115, 6);
            this.nudBMainY1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudBMainY1.Name = "nudBMainY1";
            this.nudBMainY1.Size = new System.Drawing.Size(40, 19);
            this.nudBMainY1.TabIndex = 1;
            this.nudBMainY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudBMainX2
            // 
            this.nudBMainX2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudBMainX2.Location = new System.Drawing.Point(40, 31);
            this.nudBMainX2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudBMainX2.Name = "nudBMainX2";
            this.nudBMainX2.Size = new System.Drawing.Size(40, 19);
            this.nudBMainX2.TabIndex = 2;
            this.nudBMainX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudBMainX1
            // 
            this.nudBMainX1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudBMainX1.Location = new System.Drawing.Point(40, 6);
            this.nudBMainX1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudBMainX1.Name = "nudBMainX1";
            this.nudBMainX1.Size = new System.Drawing.Size(40, 19);
            this.nudBMainX1.TabIndex = 0;
            this.nudBMainX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblBMainY2
            // 
            this.lblBMainY2.Location = new System.Drawing.Point(80, 30);
            this.lblBMainY2.Name = "lblBMainY2";
            this.lblBMainY2.Size = new System.Drawing.Size(35, 20);
            this.lblBMainY2.TabIndex = 7;
            this.lblBMainY2.Text = "Y2:";
            this.lblBMainY2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBMainX2
            // 
            this.lblBMainX2.Location = new System.Drawing.Point(5, 30);
            this.lblBMainX2.Name = "lblBMainX2";
            this.lblBMainX2.Size = new System.Drawing.Size(35, 20);
            this.lblBMainX2.TabIndex = 6;
            this.lblBMainX2.Text = "X2:";
            this.lblBMainX2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBMainY1
            // 
            this.lblBMainY1.Location = new System.Drawing.Point(80, 5);
            this.lblBMainY1.Name = "lblBMainY1";
            this.lblBMainY1.Size = new System.Drawing.Size(35, 20);
            this.lblBMainY1.TabIndex = 5;
            this.lblBMainY1.Text = "Y1:";
            this.lblBMainY1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBMainX1
            // 
            this.lblBMainX1.Location = new System.Drawing.Point(5, 5);
            this.lblBMainX1.Name = "lblBMainX1";
            this.lblBMainX1.Size = new System.Drawing.Size(35, 20);
            this.lblBMainX1.TabIndex = 4;
            this.lblBMainX1.Text = "X1:";
            this.lblBMainX1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabBBand
            // 
            this.tabBBand.Controls.Add(this.nudBBandY);
            this.tabBBand.Controls.Add(this.nudBBandX);
            this.tabBBand.Controls.Add(this.lblBBandY);
            this.tabBBand.Controls.Add(this.lblBBandX);
            this.tabBBand.Controls.Add(this.txtBBandPitch);
            this.tabBBand.Controls.Add(this.lblBBandPitch);
            this.tabBBand.Location = new System.Drawing.Point(4, 22);
            this.tabBBand.Name = "tabBBand";
            this.tabBBand.Padding = new System.Windows.Forms.Padding(3);
            this.tabBBand.Size = new System.Drawing.Size(217, 54);
            this.tabBBand.TabIndex = 1;
            this.tabBBand.Text = "帯筋・中子筋";
            this.tabBBand.UseVisualStyleBackColor = true;
            // 
            // nudBBandY
            // 
            this.nudBBandY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudBBandY.Location = new System.Drawing.Point(115, 6);
            this.nudBBandY.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudBBandY.Name = "nudBBandY";
            this.nudBBandY.Size = new System.Drawing.Size(40, 19);
            this.nudBBandY.TabIndex = 55;
            this.nudBBandY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudBBandX
            // 
            this.nudBBandX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudBBandX.Location = new System.Drawing.Point(40, 6);
            this.nudBBandX.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudBBandX.Name = "nudBBandX";
            this.nudBBandX.Size = new System.Drawing.Size(40, 19);
            this.nudBBandX.TabIndex = 54;
            this.nudBBandX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblBBandY
            // 
            this.lblBBandY.Location = new System.Drawing.Point(80, 5);
            this.lblBBandY.Name = "lblBBandY";
            this.lblBBandY.Size = new System.Drawing.Size(35, 20);
            this.lblBBandY.TabIndex = 52;
            this.lblBBandY.Text = "Y:";
            this.lblBBandY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBBandX
            // 
            this.lblBBandX.Location = new System.Drawing.Point(5, 5);
            this.lblBBandX.Name = "lblBBandX";
            this.lblBBandX.Size = new System.Drawing.Size(35, 20);
            this.lblBBandX.TabIndex = 50;
            this.lblBBandX.Text = "X:";
            this.lblBBandX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBBandPitch
            // 
            this.txtBBandPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtBBandPitch.Location = new System.Drawing.Point(40, 30);
            this.txtBBandPitch.Name = "txtBBandPitch";
            this.txtBBandPitch.Size = new System.Drawing.Size(40, 19);
            this.txtBBandPitch.TabIndex = 37;
            this.txtBBandPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblBBandPitch
            // 
            this.lblBBandPitch.Location = new System.Drawing.Point(5, 30);
            this.lblBBandPitch.Name = "lblBBandPitch";
            this.lblBBandPitch.Size = new System.Drawing.Size(35, 20);
            this.lblBBandPitch.TabIndex = 36;
            this.lblBBandPitch.Text = "ﾋﾟｯﾁ:";
            this.lblBBandPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabBSpacing
            // 
            this.tabBSpacing.Controls.Add(this.nudBSpacingY);
            this.tabBSpacing.Controls.Add(this.nudBSpacingX);
            this.tabBSpacing.Controls.Add(this.txtBSpacingPitch);
            this.tabBSpacing.Controls.Add(this.lblBSpacingPitch);
            this.tabBSpacing.Controls.Add(this.lblBSpacingY);
            this.tabBSpacing.Controls.Add(this.lblBSpacingX);
            this.tabBSpacing.Location = new System.Drawing.Point(4, 22);
            this.tabBSpacing.Name = "tabBSpacing";
            this.tabBSpacing.Size = new System.Drawing.Size(217, 54);
            this.tabBSpacing.TabIndex = 3;
            this.tabBSpacing.Text = "巾止筋";
            this.tabBSpacing.UseVisualStyleBackColor = true;
            // 
            // nudBSpacingY
            // 
            this.nudBSpacingY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudBSpacingY.Location = new System.Drawing.Point(115, 6);
            this.nudBSpacingY.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudBSpacingY.Name = "nudBSpacingY";
            this.nudBSpacingY.Size = new System.Drawing.Size(40, 19);
            this.nudBSpacingY.TabIndex = 1;
            this.nudBSpacingY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudBSpacingX
            // 
            this.nudBSpacingX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudBSpacingX.Location = new System.Drawing.Point(40, 6);
            this.nudBSpacingX.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudBSpacingX.Name = "nudBSpacingX";
            this.nudBSpacingX.Size = new System.Drawing.Size(40, 19);
            this.nudBSpacingX.TabIndex = 0;
            this.nudBSpacingX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtBSpacingPitch
            // 
            this.txtBSpacingPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtBSpacingPitch.Location = new System.Drawing.Point(40, 30);
            this.txtBSpacingPitch.Name = "txtBSpacingPitch";
            this.txtBSpacingPitch.Size = new System.Drawing.Size(40, 19);
            this.txtBSpacingPitch.TabIndex = 2;
            this.txtBSpacingPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblBSpacingPitch
            // 
            this.lblBSpacingPitch.Location = new System.Drawing.Point(5, 30);
            this.lblBSpacingPitch.Name = "lblBSpacingPitch";
            this.lblBSpacingPitch.Size = new System.Drawing.Size(35, 20);
            this.lblBSpacingPitch.TabIndex = 5;
            this.lblBSpacingPitch.Text = "ﾋﾟｯﾁ:";
            this.lblBSpacingPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBSpacingY
            // 
            this.lblBSpacingY.Location = new System.Drawing.Point(80, 5);
            this.lblBSpacingY.Name = "lblBSpacingY";
            this.lblBSpacingY.Size = new System.Drawing.Size(35, 20);
            this.lblBSpacingY.TabIndex = 4;
            this.lblBSpacingY.Text = "Y:";
            this.lblBSpacingY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBSpacingX
            // 
            this.lblBSpacingX.Location = new System.Drawing.Point(5, 5);
            this.lblBSpacingX.Name = "lblBSpacingX";
            this.lblBSpacingX.Size = new System.Drawing.Size(35, 20);
            this.lblBSpacingX.TabIndex = 3;
            this.lblBSpacingX.Text = "X:";
            this.lblBSpacingX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpTop
            // 
            this.grpTop.Controls.Add(this.dpTop);
            this.grpTop.Controls.Add(this.tabTop);
            this.grpTop.Location = new System.Drawing.Point(255, 195);
            this.grpTop.Name = "grpTop";
            this.grpTop.Size = new System.Drawing.Size(240, 320);
            this.grpTop.TabIndex = 16;
            this.grpTop.TabStop = false;
            this.grpTop.Text = "柱頭";
            // 
            // dpTop
            // 
            this.dpTop.AddGridLine = true;
            this.dpTop.AreaZoom = false;
            this.dpTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dpTop.BottomMargin = 15;
            this.dpTop.CheckApplicationName = false;
            this.dpTop.DrawingMode = SYRALIO.DrawingModeEnum.Default;
            this.dpTop.GridLineColor = System.Drawing.Color.White;
            this.dpTop.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dpTop.GridLineVisible = false;
            this.dpTop.GridLineWidth = 1F;
            this.dpTop.GridShadowColor = System.Drawing.Color.DarkGray;
            this.dpTop.HighSpeedSnap = true;
            this.dpTop.ImageData = null;
            this.dpTop.ImageDensity = 1F;
            this.dpTop.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dpTop.ImageOrigin")));
            this.dpTop.ImageSize = new System.Drawing.Size(0, 0);
            this.dpTop.LastDrawArcLayers = null;
            this.dpTop.LastDrawCircleLayers = null;
            this.dpTop.LastDrawDimensionLayers = null;
            this.dpTop.LastDrawLineLayers = null;
            this.dpTop.LastDrawPointLayers = null;
            this.dpTop.LastDrawPolygonLayers = null;
            this.dpTop.LastDrawPolylineLayers = null;
            this.dpTop.LastDrawRectangleLayers = null;
            this.dpTop.LastDrawStringLayers = null;
            this.dpTop.LeftMargin = 15;
            this.dpTop.Location = new System.Drawing.Point(10, 95);
            this.dpTop.MaxUndo = 100;
            this.dpTop.MaxVertex = 100;
            this.dpTop.MinusXGrid = 0;
            this.dpTop.MinusYGrid = 0;
            this.dpTop.Mode = SYRALIO.ModeEnum.Neutral;
            this.dpTop.Name = "dpTop";
            this.dpTop.OffsetX = 0F;
            this.dpTop.OffsetY = 0F;
            this.dpTop.RedoFileName = "";
            this.dpTop.RightAngleOnly = false;
            this.dpTop.RightMargin = 15;
            this.dpTop.SelectMode = SYRALIO.SelectModeEnum.Single;
            this.dpTop.Size = new System.Drawing.Size(215, 215);
            this.dpTop.SnapCrossPoint = false;
            this.dpTop.SnapDimensionEnd = false;
            this.dpTop.SnapGuideRectangleVertex = false;
            this.dpTop.SnapLineEnd = false;
            this.dpTop.SnapMode = SYRALIO.SnapModeEnum.Default;
            this.dpTop.SnapPointObject = false;
            this.dpTop.SnapPolygonSideCrossPoint = false;
            this.dpTop.SnapPolygonVertex = false;
            this.dpTop.SnapRectangleVertex = false;
            this.dpTop.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
            this.dpTop.TabIndex = 48;
            this.dpTop.TabStop = false;
            this.dpTop.TopMargin = 15;
            this.dpTop.TrimR = 500F;
            this.dpTop.UndoFileName = "";
            this.dpTop.XGrid = 20;
            this.dpTop.XMax = 1000F;
            this.dpTop.XPitch = 50F;
            this.dpTop.YGrid = 20;
            this.dpTop.YMax = 1000F;
            this.dpTop.YPitch = 50F;
            // 
            // tabTop
            // 
            this.tabTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabTop.Controls.Add(this.tabTMain);
            this.tabTop.Controls.Add(this.tabTBand);
            this.tabTop.Controls.Add(this.tabTSpacing);
            this.tabTop.Location = new System.Drawing.Point(5, 15);
            this.tabTop.Name = "tabTop";
            this.tabTop.SelectedIndex = 0;
            this.tabTop.Size = new System.Drawing.Size(225, 80);
            this.tabTop.TabIndex = 0;
            // 
            // tabTMain
            // 
            this.tabTMain.Controls.Add(this.nudTMainY2);
            this.tabTMain.Controls.Add(this.lblTMainY2);
            this.tabTMain.Controls.Add(this.nudTMainY1);
            this.tabTMain.Controls.Add(this.lblTMainX2);
            this.tabTMain.Controls.Add(this.nudTMainX2);
            this.tabTMain.Controls.Add(this.lblTMainY1);
            this.tabTMain.Controls.Add(this.nudTMainX1);
            this.tabTMain.Controls.Add(this.lblTMainX1);
            this.tabTMain.Location = new System.Drawing.Point(4, 22);
            this.tabTMain.Name = "tabTMain";
            this.tabTMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabTMain.Size = new System.Drawing.Size(217, 54);
            this.tabTMain.TabIndex = 0;
            this.tabTMain.Text = "主筋";
            this.tabTMain.UseVisualStyleBackColor = true;
            // 
            // nudTMainY2
            // 
            this.nudTMainY2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTMainY2.Location = new System.Drawing.Point(115, 31);
            this.nudTMainY2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudTMainY2.Name = "nudTMainY2";
            this.nudTMainY2.Size = new System.Drawing.Size(40, 19);
            this.nudTMainY2.TabIndex = 3;
            this.nudTMainY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTMainY2
            // 
            this.lblTMainY2.Location = new System.Drawing.Point(80, 30);
            this.lblTMainY2.Name = "lblTMainY2";
            this.lblTMainY2.Size = new System.Drawing.Size(35, 20);
            this.lblTMainY2.TabIndex = 7;
            this.lblTMainY2.Text = "Y2:";
            this.lblTMainY2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudTMainY1
            // 
            this.nudTMainY1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTMainY1.Location = new System.Drawing.Point(115, 6);
            this.nudTMainY1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudTMainY1.Name = "nudTMainY1";
            this.nudTMainY1.Size = new System.Drawing.Size(40, 19);
            this.nudTMainY1.TabIndex = 1;
            this.nudTMainY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTMainX2
            // 
            this.lblTMainX2.Location = new System.Drawing.Point(5, 30);
            this.lblTMainX2.Name = "lblTMainX2";
            this.lblTMainX2.Size = new System.Drawing.Size(35, 20);
            this.lblTMainX2.TabIndex = 6;
            this.lblTMainX2.Text = "X2:";
            this.lblTMainX2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudTMainX2
            // 
            this.nudTMainX2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTMainX2.Location = new System.Drawing.Point(40, 31);
            this.nudTMainX2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudTMainX2.Name = "nudTMainX2";
            this.nudTMainX2.Size = new System.Drawing.Size(40, 19);
            this.nudTMainX2.TabIndex = 2;
            this.nudTMainX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTMainY1
            // 
            this.lblTMainY1.Location = new System.Drawing.Point(80, 5);
            this.lblTMainY1.Name = "lblTMainY1";
            this.lblTMainY1.Size = new System.Drawing.Size(35, 20);
            this.lblTMainY1.TabIndex = 5;
            this.lblTMainY1.Text = "Y1:";
            this.lblTMainY1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudTMainX1
            // 
            this.nudTMainX1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTMainX1.Location = new System.Drawing.Point(40, 6);
            this.nudTMainX1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudTMainX1.Name = "nudTMainX1";
            this.nudTMainX1.Size = new System.Drawing.Size(40, 19);
            this.nudTMainX1.TabIndex = 0;
            this.nudTMainX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTMainX1
            // 
            this.lblTMainX1.Location = new System.Drawing.Point(5, 5);
            this.lblTMainX1.Name = "lblTMainX1";
            this.lblTMainX1.Size = new System.Drawing.Size(35, 20);
            this.lblTMainX1.TabIndex = 4;
            this.lblTMainX1.Text = "X1:";
            this.lblTMainX1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabTBand
            // 
            this.tabTBand.Controls.Add(this.nudTBandY);
            this.tabTBand.Controls.Add(this.nudTBandX);
            this.tabTBand.Controls.Add(this.lblTBandY);
            this.tabTBand.Controls.Add(this.lblTBandX);
            this.tabTBand.Controls.Add(this.txtTBandPitch);
            this.tabTBand.Controls.Add(this.lblTBandPitch);
            this.tabTBand.Location = new System.Drawing.Point(4, 22);
            this.tabTBand.Name = "tabTBand";
            this.tabTBand.Padding = new System.Windows.Forms.Padding(3);
            this.tabTBand.Size = new System.Drawing.Size(217, 54);
            this.tabTBand.TabIndex = 1;
            this.tabTBand.Text = "帯筋・中子筋";
            this.tabTBand.UseVisualStyleBackColor = true;
            // 
            // nudTBandY
            // 
            this.nudTBandY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTBandY.Location = new System.Drawing.Point(115, 6);
            this.nudTBandY.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudTBandY.Name = "nudTBandY";
            this.nudTBandY.Size = new System.Drawing.Size(40, 19);
            this.nudTBandY.TabIndex = 56;
            this.nudTBandY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudTBandX
            // 
            this.nudTBandX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTBandX.Location = new System.Drawing.Point(40, 6);
            this.nudTBandX.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudTBandX.Name = "nudTBandX";
            this.nudTBandX.Size = new System.Drawing.Size(40, 19);
            this.nudTBandX.TabIndex = 55;
            this.nudTBandX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTBandY
            // 
            this.lblTBandY.Location = new System.Drawing.Point(80, 5);
            this.lblTBandY.Name = "lblTBandY";
            this.lblTBandY.Size = new System.Drawing.Size(35, 20);
            this.lblTBandY.TabIndex = 52;
            this.lblTBandY.Text = "Y:";
            this.lblTBandY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTBandX
            // 
            this.lblTBandX.Location = new System.Drawing.Point(5, 5);
            this.lblTBandX.Name = "lblTBandX";
            this.lblTBandX.Size = new System.Drawing.Size(35, 20);
            this.lblTBandX.TabIndex = 50;
            this.lblTBandX.Text = "X:";
            this.lblTBandX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTBandPitch
            // 
            this.txtTBandPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTBandPitch.Location = new System.Drawing.Point(40, 30);
            this.txtTBandPitch.Name = "txtTBandPitch";
            this.txtTBandPitch.Size = new System.Drawing.Size(40, 19);
            this.txtTBandPitch.TabIndex = 37;
            this.txtTBandPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTBandPitch
            // 
            this.lblTBandPitch.Location = new System.Drawing.Point(5, 30);
            this.lblTBandPitch.Name = "lblTBandPitch";
            this.lblTBandPitch.Size = new System.Drawing.Size(35, 20);
            this.lblTBandPitch.TabIndex = 36;
            this.lblTBandPitch.Text = "ﾋﾟｯﾁ:";
            this.lblTBandPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabTSpacing
            // 
            this.tabTSpacing.Controls.Add(this.nudTSpacingY);
            this.tabTSpacing.Controls.Add(this.nudTSpacingX);
            this.tabTSpacing.Controls.Add(this.txtTSpacingPitch);
            this.tabTSpacing.Controls.Add(this.lblTSpacingPitch);
            this.tabTSpacing.Controls.Add(this.lblTSpacingY);
            this.tabTSpacing.Controls.Add(this.lblTSpacingX);
            this.tabTSpacing.Location = new System.Drawing.Point(4, 22);
            this.tabTSpacing.Name = "tabTSpacing";
            this.tabTSpacing.Size = new System.Drawing.Size(217, 54);
            this.tabTSpacing.TabIndex = 3;
            this.tabTSpacing.Text = "巾止筋";
            this.tabTSpacing.UseVisualStyleBackColor = true;
            // 
            // nudTSpacingY
            // 
            this.nudTSpacingY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTSpacingY.Location = new System.Drawing.Point(115, 6);
            this.nudTSpacingY.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudTSpacingY.Name = "nudTSpacingY";
            this.nudTSpacingY.Size = new System.Drawing.Size(40, 19);
            this.nudTSpacingY.TabIndex = 59;
            this.nudTSpacingY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudTSpacingX
            // 
            this.nudTSpacingX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudTSpacingX.Location = new System.Drawing.Point(40, 6);
            this.nudTSpacingX.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudTSpacingX.Name = "nudTSpacingX";
            this.nudTSpacingX.Size = new System.Drawing.Size(40, 19);
            this.nudTSpacingX.TabIndex = 58;
            this.nudTSpacingX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTSpacingPitch
            // 
            this.txtTSpacingPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTSpacingPitch.Location = new System.Drawing.Point(40, 30);
            this.txtTSpacingPitch.Name = "txtTSpacingPitch";
            this.txtTSpacingPitch.Size = new System.Drawing.Size(40, 19);
            this.txtTSpacingPitch.TabIndex = 57;
            this.txtTSpacingPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTSpacingPitch
            // 
            this.lblTSpacingPitch.Location = new System.Drawing.Point(5, 30);
            this.lblTSpacingPitch.Name = "lblTSpacingPitch";
            this.lblTSpacingPitch.Size = new System.Drawing.Size(35, 20);
            this.lblTSpacingPitch.TabIndex = 56;
            this.lblTSpacingPitch.Text = "ﾋﾟｯﾁ:";
            this.lblTSpacingPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTSpacingY
            // 
            this.lblTSpacingY.Location = new System.Drawing.Point(80, 5);
            this.lblTSpacingY.Name = "lblTSpacingY";
            this.lblTSpacingY.Size = new System.Drawing.Size(35, 20);
            this.lblTSpacingY.TabIndex = 52;
            this.lblTSpacingY.Text = "Y:";
            this.lblTSpacingY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTSpacingX
            // 
            this.lblTSpacingX.Location = new System.Drawing.Point(5, 5);
            this.lblTSpacingX.Name = "lblTSpacingX";
            this.lblTSpacingX.Size = new System.Drawing.Size(35, 20);
            this.lblTSpacingX.TabIndex = 50;
            this.lblTSpacingX.Text = "X:";
            this.lblTSpacingX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(420, 520);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(70, 25);
            this.btnUpdate.TabIndex = 17;
            this.btnUpdate.Text = "更新";
            // 
            // cboFloor
            // 
            this.cboFloor.FormattingEnabled = true;
            this.cboFloor.Location = new System.Drawing.Point(40, 10);
            this.cboFloor.Name = "cboFloor";
            this.cboFloor.Size = new System.Drawing.Size(50, 20);
            this.cboFloor.TabIndex = 0;
            // 
            // lblFloor
            // 
            this.lblFloor.Location = new System.Drawing.Point(10, 10);
            this.lblFloor.Name = "lblFloor";
            this.lblFloor.Size = new System.Drawing.Size(30, 20);
            this.lblFloor.TabIndex = 18;
            this.lblFloor.Text = "階:";
            this.lblFloor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkIsSameBarArrangement
            // 
            this.chkIsSameBarArrangement.Location = new System.Drawing.Point(10, 165);
            this.chkIsSameBarArrangement.Name = "chkIsSameBarArrangement";
            this.chkIsSameBarArrangement.Size = new System.Drawing.Size(135, 20);
            this.chkIsSameBarArrangement.TabIndex = 14;
            this.chkIsSameBarArrangement.Text = "柱脚・柱頭同一配筋";
            this.chkIsSameBarArrangement.UseVisualStyleBackColor = true;
            // 
            // cboKind
            // 
            this.cboKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKind.FormattingEnabled = true;
            this.cboKind.Items.AddRange(new object[] {
            "主柱",
            "間柱"});
            this.cboKind.Location = new System.Drawing.Point(220, 10);
            this.cboKind.Name = "cboKind";
            this.cboKind.Size = new System.Drawing.Size(50, 20);
            this.cboKind.TabIndex = 2;
            // 
            // lblKind
            // 
            this.lblKind.Location = new System.Drawing.Point(185, 10);
            this.lblKind.Name = "lblKind";
            this.lblKind.Size = new System.Drawing.Size(35, 20);
            this.lblKind.TabIndex = 20;
            this.lblKind.Text = "種別:";
            this.lblKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmSecColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 571);
            this.Controls.Add(this.cboKind);
            this.Controls.Add(this.lblKind);
            this.Controls.Add(this.chkIsSameBarArrangement);
            this.Controls.Add(this.cboFloor);
            this.Controls.Add(this.lblFloor);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.grpTop);
            this.Controls.Add(this.grpBase);
            this.Controls.Add(this.txtKs);
            this.Controls.Add(this.txtKe);
            this.Controls.Add(this.txtKn);
            this.Controls.Add(this.txtKw);
            this.Controls.Add(this.lblCover);
            this.Controls.Add(this.grpSpacing);
            this.Controls.Add(this.grpBand);
            this.Controls.Add(this.grpMain);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.lblSizeX);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.cboShape);
            this.Controls.Add(this.lblShape);
            this.Controls.Add(this.cboFc);
            this.Controls.Add(this.lblFc);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSecColumn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmSecColumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.grpMain.ResumeLayout(false);
            this.grpMain.PerformLayout();
            this.grpBand.ResumeLayout(false);
            this.grpSpacing.ResumeLayout(false);
            this.grpBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dpBase)).EndInit();
            this.tabBase.ResumeLayout(false);
            this.tabBMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudBMainY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBMainY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBMainX2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBMainX1)).EndInit();
            this.tabBBand.ResumeLayout(false);
            this.tabBBand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBBandY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBBandX)).EndInit();
            this.tabBSpacing.ResumeLayout(false);
            this.tabBSpacing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBSpacingY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBSpacingX)).EndInit();
            this.grpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dpTop)).EndInit();
            this.tabTop.ResumeLayout(false);
            this.tabTMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTMainY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTMainY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTMainX2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTMainX1)).EndInit();
            this.tabTBand.ResumeLayout(false);
            this.tabTBand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTBandY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTBandX)).EndInit();
            this.tabTSpacing.ResumeLayout(false);
            this.tabTSpacing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTSpacingY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTSpacingX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.ComboBox cboFc;
        private System.Windows.Forms.Label lblFc;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Label lblSizeX;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.ComboBox cboShape;
        private System.Windows.Forms.Label lblShape;
        private System.Windows.Forms.GroupBox grpMain;
        private System.Windows.Forms.GroupBox grpSpacing;
        private System.Windows.Forms.ComboBox cboSpacingShape;
        private System.Windows.Forms.Label lblSpacingShape;
        private System.Windows.Forms.ComboBox cboSpacingBar;
        private System.Windows.Forms.Label lblSpacingBar;
        private System.Windows.Forms.ComboBox cboSpacingStrength;
        private System.Windows.Forms.Label lblSpacingStrength;
        private System.Windows.Forms.ComboBox cboCoreShape;
        private System.Windows.Forms.Label lblCoreShape;
        private System.Windows.Forms.GroupBox grpBand;
        private System.Windows.Forms.ComboBox cboBandShape;
        private System.Windows.Forms.Label lblBandShape;
        private System.Windows.Forms.ComboBox cboBandBar;
        private System.Windows.Forms.Label lblBandBar;
        private System.Windows.Forms.ComboBox cboBandStrength;
        private System.Windows.Forms.Label lblBandStrength;
        private System.Windows.Forms.ComboBox cboMainBar;
        private System.Windows.Forms.Label lblMainBar;
        private System.Windows.Forms.ComboBox cboMainStrength;
        private System.Windows.Forms.Label lblMainStrength;
        private System.Windows.Forms.TextBox txtKs;
        private System.Windows.Forms.TextBox txtKe;
        private System.Windows.Forms.TextBox txtKn;
        private System.Windows.Forms.TextBox txtKw;
        private System.Windows.Forms.Label lblCover;
        private System.Windows.Forms.GroupBox grpBase;
        private System.Windows.Forms.TabControl tabBase;
        private System.Windows.Forms.TabPage tabBMain;
        private System.Windows.Forms.Label lblBMainY2;
        private System.Windows.Forms.Label lblBMainX2;
        private System.Windows.Forms.Label lblBMainY1;
        private System.Windows.Forms.Label lblBMainX1;
        private System.Windows.Forms.TabPage tabBBand;
        private System.Windows.Forms.TabPage tabBSpacing;
        private System.Windows.Forms.TextBox txtBBandPitch;
        private System.Windows.Forms.Label lblBBandPitch;
        private System.Windows.Forms.GroupBox grpTop;
        private SYRALIO.DrawingPanel dpTop;
        private System.Windows.Forms.TabControl tabTop;
        private System.Windows.Forms.TabPage tabTMain;
        private System.Windows.Forms.Label lblTMainY2;
        private System.Windows.Forms.Label lblTMainX2;
        private System.Windows.Forms.Label lblTMainY1;
        private System.Windows.Forms.Label lblTMainX1;
        private System.Windows.Forms.TabPage tabTBand;
        private System.Windows.Forms.TextBox txtTBandPitch;
        private System.Windows.Forms.Label lblTBandPitch;
        private System.Windows.Forms.TabPage tabTSpacing;
        private System.Windows.Forms.Label lblTSpacingY;
        private System.Windows.Forms.Label lblTSpacingX;
        private SYRALIO.DrawingPanel dpBase;
        private System.Windows.Forms.Label lblBSpacingY;
        private System.Windows.Forms.Label lblBSpacingX;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.TextBox txtTSpacingPitch;
        private System.Windows.Forms.Label lblTSpacingPitch;
        private System.Windows.Forms.TextBox txtBSpacingPitch;
        private System.Windows.Forms.Label lblBSpacingPitch;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.Label lblCorner;
        private System.Windows.Forms.ComboBox cboFloor;
        private System.Windows.Forms.Label lblFloor;
        private System.Windows.Forms.Label lblTBandY;
        private System.Windows.Forms.Label lblTBandX;
        private System.Windows.Forms.Label lblBBandY;
        private System.Windows.Forms.Label lblBBandX;
        private System.Windows.Forms.CheckBox chkIsSameBarArrangement;
        private System.Windows.Forms.ComboBox cboCorner;
        private System.Windows.Forms.NumericUpDown nudTMainY2;
        private System.Windows.Forms.NumericUpDown nudTMainY1;
        private System.Windows.Forms.NumericUpDown nudTMainX2;
        private System.Windows.Forms.NumericUpDown nudTMainX1;
        private System.Windows.Forms.NumericUpDown nudTBandY;
        private System.Windows.Forms.NumericUpDown nudTBandX;
        private System.Windows.Forms.NumericUpDown nudTSpacingY;
        private System.Windows.Forms.NumericUpDown nudTSpacingX;
        private System.Windows.Forms.NumericUpDown nudBMainY2;
        private System.Windows.Forms.NumericUpDown nudBMainY1;
        private System.Windows.Forms.NumericUpDown nudBMainX2;
        private System.Windows.Forms.NumericUpDown nudBMainX1;
        private System.Windows.Forms.NumericUpDown nudBBandY;
        private System.Windows.Forms.NumericUpDown nudBBandX;
        private System.Windows.Forms.NumericUpDown nudBSpacingY;
        private System.Windows.Forms.NumericUpDown nudBSpacingX;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.ComboBox cboKind;
        private System.Windows.Forms.Label lblKind;
    }
}
