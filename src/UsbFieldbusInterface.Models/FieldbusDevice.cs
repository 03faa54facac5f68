/*
 * Pairs a Velledex Device with the data used to display it: a name and an image path that is
 * resolved against the running assembly's folder when set. DeviceName and DevImagePath notify
 * listeners when assigned, while FfDevice is stored without any notification.
 */
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using Velledex.FoundationFieldbus;
using UsbFieldbusInterface.Common;

namespace UsbFieldbusInterface.Models
{
    public class FieldbusDevice : NotificationObject
    {

        #region fields

        private string _devImagePath;
        private string _deviceName;
        private Device _ffDevice;
        #endregion

        #region Properties




        public string DevImagePath
        {
            get => _devImagePath;
            set
            {
                // The value is combined with the assembly's folder, so "img.png" gives
                // "...\\bin\\img.png". A rooted value replaces the whole path instead. Null throws
                // from Path.Combine.
                string fullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), value);
                _devImagePath = fullPath;
                this.RaisePropertyChanged(() => DevImagePath);
            }
        }
        public string DeviceName 
        { 
            get => _deviceName;
            set
            {
                _deviceName = value;
                this.RaisePropertyChanged(() => DeviceName);
            }
        }
        
        public Device FfDevice 
        { 
            get => _ffDevice;
            set
            {
                // No change notification is raised, so listeners are not told when the wrapped
                // device is replaced.
                _ffDevice = value;
            }
        }
        #endregion
    }
}
