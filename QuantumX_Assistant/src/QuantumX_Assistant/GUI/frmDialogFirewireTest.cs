/*
 * Scans for FireWire gateway modules and their child modules over chosen network adapters, shows
 * them in a checkable tree, and runs a throughput test on one checked module through
 * m_XDevices.FireWireTest. Load lays out the controls, builds the adapter menu and then either
 * clicks Rescan or flashes the Rescan button. A rescan fills m_TestInfos from a device scan, keeps
 * connectable modules and their parents, derives testability from firmware versions and rebinds
 * the tree. Start Test hides unchecked nodes, pushes the server and client parameters into
 * FireWireTest and passes TestFinished as the completion callback; TestFinished restores the UI on
 * the UI thread. m_IsDisabled blocks closing and control re-enabling while a scan or test runs,
 * and m_IsEventHandlerBlocked stops network-change events from starting a rescan inside another
 * one. Test parameters come from Settings.Default in the constructor and are written back when the
 * form closes.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Validator;
using DevComponents.Editors;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using SELDAVIK.QuantumX_Assistant.Modules;
using SELDAVIK.QuantumX_Assistant.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
	/// <summary>
	/// FireWire Test dialog class
	/// </summary>
	public class frmDialogFireWireTest : frmDialogTemplate
	{
		#region Types

		/// <summary>
		/// The tooltip body is built as markup, so line breaks are inserted as this tag and error
		/// texts are wrapped in a red font tag; advTreeModuleList_NodeMouseHover trims a leading or
		/// trailing break again before showing the text.
		/// </summary>
		private const string cBR = "<br/>";
		private const string cRedFormat = "<font color=\"Red\">{0}</font>";

		#endregion

		#region Members

		/// <summary>
		/// Helper object
		/// </summary>
		private readonly XDevices m_XDevices;
		/// <summary>
		/// Network adapters found
		/// </summary>
		private DeviceHelper.CNetworkAdapter[] m_NetworkAdapters = Array.Empty<DeviceHelper.CNetworkAdapter>();
		/// <summary>
		/// Scan results with selected MAC addresses
		/// </summary>
		private SortedList<int, string> m_SelectedMacAddresses = new SortedList<int, string>();
		/// <summary>
		/// Timeout value for scan reply in ms
		/// </summary>
		private short m_ScanReplyWaitTime;
		/// <summary>
		/// Holds the read results
		/// </summary>
		private List<TestInfo> m_TestInfos = new List<TestInfo>();
		/// <summary>
		/// Provides information binding
		/// </summary>
		private BindingList<TestInfo> m_BoundTestInfos;
		/// <summary>
		/// Info text during test
		/// </summary>
		private readonly string m_TestInProgressText;

		/// <summary>
		/// Indicates event handler is disabled
		/// </summary>
		private bool m_IsDisabled;
		/// <summary>
		/// Indicates event handler is blocked
		/// </summary>
		private bool m_IsEventHandlerBlocked;
		/// <summary>
		/// Indicates whether the test has been performed.
		/// This can be queried after closing the dialog to check if some tests have been done.
		/// </summary>
		private bool m_IsTestPerformed;
		/// <summary>
		/// LED flash UUID identifier
		/// </summary>
		private ulong m_FlashUuid;
		/// <summary>
		/// LED flash IP address and port for a connect/disconnect
		/// </summary>
		private string m_FlashIpPort;
		/// <summary>
		/// Highlighter flashing
		/// </summary>
		private bool m_IsHighlighterFlashing;

		#endregion

		#region Constructor

		/// <summary>
		/// FireWire Test dialog class constructor
		/// </summary>
		public frmDialogFireWireTest(XDevices xDevices, short scanReplyWaitTime, bool isAutoScanOnOpen)
		{
			// Must run first, because every statement below sets properties on controls that this
			// call creates.
			InitializeComponent();
			// Set image
			this.Image = Resources.FirewireTest16;

			// Init variables
			m_XDevices = xDevices;
			// Stored as given here; values entered later in the options menu are clamped to
			// 1000..20000 ms by biOptionsMenu_PopupClose before they reach this field.
			m_ScanReplyWaitTime = scanReplyWaitTime;

			// Set tree view column comparer
			colName.SortComparer = new PreScanResultNodeNameComparer();
			// Each column gets a comparer for each sort direction; btnRescan_Click reuses
			// colName.SortComparer when it re-sorts the nodes after a scan.
			colName.SortComparerReverse = new PreScanResultNodeNameComparerReverse();
			colModuleType.SortComparer = new PreScanResultNodeTypeComparer();
			colModuleType.SortComparerReverse = new PreScanResultNodeTypeComparerReverse();
			colUuid.SortComparer = new PreScanResultNodeUuidComparer();
			colUuid.SortComparerReverse = new PreScanResultNodeUuidComparerReverse();
			colIpAddress.SortComparer = new PreScanResultNodeIpComparer();
			colIpAddress.SortComparerReverse = new PreScanResultNodeIpComparerReverse();
			colFirmwareVersion.SortComparer = new PreScanResultNodeFirmwareVersionComparer();
			colFirmwareVersion.SortComparerReverse = new PreScanResultNodeFirmwareVersionComparerReverse();

			// Set up tree view columns
			PrepareTreeColumns(advTreeModuleList);

			// Create bindings
			m_BoundTestInfos = new BindingList<TestInfo>(m_TestInfos);
			// Set DataSource
			advTreeModuleList.ParentFieldNames = "Key,ParentKey";
			// The BindingList wraps m_TestInfos without copying it, so btnRescan_Click adds to
			// m_TestInfos directly and then calls ResetBindings to rebuild the nodes. The parent
			// field names let the tree nest each entry under the entry whose Key matches its
			// ParentKey, and every node it creates raises advTree_DataNodeCreated.
			advTreeModuleList.DataSource = m_BoundTestInfos;

			// Decides in Load, through PerformRescanIfNeeded, whether a scan runs at once or the
			// Rescan button starts flashing.
			biAutoScanOnOpen.Checked = isAutoScanOnOpen;

			// The tree is registered with an empty tooltip info so that ShowSuperTooltip2 can find
			// it in SuperTooltipInfoTable; the component stays disabled until the hover handler
			// shows a tooltip itself.
			SuperTooltipInfo info = new SuperTooltipInfo();
			superTooltip2.SetSuperTooltip(advTreeModuleList, info);
			superTooltip2.Enabled = false;

			// Restored here and written back by SaveSettings when the form closes.
			splitContainer1.SplitterDistance = Settings.Default.frmDialogFireWireTest_SplitterDistance;

			// Hide test info panel
			pnlTestInProgress.Visible = false;
			// The panel's designer text is kept as a format template before anything changes it;
			// StartTest formats it on every run with the progress duration in seconds.
			m_TestInProgressText = pnlTestInProgress.Text;

			// Load test parameters
			cbManualIPerfCommandsForServer.Checked = Settings.Default.IPerfServerManually;
			// The saved manual flags are set here but Load sets both check boxes back to false, so
			// the saved command texts reach the dialog while the manual mode starts off in each
			// session.
			cbManualIPerfCommandsForClient.Checked = Settings.Default.IPerfClientManually;
			txtIPerfCommandsForServer.Text = Settings.Default.IPerfCommandsServer;
			txtIPerfCommandsForClient.Text = Settings.Default.IPerfCommandsClient;

			// The duration runs from FireWireTestHelper.MinTestDurationInSeconds to 60 s in steps
			// of 2.
			intinTestDuration.Value = Settings.Default.IPerfTestDuration;
			intinTestDuration.MinValue = FireWireTestHelper.MinTestDurationInSeconds;
			intinTestDuration.MaxValue = 60;
			intinTestDuration.Increment = 2;
			// Bitrate 1..999 is combined with the K/M/G/T suffix in SetTestParameters, e.g. 500
			// and "M" give "500M".
			intinTargetBitrate.Value = Settings.Default.IPerfTestBitrate;
			intinTargetBitrate.MinValue = 1;
			intinTargetBitrate.MaxValue = 999;
			cmbTargetBitrateSize.Items.Clear();
			cmbTargetBitrateSize.Items.AddRange(new string[] { "K", "M", "G", "T" });
			// If the saved multiplier is not one of the four suffixes, IndexOf yields -1 and no
			// entry is selected.
			cmbTargetBitrateSize.SelectedIndex = cmbTargetBitrateSize.Items.IndexOf(Settings.Default.IPerfTestBitrateMultiplier);

			cbClearLogBeforeStart.Checked = Settings.Default.IPerfClearLogBeforeStart;

			// Reset output
			rtbLogOutput.Clear();
			// Saving stays off until there is output; EnableControls turns it on once
			// ResultOutputVerbose holds non-blank text.
			btnSaveOutput.Enabled = false;
		}

		#endregion

		#region IsTestPerformed

		/// <summary>
		/// Set to true by TestFinished, so the caller can ask after the dialog has closed whether a
		/// test ran.
		/// </summary>
		public bool IsTestPerformed
		{
			get { return m_IsTestPerformed; }
			set { m_IsTestPerformed = value; }
		}

		#endregion

		#region Events Form

		/// <summary>
		/// Form load event handler
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void frmDialogFirewireTest_Load(object sender, EventArgs e)
		{
			// Checked here because every step below and most handlers reach the device and the
			// test object through m_XDevices.
			if (m_XDevices == null)
			{
				throw new NullReferenceException("m_XDevices must not be null!");
			}

			// Set colors from renderer
			SetColors();

			// Bring to front after designer layouting
			splitContainer1.BringToFront();

			// Set processing info
			pnlTestInProgress.Location = lblInfo.Location;
			// The progress panel takes the exact bounds of the info label so that during a test it
			// covers the hint text instead of moving the layout.
			pnlTestInProgress.Size = lblInfo.Size;

			// Adjust text boxes width
			int iWidthOffset = 6;
			// Moves each text box so it starts 6 px right of its check box and shrinks it by the
			// same amount, so its right edge stays put; e.g. check box Right 120 and box Left 100
			// give xDiff 26, the box moves to 126 and loses 26 px of width.
			int xDiff = cbManualIPerfCommandsForServer.Right + iWidthOffset - txtIPerfCommandsForServer.Left;
			txtIPerfCommandsForServer.Left += xDiff;
			txtIPerfCommandsForServer.Width -= xDiff;
			xDiff = cbManualIPerfCommandsForClient.Right + iWidthOffset - txtIPerfCommandsForClient.Left;
			txtIPerfCommandsForClient.Left += xDiff;
			txtIPerfCommandsForClient.Width -= xDiff;

			// Adjust test parameters group content
			intinTestDuration.Left = lblTestDuration.Right + iWidthOffset;
			// The parameter row is laid out left to right, each control placed from the Right edge
			// of the one before, with a 40 px gap before the bitrate label and 2 px less gap
			// before the suffix combo.
			lblTargetBitrate.Left = intinTestDuration.Right + 40;
			intinTargetBitrate.Left = lblTargetBitrate.Right + iWidthOffset;
			cmbTargetBitrateSize.Left = intinTargetBitrate.Right + iWidthOffset - 2;
			lblTargetBitrateUnit.Left = cmbTargetBitrateSize.Right + iWidthOffset;
			cbClearLogBeforeStart.Left = lblTestDuration.Left;

			// Populate network adapters
			if (!HandleNetworkAdapters())
			{
				// Returning right after Close skips the style and event setup below.
				Close();
				return;
			}

			// TestInfo holds these styles in static fields so that each entry can recolor its own
			// node; FormClosing sets them back to null so they no longer point at this form's
			// styles.
			TestInfo.ElementStyleRed = elementStyleRed;
			TestInfo.ElementStyleGreen = elementStyleGreen;
			TestInfo.ElementStyleSelectedRed = elementStyleSelectedRed;
			TestInfo.ElementStyleSelectedGreen = elementStyleSelectedGreen;

			// Set defaults
			cbManualIPerfCommandsForServer.Checked = false;
			cbManualIPerfCommandsForClient.Checked = false;
			// Setting Checked to false raises no CheckedChanged if the box was already false, so
			// the text boxes are enabled or disabled explicitly here as well.
			txtIPerfCommandsForServer.Enabled = cbManualIPerfCommandsForServer.Checked;
			txtIPerfCommandsForClient.Enabled = cbManualIPerfCommandsForClient.Checked;

			// Subscribes to network address changes before the first scan, so adapters added or
			// removed while the dialog is open trigger HandleNetworkAdapters and a possible
			// rescan.
			StartEventHandlers();

			// Shows the current timeout in the options menu, where biOptionsMenu_PopupClose reads
			// it back.
			tbiScanReplyWaitTime.Text = m_ScanReplyWaitTime.ToString();

			// Perform auto rescan automatically if this is the first time or the settings have changed
			// Note: on first call below we get an empty testable device list!
			PerformRescanIfNeeded();

			// Expand all nodes
			advTreeModuleList.ExpandAll();
		}

		/// <summary>
		/// Form closing handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmDialogFirewireTest_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Leave if disabled
			if (m_IsDisabled)
			{
				// Closing is refused while controls are disabled, i.e. between DisableControls and
				// EnableControls during a scan or a running test.
				e.Cancel = true;
				return;
			}

			// Clear stored test infos
			m_XDevices.FireWireTest.Clear();

			// NetworkChange is a static event, so the handler has to come off here or the closed
			// form would keep receiving address changes.
			StopEventHandlers();

			// Stop LED flashing
			if (m_FlashUuid != 0)
			{
				// A LED is still tracked only if a blink was left running; the blink is stopped,
				// and a connection is closed only when m_FlashIpPort shows this dialog opened it.
				m_XDevices.Device.BlinkLed(m_FlashUuid, false);
				m_FlashUuid = 0;
				if (m_FlashIpPort != null)
				{
					m_XDevices.Device.Disconnect(m_FlashIpPort);
					m_FlashIpPort = null;
				}
			}

			// Store settings
			SaveSettings();

			// Clear references in test infos
			TestInfo.ElementStyleRed = null;
			TestInfo.ElementStyleGreen = null;
			TestInfo.ElementStyleSelectedRed = null;
			TestInfo.ElementStyleSelectedGreen = null;
		}

		/// <summary>
		/// Form resize event handler
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void frmDialogFirewireTest_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Resizes the test info panel when splitter is moved
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void splitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
		{
			// Makes the info label as tall as its text needs at its current width, but at least 49
			// px; e.g. a preferred height of 30 gives 49 and of 64 gives 64. The progress panel
			// gets the same height so it keeps covering the label.
			int iWantedWidth = Math.Max(49, lblInfo.GetPreferredSize(lblInfo.Size).Height);
			if (lblInfo.Height != iWantedWidth)
			{
				lblInfo.Height = iWantedWidth;
				pnlTestInProgress.Height = iWantedWidth;
			}
		}

		/// <summary>
		/// Handles the flashing highlights between normal and orange
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void highlightFlashTimer_Tick(object sender, EventArgs e)
		{
			// Each 500 ms tick flips the button outline between orange and none while flashing is
			// wanted, so two ticks make one blink; once the flag is false the outline is set to
			// none.
			eHighlightColor c = highlighter1.GetHighlightColor(btnRescan);
			if (m_IsHighlighterFlashing && eHighlightColor.None == c)
			{
				c = eHighlightColor.Orange;
			}
			else
			{
				c = eHighlightColor.None;
			}
			highlighter1.SetHighlightColor(btnRescan, c);
			highlighter1.UpdateHighlights();

			// Stop the timer when no longer wanted
			if (!m_IsHighlighterFlashing)
			{
				(sender as System.Windows.Forms.Timer).Enabled = false;
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles popup close event
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void biOptionsMenu_PopupClose(object sender, EventArgs e)
		{
			// Handle scan time
			int iScanReplyWaitTime = 3000;
			// An empty box keeps the 3000 ms default; unparsable text falls back to the current
			// value, below 1000 becomes 1000 and above 20000 becomes 20000. E.g. "500" warns and
			// stores 1000, "abc" warns and keeps the old value.
			if (!string.IsNullOrEmpty(tbiScanReplyWaitTime.Text))
			{
				if (!Int32.TryParse(tbiScanReplyWaitTime.Text, out iScanReplyWaitTime))
				{
					CUtil.ShowMsgBox(frmDialogScan_Resources.The_given_timeout_value_is_not_valid, frmDialogScan_Resources.Timeout_value, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
					iScanReplyWaitTime = m_ScanReplyWaitTime;
				}
				else if (iScanReplyWaitTime < 1000)
				{
					CUtil.ShowMsgBox(frmDialogScan_Resources.The_given_timeout_value_is_too_small, frmDialogScan_Resources.Timeout_value, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
					iScanReplyWaitTime = 1000;
				}
				else if (iScanReplyWaitTime > 20000)
				{
					CUtil.ShowMsgBox(frmDialogScan_Resources.The_given_timeout_value_is_too_big, frmDialogScan_Resources.Timeout_value, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
					iScanReplyWaitTime = 20000;
				}
			}
			// The cast fits because every branch leaves a value of at most 20000 or the previous
			// short; the box is rewritten with the stored value so it shows what will be used.
			m_ScanReplyWaitTime = (short)iScanReplyWaitTime;
			tbiScanReplyWaitTime.Text = m_ScanReplyWaitTime.ToString();
		}

		/// <summary>
		/// Handles network adapter selection
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void btnNetworkAdapter_Click(object sender, EventArgs e)
		{
			// Shared by the "All" item and by every adapter item added in HandleNetworkAdapters.
			DevComponents.DotNetBar.ButtonItem bi = sender as DevComponents.DotNetBar.ButtonItem;
			if (bi == null)
			{
				return;
			}

			// Clicking "All" while it is already checked changes nothing, so "All" can only be
			// turned off by picking a single adapter.
			if (sender == biAllNetworkAdapters && bi.Checked)
			{
				return;
			}

			// The items do not toggle themselves, so the check state is flipped here.
			bi.Checked = !bi.Checked;

			if (sender == biAllNetworkAdapters)
			{
				// Clear selection
				m_SelectedMacAddresses.Clear();
				// Clear all radio buttons apart from the All one
				foreach (DevComponents.DotNetBar.ButtonItem item in biSelectNetworkAdapters.SubItems)
				{
					if (item != biAllNetworkAdapters)
					{
						item.Checked = false;
					}
				}
			}
			else
			{
				// Uncheck 'All' option
				if (biAllNetworkAdapters.Checked)
				{
					// Picking one adapter while "All" is on starts a fresh single selection.
					biAllNetworkAdapters.Checked = false;
					m_SelectedMacAddresses.Clear();
				}
				if (bi.Checked)
				{
					// Name holds the adapter's MAC address and Tag its index into
					// m_NetworkAdapters; the index is the key, so the sorted list keeps the
					// adapters in array order.
					string macAddress = bi.Name;
					if (!m_SelectedMacAddresses.ContainsKey((int)bi.Tag))
					{
						m_SelectedMacAddresses.Add((int)bi.Tag, macAddress);
					}
					else
					{
						CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Adapter already selected ({0} - {1})!", (int)bi.Tag, macAddress);
					}
				}
				else
				{
					if (m_SelectedMacAddresses.ContainsKey((int)bi.Tag))
					{
						m_SelectedMacAddresses.Remove((int)bi.Tag);
					}
				}
				// Unchecking the last adapter falls back to "All", so a selection of none is never
				// left.
				if (m_SelectedMacAddresses.Count == 0)
				{
					// Select all
					biAllNetworkAdapters.Checked = true;
				}
			}

			EnableControls();

			// The scan results no longer match the adapter choice, so the Rescan button starts
			// flashing.
			HighlightFlashRescanButton();
		}

		/// <summary>
		/// Handles clicks on the scan reply wait time item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tbiScanReplyWaitTime_Click(object sender, EventArgs e)
		{
			// A click while the text box already has focus closes the popup, which runs
			// biOptionsMenu_PopupClose to check the value.
			if (tbiScanReplyWaitTime.TextBox.Focused)
			{
				biOptionsMenu.ClosePopup();
			}
			// Focus to text box
			tbiScanReplyWaitTime.TextBox.Focus();
			tbiScanReplyWaitTime.TextBox.SelectAll();
		}

		/// <summary>
		/// Handles key presses on scan reply wait time text box
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void tbiScanReplyWaitTime_KeyPress(object sender, KeyPressEventArgs e)
		{
			// KeyPress fires before the key is inserted, so this check sees the old text and
			// blocks further typing once the box holds a value outside 0..32767, the range of the
			// short timeout field; e.g. "40000" rejects the next key.
			CUtil.HandleKeyPressIntegerValue(sender, e);
			if (!e.Handled)
			{
				int iTime;
				if (Int32.TryParse((sender as DevComponents.DotNetBar.TextBoxItem).Text, out iTime) && (iTime < 0 || iTime > 32767))
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Handles system network configuration change events to 
		/// keep track of added/removed physical network adapters
		/// </summary>
		/// <param name="sender">Event sender - Network</param>
		/// <param name="e">Event arguments</param>
		private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
		{
			// Address-change events can arrive off the UI thread, so the handler re-runs itself on
			// the UI thread and waits for it.
			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandler<EventArgs>(NetworkChange_NetworkAddressChanged), new object[] {sender, e});
				return;
			}

			// Address changes often come in bursts; the flag keeps a second event from rebuilding
			// the adapter menu or rescanning while the first is still doing so.
			if (m_IsEventHandlerBlocked)
			{
				return;
			}

			m_IsEventHandlerBlocked = true;

			// Rebuilds the adapter menu, keeping earlier selections whose MAC is still present,
			// and then rescans or flashes Rescan.
			HandleNetworkAdapters();
			PerformRescanIfNeeded();

			m_IsEventHandlerBlocked = false;
		}

		/// <summary>
		/// Handles creation of a node bound to data source
		/// </summary>
		/// <param name="sender">Event sender - AdvTree</param>
		/// <param name="e">Event arguments</param>
		private void advTree_DataNodeCreated(object sender, DevComponents.DotNetBar.Controls.DataNodeEventArgs e)
		{
			// Nodes without a TestInfo cannot be tested, so they are disabled.
			TestInfo info = e.DataItem as TestInfo;
			if (info == null)
			{
				e.Node.Enabled = false;
				return;
			}

			// Entries that are not connectable stay in the list only as parents of connectable
			// ones; they are grayed and their check box set to indeterminate.
			if (!info.IsConnectable)
			{
				e.Node.Enabled = false;
				MarkNodeAsNotTestable(e.Node);
			}

			// Only child modules, which have a parent UUID, host a progress bar; gateways get
			// null.
			Cell c = info.ParentUuid == 0 ? null : e.Node.Cells.GetByColumnName(colProgress.Name);
			info.SetProgressBarHost(c);

			c = e.Node.Cells.GetByColumnName(colErrorText.Name);
			if (c != null)
			{
				// Lets the TestInfo write its error text straight into its node's cell.
				info.SetErrorTextCellReference(c);
			}
		}

		/// <summary>
		/// Handles the selected node changes
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void advTree_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!(sender is AdvTree))
			{
				return;
			}

			// While a scan or test runs, EnableControls would clear m_IsDisabled and enable the
			// buttons, so selection changes then leave the controls alone.
			if (!m_IsDisabled)
			{
				EnableControls();
			}
		}

		/// <summary>
		/// Handles the cell check event which indicates node checked or unchecked
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void advTreeModuleList_AfterCheck(object sender, DevComponents.AdvTree.AdvTreeCellEventArgs e)
		{
			DevComponents.AdvTree.Node node = e.Cell.Parent;
			TestInfo info = node.DataKey as TestInfo;
			// Entries without data or without a determined testability are forced back to
			// indeterminate, which makes them uncheckable.
			if (info == null || info.TestabilityState == TestInfo.eTestabilityState.Indeterminate)
			{
				node.CheckState = CheckState.Indeterminate;
				return;
			}

			// Checks act like radio buttons: checking a node unchecks every other visible node and
			// then refreshes all entries' check states, while unchecking refreshes only this
			// entry.
			if (!node.Checked)
			{
				info.UpdateCheckState();
			}
			else
			{
				UncheckAllNodes(node);
				UpdateAllCheckStates();
			}

			// Makes sure a checked node is not left inside a collapsed gateway.
			ExpandParentWhenVisible(node);

			if (!m_IsDisabled)
			{
				EnableControls();
			}
		}

		/// <summary>
		/// Handles the mouse enter action on the list
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void advTreeModuleList_MouseEnter(object sender, EventArgs e)
		{
			// Hides any tooltip left from a previous node; the hover handler shows a new one when
			// needed.
			HideSuperTooltip2();
		}

		/// <summary>
		/// Handles the mouse leave action on the list
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void advTreeModuleList_MouseLeave(object sender, EventArgs e)
		{
			HideSuperTooltip2();
		}

		/// <summary>
		/// Handles the mouse hover action
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void advTreeModuleList_NodeMouseHover(object sender, TreeNodeMouseEventArgs e)
		{
			StringBuilder tt = new StringBuilder();
			string header = null;

			// The tooltip text is built from up to three parts: an error note for red nodes, a
			// gateway note for grayed nodes, and the port when the pointer is over the IP address
			// cell.
			TestInfo ui = e.Node.DataKey as TestInfo;
			if (!e.Node.Visible)
			{
				return;
			}

			if (e.Node.Style == elementStyleRed)
			{
				// Mouse over red node
				header = ui.ToString();
				// The error text is read from m_TestInfos by the node's binding index, i.e. the
				// same entry the node is bound to.
				tt.AppendFormat(frmDialogFireWireTest_Resources.This_module_is_in_an_error_condition + cBR + cRedFormat, m_TestInfos[e.Node.BindingIndex].ErrorText);
			}
			else if (!e.Node.Enabled)
			{
				// Mouse over grayed node
				header = ui.ToString();
				tt.Append(frmDialogFireWireTest_Resources.Disabled_as_this_is_a_Gateway);
			}

			// A break separates the status note from the port line that may follow.
			if (tt.Length > 0)
			{
				tt.Append(cBR);
			}

			if (e.Node.Cells[colIpAddress.DisplayIndex].IsMouseOver)
			{
				tt.AppendLine(string.Format(cBR + frmDialogScan_Resources.Port_0 + cBR, ui.Port));
			}

			if (tt.Length > 0)
			{
				// Strips one break at each end; e.g. hovering only the IP cell yields break, port
				// text, break and a newline, which after Trim and stripping leave only the port
				// text.
				string s = tt.ToString().Trim();
				if (s.StartsWith(cBR))
				{
					s = s.Substring(cBR.Length);
				}
				if (s.EndsWith(cBR))
				{
					s = s.Substring(0, s.Length - cBR.Length);
				}
				// header stays null when only the port is shown, so the tooltip appears without a
				// title.
				ShowSuperTooltip2(advTreeModuleList, header, s, null, null);
			}
			else
			{
				HideSuperTooltip2();
			}
		}

		/// <summary>
		/// Handles the hyper link clicks
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void superTooltip1_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
		{
			try
			{
				// Opens a link clicked in the designer tooltips of the parameter controls.
				Process.Start(e.HRef);
			}
			catch (Win32Exception ex)
			{
				// Only this error code shows a message; any other Win32Exception is caught without
				// one, while other exception types always show their message.
				if (ex.ErrorCode == -2147467259)
				{ // this error code means the default browser isn't set
					CUtil.ShowMsgBox(ex.Message, "URL", eMsgBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception ex)
			{
				CUtil.ShowMsgBox(ex.Message, "URL", eMsgBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Handles the checked state changed event
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void cbManualIPerfCommandsForServer_CheckedChanged(object sender, EventArgs e)
		{
			// Enabling manual server arguments pre-fills the box with FireWireTest's default
			// arguments if it is empty.
			txtIPerfCommandsForServer.Enabled = (sender as DevComponents.DotNetBar.Controls.CheckBoxX).Checked;
			if (txtIPerfCommandsForServer.Enabled && string.IsNullOrWhiteSpace(txtIPerfCommandsForServer.Text))
			{
				txtIPerfCommandsForServer.Text = m_XDevices.FireWireTest.DefaultTestArgumentsServer;
			}
		}

		/// <summary>
		/// Handles the checked state changed event
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void cbManualIPerfCommandsForClient_CheckedChanged(object sender, EventArgs e)
		{
			txtIPerfCommandsForClient.Enabled = (sender as DevComponents.DotNetBar.Controls.CheckBoxX).Checked;
			// With manual client arguments the duration and bitrate inputs are not used by
			// SetTestParameters, so their group is disabled.
			grpTestParametersClient.Enabled = !txtIPerfCommandsForClient.Enabled;
			if (txtIPerfCommandsForClient.Enabled && string.IsNullOrWhiteSpace(txtIPerfCommandsForClient.Text))
			{
				txtIPerfCommandsForClient.Text = m_XDevices.FireWireTest.DefaultTestArgumentsClient;
			}
		}

		/// <summary>
		/// Handles the validating event
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void txtIPerfCommands_Validating(object sender, CancelEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if (tb == null)
			{
				return;
			}

			if (tb == txtIPerfCommandsForServer)
			{
				// The value is written into FireWireTest and read back; if the property returns
				// something different, the box is updated to show the value that will actually be
				// used.
				m_XDevices.FireWireTest.TestArgumentsServer = tb.Text;
				if (tb.Text != m_XDevices.FireWireTest.TestArgumentsServer)
				{
					tb.Text = m_XDevices.FireWireTest.TestArgumentsServer;
				}
			}
			else
			{
				m_XDevices.FireWireTest.TestArgumentsClient = tb.Text;
				if (tb.Text != m_XDevices.FireWireTest.TestArgumentsClient)
				{
					tb.Text = m_XDevices.FireWireTest.TestArgumentsClient;
				}
			}
		}

		/// <summary>
		/// Handles the preview key down event
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void txtIPerfCommands_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
			{
				// Marking these keys as input keys lets KeyDown below receive them instead of the
				// dialog's own key handling.
				e.IsInputKey = true;
			}
		}

		/// <summary>
		/// Handles the key down event
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void txtIPerfCommands_KeyDown(object sender, KeyEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if (tb == null)
			{
				return;
			}

			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
			{
				// Enter moves focus on like Tab, which also raises Validating and so stores the
				// arguments.
				e.Handled = true;
				SendKeys.Send("{TAB}");
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// Escape undoes the last edit in the box.
				if (tb.CanUndo)
				{
					tb.Undo();
				}
			}
		}

		/// <summary>
		/// Asynch UI thread updates TestInfo state change.
		/// Scans is performed to get current testability states of the modules.
		/// A new filtered TestInfo list is being created.
		/// A binding source is used to provide information binding.
		/// Mutual 'Checked' exclusion is handled by 'Radio groups' pattern (so only one node is checked at a time). 
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void btnRescan_Click(object sender, EventArgs e)
		{
			// Runs the whole scan on the UI thread, so it shows a wait cursor and disables the
			// controls, which also blocks closing until EnableControls.
			CUtil.SetWaitCursor(this);

			// Avoid double event handling
			bool isEventHandlerBlocked = m_IsEventHandlerBlocked;
			m_IsEventHandlerBlocked = true;

			DisableControls();

			// Clear all controls
			string info = frmDialogScan_Resources.Rescan;
			SetStatusText(info);
			// Suspends drawing while the bound list is rebuilt; EndUpdate near the end resumes it.
			advTreeModuleList.BeginUpdate();

			SetStatusText(info + " - " + frmDialogScan_Resources.loading);
			// Clearing the BindingList also empties m_TestInfos; AddRange then writes into the
			// wrapped list without list-change events, which is why ResetBindings must follow to
			// rebuild the nodes.
			CleanupBindingSource();
			m_TestInfos.AddRange(GetFilteredTestInfosFromScan());
			m_BoundTestInfos.ResetBindings();

			// Set testability state and error texts as appropriate
			UpdateTestabilityStates();

			SetStatusText(info + " - " + frmDialogScan_Resources.filling_lists);

			// Sort if needed
			if (colName.SortDirection != eSortDirection.Ascending)
			{
				// Only when the name column is ascending is its name comparer passed explicitly;
				// otherwise the tree's own sort is used.
				advTreeModuleList.Nodes.Sort();
			}
			else
			{
				advTreeModuleList.Nodes.Sort(colName.SortComparer);
			}

			// Expand all root nodes (firewire gateways)
			advTreeModuleList.ExpandAll();

			// Hide not testable items
			FilterTestInfos();

			SetStatusText(info + " - " + frmDialogScan_Resources.setting_states);
			if (highlightFlashTimer.Enabled)
			{
				// Clearing the flag lets the timer's next tick remove the orange outline and stop
				// itself.
				m_IsHighlighterFlashing = false;
			}

			// Select the first item
			UncheckAllNodes();
			UpdateAllCheckStates();
			advTreeModuleList.FocusAndSelectTopmost();

			// Ends the update begun above and redraws the tree.
			advTreeModuleList.EndUpdate(true);

			// Enable controls
			EnableControls();

			// Restore event handler blocking
			m_IsEventHandlerBlocked = isEventHandlerBlocked;

			CUtil.SetDefaultCursor(this);

			// Set focus to the tree
			advTreeModuleList.Focus();

			// Clear info text
			SetStatusText();
		}

		/// <summary>
		/// Flashes the system LED of the selected module
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void btnFlashModuleLed_Click(object sender, EventArgs e)
		{
			// Get selected node
			PreScanResult ui = null;
			// Reads the selected row as a PreScanResult; if there is no selection or it is not
			// one, nothing happens.
			SELDAVIKAdvTree activeTree = GetActiveTree();
			if (activeTree != null)
			{
				ui = activeTree.SelectedValue as PreScanResult;
			}
			if (ui == null)
			{
				return;
			}

			// Flash the system LED
			m_FlashUuid = ui.Uuid;
			m_FlashIpPort = null;
			// A module this application is not already connected to is connected here, as IP or as
			// IP:port when a port is known (e.g. port 5001 gives "IP:5001"); Connect returns the
			// UUID used for blinking, and 250 ms pass before the blink starts.
			if (m_XDevices.Device.GetConnectedDeviceObject(m_FlashUuid) == null)
			{
				m_FlashIpPort = ui.Port > 0 ? string.Format("{0}:{1}", ui.IpAddress, ui.Port) : ui.IpAddress;
				try
				{
					m_FlashUuid = m_XDevices.Device.Connect(m_FlashIpPort);
					Thread.Sleep(250);
				}
				catch (Exception ex)
				{
					// Resetting the UUID keeps FormClosing from trying to stop a blink that never
					// started.
					m_FlashUuid = 0;
					// No need to further log this as this is already logged in the called method
					CUtil.ShowMsgBox(string.Format("{0} ({1})", ex.Message, m_FlashIpPort), frmDialogScan_Resources.Flash_LED, eMsgBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			try
			{
				// The LED blinks for as long as the modal message box stays open; closing the box
				// stops it.
				m_XDevices.Device.BlinkLed(m_FlashUuid, true);

				// Tell which LED is flashing
				CUtil.ShowMsgBox(string.Format(frmDialogScan_Resources.The_system_LED_of_module_0_is_now_blinking_orange, SignalData.GetUuidInHex6(m_FlashUuid)), frmDialogScan_Resources.Flash_LED, eMsgBoxButtons.OK, MessageBoxIcon.Information);

				m_XDevices.Device.BlinkLed(m_FlashUuid, false);
			}
			catch (Exception ex)
			{
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error on LED flashing - " + ex.Message);
			}
			finally
			{
				// Runs on success and on error: the tracked UUID is cleared and a connection
				// opened above is closed again.
				m_FlashUuid = 0;
				if (m_FlashIpPort != null)
				{
					m_XDevices.Device.Disconnect(m_FlashIpPort);
					m_FlashIpPort = null;
				}
			}

			// Set focus to the tree
			advTreeModuleList.Focus();
		}

		/// <summary>
		/// Handles the 'Start Test' button click
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void btnStartTest_Click(object sender, EventArgs e)
		{
			StartTest();
		}

		/// <summary>
		/// Handles saving output
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSaveOutput_Click(object sender, EventArgs e)
		{
			// Starts in the last used folder with a file name provided by FireWireTest.
			saveFileDialog1.InitialDirectory = Settings.Default.LastDataStoragePath;
			saveFileDialog1.FileName = m_XDevices.FireWireTest.OutputFileName;

			if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			// The chosen folder is remembered for the next save.
			if (Settings.Default.LastDataStoragePath != Path.GetDirectoryName(saveFileDialog1.FileName))
			{
				Settings.Default.LastDataStoragePath = Path.GetDirectoryName(saveFileDialog1.FileName);
			}

			// Store output
			try
			{
				// Overwrites an existing file and always writes the verbose output, whichever view
				// the log box shows; write errors are only logged.
				using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false))
				{
					sw.Write(m_XDevices.FireWireTest.ResultOutputVerbose);
				}
			}
			catch (Exception ex)
			{
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error writing file '{0}' - {1}", saveFileDialog1.FileName, ex.Message);
			}
		}
		
		/// <summary>
		/// Handles verbose output option
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnVerboseOutput_CheckedChanged(object sender, EventArgs e)
		{
			// Switches the log box between the short and the verbose result text; TestFinished
			// calls this to show the new results.
			bool isChecked = (sender as DevComponents.DotNetBar.ButtonX).Checked;
			rtbLogOutput.Text = isChecked ? m_XDevices.FireWireTest.ResultOutputVerbose : m_XDevices.FireWireTest.ResultOutput;
		}

		#endregion

		#region Test Worker

		/// <summary>
		/// Called when test has finished
		/// </summary>
		/// <param name="state"></param>
		private void TestFinished(object state = null)
		{
			// Called by FireWireTest when the test ends, possibly on another thread, so it re-runs
			// itself on the UI thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<object>(TestFinished), new object[] { state });
				return;
			}

			// Refresh result output
			btnVerboseOutput_CheckedChanged(btnVerboseOutput, EventArgs.Empty);

			// Get error count
			int errors = m_XDevices.FireWireTest.TestInfos.Count(ui => !string.IsNullOrEmpty(ui.ErrorText));
			CUtil.WriteLog(CUtil.eTraceType.Trace, 0, "...test finished with {0} error(s)", errors);

			// Brings back the nodes that StartTest hid, applying the usual testability filter.
			UnhideUncheckedNodes();
			// Keeps ending updates until the tree reports none pending, which resumes drawing
			// however many BeginUpdate calls are still open.
			while (advTreeModuleList.IsUpdateSuspended)
			{
				advTreeModuleList.EndUpdate(true);
			}
			pnlTestInProgress.Visible = false;
			CUtil.SetDefaultCursor(this);
			advTreeModuleList.Focus();

			EnableControls();
			// Undoes the DisableControls and StopEventHandlers calls made in StartTest, in that
			// order.
			StartEventHandlers();

			m_IsTestPerformed = true;
		}

		#endregion

		#region Helper Functions

		/// <summary>
		/// Saves the current settings
		/// </summary>
		private void SaveSettings()
		{
			// Each setting is assigned only when it differs from the control's current value.
			if (Settings.Default.frmDialogFireWireTest_SplitterDistance != splitContainer1.SplitterDistance)
			{
				Settings.Default.frmDialogFireWireTest_SplitterDistance = splitContainer1.SplitterDistance;
			}

			if (Settings.Default.IPerfServerManually != cbManualIPerfCommandsForServer.Checked)
			{
				Settings.Default.IPerfServerManually = cbManualIPerfCommandsForServer.Checked;
			}
			if (Settings.Default.IPerfCommandsServer != txtIPerfCommandsForServer.Text)
			{
				Settings.Default.IPerfCommandsServer = txtIPerfCommandsForServer.Text;
			}

			if (Settings.Default.IPerfClientManually != cbManualIPerfCommandsForClient.Checked)
			{
				Settings.Default.IPerfClientManually = cbManualIPerfCommandsForClient.Checked;
			}
			if (Settings.Default.IPerfCommandsClient != txtIPerfCommandsForClient.Text)
			{
				Settings.Default.IPerfCommandsClient = txtIPerfCommandsForClient.Text;
			}

			if (Settings.Default.IPerfTestDuration != intinTestDuration.Value)
			{
				Settings.Default.IPerfTestDuration = intinTestDuration.Value;
			}
			if (Settings.Default.IPerfTestBitrate != intinTargetBitrate.Value)
			{
				Settings.Default.IPerfTestBitrate = intinTargetBitrate.Value;
			}
			// The suffix is stored as the combo text, which the constructor looks up again among
			// K/M/G/T.
			if (Settings.Default.IPerfTestBitrateMultiplier != cmbTargetBitrateSize.Text)
			{
				Settings.Default.IPerfTestBitrateMultiplier = cmbTargetBitrateSize.Text;
			}

			if (Settings.Default.IPerfClearLogBeforeStart != cbClearLogBeforeStart.Checked)
			{
				Settings.Default.IPerfClearLogBeforeStart = cbClearLogBeforeStart.Checked;
			}
		}

		/// <summary>
		/// Applies the colors to the controls
		/// </summary>
		private void SetColors()
		{
			// Set tree list back color
			Office2007Renderer r = GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer;
			// The tree and the log box take their background from the current renderer's menu
			// color table.
			Color bgColor = r.ColorTable.Menu.FileColumnOneBackground;
			advTreeModuleList.BackColor = bgColor;

			// Set log output back color
			rtbLogOutput.BackColor = bgColor;

			// Set color used to show selected nodes
			r.ColorTable.AdvTree.Selection.FullRowSelect.Fill = new DevComponents.WinForms.Drawing.SolidFill(Color.FromArgb(51, 153, 255));

			// Set panel mouse over style (removes blue highlighter)
			pnlTestInProgress.StyleMouseOver.Alignment = pnlTestInProgress.Style.Alignment;
			// The mouse-over style is copied property by property from the normal style so
			// hovering the progress panel does not change its look; a normal-style property added
			// in the designer needs copying here as well.
			pnlTestInProgress.StyleMouseOver.BackColor1.Color = pnlTestInProgress.Style.BackColor1.Color;
			pnlTestInProgress.StyleMouseOver.BackColor2.Color = pnlTestInProgress.Style.BackColor2.Color;
			pnlTestInProgress.StyleMouseOver.Border = pnlTestInProgress.Style.Border;
			pnlTestInProgress.StyleMouseOver.BorderColor.ColorSchemePart = pnlTestInProgress.Style.BorderColor.ColorSchemePart;
			pnlTestInProgress.StyleMouseOver.CornerDiameter = pnlTestInProgress.Style.CornerDiameter;
			pnlTestInProgress.StyleMouseOver.CornerType = pnlTestInProgress.Style.CornerType;
			pnlTestInProgress.StyleMouseOver.ForeColor.ColorSchemePart = pnlTestInProgress.Style.ForeColor.ColorSchemePart;
			pnlTestInProgress.StyleMouseOver.GradientAngle = pnlTestInProgress.Style.GradientAngle;
			pnlTestInProgress.StyleMouseOver.MarginBottom = pnlTestInProgress.Style.MarginBottom;
			pnlTestInProgress.StyleMouseOver.MarginLeft = pnlTestInProgress.Style.MarginLeft;
			pnlTestInProgress.StyleMouseOver.MarginRight = pnlTestInProgress.Style.MarginRight;
			pnlTestInProgress.StyleMouseOver.MarginTop = pnlTestInProgress.Style.MarginTop;
			pnlTestInProgress.StyleMouseOver.UseMnemonic = pnlTestInProgress.Style.UseMnemonic;
			pnlTestInProgress.StyleMouseOver.WordWrap = pnlTestInProgress.Style.WordWrap;
		}

		/// <summary>
		/// Disables the controls
		/// </summary>
		private void DisableControls()
		{
			// m_IsDisabled also makes FormClosing cancel and keeps the tree handlers from calling
			// EnableControls; the tree itself stays enabled.
			m_IsDisabled = true;
			biOptionsMenu.Enabled = false;
			btnRescan.Enabled = false;
			btnFlashModuleLed.Enabled = false;
			btnStartTest.Enabled = false;
			btnSaveOutput.Enabled = false;
			OkEnable = false;
		}

		/// <summary>
		/// Enables the controls
		/// </summary>
		private void EnableControls()
		{
			m_IsDisabled = false;
			biOptionsMenu.Enabled = true;
			// The node style follows whether the tree is enabled, grayed otherwise.
			advTreeModuleList.NodeStyle = advTreeModuleList.Enabled ? elementStyleNormal : elementStyleGrayed;
			btnRescan.Enabled = true;
			if (advTreeModuleList.Enabled)
			{
				TestInfo ui = advTreeModuleList.SelectedValue as TestInfo;
				// Flashing needs a selected entry with a UUID that is connectable and has a port
				// above 0; starting a test needs any checked node.
				btnFlashModuleLed.Enabled = ui != null && ui.Uuid != 0 && ui.IsConnectable && ui.Port > 0;
				btnStartTest.Enabled = advTreeModuleList.HasCheckedNode;
			}
			else
			{
				btnFlashModuleLed.Enabled = false;
				btnStartTest.Enabled = false;
			}
			// Save is offered only once the verbose output holds non-blank text.
			btnSaveOutput.Enabled = !string.IsNullOrWhiteSpace(m_XDevices.FireWireTest.ResultOutputVerbose);
			OkEnable = true;
		}

		/// <summary>
		/// Releases bindings and collects garbage
		/// </summary>
		private void CleanupBindingSource()
		{
			// Nothing to release when no scan results exist.
			if (m_TestInfos.Count == 0)
			{
				return;
			}

			// Remove control hosting from nodes to enable garbage collector to clean up
			CUtil.RemoveControlHosting(advTreeModuleList.Nodes);
			// Control hosting is removed from the nodes before the list is cleared, so the hosted
			// progress controls are no longer held by the tree; clearing the BindingList empties
			// m_TestInfos too.
			m_BoundTestInfos.Clear();

			// Try to free memory
			GC.Collect();
		}

		/// <summary>
		/// Sets the status text info in case of empty string information is being omitted
		/// </summary>
		public void SetStatusText()
		{
			// An empty text clears the status bar.
			SetStatusText(string.Empty);
		}

		/// <summary>
		/// Sets the status text info
		/// </summary>
		/// <param name="text"></param>
		public void SetStatusText(string text)
		{
			// Writes to the status bar text property inherited from the dialog template.
			StatusBarText = text;
		}

		/// <summary>
		/// Shows the super tooltip
		/// </summary>
		/// <param name="component">The component</param>
		/// <param name="titleText">The text for a title</param>
		/// <param name="messageText">The text for a message</param>
		/// <param name="footerText">The text for a footer</param>
		/// <param name="image">The image for the body</param>
		private void ShowSuperTooltip2(IComponent component, string titleText, string messageText, string footerText, Image image)
		{
			// Only components registered in the constructor have an info entry; any other
			// component gets no tooltip.
			SuperTooltipInfo info = (SuperTooltipInfo)(superTooltip2.SuperTooltipInfoTable[component]);
			if (info == null)
			{
				return;
			}

			bool hv = !string.IsNullOrEmpty(titleText);
			bool fv = !string.IsNullOrEmpty(footerText);
			// A tooltip that is already shown with the same header, body and footer is left alone,
			// so repeated hover events do not redraw it.
			if (superTooltip2.IsTooltipVisible)
			{
				if (info.HeaderVisible == hv)
				{
					if (!hv || (hv && info.HeaderText == titleText))
					{
						if (info.BodyText == messageText)
						{
							if (!fv || (fv && info.FooterText == footerText))
							{
								return;
							}
						}
					}
				}
			}

			info.HeaderVisible = hv;
			if (info.HeaderVisible)
			{
				info.HeaderText = titleText;
			}
			info.BodyText = messageText;
			info.BodyImage = null;
			info.FooterVisible = fv;
			if (info.FooterVisible)
			{
				info.FooterText = footerText;
			}

			// A tooltip with a title gets a minimum width of 300 px; without a title its size
			// follows the text.
			superTooltip2.MinimumTooltipSize = hv ? new System.Drawing.Size(300, 0) : System.Drawing.Size.Empty;
			superTooltip2.PositionBelowControl = false;
			superTooltip2.CheckOnScreenPosition = true;
			superTooltip2.CheckTooltipPosition = false;
			superTooltip2.Enabled = true;
			superTooltip2.ShowTooltip(component);
		}

		/// <summary>
		/// Hides the super tooltip
		/// </summary>
		private void HideSuperTooltip2()
		{
			if (superTooltip2.IsTooltipVisible)
			{
				superTooltip2.HideTooltip();
			}
			// Disabled after hiding so the component shows nothing on its own until
			// ShowSuperTooltip2 enables it again.
			superTooltip2.Enabled = false;
		}

		/// <summary>
		/// Clears the test infos
		/// </summary>
		/// <param name="testInfos">List of test infos to be cleared</param>
		private void ClearTestInfos(List<TestInfo> testInfos = null)
		{
			// Begins and ends an update only when none is open yet, so a call inside another
			// update does not resume drawing early.
			bool suspen = advTreeModuleList.IsUpdateSuspended;
			if (!suspen)
			{
				advTreeModuleList.BeginUpdate();
			}

			if (testInfos == null)
			{
				// Without an argument every scan entry is cleared; StartTest passes just the
				// module and its gateway.
				testInfos = m_TestInfos;
			}
			foreach (TestInfo info in testInfos)
			{
				info.Clear(false);
			}

			if (!suspen)
			{
				advTreeModuleList.EndUpdate(true);
			}
		}

		/// <summary>
		/// Starts the event handlers
		/// </summary>
		private void StartEventHandlers()
		{
			// While a rescan is blocking events, subscriptions are left as they are.
			if (m_IsEventHandlerBlocked)
			{
				return;
			}
			// Removing before adding keeps the handler registered once however often this runs;
			// removing a handler that is not registered does nothing.
			NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(this.NetworkChange_NetworkAddressChanged);
			NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(this.NetworkChange_NetworkAddressChanged);
		}

		/// <summary>
		/// Stops the event handlers
		/// </summary>
		private void StopEventHandlers()
		{
			if (m_IsEventHandlerBlocked)
			{
				return;
			}
			// Same rule as StartEventHandlers: nothing changes while events are blocked.
			NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(this.NetworkChange_NetworkAddressChanged);
		}

		/// <summary>
		/// Gets the checked test infos
		/// </summary>
		/// <returns>Test info of the checked node followed by the test info of its parent</returns>
		private List<TestInfo> GetCheckedTestInfos()
		{
			List<TestInfo> testInfos = new List<TestInfo>();
			var nodes = advTreeModuleList.CheckedNodes;
			// Exactly one checked node is required; the list then holds that node's TestInfo
			// followed by its parent's, e.g. module then gateway, and zero or several checked
			// nodes yield an empty list, which StartTest treats as nothing selected.
			if (nodes.Count != 1)
			{
				return testInfos;
			}
			Node node = nodes.First();
			testInfos.Add((TestInfo)node.DataKey);
			testInfos.Add((TestInfo)node.Parent.DataKey);
			return testInfos;
		}

		/// <summary>
		/// Update all check states
		/// </summary>
		private void UpdateAllCheckStates()
		{
			// Lets each entry set its own node's check state from its testability.
			if (m_TestInfos.Count == 0)
			{
				return;
			}

			foreach (TestInfo info in m_TestInfos)
			{
				info.UpdateCheckState();
			}
		}

		/// <summary>
		/// Hides not testable nodes for root and child items
		/// </summary>
		/// <remarks>
		/// Node.IsVisible is not appropriate to indicate if a node is really displayed,
		/// So node parent has to be expanded, the tree has to be scrolled into view and the node has to be
		/// in the visible number of nodes (at no-scrolling position)
		/// </remarks>
		private void FilterTestInfos()
		{
			// Nothing to filter before a scan has produced entries.
			if (m_TestInfos.Count == 0)
			{
				return;
			}

			bool suspen = advTreeModuleList.IsUpdateSuspended;
			if (!suspen)
			{
				advTreeModuleList.BeginUpdate();
			}

			try
			{
				foreach (Node node in advTreeModuleList.AllNodes)
				{
					// Show testable devices and parent nodes only
					bool visible = node.Enabled || node.HasChildNodes;
					node.Visible = visible;
					ExpandParentWhenVisible(node);
				}
			}
			catch (Exception ex)
			{
				// An error while walking the nodes is logged and the layout and selection steps
				// below still run.
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "FilterTestInfos - {0}: {1}", ex.GetType().Name, ex.Message);
			}

			// Layout is recalculated before the selection is checked so that hidden nodes are
			// accounted for.
			advTreeModuleList.RecalcLayout();

			// Fix selection if selection is on a filtered node
			if (advTreeModuleList.SelectedNode == null || !advTreeModuleList.SelectedNode.Visible)
			{
				// A selection on a hidden node, or none at all, moves to the topmost node.
				advTreeModuleList.SelectTopmost();
			}

			if (!suspen)
			{
				advTreeModuleList.EndUpdate(true);
			}
		}

		/// <summary>
		/// Grays a node thus indicating this node is not accessible
		/// </summary>
		/// <param name="node">Node to be grayed</param>
		private void MarkNodeAsNotTestable(Node node)
		{
			// Besides graying the node, an indeterminate check state keeps it from being checked,
			// and every cell gets the grayed disabled style.
			node.Enabled = false;
			node.Style = elementStyleGrayed;

			if (node.CheckBoxVisible)
			{
				node.CheckState = CheckState.Indeterminate;
			}

			// Change node cells visual style
			foreach (Cell c in node.Cells)
			{
				c.StyleDisabled = elementStyleGrayed;
			}
		}

		/// <summary>
		/// Expands the parent node when shown
		/// </summary>
		/// <param name="node">Node to be expaned when having a parent</param>
		private static void ExpandParentWhenVisible(Node node)
		{
			// Only a visible node opens its parent, and only when that parent is collapsed.
			if (node.Visible && node.Parent != null && !node.Parent.Expanded)
			{
				node.Parent.Expand();
			}
		}

		/// <summary>
		/// Hides not checked nodes for root and child items
		/// </summary>
		private void HideUncheckedNodes()
		{
			if (m_TestInfos.Count == 0)
			{
				return;
			}

			bool suspen = advTreeModuleList.IsUpdateSuspended;
			if (!suspen)
			{
				advTreeModuleList.BeginUpdate();
			}

			// Go through all nodes
			foreach (Node node in advTreeModuleList.AllNodes)
			{
				bool isChecked = node.Checked;
				// A checked node makes its hidden parent visible; each node's own visibility is
				// then set to its checked state, so only the module under test and its gateway
				// stay shown.
				if (isChecked && node.Parent != null && !node.Parent.IsVisible)
				{
					node.Parent.Visible = true;
				}
				if (node.Visible != isChecked)
				{
					node.Visible = isChecked;
				}
			}

			if (!suspen)
			{
				advTreeModuleList.EndUpdate(true);
			}
		}

		/// <summary>
		/// Recovers the hidden unchecked nodes for root and child items
		/// </summary>
		private void UnhideUncheckedNodes()
		{
			// Restores visibility by re-running the testability filter, not by recalling which
			// nodes were hidden.
			FilterTestInfos();
		}

		/// <summary>
		/// Uncheck all nodes
		/// </summary>
		/// <param name="cellNodeToIgnore">Node to be ignored</param>
		private void UncheckAllNodes(Node cellNodeToIgnore = null)
		{
			// Uncheck all nodes
			foreach (Node tree in advTreeModuleList.AllNodes)
			{
				// With a node to keep checked, only visible nodes are unchecked; with none, every
				// node is.
				if (cellNodeToIgnore == null || tree.Visible)
				{
					if (tree != cellNodeToIgnore && tree.Checked)
					{
						// The change is made as a code action, not as a user action.
						tree.SetChecked(false, DevComponents.AdvTree.eTreeAction.Code);
					}
				}
			}
		}

		/// <summary>
		/// Gets the active tree
		/// </summary>
		/// <returns>Active SELDAVIKAdvTree instance</returns>
		private SELDAVIKAdvTree GetActiveTree()
		{
			// The dialog has a single tree, so every caller gets advTreeModuleList.
			return advTreeModuleList;
		}

		/// <summary>
		/// Prepares the tree columns
		/// </summary>
		/// <param name="advTree"></param>
		private void PrepareTreeColumns(AdvTree advTree)
		{
		}

		/// <summary>
		/// Checks recursively if a node has any checked children
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private bool HasCheckedChildNodes(DevComponents.AdvTree.Node item)
		{
			// Check if node has any children
			if (item.Nodes.Count == 0)
			{
				// A node without children has no checked descendant.
				return false;
			}

			foreach (DevComponents.AdvTree.Node child in item.Nodes)
			{
				// Stop on first child node checked
				if (child.Checked)
				{
					// Returns as soon as one checked node is found at any depth.
					return true;
				}
				// Recurse all down hierarchy
				if (HasCheckedChildNodes(child))
				{
					return true;
				}
			}

			// No checked child node has been found in this node down tree
			return false;
		}

		/// <summary>
		/// Performs the rescan provided that the auto scan option is on,
		/// otherwise highlights the rescan button
		/// </summary>
		private void PerformRescanIfNeeded()
		{
			// Perform auto scan if wanted
			if (biAutoScanOnOpen.Checked)
			{
				// PerformClick runs btnRescan_Click at once on this thread, so the scan is
				// finished when this returns.
				btnRescan.PerformClick();
			}
			// Otherwise let the rescan highlighter attract attention
			else
			{
				HighlightFlashRescanButton();
			}
		}

		/// <summary>
		/// Highlights and flashes the rescan button
		/// </summary>
		private void HighlightFlashRescanButton()
		{
			// Flash the outline on scan button
			m_IsHighlighterFlashing = true;
			// The timer ticks flash the outline until a rescan clears the flag; focus moves to
			// Rescan so Enter triggers it.
			highlightFlashTimer.Enabled = true;
			btnRescan.Focus();
		}

		/// <summary>
		/// Handles the network adapters
		/// </summary>
		private bool HandleNetworkAdapters()
		{
			// Fill sorted list of current selected MAC addresses
			string currentMac = ";" + GetSelectedMacAddresses() + ";";

			// Clear 'All' selection
			biAllNetworkAdapters.Checked = false;

			// Clear selected adapters
			m_SelectedMacAddresses.Clear();

			// Keep entries up to 'All network adapters'
			int firstIndex = biSelectNetworkAdapters.SubItems.IndexOf(biAllNetworkAdapters);
			// Removes the adapter items from the last build while keeping the fixed items up to
			// "All".
			while (biSelectNetworkAdapters.SubItems.Count > firstIndex + 1)
			{
				biSelectNetworkAdapters.SubItems.RemoveAt(firstIndex + 1);
			}

			// Add adapter items
			m_NetworkAdapters = GetNetworkAdapters();
			for (int i = 0; i < m_NetworkAdapters.Length; i++)
			{
				DeviceHelper.CNetworkAdapter na = m_NetworkAdapters[i];
				DevComponents.DotNetBar.ButtonItem bi = new DevComponents.DotNetBar.ButtonItem()
				{
					Name = na.MacAddress,
					Text = na.ToString(),
					Tag = i,                   // Index into the network adapters array
					AutoCollapseOnClick = false // Keep the menu open on click
				};

				bi.Click += btnNetworkAdapter_Click;
				biSelectNetworkAdapters.SubItems.Add(bi);

				// Add group separator for the first time
				if (i == 0)
				{
					// The first adapter item starts a new group, separating the adapters from
					// "All".
					bi.BeginGroup = true;
				}

				// Mark selected entries
				if (currentMac.Contains(";" + na.MacAddress + ";"))
				{
					bi.Checked = true;
					if (!m_SelectedMacAddresses.ContainsKey(i))
					{
						m_SelectedMacAddresses.Add(i, na.MacAddress);
					}
				}
			}

			EnableControls();

			return true;
		}

		/// <summary>
		/// Gets the selected mac adddresses as string
		/// </summary>
		/// <returns>Selected mac adddresses as string</returns>
		private string GetSelectedMacAddresses()
		{
			// All adapters are selected
			if (biAllNetworkAdapters.Checked || m_NetworkAdapters.Length == 0 || m_SelectedMacAddresses.Count == 0)
			{
				// An empty string stands for all adapters, which is also returned when there are
				// no adapters or no single selection.
				return string.Empty;
			}

			string[] macAddresses = new string[m_SelectedMacAddresses.Count];
			m_SelectedMacAddresses.Values.CopyTo(macAddresses, 0);
			// Joined in adapter index order because the sorted list is keyed by index.
			return string.Join(";", macAddresses);
		}

		/// <summary>
		/// Gets the network adapters information
		/// </summary>
		/// <returns>Array of network adapters</returns>
		private DeviceHelper.CNetworkAdapter[] GetNetworkAdapters()
		{
			return m_XDevices.Device.GetNetworkAdapters();
		}

		/// <summary>
		/// Gets the filtered test infos from a scan
		/// </summary>
		/// <returns>Combined and filtered scan infos</returns>
		private TestInfo[] GetFilteredTestInfosFromScan()
		{
			// Set selected MAC addresses for scan
			StringBuilder macAddresses = new StringBuilder();
			// Builds the same semicolon list as GetSelectedMacAddresses; an empty list leaves the
			// scan unfiltered.
			foreach (string mac in m_SelectedMacAddresses.Values)
			{
				if (macAddresses.Length > 0)
				{
					macAddresses.Append(';');
				}
				macAddresses.Append(mac);
			}

			// Set the time we want to wait for a device to respond to the scan
			m_XDevices.Device.SetScanReplyWaitTime(m_ScanReplyWaitTime);

			// Perform the scan
			TestInfo[] testInfos = m_XDevices.Device.GetTestInfosFromScanResult(macAddresses.ToString());

			// Remove routed connections and non DAQ devices
			PreScanResult.ClearConnectableForNonRoutedConnection(testInfos.ToList());
			// ToList copies only the references, so the connectable flags cleared on the list
			// apply to these same entries. An entry is kept if it is connectable or is the parent
			// of another entry; e.g. a non-connectable gateway with a connectable module keeps
			// both, a non-connectable entry with no children is dropped.
			testInfos = testInfos.Where(testInfo => testInfo.IsConnectable || testInfos.Any(testInfo2 => testInfo2.ParentUuid == testInfo.Uuid)).ToArray();

			return testInfos;
		}

		/// <summary>
		/// Updates the testability states of child nodes
		/// </summary>
		private void UpdateTestabilityStates()
		{
			TestInfo GetParentTestInfo(ulong parentUuid)
			{
				// Each child's parent must be in the list, which the filter in
				// GetFilteredTestInfosFromScan keeps, otherwise First throws.
				return m_TestInfos.First(info => info.Uuid == parentUuid);
			}

			// First handle parent nodes (Firewire Gateways)
			foreach (TestInfo testInfo in m_TestInfos.Where(info => info.ParentUuid == 0))
			{
				// Gateways are handled first so their ErrorText is set before their modules read
				// it.
				UpdateTestabilityState(testInfo);
			}

			// Now handle all child nodes
			foreach (TestInfo testInfo in m_TestInfos.Where(info => info.ParentUuid != 0))
			{
				// A module counts as testable only if its gateway's error text is empty.
				UpdateTestabilityState(testInfo, string.IsNullOrEmpty(GetParentTestInfo(testInfo.ParentUuid).ErrorText));
			}
		}

		/// <summary>
		/// Update the testability state and set an appropriate error text
		/// </summary>
		/// <param name="isParentTestable"></param>
		private static void UpdateTestabilityState(TestInfo testInfo, bool isParentTestable = true)
		{
			// FirewireTest is available from firmware 4.46.20 but the firmware has a race condition bug in 4.48
			Version woodPeckerFirmwareVersion = CUtil.ParseVersion(testInfo.FirmwareVersion);
			// E.g. 4.46.19 is too old, 4.46.20 and 4.47.1 pass, any 4.48.x is excluded by the
			// major and minor match, and 4.49 passes again.
			Version minRequiredFirmwareVersion = new Version(4, 46, 20);
			Version excludeFirmwareVersion = new Version(4, 48);
			bool isExcludedWoodPeckerFirmwareVersion = woodPeckerFirmwareVersion.Major == excludeFirmwareVersion.Major && woodPeckerFirmwareVersion.Minor == excludeFirmwareVersion.Minor;
			bool isValidFirmware = woodPeckerFirmwareVersion >= minRequiredFirmwareVersion && !isExcludedWoodPeckerFirmwareVersion;
			// Testable needs a valid firmware, a connectable module and a testable parent;
			// anything else becomes indeterminate and cannot be checked.
			bool isTestable = isValidFirmware && testInfo.IsConnectable && isParentTestable;
			testInfo.TestabilityState = isTestable ? TestInfo.eTestabilityState.Testable : TestInfo.eTestabilityState.Indeterminate;
			// The error text names the module's own firmware first; with a valid firmware it names
			// the gateway's when the parent is not testable, and otherwise stays empty, also for a
			// valid but non-connectable module.
			testInfo.ErrorText = isValidFirmware ? isParentTestable ? string.Empty : frmDialogFireWireTest_Resources.The_firmware_version_of_the_gateway_is_too_old_for_this_function : frmDialogFireWireTest_Resources.The_firmware_version_is_too_old_for_this_function;
		}

		/// <summary>
		/// Gets the progress duration based on test job
		/// </summary>
		/// <returns>Progress duration in s</returns>
		private int GetTestProgressDuration()
		{
			// Manual client arguments take the duration held by FireWireTest instead of the input
			// box; either way the helper turns test seconds into progress seconds.
			int secs = intinTestDuration.Value;
			if (cbManualIPerfCommandsForClient.Checked)
			{
				secs = m_XDevices.FireWireTest.TestDurationInSeconds;
			}
			return FireWireTestHelper.CalcProgressDurationInSeconds(secs);
		}

		/// <summary>
		/// Starts the test per se
		/// </summary>
		private void StartTest()
		{
			// Output and stored results are cleared before the check for scan entries, so even a
			// start without entries leaves an empty log.
			CUtil.WriteLog(CUtil.eTraceType.Trace, 0, "Starting test...");
			btnSaveOutput.Enabled = false; // Disable option to save output during test
			rtbLogOutput.Clear(); // Clear output content
			m_XDevices.FireWireTest.Clear();

			if (m_TestInfos.Count == 0)
			{
				// Without scan entries there is nothing to test.
				return;
			}

			// Reset output view
			if (btnVerboseOutput.Checked)
			{
				// Resetting the toggle raises its CheckedChanged handler, which refills the log
				// box from the just-cleared short output.
				btnVerboseOutput.Checked = false;
			}

			// Read out progress duration
			int progressDuration = GetTestProgressDuration();

			// Hiding unchecked nodes first leaves only the module under test and its gateway
			// visible for the run.
			HideUncheckedNodes();

			// Collect checked test infos
			List<TestInfo> testInfos = GetCheckedTestInfos();
			if (testInfos.Count == 0)
			{
				// The log entry is written with English resources and the culture is then reset to
				// null so the message box uses the user's UI culture.
				frmDialogFireWireTest_Resources.Culture = CUtil.English;
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, frmDialogFireWireTest_Resources.There_is_no_testable_module_selected);
				frmDialogFireWireTest_Resources.Culture = null;
				CUtil.ShowMsgBox(frmDialogFireWireTest_Resources.There_is_no_testable_module_selected, frmDialogFireWireTest_Resources.Test, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
				// Every early return after HideUncheckedNodes restores the hidden nodes.
				UnhideUncheckedNodes();
				return;
			}

			// Clear old states
			ClearTestInfos(testInfos);

			// Ask if sure to start test as log file gets cleared as well
			if (CUtil.ShowMsgBox(string.Format(frmDialogFireWireTest_Resources.Test_confirmation_statement, progressDuration), frmDialogFireWireTest_Resources.Test, eMsgBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
			{
				// Declining the confirmation logs the cancel and restores the nodes.
				CUtil.WriteLog(CUtil.eTraceType.Trace, 0, "...canceled");
				UnhideUncheckedNodes();
				return;
			}

			// Disable all controls
			CUtil.SetWaitCursor(this);
			// Controls are disabled and network events unsubscribed for the whole run;
			// TestFinished undoes both.
			DisableControls();
			StopEventHandlers();

			// Parameters must be pushed into FireWireTest before the test starts.
			SetTestParameters();

			// Update control before proceeding
			advTreeModuleList.Refresh();

			// Update info
			pnlTestInProgress.Text = string.Format(m_TestInProgressText, progressDuration);
			// The progress panel is shown over the info label, which it was sized to match in
			// Load.
			pnlTestInProgress.Visible = true;
			pnlTestInProgress.BringToFront();

			// Make sure device is disconnected
			if (m_XDevices.Device.IsConnected)
			{
				// Any open device connection is closed before the test; FireWireTest.Test then
				// receives the module and gateway entries plus TestFinished as its completion
				// callback.
				m_XDevices.Device.Disconnect();
			}

			// Update test infos and compile output results
			m_XDevices.FireWireTest.Test(testInfos, TestFinished);
		}

		/// <summary>
		/// Sets the test parameters
		/// </summary>
		private void SetTestParameters()
		{
			// Server and client arguments are passed only in manual mode and are empty otherwise.
			m_XDevices.FireWireTest.ClearLogBeforeStart = cbClearLogBeforeStart.Checked;

			m_XDevices.FireWireTest.TestArgumentsServer = cbManualIPerfCommandsForServer.Checked ? txtIPerfCommandsForServer.Text : string.Empty;
			m_XDevices.FireWireTest.TestArgumentsClient = cbManualIPerfCommandsForClient.Checked ? txtIPerfCommandsForClient.Text : string.Empty;

			// Duration and bitrate are set only without manual client arguments, e.g. 10 s and
			// "500M"; in manual mode the values already held by FireWireTest stay.
			if (!cbManualIPerfCommandsForClient.Checked)
			{
				m_XDevices.FireWireTest.TestDurationInSeconds = intinTestDuration.Value;
				m_XDevices.FireWireTest.TargetBitrate = intinTargetBitrate.Value.ToString() + cmbTargetBitrateSize.Text;
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite4;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite1;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite7;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite2;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite3;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite5;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite6;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite8;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.Bar barMenu;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem biOptionsMenu;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem biSelectNetworkAdapters;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem biAllNetworkAdapters;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.TextBoxItem tbiScanReplyWaitTime;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem biAutoScanOnOpen;
		/// <summary>
		/// Designer code
		/// </summary>
		private System.Windows.Forms.Timer highlightFlashTimer;
		/// <summary>
		/// Designer code
		/// </summary>
		private Highlighter highlighter1;
		/// <summary>
		/// Designer code
		/// </summary>
		private SuperTooltip superTooltip2;
		/// <summary>
		/// Designer code
		/// </summary>
		private SplitContainer splitContainer1;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.Controls.RichTextBoxEx rtbLogOutput;
		/// <summary>
		/// Designer code
		/// </summary>
		private Panel pnlControls;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.PanelEx pnlTestInProgress;
		/// <summary>
		/// Designer code
		/// </summary>
		private UserControls.SELDAVIKCheckedAdvTreeList advTreeModuleList;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.AdvTree.ColumnHeader colName;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.AdvTree.ColumnHeader colModuleType;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.AdvTree.ColumnHeader colUuid;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.AdvTree.ColumnHeader colIpAddress;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.AdvTree.ColumnHeader colFirmwareVersion;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.AdvTree.ColumnHeader colProgress;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.AdvTree.ColumnHeader colErrorText;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ElementStyle elementStyleNormal;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ElementStyle elementStyleSelected;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ElementStyle elementStyleCentered;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ElementStyle elementStyleRed;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ElementStyle elementStyleGreen;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ElementStyle elementStyleGrayed;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ElementStyle elementStyleSelectedRed;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ElementStyle elementStyleSelectedGreen;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.PanelEx pnlTestServer;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX cbManualIPerfCommandsForServer;
		/// <summary>
		/// Designer code
		/// </summary>
		private System.Windows.Forms.TextBox txtIPerfCommandsForServer;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.LabelX lblServerSettings;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.PanelEx pnlTestClient;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.Controls.GroupPanel grpTestParametersClient;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTargetBitrateSize;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.LabelX lblTargetBitrate;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.LabelX lblTestDuration;
		/// <summary>
		/// Designer code
		/// </summary>
		private IntegerInput intinTargetBitrate;
		/// <summary>
		/// Designer code
		/// </summary>
		private IntegerInput intinTestDuration;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX cbManualIPerfCommandsForClient;
		/// <summary>
		/// Designer code
		/// </summary>
		private System.Windows.Forms.TextBox txtIPerfCommandsForClient;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX cbClearLogBeforeStart;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.LabelX lblClientSettings;
		/// <summary>
		/// Designer code
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonX btnRescan;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonX btnFlashModuleLed;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonX btnStartTest;
		/// <summary>
		/// Designer code
		/// </summary>
		private Panel panel3;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.LabelX lblInfo;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.LabelX lblTargetBitrateUnit;
		/// <summary>
		/// Designer code
		/// </summary>
		private TableLayoutPanel tableLayoutPanel2;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonX btnSaveOutput;
		/// <summary>
		/// Designer code
		/// </summary>
		private DevComponents.DotNetBar.ButtonX btnVerboseOutput;
		/// <summary>
		/// Designer code
		/// </summary>
		private SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Designer code
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Dispose event
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns the timer and bar manager created with it, so
			// disposing it releases them.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initialize component
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new ComponentResourceManager(typeof(frmDialogFireWireTest));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.pnlControls = new System.Windows.Forms.Panel();
			this.pnlTestInProgress = new DevComponents.DotNetBar.PanelEx();
			this.advTreeModuleList = new SELDAVIK.QuantumX_Assistant.GUI.UserControls.SELDAVIKCheckedAdvTreeList();
			this.colName = new DevComponents.AdvTree.ColumnHeader();
			this.colModuleType = new DevComponents.AdvTree.ColumnHeader();
			this.colUuid = new DevComponents.AdvTree.ColumnHeader();
			this.colIpAddress = new DevComponents.AdvTree.ColumnHeader();
			this.colFirmwareVersion = new DevComponents.AdvTree.ColumnHeader();
			this.colProgress = new DevComponents.AdvTree.ColumnHeader();
			this.colErrorText = new DevComponents.AdvTree.ColumnHeader();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyleNormal = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleSelected = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleCentered = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleRed = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleGreen = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleGrayed = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleSelectedRed = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleSelectedGreen = new DevComponents.DotNetBar.ElementStyle();
			this.pnlTestServer = new DevComponents.DotNetBar.PanelEx();
			this.cbManualIPerfCommandsForServer = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.txtIPerfCommandsForServer = new System.Windows.Forms.TextBox();
			this.lblServerSettings = new DevComponents.DotNetBar.LabelX();
			this.pnlTestClient = new DevComponents.DotNetBar.PanelEx();
			this.grpTestParametersClient = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cmbTargetBitrateSize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lblTargetBitrateUnit = new DevComponents.DotNetBar.LabelX();
			this.lblTargetBitrate = new DevComponents.DotNetBar.LabelX();
			this.cbClearLogBeforeStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblTestDuration = new DevComponents.DotNetBar.LabelX();
			this.intinTargetBitrate = new DevComponents.Editors.IntegerInput();
			this.intinTestDuration = new DevComponents.Editors.IntegerInput();
			this.cbManualIPerfCommandsForClient = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.txtIPerfCommandsForClient = new System.Windows.Forms.TextBox();
			this.lblClientSettings = new DevComponents.DotNetBar.LabelX();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnRescan = new DevComponents.DotNetBar.ButtonX();
			this.btnFlashModuleLed = new DevComponents.DotNetBar.ButtonX();
			this.btnStartTest = new DevComponents.DotNetBar.ButtonX();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblInfo = new DevComponents.DotNetBar.LabelX();
			this.rtbLogOutput = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnSaveOutput = new DevComponents.DotNetBar.ButtonX();
			this.btnVerboseOutput = new DevComponents.DotNetBar.ButtonX();
			this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
			this.dockSite4 = new DevComponents.DotNetBar.DockSite();
			this.dockSite1 = new DevComponents.DotNetBar.DockSite();
			this.dockSite2 = new DevComponents.DotNetBar.DockSite();
			this.dockSite8 = new DevComponents.DotNetBar.DockSite();
			this.dockSite5 = new DevComponents.DotNetBar.DockSite();
			this.dockSite6 = new DevComponents.DotNetBar.DockSite();
			this.dockSite7 = new DevComponents.DotNetBar.DockSite();
			this.dockSite3 = new DevComponents.DotNetBar.DockSite();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			this.barMenu = new DevComponents.DotNetBar.Bar();
			this.biOptionsMenu = new DevComponents.DotNetBar.ButtonItem();
			this.biSelectNetworkAdapters = new DevComponents.DotNetBar.ButtonItem();
			this.biAllNetworkAdapters = new DevComponents.DotNetBar.ButtonItem();
			this.tbiScanReplyWaitTime = new DevComponents.DotNetBar.TextBoxItem();
			this.biAutoScanOnOpen = new DevComponents.DotNetBar.ButtonItem();
			this.highlightFlashTimer = new System.Windows.Forms.Timer(this.components);
			this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
			this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.pnlControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeModuleList)).BeginInit();
			this.pnlTestServer.SuspendLayout();
			this.pnlTestClient.SuspendLayout();
			this.grpTestParametersClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.intinTargetBitrate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.intinTestDuration)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barMenu)).BeginInit();
			this.SuspendLayout();
			// 
			// bottomDockSite
			// 
			resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.pnlControls);
			this.splitContainer1.Panel1.SizeChanged += new System.EventHandler(this.splitContainer1_Panel1_SizeChanged);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.rtbLogOutput);
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			// 
			// pnlControls
			// 
			this.pnlControls.BackColor = System.Drawing.Color.Transparent;
			this.pnlControls.Controls.Add(this.pnlTestInProgress);
			this.pnlControls.Controls.Add(this.advTreeModuleList);
			this.pnlControls.Controls.Add(this.pnlTestServer);
			this.pnlControls.Controls.Add(this.pnlTestClient);
			this.pnlControls.Controls.Add(this.tableLayoutPanel1);
			this.pnlControls.Controls.Add(this.panel3);
			this.pnlControls.Controls.Add(this.lblInfo);
			resources.ApplyResources(this.pnlControls, "pnlControls");
			this.pnlControls.Name = "pnlControls";
			// 
			// pnlTestInProgress
			// 
			resources.ApplyResources(this.pnlTestInProgress, "pnlTestInProgress");
			this.pnlTestInProgress.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTestInProgress.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlTestInProgress.Name = "pnlTestInProgress";
			this.pnlTestInProgress.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTestInProgress.Style.BackColor1.Color = System.Drawing.Color.Yellow;
			this.pnlTestInProgress.Style.BackColor2.Color = System.Drawing.Color.Gold;
			this.pnlTestInProgress.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlTestInProgress.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTestInProgress.Style.CornerDiameter = 2;
			this.pnlTestInProgress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.pnlTestInProgress.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTestInProgress.Style.GradientAngle = 90;
			this.pnlTestInProgress.Style.MarginBottom = 2;
			this.pnlTestInProgress.Style.MarginLeft = 2;
			this.pnlTestInProgress.Style.MarginRight = 2;
			this.pnlTestInProgress.Style.MarginTop = 2;
			this.pnlTestInProgress.Style.UseMnemonic = false;
			this.pnlTestInProgress.Style.WordWrap = true;
			this.pnlTestInProgress.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTestInProgress.StyleMouseOver.BackColor1.Color = System.Drawing.Color.Yellow;
			this.pnlTestInProgress.StyleMouseOver.BackColor2.Color = System.Drawing.Color.Gold;
			this.pnlTestInProgress.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlTestInProgress.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTestInProgress.StyleMouseOver.CornerDiameter = 2;
			this.pnlTestInProgress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.pnlTestInProgress.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTestInProgress.StyleMouseOver.GradientAngle = 90;
			this.pnlTestInProgress.StyleMouseOver.MarginBottom = 2;
			this.pnlTestInProgress.StyleMouseOver.MarginLeft = 2;
			this.pnlTestInProgress.StyleMouseOver.MarginRight = 2;
			this.pnlTestInProgress.StyleMouseOver.MarginTop = 2;
			this.pnlTestInProgress.StyleMouseOver.UseMnemonic = false;
			this.pnlTestInProgress.StyleMouseOver.WordWrap = true;
			// 
			// advTreeModuleList
			// 
			this.advTreeModuleList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeModuleList.BackColor = System.Drawing.Color.White;
			this.advTreeModuleList.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeModuleList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTreeModuleList.CheckBoxImageChecked = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.LED_green_14x14;
			this.advTreeModuleList.CheckBoxImageIndeterminate = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Empty_14x14_grey;
			this.advTreeModuleList.CheckBoxImageUnChecked = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Empty_14x14;
			this.advTreeModuleList.Columns.Add(this.colName);
			this.advTreeModuleList.Columns.Add(this.colModuleType);
			this.advTreeModuleList.Columns.Add(this.colUuid);
			this.advTreeModuleList.Columns.Add(this.colIpAddress);
			this.advTreeModuleList.Columns.Add(this.colFirmwareVersion);
			this.advTreeModuleList.Columns.Add(this.colProgress);
			this.advTreeModuleList.Columns.Add(this.colErrorText);
			resources.ApplyResources(this.advTreeModuleList, "advTreeModuleList");
			this.advTreeModuleList.DoubleClickTogglesNode = false;
			this.advTreeModuleList.DragDropEnabled = false;
			this.advTreeModuleList.DragDropNodeCopyEnabled = false;
			this.advTreeModuleList.ExpandButtonSize = new System.Drawing.Size(9, 9);
			this.advTreeModuleList.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.RealExpandClassicCollapse;
			this.advTreeModuleList.ExpandImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Expand;
			this.advTreeModuleList.ExpandImageCollapse = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ExpandCollapse;
			this.advTreeModuleList.ExpandWidth = 0;
			this.advTreeModuleList.HotTracking = true;
			this.advTreeModuleList.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.advTreeModuleList.MultiNodeDragDropAllowed = false;
			this.advTreeModuleList.Name = "advTreeModuleList";
			this.advTreeModuleList.NodesConnector = this.nodeConnector1;
			this.advTreeModuleList.NodeStyle = this.elementStyleNormal;
			this.advTreeModuleList.NodeStyleSelected = this.elementStyleSelected;
			this.advTreeModuleList.PathSeparator = ";";
			this.advTreeModuleList.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
			this.advTreeModuleList.SelectionFocusAware = false;
			this.advTreeModuleList.Styles.Add(this.elementStyleNormal);
			this.advTreeModuleList.Styles.Add(this.elementStyleCentered);
			this.advTreeModuleList.Styles.Add(this.elementStyleRed);
			this.advTreeModuleList.Styles.Add(this.elementStyleGreen);
			this.advTreeModuleList.Styles.Add(this.elementStyleGrayed);
			this.advTreeModuleList.Styles.Add(this.elementStyleSelected);
			this.advTreeModuleList.Styles.Add(this.elementStyleSelectedRed);
			this.advTreeModuleList.Styles.Add(this.elementStyleSelectedGreen);
			this.advTreeModuleList.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.advTreeModuleList_AfterCheck);
			this.advTreeModuleList.NodeMouseHover += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTreeModuleList_NodeMouseHover);
			this.advTreeModuleList.DataNodeCreated += new DevComponents.DotNetBar.Controls.DataNodeEventHandler(this.advTree_DataNodeCreated);
			this.advTreeModuleList.SelectedIndexChanged += new System.EventHandler(this.advTree_SelectedIndexChanged);
			this.advTreeModuleList.MouseEnter += new System.EventHandler(this.advTreeModuleList_MouseEnter);
			this.advTreeModuleList.MouseLeave += new System.EventHandler(this.advTreeModuleList_MouseLeave);
			// 
			// colName
			// 
			this.colName.ColumnName = "Name";
			this.colName.DataFieldName = "Name";
			this.colName.DisplayIndex = 0;
			this.colName.Editable = false;
			this.colName.Name = "colName";
			this.colName.SortDirection = DevComponents.AdvTree.eSortDirection.Ascending;
			resources.ApplyResources(this.colName, "colName");
			this.colName.Width.AutoSize = true;
			this.colName.Width.AutoSizeMinHeader = true;
			// 
			// colModuleType
			// 
			this.colModuleType.ColumnName = "ModuleType";
			this.colModuleType.DataFieldName = "ModuleType";
			this.colModuleType.DisplayIndex = 1;
			this.colModuleType.Editable = false;
			this.colModuleType.Name = "colModuleType";
			resources.ApplyResources(this.colModuleType, "colModuleType");
			this.colModuleType.Width.AutoSize = true;
			this.colModuleType.Width.AutoSizeMinHeader = true;
			// 
			// colUuid
			// 
			this.colUuid.ColumnName = "Uuid6";
			this.colUuid.DataFieldName = "Uuid6";
			this.colUuid.DisplayIndex = 2;
			this.colUuid.Editable = false;
			this.colUuid.Name = "colUuid";
			resources.ApplyResources(this.colUuid, "colUuid");
			this.colUuid.Width.AutoSize = true;
			this.colUuid.Width.AutoSizeMinHeader = true;
			// 
			// colIpAddress
			// 
			this.colIpAddress.ColumnName = "IpAddress";
			this.colIpAddress.DataFieldName = "IpAddress";
			this.colIpAddress.DisplayIndex = 3;
			this.colIpAddress.Editable = false;
			this.colIpAddress.Name = "colIpAddress";
			resources.ApplyResources(this.colIpAddress, "colIpAddress");
			this.colIpAddress.Width.AutoSize = true;
			this.colIpAddress.Width.AutoSizeMinHeader = true;
			// 
			// colFirmwareVersion
			// 
			this.colFirmwareVersion.ColumnName = "FirmwareVersion";
			this.colFirmwareVersion.DataFieldName = "FirmwareVersion";
			this.colFirmwareVersion.DisplayIndex = 4;
			this.colFirmwareVersion.Editable = false;
			this.colFirmwareVersion.Name = "colFirmwareVersion";
			resources.ApplyResources(this.colFirmwareVersion, "colFirmwareVersion");
			this.colFirmwareVersion.Width.AutoSize = true;
			this.colFirmwareVersion.Width.AutoSizeMinHeader = true;
			// 
			// colProgress
			// 
			this.colProgress.ColumnName = "Progress";
			this.colProgress.DisplayIndex = 7;
			this.colProgress.DoubleClickAutoSize = false;
			this.colProgress.Editable = false;
			this.colProgress.MinimumWidth = 50;
			this.colProgress.Name = "colProgress";
			this.colProgress.SortingEnabled = false;
			resources.ApplyResources(this.colProgress, "colProgress");
			this.colProgress.Width.Relative = 15;
			// 
			// colErrorText
			// 
			this.colErrorText.ColumnName = "ErrorText";
			this.colErrorText.DisplayIndex = 8;
			this.colErrorText.DoubleClickAutoSize = false;
			this.colErrorText.Editable = false;
			this.colErrorText.MinimumWidth = 50;
			this.colErrorText.Name = "colErrorText";
			this.colErrorText.SortingEnabled = false;
			this.colErrorText.StretchToFill = true;
			resources.ApplyResources(this.colErrorText, "colErrorText");
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyleNormal
			// 
			this.elementStyleNormal.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleNormal.Name = "elementStyleNormal";
			this.elementStyleNormal.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyleSelected
			// 
			this.elementStyleSelected.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleSelected.Name = "elementStyleSelected";
			this.elementStyleSelected.TextColor = System.Drawing.SystemColors.HighlightText;
			this.elementStyleSelected.TextShadowColor = System.Drawing.SystemColors.ControlText;
			this.elementStyleSelected.TextShadowOffset = new System.Drawing.Point(1, 1);
			// 
			// elementStyleCentered
			// 
			this.elementStyleCentered.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleCentered.Name = "elementStyleCentered";
			this.elementStyleCentered.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.elementStyleCentered.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyleRed
			// 
			this.elementStyleRed.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleRed.Name = "elementStyleRed";
			this.elementStyleRed.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			// 
			// elementStyleGreen
			// 
			this.elementStyleGreen.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleGreen.Name = "elementStyleGreen";
			this.elementStyleGreen.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(200)))), ((int)(((byte)(0)))));
			// 
			// elementStyleGrayed
			// 
			this.elementStyleGrayed.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleGrayed.Name = "elementStyleGrayed";
			this.elementStyleGrayed.TextColor = System.Drawing.SystemColors.GrayText;
			// 
			// elementStyleSelectedRed
			// 
			this.elementStyleSelectedRed.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleSelectedRed.Name = "elementStyleSelectedRed";
			this.elementStyleSelectedRed.TextColor = System.Drawing.Color.Red;
			this.elementStyleSelectedRed.TextShadowColor = System.Drawing.SystemColors.ControlText;
			this.elementStyleSelectedRed.TextShadowOffset = new System.Drawing.Point(1, 1);
			// 
			// elementStyleSelectedGreen
			// 
			this.elementStyleSelectedGreen.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleSelectedGreen.Name = "elementStyleSelectedGreen";
			this.elementStyleSelectedGreen.TextColor = System.Drawing.Color.LightGreen;
			this.elementStyleSelectedGreen.TextShadowColor = System.Drawing.SystemColors.ControlText;
			this.elementStyleSelectedGreen.TextShadowOffset = new System.Drawing.Point(1, 1);
			// 
			// pnlTestServer
			// 
			this.pnlTestServer.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTestServer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlTestServer.Controls.Add(this.cbManualIPerfCommandsForServer);
			this.pnlTestServer.Controls.Add(this.txtIPerfCommandsForServer);
			this.pnlTestServer.Controls.Add(this.lblServerSettings);
			resources.ApplyResources(this.pnlTestServer, "pnlTestServer");
			this.pnlTestServer.Name = "pnlTestServer";
			this.pnlTestServer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlTestServer.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlTestServer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlTestServer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTestServer.Style.CornerDiameter = 2;
			this.pnlTestServer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.pnlTestServer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTestServer.Style.GradientAngle = 90;
			this.pnlTestServer.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlTestServer.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlTestServer.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlTestServer.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTestServer.StyleMouseOver.CornerDiameter = 2;
			this.pnlTestServer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.pnlTestServer.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTestServer.StyleMouseOver.GradientAngle = 90;
			this.pnlTestServer.TextDockConstrained = false;
			// 
			// cbManualIPerfCommandsForServer
			// 
			resources.ApplyResources(this.cbManualIPerfCommandsForServer, "cbManualIPerfCommandsForServer");
			this.cbManualIPerfCommandsForServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbManualIPerfCommandsForServer.Name = "cbManualIPerfCommandsForServer";
			this.cbManualIPerfCommandsForServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.superTooltip1.SetSuperTooltip(this.cbManualIPerfCommandsForServer, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbManualIPerfCommandsForServer.SuperTooltip"), resources.GetString("cbManualIPerfCommandsForServer.SuperTooltip1"), resources.GetString("cbManualIPerfCommandsForServer.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbManualIPerfCommandsForServer.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbManualIPerfCommandsForServer.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbManualIPerfCommandsForServer.SuperTooltip5"))), ((bool)(resources.GetObject("cbManualIPerfCommandsForServer.SuperTooltip6"))), ((bool)(resources.GetObject("cbManualIPerfCommandsForServer.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbManualIPerfCommandsForServer.SuperTooltip8")))));
			this.cbManualIPerfCommandsForServer.CheckedChanged += new System.EventHandler(this.cbManualIPerfCommandsForServer_CheckedChanged);
			// 
			// txtIPerfCommandsForServer
			// 
			resources.ApplyResources(this.txtIPerfCommandsForServer, "txtIPerfCommandsForServer");
			this.txtIPerfCommandsForServer.Name = "txtIPerfCommandsForServer";
			this.superTooltip1.SetSuperTooltip(this.txtIPerfCommandsForServer, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("txtIPerfCommandsForServer.SuperTooltip"), resources.GetString("txtIPerfCommandsForServer.SuperTooltip1"), resources.GetString("txtIPerfCommandsForServer.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("txtIPerfCommandsForServer.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("txtIPerfCommandsForServer.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("txtIPerfCommandsForServer.SuperTooltip5"))), ((bool)(resources.GetObject("txtIPerfCommandsForServer.SuperTooltip6"))), ((bool)(resources.GetObject("txtIPerfCommandsForServer.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("txtIPerfCommandsForServer.SuperTooltip8")))));
			this.txtIPerfCommandsForServer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIPerfCommands_KeyDown);
			this.txtIPerfCommandsForServer.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtIPerfCommands_PreviewKeyDown);
			this.txtIPerfCommandsForServer.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPerfCommands_Validating);
			// 
			// lblServerSettings
			// 
			resources.ApplyResources(this.lblServerSettings, "lblServerSettings");
			this.lblServerSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblServerSettings.Name = "lblServerSettings";
			this.lblServerSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// 
			// pnlTestClient
			// 
			this.pnlTestClient.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTestClient.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlTestClient.Controls.Add(this.grpTestParametersClient);
			this.pnlTestClient.Controls.Add(this.cbManualIPerfCommandsForClient);
			this.pnlTestClient.Controls.Add(this.txtIPerfCommandsForClient);
			this.pnlTestClient.Controls.Add(this.lblClientSettings);
			resources.ApplyResources(this.pnlTestClient, "pnlTestClient");
			this.pnlTestClient.Name = "pnlTestClient";
			this.pnlTestClient.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlTestClient.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlTestClient.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlTestClient.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTestClient.Style.CornerDiameter = 2;
			this.pnlTestClient.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.pnlTestClient.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTestClient.Style.GradientAngle = 90;
			this.pnlTestClient.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlTestClient.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlTestClient.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlTestClient.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTestClient.StyleMouseOver.CornerDiameter = 2;
			this.pnlTestClient.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.pnlTestClient.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTestClient.StyleMouseOver.GradientAngle = 90;
			this.pnlTestClient.TextDockConstrained = false;
			// 
			// grpTestParametersClient
			// 
			resources.ApplyResources(this.grpTestParametersClient, "grpTestParametersClient");
			this.grpTestParametersClient.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpTestParametersClient.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpTestParametersClient.Controls.Add(this.cmbTargetBitrateSize);
			this.grpTestParametersClient.Controls.Add(this.lblTargetBitrateUnit);
			this.grpTestParametersClient.Controls.Add(this.lblTargetBitrate);
			this.grpTestParametersClient.Controls.Add(this.cbClearLogBeforeStart);
			this.grpTestParametersClient.Controls.Add(this.lblTestDuration);
			this.grpTestParametersClient.Controls.Add(this.intinTargetBitrate);
			this.grpTestParametersClient.Controls.Add(this.intinTestDuration);
			this.grpTestParametersClient.DrawTitleBox = false;
			this.grpTestParametersClient.Name = "grpTestParametersClient";
			this.grpTestParametersClient.Style.BackColorGradientAngle = 90;
			this.grpTestParametersClient.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpTestParametersClient.Style.BorderBottomWidth = 1;
			this.grpTestParametersClient.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpTestParametersClient.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpTestParametersClient.Style.BorderLeftWidth = 1;
			this.grpTestParametersClient.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpTestParametersClient.Style.BorderRightWidth = 1;
			this.grpTestParametersClient.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpTestParametersClient.Style.BorderTopWidth = 1;
			this.grpTestParametersClient.Style.CornerDiameter = 4;
			this.grpTestParametersClient.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpTestParametersClient.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.grpTestParametersClient.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpTestParametersClient.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpTestParametersClient.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cmbTargetBitrateSize
			// 
			this.cmbTargetBitrateSize.DisplayMember = "Text";
			this.cmbTargetBitrateSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbTargetBitrateSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbTargetBitrateSize, "cmbTargetBitrateSize");
			this.cmbTargetBitrateSize.Name = "cmbTargetBitrateSize";
			this.cmbTargetBitrateSize.PreventEnterBeep = true;
			this.cmbTargetBitrateSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// 
			// lblTargetBitrateUnit
			// 
			resources.ApplyResources(this.lblTargetBitrateUnit, "lblTargetBitrateUnit");
			this.lblTargetBitrateUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTargetBitrateUnit.Name = "lblTargetBitrateUnit";
			this.lblTargetBitrateUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// 
			// lblTargetBitrate
			// 
			resources.ApplyResources(this.lblTargetBitrate, "lblTargetBitrate");
			this.lblTargetBitrate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTargetBitrate.Name = "lblTargetBitrate";
			this.lblTargetBitrate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// 
			// cbClearLogBeforeStart
			// 
			resources.ApplyResources(this.cbClearLogBeforeStart, "cbClearLogBeforeStart");
			this.cbClearLogBeforeStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbClearLogBeforeStart.Name = "cbClearLogBeforeStart";
			this.cbClearLogBeforeStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.superTooltip1.SetSuperTooltip(this.cbClearLogBeforeStart, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbClearLogBeforeStart.SuperTooltip"), resources.GetString("cbClearLogBeforeStart.SuperTooltip1"), resources.GetString("cbClearLogBeforeStart.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbClearLogBeforeStart.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbClearLogBeforeStart.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbClearLogBeforeStart.SuperTooltip5"))), ((bool)(resources.GetObject("cbClearLogBeforeStart.SuperTooltip6"))), ((bool)(resources.GetObject("cbClearLogBeforeStart.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbClearLogBeforeStart.SuperTooltip8")))));
			// 
			// lblTestDuration
			// 
			resources.ApplyResources(this.lblTestDuration, "lblTestDuration");
			this.lblTestDuration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTestDuration.Name = "lblTestDuration";
			this.lblTestDuration.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// 
			// intinTargetBitrate
			// 
			this.intinTargetBitrate.AllowEmptyState = false;
			this.intinTargetBitrate.BackgroundStyle.Class = "DateTimeInputBackground";
			this.intinTargetBitrate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.intinTargetBitrate.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.intinTargetBitrate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
			resources.ApplyResources(this.intinTargetBitrate, "intinTargetBitrate");
			this.intinTargetBitrate.Name = "intinTargetBitrate";
			this.intinTargetBitrate.Value = 999;
			// 
			// intinTestDuration
			// 
			this.intinTestDuration.AllowEmptyState = false;
			this.intinTestDuration.BackgroundStyle.Class = "DateTimeInputBackground";
			this.intinTestDuration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.intinTestDuration.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.intinTestDuration.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
			resources.ApplyResources(this.intinTestDuration, "intinTestDuration");
			this.intinTestDuration.Name = "intinTestDuration";
			this.intinTestDuration.ShowUpDown = true;
			// 
			// cbManualIPerfCommandsForClient
			// 
			resources.ApplyResources(this.cbManualIPerfCommandsForClient, "cbManualIPerfCommandsForClient");
			this.cbManualIPerfCommandsForClient.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbManualIPerfCommandsForClient.Name = "cbManualIPerfCommandsForClient";
			this.cbManualIPerfCommandsForClient.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.superTooltip1.SetSuperTooltip(this.cbManualIPerfCommandsForClient, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbManualIPerfCommandsForClient.SuperTooltip"), resources.GetString("cbManualIPerfCommandsForClient.SuperTooltip1"), resources.GetString("cbManualIPerfCommandsForClient.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbManualIPerfCommandsForClient.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbManualIPerfCommandsForClient.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbManualIPerfCommandsForClient.SuperTooltip5"))), ((bool)(resources.GetObject("cbManualIPerfCommandsForClient.SuperTooltip6"))), ((bool)(resources.GetObject("cbManualIPerfCommandsForClient.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbManualIPerfCommandsForClient.SuperTooltip8")))));
			this.cbManualIPerfCommandsForClient.CheckedChanged += new System.EventHandler(this.cbManualIPerfCommandsForClient_CheckedChanged);
			// 
			// txtIPerfCommandsForClient
			// 
			resources.ApplyResources(this.txtIPerfCommandsForClient, "txtIPerfCommandsForClient");
			this.txtIPerfCommandsForClient.Name = "txtIPerfCommandsForClient";
			this.superTooltip1.SetSuperTooltip(this.txtIPerfCommandsForClient, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("txtIPerfCommandsForClient.SuperTooltip"), resources.GetString("txtIPerfCommandsForClient.SuperTooltip1"), resources.GetString("txtIPerfCommandsForClient.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("txtIPerfCommandsForClient.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("txtIPerfCommandsForClient.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("txtIPerfCommandsForClient.SuperTooltip5"))), ((bool)(resources.GetObject("txtIPerfCommandsForClient.SuperTooltip6"))), ((bool)(resources.GetObject("txtIPerfCommandsForClient.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("txtIPerfCommandsForClient.SuperTooltip8")))));
			this.txtIPerfCommandsForClient.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIPerfCommands_KeyDown);
			this.txtIPerfCommandsForClient.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtIPerfCommands_PreviewKeyDown);
			this.txtIPerfCommandsForClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPerfCommands_Validating);
			// 
			// lblClientSettings
			// 
			resources.ApplyResources(this.lblClientSettings, "lblClientSettings");
			this.lblClientSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblClientSettings.Name = "lblClientSettings";
			this.lblClientSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.btnRescan, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnFlashModuleLed, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnStartTest, 2, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// btnRescan
			// 
			this.btnRescan.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRescan.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnRescan, "btnRescan");
			this.btnRescan.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ConnectQuery;
			this.btnRescan.Name = "btnRescan";
			this.btnRescan.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
			this.btnRescan.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnRescan.Click += new System.EventHandler(this.btnRescan_Click);
			// 
			// btnFlashModuleLed
			// 
			this.btnFlashModuleLed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnFlashModuleLed.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnFlashModuleLed, "btnFlashModuleLed");
			this.btnFlashModuleLed.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.FlashLED;
			this.btnFlashModuleLed.Name = "btnFlashModuleLed";
			this.btnFlashModuleLed.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnFlashModuleLed.Click += new System.EventHandler(this.btnFlashModuleLed_Click);
			// 
			// btnStartTest
			// 
			this.btnStartTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnStartTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnStartTest, "btnStartTest");
			this.btnStartTest.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.FirewireTest16;
			this.btnStartTest.Name = "btnStartTest";
			this.btnStartTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnStartTest.Click += new System.EventHandler(this.btnStartTest_Click);
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// lblInfo
			// 
			this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
			this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.StickyNote;
			resources.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.PaddingBottom = 2;
			this.lblInfo.PaddingLeft = 2;
			this.lblInfo.PaddingRight = 2;
			this.lblInfo.PaddingTop = 2;
			this.lblInfo.Tag = "";
			this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
			this.lblInfo.WordWrap = true;
			// 
			// rtbLogOutput
			// 
			this.rtbLogOutput.BackColorRichTextBox = System.Drawing.Color.White;
			this.rtbLogOutput.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dotted;
			this.rtbLogOutput.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Dotted;
			this.rtbLogOutput.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Dotted;
			this.rtbLogOutput.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Dotted;
			this.rtbLogOutput.BackgroundStyle.Class = "RichTextBoxBorder";
			this.rtbLogOutput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.rtbLogOutput, "rtbLogOutput");
			this.rtbLogOutput.Name = "rtbLogOutput";
			this.rtbLogOutput.ReadOnly = true;
			this.rtbLogOutput.Rtf = "{\\rtf1\\ansi\\deff0\\nouicompat{\\fonttbl{\\f0\\fnil Consolas;}}\r\n{\\*\\generator Riche" +
    "d20 10.0.19041}\\viewkind4\\uc1 \r\n\\pard\\f0\\fs17\\lang1031 rtbLogOutput\\par\r\n}\r\n";
			this.rtbLogOutput.ShortcutsEnabled = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.btnSaveOutput, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnVerboseOutput, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// btnSaveOutput
			// 
			this.btnSaveOutput.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnSaveOutput.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnSaveOutput, "btnSaveOutput");
			this.btnSaveOutput.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Save;
			this.btnSaveOutput.Name = "btnSaveOutput";
			this.btnSaveOutput.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnSaveOutput.Click += new System.EventHandler(this.btnSaveOutput_Click);
			// 
			// btnVerboseOutput
			// 
			this.btnVerboseOutput.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnVerboseOutput.AutoCheckOnClick = true;
			this.btnVerboseOutput.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnVerboseOutput, "btnVerboseOutput");
			this.btnVerboseOutput.Name = "btnVerboseOutput";
			this.btnVerboseOutput.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.btnVerboseOutput.CheckedChanged += new System.EventHandler(this.btnVerboseOutput_CheckedChanged);
			// 
			// dotNetBarManager1
			// 
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
			this.dotNetBarManager1.BottomDockSite = this.dockSite4;
			this.dotNetBarManager1.EnableFullSizeDock = false;
			this.dotNetBarManager1.LeftDockSite = this.dockSite1;
			this.dotNetBarManager1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.dotNetBarManager1.ParentForm = this;
			this.dotNetBarManager1.RightDockSite = this.dockSite2;
			this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
			this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
			this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
			this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
			this.dotNetBarManager1.TopDockSite = this.dockSite3;
			this.dotNetBarManager1.UseGlobalColorScheme = true;
			// 
			// dockSite4
			// 
			this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite4, "dockSite4");
			this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite4.Name = "dockSite4";
			this.dockSite4.TabStop = false;
			// 
			// dockSite1
			// 
			this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite1, "dockSite1");
			this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite1.Name = "dockSite1";
			this.dockSite1.TabStop = false;
			// 
			// dockSite2
			// 
			this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite2, "dockSite2");
			this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite2.Name = "dockSite2";
			this.dockSite2.TabStop = false;
			// 
			// dockSite8
			// 
			this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite8, "dockSite8");
			this.dockSite8.Name = "dockSite8";
			this.dockSite8.TabStop = false;
			// 
			// dockSite5
			// 
			this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite5, "dockSite5");
			this.dockSite5.Name = "dockSite5";
			this.dockSite5.TabStop = false;
			// 
			// dockSite6
			// 
			this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite6, "dockSite6");
			this.dockSite6.Name = "dockSite6";
			this.dockSite6.TabStop = false;
			// 
			// dockSite7
			// 
			this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite7, "dockSite7");
			this.dockSite7.Name = "dockSite7";
			this.dockSite7.TabStop = false;
			// 
			// dockSite3
			// 
			this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			resources.ApplyResources(this.dockSite3, "dockSite3");
			this.dockSite3.Name = "dockSite3";
			this.dockSite3.TabStop = false;
			// 
			// superTooltip1
			// 
			this.superTooltip1.DelayTooltipHideDuration = 500;
			this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.superTooltip1.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.superTooltip1_MarkupLinkClick);
			// 
			// barMenu
			// 
			this.barMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.barMenu.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			resources.ApplyResources(this.barMenu, "barMenu");
			this.barMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOptionsMenu});
			this.barMenu.Name = "barMenu";
			this.barMenu.Stretch = true;
			this.barMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.barMenu.TabStop = false;
			// 
			// biOptionsMenu
			// 
			this.biOptionsMenu.AutoExpandOnClick = true;
			this.biOptionsMenu.Name = "biOptionsMenu";
			this.biOptionsMenu.ShowSubItems = false;
			this.biOptionsMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSelectNetworkAdapters,
            this.tbiScanReplyWaitTime,
            this.biAutoScanOnOpen});
			resources.ApplyResources(this.biOptionsMenu, "biOptionsMenu");
			this.biOptionsMenu.PopupClose += new System.EventHandler(this.biOptionsMenu_PopupClose);
			// 
			// biSelectNetworkAdapters
			// 
			this.biSelectNetworkAdapters.Name = "biSelectNetworkAdapters";
			this.biSelectNetworkAdapters.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biAllNetworkAdapters});
			resources.ApplyResources(this.biSelectNetworkAdapters, "biSelectNetworkAdapters");
			// 
			// biAllNetworkAdapters
			// 
			this.biAllNetworkAdapters.AutoCollapseOnClick = false;
			this.biAllNetworkAdapters.Name = "biAllNetworkAdapters";
			resources.ApplyResources(this.biAllNetworkAdapters, "biAllNetworkAdapters");
			this.biAllNetworkAdapters.Click += new System.EventHandler(this.btnNetworkAdapter_Click);
			// 
			// tbiScanReplyWaitTime
			// 
			this.tbiScanReplyWaitTime.AlwaysShowCaption = true;
			this.tbiScanReplyWaitTime.AutoCollapseOnClick = false;
			this.tbiScanReplyWaitTime.BeginGroup = true;
			resources.ApplyResources(this.tbiScanReplyWaitTime, "tbiScanReplyWaitTime");
			this.tbiScanReplyWaitTime.Name = "tbiScanReplyWaitTime";
			this.tbiScanReplyWaitTime.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonFocused;
			this.tbiScanReplyWaitTime.WatermarkColor = System.Drawing.SystemColors.GrayText;
			this.tbiScanReplyWaitTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbiScanReplyWaitTime_KeyPress);
			this.tbiScanReplyWaitTime.Click += new System.EventHandler(this.tbiScanReplyWaitTime_Click);
			// 
			// biAutoScanOnOpen
			// 
			this.biAutoScanOnOpen.AutoCheckOnClick = true;
			this.biAutoScanOnOpen.Checked = true;
			this.biAutoScanOnOpen.Name = "biAutoScanOnOpen";
			resources.ApplyResources(this.biAutoScanOnOpen, "biAutoScanOnOpen");
			// 
			// highlightFlashTimer
			// 
			this.highlightFlashTimer.Interval = 500;
			this.highlightFlashTimer.Tick += new System.EventHandler(this.highlightFlashTimer_Tick);
			// 
			// highlighter1
			// 
			this.highlighter1.ContainerControl = this;
			this.highlighter1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			// 
			// superTooltip2
			// 
			this.superTooltip2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "log";
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			this.saveFileDialog1.RestoreDirectory = true;
			this.saveFileDialog1.SupportMultiDottedExtensions = true;
			// 
			// frmDialogFireWireTest
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.dockSite7);
			this.Controls.Add(this.dockSite1);
			this.Controls.Add(this.dockSite2);
			this.Controls.Add(this.dockSite3);
			this.Controls.Add(this.dockSite4);
			this.Controls.Add(this.dockSite5);
			this.Controls.Add(this.dockSite6);
			this.Controls.Add(this.dockSite8);
			this.Controls.Add(this.barMenu);
			this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
			this.Name = "frmDialogFireWireTest";
			this.OkButtonOnly = true;
			this.ShowIcon = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogFirewireTest_FormClosing);
			this.Load += new System.EventHandler(this.frmDialogFirewireTest_Load);
			this.Resize += new System.EventHandler(this.frmDialogFirewireTest_Resize);
			this.Controls.SetChildIndex(this.barMenu, 0);
			this.Controls.SetChildIndex(this.dockSite8, 0);
			this.Controls.SetChildIndex(this.dockSite6, 0);
			this.Controls.SetChildIndex(this.dockSite5, 0);
			this.Controls.SetChildIndex(this.dockSite4, 0);
			this.Controls.SetChildIndex(this.dockSite3, 0);
			this.Controls.SetChildIndex(this.dockSite2, 0);
			this.Controls.SetChildIndex(this.dockSite1, 0);
			this.Controls.SetChildIndex(this.dockSite7, 0);
			this.Controls.SetChildIndex(this.bottomDockSite, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.splitContainer1, 0);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advTreeModuleList)).EndInit();
			this.pnlTestServer.ResumeLayout(false);
			this.pnlTestServer.PerformLayout();
			this.pnlTestClient.ResumeLayout(false);
			this.pnlTestClient.PerformLayout();
			this.grpTestParametersClient.ResumeLayout(false);
			this.grpTestParametersClient.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.intinTargetBitrate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.intinTestDuration)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barMenu)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
