/*
 * Builds and drives the main module grid of the updater window. InitMainSheetView lays out six
 * columns: image-text, two text, checkbox, combo and progress. It then leaves the sheet empty, and
 * later rows carry their clModulInfo in Row.Tag. The handlers read that Tag to show error replies,
 * rename a module on the device, rebuild modules of unknown type, or export system parameters and
 * their pre-update differences into a folder the user picks. Ticks routed through SetCheckBoxValue
 * re-scan the checkbox column, so biWrite is enabled only while some box is ticked. The property
 * grid writes back every edited value, so edits made there do not stick.
 */
namespace SELDAVIK.XUpdater.GUI
{
    using SELDAVIK.Modules;
    using SELDAVIK.Modules.Renderer;
    using SELDAVIK.Modules.Spread;
    using SELDAVIK.Modules.Trace;
    using SELDAVIK.Modules.Utilities;
    using SELDAVIK.QX.Firmware.XAPI;
    using SELDAVIK.Runtimes;
    using SELDAVIK.XUpdater;
    using SELDAVIK.XUpdater.Data;
    using SELDAVIK.XUpdater.Data.Config;
    using SELDAVIK.XUpdater.Properties;
    using SELDAVIK.XUpdater.XAPI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Rendering;
    using FarPoint.Win;
    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.CellType;
    using FarPoint.Win.Spread.Model;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.Remoting.Contexts;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using static SELDAVIK.XUpdater.Data.clSystemParameters;




    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region Private Methods

#region Define Layout MainView

        /// <summary>
        /// Rebuilds the sheet from scratch inside BeginInit/EndInit, so the layout changes are
        /// applied as one batch. Reset discards any earlier layout, rows and styles, so calling
        /// this again yields the same empty six-column grid.
        /// </summary>
        private void InitMainSheetView(SheetView sheetView)
        {
            sheetView.BeginInit();
            sheetView.Reset();

            sheetView.ReferenceStyle = ReferenceStyle.R1C1;
            sheetView.ColumnCount = 6;
            // A temporary single row exists only so Rows[0].Height can be read below; it is
            // cleared and removed again before EndInit.
            sheetView.RowCount = 1;
            sheetView.RowHeaderAutoText = HeaderAutoText.Blank;
            // Making the row-header column as wide as a default row is high gives square
            // row-header cells.
            sheetView.RowHeader.Columns[0].Width = sheetView.Rows[0].Height;

            sheetView.SelectionPolicy = SelectionPolicy.MultiRange;
            sheetView.SelectionUnit = SelectionUnit.Cell;
            sheetView.SelectionStyle = SelectionStyles.SelectionColors;
            sheetView.SelectionBackColor = Color.LightYellow;
            sheetView.SelectionForeColor = Color.Black;

            // Merging is switched off on both the sheet and its axis models, and again per column
            // below, so adjacent equal values are never drawn as one cell.
            sheetView.SetRowMerge(-1, MergePolicy.None);
            sheetView.SetColumnMerge(-1, MergePolicy.None);
            sheetView.Models.ColumnAxis.SetMergePolicy(-1, MergePolicy.None);
            sheetView.Models.RowAxis.SetMergePolicy(-1, MergePolicy.None);

            SELDAVIKHeaderRenderer mainHeaderRend = new SELDAVIKHeaderRenderer();
            // A second renderer draws text bottom-to-top and top-aligned; it is assigned only to
            // the checkbox column header, which is far too narrow for horizontal text.
            SELDAVIKHeaderRenderer headerRenderCheck = new SELDAVIKHeaderRenderer() { TextOrientation=TextOrientation.VerticalDownUp, ButtonTextAlign=ButtonTextAlign.Top }; 
            sheetView.ColumnHeader.DefaultStyle.Renderer = mainHeaderRend;
            sheetView.RowHeader.DefaultStyle.Renderer = mainHeaderRend;
            sheetView.SheetCornerStyle.Renderer = mainHeaderRend;
            List<Single> liWidths = new List<Single>();
            // Column widths come from a semicolon-separated user setting, and each entry must
            // convert with Convert.ToSingle under the current culture. The list is indexed by the
            // grid-column enum values, including positions whose width is later overridden.
            liWidths.AddRange(Array.ConvertAll(Settings.Default.frmMainGridColumnWidths.Split(';'),
                (string s) => { return Convert.ToSingle(s); }));

            // With fewer than six entries, the first width is duplicated once at the front,
            // shifting the rest up by one. For example, "80;200;90;150;100" becomes 80, 80, 200,
            // 90, 150, 100.
            if (liWidths.Count < 6)
            {
                liWidths.Insert(0, liWidths[0]);
            }



            Cell headerCell;



            // Column[0]: Model
            {
                Column col = sheetView.Columns[(int)eMainGridCol.Model];
                headerCell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Model];
                headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
                headerCell.VerticalAlignment = CellVerticalAlignment.Center;
                headerCell.Value = eMainGridCol.Model.GetLocalizedEnumText();

                ImageTextCellType icon = new ImageTextCellType();
                col.CellType = icon;

                col.VerticalAlignment = CellVerticalAlignment.Center;
                col.Width = liWidths[(int)eMainGridCol.Model];
                col.MergePolicy = MergePolicy.None;
            }

            // Column[1]: UUID
            {
                Column col = sheetView.Columns[(int)eMainGridCol.UUID];
                headerCell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.UUID];
                headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
                headerCell.VerticalAlignment = CellVerticalAlignment.Center;
                headerCell.Value = eMainGridCol.UUID.GetLocalizedEnumText();

                TextCellType text = new TextCellType();
                col.CellType = text;

                col.VerticalAlignment = CellVerticalAlignment.Center;
                col.Width = liWidths[(int)eMainGridCol.UUID];
                col.MergePolicy = MergePolicy.None;
            }

            // Column[2]: Lastversion
            {
                Column col = sheetView.Columns[(int)eMainGridCol.Lastversion];
                headerCell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Lastversion];
                headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
                headerCell.VerticalAlignment = CellVerticalAlignment.Center;
                headerCell.Value = eMainGridCol.Lastversion.GetLocalizedEnumText();

                TextCellType text = new TextCellType();
                col.CellType = text;

                col.VerticalAlignment = CellVerticalAlignment.Center;
                col.Width = liWidths[(int)eMainGridCol.Lastversion];
                col.MergePolicy = MergePolicy.None;
            }

            // Column[3]: ChkFirmWare
            {

                Column col = sheetView.Columns[(int)eMainGridCol.ChkFirmWare];
                headerCell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.ChkFirmWare];
                headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
                headerCell.VerticalAlignment = CellVerticalAlignment.Center;
                headerCell.Value = eMainGridCol.ChkFirmWare.GetLocalizedEnumText();
                // The vertical renderer is set on this header cell only; every other header keeps
                // the default renderer assigned to the whole column header.
                headerCell.Renderer = headerRenderCheck;

                CheckBoxCellType check = new CheckBoxCellType();
                // Two-state checkbox without caption; each of the six state pictures (false/true ×
                // normal, disabled, pressed) comes from resources, so all states look consistent.
                check.ThreeState = false;
                check.Caption = string.Empty;
                check.TextAlign = ButtonTextAlign.Left;
                check.Picture.False = Resources.Checkbox_black_unchecked;
                check.Picture.FalseDisabled = Resources.Checkbox_black_unchecked_gray;
                check.Picture.FalsePressed = Resources.Checkbox_black_unchecked_pressed;
                check.Picture.True = Resources.Checkbox_black_checked;
                check.Picture.TrueDisabled = Resources.Checkbox_black_checked_gray;
                check.Picture.TruePressed = Resources.Checkbox_black_checked_pressed;
                col.CellType = check;

                col.HorizontalAlignment = CellHorizontalAlignment.Center;
                col.VerticalAlignment = CellVerticalAlignment.Center;
                // A fixed 18-pixel width that cannot be resized ignores the stored width list for
                // this column.
                col.Width = 18f;
                col.MergePolicy = MergePolicy.None;
                col.Resizable = false;

                // ComplexBorder takes left, top, right and bottom sides, so only a black left edge
                // is drawn to set the checkbox column apart from the one before it.
                col.Border = new ComplexBorder(new ComplexBorderSide(Color.Black), null, null, null);

            }

            // Column[4]: Firmware
            {
                Column col = sheetView.Columns[(int)eMainGridCol.Firmware];
                headerCell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Firmware];
                headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
                headerCell.VerticalAlignment = CellVerticalAlignment.Center;
                headerCell.Value = eMainGridCol.Firmware.GetLocalizedEnumText();

                ComboBoxCellType combo_Firmwares = new ComboBoxCellType();
                // Editable false limits the combo to choosing one of its listed items instead of
                // typing free text; the column is also marked Locked.
                combo_Firmwares.Editable = false;
                col.CellType = combo_Firmwares;

                col.VerticalAlignment = CellVerticalAlignment.Center;
                col.Width = liWidths[(int)eMainGridCol.Firmware];
                col.MergePolicy = MergePolicy.None;
                col.Locked = true;
            }

            // Column[5]: Progress
            {
                Column col = sheetView.Columns[(int)eMainGridCol.Progress];
                headerCell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Progress];
                headerCell.HorizontalAlignment = CellHorizontalAlignment.Center;
                headerCell.VerticalAlignment = CellVerticalAlignment.Center;
                headerCell.Value = eMainGridCol.Progress.GetLocalizedEnumText();

                // The progress colours are taken from the global DotNetBar renderer, which must be
                // an Office2007Renderer. Otherwise the 'as' cast yields null and the colour
                // lookups throw.
                Office2007Renderer office_renderer = GlobalManager.Renderer as Office2007Renderer;
                TextProgressCellType textProgress = new TextProgressCellType();
                textProgress.ColorBackGround = office_renderer.ColorTable.Menu.FileColumnOneBackground;
                textProgress.ColorBarBorder = office_renderer.ColorTable.Menu.FileColumnTwoBackground;
                textProgress.ColorBarCenter = office_renderer.ColorTable.Menu.FileContainerBorderLight;
                textProgress.GradientStyle = TextProgressCellType.GradientMode.VerticalCenter;
                textProgress.ColorsXP = false;
                // Zero step width and distance draw a continuous bar instead of segmented blocks.
                textProgress.SteepWidth = 0;
                textProgress.SteepDistance = 0;
                // Values are read on a 0 to 100 scale and shown with a percent sign, so a cell
                // value of 45 draws a bar 45% full labelled "45%".
                textProgress.Minimum = 0;
                textProgress.Maximum = 100;
                textProgress.PercentageSignEnabled = true;

                col.CellType = textProgress;

                col.VerticalAlignment = CellVerticalAlignment.Center;
                col.Width = liWidths[(int)eMainGridCol.Progress];
                col.MergePolicy = MergePolicy.None;
                office_renderer = null;
            }



            FarPoint.Win.Spread.Row hRow = sheetView.ColumnHeader.Rows[0];
            // Tripling the column header height leaves room for the bottom-to-top checkbox
            // caption.
            hRow.Height *= 3;


            sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;

            sheetView.RowHeader.Columns.Default.Resizable = false;

            sheetView.SheetCornerStyle.Locked = false;
            // The sheet corner inherits the named "HeaderDefault" style.
            sheetView.SheetCornerStyle.Parent = "HeaderDefault";

            sheetView.SheetName = "Sheet1";
            // R1C1 was only needed during setup; the sheet is switched back to A1 references
            // before use.
            sheetView.ReferenceStyle = ReferenceStyle.A1;
            sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
            // The sheet leaves initialisation with the six columns and no rows.
            sheetView.RowCount = 0;

            // Removing the handler before adding it keeps exactly one subscription, even if the
            // layout is initialised more than once on the same sheet.
            sheetView.Models.Selection.Changed -= new SheetSelectionModelEventHandler(m_Grid_Model_Selection_Changed);
            sheetView.Models.Selection.Changed += new SheetSelectionModelEventHandler(m_Grid_Model_Selection_Changed);

            sheetView.EndInit();
        }
        #endregion





        /// <summary>
        /// Sets one checkbox cell and then re-evaluates the write button. The button's state
        /// depends on every box in the column of m_Grid's active sheet, not only on the cell just
        /// set.
        /// </summary>
        private void SetCheckBoxValue(SheetView sheetView, int row, int column, bool chcked)
        {
            sheetView.Cells[row, column].Value = chcked;
            UpdataCheckBox(row, column, m_Grid);
        }


        /// <summary>
        /// Writes the row module's SystemParameters as an XML file named from UUID, module type,
        /// module name and a timestamp. The row's Tag must hold a clModulInfo; a module without
        /// SystemParameters produces no file.
        /// </summary>
        void SaveSystemParam(SheetView sv, int rowNo,  DirectoryInfo path)
        {
            clModulInfo moduleInfo = sv.Rows[rowNo].Tag as clModulInfo;
            // The null-conditional access turns missing parameters into empty name parts, so a
            // UUID alone yields a name ending in "__".
            string fileName = string.Format("{0}_{1}_{2}", moduleInfo.HEX_UUID, moduleInfo.SystemParameters?.ModuleType, moduleInfo.SystemParameters?.ModuleName);

            // Esonders formatted name
            fileName = fileName.ReplaceAny("^°|<>µ+}{[]²³():,.;/\\*~'#=&%$§\"!", '_');
            // After the character replacements, spaces are dropped and German umlauts, ß and € are
            // spelled out in ASCII. For example, module name "Pumpe Süd" ends up as "PumpeSued".
            fileName = fileName.Replace(" ", "");
            fileName = fileName.Replace("Ö", "OE");
            fileName = fileName.Replace("Ü", "UE");
            fileName = fileName.Replace("ö", "oe");
            fileName = fileName.Replace("ü", "ue");
            fileName = fileName.Replace("Ä", "AE");
            fileName = fileName.Replace("ä", "ae");
            fileName = fileName.Replace("ß", "ss");
            fileName = fileName.Replace("€", "Euro");

            // The underscore separates the name from the timestamp, and is added only when the
            // name does not already end with one. For example, an empty module name already leaves
            // a trailing '_'.
            if (!fileName.EndsWith("_"))
                fileName += "_";

            // Second-resolution timestamp; saving the same module twice within one second gives
            // the same name, and FileMode.Create below overwrites the earlier file.
            fileName += DateTime.Now.ToString("yyyyMMdd_HHmmss");

            if (moduleInfo.SystemParameters != null)
            {
                // Serializing with the runtime type rather than the declared type includes the
                // members of whatever concrete parameter class the module holds.
                XmlSerializer s = new XmlSerializer(moduleInfo.SystemParameters.GetType());
                MemoryStream m = new MemoryStream();

                XmlTextWriter writer = new XmlTextWriter(m, Encoding.UTF8);
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace keeps the serializer from adding
                // the xsi and xsd namespace declarations to the root element.
                ns.Add("", "");

                try
                {
                    s.Serialize(writer, moduleInfo.SystemParameters, ns);
                }
                catch { }
                // Closing the writer flushes its buffered XML into the memory stream; ToArray
                // still works on the closed stream.
                writer.Close();

                using (StreamWriter sw = new StreamWriter(new FileStream(Path.Combine(path.FullName, fileName + ".xml"), FileMode.Create)))
                {
                    sw.Write(Encoding.UTF8.GetString(m.ToArray()).Trim().GetNicelyFormattedXmlString());
                    sw.Close();
                }








            }
        }


        /// <summary>
        /// Writes a text report of the parameters that differ between SystemParametersBeforeUpdate
        /// and the current SystemParameters. The file name is built exactly as in SaveSystemParam,
        /// with a .txt extension.
        /// </summary>
        void SaveSystemParamDiffs(SheetView sv, int rowNo, DirectoryInfo path)
        {
            clModulInfo moduleInfo = sv.Rows[rowNo].Tag as clModulInfo;
            string fileName = string.Format("{0}_{1}_{2}", moduleInfo.HEX_UUID, moduleInfo.SystemParameters?.ModuleType, moduleInfo.SystemParameters?.ModuleName);

            // Esonders formatted name
            fileName = fileName.ReplaceAny("^°|<>µ+}{[]²³():,.;/\\*~'#=&%$§\"!", '_');
            fileName = fileName.Replace(" ", "");
            fileName = fileName.Replace("Ö", "OE");
            fileName = fileName.Replace("Ü", "UE");
            fileName = fileName.Replace("ö", "oe");
            fileName = fileName.Replace("ü", "ue");
            fileName = fileName.Replace("Ä", "AE");
            fileName = fileName.Replace("ä", "ae");
            fileName = fileName.Replace("ß", "ss");
            fileName = fileName.Replace("€", "Euro");

            if (!fileName.EndsWith("_"))
                fileName += "_";

            fileName += DateTime.Now.ToString("yyyyMMdd_HHmmss");

            if (moduleInfo.SystemParameters != null)
            {
                // getDifferent returns one entry per changed parameter: the key is a localizable
                // name and the linked list holds its values.
                Dictionary<string, LinkedList<string>> differences = moduleInfo.SystemParameters.getDifferent(moduleInfo.SystemParametersBeforeUpdate);
                // When nothing differs no file is created, so an export can leave fewer files than
                // selected rows.
                if (differences.Count > 0)
                {
                    using (StreamWriter sw = new StreamWriter(new FileStream(Path.Combine(path.FullName, fileName + ".txt"), FileMode.Create)))
                    {
                        sw.WriteLine(fileName);
                        sw.WriteLine("--------------------------------------------------------------------");
                        foreach (KeyValuePair<string, LinkedList<string>> diffEntry in differences)
                        {
                            LinkedList<string> diffValues = diffEntry.Value;
                            sw.WriteLine(Info.GetLocalizedString(diffEntry.Key));
                            // The list's last element is printed as the old value and its first
                            // element as the new one.
                            sw.WriteLine(Resources.txt_old + ": " + diffValues.Last.Value);
                            sw.WriteLine(Resources.txt_new + ": " + diffValues.First.Value);
                            sw.WriteLine("--------------------------------------------------------------------");

                            sw.Flush();
                        }
                        sw.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Enables biWrite exactly while at least one checkbox in the checkbox column of the grid's
        /// active sheet is ticked; the row and column arguments do not take part.
        /// </summary>
        private void UpdataCheckBox(int row, int column, FpSpread grid)
        {
            SheetView sheetView = grid.ActiveSheet;
            if (isCheckedGridBox(sheetView, eMainGridCol.ChkFirmWare))
            {
                biWrite.Enabled = true;
            }
            else
            {
                biWrite.Enabled = false;
            }
        }



        /// <summary>
        /// Returns true at the first row whose cell in the given column holds true, and false for a
        /// sheet with no rows. Each cell checked before a match must hold a bool, because the value
        /// is cast directly.
        /// </summary>
        bool isCheckedGridBox(SheetView sv, frmMain.eMainGridCol eGridCol)
        {
            foreach (FarPoint.Win.Spread.Row r in sv.Rows)
            {
                if ((bool)(sv.Cells[r.Index, (int)eGridCol].Value) == true)
                    return true;
            }
            return false;

        }




        /// <summary>
        /// Opens the options dialog; a null sender makes the handler do nothing. Folder watcher
        /// events stay off while the dialog is open, so firmware file changes are not handled
        /// mid-edit.
        /// </summary>
        private void biPreferences_Click(object sender, EventArgs e)
        {
            frmOptions fo = null;
            if (sender != null)
            {
                SheetView sv = m_Grid.ActiveSheet;
                fo = new frmOptions();

                EnableFolderRaisingEvents(false);
                if (fo.ShowDialog(this) == DialogResult.OK)
                {
                    // Both watchers follow the custom firmware directory only when it exists;
                    // otherwise they keep their previous path.
                    if (Directory.Exists(CUtil.CommandLineArgs.CustomDirForFirmwareFiles))
                    {
                        m_folderWatcherZip.Path = CUtil.CommandLineArgs.CustomDirForFirmwareFiles;
                        m_folderWatcherQxi.Path = CUtil.CommandLineArgs.CustomDirForFirmwareFiles;
                    }




                    Application.UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                    SetStatusText(Resources.TxtPrepared);
                    initWindowTitle();
                    clModulInfo modul;
                    // After the options change, every module row has its tick cleared and its
                    // firmware combo rebuilt by setGridFirmwareCol. Rows whose Tag is not exactly
                    // a clModulInfo are skipped.
                    foreach (FarPoint.Win.Spread.Row r in sv.Rows)
                    {

                        if (r.Tag != null && r.Tag.GetType() == typeof(clModulInfo))
                        {
                            modul = r.Tag as clModulInfo;

                            sv.Cells[r.Index, (int)eMainGridCol.ChkFirmWare].Value = false;

                            setGridFirmwareCol(r.Index, modul, sv.Cells[r.Index, (int)eMainGridCol.Firmware].CellType as ComboBoxCellType);
                        }
                    }
                }

                // This runs whether the dialog was confirmed or cancelled. Watcher events come
                // back only if the custom directory exists, and the cursor and status text are
                // restored in both cases.
                if (Directory.Exists(CUtil.CommandLineArgs.CustomDirForFirmwareFiles))
                    EnableFolderRaisingEvents(true);
                Application.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
                SetStatusText();
            }
        }






        /// <summary>
        /// The popup's parent carries, in its Tag, the CellClickEventArgs of the click that opened
        /// the menu. Its Row picks the module whose collected error replies are listed in a dialog.
        /// </summary>
        private void bixErrorStatus_Click(object sender, EventArgs e)
        {
            SheetView sv = m_Grid.ActiveSheet;
            if (sv.RowCount == 0)
                return;

            PopupItem item = sender as PopupItem;
            int iR = (item.Parent.Tag as CellClickEventArgs).Row;


            if (!sv.Rows[iR].Tag.GetType().Equals(typeof(clModulInfo)))
                return;

            clModulInfo modul = sv.Rows[iR].Tag as clModulInfo;

            clReply replies = modul.ErrorStatus;

            // With no reply messages, no dialog is shown.
            if(replies.Message != null)
            {
                clReply.clReplyMessage[] aliMsgs = replies.Message.ToArray();
                frmDialogObjectInfo fScanInfo = new frmDialogObjectInfo(aliMsgs);
                fScanInfo.ShowDialog();
            }


        }

        /// <summary>
        /// Commits a rename typed in a popup text box when it loses focus. It returns early unless
        /// the box's Tag is a clModulInfo and the text differs from the current module name.
        /// </summary>
        private void txxModuleName_LostFocus(object sender, EventArgs e)
        {
            if (sender == null || sender.GetType() != typeof(TextBoxItem))
                return;

            TextBoxItem item = sender as TextBoxItem;

            if (item.Tag == null || item.Tag.GetType() != typeof(clModulInfo) || item.Text == (item.Tag as clModulInfo).SystemParameters.ModuleName)
                return;

            clModulInfo modul = item.Tag as clModulInfo;

            string section = "System";
            // The new name is XML-escaped and embedded in the XML written to the "System" section.
            string strXML = string.Format("<{0}>{1}</{0}>", "ModuleName", SecurityElement.Escape(item.Text));
            // The local module name is updated whatever the write returns. The row and property
            // grid are refreshed only when the write reports error code 0.
            int iErrorCode = clQXFrameworkUtilites.WriteSysParamSection(modul.UUID, section, strXML);
            modul.SystemParameters.ModuleName = item.Text;
            if (iErrorCode == 0)
            {
                SetModuleInList((item.Parent.Tag as CellClickEventArgs).Row, modul);
                ShowInfosInPropertyGrid(new CellRange((item.Parent.Tag as CellClickEventArgs).Row, (item.Parent.Tag as CellClickEventArgs).Column, 1, 0),
                    m_Grid.ActiveSheet);
            }
        }







        /// <summary>
        /// Acts only on a row whose module has SystemParameters with ModuleType equal to UNKNOWN.
        /// The row's object is replaced by a fresh clModulInfo built from the same UUID, device
        /// type, module info, configuration and announce receiver.
        /// </summary>
        private void bixSelectModuletype_Click(object sender, EventArgs e)
        {

            SheetView sv = m_Grid.ActiveSheet;
            if (sv.RowCount == 0)
                return;

            PopupItem item = sender as PopupItem;
            int iR = (item.Parent.Tag as CellClickEventArgs).Row;


            if (!sv.Rows[iR].Tag.GetType().Equals(typeof(clModulInfo)))
                return;

            if ((sv.Rows[iR].Tag as clModulInfo).SystemParameters == null)
                return;

            if ((sv.Rows[iR].Tag as clModulInfo).SystemParameters.ModuleType != clSystemParameters.eModuleType.UNKNOWN.ToString())
                return;

            clModulInfo modul = sv.Rows[iR].Tag as clModulInfo;
            clModulInfo newmodul = new clModulInfo(modul.UUID, modul.DeviceType, modul.ModuleInfo, m_ConfigXFile, announceReceiver);
            SetModuleInList((item.Parent.Tag as CellClickEventArgs).Row, newmodul);

        }







        /// <summary>
        /// Exports difference reports for the selected rows. The folder is asked for once, on the
        /// first selection range, and cancelling that dialog aborts the whole export. With no
        /// selection, neither a dialog nor a file appears.
        /// </summary>
        private void bixExportDiff_Click(object sender, EventArgs e)
        {


            SheetView sv = m_Grid.ActiveSheet;
            DirectoryInfo dirPath = null;

            if (sender == null || sv.RowCount == 0)
                return;

            CellRange[] aSelRanges = sv.GetSelections();

            for (int c = 0; c < aSelRanges.Length; c++)
            {
                if (dirPath == null)
                {
                    FolderBrowserDialog dlgSearchDir = new FolderBrowserDialog();
                    dlgSearchDir.ShowNewFolderButton = true;
                    dlgSearchDir.Description = bixExportDiff.Text;
                    if (dlgSearchDir.ShowDialog() == DialogResult.OK)
                    {
                        dirPath = new System.IO.DirectoryInfo(dlgSearchDir.SelectedPath);

                        if (!dirPath.Exists)
                            dirPath.Create();
                    }
                    else
                    {
                        return;
                    }
                }


                // A range Row of -1 means whole columns were selected, so every row is exported.
                // Otherwise the range's own rows are used: Row 2 with RowCount 3 exports rows 2, 3
                // and 4. Overlapping ranges export shared rows again.
                if (aSelRanges[c].Row > -1)
                {
                    for (int iSmaller = aSelRanges[c].Row; iSmaller < aSelRanges[c].Row + aSelRanges[c].RowCount; iSmaller++)
                        SaveSystemParamDiffs(sv, iSmaller, dirPath);
                }
                else
                {
                    for (int row = 0; row < sv.RowCount; row++)
                        SaveSystemParamDiffs(sv, row, dirPath);
                }
            }
        }



        /// <summary>
        /// Exports the XML system parameters of the selected rows. It follows the same folder
        /// prompt and range rules as the difference export, but calls SaveSystemParam.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {


            SheetView sv = m_Grid.ActiveSheet;
            DirectoryInfo dirPath = null;

            if (sender == null || sv.RowCount == 0)
                return;

            CellRange[] aSelRanges = sv.GetSelections();

            for (int c = 0; c < aSelRanges.Length; c++)
            {
                if (dirPath== null)
                {
                    FolderBrowserDialog dlgSearchDir = new FolderBrowserDialog();
                    dlgSearchDir.ShowNewFolderButton = true;
                    dlgSearchDir.Description = biExport.Text;
                    if (dlgSearchDir.ShowDialog() == DialogResult.OK)
                    {
                        dirPath = new System.IO.DirectoryInfo(dlgSearchDir.SelectedPath);

                        if (!dirPath.Exists)
                            dirPath.Create();
                    }
                    else
                    {
                        return;
                    }
                }


                // Row -1 stands for whole-column selections and expands to all rows; overlapping
                // ranges export a row more than once, and within one second the later file
                // replaces the earlier.
                if (aSelRanges[c].Row > -1)
                {
                    for (int iSmaller = aSelRanges[c].Row; iSmaller < aSelRanges[c].Row + aSelRanges[c].RowCount; iSmaller++)
                        SaveSystemParam(sv, iSmaller, dirPath);
                }
                else
                {
                    for (int row = 0; row < sv.RowCount; row++)
                        SaveSystemParam(sv, row, dirPath);
                }
            }
        }






        #region Private Event-Methods




        /// <summary>
        /// Colours propertyGrid1 from the given renderer's menu colour table, then sizes the three
        /// buttons to their text. Collapse is placed 8 pixels right of Expand, and the export
        /// button sits 2 pixels inside the grid's right edge.
        /// </summary>
        private void SetProppertyGridColor(PropertyGrid propertyGrid, Office2007Renderer renderer)
        {
            propertyGrid1.BackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            propertyGrid1.HelpBackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            propertyGrid1.ViewBackColor = renderer.ColorTable.Menu.FileColumnOneBackground;
            CUtil.FitControlToText(btnExpandAll);
            CUtil.FitControlToText(btnCollapseAll);
            CUtil.FitControlToText(btnExportInfo);
            btnCollapseAll.Left = btnExpandAll.Left + btnExpandAll.Width + 8;

            btnExportInfo.Left = propertyGrid1.Right - btnExportInfo.Width - 2;
        }

        /// <summary>
        /// Writes the old value back into the edited property, so changes made in the grid are
        /// undone. Nested properties are restored on their parent item's object; top-level ones are
        /// restored on the grid's selected object.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            object o = e.ChangedItem.Parent.Value;
            if (o == null)
                o = (s as PropertyGrid).SelectedObject;

            e.ChangedItem.PropertyDescriptor.SetValue(o, e.OldValue);

            // Refresh redraws the grid so it shows the restored value instead of the typed one.
            propertyGrid1.Refresh();
        }


        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            propertyGrid1.ExpandAllGridItems();
            // Focus goes back to the grid so keyboard navigation continues there after the button
            // click.
            propertyGrid1.Focus();
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            propertyGrid1.CollapseAllGridItems();
            propertyGrid1.Focus();
        }




        #endregion

        /// <summary>
        /// Does nothing on a sheet with no rows, so an active cell is set only when there is a row
        /// to hold it.
        /// </summary>
        private void SetActiveCell(FpSpread grid, int newRow,  int newColumn, bool isNewSelection)
        {
            if (grid.ActiveSheet.RowCount == 0)
                return;

            grid.ActiveSheet.SetActiveCell(newRow, newColumn, isNewSelection);
        }
    }
    #endregion
}
