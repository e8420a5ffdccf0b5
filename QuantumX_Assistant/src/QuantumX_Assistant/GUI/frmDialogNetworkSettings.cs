using SELDAVIK.QuantumX_Assistant.BusinessTier;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// Dialog for device network settings.
    /// </summary>
    public partial class frmDialogNetworkSettings : frmDialogTemplate
    {
        /// <summary>
        /// Changed flag status.
        /// </summary>
        [Flags]
        private enum eChangedFlag : uint
        {
            /// <summary>No flag set</summary>
            None        = 0,
            /// <summary>Flag used for backplane adapter DHCP setting</summary>
            DhcpBack    = (1U<<0),
            /// <summary>Flag used for backplane adapter IP address</summary>
            IpBack      = (1U<<1),
            /// <summary>Flag used for backplane adapter subnet mask</summary>
            SubnetBack  = (1U<<2),
            /// <summary>Flag used for front adapter DHCP setting</summary>
            DhcpFront   = (1U<<3),
            /// <summary>Flag used for front adapter IP address</summary>
            IpFront     = (1U<<4),
            /// <summary>Flag used for front adapter subnet mask</summary>
            SubnetFront = (1U<<5),
            /// <summary>Flag used for gateway</summary>
            Gateway     = (1U<<6)
        }

        /// <summary>
        /// Closing flag.
        /// </summary>
        private bool m_IsClosing;
        /// <summary>XDevices for module access.</summary>
        private XDevices m_XDevices;
        /// <summary>Device UUID.</summary>
        private ulong m_Uuid;
        /// <summary>True if module is connected via UDP.</summary>
        private bool m_IsUdp;
        /// <summary>List of PC IP addresses.</summary>
        private List<string> m_PcIpAddresses;
        /// <summary>Network data of device.</summary>
        private NetworkData m_NetworkData;
        /// <summary>Change flags for text fields.</summary>
        private eChangedFlag m_Changes;
        /// <summary>Flag for parent caller.</summary>
        private bool m_IsNetworkSettingChanged;

        /// <summary>
        /// Initializes new instance for dialog.
        /// </summary>
        /// <param name="xDevices">XDevices instance to be used to access new network settings.</param>
        /// <param name="uuid">UUID of device.</param>
        /// <param name="isUdp">True if module is connected via UDP.</param>
        public frmDialogNetworkSettings(
            XDevices xDevices,
            ulong uuid,
            bool isUdp)
        {
            InitializeComponent();
            this.m_XDevices = xDevices;
            this.m_Uuid = uuid;
            this.m_IsUdp = isUdp;
            // Constructing the dialog fails with an exception when the device's network data
            // cannot be read, so the dialog is never shown without data to edit.
            if (!this.m_XDevices.Device.GetNetworkData(
                    this.m_Uuid, this.m_IsUdp, out this.m_NetworkData))
            {
                throw new ApplicationException(
                    "Network data retrieval failed.");
            }
            // The computer's addresses are collected once here. Adapters that change while the
            // dialog is open are not seen by the validation.
            this.m_PcIpAddresses = this.GetIpAddressesOfPc();
        }

        /// <summary>
        /// True for parent caller to see that module network settings had been changed.
        /// </summary>
        public bool IsNetworkSettingChanged
        {
            get { return this.m_IsNetworkSettingChanged; }
        }

        /// <summary>
        /// Initializes network settings dialog.
        /// </summary>
        /// <param name="sender">Object that fires event.</param>
        /// <param name="e">Parameters related to event.</param>
        private void frmDialogNetworkSettings_Load(object sender, EventArgs e)
        {
            // bring panel 2 in front to show group boxes
            this.panel2.BringToFront();

            // disable adapter settings initially
            this.grpBackplaneSide.Enabled = false;
            this.grpFrontSide.Enabled = false;

            // adjust widths of labels and textboxes
            int maxLabelWidth = Math.Max(
                this.lblIpAddressBack.Width, Math.Max(
                this.lblSubnetMaskBack.Width, Math.Max(
                this.lblIpAddressFront.Width, Math.Max(
                this.lblSubnetMaskFront.Width, this.lblGateway.Width))));
            // The labels are right-aligned to one shared column, 6 px from the group's left edge
            // and as wide as the widest label.
            this.lblIpAddressBack.Left = 6 + maxLabelWidth - this.lblIpAddressBack.Width;
            this.lblSubnetMaskBack.Left = 6 + maxLabelWidth - this.lblSubnetMaskBack.Width;
            this.lblIpAddressFront.Left = 6 + maxLabelWidth - this.lblIpAddressFront.Width;
            this.lblSubnetMaskFront.Left = 6 + maxLabelWidth - this.lblSubnetMaskFront.Width;
            // The gateway label sits outside the adapter groups, so the backplane group's Left is
            // added to line it up with the labels inside the groups.
            this.lblGateway.Left = 6 + maxLabelWidth - this.lblGateway.Width + this.grpBackplaneSide.Left;
            // The check boxes and text boxes start 6 px to the right of the aligned label column.
            this.cbDhcpBack.Left = this.lblIpAddressBack.Left + this.lblIpAddressBack.Width + 6;
            this.txtIpAddressBack.Left = this.cbDhcpBack.Left;
            this.txtSubnetMaskBack.Left = this.cbDhcpBack.Left;
            this.cbDhcpFront.Left = this.cbDhcpBack.Left;
            this.txtIpAddressFront.Left = this.cbDhcpBack.Left;
            this.txtSubnetMaskFront.Left = this.cbDhcpBack.Left;
            this.txtGateway.Left = this.lblGateway.Left + this.lblGateway.Width + 6;
            // The text boxes stretch to 6 px short of the group's right edge. All the others copy
            // this width.
            this.txtIpAddressBack.Width = 
                this.grpBackplaneSide.Width - this.txtIpAddressBack.Left - 6;
            this.txtSubnetMaskBack.Width = this.txtIpAddressBack.Width;
            this.txtIpAddressFront.Width = this.txtIpAddressBack.Width;
            this.txtSubnetMaskFront.Width = this.txtIpAddressBack.Width;
            this.txtGateway.Width = this.txtIpAddressBack.Width;

            // initialize list of PC IP addresses
            this.listBox1.Items.Clear();
            // When the computer has no active IPv4 address, the list stays empty and has no header
            // line.
            if (this.m_PcIpAddresses.Count > 0)
            {
                // FitTabSizes gets a Graphics object for the list box so it can measure the
                // tab-separated columns in the list box's font.
                using (Graphics graphics = this.listBox1.CreateGraphics())
                {
                    this.listBox1.Items.AddRange(CUtil.FitTabSizes(
                        this.m_PcIpAddresses.ToArray(),
                        graphics,
                        this.listBox1.Font));
                }
            }

            // Checking network settings
            if (this.m_NetworkData.IsFirstAdapterUnknown())
            {
                // The warning is logged in English, with the line break replaced by spaces. The
                // culture is then reset to null so the message box below uses the current UI
                // culture.
                frmDialogNetworkSettings_Resources.Culture = CUtil.English;
                CUtil.WriteLog(
                    CUtil.eTraceType.Warning,
                    0,
                    frmDialogNetworkSettings_Resources.The_adapter_position_could_not_be_identifiedbrAssuming_backplane_side_adapter_for_now.Replace(
                    "<br/>",
                    "  "));
                frmDialogNetworkSettings_Resources.Culture = null;
                CUtil.ShowMsgBox(
                    frmDialogNetworkSettings_Resources.The_adapter_position_could_not_be_identifiedbrAssuming_backplane_side_adapter_for_now,
                    frmDialogNetworkSettings_Resources.Network_settings,
                    eMsgBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            // backplane side (first adapter) always exists
            this.grpBackplaneSide.Enabled = 
                this.m_NetworkData.HasSpecificAdapter(
                    eAdapterPosition.BackplaneSide);
            if (this.grpBackplaneSide.Enabled)
            {
                // set available values for selected adapter
                this.cbDhcpBack.Checked =
                    this.m_NetworkData.GetIsDhcp(
                        eAdapterPosition.BackplaneSide);
                this.txtIpAddressBack.Text =
                    this.m_NetworkData.GetIpAddress(
                        eAdapterPosition.BackplaneSide);
                this.txtSubnetMaskBack.Text =
                    this.m_NetworkData.GetSubnetMask(
                        eAdapterPosition.BackplaneSide);
                this.txtIpAddressBack.Enabled = !this.cbDhcpBack.Checked;
                this.txtSubnetMaskBack.Enabled = !this.cbDhcpBack.Checked;

                // remember initial values
                this.txtIpAddressBack.Tag =
                    this.txtIpAddressBack.Text;
                this.cbDhcpBack.Tag =
                    this.cbDhcpBack.Checked;
                this.txtSubnetMaskBack.Tag =
                    this.txtSubnetMaskBack.Text;
            }

            // front side (second adapter) only exists for most modules
            this.grpFrontSide.Enabled = 
                this.m_NetworkData.HasSpecificAdapter(
                    eAdapterPosition.FrontSide);
            if (this.grpFrontSide.Enabled)
            {
                // set available values for selected adapter
                this.cbDhcpFront.Checked =
                    this.m_NetworkData.GetIsDhcp(
                        eAdapterPosition.FrontSide);
                this.txtIpAddressFront.Text =
                    this.m_NetworkData.GetIpAddress(
                        eAdapterPosition.FrontSide);
                this.txtSubnetMaskFront.Text =
                    this.m_NetworkData.GetSubnetMask(
                        eAdapterPosition.FrontSide);
                this.txtIpAddressFront.Enabled = !this.cbDhcpFront.Checked;
                this.txtSubnetMaskFront.Enabled = !this.cbDhcpFront.Checked;

                // remember initial values
                this.cbDhcpFront.Tag =
                    this.cbDhcpFront.Checked;
                this.txtIpAddressFront.Tag =
                    this.txtIpAddressFront.Text;
                this.txtSubnetMaskFront.Tag =
                    this.txtSubnetMaskFront.Text;
            }

            // gateway is always valid
            this.txtGateway.Text = this.m_NetworkData.Gateway;
            // The Tag holds the loaded gateway as the baseline for the Gateway change flag.
            this.txtGateway.Tag = this.txtGateway.Text;
            // The gateway can be edited only over a non-UDP connection and only while at least one
            // adapter has a static address. The DHCP handler repeats this rule.
            this.txtGateway.Enabled = !this.m_IsUdp &&
                (this.txtIpAddressBack.Enabled || this.txtIpAddressFront.Enabled);

            // set focus to first enabled control
            if (this.grpBackplaneSide.Enabled)
            {
                this.cbDhcpBack.Focus();
            }
            else if (this.grpFrontSide.Enabled)
            {
                this.cbDhcpFront.Focus();
            }
        }

        /// <summary>
        /// Verifies values and closes dialog.
        /// </summary>
        /// <param name="sender">Object that fires event.</param>
        /// <param name="e">Parameters related to event.</param>
        private void frmDialogNetworkSettings_FormClosing(object sender, 
            FormClosingEventArgs e)
        {
            // leave if this method only gets called for closing the dialog
            if (this.m_IsClosing)
            {
                e.Cancel = false;
                return;
            }

            // set closing flag
            this.m_IsClosing = true;

            // reset flag for changed network settings
            bool isDhcp = false;
            // isDhcp ends up true only when an adapter is newly switched to DHCP. It controls the
            // alert and the extra wait below.
            this.m_IsNetworkSettingChanged = false;

            // no need to do anything if dialog got canceled
            if (!this.m_IsClosedOk)
            {
                // A canceled dialog writes nothing and reports no change.
                return;
            }

            // check for valid values (working through all possible fields)
            string error = this.errorProvider1.GetError(this.txtIpAddressBack);
            if (!string.IsNullOrEmpty(error))
            {
                CUtil.ShowMsgBox(
                    error,
                    frmDialogNetworkSettings_Resources.Network_settings,
                    eMsgBoxButtons.OK,
                    MessageBoxIcon.Warning);

                // After an error the dialog stays open. m_IsClosing is reset so that the next OK
                // runs all the checks again.
                e.Cancel = true;
                this.CancelClosing();
                this.m_IsClosing = false;
                this.txtIpAddressBack.Focus();

                return;
            }

            // check back subnet mask
            error = this.errorProvider1.GetError(this.txtSubnetMaskBack);
            if (!string.IsNullOrEmpty(error))
            {
                CUtil.ShowMsgBox(
                    error,
                    frmDialogNetworkSettings_Resources.Network_settings,
                    eMsgBoxButtons.OK,
                    MessageBoxIcon.Warning);

                e.Cancel = true;
                this.CancelClosing();
                this.m_IsClosing = false;
                this.txtSubnetMaskBack.Focus();

                return;
            }

            // check front IP
            if (this.grpFrontSide.Enabled)
            {
                error = this.errorProvider1.GetError(this.txtIpAddressFront);
                if (!string.IsNullOrEmpty(error))
                {
                    CUtil.ShowMsgBox(
                        error,
                        frmDialogNetworkSettings_Resources.Network_settings,
                        eMsgBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    e.Cancel = true;
                    this.CancelClosing();
                    this.m_IsClosing = false;
                    this.txtIpAddressFront.Focus();

                    return;
                }

                // check front subnet mask
                error = this.errorProvider1.GetError(this.txtSubnetMaskFront);
                if (!string.IsNullOrEmpty(error))
                {
                    CUtil.ShowMsgBox(
                        error,
                        frmDialogNetworkSettings_Resources.Network_settings,
                        eMsgBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    e.Cancel = true;
                    this.CancelClosing();
                    this.m_IsClosing = false;
                    this.txtSubnetMaskFront.Focus();

                    return;
                }
            }

            // check gateway
            error = this.errorProvider1.GetError(this.txtGateway);
            if (!string.IsNullOrEmpty(error))
            {
                CUtil.ShowMsgBox(
                    error,
                    frmDialogNetworkSettings_Resources.Network_settings,
                    eMsgBoxButtons.OK,
                    MessageBoxIcon.Warning);

                e.Cancel = true;
                this.CancelClosing();
                this.m_IsClosing = false;
                this.txtGateway.Focus();

                return;
            }

            // apply new network values if any
            this.grpBackplaneSide.Enabled = false;
            this.grpFrontSide.Enabled = false;
            this.listBox1.Enabled = false;
            this.lblGateway.Enabled = false;
            this.txtGateway.Enabled = false;
            if (this.m_NetworkData.HasSpecificAdapter(
                    eAdapterPosition.BackplaneSide))
            {
                // The DHCP state in m_NetworkData is still the device's value here, so this
                // comparison finds a real switch. A later front-side switch overwrites the value
                // set from the backplane side.
                if (this.m_NetworkData.GetIsDhcp(
                        eAdapterPosition.BackplaneSide)
                    != this.cbDhcpBack.Checked)
                {
                    isDhcp = this.cbDhcpBack.Checked;
                }
                this.m_NetworkData.SetIsDhcp(
                    eAdapterPosition.BackplaneSide,
                    this.cbDhcpBack.Checked);

                // The address and mask are written only for a static setup. Under DHCP,
                // m_NetworkData keeps the values it already had.
                if (!this.cbDhcpBack.Checked)
                {
                    this.m_NetworkData.SetIpAddress(
                        eAdapterPosition.BackplaneSide,
                        this.txtIpAddressBack.Text);
                    this.m_NetworkData.SetSubnetMask(
                        eAdapterPosition.BackplaneSide,
                        this.txtSubnetMaskBack.Text);
                }
            }

            if (this.m_NetworkData.HasSpecificAdapter(
                    eAdapterPosition.FrontSide))
            {
                if (this.m_NetworkData.GetIsDhcp(
                        eAdapterPosition.FrontSide)
                    != this.cbDhcpFront.Checked)
                {
                    isDhcp = this.cbDhcpFront.Checked;
                }
                this.m_NetworkData.SetIsDhcp(
                    eAdapterPosition.FrontSide,
                    this.cbDhcpFront.Checked);

                if (!this.cbDhcpFront.Checked)
                {
                    this.m_NetworkData.SetIpAddress(
                        eAdapterPosition.FrontSide,
                        this.txtIpAddressFront.Text);
                    this.m_NetworkData.SetSubnetMask(
                        eAdapterPosition.FrontSide,
                        this.txtSubnetMaskFront.Text);
                }
            }

            // The gateway is always written back. While its field was disabled, it still holds the
            // loaded value.
            this.m_NetworkData.Gateway = this.txtGateway.Text;

            // reset application on module side
            try
            {
                // -- set network settings to device --
                this.m_XDevices.Device.SetNetworkData(
                    this.m_Uuid,
                    this.m_IsUdp,
                    this.m_NetworkData);

                // device connected via Ethernet may need some time to obtain a new DHCP address
                if (this.m_XDevices.Device.IsConnectedViaEthernet(this.m_Uuid))
                {
                    if (isDhcp)
                    {
                        // present information to user
                        this.m_XDevices.ShowAlert(
                            this,
                            frmDialogNetworkSettings_Resources.Due_to_the_new_DHCP_setting_it_might_take_some_time_bruntil_the_new_IP_address_is_obtained_by_the_module);

                        // give module some time
                        Thread.Sleep(1000);
                    }
                }

                // parent caller needs to reconnect QuantumX Assistant to module
                this.m_IsNetworkSettingChanged = true;

                // wait until the module has applied the new settings
                if (this.m_IsUdp)
                {
                    // Over UDP the dialog waits for the progress bar to fill. It takes one step
                    // now, then one step per ProgressTimer tick, which the designer sets to every
                    // 1000 ms.
                    this.InitProgressBar(6);
                    Cursor.Current = Cursors.WaitCursor;
                    this.Refresh();
                    this.IncrementProgress();
                    this.ProgressTimer.Start();
                    // The loop runs on the UI thread. Application.DoEvents lets the Windows Forms
                    // timer's Tick run; without it, IncrementProgress would never be called and
                    // the loop would never end.
                    while (!this.IsProgressMax)
                    {
                        Thread.Sleep(500);
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(
                    CUtil.eTraceType.Error,
                    0,
                    "Error changing network settings - {0}",
                    CUtil.BuildExceptionString(ex));
                CUtil.ShowMsgBox(
                    ex.Message,
                    frmDialogNetworkSettings_Resources.Network_settings,
                    eMsgBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Cleanup runs on success and on failure, but only for the UDP path that set up
                // the progress bar.
                if (this.m_IsUdp)
                {
                    this.ProgressTimer.Stop();
                    this.StatusBarText = string.Empty;
                    this.HideProgressBar();
                    Cursor.Current = Cursors.Default;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Arrange layout if size got changed due to other dpi.
        /// </summary>
        /// <param name="sender">Object that fires event.</param>
        /// <param name="e">Parameters related to event.</param>
        private void frmDialogNetworkSettings_Resize(object sender, EventArgs e)
        {
            // The info label is never smaller than 49 px. It grows to the preferred height of its
            // wrapped text, for example at higher DPI.
            int height = Math.Max(
                49,
                this.lblInfo.GetPreferredSize(this.lblInfo.Size).Height);
            if (this.lblInfo.Height != height)
            {
                this.lblInfo.Height = height;
            }
        }

        /// <summary>
        /// Setting text fields according to DHCP status.
        /// </summary>
        /// <param name="sender">Object that fires event.</param>
        /// <param name="e">Parameters related to event.</param>
        private void cbDhcp_CheckedChanged(object sender, EventArgs e)
        {
            // get state and side of the check box
            bool isChecked = (sender as CheckBox).Checked;
            // The side is chosen by reference: any sender other than cbDhcpBack is treated as the
            // front check box.
            bool isBackplane = sender.Equals(this.cbDhcpBack);

            // enable or disable values
            if (isBackplane)
            {
                this.txtIpAddressBack.Enabled = !isChecked;
                this.txtSubnetMaskBack.Enabled = !isChecked;
            }
            else
            {
                this.txtIpAddressFront.Enabled = !isChecked;
                this.txtSubnetMaskFront.Enabled = !isChecked;
            }

            // Check IP and subnet Mask. (DHCP must lead to reset all errors.)
            if (isChecked)
            {
                if (isBackplane)
                {
                    if (!string.IsNullOrEmpty(this.errorProvider1.GetError(this.txtIpAddressBack)))
                    {
                        this.errorProvider1.SetError(this.txtIpAddressBack, string.Empty);
                    }
                    if (!string.IsNullOrEmpty(this.errorProvider1.GetError(this.txtSubnetMaskBack)))
                    {
                        this.errorProvider1.SetError(this.txtSubnetMaskBack, string.Empty);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.errorProvider1.GetError(this.txtIpAddressFront)))
                    {
                        this.errorProvider1.SetError(this.txtIpAddressFront, string.Empty);
                    }
                    if (!string.IsNullOrEmpty(this.errorProvider1.GetError(this.txtSubnetMaskFront)))
                    {
                        this.errorProvider1.SetError(this.txtSubnetMaskFront, string.Empty);
                    }
                }
            }
            else
            {
                // When DHCP is turned off, the re-enabled IP field is validated again right away.
                // The subnet mask field is not validated here.
                if (isBackplane)
                {
                    this.txtIpAddress_Validating(
                        this.txtIpAddressBack,
                        new CancelEventArgs());
                }
                else
                {
                    this.txtIpAddress_Validating(
                        this.txtIpAddressFront,
                        new CancelEventArgs());
                }
            }

            // set changed flag
            if ((sender as CheckBox).Tag != null)
            {
                this.SetChangedFlag(
                    isBackplane ? 
                        eChangedFlag.DhcpBack :
                        eChangedFlag.DhcpFront,
                    !isChecked.Equals((sender as CheckBox).Tag));
            }

            // check OK button
            this.OkEnable = ((uint)this.m_Changes != 0);

            // enable or disable gateway
            this.txtGateway.Enabled = !this.m_IsUdp &&
                (this.txtIpAddressBack.Enabled || this.txtIpAddressFront.Enabled);
        }

        /// <summary>
        /// Check if Key inputs in IP address field are 
        /// 'Return' that shall lead to input check.
        /// </summary>
        /// <param name="sender">Object that fires event.</param>
        /// <param name="e">Parameters related to event.</param>
        private void txtIpAddress_PreviewKeyDown(
            object sender, 
            PreviewKeyDownEventArgs e)
        {
            // set the flag to specify that pressing RETURN 
            // should raise the KeyDown event
            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Enter)
            {
                // Marking Enter as an input key keeps it in the text box instead of letting the
                // dialog handle it. Moving focus to the next control then triggers Validating for
                // this field.
                e.IsInputKey = true;
                Control control = this.GetNextControl(sender as Control, true);
                if (control != null)
                {
                    control.Focus();
                }
            }
        }

        /// <summary>
        /// Validation of IP address text field.
        /// </summary>
        /// <param name="sender">Object that fires event.</param>
        /// <param name="e">Parameters related to event.</param>
        /// <remarks>Not realized for .Net IP address as validity check 
        /// scales the IP value to byte range.</remarks>
        private void txtIpAddress_TextChanged(object sender, EventArgs e)
        {
            // Validation runs on every keystroke, so the error icon and the OK button follow the
            // text as it is typed.
            this.txtIpAddress_Validating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// Check input for valid IP address text.
        /// </summary>
        /// <param name="sender">Object that fires event.</param>
        /// <param name="e">Parameters related to event.</param>
        private void txtIpAddress_Validating(object sender, CancelEventArgs e)
        {
            // stop if text is not valid IP format or if it is not enabled
            TextBox textBox = sender as TextBox;
            bool isBackplaneIp = textBox.Equals(this.txtIpAddressBack);
            bool isBackplaneSM = textBox.Equals(this.txtSubnetMaskBack);
            // The flags are compared by reference against the five fields. One handler serves all
            // of them.
            bool isBackplane = isBackplaneIp | isBackplaneSM;
            bool isFrontIp = textBox.Equals(this.txtIpAddressFront);
            bool isFrontSM = textBox.Equals(this.txtSubnetMaskFront);
            bool isFront = isFrontIp | isFrontSM;
            bool isGateway = textBox.Equals(this.txtGateway);
            bool isEnabled = textBox.Enabled;
            // The gateway uses the IP address rule. Only the two mask fields use the subnet mask
            // rule.
            bool isOk = (isBackplaneIp | isFrontIp | isGateway) ? 
                CUtil.IsIpValid(textBox.Text) : 
                CUtil.IsSubnetMaskValid(textBox.Text);
            bool isError = false;
            string errorMessage = string.Empty;
            // A disabled field (DHCP, missing adapter or UDP gateway) produces no error, and an
            // existing error on it is cleared below.
            if (isEnabled)
            {
                // IP address format valid?
                isError = !isOk && (!isGateway || !string.IsNullOrEmpty(textBox.Text));
                if (isError)
                {
                    if (isGateway)
                    {
                        errorMessage = frmDialogNetworkSettings_Resources.The_entered_gateway_address_is_not_valid;
                    }
                    else
                    {
                        errorMessage = (isBackplaneIp | isFrontIp) ?
                            frmDialogNetworkSettings_Resources.The_entered_IP_address_is_not_valid :
                            frmDialogNetworkSettings_Resources.The_entered_subnet_mask_is_not_valid;
                    }
                }
                else if (isBackplaneIp | isFrontIp)
                {
                    // IP address differs from computer network adapter settings?
                    isError = this.m_PcIpAddresses.Exists(delegate (string s)
                    {
                        return s.StartsWith(textBox.Text + " ");
                    });
                    if (isError)
                    {
                        errorMessage = frmDialogNetworkSettings_Resources.The_entered_IP_address_must_differ_from_the_computer_settings_below;
                    }

                    // IP address doesn't start with 24 or 25 used for IPoverFireWire
                    if (!isError && (textBox.Text.StartsWith("24.") || textBox.Text.StartsWith("25.")))
                    {
                        isError = true;
                        errorMessage = frmDialogNetworkSettings_Resources.The_entered_IP_address_must_not_start_with_24_or_25_reserved_for_IPoverFireWire;
                    }

                    // IP address doesn't start with 169.254 used for APIPA
                    if (!isError && textBox.Text.StartsWith("169.254."))
                    {
                        isError = true;
                        errorMessage = frmDialogNetworkSettings_Resources.The_entered_IP_address_must_not_start_with_169254_reserved_for_APIPA;
                    }
                }
                if (!isError)
                {
                    // IP address is valid
                    if ((isBackplane && this.txtIpAddressFront.Enabled) ||
                        (isFront && this.txtIpAddressBack.Enabled))
                    {
                        // front or back differ?
                        isError = this.txtIpAddressBack.Text.Equals(
                            this.txtIpAddressFront.Text);
                        if (isError)
                        {
                            errorMessage = frmDialogNetworkSettings_Resources.The_entered_IP_addresses_must_differ_front_and_rear;
                        }
                        else
                        {
                            // Each address is masked with its own side's mask. Unparsable values
                            // count as different subnets, so the format errors above take
                            // priority.
                            isError = CheckForSameSubNet(
                                this.txtIpAddressBack.Text,
                                this.txtIpAddressFront.Text,
                                this.txtSubnetMaskBack.Text,
                                this.txtSubnetMaskFront.Text);
                            if (isError)
                            {
                                errorMessage = frmDialogNetworkSettings_Resources.The_entered_IP_addresses_must_be_in_different_subnets;
                            }
                        }
                    }
                }
                // Only one field shows an error at a time. Every other field's message is removed
                // before this one is set.
                if (isError)
                {
                    // remove error on control that was valid before
                    if (!isBackplaneIp && !string.IsNullOrEmpty(
                        this.errorProvider1.GetError(this.txtIpAddressBack)))
                    {
                        this.errorProvider1.SetError(this.txtIpAddressBack, string.Empty);
                    }
                    if (!isBackplaneSM && !string.IsNullOrEmpty(
                        this.errorProvider1.GetError(this.txtSubnetMaskBack)))
                    {
                        this.errorProvider1.SetError(this.txtSubnetMaskBack, string.Empty);
                    }
                    if (!isFrontIp && !string.IsNullOrEmpty(
                        this.errorProvider1.GetError(this.txtIpAddressFront)))
                    {
                        this.errorProvider1.SetError(this.txtIpAddressFront, string.Empty);
                    }
                    if (!isFrontSM && !string.IsNullOrEmpty(
                        this.errorProvider1.GetError(this.txtSubnetMaskFront)))
                    {
                        this.errorProvider1.SetError(this.txtSubnetMaskFront, string.Empty);
                    }
                    if (!isGateway && !string.IsNullOrEmpty(
                        this.errorProvider1.GetError(this.txtGateway)))
                    {
                        this.errorProvider1.SetError(this.txtGateway, string.Empty);
                    }

                    // prepare error for presentation
                    this.errorProvider1.SetError(textBox, errorMessage);
                    this.errorProvider1.SetIconAlignment(
                        textBox, ErrorIconAlignment.MiddleLeft);

                    // cancel the event and select the text to be corrected by the user.
                    textBox.Focus();
                }
            }

            // A field that is now valid, or disabled, loses its old message.
            if (!isError && !string.IsNullOrEmpty(this.errorProvider1.GetError(textBox)))
            {
                // clear error
                this.errorProvider1.SetError(textBox, string.Empty);
            }

            // set changed flag
            if (!isError && textBox.Tag != null)
            {
                eChangedFlag flag = eChangedFlag.None;
                if (isBackplaneIp)
                {
                    flag = eChangedFlag.IpBack;
                }
                else if (isBackplaneSM)
                {
                    flag = eChangedFlag.SubnetBack;
                }
                else if (isFrontIp)
                {
                    flag = eChangedFlag.IpFront;
                }
                else if (isFrontSM)
                {
                    flag = eChangedFlag.SubnetFront;
                }
                else if (isGateway)
                {
                    flag = eChangedFlag.Gateway;
                }
                this.SetChangedFlag(flag, !textBox.Text.Equals(textBox.Tag));
            }

            // check OK button
            this.OkEnable = !isError && ((uint)this.m_Changes != 0);
            // Canceling the Validating event keeps focus in the field until it is valid.
            e.Cancel = isError;
        }

        /// <summary>
        /// Increment progress of progress bar.
        /// </summary>
        /// <param name="sender">Object that fires event.</param>
        /// <param name="e">Parameters related to event.</param>
        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            this.IncrementProgress();
        }

        /// <summary>
        /// Sets or resets flag status within m_Changes flag variable.
        /// </summary>
        /// <param name="flag">Flag to be set or reset.</param>
        /// <param name="isSet">True to set flag.</param>
        private void SetChangedFlag(eChangedFlag flag, bool isSet)
        {
            if (isSet)
            {
                this.m_Changes |= flag;
            }
            else
            {
                // Clearing one flag leaves the others untouched. OK stays enabled while any other
                // flag is still set.
                this.m_Changes &= ~flag;
            }
        }

        /// <summary>
        /// Retrieve the IP addresses of PC adapters.
        /// </summary>
        /// <returns>List of detected IP addresses.</returns>
        private List<string> GetIpAddressesOfPc()
        {
            List<string> ipAddresses = new List<string>();

            NetworkInterface[] networkInterfaces = 
                NetworkInterface.GetAllNetworkInterfaces();
            if (networkInterfaces != null && networkInterfaces.Length > 0)
            {
                foreach (NetworkInterface interfaze in networkInterfaces)
                {
                    // Only active, non-loopback IPv4 addresses are listed, because only those are
                    // compared against the device addresses.
                    if (interfaze.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue; // not for external communication
                    }
                    if (interfaze.OperationalStatus != OperationalStatus.Up)
                    {
                        continue; // currently inactive
                    }
                    if (interfaze.Supports(NetworkInterfaceComponent.IPv4) == false)
                    {
                        continue; // QuantumX only supports IPv4
                    }
                    IPInterfaceProperties ipInterfaceProperties = interfaze.GetIPProperties();
                    if (ipInterfaceProperties.UnicastAddresses.Count > 0)
                    {
                        foreach (UnicastIPAddressInformation unicastAddressInformation in
                            ipInterfaceProperties.UnicastAddresses)
                        {
                            if (unicastAddressInformation.Address.AddressFamily ==
                                AddressFamily.InterNetwork)
                            {
                                // The header line is added just before the first address, so a
                                // computer without an active IPv4 address yields an empty list.
                                // The label texts are reused without their colons as column
                                // titles.
                                if (ipAddresses.Count == 0)
                                {
                                    // set status line at first adapter
                                    ipAddresses.Add(string.Format(
                                        "{0} \t{1} \t{2}",
                                        this.lblIpAddressBack.Text.Replace(":", string.Empty),
                                        this.lblSubnetMaskBack.Text.Replace(":", string.Empty),
                                        frmDialogNetworkSettings_Resources.Adapter_name));
                                }
                                // Mask and name follow the address after a space and a tab. The
                                // match on address plus space in the validation depends on this
                                // format.
                                ipAddresses.Add(string.Format(
                                    "{0} \t{1} \t{2}",
                                    unicastAddressInformation.Address,
                                    unicastAddressInformation.IPv4Mask,
                                    interfaze.Name));
                            }
                        }
                    }
                }
            }

            return ipAddresses;
        }

        /// <summary>
        /// Check for the same subnet addresses 'ip1' and 'ip2' are located.
        /// </summary>
        /// <param name="ip1">first IP address string.</param>
        /// <param name="ip2">second IP address string.</param>
        /// <param name="subNet1">first subnet address string.</param>
        /// <param name="subNet2">second subnet address string.</param>
        /// <returns>True for same subnet.</returns>
        static private bool CheckForSameSubNet(
            string ip1,
            string ip2,
            string subNet1,
            string subNet2)
        {
            // The result is true only if all four values parse as IPv4 addresses. Any parse
            // failure, or a 16-byte IPv6 result, returns false.
            IPAddress address = null;
            byte[] ip1Bytes = null;
            byte[] ip2Bytes = null;
            byte[] subNet1Bytes = null;
            byte[] subNet2Bytes = null;

            if (!IPAddress.TryParse(ip1, out address)) {  return false; }
            ip1Bytes = address.GetAddressBytes();
            if (!IPAddress.TryParse(ip2, out address)) { return false; }
            ip2Bytes = address.GetAddressBytes();
            if (!IPAddress.TryParse(subNet1, out address)) { return false; }
            subNet1Bytes = address.GetAddressBytes();
            if (!IPAddress.TryParse(subNet2, out address)) { return false; }
            subNet2Bytes = address.GetAddressBytes();

            if (ip1Bytes.Length != 4) { return false; }
            if (ip2Bytes.Length != 4) { return false; }
            if (subNet1Bytes.Length != 4) { return false; }
            if (subNet2Bytes.Length != 4) { return false; }

            for (int i = 0; i < 4; i++)
            {
                if ((ip1Bytes[i] & subNet1Bytes[i]) != (ip2Bytes[i] & subNet2Bytes[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
