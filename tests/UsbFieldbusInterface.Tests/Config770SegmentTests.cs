/*
 * Checks Form1's pages for the local segment USB770_1: the configuration tab with its power and
 * address settings, the advanced bus parameters, and the fieldbus and serial statistics. The
 * statistics refresh on a timer while started. Settings are made in the form, confirmed by
 * answering Yes, and read back from the Segment object. Each test that changes the segment resets
 * it on the server afterwards. The statistics tests let real time pass with Pump so the counters
 * can change.
 */
namespace UsbFieldbusInterface.Tests
{
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    [Collection("Config770")]
    public class Config770SegmentTests
    {
        [Fact]
        public void CfgTabShowsTheSegmentAndApplyProvidesPower()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.SelectTab("SegmentConfigTabControl", "CfgTabPage");
                driver.Select("USB770_1");
                Assert.True(driver.Get<Panel>("SegmentConfigPanel").Visible);
                Assert.Equal(FormDriver.Segment.DeviceId, driver.Text("lbConfigSegmentDeviceID"));
                // The segment and LAS addresses both read 252 at the start, the address the test
                // sets back at its end.
                Assert.Equal("252", driver.Text("lbConfigSegmentAddress"));
                Assert.Equal("252", driver.Text("lbConfigLASAddress"));
                Assert.Equal("2.4.1", driver.Text("lbHostsackVersion"));

                // Apply asks for confirmation, so Answer is set to Yes before the click.
                driver.Answer = DialogResult.Yes;
                driver.Get<CheckBox>("cBPowerSegment").Checked = true;
                driver.Click("btnConfigApply");
                Assert.True(FormDriver.Segment.IsPowerSegment());
                Assert.True(FormDriver.Segment.IsLinkMaster());
                Assert.Equal("Restarted the USB FF HSE Server.", driver.Text("lbConfigSegmentResult"));
                FormDriver.Segment.SetPowerSegment(false);

                FormDriver.Segment.SetNodeAddress(30);
                // Pump returns at once if the segment node still has its Tag, and otherwise waits
                // until the form sets it again.
                FormDriver.Pump(() => driver.Node("USB770_1").Tag != null);
                // Selecting another node and then the segment again makes the page load for the
                // new address 30.
                driver.Select("TT_101");
                driver.Select("USB770_1");
                Assert.True(driver.Get<RadioButton>("rbFixedAddr").Checked);
                Assert.False(driver.Get<RadioButton>("rbVisitorAddr").Checked);
                FormDriver.Segment.SetNodeAddress(252);
            }
        }

        [Fact]
        public void AdvancedTabShowsTheBusParametersAndApplyWritesTheChangedOnes()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Select("USB770_1");
                driver.SelectTab("SegmentConfigTabControl", "AdvancedCfgTabPage");
                NumericUpDown slotTime = driver.Get<NumericUpDown>("NUpDownSlotTime");
                Assert.Equal(8, slotTime.Value);
                Assert.Equal(41, driver.Get<NumericUpDown>("NUpDownFirstUnpolledNode").Value);

                driver.Answer = DialogResult.Yes;
                // Apply asks for confirmation; the slot time goes from 8 to 9 and is read back
                // from the server, and SetCfgToDefault afterwards undoes the change.
                slotTime.Value = 9;
                driver.Click("btnCfgAPageApply");
                Assert.Equal(9, FormDriver.Segment.GetSlotTime());
                Assert.Equal(182, FormDriver.Segment.GetNumberOfUnpolledNodes());
                FormDriver.Segment.SetCfgToDefault();
            }
        }

        [Fact]
        public void FieldbusStatisticsRefreshEveryTwoSecondsWithoutAddingRows()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Select("USB770_1");
                driver.SelectTab("SegmentConfigTabControl", "FieldbusStatisticsPage");
                ListView list = driver.Get<ListView>("lvFieldbusStats");
                // The compact view has 3 + 1 + 3 + 1 + 3 = 11 rows; Show All later gives 7 + 1 + 3
                // + 1 + 3 = 15.
                Assert.Equal(3 + 1 + 3 + 1 + 3, list.Items.Count);
                // The string indexer of ListView.Items finds an item by its Name key, not by its
                // Text.
                string tokens = list.Items["Wire 1 Frames"].SubItems[1].Text;

                driver.Click("btnFieldbusStatsStart");
                // A condition that is never true makes Pump wait the full 3 seconds, long enough
                // for at least one 2-second refresh.
                FormDriver.Pump(() => false, 3000);
                driver.Click("btnFieldbusStatsStop");
                // The count is still 11 after refreshing, so a refresh must update the rows in
                // place.
                Assert.Equal(11, list.Items.Count);
                Assert.NotEqual(tokens, list.Items["Wire 1 Frames"].SubItems[1].Text);

                Thread.Sleep(1000);
                driver.Click("btnFieldbusStatsResetCount");
                Assert.Equal("0", list.Items["Wire 1 Frames"].SubItems[1].Text);

                driver.Get<CheckBox>("cbFieldbusStatsPageShowAll").Checked = true;
                // Setting Checked does not raise Click, so the test calls the click handler
                // itself.
                driver.Call("OnFieldbusStatsShowAll_Click", null, null);
                Assert.Equal(7 + 1 + 3 + 1 + 3, list.Items.Count);
            }
        }

        [Fact]
        public void SerialStatisticsRefreshAndReset()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Select("USB770_1");
                driver.SelectTab("SegmentConfigTabControl", "SerialStatisticsPage");
                ListView list = driver.Get<ListView>("lvSerialStats");
                Assert.Equal(5, list.Items.Count);
                string sent = list.Items["Bytes Sent"].SubItems[1].Text;

                driver.Click("btnSerialStatsStart");
                // The full 2.5 seconds pass before stopping, and Bytes Sent must have changed by
                // then.
                FormDriver.Pump(() => false, 2500);
                driver.Click("btnSerialStatsStop");
                Assert.NotEqual(sent, list.Items["Bytes Sent"].SubItems[1].Text);

                driver.Click("btnSerialStatsResetCounts");
                Assert.Equal("0", list.Items["Bytes Sent"].SubItems[1].Text);
            }
        }
    }
}
