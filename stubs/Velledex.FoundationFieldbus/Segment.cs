// Stand-in for the vendor library Velledex.FoundationFieldbus: the simulated H1 segment of the
// USB interface, with its configuration, bus parameters and statistics counters.
namespace Velledex.FoundationFieldbus
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// An H1 segment: one port of the USB interface. Its Parent is the local Host and its children
    /// are the Devices on the bus.
    /// </summary>
    public class Segment : Node, IPhysicalDevice
    {
        private readonly Stopwatch fieldbusClock = Stopwatch.StartNew();
        private readonly Stopwatch serialClock = Stopwatch.StartNew();
        private int nodeAddress;
        private bool powerSegment;
        private bool linkMaster;
        private int primaryTimeMaster;
        private int clockSyncInterval;
        private BusParameters busParameters;

        internal Segment(string name, string deviceId, string serialNumber) : base(name)
        {
            this.DeviceId = deviceId;
            this.SerialNumber = serialNumber;
            this.SetCfgToDefault();
        }

        public string DeviceId { get; private set; }

        public string SerialNumber { get; private set; }

        /// <summary>
        /// The interface's own node address while the server runs; 0 when uninitialized. A newly
        /// configured node address takes effect when the server starts.
        /// </summary>
        public int Address { get; private set; }

        internal void Initialize(bool running)
        {
            this.Address = running ? this.nodeAddress : 0;
        }

        /// <summary>
        /// The interface when it is link master, else the first commissioned Link Master device.
        /// </summary>
        public int GetCurrentLAS()
        {
            if (this.Address == 0 || this.linkMaster)
            {
                return this.Address;
            }
            foreach (Device device in this.Devices)
            {
                if (device.Commissioned && Simulation.ReadDeviceClass(device) == 2)
                {
                    return device.Address;
                }
            }
            return 0;
        }

        public LocalDeviceInfo GetDeviceInfo()
        {
            return new LocalDeviceInfo(
                Cfg770.Is770ServerRunning() ? null : "USB FF HSE Server is not running.",
                "2.4.1",
                "HS" + this.SerialNumber,
                this.powerSegment);
        }

        public int GetNodeAddress()
        {
            return this.nodeAddress;
        }

        public CmdResult SetNodeAddress(int address)
        {
            if (address < 0x10 || address > 0xFF)
            {
                return new CmdResult { Description = "Invalid node address " + address + "." };
            }
            this.nodeAddress = address;
            return new CmdResult { IsSuccess = true };
        }

        public bool IsPowerSegment()
        {
            return this.powerSegment;
        }

        public CmdResult SetPowerSegment(bool power)
        {
            this.powerSegment = power;
            return new CmdResult { IsSuccess = true };
        }

        public bool IsLinkMaster()
        {
            return this.linkMaster;
        }

        public void SetLinkMaster(bool master)
        {
            this.linkMaster = master;
        }

        public CmdResult SetCfgToDefault()
        {
            this.nodeAddress = 252;
            this.powerSegment = false;
            this.linkMaster = true;
            this.primaryTimeMaster = 252;
            this.clockSyncInterval = 10;
            this.busParameters = new BusParameters
            {
                FirstUnpolledNode = 41,
                NumberUnpolledNodes = 182,
                SlotTime = 8,
                MaxResponseDelay = 5,
                PerDlpduPhlOverhead = 4,
                MinInterPduDelay = 12,
            };
            return new CmdResult { IsSuccess = true };
        }

        public bool CanSetNetworkParameters()
        {
            return Cfg770.Is770ServerRunning();
        }

        /// <summary>
        /// The permanent addresses (17 to 247) that no device uses, in ascending order.
        /// </summary>
        public byte[] GetAvailableDeviceNodeAddresses()
        {
            List<byte> free = new List<byte>();
            for (int address = 17; address <= 247; address++)
            {
                if (this.DeviceAt(address) == null)
                {
                    free.Add((byte)address);
                }
            }
            return free.ToArray();
        }

        public bool IsDefaultNodeAddressesAvailable()
        {
            return this.FreeDefaultAddress() != 0;
        }

        public object[] GetDlmeLinkMasterInfo()
        {
            // Max schedule, min token delegation, token hold time, target token rotation, link
            // maintenance token, time distribution period, max inactivity, LAS database SPDU.
            return new object[] { 0, 32, 820, 60000, 336, 5000, 100, 6000 };
        }

        public object[] GetT1T2T3()
        {
            return new object[] { 15 * 32000, 90 * 32000, 45 * 32000 };
        }

        public DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        public object[] GetConfiguredLinkSettings()
        {
            BusParameters p = this.busParameters;
            return new object[]
            {
                p.SlotTime, p.PerDlpduPhlOverhead, p.MaxResponseDelay, p.FirstUnpolledNode, 0,
                p.MinInterPduDelay, p.NumberUnpolledNodes, 2, 1, 0, 4,
            };
        }

        public int GetPrimaryTimeMaster()
        {
            return this.primaryTimeMaster;
        }

        public void SetPrimaryTimeMaster(int address)
        {
            this.primaryTimeMaster = address;
        }

        public int GetClockSyncInterval()
        {
            return this.clockSyncInterval;
        }

        public void SetClockSyncInterval(int seconds)
        {
            this.clockSyncInterval = seconds;
        }

        public int GetFirstUnpolledNode()
        {
            return this.busParameters.FirstUnpolledNode;
        }

        public int GetNumberOfUnpolledNodes()
        {
            return this.busParameters.NumberUnpolledNodes;
        }

        public int GetSlotTime()
        {
            return this.busParameters.SlotTime;
        }

        public int GetMaxResponseDelay()
        {
            return this.busParameters.MaxResponseDelay;
        }

        public int GetPerDlpduPhlOverhead()
        {
            return this.busParameters.PerDlpduPhlOverhead;
        }

        public int GetMinInterPduDelay()
        {
            return this.busParameters.MinInterPduDelay;
        }

        public BusParameters GetBusParameters()
        {
            BusParameters copy = this.busParameters.Copy();
            if (!Cfg770.Is770ServerRunning())
            {
                copy.ErrorDescription = "USB FF HSE Server is not running.";
            }
            return copy;
        }

        /// <summary>
        /// The unpolled range must end at 247, the last permanent address.
        /// </summary>
        public CmdResult SetBusParameters(BusParameters parameters)
        {
            if (parameters.FirstUnpolledNode + parameters.NumberUnpolledNodes > 248)
            {
                return new CmdResult { Description = "The unpolled node range ends above address 247." };
            }
            this.busParameters = parameters.Copy();
            return new CmdResult { IsSuccess = true };
        }

        /// <summary>
        /// Restarts the server only when the number changes.
        /// </summary>
        public void SetNumberOfUnpolledNodesNRestartServer(int number)
        {
            if (number != this.busParameters.NumberUnpolledNodes)
            {
                this.busParameters.NumberUnpolledNodes = number;
                Cfg770.Restart770Server();
            }
        }

        /// <summary>
        /// Counters that grow with bus time since the last clear.
        /// </summary>
        public DiagnosticsEntry[] GetFieldbusStatistic()
        {
            double seconds = this.fieldbusClock.Elapsed.TotalSeconds;
            return new[]
            {
                new DiagnosticsEntry("Communication Errors", (int)(seconds / 20)),
                new DiagnosticsEntry("Timeouts", (int)(seconds / 30)),
                new DiagnosticsEntry("Tokens Passed", (int)(seconds * 25)),
                new DiagnosticsEntry("Messages Sent", (int)(seconds * 40)),
                new DiagnosticsEntry("Messages Received", (int)(seconds * 38)),
                new DiagnosticsEntry("Retries", (int)(seconds / 10)),
                new DiagnosticsEntry("Live List Scans", (int)(seconds * 2)),
            };
        }

        public void ClearFieldbusStatistic()
        {
            this.fieldbusClock.Restart();
        }

        /// <summary>
        /// One record per wire of the interface.
        /// </summary>
        public MMeWireStatistics[] GetMmeWireStatistics()
        {
            double seconds = this.fieldbusClock.Elapsed.TotalSeconds;
            MMeWireStatistics[] wires = new MMeWireStatistics[2];
            for (int i = 0; i < wires.Length; i++)
            {
                string wire = "Wire " + (i + 1) + " ";
                wires[i] = new MMeWireStatistics(new[]
                {
                    new DiagnosticsEntry(wire + "Frames", (int)(seconds * 60)),
                    new DiagnosticsEntry(wire + "Framing Errors", (int)(seconds / (40 + i))),
                    new DiagnosticsEntry(wire + "Jabber", 0),
                });
            }
            return wires;
        }

        public DiagnosticsEntry[] GetSerialStatistic()
        {
            double seconds = this.serialClock.Elapsed.TotalSeconds;
            return new[]
            {
                new DiagnosticsEntry("Bytes Sent", (int)(seconds * 1200)),
                new DiagnosticsEntry("Bytes Received", (int)(seconds * 1150)),
                new DiagnosticsEntry("Frames Sent", (int)(seconds * 40)),
                new DiagnosticsEntry("Frames Received", (int)(seconds * 38)),
                new DiagnosticsEntry("CRC Errors", (int)(seconds / 50)),
            };
        }

        public void ClearSerialStatistic()
        {
            this.serialClock.Restart();
        }

        internal IEnumerable<Device> Devices
        {
            get
            {
                foreach (Node child in this.Children)
                {
                    yield return (Device)child;
                }
            }
        }

        internal Device DeviceAt(int address)
        {
            foreach (Device device in this.Devices)
            {
                if (device.Address == address)
                {
                    return device;
                }
            }
            return null;
        }

        internal int FreeDefaultAddress()
        {
            for (int address = 248; address <= 251; address++)
            {
                if (this.DeviceAt(address) == null)
                {
                    return address;
                }
            }
            return 0;
        }
    }
}
