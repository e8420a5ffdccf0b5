/*
 * Reads a module's network settings by its Uuid through clQXFrameworkUtilites.GetNetworkData,
 * shows the backplane and front adapters, the gateway and the PC's own IPv4 addresses, and writes
 * edits back when the dialog closes with OK. Address boxes are checked on every text change and on
 * DHCP toggles, and the results are kept as texts in errorProvider1. The closing handler reads
 * those texts: the first one found stops the close. With no errors it saves through SetNetworkData
 * and offers a module restart. Uuid and IsUdp must be set before the form loads, because Load
 * reads them.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.XAPI;

using TraceTool;
using SELDAVIK.QuantumX_Assistant.GUI;

#endregion

namespace SELDAVIK.XUpdater.GUI
{
  public partial class frmDialogNetworkSettings : frmDialogTemplate
  {
    #region private members

    /// <summary>
    /// Null until Load reads the data successfully; FormClosing writes nothing while it is null.
    /// </summary>
    private clNetworkData m_NetworkData;
    private UInt64 m_Uuid;
    /// <summary>
    /// Reset to false at the start of every closing and set true only when the user answers Yes to
    /// the restart question.
    /// </summary>
    private bool m_Restart;
    /// <summary>
    /// Passed to both GetNetworkData and SetNetworkData, so the same transport is used for reading
    /// and writing.
    /// </summary>
    private bool m_IsUdp;

    #endregion
    //#################################################################################################

    #region constructors and destructor

    public frmDialogNetworkSettings()
    {
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }
    #endregion
    //#################################################################################################

    #region properties

    /// <summary>
    /// Gets/sets Uuid of module to change settings
    /// </summary>
    public UInt64 Uuid
    {
      get { return m_Uuid; }
      set { m_Uuid = value; }
    }

    /// <summary>
    /// Gets if module has to be turned off/on
    /// </summary>
    public bool Restart
    {
      get { return m_Restart; }
    }

    public bool IsUdp
    {
      get { return m_IsUdp; }
      set { m_IsUdp = value; }
    }

    #endregion
    //#################################################################################################

    #region private methods

    private void frmDialogNetworkSettings_Load(object sender, EventArgs e)
    {
      // Raises the settings panel above lblInfo in the z-order.
      panel2.BringToFront();

      // Both groups start disabled, so if reading fails or returns null the early returns leave
      // them disabled and empty.
      grpBackplaneSide.Enabled = false;
      grpFrontSide.Enabled = false;
      if (!clQXFrameworkUtilites.GetNetworkData(m_Uuid, m_IsUdp, out m_NetworkData))
      {
        return;
      }
      else if(m_NetworkData == null)
      {
        return;
      }

      // Each group is enabled only when the module has that adapter. Assigning Checked and Text
      // below raises CheckedChanged and TextChanged, so the loaded values are validated at once.
      grpBackplaneSide.Enabled = m_NetworkData.HasSpecificAdapter(clEth.eAdapterPosition.BackplaneSide);
      if (grpBackplaneSide.Enabled)
      {
        cbDhcpBack.Checked = m_NetworkData.GetIsDhcp(clEth.eAdapterPosition.BackplaneSide);
        txtIpAddressBack.Enabled = !cbDhcpBack.Checked;
        txtIpAddressBack.Text = m_NetworkData.GetIpAddress(clEth.eAdapterPosition.BackplaneSide);
        txtSubnetMaskBack.Enabled = !cbDhcpBack.Checked;
        txtSubnetMaskBack.Text = m_NetworkData.GetSubnetMask(clEth.eAdapterPosition.BackplaneSide);
      }

      grpFrontSide.Enabled = m_NetworkData.HasSpecificAdapter(clEth.eAdapterPosition.FrontSide);
      if (grpFrontSide.Enabled)
      {
        cbDhcpFront.Checked = m_NetworkData.GetIsDhcp(clEth.eAdapterPosition.FrontSide);
        txtIpAddressFront.Enabled = !cbDhcpFront.Checked;
        txtIpAddressFront.Text = m_NetworkData.GetIpAddress(clEth.eAdapterPosition.FrontSide);
        txtSubnetMaskFront.Enabled = !cbDhcpFront.Checked;
        txtSubnetMaskFront.Text = m_NetworkData.GetSubnetMask(clEth.eAdapterPosition.FrontSide);
      }

      txtGateway.Text = m_NetworkData.GateWay;

      listBox1.Items.Clear();
      // Rows are tab-separated columns. The list and the list box's Graphics and font go to
      // CUtil.FitTabSizes, and its result is added; the using block disposes the Graphics.
      List<string> l_Items = GetIpAddressesOfPc();
      if (l_Items.Count > 0)
      {
        using (Graphics l_Graphics = listBox1.CreateGraphics())
        {
          listBox1.Items.AddRange(CUtil.FitTabSizes(l_Items.ToArray(), l_Graphics, listBox1.Font));
        }
      }

      // Focus goes to the backplane DHCP box when that adapter exists, otherwise to the front one.
      if (grpBackplaneSide.Enabled)
      {
        cbDhcpBack.Focus();
      }
      else if (grpFrontSide.Enabled)
      {
        cbDhcpFront.Focus();
      }
    }

    private void frmDialogNetworkSettings_FormClosing(object sender, FormClosingEventArgs e)
    {
      m_Restart = false;
      // Only an OK close saves anything; other closes leave the module untouched.
      if (!m_IsClosedOk)
      {
        return;
      }
      // Without data read at load there is nothing to write.
      if (m_NetworkData == null)
      {
        return;
      }

      // The checks run in a fixed order: backplane address, backplane mask, then front address and
      // mask only if that group is enabled, then gateway. The first error found shows a message,
      // cancels the close in both the event and the base form, and focuses the offending box.
      if (!String.IsNullOrEmpty(errorProvider1.GetError(txtIpAddressBack)))
      {
        CUtil.ShowMsgBox(frmDialogNetworkSettings_Resources.The_entered_IP_address_is_not_valid, frmDialogNetworkSettings_Resources.Network_settings, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
        base.CancelClosing();
        txtIpAddressBack.Focus();
        return;
      }
      if (!String.IsNullOrEmpty(errorProvider1.GetError(txtSubnetMaskBack)))
      {
        CUtil.ShowMsgBox(frmDialogNetworkSettings_Resources.The_entered_subnet_mask_is_not_valid, frmDialogNetworkSettings_Resources.Network_settings, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
        base.CancelClosing();
        txtSubnetMaskBack.Focus();
        return;
      }

      if (grpFrontSide.Enabled)
      {
        if (!String.IsNullOrEmpty(errorProvider1.GetError(txtIpAddressFront)))
        {
          CUtil.ShowMsgBox(frmDialogNetworkSettings_Resources.The_entered_IP_address_is_not_valid, frmDialogNetworkSettings_Resources.Network_settings, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
          e.Cancel = true;
          base.CancelClosing();
          txtIpAddressFront.Focus();
          return;
        }
        if (!String.IsNullOrEmpty(errorProvider1.GetError(txtSubnetMaskFront)))
        {
          CUtil.ShowMsgBox(frmDialogNetworkSettings_Resources.The_entered_subnet_mask_is_not_valid, frmDialogNetworkSettings_Resources.Network_settings, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
          e.Cancel = true;
          base.CancelClosing();
          txtSubnetMaskFront.Focus();
          return;
        }
      }
      if (!String.IsNullOrEmpty(errorProvider1.GetError(txtGateway)))
      {
        CUtil.ShowMsgBox(frmDialogNetworkSettings_Resources.The_entered_gateway_address_is_not_valid, frmDialogNetworkSettings_Resources.Network_settings, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
        base.CancelClosing();
        txtGateway.Focus();
        return;
      }

      // Inputs are disabled before saving so they can't be changed during the save, the question
      // and the wait. The write-back below therefore asks HasSpecificAdapter instead of the
      // group's Enabled flag, which is now false.
      grpBackplaneSide.Enabled = false;
      grpFrontSide.Enabled = false;
      listBox1.Enabled = false;
      lblGateway.Enabled = false;
      txtGateway.Enabled = false;

      if (m_NetworkData.HasSpecificAdapter(clEth.eAdapterPosition.BackplaneSide))
      {
        m_NetworkData.SetIsDhcp(clEth.eAdapterPosition.BackplaneSide, cbDhcpBack.Checked);
        m_NetworkData.SetIpAddress(clEth.eAdapterPosition.BackplaneSide, txtIpAddressBack.Text);
        m_NetworkData.SetSubnetMask(clEth.eAdapterPosition.BackplaneSide, txtSubnetMaskBack.Text);
      }

      if (m_NetworkData.HasSpecificAdapter(clEth.eAdapterPosition.FrontSide))
      {
        m_NetworkData.SetIsDhcp(clEth.eAdapterPosition.FrontSide, cbDhcpFront.Checked);
        m_NetworkData.SetIpAddress(clEth.eAdapterPosition.FrontSide, txtIpAddressFront.Text);
        m_NetworkData.SetSubnetMask(clEth.eAdapterPosition.FrontSide, txtSubnetMaskFront.Text);
      }

      m_NetworkData.GateWay = txtGateway.Text;


      try
      {
        clQXFrameworkUtilites.SetNetworkData(m_Uuid, m_IsUdp, m_NetworkData);

        // Measures how long the user takes to answer the restart question; that time counts toward
        // the 6 s wait below.
        Stopwatch l_Stopwatch = Stopwatch.StartNew();
        m_Restart = CUtil.ShowMsgBox(frmDialogNetworkSettings_Resources.The_new_settings_take_effect_after_a_restart_of_the_modulebrbrDo_you_want_to_restart_the_module_now, frmDialogNetworkSettings_Resources.Network_settings, eMsgBoxButtons.YesNo, 
                                      MessageBoxIcon.Question) == DialogResult.Yes;
        l_Stopwatch.Stop();

        this.Refresh();
        this.BringToFront();
        if (m_Restart)
        {
          StatusBarText = frmDialogNetworkSettings_Resources.Preparing_for_restart;
          InitProgressBar(6);

          Cursor.Current = Cursors.WaitCursor;
          this.Refresh();

          // The reboot waits until 6 s have passed since the question was shown. Example: an
          // answer after 2500 ms gives l_Wait 3500 and a bar of 3500/1000+1 = 4 steps. An answer
          // after 6 s or more skips the wait.
          int l_Wait = 6000 - (int)l_Stopwatch.ElapsedMilliseconds;

          if (l_Wait > 0)
          {
            InitProgressBar(l_Wait / 1000 + 1);

            ProgressTimer.Start();
            // ProgressTimer ticks once per 1000 ms and advances the bar. Sleeping 500 ms and
            // calling DoEvents lets those ticks run on this thread until the base form reports the
            // bar full.
            while (!IsProgressMax)
            {
              Thread.Sleep(500);
              Application.DoEvents();
            }
          }

          String l_Error = String.Empty;
          // A failed reboot shows the returned error text, but the close still goes ahead and
          // Restart stays true.
          if (!clQXFrameworkUtilites.RebootUDP(m_Uuid, ref l_Error))
          {
            CUtil.ShowMsgBox(l_Error, frmDialogNetworkSettings_Resources.Error, eMsgBoxButtons.OK, MessageBoxIcon.Error);
          }
          else
          {
            // After a successful reboot the UI thread is blocked for 5 s before the form closes.
            Thread.Sleep(5000);
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure while saving or restarting is logged, shown to the user, and keeps the
        // dialog open.
        TTrace.Error.Send("Error changing network settings - " + CUtil.BuildExceptionString(ex));
        CUtil.ShowMsgBox(ex.Message, frmDialogNetworkSettings_Resources.Error, eMsgBoxButtons.OK, MessageBoxIcon.Error);
        e.Cancel = true;
        base.CancelClosing();
      }
      finally
      {
        // Progress and cursor state exist only on the restart path, so they are reset only when
        // m_Restart is set, including after an exception.
        if (m_Restart)
        {
          ProgressTimer.Stop();
          StatusBarText = string.Empty;
          HideProgressBar();
          Cursor.Current = Cursors.Default;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Shared by both DHCP boxes; any sender other than cbDhcpBack is treated as the front one.
    /// With DHCP on, that side's address and mask boxes are disabled.
    /// </summary>
    private void cbDhcp_CheckedChanged(object sender, EventArgs e)
    {
      Boolean l_IsDhcp = (sender as CheckBox).Checked;

      if (sender.Equals(cbDhcpBack))
      {
        txtIpAddressBack.Enabled = !l_IsDhcp;
        txtSubnetMaskBack.Enabled = !l_IsDhcp;
      }
      else
      {
        txtIpAddressFront.Enabled = !l_IsDhcp;
        txtSubnetMaskFront.Enabled = !l_IsDhcp;
      }

      // Turning DHCP on clears both address errors, because a duplicate error may sit on either
      // box. The other side is then validated again if it is still static, so its format error
      // comes back.
      if (l_IsDhcp)
      {
        if (!String.IsNullOrEmpty(errorProvider1.GetError(txtIpAddressBack)))
        {
          errorProvider1.SetError(txtIpAddressBack, String.Empty);
        }
        if (!String.IsNullOrEmpty(errorProvider1.GetError(txtIpAddressFront)))
        {
          errorProvider1.SetError(txtIpAddressFront, String.Empty);
        }
        // A side that is still static keeps its own format error.
        TextBox l_Other = sender.Equals(cbDhcpBack) ? txtIpAddressFront : txtIpAddressBack;
        if (l_Other.Enabled)
        {
          txtIpAddress_Validating(l_Other, new CancelEventArgs());
        }
      }
      else
      {
        // Turning DHCP off validates this side's address again, which restores a format or
        // duplicate error.
        if (sender.Equals(cbDhcpBack))
        {
          txtIpAddress_Validating(txtIpAddressBack, new CancelEventArgs());
        }
        else
        {
          txtIpAddress_Validating(txtIpAddressFront, new CancelEventArgs());
        }
      }
    }

    /// <summary>
    /// Sets or clears the error text for a box. TextChanged and cbDhcp_CheckedChanged call it
    /// directly with a new CancelEventArgs, which it does not read.
    /// </summary>
    private void txtIpAddress_Validating(object sender, CancelEventArgs e)
    {
      TextBox l_TextBox = sender as TextBox;
      if (!Regex.IsMatch(l_TextBox.Text, "^\\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\b$"))
      {
        String l_Message = frmDialogNetworkSettings_Resources.The_entered_IP_address_is_not_valid;
        // The message depends on which box the sender is; every sender not named here gets the IP
        // address message.
        if (sender.Equals(txtSubnetMaskBack) || sender.Equals(txtSubnetMaskFront))
        {
          l_Message = frmDialogNetworkSettings_Resources.The_entered_subnet_mask_is_not_valid;
        }
        else if (sender.Equals(txtGateway))
        {
          l_Message = frmDialogNetworkSettings_Resources.The_entered_gateway_address_is_not_valid;
        }
        errorProvider1.SetError(l_TextBox, l_Message);

        // A failed check also moves focus to that box.
        l_TextBox.Focus();
      }
      else
      {
        errorProvider1.SetError(l_TextBox, String.Empty);

        // A valid address is still marked when the front box is enabled, both adapters are static
        // and both address texts are equal. Only the box being checked gets the duplicate error.
        if (txtIpAddressFront.Enabled)
        {
          if (sender.Equals(txtIpAddressBack) || sender.Equals(txtIpAddressFront))
          {
            if (txtIpAddressBack.Text.Equals(txtIpAddressFront.Text))
            {
              if (!cbDhcpBack.Checked && !cbDhcpFront.Checked)
              {
                errorProvider1.SetError(l_TextBox, frmDialogNetworkSettings_Resources.The_entered_IP_addresses_must_differ_front_and_rear);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs only while the restart wait has started the timer; each tick is one progress step.
    /// </summary>
    private void ProgressTimer_Tick(object sender, EventArgs e)
    {
      IncrementProgressBar();
    }

    /// <summary>
    /// Returns an empty list when no interface qualifies. Only interfaces that are up, not loopback
    /// and support IPv4 count, and only their IPv4 unicast addresses are listed.
    /// </summary>
    private List<String> GetIpAddressesOfPc()
    {
      List<String> l_Items = new List<String>();

      NetworkInterface[] l_NwIntfArray = NetworkInterface.GetAllNetworkInterfaces();
      if (l_NwIntfArray != null && l_NwIntfArray.Length > 0)
      {
        foreach (NetworkInterface networkInterface in l_NwIntfArray)
        {
          if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
              networkInterface.OperationalStatus == OperationalStatus.Up &&
              networkInterface.Supports(NetworkInterfaceComponent.IPv4))
          {
            IPInterfaceProperties l_IpProps = networkInterface.GetIPProperties();
            if (l_IpProps.UnicastAddresses.Count > 0)
            {
              foreach (UnicastIPAddressInformation unicast in l_IpProps.UnicastAddresses)
              {
                if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                  // The header row is added once, just before the first address. It is built from
                  // the backplane label texts with colons removed, so "Mask:" becomes "Mask".
                  if (l_Items.Count == 0)
                  {
                    l_Items.Add(String.Format("{0} \t{1} \t{2}", lblIpAddressBack.Text.Replace(":", String.Empty), lblSubnetMaskBack.Text.Replace(":", String.Empty), frmDialogNetworkSettings_Resources.Adapter_name));
                  }
                  l_Items.Add(String.Format("{0} \t{1} \t{2}", unicast.Address, unicast.IPv4Mask, networkInterface.Name));
                }
              }
            }
          }
        }
      }
      return l_Items;
    }

    /// <summary>
    /// Wired to both address boxes, so the check runs on every keystroke and on every programmatic
    /// Text assignment.
    /// </summary>
    private void txtIpAddress_TextChanged(object sender, EventArgs e)
    {
      txtIpAddress_Validating(sender, new CancelEventArgs());
    }
    #endregion
    //#################################################################################################
  }
}
