/*
 * Reads the advanced link settings of the segment that GetSelectedSegment returns, shows them in
 * labels and number spinners, and writes edited values back. UpdateAdvancedCfgPage fills the page
 * from a series of segment queries. OnConfigAdvancedPageApply_Click reads the segment again,
 * compares that read with the spinner values, writes only what differs and then calls
 * ReStartServer. Both hold the SyncRoot lock throughout, so a refresh and an apply never overlap.
 * The spinners are the state they share: the refresh sets their bounds and values, and the apply
 * takes its new values from them.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Velledex.FoundationFieldbus;

namespace Config770
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Declared volatile, so each read sees the latest write made from any thread rather than a
        /// cached copy.
        /// </summary>
        private volatile System.Windows.Forms.TreeNode selectedNode;
        private bool bCheckedPowerWarning = false;
        private Device selectedDevice = null;
        private const int DEFAULT_DISPLAY_FIELDBUS_STATISTICS_ENTRIES = 3;
        /// <summary>
        /// FIELDBUS through DEVICE_LM are twelve distinct codes, numbered 0 to 11 without gaps, so
        /// each value stands for exactly one of them.
        /// </summary>
        private const int FIELDBUS = 0;
        private const int HSESERVER = 1;
        private const int FIM3420HOST = 2;
        private const int LOCAL770 = 3;
        private const int INTERFACE = 4;
        private const int DEVICE = 5;
        private const int RESOURCE = 6;
        private const int TRANSDUCER = 7;
        private const int FUNCTION = 8;
        private const int DISCONNECT = 9;
        private const int NODDS = 10;
        private const int DEVICE_LM = 11;
        /// <summary>
        /// Two device address ranges, 17 to 40 and 223 to 247. In the code here only
        /// MIN_DEV_ADDR_LOWER_RANGE and MAX_DEV_ADDR_HIGHER_RANGE are read, as spinner bounds.
        /// </summary>
        private const int MIN_DEV_ADDR_LOWER_RANGE = 17;
        private const int MAX_DEV_ADDR_LOWER_RANGE = 40;
        private const int MIN_DEV_ADDR_HIGHER_RANGE = 223;
        private const int MAX_DEV_ADDR_HIGHER_RANGE = 247;
        /// <summary>
        /// Standard Win32 message number for commands chosen from a window's system menu, the
        /// message that carries such a menu item's identifier.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int MF_STRING = 0x0;
        private const int MF_SEPARATOR = 0xA00;
        private const int AboutBoxMenuItem = 1234;
        private const int detectedDeviceInterval = 35000;
        private System.Windows.Forms.TreeNode rootNode;
        /// <summary>
        /// Volatile for the same reason as selectedNode: a value written on one thread is seen by
        /// reads on other threads without a lock.
        /// </summary>
        private volatile bool bStopped = false;
        private int selectBlockIndex = 0;
        private int selectVfdIndex = 0;
        private bool bBlockIndexValueInHex = false;
        private bool bVfdIndexValueInHex = false;
        private bool bFbVfd = true;
        public int theWidth = 0;
        public int theHeight = 0;
        public int x = 0;
        public int y = 0;
        public Point point;
        public int timerValue = 0;
        private bool bChangedProvidePower = false;
        private bool bRegisteredLiveListEvent = false;
        /// <summary>
        /// Static, so one reference is shared across all Form1 instances rather than held per form.
        /// </summary>
        static private Form1 DefInstance;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView DevicesTreeView;
        private System.Windows.Forms.ImageList DevicesImageList;
        private System.Windows.Forms.SplitContainer DevSsplitContainer;
        private System.Windows.Forms.CheckBox cBIncludeLocal;
        private System.Windows.Forms.CheckBox cBIncludeNetwork;
        private System.Windows.Forms.Button btnShowDevApply;
        private System.Windows.Forms.TabControl SegmentConfigTabControl;
        private System.Windows.Forms.TabPage CfgTabPage;
        private System.Windows.Forms.TabPage AdvancedCfgTabPage;
        private System.Windows.Forms.Panel SegmentConfigPanel;
        private System.Windows.Forms.TabControl BlockTabControl;
        private System.Windows.Forms.TabPage BlockIndexTabPage;
        private System.Windows.Forms.TabPage BlockAttrsTabPage;
        private System.Windows.Forms.Panel BlockPanel;
        private System.Windows.Forms.Panel LocalHostCfgPanel;
        private System.Windows.Forms.Label lbBlockName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnReadBlockIndex;
        private System.Windows.Forms.Button btnWriteBlockIndex;
        private System.Windows.Forms.Label lbBlockIndexCmdResults;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel DefaultPanel;
        private System.Windows.Forms.NumericUpDown NUpDownBlockIndex;
        private System.Windows.Forms.ContextMenuStrip BlockContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem scanBlockToolStripMenuItem;
        private EditableListView lvBlockIndexAttr;
        private System.Windows.Forms.ContextMenuStrip ParameterContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem scanParametersToolStripMenuItem;
        private System.Windows.Forms.Label lbBlockIndexName;
        private System.Windows.Forms.StatusStrip ProgressStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel ProgresstoolStripStatusLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbBlockIndexInHex;
        private System.Windows.Forms.RadioButton rbBlockIndexInDecimal;
        private System.Windows.Forms.Panel DevicePanel;
        private System.Windows.Forms.TabControl DeviceTabControl;
        private System.Windows.Forms.TabPage VfdTabPage;
        private System.Windows.Forms.TabPage DeviceAttrsTabPage;
        private System.Windows.Forms.RadioButton rbDeviceFbVfd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown NUpDownVfdIndex;
        private System.Windows.Forms.RadioButton rbDeviceMibVfd;
        private System.Windows.Forms.Label label6;
        private EditableListView lvVfdIndexAttr;
        private System.Windows.Forms.Button btnWriteVfdIndex;
        private System.Windows.Forms.Button btnReadVfdIndex;
        private System.Windows.Forms.Label lbVfdIndexCmdResult;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbDeviceName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbVfdIndexName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbVfdIndexInDecimal;
        private System.Windows.Forms.RadioButton rbVfdIndexInHex;
        private System.Windows.Forms.Label lbBlockIndexNumOfElements;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbVfdIndexNumOfElements;
        private System.Windows.Forms.Label lbConfigSegmentResult;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbDisplayServerIcon;
        private System.Windows.Forms.CheckBox cbHseRemoteAccess;
        private System.Windows.Forms.NumericUpDown NUpDownMaxRespDelay;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown NUpDownSlotTime;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbLocalHostName;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown NUpDownDLPDU_PHL_Delay;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown NUpDownNumOfUnpolledNodes;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown NUpDownMinInter_PDU_Delay;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown NUpDownFirstUnpolledNode;
        private System.Windows.Forms.Button btnLocalHostCfgStartServer;
        private System.Windows.Forms.Button btnLocalHostCfgStopServer;
        private System.Windows.Forms.Button btnCfgAPageApply;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown NUpDownPrimaryTimeMaster;
        private System.Windows.Forms.NumericUpDown NUpDownClockSyncInterval;
        private System.Windows.Forms.NumericUpDown NUpDownHseAnnunciateionRepeatTime;
        private System.Windows.Forms.Label lbHseAnnRepeatTime;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbFixedAddr;
        private System.Windows.Forms.RadioButton rbVisitorAddr;
        private System.Windows.Forms.Button btnConfigApply;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox cBPowerSegment;
        private System.Windows.Forms.Label lbConfigSegmentName;
        private System.Windows.Forms.Label lbDeviceDetectedPowerProvided;
        private System.Windows.Forms.Label lbCfgACmdResult;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lbLocalHostCfgResult;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ContextMenuStrip DisconnectDeviceContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem removeNodeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip FieldbusContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem localHostCfgToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBoxPDTag;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbDeviceAttrDevicePDTag;
        private System.Windows.Forms.Button btnDevicePDTagApply;
        private System.Windows.Forms.Button btnDecommissionDevice;
        private System.Windows.Forms.TextBox lbDeviceAttrPageCmdResult;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnBlockSetPDTag;
        private System.Windows.Forms.TextBox tbBlockName;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lbBlockAttrPageResult;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.NumericUpDown NUpDownBlockModeTimeOut;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnBlockAttrRefresh;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label lbHoststackSerialNumber;
        private System.Windows.Forms.Label lbHostsackVersion;
        private System.Windows.Forms.Label lbDeviceID;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lbDeviceModel;
        private System.Windows.Forms.Label devModellabel;
        private System.Windows.Forms.Label lbDeviceRev;
        private System.Windows.Forms.Label devRevlabel;
        private System.Windows.Forms.Label lbDeviceStatus;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage BlockViewPage;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lbViewPageBlockName;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label lbViewPageView4Count;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label lbViewPageView3Count;
        private System.Windows.Forms.NumericUpDown NUpDownViewIndex;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label lbViewName;
        private System.Windows.Forms.Label label43;
        private EditableListView lvViewIndex;
        private System.Windows.Forms.NumericUpDown NUpDownViewSubIndex;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label lbViewSize;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnViewPageRead;
        private System.Windows.Forms.Label lbViewPageResult;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lbLocalHostDeviceId;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TabPage MonitorBlockIndexPage;
        private System.Windows.Forms.Label lbMonitorDeviceName;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.NumericUpDown NUpDownMonitorBlockIndex;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox comboBoxBlockName;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ListView lvMonitorBlockIndex;
        private System.Windows.Forms.Button btnMonitorStop;
        private System.Windows.Forms.Button btnMonitorStart;
        private System.Windows.Forms.Button btnMonitorAddIndex;
        private System.Windows.Forms.TextBox lbMonitorCmdResult;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox tbMonitorDataFileName;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Button btnMonitorClearLog;
        private System.Windows.Forms.Button btnMonitorFileBrowse;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnMonitorRemoveIndex;
        private System.Windows.Forms.Label lbDefaultPageCmdResultLable;
        private System.Windows.Forms.Button btnDefaultPageClearMsg;
        private System.Windows.Forms.Label lbDefaultPageCmdResult;
        private System.Windows.Forms.CheckBox cbMonitorBlockIndexLog;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label lbConfigLASAddress;
        private System.Windows.Forms.Label label154;
        private System.Windows.Forms.Label lbConfigSegmentDeviceID;
        private System.Windows.Forms.Label label155;
        private System.Windows.Forms.Button btnRegisterLiveListEvent;
        private System.Windows.Forms.TabPage FieldbusStatisticsPage;
        private System.Windows.Forms.Button btnFieldbusStatsResetCount;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label lbFieldbusStatsPageSegName;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label lbFieldbusStatsCmdResults;
        private System.Windows.Forms.ListView lvFieldbusStats;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btnFieldbusStatsStop;
        private System.Windows.Forms.Button btnFieldbusStatsStart;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label lbFieldbusStatsPageSegStatus;
        private System.Windows.Forms.CheckBox cbFieldbusStatsPageShowAll;
        private System.Windows.Forms.TabPage SerialStatisticsPage;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label lbSerialStatsPageSegName;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label lbSerialStatsPageSegStatus;
        private System.Windows.Forms.ListView lvSerialStats;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Button btnSerialStatsStart;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Button btnSerialStatsResetCounts;
        private System.Windows.Forms.Button btnSerialStatsStop;
        private System.Windows.Forms.Label lbSerialStatsCmdResults;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label lbCfgAT3;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label lbCfgAT2;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label lbCfgAT1;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label lbCfgAMinTokDeleg;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label lbCfgAMaxSch;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label lbCfgATargetTokRotTime;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label lbCfgATokHoldTim;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label lbCfgAMaxInactivity;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label lbCfgATimeDistPeriod;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label lbCfgALinkMaintTok;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label lbCfgALASDbSpdu;
        private System.Windows.Forms.Label lbCfgACurrentTime;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label lbCfgAPostTrans;
        private System.Windows.Forms.Label lbCfgAPreambleExt;
        private System.Windows.Forms.Label lbCfgATimeSync;
        private System.Windows.Forms.Label lbCfgAMaxInterChan;
        private System.Windows.Forms.Button btnDefaultPageStartServer;
        private System.Windows.Forms.Label lbCfgASegName;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Button btnDefaultPageStopServer;
        private System.Windows.Forms.Button btnConfigToDefault;
        private System.Windows.Forms.ComboBox comboBoxAvailDeviceNodeAddress;
        private System.Windows.Forms.Button btnReadDeviceType;
        private System.Windows.Forms.ComboBox cmbDeviceType;
        private System.Windows.Forms.Button btnChangeDeviceType;
        private System.Windows.Forms.GroupBox gbDeviceType;
        private System.Windows.Forms.Button btnCommissionDevice;
        private System.Windows.Forms.GroupBox gBHoststackInfo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBoxSegmentAvailableNodeAddress;
        private System.Windows.Forms.Label lbConfigSegmentAddress;
        private System.Windows.Forms.CheckBox cbPrimaryLinkMaster;
        private System.Windows.Forms.ToolStripMenuItem changeDeviceTypeToolStripMenuItem;

        /// <summary>
        /// Win32 call that returns a handle to the window's system menu. A nonzero bRevert resets
        /// that menu to its default instead of returning a handle to edit.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetSystemMenu(int hwnd, int bRevert);
        /// <summary>
        /// Win32 call that adds an item to the end of the given menu. wFlags picks a string item or
        /// a separator, IDNewItem is the value later reported with the menu command, and a nonzero
        /// return means success.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int AppendMenu(int hMenu, int wFlags, int IDNewItem,
            string lpNewItem);
        /// <summary>
        /// Returns a pseudo-handle that stands for the calling process. It does not need to be
        /// closed.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetCurrentProcess();
        /// <summary>
        /// Returns the handle of a module already loaded in this process, looked up by name, or
        /// zero when no such module is loaded. It does not load the module.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetModuleHandle(string moduleName);
        /// <summary>
        /// Looks up an exported function in a loaded module and returns zero when the export is
        /// missing. procName is marshaled as an ANSI string because the Win32 function accepts only
        /// ANSI names.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule,
            [MarshalAs(UnmanagedType.LPStr)]string procName);

        /// <summary>
        /// Fills the link-master, timing and link-setting labels, and the network parameter
        /// spinners, for the selected segment. It holds SyncRoot for the whole refresh so it cannot
        /// interleave with Apply, which takes the same lock. Each block is guarded by its own null
        /// and length check. A reply of the wrong size leaves that block's labels as they were,
        /// while the other blocks still update.
        /// </summary>
        private void UpdateAdvancedCfgPage()
        {
            lock (SyncRoot)
            {
                // On a null segment only the result label and the name label change. The value
                // labels and spinners keep whatever the last refresh put there, and the controls
                // stay in their prior enabled state.
                Segment aSegment = GetSelectedSegment();
                if (aSegment == null)
                {
                    lbCfgACmdResult.Text = "Failed getting the selected Segment. It may be in disconnected state.";
                    lbCfgASegName.Text = "";
                    return;
                }
                // Cleared before any query, so after this run the label shows only a message
                // raised during this refresh.
                lbCfgACmdResult.Text = "";
                // The name is shown before the local check, so a non-local segment still shows its
                // name while its values are blanked.
                lbCfgASegName.Text = aSegment.Name;
                //only LocalHost can get/set PrimaryLinkMaster
                bool bCanGetSetPrimaryLinkMaster = false;
                // Only a segment whose parent is local and whose Address is non-zero gets past
                // this point. For any other segment every label below is blanked and all spinners
                // and Apply are disabled, so stale values from a previously selected segment are
                // never shown.
                if (((Host)aSegment.Parent).IsLocal && aSegment.Address != 0)
                {
                    bCanGetSetPrimaryLinkMaster = true;
                }
                if (bCanGetSetPrimaryLinkMaster == false)
                {
                    // Sixteen value labels are blanked here, the same sixteen the local path below
                    // can fill: eight link-master, three timer, one current time and four link
                    // settings.
                    lbCfgAMaxSch.Text = "";
                    lbCfgAMinTokDeleg.Text = "";
                    lbCfgATokHoldTim.Text = "";
                    lbCfgATargetTokRotTime.Text = "";
                    lbCfgALinkMaintTok.Text = "";
                    lbCfgATimeDistPeriod.Text = "";
                    lbCfgAMaxInactivity.Text = "";
                    lbCfgALASDbSpdu.Text = "";
                    lbCfgAT1.Text = "";
                    lbCfgAT2.Text = "";
                    lbCfgAT3.Text = "";
                    lbCfgACurrentTime.Text = "";
                    lbCfgAPreambleExt.Text = "";
                    lbCfgAPostTrans.Text = "";
                    lbCfgAMaxInterChan.Text = "";
                    lbCfgATimeSync.Text = "";

                    // The cursor has not been changed yet on this path, so returning here needs no
                    // restore. Disabling the nine controls keeps Apply unusable for a segment this
                    // page does not read.
                    EnableAdvancedCfgPageCtrls(false);
                    return;
                }

                // Declared outside the try so the call after the catch blocks can read it,
                // whichever step failed.
                bool bCanSetNetworkParameters = false;
                // Reused for each of the three array replies below. Each block checks its own
                // length before indexing, so a short reply cannot raise IndexOutOfRangeException.
                object[] objParameters = null;
                // Set after the early returns and restored at the end, after the catch blocks, so
                // a caught failure in any query still brings the normal cursor back.
                this.Cursor = Cursors.WaitCursor;
                // All queries share this one try, so a failure at any step stops the rest. Earlier
                // labels already show new values, and later labels and spinners keep old ones. For
                // example, if GetT1T2T3 throws a FieldbusException, the eight link-master labels
                // are fresh. T1 to T3, the current time, the link settings and every spinner are
                // left as they were, and the spinners end disabled.
                try
                {
                    //LM Data
                    objParameters = aSegment.GetDlmeLinkMasterInfo();
                    // The link-master reply must have exactly 8 entries, mapped by position: 0 max
                    // schedule, 1 min token delegation, 2 token hold time, 3 target token
                    // rotation, 4 link maintenance token, 5 time distribution period, 6 max
                    // inactivity, 7 LAS database SPDU. Reordering the labels here would mislabel
                    // values.
                    if (objParameters != null && objParameters.Length == 8)
                    {
                        // Each element is turned into text by its own ToString, so the label shows
                        // whatever form that element's type produces.
                        lbCfgAMaxSch.Text = objParameters[0].ToString();
                        lbCfgAMinTokDeleg.Text = objParameters[1].ToString();
                        lbCfgATokHoldTim.Text = objParameters[2].ToString();
                        lbCfgATargetTokRotTime.Text = objParameters[3].ToString();
                        lbCfgALinkMaintTok.Text = objParameters[4].ToString();
                        lbCfgATimeDistPeriod.Text = objParameters[5].ToString();
                        lbCfgAMaxInactivity.Text = objParameters[6].ToString();
                        lbCfgALASDbSpdu.Text = objParameters[7].ToString();
                    }
                    // T1, T2, T3
                    objParameters = aSegment.GetT1T2T3();
                    // Same pattern with three entries in the order T1, T2, T3. Any other length
                    // leaves all three labels unchanged.
                    if (objParameters != null && objParameters.Length == 3)
                    {
                        lbCfgAT1.Text = objParameters[0].ToString();
                        lbCfgAT2.Text = objParameters[1].ToString();
                        lbCfgAT3.Text = objParameters[2].ToString();
                    }
                    // Current Time
                    DateTime curTime = aSegment.GetCurrentTime();
                    // The time read from the segment is converted to text by
                    // Utilities.ValueToString. There is no length or null check on this step, so
                    // only an exception can stop it.
                    lbCfgACurrentTime.Text = Utilities.ValueToString(curTime, false);

                    // Link Settings
                    objParameters = aSegment.GetConfiguredLinkSettings();
                    // The link-settings reply must have 11 entries. Only positions 7 to 10 are
                    // shown here: preamble extension, post-transmission gap, max inter-channel
                    // signal skew and time sync class. Positions 0 to 6 are ignored on this page.
                    if (objParameters != null && objParameters.Length == 11)
                    {
                        lbCfgAPreambleExt.Text = objParameters[7].ToString();
                        lbCfgAPostTrans.Text = objParameters[8].ToString();
                        lbCfgAMaxInterChan.Text = objParameters[9].ToString();
                        lbCfgATimeSync.Text = objParameters[10].ToString();
                    }

                    //Network Params
                    bCanSetNetworkParameters = aSegment.CanSetNetworkParameters();
                    // The minimum is set before the value on purpose. Assigning a NumericUpDown
                    // Value outside its Minimum..Maximum throws ArgumentOutOfRangeException, which
                    // is caught below as an ArgumentException. When that happens, this spinner and
                    // every spinner after it keep their previous values. The primary time master
                    // accepts 17 to 255.
                    NUpDownPrimaryTimeMaster.Minimum = new Decimal(MIN_DEV_ADDR_LOWER_RANGE);
                    NUpDownPrimaryTimeMaster.Maximum = new Decimal(255);
                    // The int from the segment widens to decimal implicitly. Only a value outside
                    // 17 to 255 makes this assignment throw.
                    NUpDownPrimaryTimeMaster.Value = aSegment.GetPrimaryTimeMaster();

                    // The clock sync interval must lie in 1 to 60.
                    NUpDownClockSyncInterval.Minimum = new Decimal(1);
                    NUpDownClockSyncInterval.Maximum = new Decimal(60);
                    NUpDownClockSyncInterval.Value = aSegment.GetClockSyncInterval();

                    // The first unpolled node spans the whole device address space used by this
                    // form, from 17 (lower range start) to 247 (higher range end).
                    NUpDownFirstUnpolledNode.Minimum = new Decimal(MIN_DEV_ADDR_LOWER_RANGE);
                    NUpDownFirstUnpolledNode.Maximum = new Decimal(MAX_DEV_ADDR_HIGHER_RANGE);
                    // Valid first unpolled node values are 17 to 247.
                    NUpDownFirstUnpolledNode.Value = aSegment.GetFirstUnpolledNode();

                    NUpDownNumOfUnpolledNodes.Minimum = new Decimal(0);
                    // 231 equals 247 − 17 + 1, the number of addresses in the 17 to 247 span that
                    // the first unpolled node spinner allows. The count therefore cannot exceed
                    // that span's size.
                    NUpDownNumOfUnpolledNodes.Maximum = new Decimal(231);
                    NUpDownNumOfUnpolledNodes.Value = aSegment.GetNumberOfUnpolledNodes();

                    // Slot time accepts 6 to 4095. Max response delay accepts 2 to 11. Per-DLPDU
                    // PHL overhead accepts 2 to 63. Min inter-PDU delay accepts 1 to 120. A value
                    // read from the segment outside these bounds triggers the exception path
                    // described above.
                    NUpDownSlotTime.Minimum = new Decimal(6);
                    NUpDownSlotTime.Maximum = new Decimal(4095);
                    // Example: CanSetNetworkParameters returned true and GetSlotTime returns 5,
                    // below the minimum of 6. This assignment throws ArgumentOutOfRangeException,
                    // which is caught as an ArgumentException. Slot time and the three spinners
                    // after it keep their old values, yet the controls end enabled because the
                    // flag was read before any spinner.
                    NUpDownSlotTime.Value = aSegment.GetSlotTime();

                    NUpDownMaxRespDelay.Minimum = new Decimal(2);
                    NUpDownMaxRespDelay.Maximum = new Decimal(11);
                    NUpDownMaxRespDelay.Value = aSegment.GetMaxResponseDelay();

                    NUpDownDLPDU_PHL_Delay.Minimum = new Decimal(2);
                    NUpDownDLPDU_PHL_Delay.Maximum = new Decimal(63);
                    NUpDownDLPDU_PHL_Delay.Value = aSegment.GetPerDlpduPhlOverhead();

                    NUpDownMinInter_PDU_Delay.Minimum = new Decimal(1);
                    NUpDownMinInter_PDU_Delay.Maximum = new Decimal(120);
                    NUpDownMinInter_PDU_Delay.Value = aSegment.GetMinInterPduDelay();
                }
                catch (IOException ioe)
                {
                    // Each handler only puts the exception message in the result label, and the
                    // rest of the method still runs. An exception type not listed here leaves the
                    // method, and the lock is still released because the language defines lock
                    // with a finally.
                    lbCfgACmdResult.Text = ioe.Message;
                }
                catch (SecurityException se)
                {
                    lbCfgACmdResult.Text = se.Message;
                }
                catch (FieldbusException fbe)
                {
                    lbCfgACmdResult.Text = fbe.Message;
                    // Only FieldbusException is also written to the log writer. The other
                    // exception types only appear in the result label.
                    writer.WriteLine(DateTime.Now.ToString() + " : AdvancedCfgPage.CS - UpdateAdvancedCfgPage() - FieldbusException - " + fbe.Message);
                }
                catch (ArgumentException ae)
                {
                    // This handler also takes ArgumentOutOfRangeException from a spinner Value
                    // assignment, since that type derives from ArgumentException.
                    lbCfgACmdResult.Text = ae.Message;
                }
                catch (System.FormatException fe)
                {
                    lbCfgACmdResult.Text = fe.Message;
                }
                catch (NotSupportedException nse)
                {
                    lbCfgACmdResult.Text = nse.Message;
                }
                // This runs even when an exception was caught. In that case
                // bCanSetNetworkParameters may still be false, which leaves the spinners and Apply
                // disabled.
                EnableAdvancedCfgPageNetworkParamCtrls(bCanSetNetworkParameters);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies the spinner values to the selected segment. The steps are: read the current
        /// primary time master, clock sync interval and bus parameters; stop if that read fails or
        /// reports an error; compare with the new values; write only what changed; then restart the
        /// local server so the changes take effect. Controls are disabled while the work runs and
        /// re-enabled on every path that gets past the two checks at the top.
        /// </summary>
        private void OnConfigAdvancedPageApply_Click(object sender, System.EventArgs e)
        {
            // Uses the same lock as the refresh, so spinner bounds and values cannot be reset
            // while this method reads them.
            lock (SyncRoot)
            {
                Segment aSegment = GetSelectedSegment();
                if (aSegment == null)
                {
                    // Returns before the controls are disabled or the cursor is changed, so
                    // nothing needs restoring.
                    lbCfgACmdResult.Text = "Failed getting the selected Segment. It may be in disconnected state.";
                    return;
                }
                // This is checked again here rather than trusted from the page state, because the
                // segment may have changed since the page was filled.
                if (aSegment.CanSetNetworkParameters() == false)
                {
                    // The embedded newline splits the message over two lines in the label.
                    lbCfgACmdResult.Text = "Can not set segment " + aSegment.Name + " network parameter.\nFailed to Set Netowrk Parameters.";
                    return;
                }

                // Declared before the try so the checks after the catch blocks can use them.
                bool bGetNetworkParamsSucceeded = false;
                int iPTM = 0;
                int iCSI = 0;
                BusParameters oldBusParameters = null;
                try
                {
                    lbCfgASegName.Text = aSegment.Name;
                    lbCfgACmdResult.Text = "";
                    // Disabled before the reads. Both the failed-read return and the end of the
                    // method re-enable them.
                    EnableAdvancedCfgPageCtrls(false);
                    // The wait cursor is set after the controls are disabled, and both are undone
                    // together at the same two exits.
                    this.Cursor = Cursors.WaitCursor;

                    // The current values are read before anything is written. They are the
                    // baseline for the "unchanged" comparison and for deciding which setters to
                    // call.
                    iPTM = aSegment.GetPrimaryTimeMaster();
                    // The three reads run in this order. If GetBusParameters throws, iPTM and iCSI
                    // already hold values, but the flag stays false, so those values are not used.
                    iCSI = aSegment.GetClockSyncInterval();
                    oldBusParameters = aSegment.GetBusParameters();
                    bGetNetworkParamsSucceeded = true;
                }
                catch (IOException ioe)
                {
                    // Unlike the refresh, none of these handlers writes to the log writer. The
                    // message only goes to the result label, and the method then takes the
                    // failed-read return below.
                    lbCfgACmdResult.Text = ioe.Message;
                }
                catch (SecurityException se)
                {
                    lbCfgACmdResult.Text = se.Message;
                }
                catch (FieldbusException fbe)
                {
                    lbCfgACmdResult.Text = fbe.Message;
                }
                catch (ArgumentException ae)
                {
                    lbCfgACmdResult.Text = ae.Message;
                }
                catch (System.FormatException fe)
                {
                    lbCfgACmdResult.Text = fe.Message;
                }
                catch (NotSupportedException nse)
                {
                    lbCfgACmdResult.Text = nse.Message;
                }

                // A bus-parameter read can succeed without throwing but still carry an
                // ErrorDescription. That counts as a failed read: the message is shown and nothing
                // is written.
                if (bGetNetworkParamsSucceeded == true && oldBusParameters != null && oldBusParameters.ErrorDescription != null)
                {
                    lbCfgACmdResult.Text = oldBusParameters.ErrorDescription;
                    bGetNetworkParamsSucceeded = false;
                }
                // Reached both by a thrown read and by a read that reported an error. In both
                // cases nothing has been written, so re-enabling the controls and leaving is all
                // that is needed.
                if (bGetNetworkParamsSucceeded == false)
                {
                    EnableAdvancedCfgPageCtrls(true);
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Only the six bus fields are copied from the spinners. The comparison below
                // relies on BusParameters.Equals over what the segment returned versus this
                // freshly built object.
                BusParameters newBusParameters = new BusParameters();
                // decimal.ToInt32 drops any fractional part toward zero. The spinner bounds keep
                // every value well inside int range.
                int iNewPTM = decimal.ToInt32(NUpDownPrimaryTimeMaster.Value);
                int iNewCSI = decimal.ToInt32(NUpDownClockSyncInterval.Value);
                newBusParameters.FirstUnpolledNode = decimal.ToInt32(NUpDownFirstUnpolledNode.Value);
                newBusParameters.NumberUnpolledNodes = decimal.ToInt32(NUpDownNumOfUnpolledNodes.Value);
                newBusParameters.SlotTime = decimal.ToInt32(NUpDownSlotTime.Value);
                newBusParameters.MaxResponseDelay = decimal.ToInt32(NUpDownMaxRespDelay.Value);
                newBusParameters.PerDlpduPhlOverhead = decimal.ToInt32(NUpDownDLPDU_PHL_Delay.Value);
                newBusParameters.MinInterPduDelay = decimal.ToInt32(NUpDownMinInter_PDU_Delay.Value);

                // When nothing differs, nothing is written and the server is not restarted. The
                // flag is reused to skip the write block.
                if (iPTM == iNewPTM && iCSI == iNewCSI && oldBusParameters.Equals(newBusParameters))
                {
                    // Example: the spinners show primary time master 20 and clock sync interval 5,
                    // which match the segment, and bus parameters that compare equal to what it
                    // holds. This message is shown, no setter runs and ReStartServer is not
                    // called.
                    lbCfgACmdResult.Text = "Values have not been changed.";
                    bGetNetworkParamsSucceeded = false;
                }
                if (bGetNetworkParamsSucceeded == true)
                {
                    // Example: only slot time changes, from 8 to 10. The primary time master and
                    // clock sync setters are skipped and SetBusParameters runs. If its Description
                    // is null, ReStartServer is called.
                    try
                    {
                        // Setters run in a fixed order: primary time master, then clock sync
                        // interval, then bus parameters. If a later one throws, the earlier ones
                        // have already been applied and no restart happens.
                        if (iPTM != iNewPTM)
                        {
                            // Nothing these two setters return is inspected. Only an exception
                            // from them stops the sequence, and it lands in the catch blocks
                            // below.
                            aSegment.SetPrimaryTimeMaster(iNewPTM);
                        }
                        if (iCSI != iNewCSI)
                        {
                            aSegment.SetClockSyncInterval(iNewCSI);
                        }
                        // oCmdResult stays null when the bus parameters are unchanged. In that
                        // case the else branch still restarts the server, so a change to only the
                        // time master or the sync interval is also put into effect.
                        CmdResult oCmdResult = null;
                        // Compared again rather than reusing the earlier result. Neither object
                        // changes in between, so the outcome matches the earlier comparison.
                        if (oldBusParameters.Equals(newBusParameters) == false)
                        {
                            // The CmdResult is kept so the check below can tell a reported failure
                            // from a success.
                            oCmdResult = aSegment.SetBusParameters(newBusParameters);
                        }
                        // A non-null Description from SetBusParameters is treated as a failure.
                        // The message is shown and the server is not restarted.
                        if (oCmdResult != null && oCmdResult.Description != null)
                        {
                            // Any primary time master or sync interval write made earlier stays in
                            // place. Only the bus write's failure is reported.
                            lbCfgACmdResult.Text = oCmdResult.Description;
                        }
                        else
                        {
                            // The restart outcome goes to the local host page's result label, not
                            // to this page's label. A failed restart with a null Description shows
                            // nothing.
                            oCmdResult = ReStartServer();
                            if (oCmdResult.IsSuccess == true)
                            {
                                // On success nothing is written to this page's own result label,
                                // which was cleared at the start, so that label stays empty.
                                lbLocalHostCfgResult.Text = "Restarted the USB FF HSE Server.";
                            }
                            else if (oCmdResult.Description != null )
                            {
                                // A failed restart with a Description shows it on the local host
                                // page. The earlier writes remain applied either way.
                                lbLocalHostCfgResult.Text = oCmdResult.Description;
                            }
                        }
                    }
                    catch (IOException ioe)
                    {
                        // A failure here can come after some writes have already gone through. The
                        // message is shown, the server is not restarted and the controls are
                        // re-enabled below.
                        lbCfgACmdResult.Text = ioe.Message;
                    }
                    catch (SecurityException se)
                    {
                        lbCfgACmdResult.Text = se.Message;
                    }
                    catch (FieldbusException fbe)
                    {
                        lbCfgACmdResult.Text = fbe.Message;
                    }
                    catch (ArgumentException ae)
                    {
                        lbCfgACmdResult.Text = ae.Message;
                    }
                    catch (System.FormatException fe)
                    {
                        lbCfgACmdResult.Text = fe.Message;
                    }
                    catch (NotSupportedException nse)
                    {
                        lbCfgACmdResult.Text = nse.Message;
                    }
                }
                // Controls are re-enabled here on every path that reached the read step, including
                // write failures and the "unchanged" case, so the user can edit and try again.
                EnableAdvancedCfgPageCtrls(true);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Turns the network parameter spinners and Apply on or off together. Both the busy state
        /// during Apply and the non-local segment case use this.
        /// </summary>
        private void EnableAdvancedCfgPageCtrls(bool enable)
        {
            // Apply ends by calling this with true, but only after CanSetNetworkParameters
            // returned true at its start. That final call therefore does not open editing for a
            // segment that refuses network settings.
            NUpDownPrimaryTimeMaster.Enabled = enable;
            NUpDownClockSyncInterval.Enabled = enable;
            NUpDownFirstUnpolledNode.Enabled = enable;
            NUpDownNumOfUnpolledNodes.Enabled = enable;
            NUpDownSlotTime.Enabled = enable;
            NUpDownMaxRespDelay.Enabled = enable;
            NUpDownDLPDU_PHL_Delay.Enabled = enable;
            NUpDownMinInter_PDU_Delay.Enabled = enable;
            btnCfgAPageApply.Enabled = enable;
        }

        /// <summary>
        /// Sets the same controls as EnableAdvancedCfgPageCtrls. It is driven by whether the
        /// segment allows setting network parameters.
        /// </summary>
        private void EnableAdvancedCfgPageNetworkParamCtrls(bool enable)
        {
            // The refresh ends with this call, while the non-local path and Apply use
            // EnableAdvancedCfgPageCtrls. Both set the same nine controls, so the state left by
            // the last call made is what the user sees.
            NUpDownPrimaryTimeMaster.Enabled = enable;
            NUpDownClockSyncInterval.Enabled = enable;
            NUpDownFirstUnpolledNode.Enabled = enable;
            NUpDownNumOfUnpolledNodes.Enabled = enable;
            NUpDownSlotTime.Enabled = enable;
            NUpDownMaxRespDelay.Enabled = enable;
            NUpDownDLPDU_PHL_Delay.Enabled = enable;
            NUpDownMinInter_PDU_Delay.Enabled = enable;
            btnCfgAPageApply.Enabled = enable;
        }
    }
}
