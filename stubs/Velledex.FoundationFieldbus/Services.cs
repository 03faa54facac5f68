// Stand-in for the vendor library Velledex.FoundationFieldbus: the local HSE server ("770")
// helpers, the library singleton and the live list. The server runs in this process as a
// simulation; there is no server executable.
namespace Velledex.FoundationFieldbus
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// The outcome of a command. Description holds the failure text, or null.
    /// </summary>
    public class CmdResult
    {
        public bool IsSuccess { get; internal set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// Configuration helpers of the local USB HSE server.
    /// </summary>
    public static class Cfg770
    {
        public static readonly string registryPath = @"HKEY_CURRENT_USER\Software\Velledex\USB Fieldbus Interface\";

        /// <summary>
        /// The device-ID suffix of each segment of the local host.
        /// </summary>
        public static readonly List<string> devicesList = new List<string>();

        private static volatile bool running;
        private static bool displayServerIcon = true;

        public static bool Is770ServerRunning()
        {
            return running;
        }

        /// <summary>
        /// The simulated server runs in-process, so its folder is the program's own.
        /// </summary>
        public static string Get770ServerPath(string defaultPath)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
        }

        public static CmdResult Start770Server(string exePath)
        {
            if (running)
            {
                return new CmdResult { Description = "USB FF HSE Server is running." };
            }
            running = true;
            Simulation.Initialize(true);
            LiveList.Instance.ReportTree(Host.LocalHost(), ChangeType.DeviceAdded);
            return new CmdResult { IsSuccess = true };
        }

        public static CmdResult Stop770Server()
        {
            if (!running)
            {
                return new CmdResult { Description = "USB FF HSE Server is not running." };
            }
            LiveList.Instance.ReportTree(Host.LocalHost(), ChangeType.DeviceRemoved);
            running = false;
            Simulation.Initialize(false);
            return new CmdResult { IsSuccess = true };
        }

        public static CmdResult Restart770Server()
        {
            Stop770Server();
            return Start770Server(null);
        }

        public static bool IsVisitorAddress(int address)
        {
            return address >= 252 && address <= 255;
        }

        public static bool IsDefaultAddress(int address)
        {
            return address >= 248 && address <= 251;
        }

        internal static int HseRepeatTime { get; private set; }

        public static void SetLocalHostHseRepeatTime(int milliseconds)
        {
            if (milliseconds <= 0)
            {
                throw new ArgumentException("The HSE repeat time must be positive.");
            }
            HseRepeatTime = milliseconds;
        }

        public static uint getfirstindexSOD()
        {
            return Simulation.FirstSodIndex;
        }

        public static bool IsDisplayServerIconInSystemTray()
        {
            return displayServerIcon;
        }

        public static void SetDisplayServerIconInSystemTray(bool display)
        {
            displayServerIcon = display;
        }

        public static string GetLocalHostPDTag()
        {
            return Host.LocalHost().Name;
        }

        public static string GetAPIVersion()
        {
            return typeof(Cfg770).Assembly.GetName().Version.ToString();
        }
    }

    /// <summary>
    /// The library singleton.
    /// </summary>
    public sealed class Fieldbus : IDisposable
    {
        private static readonly Fieldbus instance = new Fieldbus();

        private Fieldbus()
        {
        }

        public static bool LogMsg { get; set; }

        public static bool LogAll { get; set; }

        public static Fieldbus Instance
        {
            get { return instance; }
        }

        internal bool ServicesStarted { get; private set; }

        /// <summary>
        /// Starts discovery: from now on the live list reports the running server's nodes.
        /// </summary>
        public void StartServices()
        {
            this.ServicesStarted = true;
            if (Cfg770.Is770ServerRunning())
            {
                LiveList.Instance.ReportTree(Host.LocalHost(), ChangeType.DeviceAdded);
            }
        }

        public void Dispose()
        {
            this.ServicesStarted = false;
        }
    }

    /// <summary>
    /// Reports hosts, segments and devices as they come, go and change, in order, on its own
    /// worker thread. Changes found while no handler is attached wait for the first one.
    /// </summary>
    public sealed class LiveList
    {
        private static readonly LiveList instance = new LiveList();
        private readonly BlockingCollection<LiveListEventArgs> changes = new BlockingCollection<LiveListEventArgs>();
        private readonly ManualResetEventSlim attached = new ManualResetEventSlim(false);
        private EventHandler<LiveListEventArgs> liveListChanges;

        private LiveList()
        {
            Thread worker = new Thread(this.Deliver);
            worker.IsBackground = true;
            worker.Name = "LiveList";
            worker.Start();
        }

        public static LiveList Instance
        {
            get { return instance; }
        }

        public event EventHandler<LiveListEventArgs> LiveListChanges
        {
            add
            {
                lock (this.attached)
                {
                    this.liveListChanges += value;
                    this.attached.Set();
                }
            }
            remove
            {
                lock (this.attached)
                {
                    this.liveListChanges -= value;
                    if (this.liveListChanges == null)
                    {
                        this.attached.Reset();
                    }
                }
            }
        }

        internal void Report(IPhysicalDevice device, ChangeType change)
        {
            if (Fieldbus.Instance.ServicesStarted && Host.IncludeLocal)
            {
                this.changes.Add(new LiveListEventArgs(device, change));
            }
        }

        /// <summary>
        /// Reports a host with its segments and devices: parents first when added, children first
        /// when removed.
        /// </summary>
        internal void ReportTree(Host host, ChangeType change)
        {
            List<IPhysicalDevice> nodes = new List<IPhysicalDevice> { host };
            foreach (Node segment in host.Children)
            {
                nodes.Add((Segment)segment);
                foreach (Node device in segment.Children)
                {
                    nodes.Add((Device)device);
                }
            }
            if (change == ChangeType.DeviceRemoved)
            {
                nodes.Reverse();
            }
            if (Cfg770.Is770ServerRunning())
            {
                foreach (IPhysicalDevice node in nodes)
                {
                    this.Report(node, change);
                }
            }
        }

        private void Deliver()
        {
            foreach (LiveListEventArgs change in this.changes.GetConsumingEnumerable())
            {
                EventHandler<LiveListEventArgs> handler;
                while ((handler = this.liveListChanges) == null)
                {
                    this.attached.Wait();
                }
                handler(this, change);
            }
        }
    }

    public class LiveListEventArgs : EventArgs
    {
        internal LiveListEventArgs(IPhysicalDevice changedDevice, ChangeType change)
        {
            this.ChangedDevice = changedDevice;
            this.Change = change;
        }

        public IPhysicalDevice ChangedDevice { get; private set; }

        public ChangeType Change { get; private set; }
    }
}
