/*
 * Checks what Form1 shows once it has started and how it reacts when the server goes away. After
 * start the tree holds the local host under Fieldbus Interfaces, with its segment and three
 * devices in order. A device that leaves the live list shows as disconnected and can be removed.
 * The no-device warning is raised on the form's thread.
 */
namespace UsbFieldbusInterface.Tests
{
    using System.Threading;
    using System.Windows.Forms;
    using Velledex.FoundationFieldbus;
    using Xunit;

    [Collection("Config770")]
    public class Config770StartTests
    {
        [Fact]
        public void StartFillsTheTreeWithTheLocalHostItsSegmentAndDevices()
        {
            using (FormDriver driver = new FormDriver())
            {
                TreeNode host = driver.Node("USBFFHOST (USB FF HSE Server)");
                Assert.NotNull(host);
                Assert.Equal("Fieldbus Interfaces", host.Parent.Text);
                TreeNode segment = host.Nodes[0];
                Assert.Equal("USB770_1", segment.Text);
                // The untagged device is listed last under its placeholder text.
                Assert.Equal(new[] { "TT_101", "PT_102", "--- NO TAG ---" }, new[] { segment.Nodes[0].Text, segment.Nodes[1].Text, segment.Nodes[2].Text });
                Assert.True(driver.Get<Panel>("DefaultPanel").Visible);
            }
        }

        [Fact]
        public void ADeviceThatLeavesTheLiveListShowsAsDisconnected()
        {
            using (FormDriver driver = new FormDriver())
            {
                TreeNode device = driver.Node("TT_101");
                driver.Form.StopServer(false);
                // Stopping the server takes TT_101 off the live list; Pump waits until the form
                // clears this node's Tag.
                FormDriver.Pump(() => device.Tag == null);
                Assert.Null(device.Tag);
                Assert.Equal(9, device.ImageIndex);

                driver.Select("TT_101");
                driver.Call("OnDevTreeView_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                Assert.True(driver.Get<ContextMenuStrip>("DisconnectDeviceContextMenuStrip").Visible);
                driver.Get<ToolStripMenuItem>("removeNodeToolStripMenuItem").PerformClick();
                // A node removed from its tree has a null TreeView.
                Assert.Null(device.TreeView);
                // Restarts the server stopped above before the driver is disposed.
                Cfg770.Start770Server(null);
            }
        }

        [Fact]
        public void TheNoDeviceWarningShowsOnTheFormsThread()
        {
            using (FormDriver driver = new FormDriver())
            {
                // A System.Timers.Timer raises Elapsed on a thread-pool thread unless its
                // SynchronizingObject is set, so the thread check passes only if the form's timer
                // raises it on the form's thread, which is also the test's.
                System.Timers.Timer timer = driver.Get<System.Timers.Timer>("noDeviceDetectedTimer");
                int shownOn = 0;
                timer.Elapsed += (sender, e) => shownOn = Thread.CurrentThread.ManagedThreadId;
                timer.Interval = 100;
                timer.Start();
                // Pump keeps the message loop running so the marshalled Elapsed and the prompt it
                // raises can be handled.
                FormDriver.Pump(() => shownOn != 0, 5000);
                Assert.Equal("USB FF Interface|OK", driver.LastPrompt);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, shownOn);
            }
        }
    }
}
