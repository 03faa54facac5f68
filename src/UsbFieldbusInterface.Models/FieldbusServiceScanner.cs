/*
 * Drives fieldbus device identification by passing calls through to the shared Form1 instance and
 * the Cfg770 server calls, and reports progress through the StatusText of a ControlsTextModel.
 * LoadOldForm1 has to run first, because it subscribes DeviceChanged to LiveList changes, and
 * StopDeviceIdentification removes that subscription. For each live-list change, DeviceChanged
 * first updates the status text. It then runs Form1's own handler and
 * FieldbusServiceScanner_DeviceChanged on two worker threads. The second handler works under a
 * lock and turns the changed node into a server, segment or device event, marked as added or
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Config770;
using Velledex.FoundationFieldbus;
using UsbFieldbusInterface.Common;
using Cfg770 = Velledex.FoundationFieldbus.Cfg770;
using Device = Velledex.FoundationFieldbus.Device;
using Host = Velledex.FoundationFieldbus.Host;
 
namespace UsbFieldbusInterface.Models
{
    public class FieldbusServiceScanner : IFieldbusServiceScanner
    {
        /// <summary>
        /// Receives every status message, and DeviceChanged also reads the current text back to
        /// choose the next message.
        /// </summary>
        private ControlsTextModel controlsTextInModel;
        /// <summary>
        /// Taken from Form1.GetInstance once in the constructor, and most public methods forward to
        /// it directly.
        /// </summary>
        private Form1 oldInterfaceInst;
        /// <summary>
        /// Both thread fields are overwritten on every change, so they only ever refer to the most
        /// recent change's threads.
        /// </summary>
        private System.Threading.Thread _deviceChangedThread;
        private System.Threading.Thread _oldInterfaceDeviceChangedThread;
        /// <summary>
        /// Makes sure add and remove events are raised one change at a time, even though each
        /// change gets its own worker thread.
        /// </summary>
        private readonly object _lockViewObject = new object();

        
        public event ServerDetectionEventHandler ServerDetectionEventHandler;
        public event SegmentDetectionEventHandler SegmentDetectionEventHandler;
        public event DeviceDetectionEventHandler DeviceDetectionEventHandler;

        public FieldbusServiceScanner(ControlsTextModel controlsText)
        {
            this.controlsTextInModel = controlsText;
            this.oldInterfaceInst = Form1.GetInstance;    
        }
       
        public void LoadOldForm1()
        {
            // The subscription happens only when the result has an empty description. A non-empty
            // or null description is shown as the status, so no live-list changes arrive. A null
            // result changes nothing at all.
            CmdResult result = oldInterfaceInst.onLoadForm1();
            if (result != null && result.Description == string.Empty)
            {
                LiveList.Instance.LiveListChanges += this.DeviceChanged;
            }
            else if (result != null)
            {
                this.controlsTextInModel.StatusText = result.Description;
            }
        }

        /// <summary>
        /// Load Devices by opening the server and having the server scanning devices
        /// 
        /// This is from the Deviceidentify form
        /// </summary>
        public bool TryStartDeviceIdentification()
        {
           bool status = true; 
           // This returns false only when the server was not running, StartServer reported
           // failure, and it gave a non-null description. A failure with a null description still
           // returns true, and a server that is already running returns true without touching the
           // status.
           if(!Cfg770.Is770ServerRunning())
           {
               this.controlsTextInModel.StatusText = "Starting HSE Server...";

               CmdResult cmdResult = oldInterfaceInst.StartServer();
               if (!cmdResult.IsSuccess && cmdResult.Description != null)
               {
                   status = false;
               }
           }

            return status;
        }

        /// <summary>
        /// Unload Devices  by cloing the server.
        /// 
        /// This is from the Deviceidentify form
        /// </summary>
        public bool TryStopDeviceIdentification(bool bModemOn)
        {
            bool status = true;
            if (Cfg770.Is770ServerRunning())
            {
                this.controlsTextInModel.StatusText = "Stopping HSE Server...";

                // The status is cleared even when stopping fails. DeviceChanged depends on an
                // empty status to show "Starting HSE Server..." when a host is added again.
                CmdResult cmdResult = oldInterfaceInst.StopServer(bModemOn);
                if (!cmdResult.IsSuccess && cmdResult.Description != null)
                {
                    status = false;
                }
                    this.controlsTextInModel.StatusText = "";
            }
            
            return status;
        }

        /// <summary>
        /// The USB device interface version
        /// </summary>
        /// <returns></returns>
        public string GetFieldbusInterfaceVersion()
        {
            string apiVer = Cfg770.GetAPIVersion();
            // Trims a trailing ".0" only at the very end of the string. For example, "4.2.0" gives
            // index 3, which equals length 5 minus 2, so the result is "4.2". "4.0.1" gives index
            // 1 and is returned unchanged. Requiring index > 0 keeps a bare ".0" as it is.
            int index = apiVer.LastIndexOf(".0", StringComparison.Ordinal);
            if (index > 0 && index == apiVer.Length - 2)
            {
                apiVer = apiVer.Substring(0, index);
            }
            return apiVer;        
        }

        /// <summary>
        /// Stop All online devices when close this model ow form
        /// </summary>
        public void StopDeviceIdentification()
        {
            try
            {
               
                // Form1 is closed before the handler is detached. An exception from either step is
                // shown in a message box instead of reaching the caller.
                oldInterfaceInst.onClose();
                LiveList.Instance.LiveListChanges -= this.DeviceChanged;
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show("StopDeviceIdentification() get Exception " + exp.Message, "FieldbusServiceScanner");
            }
        }

        public void SetSelectedDeviceInDeviceWindow(Device selectedFfDevice)
        {
            oldInterfaceInst.SetSelectedDevice(selectedFfDevice);
        }

        public bool IsSelectedDeviceOperational(FieldbusDevice selectedFfDevice)
        {
            // The device counts as operational only when three things hold: it is selected, its
            // Host ancestor is local, and its parent segment's own address equals the address
            // GetCurrentLAS returns. For example, segment address 20 with a current LAS of 20
            // gives true, while a current LAS of 21 gives false.
            if (selectedFfDevice == null)
            {
                return false;
            }
            Host host = (Host)selectedFfDevice.FfDevice.GetAncestor(typeof(Host));
            if(host == null || !host.IsLocal)
            {
                return false;
            }
            Segment segment = (Segment)selectedFfDevice.FfDevice.Parent;
            if(segment == null)
            {
                return false;
            }
            int currentLAS = segment.GetCurrentLAS();
            if(segment.Address != currentLAS)
            {
                return false;
            }
            return true;
        }

        public List<int> GetAvailDeviceAddresses()
        {
            return oldInterfaceInst.GetAvailDeviceAddresses();
        }

        public List<string> GetDeviceClasses()
        {
            // A fixed pair of class names that does not depend on the device; a maintainer
            // changing it should check it against the strings GetSelectedDeviceClass returns from
            // Form1.
            return new List<string> { "Basic", "Link Master" };
        }

        public string GetSelectedDeviceClass(FieldbusDevice selectedFfDevice)
        {
            return oldInterfaceInst.GetSelectedDeviceType(selectedFfDevice.FfDevice);
        }

        public string GetSelectedDeviceModel(FieldbusDevice selectedFfDevice)
        {
            // Formats DeviceId twice, once with the default ValueToString and once with false as
            // its second argument, in the shape "a (b)". It returns an empty string when the
            // device has no signature.
            if (selectedFfDevice.FfDevice.Signature != null)
            {
                return Utilities.ValueToString(selectedFfDevice.FfDevice.Signature.DeviceId) + " (" + Utilities.ValueToString(selectedFfDevice.FfDevice.Signature.DeviceId, false) + ")";
            }
            return "";
        }
        public string GetSelectedDeviceRev(FieldbusDevice selectedFfDevice)
        {
            // Same "a (b)" formatting as the model, applied to DeviceRevision, and empty without a
            // signature.
            if (selectedFfDevice.FfDevice.Signature != null)
            {
                return Utilities.ValueToString(selectedFfDevice.FfDevice.Signature.DeviceRevision) + " (" + Utilities.ValueToString(selectedFfDevice.FfDevice.Signature.DeviceRevision, false) + ")";
            }
            return "";
        }
        public void OnDevicePDTagApply_Click(string newDevPdTag)
        {
            this.controlsTextInModel.StatusText = "Applying new device's PD tag...";
            CmdResult result = oldInterfaceInst.OnDevicePDTagApply_Click(newDevPdTag);
            // A non-empty description from Form1 is treated as error text and shown. A null
            // result, or a null or empty description, is reported as success.
            if (result != null && result.Description != null && result.Description != string.Empty)
            {
                this.controlsTextInModel.StatusText = result.Description;
            }
            else
            {
                this.controlsTextInModel.StatusText = "Set Device PD Tag successfully.";
            }
        }

        public void OnChangeDeviceType_Click(string newDevClass)
        {
            this.controlsTextInModel.StatusText = "Applying new device class...";
            // Form1 reports only a bool here, so no failure detail reaches the status.
            if (oldInterfaceInst.OnChangeDeviceType_Click(newDevClass))
            {
                this.controlsTextInModel.StatusText = "Device Class applied successfully. Device restarting. Please wait until the 'Apply' button name is greyed out.";
            }
            else
            {
                this.controlsTextInModel.StatusText = "Failed to set Device class.";
            }
        }

        public void OnDecommissionDevice_Click()
        {
            this.controlsTextInModel.StatusText = "Setting device to a default address...";
            // As with the class change, only success or failure is known, with no description.
            if (oldInterfaceInst.OnDecommissionDevice_Click())
            {
                this.controlsTextInModel.StatusText = "Device has been successfully set to a default address.";
            }
            else
            {
                this.controlsTextInModel.StatusText = "Device was not able to set to a default address.";
            }
        }

        public void OnCommissionDevice_Click(string newDevPdTag, int newDevAddress)
        {
            this.controlsTextInModel.StatusText = "Setting device to a permanent address...";
            CmdResult result = oldInterfaceInst.OnCommissionDevice_Click(newDevPdTag, newDevAddress);
            // Same rule as the PD tag apply: any non-empty description replaces the success
            // message.
            if (result != null && result.Description != null && result.Description != string.Empty)
            {
                this.controlsTextInModel.StatusText = result.Description;
            }
            else
            {
                this.controlsTextInModel.StatusText = "Device has been successfully set to a permanent address. " +
                                                      "Device restarting. Please wait until the 'Set Permanent Address and Tag' button name is greyed out.";
            }
        }

        public bool IsVisitorAddress(int address)
        {
            return Cfg770.IsVisitorAddress(address);
        }

        //-----------------------------------------------------------------------------------------
        // Handler when the device identification engine detects a device change.
        //-----------------------------------------------------------------------------------------
        private void DeviceChanged(object sender, LiveListEventArgs e)
        {
            // A null device is reported and rejected before any thread starts, so neither handler
            // sees it.
            if (e.ChangedDevice == null)
            {
                MessageBox.Show("Handle DeviceChanged receives a null device.", "Update device Error", 
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // A node Form1 cannot name is also dropped here, before either handler runs.
            if (oldInterfaceInst.GetNodeName(e.ChangedDevice) == null)
            {
                MessageBox.Show("Unable to find the device name in Handle DeviceChanged. Device info: " + e.ChangedDevice, "Update device Error",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
           
            // The status advances step by step through exact string matches. A host sets the text
            // only when it is empty. A segment sets the scanning text. The first device after that
            // shortens it to "Scanning for devices", so later devices no longer match and leave it
            // alone. Changing the text written at one step requires changing the string compared
            // at the next.
            if (e.Change == ChangeType.DeviceAdded)
            {
                Host host = e.ChangedDevice as Host;
                Segment segment = e.ChangedDevice as Segment;
                Device device = e.ChangedDevice as Device;

                // If we're adding a Host, we're starting the HSE Server
                if (host != null && this.controlsTextInModel.StatusText == string.Empty)
                {
                    this.controlsTextInModel.StatusText = "Starting HSE Server...";
                }
                else if (segment != null) // Else If we're adding a Segment we're starting to scan for devices
                {
                    this.controlsTextInModel.StatusText = "Scanning for devices (may take up to 60 seconds). Please wait...";
                }
                else if (device != null  && this.controlsTextInModel.StatusText == "Scanning for devices (may take up to 60 seconds). Please wait...") // Else if we found a device and we're scanning for them
                {
                    this.controlsTextInModel.StatusText = "Scanning for devices";
                }
            }

            // Two threads run for each change, the older interface and this scanner side by side.
            // Both are joined before the next change is taken, so changes are handled in the order
            // they come.
            _oldInterfaceDeviceChangedThread = new System.Threading.Thread(() => oldInterfaceInst.DeviceChanged(sender, e));
            _oldInterfaceDeviceChangedThread.Start();

            // Detection events are raised on this new thread, not on the thread that raised
            // LiveListChanges, so subscribers that touch UI objects must hand the work over to the
            // UI thread themselves.
            _deviceChangedThread = new System.Threading.Thread(() => FieldbusServiceScanner_DeviceChanged(e));
            _deviceChangedThread.Start();   
            _oldInterfaceDeviceChangedThread.Join();
            _deviceChangedThread.Join();
        }

        private void FieldbusServiceScanner_DeviceChanged(LiveListEventArgs e)
        {
            lock (_lockViewObject)
            {
                // Change types other than added and removed are ignored.
                switch (e.Change)
                {
                    case ChangeType.DeviceAdded:
                        AddDevice(e.ChangedDevice);
                        break;
                    case ChangeType.DeviceRemoved:
                        RemoveDevice(e.ChangedDevice);
                        break;
                }
            }

        }


        private void RemoveDevice(IPhysicalDevice physicalDevice)
        {
            // Do nothing if the app is closing.
            if (oldInterfaceInst.IsClosing())
            {
                return;
            }

            // Only local hosts raise a server event. For other hosts the status text is replaced
            // with a note instead.
            if (physicalDevice is Host)
            {
                Host host = (Host)physicalDevice;
                if (host.IsLocal)
                {
                    try
                    { 
                        // FieldbusException and ArgumentException thrown by subscribers are shown
                        // in a message box, while other exception types are not caught here.
                        ServerDetectionEventHandler?.Invoke(this, new ServerDetectionEventArgs(host, FieldBusDeviceChangeType.Removed));
                    }
                    catch (FieldbusException ex)
                    {
                        MessageBox.Show(@"Handle Remove Device get Exception " + ex.Message, "Remove Device Error");
                    }
                    catch (ArgumentException ex)
                    {
                        MessageBox.Show(@"Handle Remove Device get Exception " + ex.Message, "Remove Device Error");
                    }
                }
                else
                {
                    this.controlsTextInModel.StatusText = "Host " + host.DeviceId + " is not a local host.";
                }
            }
            else if (physicalDevice is Segment)
            {
                Segment segment = (Segment)physicalDevice;
                // A segment event is raised only when the segment's parent, cast to Host, is
                // local. Otherwise the change passes silently.
                if (((Host)segment.Parent).IsLocal)
                {
                    SegmentDetectionEventHandler?.Invoke(this, new SegmentDetectionEventArgs(segment, FieldBusDeviceChangeType.Removed));
                }
            }
            else if (physicalDevice is Device)
            {
                Device device = (Device)physicalDevice;
                // Device events are raised without any check of host locality.
                DeviceDetectionEventHandler?.Invoke(this, new DeviceDetectionEventArgs(device, FieldBusDeviceChangeType.Removed));
            }
            else
            {
                // A node that is not a Host, Segment or Device gets the timestamped message
                // appended to the current status rather than replacing it. The timestamp uses the
                // invariant format month/day/year hours:minutes:seconds:milliseconds.
                string timeString = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:fff", DateTimeFormatInfo.InvariantInfo);
                string msg = "RemoveDevice() receives a null device.";
                this.controlsTextInModel.StatusText = this.controlsTextInModel.StatusText + timeString + " " + msg;
            }

        }

        //-----------------------------------------------------------------------------------------
        // Methods that add devices or host servers to the live list.
        //-----------------------------------------------------------------------------------------

        private void AddDevice(IPhysicalDevice physicalDevice)
        {
            // Do nothing if the app is closing.
            if (oldInterfaceInst.IsClosing())
            {
                return;
            }

            if (physicalDevice is Host)
            {
                Host host = (Host)physicalDevice;
                if (host.IsLocal)
                {
                    try
                    {
                        // This runs before the Added event is raised. If it throws one of the two
                        // caught exception types, no server event is raised and only the message
                        // box appears.
                        Cfg770.SetLocalHostHseRepeatTime(5000);

                        ServerDetectionEventHandler?.Invoke(this, new ServerDetectionEventArgs(host, FieldBusDeviceChangeType.Added));
                    }
                    catch (FieldbusException ex)
                    {
                        MessageBox.Show(@"Handle AddDevice get FieldbusException Exception " + ex.Message, "Add Device Error");
                    }
                    catch (ArgumentException ex)
                    {
                        MessageBox.Show(@"Handle AddDevice get ArgumentException Exception " + ex.Message, "Add Device Error");
                    }
                }
                else
                {
                    this.controlsTextInModel.StatusText = "Host " + host.DeviceId + " is not a local host.";
                }
            }
            else if (physicalDevice is Segment)
            {
                Segment segment = (Segment)physicalDevice;
                // As on removal, a segment under a non-local host raises nothing.
                if (((Host)segment.Parent).IsLocal)
                {
                    SegmentDetectionEventHandler?.Invoke(this, new SegmentDetectionEventArgs(segment, FieldBusDeviceChangeType.Added));
                }
            }
            else if (physicalDevice is Device)
            {
                Device device = (Device)physicalDevice;
                // Raised for every device, whichever host it sits under.
                DeviceDetectionEventHandler?.Invoke(this, new DeviceDetectionEventArgs(device, FieldBusDeviceChangeType.Added));
            }
            else
            {
                string timeString = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:fff", DateTimeFormatInfo.InvariantInfo);
                string msg = "AddDevice() receives a null device.";
                // As in RemoveDevice, the message is appended to whatever the status already
                // holds.
                this.controlsTextInModel.StatusText = this.controlsTextInModel.StatusText + timeString + " " + msg;
            }
        }
    }
}
