/*
 * Implements two device tabs of the main form: a monitor list of block parameters that a timer
 * polls and can append to a log file, and a VFD index panel that reads one object dictionary entry
 * into an editable list and writes edited rows back. For monitoring, rows are added from a block
 * and index, and Start begins the timer. Each tick rereads every row on the UI thread, and any
 * error or Stop ends polling. On the VFD side, a read records the index, hex mode and VFD choice
 * in shared fields, and a later write compares them with the current controls before it writes.
 * Handlers take the SyncRoot lock, so device calls from buttons and timer ticks do not interleave.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using Velledex.FoundationFieldbus;


namespace Config770
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds one row per value for the chosen block parameter index: one row for a simple
        /// parameter, or one row per child for an array or record. Each row stores its Parameter in
        /// Tag so the timer can reread it later. Failures are reported through CmdMsg and the
        /// result label instead of being thrown.
        /// </summary>
        private void OnMonitorAddIndex_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                // With no selected device, the method returns before any control is disabled, so
                // the page stays usable.
                Device selDevice = GetSelectedDevice();
                if (selDevice == null)
                {
                    this.lbMonitorCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                    return;
                }

                // bSuccess gates each later step, so the first failure skips the rest and its
                // message is the one shown.
                bool bSuccess = true;
                this.lbMonitorCmdResult.Text = "";
                // Start stays disabled while the device is read, so polling cannot begin against a
                // half-built list.
                this.btnMonitorStart.Enabled = false;
                EnableMonitorPageCtls(false);
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Read block index from the panel
                Int32 index = Decimal.ToInt32(this.NUpDownMonitorBlockIndex.Value);

                // Read block name from the combo box. With no block selected the name stays null.
                int itemIndex = this.comboBoxBlockName.SelectedIndex;
                // SelectedIndex is -1 when nothing is chosen, and the null name that results is
                // rejected just below.
                String itemName = itemIndex < 0 ? null : this.comboBoxBlockName.Items[itemIndex].ToString();

                // The tag is appended only to exception messages; the other failures replace
                // CmdMsg on their own.
                String ErrMsgTag = "\nAdd monitor Block Index error.";
                String CmdMsg = "Add Monitor Block Index successfully";

                // Find the block under the selected device
                Block selBlock = null;
                if (itemName == null)
                {
                    CmdMsg = "Failed to get block name in combo box.";
                    bSuccess = false;
                }

                try
                {
                    if (bSuccess)
                    {
                        // The block is looked up by the name shown in the combo box, within the
                        // selected device only.
                        selBlock = selDevice.FindBlock(itemName);
                        if (selBlock == null)
                        {
                            CmdMsg = "Failed to add block index. Cannot find the block under " + selDevice.Name;
                            bSuccess = false;
                        }
                    }

                    // If the index is invalid, display an error message.
                    if (bSuccess)
                    {
                        // Valid indexes run from 0 to NumberOfParameters - 1. With 10 parameters,
                        // 9 is accepted and 10 is rejected. With 0 parameters every index is
                        // rejected.
                        int numOfParams = selBlock.NumberOfParameters;
                        if (index > numOfParams - 1)
                        {
                            CmdMsg = "Invalid block index. " + selBlock.Name + "'s index cannot larger than " + (numOfParams - 1);
                            bSuccess = false;
                        }
                    }


                    if (bSuccess)
                    {
                        Node param = selBlock.GetParameterByIndex(index);
                        if (param != null)
                        {
                            // At most one of these three casts succeeds, and the branches below
                            // handle each case.
                            Parameter pVar = param as Parameter;
                            ParameterArray pArray = param as ParameterArray;
                            ParameterRecord pRecord = param as ParameterRecord;
                            // The path becomes the row name prefix. For example, prefix "P" with
                            // index 3 gives "P.3", and child SubIndex 2 gives "P.3.2".
                            String parentName = selBlock.GetPath(selDevice);

                            String value = null;
                            object[] inputArray = null;
                            Parameter[] pList = null;
                            Int32 numOfChildren = 0;
                            if (pVar != null)
                            {
                                // Add Parameter list item
                                value = Utilities.ValueToString(pVar.ReadValue(), pVar.Type, false);
                                // The value read now is only the initial display; monitoring ticks
                                // replace it.
                                this.AddMonitorIndexListItem(pVar, (parentName + "." + index), value);
                            }
                            else if (pArray != null)
                            {
                                // Add ParameterArray list item(s)
                                inputArray = pArray.ReadValues();
                                numOfChildren = pArray.Children.Count;
                                // Values are matched to children by position, so a length mismatch
                                // would put values beside the wrong children and stops the add.
                                if (inputArray.Length != numOfChildren)
                                {
                                    CmdMsg = String.Format("Error: Input Array children count {0} is different from ParameterArray ReadValues size {1}.", numOfChildren, inputArray.Length);
                                    bSuccess = false;
                                }

                                if (bSuccess)
                                {
                                    // Copying the children into a Parameter array needs every
                                    // child to be a Parameter, because each row's Tag must be a
                                    // Parameter.
                                    pList = new Parameter[numOfChildren];
                                    ((ReadOnlyCollection<Node>)pArray.Children).CopyTo(pList, 0);
                                    for (int i = 0; i < pList.Length; i++)
                                    {
                                        value = Utilities.ValueToString(inputArray[i], pList[i].Type, false);
                                        this.AddMonitorIndexListItem(pList[i], (parentName + "." + index + "." + pList[i].SubIndex), value);
                                    }
                                }
                            }
                            else if (pRecord != null)
                            {
                                // Add ParameterRecord list item(s)
                                inputArray = pRecord.ReadValues();
                                // Same position match between values and children as in the array
                                // branch above.
                                numOfChildren = pRecord.Children.Count;
                                if (inputArray.Length != numOfChildren)
                                {
                                    CmdMsg = String.Format("Error: Input Record children count {0} is different from ParameterRecord ReadValues size {1}.", numOfChildren, inputArray.Length);
                                    bSuccess = false;
                                }

                                if (bSuccess)
                                {
                                    pList = new Parameter[numOfChildren];
                                    ((ReadOnlyCollection<Node>)pRecord.Children).CopyTo(pList, 0);
                                    for (int i = 0; i < pList.Length; i++)
                                    {
                                        value = Utilities.ValueToString(inputArray[i], pList[i].Type, false);
                                        this.AddMonitorIndexListItem(pList[i], (parentName + "." + index + "." + pList[i].SubIndex), value);
                                    }
                                }
                            }
                            else
                            {
                                // An unknown node kind only sets the message; bSuccess stays true
                                // and no row is added.
                                CmdMsg = "Error: Unhandled data type:" + param.Name + ",\n" + param.ToString();
                            }
                        }
                        else
                        {
                            // A null from GetParameterByIndex is likewise reported only through
                            // the message.
                            CmdMsg = "Failed getting index from " + selBlock.Name;
                        }
                    }
                }
                catch (System.ArgumentException ex)
                {
                    CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                }
                catch (System.NotSupportedException ex)
                {
                    CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                }
                catch (FieldbusDuplicateNameException ex)
                {
                    CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                }
                catch (FieldbusException ex)
                {
                    CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                }
                catch (System.IO.IOException ex)
                {
                    CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                }

                // This cleanup runs on success and failure alike, so the page is always re-enabled
                // and the Remove button turned on.
                this.lbMonitorCmdResult.Text = CmdMsg;
                this.btnMonitorRemoveIndex.Enabled = true;
                this.btnMonitorStart.Enabled = true;
                EnableMonitorPageCtls(true);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Adds a new item into the Block Index monitor list
        /// </summary>
        private void AddMonitorIndexListItem(Parameter param, String itemName, String itemValue)
        {
            if (param == null)
            {
                throw new System.ArgumentException("Input parameter is null in Add Monitor Block Index.");
            }

            // Column 0 holds the path name and column 1 the value, which the tick overwrites and
            // logs by those positions.
            ListViewItem listItem = new ListViewItem(itemName);
            listItem.SubItems.Add(itemValue);
            listItem.Tag = param;
            this.lvMonitorBlockIndex.Items.Add(listItem);
        }


        /// <summary>
        /// Checks the log file settings and a non-empty list, then starts the polling timer and
        /// switches the buttons into the running state.
        /// </summary>
        private void OnMonitorIndexStart_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                bool bSuccess = false;
                // The name is trimmed, so a name of only spaces counts as empty; the tick trims it
                // the same way.
                String path = this.tbMonitorDataFileName.Text;
                path = path.Trim();
                String CmdMsg = "\nStart Monitor Block Index error.";
                bool bLog = this.cbMonitorBlockIndexLog.Checked;

                // With logging checked but no file name, the user can cancel or continue;
                // continuing falls to the else branch and polls without logging.
                if (bLog && path.Length == 0)
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show("Log values file name is empty and it will not save monitor block index values into a file.\nDo you want to continue?",
                    "Monitor Block Index", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                if (bLog && path.Length > 0)
                {
                    try
                    {
                        // An empty file is created when none exists, because each tick stops
                        // monitoring if the log file is missing.
                        if (!File.Exists(path))
                        {
                            StreamWriter sw = new StreamWriter(path);
                            sw.Close();
                        }
                        bSuccess = true;
                    }
                    catch (PathTooLongException ex)
                    {
                        // Any file error leaves bSuccess false, so the timer does not start and
                        // the buttons keep their state.
                        this.lbMonitorCmdResult.Text = "Error:" + ex.Message + CmdMsg;
                    }
                    catch (IOException ex)
                    {
                        this.lbMonitorCmdResult.Text = "Error:" + ex.Message + CmdMsg;
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        this.lbMonitorCmdResult.Text = "Error:" + ex.Message + CmdMsg;
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        this.lbMonitorCmdResult.Text = "Error:" + ex.Message + CmdMsg;
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        this.lbMonitorCmdResult.Text = "Error:" + ex.Message + CmdMsg;
                    }
                }
                else
                {
                    bSuccess = true;
                }


                if (bSuccess)
                {

                    // The list check comes after file creation, so a missing file can be created
                    // even when Start then refuses to run.
                    if (this.lvMonitorBlockIndex.Items.Count == 0)
                    {
                        this.lbMonitorCmdResult.Text = "Monitor Block Index list does not contain an item." + CmdMsg;
                        return;
                    }

                    this.btnMonitorStart.Enabled = false;
                    this.btnMonitorStop.Enabled = true;
                    EnableMonitorPageCtls(false);
                    // After this, ticks arrive through MonitorBlockIndexTimer_Elapsed until
                    // StopMonitorIndex or an error stops the timer.
                    this.monitorBlockIndexTimer.Start();
                    this.lbMonitorCmdResult.Text = "Monitoring Block Indexes.  Press 'Stop' button to stop the process.";
                }
            }
        }

        private void OnMonitorIndexStop_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                // StopMonitorIndex takes SyncRoot again; C# lock is reentrant on the same thread,
                // so this does not block.
                StopMonitorIndex("Stopped monitoring the Block Indexes.");
            }
        }

        /// <summary>
        /// Removes the focused row after moving selection to the next row, wrapping to the first
        /// when the last row is removed.
        /// </summary>
        private void OnMonitorRemoveIndex_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                int numOfItems = lvMonitorBlockIndex.Items.Count;
                if (numOfItems > 0)
                {
                    ListViewItem focusItem = this.lvMonitorBlockIndex.FocusedItem;
                    if (focusItem != null)
                    {
                        // Clearing Tag makes a tick that still holds this row skip it, since rows
                        // with a null Tag are not read.
                        focusItem.Tag = null;
                        int index = focusItem.Index;

                        if (numOfItems > 1)
                        {
                            this.lvMonitorBlockIndex.Focus();
                            // With 3 rows, removing row 2 selects row 0 and removing row 0 selects
                            // row 1. A single row is removed with no new selection.
                            if (index == (numOfItems - 1))
                            {
                                this.lvMonitorBlockIndex.Items[0].Selected = true;
                            }
                            else
                            {
                                this.lvMonitorBlockIndex.Items[(index + 1)].Selected = true;
                            }
                        }
                        this.lvMonitorBlockIndex.Items.Remove(focusItem);
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the Stop button and by the tick's error paths. A null msg leaves the current
        /// result text unchanged.
        /// </summary>
        private void StopMonitorIndex(String msg)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            lock (SyncRoot)
            {
                if (msg != null)
                {
                    this.lbMonitorCmdResult.Text = msg;
                }

                // Stopping only an enabled timer makes repeat calls harmless.
                if (this.monitorBlockIndexTimer.Enabled)
                {
                    this.monitorBlockIndexTimer.Stop();
                }

                this.btnMonitorStart.Enabled = true;
                this.btnMonitorStop.Enabled = false;
            }

            // The page controls are re-enabled after the lock is released.
            EnableMonitorPageCtls(true);
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Handles Monitor Block Index Elapsed callback.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event args. <see cref="System.Timers.ElapsedEventArgs">System.Timers.ElapsedEventArgs</see> class</param>
        private void MonitorBlockIndexTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A System.Timers.Timer can raise Elapsed off the UI thread, so the work is delegated
            // to a method that marshals itself.
            UpdateMonitorBlockIndexList();
        }

        /// <summary>
        /// Runs one polling pass: it rereads every monitored parameter, updates column 1, appends a
        /// log line per row if logging is on, and then re-enables the timer or stops monitoring on
        /// error.
        /// </summary>
        private void UpdateMonitorBlockIndexList()
        {
            lock (SyncRoot)
            {
                // Background thread, need to cross thread this to UI thread.
                if (this.lvMonitorBlockIndex.InvokeRequired)
                {
                    // BeginInvoke queues the call without waiting, so this thread leaves the lock
                    // at once and the UI thread reenters the method where InvokeRequired is false.
                    this.lvMonitorBlockIndex.BeginInvoke(
                        (MethodInvoker)delegate
                        {
                            UpdateMonitorBlockIndexList();
                        }
                    );
                    return;
                }

                // A pass queued before Stop finds the timer disabled and does nothing.
                if (!monitorBlockIndexTimer.Enabled)
                {
                    return;
                }

                // The timer is disabled during the pass so that slow device reads cannot overlap
                // the next tick. It is re-enabled at the end only when no error happened.
                monitorBlockIndexTimer.Enabled = false;

                Device selDevice = GetSelectedDevice();
                if (selDevice == null)
                {
                    // Stopping here leaves the timer disabled, so polling ends until Start is
                    // pressed again.
                    StopMonitorIndex("Failed getting the selected Device. It may be in disconnected state.");
                    return;
                }

                String currValue = null;
                String CmdMsg = null;       // error message if failed
                String ErrMsgTag = "\nMonitoring Block Index error.";

                try
                {
                    bool bLog = false;
                    bool bSaveData = this.cbMonitorBlockIndexLog.Checked;
                    String fileName = this.tbMonitorDataFileName.Text.Trim();
                    // Logging needs both the check box and a non-empty name, trimmed as in the
                    // start handler.
                    if (bSaveData && fileName.Length != 0)
                    {
                        // Start creates the file, so a missing file here means it was removed or
                        // renamed during monitoring, and polling stops.
                        if (!File.Exists(fileName))
                        {
                            StopMonitorIndex("Failed finding the monitor block index log file." + ErrMsgTag);
                            return;
                        }

                        bLog = true;
                    }

                    // Log lines are built in memory and written in one append after all rows are
                    // read, so the file is opened once per pass.
                    StringBuilder sb = new StringBuilder();
                    foreach (ListViewItem viewItem in lvMonitorBlockIndex.Items)
                    {
                        // Update Current Block Index Value.
                        Parameter param = (Parameter)(viewItem.Tag);
                        if (param != null)
                        {
                            // ReadStringValue makes the device formatting choice for each tick,
                            // unlike the add handler, which uses Utilities.ValueToString.
                            currValue = param.ReadStringValue();
                            viewItem.SubItems[1].Text = currValue;

                            // Save in the log file if user select the log option.
                            if (bLog)
                            {
                                // Each line has the form local timestamp, row name, value, ended
                                // by CRLF, for example "<time>,P.3.2,42".
                                sb.Append(DateTime.Now.ToString() + "," + viewItem.SubItems[0].Text + "," + currValue + "\r\n");
                            }
                        }
                    }

                    // Log it into a file if CB is set and file name is valid
                    if (bLog && sb.Length > 0)
                    {
                        // File.AppendText adds to the end of the file, so the log grows across
                        // passes and across monitoring sessions.
                        StreamWriter sw = File.AppendText(fileName);
                        sw.Write(sb.ToString());
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch (System.ArgumentException ex)
                {
                    // An exception partway through the loop leaves earlier rows updated but writes
                    // no log lines for this pass.
                    CmdMsg = ex.Message + ErrMsgTag;
                }
                catch (FieldbusException ex)
                {
                    CmdMsg = ex.Message + ErrMsgTag;
                }
                catch (System.NotSupportedException ex)
                {
                    CmdMsg = ex.Message + ErrMsgTag;
                }
                catch (System.IO.IOException ex)
                {
                    CmdMsg = ex.Message + ErrMsgTag;
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    CmdMsg = "Error:" + ex.Message + ErrMsgTag;
                }
                catch (System.Security.SecurityException ex)
                {
                    CmdMsg = "Error:" + ex.Message + ErrMsgTag;
                }

                // Stop updating if g any error occurs.
                if (CmdMsg != null)
                {
                    // Any caught error stops polling with its message; an exception type not
                    // listed here leaves the timer disabled without updating the buttons.
                    StopMonitorIndex(CmdMsg);
                }
                else
                {
                    monitorBlockIndexTimer.Enabled = true;
                }
            }
        }


        #region DevicePanel routines

        /// <summary>
        /// Resets the device panel for the selected device. The index control is reset to 0 and
        /// limited to the range 0 to 65535.
        /// </summary>
        private void UpdateDevicePanel()
        {
            // The device panel is reset each time the VFD tab is shown, and the Write button stays
            // disabled until a read finishes.
            lock (SyncRoot)
            {
                Device selDevice = GetSelectedDevice();
                if (selDevice == null)
                {
                    this.lbVfdIndexCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                    return;
                }

                this.btnWriteVfdIndex.Enabled = false;
                this.lbVfdIndexName.Text = "";
                this.lbVfdIndexCmdResult.Text = "";
                this.lbVfdIndexNumOfElements.Text = "";
                this.lbDeviceName.Text = selDevice.Name;
                // The value is set to 0 before the limits, and 0 lies inside the range 0 to 65535
                // set after it.
                this.NUpDownVfdIndex.Value = 0;
                this.NUpDownVfdIndex.Minimum = 0;
                this.NUpDownVfdIndex.Maximum = 65535;
            }
        }


        /// <summary>
        /// bEnable turns the VFD panel controls on or off together. When disabling, bRead also
        /// blanks the name and element count, which a read is about to refill.
        /// </summary>
        private void EnableDevicePanelCtls(bool bEnable, bool bRead)
        {
            if (!bEnable)
            {
                if (bRead)
                {
                    lbVfdIndexName.Text = "";
                    lbVfdIndexNumOfElements.Text = "";
                }
                lbVfdIndexCmdResult.Text = "Please wait until it finished...";
                // Refresh repaints the label at once, because the device call that follows blocks
                // the UI thread until it returns.
                lbVfdIndexCmdResult.Refresh();
            }

            this.rbVfdIndexInDecimal.Enabled = bEnable;
            this.rbVfdIndexInHex.Enabled = bEnable;
            this.btnReadVfdIndex.Enabled = bEnable;
            this.btnWriteVfdIndex.Enabled = bEnable;
            this.NUpDownVfdIndex.Enabled = bEnable;
            this.lvVfdIndexAttr.Enabled = bEnable;
        }

        /// <summary>
        /// Reads the entry at the chosen index from the FBAP or MIB VFD and fills the attribute
        /// list with one row per value.
        /// </summary>
        private void ReadVfdIndex()
        {
            // Old rows are cleared first, so they are gone even when the method returns early
            // below.
            ClearVfdIndexAttrList();

            Device selDevice = GetSelectedDevice();
            if (selDevice == null)
            {
                this.lbVfdIndexCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                return;
            }

            int indexValue = Decimal.ToInt32(this.NUpDownVfdIndex.Value);
            // The index, hex mode and VFD choice are stored so WriteVfdIndex can detect a change
            // in the controls since this read.
            selectVfdIndex = indexValue;

            // Determines command message
            String CmdMsg = "Read Command successfully.";

            // Determine the user selection
            bVfdIndexValueInHex = this.rbVfdIndexInHex.Checked;
            bFbVfd = this.rbDeviceFbVfd.Checked;
            String ErrMsgTag = "\nRead error.";

            try
            {
                // The FBAP VFD is used when its radio button is checked, and the MIB VFD
                // otherwise.
                Vfd selVfd = bFbVfd ? selDevice.FbapVfd : selDevice.MibVfd;
                if (selVfd == null)
                {
                    // This early return happens before the controls are disabled, so the panel and
                    // cursor are left as they were.
                    this.lbVfdIndexCmdResult.Text = "Failed getting the selected device's vfd.";
                    return;
                }

                this.EnableDevicePanelCtls(false, true);
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                Node param = selVfd.GetParameterByIndex(indexValue);
                if (param != null)
                {
                    this.lbVfdIndexName.Text = param.Name;

                    Parameter pVar = param as Parameter;
                    ParameterArray pArray = param as ParameterArray;
                    ParameterRecord pRecord = param as ParameterRecord;
                    ParameterVariableList pList = param as ParameterVariableList;

                    if (pVar != null)
                    {
                        ReadVfdIndex(pVar);
                    }
                    else if (pArray != null)
                    {
                        ReadVfdIndex(pArray);
                    }
                    else if (pRecord != null)
                    {
                        ReadVfdIndex(pRecord);
                    }
                    else if (pList != null)
                    {
                        // A variable list holds several entries and is expanded by
                        // ReadVariableList into a header row plus value rows for each.
                        ReadVariableList(pList);
                    }
                    else
                    {
                        CmdMsg = "Unhandled data type:" + param.Name + ",\n" + param.ToString() + ErrMsgTag;
                    }
                }
                else
                {
                    CmdMsg = "Failed getting parameter from Vfd:" + selVfd.Name + ErrMsgTag;
                }
            }
            catch (FieldbusException ex)
            {
                // Exceptions raised by the overloads, including their ArgumentException on count
                // mismatch, end up here; rows added before the throw remain visible.
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
            }
            catch (System.IO.IOException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
            }
            catch (System.NotSupportedException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
            }
            catch (System.ArgumentException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
            }

            this.lbVfdIndexCmdResult.Text = CmdMsg;
            // bRead is false here, so the name and count just filled in are kept while the
            // controls come back.
            this.EnableDevicePanelCtls(true, false);
            this.Cursor = System.Windows.Forms.Cursors.Default;

            return;
        }

        /// <summary>
        /// Returns the MIB VFD value at the index as a hex string for callers outside the panel. It
        /// returns null when there is no device or MIB VFD, and an empty string when the entry is
        /// not a simple Parameter or a listed exception occurs.
        /// </summary>
        public String ReadVfdIndexForDeviceType(int indexValue, Device selDevice)
        {
            String outValue = "";

            // Get the device from module
            if (selDevice == null)
                return null;
            // Determines command message
            selectVfdIndex = indexValue;

            // Determine the user selection
            bVfdIndexValueInHex = true;
            // Forcing bFbVfd to false always selects the MIB VFD below.
            bFbVfd = false;

            try
            {
                Vfd selVfd = bFbVfd ? selDevice.FbapVfd : selDevice.MibVfd;
                if (selVfd == null)
                {
                    // This return comes before the cursor changes, so the cursor needs no reset.
                    return null;
                }
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                Node param = selVfd.GetParameterByIndex(indexValue);
                if (param != null)
                {
                    Parameter pVar = param as Parameter;
                    if (pVar != null)
                    {
                        // The hex flag was set to true above, so the value is always formatted as
                        // hex here.
                        outValue = Utilities.ValueToString(pVar.ReadValue(), pVar.Type, bVfdIndexValueInHex);
                    }
                }
            }
            catch (FieldbusException)
            {
            }
            catch (System.IO.IOException)
            {
            }
            catch (System.NotSupportedException)
            {
            }
            catch (System.ArgumentException)
            {
            }
            // The cursor is reset on every path that set it to WaitCursor, including the ones
            // where an exception was caught.
            this.Cursor = System.Windows.Forms.Cursors.Default;
            return outValue;
        }

        /// <summary>
        /// Returns the raw values of a MIB VFD array entry. It returns null for a missing device or
        /// VFD, an entry that is not a ParameterArray, or a caught exception.
        /// </summary>
        public Object[] ReadVfdIndexForDeviceIndex(int indexValue, Device selDevice)
        {
            Object[] outValue = null;
            // Get the device from module
            if (selDevice == null)
                return null;
            // Determines command message
            selectVfdIndex = indexValue;

            // Determine the user selection
            bVfdIndexValueInHex = true;
            bFbVfd = false;

            try
            {
                Vfd selVfd = bFbVfd ? selDevice.FbapVfd : selDevice.MibVfd;
                if (selVfd == null)
                {
                    return null;
                }
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                Node param = selVfd.GetParameterByIndex(indexValue);
                if (param != null)
                {
                    ParameterArray pArray = param as ParameterArray;
                    if (pArray != null)
                    {
                        // ReadValues gives the values in child order, without string formatting.
                        outValue = pArray.ReadValues();
                    }
                }

            }
            catch (FieldbusException)
            {
            }
            catch (System.IO.IOException)
            {
            }
            catch (System.NotSupportedException)
            {
            }
            catch (System.ArgumentException)
            {
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            return outValue;
        }

        /// <summary>
        /// Adds one editable row for a simple parameter and sets the element count to 1.
        /// </summary>
        private void ReadVfdIndex(Parameter param)
        {
            if (param == null)
            {
                throw new System.ArgumentException("Input parameter is null in reading Vfd Index.");
            }

            // The value is formatted with the hex flag stored at read time, and the same flag goes
            // to the row.
            String value = Utilities.ValueToString(param.ReadValue(), param.Type, bVfdIndexValueInHex);
            this.lvVfdIndexAttr.AddListItem(param, param.Type, param.Name, value, param.Size, bVfdIndexValueInHex);
            this.lbVfdIndexNumOfElements.Text = "1";
        }

        /// <summary>
        /// Adds one row per array child, in child order, and sets the element count to the child
        /// count.
        /// </summary>
        private void ReadVfdIndex(ParameterArray pArray)
        {
            if (pArray == null)
            {
                throw new System.ArgumentException("Input Array is null in reading Vfd Index.");
            }

            String value = null;
            String preIndex = "";
            object[] inputArray = pArray.ReadValues();

            // Check the number of children is same as ReadValues array
            int numOfChildren = pArray.Children.Count;
            // Values are paired with children by position, so a length mismatch throws, and the
            // caller reports it as a read error.
            if (inputArray.Length != numOfChildren)
            {
                throw new System.ArgumentException(
                    String.Format("Input Array children count {0} is different from ParameterArray ReadValues size {1}.", numOfChildren, inputArray.Length));
            }

            // When the size exceeds 5, prefix the sub-index name with the sub-index.
            Parameter[] pList = new Parameter[numOfChildren];
            ((ReadOnlyCollection<Node>)pArray.Children).CopyTo(pList, 0);
            for (int i = 0; i < pList.Length; i++)
            {
                // The prefix is added only when there are more than 5 children. With 6 children,
                // the child with SubIndex 1 shows as "1) Name". With 5 or fewer, names have no
                // prefix.
                if (numOfChildren > 5)
                {
                    preIndex = pList[i].SubIndex + ") ";
                }

                value = Utilities.ValueToString(inputArray[i], pList[i].Type, bVfdIndexValueInHex);
                this.lvVfdIndexAttr.AddListItem(pList[i], pList[i].Type, preIndex + pList[i].Name, value, pList[i].Size, bVfdIndexValueInHex);
            }
            // When called from ReadVariableList, this count is overwritten later by the list's
            // entry count.
            this.lbVfdIndexNumOfElements.Text = numOfChildren.ToString();
        }

        /// <summary>
        /// The record version of the array overload; the rules for count, pairing and prefix are
        /// the same.
        /// </summary>
        private void ReadVfdIndex(ParameterRecord pRecord)
        {
            if (pRecord == null)
            {
                throw new System.ArgumentException("Input Record is null in reading Vfd Index.");
            }

            String value = null;
            String preIndex = "";
            object[] inputArray = pRecord.ReadValues();

            // Check the number of children is same as ReadValues array
            int numOfChildren = pRecord.Children.Count;
            // Values are paired with record members by position, so a length mismatch throws
            // before any row is added.
            if (inputArray.Length != numOfChildren)
            {
                throw new System.ArgumentException(
                    String.Format("Input Record children count {0} is different from ParameterRecord ReadValues size {1}.", numOfChildren, inputArray.Length));
            }


            // When the size exceeds 5, prefix the sub-index name with the sub-index.
            Parameter[] pList = new Parameter[numOfChildren];
            ((ReadOnlyCollection<Node>)pRecord.Children).CopyTo(pList, 0);
            for (int i = 0; i < pList.Length; i++)
            {
                // As for arrays, the SubIndex prefix appears only when there are more than 5
                // members.
                if (numOfChildren > 5)
                {
                    preIndex = pList[i].SubIndex + ") ";
                }

                value = Utilities.ValueToString(inputArray[i], pList[i].Type, bVfdIndexValueInHex);
                this.lvVfdIndexAttr.AddListItem(pList[i], pList[i].Type, preIndex + pList[i].Name, value, pList[i].Size, bVfdIndexValueInHex);
            }
            // Like the array overload, this count is overwritten when the call comes from
            // ReadVariableList.
            this.lbVfdIndexNumOfElements.Text = numOfChildren.ToString();
        }

        /// <summary>
        /// Shows each entry of a variable list as an "Index" and "NumOfElements" header row
        /// followed by that entry's value rows, added by the matching ReadVfdIndex overload.
        /// </summary>
        private void ReadVariableList(ParameterVariableList varList)
        {
            if (varList == null)
            {
                throw new System.ArgumentException("Input value is null in reading the Variable List.");
            }


            int numOfChildren = varList.Children.Count;
            Node[] list = new Node[numOfChildren];
            // The children are copied into an array so the loop can index them and try each kind
            // of cast on every element.
            varList.Children.CopyTo(list, 0);

            Parameter param;
            ParameterArray pArray;
            ParameterRecord pRecord;
            String index;
            String numOfElements;
            bool bFirstEntry = true;
            for (int i = 0; i < list.Length; i++)
            {
                param = list[i] as Parameter;
                pArray = list[i] as ParameterArray;
                pRecord = list[i] as ParameterRecord;

                // A blank separator row goes before every entry but the first.
                if (!bFirstEntry)
                {
                    this.lvVfdIndexAttr.AddEmptyRow();
                }

                if (param != null)
                {
                    index = "Index: " + param.Index;
                    numOfElements = "NumOfElements: 1";
                    // This two-column header row is added before the entry's value rows, so each
                    // group starts with the entry's index.
                    this.lvVfdIndexAttr.AddListItem(index, numOfElements);
                    ReadVfdIndex(param);
                }
                else if (pArray != null)
                {
                    index = "Index: " + pArray.Index;
                    // For arrays and records the header count is the child count. It matches the
                    // number of value rows that follow unless the overload throws on a mismatch.
                    numOfElements = "NumOfElements: " + pArray.Children.Count;
                    this.lvVfdIndexAttr.AddListItem(index, numOfElements);
                    ReadVfdIndex(pArray);
                }
                else if (pRecord != null)
                {
                    index = "Index: " + pRecord.Index;
                    numOfElements = "NumOfElements: " + pRecord.Children.Count;
                    this.lvVfdIndexAttr.AddListItem(index, numOfElements);
                    ReadVfdIndex(pRecord);
                }
                else
                {
                    // An unknown entry kind ends the whole read; the groups added before it stay
                    // in the list and ReadVfdIndex reports the message.
                    throw new FieldbusException(String.Format("Unhandled data type {0},\n{1} in reading the Vfd Index.", list[i].Name, list[i].ToString()));
                }
                // The flag is cleared only after a full group is added, so the first group gets no
                // separator row before it.
                bFirstEntry = false;
            }
            // Counts list entries, not value rows: 3 entries give "3" whatever their sizes.
            this.lbVfdIndexNumOfElements.Text = numOfChildren.ToString();
        }

        private void ClearVfdIndexAttrList()
        {
            ClearEditableViewList(this.lvVfdIndexAttr);
        }

        /// <summary>
        /// The lock keeps a read from interleaving with monitoring ticks or other handlers using
        /// the device.
        /// </summary>
        private void OnReadVfdIndex_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                ReadVfdIndex();
            }
        }

        private void OnWriteVfdIndex_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                WriteVfdIndex();
            }
        }

        /// <summary>
        /// Writes each attribute row whose edited text differs from its stored value, confirming
        /// first if the index, hex mode or VFD choice changed since the last read.
        /// </summary>
        private void WriteVfdIndex()
        {
            Device selDevice = GetSelectedDevice();
            if (selDevice == null)
            {
                this.lbVfdIndexCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                return;
            }

            int curIndexValue = Decimal.ToInt32(this.NUpDownVfdIndex.Value);


            // If the Index value, Vfd type, or data type has been changed since the last read and 
            // the user did not do another read then warn the user about write.
            String CmdMsg = null;
            // A mismatch means the rows on screen came from a different index or format than the
            // current controls show, so the user must confirm.
            if (selectVfdIndex != curIndexValue ||
                bVfdIndexValueInHex != this.rbVfdIndexInHex.Checked ||
                bFbVfd != this.rbDeviceFbVfd.Checked)
            {
                CmdMsg = "Vfd Index value, Vfd type, and/or data format has been changed since\nlast read and it may affect the write value.\nDo you want to continue the write?";
                DialogResult result = System.Windows.Forms.MessageBox.Show(CmdMsg,
                   "Write Block Index", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.No)
                {
                    return;
                }
            }

            // Set the block tag and value to the current index tag and value
            String newValue = null;         // to write value
            ListViewItem failedItem = null; // failed to write list item.
            bool bSuccess = true;
            String ErrMsgTag = "\nWrite error.";

            // Enable/Disable the some panal
            this.EnableDevicePanelCtls(false, false);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                // NOTE: The block tag and block type parameters, are written back to the node from the device.
                // this is because the device will complain if the tag name has already been used 
                // (even if it is the same value writed), and if the block type is different from the current one.
                // Vfd type is a read-only parameter and its equivalent field on the us is ignored and not written to the node.
                bool bIndexValueUpdated = false;
                Velledex.FoundationFieldbus.Block selBlock = null;
                String newBlockTag = null;
                foreach (ListViewItem viewItem in this.lvVfdIndexAttr.Items)
                {
                    ListItemAttr attr = (ListItemAttr)viewItem.Tag;
                    if (attr != null)
                    {
                        // failedItem follows the row being processed, so after an exception it
                        // points to the row whose write failed and gets focus below.
                        failedItem = viewItem;
                        newValue = viewItem.SubItems[1].Text;
                        // Unchanged rows are skipped, so an untouched list performs no device
                        // writes.
                        if (!newValue.Equals(attr.Value))
                        {
                            selBlock = null;
                            if (bFbVfd && failedItem.Index == 0)
                            {
                                newBlockTag = attr.Value;
                                selBlock = selDevice.FindBlock(newBlockTag);
                                if (selBlock != null && selBlock.DirectoryIndex != curIndexValue)
                                {
                                    selBlock = null;
                                }
                            }

                            // Writes go one row at a time in list order. If a later row fails, the
                            // earlier writes stay applied on the device.
                            WriteVfdIndex(attr.Node, newValue);
                            bIndexValueUpdated = true;
                            // The stored value is updated only after a successful write, so a
                            // retry rewrites only the rows that are still different.
                            attr.Value = newValue;
                            viewItem.Tag = attr;
                         }
                    }
                }

                if (bIndexValueUpdated)
                {
                    CmdMsg = "Write Command successfully.";
                }
                else
                {
                    CmdMsg = "List values haven't been changed. No write to perform.";
                }
            }
            catch (FieldbusException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                bSuccess = false;
            }
            catch (System.IO.IOException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                bSuccess = false;
            }
            catch (System.ArgumentException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                bSuccess = false;
            }
            catch (System.InvalidCastException)
            {
                // newValue still holds the text of the row being written, so the message shows the
                // value that could not be converted.
                CmdMsg = "Error: Unable to cast the value:" + newValue + ErrMsgTag;
                bSuccess = false;
            }
            catch (System.OverflowException)
            {
                CmdMsg = "Error: Value overflow:" + newValue + ErrMsgTag;
                bSuccess = false;
            }
            catch (System.FormatException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                bSuccess = false;
            }
            catch (FieldbusInvalidNodeException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                bSuccess = false;
            }
            catch (System.NotSupportedException ex)
            {
                CmdMsg = "Error: " + ex.Message + ErrMsgTag;
                bSuccess = false;
            }

            // Update the result
            this.lbVfdIndexCmdResult.Text = CmdMsg;
            // bRead is false, so the name and element count labels stay as they were after the
            // last read.
            this.EnableDevicePanelCtls(true, false);
            this.Cursor = System.Windows.Forms.Cursors.Default;

            // If failure set the focus on the failed item
            if (!bSuccess && failedItem != null)
            {
                // On failure, focus and selection move to the row being processed so the user can
                // correct its value.
                this.lvVfdIndexAttr.Focus();
                failedItem.Selected = true;
            }
        }


        /// <summary>
        /// Converts the edited text to the parameter's type and size and writes it. Empty or null
        /// text throws ArgumentException, which the caller reports.
        /// </summary>
        private void WriteVfdIndex(Parameter vfdIndex, String value)
        {
            if (vfdIndex == null || value == null || value.Length == 0)
            {
                throw new System.ArgumentException("Input Vfd index item is null in writing the Vfd Index.");
            }

            // The hex flag is read from the radio button at write time, not from the one saved at
            // read time, so a changed format after confirmation changes how the text is parsed.
            bool bInHex = this.rbVfdIndexInHex.Checked;
            Object data = Utilities.StringToValue(vfdIndex.Type, vfdIndex.Size, value, bInHex);
            // When conversion returns null, no write is made and no error is raised.
            if (data != null)
            {
                vfdIndex.WriteValue(data);
            }
        }
        #endregion DevicePanel routines


        /// <summary>
        /// Shows only the device panel, hiding the other panels, then clears the lists and loads
        /// the selected tab's page.
        /// </summary>
        private void OnDeviceTabSelectedIndexChanged(object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                DefaultPanel.Visible = false;
                SegmentConfigPanel.Visible = false;
                BlockPanel.Visible = false;
                LocalHostCfgPanel.Visible = false;
                DevicePanel.Visible = true;

                // The old list contents are cleared before the page for the newly selected tab is
                // loaded.
                ClearListItems();
                if (DeviceTabControl.SelectedTab == VfdTabPage)
                {
                    UpdateDevicePanel();
                }
                else if (DeviceTabControl.SelectedTab == MonitorBlockIndexPage)
                {
                    UpdateDeviveMonitorPage();
                }
                else
                {
                    // Any tab other than VFD and Monitor Block Index loads the device attribute
                    // page.
                    UpdateDeviceAttrPage();
                }
            }
        }
    }
}
