// Stand-in for the vendor library Velledex.FoundationFieldbus: enumerations, exceptions and the
// small value types that the simulated server hands back.
namespace Velledex.FoundationFieldbus
{
    using System;

    public enum ChangeType
    {
        DeviceAdded,
        DeviceRemoved,
        DeviceUpdated,
    }

    [Flags]
    public enum BlockModes : byte
    {
        Manual = 0x10,
    }

    public enum RestartLevel
    {
        Application,
    }

    public enum ParameterType
    {
        BOOLEAN,
        INTEGER8,
        INTEGER16,
        INTEGER32,
        UNSIGNED8,
        UNSIGNED16,
        UNSIGNED32,
        FLOAT,
        VISIBLE_STRING,
        OCTET_STRING,
        DATE,
        TIME,
        TIME_VALUE,
        TIME_DIFFERENCE,
        DURATION,
    }

    public class FieldbusException : Exception
    {
        public FieldbusException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A tag that another node already has.
    /// </summary>
    public class FieldbusDuplicateNameException : FieldbusException
    {
        internal FieldbusDuplicateNameException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A write to a node that is no longer reachable.
    /// </summary>
    public class FieldbusInvalidNodeException : Exception
    {
        internal FieldbusInvalidNodeException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The H1 bus parameters. Two sets are equal when their six fields are.
    /// </summary>
    public class BusParameters
    {
        public int FirstUnpolledNode { get; set; }

        public int NumberUnpolledNodes { get; set; }

        public int SlotTime { get; set; }

        public int MaxResponseDelay { get; set; }

        public int PerDlpduPhlOverhead { get; set; }

        public int MinInterPduDelay { get; set; }

        public string ErrorDescription { get; internal set; }

        public override bool Equals(object obj)
        {
            BusParameters other = obj as BusParameters;
            return other != null
                && other.FirstUnpolledNode == this.FirstUnpolledNode
                && other.NumberUnpolledNodes == this.NumberUnpolledNodes
                && other.SlotTime == this.SlotTime
                && other.MaxResponseDelay == this.MaxResponseDelay
                && other.PerDlpduPhlOverhead == this.PerDlpduPhlOverhead
                && other.MinInterPduDelay == this.MinInterPduDelay;
        }

        public override int GetHashCode()
        {
            return this.FirstUnpolledNode ^ (this.NumberUnpolledNodes << 8) ^ (this.SlotTime << 16);
        }

        internal BusParameters Copy()
        {
            return (BusParameters)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// One statistic: its name, unique within a result, and its display text.
    /// </summary>
    public class DiagnosticsEntry
    {
        internal DiagnosticsEntry(string tag, object value)
        {
            this.Tag = tag;
            this.Value = value.ToString();
        }

        public string Tag { get; private set; }

        public string Value { get; private set; }
    }

    /// <summary>
    /// The statistics of one wire.
    /// </summary>
    public class MMeWireStatistics
    {
        internal MMeWireStatistics(DiagnosticsEntry[] dataEntries)
        {
            this.DataEntries = dataEntries;
        }

        public DiagnosticsEntry[] DataEntries { get; private set; }
    }

    /// <summary>
    /// What the USB interface reports of itself.
    /// </summary>
    public class LocalDeviceInfo
    {
        internal LocalDeviceInfo(string errorDescription, string hostStackVersion, string hostStackSerialNumber, bool detectedPowerProvided)
        {
            this.ErrorDescription = errorDescription;
            this.HostStackVersion = hostStackVersion;
            this.HostStackSerialNumber = hostStackSerialNumber;
            this.DetectedPowerProvided = detectedPowerProvided;
        }

        public string ErrorDescription { get; private set; }

        public string HostStackVersion { get; private set; }

        public string HostStackSerialNumber { get; private set; }

        public bool DetectedPowerProvided { get; private set; }
    }

    /// <summary>
    /// A device's type and revision.
    /// </summary>
    public class DeviceSignature
    {
        internal DeviceSignature(ushort deviceId, byte deviceRevision)
        {
            this.DeviceId = deviceId;
            this.DeviceRevision = deviceRevision;
        }

        public ushort DeviceId { get; private set; }

        public byte DeviceRevision { get; private set; }
    }
}
