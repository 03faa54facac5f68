/*
 * Drives the Models classes against Config770 the way the application uses them. ControlsTextModel
 * carries input and status text. FieldbusServiceScanner starts the server and acts on the selected
 * device. FieldbusSegment and FieldbusDevice read what the segment and the device report. The
 * tests share the server, the registry and Form1.GetInstance, so they sit in one xUnit collection
 * and do not run in parallel with one another; several tests start identification themselves
 * rather than relying on what an earlier test did.
 */
namespace UsbFieldbusInterface.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using Config770;
    using Microsoft.Win32;
    using UsbFieldbusInterface.Models;
    using Velledex.FoundationFieldbus;
    using Xunit;

    /// <summary>
    /// The Models code as the WPF application joins it, on Config770's Form1 and the stand-in.
    /// Under Mono only the methods that name no WPF type can run.
    /// </summary>
    [Collection("Config770")]
    public class ModelsTests
    {
        [Fact]
        public void PdTagKeepsThirtyTwoCharactersAndRefusesMore()
        {
            ControlsTextModel controlsText = new ControlsTextModel();
            List<string> changed = new List<string>();
            // Records each raised property name, so the test can check that an accepted tag raises
            // a change notification.
            controlsText.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            string tag32 = new string('T', 32);

            controlsText.TbDeviceAttrDevicePdTag = tag32;
            Assert.Equal(tag32, controlsText.TbDeviceAttrDevicePdTag);
            Assert.Contains("TbDeviceAttrDevicePdTag", changed);

            // A 33-character tag is refused: the stored value keeps the 32 characters set before,
            // and the reason goes to StatusText instead.
            controlsText.TbDeviceAttrDevicePdTag = tag32 + "3";
            Assert.Equal(tag32, controlsText.TbDeviceAttrDevicePdTag);
            Assert.Equal("Device PD Tag in length longer than 32 characters is not accepted.", controlsText.StatusText);
        }

        [Fact]
        public void StartingIdentificationStartsTheServerAndReadsTheVersion()
        {
            // Stopping the server first makes the next check show that
            // TryStartDeviceIdentification itself starts it, whatever an earlier test left
            // running.
            Cfg770.Stop770Server();
            FieldbusServiceScanner scanner = new FieldbusServiceScanner(new ControlsTextModel());
            Assert.True(scanner.TryStartDeviceIdentification());
            Assert.True(Cfg770.Is770ServerRunning());
            Assert.Equal("1.0.9", scanner.GetFieldbusInterfaceVersion());
        }

        [Fact]
        public void LoadingBesideAnotherCopyReportsItAndRegistersNothing()
        {
            string copy = Path.Combine(Path.GetTempPath(), "Config770");
            // Copies /bin/sleep into the temp folder under the name Config770, so each process
            // started from it below waits 30 seconds while running under that name.
            File.Copy("/bin/sleep", copy, true);
            string key = Cfg770.registryPath + "1.0.9\\HSE Service";
            Process[] others = new Process[2];
            using (FormDriver driver = new FormDriver())
            {
                try
                {
                    for (int i = 0; i < others.Length; i++)
                    {
                        others[i] = Process.Start(new ProcessStartInfo(copy, "30") { UseShellExecute = false });
                    }
                    // The flag is set to true beforehand, and the assertion after loading finds it
                    // still true, showing that loading wrote nothing under this key.
                    Registry.SetValue(key, "HSE_SEGMENT_LINK_MASTER", true);
                    // Clearing Form1.GetInstance means LoadOldForm1 starts with no form in place
                    // from an earlier test.
                    Form1.GetInstance = null;
                    ControlsTextModel controlsText = new ControlsTextModel();
                    new FieldbusServiceScanner(controlsText).LoadOldForm1();
                    Assert.StartsWith("Another instance of the application is already running.", controlsText.StatusText);
                    Assert.True(Convert.ToBoolean(Registry.GetValue(key, "HSE_SEGMENT_LINK_MASTER", false)));
                }
                finally
                {
                    // Kills and waits for both copies even when an assertion fails, so no sleeping
                    // process outlives the test.
                    foreach (Process other in others)
                    {
                        other.Kill();
                        other.WaitForExit();
                    }
                }
            }
        }

        [Fact]
        public void ApplyingAPdTagChangesTheSelectedDevice()
        {
            ControlsTextModel controlsText = new ControlsTextModel();
            FieldbusServiceScanner scanner = new FieldbusServiceScanner(controlsText);
            scanner.TryStartDeviceIdentification();
            Device device = FormDriver.Device("TT_101");
            scanner.SetSelectedDeviceInDeviceWindow(device);

            // Applying the tag the device already has changes nothing and says so in StatusText.
            scanner.OnDevicePDTagApply_Click("TT_101");
            Assert.Equal("Device PD Tag isn't changed.", controlsText.StatusText);

            scanner.OnDevicePDTagApply_Click("TT_201");
            Assert.Equal("Set Device PD Tag successfully.", controlsText.StatusText);
            Assert.Equal("TT_201", device.Name);

            // The expected message shows that PT_102 is already used by another device, so it is
            // refused.
            scanner.OnDevicePDTagApply_Click("PT_102");
            Assert.EndsWith("Duplicate Device PD Tag.", controlsText.StatusText);

            // Puts the original tag back so later tests still find the device as TT_101.
            scanner.OnDevicePDTagApply_Click("TT_101");

            // A device showing no tag is still checked for a duplicate tag before the change is
            // applied.
            scanner.SetSelectedDeviceInDeviceWindow(FormDriver.Device("--- NO TAG ---"));
            scanner.OnDevicePDTagApply_Click("PT_102");
            Assert.EndsWith("Duplicate Device PD Tag.", controlsText.StatusText);
        }

        [Fact]
        public void SegmentShowsItsHostStackVersionAndSerialNumberUnderTheirLabels()
        {
            Cfg770.Start770Server(null);
            // Setting SegImagePath to a bare file name stores it joined to the directory of the
            // assembly holding FieldbusSegment, as the next line checks.
            FieldbusSegment segment = new FieldbusSegment { ASegment = FormDriver.Segment, SegImagePath = "modem.ico" };
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(FieldbusSegment).Assembly.Location), "modem.ico"), segment.SegImagePath);
            segment.GetSegmentPowerNHoststackInfoNOtherInfo();
            Assert.Equal("Hoststack Version: 2.4.1; Hoststack Serial Number: HS0001", segment.LbHostsackVersion);
            Assert.Equal("Device ID: " + FormDriver.Segment.DeviceId + "; Address: 252; LAS Address: 252", segment.LbConfigSegmentDeviceId);
            // The segment is expected to have no unpolled nodes; SetCfgToDefault then restores its
            // configuration before other tests use it.
            Assert.Equal(0, FormDriver.Segment.GetNumberOfUnpolledNodes());
            FormDriver.Segment.SetCfgToDefault();
        }

        [Fact]
        public void DevicePageReadsACommissionedDevice()
        {
            FieldbusServiceScanner scanner = new FieldbusServiceScanner(new ControlsTextModel());
            scanner.TryStartDeviceIdentification();
            FieldbusDevice device = new FieldbusDevice { DeviceName = "TT_101", FfDevice = FormDriver.Device("TT_101"), DevImagePath = "device.ico" };
            // DevImagePath resolves a bare file name against the assembly directory, just as
            // SegImagePath does for segments.
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(FieldbusDevice).Assembly.Location), "device.ico"), device.DevImagePath);
            scanner.SetSelectedDeviceInDeviceWindow(device.FfDevice);

            Assert.True(scanner.IsSelectedDeviceOperational(device));
            // A null device is reported as not operational rather than raising an error.
            Assert.False(scanner.IsSelectedDeviceOperational(null));
            // Only the first three free addresses are compared; 21 is missing between 20 and 22,
            // so it is already taken on this segment.
            Assert.Equal(new[] { 20, 22, 23 }, scanner.GetAvailDeviceAddresses().GetRange(0, 3).ToArray());
            // The model is shown as four-digit hexadecimal followed by its decimal value in
            // parentheses: 0x0101 is 257.
            Assert.Equal("0x0101 (257)", scanner.GetSelectedDeviceModel(device));
        }
    }
}
