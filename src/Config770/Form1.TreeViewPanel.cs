/*
 * Keeps a tree of hosts, segments and devices in step with device events, and switches the
 * configuration panels as tree nodes are selected. HUpdateDevice wraps HAddDevice, which builds a
 * node for a device and picks its image. It then finds any existing node for the same device by
 * dotted path or by device ID, removes that node and inserts the new one at the same index.
 * HDisconnectedDevice either removes a device's node or marks its subtree disconnected with an
 * image and null Tags, and context menus add block and parameter nodes on demand. The handlers
 * share rootNode, the node Tags, the SyncRoot lock and the bStopped flag, which makes the tree
 * methods return early once it is set.
 */
namespace Config770
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Net.Sockets;
    using Microsoft.Win32;
    using Velledex.FoundationFieldbus;
    using System.IO;

    public partial class Form1 : Form
    {
        #region Data Members

        #region Shared Members

        private static bool isformClosing = false;

        /// <summary>
        /// Signature shared by HAddDevice, HUpdateDevice and HDisconnectedDevice, so any of them
        /// can be wrapped in this delegate.
        /// </summary>
        public delegate void HandlerUpdateDevice(IPhysicalDevice device);

        /// <summary>
        /// Read once when the type is initialised, so this copy does not follow later changes to
        /// Cfg770.registryPath.
        /// </summary>
        public static string regPath = Cfg770.registryPath;
        private static StreamWriter writer = null;
        #endregion // Shared Members

        #endregion // Data Members
        #region Private Methods


        /// <summary>
        /// Returns without changing the tree when stopped, for a null device, or when no node name
        /// can be built for the device.
        /// </summary>
        private void HAddDevice(IPhysicalDevice device)
        {
            if (bStopped)
            {
                return;
            }
            // Monitor locks are reentrant, so the call from HUpdateDevice, which already holds
            // SyncRoot, does not block here.
            lock (SyncRoot)
            {
                if (device == null)
                {
                    //return if receieve an empty null device
                    return;
                }

                try
                {
                    string nodeName = this.GetNodeName(device);
                    if (nodeName == null)
                    {
                        return;
                    }

                    // Hosts and segments are found again by their dotted path; other devices are
                    // found by ID under their parent path.
                    bool isHost = false;
                    bool isSegment = false;

                    TreeNode node = new TreeNode(nodeName);

                    // The Tag links the node to its device. DisconnectNode and RemoveNode clear it,
                    // and OnDevTreeView_MouseUp treats a tagless non-root node as disconnected.
                    node.Tag = device;

                    Host host = device as Host;

                    if (host != null)
                    {
                        isHost = true;
                        if (host.IsLocal)
                        {
                            try
                            {
                                // Adding the local host pushes hseRepeatTime to it; fieldbus and
                                // argument errors from this call are swallowed so that the node is
                                // still added.
                                Cfg770.SetLocalHostHseRepeatTime(hseRepeatTime);
                            }
                            catch (FieldbusException)
                            {
                            }
                            catch (System.ArgumentException)
                            {
                            }

                            node.ImageIndex = HSESERVER;
                            node.SelectedImageIndex = HSESERVER;
                        }
                        else
                        {
                            // Remote hosts whose device ID starts with this prefix get image
                            // FIM3420HOST; all others get image DEVICE.
                            bool isLinkMaster = host.DeviceId.StartsWith("0011513420");
                            if (isLinkMaster)
                            {
                                node.ImageIndex = FIM3420HOST;
                                node.SelectedImageIndex = FIM3420HOST;
                            }
                            else
                            {
                                node.ImageIndex = DEVICE;
                                node.SelectedImageIndex = DEVICE;
                            }
                        }
                    }
                    else
                    {
                        Segment segment = device as Segment;

                        if (segment != null)
                        {
                            // A segment's image depends on whether its parent host is local, and
                            // the cast requires the segment's Parent to be a Host.
                            isSegment = true;
                            // add color to image
                            if (((Host)segment.Parent).IsLocal)
                            {
                                node.ImageIndex = LOCAL770;
                                node.SelectedImageIndex = LOCAL770;
                            }
                            else
                            {
                                node.ImageIndex = INTERFACE;
                                node.SelectedImageIndex = INTERFACE;
                            }
                        }
                        else
                        {
                            //segment is not detected, disable the timer
                            if (noDeviceDetectedTimer.Enabled)
                            {
                                // A node that is neither host nor segment stops
                                // noDeviceDetectedTimer.
                                noDeviceDetectedTimer.Enabled = false;
                            }

                            node.ImageIndex = DEVICE;
                            node.SelectedImageIndex = DEVICE;
                        }
                    }

                    // Checked again after the image work, so a stop during it adds nothing.
                    if (bStopped)
                    {
                        return;
                    }

                    // Get node path name
                    string nodePath = this.GetNodePath(device);
                    string devID = device.DeviceId;
                    // The node Name holds the device ID, which FindNodeByID and GetChildNodeByID
                    // match against.
                    node.Name = devID;

                    string parentNode = null;
                    bool addSuccess = false;
                    TreeNode removeNode = null;
                    int removeNodeIndex = -1;
                    // remove device node if it already exists, save the inserted index
                    int nodeSep = nodePath.LastIndexOf('.');

                    // A path such as HostA.Seg1.Dev gives the parent HostA.Seg1, while a host path
                    // with no dot has no parent.
                    if (nodeSep != -1)
                    {
                        parentNode = nodePath.Substring(0, nodeSep);
                    }

                    if (isHost || isSegment)
                    {
                        // Hosts and segments are looked up by their full path, with node text
                        // matched case-insensitively.
                        removeNode = this.FindNode(rootNode, nodePath);
                    }
                    else
                    {
                        if (parentNode != null)
                        {
                            // A device is looked up by Name, that is by device ID, among the
                            // children of its parent path, so a device whose name has changed
                            // still finds its old node.
                            removeNode = FindNodeByID(rootNode, parentNode, devID);
                        }
                        else
                        {
                            // something wrong, ignore the new device
                            return;
                        }

                    }

                    // The old node is removed with its whole subtree, so block and parameter nodes
                    // added by scanning are dropped and the new node starts empty. Its index is
                    // kept so the device keeps its place among its siblings.
                    if (removeNode != null)
                    {
                        removeNodeIndex = removeNode.Index;
                        this.RemoveNode(removeNode);
                    }

                    // Insert the node in existing removed position
                    if (isHost)
                    {
                        // Insert host node to Fieldbus Interface root directly
                        if (removeNodeIndex == -1)
                        {
                            // With no earlier node, a new host goes to the end of the root's
                            // children.
                            rootNode.Nodes.Add(node);
                        }
                        else
                        {
                            rootNode.Nodes.Insert(removeNodeIndex, node);
                        }
                        addSuccess = true;
                    }
                    else
                    {
                        if (parentNode != null)
                        {
                            // Segments and devices go under the node found by their parent path,
                            // at the old index when a node was removed.
                            this.AddNode(node, parentNode, removeNodeIndex);
                            addSuccess = true;
                        }
                    }
                    if (addSuccess)
                    {
                        // Expands the ancestors and scrolls the tree so the added node is in view.
                        node.EnsureVisible();
                    }
                }
                catch (System.ArgumentException argEx)
                {
                    // Failures are shown in a message box instead of being passed back to the
                    // caller.
                    string errMsg = "Add Device Failed. ArgumentException message: " + argEx.Message;
                    MessageBox.Show(errMsg, "Add Device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (InvalidOperationException opEx)
                {
                    string errMsg = "Add Device Failed. InvalidOperationException message:" + opEx.Message;
                    MessageBox.Show(errMsg, "Add Device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// index -1 appends; any other value inserts at that position, which the tree's Insert
        /// requires to be within the current child count.
        /// </summary>
        private void AddNode(TreeNode node, string parentName, int index)
        {
            if (bStopped)
            {
                return;
            }

            // parentName is a dotted path from rootNode; when it is not found, the node is not
            // added.
            TreeNode parentNode = this.FindNode(rootNode, parentName);
            if (parentNode != null && !bStopped)
            {
                if (index == -1)
                {
                    parentNode.Nodes.Add(node);
                }
                else
                {
                    parentNode.Nodes.Insert(index, node);
                }
            }
        }

        /// <summary>
        /// Adds a node for each block of the device's FBAP VFD that the device node does not show
        /// yet. The Tag holds the Block. The resource block comes first in the VFD and the
        /// transducer block next; the others are function blocks.
        /// </summary>
        private void AddBlockNodes(TreeNode parentNode, Device device)
        {
            // A device without an FBAP VFD gets no block nodes.
            Vfd fbapVfd = device.FbapVfd;
            if (fbapVfd == null)
            {
                return;
            }

            // Only Block children are counted, so the first block gets RESOURCE, the second
            // TRANSDUCER and all later ones FUNCTION, whether or not their nodes already exist.
            int blockNumber = 0;
            foreach (Node child in fbapVfd.Children)
            {
                Block block = child as Block;
                if (block == null)
                {
                    continue;
                }

                int image = blockNumber == 0 ? RESOURCE : (blockNumber == 1 ? TRANSDUCER : FUNCTION);
                blockNumber++;
                // Names already under the device node are skipped, so scanning again adds only new
                // blocks.
                if (this.FindBlockNode(parentNode, block.Name) == null)
                {
                    TreeNode node = new TreeNode(block.Name, image, image);
                    node.Name = block.Name;
                    node.Tag = block;
                    parentNode.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Adds a node for each parameter of the block that the block node does not show yet,
        /// named by its relative index and name.
        /// </summary>
        private void AddParameterNodes(TreeNode parentNode, Block block)
        {
            // Indexes run from 0 to NumberOfParameters - 1; for example, parameter 3 named MODE
            // gets the text 3) MODE.
            for (int i = 0; i < block.NumberOfParameters; i++)
            {
                Node parameter = block.GetParameterByIndex(i);
                string text = i + ") " + parameter.Name;
                // Matching by text means a repeat scan adds nothing for parameters already shown.
                if (GetChildNode(parentNode, text) == null)
                {
                    TreeNode node = new TreeNode(text, NODDS, NODDS);
                    node.Tag = parameter;
                    parentNode.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Removes or disconnects the node of a device reported as gone; unlike HAddDevice, a null
        /// device or a missing name is reported in a message box.
        /// </summary>
        private void HDisconnectedDevice(IPhysicalDevice device)
        {
            if (bStopped)
            {
                return;
            }

            lock (SyncRoot)
            {
                if (device == null)
                {
                    MessageBox.Show("Handle DisconnetedDevice receives a null device.",
                                    "Update device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                try
                {
                    string nodeName = this.GetNodeName(device);
                    if (nodeName == null)
                    {
                        if (!bStopped)
                        {
                            MessageBox.Show("Unable to find the device name in Handle Disconnected Device. "
                                + "Device info: " + device.ToString(), "Update device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return;
                    }

                    // Get node path name
                    string nodePath = this.GetNodePath(device);
                    string devID = device.DeviceId;

                    // A device named with the no-tag marker, compared case-insensitively, is taken
                    // out of the tree; any other device keeps its node but marked disconnected.
                    bool bRemoveNode = (string.Compare(nodeName, "--- NO TAG ---", true) == 0);

                    TreeNode removedNode = null;

                    // As in HAddDevice, hosts and segments are found by full path and devices by
                    // ID under their parent path.
                    if (!(device is Device))
                    {
                        removedNode = FindNode(rootNode, nodePath);
                    }
                    else
                    {
                        string parentNode = null;
                        int nodeSep = nodePath.LastIndexOf('.');

                        if (nodeSep != -1)
                        {
                            parentNode = nodePath.Substring(0, nodeSep);
                        }

                        if (parentNode != null)
                        {
                            removedNode = FindNodeByID(rootNode, parentNode, devID);
                        }
                        else
                        {
                            // A device path with no dot has no parent to search, which is reported
                            // and ends the call.
                            MessageBox.Show("Handle DisconnetedDevice failed to find parent node " + nodePath,
                                            "Update device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                    // Nothing happens when no matching node exists.
                    if (removedNode != null && !bStopped)
                    {
                        if (bRemoveNode)
                        {
                            this.RemoveNode(removedNode);
                        }
                        else //disconnect
                        {
                            // The node stays in the tree with the DISCONNECT image and null Tags,
                            // which OnDevTreeView_MouseUp answers with the disconnected-device
                            // menu.
                            this.DisconnectNode(removedNode, true);
                        }
                    }
                }
                catch (System.ArgumentException argEx)
                {
                    MessageBox.Show("Handle Disconnected Device get Exception " + argEx.Message,
                                    "Handle deleted device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Handle Disconnected Device get Exception " + e.Message,
                                    "Handle deleted device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Children are handled before the node itself. The walk stops at any node whose Tag is
        /// already null, so an already disconnected subtree is left as it is. With bDisconnect
        /// false nothing is changed.
        /// </summary>
        private void DisconnectNode(TreeNode node, bool bDisconnect)
        {
            if (bStopped || node == null)
            {
                return;
            }

            // A null Tag marks a node as already disconnected or removed, so its subtree is not
            // walked.
            if (node.Tag == null)
            {
                return;
            }

            if (node.Nodes.Count > 0)
            {
                TreeNodeCollection childs = node.Nodes;
                // to avoid collection was modified error, use a copy of the node collection.
                TreeNode[] childNodes = new TreeNode[childs.Count];
                childs.CopyTo(childNodes, 0);

                for (int i = 0; i < childNodes.Length; ++i)
                {
                    this.DisconnectNode(childNodes[i], bDisconnect);
                }
            }

            if (bDisconnect)
            {
                // Image DISCONNECT plus a null Tag mark the node as disconnected.
                node.ImageIndex = DISCONNECT;
                node.SelectedImageIndex = DISCONNECT;
                node.Tag = null;
            }
        }

        #region Device Event Handlers

        /// <summary>
        /// Updates go through HAddDevice, which replaces any existing node for the device with a
        /// fresh one.
        /// </summary>
        private void HUpdateDevice(IPhysicalDevice device)
        {
            if (bStopped)
            {
                return;
            }

            lock (SyncRoot)
            {
                if (device == null)
                {
                    MessageBox.Show("Handle Update Device receives a null device.", "Update Device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                try
                {
                    if (!bStopped)
                    {
                        // The default panel's controls are disabled while the tree changes; the
                        // finally block turns them back on, including after the early return
                        // below.
                        this.EnableDefaultPanelCtls(false);
                        this.HAddDevice(device);
                    }

                    return;
                }
                catch (System.ArgumentException argEx)
                {
                    MessageBox.Show("Handle Update Device get Exception " + argEx.Message,
                                    "Update Device Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    this.EnableDefaultPanelCtls(true);
                }
            }
        }
        #endregion // Device Event Handlers

        #endregion // Private Methods

        #region Tree View Operation
        /// <summary>
        /// Find specified node by device ID.
        /// </summary>
        private TreeNode FindNodeByID(TreeNode treeNode, string parentNodeName, string devID)
        {
            if (bStopped)
            {
                return null;
            }

            if (treeNode == null)
            {
                MessageBox.Show("Find Node receives a null tree node.", "Find Node Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            // A tree with no children gives null before any path lookup is tried.
            if (treeNode.Nodes.Count == 0)
            {
                return null;
            }

            TreeNode parentNode = FindNode(treeNode, parentNodeName);

            if (parentNode == null)
            {
                return null;
            }

            return GetChildNodeByID(parentNode, devID);
        }

        /// <summary>
        /// Find specified node.
        /// </summary>
        private TreeNode FindNode(TreeNode treeNode, string name)
        {
            if (bStopped)
            {
                return null;
            }

            if (treeNode == null)
            {
                MessageBox.Show("Find Node receives a null tree node.", "Find Node Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            // treeNode itself is never returned, because the split always yields at least one part
            // that must match a child.
            if (treeNode.Nodes.Count == 0)
            {
                return null;
            }

            // The name is split on dots and each part is matched case-insensitively against child
            // text one level deeper. For example, HostA.Seg1 finds child HostA of treeNode and
            // then its child Seg1; any missing part gives null.
            string[] nameParts = name.Split('.');
            TreeNode node = treeNode;

            foreach (string namePart in nameParts)
            {
                node = GetChildNode(node, namePart);
                if (node == null)
                {
                    break;
                }
            }

            return node;
        }

        /// <summary>
        /// Returns the first child whose Text equals name ignoring case, or null.
        /// </summary>
        private static TreeNode GetChildNode(TreeNode treeNode, string name)
        {
            if (treeNode.Nodes.Count == 0)
            {
                return null;
            }

            TreeNodeCollection childs = treeNode.Nodes;
            // to avoid collection was modified error, use a copy of the node collection.
            TreeNode[] childNodes = new TreeNode[childs.Count];
            childs.CopyTo(childNodes, 0);

            for (int i = 0; i < childNodes.Length; ++i)
            {
                if (string.Compare(childNodes[i].Text, name, true) == 0)
                {
                    return childNodes[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Same as GetChildNode, but compares Name, which holds the device ID for device nodes.
        /// </summary>
        private static TreeNode GetChildNodeByID(TreeNode treeNode, string ID)
        {
            if (treeNode.Nodes.Count == 0)
            {
                return null;
            }

            TreeNodeCollection childs = treeNode.Nodes;
            // to avoid collection was modified error, use a copy of the node collection.
            TreeNode[] childNodes = new TreeNode[childs.Count];
            childs.CopyTo(childNodes, 0);

            for (int i = 0; i < childNodes.Length; ++i)
            {
                if (string.Compare(childNodes[i].Name, ID, true) == 0)
                {
                    return childNodes[i];
                }
            }

            return null;
        }
        /// <summary>
        /// The block name is passed as a path, so a name without dots matches a direct child of
        /// treeNode by text.
        /// </summary>
        private TreeNode FindBlockNode(TreeNode treeNode, string name)
        {
            return this.FindNode(treeNode, name);
        }

        /// <summary>
        /// Depth first, each descendant's Tag is cleared before its own children are removed, and
        /// then the collection is emptied; treeNode keeps its own Tag.
        /// </summary>
        private void RemoveChildrenNode(TreeNode treeNode)
        {
            lock (SyncRoot)
            {
                if (treeNode == null)
                {
                    return;
                }

                if (treeNode.Nodes.Count > 0)
                {
                    TreeNodeCollection childs = treeNode.Nodes;
                    // to avoid collection was modified error, use a copy of the node collection.
                    TreeNode[] childNodes = new TreeNode[childs.Count];
                    childs.CopyTo(childNodes, 0);

                    for (int i = 0; i < childNodes.Length; ++i)
                    {
                        childNodes[i].Tag = null;
                        this.RemoveChildrenNode(childNodes[i]);
                    }

                    treeNode.Nodes.Clear();
                }
            }
        }

        /// <summary>
        /// Empties the node's subtree, clears its Tag and takes the node out of its parent's
        /// collection.
        /// </summary>
        private void RemoveNode(TreeNode treeNode)
        {
            if (treeNode == null)
            {
                return;
            }

            this.RemoveChildrenNode(treeNode);

            // The Tag is cleared before Remove, so any code still holding the node sees a null
            // Tag.
            treeNode.Tag = null;
            treeNode.Remove();
        }

        /// <summary>
        /// returns full node path
        /// </summary>
        private string GetNodePath(IPhysicalDevice device)
        {
            // Null when stopped or for a null device, and also for a device with no Segment
            // ancestor.
            if (device == null || bStopped)
            {
                return null;
            }

            string devPath = null;
            Host host = device as Host;

            if (host != null)
            {
                // A host's path is its display name, with localHostSuffix added for the local
                // host.
                devPath = this.GetHostNodeName(host);
            }
            else if (device is Segment)
            {
                // A segment's path is the host name, a dot, then the segment name.
                devPath = this.GetHostNodeName((Host)((Segment)device).Parent) + "." + ((Segment)device).Name;
            }
            else
            {
                Segment segment = (Segment)((Node)device).GetAncestor(typeof(Segment));

                if (segment != null)
                {
                    // A device's path continues from its segment with whatever GetPath returns
                    // relative to that segment.
                    string devNodePath = ((Node)device).GetPath(segment);
                    devPath = this.GetHostNodeName((Host)segment.Parent) + "." + devNodePath;
                }
            }

            return devPath;
        }

        /// <summary>
        /// Hosts use GetHostNodeName and all other devices use their Node Name, so the cast
        /// requires non-host devices to be Node instances.
        /// </summary>
        public string GetNodeName(IPhysicalDevice device)
        {
            if (device == null || bStopped)
            {
                return null;
            }

            string name = null;

            Host host = device as Host;
            if (host != null)
            {
                name = this.GetHostNodeName(host);
            }
            else
            {
                name = ((Node)device).Name;
            }
            return name;
        }

        /// <summary>
        /// Appending localHostSuffix gives the local host a different text from a remote host with
        /// the same Name, so path lookups can tell them apart.
        /// </summary>
        private string GetHostNodeName(Host host)
        {
            if (host == null || bStopped)
            {
                return null;
            }

            if (!host.IsLocal)
            {
                return host.Name;
            }
            else
            {
                return host.Name + localHostSuffix;
            }
        }
        #endregion // Tree View Operation

        #region Event Handling

        /// <summary>
        /// Writes the checkbox states to Host's static IncludeLocal and IncludeNetwork only where
        /// they differ, then disables Apply until UpdateHostSettingApplyBtn sees a new difference.
        /// </summary>
        private void On_ShowDevApply_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {

                bool okToIncludeLocal = this.cBIncludeLocal.Checked;
                bool okToIncludeNetwork = this.cBIncludeNetwork.Checked;
                if (Host.IncludeLocal != okToIncludeLocal)
                {
                    Host.IncludeLocal = okToIncludeLocal;
                }
                if (Host.IncludeNetwork != okToIncludeNetwork)
                {
                    Host.IncludeNetwork = okToIncludeNetwork;
                }
                this.btnShowDevApply.Enabled = false;
            }
        }

        private void On_DevTreeAfterSelect(Object sender, TreeViewEventArgs e)
        {

            lock (SyncRoot)
            {
                try
                {
                    // Stops the block-index, fieldbus and serial statistics timers so the previous
                    // panel stops refreshing before the next panel is set up.
                    if (monitorBlockIndexTimer.Enabled)
                    {
                        this.monitorBlockIndexTimer.Enabled = false;
                    }

                    if (this.fieldbusStatsUpdateTimer.Enabled)
                    {
                        this.fieldbusStatsUpdateTimer.Enabled = false;
                    }

                    if (this.serialStatsUpdateTimer.Enabled)
                    {
                        serialStatsUpdateTimer.Enabled = false;
                    }

                    object obj = e.Node.Tag;
                    // Local hosts, segments, devices and blocks each open their own panel and
                    // return. Any other node, tagless ones included, falls through to the default
                    // panel with an empty list.
                    if (obj != null)
                    {
                        Host host = obj as Host;

                        if (host != null && host.IsLocal)
                        {
                            this.UpdateLocalHostCfgPanel();
                            return;
                        }
                        if (obj is Segment)
                        {
                            this.UpdateCfgPanel();
                            return;
                        }
                        if (obj is Device)
                        {
                            // The device panel is refreshed by calling the tab handler directly
                            // with null sender and arguments.
                            this.SetSelectedDevice((Device)obj);
                            this.OnDeviceTabSelectedIndexChanged(null, null);
                            return;
                        }
                        if (obj is Block)
                        {
                            this.UpdateBlockPanel();
                            return;
                        }

                    }
                }
                catch (System.ArgumentException argEx)
                {
                    MessageBox.Show("Get tree node value has exception " + argEx.Message
                        , "Get Tree Node Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // Reached for tagless nodes, for tags matching none of the cases, and after an
                // ArgumentException; hides the other panels and shows the default one with an
                // empty list.
                this.SegmentConfigPanel.Visible = false;
                this.BlockPanel.Visible = false;
                this.DevicePanel.Visible = false;
                this.LocalHostCfgPanel.Visible = false;
                this.DefaultPanel.Visible = true;
                this.ClearListItems();
            }
        }
        #region Tab Page and Tab Control related event handing

        private void OnIncludeLocal_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                this.UpdateHostSettingApplyBtn();
            }
        }

        private void OnIncludeNetwork_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                this.UpdateHostSettingApplyBtn();
            }
        }

        /// <summary>
        /// Apply is enabled exactly when either checkbox differs from the current Host setting; for
        /// example, checking Include Local and unchecking it again leaves Apply disabled.
        /// </summary>
        private void UpdateHostSettingApplyBtn()
        {
            bool dataChanged = false;

            if (
                (Host.IncludeLocal != cBIncludeLocal.Checked)
                || (Host.IncludeNetwork != cBIncludeNetwork.Checked)
               )
            {
                dataChanged = true;
            }

            if (dataChanged)
            {
                this.btnShowDevApply.Enabled = true;

            }
            else
            {
                this.btnShowDevApply.Enabled = false;
            }
        }


        #endregion

        #region Context Menu Event Handing

        /// <summary>
        /// Only a node bound to a Device can be scanned, and the node is expanded afterwards to
        /// show its blocks.
        /// </summary>
        private void OnScanBlock_MenuClick(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                TreeNode selectedNode = this.DevicesTreeView.SelectedNode;
                if (selectedNode != null && selectedNode.Tag is Device)
                {
                    this.AddBlockNodes(selectedNode, (Device)selectedNode.Tag);
                    selectedNode.Expand();
                }
            }
        }

        /// <summary>
        /// Only a node bound to a Block gets parameter nodes, and it is expanded afterwards to show
        /// them.
        /// </summary>
        private void OnScanParametersMenu_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                TreeNode selectedNode = this.DevicesTreeView.SelectedNode;
                if (selectedNode != null && selectedNode.Tag is Block)
                {
                    this.AddParameterNodes(selectedNode, (Block)selectedNode.Tag);
                    selectedNode.Expand();
                }
            }
        }

        /// <summary>
        /// Uses RemoveNode, so the selected node leaves the tree with its children.
        /// </summary>
        private void OnRemoveTreeNodeMenu_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                TreeNode selectedNode = this.DevicesTreeView.SelectedNode;
                if (selectedNode != null)
                {
                    this.RemoveNode(selectedNode);
                }
            }
        }

        private void OnLocalHostCfgMenu_Click(Object sender, EventArgs e)
        {
            lock (SyncRoot)
            {
                this.UpdateLocalHostCfgPanel();
            }
        }
        #endregion

        /// <summary>
        /// Stores the clicked node's bounds in x, y, theWidth and theHeight, but only for the node
        /// titled "Fieldbus Interfaces" or a node that is not a direct child of rootNode and has
        /// image DEVICE or DEVICE_LM. OnDevTreeView_MouseUp uses them to tell a click on the root
        /// label from a click on the empty area.
        /// </summary>
        private void OnDevTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    //select the node you click
                    DevicesTreeView.SelectedNode = DevicesTreeView.GetNodeAt(e.X, e.Y);
                    // The selectedNode field follows the tree's selection after each left click.
                    selectedNode = DevicesTreeView.SelectedNode;

                    if (selectedNode != null && DevicesTreeView.SelectedNode.Text == "Fieldbus Interfaces")
                    {
                        theHeight = DevicesTreeView.SelectedNode.Bounds.Height;
                        theWidth = DevicesTreeView.SelectedNode.Bounds.Width;
                        x = DevicesTreeView.SelectedNode.Bounds.X;
                        y = DevicesTreeView.SelectedNode.Bounds.Y;
                    }

                    if (selectedNode != null && (selectedNode.Parent) != (rootNode))//if the node is not the root nodes 
                    {
                        if (selectedNode.ImageIndex == DEVICE || selectedNode.ImageIndex == DEVICE_LM)// if nodes are host (maybe diconnected), link master or device
                        {
                            theHeight = DevicesTreeView.SelectedNode.Bounds.Height;
                            theWidth = DevicesTreeView.SelectedNode.Bounds.Width;
                            x = DevicesTreeView.SelectedNode.Bounds.X;
                            y = DevicesTreeView.SelectedNode.Bounds.Y;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written with a time stamp to the default page's status label instead
                // of a dialog.
                lbDefaultPageCmdResult.Text = (DateTime.Now.ToString() + " : TreeViewPanel.CS - OnDevTreeView_MouseClick() " + ex.Message);
               
            }
        }

        /// <summary>
        /// Acts on right-button release only. The menu shown depends on the selected node, whether
        /// root, disconnected, device or block; other nodes get no menu.
        /// </summary>
        private void OnDevTreeView_MouseUp(object sender, MouseEventArgs e)// click on the node again, the blank bar below fieldbus interfaces , device
        {
            lock (SyncRoot)
            {
                try
                {
                    TreeNode selectedNode = DevicesTreeView.SelectedNode;
                    if (e.Button == MouseButtons.Right)
                    {
                        Point p = new Point(e.X, e.Y);//get mouse pointer position
                        if (selectedNode != null)
                        {
                            if (selectedNode.Equals(rootNode))//root Fieldbus Interface is right clicked.
                            {
                                // The bounds test is strict on both sides: with x 10, y 5, width
                                // 100 and height 16, X must be 11 to 108 and Y 6 to 19. A
                                // right-click on the root outside this box shows no menu.
                                if (p.X > x && p.X < (x + theWidth - 1) && p.Y > y && p.Y < (y + theHeight - 1))//if mouse is clicked on Fieldbus interface, not the blank area below.

                                {
                                    // On the root menu only the first item is shown and the second
                                    // is hidden.
                                    FieldbusContextMenuStrip.Items[0].Visible = true;
                                    FieldbusContextMenuStrip.Items[1].Visible = false;
                                    FieldbusContextMenuStrip.Show(DevicesTreeView, p);
                                }
                            }
                            else if ((!(selectedNode.Equals(rootNode))) && selectedNode.Tag == null && (selectedNode.Nodes.Count == 0 || selectedNode.Nodes.Count > 0)) // disconnected nodes with or wthout childnodes.
                            {
                                // Tagless non-root nodes come from DisconnectNode.
                                DisconnectDeviceContextMenuStrip.Show(DevicesTreeView, p);
                            }
                            else if (selectedNode.Tag is Device)
                            {
                                // Device nodes get BlockContextMenuStrip and block nodes get
                                // ParameterContextMenuStrip.
                                BlockContextMenuStrip.Show(DevicesTreeView, p);
                            }
                            else if (selectedNode.Tag is Block)
                            {
                                ParameterContextMenuStrip.Show(DevicesTreeView, p);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    lbDefaultPageCmdResult.Text = (DateTime.Now.ToString() + " : TreeViewPanel.CS - OnDevTreeView_MouseUp() " + ex.Message);
                   
                }
            }
        }



        #endregion // Event Handling
    }
}
