// Stand-in for the vendor library Velledex.FoundationFieldbus: the node tree of the simulated
// local USB HSE server (host, segment, devices, VFDs, blocks and parameters). It holds only the
// members that the project calls.
namespace Velledex.FoundationFieldbus
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Implemented by the nodes that the live list reports: Host, Segment and Device.
    /// </summary>
    public interface IPhysicalDevice
    {
        string DeviceId { get; }
    }

    /// <summary>
    /// Base of every node. Children are kept in order and reached read-only.
    /// </summary>
    public class Node
    {
        private readonly List<Node> children = new List<Node>();
        private readonly ReadOnlyCollection<Node> readOnlyChildren;
        private string name;

        public Node(string name)
        {
            this.name = name;
            this.readOnlyChildren = new ReadOnlyCollection<Node>(this.children);
        }

        public virtual string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public Node Parent { get; private set; }

        /// <summary>
        /// The absolute OD index of a VFD object or block parameter.
        /// </summary>
        internal int OdIndex { get; set; }

        public ReadOnlyCollection<Node> Children
        {
            get { return this.readOnlyChildren; }
        }

        /// <summary>
        /// The nearest ancestor of the given type, or null.
        /// </summary>
        public Node GetAncestor(Type type)
        {
            Node node = this.Parent;
            while (node != null && !type.IsInstanceOfType(node))
            {
                node = node.Parent;
            }
            return node;
        }

        public string GetPath()
        {
            return this.GetPath(null);
        }

        /// <summary>
        /// The dotted path from relativeTo down to this node, e.g. "Segment.Device.Block" from a
        /// segment. VFDs are not part of the path.
        /// </summary>
        public string GetPath(Node relativeTo)
        {
            Node parent = this.Parent is Vfd ? this.Parent.Parent : this.Parent;
            if (parent == null || this == relativeTo)
            {
                return this.Name;
            }
            return parent.GetPath(relativeTo) + "." + this.Name;
        }

        /// <summary>
        /// The child with that name, or null.
        /// </summary>
        public Node GetChild(string name)
        {
            foreach (Node child in this.children)
            {
                if (child.Name == name)
                {
                    return child;
                }
            }
            return null;
        }

        internal T Add<T>(T child) where T : Node
        {
            child.Parent = this;
            this.children.Add(child);
            return child;
        }

        /// <summary>
        /// Lists a node that belongs elsewhere, as a variable list does.
        /// </summary>
        internal void Reference(Node child)
        {
            this.children.Add(child);
        }
    }

    /// <summary>
    /// An HSE host. The stand-in has one: the local USB HSE server.
    /// </summary>
    public class Host : Node, IPhysicalDevice
    {
        private static readonly Host localHost = Simulation.CreateLocalHost();
        private static bool includeLocal = true;

        internal Host(string name, string deviceId) : base(name)
        {
            this.DeviceId = deviceId;
        }

        /// <summary>
        /// Live-list filter: report the local host. Changing it reports the host added or removed.
        /// </summary>
        public static bool IncludeLocal
        {
            get { return includeLocal; }
            set
            {
                if (!value)
                {
                    LiveList.Instance.ReportTree(localHost, ChangeType.DeviceRemoved);
                }
                includeLocal = value;
                if (value)
                {
                    LiveList.Instance.ReportTree(localHost, ChangeType.DeviceAdded);
                }
            }
        }

        /// <summary>
        /// Live-list filter: report network hosts. The simulation has none on the network.
        /// </summary>
        public static bool IncludeNetwork { get; set; } = true;

        public bool IsLocal
        {
            get { return true; }
        }

        public string DeviceId { get; private set; }

        public static Host LocalHost()
        {
            return localHost;
        }
    }

    /// <summary>
    /// A virtual field device: the management (MIB) or function-block (FBAP) object dictionary.
    /// </summary>
    public class Vfd : Node
    {
        internal Vfd(string name) : base(name)
        {
        }

        /// <summary>
        /// The object at an absolute OD index: a VFD parameter or variable list, or a block
        /// parameter at the block's directory index plus its relative index.
        /// </summary>
        public Node GetParameterByIndex(int odIndex)
        {
            foreach (Node child in this.Children)
            {
                Block block = child as Block;
                if (block != null)
                {
                    int relIndex = odIndex - (int)block.DirectoryIndex;
                    if (relIndex >= 0 && relIndex < block.NumberOfParameters)
                    {
                        return block.GetParameterByIndex(relIndex);
                    }
                }
                else if (child.OdIndex == odIndex)
                {
                    return child;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A function block. Relative index 0 is the block record, whose first member is the tag.
    /// </summary>
    public class Block : Node
    {
        private readonly List<Parameter>[] views = { new List<Parameter>(), new List<Parameter>(), new List<Parameter>(), new List<Parameter>() };

        internal Block(uint directoryIndex) : base(null)
        {
            this.DirectoryIndex = directoryIndex;
            this.ModeTimeout = new TimeSpan(0, 0, 30);
        }

        public uint DirectoryIndex { get; private set; }

        public int NumberOfParameters
        {
            get { return this.Children.Count; }
        }

        public TimeSpan ModeTimeout { get; set; }

        /// <summary>
        /// The block tag, held in the first member of the block record. Setting it writes the tag
        /// and needs the target mode to include Manual.
        /// </summary>
        public override string Name
        {
            get { return this.Tag == null ? null : (string)this.Tag.Value; }
            set
            {
                Node twin = ((Device)this.GetAncestor(typeof(Device))).FindBlock(value);
                if (twin != null && twin != this)
                {
                    throw new FieldbusDuplicateNameException("Block tag " + value + " is already used by another block of the device.");
                }
                if ((this.TargetMode & BlockModes.Manual) != BlockModes.Manual)
                {
                    throw new FieldbusException("The block's target mode must be Manual to change its tag.");
                }
                this.Tag.WriteValue(value);
            }
        }

        /// <summary>
        /// MODE_BLK.TARGET.
        /// </summary>
        public BlockModes TargetMode
        {
            get { return (BlockModes)(byte)this.ModeMember(0).Value; }
            set
            {
                if ((value & this.PermittedModes) != value)
                {
                    throw new FieldbusException("Target mode " + value + " is not permitted.");
                }
                this.ModeMember(0).WriteValue((byte)value);
            }
        }

        public int View3Count
        {
            get { return 1; }
        }

        public int View4Count
        {
            get { return 1; }
        }

        private BlockModes PermittedModes
        {
            get { return (BlockModes)(byte)this.ModeMember(2).Value; }
        }

        private Parameter Tag
        {
            get { return this.Children.Count == 0 ? null : (Parameter)this.Children[0].Children[0]; }
        }

        /// <summary>
        /// Sets MODE_BLK.PERMITTED, then MODE_BLK.TARGET.
        /// </summary>
        public void SetMode(BlockModes permitted, BlockModes target)
        {
            this.ModeMember(2).WriteValue((byte)permitted);
            this.TargetMode = target;
        }

        public Node GetParameterByIndex(int relIndex)
        {
            return relIndex >= 0 && relIndex < this.Children.Count ? this.Children[relIndex] : null;
        }

        /// <summary>
        /// VIEW_1 to VIEW_4. Each view has one entry, at subindex 1.
        /// </summary>
        public View GetView(int view, int subIndex)
        {
            if (view < 1 || view > 4 || subIndex != 1)
            {
                return null;
            }
            return new View("VIEW_" + view, this.views[view - 1].ToArray());
        }

        internal void AddParameter(Node parameter, params int[] inViews)
        {
            parameter.OdIndex = (int)this.DirectoryIndex + this.Children.Count;
            this.Add(parameter);
            foreach (int view in inViews)
            {
                if (parameter is Parameter)
                {
                    this.views[view - 1].Add((Parameter)parameter);
                }
                else
                {
                    foreach (Node member in parameter.Children)
                    {
                        this.views[view - 1].Add((Parameter)member);
                    }
                }
            }
        }

        private Parameter ModeMember(int subIndex)
        {
            return (Parameter)this.Children[5].Children[subIndex];
        }
    }

    /// <summary>
    /// A block view: a read-only group of block parameters.
    /// </summary>
    public class View : Node
    {
        private readonly Parameter[] members;

        internal View(string name, Parameter[] members) : base(name)
        {
            this.members = members;
        }

        public int Size
        {
            get
            {
                int size = 0;
                foreach (Parameter member in this.members)
                {
                    size += member.Size;
                }
                return size;
            }
        }

        public Parameter[] GetParameters()
        {
            return (Parameter[])this.members.Clone();
        }

        public object[] ReadValues()
        {
            return Array.ConvertAll(this.members, p => p.ReadValue());
        }
    }

    /// <summary>
    /// A simple variable: a typed value at an OD index and subindex.
    /// </summary>
    public class Parameter : Node
    {
        private object value;

        internal Parameter(string name, ParameterType type, int size, object value) : base(name)
        {
            this.Type = type;
            this.Size = size;
            this.value = value;
        }

        public ParameterType Type { get; private set; }

        internal object Value
        {
            get { return this.value; }
        }

        public int Size { get; private set; }

        public int Index
        {
            get { return this.Parent is ParameterArray || this.Parent is ParameterRecord ? this.Parent.OdIndex : this.OdIndex; }
        }

        public int SubIndex
        {
            get { return this.Parent is ParameterArray || this.Parent is ParameterRecord ? this.Parent.Children.IndexOf(this) + 1 : 0; }
        }

        public object ReadValue()
        {
            Simulation.CheckServer(false);
            return this.value;
        }

        public string ReadStringValue()
        {
            return Utilities.ValueToString(this.ReadValue(), this.Type, false);
        }

        /// <summary>
        /// Stores the value, converted to this parameter's data type.
        /// </summary>
        public void WriteValue(object newValue)
        {
            Simulation.CheckServer(true);
            if (newValue == null)
            {
                throw new ArgumentException("A null value can't be written to " + this.Name + ".");
            }
            if (newValue.GetType() != this.value.GetType())
            {
                newValue = Convert.ChangeType(newValue, this.value.GetType(), System.Globalization.CultureInfo.InvariantCulture);
            }
            string text = newValue as string;
            if (text != null && text.Length > this.Size)
            {
                throw new ArgumentException(this.Name + " holds at most " + this.Size + " characters.");
            }
            this.value = newValue;
        }

        public void WriteStringValue(string text)
        {
            this.WriteValue(Utilities.StringToValue(this.Type, this.Size, text, false));
        }

        /// <summary>
        /// Raw write of the device's OD index and subindex (0 for a simple variable).
        /// </summary>
        public void WriteToIndex(int index, int subIndex, byte[] data)
        {
            Device device = (Device)this.GetAncestor(typeof(Device));
            Node target = device.MibVfd.GetParameterByIndex(index) ?? device.FbapVfd.GetParameterByIndex(index);
            Parameter parameter = subIndex == 0 ? target as Parameter : target == null ? null : target.Children[subIndex - 1] as Parameter;
            if (parameter == null)
            {
                throw new FieldbusException("No variable at index " + index + ", subindex " + subIndex + ".");
            }
            parameter.WriteValue(data.Length == 1 ? (object)data[0] : data);
        }
    }

    /// <summary>
    /// An array: every element is a Parameter of the same type.
    /// </summary>
    public class ParameterArray : Node
    {
        internal ParameterArray(string name) : base(name)
        {
        }

        public int Index
        {
            get { return this.OdIndex; }
        }

        public object[] ReadValues()
        {
            return Simulation.ReadValues(this);
        }
    }

    /// <summary>
    /// A record: its members are Parameters of any type.
    /// </summary>
    public class ParameterRecord : Node
    {
        internal ParameterRecord(string name) : base(name)
        {
        }

        public int Index
        {
            get { return this.OdIndex; }
        }

        public object[] ReadValues()
        {
            return Simulation.ReadValues(this);
        }
    }

    /// <summary>
    /// A list of variables, arrays and records that are read together.
    /// </summary>
    public class ParameterVariableList : Node
    {
        internal ParameterVariableList(string name) : base(name)
        {
        }
    }
}
