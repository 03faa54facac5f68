/*
 * Wraps one Segment together with its device list and the power, address and hoststack labels
 * shown for it, raising change notifications as these update. Setting IsSegmentExpanded reads the
 * local device info, which sets ProvidePower and builds the hoststack and address labels.
 * ProvidePower in turn flips SupplyPowerEnabled and, when false, resets the node address.
 * SetSegmentPower writes the requested power setting after a confirmation dialog, restarts the
 * server if it is running, and puts ProvidePower back to the segment's actual state whenever the
 * change was not applied.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using Velledex.FoundationFieldbus;
using Config770;
using UsbFieldbusInterface.Common;

namespace UsbFieldbusInterface.Models
{
    /// <summary>
    /// Model to represent the Fieldbus Segment in a view model.
    /// </summary>
    public class FieldbusSegment : NotificationObject
    {
        #region fields

        /// <summary>
        /// Starts expanded. Every assignment, whether it expands or collapses the segment, re-reads
        /// the device info.
        /// </summary>
        private bool _isSegmentExpanded = true;
        private string _segImagePath;
        private IFieldbusServiceScanner _fieldbusServiceScanner;
        private Segment _segment;
        private bool _supplyPowerEnabled;
        private bool _providePower;
        private string _supplyPowerText;
        private string _configSegmentDeviceId;
        private string _hostsackVersion;
        private DispatcherObservableCollection<FieldbusDevice> _fieldbusDevices;
        private PropertyChangedDelegateCommand _navigateToDeviceWindowCommand;


        #endregion

        #region Properties
        public bool IsSegmentExpanded
        {
            get => _isSegmentExpanded;
            set
            {
                _isSegmentExpanded = value;
                // The info is read before the notification, so IsSegmentExpanded listeners see
                // labels that are already refreshed.
                GetSegmentPowerNHoststackInfoNOtherInfo();
                this.RaisePropertyChanged(() => IsSegmentExpanded);
            }
        }

        public string SegImagePath 
        { 
            get => _segImagePath;
            set
            {
                // Resolved against the assembly folder in the same way as the device image path.
                string fullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), value);
                _segImagePath = fullPath;
                this.RaisePropertyChanged(() => SegImagePath);
            }
        }

        /// <summary>
        /// Gets or sets the service scanner.
        /// </summary>
        /// <value>The service scanner.</value>
        public IFieldbusServiceScanner ServiceScanner
        {
            get => _fieldbusServiceScanner;
            set
            {
                _fieldbusServiceScanner = value;
            }
        }

        public Segment ASegment 
        { 
            get => _segment;
            set
            {
                // Must be set before IsSegmentExpanded, ProvidePower set to false, SegmentCaption
                // or SetSegmentPower are used, since all of them dereference it. No notification
                // is raised here.
                _segment = value;
            }        
        } 

        public bool SupplyPowerEnabled 
        { 
            get => _supplyPowerEnabled;
            set
            {
                _supplyPowerEnabled = value;
                this.RaisePropertyChanged(() => SupplyPowerEnabled);
            }
        }

        public bool ProvidePower
        {
            get => _providePower;
            set
            {
                // False enables the supply-power control, sets the segment node address to 252 and
                // restores the default visitor address. True only disables the control. Because
                // the info read assigns this property, a read that detects no power also triggers
                // the address reset.
                if (value == false)
                {
                    SupplyPowerEnabled = true;
                    this.ASegment.SetNodeAddress(252);
                    Config770.Form1.GetInstance.SetDefaultVisitorNodeAddress();
                }
                else
                    SupplyPowerEnabled = false;
                // The field is stored only after the side effects above, and listeners are
                // notified last.
                _providePower = value;
                this.RaisePropertyChanged(() => ProvidePower);
            }
        }

        public string SupplyPowerText
        {
            get => _supplyPowerText;
            set
            {
                _supplyPowerText = value;
                this.RaisePropertyChanged(() => SupplyPowerText);
            }
        }

        public string SegmentCaption 
        { 
            get 
            { 
                // Computed on every get, for example "Seg1 (3 Device)"; the word stays singular
                // whatever the count. FieldbusDevices must be set first.
                return string.Format("{0} ({1} Device)", ASegment.Name, FieldbusDevices.Count); 
            } 
        }

        public string LbConfigSegmentDeviceId 
        { 
            get => _configSegmentDeviceId;
            set
            {
                _configSegmentDeviceId = value;
                this.RaisePropertyChanged(() => LbConfigSegmentDeviceId);
            }
        }

        private void GetSegmentDeviceInfo()
        {
            // Built in three appends, for example "Device ID: X; Address: 5; LAS Address: 5".
            LbConfigSegmentDeviceId = "Device ID: " + ASegment.DeviceId;
           
            //get segment address
            LbConfigSegmentDeviceId = LbConfigSegmentDeviceId + "; Address: " + ASegment.Address.ToString();

            //get curent LAS address
            int curLASAddr = ASegment.GetCurrentLAS();
            LbConfigSegmentDeviceId = LbConfigSegmentDeviceId + "; LAS Address: " + curLASAddr.ToString();

            //If segment address == LAS address (which means HSE client is running)
            if (ASegment.Address != 0 && curLASAddr == ASegment.Address)
            {
                //Set unpolled node == 0
                this.ASegment.SetNumberOfUnpolledNodesNRestartServer(0);                
            }
        }

        public string LbHostsackVersion 
        { 
            get => _hostsackVersion;
            set
            {
                _hostsackVersion = value;
                this.RaisePropertyChanged(() => LbHostsackVersion);
            }
        }

        public void GetSegmentPowerNHoststackInfoNOtherInfo()
        {
            // Only local hosts are queried. The parent must be a Host, or the cast throws.
            if (((Host)(this.ASegment.Parent)).IsLocal)
            {
                LocalDeviceInfo info = this.ASegment.GetDeviceInfo();
                // When the info is null or carries an error description, nothing is updated and
                // the labels keep their earlier values.
                if (info != null && info.ErrorDescription == null)
                {
                    ProvidePower = info.DetectedPowerProvided;
                    LbHostsackVersion = "Hoststack Version: " + info.HostStackVersion;
                    // The serial number is appended only when the version is known, for example
                    // "Hoststack Version: 1.2; Hoststack Serial Number: 77".
                    if (info.HostStackVersion != "Unknown")
                        LbHostsackVersion = LbHostsackVersion + "; Hoststack Serial Number: " + info.HostStackSerialNumber;
                    GetSegmentDeviceInfo();
                }

            }
        }



        public DispatcherObservableCollection<FieldbusDevice> FieldbusDevices
        {
            get => _fieldbusDevices;
            set
            {
                _fieldbusDevices = value;
                this.RaisePropertyChanged(() => FieldbusDevices);
                // The handler is attached to each collection assigned here, so adding or removing
                // devices refreshes SegmentCaption.
                this.FieldbusDevices.CollectionChanged += FieldbusDevices_CollectionChanged;
            }
        }

        private void FieldbusDevices_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // SegmentCaption has no setter, so this is the only way its listeners learn of a new
            // device count.
            this.RaisePropertyChanged(() => SegmentCaption);
        }

        public void SetSegmentPower()
        {
            bool needRestartServer = false;
            // This is the segment's actual power state; ProvidePower holds the state requested in
            // the UI.
            bool currProvidePower = this.ASegment.IsPowerSegment();

            //check again for segment validity
            if (this.ASegment == null || !((Host)(this.ASegment.Parent)).IsLocal ||
                (!Cfg770.IsVisitorAddress(this.ASegment.GetNodeAddress())))
            {
                //Error
                MessageBox.Show("Error: Can not set power to the segment " + this.ASegment.Name 
                    + ". Segment's parent is not a local host or segment address is not visitor address. Quit!",
                   "USB FF HSE Server",
                   MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else if (this.ProvidePower && currProvidePower != this.ProvidePower &&
                MessageBox.Show("Saved USB FF Configuration changes.\n" +
                    "Restart the USB FF HSE Server in order to use the new settings.\n\n" +
                    "Warning: Restart will disconnect all the detected devices from the  local host.\n" +
                    "Do you want to restart the server?"
                  , "USB FF HSE Server", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // A null result, or a failure without a description, shows no message and leaves
                // the flag false.
                CmdResult rst = this.ASegment.SetPowerSegment(this.ProvidePower);
                if (rst != null && rst.IsSuccess)
                {
                    //restart visitor as host and visitor
                    if (Cfg770.Is770ServerRunning())
                    {
                        rst = Cfg770.Restart770Server();
                        // If the restart fails, the power setting has already been written, but
                        // the flag stays false, so the revert below still runs.
                        if (rst.IsSuccess)
                            needRestartServer = true;
                        else
                            MessageBox.Show(rst.Description, "USB FF HSE Server",
                             MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        // A stopped server takes the new power setting when it starts, so the
                        // flag stays as set.
                        needRestartServer = true;
                    }
                }
                else if (rst != null && rst.Description != null)
                {
                    MessageBox.Show("Error: Can not set power to the segment " + this.ASegment.Name + ". " + rst.Description, 
                        "USB FF HSE Server",
                       MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }

            //reset ProvidePower back if the new setting was not taken
            if (needRestartServer == false)
            {

                this.ProvidePower = currProvidePower;
            }
        }







        #region NavigateToDeviceWindow

        public PropertyChangedDelegateCommand NavigateToDeviceWindowCommand
        {
            get
            {
                // Created on first access and cached afterwards; its can-execute check always
                // returns true.
                return _navigateToDeviceWindowCommand ?? (_navigateToDeviceWindowCommand = new PropertyChangedDelegateCommand(this, o => true, NavigateToDeviceWindow));
            }
        }

        /// <summary>
        /// Navigates to the device window.
        /// </summary>
        private void NavigateToDeviceWindow(object pSelectedDevice)
        {            
        }
        #endregion
        #endregion
    }
}
