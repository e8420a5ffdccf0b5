using System;
using System.Drawing;
using DevComponents.DotNetBar;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Properties;
using System.Windows.Forms;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI {
    /// <summary>
    /// This is a general purpose dialog with checkboxes for the predefined choices.
    /// </summary>
    public partial class frmDialogChoiceSelector : frmDialogTemplate {
        private readonly int m_DefaultClientWidth;
        private readonly int m_DefaultClientHeight;
        private readonly Parameters m_Parameters;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_ChoiceWithSignalLengthCheck;
        private bool m_IsFormLoaded;
        private int m_MaxBitCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="frmDialogChoiceSelector"/> class for the given parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public frmDialogChoiceSelector(Parameters parameters) {
            InitializeComponent();
            // The minimum size is cleared so the form can be sized to its content on load, where
            // it is set again to the final size.
            MinimumSize = Size.Empty;
            m_DefaultClientWidth = ClientSize.Width;
            m_DefaultClientHeight = ClientSize.Height;

            m_Parameters = parameters;
            TitleText = m_Parameters.TitleText;
            lblInfo.Text = m_Parameters.InfoText;
            lblInfo.GetPreferredSize(Size.Empty);
            // The message format group needs both the signal format and a known transmission
            // format.
            grpMessageFormat.Visible = m_Parameters.IsSignalFormatVisible && m_Parameters.IsCanFDSupported;
            grpSignalFormat.Visible = m_Parameters.IsSignalFormatVisible;
            // A digital signal has a fixed format and length, so there is nothing worth
            // remembering as default.
            cbRememberAsDefault.Visible = m_Parameters.IsSignalFormatVisible && !m_Parameters.IsDigitalSignal;
            BeginInitialization();
        }

        /// <summary>
        /// Gets the selected choice.
        /// </summary>
        public int SelectedChoice { get; private set; }

        /// <summary>
        /// Gets the selected transmission type.
        /// </summary>
        public SignalHelper.eCanTransmissionFormat SelectedTransmissionFormat { get; private set; }

        /// <summary>
        /// Gets the selected CAN FD data phase speed.
        /// </summary>
        public SignalHelper.eCanFDDataPhaseSpeed SelectedCanFDDataPhaseSpeed { get; private set; }

        /// <summary>
        /// Gets the selected signed/unsigned signal data format.
        /// </summary>
        public SignalHelper.eCanDataFormat SelectedSignalFormat { get; private set; }

        /// <summary>
        /// Gets the length in bits of the selected [un-]signed integer signal.
        /// </summary>
        public int SelectedSignalLength { get; private set; }

        /// <summary>
        /// Gets the value indicating, whether the Intel byte format is selected, or Motorola.
        /// </summary>
        public bool IsIntelFormatSelected { get; private set; }

        // delegate for access to app handling
        /// <summary>
        /// Provides the method signature to get the maximum number of free bits of a CAN transmit mapping.
        /// </summary>
        public delegate int GetCanTransmitMappingMaxFreeBitCountDelegate(bool isIntelFormat, bool isCanFD, bool isTreatAllFree);

        /// <summary>
        /// Defines user choices for this dialog.
        /// </summary>
        public class Parameters {
            /// <summary>
            /// Gets or sets the title text.
            /// </summary>
            /// <value>The text for the dialog title bar.</value>
            public string TitleText { get; set; }
            /// <summary>
            /// Gets or sets the info text.
            /// </summary>
            /// <value>The text for the info band at the top of the dialog.</value>
            public string InfoText { get; set; }
            /// <summary>
            /// Gets or sets the choice texts.
            /// </summary>
            /// <value>The texts for the choice checkboxes.</value>
            public string[] ChoiceTexts { get; set; }
            /// <summary>
            /// Gets or sets the choice values.
            /// </summary>
            /// <value>The values for the choices in the same order as the <see cref="ChoiceTexts">texts</see>.</value>
            public int[] ChoiceValues { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether to show the additional signal format group.
            /// </summary>
            /// <value><c>true</c> to show the additional signal format group; <c>false</c> to hide it.</value>
            public bool IsSignalFormatVisible { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether the last choice replaces the existing mapping.
            /// </summary>
            /// <value><c>true</c> if the last choice replaces the mapping, so the free space is not checked for it; otherwise, <c>false</c>.</value>
            public bool IsLastChoiceReplacingMapping { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether the signal should be selected as digital signal.
            /// </summary>
            /// <value><c>true</c> if the signal is a digital signal; otherwise, <c>false</c>.</value>
            public bool IsDigitalSignal { get; set; }
            /// <summary>
            /// Gets or sets the delegate to get the maximum number of free bits of the CAN transmit mapping.
            /// </summary>
            public GetCanTransmitMappingMaxFreeBitCountDelegate GetMaxBitCountFunc { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether [is original CAN message of classic size].
            /// </summary>
            /// <value><c>true</c> if [is original CAN message of classic size]; otherwise, <c>false</c>.</value>
            public bool IsOriginalCanMessageOfClassicSize { get; set; }
            /// <summary>
            /// Gets or sets the value of the selected choice.
            /// </summary>
            /// <value>The value of the selected choice.</value>
            public int SelectedChoice { get; set; }
            /// <summary>
            /// Gets or sets the selected transmission format.
            /// </summary>
            /// <value>The selected transmission format.</value>
            public SignalHelper.eCanTransmissionFormat SelectedTransmissionFormat { get; set; }
            /// <summary>
            /// Gets or sets the selected CAN FD data phase speed.
            /// </summary>
            /// <value>The selected CAN FD data phase speed.</value>
            public SignalHelper.eCanFDDataPhaseSpeed SelectedCanFDDataPhaseSpeed { get; set; }
            /// <summary>
            /// CAN FD can be chosen only when the caller passes a known transmission format;
            /// Unknown hides the message format group.
            /// </summary>
            internal bool IsCanFDSupported { get { return SelectedTransmissionFormat != SignalHelper.eCanTransmissionFormat.Unknown; } }
        }

        #region event handlers

        private void frmDialogChoiceSelector_Load(object sender, EventArgs e) {
            InitControls();

            Refresh();
            // adjust size to initialized controls if necessary
            ClientSize = new Size(m_DefaultClientWidth +
                                  Math.Max(lblInfo.PreferredSize.Width - lblInfo.Width,
                                           pnlForm.PreferredSize.Width - pnlForm.Width),
                                  m_DefaultClientHeight +
                                  (lblInfo.PreferredSize.Height - lblInfo.Height) +
                                  (pnlForm.PreferredSize.Height - pnlForm.Height));
            lblInfo.Height = lblInfo.PreferredSize.Height;

            // The fitted size becomes the minimum, so the user cannot shrink the dialog below its
            // content.
            MinimumSize = Size;

            if (m_Parameters.IsSignalFormatVisible) {
                // load prior settings
                if (Settings.Default.CanSourceChoiceSelector_ByteSequence >= 0) {
                    cboByteSequence.SelectedIndex = Settings.Default.CanSourceChoiceSelector_ByteSequence;
                }
                if (!m_Parameters.IsDigitalSignal) {
                    if (Settings.Default.CanSourceChoiceSelector_SignalFormat >= 0) {
                        cboSignalFormat.SelectedIndex = Settings.Default.CanSourceChoiceSelector_SignalFormat;
                    }
                    // The length is restored only for integer formats, because a float or double
                    // has a fixed length.
                    if (intinSignalLength.Enabled && Settings.Default.CanSourceChoiceSelector_SignalLength >= 0) {
                        intinSignalLength.Value = Settings.Default.CanSourceChoiceSelector_SignalLength;
                    }
                }
            }
            m_IsFormLoaded = true;
            // The maximum is computed only now that the form is loaded, so the restored byte order
            // and format are already in place.
            if (m_Parameters.IsSignalFormatVisible) {
                HandleMaxBitCountChange();
                cboByteSequence.Select();
            }

            EndInitialization();
        }

        private void frmDialogChoiceSelector_FormClosing(object sender, FormClosingEventArgs e) {
            // Only OK is checked; cancelling closes without validation and leaves the selected
            // values untouched.
            if (DialogResult != DialogResult.OK) {
                return;
            }
            string error = errorProvider1.GetError(txtMaxSignalLength);
            if (!string.IsNullOrEmpty(error)) {
                // don't care about the result - it maybe Retry or Cancel or OK (there is only an OK button)
                CUtil.ShowMsgBox(error, TitleText, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                // Closing is cancelled so the user can correct the input that does not fit.
                e.Cancel = true;
                CancelClosing();
                txtMaxSignalLength.Focus();
                return;
            }
            error = errorProvider1.GetError(cboSignalFormat);
            if (!string.IsNullOrEmpty(error)) {
                // don't care about the result - it maybe Retry or Cancel or OK (there is only an OK button)
                CUtil.ShowMsgBox(error, TitleText, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                CancelClosing();
                cboSignalFormat.Focus();
                return;
            }
            error = errorProvider1.GetError(intinSignalLength);
            if (!string.IsNullOrEmpty(error)) {
                // don't care about the result - it may be Retry or Cancel or OK (there is only an OK button)
                CUtil.ShowMsgBox(error, TitleText, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                CancelClosing();
                intinSignalLength.Focus();
                return;
            }

            // the dialog will go on, so check the checkboxes and memorize
            foreach (var control in pnlChoices.Controls) {
                var cb = control as DevComponents.DotNetBar.Controls.CheckBoxX;
                if (cb == null || !cb.Checked) {
                    continue;
                }
                SelectedChoice = (int)cb.Tag;
                break;
            }
            if (m_Parameters.IsSignalFormatVisible) {
                if(m_Parameters.IsCanFDSupported) {
                    // The enum values match the item indexes, so the index is cast directly.
                    SelectedTransmissionFormat = (SignalHelper.eCanTransmissionFormat)cboTransmissionFormat.SelectedIndex;
                    SelectedCanFDDataPhaseSpeed = (SignalHelper.eCanFDDataPhaseSpeed)cboCanFDDataPhaseSpeed.SelectedIndex;
                }
                // A digital signal is always Boolean, whatever the single combo entry index is.
                SelectedSignalFormat = m_Parameters.IsDigitalSignal ? SignalHelper.eCanDataFormat.Boolean : (SignalHelper.eCanDataFormat)cboSignalFormat.SelectedIndex;
                SelectedSignalLength = intinSignalLength.Value;
                IsIntelFormatSelected = IsIntelSelected();

                // save to user settings if requested
                if (cbRememberAsDefault.Checked) {
                    if (Settings.Default.CanSourceChoiceSelector_ByteSequence != cboByteSequence.SelectedIndex) {
                        Settings.Default.CanSourceChoiceSelector_ByteSequence = cboByteSequence.SelectedIndex;
                    }
                    if (Settings.Default.CanSourceChoiceSelector_SignalFormat != cboSignalFormat.SelectedIndex) {
                        Settings.Default.CanSourceChoiceSelector_SignalFormat = cboSignalFormat.SelectedIndex;
                    }
                    if (Settings.Default.CanSourceChoiceSelector_SignalLength != intinSignalLength.Value) {
                        Settings.Default.CanSourceChoiceSelector_SignalLength = intinSignalLength.Value;
                    }
                    // This stores the choice picked in this dialog.
                    if (Settings.Default.CanSourceChoiceSelector_Choice != SelectedChoice) {
                        Settings.Default.CanSourceChoiceSelector_Choice = SelectedChoice;
                    }
                }
            }
        }

        private void frmDialogChoiceSelector_Resize(object sender, EventArgs e) {
            // The info label keeps a height of at least 34 pixels and grows to fit wrapped text at
            // the current width.
            int newHeight = Math.Max(34, lblInfo.GetPreferredSize(lblInfo.Size).Height);
            if (lblInfo.Height == newHeight) {
                return;
            }
            lblInfo.Height = newHeight;
        }

        private void lastOption_CheckedChanged(object sender, EventArgs e) {
            if (!m_Parameters.IsSignalFormatVisible) {
                return;
            }
            HandleMessageFormatEnabling();
            HandleMaxBitCountChange();
        }

        private void cboByteSequence_SelectedIndexChanged(object sender, EventArgs e) {
            HandleMaxBitCountChange();
        }

        private void cboSignalFormat_SelectedIndexChanged(object sender, EventArgs e) {
            var newIndex = cboSignalFormat.SelectedIndex;
            // Only the signed and unsigned integer formats (indexes 0 and 1) have a free length;
            // float and double get a fixed length below, and a digital signal is always one bit.
            intinSignalLength.Enabled = newIndex < 2 && !m_Parameters.IsDigitalSignal;
            // Index 4 and higher does not exist in the four-entry list, so in practice this branch
            // is taken for digital signals, whose only format is Boolean.
            if (newIndex >= 4 || m_Parameters.IsDigitalSignal) {
                intinSignalLength.Value = 1; // must prevent wrong default length with Single and Double
            } else if (newIndex >= 2) {
                // Index 2 is IEEE float and index 3 is IEEE double, so the length is forced to 32
                // or 64 bits to match the format.
                intinSignalLength.Value = newIndex == 2 ? 32 : 64;
            }
            CheckInputErrorStatus(m_MaxBitCount);
        }

        private void intinSignalLength_ValueChanged(object sender, EventArgs e) {
            CheckInputErrorStatus(m_MaxBitCount);
        }

        private void cboTransmissionFormat_SelectedIndexChanged(object sender, EventArgs e) {
            cboCanFDDataPhaseSpeed.Enabled = IsCanFDSelected();
            HandleMaxBitCountChange();
        }

        #endregion event handlers

        #region helpers

        private void InitControls() {
            lblInfo.BringToFront();
            line1.BringToFront();
            pnlForm.BringToFront();
            pnlForm.SuspendLayout();

            // Values are used only when there is at least one value for each text; otherwise each
            // checkbox gets its index as its value, with 0 for the first.
            var isValueUsed = m_Parameters.ChoiceValues != null && m_Parameters.ChoiceValues.Length >= m_Parameters.ChoiceTexts.Length;

            var checkedControl = checkBox0;
            checkBox0.Text = m_Parameters.ChoiceTexts[0];
            checkBox0.Tag = isValueUsed ? m_Parameters.ChoiceValues[0] : 0;
            // A stored choice overrides the passed selection; if no checkbox has that value, the
            // first checkbox stays checked.
            if (Settings.Default.CanSourceChoiceSelector_Choice >= 0) {
                // select previous choice
                m_Parameters.SelectedChoice = Settings.Default.CanSourceChoiceSelector_Choice;
            }

            // add checkboxes
            for (int i = 1;i < m_Parameters.ChoiceTexts.Length; i++) {
                var cb = new DevComponents.DotNetBar.Controls.CheckBoxX();
                pnlChoices.Controls.Add(cb);
                var tag = isValueUsed ? m_Parameters.ChoiceValues[i] : i;

                cb.Name = "checkBox" + i.ToString();
                cb.AutoSize = checkBox0.AutoSize;
                cb.BackColor = checkBox0.BackColor;
                cb.BackgroundStyle.CornerType = checkBox0.BackgroundStyle.CornerType;
                cb.CheckBoxStyle = checkBox0.CheckBoxStyle;
                cb.EnableMnemonicWithAltKeyOnly = checkBox0.EnableMnemonicWithAltKeyOnly;
                // Every added checkbox gets the same location below checkBox0; the flow layout
                // panel arranges them, so this position is not final.
                cb.Location = new System.Drawing.Point(checkBox0.Location.X, checkBox0.Location.Y + checkBox0.Size.Height);
                cb.Size = checkBox0.Size;
                cb.Style = checkBox0.Style;
                cb.TabIndex = checkBox0.TabIndex + i;
                cb.Tag = tag;
                cb.Text = m_Parameters.ChoiceTexts[i];

                // checkBox0 is never compared here, so it is checked only as the fallback when no
                // later checkbox matches.
                if (m_Parameters.SelectedChoice == tag) {
                    // back to previous choice
                    checkedControl = cb;
                }
            }
            checkedControl.Checked = true;

            
            // Only the last checkbox triggers the free-space check; when that choice replaces the
            // mapping, no handler is attached and the limit stays at 64 bits.
            if (m_Parameters.IsSignalFormatVisible && !m_Parameters.IsLastChoiceReplacingMapping) {
                // the free space is checked only if the last choice is checked
                var lastChoiceCheck = pnlChoices.Controls[pnlChoices.Controls.Count - 1] as DevComponents.DotNetBar.Controls.CheckBoxX;
                lastChoiceCheck.CheckedChanged += lastOption_CheckedChanged;
                m_ChoiceWithSignalLengthCheck = lastChoiceCheck;
            }

            if (m_Parameters.IsSignalFormatVisible) {
                if (m_Parameters.IsCanFDSupported) {
                    // add CAN FD transmission format
                    string[] canTranserFormatTexts = {
                                                       frmDialogChoiceSelector_Resources.TransmissionFormat_Classic,
                                                       frmDialogChoiceSelector_Resources.TransmissionFormat_CanFD
                                                   };
                    string[] canFDSpeedTexts = {
                                                       frmDialogChoiceSelector_Resources.CanFDDataPhaseSpeed_Slow,
                                                       frmDialogChoiceSelector_Resources.CanFDDataPhaseSpeed_Fast
                                                   };
                    cboTransmissionFormat.Items.AddRange(canTranserFormatTexts);
                    cboCanFDDataPhaseSpeed.Items.AddRange(canFDSpeedTexts);
                    // The enum values are used directly as item indexes, so the item order here
                    // must match the order of the enum members.
                    cboTransmissionFormat.SelectedIndex = (int)m_Parameters.SelectedTransmissionFormat;
                    cboCanFDDataPhaseSpeed.SelectedIndex = (int)m_Parameters.SelectedCanFDDataPhaseSpeed;
                    HandleMessageFormatEnabling();

                    // adjust widths
                    lblTransmissionFormat.Width = lblTransmissionFormat.PreferredSize.Width;
                    lblCanFDDataPhaseSpeed.Width = lblCanFDDataPhaseSpeed.PreferredSize.Width;
                    int maxMessageTextWidth = 0;
                    maxMessageTextWidth = CalcMaxTextWidth(cboTransmissionFormat.Font, canTranserFormatTexts, maxMessageTextWidth);
                    maxMessageTextWidth = CalcMaxTextWidth(cboCanFDDataPhaseSpeed.Font, canFDSpeedTexts, maxMessageTextWidth);
                    // Room is added for the drop-down scroll bar and the margins, so the widest
                    // text is not clipped.
                    maxMessageTextWidth += SystemInformation.VerticalScrollBarWidth + cboTransmissionFormat.Margin.Horizontal;
                    SetMaxWidth(cboTransmissionFormat, maxMessageTextWidth);
                    SetMaxWidth(cboCanFDDataPhaseSpeed, maxMessageTextWidth);
                }

                // add all content
                string[] byteOrderTexts = { "Intel", "Motorola" };
                string[] signalFormatTexts;
                if (!m_Parameters.IsDigitalSignal) {
                    signalFormatTexts = new []{
                                                   frmDialogChoiceSelector_Resources.SignalFormat_Signed,
                                                   frmDialogChoiceSelector_Resources.SignalFormat_Unsigned,
                                                   frmDialogChoiceSelector_Resources.SignalFormat_IEEE_Float,
                                                   frmDialogChoiceSelector_Resources.SignalFormat_IEEE_Double
                                               };
                } else {
                    signalFormatTexts = new[] {
                                                   frmDialogChoiceSelector_Resources.SignalFormat_Boolean
                                               };
                }
                cboByteSequence.Items.AddRange(byteOrderTexts);
                cboSignalFormat.Items.AddRange(signalFormatTexts);
                cboByteSequence.SelectedIndex = 0;
                // Index 2 is IEEE float, the default for analog signals; a digital signal has only
                // the Boolean entry at index 0.
                cboSignalFormat.SelectedIndex = m_Parameters.IsDigitalSignal ? 0 : 2;

                // adjust widths
                lblByteSequence.Width = lblByteSequence.PreferredSize.Width;
                lblMaxSignalLength.Width = lblMaxSignalLength.PreferredSize.Width;
                lblSignalFormat.Width = lblSignalFormat.PreferredSize.Width;
                lblSignalLength.Width = lblSignalLength.PreferredSize.Width;
                int maxTextWidth = 0;
                maxTextWidth = CalcMaxTextWidth(cboByteSequence.Font, byteOrderTexts, maxTextWidth);
                maxTextWidth = CalcMaxTextWidth(cboSignalFormat.Font, signalFormatTexts, maxTextWidth);
                maxTextWidth += SystemInformation.VerticalScrollBarWidth + cboSignalFormat.Margin.Horizontal;
                SetMaxWidth(cboByteSequence, maxTextWidth);
                SetMaxWidth(cboSignalFormat, maxTextWidth);

                // reposition additional controls
                var secondControl = MiscButton.Left;
                if (MiscButton2.Visible) {
                    secondControl = MiscButton2.Right + 8;
                } else if (MiscButton.Visible) {
                    secondControl = MiscButton.Right + 8;
                }
                cbRememberAsDefault.Left = secondControl;
            }
            pnlForm.ResumeLayout();
        }

        /// <summary>
        /// The passed width is the starting maximum, so several text lists can be measured in turn.
        /// </summary>
        private static int CalcMaxTextWidth(System.Drawing.Font font, string[] itemTexts, int maxWidth) {
            foreach (var itemText in itemTexts) {
                var size = TextRenderer.MeasureText(itemText, font);
                if (maxWidth < size.Width) {
                    maxWidth = size.Width;
                }
            }
            return maxWidth;
        }

        private static void SetMaxWidth(DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, int width) {
            // Skipping an unchanged width avoids a needless relayout.
            if (comboBox.Width == width) {
                return;
            }
            comboBox.Width = width;
            comboBox.DropDownWidth = width;
        }

        private bool IsSignalLengthCheckNeeded() {
            if (m_ChoiceWithSignalLengthCheck == null) {
                return false;
            }

            return m_ChoiceWithSignalLengthCheck.Checked;
        }

        private bool IsCanFDSelected() {
            return m_Parameters.IsCanFDSupported && cboTransmissionFormat.SelectedIndex == (int)SignalHelper.eCanTransmissionFormat.CanFD;
        }

        private bool IsFastSelected() {
            return m_Parameters.IsCanFDSupported && cboCanFDDataPhaseSpeed.SelectedIndex == (int)SignalHelper.eCanFDDataPhaseSpeed.Fast;
        }

        private bool IsIntelSelected() {
            // Any index other than Motorola (the second byte order text) counts as Intel, including no selection.
            return cboByteSequence.SelectedIndex != 1;
        }

        private void HandleMaxBitCountChange() {
            // The combo boxes fire SelectedIndexChanged while InitControls fills them; the
            // delegate is asked for free bits only after loaded settings are applied, so it is
            // called once with the final values.
            if (!m_IsFormLoaded) { // called during initialization
                return;
            }

            // Either combo can still be without a selection while items are being added; asking
            // for the free bits then would use a meaningless byte order or frame format.
            if (cboByteSequence.SelectedIndex < 0 || m_Parameters.IsCanFDSupported && cboTransmissionFormat.SelectedIndex < 0) {
                return;
            }

            m_MaxBitCount = GetMaxBitCount(IsIntelSelected(), IsCanFDSelected());
            txtMaxSignalLength.Text = m_MaxBitCount.ToString();
            CheckInputErrorStatus(m_MaxBitCount);
        }

        private void HandleMessageFormatEnabling() {
            // A message that is not of classic size can only keep its frame format when its free
            // space is checked; the combo is locked then, and a non-FD selection is reset to the
            // passed format below.
            cboTransmissionFormat.Enabled = m_Parameters.IsOriginalCanMessageOfClassicSize || !IsSignalLengthCheckNeeded();
            cboCanFDDataPhaseSpeed.Enabled = IsCanFDSelected();
            if (!m_Parameters.IsOriginalCanMessageOfClassicSize && IsSignalLengthCheckNeeded() && !IsCanFDSelected()) {
                cboTransmissionFormat.SelectedIndex = (int)m_Parameters.SelectedTransmissionFormat;
            }
        }

        private int GetMaxBitCount(bool isIntelFormat, bool isCanFD) {
            // The third argument is always false here, because this branch runs only while the
            // size-checked choice is checked; without that choice the limit falls back to 64 bits,
            // the widest signal the length input accepts.
            if (IsSignalLengthCheckNeeded()) {
                return m_Parameters.GetMaxBitCountFunc?.Invoke(isIntelFormat, isCanFD, !IsSignalLengthCheckNeeded()) ?? 64;
            }
            return 64;
        }

        private void CheckInputErrorStatus(int maxBitCount) {
            // clear previous errors for both fields
            if (!string.IsNullOrEmpty(errorProvider1.GetError(txtMaxSignalLength))) {
                errorProvider1.SetError(txtMaxSignalLength, string.Empty);
            }
            if (!string.IsNullOrEmpty(errorProvider1.GetError(cboSignalFormat))) {
                errorProvider1.SetError(cboSignalFormat, string.Empty);
            }
            if (!string.IsNullOrEmpty(errorProvider1.GetError(intinSignalLength))) {
                errorProvider1.SetError(intinSignalLength, string.Empty);
            }

            // The check compares the length input even when it is disabled, so a float needing 32
            // bits against 24 free bits marks the format combo instead of the length input.
            if (cboSignalFormat.Enabled && maxBitCount < intinSignalLength.Value) {
                var controlWithError = !intinSignalLength.Enabled ? (Control)cboSignalFormat : intinSignalLength;
                var errorText = intinSignalLength.Enabled
                                    ? frmDialogChoiceSelector_Resources.This_length_does_not_fit_into_the_free_space
                                    : frmDialogChoiceSelector_Resources.This_format_does_not_fit_into_the_free_space;
                // A maximum of zero means no bit is free at all, so the error moves to the
                // read-only maximum box whatever format or length is chosen.
                if (maxBitCount == 0) {
                    controlWithError = txtMaxSignalLength;
                    errorText = frmDialogChoiceSelector_Resources.This_message_has_no_more_free_space;
                }
                errorProvider1.SetError(controlWithError, errorText);
                errorProvider1.SetIconAlignment(controlWithError, ErrorIconAlignment.MiddleLeft);
                controlWithError.Focus();
            }
        }
        #endregion helpers

    }
}
