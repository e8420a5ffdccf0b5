/*
 * Hosts a spread grid of channel rows for the devices in m_XDevices, together with ribbon buttons
 * and context menus that act on the selected rows. The constructor stores the main form, system
 * tree and device collection, then builds the grid through helper callbacks and docks the control
 * into the main form. Checking a ribbon tab refreshes the grid and resumes the background thread.
 * Unchecking it stops CAN bus load polling. Setting-changing actions call PauseThread, apply
 * changes to each selected row's SignalData tag, then call ResumeThread on every exit path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win;
using SELDAVIK.Modules;
using SELDAVIK.Framework;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Core;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Services;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XmlConfigIO;
using SELDAVIK.QuantumX_Assistant.GUI.DialogBoxes;
using SELDAVIK.QuantumX_Assistant.Properties;
using SELDAVIKDaqCs.QuantumX;
using SELDAVIKDaqCs.XIO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using Office2007Renderer = DevComponents.DotNetBar.Rendering.Office2007Renderer;
using System.Drawing;
using SortOrder = FarPoint.Win.Spread.SortOrder;
using Keys = System.Windows.Forms.Keys;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
	public partial class ChannelsContainer : UserControl
	{
		#region Variables
		/// <summary>
		/// Starting threshold read from application settings when the control is built;
		/// OverflowValue can replace it later.
		/// </summary>
		private double m_OverflowValue = SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.MinOverflowValue;
		private const int cAll = -1;
		private const int CAN_BUS_LOAD_LIST_SIZE = 24;
		private readonly frmMain m_frmMain;
		private RibbonControl m_RibbonControl;
		private bool m_ShowTurnedOffConnectors = true;
		private bool m_IsSecondarySignalVisible = true;
		private RibbonTabItem m_RibbonTabItem;
		internal RibbonTabItem m_SignalsRibbonTabItem;
		private object m_SensorClipboard;
		private object m_SignalClipboard;
		private readonly SELDAVIKCheckedAdvTreeSystem m_SystemTreeView;
		private readonly XDevices m_XDevices;
		internal FpSpread m_Grid;
		private LineBorder m_GridModuleSeparatorBorder;
		private Color m_GridBackColor;
        private Color m_AlternatingGridBackColor;

        private Font m_GridFontBold;
		/// <summary>
		/// When true, bixHideSensorName_CheckedChanged changes the column visibility without
		/// forcing a grid resize.
		/// </summary>
		private bool m_IsHideColFromCode;
		private char m_GridKey;
		private bool m_IsGridKeyDown;
		private bool m_IsGridAltKeyDown;
		private bool m_IsComboBoxKeyEsc;
		private object[,] m_ReadingDatas;
		private string m_OversteerText;
		private string m_ErrorText;
		private string m_NoSensorText;
		private string m_NoSignalText;
		private bool m_CloneNameToSignal2;
		private AccessRights m_AccessRights;
		private SELDAVIK.AddinLibrary.SDB.IAppAddInSensorDB m_SensorDBAddIn;
		private tSelectionStates m_SelectionStates;
		private Func<bool> m_IsThreadPausedFunc;
		private Action m_PauseThreadFunc;
		private Action m_ResumeThreadFunc;
		private ImageList m_ImglSystem;
		#endregion

		#region Constructor

		/// <summary>
		/// Fields are stored before InitializeComponent. Every RibbonBar in the merge container
		/// gets its minimum size set before the grid is created with its property and event
		/// callbacks and its active sheet is initialized. Colors, Init and image lists follow once
		/// the grid exists.
		/// </summary>
		public ChannelsContainer(frmMain theMainForm,
								 SELDAVIKCheckedAdvTreeSystem systemTreeView, XDevices xDevices)
		{
			m_frmMain = theMainForm;
			m_SystemTreeView = systemTreeView;
			m_XDevices = xDevices;
			InitializeComponent();
			foreach (Control ctrl in ribbonBarMergeContainer1.Controls)
				if (ctrl is RibbonBar) CUtil.SetMinimumSize(ctrl);
			m_Grid = CUtil.CreateGrid("m_Grid", this, SetGridProperties, SetGridEvents);
			CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, 12, 1, InitSheetView);

			SetColors(GlobalManager.Renderer as Office2007Renderer);
			Init();
			SetImageLists();
			// Attaches to the main form, fills it and takes its background color.
			Parent = m_frmMain;
			Dock = DockStyle.Fill;
			BackColor = m_frmMain.BackColor;
		}
		#endregion

		#region Properties
		public AccessRights AccessRights
		{
			get { return m_AccessRights; }
			set { m_AccessRights = value; }
		}

		public SELDAVIK.AddinLibrary.SDB.IAppAddInSensorDB SensorDBAddIn
		{
			get { return m_SensorDBAddIn; }
			set { m_SensorDBAddIn = value; }
		}

		public Func<bool> IsThreadPausedFunc { get => m_IsThreadPausedFunc; set => m_IsThreadPausedFunc = value; }
		public Action PauseThreadFunc { get => m_PauseThreadFunc; set => m_PauseThreadFunc = value; }
		public Action ResumeThreadFunc { get => m_ResumeThreadFunc; set => m_ResumeThreadFunc = value; }
		public ImageList ImageListRowStatus { get => m_ImglRowStatus; set => m_ImglRowStatus = value; }
		public ImageList ImageListSystem { get => m_ImglSystem; set => m_ImglSystem = value; }
		public string OversteerText { get => m_OversteerText; set => m_OversteerText = value; }
		public string ErrorText { get => m_ErrorText; set => m_ErrorText = value; }
		public string NoSensorText { get => m_NoSensorText; set => m_NoSensorText = value; }
		public string NoSignalText { get => m_NoSignalText; set => m_NoSignalText = value; }
		public double OverflowValue { get => m_OverflowValue; set => m_OverflowValue = value; }
		public bool IsSecondarySignalVisible
		{
			get { return m_IsSecondarySignalVisible; }
			// The ribbon button is a "hide" toggle, so it is kept checked as the inverse of the
			// stored value.
			set
			{
				m_IsSecondarySignalVisible = value;
				biHideSecondarySignals.Checked = !value;
			}
		}
		public tSelectionStates SelectionStates { get => m_SelectionStates; set => m_SelectionStates = value; }
		public bool IsSetSensorEnabled => biSetSensor.Enabled;
		public bool IsWriteTedsEnabled => biWriteTeds.Enabled;
		#endregion

		#region Tab and tooltip events

		/// <summary>
		/// Only a checked RibbonTabItem takes the refresh path; an unchecked tab, or any other
		/// sender, stops polling and disables buttons.
		/// </summary>
		private void Tab_CheckedChanged(object sender, EventArgs e)
		{
			var rti = sender as RibbonTabItem;
			if (rti != null && rti.Checked)
			{
				rti.Panel.Refresh();
				rti.Panel.PerformLayout();
				SetColumnLocking();
				RefreshGrid();
				// Raises the selection handler directly for a 1x1 selection at the active cell, so
				// dependent UI matches the current cell without a real selection change.
				m_Grid_Model_Selection_Changed(null, new FarPoint.Win.Spread.Model.SheetSelectionModelEventArgs(
					m_Grid.ActiveSheet.ActiveRowIndex, m_Grid.ActiveSheet.ActiveColumnIndex, 1, 1));
				ResumeThread();
			}
			else
			{
				StopCanBusLoadPolling();
				EnableButtons(null);
			}
		}


		/// <summary>
		/// Creates the CAN bus load helper from the chart controls and the saved chart type,
		/// fifty-percent line and speed settings, and subscribes to its SettingChanged event. The
		/// activation checkbox starts disabled.
		/// </summary>
		private void ChannelsContainer_Load(object sender, EventArgs e)
		{
            m_XDevices.Connector.InitCanBusLoadHelper(mciCanBusLoad, bixCanBusLoadChartContext,
                    bixCanBusLoadLineChartType, bixCanBusLoadShowFiftyPercentLine, slixCanBusLoadMonitoringSpeed,
                    Settings.Default.CanBusLoadMonitoringLineChart,
                    Settings.Default.CanBusLoadShowFiftyPercentLine,
                    Settings.Default.CanBusLoadMonitoringSpeed)
                .SettingChanged += CanBusLoadHelper_SettingChanged;
            cbiCanBusLoadActive.Enabled = false;
		}

		/// <summary>
		/// Pulls the link and tab name out of the visible tooltip footer by splitting on double
		/// quotes. For a footer such as a href="X" name="Y", the split yields five parts: index 1
		/// is X and index 3 is Y. With no visible tooltip, or fewer than four parts, empty strings
		/// are forwarded.
		/// </summary>
		private void ChannelsContainer_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			var strMarkupLink = string.Empty;
			var strTabName = string.Empty;
			if (superTooltip1.IsTooltipVisible && superTooltip1.SuperTooltipControl != null)
			{
				var fTexte = superTooltip1.SuperTooltipControl.FooterText.Split('\"');
				if (fTexte.Length > 3)
				{
					strMarkupLink = fTexte[1];
					strTabName = fTexte[3];
				}
			}
			superTooltip1_MarkupLinkClick(sender, new DevComponents.DotNetBar.MarkupLinkClickEventArgs(strMarkupLink, strTabName));
		}

		private void superTooltip1_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
		{
		}

		private void superTooltip1_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
		{
			// Forwarded to the main form; the null-conditional call does nothing when no main form
			// was given.
			m_frmMain?.superTooltip1_MarkupLinkClick(sender, e);
		}

		private void superTooltip_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
		{
			// Removes the body image from every tooltip this handler is attached to before it is
			// shown.
			e.TooltipInfo.BodyImage = null;
		}
		#endregion

		#region Connector settings
		#region Context menu
		/// <summary>
		/// Cancels the menu when any parent of the sender is disabled.
		/// </summary>
		private void bixColumnsContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{
				e.Cancel = true;
				return;
			}
		}

		private void bixHideAllAdditionalColumns_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender)) { return; }
			// Only toggles the checkbox; its CheckedChanged handler does the hiding.
			bixHideSensorName.Checked = true;
		}

		private void bixShowAllAdditionalColumns_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender)) { return; }
			bixHideSensorName.Checked = false;
		}

		private void bixHideSensorName_CheckedChanged(object sender, EventArgs e)
		{
			// m_Grid is created after InitializeComponent, so this guard covers any call made
			// before the constructor reaches that point.
			if (m_Grid == null)
				return;
			CUtil.WriteLog(CUtil.eTraceType.Informational, 0, "{0} column {1}", bixHideSensorName.Checked ? "Hide" : "Show",
				eMainGridCol.SensorName);
			SetColumnVisibility(bixHideSensorName, eMainGridCol.SensorName);
			if (!m_IsHideColFromCode)
				m_Grid_Resize(m_Grid, EventArgs.Empty);
		}


		private void bixPathContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{
				e.Cancel = true;
				return;
			}
		}

		private void bixConnectorTypeContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{
				e.Cancel = true;
				return;
			}
			// Mirrors the ribbon buttons' checked states. Each menu item is enabled only when its
			// ribbon counterpart is enabled and the user may edit modules.
			var hasEditRights = m_AccessRights.EditModule;
			bixConnectorTypeOff.Checked = biConnectorTypeOff.Checked;
			bixConnectorTypeCAN.Checked = biConnectorTypeCAN.Checked;
			bixConnectorTypeAIn.Checked = biConnectorTypeAIn.Checked;
			bixConnectorTypeOff.Enabled = biConnectorTypeOff.Enabled && hasEditRights;
			bixConnectorTypeCAN.Enabled = biConnectorTypeCAN.Enabled && hasEditRights;
			bixConnectorTypeAIn.Enabled = biConnectorTypeAIn.Enabled && hasEditRights;
		}

		private void biConnectorType_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{
				return;
			}
			SetStatusText(ctlChannelsContainer_Resources.Set_connector_type);
			PauseThread();
			// Off is the default; the AIn and CAN buttons on the ribbon or the context menu
			// override it.
			var connectorType = SignalData.eConnectorTypes.Off;
			if (sender == biConnectorTypeAIn || sender == bixConnectorTypeAIn)
				connectorType = SignalData.eConnectorTypes.AIn;
			else if (sender == biConnectorTypeCAN || sender == bixConnectorTypeCAN)
				connectorType = SignalData.eConnectorTypes.CanBus;
			var theSheet = m_Grid.ActiveSheet;
			var rows = new List<Row>(CUtil.GetAllSelectedRows(theSheet, m_XDevices.MultipleSettingsBeginStandard));
			// Read after the rows are collected. When true, MultipleSettingsEnd(false) is called
			// once all rows have been changed.
			var wasMultipleSettingActiveBefore = m_XDevices.IsDoMultipleSettings;
			var warningMessage = string.Empty;
			var modX840 = false;
			// Looks for any selected row on connector 0 of an MX840 that is not off; the first
			// match ends the scan.
			foreach (var r in rows)
			{
				var signalData = (SignalData)r.Tag;
				if (signalData.ConnectorNo == 0 && signalData.IsMX840 && !signalData.IsOff)
				{ modX840 = true; break; }
			}

			if (modX840)
			{
				if (connectorType == SignalData.eConnectorTypes.CanBus)
					warningMessage += ctlChannelsContainer_Resources.brbrThis_assignment_switches_connector_1_to_CANBus_mode;
				else if (connectorType == SignalData.eConnectorTypes.AIn)
					warningMessage += ctlChannelsContainer_Resources.brbrThis_assignment_switches_connector_1_to_analog_mode;
				// Strips leading line-break markup so the message box text does not open with
				// blank lines.
				while (warningMessage.StartsWith("<br/>"))
					warningMessage = warningMessage.Substring("<br/>".Length);
			}
			// Choosing Off never builds a warning, so no prompt appears. Any answer other than Yes
			// leaves every row unchanged.
			if (!string.IsNullOrEmpty(warningMessage) && CUtil.ShowMsgBox(warningMessage,
				ctlChannelsContainer_Resources.Set_connector_type, eMsgBoxButtons.YesNo,
				MessageBoxIcon.Question) != DialogResult.Yes)
			{
				ResumeThread();
				SetStatusText(null);
				return;
			}

			foreach (var r in rows)
			{
				// Rows whose tag is not SignalData are skipped.
				if (r.Tag is SignalData sd)
					SetConnectorType(sd, connectorType);
			}

			if (wasMultipleSettingActiveBefore)
				m_XDevices.MultipleSettingsEnd(false);
			// The active row index is captured before the system tree refresh, then the cursor is
			// put back on that row's first column.
			var idx = theSheet.ActiveRowIndex;
			m_frmMain.PerformSystemTreeAfterSelect();
			SetActiveCell(m_Grid, idx, 0, true);
			ResumeThread();
			SetStatusText(null);
		}

		#endregion
		#endregion

		#region Signal settings
		#region Context menu
		private void bixSignalNameContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{
				e.Cancel = true;
				return;
			}
		}
		private void bixCopySignalName_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{
				return;
			}
			var theSheet = m_Grid.ActiveSheet;
			if (theSheet.RowCount <= 0)
				return;
			// Outside edit mode the copied text starts with this marker line, followed by one line
			// per row.
			var s = "#QXA_Names#";
			if (m_Grid.EditMode)
			{
				// In edit mode only the editor's selected text is copied, or nothing if the editor
				// is not a GeneralEditor.
				s = (m_Grid.EditingControl as GeneralEditor)?.SelectedText ?? string.Empty;
			}
			else
			{
				var range = CUtil.GetAllSelectedCellRanges(theSheet);
				// Only the first selected range is used. A negative Row means whole columns are
				// selected, so every sheet row is covered. For Row 3 with RowCount 2, rows 3 and 4
				// are read.
				var r = range[0];
				var begin = r.Row >= 0 ? r.Row : 0;
				var end = r.Row >= 0 ? r.Row + r.RowCount : theSheet.RowCount;
				for (var row = begin; row < end; row++)
				{
					// Hidden rows are copied only while secondary signals are visible; text comes
					// from the active column, trimmed.
					if (IsSecondarySignalVisible || theSheet.GetRowVisible(row))
					{
						if (!string.IsNullOrEmpty(s))
							s += "\n";
						s += theSheet.GetText(row, theSheet.ActiveColumnIndex).Trim();
					}
				}
			}
			// An empty result, such as an edit with no selected text, leaves the clipboard
			// untouched.
			if (!string.IsNullOrEmpty(s))
				Clipboard.SetText(s);
		}
		#endregion
		#endregion
	}
}
