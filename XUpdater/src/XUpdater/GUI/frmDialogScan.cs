/*
 * Lets the user choose which devices an update run targets: every device, a list of IP patterns, a
 * list of UUID patterns, or devices checked in a scanned list, a stored list or a list read from
 * an IP file. The caller passes the last saved choices to the constructor and reads them back
 * through LastScanMode, SelectedModules, StoredModules, MacAddresses, DontScan and IsRestart once
 * the dialog has closed. Device data comes from whoever handles GetPreScanResult and
 * GetNetworkAdapters. btnRescan_Click merges those results with the new-device dictionary and
 * marks each module connectable when its IP lies in a subnet of the PC's selected adapters. The
 * four trees are bound to the member lists, so the code changes those lists in place and then
 * calls RefreshItems. FormClosing checks the input and writes the choices into the members, and a
 * network address change rebuilds the adapter menu and rescans.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Validator;
using SELDAVIK.GUI.UserControls;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.Properties;
using SELDAVIK.XUpdater.XAPI;
using TraceTool;
using SELDAVIK.QuantumX_Assistant.GUI;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using File = System.IO.File;
using StreamReader = System.IO.StreamReader;

namespace SELDAVIK.XUpdater.GUI
{
	public partial class frmDialogScan : frmDialogTemplate
	{
		#region constant and enums
		/// <summary>
		/// Modes are stored and compared by name, through ToString and Equals, and the constructor
		/// checks the incoming name with Enum.IsDefined. The shown code never uses the numeric
		/// values.
		/// </summary>
		private enum eLastScanModes { all = 0, regex = 1, uuids = 2, selected = 3, stored = 4, ipFile = 5 }
		#endregion

		#region members
        /// <summary>
        /// Holds the name of an eLastScanModes value. It comes from the constructor argument, or
        /// "selected" when that name is unknown. FormClosing rewrites it from the radio button and
        /// tab the user left active.
        /// </summary>
        private string m_LastScanMode;
		private string m_IpRegEx;
		private string m_Uuids;
		private bool m_DontScan;
		/// <summary>
		/// Set only from the network settings dialog's Restart flag after an OK result.
		/// btnEditNetworkSettings_Click clears it on entry and starts a rescan when it ends up
		/// true.
		/// </summary>
		private bool m_Restart;
		/// <summary>
		/// Filled from the ';'-separated constructor argument. After an OK close in select mode it
		/// holds the hex12 UUIDs of the checked nodes, with "FW_" in front for FireWire devices.
		/// </summary>
		private List<string> m_UuidList = new List<string>();
        /// <summary>
        /// Hex12 UUIDs whose nodes advTree_DataNodeCreated checks again while the scanned list is
        /// rebuilt. btnRescan_Click fills it from the current checks, or from m_UuidList when the
        /// scanned tree is still empty.
        /// </summary>
        private List<string> m_PreservedUuidList = new List<string>();
        /// <summary>
        /// Alternates a UUID string, which may start with "FW_", and the device name it belongs to.
        /// For example, "00000000ABCD", "DevA", "FW_0000000012EF", "DevB" holds two devices.
        /// GetActualOrSavedStoredListResults reads it two entries at a time.
        /// </summary>
        private List<string> m_StoredUuidList = new List<string>();
        /// <summary>
        /// The saved IP-file choice with the file name removed, or after an OK close on the IP file
        /// tab the checked addresses. LoadIpListFromFile uses it to check nodes again when nothing
        /// in the tree is checked yet.
        /// </summary>
        private List<string> m_IpList = new List<string>();
        private clDevicesHelper.CNetworkAdapter[] m_NetworkAdapters = new clDevicesHelper.CNetworkAdapter[0];
        /// <summary>
        /// The key is the adapter's index in m_NetworkAdapters, or -1 for the FireWire item. The
        /// value is its MAC address, or "FireWire". Because the keys are sorted, joined values
        /// always come out in adapter order.
        /// </summary>
        private SortedList<int, string> m_SelectedMacAddresses = new SortedList<int, string>();
        private string m_MacAddresses;
        /// <summary>
        /// Bound as DataSource of both advTreeScannedList and advTreeScannedListForStore. Both
        /// trees therefore show the same objects, and both need RefreshItems after this list
        /// changes.
        /// </summary>
        private List<clDataScanModule> m_PreScanResults = new List<clDataScanModule>();
        /// <summary>
        /// Backing list of advTreeStoredList. The items are either objects from the latest scan or
        /// placeholders rebuilt from m_StoredUuidList.
        /// </summary>
        private List<clDataScanModule> m_StoredListResults = new List<clDataScanModule>();
        /// <summary>
        /// Backing list of advTreeIpListFromFile. LoadIpListFromFile fills it with entries whose
        /// UUID is 0.
        /// </summary>
        private List<clDataScanModule> m_IpListResults = new List<clDataScanModule>();
        /// <summary>
        /// connect writes this and disconnect reads it, so the two calls for one device must come
        /// in pairs with no other connect between them. It is true only when connect opened a new
        /// TCP connection.
        /// </summary>
        private bool isNewConnected;
        /// <summary>
        /// highlightFlashTimer_Tick reads this flag. Clearing it lets the next tick remove the
        /// highlight and stop the timer.
        /// </summary>
        private bool m_IsHighlighterFlashing;
        /// <summary>
        /// Static, so every instance shares the dictionary reference passed to the latest
        /// constructor call. Rescans append its values when the ShowNewScanModules setting is on.
        /// </summary>
        private static Dictionary<int, clDataScanModule> newDeviceScanResult;
		#endregion


		#region constructor
        /// <summary>
        /// The argument formats are: uuidList separated by ';', storedUuidList separated by '\0'
        /// into uuid and name pairs, and ipList as the IP file name followed by the checked
        /// addresses, all separated by ';'. The constructor also binds each tree to its list and
        /// builds the icon for the LED flash button.
        /// </summary>
        public frmDialogScan(string lastScanMode, string macAddresses, string ipRegEx, string uuidRegEx, string uuidList, string storedUuidList, string ipList, bool dontScan, ref Dictionary<int, clDataScanModule> myNewDevices)
		{
			InitializeComponent();

            newDeviceScanResult = myNewDevices;
            biFireWireNetworkAdapter.Enabled = false;
            biFireWireNetworkAdapter.Visible = false;
            splitContainer1.Panel2MinSize = splitContainer1.Panel1MinSize-toolStrip1.Width;
            // Each tree gets its own copies of the designer's column headers. The IP file tree
            // gets only the name and IP address columns.
            PrepareTreeColumns(advTreeScannedList);
            PrepareTreeColumns(advTreeStoredList);
            PrepareTreeColumns(advTreeScannedListForStore);
            PrepareTreeColumns(advTreeIpListFromFile);
            
            #region use IList
            // The lists are bound by reference. Later code changes them in place and calls
            // RefreshItems instead of assigning DataSource again.
            advTreeScannedList.DataSource = m_PreScanResults;
			advTreeStoredList.DataSource = m_StoredListResults;
			advTreeScannedListForStore.DataSource = m_PreScanResults;
			advTreeIpListFromFile.DataSource = m_IpListResults;
            #endregion DataBinding methode 1 : IList properties
        
			// Edit and flash stay disabled until advTree_SelectedIndexChanged sees a suitable
			// selection. The edit-file button is enabled only by LoadIpListFromFile, after it
			// finds the file.
			btnEditNetworkSettings.Enabled = false;
			btnFlashModuleLed.Enabled = false;
		    btnEditFile.Enabled = false;
			// IsDefined with a string matches enum names case-sensitively. An unknown name
			// therefore falls back to "selected", and the dialog opens in select mode.
			if (!Enum.IsDefined(typeof(eLastScanModes), lastScanMode))
			{
				lastScanMode = eLastScanModes.selected.ToString();
			}
			m_LastScanMode = lastScanMode;
            m_MacAddresses  = macAddresses;
            m_IpRegEx = ipRegEx;
            m_Uuids = uuidRegEx;
			if (!string.IsNullOrEmpty(uuidList))
			{
				m_UuidList.AddRange(uuidList.Split(';'));
			}

			if (!string.IsNullOrEmpty(storedUuidList))
			{
				// Splitting on '\0' undoes the join in StoredModules and restores the alternating
				// uuid and name entries.
				m_StoredUuidList.AddRange(storedUuidList.Split('\0'));
			}
            if (!string.IsNullOrEmpty(ipList))
            {
                m_IpList.AddRange(ipList.Split(';'));
                if (m_IpList.Count > 0)
                {
                    txtIpFile.Text = m_IpList[0];
                    m_IpList.RemoveAt(0);
                }
            }
			m_DontScan = dontScan;
			txtIpAddresses.Text = ipRegEx;
            txtUuids.Text = uuidRegEx;
            cbDontScan.Checked = dontScan;

            #region for highlighting btnFlashModuleled
            const int ico_size = 16;
            Bitmap icon = new Bitmap(ico_size, ico_size);
            Bitmap bm = new Bitmap(ico_size, ico_size);
            // Enum.Parse throws when the LedMode setting is not an eLedMode name. For a mode with
            // no case here, bm stays the blank 16×16 bitmap created above.
            switch (
                (QXFramework.eLedMode)
                    Enum.Parse(typeof(QXFramework.eLedMode), Settings.Default.LedMode)
                )
            {
                case QXFramework.eLedMode.Blink_Red:
                    bm = new Bitmap(Resources.bullet_ball_glass_red.ToBitmap());
                    break;

                case QXFramework.eLedMode.Blink_Green:
                    bm = new Bitmap(Resources.bullet_ball_glass_green.ToBitmap());
                    break;

                case QXFramework.eLedMode.Blink_Orange:
                    bm = new Bitmap(Resources.bullet_ball_glass_yellow.ToBitmap());
                    break;
            }
            if (bm.HorizontalResolution > 0)   // Mono's bitmaps of icons have no resolution
                icon.SetResolution(bm.HorizontalResolution, bm.VerticalResolution);

            // Draws the chosen image scaled into the 16×16 icon, whatever the size of the source
            // resource.
            using (var g = Graphics.FromImage(icon))
            {
                g.InterpolationMode =
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(
                    bm, new Rectangle(0, 0, ico_size, ico_size), 0, 0, bm.Width,
                    bm.Height, GraphicsUnit.Pixel);
                g.Dispose();
            }
            btnFlashModuleLed.Image = icon;
            #endregion 

        }

        /// <summary>
        /// get a description of whether 'all systems' or a selection was checked in list results
        /// </summary>
        public string LastScanMode
        {
            get
            {
                return m_LastScanMode;
            }
        }

		/// <summary>
		/// Returns one of the selected moduls in its own format:
		/// - all connectable devices	-> "*"
		/// - regexp expression			-> ip regExp
		/// - ip file					-> file name followed by the checked ip addresses, separated by ';'
		/// - list separated by ';'		-> uuid's of the checked devices
		/// - string empty				-> no devices found ->
		/// </summary>
        public string SelectedModules
		{
			// The modes "selected" and "stored" both reach the final join. For example, m_UuidList
			// ["00000000ABCD", "FW_0000000012EF"] gives "00000000ABCD;FW_0000000012EF". In ipFile
			// mode an empty file name gives an empty string even when addresses are listed, and a
			// file with no checked addresses gives just the file name.
			get
			{
				if (m_LastScanMode.Equals(eLastScanModes.all.ToString()))
				{
					return "*";
				}
				if (m_LastScanMode.Equals(eLastScanModes.regex.ToString()))
				{
					return m_IpRegEx;
				}
				if (m_LastScanMode.Equals(eLastScanModes.uuids.ToString()))
				{
					return m_Uuids;
				}
                if (m_LastScanMode.Equals(eLastScanModes.ipFile.ToString()))
                {
                    string ipList = txtIpFile.Text;
                    if (!string.IsNullOrEmpty(ipList) && m_IpList.Count > 0)
                    {
                        ipList += ";" + string.Join(";", m_IpList.ToArray());
                    }
                    return ipList;
                }
                return string.Join(";", m_UuidList.ToArray());			
			}
		}


        /// <summary>
        /// get the UpdList with the stored uuid's
        /// </summary>
        public string StoredModules
        {
            get
            {
                // Each stored entry already has the form uuid + "\0" + name, so joining with '\0'
                // gives a string that alternates uuid and name. The constructor's Split('\0')
                // reverses it.
                return string.Join("\0", m_StoredUuidList.ToArray());
            }
        }

		/// <summary>
		/// Returns the mac address of the selected network adapter.
		/// May be string.Empty (if no apadter was selected).
		/// </summary>
        public string MacAddresses
 {
            get
            {
                return m_MacAddresses;
            }
}

		/// <summary>
		/// Gets a value indicating whether [do not scan].
		/// </summary>
		/// <value><c>true</c> if [do not scan]; otherwise, <c>false</c>.</value>
		public bool DontScan
		{
			get
			{
				return m_DontScan;
			}
		}

		/// <summary>
		/// if true, the network settings dialog of a module requested a restart
		/// </summary>
		public bool IsRestart
		{
			get
			{
				return m_Restart;
			}
		}
		#endregion 

        #region GetPreScanResult
        public event EventHandler<GetPreScanResultEventArgs> GetPreScanResult;

        /// <summary>
        /// Raises GetPreScanResult with the selected MAC addresses joined by ';' in adapter-index
        /// order. The string is empty when no specific adapter is selected. Without a subscriber it
        /// returns one placeholder module built from a message string instead of an empty array.
        /// </summary>
        protected clDataScanModule[] DoGetPreScanResult()
        {
            if (GetPreScanResult != null)
            {
                // join mac adresses with ';' separator
                StringBuilder macAddresses = new StringBuilder();
                foreach (string mac in m_SelectedMacAddresses.Values)
                {
                    if (macAddresses.Length > 0)
                    {
                        macAddresses.Append(';');
                    }
                    macAddresses.Append(mac);
                }
                GetPreScanResultEventArgs e = new GetPreScanResultEventArgs(macAddresses.ToString());
                GetPreScanResult(this, e);
                return e.PreScanResult;
            }
            return new clDataScanModule[] { new clDataScanModule("No event handler defined!") };
        }
        #endregion 


        #region GetNetworkAdapters
        public event EventHandler<clDevicesHelper.GetNetworkAdaptersEventArgs> GetNetworkAdapters;

        /// <summary>
        /// Uses the same event pattern. Without a subscriber it returns an empty array, so the
        /// adapter menu keeps only its fixed items.
        /// </summary>
        protected clDevicesHelper.CNetworkAdapter[] DoGetNetworkAdapters()
        {
            if (GetNetworkAdapters != null)
            {
                clDevicesHelper.GetNetworkAdaptersEventArgs e = new clDevicesHelper.GetNetworkAdaptersEventArgs();
                GetNetworkAdapters(this, e);
                return e.NetworkAdapters;
            }
            return new clDevicesHelper.CNetworkAdapter[0];
        }
        #endregion
        #region declaration of system events
        #region Form
        private void frmDialogScan_Load(object sender, EventArgs e)
        {
            // Colours come from the global Office 2007 renderer, so the tabs, trees and text boxes
            // follow the application's colour scheme.
            Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
            Color backColor = renderer.ColorTable.Menu.FileColumnOneBackground;
            LinearGradientColorTable col = renderer.ColorTable.RibbonTabItemColors["Orange"].Selected.Background;

            tabControl1.ColorScheme.TabItemSelectedBackground = col.Start;
            tabControl1.ColorScheme.TabItemSelectedBackground2 = col.End;
            tabControl1.ColorScheme.TabPanelBackground = backColor;
            tabControl1.ColorScheme.TabPanelBackground2 = backColor;
            toolStrip1.BackColor = backColor;
            txtIpAddresses.BackColor = backColor;
            txtUuids.BackColor = backColor;
            tabControlPanel1.CanvasColor = backColor;
            advTreeScannedList.BackColor = backColor;
            tabControlPanel2.CanvasColor = backColor;
            advTreeStoredList.BackColor = backColor;
            advTreeScannedListForStore.BackColor = backColor;
            panel3.BackColor = backColor;
            tabControlPanel3.CanvasColor = backColor;
            txtIpFile.BackColor = backColor;
            advTreeIpListFromFile.BackColor = backColor;
            rbScanIpRange.BackColor = this.BackColor;
            cbDontScan.BackColor = this.BackColor;
            rbScanUuids.BackColor = this.BackColor;
            rbScanAndSelect.BackColor = this.BackColor;
            // This changes the colour table of the global renderer. The fill therefore applies to
            // every AdvTree drawn with that renderer, not only to this form's trees.
            renderer.ColorTable.AdvTree.Selection.FullRowSelect.Fill =
                 new DevComponents.WinForms.Drawing.SolidFill(Color.FromArgb(51, 153, 255));

            this.panel2.BringToFront();
            // Matches the group boxes to the designer's radio state, where whole system is
            // checked, before the saved mode below changes the radio buttons.
            groupBox1.Enabled = rbScanIpRange.Checked;
            groupBox2.Enabled = rbScanAndSelect.Checked;
            groupBox3.Enabled = rbScanUuids.Checked;
            m_Restart = false;
            // When the saved adapters are all gone and the user declines to try the others, the
            // dialog closes without scanning.
            if (!HandleNetworkAdapters())
            {
                this.Close();
                return;
            }

            // Removing the handler before adding it keeps exactly one subscription even if Load
            // runs again. FormClosing removes it.
            NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;
            NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;

            // The modes "selected", "stored" and "ipFile" all check the select radio button.
            // "stored" and "ipFile" also bring their own tab to the front first.
            if (m_LastScanMode.Equals(eLastScanModes.all.ToString()))
            {
                rbScanWholeSystem.Checked = true;
                rbScanWholeSystem.Focus();
            }
            else if (m_LastScanMode.Equals(eLastScanModes.regex.ToString()))
            {
                rbScanIpRange.Checked = true;
                rbScanIpRange.Focus();
            }
            else if (m_LastScanMode.Equals(eLastScanModes.uuids.ToString()))
            {
                rbScanUuids.Checked = true;
                rbScanUuids.Focus();
            }
            else if (m_LastScanMode.Equals(eLastScanModes.selected.ToString()))
            {
                rbScanAndSelect.Checked = true;
            }
            else if (m_LastScanMode.Equals(eLastScanModes.stored.ToString()))
            {
                tabControl1.SelectedTab = tabStoredList;
                rbScanAndSelect.Checked = true;
                rbScanAndSelect.Focus();
            }
            else if (m_LastScanMode.Equals(eLastScanModes.ipFile.ToString()))
            {
                tabControl1.SelectedTab = tabIpFile;
                rbScanAndSelect.Checked = true;
                rbScanAndSelect.Focus();
            }
            // Rescans only when select mode ended up checked. btnRescan_Click then reloads the IP
            // file and, unless the IP file tab is active, rebuilds the scanned and stored lists.
            PerformRescanIfNeeded();
        }

        /// <summary>
        /// Runs on every close, but writes results back only when the base form marked the close as
        /// OK through m_IsClosedOk. When validation fails, the close is cancelled and the dialog
        /// stays open.
        /// </summary>
        private void frmDialogScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribed first so that no rescan fires while the dialog closes. Each validation
            // failure below subscribes again because the dialog stays open.
            NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;

            if (!this.m_IsClosedOk)
            {
                return;
            }

            m_MacAddresses = GetSelectedMacAddresses(); // write to member m_MacAdresses dependent on selected network adapter (maybe string.Empty)
            if (rbScanIpRange.Checked)
            {
                #region test regexp editbox
                // Spaces are removed before splitting on ';'. A trailing ';' creates an empty
                // entry that matches no pattern, so the close is refused.
                string[] lines = txtIpAddresses.Text.Replace(" ", string.Empty).Split(';');

                // allowed:
                //      {number101}.{number102}.{number103}.{number104}
                //      {number101}.{number102}.{number103}.{number104}-{number104}
                //      {number101}.{number102}.{number103}.*
                string[] patterns = 
				{
					"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$",
                    "^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)-(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)|)$",
					"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}\\*$"
				};
                // insert port pattern "(:{number501})?"
                if (cbDontScan.Checked)
                {
                    for (int i = 0; i < patterns.Length; i++)
                    {
                        patterns[i] = patterns[i].Insert(patterns[i].Length - 1, "(:\\d{1,5})?");
                    }
                }
                foreach (string line in lines)
                {
                    if (!(
                        Regex.IsMatch(line, patterns[0])
                        || Regex.IsMatch(line, patterns[1])
                        || Regex.IsMatch(line, patterns[2])
                        || line.Equals("localhost")
                        )
                        )
                    {
                        // The message names the first entry that failed. Entries after it are not
                        // checked until the next attempt.
                        string msg = string.Format(frmDialogScan_Resources.There_are_only_the_following_patterns_allowed, line);
                        CUtil.ShowMsgBox(msg, this.Text, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtIpAddresses.Focus();
                        // Setting Cancel, calling CancelClosing and clearing m_IsClosedOk together
                        // keep the dialog open and stop this close from counting as OK.
                        e.Cancel = true;
                        this.CancelClosing();
                        m_IsClosedOk = false;
                        NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
                        return;
                    }
                }
                #endregion

                m_LastScanMode = eLastScanModes.regex.ToString();
                // Stores the same space-free text that was validated, so SelectedModules returns
                // exactly the accepted patterns.
                m_IpRegEx = txtIpAddresses.Text.Replace(" ", string.Empty);
                m_DontScan = cbDontScan.Checked;
            }
            else if (rbScanUuids.Checked)
            {
                #region test regexp editbox
                string[] lines = txtUuids.Text.Replace(" ", string.Empty).Split(';');

                // allowed:
				//      {hex12_data}
                string[] patterns = 
				{
					"^[0-9a-fA-F]{1,12}$"
				};
                foreach (string line in lines)
                {
                    // Each entry must be 1 to 12 hex digits, such as "ABCD" or "00000000ABCD".
                    // Thirteen digits, a "0x" prefix or an empty entry are refused.
                    if (!Regex.IsMatch(line, patterns[0]))
                    {
                        string msg = string.Format(frmDialogScan_Resources.There_are_only_the_following_patterns_for_uuids_allowed, line);
                        CUtil.ShowMsgBox(msg, this.Text, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtUuids.Focus();
                        e.Cancel = true;
                        this.CancelClosing();
                        m_IsClosedOk = false;
                        NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
                        return;
                    }
                }
                #endregion

                m_LastScanMode = eLastScanModes.uuids.ToString();
                m_Uuids = txtUuids.Text.Replace(" ", string.Empty);
            }
			else if (rbScanAndSelect.Checked)
			{
                // Outside the IP file tab, the active tab decides between "selected" (scanned
                // list) and "stored" (stored list).
                if (!tabControl1.SelectedTab.Equals(tabIpFile))
                {
                    m_LastScanMode = ((tabControl1.SelectedTab.Equals(tabScannedList)) ? eLastScanModes.selected : eLastScanModes.stored).ToString();
                    m_UuidList.Clear();
                    m_StoredUuidList.Clear();
                    // UUIDs come only from the checked items of the active tab's tree. The loop
                    // below saves the whole stored list, checked or not.
                    IEnumerable listToTransform = null;
                    if (tabControl1.SelectedTab.Equals(tabStoredList))
                    {
                        listToTransform = advTreeStoredList.CheckedItems;
                    }
                    else
                    {
                        listToTransform = advTreeScannedList.CheckedItems;
                    }
                    foreach (clDataScanModule dataModul in listToTransform)
                    {
                        // The UUID is formatted with GetUuidInHex12, and FireWire devices get the
                        // "FW_" prefix, the same form that advTree_DataNodeCreated looks up.
                        string uuid4byte1byteChecksum = clDevicesHelper.GetUuidInHex12(dataModul.UUID);
                        if (dataModul.IsFireWire)
                        {
                            uuid4byte1byteChecksum = "FW_" + uuid4byte1byteChecksum;  // QuantumFw need 'FW_'-prefixed uuid's
                        }
                        m_UuidList.Add(uuid4byte1byteChecksum);
                    }
                    // Each stored module is saved as "uuid\0name", so StoredModules yields
                    // alternating uuid and name. GetActualOrSavedStoredListResults rebuilds
                    // placeholders from these pairs on the next open.
                    foreach (clDataScanModule dataModul in m_StoredListResults)
                    {
                        string uuid4byte1byteChecksum = clDevicesHelper.GetUuidInHex12(dataModul.UUID);
                        if (dataModul.IsFireWire)
                        {
                            uuid4byte1byteChecksum = "FW_" + uuid4byte1byteChecksum;  // QuantumFw need 'FW_'-prefixed uuid's
                        }
                        m_StoredUuidList.Add(uuid4byte1byteChecksum + 
                            "\0" + dataModul.Name);
                    }
                }
                else
                {
                    // Saves only the checked addresses. The file name stays in txtIpFile, and
                    // SelectedModules puts it in front of the addresses.
                    m_LastScanMode = eLastScanModes.ipFile.ToString();
                    m_IpList.Clear();
                    foreach (clDataScanModule dataModul in this.advTreeIpListFromFile.CheckedItems)
                    {
                        m_IpList.Add(dataModul.IpAddress);
                    }
                }
			}
			else
			{
				// No other radio button is checked, which means whole-system mode.
				m_LastScanMode = eLastScanModes.all.ToString();
			}
        }
        #endregion

        /// <summary>
        /// Runs every 500 ms while enabled. While the flag is set, successive ticks switch the
        /// highlight from None to Orange and back. Once the flag is cleared, the highlight is set
        /// to None and the timer disables itself, so flashing always ends with no highlight.
        /// </summary>
        private void highlightFlashTimer_Tick(object sender, EventArgs e)
        {
            eHighlightColor highlightColor = highlighter1.GetHighlightColor(btnRescan);
            if (m_IsHighlighterFlashing && highlightColor == eHighlightColor.None)
            {
                highlightColor = eHighlightColor.Orange;
            }
            else
            {
                highlightColor = eHighlightColor.None;
            }
            highlighter1.SetHighlightColor(btnRescan, highlightColor);
            highlighter1.UpdateHighlights();
            if (!m_IsHighlighterFlashing)
            {
                (sender as System.Windows.Forms.Timer).Enabled = false;
            }
        }

        #region button events
        /// <summary>
        /// Toggles the adapter menu items. Clicking "all" while it is checked does nothing, so it
        /// cannot be switched off directly, and switching it on clears the specific adapters.
        /// Clicking a specific adapter switches "all" off first, and unchecking the last specific
        /// adapter switches "all" back on. For example, with "all" checked, clicking adapter 1
        /// gives {1: its MAC}, and clicking it again empties the list and checks "all" again.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            ButtonItem button = sender as ButtonItem;
            if (button == null)
            {
                return;
            }
            if ((sender == biAllNetworkAdapters) && (button.Checked))
            {
                return;
            }
            button.Checked = !button.Checked;
            if (sender == biAllNetworkAdapters)
            {
                m_SelectedMacAddresses.Clear();
                foreach (ButtonItem subitem in biSelectNetworkAdapters.SubItems)
                {
                    if (subitem != biAllNetworkAdapters)
                    {
                        subitem.Checked = false;
                    }
                }
            }
            else
            {
                if (biAllNetworkAdapters.Checked == true)
                {
                    biAllNetworkAdapters.Checked = false;
                    m_SelectedMacAddresses.Clear();
                }
                if (button.Checked == true)
                {
                    if (button.Equals(biFireWireNetworkAdapter))
                    {
                        // The FireWire item has Tag -1, set in HandleNetworkAdapters, and is
                        // stored with the value "FireWire" instead of a MAC.
                        m_SelectedMacAddresses.Add((int)button.Tag, "FireWire");
                    }
                    else
                    {
                        // For adapter items, Name holds the MAC address and Tag the index into
                        // m_NetworkAdapters, both set in HandleNetworkAdapters.
                        m_SelectedMacAddresses.Add((int)button.Tag, button.Name);
                    }
                }
                else
                {
                    m_SelectedMacAddresses.Remove((int)button.Tag);
                }
                if (m_SelectedMacAddresses.Count == 0)
                {
                    biAllNetworkAdapters.Checked = true;
                }
            }
            EnableControls();
            // Any change to the adapter selection makes the current scan out of date, so the
            // rescan button flashes until the user rescans.
            HighlightFlashRescanButton();
        }

        /// <summary>
        /// Choosing a radio button other than select stops the rescan flashing. Whole-system mode
        /// needs no input, so OK follows the checked state directly.
        /// </summary>
        private void rbScanWholeSystem_CheckedChanged(object sender, EventArgs e)
        {
            m_IsHighlighterFlashing = false;
            this.OkEnable = (sender as System.Windows.Forms.RadioButton).Checked;
        }

        private void rbScanIpRange_CheckedChanged(object sender, EventArgs e)
        {
            m_IsHighlighterFlashing = false;
            groupBox1.Enabled = (sender as System.Windows.Forms.RadioButton).Checked;
            // OK only needs non-empty text here. The patterns are checked in FormClosing.
            this.OkEnable = groupBox1.Enabled && (!string.IsNullOrEmpty(txtIpAddresses.Text));
        }

        private void txtIpAddresses_TextChanged(object sender, EventArgs e)
        {
            this.OkEnable = !string.IsNullOrEmpty(txtIpAddresses.Text);
        }

        private void rbScanUuids_CheckedChanged(object sender, EventArgs e)
        {
            m_IsHighlighterFlashing = false;
            groupBox3.Enabled = (sender as System.Windows.Forms.RadioButton).Checked;
            this.OkEnable = groupBox3.Enabled && (!string.IsNullOrEmpty(txtUuids.Text));
        }

        private void txtUuids_TextChanged(object sender, EventArgs e)
        {
            this.OkEnable = !string.IsNullOrEmpty(txtUuids.Text);
        }

        /// <summary>
        /// In select mode OK needs at least one scan result, whether or not anything is checked.
        /// When there are no results and the IP file tab is not shown, the rescan button flashes to
        /// prompt a scan.
        /// </summary>
        private void rbScanAndSelect_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Enabled = (sender as System.Windows.Forms.RadioButton).Checked;
            if (groupBox2.Enabled && !tabIpFile.IsSelected && m_PreScanResults.Count == 0)
            {
                HighlightFlashRescanButton();
            }
            this.OkEnable = groupBox2.Enabled && m_PreScanResults.Count > 0;
        }

        /// <summary>
        /// OK follows the checked nodes of the tree on the new tab. Leaving the IP file tab with no
        /// scan results starts the flashing. Opening the IP file tab with an empty tree calls
        /// PerformRescanIfNeeded, and btnRescan_Click then loads the file and returns early because
        /// that tab is active, so no network scan runs.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            SELDAVIKCheckedAdvTree tree = null;
            if (tabControl1.SelectedTab == tabScannedList)
            {
                tree = advTreeScannedList;
            }
            else if (tabControl1.SelectedTab == tabStoredList)
            {
                tree = advTreeStoredList;
            }
            else if (tabControl1.SelectedTab == tabIpFile)
            {
                tree = advTreeIpListFromFile;
            }
            this.OkEnable = tree != null && tree.CheckedNodes.Count > 0;
            if (e.NewTab != tabIpFile && e.OldTab == tabIpFile && m_PreScanResults.Count == 0)
            {
                HighlightFlashRescanButton();
            }
            else if (e.NewTab == tabIpFile)
            {
                if (this.advTreeIpListFromFile.Nodes.Count == 0)
                {
                    this.PerformRescanIfNeeded();
                }
                m_IsHighlighterFlashing = false;
            }
            tree.FocusAndSelectTopmost();
        }

        /// <summary>
        /// Handles nodes of the scanned, stored and scanned-for-store trees; the IP file tree does
        /// not subscribe. A node is checked only when its hex12 UUID, with "FW_" for FireWire
        /// devices, is in m_PreservedUuidList. Checks are set with eTreeAction.Mouse, so
        /// advTreeScannedList_AfterCheck does not copy them to the other tree.
        /// </summary>
        private void advTree_DataNodeCreated(object sender, DataNodeEventArgs e)
        {
            clDataScanModule dataModule = e.DataItem as clDataScanModule;
            if (dataModule == null)
            {
                e.Node.Enabled = false;
                return;
            }
            // A module that is not connectable gets a disabled node. Its checkbox shows
            // indeterminate, so it can neither be chosen nor look chosen.
            if (!dataModule.IsConnectable)
            {
                e.Node.Enabled = false;
                if (e.Node.CheckBoxVisible)
                {
                    e.Node.CheckState = CheckState.Indeterminate;
                }
            }
            else
            {
                if (e.Node.CheckBoxVisible)
                {
                    if (dataModule.IsFireWire)
                    {
                        e.Node.SetChecked(m_PreservedUuidList.Contains("FW_" + clDevicesHelper.GetUuidInHex12(dataModule.UUID)), eTreeAction.Mouse);
                    }
                    else
                    {
                        e.Node.SetChecked(m_PreservedUuidList.Contains(clDevicesHelper.GetUuidInHex12(dataModule.UUID)), eTreeAction.Mouse);
                    }
                }
            }
            // Shows red text when the module type contains the QXLDR module name.
            if (!string.IsNullOrEmpty(dataModule.ModuleType) && dataModule.ModuleType.Contains(clSystemParameters.eModuleName.QXLDR.ToString()))
            {
                e.Node.Style = elementStyleRed;
            }
            // Cells[5] is the comment column, because PrepareTreeColumns gives the three trees
            // that use this handler six columns with the comment last. Modules with no announce
            // data get a red comment cell. Announced modules get gray text, which replaces any red
            // style set above.
            if (Settings.Default.ShowNewScanModules)
            {
                if (dataModule.announce == null)
                {
                    e.Node.Cells[5].StyleNormal = elementStyleRed;
                }
                else
                {
                    e.Node.Style = elementStyleGray;
                }
            }
        }

        /// <summary>
        /// The multi-select tree raises SelectionChanged instead. Forwarding it keeps the button
        /// states in step with that tree as well.
        /// </summary>
        private void advTreeScannedListForStore_SelectionChanged(object sender, EventArgs e)
        {
            advTree_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Editing needs a module with an IP address. Flashing needs an enabled node and a non-zero
        /// UUID. Entries loaded from an IP file are created with UUID 0, so flashing stays disabled
        /// while one of them is selected.
        /// </summary>
        private void advTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdvTree tree = sender as AdvTree;
            if (tree == null)
            {
                return;
            }
            clDataScanModule dataModule = tree.SelectedValue as clDataScanModule;
            btnEditNetworkSettings.Enabled = ((dataModule != null) && !string.IsNullOrEmpty(dataModule.IpAddress));
            btnFlashModuleLed.Enabled = ((dataModule != null) && tree.SelectedNode.Enabled && (dataModule.UUID != 0));
        }

        /// <summary>
        /// The stored and scanned-for-store trees share the stored tab. The edit and flash buttons
        /// use advTreeStoredList when it has a selection, otherwise the other tree, so entering one
        /// tree clears the selection of the other.
        /// </summary>
        private void advTree_Enter(object sender, EventArgs e)
        {
            if (sender.Equals(advTreeStoredList))
            {
                advTreeScannedListForStore.SelectedNodes.Clear();
                advTreeScannedListForStore.SelectedIndex = -1;
                advTreeScannedListForStore.SelectedIndex = -1;
            }
            else if (sender.Equals(advTreeScannedListForStore))
            {
                advTreeStoredList.SelectedNodes.Clear();
                advTreeStoredList.SelectedIndex = -1;
                advTreeStoredList.SelectedIndex = -1;
            }
        }

        private void advTree_Leave(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// OK changes only when the tree belongs to the active tab. A check change not made with
        /// eTreeAction.Mouse is copied to the same data item in the other of the scanned and stored
        /// trees. The copy uses Mouse, so it does not come back. For example, tsbtnRemove_Click
        /// unchecks with eTreeAction.Code, so the scanned list loses that check too.
        /// </summary>
        private void advTreeScannedList_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            SELDAVIKCheckedAdvTree tree = sender as SELDAVIKCheckedAdvTree;
            if (
                (tree.Equals(advTreeScannedList) && tabControl1.SelectedTab.Equals(tabScannedList))
                || (tree.Equals(advTreeStoredList) && tabControl1.SelectedTab.Equals(tabStoredList))
                || (tree.Equals(advTreeIpListFromFile) && tabControl1.SelectedTab.Equals(tabIpFile))
                )
            {
                this.OkEnable = tree.CheckedNodes.Count > 0;
            }
            if (e.Action != eTreeAction.Mouse)
            {
                if ((tree.Equals(advTreeStoredList)) || 	// update item selected in one tab in the other tab, too
                    (tree.Equals(advTreeScannedList))
                    )
                {
                    AdvTree otherTree = tree.Equals(advTreeScannedList) ? advTreeStoredList as AdvTree : advTreeScannedList as AdvTree;
                    // The node is found by data key, that is, the same clDataScanModule object.
                    // FillStoredList puts the scan's own objects into the stored list, which is
                    // what lets the keys match across both trees.
                    Node node = otherTree.FindNodeByDataKey(e.Cell.Parent.DataKey);
                    if (node != null)
                    {
                        node.SetChecked(e.Cell.CheckState, eTreeAction.Mouse);
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a scan result adds it to the stored list, the same as the Add button.
        /// </summary>
        private void advTreeScannedListForStore_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            tsbtnAdd.PerformClick();
        }

        /// <summary>
        /// Copies the selected scan results into the stored list, skipping those with UUID 0 and
        /// those List.Contains already finds. The stored tree is then refreshed, sorted and given
        /// the check states of the scanned tree, all between BeginUpdate and EndUpdate.
        /// </summary>
        private void tsbtnAdd_Click(object sender, EventArgs e)
        {
            if (advTreeScannedListForStore.SelectedNodes.Count == 0)
            {
                return;
            }
            advTreeStoredList.BeginUpdate();
            foreach (clDataScanModule item in advTreeScannedListForStore.SelectedItems)
            {
                if (item.UUID != 0)
                {
                    if (!m_StoredListResults.Contains(item))
                    {
                        m_StoredListResults.Add(item);
                    }
                }
            }
            advTreeStoredList.RefreshItems();
            advTreeStoredList.Nodes.Sort();
            // New stored nodes take the check state of the matching node in the scanned tree, or
            // indeterminate when there is none.
            MatchItemCheckStatesOfStoredList();
            advTreeStoredList.EndUpdate(true);
        }

        /// <summary>
        /// Removes the single selected stored entry. Unchecking it first with eTreeAction.Code
        /// makes AfterCheck clear the same item in the scanned list. The selection then stays at
        /// the same flat position or moves to the last node: with 3 nodes, removing index 2 selects
        /// index 1, and removing the only node sets -1.
        /// </summary>
        private void tsbtnRemove_Click(object sender, EventArgs e)
        {
            if (advTreeStoredList.SelectedIndex < 0)
            {
                return;
            }
            int selectedIndex = advTreeStoredList.GetNodeFlatIndex(advTreeStoredList.SelectedNode);
            advTreeStoredList.BeginUpdate();
            if (advTreeStoredList.SelectedNode.Checked)
            {
                advTreeStoredList.SelectedNode.SetChecked(false, eTreeAction.Code);
            }
            this.m_StoredListResults.Remove(this.advTreeStoredList.SelectedValue as clDataScanModule);
            this.advTreeStoredList.RefreshItems();
            advTreeStoredList.EndUpdate(true);
            if (selectedIndex < this.advTreeStoredList.Nodes.Count)
            {
                advTreeStoredList.SelectedIndex = selectedIndex;
            }
            else
            {
                advTreeStoredList.SelectedIndex = advTreeStoredList.Nodes.Count - 1;
            }
            this.OkEnable = advTreeStoredList.CheckedNodes.Count > 0;
        }

        /// <summary>
        /// Clears the stored list in one step. Unlike single removal it does not uncheck anything
        /// first, so checks in the scanned list stay as they are, and OK is switched off.
        /// </summary>
        private void tsbtnRemoveAll_Click(object sender, EventArgs e)
        {
            this.advTreeStoredList.BeginUpdate();
            this.OkEnable = false;
            this.m_StoredListResults.Clear();
            this.advTreeStoredList.RefreshItems();
            this.advTreeStoredList.EndUpdate(true);
        }

        /// <summary>
        /// Moves the splitter by half the width difference so the two trees end up about the same
        /// width. For example, stored 300 px and scanned 200 px gives dif 50, and the splitter
        /// moves 50 px left. A wider scanned tree gives a negative dif and moves the splitter
        /// right.
        /// </summary>
        private void splitContainer1_Resize(object sender, EventArgs e)
        {
            int dif = (advTreeStoredList.Width - advTreeScannedListForStore.Width) / 2;
            splitContainer1.SplitterDistance -= dif;
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            btnOpenFile.Enabled = false;
            btnEditFile.Enabled = false;
            // Using the current path as both directory and file name opens the dialog at the
            // previously chosen file.
            openFileDialog1.InitialDirectory = txtIpFile.Text;
            openFileDialog1.FileName = txtIpFile.Text;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtIpFile.Text = openFileDialog1.FileName;
                LoadIpListFromFile();
                // A loaded file with at least one valid entry stops the rescan flashing, because
                // the IP file tab now has something to choose from.
                if (highlightFlashTimer.Enabled && this.m_IpListResults.Count > 0)
                {
                    m_IsHighlighterFlashing = false;
                }
            }
            btnOpenFile.Enabled = true;
        }

        /// <summary>
        /// The form is disabled while the modal text editor is open. It is enabled again
        /// afterwards, even after an exception, which is traced and shown to the user.
        /// </summary>
        private void btnEditFile_Click(object sender, EventArgs e)
        {
            try
            {
                this.Enabled = false;
                using (frmDialogEditText textEditDialog = new frmDialogEditText())
                {
                    Image img = Resources.IP.Clone() as Image;
                    img.Tag = "with_background";
                    textEditDialog.Image = img;
                    textEditDialog.Text = frmDialogScan_Resources.Edit_IP_address_file;
                    textEditDialog.InfoText = frmDialogScan_Resources.Enter_descriptions_and_IP_addresses_separated_by_tabulators_one_IP_per_linebrYou_may_precede_lines_with_a_semicolon__to_mark_them_as_unused_comment_line;
                    textEditDialog.FileName = this.txtIpFile.Text;
                    if (textEditDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Reloading after OK keeps the addresses that were checked before the
                        // edit, because LoadIpListFromFile collects them before clearing the list.
                        LoadIpListFromFile();
                    }
                }
            }
            catch (Exception ex)
            {
                TTrace.Error.Send(frmDialogScan_Resources.Edit_file + " - " + ex.Message);
                CUtil.ShowMsgBox(ex.Message, frmDialogScan_Resources.Edit_file, eMsgBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Enabled = true;
        }

        /// <summary>
        /// Outside select mode it only enables OK. Otherwise it reloads the IP file list every time
        /// and stops there when the IP file tab is active. In all other cases it rebuilds the
        /// scanned list, checks which modules are connectable and rebuilds the stored list.
        /// </summary>
        private void btnRescan_Click(object sender, EventArgs e)
        {
            // In other modes OK is left to their own handlers. During a select-mode rescan it
            // stays off until the tab checks at the end decide.
            OkEnable = !groupBox2.Enabled;
            if (!groupBox2.Enabled)
            {
                return;
            }
            // The file list is reloaded even when another tab is shown, so the IP file tab is
            // already filled when the user switches to it.
            this.LoadIpListFromFile();
            if (this.tabControl1.SelectedTab.Equals(tabIpFile))
            {
                return;
            }
            string statusText = frmDialogScan_Resources.Rescan;
            SetStatusText(statusText);
            Cursor.Current = Cursors.WaitCursor;
            // Taken before m_PreScanResults is cleared. It holds the current stored entries, now
            // marked not connectable, or placeholders rebuilt from the saved pairs when the stored
            // list is still empty.
            var restoredStoredListResults = GetActualOrSavedStoredListResults();
            m_PreservedUuidList.Clear();
            // Remembers the current checks so that advTree_DataNodeCreated can restore them. On
            // the first scan the saved m_UuidList is used instead.
            if (advTreeScannedList.Nodes.Count > 0)
            {
                foreach (clDataScanModule dataModul in advTreeScannedList.CheckedItems)
                {
                    m_PreservedUuidList.Add(clDevicesHelper.GetUuidInHex12(dataModul.UUID));
                }
            }
            else if (m_UuidList.Count > 0)
            {
                m_PreservedUuidList.AddRange(m_UuidList);
            }
            // Clearing and refreshing before BeginUpdate shows empty trees while the scan runs.
            m_PreScanResults.Clear();
            advTreeScannedList.RefreshItems();
            advTreeScannedListForStore.RefreshItems();
            advTreeScannedList.BeginUpdate();
            advTreeScannedListForStore.BeginUpdate();
            btnRescan.Enabled = false;
            #region Get PreProduced ScanResult from main
            SetStatusText(statusText + " - " + frmDialogScan_Resources.loading);
            // Results are appended to the bound list, and the trees show them only after the
            // RefreshItems calls further down.
            m_PreScanResults.AddRange(DoGetPreScanResult());
            // Modules from the shared new-device dictionary are added only when the
            // ShowNewScanModules setting is on.
            if ((newDeviceScanResult != null) && Settings.Default.ShowNewScanModules)
            {
                m_PreScanResults.AddRange(newDeviceScanResult.Values);
            }
            #endregion
            #region now we can determine subnet filter items
            // Decides IsConnectable for every result. FireWire modules always pass. Modules with a
            // known mask or the loader type get a direct subnet test. Other modules with a UUID
            // are asked for their network configuration or checked against their announced
            // addresses. Anything left fails.
            if (m_PreScanResults.Count > 0)
            {
                int pause = 250;   // wait to give older qxw's a chance to respond within 100 ms (ddpsrv is running max once per second)
                // The PC's subnets are collected once per rescan and limited to the selected
                // adapters.
                var pcIpAndMaskBytesFromAllAdapters = GetPcIpAndMaskBytes(m_SelectedMacAddresses);
                for (int i = 0; i < m_PreScanResults.Count; i++)
                {
                    var scannedDataModule = m_PreScanResults[i];
                    TTrace.Debug.Send(string.Format(frmDialogScan_Resources.Found_01, "[" + scannedDataModule.ModuleType + "/" + scannedDataModule.Name + "] " + clDevicesHelper.GetUuidInHex12(scannedDataModule.UUID), (scannedDataModule.IsFireWire ? " (FireWire)" : " (" + scannedDataModule.IpAddress + ":" + scannedDataModule.SubnetMask + ")")));

                    if (scannedDataModule.IsFireWire)
                    {
                        scannedDataModule.IsConnectable = true;
                    }
                    else
                    {
                        bool isIpValid = false;
                        bool setError = false;
                        // A loader without a mask passes null here, so IsIpInPcSubnet tests only
                        // against the PC's own masks.
                        if ((!string.IsNullOrEmpty(scannedDataModule.SubnetMask)) ||
                            (scannedDataModule.ModuleType==clSystemParameters.eModuleName.QXLDR.ToString()))
                        {
                            // don't propose loader or wrong subnet
                            isIpValid =
                                IsIpInPcSubnet(
                                    pcIpAndMaskBytesFromAllAdapters,
                                    scannedDataModule.IpAddress, scannedDataModule.SubnetMask);
                        }
                        else if (scannedDataModule.UUID > 0)
                        {
                            // give older qxw's some time to respond within 100 ms (ddpsrv is running max once per second)
                            if (pause > 0)
                            {
                                // pause is set to 0 right after the sleep, so the wait happens at
                                // most once per rescan, before the first module that needs
                                // querying.
                                Thread.Sleep(pause);
                                pause = 0;
                            }
                            // Only modules already reported as connectable are queried. All others
                            // keep isIpValid false and end up disabled.
                            if (scannedDataModule.IsConnectable)
                            {
                                if (scannedDataModule.announce == null)
                                {
                                    clNetworkData netSettings;
                                    // If reading the network data fails, setError is true and
                                    // isIpValid stays false, so the module is marked not
                                    // connectable.
                                    setError =
                                        !clQXFrameworkUtilites.GetNetworkData(
                                            scannedDataModule.UUID, true,
                                            out netSettings);
                                    if (!setError)
                                    {
                                        // find out whether a predefined network configuration exists with same subnetmask
                                        if (
                                            (netSettings.HasSpecificAdapter(clEth.eAdapterPosition.FrontSide)) &&
                                            (!netSettings.GetIsDhcp(clEth.eAdapterPosition.FrontSide)) &&
                                            scannedDataModule.IpAddress.Equals(
                                                netSettings.GetIpAddress(
                                                    clEth.eAdapterPosition.FrontSide))
                                            )
                                        {
                                            // When the front adapter has a static address equal to
                                            // the scanned one, the module is tested with that
                                            // adapter's configured mask.
                                            isIpValid =
                                                IsIpInPcSubnet(
                                                    pcIpAndMaskBytesFromAllAdapters,
                                                    scannedDataModule.IpAddress,
                                                    netSettings.GetSubnetMask(
                                                        clEth.eAdapterPosition.FrontSide));
                                        }
                                        // The backplane adapter gets the same test only when the
                                        // front adapter did not already put the module in a PC
                                        // subnet.
                                        if (
                                            (!isIpValid) &&
                                            (netSettings.HasSpecificAdapter(
                                                clEth.eAdapterPosition.BackplaneSide)) &&
                                            (!netSettings.GetIsDhcp(
                                                clEth.eAdapterPosition.BackplaneSide)) &&
                                            scannedDataModule.IpAddress.Equals(
                                                netSettings.GetIpAddress(
                                                    clEth.eAdapterPosition.BackplaneSide))
                                            )
                                        {
                                            isIpValid =
                                                IsIpInPcSubnet(
                                                    pcIpAndMaskBytesFromAllAdapters,
                                                    scannedDataModule.IpAddress,
                                                    netSettings.GetSubnetMask(
                                                        clEth.eAdapterPosition.BackplaneSide));
                                        }
                                        if (!isIpValid)
                                        {
                                            // all amplifiers with [dhcp]1 (whether QX1-QX5) are assigned by DHCP
                                            // or they regard theirself as loader 
                                            // and even if an ip adress was electronically defined using a '@'-file representation (on a [dhcp]9 indicated two euqal subnet peers. 
                                            // For this common purpose we will get the subnet info from qxw directly
                                            // else we have to determine the subnet info (normally from loader modules)
                                            if (
                                                (netSettings.GetIsDhcp(
                                                    clEth.eAdapterPosition.BackplaneSide)) ||
                                                scannedDataModule.ModuleType.Contains(
                                                    clSystemParameters.eModuleName.QXLDR.ToString())
                                                )
                                            {
                                                isIpValid = IsIpInPcSubnet(
                                                    pcIpAndMaskBytesFromAllAdapters,
                                                    scannedDataModule.IpAddress, null);
                                            }
                                            else
                                            {
                                                // Otherwise the backplane's configured mask takes
                                                // part in the two-way comparison in IsIpInPcSubnet.
                                                isIpValid = IsIpInPcSubnet(
                                                    pcIpAndMaskBytesFromAllAdapters,
                                                    scannedDataModule.IpAddress,
                                                    netSettings.GetSubnetMask(
                                                        clEth.eAdapterPosition.BackplaneSide));
                                            }
                                        }
                                    }
                                }
                                #region Sonderbehandlung bei direktem Ip-Datei-Scan
                                else if (Settings.Default.ShowNewScanModules)
                                {    //Suche nach neuen Announce Meldungen auf dem laufenden Netzwerk
                                    for (int ipIndex = 0; ipIndex < scannedDataModule.announce.parms.netSettings.iface.ipv4.Length; ipIndex++)
                                    {
                                        isIpValid = false;    
                                        isIpValid = IsIpInPcSubnet(pcIpAndMaskBytesFromAllAdapters, scannedDataModule.IpAddress,scannedDataModule.announce.parms.netSettings.iface.ipv4[ipIndex].netMask);
                                        if (isIpValid == true)
                                        {
                                            // The module in the list is the same object as
                                            // scannedDataModule, so the list entry and the later
                                            // IsConnectable write refer to one item.
                                            m_PreScanResults[i].IpAddress = scannedDataModule.announce.parms.netSettings.iface.ipv4[ipIndex].address;
                                            m_PreScanResults[i].SubnetMask = scannedDataModule.announce.parms.netSettings.iface.ipv4[ipIndex].netMask;
                                            break;
                                        }
                                    }
                                    
                                }
                                #endregion Ende Announce Behandlung bei der IP-Datei Suche
                            }
                        }
                        // A module that reached none of the tests above, such as one with UUID 0,
                        // no mask and a type other than loader, ends up not connectable.
                        scannedDataModule.IsConnectable = isIpValid;
                    }
                }
            }
            #endregion
            // Turns saved selections that are still in the older IP-address form into UUIDs before
            // the nodes are created, so they can be checked.
            ConvertOldIpListToUuidList(m_PreservedUuidList);
            SetStatusText(statusText + " - " + frmDialogScan_Resources.filling_lists);
            #region together fill scanned list and stored list
            advTreeScannedList.RefreshItems();
            advTreeScannedListForStore.RefreshItems();
            advTreeScannedList.Nodes.Sort();
            advTreeScannedListForStore.Nodes.Sort();
            advTreeScannedList.EndUpdate(true);
            advTreeScannedListForStore.EndUpdate(true);
            // Stored entries found in the new scan are replaced by the scan's objects. Those not
            // found stay as not-connectable placeholders.
            FillStoredList(restoredStoredListResults);
            #endregion
            SetStatusText(statusText + " - " + frmDialogScan_Resources.setting_states);
            // All three lists on the first two tabs are disabled together when the scan found
            // nothing.
            this.advTreeScannedList.Enabled = (advTreeScannedList.Nodes.Count > 0);
            this.advTreeStoredList.Enabled = this.advTreeScannedList.Enabled;
            this.advTreeScannedListForStore.Enabled = this.advTreeScannedList.Enabled;
            btnRescan.Enabled = true;
            // A finished rescan ends any flashing that asked for it.
            if (highlightFlashTimer.Enabled)
            {
                m_IsHighlighterFlashing = false;
            }
            // OK follows the checked nodes of the tree on the active tab. A disabled tree leaves
            // OK off, as set at the top.
            if (tabControl1.SelectedTab.Equals(tabScannedList))
            {
                advTreeScannedList.FocusAndSelectTopmost();
                if (this.advTreeScannedList.Enabled)
                {
                    this.OkEnable = this.advTreeScannedList.CheckedNodes.Count > 0;
                }
            }
            else if (tabControl1.SelectedTab.Equals(tabStoredList))
            {
                advTreeStoredList.FocusAndSelectTopmost();
                if (this.advTreeStoredList.Enabled)
                {
                    this.OkEnable = this.advTreeStoredList.CheckedNodes.Count > 0;
                }
            }
            else if (tabControl1.SelectedTab.Equals(tabIpFile))
            {
                advTreeIpListFromFile.FocusAndSelectTopmost();
                if (this.advTreeIpListFromFile.Enabled)
                {
                    this.OkEnable = this.advTreeIpListFromFile.CheckedNodes.Count > 0;
                }
            }
            Cursor.Current = Cursors.Default;
            
            SetStatusText();
        }
        /// <summary>
        /// Opens the network settings of the selected module. On the stored tab it uses
        /// advTreeStoredList when that tree has a selection, otherwise the scanned-for-store tree.
        /// The IP file tab connects first because its entries have UUID 0. The finally block
        /// refreshes the form, rescans after a restart request and re-runs the selection handler.
        /// </summary>
        private void btnEditNetworkSettings_Click(object sender, EventArgs e)
        {
            m_Restart = false;
			clDataScanModule dataModule = null;
            
			SELDAVIKAdvTree tree = null;
            if (tabControl1.SelectedTab.Equals(tabScannedList))
            {
				tree = advTreeScannedList;
            }
            else if (tabControl1.SelectedTab.Equals(tabStoredList))
            {
                if (this.advTreeStoredList.SelectedIndex != -1)
                {
                    tree = advTreeStoredList;
                }
                else
                {
                    tree = advTreeScannedListForStore;
                }
			}
			else if (tabControl1.SelectedTab.Equals(tabIpFile))
			{
				tree = advTreeIpListFromFile;
			}
			if (tree != null)
			{
				dataModule = tree.SelectedValue as clDataScanModule;
			}
			if (dataModule == null)
			{
				return;
			}
			
			// Only IP file entries need their own connection, because they carry no UUID from a
			// scan.
			bool connectDevice = tabControl1.SelectedTab.Equals(tabIpFile);
            try
            {
                using (frmDialogNetworkSettings dialog = new frmDialogNetworkSettings())
                {
                    if (this.Owner != null)
                    {
                        dialog.HelpRequested += (this.Owner as frmMain).frmMain_HelpRequested;
                        dialog.HelpButton = true;
                    }
                    dialog.Uuid = dataModule.UUID;
                    // UDP is switched off for FireWire modules and for modules reached through the
                    // IP file connection.
                    dialog.IsUdp = !dataModule.IsFireWire && !connectDevice;
					if (connectDevice)
					{
						try
						{
							// Replaces the UUID with the handle returned by connect. That handle
							// is 0 when the connection fails, and the dialog is then skipped.
							dialog.Uuid = connect(dataModule);
							
						}
						catch (Exception ex)
						{
							// A connect exception is shown with the module's address, and a Uuid
							// of 0 keeps the settings dialog from opening.
							dialog.Uuid = 0;
                            CUtil.ShowMsgBox(string.Format("{0} ({1})", ex.Message, dataModule.IpAddress), "Edit", eMsgBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
						
					// The settings dialog opens only when a UUID is available. The disconnect
					// inside this block closes a connection that connect opened itself.
					if (dialog.Uuid != 0)
					{
						if (dialog.ShowDialog(this) == DialogResult.OK)
						{
							this.m_Restart = dialog.Restart;
						}
						if (connectDevice) disconnect(dataModule);
					}
                }
            }
            finally
            {
                this.Refresh();
                this.BringToFront();  // otherwise messageBox 'New settings' is not on top of desktop
                if (m_Restart)
                {
                    // The restart can change the module's address, so the lists are rebuilt.
                    btnRescan.PerformClick();
                }
                if (tree != null)
                {
                    tree.Focus();
                    // The selection handler runs again so that the edit and flash buttons match
                    // data that may have changed.
                    advTreeScannedListForStore_SelectionChanged(tree, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Chooses the tree the same way as btnEditNetworkSettings_Click. It connects, starts the
        /// LED blinking in the configured mode, shows frmLedFlashing modally until it closes, stops
        /// the blinking and disconnects. Any exception ends the action without a message.
        /// </summary>
        private void btnFlashModuleLed_Click(object sender, EventArgs e)
        {
            clDataScanModule dataModule = null;
            if (tabControl1.SelectedTab.Equals(tabScannedList))
            {
                dataModule = advTreeScannedList.SelectedValue as clDataScanModule;
            }
            else if (tabControl1.SelectedTab.Equals(tabStoredList))
            {
                if (this.advTreeStoredList.SelectedIndex != -1)
                {
                    dataModule = advTreeStoredList.SelectedValue as clDataScanModule;

                }
                else
                {
                    dataModule = advTreeScannedListForStore.SelectedValue as clDataScanModule;

                }
            }
            else if (tabControl1.SelectedTab.Equals(tabIpFile))
            {
                dataModule = advTreeIpListFromFile.SelectedValue as clDataScanModule;

            }
            if (dataModule == null)
            {
                return;
            }
            try
            {
                var ledMode = (QXFramework.eLedMode)
					 Enum.Parse(
						 typeof(QXFramework.eLedMode), 
						 Settings.Default.LedMode
						 );
				ulong uuidHandle = connect(dataModule);
                // A handle of 0 means the connection failed, so no blinking is tried. The
                // disconnect below then does nothing, because connect left isNewConnected false.
                if (uuidHandle > 0)
                {
                    // When starting the blink fails, a stop request is still sent in the else
                    // branch.
                    if (
                        clQXFrameworkUtilites.BlinkLed(
                        uuidHandle, 
                        ledMode, 
                        true))   // start blinking
                        {
                        frmLedFlashing dialog = new frmLedFlashing(
                            uuidHandle
                            );
                        dialog.ShowDialog();
                        clQXFrameworkUtilites.BlinkLed(uuidHandle, ledMode, false);   // stop blinking - if locked, nothing will happen
                    }
                    else
                    {
                        clQXFrameworkUtilites.BlinkLed(uuidHandle, ledMode, false);   // stop blinking - if locked, nothing will happen
                    }
                }
				// Called whether or not the blink worked. It closes only a connection that connect
				// opened itself.
				disconnect(dataModule);
            }
            catch
            {
            }
        }
        #endregion
        #endregion

        #region Auxilary
        #region disconnect
		/// <summary>
		/// Closes a TCP connection only when connect opened it for this module. FireWire modules
		/// and connections that already existed are left open.
		/// </summary>
		private void disconnect(clDataScanModule preScanResult)
		{
            if (isNewConnected && !preScanResult.IsFireWire)
			{
                clQXFrameworkUtilites.Disconnect(preScanResult.IpAddress, preScanResult.TcpPort);
			}
		}
		#endregion

		#region connect
		/// <summary>
		/// Connects the specified QX device.
		/// In case of FireWire no need to connect the device
		/// </summary>
        /// <param name="preScanResult">result of scan</param>
		/// <returns>uuid if succeeded</returns>
		private ulong connect(clDataScanModule preScanResult)
		{
			// Outcomes: FireWire modules skip the TCP connect and use the scan UUID as the handle.
			// ERR_TCP_IPADR_ALREADY_CONNECTED also uses the scan UUID but marks the connection as
			// not new. Success returns the handle from Connect and marks it new. Any other error
			// returns 0.
			ulong uuidHandle = 0;
			QXFramework.enError err = QXFramework.enError.ERR_SUCCESS;
            if (!preScanResult.IsFireWire)
			{
				err = clQXFrameworkUtilites.Connect(preScanResult.IpAddress, preScanResult.TcpPort, ref uuidHandle);
			}
			
			if ((err == QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED) ||
				(preScanResult.IsFireWire))
			{
				isNewConnected = false;
                uuidHandle = preScanResult.UUID;
			}
			else if (err == QXFramework.enError.ERR_SUCCESS)
			{
				isNewConnected = true;
			}
			else
			{
				isNewConnected = false;
				uuidHandle = 0;
			}
			return uuidHandle;
		}
		#endregion

        /// <summary>
        /// NetworkAddressChanged can arrive on a thread other than the UI thread. BeginInvoke posts
        /// the same handler to the UI thread and returns without waiting. Once on the UI thread,
        /// the adapter menu is rebuilt, which can show message boxes, and select mode rescans.
        /// </summary>
        private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<EventArgs>(NetworkChange_NetworkAddressChanged), sender, e);
                return;
            }
            HandleNetworkAdapters();
            PerformRescanIfNeeded();
        }

		private void EnableControls()
		{
			this.biSelectNetworkAdapters.SubItems.IndexOf(biFireWireNetworkAdapter);
			bool hideFireWire = false;
		    if (hideFireWire && rbScanIpRange.Checked)
		    {
		        rbScanUuids.PerformClick();
		    }
			rbScanIpRange.Enabled = !hideFireWire;
            tabIpFile.Visible = !hideFireWire;
			// Keeps the IP range group enabled only while its radio button is checked.
			groupBox1.Enabled = rbScanIpRange.Checked;
		}


        /// <summary>
        /// Clears the status bar, which ends a rescan's progress messages.
        /// </summary>
        public void SetStatusText()
        {
            SetStatusText(string.Empty);
        }
		
		public void SetStatusText(string text)
		{
            this.StatusBarText = text;
		}

        /// <summary>
        /// Rescans only in select mode, so network changes and Load never start a scan for the
        /// pattern or whole-system modes.
        /// </summary>
        private void PerformRescanIfNeeded()
        {
            if (rbScanAndSelect.Checked)
            {
                btnRescan.PerformClick();
            }
        }

        /// <summary>
        /// Starts the flashing that highlightFlashTimer_Tick carries out and moves focus to the
        /// rescan button, which also answers F5.
        /// </summary>
        private void HighlightFlashRescanButton()
        {
            m_IsHighlighterFlashing = true;
            highlightFlashTimer.Enabled = true;
            btnRescan.Focus();
        }
        #endregion

        #region public NetworkAdapter functions
        /// <summary>
        /// Rebuilds the adapter entries under the menu and checks again the adapters that were
        /// saved or are selected now. It returns false only when none of the saved adapters exist
        /// any more and the user declines to use the rest.
        /// </summary>
        private bool HandleNetworkAdapters()
        {
            // Wrapping in ';' lets each MAC be matched exactly by searching for ";mac;". For
            // example, saved "M1;M2" with nothing selected gives ";M1;M2;;", which contains ";M1;"
            // but no shorter or longer address.
            string ipsToFilter = ";" + m_MacAddresses + ";" + GetSelectedMacAddresses() + ";";
            biAllNetworkAdapters.Checked = false;
            m_SelectedMacAddresses.Clear();
            // Items after the FireWire item are the dynamic adapter entries. They are removed here
            // and created again below.
            int offset = this.biSelectNetworkAdapters.SubItems.IndexOf(biFireWireNetworkAdapter);
            while (biSelectNetworkAdapters.SubItems.Count > offset + 1)
            {
                this.biSelectNetworkAdapters.SubItems.RemoveAt(offset + 1);
            }
            biFireWireNetworkAdapter.Tag = -1;
            #region re-establish mac adresses
            // Each adapter gets a menu item whose Tag is its array index. The index is also its
            // key in m_SelectedMacAddresses.
            m_NetworkAdapters = DoGetNetworkAdapters();

            for (int i = 0; i < m_NetworkAdapters.Length; i++)
            {
                ButtonItem bi = new ButtonItem();
                bi.Name = m_NetworkAdapters[i].MacAddress;
                bi.Text = m_NetworkAdapters[i].Name;
                bi.Tag = i;
                bi.AutoCollapseOnClick = false;
                (bi as BaseItem).Click += new EventHandler(btn_Click);
                this.biSelectNetworkAdapters.SubItems.Add(bi);
                // Adapters found in the saved or current selection are checked again under their
                // new index.
                if (ipsToFilter.Contains(";" + m_NetworkAdapters[i].MacAddress + ";"))
                {
                    bi.Checked = true;
                    m_SelectedMacAddresses.Add(i, m_NetworkAdapters[i].MacAddress);
                }
            }
            if (!string.IsNullOrEmpty(m_MacAddresses))
            {
                // None of the saved adapters is present. The user chooses between trying all
                // adapters and closing.
                if (m_SelectedMacAddresses.Count == 0)
                {
                    string msg = frmDialogScan_Resources.The_last_selection_of_network_adapters_is_not_available_anymore;
                    TTrace.Warning.Send(msg);
                    msg += Environment.NewLine + Environment.NewLine + frmDialogScan_Resources.Do_you_want_to_try_the_remaining_adapters;
                    if (CUtil.ShowMsgBox(msg, frmDialogScan_Resources.Rescan, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                    biAllNetworkAdapters.Checked = true;
                }
                else if (m_SelectedMacAddresses.Count < m_MacAddresses.Split(';').Length)
                {
                    // Only some saved adapters are present, for example 2 saved and 1 found. The
                    // user is warned and the found ones stay selected.
                    string msg = frmDialogScan_Resources.The_last_selection_of_network_adapters_is_not_completely_available_anymore;
                    TTrace.Warning.Send(msg);
                    CUtil.ShowMsgBox(msg, frmDialogScan_Resources.Rescan, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // With no saved selection, all adapters are used.
            if (string.IsNullOrEmpty(m_MacAddresses))
            {
                biAllNetworkAdapters.Checked = true;
                TTrace.Debug.Send(biSelectNetworkAdapters.Text.Replace("&", "") + ":" + biAllNetworkAdapters.Text, biAllNetworkAdapters.Checked.ToString());
            }
            #endregion

            EnableControls();
            return true;
        }

        /// <summary>
        /// Returns an empty string when all adapters are meant. Otherwise it joins the selected
        /// MACs in index order, so {0: "M1", 2: "M3"} gives "M1;M3".
        /// </summary>
        private string GetSelectedMacAddresses()
        {
            if ((biAllNetworkAdapters.Checked) || (m_NetworkAdapters.Length == 0) || (m_SelectedMacAddresses.Count == 0))
            {
                return string.Empty;
            }
            string[] macAddresses = new string[m_SelectedMacAddresses.Count];
            m_SelectedMacAddresses.Values.CopyTo(macAddresses, 0);
            return string.Join(";", macAddresses);
        }

        /// <summary>
        /// Collects the IPv4 address and mask of every interface that is not down and supports
        /// IPv4, leaving out addresses without a mask and 0.0.0.0. An empty selection takes all
        /// interfaces. Otherwise an interface counts only when its MAC, as formatted by
        /// GetMacAddress, is one of the selected values.
        /// </summary>
        private static List<IpAndMaskBytes> GetPcIpAndMaskBytes(SortedList<int, string> selectedMacAddresses)
        {
            List<IpAndMaskBytes> pcIpAndMaskBytesFromAllAdapters = new List<IpAndMaskBytes>();
            NetworkInterface[] devs = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface net in devs)
            {
                // the loopback adapter counts too (modules on this machine); Mono reports it as Unknown, not Up
                if ((net.OperationalStatus != OperationalStatus.Down) &&
                    (net.Supports(NetworkInterfaceComponent.IPv4)))
                {
                    IPInterfaceProperties prop = net.GetIPProperties();
                    UnicastIPAddressInformationCollection ipCol = prop.UnicastAddresses;
                    if (ipCol.Count > 0)
                    {
                        foreach (UnicastIPAddressInformation ip in ipCol)
                        {
                            if ((ip.Address.AddressFamily == AddressFamily.InterNetwork) && (ip.IPv4Mask != null) && (!ip.Address.ToString().Equals("0.0.0.0")))
                            {
                                // The comparison is a plain string match, so the selected values
                                // must use the same "XX:XX:..." format that GetMacAddress
                                // produces.
                                if ((selectedMacAddresses.Count == 0) ||
                                    selectedMacAddresses.ContainsValue(GetMacAddress(net.GetPhysicalAddress()))
                                   )
                                {
                                    byte[] ipBytes = ip.Address.GetAddressBytes();
                                    byte[] maskBytes = ip.IPv4Mask.GetAddressBytes();
                                    pcIpAndMaskBytesFromAllAdapters.Add(
                                        new IpAndMaskBytes(ipBytes, maskBytes));
                                }
                            }
                        }
                    }
                }
            }
            return pcIpAndMaskBytesFromAllAdapters;
        }

        /// <summary>
        /// Formats the address as upper-case hex pairs separated by ':'. For example, bytes 00 1A
        /// 2B 3C 4D 5E give "00:1A:2B:3C:4D:5E", and an empty address gives an empty string.
        /// </summary>
        private static string GetMacAddress(PhysicalAddress physicalAddress)
        {
            string macAddress = string.Empty;
            byte[] addressBytes = physicalAddress.GetAddressBytes();
            foreach (byte b in addressBytes)
            {
                if (!string.IsNullOrEmpty(macAddress))
                {
                    macAddress += ":";
                }
                macAddress += b.ToString("X2");
            }
            return macAddress;
        }

        /// <summary>
        /// if the (only!) network adapter has several ipv4 address/subnetMask pairs, it can occur that the first 'address/subnetmask'-pair is wrong
        /// </summary>
        /// <param name="pcIpAndMaskBytesFromAllAdapters"></param>
        /// <param name="ipAddressToCheck"></param>
        /// <param name="subNetMaskToCheck"></param>
        /// <returns>true if pc runs within the subnet</returns>
        private static bool IsIpInPcSubnet(List<IpAndMaskBytes> pcIpAndMaskBytesFromAllAdapters, string ipAddressToCheck, string subNetMaskToCheck)
        {
            bool isIpValid = false;
            bool noSubnetMask = string.IsNullOrEmpty(subNetMaskToCheck);
            if (string.IsNullOrEmpty(ipAddressToCheck))
            {
                return false;
            }
            if (noSubnetMask)
            {
                subNetMaskToCheck = "0.0.0.0";
            }

            IPAddress ip = null;
            if (!IPAddress.TryParse(ipAddressToCheck, out ip))
            {
                return false;
            }

            IPAddress netMask = null;
            if (!IPAddress.TryParse(subNetMaskToCheck, out netMask))
            {
                return false;
            }

            byte[] ipBytes = ip.GetAddressBytes();
            byte[] maskBytes = netMask.GetAddressBytes();

            // Stops at the first PC address that passes both tests, so the result is true only if
            // some address passes. An empty list returns false.
            foreach (var rec in pcIpAndMaskBytesFromAllAdapters)
            {
                byte[] ipBytesPc = rec.IpBytes;
                byte[] maskBytesPc = rec.MaskBytes;

                // Different lengths, such as an IPv4 module against an IPv6 PC address, fail
                // without any byte comparison.
                isIpValid = (ipBytes.Length == ipBytesPc.Length);
                if (isIpValid)
                {
                    for (int i = 0; i < ipBytes.Length; i++)
                    {
                        isIpValid &= (ipBytes[i] & maskBytes[i]) == (ipBytesPc[i] & maskBytes[i]);
                    }
                    if (isIpValid)
                    {
                        for (int i = 0; i < ipBytes.Length; i++)
                        {
                            isIpValid &= (ipBytes[i] & maskBytesPc[i]) == (ipBytesPc[i] & maskBytesPc[i]);
                        }
                        if (isIpValid)
                        {
                            break;
                        }
                    }
                }
            }
            return isIpValid;
        }
        #endregion

        /// <summary>
        /// When the stored list already has entries, the same objects are returned, marked not
        /// connectable until FillStoredList finds them in the new scan. Otherwise it builds
        /// placeholders from the saved uuid and name pairs, which happens on the first scan after
        /// the dialog opens.
        /// </summary>
        private List<clDataScanModule> GetActualOrSavedStoredListResults()
        {
            List<clDataScanModule> restoredStoredListResults = new List<clDataScanModule>();
            if (m_StoredListResults.Count > 0)
            {
                foreach (clDataScanModule dataModul in m_StoredListResults)
                {
                    dataModul.IsConnectable = false;
                    restoredStoredListResults.Add(dataModul);
                }
            }
            else if (m_StoredUuidList.Count >= 2)
            {
                // Reads the list two entries at a time, UUID then name. "FW_" is removed and
                // selects the FireWire constructor. The rest is parsed as hex, so "00000000ABCD"
                // gives 0xABCD.
                for (int i = 0; i < m_StoredUuidList.Count; i += 2)
                {
                    string uuid = m_StoredUuidList[i];
                    bool isFireWire = uuid.StartsWith("FW_");
                    if (isFireWire)
                    {
                        uuid = uuid.Substring(3);
                    }
                    ulong uuidLong = ulong.Parse(uuid, NumberStyles.HexNumber);
                    clDataScanModule dataModule = null;
                    if (!isFireWire)
                    {
                        dataModule = new clDataScanModule(uuidLong, string.Empty, string.Empty, m_StoredUuidList[i + 1], string.Empty);
                    }
                    else
                    {
                        dataModule = new clDataScanModule(uuidLong, m_StoredUuidList[i + 1]);
                    }
                    restoredStoredListResults.Add(dataModule);
                }
            }
            return restoredStoredListResults;
        }

        /// <summary>
        /// Gives each stored node the check state of the node for the same object in the scanned
        /// tree. A node with no match becomes indeterminate. Mouse is used so that
        /// advTreeScannedList_AfterCheck does not copy these changes back.
        /// </summary>
        private void MatchItemCheckStatesOfStoredList()
        {
            this.advTreeStoredList.Update();
			foreach (Node node in advTreeStoredList.Nodes)
			{
                clDataScanModule dataModule = node.DataKey as clDataScanModule;
                Node mirroredNode = null;
                if (dataModule != null)
                {
                    mirroredNode = advTreeScannedList.FindNodeByDataKey(dataModule);
                }
                if (mirroredNode == null)
				{
					node.SetChecked(CheckState.Indeterminate, eTreeAction.Mouse);
				}
				else if (node.CheckState != mirroredNode.CheckState)
                {
                    node.SetChecked(mirroredNode.CheckState, eTreeAction.Mouse);
                }
            }
        }

        private void LoadIpListFromFile()
        {
            List<string> checkedIps = new List<string>();
            // Current checks win. Saved addresses are used only when nothing is checked yet, for
            // example on the first load.
            if (advTreeIpListFromFile.CheckedNodes.Count > 0)
            {
                foreach (clDataScanModule dataModul in advTreeIpListFromFile.CheckedItems)
                {
                    checkedIps.Add(dataModul.IpAddress);
                }
            }
            else if (m_IpList.Count > 0)
            {
                checkedIps.AddRange(m_IpList);
            }
            // The list is emptied before the file is read, so a missing or empty file leaves the
            // tree empty.
            m_IpListResults.Clear();
            advTreeIpListFromFile.RefreshItems();
            advTreeIpListFromFile.BeginUpdate();
            btnOpenFile.Enabled = false;
            btnEditFile.Enabled = false;
            btnRescan.Enabled = false;
            // Edit-file is enabled at the end only when a file name was given and the file exists.
            bool isFileOk = true;
            if (string.IsNullOrEmpty(txtIpFile.Text))
            {
                isFileOk = false;
            }
            else if (!File.Exists(txtIpFile.Text))
            {
                isFileOk = false;
                TTrace.Error.Send("LoadIpListFromFile() - "+frmDialogScan_Resources.File_not_found + " ('"+txtIpFile.Text+"')!");
                CUtil.ShowMsgBox(frmDialogScan_Resources.File_not_found + Environment.NewLine + "'" + txtIpFile.Text + "'", frmDialogScan_Resources.Load_IP_addresses_from_file, eMsgBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                List<clDataScanModule> readIpList = new List<clDataScanModule>();
                using (StreamReader sr = new StreamReader(txtIpFile.Text))
                {
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine().Trim();
                        if (string.IsNullOrEmpty(line))
                        {
                            continue;
                        }
                        if (line.StartsWith(";"))
                        {
                            continue;
                        }
                        // Collapsing repeated tabs lets columns be aligned with extra tabs while
                        // the comment stays in parts[0] and the address in parts[1].
                        while (line.Contains("\t\t"))
                        {
                            line = line.Replace("\t\t", "\t");
                        }
                        string[] parts = line.Split('\t');
                        if (parts.Length < 2)
                        {
                            TTrace.Warning.Send("LoadIpListFromFile() - " + frmDialogScan_Resources.Tabulator_missing + " ('" + line + "')!");
                            continue;
                        }
                        string comment = parts[0].Trim();
                        string ip = parts[1].Trim();
                        string ipPattern = "^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(?::\\d{1,5})?$";
                        // Only a dotted IPv4 address with an optional port of 1 to 5 digits is
                        // accepted. Ranges and wildcards are skipped with a warning.
                        if (!Regex.IsMatch(ip, ipPattern))
                        {
                            TTrace.Warning.Send("LoadIpListFromFile() - " + frmDialogScan_Resources.Not_a_valid_IP_address + " ('" + ip+"')!");
                            continue;
                        }
                        // The file's comment becomes the entry's name, the first column of this
                        // tree.
                        clDataScanModule newPreScanResult = new clDataScanModule(0, ip, string.Empty, comment, string.Empty);
                        readIpList.Add(newPreScanResult);
                    }
                }
                m_IpListResults.AddRange(readIpList.ToArray());
            }
            advTreeIpListFromFile.RefreshItems();
            advTreeIpListFromFile.Nodes.Sort();
            foreach (Node node in advTreeIpListFromFile.Nodes)
            {
                clDataScanModule dataModule = node.DataKey as clDataScanModule;
                if (dataModule != null && checkedIps.Contains(dataModule.IpAddress))
                {
                    node.SetChecked(System.Windows.Forms.CheckState.Checked, DevComponents.AdvTree.eTreeAction.Mouse);
                }
            }
            advTreeIpListFromFile.EndUpdate(true);
            btnOpenFile.Enabled = true;
            btnEditFile.Enabled = isFileOk;
            btnRescan.Enabled = true;
        }

        /// <summary>
        /// When the saved selection contains a '.', it is taken to be in the older IP-address form.
        /// Each address found among the scan results is replaced by that module's hex12 UUID, and
        /// "FW." prefixes become "FW_". Each change is written by index into uuidList too, so that
        /// list has to line up with m_UuidList, as it does when btnRescan_Click copies it from
        /// there.
        /// </summary>
        private void ConvertOldIpListToUuidList(List<string> uuidList)
        {
            string uuidFromSettings = string.Join(";", m_UuidList.ToArray());
            if (uuidFromSettings.Contains("."))
            {
                foreach (clDataScanModule dataModul in m_PreScanResults)
                {
                    int position = m_UuidList.IndexOf(dataModul.IpAddress);
                    if (position >= 0)
                    {
                        m_UuidList[position] = clDevicesHelper.GetUuidInHex12(dataModul.UUID);
                        uuidList[position] = m_UuidList[position];
                    }
                }
            
                if (uuidFromSettings.Contains("FW."))
                {
                    for (int i = 0; i < m_UuidList.Count; i++)
                    {
                        if (m_UuidList[i].StartsWith("FW."))
                        {
                            m_UuidList[i] = m_UuidList[i].Replace('.', '_');
                            uuidList[i] = m_UuidList[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the stored list in the order given. Each entry is replaced by the scan result
        /// with the same UUID when one exists. For example, restored UUIDs [0xABCD, 0x12EF] with
        /// only 0xABCD in the scan give the scan's 0xABCD object and the placeholder for 0x12EF.
        /// </summary>
        private void FillStoredList(List<clDataScanModule> storedUuidList)
        {
            m_StoredListResults.Clear();
            for (int i = 0; i < storedUuidList.Count; i++)
            {
                clDataScanModule uuidExisting = m_PreScanResults.Find(delegate (clDataScanModule psr) { return psr.UUID == storedUuidList[i].UUID; });
                if (uuidExisting == null)
                {
                    m_StoredListResults.Add(storedUuidList[i]);
                }
                else
                {
                    m_StoredListResults.Add(uuidExisting);
                }
            }
            advTreeStoredList.RefreshItems();
            advTreeStoredList.Nodes.Sort();
        }

        /// <summary>
        /// Prepares the tree columns.
        /// </summary>
        /// <param name="advTree">The adv tree.</param>
        private void PrepareTreeColumns(AdvTree advTree)
        {
            // Clears the tree's columns and adds copies of the designer's headers, so each tree
            // has its own column objects. The IP file tree gets only the name and IP address
            // columns, and the others get all six in the order that advTree_DataNodeCreated's
            // Cells[5] relies on.
            bool isIpFile = advTree.Equals(advTreeIpListFromFile);
            advTree.Columns.Clear();
            if (!isIpFile)
            {
                advTree.Columns.Add(Copy(colName));
                advTree.Columns.Add(Copy(colModuleType));
                advTree.Columns.Add(Copy(colUuid));
                advTree.Columns.Add(Copy(colIpAddress));
                advTree.Columns.Add(Copy(colSubnetMask));
                advTree.Columns.Add(Copy(colComment));
            } else
            {
                advTree.Columns.Add(Copy(colName));
                advTree.Columns.Add(Copy(colIpAddress));
            }
        }

        /// <summary>
        /// Copies the specified col.
        /// </summary>
        /// <param name="col">The col.</param>
        /// <returns></returns>
        private static ColumnHeader Copy(ColumnHeader col)
        {
            // The display index, sort direction, data field and auto-size flags are set explicitly
            // on the copy, so the copy's display and binding match the original.
            ColumnHeader newCol = col.Copy() as ColumnHeader;
            newCol.DisplayIndex = col.DisplayIndex;
            newCol.SortDirection = col.SortDirection;
            newCol.DataFieldName = col.DataFieldName;
            newCol.Width.AutoSize = col.Width.AutoSize;
            newCol.Width.AutoSizeMinHeader = col.Width.AutoSizeMinHeader;
            return newCol;
        }

		/// <summary>
		/// One PC address and its mask as raw bytes, as used by IsIpInPcSubnet. The constructor
		/// copies both arrays, so later changes to the caller's arrays do not affect the stored
		/// values.
		/// </summary>
		private class IpAndMaskBytes
        {
            public byte[] IpBytes;
			public byte[] MaskBytes;
			
			public IpAndMaskBytes(byte[] ipBytes, byte[] maskBytes)
            {
                IpBytes = new byte[ipBytes.Length];
				MaskBytes = new byte[maskBytes.Length];
				Array.Copy(ipBytes, IpBytes, ipBytes.Length);
				Array.Copy(maskBytes, MaskBytes, maskBytes.Length);
            }
        }
	}
}
