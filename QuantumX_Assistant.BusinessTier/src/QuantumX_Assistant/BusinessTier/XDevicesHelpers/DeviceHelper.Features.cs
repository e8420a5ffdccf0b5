using DevComponents.AdvTree;
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX;
using DRALARA;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xslt;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    /// <summary>
    /// This class gets the properties of the Quantum X device, it helps to get the modules properties from the  
    /// XMLDocument of the Device Description object of the Device Component library.
    /// </summary>
    public partial class DeviceHelper
    {
        #region public methods

        #region Feature helper methods

        /// <summary>
        /// Check if the specified node is representing a MXFS module.
        /// </summary>
        /// <param name="uuid">Module to be checked.</param>
        /// <returns>TRUE if specified module is a MXFS.</returns>
        public bool IsMXFS(ulong uuid)
        {
            // Matches on the "MXFS" prefix of the module type. The comparison is culture-sensitive
            // and case-sensitive.
            return ((m_DeviceList.TryGetValue(uuid, out Device device)) && device.System.ModuleType.StartsWith("MXFS"));
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is channel capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsChannelCapable(ICollection<Node> checkedNodes)
        {
            // Only the given nodes are checked, not their children, and the first match ends the
            // check. An empty collection gives false.
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsChannelCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if the given node is channel capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsChannelCapable(Node node, bool isWithChilds = true)
        {
            // After checking the children without a match, the node's own Tag is still checked as
            // a module uuid.
            if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
            {
                // module node without UUID but with a real module as child node
                foreach (Node child in node.Nodes)
                {
                    if (IsChannelCapable(child, true))
                        return true;
                }
            }

            // Tag must hold a ulong. Nodes without a uuid hold 0, which is not in the device list
            // and so gives false.
            ulong uuid = (ulong)node.Tag;
            if (!m_DeviceList.TryGetValue(uuid, out Device device))
                return false;

            // If the Features collection is empty, the module counts as having no analog input;
            // the AnalogInput entry is only read when Features has at least one entry.
            bool isAnalogChannelCapable = device.Features.Count > 0 ? device.Features[eFeatureTypes.AnalogInput].Count > 0 : false;
            bool isCanBusCapable = device.ContainsFeature(0, eAdditionalConnectorTypes.CAN);
            // EtherCAT counts here only when the connector defines at least one receive channel. A
            // missing array counts as zero.
            bool isEtherCatReceiverChannelCapable = device.ContainsFeature(0, eAdditionalConnectorTypes.EtherCAT)
                && (device.AdditionalConnectors[0].EtherCAT.EtherCatReceiveChannels?.Length ?? 0) > 0;

            return isAnalogChannelCapable || isCanBusCapable || isEtherCatReceiverChannelCapable;
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is math capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsMathCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsMathCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given node is math capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsMathCapable(Node node, bool isWithChilds = true)
        {
            if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
            {
                // module node without UUID but with a real module as child node
                foreach (Node child in node.Nodes)
                {
                    if (IsMathCapable(child, true))
                        return true;
                }
            }
            else
            {
                // The node's own uuid is checked only for leaf nodes, or when child checking is
                // turned off.
                ulong uuid = (ulong)node.Tag;
                if (!m_DeviceList.TryGetValue(uuid, out Device device))
                    return false;

                return device.Features[eFeatureTypes.MathChannels].Count > 0;
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is synchro peak capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsPeakCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsPeakCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given node is synchro peak capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsPeakCapable(Node node, bool isWithChilds = true)
        {
            if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
            {
                // module node without UUID but with a real module as child node
                foreach (Node child in node.Nodes)
                {
                    if (IsPeakCapable(child, true))
                        return true;
                }
            }
            else
            {
                ulong uuid = (ulong)node.Tag;
                if (!m_DeviceList.TryGetValue(uuid, out Device device))
                    return false;

                // Null-safe: a module with no additional functions or no peak functions counts as
                // not capable.
                return (device.AdditionalFunctions?.PeakFunctions != null) && (device.AdditionalFunctions.PeakFunctions.PeakCount > 0);
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is limit switch capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsLimitSwitchCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsLimitSwitchCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given node is limit switch capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsLimitSwitchCapable(Node node, bool isWithChilds = true)
        {
            if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
            {
                // module node without UUID but with a real module as child node
                foreach (Node child in node.Nodes)
                {
                    if (IsLimitSwitchCapable(child, true))
                        return true;
                }
            }

            ulong uuid = (ulong)node.Tag;
            if (!m_DeviceList.TryGetValue(uuid, out Device device))
                return false;

            if (device.AdditionalFunctions?.LimitSwitchFunctions != null)
                return (device.AdditionalFunctions.LimitSwitchFunctions.LimitSwitchCount > 0);

            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is AOut/Generator capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        /// <remarks>This method is obsolete for generators, only for AOut</remarks>
        public bool IsAOutCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsAOutCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given node is AOut/Generator capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        /// <remarks>This method is obsolete for generators, only for AOut</remarks>
        public bool IsAOutCapable(Node node, bool isWithChilds = true)
        {
            if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
            {
                // module node without UUID but with a real module as child node
                foreach (Node child in node.Nodes)
                {
                    if (IsAOutCapable(child, true))
                        return true;
                }
            }

            ulong uuid = (ulong)node.Tag;
            if (!m_DeviceList.TryGetValue(uuid, out Device device))
                return false;

            // Only additional connector 0 is checked for AOut.
            return device.ContainsFeature(0, eAdditionalConnectorTypes.AOut);
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is CanOut capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsCanOutCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsCanOutCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given node is CanOut capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsCanOutCapable(Node node, bool isWithChilds = true)
        {
            if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
            {
                // module node without UUID but with a real module as child node
                foreach (Node child in node.Nodes)
                {
                    if (IsCanOutCapable(child, true))
                        return true;
                }
            }

            ulong uuid = (ulong)node.Tag;
            if (!m_DeviceList.TryGetValue(uuid, out Device device))
                return false;

            // The error is logged and shown only when the module has neither additional connectors
            // nor regular connectors. Having either kind is enough to go on.
            if ((device.AdditionalConnectors?.Length ?? 0) == 0)
            {
                if ((device.Connectors?.Length ?? 0) == 0)
                {
                    clsDevices_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Unable_to_determine_CANOut_capability_due_to_a_problemnNo_connectors_loaded_for_module_0_1, device.System.ModuleName, SignalData.GetUuidInHex6(uuid));
                    clsDevices_Resources.Culture = null;
                    m_XDevices.ShowAlert(clsDevices_Resources.Unable_to_determine_CANOut_capability_due_to_a_problemnNo_connectors_loaded_for_module_0_1, device.System.ModuleName, SignalData.GetUuidInHex6(uuid));
                    return false;
                }
            }

            // An additional CAN connector is checked first. Otherwise regular connector 0 counts
            // only if CAN is its currently active type, not just a type it supports.
            CanBus canConnector = device.ContainsFeature(0, eAdditionalConnectorTypes.CAN)
                ? device.AdditionalConnectors?[0].CanBus
                : (device.ContainsFeature(0, eConnectorTypes.CAN) && device.Connectors[0].ActiveType == eConnectorTypes.CAN)
                ? device.Connectors?[0].CanBus
                : null;

            if (canConnector != null)
            {
                // A module is CanOut capable if it has transmit mappings or at least one transmit
                // channel.
                return  ((canConnector.CanTransmitMappings != null) ||
                         (canConnector.CanTransmitChannels.Length > 0));
            }

            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is EtherCAT capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsEtherCatCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsEtherCatCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if the node is EtherCAT capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsEtherCatCapable(Node node, bool isWithChilds = true)
        {
            // A node whose Nodes collection is null counts as not capable before its uuid is
            // looked at.
            if (node.Nodes == null)
                return false;

            ulong uuid = (ulong)node.Tag;
            // A nonzero uuid is decided by the module itself. Only grouping nodes with uuid 0 look
            // at their children.
            if (uuid != 0)
            {
                if (!m_DeviceList.TryGetValue(uuid, out Device device))
                    return false;

                return device.ContainsFeature(0, eAdditionalConnectorTypes.EtherCAT);
            }
            else
            {
                if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
                {
                    // module node without UUID but with a real module as child node
                    foreach (Node child in node.Nodes)
                    {
                        if (IsEtherCatCapable(child, true))
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is Profinet capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsProfinetCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsProfinetCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if the node is Profinet capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsProfinetCapable(Node node, bool isWithChilds = true)
        {
            if (node.Nodes == null)
                return false;

            ulong uuid = (ulong)node.Tag;
            if (uuid != 0)
            {
                if (!m_DeviceList.TryGetValue(uuid, out Device device))
                    return false;

                return device.ContainsFeature(0, eAdditionalConnectorTypes.Profinet);
            }
            else
            {
                if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
                {
                    // module node without UUID but with a real module as child node
                    foreach (Node child in node.Nodes)
                    {
                        if (IsProfinetCapable(child, true))
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is XcpOnEthernet capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsXcpOnEthernetCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsXcpOnEthernetCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if the node is XcpOnEthernet capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsXcpOnEthernetCapable(Node node, bool isWithChilds = true)
        {
            if (node.Nodes == null)
                return false;

            ulong uuid = (ulong)node.Tag;
            if (uuid != 0)
            {
                if (!m_DeviceList.TryGetValue(uuid, out Device device))
                    return false;

                return (device.XcpOnEthernet != null);
            }
            else
            {
                if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
                {
                    // module node without UUID but with a real module as child node
                    foreach (Node child in node.Nodes)
                    {
                        if (IsXcpOnEthernetCapable(child, true))
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Gives back if any channel in the given nodes is DigitalIO capable.
        /// </summary>
        /// <param name="checkedNodes">List with modules to be checked.</param>
        public bool IsDigitalIOCapable(ICollection<Node> checkedNodes)
        {
            foreach (Node checkedNode in checkedNodes)
            {
                if (IsDigitalIOCapable(checkedNode, false))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives back if the node is DigitalIO capable.
        /// </summary>
        /// <param name="node">Node to be checked.</param>
        /// <param name="isWithChilds">Check not only the specified node but also all child nodes.</param>
        public bool IsDigitalIOCapable(Node node, bool isWithChilds = true)
        {
            if (node.Nodes == null)
                return false;

            ulong uuid = (ulong)node.Tag;
            if (uuid != 0)
            {
                if (!m_DeviceList.TryGetValue(uuid, out Device device))
                    return false;

                return (device.DigitalIOPins != null);
            }
            else
            {
                if (isWithChilds && (node.Nodes != null) && (node.Nodes.Count > 0))
                {
                    // module node without UUID but with a real module as child node
                    foreach (Node child in node.Nodes)
                    {
                        if (IsDigitalIOCapable(child, true))
                            return true;
                    }
                }
            }
            return false;
        }

        #endregion Feature helper methods

        #region Device specific methods

        /// <summary>
        /// Checks if the system time of a selected device can be set by the present application.
        /// </summary>
        /// <param name="uuid">Device for which the time should be set.</param>
        /// <returns>TRUE if the system time can be set/synchronized by the present application.</returns>
        public bool CanSetSystemTime(ulong uuid)
        {
            if (m_DeviceList.ContainsKey(uuid))
            {
                // Only CX, MX471C and MXFS modules are considered. Even for these, the module must
                // also offer the SYSTIME control.
                if (IsCX(uuid) || IsMX471C(uuid) || IsMXFS(uuid))
                    return XDevices.ControlExists(uuid, XDevices.eQXControl.SYSTIME);
            }
            return false;
        }
        /// <summary>
        /// Sets the system time of a specified device from DAQ-PC.
        /// </summary>
        /// <param name="uuid">Device for which the time should be set.</param>
        public void SetSystemTime(ulong uuid)
        {
            // The old time is read first only for the log. A failed read logs DateTime.MinValue
            // here but does not stop the set.
            DateTime oldTime = GetSystemTime(uuid);
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - Setting the system time from {1} to 'now'",
                SignalData.GetUuidInHex6(uuid), oldTime);

            try
            {
                // Uses the PC's local time, not UTC.
                QXSystem.AssignSystemTime(uuid, DateTime.Now);
                DateTime newTime = GetSystemTime(uuid);
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - The system time has been set and is now {1}", SignalData.GetUuidInHex6(uuid), newTime);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetSystemTime", uuid, ex, true, false);
            }
        }
        /// <summary>
        /// Gets the actual system time of the specified device.
        /// </summary>
        /// <param name="uuid">Device for the system time is required.</param>
        /// <returns>System time of the specified device.</returns>
        public DateTime GetSystemTime(ulong uuid)
        {
            try
            {
                return QXSystem.ReadSystemTime(uuid);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("GetSystemTime", uuid, ex, true, false);
            }
            // DateTime.MinValue is the sign of failure. The problem has already been reported
            // through ProcessProblems.
            return DateTime.MinValue;
        }
        /// <summary>
        /// Gets the actual sync source parameters of the device.
        /// </summary>
        /// <param name="uuid">Device with active sync source. If no module is specified, the device will be determined automatically.</param>
        /// <returns>Sync source parameters of the specified device.</returns>
        public object CloneTimeSourceObject(ulong uuid)
        {
            // With uuid 0 the first module in the hierarchy is used, whatever its type.
            if (uuid == 0)
            {
                // get the master module
                uuid = QXSystem.SubDevicesHierarchical[0].UUID; // takes the uuid of the first module, no matter what it is
            }
            m_DeviceList.TryGetValue(uuid, out Device device);
            // Gives null for an unknown module or one without a time source. A clone is returned
            // so that edits do not change the cached device.
            return device?.System.TimeSource?.Clone();
        }
        /// <summary>
        /// Sets the sync source for all specified devices.
        /// </summary>
        /// <param name="uuids">Devices which should use the same sync parameters.</param>
        /// <param name="timeSourceObject">Sync source parameters of the master module</param>
        public void SetTimeSource(IList<ulong> uuids, object timeSourceObject)
        {
            // The pattern match rejects both null and objects of the wrong type with the same
            // exception. The parameter is typed as object so that callers do not need the
            // TimeSource type.
            if (!(timeSourceObject is TimeSource timeSource))
            {
                // exception type will be handled by the calling function
                throw new ArgumentNullException("timeSourceObject", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetTimeSource()", "TimeSource"));
            }
            foreach (ulong uuid in uuids)                
            {
                // Entries with uuid 0 are skipped.
                if (uuid != 0)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - Setting the time source",
                        SignalData.GetUuidInHex6(uuid));
                    try
                    {
                        QXSystem.AssignTimeSource(uuid, timeSource);
                    }
                    catch (Exception ex)
                    {
                        // Failures are reported for each module, and the loop carries on, so one
                        // unreachable module does not stop the rest from being set.
                        m_XDevices.ProcessProblems("SetSystemTime(assign)", uuid, ex, true, false);
                    }
                    try
                    {
                        // The time source is read back even when the assign step failed, so the
                        // cached value reflects the module's real state rather than the requested
                        // one.
                        m_DeviceList[uuid].System.TimeSource = QXSystem.ReadTimeSource(uuid);
                    }
                    catch (Exception ex)
                    {
                        m_XDevices.ProcessProblems("SetSystemTime(read)", uuid, ex, true, false);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the current sync source
        /// </summary>
        public string GetSyncSourceText(ulong uuid)
        {
            return GetSyncSourceText(uuid, true);
        }
        /// <summary>
        /// Gets the current sync mode.
        /// </summary>
        public string GetSyncModeText(ulong uuid)
        {
            return GetSyncModeText(uuid, true, true);
        }
        /// <summary>
        /// Get if the module uses NTP as time source
        /// </summary>
        public bool IsNtpTimeSource(ulong uuid)
        {
            return ((m_DeviceList.TryGetValue(uuid, out Device device)) &&
                 (device.System.TimeSource != null) &&
                 (device.System.TimeSource.ActiveType == eTimeSourceTypes.Ntp));
        }
        /// <summary>
        /// Get if the module uses PTP as time source
        /// </summary>
        public bool IsPtpTimeSource(ulong uuid)
        {
            return ((m_DeviceList.TryGetValue(uuid, out Device device)) &&
                 (device.System.TimeSource != null) &&
                 (device.System.TimeSource.ActiveType == eTimeSourceTypes.Ptp));
        }
        /// <summary>
        /// Gets the NTP quality from the specified module.
        /// </summary>
        /// <param name="uuid">Module.</param>
        /// <returns>NTP quality from the specified module.</returns>
        public object ReadNtpQuality(ulong uuid)
        {
            // An unknown uuid gives null with no message.
            if (m_DeviceList.ContainsKey(uuid))
            {
                var ntpQuality = QXSystem.ReadNtpQuality(uuid);
                // A valid ntpq string returns at once. Otherwise the user gets one of two
                // warnings, depending on whether the server could be reached, and the method gives
                // null.
                if (ntpQuality.IsNtpqStringValid)
                    return ntpQuality;

                if (!ntpQuality.IsServerAvailable)
                {
                    // The log text is taken in English while the message box uses the UI culture.
                    // Setting Culture back to null restores the default culture.
                    clsDevices_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "ReadNtpQuality({0}) - {1}", SignalData.GetUuidInHex6(uuid), clsDevices_Resources.NTP_server_not_available);
                    clsDevices_Resources.Culture = null;
                    CUtil.ShowMsgBox(clsDevices_Resources.NTP_server_not_available, clsDevices_Resources.NTP_quality, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    clsDevices_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "ReadNtpQuality({0}) - {1}", SignalData.GetUuidInHex6(uuid), clsDevices_Resources.NTPQ_result_not_valid);
                    clsDevices_Resources.Culture = null;
                    CUtil.ShowMsgBox(clsDevices_Resources.NTPQ_result_not_valid, clsDevices_Resources.NTP_quality, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the PTP quality from the specified module.
        /// </summary>
        /// <param name="uuid">Module.</param>
        /// <returns>PTP quality from the specified module.</returns>
        public object ReadPtpQuality(ulong uuid)
        {
            // Unlike the NTP read, no validity check or warning is done here. The caller gets the
            // raw quality object.
            if (m_DeviceList.ContainsKey(uuid))
                return QXSystem.ReadPtpQuality(uuid);

            return null;
        }

        #endregion Device specific methods

        #region Miscellaneous

        /// <summary>
        /// Returns through the two out arrays. Both are null when the uuid is 0, when no zip file
        /// could be read, or when the zip file is empty.
        /// </summary>
        public void CreateCertificatePdf(ulong uuid, out string[] pdfFiles, out string[] xmlFiles) 
        {
            pdfFiles = null;
            xmlFiles = null;
            if (uuid == 0)
                return;
            
            // The second argument to ReadCalibrationCertificatesZip is passed as true, and the zip
            // file it returns is always deleted in the finally block below, whether the method
            // succeeds or fails.
            string zipFilePath = ReadCalibrationCertificatesZip(uuid, true);
            if (string.IsNullOrEmpty(zipFilePath))
                return;
            
            string tempFileName = zipFilePath;
            try
            {
                // assumes that all the calibration certificates for all possible channels are available as a zip file contained in the module
                byte[] content = null;                
                System.IO.FileInfo file = new System.IO.FileInfo(tempFileName);
                using (System.IO.FileStream ofs = file.OpenRead())
                {
                    // A single Read call is trusted to fill the whole buffer. Any bytes it does
                    // not return stay zero.
                    content = new byte[file.Length];
                    ofs.Read(content, 0, content.Length);
                }

                // An empty zip file leaves both outputs null, the same result as a module with no
                // zip file.
                if (content.Length > 0)
                {
                    List<string> files = new List<string>();
                    // The PDFs are written next to the downloaded zip file. A null result from
                    // CreatePdfFromZip becomes an empty array, so the output is an empty array
                    // rather than null.
                    files.AddRange(DRALARA.XPDF.CreatePdfFromZip(content, Read.CalDataToXpdf(), Path.GetDirectoryName(tempFileName), false) ?? Array.Empty<string>());

                    pdfFiles = Sort(files);

                    // The list is reused for the XML files. The PDF result is already held in
                    // pdfFiles, so clearing the list here does not affect it.
                    files.Clear();
                    // UnZip extracts into an "unzipped" folder next to the zip file and deletes
                    // that folder first if it exists. This means only the current module's files
                    // are returned.
                    files.AddRange(UnZip(tempFileName) ?? Array.Empty<string>());
                    xmlFiles = Sort(files);
                }
            }
            catch (Exception ex)
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Unable_to_create_the_calibration_certificate_documents + " - " + CUtil.BuildExceptionString(ex));
                clsDevices_Resources.Culture = null;
                CUtil.ShowMsgBox(clsDevices_Resources.Unable_to_create_the_calibration_certificate_documents, clsDevices_Resources.Show_calibration_certificates, eMsgBoxButtons.OK, MessageBoxIcon.Error);
                // Both outputs are reset so the caller never sees a partial result. The exception
                // is still rethrown after the message box, so callers must catch it.
                pdfFiles = null;
                xmlFiles = null;
                throw;
            }
            finally
            {
                try
                {
                    // Cleanup errors are ignored on purpose, so they never hide the real result or
                    // the original exception.
                    if (File.Exists(tempFileName))
                        File.Delete(tempFileName);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Creates an overall system overview for all specified devices.
        /// </summary>
        /// <param name="uuids">Devices for system overview.</param>
        /// <param name="appName">QXA module name and version number.</param>
        ///<returns>The full file name of the created PDF file</returns>
        public string CreateSystemOverviewPdf(IList<ulong> uuids, string appName)
        {
            // One timestamp is taken here and used for both the CreationDate element and the PDF
            // file name, so the two always match.
            DateTime creationDate = DateTime.Now;

            string GenerateXMLInMemory()
            {
                StringBuilder sb = new StringBuilder();
                try
                {
                    var settings = new XmlWriterSettings();
                    settings.Indent = true;
                    using (XmlWriter xmlWriter = XmlWriter.Create(sb, settings))
                    {
                        xmlWriter.WriteStartElement("SystemOverview");
                        xmlWriter.WriteAttributeString("xsi", "xmlns", "http://www.w3.org/2001/XMLSchema-instance");
                        xmlWriter.WriteAttributeString("noNamespaceSchemaLocation", "xsi", "SystemOverview.xsd");

                        xmlWriter.WriteStartElement("Attributes");
                        xmlWriter.WriteAttributeString("isDemo", "false");
                        xmlWriter.WriteAttributeString("templatesPath", string.Empty);
                        xmlWriter.WriteEndElement();    // attributes

                        // The "u" format gives "2024-01-31 12:00:00Z", and swapping the space for
                        // 'T' turns it into "2024-01-31T12:00:00Z". The value is the local time
                        // with a Z suffix, not a time converted to UTC.
                        xmlWriter.WriteElementString("CreationDate", creationDate.ToString("u").Replace(' ', 'T'));
                        xmlWriter.WriteElementString("AppName", appName);

                        xmlWriter.WriteStartElement("Company");
                        xmlWriter.WriteElementString("Name", "Example Instruments GmbH");
                        xmlWriter.WriteElementString("Address1", "Please check our website for your local support: www.instruments.example");
                        xmlWriter.WriteElementString("Address2", "Bitte besuchen Sie unsere Website für Ihren lokalen Support: www.instruments.example");
                        xmlWriter.WriteElementString("Address3", string.Empty);
                        xmlWriter.WriteElementString("LogoFile", GetLogoString());
                        xmlWriter.WriteEndElement();    // company

                        xmlWriter.WriteStartElement("System");
                        xmlWriter.WriteElementString("CPU", CUtil.SystemInformation.CPU);
                        xmlWriter.WriteElementString("RAM", CUtil.SystemInformation.RAM);
                        xmlWriter.WriteElementString("OSVersion", CUtil.SystemInformation.OS);
                        xmlWriter.WriteEndElement();    // system

                        foreach (ulong uuid in uuids)
                        {
                            // UUIDs that are not in the device list are skipped without any
                            // message, so the overview can list fewer devices than were requested.
                            if (m_DeviceList.TryGetValue(uuid, out Device device))
                            {
                                xmlWriter.WriteStartElement("Device");
                                // Falls back to ModuleType when ModuleLabel is null. An empty
                                // label is still used as it is.
                                xmlWriter.WriteElementString("Type", device.System.ModuleLabel ?? device.System.ModuleType);
                                xmlWriter.WriteElementString("Name", device.System.ModuleName);
                                // The serial number is the UUID written as 12 upper-case hex
                                // digits with leading zeros, for example 0x1A2B becomes
                                // 000000001A2B.
                                xmlWriter.WriteElementString("SerialNo", device.UUID.ToString("X12"));
                                // The IP address comes only from direct-connected scan results. A
                                // device found only some other way gets no IPAddress element.
                                ScanResult sr = m_DirectConnectedScanResults.Find(result => result.UUID == uuid);
                                if (sr != null)
                                    xmlWriter.WriteElementString("IPAddress", sr.IPAddress);
                                // Platform, Fiber and legacy modules each write a different set of
                                // elements. Fiber modules get no Firmware element at all. Legacy
                                // modules get their FirmwareVersion marked "(obsolete)" and a
                                // HardwareRev of "?".
                                if (device.System.Platform != null)
                                {
                                    xmlWriter.WriteElementString("Firmware", device.System.Platform.FirmwareVersion);
                                    xmlWriter.WriteElementString("HardwareRev", GetHardwareRevisionsString(device.System));
                                }
                                else if (device.System.Fiber != null)
                                {
                                    xmlWriter.WriteElementString("HardwareRev", GetHardwareRevisionsString(device.System));
                                }
                                else
                                {
                                    xmlWriter.WriteElementString("Firmware", device.System.FirmwareVersion + " (obsolete)");
                                    xmlWriter.WriteElementString("HardwareRev", "?");
                                }
                                // The English variants of these texts are used here so the PDF
                                // content does not depend on the UI culture.
                                xmlWriter.WriteElementString("CalibrationDate", GetCalibrationDate(uuid));
                                xmlWriter.WriteElementString("DataRateDomain", GetSampleRateDomainStateEN(uuid));
                                xmlWriter.WriteElementString("SyncSource", GetSyncSourceTextEN(uuid));
                                xmlWriter.WriteElementString("SyncMode", GetSyncModeTextEN(uuid));
                                xmlWriter.WriteEndElement();    // device
                            }
                        }

                        xmlWriter.WriteEndElement();    // systemOverview
                        xmlWriter.WriteEndDocument();
                        xmlWriter.Flush();
                    }
                    // StringBuilder output from XmlWriter always declares utf-16. The declaration
                    // is rewritten as utf-8 so it matches how the XML text is meant to be encoded
                    // when it is converted to a PDF. This replaces every "utf-16" in the text, not
                    // only the one in the declaration.
                    sb.Replace("utf-16", "utf-8");
                    return sb.ToString();
                }
                catch (Exception ex)
                {
                    clsDevices_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Show_system_overview + " (XML) - " + CUtil.BuildExceptionString(ex));
                    clsDevices_Resources.Culture = null;
                    CUtil.ShowMsgBox(clsDevices_Resources.Unable_to_create_system_overview + "<br/>" + ex.Message, clsDevices_Resources.Show_system_overview + " (XML)", eMsgBoxButtons.OK, MessageBoxIcon.Error);
                    throw;
                }
            }

            // The file name has a resolution of one second. A second overview created within the
            // same second gets the same path.
            string pdfFile = System.IO.Path.Combine(XDevices.TempPath, "MXSystemOverview_" + creationDate.ToString("yyyy-MM-dd_HH-mm-ss") + ".pdf");
            // The XML is built before the PDF step. A failure inside it has already been logged
            // and shown, and the rethrown exception leaves this method before the PDF try block.
            string xml = GenerateXMLInMemory();
            try
            {
                 DRALARA.XPDF.CreatePdf(xml, Properties.Resources.SystemOverviewToXPDF_xslt, pdfFile, false);                
            }
            catch (Exception ex)
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Show_system_overview + " - " + CUtil.BuildExceptionString(ex));
                clsDevices_Resources.Culture = null;
                CUtil.ShowMsgBox(clsDevices_Resources.Unable_to_create_system_overview + "<br/>" + ex.Message, clsDevices_Resources.Show_system_overview, eMsgBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
            return pdfFile;
        }
        internal static string[] ReadAndUnpackQxZipFile(ulong uuid, string qxPath, string zipFileName)
        {
            // Unpack the received byte stream into the TEMP folder of the user profile 
            // on the PC, than unzip the file
            string tempPath = XDevices.TempPath;
            string fileName = System.IO.Path.Combine(tempPath, zipFileName);
            try
            {
                if (!System.IO.Directory.Exists(tempPath))
                    System.IO.Directory.CreateDirectory(tempPath);

                // A leftover zip file from an earlier run is removed so that the File.Exists check
                // after the download only passes for a file downloaded now.
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                try
                {
                    QXSystem.ReadFile(uuid, zipFileName, qxPath, tempPath);
                }
                catch (Exception)
                {
                    // If the download fails, a zip file with the same name next to the
                    // application's executable is used instead. If there is no such file, the
                    // original download error is rethrown and ends up in the logging catch below.
                    string customeFileName = System.IO.Path.Combine(
                        System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location) ?? string.Empty, zipFileName);
                    if (System.IO.File.Exists(customeFileName))
                    {
                        // use custom-calibrated zip file, if available and no valid zip file could be downloaded from QX
                        System.IO.File.Copy(customeFileName, fileName, true);
                    }
                    else
                        throw;
                }

                // A download that throws nothing but writes no file is treated as "no files", not
                // as an error.
                if (!System.IO.File.Exists(fileName))
                    return null;

                return UnZip(fileName);
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Unable to load the file '{0}' from the module - {1}", zipFileName, CUtil.BuildExceptionString(ex));
            }
            finally
            {
                // The zip file is deleted in every case. Only the extracted files in the
                // "unzipped" folder stay behind.
                try
                {
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                }
                catch
                {
                }
            }
            // Every failure is logged only, with no message box, and gives null.
            return null;
        }
        private static string[] UnZip(string zipFile)
        {
            // The extraction folder is shared by every caller that uses the same temp folder, so
            // running two extractions at once would overwrite each other's files.
            string unzipPath = Path.Combine(Path.GetDirectoryName(zipFile), "unzipped");
            if (Directory.Exists(unzipPath))
                Directory.Delete(unzipPath, true);

            // ExtractToDirectory throws if an entry already exists. Deleting the folder first is
            // what lets a second extraction succeed.
            ZipFile.ExtractToDirectory(zipFile, unzipPath);
            if (!Directory.Exists(unzipPath))
                return null;
            
            return Directory.GetFiles(unzipPath);
        }
        /// <summary>
        /// Blinks (switches between red and green if the blick parameter is true or is set to its default value
        /// or stops an LED blink action
        /// </summary>
        /// <param name="uuid">Device on which the LED should blink.</param>
        /// <param name="isBlink">Blink or stop blink.</param>
        public void BlinkLed(ulong uuid, bool isBlink)
        {
            // Walks LED indices from -1 up to 15 and stops at the first index the module rejects,
            // so a module with fewer LEDs only gets the ones it has. Index -1 is passed through as
            // given, so its meaning comes from SetLedMode.
            for (int led = -1; led < 16; led++)
            {
                try
                {
                    // When blinking is turned off, every LED reached is set to OffColor1 rather
                    // than put back to whatever mode it had before.
                    QXSystem.SetLedMode(uuid, led, isBlink ? eLedMode.SlowBlink : eLedMode.OffColor1);
                }
                catch (Exception ex)
                {
                    // A rejection at index 0, 4 or 8 ends the loop without logging, matching the
                    // existing note about modules that lack those LEDs. A rejection at any other
                    // index above 0, or at -1, is logged when positive and then also ends the
                    // loop.
                    if ((led > 0) && (led != 4) && (led != 8))
                    {
                        // no F2 at DMC12 or F2/P2 at MXFS
                        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "BlinkLed() - " + CUtil.BuildExceptionString(ex));
                    }
                    // Stops on the first failure, so any later indices are never tried, even if
                    // that module has them.
                    break;
                }
            }
        }
        /// <summary>
        /// Sets the input thresholds according to the HIGH/LOW state.
        /// </summary>
        /// <param name="uuid">Device on which the input thresholds have to be changed.</param>
        /// <param name="isLow">True if threshold LOW is requested.</param>
        public void SetDigitalIoInputThreshold(ulong uuid, bool isLow)
        {
            if (!m_DeviceList.TryGetValue(uuid, out Device device))
                return;

            DigitalIOPins digitalIOPins = device.DigitalIOPins;
            // The threshold is set on the cached DigitalIOPins object before the assignment, so
            // the cache holds the requested value even if the assignment fails. The read-back
            // below brings it back in line with the module.
            digitalIOPins.InputThreshold = isLow ? eInputThreshold.Low : eInputThreshold.High;
            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Setting input threshold of module {0:X12} to {1}",
                    uuid, CUtil.GetLocalizedEnumText(digitalIOPins.InputThreshold));
                QXSystem.AssignDigitalIOPins(uuid, digitalIOPins);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems($"SetDigitalIoInputThreshold({SignalData.GetUuidInHex6(uuid)})", uuid, ex, true, false);
            }

            // verify the assignment
            try
            {
                // The read-back copies through XML into the existing cached object, so references
                // others hold to device.DigitalIOPins see the module's actual state.
                digitalIOPins = QXSystem.ReadDigitalIOPins(uuid);
                device.DigitalIOPins.ConvertFromXML(digitalIOPins.ConvertToXML());
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems($"SetDigitalIoInputThreshold({SignalData.GetUuidInHex6(uuid)})", uuid, ex, true, false);
            }
        }
        /// <summary>
        /// Gets the SysLog Level of the specified module
        /// </summary>
        /// <param name="uuid">Device from which the set level should be shown.</param>
        /// <returns>Syslog level of the specified device.</returns>
        public eSysLogLevel GetSysLogLevel(ulong uuid)
        {
            // Always gives Unknown, whatever module is asked.
            return eSysLogLevel.Unknown;
        }
        /// <summary>
        /// Sets the SysLog Level of the specified module
        /// </summary>
        /// <param name="uuid">Device for which the Syslog Level should be set.</param>
        /// <param name="level">Syslog Level to be set</param>
        public void SetSysLogLevel(ulong uuid, eSysLogLevel level)
        {
        }
        /// <summary>
        /// Gets the SysLog server ip of the specified module
        /// </summary>
        /// <param name="uuid">Device for which the Syslog server ip should be read.</param>
        /// <returns>SysLog server ip of the specified module.</returns>
        public string GetSysLogServerIp(ulong uuid)
        {
            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Getting SysLog server IP of module {0:X12}", uuid);
                // Gives null after ProcessProblems has handled a read failure.
                return QXSystem.ReadSysLogServerIp(uuid);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems($"GetSysLogServerIp({SignalData.GetUuidInHex6(uuid)})", uuid, ex, true, false);
            }
            return null;
        }
        /// <summary>
        /// Sets the SysLog server ip of the specified module
        /// </summary>
        /// <param name="uuid">Device for which the Syslog server ip should be set.</param>
        /// <param name="ipAddress">SysLog server ip to be set</param>
        public void SetSysLogServerIp(ulong uuid, string ipAddress)
        {
            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Setting SysLog server IP of module {0:X12} to {1}", uuid, ipAddress);
                QXSystem.AssignSysLogServerIp(uuid, ipAddress);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems($"SetSysLogServerIp({SignalData.GetUuidInHex6(uuid)})", uuid, ex, true, false);
            }
        }

        public string GetHostIP(ulong uuid)
        {
            if (!m_DeviceList.ContainsKey(uuid))
                return null;

            // The lookup uses m_ScanResults, not the direct-connected list. A device that is in
            // the device list but has no scan result gives a null result here.
            ScanResult result = m_ScanResults.Find(sr => sr.UUID == uuid);
            if (result == null)
                return null;
            // The host IP is found by matching the interface MAC address, written as 12 hex
            // digits, together with the module's IP address and subnet mask.
            string sHostIP = CUtil.GetNetworAdapterIp(result.InterfaceMacAddress.ToString("X12"), result.IPAddress, result.SubNetMask);

            return sHostIP;
        }

        #endregion Miscellaneous
        #endregion public methods
    }
}
