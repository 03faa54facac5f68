namespace UsbFieldbusInterface.Tests
{
    using System;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Config770;
    using Velledex.FoundationFieldbus;

    /// <summary>
    /// Drives Config770's Form1 as a user does: it starts the form as Program does, reaches its
    /// controls by name, clicks, and answers the prompts that the form raises.
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly System.Windows.Forms.Timer promptTimer = new System.Windows.Forms.Timer { Interval = 50 };
        private DialogResult answer = DialogResult.No;

        public FormDriver()
        {
            if (!Cfg770.Is770ServerRunning())
            {
                Cfg770.Start770Server(null);
            }
            this.Form = new Form1();
            this.Form.Show();
            Application.DoEvents();
            // Attached once the form has its window and has handled its first messages: changes
            // left from an earlier test then reach it through BeginInvoke, not on the live list's
            // thread, and in order (under Mono a change posted earlier can run after later ones).
            LiveList.Instance.LiveListChanges += this.Form.DeviceChanged;
            Pump(() => this.Node("TT_101") != null);
            this.promptTimer.Tick += this.AnswerPrompt;
            this.promptTimer.Start();
        }

        public Form1 Form { get; private set; }

        /// <summary>
        /// The caption and control texts of the last prompt answered.
        /// </summary>
        public string LastPrompt { get; private set; }

        /// <summary>
        /// The answer given to the Yes/No prompts that follow, No at first; messages get OK.
        /// </summary>
        public DialogResult Answer
        {
            set { this.answer = value; }
        }

        /// <summary>
        /// The stand-in's local segment.
        /// </summary>
        public static Segment Segment
        {
            get { return (Segment)Host.LocalHost().Children[0]; }
        }

        /// <summary>
        /// The stand-in's device with that tag on the local segment.
        /// </summary>
        public static Device Device(string tag)
        {
            return (Device)Segment.GetChild(tag);
        }

        public static void Pump(Func<bool> done, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, Members).GetValue(this.Form);
        }

        public string Text(string name)
        {
            return this.Get<Control>(name).Text;
        }

        public object Call(string method, params object[] args)
        {
            foreach (MethodInfo info in typeof(Form1).GetMethods(Members))
            {
                if (info.Name == method && info.GetParameters().Length == args.Length)
                {
                    return info.Invoke(this.Form, args);
                }
            }
            throw new MissingMethodException(method);
        }

        public void Click(string button)
        {
            this.Get<Button>(button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The tree node whose text is the given name, anywhere in the tree.
        /// </summary>
        public TreeNode Node(string text)
        {
            return Find(this.Get<TreeView>("DevicesTreeView").Nodes, text);
        }

        public void Select(string text)
        {
            this.Get<TreeView>("DevicesTreeView").SelectedNode = this.Node(text);
            Application.DoEvents();
        }

        public void SelectTab(string tabControl, string page)
        {
            this.Get<TabControl>(tabControl).SelectedTab = this.Get<TabPage>(page);
            Application.DoEvents();
        }

        public void Dispose()
        {
            LiveList.Instance.LiveListChanges -= this.Form.DeviceChanged;
            this.Form.Close();
            Application.DoEvents();
            this.promptTimer.Dispose();
        }

        private static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Text == text ? node : Find(node.Nodes, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private void AnswerPrompt(object sender, EventArgs e)
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open.Modal && open != this.Form)
                {
                    this.LastPrompt = open.Text;
                    foreach (Control control in open.Controls)
                    {
                        this.LastPrompt += "|" + control.Text;
                    }
                    foreach (Control control in open.Controls)
                    {
                        Button button = control as Button;
                        if (button != null && (button.Text == this.answer.ToString() || button.Text == "OK"))
                        {
                            button.PerformClick();
                            return;
                        }
                    }
                }
            }
        }
    }
}
