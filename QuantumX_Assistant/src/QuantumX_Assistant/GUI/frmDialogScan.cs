/*
 * Lets the user choose the modules to connect through six modes, each shown as a radio button
 * paired with an editor. The choice is read back through properties after the dialog closes. The
 * constructor takes the saved state as strings ('; '-separated UUIDs, a '\0'-separated stored list
 * and a 'file;ip...' entry), fills the editors, and builds the layout before it checks the saved
 * mode. Rescan fills the scanned list through XDevices and runs from the button, or on Load when
 * auto-scan is on. SelectedModules, StoredModules and the network-settings button read that list
 * by index, so m_PreScanResults must match lstScanned item for item. FormClosing checks the
 * pattern or file on OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// Chooses the modules to connect: all, by IP pattern, by UUID pattern, the ones checked in a
    /// scan, a stored list, or the addresses of an IP file. A close relative of the updater's scan
    /// dialog; the scan goes through the business tier.
    /// </summary>
    public class frmDialogScan : frmDialogTemplate
    {
        #region constant and enums
        /// <summary>
        /// Each value is also the index into m_ModeButtons and the layout row of that mode. The
        /// names are what LastScanMode returns and the constructor parses, so both the order and
        /// the names matter.
        /// </summary>
        public enum eLastScanModes { all = 0, regex = 1, uuids = 2, selected = 3, stored = 4, ipFile = 5 }

        /// <summary>
        /// Returned by SelectedModules for the mode all.
        /// </summary>
        private const string cAllModules = "*";
        #endregion

        #region members
        private readonly XDevices m_XDevices;
        /// <summary>
        /// Holds one radio button per eLastScanModes value, indexed by that value. All six share
        /// one parent table, so checking one unchecks the rest.
        /// </summary>
        private readonly RadioButton[] m_ModeButtons = new RadioButton[6];
        private readonly TextBoxX txtIpAddresses = new TextBoxX();
        private readonly TextBoxX txtUuids = new TextBoxX();
        private readonly TextBoxX txtIpFile = new TextBoxX();
        private readonly CheckedListBox lstScanned = new CheckedListBox();
        private readonly CheckedListBox lstStored = new CheckedListBox();
        private readonly NumericUpDown nudTimeout = new NumericUpDown();
        private readonly CheckBoxX cbDontScan = new CheckBoxX();
        private readonly CheckBoxX cbAutoScanOnOpen = new CheckBoxX();
        private readonly ButtonX btnRescan = new ButtonX();
        private readonly ButtonX btnEditNetworkSettings = new ButtonX();
        /// <summary>
        /// Holds the scan results in the same order as the items of lstScanned. Indexes from
        /// CheckedIndices and SelectedIndex are used on this list directly.
        /// </summary>
        private readonly List<PreScanResult> m_PreScanResults = new List<PreScanResult>();
        /// <summary>
        /// Holds the UUIDs of the last selection. After a scan, a result starts checked only when
        /// it is in this list, or when the list is empty.
        /// </summary>
        private readonly List<string> m_UuidList = new List<string>();
        /// <summary> Alternating uuid and name, as StoredModules gives them. </summary>
        private readonly List<string> m_StoredUuidList = new List<string>();
        #endregion

        #region constructor
        public frmDialogScan(XDevices xDevices, string lastScanMode, string macAddresses, string ipRegEx, string uuids, string uuidList,
            string storedUuidList, string fileIPList, short scanReplyWaitTime, bool dontScan, bool isAutoScanOnOpen)
        {
            m_XDevices = xDevices;
            Name = "frmDialogScan";
            Text = frmDialogScan_Resources.Rescan;
            ClientSize = new Size(620, 460);
            MacAddresses = macAddresses ?? string.Empty;

            // An unknown or empty mode ("none" on the first start) falls back to "selected".
            if (!Enum.IsDefined(typeof(eLastScanModes), lastScanMode ?? string.Empty))
                lastScanMode = eLastScanModes.selected.ToString();
            // Split keeps empty entries, so 'a;b;' gives 'a', 'b' and an empty string.
            if (!string.IsNullOrEmpty(uuidList))
                m_UuidList.AddRange(uuidList.Split(';'));
            if (!string.IsNullOrEmpty(storedUuidList))
                m_StoredUuidList.AddRange(storedUuidList.Split('\0'));
            // The saved IP-file string is "file;ip;ip...": only the file is shown again.
            if (!string.IsNullOrEmpty(fileIPList))
                txtIpFile.Text = fileIPList.Split(';')[0];
            txtIpAddresses.Text = ipRegEx;
            txtUuids.Text = uuids;
            cbDontScan.Checked = dontScan;
            cbAutoScanOnOpen.Checked = isAutoScanOnOpen;
            nudTimeout.Minimum = 1;
            nudTimeout.Maximum = 60;
            // The value is clamped into 1..60 before it is assigned, because NumericUpDown.Value
            // throws outside Minimum..Maximum. For example, 0 becomes 1 and 120 becomes 60.
            nudTimeout.Value = Math.Max(nudTimeout.Minimum, Math.Min(nudTimeout.Maximum, scanReplyWaitTime));

            InitializeLayout();
            // This runs after InitializeLayout, which creates the buttons. The mode was checked
            // above, so Parse succeeds.
            m_ModeButtons[(int)Enum.Parse(typeof(eLastScanModes), lastScanMode)].Checked = true;
            // Each uuid/name pair becomes one checked item, so item k of lstStored stands for
            // m_StoredUuidList[2k]. With an odd count the last uuid is left out; for example,
            // three entries give one item.
            for (int i = 0; i + 1 < m_StoredUuidList.Count; i += 2)
                lstStored.Items.Add(m_StoredUuidList[i] + "  " + m_StoredUuidList[i + 1], true);

            // The scan on Load runs only when the box is still checked from isAutoScanOnOpen.
            Load += (s, e) => { if (cbAutoScanOnOpen.Checked) Rescan(); };
            FormClosing += frmDialogScan_FormClosing;
        }

        private void InitializeLayout()
        {
            // Column 0, 180 pixels wide, holds the radio buttons and column 1 the matching
            // editors. Row i belongs to mode i, and the options row follows as row 6, spanning
            // both columns.
            TableLayoutPanel tbl = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            string[] texts = { "All modules", "IP addresses", "UUIDs", "Selected modules", "Stored modules", frmDialogScan_Resources.Load_IP_addresses_from_file };
            // A plain Label fills the editor slot of the mode all, which has nothing to edit. This
            // array must follow the order of texts and eLastScanModes.
            Control[] editors = { new Label(), txtIpAddresses, txtUuids, lstScanned, lstStored, txtIpFile };
            for (int i = 0; i < m_ModeButtons.Length; i++)
            {
                m_ModeButtons[i] = new RadioButton { Text = texts[i], AutoSize = true, Tag = (eLastScanModes)i };
                editors[i].Dock = DockStyle.Fill;
                tbl.Controls.Add(m_ModeButtons[i], 0, i);
                tbl.Controls.Add(editors[i], 1, i);
            }
            lstScanned.Height = lstStored.Height = 120;
            FlowLayoutPanel options = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            btnRescan.Text = frmDialogScan_Resources.Rescan;
            btnRescan.Click += (s, e) => Rescan();
            btnEditNetworkSettings.Text = frmMain_Resources.Network_settings;
            btnEditNetworkSettings.Click += btnEditNetworkSettings_Click;
            cbDontScan.Text = "Don't scan";
            cbAutoScanOnOpen.Text = "Scan on open";
            options.Controls.AddRange(new Control[] { btnRescan, btnEditNetworkSettings, new Label { Text = frmDialogScan_Resources.Timeout_value, AutoSize = true }, nudTimeout, cbDontScan, cbAutoScanOnOpen });
            tbl.Controls.Add(options, 0, m_ModeButtons.Length);
            tbl.SetColumnSpan(options, 2);
            Controls.Add(tbl);
            // Brings the table to the front of the z-order. WinForms docks front controls last, so
            // Fill takes the space the other docked controls leave.
            tbl.BringToFront();
        }
        #endregion

        #region properties
        public string LastScanMode
        {
            // First throws when no button is checked, but the constructor always checks one.
            get { return ((eLastScanModes)m_ModeButtons.First(rb => rb.Checked).Tag).ToString(); }
        }

        /// <summary> The filter for the connect, in the form of the chosen mode. </summary>
        public string SelectedModules
        {
            get
            {
                switch ((eLastScanModes)Enum.Parse(typeof(eLastScanModes), LastScanMode))
                {
                    case eLastScanModes.regex:
                        return txtIpAddresses.Text.Trim();
                    case eLastScanModes.uuids:
                        return txtUuids.Text.Trim();
                    case eLastScanModes.selected:
                        // Joins the Uuid12 of each checked scan row; for example, rows 0 and 2
                        // checked give 'uuidA;uuidC'. With nothing checked the result is empty.
                        return string.Join(";", lstScanned.CheckedIndices.Cast<int>().Select(i => m_PreScanResults[i].Uuid12));
                    case eLastScanModes.stored:
                        // Item k stands for the pair that starts at 2k, so only the uuid half is
                        // taken.
                        return string.Join(";", lstStored.CheckedIndices.Cast<int>().Select(i => m_StoredUuidList[2 * i]));
                    case eLastScanModes.ipFile:
                        // The file name comes first and its addresses follow, in the 'file;ip;ip'
                        // form the constructor splits. For example, a file with two addresses
                        // gives 'name;ip1;ip2'.
                        return string.Join(";", new[] { txtIpFile.Text }.Concat(ReadIpFile(txtIpFile.Text)));
                    default:
                        return cAllModules;
                }
            }
        }

        /// <summary> The modules checked in the scan, added to the stored ones: uuid and name alternating, '\0' separated. </summary>
        public string StoredModules
        {
            get
            {
                // Keeps every stored pair, then appends each checked scan result whose uuid is not
                // stored yet, so a module checked again is not stored twice. A null name becomes
                // empty, which keeps the pairs aligned.
                List<string> stored = new List<string>(m_StoredUuidList);
                foreach (int i in lstScanned.CheckedIndices)
                {
                    // Only even positions hold uuids, so a name that happens to equal a uuid does
                    // not count as a match.
                    if (!stored.Where((s, n) => n % 2 == 0).Contains(m_PreScanResults[i].Uuid12))
                        stored.AddRange(new[] { m_PreScanResults[i].Uuid12, m_PreScanResults[i].Name ?? string.Empty });
                }
                return string.Join("\0", stored);
            }
        }

        public bool DontScan
        {
            get { return cbDontScan.Checked; }
        }

        public short ScanReplyWaitTime
        {
            // The cast stays within short because nudTimeout is limited to 1..60.
            get { return (short)nudTimeout.Value; }
        }

        public bool IsAutoScanOnOpenEnabled
        {
            get { return cbAutoScanOnOpen.Checked; }
        }

        /// <summary>
        /// Set once by the constructor and passed unchanged to every scan.
        /// </summary>
        public string MacAddresses { get; private set; }

        /// <summary>
        /// Becomes true once a network-settings dialog reports a change, and is not reset while
        /// this dialog lives.
        /// </summary>
        public bool IsNetworkSettingChanged { get; private set; }
        #endregion

        #region methods
        /// <summary> Scans through the business tier and lists the connectable modules; the ones of the last selection are checked. </summary>
        private void Rescan()
        {
            CUtil.SetWaitCursor(this);
            try
            {
                // The wait time goes to the device before the scan, so a changed timeout applies
                // to this scan.
                m_XDevices.Device.SetScanReplyWaitTime(ScanReplyWaitTime);
                // The results are sorted by Uuid, and the list is rebuilt in that same order,
                // which keeps index k of both in step.
                m_PreScanResults.Clear();
                m_PreScanResults.AddRange(m_XDevices.Device.GetTestInfosFromScanResult(MacAddresses).OrderBy(r => r.Uuid));
                lstScanned.Items.Clear();
                foreach (PreScanResult result in m_PreScanResults)
                {
                    lstScanned.Items.Add(string.Format("{0}  {1}  {2}  {3}", result.Uuid12, result.Name, result.ModuleType, result.IpAddress),
                        result.IsConnectable && (m_UuidList.Count == 0 || m_UuidList.Contains(result.Uuid12)));
                }
            }
            finally
            {
                // The finally block restores the cursor even when the scan throws, and the
                // exception still reaches the caller.
                CUtil.SetDefaultCursor(this);
            }
        }

        /// <summary> The addresses of an IP file: description, tab, address per line; lines starting with ';' are comments. </summary>
        private static IEnumerable<string> ReadIpFile(string fileName)
        {
            // A missing or empty name yields no addresses instead of an exception.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return new string[0];
            return File.ReadAllLines(fileName).Where(l => !l.TrimStart().StartsWith(";") && l.Contains('\t'))
                .Select(l => l.Split('\t')[1].Trim()).Where(ip => ip.Length > 0).ToArray();
        }

        private void btnEditNetworkSettings_Click(object sender, EventArgs e)
        {
            // The button needs a highlighted row in the scanned list; without one it does nothing.
            if (lstScanned.SelectedIndex < 0)
                return;

            // The highlighted module is passed by its full Uuid, not by Uuid12.
            using (frmDialogNetworkSettings dlg = new frmDialogNetworkSettings(m_XDevices, m_PreScanResults[lstScanned.SelectedIndex].Uuid, true))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.IsNetworkSettingChanged)
                    IsNetworkSettingChanged = true;
            }
        }

        /// <summary> An OK with an invalid pattern or file keeps the dialog open. </summary>
        private void frmDialogScan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by OK, as m_IsClosedOk reports, is checked.
            if (!m_IsClosedOk)
                return;

            string error = null;
            // IP patterns may contain digits, '*', '?', '.', '-', ':', ';' and whitespace, so
            // '192.168.1.*' passes and 'host1' fails. Empty text also fails, because '+' needs at
            // least one character.
            if (LastScanMode == eLastScanModes.regex.ToString() && !Regex.IsMatch(SelectedModules, @"^[0-9*?.\-;:\s]+$"))
                error = frmDialogScan_Resources.There_are_only_the_following_patterns_allowed;
            else if (LastScanMode == eLastScanModes.uuids.ToString() && !Regex.IsMatch(SelectedModules, @"^[0-9A-Fa-f*?;\s]+$"))
                error = frmDialogScan_Resources.There_are_only_the_following_patterns_for_uuids_allowed;
            else if (LastScanMode == eLastScanModes.ipFile.ToString() && !File.Exists(txtIpFile.Text))
                error = frmDialogScan_Resources.File_not_found;
            if (error == null)
                return;

            // Cancel keeps the form open. Clearing m_IsClosedOk stops a later non-OK close from
            // being checked as if it were OK.
            e.Cancel = true;
            m_IsClosedOk = false;
            CUtil.ShowMsgBox(error, Text, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion
    }
}
