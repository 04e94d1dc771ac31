namespace Seltenor
{
   partial class formMain
   {
      #region Windows Form Designer generated code

      /// <summary>
      /// Creates the main window: the custom title bar over a borderless form, the menu, the four
      /// tabs (0 RealTime, 1 Basic, 2 Trend, 3 Profile) with their panels, and the status strip.
      /// The texts are set afterwards by SwitchLanguage.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         DevComponents.Instrumentation.GaugeLinearScale gaugeLinearScale1 = new DevComponents.Instrumentation.GaugeLinearScale();
         DevComponents.Instrumentation.GaugePointer gaugePointer1 = new DevComponents.Instrumentation.GaugePointer();
         DevComponents.Instrumentation.GaugePointer gaugePointer2 = new DevComponents.Instrumentation.GaugePointer();
         DevComponents.Instrumentation.GaugeSection gaugeSection1 = new DevComponents.Instrumentation.GaugeSection();
         DevComponents.Instrumentation.GaugeLinearScale gaugeLinearScale2 = new DevComponents.Instrumentation.GaugeLinearScale();
         DevComponents.Instrumentation.GaugePointer gaugePointer3 = new DevComponents.Instrumentation.GaugePointer();
         DevComponents.Instrumentation.GaugePointer gaugePointer4 = new DevComponents.Instrumentation.GaugePointer();
         DevComponents.Instrumentation.GaugeSection gaugeSection2 = new DevComponents.Instrumentation.GaugeSection();
         DevComponents.Instrumentation.GaugeLinearScale gaugeLinearScale3 = new DevComponents.Instrumentation.GaugeLinearScale();
         DevComponents.Instrumentation.GaugePointer gaugePointer5 = new DevComponents.Instrumentation.GaugePointer();
         DevComponents.Instrumentation.GaugePointer gaugePointer6 = new DevComponents.Instrumentation.GaugePointer();
         DevComponents.Instrumentation.GaugeSection gaugeSection3 = new DevComponents.Instrumentation.GaugeSection();
         DevComponents.Instrumentation.GaugeLinearScale gaugeLinearScale4 = new DevComponents.Instrumentation.GaugeLinearScale();
         DevComponents.Instrumentation.GaugePointer gaugePointer7 = new DevComponents.Instrumentation.GaugePointer();
         DevComponents.Instrumentation.GaugePointer gaugePointer8 = new DevComponents.Instrumentation.GaugePointer();
         DevComponents.Instrumentation.GaugeSection gaugeSection4 = new DevComponents.Instrumentation.GaugeSection();
         this.panelTop = new System.Windows.Forms.Panel();
         this.lblTitle = new System.Windows.Forms.Label();
         this.lblModel = new System.Windows.Forms.Label();
         this.btnCBMin = new System.Windows.Forms.Button();
         this.btnCBMax = new System.Windows.Forms.Button();
         this.btnCBWindow = new System.Windows.Forms.Button();
         this.btnCBClose = new System.Windows.Forms.Button();
         this.menuMainTop = new System.Windows.Forms.MenuStrip();
         this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
         this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.windowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.realToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.basicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.trendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.profileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.settingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
         this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.displayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.cToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.fToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.viewHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuSimulator = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
         this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.contentMenuProfile = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.StatusBarButtom = new System.Windows.Forms.StatusStrip();
         this.StripStatusLabelConnection = new System.Windows.Forms.ToolStripStatusLabel();
         this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
         this.tpProgress = new System.Windows.Forms.ToolStripProgressBar();
         this.tvStyleTemplate = new DevComponents.AdvTree.AdvTree();
         this.ChildNoteStyleSelected = new DevComponents.DotNetBar.ElementStyle();
         this.ParentNodeStyle = new DevComponents.DotNetBar.ElementStyle();
         this.ChildNoteNormal = new DevComponents.DotNetBar.ElementStyle();
         this.superTabControlMain = new DevComponents.DotNetBar.SuperTabControl();
         this.stcpanelMainRealTime = new DevComponents.DotNetBar.SuperTabControlPanel();
         this.TabMainRealTime = new DevComponents.DotNetBar.SuperTabItem();
         this.spanelBasic = new DevComponents.DotNetBar.SuperTabControlPanel();
         this.TabMainBasic = new DevComponents.DotNetBar.SuperTabItem();
         this.stcPanelTrend = new DevComponents.DotNetBar.SuperTabControlPanel();
         this.TabMainTrend = new DevComponents.DotNetBar.SuperTabItem();
         this.superTabProfile = new DevComponents.DotNetBar.SuperTabControlPanel();
         this.TabMainProfile = new DevComponents.DotNetBar.SuperTabItem();
         // RealTime
         this.epRealtimeDisplay = new DevComponents.DotNetBar.ExpandablePanel();
         this.panel4 = new System.Windows.Forms.Panel();
         this.label1 = new System.Windows.Forms.Label();
         this.btnDisplayStartMeasuring = new DevComponents.DotNetBar.ButtonX();
         this.btnDisplayEndMeasuring = new DevComponents.DotNetBar.ButtonX();
         this.btnStartRecording = new DevComponents.DotNetBar.ButtonX();
         this.btnRealPauseUpdate = new DevComponents.DotNetBar.ButtonX();
         this.btnRealTimeSetting = new DevComponents.DotNetBar.ButtonX();
         this.tableLayoutPanelDisplayUpDown = new System.Windows.Forms.TableLayoutPanel();
         this.tableLayoutPanelDisplayUpLeftRight = new System.Windows.Forms.TableLayoutPanel();
         this.mcDisplayCurrent = new Seltenor.ucDisplayCurrent();
         this.mcDisplayTable = new Seltenor.ucDisplayTable();
         this.mcDisplayGraph = new Seltenor.ucDisplayGraph();
         this.epRealTimeReplay = new DevComponents.DotNetBar.ExpandablePanel();
         this.panelReplayControl = new System.Windows.Forms.Panel();
         this.lblIconsNoTranslate = new System.Windows.Forms.Label();
         this.lblReplayDate = new System.Windows.Forms.Label();
         this.cboReplayDate = new System.Windows.Forms.ComboBox();
         this.cboReplayRecords = new System.Windows.Forms.ComboBox();
         this.btnOpenReplay = new System.Windows.Forms.Button();
         this.btnReplayDelete = new System.Windows.Forms.Button();
         this.btnReplayExport = new DevComponents.DotNetBar.ButtonX();
         this.panelReplayGraph = new System.Windows.Forms.Panel();
         this.chartReplay = new Xceed.Chart.ChartControl();
         this.gcReplayBottom = new DevComponents.Instrumentation.GaugeControl();
         this.gcReplayRight = new DevComponents.Instrumentation.GaugeControl();
         // Basic
         this.epBasicData = new DevComponents.DotNetBar.ExpandablePanel();
         this.panel3 = new System.Windows.Forms.Panel();
         this.btnBasicImport = new DevComponents.DotNetBar.ButtonX();
         this.btnBasicExport = new DevComponents.DotNetBar.ButtonX();
         this.btnBasicDelete = new DevComponents.DotNetBar.ButtonX();
         this.dgBasicData = new System.Windows.Forms.DataGridView();
         this.colDgBasicID = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.colBasicSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Temperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Emissivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Transmittance = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.TransmittanceEnabled = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.BackgroundCompensation = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.BackgroundCompensationEnabled = new System.Windows.Forms.DataGridViewTextBoxColumn();
         // Trend
         this.epTrendData = new DevComponents.DotNetBar.ExpandablePanel();
         this.panel7 = new System.Windows.Forms.Panel();
         this.label27 = new System.Windows.Forms.Label();
         this.label28 = new System.Windows.Forms.Label();
         this.panel9 = new System.Windows.Forms.Panel();
         this.btnTrendImport = new DevComponents.DotNetBar.ButtonX();
         this.btnTrendExport = new DevComponents.DotNetBar.ButtonX();
         this.btnTrendDelete = new DevComponents.DotNetBar.ButtonX();
         this.atTrendTime = new DevComponents.AdvTree.AdvTree();
         this.panelTrendRight = new System.Windows.Forms.Panel();
         this.panelTrendConfig = new System.Windows.Forms.Panel();
         this.label26 = new System.Windows.Forms.Label();
         this.txtTrendEmissivity = new System.Windows.Forms.TextBox();
         this.lblTrendTimeSpan = new System.Windows.Forms.Label();
         this.txtTrendTimeSpan = new System.Windows.Forms.TextBox();
         this.label25 = new System.Windows.Forms.Label();
         this.txtTrendTransCompPara = new System.Windows.Forms.TextBox();
         this.label24 = new System.Windows.Forms.Label();
         this.txtTrendTransCompEnable = new System.Windows.Forms.TextBox();
         this.label23 = new System.Windows.Forms.Label();
         this.txtTrendBackCompPara = new System.Windows.Forms.TextBox();
         this.label22 = new System.Windows.Forms.Label();
         this.txtTrendBackCompEnable = new System.Windows.Forms.TextBox();
         this.panelTrendDown = new System.Windows.Forms.Panel();
         this.label5 = new System.Windows.Forms.Label();
         this.dgTrend = new System.Windows.Forms.DataGridView();
         this.TrendPointNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.TemperatureValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.panelTrendRightDown = new System.Windows.Forms.Panel();
         this.label4 = new System.Windows.Forms.Label();
         this.chartTrendGraph = new Xceed.Chart.ChartControl();
         this.gcTrendBottom = new DevComponents.Instrumentation.GaugeControl();
         this.gcTrendRight = new DevComponents.Instrumentation.GaugeControl();
         // Profile
         this.epProfileLocal = new DevComponents.DotNetBar.ExpandablePanel();
         this.panel12 = new System.Windows.Forms.Panel();
         this.label39 = new System.Windows.Forms.Label();
         this.lblProfileLocalName = new System.Windows.Forms.Label();
         this.atProfileLocalName = new DevComponents.AdvTree.AdvTree();
         this.panel10 = new System.Windows.Forms.Panel();
         this.panel5 = new System.Windows.Forms.Panel();
         this.btnProfileLocalNew = new DevComponents.DotNetBar.ButtonX();
         this.btnProfileEdit = new DevComponents.DotNetBar.ButtonX();
         this.btnProfileLocalSave = new DevComponents.DotNetBar.ButtonX();
         this.btnProfileLocalCancel = new DevComponents.DotNetBar.ButtonX();
         this.btnProfileLocalDelete = new DevComponents.DotNetBar.ButtonX();
         this.btnProfileLocalUpload = new DevComponents.DotNetBar.ButtonX();
         this.btnProfileLocalExport = new DevComponents.DotNetBar.ButtonX();
         this.btnProfileLocalAnalysis = new DevComponents.DotNetBar.ButtonX();
         this.panel13 = new System.Windows.Forms.Panel();
         this.lblLevel1 = new System.Windows.Forms.Label();
         this.txtProfileLocalLevel1 = new System.Windows.Forms.TextBox();
         this.lblLevel2 = new System.Windows.Forms.Label();
         this.txtProfileLocalLevel2 = new System.Windows.Forms.TextBox();
         this.lblTestPoint = new System.Windows.Forms.Label();
         this.txtProfileLocalTestPoint = new System.Windows.Forms.TextBox();
         this.lblUnitType = new System.Windows.Forms.Label();
         this.txtProfileLocalUnitType = new System.Windows.Forms.TextBox();
         this.lblEmissivity = new System.Windows.Forms.Label();
         this.txtProfileLocalEmissivity = new System.Windows.Forms.NumericUpDown();
         this.lblTransmittanceCompensationParameters = new System.Windows.Forms.Label();
         this.txtProfileLocalTransCompPara = new System.Windows.Forms.TextBox();
         this.lblTransmittanceCompensationEnabled = new System.Windows.Forms.Label();
         this.cboProfileLocalTransCompEnable = new System.Windows.Forms.ComboBox();
         this.lblBackgroundCompensationParameters = new System.Windows.Forms.Label();
         this.txtProfileLocalBackCompPara = new System.Windows.Forms.TextBox();
         this.lblBackgroundCompensationEnabled = new System.Windows.Forms.Label();
         this.cboProfileLocalBackCompEnable = new System.Windows.Forms.ComboBox();
         this.lblHighAlarmTemperature = new System.Windows.Forms.Label();
         this.txtProfileLocalHighAlarmTemp = new System.Windows.Forms.TextBox();
         this.lblHighAlarmEnabled = new System.Windows.Forms.Label();
         this.cboProfileLocalHighAlarmEnable = new System.Windows.Forms.ComboBox();
         this.lblLowAlarmTemperature = new System.Windows.Forms.Label();
         this.txtProfileLocalLowAlarmTemp = new System.Windows.Forms.TextBox();
         this.lblLowAlarmEnabled = new System.Windows.Forms.Label();
         this.cboProfileLocalLowAlarmEnable = new System.Windows.Forms.ComboBox();
         this.label2 = new System.Windows.Forms.Label();
         this.dgProfileLocal = new System.Windows.Forms.DataGridView();
         this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.TempValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.EmisValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.epProfileDevice = new DevComponents.DotNetBar.ExpandablePanel();
         this.panel18 = new System.Windows.Forms.Panel();
         this.label41 = new System.Windows.Forms.Label();
         this.label42 = new System.Windows.Forms.Label();
         this.atProfileDevice = new DevComponents.AdvTree.AdvTree();
         this.panel16 = new System.Windows.Forms.Panel();
         this.panel19 = new System.Windows.Forms.Panel();
         this.btnProfileDeviceDownload = new DevComponents.DotNetBar.ButtonX();
         this.btnDeviceProfileImport = new DevComponents.DotNetBar.ButtonX();
         this.btnDeviceDeleteProfile = new DevComponents.DotNetBar.ButtonX();
         this.panel15 = new System.Windows.Forms.Panel();
         this.label40 = new System.Windows.Forms.Label();
         this.txtProfileDeviceLevel1 = new System.Windows.Forms.TextBox();
         this.label38 = new System.Windows.Forms.Label();
         this.txtProfileDeviceLevel2 = new System.Windows.Forms.TextBox();
         this.label37 = new System.Windows.Forms.Label();
         this.txtProfileDeviceTestPoint = new System.Windows.Forms.TextBox();
         this.label7 = new System.Windows.Forms.Label();
         this.txtProfileDeviceUnitType = new System.Windows.Forms.TextBox();
         this.label35 = new System.Windows.Forms.Label();
         this.txtProfileDeviceTransCompPara = new System.Windows.Forms.TextBox();
         this.label29 = new System.Windows.Forms.Label();
         this.txtProfileDeviceTransCompEnable = new System.Windows.Forms.TextBox();
         this.label34 = new System.Windows.Forms.Label();
         this.txtProfileDeviceBackCompPara = new System.Windows.Forms.TextBox();
         this.label33 = new System.Windows.Forms.Label();
         this.txtProfileDeviceBackCompEnable = new System.Windows.Forms.TextBox();
         this.label32 = new System.Windows.Forms.Label();
         this.txtProfileDeviceHighAlarmTemp = new System.Windows.Forms.TextBox();
         this.label18 = new System.Windows.Forms.Label();
         this.txtProfileDeviceHighAlarmEnable = new System.Windows.Forms.TextBox();
         this.label13 = new System.Windows.Forms.Label();
         this.txtProfileDeviceLowAlarmTemp = new System.Windows.Forms.TextBox();
         this.label8 = new System.Windows.Forms.Label();
         this.txtProfileDeviceLowAlarmEnable = new System.Windows.Forms.TextBox();
         this.label3 = new System.Windows.Forms.Label();
         this.dgProfileDevice = new System.Windows.Forms.DataGridView();
         this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
         // Components
         this.SFD = new System.Windows.Forms.SaveFileDialog();
         this.bwRealTime = new System.ComponentModel.BackgroundWorker();
         this.bwTrend = new System.ComponentModel.BackgroundWorker();
         this.bwBasic = new System.ComponentModel.BackgroundWorker();
         this.bwReplay = new System.ComponentModel.BackgroundWorker();
         this.bwProfile = new System.ComponentModel.BackgroundWorker();
         this.bwProfileUpload = new System.ComponentModel.BackgroundWorker();
         ((System.ComponentModel.ISupportInitialize)(this.tvStyleTemplate)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.superTabControlMain)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gcReplayBottom)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gcReplayRight)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgBasicData)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.atTrendTime)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgTrend)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gcTrendBottom)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gcTrendRight)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.atProfileLocalName)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtProfileLocalEmissivity)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgProfileLocal)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.atProfileDevice)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgProfileDevice)).BeginInit();
         this.panelTop.SuspendLayout();
         this.menuMainTop.SuspendLayout();
         this.StatusBarButtom.SuspendLayout();
         this.superTabControlMain.SuspendLayout();
         this.stcpanelMainRealTime.SuspendLayout();
         this.spanelBasic.SuspendLayout();
         this.stcPanelTrend.SuspendLayout();
         this.superTabProfile.SuspendLayout();
         this.epRealtimeDisplay.SuspendLayout();
         this.epRealTimeReplay.SuspendLayout();
         this.epBasicData.SuspendLayout();
         this.epTrendData.SuspendLayout();
         this.epProfileLocal.SuspendLayout();
         this.epProfileDevice.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelTop: the title bar of the borderless form; a press on it moves the window.
         // 
         this.panelTop.BackColor = System.Drawing.Color.SteelBlue;
         this.panelTop.Controls.Add(this.lblTitle);
         this.panelTop.Controls.Add(this.lblModel);
         this.panelTop.Controls.Add(this.btnCBMin);
         this.panelTop.Controls.Add(this.btnCBWindow);
         this.panelTop.Controls.Add(this.btnCBMax);
         this.panelTop.Controls.Add(this.btnCBClose);
         this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelTop.Name = "panelTop";
         this.panelTop.Size = new System.Drawing.Size(1100, 32);
         this.panelTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTop_MouseDown);
         // 
         // lblTitle
         // 
         this.lblTitle.AutoSize = true;
         this.lblTitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
         this.lblTitle.ForeColor = System.Drawing.Color.White;
         this.lblTitle.Location = new System.Drawing.Point(8, 7);
         this.lblTitle.Name = "lblTitle";
         // 
         // lblModel
         // 
         this.lblModel.AutoSize = true;
         this.lblModel.ForeColor = System.Drawing.Color.White;
         this.lblModel.Location = new System.Drawing.Point(420, 10);
         this.lblModel.Name = "lblModel";
         // 
         // btnCBMin
         // 
         this.btnCBMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCBMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnCBMin.ForeColor = System.Drawing.Color.White;
         this.btnCBMin.Location = new System.Drawing.Point(1001, 3);
         this.btnCBMin.Name = "btnCBMin";
         this.btnCBMin.Size = new System.Drawing.Size(30, 26);
         this.btnCBMin.Text = "_";
         this.btnCBMin.Click += new System.EventHandler(this.btnCBMin_Click);
         // 
         // btnCBMax
         // 
         this.btnCBMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCBMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnCBMax.ForeColor = System.Drawing.Color.White;
         this.btnCBMax.Location = new System.Drawing.Point(1034, 3);
         this.btnCBMax.Name = "btnCBMax";
         this.btnCBMax.Size = new System.Drawing.Size(30, 26);
         this.btnCBMax.Text = "[ ]";
         this.btnCBMax.Click += new System.EventHandler(this.btnCBMax_Click);
         // 
         // btnCBWindow: the restore button, shown over btnCBMax while maximized.
         // 
         this.btnCBWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCBWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnCBWindow.ForeColor = System.Drawing.Color.White;
         this.btnCBWindow.Location = new System.Drawing.Point(1034, 3);
         this.btnCBWindow.Name = "btnCBWindow";
         this.btnCBWindow.Size = new System.Drawing.Size(30, 26);
         this.btnCBWindow.Text = "[=]";
         this.btnCBWindow.Visible = false;
         this.btnCBWindow.Click += new System.EventHandler(this.btnCBWindow_Click);
         // 
         // btnCBClose
         // 
         this.btnCBClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCBClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnCBClose.ForeColor = System.Drawing.Color.White;
         this.btnCBClose.Location = new System.Drawing.Point(1067, 3);
         this.btnCBClose.Name = "btnCBClose";
         this.btnCBClose.Size = new System.Drawing.Size(30, 26);
         this.btnCBClose.Text = "X";
         this.btnCBClose.Click += new System.EventHandler(this.btnCBClose_Click);
         // 
         // menuMainTop
         // 
         this.menuMainTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.fileToolStripMenuItem,
         this.windowsToolStripMenuItem,
         this.settingsToolStripMenuItem1,
         this.helpToolStripMenuItem});
         this.menuMainTop.Name = "menuMainTop";
         this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.connectToolStripMenuItem,
         this.disconnectToolStripMenuItem,
         this.toolStripMenuItem3,
         this.exitToolStripMenuItem});
         this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
         this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
         this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
         this.disconnectToolStripMenuItem.Enabled = false;
         this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
         this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
         this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
         this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
         this.windowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.realToolStripMenuItem,
         this.basicToolStripMenuItem,
         this.trendToolStripMenuItem,
         this.profileToolStripMenuItem});
         this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
         this.realToolStripMenuItem.Name = "realToolStripMenuItem";
         this.realToolStripMenuItem.Click += new System.EventHandler(this.realToolStripMenuItem_Click);
         this.basicToolStripMenuItem.Name = "basicToolStripMenuItem";
         this.basicToolStripMenuItem.Click += new System.EventHandler(this.basicToolStripMenuItem_Click);
         this.trendToolStripMenuItem.Name = "trendToolStripMenuItem";
         this.trendToolStripMenuItem.Click += new System.EventHandler(this.trendToolStripMenuItem_Click);
         this.profileToolStripMenuItem.Name = "profileToolStripMenuItem";
         this.profileToolStripMenuItem.Click += new System.EventHandler(this.profileToolStripMenuItem_Click);
         this.settingsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.languageToolStripMenuItem,
         this.displayToolStripMenuItem});
         this.settingsToolStripMenuItem1.Name = "settingsToolStripMenuItem1";
         this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.englishToolStripMenuItem,
         this.chineseToolStripMenuItem});
         this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
         this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
         this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
         this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
         this.chineseToolStripMenuItem.Click += new System.EventHandler(this.chineseToolStripMenuItem_Click);
         this.displayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.cToolStripMenuItem,
         this.fToolStripMenuItem});
         this.displayToolStripMenuItem.Name = "displayToolStripMenuItem";
         this.cToolStripMenuItem.Name = "cToolStripMenuItem";
         this.cToolStripMenuItem.Text = "°C";
         this.cToolStripMenuItem.Click += new System.EventHandler(this.cToolStripMenuItem_Click);
         this.fToolStripMenuItem.Name = "fToolStripMenuItem";
         this.fToolStripMenuItem.Text = "°F";
         this.fToolStripMenuItem.Click += new System.EventHandler(this.fToolStripMenuItem_Click);
         this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.viewHelpToolStripMenuItem,
         this.toolStripMenuSimulator,
         this.debugToolStripMenuItem,
         this.toolStripMenuItem1,
         this.aboutToolStripMenuItem});
         this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
         this.viewHelpToolStripMenuItem.Name = "viewHelpToolStripMenuItem";
         this.viewHelpToolStripMenuItem.Click += new System.EventHandler(this.viewHelpToolStripMenuItem_Click);
         this.toolStripMenuSimulator.Name = "toolStripMenuSimulator";
         this.toolStripMenuSimulator.Click += new System.EventHandler(this.toolStripMenuSimulator_Click);
         this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
         this.debugToolStripMenuItem.Click += new System.EventHandler(this.debugToolStripMenuItem_Click);
         this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
         this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
         // 
         // contentMenuProfile
         // 
         this.contentMenuProfile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.updateToolStripMenuItem,
         this.uploadToolStripMenuItem});
         this.contentMenuProfile.Name = "contentMenuProfile";
         this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
         this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
         // 
         // StatusBarButtom: a press on it resizes the window from the bottom-right corner. It has no
         // sizing grip: Mono hands a press on the grip to a window manager and raises no MouseDown.
         // 
         this.StatusBarButtom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
         this.StripStatusLabelConnection,
         this.toolStripStatusLabel2,
         this.tpProgress});
         this.StatusBarButtom.Name = "StatusBarButtom";
         this.StatusBarButtom.SizingGrip = false;
         this.StatusBarButtom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StatusBarButtom_MouseDown);
         this.StripStatusLabelConnection.Name = "StripStatusLabelConnection";
         this.StripStatusLabelConnection.Size = new System.Drawing.Size(200, 17);
         this.StripStatusLabelConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
         this.tpProgress.Name = "tpProgress";
         this.tpProgress.Size = new System.Drawing.Size(300, 16);
         this.tpProgress.Visible = false;
         // 
         // tvStyleTemplate: hidden; holds the node styles the trees take by index.
         // 
         this.ChildNoteStyleSelected.BackColor = System.Drawing.SystemColors.Highlight;
         this.ChildNoteStyleSelected.Name = "ChildNoteStyleSelected";
         this.ChildNoteStyleSelected.TextColor = System.Drawing.SystemColors.HighlightText;
         this.ParentNodeStyle.Name = "ParentNodeStyle";
         this.ChildNoteNormal.Name = "ChildNoteNormal";
         this.tvStyleTemplate.Name = "tvStyleTemplate";
         this.tvStyleTemplate.Styles.Add(this.ChildNoteStyleSelected);
         this.tvStyleTemplate.Styles.Add(this.ParentNodeStyle);
         this.tvStyleTemplate.Styles.Add(this.ChildNoteNormal);
         this.tvStyleTemplate.Visible = false;
         // 
         // superTabControlMain: the tab order is the index the Windows menu selects.
         // 
         this.superTabControlMain.Controls.Add(this.stcpanelMainRealTime);
         this.superTabControlMain.Controls.Add(this.spanelBasic);
         this.superTabControlMain.Controls.Add(this.stcPanelTrend);
         this.superTabControlMain.Controls.Add(this.superTabProfile);
         this.superTabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.superTabControlMain.Name = "superTabControlMain";
         this.superTabControlMain.Tabs.AddRange(new DevComponents.DotNetBar.SuperTabItem[] {
         this.TabMainRealTime,
         this.TabMainBasic,
         this.TabMainTrend,
         this.TabMainProfile});
         this.superTabControlMain.SelectedTabIndex = 0;
         this.stcpanelMainRealTime.Controls.Add(this.epRealTimeReplay);
         this.stcpanelMainRealTime.Controls.Add(this.epRealtimeDisplay);
         this.stcpanelMainRealTime.Dock = System.Windows.Forms.DockStyle.Fill;
         this.stcpanelMainRealTime.Name = "stcpanelMainRealTime";
         this.stcpanelMainRealTime.TabItem = this.TabMainRealTime;
         this.stcpanelMainRealTime.ClientSizeChanged += new System.EventHandler(this.stcpanelMainRealTime_ClientSizeChanged);
         this.TabMainRealTime.AttachedControl = this.stcpanelMainRealTime;
         this.TabMainRealTime.Name = "TabMainRealTime";
         this.spanelBasic.Controls.Add(this.epBasicData);
         this.spanelBasic.Dock = System.Windows.Forms.DockStyle.Fill;
         this.spanelBasic.Name = "spanelBasic";
         this.spanelBasic.TabItem = this.TabMainBasic;
         this.TabMainBasic.AttachedControl = this.spanelBasic;
         this.TabMainBasic.Name = "TabMainBasic";
         this.stcPanelTrend.Controls.Add(this.epTrendData);
         this.stcPanelTrend.Dock = System.Windows.Forms.DockStyle.Fill;
         this.stcPanelTrend.Name = "stcPanelTrend";
         this.stcPanelTrend.TabItem = this.TabMainTrend;
         this.stcPanelTrend.ClientSizeChanged += new System.EventHandler(this.stcPanelTrend_ClientSizeChanged);
         this.TabMainTrend.AttachedControl = this.stcPanelTrend;
         this.TabMainTrend.Name = "TabMainTrend";
         this.superTabProfile.Controls.Add(this.epProfileDevice);
         this.superTabProfile.Controls.Add(this.epProfileLocal);
         this.superTabProfile.Dock = System.Windows.Forms.DockStyle.Fill;
         this.superTabProfile.Name = "superTabProfile";
         this.superTabProfile.TabItem = this.TabMainProfile;
         this.superTabProfile.ClientSizeChanged += new System.EventHandler(this.superTabProfile_ClientSizeChanged);
         this.TabMainProfile.AttachedControl = this.superTabProfile;
         this.TabMainProfile.Name = "TabMainProfile";
         // 
         // epRealtimeDisplay: live measuring; over epRealTimeReplay, one of the two is expanded.
         // 
         this.epRealtimeDisplay.Controls.Add(this.tableLayoutPanelDisplayUpDown);
         this.epRealtimeDisplay.Controls.Add(this.panel4);
         this.epRealtimeDisplay.Dock = System.Windows.Forms.DockStyle.Top;
         this.epRealtimeDisplay.Name = "epRealtimeDisplay";
         this.epRealtimeDisplay.Size = new System.Drawing.Size(1100, 580);
         this.epRealtimeDisplay.ExpandedChanged += new DevComponents.DotNetBar.ExpandedChangeEventHandler(this.epRealtimeDisplay_ExpandedChanged);
         this.panel4.Controls.Add(this.label1);
         this.panel4.Controls.Add(this.btnDisplayStartMeasuring);
         this.panel4.Controls.Add(this.btnDisplayEndMeasuring);
         this.panel4.Controls.Add(this.btnStartRecording);
         this.panel4.Controls.Add(this.btnRealPauseUpdate);
         this.panel4.Controls.Add(this.btnRealTimeSetting);
         this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel4.Name = "panel4";
         this.panel4.Size = new System.Drawing.Size(1100, 34);
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(8, 11);
         this.label1.Name = "label1";
         this.btnDisplayStartMeasuring.Location = new System.Drawing.Point(100, 4);
         this.btnDisplayStartMeasuring.Name = "btnDisplayStartMeasuring";
         this.btnDisplayStartMeasuring.Size = new System.Drawing.Size(120, 26);
         this.btnDisplayStartMeasuring.Click += new System.EventHandler(this.btnDisplayStartMeasuring_Click);
         this.btnDisplayEndMeasuring.Enabled = false;
         this.btnDisplayEndMeasuring.Location = new System.Drawing.Point(226, 4);
         this.btnDisplayEndMeasuring.Name = "btnDisplayEndMeasuring";
         this.btnDisplayEndMeasuring.Size = new System.Drawing.Size(120, 26);
         this.btnDisplayEndMeasuring.Click += new System.EventHandler(this.btnDisplayEndMeasuring_Click);
         this.btnStartRecording.Enabled = false;
         this.btnStartRecording.Location = new System.Drawing.Point(352, 4);
         this.btnStartRecording.Name = "btnStartRecording";
         this.btnStartRecording.Size = new System.Drawing.Size(120, 26);
         this.btnStartRecording.Click += new System.EventHandler(this.btnStartRecording_Click);
         this.btnRealPauseUpdate.Enabled = false;
         this.btnRealPauseUpdate.Location = new System.Drawing.Point(478, 4);
         this.btnRealPauseUpdate.Name = "btnRealPauseUpdate";
         this.btnRealPauseUpdate.Size = new System.Drawing.Size(120, 26);
         this.btnRealPauseUpdate.Click += new System.EventHandler(this.btnRealPauseUpdate_Click);
         this.btnRealTimeSetting.Location = new System.Drawing.Point(604, 4);
         this.btnRealTimeSetting.Name = "btnRealTimeSetting";
         this.btnRealTimeSetting.Size = new System.Drawing.Size(120, 26);
         this.btnRealTimeSetting.Click += new System.EventHandler(this.btnRealTimeSetting_Click);
         // 
         // tableLayoutPanelDisplayUpDown: row 0 the current value and the table, row 1 the graph,
         // 50/50 until a panel's full-screen button changes the split.
         // 
         this.tableLayoutPanelDisplayUpDown.ColumnCount = 1;
         this.tableLayoutPanelDisplayUpDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanelDisplayUpDown.Controls.Add(this.tableLayoutPanelDisplayUpLeftRight, 0, 0);
         this.tableLayoutPanelDisplayUpDown.Controls.Add(this.mcDisplayGraph, 0, 1);
         this.tableLayoutPanelDisplayUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanelDisplayUpDown.Name = "tableLayoutPanelDisplayUpDown";
         this.tableLayoutPanelDisplayUpDown.RowCount = 2;
         this.tableLayoutPanelDisplayUpDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tableLayoutPanelDisplayUpDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tableLayoutPanelDisplayUpLeftRight.ColumnCount = 2;
         this.tableLayoutPanelDisplayUpLeftRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tableLayoutPanelDisplayUpLeftRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tableLayoutPanelDisplayUpLeftRight.Controls.Add(this.mcDisplayCurrent, 0, 0);
         this.tableLayoutPanelDisplayUpLeftRight.Controls.Add(this.mcDisplayTable, 1, 0);
         this.tableLayoutPanelDisplayUpLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanelDisplayUpLeftRight.Margin = new System.Windows.Forms.Padding(0);
         this.tableLayoutPanelDisplayUpLeftRight.Name = "tableLayoutPanelDisplayUpLeftRight";
         this.tableLayoutPanelDisplayUpLeftRight.RowCount = 1;
         this.tableLayoutPanelDisplayUpLeftRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.mcDisplayCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
         this.mcDisplayCurrent.Name = "mcDisplayCurrent";
         this.mcDisplayCurrent.FullScreenButtonPressed += new System.EventHandler(this.mcDisplayCurrent_FullScreenButtonPressed);
         this.mcDisplayTable.Dock = System.Windows.Forms.DockStyle.Fill;
         this.mcDisplayTable.Name = "mcDisplayTable";
         this.mcDisplayTable.FullScreenButtonPressed += new System.EventHandler(this.mcDisplayTable_FullScreenButtonPressed);
         this.mcDisplayTable.ExportButtonPressed += new System.EventHandler(this.mcDisplayTable_ExportButtonPressed);
         this.mcDisplayTable.Load += new System.EventHandler(this.mcDisplayTable_Load);
         this.mcDisplayGraph.Dock = System.Windows.Forms.DockStyle.Fill;
         this.mcDisplayGraph.Name = "mcDisplayGraph";
         this.mcDisplayGraph.FullScreenButtonPressed += new System.EventHandler(this.mcDisplayGraph_FullScreenButtonPressed);
         // 
         // epRealTimeReplay: a stored recording, its range chosen on the two gauges.
         // 
         this.epRealTimeReplay.Controls.Add(this.panelReplayGraph);
         this.epRealTimeReplay.Controls.Add(this.panelReplayControl);
         this.epRealTimeReplay.Dock = System.Windows.Forms.DockStyle.Top;
         this.epRealTimeReplay.Name = "epRealTimeReplay";
         this.epRealTimeReplay.Size = new System.Drawing.Size(1100, 580);
         this.epRealTimeReplay.Expanded = false;
         this.epRealTimeReplay.ExpandedChanged += new DevComponents.DotNetBar.ExpandedChangeEventHandler(this.epRealTimeReplay_ExpandedChanged);
         this.panelReplayControl.Controls.Add(this.lblIconsNoTranslate);
         this.panelReplayControl.Controls.Add(this.lblReplayDate);
         this.panelReplayControl.Controls.Add(this.cboReplayDate);
         this.panelReplayControl.Controls.Add(this.cboReplayRecords);
         this.panelReplayControl.Controls.Add(this.btnOpenReplay);
         this.panelReplayControl.Controls.Add(this.btnReplayDelete);
         this.panelReplayControl.Controls.Add(this.btnReplayExport);
         this.panelReplayControl.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelReplayControl.Name = "panelReplayControl";
         this.panelReplayControl.Size = new System.Drawing.Size(1100, 34);
         this.lblIconsNoTranslate.AutoSize = true;
         this.lblIconsNoTranslate.Location = new System.Drawing.Point(8, 11);
         this.lblIconsNoTranslate.Name = "lblIconsNoTranslate";
         this.lblReplayDate.AutoSize = true;
         this.lblReplayDate.Location = new System.Drawing.Point(100, 11);
         this.lblReplayDate.Name = "lblReplayDate";
         this.cboReplayDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboReplayDate.Location = new System.Drawing.Point(160, 7);
         this.cboReplayDate.Name = "cboReplayDate";
         this.cboReplayDate.Size = new System.Drawing.Size(130, 21);
         this.cboReplayDate.SelectedIndexChanged += new System.EventHandler(this.cboReplayDate_SelectedIndexChanged);
         this.cboReplayRecords.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboReplayRecords.Location = new System.Drawing.Point(296, 7);
         this.cboReplayRecords.Name = "cboReplayRecords";
         this.cboReplayRecords.Size = new System.Drawing.Size(220, 21);
         this.btnOpenReplay.Location = new System.Drawing.Point(522, 4);
         this.btnOpenReplay.Name = "btnOpenReplay";
         this.btnOpenReplay.Size = new System.Drawing.Size(100, 26);
         this.btnOpenReplay.Click += new System.EventHandler(this.btnOpenReplay_Click);
         this.btnReplayDelete.Location = new System.Drawing.Point(628, 4);
         this.btnReplayDelete.Name = "btnReplayDelete";
         this.btnReplayDelete.Size = new System.Drawing.Size(100, 26);
         this.btnReplayDelete.Click += new System.EventHandler(this.btnReplayDelete_Click);
         this.btnReplayExport.Location = new System.Drawing.Point(734, 4);
         this.btnReplayExport.Name = "btnReplayExport";
         this.btnReplayExport.Size = new System.Drawing.Size(100, 26);
         this.btnReplayExport.Click += new System.EventHandler(this.btnReplayExport_Click);
         this.panelReplayGraph.Controls.Add(this.chartReplay);
         this.panelReplayGraph.Controls.Add(this.gcReplayBottom);
         this.panelReplayGraph.Controls.Add(this.gcReplayRight);
         this.panelReplayGraph.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelReplayGraph.Name = "panelReplayGraph";
         this.chartReplay.Dock = System.Windows.Forms.DockStyle.Fill;
         this.chartReplay.Name = "chartReplay";
         // 
         // gcReplayBottom: the range of readings shown; Pointers[1] "Pointer2" is the start.
         // 
         gaugeLinearScale1.Labels.Visible = false;
         gaugeLinearScale1.Location = new System.Drawing.PointF(0.5F, 0.5F);
         gaugeLinearScale1.MaxLimit = 100D;
         gaugeLinearScale1.Name = "Scale1";
         gaugePointer1.AllowUserChange = true;
         gaugePointer1.Name = "Pointer1";
         gaugePointer1.Value = 100D;
         gaugePointer2.AllowUserChange = true;
         gaugePointer2.Name = "Pointer2";
         gaugeLinearScale1.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
         gaugePointer1,
         gaugePointer2});
         gaugeSection1.EndValue = 100D;
         gaugeSection1.Name = "Section1";
         gaugeLinearScale1.Sections.AddRange(new DevComponents.Instrumentation.GaugeSection[] {
         gaugeSection1});
         gaugeLinearScale1.Size = new System.Drawing.SizeF(0.98F, 2F);
         this.gcReplayBottom.LinearScales.AddRange(new DevComponents.Instrumentation.GaugeLinearScale[] {
         gaugeLinearScale1});
         this.gcReplayBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.gcReplayBottom.Name = "gcReplayBottom";
         this.gcReplayBottom.Size = new System.Drawing.Size(1068, 35);
         this.gcReplayBottom.PointerChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcReplayBottom_PointerChanged);
         this.gcReplayBottom.PointerValueChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcReplayBottom_PointerValueChanged);
         // 
         // gcReplayRight: the temperature band shown; Pointers[1] "Pointer2" is the lower bound.
         // 
         gaugeLinearScale2.Labels.Visible = false;
         gaugeLinearScale2.Location = new System.Drawing.PointF(0.5F, 0.5F);
         gaugeLinearScale2.MaxLimit = 100D;
         gaugeLinearScale2.Name = "Scale1";
         gaugeLinearScale2.Orientation = System.Windows.Forms.Orientation.Vertical;
         gaugePointer3.AllowUserChange = true;
         gaugePointer3.Name = "Pointer1";
         gaugePointer3.Value = 100D;
         gaugePointer4.AllowUserChange = true;
         gaugePointer4.Name = "Pointer2";
         gaugeLinearScale2.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
         gaugePointer3,
         gaugePointer4});
         gaugeSection2.EndValue = 100D;
         gaugeSection2.Name = "Section1";
         gaugeLinearScale2.Sections.AddRange(new DevComponents.Instrumentation.GaugeSection[] {
         gaugeSection2});
         gaugeLinearScale2.Size = new System.Drawing.SizeF(1F, 0.96F);
         gaugeLinearScale2.Width = 0.15F;
         this.gcReplayRight.LinearScales.AddRange(new DevComponents.Instrumentation.GaugeLinearScale[] {
         gaugeLinearScale2});
         this.gcReplayRight.Dock = System.Windows.Forms.DockStyle.Right;
         this.gcReplayRight.Name = "gcReplayRight";
         this.gcReplayRight.Size = new System.Drawing.Size(32, 480);
         this.gcReplayRight.PointerValueChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcReplayRight_PointerValueChanged);
         // 
         // epBasicData: the single readings stored in the meter
         // 
         this.epBasicData.Controls.Add(this.dgBasicData);
         this.epBasicData.Controls.Add(this.panel3);
         this.epBasicData.Dock = System.Windows.Forms.DockStyle.Fill;
         this.epBasicData.Name = "epBasicData";
         this.epBasicData.ExpandedChanging += new DevComponents.DotNetBar.ExpandedChangeEventHandler(this.epBasicData_ExpandedChanging);
         this.panel3.Controls.Add(this.btnBasicImport);
         this.panel3.Controls.Add(this.btnBasicExport);
         this.panel3.Controls.Add(this.btnBasicDelete);
         this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel3.Name = "panel3";
         this.panel3.Size = new System.Drawing.Size(1100, 34);
         this.btnBasicImport.Location = new System.Drawing.Point(8, 4);
         this.btnBasicImport.Name = "btnBasicImport";
         this.btnBasicImport.Size = new System.Drawing.Size(100, 26);
         this.btnBasicImport.Click += new System.EventHandler(this.btnBasicImport_Click);
         this.btnBasicExport.Location = new System.Drawing.Point(114, 4);
         this.btnBasicExport.Name = "btnBasicExport";
         this.btnBasicExport.Size = new System.Drawing.Size(100, 26);
         this.btnBasicExport.Click += new System.EventHandler(this.btnBasicExport_Click);
         this.btnBasicDelete.Location = new System.Drawing.Point(220, 4);
         this.btnBasicDelete.Name = "btnBasicDelete";
         this.btnBasicDelete.Size = new System.Drawing.Size(100, 26);
         this.btnBasicDelete.Click += new System.EventHandler(this.btnBasicDelete_Click);
         // 
         // dgBasicData: the check box column must stay at index 1 (btnBasicDelete_Click reads Cells[1]).
         // 
         this.dgBasicData.AllowUserToAddRows = false;
         this.dgBasicData.AllowUserToDeleteRows = false;
         this.dgBasicData.AutoGenerateColumns = false;
         this.dgBasicData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
         this.colDgBasicID,
         this.colBasicSelected,
         this.Time,
         this.Temperature,
         this.Emissivity,
         this.Transmittance,
         this.TransmittanceEnabled,
         this.BackgroundCompensation,
         this.BackgroundCompensationEnabled});
         this.dgBasicData.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dgBasicData.Name = "dgBasicData";
         this.dgBasicData.RowHeadersVisible = false;
         this.colDgBasicID.DataPropertyName = "ID";
         this.colDgBasicID.Name = "colDgBasicID";
         this.colDgBasicID.ReadOnly = true;
         this.colDgBasicID.Width = 50;
         this.colBasicSelected.HeaderText = "";
         this.colBasicSelected.Name = "colBasicSelected";
         this.colBasicSelected.Width = 30;
         this.Time.DataPropertyName = "ReadTime";
         this.Time.Name = "Time";
         this.Time.ReadOnly = true;
         this.Time.Width = 140;
         this.Temperature.DataPropertyName = "DispTemperature";
         this.Temperature.Name = "Temperature";
         this.Temperature.ReadOnly = true;
         this.Emissivity.DataPropertyName = "DispEmissivity";
         this.Emissivity.Name = "Emissivity";
         this.Emissivity.ReadOnly = true;
         this.Transmittance.DataPropertyName = "DispTransmittance";
         this.Transmittance.Name = "Transmittance";
         this.Transmittance.ReadOnly = true;
         this.TransmittanceEnabled.DataPropertyName = "TransmittanceEnab";
         this.TransmittanceEnabled.Name = "TransmittanceEnabled";
         this.TransmittanceEnabled.ReadOnly = true;
         this.TransmittanceEnabled.Width = 140;
         this.BackgroundCompensation.DataPropertyName = "DispBackComp";
         this.BackgroundCompensation.Name = "BackgroundCompensation";
         this.BackgroundCompensation.ReadOnly = true;
         this.BackgroundCompensation.Width = 160;
         this.BackgroundCompensationEnabled.DataPropertyName = "BackCompEnab";
         this.BackgroundCompensationEnabled.Name = "BackgroundCompensationEnabled";
         this.BackgroundCompensationEnabled.ReadOnly = true;
         this.BackgroundCompensationEnabled.Width = 180;
         // 
         // epTrendData: the trend curves stored in the meter
         // 
         this.epTrendData.Controls.Add(this.panelTrendRight);
         this.epTrendData.Controls.Add(this.panel7);
         this.epTrendData.Dock = System.Windows.Forms.DockStyle.Top;
         this.epTrendData.Name = "epTrendData";
         this.epTrendData.Size = new System.Drawing.Size(1100, 600);
         this.epTrendData.ExpandedChanged += new DevComponents.DotNetBar.ExpandedChangeEventHandler(this.epTrendData_ExpandedChanged);
         this.panel7.Controls.Add(this.atTrendTime);
         this.panel7.Controls.Add(this.panel9);
         this.panel7.Controls.Add(this.label28);
         this.panel7.Controls.Add(this.label27);
         this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
         this.panel7.Name = "panel7";
         this.panel7.Size = new System.Drawing.Size(330, 574);
         this.label27.Dock = System.Windows.Forms.DockStyle.Top;
         this.label27.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
         this.label27.Name = "label27";
         this.label27.Size = new System.Drawing.Size(330, 22);
         this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.label28.Dock = System.Windows.Forms.DockStyle.Top;
         this.label28.Name = "label28";
         this.label28.Size = new System.Drawing.Size(330, 20);
         this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.panel9.Controls.Add(this.btnTrendImport);
         this.panel9.Controls.Add(this.btnTrendExport);
         this.panel9.Controls.Add(this.btnTrendDelete);
         this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel9.Name = "panel9";
         this.panel9.Size = new System.Drawing.Size(330, 34);
         this.btnTrendImport.Location = new System.Drawing.Point(4, 4);
         this.btnTrendImport.Name = "btnTrendImport";
         this.btnTrendImport.Size = new System.Drawing.Size(100, 26);
         this.btnTrendImport.Click += new System.EventHandler(this.btnTrendImport_Click);
         this.btnTrendExport.Location = new System.Drawing.Point(110, 4);
         this.btnTrendExport.Name = "btnTrendExport";
         this.btnTrendExport.Size = new System.Drawing.Size(100, 26);
         this.btnTrendExport.Click += new System.EventHandler(this.btnTrendExport_Click);
         this.btnTrendDelete.Location = new System.Drawing.Point(216, 4);
         this.btnTrendDelete.Name = "btnTrendDelete";
         this.btnTrendDelete.Size = new System.Drawing.Size(100, 26);
         this.btnTrendDelete.Click += new System.EventHandler(this.btnTrendDelete_Click);
         this.atTrendTime.Dock = System.Windows.Forms.DockStyle.Fill;
         this.atTrendTime.Name = "atTrendTime";
         this.atTrendTime.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.atTrendTime_NodeClick);
         this.panelTrendRight.Controls.Add(this.panelTrendRightDown);
         this.panelTrendRight.Controls.Add(this.panelTrendDown);
         this.panelTrendRight.Controls.Add(this.panelTrendConfig);
         this.panelTrendRight.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelTrendRight.Name = "panelTrendRight";
         // 
         // panelTrendConfig: the settings of the selected curve
         // 
         this.panelTrendConfig.Controls.Add(this.label26);
         this.panelTrendConfig.Controls.Add(this.txtTrendEmissivity);
         this.panelTrendConfig.Controls.Add(this.lblTrendTimeSpan);
         this.panelTrendConfig.Controls.Add(this.txtTrendTimeSpan);
         this.panelTrendConfig.Controls.Add(this.label25);
         this.panelTrendConfig.Controls.Add(this.txtTrendTransCompPara);
         this.panelTrendConfig.Controls.Add(this.label24);
         this.panelTrendConfig.Controls.Add(this.txtTrendTransCompEnable);
         this.panelTrendConfig.Controls.Add(this.label23);
         this.panelTrendConfig.Controls.Add(this.txtTrendBackCompPara);
         this.panelTrendConfig.Controls.Add(this.label22);
         this.panelTrendConfig.Controls.Add(this.txtTrendBackCompEnable);
         this.panelTrendConfig.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelTrendConfig.Name = "panelTrendConfig";
         this.panelTrendConfig.Size = new System.Drawing.Size(770, 86);
         this.label26.AutoSize = true;
         this.label26.Location = new System.Drawing.Point(8, 11);
         this.label26.Name = "label26";
         this.txtTrendEmissivity.Location = new System.Drawing.Point(250, 8);
         this.txtTrendEmissivity.Name = "txtTrendEmissivity";
         this.txtTrendEmissivity.ReadOnly = true;
         this.txtTrendEmissivity.Size = new System.Drawing.Size(100, 20);
         this.lblTrendTimeSpan.AutoSize = true;
         this.lblTrendTimeSpan.Location = new System.Drawing.Point(380, 11);
         this.lblTrendTimeSpan.Name = "lblTrendTimeSpan";
         this.txtTrendTimeSpan.Location = new System.Drawing.Point(622, 8);
         this.txtTrendTimeSpan.Name = "txtTrendTimeSpan";
         this.txtTrendTimeSpan.ReadOnly = true;
         this.txtTrendTimeSpan.Size = new System.Drawing.Size(100, 20);
         this.label25.AutoSize = true;
         this.label25.Location = new System.Drawing.Point(8, 37);
         this.label25.Name = "label25";
         this.txtTrendTransCompPara.Location = new System.Drawing.Point(250, 34);
         this.txtTrendTransCompPara.Name = "txtTrendTransCompPara";
         this.txtTrendTransCompPara.ReadOnly = true;
         this.txtTrendTransCompPara.Size = new System.Drawing.Size(100, 20);
         this.label24.AutoSize = true;
         this.label24.Location = new System.Drawing.Point(380, 37);
         this.label24.Name = "label24";
         this.txtTrendTransCompEnable.Location = new System.Drawing.Point(622, 34);
         this.txtTrendTransCompEnable.Name = "txtTrendTransCompEnable";
         this.txtTrendTransCompEnable.ReadOnly = true;
         this.txtTrendTransCompEnable.Size = new System.Drawing.Size(100, 20);
         this.label23.AutoSize = true;
         this.label23.Location = new System.Drawing.Point(8, 63);
         this.label23.Name = "label23";
         this.txtTrendBackCompPara.Location = new System.Drawing.Point(250, 60);
         this.txtTrendBackCompPara.Name = "txtTrendBackCompPara";
         this.txtTrendBackCompPara.ReadOnly = true;
         this.txtTrendBackCompPara.Size = new System.Drawing.Size(100, 20);
         this.label22.AutoSize = true;
         this.label22.Location = new System.Drawing.Point(380, 63);
         this.label22.Name = "label22";
         this.txtTrendBackCompEnable.Location = new System.Drawing.Point(622, 60);
         this.txtTrendBackCompEnable.Name = "txtTrendBackCompEnable";
         this.txtTrendBackCompEnable.ReadOnly = true;
         this.txtTrendBackCompEnable.Size = new System.Drawing.Size(100, 20);
         // 
         // panelTrendDown: the points of the selected curve
         // 
         this.panelTrendDown.Controls.Add(this.dgTrend);
         this.panelTrendDown.Controls.Add(this.label5);
         this.panelTrendDown.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelTrendDown.Name = "panelTrendDown";
         this.panelTrendDown.Size = new System.Drawing.Size(770, 180);
         this.label5.Dock = System.Windows.Forms.DockStyle.Top;
         this.label5.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(770, 22);
         this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.dgTrend.AllowUserToAddRows = false;
         this.dgTrend.AllowUserToDeleteRows = false;
         this.dgTrend.AutoGenerateColumns = false;
         this.dgTrend.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
         this.TrendPointNumber,
         this.dataGridViewTextBoxColumn8,
         this.TemperatureValue});
         this.dgTrend.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dgTrend.Name = "dgTrend";
         this.dgTrend.ReadOnly = true;
         this.dgTrend.RowHeadersVisible = false;
         this.TrendPointNumber.DataPropertyName = "mPoint";
         this.TrendPointNumber.Name = "TrendPointNumber";
         this.dataGridViewTextBoxColumn8.DataPropertyName = "mTemp";
         this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
         this.TemperatureValue.DataPropertyName = "mTempValue";
         this.TemperatureValue.Name = "TemperatureValue";
         this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
         // 
         // panelTrendRightDown: the chart of the selected curve with its two range gauges
         // 
         this.panelTrendRightDown.Controls.Add(this.chartTrendGraph);
         this.panelTrendRightDown.Controls.Add(this.gcTrendBottom);
         this.panelTrendRightDown.Controls.Add(this.gcTrendRight);
         this.panelTrendRightDown.Controls.Add(this.label4);
         this.panelTrendRightDown.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelTrendRightDown.Name = "panelTrendRightDown";
         this.label4.Dock = System.Windows.Forms.DockStyle.Top;
         this.label4.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(770, 22);
         this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.chartTrendGraph.Dock = System.Windows.Forms.DockStyle.Fill;
         this.chartTrendGraph.Name = "chartTrendGraph";
         // 
         // gcTrendBottom: the range of points shown, on the chart's fixed 0..360 X axis
         // 
         gaugeLinearScale3.Location = new System.Drawing.PointF(0.5F, 0.5F);
         gaugeLinearScale3.MaxLimit = 360D;
         gaugeLinearScale3.MaxValue = 360D;
         gaugeLinearScale3.Name = "Scale1";
         gaugePointer5.AllowUserChange = true;
         gaugePointer5.Name = "Pointer1";
         gaugePointer5.Value = 360D;
         gaugePointer6.AllowUserChange = true;
         gaugePointer6.Name = "Pointer2";
         gaugeLinearScale3.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
         gaugePointer5,
         gaugePointer6});
         gaugeSection3.EndValue = 360D;
         gaugeSection3.Name = "Section1";
         gaugeLinearScale3.Sections.AddRange(new DevComponents.Instrumentation.GaugeSection[] {
         gaugeSection3});
         gaugeLinearScale3.Size = new System.Drawing.SizeF(0.98F, 2F);
         this.gcTrendBottom.LinearScales.AddRange(new DevComponents.Instrumentation.GaugeLinearScale[] {
         gaugeLinearScale3});
         this.gcTrendBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.gcTrendBottom.Name = "gcTrendBottom";
         this.gcTrendBottom.Size = new System.Drawing.Size(738, 35);
         this.gcTrendBottom.PointerChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcTrendBottom_PointerChanged);
         this.gcTrendBottom.PointerValueChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcTrendBottom_PointerValueChanged);
         this.gcTrendBottom.DoubleClick += new System.EventHandler(this.gcTrendBottom_DoubleClick);
         // 
         // gcTrendRight: the temperature band shown
         // 
         gaugeLinearScale4.Labels.Visible = false;
         gaugeLinearScale4.Location = new System.Drawing.PointF(0.5F, 0.5F);
         gaugeLinearScale4.MaxLimit = 100D;
         gaugeLinearScale4.Name = "Scale1";
         gaugeLinearScale4.Orientation = System.Windows.Forms.Orientation.Vertical;
         gaugePointer7.AllowUserChange = true;
         gaugePointer7.Name = "Pointer1";
         gaugePointer7.Value = 100D;
         gaugePointer8.AllowUserChange = true;
         gaugePointer8.Name = "Pointer2";
         gaugeLinearScale4.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
         gaugePointer7,
         gaugePointer8});
         gaugeSection4.EndValue = 100D;
         gaugeSection4.Name = "Section1";
         gaugeLinearScale4.Sections.AddRange(new DevComponents.Instrumentation.GaugeSection[] {
         gaugeSection4});
         gaugeLinearScale4.Size = new System.Drawing.SizeF(1F, 0.96F);
         gaugeLinearScale4.Width = 0.15F;
         this.gcTrendRight.LinearScales.AddRange(new DevComponents.Instrumentation.GaugeLinearScale[] {
         gaugeLinearScale4});
         this.gcTrendRight.Dock = System.Windows.Forms.DockStyle.Right;
         this.gcTrendRight.Name = "gcTrendRight";
         this.gcTrendRight.Size = new System.Drawing.Size(32, 250);
         this.gcTrendRight.PointerValueChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcTrendRight_PointerValueChanged);
         // 
         // epProfileLocal: the profiles stored on this computer; over epProfileDevice, one of the two
         // is expanded.
         // 
         this.epProfileLocal.Controls.Add(this.panel10);
         this.epProfileLocal.Controls.Add(this.panel12);
         this.epProfileLocal.Dock = System.Windows.Forms.DockStyle.Top;
         this.epProfileLocal.Name = "epProfileLocal";
         this.epProfileLocal.Size = new System.Drawing.Size(1100, 580);
         this.epProfileLocal.ExpandedChanged += new DevComponents.DotNetBar.ExpandedChangeEventHandler(this.epProfileLocal_ExpandedChanged);
         this.epProfileLocal.Click += new System.EventHandler(this.epProfileLocal_Click);
         this.panel12.Controls.Add(this.atProfileLocalName);
         this.panel12.Controls.Add(this.lblProfileLocalName);
         this.panel12.Controls.Add(this.label39);
         this.panel12.Dock = System.Windows.Forms.DockStyle.Left;
         this.panel12.Name = "panel12";
         this.panel12.Size = new System.Drawing.Size(260, 554);
         this.label39.Dock = System.Windows.Forms.DockStyle.Top;
         this.label39.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
         this.label39.Name = "label39";
         this.label39.Size = new System.Drawing.Size(260, 22);
         this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.lblProfileLocalName.Dock = System.Windows.Forms.DockStyle.Top;
         this.lblProfileLocalName.Name = "lblProfileLocalName";
         this.lblProfileLocalName.Size = new System.Drawing.Size(260, 20);
         this.lblProfileLocalName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.atProfileLocalName.Dock = System.Windows.Forms.DockStyle.Fill;
         this.atProfileLocalName.Name = "atProfileLocalName";
         this.atProfileLocalName.AfterExpand += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.atProfileLocalName_AfterExpand);
         this.atProfileLocalName.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.atProfileLocalName_NodeClick);
         this.panel10.Controls.Add(this.dgProfileLocal);
         this.panel10.Controls.Add(this.label2);
         this.panel10.Controls.Add(this.panel13);
         this.panel10.Controls.Add(this.panel5);
         this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panel10.Name = "panel10";
         this.panel5.Controls.Add(this.btnProfileLocalNew);
         this.panel5.Controls.Add(this.btnProfileEdit);
         this.panel5.Controls.Add(this.btnProfileLocalSave);
         this.panel5.Controls.Add(this.btnProfileLocalCancel);
         this.panel5.Controls.Add(this.btnProfileLocalDelete);
         this.panel5.Controls.Add(this.btnProfileLocalUpload);
         this.panel5.Controls.Add(this.btnProfileLocalExport);
         this.panel5.Controls.Add(this.btnProfileLocalAnalysis);
         this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel5.Name = "panel5";
         this.panel5.Size = new System.Drawing.Size(840, 34);
         this.btnProfileLocalNew.Location = new System.Drawing.Point(8, 4);
         this.btnProfileLocalNew.Name = "btnProfileLocalNew";
         this.btnProfileLocalNew.Size = new System.Drawing.Size(90, 26);
         this.btnProfileLocalNew.Click += new System.EventHandler(this.btnProfileNew_Click);
         this.btnProfileEdit.Location = new System.Drawing.Point(104, 4);
         this.btnProfileEdit.Name = "btnProfileEdit";
         this.btnProfileEdit.Size = new System.Drawing.Size(90, 26);
         this.btnProfileEdit.Click += new System.EventHandler(this.btnProfileEdit_Click);
         this.btnProfileLocalSave.Enabled = false;
         this.btnProfileLocalSave.Location = new System.Drawing.Point(200, 4);
         this.btnProfileLocalSave.Name = "btnProfileLocalSave";
         this.btnProfileLocalSave.Size = new System.Drawing.Size(90, 26);
         this.btnProfileLocalSave.Click += new System.EventHandler(this.btnProfileLocalSave_Click);
         this.btnProfileLocalCancel.Enabled = false;
         this.btnProfileLocalCancel.Location = new System.Drawing.Point(296, 4);
         this.btnProfileLocalCancel.Name = "btnProfileLocalCancel";
         this.btnProfileLocalCancel.Size = new System.Drawing.Size(90, 26);
         this.btnProfileLocalCancel.Click += new System.EventHandler(this.btnProfileLocalCancel_Click);
         this.btnProfileLocalDelete.Location = new System.Drawing.Point(392, 4);
         this.btnProfileLocalDelete.Name = "btnProfileLocalDelete";
         this.btnProfileLocalDelete.Size = new System.Drawing.Size(90, 26);
         this.btnProfileLocalDelete.Click += new System.EventHandler(this.btnProfileLocalDelete_Click);
         this.btnProfileLocalUpload.Location = new System.Drawing.Point(488, 4);
         this.btnProfileLocalUpload.Name = "btnProfileLocalUpload";
         this.btnProfileLocalUpload.Size = new System.Drawing.Size(90, 26);
         this.btnProfileLocalUpload.Click += new System.EventHandler(this.btnProfileLocalUpload_Click);
         this.btnProfileLocalExport.Location = new System.Drawing.Point(584, 4);
         this.btnProfileLocalExport.Name = "btnProfileLocalExport";
         this.btnProfileLocalExport.Size = new System.Drawing.Size(90, 26);
         this.btnProfileLocalExport.Click += new System.EventHandler(this.btnProfileLocalExport_Click);
         this.btnProfileLocalAnalysis.Location = new System.Drawing.Point(680, 4);
         this.btnProfileLocalAnalysis.Name = "btnProfileLocalAnalysis";
         this.btnProfileLocalAnalysis.Size = new System.Drawing.Size(90, 26);
         this.btnProfileLocalAnalysis.Click += new System.EventHandler(this.btnProfileLocalAnalysis_Click);
         // 
         // panel13: the settings of the selected profile or test point; read-only until Edit.
         // 
         this.panel13.Controls.Add(this.lblLevel1);
         this.panel13.Controls.Add(this.txtProfileLocalLevel1);
         this.panel13.Controls.Add(this.lblLevel2);
         this.panel13.Controls.Add(this.txtProfileLocalLevel2);
         this.panel13.Controls.Add(this.lblTestPoint);
         this.panel13.Controls.Add(this.txtProfileLocalTestPoint);
         this.panel13.Controls.Add(this.lblUnitType);
         this.panel13.Controls.Add(this.txtProfileLocalUnitType);
         this.panel13.Controls.Add(this.lblEmissivity);
         this.panel13.Controls.Add(this.txtProfileLocalEmissivity);
         this.panel13.Controls.Add(this.lblTransmittanceCompensationParameters);
         this.panel13.Controls.Add(this.txtProfileLocalTransCompPara);
         this.panel13.Controls.Add(this.lblTransmittanceCompensationEnabled);
         this.panel13.Controls.Add(this.cboProfileLocalTransCompEnable);
         this.panel13.Controls.Add(this.lblBackgroundCompensationParameters);
         this.panel13.Controls.Add(this.txtProfileLocalBackCompPara);
         this.panel13.Controls.Add(this.lblBackgroundCompensationEnabled);
         this.panel13.Controls.Add(this.cboProfileLocalBackCompEnable);
         this.panel13.Controls.Add(this.lblHighAlarmTemperature);
         this.panel13.Controls.Add(this.txtProfileLocalHighAlarmTemp);
         this.panel13.Controls.Add(this.lblHighAlarmEnabled);
         this.panel13.Controls.Add(this.cboProfileLocalHighAlarmEnable);
         this.panel13.Controls.Add(this.lblLowAlarmTemperature);
         this.panel13.Controls.Add(this.txtProfileLocalLowAlarmTemp);
         this.panel13.Controls.Add(this.lblLowAlarmEnabled);
         this.panel13.Controls.Add(this.cboProfileLocalLowAlarmEnable);
         this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel13.Name = "panel13";
         this.panel13.Size = new System.Drawing.Size(840, 190);
         this.lblLevel1.AutoSize = true;
         this.lblLevel1.Location = new System.Drawing.Point(8, 11);
         this.lblLevel1.Name = "lblLevel1";
         this.txtProfileLocalLevel1.Location = new System.Drawing.Point(250, 8);
         this.txtProfileLocalLevel1.Name = "txtProfileLocalLevel1";
         this.txtProfileLocalLevel1.ReadOnly = true;
         this.txtProfileLocalLevel1.Size = new System.Drawing.Size(100, 20);
         this.lblLevel2.AutoSize = true;
         this.lblLevel2.Location = new System.Drawing.Point(380, 11);
         this.lblLevel2.Name = "lblLevel2";
         this.txtProfileLocalLevel2.Location = new System.Drawing.Point(622, 8);
         this.txtProfileLocalLevel2.Name = "txtProfileLocalLevel2";
         this.txtProfileLocalLevel2.ReadOnly = true;
         this.txtProfileLocalLevel2.Size = new System.Drawing.Size(100, 20);
         this.lblTestPoint.AutoSize = true;
         this.lblTestPoint.Location = new System.Drawing.Point(8, 37);
         this.lblTestPoint.Name = "lblTestPoint";
         this.txtProfileLocalTestPoint.Location = new System.Drawing.Point(250, 34);
         this.txtProfileLocalTestPoint.Name = "txtProfileLocalTestPoint";
         this.txtProfileLocalTestPoint.ReadOnly = true;
         this.txtProfileLocalTestPoint.Size = new System.Drawing.Size(100, 20);
         this.lblUnitType.AutoSize = true;
         this.lblUnitType.Location = new System.Drawing.Point(380, 37);
         this.lblUnitType.Name = "lblUnitType";
         this.txtProfileLocalUnitType.Location = new System.Drawing.Point(622, 34);
         this.txtProfileLocalUnitType.Name = "txtProfileLocalUnitType";
         this.txtProfileLocalUnitType.ReadOnly = true;
         this.txtProfileLocalUnitType.Size = new System.Drawing.Size(100, 20);
         this.txtProfileLocalUnitType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProfileLocalUnitType_KeyPress);
         this.lblEmissivity.AutoSize = true;
         this.lblEmissivity.Location = new System.Drawing.Point(8, 63);
         this.lblEmissivity.Name = "lblEmissivity";
         this.txtProfileLocalEmissivity.DecimalPlaces = 2;
         this.txtProfileLocalEmissivity.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
         this.txtProfileLocalEmissivity.Location = new System.Drawing.Point(250, 60);
         this.txtProfileLocalEmissivity.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
         this.txtProfileLocalEmissivity.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
         this.txtProfileLocalEmissivity.Name = "txtProfileLocalEmissivity";
         this.txtProfileLocalEmissivity.ReadOnly = true;
         this.txtProfileLocalEmissivity.Size = new System.Drawing.Size(100, 20);
         this.txtProfileLocalEmissivity.Value = new decimal(new int[] { 1, 0, 0, 0 });
         this.lblTransmittanceCompensationParameters.AutoSize = true;
         this.lblTransmittanceCompensationParameters.Location = new System.Drawing.Point(8, 89);
         this.lblTransmittanceCompensationParameters.Name = "lblTransmittanceCompensationParameters";
         this.txtProfileLocalTransCompPara.Location = new System.Drawing.Point(250, 86);
         this.txtProfileLocalTransCompPara.Name = "txtProfileLocalTransCompPara";
         this.txtProfileLocalTransCompPara.ReadOnly = true;
         this.txtProfileLocalTransCompPara.Size = new System.Drawing.Size(100, 20);
         this.txtProfileLocalTransCompPara.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProfileLocalTransCompPara_KeyPress);
         this.lblTransmittanceCompensationEnabled.AutoSize = true;
         this.lblTransmittanceCompensationEnabled.Location = new System.Drawing.Point(380, 89);
         this.lblTransmittanceCompensationEnabled.Name = "lblTransmittanceCompensationEnabled";
         this.cboProfileLocalTransCompEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboProfileLocalTransCompEnable.Enabled = false;
         this.cboProfileLocalTransCompEnable.Items.AddRange(new object[] { "ON", "OFF" });
         this.cboProfileLocalTransCompEnable.Location = new System.Drawing.Point(622, 86);
         this.cboProfileLocalTransCompEnable.Name = "cboProfileLocalTransCompEnable";
         this.cboProfileLocalTransCompEnable.Size = new System.Drawing.Size(100, 21);
         this.lblBackgroundCompensationParameters.AutoSize = true;
         this.lblBackgroundCompensationParameters.Location = new System.Drawing.Point(8, 115);
         this.lblBackgroundCompensationParameters.Name = "lblBackgroundCompensationParameters";
         this.txtProfileLocalBackCompPara.Location = new System.Drawing.Point(250, 112);
         this.txtProfileLocalBackCompPara.Name = "txtProfileLocalBackCompPara";
         this.txtProfileLocalBackCompPara.ReadOnly = true;
         this.txtProfileLocalBackCompPara.Size = new System.Drawing.Size(100, 20);
         this.txtProfileLocalBackCompPara.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProfileLocalBackCompPara_KeyPress);
         this.lblBackgroundCompensationEnabled.AutoSize = true;
         this.lblBackgroundCompensationEnabled.Location = new System.Drawing.Point(380, 115);
         this.lblBackgroundCompensationEnabled.Name = "lblBackgroundCompensationEnabled";
         this.cboProfileLocalBackCompEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboProfileLocalBackCompEnable.Enabled = false;
         this.cboProfileLocalBackCompEnable.Items.AddRange(new object[] { "ON", "OFF" });
         this.cboProfileLocalBackCompEnable.Location = new System.Drawing.Point(622, 112);
         this.cboProfileLocalBackCompEnable.Name = "cboProfileLocalBackCompEnable";
         this.cboProfileLocalBackCompEnable.Size = new System.Drawing.Size(100, 21);
         this.lblHighAlarmTemperature.AutoSize = true;
         this.lblHighAlarmTemperature.Location = new System.Drawing.Point(8, 141);
         this.lblHighAlarmTemperature.Name = "lblHighAlarmTemperature";
         this.txtProfileLocalHighAlarmTemp.Location = new System.Drawing.Point(250, 138);
         this.txtProfileLocalHighAlarmTemp.Name = "txtProfileLocalHighAlarmTemp";
         this.txtProfileLocalHighAlarmTemp.ReadOnly = true;
         this.txtProfileLocalHighAlarmTemp.Size = new System.Drawing.Size(100, 20);
         this.lblHighAlarmEnabled.AutoSize = true;
         this.lblHighAlarmEnabled.Location = new System.Drawing.Point(380, 141);
         this.lblHighAlarmEnabled.Name = "lblHighAlarmEnabled";
         this.cboProfileLocalHighAlarmEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboProfileLocalHighAlarmEnable.Enabled = false;
         this.cboProfileLocalHighAlarmEnable.Items.AddRange(new object[] { "ON", "OFF" });
         this.cboProfileLocalHighAlarmEnable.Location = new System.Drawing.Point(622, 138);
         this.cboProfileLocalHighAlarmEnable.Name = "cboProfileLocalHighAlarmEnable";
         this.cboProfileLocalHighAlarmEnable.Size = new System.Drawing.Size(100, 21);
         this.lblLowAlarmTemperature.AutoSize = true;
         this.lblLowAlarmTemperature.Location = new System.Drawing.Point(8, 167);
         this.lblLowAlarmTemperature.Name = "lblLowAlarmTemperature";
         this.txtProfileLocalLowAlarmTemp.Location = new System.Drawing.Point(250, 164);
         this.txtProfileLocalLowAlarmTemp.Name = "txtProfileLocalLowAlarmTemp";
         this.txtProfileLocalLowAlarmTemp.ReadOnly = true;
         this.txtProfileLocalLowAlarmTemp.Size = new System.Drawing.Size(100, 20);
         this.lblLowAlarmEnabled.AutoSize = true;
         this.lblLowAlarmEnabled.Location = new System.Drawing.Point(380, 167);
         this.lblLowAlarmEnabled.Name = "lblLowAlarmEnabled";
         this.cboProfileLocalLowAlarmEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboProfileLocalLowAlarmEnable.Enabled = false;
         this.cboProfileLocalLowAlarmEnable.Items.AddRange(new object[] { "ON", "OFF" });
         this.cboProfileLocalLowAlarmEnable.Location = new System.Drawing.Point(622, 164);
         this.cboProfileLocalLowAlarmEnable.Name = "cboProfileLocalLowAlarmEnable";
         this.cboProfileLocalLowAlarmEnable.Size = new System.Drawing.Size(100, 21);
         this.label2.Dock = System.Windows.Forms.DockStyle.Top;
         this.label2.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(840, 22);
         this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // dgProfileLocal: the stored readings of the selected test point
         // 
         this.dgProfileLocal.AllowUserToAddRows = false;
         this.dgProfileLocal.AllowUserToDeleteRows = false;
         this.dgProfileLocal.AutoGenerateColumns = false;
         this.dgProfileLocal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
         this.dataGridViewTextBoxColumn7,
         this.dataGridViewTextBoxColumn9,
         this.TempValue,
         this.EmisValue});
         this.dgProfileLocal.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dgProfileLocal.Name = "dgProfileLocal";
         this.dgProfileLocal.ReadOnly = true;
         this.dgProfileLocal.RowHeadersVisible = false;
         this.dataGridViewTextBoxColumn7.DataPropertyName = "ID";
         this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
         this.dataGridViewTextBoxColumn9.DataPropertyName = "TakeTime";
         this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
         this.dataGridViewTextBoxColumn9.Width = 140;
         this.TempValue.DataPropertyName = "DispTemperature";
         this.TempValue.Name = "TempValue";
         this.EmisValue.DataPropertyName = "DispEmissivity";
         this.EmisValue.Name = "EmisValue";
         this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
         this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
         // 
         // epProfileDevice: the profiles last downloaded from the meter
         // 
         this.epProfileDevice.Controls.Add(this.panel16);
         this.epProfileDevice.Controls.Add(this.panel18);
         this.epProfileDevice.Dock = System.Windows.Forms.DockStyle.Top;
         this.epProfileDevice.Name = "epProfileDevice";
         this.epProfileDevice.Size = new System.Drawing.Size(1100, 580);
         this.epProfileDevice.Expanded = false;
         this.epProfileDevice.ExpandedChanged += new DevComponents.DotNetBar.ExpandedChangeEventHandler(this.epProfileDevice_ExpandedChanged);
         this.panel18.Controls.Add(this.atProfileDevice);
         this.panel18.Controls.Add(this.label42);
         this.panel18.Controls.Add(this.label41);
         this.panel18.Dock = System.Windows.Forms.DockStyle.Left;
         this.panel18.Name = "panel18";
         this.panel18.Size = new System.Drawing.Size(260, 554);
         this.label41.Dock = System.Windows.Forms.DockStyle.Top;
         this.label41.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
         this.label41.Name = "label41";
         this.label41.Size = new System.Drawing.Size(260, 22);
         this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.label42.Dock = System.Windows.Forms.DockStyle.Top;
         this.label42.Name = "label42";
         this.label42.Size = new System.Drawing.Size(260, 20);
         this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.atProfileDevice.Dock = System.Windows.Forms.DockStyle.Fill;
         this.atProfileDevice.Name = "atProfileDevice";
         this.atProfileDevice.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.atProfileDevice_NodeClick);
         this.panel16.Controls.Add(this.dgProfileDevice);
         this.panel16.Controls.Add(this.label3);
         this.panel16.Controls.Add(this.panel15);
         this.panel16.Controls.Add(this.panel19);
         this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panel16.Name = "panel16";
         this.panel19.Controls.Add(this.btnProfileDeviceDownload);
         this.panel19.Controls.Add(this.btnDeviceProfileImport);
         this.panel19.Controls.Add(this.btnDeviceDeleteProfile);
         this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel19.Name = "panel19";
         this.panel19.Size = new System.Drawing.Size(840, 34);
         this.btnProfileDeviceDownload.Location = new System.Drawing.Point(8, 4);
         this.btnProfileDeviceDownload.Name = "btnProfileDeviceDownload";
         this.btnProfileDeviceDownload.Size = new System.Drawing.Size(110, 26);
         this.btnProfileDeviceDownload.Click += new System.EventHandler(this.btnProfileDeviceDownload_Click);
         this.btnDeviceProfileImport.Location = new System.Drawing.Point(124, 4);
         this.btnDeviceProfileImport.Name = "btnDeviceProfileImport";
         this.btnDeviceProfileImport.Size = new System.Drawing.Size(110, 26);
         this.btnDeviceProfileImport.Click += new System.EventHandler(this.btnDeviceProfileImport_Click);
         this.btnDeviceDeleteProfile.Location = new System.Drawing.Point(240, 4);
         this.btnDeviceDeleteProfile.Name = "btnDeviceDeleteProfile";
         this.btnDeviceDeleteProfile.Size = new System.Drawing.Size(110, 26);
         this.btnDeviceDeleteProfile.Click += new System.EventHandler(this.btnDeviceDeleteProfile_Click);
         // 
         // panel15: the settings of the selected device profile or test point
         // 
         this.panel15.Controls.Add(this.label40);
         this.panel15.Controls.Add(this.txtProfileDeviceLevel1);
         this.panel15.Controls.Add(this.label38);
         this.panel15.Controls.Add(this.txtProfileDeviceLevel2);
         this.panel15.Controls.Add(this.label37);
         this.panel15.Controls.Add(this.txtProfileDeviceTestPoint);
         this.panel15.Controls.Add(this.label7);
         this.panel15.Controls.Add(this.txtProfileDeviceUnitType);
         this.panel15.Controls.Add(this.label35);
         this.panel15.Controls.Add(this.txtProfileDeviceTransCompPara);
         this.panel15.Controls.Add(this.label29);
         this.panel15.Controls.Add(this.txtProfileDeviceTransCompEnable);
         this.panel15.Controls.Add(this.label34);
         this.panel15.Controls.Add(this.txtProfileDeviceBackCompPara);
         this.panel15.Controls.Add(this.label33);
         this.panel15.Controls.Add(this.txtProfileDeviceBackCompEnable);
         this.panel15.Controls.Add(this.label32);
         this.panel15.Controls.Add(this.txtProfileDeviceHighAlarmTemp);
         this.panel15.Controls.Add(this.label18);
         this.panel15.Controls.Add(this.txtProfileDeviceHighAlarmEnable);
         this.panel15.Controls.Add(this.label13);
         this.panel15.Controls.Add(this.txtProfileDeviceLowAlarmTemp);
         this.panel15.Controls.Add(this.label8);
         this.panel15.Controls.Add(this.txtProfileDeviceLowAlarmEnable);
         this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel15.Name = "panel15";
         this.panel15.Size = new System.Drawing.Size(840, 164);
         this.label40.AutoSize = true;
         this.label40.Location = new System.Drawing.Point(8, 11);
         this.label40.Name = "label40";
         this.txtProfileDeviceLevel1.Location = new System.Drawing.Point(250, 8);
         this.txtProfileDeviceLevel1.Name = "txtProfileDeviceLevel1";
         this.txtProfileDeviceLevel1.ReadOnly = true;
         this.txtProfileDeviceLevel1.Size = new System.Drawing.Size(100, 20);
         this.label38.AutoSize = true;
         this.label38.Location = new System.Drawing.Point(380, 11);
         this.label38.Name = "label38";
         this.txtProfileDeviceLevel2.Location = new System.Drawing.Point(622, 8);
         this.txtProfileDeviceLevel2.Name = "txtProfileDeviceLevel2";
         this.txtProfileDeviceLevel2.ReadOnly = true;
         this.txtProfileDeviceLevel2.Size = new System.Drawing.Size(100, 20);
         this.label37.AutoSize = true;
         this.label37.Location = new System.Drawing.Point(8, 37);
         this.label37.Name = "label37";
         this.txtProfileDeviceTestPoint.Location = new System.Drawing.Point(250, 34);
         this.txtProfileDeviceTestPoint.Name = "txtProfileDeviceTestPoint";
         this.txtProfileDeviceTestPoint.ReadOnly = true;
         this.txtProfileDeviceTestPoint.Size = new System.Drawing.Size(100, 20);
         this.label7.AutoSize = true;
         this.label7.Location = new System.Drawing.Point(380, 37);
         this.label7.Name = "label7";
         this.txtProfileDeviceUnitType.Location = new System.Drawing.Point(622, 34);
         this.txtProfileDeviceUnitType.Name = "txtProfileDeviceUnitType";
         this.txtProfileDeviceUnitType.ReadOnly = true;
         this.txtProfileDeviceUnitType.Size = new System.Drawing.Size(100, 20);
         this.label35.AutoSize = true;
         this.label35.Location = new System.Drawing.Point(8, 63);
         this.label35.Name = "label35";
         this.txtProfileDeviceTransCompPara.Location = new System.Drawing.Point(250, 60);
         this.txtProfileDeviceTransCompPara.Name = "txtProfileDeviceTransCompPara";
         this.txtProfileDeviceTransCompPara.ReadOnly = true;
         this.txtProfileDeviceTransCompPara.Size = new System.Drawing.Size(100, 20);
         this.label29.AutoSize = true;
         this.label29.Location = new System.Drawing.Point(380, 63);
         this.label29.Name = "label29";
         this.txtProfileDeviceTransCompEnable.Location = new System.Drawing.Point(622, 60);
         this.txtProfileDeviceTransCompEnable.Name = "txtProfileDeviceTransCompEnable";
         this.txtProfileDeviceTransCompEnable.ReadOnly = true;
         this.txtProfileDeviceTransCompEnable.Size = new System.Drawing.Size(100, 20);
         this.label34.AutoSize = true;
         this.label34.Location = new System.Drawing.Point(8, 89);
         this.label34.Name = "label34";
         this.txtProfileDeviceBackCompPara.Location = new System.Drawing.Point(250, 86);
         this.txtProfileDeviceBackCompPara.Name = "txtProfileDeviceBackCompPara";
         this.txtProfileDeviceBackCompPara.ReadOnly = true;
         this.txtProfileDeviceBackCompPara.Size = new System.Drawing.Size(100, 20);
         this.label33.AutoSize = true;
         this.label33.Location = new System.Drawing.Point(380, 89);
         this.label33.Name = "label33";
         this.txtProfileDeviceBackCompEnable.Location = new System.Drawing.Point(622, 86);
         this.txtProfileDeviceBackCompEnable.Name = "txtProfileDeviceBackCompEnable";
         this.txtProfileDeviceBackCompEnable.ReadOnly = true;
         this.txtProfileDeviceBackCompEnable.Size = new System.Drawing.Size(100, 20);
         this.label32.AutoSize = true;
         this.label32.Location = new System.Drawing.Point(8, 115);
         this.label32.Name = "label32";
         this.txtProfileDeviceHighAlarmTemp.Location = new System.Drawing.Point(250, 112);
         this.txtProfileDeviceHighAlarmTemp.Name = "txtProfileDeviceHighAlarmTemp";
         this.txtProfileDeviceHighAlarmTemp.ReadOnly = true;
         this.txtProfileDeviceHighAlarmTemp.Size = new System.Drawing.Size(100, 20);
         this.label18.AutoSize = true;
         this.label18.Location = new System.Drawing.Point(380, 115);
         this.label18.Name = "label18";
         this.txtProfileDeviceHighAlarmEnable.Location = new System.Drawing.Point(622, 112);
         this.txtProfileDeviceHighAlarmEnable.Name = "txtProfileDeviceHighAlarmEnable";
         this.txtProfileDeviceHighAlarmEnable.ReadOnly = true;
         this.txtProfileDeviceHighAlarmEnable.Size = new System.Drawing.Size(100, 20);
         this.label13.AutoSize = true;
         this.label13.Location = new System.Drawing.Point(8, 141);
         this.label13.Name = "label13";
         this.txtProfileDeviceLowAlarmTemp.Location = new System.Drawing.Point(250, 138);
         this.txtProfileDeviceLowAlarmTemp.Name = "txtProfileDeviceLowAlarmTemp";
         this.txtProfileDeviceLowAlarmTemp.ReadOnly = true;
         this.txtProfileDeviceLowAlarmTemp.Size = new System.Drawing.Size(100, 20);
         this.label8.AutoSize = true;
         this.label8.Location = new System.Drawing.Point(380, 141);
         this.label8.Name = "label8";
         this.txtProfileDeviceLowAlarmEnable.Location = new System.Drawing.Point(622, 138);
         this.txtProfileDeviceLowAlarmEnable.Name = "txtProfileDeviceLowAlarmEnable";
         this.txtProfileDeviceLowAlarmEnable.ReadOnly = true;
         this.txtProfileDeviceLowAlarmEnable.Size = new System.Drawing.Size(100, 20);
         this.label3.Dock = System.Windows.Forms.DockStyle.Top;
         this.label3.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(840, 22);
         this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // dgProfileDevice: the readings of the selected device profile
         // 
         this.dgProfileDevice.AllowUserToAddRows = false;
         this.dgProfileDevice.AllowUserToDeleteRows = false;
         this.dgProfileDevice.AutoGenerateColumns = false;
         this.dgProfileDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
         this.dataGridViewTextBoxColumn1,
         this.dataGridViewTextBoxColumn2,
         this.dataGridViewTextBoxColumn3,
         this.dataGridViewTextBoxColumn4});
         this.dgProfileDevice.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dgProfileDevice.Name = "dgProfileDevice";
         this.dgProfileDevice.ReadOnly = true;
         this.dgProfileDevice.RowHeadersVisible = false;
         this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
         this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
         this.dataGridViewTextBoxColumn2.DataPropertyName = "Time";
         this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
         this.dataGridViewTextBoxColumn2.Width = 140;
         this.dataGridViewTextBoxColumn3.DataPropertyName = "DispTemperature";
         this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
         this.dataGridViewTextBoxColumn4.DataPropertyName = "DispEmissivity";
         this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
         // 
         // SFD: shared by every CSV export
         // 
         this.SFD.DefaultExt = "csv";
         // 
         // Background workers: all report progress; live polling can also be cancelled.
         // 
         this.bwRealTime.WorkerReportsProgress = true;
         this.bwRealTime.WorkerSupportsCancellation = true;
         this.bwRealTime.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRealTime_DoWork);
         this.bwRealTime.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwRealTime_ProgressChanged);
         this.bwRealTime.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRealTime_RunWorkerCompleted);
         this.bwTrend.WorkerReportsProgress = true;
         this.bwTrend.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTrend_DoWork);
         this.bwTrend.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwTrend_ProgressChanged);
         this.bwTrend.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTrend_RunWorkerCompleted);
         this.bwBasic.WorkerReportsProgress = true;
         this.bwBasic.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwBasic_DoWork);
         this.bwBasic.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwBasic_ProgressChanged);
         this.bwBasic.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwBasic_RunWorkerCompleted);
         this.bwReplay.WorkerReportsProgress = true;
         this.bwReplay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwReplay_DoWork);
         this.bwReplay.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwReplay_ProgressChanged);
         this.bwReplay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwReplay_RunWorkerCompleted);
         this.bwProfile.WorkerReportsProgress = true;
         this.bwProfile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwProfile_DoWork);
         this.bwProfile.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwProfile_ProgressChanged);
         this.bwProfile.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwProfile_RunWorkerCompleted);
         this.bwProfileUpload.WorkerReportsProgress = true;
         this.bwProfileUpload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwProfileUpload_DoWork);
         this.bwProfileUpload.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwProfileUpload_ProgressChanged);
         this.bwProfileUpload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwProfileUpload_RunWorkerCompleted);
         // 
         // formMain: borderless; panelTop is its title bar.
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.ClientSize = new System.Drawing.Size(1100, 760);
         this.Controls.Add(this.superTabControlMain);
         this.Controls.Add(this.StatusBarButtom);
         this.Controls.Add(this.menuMainTop);
         this.Controls.Add(this.panelTop);
         this.Controls.Add(this.tvStyleTemplate);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.MainMenuStrip = this.menuMainTop;
         this.Name = "formMain";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Seltenor";
         this.Load += new System.EventHandler(this.formMain_Load);
         ((System.ComponentModel.ISupportInitialize)(this.tvStyleTemplate)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.superTabControlMain)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gcReplayBottom)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gcReplayRight)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgBasicData)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.atTrendTime)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgTrend)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gcTrendBottom)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gcTrendRight)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.atProfileLocalName)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtProfileLocalEmissivity)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgProfileLocal)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.atProfileDevice)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dgProfileDevice)).EndInit();
         this.epRealtimeDisplay.ResumeLayout(false);
         this.epRealTimeReplay.ResumeLayout(false);
         this.epBasicData.ResumeLayout(false);
         this.epTrendData.ResumeLayout(false);
         this.epProfileLocal.ResumeLayout(false);
         this.epProfileDevice.ResumeLayout(false);
         this.stcpanelMainRealTime.ResumeLayout(false);
         this.spanelBasic.ResumeLayout(false);
         this.stcPanelTrend.ResumeLayout(false);
         this.superTabProfile.ResumeLayout(false);
         this.superTabControlMain.ResumeLayout(false);
         this.StatusBarButtom.ResumeLayout(false);
         this.StatusBarButtom.PerformLayout();
         this.menuMainTop.ResumeLayout(false);
         this.menuMainTop.PerformLayout();
         this.panelTop.ResumeLayout(false);
         this.panelTop.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion
   }
}
