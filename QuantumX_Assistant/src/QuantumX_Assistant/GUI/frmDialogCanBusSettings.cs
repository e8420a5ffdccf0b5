/*
 * Edits the CAN bus settings of one device object, and optionally the DBC and seed-and-key files
 * of each ECU, in a dialog. The caller sets CanBus, ErrorMode and the three ECU lists before
 * showing it. Load reads a settings struct through m_XDevices.Connector, SetControlVisibility
 * turns on only the rows the device reported, and FillControlData copies values into the controls
 * and builds the ECU tree. ECU edits go into internal list copies, tied to tree cells by the index
 * at the end of each control name. FormClosing validates in a fixed order and writes back only
 * when every check passes.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Properties;
using SELDAVIK.Modules;
#endregion // Using None

namespace SELDAVIK.QuantumX_Assistant.GUI {

	/// <summary> 
	/// Help functions to manage CAN settings. All operations are based on <see cref="XDevices"/>.
	/// </summary>
	public class frmDialogCanBusSettings: frmDialogTemplate {

		#region // Defines ------
		/// <summary>
		/// Tree cells and their hosted text boxes are named from these bases plus the ECU index,
		/// such as "txtDbc2". GetIndexFromTextBox reads that index back, and UpdateHighlighter
		/// tells a DBC box from an SKB box by the DBC prefix. Changing a base or the naming scheme
		/// breaks every handler that maps a box to its list slot.
		/// </summary>
		private const string ACTIVE_CONTROL_BASE_NAME = "cbActive";
		private const string DBC_CONTROL_BASE_NAME = "txtDbc";
		private const string SKB_CONTROL_BASE_NAME = "txtSkb";
		/// <summary>
		/// This is the text of each FD factor item. The product is right-aligned in 9 characters
		/// with group separators from the current culture. For example, factor 4 on 500,000 bit/s
		/// shows "x 4 = 2,000,000 bit/s" with an en-US separator.
		/// </summary>
		private const string FACTOR_BIT_P_S = "x {0} = {1,9:N0} bit/s";
		/// <summary>
		/// Factor used when the FD combo has no selection yet. As a 1-based factor it maps to list
		/// index 3, the "x 4" entry.
		/// </summary>
		private const int DEFAULT_FD_FACTOR = 4;
		/// <summary>
		/// Number of FD factor entries, x1 to x10. FillControlData also clamps a stored FD ratio to
		/// this, and the constructor sizes the drop-down to it.
		/// </summary>
		private const int MAX_FD_FACTOR = 10;

		/// <summary>
		/// Highlight a file box can take. KeepingOriginal uses the yellow warning provider,
		/// ProvideFile and FileNotFound use the orange error provider, and None clears both.
		/// </summary>
		private enum eHighlightType {
			None,
			KeepingOriginal,
			ProvideFile,
			FileNotFound,
		}
		#endregion // Defines

		#region // Variables ------
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel2;
		private DevComponents.DotNetBar.LabelX lblInfo;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private DevComponents.DotNetBar.TabControl tabControl1;
		private DevComponents.DotNetBar.TabControlPanel tabpnlStandard;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbTermination;
		private DevComponents.DotNetBar.ButtonX btnCollapseAll;
		private DevComponents.DotNetBar.ButtonX btnExpandAll;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.Label label2;
		private DevComponents.DotNetBar.Controls.TextBoxX tbxSupplyVoltage;
		private DevComponents.DotNetBar.TabItem tabStandard;
		private DevComponents.DotNetBar.TabControlPanel tabpnlECU;
		private DevComponents.DotNetBar.TabItem tabECU;
		private DevComponents.AdvTree.AdvTree advTree1;
		private DevComponents.AdvTree.ColumnHeader columnHeader1;
		private DevComponents.AdvTree.ColumnHeader columnHeader2;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.Node node1;
		private System.Windows.Forms.OpenFileDialog openDbcFileDialog;
		private System.Windows.Forms.OpenFileDialog openSkbFileDialog;
		private System.Windows.Forms.ErrorProvider warningProvider;

        /// <summary>
        /// Gives access to the connector that reads the settings struct for m_CanBus in Load and
        /// writes it back in FormClosing.
        /// </summary>
        private readonly XDevices m_XDevices;
        /// <summary>
        /// Base bit rates offered in the drop-down, in bit/s. Other values can be typed, and
        /// cboBitRate_Validating decides whether they parse.
        /// </summary>
        private readonly int[] m_BitRates = { 10000, 20000, 50000, 100000, 125000, 250000, 400000, 500000, 666666, 800000, 1000000 };
        /// <summary>
        /// Captions for the bit-timing toggle. The show text is taken from the designer in the
        /// constructor, and the hide text comes from the resources, so both must exist before the
        /// first click.
        /// </summary>
        private readonly string m_ShowBitTimingsText;
        private readonly string m_HideBitTimingsText;
        /// <summary>
        /// Working copy of the device settings. Nullable members, and NaN for supply voltage, mark
        /// values the device did not report; those drive both visibility and which fields
        /// FormClosing writes back.
        /// </summary>
        private ConnectorHelper.tCanBusSettings m_CanBusSettings;
        /// <summary>
        /// Set once in SetControlVisibility when the device reports an FD bit rate. Every FD read,
        /// write and layout step checks this flag.
        /// </summary>
        private bool m_IsCanFDVisible;
        /// <summary>
        /// ECU count taken from EcuActiveFlags. Zero hides the ECU tab and skips both tree building
        /// and the final copy-back.
        /// </summary>
        private int m_EcuCount;
        /// <summary>
        /// Number of ECUs with a usable DBC path, recomputed by HandleEcuInUseCount. A nonzero
        /// count disables the standard property grid.
        /// </summary>
        private int m_EcuInUseCount;
        /// <summary>
        /// Device object handed to the connector and shown in propertyGrid1. It is stored as
        /// object, so the grid shows whatever properties the runtime type exposes.
        /// </summary>
        private object m_CanBus;
        /// <summary>
        /// Optional object for the error-mode tab. Null hides that tab in both Load and the
        /// property setter.
        /// </summary>
        private object m_ErrorMode;
		/// <summary>
		/// The caller's lists. They are read when the tree is built and written only on a confirmed
		/// close. In between they serve as the originals that highlighting, validation and the
		/// in-use count compare against.
		/// </summary>
		private IList<bool> m_EcuActiveFlags;
		private IList<string> m_EcuDbcFileNames;
		private IList<string> m_EcuSkbFileNames;

        /// <summary>
        /// Working copies with one entry per ECU, filled by FillEcuTree and updated by the tree's
        /// check and text events. Nothing reaches the caller's lists until FormClosing succeeds.
        /// </summary>
        private readonly List<bool> m_InternalEcuActiveFlags = new List<bool>();
		private readonly List<string> m_InternalEcuDbcFileNames = new List<string>();
		private readonly List<string> m_InternalEcuSkbFileNames = new List<string>();
		/// <summary>
		/// Set by ValidateEcuSettings when it meets an active ECU that keeps its original DBC path.
		/// Callers read it through IsEcuSettingsOnly after the dialog closes.
		/// </summary>
		private bool m_IsEcuSettingsOnly;
		private DevComponents.DotNetBar.TabControlPanel tabpnlErrorMode;
		private DevComponents.DotNetBar.ButtonX btnCollapseAllErrorMode;
		private DevComponents.DotNetBar.ButtonX btnExpandAllErrorMode;
		private System.Windows.Forms.PropertyGrid propertyGrid2;
		private System.Windows.Forms.Label label4;
		private DevComponents.DotNetBar.TabItem tabErrorMode;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbListenOnly;
        private System.Windows.Forms.TableLayoutPanel pnlCanBusParameters;
        private LabelX lblBitRate;
        private LabelX lblSupplyVoltage;
        private LabelX lblActiveBitRate;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveBitRate;
        private LabelX lblSamplePointRatio;
        private LabelX lblSjw;
        private LabelX lblTermination;
        private LabelX lblListenOnly;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveSamplePointRatio;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveSjw;
        private LabelX lblActiveSamplePointRatio;
        private LabelX lblActiveSjw;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxSamplePointRatio;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxSjw;
        private SuperTooltip superTooltip1;
        private ComboBoxEx cboBitRate;
        private ComboBoxEx cboBitRateFD;
        private LabelX lblBitRateFD;
        private LabelX lblSamplePointRatioFD;
        private LabelX lblSjwFD;
        private LabelX lblActiveBitRateFD;
        private LabelX lblActiveSamplePointRatioFD;
        private LabelX lblActiveSjwFD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxSamplePointRatioFD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxSjwFD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveBitRateFD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveSamplePointRatioFD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveSjwFD;
        private LabelX lblHeader;
        private LabelX lblHeaderFD;
        private LabelX lblHeaderGeneral;
        private ButtonX btnShowHideBitTimings;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActivePrescaler;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveTimeQuantum;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveSeg1;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveSeg2;
        private LabelX lblActivePrescaler;
        private LabelX lblActiveTimeQuantum;
        private LabelX lblActiveSeg1;
        private LabelX lblActiveSeg2;
        private LabelX lblActivePrescalerFD;
        private LabelX lblActiveTimeQuantumFD;
        private LabelX lblActiveSeg1FD;
        private LabelX lblActiveSeg2FD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActivePrescalerFD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveTimeQuantumFD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveSeg1FD;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxActiveSeg2FD;
        private LabelX lblCANFDprotocolISOactive;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCANFDprotocolISOactive;
        #endregion // Variables

        #region // Construction ------

        /// <summary>
        /// Every optional row starts hidden here, and SetControlVisibility in Load shows only those
        /// the device reports. The device object is only stored; no settings are read until Load.
        /// </summary>
        public frmDialogCanBusSettings(XDevices xDevices) {
            InitializeComponent();

            lblHeader.Visible = false;
            lblSamplePointRatio.Visible = false;
            tbxSamplePointRatio.Visible = false;
            lblActiveSamplePointRatio.Visible = false;
            tbxActiveSamplePointRatio.Visible = false;
            lblSjw.Visible = false;
            tbxSjw.Visible = false;
            lblActiveSjw.Visible = false;
            tbxActiveSjw.Visible = false;
            lblActivePrescaler.Visible = false;
            tbxActivePrescaler.Visible = false;
            lblActiveTimeQuantum.Visible = false;
            tbxActiveTimeQuantum.Visible = false;
            lblActiveSeg1.Visible = false;
            tbxActiveSeg1.Visible = false;
            lblActiveSeg2.Visible = false;
            tbxActiveSeg2.Visible = false;
            lblHeaderFD.Visible = false;
            lblBitRateFD.Visible = false;
            cboBitRateFD.Visible = false;
            lblActiveBitRateFD.Visible = false;
            tbxActiveBitRateFD.Visible = false;
            lblSamplePointRatioFD.Visible = false;
            tbxSamplePointRatioFD.Visible = false;
            lblActiveSamplePointRatioFD.Visible = false;
            tbxActiveSamplePointRatioFD.Visible = false;
            lblSjwFD.Visible = false;
            tbxSjwFD.Visible = false;
            lblActiveSjwFD.Visible = false;
            tbxActiveSjwFD.Visible = false;
            lblActivePrescalerFD.Visible = false;
            tbxActivePrescalerFD.Visible = false;
            lblActiveTimeQuantumFD.Visible = false;
            tbxActiveTimeQuantumFD.Visible = false;
            lblActiveSeg1FD.Visible = false;
            tbxActiveSeg1FD.Visible = false;
            lblActiveSeg2FD.Visible = false;
            tbxActiveSeg2FD.Visible = false;
            lblHeaderGeneral.Visible = false;
            lblSupplyVoltage.Visible = false;
            tbxSupplyVoltage.Visible = false;
            lblCANFDprotocolISOactive.Visible = false;
            cbCANFDprotocolISOactive.Visible = false;
            lblTermination.Visible = false;
            cbTermination.Visible = false;
            btnShowHideBitTimings.Visible = false;
            // Tag holds the current visibility state of the detailed bit timings. The click
            // handler reads it as a bool, so it must be set before the first click.
            btnShowHideBitTimings.Tag = false;

            // The designer text is captured as the "show" caption before any toggle changes the
            // button text.
            m_ShowBitTimingsText = btnShowHideBitTimings.Text;
            // The hide caption comes from the resource class, so it follows the UI language, while
            // the show caption comes from the designer text.
            m_HideBitTimingsText = frmDialogCanBusSettings_Resources.Hide_bit_timings;
            m_XDevices = xDevices;
            // Lets the FD drop-down list all MAX_FD_FACTOR entries without scrolling.
            cboBitRateFD.MaxDropDownItems = MAX_FD_FACTOR;

			// after initializing pnlCanBusParameters
			Size = MinimumSize;
		}
        #endregion // Construction

        /// <summary>
        /// The device object whose settings the dialog edits. It must be set before the form is
        /// shown, because Load passes it to GetCanBusSettings.
        /// </summary>
        public object CanBus {
            get {
                return m_CanBus;
            }

            set {
                m_CanBus = value;

                // Before the form is visible, only the field is stored. The Load handler pushes it
                // into the property grid.
                if (base.Visible) {
                    propertyGrid1.SelectedObject = m_CanBus;
                    propertyGrid1.PropertySort = PropertySort.Alphabetical;
                }
            }
        }

		/// <summary>
		/// Optional error-mode object. It follows the same deferral as CanBus: before the form is
		/// visible, only the field is stored.
		/// </summary>
		public object ErrorMode {
            get {
                return m_ErrorMode;
            }

            set {
                m_ErrorMode = value;

                if (base.Visible) {
                    // Tab visibility is recomputed on every assignment, because the new value may
                    // be null where the old one was not.
                    tabErrorMode.Visible = m_ErrorMode != null;
                    propertyGrid2.SelectedObject = m_ErrorMode;
                    propertyGrid2.PropertySort = PropertySort.Alphabetical;
                    propertyGrid2.ExpandAllGridItems();
                }
            }
        }

		/// <summary>
		/// The caller's per-ECU active flags. Their count becomes m_EcuCount; null or empty means
		/// no ECU tab. On a confirmed close, elements are overwritten in place, so the list must
		/// allow indexed writes.
		/// </summary>
		public IList<bool> EcuActiveFlags {
			get {
				return m_EcuActiveFlags;
			}
			set {
				m_EcuActiveFlags = value;
			}
		}

		/// <summary>
		/// The DBC paths, indexed like EcuActiveFlags. The list must hold at least as many entries,
		/// and each entry is the original that a kept path is compared against.
		/// </summary>
		public IList<string> EcuDbcFileNames {
			get {
				return m_EcuDbcFileNames;
			}
			set {
				m_EcuDbcFileNames = value;
			}
		}

		/// <summary>
		/// The seed-and-key paths, indexed like EcuActiveFlags, with the same length rule as
		/// EcuDbcFileNames.
		/// </summary>
		public IList<string> EcuSkbFileNames {
			get {
				return m_EcuSkbFileNames;
			}
			set {
				m_EcuSkbFileNames = value;
			}
		}

		/// <summary>
		/// Read after the dialog closes. It is true when validation met an active ECU whose DBC
		/// path equals the caller's original.
		/// </summary>
		public bool IsEcuSettingsOnly {
			get {
				return m_IsEcuSettingsOnly;
			}
		}

		#region // Event handlers ------
		private void frmDialogCanBusSettings_Load(object sender, EventArgs e) {
            // Settings are read when the dialog loads, so CanBus must be assigned before the form
            // is shown.
            m_CanBusSettings = m_XDevices.Connector.GetCanBusSettings(m_CanBus);
            // Must run before the width pass below, which reads the Visible flags this sets, and
            // before FillControlData, which checks the ISO checkbox's visibility.
            SetControlVisibility();
                
			SuspendLayout();

			// The global renderer is cast with as, so a renderer of another type passes null to
			// SetPropertyGridColors.
			Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
			CUtil.SetPropertyGridColors(propertyGrid1, renderer);
			// The expand and collapse buttons are placed over the top of the grid (see below), so
			// they take its background colour. The tree takes the grid's view colour for a
			// matching look.
			btnExpandAll.BackColor = propertyGrid1.BackColor;
			btnCollapseAll.BackColor = propertyGrid1.BackColor;
			advTree1.BackColor = propertyGrid1.ViewBackColor;

			// Load repeats what the property setters do while visible, because setters called
			// before showing only stored the fields.
			propertyGrid1.SelectedObject = m_CanBus;
			propertyGrid1.PropertySort = PropertySort.Alphabetical;
			tabErrorMode.Visible = m_ErrorMode != null;
			propertyGrid2.SelectedObject = m_ErrorMode;
			propertyGrid2.PropertySort = PropertySort.Alphabetical;
            propertyGrid2.ExpandAllGridItems();
			panel2.BringToFront();

            // Make labels the same width, because of surrounding table layout
            int width = lblBitRate.PreferredSize.Width;
            // Only visible labels count toward the shared width, because hidden rows take no space
            // in the table layout.
            if (lblSamplePointRatio.Visible) {
                width = Math.Max(width, lblSamplePointRatio.PreferredSize.Width);
            }
            if (lblSjw.Visible) {
                width = Math.Max(width, lblSjw.PreferredSize.Width);
            }
            if (lblTermination.Visible) {
                width = Math.Max(width, lblTermination.PreferredSize.Width);
            }
            // FD labels sit in rows 1 to 3 only. They take the width before the listen-only and
            // supply-voltage labels are considered, which would widen just the left column.
            if (lblBitRateFD.Visible) {
                lblBitRateFD.Width = width;
                lblSamplePointRatioFD.Width = width;
                lblSjwFD.Width = width;
            }
            if (lblListenOnly.Visible) {
                width = Math.Max(width, lblListenOnly.PreferredSize.Width);
            }
            if (lblSupplyVoltage.Visible) {
                width = Math.Max(width, lblSupplyVoltage.PreferredSize.Width);
            }
            // Worked example: bit rate 80, termination 95 and listen-only 110 pixels preferred.
            // The FD labels get 95, and every left-column label gets 110.
            lblBitRate.Width = width;
            lblSamplePointRatio.Width = width;
            lblSjw.Width = width;
            lblSupplyVoltage.Width = width;
            lblTermination.Width = width;
            lblListenOnly.Width = width;

            // Make labels the same width, because of surrounding table layout
            width = lblActiveBitRate.PreferredSize.Width;
            if (lblActiveSamplePointRatio.Visible) {
                width = Math.Max(width, lblActiveSamplePointRatio.PreferredSize.Width);
            }
            if (lblActiveSjw.Visible) {
                width = Math.Max(width, lblActiveSjw.PreferredSize.Width);
            }
            // The FD active labels reuse this same width, so the active columns of both halves
            // line up.
            lblActiveBitRate.Width = width;
            lblActiveSamplePointRatio.Width = width;
            lblActiveSjw.Width = width;
            if (lblActiveBitRateFD.Visible) {
                lblActiveBitRateFD.Width = width;
                lblActiveSamplePointRatioFD.Width = width;
                lblActiveSjwFD.Width = width;
            }
            // Without the FD columns, the active-value boxes are sized to the bit rate combo so
            // the visible columns line up.
            if (!m_IsCanFDVisible) {
                tbxActiveBitRate.Width = cboBitRate.Width;
                tbxActiveSamplePointRatio.Width = cboBitRate.Width;
                tbxActiveSjw.Width = cboBitRate.Width;
                tbxActivePrescaler.Width = cboBitRate.Width;
                tbxActiveTimeQuantum.Width = cboBitRate.Width;
                tbxActiveSeg1.Width = cboBitRate.Width;
                tbxActiveSeg2.Width = cboBitRate.Width;
            }

            // The table may want more width than the form gives it. The form's minimum width grows
            // by the difference so that no column is clipped.
            int widthDiff = pnlCanBusParameters.PreferredSize.Width - pnlCanBusParameters.Width;
            // For example, a table preferring 620 pixels in a 600-pixel slot raises the minimum
            // and current width by 20. A negative difference lowers them by that amount.
            if (widthDiff != 0) {
                MinimumSize = new Size(Width + widthDiff, MinimumSize.Height);
                Width = MinimumSize.Width;
            }

			// Each button is sized to its caption first, because the positions below depend on the
			// resulting widths.
			CUtil.FitControlToText(btnExpandAll);
			CUtil.FitControlToText(btnCollapseAll);
			// Buttons are vertically centred in the top 25 pixels of the property grid and placed
			// at fixed offsets from its left edge. The 8 pixels separate the two buttons.
			btnExpandAll.Top = propertyGrid1.Top + (25 - btnExpandAll.Height) / 2;
			btnExpandAll.Left = propertyGrid1.Left + 81;
			btnCollapseAll.Top = btnExpandAll.Top;
			btnCollapseAll.Left = btnExpandAll.Left + btnExpandAll.Width + 8;

			// Same placement for the buttons over the error-mode grid.
			CUtil.FitControlToText(btnExpandAllErrorMode);
			CUtil.FitControlToText(btnCollapseAllErrorMode);
			btnExpandAllErrorMode.Top = propertyGrid2.Top + (25 - btnExpandAllErrorMode.Height) / 2;
			btnExpandAllErrorMode.Left = propertyGrid2.Left + 81;
			btnCollapseAllErrorMode.Top = btnExpandAllErrorMode.Top;
			btnCollapseAllErrorMode.Left = btnExpandAllErrorMode.Left + btnExpandAllErrorMode.Width + 8;

			propertyGrid1.Focus();

			ResumeLayout();

			// Controls are filled after layout. Setting cboBitRate.Text in FillControlData
			// triggers the FD list rebuild, which the FD index assignment there depends on.
			frmDialogCanBusSettings_Resize(this, EventArgs.Empty);
			FillControlData();
		}

		/// <summary>
		/// Runs on every close attempt. A failed check sets e.Cancel, calls CancelClosing, focuses
		/// the control at fault and returns, so the user can correct it and try again.
		/// </summary>
		private void frmDialogCanBusSettings_FormClosing(object sender, FormClosingEventArgs e) {
			// A cancelled dialog writes nothing back and runs no validation.
			if (IsCanceled) {
				return;
			}
			// Runs the Validating handlers so the error providers reflect the final text before
			// they are checked below.
			base.ValidateChildren();

			// Checks run in a fixed order: bit rate, then supply voltage, then sample point and
			// SJW, then ECU files. The
			// first failure keeps the form open and focuses the offending control. Nothing is
			// written to the device object until all checks pass.
			if (!string.IsNullOrEmpty(errorProvider1.GetError(cboBitRate))) {
				// The bit rate uses a fixed resource message rather than the provider text.
				CUtil.ShowMsgBox(frmDialogCanBusSettings_Resources.The_entered_baud_rate_is_not_valid, frmDialogCanBusSettings_Resources.CAN_Bus_settings, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
				CancelClosing();
				cboBitRate.Focus();
				return;
			}
			// The supply voltage error counts only while its row is shown, so a device without a
			// settable voltage never blocks closing.
			if ((tbxSupplyVoltage.Visible) && !string.IsNullOrEmpty(errorProvider1.GetError(tbxSupplyVoltage))) {
				CUtil.ShowMsgBox(frmDialogCanBusSettings_Resources.The_entered_supply_voltage_is_not_valid, frmDialogCanBusSettings_Resources.CAN_Bus_settings, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
				CancelClosing();
				tbxSupplyVoltage.Focus();
				return;
			}
			// Here the provider's own text is shown, so each box's message comes from the
			// Validating handler that flagged it.
			foreach (Control control in new Control[] { tbxSamplePointRatio, tbxSjw, tbxSamplePointRatioFD, tbxSjwFD }) {
				if (control.Visible && !string.IsNullOrEmpty(errorProvider1.GetError(control))) {
					CUtil.ShowMsgBox(errorProvider1.GetError(control), frmDialogCanBusSettings_Resources.CAN_Bus_settings, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
					CancelClosing();
					control.Focus();
					return;
				}
			}

			// ValidateEcuSettings has already shown its message on failure. This branch only
			// brings the ECU tab forward and focuses the tree.
			if (!ValidateEcuSettings()) {
				e.Cancel = true;
				CancelClosing();
				if (!tabECU.IsSelected) {
					tabControl1.SelectedTab = tabECU;
				}
				advTree1.Focus();
				return;
			}

            // The parse result is ignored because the bit rate text was already validated above.
            CUtil.TryParseBitRate(cboBitRate.Text, out m_CanBusSettings.BitRate);
            // Sample point and SJW are written only when their boxes are shown, meaning the device
            // reported those values. Otherwise the settings read in Load stay as they were.
            if (tbxSamplePointRatio.Visible) {
                // The text has passed tbxDouble_Validating, so it holds digits with at most one
                // '.' and no sign.
                m_CanBusSettings.SamplePointRatio = double.Parse(tbxSamplePointRatio.Text);
            }
            if (tbxSjw.Visible) {
                m_CanBusSettings.Sjw = uint.Parse(tbxSjw.Text);
            }
            if (m_IsCanFDVisible) {
                // The FD rate is the base rate times the chosen factor, where index 0 is x1. For
                // example, 500,000 bit/s at index 3 gives 2,000,000 bit/s. This inverts the
                // division in FillControlData.
                m_CanBusSettings.FDBitRate = m_CanBusSettings.BitRate * (cboBitRateFD.SelectedIndex + 1);
                m_CanBusSettings.FDSamplePointRatio = double.Parse(tbxSamplePointRatioFD.Text);
                m_CanBusSettings.FDSjw = uint.Parse(tbxSjwFD.Text);
                if (m_CanBusSettings.CanFDProtocol != null) {
                    // The checkbox is inverted into the protocol value: checked (ISO) stores 0,
                    // unchecked stores 1. It is only written when the device reported a protocol
                    // value, which matches the checkbox being shown in SetControlVisibility.
                    m_CanBusSettings.CanFDProtocol = (UInt32)(cbCANFDprotocolISOactive.Checked ? 0 : 1);
                }
            }
			if (tbxSupplyVoltage.Visible) {
				// The TryParse result is ignored because the box already passed
				// tbxDouble_Validating.
				double.TryParse(tbxSupplyVoltage.Text, out m_CanBusSettings.SupplyVoltage);
			}
			if (cbTermination.Visible) {
				m_CanBusSettings.Termination = cbTermination.Checked;
			}
			// Listen-only is written without a visibility check, unlike the optional rows above.
			m_CanBusSettings.ListenOnly = cbListenOnly.Checked;

			// All edited values go back to the CanBus object in one call, after every field has
			// been applied.
			m_XDevices.Connector.CopyCanBusSettings(m_CanBus, m_CanBusSettings);

			// The edited ECU state is copied element by element into the caller's lists. This
			// writes through their indexers, so the lists must already hold m_EcuCount items.
			if (m_EcuCount > 0) {
				for (int i = 0; i < m_EcuCount; i++) {
					// An ECU that is inactive and has no DBC file also loses its seed-and-key
					// file, leaving no orphan entry.
					if (!m_InternalEcuActiveFlags[i] && string.IsNullOrEmpty(m_InternalEcuDbcFileNames[i]) && !string.IsNullOrEmpty(m_InternalEcuSkbFileNames[i])) {
						// clear SKU just for convenience
						m_InternalEcuSkbFileNames[i] = string.Empty;
					}
					// Writes go through the indexers, so the caller keeps the same list instances
					// and sees the new values.
					m_EcuActiveFlags[i] = m_InternalEcuActiveFlags[i];
					m_EcuDbcFileNames[i] = m_InternalEcuDbcFileNames[i];
					m_EcuSkbFileNames[i] = m_InternalEcuSkbFileNames[i];
				}
			}
		}

		private void frmDialogCanBusSettings_Resize(object sender, EventArgs e) {
			// The info label grows to fit its wrapped text but never shrinks below 49 pixels.
			int newHeight = Math.Max(49, lblInfo.GetPreferredSize(lblInfo.Size).Height);
			if (lblInfo.Height != newHeight) {
				lblInfo.Height = newHeight;
			}
		}

		/// <summary>
		/// A pick from the list is treated like typed text, so the FD factor list is rebuilt for
		/// either kind of change.
		/// </summary>
		private void cboBitRate_SelectedIndexChanged(object sender, EventArgs e) {
			cboBitRate_TextChanged(sender, e);
		}

		/// <summary>
		/// Only Enter is handled. Other keys reach the combo unchanged, and validation then waits
		/// for focus to leave.
		/// </summary>
		private void cboBitRate_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar == '\r') {
				// Enter validates immediately instead of waiting for focus to leave. The handler
				// never touches the event args, so null is accepted.
				cboBitRate_Validating(cboBitRate, null);
			}
		}

		private void cboBitRate_TextChanged(object sender, EventArgs e) {
            int baseBitRate;
            // An unparsable base rate still rebuilds the list, with every entry showing 0 bit/s.
            // The error itself is flagged in cboBitRate_Validating.
            if (!CUtil.TryParseBitRate(cboBitRate.Text, out baseBitRate)) {
                baseBitRate = 0;
            }

            // Keep the factor the user picked while the list is rebuilt for the new base rate.
            // With no selection yet, fall back to DEFAULT_FD_FACTOR, which is index 3 (x4).
            int selectedIndex = cboBitRateFD.SelectedIndex;
            if (selectedIndex == -1) {
                selectedIndex = DEFAULT_FD_FACTOR - 1;
            }
            // Clearing the items resets the selection, which is why the index was saved above
            // first.
            cboBitRateFD.Items.Clear();
            // Create new items
            for (int n = 1; n <= MAX_FD_FACTOR; n++) {
                // With base 500,000, entry n = 3 reads "x 3 = 1,500,000 bit/s". The item text is
                // right-aligned so the products line up in the list.
                cboBitRateFD.Items.Add(
                    new ComboItem(String.Format(FACTOR_BIT_P_S, n, baseBitRate * n))
                    { TextAlignment = StringAlignment.Far });
            }
            // Clearing and then setting the index re-applies the selection to the freshly built
            // items, so the combo shows the recalculated text.
            cboBitRateFD.SelectedIndex = -1;
            cboBitRateFD.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Toggles the detailed timing rows: prescaler, time quantum and the two segments. FD rows
        /// change only when FD is shown, so a classic-only device never shows them.
        /// </summary>
        private void btnShowHideBitTimings_Click(object sender, EventArgs e) {
            bool isVisible = !(bool)btnShowHideBitTimings.Tag;

            // Layout is suspended so the table reflows once, after all rows have changed.
            SuspendLayout();
            lblActivePrescaler.Visible = isVisible;
            tbxActivePrescaler.Visible = isVisible;
            lblActiveTimeQuantum.Visible = isVisible;
            tbxActiveTimeQuantum.Visible = isVisible;
            lblActiveSeg1.Visible = isVisible;
            tbxActiveSeg1.Visible = isVisible;
            lblActiveSeg2.Visible = isVisible;
            tbxActiveSeg2.Visible = isVisible;
            if (m_IsCanFDVisible) {
                lblActivePrescalerFD.Visible = isVisible;
                tbxActivePrescalerFD.Visible = isVisible;
                lblActiveTimeQuantumFD.Visible = isVisible;
                tbxActiveTimeQuantumFD.Visible = isVisible;
                lblActiveSeg1FD.Visible = isVisible;
                tbxActiveSeg1FD.Visible = isVisible;
                lblActiveSeg2FD.Visible = isVisible;
                tbxActiveSeg2FD.Visible = isVisible;
            }
            btnShowHideBitTimings.Tag = isVisible;
            btnShowHideBitTimings.Text = isVisible ? m_HideBitTimingsText : m_ShowBitTimingsText;
            ResumeLayout();
        }

		/// <summary>
		/// A failure keeps focus in the combo and leaves an errorProvider1 entry, which FormClosing
		/// checks first. Success clears that entry and rewrites the text, and the rewrite raises
		/// TextChanged, which rebuilds the FD list for the parsed rate.
		/// </summary>
		private void cboBitRate_Validating(object sender, CancelEventArgs e) {
			string errorMessage = string.Empty;
			int bitRate;

			if (!CUtil.TryParseBitRate(cboBitRate.Text, out bitRate)) {
				errorMessage = frmDialogCanBusSettings_Resources.The_entered_baud_rate_is_not_valid;
				cboBitRate.Focus();
			} else {
				// Valid input is rewritten in the canonical bit rate text, the same format as the
				// list items.
				cboBitRate.Text = CUtil.GetBitRateText(bitRate);
			}
			// An empty message restores the window colour and removes the error icon, so a
			// corrected value unblocks closing.
			SetErrorHighlight(cboBitRate, errorMessage);
		}

		/// <summary>
		/// Keystroke filtering is left to CUtil. The regex in tbxInteger_Validating is the check
		/// that FormClosing relies on.
		/// </summary>
		private void tbxInteger_KeyPress(object sender, KeyPressEventArgs e) {
			CUtil.HandleKeyPressIntegerValue(sender, e);
		}

		/// <summary>
		/// Handles both SJW boxes. Only tbxSjw is matched for the SJW wording, so tbxSjwFD gets the
		/// generic integer message.
		/// </summary>
		private void tbxInteger_Validating(object sender, CancelEventArgs e) {
			TextBoxX textBox = sender as TextBoxX;
			string errorMessage = string.Empty;
			string numberGroupSeparator = Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberGroupSeparator;

			// "." is a regex wildcard and must be escaped before it goes into the pattern. Any
			// other separator is inserted as it is.
			if (numberGroupSeparator == ".") {
				numberGroupSeparator = @"\.";
			}
			// Accepts 1 to 3 digits followed by groups of 3, each optionally preceded by the UI
			// culture's group separator. With "," as the separator, "12", "1234" and "1,234" pass,
			// but "1,23" and "-1" fail.
			if (!Regex.IsMatch(textBox.Text, @"^\d{1,3}(" + numberGroupSeparator + @"?\d{3})*$")) {
				if (sender.Equals(tbxSjw)) {
					errorMessage = "The entered SJW is not valid";
				} else {
					errorMessage = "The entered value is not a valid integer";
				}
				textBox.Focus();
			}
			SetErrorHighlight(textBox, errorMessage);
		}

		private void tbxDouble_KeyPress(object sender, KeyPressEventArgs e) {
			CUtil.HandleKeyPressDoubleValue(sender, e);
        }

		/// <summary>
		/// Shared by the supply voltage box and both sample point boxes. For the sample point
		/// boxes, FormClosing shows the message set here as it is; supply voltage gets a fixed
		/// resource text there instead.
		/// </summary>
		private void tbxDouble_Validating(object sender, CancelEventArgs e) {
			TextBoxX textBox = sender as TextBoxX;
			string errorMessage = string.Empty;

			// Only unsigned values with "." as the decimal mark pass, with no exponent. "0.75" and
			// ".5" pass, "5." and "1e3" fail. Culture decimal commas are therefore rejected.
			if (!Regex.IsMatch(textBox.Text, @"^\d*\.?\d+$")) {
				if (sender.Equals(tbxSupplyVoltage)) {
					errorMessage = "The entered supply voltage is not valid";
				} else if (sender.Equals(tbxSamplePointRatio) || sender.Equals(tbxSamplePointRatioFD)) {
					errorMessage = "The entered sample point ratio is not valid";
				}
				textBox.Focus();
			}
			SetErrorHighlight(textBox, errorMessage);
		}

		private void btnExpandAll_Click(object sender, EventArgs e) {
			propertyGrid1.ExpandAllGridItems();
			// Focus returns to the grid so keyboard navigation continues there after the click.
			propertyGrid1.Focus();
		}

		private void btnCollapseAll_Click(object sender, EventArgs e) {
			propertyGrid1.CollapseAllGridItems();
			propertyGrid1.Focus();
		}

		/// <summary>
		/// Only the Active cells show a checkbox, so the cell name here carries the cbActive prefix
		/// and the ECU index.
		/// </summary>
		private void advTree1_AfterCheck(object sender, AdvTreeCellEventArgs e) {
			int itemIndex = GetIndexFromTextBox(e.Cell.Name);
			// The cell name carries the ECU index, which keeps the tree and the internal flag list
			// in step.
			m_InternalEcuActiveFlags[itemIndex] = e.Cell.Checked;
			// e.Cell.Parent is the Active child node. Passing it lets the handler reach the DBC
			// node next to it and re-evaluate both file boxes, since the rules for what counts as
			// an error depend on whether the ECU is active.
			HandleActiveCheckedChanged(e.Cell.Parent, e.Cell.Checked);
			// The in-use count depends only on DBC paths, but it is refreshed here as well.
			HandleEcuInUseCount();
		}

		/// <summary>
		/// Wired to the DBC box's first custom button, and the sender is treated as that text box.
		/// </summary>
		private void openDbcFile_Click(object sender, EventArgs e) {
			// Cancelling the file dialog leaves the box and the lists unchanged.
			if (openDbcFileDialog.ShowDialog(this) != DialogResult.OK) {
				return;
			}
			TextBoxX textBox = sender as TextBoxX;
			// Assigning Text raises TextChanged, which stores the name and updates highlights and
			// the count. The direct list write below stores the same value again.
			textBox.Text = openDbcFileDialog.FileName;
			int itemIndex = GetIndexFromTextBox(textBox.Name);
			m_InternalEcuDbcFileNames[itemIndex] = textBox.Text;
		}

		/// <summary>
		/// Wired to the clear button, which FillEcuTree makes visible only on DBC boxes.
		/// </summary>
		private void clearDbcFile_Click(object sender, EventArgs e) {
			TextBoxX textBox = sender as TextBoxX;
			int i = GetIndexFromTextBox(textBox.Name);
			// Root nodes are added in ECU order, so the ECU index also indexes advTree1.Nodes.
			// Below, child 0 is Active and child 2 is the seed-and-key node.
			Node dbcNode = advTree1.Nodes[i];

			// The checkbox is changed only when the ECU is active, so no AfterCheck is raised for
			// an ECU that is already inactive.
			if (m_InternalEcuActiveFlags[i]) {
				// Unchecking raises AfterCheck, which updates the active flag and the highlights.
				// This happens before the text is cleared.
				dbcNode.Nodes[0].Cells[1].Checked = false; // uncheck Active checkbox
			}
			// Clearing raises TextChanged on both boxes, which blanks the DBC and SKB list entries
			// and recounts ECUs in use. Clearing a DBC file therefore always clears the SKB file
			// as well.
			textBox.Clear();
			(dbcNode.Nodes[2].Cells[1].HostedControl as TextBoxX).Clear();
		}

		/// <summary>
		/// Raised for user typing and for text set by the file dialog or the clear button, so the
		/// DBC list follows the box in each case.
		/// </summary>
		private void openDbcFile_TextChanged(object sender, EventArgs e) {
			TextBoxX textBox = sender as TextBoxX;
			int itemIndex = GetIndexFromTextBox(textBox.Name);
			m_InternalEcuDbcFileNames[itemIndex] = textBox.Text;

			// The current active flag is passed because the ProvideFile rule depends on it.
			UpdateHighlighter(textBox, m_InternalEcuActiveFlags[itemIndex]);
			// Recounting on each edit disables the standard grid as soon as a usable DBC path
			// appears, and enables it again when none is left.
			HandleEcuInUseCount();
		}

		/// <summary>
		/// Same pattern as openDbcFile_Click, for the seed-and-key box.
		/// </summary>
		private void openSkbFile_Click(object sender, EventArgs e) {
			if (openSkbFileDialog.ShowDialog(this) != DialogResult.OK) {
				return;
			}
			TextBoxX textBox = sender as TextBoxX;
			textBox.Text = openSkbFileDialog.FileName;
			int itemIndex = GetIndexFromTextBox(textBox.Name);
			m_InternalEcuSkbFileNames[itemIndex] = textBox.Text;
		}

		private void openSkbFile_TextChanged(object sender, EventArgs e) {
			TextBoxX textBox = sender as TextBoxX;
			int itemIndex = GetIndexFromTextBox(textBox.Name);
			m_InternalEcuSkbFileNames[itemIndex] = textBox.Text;

			// UpdateHighlighter re-evaluates both boxes of the ECU, because each box's rule looks
			// at its partner.
			UpdateHighlighter(textBox, m_InternalEcuActiveFlags[itemIndex]);
			HandleEcuInUseCount();
		}

		private void btnExpandAllErrorMode_Click(object sender, EventArgs e) {
			propertyGrid2.ExpandAllGridItems();
			propertyGrid2.Focus();
		}

		private void btnCollapseAllErrorMode_Click(object sender, EventArgs e) {
			propertyGrid2.CollapseAllGridItems();
			propertyGrid2.Focus();
		}

		private void propertyGrid2_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
			// A change to a property of type eRemovals can alter which other properties exist. The
			// grid is refreshed and re-expanded so they appear.
			if (e.ChangedItem.PropertyDescriptor.PropertyType.Name == "eRemovals") {
				propertyGrid2.Refresh();
				// PerformClick reuses the expand handler, which also returns focus to the grid.
				btnExpandAllErrorMode.PerformClick();
			}
		}
		#endregion // Event handlers

		#region // Helper functions ------
		/// <summary>
		/// Called once from Load, after m_CanBusSettings is read. It only turns rows on; the
		/// constructor has already turned them all off.
		/// </summary>
		private void SetControlVisibility() {
            // FD controls appear only when the device reports an FD bit rate. Every FD read and
            // write in this class is gated on this flag.
            m_IsCanFDVisible = m_CanBusSettings.FDBitRate != null;
            // The timing toggle appears only when the device reports an active prescaler. The
            // timing rows themselves stay hidden until it is clicked.
            if (m_CanBusSettings.ActivePrescaler != null) {
                btnShowHideBitTimings.Visible = true;
            }
            if (m_CanBusSettings.SamplePointRatio != null) {
                lblSamplePointRatio.Visible = true;
                tbxSamplePointRatio.Visible = true;
            }
            if (m_CanBusSettings.ActiveSamplePointRatio != null) {
                lblActiveSamplePointRatio.Visible = true;
                tbxActiveSamplePointRatio.Visible = true;
            }
            if (m_CanBusSettings.Sjw != null) {
                lblSjw.Visible = true;
                tbxSjw.Visible = true;
            }
            if (m_CanBusSettings.ActiveSjw != null) {
                lblActiveSjw.Visible = true;
                tbxActiveSjw.Visible = true;
            }
            if (m_IsCanFDVisible) {
                lblHeader.Visible = true;
                lblHeaderFD.Visible = true;
                lblHeaderGeneral.Visible = true;
                lblBitRateFD.Visible = true;
                cboBitRateFD.Visible = true;
                lblActiveBitRateFD.Visible = true;
                tbxActiveBitRateFD.Visible = true;
                lblSamplePointRatioFD.Visible = true;
                tbxSamplePointRatioFD.Visible = true;
                lblActiveSamplePointRatioFD.Visible = true;
                tbxActiveSamplePointRatioFD.Visible = true;
                lblSjwFD.Visible = true;
                tbxSjwFD.Visible = true;
                lblActiveSjwFD.Visible = true;
                tbxActiveSjwFD.Visible = true;
                // The ISO checkbox needs both an FD rate and a protocol value. FormClosing writes
                // the protocol back under the same condition.
                if (m_CanBusSettings.CanFDProtocol != null) {
                    lblCANFDprotocolISOactive.Visible = true;
                    cbCANFDprotocolISOactive.Visible = true;
                }
            }
            // NaN from the connector means the device has no settable supply voltage, so the row
            // stays hidden. FormClosing then skips writing it back.
            if (!double.IsNaN(m_CanBusSettings.SupplyVoltage)) {
                lblSupplyVoltage.Visible = true;
                tbxSupplyVoltage.Visible = true;
            }
            if (m_CanBusSettings.Termination != null) {
                lblTermination.Visible = true;
                cbTermination.Visible = true;
            }

			// Null EcuActiveFlags means no ECUs, and the ECU tab is hidden. Otherwise the Dbc and
			// Skb lists must be at least as long as the flag list, because FillEcuTree and
			// FormClosing index all three with the same i.
			m_EcuCount = m_EcuActiveFlags?.Count ?? 0;
			m_EcuInUseCount = 0;
			if (m_EcuCount == 0) {
				tabControl1.SelectedTab = tabStandard;
				tabECU.Visible = false;
			} else if (m_EcuInUseCount > 0) {
				tabControl1.SelectedTab = tabECU;
				propertyGrid1.Enabled = false;
			} else {
				tabControl1.SelectedTab = tabStandard;
			}
		}

		/// <summary>
		/// Copies m_CanBusSettings into the controls after Load's layout pass. Assigning control
		/// text raises the same handlers as user edits, which is how the FD factor list gets built
		/// here.
		/// </summary>
		private void FillControlData() {
            // The fixed list is added here. The items use the same text format that
            // cboBitRate_Validating writes back.
            foreach (int br in m_BitRates) {
                cboBitRate.Items.Add(new ComboItem(CUtil.GetBitRateText(br)) { TextAlignment = StringAlignment.Far });
            }
			cboBitRate.Text = CUtil.GetBitRateText(m_CanBusSettings.BitRate);
			// Active values go into read-only boxes that show what the device currently uses, next
			// to the editable requested values.
			tbxActiveBitRate.Text = CUtil.GetBitRateText(m_CanBusSettings.ActiveBitRate);
            if (m_CanBusSettings.SamplePointRatio != null) {
                // Ratios and time quanta are formatted with the UI culture, while integer values
                // use the default ToString.
                tbxSamplePointRatio.Text = m_CanBusSettings.SamplePointRatio.Value.ToString(Thread.CurrentThread.CurrentUICulture);
            }
			if (m_CanBusSettings.ActiveSamplePointRatio != null) {
				tbxActiveSamplePointRatio.Text = m_CanBusSettings.ActiveSamplePointRatio.Value.ToString(Thread.CurrentThread.CurrentUICulture);
			}
            if (m_CanBusSettings.Sjw != null) {
                tbxSjw.Text = m_CanBusSettings.Sjw.Value.ToString();
            }
			if (m_CanBusSettings.ActiveSjw != null) {
				tbxActiveSjw.Text = m_CanBusSettings.ActiveSjw.Value.ToString();
			}
            if (m_CanBusSettings.ActivePrescaler != null) {
                tbxActivePrescaler.Text = m_CanBusSettings.ActivePrescaler.Value.ToString();
            }
            if (m_CanBusSettings.ActiveTimeQuantum != null) {
                tbxActiveTimeQuantum.Text = m_CanBusSettings.ActiveTimeQuantum.Value.ToString(Thread.CurrentThread.CurrentUICulture);
            }
            if (m_CanBusSettings.ActiveSeg1 != null) {
                tbxActiveSeg1.Text = m_CanBusSettings.ActiveSeg1.Value.ToString();
            }
            if (m_CanBusSettings.ActiveSeg2 != null) {
                tbxActiveSeg2.Text = m_CanBusSettings.ActiveSeg2.Value.ToString();
            }
            if (m_CanBusSettings.FDBitRate != null) {
                // Integer division turns the stored FD bit rate back into a factor list index. For
                // example, 2,000,000 / 500,000 = 4 gives index 3, the "x 4" entry. This needs
                // cboBitRateFD to be filled already. The cboBitRate.Text assignment above fires
                // cboBitRate_TextChanged, which rebuilds the list, so that assignment must stay
                // before this line.
                cboBitRateFD.SelectedIndex = Math.Min(m_CanBusSettings.FDBitRate.Value / m_CanBusSettings.BitRate, MAX_FD_FACTOR) - 1;
                // GetValueOrDefault turns a missing active FD rate into 0 before formatting.
                tbxActiveBitRateFD.Text = CUtil.GetBitRateText(m_CanBusSettings.FDActiveBitRate.GetValueOrDefault());
                // The null-conditional calls leave unreported FD values as empty text instead of
                // throwing.
                tbxSamplePointRatioFD.Text = m_CanBusSettings.FDSamplePointRatio?
                    .ToString(Thread.CurrentThread.CurrentUICulture);
                tbxActiveSamplePointRatioFD.Text = m_CanBusSettings.FDActiveSamplePointRatio?
                    .ToString(Thread.CurrentThread.CurrentUICulture);
                tbxSjwFD.Text = m_CanBusSettings.FDSjw?.ToString();
                tbxActiveSjwFD.Text = m_CanBusSettings.FDActiveSjw?.ToString();

                tbxActivePrescalerFD.Text = m_CanBusSettings.FDActivePrescaler?.ToString();
                tbxActiveTimeQuantumFD.Text = m_CanBusSettings.FDActiveTimeQuantum?
                    .ToString(Thread.CurrentThread.CurrentUICulture);
                tbxActiveSeg1FD.Text = m_CanBusSettings.FDActiveSeg1?.ToString();
                tbxActiveSeg2FD.Text = m_CanBusSettings.FDActiveSeg2?.ToString();

                if (cbCANFDprotocolISOactive.Visible) {
                    // Here the mapping is read back: 0 means ISO and ticks the box, and anything
                    // else leaves it clear.
                    cbCANFDprotocolISOactive.Checked = m_CanBusSettings.CanFDProtocol.GetValueOrDefault() == 0;
                }
            }
			// NaN marks an unreported supply voltage, the same test SetControlVisibility uses.
			if (!double.IsNaN(m_CanBusSettings.SupplyVoltage)) {
				tbxSupplyVoltage.Text = m_CanBusSettings.SupplyVoltage.ToString(Thread.CurrentThread.CurrentUICulture);
			}
			if (m_CanBusSettings.Termination != null) {
				cbTermination.Checked = m_CanBusSettings.Termination.Value;
			}
			cbListenOnly.Checked = m_CanBusSettings.ListenOnly;
			// The tree is built only when the caller supplied ECU lists.
			if (m_EcuCount > 0) {
				FillEcuTree();
			}

			// Both file dialogs open in the last data storage folder from the application
			// settings.
			openDbcFileDialog.InitialDirectory = Settings.Default.LastDataStoragePath;
			openSkbFileDialog.InitialDirectory = Settings.Default.LastDataStoragePath;
		}

		/// <summary>
		/// Creates a file box for a tree cell. The first custom button opens a file dialog; the
		/// second, hidden by default and showing the X2 image, clears the box. The name must equal
		/// the cell name, because every handler recovers the ECU index from it.
		/// </summary>
		private TextBoxX CreateTextBox(string name) {
			var textBox = new TextBoxX {
				Border = {
					Class = "TextBoxBorder",
					CornerType = DevComponents.DotNetBar.eCornerType.Square
				},
				ButtonCustom = {
					Visible = true,
				},
				ButtonCustom2 = {
					Visible = false,
					Image = Resources.X2
				},
				Name = name,
			};
			return textBox;
		}

		/// <summary>
		/// Builds one node per ECU with exactly three children: 0 Active, 1 DBC file and 2
		/// Seed-and-key file. clearDbcFile_Click and UpdateHighlighter rely on this order. The
		/// internal lists are filled as copies, so the caller's lists stay untouched until the
		/// dialog is confirmed.
		/// </summary>
		private void FillEcuTree() {
			int count = m_EcuActiveFlags.Count;
			for (int i = 0; i < count; i++) {
				m_InternalEcuActiveFlags.Add(m_EcuActiveFlags[i]);
				m_InternalEcuDbcFileNames.Add(m_EcuDbcFileNames[i]);
				m_InternalEcuSkbFileNames.Add(m_EcuSkbFileNames[i]);

				// Root captions number ECUs from 0, the same index used in the cell names.
				Node node = new Node(string.Format(frmDialogCanBusSettings_Resources.ECU_0, i));
				advTree1.Nodes.Add(node);
				node.Expanded = true;

				node.Cells.Add(new Cell());
				Node activeNode = new Node(frmDialogCanBusSettings_Resources.Active);
				node.Nodes.Add(activeNode);
				Cell cell = new Cell();
				activeNode.Cells.Add(cell);
				cell.Name = string.Format("{0}{1}", ACTIVE_CONTROL_BASE_NAME, i);
				cell.CheckBoxVisible = true;
				cell.Checked = m_EcuActiveFlags[i];

				Node dbcNode = new Node(frmDialogCanBusSettings_Resources.DBC_file);
				node.Nodes.Add(dbcNode);
				// The original path is kept on the node so that highlighting can tell a kept file
				// from a newly chosen one.
				dbcNode.Tag = m_EcuDbcFileNames[i]; // pre-selection value
				cell = new Cell();
				dbcNode.Cells.Add(cell);
				cell.Name = string.Format("{0}{1}", DBC_CONTROL_BASE_NAME, i);
				TextBoxX dbcTextBox = CreateTextBox(cell.Name);
				// The text is assigned before TextChanged is hooked, so building the tree raises
				// no list or highlight updates for the initial paths.
				dbcTextBox.Text = m_EcuDbcFileNames[i];
				// Only the DBC box gets the clear button. Clearing it clears the SKB box too.
				dbcTextBox.ButtonCustom2.Visible = true;
				dbcTextBox.ButtonCustomClick += openDbcFile_Click;
				dbcTextBox.ButtonCustom2Click += clearDbcFile_Click;
				dbcTextBox.TextChanged += openDbcFile_TextChanged;
				// The text box points to its node so that UpdateHighlighter can find the sibling
				// DBC or SKB node.
				dbcTextBox.Tag = dbcNode;
				cell.HostedControl = dbcTextBox;

				Node skbNode = new Node(frmDialogCanBusSettings_Resources.Seed_and_key_binary_file);
				node.Nodes.Add(skbNode);
				skbNode.Tag = m_EcuSkbFileNames[i]; // pre-selection value
				cell = new Cell();
				skbNode.Cells.Add(cell);
				cell.Name = string.Format("{0}{1}", SKB_CONTROL_BASE_NAME, i);
				TextBoxX skbTextBox = CreateTextBox(cell.Name);
				skbTextBox.Text = m_EcuSkbFileNames[i];
				skbTextBox.ButtonCustomClick += openSkbFile_Click;
				skbTextBox.TextChanged += openSkbFile_TextChanged;
				skbTextBox.Tag = skbNode;
				cell.HostedControl = skbTextBox;
			}
			// Counts the usable DBC paths once all ECUs exist, which sets the grid's initial
			// enabled state.
			HandleEcuInUseCount();
		}

		/// <summary>
		/// Only active ECUs are checked. An active ECU needs a DBC file. A newly chosen DBC or SKB
		/// file must exist, an empty SKB is accepted, and unchanged original paths are not checked
		/// on disk. The first failure shows a message and returns false.
		/// </summary>
		private bool ValidateEcuSettings() {
			// Reset on each call, because a close attempt may be repeated after a failure.
			m_IsEcuSettingsOnly = false;
			// Returns at the first failing ECU, so a later ECU's problem is reported only after
			// earlier ones are fixed.
			for (int i = 0; i < m_EcuCount; i++) {
				if (!m_InternalEcuActiveFlags[i]) {
					// ECU is not in use, no cross-check here
					continue;
				}
				// ECU is in use
				string dbc = m_InternalEcuDbcFileNames[i];
				string skb = m_InternalEcuSkbFileNames[i];
				if (string.IsNullOrEmpty(dbc)) {
					// The log gets the English text. Resetting the culture to null makes the
					// message box use the UI language again.
					frmDialogCanBusSettings_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Warning, 0, frmDialogCanBusSettings_Resources.For_active_CCP__XCP_settings_a_CAN_DBC_file_must_be_given);
					frmDialogCanBusSettings_Resources.Culture = null;

					CUtil.ShowMsgBox(frmDialogCanBusSettings_Resources.For_active_CCP__XCP_settings_a_CAN_DBC_file_must_be_given,
						frmDialogCanBusSettings_Resources.CAN_Bus_settings, eMsgBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				// An unchanged DBC path is taken as the existing configuration. The dialog then
				// reports IsEcuSettingsOnly to the caller.
				if (dbc != m_EcuDbcFileNames[i]) {
					// check here, if a DBC file was provided by user
					if (!File.Exists(dbc)) {
						frmDialogCanBusSettings_Resources.Culture = CUtil.English;
						// The log call passes the path as a separate argument, while the message
						// box formats it into the text first.
						CUtil.WriteLog(CUtil.eTraceType.Warning, 0, frmDialogCanBusSettings_Resources.The_given_CAN_DBC_file_does_not_existbr0, m_InternalEcuDbcFileNames[i]);
						frmDialogCanBusSettings_Resources.Culture = null;

						CUtil.ShowMsgBox(string.Format(frmDialogCanBusSettings_Resources.The_given_CAN_DBC_file_does_not_existbr0, m_InternalEcuDbcFileNames[i]),
							frmDialogCanBusSettings_Resources.CAN_Bus_settings, eMsgBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
				} else {
					// DBC is the original one, active flag is the only modification.
					m_IsEcuSettingsOnly = true;
				}
				if (!string.IsNullOrEmpty(dbc)) {
					if (skb != m_EcuSkbFileNames[i]) {
						// check here, if a SKB file was provided by user
						if (!string.IsNullOrEmpty(skb) && !File.Exists(skb)) { // empty SKB is allowed
							frmDialogCanBusSettings_Resources.Culture = CUtil.English;
							CUtil.WriteLog(CUtil.eTraceType.Warning, 0, frmDialogCanBusSettings_Resources.The_given_seed_and_key_binary_file_does_not_existbr0, m_InternalEcuSkbFileNames[i]);
							frmDialogCanBusSettings_Resources.Culture = null;

							CUtil.ShowMsgBox(string.Format(frmDialogCanBusSettings_Resources.The_given_seed_and_key_binary_file_does_not_existbr0, m_InternalEcuSkbFileNames[i]),
								frmDialogCanBusSettings_Resources.CAN_Bus_settings, eMsgBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Entry point for one changed box. It finds the partner box through the node tags and
		/// re-evaluates both, always passing the DBC box first.
		/// </summary>
		private void UpdateHighlighter(TextBoxX textBox, bool isEcuActive) {
			if (textBox == null) {
				return;
			}
			bool isDbc = textBox.Name.StartsWith(DBC_CONTROL_BASE_NAME, StringComparison.OrdinalIgnoreCase);
			// The box's Tag holds its own node. For an SKB box this is the SKB node, despite the
			// variable name.
			Node dbcNode = textBox.Tag as Node;
			// The SKB node always follows the DBC node, so each box finds its partner through the
			// sibling link.
			Node skbNode = isDbc ? dbcNode.NextNode : dbcNode.PrevNode;
			// Cells[1] is the cell that FillEcuTree added to host the text box.
			TextBoxX skbTextBox = skbNode.Cells[1].HostedControl as TextBoxX;
			// A missing original path is treated as empty, so the comparisons below never see
			// null.
			string dbcOrgText = dbcNode.Tag as string ?? string.Empty;
			string skbOrgText = skbNode.Tag as string ?? string.Empty;

			if (isDbc) {
				UpdateHighlighters(textBox, skbTextBox, dbcOrgText, skbOrgText, isEcuActive);
			} else {
				// For an SKB sender the roles swap: skbTextBox and skbOrgText then hold the DBC
				// box and its original, so the call still passes the DBC side first.
				UpdateHighlighters(skbTextBox, textBox, skbOrgText, dbcOrgText, isEcuActive);
			}
		}

		/// <summary>
		/// A kept original is a warning (yellow) when the active flag changed or the partner file
		/// exists. A DBC is an error when it is empty but an SKB is set or the ECU is active, or
		/// when a new path does not exist. An SKB is only ever flagged as kept, or as not found
		/// when new.
		/// </summary>
		private void UpdateHighlighters(TextBoxX dbcTextBox, TextBoxX skuTextBox, string dbcOrgText, string skuOrgText, bool isEcuActive) {
			// The index is read from the DBC box name, which is why both callers pass the DBC box
			// first.
			int itemIndex = GetIndexFromTextBox(dbcTextBox.Name);
			// Compared with the caller's original flag, not the internal copy, so toggling twice
			// clears the change.
			bool isActiveModified = isEcuActive != m_EcuActiveFlags[itemIndex];
			bool isDbcEmpty = string.IsNullOrEmpty(dbcTextBox.Text);
			bool isSkbEmpty = string.IsNullOrEmpty(skuTextBox.Text);
			bool wasDbcEmpty = string.IsNullOrEmpty(dbcOrgText);
			bool wasSkbEmpty = string.IsNullOrEmpty(skuOrgText);
			// Path comparison ignores case, as Windows paths do.
			bool keepingOriginalDbc = (!isDbcEmpty && !wasDbcEmpty && dbcOrgText.Equals(dbcTextBox.Text, StringComparison.OrdinalIgnoreCase));
			bool keepingOriginalSkb = (!isSkbEmpty && !wasSkbEmpty && skuOrgText.Equals(skuTextBox.Text, StringComparison.OrdinalIgnoreCase));
			// Existence is checked on each call, so highlights follow files that appear on or
			// vanish from the disk between edits.
			bool dbcFileExists = (!isDbcEmpty && File.Exists(dbcTextBox.Text));
			bool skbFileExists = (!isSkbEmpty && File.Exists(skuTextBox.Text));
			eHighlightType dbcHightType = eHighlightType.None;
			eHighlightType skbHightType = eHighlightType.None;

			// Example: an active ECU keeps its original DBC, the SKB is empty and the flag is
			// unchanged. The first test fails on both conditions, the DBC is not empty and not
			// new, so it gets None. Unchecking Active makes isActiveModified true, which gives
			// KeepingOriginal.
			if (keepingOriginalDbc && (isActiveModified || skbFileExists)) {
				dbcHightType = eHighlightType.KeepingOriginal;
			} else if (isDbcEmpty && (!isSkbEmpty || isEcuActive)) {
				dbcHightType = eHighlightType.ProvideFile;
			} else if (!isDbcEmpty && !keepingOriginalDbc && !dbcFileExists) {
				dbcHightType = eHighlightType.FileNotFound;
			}
			UpdateHighlighter(dbcTextBox, dbcHightType);

			if (keepingOriginalSkb && (isActiveModified || dbcFileExists)) {
				skbHightType = eHighlightType.KeepingOriginal;
			} else if (!isSkbEmpty && !keepingOriginalSkb && !skbFileExists) {
				skbHightType = eHighlightType.FileNotFound;
			}
			UpdateHighlighter(skuTextBox, skbHightType);
		}

		/// <summary>
		/// Maps a highlight type to one of the two providers with its resource message.
		/// </summary>
		private void UpdateHighlighter(TextBoxX textBox, eHighlightType highlightType) {
			bool isWarning = false;
			bool isError = false;
			string message = string.Empty;

			// None matches no case, so both flags stay false and both providers are cleared below.
			switch (highlightType) {
			case eHighlightType.KeepingOriginal:
				isWarning = true;
				message = frmDialogCanBusSettings_Resources.Keeping_original_data;
				break;
			case eHighlightType.ProvideFile:
				isError = true;
				message = frmDialogCanBusSettings_Resources.Please_provide_a_file_name;
				break;
			case eHighlightType.FileNotFound:
				isError = true;
				message = frmDialogCanBusSettings_Resources.File_not_found;
				break;
			}
			// Only one provider shows at a time. Both set BackColor, so the other is cleared first
			// and the last call decides the colour.
			if (isWarning) {
				SetErrorHighlight(textBox, null);
				SetWarningHighlight(textBox, message);
			} else if (isError) {
				SetWarningHighlight(textBox, null);
				SetErrorHighlight(textBox, message);
			} else {
				SetWarningHighlight(textBox, null);
				SetErrorHighlight(textBox, null);
			}
		}

		/// <summary>
		/// Shared by the bit rate combo, the numeric boxes and the ECU file boxes. FormClosing
		/// reads errorProvider1 only for the combo and the numeric boxes; ECU file errors are shown
		/// only, and ValidateEcuSettings decides for them.
		/// </summary>
		private void SetErrorHighlight(Control control, string errorMessage) {
			if (control == null) {
				return;
			}
			// An empty message restores the window colour and clears the error icon.
			Color bgColor = string.IsNullOrEmpty(errorMessage) ? Color.FromKnownColor(KnownColor.Window) : Color.Orange;
			control.BackColor = bgColor;

			// An empty or null message clears the provider's icon for this control.
			errorProvider1.SetError(control, errorMessage);
			if (!string.IsNullOrEmpty(errorMessage)) {
				errorProvider1.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
			}
		}

		/// <summary>
		/// Same as SetErrorHighlight, but in yellow through warningProvider. FormClosing never
		/// reads warningProvider, so a warning does not block closing.
		/// </summary>
		private void SetWarningHighlight(Control control, string errorMessage) {
			if (control == null) {
				return;
			}
			Color bgColor = string.IsNullOrEmpty(errorMessage) ? Color.FromKnownColor(KnownColor.Window) : Color.Yellow;
			control.BackColor = bgColor;

			warningProvider.SetError(control, errorMessage);
			if (!string.IsNullOrEmpty(errorMessage)) {
				warningProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
			}
		}

		/// <summary>
		/// checkedNode is the Active child. Its next sibling is the DBC node, by the child order
		/// set in FillEcuTree.
		/// </summary>
		private void HandleActiveCheckedChanged(Node checkedNode, bool isActiveChecked) {
			Node dbcNode = checkedNode.NextNode;
			// Guards against a checked cell with no following DBC node.
			if (dbcNode == null) {
				return;
			}
			TextBoxX textBox = dbcNode.Cells[1].HostedControl as TextBoxX;
			// Starting from the DBC box makes UpdateHighlighter re-evaluate both file boxes of
			// this ECU.
			UpdateHighlighter(textBox, isActiveChecked);
		}

		/// <summary>
		/// Counts ECUs with a usable DBC file, whether or not they are active. A usable file is
		/// either the original path or a file that exists. The standard property grid stays
		/// disabled while any such ECU exists.
		/// </summary>
		private void HandleEcuInUseCount() {
			// file name must be the original one or the DBC file must exist
			m_EcuInUseCount = 0;
			// Loops over the internal list and reads the caller's list at the same index for the
			// original path.
			for (int i = 0; i < m_InternalEcuDbcFileNames.Count; i++) {
				if (string.IsNullOrEmpty(m_InternalEcuDbcFileNames[i])) {
					continue;
				}
				// An original path counts even if the file has since been removed from disk; a new
				// path counts only once the file exists.
				if (m_InternalEcuDbcFileNames[i] != m_EcuDbcFileNames[i] && !File.Exists(m_InternalEcuDbcFileNames[i])) {
					continue;
				}
				m_EcuInUseCount++;
			}
			propertyGrid1.Enabled = m_EcuInUseCount == 0;
		}

		/// <summary>
		/// Reads the trailing number of a control or cell name, such as "txtDbc12" giving 12. The
		/// index ties each tree cell and text box to a slot of the per-ECU lists. The scan starts
		/// at the second-last character, so the last character is taken as a digit. It returns -1
		/// when the digits cannot be parsed or when no non-digit character precedes them.
		/// </summary>
		private static int GetIndexFromTextBox(string text) {
			// Trace for "cbActive12": the scan starts at '1' (index 8), moves to 'e' (index 7),
			// which is not a digit, and parses "12".
			int itemIndex = -1;
			// Walk backwards to the first non-digit, so that indices of two or more digits are
			// read whole.
			for (int i = text.Length - 2; i >= 0; i--) {
				// digit back, because number string may be longer than one
				if (!char.IsDigit(text[i])) {
					if (int.TryParse(text.Substring(i + 1), out itemIndex)) {
						break;
					}
					// For "txtDbc", the scan stops at 'b', tries to parse "c", fails, and returns
					// -1.
					itemIndex = -1;
					break;
				}
			}
			return itemIndex;
		}
		#endregion // Helper functions
		#region //  ------

		#region Component designer generated variables ------
		/// <summary>
		/// The designer container owns the providers, tab items and tooltip created with it.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-generated construction. It creates the controls, places the parameter controls
		/// in the table by column and row, and wires the handlers used above. The detailed timing
		/// labels span three columns and are right-aligned. Only the bit rate combo and the numeric
		/// boxes get Validating handlers. The tab order is standard, ECU, then error mode.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogCanBusSettings));
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabpnlStandard = new DevComponents.DotNetBar.TabControlPanel();
            this.btnCollapseAll = new DevComponents.DotNetBar.ButtonX();
            this.btnExpandAll = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.tabStandard = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabpnlErrorMode = new DevComponents.DotNetBar.TabControlPanel();
            this.btnCollapseAllErrorMode = new DevComponents.DotNetBar.ButtonX();
            this.btnExpandAllErrorMode = new DevComponents.DotNetBar.ButtonX();
            this.propertyGrid2 = new System.Windows.Forms.PropertyGrid();
            this.label4 = new System.Windows.Forms.Label();
            this.tabErrorMode = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabpnlECU = new DevComponents.DotNetBar.TabControlPanel();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.tabECU = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlCanBusParameters = new System.Windows.Forms.TableLayoutPanel();
            this.btnShowHideBitTimings = new DevComponents.DotNetBar.ButtonX();
            this.lblHeader = new DevComponents.DotNetBar.LabelX();
            this.lblBitRate = new DevComponents.DotNetBar.LabelX();
            this.lblActiveBitRate = new DevComponents.DotNetBar.LabelX();
            this.tbxActiveBitRate = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveSamplePointRatio = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveSjw = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblActiveSamplePointRatio = new DevComponents.DotNetBar.LabelX();
            this.lblActiveSjw = new DevComponents.DotNetBar.LabelX();
            this.tbxSupplyVoltage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblSamplePointRatio = new DevComponents.DotNetBar.LabelX();
            this.lblSjw = new DevComponents.DotNetBar.LabelX();
            this.lblSupplyVoltage = new DevComponents.DotNetBar.LabelX();
            this.tbxSamplePointRatio = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxSjw = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblBitRateFD = new DevComponents.DotNetBar.LabelX();
            this.lblSamplePointRatioFD = new DevComponents.DotNetBar.LabelX();
            this.lblSjwFD = new DevComponents.DotNetBar.LabelX();
            this.lblActiveBitRateFD = new DevComponents.DotNetBar.LabelX();
            this.cboBitRateFD = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblActiveSamplePointRatioFD = new DevComponents.DotNetBar.LabelX();
            this.lblActiveSjwFD = new DevComponents.DotNetBar.LabelX();
            this.tbxSamplePointRatioFD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxSjwFD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveBitRateFD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveSamplePointRatioFD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveSjwFD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cboBitRate = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblHeaderFD = new DevComponents.DotNetBar.LabelX();
            this.lblHeaderGeneral = new DevComponents.DotNetBar.LabelX();
            this.tbxActivePrescaler = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveTimeQuantum = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveSeg1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveSeg2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblActiveSeg1 = new DevComponents.DotNetBar.LabelX();
            this.lblActiveSeg2 = new DevComponents.DotNetBar.LabelX();
            this.lblActiveTimeQuantum = new DevComponents.DotNetBar.LabelX();
            this.lblActivePrescaler = new DevComponents.DotNetBar.LabelX();
            this.lblActivePrescalerFD = new DevComponents.DotNetBar.LabelX();
            this.lblActiveTimeQuantumFD = new DevComponents.DotNetBar.LabelX();
            this.lblActiveSeg1FD = new DevComponents.DotNetBar.LabelX();
            this.lblActiveSeg2FD = new DevComponents.DotNetBar.LabelX();
            this.tbxActivePrescalerFD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveTimeQuantumFD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveSeg1FD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxActiveSeg2FD = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblListenOnly = new DevComponents.DotNetBar.LabelX();
            this.lblTermination = new DevComponents.DotNetBar.LabelX();
            this.lblCANFDprotocolISOactive = new DevComponents.DotNetBar.LabelX();
            this.cbListenOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbTermination = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCANFDprotocolISOactive = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblInfo = new DevComponents.DotNetBar.LabelX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.node1 = new DevComponents.AdvTree.Node();
            this.openDbcFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openSkbFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabpnlStandard.SuspendLayout();
            this.tabpnlErrorMode.SuspendLayout();
            this.tabpnlECU.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.pnlCanBusParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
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
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Controls.Add(this.pnlCanBusParameters);
            this.panel2.Controls.Add(this.lblInfo);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.tabpnlStandard);
            this.tabControl1.Controls.Add(this.tabpnlErrorMode);
            this.tabControl1.Controls.Add(this.tabpnlECU);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 1;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabStandard);
            this.tabControl1.Tabs.Add(this.tabECU);
            this.tabControl1.Tabs.Add(this.tabErrorMode);
            // 
            // tabpnlStandard
            // 
            this.tabpnlStandard.Controls.Add(this.btnCollapseAll);
            this.tabpnlStandard.Controls.Add(this.btnExpandAll);
            this.tabpnlStandard.Controls.Add(this.label2);
            this.tabpnlStandard.Controls.Add(this.propertyGrid1);
            resources.ApplyResources(this.tabpnlStandard, "tabpnlStandard");
            this.tabpnlStandard.Name = "tabpnlStandard";
            this.tabpnlStandard.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabpnlStandard.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabpnlStandard.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabpnlStandard.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabpnlStandard.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabpnlStandard.Style.GradientAngle = 90;
            this.tabpnlStandard.TabItem = this.tabStandard;
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.btnExpandAll, "btnExpandAll");
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            // 
            // tabStandard
            // 
            this.tabStandard.AttachedControl = this.tabpnlStandard;
            this.tabStandard.Name = "tabStandard";
            resources.ApplyResources(this.tabStandard, "tabStandard");
            // 
            // tabpnlErrorMode
            // 
            this.tabpnlErrorMode.Controls.Add(this.btnCollapseAllErrorMode);
            this.tabpnlErrorMode.Controls.Add(this.btnExpandAllErrorMode);
            this.tabpnlErrorMode.Controls.Add(this.propertyGrid2);
            this.tabpnlErrorMode.Controls.Add(this.label4);
            resources.ApplyResources(this.tabpnlErrorMode, "tabpnlErrorMode");
            this.tabpnlErrorMode.Name = "tabpnlErrorMode";
            this.tabpnlErrorMode.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabpnlErrorMode.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabpnlErrorMode.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabpnlErrorMode.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabpnlErrorMode.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabpnlErrorMode.Style.GradientAngle = 90;
            this.tabpnlErrorMode.TabItem = this.tabErrorMode;
            // 
            // btnCollapseAllErrorMode
            // 
            this.btnCollapseAllErrorMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCollapseAllErrorMode.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.btnCollapseAllErrorMode, "btnCollapseAllErrorMode");
            this.btnCollapseAllErrorMode.Name = "btnCollapseAllErrorMode";
            this.btnCollapseAllErrorMode.Click += new System.EventHandler(this.btnCollapseAllErrorMode_Click);
            // 
            // btnExpandAllErrorMode
            // 
            this.btnExpandAllErrorMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExpandAllErrorMode.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.btnExpandAllErrorMode, "btnExpandAllErrorMode");
            this.btnExpandAllErrorMode.Name = "btnExpandAllErrorMode";
            this.btnExpandAllErrorMode.Click += new System.EventHandler(this.btnExpandAllErrorMode_Click);
            // 
            // propertyGrid2
            // 
            resources.ApplyResources(this.propertyGrid2, "propertyGrid2");
            this.propertyGrid2.Name = "propertyGrid2";
            this.propertyGrid2.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid2_PropertyValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // tabErrorMode
            // 
            this.tabErrorMode.AttachedControl = this.tabpnlErrorMode;
            this.tabErrorMode.Name = "tabErrorMode";
            resources.ApplyResources(this.tabErrorMode, "tabErrorMode");
            // 
            // tabpnlECU
            // 
            this.tabpnlECU.Controls.Add(this.advTree1);
            resources.ApplyResources(this.tabpnlECU, "tabpnlECU");
            this.tabpnlECU.Name = "tabpnlECU";
            this.tabpnlECU.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabpnlECU.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabpnlECU.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabpnlECU.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabpnlECU.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabpnlECU.Style.GradientAngle = 90;
            this.tabpnlECU.TabItem = this.tabECU;
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            resources.ApplyResources(this.advTree1, "advTree1");
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Columns.Add(this.columnHeader1);
            this.advTree1.Columns.Add(this.columnHeader2);
            this.advTree1.DragDropEnabled = false;
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree1.Name = "advTree1";
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.SelectionBox = false;
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.advTree1_AfterCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Editable = false;
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.SortingEnabled = false;
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            this.columnHeader1.Width.Absolute = 150;
            this.columnHeader1.Width.AutoSize = true;
            this.columnHeader1.Width.AutoSizeMinHeader = true;
            // 
            // columnHeader2
            // 
            this.columnHeader2.MinimumWidth = 50;
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.SortingEnabled = false;
            this.columnHeader2.StretchToFill = true;
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tabECU
            // 
            this.tabECU.AttachedControl = this.tabpnlECU;
            this.tabECU.Name = "tabECU";
            resources.ApplyResources(this.tabECU, "tabECU");
            // 
            // pnlCanBusParameters
            // 
            resources.ApplyResources(this.pnlCanBusParameters, "pnlCanBusParameters");
            this.pnlCanBusParameters.Controls.Add(this.btnShowHideBitTimings, 2, 0);
            this.pnlCanBusParameters.Controls.Add(this.lblHeader, 0, 0);
            this.pnlCanBusParameters.Controls.Add(this.lblBitRate, 0, 1);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveBitRate, 2, 1);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveBitRate, 3, 1);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveSamplePointRatio, 3, 2);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveSjw, 3, 3);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveSamplePointRatio, 2, 2);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveSjw, 2, 3);
            this.pnlCanBusParameters.Controls.Add(this.tbxSupplyVoltage, 1, 9);
            this.pnlCanBusParameters.Controls.Add(this.lblSamplePointRatio, 0, 2);
            this.pnlCanBusParameters.Controls.Add(this.lblSjw, 0, 3);
            this.pnlCanBusParameters.Controls.Add(this.lblSupplyVoltage, 0, 9);
            this.pnlCanBusParameters.Controls.Add(this.tbxSamplePointRatio, 1, 2);
            this.pnlCanBusParameters.Controls.Add(this.tbxSjw, 1, 3);
            this.pnlCanBusParameters.Controls.Add(this.lblBitRateFD, 4, 1);
            this.pnlCanBusParameters.Controls.Add(this.lblSamplePointRatioFD, 4, 2);
            this.pnlCanBusParameters.Controls.Add(this.lblSjwFD, 4, 3);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveBitRateFD, 6, 1);
            this.pnlCanBusParameters.Controls.Add(this.cboBitRateFD, 5, 1);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveSamplePointRatioFD, 6, 2);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveSjwFD, 6, 3);
            this.pnlCanBusParameters.Controls.Add(this.tbxSamplePointRatioFD, 5, 2);
            this.pnlCanBusParameters.Controls.Add(this.tbxSjwFD, 5, 3);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveBitRateFD, 7, 1);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveSamplePointRatioFD, 7, 2);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveSjwFD, 7, 3);
            this.pnlCanBusParameters.Controls.Add(this.cboBitRate, 1, 1);
            this.pnlCanBusParameters.Controls.Add(this.lblHeaderFD, 4, 0);
            this.pnlCanBusParameters.Controls.Add(this.lblHeaderGeneral, 0, 8);
            this.pnlCanBusParameters.Controls.Add(this.tbxActivePrescaler, 3, 4);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveTimeQuantum, 3, 5);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveSeg1, 3, 6);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveSeg2, 3, 7);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveSeg1, 0, 6);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveSeg2, 0, 7);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveTimeQuantum, 0, 5);
            this.pnlCanBusParameters.Controls.Add(this.lblActivePrescaler, 0, 4);
            this.pnlCanBusParameters.Controls.Add(this.lblActivePrescalerFD, 4, 4);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveTimeQuantumFD, 4, 5);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveSeg1FD, 4, 6);
            this.pnlCanBusParameters.Controls.Add(this.lblActiveSeg2FD, 4, 7);
            this.pnlCanBusParameters.Controls.Add(this.tbxActivePrescalerFD, 7, 4);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveTimeQuantumFD, 7, 5);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveSeg1FD, 7, 6);
            this.pnlCanBusParameters.Controls.Add(this.tbxActiveSeg2FD, 7, 7);
            this.pnlCanBusParameters.Controls.Add(this.lblListenOnly, 0, 12);
            this.pnlCanBusParameters.Controls.Add(this.lblTermination, 0, 11);
            this.pnlCanBusParameters.Controls.Add(this.lblCANFDprotocolISOactive, 0, 10);
            this.pnlCanBusParameters.Controls.Add(this.cbListenOnly, 1, 12);
            this.pnlCanBusParameters.Controls.Add(this.cbTermination, 1, 11);
            this.pnlCanBusParameters.Controls.Add(this.cbCANFDprotocolISOactive, 1, 10);
            this.pnlCanBusParameters.Name = "pnlCanBusParameters";
            // 
            // btnShowHideBitTimings
            // 
            this.btnShowHideBitTimings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShowHideBitTimings.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.pnlCanBusParameters.SetColumnSpan(this.btnShowHideBitTimings, 2);
            resources.ApplyResources(this.btnShowHideBitTimings, "btnShowHideBitTimings");
            this.btnShowHideBitTimings.Name = "btnShowHideBitTimings";
            this.btnShowHideBitTimings.Click += new System.EventHandler(this.btnShowHideBitTimings_Click);
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblHeader, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblBitRate
            // 
            resources.ApplyResources(this.lblBitRate, "lblBitRate");
            this.lblBitRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBitRate.Name = "lblBitRate";
            this.lblBitRate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblActiveBitRate
            // 
            this.lblActiveBitRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblActiveBitRate, "lblActiveBitRate");
            this.lblActiveBitRate.Name = "lblActiveBitRate";
            this.lblActiveBitRate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // tbxActiveBitRate
            // 
            resources.ApplyResources(this.tbxActiveBitRate, "tbxActiveBitRate");
            this.tbxActiveBitRate.Border.Class = "TextBoxBorder";
            this.tbxActiveBitRate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveBitRate.Name = "tbxActiveBitRate";
            this.tbxActiveBitRate.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveBitRate, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveBitRate.SuperTooltip"), resources.GetString("tbxActiveBitRate.SuperTooltip1"), resources.GetString("tbxActiveBitRate.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveBitRate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveBitRate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveBitRate.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveBitRate.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveBitRate.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveBitRate.SuperTooltip8")))));
            // 
            // tbxActiveSamplePointRatio
            // 
            resources.ApplyResources(this.tbxActiveSamplePointRatio, "tbxActiveSamplePointRatio");
            this.tbxActiveSamplePointRatio.Border.Class = "TextBoxBorder";
            this.tbxActiveSamplePointRatio.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveSamplePointRatio.Name = "tbxActiveSamplePointRatio";
            this.tbxActiveSamplePointRatio.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveSamplePointRatio, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveSamplePointRatio.SuperTooltip"), resources.GetString("tbxActiveSamplePointRatio.SuperTooltip1"), resources.GetString("tbxActiveSamplePointRatio.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveSamplePointRatio.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveSamplePointRatio.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveSamplePointRatio.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveSamplePointRatio.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveSamplePointRatio.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveSamplePointRatio.SuperTooltip8")))));
            // 
            // tbxActiveSjw
            // 
            resources.ApplyResources(this.tbxActiveSjw, "tbxActiveSjw");
            this.tbxActiveSjw.Border.Class = "TextBoxBorder";
            this.tbxActiveSjw.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveSjw.Name = "tbxActiveSjw";
            this.tbxActiveSjw.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveSjw, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveSjw.SuperTooltip"), resources.GetString("tbxActiveSjw.SuperTooltip1"), resources.GetString("tbxActiveSjw.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveSjw.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveSjw.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveSjw.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveSjw.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveSjw.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveSjw.SuperTooltip8")))));
            // 
            // lblActiveSamplePointRatio
            // 
            this.lblActiveSamplePointRatio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblActiveSamplePointRatio, "lblActiveSamplePointRatio");
            this.lblActiveSamplePointRatio.Name = "lblActiveSamplePointRatio";
            this.lblActiveSamplePointRatio.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblActiveSjw
            // 
            this.lblActiveSjw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblActiveSjw, "lblActiveSjw");
            this.lblActiveSjw.Name = "lblActiveSjw";
            this.lblActiveSjw.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // tbxSupplyVoltage
            // 
            resources.ApplyResources(this.tbxSupplyVoltage, "tbxSupplyVoltage");
            this.tbxSupplyVoltage.Border.Class = "TextBoxBorder";
            this.tbxSupplyVoltage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSupplyVoltage.Name = "tbxSupplyVoltage";
            superTooltip1.SetSuperTooltip(this.tbxSupplyVoltage, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxSupplyVoltage.SuperTooltip"), resources.GetString("tbxSupplyVoltage.SuperTooltip1"), resources.GetString("tbxSupplyVoltage.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxSupplyVoltage.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxSupplyVoltage.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxSupplyVoltage.SuperTooltip5"))), ((bool)(resources.GetObject("tbxSupplyVoltage.SuperTooltip6"))), ((bool)(resources.GetObject("tbxSupplyVoltage.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxSupplyVoltage.SuperTooltip8")))));
            this.tbxSupplyVoltage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxDouble_KeyPress);
            this.tbxSupplyVoltage.Validating += new System.ComponentModel.CancelEventHandler(this.tbxDouble_Validating);
            // 
            // lblSamplePointRatio
            // 
            this.lblSamplePointRatio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSamplePointRatio, "lblSamplePointRatio");
            this.lblSamplePointRatio.Name = "lblSamplePointRatio";
            this.lblSamplePointRatio.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblSjw
            // 
            this.lblSjw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSjw, "lblSjw");
            this.lblSjw.Name = "lblSjw";
            this.lblSjw.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblSupplyVoltage
            // 
            this.lblSupplyVoltage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSupplyVoltage, "lblSupplyVoltage");
            this.lblSupplyVoltage.Name = "lblSupplyVoltage";
            this.lblSupplyVoltage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // tbxSamplePointRatio
            // 
            resources.ApplyResources(this.tbxSamplePointRatio, "tbxSamplePointRatio");
            this.tbxSamplePointRatio.Border.Class = "TextBoxBorder";
            this.tbxSamplePointRatio.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSamplePointRatio.Name = "tbxSamplePointRatio";
            superTooltip1.SetSuperTooltip(this.tbxSamplePointRatio, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxSamplePointRatio.SuperTooltip"), resources.GetString("tbxSamplePointRatio.SuperTooltip1"), resources.GetString("tbxSamplePointRatio.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxSamplePointRatio.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxSamplePointRatio.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxSamplePointRatio.SuperTooltip5"))), ((bool)(resources.GetObject("tbxSamplePointRatio.SuperTooltip6"))), ((bool)(resources.GetObject("tbxSamplePointRatio.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxSamplePointRatio.SuperTooltip8")))));
            this.tbxSamplePointRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxDouble_KeyPress);
            this.tbxSamplePointRatio.Validating += new System.ComponentModel.CancelEventHandler(this.tbxDouble_Validating);
            // 
            // tbxSjw
            // 
            resources.ApplyResources(this.tbxSjw, "tbxSjw");
            this.tbxSjw.Border.Class = "TextBoxBorder";
            this.tbxSjw.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSjw.Name = "tbxSjw";
            superTooltip1.SetSuperTooltip(this.tbxSjw, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxSjw.SuperTooltip"), resources.GetString("tbxSjw.SuperTooltip1"), resources.GetString("tbxSjw.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxSjw.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxSjw.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxSjw.SuperTooltip5"))), ((bool)(resources.GetObject("tbxSjw.SuperTooltip6"))), ((bool)(resources.GetObject("tbxSjw.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxSjw.SuperTooltip8")))));
            this.tbxSjw.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxInteger_KeyPress);
            this.tbxSjw.Validating += new System.ComponentModel.CancelEventHandler(this.tbxInteger_Validating);
            // 
            // lblBitRateFD
            // 
            resources.ApplyResources(this.lblBitRateFD, "lblBitRateFD");
            this.lblBitRateFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBitRateFD.Name = "lblBitRateFD";
            this.lblBitRateFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblSamplePointRatioFD
            // 
            resources.ApplyResources(this.lblSamplePointRatioFD, "lblSamplePointRatioFD");
            this.lblSamplePointRatioFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSamplePointRatioFD.Name = "lblSamplePointRatioFD";
            this.lblSamplePointRatioFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblSjwFD
            // 
            resources.ApplyResources(this.lblSjwFD, "lblSjwFD");
            this.lblSjwFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSjwFD.Name = "lblSjwFD";
            this.lblSjwFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblActiveBitRateFD
            // 
            resources.ApplyResources(this.lblActiveBitRateFD, "lblActiveBitRateFD");
            this.lblActiveBitRateFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActiveBitRateFD.Name = "lblActiveBitRateFD";
            this.lblActiveBitRateFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cboBitRateFD
            // 
            resources.ApplyResources(this.cboBitRateFD, "cboBitRateFD");
            this.cboBitRateFD.DisplayMember = "Text";
            this.cboBitRateFD.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBitRateFD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBitRateFD.Name = "cboBitRateFD";
            this.cboBitRateFD.PreventEnterBeep = true;
            this.cboBitRateFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            superTooltip1.SetSuperTooltip(this.cboBitRateFD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cboBitRateFD.SuperTooltip"), resources.GetString("cboBitRateFD.SuperTooltip1"), resources.GetString("cboBitRateFD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cboBitRateFD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cboBitRateFD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cboBitRateFD.SuperTooltip5"))), ((bool)(resources.GetObject("cboBitRateFD.SuperTooltip6"))), ((bool)(resources.GetObject("cboBitRateFD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cboBitRateFD.SuperTooltip8")))));
            // 
            // lblActiveSamplePointRatioFD
            // 
            resources.ApplyResources(this.lblActiveSamplePointRatioFD, "lblActiveSamplePointRatioFD");
            this.lblActiveSamplePointRatioFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActiveSamplePointRatioFD.Name = "lblActiveSamplePointRatioFD";
            this.lblActiveSamplePointRatioFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblActiveSjwFD
            // 
            resources.ApplyResources(this.lblActiveSjwFD, "lblActiveSjwFD");
            this.lblActiveSjwFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActiveSjwFD.Name = "lblActiveSjwFD";
            this.lblActiveSjwFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // tbxSamplePointRatioFD
            // 
            resources.ApplyResources(this.tbxSamplePointRatioFD, "tbxSamplePointRatioFD");
            this.tbxSamplePointRatioFD.Border.Class = "TextBoxBorder";
            this.tbxSamplePointRatioFD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSamplePointRatioFD.Name = "tbxSamplePointRatioFD";
            superTooltip1.SetSuperTooltip(this.tbxSamplePointRatioFD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxSamplePointRatioFD.SuperTooltip"), resources.GetString("tbxSamplePointRatioFD.SuperTooltip1"), resources.GetString("tbxSamplePointRatioFD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxSamplePointRatioFD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxSamplePointRatioFD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxSamplePointRatioFD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxSamplePointRatioFD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxSamplePointRatioFD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxSamplePointRatioFD.SuperTooltip8")))));
            this.tbxSamplePointRatioFD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxDouble_KeyPress);
            this.tbxSamplePointRatioFD.Validating += new System.ComponentModel.CancelEventHandler(this.tbxDouble_Validating);
            // 
            // tbxSjwFD
            // 
            resources.ApplyResources(this.tbxSjwFD, "tbxSjwFD");
            this.tbxSjwFD.Border.Class = "TextBoxBorder";
            this.tbxSjwFD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSjwFD.Name = "tbxSjwFD";
            superTooltip1.SetSuperTooltip(this.tbxSjwFD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxSjwFD.SuperTooltip"), resources.GetString("tbxSjwFD.SuperTooltip1"), resources.GetString("tbxSjwFD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxSjwFD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxSjwFD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxSjwFD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxSjwFD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxSjwFD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxSjwFD.SuperTooltip8")))));
            this.tbxSjwFD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxInteger_KeyPress);
            this.tbxSjwFD.Validating += new System.ComponentModel.CancelEventHandler(this.tbxInteger_Validating);
            // 
            // tbxActiveBitRateFD
            // 
            resources.ApplyResources(this.tbxActiveBitRateFD, "tbxActiveBitRateFD");
            this.tbxActiveBitRateFD.Border.Class = "TextBoxBorder";
            this.tbxActiveBitRateFD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveBitRateFD.Name = "tbxActiveBitRateFD";
            this.tbxActiveBitRateFD.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveBitRateFD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveBitRateFD.SuperTooltip"), resources.GetString("tbxActiveBitRateFD.SuperTooltip1"), resources.GetString("tbxActiveBitRateFD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveBitRateFD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveBitRateFD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveBitRateFD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveBitRateFD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveBitRateFD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveBitRateFD.SuperTooltip8")))));
            // 
            // tbxActiveSamplePointRatioFD
            // 
            resources.ApplyResources(this.tbxActiveSamplePointRatioFD, "tbxActiveSamplePointRatioFD");
            this.tbxActiveSamplePointRatioFD.Border.Class = "TextBoxBorder";
            this.tbxActiveSamplePointRatioFD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveSamplePointRatioFD.Name = "tbxActiveSamplePointRatioFD";
            this.tbxActiveSamplePointRatioFD.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveSamplePointRatioFD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveSamplePointRatioFD.SuperTooltip"), resources.GetString("tbxActiveSamplePointRatioFD.SuperTooltip1"), resources.GetString("tbxActiveSamplePointRatioFD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveSamplePointRatioFD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveSamplePointRatioFD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveSamplePointRatioFD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveSamplePointRatioFD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveSamplePointRatioFD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveSamplePointRatioFD.SuperTooltip8")))));
            // 
            // tbxActiveSjwFD
            // 
            resources.ApplyResources(this.tbxActiveSjwFD, "tbxActiveSjwFD");
            this.tbxActiveSjwFD.Border.Class = "TextBoxBorder";
            this.tbxActiveSjwFD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveSjwFD.Name = "tbxActiveSjwFD";
            this.tbxActiveSjwFD.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveSjwFD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveSjwFD.SuperTooltip"), resources.GetString("tbxActiveSjwFD.SuperTooltip1"), resources.GetString("tbxActiveSjwFD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveSjwFD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveSjwFD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveSjwFD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveSjwFD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveSjwFD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveSjwFD.SuperTooltip8")))));
            // 
            // cboBitRate
            // 
            resources.ApplyResources(this.cboBitRate, "cboBitRate");
            this.cboBitRate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboBitRate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboBitRate.DisplayMember = "Text";
            this.cboBitRate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBitRate.Name = "cboBitRate";
            this.cboBitRate.PreventEnterBeep = true;
            this.cboBitRate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            superTooltip1.SetSuperTooltip(this.cboBitRate, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cboBitRate.SuperTooltip"), resources.GetString("cboBitRate.SuperTooltip1"), resources.GetString("cboBitRate.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cboBitRate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cboBitRate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cboBitRate.SuperTooltip5"))), ((bool)(resources.GetObject("cboBitRate.SuperTooltip6"))), ((bool)(resources.GetObject("cboBitRate.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cboBitRate.SuperTooltip8")))));
            this.cboBitRate.SelectedIndexChanged += new System.EventHandler(this.cboBitRate_SelectedIndexChanged);
            this.cboBitRate.TextChanged += new System.EventHandler(this.cboBitRate_TextChanged);
            this.cboBitRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboBitRate_KeyPress);
            this.cboBitRate.Validating += new System.ComponentModel.CancelEventHandler(this.cboBitRate_Validating);
            // 
            // lblHeaderFD
            // 
            resources.ApplyResources(this.lblHeaderFD, "lblHeaderFD");
            this.lblHeaderFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblHeaderFD, 2);
            this.lblHeaderFD.Name = "lblHeaderFD";
            this.lblHeaderFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // lblHeaderGeneral
            // 
            this.lblHeaderGeneral.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblHeaderGeneral, 2);
            resources.ApplyResources(this.lblHeaderGeneral, "lblHeaderGeneral");
            this.lblHeaderGeneral.Name = "lblHeaderGeneral";
            this.lblHeaderGeneral.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // tbxActivePrescaler
            // 
            resources.ApplyResources(this.tbxActivePrescaler, "tbxActivePrescaler");
            this.tbxActivePrescaler.Border.Class = "TextBoxBorder";
            this.tbxActivePrescaler.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActivePrescaler.Name = "tbxActivePrescaler";
            this.tbxActivePrescaler.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActivePrescaler, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActivePrescaler.SuperTooltip"), resources.GetString("tbxActivePrescaler.SuperTooltip1"), resources.GetString("tbxActivePrescaler.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActivePrescaler.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActivePrescaler.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActivePrescaler.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActivePrescaler.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActivePrescaler.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActivePrescaler.SuperTooltip8")))));
            // 
            // tbxActiveTimeQuantum
            // 
            resources.ApplyResources(this.tbxActiveTimeQuantum, "tbxActiveTimeQuantum");
            this.tbxActiveTimeQuantum.Border.Class = "TextBoxBorder";
            this.tbxActiveTimeQuantum.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveTimeQuantum.Name = "tbxActiveTimeQuantum";
            this.tbxActiveTimeQuantum.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveTimeQuantum, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveTimeQuantum.SuperTooltip"), resources.GetString("tbxActiveTimeQuantum.SuperTooltip1"), resources.GetString("tbxActiveTimeQuantum.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveTimeQuantum.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveTimeQuantum.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveTimeQuantum.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveTimeQuantum.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveTimeQuantum.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveTimeQuantum.SuperTooltip8")))));
            // 
            // tbxActiveSeg1
            // 
            resources.ApplyResources(this.tbxActiveSeg1, "tbxActiveSeg1");
            this.tbxActiveSeg1.Border.Class = "TextBoxBorder";
            this.tbxActiveSeg1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveSeg1.Name = "tbxActiveSeg1";
            this.tbxActiveSeg1.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveSeg1, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveSeg1.SuperTooltip"), resources.GetString("tbxActiveSeg1.SuperTooltip1"), resources.GetString("tbxActiveSeg1.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveSeg1.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveSeg1.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveSeg1.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveSeg1.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveSeg1.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveSeg1.SuperTooltip8")))));
            // 
            // tbxActiveSeg2
            // 
            resources.ApplyResources(this.tbxActiveSeg2, "tbxActiveSeg2");
            this.tbxActiveSeg2.Border.Class = "TextBoxBorder";
            this.tbxActiveSeg2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveSeg2.Name = "tbxActiveSeg2";
            this.tbxActiveSeg2.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveSeg2, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveSeg2.SuperTooltip"), resources.GetString("tbxActiveSeg2.SuperTooltip1"), resources.GetString("tbxActiveSeg2.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveSeg2.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveSeg2.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveSeg2.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveSeg2.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveSeg2.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveSeg2.SuperTooltip8")))));
            // 
            // lblActiveSeg1
            // 
            this.lblActiveSeg1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblActiveSeg1, 3);
            resources.ApplyResources(this.lblActiveSeg1, "lblActiveSeg1");
            this.lblActiveSeg1.Name = "lblActiveSeg1";
            this.lblActiveSeg1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblActiveSeg1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblActiveSeg2
            // 
            this.lblActiveSeg2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblActiveSeg2, 3);
            resources.ApplyResources(this.lblActiveSeg2, "lblActiveSeg2");
            this.lblActiveSeg2.Name = "lblActiveSeg2";
            this.lblActiveSeg2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblActiveSeg2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblActiveTimeQuantum
            // 
            this.lblActiveTimeQuantum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblActiveTimeQuantum, 3);
            resources.ApplyResources(this.lblActiveTimeQuantum, "lblActiveTimeQuantum");
            this.lblActiveTimeQuantum.Name = "lblActiveTimeQuantum";
            this.lblActiveTimeQuantum.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblActiveTimeQuantum.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblActivePrescaler
            // 
            this.lblActivePrescaler.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblActivePrescaler, 3);
            resources.ApplyResources(this.lblActivePrescaler, "lblActivePrescaler");
            this.lblActivePrescaler.Name = "lblActivePrescaler";
            this.lblActivePrescaler.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblActivePrescaler.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblActivePrescalerFD
            // 
            this.lblActivePrescalerFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblActivePrescalerFD, 3);
            resources.ApplyResources(this.lblActivePrescalerFD, "lblActivePrescalerFD");
            this.lblActivePrescalerFD.Name = "lblActivePrescalerFD";
            this.lblActivePrescalerFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblActivePrescalerFD.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblActiveTimeQuantumFD
            // 
            this.lblActiveTimeQuantumFD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblActiveTimeQuantumFD, 3);
            resources.ApplyResources(this.lblActiveTimeQuantumFD, "lblActiveTimeQuantumFD");
            this.lblActiveTimeQuantumFD.Name = "lblActiveTimeQuantumFD";
            this.lblActiveTimeQuantumFD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblActiveTimeQuantumFD.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblActiveSeg1FD
            // 
            this.lblActiveSeg1FD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblActiveSeg1FD, 3);
            resources.ApplyResources(this.lblActiveSeg1FD, "lblActiveSeg1FD");
            this.lblActiveSeg1FD.Name = "lblActiveSeg1FD";
            this.lblActiveSeg1FD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblActiveSeg1FD.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblActiveSeg2FD
            // 
            this.lblActiveSeg2FD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCanBusParameters.SetColumnSpan(this.lblActiveSeg2FD, 3);
            resources.ApplyResources(this.lblActiveSeg2FD, "lblActiveSeg2FD");
            this.lblActiveSeg2FD.Name = "lblActiveSeg2FD";
            this.lblActiveSeg2FD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblActiveSeg2FD.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tbxActivePrescalerFD
            // 
            resources.ApplyResources(this.tbxActivePrescalerFD, "tbxActivePrescalerFD");
            this.tbxActivePrescalerFD.Border.Class = "TextBoxBorder";
            this.tbxActivePrescalerFD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActivePrescalerFD.Name = "tbxActivePrescalerFD";
            this.tbxActivePrescalerFD.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActivePrescalerFD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActivePrescalerFD.SuperTooltip"), resources.GetString("tbxActivePrescalerFD.SuperTooltip1"), resources.GetString("tbxActivePrescalerFD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActivePrescalerFD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActivePrescalerFD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActivePrescalerFD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActivePrescalerFD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActivePrescalerFD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActivePrescalerFD.SuperTooltip8")))));
            // 
            // tbxActiveTimeQuantumFD
            // 
            resources.ApplyResources(this.tbxActiveTimeQuantumFD, "tbxActiveTimeQuantumFD");
            this.tbxActiveTimeQuantumFD.Border.Class = "TextBoxBorder";
            this.tbxActiveTimeQuantumFD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveTimeQuantumFD.Name = "tbxActiveTimeQuantumFD";
            this.tbxActiveTimeQuantumFD.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveTimeQuantumFD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveTimeQuantumFD.SuperTooltip"), resources.GetString("tbxActiveTimeQuantumFD.SuperTooltip1"), resources.GetString("tbxActiveTimeQuantumFD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveTimeQuantumFD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveTimeQuantumFD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveTimeQuantumFD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveTimeQuantumFD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveTimeQuantumFD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveTimeQuantumFD.SuperTooltip8")))));
            // 
            // tbxActiveSeg1FD
            // 
            resources.ApplyResources(this.tbxActiveSeg1FD, "tbxActiveSeg1FD");
            this.tbxActiveSeg1FD.Border.Class = "TextBoxBorder";
            this.tbxActiveSeg1FD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveSeg1FD.Name = "tbxActiveSeg1FD";
            this.tbxActiveSeg1FD.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveSeg1FD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveSeg1FD.SuperTooltip"), resources.GetString("tbxActiveSeg1FD.SuperTooltip1"), resources.GetString("tbxActiveSeg1FD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveSeg1FD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveSeg1FD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveSeg1FD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveSeg1FD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveSeg1FD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveSeg1FD.SuperTooltip8")))));
            // 
            // tbxActiveSeg2FD
            // 
            resources.ApplyResources(this.tbxActiveSeg2FD, "tbxActiveSeg2FD");
            this.tbxActiveSeg2FD.Border.Class = "TextBoxBorder";
            this.tbxActiveSeg2FD.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxActiveSeg2FD.Name = "tbxActiveSeg2FD";
            this.tbxActiveSeg2FD.ReadOnly = true;
            superTooltip1.SetSuperTooltip(this.tbxActiveSeg2FD, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbxActiveSeg2FD.SuperTooltip"), resources.GetString("tbxActiveSeg2FD.SuperTooltip1"), resources.GetString("tbxActiveSeg2FD.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbxActiveSeg2FD.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbxActiveSeg2FD.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbxActiveSeg2FD.SuperTooltip5"))), ((bool)(resources.GetObject("tbxActiveSeg2FD.SuperTooltip6"))), ((bool)(resources.GetObject("tbxActiveSeg2FD.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbxActiveSeg2FD.SuperTooltip8")))));
            // 
            // lblListenOnly
            // 
            resources.ApplyResources(this.lblListenOnly, "lblListenOnly");
            this.lblListenOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblListenOnly.Name = "lblListenOnly";
            this.lblListenOnly.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            superTooltip1.SetSuperTooltip(this.lblListenOnly, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("lblListenOnly.SuperTooltip"), resources.GetString("lblListenOnly.SuperTooltip1"), resources.GetString("lblListenOnly.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("lblListenOnly.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("lblListenOnly.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("lblListenOnly.SuperTooltip5"))), ((bool)(resources.GetObject("lblListenOnly.SuperTooltip6"))), ((bool)(resources.GetObject("lblListenOnly.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("lblListenOnly.SuperTooltip8")))));
            // 
            // lblTermination
            // 
            resources.ApplyResources(this.lblTermination, "lblTermination");
            this.lblTermination.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTermination.Name = "lblTermination";
            this.lblTermination.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            superTooltip1.SetSuperTooltip(this.lblTermination, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("lblTermination.SuperTooltip"), resources.GetString("lblTermination.SuperTooltip1"), resources.GetString("lblTermination.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("lblTermination.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("lblTermination.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("lblTermination.SuperTooltip5"))), ((bool)(resources.GetObject("lblTermination.SuperTooltip6"))), ((bool)(resources.GetObject("lblTermination.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("lblTermination.SuperTooltip8")))));
            // 
            // lblCANFDprotocolISOactive
            // 
            resources.ApplyResources(this.lblCANFDprotocolISOactive, "lblCANFDprotocolISOactive");
            this.lblCANFDprotocolISOactive.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCANFDprotocolISOactive.Name = "lblCANFDprotocolISOactive";
            this.lblCANFDprotocolISOactive.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            superTooltip1.SetSuperTooltip(this.lblCANFDprotocolISOactive, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("lblCANFDprotocolISOactive.SuperTooltip"), resources.GetString("lblCANFDprotocolISOactive.SuperTooltip1"), resources.GetString("lblCANFDprotocolISOactive.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("lblCANFDprotocolISOactive.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("lblCANFDprotocolISOactive.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("lblCANFDprotocolISOactive.SuperTooltip5"))), ((bool)(resources.GetObject("lblCANFDprotocolISOactive.SuperTooltip6"))), ((bool)(resources.GetObject("lblCANFDprotocolISOactive.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("lblCANFDprotocolISOactive.SuperTooltip8")))));
            // 
            // cbListenOnly
            // 
            this.cbListenOnly.BackColor = System.Drawing.Color.Transparent;
            this.cbListenOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbListenOnly, "cbListenOnly");
            this.cbListenOnly.Name = "cbListenOnly";
            this.cbListenOnly.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            superTooltip1.SetSuperTooltip(this.cbListenOnly, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbListenOnly.SuperTooltip"), resources.GetString("cbListenOnly.SuperTooltip1"), resources.GetString("cbListenOnly.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbListenOnly.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbListenOnly.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbListenOnly.SuperTooltip5"))), ((bool)(resources.GetObject("cbListenOnly.SuperTooltip6"))), ((bool)(resources.GetObject("cbListenOnly.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbListenOnly.SuperTooltip8")))));
            // 
            // cbTermination
            // 
            this.cbTermination.BackColor = System.Drawing.Color.Transparent;
            this.cbTermination.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbTermination, "cbTermination");
            this.cbTermination.Name = "cbTermination";
            this.cbTermination.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            superTooltip1.SetSuperTooltip(this.cbTermination, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbTermination.SuperTooltip"), resources.GetString("cbTermination.SuperTooltip1"), resources.GetString("cbTermination.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbTermination.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbTermination.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbTermination.SuperTooltip5"))), ((bool)(resources.GetObject("cbTermination.SuperTooltip6"))), ((bool)(resources.GetObject("cbTermination.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbTermination.SuperTooltip8")))));
            // 
            // cbCANFDprotocolISOactive
            // 
            this.cbCANFDprotocolISOactive.BackColor = System.Drawing.Color.Transparent;
            this.cbCANFDprotocolISOactive.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCANFDprotocolISOactive, "cbCANFDprotocolISOactive");
            this.cbCANFDprotocolISOactive.Name = "cbCANFDprotocolISOactive";
            this.cbCANFDprotocolISOactive.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            superTooltip1.SetSuperTooltip(this.cbCANFDprotocolISOactive, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbCANFDprotocolISOactive.SuperTooltip"), resources.GetString("cbCANFDprotocolISOactive.SuperTooltip1"), resources.GetString("cbCANFDprotocolISOactive.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbCANFDprotocolISOactive.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbCANFDprotocolISOactive.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbCANFDprotocolISOactive.SuperTooltip5"))), ((bool)(resources.GetObject("cbCANFDprotocolISOactive.SuperTooltip6"))), ((bool)(resources.GetObject("cbCANFDprotocolISOactive.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbCANFDprotocolISOactive.SuperTooltip8")))));
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.PaddingBottom = 2;
            this.lblInfo.PaddingLeft = 2;
            this.lblInfo.PaddingRight = 2;
            this.lblInfo.PaddingTop = 2;
            this.lblInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblInfo.WordWrap = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            resources.ApplyResources(this.node1, "node1");
            // 
            // openDbcFileDialog
            // 
            this.openDbcFileDialog.DefaultExt = "dbc";
            resources.ApplyResources(this.openDbcFileDialog, "openDbcFileDialog");
            this.openDbcFileDialog.RestoreDirectory = true;
            this.openDbcFileDialog.SupportMultiDottedExtensions = true;
            // 
            // openSkbFileDialog
            // 
            this.openSkbFileDialog.DefaultExt = "skb";
            resources.ApplyResources(this.openSkbFileDialog, "openSkbFileDialog");
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // superTooltip1
            // 
            this.superTooltip1.DelayTooltipHideDuration = 1000;
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // frmDialogCanBusSettings
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Name = "frmDialogCanBusSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogCanBusSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogCanBusSettings_Load);
            this.Resize += new System.EventHandler(this.frmDialogCanBusSettings_Resize);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabpnlStandard.ResumeLayout(false);
            this.tabpnlStandard.PerformLayout();
            this.tabpnlErrorMode.ResumeLayout(false);
            this.tabpnlErrorMode.PerformLayout();
            this.tabpnlECU.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.pnlCanBusParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion // Component designer generated variables

		#endregion // 
	}
}
