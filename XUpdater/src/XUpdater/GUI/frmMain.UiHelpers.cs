/*
 * Event handlers and helpers for the main form. Context-menu actions gather the clModulInfo or
 * checkbox cells covered by the grid selections and act on them. The tooltip and help handlers
 * resolve help topics from tooltip text and open the help file. SnapToDesktopBorder rewrites a
 * pending window position so the form sticks to the screen edges. InitControls rebuilds the grid
 * through CreateGrid, then applies the saved color scheme, which recolors the grid through
 * SetGridColor.
 */
using System.ComponentModel;
using System;
using System.Runtime.InteropServices;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.Modules;
using SELDAVIK.XUpdater.Properties;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Media;
using System.Windows.Forms;
using System.Text;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using SELDAVIK.XUpdater;
using TraceTool;
using Application = System.Windows.Forms.Application;
using Padding = System.Windows.Forms.Padding;

namespace SELDAVIK.XUpdater.GUI
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class frmMain : Office2007RibbonForm
	{
    #region context menu events
    /// <summary>
    /// Gathers the clModulInfo tags of the selected rows and lists them in a yes/no question. On
    /// Yes, the whole list goes to ShowFlashMessage with true.
    /// </summary>
    private void btnReboot_Click(object sender, EventArgs e)
		{			
			SheetView Sheet = m_Grid.ActiveSheet;
			if ((object)sender == null) return;
			if (Sheet.RowCount == 0) return;
			
			CellRange[] AllActiveSelections = Sheet.GetSelections();
			List<clModulInfo> rebootedModules = new List<clModulInfo>();

			Cell ActiveCell = Sheet.ActiveCell;
			foreach (CellRange currentActiveSelection in AllActiveSelections)
			{
				// Row and RowCount both -1 mean the selection covers every row. All rows are
				// gathered and the loop ends, so the remaining selections are not visited.
				if ((currentActiveSelection.Row == -1) && (currentActiveSelection.RowCount == -1))
				{
					m_Grid.SuspendLayout();
					foreach (Row currentRow in Sheet.Rows)
					{
						if (currentRow.Tag.GetType().Equals(typeof(clModulInfo)))
						{
								clModulInfo moudlInfo = currentRow.Tag as clModulInfo;
								rebootedModules.Add(moudlInfo);
                        }
					}
					m_Grid.ResumeLayout();
					break;
				}
				else
				{
					{     // jetzt auf activen selections arbeiten

						// Walks rows Row through Row+RowCount-1. For example, Row 3 with RowCount
						// 2 visits rows 3 and 4.
						for (int row = currentActiveSelection.Row; row < currentActiveSelection.Row + currentActiveSelection.RowCount; ++row)
						{
							if (Sheet.Rows[row].Tag.GetType().Equals(typeof(clModulInfo)))
							{
								clModulInfo moudlInfo = Sheet.Rows[row].Tag as clModulInfo;
								rebootedModules.Add(moudlInfo);
                            }
						}
					}
				}
			}

			if (rebootedModules.Count > 0)
			{
				// The singular or plural prompt is chosen by count. Only modules with
				// SystemParameters add a line "[HEX_UUID] ModuleName", but every gathered module
				// is still passed on.
				string question = (rebootedModules.Count == 1 ? frmMain_Resources.IfTheModuleCanBeRestarted : frmMain_Resources.IfTheseModulesAreRestarted) + ":";
				foreach (var rebootedModule in rebootedModules)
				{
					if (rebootedModule.SystemParameters != null)
					{
						question += System.Environment.NewLine + "[" + rebootedModule.HEX_UUID + "] " + rebootedModule.SystemParameters.ModuleName;
					}
				}

				// The button's own text is the dialog title. Any answer other than Yes does
				// nothing.
				if (CUtil.ShowMsgBox(question, btnReboot.Text, eMsgBoxButtons.YesNo) == DialogResult.Yes)
				{

					ShowFlashMessage(rebootedModules, true);

				}
			}
    }


		/// <summary>
		/// Checks the checkbox in one column for every row covered by the current selections.
		/// </summary>
		private void bixSelectMarked_Click(object sender, EventArgs e)
		{
			SheetView Sheet = m_Grid.ActiveSheet;
			if ((object)sender == null) return;
			if (Sheet.RowCount == 0) return;
			int intColIndex;
			Cell ActiveCell = Sheet.ActiveCell;
			CellRange[] AllActiveSelections = Sheet.GetSelections();
			PopupItem item = sender as PopupItem;
			// If the popup item carries the CellClickEventArgs of the click that opened the menu,
			// that click's column is used. Otherwise the active cell's column is used.
			if(item.Tag.GetType() != typeof(FarPoint.Win.Spread.CellClickEventArgs))
				intColIndex = ActiveCell.Column.Index;
			else
				intColIndex = (item.Tag as CellClickEventArgs).Column;
			for (int intSel = 0; intSel < AllActiveSelections.Length; intSel++)
			{
				if (AllActiveSelections[intSel].Row > -1)
				{   // bei komplettem select einer spalte wird row -1 geliefert und es reicht die column
					for (int row = AllActiveSelections[intSel].Row; row < AllActiveSelections[intSel].Row + AllActiveSelections[intSel].RowCount; ++row)
					{
						SetCheckBoxValue(Sheet, row, intColIndex, true);
					}
				}
				else
				{
				    // wurde eine gesamte Spalte selected dann alle aktiven CheckBoxen der Spalte checken
					for (int row = 0; row < Sheet.RowCount; row++)
					{
						SetCheckBoxValue(Sheet, row, intColIndex, true);
					}
				}
			}
		}

			/// <summary>
			/// Same as bixSelectMarked_Click, including column choice and selection handling, but
			/// sets the checkboxes to false.
			/// </summary>
			private void bixDeselectMarked_Click(object sender, EventArgs e)
			{
				SheetView Sheet = m_Grid.ActiveSheet;
				if ((object)sender == null) return;
				if (Sheet.RowCount == 0) return;
				int intColIndex;
				Cell ActiveCell = Sheet.ActiveCell;
				CellRange[] AllActiveSelections = Sheet.GetSelections();
				PopupItem item = sender as PopupItem;
				if(item.Tag.GetType() != typeof(FarPoint.Win.Spread.CellClickEventArgs))
					intColIndex = ActiveCell.Column.Index;
				else
					intColIndex = (item.Tag as CellClickEventArgs).Column;
				for (int intSel = 0; intSel < AllActiveSelections.Length; intSel++)
				{
					if (AllActiveSelections[intSel].Row > -1)
					{   // bei komplettem select einer spalte wird row -1 geliefert und es reicht die column
						for (int row = AllActiveSelections[intSel].Row; row < AllActiveSelections[intSel].Row + AllActiveSelections[intSel].RowCount; ++row)
						{
							SetCheckBoxValue(Sheet, row, intColIndex, false);
						}
					}
					else
					{
				    // wurde eine gesamte Spalte selected dann alle aktiven CheckBoxen der Spalte abwählen
						for (int row = 0; row < Sheet.RowCount; row++)
						{
							SetCheckBoxValue(Sheet, row, intColIndex, false);
						}
					}
				}
			}
        #endregion



        /// <summary>
        /// Answers the scan dialog's request by filling e.PreScanResult from clDevicesHelper for
        /// the given MAC addresses. The wait cursor is shown during the lookup and the number of
        /// results is logged.
        /// </summary>
        void scanForm_GetPreScanResult(object sender, GetPreScanResultEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			e.PreScanResult = clDevicesHelper.GetPreScanResult(e.MacAddresses).ToArray();
			TTrace.Debug.Send("scanForm_GetPreScanResult", string.Format("{0} device found", e.PreScanResult.Length));
		    Cursor.Current = Cursors.Default;
		}

		private void scanForm_GetNetworkAdapters(object sender, clDevicesHelper.GetNetworkAdaptersEventArgs e)
		{
			// Hands the scan dialog the adapters known to m_Devices.
			e.NetworkAdapters = m_Devices.GetNetworkAdapters();
		}



		
		
		#region superTooltip events
		
		void superTooltip2_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
		{
			// no picture for cells
			e.TooltipInfo.BodyImage = null;
		}
		
		/// <summary>
		/// For ribbon buttons, loads header, footer, body and an optional custom size from the
		/// frmMain resources in the current UI culture. The keys are the button name plus
		/// ".SuperTooltip", ".SuperTooltip1", ".SuperTooltip2" and ".SuperTooltip6".
		/// </summary>
		void superTooltip1_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
		{
			ButtonItem myButtonItem = e.Source as ButtonItem;
			// Non-button sources keep the Info image set here. For buttons it is cleared again at
			// the end.
			if (e.TooltipInfo.BodyImage == null)
				e.TooltipInfo.BodyImage = new Bitmap(Resources.Info);
			if (myButtonItem == null)
				return;
			System.Globalization.CultureInfo clientCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
			e.TooltipInfo.HeaderText = resources.GetString(myButtonItem.Name + ".SuperTooltip", clientCulture);
			e.TooltipInfo.FooterText = resources.GetString(myButtonItem.Name + ".SuperTooltip1", clientCulture);
			e.TooltipInfo.BodyText = resources.GetString(myButtonItem.Name + ".SuperTooltip2", clientCulture);
			object customSizeValue = resources.GetObject(myButtonItem.Name + ".SuperTooltip6", clientCulture);
			// The size entry is optional, so a null result leaves CustomSize as it was.
			if (customSizeValue != null)
				e.TooltipInfo.CustomSize = (Size)customSizeValue;
			e.TooltipInfo.BodyImage = null;
		}
		
				
		#endregion
		
		#region help events
		/// <summary>
		/// Handles F1. When superTooltip1 is showing, the first and second quoted strings of its
		/// footer become product and topic. The product string is passed as the link name that
		/// superTooltip1_MarkupLinkClick looks up.
		/// </summary>
		internal void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent) 
		{			
				string product = string.Empty;
				string topic = string.Empty;
				if(superTooltip1.IsTooltipVisible && superTooltip1.SuperTooltipControl != null)
				{
					// Splitting on double quotes puts quoted text at odd indexes. For example, a
					// "P" b "T" gives P at index 1 and T at index 3. At least three quotes are
					// needed to pass the length check.
					string[] value = superTooltip1.SuperTooltipControl.FooterText.Split(new char[] {'"'});
					if(value.Length > 3)
					{
						product = value[1];
						topic = value[3];
					}
				}
				else
				{
					// The scan dialog maps to the help entry keyed by the scan button's name.
					if(sender is frmDialogScan)
					{
						product = biScan.Name;
					}
				}
				superTooltip1_MarkupLinkClick(sender , new MarkupLinkClickEventArgs(product, topic));
				hlpevent.Handled = true;
		}
		/// <summary>
		/// Opens the help file at the topic id stored in m_HelpTopics under e.Name. Names not in
		/// the table open the table of contents.
		/// </summary>
		internal void superTooltip1_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
		{
			// m_HelpFile is checked with File.Exists, so the current directory is reset to the
			// startup folder first.
			if (!Environment.CurrentDirectory.Equals(Application.StartupPath))
				Environment.CurrentDirectory = Application.StartupPath;
			if (!File.Exists(m_HelpFile))
			{
				// The trace message is read with the resource culture set to CUtil.English.
				// Setting Culture back to null makes the dialog text follow the UI culture again.
				frmMain_Resources.Culture = CUtil.English;
				TTrace.Error.Send(frmMain_Resources.Help_file_not_found);
				frmMain_Resources.Culture = null;
				CUtil.ShowMsgBox(frmMain_Resources.Help_file_not_found, frmMain_Resources.Help, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string linkID = e.Name;
			int nodeID = -1;
			if(m_HelpTopics.ContainsKey(linkID))
			{
				// The stored value is unboxed as int and passed to ShowHelp as a string topic id.
				nodeID = (int)m_HelpTopics[linkID];
			}
			if(nodeID == -1)
			{
				Help.ShowHelp(this, m_HelpFile, HelpNavigator.TableOfContents);
			}
			else
			{
				Help.ShowHelp(this, m_HelpFile, HelpNavigator.TopicId, nodeID.ToString());
			}
		}
		#endregion

		private void dockBarInfo_Closing(object sender, BarClosingEventArgs e)
		{
			// Cancels closing the dock bar itself and closes the whole form instead.
			if(e != null) e.Cancel = true;
    		Close();
			
		}

		
		/// <summary>
		/// Keeps at most one alert open by disposing the previous one first. Null or empty text
		/// only closes the old alert.
		/// </summary>
		private void ShowAlert(string text)
		{	// close old alert windows
			if (m_frmAlert != null && !m_frmAlert.IsDisposed)
				m_frmAlert.Dispose();
			if (string.IsNullOrEmpty(text)) return;
			m_frmAlert = null;
			
			m_frmAlert = new frmAlert(clMessage.eMessageType.WARNING, frmAlert.AlertStartPosition.CenterScreen);
            m_frmAlert.Owner = this;
			m_frmAlert.Text = text;

			// A warning beep follows each alert that is shown.
			m_frmAlert.Show(false);
			SystemSounds.Beep.Play();
		}


		
		// Snap to borders
    private void SnapToDesktopBorder(Office2007RibbonForm clientForm, System.IntPtr LParam, int widthAdjustment)
    {
			// Reads the WINDOWPOS that LParam points to and moves the x or y of any edge within
			// mSnapOffset pixels of the working area onto that edge. The result is written back
			// into the same memory. Any exception is swallowed and leaves the position as Windows
			// proposed.
			if (clientForm == null)
				throw new ArgumentNullException("clientForm");

			try {
        WINDOWPOS append = new WINDOWPOS();
        append = (WINDOWPOS)Marshal.PtrToStructure(LParam, typeof(WINDOWPOS));

        // A proposed position of exactly 0,0 is left unchanged.
        if ((0 == append.y) && (0 == append.x))
        {
            return;
        }

		// assumption:
		// NICHT die reale HöheGröße des Arbeitsbereichs verwenden, statt dessen die Bounds des primary Screen
		// nehmen. Ansonsten kleben die Fenster oben und unten beim Koppeln.
                
        Rectangle clientRectangle = clientForm.RectangleToScreen(clientForm.ClientRectangle);

        var screenChoice =  new System.Drawing.Point { X = clientRectangle.X, Y = clientRectangle.Y };

        // The working area is taken from the screen under the client area's top-left corner. The
        // full bounds come from the primary screen.
        Rectangle screenRectangle = Screen.GetWorkingArea(screenChoice);
        Rectangle screenBounds = Screen.GetBounds(Screen.PrimaryScreen.Bounds);

        // left
        if (append.x >= screenRectangle.X - mSnapOffset && append.x <= screenRectangle.X + mSnapOffset)
        {
            // Left snap example: with mSnapOffset 10 and working area X 0, a proposed x of 7
            // becomes 0.
            append.x = screenRectangle.X;
        }

        /*taskbar is on the top but without space 
		fenster soll daran *kleben* aber nicht drunter verschwinden*. 
        * p.s. wenn das taskbar rechts ist, dann darf man nicht auf y 0 setzen oder wenn die taskbar auf die ganze höhe geht*/
        {
            // deltaY is the height the working area loses to the taskbar. For example, bounds 1080
            // and working area 1040 give 40.
            var deltaY = screenBounds.Height - screenRectangle.Height;

            // && binds tighter than ||. The first branch applies when the working area starts
            // below the screen top and y is within the taskbar band plus offset. The second
            // applies when the working area starts at or above 0 and y is at most mSnapOffset.
            if (
				//kleben unten
	            append.y >= -mSnapOffset && screenRectangle.Y > 0 && append.y <= deltaY + mSnapOffset || 
				//klecken oben
	            screenRectangle.Y <= 0 && append.y <= mSnapOffset)
            {
                // With a top or bottom taskbar the window rests on the working area's top.
                // Otherwise it goes to 0.
                if (deltaY > 0)
                    append.y = screenRectangle.Y;
                else
                {
                    append.y = 0;
                }
            }    
        }
        
        // right
        if (append.x + clientRectangle.Width <= screenRectangle.Right + mSnapOffset
            && append.x + clientRectangle.Width >= screenRectangle.Right - mSnapOffset)
        {
            // The client width places the window's right edge on the working area's right edge.
            append.x = screenRectangle.Right - clientRectangle.Width;
        }

        // bottom
        if (append.y + clientRectangle.Height <= screenRectangle.Bottom + mSnapOffset
            && append.y + clientRectangle.Height >= screenRectangle.Bottom - mSnapOffset)
        {
            // This runs after the top snap, so a window whose top and bottom both qualify ends up
            // aligned to the bottom.
            append.y = screenRectangle.Bottom - clientRectangle.Height;
        }

        // Update and stay in the same position
        Marshal.StructureToPtr(append, LParam, true);
     } catch
     {
	 }
    }

		/// <summary>
		/// Fills the SuperTooltipInfo that CreateGrid registered for m_Grid and shows the tooltip
		/// for the given component.
		/// </summary>
		private void ShowSuperTooltip(IComponent component, string titleText, string messageText, string footerText, Image image)
		{
			SuperTooltipInfo tooltipInfo = (SuperTooltipInfo)superTooltip2.SuperTooltipInfoTable[m_Grid];
			bool hasTitle = !string.IsNullOrEmpty(titleText);
			bool hasFooter = !string.IsNullOrEmpty(footerText);

			// same content already displayed
			if (superTooltip2.IsTooltipVisible && tooltipInfo.HeaderVisible == hasTitle
				&& (!hasTitle || tooltipInfo.HeaderText == titleText)
				&& tooltipInfo.BodyText == messageText
				&& (!hasFooter || tooltipInfo.FooterText == footerText))
				return;

			tooltipInfo.HeaderVisible = hasTitle;
			if (tooltipInfo.HeaderVisible)
				tooltipInfo.HeaderText = titleText;
			tooltipInfo.BodyText = messageText;
			tooltipInfo.BodyImage = null;
			tooltipInfo.FooterVisible = hasFooter;
			if (tooltipInfo.FooterVisible)
				tooltipInfo.FooterText = footerText;

			// superTooltip2 starts disabled in CreateGrid and is enabled here just before showing.
			superTooltip2.PositionBelowControl = false;
			superTooltip2.CheckOnScreenPosition = true;
			superTooltip2.CheckTooltipPosition = false;
			superTooltip2.Enabled = true;
			superTooltip2.ShowTooltip(component);
		}
	
	/// <summary>
	/// Copies colors from the renderer's color table onto the sheet's gray area, headers, corner,
	/// locked cells and columns. A null grid or renderer leaves everything as is.
	/// </summary>
	public static void SetGridColor(FpSpread grid, Office2007Renderer renderer)
	{
		if (grid == null) return;
		// hat etwas gedauert bis ich verstanden habe, daß man die farben einzeln einstellen muß bei spread
		if (renderer == null) return;
		grid.ActiveSheet.GrayAreaBackColor = renderer.ColorTable.QuickAccessToolbar.Active.BottomBackground.Start;
		grid.ActiveSheet.ColumnHeader.DefaultStyle.BackColor = renderer.ColorTable.RibbonBar.Default.TitleBackground.Start;
		grid.ActiveSheet.RowHeader.DefaultStyle.BackColor = renderer.ColorTable.RibbonBar.Default.TitleBackground.Start;
		grid.ActiveSheet.SheetCornerStyle.BackColor = renderer.ColorTable.RibbonBar.Default.TitleBackground.Start;
		grid.ActiveSheet.LockBackColor = renderer.ColorTable.RibbonBar.Default.TitleBackground.Start;
		
		if (grid.ActiveSheet.Columns != null)
		{
			// hier werden die farben neu gesetzt aus dem aktuellen farbeschema
			foreach (Column col in grid.ActiveSheet.Columns)
			{
				// man kann die Color.Black selectieren, die soll aber Black bleiben
				if(col.BackColor != Color.Black)
					col.BackColor = renderer.ColorTable.Menu.FileColumnOneBackground;
			}
		}
		// This overrides the gray-area color set at the start, so the form back color is the one
		// that shows.
		grid.ActiveSheet.GrayAreaBackColor = renderer.ColorTable.Form.BackColor;
    }

		private void SetColorScheme(string schemeName)
		{
			// Parses the name with the enum's TypeConverter. A name that is not an eColorScheme
			// member makes ConvertFrom throw.
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(eColorScheme));
			SetColorScheme((eColorScheme)converter.ConvertFrom(schemeName));
		}
		
		/// <summary>
		/// Stores the scheme name in Settings.Default when it differs. It maps black and silver to
		/// the matching Office 2007 table and anything else to Blue, then picks the matching
		/// file-menu logo.
		/// </summary>
		private void SetColorScheme(eColorScheme scheme)
		{
			Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
			eOffice2007ColorScheme officeCColorScheme = eOffice2007ColorScheme.Blue;

			// neuen Namen für das colorschema setzen
			if(!Settings.Default.ColorScheme.Equals(scheme.ToString()))
				Settings.Default.ColorScheme = scheme.ToString();
			
			//set the ramp palette colors
			if (scheme == eColorScheme.black)
			{
				officeCColorScheme = eOffice2007ColorScheme.Black;
				biFileMenu.Image = Resources.QX_Logo_Button_black_cold_48x48;
			}
			else if (scheme == eColorScheme.silver)
			{
				officeCColorScheme = eOffice2007ColorScheme.Silver;
				biFileMenu.Image = Resources.QX_Logo_Button_silver_cold_48x48;
			}
			else
			{
				officeCColorScheme = eOffice2007ColorScheme.Blue;
				biFileMenu.Image = Resources.QX_Logo_Button_blue_cold_48x48;
			}
			ribbonControl1.Office2007ColorTable = officeCColorScheme;
			// Only the black scheme sets the bottom menu buttons' text to the caption color.
			// Color.Empty returns them to the default color.
			Color recentForeColor = (scheme == eColorScheme.black) ? renderer.ColorTable.Form.Active.CaptionText : Color.Empty;

			foreach (BaseItem item in MenuBottomContainer.SubItems)
			{
				if (item is ButtonItem)
					(item as ButtonItem).ForeColor = recentForeColor;
			}


			// Grid and property grid are recolored from the renderer fetched at the start of this
			// method.
			SetGridColor(m_Grid, renderer);
			SetProppertyGridColor(propertyGrid1, renderer);

			// Make sure all controls are updated
			ribbonControl1.Office2007ColorTable = officeCColorScheme;

			Invalidate();
		}// setcolorsheme()

		/// <summary>
		/// Creates an FpSpread that fills the parent with one sheet and wires the grid event
		/// handlers. It registers an empty SuperTooltipInfo with superTooltip2, which
		/// ShowSuperTooltip later fills. On any exception it logs and returns null.
		/// </summary>
		private FpSpread CreateGrid(string name, Control parent)
		{
			FpSpread spread = null;
			try
			{
				spread = new FpSpread();
				spread.Parent = parent;
				spread.Name = name;
				spread.Sheets.Add(new SheetView());
				spread.ScrollBarShowMax = true;
				spread.ScrollBarMaxAlign = true;
				spread.VerticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
				spread.HorizontalScrollBarPolicy = ScrollBarPolicy.AsNeeded;
				// The vertical bar is never shown, but its width still follows the system setting.
				// Horizontal scrolling appears only when needed.
				spread.VerticalScrollBarPolicy = ScrollBarPolicy.Never;
				spread.ScrollBarTrackPolicy = ScrollBarTrackPolicy.Both;
				spread.RetainSelectionBlock = true;
				spread.Dock = DockStyle.Fill;
				spread.AutoClipboard = false;
				
				spread.Resize += new EventHandler(m_Grid_Resize);

				spread.ColumnWidthChanged += new FarPoint.Win.Spread.ColumnWidthChangedEventHandler(m_Grid_ColumnWidthChanged);
				spread.CellClick += new CellClickEventHandler(m_Grid_CellClick);
				
				spread.ButtonClicked += new FarPoint.Win.Spread.EditorNotifyEventHandler(m_Grid_ButtonClicked);
				spread.ComboSelChange += new FarPoint.Win.Spread.EditorNotifyEventHandler(m_Grid_ComboSelChange);
				spread.ComboCloseUp += new FarPoint.Win.Spread.EditorNotifyEventHandler(m_Grid_ComboCloseUp);
				spread.TextTipFetch += new FarPoint.Win.Spread.TextTipFetchEventHandler(m_Grid_TextTipFetch);
				spread.MouseMove += new System.Windows.Forms.MouseEventHandler(m_Grid_MouseMove);
				spread.TextTipPolicy = FarPoint.Win.Spread.TextTipPolicy.Fixed;
				// Fixed text tips with zero delay show immediately.
				spread.TextTipDelay = 0;
				spread.CellNoteIndicatorVisible = false;
				SuperTooltipInfo superTooltipInformation = new SuperTooltipInfo();
				superTooltip2.SetSuperTooltip(spread, superTooltipInformation);
				superTooltip2.Enabled = false;
				superTooltip2.PositionBelowControl = false;
				superTooltip2.CheckTooltipPosition = false; 
			}
			catch (Exception ex)
			{
				TTrace.Error.SendValue("### Exception CreateGrid(" + name + ") -> " + ex.Message, ex);
				spread = null;
			}
			return spread;
		}

		/// <summary>
		/// Rebuilds the form's controls for a culture while hidden with layout suspended. It
		/// applies the culture, picks the help file, replaces the grid, initializes its sheet and
		/// applies the saved color scheme.
		/// </summary>
		private void InitControls(string cultureInfoName)
		{
			Visible = false;
			SuspendLayout();
			CUtil.ApplyCulture(new CultureInfo(cultureInfoName), this);
			// HELPFILE0 is formatted with the two-letter UI language. When that file does not
			// exist, the "en" file is used.
			m_HelpFile = string.Format(HELPFILE0, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
			if(!File.Exists(m_HelpFile))
			{
				m_HelpFile = string.Format(HELPFILE0, "en");
			}

			// An earlier grid is disposed so repeated calls don't leave two grids in panelMain.
			if (m_Grid != null)
				m_Grid.Dispose();
			
			m_Grid = CreateGrid("m_Grid", panelMain);

			propertyGrid1.SelectedObject = null;
			InitMainSheetView(m_Grid.ActiveSheet);

			SetColorScheme(Settings.Default.ColorScheme);

			// send to back adds the control as first control
			// this ensures that the grid has to be the first control and will be drawn at the end
			leftDockSite.SendToBack();
			rightDockSite.SendToBack();
			topDockSite.SendToBack();
			bottomDockSite.SendToBack();
			// WinForms docks controls from the back of the z-order first. Sending the ribbon back
			// last makes it claim its edge first, and the fill-docked grid takes what remains.
			ribbonControl1.SendToBack();
			
            	
            	
			InitColorSchemeCheck();
			
			// lblBlink takes ribbonBar2's position and spans the ribbon bar's parent width minus
			// ribbonBar1's width. It starts hidden.
			Point lblBlinkLoc = lblBlink.Location;
			Point AdminPanelLoc = ribbonBar2.Location;
			lblBlinkLoc.Y = AdminPanelLoc.Y;
			lblBlinkLoc.X = ribbonBar2.Location.X;
			lblBlink.Width = ribbonBar2.Parent.Size.Width - ribbonBar1.Size.Width;
			lblBlink.Location = lblBlinkLoc;
			lblBlink.Visible= false;
			ResumeLayout();
			
			Visible = true;
		}
	}
}
