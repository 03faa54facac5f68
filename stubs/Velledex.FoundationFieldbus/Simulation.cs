// Stand-in for the vendor library Velledex.FoundationFieldbus: builds the simulated local host
// (one USB segment and three devices with their VFDs and blocks) and holds the shared checks.
namespace Velledex.FoundationFieldbus
{
    using System;

    internal static class Simulation
    {
        /// <summary>
        /// The first index of the MIB's object dictionary. The array after it holds, in element
        /// 12, the base index of the device-class data; the class byte is at base + 5.
        /// </summary>
        internal const uint FirstSodIndex = 256;
        private const int ClassBaseIndex = 1000;
        private const byte Auto = 0x08;
        private const byte OutOfService = 0x80;

        internal static Host CreateLocalHost()
        {
            Host host = new Host("USBFFHOST", "5645440770-HOST-0001");
            Segment segment = host.Add(new Segment("USB770_1", "5645440770-0001", "0001"));
            Cfg770.devicesList.Add(segment.DeviceId.Split('-')[1]);
            AddDevice(segment, "TT_101", "5645440101-TT3000-0101", 20, 0x0101, 2, 1);
            AddDevice(segment, "PT_102", "5645440102-PT4000-0102", 21, 0x0102, 3, 2);
            AddDevice(segment, "", "5645440103-FT5000-0103", 248, 0x0103, 1, 1);
            return host;
        }

        internal static void Initialize(bool running)
        {
            foreach (Node segment in Host.LocalHost().Children)
            {
                ((Segment)segment).Initialize(running);
            }
        }

        /// <summary>
        /// Device access needs the server: a read fails, and a write finds the node invalid.
        /// </summary>
        internal static void CheckServer(bool write)
        {
            if (!Cfg770.Is770ServerRunning())
            {
                if (write)
                {
                    throw new FieldbusInvalidNodeException("The node is no longer reachable: USB FF HSE Server is not running.");
                }
                throw new FieldbusException("USB FF HSE Server is not running.");
            }
        }

        internal static object[] ReadValues(Node aggregate)
        {
            object[] values = new object[aggregate.Children.Count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = ((Parameter)aggregate.Children[i]).ReadValue();
            }
            return values;
        }

        /// <summary>
        /// 1 for a Basic device, 2 for a Link Master.
        /// </summary>
        internal static byte ReadDeviceClass(Device device)
        {
            return (byte)((Parameter)device.MibVfd.GetParameterByIndex(ClassBaseIndex + 5)).Value;
        }

        private static void AddDevice(Segment segment, string tag, string deviceId, int address, ushort type, byte revision, byte deviceClass)
        {
            Device device = segment.Add(new Device(tag, deviceId, address, new DeviceSignature(type, revision)));
            string blockBase = deviceId.Substring(11, 2) + "_" + deviceId.Substring(deviceId.Length - 3);

            Vfd mib = device.Add(new Vfd("MIB"));
            ParameterArray directory = new ParameterArray("DIRECTORY");
            for (int i = 0; i < 13; i++)
            {
                directory.Add(new Parameter("ELEMENT_" + (i + 1), ParameterType.UNSIGNED16, 2, (ushort)(i == 12 ? ClassBaseIndex : i == 0 ? 1 : 0)));
            }
            Add(mib, directory, (int)FirstSodIndex + 1);
            Add(mib, new Parameter("BOOT_OPERAT_FUNCTIONAL_CLASS", ParameterType.UNSIGNED8, 1, deviceClass), ClassBaseIndex + 5);

            Vfd fbap = device.Add(new Vfd("FBAP"));
            ParameterVariableList revisions = new ParameterVariableList("ST_REV_LIST");
            Add(fbap, revisions, 300);
            string[] prefixes = { "RB_", "TB_", "AI_" };
            for (int i = 0; i < prefixes.Length; i++)
            {
                Block block = fbap.Add(new Block((uint)(400 + 100 * i)));
                AddBlockParameters(block, prefixes[i] + blockBase);
                revisions.Reference(block.GetParameterByIndex(1));
                revisions.Reference(block.GetParameterByIndex(5));
            }
        }

        private static void AddBlockParameters(Block block, string tag)
        {
            block.AddParameter(Record("BLOCK",
                new Parameter("BLOCK_TAG", ParameterType.VISIBLE_STRING, 32, tag),
                new Parameter("DD_MEMBER", ParameterType.UNSIGNED32, 4, 0u),
                new Parameter("DD_ITEM", ParameterType.UNSIGNED32, 4, block.DirectoryIndex),
                new Parameter("EXECUTION_TIME", ParameterType.UNSIGNED32, 4, 960u)));
            block.AddParameter(new Parameter("ST_REV", ParameterType.UNSIGNED16, 2, (ushort)0), 1, 2, 3, 4);
            block.AddParameter(new Parameter("TAG_DESC", ParameterType.OCTET_STRING, 32, new byte[32]));
            block.AddParameter(new Parameter("STRATEGY", ParameterType.UNSIGNED16, 2, (ushort)0), 4);
            block.AddParameter(new Parameter("ALERT_KEY", ParameterType.UNSIGNED8, 1, (byte)1), 4);
            block.AddParameter(Record("MODE_BLK",
                new Parameter("TARGET", ParameterType.UNSIGNED8, 1, Auto),
                new Parameter("ACTUAL", ParameterType.UNSIGNED8, 1, Auto),
                new Parameter("PERMITTED", ParameterType.UNSIGNED8, 1, (byte)(Auto | (byte)BlockModes.Manual | OutOfService)),
                new Parameter("NORMAL", ParameterType.UNSIGNED8, 1, Auto)), 1, 3);
            block.AddParameter(Record("PV",
                new Parameter("STATUS", ParameterType.UNSIGNED8, 1, (byte)0x80),
                new Parameter("VALUE", ParameterType.FLOAT, 4, 21.5f)), 1, 3);
            ParameterArray scale = new ParameterArray("SCALE_VALUES");
            for (int i = 0; i < 6; i++)
            {
                scale.Add(new Parameter("VALUE_" + (i + 1), ParameterType.FLOAT, 4, 20f * i));
            }
            block.AddParameter(scale, 2);
            block.AddParameter(new Parameter("UPDATE_TIME", ParameterType.TIME_VALUE, 8, new DateTime(2026, 1, 1)));
        }

        private static ParameterRecord Record(string name, params Parameter[] members)
        {
            ParameterRecord record = new ParameterRecord(name);
            foreach (Parameter member in members)
            {
                record.Add(member);
            }
            return record;
        }

        private static void Add(Vfd vfd, Node item, int odIndex)
        {
            item.OdIndex = odIndex;
            vfd.Add(item);
        }
    }
}
