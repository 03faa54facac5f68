/*
 * Backs the main window: it keeps the list of fieldbus segments with their devices, the header,
 * status bar and back button visibility, the texts and enable flags in ControlsText, and the
 * commands the window binds to. The constructor subscribes to the scanner's server, segment and
 * device detection events, starts identification and sets the title. The handlers then keep the
 * lists and the server texts in step, making list changes on the application dispatcher.
 * CurrentView switches between the segment list and one device's page: StartDeviceInterface opens
 * the page, UpdateDeviceInterface fills it and sets which device operations are allowed, and
 * BackButtonClick returns. CleanResources unsubscribes and stops identification.
 */
using Velledex.FoundationFieldbus;
using System;
using System.Linq;
using UsbFieldbusInterface.Common;
using UsbFieldbusInterface.Models;
using System.Windows;

namespace UsbFieldbusInterface.ViewModels
{
    /// <summary>
    /// Model Representation of the application window (Main Window).
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        #region Private Declarations

        /// <summary>
        /// Whether identification is believed to be running; StartStopServerCommand reads it to
        /// choose start or stop, and the constructor, that command and the server detection handler
        /// keep it in step with the button text.
        /// </summary>
        private bool _isServerStarted;

        /// <summary>
        /// Created once in the constructor and shared with every FieldbusSegment built here through
        /// its ServiceScanner property; all device operations go through it.
        /// </summary>
        private IFieldbusServiceScanner _fieldbusServiceScanner;

        /// <summary>
        /// Backing fields for the three visibility flags, written only through
        /// ChangeSectionVisibilityConsideringCurrentView.
        /// </summary>
        private bool _isHeaderVisible;
        private bool _isStatusBarVisible;
        private bool _isBackButtonVisible;

        /// <summary>
        /// Command fields start null and are created on first read of their property, so each
        /// property always returns the same instance.
        /// </summary>
        private PropertyChangedDelegateCommand _startServerCommand;
        private PropertyChangedDelegateCommand _backButtonClickCommand;

        /// <summary>
        /// Commands for the device page; each forwards to a handler that works on the device
        /// currently selected in the scanner.
        /// </summary>
        private PropertyChangedDelegateCommand _devicePdTagApplyCommand;
        private PropertyChangedDelegateCommand _changeDeviceTypeCommand;
        private PropertyChangedDelegateCommand _readDeviceTypeCommand;
        private PropertyChangedDelegateCommand _decommissionDeviceCommand;
        private PropertyChangedDelegateCommand _commissionDeviceCommand;

        /// <summary>
        /// One entry per detected segment, kept unique by the segment's DeviceId; each entry's
        /// FieldbusDevices is kept unique by device DeviceId.
        /// </summary>
        private DispatcherObservableCollection<FieldbusSegment> _modemCollection;
        /// <summary>
        /// True only between a server Added event and the next server event of any other kind.
        /// </summary>
        private bool _isServerDetected;

        #endregion Private Declarations

        #region Public Declarations

        /// <summary>
        /// Contains the Selected Fieldbus device to display its attributes.
        /// </summary>
        public FieldbusDevice MainWindowSelectedDevice { get; set; }

        /// <summary>
        /// Contains the flag whether the device interface is displayed.
        /// </summary>
        public bool IsDeviceScreen { get; set; }

        /// <summary>
        /// Contains the current View (Fieldbus Segments or Device Screen).
        /// </summary>
        public ViewType CurrentView { get; set; }

        /// <summary>
        /// Holds the texts and enable flags the window binds to; the same instance is handed to the
        /// FieldbusServiceScanner constructor, so both share it.
        /// </summary>
        public ControlsTextModel ControlsText { get; set; }

        /// <summary>
        /// COntains the flag whether header section is displayed or not.
        /// </summary>
        public bool IsHeaderVisible
        {
            get { return _isHeaderVisible; }
            private set
            {
                // Returning on an equal value means bindings are notified only on a real change.
                if (value == _isHeaderVisible) return;

                _isHeaderVisible = value;

                RaisePropertyChanged(() => IsHeaderVisible);
            }
        }

        /// <summary>
        /// Contains the flag whether status bar section is displayed or not.
        /// </summary>
        public bool IsStatusBarVisible
        {
            get { return _isStatusBarVisible; }
            private set
            {
                // Same change check as IsHeaderVisible, so repeated calls from
                // ChangeSectionVisibilityConsideringCurrentView raise nothing.
                if (value == _isStatusBarVisible) return;

                _isStatusBarVisible = value;

                RaisePropertyChanged(() => IsStatusBarVisible);
            }
        }

        /// <summary>
        /// Contains the flag whether back button section is displayed or not.
        /// </summary>
        public bool IsBackButtonVisible
        {
            get { return _isBackButtonVisible; }
            private set
            {
                // Unchanged values are ignored, so no notification is raised when the view stays
                // the same.
                if (value == _isBackButtonVisible) return;

                _isBackButtonVisible = value;

                RaisePropertyChanged(() => IsBackButtonVisible);
            }
        }

        /// <summary>
        /// RelayCommand for initiating starting or stopping of the server identification.
        /// </summary>
        public PropertyChangedDelegateCommand StartServerCommand
        {
            // The can-execute lambda always returns true, so this command never reports itself
            // unavailable; the label it toggles is ControlsText.StartServerText.
            get { return _startServerCommand ?? (_startServerCommand = new PropertyChangedDelegateCommand(this, (o) => { return true; }, StartStopServerCommand)); }
        }

        /// <summary>
        /// RelayCommand for initiating take user back to device selection screen/list of segments and devices.
        /// </summary>
        public PropertyChangedDelegateCommand BackButtonClickCommand
        {
            // The command parameter must be this view model, because BackButtonClick casts it to
            // MainWindowViewModel to read CurrentView.
            get { return _backButtonClickCommand ?? (_backButtonClickCommand = new PropertyChangedDelegateCommand(this, (o) => { return true; }, BackButtonClick)); }
        }

        /// <summary>
        /// RelayCommand for initiating applying device PD Tag button.
        /// </summary>
        public PropertyChangedDelegateCommand OnDevicePdTagApplyCommand
        {
            // Takes the PD tag from ControlsText, not from the command parameter.
            get { return _devicePdTagApplyCommand ?? (_devicePdTagApplyCommand = new PropertyChangedDelegateCommand(this, (o) => { return true; }, OnDevicePDTagApply_Click)); }
        }

        /// <summary>
        /// RelayCommand for initiating changing device type.
        /// </summary>
        public PropertyChangedDelegateCommand OnChangeDeviceTypeCommand
        {
            // Uses ControlsText.SelectedDevClass as the class to apply.
            get { return _changeDeviceTypeCommand ?? (_changeDeviceTypeCommand = new PropertyChangedDelegateCommand(this, (o) => { return true; }, OnChangeDeviceType_Click)); }
        }

        /// <summary>
        /// RelayCommand for initiating reading device type.
        /// </summary>
        public PropertyChangedDelegateCommand OnReadDeviceTypeCommand
        {
            // Re-reads the class of MainWindowSelectedDevice and resets the class combo and read
            // button.
            get { return _readDeviceTypeCommand ?? (_readDeviceTypeCommand = new PropertyChangedDelegateCommand(this, (o) => { return true; }, OnReadDeviceType_Click)); }
        }

        /// <summary>
        /// RelayCommand for initiating Device Decommission.
        /// </summary>
        public PropertyChangedDelegateCommand OnDecommissionDeviceCommand
        {
            // Takes no parameter into account; the scanner acts on its own selected device.
            get { return _decommissionDeviceCommand ?? (_decommissionDeviceCommand = new PropertyChangedDelegateCommand(this, (o) => { return true; }, OnDecommissionDevice_Click)); }
        }

        /// <summary>
        /// RelayCommand for initiating Device Commission.
        /// </summary>
        public PropertyChangedDelegateCommand OnCommissionDeviceCommand
        {
            // The parameter must be the address ComboBox, since OnCommissionDevice_Click casts it
            // to read SelectedIndex.
            get { return _commissionDeviceCommand ?? (_commissionDeviceCommand = new PropertyChangedDelegateCommand(this, (o) => { return true; }, OnCommissionDevice_Click)); }
        }

        /// <summary>
        /// Set once in the constructor; later changes are in-place adds and removes, which the
        /// collection reports itself.
        /// </summary>
        public DispatcherObservableCollection<FieldbusSegment> ModemCollection
        {
            get { return _modemCollection; }
            private set
            {
                // Unlike the flag setters there is no equality check, so every assignment raises a
                // notification.
                _modemCollection = value;
                RaisePropertyChanged(() => ModemCollection);
            }
        }

        /// <summary>
        /// Gets or sets a flag whether server is detected.
        /// </summary>
        public bool IsServerDetected
        {
            get { return _isServerDetected; }
            private set
            {
                // Only a real change raises a notification, since the server handler may set the
                // same value again.
                if (_isServerDetected != value)
                {
                    _isServerDetected = value;
                    RaisePropertyChanged(() => IsServerDetected);
                }
            }
        }

        #endregion Public Declarations

        /// <summary>
        /// Initializes a new instance of the MainWindowViewModel class.
        /// </summary>
        public MainWindowViewModel(IView pMainWindow)
            : base(pMainWindow)
        {
            // ControlsText must exist before the scanner is built, because it is passed to the
            // scanner's constructor.
            ControlsText = new ControlsTextModel();

            // The collection is created before the detection events are subscribed, so the
            // handlers never see it unset.
            ModemCollection = new DispatcherObservableCollection<FieldbusSegment>();

            // The window opens on the segment list: header and status bar shown, back button
            // hidden.
            CurrentView = ViewType.Segment;

            ChangeSectionVisibilityConsideringCurrentView();

            // Passes true here; BackButtonClick passes false when returning from a device page.
            pMainWindow.DisplayMainUserControl(true);

            _fieldbusServiceScanner = new FieldbusServiceScanner(ControlsText);
            // All three handlers are attached before identification starts, so detection events
            // raised once it runs reach them.
            _fieldbusServiceScanner.DeviceDetectionEventHandler += FieldbusServiceScanner_DeviceDetectionEventHandler;
            _fieldbusServiceScanner.SegmentDetectionEventHandler += FieldbusServiceScanner_SegmentDetectionEventHandler;
            _fieldbusServiceScanner.ServerDetectionEventHandler += FieldbusServiceScanner_ServerDetectionEventHandler;

            // Load OLD DI form1
            _fieldbusServiceScanner.LoadOldForm1();

            // Stays false until a server Added event arrives.
            IsServerDetected = false;

            // The button label shows the next action: StopServer after a successful start,
            // StartServer after a failure, with _isServerStarted set to match.
            if (_fieldbusServiceScanner.TryStartDeviceIdentification())
            {
                ControlsText.StartServerText = string.Format(ResourceManager.GetString("StopServer"));
                _isServerStarted = true;
            }
            else
            {
                ControlsText.StartServerText = string.Format(ResourceManager.GetString("StartServer"));
                _isServerStarted = false;
            }

            MainWindowSelectedDevice = null;

            // The scanner's version string fills the placeholder in the HomeTitle resource;
            // BackButtonClick rebuilds the same title.
            string dllVersion = _fieldbusServiceScanner.GetFieldbusInterfaceVersion();

            ControlsText.WindowHeaderText = string.Format(ResourceManager.GetString("HomeTitle"), dllVersion);
        }

        /// <summary>
        /// Keeps the server name, the detected flag and the start/stop state in line with what the
        /// scanner reports, so a later click on the server button starts or stops as the label
        /// says.
        /// </summary>
        private void FieldbusServiceScanner_ServerDetectionEventHandler(object sender, ServerDetectionEventArgs e)
        {
            if (e != null)
            {
                if (e.BusDeviceChangeType == FieldBusDeviceChangeType.Added)
                {
                    IsServerDetected = true;

                    // A local host gets a suffix, so a local host named "PC1" is shown as "PC1
                    // (USB FF HSE Server)", while a remote host shows only its name.
                    ControlsText.ServerNameText = e.FieldbusHost.IsLocal ? e.FieldbusHost.Name + " (USB FF HSE Server)" : e.FieldbusHost.Name;
                    _isServerStarted = true;
                    ControlsText.StartServerText = string.Format(ResourceManager.GetString("StopServer"));
                }
                else
                {
                    // Every change type other than Added is treated as the server going away.
                    IsServerDetected = false;
                    ControlsText.ServerNameText = string.Empty;
                    _isServerStarted = false;
                    ControlsText.StartServerText = string.Format(ResourceManager.GetString("StartServer"));
                }
            }
        }

        /// <summary>
        /// Wraps each new segment in a FieldbusSegment and puts it in ModemCollection, replacing an
        /// entry with the same DeviceId; removals take the entry out by DeviceId.
        /// </summary>
        private void FieldbusServiceScanner_SegmentDetectionEventHandler(object sender, SegmentDetectionEventArgs e)
        {
            if (e != null)
            {
                if (e.BusDeviceChangeType == FieldBusDeviceChangeType.Added)
                {
                    // Each new entry gets an empty device list, filled later by the device handler
                    // as devices on this segment are detected.
                    FieldbusSegment fieldbusSegment = new FieldbusSegment { ServiceScanner = _fieldbusServiceScanner, SegImagePath = @"..\..\Images\770FieldbusModem.ico", ASegment = e.FieldbusSegment, FieldbusDevices = new DispatcherObservableCollection<FieldbusDevice>() };
                    fieldbusSegment.SupplyPowerText = string.Format(ResourceManager.GetString("SupplyPower"));
                    // Power and host stack data are read here on the thread that raised the event,
                    // before the entry is queued to the UI thread.
                    fieldbusSegment.GetSegmentPowerNHoststackInfoNOtherInfo();
                    // If the segment does not supply power, any status message is cleared.
                    if (!fieldbusSegment.ProvidePower)
                        ControlsText.StatusText = "";

                    // Dispatcher.Invoke waits until the delegate has run at Background priority,
                    // so the list is changed only on the UI thread and before this handler
                    // returns.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Drops an older entry with the same DeviceId before adding, so a segment
                        // seen again is replaced instead of listed twice; this also keeps the
                        // SingleOrDefault lookup down to one match.
                        if (ModemCollection != null)
                            if (ModemCollection.Any(x => x.ASegment.DeviceId == e.FieldbusSegment.DeviceId))
                            {
                                int index = ModemCollection.IndexOf(ModemCollection.SingleOrDefault(x => x.ASegment.DeviceId == e.FieldbusSegment.DeviceId));
                                if (index >= 0)
                                    ModemCollection.RemoveAt(index);
                            }

                        ModemCollection?.Add(fieldbusSegment);
                    }), System.Windows.Threading.DispatcherPriority.Background);
                }
                else
                {
                    // Removal also runs on the UI thread; an unknown DeviceId leaves the list
                    // unchanged.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (ModemCollection != null)
                            if (ModemCollection.Any(x => x.ASegment.DeviceId == e.FieldbusSegment.DeviceId))
                            {
                                int index = ModemCollection.IndexOf(ModemCollection.SingleOrDefault(x => x.ASegment.DeviceId == e.FieldbusSegment.DeviceId));
                                if (index >= 0)
                                    ModemCollection.RemoveAt(index);
                            }
                    }), System.Windows.Threading.DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// Devices are matched to their segment by the parent segment's Name, unlike segments,
        /// which are matched by DeviceId; an Added device whose segment is not listed is dropped.
        /// </summary>
        private void FieldbusServiceScanner_DeviceDetectionEventHandler(object sender, DeviceDetectionEventArgs e)
        {
            if (e != null)
            {
                if (e.BusDeviceChangeType == FieldBusDeviceChangeType.Added)
                {
                    // Only devices whose parent segment is already in ModemCollection are added.
                    if (ModemCollection.Any(x => x.ASegment.Name == e.FieldbusDevice.Parent.Name))
                    {
                        var fieldbusSegment = ModemCollection.SingleOrDefault(x => x.ASegment.Name == e.FieldbusDevice.Parent.Name);

                        // A new wrapper is built on every Added event, so the listed object and
                        // MainWindowSelectedDevice get replaced, not updated in place.
                        FieldbusDevice fieldbusDevice = new FieldbusDevice { DeviceName = e.FieldbusDevice.Name, DevImagePath = @"..\..\Images\Velledex_Device.ico", FfDevice = e.FieldbusDevice };

                        // On the segment list, the segment's power and host data are refreshed; on
                        // a device page, only the shown device's page is refreshed.
                        if (CurrentView == ViewType.Segment)
                            fieldbusSegment?.GetSegmentPowerNHoststackInfoNOtherInfo();
                        else
                        {
                            if (MainWindowSelectedDevice != null)
                                if (MainWindowSelectedDevice.FfDevice.DeviceId == fieldbusDevice.FfDevice.DeviceId)
                                {
                                    // The bound controls are refreshed on the UI thread, before
                                    // the device list is updated there.
                                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => UpdateDeviceInterface(fieldbusDevice)));
                                }
                        }

                        // Replaces any listed device with the same DeviceId and appends the new
                        // wrapper; Single is safe here because Any has just found a match and
                        // replacement keeps at most one entry per DeviceId.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (fieldbusSegment != null)
                                if (fieldbusSegment.FieldbusDevices.Any(x => x.FfDevice.DeviceId == e.FieldbusDevice.DeviceId))
                                {
                                    int index = fieldbusSegment.FieldbusDevices.IndexOf(fieldbusSegment.FieldbusDevices.Single(x => x.FfDevice.DeviceId == e.FieldbusDevice.DeviceId));
                                    if (index >= 0)
                                        fieldbusSegment.FieldbusDevices.RemoveAt(index);
                                }

                            fieldbusSegment?.FieldbusDevices.Add(fieldbusDevice);
                        }), System.Windows.Threading.DispatcherPriority.Background);
                    }
                }
                else
                {
                    // The segment lookup runs inside the dispatcher delegate, so it reads
                    // ModemCollection on the UI thread.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        var fieldbusSegment = ModemCollection.SingleOrDefault(x => x.ASegment.Name == e.FieldbusDevice.Parent.Name);

                        // Nothing happens unless the segment is known and actually lists this
                        // device.
                        if (fieldbusSegment != null)
                            if (fieldbusSegment.FieldbusDevices.Any(x => x.FfDevice.DeviceId == e.FieldbusDevice.DeviceId))
                            {
                                // Same split as for Added: the segment list refreshes segment
                                // info, while a device page reacts only if its own device left.
                                if (CurrentView == ViewType.Segment)
                                    fieldbusSegment.GetSegmentPowerNHoststackInfoNOtherInfo();
                                else
                                {
                                    if (MainWindowSelectedDevice != null)
                                        if (MainWindowSelectedDevice.FfDevice.DeviceId == e.FieldbusDevice.DeviceId)
                                        {
                                            // When the device being shown disappears, the
                                            // scanner's selected device is cleared and the device
                                            // controls are disabled, so no operation has a stale
                                            // target. The page is refreshed when it comes back.
                                            _fieldbusServiceScanner.SetSelectedDeviceInDeviceWindow(null);
                                            DisableDeviceAttrAllCtrls();
                                        }
                                }

                                // The device is taken out of its segment's list after any page
                                // handling, so the controls are disabled before it vanishes from
                                // the list.
                                int index = fieldbusSegment.FieldbusDevices.IndexOf(fieldbusSegment.FieldbusDevices.Single(x => x.FfDevice.DeviceId == e.FieldbusDevice.DeviceId));
                                if (index >= 0)
                                    fieldbusSegment.FieldbusDevices.RemoveAt(index);
                            }
                    }), System.Windows.Threading.DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// Method for to view any operation change regarding to Header/StatusBar/BackButton.
        /// </summary>
        public void ChangeSectionVisibilityConsideringCurrentView()
        {
            // The header is shown in every view.
            IsHeaderVisible = true;

            IsDeviceScreen = CurrentView == ViewType.Device;

            bool isSegmentViewType = CurrentView == ViewType.Segment;

            // On the segment list the status bar shows and the back button hides; on a device page
            // it is the other way round; any other ViewType value shows both.
            IsStatusBarVisible = !IsDeviceScreen;
            IsBackButtonVisible = !isSegmentViewType;
        }

        /// <summary>
        /// Method for handling Server Start/Stop identification
        /// </summary>
        /// <param name="obj"></param>
        private void StartStopServerCommand(object obj)
        {
            // Each branch sets the label and flag from the scanner's result, so a failed start or
            // stop leaves the button offering the same action again.
            if (!_isServerStarted)
            {
                if (_fieldbusServiceScanner.TryStartDeviceIdentification())
                {
                    ControlsText.StartServerText = string.Format(ResourceManager.GetString("StopServer"));
                    _isServerStarted = true;
                }
                else
                {
                    ControlsText.StartServerText = string.Format(ResourceManager.GetString("StartServer"));
                    _isServerStarted = false;
                }
            }
            else
            {
                // Passes whether any segment is currently listed, e.g. false when ModemCollection
                // is empty.
                bool isSegmentPresent = ModemCollection.Count > 0 ? true : false;
                // On success the button offers StartServer; on failure identification is taken as
                // still running.
                if (_fieldbusServiceScanner.TryStopDeviceIdentification(isSegmentPresent))
                {
                    ControlsText.StartServerText = string.Format(ResourceManager.GetString("StartServer"));
                    _isServerStarted = false;
                }
                else
                {
                    ControlsText.StartServerText = string.Format(ResourceManager.GetString("StopServer"));
                    _isServerStarted = true;
                }
            }
        }

        /// <summary>
        /// Does something only when leaving a device page; from any other view the click is
        /// ignored.
        /// </summary>
        private void BackButtonClick(Object contentControl)
        {
            var previousType = ((MainWindowViewModel)contentControl).CurrentView;

            if (previousType == ViewType.Device)
            {
                // Returns to the segment list and clears the selection, the status text and the
                // segment-name title set by StartDeviceInterface.
                CurrentView = ViewType.Segment;

                ChangeSectionVisibilityConsideringCurrentView();
                this.MainView.DisplayMainUserControl(false);

                MainWindowSelectedDevice = null;

                ControlsText.StatusText = "";

                string dllVersion = _fieldbusServiceScanner.GetFieldbusInterfaceVersion();
                ControlsText.WindowHeaderText = string.Format(ResourceManager.GetString("HomeTitle"), dllVersion);
            }
        }

        /// <summary>
        /// Method to clean the event handlers which are runnning in background even after successfull exit.
        /// </summary>
        public void CleanResources()
        {
            // Detaches all three handlers before stopping identification, so events raised while
            // it stops no longer reach this view model.
            _fieldbusServiceScanner.DeviceDetectionEventHandler -= FieldbusServiceScanner_DeviceDetectionEventHandler;
            _fieldbusServiceScanner.SegmentDetectionEventHandler -= FieldbusServiceScanner_SegmentDetectionEventHandler;
            _fieldbusServiceScanner.ServerDetectionEventHandler -= FieldbusServiceScanner_ServerDetectionEventHandler;
            _fieldbusServiceScanner.StopDeviceIdentification();
        }

        /// <summary>
        /// Method to start device interface screen 
        /// </summary>
        /// <param name="selectedSegment">Segment for which device attributes to load</param>
        /// <param name="selectedDevice">Selected Fieldbus Device to load its attributes</param>
        public void StartDeviceInterface(object selectedSegment, object selectedDevice)
        {
            // This message stays until UpdateDeviceInterface or DisableDeviceAttrAllCtrls clears
            // it at the end of loading.
            ControlsText.StatusText = "Loading device data, please wait...";

            // The view must be Device before UpdateDeviceInterface runs, because that method does
            // nothing in any other view.
            CurrentView = ViewType.Device;

            ChangeSectionVisibilityConsideringCurrentView();
            // The title shows the selected segment's name while the device page is open.
            ControlsText.WindowHeaderText = string.Format(((FieldbusSegment)selectedSegment).ASegment.Name);

            // The update is queued at Background priority, below rendering, so the view change and
            // loading message are drawn before the slow device reads; the wait cursor covers the
            // load.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                UpdateDeviceInterface(((FieldbusDevice)selectedDevice));
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Runs on the calling thread; the status message shows while SetSegmentPower works and is
        /// cleared afterwards.
        /// </summary>
        public void SetPowerToSegmentPower(FieldbusSegment ffSegment)
        {
            ControlsText.StatusText = "Applying USB power. please wait...";
            ffSegment.SetSegmentPower();
            ControlsText.StatusText = "";
        }

        /// <summary>
        /// Event Handler for Applying PD Tage of Device.
        /// </summary>
        /// <param name="obj">Selected Device PD Tag</param>
        private void OnDevicePDTagApply_Click(Object obj)
        {
            // The command parameter is unused; the PD tag bound to the text box is sent to the
            // scanner.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _fieldbusServiceScanner.OnDevicePDTagApply_Click(ControlsText.TbDeviceAttrDevicePdTag);
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Event Handler for Changing Device Type selection.
        /// </summary>
        /// <param name="obj">Device Class Selection item</param>
        private void OnChangeDeviceType_Click(Object obj)
        {
            // Sends the class chosen in the combo, held in ControlsText.SelectedDevClass, to the
            // scanner.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _fieldbusServiceScanner.OnChangeDeviceType_Click(ControlsText.SelectedDevClass);
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Event Handler for Reading Device Type.
        /// </summary>
        /// <param name="obj"></param>
        private void OnReadDeviceType_Click(Object obj)
        {
            // Reads the device class again and resets the class controls with the same rules as
            // UpdateDeviceInterface, loading the class list if it is still empty.
            ControlsText.StatusText = "Reading Device Class...";
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            ControlsText.SelectedDevClass = _fieldbusServiceScanner.GetSelectedDeviceClass(MainWindowSelectedDevice);

            // Three outcomes: commissioned with a known class enables the class combo if the list
            // has entries and turns off reading; commissioned with an empty class clears the list
            // and leaves reading on for a retry; decommissioned disables both.
            if (MainWindowSelectedDevice.FfDevice.Commissioned)
            {
                if (ControlsText.SelectedDevClass != "")
                {
                    // The list of classes is fetched once and reused while it has entries.
                    if (ControlsText.CmbDeviceType == null || ControlsText.CmbDeviceType.Count < 1)
                    {
                        ControlsText.CmbDeviceType = _fieldbusServiceScanner.GetDeviceClasses();
                    }

                    if (ControlsText.CmbDeviceType == null || ControlsText.CmbDeviceType.Count < 1)
                    {
                        ControlsText.ComboBoxDeviceClassSelectionEnabled = false;
                    }
                    else
                    {
                        ControlsText.ComboBoxDeviceClassSelectionEnabled = true;
                    }

                    ControlsText.ReadDeviceTypeEnabled = false;
                }
                else
                {
                    // An empty class result clears any loaded class list, so no stale choices
                    // remain.
                    if (ControlsText.CmbDeviceType != null && ControlsText.CmbDeviceType.Count > 0)
                    {
                        ControlsText.CmbDeviceType.Clear();
                    }

                    ControlsText.ComboBoxDeviceClassSelectionEnabled = false;
                    ControlsText.ReadDeviceTypeEnabled = true;
                }
            }
            else
            {
                ControlsText.ComboBoxDeviceClassSelectionEnabled = false;
                ControlsText.ReadDeviceTypeEnabled = false;
            }

            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            ControlsText.StatusText = "";
        }

        /// <summary>
        /// Event Handler for Decommissiong the Device.
        /// </summary>
        /// <param name="obj"></param>
        private void OnDecommissionDevice_Click(Object obj)
        {
            // Decommissions the device selected in the scanner; no parameter is used.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _fieldbusServiceScanner.OnDecommissionDevice_Click();
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Event Handler for Commissiong the Device.
        /// </summary>
        /// <param name="obj">Parameter needs to be casted to Combobox object to get selection index.</param>
        private void OnCommissionDevice_Click(Object obj)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // The combo's SelectedIndex picks from ComboBoxAvailDeviceNodeAddress, the address
            // list UpdateDeviceInterface loaded for this device.
            System.Windows.Controls.ComboBox combo = (System.Windows.Controls.ComboBox)obj;

            // The PD tag in the text box and the chosen node address are passed together to
            // commission the device.
            _fieldbusServiceScanner.OnCommissionDevice_Click(ControlsText.TbDeviceAttrDevicePdTag, ControlsText.ComboBoxAvailDeviceNodeAddress[combo.SelectedIndex]);
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Fills the device page from fieldbusDevice and sets which operations are allowed; null
        /// disables every control, and any view but Device leaves everything unchanged.
        /// </summary>
        public void UpdateDeviceInterface(FieldbusDevice fieldbusDevice)
        {
            if (fieldbusDevice == null)
            {
                DisableDeviceAttrAllCtrls();
                return;
            }

            if (CurrentView == ViewType.Device)
            {
                try
                {
                    // The device is set as selected here and in the scanner before the scanner is
                    // queried about it.
                    MainWindowSelectedDevice = fieldbusDevice;
                    _fieldbusServiceScanner.SetSelectedDeviceInDeviceWindow(fieldbusDevice.FfDevice);


                    // This should get called prior to GetSelectedDeviceClass()
                    ControlsText.ComboBoxAvailDeviceNodeAddress = _fieldbusServiceScanner.GetAvailDeviceAddresses();
                    // Index 0 selects the first available address in the freshly loaded list.
                    ControlsText.ComboBoxSelectedIndex = 0;


                    ControlsText.SelectedDevClass = _fieldbusServiceScanner.GetSelectedDeviceClass(fieldbusDevice);

                    // The list of classes is loaded only when the device reports a class and the
                    // list is empty; an empty class clears it.
                    if (ControlsText.SelectedDevClass != "")
                    {
                        if (ControlsText.CmbDeviceType == null || ControlsText.CmbDeviceType.Count < 1)
                        {
                            ControlsText.CmbDeviceType = _fieldbusServiceScanner.GetDeviceClasses();
                        }
                    }
                    else if (ControlsText.CmbDeviceType != null && ControlsText.CmbDeviceType.Count > 0)
                    {
                        ControlsText.CmbDeviceType.Clear();
                    }
                    ControlsText.TbDeviceAttrDevicePdTag = fieldbusDevice.DeviceName;
                    ControlsText.LbDeviceId = fieldbusDevice.FfDevice.DeviceId;
                    // The status label shows only commissioned or decommissioned, from
                    // FfDevice.Commissioned.
                    ControlsText.LbDeviceStatus = fieldbusDevice.FfDevice.Commissioned ? "At Permanent Address (Commissioned)" : "At Default Address (Decommissioned)";

                    ControlsText.LbDeviceModel = _fieldbusServiceScanner.GetSelectedDeviceModel(fieldbusDevice);
                    ControlsText.LbDeviceRev = _fieldbusServiceScanner.GetSelectedDeviceRev(fieldbusDevice);                    

                    // A non-operational device still shows its ID, tag, model and revision, but
                    // every operation is disabled.
                    if (!_fieldbusServiceScanner.IsSelectedDeviceOperational(fieldbusDevice))
                    {
                        DisableDeviceAttrAllCtrls();
                        return;
                    }

                    // The visitor-address result blocks commissioning, PD tag editing and
                    // decommissioning below.
                    bool ErrorFlag = _fieldbusServiceScanner.IsVisitorAddress(fieldbusDevice.FfDevice.Address);

                    // Example: commissioned, no visitor address and default node addresses free
                    // gives decommission enabled; a visitor address or no free default address
                    // disables it.
                    bool devInterfaceEnableFlag = true;
                    if (fieldbusDevice.FfDevice.Commissioned)
                    {
                        if (ErrorFlag)
                            devInterfaceEnableFlag = false;
                        else
                        {
                            devInterfaceEnableFlag = ((Segment)fieldbusDevice.FfDevice.Parent).IsDefaultNodeAddressesAvailable();
                        }

                        ControlsText.DecommissionDeviceEnabled = devInterfaceEnableFlag;
                    }
                    else
                    {
                        ControlsText.DecommissionDeviceEnabled = false;
                    }

                    // Commissioning needs a decommissioned device not at a visitor address.
                    ControlsText.CommissionDeviceEnabled = !fieldbusDevice.FfDevice.Commissioned && !ErrorFlag;

                    // For a decommissioned device devInterfaceEnableFlag stays true, so the tag is
                    // editable exactly when commissioning is allowed.
                    ControlsText.DevicePdTagTextBoxEnabled = !fieldbusDevice.FfDevice.Commissioned && !ErrorFlag && devInterfaceEnableFlag;
                    // Apply starts disabled each time the page loads.
                    ControlsText.DevicePdTagApplyEnabled = false;

                    // Choosing an address is allowed only while the device is decommissioned.
                    ControlsText.ComboBoxDeviceAddressSelectionEnabled = !fieldbusDevice.FfDevice.Commissioned;

                    // Same class rules as OnReadDeviceType_Click, using the list loaded earlier in
                    // this method.
                    if (fieldbusDevice.FfDevice.Commissioned)
                    {
                        if (ControlsText.SelectedDevClass != "")
                        {
                            if (ControlsText.CmbDeviceType == null || ControlsText.CmbDeviceType.Count < 1)
                            {
                                ControlsText.ComboBoxDeviceClassSelectionEnabled = false;
                            }
                            else
                            {
                                ControlsText.ComboBoxDeviceClassSelectionEnabled = true;
                            }

                            ControlsText.ReadDeviceTypeEnabled = false;
                        }
                        else
                        {
                            ControlsText.ComboBoxDeviceClassSelectionEnabled = false;
                            ControlsText.ReadDeviceTypeEnabled = true;
                        }
                    }
                    else
                    {
                        ControlsText.ComboBoxDeviceClassSelectionEnabled = false;
                        ControlsText.ReadDeviceTypeEnabled = false;
                    }

                    // Changing the class always starts disabled after a load.
                    ControlsText.ChangeDeviceTypeEnabled = false;
                    ControlsText.StatusText = "";
                }
                catch (Exception e)
                {
                    // Any exception while loading the page is shown in a message box instead of
                    // being thrown on.
                    MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// Turns off every device operation and clears the status; Read Device Type is the only
        /// control that may stay on.
        /// </summary>
        private void DisableDeviceAttrAllCtrls()
        {
            ControlsText.ComboBoxDeviceClassSelectionEnabled = false;
            ControlsText.ChangeDeviceTypeEnabled = false;
            ControlsText.DecommissionDeviceEnabled = false;
            ControlsText.CommissionDeviceEnabled = false;
            ControlsText.DevicePdTagTextBoxEnabled = false;
            ControlsText.DevicePdTagApplyEnabled = false;

            ControlsText.ComboBoxDeviceAddressSelectionEnabled = false;

            // Reading the class stays possible for a selected, commissioned device whose class is
            // still empty, so the user can retry the read.
            if ((MainWindowSelectedDevice != null) && (MainWindowSelectedDevice.FfDevice.Class == "") && (MainWindowSelectedDevice.FfDevice.Commissioned))
            {
                ControlsText.ReadDeviceTypeEnabled = true;
            }
            else
            {
                ControlsText.ReadDeviceTypeEnabled = false;
            }

            ControlsText.StatusText = "";
        }

    }
}
