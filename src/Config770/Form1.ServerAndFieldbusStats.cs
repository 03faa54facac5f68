/*
 * Runs the main window for a local fieldbus HSE service. The constructor sets up four timers,
 * opens a log file that it appends to next to the executable, builds the tree root and starts the
 * service if it isn't already running. Loading checks for a second running copy, clears a
 * link-master registry flag and starts the fieldbus services; a timer then warns once if no device
 * is detected in time. Device add, remove and update events are passed to the UI thread, and
 * removed devices are recorded by suffix. The statistics page fills a list view from the selected
 * segment, either once or every two seconds from a timer that switches itself off while each pass
 * runs. Most handlers share one lock object, and closing clears power-segment flags, disposes the
 * timers and shuts down the fieldbus instance.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Net.Sockets;
using System.IO;

using System.Collections;
using Velledex.FoundationFieldbus;
using Microsoft.Win32;

namespace Config770
{
    
    public partial class Form1 : Form
    {
        private string currentSelectedDeviceType = "";

        /// <summary>
        /// Part of every registry key path written here, so changing this string moves all HSE
        /// Service values to a different key.
        /// </summary>
        public readonly string applicationVersion = "1.0.9";



        //ADDITIONAL USED VARIABLES
        private int hseRepeatTime = 5000;

        private String localHostSuffix = " (USB FF HSE Server)";

        /// <summary>
        /// Both lists hold device ID suffixes as returned by GetDeviceSuffix. The code here only
        /// reads addedDevices, as a filter when a removal is recorded in deletedDevices.
        /// </summary>
        private System.Collections.ArrayList addedDevices = new ArrayList();
        private System.Collections.ArrayList deletedDevices = new ArrayList();

        /// <summary>
        /// System.Timers timers raise Elapsed on a thread-pool thread unless a SynchronizingObject
        /// is set. Only the no-device timer sets one, so the other handlers must pass UI work to
        /// the form themselves, as UpdateFieldbusStatsList does with BeginInvoke.
        /// </summary>
        private System.Timers.Timer noDeviceDetectedTimer = new System.Timers.Timer();
        private System.Timers.Timer monitorBlockIndexTimer = new System.Timers.Timer();
        private System.Timers.Timer fieldbusStatsUpdateTimer = new System.Timers.Timer();
        private System.Timers.Timer serialStatsUpdateTimer = new System.Timers.Timer();
        
        public ArrayList devicesCollection = new ArrayList();

        /// <summary>
        /// Lock shared by most UI handlers and timer callbacks here. C# lock can be re-entered on
        /// the same thread, so a handler holding it can call a method that takes it again, as
        /// OnRegisterLiveListEvent_Click does.
        /// </summary>
        private object SyncRoot = new object();

        /// <summary>
        /// The timers are only set up here, not started. The no-device timer starts in
        /// RegisterLiveListEvent and the statistics timer starts from the Start button.
        /// </summary>
        public Form1()
        {
            // Only the first form built while DefInstance is null registers itself. When the
            // previous form was disposed, GetInstance makes that assignment after construction
            // instead.
            if (DefInstance == null)
            {
                DefInstance = this;
            }

            InitializeComponent();

            // detectedDeviceInterval sets the delay in milliseconds before the no-device warning
            // fires.
            noDeviceDetectedTimer.Interval = detectedDeviceInterval;
            // The warning box is shown on the form's thread, not on a pool thread under the lock.
            noDeviceDetectedTimer.SynchronizingObject = this;
            noDeviceDetectedTimer.Elapsed += new System.Timers.ElapsedEventHandler(NoDeviceDetectedTimer_Elapsed);

            // One-second period, in milliseconds.
            monitorBlockIndexTimer.Interval = 1000;
            monitorBlockIndexTimer.Elapsed += new System.Timers.ElapsedEventHandler(MonitorBlockIndexTimer_Elapsed);

            // Refresh period for the statistics page while polling is on. The serial statistics
            // timer uses the same period.
            fieldbusStatsUpdateTimer.Interval = 2000;
            fieldbusStatsUpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(FieldbusStatsUpdateTimer_Elapsed);

            serialStatsUpdateTimer.Interval = 2000;
            serialStatsUpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(SerialStatsUpdateTimer_Elapsed);

            try
            {
                // The true argument appends to an existing log instead of overwriting it.
                // AutoFlush writes each WriteLine to disk at once, so entries survive a crash.
                if (writer == null)
                {
                    writer = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config770.log"), true);
                    writer.AutoFlush = true;
                }
                // The logging switches are copied from user settings before onLoad starts the
                // fieldbus services.
                Fieldbus.LogMsg = Config770.Properties.Settings.Default.LogMsgsToFile;
                Fieldbus.LogAll = Config770.Properties.Settings.Default.LogAll;
                // The root is both the top of the tree and the node that onClosing empties through
                // RemoveChildrenNode. Selecting it gives the tree a selection from the start.
                rootNode = new TreeNode("Fieldbus Interfaces");
                rootNode.Name = "Fieldbus Interfaces";
                rootNode.ImageIndex = FIELDBUS;
                rootNode.SelectedImageIndex = FIELDBUS;
                DevicesTreeView.Nodes.Add(rootNode);
                DevicesTreeView.SelectedNode = rootNode;
                cBIncludeLocal.Checked = Host.IncludeLocal;
                cBIncludeNetwork.Checked = Host.IncludeNetwork;
                
                // Any failure result from StartServer is discarded here; only a thrown exception
                // reaches the message box below.
                if (Cfg770.Is770ServerRunning() == false)
                    StartServer();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(DateTime.Now.ToString() + " : Form1.CS - Form1() - Exception - " + ex.Message);
            }
        }

        /// <summary>
        /// Returns a CmdResult whose Description explains the outcome. If the service is already
        /// running it returns a note instead of starting it again. If no service path is found, it
        /// returns the empty result with a null Description.
        /// </summary>
        public CmdResult StartServer()
        {
            string path = null;
            CmdResult cmdResult = new CmdResult();

            try
            {
                if (Cfg770.Is770ServerRunning() == true)
                {
                    cmdResult.Description = "USB FF HSE Server is running.";
                    return cmdResult;
                }

                // Default folder passed to Get770ServerPath, which returns the folder to use or
                // null. The executable name is appended directly, so the returned folder has to
                // end with a path separator already.
                path = @"c:\Program Files (x86)\Emerson Process Management\USB Fieldbus Interface\Service";
                path = Cfg770.Get770ServerPath(path);

                if (path != null)
                {
                    path += "770FieldbusService.exe";
                    return Cfg770.Start770Server(path);
                }
            }
            catch (FieldbusException ex)
            {
                cmdResult.Description = "Error: " + ex.Message;
            }
            catch (System.Exception ex)
            {
                cmdResult.Description = "Error: " + ex.Message;
            }

            return cmdResult;     // service failed to start
        }

        /// <summary>
        /// With bModemOn true the user must confirm first, because stopping disconnects every
        /// device on the local host; false stops the service without asking. The not-running and
        /// cancelled cases are reported only through Description, never as exceptions.
        /// </summary>
        public CmdResult StopServer(bool bModemOn = true)
        {
            CmdResult cmdResult = new CmdResult();

            try
            {
                if (Cfg770.Is770ServerRunning() == true)
                {
                    if (bModemOn == true)
                    {
                        if (MessageBox.Show("Stopping the USB FF HSE Server will disconnect " +
                              "all the detected devices from the local host.\n" +
                              "Do you want to continue?",
                              "USB FF HSE Server",
                              MessageBoxButtons.YesNo,
                              MessageBoxIcon.Information) == DialogResult.No)
                        {
                            cmdResult.Description = "Stopping USB FF HSE Server request has been cancelled";
                            return cmdResult;
                        }
                    }
                    return Cfg770.Stop770Server();
                }
                else
                {
                    cmdResult.Description = "Error: USB FF HSE Server is not running.";
                    return cmdResult;
                }
            }
            catch (System.Exception ex)
            {
                cmdResult.Description = "Error: " + ex.Message;
                return cmdResult;
            }
        }

        /// <summary>
        /// While the form is closing, the server restarts without a prompt; at any other time the
        /// user must confirm. Because the method is static, it can only read static state such as
        /// isformClosing.
        /// </summary>
        private static CmdResult ReStartServer()
        {
            CmdResult cmdResult = new CmdResult();

            try
            {
                if (Cfg770.Is770ServerRunning() == true)
                {
                    if (isformClosing == true)
                    {
                        return Cfg770.Restart770Server();
                    }

                    DialogResult dialog = MessageBox.Show("Saved USB FF Configuration changes.\n" +
                        "Restart the USB FF HSE Server in order to " +
                        " to use the new settings.\n\n" +
                        "Warning: Restart will disconnect all the detected devices from the " +
                            " local host.\n" +
                         "Do you want to restart the server?",
                          "Restart USB FF HSE Server",
                          MessageBoxButtons.YesNo,
                          MessageBoxIcon.Information);

                    if (dialog == DialogResult.No)
                    {
                        cmdResult.Description =
                          "Restart USB FF HSE Server request cancelled.";
                        return cmdResult;
                    }
                    return Cfg770.Restart770Server();
                }
                else
                {
                    cmdResult.Description = "Error: USB FF HSE Server is not running.";
                    return cmdResult;
                }
            }
            catch (System.Exception ex)
            {
                cmdResult.Description = "Error: " + ex.Message;
                return cmdResult;
            }
        }
        
        /// <summary>
        /// Writes a per-node value named HSE_SEGMENT_NODE_ADDRESS_ followed by nodeName.
        /// Registry.SetValue creates the key if it is missing and stores an int as a DWORD. Any
        /// error is shown on the default page's result label.
        /// </summary>
        public void SetDefaultVisitorNodeAddress(string nodeName, int value)
        {
            try
            {
                Registry.SetValue(regPath + applicationVersion + "\\HSE Service",
                     "HSE_SEGMENT_NODE_ADDRESS_" + nodeName, value);
            }
            catch (Exception ex)
            {
                lbDefaultPageCmdResult.Text = DateTime.Now.ToString() + " : Form1.CS - SetDefaultVisitorNodeAddress() " + ex.Message;
            }           
        }


		
		
		/// <summary>
		/// Writes exactly the same key, name and value as the overload above.
		/// </summary>
		public void SetDefaultVisitorNodeAddressFor64Bit(string nodeName, int value)
        {
            try
            {
                Registry.SetValue(regPath + applicationVersion + "\\HSE Service",
                                  "HSE_SEGMENT_NODE_ADDRESS_" + nodeName, value);
            }
            catch (Exception ex)
            {
                lbDefaultPageCmdResult.Text = DateTime.Now.ToString() + " : Form1.CS - SetDefaultVisitorNodeAddressFor64Bit() "+ ex.Message;
            }
        }

        
        //just as fail safe in case of dynamic segment call is not working for setting the value
        public void SetDefaultVisitorNodeAddress()
        {
            try
            {
                // Writes the fixed value 252 under the name without a suffix, as a DWORD.
                Registry.SetValue(regPath + applicationVersion + "\\HSE Service",
                    "HSE_SEGMENT_NODE_ADDRESS", 252);
            }
            catch (Exception ex)
            {
                lbDefaultPageCmdResult.Text = DateTime.Now.ToString() + " : Form1.CS - SetDefaultVisitorNodeAddress() " + ex.Message;
            }
        }


        //just as fail safe in case of dynamic segment call is not working for setting the value
        public void SetDefaultVisitorNodeAddressFor64Bit()
        {
            try
            {
                Registry.SetValue(regPath + applicationVersion + "\\HSE Service", 
                    "HSE_SEGMENT_NODE_ADDRESS", 252);
            }
            catch (Exception ex)
            {
                lbDefaultPageCmdResult.Text = DateTime.Now.ToString() + " : Form1.CS - SetDefaultVisitorNodeAddressFor64Bit() " + ex.Message;
            }
        }

        /// <summary>
        /// Registry.SetValue stores a bool through its string form, so the value is written as the
        /// text False rather than a number. Unlike the methods around it, errors here go to the log
        /// file and not the label, because onLoad calls this before the user sees the page.
        /// </summary>
        public void SetLinkMasterFalse()
        {
            try
            {
                Registry.SetValue(regPath + applicationVersion + "\\HSE Service",
                                  "HSE_SEGMENT_LINK_MASTER", false);
            }
            catch (Exception ex)
            {
                writer.WriteLine(DateTime.Now.ToString() + " : Form1.CS - SetLinkMasterFalse() " + ex.Message);
            }
        }
        

        public void SetLinkMasterFalseFor64Bit()
        {
            try
            {
                Registry.SetValue(regPath + applicationVersion + "\\HSE Service",
                                  "HSE_SEGMENT_LINK_MASTER", false);
            }
            catch (Exception ex)
            {
                lbDefaultPageCmdResult.Text = DateTime.Now.ToString() + " : Form1.CS - SetLinkMasterFalseFor64Bit() " + ex.Message;
            }
        }

        /// <summary>
        /// Writes bValue only when the current value reads as true. GetValue returns the false
        /// default when the value is missing and null when the key is missing; Convert.ToBoolean
        /// turns null into false. So absent entries are never created. Stored text that isn't a
        /// boolean throws FormatException, which the catch below reports.
        /// </summary>
        public void SetBoolValueAsFalse(string valueName, bool bValue)
        {
            try
            {
                if (Convert.ToBoolean(Registry.GetValue(regPath + applicationVersion + "\\HSE Service",
                                  valueName, false)) == true)
                {
                    Registry.SetValue(regPath + applicationVersion + "\\HSE Service",
                                      valueName, bValue);
                }
            }
            catch (Exception ex)
            {
                lbDefaultPageCmdResult.Text = DateTime.Now.ToString() + " : Form1.CS - SetBoolValueAsFalse(" +
                                              valueName + ", " + bValue.ToString() +") " + ex.Message;
            }
        }

        /// <summary>
        /// Returns the text between the first and second hyphen, or null when there is no hyphen.
        /// For example, "ABC-12-X" gives "12" and "ABC-" gives "". A null input throws; the catch
        /// writes the label and returns null.
        /// </summary>
        public string GetDeviceSuffix(string completeString)
        {
            string suffixNumber = null;
            try
            {  
                if (completeString.IndexOf('-') > -1)
                {
                    suffixNumber = completeString.Split('-')[1];
                }
                return suffixNumber;
            }
            catch (Exception ex)
            {
                lbDefaultPageCmdResult.Text = DateTime.Now.ToString() + " : Form1.CS - GetDeviceSuffix(" + completeString + ") " + ex.Message;
                return suffixNumber;
            }
        }

        #region DeviceChanged, Close, ClearList,

        /// <summary>
        /// If the event already arrives on the UI thread, the handlers run directly. Otherwise they
        /// are queued with BeginInvoke, which returns without waiting. In both branches, the
        /// deletedDevices bookkeeping runs at once on the calling thread, possibly before the
        /// queued handler has run.
        /// </summary>
        public void DeviceChanged(object src, LiveListEventArgs changedArgs)
        {
            string deviceSuffix = GetDeviceSuffix(changedArgs.ChangedDevice.DeviceId);

            // Once onClosing has set bStopped, further live-list events are ignored, so nothing is
            // queued on a form that is shutting down.
            if (bStopped == true)
                return;

            if (this.InvokeRequired == false)
            {
                if (changedArgs.Change == ChangeType.DeviceAdded)
                {
                    HAddDevice(changedArgs.ChangedDevice);
                }
                else if (changedArgs.Change == ChangeType.DeviceRemoved)
                {
                    HDisconnectedDevice(changedArgs.ChangedDevice);
                    // A suffix already listed as added is not recorded as deleted, and a suffix is
                    // never added twice.
                    if (!deletedDevices.Contains(deviceSuffix) && !addedDevices.Contains(deviceSuffix))
                    {
                        deletedDevices.Add(deviceSuffix);
                    }
                }
                else if (changedArgs.Change == ChangeType.DeviceUpdated)
                {
                    HUpdateDevice(changedArgs.ChangedDevice);
                }
            }
            else
            {
                if (changedArgs.Change == ChangeType.DeviceAdded)
                {
                    // BeginInvoke needs the form's window handle to exist, so this branch depends
                    // on the form having been created.
                    this.BeginInvoke(new HandlerUpdateDevice(this.HAddDevice),
                                    changedArgs.ChangedDevice);
                }
                else if (changedArgs.Change == ChangeType.DeviceRemoved)
                {
                    this.BeginInvoke(new HandlerUpdateDevice(this.HDisconnectedDevice),
                                        changedArgs.ChangedDevice);
                    if (!deletedDevices.Contains(deviceSuffix) && !addedDevices.Contains(deviceSuffix))
                    {
                        deletedDevices.Add(deviceSuffix);
                    }
                }
                else if (changedArgs.Change == ChangeType.DeviceUpdated)
                {
                    this.BeginInvoke(new HandlerUpdateDevice(this.HUpdateDevice),
                                        changedArgs.ChangedDevice);
                }
            }
        }

        /// <summary>
        /// Lets outside code run the closing shutdown. The null arguments are never read by
        /// onClosing.
        /// </summary>
        public void onClose()
        {
            onClosing(null, null);
        }

        public bool IsClosing()
        {
            return bStopped;
        }

        /// <summary>
        /// Both flags are set before the lock is taken, so DeviceChanged drops events and
        /// ReStartServer restarts without a prompt from this point on. Under the lock, the method
        /// clears each set power-segment flag, switches off and disposes all four timers, disposes
        /// the fieldbus instance and empties the tree.
        /// </summary>
        private void onClosing(Object sender, FormClosingEventArgs e)
        {
            try
            {
                bStopped = true;
                isformClosing = true;
                lock (SyncRoot)
                {
                    // Cfg770.devicesList holds device suffixes. For each one, HSE_POWER_SEGMENT_
                    // plus the suffix is reset to false only if it currently reads as true.
                    foreach (string deviceSuffixNumber in Cfg770.devicesList)
                    {
                        SetBoolValueAsFalse("HSE_POWER_SEGMENT_" +deviceSuffixNumber, false);
                    }

                    // Each timer is disabled before Dispose. An Elapsed event already queued on a
                    // pool thread can still run afterwards; it then waits on this lock.
                    if (noDeviceDetectedTimer.Enabled)
                    {
                        noDeviceDetectedTimer.Enabled = false;
                    }
                    noDeviceDetectedTimer.Dispose();

                    if (monitorBlockIndexTimer.Enabled)
                    {
                        monitorBlockIndexTimer.Enabled = false;
                    }
                    monitorBlockIndexTimer.Dispose();

                    if (fieldbusStatsUpdateTimer.Enabled)
                    {
                        fieldbusStatsUpdateTimer.Enabled = false;
                    }
                    fieldbusStatsUpdateTimer.Dispose();

                    if (serialStatsUpdateTimer.Enabled)
                    {
                        serialStatsUpdateTimer.Enabled = false;
                    }
                    serialStatsUpdateTimer.Dispose();

                    Fieldbus.Instance.Dispose();
                    RemoveChildrenNode(rootNode);
                }
            }
            catch (SocketException ex)
            {
                writer.WriteLine(DateTime.Now.ToString() + " : Form1.CS - onClosing() - SocketException - " + ex.Message);
            }
        }

        /// <summary>
        /// Empties every list on the device pages. ClearFieldbusStatsList goes through
        /// ClearListViewItems, which also switches off the monitor-block timer.
        /// </summary>
        private void ClearListItems()
        {
            ClearBlockIndexAttrList();
            ClearVfdIndexAttrList();
            ClearViewIndexList();
            ClearMonitorIndexList();
            ClearFieldbusStatsList();
            ClearSerialStatsList();
        }

        /// <summary>
        /// Items are copied into an array before their tags are cleaned up, then the view is
        /// cleared in one call. Each ListItemAttr tag has its Node reference set to null, so
        /// removed rows no longer point at tree nodes.
        /// </summary>
        private void ClearEditableViewList(EditableListView elv)
        {
            lock (SyncRoot)
            {
                int itemNumber = elv.Items.Count;
                if (itemNumber > 0)
                {
                    ListViewItem[] lvItems = new ListViewItem[itemNumber];
                    elv.Items.CopyTo(lvItems, 0);
                    for (int i = 0; i < lvItems.Length; i++)
                    {
                        if (lvItems[i].Tag != null)
                        {
                            ((ListItemAttr)lvItems[i].Tag).Node = null;
                            lvItems[i].Tag = null;
                        }
                    }
                    elv.Items.Clear();
                }
            }
        }

        /// <summary>
        /// Drops each item's Tag before clearing. Even when the list is already empty, this also
        /// switches off the monitor-block timer so its index registration starts over.
        /// </summary>
        private void ClearListViewItems(ListView lvListview)
        {
            lock (SyncRoot)
            {
                int itemNumber = lvListview.Items.Count;

                if (itemNumber > 0)
                {
                    ListViewItem[] lvItems = new ListViewItem[itemNumber];
                    lvListview.Items.CopyTo(lvItems, 0);

                    for (int i = 0; i < lvItems.Length; i++)
                    {
                        lvItems[i].Tag = null;
                    }
                    lvListview.Items.Clear();
                }

                // Need to restart register monitor block index
                if (monitorBlockIndexTimer.Enabled)
                {
                    monitorBlockIndexTimer.Enabled = false;
                }
            }
        }

        #endregion DeviceChanged, Close, ClearList,

        /// <summary>
        /// Enable/Disable the panel controls during the server changes
        /// </summary>
        /// <param name="bEnable">true - Enable, false - Disable</param>
        private void EnableDefaultPanelCtls(bool bEnable)
        {
            // Refresh repaints the status strip at once, so the wait message appears before the
            // blocking work that follows keeps the UI thread busy.
            lock (SyncRoot)
            {
                if (bEnable == false)
                {
                    ProgresstoolStripStatusLabel.Text = 
                        "Retrieving devices and please wait...";
                    ProgressStatusStrip.Refresh();
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    ProgresstoolStripStatusLabel.Text = "";
                }
            }
        }

        /// <summary>
        /// Creates a new Form1 when none exists or the last one was disposed. Example: if the old
        /// form is disposed, DefInstance is not null, so the constructor leaves it alone and the
        /// assignment here replaces it.
        /// </summary>
        public static Form1 GetInstance
        {
            get
            {
                // force the panel form1 to be recreated if disposed
                if ((DefInstance == null) || DefInstance.IsDisposed)
                {
                    DefInstance = new Form1();
                }
                return DefInstance;
            }

            set
            {
                DefInstance = value;
            }
        }

        /// <summary>
        /// Runs the load steps outside the Load event and reports through Description. An empty
        /// Description means the form is still alive after onLoad.
        /// </summary>
        public CmdResult onLoadForm1()
        {
            CmdResult cmdResult = new CmdResult();
            
            // exit application for multiple instances
            onLoad(null, null);

            // onLoad disposes the form when another instance is found, so IsDisposed is the signal
            // used here. DefInstance is read directly: GetInstance would replace a disposed form.
            if (DefInstance.IsDisposed)
                cmdResult.Description = "Another instance of the application is already running. Or failed to register the LiveList event.";
            else
                cmdResult.Description = "";
            return cmdResult;
        }

        private void onLoad(Object sender, EventArgs e)
        {
            // Counts processes named Config770 or Config770.vshost. The current process is one of
            // them, so a count above one means another copy is running.
            System.Diagnostics.Process [] lstRunningProc = System.Diagnostics.Process.GetProcessesByName("Config770.vshost"); 
            System.Diagnostics.Process [] lstRunningProc1 = System.Diagnostics.Process.GetProcessesByName("Config770"); 

            if (lstRunningProc.Length > 1 || lstRunningProc1.Length > 1) 
            { 
                System.Windows.Forms.MessageBox.Show("Another instance of the application is already running!!!"); 
                // GetInstance returns DefInstance, normally this form. Disposing it is the signal
                // that onLoadForm1 checks, and the return skips the rest of setup.
                GetInstance.Dispose(); 
                return;
            } 
            
            try
            {
                AddSystemMenuItems();
            }
            catch (EntryPointNotFoundException)
            {
                // user32's menu calls are absent outside Windows, and the About entry with them.
            }

            // The link-master flag is cleared before the fieldbus services are started below.
            SetLinkMasterFalse();

            RegisterLiveListEvent();
        }

        /// <summary>
        /// Adds a separator and an About entry to the window's system menu through the Win32 menu
        /// calls. The window handle is passed as an int to match their declared signatures.
        /// </summary>
        private void AddSystemMenuItems()
        {
            int dwSysMenuID = GetSystemMenu(this.Handle.ToInt32(), 0);
            AppendMenu(dwSysMenuID, MF_SEPARATOR, 0, null);
            AppendMenu(dwSysMenuID, MF_STRING, AboutBoxMenuItem, "About");
        }

        /// <summary>
        /// Base processing runs first. A system-menu command whose WParam equals AboutBoxMenuItem
        /// then opens the About box; all other system commands pass through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == AboutBoxMenuItem)
                {
                    MenuAbout_Click(this, EventArgs.Empty);
                }
            }
        }

        private void MenuAbout_Click(Object sender, EventArgs e)
        {
            // The modal About dialog is shown while SyncRoot is held, so timer callbacks waiting
            // on the lock are blocked until it closes.
            lock (SyncRoot)
            {
                AboutBox aboutBox = new AboutBox();
                aboutBox.ShowDialog();
            }
        }

        private void OnDefaultPageClearMsg_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                lbDefaultPageCmdResult.Text = "";
            }
        }

        #region Register a device Changed event

        /// <summary>
        /// The flag makes services start only once. It is set only after StartServices returns, so
        /// a failed start leaves it false and the register button can try again. Failures go to the
        /// log file, not the screen.
        /// </summary>
        private void RegisterLiveListEvent()
        {
            try
            {
                if (bRegisteredLiveListEvent == false)
                {
                    Fieldbus.Instance.StartServices();
                    bRegisteredLiveListEvent = true;
                    lock (SyncRoot)
                    {
                        // The no-device countdown begins only once services are running, measured
                        // from this call.
                        noDeviceDetectedTimer.Start();
                    }
                }
            }
            catch (FieldbusException ex)
            {
                writer.WriteLine(DateTime.Now.ToString() + " : Form1.CS - RegisterLiveListEvent() - fieldbusException - " + ex.Message);
            }
            catch (System.Exception ex)
            {
                writer.WriteLine(DateTime.Now.ToString() + " : Form1.CS - RegisterLiveListEvent() - " + ex.Message);
            }
        }

 

        /// <summary>
        /// RegisterLiveListEvent takes SyncRoot again inside; this works because the same thread
        /// already holds it.
        /// </summary>
        private void OnRegisterLiveListEvent_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                RegisterLiveListEvent();
            }
        }

        #endregion Register the device changed event

        #region NoDeviceDetected timer control

        /// <summary>
        /// Runs on the form's thread because of SynchronizingObject. Switching the timer off first
        /// means one warning per Start. The warning appears only while the service is running.
        /// </summary>
        private void NoDeviceDetectedTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (SyncRoot)
            {
                noDeviceDetectedTimer.Enabled = false;

                try
                {
                    if (Cfg770.Is770ServerRunning() == true)
                    {
                        MessageBox.Show("No Device detected.\n " +
                            "Please check your device connections, power connection, and/or USB FF Server status.",
                            "USB FF Interface",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
                catch (System.Exception ex)
                {
                    lbDefaultPageCmdResult.Text = DateTime.Now.ToString() + " : Form1.CS - NoDeviceDetectedTimer_Elapsed() - " + ex.Message;
                }
            }
        }

        #endregion

        #region Control element events

        /// <summary>
        /// The buttons on both pages switch to the running state when StartServer succeeds. They
        /// also switch when it fails with a null Description, as when no service path was found,
        /// because then the else branch runs.
        /// </summary>
        private void OnDefaultPageStartServer_Click(Object sender, EventArgs e)
        {
            try
            {
                if (Cfg770.Is770ServerRunning() == false)
                {
                    CmdResult cmdRes = StartServer();
                    if (cmdRes.IsSuccess == false && cmdRes.Description != null)
                    {
                        ProgresstoolStripStatusLabel.Text = cmdRes.Description;
                    }
                    else
                    {
                        btnDefaultPageStartServer.Enabled = false;
                        btnDefaultPageStopServer.Enabled = true;

                        btnLocalHostCfgStartServer.Enabled = false;
                        btnLocalHostCfgStopServer.Enabled = true;
                    }
                }
                else
                {
                    MessageBox.Show("USB FF HSE Server is running.",
                        "USB FF Interface",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message,
                    "Start USB FF HSE Server",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        #endregion

        /// <summary>
        /// Resets the page for the selected segment. Only a segment on a local host with a non-zero
        /// address gets enabled controls and a one-off fill. Address zero shows Uninitialized, and
        /// a remote host leaves the status empty with the controls off. Show All is unchecked each
        /// time, so the first fill uses the short view.
        /// </summary>
        private void UpdateFieldbusStatsPage()
        {
            lock (SyncRoot)
            {
                ClearFieldbusStatsList();
                lbFieldbusStatsPageSegStatus.Text = "";

                Segment segment = GetSelectedSegment();
                if (segment == null)
                {
                    lbFieldbusStatsPageSegName.Text = "";
                    lbFieldbusStatsCmdResults.Text =
                        "Failed getting the selected Segment. It may be in disconnected state.";
                    return;
                }

                lbFieldbusStatsCmdResults.Text = "";
                try
                {
                    lbFieldbusStatsPageSegName.Text = segment.Name;
                    cbFieldbusStatsPageShowAll.Checked = false;

                    if (((Host)segment.Parent).IsLocal)
                    {
                        if (segment.Address != 0)
                        {
                            lbFieldbusStatsPageSegStatus.Text = "Initialized";
                            EnableFieldbusStatsPageCtrls(true);
                            // Stop stays disabled because polling hasn't started yet.
                            btnFieldbusStatsStop.Enabled = false;
                            UpdateFieldbusStatsList(segment);
                        }
                        else
                        {
                            lbFieldbusStatsPageSegStatus.Text = "Uninitialized";
                            EnableFieldbusStatsPageCtrls(false);
                        }
                    }
                    else
                    {
                        EnableFieldbusStatsPageCtrls(false);
                    }
                }
                catch (System.IO.IOException ex)
                {
                    lbFieldbusStatsCmdResults.Text = ex.Message;
                }
                catch (FieldbusException ex)
                {
                    lbFieldbusStatsCmdResults.Text = ex.Message;
                }
                catch (ArgumentException ex)
                {
                    lbFieldbusStatsCmdResults.Text = ex.Message;
                }
                catch (FormatException ex)
                {
                    lbFieldbusStatsCmdResults.Text = ex.Message;
                }
                catch (NotSupportedException ex)
                {
                    lbFieldbusStatsCmdResults.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// Stop is only ever turned off here, never on. The Start handler and the resume path in
        /// the reset handler turn it on.
        /// </summary>
        private void EnableFieldbusStatsPageCtrls(bool enable)
        {
            btnFieldbusStatsResetCount.Enabled = enable;
            btnFieldbusStatsStart.Enabled = enable;
            cbFieldbusStatsPageShowAll.Enabled = enable;
            if (enable == false)
            {
                btnFieldbusStatsStop.Enabled = enable;
            }
        }

        private void ClearFieldbusStatsList()
        {
            ClearListViewItems(lvFieldbusStats);
        }
          

        /// <summary>
        /// Pauses polling during the reset and clears the counters on the device. Then it either
        /// refreshes once, when polling was off, or resumes polling.
        /// </summary>
        private void OnFieldbusStatsResetCount_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                Boolean bUpdateTimerEnabled = fieldbusStatsUpdateTimer.Enabled;
                if (bUpdateTimerEnabled)
                {
                    fieldbusStatsUpdateTimer.Enabled = false;

                }

                Segment segment = GetSelectedSegment();
                if (segment == null)
                {
                    lbFieldbusStatsCmdResults.Text =
                        "Failed getting the selected Segment. It may be in disconnected state.";
                    return;
                }

                EnableFieldbusStatsPageCtrls(false);
                Cursor = Cursors.WaitCursor;

                string errMsg = null;
                string errMsgPostfix = "\nShow Fieldbus Statistics error.";
                try
                {
                    if (((Host)segment.Parent).IsLocal && segment.Address != 0)
                    {
                        segment.ClearFieldbusStatistic();
                        // When polling resumes, the next tick refills the list, so it is filled
                        // directly only when polling was off.
                        if (bUpdateTimerEnabled == false)
                        {
                            UpdateFieldbusStatsList(segment);
                        }
                    }
                    else
                    {
                        lbFieldbusStatsCmdResults.Text = "Selected Segment's parent is not a Local Host device.";
                    }
                }
                catch (ArgumentException ex)
                {
                    errMsg = ex.Message + errMsgPostfix;
                }
                catch (FieldbusException ex)
                {
                    errMsg = ex.Message + errMsgPostfix;
                }
                catch (NotSupportedException ex)
                {
                    errMsg = ex.Message + errMsgPostfix;
                }
                catch (System.IO.IOException ex)
                {
                    errMsg = ex.Message + errMsgPostfix;
                }

                Cursor = Cursors.Default;
                btnFieldbusStatsResetCount.Enabled = true;
                cbFieldbusStatsPageShowAll.Enabled = true;

                if (errMsg != null)
                {
                    lbFieldbusStatsCmdResults.Text = errMsg;
                }

                // Polling resumes only if it was on before and no error occurred. Otherwise Start
                // is re-enabled and Stop stays off from the earlier
                // EnableFieldbusStatsPageCtrls(false) call.
                if (bUpdateTimerEnabled && errMsg == null)
                {
                    fieldbusStatsUpdateTimer.Enabled = true;
                    btnFieldbusStatsStart.Enabled = false;
                    btnFieldbusStatsStop.Enabled = true;
                }
                else
                {
                    btnFieldbusStatsStart.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Only starts the timer. The first refresh comes one interval later, on a pool thread.
        /// </summary>
        private void OnFieldbusStatsStart_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                btnFieldbusStatsStop.Enabled = true;
                btnFieldbusStatsStart.Enabled = false;

                lbFieldbusStatsCmdResults.Text =
                    "Show current Fieldbus Statistics.  Press 'Stop' button " +
                    "to stop the process.";
                fieldbusStatsUpdateTimer.Start();
            }
        }

        private void OnFieldbusStatsStop_Click(Object sender, EventArgs e)
        {
            StopUpdateFieldbusStats("Stopped updating current Fieldbus Statistics.");
        }

        /// <summary>
        /// A null msg keeps whatever error text the failed update already wrote to the label.
        /// </summary>
        private void StopUpdateFieldbusStats(string msg)
        {
            lock (SyncRoot)
            {
                Cursor = Cursors.WaitCursor;

                btnFieldbusStatsStop.Enabled = false;
                btnFieldbusStatsStart.Enabled = true;

                fieldbusStatsUpdateTimer.Stop();
                if (msg != null)
                {
                    lbFieldbusStatsCmdResults.Text = msg;
                }

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// While polling, the toggle takes effect on the next tick instead: the row-count check
        /// there finds a mismatch and rebuilds the list.
        /// </summary>
        private void OnFieldbusStatsShowAll_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                if (fieldbusStatsUpdateTimer.Enabled == false)
                {
                    Segment segment = GetSelectedSegment();
                    if (segment == null)
                    {
                        lbFieldbusStatsCmdResults.Text =
                            "Failed getting the selected Segment. It may be in disconnected state.";
                        return;
                    }
                    EnableFieldbusStatsPageCtrls(false);
                    Cursor = Cursors.WaitCursor;
                    UpdateFieldbusStatsList(segment);
                    EnableFieldbusStatsPageCtrls(true);
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread; the method it calls passes the work to the UI thread.
        /// </summary>
        private void FieldbusStatsUpdateTimer_Elapsed(Object sender, 
                                        System.Timers.ElapsedEventArgs e)
        {
            UpdateFieldbusStatsList();
        }

        private delegate void DataUpdateTimerFiredDelegate();

        // This method updates the segment statistics and communication diagnostics
        private void UpdateFieldbusStatsList()
        {
            // Called from a pool thread, it takes the lock, posts itself to the list view's thread
            // and returns, releasing the lock; the posted call runs again on the UI thread. The
            // timer is off while a pass runs and is switched back on only after a successful pass,
            // so slow device reads never overlap.
            lock (SyncRoot)
            {
                if (lvFieldbusStats.InvokeRequired)
                {
                    lvFieldbusStats.BeginInvoke(new DataUpdateTimerFiredDelegate(UpdateFieldbusStatsList));
                    return;
                }

                // A tick that arrives after Stop, or after another pass has already switched the
                // timer off, does nothing.
                if (fieldbusStatsUpdateTimer.Enabled == false)
                {
                    return;
                }

                fieldbusStatsUpdateTimer.Enabled = false;
                Segment segment = GetSelectedSegment();
                if (segment == null)
                {
                    lbFieldbusStatsCmdResults.Text =
                        "Failed getting the selected Segment. It may be in disconnected state.";
                    return;
                }

                if (((Host)segment.Parent).IsLocal && segment.Address != 0)
                {
                    if (UpdateFieldbusStatsList(segment))
                    {
                        fieldbusStatsUpdateTimer.Enabled = true;
                    }
                    else
                    {
                        StopUpdateFieldbusStats(null);
                    }
                }
                else
                {
                    lbFieldbusStatsCmdResults.Text = "Selected Segment's parent is not a Local Host device.";
                }
            }
        }

        /// <summary>
        /// Fetches both statistics sets. It builds the rows when the list is empty or has the wrong
        /// row count; otherwise it updates their values by row name. It returns false when a row is
        /// missing or a caught error occurs, which makes the polling caller stop.
        /// </summary>
        private bool UpdateFieldbusStatsList(Segment segment)
        {
            bool bRetOn = true;

            string errMsg = null;
            string errMsgPostfix = "\nGet Fieldbus Statistics error.";
            try
            {
                if (segment != null && ((Host)segment.Parent).IsLocal && segment.Address != 0)
                {
                    DiagnosticsEntry[] fieldbusStats = segment.GetFieldbusStatistic();
                    MMeWireStatistics[] mmeWireStats = segment.GetMmeWireStatistics();

                    int i, j;
                    bool bAdd = false;
                    bool bShowAll = cbFieldbusStatsPageShowAll.Checked;

                    int itemsCount = lvFieldbusStats.Items.Count;

                    // Expected serial rows are one value row per data entry plus one blank
                    // separator per wire block. For example, 2 blocks of 4 entries give 2*4+2 =
                    // 10. Every block is counted as having as many entries as the first block.
                    int serialMetrixStatsCount = mmeWireStats.Length * mmeWireStats[0].DataEntries.Length +
                                                 mmeWireStats.Length;
                    // The expected total is the full diagnostics count with Show All, or
                    // DEFAULT_DISPLAY_FIELDBUS_STATISTICS_ENTRIES without it, plus the serial
                    // count. Example: with 3 short rows and 10 serial rows, a list of 13 is
                    // updated in place, while any other count is cleared and rebuilt.
                    if (itemsCount == 0)
                    {
                        bAdd = true;
                    }
                    else if ((bShowAll ? fieldbusStats.Length + serialMetrixStatsCount
                                        : DEFAULT_DISPLAY_FIELDBUS_STATISTICS_ENTRIES + serialMetrixStatsCount) !=
                                        itemsCount)
                    {
                        ClearFieldbusStatsList();
                        bAdd = true;
                    }

                    // Display each segment statistics and communication diagnostics
                    if (bShowAll)
                    {
                        for (i = 0; i < fieldbusStats.Length; i++)
                        {
                            if (UpdateFieldbusStatsListItem(fieldbusStats[i].Tag, fieldbusStats[i].Value,bAdd) == false)
                            {
                                bRetOn = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                       // Comms Errors
                        if (fieldbusStats.Length < 7)
                        {
                            // Reading entry 5 needs at least six entries; below seven, the method
                            // reports an error instead of showing a partial view.
                            errMsg = "Error: Fieldbus Statistics returns invalid " +
                                      "number of diagnostics entries." + errMsgPostfix;
                        }
                        else
                        {
                            // Only entries 0, 1 and 5 are shown in the short view, so these rows
                            // must stay DEFAULT_DISPLAY_FIELDBUS_STATISTICS_ENTRIES in number, as
                            // the row-count check above expects. Each later update is skipped
                            // once one fails, so a missing row stops the pass early.
                            if ((UpdateFieldbusStatsListItem(fieldbusStats[0].Tag, fieldbusStats[0].Value, bAdd)) == false)
                            {
                                bRetOn = false;
                            }

                            if (bRetOn == true && (UpdateFieldbusStatsListItem(fieldbusStats[1].Tag, fieldbusStats[1].Value, bAdd)) == false)
                            {
                                bRetOn = false;
                            }

                            if (bRetOn == true && (UpdateFieldbusStatsListItem(fieldbusStats[5].Tag, fieldbusStats[5].Value, bAdd)) == false)
                            {
                                bRetOn = false;
                            }
                        }
                    }

                    // Serial Error Metrix Statistics
                    if (bRetOn == true)
                    {
                        // Blank separator rows have no Name, so update mode never looks them up;
                        // they are only added while the list is being built.
                        ListViewItem newItem = null;

                        // Add group serial matrix stat empty line
                        if (bAdd == true)
                        {
                            newItem = new ListViewItem("");
                            lvFieldbusStats.Items.Add(newItem);
                        }

                        for (i = 0; i < mmeWireStats.Length; i++)
                        {
                            // One blank separator comes before each block: the first is added
                            // before the loop, and one is added here for each later block.
                            if (i > 0 && bAdd == true)
                            {
                                newItem = new ListViewItem("");
                                lvFieldbusStats.Items.Add(newItem);
                            }

                            for (j = 0; j < mmeWireStats[i].DataEntries.Length; j++)
                            {
                                DiagnosticsEntry dataEntry = mmeWireStats[i].DataEntries[j];

                                if ((UpdateFieldbusStatsListItem(dataEntry.Tag, dataEntry.Value, bAdd)) == false)
                                {
                                    bRetOn = false;
                                    // break leaves only the inner loop. Later blocks are still
                                    // processed, but bRetOn stays false.
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    errMsg = "Selected Segment's parent is not a Local Host device." + errMsgPostfix;
                }
            }
            catch (ArgumentException ex)
            {
                errMsg = ex.Message + errMsgPostfix;
            }
            catch (FieldbusException ex)
            {
                errMsg = ex.Message + errMsgPostfix;
            }
            catch (NotSupportedException ex)
            {
                errMsg = ex.Message + errMsgPostfix;
            }
            catch (System.IO.IOException ex)
            {
                errMsg = ex.Message + errMsgPostfix;
            }

            // A caught error overrides a true result, so the polling caller stops.
            if (errMsg != null)
            {
                lbFieldbusStatsCmdResults.Text = errMsg;
                bRetOn = false;
            }

            return bRetOn;
        }

        /// <summary>
        /// In add mode, it appends a row whose Name is the tag, so update mode can find it later
        /// with Items[itemName]. In update mode, it rewrites the value only when it differs and
        /// leaves the row untouched otherwise.
        /// </summary>
        private bool UpdateFieldbusStatsListItem(string itemName, string value, bool bAdd)
        {
            ListViewItem existingItem = null;

            if (bAdd == true)
            {
                existingItem = new ListViewItem(itemName);
                existingItem.Name = itemName;
                existingItem.SubItems.Add(value);
                lvFieldbusStats.Items.Add(existingItem);
                return true;
            }
            else
            {
                // The string indexer returns null when no row has that Name, for example when a
                // tag changed between passes.
                existingItem = lvFieldbusStats.Items[itemName];

                if (existingItem != null)
                {
                    if (existingItem.SubItems[1].Text.Equals(value) == false)
                    {
                        existingItem.SubItems[1].Text = value;
                    }
                    return true;
                }

                // A missing row reports its tag and returns false, which ends the short-view pass
                // and marks the whole update as failed.
                lbFieldbusStatsCmdResults.Text = "Can't find " + itemName + " in the list.";
            }
            return false;
        }
    }
}
