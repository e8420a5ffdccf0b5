/*
 * Handles the commands of the module context menu in the system tree and a few window events. Each
 * command finds its target through GetTheRightClickedSystemUuid or
 * GetUuidsForRightClickExceptRoot. It pauses the background work with PauseThread while it talks
 * to m_XDevices.Device, Channel or Connector, then resumes it and resets the cursor and status
 * text. Dialogs opened here get their data before ShowDialog and are read back only when not
 * canceled. The SysLog level combo uses its Tag as a flag, so filling it from code writes no level
 * to the module. tabItem_Click swaps the backstage recent page for the one registered for the
 * clicked tab in LoadAddIn.
 */
using System;
using System.Windows.Forms;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {        
        private void bixIpAddress_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			// restart is set only when the dialog closes with OK and reports changed settings; the
			// finally block acts on it.
			bool restart = false;
			ulong uuid = this.GetTheRightClickedSystemUuid();
			try {
				// The pause happens inside the try, and the finally block always resumes the
				// thread.
				this.PauseThread();
				using(frmDialogNetworkSettings fdns = new frmDialogNetworkSettings(m_XDevices, uuid, false)) {
					fdns.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
					fdns.HelpButton = true;
					if (fdns.ShowDialog(this) == DialogResult.OK) restart = fdns.IsNetworkSettingChanged;
				}
			} catch (ApplicationException) { 
			} catch (System.Exception exc) {
				// The log entry is written in English by switching the resource culture to
				// CUtil.English and back to null, the current UI culture, before the localized
				// message box is shown. An ApplicationException is swallowed with neither.
				frmMain_Resources.Culture = CUtil.English;
				CUtil.WriteLog(CUtil.eTraceType.FATAL, 0, frmMain_Resources.Error_editing_the_network_settings_0br1, exc.GetType().FullName, exc.Message);
				frmMain_Resources.Culture = null;
				CUtil.ShowMsgBox(String.Format(frmMain_Resources.Error_editing_the_network_settings_0br1, exc.GetType().FullName, exc.Message), frmMain_Resources.Network_settings, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
			} finally {
				// The finally block runs after success and failure alike; restart can only be true
				// if the dialog itself finished.
				this.Refresh(); this.BringToFront();
				if (restart) {
					// A module reached over Ethernet is removed from the session and the tree and
					// must be reconnected by hand. A module connected another way keeps its place
					// and only reloads its settings and IP tooltip.
					if (m_XDevices.Device.IsConnectedViaEthernet(uuid)) {
						m_XDevices.Device.RemoveUUID(uuid);
						this.RemoveNodeByKey(systemTreeView1.Nodes, uuid.ToString());
						systemTreeView1.Refresh();
						this.SelectFirstNode();
						CUtil.ShowMsgBox(String.Format(frmMain_Resources.Due_to_a_change_in_the_Network_settings_you_need_to_manually_reconnect_the_module_0X12, uuid), frmMain_Resources.Network_settings, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
					} else {
						m_XDevices.Device.ReloadModuleSettings(new System.Collections.Generic.List<ulong>(1) { uuid });
						m_XDevices.ListTree.SetIpAddressToolTip(systemTreeView1.Nodes, uuid);
					}
				}
				this.ResumeThread();
			}
		}
		private void bixGatewayFunctionalityEnabling_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			DevComponents.DotNetBar.ButtonItem bix = sender as DevComponents.DotNetBar.ButtonItem; if (bix == null) return;
			// The new state is the opposite of the item's current check mark.
			bool value = !bix.Checked;
			ulong uuid = GetTheRightClickedSystemUuid();
			CUtil.WriteLog(CUtil.eTraceType.DEBUG, 0, "{0} - {1} gateway functionality", SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData.GetUuidInHex6(uuid), (value ? "Enabling" : "Disabling"));
			this.PauseThread();
			CUtil.SetWaitCursor(this);
			// The check mark is taken from what SetGatewayFunctionalityEnabling returns, not from
			// the requested value.
			bix.Checked = m_XDevices.Device.SetGatewayFunctionalityEnabling(uuid, value);
			this.ResumeThread();
			CUtil.SetDefaultCursor(this);
		}
		private void bixSetSystemTime_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			DevComponents.AdvTree.Node node = this.GetTheRightClickedSystemNode();
			// The right-clicked node's Tag must hold the module UUID as a ulong for this cast.
			ulong uuid = (ulong)node.Tag;
			// The question names the module by its node text; only Yes goes on.
			if (CUtil.ShowMsgBox(String.Format(frmMain_Resources.Do_you_really_want_to_set_the_system_timebrof_0_to_the_actual_PC_time, node.Text), frmMain_Resources.Set_system_time, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			m_XDevices.Device.SetSystemTime(uuid);
		}
		private void bixTimeSource_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			// The time source, sample rate, overload and fieldbus commands act on all
			// right-clicked modules except the root, while the quality dialogs take the one
			// right-clicked UUID.
			this.EditSyncTimeSource(this.GetUuidsForRightClickExceptRoot());
		}
		private void bixNtpQuality_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			this.ShowNtpQuality(this.GetTheRightClickedSystemUuid());
		}
		private void bixPtpQuality_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			this.ShowPtpQuality(this.GetTheRightClickedSystemUuid());
		}

		private void bixSampleRateDomain_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			this.EditSampleRateDomain(this.GetUuidsForRightClickExceptRoot());
		}
		private void bixSampleRateSpeedMode_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			this.EditSampleRateSpeedMode(this.GetUuidsForRightClickExceptRoot());
		}
		private void bixExtendedSampleRate_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			ulong uuid = GetTheRightClickedSystemUuid();
			// The log is written before the toggle, so a currently checked item logs "off", which
			// is the new state.
			CUtil.WriteLog(CUtil.eTraceType.DEBUG, 0, "{0} - Setting the extended sample rate mode to {1}", SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData.GetUuidInHex6(uuid), (this.bixExtendedSampleRate.Checked ? "off" : "on"));
			this.PauseThread();
			// The item is toggled first, so from here on Checked is the mode to set.
			this.bixExtendedSampleRate.Checked = !this.bixExtendedSampleRate.Checked;
			CUtil.SetWaitCursor(this);
			System.Collections.Generic.List<int> connectorIndices = new System.Collections.Generic.List<int>();
			// Connectors are asked for only when the mode is switched on, and the dialog allows at
			// most two checks.
			if (this.bixExtendedSampleRate.Checked) {
				using(frmDialogSelectConnectors fdsc = new frmDialogSelectConnectors()) {
					fdsc.Connectors = m_XDevices.Connector.GetConnectorList(uuid);
					fdsc.MaxSelectedCount = 2;
					fdsc.ShowDialog(this);
					// The wait cursor is set again after the modal dialog.
					CUtil.SetWaitCursor(this);
					// On cancel, the thread is resumed and the cursor reset before returning, and
					// no mode is sent to the module.
					if (fdsc.IsCanceled) { this.ResumeThread(); CUtil.SetDefaultCursor(this); return; }
					// The dialog nulls unchecked entries, so the surviving indices are the chosen
					// connectors. With four connectors and the second and fourth checked,
					// connectorIndices is [1, 3].
					for (int i = 0; i < fdsc.Connectors.Count; i++) if (fdsc.Connectors[i] != null) connectorIndices.Add(i);
				}
			}
			// When switching off, the index array is empty.
			m_XDevices.Connector.SetExtendedSampleRateMode(uuid, connectorIndices.ToArray(), this.bixExtendedSampleRate.Checked);
			// The current tree selection is handled again after the mode is set.
			this.PerformSystemTreeAfterSelect();
			this.ResumeThread();
			CUtil.SetDefaultCursor(this);
		}
		private void bixRedirectPhysicalInputs_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			ulong uuid = GetTheRightClickedSystemUuid();
			CUtil.WriteLog(CUtil.eTraceType.DEBUG, 0, "{0} - Redirecting physical inputs", SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData.GetUuidInHex6(uuid));
			this.PauseThread();
			// The channel sheet is taken before the dialog so that its active row can be restored
			// after the refresh.
			FarPoint.Win.Spread.SheetView sheetView = m_ChannelsContainer.m_Grid.ActiveSheet;
			CUtil.SetWaitCursor(this);
			using(frmDialogEditConnectorSources fdecs = new frmDialogEditConnectorSources()) {
				// The Tag is set on a clone, leaving the image from Resources.Redirect as it was.
				System.Drawing.Image image = SELDAVIK.QuantumX_Assistant.Properties.Resources.Redirect.Clone() as System.Drawing.Image;
				image.Tag = "with_background";
				fdecs.Image = image;
				fdecs.ModuleTitle = SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData.GetUuidInHex6(uuid);
				fdecs.ChannelTitles = m_XDevices.Channel.GetAInChannelTitles(uuid);
				// The dialog gets its channel titles and connector sources from
				// GetAInChannelTitles and GetAInConnectorSources and hands back the edited
				// sources.
				fdecs.ConnectorSources = m_XDevices.Channel.GetAInConnectorSources(uuid);
				fdecs.ShowDialog(this);
				CUtil.SetWaitCursor(this);
				if (!fdecs.IsCanceled) {
					// The sources are written only when not canceled. The grid is then refreshed
					// for this module, and the remembered row is made active again in column 0.
					m_XDevices.Channel.SetConnectorSources(uuid, fdecs.ConnectorSources);
					int activeRowIndex = sheetView.ActiveRowIndex;
					m_ChannelsContainer.RefreshGrid(uuid);
					m_ChannelsContainer.SetActiveCell(m_ChannelsContainer.m_Grid, activeRowIndex, 0, true);
				}
			}
			this.ResumeThread();
			CUtil.SetDefaultCursor(this);
		}
		private void bixSetOverloadDetectionMode_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			this.SetOverloadDetectionMode(GetUuidsForRightClickExceptRoot());
		}
		private void bixFieldbusMode_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			this.EditFieldbusMode(GetUuidsForRightClickExceptRoot());
		}
		private void bixFactorySettings_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			System.Collections.Generic.ICollection<DevComponents.AdvTree.Node> nodes = GetNodesForRightClickExceptRoot();
			// With one target module, the question names it; any other count, zero included, asks
			// about all modules.
			if (nodes.Count == 1) {
				// The single node is read through the collection's enumerator, since ICollection
				// has no indexer.
				System.Collections.Generic.IEnumerator<DevComponents.AdvTree.Node> test = nodes.GetEnumerator();
				test.MoveNext();
				if (CUtil.ShowMsgBox(String.Format(frmMain_Resources.Do_you_really_want_to_set_the_factory_settings_of_module_0, test.Current.Text), frmMain_Resources.Set_factory_settings, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			} else if (CUtil.ShowMsgBox(frmMain_Resources.Do_you_really_want_to_set_the_factory_settings_of_all_modules, frmMain_Resources.Set_factory_settings, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			try {
				CUtil.SetWaitCursor(this);
				// The thread is paused only while a device is connected.
				if (m_XDevices.Device.IsConnected) this.PauseThread();
				this.SetFactorySettings(nodes);
				// The grid's active row is remembered across the tree refresh and restored in
				// column 0.
				int activeRowIndex = m_ChannelsContainer.m_Grid.ActiveSheet.ActiveRowIndex;
				this.PerformSystemTreeAfterSelect();
				m_ChannelsContainer.SetActiveCell(m_ChannelsContainer.m_Grid, activeRowIndex, 0, true);
				this.SetStatusText(null);
				this.ResumeThread();
			} finally {
				// The finally block resets only the cursor.
				CUtil.SetDefaultCursor(this);
			}
		}
		private void bixSystemInfo_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			this.PauseThread();
			SetStatusText(frmMain_Resources.Show_device_parameters);
			ulong uuid = this.GetTheRightClickedSystemUuid();
			// Without a device object for the UUID, no dialog opens, but the status text and
			// thread are still restored.
			object o = m_XDevices.Device.GetConnectedDeviceObject(uuid);
			if (o != null) {
				try {
					// Before the dialog, the property lists are reset and filled for this object,
					// so it shows read-only with some properties hidden. The finally block turns
					// read-only off and clears the lists again, even if the dialog throws.
					m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
					m_XDevices.SetReadOnly(true);
					m_XDevices.AddReadOnlyPropertyNames(o);
					m_XDevices.AddHiddenPropertyNamesForInfo(o);
					using(frmDialogObjectInfo fdoi = new frmDialogObjectInfo(m_XDevices, o)) {
						fdoi.BackColor = this.BackColor;
						fdoi.MiscButton.Text = frmMain_Resources.Export;
						fdoi.MiscButton.Visible = true;
						// The dialog's extra button becomes an export button wired to
						// ExportXml_Click.
						fdoi.MiscButton.Click += new System.EventHandler(this.ExportXml_Click);
						fdoi.Image = imglMenu24.Images["Info2"];
						// The title is the device parameters text followed by the module in hex
						// between » and «.
						fdoi.Text = frmMain_Resources.Device_parameters + " »" + SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData.GetUuidInHex6(uuid) + "«";
						fdoi.HideExpandCollapseAll = true;
						fdoi.ShowDialog(this);
					}
				} finally {
					if (m_XDevices != null) {
						m_XDevices.SetReadOnly(false);
						m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
					}
				}
			}
			SetStatusText(null);
			this.ResumeThread();
		}
		private void bixModuleErrorStatus_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			SetStatusText(frmMain_Resources.Show_error_status);
			this.PauseThread();
			try {
				// The right-clicked UUID only feeds the title. The error list covers all
				// right-clicked modules except the root, and null means there is nothing to
				// report.
				ulong uuid = this.GetTheRightClickedSystemUuid();
				object o = m_XDevices.Device.GetErrorStatusList(this.GetUuidsForRightClickExceptRoot());
				if (o != null) {
					using(frmDialogShowLog fdsl = new frmDialogShowLog()) {
						fdsl.Image = SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2;
						fdsl.Text = String.Format(frmMain_Resources.Error_status_0, SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData.GetUuidInHex6(uuid));
						// With UUID 0, the title is cut before its last " »", dropping the module
						// part.
						if (uuid == 0) fdsl.Text = fdsl.Text.Substring(0, fdsl.Text.LastIndexOf(" »"));
						fdsl.ExportXml_Click += new System.EventHandler<System.EventArgs>(this.ExportXml_Click);
						fdsl.DisplayObject = o;
						fdsl.ShowDialog(this);
					}
				} else CUtil.ShowMsgBox(frmMain_Resources.There_are_no_errors, frmMain_Resources.Module_error_status, eMsgBoxButtons.OK, MessageBoxIcon.Information);
			} catch {
				// Any failure while reading or showing the list ends in a warning, and the thread
				// is resumed afterwards either way.
				CUtil.ShowMsgBox(frmMain_Resources.Unable_to_read_the_module_error_status, frmMain_Resources.Module_error_status, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
			}
			this.ResumeThread();
			this.SetStatusText(null);
		}
		private void biSysLogSettings_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) { e.Cancel = true; return; }
			ulong uuid = this.GetTheRightClickedSystemUuid();
			// The popup opens only for a nonzero UUID.
			if (uuid == 0) { e.Cancel = true; return; }
			string syslog_activation_state = "Inactive";
			try {
				// The level combo is filled only when it is visible.
				if (this.cboiSysLogLevel.Visible) {
					SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers.DeviceHelper.eSysLogLevel syslog_level = m_XDevices.Device.GetSysLogLevel(uuid);
					// While Tag is set, cboiSysLogLevel_SelectedIndexChanged ignores the changes
					// made here, so filling the list writes nothing to the module; Tag is cleared
					// at the end.
					this.cboiSysLogLevel.Tag = "programmatic change";
					this.cboiSysLogLevel.Items.Clear();
					if (syslog_level != SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers.DeviceHelper.eSysLogLevel.Unknown) {
						// The items come from the comma-separated ErrorWarningInfo text. Debug is
						// added only for the SELDAVIKRnD command-line flag or when the module is
						// already at Debug. SelectedIndex takes the enum value, so the item order
						// must match eSysLogLevel.
						this.cboiSysLogLevel.Items.AddRange(frmMain_Resources.ErrorWarningInfo.Split(','));
						if (CUtil.CommandLineArgs.SELDAVIKRnD || syslog_level == SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers.DeviceHelper.eSysLogLevel.Debug) this.cboiSysLogLevel.Items.Add("Debug");
						this.cboiSysLogLevel.SelectedIndex = (int)syslog_level;
					} else {
						// An unknown level shows a single Unknown item.
						this.cboiSysLogLevel.Items.Add(frmMain_Resources.Unknown);
						this.cboiSysLogLevel.SelectedIndex = 0;
					}
					this.cboiSysLogLevel.Tag = null;
				}
				string ip = m_XDevices.Device.GetSysLogServerIp(uuid);
				string this_host_ip = m_XDevices.Device.GetHostIP(uuid);
				// An empty server IP means SysLog is off, and a server IP equal to the host IP
				// means this PC is the server. Activate is offered unless this PC already is, and
				// Deactivate whenever any server is set.
				bool activated = !String.IsNullOrEmpty(ip);
				bool this_host = (activated && ip == this_host_ip);
				if (activated) {
					if (this_host) syslog_activation_state = frmMain_Resources.Active_for_this_PC;
					else syslog_activation_state = String.Format(frmMain_Resources.Activated_by_another_host_0, ip);
				}
				this.biSysLogActivationState.Text = syslog_activation_state;
				this.tbiSysLogServerIP.Text = ip;
				this.biSysLogActivate.Enabled = !this_host;
				this.biSysLogDeactivate.Enabled = activated;
			} catch (System.Exception exc) {
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, CUtil.BuildExceptionString(exc));
				// On any error, the popup is canceled and the message takes the sender's text as
				// its title.
				e.Cancel = true;
				CUtil.ShowMsgBox(String.Format(frmMain_Resources.Error_reading_the_SysLog_settings__0, exc.Message), (sender as DevComponents.DotNetBar.ButtonItem).Text, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void cboiSysLogLevel_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			// Changes made from code, marked by Tag, are not written to the module.
			if (this.cboiSysLogLevel.Tag != null) return;
			try {
				ulong uuid = this.GetTheRightClickedSystemUuid();
				// The selected index is cast to eSysLogLevel, relying on the item order filled in
				// the popup.
				m_XDevices.Device.SetSysLogLevel(uuid, (SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers.DeviceHelper.eSysLogLevel)(sender as DevComponents.DotNetBar.ComboBoxItem).SelectedIndex);
			} catch (System.Exception exc) {
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, CUtil.BuildExceptionString(exc));
				CUtil.ShowMsgBox(String.Format(frmMain_Resources.Error_setting_the_SysLog_level__0, exc.Message), (sender as DevComponents.DotNetBar.ComboBoxItem).Caption, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void biSysLogActivate_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			try {
				ulong uuid = this.GetTheRightClickedSystemUuid();
				// The server IP becomes the host address that GetHostIP returns for this module.
				m_XDevices.Device.SetSysLogServerIp(uuid, m_XDevices.Device.GetHostIP(uuid));
			} catch (System.Exception exc) {
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, CUtil.BuildExceptionString(exc));
				CUtil.ShowMsgBox(String.Format(frmMain_Resources.Error_setting_the_SysLog_server_IP__0, exc.Message), (sender as DevComponents.DotNetBar.ButtonItem).Text, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void biSysLogDeactivate_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			try {
				ulong uuid = this.GetTheRightClickedSystemUuid();
				m_XDevices.Device.SetSysLogServerIp(uuid, null);
			} catch (System.Exception exc) {
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, CUtil.BuildExceptionString(exc));
				CUtil.ShowMsgBox(String.Format(frmMain_Resources.Error_setting_the_SysLog_server_IP__0, exc.Message), (sender as DevComponents.DotNetBar.ButtonItem).Text, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void tbiSysLogServerIP_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			// Keys.Enter and Keys.Return are the same key value; other keys pass through
			// untouched.
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) {
				string ip = (sender as DevComponents.DotNetBar.TextBoxItem).Text;
				// An invalid address swallows the key press, is logged in English, shown
				// localized, and never sent.
				if (!CUtil.IsIpValid(ip)) {
					e.Handled = true;
					e.SuppressKeyPress = true;
					frmMain_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, frmMain_Resources.The_given_IP_address_is_not_validbr0, ip);
					frmMain_Resources.Culture = null;
					CUtil.ShowMsgBox(String.Format(frmMain_Resources.The_given_IP_address_is_not_validbr0, ip), "SysLog IP", eMsgBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				try {
					ulong uuid = this.GetTheRightClickedSystemUuid();
					// A valid address is written at once as the server IP of the right-clicked
					// module.
					m_XDevices.Device.SetSysLogServerIp(uuid, ip);
				} catch (System.Exception exc) {
					CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, CUtil.BuildExceptionString(exc));
					CUtil.ShowMsgBox(String.Format(frmMain_Resources.Error_setting_the_SysLog_server_IP__0, exc.Message), "SysLog IP", eMsgBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		private void bixShowSystemOverview_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			string pdf_file = null;
			try {
				CUtil.SetWaitCursor(this);
				// The thread is paused only while a device is connected, but the finally block
				// always resumes it.
				if (m_XDevices.Device.IsConnected) this.PauseThread();
				this.SetStatusText(frmMain_Resources.Show_system_overview);
				// The overview PDF is made for the right-clicked modules except the root, with the
				// window title passed along.
				pdf_file = m_XDevices.Device.CreateSystemOverviewPdf(this.GetUuidsForRightClickExceptRoot(), this.TitleText);
				if (!String.IsNullOrEmpty(pdf_file) && System.IO.File.Exists(pdf_file)) {
					CUtil.ViewFileInStandardApp(pdf_file);
					// The three-second wait gives the viewer time to open the file before the
					// finally block deletes it.
					System.Threading.Thread.Sleep(3000);
				} else CUtil.ShowMsgBox(frmMain_Resources.No_system_overview_available, this.statusLabel.Text, eMsgBoxButtons.OK, MessageBoxIcon.Information);
			} catch (System.Exception exc) {
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, CUtil.BuildExceptionString(exc));
			} finally {
				// A failed delete is ignored.
				if (!String.IsNullOrEmpty(pdf_file) && System.IO.File.Exists(pdf_file)) try { System.IO.File.Delete(pdf_file); } catch { }
				this.ResumeThread();
				this.SetStatusText(null);
				CUtil.SetDefaultCursor(this);
			}
		}
		private void bixShowCertificate_Click(object sender, System.EventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) return;
			ulong uuid = this.GetTheRightClickedSystemUuid();
			// Nothing happens for UUID 0.
			if (uuid == 0) return;
			string[] pdf_files = null;
			string[] xml_files = null;
			try {
				CUtil.SetWaitCursor(this);
				if (m_XDevices.Device.IsConnected) this.PauseThread();
				this.SetStatusText(frmMain_Resources.Show_calibration_certificate);
				// The certificate PDFs and their XML files come back through out arrays; no PDF
				// leads to the no-certificates message.
				m_XDevices.Device.CreateCertificatePdf(uuid, out pdf_files, out xml_files);
				if (pdf_files != null && pdf_files.Length > 0) {
					using(frmShowPdf fsp = new frmShowPdf()) {
						fsp.BackColor = this.BackColor;
						fsp.Text = frmMain_Resources.Calibration_certificate;
						fsp.Image = (sender as DevComponents.DotNetBar.ButtonItem).Image;
						fsp.PdfFiles = pdf_files;
						fsp.XmlFiles = xml_files;
						fsp.ShowDialog(this);
						CUtil.SetWaitCursor(this);
					}
				} else CUtil.ShowMsgBox(frmMain_Resources.No_certificates_available, this.statusLabel.Text, eMsgBoxButtons.OK, MessageBoxIcon.Information);
			} catch (System.Exception exc) {
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, CUtil.BuildExceptionString(exc));
			} finally {
				// The files made for the viewer are deleted after the dialog closes, and also
				// after an error.
				CUtil.DeleteFiles(pdf_files);
				CUtil.DeleteFiles(xml_files);
				this.ResumeThread();
				this.SetStatusText(null);
				CUtil.SetDefaultCursor(this);
			}
		}

		private void biSensorDBContext_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e) {
			if (CUtil.IsOneParentDisabled(sender)) { e.Cancel = true; return; }
			bool rnd = m_AccessRights.EditModule;
			bool tab_open = (m_ChannelsContainer != null);
			// Set is enabled only with an open channels container that allows setting a sensor,
			// and Write TEDS only when it allows writing; Edit is always enabled.
			bool editable = (tab_open && m_ChannelsContainer.IsSetSensorEnabled);
			bool writable = (tab_open && m_ChannelsContainer.IsWriteTedsEnabled);
			this.bixSensorDBSet.Enabled = editable;
			this.bixSensorDBEdit.Enabled = true;
			this.bixSensorDBWriteTeds.Enabled = writable;
		}
		
		private void bixSensorDBEdit_Click(object sender, System.EventArgs e) {
			this.ShowSensorDB();
		}
		
		private void bixSensorDBMultiSelect_CheckedChanged(object sender, System.EventArgs e) {
			// The sensor tree shows checkboxes exactly while the multi-select item is checked.
			this.SetSensorTreeViewCheckBoxesVisibility((sender as DevComponents.DotNetBar.ButtonItem).Checked);
		}
		
		private void statusBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			System.Windows.Forms.Control ctl = sender as System.Windows.Forms.Control; if (sender == null) return;
			// A resize starts only when the press is on the sizing grip, shown by the SizeNWSE
			// cursor; the flag makes MouseUp end only a resize begun here.
			if (ctl.Cursor != System.Windows.Forms.Cursors.SizeNWSE) return;
			this.m_IsStatusBarResizing = true;
			this.OnResizeBegin(new System.EventArgs());
		}
		
		private void statusBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (!this.m_IsStatusBarResizing) return;
			this.m_IsStatusBarResizing = false;
			this.OnResizeEnd(new System.EventArgs());
		}
		
		private void tabItem_CheckedChanged(object sender, System.EventArgs e) {
			// Any change to a tab's check state re-evaluates the buttons.
			this.EnableButtons(null);
		}
		
		private void tabItem_Click(object sender, System.EventArgs e) {
			DevComponents.DotNetBar.RibbonTabItem rti = sender as DevComponents.DotNetBar.RibbonTabItem; if (rti == null) return;
			// The tab's Tag must hold an eTabulators value.
			eTabulators tabulator = (eTabulators)rti.Tag;
			// An add-in tab with a recent page registered in LoadAddIn uses that page; every other
			// tab uses the main stiRecent.
			DevComponents.DotNetBar.SuperTabItem stiRecentFound = m_AddInRecentSuperTabItems.ContainsKey(tabulator) ? m_AddInRecentSuperTabItems[tabulator] : this.stiRecent;
			DevComponents.DotNetBar.SuperTabItem stiSelected = null;
			DevComponents.DotNetBar.SuperTabItem stiRecentCurrent = null;
			// The visible recent page is looked up, along with whichever recent page is selected
			// in the backstage.
			if (this.stiRecent.Visible) {
				stiRecentCurrent = this.stiRecent;
				if (this.stiRecent.IsSelected) stiSelected = this.stiRecent;
			} else {
				foreach(DevComponents.DotNetBar.SuperTabItem sti in m_AddInRecentSuperTabItems.Values) {
					if (sti.Visible) stiRecentCurrent = sti;
					if (sti.IsSelected) stiSelected = sti;
				}
			}
			// The current page is hidden and the needed one shown only when they differ. If
			// another recent page was selected, the backstage switches to the new one.
			if (stiRecentCurrent == null || !stiRecentCurrent.Equals(stiRecentFound)) {
				if (stiRecentCurrent != null) stiRecentCurrent.Visible = false;
				stiRecentFound.Visible = true;
				if (stiSelected != null && !stiSelected.Equals(stiRecentFound)) {
					this.biFileMenu.BackstageTab.SelectedTab = stiRecentFound;
				}
			}
			// The content switch needs the channels grid, so without it only the recent page
			// changes.
			if (m_ChannelsContainer == null || m_ChannelsContainer.m_Grid == null) return;
			// ShowContent runs only when the stored tab index differs from the clicked tab.
			if (Properties.Settings.Default.frmMainSelectedTabIndex != (int)tabulator) this.ShowContent(tabulator);
			// A visible grid is sized again through its resize handler.
			if (m_ChannelsContainer.m_Grid.Visible) m_ChannelsContainer.m_Grid_Resize(m_ChannelsContainer.m_Grid, System.EventArgs.Empty);
			// Focus moves to the first selectable control in the tab's panel.
			this.SelectNextControl(rti.Panel, true, true, true, true);
		}
	}
}
