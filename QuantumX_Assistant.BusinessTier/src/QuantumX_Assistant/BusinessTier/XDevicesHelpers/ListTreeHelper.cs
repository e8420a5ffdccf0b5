/*
 * Turns the modules of the device list into flat signal lists, narrows them to the modules the
 * user selected, numbers the measured values, and builds the module and source trees shown in
 * AdvTree controls. BuildInternalSignalLists walks every module into four lists: inputs, outputs
 * and other additional signals, functions, and digital IO. It then refilters the four active lists
 * from the module selections kept in the m_Active...Uuids fields and renumbers the values. The
 * BuildActive... methods change one selection and repeat the same filtering and numbering. Tree
 * nodes are found by their name, which is the module UUID in decimal, and carry either that UUID
 * or a SignalData as tag; the removal and renaming methods rely on this. DeviceList and the eight
 * signal list properties must be assigned before building, because the builders clear and fill
 * those lists in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using SELDAVIK.DeviceComponents;
using SELDAVIK.GUI.UserControls;
using SELDAVIK.QuantumX;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    /// <summary>
    /// Builds the signal lists (all signals of the connected modules and the active ones of the
    /// selected modules), the value indexes of the measured values and the module and source
    /// trees.
    /// </summary>
    public class ListTreeHelper
    {
        #region constants

        /// <summary>
        /// Names of the three extra cells every tree node gets in CreateNode. SetModuleNodeTexts
        /// addresses the cells by these names.
        /// </summary>
        private const string c_UuidColumn = "UUID";
        private const string c_SyncTypeColumn = "SyncType";
        private const string c_SyncModeColumn = "SyncMode";

        #endregion

        #region fields

        /// <summary>
        /// Supplies the status text, the hide-secondary-signals switch, the module type and sync
        /// texts, scan results, and the accepted source formats.
        /// </summary>
        private readonly XDevices m_XDevices;

        /// <summary>
        /// Keyed by module UUID, so enumeration runs in ascending UUID order; this order becomes
        /// the order of AllUuids and therefore of the value indexes.
        /// </summary>
        private SortedList<ulong, Device> m_DeviceList;
        private Dictionary<ulong, XDevices.CDeviceStates> m_DeviceStates;
        /// <summary>
        /// The four full lists and the four active lists are never created here: they must be
        /// assigned through the properties first, since the build methods only Clear and refill
        /// them.
        /// </summary>
        private List<SignalData> m_SignalDatas;
        private List<SignalData> m_AdditionalSignalDatas;
        private List<SignalData> m_FunctionalSignalDatas;
        private List<SignalData> m_DigitalIOSignalDatas;
        private List<SignalData> m_ActiveSignalDatas;
        private List<SignalData> m_ActiveAdditionalSignalDatas;
        private List<SignalData> m_ActiveFunctionalSignalDatas;
        private List<SignalData> m_ActiveDigitalIOSignalDatas;

        /// <summary>
        /// The modules selected for each active list; kept to rebuild the active lists when the
        /// signal lists change.
        /// </summary>
        private readonly List<ulong> m_ActiveSignalUuids = new List<ulong>();
        /// <summary>
        /// Same role as m_ActiveSignalUuids for the additional, functional and digital IO active
        /// lists; each holds distinct non-zero UUIDs, as SetUuids stores them.
        /// </summary>
        private readonly List<ulong> m_ActiveAdditionalSignalUuids = new List<ulong>();
        private readonly List<ulong> m_ActiveFunctionalSignalUuids = new List<ulong>();
        private readonly List<ulong> m_ActiveDigitalIOSignalUuids = new List<ulong>();

        /// <summary>
        /// Recomputed by BuildValueIndexLists as the union of the four selections, kept in AllUuids
        /// order.
        /// </summary>
        private readonly List<ulong> m_ActiveUuids = new List<ulong>();
        private readonly List<ulong> m_AllUuids = new List<ulong>();
        /// <summary>
        /// Rebuilt from scratch on every numbering; a module outside ActiveUuids has no entry.
        /// </summary>
        private readonly Dictionary<ulong, Dictionary<string, int>> m_ValueIndexListList = new Dictionary<ulong, Dictionary<string, int>>();
        /// <summary>
        /// Parallel to the value indexes: DisplayFormats[i] belongs to the value with index i.
        /// </summary>
        private readonly List<string> m_DisplayFormats = new List<string>();
        private readonly Dictionary<ulong, string> m_MultipleDevices = new Dictionary<ulong, string>();
        /// <summary>
        /// Sized by ResetSkipTedsTest to the row count of the active signal list, all false.
        /// </summary>
        private readonly List<bool> m_SkipTedsTest = new List<bool>();
        /// <summary>
        /// Total number of numbered values; always equal to m_DisplayFormats.Count after
        /// BuildValueIndexLists.
        /// </summary>
        private int m_ValueIndexCount;

        private SetSignalDataDelegate m_SignalDataSetter;
        private SetSignalDataDelegate m_DigitalIOSignalDataSetter;

        #endregion

        #region constructor

        /// <summary>
        /// Only stores the XDevices instance; none of the lists is filled until
        /// BuildInternalSignalLists runs.
        /// </summary>
        public ListTreeHelper(XDevices xDevices)
        {
            m_XDevices = xDevices;
        }

        #endregion

        #region properties

        public SortedList<ulong, Device> DeviceList
        {
            get { return m_DeviceList; }
            set { m_DeviceList = value; }
        }

        public Dictionary<ulong, XDevices.CDeviceStates> DeviceStates
        {
            get { return m_DeviceStates; }
            set { m_DeviceStates = value; }
        }

        public List<SignalData> SignalDatas
        {
            get { return m_SignalDatas; }
            set { m_SignalDatas = value; }
        }

        public List<SignalData> AdditionalSignalDatas
        {
            get { return m_AdditionalSignalDatas; }
            set { m_AdditionalSignalDatas = value; }
        }

        public List<SignalData> FunctionalSignalDatas
        {
            get { return m_FunctionalSignalDatas; }
            set { m_FunctionalSignalDatas = value; }
        }

        public List<SignalData> DigitalIOSignalDatas
        {
            get { return m_DigitalIOSignalDatas; }
            set { m_DigitalIOSignalDatas = value; }
        }

        public List<SignalData> ActiveSignalDatas
        {
            get { return m_ActiveSignalDatas; }
            set { m_ActiveSignalDatas = value; }
        }

        public List<SignalData> ActiveAdditionalSignalDatas
        {
            get { return m_ActiveAdditionalSignalDatas; }
            set { m_ActiveAdditionalSignalDatas = value; }
        }

        public List<SignalData> ActiveFunctionalSignalDatas
        {
            get { return m_ActiveFunctionalSignalDatas; }
            set { m_ActiveFunctionalSignalDatas = value; }
        }

        public List<SignalData> ActiveDigitalIOSignalDatas
        {
            get { return m_ActiveDigitalIOSignalDatas; }
            set { m_ActiveDigitalIOSignalDatas = value; }
        }

        /// <summary>
        /// Fills the rows of the signal grid when the signal list is rebuilt (null: no grid shown).
        /// </summary>
        public SetSignalDataDelegate SignalDataSetter
        {
            get { return m_SignalDataSetter; }
            set { m_SignalDataSetter = value; }
        }

        /// <summary>
        /// Fills the rows of the digital IO grid when the digital IO list is rebuilt.
        /// </summary>
        public SetSignalDataDelegate DigitalIOSignalDataSetter
        {
            get { return m_DigitalIOSignalDataSetter; }
            set { m_DigitalIOSignalDataSetter = value; }
        }

        /// <summary>
        /// The modules with active signals, in the order their measured values are delivered.
        /// </summary>
        public List<ulong> ActiveUuids
        {
            get { return m_ActiveUuids; }
        }

        /// <summary>
        /// All connected modules in device list order.
        /// </summary>
        public List<ulong> AllUuids
        {
            get { return m_AllUuids; }
        }

        /// <summary>
        /// Per active module: the signal paths of its measured values and their value index.
        /// </summary>
        public Dictionary<ulong, Dictionary<string, int>> ValueIndexListList
        {
            get { return m_ValueIndexListList; }
        }

        public int ValueIndexCount
        {
            get { return m_ValueIndexCount; }
        }

        /// <summary>
        /// The display format per value index.
        /// </summary>
        public List<string> DisplayFormats
        {
            get { return m_DisplayFormats; }
        }

        /// <summary>
        /// The modules and connectors (".NN" each) touched during a batch edit.
        /// </summary>
        public Dictionary<ulong, string> MultipleDevices
        {
            get { return m_MultipleDevices; }
        }

        /// <summary>
        /// Per row of the active signal list: a TEDS change waits for confirmation by the next poll.
        /// </summary>
        public List<bool> SkipTedsTest
        {
            get { return m_SkipTedsTest; }
        }

        #endregion

        #region signal lists

        /// <summary>
        /// Builds the signal lists of all connected modules and the active lists of the modules
        /// selected before.
        /// </summary>
        public void BuildInternalSignalLists()
        {
            // The four full lists are emptied before the walk, so signals from modules that have
            // gone away do not survive a rebuild.
            m_SignalDatas.Clear();
            m_AdditionalSignalDatas.Clear();
            m_FunctionalSignalDatas.Clear();
            m_DigitalIOSignalDatas.Clear();
            m_AllUuids.Clear();

            // Entries with a null Device are skipped entirely, so they appear neither in AllUuids
            // nor in any list.
            foreach (KeyValuePair<ulong, Device> entry in m_DeviceList)
            {
                ulong uuid = entry.Key;
                Device device = entry.Value;
                if (device == null)
                {
                    continue;
                }
                m_AllUuids.Add(uuid);
                // The order of these calls fixes the order of signals within each list, and
                // GetValueSignalDatas numbers values in that list order. For example, connector
                // inputs come before EtherCAT and fiber inputs of the same module.
                AddConnectorSignals(uuid, device);
                AddAdditionalConnectorSignals(uuid, device);
                AddXcpSignals(uuid, device);
                AddFunctionSignals(uuid, device);
                AddDigitalIOSignals(uuid, device);
            }

            // The selections from the last BuildActive... calls are reapplied to the new lists.
            // Only the input list hides secondary signals, and only the input and digital IO lists
            // are written to a grid here.
            FillActiveList(m_ActiveSignalDatas, m_SignalDatas, m_ActiveSignalUuids, m_SignalDataSetter, true);
            FillActiveList(m_ActiveAdditionalSignalDatas, m_AdditionalSignalDatas, m_ActiveAdditionalSignalUuids, null, false);
            FillActiveList(m_ActiveFunctionalSignalDatas, m_FunctionalSignalDatas, m_ActiveFunctionalSignalUuids, null, false);
            FillActiveList(m_ActiveDigitalIOSignalDatas, m_DigitalIOSignalDatas, m_ActiveDigitalIOSignalUuids, m_DigitalIOSignalDataSetter, false);
            // Must follow the refill of the active signal list, because the flags are sized by its
            // row count.
            ResetSkipTedsTest();
            BuildValueIndexLists();
        }

        /// <summary>
        /// Builds all active lists for the given modules (the root's 0 is ignored).
        /// </summary>
        public void BuildAllActiveSignalLists(ICollection<ulong> uuids)
        {
            // Each call replaces its own selection. BuildValueIndexLists therefore runs once per
            // call, and only the last run counts.
            BuildActiveSignalList(uuids, m_SignalDataSetter);
            BuildActiveAdditionalSignalList(uuids, null);
            BuildActiveFunctionalSignalList(uuids, null);
            BuildActiveDigitalIOSignalList(uuids, m_DigitalIOSignalDataSetter);
        }

        /// <summary>
        /// Builds the active input signals of the given modules; the setter fills a grid row per signal.
        /// </summary>
        public void BuildActiveSignalList(ICollection<ulong> uuids, SetSignalDataDelegate setter)
        {
            // A null collection clears the selection, which empties the active list.
            SetUuids(m_ActiveSignalUuids, uuids);
            FillActiveList(m_ActiveSignalDatas, m_SignalDatas, m_ActiveSignalUuids, setter, true);
            ResetSkipTedsTest();
            BuildValueIndexLists();
        }

        public void BuildActiveAdditionalSignalList(ICollection<ulong> uuids, SetSignalDataDelegate setter)
        {
            SetUuids(m_ActiveAdditionalSignalUuids, uuids);
            FillActiveList(m_ActiveAdditionalSignalDatas, m_AdditionalSignalDatas, m_ActiveAdditionalSignalUuids, setter, false);
            BuildValueIndexLists();
        }

        public void BuildActiveFunctionalSignalList(ICollection<ulong> uuids, SetSignalDataDelegate setter)
        {
            SetUuids(m_ActiveFunctionalSignalUuids, uuids);
            FillActiveList(m_ActiveFunctionalSignalDatas, m_FunctionalSignalDatas, m_ActiveFunctionalSignalUuids, setter, false);
            BuildValueIndexLists();
        }

        public void BuildActiveDigitalIOSignalList(ICollection<ulong> uuids, SetSignalDataDelegate setter)
        {
            SetUuids(m_ActiveDigitalIOSignalUuids, uuids);
            FillActiveList(m_ActiveDigitalIOSignalDatas, m_DigitalIOSignalDatas, m_ActiveDigitalIOSignalUuids, setter, false);
            BuildValueIndexLists();
        }

        /// <summary>
        /// Numbers the measured values of the active modules. Per module the values come in this
        /// order, one per valid signal with DAQ output: the inputs (connectors, then additional
        /// connectors), the functions, the digital IO pins.
        /// </summary>
        public void BuildValueIndexLists()
        {
            // Every signal, outputs included, starts at -1. Outputs never get an index because
            // GetValueSignalDatas leaves the additional list out, so -1 marks a signal without a
            // measured value.
            foreach (SignalData signalData in AllSignalDatas())
            {
                signalData.ValueIndex = -1;
            }
            m_ValueIndexListList.Clear();
            m_DisplayFormats.Clear();
            m_ActiveUuids.Clear();
            // A module selected in any one of the four lists counts as active. It then gets
            // indexes for all of its value signals, not only those of the list it was selected in.
            m_ActiveUuids.AddRange(m_AllUuids.Where(uuid =>
                m_ActiveSignalUuids.Contains(uuid) || m_ActiveAdditionalSignalUuids.Contains(uuid)
                || m_ActiveFunctionalSignalUuids.Contains(uuid) || m_ActiveDigitalIOSignalUuids.Contains(uuid)));

            // Indexes run on across modules. For example, if module A has three valid DAQ inputs
            // and one function, and module B has two digital pins, A gets 0 to 3, B gets 4 and 5,
            // and ValueIndexCount becomes 6.
            int valueIndex = 0;
            foreach (ulong uuid in m_ActiveUuids)
            {
                Dictionary<string, int> valueIndexList = new Dictionary<string, int>();
                foreach (SignalData signalData in GetValueSignalDatas(uuid))
                {
                    string signalPath = signalData.SignalPath;
                    // A repeated signal path keeps the index of its first occurrence. The later
                    // SignalData stays at -1 and adds no display format.
                    if (valueIndexList.ContainsKey(signalPath))
                    {
                        continue;
                    }
                    valueIndexList.Add(signalPath, valueIndex);
                    signalData.ValueIndex = valueIndex;
                    m_DisplayFormats.Add(signalData.DisplayFormat);
                    valueIndex++;
                }
                m_ValueIndexListList[uuid] = valueIndexList;
            }
            m_ValueIndexCount = valueIndex;
        }

        public void SetDisplayFormatInList(SignalData signalData)
        {
            // Outputs and signals of inactive modules have index -1, and an index from before a
            // rebuild may exceed the list; both cases are ignored.
            if (signalData != null && signalData.ValueIndex >= 0 && signalData.ValueIndex < m_DisplayFormats.Count)
            {
                m_DisplayFormats[signalData.ValueIndex] = signalData.DisplayFormat;
            }
        }

        /// <summary>
        /// Refreshes the output rows sharing the CAN bus of the given output (e.g. all messages of a
        /// transmit mapping).
        /// </summary>
        public void RefreshOutputsInGrid(SignalData signalData, object item, int currentRow, SetSignalDataDelegate setter)
        {
            // Rows are positions in the active additional signal list. The current row is always
            // refreshed, and so is every CAN transmit mapping message or transmit channel on the
            // same module and connector of the same connector kind.
            if (signalData == null || setter == null)
            {
                return;
            }
            for (int row = 0; row < m_ActiveAdditionalSignalDatas.Count; row++)
            {
                SignalData output = m_ActiveAdditionalSignalDatas[row];
                if (row == currentRow
                    || (output.UUID == signalData.UUID && output.ConnectorNo == signalData.ConnectorNo
                        && output.IsAdditionalConnector == signalData.IsAdditionalConnector
                        && (output.IsCanTransmitMappingMessage || output.IsCanTransmitChannel)))
                {
                    setter(row, output);
                }
            }
        }

        #endregion

        #region module tree

        /// <summary>
        /// Builds the module tree: a root node (tag 0) and a node per module (tag and name: UUID)
        /// in the topology of the connection.
        /// </summary>
        public void BuildTopologyTree(NodeCollection nodes)
        {
            // The status text is saved so that it can be restored after the build, whether or not
            // building failed.
            string oldStatusText = m_XDevices.DoGetStatusText();
            m_XDevices.DoSetStatusText(clsDevices_Resources.Build_module_tree);
            nodes.Clear();
            // The root is tagged 0 and named "0". Every module below it is named by its UUID in
            // decimal, which is the key used by all later Find calls.
            SELDAVIKAdvTreeNode rootNode = CreateNode(clsDevices_Resources.RootNodeName, 0);
            nodes.Add(rootNode);
            try
            {
                // Modules are nested as in the hierarchical topology; AddSubDeviceNodes lifts the
                // children of unlisted modules up one level.
                AddSubDeviceNodes(rootNode.Nodes, QXSystem.SubDevicesHierarchical);
                // modules not (or no longer) in the topology are added below the root
                foreach (ulong uuid in m_DeviceList.Keys)
                {
                    // A module already placed at any depth is not added again, so each module
                    // appears once.
                    if (rootNode.Nodes.Find(uuid.ToString(), true).Length == 0)
                    {
                        rootNode.Nodes.Add(CreateModuleNode(uuid));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged: the nodes added so far stay, and the tree is still
                // expanded and the status restored.
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Error_building_the_module_tree_0, CUtil.BuildExceptionString(ex));
            }
            rootNode.ExpandAll();
            m_XDevices.DoSetStatusText(oldStatusText);
        }

        /// <summary>
        /// Refreshes the node of a module or adds it below the root.
        /// </summary>
        public void AddOrSetModuleTreeNode(NodeCollection nodes, ulong uuid)
        {
            // An existing node is only retexted, which keeps its position and check state.
            Node[] found = nodes.Find(uuid.ToString(), true);
            if (found.Length > 0)
            {
                SetModuleNodeTexts(found[0], uuid);
                return;
            }
            // With an empty tree the root is created first, so the module always lands below
            // nodes[0].
            if (nodes.Count == 0)
            {
                nodes.Add(CreateNode(clsDevices_Resources.RootNodeName, 0));
            }
            nodes[0].Nodes.Add(CreateModuleNode(uuid));
        }

        /// <summary>
        /// Shows the module's type and IP address as tooltip of its node.
        /// </summary>
        public void SetIpAddressToolTip(NodeCollection nodes, ulong uuid)
        {
            Node[] found = nodes.Find(uuid.ToString(), true);
            if (found.Length > 0 && found[0] is SELDAVIKAdvTreeNode node)
            {
                GetIpAndPort(uuid, out string ip, out int port);
                node.ToolTipText = string.IsNullOrEmpty(ip)
                    ? m_XDevices.Device.GetModuleType(uuid)
                    : string.Format("{0} - {1}", m_XDevices.Device.GetModuleType(uuid), ip);
            }
        }

        public void UpdateSyncSource(NodeCollection nodes, string columnName, ulong uuid)
        {
            SetModuleNodeCell(nodes, columnName, uuid, m_XDevices.Device.GetSyncSourceText(uuid));
        }

        public void UpdateSyncMode(NodeCollection nodes, string columnName, ulong uuid)
        {
            SetModuleNodeCell(nodes, columnName, uuid, m_XDevices.Device.GetSyncModeText(uuid));
        }

        /// <summary>
        /// The IP address and port the module is connected by; for a module behind another one,
        /// those of the module it is connected through.
        /// </summary>
        public void GetIpAndPort(ulong uuid, out string ip, out int port)
        {
            ip = null;
            port = 0;
            IList<ScanResult> scanResults = m_XDevices.Device.DirectConnectedScanResults;
            // A module found directly in the scan results uses its own address and port.
            ScanResult scanResult = scanResults.FirstOrDefault(sr => sr.UUID == uuid);
            if (scanResult == null)
            {
                // A module reached through another one belongs to the top-level topology entry
                // whose subtree contains it, and that entry's scan result is used. If no entry
                // contains it, rootUuid is 0, and the lookup then matches only a scan result with
                // UUID 0.
                ulong rootUuid = QXSystem.SubDevicesHierarchical
                    .Where(sub => ContainsUuid(sub, uuid)).Select(sub => sub.UUID).FirstOrDefault();
                scanResult = scanResults.FirstOrDefault(sr => sr.UUID == rootUuid);
            }
            if (scanResult != null)
            {
                ip = scanResult.IPAddress;
                port = scanResult.Port;
            }
            else if (m_DeviceList.TryGetValue(uuid, out Device device) && device.Communication?.Network?.Ethernets?.Length > 0)
            {
                ip = new NetworkData(uuid, device.Communication.Network).GetIpAddress(eAdapterPosition.BackplaneSide);
            }
        }

        #endregion

        #region source tree

        /// <summary>
        /// Builds the tree of the signals that may be sources of the given signal: per module of the
        /// module tree a node (tag: UUID) with its signals (tag: signal data).
        /// </summary>
        /// <param name="systemNodes">Nodes of the module tree.</param>
        /// <param name="nodes">Nodes of the source tree to fill.</param>
        /// <param name="isoUuid">If not 0, only this module's signals are offered.</param>
        /// <param name="signalData">The signal whose sources are chosen (left out of the tree).</param>
        /// <param name="connectorOffInputType">The kind of output the sources are for.</param>
        /// <param name="outputObject">The function edited, if any.</param>
        public void BuildSourceSignalsTopologyTree(NodeCollection systemNodes, NodeCollection nodes, ulong isoUuid, SignalData signalData,
                                                   SignalHelper.eConnectorOffInputType connectorOffInputType, object outputObject)
        {
            nodes.Clear();
            // The accepted formats filter the offered signals; a value of 0 lets every format
            // through in AddSourceNodes.
            eSourceSignalFormats acceptedFormats = m_XDevices.Signal.GetAcceptedSourceSignalFormats(signalData, connectorOffInputType, outputObject);
            AddSourceNodes(systemNodes, nodes, isoUuid, signalData, acceptedFormats);
        }

        /// <summary>
        /// Removes the signals of modules not checked in the module tree.
        /// </summary>
        public static void RemoveSignalsNotChecked(NodeCollection nodes, List<ulong> checkedUuids)
        {
            // Signal nodes of unchecked modules are removed, and module nodes left empty are
            // removed with them.
            RemoveSignalNodes(nodes, signalData => !checkedUuids.Contains(signalData.UUID));
        }

        /// <summary>
        /// Removes the signals of modules that are not connected with the given module.
        /// </summary>
        public static void RemoveSignalsNotInTopology(NodeCollection nodes, ulong uuid)
        {
            // Only the top-level topology entry containing the module is used. If the module is
            // not in the topology, nothing is removed.
            SubDevice root = QXSystem.SubDevicesHierarchical.FirstOrDefault(sub => ContainsUuid(sub, uuid));
            if (root == null)
            {
                return;
            }
            RemoveSignalNodes(nodes, signalData => !ContainsUuid(root, signalData.UUID));
        }

        /// <summary>
        /// Removes the signals of other modules that are not isochronous (real-time available).
        /// </summary>
        public static void RemoveSignalsNotIso(NodeCollection nodes, ulong uuid)
        {
            // Signals of the module itself are always kept, even when they are not real-time
            // available.
            RemoveSignalNodes(nodes, signalData => signalData.UUID != uuid && !signalData.IsRtAvailable);
        }

        public static void RemoveNonIsochronousNodes(AdvTree tree, ulong uuid)
        {
            // Updates are suspended so the tree redraws once after all removals.
            tree.BeginUpdate();
            RemoveSignalsNotIso(tree.Nodes, uuid);
            tree.EndUpdate();
        }

        public static void SetSignalDataCheckboxVisibility(NodeCollection nodes, bool isVisible)
        {
            foreach (Node node in nodes)
            {
                if (node.Tag is SignalData)
                {
                    node.CheckBoxVisible = isVisible;
                    // Hiding a checkbox also unchecks the node, so no hidden signal stays
                    // selected. eTreeAction.Code marks the change as made by code rather than by
                    // the user.
                    if (!isVisible && node.Checked)
                    {
                        node.SetChecked(false, eTreeAction.Code);
                    }
                }
                // Recurses into every node, so signal nodes are reached at any depth.
                SetSignalDataCheckboxVisibility(node.Nodes, isVisible);
            }
        }

        /// <summary>
        /// Shows the new name of a signal in the source tree.
        /// </summary>
        public static void ChangeSignalNameInSourcesTree(NodeCollection nodes, SignalData signalData, string oldSignalName)
        {
            foreach (Node node in nodes)
            {
                // A node matches either the same SignalData object, or a node with the same signal
                // path that still shows the old name.
                if (node.Tag is SignalData source
                    && (source == signalData || (source.SignalPath == signalData.SignalPath && node.Text == oldSignalName)))
                {
                    node.Text = signalData.SignalName;
                }
                ChangeSignalNameInSourcesTree(node.Nodes, signalData, oldSignalName);
            }
        }

        #endregion

        #region private methods

        private void AddConnectorSignals(ulong uuid, Device device)
        {
            if (device.Connectors == null)
            {
                return;
            }
            for (int connectorNo = 0; connectorNo < device.Connectors.Length; connectorNo++)
            {
                Connector connector = device.Connectors[connectorNo];
                // A connector running as CAN bus gets CAN signals instead of the connector's own
                // channel signals.
                if (connector != null && connector.ActiveType == SELDAVIK.DeviceComponents.eConnectorTypes.CanBus && connector.CanBus != null)
                {
                    AddCanBusSignals(uuid, connector.CanBus, connectorNo, false);
                    continue;
                }
                // The first signal tells how many signals the channel carries. For example, a
                // SignalsPerChannel of 3 adds signal numbers 0, 1 and 2; a value of 1 or less adds
                // only signal 0.
                SignalData first = new SignalData(uuid, m_DeviceList, connectorNo, 0, 0);
                m_SignalDatas.Add(first);
                for (int signalNo = 1; signalNo < first.SignalsPerChannel; signalNo++)
                {
                    m_SignalDatas.Add(new SignalData(uuid, m_DeviceList, connectorNo, 0, signalNo));
                }
            }
        }

        private void AddCanBusSignals(ulong uuid, CanBus canBus, int connectorNo, bool isAdditional)
        {
            // CAN receive channels are inputs. On an additional connector they are built with the
            // standard channel type; on a main connector they use the connector constructor.
            for (int channelNo = 0; channelNo < (canBus.CanInChannels?.Length ?? 0); channelNo++)
            {
                m_SignalDatas.Add(isAdditional
                    ? new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.Standard, connectorNo, channelNo, 0)
                    : new SignalData(uuid, m_DeviceList, connectorNo, channelNo, 0));
            }
            // Transmit mapping messages and transmit channels exclude each other: when mappings
            // exist, transmit channels are not listed at all.
            if (canBus.CanTransmitMappings != null)
            {
                for (int messageNo = 0; messageNo < (canBus.CanTransmitMappings.Messages?.Length ?? 0); messageNo++)
                {
                    m_AdditionalSignalDatas.Add(new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.CanTransmitMapping, connectorNo, messageNo, 0));
                }
            }
            else
            {
                for (int channelNo = 0; channelNo < (canBus.CanTransmitChannels?.Length ?? 0); channelNo++)
                {
                    m_AdditionalSignalDatas.Add(new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.CanTransmit, connectorNo, channelNo, 0));
                }
            }
        }

        private void AddAdditionalConnectorSignals(ulong uuid, Device device)
        {
            if (device.AdditionalConnectors == null)
            {
                return;
            }
            for (int connectorNo = 0; connectorNo < device.AdditionalConnectors.Length; connectorNo++)
            {
                AdditionalConnector connector = device.AdditionalConnectors[connectorNo];
                if (connector == null)
                {
                    continue;
                }
                // Types not handled below add no signals.
                switch (connector.ActiveType)
                {
                    case eAdditionalConnectorTypes.AnalogOut:
                        m_AdditionalSignalDatas.Add(new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.AnalogOut, connectorNo, 0, 0));
                        break;
                    case eAdditionalConnectorTypes.CanBus:
                        if (connector.CanBus != null)
                        {
                            AddCanBusSignals(uuid, connector.CanBus, connectorNo, true);
                        }
                        break;
                    case eAdditionalConnectorTypes.EtherCAT:
                        // EtherCAT receive channels count as inputs and get value indexes;
                        // transmit channels go to the additional list.
                        for (int channelNo = 0; channelNo < (connector.EtherCAT?.EtherCatReceiveChannels?.Length ?? 0); channelNo++)
                        {
                            m_SignalDatas.Add(new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.EtherCatReceive, connectorNo, channelNo, 0));
                        }
                        for (int channelNo = 0; channelNo < (connector.EtherCAT?.EtherCatTransmitChannels?.Length ?? 0); channelNo++)
                        {
                            m_AdditionalSignalDatas.Add(new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.EtherCatTransmit, connectorNo, channelNo, 0));
                        }
                        break;
                    case eAdditionalConnectorTypes.Profinet:
                        for (int channelNo = 0; channelNo < (connector.Profinet?.TransmitChannels?.Length ?? 0); channelNo++)
                        {
                            m_AdditionalSignalDatas.Add(new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.ProfinetTransmit, connectorNo, channelNo, 0));
                        }
                        break;
                    case eAdditionalConnectorTypes.Fiber:
                        // This probe signal is only used to read the fiber channel count and is
                        // not added. One input per channel follows, for example channels 0 to 3
                        // for a count of 4.
                        SignalData fiber = new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.Fiber, connectorNo, 0, 0);
                        for (int channelNo = 0; channelNo < fiber.FiberChannelCount; channelNo++)
                        {
                            m_SignalDatas.Add(new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.Fiber, connectorNo, channelNo, 0));
                        }
                        break;
                }
            }
        }

        private void AddXcpSignals(ulong uuid, Device device)
        {
            for (int channelNo = 0; channelNo < (device.XcpOnEthernet?.MemoryMaps?.Length ?? 0); channelNo++)
            {
                // Every XCP memory map is listed as connector 0, one additional signal per map.
                m_AdditionalSignalDatas.Add(new SignalData(uuid, m_DeviceList, SignalData.eChannelTypes.XcpOnEthernetMemoryMapping, 0, channelNo, 0));
            }
        }

        private void AddFunctionSignals(ulong uuid, Device device)
        {
            AdditionalFunctions functions = device.AdditionalFunctions;
            if (functions == null)
            {
                return;
            }
            // A missing function group counts as 0 functions.
            AddFunctionSignals(uuid, SignalData.eChannelTypes.PeakFunction, functions.PeakFunctions?.PeakCount ?? 0);
            AddFunctionSignals(uuid, SignalData.eChannelTypes.MathFunction, functions.MathFunctions?.MathCount ?? 0);
            AddFunctionSignals(uuid, SignalData.eChannelTypes.SignalGeneratorFunction, functions.SignalGeneratorFunctions?.SignalGeneratorCount ?? 0);
            AddFunctionSignals(uuid, SignalData.eChannelTypes.LimitSwitchFunction, functions.LimitSwitchFunctions?.LimitSwitchCount ?? 0);
        }

        private void AddFunctionSignals(ulong uuid, SignalData.eChannelTypes channelType, int count)
        {
            for (int functionNo = 0; functionNo < count; functionNo++)
            {
                // Same scheme as the connector signals: the first signal of a function determines
                // how many signal numbers follow.
                SignalData first = new SignalData(uuid, m_DeviceList, channelType, functionNo, 0);
                m_FunctionalSignalDatas.Add(first);
                for (int signalNo = 1; signalNo < first.SignalsPerChannel; signalNo++)
                {
                    m_FunctionalSignalDatas.Add(new SignalData(uuid, m_DeviceList, channelType, functionNo, signalNo));
                }
            }
        }

        private void AddDigitalIOSignals(ulong uuid, Device device)
        {
            for (int pinNo = 0; pinNo < (device.DigitalIOPins?.Pins?.Length ?? 0); pinNo++)
            {
                // One signal per pin; a missing pin list adds none.
                m_DigitalIOSignalDatas.Add(new SignalData(uuid, m_DeviceList, pinNo));
            }
        }

        private IEnumerable<SignalData> AllSignalDatas()
        {
            // Covers all four full lists, so that BuildValueIndexLists can reset every index,
            // including those of outputs.
            return m_SignalDatas.Concat(m_AdditionalSignalDatas).Concat(m_FunctionalSignalDatas).Concat(m_DigitalIOSignalDatas);
        }

        /// <summary>
        /// The signals of a module that deliver measured values, in the order of the values.
        /// </summary>
        private IEnumerable<SignalData> GetValueSignalDatas(ulong uuid)
        {
            // Additional signals are left out, so they never carry a value index. Concat keeps
            // list order, so inputs come first, then functions, then digital IO pins.
            return m_SignalDatas.Concat(m_FunctionalSignalDatas).Concat(m_DigitalIOSignalDatas)
                .Where(signalData => signalData.UUID == uuid && signalData.IsValidSignal && signalData.IsDaqAvailable);
        }

        private void FillActiveList(List<SignalData> activeList, List<SignalData> allList, List<ulong> uuids, SetSignalDataDelegate setter, bool isHidingSecondarySignals)
        {
            activeList.Clear();
            // Secondary signals, those with SignalNo other than 0, are dropped only when the
            // caller asks for it and the XDevices switch is on as well.
            activeList.AddRange(allList.Where(signalData => uuids.Contains(signalData.UUID)
                && (!isHidingSecondarySignals || !m_XDevices.IsHideSecondarySignals || signalData.SignalNo == 0)));
            if (setter != null)
            {
                // The setter receives the row index in the active list together with its signal,
                // from row 0 up.
                for (int row = 0; row < activeList.Count; row++)
                {
                    setter(row, activeList[row]);
                }
            }
        }

        private static void SetUuids(List<ulong> target, ICollection<ulong> uuids)
        {
            target.Clear();
            if (uuids != null)
            {
                // UUID 0, the root node's tag, is dropped, and duplicates are kept only once.
                target.AddRange(uuids.Where(uuid => uuid != 0).Distinct());
            }
        }

        private void ResetSkipTedsTest()
        {
            m_SkipTedsTest.Clear();
            m_SkipTedsTest.AddRange(Enumerable.Repeat(false, m_ActiveSignalDatas.Count));
        }

        private void AddSubDeviceNodes(NodeCollection nodes, IEnumerable<SubDevice> subDevices)
        {
            foreach (SubDevice subDevice in subDevices)
            {
                // A module missing from the device list gets no node, but its children are still
                // placed at the same level, so no connected descendant is lost.
                if (m_DeviceList.ContainsKey(subDevice.UUID))
                {
                    SELDAVIKAdvTreeNode node = CreateModuleNode(subDevice.UUID);
                    nodes.Add(node);
                    AddSubDeviceNodes(node.Nodes, subDevice.SubDevices);
                }
                else
                {
                    AddSubDeviceNodes(nodes, subDevice.SubDevices);
                }
            }
        }

        private static SELDAVIKAdvTreeNode CreateNode(string text, ulong uuid)
        {
            SELDAVIKAdvTreeNode node = new SELDAVIKAdvTreeNode(text)
            {
                Name = uuid.ToString(),
                Tag = uuid,
                CheckBoxVisible = true,
            };
            // The cells are looked up by these names in SetModuleNodeTexts; SetModuleNodeCell also
            // accepts other column names.
            node.Cells.Add(new Cell(string.Empty) { Name = c_UuidColumn });
            node.Cells.Add(new Cell(string.Empty) { Name = c_SyncTypeColumn });
            node.Cells.Add(new Cell(string.Empty) { Name = c_SyncModeColumn });
            return node;
        }

        private SELDAVIKAdvTreeNode CreateModuleNode(ulong uuid)
        {
            SELDAVIKAdvTreeNode node = CreateNode(string.Empty, uuid);
            SetModuleNodeTexts(node, uuid);
            return node;
        }

        private void SetModuleNodeTexts(Node node, ulong uuid)
        {
            if (!m_DeviceList.TryGetValue(uuid, out Device device))
            {
                return;
            }
            // The module name is preferred; the module type is shown when the name is empty.
            node.Text = string.IsNullOrEmpty(device.System.ModuleName) ? device.System.ModuleType : device.System.ModuleName;
            node.Cells[c_UuidColumn].Text = SignalData.GetUuidInHex12(uuid);
            node.Cells[c_SyncTypeColumn].Text = m_XDevices.Device.GetSyncSourceText(uuid);
            node.Cells[c_SyncModeColumn].Text = m_XDevices.Device.GetSyncModeText(uuid);
        }

        private static void SetModuleNodeCell(NodeCollection nodes, string columnName, ulong uuid, string text)
        {
            Node[] found = nodes.Find(uuid.ToString(), true);
            if (found.Length == 0)
            {
                return;
            }
            // The cell is looked up by its column first, then by cell name. If neither finds one,
            // the node is left unchanged.
            Cell cell = found[0].Cells.GetByColumnName(columnName) ?? found[0].Cells[columnName];
            if (cell != null)
            {
                cell.Text = text;
            }
        }

        private void AddSourceNodes(NodeCollection systemNodes, NodeCollection nodes, ulong isoUuid, SignalData signalData, eSourceSignalFormats acceptedFormats)
        {
            foreach (Node systemNode in systemNodes)
            {
                // Nodes without a module UUID, such as the root with tag 0, are passed through:
                // their children land directly in the current level.
                if (!(systemNode.Tag is ulong uuid) || uuid == 0)
                {
                    AddSourceNodes(systemNode.Nodes, nodes, isoUuid, signalData, acceptedFormats);
                    continue;
                }
                Node moduleNode = new Node(systemNode.Text) { Name = uuid.ToString(), Tag = uuid };
                // With a non-zero isoUuid, other modules get no signal nodes but still give
                // structure to reach that module's node below them.
                if (isoUuid == 0 || isoUuid == uuid)
                {
                    foreach (SignalData source in GetValueSignalDatas(uuid))
                    {
                        // The edited signal itself is never offered. When formats are restricted,
                        // a signal needs at least one flag in common with them.
                        if (source == signalData
                            || (acceptedFormats != 0 && (source.SourceSignalFormat & acceptedFormats) == 0))
                        {
                            continue;
                        }
                        moduleNode.Nodes.Add(new Node(source.SignalName) { Name = source.SignalPath, Tag = source, ImageKey = source.SensorImageKey });
                    }
                }
                AddSourceNodes(systemNode.Nodes, moduleNode.Nodes, isoUuid, signalData, acceptedFormats);
                // Module nodes are added only if they have signals or module nodes below, so
                // branches without sources disappear.
                if (moduleNode.Nodes.Count > 0)
                {
                    nodes.Add(moduleNode);
                }
            }
        }

        private static void RemoveSignalNodes(NodeCollection nodes, Func<SignalData, bool> isToRemove)
        {
            // The collection is copied first because nodes are removed while iterating.
            foreach (Node node in nodes.Cast<Node>().ToList())
            {
                if (node.Tag is SignalData signalData)
                {
                    if (isToRemove(signalData))
                    {
                        node.Remove();
                    }
                    continue;
                }
                RemoveSignalNodes(node.Nodes, isToRemove);
                // Module nodes emptied by the removal go too, bottom-up, so a parent whose
                // sub-modules all vanished is removed as well.
                if (node.Tag is ulong && node.Nodes.Count == 0)
                {
                    node.Remove();
                }
            }
        }

        private static bool ContainsUuid(SubDevice subDevice, ulong uuid)
        {
            // Depth-first over the whole subtree; true for the subdevice itself as well.
            return subDevice.UUID == uuid || subDevice.SubDevices.Any(child => ContainsUuid(child, uuid));
        }

        #endregion
    }
}
