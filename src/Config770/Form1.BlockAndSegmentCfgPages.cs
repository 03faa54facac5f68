/*
 * Drives the block and segment pages of the configuration form: it loads a block's PD tag and mode
 * timeout, renames blocks, reads block views, loads and applies segment settings (node address,
 * link master, power), resets a segment to defaults and lists free node addresses for a device.
 * Most handlers follow one pattern: take SyncRoot, find the selected block or segment, disable the
 * page controls under a wait cursor, call the device, and write a message or the caught
 * exception's text into the page's result label. UpdateCfgPanel reads the segment state that Apply
 * and the power and visitor-address handlers compare against, including bChangedProvidePower,
 * bCheckedPowerWarning and the power checkbox's Tag. Changes that need it are followed by a host
 * stack server restart through ReStartServer.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velledex.FoundationFieldbus;
using View = Velledex.FoundationFieldbus.View;
using System.Resources;
using System.Diagnostics.SymbolStore;


namespace Config770
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills the block attributes page from the selected block and decides whether its controls
        /// may be used. The controls are enabled on reaching the end, which includes the case where
        /// one of the four caught exceptions was reported. They are disabled when the host is not
        /// local or the segment is not the current LAS. On the three early returns for a missing
        /// block, host or segment they keep their previous state.
        /// </summary>
        private void UpdateBlockAttrsPage()
        {
            lock (SyncRoot)
            {
                Block selectedBlock = GetSelectedBlock();
                if (selectedBlock == null)
                {
                    tbBlockName.Text = "";
                    lbBlockAttrPageResult.Text = "Failed getting the selected Block. It may be in disconnected state.";
                    return;
                }
                lbBlockAttrPageResult.Text = "";
                try
                {
                    tbBlockName.Text = selectedBlock.Name;
                    NUpDownBlockModeTimeOut.Minimum = 1;
                    // The whole timeout is shown in seconds. A timeout of 1 minute 5 seconds shows
                    // as 65. Below 1 s, setting Value below Minimum 1 throws
                    // ArgumentOutOfRangeException, which the ArgumentException catch reports.
                    NUpDownBlockModeTimeOut.Value = (int)selectedBlock.ModeTimeout.TotalSeconds;

                    // GetAncestor walks up from the block, and the result is cast to Host; casting
                    // a null reference is legal, so a missing host reaches the message below
                    // rather than a cast failure.
                    Host parentHost = (Host)selectedBlock.GetAncestor(typeof(Host));
                    if (parentHost == null)
                    {
                        lbBlockAttrPageResult.Text = "Failed getting the selected Block's host.";
                        return;
                    }

                    // A block under a remote host is shown read-only: the name and timeout stay
                    // filled in, but all four controls, Refresh included, are disabled.
                    if (parentHost.IsLocal == false)
                    {
                        EnableBlockAttrsCtrls(false);
                        return;
                    }

                    Segment parentSegment = (Segment)selectedBlock.GetAncestor(typeof(Segment));
                    if (parentSegment == null)
                    {
                        lbBlockAttrPageResult.Text = "Failed getting the selected Block's segment.";
                        return;
                    }

                    // Renaming is only offered when the segment's own address equals the address
                    // reported as current LAS; for example, a segment at address 16 whose LAS
                    // reads 20 gets the information message and disabled controls.
                    int LasAddress = parentSegment.GetCurrentLAS();
                    if (parentSegment.Address != LasAddress)
                    {
                        lbBlockAttrPageResult.Text = "Information: Can't change block's name because its ancestor Segment is not the current LAS.";
                        EnableBlockAttrsCtrls(false);
                        return;
                    }
                }
                catch (ArgumentException eae)
                {
                    lbBlockAttrPageResult.Text = eae.Message;
                }
                catch (FieldbusException efe)
                {
                    lbBlockAttrPageResult.Text = efe.Message;
                }
                catch (System.IO.IOException ioe)
                {
                    lbBlockAttrPageResult.Text = ioe.Message;
                }
                catch (NotSupportedException nse)
                {
                    lbBlockAttrPageResult.Text = nse.Message;
                }
                EnableBlockAttrsCtrls(true);
            }
        }

        /// <summary>
        /// Applies the mode timeout and the new PD tag to the block behind the selected tree node.
        /// It reads the node directly rather than through GetSelectedBlock because the same node is
        /// renamed on success. Nothing is written when the name is unchanged or invalid. Otherwise
        /// the timeout goes first, then the rename with Manual mode forced around it, while the
        /// page controls stay disabled under a wait cursor.
        /// </summary>
        private void OnBlockSetPDTag_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                Block selectedBlock = null;
                TreeNode tn = null;

                tn = DevicesTreeView.SelectedNode;
                if (tn != null)
                {
                    Object tag = tn.Tag;
                    if (tag != null)
                    {
                        selectedBlock = tag as Block;
                    }
                }

                if (selectedBlock == null)
                {
                    lbBlockAttrPageResult.Text = "Failed getting the selected Block. It may be in disconnected state.";
                    return;
                }

                string newName = tbBlockName.Text;
                // An unchanged name ends the handler before the timeout comparison, so editing
                // only the timeout writes nothing. string.Equals here is ordinal, so TT101 against
                // tt101 counts as a change.
                if (newName.Equals(selectedBlock.Name))
                {
                    lbBlockAttrPageResult.Text = "Block PD Tag has not been changed.";
                    return;
                }

                // Checked before any device access, so an invalid tag returns with the controls
                // still enabled and no cursor change.
                if (Utilities.IsValidTagName(newName) == false)
                {
                    lbBlockAttrPageResult.Text = "Invalid character(s) in the PD Tag.";
                    return;
                }

                lbBlockAttrPageResult.Text = "";
                this.Cursor = Cursors.WaitCursor;
                EnableBlockAttrsCtrls(false);
                // decimal.ToInt32 drops any fractional part, so a value of 65.9 would become 65
                // seconds.
                int modeTimeOutValue = decimal.ToInt32(NUpDownBlockModeTimeOut.Value);
                try
                {
                    // The whole cached timeout is compared in seconds, so a stored timeout of 1
                    // minute 5 seconds matches a control showing 65 and is not rewritten.
                    int cachedModeTimeOutValue = (int)selectedBlock.ModeTimeout.TotalSeconds;
                    if (modeTimeOutValue != cachedModeTimeOutValue)
                    {
                        // The new timeout is built from seconds only, so 65 becomes 1 minute 5
                        // seconds. It is written before the rename, so it stays applied if the
                        // rename below throws.
                        System.TimeSpan tmv = new System.TimeSpan(0, 0, modeTimeOutValue);
                        selectedBlock.ModeTimeout = tmv;
                    }

                    // Be careful when changing block's name.
                    // 1) The block's mode has to include Manual mode.
                    // 2) To change a block's name, its Target Mode must be in manual. 
                    // So we've got to change it to Manual and then restore it.
                    BlockModes cachedTargetMode = selectedBlock.TargetMode;
                    bool bManualWasChanged = false;
                    if ((cachedTargetMode & BlockModes.Manual) != BlockModes.Manual)
                    {
                        selectedBlock.SetMode(cachedTargetMode | BlockModes.Manual, BlockModes.Manual);
                        bManualWasChanged = true;
                    }
                    try
                    {
                        selectedBlock.Name = newName;
                    }
                    finally
                    {
                        if (bManualWasChanged)
                        {
                            // Puts back the target mode that was cached before the rename, also
                            // when the rename throws, so the block is not left in Manual.
                            selectedBlock.TargetMode = cachedTargetMode;
                        }
                    }

                    lbBlockAttrPageResult.Text = "Set Block PD Tag successfully.";
                    // The node's Name is updated as well, because TreeNodeCollection key lookups
                    // such as Find use Name rather than Text.
                    tn.Text = newName;      // And make the device tree node to show new name.
                    tn.Name = newName;
                }
                catch (ArgumentException aee)
                {
                    lbBlockAttrPageResult.Text = aee.Message;
                }
                catch (NotSupportedException nse)
                {
                    lbBlockAttrPageResult.Text = nse.Message;
                }
                catch (FieldbusDuplicateNameException dne)
                {
                    lbBlockAttrPageResult.Text = dne.Message;
                }
                catch (FieldbusException fee)
                {
                    lbBlockAttrPageResult.Text = fee.Message;
                }
                catch (System.IO.IOException ioe)
                {
                    lbBlockAttrPageResult.Text = ioe.Message;
                }
                // Reached after success and after any caught exception, so the controls and cursor
                // are restored in both cases.
                EnableBlockAttrsCtrls(true);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Switches the name box, the Set PD Tag button, the timeout box and the Refresh button
        /// together; the block attribute handlers use it to lock the page while the device is busy.
        /// </summary>
        private void EnableBlockAttrsCtrls(bool enable)
        {
            tbBlockName.Enabled = enable;
            btnBlockSetPDTag.Enabled = enable;
            NUpDownBlockModeTimeOut.Enabled = enable;
            btnBlockAttrRefresh.Enabled = enable;
        }

        /// <summary>
        /// UpdateBlockAttrsPage takes SyncRoot again; a C# lock is re-entrant on the same thread,
        /// so the nested lock does not block.
        /// </summary>
        private void OnBlockAttrRefresh_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                UpdateBlockAttrsPage();
            }
        }

        /// <summary>
        /// Resets the block view page and loads the selected block's View 3 and View 4 counts. It
        /// then sets the view selector to the range 1 to 4 and the sub-index from 0 up to the
        /// larger count. All labels and the list are cleared first, so a failure leaves an empty
        /// page with only the message.
        /// </summary>
        private void UpdateBlockViewPage()
        {
            lock (SyncRoot)
            {
                lbViewPageView3Count.Text = "";
                lbViewPageView4Count.Text = "";
                lbViewName.Text = "";
                lbViewSize.Text = "";
                lbViewPageResult.Text = "";
                ClearViewIndexList();

                Block SelectedBlock = GetSelectedBlock();
                if (SelectedBlock == null)
                {
                    lbViewPageBlockName.Text = "";
                    lbViewPageResult.Text = "Failed getting the selected Block. It may be in disconnected state.";
                    return;
                }
                try
                {
                    int View3Count = SelectedBlock.View3Count;
                    int View4Count = SelectedBlock.View4Count;

                    lbViewPageBlockName.Text = SelectedBlock.Name;
                    lbViewPageView3Count.Text = View3Count.ToString();
                    lbViewPageView4Count.Text = View4Count.ToString();

                    NUpDownViewIndex.Minimum = 1;
                    NUpDownViewIndex.Maximum = 4;
                    NUpDownViewIndex.Value = 1;

                    NUpDownViewSubIndex.Minimum = 0;
                    // With View3Count 2 and View4Count 5 the upper bound is 5. If both counts are
                    // 0, Maximum becomes 0 and setting Value to 1 throws
                    // ArgumentOutOfRangeException, which the ArgumentException handler shows.
                    NUpDownViewSubIndex.Maximum = View3Count > View4Count ? View3Count : View4Count;
                    NUpDownViewSubIndex.Value = 1;
                }
                catch (ArgumentException eae)
                {
                    lbViewPageResult.Text = eae.Message;
                }
                catch (FieldbusException efe)
                {
                    lbViewPageResult.Text = efe.Message;
                }
                catch (NotSupportedException nse)
                {
                    lbViewPageResult.Text = nse.Message;
                }
                catch (System.IO.IOException ioe)
                {
                    lbViewPageResult.Text = ioe.Message;
                }
            }
        }

        /// <summary>
        /// Reads the view chosen by the two selectors, lists each of its parameters with its
        /// current value, and shows the view's name and size. Every outcome ends up as one message
        /// in the result label. The controls are disabled only after the range check, so that early
        /// return leaves them usable.
        /// </summary>
        private void OnViewPageRead_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                ClearViewIndexList();
                lbViewName.Text = "";
                lbViewSize.Text = "";
                Block SelectedBlock = GetSelectedBlock();
                if (SelectedBlock == null)
                {
                    lbViewPageResult.Text = "Failed getting the selected Block. It may be in disconnected state.";
                    return;
                }
                string result = null;
                // Appended after each exception message, so a failure shows as Error: followed by
                // the message and then this line.
                string errorMsg = "\nRead Block View error.";
                try
                {
                    int index = decimal.ToInt32(NUpDownViewIndex.Value);
                    int subIndex = decimal.ToInt32(NUpDownViewSubIndex.Value);

                    // && binds tighter than ||, so each count is checked only for its own view.
                    // For index 3 with View3Count 3, sub-index 4 is rejected and 3 is accepted.
                    // Views 1 and 2 go to the device without a range check.
                    if ((index == 3) && subIndex > SelectedBlock.View3Count ||
                        (index == 4) && subIndex > SelectedBlock.View4Count)
                    {
                        lbViewPageResult.Text = String.Format("View {0}'s index value is out of the range.", index);
                        return;
                    }

                    // Refresh repaints the label at once, since the UI thread is about to block in
                    // the device calls and would otherwise not paint the message until they
                    // return.
                    lbViewPageResult.Text = "Please wait until it finished...";
                    lbViewPageResult.Refresh();
                    EnableBlockViewPageCtrls(false);
                    this.Cursor = Cursors.WaitCursor;

                    View view = null;
                    view = SelectedBlock.GetView(index, subIndex);
                    if (view == null)
                    {
                        result = "Failed getting the Block view.";
                    }
                    else
                    {
                        lbViewName.Text = view.Name;
                        // Parameters and values are paired by position, so the two arrays must
                        // have equal length; a mismatch is reported and nothing is listed.
                        Parameter[] views = view.GetParameters();
                        object[] values = view.ReadValues();
        
                        if (views != null && values != null)
                        {
                            if (views.Length != values.Length)
                            {
                                result = "Block View's number of parameters is not the same as the number of read values.";
                            }
                            else
                            {
                                string number = "";
                                for (int i = 0; i < views.Length; i++)
                                {
                                    string val = Utilities.ValueToString(values[i], views[i].Type, false);
                                    // Rows are numbered from 1, so the third parameter appears as
                                    // 3) followed by its name.
                                    number = (i + 1) + ") ";
                                    lvViewIndex.AddListItem(views[i], views[i].Type, number + views[i].Name, val, views[i].Size, false);
                                }
                                lbViewSize.Text = view.Size.ToString();
                                result = "Read Block View successfully.";
                            }
                        }
                        else
                        {
                            result = "Failed reading Block view parameters.";
                        }
                    }
                }
                catch (FieldbusException efe)
                {
                    result = "Error: " + efe.Message + errorMsg;
                }
                catch (System.IO.IOException ioe)
                {
                    result = "Error: " + ioe.Message + errorMsg;
                }
                catch (NotSupportedException nse)
                {
                    result = "Error: " + nse.Message + errorMsg;
                }
                catch (ArgumentException aee)
                {
                    result = "Error: " + aee.Message + errorMsg;
                }
                
                // Every path through the try or a catch that gets here sets result, so the label
                // always receives a message.
                lbViewPageResult.Text = result;

                EnableBlockViewPageCtrls(true);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Empties the editable list that shows view parameters, under the same lock as the
        /// handlers that fill it.
        /// </summary>
        private void ClearViewIndexList()
        {
            lock (SyncRoot)
            {
                ClearEditableViewList(lvViewIndex);
            }
        }

        /// <summary>
        /// Locks the Read button and both selectors while a view read is in progress.
        /// </summary>
        private void EnableBlockViewPageCtrls(bool enable)
        {
            btnViewPageRead.Enabled = enable;
            NUpDownViewIndex.Enabled = enable;
            NUpDownViewSubIndex.Enabled = enable;
        }


        /// <summary>
        /// Returns the segment stored in the selected tree node's Tag, or null when no node is
        /// selected, the node has no Tag, or the Tag holds another type. It takes no lock; the
        /// shown callers hold SyncRoot.
        /// </summary>
        private Segment GetSelectedSegment()
        {
            Segment selectedSegment = null;
            TreeNode tn = null;

            tn = DevicesTreeView.SelectedNode;
            if (tn != null)
            {
                Object tag = tn.Tag;
                if (tag != null)
                {
                    selectedSegment = tag as Segment;
                }
            }
            return selectedSegment;
        }

        /// <summary>
        /// Writes the segment configuration chosen on the page. It first re-reads node address,
        /// power and link-master state, and on any read failure it restores the controls and stops.
        /// Writes only happen while Visitor Address is checked. The node address is written when
        /// the current one is a visitor address. Link master and power are written when their
        /// checkbox differs from the segment and was enabled when the click began. The outcome, or
        /// a server restart when no result describes it, is then reported.
        /// </summary>
        private void On_ConfigApply_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                Segment selectedSegment = GetSelectedSegment();
                if (selectedSegment == null)
                {
                    lbConfigSegmentResult.Text = "Failed getting the selected Segment. It may be in disconnected state.";
                    return;
                }
                // The parent is cast to Host before IsLocal is read; only a local host's segment
                // is configured here.
                if (((Host)selectedSegment.Parent).IsLocal == false)
                {
                    lbConfigSegmentResult.Text = "Can not set segment " + selectedSegment.Name + " configuration. Segment's parent is not a local host.";
                    return;
                }

                int oriNodeAddrs = 0;
                bool bIsPowerSegment = false;
                bool bIsLinkMaster = true; ;
                bool bGetValueSuccessful = false;
                // The enabled states of the three controls are saved before they are disabled, so
                // they can be put back after the device calls; the saved states also gate which
                // settings may be written below.
                bool bProvidePowerIni = cBPowerSegment.Enabled;
                bool bcomboBoxSegmentAvailableNodeAddIni = comboBoxSegmentAvailableNodeAddress.Enabled; 
                bool bLinkMasterIni = cbPrimaryLinkMaster.Enabled;            
                lbConfigSegmentResult.Text="";

                cBPowerSegment.Enabled = false;
                comboBoxSegmentAvailableNodeAddress.Enabled = false; 
                cbPrimaryLinkMaster.Enabled = false;

                try
                {
                    EnableConfigCtrls(false);
                    this.Cursor = Cursors.WaitCursor;
                    // All three reads must succeed for bGetValueSuccessful to become true; the
                    // values read are the baseline the page controls are compared against.
                    oriNodeAddrs = selectedSegment.GetNodeAddress();
                    bIsPowerSegment = selectedSegment.IsPowerSegment();
                    bIsLinkMaster = selectedSegment.IsLinkMaster();
                    bGetValueSuccessful = true;
                }
                catch (System.IO.IOException ioe)
                {
                    lbConfigSegmentResult.Text = ioe.Message;
                }
                catch (System.Security.SecurityException se)
                {
                    lbConfigSegmentResult.Text = se.Message;
                }
                catch (ArgumentException argException)
                {
                    lbConfigSegmentResult.Text = argException.Message;
                }
                catch (FieldbusException fbException)
                {
                    lbConfigSegmentResult.Text = fbException.Message;
                }
                catch (System.FormatException fe)
                {
                    lbConfigSegmentResult.Text = fe.Message;
                }
                catch (NotSupportedException nse)
                {
                    lbConfigSegmentResult.Text = nse.Message;
                }

                // On a read failure nothing is written: the three controls get their saved states
                // back and the Apply and Default buttons are re-enabled before returning.
                if (bGetValueSuccessful == false)
                {
                    cBPowerSegment.Enabled = bProvidePowerIni;
                    comboBoxSegmentAvailableNodeAddress.Enabled = bcomboBoxSegmentAvailableNodeAddIni;
                    cbPrimaryLinkMaster.Enabled = bLinkMasterIni;
                    EnableConfigCtrls(true);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    return;
                }

                // I know comboBoxSegmentAvailableNodeAddress already disabled.

                bool bHasChanged = false;
                // result keeps only the last CmdResult stored by a setter. The return of
                // SetLinkMaster is not kept, so a run that only changes the link master reaches
                // the report with result still null.
                CmdResult result = null;
                int nodeAddress = oriNodeAddrs;
                try
                {

                    // With Visitor Address checked and the segment currently at a visitor address,
                    // the node address is written as 252. bGetValueSuccessful now carries the
                    // write outcome, and a failed write skips the link-master and power steps.
                    if (rbVisitorAddr.Checked == true)
                    {
                        if (Cfg770.IsVisitorAddress(oriNodeAddrs) == true)
                        {
                            result = selectedSegment.SetNodeAddress(252);
                            bHasChanged = true;
                            bGetValueSuccessful = result.IsSuccess;
                        }
                        else if (nodeAddress != oriNodeAddrs)
                        {
                            result = selectedSegment.SetNodeAddress(nodeAddress);
                            bHasChanged = true;
                            bGetValueSuccessful = result.IsSuccess;
                        }
                    }
                    if (bGetValueSuccessful == true)
                    {
                        // The link master is written only for a segment with a non-zero address,
                        // in line with UpdateCfgPanel, which enables the checkbox only when
                        // Address is above 0.
                        if ((selectedSegment.Address != 0) && rbVisitorAddr.Checked == true &&
                            bLinkMasterIni == true && bIsLinkMaster != cbPrimaryLinkMaster.Checked)
                        {
                            selectedSegment.SetLinkMaster(cbPrimaryLinkMaster.Checked);
                            bHasChanged = true;
                        }
                    }
                    if (bGetValueSuccessful == true)
                    {
                        // Power is written only when its checkbox was enabled at the start of the
                        // click; a segment read as unpowered with the box now checked gets
                        // SetPowerSegment(true).
                        if (rbVisitorAddr.Checked == true && bIsPowerSegment != cBPowerSegment.Checked &&
                            bProvidePowerIni == true)
                        {
                            result = selectedSegment.SetPowerSegment(cBPowerSegment.Checked);
                            bHasChanged = true;
                            bGetValueSuccessful = result.IsSuccess;
                        }
                    }

                    // When nothing was written, the unchanged message is shown. Otherwise a result
                    // with a description is shown, and with no description the host stack server
                    // is restarted.
                    if (bHasChanged == false)
                    {
                        lbConfigSegmentResult.Text = "Local USB FF Configuration has not been changed.";
                    }
                    else if (result != null && result.Description != null)
                    {
                        lbConfigSegmentResult.Text = result.Description;
                    }
                    else
                    {
                        // Need restart the host stack for the change to take into effect.
                        result = ReStartServer();
                        if (result.IsSuccess)
                        {
                            lbConfigSegmentResult.Text = "Restarted the USB FF HSE Server.";
                        }
                    }

                    // Runs after every branch above, so a description on the restart result
                    // replaces the restart success text.
                    if (result != null && result.Description != null)
                    {
                        lbConfigSegmentResult.Text = result.Description;
                    }
                }
                catch (System.IO.IOException ioe)
                {
                    lbConfigSegmentResult.Text = ioe.Message;
                }
                catch (System.Security.SecurityException se)
                {
                    lbConfigSegmentResult.Text = se.Message;
                }
                catch (ArgumentException argException)
                {
                    lbConfigSegmentResult.Text = argException.Message;
                }
                catch (FieldbusException fbException)
                {
                    lbConfigSegmentResult.Text = fbException.Message;
                }
                catch (NotSupportedException nse)
                {
                    lbConfigSegmentResult.Text = nse.Message;
                }

                // Only the power and link-master enabled states are restored here; the
                // node-address combo box is left disabled.
                cBPowerSegment.Enabled = bProvidePowerIni; 
                cbPrimaryLinkMaster.Enabled = bLinkMasterIni;
                EnableConfigCtrls(true);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the Configuration tab for the selected segment and shows the segment panel in
        /// place of the others. For a local host it reads the LAS address, device info, node
        /// address, power and link-master state in one try. It fills the page only if all of these
        /// succeed and the device info reports no error. It also sets bChangedProvidePower,
        /// bCheckedPowerWarning and the power checkbox Tag, which the visitor-address and
        /// provide-power handlers rely on. A remote host's segment gets a page with its
        /// configuration controls disabled.
        /// </summary>
        private void UpdateCfgPanel()
        {
            lock (SyncRoot)
            {
                lbHostsackVersion.Text = "";
                lbHoststackSerialNumber.Text = "";
                lbConfigSegmentAddress.Text = "";
                lbConfigSegmentDeviceID.Text = "";
                lbDeviceDetectedPowerProvided.Text = "";
                lbConfigLASAddress.Text = "";
                comboBoxSegmentAvailableNodeAddress.Items.Clear();

                Segment selectedSegment = GetSelectedSegment();
                // Panel visibility is left unchanged on this path; only the labels and the two
                // checkboxes are reset.
                if (selectedSegment == null)
                {
                    lbConfigSegmentName.Text = "";
                    lbConfigSegmentResult.Text = "Failed getting the selected Segment. It may be in disconnected state.";
                    cBPowerSegment.Checked = false;
                    cbPrimaryLinkMaster.Checked = false;
                    return;
                }

                DefaultPanel.Visible = false;
                BlockPanel.Visible = false;
                DevicePanel.Visible = false;
                LocalHostCfgPanel.Visible = false;
                SegmentConfigPanel.Visible = true;
                ClearListItems();

                lbConfigSegmentName.Text = selectedSegment.Name;
                lbDeviceDetectedPowerProvided.Text = "";
                lbConfigSegmentResult.Text = "";
                lbConfigLASAddress.Text = "";

                try
                {
                    // Parent is cast to Host; the device fields are read only for a local host.
                    if (((Host)selectedSegment.Parent).IsLocal)
                    {
                        lbConfigSegmentDeviceID.Text = selectedSegment.DeviceId;
                        // An address of 0 is shown as Uninitialized rather than as a number.
                        if (selectedSegment.Address == 0 && ((Host)selectedSegment.Parent).IsLocal == true)
                        {
                            lbConfigSegmentAddress.Text = "Uninitialized";
                        }
                        else
                        {
                            lbConfigSegmentAddress.Text = selectedSegment.Address.ToString();
                        }

                        LocalDeviceInfo device_info = null;
                        int nodeAddress = 0;
                        bool bIsPowerSegment = false;
                        bool bIsLinkMaster = false;
                        bool bGetValueSuccessful = false;
                        int LinkMasterAddress = 0;
                        this.Cursor = Cursors.WaitCursor;
                        try
                        {
                            LinkMasterAddress = selectedSegment.GetCurrentLAS();
                            device_info = selectedSegment.GetDeviceInfo();
                            nodeAddress = selectedSegment.GetNodeAddress();
                            bIsPowerSegment = selectedSegment.IsPowerSegment();
                            // Read with the other values, so a failure shows up before any
                            // value is shown. The link-master checkbox is set from it further
                            // down, and Apply compares the two.
                            bIsLinkMaster = selectedSegment.IsLinkMaster();
                            bGetValueSuccessful = true;
                        }
                        catch (System.IO.IOException ioe)
                        {
                            lbConfigSegmentResult.Text = ioe.Message;
                        }
                        catch (System.Security.SecurityException se)
                        {
                            lbConfigSegmentResult.Text = se.Message;
                        }
                        catch (ArgumentException argException)
                        {
                            lbConfigSegmentResult.Text = argException.Message;
                        }
                        catch (FieldbusException fbException)
                        {
                            lbConfigSegmentResult.Text = fbException.Message;
                        }

                        // A device info with an error description counts as a failed read even
                        // when no exception was thrown, and its description replaces any earlier
                        // message.
                        if (device_info != null && device_info.ErrorDescription != null)
                        {
                            lbConfigSegmentResult.Text = device_info.ErrorDescription;
                            bGetValueSuccessful = false;
                        }

                        if (bGetValueSuccessful)
                        {
                            lbHostsackVersion.Text = device_info.HostStackVersion;
                            lbHoststackSerialNumber.Text = device_info.HostStackSerialNumber;
                            cbPrimaryLinkMaster.Checked = bIsLinkMaster;

                            if (LinkMasterAddress == 0)
                            {
                                lbConfigLASAddress.Text = "Uninitialized";
                            }
                            else
                            {
                                lbConfigLASAddress.Text = LinkMasterAddress.ToString();
                            }

                            

                            // In both cases the node-address combo box is disabled; only the radio
                            // buttons show whether the node address is a visitor address.
                            if (Cfg770.IsVisitorAddress(nodeAddress) == false)
                            {
                                comboBoxSegmentAvailableNodeAddress.Enabled = false;
                                rbFixedAddr.Checked = true;
                            }
                            else
                            {
                                rbVisitorAddr.Checked = true;
                                comboBoxSegmentAvailableNodeAddress.Enabled = false;
                            }
                            // Apply reads this enabled state as permission to write the link
                            // master, so a segment at address 0 cannot have it changed.
                            cbPrimaryLinkMaster.Enabled = (selectedSegment.Address>0);
                            // The flag is cleared around the programmatic Checked assignment, so
                            // OnProvidePower_Click records the value without a warning if it runs
                            // during it. The flag is set again once the checkbox matches the
                            // segment.
                            bCheckedPowerWarning = false;
                            cBPowerSegment.Checked = bIsPowerSegment;
                            // The Tag keeps the power state as read, as the string true or false.
                            // UpdateVisitorAddressCtrls casts it back to String, so it expects
                            // this page to have been loaded first.
                            cBPowerSegment.Tag = bIsPowerSegment ? "true" : "false";
                            // bChangedProvidePower starts as the read state and then follows each
                            // click on the power checkbox.
                            bChangedProvidePower = cBPowerSegment.Checked;
                            bCheckedPowerWarning = true;

                            // The label text doubles as a flag, because UpdateVisitorAddressCtrls
                            // treats non-empty text as detected power. When no power is detected,
                            // a default visitor node address is set from the segment's serial
                            // number and 252.
                            if (device_info.DetectedPowerProvided == true)
                            {
                                lbDeviceDetectedPowerProvided.Text = "Detected power provided to the device.";
                            }
                            else
                            {
                                SetDefaultVisitorNodeAddress(selectedSegment.SerialNumber.ToString(), 252);
                                SetDefaultVisitorNodeAddress();
                            }
                        }
                    }
                    else
                    {
                        // No wait cursor was set on the remote path, so returning here needs no
                        // cursor reset; the Apply and Default buttons stay disabled.
                        cBPowerSegment.Enabled = false;
                        comboBoxSegmentAvailableNodeAddress.Enabled = false; 
                        rbVisitorAddr.Enabled = false;
                        rbFixedAddr.Enabled = false;
                        cbPrimaryLinkMaster.Enabled = false;
                        EnableConfigCtrls(false);
                        return;
                    }
                }
                catch (System.FormatException fe)
                {
                    lbConfigSegmentResult.Text = fe.Message;
                }
                catch (ArgumentException argException)
                {
                    lbConfigSegmentResult.Text = argException.Message;
                }
                catch (FieldbusException fbException)
                {
                    lbConfigSegmentResult.Text = fbException.Message;
                }
                catch (NotSupportedException nse)
                {
                    lbConfigSegmentResult.Text = nse.Message;
                }

                // Reached after the local branch, whether its reads succeeded or not, and after
                // the caught exceptions; the buttons are re-enabled in all of these cases.
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                EnableConfigCtrls(true);
            }
        }


        /// <summary>
        /// Switches only the Apply and Default buttons; the callers handle the checkboxes, radio
        /// buttons and combo box separately.
        /// </summary>
        private void EnableConfigCtrls(bool enable)
        {
            btnConfigApply.Enabled = enable;
            btnConfigToDefault.Enabled = enable;
        }

        /// <summary>
        /// Resets the power checkbox for the visitor-address choice, then shows a notice if power
        /// is still checked. The box offers only OK, so the choice stays in place.
        /// </summary>
        private void OnVisitorAddress_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                UpdateVisitorAddressCtrls();
                if (cBPowerSegment.Checked)
                {
                    MessageBox.Show("Change to Visitor Address will not disable Provide Power.\nDo you want to continue?", "USB FF Interface", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Restores the power checkbox to the last choice recorded by OnProvidePower_Click and
        /// decides whether it may be changed. It takes no lock itself; its shown caller holds
        /// SyncRoot.
        /// </summary>
        private void UpdateVisitorAddressCtrls()
        {
            cBPowerSegment.Checked = bChangedProvidePower;
            // With power detected on the device, the checkbox stays enabled only if the segment
            // was a power segment when the page loaded, so a Tag of false disables it. Without
            // detected power it is enabled.
            if (lbDeviceDetectedPowerProvided.Text.Length != 0)
            {
                bool classicFFMode = ((String)cBPowerSegment.Tag).Equals("true");
                cBPowerSegment.Enabled = classicFFMode;
            }
            else
            {
                cBPowerSegment.Enabled = true;
            }
            
        }

        /// <summary>
        /// Records each user change to the power checkbox in bChangedProvidePower, which
        /// UpdateVisitorAddressCtrls later restores.
        /// </summary>
        private void OnProvidePower_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                bChangedProvidePower = cBPowerSegment.Checked;

                // The warning shows only when power is turned on and the flag is set;
                // UpdateCfgPanel clears the flag while it sets the checkbox itself.
                if (bChangedProvidePower == true && bCheckedPowerWarning == true)
                {
                    MessageBox.Show("Warning: Providing Power to an existing powered Segment could disrupt communications and may compromise automation safety.", "USB FF Interface", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Refreshes whichever of the four listed tabs became selected; any other tab causes no
        /// refresh. UpdateCfgPanel takes SyncRoot again, which the re-entrant lock allows.
        /// </summary>
        private void OnSegmentCfgTabSelectedIndexChanged(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                if (SegmentConfigTabControl.SelectedTab == CfgTabPage)
                {
                    UpdateCfgPanel();
                }
                else if (SegmentConfigTabControl.SelectedTab == AdvancedCfgTabPage)
                {
                    UpdateAdvancedCfgPage();
                }
                else if (SegmentConfigTabControl.SelectedTab == FieldbusStatisticsPage)
                {
                    UpdateFieldbusStatsPage();
                }
                else if (SegmentConfigTabControl.SelectedTab == SerialStatisticsPage)
                {
                    UpdateSerialStatsPage();
                }
            }
        }

        /// <summary>
        /// Resets the selected segment's network parameters to their defaults and, if that
        /// succeeds, restarts the host stack server so they take effect. It refuses segments whose
        /// CanSetNetworkParameters returns false and reports each outcome through the result label.
        /// </summary>
        private void OnSetCfgToDefault_Click(object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                Segment selectedSegment = GetSelectedSegment();
                if (selectedSegment == null)
                {
                    lbConfigSegmentResult.Text = "Failed getting the selected Segment. It may be in disconnected state.";
                    return;
                }
                if (selectedSegment.CanSetNetworkParameters() == false)
                {
                    lbConfigSegmentResult.Text = "Can not set segment " + selectedSegment.Name + " network parameter.\nFailed to Set Default Netowrk Parameters.";
                    return;
                }

                // The segment name is copied into lbCfgASegName before the reset starts.
                lbCfgASegName.Text = selectedSegment.Name;
                lbConfigSegmentResult.Text = "Please wait until it is finished.";
                // The restart below catches its own exceptions.
                CmdResult result = null;
                try
                {
                    result = selectedSegment.SetCfgToDefault();
                }
                catch (FieldbusException fbException)
                {
                    lbConfigSegmentResult.Text = fbException.Message;
                    return;
                }

                // A failure without a description is reported too, and the server is not
                // restarted.
                if (result.IsSuccess == false)
                {
                    lbConfigSegmentResult.Text = result.Description ?? "Failed to Set Default Network Parameters.";
                    return;
                }

                // Need restart the host stack for the change to take into effect.
                result = ReStartServer();
                if (result.IsSuccess)
                {
                    lbConfigSegmentResult.Text = "Restarted the USB FF HSE Server.";
                }
            }
        }


        /// <summary>
        /// Stores the device that GetAvailDeviceAddresses and GetSelectedDevice work from; it must
        /// be set before GetAvailDeviceAddresses is called.
        /// </summary>
        public void SetSelectedDevice(Device device)
        {
            this.selectedDevice = device;
        }

        /// <summary>
        /// Builds the node addresses offered for the selected device, with its current address
        /// first; a visitor address gets only itself. Otherwise, entries of the parent segment's
        /// available list in the two device ranges follow in array order. After them come the
        /// leading entries below 20, up to the first entry of 20 or more. Current address A and
        /// available {16, 17, 21, 9}, with 21 in the lower range, give {A, 21, 16, 17}, leaving out
        /// 9. No entry is checked against A for duplicates.
        /// </summary>
        public List<int> GetAvailDeviceAddresses()
        {
            List<int> addresses = new List<int>();
            int addr = this.selectedDevice.Address;
            
            addresses.Add(addr);
            if (!Cfg770.IsVisitorAddress(addr))
            {
                // The parent is cast to Segment; a null array leaves the list with only the
                // current address.
                byte[] availAddr =
                    ((Segment)this.selectedDevice.Parent).GetAvailableDeviceNodeAddresses();

                if (availAddr != null)
                {
                    for (int i = 0; i < availAddr.Length; i++)
                    {
                        if ((availAddr[i] >= 20 && availAddr[i] <= MAX_DEV_ADDR_LOWER_RANGE) ||
                            (availAddr[i] >= MIN_DEV_ADDR_HIGHER_RANGE &&
                             availAddr[i] <= MAX_DEV_ADDR_HIGHER_RANGE))
                        {
                            addresses.Add(availAddr[i]);
                        }
                    }

                    // Stops at the first entry of 20 or more, so entries below 20 are taken only
                    // from the front of the array.
                    for (int i = 0; i < availAddr.Length; i++)
                    {
                        if (availAddr[i] >= 20)
                        {
                            break;
                        }
                        addresses.Add(availAddr[i]);
                    }
                }
            }
            return addresses;
        }

        /// <summary>
        /// Returns the device last stored by SetSelectedDevice.
        /// </summary>
        private Device GetSelectedDevice()
        {
            return this.selectedDevice;
        }
    }
}
