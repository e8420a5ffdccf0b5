/*
 * Keeps the device state behind one XDevices instance: scan results, the device list and device
 * states, the lists of active signals, flags for which device families are loaded, and the UUIDs
 * of lost devices. Device notifications enter through QXSystem_DeviceNotification, which moves
 * itself onto the owner's UI thread, records the sender's UUID and then calls the one handler
 * registered for that notification type. UuidExists decides whether a scan UUID matches a list of
 * configured UUID patterns.
 */
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using System.Management;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using DevComponents.DotNetBar;
using System.Collections.Concurrent;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    public partial class DeviceHelper
    {
        #region constants

        private const string LOCALHOST = "localhost";
        private const string LOCALHOST_IP = "127.0.0.1";

        #endregion

        #region fields

        private bool m_IsNotificationHandlingInitialized;
        private eDeviceNotificationTypes m_NotificationSubscriptions;
        private readonly XDevices m_XDevices;

        /// <summary>
        /// Holds one handler per notification type, since the dictionary has one value per key.
        /// Notification types with no entry here are dropped by QXSystem_DeviceNotification after
        /// the UUID has been recorded.
        /// </summary>
        private readonly Dictionary<eDeviceNotificationTypes, QXEventHandler<DeviceNotificationEventArgs>>
            m_DeviceNotificationEventHandlers = new Dictionary<eDeviceNotificationTypes, QXEventHandler<DeviceNotificationEventArgs>>();

        private bool m_IsScanResultsWithoutScan;

        private readonly IList<ulong> m_IsWithNotifications = new List<ulong>();

        private List<QuantumX.ScanResult> m_ScanResults;

        private bool m_IsConnected;

        private readonly List<QuantumX.ScanResult> m_DirectConnectedScanResults = new List<QuantumX.ScanResult>();

        private readonly List<QuantumX.ScanResult> m_ConnectedScanResults = new List<QuantumX.ScanResult>();

        /// <summary>
        /// Stays null until a list is assigned through DeviceList, so readers must allow for null,
        /// as Count does.
        /// </summary>
        private SortedList<ulong, Device> m_DeviceList;

        private Dictionary<ulong, XDevices.CDeviceStates> m_DeviceStates;

        private List<SignalData> m_ActiveSignalDatas;

        private List<SignalData> m_ActiveAdditionalSignalDatas;

        private List<SignalData> m_ActiveFunctionalSignalDatas;

        private List<SignalData> m_ActiveDigitalIOSignalDatas;

        private List<SignalData> m_Subscriptions;

        private bool m_IsCXLoaded;

        private bool m_IsMX840Loaded;

        private bool m_IsMX471Loaded;

        private readonly List<ulong> m_LostDeviceUuids = new List<ulong>();

        #endregion

        #region constructor

        public DeviceHelper(XDevices xDevices)
        {
            m_XDevices = xDevices;
        }

        #endregion

        #region header

        public bool IsConnected
        {
            get { return m_IsConnected; }
        }

        public int Count
        {
            get
            {
                // A device list that was never assigned counts as 0 devices instead of throwing.
                return m_DeviceList?.Count ?? 0;
            }
        }

        public IList<QuantumX.ScanResult> DirectConnectedScanResults
        {
            get { return m_DirectConnectedScanResults; }
        }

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

        public List<SignalData> Subscriptions
        {
            get { return m_Subscriptions; }
            set { m_Subscriptions = value; }
        }

        public bool IsCXLoaded
        {
            get { return m_IsCXLoaded; }
            internal set { m_IsCXLoaded = value; }
        }

        public bool IsMX840Loaded
        {
            get { return m_IsMX840Loaded; }
            internal set { m_IsMX840Loaded = value; }
        }

        public bool IsMX471Loaded
        {
            get { return m_IsMX471Loaded; }
            internal set { m_IsMX471Loaded = value; }
        }

        public int LostDeviceCount
        {
            // The count is read under a lock on the list itself, so it agrees with any code that
            // locks the same list while changing it.
            get { lock (m_LostDeviceUuids) { return m_LostDeviceUuids.Count; } }
        }

        #endregion

        /// <summary>
        /// When called from a thread other than the owner's, the method posts a call to itself with
        /// BeginInvoke and returns at once without waiting. The posted call then finds
        /// InvokeRequired false and does the work, so handlers always run on the owner's thread.
        /// </summary>
        private void QXSystem_DeviceNotification(DeviceNotificationEventArgs e)
        {
            if (m_XDevices.Owner.InvokeRequired)
            {
                m_XDevices.Owner.BeginInvoke(new QXEventHandler<DeviceNotificationEventArgs>(QXSystem_DeviceNotification), e);
                return;
            }

            // This runs before the handler lookup, so the UUID is recorded even for notification
            // types that have no handler.
            AddAsIsWithNotifications(e.UUID);

            if (!m_DeviceNotificationEventHandlers.TryGetValue(e.NotificationType, out QXEventHandler<DeviceNotificationEventArgs> handler))
            {
                return;
            }

            handler(e);
        }

        /// <summary>
        /// Returns true if any entry in uuids matches scanUuid. A null array matches nothing.
        /// </summary>
        private static bool UuidExists(string[] uuids, string scanUuid)
        {
            if (uuids == null)
            {
                return false;
            }

            return Array.Exists(uuids, uuid =>
            {
                // Spaces are removed everywhere. Quotes are removed only when the entry ends with
                // one, and then every quote goes. For example, "00 1A" with its quotes becomes
                // 001A.
                string current = uuid.Replace(" ", string.Empty);
                if (current.EndsWith("\""))
                {
                    current = current.Replace("\"", string.Empty);
                }

                // An entry of * matches any scan UUID.
                if (current.Equals("*"))
                {
                    return true;
                }

                if (string.IsNullOrEmpty(current))
                {
                    return false;
                }

                // Entries starting with FW_ must equal the whole scan UUID, ignoring case, and are
                // never suffix-matched.
                if (current.StartsWith("FW_"))
                {
                    return current.Equals(scanUuid, StringComparison.OrdinalIgnoreCase);
                }

                // Any other entry must be 1 to 12 hex digits. Entries such as 12G4, or 13 digits
                // long, match nothing.
                if (!Regex.IsMatch(current, "^[0-9a-fA-F]{1,12}$"))
                {
                    return false;
                }

                // A short hex entry matches the end of the scan UUID, ignoring case. For example,
                // entry 1a2b matches scan UUID ABC1A2B but not 1A2BC.
                return scanUuid.EndsWith(current, StringComparison.OrdinalIgnoreCase);
            });
        }
    }
}
