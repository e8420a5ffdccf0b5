/*
 * Drives the link between the program and the measurement modules through the static QXSystem
 * library. Connect either scans and filters the replies or takes a list of addresses. It then
 * connects each chosen module, reads every sub-device into m_DeviceList and reports the new
 * connection state through m_XDevices. Disconnect undoes all of this and clears the shared lists.
 * Notifications, once subscribed after a connect, dispatch to handlers that re-read a module or
 * update its signal status. Lost modules are queued in a locked list and removed one at a time by
 * RemoveNextLostDeviceUuid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    /// <summary>
    /// Scan, connect and disconnect, network data, device notifications and lost modules.
    /// </summary>
    public partial class DeviceHelper
    {
        #region constants

        /// <summary>
        /// Folder on the module from which ReadCalibrationCertificatesZip fetches the certificate
        /// archive.
        /// </summary>
        private const string c_CalibrationCertificatesPath = "/var/www/webmx/calibration/";
        private const string c_CalibrationCertificatesZip = "CalibrationCertificates.zip";
        /// <summary>
        /// Control parameter name written by SetGatewayFunctionalityEnabling.
        /// </summary>
        private const string c_GatewayCtrlName = "GATEWAY";
        /// <summary>
        /// Text returned when a module has no known sync state; OnSettingsChanged compares it like
        /// any other sync text.
        /// </summary>
        private const string c_NotAvailable = "-";

        #endregion

        #region fields

        /// <summary>
        /// Passed to every QXSystem.Scan; it stays 0 until SetScanReplyWaitTime is called.
        /// </summary>
        private int m_ScanReplyWaitTime;

        /// <summary>
        /// Connections made by IP address and port only (e.g. for flashing a module's LED), by "ip[:port]".
        /// </summary>
        private readonly Dictionary<string, ulong> m_IpPortConnections = new Dictionary<string, ulong>();

        #endregion

        #region scan and connect

        /// <summary>
        /// Sets the time in milliseconds the scan waits for the modules' replies.
        /// </summary>
        public void SetScanReplyWaitTime(int scanReplyWaitTime)
        {
            m_ScanReplyWaitTime = scanReplyWaitTime;
        }

        /// <summary>
        /// Connects the modules named by the filter and reads them with all their sub-devices.
        /// The filter is "*" or empty for all connectable modules, a list of UUIDs (or UUID endings)
        /// separated by ';', or a regular expression on the IP address. Without a scan, the filter
        /// lists the modules' addresses as "ip[:port]" separated by ';'.
        /// </summary>
        /// <param name="whichDevicesFilter">The modules to connect.</param>
        /// <param name="macAddresses">MAC addresses of the PC's network adapters to scan on, separated by ';' (empty: all).</param>
        /// <param name="isDontScan">True to connect the given addresses directly.</param>
        public void Connect(string whichDevicesFilter, string macAddresses, bool isDontScan)
        {
            // A new connect always starts from an empty device list, because Disconnect clears
            // every list and state.
            if (m_IsConnected)
            {
                Disconnect();
            }

            // Saved so that a successful connect puts back the status text the user saw before
            // scanning.
            string oldStatusText = m_XDevices.DoGetStatusText();
            m_XDevices.DoConnectionStateChanged(XDevices.eConnectionState.Querying);
            List<ScanResult> toConnect;
            try
            {
                if (isDontScan)
                {
                    // Without a scan the filter is read as an address list and every entry is
                    // connected; no UUID filtering is applied.
                    m_ScanResults = BuildScanResultsWithoutScan(whichDevicesFilter);
                    m_IsScanResultsWithoutScan = true;
                    toConnect = new List<ScanResult>(m_ScanResults);
                }
                else
                {
                    m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources.Scanning_, string.IsNullOrEmpty(macAddresses) ? "*" : macAddresses));
                    // An empty MAC list becomes an empty array, which scans on all adapters.
                    m_ScanResults = QXSystem.Scan(SplitList(macAddresses), m_ScanReplyWaitTime);
                    m_IsScanResultsWithoutScan = false;
                    toConnect = FilterScanResults(m_ScanResults, whichDevicesFilter);
                }
            }
            catch (Exception ex)
            {
                // Reached when the scan fails, when a filter has an invalid regular expression, or
                // when an address cannot be parsed. Both lists are left empty, so the connect ends
                // Disconnected.
                m_XDevices.ProcessProblems(clsDevices_Resources.Scan_for_modules, 0, ex, true);
                m_ScanResults = new List<ScanResult>();
                toConnect = new List<ScanResult>();
            }

            foreach (ScanResult scanResult in toConnect)
            {
                // A port of 0 is left out of the text, so only the address appears in the status
                // and the log.
                string ipPort = scanResult.IPAddress + (scanResult.Port > 0 ? ":" + scanResult.Port : string.Empty);
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources.Connecting_0_, ipPort));
                // The log is always written in English: the resource culture is switched for the
                // one call and set back to null, so the UI strings follow the current UI culture
                // again.
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Connecting_0_, ipPort);
                clsDevices_Resources.Culture = null;
                try
                {
                    // A module that fails to connect is reported, and the loop goes on with the
                    // remaining ones.
                    ulong uuid = QXSystem.Connect(scanResult.IPAddress, scanResult.Port, true);
                    if (m_IsScanResultsWithoutScan)
                    {
                        // Address-only results carry UUID 0 until the connect returns the real
                        // one.
                        scanResult.UUID = uuid;
                    }
                    m_ConnectedScanResults.Add(scanResult);
                    // ParentUUID 0 marks a module reached directly rather than through another
                    // module; IsConnectedViaEthernet relies on this list.
                    if (scanResult.ParentUUID == 0)
                    {
                        m_DirectConnectedScanResults.Add(scanResult);
                    }
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems(clsDevices_Resources.Connect, scanResult.UUID, ex, true);
                }
            }

            // Reads every sub-device the library now knows, including modules behind the connected
            // ones, not only the entries in toConnect.
            ReadConnectedDevices();

            // The connection counts only if at least one device could be read, even if some
            // connects succeeded.
            m_IsConnected = m_DeviceList.Count > 0;
            if (m_IsConnected)
            {
                m_XDevices.IsNewConnection = true;
            }
            else
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.Not_connected_no_device_found);
                clsDevices_Resources.Culture = null;
            }
            // The signal lists are rebuilt before the state event is raised, so listeners already
            // see the new lists.
            m_XDevices.ListTree.BuildInternalSignalLists();
            m_XDevices.DoSetStatusText(m_IsConnected ? oldStatusText : clsDevices_Resources.Not_connected_no_device_found);
            m_XDevices.DoConnectionStateChanged(m_IsConnected ? XDevices.eConnectionState.Connected : XDevices.eConnectionState.Disconnected);
        }

        /// <summary>
        /// Connects one module by "ip[:port]" without reading it into the device list.
        /// </summary>
        /// <returns>The module's UUID.</returns>
        public ulong Connect(string ipPort)
        {
            // Parse errors and connect failures are passed to the caller; the device list is not
            // touched.
            ParseIpPort(ipPort, out string ip, out int port);
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Connect({0})", ipPort);
            ulong uuid = QXSystem.Connect(ip, port, true);
            // The exact text passed in is the key, so a later Disconnect must use the same text; a
            // repeated call replaces the stored UUID.
            m_IpPortConnections[ipPort] = uuid;
            return uuid;
        }

        /// <summary>
        /// Disconnects a module connected by <see cref="Connect(string)"/>.
        /// </summary>
        public void Disconnect(string ipPort)
        {
            // A null or unknown address is ignored silently.
            if (ipPort == null || !m_IpPortConnections.TryGetValue(ipPort, out ulong uuid))
            {
                return;
            }
            // The entry is dropped before disconnecting, so a failing disconnect still forgets the
            // address.
            m_IpPortConnections.Remove(ipPort);
            try
            {
                QXSystem.Disconnect(uuid);
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Disconnect({0}) - {1}", ipPort, CUtil.BuildExceptionString(ex));
            }
        }

        /// <summary>
        /// Disconnects all modules and clears the device and signal lists.
        /// </summary>
        public void Disconnect()
        {
            // Unsubscribing comes first because UnsubscribeNotifications walks m_DeviceList, which
            // is cleared further down.
            UnsubscribeNotifications();
            // Iterates over a copy of the keys; a failing disconnect is logged and the other
            // modules are still disconnected.
            foreach (ulong uuid in m_DeviceList.Keys.ToList())
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources.Disconnecting_0_, SignalData.GetUuidInHex6(uuid)));
                try
                {
                    QXSystem.Disconnect(uuid);
                }
                catch (Exception ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Disconnect({0}) - {1}", SignalData.GetUuidInHex6(uuid), CUtil.BuildExceptionString(ex));
                }
            }
            m_DeviceList.Clear();
            m_DeviceStates.Clear();
            m_ConnectedScanResults.Clear();
            m_DirectConnectedScanResults.Clear();
            m_IsWithNotifications.Clear();
            // The lost list is shared with the lost-device methods, which also lock on it.
            lock (m_LostDeviceUuids)
            {
                m_LostDeviceUuids.Clear();
            }
            m_IsCXLoaded = false;
            m_IsMX840Loaded = false;
            m_IsMX471Loaded = false;
            // The status text changes only when there really was a connection, but the
            // Disconnected event is always raised.
            bool wasConnected = m_IsConnected;
            m_IsConnected = false;
            m_XDevices.ListTree.BuildInternalSignalLists();
            if (wasConnected)
            {
                m_XDevices.DoSetStatusText(clsDevices_Resources.Not_connected);
            }
            m_XDevices.DoConnectionStateChanged(XDevices.eConnectionState.Disconnected);
        }

        /// <summary>
        /// Scans and returns a test info per module found.
        /// </summary>
        /// <param name="macAddresses">MAC addresses of the PC's network adapters to scan on, separated by ';' (empty: all).</param>
        public TestInfo[] GetTestInfosFromScanResult(string macAddresses)
        {
            // Scans independently of any connection; a scan failure is passed to the caller.
            List<ScanResult> scanResults = QXSystem.Scan(SplitList(macAddresses), m_ScanReplyWaitTime);
            return scanResults.ConvertAll(scanResult => new TestInfo(scanResult)).ToArray();
        }

        /// <summary>
        /// After a connect without scan the scan results only know the addresses; the module data
        /// is taken over from the modules read.
        /// </summary>
        public void UpdateFirmwareInNoScanScanResult()
        {
            if (!m_IsScanResultsWithoutScan || m_ScanResults == null)
            {
                return;
            }
            foreach (ScanResult scanResult in m_ScanResults)
            {
                if (m_DeviceList.TryGetValue(scanResult.UUID, out Device device))
                {
                    // The platform firmware version is preferred when the module reports a
                    // platform.
                    scanResult.FirmwareVersion = device.System.Platform?.FirmwareVersion ?? device.System.FirmwareVersion;
                    scanResult.Name = device.System.ModuleName;
                    scanResult.ModuleLabel = device.System.ModuleLabel ?? device.System.ModuleType;
                }
            }
        }

        /// <summary>
        /// Lists the PC's network adapters to choose from for a scan.
        /// </summary>
        public CNetworkAdapter[] GetNetworkAdapters()
        {
            List<CNetworkAdapter> adapters = new List<CNetworkAdapter>();
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // The MAC is given as PhysicalAddress.ToString, that is hex digits without
                // separators, which matches what the scan's MAC list expects.
                adapters.Add(new CNetworkAdapter(networkInterface.Name, networkInterface.Description,
                    networkInterface.GetPhysicalAddress().ToString()));
            }
            return adapters.ToArray();
        }

        public string GetModuleType(ulong uuid)
        {
            // A connected module's own type wins; otherwise the label from the last scan is used,
            // and an empty string if neither knows the UUID.
            if (m_DeviceList.TryGetValue(uuid, out Device device))
            {
                return device.System.ModuleType ?? string.Empty;
            }
            ScanResult scanResult = m_ScanResults?.Find(sr => sr.UUID == uuid);
            return scanResult?.ModuleLabel ?? string.Empty;
        }

        public bool IsConnectedViaEthernet(ulong uuid)
        {
            // True only for modules connected directly during the last Connect; a module reached
            // through another one gives false.
            return m_DirectConnectedScanResults.Exists(sr => sr.UUID == uuid);
        }

        /// <summary>
        /// Removes a module from the connection, e.g. after its network settings changed.
        /// </summary>
        public void RemoveUUID(ulong uuid)
        {
            try
            {
                // A disconnect failure is only logged, so the module leaves the lists in any case.
                QXSystem.Disconnect(uuid);
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "RemoveUUID({0}) - {1}", SignalData.GetUuidInHex6(uuid), CUtil.BuildExceptionString(ex));
            }
            RemoveFromLists(uuid);
            m_XDevices.ListTree.BuildInternalSignalLists();
        }

        #endregion

        #region network

        /// <summary>
        /// Reads the network settings of a module.
        /// </summary>
        /// <returns>False if the module is unknown or its settings can not be read.</returns>
        public bool GetNetworkData(ulong uuid, bool isUdp, out NetworkData networkData)
        {
            networkData = null;
            if (!m_DeviceList.TryGetValue(uuid, out Device device))
            {
                return false;
            }
            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, clsDevices_Resources._0_Getting_network_data1, SignalData.GetUuidInHex6(uuid));
            clsDevices_Resources.Culture = null;
            try
            {
                // The settings read are stored in the device as well, so SetNetworkData and later
                // reads start from them.
                device.Communication.Network = QXSystem.ReadNetwork(uuid);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("GetNetworkData", uuid, ex, true);
                return false;
            }
            // A module reporting no Ethernet adapter gives false, even though the read itself
            // succeeded.
            if (device.Communication.Network?.Ethernets == null || device.Communication.Network.Ethernets.Length == 0)
            {
                return false;
            }
            networkData = new NetworkData(uuid, device.Communication.Network);
            return true;
        }

        /// <summary>
        /// Writes the network settings to a module. Addresses of adapters without DHCP and the
        /// gateway must be valid IPv4 addresses.
        /// </summary>
        /// <exception cref="ArgumentException">when an address is not valid.</exception>
        public void SetNetworkData(ulong uuid, bool isUdp, NetworkData networkData)
        {
            // ArgumentNullException derives from ArgumentException, so callers catching the
            // documented exception also catch this one.
            if (networkData?.Network == null)
            {
                throw new ArgumentNullException(nameof(networkData), string.Format(
                    clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetNetworkData()", nameof(NetworkData)));
            }
            // Every address is checked before anything is logged or written, so an invalid entry
            // leaves the module unchanged.
            foreach (Ethernet eth in networkData.Eths)
            {
                if (eth.Config != eCommConfig.DHCP)
                {
                    CheckIpAddress(eth.IpAddress);
                    CheckIpAddress(eth.SubNetMask);
                }
            }
            if (!string.IsNullOrEmpty(networkData.Gateway))
            {
                CheckIpAddress(networkData.Gateway);
            }

            foreach (Ethernet eth in networkData.Eths)
            {
                clsDevices_Resources.Culture = CUtil.English;
                if (eth.Config == eCommConfig.DHCP)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Setting_network_settings_of_module_0_to_DHCP, SignalData.GetUuidInHex6(uuid));
                }
                else
                {
                    CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Setting_network_settings_of_module_0_to_1_2, SignalData.GetUuidInHex6(uuid), eth.IpAddress, eth.SubNetMask);
                }
                clsDevices_Resources.Culture = null;
            }
            try
            {
                // Failures are reported and then rethrown, so the caller also sees them.
                QXSystem.AssignNetwork(uuid, networkData.Network);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetNetworkData", uuid, ex, true);
                throw;
            }
            // The cached settings are replaced only after a successful write, and only for a
            // module in the device list.
            if (m_DeviceList.TryGetValue(uuid, out Device device))
            {
                device.Communication.Network = networkData.Network;
            }
        }

        private static void CheckIpAddress(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress)
                || ipAddress.Split('.').Length != 4
                || !IPAddress.TryParse(ipAddress, out IPAddress address)
                || address.AddressFamily != AddressFamily.InterNetwork)
            {
                throw new ArgumentException(string.Format(clsDevices_Resources.Invalid_IP_expression_0, ipAddress));
            }
        }

        /// <summary>
        /// Switches the gateway functionality of a module (e.g. CX27) on or off.
        /// </summary>
        /// <returns>The state the module has afterwards.</returns>
        public bool SetGatewayFunctionalityEnabling(ulong uuid, bool isEnabled)
        {
            try
            {
                QXSystem.AssignCtrlParameters(uuid, c_GatewayCtrlName, new string[] { isEnabled ? "1" : "0" });
                // Returns the requested state on success and its opposite on failure, on the
                // assumption that the module kept its previous state.
                return isEnabled;
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetGatewayFunctionalityEnabling", uuid, ex, true);
                return !isEnabled;
            }
        }

        /// <summary>
        /// Restarts a module.
        /// </summary>
        public void Restart(ulong uuid)
        {
            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - {1}", clsDevices_Resources.Restart, SignalData.GetUuidInHex6(uuid));
            clsDevices_Resources.Culture = null;
            try
            {
                QXSystem.Restart(uuid);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems(clsDevices_Resources.Error_restarting_the_module, uuid, ex, true);
            }
        }

        #endregion

        #region notifications

        /// <summary>
        /// Subscribes the notifications of all connected modules; modules that do not send
        /// notifications are polled instead.
        /// </summary>
        public void SubscribeNotifications()
        {
            // The handler map and the event hook are set up only once, so repeated calls never
            // attach the event handler twice.
            if (!m_IsNotificationHandlingInitialized)
            {
                m_DeviceNotificationEventHandlers[eDeviceNotificationTypes.ConnectionLost] = OnConnectionLost;
                m_DeviceNotificationEventHandlers[eDeviceNotificationTypes.SettingsChanged] = OnSettingsChanged;
                m_DeviceNotificationEventHandlers[eDeviceNotificationTypes.StatusChanged] = OnStatusChanged;
                QXSystem.DeviceNotification += QXSystem_DeviceNotification;
                m_IsNotificationHandlingInitialized = true;
            }
            // The mask must be set before the per-module subscriptions, because
            // SubscribeNotifications(uuid) and ReSubscribeNotifications read it.
            m_NotificationSubscriptions = eDeviceNotificationTypes.ConnectionLost | eDeviceNotificationTypes.SettingsChanged | eDeviceNotificationTypes.StatusChanged;
            foreach (ulong uuid in m_DeviceList.Keys.ToList())
            {
                SubscribeNotifications(uuid);
            }
        }

        public void UnsubscribeNotifications()
        {
            // With nothing subscribed there is nothing to undo; this also makes repeated calls
            // harmless.
            if (m_NotificationSubscriptions == eDeviceNotificationTypes.None)
            {
                return;
            }
            foreach (ulong uuid in m_DeviceList.Keys.ToList())
            {
                try
                {
                    QXSystem.UnsubscribeDeviceNotifications(uuid);
                }
                catch (Exception ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "UnsubscribeNotifications({0}) - {1}", SignalData.GetUuidInHex6(uuid), ex.Message);
                }
            }
            // Resetting the mask also stops ReSubscribeNotifications from subscribing again.
            m_NotificationSubscriptions = eDeviceNotificationTypes.None;
        }

        public bool IsWithNotifications(ulong uuid)
        {
            return m_IsWithNotifications.Contains(uuid);
        }

        private void AddAsIsWithNotifications(ulong uuid)
        {
            if (!m_IsWithNotifications.Contains(uuid))
            {
                m_IsWithNotifications.Add(uuid);
            }
        }

        /// <summary>
        /// Does nothing while notifications are off. An unsubscribe failure is only logged, and the
        /// module is then subscribed again with the current mask.
        /// </summary>
        private void ReSubscribeNotifications(ulong uuid)
        {
            if (m_NotificationSubscriptions == eDeviceNotificationTypes.None)
            {
                return;
            }
            try
            {
                QXSystem.UnsubscribeDeviceNotifications(uuid);
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "ReSubscribeNotifications({0}) - {1}", SignalData.GetUuidInHex6(uuid), ex.Message);
            }
            SubscribeNotifications(uuid);
        }

        private void SubscribeNotifications(ulong uuid)
        {
            try
            {
                QXSystem.SubscribeDeviceNotifications(uuid, m_NotificationSubscriptions);
                AddAsIsWithNotifications(uuid);
            }
            catch (Exception ex)
            {
                // modules without notifications keep being polled
                m_IsWithNotifications.Remove(uuid);
                CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "SubscribeNotifications({0}) - {1}", SignalData.GetUuidInHex6(uuid), ex.Message);
            }
        }

        private void OnConnectionLost(DeviceNotificationEventArgs e)
        {
            // Notifications for modules no longer in the device list are ignored.
            if (m_DeviceList.ContainsKey(e.UUID))
            {
                m_XDevices.DoDeviceLost(new ulong[] { e.UUID });
            }
        }

        private void OnSettingsChanged(DeviceNotificationEventArgs e)
        {
            if (!m_DeviceList.TryGetValue(e.UUID, out Device device))
            {
                return;
            }
            // The old sync texts are taken before the re-read, so the change events below fire
            // only when a text really changed.
            string syncSource = GetSyncSourceText(e.UUID, false);
            string syncMode = GetSyncModeText(e.UUID, false, true);
            try
            {
                m_DeviceList[e.UUID] = QXSystem.ReadDevice(e.UUID);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems(clsDevices_Resources.Reload_module_settings, e.UUID, ex, false);
                // If the re-read fails, the old device and its states are kept and no events are
                // raised.
                return;
            }
            UpdateDeviceStates(e.UUID);
            m_XDevices.ListTree.BuildInternalSignalLists();
            if (syncSource != GetSyncSourceText(e.UUID, false))
            {
                m_XDevices.DoSyncSourceChanged(e.UUID);
            }
            if (syncMode != GetSyncModeText(e.UUID, false, true))
            {
                m_XDevices.DoSyncModeChanged(e.UUID);
            }
            RaiseChannelDataChanged(e.UUID);
        }

        private void OnStatusChanged(DeviceNotificationEventArgs e)
        {
            if (m_DeviceList.ContainsKey(e.UUID))
            {
                // Only the single signal status changes here; unlike OnSettingsChanged, the device
                // is not read again.
                m_XDevices.Signal.SetSignalDataNotificationStatus(e.UUID, e.ConnectorNo, e.ChannelNo, e.SignalNo, e.StatusID, e.Value);
                RaiseChannelDataChanged(e.UUID);
            }
        }

        private void RaiseChannelDataChanged(ulong uuid)
        {
            // One event per analog input channel: restricting to signal 0 avoids repeating the
            // event for the channel's other signals.
            foreach (SignalData signalData in m_ActiveSignalDatas.FindAll(sd => sd.UUID == uuid && sd.IsAnalogInChannel && sd.SignalNo == 0))
            {
                m_XDevices.DoChannelDataChanged(uuid, signalData.ConnectorNo, signalData.ChannelNo);
            }
        }

        #endregion

        #region lost devices

        /// <summary>
        /// Marks modules as lost; they are no longer asked until removed.
        /// </summary>
        /// <returns>The number of lost modules.</returns>
        public int AddLostDeviceUuids(ulong[] uuids)
        {
            lock (m_LostDeviceUuids)
            {
                // Duplicates are skipped, so the returned count includes earlier entries but never
                // a module twice.
                foreach (ulong uuid in uuids)
                {
                    if (!m_LostDeviceUuids.Contains(uuid))
                    {
                        m_LostDeviceUuids.Add(uuid);
                    }
                }
                return m_LostDeviceUuids.Count;
            }
        }

        public bool IsLostDevice(ulong uuid)
        {
            lock (m_LostDeviceUuids)
            {
                return m_LostDeviceUuids.Contains(uuid);
            }
        }

        /// <summary>
        /// Takes the next lost module off the lost list and out of the connection.
        /// </summary>
        /// <returns>False if no module is lost.</returns>
        public bool RemoveNextLostDeviceUuid(out ulong uuid)
        {
            lock (m_LostDeviceUuids)
            {
                if (m_LostDeviceUuids.Count == 0)
                {
                    uuid = 0;
                    return false;
                }
                // Modules are taken out in the order they were marked lost.
                uuid = m_LostDeviceUuids[0];
                m_LostDeviceUuids.RemoveAt(0);
            }
            // The disconnect and the list updates run after the lock is released, so the lock is
            // never held during module I/O.
            try
            {
                QXSystem.Disconnect(uuid);
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "RemoveNextLostDeviceUuid({0}) - {1}", SignalData.GetUuidInHex6(uuid), ex.Message);
            }
            RemoveFromLists(uuid);
            m_XDevices.ListTree.BuildInternalSignalLists();
            return true;
        }

        #endregion

        #region sync states

        private string GetSyncSourceText(ulong uuid, bool isLocalized)
        {
            if (!m_DeviceStates.TryGetValue(uuid, out XDevices.CDeviceStates states))
            {
                return c_NotAvailable;
            }
            return isLocalized ? CUtil.GetLocalizedEnumText(states.SyncSource) : states.SyncSource.ToString();
        }

        private string GetSyncModeText(ulong uuid, bool isLocalized, bool isWithFront)
        {
            // A negative back mode means the mode is unknown, and "-" is returned.
            if (!m_DeviceStates.TryGetValue(uuid, out XDevices.CDeviceStates states) || (int)states.SyncModeBack < 0)
            {
                return c_NotAvailable;
            }
            string text = isLocalized ? CUtil.GetLocalizedEnumText(states.SyncModeBack) : states.SyncModeBack.ToString();
            // The front mode is appended only when it is known and differs from the back mode;
            // back "A" with front "B" gives "A / B", with front "A" just "A".
            if (isWithFront && (int)states.SyncModeFront >= 0 && states.SyncModeFront != states.SyncModeBack)
            {
                text += " / " + (isLocalized ? CUtil.GetLocalizedEnumText(states.SyncModeFront) : states.SyncModeFront.ToString());
            }
            return text;
        }

        private string GetSyncSourceTextEN(ulong uuid)
        {
            return GetSyncSourceText(uuid, false);
        }

        private string GetSyncModeTextEN(ulong uuid)
        {
            return GetSyncModeText(uuid, false, true);
        }

        /// <summary>
        /// Takes the sync source from the module's time source.
        /// </summary>
        private void UpdateDeviceStates(ulong uuid)
        {
            if (!m_DeviceList.TryGetValue(uuid, out Device device))
            {
                return;
            }
            // A states entry is created on first use, so every device read gets one.
            if (!m_DeviceStates.TryGetValue(uuid, out XDevices.CDeviceStates states))
            {
                states = new XDevices.CDeviceStates();
                m_DeviceStates[uuid] = states;
            }
            TimeSource timeSource = device.System.TimeSource;
            // A missing time source and any type other than NTP or PTP count as free-running, and
            // IsInSync is derived from that.
            if (timeSource == null)
            {
                states.SyncSource = eSyncSource.Free;
            }
            else
            {
                switch (timeSource.ActiveType)
                {
                    case eTimeSourceTypes.Ntp:
                        states.SyncSource = eSyncSource.Ntp;
                        break;
                    case eTimeSourceTypes.Ptp:
                        states.SyncSource = eSyncSource.Ptp;
                        break;
                    default:
                        states.SyncSource = eSyncSource.Free;
                        break;
                }
            }
            states.IsInSync = states.SyncSource != eSyncSource.Free;
        }

        #endregion

        #region helpers

        private void ReadConnectedDevices()
        {
            List<SubDevice> subDevices;
            try
            {
                // The linear list holds every sub-device, including modules behind others; if it
                // cannot be fetched, no device is read.
                subDevices = QXSystem.SubDevicesLinear;
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems(clsDevices_Resources.Get_topology_tree, 0, ex, true);
                return;
            }
            foreach (SubDevice subDevice in subDevices)
            {
                string oldStatusText = m_XDevices.DoGetStatusText();
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources.Loading_0_UUID__1, subDevice.DeviceType, SignalData.GetUuidInHex6(subDevice.UUID)));
                try
                {
                    Device device = QXSystem.ReadDevice(subDevice.UUID);
                    m_DeviceList[subDevice.UUID] = device;
                    UpdateDeviceStates(subDevice.UUID);
                    string moduleType = device.System.ModuleType ?? string.Empty;
                    // These flags are only ever set here and stay set until Disconnect clears
                    // them.
                    m_IsCXLoaded |= moduleType.StartsWith("CX");
                    m_IsMX840Loaded |= moduleType.StartsWith("MX840");
                    m_IsMX471Loaded |= moduleType.StartsWith("MX471");
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems(clsDevices_Resources.Connect, subDevice.UUID, ex, true);
                }
                // The status text is restored after each device, whether or not reading it
                // succeeded.
                m_XDevices.DoSetStatusText(oldStatusText);
            }
        }

        private void RemoveFromLists(ulong uuid)
        {
            m_DeviceList.Remove(uuid);
            m_DeviceStates.Remove(uuid);
            m_IsWithNotifications.Remove(uuid);
            // m_ScanResults is kept, so GetModuleType can still find the scan label of a removed
            // module.
            m_ConnectedScanResults.RemoveAll(sr => sr.UUID == uuid);
            m_DirectConnectedScanResults.RemoveAll(sr => sr.UUID == uuid);
            // Removing the last module also ends the connected state, but no state event is raised
            // here.
            m_IsConnected = m_DeviceList.Count > 0;
        }

        private static string[] SplitList(string list)
        {
            // Both ';' and ',' separate entries, which are trimmed and left out when empty: " a;
            // ;b," gives "a" and "b", and null gives none.
            return (list ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        /// <summary>
        /// "ip[:port]"; without a port, 0 lets the library take the modules' standard port.
        /// </summary>
        private static void ParseIpPort(string ipPort, out string ip, out int port)
        {
            ip = (ipPort ?? string.Empty).Trim();
            port = 0;
            // The text is split at the last ':' and only when the rest is a number: "host:5001"
            // gives "host" and 5001, while "host:abc" stays whole with port 0. A ':' in first
            // position is ignored.
            int colon = ip.LastIndexOf(':');
            if (colon > 0 && int.TryParse(ip.Substring(colon + 1), out int parsedPort))
            {
                port = parsedPort;
                ip = ip.Substring(0, colon);
            }
            if (ip.Equals(LOCALHOST, StringComparison.OrdinalIgnoreCase))
            {
                ip = LOCALHOST_IP;
            }
            // The empty check comes after all the trimming and mapping, so blank input always
            // throws.
            if (ip.Length == 0)
            {
                throw new ArgumentException(string.Format(clsDevices_Resources.Invalid_IP_expression_0, ipPort));
            }
        }

        private static List<ScanResult> BuildScanResultsWithoutScan(string ipList)
        {
            List<ScanResult> scanResults = new List<ScanResult>();
            foreach (string ipPort in SplitList(ipList))
            {
                ParseIpPort(ipPort, out string ip, out int port);
                // Every address counts as connectable; UUID 0 is replaced in Connect once the
                // module answers.
                scanResults.Add(new ScanResult { IPAddress = ip, Port = port, IsConnectable = true });
            }
            return scanResults;
        }

        /// <summary>
        /// Picks the connectable scan results named by the filter; a module found both directly and
        /// routed is connected directly.
        /// </summary>
        private static List<ScanResult> FilterScanResults(List<ScanResult> scanResults, string filter)
        {
            string[] entries = SplitList(filter);
            // An empty filter and a lone "*" both select all connectable modules.
            bool isAll = entries.Length == 0 || (entries.Length == 1 && entries[0] == "*");
            // The filter is a UUID list only when every entry looks like one; a short all-hex
            // filter such as "10" is therefore taken as a UUID ending, not as an address pattern.
            bool isUuidList = !isAll && entries.All(entry => IsUuidEntry(entry));
            Regex ipRegex = null;
            if (!isAll && !isUuidList)
            {
                try
                {
                    // The whole trimmed filter is used as one pattern, not the split entries, so
                    // separators inside the expression stay in it.
                    ipRegex = new Regex(filter.Trim());
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException(string.Format(clsDevices_Resources.Invalid_IP_expression_0, filter));
                }
            }
            List<ScanResult> selected = new List<ScanResult>();
            // Direct results come first, and OrderBy keeps the order within each group; a module
            // also found through another one is then skipped by the duplicate check.
            foreach (ScanResult scanResult in scanResults.OrderBy(sr => sr.ParentUUID == 0 ? 0 : 1))
            {
                if (!scanResult.IsConnectable || selected.Exists(sr => sr.UUID == scanResult.UUID))
                {
                    continue;
                }
                if (isAll
                    || (isUuidList && UuidExists(entries, scanResult.UUID.ToString("X12")))
                    || (ipRegex != null && !string.IsNullOrEmpty(scanResult.IPAddress) && ipRegex.IsMatch(scanResult.IPAddress)))
                {
                    selected.Add(scanResult);
                }
            }
            return selected;
        }

        private static bool IsUuidEntry(string entry)
        {
            // Spaces and quotes are removed first, so a quoted UUID split by a space still counts
            // as one.
            string current = entry.Replace(" ", string.Empty).Replace("\"", string.Empty);
            return current == "*" || current.StartsWith("FW_") || Regex.IsMatch(current, "^[0-9a-fA-F]{1,12}$");
        }

        private SubDevice GetSubDeviceFromHierarchy(ulong uuid)
        {
            // Depth-first search that returns the first sub-device with the UUID, or null if there
            // is none in the tree.
            SubDevice FindIn(IEnumerable<SubDevice> subDevices)
            {
                foreach (SubDevice subDevice in subDevices)
                {
                    if (subDevice.UUID == uuid)
                    {
                        return subDevice;
                    }
                    SubDevice found = FindIn(subDevice.SubDevices);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }
            return FindIn(QXSystem.SubDevicesHierarchical);
        }

        /// <summary>
        /// The UUIDs of a sub-device and everything behind it; CX modules are left out on request.
        /// </summary>
        private List<ulong> BuildUuidList(SubDevice subDevice, bool isWithoutCX)
        {
            List<ulong> uuids = new List<ulong>();
            // Only the CX module itself is left out; the modules behind it are still added.
            if (!isWithoutCX || subDevice.DeviceType != eDeviceTypes.QuantumX_CX)
            {
                uuids.Add(subDevice.UUID);
            }
            foreach (SubDevice child in subDevice.SubDevices)
            {
                uuids.AddRange(BuildUuidList(child, isWithoutCX));
            }
            return uuids;
        }

        /// <summary>
        /// A requested sample-rate domain is set when the module works with it (a module without
        /// one counts as set).
        /// </summary>
        private static bool IsSampleRateDomainRequestSet(SampleRateDomain sampleRateDomain)
        {
            return sampleRateDomain == null || sampleRateDomain.Request == sampleRateDomain.CurrentState;
        }

        private static bool IsSampleRateSpeedModeRequestSet(SampleRateSpeedMode sampleRateSpeedMode)
        {
            // A missing speed mode or an unknown current state also counts as set.
            return sampleRateSpeedMode?.CurrentState == null || sampleRateSpeedMode.Request == sampleRateSpeedMode.CurrentState.Mode;
        }

        #endregion

        #region calibration certificates and system overview

        /// <summary>
        /// Downloads the module's calibration certificates (zip) into the temp folder.
        /// </summary>
        /// <returns>The zip file, or null if the module has none.</returns>
        private string ReadCalibrationCertificatesZip(ulong uuid, bool isShowError)
        {
            string tempPath = XDevices.TempPath;
            string zipFile = Path.Combine(tempPath, c_CalibrationCertificatesZip);
            try
            {
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                // The old zip is deleted first, so a file found after the read can only have come
                // from this download.
                if (File.Exists(zipFile))
                {
                    File.Delete(zipFile);
                }
                QXSystem.ReadFile(uuid, c_CalibrationCertificatesZip, c_CalibrationCertificatesPath, tempPath);
                if (File.Exists(zipFile))
                {
                    return zipFile;
                }
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "ReadCalibrationCertificatesZip({0}) - {1}", SignalData.GetUuidInHex6(uuid), CUtil.BuildExceptionString(ex));
            }
            // Reached on any failure, and also when the read succeeded without producing the file.
            if (isShowError)
            {
                CUtil.ShowMsgBox(clsDevices_Resources.Unable_to_read_the_calibration_certificates_from_the_module, clsDevices_Resources.Show_calibration_certificates, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return null;
        }

        /// <summary>
        /// Orders certificate files by the date in their names, newest first; files without a
        /// date follow by name.
        /// </summary>
        private static string[] Sort(List<string> files)
        {
            string GetDate(string file)
            {
                string name = Path.GetFileName(file);
                Match match = m_CalNo_Date_New_Regex.Match(name);
                if (!match.Success)
                {
                    match = m_CalNo_Date_Regex.Match(name);
                }
                // The newer name pattern is tried first; a name matching neither pattern gets an
                // empty date.
                return match.Success ? match.Groups["date"].Value : string.Empty;
            }
            // Dates are compared as plain text, and empty dates sort last in descending order.
            // Ties are ordered by file name, ignoring case.
            return files.OrderByDescending(GetDate, StringComparer.Ordinal)
                .ThenBy(file => Path.GetFileName(file), StringComparer.OrdinalIgnoreCase).ToArray();
        }

        private static bool GetCalDateFromLine(string line, ref string calDate)
        {
            Match match = m_CalDate_Regex.Match(line);
            if (!match.Success)
            {
                // calDate is left unchanged when the line has no date.
                return false;
            }
            calDate = match.Groups["date"].Value;
            return true;
        }

        /// <summary>
        /// No logo file is given to the system overview.
        /// </summary>
        private static string GetLogoString()
        {
            return string.Empty;
        }

        private static string GetHardwareRevisionsString(SystemView systemView)
        {
            // An empty revision is shown as "?".
            return string.IsNullOrEmpty(systemView.HardwareRevision) ? "?" : systemView.HardwareRevision;
        }

        #endregion
    }
}
