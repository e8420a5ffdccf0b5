/*
 * Runs the main updater window: the constructor builds a device-discovery chain whose register and
 * unregister handlers keep `myNewDevices` current under `_lockerWaitScan`, and it prepares two
 * folder watchers for firmware archives. Load restores the saved culture, colours, window geometry
 * and bar layout, then may start a scan, a connect or a write from settings or command-line
 * arguments. A write click turns the checked grid rows into an ordered flash list and opens a
 * non-modal `frmFlash`, which locks the grid and pauses the folder watchers. While that dialog
 * exists, closing the window is cancelled; otherwise closing removes temporary folders, saves
 * settings and disposes the device helper. Watcher callbacks hop to the captured
 * `SynchronizationContext` with a blocking `Send` before they rebuild the firmware combo box.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using com.seldavik.devices.scan;
using com.seldavik.devices.scan.messages;
using COMMON;
using DevComponents.DotNetBar;
using FarPoint.Win;
using FarPoint.Win.Spread;
using SELDAVIK.Modules;
using SELDAVIK.Modules.MspFileInfo;
using SELDAVIK.QuantumX_Assistant.GUI;
using SELDAVIK.GUI;
using SELDAVIK.XUpdater.Data;
using TraceTool;

#endregion Using

namespace SELDAVIK.XUpdater.GUI
{
    /// <summary>
    /// Main application window
    /// </summary>
    public partial class frmMain : Office2007RibbonForm
    {
        #region Definitions

        /// <summary>
        /// Maps control names to help IDs. `SortedList.Add` throws on a duplicate key, so each name
        /// can be registered once, while several names may share one ID, as "biScan" and
        /// "biScanSystem" do.
        /// </summary>
        private readonly SortedList<string, eHelpIDs> m_HelpTopics = new SortedList<string, eHelpIDs>();
        private byte[] m_DATA = new byte[100000];

        #endregion Definitions

        #region Variables

        protected DateTime m_changeTime = new DateTime(0L);
        /// <summary>
        /// A `System.Timers.Timer` with no `SynchronizingObject` raises `Elapsed` on a thread-pool
        /// thread. `InitCustomEvents` sets it up and leaves it disabled.
        /// </summary>
        private System.Timers.Timer m_ComboBoxListUpdateTimer = new System.Timers.Timer();
        /// <summary>
        /// Devices seen by discovery, keyed by the hash code of their announce path.
        /// `HandleNewDevice` adds entries and `HandleRemoveDevice` removes them, both changing the
        /// dictionary inside `_lockerWaitScan`.
        /// </summary>
        private Dictionary<int, clDataScanModule> myNewDevices = new Dictionary<int, clDataScanModule>();
        private readonly object _lockerWaitScan = new object();
        private string isMessageModuleFileInList = string.Empty;
        /// <summary>
        /// Two watchers are needed because `FileSystemWatcher.Filter` takes a single pattern; one
        /// watches "*.zip" and the other "*.qxi" in the same folder.
        /// </summary>
        private FileSystemWatcher m_folderWatcherZip = new FileSystemWatcher();
        private FileSystemWatcher m_folderWatcherQxi = new FileSystemWatcher();

        #endregion Variables

        #region Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // The delegates are kept in fields so the finalizer can detach exactly these instances
            // from `ftFilter`.
            newDeviceHandler = new RegisterDeviceHandler(HandleNewDevice);
            removeDeviceHandler = new UnregisterDeviceHandler(HandleRemoveDevice);

            // Announces pass from the receiver through the JSON and announce filters into a
            // family-type filter for "QuantumX". The register and unregister handlers are attached
            // to that last filter.
            announceReceiver = new AnnounceReceiver(new ScanInterfaces().getInterfaces());
            AnnounceFilter announceFilter = new AnnounceFilter(new JsonFilter(announceReceiver));

            ftFilter = new Filter(new FamilytypeMatch("QuantumX"), announceFilter);
            ftFilter.addRegisterDeviceHandler(newDeviceHandler);
            ftFilter.addUnregisterDeviceHandler(removeDeviceHandler);

            initWindowTitle();

            ReadConfigFile();

            m_Devices = new clDevicesHelper();
            m_Devices.SetStatusText += new clDevicesHelper.SetStatusTextEventHandler(m_Devices_SetStatusText);

            this.SetStatusText();

            m_HelpTopics.Add("biDisconnect", eHelpIDs.biDisconnect);
            m_HelpTopics.Add("biScan", eHelpIDs.biScanMenu);
            m_HelpTopics.Add("biScanSystem", eHelpIDs.biScanMenu);
            m_HelpTopics.Add("biConnectorInfo", eHelpIDs.biConnectorInfo);
            m_HelpTopics.Add("bixIpAddress", eHelpIDs.bixIpAddress);

            // After `InitializeComponent` has created controls, `Current` is normally the Windows
            // Forms context of this thread. The fallback base `SynchronizationContext` runs `Send`
            // callbacks directly on the calling thread, which here would be the watcher thread.
            m_SynchronizationContext = SynchronizationContext.Current;
            if (m_SynchronizationContext == null)
            {
                m_SynchronizationContext = new SynchronizationContext();
            }

            // Both watchers start silent. `EnableFolderRaisingEvents` switches them, and
            // `ShowFlashMessage` turns them off while a flash dialog is open.
            m_folderWatcherZip.EnableRaisingEvents = false;
            m_folderWatcherQxi.EnableRaisingEvents = false;

            // The watcher is given a path and handlers only if the custom firmware directory
            // exists at construction time; otherwise it stays unconfigured.
            if(Directory.Exists(CUtil.CommandLineArgs.CustomDirForFirmwareFiles))
            {
                // Watch for changes in file and directory names, sizes and LastWrite times.
                m_folderWatcherZip.NotifyFilter  = NotifyFilters.FileName
                                                | NotifyFilters.DirectoryName
                                                | NotifyFilters.Size
                                                | NotifyFilters.LastWrite;
                // Changed, Created and Deleted share one handler that branches on `ChangeType`.
                // Renames go to a separate handler because they arrive as `RenamedEventArgs`.
                m_folderWatcherZip.Changed += FileSystemWatcher_Change;
                m_folderWatcherZip.Created += FileSystemWatcher_Change;
                m_folderWatcherZip.Deleted += FileSystemWatcher_Change;
                m_folderWatcherZip.Renamed += FileSystemWatcher_Rename;
                m_folderWatcherZip.Path = CUtil.CommandLineArgs.CustomDirForFirmwareFiles;
                m_folderWatcherZip.Filter = "*.zip";
            }

            if(Directory.Exists(CUtil.CommandLineArgs.CustomDirForFirmwareFiles))
            {
                m_folderWatcherQxi.NotifyFilter = NotifyFilters.FileName
                                                | NotifyFilters.DirectoryName
                                                | NotifyFilters.Size
                                                | NotifyFilters.LastWrite;
                m_folderWatcherQxi.Changed += FileSystemWatcher_Change;
                m_folderWatcherQxi.Created += FileSystemWatcher_Change;
                m_folderWatcherQxi.Deleted += FileSystemWatcher_Change;
                m_folderWatcherQxi.Renamed += FileSystemWatcher_Rename;
                m_folderWatcherQxi.Path = CUtil.CommandLineArgs.CustomDirForFirmwareFiles;
                m_folderWatcherQxi.Filter = "*.qxi";
            }
        }

        /// <summary>
        /// The finalizer runs on the GC finalizer thread and unhooks the discovery handlers, so
        /// `ftFilter` no longer holds delegates that point at this form.
        /// </summary>
        ~frmMain()
        {
            ftFilter.removeRegisterDeviceHandler(newDeviceHandler);
            ftFilter.removeUnregisterDeviceHandler(removeDeviceHandler);
        }

        private void initWindowTitle()
        {
            String title = System.Windows.Forms.Application.ProductName;
            Assembly as1 = this.GetType().Assembly;
            Object[] attributes1 = as1.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (attributes1.Length == 1)
            {
                title = ((AssemblyTitleAttribute)attributes1[0]).Title;
            }
            System.Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            string appExtName = string.Format("{0} V{1}.{2}.{3}.{4}",
                                              title,
                                              ver.Major,
                                              ver.Minor,
                                              ver.Build,
                                              ver.Revision);

            string extName = "";

            if (CUtil.CommandLineArgs.ShowTime)
                extName = "T";

            if (CUtil.CommandLineArgs.ShowAdvancedOptions)
            {
                // A length of 1 means `extName` is already "T", so a comma separates it from the X
                // part that follows.
                if (extName.Length == 1)
                    extName += ",";

                // `Enum.Parse` throws if the `SelectedProgram` setting is not a member name of
                // `eSelectedProgram`, so the setting must hold a valid name whenever advanced
                // options are shown.
                extName += "X=\"" + CUtil.GetLocalizedEnumText((Enum)Enum.Parse(typeof(Data.Config.clExtendetOptions.eSelectedProgram), Properties.Settings.Default.SelectedProgram)) + "\"";
            }

            if (extName.Length > 0)
                appExtName += string.Format(" [-- {0} --]", extName);

            Text = appExtName;
        }

        /// <summary>
        /// Overriden. We intercept window dragging messages and snap to desktop borders if required.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // For `WM_WINDOWPOSCHANGING`, `LParam` points to the proposed WINDOWPOS. The snap has
            // to adjust it before `base.WndProc` handles the message, or the window would move to
            // the unsnapped position.
            int msg = m.Msg;
            if (msg == WM_WINDOWPOSCHANGING)
            {
                SnapToDesktopBorder(this, m.LParam, 0);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Registers a discovered device, but only if its announce lists services and one of them
        /// has type "seldavikProtocol", compared case-insensitively; that entry's port becomes the
        /// service port. The cast throws if the event is not a `RegisterDeviceEvent`.
        /// </summary>
        private void HandleNewDevice(object sender, EventArgs e)
        {
            RegisterDeviceEvent evt = (RegisterDeviceEvent)e;

            System.Net.IPAddress link_local_addr = evt.announcePath.getLinkLocalConnectAddress();
            int hashkey = evt.announcePath.GetHashCode();
            uint wservice = 0;
            string wnetMask = string.Empty;

            if (evt.announcePath.announce.parms.services == null)
            {
                return;
            }

            foreach (com.seldavik.devices.scan.messages.ServiceEntry se in evt.announcePath.announce.parms.services)
            {
                if (se.type.ToLower() == "seldavikProtocol".ToLower())
                {
                    wservice = (uint)se.port;
                    break;
                }
            }

            // A port of 0 means the announce offered no seldavikProtocol service. Such devices are
            // never added to the list.
            if (wservice == 0)
            {
                return;
            }

            clDataScanModule module;
            
            // A device whose key is already in the dictionary is left untouched, so a repeated
            // announce does not update the stored module.
            if (!myNewDevices.ContainsKey(hashkey))
            {
                // The address is chosen in this order: the link-local connect address (flag true,
                // empty netmask), then the first IPv4 address with its netmask, then the first
                // IPv6 address without a netmask, and otherwise the literal "NN".
                if (link_local_addr != null)
                {
                    // The UUID string is parsed as hexadecimal, so "1F" becomes 31. Non-hex text
                    // throws `FormatException`, and more than 16 hex digits overflows `UInt64` and
                    // throws `OverflowException`.
                    module = new SELDAVIK.XUpdater.Data.clDataScanModule(
                        0,
                        UInt64.Parse(evt.announcePath.announce.parms.device.uuid, System.Globalization.NumberStyles.AllowHexSpecifier),
                        evt.announcePath.announce.parms.device.name,
                        evt.announcePath.announce.parms.device.type,
                        link_local_addr.ToString(),
                        string.Empty,
                        wservice,
                        true,
                        evt.announcePath.announce);
                }
                else
                {
                    string wip = "";

                    if (evt.announcePath.announce.parms.netSettings.iface.ipv4.Length > 0)
                    {
                        wip = evt.announcePath.announce.parms.netSettings.iface.ipv4[0].address;
                        wnetMask = evt.announcePath.announce.parms.netSettings.iface.ipv4[0].netMask;
                    }
                    else if(evt.announcePath.announce.parms.netSettings.iface.ipv6.Length > 0)
                    {
                        wip = evt.announcePath.announce.parms.netSettings.iface.ipv6[0].address;
                    }
                    else
                    {
                        wip = "NN";
                    }

                    module =
                        new SELDAVIK.XUpdater.Data.clDataScanModule(0,
                        UInt64.Parse(evt.announcePath.announce.parms.device.uuid, System.Globalization.NumberStyles.AllowHexSpecifier),
                        evt.announcePath.announce.parms.device.name,
                        evt.announcePath.announce.parms.device.type,
                        wip,
                        wnetMask,
                        wservice,
                        false,
                        evt.announcePath.announce);
                }

                TTrace.Debug.Send(String.Format("Receive device: [{0} / {1}:{2} {3}] - {4} .... {5}", evt.announcePath.announce.parms.device.uuid, link_local_addr, wservice, wnetMask, evt.announcePath.announce.parms.device.name, evt.announcePath.announce.parms.device.type));

                // The dictionary is changed under `_lockerWaitScan`, the same lock that
                // `HandleRemoveDevice` uses.
                lock (_lockerWaitScan)
                {
                    myNewDevices.Add(hashkey, module);
                }
            }
        }

        /// <summary>
        /// Drops a device using the same key that `HandleNewDevice` stored, the hash code of the
        /// announce path. An unknown key leaves the dictionary unchanged.
        /// </summary>
        private void HandleRemoveDevice(object sender, System.EventArgs e)
        {
            UnregisterDeviceEvent evt = (UnregisterDeviceEvent)e;

            TTrace.Debug.Send("Remove device: " + evt.announcePath.announce.parms.device.uuid);

            int hashkey = evt.announcePath.GetHashCode();

            if (myNewDevices.ContainsKey(hashkey))
            {
                lock (_lockerWaitScan)
                {
                    myNewDevices.Remove(hashkey);
                }
            }
        }

        /// <summary>
        /// Init own handler
        /// </summary>
        private void InitCustomEvents()
        {
            // Called from `frmMain_Load` after the layout has been restored. It hooks the status
            // and connection-state events and prepares the one-second combo-box timer in a
            // disabled state.
            m_Devices.SetStatusText += new clDevicesHelper.SetStatusTextEventHandler(m_Devices_SetStatusText);
            m_Devices.ConnectionStateChanged += new clDevicesHelper.ConnectionStateChangedEventHandler(m_Devices_ConnectionStateChanged);

            m_ComboBoxListUpdateTimer.Enabled = false;
            m_ComboBoxListUpdateTimer.Elapsed += new ElapsedEventHandler(m_ComboBoxListUpdateTimer_Elapsed);
            m_ComboBoxListUpdateTimer.Interval = 1000; ///1000 ms = 1sek
        }

        /// <summary>
        /// Runs on a watcher thread. `Send` blocks that thread until the callback has finished on
        /// the UI context. Deleted, Changed and Renamed remove the extracted firmware subfolder
        /// recursively and then rebuild the file combo box. Created and every other value fall
        /// through to `default` and do nothing.
        /// </summary>
        private void FileSystemWatcher_Change(object sender, System.IO.FileSystemEventArgs e)
        {
            Console.WriteLine("watched file type changed.");

            m_SynchronizationContext.Send(new SendOrPostCallback((object obj) =>
                {
                    FileSystemEventArgs evt = obj as FileSystemEventArgs;
                    switch (evt.ChangeType)
                    {
                        case WatcherChangeTypes.Deleted:
                        case WatcherChangeTypes.Changed:
                        case WatcherChangeTypes.Renamed:
                            if (Directory.Exists(clControlerFileInfoHelper.subFolderName))
                            {
                                Directory.Delete(clControlerFileInfoHelper.subFolderName, true);
                            }
                            setUpGridComboBoxFromFileWatcher();
                            break;
                        case WatcherChangeTypes.Created:
                        case WatcherChangeTypes.Created | WatcherChangeTypes.Deleted:
                        case WatcherChangeTypes.All:
                        default:
                            break;
                    }
                }), e);
        }
        /// <summary>
        /// A rename only rebuilds the combo box and keeps the extracted subfolder in place.
        /// </summary>
        private void FileSystemWatcher_Rename(object sender, RenamedEventArgs e)
        {
            m_SynchronizationContext.Send(new SendOrPostCallback((object obj) =>
                {
                    setUpGridComboBoxFromFileWatcher();
                }), e);
        }

        /// <summary>
        /// Called as the main window is loaded.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Display hourglass while initializing
            Cursor = Cursors.WaitCursor;

            // Close options menu if used witnessed "ctrl+alt+del"
            this.biOptions.ClosePopup();

            // The window stays hidden while controls, language, colours and geometry are applied,
            // so intermediate layouts are not painted.
            Visible = false;

            statusBar1.MouseDown += new MouseEventHandler(statusBar_MouseDown);
            statusBar1.MouseUp += new MouseEventHandler(statusBar_MouseUp);

            // Controls are initialised with the saved culture name before the language menu is
            // filled, so the menu can later check the item whose `Tag` matches that name.
            InitControls(SELDAVIK.XUpdater.Properties.Settings.Default.CultureInfoName);

            Visible = false;

            SuspendLayout();

            InitLanguageCheck();
            SetColorScheme(SELDAVIK.XUpdater.Properties.Settings.Default.ColorScheme);

            // State is assigned after `Location` and `Size`, so a maximised window keeps the
            // stored normal bounds to return to.
            FormWindowState _windowState = SELDAVIK.XUpdater.Properties.Settings.Default.frmMain_WindowState;
            Point _location = SELDAVIK.XUpdater.Properties.Settings.Default.frmMain_Location;
            System.Drawing.Size _size = SELDAVIK.XUpdater.Properties.Settings.Default.frmMain_Size;

            Location = _location;
            Size = _size;
            this.WindowState = _windowState;

            // missing size in user.config -> due to older .NET-Version, setting changed now
            // a) trigger form_resize with a location.x != -999
            // b) set location.x = -999 in preferences.settings
            // c) Build
            if (SELDAVIK.XUpdater.Properties.Settings.Default.frmMain_Size.Equals(new System.Drawing.Size(-999, 0)))
            {
                // With the window in Normal state, calling the resize-end handler directly writes
                // the current size into settings, replacing the placeholder size.
                frmMain_ResizeEnd(null, EventArgs.Empty);
            }

            // The handler is called directly to put the ribbon into its disconnected state before
            // any connection attempt.
            this.m_Devices_ConnectionStateChanged(this, new clDevicesHelper.ConnectionStateChangedEventArgs(clDevicesHelper.eConnectionState.Disconnected));

            Visible = true;
            this.Refresh();

            ResumeLayout();

            InitCustomEvents();

            // A saved bar layout is applied only if it is non-empty and differs from the current
            // one. If applying it throws, the exception is swallowed and the designer layout
            // stays.
            if (Properties.Settings.Default.frmMain_BarsDefinition != string.Empty && !Properties.Settings.Default.frmMain_BarsDefinition.Equals(dotNetBarManager1.LayoutDefinition))
            {
                try
                {
                    dotNetBarManager1.LayoutDefinition = Properties.Settings.Default.frmMain_BarsDefinition;
                }
                catch { }
            }

            SetStatusText();

            // Auto-connect raises a click on the Scan button, but only when an IP list is stored.
            if (SELDAVIK.XUpdater.Properties.Settings.Default.Auto_Connect && !string.IsNullOrEmpty(SELDAVIK.XUpdater.Properties.Settings.Default.IPList))
            {
                this.biScan.RaiseClick();
            }

            this.ribbonBar1.PerformLayout();
            this.ribbonPanel1.PerformLayout();

            // IPs given on the command line are connected and listed straight away. With
            // AutoStart, a click on the Write button is then raised so flashing begins without
            // user input.
            if (!string.IsNullOrEmpty(CUtil.CommandLineArgs.IPs))
            {
                connectAndFillingGrid(CUtil.CommandLineArgs.IPs, true);
                if (CUtil.CommandLineArgs.AutoStart)
                    this.biWrite.RaiseClick();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Called after startup completion: Update the color scheme marker in menu
        /// </summary>
        private void InitColorSchemeCheck()
        {
            // Checks only the sub-item whose `Tag` equals the saved colour scheme and unchecks the
            // rest. Every sub-item must be a `ButtonItem`, or the cast throws.
            foreach (BaseItem item in this.biColorScheme.SubItems)
            {
                if ((item.Tag as string) == SELDAVIK.XUpdater.Properties.Settings.Default.ColorScheme)
                {
                    ((ButtonItem)(item)).Checked = true;
                }
                else
                {
                    ((ButtonItem)(item)).Checked = false;
                }
            }
        }

        /// <summary>
        /// Called after startup completion: Fill the language menu with all languages we have a resource for
        /// </summary>
        private void InitLanguageCheck()
        {
            // Builds the language menu from satellite-resource folders next to the executable.
            // Names in the `KnownSpecificCultures` setting are split on ';', and any name
            // `GetCultureInfo` rejects is dropped silently.
            List<CultureInfo> knownSpecificCultures = new List<CultureInfo>();

            string[] specificCultureNames = Properties.Settings.Default.KnownSpecificCultures.Split(new Char[] { ';' });
            foreach (string cultureName in specificCultureNames)
            {
                try
                {
                    knownSpecificCultures.Add(CultureInfo.GetCultureInfo(cultureName));
                }
                catch
                { }
            }

            string[] dirs = Directory.GetDirectories(Application.StartupPath, "*", SearchOption.TopDirectoryOnly);
            foreach (string dir in dirs)
            {
                string shortDirName = Path.GetFileName(dir);
                // Only two-letter folder names count, such as "de", so a folder named "de-DE" is
                // skipped. "en" is excluded because English already has its own menu item.
                if (shortDirName.Length == 2 && !shortDirName.Equals("en"))
                {
                    try
                    {
                        if (Application.CurrentInputLanguage.Culture.TwoLetterISOLanguageName.Equals(shortDirName))
                        {
                            AddLanguageMenuButton(Application.CurrentInputLanguage.Culture);
                        }
                        else
                        {
                            // we have the need to add some subdirs (format: "de-DE") to our app
                            int foundIndex = -1;
                            do
                            {
                                // The search resumes after the last hit, so every known culture of
                                // that language gets a button. With [de-DE, fr-FR, de-AT] and
                                // folder "de", hits at 0 and 2 add two buttons, and the loop ends
                                // because 2 + 1 is not less than 3.
                                foundIndex = knownSpecificCultures.FindIndex(foundIndex + 1, ci => ci.TwoLetterISOLanguageName.Equals(shortDirName));
                                if (foundIndex >= 0)
                                {
                                    AddLanguageMenuButton(knownSpecificCultures[foundIndex]);
                                }
                            }
                            while (foundIndex >= 0 && foundIndex + 1 < knownSpecificCultures.Count);
                        }
                    }
                    catch { }
                }
            }

            // The first item whose `Tag` matches the saved culture name is checked, and the loop
            // stops there.
            foreach (BaseItem item in this.biLanguage.SubItems)
            {
                if ((item.Tag as string) == SELDAVIK.XUpdater.Properties.Settings.Default.CultureInfoName)
                {
                    ((ButtonItem)(item)).Checked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Clones the English button for a culture. For de-DE, the name becomes "btnDE", the image
        /// is looked up under "de", and the text becomes "Deutsch (German)", cut from "Deutsch
        /// (Deutschland)" and "German (Germany)". A name without " (" makes `IndexOf` return -1, so
        /// `Substring` throws; `InitLanguageCheck` catches that.
        /// </summary>
        private void AddLanguageMenuButton(System.Globalization.CultureInfo cultureInfo)
        {
            ButtonItem item = biEnglish.Clone() as ButtonItem;

            item.Name = "btn" + cultureInfo.TwoLetterISOLanguageName.ToUpperInvariant();
            item.BeginGroup = false;
            item.Image = Properties.Resources.ResourceManager.GetObject(cultureInfo.TwoLetterISOLanguageName, CUtil.English) as Bitmap;
            item.Text = String.Format("{0} ({1})", cultureInfo.NativeName.Substring(0, cultureInfo.NativeName.IndexOf(" (")), cultureInfo.EnglishName.Substring(0, cultureInfo.EnglishName.IndexOf(" (")));
            // The full culture name, for example "de-DE", is stored in `Tag`, and this is the
            // value compared with the `CultureInfoName` setting.
            item.Tag = cultureInfo.Name;

            this.biLanguage.SubItems.Add(item);
        }

        /// <summary>
        /// Called before we close the main window. 
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without braces, this `if` guards the whole `try`, so temporary folders are deleted
            // only when no flash dialog is open.
            if (m_FlashMessage == null)
            try
            {
                if (Directory.Exists(clControlerFileInfoHelper.subFolderName))
                {
                    Directory.Delete(clControlerFileInfoHelper.subFolderName, true);
                }
                // The shared temp folder named after the product is deleted only if this is the
                // single running process with this name, so other running instances keep it.
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length == 1 && Directory.Exists(Path.GetTempPath() + Application.ProductName))
                {
                    Directory.Delete(Path.GetTempPath() + Application.ProductName, true);
                }
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("Exception delete - " + Path.GetTempPath() + Application.ProductName + ": ", ex);
            }

            try
            {
                if (m_FlashMessage != null)
                {
                    // Prohibits the main window from closing if the firmware upload dialog is open
                    e.Cancel = true;
                }

                if (m_FlashMessage == null)
                {
                    // Save the grid column width
                    SaveSettings();

                    // Shutdown the applicaiton
                    if (m_Devices != null)
                    {
                        m_Devices.Dispose();
                        m_Devices = null;
                    }

                    // `DoEvents` lets messages queued while the device helper was disposed be
                    // processed before the form closes.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("Exception  while closing - ", ex);
            }
        }

        /// <summary>
        /// Save settings before closing
        /// </summary>
        private void SaveSettings()
        {
            // Column widths are saved as integers joined by ';'. For example, widths 120.5 and 80
            // are stored as "120;80".
            if (m_Grid != null)
            {
                String widths = string.Empty;

                foreach (Column column1 in m_Grid.ActiveSheet.Columns)
                {
                    if (widths.Length > 0)
                    {
                        widths += ";";
                    }
                    widths += ((int)column1.Width).ToString();
                }
                Properties.Settings.Default.frmMainGridColumnWidths = widths;
            }

            // The bar layout is written only if it changed. `Save` then persists all user-scoped
            // settings, including the geometry stored by the location and resize handlers.
            if (!Properties.Settings.Default.frmMain_BarsDefinition.Equals(dotNetBarManager1.LayoutDefinition))
            {
                Properties.Settings.Default.frmMain_BarsDefinition = dotNetBarManager1.LayoutDefinition;
            }

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Called as form changes location: Store the new location
        /// </summary>
        private void frmMain_LocationChanged(object sender, EventArgs e)
        {
            // An X of -999 is the placeholder for an unset location, so the window is centred
            // instead.
            Point loc1 = this.Location;
            if (loc1.X == -999)
            {
                this.CenterToScreen();
            }
            // The location is stored only in Normal state, so maximised or minimised coordinates
            // never replace the restore position.
            if (this.WindowState == FormWindowState.Normal)
            {
                if (!Properties.Settings.Default.frmMain_Location.Equals(this.Location))
                {
                    Properties.Settings.Default.frmMain_Location = this.Location;
                }
            }
            // Minimised is never saved, so the next start opens normal or maximised.
            if ((this.WindowState != FormWindowState.Minimized) && (Properties.Settings.Default.frmMain_WindowState != this.WindowState))
            {
                Properties.Settings.Default.frmMain_WindowState = this.WindowState;
            }
        }

        /// <summary>
        /// Called after the resizing of main window is done: Store the new size
        /// </summary>
        private void frmMain_ResizeEnd(object sender, EventArgs e)
        {
            // The size is stored only in Normal state, for the same reason as the location.
            if (this.WindowState == FormWindowState.Normal)
            {
                if (!Properties.Settings.Default.frmMain_Size.Equals(this.Size))
                {
                    Properties.Settings.Default.frmMain_Size = this.Size;
                }
            }
        }

        /// <summary>
        /// Show "About" form
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed explicitly, because a form shown with
            // `ShowDialog` is hidden rather than disposed when it closes.
            Form newMDIChild = new frmAbout();
            newMDIChild.Owner = (Form)this;
            newMDIChild.ShowDialog(this);
            newMDIChild.Dispose();
        }

        /// <summary>
        /// Writes the firmware to the selected modules.
        /// </summary>
        private void biWrite_Click(object sender, EventArgs e)
        {
            // Column 3 holds the selection checkbox and column 4 the chosen firmware file. The
            // `(bool)` cast throws if a row's checkbox value is null.
            Cursor.Current = Cursors.WaitCursor;
            SheetView sheet = m_Grid.ActiveSheet;

            List<clModulInfo> flashModules = new List<clModulInfo>();

            foreach (Row row in sheet.Rows)
            {
                string firmwareFile = string.Empty;
                clModulInfo tmpModule = row.Tag as clModulInfo;

                if ((bool)sheet.Cells[row.Index, 3].Value)
                {
                    firmwareFile = (string)sheet.Cells[row.Index, 4].Value;
                    // The "no file" and "please choose" placeholder texts count as no firmware, so
                    // such rows are not flashed.
                    if (firmwareFile == frmMain_Resources.cbTxtNoFile || firmwareFile == frmMain_Resources.cbTxtPleaseChoose)
                        firmwareFile = string.Empty;
                }

                if (!string.IsNullOrEmpty(firmwareFile))
                {
                    tmpModule.FirmwareFile = firmwareFile;

                    // add 'Parent' if exists
                    foreach (Row r in sheet.Rows)
                    {
                        clModulInfo modTmp = r.Tag as clModulInfo;
                        if (modTmp.UUID == tmpModule.ParentUuid)
                        {
                            tmpModule.Parent = modTmp;
                            break;
                        }
                    }

                    flashModules.Add(tmpModule);
                }
            }

            SortedList<ulong, clModulInfo> tempParent = new SortedList<ulong, clModulInfo>();
            // Each distinct parent is collected once. If the parent is not selected itself and has
            // no firmware file, it gets `rebootStr` as its file. For example, with children A and
            // B of an unselected P, P is added once with `rebootStr`, and the list becomes [A, B,
            // P].
            flashModules.ForEach(delegate(clModulInfo m)
            {
                if (!tempParent.ContainsKey(m.ParentUuid) && m.Parent != null)
                {
                    if (flashModules.Exists(delegate(clModulInfo m2) { return m2.UUID == m.ParentUuid; }) == false && m.Parent != null && string.IsNullOrEmpty(m.Parent.FirmwareFile))
                    {
                        m.Parent.FirmwareFile = rebootStr;
                    }
                    tempParent.Add(m.ParentUuid, m.Parent);
                }
            });

            if (flashModules.Count > 0)
            {

                // Parents are appended after the selected modules, so the flash list handles
                // children first. A parent that is also selected moves to the end.
                flashModules.RemoveAll(delegate(clModulInfo m) { return tempParent.ContainsKey(m.UUID); });
                if (tempParent.Count > 0)
                    flashModules.AddRange(tempParent.Values);

                ShowFlashMessage(flashModules, false);
            }
            else
            {
                // When nothing is selected, a warning is shown. `UseWaitCursor` is set around the
                // dialog and reset afterwards.
                Application.UseWaitCursor = true;
                Cursor.Current = Cursors.Default;
                frmMsgBox.ShowDialog(Properties.Resources.TxtPleaseFirmwareOrMSP, frmMain_Resources.cbTxtPleaseChoose, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Opens the flash dialog only if none exists; it is shown non-modally with this form as
        /// owner. The folder watchers are paused so changes in the firmware folder during flashing
        /// do not rebuild the combo box. Buttons are disabled and the checkbox and file cells are
        /// locked even if a dialog was already open.
        /// </summary>
        private void ShowFlashMessage(List<clModulInfo> flashModules, bool RebootOnly)
        {
            SheetView sheet = m_Grid.ActiveSheet;

            this.statusBar1.Refresh();

            if (m_FlashMessage == null)
            {
                m_FlashMessage = new frmFlash(flashModules, RebootOnly);

                m_FlashMessage.Image = null;
                m_FlashMessage.SetStatusText += new frmFlash.SetStatusTextEventHandler(m_Devices_SetStatusText);
                m_FlashMessage.EnableLableHandler += new frmFlash.eventEnableLableHandler(this.SetNoDisconnectWarningVisible);
                m_FlashMessage.SetClosedEvent += new frmFlash.SetClosedEventHandler(this.m_FlashFormClosed);

                m_FlashMessage.Show(this);
                this.EnableFolderRaisingEvents(false);
                
            }

            this.biScan.Enabled = false;
            this.biWrite.Enabled = false;
            this.biScanSystem.Enabled = false;
            this.biFileMenu.Enabled = false;
            this.bixSetCheckContext.Enabled = false;
            this.btnReboot.Enabled = false;
            foreach (Row row in sheet.Rows)
            {

                sheet.Cells[row.Index, 3].Locked = true;
                sheet.Cells[row.Index, 4].Locked = true;
            }
        }
        /// <summary>
        /// The watchers are configured only when the directory existed at construction, so this
        /// method enables them only while the directory exists and otherwise forces them off.
        /// </summary>
        private void EnableFolderRaisingEvents(bool enable)
        {
            if(Directory.Exists(CUtil.CommandLineArgs.CustomDirForFirmwareFiles))
            {
                m_folderWatcherQxi.EnableRaisingEvents = enable;
                m_folderWatcherZip.EnableRaisingEvents = enable;
            }
            else
            {
                m_folderWatcherQxi.EnableRaisingEvents = false;
                m_folderWatcherZip.EnableRaisingEvents = false;
            }
        }

        /// <summary>
        /// called from clFlasher before new flash action starts
        /// </summary>
        private void SetNoDisconnectWarningVisible(object sender, EventArgs e)
        {
            // A null sender is ignored. The blink timer is created once on first use and reused
            // afterwards.
            if (sender == null)
                return;
            if (_timerNoPowerOffMessage == null)
            {
                _timerNoPowerOffMessage = new System.Windows.Forms.Timer();
                _timerNoPowerOffMessage.Interval = _blinkFrequency;
                _timerNoPowerOffMessage.Tick += new System.EventHandler(_timerNoPowerOffMessage_Tick);
            }
            // The warning label is moved to the top edge at `ribbonBar2`'s X position and widened
            // to the parent's width minus `ribbonBar1`'s width, so it covers the area where
            // `ribbonBar2` sits.
            Point p = this.lblBlink.Location;
            p.Y = 0;
            p.X = this.ribbonBar2.Location.X;
            this.lblBlink.Location = p;
            this.lblBlink.Width = this.ribbonBar2.Parent.Size.Width - this.ribbonBar1.Width;
            // The event must be a `SELDAVIK.Modules.EventArgs<bool>`, or `val` is null and reading
            // `Value` throws. True shows the label, hides `ribbonBar2` and starts blinking; false
            // reverses all three.
            SELDAVIK.Modules.EventArgs<bool> val = e as SELDAVIK.Modules.EventArgs<bool>;

            this.lblBlink.Visible = val.Value;
            this.ribbonBar2.Visible = !val.Value;
            _timerNoPowerOffMessage.Enabled = val.Value;
            if (val.Value)
                _timerNoPowerOffMessage.Start();
            else
                _timerNoPowerOffMessage.Stop();
        }

        /// <summary>
        /// Switches the highlight colore for the "Bitte Stromversorgung nicht unterbrechen" label
        /// </summary>
        private void _timerNoPowerOffMessage_Tick(object sender, EventArgs e)
        {
            // Each tick flips the highlight between None and Orange, so one full blink cycle takes
            // two `_blinkFrequency` intervals. A Forms timer ticks on the UI thread, so the
            // highlighter is updated there.
            if (highlighter1.GetHighlightColor(this.lblBlink) == DevComponents.DotNetBar.Validator.eHighlightColor.None)
            {
                highlighter1.SetHighlightColor(this.lblBlink, DevComponents.DotNetBar.Validator.eHighlightColor.Orange);
            }
            else
            {
                highlighter1.SetHighlightColor(this.lblBlink, DevComponents.DotNetBar.Validator.eHighlightColor.None);
            }

            highlighter1.UpdateHighlights();
        }

        #endregion Methods
    }
}
