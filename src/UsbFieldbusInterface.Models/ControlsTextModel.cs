/*
 * Holds the text shown on a window's labels and buttons, along with device-attribute values,
 * selection lists and enable flags, as change-notifying properties. Each setter stores its value
 * and then raises a property-changed notification through the NotificationObject base, so
 * listeners can read the new value. The one setter with logic is the PD tag, which accepts at most
 * 32 characters and reports the outcome by writing StatusText. There are no methods and no
 * required call order: any property can be set at any time, and text properties that were never
 * set read as null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using UsbFieldbusInterface.Common;

namespace UsbFieldbusInterface.Models
{
    public class ControlsTextModel : NotificationObject
    {

        #region fields

        /// <summary>
        /// All text fields start as null, so a listener that reads a property before it is set gets
        /// null rather than an empty string.
        /// </summary>
        private string _windowHeaderText = null;
        private string _statusText = null;
        /// <summary>
        /// StatusText1 and StatusText2 are separate from StatusText; the PD tag setter writes only
        /// StatusText.
        /// </summary>
        private string _statusText1 = null;
        private string _statusText2 = null;
        private string _noDevicesAreDetectedLabelText = null;
        private string _detectedDeviceCountLabelStringFormat = null;

        //######Start button####################################################
        private string _applyButtonText = null;
        private string _okButtonText = null;
        private string _closeButtonText = null;
        private string _yesButtonText = null;
        private string _noButtonText = null;
        private string _proceedButtonText = null;
        private string _confirmButtonText = null;
        private string _cancelButtonText = null;
        private string _expanderCaptionText = null;
        private string _startServerText = null;
        private string _serverNameText = null;
        //######Device Attribute content########################################
        private string _devicePdTag;
        /// <summary>
        /// The getter returns this same List instance, so a caller that changes the returned list
        /// changes the model's list directly.
        /// </summary>
        private List<int> _availDeviceNodeAddress;
        /// <summary>
        /// Defaults to 0 and is never checked against the length of the address list.
        /// </summary>
        private int _comboBoxSelectedIndex;
        private string _deviceStatus;
        private List<string> _deviceType;
        private string _selectedDevClass;
        private string _deviceId;
        private string _deviceModel;
        private string _deviceRev;
        /// <summary>
        /// The enable flags below all start false until set, because bool fields default to false.
        /// </summary>
        private bool _decommissionDeviceEnabled;
        private bool _commissionDeviceEnabled;
        private bool _devicePdTagTextBoxEnabled;
        private bool _devicePdTagApplyEnabled;
        private bool _changeDeviceTypeEnabled;
        private bool _readDeviceTypeEnabled;
        private bool _comboBoxDeviceAddressSelectionEnabled;
        private bool _comboBoxDeviceClassSelectionEnabled;
        #endregion

        #region Properties

        /// <summary>
        /// Setters in this class do not compare the new value with the old one, so each assignment
        /// raises a notification even when the value is unchanged; only the PD tag setter can skip
        /// it.
        /// </summary>
        public string ApplyButtonText
        {
            get => _applyButtonText;
            set
            {
                _applyButtonText = value;
                this.RaisePropertyChanged(() => ApplyButtonText);
            }
        }

        public string ServerNameText
        {
            get => _serverNameText;
            set
            {
                _serverNameText = value;
                this.RaisePropertyChanged(() => ServerNameText);
            }
        }
        public string StartServerText
        {
            get => _startServerText;
            set
            {
                _startServerText = value;
                this.RaisePropertyChanged(() => StartServerText);
            }
        }
        public string ExpanderCaptionText
        {
            get => _expanderCaptionText;
            set
            {
                _expanderCaptionText = value;
                this.RaisePropertyChanged(() => ExpanderCaptionText);
            }
        }

        public string WindowHeaderText
        {
            get
            {
                return _windowHeaderText;
            }
            set
            {
                _windowHeaderText = value;
                this.RaisePropertyChanged(() => WindowHeaderText);
            }
        }

        /// <summary>
        /// Besides direct assignment, the PD tag setter writes this property: an empty string after
        /// it accepts a tag, and a rejection message after it refuses one.
        /// </summary>
        public string StatusText
        {
            get => _statusText;
            set
            {
                _statusText = value;
                this.RaisePropertyChanged(() => StatusText);
            }
        }

        public string StatusText1
        {
            get => _statusText1;
            set
            {
                _statusText1 = value;
                this.RaisePropertyChanged(() => StatusText1);
            }
        }

        public string StatusText2
        {
            get => _statusText2;
            set
            {
                _statusText2 = value;
                this.RaisePropertyChanged(() => StatusText2);
            }
        }

        /// <summary>
        /// Stored and returned as plain text; this class never applies it as a format string, so
        /// any placeholders inside it are filled in by whatever reads it.
        /// </summary>
        public string DetectedDeviceCountLabelStringFormat
        {
            get => _detectedDeviceCountLabelStringFormat;
            set
            {
                _detectedDeviceCountLabelStringFormat = value;
                this.RaisePropertyChanged(() => DetectedDeviceCountLabelStringFormat);
            }
        }

        public string NoDevicesAreDetectedLabelText
        {
            get => _noDevicesAreDetectedLabelText;
            set
            {
                _noDevicesAreDetectedLabelText = value;
                this.RaisePropertyChanged(() => NoDevicesAreDetectedLabelText);
            }
        }

        public string CloseButtonText
        {
            get => _closeButtonText;
            set
            {
                _closeButtonText = value;
                this.RaisePropertyChanged(() => CloseButtonText);
            }
        }
        public string OkButtonText
        {
            get => _okButtonText;
            set
            {
                _okButtonText = value;
                this.RaisePropertyChanged(() => OkButtonText);
            }
        }
        public string CancelButtonText
        {
            get => _cancelButtonText;
            set
            {
                _cancelButtonText = value;
                this.RaisePropertyChanged(() => CancelButtonText);
            }
        }
        public string YesButtonText
        {
            get => _yesButtonText;
            set
            {
                _yesButtonText = value;
                this.RaisePropertyChanged(() => YesButtonText);
            }
        }
        public string NoButtonText
        {
            get => _noButtonText;
            set
            {
                _noButtonText = value;
                this.RaisePropertyChanged(() => NoButtonText);
            }
        }
        public string ProceedButtonText
        {
            get => _proceedButtonText;
            set
            {
                _proceedButtonText = value;
                this.RaisePropertyChanged(() => ProceedButtonText);
            }
        }
        public string ConfirmButtonText
        {
            get => _confirmButtonText;
            set
            {
                _confirmButtonText = value;
                this.RaisePropertyChanged(() => ConfirmButtonText);
            }
        }
        //######################################################################

        //######Device Attribute content########################################
        public string TbDeviceAttrDevicePdTag
        {
            // Callers must pass a non-null string, because the setter reads value.Length before
            // doing anything else.
            get { return this._devicePdTag; }
            set
            {
                // Example: a 32-character tag is stored and notified. A 33-character tag leaves
                // the previous tag in place, raises no notification for this property, and only
                // replaces StatusText with the rejection message.
                if (value.Length <= 32)
                {
                    this._devicePdTag = value;
                    this.RaisePropertyChanged(() => TbDeviceAttrDevicePdTag);
                    // Clearing StatusText after a valid tag removes any earlier rejection message.
                    // It runs after the tag notification, so status listeners are told second.
                    StatusText = "";
                }
                else
                    StatusText = "Device PD Tag in length longer than 32 characters is not accepted.";
            }
        }

        /// <summary>
        /// Assigning a new list raises the notification. Adding or removing items in the existing
        /// List raises nothing, because List&lt;int&gt; has no change events, so a changed set of
        /// addresses must be assigned as a new list.
        /// </summary>
        public List<int> ComboBoxAvailDeviceNodeAddress
        {
            get { return this._availDeviceNodeAddress; }
            set
            {
                this._availDeviceNodeAddress = value;
                this.RaisePropertyChanged(() => ComboBoxAvailDeviceNodeAddress);
            }
        }

        /// <summary>
        /// Holds only the position, not the address itself. Its meaning depends on the current
        /// ComboBoxAvailDeviceNodeAddress list, and replacing that list does not reset it.
        /// </summary>
        public int ComboBoxSelectedIndex
        {
            get => _comboBoxSelectedIndex;
            set
            {
                _comboBoxSelectedIndex = value;
                this.RaisePropertyChanged(()=>ComboBoxSelectedIndex);
            }
        }

        public string LbDeviceStatus
        {
            get => _deviceStatus;
            set
            {
                _deviceStatus = value;
                this.RaisePropertyChanged(() => LbDeviceStatus);
            }
        }

        /// <summary>
        /// Same rule as the address list: only assigning a new list notifies listeners.
        /// </summary>
        public List<string> CmbDeviceType
        {
            get => _deviceType;
            set
            {
                _deviceType = value;
                this.RaisePropertyChanged(() => CmbDeviceType);
            }
        }

        /// <summary>
        /// Stored on its own; nothing here checks that the value is one of the entries in
        /// CmbDeviceType.
        /// </summary>
        public string SelectedDevClass
        {
            get => _selectedDevClass;
            set
            {
                _selectedDevClass = value;
                this.RaisePropertyChanged(() => SelectedDevClass);
            }
        }

        public string LbDeviceId
        {
            get => _deviceId;
            set
            {
                _deviceId = value;
                this.RaisePropertyChanged(() => LbDeviceId);
            }
        }

        public string LbDeviceModel
        {
            get => _deviceModel;
            set
            {
                _deviceModel = value;
                this.RaisePropertyChanged(() => LbDeviceModel);
            }
        }

        public string LbDeviceRev
        {
            get => _deviceRev;
            set
            {
                _deviceRev = value;
                this.RaisePropertyChanged(() => LbDeviceRev);
            }
        }

        /// <summary>
        /// Each enable flag is independent: setting one never changes another.
        /// </summary>
        public bool DecommissionDeviceEnabled
        {
            get => _decommissionDeviceEnabled;
            set
            {
                _decommissionDeviceEnabled = value;
                this.RaisePropertyChanged(()=>DecommissionDeviceEnabled);
            }
        }

        public bool CommissionDeviceEnabled
        {
            get => _commissionDeviceEnabled;
            set
            {
                _commissionDeviceEnabled = value;
                this.RaisePropertyChanged(()=>CommissionDeviceEnabled);
            }
        }

        public bool DevicePdTagTextBoxEnabled
        {
            get => _devicePdTagTextBoxEnabled;
            set
            {
                _devicePdTagTextBoxEnabled = value;
                this.RaisePropertyChanged(() => DevicePdTagTextBoxEnabled);
            }
        }

        public bool DevicePdTagApplyEnabled
        {
            get => _devicePdTagApplyEnabled;
            set
            {
                _devicePdTagApplyEnabled = value;
                this.RaisePropertyChanged(() => DevicePdTagApplyEnabled);
            }
        }

        public bool ChangeDeviceTypeEnabled
        {
            get => _changeDeviceTypeEnabled;
            set
            {
                _changeDeviceTypeEnabled = value;
                this.RaisePropertyChanged(()=>ChangeDeviceTypeEnabled);
            }
        }

        public bool ReadDeviceTypeEnabled
        {
            get => _readDeviceTypeEnabled;
            set
            {
                _readDeviceTypeEnabled = value;
                this.RaisePropertyChanged(() => ReadDeviceTypeEnabled);
            }
        }

        public bool ComboBoxDeviceAddressSelectionEnabled
        {
            get => _comboBoxDeviceAddressSelectionEnabled;
            set
            {
                _comboBoxDeviceAddressSelectionEnabled = value;
                this.RaisePropertyChanged(()=>ComboBoxDeviceAddressSelectionEnabled);
            }
        }

        public bool ComboBoxDeviceClassSelectionEnabled
        {
            get => _comboBoxDeviceClassSelectionEnabled;
            set
            {
                _comboBoxDeviceClassSelectionEnabled = value;
                this.RaisePropertyChanged(()=>ComboBoxDeviceClassSelectionEnabled);
            }
        }
        #endregion
    }
}
