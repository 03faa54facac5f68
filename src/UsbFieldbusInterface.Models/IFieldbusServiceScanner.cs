/*
 * Declares what a view model needs for fieldbus device identification: starting and stopping the
 * server, reading the selected device's class, model and revision, applying tag, class and address
 * changes, and receiving server, segment and device events marked as added or removed.
 */
using System.Collections.Generic;
using Velledex.FoundationFieldbus;
using UsbFieldbusInterface.Common;
 

namespace UsbFieldbusInterface.Models
{
    public interface IFieldbusServiceScanner
    {
        /// <summary>
        /// In FieldbusServiceScanner this is where live-list changes are subscribed, so none of the
        /// three events fire until it has succeeded.
        /// </summary>
        void LoadOldForm1();

        bool TryStartDeviceIdentification();
        /// <summary>
        /// A caller using this interface without an argument passes true, and
        /// FieldbusServiceScanner forwards that value to Form1's StopServer.
        /// </summary>
        bool TryStopDeviceIdentification(bool bModemOn = true);
        void StopDeviceIdentification();
        string GetFieldbusInterfaceVersion();
        void SetSelectedDeviceInDeviceWindow(Device selectedFfDevice);
        bool IsSelectedDeviceOperational(FieldbusDevice selectedFfDevice);
        List<int> GetAvailDeviceAddresses();
        List<string> GetDeviceClasses();
        string GetSelectedDeviceClass(FieldbusDevice selectedFfDevice);
        string GetSelectedDeviceModel(FieldbusDevice selectedFfDevice);
        string GetSelectedDeviceRev(FieldbusDevice selectedFfDevice);
        void OnDevicePDTagApply_Click(string newDevPdTag);
        void OnChangeDeviceType_Click(string newDevClass);
        void OnDecommissionDevice_Click();
        void OnCommissionDevice_Click(string newDevPdTag, int newDevAddress);
        bool IsVisitorAddress(int address);

        event DeviceDetectionEventHandler DeviceDetectionEventHandler;
        event SegmentDetectionEventHandler SegmentDetectionEventHandler;
        event ServerDetectionEventHandler ServerDetectionEventHandler;
    }
}
