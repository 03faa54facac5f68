// Stand-in for the vendor library Velledex.FoundationFieldbus: a simulated field device and
// the commissioning call. Every change is reported on the live list as a real bus would; a new
// tag or address comes back as the same device added again.
namespace Velledex.FoundationFieldbus
{
    using System.Threading;

    /// <summary>
    /// A field device on a segment. An untagged device is named "--- NO TAG ---".
    /// </summary>
    public class Device : Node, IPhysicalDevice
    {
        internal const string NoTag = "--- NO TAG ---";

        /// <summary>
        /// Counts the polls of the last WaitForDevice.
        /// </summary>
        public int waitCount;

        private string tag;

        internal Device(string tag, string deviceId, int address, DeviceSignature signature) : base(null)
        {
            this.tag = tag;
            this.DeviceId = deviceId;
            this.Address = address;
            this.Signature = signature;
            this.Class = "";
        }

        public override string Name
        {
            get { return this.tag.Length == 0 ? NoTag : this.tag; }
        }

        public string DeviceId { get; private set; }

        public int Address { get; private set; }

        /// <summary>
        /// True at a permanent address, that is neither a default nor a visitor address.
        /// </summary>
        public bool Commissioned
        {
            get { return !Cfg770.IsDefaultAddress(this.Address) && !Cfg770.IsVisitorAddress(this.Address); }
        }

        /// <summary>
        /// Kept for the application: "Basic", "Link Master" or "".
        /// </summary>
        public string Class { get; set; }

        public DeviceSignature Signature { get; private set; }

        public Vfd FbapVfd
        {
            get { return (Vfd)this.GetChild("FBAP"); }
        }

        public Vfd MibVfd
        {
            get { return (Vfd)this.GetChild("MIB"); }
        }

        private Segment Segment
        {
            get { return (Segment)this.Parent; }
        }

        public Block FindBlock(string blockTag)
        {
            foreach (Node child in this.FbapVfd.Children)
            {
                Block block = child as Block;
                if (block != null && block.Name == blockTag)
                {
                    return block;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves the device to a free default address.
        /// </summary>
        public void ClearAddress()
        {
            Simulation.CheckServer(false);
            int address = this.Segment.FreeDefaultAddress();
            if (address == 0)
            {
                throw new FieldbusException("No default address is free on segment " + this.Segment.Name + ".");
            }
            this.Address = address;
            LiveList.Instance.Report(this, ChangeType.DeviceAdded);
        }

        public void ClearPdTag()
        {
            Simulation.CheckServer(false);
            this.tag = "";
            LiveList.Instance.Report(this, ChangeType.DeviceAdded);
        }

        /// <summary>
        /// A device takes a new tag only once its old one is cleared.
        /// </summary>
        public void SetPdTag(string pdTag)
        {
            Simulation.CheckServer(false);
            if (this.tag.Length != 0)
            {
                throw new FieldbusException("Clear the PD tag of " + this.Name + " before setting a new one.");
            }
            if (!Utilities.IsValidTagName(pdTag))
            {
                throw new System.ArgumentException("Invalid PD tag: " + pdTag);
            }
            if (this.Segment.GetChild(pdTag) != null)
            {
                throw new FieldbusDuplicateNameException("PD tag " + pdTag + " is already used on segment " + this.Segment.Name + ".");
            }
            this.tag = pdTag;
            LiveList.Instance.Report(this, ChangeType.DeviceAdded);
        }

        /// <summary>
        /// Polls until the device is on the segment with that ID, tag and address; false after
        /// about five seconds. The simulation does not use the flag.
        /// </summary>
        public bool WaitForDevice(string deviceId, string pdTag, bool flag, int address)
        {
            for (; this.waitCount < 50; this.waitCount++)
            {
                Device device = this.Segment.DeviceAt(address);
                if (device != null && device.DeviceId == deviceId && device.Name == pdTag)
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// The device leaves the live list while its application restarts, then comes back.
        /// </summary>
        public void Restart(RestartLevel level)
        {
            Simulation.CheckServer(false);
            LiveList.Instance.Report(this, ChangeType.DeviceRemoved);
            LiveList.Instance.Report(this, ChangeType.DeviceAdded);
        }

        internal void Commission(string pdTag, int address)
        {
            this.tag = pdTag;
            this.Address = address;
            LiveList.Instance.Report(this, ChangeType.DeviceAdded);
        }
    }

    /// <summary>
    /// Sets devices to a permanent address and tag.
    /// </summary>
    public static class DeviceCommissioner
    {
        /// <summary>
        /// Address 0 keeps the current address. Failures come back in Description.
        /// </summary>
        public static CmdResult CommissionDevice(Device device, string pdTag, byte address)
        {
            Segment segment = (Segment)device.Parent;
            int target = address == 0 ? device.Address : address;
            Node tagged = segment.GetChild(pdTag);
            Device occupant = segment.DeviceAt(target);
            CmdResult result = new CmdResult();
            if (!Cfg770.Is770ServerRunning())
            {
                result.Description = "USB FF HSE Server is not running.";
            }
            else if (Cfg770.IsDefaultAddress(target) || Cfg770.IsVisitorAddress(target))
            {
                result.Description = "Address " + target + " is not a permanent address.";
            }
            else if (occupant != null && occupant != device)
            {
                result.Description = "Address " + target + " is used by " + occupant.Name + ".";
            }
            else if (!Utilities.IsValidTagName(pdTag))
            {
                result.Description = "Invalid PD tag: " + pdTag;
            }
            else if (tagged != null && tagged != device)
            {
                result.Description = "PD tag " + pdTag + " is already used on segment " + segment.Name + ".";
            }
            else
            {
                device.Commission(pdTag, target);
                result.IsSuccess = true;
            }
            return result;
        }
    }
}
