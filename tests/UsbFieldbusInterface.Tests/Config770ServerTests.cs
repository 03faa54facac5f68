/*
 * Tests Form1's form-wide behaviour: stopping and starting the server from the default page and
 * the system menu's About entry. It also covers live-list registration, the message label, the
 * local host page, hiding the local host, what closing the form resets, and the editable list's
 * in-place edit box. Several tests reach private members of Form1 and EditableListView by
 * reflection. Tests that stop the server or hide the host wait with Pump until the nodes lose
 * their Tag. They then restore the setting and wait until the Tag returns.
 */
namespace UsbFieldbusInterface.Tests
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Config770;
    using Microsoft.Win32;
    using Velledex.FoundationFieldbus;
    using Xunit;

    [Collection("Config770")]
    public class Config770ServerTests
    {
        [Fact]
        public void DefaultPageStopsTheServerAfterYesAndStartsItAgain()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Select("Fieldbus Interfaces");
                // With the answer No the stop is refused and the server keeps running; only Yes
                // stops it.
                driver.Answer = DialogResult.No;
                driver.Click("btnDefaultPageStopServer");
                Assert.True(Cfg770.Is770ServerRunning());

                driver.Answer = DialogResult.Yes;
                driver.Click("btnDefaultPageStopServer");
                Assert.False(Cfg770.Is770ServerRunning());
                Assert.True(driver.Get<Button>("btnDefaultPageStartServer").Enabled);
                // The device node's Tag is cleared only once the form handles the live-list
                // change, so the test pumps until then.
                FormDriver.Pump(() => driver.Node("TT_101").Tag == null);

                driver.Click("btnDefaultPageStartServer");
                Assert.True(Cfg770.Is770ServerRunning());
                FormDriver.Pump(() => driver.Node("TT_101").Tag != null);
                // After the restart TT_101 gets image 5 again and the root still has one host
                // node, so restarting adds no duplicate host.
                Assert.Equal(5, driver.Node("TT_101").ImageIndex);
                Assert.Single(driver.Get<TreeView>("DevicesTreeView").Nodes[0].Nodes);
            }
        }

        [Fact]
        public void TheSystemMenuAboutEntryShowsTheAboutBox()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Answer = DialogResult.OK;
                // 0x112 is the Windows WM_SYSCOMMAND message; the test expects the command value
                // 1234 to open the About box.
                Message about = Message.Create(driver.Form.Handle, 0x112, (IntPtr)1234, IntPtr.Zero);
                // WndProc is protected, so it is invoked by reflection with the built message.
                typeof(Form1).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(driver.Form, new object[] { about });
                // LastPrompt is the box's caption followed by each control's text, so the caption
                // must be About.
                Assert.StartsWith("About|", driver.LastPrompt);
                Assert.Contains("Version 1.0.9", driver.LastPrompt);
            }
        }

        [Fact]
        public void RegisterLiveListEventRegistersOnceAndClearEmptiesTheMessages()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Click("btnRegisterLiveListEvent");
                // Registering must not duplicate nodes: 300 ms later the root still has one host
                // and the segment three devices.
                FormDriver.Pump(() => false, 300);
                Assert.Single(driver.Get<TreeView>("DevicesTreeView").Nodes[0].Nodes);
                Assert.Equal(3, driver.Node("USB770_1").Nodes.Count);

                driver.Get<Label>("lbDefaultPageCmdResult").Text = "message";
                driver.Click("btnDefaultPageClearMsg");
                Assert.Equal("", driver.Text("lbDefaultPageCmdResult"));
            }
        }

        [Fact]
        public void LocalHostPageShowsTheHost()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Select("USBFFHOST (USB FF HSE Server)");
                Assert.True(driver.Get<Panel>("LocalHostCfgPanel").Visible);
                Assert.Equal("USBFFHOST", driver.Text("lbLocalHostName"));
                Assert.Equal(Host.LocalHost().DeviceId, driver.Text("lbLocalHostDeviceId"));
            }
        }

        [Fact]
        public void IncludeLocalWithApplyHidesAndShowsTheLocalHost()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.Get<CheckBox>("cBIncludeLocal").Checked = false;
                // Setting Checked raises no Click, so the handler is called before Apply.
                driver.Call("OnIncludeLocal_Click", null, null);
                driver.Click("btnShowDevApply");
                Assert.False(Host.IncludeLocal);
                FormDriver.Pump(() => driver.Node("USB770_1").Tag == null);
                // With the local host hidden the segment node has no Tag and shows image 9, the
                // same image a disconnected device gets.
                Assert.Equal(9, driver.Node("USB770_1").ImageIndex);

                driver.Get<CheckBox>("cBIncludeLocal").Checked = true;
                driver.Call("OnIncludeLocal_Click", null, null);
                driver.Click("btnShowDevApply");
                FormDriver.Pump(() => driver.Node("USB770_1").Tag != null);
                Assert.True(Host.IncludeLocal);
                Assert.NotNull(driver.Node("USB770_1").Tag);
            }
        }

        [Fact]
        public void CloseResetsThePowerFlagsAndStopsTheServices()
        {
            string key = Cfg770.registryPath + "1.0.9\\HSE Service";
            // The driver is disposed by hand so the registry can be set while the form is open and
            // checked after it is closed.
            FormDriver driver = new FormDriver();
            Registry.SetValue(key, "HSE_POWER_SEGMENT_0001", true);
            driver.Dispose();
            // GetValue returns its default of true when the name is missing, so this passes only
            // if closing wrote false, not if it deleted the value.
            Assert.False(System.Convert.ToBoolean(Registry.GetValue(key, "HSE_POWER_SEGMENT_0001", true)));
            Assert.True(driver.Form.IsClosing());
        }

        [Fact]
        public void TheEditBoxSpansTheValueColumnAndEscapeKeepsTheValue()
        {
            using (FormDriver driver = new FormDriver())
            {
                driver.SelectTab("DeviceTabControl", "VfdTabPage");
                driver.Select("TT_101");
                driver.Get<NumericUpDown>("NUpDownVfdIndex").Value = 404;
                driver.Click("btnReadVfdIndex");
                EditableListView list = driver.Get<EditableListView>("lvVfdIndexAttr");
                Rectangle row = list.Items[0].Bounds;
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                // A left double-click at x = 340 on the first row, followed by the double-click
                // handler, opens the edit box on that row's value column.
                typeof(EditableListView).GetMethod("ELVMouseDown", flags).Invoke(list, new object[] { null, new MouseEventArgs(MouseButtons.Left, 2, 340, row.Y + 2, 0) });
                typeof(EditableListView).GetMethod("ELVDoubleClick", flags).Invoke(list, new object[] { null, null });
                TextBox editBox = (TextBox)typeof(EditableListView).GetField("editBox", flags).GetValue(list);
                // The box starts at 150 and is 200 wide, so it covers x from 150 to 350 and
                // contains the click at 340.
                Assert.Equal(new[] { 150, 200 }, new[] { editBox.Left, editBox.Width });

                string value = list.Items[0].SubItems[1].Text;
                editBox.Text = "9";
                // Character 27 is Escape.
                typeof(EditableListView).GetMethod("EditKeyPress", flags).Invoke(list, new object[] { editBox, new KeyPressEventArgs((char)27) });
                // Moving the focus away after Escape must not commit the typed 9; the cell keeps
                // the value read from the device.
                list.Focus();
                Application.DoEvents();
                Assert.Equal(value, list.Items[0].SubItems[1].Text);
            }
        }
    }
}
