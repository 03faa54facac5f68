using System;
using Velledex.FoundationFieldbus;

namespace UsbFieldbusInterface.Models
{
    /// <summary>
    /// Whether the scanner saw a server, segment or device come or go.
    /// </summary>
    public enum FieldBusDeviceChangeType
    {
        Added,
        Removed
    }

    public delegate void DeviceDetectionEventHandler(object sender, DeviceDetectionEventArgs e);

    public delegate void SegmentDetectionEventHandler(object sender, SegmentDetectionEventArgs e);

    public delegate void ServerDetectionEventHandler(object sender, ServerDetectionEventArgs e);

    /// <summary>
    /// What the scanner saw happen.
    /// </summary>
    public abstract class DetectionEventArgs : EventArgs
    {
        protected DetectionEventArgs(FieldBusDeviceChangeType busDeviceChangeType)
        {
            BusDeviceChangeType = busDeviceChangeType;
        }

        public FieldBusDeviceChangeType BusDeviceChangeType { get; private set; }
    }

    /// <summary>
    /// A field device that came or went.
    /// </summary>
    public class DeviceDetectionEventArgs : DetectionEventArgs
    {
        public DeviceDetectionEventArgs(Device fieldbusDevice, FieldBusDeviceChangeType busDeviceChangeType)
            : base(busDeviceChangeType)
        {
            FieldbusDevice = fieldbusDevice;
        }

        public Device FieldbusDevice { get; private set; }
    }

    /// <summary>
    /// A segment of the local host that came or went.
    /// </summary>
    public class SegmentDetectionEventArgs : DetectionEventArgs
    {
        public SegmentDetectionEventArgs(Segment fieldbusSegment, FieldBusDeviceChangeType busDeviceChangeType)
            : base(busDeviceChangeType)
        {
            FieldbusSegment = fieldbusSegment;
        }

        public Segment FieldbusSegment { get; private set; }
    }

    /// <summary>
    /// The local HSE server host that came or went.
    /// </summary>
    public class ServerDetectionEventArgs : DetectionEventArgs
    {
        public ServerDetectionEventArgs(Host fieldbusHost, FieldBusDeviceChangeType busDeviceChangeType)
            : base(busDeviceChangeType)
        {
            FieldbusHost = fieldbusHost;
        }

        public Host FieldbusHost { get; private set; }
    }
}
