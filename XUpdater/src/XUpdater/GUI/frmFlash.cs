/*
 * Runs firmware flashing or rebooting of a list of modules in stages and reports their progress in
 * a message box. Load shows any pre-update notes in the current language and sorts the modules by
 * UUID into leaves and routers, where a router is any module that some leaf names as its parent.
 * The first close request starts the work instead of closing: leaves start at once, and MX471
 * modules whose loader file can be read are queued for a second pass. timer1 then polls every 200
 * ms, drops finished devices, starts routers once all leaves wait for reboot, and releases the
 * reboot events once every device waits. checkIfImReady either runs the MX471 second pass or stops
 * the timer and closes the form, while status text from device threads is marshalled to the UI
 * thread and fades the form in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.XAPI;
using static SELDAVIK.Modules.CUtil;
using System.IO;
using DevComponents.DotNetBar;
using System.Threading;
using SELDAVIK.QuantumX_Assistant.GUI;
using Config = SELDAVIK.XUpdater.Data.Config;
using Enums = SELDAVIK.XUpdater.XAPI.Enums;


namespace SELDAVIK.XUpdater.GUI
{
    public partial class frmFlash : frmDialogTemplate
    {
        #region [DEFINES]

        public delegate void SetStatusTextEventHandler(object sender, SELDAVIK.Modules.clDevicesHelper.SetStatusTextEventArgs e);
        public delegate void eventEnableLableHandler(object sender, SELDAVIK.Modules.EventArgs<bool> e);
        public delegate void SetClosedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// NON means no work has started, StartFlashing is set once the close handler starts the
        /// devices, and SplashMessage is set once a status message has faded the form in.
        /// </summary>
        private enum enFlashFormState
        {
            NON = 0,
            SplashMessage = 1,
            StartFlashing = 2,
        }

        /// <summary>
        /// A router whose FirmwareFile equals this text counts as waiting for reboot in
        /// timer1_Tick, even if it is not flagged as waiting.
        /// </summary>
        private static string rebootStr = "reboot";
        #endregion
        #region [DECLARE_VARIABLES]

        private enFlashFormState m_FormState;
        private bool RebootOnly;

        /// <summary>
        /// Every entry is sorted into the device lists in Load; the checkbox and firmware file only
        /// decide whether its notes are shown.
        /// </summary>
        private List<clModulInfo> flashModules;

        /// <summary>
        /// Devices started first, keyed by UUID; a router stays here until a leaf that names it as
        /// parent is seen.
        /// </summary>
        private System.Collections.Generic.SortedList<ulong, clModulInfo> m_Leafdevice = new System.Collections.Generic.SortedList<ulong, clModulInfo>();
        /// <summary>
        /// Routers with at least one leaf child; they start only after all remaining leaves wait
        /// for reboot.
        /// </summary>
        private System.Collections.Generic.SortedList<ulong, clModulInfo> m_RouterDevice = new System.Collections.Generic.SortedList<ulong, clModulInfo>();
        /// <summary>
        /// MX471 modules set aside in the first pass for a second run with the controller file;
        /// rebuilt on each start.
        /// </summary>
        private System.Collections.Generic.SortedList<ulong, clModulInfo> m_MX471device = new System.Collections.Generic.SortedList<ulong, clModulInfo>();

        /// <summary>
        /// Number of dots added to the status text; it cycles 3, 1, 2, 3, and so on.
        /// </summary>
        int m_point = 3;
        #endregion
        #region [Externe_EventHandler]

        public event SetStatusTextEventHandler SetStatusText;
        protected void DoSetStatusText(string text)
        {
            // Copying the handler to a local first means an unsubscribe between the null check and
            // the call cannot leave a null delegate.
            SetStatusTextEventHandler handler = SetStatusText;
            if (handler != null) handler(this, new SELDAVIK.Modules.clDevicesHelper.SetStatusTextEventArgs(text));
        }

        public event eventEnableLableHandler EnableLableHandler;
        protected void EnableLableMainForm(bool enable)
        {
            eventEnableLableHandler handler = EnableLableHandler;
            if (handler != null) handler(this, new SELDAVIK.Modules.EventArgs<bool>(enable));
        }

        public event SetClosedEventHandler SetClosedEvent;
        protected void myClosed()
        {
            SetClosedEventHandler handler = SetClosedEvent;
            if (handler != null) handler(this, new EventArgs());
        }
        #endregion

        #region [CONSTRUCTOR]

        public frmFlash(List<clModulInfo> flashModules, bool RebootOnly)
        {
            this.RebootOnly = RebootOnly;
            this.flashModules = flashModules;
            InitializeComponent();

            // OK stays disabled until Load has sorted the modules.
            OkEnable = false;

            rtbMessage.Clear();
            // The resource text may mark line breaks with <br/>, which are turned into newlines
            // for the text box.
            if (SELDAVIK.XUpdater.Properties.Resources.TxtPleaseDontInterrupt.Contains("<br/>"))
            {
                rtbMessage.AppendText(SELDAVIK.XUpdater.Properties.Resources.TxtPleaseDontInterrupt.Replace("<br/>", Environment.NewLine));
            }
            else
            {
                rtbMessage.AppendText(SELDAVIK.XUpdater.Properties.Resources.TxtPleaseDontInterrupt);
            }
            rtbMessage.AppendText("\n");
        }
        #endregion

        #region [GUI_EVENTS]

        //Starten des Flashvorganges ************************************************************
        private void frmFlash_Load(object sender, EventArgs e)
        {
            OkEnable = false;
            this.Enabled = false;

            foreach (clModulInfo info in flashModules)
            {
                // The cast of CheckBox.Value to bool throws if the cell holds null.
                if ((!String.IsNullOrEmpty(info.FirmwareFile)) && (info.AvailableFileList.Contains(info.FirmwareFile))
                    && ((bool)info.CheckBox.Value)
                   )
                {
                    Config.FirmwareUpdateField firmwareUpdateConditions = info.FirmwareUpdateConditionsFile;

                    if (firmwareUpdateConditions != null)
                    {
                        if (firmwareUpdateConditions.Modules != null)
                        {
                            foreach (Config.ModuleField module in firmwareUpdateConditions.Modules)
                            {
                                if (module.Description != null)
                                {
                                    if (module.Description.BeforeUpdate != null)
                                    {
                                        if (module.Description.BeforeUpdate.LanguageField.Count > 0)
                                        {
                                            foreach (Config.LanguageField langField in module.Description.BeforeUpdate.LanguageField)
                                            {
                                                // A note matches if the saved culture name starts
                                                // with its code (for example "de-DE" and "de") or if
                                                // the input language's two-letter name equals it.
                                                if ((!String.IsNullOrEmpty(SELDAVIK.XUpdater.Properties.Settings.Default.CultureInfoName) && (SELDAVIK.XUpdater.Properties.Settings.Default.CultureInfoName.StartsWith(langField.code))
                                                    || (Application.CurrentInputLanguage.Culture.TwoLetterISOLanguageName.Equals(langField.code))))
                                                {
                                                    // The current selection format is saved so it can be
                                                    // restored after the note has been shown centered
                                                    // and bold.
                                                    Color c = rtbMessage.SelectionColor;
                                                    Color bc = rtbMessage.SelectionBackColor;
                                                    Font f = rtbMessage.SelectionFont;
                                                    string s = "[" + info.HEX_UUID + "]: " + langField.Text;

                                                    rtbMessage.SelectionColor = Color.DarkOliveGreen;
                                                    rtbMessage.AppendText(s);
                                                    // Selects the last occurrence of the note just
                                                    // appended, falling back to position 0 if it cannot
                                                    // be found.
                                                    rtbMessage.Select((rtbMessage.Text.LastIndexOf(s) < 0 ? 0 : rtbMessage.Text.LastIndexOf(s)), s.Length);
                                                    rtbMessage.SelectionAlignment = HorizontalAlignment.Center;
                                                    rtbMessage.SelectionFont = new Font(f.FontFamily, f.Size, FontStyle.Bold);
                                                    // Collapses the selection to the end so that the
                                                    // following text is left-aligned and uses the
                                                    // restored format.
                                                    rtbMessage.Select(rtbMessage.Text.Length, 0);
                                                    rtbMessage.SelectionAlignment = HorizontalAlignment.Left;
                                                    rtbMessage.SelectionColor = c;
                                                    rtbMessage.SelectionBackColor = bc;
                                                    rtbMessage.SelectionFont = f;
                                                    rtbMessage.AppendText("\n\n");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                switch (info.DeviceType)
                {
                    // Either order ends with the router in m_RouterDevice: router R then leaf L
                    // makes R a leaf first and L promotes it; leaf L then router R lets R find L's
                    // parent at once.
                    case Enums.enDeviceType.DEVTYPE_ROUTER:
                        foreach (ulong item in m_Leafdevice.Keys)
                        {
                            if (m_Leafdevice[item].ParentUuid == info.UUID)
                            {
                                if (!m_RouterDevice.ContainsKey(info.UUID))
                                {
                                    m_RouterDevice.Add(info.UUID, info);
                                }
                                // One matching child is enough to make it a router.
                                break;
                            }

                        }
                        if (!m_RouterDevice.ContainsKey(info.UUID))
                        {
                            m_Leafdevice.Add(info.UUID, info);
                        }
                        break;
                    case Enums.enDeviceType.DEVTYPE_LEAF:
                        // If the parent was provisionally filed as a leaf, it is moved to the
                        // router list before this leaf is added.
                        int index = m_Leafdevice.IndexOfKey(info.ParentUuid);
                        if (index != -1)
                        {
                            m_RouterDevice.Add(info.ParentUuid, m_Leafdevice[info.ParentUuid]);
                            m_Leafdevice.Remove(info.ParentUuid);
                        }
                        // Add throws ArgumentException if the same UUID is added twice.
                        m_Leafdevice.Add(info.UUID, info);
                        break;
                    // Modules of any other device type are put into neither list and are never
                    // started.
                    case Enums.enDeviceType.DEVTYPE_UNKNOWN:
                        m_Leafdevice.Add(info.UUID, info);
                        break;
                    default:
                        break;
                }
            }
            panel2.BringToFront();
            // In auto-start or reboot-only runs, the work starts right away by calling the closing
            // handler directly, with no OK click.
            if (CommandLineArgs.AutoStart || RebootOnly)
            {
                this.Enabled = false;
                this.frmFlash_FormClosing(null, new FormClosingEventArgs(CloseReason.UserClosing, false));
                return;
            }
            else
            {
                this.Enabled = true;
                OkEnable = true;
            }
        }

        private void frmFlash_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In a manual run with no work in progress and m_IsClosedOk false, a close is blocked
            // while a message is shown; otherwise the leaf list is cleared and the close goes
            // ahead.
            if (!m_IsClosedOk && !timer1.Enabled && !CommandLineArgs.AutoStart && !RebootOnly)
            {
                if (m_FormState == enFlashFormState.SplashMessage)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    m_Leafdevice.Clear();
                    return;
                }
            }

            if (m_FormState == enFlashFormState.NON)
            {
                EnableLableMainForm(true);
                Application.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                // The close is cancelled so the form stays open while the devices run.
                e.Cancel = true;

                m_FormState = enFlashFormState.StartFlashing;
                m_MX471device.Clear();

                foreach (ulong key in m_Leafdevice.Keys)
                {
                    // System parameters are loaded on demand, and a device whose parameters still
                    // come back null skips the MX471 check.
                    if (m_Leafdevice[key].SystemParameters == null)
                    {
                        m_Leafdevice[key].InitModuleSystemParameters(m_Leafdevice[key].UUID);
                    }

                    if (m_Leafdevice[key].SystemParameters != null)
                    {
                        if (m_Leafdevice[key].SystemParameters.ModuleType == clSystemParameters.eModuleType.MX471.ToString())
                        {
                            // If ReadFile returns nonzero, the first pass flashes only the
                            // firmware and the device is queued for the second pass. If it returns
                            // zero, the temp copy is deleted, and any error while deleting is
                            // ignored.
                            if (QXFramework.SELDAVIK_XSYS_ReadFile(m_Leafdevice[key].UUID, "NecLoader2.bin", "/lib/firmware", Path.GetTempPath()) != 0)
                            {
                                m_Leafdevice[key].SkipControllerFile = true;
                                m_Leafdevice[key].SkipFirmwareFile = false;
                                m_MX471device.Add(key, m_Leafdevice[key]);
                            }
                            else
                            {
                                try
                                {
                                    if (File.Exists(Path.GetTempPath() + @"\NecLoader2.bin"))
                                    {
                                        File.Delete(Path.GetTempPath() + @"\NecLoader2.bin");
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    // Only leaves start here; routers are started by timer1_Tick.
                    m_Leafdevice[key].SetStatusText += new clModulInfo.SetStatusTextEventHandler(m_Devices_SetStatusText);
                    m_Leafdevice[key].WaitToReboot = true;
                    if (!RebootOnly)
                    {
                        m_Leafdevice[key].StartFlashing();
                    }
                    else
                    {
                        m_Leafdevice[key].StartRebooting();
                    }
                }

                foreach (ulong key in m_RouterDevice.Keys)
                {
                    // Marks every router as pending, so the timer treats it as not yet started.
                    m_RouterDevice[key].ToBeDone = false;
                }

                this.SetWaitText();

                if (m_Leafdevice.Count + m_RouterDevice.Count > 0)
                {
                    timer1.Enabled = true;
                    rtbMessage.Clear();
                    rtbMessage.AppendText(SELDAVIK.XUpdater.Properties.Resources.TxtMessages);
                    rtbMessage.AppendText("\n");

                    // The form is hidden while polling; fadein shows it again only when a device
                    // reports text.
                    Opacity = 0;
                    OkEnable = false;
                    return;
                }
            }
            else
            {
                if (m_FormState == enFlashFormState.StartFlashing)
                {
                    // Once the work has started, any close is refused while the timer is running.
                    e.Cancel = timer1.Enabled;
                }
                else if (m_FormState == enFlashFormState.SplashMessage)
                {
                    e.Cancel = timer1.Enabled;
                }
            }
        }

        /// <summary>
        /// Sets the progress cell of each idle, pending router to a list of its leaves that are not
        /// yet waiting for reboot. For leaves A and B, waitfor grows from "" to " A," to " A, B,",
        /// and the trailing comma is then trimmed.
        /// </summary>
        void SetWaitText()
        {
            foreach (ulong key in m_RouterDevice.Keys)
            {
                string waitfor = string.Empty;

                if (!m_RouterDevice[key].IsBusy && !m_RouterDevice[key].ToBeDone)
                {
                    m_RouterDevice[key].ProgressValue.CellType = new FarPoint.Win.Spread.CellType.TextCellType();
                    foreach (ulong k in m_Leafdevice.Keys)
                    {
                        if (m_Leafdevice[k].ParentUuid == key && !m_Leafdevice[k].IsWaitingReboot)
                        {
                            waitfor = string.Format(waitfor + " {0},", m_Leafdevice[k].HEX_UUID);
                        }
                    }
                    if (waitfor.Length > 0)
                    {
                        if (waitfor[waitfor.Length - 1] == ',')
                        {
                            waitfor = waitfor.Substring(0, waitfor.Length - 1);
                        }
                        m_RouterDevice[key].ProgressValue.Value = (string.Format(frmFlash_Resources.Wait_for_0, waitfor));
                    }
                }
            }
        }

        private void frmFlash_FormClosed(object sender, FormClosedEventArgs e)
        {
            Cursor.Current = Cursors.Default;
            this.myClosed();
        }

        #region [TIMER]
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Cursor.Current != Cursors.WaitCursor)
            {
                Cursor.Current = Cursors.WaitCursor;
            }

            if (m_Leafdevice == null)
            {
                return;
            }
            // The timer is stopped during the tick, and checkIfImReady restarts it while devices
            // remain.
            timer1.Enabled = false;

            #region [Remove Dones]

            List<ulong> doneleafs = new List<ulong>();
            List<ulong> doneroutes = new List<ulong>();
            List<ulong> waitForRebootLeaf = new List<ulong>();
            List<ulong> waitForRebootUter = new List<ulong>();

            foreach (ulong key in m_Leafdevice.Keys)
            {
                if (!m_Leafdevice[key].IsBusy && m_Leafdevice[key].ToBeDone)
                {
                    doneleafs.Add(key);
                }
                if (m_Leafdevice[key].IsWaitingReboot)
                {
                    waitForRebootLeaf.Add(key);
                }
            }

            #region [Blödsinn!]
            // Keys are collected first and removed afterwards because a SortedList cannot change
            // while its keys are being enumerated.
            doneleafs.ForEach(key =>
            {
                m_Leafdevice.Remove(key);
            });
            #endregion

            foreach (ulong key in m_RouterDevice.Keys)
            {
                if (!m_RouterDevice[key].IsBusy && m_RouterDevice[key].ToBeDone)
                {
                    doneroutes.Add(key);
                }
                if (m_RouterDevice[key].IsWaitingReboot || m_RouterDevice[key].FirmwareFile == rebootStr)
                {
                    waitForRebootUter.Add(key);
                }
            }

            #region [Blödsinn!]
            doneroutes.ForEach(key =>
            {
               m_RouterDevice.Remove(key);
            });
            #endregion

            #endregion

            #region [Leaf Device]

            // Routers start only when every remaining leaf waits for reboot or no leaves are left.
            // Unless in reboot-only mode, a checked router is flashed and an unchecked one is only
            // rebooted.
            if (waitForRebootLeaf.Count == m_Leafdevice.Count || m_Leafdevice.Count == 0)
            {
                #region [Start flash RouterDevices]
                foreach (ulong key in m_RouterDevice.Keys)
                {
                    // A router already started is busy or marked done, so it is not started a
                    // second time.
                    if (!m_RouterDevice[key].IsBusy && !m_RouterDevice[key].ToBeDone)
                    {
                        m_RouterDevice[key].SetStatusText += new clModulInfo.SetStatusTextEventHandler(m_Devices_SetStatusText);

                        System.Console.WriteLine("Start flash [" + m_RouterDevice[key].HEX_UUID + "] ModuleType: " + m_RouterDevice[key].SystemParameters.ModuleType + "; Modulename: " + m_RouterDevice[key].SystemParameters.ModuleName + " ...");

                        if (!RebootOnly)
                        {
                            if ((bool)m_RouterDevice[key].CheckBox.Value)
                            {
                                m_RouterDevice[key].StartFlashing();
                            }
                            else
                            {
                                m_RouterDevice[key].StartRebooting();
                            }
                        }
                        else
                        {
                            m_RouterDevice[key].StartRebooting();
                        }


                    }
                }
                #endregion
            }
            #endregion

            #region [Routers Device]

            // When every remaining device waits, leaves are released first and routers last, with
            // 100 ms pauses. The middle loop pumps messages for 100 ms per leaf between the two
            // groups.
            if (waitForRebootLeaf.Count + waitForRebootUter.Count == m_Leafdevice.Count + m_RouterDevice.Count)
            {
                foreach (ulong key in waitForRebootLeaf)
                {
                    if (m_Leafdevice.ContainsKey(key))
                    {
                        if (m_Leafdevice[key].WaitToReboot)
                        {
                            m_Leafdevice[key].BackgroundWorkerEvent.Set();
                            Thread.Sleep(100);
                        }
                    }
                }
                foreach (ulong key in waitForRebootLeaf)
                {
                    if (m_Leafdevice.ContainsKey(key))
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                }
                foreach (ulong key in waitForRebootUter)
                {
                    if (m_RouterDevice.ContainsKey(key))
                    {
                        if (m_RouterDevice[key].WaitToReboot)
                        {
                            m_RouterDevice[key].BackgroundWorkerEvent.Set();
                            Thread.Sleep(100);
                        }
                    }
                }
            }

            #endregion

            string activity = string.Format(frmFlash_Resources.Processing_0_Module, (m_Leafdevice.Count + m_RouterDevice.Count));
            // With m_point at 3 the text gets three dots; the counter then wraps through 1, 2 and
            // 3 on later ticks.
            activity = activity.PadRight((activity.Length + m_point), '.');
            DoSetStatusText(activity);

            m_point++;
            if (m_point == 4)
            {
                m_point = 1;
            }
            SetWaitText();
            this.checkIfImReady();
        }
        #endregion

        /// <summary>
        /// Called from each tick and after each status message. When both lists are empty, it
        /// either starts the MX471 second pass or finishes the run; otherwise it only restarts the
        /// timer.
        /// </summary>
        private void checkIfImReady()
        {
            if (m_Leafdevice.Count + m_RouterDevice.Count == 0)
            {
                foreach (ulong key in m_MX471device.Keys)
                {
                    // The flags of the first pass are reversed here, so the firmware is skipped
                    // and the controller file is written. The done and waiting flags are reset so
                    // the timer treats the device as pending again.
                    m_MX471device[key].SkipFirmwareFile = true;
                    m_MX471device[key].SkipControllerFile = false;
                    m_MX471device[key].ToBeDone = false;
                    m_MX471device[key].IsWaitingReboot = false;

                    m_MX471device[key].WaitToReboot = true;
                    if (!RebootOnly)
                    {
                        m_MX471device[key].StartFlashing();
                    }
                    else
                    {
                        m_MX471device[key].StartRebooting();
                    }
                    if (m_FormState != enFlashFormState.SplashMessage)
                    {
                        Opacity = 0;
                    }


                    // The leaf list is empty at this point, so these keys cannot collide.
                    m_Leafdevice.Add(key, m_MX471device[key]);
                }

                // A non-empty leaf list here means a second pass was just started, so polling
                // continues.
                if (m_Leafdevice.Count > 0)
                {
                    m_MX471device.Clear();
                    timer1.Enabled = true;
                    return;
                }
                else
                {
                    timer1.Enabled = false;
                    // OkButtonOnly is set once any status message has been shown, and it unlocks
                    // the OK button.
                    if (OkButtonOnly)
                    {
                        panel1.Enabled = true;
                        OkEnable = true;
                        Application.UseWaitCursor = true;
                        Cursor.Current = Cursors.Default;
                        Application.UseWaitCursor = false;
                    }

                    if (Cursor.Current == Cursors.WaitCursor)
                    {
                        Cursor.Current = Cursors.Default;
                    }
                    // Opacity is still 0 only if no message was ever shown, so the form closes by
                    // itself; if messages were shown, it waits for OK.
                    if (Opacity == 0)
                    {
                        // Mono closes no disabled form, and reboot-only and auto-start runs keep
                        // this one disabled.
                        this.Enabled = true;
                        this.Close();
                    }
                }
            }
            else
            {
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on device threads, re-posts itself to the UI thread with BeginInvoke, and then
        /// appends the text. Empty text returns early without calling checkIfImReady, while a null
        /// argument skips straight to it.
        /// </summary>
        public void m_Devices_SetStatusText(object sender, clModulInfo.SetStatusTextEventArgs e)
        {
            if (this == null)
            {
                return;
            }

            if (this.IsDisposed)
            {
                return;
            }

            if (e != null)
            {
                if ((String.IsNullOrEmpty(e.Text) || e.Text.Length == 0))
                {
                    return;
                }
                if (InvokeRequired)
                {
                    BeginInvoke(new clModulInfo.SetStatusTextEventHandler(this.m_Devices_SetStatusText), new[] { sender, e });
                    return;
                }
                else
                {
                    OkButtonOnly = true;
                    // Showing the form sets the SplashMessage state, which makes a user close
                    // request get cancelled.
                    fadein();
                    try
                    {
                        if (rtbMessage == null)
                        {
                            rtbMessage = new RichTextBox();
                            rtbMessage.BackColor = Color.White;
                            rtbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                            rtbMessage.ReadOnly = true;
                            rtbMessage.Name = "rtbMessage";
                        }
                        rtbMessage.AppendText(e.Text);
                        rtbMessage.AppendText("\n");
                        rtbMessage.Refresh();
                    }
                    catch
                    {
                    }
                }
            }
            this.checkIfImReady();
        }

        /// <summary>
        /// Raises Opacity from 0 in steps of 0.1 with 1 ms sleeps, blocking the UI thread while it
        /// does; it returns at once if the form is already fully visible.
        /// </summary>
        private void fadein()
        {
            if (Opacity == 1)
            {
                return;
            }

            m_FormState = enFlashFormState.SplashMessage;
            Opacity = 0;
            while (Opacity < 1)
            {
                System.Threading.Thread.Sleep(1);
                Opacity += .1;
            }
        }
        #endregion

        #region [Designer generated]
        System.Windows.Forms.Timer timer1;
        System.Windows.Forms.RichTextBox rtbMessage;
        System.Windows.Forms.Panel panel2;

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// timer1 is set to 200 ms here, which is the polling period of the flashing run, and the
        /// Load, FormClosing and FormClosed handlers are wired up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFlash));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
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
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // rtbMessage
            // 
            this.rtbMessage.BackColor = System.Drawing.Color.White;
            this.rtbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.rtbMessage, "rtbMessage");
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rtbMessage);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.Name = "frmFlash";
            this.Load += new System.EventHandler(this.frmFlash_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFlash_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFlash_FormClosing);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
