/*
 * Exercises Form1's block pages through FormDriver: scanning a device's blocks and a block's
 * parameters from the tree's context menu, and reading and writing a block index. It also covers
 * the attributes, view and monitor tabs. FormDriver starts the server only when it is not already
 * running, so the server and its devices outlive each driver. Tests that change a device therefore
 * write the value back before they end. Results are checked both in the form's controls and
 * directly on the Device, Block and Parameter objects. Tests that select a block node first run
 * the device's block scan, which adds those nodes under the device.
 */
namespace UsbFieldbusInterface.Tests
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Velledex.FoundationFieldbus;
    using Xunit;

    [Collection("Config770")]
    public class Config770BlockTests
    {
        /// <summary>
        /// Selects the node, then calls the tree's mouse-up handler with a right click at (10, 10),
        /// which is how these tests open a context menu; Call finds the handler by its name and its
        /// two arguments, and the sender is passed as null.
        /// </summary>
        private static void RightClick(FormDriver driver, string node)
        {
            driver.Select(node);
            driver.Call("OnDevTreeView_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
        }

        [Fact]
        public void ScanBlockAddsTheBlocksAndTheIndexTabReadsAndWritesOne()
        {
            using (FormDriver driver = new FormDriver())
            {
                RightClick(driver, "TT_101");
                Assert.True(driver.Get<ContextMenuStrip>("BlockContextMenuStrip").Visible);
                driver.Get<ToolStripMenuItem>("scanBlockToolStripMenuItem").PerformClick();
                TreeNode device = driver.Node("TT_101");
                Assert.Equal(new[] { "RB_TT_101", "TB_TT_101", "AI_TT_101" }, new[] { device.Nodes[0].Text, device.Nodes[1].Text, device.Nodes[2].Text });
                Assert.Equal(new[] { 6, 7, 8 }, new[] { device.Nodes[0].ImageIndex, device.Nodes[1].ImageIndex, device.Nodes[2].ImageIndex });

                driver.Select("AI_TT_101");
                Assert.True(driver.Get<Panel>("BlockPanel").Visible);
                Assert.False(driver.Get<Panel>("LocalHostCfgPanel").Visible);
                driver.Get<RadioButton>("rbBlockIndexInDecimal").Checked = true;
                driver.Get<NumericUpDown>("NUpDownBlockIndex").Value = 4;
                driver.Click("btnReadBlockIndex");
                ListView list = driver.Get<ListView>("lvBlockIndexAttr");
                Assert.Equal("ALERT_KEY", driver.Text("lbBlockIndexName"));
                Assert.Equal("1", list.Items[0].SubItems[1].Text);

                // Editing the subitem text takes the place of the user's in-place edit; the write
                // button sends that text, and the device's parameter must then read back the byte
                // 5.
                list.Items[0].SubItems[1].Text = "5";
                driver.Click("btnWriteBlockIndex");
                Parameter alertKey = (Parameter)FormDriver.Device("TT_101").FindBlock("AI_TT_101").GetParameterByIndex(4);
                Assert.Equal((byte)5, alertKey.ReadValue());
                // Puts back the value 1 that the read above found, because the device outlives
                // this driver and later tests read the same state.
                alertKey.WriteValue((byte)1);

                RightClick(driver, "AI_TT_101");
                driver.Get<ToolStripMenuItem>("scanParametersToolStripMenuItem").PerformClick();
                // The parameter scan gives the block 9 child nodes, and the node at position 4
                // carries index 4 with its name.
                Assert.Equal(9, driver.Node("AI_TT_101").Nodes.Count);
                Assert.Equal("4) ALERT_KEY", driver.Node("AI_TT_101").Nodes[4].Text);
            }
        }

        [Fact]
        public void AttributesTabShowsTheWholeModeTimeoutAndSetsTheTag()
        {
            using (FormDriver driver = new FormDriver())
            {
                Block block = FormDriver.Device("PT_102").FindBlock("TB_PT_102");
                // The mode timeout is set on the device before the scan so the page reads it from
                // there: a TimeSpan of 65 seconds has a Seconds part of 5 but TotalSeconds of 65,
                // so expecting 65 requires the page to show the whole duration in seconds.
                block.ModeTimeout = TimeSpan.FromSeconds(65);
                driver.Select("PT_102");
                // Runs the scan handler directly with null arguments instead of going through the
                // context menu.
                driver.Call("OnScanBlock_MenuClick", null, null);
                driver.Select("TB_PT_102");
                driver.SelectTab("BlockTabControl", "BlockAttrsTabPage");
                Assert.Equal("TB_PT_102", driver.Text("tbBlockName"));
                Assert.Equal(65, driver.Get<NumericUpDown>("NUpDownBlockModeTimeOut").Value);

                driver.Get<TextBox>("tbBlockName").Text = "TB_PT_102A";
                driver.Click("btnBlockSetPDTag");
                Assert.Equal("Set Block PD Tag successfully.", driver.Text("lbBlockAttrPageResult"));
                // Setting the PD tag renames the device's block, leaves its mode timeout as set
                // above, and gives a target mode of 0x08, which is checked again after the
                // rejected rename so a failed change must not alter it.
                Assert.Equal("TB_PT_102A", block.Name);
                Assert.Equal(TimeSpan.FromSeconds(65), block.ModeTimeout);
                Assert.Equal((BlockModes)0x08, block.TargetMode);
                Assert.NotNull(driver.Node("TB_PT_102A"));

                // A tag already used on this device must be rejected with the in-use message.
                driver.Get<TextBox>("tbBlockName").Text = "RB_PT_102";
                driver.Click("btnBlockSetPDTag");
                Assert.StartsWith("Block tag RB_PT_102 is already used", driver.Text("lbBlockAttrPageResult"));
                Assert.Equal((BlockModes)0x08, block.TargetMode);

                // Renames the block back, with no assertion, so later tests find TB_PT_102 again.
                driver.Get<TextBox>("tbBlockName").Text = "TB_PT_102";
                driver.Click("btnBlockSetPDTag");
            }
        }

        [Fact]
        public void ViewTabReadsABlockView()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Select("TT_101");
                driver.Call("OnScanBlock_MenuClick", null, null);
                driver.Select("RB_TT_101");
                driver.SelectTab("BlockTabControl", "BlockViewPage");
                driver.Get<NumericUpDown>("NUpDownViewIndex").Value = 4;
                driver.Click("btnViewPageRead");
                Assert.Equal("Read Block View successfully.", driver.Text("lbViewPageResult"));
                Assert.Equal("VIEW_4", driver.Text("lbViewName"));
                Assert.Equal("5", driver.Text("lbViewSize"));
                // The list gets 3 rows while the size label reads 5, so the size label is not the
                // row count.
                Assert.Equal(3, driver.Get<ListView>("lvViewIndex").Items.Count);
            }
        }

        [Fact]
        public void MonitorLogsTheAddedIndexesEverySecond()
        {
            // A new temporary file takes the monitor log; it is deleted only after the driver, and
            // with it the form, has been disposed.
            string log = Path.GetTempFileName();
            using (FormDriver driver = new FormDriver())
            {
                driver.Select("TT_101");
                driver.SelectTab("DeviceTabControl", "MonitorBlockIndexPage");
                ComboBox blocks = driver.Get<ComboBox>("comboBoxBlockName");
                // The block combo box lists the device's three blocks although this test runs no
                // block scan.
                Assert.Equal(3, blocks.Items.Count);
                blocks.SelectedIndex = -1;
                driver.Click("btnMonitorAddIndex");
                Assert.Equal("Failed to get block name in combo box.", driver.Text("lbMonitorCmdResult"));
                Assert.True(driver.Get<Button>("btnMonitorAddIndex").Enabled);

                blocks.SelectedIndex = 0;
                // Adding index 6 of the first block, RB_TT_101, puts two rows in the list, named
                // with the suffixes .6.1 and .6.2.
                driver.Get<NumericUpDown>("NUpDownMonitorBlockIndex").Value = 6;
                driver.Click("btnMonitorAddIndex");
                ListView list = driver.Get<ListView>("lvMonitorBlockIndex");
                Assert.Equal(new[] { "TT_101.RB_TT_101.6.1", "TT_101.RB_TT_101.6.2" }, new[] { list.Items[0].Text, list.Items[1].Text });

                driver.Get<TextBox>("tbMonitorDataFileName").Text = log;
                driver.Get<CheckBox>("cbMonitorBlockIndexLog").Checked = true;
                driver.Click("btnMonitorStart");
                // Pump waits at most 5 seconds for four log lines and does not fail on timeout, so
                // the assertion below is what catches a log that stays short.
                FormDriver.Pump(() => File.ReadAllLines(log).Length >= 4, 5000);
                driver.Click("btnMonitorStop");
                string[] lines = File.ReadAllLines(log);
                Assert.True(lines.Length >= 4);
                // The second log line ends with the second row's name and its value 21.5,
                // separated by commas.
                Assert.EndsWith(",TT_101.RB_TT_101.6.2,21.5", lines[1]);

                driver.Click("btnMonitorClearLog");
                // FileInfo.Length throws for a missing file, so clearing the log must truncate the
                // file to zero bytes, not delete it.
                Assert.Equal(0, new FileInfo(log).Length);
            }
            File.Delete(log);
        }
    }
}
