/*
 * Fills and refreshes the module rows of the main spreadsheet grid, and holds the form's status
 * bar, tooltip, config file and help helpers. SetModuleInList grows the active sheet to fit the
 * row. It calls SetImageTextModulInfo for the model, UUID and last-version cells, then
 * setGridFirmwareCol for the firmware file combo box. setGridFirmwareCol gets its choices from
 * GetFirmwareFileChoices and may preselect a file named on the command line. It also adds modules
 * whose firmware is too old to the shared isMessageModuleFileInList text. Each row's Tag keeps its
 * clModulInfo, and the module also holds references to its own progress and checkbox cells. Events
 * from helper threads are passed back to the UI thread with BeginInvoke before any control is
 * touched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Management;
using System.Runtime.InteropServices;

using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

using TraceTool;
using SELDAVIK.Modules;
using SELDAVIK.Modules.Spread;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.Data.Config;
using SELDAVIK.XUpdater.Properties;
using SELDAVIK.XUpdater.XAPI.Network;



using ICSharpCode.SharpZipLib.Zip;

namespace SELDAVIK.XUpdater.GUI
{
    public partial class frmMain : Office2007RibbonForm
    {
        #region Subclasses 
        /// <summary>
        /// Color schemes of the form
        /// </summary>
        internal enum eColorScheme
        {
            blue = 0,
            black = 1,
            silver = 2
        }

        /// <summary>
        /// Tag parameter
        /// </summary>
        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eMainGridCol>))]
        public enum eMainGridCol
        {
            Model = 0,
            UUID = 1,
            Lastversion = 2,
            ChkFirmWare = 3,
            Firmware = 4,
            /// <summary>
            /// Same value as Firmware: column 4 holds the firmware file combo box, so both names
            /// address one column.
            /// </summary>
            CbFirmWareFile = Firmware,
            Progress = 5,
            /// <summary>
            /// Same value as Progress: column 5 shows either the progress value or, for modules
            /// that must be updated by hand, a static status text set in setGridFirmwareCol.
            /// </summary>
            Status = Progress,
            /// <summary>
            /// Counts the six distinct columns 0 to 5; the alias entries add no columns.
            /// </summary>
            ColCount = 6
        }
        #endregion Subclasses 

        #region Public Methods (3) 

        private static string rebootStr = "reboot";
        void SetModuleInList(int row, clModulInfo mi)
        {
            #region set properties

            // Grows the sheet so the row index exists, e.g. row 3 with RowCount 2 gives RowCount
            // 4; it never shrinks the sheet.
            if (m_Grid.ActiveSheet.RowCount < row + 1) m_Grid.ActiveSheet.RowCount = row + 1;
            SheetView sv = m_Grid.ActiveSheet;
            // Warnings raised by the module are shown through mi_SetWarningText, which calls
            // ShowAlert.
            mi.SetWarningText += new clModulInfo.SetWarningTextEventHandler(mi_SetWarningText);

            SetImageTextModulInfo(row, mi, sv);

            // Starts unchecked; setGridFirmwareCol checks it when a command-line firmware file
            // matches this module.
            sv.Cells[row, (int)eMainGridCol.ChkFirmWare].Value = false;

            // Runs after SetImageTextModulInfo, so it overrides any range lock that call set on
            // this cell; setGridFirmwareCol may lock it again.
            sv.Cells[row, (int)eMainGridCol.Firmware].Locked = false;
            sv.Cells[row, (int)eMainGridCol.Progress].Value = 0;
            // The module keeps references to its own progress and checkbox cells, so it can write
            // to them directly during an update.
            mi.ProgressValue = sv.Cells[row, (int)eMainGridCol.Progress];
            mi.CheckBox = sv.Cells[row, (int)eMainGridCol.ChkFirmWare];
            mi.imglLines = imglLines;
            FarPoint.Win.Spread.CellType.ComboBoxCellType ct = new FarPoint.Win.Spread.CellType.ComboBoxCellType();
            // A new combo cell type per row, so each row can hold its own item list;
            // setGridFirmwareCol assigns it to this row's firmware cell.
            setGridFirmwareCol(row, mi, ct);
            // Later code gets the module back from the grid row through this Tag.
            sv.Rows[row].Tag = mi;
            #endregion

            #region debug info
            if (mi.SystemParameters != null)
            {
                // UUID formatted as 12 uppercase hex digits, e.g. 0x1A2B gives 000000001A2B.
                TTrace.Debug.SendValue(String.Format("System [{0}]", mi.UUID.ToString("X12")), mi.SystemParameters);
            }
            #endregion
        }

        private void setGridFirmwareCol(int row, clModulInfo mi, FarPoint.Win.Spread.CellType.ComboBoxCellType ct)
        {
            if (mi == null || ct == null)
            {
                return;
            }
            bool isSelectionFoundByCommandLine = false;
            SheetView sv = m_Grid.ActiveSheet;
            // The current cell value is read first, so a file chosen earlier survives when the row
            // is filled again.
            string selectedFileName = (sv.Cells[row, (int)eMainGridCol.Firmware].Value as string);
            // for fw 2.21.61+ (1940) add a combobox to choose the update file
            if (mi.SystemParameters != null && !mi.SystemParameters.isFirmwareNotUpdatableVersion())
            {
                ct.Editable = false;
                // The keys are the selectable file names; they are compared with command-line
                // names that have their extension removed.
                Hashtable fileList = mi.AvailableFileList; // List of all files on download service
                List<string> availableFilesList = GetFirmwareFileChoices(fileList);
                ct.Clear();
                ct.Items = availableFilesList.ToArray();

                #region command line FirmwareZipFile given
                if (!string.IsNullOrEmpty(CUtil.CommandLineArgs.FirmwareZipFile))
                {
                    // Semicolon-separated list; the first entry whose name without extension is a
                    // key wins, e.g. "a.zip;b.zip" selects "b" when only "b" is a key.
                    string[] fwFileNames = CUtil.CommandLineArgs.FirmwareZipFile.Split(';');
                    for (int i = 0; i < fwFileNames.Length; i++)
                    {
                        // select the firmware file which is on the list
                        int extenstionStart = fwFileNames[i].LastIndexOf('.');
                        // A name without a dot is used whole; with several dots only the last one
                        // starts the extension, so "fw.2.zip" becomes "fw.2".
                        if (extenstionStart < 0)
                        {
                            extenstionStart = fwFileNames[i].Length;
                        }
                        string fileName = fwFileNames[i].Substring(0, extenstionStart);
                        if (fileList.Contains(fileName))
                        {
                            selectedFileName = fileName;
                            SetCheckBoxValue(sv, row, (int)eMainGridCol.ChkFirmWare, true);
                            isSelectionFoundByCommandLine = true;
                            break;
                        }
                    }
                }
                #endregion

                sv.Cells[row, (int)eMainGridCol.Firmware].CellType = ct;
                // && binds tighter than ||, so the value resets to item 0 when nothing is selected
                // yet, when the old value is neither a key nor the placeholder, or when the list
                // holds only the no-file entry.
                if (selectedFileName == null || 
                    !fileList.Contains(selectedFileName) && selectedFileName != frmMain_Resources.cbTxtPleaseChoose ||
                    ct.Items.Length == 1)
                {
                    sv.Cells[row, (int)eMainGridCol.Firmware].Value = availableFilesList[0].ToString();
                }
                else
                {
                    sv.Cells[row, (int)eMainGridCol.Firmware].Value = selectedFileName;
                }

                // Exactly one item only happens when there are no files, because
                // GetFirmwareFileChoices otherwise returns the placeholder plus at least one key;
                // both cells are then locked.
                sv.Cells[row, (int)eMainGridCol.Firmware].Locked = ct.Items.Length == 1;
                sv.Cells[row, (int)eMainGridCol.ChkFirmWare].Locked = ct.Items.Length == 1;

                // for versions older than 1940 it is not possible to update
                if (mi.SystemParameters.isFirmwareTerrorUpdatableVersion() != null)
                {
                    // The progress cell becomes read-only text, so it shows the upload message
                    // instead of a progress value.
                    TextCellType textct = new TextCellType();
                    textct.Static = true;
                    sv.Cells[row, (int)eMainGridCol.Progress].CellType = textct;
                    // e.g. by FW 2.21.60 : [2.21.64.0] is for FW 3.0  1940
                    string majorString = "x";
                    if (mi.SystemParameters.Platform.Version != null)
                    {
                        majorString = mi.SystemParameters.Platform.Version.Major.ToString();
                    }
                    sv.Cells[row, (int)eMainGridCol.Progress].Value = String.Format(Resources.PleaseUploadTheLatestVersionOfTheFirmware_x_, majorString + ".21.64.0");
                    // select old modules for warning and disabled update download if not automatically update
                    if (!isSelectionFoundByCommandLine && !CUtil.CommandLineArgs.AutoStart)
                    {
                        // Entries are separated by "<br/>", and the number of '<' pieces limits
                        // the list. Ten entries fit. The eleventh call adds a separator and
                        // "...<br/>...". Later calls add nothing, because the piece count stays
                        // above ten and the LastIndexOf check finds the marker.
                        if (!String.IsNullOrEmpty(isMessageModuleFileInList))
                        {
                            if (isMessageModuleFileInList.Split('<').Length <= 10)
                            {
                                isMessageModuleFileInList += "<br/>";
                            }
                        }
                        if (isMessageModuleFileInList.Split('<').Length <= 10)
                        {
                            isMessageModuleFileInList += String.Format("{0}-{1}", mi.HEX_UUID, mi.SystemParameters.ModuleName);
                        }
                        else
                        {
                            if (isMessageModuleFileInList.LastIndexOf("<br/>...") == -1)
                            {
                                isMessageModuleFileInList += "...<br/>...";
                            }
                        }
                    }
                }
            }
        }

        private void SetImageTextModulInfo(int row, clModulInfo mi, SheetView sv)
        {
            if (mi.SystemParameters != null)
            {
                string headerText;
                Image img;
                string[] strSplit = mi.SystemParameters.ModuleType.Split('_');
                // A module type with exactly two underscore parts that contains the QXLDR name is
                // shown as a loader, with a red model cell and an exclamation mark.
                if (strSplit.Length == 2 && mi.SystemParameters.ModuleType.Contains(clSystemParameters.eModuleName.QXLDR.ToString()))
                {
                    headerText = String.Format("{0}: {1}!", mi.SystemParameters.ModuleType, mi.SystemParameters.ModuleName);
                    img = imglSystem.Images[mi.imageKey];
                    sv.Cells[row, (int)eMainGridCol.Model].BackColor = Color.Red;
                }
                else if (mi.SystemParameters.ModuleType == clSystemParameters.eModuleType.UNACHIEVABLE.ToString())
                {
                    headerText = CUtil.GetLocalizedEnumText(clSystemParameters.eModuleType.UNACHIEVABLE);
                    img = imglSystem.Images[mi.imageKey];
                    sv.Cells[row, (int)eMainGridCol.Model].BackColor = Color.LightPink;
                }
                else
                {
                    headerText = String.Format("{0}: {1}", mi.SystemParameters.ModuleType, mi.SystemParameters.ModuleName);
                    img = imglSystem.Images[mi.imageKey];
                    // Copies the normal background from the Lastversion cell, which clears red or
                    // pink left in the cell by an earlier module in the same row.
                    sv.Cells[row, (int)eMainGridCol.Model].BackColor = sv.Cells[row, (int)eMainGridCol.Lastversion].BackColor;
                }

                // The image cell
                ImageText cImage = new ImageText(img, headerText);
                sv.Cells[row, (int)eMainGridCol.Model].Value = cImage;

                // The UUID cell
                sv.Cells[row, (int)eMainGridCol.UUID].Value = mi.HEX_UUID;

                string firmWareString = String.Empty;
                if (mi.SystemParameters.Platform != null)
                {
                    // Without Platform, firmWareString stays empty, the last-version cell is blank
                    // and the row lock is left as it was.
                    firmWareString = String.Format("{0}", mi.SystemParameters.Platform.FirmwareVersion);
                    // select module's cell which not updatable due to the actual firmware version is too old
                    if (mi.SystemParameters.isFirmwareNotUpdatableVersion())
                    {
                        // Locks the whole row range Model to Progress when the firmware cannot be
                        // updated; the else branch unlocks it again for reused rows.
                        sv.Cells[row, (int)eMainGridCol.Model, row, (int)eMainGridCol.Progress].Locked = true;
                    }
                    else
                    {
                        sv.Cells[row, (int)eMainGridCol.Model, row, (int)eMainGridCol.Progress].Locked = false;
                    }
                }

                // The Firmware cell
                sv.Cells[row, (int)eMainGridCol.Lastversion].Value = String.Format("{0}", firmWareString);
            }
        }
        #endregion Public Methods 

        #region Private Methods (16) 

        /// <summary>
        /// Returns the table's keys sorted and then reversed, i.e. descending, with the placeholder
        /// first: keys a, c, b give placeholder, c, b, a. An empty table gives only the no-file
        /// text.
        /// </summary>
        private static List<string> GetFirmwareFileChoices(Hashtable t)
        {
            List<string> lst = new List<string>();

            if (t.Count > 0)
            {
                IDictionaryEnumerator dict = t.GetEnumerator();
                while (dict.MoveNext())
                {
                    lst.Add(dict.Key.ToString());
                }
                lst.Sort();
                lst.Reverse();
                lst.Insert(0, frmMain_Resources.cbTxtPleaseChoose);
            }
            else
            {
                lst.Add(frmMain_Resources.cbTxtNoFile);
            }
            return lst;
        }

        /// <summary>
        /// Returns a width to set cell editor width to match entire space of grid
        /// From http://www.codeproject.com/KB/vb/SpreadNetColumnWidth.aspx
        /// </summary>
        /// <returns>The width available</returns>
        private float GetAlignedColumnWidth(FpSpread grid, SheetView sheetView, int colIndex)
        {
            // Starts at 1 and adds each visible row-header and data column width plus 1 for its
            // border. The target column adds only 1. The total is then subtracted from the grid's
            // width.
            float gridWidth = 1;

            foreach (Column  c in sheetView.RowHeader.Columns)
            {
                if (c.Visible)
                {
                    gridWidth += c.Width + 1;
                }
            }

            foreach (Column c in sheetView.Columns)
            {
                if (c.Visible)
                {
                    // The extra width of 1 pixel for the column under consideration
                    // is required because the end of editor is 1 pixel short of the 
                    // border of spread sheet
                    if (c.Index != colIndex)
                    {
                        // Add width and border width
                        gridWidth += c.Width + 1;
                    }
                    else
                    {
                        gridWidth += 1;
                    }
                }
            }

            // get trimmed width to give editor a bit of aroom to breathe
            gridWidth = ((Control)grid).Width - gridWidth + 1 - grid.VerticalScrollBarWidth;

            // Never returns less than 10, even when other columns fill the grid.
            if (gridWidth < 10) gridWidth = 10;

            return gridWidth;
        }

        /// <summary>
        /// Depth-first search of the direct sub-items that goes down only into ItemContainers. It
        /// clicks the first bold ButtonItem found and returns true, or false if none is found.
        /// </summary>
        bool RaiseClickOnBoldItem(BaseItem item)
        {
            foreach (BaseItem subItem in item.SubItems)
            {
                // Only fire event for the bold menu item
                if (subItem is ButtonItem)
                {
                    if ((subItem as ButtonItem).FontBold)
                    {
                        (subItem as ButtonItem).RaiseClick();
                        return true;
                    }
                }
                else if (subItem is ItemContainer)
                {
                    if (RaiseClickOnBoldItem(subItem))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void SetSuperTooltipInfo(DevComponents.DotNetBar.BaseItem item, string headerText, string bodyText, string footerText, Image image)
        {
            SuperTooltipInfo info = new SuperTooltipInfo();
            // Header and footer are hidden only for exactly String.Empty; a null text still counts
            // as visible.
            info.HeaderVisible = headerText != String.Empty;
            if (info.HeaderVisible)
            {
                info.HeaderText = headerText;
            }
            info.BodyText = bodyText;
            info.BodyImage = image;
            info.FooterVisible = footerText != String.Empty;
            if (info.FooterVisible)
            {
                info.FooterText = footerText;
            }
            superTooltip1.SetSuperTooltip(item, info);
        }

        /// <summary>
        /// Fields follow the order of the Win32 WINDOWPOS structure: window handles, position, size
        /// and flags.
        /// </summary>
        public struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public int flags;
        }

        #region Config file methods
        private void ReadConfigFile()
        {
            string localUpdateConfigFile = CUtil.GetAppPath();
            // The setting is appended directly to the application path, with no separator added.
            localUpdateConfigFile += Settings.Default.UpdateConfigFile;

            if (!File.Exists(localUpdateConfigFile))
            {
                DisplayErrorMessageAndClose(localUpdateConfigFile);
                return;
            }
            // file now exists
            FileStream f = File.OpenRead(localUpdateConfigFile);
            // Reads the whole file into one buffer sized from the stream length before parsing.
            byte[] data = new byte[f.Length];
            f.Read(data, 0, data.Length);
            f.Close();
            
            // A null result means the XML could not be parsed; it is handled like a missing file.
            m_ConfigXFile = xmlParse<clUpdateFile>.Parse(data);
            if (m_ConfigXFile == null)
            {
                DisplayErrorMessageAndClose(localUpdateConfigFile);
                return;
            }
        }

        private void DisplayErrorMessageAndClose(string appPath)
        {
            TTrace.Error.Send(String.Format("No {0} file found!", appPath));
            CUtil.ShowMsgBox(appPath, "No config file found!", eMsgBoxButtons.OK, MessageBoxIcon.Error);
            // Closes the main form, so a missing or unreadable config file ends the session after
            // the message box.
            this.Close();
        }
        #endregion
        #region Statusbar
        /// <summary>
        /// Clear the status bar
        /// </summary>
        public void SetStatusText()
        {
            SetStatusText(string.Empty);
        }

        /// <summary>
        /// Set the status bar text
        /// </summary>
        /// <param name="text">Label text</param>
        public void SetStatusText(string text)
        {
            statusLabel.Text = text;
            // Refresh repaints right away, so the text appears even while the UI thread goes on
            // with other work.
            statusBar1.Refresh();
        }

        private void mi_SetWarningText(object sender, clModulInfo.SetStatusTextEventArgs e)
        {
            ShowAlert(e.Text);
        }
        #endregion

        /// <summary>
        /// recursive test if any given object or one of it's parents is disabled
        /// </summary>
        /// <param name="sender">the object to test</param>
        /// <returns>true if the object or one of its parents is disabled</returns>
        private bool IsOneParentDisabled(object sender)
        {
            // Check if the object has no parent
            if (sender == null)
            {
                // Item is enabled because of its parents state
                return false;
            }

            // Check if item is enabled
            bool isParentDisabled = false;
            // Looks up the property by name through reflection, so any object type works; an
            // object without an Enabled property counts as enabled, and its parents are not
            // checked.
            PropertyInfo pi = sender.GetType().GetProperty("Enabled");
            if (pi != null)
            {
                isParentDisabled = !((bool)pi.GetValue(sender, null));
                // item has parent - check if anybody is disabled
                if (!isParentDisabled)
                {
                    // Walks up through Parent until a disabled object is found or the parent is
                    // null.
                    pi = sender.GetType().GetProperty("Parent");
                    if (pi != null)
                    {
                        //recursion - Item has parent
                        isParentDisabled = IsOneParentDisabled(pi.GetValue(sender, null));
                    }
                }
            }
            return isParentDisabled;
        }

        /// <summary>
        /// Set the text for the connection status bar
        /// The event is a helper helper thread which invokes the UI thread
        /// </summary>
        /// <param name="sender">QuantumXDevices class</param>
        /// <param name="e">The Text</param>
        private void m_Devices_SetStatusText(object sender, clDevicesHelper.SetStatusTextEventArgs e)
        {
            if (e != null)
            {
                if (this.InvokeRequired)
                {
                    // Posts the same handler to the UI thread and returns at once; on that second
                    // call InvokeRequired is false and the label is updated.
                    this.BeginInvoke(new clDevicesHelper.SetStatusTextEventHandler(m_Devices_SetStatusText), new object[] { sender, e });
                    return;
                }
                statusLabel.Text = e.Text;
                // Set the status bar text
                statusBar1.Refresh();
            }
        }

        /// <summary>
        /// Set the connection mode and status
        /// The event is a helper helper thread which invokes the UI thread
        /// </summary>
        /// <param name="sender">QuantumXDevices class</param>
        /// <param name="e">The Text</param>
        private void m_Devices_ConnectionStateChanged(object sender, clDevicesHelper.ConnectionStateChangedEventArgs e)
        {
            if (e != null)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new clDevicesHelper.ConnectionStateChangedEventHandler(this.m_Devices_ConnectionStateChanged), new object[] { sender, e });
                    return;
                }
                // Set the ConnectionItem
                ButtonItem item = ConnectionItem;
                // The image is looked up by the state's name as key; a state without a matching
                // image gives index -1.
                item.ImageIndex = imglStatus.Images.IndexOfKey(e.ConnectionState.ToString());
                item.Tooltip = e.ConnectionState.ToString();
                // The Tag keeps the state value itself, not its text.
                item.Tag = e.ConnectionState;
                statusBar1.Refresh();
            }
        }

        private void biHelpMenu_Click(object sender, EventArgs e)
        {
            // Switches the working directory back to the startup folder before opening help, so a
            // relative help file path resolves from there.
            if (!Environment.CurrentDirectory.Equals(Application.StartupPath))
            {
                Environment.CurrentDirectory = Application.StartupPath;
            }
            Help.ShowHelp(this, m_HelpFile, HelpNavigator.TableOfContents);
        }
        #endregion
    }
}
