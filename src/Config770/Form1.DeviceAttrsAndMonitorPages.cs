/*
 * Runs two pages of the main form: one shows and changes a selected fieldbus device's type,
 * address and PD Tag, and the other prepares block monitoring and manages its log file. Each
 * refresh or button handler first gets the device selected in the devices tree, takes the shared
 * SyncRoot lock, talks to the device or its parent segment, and reports the outcome in a result
 * label. Several actions have two forms: a click handler that reads the page's controls and writes
 * to the label, and a public method that takes its input as arguments and returns the outcome.
 * Handlers on the device page expect UpdateDeviceAttrPage to have run first, because it fills the
 * address list and records the device type that later handlers compare against.
 */
namespace Config770
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Globalization;

	using Velledex.FoundationFieldbus;

    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
		#region Device Attribute
        /// <summary>
        /// Rebuilds the Device Attribute page for the selected device and decides which controls
        /// may be used. Editing is allowed only when the device's host is local and its segment is
        /// the segment's current LAS. The address list always starts with the device's own address
        /// at index 0, and in-range free addresses are added after it.
        /// </summary>
        void UpdateDeviceAttrPage()
        {  
            // Holds SyncRoot for the whole refresh so it does not interleave with the other device
            // commands in this form that lock the same object.
            lock (SyncRoot)
            {
                // Starts from a cleared, mostly disabled state, so any early return below leaves
                // no values from the previously selected device.
                cmbDeviceType.Items.Clear();
                cmbDeviceType.Enabled = false;
                btnChangeDeviceType.Enabled = false;
                // DisableDeviceAttrAllCtrls does not touch this button, so reading the device type
                // stays possible even when editing is blocked.
                btnReadDeviceType.Enabled = true;

                lbDeviceID.Text   = "";
                tbDeviceAttrDevicePDTag.Text   = "";
                lbDeviceStatus.Text   = "";
                comboBoxAvailDeviceNodeAddress.Items.Clear();

                Device device = GetSelectedDevice();

                if (device == null)
                {
                    lbDeviceAttrPageCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                    DisableDeviceAttrAllCtrls();   //no device could be selected for the time being
                    return;
                }

                string selSegmentName = device.Parent.Name;
                string selDeviceId = device.DeviceId;
                string selDevType = "";
                //Some devices which don't support class attribute can't be part of the list.
                try
                {
                    // Entries are matched as "segment*deviceId" at their start, and the third
                    // '*'-separated field is taken as the type. If several entries match, the last
                    // one wins, and devices with no entry leave selDevType empty.
                    foreach (String s in devicesCollection)
                    {
                        if (s.StartsWith(selSegmentName + "*" + selDeviceId))
                        {
                            // Entries with fewer than three fields throw here, and the empty catch
                            // below leaves the type blank.
                            selDevType = s.Split('*')[2];
                        }
                    }
                }
                catch
                {
                }
                // Stored before any SelectedIndex is set below, because
                // cmbDeviceType_SelectedIndexChanged compares the chosen item against this field
                // when deciding whether to enable the change button.
                currentSelectedDeviceType = selDevType;

                if (selDevType != "")
                {
                    cmbDeviceType.Items.Add("Basic");
                    cmbDeviceType.Items.Add("Link Master");
                    if (selDevType == "Basic")
                    {
                        cmbDeviceType.SelectedIndex = 0;
                        cmbDeviceType.Enabled = true;
                    }
                    else if (selDevType == "Link Master")
                    {
                        cmbDeviceType.SelectedIndex = 1;
                        cmbDeviceType.Enabled = true;
                    }
                    else
                    {
                        // A type other than the two known classes is shown as the single item "0",
                        // and the combo stays disabled.
                        cmbDeviceType.Items.Clear();
                        cmbDeviceType.Items.Add("0");
                        cmbDeviceType.SelectedIndex = 0;
                    }
                }
  
                tbDeviceAttrDevicePDTag.Text = device.Name;
                lbDeviceAttrPageCmdResult.Text  = "";
                lbDeviceID.Text  = device.DeviceId;
                // Set before the host and LAS checks, so the status is visible even when the page
                // ends up read-only.
                lbDeviceStatus.Text = device.Commissioned ? "At Permanent Address (Commissioned)" : "At Default Address (Decommissioned)";

				if (device.Signature != null)
                {
					devModellabel.Enabled = true;  
					devRevlabel.Enabled = true;
					// Each value is shown in both formats ValueToString produces, the true form
					// first and the false form in parentheses.
					lbDeviceModel.Text = Utilities.ValueToString(device.Signature.DeviceId, true) + " (" + Utilities.ValueToString(device.Signature.DeviceId, false) + ")";
					lbDeviceRev.Text  = Utilities.ValueToString(device.Signature.DeviceRevision, true) + " (" + Utilities.ValueToString(device.Signature.DeviceRevision, false) + ")";
				}
				else
				{
					devModellabel.Enabled = false;
					devRevlabel.Enabled = false;
					lbDeviceModel.Text = "";
					lbDeviceRev.Text  = "";
				}

                int selDevNodeAddr = device.Address;

                // The current address is always item 0 and is selected, so
                // OnDeviceAddressSelect_Click shows no warning until a different address is
                // picked.
                comboBoxAvailDeviceNodeAddress.Items.Add(selDevNodeAddr);
                comboBoxAvailDeviceNodeAddress.SelectedIndex = 0;

                Host host = (Host)device.GetAncestor(typeof(Host));

                if (host == null)
                {
                    lbDeviceAttrPageCmdResult.Text = "Failed getting the selected Device's host.";
                    DisableDeviceAttrAllCtrls();   //no device could be selected for the time being
                    return;
                }

                // For a device on a non-local host, the page shows its attributes but every
                // editing control is disabled.
                if (!host.IsLocal)
                {
                    DisableDeviceAttrAllCtrls();
                    return;
                }

                try
                {
                    Segment segment = (Segment)device.Parent;

                    if (segment == null)
                    {
                        lbDeviceAttrPageCmdResult.Text = "Failed getting the selected Device's parent segment.";
                        DisableDeviceAttrAllCtrls();   // connection problem, no device could be selected for the time being
                        return;
                    }
                    
                    int currentLASOnSegment = segment.GetCurrentLAS();
                    // Address and tag changes are allowed only when this segment's own address
                    // equals the segment's current LAS address. Otherwise the page is locked with
                    // an explanation.
                    if (segment.Address != currentLASOnSegment)
                    {
                        lbDeviceAttrPageCmdResult.Text = "Information: Can't change device address because its parent Segment is not the current LAS.";
                        DisableDeviceAttrAllCtrls();
                        return;
                    }

                    bool enableDecommissionButton = true;

                    tbDeviceAttrDevicePDTag.Enabled            = true;
                    comboBoxAvailDeviceNodeAddress.Enabled   = true;
   
                    bool selDevIsVisitorAddress = Cfg770.IsVisitorAddress(selDevNodeAddr);
                    // A commissioned device can only be decommissioned here, so its tag and
                    // address fields are disabled again after this branch.
                    if (device.Commissioned)
    
                    {
                        if (selDevIsVisitorAddress)
                        {
                            lbDeviceStatus.Text = "";
                            enableDecommissionButton = false;
                            lbDeviceAttrPageCmdResult.Text = "Information: Can't change device address because the device has visitor address.";
                        }
                        else
                        {
                            try
                            {
                                // Decommissioning needs a free default address on the segment; if
                                // none is free the button stays disabled and the reason is shown.
                                enableDecommissionButton = segment.IsDefaultNodeAddressesAvailable();
                                if (!enableDecommissionButton)
                                {
                                    lbDeviceAttrPageCmdResult.Text = "Information: No Default address available for device in default address.";
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure here is shown and logged, but enableDecommissionButton
                                // keeps its earlier true value.
                                lbDeviceAttrPageCmdResult.Text = ex.Message;
                                writer.WriteLine(DateTime.Now.ToString() + " : DeviceAttributePage.CS - UpdateDeviceAttrPage() - " + ex.Message);
                            }
                        }

                        btnDecommissionDevice.Enabled              = enableDecommissionButton;
                        tbDeviceAttrDevicePDTag.Enabled            = false;
                        comboBoxAvailDeviceNodeAddress.Enabled   = false;
                    }
                    else
                    {
                        btnDecommissionDevice.Enabled              = false;
						// An uncommissioned device cannot have its class read or changed, so all
						// three device-type controls are turned off.
						cmbDeviceType.Enabled						 =  false;
						btnReadDeviceType.Enabled					 =  false;
						btnChangeDeviceType.Enabled					 =  false;
                    }

                    // Commissioning is offered only for an uncommissioned device that is not at a
                    // visitor address.
                    btnCommissionDevice.Enabled            = !device.Commissioned && !selDevIsVisitorAddress;
                    btnDevicePDTagApply.Enabled            = !device.Commissioned && !selDevIsVisitorAddress && enableDecommissionButton;


                    //disallow to set either to a visitor address or to a address==some other node's address
                    if (!selDevIsVisitorAddress)
                    {
                        // Devices at a visitor address get no extra addresses, so their list holds
                        // only the current address.
                        byte[] availDevNodeAddresses = ((Segment)device.Parent).GetAvailableDeviceNodeAddresses();
                        if (availDevNodeAddresses != null)
                        {
                            for (int i = 0; i < availDevNodeAddresses.Length; ++i)
                            {

                                // The first pass adds free addresses from 20 up to
                                // MAX_DEV_ADDR_LOWER_RANGE and from MIN_DEV_ADDR_HIGHER_RANGE to
                                // MAX_DEV_ADDR_HIGHER_RANGE, keeping the array's order.
                                if (((availDevNodeAddresses[i] >= 20) && (availDevNodeAddresses[i] <= MAX_DEV_ADDR_LOWER_RANGE)) ||
									((availDevNodeAddresses[i] >= MIN_DEV_ADDR_HIGHER_RANGE) && (availDevNodeAddresses[i] <= MAX_DEV_ADDR_HIGHER_RANGE)))
                                    comboBoxAvailDeviceNodeAddress.Items.Add(availDevNodeAddresses[i]);
 
                            }

                            // The second pass appends entries below 20 after the in-range ones. It
                            // stops at the first entry of 20 or more, so only the leading run of
                            // such entries is added. For example, [16, 17, 30, 18] adds 16 and 17
                            // but not 18.
                            for (int i = 0; i < availDevNodeAddresses.Length; ++i)
                            {
                                if (availDevNodeAddresses[i] >= 20)
                                    break;
                                comboBoxAvailDeviceNodeAddress.Items.Add(availDevNodeAddresses[i]);
                            }
                        }
                    }
                }
                catch (System.IO.IOException ex)
                {
                    // Only these six exception types are caught and shown in the label; any other
                    // exception leaves the page partly updated and propagates to the caller.
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }
                catch (FieldbusException ex)
                {
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }
                catch (System.ArgumentException ex)
                {
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }
                catch (System.NotSupportedException ex)
                {
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }
                catch (System.Security.SecurityException ex)
                {
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }
                catch (System.NullReferenceException ex)
                {
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// Turns off every editing control on the page but leaves btnReadDeviceType and the
        /// displayed values as they are.
        /// </summary>
        void DisableDeviceAttrAllCtrls()
        {
            tbDeviceAttrDevicePDTag.Enabled            = false;
            comboBoxAvailDeviceNodeAddress.Enabled   = false;
            btnCommissionDevice.Enabled              = false;
            btnDecommissionDevice.Enabled              = false;
            cmbDeviceType.Enabled						 =  false;
            btnChangeDeviceType.Enabled					 =  false;
            btnDevicePDTagApply.Enabled            = false;
        }

        /// <summary>
        /// Reads the device class from the device while the whole form and the tree are disabled,
        /// so no other selection or command can start during the read.
        /// </summary>
        private void OnReadDeviceType_Click(object sender, System.EventArgs e)
        {
            tbDeviceAttrDevicePDTag.Enabled = false;
            comboBoxAvailDeviceNodeAddress.Enabled = false;
            this.Enabled = false;
            DevicesTreeView.SelectedNode.TreeView.Enabled = false;
            cmbDeviceType.Items.Clear();
            btnChangeDeviceType.Enabled = false;
            btnReadDeviceType.Enabled = true;

            Device device = GetSelectedDevice();
            // Assigned before any SelectedIndex is set, so selecting the matching item does not
            // enable the change button.
            currentSelectedDeviceType = GetSelectedDeviceType(device);
            cmbDeviceType.Items.Add("Basic");
            cmbDeviceType.Items.Add("Link Master");
            if (currentSelectedDeviceType != "")
            {
                if (currentSelectedDeviceType == "Basic")
                {
                    cmbDeviceType.SelectedIndex = 0;
                }
                else if (currentSelectedDeviceType == "Link Master")
                {
                    cmbDeviceType.SelectedIndex = 1;
                }
                else if (currentSelectedDeviceType == "Unknown")
                {
                    // "Unknown" marks a failed read: the list is reduced to that single item and
                    // the user is asked to retry.
                    cmbDeviceType.Items.Clear();
                    cmbDeviceType.Items.Add("Unknown");                    
                    cmbDeviceType.SelectedIndex = 0;
                    btnChangeDeviceType.Enabled = false;
					MessageBox.Show("Read opearation is not Successful.\nPlease Retry.", "Read Device Type");
                }
            }
            else
            {
                // An empty type selects "Basic". Because "Basic" differs from the empty current
                // type, the selection handler enables the change button.
                cmbDeviceType.SelectedIndex = 0;
            }
            cmbDeviceType.Enabled = true;            
            // Re-enabling happens only when nothing above throws, because there is no finally
            // block.
            DevicesTreeView.SelectedNode.TreeView.Enabled = true;
            this.Enabled = true;
        }

		/// <summary>
		/// Returns true only when newDevClass differs from device.Class, the parent segment is
		/// present and it is the current LAS, and ChangeDeviceClass returns without throwing. A
		/// null device or an unchanged class returns false with no message.
		/// </summary>
		public Boolean OnChangeDeviceType_Click(string newDevClass)
		{
            Boolean returnValue = false;

			Device device = GetSelectedDevice();

			if (null != device)
			{
				if (newDevClass != device.Class)
				{
                    Segment deviceSegment = (Segment)device.Parent;
                    if (deviceSegment != null)
                    {
                        if (deviceSegment.GetCurrentLAS() == deviceSegment.Address)
                        {
	                          // The new class is not passed to ChangeDeviceClass here; only the
	                          // device is.
	                          ChangeDeviceClass(device); 

                          returnValue = true;
                        }
                        else
                        {
                            MessageBox.Show("USB FF Interface is not current LAS. Request cannot be completed.");
                        }
                    }
                    else
                    {
                        MessageBox.Show("USB FF Interface is not current LAS. Request cannot be completed.");
                    }
				}
			}
			return returnValue;
		}

        /// <summary>
        /// Button handler for changing the device class. It does nothing except disable the button
        /// when the chosen item matches the type read earlier.
        /// </summary>
        private void OnChangeDeviceType_Click(object sender, System.EventArgs e)
        {
            if (cmbDeviceType.SelectedItem.ToString() == currentSelectedDeviceType)
            {
                btnChangeDeviceType.Enabled = false;
                return;
            }

            // Disabled before the call, so the button cannot be pressed again while the change is
            // running. It stays disabled until the user picks a different type.
            btnChangeDeviceType.Enabled = false;

            Device device = GetSelectedDevice();
            Segment deviceSegment = (Segment)device.Parent;

            // The same LAS rule as the page refresh: the class is changed only when the segment's
            // address equals its current LAS.
            if (deviceSegment.GetCurrentLAS() == deviceSegment.Address)
            {
                ChangeDeviceClass(device);                       
            }
            else
            {
                MessageBox.Show("USB FF Interface is not current LAS. Request cannot be completed.");
            }
        }

        /// <summary>
        /// Only ever enables the change button. Disabling happens in the click handler and in the
        /// page refresh.
        /// </summary>
        private void cmbDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbDeviceType.SelectedItem.ToString() != currentSelectedDeviceType)
            {
                btnChangeDeviceType.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true only when the user confirms, a device is selected, its address is not
        /// already a default address, and ClearAddress succeeds. A device already at a default
        /// address returns false with no error.
        /// </summary>
        public Boolean OnDecommissionDevice_Click()
        {
            Boolean returnValue = false;

            string decommissioningWarningMsg = "The USB Fieldbus Interface cannot be used to set a device to a default addess that was set to a permanent address on another host. If this device was NOT set to a permanent address on another system, press YES to proceed.";

            if (MessageBox.Show(decommissioningWarningMsg, "USB Fieldbus Interface", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                lock (SyncRoot)
                {
                    Device device = GetSelectedDevice();

                    if (device == null)
                    {
                        return returnValue;
                    }

                    try
                    {
                        // Only a device at a non-default address has its address cleared; this
                        // check is what makes the already-default case a no-op.
                        if (!Cfg770.IsDefaultAddress(device.Address))
                        {
                            device.ClearAddress();
                            returnValue = true;
                        }
                    }
                    catch (FieldbusException ex)
                    {
                        writer.WriteLine(DateTime.Now.ToString() + " : deviceAttributePage.CS - OnDecommissionDevice_Click() - fieldbusException - " + ex.Message);
                    }

                    catch (NotSupportedException notSupportedValue)
                    {
                        writer.WriteLine(DateTime.Now.ToString() + " : deviceAttributePage.CS - OnDecommissionDevice_Click() - NotSupportedException - " + notSupportedValue.Message);
                    }

                    catch (Exception ex)
                    {
                        // The final Exception handler means every failure is logged to writer and
                        // reported only as false.
                        writer.WriteLine(DateTime.Now.ToString() + " : deviceAttributePage.CS - OnDecommissionDevice_Click() - Exception - " + ex.Message);
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Click form of decommissioning. Unlike the public method it clears the address without a
        /// default-address check, and it reports progress and errors in the result label.
        /// </summary>
        private void OnDecommissionDevice_Click(object sender, System.EventArgs e)
        {
            string decommissioningWarningMsg = "If the device was set to a permanent address by a different host, it is not recommended that you set the device to a Default Address. Do you really want to set default address? Press YES to proceed.";

            if (MessageBox.Show(decommissioningWarningMsg, "USB Fieldbus Interface", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                lock (SyncRoot)
                {
                    lbDeviceAttrPageCmdResult.Text = "";
                    Device device = GetSelectedDevice();

                    if (device == null)
                    {
                        lbDeviceAttrPageCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                        return;
                    }

                    lbDeviceAttrPageCmdResult.Text = "Setting device to a default address...";

                    // The wait cursor is reset after the handlers below. An exception other than
                    // the two caught types skips that reset.
                    Cursor = Cursors.WaitCursor;

                    try
                    {
                        device.ClearAddress();

                        lbDeviceAttrPageCmdResult.Text = "Device has been successfully set to a default address.";
                    }
                    catch (FieldbusException ex)
                    {
                        lbDeviceAttrPageCmdResult.Text =  ex.Message;
                    }

                    catch (NotSupportedException notSupportedValue)
                    {
                        lbDeviceAttrPageCmdResult.Text =   notSupportedValue.Message;
                    }
 
                    Cursor = Cursors.Default;
                }
            }
        }

		/// <summary>
		/// The result Description holds the outcome text. It is empty on success; a caught
		/// exception is logged and its message becomes the Description.
		/// </summary>
		public CmdResult OnCommissionDevice_Click(string newDevPDTag, int newDevAddress)
		{
			// The Description starts unset. The no-device and invalid-tag paths return it with a
			// message, and a successful CommissionDevice sets it to "".
			CmdResult commissionDeviceResult = new CmdResult();

			string commissioningWarningMsg = "Setting device to a permanent address may take up to 60 seconds. Do you want to continue?";

			if (MessageBox.Show(commissioningWarningMsg, "USB Fieldbus Interface", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				lock (SyncRoot)
				{
					Device device = GetSelectedDevice();

                	if (device == null)
                	{
						commissionDeviceResult.Description = "Failed getting the selected Device. It may be in disconnected state.";
						return commissionDeviceResult;
                	}

	                NumberStyles styles = NumberStyles.Integer;
    	            // The int is turned into a byte through its text, so only values from 0 to 255
    	            // parse. Larger or negative values throw here, before the try block.
    	            byte selAddr = byte.Parse(newDevAddress.ToString(), styles);

                	string selDevID = device.DeviceId;
	                string selDevPDtag = newDevPDTag;

					// A tag equal to the device's current name skips validation, so an existing
					// name is accepted even if IsValidTagName would reject it.
					if ((selDevPDtag.Equals(device.Name) == false) && (!Utilities.IsValidTagName(selDevPDtag)))
					{
						commissionDeviceResult.Description = "Invalid character(s) in the PD Tag.";
                        return commissionDeviceResult;    
					}

					// The placeholder tag, compared without regard to case, is replaced by the
					// device ID, so the device is never commissioned under the placeholder text.
					if (String.Compare(selDevPDtag, "--- NO TAG ---", true) == 0)
					{		
						selDevPDtag = selDevID;
					}
                	
					// Choosing the device's current address sends 0 to CommissionDevice instead.
					// For example, a device at 35 with newDevAddress 35 passes selAddr 0.
					if (selAddr == (byte)device.Address)
					{
						selAddr = 0;
					}
                	
					try
					{
						CmdResult commissionDeviceCmdResult = DeviceCommissioner.CommissionDevice(device, selDevPDtag, selAddr);

						// A null Description from CommissionDevice means success and is turned
						// into "", while any text is passed back unchanged.
						if (commissionDeviceCmdResult.Description != null)
						{
							commissionDeviceResult.Description = commissionDeviceCmdResult.Description;
						}
						else
						{
							commissionDeviceResult.Description = "";    
						}
					}
					catch (FieldbusException fbe)
					{
						writer.WriteLine(DateTime.Now.ToString() + " : deviceAttributePage.CS - OnCommissionDevice_Click() - fieldbusException - " + fbe.Message);
						commissionDeviceResult.Description = fbe.Message;
					}

					catch (NotSupportedException ex)
					{
						writer.WriteLine(DateTime.Now.ToString() + " : deviceAttributePage.CS - OnCommissionDevice_Click() - NotSupportedException - " + ex.Message);
						commissionDeviceResult.Description = ex.Message;
					}

					catch (ArgumentException e)
					{
						writer.WriteLine(DateTime.Now.ToString() + " : deviceAttributePage.CS - OnCommissionDevice_Click() - ArgumentException - " + e.Message);
						commissionDeviceResult.Description = e.Message;
					}
				}
			}
			else
			{
				// Declining the confirmation still returns a result, with this text as its
				// Description.
				commissionDeviceResult.Description = "Setting device to a permanent address has been cancelled.";
			}
			return commissionDeviceResult;
		}

        /// <summary>
        /// Commissions the device with the address chosen in the combo and the tag typed in the
        /// text box, then renames the tree node on success.
        /// </summary>
        private void OnCommissionDevice_Click(object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                lbDeviceAttrPageCmdResult.Text = "";
                Device device = GetSelectedDevice();
                // The node is captured before the long command, so the rename below applies to the
                // node selected when the command started.
                TreeNode selNode = DevicesTreeView.SelectedNode;

                if (device == null)
                {
                    lbDeviceAttrPageCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                    return;
                }

                NumberStyles styles = NumberStyles.Integer;
                int selIdx = comboBoxAvailDeviceNodeAddress.SelectedIndex;
                // The chosen item is parsed as a byte. If nothing is selected, selIdx is -1 and
                // the indexer throws.
                byte selAddr = byte.Parse(comboBoxAvailDeviceNodeAddress.Items[selIdx].ToString(), styles);

                string selDevID = device.DeviceId;
                string selDevPDtag = tbDeviceAttrDevicePDTag.Text;

				if ((selDevPDtag.Equals(device.Name) == false) && (!Utilities.IsValidTagName(selDevPDtag)))
				{
					lbDeviceAttrPageCmdResult.Text = "Invalid character(s) in the PD Tag.";
               
                    return;
				}



                if (String.Compare(selDevPDtag, "--- NO TAG ---", true) == 0)
                {		
					selDevPDtag = selDevID;
                }
                
                // As in the public form, picking the current address (item 0 from the page
                // refresh) sends 0 to CommissionDevice.
                if (selAddr == (byte)device.Address)
	                {
						selAddr = 0;
	                }
                lbDeviceAttrPageCmdResult.Text = "Setting device to a permanent address...";
				// Update forces the label to repaint now, so the message is visible while
				// CommissionDevice blocks the UI thread.
				lbDeviceAttrPageCmdResult.Update();

                this.Cursor = Cursors.WaitCursor;

                try
                {

					CmdResult commissionDeviceCmdResult = DeviceCommissioner.CommissionDevice(device, selDevPDtag, selAddr);

						// A non-null Description is an error message for the user. Null means
						// success, and the tree node then takes the new tag.
						if (commissionDeviceCmdResult.Description != null)
						{
							lbDeviceAttrPageCmdResult.Text = commissionDeviceCmdResult.Description;
						}
						else
						{
							if (selDevPDtag != null)
							{
								selNode.Text = selDevPDtag;
							}
						}
                }
                catch (FieldbusException ex)
                {
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }

                catch (NotSupportedException ex)
                {
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }

                catch (ArgumentException argumentValue)
                {
                    lbDeviceAttrPageCmdResult.Text = argumentValue.Message;
                }

                this.Cursor = Cursors.Default;    //restore the mouse pointer
            }
        }

		/// <summary>
		/// Replaces the device's PD Tag with newDevPDTag and returns the outcome in Description: ""
		/// on success, a message otherwise.
		/// </summary>
		public CmdResult OnDevicePDTagApply_Click(string newDevPDTag)
		{
			CmdResult applyDevicePDTagResult = new CmdResult();
			lock (SyncRoot)
			{
				Device device = GetSelectedDevice();

				if (device == null)
				{
					applyDevicePDTagResult.Description = "Failed getting the selected Device. It may be in disconnected state.";
					return applyDevicePDTagResult;
				}
	
				try
				{
					string myDevPDTag = newDevPDTag;

					// An unchanged tag returns at once, before any duplicate check or device
					// command.
					if (myDevPDTag.Equals(device.Name))
					{
						applyDevicePDTagResult.Description = "Device PD Tag isn't changed.";
						return applyDevicePDTagResult;
					}

					// The duplicate check runs for tagged and untagged devices alike.
					if (((Device)((Segment)device.Parent).GetChild(myDevPDTag)) != null)
					{
						// The path of the device being changed is put in front of the duplicate
						// message.
						applyDevicePDTagResult.Description = device.GetPath() + ". Duplicate Device PD Tag.";
						return applyDevicePDTagResult;
					}

					// A tagged device must have its tag cleared, and be seen again as untagged,
					// before the new tag is set.
					if (!device.Name.Equals("--- NO TAG ---"))
					{
						device.ClearPdTag();
						device.waitCount = 0;
						device.WaitForDevice(device.DeviceId, "--- NO TAG ---", false, device.Address);
					}
					// An empty tag is not written, so the apply only clears the old tag. For
					// example, "FT101" changed to "" runs ClearPdTag and the wait, then reports
					// success with Description "".
					if (myDevPDTag.Length > 0)
						device.SetPdTag(myDevPDTag);

					applyDevicePDTagResult.Description = "";

				}
				catch (FieldbusException ex)
				{
					applyDevicePDTagResult.Description = ex.Message;
				}

				catch (NotSupportedException notSupportedValue)
				{
					applyDevicePDTagResult.Description = notSupportedValue.Message;
				}

				catch (ArgumentException argumentValue)
				{
					applyDevicePDTagResult.Description = argumentValue.Message;
				}
	
			}

			return applyDevicePDTagResult;
		}

        /// <summary>
        /// Click form of the PD Tag change. It reads the tag from the text box and reports each
        /// step in the result label.
        /// </summary>
        private void OnDevicePDTagApply_Click(object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                Device device = GetSelectedDevice();

                if (device == null)
                {
                    lbDeviceAttrPageCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                    return;
                }
   
                try
                {
                    string myDevPDTag = tbDeviceAttrDevicePDTag.Text;

                    if (myDevPDTag.Equals(device.Name))
                    {
                        lbDeviceAttrPageCmdResult.Text = "Device PD Tag isn't changed.";
                        return;
                    }

                    // The progress text is set only after the unchanged check and is then replaced
                    // by either the duplicate, success or error text.
                    lbDeviceAttrPageCmdResult.Text = "Setting device's PD Tag ...";

                    if (((Device)((Segment)device.Parent).GetChild(myDevPDTag)) != null)
                    {
                        lbDeviceAttrPageCmdResult.Text = device.GetPath() + ". Duplicate Device PD Tag.";
                        return;
                    }

                    // Same clear-then-wait order as the public form: a tagged device is cleared
                    // and seen again as untagged before SetPdTag runs.
                    if (!device.Name.Equals("--- NO TAG ---"))
                    {
                        device.ClearPdTag();
                        device.waitCount = 0;
                        device.WaitForDevice(device.DeviceId, "--- NO TAG ---", false, device.Address);
                    }

                    if (myDevPDTag.Length > 0)
                        device.SetPdTag(myDevPDTag);

                    lbDeviceAttrPageCmdResult.Text = "Set Device PD Tag successfully.";
                }
                catch (FieldbusException ex)
                {
                    lbDeviceAttrPageCmdResult.Text = ex.Message;
                }

                catch (NotSupportedException notSupportedValue)
                {
                    lbDeviceAttrPageCmdResult.Text = notSupportedValue.Message;
                }

                catch (ArgumentException argumentValue)
                {
                    lbDeviceAttrPageCmdResult.Text = argumentValue.Message;
                }
            }
        }

        /// <summary>
        /// Warns about the polling range whenever the chosen address differs from the device's
        /// current one. It only shows a message and changes nothing on the device.
        /// </summary>
        private void OnDeviceAddressSelect_Click(object sender, System.EventArgs e)
        {  
			lock (SyncRoot)    
            {    
                Device device = GetSelectedDevice();

                if (device == null)
                {
                    lbDeviceAttrPageCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
                    return;
                }

                NumberStyles styles = NumberStyles.Integer;
                int selIdx = comboBoxAvailDeviceNodeAddress.SelectedIndex;
                byte selAddr = byte.Parse(comboBoxAvailDeviceNodeAddress.Items[selIdx].ToString(), styles);

                if (device.Address != selAddr)
                {
                    string statementIdentity = "IMPORTANT!: Select an address in the polling range that is supported by your control system";

                    MessageBox.Show(statementIdentity, "USB Fieldbus Interface", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #endregion

        #region Monitor
		/// <summary>
		/// Prepares the Monitor page: it sets the default log file path, lists the blocks of the
		/// device's FBAP VFD, resets the index spinner and enables the page's controls.
		/// </summary>
		void UpdateDeviveMonitorPage()
		{
			lock (SyncRoot)
			{
				// dont try to update monitor page if the selected device is not available any more
				Device device = GetSelectedDevice();
				if (device == null)
				{
					lbMonitorDeviceName.Text ="";
					lbMonitorCmdResult.Text = "Failed getting the selected Device. It may be in disconnected state.";
					return;
				}

				lbMonitorCmdResult.Text ="";

				// The default log file sits in the folder of the running assembly. For example,
				// "C:\App\Config770.exe" gives "C:\App\MonitorBlockIndexLog.txt". With no
				// backslash in the path, a fixed fallback path is used.
				string iniPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
				int index = iniPath.LastIndexOf('\\');
				if (index == -1)
					tbMonitorDataFileName.Text = @"C:\Program Files\Velledex Process Management\USB Fieldbus Interface\Utils\MonitorBlockIndexLog.txt";
				else
					tbMonitorDataFileName.Text = iniPath.Substring(0, index) + @"\MonitorBlockIndexLog.txt";

				Cursor = Cursors.WaitCursor;

				// The block list is cleared before the try, so a failed listing leaves it empty
				// rather than stale.
				comboBoxBlockName.Items.Clear();

				try
				{
					lbMonitorDeviceName.Text = device.Name;

					Vfd fbapVfd = device.FbapVfd;
					// Blocks are not listed while bStopped is set or the device has no FBAP VFD;
					// the list then stays empty.
					if ((null != fbapVfd) && (!bStopped))
					{
						int nrVfdNodeChildren = fbapVfd.Children.Count;
						if (nrVfdNodeChildren > 0)
						{
							Node[] nodechildren = new Node [nrVfdNodeChildren];
							// The children are copied into an array first, and only those that are
							// Block instances are listed, by name.
							fbapVfd.Children.CopyTo(nodechildren, 0);

							for (int j = 0; j < nodechildren.Length; j++ )
							{
								Block blk = nodechildren[j] as Block;
								if (null != blk)
									comboBoxBlockName.Items.Add(blk.Name);
							}

							// If the VFD has children but none is a Block, the list is empty.
							// Selecting index 0 then throws ArgumentOutOfRangeException, which the
							// ArgumentException handler shows.
							comboBoxBlockName.SelectedIndex = 0;
						}
					}
				}
				catch (FieldbusException fex)
				{
					lbMonitorCmdResult.Text = "Error: " + fex.Message;
				}
				catch (IOException iex)
				{
					lbMonitorCmdResult.Text = "Error: " + iex.Message;
				}
				catch (NotSupportedException notSupportedValue)
				{
					lbMonitorCmdResult.Text = "Error: " + notSupportedValue.Message;
				}
				catch (ArgumentException argumentValue)
				{
					lbMonitorCmdResult.Text = "Error: " + argumentValue.Message;
				}

				// The spinner range is 0 to 65535, the full range of an unsigned 16-bit index, and
				// it restarts at 0 on each refresh.
				NUpDownMonitorBlockIndex.Minimum = 0;
				NUpDownMonitorBlockIndex.Maximum = 65535;
				NUpDownMonitorBlockIndex.Value = 0;

				// Runs after the try, so the page is enabled in a not-yet-started state even when
				// listing the blocks failed.
				btnMonitorStart.Enabled = true;
				btnMonitorStop.Enabled = false;

				EnableMonitorPageCtls(true);

				Cursor = Cursors.Default;
			}
		}

        private void ClearMonitorIndexList()
        {
            ClearListViewItems(lvMonitorBlockIndex);
        }

        /// <summary>
        /// Enables or disables the Monitor page's input controls together. The remove button is
        /// enabled only when enabling and the index list has at least one item.
        /// </summary>
        private void EnableMonitorPageCtls(bool enable)
        {
            tbMonitorDataFileName.Enabled = enable;
            btnMonitorFileBrowse.Enabled = enable;
            btnMonitorClearLog.Enabled = enable;
            comboBoxBlockName.Enabled = enable;
            NUpDownMonitorBlockIndex.Enabled = enable;
            btnMonitorAddIndex.Enabled = enable;
            cbMonitorBlockIndexLog.Enabled = enable;

            if (enable)
            {
                if (lvMonitorBlockIndex.Items.Count == 0)
                {
                    btnMonitorRemoveIndex.Enabled = false;
                }
                else
                {
                    btnMonitorRemoveIndex.Enabled = enable;
                }
            }
            else
            {
                btnMonitorRemoveIndex.Enabled = enable;            
            }
        }

        private void OnMonitorFileBrowse_Click(object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                string filename;

                // The dialog opens in the running assembly's folder, or in a fixed fallback folder
                // when that path has no backslash.
                string iniPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                int index = iniPath.LastIndexOf('\\');
                if (index == -1)
					iniPath = @"C:\Program Files\Velledex Process Management\USB Fieldbus Interface\Utils";

                OpenFileDialog openLogFile = new OpenFileDialog();
                openLogFile.InitialDirectory = index == -1 ? iniPath : iniPath.Substring(0, index);
                openLogFile.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                openLogFile.FilterIndex = 1;
                openLogFile.RestoreDirectory = true;
                // With CheckFileExists off, the user may name a file that does not exist yet.
                openLogFile.CheckFileExists = false;

                // Only OK changes the file name, so cancelling keeps the current path.
                if(openLogFile.ShowDialog() == DialogResult.OK)
                {
                    filename = openLogFile.FileName;
                    tbMonitorDataFileName.Text = filename;
                }
            }
        }

        /// <summary>
        /// Empties the monitor log file named in the text box, keeping the file itself. An empty
        /// name or a missing file does nothing.
        /// </summary>
        private void OnMonitorClearLog_Click(object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                String fileName = tbMonitorDataFileName.Text;

                if (fileName.Length == 0)
                    return;

                string msgStatement = "\nClear Monitor Block Index log error.";

                try
                {
                    if (File.Exists(fileName))
                        File.Open(fileName, FileMode.Truncate, FileAccess.ReadWrite).Close();
                }
                catch (PathTooLongException ex)
                {
                    // Each handled error shows the exception text followed by the clear-log
                    // message on a new line. Exception types not listed here propagate to the
                    // caller.
                    lbMonitorCmdResult.Text = "Error:" + ex.Message + msgStatement;
                }
                catch (IOException ex)
                {
                    lbMonitorCmdResult.Text = "Error:" + ex.Message + msgStatement;
                }
                catch (UnauthorizedAccessException ex)
                {
                    lbMonitorCmdResult.Text = "Error:" + ex.Message + msgStatement;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    lbMonitorCmdResult.Text = "Error:" + ex.Message + msgStatement;
                }
            }
        }

        #endregion

    }
}
