/*
 * Lets the user pick modules from the session's direct-connected scan results and flash a firmware
 * package onto them through m_XDevices.Update. The constructor initialises that helper and builds
 * one UpdateInfo per chosen scan result. Loading a package hands the list to the helper, which
 * fills in versions and states and calls RefreshList to redraw. Closing with OK passes only the
 * checked entries to the helper, pumps messages until it reports the end or the timeout passes,
 * then summarises the errors. Dispose unloads the helper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// Updates the firmware of the connected modules from a package file through the business
    /// tier's update helper: load the package, check the modules, OK updates them.
    /// </summary>
    public class frmDialogFirmwareUpdate : frmDialogTemplate
    {
        /// <summary> The longest wait for the update helper to report the end of an update. </summary>
        private static readonly TimeSpan s_UpdateTimeout = TimeSpan.FromMinutes(15);

        private readonly XDevices m_XDevices;
        /// <summary>
        /// Item i of lstModules always shows m_UpdateInfos[i]; RefreshList and the closing handler
        /// both rely on this index match.
        /// </summary>
        private readonly List<UpdateInfo> m_UpdateInfos = new List<UpdateInfo>();
        private readonly CheckedListBox lstModules = new CheckedListBox();
        private readonly ButtonX btnLoadFirmware = new ButtonX();

        public frmDialogFirmwareUpdate(XDevices xDevices, List<ulong> uuids, string macAddresses, short scanReplyWaitTime, bool isAutoScanOnOpen)
        {
            m_XDevices = xDevices;
            Name = "frmDialogFirmwareUpdate";
            Text = frmDialogFirmwareUpdate_Resources.Update;
            OkButtonText = frmDialogFirmwareUpdate_Resources.Update;
            ClientSize = new Size(560, 360);

            btnLoadFirmware.Text = frmDialogFirmwareUpdate_Resources.Load_firmware;
            btnLoadFirmware.Dock = DockStyle.Top;
            btnLoadFirmware.Click += btnLoadFirmware_Click;
            lstModules.Dock = DockStyle.Fill;
            lstModules.CheckOnClick = true;
            Controls.Add(lstModules);
            Controls.Add(btnLoadFirmware);
            lstModules.BringToFront();

            // The helper is initialised before any package load or update uses it, and Dispose
            // pairs this call with Unload.
            m_XDevices.Update.Init();
            // The modules of the session, the given ones only when a list is given.
            foreach (var scanResult in m_XDevices.Device.DirectConnectedScanResults)
            {
                // A null or empty uuids list takes every scan result; otherwise only the scan
                // results whose UUID is listed are taken.
                if (uuids == null || uuids.Count == 0 || uuids.Contains(scanResult.UUID))
                    m_UpdateInfos.Add(new UpdateInfo(scanResult));
            }
            RefreshList();
            FormClosing += frmDialogFirmwareUpdate_FormClosing;
        }

        public bool IsUpdatePerformed { get; private set; }

        private void RefreshList()
        {
            // RefreshList may be called from another thread, so BeginInvoke reposts it to the UI
            // thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(RefreshList));
                return;
            }
            // Check states are captured before the items are cleared, so a refresh keeps the
            // user's choices. Rows beyond the old count, which is every row on the first call,
            // start checked only when Updatable.
            bool[] isChecked = Enumerable.Range(0, lstModules.Items.Count).Select(i => lstModules.GetItemChecked(i)).ToArray();
            lstModules.Items.Clear();
            for (int i = 0; i < m_UpdateInfos.Count; i++)
            {
                UpdateInfo info = m_UpdateInfos[i];
                // An error text takes precedence. Otherwise, a module already at the package
                // version shows the disabled text, and any other module shows the helper's task
                // text.
                string state = info.ErrorText ?? (info.UpdatabilityState == UpdateInfo.eUpdatabilityState.MostRecent
                    ? frmDialogFirmwareUpdate_Resources.Disabled_because_the_firmware_already_contains_the_package_version : info.TaskText);
                lstModules.Items.Add(string.Format("{0}  {1}  {2}  {3} -> {4}  {5}", info.Uuid12, info.Name, info.ModuleType, info.FirmwareVersion,
                    info.PackageVersion, state), i < isChecked.Length ? isChecked[i] : info.UpdatabilityState == UpdateInfo.eUpdatabilityState.Updatable);
            }
        }

        private void btnLoadFirmware_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Title = frmDialogFirmwareUpdate_Resources.Load_firmware })
            {
                if (ofd.ShowDialog(this) != DialogResult.OK)
                    return;

                CUtil.SetWaitCursor(this);
                StatusBarText = frmDialogFirmwareUpdate_Resources.checking_firmware;
                try
                {
                    // The helper works on this same list object, so the states it writes appear in
                    // the rows when it calls RefreshList.
                    m_XDevices.Update.UpdateInfos = m_UpdateInfos;
                    m_XDevices.Update.LoadAndProcessPackageFile(ofd.FileName, RefreshList);
                }
                catch (ApplicationException ex)
                {
                    CUtil.ShowMsgBox(ex.Message, frmDialogFirmwareUpdate_Resources.Load_firmware, eMsgBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    StatusBarText = string.Empty;
                    CUtil.SetDefaultCursor(this);
                }
            }
        }

        /// <summary> OK updates the checked modules and waits for the end; nothing checked keeps the dialog open. </summary>
        private void frmDialogFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When m_IsClosedOk is false or the update has already run, the close goes ahead
            // unchanged.
            if (!m_IsClosedOk || IsUpdatePerformed)
                return;

            // Checked indices map straight onto m_UpdateInfos because the rows are built in the
            // same order.
            List<UpdateInfo> selected = lstModules.CheckedIndices.Cast<int>().Select(i => m_UpdateInfos[i]).ToList();
            if (selected.Count == 0)
            {
                // Cancelling the close and clearing m_IsClosedOk keeps the dialog open, so a later
                // Cancel close passes the first check.
                e.Cancel = true;
                m_IsClosedOk = false;
                CUtil.ShowMsgBox(frmDialogFirmwareUpdate_Resources.There_are_no_updatable_modules_selected, Text, eMsgBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (CUtil.ShowMsgBox(frmDialogFirmwareUpdate_Resources.Update_confirmation_statement, Text, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
                m_IsClosedOk = false;
                return;
            }

            bool isFinished = false;
            CUtil.SetWaitCursor(this);
            m_XDevices.Update.UpdateInfos = selected;
            // The callback only sets a flag. The loop below pumps messages every 50 ms so repaints
            // and RefreshList calls still run while the update is in progress.
            m_XDevices.Update.Update(false, false, () => isFinished = true);
            Stopwatch watch = Stopwatch.StartNew();
            // The wait ends when the callback fires or when s_UpdateTimeout passes. After a
            // timeout the summary is still shown and counts only the errors reported so far.
            while (!isFinished && watch.Elapsed < s_UpdateTimeout)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            CUtil.SetDefaultCursor(this);
            // The flag is set before the summary, so any later FormClosing skips the update path.
            IsUpdatePerformed = true;

            // A module counts as failed when its ErrorText is not empty; for example, three
            // selected modules with one error show the one-error text with a warning icon.
            int errors = selected.Count(info => !string.IsNullOrEmpty(info.ErrorText));
            CUtil.ShowMsgBox(errors == 0 ? frmDialogFirmwareUpdate_Resources.Updates_finished_OK : errors == 1 ? frmDialogFirmwareUpdate_Resources.Updates_finished_with_1_error
                : string.Format(frmDialogFirmwareUpdate_Resources.Updates_finished_with_0_errors, errors), Text, eMsgBoxButtons.OK,
                errors == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        protected override void Dispose(bool disposing)
        {
            // Unload runs only on explicit disposal, pairing the Init call in the constructor.
            if (disposing)
                m_XDevices.Update.Unload();
            base.Dispose(disposing);
        }
    }
}
