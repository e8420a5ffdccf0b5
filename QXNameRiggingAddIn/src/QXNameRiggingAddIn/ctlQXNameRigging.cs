/*
 * Runs name rigging from a ribbon tab. Connectors that can take a sensor blink, the user types a
 * channel name, and the name is then written either into the sensor's binary TEDS image or through
 * the host's DoSetSensor delegate to the amplifier. With plug detection the target is the
 * connector the user plugs into; without it, the target is the one selected grid row. The host
 * wires the control in through the IAppAddIn and IAppAddInRigging members, which supply the
 * ribbon, container, grid, device UUIDs, access rights and thread pause/resume callbacks. An
 * enabled Stop button serves as the running flag, and the grid, UUID and callback setters throw
 * while it is set. StartRigging takes a module-status snapshot, lights LEDs and starts timer1.
 * Each tick compares fresh status with the snapshot, rigs a newly plugged connector, and updates
 * m_BlinkingConnectors, whose emptiness ends the session through StopRigging.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win.Spread;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.GUI;
using CUtil = SELDAVIK.Modules.CUtil;
using Math = System.Math;
using SELDAVIK.QXNameRiggingAddIn.Properties;
using AccessRights = SELDAVIK.QuantumX_Assistant.BusinessTier.Modules.AccessRights;

// ReSharper disable LocalizableElement

namespace SELDAVIK.QXNameRiggingAddIn
{
    public partial class ctlQXNameRigging : UserControl, IAppAddInRigging, IAppAddIn
    {
        #region Members

        /// <summary>
        /// Host control set by InjectContainer and cleared by RejectContainer. SetControlEnabling
        /// walks its children, so it must be set before a session starts.
        /// </summary>
        private Control m_ContainerControl;
        /// <summary>
        /// Host ribbon received in InjectRibbonTab. SetControlEnabling uses it to disable the other
        /// tabs and the named quick-toolbar items during rigging.
        /// </summary>
        private RibbonControl m_RibbonControl;
        /// <summary>
        /// Grid whose row Tags hold SignalData objects. It is null until the host assigns
        /// IAppAddInRigging.Grid, and EnableButtons keeps Start disabled while it is null or empty.
        /// </summary>
        private FpSpread m_Grid;
        /// <summary>
        /// Operation mode captured when the grid is assigned. SetControlEnabling forces ReadOnly
        /// during rigging and restores this value afterwards.
        /// </summary>
        private OperationMode m_GridOrgOperationMode;
        /// <summary>
        /// Host callback that writes the channel name to the amplifier. When it is null, the
        /// amplifier path of DoRigging fails with an error message.
        /// </summary>
        private SetSensorDelegate m_DoSetSensor;
        /// <summary>
        /// Optional host callbacks invoked around the TEDS assign and activate calls. A null
        /// callback is skipped.
        /// </summary>
        private SELDAVIK.AddinLibrary.QXA.Action m_DoPauseThread;
        private SELDAVIK.AddinLibrary.QXA.Action m_DoResumeThread;
        /// <summary>
        /// Stored and returned by the interface property only.
        /// </summary>
        private IAppAddInMeasPlan m_MeasPlanAddIn;
        /// <summary>
        /// Starts as a new AccessRights until the host supplies one. EditTeds and EditModule gate
        /// both the option checkboxes and the writes in DoRigging.
        /// </summary>
        private AccessRights m_AccessRights;

        /// <summary>
        /// Devices whose module status is polled. The setter drops the value 0.
        /// </summary>
        private List<ulong> m_Uuids = new List<ulong>();
        /// <summary>
        /// Rebuilt at each start from the visible rows. For these UUIDs, PlugDetection also treats
        /// SensorDetection entries as plug events.
        /// </summary>
        private List<ulong> m_MX590Uuids = new List<ulong>();
        /// <summary>
        /// Rebuilt at each start. After a successful rig with TEDS programming on, connectors of
        /// these devices also have their two neighbours taken out of the blinking set.
        /// </summary>
        private List<ulong> m_MX1609Uuids = new List<ulong>();

        /// <summary>
        /// Per-UUID module status taken at start. PlugDetection overwrites each entry's Value with
        /// the fresh reading, so every tick compares against the previous tick and not against the
        /// start.
        /// </summary>
        private Dictionary<ulong, List<ModuleStatus>> m_OldModuleStates = new Dictionary<ulong, List<ModuleStatus>>();
        /// <summary>
        /// Zero-based connectors per UUID whose LEDs are part of the session. A UUID key is removed
        /// once its list empties, so an empty dictionary means nothing is left to rig.
        /// </summary>
        private Dictionary<ulong, List<int>> m_BlinkingConnectors = new Dictionary<ulong, List<int>>();

        /// <summary>
        /// Name typed for the current plug. Empty means GetChannelName must ask again, and it is
        /// cleared after each rig attempt and on stop.
        /// </summary>
        private string m_ChannelName;
        /// <summary>
        /// Milliseconds the green LED stays on after a successful rig. It is never below 1000.
        /// </summary>
        private int m_ResultSignalingTime;

        /// <summary>
        /// Stays null when RiggingError.wav is missing beside the assembly. PlayErrorSound then
        /// falls back to Console.Beep.
        /// </summary>
        private SoundPlayer m_ErrorSoundPlayer;
        /// <summary>
        /// Beep length in milliseconds. It also sets the pauses between beeps and is passed to the
        /// name dialog.
        /// </summary>
        private readonly uint m_BeepDuration;
        private readonly uint m_BeepFrequencyNext;
        private readonly uint m_BeepFrequencyError;

        /// <summary>
        /// Counters filled by IsUnconnectedFit during a start. They are only used to pick the log
        /// line and sound when nothing could be made to blink.
        /// </summary>
        private int m_UnconnectedCount;
        private int m_AInCount;
        private int m_SignalCount;

        /// <summary>
        /// Builds the updated binary TEDS image that carries the new channel name.
        /// </summary>
        private SELDAVIK.SensorDatabase.TedsConverter m_TedsConverter;
        /// <summary>
        /// Non-null only when the StoreTedFile command-line flag is set. Each updated image is then
        /// saved as NameRiggingBinTeds.ted in the log folder.
        /// </summary>
        private string m_StoragePathForCreateBinTedsFromSensor;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ctlQXNameRigging"/> class.
        /// </summary>
        public ctlQXNameRigging()
        {
            // Must run first because every control used below is created here.
            InitializeComponent();

            // Each ribbon bar gets a minimum width equal to its caption's width plus 8 pixels.
            foreach (var ctrl in rpnlRigging.Controls)
            {
                if (ctrl is RibbonBar)
                    SetMinimumSize((RibbonBar)ctrl);
            }

            // Both buttons start disabled. Start only becomes usable once a non-empty grid is
            // assigned and EnableButtons runs.
            biRiggingAssignmentStart.Enabled = false;
            biRiggingAssignmentStop.Enabled = false;

            // Plug detection is turned on at every construction and is not persisted, unlike the
            // next two options.
            cbiPlugDetection.Checked = true;
            cbiTEDSProgramming.Checked = Settings.Default.IsTEDSProgramming;
            cbiNameToUpperCase.Checked = Settings.Default.ChannelNameUpperCase;

            // The stored value is clamped to at least 1000 ms. For example, 300 becomes 1000 and
            // 2500 stays 2500.
            m_ResultSignalingTime = Math.Max(Settings.Default.ResultSignalingTime, 1000);
            tbiSignalingTime.Text = m_ResultSignalingTime.ToString();

            m_BeepDuration = Settings.Default.BeepDuration;
            // A stored 0 means unset, so the next-beep frequency falls back to 880 Hz and the
            // error beep to 440 Hz.
            m_BeepFrequencyNext = Settings.Default.BeepFrequencyNext == 0 ? 880 : Settings.Default.BeepFrequencyNext;
            m_BeepFrequencyError = Settings.Default.BeepFrequencyError == 0 ? 440 : Settings.Default.BeepFrequencyError;
            InitErrorSoundPlayer();
            m_AccessRights = new AccessRights();

            // The TEDS image is only written to disk when the StoreTedFile command-line switch is
            // present.
            if (CUtil.CommandLineArgs.StoreTedFile)
                m_StoragePathForCreateBinTedsFromSensor = CUtil.GetLogPath();

            m_TedsConverter = new SELDAVIK.SensorDatabase.TedsConverter();
        }

        #endregion Constructor

        #region Control events

        /// <summary>
        /// Reacts only to tab items. A running session is stopped first, because the Grid and Uuids
        /// setters below throw while the Stop button is enabled. Leaving the tab releases the grid
        /// and device list, and EnableButtons then recomputes the option and button states.
        /// </summary>
        private void TabRigging_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender is RibbonTabItem))
                return;

            if (biRiggingAssignmentStop.Enabled)
                StopRigging();

            if (!TabRigging.Checked)
            {
                ((IAppAddInRigging)this).Grid = null;
                ((IAppAddInRigging)this).Uuids = null;
            }

            EnableButtons();
        }

        /// <summary>
        /// Ignores the click when the button or any of its ancestors reports Enabled false.
        /// </summary>
        private void biRiggingAssignmentStart_Click(object sender, EventArgs e)
        {
            if (IsOneParentDisabled(sender))
                return;

            // A failed start has already disabled the host UI, so StopRigging is called to restore
            // it. Because Stop was never enabled, no finished sound plays.
            if (!StartRigging())
                StopRigging();
        }

        private void biRiggingAssignmentStop_Click(object sender, EventArgs e)
        {
            if (IsOneParentDisabled(sender))
                return;

            StopRigging();
        }

        /// <summary>
        /// timer1 is switched off during the check because the check shows modal message boxes and
        /// sleeps. Without this, ticks could re-enter while a dialog pumps messages.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is only restarted if it was running on entry and the session is still
            // active. A StopRigging during the check disables the Stop button, which leaves the
            // timer off.
            var enabledOld = timer1.Enabled;
            timer1.Enabled = false;

            if (!cbiPlugDetection.Checked)
                CheckRiggingWithoutPlugDetection();
            else
                CheckRiggingWithPlugDetection();

            if (biRiggingAssignmentStop.Enabled)
            {
                // An empty blinking set ends the session. Without plug detection nothing is ever
                // added to the set, so that mode ends after this single check.
                if (m_BlinkingConnectors.Count == 0)
                {
                    StopRigging();

                    if (cbiPlugDetection.Checked)
                    {
                        // The message is logged in English and then shown in the UI language.
                        // Setting the resource culture back to null returns the lookups to the
                        // current UI culture.
                        ctlQXNameRigging_Resources.Culture = CUtil.English;
                        CUtil.WriteLog(CUtil.eTraceType.Info, 0, ctlQXNameRigging_Resources.Name_rigging_stopped_because_there_are_no_more_free_connectors_available);
                        ctlQXNameRigging_Resources.Culture = null;
                        CUtil.ShowMsgBox(ctlQXNameRigging_Resources.Name_rigging_stopped_because_there_are_no_more_free_connectors_available, ctlQXNameRigging_Resources.NameRigging, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (enabledOld)
                    timer1.Enabled = true;
            }
        }

        /// <summary>
        /// While the checkbox is disabled, a change to checked is cancelled but unchecking goes
        /// through. This lets EnableButtons clear it without touching the stored setting, since the
        /// handler returns before saving.
        /// </summary>
        private void cbiTEDSProgramming_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (!cbiTEDSProgramming.Enabled)
            {
                if (e.NewChecked.Checked)
                    e.Cancel = true;

                return;
            }

            // An enabled, user-driven change is persisted at once. Settings.Default.Save happens
            // later in SaveSettings.
            if (Settings.Default.IsTEDSProgramming != e.NewChecked.Checked)
                Settings.Default.IsTEDSProgramming = e.NewChecked.Checked;
        }

        /// <summary>
        /// Persists the choice immediately. AskForChannelName reads the setting, not the checkbox.
        /// </summary>
        private void cbiNameToUpperCase_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (Settings.Default.ChannelNameUpperCase != e.NewChecked.Checked)
                Settings.Default.ChannelNameUpperCase = e.NewChecked.Checked;
        }

        /// <summary>
        /// Handler for numeric key input. Skipping a..z keys.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e"></param>
        private void HandleNumericCharInput(object sender, KeyPressEventArgs e)
        {
            // Key filtering is delegated to the shared integer-input helper in CUtil.
            CUtil.HandleKeyPressIntegerValue(sender, e);
        }

        /// <summary>
        /// Commits the typed value. When parsing fails, TryParse sets value to 0, so the clamp
        /// yields 1000. For example, "abc" becomes 1000, "500" becomes 1000 and "1500" stays 1500.
        /// The text box is then rewritten with the clamped number.
        /// </summary>
        private void tbiSignalingTime_LostFocus(object sender, EventArgs e)
        {
            TextBoxItem tbi = sender as TextBoxItem;
            int value = 1000;

            int.TryParse(tbi.Text, out value);

            this.m_ResultSignalingTime = Math.Max(value, 1000);

            if (Settings.Default.ResultSignalingTime != m_ResultSignalingTime)
                Settings.Default.ResultSignalingTime = m_ResultSignalingTime;

            tbi.Text = m_ResultSignalingTime.ToString();
        }

        /// <summary>
        /// Enter without modifiers commits the value like leaving the box, then selects the whole
        /// text so the next digits replace it.
        /// </summary>
        private void tbiSignalingTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                {
                    tbiSignalingTime_LostFocus(sender, EventArgs.Empty);

                    (sender as TextBoxItem).SelectionStart = 0;
                    (sender as TextBoxItem).SelectionLength = (sender as TextBoxItem).Text.Length;
                }
            }
        }

        #endregion Onscreen control events

        #region Methods

        /// <summary>
        /// Walks the Enabled and Parent properties by reflection, so any item type works. A null
        /// object ends the walk with false, an object without Enabled counts as enabled and stops
        /// the walk, and the first Enabled false found anywhere up the chain makes the result true.
        /// </summary>
        private bool IsOneParentDisabled(object sender)
        {
            if (sender == null)
                return false;

            var disabled = false;

            var propInfo = sender.GetType().GetProperty("Enabled");
            if (propInfo != null)
            {
                disabled = !(bool)propInfo.GetValue(sender, null);

                if (!disabled)
                {
                    propInfo = sender.GetType().GetProperty("Parent");
                    if (propInfo != null)
                        disabled = IsOneParentDisabled(propInfo.GetValue(sender, null));
                }
            }

            return disabled;
        }

        /// <summary>
        /// Uses the measured caption width plus 8 pixels. A height of 0 leaves the height
        /// unconstrained.
        /// </summary>
        private static void SetMinimumSize(Control control)
        {
            using (var graphics = control.CreateGraphics())
            {
                SizeF textSize = graphics.MeasureString(control.Text, control.Font);
                control.MinimumSize = new Size((int)textSize.Width + 8, 0);
            }
        }

        /// <summary>
        /// Derives the idle state of all rigging controls from the grid and the access rights. It
        /// also marks the session as not running, because Stop is always disabled here.
        /// </summary>
        private void EnableButtons()
        {
            var isGridValid = m_Grid != null && m_Grid.ActiveSheet.RowCount > 0;
            var isMgrValid = m_AccessRights != null;
            var isTEDSWritable = isMgrValid && m_AccessRights.EditTeds;
            // Evaluated before the checkbox is re-enabled below. It is true only when the checkbox
            // was disabled and TEDS editing is now allowed, which is when the saved choice should
            // be restored.
            var isFlagChange = !cbiTEDSProgramming.Enabled && isTEDSWritable;

            // Start needs an access-rights object and a grid with at least one row. The options
            // are usable whenever the grid is, except TEDS programming, which also needs EditTeds.
            biRiggingAssignmentStart.Enabled = isMgrValid && isGridValid;
            biRiggingAssignmentStop.Enabled = false;
            cbiPlugDetection.Enabled = isGridValid;
            cbiTEDSProgramming.Enabled = isGridValid && isTEDSWritable;
            cbiNameToUpperCase.Enabled = isGridValid;
            tbiSignalingTime.Enabled = isGridValid;

            // Without TEDS rights the box is unchecked. It was just disabled, so the change
            // handler leaves the saved preference intact.
            if (!isTEDSWritable)
            {
                cbiTEDSProgramming.Checked = false;
                return;
            }

            if (isFlagChange)
                cbiTEDSProgramming.Checked = Settings.Default.IsTEDSProgramming;
        }

        /// <summary>
        /// Locks or unlocks the host around a session. It depends on m_RibbonControl,
        /// m_ContainerControl and m_Grid all being set. The rigging tab, the grid and the host
        /// ribbon stay enabled, while other tabs, named quick-toolbar items and other container
        /// children follow isEnabled.
        /// </summary>
        private void SetControlEnabling(bool isEnabled)
        {
            foreach (BaseItem item in m_RibbonControl.Items)
            {
                if (!(item is RibbonTabItem))
                    continue;

                if (!item.Equals(TabRigging))
                    item.Enabled = isEnabled;
            }

            foreach (BaseItem item in m_RibbonControl.QuickToolbarItems)
            {
                if (string.IsNullOrEmpty(item.Name))
                    continue;

                item.Enabled = isEnabled;
            }

            foreach (Control ctrl in m_ContainerControl.Controls)
            {
                if (!ctrl.Equals(m_Grid) && !ctrl.Equals(m_RibbonControl))
                    ctrl.Enabled = isEnabled;
            }

            // The selection is cleared and the grid is made read-only during rigging, so rows
            // change only through DoRigging. The original mode returns on re-enable.
            m_Grid.ActiveSheet.ClearSelection();
            m_Grid.ActiveSheet.OperationMode = isEnabled ? m_GridOrgOperationMode : OperationMode.ReadOnly;

            // Re-enabling hands the option states back to EnableButtons. Disabling shows the
            // yellow info bar and locks every option, and StartRigging enables Stop afterwards.
            if (isEnabled)
            {
                EnableButtons();
                return;
            }

            biRiggingAssignmentStart.Enabled = false;
            barRiggingInfo.Visible = true;

            cbiPlugDetection.Enabled = false;
            cbiTEDSProgramming.Enabled = false;
            cbiNameToUpperCase.Enabled = false;
            tbiSignalingTime.Enabled = false;
        }

        /// <summary>
        /// Forwards to the host's alert callback. Nothing happens when the host has not assigned
        /// one.
        /// </summary>
        private void ShowAlert(string text)
        {
            ((IAppAddIn)this).DoShowAlert?.Invoke(text);
        }

        /// <summary>
        /// Formats the text first, so the format and arguments follow string.Format rules.
        /// </summary>
        public void ShowAlert(string format, params object[] args)
        {
            ShowAlert(string.Format(format, args));
        }

        #region Name rigging methods

        /// <summary>
        /// Looks for the wav file in the folder of the executing assembly and starts loading it in
        /// the background, so the first error does not wait on file I/O.
        /// </summary>
        private void InitErrorSoundPlayer()
        {
            var filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "RiggingError.wav");
            if (File.Exists(filePath))
            {
                m_ErrorSoundPlayer = new SoundPlayer(filePath);
                m_ErrorSoundPlayer.LoadAsync();
            }
        }

        /// <summary>
        /// With a sound file, SoundPlayer.Play returns at once while playback continues. Otherwise
        /// two blocking beeps are played. For a 200 ms duration that is a 200 ms beep, a 100 ms
        /// pause, another 200 ms beep and a final 200 ms pause, all on the calling thread.
        /// </summary>
        private void PlayErrorSound()
        {
            if (m_ErrorSoundPlayer != null)
            {
                m_ErrorSoundPlayer.Play();
            }
            else
            {
                Console.Beep((int)m_BeepFrequencyError, (int)m_BeepDuration);
                Thread.Sleep((int)m_BeepDuration / 2);
                Console.Beep((int)m_BeepFrequencyError, (int)m_BeepDuration);
                Thread.Sleep((int)m_BeepDuration);
            }
        }

        /// <summary>
        /// Three beeps at the "next" frequency with half-duration gaps and a full-duration tail. At
        /// 200 ms this blocks the calling thread for about 1 second.
        /// </summary>
        private void PlayFinishedSound()
        {
            Console.Beep((int)m_BeepFrequencyNext, (int)m_BeepDuration);
            Thread.Sleep((int)m_BeepDuration / 2);
            Console.Beep((int)m_BeepFrequencyNext, (int)m_BeepDuration);
            Thread.Sleep((int)m_BeepDuration / 2);
            Console.Beep((int)m_BeepFrequencyNext, (int)m_BeepDuration);
            Thread.Sleep((int)m_BeepDuration);
        }

        /// <summary>
        /// Returns true when a session is running. Without plug detection, a grid with exactly one
        /// fully selected row is required, and the check happens before any UI is disabled, so a
        /// false return here has nothing to undo.
        /// </summary>
        private bool StartRigging()
        {
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Start rigging...");

            if (!cbiPlugDetection.Checked && (m_Grid == null || m_Grid.ActiveSheet.ActiveRowIndex < 0 || !CUtil.IsOneSingleFullRowSelected(m_Grid.ActiveSheet)))
            {
                PlayErrorSound();
                ctlQXNameRigging_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlQXNameRigging_Resources.No_single_full_row_selected_to_be_rigged_without_plug_detection);
                ctlQXNameRigging_Resources.Culture = null;
                CUtil.ShowMsgBox(ctlQXNameRigging_Resources.No_single_full_row_selected_to_be_rigged_without_plug_detection, ctlQXNameRigging_Resources.NameRigging, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var ret = false;
            // The host UI is locked before hardware access. On a false return the caller's
            // StopRigging unlocks it.
            SetControlEnabling(false);

            try
            {
                // The status snapshot is taken before any LEDs change, so only plugs made after
                // this point are detected. The counters are reset because
                // BlinkAllUnusedConnectorsThatFit increments them.
                InitModuleStatusPolling();
                m_UnconnectedCount = 0;
                m_AInCount = 0;
                m_SignalCount = 0;

                // With plug detection, at least one connector must start blinking. Without it, the
                // selected row is the target and nothing blinks.
                if (cbiPlugDetection.Checked)
                    ret = BlinkAllUnusedConnectorsThatFit();
                else
                    ret = true;

                if (ret)
                {
                    // Enabling Stop marks the session as running, and the timer then starts
                    // polling.
                    biRiggingAssignmentStop.Enabled = true;
                    StartModuleStatusPolling();
                }
                else
                {
                    // The log line and sound come from the first counter found at zero. For
                    // example, 5 unconnected connectors with no analog inputs log "No unconnected
                    // A-IN connectors found." with the error sound. All connected gives the
                    // finished sound. The shared warning box follows in every case.
                    if (m_UnconnectedCount == 0)
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "All connectors already connected.");
                        PlayFinishedSound();
                    }
                    else if (m_AInCount == 0)
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "No unconnected A-IN connectors found.");
                        PlayErrorSound();
                    }
                    else if (m_SignalCount == 0)
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "No unconnected A-IN signals found.");
                        PlayErrorSound();
                    }

                    ctlQXNameRigging_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Info, 0, ctlQXNameRigging_Resources.No_unused_A_In_connectors_free);
                    ctlQXNameRigging_Resources.Culture = null;
                    CUtil.ShowMsgBox(ctlQXNameRigging_Resources.No_unused_A_In_connectors_free, ctlQXNameRigging_Resources.NameRigging, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exc)
            {
                // Any exception, such as a duplicate UUID in InitModuleStatusPolling, is logged
                // and turned into a failed start.
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "StartRigging - " + exc.Message);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// The order matters. Stop is disabled first so setters and the timer see the session as
        /// ended. Polling then stops and the snapshot is cleared, LEDs return to normal and the set
        /// is emptied, and finally the host UI is unlocked.
        /// </summary>
        private void StopRigging()
        {
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Stop rigging...");

            // The finished sound only plays if a session was actually running. This keeps cleanup
            // after a failed start or a cancelled dialog silent.
            var btnStopRiggingEnabled = biRiggingAssignmentStop.Enabled;

            biRiggingAssignmentStop.Enabled = false;
            StopModuleStatusPolling();
            StopBlinkAllConnectors();

            barRiggingInfo.Visible = false;

            SetControlEnabling(true);

            m_ChannelName = string.Empty;

            if (btnStopRiggingEnabled)
                PlayFinishedSound();
        }

        /// <summary>
        /// Asks only when no name is held, repeating the dialog until a non-blank name is given. A
        /// cancel stops the whole session and returns false. After a valid name, all pending LEDs
        /// switch to green to show that a plug is now expected.
        /// </summary>
        private bool GetChannelName()
        {
            if (string.IsNullOrEmpty(m_ChannelName))
            {
                bool isCanceled;
                bool isNameValid;

                do
                {
                    isNameValid = AskForChannelName(out isCanceled);
                    if (isCanceled)
                    {
                        StopRigging();
                        return false;
                    }
                } while (!isNameValid);

                BlinkAllConnectorsWaitForConnect();
            }

            return true;
        }

        /// <summary>
        /// Applies only to MX1609 rows with TEDS programming on; every other row passes. When
        /// signalDataNo is -1 (the single selected row), the rule is tested only if a TEDS chip is
        /// present. With a list index (start-up scan), it is tested only if no sensor is connected.
        /// Both neighbours must then be unconnected.
        /// </summary>
        private bool CheckMX1609RFIDProgrammingRule(SignalData signalData, int signalDataNo = -1, List<SignalData> signalDatas = null)
        {
            if (!cbiTEDSProgramming.Checked || !signalData.IsMX1609)
                return true;

            if ((signalDataNo == -1 && signalData.IsTedsAvailable) || (signalDataNo > -1 && !signalData.IsSensorConnected))
            {
                // Builds a list of up to three adjacent grid rows around the active row. For
                // example, at active row 5 the list is rows 4, 5 and 6 with index 1. At row 0 it
                // is rows 0 and 1 with index 0, which the neighbour checks treat as having no
                // previous entry.
                if (signalDatas == null)
                {
                    var sheet = m_Grid.ActiveSheet;
                    signalDataNo = 0;
                    signalDatas = new List<SignalData>();

                    if (sheet.ActiveRowIndex > 0)
                    {
                        signalDataNo++;
                        signalDatas.Add(sheet.GetTag(sheet.ActiveRowIndex - 1, -1) as SignalData);
                    }

                    signalDatas.Add(signalData);

                    if (sheet.ActiveRowIndex < sheet.RowCount - 1)
                        signalDatas.Add(sheet.GetTag(sheet.ActiveRowIndex + 1, -1) as SignalData);
                }

                if (!IsPreviousConnectorUnconnected(signalDatas, signalDataNo) || !IsNextConnectorUnconnected(signalDatas, signalDataNo))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Rigs the active grid row once. A null row Tag does nothing. A failed MX1609 rule shows
        /// its message without asking for a name. Exceptions are only logged, so they raise no
        /// message box. The name is cleared at the end, so a later start asks again.
        /// </summary>
        private void CheckRiggingWithoutPlugDetection()
        {
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Name rigging - without plug detection");

            var isError = false;
            string errMessage = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                var signalData = m_Grid.ActiveSheet.GetTag(m_Grid.ActiveSheet.ActiveRowIndex, -1) as SignalData;
                if (signalData != null)
                {
                    if (!CheckMX1609RFIDProgrammingRule(signalData))
                    {
                        isError = true;
                        errMessage = string.Format(ctlQXNameRigging_Resources.To_write_a_TEDS_RFID_on_a_0_the_surrounding_connectors_must_be_free, signalData.DeviceType);
                    }
                    else if (GetChannelName())
                    {
                        isError = !DoRigging(signalData.UUID, signalData.ConnectorNo, out errMessage);
                    }
                }
            }
            catch (Exception exc)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Name rigging - {0}", new object[] { exc.Message });
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (isError)
            {
                PlayErrorSound();
                CUtil.ShowMsgBox(errMessage, ctlQXNameRigging_Resources.NameRigging, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            }

            m_ChannelName = string.Empty;
        }

        /// <summary>
        /// The name is asked for before looking for plugs, so the dialog blocks the tick until the
        /// user answers. The fresh status is read for every UUID and compared with the snapshot.
        /// </summary>
        private void CheckRiggingWithPlugDetection()
        {
            if (!GetChannelName())
                return;

            var newModuleStates = new Dictionary<ulong, List<ModuleStatus>>();
            foreach (var uuid in m_Uuids)
                newModuleStates.Add(uuid, QXSystem.ReadModuleStatus(uuid));

            // A count differing from the snapshot skips this tick with a warning, leaving the
            // snapshot untouched.
            if (m_OldModuleStates.Count != newModuleStates.Count)
            {
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Name rigging: number of module states not valid.");
                return;
            }

            var isCanceled = false;

            // At most one plug is rigged per tick because of the break after DoRigging. Status
            // entries not yet examined keep their old values, so other plugs made at the same time
            // are detected on later ticks.
            foreach (var uuid in m_Uuids)
            {
                if (isCanceled)
                    break;

                if (!m_BlinkingConnectors.ContainsKey(uuid))
                    continue;

                var blinkingConnectors = m_BlinkingConnectors[uuid];
                var oldStates = m_OldModuleStates[uuid];

                for (var statusIndex = 0; statusIndex < oldStates.Count; statusIndex++)
                {
                    int connectorNo;
                    if (!PlugDetection(oldStates, newModuleStates[uuid], statusIndex, m_MX590Uuids.Contains(uuid), out connectorNo))
                        continue;

                    // A plug into a connector outside the set raises an error. Retry moves on to
                    // the next status entry, and because the snapshot already holds the new value,
                    // the same plug does not trigger again. Cancel ends the session.
                    if (!blinkingConnectors.Contains(connectorNo))
                    {
                        PlayErrorSound();
                        ctlQXNameRigging_Resources.Culture = CUtil.English;
                        CUtil.WriteLog(CUtil.eTraceType.Info, 0, ctlQXNameRigging_Resources.Connector_not_available_for_rigging);
                        ctlQXNameRigging_Resources.Culture = null;

                        if (CUtil.ShowMsgBox(ctlQXNameRigging_Resources.Connector_not_available_for_rigging, ctlQXNameRigging_Resources.NameRigging, eMsgBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry)
                            continue;

                        isCanceled = true;
                        break;
                    }

                    // The plugged connector leaves the set before rigging. An error re-adds it
                    // (red, then back to yellow) so it can be retried after unplugging. Success
                    // shows green for the signaling time and then removes it.
                    ResetLed(uuid, connectorNo);

                    // Starts as true, so an exception thrown by DoRigging counts as a failure,
                    // shown with an empty message.
                    var isError = true;
                    var errMessage = string.Empty;

                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        isError = !DoRigging(uuid, connectorNo, out errMessage);
                    }
                    catch (Exception exc)
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Name rigging - {0}", new object[] { exc.Message });
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }

                    if (isError)
                    {
                        PlayErrorSound();
                        SetLedForError(uuid, connectorNo);
                        CUtil.ShowMsgBox(errMessage, ctlQXNameRigging_Resources.NameRigging, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                        SetLedForInput(uuid, connectorNo);
                    }
                    else
                    {
                        SetLedForConnect(uuid, connectorNo);
                        // Blocks the UI thread for the signaling time, at least 1000 ms, while the
                        // green LED stays on.
                        Thread.Sleep(m_ResultSignalingTime);

                        // For an MX1609 written with TEDS programming, the two neighbouring
                        // connectors also leave the set. This matches the rule in
                        // CheckMX1609RFIDProgrammingRule that those neighbours be free.
                        var isMX1609WithTeds = m_MX1609Uuids.Contains(uuid) && cbiTEDSProgramming.Checked;
                        ResetLed(uuid, connectorNo, isMX1609WithTeds);
                    }

                    // The remaining connectors go back to yellow and the name is cleared, so the
                    // next tick asks for a new name.
                    BlinkAllConnectorsWaitForInput();
                    m_ChannelName = string.Empty;
                    break;
                }
            }

            if (isCanceled)
                StopRigging();
        }

        /// <summary>
        /// Only PlugDetection entries are considered, plus SensorDetection entries on MX590
        /// devices. The status connector is one-based and becomes zero-based here. It returns true
        /// only for a change away from 0. For example, old 0 and new 1 gives true, while old 1 and
        /// new 0 gives false but still stores 0 in the snapshot.
        /// </summary>
        private bool PlugDetection(List<ModuleStatus> oldStates, List<ModuleStatus> newStates, int oldStatusIndex, bool isMX590, out int connectorNo)
        {
            connectorNo = -1;

            var oldStatus = oldStates[oldStatusIndex];
            var isMX590Detection = isMX590 && oldStatus.ID == eModuleStatusIDs.SensorDetection;

            if (oldStatus.ID != eModuleStatusIDs.PlugDetection && !isMX590Detection)
                return false;

            connectorNo = (int)oldStatus.Connector - 1;

            var newStatus = GetNewModuleStatus(newStates, oldStatus, oldStatusIndex);
            if (newStatus == null)
                return false;

            var wasUnplugged = oldStatus.Value == 0;
            var isChanged = oldStatus.Value != newStatus.Value;
            oldStatus.Value = newStatus.Value;

            return wasUnplugged && isChanged;
        }

        /// <summary>
        /// Normally the new status at the same index is used. If both its ID and its connector
        /// differ, a PlugDetection entry for the same connector is searched for instead. No match
        /// returns null, which PlugDetection treats as no plug.
        /// </summary>
        private static ModuleStatus GetNewModuleStatus(List<ModuleStatus> newStates, ModuleStatus oldModuleStatus, int oldStatusIndex)
        {
            var connectorNumber = oldModuleStatus.Connector;
            var newStatus = newStates[oldStatusIndex];

            if (newStatus.ID != oldModuleStatus.ID && newStatus.Connector != connectorNumber)
                newStatus = newStates.Find(state => state.ID == eModuleStatusIDs.PlugDetection && state.Connector == connectorNumber);

            return newStatus;
        }

        /// <summary>
        /// Writes m_ChannelName for one connector. It finds the grid row, tries to build a TEDS
        /// image carrying the name, checks rights and TEDS requirements, and then writes either the
        /// TEDS chip or the amplifier. It returns false with errMessage set when anything fails.
        /// </summary>
        private bool DoRigging(ulong uuid, int connectorNo, out string errMessage)
        {
            errMessage = null;
            CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: DoRigging()...");

            SignalData signalData = null;
            var rowNo = 0;

            // Shows the UUID as six hex digits and the connector as one-based. For example,
            // internal connector 0 is reported as 1.
            if (!FindSignalDataInGrid(uuid, connectorNo, ref signalData, ref rowNo))
            {
                ctlQXNameRigging_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Name rigging: " + ctlQXNameRigging_Resources.Unable_to_set_the_channel_name__entry_in_grid_not_found_0_1, new object[] { SignalData.GetUuidInHex6(uuid), connectorNo + 1 });
                ctlQXNameRigging_Resources.Culture = null;
                errMessage = string.Format(ctlQXNameRigging_Resources.Unable_to_set_the_channel_name__entry_in_grid_not_found_0_1, SignalData.GetUuidInHex6(uuid), connectorNo + 1);
                return false;
            }

            var isTedsAvailable = signalData.IsTedsAvailable;
            var isTedsSupported = signalData.TedsState != SignalData.eTedsState.None;
            byte[] binTeds = null;

            // TEDS is supported, but the chip is not yet reported or its TID is missing. The
            // method waits up to 4000 ms, which is 8 polls of 500 ms.
            if (isTedsSupported && (!isTedsAvailable || signalData.BinTedsTid == null))
            {
                CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: Wait for TEDS available");
                isTedsAvailable = WaitForTedsAvailable(signalData, 4000);
            }

            // The chip is read and the image is rebuilt with the new name using the chip's TID.
            // Any failure here is only logged, so the checks below decide the outcome.
            if (isTedsAvailable)
            {
                try
                {
                    binTeds = ReadBinaryTeds(signalData);
                    if (binTeds != null)
                        binTeds = UpdateBinaryTedsImage(signalData.BinTedsTid, binTeds, m_ChannelName);
                }
                catch (Exception exc)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error getting binary TEDS: {0}", new object[] { exc.Message });
                }
            }

            // Any of the required states counts, whether the chip reads as OK, is not connected,
            // is empty, has a bad checksum or has the wrong type.
            var isTedsRequired = signalData.TedsState == SignalData.eTedsState.TedsRequiredNC
                || signalData.TedsState == SignalData.eTedsState.TedsRequiredNOK_Empty
                || signalData.TedsState == SignalData.eTedsState.TedsRequiredNOK_CheckSum
                || signalData.TedsState == SignalData.eTedsState.TedsRequiredNOK_WrongType
                || signalData.TedsState == SignalData.eTedsState.TedsRequiredOK;
            // These flags choose the write target. Supported, available, image built and the
            // checkbox on means a TEDS write. Unsupported, or no chip while TEDS is not required,
            // means an amplifier write. If neither flag holds, for example a chip present but the
            // checkbox off, nothing is written and success is returned.
            var isTedsWriting = isTedsSupported && isTedsAvailable && binTeds != null && cbiTEDSProgramming.Checked;
            var isAmplifierWriting = !isTedsSupported || (!isTedsAvailable && !isTedsRequired);
            var isTedsUpToDate = false;
            var isError = false;

            // Uses a timeout of 0, so a single read decides whether the chip already holds the
            // image.
            if (isTedsAvailable)
                isTedsUpToDate = ReadAndCompareBinaryTeds(binTeds, signalData);

            // The first matching check wins. The two chip-related errors are only raised for users
            // with EditTeds. A missing right only blocks a write that would really happen.
            if (!isTedsAvailable && isTedsRequired && m_AccessRights.EditTeds)
            {
                isError = true;
                errMessage = ctlQXNameRigging_Resources.There_is_no_TEDS_chip_available_but_the_connector_is_set_to_TEDS_required;
                ctlQXNameRigging_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlQXNameRigging_Resources.There_is_no_TEDS_chip_available_but_the_connector_is_set_to_TEDS_required);
                ctlQXNameRigging_Resources.Culture = null;
            }
            else if (isTedsAvailable && binTeds == null && m_AccessRights.EditTeds)
            {
                isError = true;
                errMessage = ctlQXNameRigging_Resources.There_is_a_TEDS_chip_available_but_no_binary_parameter_set_for_writing;
                ctlQXNameRigging_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlQXNameRigging_Resources.There_is_a_TEDS_chip_available_but_no_binary_parameter_set_for_writing);
                ctlQXNameRigging_Resources.Culture = null;
            }
            else if (isTedsWriting && !isTedsUpToDate && !m_AccessRights.EditTeds)
            {
                isError = true;
                errMessage = ctlQXNameRigging_Resources.You_dont_have_the_user_right_to_write_to_TEDS;
                ctlQXNameRigging_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlQXNameRigging_Resources.You_dont_have_the_user_right_to_write_to_TEDS);
                ctlQXNameRigging_Resources.Culture = null;
            }
            else if (isAmplifierWriting && !m_AccessRights.EditModule)
            {
                isError = true;
                errMessage = ctlQXNameRigging_Resources.You_dont_have_the_user_right_to_write_to_the_amplifier;
                ctlQXNameRigging_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlQXNameRigging_Resources.You_dont_have_the_user_right_to_write_to_the_amplifier);
                ctlQXNameRigging_Resources.Culture = null;
            }

            if (!isError)
            {
                if (isTedsWriting)
                {
                    if (isTedsUpToDate)
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Name rigging: Binary TEDS in chip is already up to date.");
                    }
                    else
                    {
                        var isBinTedsCorrect = false;
                        // isError may already be set by the assign or activate calls, but the
                        // verified read decides here. If verification failed, the message depends
                        // on whether the chip is still reported.
                        WriteAndActivateTEDS(uuid, connectorNo, signalData, binTeds, ref isBinTedsCorrect, ref isError);

                        if (!isBinTedsCorrect)
                        {
                            isError = true;

                            if (!signalData.IsTedsAvailable)
                            {
                                errMessage = ctlQXNameRigging_Resources.TDES_chip_no_longer_available;
                                ctlQXNameRigging_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlQXNameRigging_Resources.TDES_chip_no_longer_available);
                                ctlQXNameRigging_Resources.Culture = null;
                            }
                            else
                            {
                                errMessage = ctlQXNameRigging_Resources.The_read_binary_TEDS_image_differs_from_the_database_content;
                                ctlQXNameRigging_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlQXNameRigging_Resources.The_read_binary_TEDS_image_differs_from_the_database_content);
                                ctlQXNameRigging_Resources.Culture = null;
                            }
                        }
                        else
                        {
                            // The image verified, but the module still reports a not-OK TEDS
                            // state. The state is polled 4 times at 500 ms, up to 2 s, for an OK
                            // state.
                            if (signalData.TedsState == SignalData.eTedsState.TedsAvailableNOK_Busy
                                || signalData.TedsState == SignalData.eTedsState.TedsAvailableNOK_Empty
                                || signalData.TedsState == SignalData.eTedsState.TedsAvailableNOK_CheckSum
                                || signalData.TedsState == SignalData.eTedsState.TedsAvailableNOK_WrongType
                                || signalData.TedsState == SignalData.eTedsState.TedsRequiredNOK_Busy
                                || signalData.TedsState == SignalData.eTedsState.TedsRequiredNOK_Empty
                                || signalData.TedsState == SignalData.eTedsState.TedsRequiredNOK_CheckSum
                                || signalData.TedsState == SignalData.eTedsState.TedsRequiredNOK_WrongType)
                            {
                                isError = true;
                                CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: Wait up to 2 sec for TEDS status OK");

                                for (var retry = 0; retry < 4; retry++)
                                {
                                    Thread.Sleep(500);

                                    if (signalData.TedsState == SignalData.eTedsState.TedsAvailableOK || signalData.TedsState == SignalData.eTedsState.TedsRequiredOK)
                                    {
                                        isError = false;
                                        break;
                                    }
                                }

                                if (!isError)
                                    CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: TEDS status OK");
                                else
                                    CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: TEDS status not OK ({0})", new object[] { signalData.TedsState.ToString() });
                            }

                            // This error also appears when assign or activate threw, even though
                            // the image verified afterwards.
                            if (isError)
                            {
                                errMessage = ctlQXNameRigging_Resources.The_module_could_not_interpret_the_TEDS;
                                ctlQXNameRigging_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlQXNameRigging_Resources.The_module_could_not_interpret_the_TEDS);
                                ctlQXNameRigging_Resources.Culture = null;
                            }
                        }
                    }
                }
                else if (isAmplifierWriting)
                {
                    // The host delegate writes the name using the grid row. The connector is then
                    // marked unconnected through reflection, which also reaches a non-public
                    // setter.
                    if (m_DoSetSensor != null)
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Name rigging: Write to amplifier.");
                        m_DoSetSensor(rowNo, signalData, m_ChannelName);
                        signalData.GetType().GetProperty("IsSensorConnected", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(signalData, false, null);
                    }
                    else
                    {
                        isError = true;
                        errMessage = "No method to set the channel name available!";
                        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Name rigging: " + errMessage);
                    }
                }
            }

            // The row is selected and centred whether or not the rig succeeded.
            m_Grid.ActiveSheet.SetActiveCell(rowNo, 0);
            m_Grid.ShowRow(0, rowNo, VerticalPosition.Center);

            CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: DoRigging() finished.");
            return !isError;
        }

        /// <summary>
        /// One entry is stored per UUID. A UUID listed twice makes Dictionary.Add throw, and
        /// StartRigging reports that as a failed start.
        /// </summary>
        private void InitModuleStatusPolling()
        {
            m_OldModuleStates.Clear();

            foreach (var uuid in m_Uuids)
                m_OldModuleStates.Add(uuid, QXSystem.ReadModuleStatus(uuid));
        }

        /// <summary>
        /// Polling is just timer1. Each tick disables and re-enables the timer itself.
        /// </summary>
        private void StartModuleStatusPolling()
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// The snapshot is cleared, so a later start must call InitModuleStatusPolling again.
        /// </summary>
        private void StopModuleStatusPolling()
        {
            timer1.Enabled = false;
            m_OldModuleStates.Clear();
        }

        /// <summary>
        /// Only visible rows are scanned. A row's index in this list is what the MX1609 neighbour
        /// checks use, so hidden rows are never treated as neighbours. It returns true if at least
        /// one connector was newly set to yellow.
        /// </summary>
        private bool BlinkAllUnusedConnectorsThatFit()
        {
            var isAnyBlinking = false;

            m_MX590Uuids.Clear();
            m_MX1609Uuids.Clear();

            var signalDatas = new List<SignalData>(m_Grid.ActiveSheet.Rows.Count);
            foreach (Row row in m_Grid.ActiveSheet.Rows)
            {
                if (row.Visible)
                    signalDatas.Add(row.Tag as SignalData);
            }

            for (var signalDataNo = 0; signalDataNo < signalDatas.Count; signalDataNo++)
            {
                var signalData = signalDatas[signalDataNo];

                if (signalData.IsMX590 && !m_MX590Uuids.Contains(signalData.UUID))
                    m_MX590Uuids.Add(signalData.UUID);

                if (signalData.IsMX1609 && !m_MX1609Uuids.Contains(signalData.UUID))
                    m_MX1609Uuids.Add(signalData.UUID);

                // When the MX1609 rule fails, IsUnconnectedFit is not evaluated, so that row does
                // not raise the counters.
                if (!CheckMX1609RFIDProgrammingRule(signalData, signalDataNo, signalDatas) || !IsUnconnectedFit(signalData))
                    continue;

                // A connector already in the set is skipped, so a device with several signal rows
                // on one connector is lit only once.
                if (!m_BlinkingConnectors.ContainsKey(signalData.UUID) || !m_BlinkingConnectors[signalData.UUID].Contains(signalData.ConnectorNo))
                {
                    isAnyBlinking = true;
                    SetLedForInput(signalData.UUID, signalData.ConnectorNo);
                }
            }

            return isAnyBlinking;
        }

        private void BlinkAllConnectorsWaitForInput()
        {
            SetLedModeOfAllBlinkingConnectors(eLedMode.BlinkYellow);
        }

        private void BlinkAllConnectorsWaitForConnect()
        {
            SetLedModeOfAllBlinkingConnectors(eLedMode.BlinkGreen);
        }

        /// <summary>
        /// LEDs are reset before the set is cleared. In the other order,
        /// SetLedModeOfAllBlinkingConnectors would find nothing to reset.
        /// </summary>
        private void StopBlinkAllConnectors()
        {
            SetLedModeOfAllBlinkingConnectors(eLedMode.Normal);
            m_BlinkingConnectors.Clear();
        }

        /// <summary>
        /// Iterates m_Uuids rather than the dictionary, so only devices still in the UUID list are
        /// addressed.
        /// </summary>
        private void SetLedModeOfAllBlinkingConnectors(eLedMode ledMode)
        {
            foreach (var uuid in m_Uuids)
            {
                if (!m_BlinkingConnectors.ContainsKey(uuid))
                    continue;

                foreach (var connectorNo in m_BlinkingConnectors[uuid])
                    QXSystem.SetLedMode(uuid, connectorNo, ledMode);
            }
        }

        /// <summary>
        /// The UUID must be a key of m_BlinkingConnectors, otherwise the indexer throws. For an
        /// MX1609 with TEDS on connector 3, connectors 2, 3 and 4 are reset if present. The key is
        /// dropped once its list empties.
        /// </summary>
        private void ResetLed(ulong uuid, int connectorNo, bool isMX1609WithTeds = false)
        {
            IList<int> blinkingConnectors = m_BlinkingConnectors[uuid];

            ResetLedToNormal(uuid, connectorNo, blinkingConnectors);

            if (isMX1609WithTeds)
            {
                ResetLedToNormal(uuid, connectorNo - 1, blinkingConnectors);
                ResetLedToNormal(uuid, connectorNo + 1, blinkingConnectors);
            }

            if (blinkingConnectors.Count == 0)
                m_BlinkingConnectors.Remove(uuid);
        }

        /// <summary>
        /// Only connectors still in the set are touched, so resetting a neighbour that was never
        /// lit does nothing.
        /// </summary>
        private static void ResetLedToNormal(ulong uuid, int connectorNo, IList<int> blinkingConnectors)
        {
            if (!blinkingConnectors.Contains(connectorNo))
                return;

            blinkingConnectors.Remove(connectorNo);
            QXSystem.SetLedMode(uuid, connectorNo, eLedMode.Normal);
        }

        /// <summary>
        /// Yellow means waiting for a name or a plug. Recording the connector keeps it in later
        /// mode changes and in the pending count.
        /// </summary>
        private void SetLedForInput(ulong uuid, int connectorNo)
        {
            QXSystem.SetLedMode(uuid, connectorNo, eLedMode.BlinkYellow);
            AddBlinkingConnector(uuid, connectorNo);
        }

        /// <summary>
        /// Green is set while the name is being written. The connector stays in the set until
        /// ResetLed removes it.
        /// </summary>
        private void SetLedForConnect(ulong uuid, int connectorNo)
        {
            QXSystem.SetLedMode(uuid, connectorNo, eLedMode.BlinkGreen);
            AddBlinkingConnector(uuid, connectorNo);
        }

        /// <summary>
        /// Red marks a failed write. The connector is recorded so it stays pending for a retry.
        /// </summary>
        private void SetLedForError(ulong uuid, int connectorNo)
        {
            QXSystem.SetLedMode(uuid, connectorNo, eLedMode.BlinkRed);
            AddBlinkingConnector(uuid, connectorNo);
        }

        /// <summary>
        /// Creates the UUID's list on first use and ignores duplicate connectors.
        /// </summary>
        private void AddBlinkingConnector(ulong uuid, int connectorNo)
        {
            if (!m_BlinkingConnectors.ContainsKey(uuid))
                m_BlinkingConnectors.Add(uuid, new List<int>());

            if (!m_BlinkingConnectors[uuid].Contains(connectorNo))
                m_BlinkingConnectors[uuid].Add(connectorNo);
        }

        /// <summary>
        /// True for connector 0, for the first entry in the list, or when the previous list entry
        /// has no sensor connected. The previous entry is compared without checking that it belongs
        /// to the same device.
        /// </summary>
        private static bool IsPreviousConnectorUnconnected(List<SignalData> signalDatas, int signalDataNo)
        {
            return signalDatas[signalDataNo].ConnectorNo <= 0
                || signalDataNo <= 0
                || !signalDatas[signalDataNo - 1].IsSensorConnected;
        }

        /// <summary>
        /// True for the device's last connector, for example connector 7 of 8, for the last list
        /// entry, or when the next entry has no sensor connected.
        /// </summary>
        private static bool IsNextConnectorUnconnected(List<SignalData> signalDatas, int signalDataNo)
        {
            var signalData = signalDatas[signalDataNo];

            return signalData.ConnectorNo >= signalData.ConnectorCount - 1
                || signalDataNo >= signalDatas.Count - 1
                || !signalDatas[signalDataNo + 1].IsSensorConnected;
        }

        /// <summary>
        /// Shows the name dialog. A cancel sets the out flag and returns false. A blank or
        /// whitespace name raises an alert and returns false, so GetChannelName asks again. A valid
        /// name is upper-cased if the setting is on and then trimmed, so " ab1 " becomes "AB1".
        /// </summary>
        private bool AskForChannelName(out bool isDialogCanceled)
        {
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Getting channel name manually...");

            using (var dialog = new frmDialogEnterString(m_BeepDuration, m_BeepFrequencyNext))
            {
                dialog.Text = ctlQXNameRigging_Resources.Enter_signal_name;
                dialog.InfoText = ctlQXNameRigging_Resources.Please_enter_a_signal_name_to_be_assigned_to_the_hardware;
                dialog.MinimumSize = new Size(300, 214);
                dialog.ShowDialog(this);

                isDialogCanceled = dialog.IsCanceled;
                var channelName = dialog.EditString;

                if (isDialogCanceled)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Getting channel name canceled.");
                    return false;
                }

                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Entered channel name is '{0}'.", new object[] { channelName });

                if (string.IsNullOrWhiteSpace(channelName))
                {
                    ctlQXNameRigging_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Info, 0, ctlQXNameRigging_Resources.The_entered_signal_name_0_is_not_valid, new object[] { dialog.EditString });
                    ctlQXNameRigging_Resources.Culture = null;
                    ShowAlert(ctlQXNameRigging_Resources.The_entered_signal_name_0_is_not_valid, dialog.EditString);
                    return false;
                }

                if (Settings.Default.ChannelNameUpperCase)
                    channelName = channelName.ToUpper();

                m_ChannelName = channelName.Trim();
                return true;
            }
        }

        /// <summary>
        /// A cascade of tests, each raising a counter when passed. A connector counts as free when
        /// no sensor is connected, or for MX590 when connected without TEDS. It must be an analog
        /// input and its SignalNo must not be above 0.
        /// </summary>
        private bool IsUnconnectedFit(SignalData signalData)
        {
            if (signalData.IsSensorConnected && (!signalData.IsMX590 || signalData.IsTedsAvailable))
                return false;

            m_UnconnectedCount++;

            if (!signalData.IsAnalogInChannel)
                return false;

            m_AInCount++;

            if (signalData.SignalNo > 0)
                return false;

            m_SignalCount++;
            return true;
        }

        /// <summary>
        /// The initial value checks only IsTedsAvailable, while each poll also requires a TID.
        /// Polls run every 500 ms, so 4000 ms gives 8 polls and 12000 ms gives 24. A timeout under
        /// 500 ms gives no poll. A success waits a further 500 ms before returning.
        /// </summary>
        private static bool WaitForTedsAvailable(SignalData signalData, int timeoutMilliseconds)
        {
            CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: Wait up to {0} sec for TEDS available", new object[] { timeoutMilliseconds / 1000d });

            var isAvailable = signalData.IsTedsAvailable;
            var loopCount = timeoutMilliseconds / 500;

            for (var loop = 0; loop < loopCount; loop++)
            {
                Thread.Sleep(500);

                isAvailable = signalData.IsTedsAvailable && signalData.BinTedsTid != null;
                if (isAvailable)
                    break;
            }

            if (isAvailable)
            {
                CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: TEDS available");
                Thread.Sleep(500);
            }
            else
            {
                CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: No TEDS available in {0,3} s", new object[] { timeoutMilliseconds / 1000d });
            }

            return isAvailable;
        }

        /// <summary>
        /// Returns null for an empty read or a failed read, so callers treat both as no image.
        /// </summary>
        private byte[] ReadBinaryTeds(SignalData signalData)
        {
            CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: Read binary TEDS");

            try
            {
                string errText;
                var binTeds = QXSystem.ReadTeds(signalData.UUID, signalData.ConnectorNo, out errText);
                if (binTeds.Length != 0)
                    return binTeds;
            }
            catch (Exception exc)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error reading TEDS - {0}: {1}", new object[] { signalData.ChannelPath, exc.Message });
            }

            return null;
        }

        /// <summary>
        /// Compares only the common prefix. For a 256-byte read and a 128-byte image, the first 128
        /// bytes decide. An empty read counts as different. A timeout of 0 means one read with no
        /// sleep, otherwise reads repeat every 500 ms until equal or timed out. A failed timed
        /// compare is logged as an error, an untimed one as a warning.
        /// </summary>
        private bool ReadAndCompareBinaryTeds(byte[] binTeds, SignalData signalData, int timeoutMilliseconds = 0)
        {
            CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "Name rigging: Read and compare binary TEDS for up to {0} sec", new object[] { timeoutMilliseconds / 1000d });

            var isEqual = false;

            if (binTeds == null)
                return isEqual;

            try
            {
                var stopwatch = Stopwatch.StartNew();

                do
                {
                    string errText;
                    var readTeds = QXSystem.ReadTeds(signalData.UUID, signalData.ConnectorNo, out errText);

                    if (readTeds.Length != 0)
                    {
                        isEqual = true;

                        var length = Math.Min(readTeds.Length, binTeds.Length);
                        for (var i = 0; i < length; i++)
                        {
                            if (readTeds[i] != binTeds[i])
                            {
                                isEqual = false;
                                break;
                            }
                        }
                    }

                    if (!isEqual && timeoutMilliseconds > 0)
                        Thread.Sleep(500);
                } while (stopwatch.Elapsed.TotalMilliseconds < timeoutMilliseconds && !isEqual);

                stopwatch.Stop();

                if (isEqual)
                    CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0}: The read binary TEDS is equal to the stored version.", new object[] { signalData.ChannelPath });
                else
                    CUtil.WriteLog(timeoutMilliseconds > 0 ? CUtil.eTraceType.Error : CUtil.eTraceType.Warning, 0, "{0}: The read binary TEDS differs from the stored version.", new object[] { signalData.ChannelPath });
            }
            catch (Exception exc)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error reading TEDS - {0}: {1}", new object[] { signalData.ChannelPath, exc.Message });
            }

            return isEqual;
        }

        private void ProcessProblems(string functionName, ulong uuid, Exception ex)
        {
            var hasErrors = false;
            var errorTexts = new StringBuilder();
            var lastErrorText = QXSystem.ReadLastErrorTxt(uuid);
            var problems = QXSystem.ReadLastProblems();

            foreach (var problem in problems)
            {
                var contextName = string.Empty;
                var format = "{0}";

                if (!string.IsNullOrEmpty(problem.Context) && problem.Context.Contains("/"))
                {
                    contextName = problem.Context.Substring(problem.Context.LastIndexOf('/') + 1);
                    if (!contextName.Contains("@choice"))
                        format += " ({1})";
                }

                if (!string.IsNullOrEmpty(problem.Value))
                    format += ": '{2}'";

                var message = string.Format(format, problem.Text, contextName, problem.Value);

                switch (problem.Type)
                {
                    case Problem.eProblemType.Warning:
                        CUtil.WriteLog(CUtil.eTraceType.Warning, problem.ID, "{0}() - {1} ({2})", new object[] { functionName, message, problem.Context });
                        break;

                    case Problem.eProblemType.Error:
                        if (problem.ID != -1004111)
                        {
                            errorTexts.AppendLine(message);
                            hasErrors = true;
                        }

                        CUtil.WriteLog(CUtil.eTraceType.Error, problem.ID, "{0}() - {1} ({2})", new object[] { functionName, message, problem.Context });
                        break;
                }
            }

            if (hasErrors)
            {
                PlayErrorSound();
                CUtil.WriteLog(CUtil.eTraceType.Info, -1, "'" + lastErrorText + "'" + Environment.NewLine + CUtil.BuildExceptionString(ex));
                CUtil.ShowMsgBox(errorTexts.ToString(), functionName, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Without collected errors, the exception message is shown only if there is no last
            // error text or no problems at all. Warnings together with a last error text raise no
            // box.
            if (string.IsNullOrEmpty(lastErrorText) || problems.Count == 0)
            {
                PlayErrorSound();
                CUtil.WriteLog(CUtil.eTraceType.Info, -1, CUtil.BuildExceptionString(ex));
                CUtil.ShowMsgBox(ex.Message, functionName, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The host thread is paused only around the TEDS assign and activate calls. A missing
        /// callback is skipped.
        /// </summary>
        private void PauseThread()
        {
            m_DoPauseThread?.Invoke();
        }

        private void ResumeThread()
        {
            m_DoResumeThread?.Invoke();
        }

        /// <summary>
        /// Returns the first visible row whose SignalData matches the UUID and the zero-based
        /// connector, and selects and centres it. When none is found, both ref values are reset to
        /// null and -1.
        /// </summary>
        private bool FindSignalDataInGrid(ulong uuid, int connectorNo, ref SignalData signalData, ref int rowNo)
        {
            foreach (Row row in m_Grid.ActiveSheet.Rows)
            {
                if (!row.Visible)
                    continue;

                signalData = row.Tag as SignalData;
                if (signalData != null && signalData.UUID == uuid && signalData.ConnectorNo == connectorNo)
                {
                    rowNo = row.Index;
                    m_Grid.ActiveSheet.SetActiveCell(rowNo, 0);
                    m_Grid.ShowRow(0, rowNo, VerticalPosition.Center);
                    return true;
                }
            }

            signalData = null;
            rowNo = -1;
            return false;
        }

        /// <summary>
        /// Activation is tried even if the assign call threw, and each failure is reported through
        /// ProcessProblems. The host thread resumes after both attempts. The image is then verified
        /// by waiting up to 12 s for the chip and comparing for up to 12 s. If the chip never
        /// appears, isBinTedsCorrect stays false.
        /// </summary>
        private void WriteAndActivateTEDS(ulong uuid, int connectorNo, SignalData signalData, byte[] binTeds, ref bool isBinTedsCorrect, ref bool isError)
        {
            PauseThread();
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Name rigging: Write and activate TEDS.");

            try
            {
                string errText;
                QXSystem.AssignTeds(uuid, connectorNo, out errText, binTeds);
            }
            catch (Exception exc)
            {
                isError = true;
                ProcessProblems("DoRigging (assign TEDS)", uuid, exc);
            }

            try
            {
                QXSystem.ActivateTeds(uuid, connectorNo);
            }
            catch (Exception exc)
            {
                isError = true;
                ProcessProblems("DoRigging (activate TEDS)", uuid, exc);
            }

            ResumeThread();

            if (WaitForTedsAvailable(signalData, 12000))
                isBinTedsCorrect = ReadAndCompareBinaryTeds(binTeds, signalData, 12000);
        }

        /// <summary>
        /// Turns a missing converter into an exception, which DoRigging catches and logs.
        /// </summary>
        private void HandleTedsConverterAvailability()
        {
            if (m_TedsConverter == null)
                throw new InvalidOperationException("TEDS converter not available.");
        }

        /// <summary>
        /// The converter rewrites the image using the chip TID and the channel name. When a storage
        /// path is set, SaveBinTeds writes the converter's current image to the log folder.
        /// </summary>
        private byte[] UpdateBinaryTedsImage(string chipTID, byte[] binTeds, string channelName)
        {
            HandleTedsConverterAvailability();

            binTeds = m_TedsConverter.UpdateBinaryTedsImage(chipTID, binTeds, channelName);

            if (m_StoragePathForCreateBinTedsFromSensor != null)
                m_TedsConverter.SaveBinTeds(Path.Combine(m_StoragePathForCreateBinTedsFromSensor, "NameRiggingBinTeds.ted"));

            return binTeds;
        }

        #endregion Name rigging methods

        #endregion Methods

        bool SELDAVIK.AddinLibrary.IAppAddIn.IsClosingAllowed => true;
        bool SELDAVIK.AddinLibrary.IAppAddIn.HasRecentItems => false;
        Action<string> SELDAVIK.AddinLibrary.IAppAddIn.DoShowAlert { get; set; }
        TraceSource SELDAVIK.AddinLibrary.IAppAddIn.TraceSource
        {
            // The log is the host's: the shared CUtil and the TEDS converter write to it.
            get => CUtil.TraceSource;
            // The host's trace source replaces the shared CUtil source and is also passed to the
            // TEDS converter.
            set
            {
                CUtil.TraceSource = value;
                m_TedsConverter.TraceSource = value;
            }
        }
        /// <summary>
        /// A running session is stopped before saving, so LEDs are reset and the host UI is
        /// unlocked. The saved settings include the ones changed by the checkbox and signaling-time
        /// handlers.
        /// </summary>
        void SELDAVIK.AddinLibrary.IAppAddIn.SaveSettings()
        {
            if (biRiggingAssignmentStop.Enabled)
                StopRigging();

            Settings.Default.Save();
        }

        /// <summary>
        /// The tab and its panel move into the host's ribbon, and the control's own ribbon is
        /// hidden. The host ribbon is kept for SetControlEnabling.
        /// </summary>
        RibbonTabItem IAppAddIn.InjectRibbonTab(RibbonControl ribbon)
        {
            m_RibbonControl = ribbon;
            ribbon.Items.Add(TabRigging);
            ribbon.Controls.Add(TabRigging.Panel);

            this.ribbonControl1.Visible = false;

            return TabRigging;
        }

        /// <summary>
        /// Reverses the injection. Any session is stopped first, while m_RibbonControl is still
        /// set, because StopRigging re-enables the host ribbon items through it.
        /// </summary>
        void IAppAddIn.RejectRibbonTab(RibbonControl ribbon)
        {
            if (biRiggingAssignmentStop.Enabled)
                StopRigging();

            this.ribbonControl1.Visible = true;

            ribbon.Controls.Remove(TabRigging.Panel);
            ribbon.Items.Remove(TabRigging);
            m_RibbonControl = null;
        }

        /// <summary>
        /// Returns null, so no control is placed into the host. The parent is kept only so
        /// SetControlEnabling can lock its children.
        /// </summary>
        Control IAppAddIn.InjectContainer(Control parentControl)
        {
            m_ContainerControl = parentControl;
            return null;
        }

        void IAppAddIn.RejectContainer()
        {
            m_ContainerControl = null;
        }

        /// <summary>
        /// HasRecentItems reports false, so these members throw when called.
        /// </summary>
        SuperTabItem IAppAddIn.InsertRecentSuperTabItem(SuperTabControl superTabControl, int tabIndex)
        {
            throw new NotImplementedException("This AddIn has no recent items.");
        }

        void IAppAddIn.RemoveRecentSuperTabItem()
        {
            throw new NotImplementedException("This AddIn has no recent items.");
        }

        /// <summary>
        /// Reads the renderer's form back colour after switching the scheme, so the control's
        /// background matches the host theme.
        /// </summary>
        void IAppAddIn.SetColorScheme(eOffice2010ColorScheme colorScheme)
        {
            var renderer = GlobalManager.Renderer as Office2007Renderer;

            RibbonPredefinedColorSchemes.ChangeOffice2010ColorTable(this, colorScheme);
            RibbonPredefinedColorSchemes.SetRibbonControlStyle(ribbonControl1, eDotNetBarStyle.Office2007);

            BackColor = renderer.ColorTable.Form.BackColor;
            Invalidate();
        }

        /// <summary>
        /// Values that are not an AccessRights, including null, are ignored and the previous rights
        /// are kept.
        /// </summary>
        object IAppAddInRigging.AccessRights
        {
            set
            {
                if (value is AccessRights)
                    m_AccessRights = value as AccessRights;
            }
            get => m_AccessRights;
        }

        bool IAppAddInRigging.IsUsingSensorDBTree => false;

        /// <summary>
        /// Copies the incoming list, and null leaves it empty. List.Remove drops only the first 0,
        /// so [5, 0, 0] becomes [5, 0].
        /// </summary>
        List<ulong> IAppAddInRigging.Uuids
        {
            set
            {
                if (biRiggingAssignmentStop.Enabled)
                    throw new MemberAccessException("Name rigging process is running.");

                m_Uuids.Clear();

                if (value != null)
                    m_Uuids.AddRange(value);

                if (m_Uuids.Contains(0))
                    m_Uuids.Remove(0);
            }
            get => m_Uuids;
        }

        /// <summary>
        /// Anything that is not an FpSpread clears the grid. The grid's current operation mode is
        /// saved for SetControlEnabling, and the buttons are recomputed.
        /// </summary>
        object IAppAddInRigging.Grid
        {
            set
            {
                if (biRiggingAssignmentStop.Enabled)
                    throw new MemberAccessException("Name rigging process is running.");

                m_Grid = value as FpSpread;
                if (m_Grid != null)
                    m_GridOrgOperationMode = m_Grid.ActiveSheet.OperationMode;

                EnableButtons();
            }
            get => m_Grid;
        }

        /// <summary>
        /// Rejected while a session runs, because DoRigging calls this delegate.
        /// </summary>
        SetSensorDelegate IAppAddInRigging.DoSetSensor
        {
            set
            {
                if (biRiggingAssignmentStop.Enabled)
                    throw new MemberAccessException("Name rigging process is running.");
                m_DoSetSensor = value;
            }
            get => m_DoSetSensor;
        }

        /// <summary>
        /// Not used in Name rigging AddIn. 
        /// </summary>
        object IAppAddInRigging.Sensor
        {
            // The value is ignored. Any assignment either stops a running session or discards a
            // held channel name, and then recomputes the buttons.
            set
            {
                if (biRiggingAssignmentStop.Enabled)
                    StopRigging();
                else
                    m_ChannelName = string.Empty;

                EnableButtons();
            }
            get => null;
        }

        IAppAddInMeasPlan IAppAddInRigging.MeasPlanAddIn
        {
            set => m_MeasPlanAddIn = value;
            get => m_MeasPlanAddIn;
        }

        /// <summary>
        /// Rejected while a session runs, because WriteAndActivateTEDS calls these callbacks
        /// mid-session.
        /// </summary>
        SELDAVIK.AddinLibrary.QXA.Action IAppAddInRigging.DoPauseThread
        {
            set
            {
                if (biRiggingAssignmentStop.Enabled)
                    throw new MemberAccessException("Name rigging process is running.");
                m_DoPauseThread = value;
            }

            get => m_DoPauseThread;
        }

        SELDAVIK.AddinLibrary.QXA.Action IAppAddInRigging.DoResumeThread
        {
            set
            {
                if (biRiggingAssignmentStop.Enabled)
                    throw new MemberAccessException("Name rigging process is running.");
                m_DoResumeThread = value;
            }
            get => m_DoResumeThread;
        }
    }
}
