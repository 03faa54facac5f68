/*
 * Covers Form1's device pages: the attributes tab for a commissioned device, commissioning and
 * decommissioning the untagged device, reading and changing a device's class, and reading and
 * writing an index on the VFD tab. Each test drives the form through FormDriver and checks the
 * Device objects as well as the labels. FormDriver clicks prompt buttons from a timer, so a test
 * sets Answer before any click that raises a Yes/No confirmation. Tests that change a device end
 * by writing values back, since the server outlives the driver.
 */
namespace UsbFieldbusInterface.Tests
{
    using System.Windows.Forms;
    using Config770;
    using Velledex.FoundationFieldbus;
    using Xunit;

    [Collection("Config770")]
    public class Config770DeviceTests
    {
        [Fact]
        public void AttributesTabShowsTheSelectedDevice()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.SelectTab("DeviceTabControl", "DeviceAttrsTabPage");
                driver.Select("TT_101");
                Assert.True(driver.Get<Panel>("DevicePanel").Visible);
                Assert.Equal(FormDriver.Device("TT_101").DeviceId, driver.Text("lbDeviceID"));
                Assert.Equal("TT_101", driver.Text("tbDeviceAttrDevicePDTag"));
                Assert.Equal("At Permanent Address (Commissioned)", driver.Text("lbDeviceStatus"));
                // The model is shown in hex and in decimal: 0x0101 is 1 × 256 + 1 = 257.
                Assert.Equal("0x0101 (257)", driver.Text("lbDeviceModel"));
                Assert.True(driver.Get<Button>("btnDecommissionDevice").Enabled);
                // Selecting the device alone leaves the class change disabled; PerformClick does
                // nothing on a disabled button, so the class test must read the class before it
                // can change it.
                Assert.False(driver.Get<Button>("btnChangeDeviceType").Enabled);
            }
        }

        [Fact]
        public void CommissionSetsThePermanentAddressAndTagAndDecommissionClearsTheAddress()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.SelectTab("DeviceTabControl", "DeviceAttrsTabPage");
                driver.Select("--- NO TAG ---");
                driver.Answer = DialogResult.OK;
                driver.Get<TextBox>("tbDeviceAttrDevicePDTag").Text = "FT_103";
                // The address list item at index 1 is expected to commission the device at address
                // 22.
                driver.Get<ComboBox>("comboBoxAvailDeviceNodeAddress").SelectedIndex = 1;
                driver.Click("btnCommissionDevice");
                Device device = FormDriver.Device("FT_103");
                Assert.Equal(22, device.Address);
                Assert.True(device.Commissioned);
                // The node with the new tag arrives through the live list, whose changes reach the
                // form later by BeginInvoke, so the test pumps messages until the node exists and
                // has its Tag.
                FormDriver.Pump(() => driver.Node("FT_103") != null && driver.Node("FT_103").Tag != null);

                // The decommission confirmation is a Yes/No prompt; with the default answer the
                // prompt timer would click No.
                driver.Answer = DialogResult.Yes;
                driver.Select("FT_103");
                driver.Click("btnDecommissionDevice");
                FormDriver.Pump(() => !device.Commissioned);
                Assert.Equal("Device has been successfully set to a default address.", driver.Text("lbDeviceAttrPageCmdResult"));
                Assert.Equal(248, device.Address);
                // Clears the FT_103 tag so the device shows again as the untagged node that the
                // start tests expect.
                device.ClearPdTag();
            }
        }

        [Fact]
        public void ReadAndChangeTheDeviceClass()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.SelectTab("DeviceTabControl", "DeviceAttrsTabPage");
                driver.Select("PT_102");
                driver.Click("btnReadDeviceType");
                ComboBox classes = driver.Get<ComboBox>("cmbDeviceType");
                // Reading the class selects the combo item that matches PT_102's class on the
                // server.
                Assert.Equal("Link Master", classes.SelectedItem);

                driver.Answer = DialogResult.Yes;
                // Item 0 is Basic; the change must write the value 1 to index 1005 of the MIB VFD.
                classes.SelectedIndex = 0;
                driver.Click("btnChangeDeviceType");
                Assert.Equal("Basic", FormDriver.Device("PT_102").Class);
                Parameter deviceClass = (Parameter)FormDriver.Device("PT_102").MibVfd.GetParameterByIndex(1005);
                Assert.Equal((byte)1, deviceClass.ReadValue());
                // Writes 2 back and clears Class so PT_102 is not left as Basic for later tests.
                deviceClass.WriteValue((byte)2);
                FormDriver.Device("PT_102").Class = "";
            }
        }

        [Fact]
        public void VfdTabReadsAnIndexAndWritesEditedValues()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.SelectTab("DeviceTabControl", "VfdTabPage");
                driver.Select("TT_101");
                driver.Get<RadioButton>("rbVfdIndexInDecimal").Checked = true;
                driver.Get<NumericUpDown>("NUpDownVfdIndex").Value = 404;
                driver.Click("btnReadVfdIndex");
                ListView list = driver.Get<ListView>("lvVfdIndexAttr");
                Assert.Equal("ALERT_KEY", driver.Text("lbVfdIndexName"));
                Assert.Equal("1", list.Items[0].SubItems[1].Text);

                list.Items[0].SubItems[1].Text = "7";
                driver.Click("btnWriteVfdIndex");
                Assert.Equal("Write Command successfully.", driver.Text("lbVfdIndexCmdResult"));
                Parameter alertKey = (Parameter)FormDriver.Device("TT_101").FbapVfd.GetParameterByIndex(404);
                Assert.Equal((byte)7, alertKey.ReadValue());

                // Reading again after the write must replace the list's rows rather than append,
                // leaving a single row.
                driver.Click("btnReadVfdIndex");
                Assert.Single(list.Items);
                // Puts back the value 1 that the first read found.
                alertKey.WriteValue((byte)1);
            }
        }
    }
}
