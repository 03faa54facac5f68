namespace Config770 {
    using System;

    public partial class Form1 : System.Windows.Forms.Form {
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.DevSsplitContainer = new System.Windows.Forms.SplitContainer();
            this.DevicesTreeView = new System.Windows.Forms.TreeView();
            this.DevicesImageList = new System.Windows.Forms.ImageList(this.components);
            this.btnShowDevApply = new System.Windows.Forms.Button();
            this.cBIncludeNetwork = new System.Windows.Forms.CheckBox();
            this.cBIncludeLocal = new System.Windows.Forms.CheckBox();
            this.SegmentConfigPanel = new System.Windows.Forms.Panel();
            this.SegmentConfigTabControl = new System.Windows.Forms.TabControl();
            this.CfgTabPage = new System.Windows.Forms.TabPage();
            this.lbConfigSegmentAddress = new System.Windows.Forms.Label();
            this.gBHoststackInfo = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lbHostsackVersion = new System.Windows.Forms.Label();
            this.lbHoststackSerialNumber = new System.Windows.Forms.Label();
            this.btnConfigToDefault = new System.Windows.Forms.Button();
            this.lbConfigSegmentDeviceID = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBoxSegmentAvailableNodeAddress = new System.Windows.Forms.ComboBox();
            this.cbPrimaryLinkMaster = new System.Windows.Forms.CheckBox();
            this.rbFixedAddr = new System.Windows.Forms.RadioButton();
            this.rbVisitorAddr = new System.Windows.Forms.RadioButton();
            this.label155 = new System.Windows.Forms.Label();
            this.label154 = new System.Windows.Forms.Label();
            this.lbConfigLASAddress = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.lbDeviceDetectedPowerProvided = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lbConfigSegmentName = new System.Windows.Forms.Label();
            this.lbConfigSegmentResult = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cBPowerSegment = new System.Windows.Forms.CheckBox();
            this.btnConfigApply = new System.Windows.Forms.Button();
            this.AdvancedCfgTabPage = new System.Windows.Forms.TabPage();
            this.lbCfgASegName = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.lbCfgALASDbSpdu = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.lbCfgAMaxInactivity = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.lbCfgATimeDistPeriod = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.lbCfgALinkMaintTok = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.lbCfgATargetTokRotTime = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.lbCfgATokHoldTim = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.lbCfgAMinTokDeleg = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.lbCfgAMaxSch = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.lbCfgACmdResult = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lbCfgACurrentTime = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.lbCfgAT3 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.lbCfgAT2 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.lbCfgAT1 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.NUpDownPrimaryTimeMaster = new System.Windows.Forms.NumericUpDown();
            this.NUpDownClockSyncInterval = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lbCfgATimeSync = new System.Windows.Forms.Label();
            this.lbCfgAMaxInterChan = new System.Windows.Forms.Label();
            this.lbCfgAPostTrans = new System.Windows.Forms.Label();
            this.lbCfgAPreambleExt = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.NUpDownDLPDU_PHL_Delay = new System.Windows.Forms.NumericUpDown();
            this.label80 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.NUpDownMaxRespDelay = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.NUpDownSlotTime = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.NUpDownFirstUnpolledNode = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.NUpDownNumOfUnpolledNodes = new System.Windows.Forms.NumericUpDown();
            this.NUpDownMinInter_PDU_Delay = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.btnCfgAPageApply = new System.Windows.Forms.Button();
            this.FieldbusStatisticsPage = new System.Windows.Forms.TabPage();
            this.cbFieldbusStatsPageShowAll = new System.Windows.Forms.CheckBox();
            this.lbFieldbusStatsPageSegStatus = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.btnFieldbusStatsStop = new System.Windows.Forms.Button();
            this.btnFieldbusStatsStart = new System.Windows.Forms.Button();
            this.lvFieldbusStats = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.lbFieldbusStatsCmdResults = new System.Windows.Forms.Label();
            this.btnFieldbusStatsResetCount = new System.Windows.Forms.Button();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.lbFieldbusStatsPageSegName = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.SerialStatisticsPage = new System.Windows.Forms.TabPage();
            this.lbSerialStatsCmdResults = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.btnSerialStatsResetCounts = new System.Windows.Forms.Button();
            this.btnSerialStatsStop = new System.Windows.Forms.Button();
            this.btnSerialStatsStart = new System.Windows.Forms.Button();
            this.lvSerialStats = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.label62 = new System.Windows.Forms.Label();
            this.lbSerialStatsPageSegStatus = new System.Windows.Forms.Label();
            this.lbSerialStatsPageSegName = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.DevicePanel = new System.Windows.Forms.Panel();
            this.DeviceTabControl = new System.Windows.Forms.TabControl();
            this.VfdTabPage = new System.Windows.Forms.TabPage();
            this.lbVfdIndexNumOfElements = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbVfdIndexInHex = new System.Windows.Forms.RadioButton();
            this.rbVfdIndexInDecimal = new System.Windows.Forms.RadioButton();
            this.lbVfdIndexName = new System.Windows.Forms.Label();
            this.lbDeviceName = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnWriteVfdIndex = new System.Windows.Forms.Button();
            this.btnReadVfdIndex = new System.Windows.Forms.Button();
            this.lbVfdIndexCmdResult = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.NUpDownVfdIndex = new System.Windows.Forms.NumericUpDown();
            this.rbDeviceMibVfd = new System.Windows.Forms.RadioButton();
            this.rbDeviceFbVfd = new System.Windows.Forms.RadioButton();
            this.lvVfdIndexAttr = new Config770.EditableListView();
            this.DeviceAttrsTabPage = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.btnDecommissionDevice = new System.Windows.Forms.Button();
            this.groupBoxPDTag = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbDeviceAttrDevicePDTag = new System.Windows.Forms.TextBox();
            this.btnDevicePDTagApply = new System.Windows.Forms.Button();
            this.comboBoxAvailDeviceNodeAddress = new System.Windows.Forms.ComboBox();
            this.btnCommissionDevice = new System.Windows.Forms.Button();
            this.lbDeviceStatus = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.lbDeviceID = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lbDeviceModel = new System.Windows.Forms.Label();
            this.devModellabel = new System.Windows.Forms.Label();
            this.lbDeviceRev = new System.Windows.Forms.Label();
            this.devRevlabel = new System.Windows.Forms.Label();
            this.lbDeviceAttrPageCmdResult = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.gbDeviceType = new System.Windows.Forms.GroupBox();
            this.btnReadDeviceType = new System.Windows.Forms.Button();
            this.btnChangeDeviceType = new System.Windows.Forms.Button();
            this.cmbDeviceType = new System.Windows.Forms.ComboBox();
            this.MonitorBlockIndexPage = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tbMonitorDataFileName = new System.Windows.Forms.TextBox();
            this.cbMonitorBlockIndexLog = new System.Windows.Forms.CheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.btnMonitorFileBrowse = new System.Windows.Forms.Button();
            this.btnMonitorClearLog = new System.Windows.Forms.Button();
            this.btnMonitorRemoveIndex = new System.Windows.Forms.Button();
            this.btnMonitorAddIndex = new System.Windows.Forms.Button();
            this.lbMonitorCmdResult = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.btnMonitorStop = new System.Windows.Forms.Button();
            this.btnMonitorStart = new System.Windows.Forms.Button();
            this.lvMonitorBlockIndex = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label50 = new System.Windows.Forms.Label();
            this.NUpDownMonitorBlockIndex = new System.Windows.Forms.NumericUpDown();
            this.label49 = new System.Windows.Forms.Label();
            this.comboBoxBlockName = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.lbMonitorDeviceName = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.DefaultPanel = new System.Windows.Forms.Panel();
            this.btnDefaultPageStopServer = new System.Windows.Forms.Button();
            this.btnDefaultPageStartServer = new System.Windows.Forms.Button();
            this.btnRegisterLiveListEvent = new System.Windows.Forms.Button();
            this.btnDefaultPageClearMsg = new System.Windows.Forms.Button();
            this.lbDefaultPageCmdResult = new System.Windows.Forms.Label();
            this.lbDefaultPageCmdResultLable = new System.Windows.Forms.Label();
            this.ProgressStatusStrip = new System.Windows.Forms.StatusStrip();
            this.ProgresstoolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.LocalHostCfgPanel = new System.Windows.Forms.Panel();
            this.lbLocalHostCfgResult = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbLocalHostDeviceId = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.NUpDownHseAnnunciateionRepeatTime = new System.Windows.Forms.NumericUpDown();
            this.lbHseAnnRepeatTime = new System.Windows.Forms.Label();
            this.lbLocalHostName = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.cbHseRemoteAccess = new System.Windows.Forms.CheckBox();
            this.cbDisplayServerIcon = new System.Windows.Forms.CheckBox();
            this.btnLocalHostCfgStopServer = new System.Windows.Forms.Button();
            this.btnLocalHostCfgStartServer = new System.Windows.Forms.Button();
            this.BlockPanel = new System.Windows.Forms.Panel();
            this.BlockTabControl = new System.Windows.Forms.TabControl();
            this.BlockIndexTabPage = new System.Windows.Forms.TabPage();
            this.lbBlockIndexNumOfElements = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbBlockIndexInHex = new System.Windows.Forms.RadioButton();
            this.rbBlockIndexInDecimal = new System.Windows.Forms.RadioButton();
            this.lbBlockIndexName = new System.Windows.Forms.Label();
            this.NUpDownBlockIndex = new System.Windows.Forms.NumericUpDown();
            this.btnReadBlockIndex = new System.Windows.Forms.Button();
            this.btnWriteBlockIndex = new System.Windows.Forms.Button();
            this.lbBlockIndexCmdResults = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbBlockName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.BlockAttrsTabPage = new System.Windows.Forms.TabPage();
            this.btnBlockAttrRefresh = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.NUpDownBlockModeTimeOut = new System.Windows.Forms.NumericUpDown();
            this.label32 = new System.Windows.Forms.Label();
            this.lbBlockAttrPageResult = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.btnBlockSetPDTag = new System.Windows.Forms.Button();
            this.tbBlockName = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.BlockViewPage = new System.Windows.Forms.TabPage();
            this.lvViewIndex = new Config770.EditableListView();
            this.lbViewPageResult = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.NUpDownViewIndex = new System.Windows.Forms.NumericUpDown();
            this.label42 = new System.Windows.Forms.Label();
            this.NUpDownViewSubIndex = new System.Windows.Forms.NumericUpDown();
            this.btnViewPageRead = new System.Windows.Forms.Button();
            this.lbViewSize = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.lbViewName = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.lbViewPageView4Count = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lbViewPageView3Count = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lbViewPageBlockName = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.BlockContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.scanBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ParameterContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.scanParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DisconnectDeviceContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FieldbusContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.localHostCfgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDeviceTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lvBlockIndexAttr = new Config770.EditableListView();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.DevSsplitContainer.Panel1.SuspendLayout();
            this.DevSsplitContainer.Panel2.SuspendLayout();
            this.DevSsplitContainer.SuspendLayout();
            this.SegmentConfigPanel.SuspendLayout();
            this.SegmentConfigTabControl.SuspendLayout();
            this.CfgTabPage.SuspendLayout();
            this.gBHoststackInfo.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.AdvancedCfgTabPage.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownPrimaryTimeMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownClockSyncInterval)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownDLPDU_PHL_Delay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownMaxRespDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownSlotTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownFirstUnpolledNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownNumOfUnpolledNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownMinInter_PDU_Delay)).BeginInit();
            this.FieldbusStatisticsPage.SuspendLayout();
            this.SerialStatisticsPage.SuspendLayout();
            this.DevicePanel.SuspendLayout();
            this.DeviceTabControl.SuspendLayout();
            this.VfdTabPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownVfdIndex)).BeginInit();
            this.DeviceAttrsTabPage.SuspendLayout();
            this.gbDeviceType.SuspendLayout();
            this.MonitorBlockIndexPage.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownMonitorBlockIndex)).BeginInit();
            this.DefaultPanel.SuspendLayout();
            this.ProgressStatusStrip.SuspendLayout();
            this.LocalHostCfgPanel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownHseAnnunciateionRepeatTime)).BeginInit();
            this.BlockPanel.SuspendLayout();
            this.BlockTabControl.SuspendLayout();
            this.BlockIndexTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownBlockIndex)).BeginInit();
            this.BlockAttrsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownBlockModeTimeOut)).BeginInit();
            this.BlockViewPage.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownViewIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownViewSubIndex)).BeginInit();
            this.BlockContextMenuStrip.SuspendLayout();
            this.ParameterContextMenuStrip.SuspendLayout();
            this.DisconnectDeviceContextMenuStrip.SuspendLayout();
            this.FieldbusContextMenuStrip.SuspendLayout();
            this.SuspendLayout();

            // splitContainer
            //
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer.Name = "splitContainer";
            //
            // splitContainer.Panel1
            //
            this.splitContainer.Panel1.Controls.Add(this.DevSsplitContainer);
            //
            // splitContainer.Panel2
            //
            this.splitContainer.Panel2.Controls.Add(this.SegmentConfigPanel);
            this.splitContainer.Panel2.Controls.Add(this.DevicePanel);
            this.splitContainer.Panel2.Controls.Add(this.DefaultPanel);
            this.splitContainer.Panel2.Controls.Add(this.LocalHostCfgPanel);
            this.splitContainer.Panel2.Controls.Add(this.BlockPanel);
            this.splitContainer.Size = new System.Drawing.Size(951, 627);
            this.splitContainer.SplitterDistance = 321;
            this.splitContainer.SplitterIncrement = 10;
            this.splitContainer.SplitterWidth = 3;
            this.splitContainer.TabIndex = 0;
            // 
            // DevSsplitContainer
            // 
            this.DevSsplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DevSsplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DevSsplitContainer.Location = new System.Drawing.Point(0, 0);
            this.DevSsplitContainer.Name = "DevSsplitContainer";
            this.DevSsplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // DevSsplitContainer.Panel1
            // 
            this.DevSsplitContainer.Panel1.Controls.Add(this.DevicesTreeView);
            // 
            // DevSsplitContainer.Panel2
            // 
            this.DevSsplitContainer.Panel2.Controls.Add(this.btnShowDevApply);
            this.DevSsplitContainer.Panel2.Controls.Add(this.cBIncludeNetwork);
            this.DevSsplitContainer.Panel2.Controls.Add(this.cBIncludeLocal);
            this.DevSsplitContainer.Size = new System.Drawing.Size(321, 627);
            this.DevSsplitContainer.TabIndex = 0;
            // 
            // DevicesTreeView
            // 
            this.DevicesTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DevicesTreeView.HideSelection = false;
            this.DevicesTreeView.ImageIndex = 0;
            this.DevicesTreeView.ImageList = this.DevicesImageList;
            this.DevicesTreeView.Location = new System.Drawing.Point(-2, -1);
            this.DevicesTreeView.Margin = new System.Windows.Forms.Padding(2);
            this.DevicesTreeView.Name = "DevicesTreeView";
            this.DevicesTreeView.SelectedImageIndex = 0;
            this.DevicesTreeView.Size = new System.Drawing.Size(343, 482);
            this.DevicesTreeView.TabIndex = 0;
            this.DevicesTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnDevTreeView_MouseClick);
            this.DevicesTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnDevTreeView_MouseUp);
            this.DevicesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.On_DevTreeAfterSelect);
            // 
            // DevicesImageList
            // 
            this.DevicesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DevicesImageList.ImageStream")));
            this.DevicesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.DevicesImageList.Images.SetKeyName(0, "Fieldbus.bmp");
            this.DevicesImageList.Images.SetKeyName(1, "HseServer.bmp");
            this.DevicesImageList.Images.SetKeyName(2, "tm_3420.bmp");
            this.DevicesImageList.Images.SetKeyName(3, "Local770.bmp");
            this.DevicesImageList.Images.SetKeyName(4, "Interface.bmp");
            this.DevicesImageList.Images.SetKeyName(5, "Device.bmp");
            this.DevicesImageList.Images.SetKeyName(6, "Resource.bmp");
            this.DevicesImageList.Images.SetKeyName(7, "Transducer.bmp");
            this.DevicesImageList.Images.SetKeyName(8, "Function.bmp");
            this.DevicesImageList.Images.SetKeyName(9, "Disconnet.bmp");
            this.DevicesImageList.Images.SetKeyName(10, "NoDD.bmp");
            this.DevicesImageList.Images.SetKeyName(11, "DeviceLM.bmp");
            // 
            // btnShowDevApply
            //
            this.btnShowDevApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnShowDevApply.Location = new System.Drawing.Point(223, 44);
            this.btnShowDevApply.Name = "btnShowDevApply";
            this.btnShowDevApply.Size = new System.Drawing.Size(63, 23);
            this.btnShowDevApply.TabIndex = 1;
            this.btnShowDevApply.Text = "Apply";
            this.btnShowDevApply.UseVisualStyleBackColor = true;
            this.btnShowDevApply.Click += new System.EventHandler(this.On_ShowDevApply_Click);
            // 
            // cBIncludeNetwork
            //
            this.cBIncludeNetwork.AutoSize = true;
            this.cBIncludeNetwork.Location = new System.Drawing.Point(10, 42);
            this.cBIncludeNetwork.Name = "cBIncludeNetwork";
            this.cBIncludeNetwork.Size = new System.Drawing.Size(104, 17);
            this.cBIncludeNetwork.TabIndex = 2;
            this.cBIncludeNetwork.Text = "Include Network";
            this.cBIncludeNetwork.UseVisualStyleBackColor = true;
            this.cBIncludeNetwork.Click += new System.EventHandler(this.OnIncludeNetwork_Click);
            // 
            // cBIncludeLocal
            //
            this.cBIncludeLocal.AutoSize = true;
            this.cBIncludeLocal.Location = new System.Drawing.Point(10, 16);
            this.cBIncludeLocal.Name = "cBIncludeLocal";
            this.cBIncludeLocal.Size = new System.Drawing.Size(90, 17);
            this.cBIncludeLocal.TabIndex = 3;
            this.cBIncludeLocal.Text = "Include Local";
            this.cBIncludeLocal.UseVisualStyleBackColor = true;
            this.cBIncludeLocal.Click += new System.EventHandler(this.OnIncludeLocal_Click);
            // 
            // SegmentConfigPanel
            // 
            this.SegmentConfigPanel.Controls.Add(this.SegmentConfigTabControl);
            this.SegmentConfigPanel.Location = new System.Drawing.Point(0, 0);
            this.SegmentConfigPanel.Name = "SegmentConfigPanel";
            this.SegmentConfigPanel.Size = new System.Drawing.Size(640, 622);
            this.SegmentConfigPanel.TabIndex = 4;
            this.SegmentConfigPanel.Visible = false;
            // 
            // SegmentConfigTabControl
            // 
            this.SegmentConfigTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.SegmentConfigTabControl.Controls.Add(this.CfgTabPage);
            this.SegmentConfigTabControl.Controls.Add(this.AdvancedCfgTabPage);
            this.SegmentConfigTabControl.Controls.Add(this.FieldbusStatisticsPage);
            this.SegmentConfigTabControl.Controls.Add(this.SerialStatisticsPage);
            this.SegmentConfigTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14);
            this.SegmentConfigTabControl.Location = new System.Drawing.Point(3, 0);
            this.SegmentConfigTabControl.Name = "SegmentConfigTabControl";
            this.SegmentConfigTabControl.SelectedIndex = 0;
            this.SegmentConfigTabControl.Size = new System.Drawing.Size(630, 622);
            this.SegmentConfigTabControl.TabIndex = 0;
            this.SegmentConfigTabControl.SelectedIndexChanged += new System.EventHandler(this.OnSegmentCfgTabSelectedIndexChanged);
            // 
            // CfgTabPage
            // 
            this.CfgTabPage.Controls.Add(this.lbConfigSegmentAddress);
            this.CfgTabPage.Controls.Add(this.gBHoststackInfo);
            this.CfgTabPage.Controls.Add(this.btnConfigToDefault);
            this.CfgTabPage.Controls.Add(this.lbConfigSegmentDeviceID);
            this.CfgTabPage.Controls.Add(this.groupBox6);
            this.CfgTabPage.Controls.Add(this.label155);
            this.CfgTabPage.Controls.Add(this.label154);
            this.CfgTabPage.Controls.Add(this.lbConfigLASAddress);
            this.CfgTabPage.Controls.Add(this.label53);
            this.CfgTabPage.Controls.Add(this.lbDeviceDetectedPowerProvided);
            this.CfgTabPage.Controls.Add(this.label14);
            this.CfgTabPage.Controls.Add(this.lbConfigSegmentName);
            this.CfgTabPage.Controls.Add(this.lbConfigSegmentResult);
            this.CfgTabPage.Controls.Add(this.label11);
            this.CfgTabPage.Controls.Add(this.cBPowerSegment);
            this.CfgTabPage.Controls.Add(this.btnConfigApply);
            this.CfgTabPage.Location = new System.Drawing.Point(4, 36);
            this.CfgTabPage.Name = "CfgTabPage";
            this.CfgTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.CfgTabPage.Size = new System.Drawing.Size(630, 622);
            this.CfgTabPage.TabIndex = 0;
            this.CfgTabPage.Text = "Cfg";
            this.CfgTabPage.UseVisualStyleBackColor = true;
            // 
            // lbConfigSegmentAddress
            // 
            this.lbConfigSegmentAddress.AutoSize = true;
            this.lbConfigSegmentAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConfigSegmentAddress.Location = new System.Drawing.Point(313, 174);
            this.lbConfigSegmentAddress.Name = "lbConfigSegmentAddress";
            this.lbConfigSegmentAddress.Size = new System.Drawing.Size(52, 24);
            this.lbConfigSegmentAddress.TabIndex = 5;
            this.lbConfigSegmentAddress.Text = "www";
            // 
            // gBHoststackInfo
            // 
            this.gBHoststackInfo.Controls.Add(this.label34);
            this.gBHoststackInfo.Controls.Add(this.label35);
            this.gBHoststackInfo.Controls.Add(this.lbHostsackVersion);
            this.gBHoststackInfo.Controls.Add(this.lbHoststackSerialNumber);
            this.gBHoststackInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBHoststackInfo.Location = new System.Drawing.Point(2, 250);
            this.gBHoststackInfo.Name = "gBHoststackInfo";
            this.gBHoststackInfo.Size = new System.Drawing.Size(600, 81);
            this.gBHoststackInfo.TabIndex = 0;
            this.gBHoststackInfo.TabStop = false;
            this.gBHoststackInfo.Text = "Hoststack Info:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 26);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(165, 24);
            this.label34.TabIndex = 0;
            this.label34.Text = "Hoststack Version:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 51);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(221, 24);
            this.label35.TabIndex = 0;
            this.label35.Text = "Hoststack Serial Number:";
            // 
            // lbHostsackVersion
            // 
            this.lbHostsackVersion.AutoSize = true;
            this.lbHostsackVersion.Location = new System.Drawing.Point(176, 26);
            this.lbHostsackVersion.Name = "lbHostsackVersion";
            this.lbHostsackVersion.Size = new System.Drawing.Size(0, 24);
            this.lbHostsackVersion.TabIndex = 6;
            // 
            // lbHoststackSerialNumber
            // 
            this.lbHoststackSerialNumber.AutoSize = true;
            this.lbHoststackSerialNumber.Location = new System.Drawing.Point(230, 51);
            this.lbHoststackSerialNumber.Name = "lbHoststackSerialNumber";
            this.lbHoststackSerialNumber.Size = new System.Drawing.Size(0, 24);
            this.lbHoststackSerialNumber.TabIndex = 7;
            // 
            // btnConfigToDefault
            //
            this.btnConfigToDefault.AutoSize = true;
            this.btnConfigToDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigToDefault.Location = new System.Drawing.Point(287, 86);
            this.btnConfigToDefault.Name = "btnConfigToDefault";
            this.btnConfigToDefault.Size = new System.Drawing.Size(253, 34);
            this.btnConfigToDefault.TabIndex = 8;
            this.btnConfigToDefault.Text = "Set Configuration To Default";
            this.btnConfigToDefault.UseVisualStyleBackColor = true;
            this.btnConfigToDefault.Visible = false;
            this.btnConfigToDefault.Click += new System.EventHandler(this.OnSetCfgToDefault_Click);
            // 
            // lbConfigSegmentDeviceID
            // 
            this.lbConfigSegmentDeviceID.AutoSize = true;
            this.lbConfigSegmentDeviceID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConfigSegmentDeviceID.Location = new System.Drawing.Point(313, 146);
            this.lbConfigSegmentDeviceID.Name = "lbConfigSegmentDeviceID";
            this.lbConfigSegmentDeviceID.Size = new System.Drawing.Size(70, 24);
            this.lbConfigSegmentDeviceID.TabIndex = 9;
            this.lbConfigSegmentDeviceID.Text = "label56";
            // 
            // groupBox6
            //
            this.groupBox6.Controls.Add(this.comboBoxSegmentAvailableNodeAddress);
            this.groupBox6.Controls.Add(this.cbPrimaryLinkMaster);
            this.groupBox6.Controls.Add(this.rbFixedAddr);
            this.groupBox6.Controls.Add(this.rbVisitorAddr);
            this.groupBox6.Location = new System.Drawing.Point(408, 177);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(229, 130);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Interface Settings";
            this.groupBox6.Visible = false;
            // 
            // comboBoxSegmentAvailableNodeAddress
            //
            this.comboBoxSegmentAvailableNodeAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSegmentAvailableNodeAddress.Enabled = false;
            this.comboBoxSegmentAvailableNodeAddress.FormattingEnabled = true;
            this.comboBoxSegmentAvailableNodeAddress.Location = new System.Drawing.Point(108, 27);
            this.comboBoxSegmentAvailableNodeAddress.Name = "comboBoxSegmentAvailableNodeAddress";
            this.comboBoxSegmentAvailableNodeAddress.Size = new System.Drawing.Size(69, 32);
            this.comboBoxSegmentAvailableNodeAddress.TabIndex = 10;
            // 
            // cbPrimaryLinkMaster
            // 
            this.cbPrimaryLinkMaster.AutoSize = true;
            this.cbPrimaryLinkMaster.Location = new System.Drawing.Point(11, 94);
            this.cbPrimaryLinkMaster.Name = "cbPrimaryLinkMaster";
            this.cbPrimaryLinkMaster.Size = new System.Drawing.Size(192, 28);
            this.cbPrimaryLinkMaster.TabIndex = 11;
            this.cbPrimaryLinkMaster.Text = "Primary Link Master";
            this.cbPrimaryLinkMaster.UseVisualStyleBackColor = true;
            this.cbPrimaryLinkMaster.Visible = false;
            // 
            // rbFixedAddr
            //
            this.rbFixedAddr.AutoSize = true;
            this.rbFixedAddr.Enabled = false;
            this.rbFixedAddr.Location = new System.Drawing.Point(11, 28);
            this.rbFixedAddr.Name = "rbFixedAddr";
            this.rbFixedAddr.Size = new System.Drawing.Size(151, 28);
            this.rbFixedAddr.TabIndex = 12;
            this.rbFixedAddr.TabStop = true;
            this.rbFixedAddr.Text = "Fixed Address";
            this.rbFixedAddr.UseVisualStyleBackColor = true;
            // 
            // rbVisitorAddr
            //
            this.rbVisitorAddr.AutoSize = true;
            this.rbVisitorAddr.Location = new System.Drawing.Point(11, 62);
            this.rbVisitorAddr.Name = "rbVisitorAddr";
            this.rbVisitorAddr.Size = new System.Drawing.Size(154, 28);
            this.rbVisitorAddr.TabIndex = 13;
            this.rbVisitorAddr.TabStop = true;
            this.rbVisitorAddr.Text = "Visitor Address";
            this.rbVisitorAddr.UseVisualStyleBackColor = true;
            this.rbVisitorAddr.Click += new System.EventHandler(this.OnVisitorAddress_Click);
            // 
            // label155
            //
            this.label155.AutoSize = true;
            this.label155.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label155.Location = new System.Drawing.Point(7, 146);
            this.label155.Name = "label155";
            this.label155.Size = new System.Drawing.Size(291, 24);
            this.label155.TabIndex = 0;
            this.label155.Text = "USB Fieldbus Interface Device ID:";
            // 
            // label154
            //
            this.label154.AutoSize = true;
            this.label154.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label154.Location = new System.Drawing.Point(7, 174);
            this.label154.Name = "label154";
            this.label154.Size = new System.Drawing.Size(281, 24);
            this.label154.TabIndex = 0;
            this.label154.Text = "USB Fieldbus Interface Address:";
            // 
            // lbConfigLASAddress
            //
            this.lbConfigLASAddress.AutoSize = true;
            this.lbConfigLASAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConfigLASAddress.Location = new System.Drawing.Point(313, 201);
            this.lbConfigLASAddress.Name = "lbConfigLASAddress";
            this.lbConfigLASAddress.Size = new System.Drawing.Size(52, 24);
            this.lbConfigLASAddress.TabIndex = 14;
            this.lbConfigLASAddress.Text = "www";
            // 
            // label53
            //
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(7, 201);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(125, 24);
            this.label53.TabIndex = 0;
            this.label53.Text = "LAS Address:";
            // 
            // lbDeviceDetectedPowerProvided
            //
            this.lbDeviceDetectedPowerProvided.AutoSize = true;
            this.lbDeviceDetectedPowerProvided.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDeviceDetectedPowerProvided.Location = new System.Drawing.Point(187, 47);
            this.lbDeviceDetectedPowerProvided.Name = "lbDeviceDetectedPowerProvided";
            this.lbDeviceDetectedPowerProvided.Size = new System.Drawing.Size(63, 24);
            this.lbDeviceDetectedPowerProvided.TabIndex = 15;
            this.lbDeviceDetectedPowerProvided.Text = "power";
            // 
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(20, 350);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(67, 24);
            this.label14.TabIndex = 0;
            this.label14.Text = "Result:";
            // 
            // lbConfigSegmentResult
            //
            this.lbConfigSegmentResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbConfigSegmentResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 14);
            this.lbConfigSegmentResult.Location = new System.Drawing.Point(2, 380);
            this.lbConfigSegmentResult.Name = "lbConfigSegmentResult";
            this.lbConfigSegmentResult.Size = new System.Drawing.Size(600, 190);
            this.lbConfigSegmentResult.TabIndex = 0;
            // 
            // lbConfigSegmentName
            //
            this.lbConfigSegmentName.AutoSize = true;
            this.lbConfigSegmentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConfigSegmentName.Location = new System.Drawing.Point(86, 15);
            this.lbConfigSegmentName.Name = "lbConfigSegmentName";
            this.lbConfigSegmentName.Size = new System.Drawing.Size(0, 24);
            this.lbConfigSegmentName.TabIndex = 16;
            // 
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(20, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 24);
            this.label11.TabIndex = 0;
            this.label11.Text = "Name:";
            // 
            // cBPowerSegment
            //
            this.cBPowerSegment.AutoSize = true;
            this.cBPowerSegment.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBPowerSegment.Location = new System.Drawing.Point(10, 47);
            this.cBPowerSegment.Name = "cBPowerSegment";
            this.cBPowerSegment.Size = new System.Drawing.Size(152, 28);
            this.cBPowerSegment.TabIndex = 17;
            this.cBPowerSegment.Text = "Provide Power";
            this.cBPowerSegment.UseVisualStyleBackColor = true;
            this.cBPowerSegment.CheckedChanged += new System.EventHandler(this.OnProvidePower_Click);
            // 
            // btnConfigApply
            //
            this.btnConfigApply.AutoSize = true;
            this.btnConfigApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigApply.Location = new System.Drawing.Point(8, 89);
            this.btnConfigApply.Name = "btnConfigApply";
            this.btnConfigApply.Size = new System.Drawing.Size(75, 34);
            this.btnConfigApply.TabIndex = 18;
            this.btnConfigApply.Text = "Apply";
            this.btnConfigApply.UseVisualStyleBackColor = true;
            this.btnConfigApply.Click += new System.EventHandler(this.On_ConfigApply_Click);
            // 
            // AdvancedCfgTabPage
            // 
            this.AdvancedCfgTabPage.Controls.Add(this.lbCfgASegName);
            this.AdvancedCfgTabPage.Controls.Add(this.label74);
            this.AdvancedCfgTabPage.Controls.Add(this.groupBox9);
            this.AdvancedCfgTabPage.Controls.Add(this.lbCfgACmdResult);
            this.AdvancedCfgTabPage.Controls.Add(this.label13);
            this.AdvancedCfgTabPage.Controls.Add(this.groupBox5);
            this.AdvancedCfgTabPage.Controls.Add(this.groupBox4);
            this.AdvancedCfgTabPage.Controls.Add(this.btnCfgAPageApply);
            this.AdvancedCfgTabPage.Location = new System.Drawing.Point(4, 36);
            this.AdvancedCfgTabPage.Name = "AdvancedCfgTabPage";
            this.AdvancedCfgTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.AdvancedCfgTabPage.Size = new System.Drawing.Size(590, 568);
            this.AdvancedCfgTabPage.TabIndex = 0;
            this.AdvancedCfgTabPage.Text = "Advanced";
            this.AdvancedCfgTabPage.UseVisualStyleBackColor = true;
            // 
            // lbCfgASegName
            //
            this.lbCfgASegName.AutoSize = true;
            this.lbCfgASegName.Location = new System.Drawing.Point(86, 15);
            this.lbCfgASegName.Name = "lbCfgASegName";
            this.lbCfgASegName.Size = new System.Drawing.Size(70, 24);
            this.lbCfgASegName.TabIndex = 19;
            this.lbCfgASegName.Text = "label78";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(20, 15);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(66, 24);
            this.label74.TabIndex = 0;
            this.label74.Text = "Name:";
            // 
            // groupBox9
            //
            this.groupBox9.Controls.Add(this.lbCfgALASDbSpdu);
            this.groupBox9.Controls.Add(this.label81);
            this.groupBox9.Controls.Add(this.lbCfgAMaxInactivity);
            this.groupBox9.Controls.Add(this.label79);
            this.groupBox9.Controls.Add(this.lbCfgATimeDistPeriod);
            this.groupBox9.Controls.Add(this.label77);
            this.groupBox9.Controls.Add(this.lbCfgALinkMaintTok);
            this.groupBox9.Controls.Add(this.label75);
            this.groupBox9.Controls.Add(this.lbCfgATargetTokRotTime);
            this.groupBox9.Controls.Add(this.label73);
            this.groupBox9.Controls.Add(this.lbCfgATokHoldTim);
            this.groupBox9.Controls.Add(this.label71);
            this.groupBox9.Controls.Add(this.lbCfgAMinTokDeleg);
            this.groupBox9.Controls.Add(this.label69);
            this.groupBox9.Controls.Add(this.lbCfgAMaxSch);
            this.groupBox9.Controls.Add(this.label67);
            this.groupBox9.Location = new System.Drawing.Point(13, 45);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(300, 230);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Dlme Link Master Info";
            // 
            // lbCfgALASDbSpdu
            // 
            this.lbCfgALASDbSpdu.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgALASDbSpdu.AutoSize = true;
            this.lbCfgALASDbSpdu.Location = new System.Drawing.Point(258, 202);
            this.lbCfgALASDbSpdu.Name = "lbCfgALASDbSpdu";
            this.lbCfgALASDbSpdu.Size = new System.Drawing.Size(40, 24);
            this.lbCfgALASDbSpdu.TabIndex = 20;
            this.lbCfgALASDbSpdu.Text = "label82";
            // 
            // label81
            // 
            this.label81.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(3, 202);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(342, 24);
            this.label81.TabIndex = 0;
            this.label81.Text = "LAS DB Status Spdu Distribution Period:";
            // 
            // lbCfgAMaxInactivity
            // 
            this.lbCfgAMaxInactivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAMaxInactivity.AutoSize = true;
            this.lbCfgAMaxInactivity.Location = new System.Drawing.Point(258, 177);
            this.lbCfgAMaxInactivity.Name = "lbCfgAMaxInactivity";
            this.lbCfgAMaxInactivity.Size = new System.Drawing.Size(40, 24);
            this.lbCfgAMaxInactivity.TabIndex = 21;
            this.lbCfgAMaxInactivity.Text = "label80";
            // 
            // label79
            // 
            this.label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(3, 177);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(297, 24);
            this.label79.TabIndex = 0;
            this.label79.Text = "Max Inactivity To Claim LAS Delay:";
            // 
            // lbCfgATimeDistPeriod
            // 
            this.lbCfgATimeDistPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgATimeDistPeriod.AutoSize = true;
            this.lbCfgATimeDistPeriod.Location = new System.Drawing.Point(258, 152);
            this.lbCfgATimeDistPeriod.Name = "lbCfgATimeDistPeriod";
            this.lbCfgATimeDistPeriod.Size = new System.Drawing.Size(40, 24);
            this.lbCfgATimeDistPeriod.TabIndex = 22;
            this.lbCfgATimeDistPeriod.Text = "label78";
            // 
            // label77
            // 
            this.label77.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(3, 152);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(200, 24);
            this.label77.TabIndex = 0;
            this.label77.Text = "Time Distribution Period:";
            // 
            // lbCfgALinkMaintTok
            // 
            this.lbCfgALinkMaintTok.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgALinkMaintTok.AutoSize = true;
            this.lbCfgALinkMaintTok.Location = new System.Drawing.Point(258, 127);
            this.lbCfgALinkMaintTok.Name = "lbCfgALinkMaintTok";
            this.lbCfgALinkMaintTok.Size = new System.Drawing.Size(40, 24);
            this.lbCfgALinkMaintTok.TabIndex = 23;
            this.lbCfgALinkMaintTok.Text = "label76";
            // 
            // label75
            // 
            this.label75.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(3, 127);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(200, 24);
            this.label75.TabIndex = 0;
            this.label75.Text = "Link Maint Tok Hold Time:";
            // 
            // lbCfgATargetTokRotTime
            // 
            this.lbCfgATargetTokRotTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgATargetTokRotTime.AutoSize = true;
            this.lbCfgATargetTokRotTime.Location = new System.Drawing.Point(248, 102);
            this.lbCfgATargetTokRotTime.Name = "lbCfgATargetTokRotTime";
            this.lbCfgATargetTokRotTime.Size = new System.Drawing.Size(40, 24);
            this.lbCfgATargetTokRotTime.TabIndex = 24;
            this.lbCfgATargetTokRotTime.Text = "label74";
            // 
            // label73
            // 
            this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(3, 102);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(209, 24);
            this.label73.TabIndex = 0;
            this.label73.Text = "Target Token Rot Time:";
            // 
            // lbCfgATokHoldTim
            // 
            this.lbCfgATokHoldTim.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgATokHoldTim.AutoSize = true;
            this.lbCfgATokHoldTim.Location = new System.Drawing.Point(258, 77);
            this.lbCfgATokHoldTim.Name = "lbCfgATokHoldTim";
            this.lbCfgATokHoldTim.Size = new System.Drawing.Size(40, 24);
            this.lbCfgATokHoldTim.TabIndex = 25;
            this.lbCfgATokHoldTim.Text = "label72";
            // 
            // label71
            // 
            this.label71.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(3, 77);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(195, 24);
            this.label71.TabIndex = 0;
            this.label71.Text = "Def Token Hold Time:";
            // 
            // lbCfgAMinTokDeleg
            // 
            this.lbCfgAMinTokDeleg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAMinTokDeleg.AutoSize = true;
            this.lbCfgAMinTokDeleg.Location = new System.Drawing.Point(258, 52);
            this.lbCfgAMinTokDeleg.Name = "lbCfgAMinTokDeleg";
            this.lbCfgAMinTokDeleg.Size = new System.Drawing.Size(40, 24);
            this.lbCfgAMinTokDeleg.TabIndex = 26;
            this.lbCfgAMinTokDeleg.Text = "label70";
            // 
            // label69
            // 
            this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(3, 52);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(241, 24);
            this.label69.TabIndex = 0;
            this.label69.Text = "Def Min Token Deleg Time:";
            // 
            // lbCfgAMaxSch
            // 
            this.lbCfgAMaxSch.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAMaxSch.AutoSize = true;
            this.lbCfgAMaxSch.Location = new System.Drawing.Point(258, 27);
            this.lbCfgAMaxSch.Name = "lbCfgAMaxSch";
            this.lbCfgAMaxSch.Size = new System.Drawing.Size(40, 24);
            this.lbCfgAMaxSch.TabIndex = 27;
            this.lbCfgAMaxSch.Text = "label68";
            // 
            // label67
            // 
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(3, 27);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(241, 24);
            this.label67.TabIndex = 0;
            this.label67.Text = "Max Scheduling Overhead:";
            // 
            // lbCfgACmdResult
            //
            this.lbCfgACmdResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbCfgACmdResult.Location = new System.Drawing.Point(12, 500);
            this.lbCfgACmdResult.Name = "lbCfgACmdResult";
            this.lbCfgACmdResult.Size = new System.Drawing.Size(580, 56);
            this.lbCfgACmdResult.TabIndex = 0;
            // 
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(20, 470);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(66, 24);
            this.label13.TabIndex = 0;
            this.label13.Text = "Result:";
            // 
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.lbCfgACurrentTime);
            this.groupBox5.Controls.Add(this.label70);
            this.groupBox5.Controls.Add(this.lbCfgAT3);
            this.groupBox5.Controls.Add(this.label66);
            this.groupBox5.Controls.Add(this.lbCfgAT2);
            this.groupBox5.Controls.Add(this.label65);
            this.groupBox5.Controls.Add(this.lbCfgAT1);
            this.groupBox5.Controls.Add(this.label64);
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.NUpDownPrimaryTimeMaster);
            this.groupBox5.Controls.Add(this.NUpDownClockSyncInterval);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Location = new System.Drawing.Point(13, 280);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(274, 175);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "System Management";
            // 
            // lbCfgACurrentTime
            // 
            this.lbCfgACurrentTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgACurrentTime.AutoSize = true;
            this.lbCfgACurrentTime.Location = new System.Drawing.Point(100, 152);
            this.lbCfgACurrentTime.Name = "lbCfgACurrentTime";
            this.lbCfgACurrentTime.Size = new System.Drawing.Size(70, 24);
            this.lbCfgACurrentTime.TabIndex = 28;
            this.lbCfgACurrentTime.Text = "label95";
            // 
            // label70
            // 
            this.label70.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(3, 152);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(125, 24);
            this.label70.TabIndex = 0;
            this.label70.Text = "Current Time:";
            // 
            // lbCfgAT3
            // 
            this.lbCfgAT3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAT3.AutoSize = true;
            this.lbCfgAT3.Location = new System.Drawing.Point(183, 127);
            this.lbCfgAT3.Name = "lbCfgAT3";
            this.lbCfgAT3.Size = new System.Drawing.Size(70, 24);
            this.lbCfgAT3.TabIndex = 29;
            this.lbCfgAT3.Text = "label67";
            // 
            // label66
            // 
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(3, 127);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(37, 24);
            this.label66.TabIndex = 0;
            this.label66.Text = "T3:";
            // 
            // lbCfgAT2
            // 
            this.lbCfgAT2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAT2.AutoSize = true;
            this.lbCfgAT2.Location = new System.Drawing.Point(183, 102);
            this.lbCfgAT2.Name = "lbCfgAT2";
            this.lbCfgAT2.Size = new System.Drawing.Size(70, 24);
            this.lbCfgAT2.TabIndex = 30;
            this.lbCfgAT2.Text = "label66";
            // 
            // label65
            // 
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(3, 102);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(37, 24);
            this.label65.TabIndex = 0;
            this.label65.Text = "T2:";
            // 
            // lbCfgAT1
            // 
            this.lbCfgAT1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAT1.AutoSize = true;
            this.lbCfgAT1.Location = new System.Drawing.Point(183, 77);
            this.lbCfgAT1.Name = "lbCfgAT1";
            this.lbCfgAT1.Size = new System.Drawing.Size(70, 24);
            this.lbCfgAT1.TabIndex = 31;
            this.lbCfgAT1.Text = "label65";
            // 
            // label64
            // 
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(3, 77);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(37, 24);
            this.label64.TabIndex = 0;
            this.label64.Text = "T1:";
            // 
            // NUpDownPrimaryTimeMaster
            // 
            this.NUpDownPrimaryTimeMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.NUpDownPrimaryTimeMaster.Location = new System.Drawing.Point(183, 25);
            this.NUpDownPrimaryTimeMaster.Name = "NUpDownPrimaryTimeMaster";
            this.NUpDownPrimaryTimeMaster.Size = new System.Drawing.Size(72, 29);
            this.NUpDownPrimaryTimeMaster.TabIndex = 32;
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 27);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(187, 24);
            this.label27.TabIndex = 0;
            this.label27.Text = "Primary Time Master:";
            // 
            // NUpDownClockSyncInterval
            // 
            this.NUpDownClockSyncInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.NUpDownClockSyncInterval.Location = new System.Drawing.Point(183, 50);
            this.NUpDownClockSyncInterval.Name = "NUpDownClockSyncInterval";
            this.NUpDownClockSyncInterval.Size = new System.Drawing.Size(72, 29);
            this.NUpDownClockSyncInterval.TabIndex = 33;
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(3, 52);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(173, 24);
            this.label28.TabIndex = 0;
            this.label28.Text = "Clock Sync Interval:";
            // 
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.lbCfgATimeSync);
            this.groupBox4.Controls.Add(this.lbCfgAMaxInterChan);
            this.groupBox4.Controls.Add(this.lbCfgAPostTrans);
            this.groupBox4.Controls.Add(this.lbCfgAPreambleExt);
            this.groupBox4.Controls.Add(this.label76);
            this.groupBox4.Controls.Add(this.label72);
            this.groupBox4.Controls.Add(this.label68);
            this.groupBox4.Controls.Add(this.NUpDownDLPDU_PHL_Delay);
            this.groupBox4.Controls.Add(this.label80);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.NUpDownMaxRespDelay);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.NUpDownSlotTime);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.NUpDownFirstUnpolledNode);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.NUpDownNumOfUnpolledNodes);
            this.groupBox4.Controls.Add(this.NUpDownMinInter_PDU_Delay);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Location = new System.Drawing.Point(325, 45);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(270, 282);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Current Link Settings";
            // 
            // lbCfgATimeSync
            // 
            this.lbCfgATimeSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgATimeSync.AutoSize = true;
            this.lbCfgATimeSync.Location = new System.Drawing.Point(203, 252);
            this.lbCfgATimeSync.Name = "lbCfgATimeSync";
            this.lbCfgATimeSync.Size = new System.Drawing.Size(60, 24);
            this.lbCfgATimeSync.TabIndex = 37;
            this.lbCfgATimeSync.Text = "label83";
            // 
            // lbCfgAMaxInterChan
            // 
            this.lbCfgAMaxInterChan.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAMaxInterChan.AutoSize = true;
            this.lbCfgAMaxInterChan.Location = new System.Drawing.Point(203, 227);
            this.lbCfgAMaxInterChan.Name = "lbCfgAMaxInterChan";
            this.lbCfgAMaxInterChan.Size = new System.Drawing.Size(60, 24);
            this.lbCfgAMaxInterChan.TabIndex = 36;
            this.lbCfgAMaxInterChan.Text = "label82";
            // 
            // lbCfgAPostTrans
            // 
            this.lbCfgAPostTrans.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAPostTrans.AutoSize = true;
            this.lbCfgAPostTrans.Location = new System.Drawing.Point(203, 202);
            this.lbCfgAPostTrans.Name = "lbCfgAPostTrans";
            this.lbCfgAPostTrans.Size = new System.Drawing.Size(60, 24);
            this.lbCfgAPostTrans.TabIndex = 35;
            this.lbCfgAPostTrans.Text = "label78";
            // 
            // lbCfgAPreambleExt
            // 
            this.lbCfgAPreambleExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbCfgAPreambleExt.AutoSize = true;
            this.lbCfgAPreambleExt.Location = new System.Drawing.Point(203, 177);
            this.lbCfgAPreambleExt.Name = "lbCfgAPreambleExt";
            this.lbCfgAPreambleExt.Size = new System.Drawing.Size(60, 24);
            this.lbCfgAPreambleExt.TabIndex = 34;
            this.lbCfgAPreambleExt.Text = "label74";
            // 
            // label76
            // 
            this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(3, 177);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(185, 24);
            this.label76.TabIndex = 0;
            this.label76.Text = "Preamble Extension:";
            // 
            // label72
            // 
            this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(3, 202);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(233, 24);
            this.label72.TabIndex = 0;
            this.label72.Text = "Post Trans Gap Extension:";
            // 
            // label68
            // 
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(3, 227);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(250, 24);
            this.label68.TabIndex = 0;
            this.label68.Text = "Max Inter Chan Signal Skew:";
            // 
            // label80
            // 
            this.label80.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(3, 252);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(155, 24);
            this.label80.TabIndex = 0;
            this.label80.Text = "Time Sync Class:";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(3, 77);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(194, 24);
            this.label16.TabIndex = 0;
            this.label16.Text = "Max Response Delay:";
            // 
            // NUpDownMaxRespDelay
            // 
            this.NUpDownMaxRespDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.NUpDownMaxRespDelay.Location = new System.Drawing.Point(203, 75);
            this.NUpDownMaxRespDelay.Name = "NUpDownMaxRespDelay";
            this.NUpDownMaxRespDelay.Size = new System.Drawing.Size(60, 29);
            this.NUpDownMaxRespDelay.TabIndex = 38;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 27);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(94, 24);
            this.label18.TabIndex = 0;
            this.label18.Text = "Slot Time:";
            // 
            // NUpDownSlotTime
            // 
            this.NUpDownSlotTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.NUpDownSlotTime.Location = new System.Drawing.Point(203, 25);
            this.NUpDownSlotTime.Name = "NUpDownSlotTime";
            this.NUpDownSlotTime.Size = new System.Drawing.Size(60, 29);
            this.NUpDownSlotTime.TabIndex = 39;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(3, 52);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(169, 24);
            this.label22.TabIndex = 0;
            this.label22.Text = "DLPDU PHL Delay:";
            // 
            // NUpDownDLPDU_PHL_Delay
            // 
            this.NUpDownDLPDU_PHL_Delay.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.NUpDownDLPDU_PHL_Delay.Location = new System.Drawing.Point(203, 50);
            this.NUpDownDLPDU_PHL_Delay.Name = "NUpDownDLPDU_PHL_Delay";
            this.NUpDownDLPDU_PHL_Delay.Size = new System.Drawing.Size(60, 29);
            this.NUpDownDLPDU_PHL_Delay.TabIndex = 40;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 127);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(183, 24);
            this.label23.TabIndex = 0;
            this.label23.Text = "First Unpolled Node:";
            // 
            // NUpDownFirstUnpolledNode
            // 
            this.NUpDownFirstUnpolledNode.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.NUpDownFirstUnpolledNode.Location = new System.Drawing.Point(203, 125);
            this.NUpDownFirstUnpolledNode.Name = "NUpDownFirstUnpolledNode";
            this.NUpDownFirstUnpolledNode.Size = new System.Drawing.Size(60, 29);
            this.NUpDownFirstUnpolledNode.TabIndex = 41;
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(3, 102);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(183, 24);
            this.label24.TabIndex = 0;
            this.label24.Text = "Min Inter-PDU Delay:";
            // 
            // NUpDownMinInter_PDU_Delay
            // 
            this.NUpDownMinInter_PDU_Delay.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.NUpDownMinInter_PDU_Delay.Location = new System.Drawing.Point(203, 100);
            this.NUpDownMinInter_PDU_Delay.Name = "NUpDownMinInter_PDU_Delay";
            this.NUpDownMinInter_PDU_Delay.Size = new System.Drawing.Size(60, 29);
            this.NUpDownMinInter_PDU_Delay.TabIndex = 42;
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(3, 152);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(246, 24);
            this.label25.TabIndex = 0;
            this.label25.Text = "Number of Unpolled Nodes:";
            // 
            // NUpDownNumOfUnpolledNodes
            // 
            this.NUpDownNumOfUnpolledNodes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.NUpDownNumOfUnpolledNodes.Location = new System.Drawing.Point(203, 150);
            this.NUpDownNumOfUnpolledNodes.Name = "NUpDownNumOfUnpolledNodes";
            this.NUpDownNumOfUnpolledNodes.Size = new System.Drawing.Size(60, 29);
            this.NUpDownNumOfUnpolledNodes.TabIndex = 43;
            // 
            // btnCfgAPageApply
            // 
            this.btnCfgAPageApply.Location = new System.Drawing.Point(325, 341);
            this.btnCfgAPageApply.Name = "btnCfgAPageApply";
            this.btnCfgAPageApply.Size = new System.Drawing.Size(75, 40);
            this.btnCfgAPageApply.TabIndex = 44;
            this.btnCfgAPageApply.Text = "Apply";
            this.btnCfgAPageApply.UseVisualStyleBackColor = true;
            this.btnCfgAPageApply.Click += new System.EventHandler(this.OnConfigAdvancedPageApply_Click);
            // 
            // FieldbusStatisticsPage
            // 
            this.FieldbusStatisticsPage.Controls.Add(this.cbFieldbusStatsPageShowAll);
            this.FieldbusStatisticsPage.Controls.Add(this.lbFieldbusStatsPageSegStatus);
            this.FieldbusStatisticsPage.Controls.Add(this.label59);
            this.FieldbusStatisticsPage.Controls.Add(this.btnFieldbusStatsStop);
            this.FieldbusStatisticsPage.Controls.Add(this.btnFieldbusStatsStart);
            this.FieldbusStatisticsPage.Controls.Add(this.lvFieldbusStats);
            this.FieldbusStatisticsPage.Controls.Add(this.lbFieldbusStatsCmdResults);
            this.FieldbusStatisticsPage.Controls.Add(this.btnFieldbusStatsResetCount);
            this.FieldbusStatisticsPage.Controls.Add(this.label58);
            this.FieldbusStatisticsPage.Controls.Add(this.label57);
            this.FieldbusStatisticsPage.Controls.Add(this.lbFieldbusStatsPageSegName);
            this.FieldbusStatisticsPage.Controls.Add(this.label56);
            this.FieldbusStatisticsPage.Location = new System.Drawing.Point(4, 36);
            this.FieldbusStatisticsPage.Name = "FieldbusStatisticsPage";
            this.FieldbusStatisticsPage.Size = new System.Drawing.Size(590, 568);
            this.FieldbusStatisticsPage.TabIndex = 0;
            this.FieldbusStatisticsPage.Text = "Fieldbus Statistics";
            this.FieldbusStatisticsPage.UseVisualStyleBackColor = true;
            // 
            // cbFieldbusStatsPageShowAll
            //
            this.cbFieldbusStatsPageShowAll.AutoSize = true;
            this.cbFieldbusStatsPageShowAll.Location = new System.Drawing.Point(352, 40);
            this.cbFieldbusStatsPageShowAll.Name = "cbFieldbusStatsPageShowAll";
            this.cbFieldbusStatsPageShowAll.Size = new System.Drawing.Size(178, 0);
            this.cbFieldbusStatsPageShowAll.TabIndex = 45;
            this.cbFieldbusStatsPageShowAll.Text = "Show All Statistics";
            this.cbFieldbusStatsPageShowAll.UseVisualStyleBackColor = true;
            this.cbFieldbusStatsPageShowAll.Click += new System.EventHandler(this.OnFieldbusStatsShowAll_Click);
            // 
            // lbFieldbusStatsPageSegStatus
            //
            this.lbFieldbusStatsPageSegStatus.AutoSize = true;
            this.lbFieldbusStatsPageSegStatus.Location = new System.Drawing.Point(410, 15);
            this.lbFieldbusStatsPageSegStatus.Name = "lbFieldbusStatsPageSegStatus";
            this.lbFieldbusStatsPageSegStatus.Size = new System.Drawing.Size(0, 24);
            this.lbFieldbusStatsPageSegStatus.TabIndex = 46;
            // 
            // label59
            //
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(349, 15);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(65, 24);
            this.label59.TabIndex = 0;
            this.label59.Text = "Status:";
            // 
            // btnFieldbusStatsStop
            //
            this.btnFieldbusStatsStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnFieldbusStatsStop.Location = new System.Drawing.Point(270, 480);
            this.btnFieldbusStatsStop.Name = "btnFieldbusStatsStop";
            this.btnFieldbusStatsStop.Size = new System.Drawing.Size(75, 35);
            this.btnFieldbusStatsStop.TabIndex = 47;
            this.btnFieldbusStatsStop.Text = "Stop";
            this.btnFieldbusStatsStop.UseVisualStyleBackColor = true;
            this.btnFieldbusStatsStop.Click += new System.EventHandler(this.OnFieldbusStatsStop_Click);
            // 
            // btnFieldbusStatsStart
            //
            this.btnFieldbusStatsStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnFieldbusStatsStart.Location = new System.Drawing.Point(170, 480);
            this.btnFieldbusStatsStart.Name = "btnFieldbusStatsStart";
            this.btnFieldbusStatsStart.Size = new System.Drawing.Size(75, 35);
            this.btnFieldbusStatsStart.TabIndex = 48;
            this.btnFieldbusStatsStart.Text = "Start";
            this.btnFieldbusStatsStart.UseVisualStyleBackColor = true;
            this.btnFieldbusStatsStart.Click += new System.EventHandler(this.OnFieldbusStatsStart_Click);
            // 
            // lvFieldbusStats
            //
            this.lvFieldbusStats.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lvFieldbusStats.Location = new System.Drawing.Point(20, 70);
            this.lvFieldbusStats.Name = "lvFieldbusStats";
            this.lvFieldbusStats.Size = new System.Drawing.Size(500, 400);
            this.lvFieldbusStats.TabIndex = 50;
            this.lvFieldbusStats.UseCompatibleStateImageBehavior = false;
            this.lvFieldbusStats.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            //
            this.columnHeader3.Text = "Description";
            this.columnHeader3.Width = 320;
            // 
            // columnHeader4
            //
            this.columnHeader4.Text = "Values";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 170;
            // 
            // label58
            //
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(20, 485);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(76, 24);
            this.label58.TabIndex = 0;
            this.label58.Text = "Results:";
            // 
            // lbFieldbusStatsCmdResults
            //
            this.lbFieldbusStatsCmdResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbFieldbusStatsCmdResults.Location = new System.Drawing.Point(20, 520);
            this.lbFieldbusStatsCmdResults.Name = "lbFieldbusStatsCmdResults";
            this.lbFieldbusStatsCmdResults.Size = new System.Drawing.Size(500, 60);
            this.lbFieldbusStatsCmdResults.TabIndex = 51;
            // 
            // btnFieldbusStatsResetCount
            //
            this.btnFieldbusStatsResetCount.Location = new System.Drawing.Point(370, 480);
            this.btnFieldbusStatsResetCount.Name = "btnFieldbusStatsResetCount";
            this.btnFieldbusStatsResetCount.Size = new System.Drawing.Size(140, 35);
            this.btnFieldbusStatsResetCount.TabIndex = 49;
            this.btnFieldbusStatsResetCount.Text = "Reset Counts";
            this.btnFieldbusStatsResetCount.UseVisualStyleBackColor = true;
            this.btnFieldbusStatsResetCount.Click += new System.EventHandler(this.OnFieldbusStatsResetCount_Click);
            // 
            // label57
            //
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(20, 45);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(52, 24);
            this.label57.TabIndex = 0;
            this.label57.Text = "Data:";
            // 
            // lbFieldbusStatsPageSegName
            //
            this.lbFieldbusStatsPageSegName.AutoSize = true;
            this.lbFieldbusStatsPageSegName.Location = new System.Drawing.Point(86, 15);
            this.lbFieldbusStatsPageSegName.Name = "lbFieldbusStatsPageSegName";
            this.lbFieldbusStatsPageSegName.Size = new System.Drawing.Size(0, 24);
            this.lbFieldbusStatsPageSegName.TabIndex = 52;
            // 
            // label56
            //
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(20, 15);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(66, 24);
            this.label56.TabIndex = 0;
            this.label56.Text = "Name:";
            // 
            // SerialStatisticsPage
            // 
            this.SerialStatisticsPage.Controls.Add(this.lbSerialStatsCmdResults);
            this.SerialStatisticsPage.Controls.Add(this.label63);
            this.SerialStatisticsPage.Controls.Add(this.btnSerialStatsResetCounts);
            this.SerialStatisticsPage.Controls.Add(this.btnSerialStatsStop);
            this.SerialStatisticsPage.Controls.Add(this.btnSerialStatsStart);
            this.SerialStatisticsPage.Controls.Add(this.lvSerialStats);
            this.SerialStatisticsPage.Controls.Add(this.label62);
            this.SerialStatisticsPage.Controls.Add(this.lbSerialStatsPageSegStatus);
            this.SerialStatisticsPage.Controls.Add(this.lbSerialStatsPageSegName);
            this.SerialStatisticsPage.Controls.Add(this.label61);
            this.SerialStatisticsPage.Controls.Add(this.label60);
            this.SerialStatisticsPage.Location = new System.Drawing.Point(4, 36);
            this.SerialStatisticsPage.Name = "SerialStatisticsPage";
            this.SerialStatisticsPage.Size = new System.Drawing.Size(590, 568);
            this.SerialStatisticsPage.TabIndex = 0;
            this.SerialStatisticsPage.Text = "Serial Statistics";
            this.SerialStatisticsPage.UseVisualStyleBackColor = true;
            // 
            // lbSerialStatsCmdResults
            //
            this.lbSerialStatsCmdResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbSerialStatsCmdResults.Location = new System.Drawing.Point(20, 520);
            this.lbSerialStatsCmdResults.Name = "lbSerialStatsCmdResults";
            this.lbSerialStatsCmdResults.Size = new System.Drawing.Size(500, 60);
            this.lbSerialStatsCmdResults.TabIndex = 53;
            // 
            // label63
            //
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(20, 485);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(76, 24);
            this.label63.TabIndex = 0;
            this.label63.Text = "Results:";
            // 
            // btnSerialStatsResetCounts
            //
            this.btnSerialStatsResetCounts.Location = new System.Drawing.Point(370, 480);
            this.btnSerialStatsResetCounts.Name = "btnSerialStatsResetCounts";
            this.btnSerialStatsResetCounts.Size = new System.Drawing.Size(140, 35);
            this.btnSerialStatsResetCounts.TabIndex = 54;
            this.btnSerialStatsResetCounts.Text = "Reset Counts";
            this.btnSerialStatsResetCounts.UseVisualStyleBackColor = true;
            this.btnSerialStatsResetCounts.Click += new System.EventHandler(this.OnSerialStatsResetCounts_Click);
            // 
            // btnSerialStatsStop
            //
            this.btnSerialStatsStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnSerialStatsStop.Location = new System.Drawing.Point(270, 480);
            this.btnSerialStatsStop.Name = "btnSerialStatsStop";
            this.btnSerialStatsStop.Size = new System.Drawing.Size(75, 35);
            this.btnSerialStatsStop.TabIndex = 55;
            this.btnSerialStatsStop.Text = "Stop";
            this.btnSerialStatsStop.UseVisualStyleBackColor = true;
            this.btnSerialStatsStop.Click += new System.EventHandler(this.OnSerialStatsStop_Click);
            // 
            //  btnSerialStatsStart
            //
            this.btnSerialStatsStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnSerialStatsStart.Location = new System.Drawing.Point(170, 480);
            this.btnSerialStatsStart.Name = "btnSerialStatsStart";
            this.btnSerialStatsStart.Size = new System.Drawing.Size(75, 35);
            this.btnSerialStatsStart.TabIndex = 56;
            this.btnSerialStatsStart.Text = "Start";
            this.btnSerialStatsStart.UseVisualStyleBackColor = true;
            this.btnSerialStatsStart.Click += new System.EventHandler(this.OnSerialStatsStart_Click);
            // 
            // lvSerialStats
            //
            this.lvSerialStats.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.lvSerialStats.Location = new System.Drawing.Point(20, 70);
            this.lvSerialStats.Name = "lvSerialStats";
            this.lvSerialStats.Size = new System.Drawing.Size(500, 400);
            this.lvSerialStats.TabIndex = 57;
            this.lvSerialStats.UseCompatibleStateImageBehavior = false;
            this.lvSerialStats.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            //
            this.columnHeader5.Text = "Description";
            this.columnHeader5.Width = 320;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Values";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader6.Width = 170;
            // 
            // label62
            //
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(20, 45);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(52, 24);
            this.label62.TabIndex = 0;
            this.label62.Text = "Data:";
            // 
            // lbSerialStatsPageSegStatus
            //
            this.lbSerialStatsPageSegStatus.AutoSize = true;
            this.lbSerialStatsPageSegStatus.Location = new System.Drawing.Point(410, 15);
            this.lbSerialStatsPageSegStatus.Name = "lbSerialStatsPageSegStatus";
            this.lbSerialStatsPageSegStatus.Size = new System.Drawing.Size(70, 24);
            this.lbSerialStatsPageSegStatus.TabIndex = 58;
            this.lbSerialStatsPageSegStatus.Text = "label62";
            // 
            // label61
            //
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(349, 15);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(65, 24);
            this.label61.TabIndex = 0;
            this.label61.Text = "Status:";
            // 
            // lbSerialStatsPageSegName
            //
            this.lbSerialStatsPageSegName.AutoSize = true;
            this.lbSerialStatsPageSegName.Location = new System.Drawing.Point(86, 15);
            this.lbSerialStatsPageSegName.Name = "lbSerialStatsPageSegName";
            this.lbSerialStatsPageSegName.Size = new System.Drawing.Size(70, 24);
            this.lbSerialStatsPageSegName.TabIndex = 59;
            this.lbSerialStatsPageSegName.Text = "label62";
            // 
            // label60
            //
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(20, 15);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(66, 24);
            this.label60.TabIndex = 0;
            this.label60.Text = "Name:";
            // 
            // DevicePanel
            // 
            this.DevicePanel.Controls.Add(this.DeviceTabControl);
            this.DevicePanel.Location = new System.Drawing.Point(1, -1);
            this.DevicePanel.Name = "DevicePanel";
            this.DevicePanel.Size = new System.Drawing.Size(610, 626);
            this.DevicePanel.TabIndex = 60;
            // 
            // DeviceTabControl
            // 
            this.DeviceTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.DeviceTabControl.Controls.Add(this.VfdTabPage);
            this.DeviceTabControl.Controls.Add(this.DeviceAttrsTabPage);
            this.DeviceTabControl.Controls.Add(this.MonitorBlockIndexPage);
            this.DeviceTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14);
            this.DeviceTabControl.Location = new System.Drawing.Point(3, 0);
            this.DeviceTabControl.Name = "DeviceTabControl";
            this.DeviceTabControl.SelectedIndex = 0;
            this.DeviceTabControl.Size = new System.Drawing.Size(640, 622);
            this.DeviceTabControl.TabIndex = 0;
            this.DeviceTabControl.SelectedIndexChanged += new System.EventHandler(this.OnDeviceTabSelectedIndexChanged);
            // 
            // VfdTabPage
            //
            this.VfdTabPage.Controls.Add(this.lbVfdIndexNumOfElements);
            this.VfdTabPage.Controls.Add(this.label10);
            this.VfdTabPage.Controls.Add(this.groupBox2);
            this.VfdTabPage.Controls.Add(this.lbVfdIndexName);
            this.VfdTabPage.Controls.Add(this.lbDeviceName);
            this.VfdTabPage.Controls.Add(this.label8);
            this.VfdTabPage.Controls.Add(this.btnWriteVfdIndex);
            this.VfdTabPage.Controls.Add(this.btnReadVfdIndex);
            this.VfdTabPage.Controls.Add(this.lbVfdIndexCmdResult);
            this.VfdTabPage.Controls.Add(this.label7);
            this.VfdTabPage.Controls.Add(this.lvVfdIndexAttr);
            this.VfdTabPage.Controls.Add(this.label6);
            this.VfdTabPage.Controls.Add(this.label5);
            this.VfdTabPage.Controls.Add(this.NUpDownVfdIndex);
            this.VfdTabPage.Controls.Add(this.rbDeviceMibVfd);
            this.VfdTabPage.Controls.Add(this.rbDeviceFbVfd);
            this.VfdTabPage.Location = new System.Drawing.Point(4, 36);
            this.VfdTabPage.Name = "VfdTabPage";
            this.VfdTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.VfdTabPage.Size = new System.Drawing.Size(580, 558);
            this.VfdTabPage.TabIndex = 0;
            this.VfdTabPage.Text = "Vfd";
            this.VfdTabPage.UseVisualStyleBackColor = true;
            // 
            // lbVfdIndexNumOfElements
            //
            this.lbVfdIndexNumOfElements.AutoSize = true;
            this.lbVfdIndexNumOfElements.Location = new System.Drawing.Point(475, 125);
            this.lbVfdIndexNumOfElements.Name = "lbVfdIndexNumOfElements";
            this.lbVfdIndexNumOfElements.Size = new System.Drawing.Size(10, 24);
            this.lbVfdIndexNumOfElements.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(280, 125);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(192, 24);
            this.label10.TabIndex = 0;
            this.label10.Text = "Number Of Elements:";
            // 
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.rbVfdIndexInHex);
            this.groupBox2.Controls.Add(this.rbVfdIndexInDecimal);
            this.groupBox2.Location = new System.Drawing.Point(280, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(250, 51);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Data Format";
            // 
            // rbVfdIndexInHex
            //
            this.rbVfdIndexInHex.AutoSize = true;
            this.rbVfdIndexInHex.Checked = true;
            this.rbVfdIndexInHex.Location = new System.Drawing.Point(110, 20);
            this.rbVfdIndexInHex.Name = "rbVfdIndexInHex";
            this.rbVfdIndexInHex.Size = new System.Drawing.Size(136, 28);
            this.rbVfdIndexInHex.TabIndex = 61;
            this.rbVfdIndexInHex.TabStop = true;
            this.rbVfdIndexInHex.Text = "hexadecimal";
            this.rbVfdIndexInHex.UseVisualStyleBackColor = true;
            // 
            // rbVfdIndexInDecimal
            //
            this.rbVfdIndexInDecimal.AutoSize = true;
            this.rbVfdIndexInDecimal.Location = new System.Drawing.Point(13, 20);
            this.rbVfdIndexInDecimal.Name = "rbVfdIndexInDecimal";
            this.rbVfdIndexInDecimal.Size = new System.Drawing.Size(94, 28);
            this.rbVfdIndexInDecimal.TabIndex = 62;
            this.rbVfdIndexInDecimal.TabStop = true;
            this.rbVfdIndexInDecimal.Text = "decimal";
            this.rbVfdIndexInDecimal.UseVisualStyleBackColor = true;
            // 
            // lbDeviceName
            //
            this.lbDeviceName.AutoSize = true;
            this.lbDeviceName.Location = new System.Drawing.Point(150, 15);
            this.lbDeviceName.Name = "lbDeviceName";
            this.lbDeviceName.Size = new System.Drawing.Size(0, 24);
            this.lbDeviceName.TabIndex = 63;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(129, 24);
            this.label8.TabIndex = 0;
            this.label8.Text = "Device Name:";
            // 
            // btnWriteVfdIndex
            //
            this.btnWriteVfdIndex.Enabled = false;
            this.btnWriteVfdIndex.Location = new System.Drawing.Point(434, 440);
            this.btnWriteVfdIndex.Name = "btnWriteVfdIndex";
            this.btnWriteVfdIndex.Size = new System.Drawing.Size(75, 30);
            this.btnWriteVfdIndex.TabIndex = 64;
            this.btnWriteVfdIndex.Text = "Write";
            this.btnWriteVfdIndex.UseVisualStyleBackColor = true;
            this.btnWriteVfdIndex.Click += new System.EventHandler(this.OnWriteVfdIndex_Click);
            // 
            // btnReadVfdIndex
            //
            this.btnReadVfdIndex.Location = new System.Drawing.Point(319, 440);
            this.btnReadVfdIndex.Name = "btnReadVfdIndex";
            this.btnReadVfdIndex.Size = new System.Drawing.Size(75, 30);
            this.btnReadVfdIndex.TabIndex = 65;
            this.btnReadVfdIndex.Text = "Read";
            this.btnReadVfdIndex.UseVisualStyleBackColor = true;
            this.btnReadVfdIndex.Click += new System.EventHandler(this.OnReadVfdIndex_Click);
            // 
            // lbVfdIndexCmdResult
            //
            this.lbVfdIndexCmdResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbVfdIndexCmdResult.Location = new System.Drawing.Point(17, 500);
            this.lbVfdIndexCmdResult.Name = "lbVfdIndexCmdResult";
            this.lbVfdIndexCmdResult.Size = new System.Drawing.Size(512, 66);
            this.lbVfdIndexCmdResult.TabIndex = 0;
            // 
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 470);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 24);
            this.label7.TabIndex = 0;
            this.label7.Text = "Result:";
            // 
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 125);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 24);
            this.label6.TabIndex = 0;
            this.label6.Text = "Data:";
            // 
            // lbVfdIndexName
            //
            this.lbVfdIndexName.AutoSize = true;
            this.lbVfdIndexName.Location = new System.Drawing.Point(75, 125);
            this.lbVfdIndexName.Name = "lbVfdIndexName";
            this.lbVfdIndexName.Size = new System.Drawing.Size(10, 24);
            this.lbVfdIndexName.TabIndex = 0;
            // 
            // lvVfdIndexAttr
            //
            this.lvVfdIndexAttr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvVfdIndexAttr.FullRowSelect = true;
            this.lvVfdIndexAttr.HideSelection = false;
            this.lvVfdIndexAttr.Location = new System.Drawing.Point(17, 155);
            this.lvVfdIndexAttr.Name = "lvVfdIndexAttr";
            this.lvVfdIndexAttr.ShowItemToolTips = true;
            this.lvVfdIndexAttr.Size = new System.Drawing.Size(512, 280);
            this.lvVfdIndexAttr.TabIndex = 66;
            this.lvVfdIndexAttr.UseCompatibleStateImageBehavior = false;
            this.lvVfdIndexAttr.View = System.Windows.Forms.View.Details;
            // 
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 24);
            this.label5.TabIndex = 0;
            this.label5.Text = "Index:";
            // 
            // NUpDownVfdIndex
            //
            this.NUpDownVfdIndex.Location = new System.Drawing.Point(90, 83);
            this.NUpDownVfdIndex.Name = "NUpDownVfdIndex";
            this.NUpDownVfdIndex.Size = new System.Drawing.Size(121, 29);
            this.NUpDownVfdIndex.TabIndex = 67;
            // 
            // rbDeviceMibVfd
            //
            this.rbDeviceMibVfd.AutoSize = true;
            this.rbDeviceMibVfd.Location = new System.Drawing.Point(120, 50);
            this.rbDeviceMibVfd.Name = "rbDeviceMibVfd";
            this.rbDeviceMibVfd.Size = new System.Drawing.Size(103, 28);
            this.rbDeviceMibVfd.TabIndex = 68;
            this.rbDeviceMibVfd.TabStop = true;
            this.rbDeviceMibVfd.Text = "MIB VFD";
            this.rbDeviceMibVfd.UseVisualStyleBackColor = true;
            // 
            // rbDeviceFbVfd
            //
            this.rbDeviceFbVfd.AutoSize = true;
            this.rbDeviceFbVfd.Checked = true;
            this.rbDeviceFbVfd.Location = new System.Drawing.Point(21, 50);
            this.rbDeviceFbVfd.Name = "rbDeviceFbVfd";
            this.rbDeviceFbVfd.Size = new System.Drawing.Size(95, 28);
            this.rbDeviceFbVfd.TabIndex = 69;
            this.rbDeviceFbVfd.TabStop = true;
            this.rbDeviceFbVfd.Text = "FB VFD";
            this.rbDeviceFbVfd.UseVisualStyleBackColor = true;
            // 
            // DeviceAttrsTabPage
            // 
            this.DeviceAttrsTabPage.Controls.Add(this.label12);
            this.DeviceAttrsTabPage.Controls.Add(this.btnDecommissionDevice);
            this.DeviceAttrsTabPage.Controls.Add(this.groupBoxPDTag);
            this.DeviceAttrsTabPage.Controls.Add(this.comboBoxAvailDeviceNodeAddress);
            this.DeviceAttrsTabPage.Controls.Add(this.btnCommissionDevice);
            this.DeviceAttrsTabPage.Controls.Add(this.lbDeviceStatus);
            this.DeviceAttrsTabPage.Controls.Add(this.label36);
            this.DeviceAttrsTabPage.Controls.Add(this.lbDeviceID);
            this.DeviceAttrsTabPage.Controls.Add(this.label29);
            this.DeviceAttrsTabPage.Controls.Add(this.lbDeviceAttrPageCmdResult);
            this.DeviceAttrsTabPage.Controls.Add(this.label20);
            this.DeviceAttrsTabPage.Controls.Add(this.gbDeviceType);
            this.DeviceAttrsTabPage.Controls.Add(this.cmbDeviceType);
            this.DeviceAttrsTabPage.Controls.Add(this.lbDeviceModel);
            this.DeviceAttrsTabPage.Controls.Add(this.devModellabel);
            this.DeviceAttrsTabPage.Controls.Add(this.lbDeviceRev);
            this.DeviceAttrsTabPage.Controls.Add(this.devRevlabel);
            this.DeviceAttrsTabPage.Location = new System.Drawing.Point(4, 36);
            this.DeviceAttrsTabPage.Name = "DeviceAttrsTabPage";
            this.DeviceAttrsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DeviceAttrsTabPage.Size = new System.Drawing.Size(630, 622);
            this.DeviceAttrsTabPage.TabIndex = 0;
            this.DeviceAttrsTabPage.Text = "Attributes";
            this.DeviceAttrsTabPage.UseVisualStyleBackColor = true;
            // 
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label12.Location = new System.Drawing.Point(5, 155);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(148, 24);
            this.label12.TabIndex = 0;
            this.label12.Text = "Device Address:";
            // 
            // comboBoxAvailDeviceNodeAddress
            //
            this.comboBoxAvailDeviceNodeAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAvailDeviceNodeAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.comboBoxAvailDeviceNodeAddress.FormattingEnabled = true;
            this.comboBoxAvailDeviceNodeAddress.Location = new System.Drawing.Point(155, 153);
            this.comboBoxAvailDeviceNodeAddress.MaxDropDownItems = 5;
            this.comboBoxAvailDeviceNodeAddress.IntegralHeight = false;
            this.comboBoxAvailDeviceNodeAddress.Name = "comboBoxAvailDeviceNodeAddress";
            this.comboBoxAvailDeviceNodeAddress.Size = new System.Drawing.Size(69, 29);
            this.comboBoxAvailDeviceNodeAddress.TabIndex = 70;
            this.comboBoxAvailDeviceNodeAddress.SelectedIndexChanged += new System.EventHandler(this.OnDeviceAddressSelect_Click);
            // 
            // groupBoxPDTag
            //
            this.groupBoxPDTag.Controls.Add(this.label17);
            this.groupBoxPDTag.Controls.Add(this.tbDeviceAttrDevicePDTag);
            this.groupBoxPDTag.Controls.Add(this.btnDevicePDTagApply);
            this.groupBoxPDTag.Location = new System.Drawing.Point(3, 85);
            this.groupBoxPDTag.Name = "groupBoxPDTag";
            this.groupBoxPDTag.Size = new System.Drawing.Size(550, 53);
            this.groupBoxPDTag.TabIndex = 0;
            this.groupBoxPDTag.TabStop = false;
            this.groupBoxPDTag.Text = "";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label17.Location = new System.Drawing.Point(2, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(111, 24);
            this.label17.TabIndex = 0;
            this.label17.Text = "Device Tag:";
            // 
            // tbDeviceAttrDevicePDTag
            //
            this.tbDeviceAttrDevicePDTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.tbDeviceAttrDevicePDTag.Location = new System.Drawing.Point(140, 18);
            this.tbDeviceAttrDevicePDTag.MaxLength = 32;
            this.tbDeviceAttrDevicePDTag.Name = "tbDeviceAttrDevicePDTag";
            this.tbDeviceAttrDevicePDTag.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.tbDeviceAttrDevicePDTag.Size = new System.Drawing.Size(200, 30);
            this.tbDeviceAttrDevicePDTag.TabIndex = 71;
            // 
            // btnDevicePDTagApply
            //
            this.btnDevicePDTagApply.AutoSize = true;
            this.btnDevicePDTagApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnDevicePDTagApply.Location = new System.Drawing.Point(410, 15);
            this.btnDevicePDTagApply.Name = "btnChangeDeviceType";
            this.btnDevicePDTagApply.Size = new System.Drawing.Size(100, 26);
            this.btnDevicePDTagApply.TabIndex = 72;
            this.btnDevicePDTagApply.Text = "Apply";
            this.btnDevicePDTagApply.UseVisualStyleBackColor = true;
            this.btnDevicePDTagApply.Click += new System.EventHandler(this.OnDevicePDTagApply_Click);
            // 
            // btnCommissionDevice
            //
            this.btnCommissionDevice.AutoSize = true;
            this.btnCommissionDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnCommissionDevice.Location = new System.Drawing.Point(5, 210);
            this.btnCommissionDevice.Name = "btnCommissionDevice";
            this.btnCommissionDevice.Size = new System.Drawing.Size(150, 34);
            this.btnCommissionDevice.TabIndex = 73;
            this.btnCommissionDevice.Text = "Set Permanent Address and Tag";
            this.btnCommissionDevice.UseVisualStyleBackColor = true;
            this.btnCommissionDevice.Click += new System.EventHandler(this.OnCommissionDevice_Click);
            // 
            // btnDecommissionDevice
            //
            this.btnDecommissionDevice.AutoSize = true;
            this.btnDecommissionDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnDecommissionDevice.Location = new System.Drawing.Point(330, 210);
            this.btnDecommissionDevice.Name = "btnDecommissionDevice";
            this.btnDecommissionDevice.Size = new System.Drawing.Size(150, 34);
            this.btnDecommissionDevice.TabIndex = 74;
            this.btnDecommissionDevice.Text = "Set Default Address";
            this.btnDecommissionDevice.UseVisualStyleBackColor = true;
            this.btnDecommissionDevice.Click += new System.EventHandler(this.OnDecommissionDevice_Click);
            // 
            // lbDeviceStatus
            //
            this.lbDeviceStatus.AutoSize = true;
            this.lbDeviceStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbDeviceStatus.Location = new System.Drawing.Point(135, 50);
            this.lbDeviceStatus.Name = "lbDeviceStatus";
            this.lbDeviceStatus.Size = new System.Drawing.Size(0, 24);
            this.lbDeviceStatus.TabIndex = 0;
            // 
            // label36
            //
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label36.Location = new System.Drawing.Point(5, 50);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(128, 24);
            this.label36.TabIndex = 0;
            this.label36.Text = "Device Status:";
            // 
            // lbDeviceID
            //
            this.lbDeviceID.AutoSize = true;
            this.lbDeviceID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbDeviceID.Location = new System.Drawing.Point(100, 15);
            this.lbDeviceID.Name = "lbDeviceID";
            this.lbDeviceID.Size = new System.Drawing.Size(0, 24);
            this.lbDeviceID.TabIndex = 0;
            // 
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label29.Location = new System.Drawing.Point(5, 15);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(95, 24);
            this.label29.TabIndex = 0;
            this.label29.Text = "Device ID:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label20.Location = new System.Drawing.Point(20, 390);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(67, 24);
            this.label20.TabIndex = 0;
            this.label20.Text = "Result:";
            // 
            // lbDeviceAttrPageCmdResult
            //
            this.lbDeviceAttrPageCmdResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbDeviceAttrPageCmdResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbDeviceAttrPageCmdResult.Location = new System.Drawing.Point(2, 420);
            this.lbDeviceAttrPageCmdResult.Name = "lbDeviceAttrPageCmdResult";
            this.lbDeviceAttrPageCmdResult.Multiline = true;
            this.lbDeviceAttrPageCmdResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lbDeviceAttrPageCmdResult.Size = new System.Drawing.Size(600, 280);
            this.lbDeviceAttrPageCmdResult.TabIndex = 0;
            // 
            // gbDeviceType
            //
            this.gbDeviceType.Controls.Add(this.btnReadDeviceType);
            this.gbDeviceType.Controls.Add(this.btnChangeDeviceType);
            this.gbDeviceType.Controls.Add(this.cmbDeviceType);
            this.gbDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.gbDeviceType.Location = new System.Drawing.Point(1, 260);
            this.gbDeviceType.Name = "gbDeviceType";
            this.gbDeviceType.Size = new System.Drawing.Size(550, 74);
            this.gbDeviceType.TabIndex = 0;
            this.gbDeviceType.TabStop = false;
            this.gbDeviceType.Text = "Device Class (Basic / Link Master)";
            // 
            // btnReadDeviceType
            //
            this.btnReadDeviceType.AutoSize = true;
            this.btnReadDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnReadDeviceType.Location = new System.Drawing.Point(10, 30);
            this.btnReadDeviceType.Name = "btnReadDeviceType";
            this.btnReadDeviceType.Size = new System.Drawing.Size(100, 34);
            this.btnReadDeviceType.TabIndex = 75;
            this.btnReadDeviceType.Text = "Read";
            this.btnReadDeviceType.UseVisualStyleBackColor = true;
            this.btnReadDeviceType.Click += new System.EventHandler(this.OnReadDeviceType_Click);
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            this.cmbDeviceType.Location = new System.Drawing.Point(180, 30);
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Size = new System.Drawing.Size(150, 29);
            this.cmbDeviceType.TabIndex = 76;
            this.cmbDeviceType.SelectedIndexChanged += new System.EventHandler(cmbDeviceType_SelectedIndexChanged);
            // 
            // btnChangeDeviceType
            //
            this.btnChangeDeviceType.AutoSize = true;
            this.btnChangeDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnChangeDeviceType.Location = new System.Drawing.Point(410, 30);
            this.btnChangeDeviceType.Name = "btnChangeDeviceType";
            this.btnChangeDeviceType.Size = new System.Drawing.Size(100, 34);
            this.btnChangeDeviceType.TabIndex = 77;
            this.btnChangeDeviceType.Text = "Apply";
            this.btnChangeDeviceType.UseVisualStyleBackColor = true;
            this.btnChangeDeviceType.Click += new System.EventHandler(this.OnChangeDeviceType_Click);
            // 
            // devModellabel
            //
            this.devModellabel.AutoSize = true;
            this.devModellabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.devModellabel.Location = new System.Drawing.Point(5, 350);
            this.devModellabel.Name = "devModellabel";
            this.devModellabel.Size = new System.Drawing.Size(95, 24);
            this.devModellabel.TabIndex = 0;
            this.devModellabel.Text = "Device Model:";
            // 
            // lbDeviceModel
            //
            this.lbDeviceModel.AutoSize = true;
            this.lbDeviceModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbDeviceModel.Location = new System.Drawing.Point(130, 350);
            this.lbDeviceModel.Name = "lbDeviceModel";
            this.lbDeviceModel.Size = new System.Drawing.Size(0, 24);
            this.lbDeviceModel.TabIndex = 0;
            // 
            // devRevlabel
            //
            this.devRevlabel.AutoSize = true;
            this.devRevlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.devRevlabel.Location = new System.Drawing.Point(310, 350);
            this.devRevlabel.Name = "devRevlabel";
            this.devRevlabel.Size = new System.Drawing.Size(95, 24);
            this.devRevlabel.TabIndex = 0;
            this.devRevlabel.Text = "Device Revision:";
            // 
            // lbDeviceRev
            //
            this.lbDeviceRev.AutoSize = true;
            this.lbDeviceRev.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbDeviceRev.Location = new System.Drawing.Point(455, 350);
            this.lbDeviceRev.Name = "lbDeviceRev";
            this.lbDeviceRev.Size = new System.Drawing.Size(0, 24);
            this.lbDeviceRev.TabIndex = 0;
            // 
            // MonitorBlockIndexPage
            // 
            this.MonitorBlockIndexPage.Controls.Add(this.groupBox8);
            this.MonitorBlockIndexPage.Controls.Add(this.btnMonitorRemoveIndex);
            this.MonitorBlockIndexPage.Controls.Add(this.btnMonitorAddIndex);
            this.MonitorBlockIndexPage.Controls.Add(this.lbMonitorCmdResult);
            this.MonitorBlockIndexPage.Controls.Add(this.label51);
            this.MonitorBlockIndexPage.Controls.Add(this.btnMonitorStop);
            this.MonitorBlockIndexPage.Controls.Add(this.btnMonitorStart);
            this.MonitorBlockIndexPage.Controls.Add(this.lvMonitorBlockIndex);
            this.MonitorBlockIndexPage.Controls.Add(this.label50);
            this.MonitorBlockIndexPage.Controls.Add(this.NUpDownMonitorBlockIndex);
            this.MonitorBlockIndexPage.Controls.Add(this.label49);
            this.MonitorBlockIndexPage.Controls.Add(this.comboBoxBlockName);
            this.MonitorBlockIndexPage.Controls.Add(this.label48);
            this.MonitorBlockIndexPage.Controls.Add(this.lbMonitorDeviceName);
            this.MonitorBlockIndexPage.Controls.Add(this.label47);
            this.MonitorBlockIndexPage.Location = new System.Drawing.Point(4, 36);
            this.MonitorBlockIndexPage.Name = "MonitorBlockIndexPage";
            this.MonitorBlockIndexPage.Size = new System.Drawing.Size(580, 558);
            this.MonitorBlockIndexPage.TabIndex = 0;
            this.MonitorBlockIndexPage.Text = "Monitor";
            this.MonitorBlockIndexPage.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tbMonitorDataFileName);
            this.groupBox8.Controls.Add(this.cbMonitorBlockIndexLog);
            this.groupBox8.Controls.Add(this.label52);
            this.groupBox8.Controls.Add(this.btnMonitorFileBrowse);
            this.groupBox8.Controls.Add(this.btnMonitorClearLog);
            this.groupBox8.Location = new System.Drawing.Point(13, 43);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(580, 120);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Monitor Block Index Log";
            // 
            // cbMonitorBlockIndexLog
            // 
            this.cbMonitorBlockIndexLog.AutoSize = true;
            this.cbMonitorBlockIndexLog.Location = new System.Drawing.Point(15, 25);
            this.cbMonitorBlockIndexLog.Name = "cbMonitorBlockIndexLog";
            this.cbMonitorBlockIndexLog.Size = new System.Drawing.Size(188, 28);
            this.cbMonitorBlockIndexLog.TabIndex = 78;
            this.cbMonitorBlockIndexLog.Text = "Log Values To File";
            this.cbMonitorBlockIndexLog.UseVisualStyleBackColor = true;
            // 
            // btnMonitorClearLog
            // 
            this.btnMonitorClearLog.AutoSize = true;
            this.btnMonitorClearLog.Location = new System.Drawing.Point(450, 23);
            this.btnMonitorClearLog.Name = "btnMonitorClearLog";
            this.btnMonitorClearLog.Size = new System.Drawing.Size(120, 35);
            this.btnMonitorClearLog.TabIndex = 79;
            this.btnMonitorClearLog.Text = "Clear Logs";
            this.btnMonitorClearLog.UseVisualStyleBackColor = true;
            this.btnMonitorClearLog.Click += new System.EventHandler(this.OnMonitorClearLog_Click);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(9, 65);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(90, 24);
            this.label52.TabIndex = 0;
            this.label52.Text = "Log File:";
            // 
            // tbMonitorDataFileName
            // 
            this.tbMonitorDataFileName.Location = new System.Drawing.Point(90, 63);
            this.tbMonitorDataFileName.MaxLength = 255;
            this.tbMonitorDataFileName.Multiline = true;
            this.tbMonitorDataFileName.Name = "tbMonitorDataFileName";
            this.tbMonitorDataFileName.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.tbMonitorDataFileName.Size = new System.Drawing.Size(380, 50);
            this.tbMonitorDataFileName.TabIndex = 80;
            this.tbMonitorDataFileName.WordWrap = false;
            // 
            // btnMonitorFileBrowse
            // 
            this.btnMonitorFileBrowse.Location = new System.Drawing.Point(480, 65);
            this.btnMonitorFileBrowse.Name = "btnMonitorFileBrowse";
            this.btnMonitorFileBrowse.Size = new System.Drawing.Size(90, 30);
            this.btnMonitorFileBrowse.TabIndex = 81;
            this.btnMonitorFileBrowse.Text = "Browse";
            this.btnMonitorFileBrowse.UseVisualStyleBackColor = true;
            this.btnMonitorFileBrowse.Click += new System.EventHandler(this.OnMonitorFileBrowse_Click);
            // 
            // lbMonitorCmdResult
            // 
            this.lbMonitorCmdResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbMonitorCmdResult.Location = new System.Drawing.Point(14, 520);
            this.lbMonitorCmdResult.Name = "lbMonitorCmdResult";
            this.lbMonitorCmdResult.Multiline = true;
            this.lbMonitorCmdResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lbMonitorCmdResult.Size = new System.Drawing.Size(520, 70);
            this.lbMonitorCmdResult.TabIndex = 0;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(20, 490);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(67, 24);
            this.label51.TabIndex = 0;
            this.label51.Text = "Result:";
            // 
            // btnMonitorRemoveIndex
            // 
            this.btnMonitorRemoveIndex.AutoSize = true;
            this.btnMonitorRemoveIndex.Location = new System.Drawing.Point(180, 460);
            this.btnMonitorRemoveIndex.Name = "btnMonitorRemoveIndex";
            this.btnMonitorRemoveIndex.Size = new System.Drawing.Size(98, 23);
            this.btnMonitorRemoveIndex.TabIndex = 82;
            this.btnMonitorRemoveIndex.Text = "Remove Index";
            this.btnMonitorRemoveIndex.UseVisualStyleBackColor = true;
            this.btnMonitorRemoveIndex.Click += new System.EventHandler(this.OnMonitorRemoveIndex_Click);
            // 
            // btnMonitorStop
            // 
            this.btnMonitorStop.AutoSize = true;
            this.btnMonitorStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnMonitorStop.Location = new System.Drawing.Point(434, 460);
            this.btnMonitorStop.Name = "btnMonitorStop";
            this.btnMonitorStop.Size = new System.Drawing.Size(75, 35);
            this.btnMonitorStop.TabIndex = 83;
            this.btnMonitorStop.Text = "Stop";
            this.btnMonitorStop.UseVisualStyleBackColor = true;
            this.btnMonitorStop.Click += new System.EventHandler(this.OnMonitorIndexStop_Click);
            // 
            // btnMonitorStart
            // 
            this.btnMonitorStart.AutoSize = true;
            this.btnMonitorStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnMonitorStart.Location = new System.Drawing.Point(340, 460);
            this.btnMonitorStart.Name = "btnMonitorStart";
            this.btnMonitorStart.Size = new System.Drawing.Size(75, 35);
            this.btnMonitorStart.TabIndex = 84;
            this.btnMonitorStart.Text = "Start";
            this.btnMonitorStart.UseVisualStyleBackColor = true;
            this.btnMonitorStart.Click += new System.EventHandler(this.OnMonitorIndexStart_Click);
            // 
            // lvMonitorBlockIndex
            // 
            this.lvMonitorBlockIndex.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvMonitorBlockIndex.FullRowSelect = true;
            this.lvMonitorBlockIndex.Location = new System.Drawing.Point(14, 240);
            this.lvMonitorBlockIndex.Name = "lvMonitorBlockIndex";
            this.lvMonitorBlockIndex.Size = new System.Drawing.Size(520, 210);
            this.lvMonitorBlockIndex.TabIndex = 85;
            this.lvMonitorBlockIndex.UseCompatibleStateImageBehavior = false;
            this.lvMonitorBlockIndex.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Block Index";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 300;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(20, 210);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(52, 24);
            this.label50.TabIndex = 0;
            this.label50.Text = "Data:";
            // 
            // btnMonitorAddIndex
            // 
            this.btnMonitorAddIndex.AutoSize = true;
            this.btnMonitorAddIndex.Location = new System.Drawing.Point(520, 170);
            this.btnMonitorAddIndex.Name = "btnMonitorAddIndex";
            this.btnMonitorAddIndex.Size = new System.Drawing.Size(75, 24);
            this.btnMonitorAddIndex.TabIndex = 86;
            this.btnMonitorAddIndex.Text = "Add";
            this.btnMonitorAddIndex.UseVisualStyleBackColor = true;
            this.btnMonitorAddIndex.Click += new System.EventHandler(this.OnMonitorAddIndex_Click);
            // 
            // NUpDownMonitorBlockIndex
            // 
            this.NUpDownMonitorBlockIndex.Location = new System.Drawing.Point(432, 170);
            this.NUpDownMonitorBlockIndex.Name = "NUpDownMonitorBlockIndex";
            this.NUpDownMonitorBlockIndex.Size = new System.Drawing.Size(72, 32);
            this.NUpDownMonitorBlockIndex.TabIndex = 87;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(320, 172);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(113, 24);
            this.label49.TabIndex = 0;
            this.label49.Text = "Block Index:";
            // 
            // comboBoxBlockName
            //
            this.comboBoxBlockName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBlockName.FormattingEnabled = true;
            this.comboBoxBlockName.Location = new System.Drawing.Point(137, 170);
            this.comboBoxBlockName.Name = "comboBoxBlockName";
            this.comboBoxBlockName.Size = new System.Drawing.Size(172, 32);
            this.comboBoxBlockName.TabIndex = 88;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(20, 172);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(117, 24);
            this.label48.TabIndex = 0;
            this.label48.Text = "Block Name:";
            // 
            // lbMonitorDeviceName
            // 
            this.lbMonitorDeviceName.AutoSize = true;
            this.lbMonitorDeviceName.Location = new System.Drawing.Point(150, 15);
            this.lbMonitorDeviceName.Name = "lbMonitorDeviceName";
            this.lbMonitorDeviceName.Size = new System.Drawing.Size(0, 24);
            this.lbMonitorDeviceName.TabIndex = 89;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(20, 15);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(129, 24);
            this.label47.TabIndex = 0;
            this.label47.Text = "Device Name:";
            // 
            // DefaultPanel
            // 
            this.DefaultPanel.Controls.Add(this.btnDefaultPageStopServer);
            this.DefaultPanel.Controls.Add(this.btnDefaultPageStartServer);
            this.DefaultPanel.Controls.Add(this.btnRegisterLiveListEvent);
            this.DefaultPanel.Controls.Add(this.btnDefaultPageClearMsg);
            this.DefaultPanel.Controls.Add(this.lbDefaultPageCmdResult);
            this.DefaultPanel.Controls.Add(this.lbDefaultPageCmdResultLable);
            this.DefaultPanel.Controls.Add(this.ProgressStatusStrip);
            this.DefaultPanel.Location = new System.Drawing.Point(0, 3);
            this.DefaultPanel.Name = "DefaultPanel";
            this.DefaultPanel.Size = new System.Drawing.Size(640, 622);
            this.DefaultPanel.TabIndex = 90;
            // 
            // btnDefaultPageStopServer
            // 
            this.btnDefaultPageStopServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnDefaultPageStopServer.Location = new System.Drawing.Point(345, 544);
            this.btnDefaultPageStopServer.Name = "btnDefaultPageStopServer";
            this.btnDefaultPageStopServer.Size = new System.Drawing.Size(116, 35);
            this.btnDefaultPageStopServer.TabIndex = 91;
            this.btnDefaultPageStopServer.Text = "Stop Server";
            this.btnDefaultPageStopServer.UseVisualStyleBackColor = true;
            this.btnDefaultPageStopServer.Click += new System.EventHandler(this.OnDefaultPageStopServer_Click);
            // 
            // btnDefaultPageStartServer
            // 
            this.btnDefaultPageStartServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnDefaultPageStartServer.Location = new System.Drawing.Point(225, 544);
            this.btnDefaultPageStartServer.Name = "btnDefaultPageStartServer";
            this.btnDefaultPageStartServer.Size = new System.Drawing.Size(116, 35);
            this.btnDefaultPageStartServer.TabIndex = 92;
            this.btnDefaultPageStartServer.Text = "Start Server";
            this.btnDefaultPageStartServer.UseVisualStyleBackColor = true;
            this.btnDefaultPageStartServer.Click += new System.EventHandler(this.OnDefaultPageStartServer_Click);
            // 
            // btnRegisterLiveListEvent
            // 
            this.btnRegisterLiveListEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnRegisterLiveListEvent.Location = new System.Drawing.Point(6, 544);
            this.btnRegisterLiveListEvent.Name = "btnRegisterLiveListEvent";
            this.btnRegisterLiveListEvent.Size = new System.Drawing.Size(215, 35);
            this.btnRegisterLiveListEvent.TabIndex = 93;
            this.btnRegisterLiveListEvent.Text = "Register LiveList Event";
            this.btnRegisterLiveListEvent.UseVisualStyleBackColor = true;
            this.btnRegisterLiveListEvent.Click += new System.EventHandler(this.OnRegisterLiveListEvent_Click);
            // 
            // btnDefaultPageClearMsg
            // 
            this.btnDefaultPageClearMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnDefaultPageClearMsg.Location = new System.Drawing.Point(465, 544);
            this.btnDefaultPageClearMsg.Name = "btnDefaultPageClearMsg";
            this.btnDefaultPageClearMsg.Size = new System.Drawing.Size(153, 35);
            this.btnDefaultPageClearMsg.TabIndex = 94;
            this.btnDefaultPageClearMsg.Text = "Clear Messages";
            this.btnDefaultPageClearMsg.UseVisualStyleBackColor = true;
            this.btnDefaultPageClearMsg.Click += new System.EventHandler(this.OnDefaultPageClearMsg_Click);
            // 
            // lbDefaultPageCmdResult
            // 
            this.lbDefaultPageCmdResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbDefaultPageCmdResult.Location = new System.Drawing.Point(8, 48);
            this.lbDefaultPageCmdResult.Name = "lbDefaultPageCmdResult";
            this.lbDefaultPageCmdResult.Size = new System.Drawing.Size(608, 495);
            this.lbDefaultPageCmdResult.TabIndex = 0;
            // 
            // lbDefaultPageCmdResultLable
            // 
            this.lbDefaultPageCmdResultLable.AutoSize = true;
            this.lbDefaultPageCmdResultLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbDefaultPageCmdResultLable.Location = new System.Drawing.Point(6, 25);
            this.lbDefaultPageCmdResultLable.Name = "lbDefaultPageCmdResultLable";
            this.lbDefaultPageCmdResultLable.Size = new System.Drawing.Size(293, 24);
            this.lbDefaultPageCmdResultLable.TabIndex = 0;
            this.lbDefaultPageCmdResultLable.Text = "Loading Devices Error Messages:";
            // 
            // ProgressStatusStrip
            //
            this.ProgressStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProgresstoolStripStatusLabel});
            this.ProgressStatusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ProgressStatusStrip.Location = new System.Drawing.Point(0, 600);
            this.ProgressStatusStrip.Name = "ProgressStatusStrip";
            this.ProgressStatusStrip.Size = new System.Drawing.Size(640, 22);
            this.ProgressStatusStrip.TabIndex = 95;
            this.ProgressStatusStrip.Text = "statusStrip";
            // 
            // ProgresstoolStripStatusLabel
            // 
            this.ProgresstoolStripStatusLabel.Name = "ProgresstoolStripStatusLabel";
            this.ProgresstoolStripStatusLabel.Size = new System.Drawing.Size(112, 17);
            this.ProgresstoolStripStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ProgresstoolStripStatusLabel.Text = "Waiting for Devices...";
            // 
            // LocalHostCfgPanel
            // 
            this.LocalHostCfgPanel.Controls.Add(this.lbLocalHostCfgResult);
            this.LocalHostCfgPanel.Controls.Add(this.label15);
            this.LocalHostCfgPanel.Controls.Add(this.groupBox3);
            this.LocalHostCfgPanel.Controls.Add(this.btnLocalHostCfgStopServer);
            this.LocalHostCfgPanel.Controls.Add(this.btnLocalHostCfgStartServer);
            this.LocalHostCfgPanel.Location = new System.Drawing.Point(0, 3);
            this.LocalHostCfgPanel.Name = "LocalHostCfgPanel";
            this.LocalHostCfgPanel.Size = new System.Drawing.Size(625, 622);
            this.LocalHostCfgPanel.TabIndex = 96;
            // 
            // lbLocalHostCfgResult
            //
            this.lbLocalHostCfgResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbLocalHostCfgResult.Location = new System.Drawing.Point(10, 420);
            this.lbLocalHostCfgResult.Name = "lbLocalHostCfgResult";
            this.lbLocalHostCfgResult.Size = new System.Drawing.Size(608, 180);
            this.lbLocalHostCfgResult.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(20, 395);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Result:";
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbLocalHostDeviceId);
            this.groupBox3.Controls.Add(this.label46);
            this.groupBox3.Controls.Add(this.NUpDownHseAnnunciateionRepeatTime);
            this.groupBox3.Controls.Add(this.lbHseAnnRepeatTime);
            this.groupBox3.Controls.Add(this.lbLocalHostName);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.cbHseRemoteAccess);
            this.groupBox3.Controls.Add(this.cbDisplayServerIcon);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.groupBox3.Location = new System.Drawing.Point(8, 25);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(608, 164);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Local Host Configuration";
            // 
            // lbLocalHostDeviceId
            //
            this.lbLocalHostDeviceId.AutoSize = true;
            this.lbLocalHostDeviceId.Location = new System.Drawing.Point(110, 59);
            this.lbLocalHostDeviceId.Name = "lbLocalHostDeviceId";
            this.lbLocalHostDeviceId.Size = new System.Drawing.Size(0, 24);
            this.lbLocalHostDeviceId.TabIndex = 97;
            // 
            // label46
            //
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label46.Location = new System.Drawing.Point(9, 59);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(95, 24);
            this.label46.TabIndex = 0;
            this.label46.Text = "Device ID:";
            // 
            // NUpDownHseAnnunciateionRepeatTime
            // 
            this.NUpDownHseAnnunciateionRepeatTime.Location = new System.Drawing.Point(329, 95);
            this.NUpDownHseAnnunciateionRepeatTime.Name = "NUpDownHseAnnunciateionRepeatTime";
            this.NUpDownHseAnnunciateionRepeatTime.Size = new System.Drawing.Size(72, 29);
            this.NUpDownHseAnnunciateionRepeatTime.TabIndex = 98;
            // 
            // lbHseAnnRepeatTime
            //
            this.lbHseAnnRepeatTime.AutoSize = true;
            this.lbHseAnnRepeatTime.Location = new System.Drawing.Point(9, 95);
            this.lbHseAnnRepeatTime.Name = "lbHseAnnRepeatTime";
            this.lbHseAnnRepeatTime.Size = new System.Drawing.Size(320, 24);
            this.lbHseAnnRepeatTime.TabIndex = 99;
            this.lbHseAnnRepeatTime.Text = "Hse Annunciation Repeat Time (ms):";
            // 
            // lbLocalHostName
            //
            this.lbLocalHostName.AutoSize = true;
            this.lbLocalHostName.Location = new System.Drawing.Point(70, 27);
            this.lbLocalHostName.Name = "lbLocalHostName";
            this.lbLocalHostName.Size = new System.Drawing.Size(0, 24);
            this.lbLocalHostName.TabIndex = 100;
            // 
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label21.Location = new System.Drawing.Point(9, 27);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(66, 24);
            this.label21.TabIndex = 0;
            this.label21.Text = "Name:";
            // 
            // cbHseRemoteAccess
            //
            this.cbHseRemoteAccess.AutoSize = true;
            this.cbHseRemoteAccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.cbHseRemoteAccess.Location = new System.Drawing.Point(14, 130);
            this.cbHseRemoteAccess.Name = "cbHseRemoteAccess";
            this.cbHseRemoteAccess.Size = new System.Drawing.Size(284, 28);
            this.cbHseRemoteAccess.TabIndex = 101;
            this.cbHseRemoteAccess.Text = "Send Annunciation to Network";
            this.cbHseRemoteAccess.UseVisualStyleBackColor = true;
            // 
            // cbDisplayServerIcon
            //
            this.cbDisplayServerIcon.AutoSize = true;
            this.cbDisplayServerIcon.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.cbDisplayServerIcon.Location = new System.Drawing.Point(12, 89);
            this.cbDisplayServerIcon.Name = "cbDisplayServerIcon";
            this.cbDisplayServerIcon.Size = new System.Drawing.Size(318, 28);
            this.cbDisplayServerIcon.TabIndex = 102;
            this.cbDisplayServerIcon.Text = "Display Server Icon in System Tray";
            this.cbDisplayServerIcon.UseVisualStyleBackColor = true;
            this.cbDisplayServerIcon.Visible = false;
            // 
            // btnLocalHostCfgStopServer
            // 
            this.btnLocalHostCfgStopServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnLocalHostCfgStopServer.Location = new System.Drawing.Point(500, 195);
            this.btnLocalHostCfgStopServer.Name = "btnLocalHostCfgStopServer";
            this.btnLocalHostCfgStopServer.Size = new System.Drawing.Size(116, 35);
            this.btnLocalHostCfgStopServer.TabIndex = 103;
            this.btnLocalHostCfgStopServer.Text = "Stop Server";
            this.btnLocalHostCfgStopServer.UseVisualStyleBackColor = true;
            this.btnLocalHostCfgStopServer.Click += new System.EventHandler(this.OnLocalHostCfgStopServer_Click);
            // 
            // btnLocalHostCfgStartServer
            // 
            this.btnLocalHostCfgStartServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.btnLocalHostCfgStartServer.Location = new System.Drawing.Point(355, 195);
            this.btnLocalHostCfgStartServer.Name = "btnLocalHostCfgStartServer";
            this.btnLocalHostCfgStartServer.Size = new System.Drawing.Size(116, 35);
            this.btnLocalHostCfgStartServer.TabIndex = 104;
            this.btnLocalHostCfgStartServer.Text = "Start Server";
            this.btnLocalHostCfgStartServer.UseVisualStyleBackColor = true;
            this.btnLocalHostCfgStartServer.Click += new System.EventHandler(this.OnLocalHostCfgStartServer_Click);
            // 
            // BlockPanel
            // 
            this.BlockPanel.Controls.Add(this.BlockTabControl);
            this.BlockPanel.Location = new System.Drawing.Point(0, -1);
            this.BlockPanel.Margin = new System.Windows.Forms.Padding(2);
            this.BlockPanel.Name = "BlockPanel";
            this.BlockPanel.Size = new System.Drawing.Size(625, 626);
            this.BlockPanel.TabIndex = 105;
            this.BlockPanel.Visible = false;
            // 
            // BlockTabControl
            // 
            this.BlockTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.BlockTabControl.Controls.Add(this.BlockIndexTabPage);
            this.BlockTabControl.Controls.Add(this.BlockAttrsTabPage);
            this.BlockTabControl.Controls.Add(this.BlockViewPage);
            this.BlockTabControl.Location = new System.Drawing.Point(2, 0);
            this.BlockTabControl.Margin = new System.Windows.Forms.Padding(2);
            this.BlockTabControl.Name = "BlockTabControl";
            this.BlockTabControl.SelectedIndex = 0;
            this.BlockTabControl.Size = new System.Drawing.Size(560, 602);
            this.BlockTabControl.TabIndex = 0;
            this.BlockTabControl.SelectedIndexChanged += new System.EventHandler(this.OnBlockTabSelectedIndexChanged);
            // 
            // BlockIndexTabPage
            //
            this.BlockIndexTabPage.Controls.Add(this.lbBlockIndexNumOfElements);
            this.BlockIndexTabPage.Controls.Add(this.label9);
            this.BlockIndexTabPage.Controls.Add(this.groupBox1);
            this.BlockIndexTabPage.Controls.Add(this.lbBlockIndexName);
            this.BlockIndexTabPage.Controls.Add(this.NUpDownBlockIndex);
            this.BlockIndexTabPage.Controls.Add(this.btnReadBlockIndex);
            this.BlockIndexTabPage.Controls.Add(this.btnWriteBlockIndex);
            this.BlockIndexTabPage.Controls.Add(this.lbBlockIndexCmdResults);
            this.BlockIndexTabPage.Controls.Add(this.label4);
            this.BlockIndexTabPage.Controls.Add(this.lvBlockIndexAttr);
            this.BlockIndexTabPage.Controls.Add(this.label3);
            this.BlockIndexTabPage.Controls.Add(this.label2);
            this.BlockIndexTabPage.Controls.Add(this.lbBlockName);
            this.BlockIndexTabPage.Controls.Add(this.label1);
            this.BlockIndexTabPage.Location = new System.Drawing.Point(4, 25);
            this.BlockIndexTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.BlockIndexTabPage.Name = "BlockIndexTabPage";
            this.BlockIndexTabPage.Padding = new System.Windows.Forms.Padding(2);
            this.BlockIndexTabPage.Size = new System.Drawing.Size(552, 573);
            this.BlockIndexTabPage.TabIndex = 0;
            this.BlockIndexTabPage.Text = "Index";
            this.BlockIndexTabPage.UseVisualStyleBackColor = true;
            // 
            // lbBlockIndexNumOfElements
            //
            this.lbBlockIndexNumOfElements.AutoSize = true;
            this.lbBlockIndexNumOfElements.Location = new System.Drawing.Point(405, 102);
            this.lbBlockIndexNumOfElements.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBlockIndexNumOfElements.Name = "lbBlockIndexNumOfElements";
            this.lbBlockIndexNumOfElements.Size = new System.Drawing.Size(0, 13);
            this.lbBlockIndexNumOfElements.TabIndex = 106;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(297, 102);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(105, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Number of Elements:";
            // 
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.rbBlockIndexInHex);
            this.groupBox1.Controls.Add(this.rbBlockIndexInDecimal);
            this.groupBox1.Location = new System.Drawing.Point(303, 38);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(203, 46);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Format";
            // 
            // rbBlockIndexInHex
            //
            this.rbBlockIndexInHex.AutoSize = true;
            this.rbBlockIndexInHex.Checked = true;
            this.rbBlockIndexInHex.Location = new System.Drawing.Point(103, 19);
            this.rbBlockIndexInHex.Margin = new System.Windows.Forms.Padding(2);
            this.rbBlockIndexInHex.Name = "rbBlockIndexInHex";
            this.rbBlockIndexInHex.Size = new System.Drawing.Size(84, 17);
            this.rbBlockIndexInHex.TabIndex = 107;
            this.rbBlockIndexInHex.TabStop = true;
            this.rbBlockIndexInHex.Text = "hexadecimal";
            this.rbBlockIndexInHex.UseVisualStyleBackColor = true;
            // 
            // rbBlockIndexInDecimal
            //
            this.rbBlockIndexInDecimal.AutoSize = true;
            this.rbBlockIndexInDecimal.Location = new System.Drawing.Point(15, 19);
            this.rbBlockIndexInDecimal.Margin = new System.Windows.Forms.Padding(2);
            this.rbBlockIndexInDecimal.Name = "rbBlockIndexInDecimal";
            this.rbBlockIndexInDecimal.Size = new System.Drawing.Size(61, 17);
            this.rbBlockIndexInDecimal.TabIndex = 108;
            this.rbBlockIndexInDecimal.TabStop = true;
            this.rbBlockIndexInDecimal.Text = "decimal";
            this.rbBlockIndexInDecimal.UseVisualStyleBackColor = true;
            // 
            // lbBlockIndexName
            // 
            this.lbBlockIndexName.AutoSize = true;
            this.lbBlockIndexName.Location = new System.Drawing.Point(60, 102);
            this.lbBlockIndexName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBlockIndexName.Name = "lbBlockIndexName";
            this.lbBlockIndexName.Size = new System.Drawing.Size(0, 13);
            this.lbBlockIndexName.TabIndex = 109;
            // 
            // NUpDownBlockIndex
            // 
            this.NUpDownBlockIndex.Location = new System.Drawing.Point(63, 53);
            this.NUpDownBlockIndex.Margin = new System.Windows.Forms.Padding(2);
            this.NUpDownBlockIndex.Name = "NUpDownBlockIndex";
            this.NUpDownBlockIndex.Size = new System.Drawing.Size(119, 20);
            this.NUpDownBlockIndex.TabIndex = 110;
            // 
            // btnReadBlockIndex
            // 
            this.btnReadBlockIndex.Location = new System.Drawing.Point(337, 450);
            this.btnReadBlockIndex.Margin = new System.Windows.Forms.Padding(2);
            this.btnReadBlockIndex.Name = "btnReadBlockIndex";
            this.btnReadBlockIndex.Size = new System.Drawing.Size(75, 23);
            this.btnReadBlockIndex.TabIndex = 111;
            this.btnReadBlockIndex.Text = "Read";
            this.btnReadBlockIndex.UseVisualStyleBackColor = true;
            this.btnReadBlockIndex.Click += new System.EventHandler(this.OnReadBlockIndex_Click);
            // 
            // btnWriteBlockIndex
            //
            this.btnWriteBlockIndex.Enabled = false;
            this.btnWriteBlockIndex.Location = new System.Drawing.Point(440, 450);
            this.btnWriteBlockIndex.Margin = new System.Windows.Forms.Padding(2);
            this.btnWriteBlockIndex.Name = "btnWriteBlockIndex";
            this.btnWriteBlockIndex.Size = new System.Drawing.Size(75, 23);
            this.btnWriteBlockIndex.TabIndex = 112;
            this.btnWriteBlockIndex.Text = "Write";
            this.btnWriteBlockIndex.UseVisualStyleBackColor = true;
            this.btnWriteBlockIndex.Click += new System.EventHandler(this.OnWriteBlockIndex_Click);
            // 
            // lbBlockIndexCmdResults
            //
            this.lbBlockIndexCmdResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbBlockIndexCmdResults.Location = new System.Drawing.Point(25, 485);
            this.lbBlockIndexCmdResults.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBlockIndexCmdResults.Name = "lbBlockIndexCmdResults";
            this.lbBlockIndexCmdResults.Size = new System.Drawing.Size(504, 70);
            this.lbBlockIndexCmdResults.TabIndex = 113;
            // 
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 472);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Results:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 102);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Data:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 55);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Index:";
            // 
            // lbBlockName
            // 
            this.lbBlockName.AutoSize = true;
            this.lbBlockName.Location = new System.Drawing.Point(65, 22);
            this.lbBlockName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBlockName.Name = "lbBlockName";
            this.lbBlockName.Size = new System.Drawing.Size(0, 13);
            this.lbBlockName.TabIndex = 114;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // BlockAttrsTabPage
            // 
            this.BlockAttrsTabPage.Controls.Add(this.btnBlockAttrRefresh);
            this.BlockAttrsTabPage.Controls.Add(this.label33);
            this.BlockAttrsTabPage.Controls.Add(this.NUpDownBlockModeTimeOut);
            this.BlockAttrsTabPage.Controls.Add(this.label32);
            this.BlockAttrsTabPage.Controls.Add(this.lbBlockAttrPageResult);
            this.BlockAttrsTabPage.Controls.Add(this.label31);
            this.BlockAttrsTabPage.Controls.Add(this.btnBlockSetPDTag);
            this.BlockAttrsTabPage.Controls.Add(this.tbBlockName);
            this.BlockAttrsTabPage.Controls.Add(this.label30);
            this.BlockAttrsTabPage.Location = new System.Drawing.Point(4, 25);
            this.BlockAttrsTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.BlockAttrsTabPage.Name = "BlockAttrsTabPage";
            this.BlockAttrsTabPage.Padding = new System.Windows.Forms.Padding(2);
            this.BlockAttrsTabPage.Size = new System.Drawing.Size(630, 622);
            this.BlockAttrsTabPage.TabIndex = 0;
            this.BlockAttrsTabPage.Text = "Attributes";
            this.BlockAttrsTabPage.UseVisualStyleBackColor = true;
            // 
            // btnBlockAttrRefresh
            // 
            this.btnBlockAttrRefresh.Location = new System.Drawing.Point(340, 104);
            this.btnBlockAttrRefresh.Name = "btnBlockAttrRefresh";
            this.btnBlockAttrRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnBlockAttrRefresh.TabIndex = 115;
            this.btnBlockAttrRefresh.Text = "Refresh...";
            this.btnBlockAttrRefresh.UseVisualStyleBackColor = true;
            this.btnBlockAttrRefresh.Click += new System.EventHandler(this.OnBlockAttrRefresh_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(188, 78);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(42, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "second";
            // 
            // NUpDownBlockModeTimeOut
            // 
            this.NUpDownBlockModeTimeOut.Location = new System.Drawing.Point(111, 75);
            this.NUpDownBlockModeTimeOut.Margin = new System.Windows.Forms.Padding(2);
            this.NUpDownBlockModeTimeOut.Name = "NUpDownBlockModeTimeOut";
            this.NUpDownBlockModeTimeOut.Size = new System.Drawing.Size(72, 20);
            this.NUpDownBlockModeTimeOut.TabIndex = 116;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(21, 78);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(83, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Mode Time Out:";
            // 
            // lbBlockAttrPageResult
            // 
            this.lbBlockAttrPageResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbBlockAttrPageResult.Location = new System.Drawing.Point(23, 166);
            this.lbBlockAttrPageResult.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBlockAttrPageResult.Name = "lbBlockAttrPageResult";
            this.lbBlockAttrPageResult.Size = new System.Drawing.Size(391, 100);
            this.lbBlockAttrPageResult.TabIndex = 0;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(20, 147);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(40, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Result:";
            // 
            // btnBlockSetPDTag
            // 
            this.btnBlockSetPDTag.Location = new System.Drawing.Point(346, 34);
            this.btnBlockSetPDTag.Margin = new System.Windows.Forms.Padding(2);
            this.btnBlockSetPDTag.Name = "btnBlockSetPDTag";
            this.btnBlockSetPDTag.Size = new System.Drawing.Size(69, 22);
            this.btnBlockSetPDTag.TabIndex = 117;
            this.btnBlockSetPDTag.Text = "Set Name";
            this.btnBlockSetPDTag.UseVisualStyleBackColor = true;
            this.btnBlockSetPDTag.Click += new System.EventHandler(this.OnBlockSetPDTag_Click);
            // 
            // tbBlockName
            // 
            this.tbBlockName.Location = new System.Drawing.Point(66, 34);
            this.tbBlockName.Margin = new System.Windows.Forms.Padding(2);
            this.tbBlockName.MaxLength = 32;
            this.tbBlockName.Name = "tbBlockName";
            this.tbBlockName.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.tbBlockName.Size = new System.Drawing.Size(264, 20);
            this.tbBlockName.TabIndex = 118;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(20, 34);
            this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(38, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Name:";
            // 
            // BlockViewPage
            // 
            this.BlockViewPage.Controls.Add(this.lbViewPageResult);
            this.BlockViewPage.Controls.Add(this.label45);
            this.BlockViewPage.Controls.Add(this.groupBox7);
            this.BlockViewPage.Controls.Add(this.btnViewPageRead);
            this.BlockViewPage.Controls.Add(this.lbViewSize);
            this.BlockViewPage.Controls.Add(this.label44);
            this.BlockViewPage.Controls.Add(this.lbViewName);
            this.BlockViewPage.Controls.Add(this.label43);
            this.BlockViewPage.Controls.Add(this.lvViewIndex);
            this.BlockViewPage.Controls.Add(this.lbViewPageView4Count);
            this.BlockViewPage.Controls.Add(this.label40);
            this.BlockViewPage.Controls.Add(this.lbViewPageView3Count);
            this.BlockViewPage.Controls.Add(this.label39);
            this.BlockViewPage.Controls.Add(this.lbViewPageBlockName);
            this.BlockViewPage.Controls.Add(this.label38);
            this.BlockViewPage.Location = new System.Drawing.Point(4, 25);
            this.BlockViewPage.Name = "BlockViewPage";
            this.BlockViewPage.Size = new System.Drawing.Size(552, 573);
            this.BlockViewPage.TabIndex = 0;
            this.BlockViewPage.Text = "View";
            this.BlockViewPage.UseVisualStyleBackColor = true;
            // 
            // lbViewPageResult
            // 
            this.lbViewPageResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbViewPageResult.Location = new System.Drawing.Point(18, 489);
            this.lbViewPageResult.Name = "lbViewPageResult";
            this.lbViewPageResult.Size = new System.Drawing.Size(511, 66);
            this.lbViewPageResult.TabIndex = 0;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(20, 472);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(40, 13);
            this.label45.TabIndex = 0;
            this.label45.Text = "Result:";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label41);
            this.groupBox7.Controls.Add(this.NUpDownViewIndex);
            this.groupBox7.Controls.Add(this.label42);
            this.groupBox7.Controls.Add(this.NUpDownViewSubIndex);
            this.groupBox7.Location = new System.Drawing.Point(19, 72);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(391, 50);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "View:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(13, 23);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(33, 13);
            this.label41.TabIndex = 0;
            this.label41.Text = "View:";
            // 
            // NUpDownViewIndex
            // 
            this.NUpDownViewIndex.Location = new System.Drawing.Point(53, 21);
            this.NUpDownViewIndex.Name = "NUpDownViewIndex";
            this.NUpDownViewIndex.Size = new System.Drawing.Size(72, 20);
            this.NUpDownViewIndex.TabIndex = 119;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(232, 23);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(55, 13);
            this.label42.TabIndex = 0;
            this.label42.Text = "Sub View:";
            // 
            // NUpDownViewSubIndex
            // 
            this.NUpDownViewSubIndex.Location = new System.Drawing.Point(298, 21);
            this.NUpDownViewSubIndex.Name = "NUpDownViewSubIndex";
            this.NUpDownViewSubIndex.Size = new System.Drawing.Size(72, 20);
            this.NUpDownViewSubIndex.TabIndex = 120;
            // 
            // btnViewPageRead
            // 
            this.btnViewPageRead.Location = new System.Drawing.Point(421, 451);
            this.btnViewPageRead.Name = "btnViewPageRead";
            this.btnViewPageRead.Size = new System.Drawing.Size(75, 23);
            this.btnViewPageRead.TabIndex = 121;
            this.btnViewPageRead.Text = "Read";
            this.btnViewPageRead.UseVisualStyleBackColor = true;
            this.btnViewPageRead.Click += new System.EventHandler(this.OnViewPageRead_Click);
            // 
            // lbViewSize
            // 
            this.lbViewSize.AutoSize = true;
            this.lbViewSize.Location = new System.Drawing.Point(410, 134);
            this.lbViewSize.Name = "lbViewSize";
            this.lbViewSize.Size = new System.Drawing.Size(0, 13);
            this.lbViewSize.TabIndex = 122;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(349, 134);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(56, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "View Size:";
            // 
            // lbViewName
            // 
            this.lbViewName.AutoSize = true;
            this.lbViewName.Location = new System.Drawing.Point(88, 134);
            this.lbViewName.Name = "lbViewName";
            this.lbViewName.Size = new System.Drawing.Size(0, 13);
            this.lbViewName.TabIndex = 123;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(20, 134);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(64, 13);
            this.label43.TabIndex = 0;
            this.label43.Text = "View Name:";
            // 
            // lbViewPageView4Count
            // 
            this.lbViewPageView4Count.AutoSize = true;
            this.lbViewPageView4Count.Location = new System.Drawing.Point(310, 49);
            this.lbViewPageView4Count.Name = "lbViewPageView4Count";
            this.lbViewPageView4Count.Size = new System.Drawing.Size(0, 13);
            this.lbViewPageView4Count.TabIndex = 124;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(213, 49);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(96, 13);
            this.label40.TabIndex = 0;
            this.label40.Text = "Number Of View 4:";
            // 
            // lbViewPageView3Count
            // 
            this.lbViewPageView3Count.AutoSize = true;
            this.lbViewPageView3Count.Location = new System.Drawing.Point(119, 49);
            this.lbViewPageView3Count.Name = "lbViewPageView3Count";
            this.lbViewPageView3Count.Size = new System.Drawing.Size(0, 13);
            this.lbViewPageView3Count.TabIndex = 125;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(21, 49);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(96, 13);
            this.label39.TabIndex = 0;
            this.label39.Text = "Number Of View 3:";
            // 
            // lbViewPageBlockName
            // 
            this.lbViewPageBlockName.AutoSize = true;
            this.lbViewPageBlockName.Location = new System.Drawing.Point(65, 22);
            this.lbViewPageBlockName.Name = "lbViewPageBlockName";
            this.lbViewPageBlockName.Size = new System.Drawing.Size(0, 13);
            this.lbViewPageBlockName.TabIndex = 126;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(20, 22);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(38, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Name:";
            // 
            // BlockContextMenuStrip
            //
            this.BlockContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanBlockToolStripMenuItem});
            this.BlockContextMenuStrip.Name = "BlockContextMenuStrip";
            this.BlockContextMenuStrip.ShowImageMargin = false;
            this.BlockContextMenuStrip.Size = new System.Drawing.Size(100, 26);
            // 
            // scanBlockToolStripMenuItem
            // 
            this.scanBlockToolStripMenuItem.Name = "scanBlockToolStripMenuItem";
            this.scanBlockToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.scanBlockToolStripMenuItem.Text = "Scan Block";
            this.scanBlockToolStripMenuItem.Click += new System.EventHandler(this.OnScanBlock_MenuClick);
            // 
            // ParameterContextMenuStrip
            // 
            this.ParameterContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanParametersToolStripMenuItem});
            this.ParameterContextMenuStrip.Name = "ParameterContextMenuStrip";
            this.ParameterContextMenuStrip.ShowImageMargin = false;
            this.ParameterContextMenuStrip.Size = new System.Drawing.Size(131, 26);
            // 
            // scanParametersToolStripMenuItem
            // 
            this.scanParametersToolStripMenuItem.Name = "scanParametersToolStripMenuItem";
            this.scanParametersToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.scanParametersToolStripMenuItem.Text = "Scan Parameters";
            this.scanParametersToolStripMenuItem.Click += new System.EventHandler(this.OnScanParametersMenu_Click);
            // 
            // DisconnectDeviceContextMenuStrip
            // 
            this.DisconnectDeviceContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeNodeToolStripMenuItem});
            this.DisconnectDeviceContextMenuStrip.Name = "HostContextMenuStrip";
            this.DisconnectDeviceContextMenuStrip.ShowImageMargin = false;
            this.DisconnectDeviceContextMenuStrip.Size = new System.Drawing.Size(89, 26);
            // 
            // removeNodeToolStripMenuItem
            // 
            this.removeNodeToolStripMenuItem.Name = "removeNodeToolStripMenuItem";
            this.removeNodeToolStripMenuItem.Size = new System.Drawing.Size(88, 22);
            this.removeNodeToolStripMenuItem.Text = "Remove";
            this.removeNodeToolStripMenuItem.Click += new System.EventHandler(this.OnRemoveTreeNodeMenu_Click);
            // 
            // FieldbusContextMenuStrip
            // 
            this.FieldbusContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.localHostCfgToolStripMenuItem,
            this.changeDeviceTypeToolStripMenuItem});
            this.FieldbusContextMenuStrip.Name = "FieldbusContextMenuStrip";
            this.FieldbusContextMenuStrip.ShowImageMargin = false;
            this.FieldbusContextMenuStrip.Size = new System.Drawing.Size(167, 48);
            // 
            // localHostCfgToolStripMenuItem
            // 
            this.localHostCfgToolStripMenuItem.Name = "localHostCfgToolStripMenuItem";
            this.localHostCfgToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.localHostCfgToolStripMenuItem.Text = "Local Host Configuration";
            this.localHostCfgToolStripMenuItem.Click += new System.EventHandler(this.OnLocalHostCfgMenu_Click);
            // 
            // changeDeviceTypeToolStripMenuItem
            // 
            this.changeDeviceTypeToolStripMenuItem.Name = "changeDeviceTypeToolStripMenuItem";
            this.changeDeviceTypeToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.changeDeviceTypeToolStripMenuItem.Text = "Change Device Type";
            this.changeDeviceTypeToolStripMenuItem.Click += new System.EventHandler(this.changeDeviceTypeToolStripMenuItem_Click);
            // 
            // lvBlockIndexAttr
            //
            this.lvBlockIndexAttr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvBlockIndexAttr.FullRowSelect = true;
            this.lvBlockIndexAttr.HideSelection = false;
            this.lvBlockIndexAttr.Location = new System.Drawing.Point(24, 118);
            this.lvBlockIndexAttr.Margin = new System.Windows.Forms.Padding(2);
            this.lvBlockIndexAttr.Name = "lvBlockIndexAttr";
            this.lvBlockIndexAttr.ShowItemToolTips = true;
            this.lvBlockIndexAttr.Size = new System.Drawing.Size(505, 314);
            this.lvBlockIndexAttr.TabIndex = 127;
            this.lvBlockIndexAttr.UseCompatibleStateImageBehavior = false;
            this.lvBlockIndexAttr.View = System.Windows.Forms.View.Details;
            // 
            // lvViewIndex
            //
            this.lvViewIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvViewIndex.FullRowSelect = true;
            this.lvViewIndex.HideSelection = false;
            this.lvViewIndex.Location = new System.Drawing.Point(20, 150);
            this.lvViewIndex.Name = "lvViewIndex";
            this.lvViewIndex.Size = new System.Drawing.Size(509, 295);
            this.lvViewIndex.TabIndex = 128;
            this.lvViewIndex.UseCompatibleStateImageBehavior = false;
            this.lvViewIndex.View = System.Windows.Forms.View.Details;
            // 
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(951, 627);
            this.Controls.Add(this.splitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "USB Fieldbus Interface (Version 4.0 beta)";
            this.Load += new System.EventHandler(this.onLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onClosing);

            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.DevSsplitContainer.Panel1.ResumeLayout(false);
            this.DevSsplitContainer.Panel2.ResumeLayout(false);
            this.DevSsplitContainer.Panel2.PerformLayout();
            this.DevSsplitContainer.ResumeLayout(false);
            this.SegmentConfigPanel.ResumeLayout(false);
            this.SegmentConfigTabControl.ResumeLayout(false);
            this.CfgTabPage.ResumeLayout(false);
            this.CfgTabPage.PerformLayout();
            this.gBHoststackInfo.ResumeLayout(false);
            this.gBHoststackInfo.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.AdvancedCfgTabPage.ResumeLayout(false);
            this.AdvancedCfgTabPage.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownPrimaryTimeMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownClockSyncInterval)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownDLPDU_PHL_Delay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownMaxRespDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownSlotTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownFirstUnpolledNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownNumOfUnpolledNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownMinInter_PDU_Delay)).EndInit();
            this.FieldbusStatisticsPage.ResumeLayout(false);
            this.FieldbusStatisticsPage.PerformLayout();
            this.SerialStatisticsPage.ResumeLayout(false);
            this.SerialStatisticsPage.PerformLayout();
            this.DevicePanel.ResumeLayout(false);
            this.DeviceTabControl.ResumeLayout(false);
            this.VfdTabPage.ResumeLayout(false);
            this.VfdTabPage.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownVfdIndex)).EndInit();
            this.DeviceAttrsTabPage.ResumeLayout(false);
            this.DeviceAttrsTabPage.PerformLayout();
            this.gbDeviceType.ResumeLayout(false);
            this.gbDeviceType.PerformLayout();
            this.MonitorBlockIndexPage.ResumeLayout(false);
            this.MonitorBlockIndexPage.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownMonitorBlockIndex)).EndInit();
            this.DefaultPanel.ResumeLayout(false);
            this.DefaultPanel.PerformLayout();
            this.ProgressStatusStrip.ResumeLayout(false);
            this.ProgressStatusStrip.PerformLayout();
            this.LocalHostCfgPanel.ResumeLayout(false);
            this.LocalHostCfgPanel.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownHseAnnunciateionRepeatTime)).EndInit();
            this.BlockPanel.ResumeLayout(false);
            this.BlockTabControl.ResumeLayout(false);
            this.BlockIndexTabPage.ResumeLayout(false);
            this.BlockIndexTabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownBlockIndex)).EndInit();
            this.BlockAttrsTabPage.ResumeLayout(false);
            this.BlockAttrsTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownBlockModeTimeOut)).EndInit();
            this.BlockViewPage.ResumeLayout(false);
            this.BlockViewPage.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownViewIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDownViewSubIndex)).EndInit();
            this.BlockContextMenuStrip.ResumeLayout(false);
            this.ParameterContextMenuStrip.ResumeLayout(false);
            this.DisconnectDeviceContextMenuStrip.ResumeLayout(false);
            this.FieldbusContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
