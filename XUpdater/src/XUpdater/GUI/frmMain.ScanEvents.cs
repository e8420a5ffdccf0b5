/*
 * Event handlers for the main form: scanning for modules, filling the grid, finishing a flash run,
 * rebuilding firmware file lists after file changes, and the grid's selection and context menus. A
 * scan runs biScan_Click, which may show frmDialogScan and save its choices to Settings, then
 * connectAndFillingGrid, which calls m_Devices.Connect and Fill_GridInformation. File changes run
 * setUpGridComboBoxFromFileWatcher, which locks the firmware cells and sets m_changeTime;
 * m_ComboBoxListUpdateTimer_Elapsed rebuilds the lists once that time has passed. While
 * m_FlashMessage is non-null, the selection and right-click handlers do nothing, so a flash window
 * that is kept open also blocks those menus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

using TraceTool;

using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.CellType;

using SELDAVIK.Modules;
using SELDAVIK.Modules.Remoting;
using SELDAVIK.Modules.Spread;
using SELDAVIK.XUpdater;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.Data.Config;
using SELDAVIK.XUpdater.Modules;
using SELDAVIK.XUpdater.Properties;
using SELDAVIK.XUpdater.XAPI;

namespace SELDAVIK.XUpdater.GUI
{
    /// <summary>
    /// The main dialog of XUpdater GUI. Provides the UI to enable firmware writing to nodes.
    /// </summary>
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Cancel callback after flashing devices has finished.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void m_FlashFormClosed(object sender, EventArgs e)
        {
            // The ribbon commands are re-enabled first, so scanning and writing work again even
            // when m_FlashMessage is null and the rest of the method is skipped.
            FarPoint.Win.Spread.SheetView sheetview = m_Grid.ActiveSheet;

            biScan.Enabled = true;
            biWrite.Enabled = true;
            biScanSystem.Enabled = true;
            biFileMenu.Enabled = true;
            btnAbout.Enabled = true;
            bixSetCheckContext.Enabled = true;
            lblBlink.Visible = false;

            // Set when any row's platform major version is 3 or higher, and it picks the longer
            // finish message below. For example, rows with versions 2.4 and 3.1 give true. Rows of
            // 2.x only give false.
            bool myBootloaderUpdateWithQX = false;

            // Fill after flashing, analog biscan
            foreach (FarPoint.Win.Spread.Row row_a in sheetview.Rows)
            {
                // The firmware check and file cells are unlocked for every row before the cancel
                // check, so even a canceled flash leaves them editable.
                sheetview.Cells[row_a.Index, (int)eMainGridCol.ChkFirmWare].Locked = false;
                sheetview.Cells[row_a.Index, (int)eMainGridCol.CbFirmWareFile].Locked = false;
            }

            // With no flash message object, only the cursor reset at the end of the method runs.
            if (m_FlashMessage != null)
            {
                if (!m_FlashMessage.IsCanceled)
                {
                    // Unless advanced options are shown, a completed flash turns on
                    // CheckControllerVersion in the shared command-line arguments.
                    if (!CUtil.CommandLineArgs.ShowAdvancedOptions)
                    {
                        CUtil.CommandLineArgs.CheckControllerVersion = true;
                    }

                    // at least the firmware has been written into the device(s)
                    // so validate the grid info with the connected modules 

                    ImageTextPopupCellType cell;
                    SELDAVIK.XUpdater.Data.clModulInfo myTag;

                    foreach (FarPoint.Win.Spread.Row row in sheetview.Rows)
                    {
                        // The row tag is dereferenced below without a null check, so this loop
                        // relies on every row carrying a clModulInfo tag.
                        myTag = row.Tag as SELDAVIK.XUpdater.Data.clModulInfo;

                        // Rebuilds the firmware file column and the module info cell from the tag,
                        // so the grid matches the modules after writing.
                        setGridFirmwareCol(row.Index, myTag, sheetview.Cells[row.Index, (int)eMainGridCol.CbFirmWareFile].CellType as FarPoint.Win.Spread.CellType.ComboBoxCellType);
                        SetImageTextModulInfo(row.Index, myTag, sheetview);

                        // Firmware choose kill
                        SetCheckBoxValue(sheetview, row.Index, (int)eMainGridCol.ChkFirmWare, false);

                        // clear logging only error message
                        myTag.ErrorStatus.Message.RemoveAll(mes => mes.Id == 0);

                        // Messages with Id 0 were just removed, so any that remain mark the row as
                        // failed. The status cell becomes a clickable popup that opens
                        // m_Grid_ProgressCellClick to list them. For example, Ids 0, 0 and 5 leave
                        // one message, so the row shows the error image.
                        if (myTag.ErrorStatus.CountMessage > 0)
                        {
                            cell = new ImageTextPopupCellType(this.m_Grid);
                            cell.ImagePosition = ImageTextCellType.eImagePosition.Left;
                            cell.Click += new EventHandler<EventArgs>(this.m_Grid_ProgressCellClick);

                            sheetview.Cells[row.Index, (int)eMainGridCol.Status].CellType = cell;
                            sheetview.Cells[row.Index, (int)eMainGridCol.Status].Value = new ImageText(Resources.Error_occurred_);
                        }

                        // show warning message
                        if (myTag.SystemParameters != null && myTag.SystemParameters.Platform.Version.Major >= 3)
                        {
                            // Once set, the flag stays true for the rest of the loop.
                            if (!myBootloaderUpdateWithQX)
                            {
                                myBootloaderUpdateWithQX = true;
                            }
                        }
                    }

                    // Shows the first row's module in the property grid, as Fill_GridInformation
                    // does after a scan.
                    if (m_Grid.ActiveSheet.RowCount > 0)
                    {
                        ShowInfosInPropertyGrid(new CellRange(0, 0, 1, 1), m_Grid.ActiveSheet);
                    }
                }

                // The status text and the saved settings are updated for canceled and completed
                // flashes alike.
                SetStatusText();

                Settings.Default.Save();
                if (!m_FlashMessage.IsCanceled)
                {
                    // The "no further update" text has each ". " turned into ".<br/>", so every
                    // sentence starts on a new line, before the finish text is appended.
                    if (myBootloaderUpdateWithQX)
                    {
                        CUtil.ShowMsgBox(Resources.TxtItIsNotPossibleToMakeFurtherFirmwareUpdate.Replace(". ", ".<br/>")
                                       + "<br/><br/>"
                                       + Resources.TxtFinishManualAll,
                                         this.Text,
                                         eMsgBoxButtons.OK,
                                         MessageBoxIcon.Information);
                    }
                    else
                    {
                        CUtil.ShowMsgBox(Resources.TxtFinishManualAll, this.Text, eMsgBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // A completed flash clears AutoStart, IPs and FirmwareZipFile. With AutoStart
                    // false, a later Fill_GridInformation also shows its firmware warning dialog
                    // again.
                    CUtil.CommandLineArgs.AutoStart = false;
                    CUtil.CommandLineArgs.IPs = string.Empty;
                    CUtil.CommandLineArgs.FirmwareZipFile = string.Empty;
                }
                // The flash window is disposed only when OkEnable is false. Otherwise
                // m_FlashMessage stays non-null, which keeps m_Grid_Model_Selection_Changed and
                // m_Grid_CellClick inactive.
                if (!m_FlashMessage.OkEnable)
                {
                    m_FlashMessage.Dispose();
                    m_FlashMessage = null;

                    ribbonBar2.Visible = true;
                }
            }
            // Setting UseWaitCursor to true and then false makes the flag change state, so the
            // default cursor is applied even if the flag was already false.
            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.Default;
            Application.UseWaitCursor = false;
        }

        /// <summary>
        /// ScanButton call back.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void biScan_Click(object sender, EventArgs e)
        {
            // Export and reboot stay disabled after a scan until m_Grid_Model_Selection_Changed
            // enables them for a selection.
            Cursor.Current = Cursors.WaitCursor;

            biExportDiff.Enabled = false;
            bixExportDiff.Visible = false;

            biExport.Enabled = false;
            btnReboot.Enabled = false;

            // Filling datasource only called by click event
            if (sender != null || Settings.Default.LastScanMode == "none" )
            {
                // The dialog is shown for a real click (sender non-null) or when no scan mode was
                // ever saved ("none"). A programmatic call with sender null and a saved mode skips
                // it, and frmScan stays null. myNewDevices is passed by ref, so the dialog can
                // fill the form's device dictionary that Connect later receives a copy of.
                frmScan = new frmDialogScan(
                    Settings.Default.LastScanMode,
                    Settings.Default.LastUsedMacAddresses,
                    Settings.Default.IPRegEx,
                    Settings.Default.UUIDs,
                    Settings.Default.UUIDList,
                    Settings.Default.StoredUUIDList,
                    Settings.Default.FileIPList,
                    Settings.Default.DontScan,
                    ref myNewDevices);

                frmScan.HelpRequested += frmMain_HelpRequested;
                frmScan.HelpButton = true;

                frmScan.GetNetworkAdapters += scanForm_GetNetworkAdapters;
                frmScan.GetPreScanResult += scanForm_GetPreScanResult;
                // Modal, so the code below runs only after the dialog closes.
                frmScan.ShowDialog(this);

                Cursor.Current = Cursors.WaitCursor;
            }
            // if programmatically called - call scan implicitly
            // or if cancel was pressed - call scan with last setting
            if ((sender == null || !frmScan.IsCanceled))
            {
                // This point is reached for programmatic calls or when the dialog was not
                // canceled. With sender null the || stops before frmScan is read, so a null
                // frmScan is fine there. A programmatic call with mode "none" shows the dialog but
                // still scans even if it is canceled. The selection stays "*" when the mode
                // matches none of the branches.
                string mySelectedModules = "*";
                bool isDontScan = false;

                // do the user defined scan
                if (frmScan != null)
                {
                    // The dialog's results are saved to Settings, and the mode string decides
                    // which setting gets the selection, so the next programmatic scan can restore
                    // it.
                    Settings.Default.LastScanMode = frmScan.LastScanMode;

                    mySelectedModules = frmScan.SelectedModules;
                    Settings.Default.LastUsedMacAddresses = frmScan.MacAddresses;

                    // Only regex mode carries the DontScan flag through to Connect. In ipFile mode
                    // connectAndFillingGrid forces it on anyway.
                    if (frmScan.LastScanMode.Equals("regex"))
                    {
                        Settings.Default.IPRegEx = mySelectedModules;
                        Settings.Default.DontScan = frmScan.DontScan;
                        isDontScan = frmScan.DontScan;
                    }
                    else if (frmScan.LastScanMode.Equals("uuids"))
                    {
                        Settings.Default.UUIDs = mySelectedModules;
                    }
                    else if (frmScan.LastScanMode.Equals("selected") || frmScan.LastScanMode.Equals("stored"))
                    {
                        Settings.Default.UUIDList = mySelectedModules;
                        Settings.Default.StoredUUIDList = frmScan.StoredModules;
                    }
                    else if (frmScan.LastScanMode.Equals("ipFile"))
                    {
                        // The whole ';' list is saved, but the first element is dropped before
                        // connecting. For example, "a;b;c" becomes "b;c", and "a" becomes an empty
                        // string.
                        Settings.Default.FileIPList = mySelectedModules;
                        
                        string[] tmpArr = mySelectedModules.Split(';');
                        if (tmpArr.Length > 1)
                        {                        
                            mySelectedModules = string.Join(";", tmpArr, 1, tmpArr.Length-1);
                        }
                        else
                        {
                            mySelectedModules = string.Empty;
                        }
                    }
                }
                else
                { // if called programmatically, use given list or restore last scan
                    // Command-line UUIDs take precedence over the saved scan mode for programmatic
                    // scans.
                    if (!string.IsNullOrEmpty(CUtil.CommandLineArgs.UUIDs))
                    {
                        mySelectedModules = CUtil.CommandLineArgs.UUIDs;
                    }
                    else if (Settings.Default.LastScanMode.Equals("regex"))
                    {
                        mySelectedModules = Settings.Default.IPRegEx;
                        isDontScan = Settings.Default.DontScan;
                    }
                    else if (Settings.Default.LastScanMode.Equals("uuids"))
                    {
                        mySelectedModules = Settings.Default.UUIDs;
                    }
                    else if (Settings.Default.LastScanMode.Equals("selected") || Settings.Default.LastScanMode.Equals("stored"))
                    {
                        mySelectedModules = Settings.Default.UUIDList;
                    }
                    else if (Settings.Default.LastScanMode.Equals("ipFile"))
                    {
                        mySelectedModules = Settings.Default.FileIPList;

                        // Same first-element trimming as the dialog branch, so a restored ipFile
                        // scan connects to the same entries.
                        string[] tmpArr = mySelectedModules.Split(';');
                        if (tmpArr.Length > 1)
                        {                       
                            mySelectedModules = string.Join(";", tmpArr, 1, tmpArr.Length-1);
                        }
                        else
                        {
                            mySelectedModules = string.Empty;
                        }
                   }
                }

                // A scan that returns early from here or fails in Connect leaves the old grid
                // contents in place.
                connectAndFillingGrid(mySelectedModules, isDontScan);
            }
            // The field is cleared so the next programmatic call sees frmScan as null and takes
            // the restore-from-settings branch, not a disposed dialog.
            if (frmScan != null)
            {
                frmScan.Dispose();
                frmScan = null;
            }
            Cursor.Current = Cursors.Default;
        }

        private void connectAndFillingGrid(string selectedModules, bool isDontScan)
        {
            // _lockerWaitScan lets only one connect-and-fill run at a time; a second caller waits
            // here until the first finishes.
            lock (this._lockerWaitScan)
            {
                // ipFile mode always passes true for the scan-suppression argument. A new
                // dictionary built from myNewDevices gives Connect its own copy of the entries.
                // The grid is refilled only when Connect returns true.
                if (m_Devices.Connect(selectedModules,
                                  Settings.Default.LastUsedMacAddresses,
                                  isDontScan || Settings.Default.LastScanMode.Equals("ipFile"),
                                  new Dictionary<int, clDataScanModule>(this.myNewDevices)))
                {
                    Fill_GridInformation();
                }
            }
            return;   
        }


        /// <summary>
        /// Fill sheetview with gathered infos from devices.
        /// </summary>
        private void Fill_GridInformation()
        {
            // A SortedDictionary keyed by string, so the rows are added in key order, not in
            // discovery order.
            SortedDictionary<string, clModulInfo> myModuleInfo = new SortedDictionary<string, clModulInfo>();
            m_Devices.GetTopologyTree(myModuleInfo, m_ConfigXFile, announceReceiver);

            // All contents are cleared and the row count is set to zero, so SetModuleInList can
            // add rows from index 0 upward using moduleCount.
            m_Grid.ActiveSheet.ClearRange(0, 0, m_Grid.ActiveSheet.RowCount, m_Grid.ActiveSheet.ColumnCount, true);
            m_Grid.ActiveSheet.RowCount = 0;
            m_Grid.Refresh();
            m_Grid.SuspendLayout();

            int moduleCount = 0;
            // Reset before the loop so the warning below reflects only this fill; any non-empty
            // value afterwards triggers the dialog.
            isMessageModuleFileInList = string.Empty;
            foreach (clModulInfo xmodul in myModuleInfo.Values)
            {
                // Filling in module informations in SpreadSheet
                SetModuleInList(moduleCount, xmodul);

                moduleCount++;
                // The status line updates for each module, singular for the first and plural
                // after. For example, the third module shows "3 Modules: <type> [<uuid>]".
                if (moduleCount == 1)
                {
                    SetStatusText(string.Format("{0} {1}: {2} [{3}]", moduleCount, 
                                                Resources.Module, 
                                                xmodul.SystemParameters.ModuleType, 
                                                xmodul.HEX_UUID));
                }
                else
                {
                    SetStatusText(string.Format("{0} {1}: {2} [{3}]", 
                                                moduleCount, 
                                                Resources.Modules, 
                                                xmodul.SystemParameters.ModuleType, 
                                                xmodul.HEX_UUID));
                }

            }

            // The firmware warning is suppressed during an automatic start, so unattended runs are
            // not blocked by a dialog.
            if (!CUtil.CommandLineArgs.AutoStart && !string.IsNullOrEmpty(isMessageModuleFileInList))
            {
                CUtil.ShowMsgBox(Resources.PleaseUploadTheLatestVersionOfTheFirmwareMsgbox
                                 + isMessageModuleFileInList,
                                 this.Text,
                                 eMsgBoxButtons.OK,
                                 MessageBoxIcon.Warning);
            }

            m_Grid.ResumeLayout();
            m_Grid.Refresh();

            // Selects the first row's module for the property grid only when at least one module
            // was found.
            if (m_Grid.ActiveSheet.RowCount > 0)
            {
                ShowInfosInPropertyGrid(new CellRange(0, 0, 1, 1), m_Grid.ActiveSheet);
            }

            // Only a count of exactly 1 uses the singular, so zero modules reads "0 Modules".
            if (moduleCount == 1)
            {
                SetStatusText(string.Format("{0} {1}", moduleCount, Resources.Module));
            }
            else
            {
                SetStatusText(string.Format("{0} {1}", moduleCount, Resources.Modules));
            }
        }


        /// <summary>
        /// Debounced rebuild of the firmware file lists. While biWrite is disabled, the rebuild is
        /// postponed by moving m_changeTime 5 seconds ahead and restarting the timer, so file lists
        /// are not replaced during a write.
        /// </summary>
        public void m_ComboBoxListUpdateTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (bool.Equals(false, biWrite.Enabled))
            {
                m_ComboBoxListUpdateTimer.Enabled = false;
                m_changeTime = DateTime.Now + new TimeSpan(0, 0, 5);
                m_ComboBoxListUpdateTimer.Enabled = true;
            }
            else
            {
                // Reports progress on every tick until the change time has passed.
                m_Devices_SetStatusText(this, new clDevicesHelper.SetStatusTextEventArgs(Resources.TxtRestoreDownloadFiles));
                // setUpGridComboBoxFromFileWatcher moves m_changeTime to now plus 2 seconds on
                // each change, so a burst of changes gives one rebuild. For example, changes at
                // t=0 and t=1.5 s give a rebuild at the first tick after t=3.5 s.
                if (DateTime.Now > m_changeTime)
                {
                    // The timer is stopped for the rebuild and starts again only through the catch
                    // below or another file watcher call.
                    m_ComboBoxListUpdateTimer.Enabled = false;

                    FarPoint.Win.Spread.SheetView sheetview = m_Grid.ActiveSheet;

                    foreach (FarPoint.Win.Spread.Row row in sheetview.Rows)
                    {
                        try
                        {
                            // An exact type match is needed, so rows without a tag or with another
                            // tag type keep their lists unchanged.
                            if ((row.Tag != null) && (row.Tag.GetType() == typeof(clModulInfo)))
                            {
                                SELDAVIK.XUpdater.Data.clModulInfo myTag = row.Tag as SELDAVIK.XUpdater.Data.clModulInfo;

                                // liesst alle dateien
                                // wenn eine dateie nciht mehr vorhanden ist neu ladeen
                                if (bool.Equals(true, biWrite.Enabled))
                                {
                                    string filename = sheetview.Cells[row.Index, (int)eMainGridCol.CbFirmWareFile].Value as string;

                                    // A selected file that no longer exists is reset to the
                                    // "please choose" entry and unchecked. For example, if the
                                    // chosen zip was deleted, the row can no longer be flashed
                                    // with it.
                                    if (!myTag.AvailableFileList.Contains(filename))
                                    {
                                        sheetview.Cells[row.Index, (int)eMainGridCol.CbFirmWareFile].Value = frmMain_Resources.cbTxtPleaseChoose;
                                        sheetview.Cells[row.Index, (int)eMainGridCol.ChkFirmWare].Value = false;
                                    }
                                    // Unlocks the cells that setUpGridComboBoxFromFileWatcher
                                    // locked.
                                    sheetview.Cells[row.Index, (int)eMainGridCol.ChkFirmWare].Locked = false;
                                    sheetview.Cells[row.Index, (int)eMainGridCol.CbFirmWareFile].Locked = false;
                                }
                                setGridFirmwareCol(row.Index, myTag, sheetview.Cells[row.Index, (int)eMainGridCol.CbFirmWareFile].CellType as FarPoint.Win.Spread.CellType.ComboBoxCellType);
                            }
                        }
                        catch
                        {
                            // A failing row starts the timer again. m_changeTime has already
                            // passed, so the next tick retries the whole pass.
                            m_ComboBoxListUpdateTimer.Enabled = true;
                        }
                        // This runs inside the row loop, so it runs once per row, including rows
                        // that failed.
                        m_Devices_SetStatusText(this, new clDevicesHelper.SetStatusTextEventArgs(Resources.TxtFinish));

                        if (bool.Equals(true, biWrite.Enabled))
                        {
                            Cursor.Current = Cursors.Default;
                            Application.UseWaitCursor = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is called on a file watcher change. It locks the firmware columns and arms the
        /// debounce timer. The rebuild itself happens in m_ComboBoxListUpdateTimer_Elapsed.
        /// </summary>
        private void setUpGridComboBoxFromFileWatcher()
        {
            FarPoint.Win.Spread.SheetView sheetview = m_Grid.ActiveSheet;
            // During a write, the cells are not locked and only the timer is started. The elapsed
            // handler then keeps postponing until writing is enabled again.
            if (bool.Equals(true, biWrite.Enabled))
            {
                Application.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;

                SetStatusText(Resources.TxtFilesHaveChanged_DirectoryIsAnalyzedPleaseWait);

                // wait for other exceptions because of changes
                Application.DoEvents();

                foreach (FarPoint.Win.Spread.Row row in sheetview.Rows)
                {
                    try
                    {
                        // The firmware cells stay locked until m_ComboBoxListUpdateTimer_Elapsed unlocks them after the
                        // rebuild.
                        sheetview.Cells[row.Index, (int)eMainGridCol.ChkFirmWare].Locked = true;
                        sheetview.Cells[row.Index, (int)eMainGridCol.CbFirmWareFile].Locked = true;
                    }
                    catch
                    {
                        // A failure while locking still starts the timer, so the rebuild and
                        // unlock happen later.
                        m_ComboBoxListUpdateTimer.Enabled = true;
                    }
                }
            }
            // callback timer aktiv
            if (!m_ComboBoxListUpdateTimer.Enabled)
            {
                // Starts the timer only if it was stopped. An already running timer just gets the
                // later change time below.
                m_ComboBoxListUpdateTimer.Enabled = true;
                m_changeTime = DateTime.MinValue;
            }
            // Every call pushes the rebuild 2 seconds past this change, which gives the debounce
            // in m_ComboBoxListUpdateTimer_Elapsed.
            m_changeTime = DateTime.Now + new TimeSpan(0, 0, 2);

            Application.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Callback caused by button clicken on tab Stop.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void ribbonTabItem1_CheckedChanged(object sender, EventArgs e)
        {
            // Kill all connections when clicking tab stop
            if (!(sender as ButtonItem as RibbonTabItem).Checked)
            {
                // Only unchecking the tab disconnects; checking it does nothing here.
                m_Devices.Disconnect();
            }
        }

        /// <summary>
        /// Raise click as if menu item was clicked.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void biFileMenu_DoubleClick(object sender, EventArgs e)
        {
            BaseItem mybaseitem = sender as BaseItem;
            if (mybaseitem == null) return;
            // Only BaseItem senders are handled; any other sender is ignored.
            RaiseClickOnBoldItem(mybaseitem);
        }

        /// <summary>
        /// Close application.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void biExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Set UI ganguage.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void biLanguage_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while any parent item is disabled.
            if (IsOneParentDisabled(sender)) return;

            ButtonItem myButton = sender as ButtonItem;

            if (myButton == null) return;
            // The Tag must be null or a string. Choosing the culture that is already active
            // returns early, so the controls are not rebuilt and no rescan runs.
            if (myButton.Tag != null && !(myButton.Tag is string)) return;
            if (Settings.Default.CultureInfoName == (string)myButton.Tag) return;

            TraceTool.TTrace.Debug.Send("frmMain.biLanguage_Click() - Set CultureInfo in user config to " + (string)(myButton.Tag) + ".");
            Settings.Default.CultureInfoName = (string)myButton.Tag;
            // The culture is stored before the controls are rebuilt and settings are saved, and
            // then the scan button's click is triggered.
            InitControls((string)myButton.Tag);

            SetStatusText();
            initWindowTitle();
            SaveSettings();

            biScan.RaiseClick();
        }

        /// <summary>
        /// Set UI color scheme.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void biColorScheme_Click(object sender, EventArgs e)
        {
            ButtonItem myButton = sender as ButtonItem;
            if (myButton == null) return;
            // The button Tag names the scheme. InitColorSchemeCheck then updates the check marks
            // to match.
            SetColorScheme((string)myButton.Tag);
            InitColorSchemeCheck();
        }

        /// <summary>
        /// Handle status bar resizing.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void statusBar_MouseDown(object sender, MouseEventArgs e)
        {
            Control myControl = sender as Control;
            if (sender == null) return;
            // Resizing starts only when the pointer already shows the diagonal resize cursor,
            // which means it is over the grip area.
            if (myControl.Cursor != Cursors.SizeNWSE) return;
            m_IsStatusBarResizing = true;
            OnResizeBegin(new EventArgs());
        }

        /// <summary>
        /// Handle status bar resizing.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void statusBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender == null) return;
            // m_IsStatusBarResizing pairs the two handlers, so OnResizeEnd follows only an
            // OnResizeBegin from MouseDown.
            if (!m_IsStatusBarResizing) return;
            m_IsStatusBarResizing = false;
            OnResizeEnd(new EventArgs());
        }

        /// <summary>
        /// Raise Trace Tool window. Message is shown if tracing is disabled.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void biShowLog_Click(object sender, EventArgs e)
        {
            if (clTraceToolHelper.isTraceToolStarted())
            {
                TTrace.Show(true);
            }
            else
            {
                CUtil.ShowMsgBox(frmMain_Resources.Logging_is_not_turned_on, Resources.Info__, eMsgBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void m_Grid_ProgressCellClick(object sender, EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheetview = m_Grid.ActiveSheet;

            // The dialog lists the error messages of the active row's module. This is reached
            // through the error status cell that m_FlashFormClosed creates.
            if (sheetview.ActiveRow.Tag.GetType() == typeof(clModulInfo))
            {
                FarPoint.Win.Spread.Row row = sheetview.ActiveRow;
                SELDAVIK.XUpdater.Data.clReply err = (row.Tag as SELDAVIK.XUpdater.Data.clModulInfo).ErrorStatus;
                if (err.Message != null)
                {
                    SELDAVIK.XUpdater.Data.clReply.clReplyMessage[] arr = err.Message.ToArray();
                    frmDialogObjectInfo infobox = new frmDialogObjectInfo(arr);
                    infobox.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Select surroundings line sheet multiple Row.
        /// 
        /// --> For Moves.
        /// </summary>
        /// <param name="sender">Event trigger.</param>
        /// <param name="e">Event arguments.</param>
        private void m_Grid_Model_Selection_Changed(object sender, SheetSelectionModelEventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheetview = m_Grid.ActiveSheet;

            // Ignored for an empty grid or while a flash message window exists, so the buttons
            // cannot change during flashing.
            if (m_Grid.ActiveSheet.RowCount == 0) return;
            if (m_FlashMessage != null) return;
            if (e.Row > -1)
            {
                ShowInfosInPropertyGrid(new CellRange(e.Row, e.Column, 1, 1), sheetview);
            }

            // Thread.Sleep(0) only gives up the rest of the time slice so the wait cursor can be
            // shown.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            System.Threading.Thread.Sleep(0);

            bool isValied = false;
            bool isExportable = false;

            CellRange[] myCellRange;
            // A block selection may hold several ranges; otherwise only the active cell is
            // checked.
            if (sheetview.IsBlockSelected)
            {
                myCellRange = sheetview.GetSelections();
            }
            else
            {
                myCellRange = new CellRange[1];
                myCellRange[0] = new CellRange(sheetview.ActiveRowIndex, sheetview.ActiveColumnIndex, 1, 1);
            }

            foreach (CellRange Range in myCellRange)
            {
                int fromrow = 0;
                int torow = sheetview.RowCount - 1;

                // A negative Range.Row, as with whole-column selections, means every row. For
                // example, a range at row 2 with RowCount 3 checks rows 2 to 4.
                if (Range.Row >= 0)
                {
                    fromrow = Range.Row;
                    torow = Range.Row + Range.RowCount - 1;
                }

                for (int row = fromrow; row <= torow; row++)
                {
                    SELDAVIK.XUpdater.Data.clModulInfo myTag = sheetview.Rows[row].Tag as SELDAVIK.XUpdater.Data.clModulInfo;
                    if (myTag != null)
                    {
                        // enable button only when selected firmware config value are different
                        if (!isValied && myTag.SystemParameters != null && myTag.SystemParameters.getDifferent(myTag.SystemParametersBeforeUpdate).Count > 0)
                        {
                            isValied = true;
                        }
                        // enable Export system-configuration only when System parameters inside
                        isExportable = myTag.SystemParameters != null;
                    }
                }
            }

            if (m_FlashMessage == null)
            {
                ribbonBar2.Visible = true;
            }
            biExportDiff.Enabled = isValied;
            bixExportDiff.Visible = isValied;
            biExport.Enabled = isExportable;

            // A selection of all -1 values means nothing is selected, so reboot is disabled.
            // Otherwise it is enabled only when no flash is in progress.
            if (e.Row == -1 && e.Column == -1 && e.RowCount == -1 && e.ColumnCount == -1)
            {
                btnReboot.Enabled = false;
            }
            else if (m_FlashMessage == null)
            {
                btnReboot.Enabled = true;
            }

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }


        /// <summary>
        /// Callback for module list cell clicked.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments as clicked key, focus, location...</param>
        private void m_Grid_CellClick(object sender, CellClickEventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheetview = e.View.GetSheetView();
            if (sheetview.RowCount == 0) return;
            // Context menus open only for right-clicks on data cells and only when no flash
            // message window exists.
            if (e.Button == MouseButtons.Right && e.RowHeader == false && e.ColumnHeader == false)
            {
                if (m_FlashMessage == null)
                {
                    // Raise MenuItem as PopupContextMenu only on Right click.
                    sheetview = e.View.GetSheetView();

                    // Check to See if any cell in Row is selected. This means we are already Right Clicking on a selected row
                    if (sheetview.IsAnyCellInRowSelected(e.Row) == false)
                        {
                        // If it isn't then Select the row we right clicked on.
                        SetActiveCell(sender as FarPoint.Win.Spread.FpSpread, e.Row, e.Column, true);
                        (sender as FarPoint.Win.Spread.FpSpread).Refresh();
                        }

                    // The clicked column decides which context menu opens; the firmware file
                    // column and other columns get none.
                    switch ((eMainGridCol)e.Column)
                    {
                        case eMainGridCol.Model:
                            SELDAVIK.XUpdater.Data.clModulInfo modul = sheetview.Rows[e.Row].Tag as SELDAVIK.XUpdater.Data.clModulInfo;
                            if (modul != null && modul.SystemParameters != null && modul.SystemParameters.ModuleType != null)
                            {
                                // The module-type selector is offered only for modules reported as
                                // UNKNOWN.
                                if (modul.SystemParameters.ModuleType == clSystemParameters.eModuleType.UNKNOWN.ToString())
                                {
                                    bixSelectModuletype.Visible = true;
                                }
                                else
                                {
                                    bixSelectModuletype.Visible = false;
                                }

                                // The reboot item is shown only when the saved reboot mode is
                                // manual reboot.
                                if (Settings.Default.RebootAfterUpdate.Equals(clOptions.eRebootMode.ManualReboot.ToString()))
                                {
                                    bixRebootDevice.Visible = true;
                                }
                                else
                                {
                                    bixRebootDevice.Visible = false;
                                }
                                if (!string.IsNullOrEmpty(modul.SystemParameters.ModuleName))
                                {
                                    txxModuleName.Tag = modul;
                                    txxModuleName.Text = modul.SystemParameters.ModuleName;

                                    // set TextBox width to size of the text inside to get good alignment.
                                    txxModuleName.Caption = SELDAVIK.Modules.Info.GetLocalizedString("clSystemParameters.ModuleName.DisplayName");
                                    // The name box is sized to the measured text plus four spaces
                                    // of padding, so the caption and value line up in the menu.
                                    Graphics g = txxModuleName.TextBox.CreateGraphics();
                                    Size size = System.Windows.Forms.TextRenderer.MeasureText(g, txxModuleName.Text + "    ", this.Font, txxModuleName.Size, System.Windows.Forms.TextFormatFlags.Default);
                                    txxModuleName.TextBoxWidth = size.Width;

                                    txxModuleName.Stretch = true;
                                    txxModuleName.Visible = true;

                                    // LED flashing is offered only for module types that do not
                                    // contain the QXLDR name.
                                    if (!modul.SystemParameters.ModuleType.Contains(clSystemParameters.eModuleName.QXLDR.ToString()))
                                    {
                                        bixLedFlashing.Visible = true;

                                        // set ledmode settings image
                                        int size2 = 16;
                                        Bitmap tempAsBitmap = new Bitmap(size2, size2);
                                        Bitmap source = new Bitmap(16, 16);
                                        // Parses the saved LedMode name into the enum. A mode
                                        // other than the three listed leaves an empty 16x16 source
                                        // image.
                                        QXFramework.eLedMode index = (QXFramework.eLedMode)Enum.Parse(typeof(QXFramework.eLedMode), Settings.Default.LedMode);
                                        switch (index)
                                        {
                                            case QXFramework.eLedMode.Blink_Red:
                                                source = new Bitmap(SELDAVIK.XUpdater.Properties.Resources.bullet_ball_glass_red.ToBitmap());
                                                break;
                                            case QXFramework.eLedMode.Blink_Green:
                                                source = new Bitmap(SELDAVIK.XUpdater.Properties.Resources.bullet_ball_glass_green.ToBitmap());
                                                break;
                                            case QXFramework.eLedMode.Blink_Orange:
                                                source = new Bitmap(SELDAVIK.XUpdater.Properties.Resources.bullet_ball_glass_yellow.ToBitmap());
                                                break;
                                        }
                                        // The resolution is copied only when the source reports
                                        // one, so the scaled image keeps the source DPI.
                                        if (source.HorizontalResolution > 0)   // Mono's bitmaps of icons have no resolution
                                            tempAsBitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                                        using (Graphics g2 = Graphics.FromImage(tempAsBitmap))
                                        {
                                            g2.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                            // Scales the source icon into the 16x16 bitmap used as
                                            // the menu image.
                                            g2.DrawImage(source, new Rectangle(0, 0, size2, size2), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
                                        }
                                        bixLedFlashing.Image = tempAsBitmap;
                                        bixLedFlashing.Text = frmLedFlashing_Resources.Blink_LED;
                                        bixLedFlashing.Tag = modul;
                                    }
                                    else
                                    {
                                        bixLedFlashing.Visible = false;
                                        bixLedFlashing.Tag = null;
                                    }
                                }
                                else
                                {
                                    bixLedFlashing.Visible = false;
                                    bixLedFlashing.Tag = null;
                                    txxModuleName.Tag = null;
                                    txxModuleName.Text = string.Empty;
                                    txxModuleName.Visible = false;
                                }

                                // The menu items carry the module or the click arguments in Tag,
                                // so their handlers know which row was clicked.
                                bixRebootDevice.Tag = modul;
                                bixGetModuleInfo.Displayed = false;
                                bixGetModuleInfo.Tag = e;
                                bixGetModuleInfo.PopupMenu(Control.MousePosition);
                            }
                            else
                            {
                                // Reset Bold Items if not Modeltype has been clicked
                                bixRebootDevice.Tag = null;
                                bixLedFlashing.Tag = null;
                                txxModuleName.Tag = null;
                                txxModuleName.Text = string.Empty;
                            }
                            break;
                        case eMainGridCol.ChkFirmWare:
                            // The select and deselect items get the click arguments so they act on
                            // the clicked cell's context.
                            bixSetCheckContext.Displayed = false;
                            bixSelectMarked.Tag = e;
                            bixDeselectMarked.Tag = e;
                            bixSetCheckContext.PopupMenu(Control.MousePosition);
                            break;
                        case eMainGridCol.CbFirmWareFile:
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // DO NOTHING WHILE FLASHING!
                }
            }
        }
    }

}
