/*
 * Drives the Local Host, Block and Serial Statistics pages of the main form, and reads or changes
 * the class of a field device. Each handler takes SyncRoot, so UI events and timer callbacks that
 * marshal onto the form run one at a time. A handler usually disables its controls and shows a
 * wait cursor, calls the fieldbus library, and catches the library's IOException,
 * FieldbusException, ArgumentException and related errors. Those messages go to the page's result
 * label instead of propagating. Block reads record the index and number format in selectBlockIndex
 * and bBlockIndexValueInHex, and writes compare against them. The serial statistics timer re-arms
 * itself only after a successful refresh.
 */
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Security;
using System.Windows.Forms;
using System.Timers;
using Velledex.FoundationFieldbus;

namespace Config770
{
	public partial class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Switches the right-hand area to the local host page and fills it from Cfg770 and
        /// Host.LocalHost(). Any of the four caught exception types stops filling at that point and
        /// leaves its message in the result label. Fields set before the failure keep their new
        /// values.
        /// </summary>
        private void UpdateLocalHostCfgPanel()
        {
            lock (SyncRoot)
            {
                // Hide All FDT/OCI Panels
                DefaultPanel.Visible = false;
                BlockPanel.Visible = false;
                DevicePanel.Visible = false;
                SegmentConfigPanel.Visible = false;

                // The other panels are hidden first, so only one panel ends up visible whichever
                // panel was shown before.
                LocalHostCfgPanel.Visible = true;

                ClearListItems();

                // Both labels are blanked before the try block, so a failure partway through
                // cannot leave text from an earlier visit on screen.
                lbLocalHostCfgResult.Text = "";
                lbLocalHostDeviceId.Text = "";
                try
                {
                    cbDisplayServerIcon.Checked = Cfg770.IsDisplayServerIconInSystemTray();
                    lbLocalHostName.Text = Cfg770.GetLocalHostPDTag();
                    // The HSE announcement repeat time and remote access controls are always
                    // hidden on this page, so the tray icon checkbox is the only setting Apply
                    // compares.
                    lbHseAnnRepeatTime.Visible = false;
                    NUpDownHseAnnunciateionRepeatTime.Visible = false;
                    cbHseRemoteAccess.Visible = false;

                    // LocalHost() may return null, and the device ID label then stays empty rather
                    // than failing.
                    Host localHost = Host.LocalHost();
                    if (localHost != null)
                    {
                        lbLocalHostDeviceId.Text = localHost.DeviceId;
                    }
                }
                catch (IOException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (SecurityException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (FieldbusException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (ArgumentException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// Applies the tray icon checkbox. It first reads the stored value and stops if that read
        /// fails, so nothing is written without a known baseline. It writes only when the checkbox
        /// differs from that value. The server is restarted only when a change was written and the
        /// server is running, otherwise the change is reported as saved. Controls and cursor are
        /// restored on every path, including the early return.
        /// </summary>
        private void OnLocalHostCfgApply_Click(System.Object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                // This holds the stored setting before any write. It is compared with the checkbox
                // to decide whether anything changed.
                bool bOrgDisplayServerIconInSysTray = false;

                bool bGetOrgValueOK = false;
                lbLocalHostCfgResult.Text = "";

                EnableLocalHostCfgCtrls(false);
                this.Cursor = Cursors.WaitCursor;

                // Save Local Host Configuration Properties
                try
                {
                    bOrgDisplayServerIconInSysTray = Cfg770.IsDisplayServerIconInSystemTray();
                    bGetOrgValueOK = true;
                }
                catch (IOException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (SecurityException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (FieldbusException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (ArgumentException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                // Without the original value there is no way to tell whether the checkbox changed.
                // The handler therefore gives up after restoring controls and cursor, and the read
                // error stays in the label.
                if (bGetOrgValueOK == false)
                {
                    EnableLocalHostCfgCtrls(true);
                    this.Cursor = Cursors.Default;
                    return;
                }

                // bSave is always true here, and bApply is set together with bChanged. So the
                // branches below depend only on whether the value changed and whether the server
                // is running.
                bool bSave = true;
                bool bChanged = false;
                bool bApply = false;
                try
                {
                    if (bOrgDisplayServerIconInSysTray != cbDisplayServerIcon.Checked)
                    {
                        Cfg770.SetDisplayServerIconInSystemTray(cbDisplayServerIcon.Checked);
                        bChanged = true;
                        bApply = true;
                    }

                    if (bChanged == false)
                    {
                        lbLocalHostCfgResult.Text = "Local Host Configuration has not been changed.";
                    }
                    else
                    {
                        if (bSave)
                        {
                            // A change made while the server is stopped is only saved. A running
                            // server is restarted by ReStartServer.
                            if (!Cfg770.Is770ServerRunning() || !bApply)
                            {
                                lbLocalHostCfgResult.Text = "Saved Local Host Configuration changes.";
                            }
                            else
                            {
                                if (bApply)
                                {
                                    // Restart the Server
                                    CmdResult cmdResult = ReStartServer();
                                    if (cmdResult.IsSuccess)
                                    {
                                        lbLocalHostCfgResult.Text = "Restarted the USB FF HSE Server.";
                                    }
                                    else
                                    {
                                        // A failed restart with no description leaves the label
                                        // blank, because it was cleared at the start of the
                                        // handler.
                                        if (cmdResult.Description != null)
                                        {
                                            lbLocalHostCfgResult.Text = cmdResult.Description;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (IOException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (SecurityException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (FieldbusException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }
                catch (ArgumentException ex)
                {
                    lbLocalHostCfgResult.Text = ex.Message;
                }

                EnableLocalHostCfgCtrls(true);
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Covers the tray icon checkbox and both server buttons. The Apply button is not part of
        /// this set.
        /// </summary>
        private void EnableLocalHostCfgCtrls(bool enable)
        {
            cbDisplayServerIcon.Enabled = enable;
            btnLocalHostCfgStartServer.Enabled = enable;
            btnLocalHostCfgStopServer.Enabled = enable;
        }

        /// <summary>
        /// Starts the server and, on success, enables Stop and disables Start on both the default
        /// page and this page. A failure with a description shows that description and leaves the
        /// buttons as they were.
        /// </summary>
        private void OnLocalHostCfgStartServer_Click(System.Object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                // The wait message is set before the StartServer call, and the result of that call
                // then replaces it.
                lbLocalHostCfgResult.Text = "Please wait until it is finished.";

                CmdResult cmdResult = StartServer();

                if (!cmdResult.IsSuccess && cmdResult.Description != null)
                {
                    lbLocalHostCfgResult.Text = cmdResult.Description;
                    return;
                }

                btnDefaultPageStartServer.Enabled = false;
                btnDefaultPageStopServer.Enabled = true;

                btnLocalHostCfgStartServer.Enabled = false;
                btnLocalHostCfgStopServer.Enabled = true;

                lbLocalHostCfgResult.Text = "USB FF HSE server started.";
            }
        }

        /// <summary>
        /// This is the reverse of the start handler. It calls StopServer(true) and, on success,
        /// enables Start and disables Stop on both pages.
        /// </summary>
        private void OnLocalHostCfgStopServer_Click(System.Object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                lbLocalHostCfgResult.Text = "Please wait until it is finished.";

                CmdResult cmdResult = StopServer(true);

                if (cmdResult.IsSuccess == false && cmdResult.Description != null)
                {
                    lbLocalHostCfgResult.Text = cmdResult.Description;
                    return;
                }
                else
                {
                    btnDefaultPageStartServer.Enabled = true;
                    btnDefaultPageStopServer.Enabled = false;

                    btnLocalHostCfgStartServer.Enabled = true;
                    btnLocalHostCfgStopServer.Enabled = false;
                    lbLocalHostCfgResult.Text = "USB FF HSE Server stopped.";
                }
            }
        }

		/// <summary>
		/// Shows the Block panel for the block attached to the selected tree node. It resets the
		/// index picker to 0 and limits it to the block's parameter range. Nothing is read from the
		/// device until Read is pressed.
		/// </summary>
		private void UpdateBlockPanel()
		{
			lock (SyncRoot)
			{
				// A null result means no node is selected or its Tag is not a Block. The panel is
				// then left unchanged except for the two labels.
				Block selectedBlock = GetSelectedBlock();
				if (selectedBlock == null)
				{
					lbBlockIndexName.Text = "";
					lbBlockIndexCmdResults.Text = "Failed getting the selected Block. It may be in disconnected state.";
					return;
				}

				// Selecting the index tab can raise OnBlockTabSelectedIndexChanged, which calls
				// back into this method. The lock is re-entrant on the same thread, so that nested
				// call does not block.
				BlockTabControl.SelectedTab = BlockIndexTabPage;
				DefaultPanel.Visible = false;
				SegmentConfigPanel.Visible = false;	
				DevicePanel.Visible = false;	
				LocalHostCfgPanel.Visible = false;
				BlockPanel.Visible = true;

				ClearListItems();

				btnWriteBlockIndex.Enabled = false;
				lbBlockIndexName.Text = "";
				lbBlockIndexCmdResults.Text = "";
				lbBlockIndexNumOfElements.Text = "";
				lbBlockName.Text = selectedBlock.Name;
				// Parameter indexes run from 0 to NumberOfParameters - 1. A block with 10
				// parameters lets the picker choose 0 through 9.
				NUpDownBlockIndex.Value = 0;
				NUpDownBlockIndex.Minimum = 0;
				NUpDownBlockIndex.Maximum = selectedBlock.NumberOfParameters - 1;
            }
		}

		/// <summary>
		/// Reads the parameter at the picked index from the selected block and lists it as one row
		/// for a simple parameter, or one row per child for an array or record. The element count
		/// label shows 1 or the child count. A failure becomes a message ending in "Read error."
		/// and the list keeps whatever rows were added before it.
		/// </summary>
		private void ReadBlockIndex()
		{
			ClearBlockIndexAttrList();

			Block selectedBlock = null;
			TreeNode selectedTreeNode;
			selectedTreeNode = DevicesTreeView.SelectedNode;
			if (selectedTreeNode != null)
			{
				Object tag = selectedTreeNode.Tag;
				if (tag != null)
				{
					selectedBlock = tag as Block;
				}
			}
			if (selectedBlock == null)
			{
				lbBlockIndexCmdResults.Text = "Failed getting the selected Block. It may be in disconnected state.";
				return;
			}

			// NumericUpDown holds a decimal, so it is converted to int for the library's index
			// calls.
			int index = Decimal.ToInt32(NUpDownBlockIndex.Value);
			// The index and hex choice of this read are kept so WriteBlockIndex can warn when
			// either changes before a write.
			selectBlockIndex = index;
			string retMsg = "Read Command successfully.";
			bBlockIndexValueInHex = rbBlockIndexInHex.Checked;
            string retMsgTail = "\nRead error.";

			// Passing true for bRead also clears the name and element count labels while the read
			// runs.
			EnableBlockPanelCtls(false, true);
			this.Cursor = Cursors.WaitCursor;
            try
			{
				Node node = selectedBlock.GetParameterByIndex(index);
				if (node != null)
				{
					lbBlockIndexName.Text = node.Name;

					Parameter param = node as Parameter;
					ParameterArray paramArray = node as ParameterArray;
					ParameterRecord paramRecord = node as ParameterRecord;
					Parameter[] children = null;
					String strValue = null;
					String strIdx = "";
					int size = 0;
					Object[] values = null;

					if (param != null)
					{
						// In hex mode the raw value is formatted by Utilities.ValueToString.
						// Otherwise the device's own string form from ReadStringValue is shown.
						if (bBlockIndexValueInHex)
						{
							strValue = Utilities.ValueToString(param.ReadValue(), param.Type, bBlockIndexValueInHex);
						}
						else
						{
							strValue = param.ReadStringValue();
						}
						lvBlockIndexAttr.AddListItem(param, param.Type, param.Name, strValue, param.Size, bBlockIndexValueInHex);
						lbBlockIndexNumOfElements.Text = "1";
					}
					else if (paramArray != null)
					{
						values = paramArray.ReadValues();
						size = paramArray.Children.Count;
						// ReadValues and Children are matched by position below, so a length
						// mismatch is turned into an ArgumentException. The catch further down
						// reports it.
						if (values.Length != size)
						{
                            throw new ArgumentException(
								String.Format("Input Array children count {0} is different from ParameterArray ReadValues size {1}.",
									size, values.Length));
						}
						children = new Parameter[size];
						paramArray.Children.CopyTo(children, 0);
						for (int i = 0; i < children.Length; i++)
						{
							// Sub-index prefixes are added only to lists longer than five. A
							// 3-element array shows bare names, while an 8-element array shows
							// rows such as "1) name" built from each child's SubIndex.
							if (size > 5)
							{
								strIdx = children[i].SubIndex + ") ";
							}
							strValue = Utilities.ValueToString(values[i], children[i].Type, bBlockIndexValueInHex);
							lvBlockIndexAttr.AddListItem(children[i], children[i].Type, strIdx + children[i].Name, strValue, children[i].Size, bBlockIndexValueInHex);
						}
						lbBlockIndexNumOfElements.Text = size.ToString();
					}
					else if (paramRecord != null)
					{
						values = paramRecord.ReadValues();
						size = paramRecord.Children.Count;
						if (values.Length != size)
						{
                            throw new ArgumentException(
								String.Format("Input Record children count {0} is different from ParameterRecord ReadValues size {1}.",
									size, values.Length));
						}
						children = new Parameter[size];
						paramRecord.Children.CopyTo(children, 0);

						for (int i = 0; i < children.Length; i++)
						{
							if (size > 5)
							{
								strIdx = children[i].SubIndex + ") ";
							}
							strValue = Utilities.ValueToString(values[i], children[i].Type, bBlockIndexValueInHex);
							lvBlockIndexAttr.AddListItem(children[i], children[i].Type, strIdx + children[i].Name, strValue, children[i].Size, bBlockIndexValueInHex);
						}
						lbBlockIndexNumOfElements.Text = size.ToString();
					}
					else
					{
						// A node that is neither a Parameter, a ParameterArray nor a
						// ParameterRecord adds no rows. It only produces this message.
						retMsg = "Unhandled data type:" + node.Name + ",\n" + node.ToString() + retMsgTail;
					}
				}
				else
				{
					retMsg = "Failed getting parameter from block:" + selectedBlock.Name + retMsgTail;
				}
			}
			catch (FieldbusException ex)
			{
				retMsg = "Error: " + ex.Message + retMsgTail;
			}
			catch (IOException ex)
			{
				retMsg = "Error: " + ex.Message + retMsgTail;
			}
			catch (NotSupportedException ex)
			{
				retMsg = "Error: " + ex.Message + retMsgTail;
			}
			catch (ArgumentException ex)
			{
				retMsg = "Error: " + ex.Message + retMsgTail;
			}
			// This overwrites the wait message that EnableBlockPanelCtls put in the label.
			lbBlockIndexCmdResults.Text = retMsg;

			EnableBlockPanelCtls(true, false);
			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// The lock keeps the read from running at the same time as the serial statistics timer
        /// callback or another handler.
        /// </summary>
        private void OnReadBlockIndex_Click(System.Object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                ReadBlockIndex();
            }
        }

        private void OnWriteBlockIndex_Click(System.Object sender, System.EventArgs e)
        {
            lock (SyncRoot)
            {
                WriteBlockIndex();
            }
        }

		/// <summary>
		/// Writes back every list row whose edited text no longer equals the value stored in its
		/// ListItemAttr tag. Each write goes through the two-argument overload, and the tag is
		/// updated after it so a second Write does not resend it. Rows written before a failure
		/// stay written. The row being written when an error occurs is selected afterwards so it
		/// can be corrected.
		/// </summary>
		private void WriteBlockIndex()
		{
			Block selectedBlock = null;
			TreeNode selectedTreeNode;
			selectedTreeNode = DevicesTreeView.SelectedNode;
			if (selectedTreeNode != null)
			{
				Object tag = selectedTreeNode.Tag;
				if (tag != null)
				{
					selectedBlock = tag as Block;
				}
			}
			if (selectedBlock == null)
			{
				lbBlockIndexCmdResults.Text = "Failed getting the selected Block. It may be in disconnected state.";
				return;
			}

			// The index is read from the picker again and is not taken from the last read. The
			// check below compares the two.
			int index = Decimal.ToInt32(NUpDownBlockIndex.Value);

			String msg = null;
			// The list rows belong to the last read, while the write uses the current hex radio
			// setting. A changed index or format therefore needs the user's confirmation, and No
			// ends the method before any write.
			if (selectBlockIndex != index || bBlockIndexValueInHex != rbBlockIndexInHex.Checked)
			{
				msg = "Block Index value and/or data format has been changed since\nlast read and it may affect the write value.\n Do you want to continue the write?";
				if (MessageBox.Show(msg, "Write Block Index", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.No)
				{
                    return;
                }
            }

            string valueString = null;
            // errorItem ends up as the last row that was attempted. If an exception stops the
            // loop, it is the row that failed.
            ListViewItem errorItem = null;
            bool bFocus = true;
            string retMsgTail = "\nWrite error.";
			EnableBlockPanelCtls(false, false);
			this.Cursor = Cursors.WaitCursor;
			try
			{
				bool bWrite = false;
				foreach (ListViewItem item in lvBlockIndexAttr.Items)
				{
                    ListItemAttr tag = (ListItemAttr)item.Tag;
					if (tag != null)
					{
						errorItem = item;
						valueString = item.SubItems[1].Text;
						// The tag's Value is the text as last read or written. Rows whose text is
						// unchanged are skipped.
						if (!valueString.Equals(tag.Value))
						{
							WriteBlockIndex(tag.Node, valueString);
							bWrite = true;
							// The tag is refreshed only after the write returns, so a row whose
							// write threw keeps its old tag. That row is tried again on the next
							// Write.
							tag.Value = valueString;
							item.Tag = tag;
							// This comparison holds only when index is 0. In that case a changed
							// first row (errorItem.Index 0) makes the tree node's text and name
							// follow the block's current Name.
							if (selectedBlock.DirectoryIndex == (uint)index + selectedBlock.DirectoryIndex)
							{
								if (errorItem.Index == 0 && !selectedTreeNode.Text.Equals(selectedBlock.Name))
								{
									selectedTreeNode.Text = selectedBlock.Name;
									selectedTreeNode.Name = selectedBlock.Name;
								}
							}
						}
					}
				}

				// bWrite stays false when no row differed from its tag, and that case is reported
				// instead of a success.
				if (bWrite)
				{
					msg = "Write Command successfully.";
				}
				else
				{
					msg = "List values haven't been changed. No write action to perform.";
				}
			}
			catch (FieldbusException ex)
			{
				msg = "Error: " + ex.Message + retMsgTail;
				bFocus = false;
			}
			catch (IOException ex)
			{
				msg = "Error: " + ex.Message + retMsgTail;
				bFocus = false;
			}
			catch (ArgumentException ex)
			{
				msg = "Error: " + ex.Message + retMsgTail;
				bFocus = false;
			}
			catch (InvalidCastException)
			{
				// InvalidCastException and OverflowException carry no useful message here, so the
				// offending text from valueString is shown instead.
				msg = "Error: Unable to cast the value:" + valueString + retMsgTail;
				bFocus = false;
			}
			catch (OverflowException)
			{
				msg = "Error: Value overflow:" + valueString + retMsgTail;
				bFocus = false;
			}
			catch (FormatException ex)
			{
				msg = "Error: " + ex.Message + retMsgTail;
				bFocus = false;
			}
			lbBlockIndexCmdResults.Text = msg;

			EnableBlockPanelCtls(true, false);
			this.Cursor = Cursors.Default;
			// bFocus is cleared only by the catch blocks. The failing row is therefore highlighted
			// only after an error, and only when a row was reached.
			if (bFocus == false && errorItem != null)
			{
				lvBlockIndexAttr.Focus();
				errorItem.Selected = true;				
			}
		}

		/// <summary>
		/// Writes one parameter from its list text. Null or empty input throws ArgumentException,
		/// which the calling loop reports as a write error.
		/// </summary>
		private void WriteBlockIndex(Parameter blockIndex, String value)
		{
			if (blockIndex == null || value == null || value.Length == 0)
			{
                throw new ArgumentException("Input Block index item and/or value is null in Writing Block Index.");
			}

			// The radio button is read at the moment of writing, which is why the caller confirms
			// a format change since the last read.
			bool bHex = rbBlockIndexInHex.Checked;
			if (bHex)
			{
				// Hex text is converted with the parameter's Type and Size. When the conversion
				// returns null, nothing is written and no error is raised.
				Object typedValue = Utilities.StringToValue(blockIndex.Type, blockIndex.Size, value, bHex);
				if (typedValue != null)
				{
					blockIndex.WriteValue(typedValue);
				}
			}
			else
			{
				// In decimal mode the text goes to the device unconverted through
				// WriteStringValue.
				blockIndex.WriteStringValue(value);
			}
		}

		/// <summary>
		/// Enables or disables every control on the block index page. When disabling, it also shows
		/// a wait message, and bRead clears the name and count labels for a read.
		/// </summary>
		private void EnableBlockPanelCtls(bool bEnable, bool bRead)
		{
			if (bEnable == false)
			{
				if (bRead)
				{
					lbBlockIndexName.Text = "";
					lbBlockIndexNumOfElements.Text = "";
				}
				lbBlockIndexCmdResults.Text = "Please wait until it finished...";
				// The handler runs on the UI thread and blocks until the device call returns.
				// Refresh paints the label at once instead of after the handler ends.
				lbBlockIndexCmdResults.Refresh();	// Force to show the message.
			}

			rbBlockIndexInHex.Enabled = bEnable;
			rbBlockIndexInDecimal.Enabled = bEnable;
			btnReadBlockIndex.Enabled = bEnable;
			btnWriteBlockIndex.Enabled = bEnable;
			NUpDownBlockIndex.Enabled = bEnable;
			lvBlockIndexAttr.Enabled = bEnable;
		}

		private void ClearBlockIndexAttrList()
		{	
			ClearEditableViewList(lvBlockIndexAttr);
		}
        
        /// <summary>
        /// Refreshes the page that became active on the block tab control. The index tab re-runs
        /// UpdateBlockPanel, while the attributes and view tabs clear the index list and then fill
        /// their own page.
        /// </summary>
        private void OnBlockTabSelectedIndexChanged(Object sender, EventArgs e)
		{
			lock (SyncRoot)
			{
				if (BlockTabControl.SelectedTab == BlockIndexTabPage)
				{
					UpdateBlockPanel();
				}				
				else if (BlockTabControl.SelectedTab == BlockAttrsTabPage)
				{
					// Updating BlockAttrsTabPage
					ClearBlockIndexAttrList();	
					ClearViewIndexList();
					UpdateBlockAttrsPage();
				}
				else if (BlockTabControl.SelectedTab == BlockViewPage)
				{
					// Updating BlockViewPage
					ClearBlockIndexAttrList();	
					UpdateBlockViewPage();
				}
			}
		}
		
		/// <summary>
		/// Returns the Block stored in the selected tree node's Tag. It returns null when nothing
		/// is selected or the Tag holds another object type.
		/// </summary>
		private Block GetSelectedBlock()
		{
			Block selectedBlock = null;
			TreeNode selectedTreeNode;
			selectedTreeNode = DevicesTreeView.SelectedNode;
            if (selectedTreeNode != null)
            {
                Object tag = selectedTreeNode.Tag;
                if (tag != null)
                {
                    selectedBlock = tag as Block;
                }
            }
			return selectedBlock;
		}

        /// <summary>
        /// Fills the serial statistics page for the selected segment. Only a segment on the local
        /// host with a nonzero Address gets its statistics listed and its controls enabled. A zero
        /// address is shown as Uninitialized, and a remote host segment has its controls disabled.
        /// </summary>
        private void UpdateSerialStatsPage()
        {
            lock (SyncRoot)
            {
                ClearSerialStatsList();
                lbSerialStatsPageSegStatus.Text = "";

                Segment segment = GetSelectedSegment();
                if (segment == null)
                {
                    lbSerialStatsPageSegName.Text = "";
                    lbSerialStatsCmdResults.Text = "Failed getting the selected Segment. It may be in disconnected state.";
                    return;
                }
                lbSerialStatsCmdResults.Text = "";

                try
                {
                    lbSerialStatsPageSegName.Text = segment.Name;
                    if ((segment.Parent as Host).IsLocal)
                    {
                        // Address 0 is what the page treats as an uninitialized segment, and no
                        // statistics are read for it.
                        if (segment.Address == 0)
                        {
                            lbSerialStatsPageSegStatus.Text = "Uninitialized";
                            EnableSerialStatsPageCtrls(false);
                        }
                        else
                        {
                            lbSerialStatsPageSegStatus.Text = "Initialized";
                            EnableSerialStatsPageCtrls(true);
                            // Start and Reset become available but Stop stays off, because the
                            // update timer is not running yet.
                            btnSerialStatsStop.Enabled = false;
                            UpdateSerialStatsList(segment);
                        }
                    }
                    else
                    {
                        EnableSerialStatsPageCtrls(false);
                    }
                }
                catch (IOException ex)
                {
                    lbSerialStatsCmdResults.Text = ex.Message;
                }
                catch (FieldbusException ex)
                {
                    lbSerialStatsCmdResults.Text = ex.Message;
                }
                catch (ArgumentException ex)
                {
                    lbSerialStatsCmdResults.Text = ex.Message;
                }
                catch (FormatException ex)
                {
                    lbSerialStatsCmdResults.Text = ex.Message;
                }
                catch (NotSupportedException ex)
                {
                    lbSerialStatsCmdResults.Text = ex.Message;
                }
            }
        }

		/// <summary>
		/// Enabling turns on Reset and Start but leaves Stop as it was. Disabling turns off all
		/// three.
		/// </summary>
		private void EnableSerialStatsPageCtrls(bool enable)
		{
			btnSerialStatsResetCounts.Enabled = enable;
			btnSerialStatsStart.Enabled = enable;
			if (enable == false)
			{
				btnSerialStatsStop.Enabled = enable;
			}
		}


		private void ClearSerialStatsList()
		{	
			ClearListViewItems(lvSerialStats);
		}

		/// <summary>
		/// Clears the segment's serial counters. The update timer is paused during the clear and
		/// resumed only if it was running and the clear succeeded. When the timer was not running,
		/// the list is refreshed directly instead.
		/// </summary>
		private void OnSerialStatsResetCounts_Click(System.Object sender, System.EventArgs e)
		{
			lock (SyncRoot)
			{
				// The earlier timer state decides at the end whether the timer is resumed and
				// which of Start and Stop is enabled.
				bool bTimerEnabled = serialStatsUpdateTimer.Enabled;
				if (bTimerEnabled)	// Stop Timer			
				{
					serialStatsUpdateTimer.Enabled = false; 
				}

				Segment segment = GetSelectedSegment();
				if (segment == null)
				{
					lbSerialStatsCmdResults.Text = "Failed getting the selected Segment. It may be in disconnected state.";
					return;
				}

				EnableSerialStatsPageCtrls(false);
				this.Cursor = Cursors.WaitCursor;

				String retMsg = null;
                string retMsgTail = "\nShow Serial Statistics error.";
				try
				{
					// The non-local branch writes its message straight to the label, so retMsg
					// stays null and a running timer is still resumed.
					if ((segment.Parent as Host).IsLocal && segment.Address != 0)
					{
						segment.ClearSerialStatistic();
						// When the timer was running, its next tick refreshes the list, so the
						// direct refresh is only done when the timer was stopped.
						if (bTimerEnabled == false)
						{
							UpdateSerialStatsList(segment);
						}
					}
					else
					{
						lbSerialStatsCmdResults.Text = "Selected Segment's parent is not a Local Host device."; 
					}
				}
				catch (ArgumentException ex)
				{
					retMsg = ex.Message + retMsgTail;
				}
				catch (FieldbusException ex)
				{
					retMsg = ex.Message + retMsgTail;
				}
				catch (NotSupportedException ex)
				{
					retMsg = ex.Message + retMsgTail;
				}
                catch (IOException ex)
                {
                    retMsg = ex.Message + retMsgTail;
                }
				this.Cursor = Cursors.Default;

				btnSerialStatsResetCounts.Enabled = true;
				if (retMsg != null)
				{
					lbSerialStatsCmdResults.Text = retMsg;
				}
				if (bTimerEnabled && retMsg == null)
				{
					serialStatsUpdateTimer.Enabled = true;
					btnSerialStatsStart.Enabled = false;
					btnSerialStatsStop.Enabled = true;
				}
				else
				{
					btnSerialStatsStart.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Starts the periodic refresh. System.Timers.Timer.Start sets Enabled, and the first
		/// refresh comes after one timer interval.
		/// </summary>
		private void OnSerialStatsStart_Click(System.Object sender, System.EventArgs e)
		{
			lock (SyncRoot)
			{
                btnSerialStatsStop.Enabled = true;
                btnSerialStatsStart.Enabled = false;
                lbSerialStatsCmdResults.Text = "Show current Serial Statistics.  Press 'Stop' button to stop the process.";

                serialStatsUpdateTimer.Start();
            }
		}

		private void OnSerialStatsStop_Click(System.Object sender, System.EventArgs e)
		{
			lock (SyncRoot)
			{
				StopUpdateSerialStats("Stopped updating current Serial Statistics.");
			}
		}

		/// <summary>
		/// Stops the timer and swaps the Start and Stop buttons. A null msg leaves the label as it
		/// is, so an error message written by the refresh stays visible.
		/// </summary>
		private void StopUpdateSerialStats(String msg)
		{
			this.Cursor = Cursors.WaitCursor;
			btnSerialStatsStop.Enabled = false;
			btnSerialStatsStart.Enabled = true;
			serialStatsUpdateTimer.Stop();
			if (msg != null)
			{
				lbSerialStatsCmdResults.Text = msg;	
			}

			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// The timer is a System.Timers.Timer, so this handler may run on a thread-pool thread. The
        /// method it calls moves the work onto the UI thread.
        /// </summary>
        private void SerialStatsUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateSerialStatsList();
        }

        /// <summary>
        /// Handles one timer tick on the UI thread. If called from another thread, it re-posts
        /// itself with BeginInvoke and returns, and BeginInvoke does not wait, so the lock is
        /// released at once. The timer is disabled while the list is refreshed and re-enabled only
        /// on success, so ticks cannot pile up behind a slow device call.
        /// </summary>
        private void UpdateSerialStatsList()
        {
            lock (SyncRoot)
            {
                if (lvSerialStats.InvokeRequired)
                {
                    lvSerialStats.BeginInvoke(new DataUpdateTimerFiredDelegate(UpdateSerialStatsList));
                    return;
                }

                // not enabled just return
                if (serialStatsUpdateTimer.Enabled == false)
                {
                    return;
                }

                // A tick posted before Stop was pressed reaches this point with the timer disabled
                // and returns above, so it does nothing after Stop.
                serialStatsUpdateTimer.Enabled = false;
                Segment segment = GetSelectedSegment();
                if (segment == null)
                {
                    lbSerialStatsCmdResults.Text = "Failed getting the selected Segment. It may be in disconnected state.";
                    return;
                }

                if ((segment.Parent as Host).IsLocal && segment.Address != 0)
                {
                    if (UpdateSerialStatsList(segment))
                    {
                        serialStatsUpdateTimer.Enabled = true;
                    }
                    else
                    {
                        // A failed refresh stops the timer but keeps the error message that
                        // UpdateSerialStatsList(segment) wrote.
                        StopUpdateSerialStats(null);
                    }
                }
                else
                {
                    lbSerialStatsCmdResults.Text = "Selected Segment's parent is not a Local Host device.";
                }
            }
        }

        /// <summary>
        /// Reads the segment's serial statistics into lvSerialStats and returns whether that
        /// worked. An empty list gets one row per entry, keyed by the entry's Tag. A list that
        /// already has rows gets its values updated by that key. Any error is written to the result
        /// label and returns false.
        /// </summary>
        private bool UpdateSerialStatsList(Segment segment)
        {
            string retErrorMsg = null;
            string retErrorMsgTail = "\nGet Serial Statistics error.";
            try
            {
                if (segment != null && (segment.Parent as Host).IsLocal && segment.Address != 0)
                {
                    DiagnosticsEntry[] entries = segment.GetSerialStatistic();
                    // The choice between adding and updating is made once per call from the row
                    // count. A list that already has rows is only updated, never extended.
                    bool bAdd = lvSerialStats.Items.Count == 0;
                    ListViewItem lvItem = null;
                    for (int i = 0; i < entries.Length; i++)
                    {
                        if (bAdd)
                        {
                            lvItem = new ListViewItem(entries[i].Tag);
                            lvItem.Name = entries[i].Tag;
                            lvItem.SubItems.Add(entries[i].Value);
                            lvSerialStats.Items.Add(lvItem);
                        }
                        else
                        {
                            // Rows were added with Name set to the Tag, so this key lookup finds
                            // them. It returns null when a Tag has no row.
                            lvItem = lvSerialStats.Items[entries[i].Tag];
                            if (lvItem != null)
                            {
                                // Only values that changed are written, so rows that did not
                                // change are left alone on each tick.
                                if (!lvItem.SubItems[1].Text.Equals(entries[i].Value))
                                {
                                    lvItem.SubItems[1].Text = entries[i].Value;
                                }
                            }
                            else
                            {
                                // An entry with no matching row stops the update at that entry.
                                // Rows after it keep their old values and the call returns false.
                                retErrorMsg = "Can't find " + entries[i].Tag + " in the list.";
                                break;
                            }
                        }
                    }
                }
                else
                {
                    retErrorMsg = "Selected Segment's parent is not a Local Host device."
                        + retErrorMsgTail;
                }
            }
            catch (ArgumentException ex)
            {
                retErrorMsg = ex.Message + retErrorMsgTail;
            }
            catch (FieldbusException ex)
            {
                retErrorMsg = ex.Message + retErrorMsgTail;
            }
            catch (NotSupportedException ex)
            {
                retErrorMsg = ex.Message + retErrorMsgTail;
            }
            catch (IOException ex)
            {
                retErrorMsg = ex.Message + retErrorMsgTail;
            }
            if (retErrorMsg != null)
            {
                lbSerialStatsCmdResults.Text = retErrorMsg;
                return false;
            }
            return true;
        }

		/// <summary>
		/// After a Yes answer, reads the device's class and writes the opposite one. Basic becomes
		/// Link Master and Link Master becomes Basic. It then records the new class on the device
		/// object and in devicesCollection and restarts the device at application level. Any
		/// exception is shown in a message box, and the cursor is restored in finally.
		/// </summary>
		private void ChangeDeviceClass(Device currentDevice)
		{
            try
            {
                Cursor = Cursors.WaitCursor;
                // This is the single byte written as the new class value: 2 for Link Master, 1 for
                // Basic.
                byte[] value = new byte[1];

                if (MessageBox.Show("Changing the device class will restart the device. \nDo you want to continue?", "USB FF Interface", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)

                {
                    string SegmentName = currentDevice.Parent.Name;
                    string DeviceId = currentDevice.DeviceId;
                    string ptype = "";

                    // The device's directory entry is read from the index after the first SOD
                    // index. Element 12 of it gives the base index used below, and 0 means the
                    // device cannot change class. The read selects the MIB VFD, which holds the
                    // class.
                    UInt32 firstindex = Cfg770.getfirstindexSOD() + 1;

                    object[] valueSOD = ReadVfdIndexForDeviceIndex(Convert.ToInt32(firstindex), currentDevice);
                    Vfd objVfd;
                    // The class parameter object is taken from the FBAP or the MIB VFD according
                    // to bFbVfd. The reads above and below go through the ReadVfdIndex helpers.
                    if (bFbVfd)
                    {
                        objVfd = currentDevice.FbapVfd;
                    }
                    else
                    {
                        objVfd = currentDevice.MibVfd;
                    }
                    if (valueSOD != null)
                    {
                        // Element 12 of the directory entry is needed, so shorter or null results
                        // end the method without any change or message.
                        if (valueSOD.Length >= 13)
                        {
                            int devindex = Convert.ToInt32(valueSOD[12].ToString());
                            if (devindex == 0)
                            {
                                MessageBox.Show("Device is not capable to change to Link Master", "USB FF Interface", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Cursor = Cursors.Default;
                                return;
                            }
                            try
                            {
                                // Cached entries for this device start with "segment*deviceId" and
                                // are removed before the class changes, so GetSelectedDeviceType
                                // does not return the old class. The catch ignores any error from
                                // this cleanup.
                                foreach (string dev in devicesCollection.ToArray())
                                {
                                    if (dev.StartsWith(SegmentName + "*" + DeviceId))
                                    {
                                        devicesCollection.Remove(dev);
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // The class value sits 5 entries past the base index. With a base of
                            // 300, both the read and the write use index 305.
                            string strvalue = ReadVfdIndexForDeviceType(devindex + 5, currentDevice);
                            Parameter classParameter = objVfd.GetParameterByIndex(devindex + 5) as Parameter;

                            //Basic
                            if (strvalue == "0x01")
                            {
                                value[0] = 2;
                                classParameter.WriteToIndex(devindex + 5, 0, value);
                                ptype = "Link Master";
                            }
                            //Link Master
                            else if (strvalue == "0x02")
                            {
                                value[0] = 1;
                                classParameter.WriteToIndex(devindex + 5, 0, value);
                                ptype = "Basic";
                            }
                            // A read value other than "0x01" or "0x02" writes nothing and leaves
                            // ptype empty. An empty class is then recorded and cached, and the
                            // device is still restarted.
                            currentDevice.Class = ptype;
                            Cursor = Cursors.Default;
                            // The cache key format is "segment*deviceId*class". For example
                            // "Seg1*0A21*Basic" is stored after a change to Basic.
                            devicesCollection.Add(SegmentName + "*" + DeviceId + "*" + ptype);
                            currentDevice.Restart(RestartLevel.Application);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to change the device class. " + ex.Message, "USB FF Interface", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
		}

        /// <summary>
        /// Returns the device's class, working it out only when Class is empty and the device is
        /// commissioned. The devicesCollection cache is tried first, and the device itself is read
        /// only when no entry matches. An exception along the way resets Class to "".
        /// </summary>
        public string GetSelectedDeviceType(Device currentDevice)
        {
            if (currentDevice.Class == "")
            {
                if (currentDevice.Commissioned)
                {
                    try{
                        string ptype="";
                        string SegmentName = currentDevice.Parent.Name;
                        string DeviceId = currentDevice.DeviceId;
                        string buffer = "";
                        try
                        {
                            // The third '*'-separated field of the first matching entry is the
                            // class. For "Seg1*0A21*Link Master", Split('*')[2] is "Link Master".
                            foreach (string dev in devicesCollection)
                            {
                                if (dev.StartsWith(SegmentName + "*" + DeviceId))
                                {
                                    buffer = dev.Split('*')[2];
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }
                        if(buffer!="")
                        {
                            if (buffer == "Basic")
                            {
                                ptype = "Basic";
                            }
                            else if (buffer == "Link Master")
                            {
                                ptype = "Link Master";
                            }
                        }
                        else
                        {
                            // When nothing is cached, the class is read the same way
                            // ChangeDeviceClass reads it: the directory entry after the first SOD
                            // index, element 12 as the base, and the class value at base + 5.
                            UInt32 firstindex = Cfg770.getfirstindexSOD() + 1;
                            object[] valueSOD = ReadVfdIndexForDeviceIndex(Convert.ToInt32(firstindex), currentDevice);
                            if (valueSOD != null)
                            {
                                if (valueSOD.Length >= 13)
                                {
                                    int deviceindex = Convert.ToInt32(valueSOD[12].ToString());

                                    if (deviceindex != 0)
                                    {
                                        string strvalue = ReadVfdIndexForDeviceType(deviceindex + 5, currentDevice);
                                        if (strvalue == "0x01")
                                        {
                                            ptype = "Basic";
                                        }
                                        else if (strvalue == "0x02")
                                        {
                                            ptype = "Link Master";
                                        }
                                        // Only a device with a nonzero base index is added to the
                                        // cache. A device without one keeps an empty Class and is
                                        // read again on the next call.
                                        devicesCollection.Add(SegmentName + "*" + DeviceId + "*" + ptype);
                                    }
                                }
                            }
                        }
                        // An empty ptype leaves Class empty, so the next call tries again.
                        currentDevice.Class = ptype;
                    }
                    catch (Exception)
                    {
                        currentDevice.Class = "";
                    }
                }
            }
            return currentDevice.Class;
        }
    }
}
