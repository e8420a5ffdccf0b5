/*
 * Main-form operations on QuantumX modules: editing fieldbus and overload-detection modes,
 * exporting module configurations, jumping to a signal's tab, reacting to lost devices, running
 * firmware-update and FireWire-test dialogs, connecting with a scan filter, and applying access
 * rights reported by polling. Most device-changing operations follow one pattern: call PauseThread
 * to stop TEDS and access-rights polling, the measuring thread and the graph timer, then show a
 * dialog and write settings through m_XDevices, and call ResumeThread on the way out. ResumeThread
 * restarts work only when the form is not loading or closing, a device is connected and the
 * measuring thread exists. The m_IsLoading flag is raised around tree and topology rebuilds and
 * restored to its earlier value afterwards.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using FarPoint.Win.Spread;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Calculators;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Galaxy;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Scan;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using SELDAVIK.QuantumX_Assistant.GUI.Utilities;
using SELDAVIK.QuantumX_Assistant.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Label = DevComponents.DotNetBar.LabelItem;
using SELDAVIK.Modules;

#pragma warning disable IDE0051 // Remove unused private members

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmMain : Office2007RibbonForm
    {
        #region Context menu helper functions
        /// <summary>
        /// Lets the user pick one fieldbus mode and writes it to every module in uuids that accepts
        /// the setting. A uuid of 0 is treated as a placeholder and never used as the reference
        /// module, so a list holding only 0 does nothing.
        /// </summary>
        private void EditFieldbusMode(IList<ulong> uuids)
        {
            if (uuids.Count == 0)
            {
                return;
            }

            if (uuids.Count == 1
                && uuids[0] == 0)
            {
                return;
            }

            // The filter runs on a copy, so the caller's list stays unchanged even though the
            // filter can remove entries; the count is checked again afterwards because every entry
            // may have been removed.
            List<ulong> uuidList = new List<ulong>(uuids);
            bool filterResult = m_XDevices.FilterFieldbusModeSettingAvailable(uuidList);

            if (uuidList.Count == 0)
            {
                return;
            }

            // The first non-zero uuid supplies the dialog title, the module name and the
            // preselected choice. If the first entry is the 0 placeholder, the second entry is
            // used.
            ulong firstModuleUuid = uuidList[0] != 0 ? uuidList[0] : uuidList[1];

            SetStatusText(frmMain_Resources.Edit_fieldbus_mode);

            // Progress and pausing start before the question below, so the finally block further
            // down must undo them. That happens only because the try is entered on every path
            // after this point.
            InitProgress();
            #region Stop processes
            PauseThread();

            CUtil.SetWaitCursor(this);

            // When the filter reports false, at least one module cannot change its mode. Answering
            // Yes continues with the remaining modules; answering No leaves filterResult false, so
            // the try body does nothing and the finally block still resumes the background work.
            if (!filterResult && CUtil.ShowMsgBox(frmMain_Resources.There_is_at_least_one_module_whose_fieldbus_mode_can_not_be_changedbrbrDo_you_want_to_proceed, frmMain_Resources.Edit_fieldbus_mode, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                filterResult = true;
            }

            try
            #endregion
            {
                if (filterResult)
                {
                    frmDialogChoiceSelector.Parameters parameters = new frmDialogChoiceSelector.Parameters()
                    {
                        TitleText = uuidList.Count == 1 ? string.Format(frmMain_Resources.Edit_fieldbus_mode_0X12, firstModuleUuid) : frmMain_Resources.Edit_fieldbus_mode,
                        InfoText = uuidList.Count == 1 ? string.Format(frmMain_Resources.Edit_fieldbus_mode_of_module_0_1X12, m_XDevices.Device.GetModuleName(firstModuleUuid), firstModuleUuid) :
                               frmMain_Resources.Edit_fieldbus_mode_of_all_marked_modules
                    };

                    // The choices are keyed by mode value with the display text as value. Keys and
                    // values are copied into parallel arrays, so index i of ChoiceTexts labels
                    // index i of ChoiceValues.
                    Dictionary<int, string> choices = m_XDevices.Device.GetPossibleFieldbusModeChoices(uuidList);
                    if (choices.Count == 0)
                    {
                        // Returning here still runs the finally block, so progress, the thread and
                        // the cursor are restored.
                        return;
                    }

                    parameters.ChoiceTexts = choices.Values.ToArray();
                    parameters.ChoiceValues = choices.Keys.ToArray();
                    parameters.SelectedChoice = m_XDevices.Device.GetFieldbusMode(firstModuleUuid);

                    parameters.IsSignalFormatVisible = false;

                    using (frmDialogChoiceSelector frm = new frmDialogChoiceSelector(parameters))
                    {
                        frm.ShowDialog(this);

                        // The wait cursor is set again after the modal dialog closes, because the
                        // slow device writes follow.
                        CUtil.SetWaitCursor(this);

                        if (!frm.IsCanceled)
                        {
                            Refresh();

                            SetStatusText(frmMain_Resources.Edit_fieldbus_mode + " - " + frmMain_Resources.Setting_parameters);

                            // Each module advances progress by an equal share of 88 percent, and
                            // SetProgress(100) then fills the rest. For example, 4 modules give 22
                            // per module, reaching 88 before the jump to 100.
                            double cnt = 88.0 / uuidList.Count;
                            foreach (ulong u in uuidList)
                            {
                                m_XDevices.Device.SetFieldbusMode(u, frm.SelectedChoice);
                                IncrementProgress(cnt);
                            }
                            SetProgress(100);
                        }
                    }
                }
            }
            #region Restart processes
            finally
            {
                // Runs on every exit from the try, including cancel, no choices and exceptions, so
                // the progress bar is removed and polling and measuring restart.
                ExitProgress();

                ResumeThread();

                SetStatusText(null);
                CUtil.SetDefaultCursor(this);
            }
            #endregion
        }

        /// <summary>
        /// Opens a property-grid dialog over the overload-detection modes of all marked modules and
        /// writes back the edited object. Only channel settings changed in the dialog are applied,
        /// as the info text explains. As in EditFieldbusMode, a lone 0 uuid is ignored and a
        /// leading 0 is skipped for the reference module.
        /// </summary>
        private void SetOverloadDetectionMode(IList<ulong> uuids)
        {
            if (uuids.Count == 0)
            {
                return;
            }

            bool isOneModule = uuids.Count == 1;
            if (isOneModule && uuids[0] == 0)
            {
                return;
            }

            ulong firstModuleUuid = uuids[0] != 0 ? uuids[0] : uuids[1];

            SetStatusText(frmMain_Resources.Edit_sample_rate_domain);

            #region Stop processes
            PauseThread();

            CUtil.SetWaitCursor(this);

            #endregion
            try
            {
                using (frmDialogEditObject f = new frmDialogEditObject(m_XDevices, firstModuleUuid, m_XDevices.HandleMainPropertyValueChangedEvent))
                {
                    f.BackColor = BackColor;
                    f.Text = isOneModule ? string.Format(frmMain_Resources.Overloaddetection_modes_for_0, SignalData.GetUuidInHex12(firstModuleUuid)) : frmMain_Resources.Overloaddetection_modes;
                    f.InfoText = isOneModule ? string.Format(frmMain_Resources.Edit_the_overloaddetection_modes_of_module_0_1, m_XDevices.Device.GetModuleName(firstModuleUuid), SignalData.GetUuidInHex12(firstModuleUuid)) :
                                     frmMain_Resources.Edit_the_overloaddetection_modes_of_all_marked_modules;

                    // BR joins the extra hints onto the info text as separate lines: the top row
                    // sets every channel at once, and only changed channel settings are written.
                    f.InfoText += BR + frmMain_Resources.In_the_top_row_the_mode_can_be_set_for_all_channels_at_once + BR + frmMain_Resources.Only_changed_channel_settings_wil_be_assigned;

                    // The tag is set on a clone, so the resource image itself is left untagged.
                    Image img = Resources.Overflow_16x16.Clone() as Image;
                    img.Tag = "with_background";
                    f.Image = img;

                    // Clears any read-only or hidden property names left from earlier dialogs and
                    // makes the object editable, so every overload-detection property shows and
                    // can be edited.
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);

                    // Null means no modes are available for these uuids, and the dialog is then
                    // skipped entirely.
                    f.Object = m_XDevices.Device.GetOverloadDetectionModes(uuids);
                    f.ExpandAll = true;

                    if (f.Object != null)
                    {
                        f.ShowDialog(this);

                        CUtil.SetWaitCursor(this);

                        if (!f.IsCanceled)
                        {
                            SetStatusText(frmMain_Resources.Edit_overloaddetection_modes + " - " + frmMain_Resources.Setting_parameters);
                            // The edited object is handed back whole; the device layer decides
                            // which channels changed.
                            m_XDevices.Device.SetOverloadDetectionModes(f.Object);
                        }
                    }
                }
            }
            #region Restart processes
            finally
            {
                ExitProgress();

                // The same read-only and hidden state is cleared again afterwards, so the next
                // property dialog starts from an editable state whether this one was saved,
                // canceled or threw.
                if (m_XDevices != null)
                {
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                }
            }
            #endregion

            // Resuming happens after the finally block, so it runs only when the try completed
            // without an exception.
            ResumeThread();

            SetStatusText(null);
            CUtil.SetDefaultCursor(this);
        }

        /// <summary>
        /// Writes each module's configuration as UTF-8 XML, gzip-compressed, to a .xml.gzip file.
        /// For one uuid the user picks the path in a save dialog. For several uuids, files named
        /// type_uuid_timestamp.xml.gzip are written into the standard export directory. Errors are
        /// logged and shown as a small message, not rethrown.
        /// </summary>
        private void ExportConfiguration(List<ulong> uuids)
        {
            bool isOneUuid = uuids.Count == 1;
            string title = isOneUuid ? string.Format(frmMain_Resources.Export_configuration_of_device_0 + "...", SignalData.GetUuidInHex12(uuids[0])) :
                               frmMain_Resources.Export_configuration_of_all_devices + "...";

            string deviceText = isOneUuid ? string.Format(frmMain_Resources.Exports_the_complete_module_configuration_of_device_0_1_for_backup_in_xml_format2rWhen_manually_editing_the_file_be_sure_to_keep_its_byte_order_mark, SignalData.GetUuidInHex12(uuids[0]), m_XDevices.Device.GetModuleName(uuids[0])) :
                                frmMain_Resources.Exports_the_complete_module_configuration_of_all_devices_for_backup_in_xml_format2rWhen_manually_editing_the_files_be_sure_to_keep_their_byte_order_mark;

            string infoText = isOneUuid ? frmMain_Resources.The_files_will_be_created_in_the_format_ModuleType_DeviceID_TimestampxxmlgzipThey_can_be_imported_and_transferred_from_one_QuantumX_System_to_another :
                                    frmMain_Resources.The_files_will_be_created_in_the_format_ModuleType_DeviceID_Timestampxxmlgzip2rThey_can_be_imported_and_transferred_from_one_QuantumX_System_to_another;

            // Suggested file name for a single export: the trimmed module type, the 12-digit hex
            // uuid and the current time in CUtil.DateFormat, filled into the resource pattern.
            string filename = isOneUuid ? string.Format(frmMain_Resources._0_1_2_xml_gzip, m_XDevices.Device.GetModuleType(uuids[0]).TrimEnd(), SignalData.GetUuidInHex12(uuids[0]), DateTime.Now.ToString(CUtil.DateFormat, System.Globalization.CultureInfo.InstalledUICulture)) :
                                  frmMain_Resources.devices_xml_gzip;

            // Defaults to false and is replaced by the first option value from the dialog, so only
            // one checkbox is read.
            bool includeTitles = false;
            string[] options = new string[]
                               {
                                   frmMain_Resources.Include_channel_titles_and_comments_in_the_export_file,
                               };
            bool[] optionVals = new bool[]
                                {
                                    includeTitles
                                };

            using (frmDialogChoice frm = new frmDialogChoice(m_XDevices, options, optionVals))
            {
                SetStatusText(title);

                // Captured before anything is paused, so the finally block resumes background work
                // only when a device was connected at the start. This also applies when the user
                // cancels before PauseThread has run.
                bool wasConnected = m_XDevices.Device.IsConnected;
                try
                {
                    #region Set up frmDialogChoice
                    frm.Text = title;
                    frm.InfoText = deviceText + " " + infoText;
                    frm.ImageTag = "with_background";
                    frm.Image = Resources.Backup_24x24.Clone() as Image;
                    #endregion

                    Rectangle rect = systemTreeView1.RectangleToScreen(systemTreeView1.Bounds);
                    // Places the dialog 20 pixels inside the lower-left corner of the tree view's
                    // screen rectangle. For example, a rectangle at X 100 with bottom 800 and a
                    // 300-pixel-high dialog gives location (120, 480).
                    frm.Location = new Point(rect.X + 20, rect.Bottom - frm.Height - 20);

                    frm.ShowDialog(this);

                    if (frm.IsCanceled)
                    {
                        return;
                    }

                    // Reads only the first option value, the include-titles flag, and stops.
                    foreach (bool b in frm.OptionValues)
                    {
                        includeTitles = b;
                        break;
                    }

                    PauseThread();

                    string dirName = CUtil.StandardExportDir;

                    #region If only one entry export chosen, ask for filename and directory
                    if (uuids.Count == 1)
                    {
                        CUtil.SetDefaultCursor(this);
                        #region DotNetBar SaveFileDialog
                        SaveFileDialog sfd = new SaveFileDialog();

                        // The last export path from the settings gets its extension removed, and
                        // an underscore and a short timestamp are appended. An ArgumentException
                        // from an invalid path is ignored, so the unchanged path is kept.
                        string ioFileName = CUtil.GetActualPath(Settings.Default.ExportFile);
                        try
                        {
                            ioFileName = Path.GetFileNameWithoutExtension(ioFileName);
                        }
                        catch (ArgumentException)
                        {
                        }

                        ioFileName += "_" + DateTime.Now.ToString(CUtil.UniversShortTimeFormat);
                        sfd.DefaultExt = "xml.gzip";
                        sfd.FileName = filename;
                        if (!String.IsNullOrEmpty(ioFileName))
                        {
                            sfd.InitialDirectory = Path.GetDirectoryName(ioFileName);
                        }
                        else
                        {
                            sfd.InitialDirectory = dirName;
                        }

                        // Two filters: module configurations matching *.xml.gzip, and all files.
                        sfd.Filter = String.Format("{0} ({1})|{2}|{3} ({4})|{4}",
                            frmMain_Resources.Module_configuration, "*.xml.gzip", "*.xml.gzip", frmMain_Resources.All_Files, "*.*");

                        sfd.Title = frmMain_Resources.Export_configuration;
                        sfd.ValidateNames = true;
                        sfd.CheckPathExists = true;

                        if (sfd.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        ioFileName = sfd.FileName;
                        dirName = Path.GetDirectoryName(ioFileName);

                        // GetFileNameWithoutExtension is applied twice because the extension is
                        // double. For example, "Mod_0A1B_x.xml.gzip" becomes "Mod_0A1B_x.xml" and
                        // then "Mod_0A1B_x", and the loop appends ".xml.gzip" again.
                        filename = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(ioFileName));
                        #endregion
                    }
                    #endregion

                    SetStatusText(title);

                    // One timestamp is taken for the whole run, so all files of a multi-module
                    // export share the same time part in their names.
                    string timestamp = DateTime.Now.ToString(CUtil.UniversalTimeFormat);
                    // The directory is passed by ref, so InitializeDirectory may change it. The
                    // resulting path is then stored as the export path property.
                    CUtil.InitializeDirectory(ref dirName);
                    SetActualPath(CUtil.ExportPathPropertyName, dirName);

                    SetWaitCursor();
                    InitProgress();
                    // Each module adds an equal share of 72 percent. Modules without a name are
                    // skipped before the increment, so they add no progress.
                    double cnt = 72.0 / uuids.Count;
                    foreach (ulong u in uuids)
                    {
                        ulong moduleUuid = u;
                        SetStatusText(string.Format(frmMain_Resources.Exporting_configuration_of_module_0, SignalData.GetUuidInHex12(moduleUuid)));

                        string moduleName = m_XDevices.Device.GetModuleName(moduleUuid);
                        if (moduleName == null)
                        {
                            continue;
                        }

                        IncrementProgress(cnt);

                        string typeName = m_XDevices.Device.GetModuleType(moduleUuid).TrimEnd();
                        // A single export uses the name chosen in the save dialog. Otherwise the
                        // name is built as type_uuid_timestamp, for example
                        // "TYPE_00000000ABCD_<timestamp>.xml.gzip".
                        string usedFilename = (uuids.Count == 1)
                            ? $"{filename}.xml.gzip"
                            : $"{typeName}_{SignalData.GetUuidInHex12(moduleUuid)}_{timestamp}.xml.gzip";

                        string completeFilename = Path.Combine(dirName, usedFilename);

                        XmlDocument doc = m_XDevices.GetModuleConfigurationFileXml(moduleUuid, includeTitles);

                        InitProgress(30, 80);

                        // FileMode.Create overwrites an existing file. Disposing the writer, then
                        // the gzip stream, then the file flushes the text through compression in
                        // that order. Encoding.UTF8 writes a byte order mark, which the export
                        // text tells users to keep when editing the file.
                        using (FileStream memory = new FileStream(completeFilename, FileMode.Create))
                        using (GZipStream gz = new GZipStream(memory, CompressionMode.Compress))
                        using (TextWriter tw = new StreamWriter(gz, System.Text.Encoding.UTF8))
                        {
                            tw.Write(doc.OuterXml);
                        }
                    }
                    InitProgress();
                    SetProgress(100, 150);
                    SetDefaultCursor();
                }
                catch (Exception xcp)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, $"{GetType()}.{CUtil.GetCurrentMethod()}: {xcp}");
                    CUtil.ShowSmallMessage(this, xcp.Message, eMessageType.Error);
                }
                finally
                {
                    // Always removes progress and clears the status text. Resuming depends only on
                    // whether a device was connected at the start, not on how far the export got.
                    ExitProgress();

                    if (wasConnected)
                    {
                        ResumeThread();
                    }

                    SetStatusText(null);

                    SetDefaultCursor();
                }
            }
        }
        #endregion

        #region Data model helper functions
        /// <summary>
        /// Switches the ribbon to the tab that shows the given signal and lets that tab's container
        /// select it. The checks run in order: analog, CAN and fiber channels go to Channels or
        /// Signals; math, peak and limit-switch channels go to Functions; digital I/Os go to
        /// DigitalIOs. Signals of any other kind are ignored.
        /// </summary>
        private void JumpToSignal(SignalData signalData)
        {
            if (m_ChannelsContainer != null && m_SignalsContainer != null)
            {
                // This branch runs only when both the channel and signal containers exist.
                // Otherwise an input channel falls through the later checks and nothing happens.
                if (signalData.IsAnalogInChannel || signalData.IsCanInChannel || signalData.IsFiberChannel)
                {
                    // When neither tab is active, an analog or fiber signal with SignalNo above 0
                    // opens the Signals tab. A CAN signal, or any signal with SignalNo 0, opens
                    // the Channels tab through the next check.
                    if (!m_TabSignals.Checked && signalData.SignalNo > 0)
                    {
                        if (signalData.IsAnalogInChannel || signalData.IsFiberChannel)
                        {
                            SelectTab(menuBar, eTabulators.Signals);
                        }
                    }
                    if (!m_TabChannels.Checked && !m_TabSignals.Checked)
                    {
                        SelectTab(menuBar, eTabulators.Channels);
                    }

                    // If both tabs report Checked, Channels wins.
                    if (m_TabChannels.Checked)
                    {
                        m_ChannelsContainer.JumpToSignal(signalData);
                        return;
                    }

                    if (m_TabSignals.Checked)
                    {
                        m_SignalsContainer.JumpToSignal(signalData);
                    }
                    return;
                }
            }

            if (m_FunctionsContainer != null)
            {
                if (signalData.IsMathChannel || signalData.IsPeakChannel || signalData.IsLimitSwitchChannel)
                {
                    if (!m_TabFunctions.Checked)
                    {
                        SelectTab(menuBar, eTabulators.Functions);
                    }
                    m_FunctionsContainer.JumpToSignal(signalData);
                    return;
                }
            }

            if (m_DigitalIOsContainer != null)
            {
                if (signalData.IsDigitalIO)
                {
                    if (!m_TabDigitalIOs.Checked)
                    {
                        SelectTab(menuBar, eTabulators.DigitalIOs);
                    }
                    m_DigitalIOsContainer.JumpToSignal(signalData);
                }
            }
        }
        #endregion

        #region Background processes helper functions
        /// <summary>
        /// Starts TEDS polling, which reports each changed signal to the channel grid through
        /// SetSignalInGrid. It does nothing when no device layer exists.
        /// </summary>
        private void StartTedsRefresh()
        {
            m_XDevices?.StartTedsRefreshing(m_ChannelsContainer.SetSignalInGrid);
        }

        private void StopTedsRefresh()
        {
            string t = statusLabel.Text; // TEDS reading resets the text ...

            m_XDevices?.StopTedsRefreshing();

            statusLabel.Text = t;  // ... so restore it to avoid flickering (MAAX-1010)
        }

        /// <summary>
        /// Starts access-rights polling; each result comes back through SetAccessRightsFromPolling,
        /// possibly on another thread.
        /// </summary>
        private void StartAccessRightsRefresh()
        {
            m_XDevices?.StartAccessRightsRefreshing(SetAccessRightsFromPolling);
        }

        private void StopAccessRightsRefresh()
        {
            m_XDevices?.StopAccessRightsRefreshing();
        }

        /// <summary>
        /// True when no device layer exists or no measurement is running.
        /// </summary>
        private bool IsThreadPaused()
        {
            return m_XDevices == null || !m_XDevices.IsMeasurementRunning;
        }

        /// <summary>
        /// Stops all background activity that could use the devices or the grid while an operation
        /// runs: TEDS polling, access-rights polling, the measuring thread and the graph update
        /// timer. ResumeThread restarts them.
        /// </summary>
        private void PauseThread()
        {
            StopTedsRefresh();
            StopAccessRightsRefresh();

            if (m_MeasuringThread != null)
            {
                m_MeasuringThread.PauseThread();
            }

            if (m_GraphContainer != null && m_GraphContainer.Visible)
            {
                m_GraphContainer.IsUpdateTimerOn = false;
            }
        }

        /// <summary>
        /// Restarts background work only when every precondition holds: not loading or closing, a
        /// device layer exists and is connected, the measuring thread exists, and for graph
        /// measurement the graph is started. If any check fails, everything stays paused.
        /// </summary>
        private void ResumeThread()
        {
            if (m_IsLoading || m_IsClosing)
            {
                return;
            }

            if (m_XDevices == null)
            {
                return;
            }

            if (!m_XDevices.Device.IsConnected)
            {
                return;
            }

            if (m_MeasuringThread == null)
            {
                return;
            }

            if (m_XDevices.IsGraphMeasurement)
            {
                if (m_GraphContainer == null || !m_GraphContainer.IsStarted)
                {
                    return;
                }
            }

            // m_ShouldMeasuringThreadRun decides whether the measuring loop runs at all. Its sleep
            // time is the scope refresh rate for graph measurement and the reading refresh rate
            // otherwise.
            if (m_ShouldMeasuringThreadRun)
            {
                CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "- Measuring thread should run");
                if (m_XDevices.IsGraphMeasurement)
                {
                    m_MeasuringThread.LoopSleepTime = Settings.Default.ScopeRefreshRate;
                }
                else
                {
                    m_MeasuringThread.LoopSleepTime = Settings.Default.ReadingRefresh;
                }
                // Measuring thread should not run if TableDaq is switched off.
                // But must run if a graph is displayed because we need the values.
                if (m_XDevices.IsGraphMeasurement || !CUtil.CommandLineArgs.NoTableDAQ)
                {
                    m_MeasuringThread.ResumeThread();
                }
            }
            else
            {
                CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "- Measuring thread should not run");
            }

            // TEDS and access-rights polling restart only when no graph measurement is running.
            if (!m_XDevices.IsGraphMeasurement)
            {
                StartTedsRefresh();
                StartAccessRightsRefresh();
            }

            // The graph timer is turned back on only if the graph is visible, matching
            // PauseThread, which turns it off only in that case.
            if (m_GraphContainer != null && m_GraphContainer.Visible)
            {
                m_GraphContainer.IsUpdateTimerOn = true;
            }
        }
        #endregion

        #region Event handler of business tier - device lost
        /// <summary>
        /// Handles modules reported as lost: removes their tree nodes, tells the user, and rebuilds
        /// the topology and graph signals. When the form is closing, it only logs the loss and
        /// leaves the thread paused.
        /// </summary>
        private void DoDeviceLost()
        {
            int lostDeviceCount = m_XDevices.Device.LostDeviceCount;
            if (lostDeviceCount == 0)
            {
                return;
            }

            int removedCount = 0;
            PauseThread();

            if (m_IsClosing)
            {
                // The resource culture is forced to English so the log text is English whatever
                // the UI language. Setting it back to null makes later lookups use the current UI
                // culture again.
                frmMain_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Information, 0,
                    "Closing - " + string.Format(frmMain_Resources.Lost_the_connection_to_0_devices, lostDeviceCount));
                frmMain_Resources.Culture = null;
                return;
            }

            CUtil.WriteLog(CUtil.eTraceType.Information, 0,
                "DeviceLost Error ({0} modules)", lostDeviceCount);
            bool wasLoading = m_IsLoading;
            // m_IsLoading stays raised while nodes are removed, then the previous value is
            // restored, not simply cleared.
            m_IsLoading = true;

            // Drains the lost-uuid queue one entry at a time; the count adds up how many tree
            // nodes were actually removed for those uuids.
            while (m_XDevices.Device.RemoveNextLostDeviceUuid(out ulong uu))
            {
                removedCount += RemoveNodeByKey(systemTreeView1.Nodes, uu.ToString());
            }

            m_IsLoading = wasLoading;

            if (removedCount > 0)
            {
                frmMain_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Information, 0,
                    frmMain_Resources.Lost_the_connection_to_0_devices, removedCount);
                frmMain_Resources.Culture = null;

                // BeginInvoke queues the message box, so the tree refresh, topology rebuild and
                // resume below run without waiting for the user to close it.
                BeginInvoke(new Action(() =>
                {
                    CUtil.ShowMsgBox(
                        string.Format(frmMain_Resources.Lost_the_connection_to_0_devices, removedCount),
                        "DeviceLost Error", eMsgBoxButtons.OK, MessageBoxIcon.Error);
                }));

                systemTreeView1.Refresh();
                RebuildTopologiesAndSelect(true);
                SetGraphSignals();
            }

            ResumeThread();
        }
        #endregion

        #region Update firmware of devices
        /// <summary>
        /// Shows the firmware-update dialog for all system uuids while the main form's controls are
        /// disabled. When an update was performed and a device was connected before, it disconnects
        /// and reconnects through the ribbon buttons' click handlers.
        /// </summary>
        private void UpdateFirmware()
        {
            List<ulong> uuids = GetAllSystemUuids();
            bool wasConnected = m_XDevices.Device.IsConnected;
            try
            {
                DisableAll();

                using (frmDialogFirmwareUpdate dlg = new frmDialogFirmwareUpdate(m_XDevices, uuids,
                    Settings.Default.LastUsedMacAddresses, Settings.Default.ScanReplyWaitTime,
                    Settings.Default.AutoScanOnOpenScanDialog))
                {
                    dlg.HelpRequested += frmMain_HelpRequested;
                    dlg.HelpButton = true;
                    dlg.BackColor = BackColor;
                    dlg.ShowDialog(this);

                    if (dlg.IsUpdatePerformed)
                    {
                        if (wasConnected)
                        {
                            CUtil.SetWaitCursor(this);
                            // Disconnect must finish before reconnect. eEventSource.Code marks
                            // these clicks as coming from code, not from the user.
                            biDisconnect.RaiseClick(eEventSource.Code);
                            CUtil.SetWaitCursor(this);
                            biReConnect.RaiseClick(eEventSource.Code);
                        }
                    }
                }
            }
            finally
            {
                // Re-enables the controls even if the dialog throws.
                EnableAll(true);
                Refresh();
            }
        }
        #endregion

        #region Test Firewire connections
        /// <summary>
        /// Same flow as UpdateFirmware for the FireWire test dialog; its extra button opens the log
        /// window, and a reconnect happens only when a test ran on a connected system.
        /// </summary>
        private void FireWireTest()
        {
            List<ulong> uuids = GetAllSystemUuids();
            bool wasConnected = m_XDevices.Device.IsConnected;
            try
            {
                DisableAll();

                using (frmDialogFireWireTest frm = new frmDialogFireWireTest(m_XDevices, Settings.Default.ScanReplyWaitTime, Settings.Default.AutoScanOnOpenScanDialog))
                {
                    frm.BackColor = BackColor;
                    frm.MiscButton.Text = biShowLog.Text;
                    frm.MiscButton.Visible = true;
                    frm.MiscButton.Click += delegate (object sender, EventArgs e)
                    {
                        ShowLog(frm);
                    };

                    frm.ShowDialog(this);

                    if (frm.IsTestPerformed)
                    {
                        if (wasConnected)
                        {
                            CUtil.SetWaitCursor(this);
                            biDisconnect.RaiseClick(eEventSource.Code);
                            CUtil.SetWaitCursor(this);
                            biReConnect.RaiseClick(eEventSource.Code);
                        }
                    }
                }
            }
            finally
            {
                EnableAll(true);
                Refresh();
            }
        }
        #endregion

        #region  Connect Client to Devices
        /// <summary>
        /// Connects to the devices selected by a scan filter and rebuilds the tree. With a dialog,
        /// the filter comes from the dialog and is saved in the settings for its scan mode. Without
        /// one, the command-line UUIDs take priority, then the settings stored for the last scan
        /// mode. Any existing connection is dropped and the grids cleared first.
        /// </summary>
        private void ConnectAndLoad(frmDialogScan frm)
        {
            bool wasLoading = m_IsLoading;
            m_IsLoading = true;

            PauseThread();

            systemTreeView1.SelectedNode = null;

            // "*" is the filter used when the scan mode matches none of the known modes.
            string whichDevicesFilter = "*";
            bool dontScanScanResult = false;

            if (frm != null)
            {
                string lastScanMode = frm.LastScanMode;
                // The chosen mode is saved first, so the Connect call below reads the updated
                // LastScanMode from the settings.
                Settings.Default.LastScanMode = lastScanMode;

                whichDevicesFilter = frm.SelectedModules;

                if (lastScanMode.Equals(frmDialogScan.eLastScanModes.regex.ToString()))
                {
                    Settings.Default.IPRegEx = whichDevicesFilter;
                    Settings.Default.DontScan = frm.DontScan;
                    dontScanScanResult = frm.DontScan;
                }
                else if (lastScanMode.Equals(frmDialogScan.eLastScanModes.uuids.ToString()))
                {
                    Settings.Default.UUIDs = whichDevicesFilter;
                }
                else if (lastScanMode.Equals(frmDialogScan.eLastScanModes.selected.ToString())
                         || lastScanMode.Equals(frmDialogScan.eLastScanModes.stored.ToString()))
                {
                    Settings.Default.UUIDList = whichDevicesFilter;
                    Settings.Default.StoredUUIDList = frm.StoredModules;
                }
                else if (lastScanMode.Equals(frmDialogScan.eLastScanModes.ipFile.ToString()))
                {
                    Settings.Default.FileIPList = whichDevicesFilter;
                    string[] strs = whichDevicesFilter.Split(';');
                    // In ipFile mode the first semicolon-separated entry is dropped before
                    // connecting. For example, "a;b;c" becomes "b;c". The full string is still
                    // saved in the settings.
                    if (strs.Length > 0) whichDevicesFilter = string.Join(";", strs, 1, strs.Length - 1);
                    else whichDevicesFilter = string.Empty;
                }
            }
            else
            {
                string lastScanMode = Settings.Default.LastScanMode;
                if (!string.IsNullOrEmpty(CUtil.CommandLineArgs.UUIDs))
                {
                    whichDevicesFilter = CUtil.CommandLineArgs.UUIDs;
                }
                else if (lastScanMode.Equals(frmDialogScan.eLastScanModes.regex.ToString()))
                {
                    whichDevicesFilter = Settings.Default.IPRegEx;
                    dontScanScanResult = Settings.Default.DontScan;
                }
                else if (lastScanMode.Equals(frmDialogScan.eLastScanModes.uuids.ToString()))
                {
                    whichDevicesFilter = Settings.Default.UUIDs;
                }
                else if (lastScanMode.Equals(frmDialogScan.eLastScanModes.selected.ToString())
                         || lastScanMode.Equals(frmDialogScan.eLastScanModes.stored.ToString()))
                {
                    whichDevicesFilter = Settings.Default.UUIDList;
                }
                else if (lastScanMode.Equals(frmDialogScan.eLastScanModes.ipFile.ToString()))
                {
                    whichDevicesFilter = Settings.Default.FileIPList;
                    string[] strs = whichDevicesFilter.Split(';');
                    if (strs.Length > 0)
                    {
                        whichDevicesFilter = string.Join(";", strs, 1, strs.Length - 1);
                    }
                    else
                    {
                        whichDevicesFilter = string.Empty;
                    }
                }
            }

            #region Set edit rights of gui elements
            SetAccessRights();
            #endregion

            if (m_XDevices.Device.IsConnected)
            {
                biDisconnect.RaiseClick();

                CUtil.SetWaitCursor(this);

                ClearAllGrids();
            }

            // The last argument is true in regex mode when DontScan is set, or whenever the saved
            // mode is ipFile.
            m_XDevices.Device.Connect(whichDevicesFilter, Settings.Default.LastUsedMacAddresses,
                                      dontScanScanResult || Settings.Default.LastScanMode.Equals(frmDialogScan.eLastScanModes.ipFile.ToString()));

            // Lets the UI process queued messages after the connect and again after the firmware
            // checks below.
            Application.DoEvents();

            RebuildTopologiesAndSelect(false);

            // Firmware information is fetched here only for a no-scan result.
            if (dontScanScanResult)
            {
                m_XDevices.Device.UpdateFirmwareInNoScanScanResult();
            }

            m_XDevices.CheckForOldFirmware();

            m_XDevices.CheckForSampleRateDomainRequestProblemAndAlert();

            // for new speed mode with old firmware
            m_XDevices.CheckForSampleRateSpeedModeProblem();

            Application.DoEvents();

            // m_IsLoading is cleared so that selecting the first node is handled normally, and
            // then the previous value is restored.
            m_IsLoading = false;

            SelectFirstNode();

            m_IsLoading = wasLoading;
        }
        #endregion

        /// <summary>
        /// Returns true when no ribbon tab is selected, when the selected tab has no grid (such as
        /// MeasPlan), or when its active sheet has no rows. Channels, Signals, Graph and SensorDB
        /// all use the channel container's grid.
        /// </summary>
        private bool IsActiveSheetEmpty()
        {
            SheetView sheet = null;

            if (menuBar.SelectedRibbonTabItem != null)
            {
                switch ((eTabulators)menuBar.SelectedRibbonTabItem.Tag)
                {
                    case eTabulators.Channels:
                    case eTabulators.Signals:
                    case eTabulators.Graph:
                    case eTabulators.SensorDB:
                        sheet = m_ChannelsContainer.m_Grid.ActiveSheet;
                        break;
                    case eTabulators.Functions:
                        if (m_TabFunctions != null)
                            sheet = m_FunctionsContainer.Grid.ActiveSheet;
                        break;
                    case eTabulators.Outputs:
                        if (m_TabOutputs != null)
                            sheet = m_OutputsContainer.Grid.ActiveSheet;
                        break;
                    case eTabulators.DigitalIOs:
                        if (m_TabDigitalIOs != null)
                            sheet = m_DigitalIOsContainer.Grid.ActiveSheet;
                        break;

                    #region MAAX-1009
                    case eTabulators.MeasPlan:
                        break;
                        #endregion
                }
            }

            return (sheet == null || sheet.RowCount == 0);
        }

        /// <summary>
        /// Callback from access-rights polling. It marshals to the UI thread, records whether
        /// editing is blocked, and when editability changes it updates module and TEDS rights,
        /// column locking, the active grid and the alert text.
        /// </summary>
        private void SetAccessRightsFromPolling(bool isEditable)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the polling thread until the UI thread has run this method with
                // the same value.
                Invoke(new SetAccessRightsDelegate(SetAccessRightsFromPolling), isEditable);
                return;
            }

            // Reentrancy guard: a call arriving while an earlier one is still applying changes is
            // dropped.
            if (m_IsAccessRightChanging)
            {
                return;
            }
            m_IsAccessRightChanging = true;

            // Set on every call, even when the rights below do not change.
            m_IsEditBlocked = !isEditable;

            // We now only allow lock and unlock of editing by external 
            // means, not to allow external editing in general.
            bool changed = m_AccessRights.EditModule != isEditable;

            // Only EditModule is compared; EditTeds is set together with it.
            if (changed)
            {
                m_AccessRights.EditModule = isEditable;
                m_AccessRights.EditTeds = isEditable;
            }

            if (changed)
            {
                m_XDevices.ShowAlert(null);

                statusLocked.Visible = !isEditable;

                if (m_ChannelsContainer != null)
                {
                    m_ChannelsContainer.SetColumnLocking();
                }
                if (m_FunctionsContainer != null)
                {
                    m_FunctionsContainer.SetColumnLocking();
                }
                if (m_OutputsContainer != null)
                {
                    m_OutputsContainer.SetColumnLocking();
                }
                if (m_DigitalIOsContainer != null)
                {
                    m_DigitalIOsContainer.SetColumnLocking();
                }

                // Of the tabs, only the checked one is refreshed and has its buttons enabled, in
                // this priority order.
                if (m_TabChannels != null && m_TabChannels.Checked)
                {
                    m_ChannelsContainer.RefreshGrid();
                    m_ChannelsContainer.EnableButtons();
                }
                else if (m_TabSignals != null && m_TabSignals.Checked)
                {
                    m_SignalsContainer.RefreshGrid();
                    m_SignalsContainer.EnableButtons();
                }
                else if (m_TabFunctions != null && m_TabFunctions.Checked)
                {
                    m_FunctionsContainer.RefreshGrid();
                    m_FunctionsContainer.EnableButtons();
                }
                else if (m_TabOutputs != null && m_TabOutputs.Checked)
                {
                    m_OutputsContainer.RefreshGrid();
                    m_OutputsContainer.EnableButtons();
                }
                else if (m_TabDigitalIOs != null && m_TabDigitalIOs.Checked)
                {
                    m_DigitalIOsContainer.RefreshGrid();
                    m_DigitalIOsContainer.EnableButtons();
                }

                if (isEditable)
                {
                    m_XDevices.ShowAlert(frmMain_Resources.Modules_are_parameterizable_again2);

                    // When editing becomes possible again, settings of all system modules are
                    // reloaded.
                    ReloadModuleSettings(GetAllSystemUuids());
                }
                else
                {
                    m_XDevices.ShowAlert(frmMain_Resources.Module_parameterization_blocked_by_another_application);
                }
            }

            m_IsAccessRightChanging = false;
        }

        /// <summary>
        /// Opens, without blocking, a dialog that runs FindAllDoubleSignalNames and lists the
        /// results. A result can be jumped to through JumpToSignal. An open form whose caption
        /// equals the title counts as already open, so a second one is not created.
        /// </summary>
        public void CheckForDoubleNames()
        {
            string title = frmMain_Resources.Check_signal_names;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Text == title)
                {
                    return; // don't open check form twice
                }
            }

            frmDialogExecuteAndShowInGrid f = new frmDialogExecuteAndShowInGrid(m_XDevices, false)
            {
                Image = Resources.SearchComputerl
            };
            f.Text = title;
            f.ExecuteButtonText = frmMain_Resources.Check;
            f.Execute = m_XDevices.Signal.FindAllDoubleSignalNames;
            f.JumpToSignal = JumpToSignal;
            f.Show(this);
        }

        /// <summary>
        /// Same as CheckForDoubleNames, but the dialog runs FindAllSignalNames with a search
        /// button, and the dialog is constructed with true instead of false.
        /// </summary>
        public void SearchForSignalName()
        {
            string title = frmMain_Resources.Search_for_signal_name;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Text == title)
                {
                    return; // don't open search form twice
                }
            }

            frmDialogExecuteAndShowInGrid f = new frmDialogExecuteAndShowInGrid(m_XDevices, true)
            {
                Image = Resources.SearchComputerl
            };
            f.Text = title;
            f.ExecuteButtonText = frmMain_Resources.Search;
            f.Execute = m_XDevices.Signal.FindAllSignalNames;
            f.JumpToSignal = JumpToSignal;
            f.Show(this);
        }

        private void dockSystem_AutoHideChanged(object sender, EventArgs e)
        {

        }

        #region Dispose
        /// <summary>
        /// Standard dispose pattern: designer components are disposed only on explicit disposal,
        /// then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
#pragma warning restore IDE0051 // Remove unused private members
