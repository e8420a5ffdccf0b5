using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Resources;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.GUI.Forms;
using SELDAVIK.QuantumX_Assistant.GUI.Utilities;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.Properties;
using Cell = FarPoint.Win.Spread.Cell;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
	/// <summary>
	/// Handles the outputs.
	/// The heading of every source category and notion when the category will be expanded is displayed within the Name column (V4.0).
	/// </summary>
	public partial class OutputsContainer : UserControl
	{
		#region Event handlers

		/// <summary>
		/// Handles the assignment of multiple XCP memory mappings.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void biOutAssignMemoryMapAddresses_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
				return;

			SheetView sheet = m_Grid.ActiveSheet;

			if (sheet.RowCount == 0)
				return;

			int startActiveRow = sheet.ActiveRowIndex;
			int startActiveColumn = sheet.ActiveColumnIndex;

			try
			{
				CUtil.SetWaitCursor(this);

				PauseThread();

				List<SignalData> affectedRows = m_XDevices.Channel.GetActiveXcpOnEthernetMemoryMappings(sheet.ActiveRow.Tag as SignalData);

				if (affectedRows == null || affectedRows.Count == 0)
				{
					// The log entry is written with the English culture, and the culture is then
					// reset to null so the message box that follows shows the user's language.
					ctlOutputsContainer_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Warning, 0,
								   ctlOutputsContainer_Resources.No_active_XCP_on_Ethernet_memory_mapping_entries_found_for_assignment);
					ctlOutputsContainer_Resources.Culture = null;
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.No_active_XCP_on_Ethernet_memory_mapping_entries_found_for_assignment,
									 ctlOutputsContainer_Resources.Assign, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				using (frmDialogEnterString dlg = new frmDialogEnterString())
				{
					// The shared resource image is cloned before its Tag is set, so the tagged
					// copy goes to the dialog and the shared image is left unchanged.
					Image img = Resources.A.Clone() as Image;
					img.Tag = "with_background";
					dlg.Image = img;
					dlg.Text = ctlOutputsContainer_Resources.Assign;
					dlg.InfoText = ctlOutputsContainer_Resources.Please_specify_the_first_memory_address_to_be_assigned;
					dlg.EditString = "0";
					dlg.InputType = frmDialogEnterString.eInputType.Hex;

					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						InitProgress();

						// The loop advances progress to 90 in equal steps (90 / 3 rows = 30 each);
						// the last 10 percent is set in the finally block after the index lists
						// and the active signal list are rebuilt.
						double progressPerChannel = (double)90 / affectedRows.Count;
						uint startAddress = 0;

						// The dialog returns either plain text parsed as a decimal number or text
						// with a "0x" prefix parsed as hex after the prefix is removed. A value
						// that does not fit a UInt32 throws out of this handler, and the outer
						// finally still ends the action.
						if (!dlg.EditString.StartsWith("0x"))
							startAddress = UInt32.Parse(dlg.EditString);
						else
							startAddress = UInt32.Parse(dlg.EditString.Substring(2), System.Globalization.NumberStyles.HexNumber);

						// The grid row of the first affected mapping is looked up once and passed
						// for every channel. It stays -1 if that mapping has no row in the active
						// sheet.
						int signalRow = -1;
						Row row = sheet.GetRowFromTag(null, affectedRows[0]);
						if (row != null)
						{
							signalRow = row.Index;
						}

						// Bulk mode is entered only for more than one mapping, and the finally
						// block checks the same count to end it, so begin and end stay paired even
						// if a single assignment throws.
						if(affectedRows.Count > 1)
						{
							MultipleSettingsBegin();
						}

						try
						{
							foreach (SignalData sd in affectedRows)
							{
								// Each mapping gets the start address plus four bytes per channel
								// number, so with start 0x1000, channel 0 maps to 0x1000 and
								// channel 3 to 0x100C. The address comes from the channel number,
								// not from the position in the list, so gaps in channel numbers
								// leave gaps in the addresses.
								m_XDevices.Channel.SetXcpMemoryAddress(sd,
																	   startAddress + (uint)sd.ChannelNo * 4,
																	   signalRow,
																	   SetSignalInGrid);

								IncrementProgress(progressPerChannel);
							}
						}
						finally
						{
							if(affectedRows.Count > 1)
							{
								m_XDevices.MultipleSettingsEnd(false);
							}

							SetProgress(90);

							// The value index lists are rebuilt before the active signal list,
							// which is built from the checked tags of the system tree, so that
							// list is based on the new addresses.
							m_XDevices.ListTree.BuildValueIndexLists();

							BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());

							SetProgress(100);

							// The cell that was active before the dialog is restored, so the
							// user's position survives the grid refresh.
							SetActiveCell(m_Grid, startActiveRow, startActiveColumn, true);
						}
					}
				}
			}
			finally
			{
				// Ends the action and passes whether the worker thread is still paused. This runs
				// on every path after PauseThread, including the early return when no mappings are
				// found.
				EndAction(IsThreadPaused());
			}
		}

		/// <summary>
		/// Handles the export of the A2L description file.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void biOutExportA2LFile_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
				return;

			ExportA2L();
		}

		/// <summary>
		/// Handles the option to display or hide deactivated output channels.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void biOutHideDeactivated_CheckedChanged(object sender, EventArgs e)
		{
			m_ShowTurnedOffConnectors = !biOutHideDeactivated.Checked;

			SetSignalVisibility();

			if (Settings.Default.HideDeactivatedOutChannels != biOutHideDeactivated.Checked)
				Settings.Default.HideDeactivatedOutChannels = biOutHideDeactivated.Checked;
		}

		/// <summary>
		/// Handles the option to hide inactive CAN transmit messages.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void biOutHideInactiveSecondaryMessages_CheckedChanged(object sender, EventArgs e)
		{
			m_HideInactiveMessages = (sender as ButtonItem).Checked;

			if (Settings.Default.HideInactiveCanTransmitMessages != m_HideInactiveMessages)
				Settings.Default.HideInactiveCanTransmitMessages = m_HideInactiveMessages;
		}

		/// <summary>
		/// Handles the opening of the sources context menu.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixSourcesContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{ e.Cancel = true; return; }

			if (SourcesTreeView.SelectedNode == null)
			{ e.Cancel = true; return; }

			if (m_SelectionStates.IsEtherCatAuto)
			{ e.Cancel = true; return; }

			if (m_SelectionStates.HasRowInSelectionEcuInUse)
			{ e.Cancel = true; return; }
		}

		/// <summary>
		/// Sets the source signal selection mode.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixSourcesMultiSelect_CheckedChanged(object sender, EventArgs e)
		{
			bool isMultiSelect = (sender as ButtonItem).Checked;

			cbTreeShowIsoOnly.Enabled = !isMultiSelect;
			cbTreeShowAllModules.Enabled = !isMultiSelect;

			ListTreeHelper.SetSignalDataCheckboxVisibility(SourcesTreeView.Nodes, isMultiSelect);
		}

		/// <summary>
		/// Handles the opening of the source signal path selection grid editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixPathContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			// This menu is always cancelled. The rest of the handler does not change that result.
			e.Cancel = true;

			if (CUtil.IsOneParentDisabled(sender))
			{ e.Cancel = true; return; }
		}

		/// <summary>
		/// Blinks the connector LED.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixConnectorBlinkLed_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
				return;

			if (m_Grid.ActiveSheet.RowCount == 0)
				return;

			SignalData signalData = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;
			m_XDevices.Connector.BlinkLed(signalData, true);
			CUtil.ShowMsgBox(string.Format(ctlOutputsContainer_Resources.The_LED_of_additional_connector_1_module_0_is_now_blinking_red, signalData.UuidInHex6, signalData.ConnectorNo + 1), //BlinkLED Ausgabe SNr & Connector Nr.
							 ctlOutputsContainer_Resources.Flash_LED, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk);
			m_XDevices.Connector.BlinkLed(signalData, false);
		}

		/// <summary>
		/// Handles the opening of the connector selection grid editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixConnectorTypeContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{ e.Cancel = true; return; }

			bool enabled = m_AccessRights.EditModule;

			bixConnectorTypeOff.Checked = biOutConnectorTypeOff.Checked;
			bixConnectorTypeCAN.Checked = biOutConnectorTypeCAN.Checked;
			bixConnectorTypeAOut.Checked = biOutConnectorTypeAOut.Checked;
			bixConnectorTypeEtherCAT.Checked = biOutConnectorTypeEtherCAT.Checked;
			bixConnectorTypeProfinet.Checked = biOutConnectorTypeProfinet.Checked;

			bixConnectorTypeOff.Enabled = biOutConnectorTypeOff.Enabled && enabled;
			bixConnectorTypeCAN.Enabled = biOutConnectorTypeCAN.Enabled && enabled;
			bixConnectorTypeAOut.Enabled = biOutConnectorTypeAOut.Enabled && enabled;
			bixConnectorTypeEtherCAT.Enabled = biOutConnectorTypeEtherCAT.Enabled && enabled;
			bixConnectorTypeProfinet.Enabled = biOutConnectorTypeProfinet.Enabled && enabled;
		}

		/// <summary>
		/// Handles the copy action of the signal name.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixCopySignalName_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
				return;

			SheetView sheet = m_Grid.ActiveSheet;

			if (sheet.RowCount <= 0)
				return;

			// In normal mode the copied text begins with this marker, followed by one line per
			// visible selected row. This lets the names be recognised when they are pasted back.
			const string NamesCopiedFromGridMarker = "#QXA_Names#";

			string names = NamesCopiedFromGridMarker;

			if (m_Grid.EditMode)
			{
				// In edit mode only the editor's selected text is copied, without the marker. If
				// nothing is selected or the editor is not a GeneralEditor, nothing is copied.
				GeneralEditor editor = m_Grid.EditingControl as GeneralEditor;
				if (editor != null)
				{
					// at least copy the current selection
					names = editor.SelectedText;
				}
				else
				{
					names = string.Empty;
				}
			}
			else
			{
				// Only the first selected range is used. A negative row in that range means whole
				// columns are selected, so every row of the sheet is copied.
				CellRange cr = CUtil.GetAllSelectedCellRanges(sheet)[0];
				int rBegin = cr.Row >= 0 ? cr.Row : 0;
				int rEnd = cr.Row >= 0 ? cr.Row + cr.RowCount : sheet.RowCount;

				for (int r = rBegin; r < rEnd; r++)
				{
					// Hidden rows, such as deactivated channels, are left out, so pasting goes
					// back to the same visible rows.
					if (!sheet.GetRowVisible(r))
						continue;

					if (names.Length > 0)
						names += "\n";

					// The marker already makes names non-empty, so a newline comes before every
					// copied name, including the first one.
					names += sheet.GetText(r, sheet.ActiveColumnIndex).Trim();
				}
			}

			if (!string.IsNullOrEmpty(names))
				Clipboard.SetText(names);
		}

		/// <summary>
		/// Handles the paste action of the signal name.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixPasteSignalName_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
				return;

			SheetView sheet = m_Grid.ActiveSheet;

			if (sheet.RowCount <= 0)
				return;

			if (m_AccessRights.EditModule && Clipboard.ContainsText())
			{
				string[] names;
				// The clipboard may hold more than one name. In edit mode only the first name is
				// put into the editor's selection.
				CUtil.GetSignalNamesFromClipboard(out names);

				if (m_Grid.EditMode)
				{
					if (names.Length > 0)
					{
						GeneralEditor editor = m_Grid.EditingControl as GeneralEditor;
						if (editor != null)
						{
							editor.SelectedText = names[0];
						}
						else
							SystemSounds.Hand.Play();
					}
				}
				else
				{
					// Pasting more than one name overwrites the rows below the active cell, so the
					// user must confirm first.
					if (names.Length > 1)
					{
						bool question =
							names.Length > 1 &&
							CUtil.ShowMsgBox(string.Format(ctlOutputsContainer_Resources.Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_channels_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped, names.Length),
											 ctlOutputsContainer_Resources.Paste, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
						if(question)
							return;
					}

					int activeRow = sheet.ActiveRowIndex;
					bool atLeastOnLockedCellFound = false;

					foreach (string name in names)
					{
						// Hidden rows are skipped without using up a name. Names go only into
						// visible rows, one per row, starting at the active row.
						while (activeRow < sheet.RowCount && !sheet.GetRowVisible(activeRow))
						{
							activeRow++;
						}

						if (activeRow >= sheet.RowCount)
							break;

						if (sheet.GetRowVisible(activeRow))
						{
							Cell cell = sheet.Cells[activeRow, sheet.ActiveColumnIndex];

							// pasted names for source columns are not allowed and flagged with Tag = true
							if (!cell.Locked && (!(cell.Tag is bool) || !(bool)cell.Tag))
							{
								sheet.SetText(activeRow, sheet.ActiveColumnIndex, name.Trim());
								// SetText does not raise the grid's Change event, so it is raised
								// here by hand to pass the new name to the channel.
								m_Grid_Change(sender, new ChangeEventArgs(null, activeRow, sheet.ActiveColumnIndex));
							}
							else
							{
								atLeastOnLockedCellFound = true;
								CUtil.WriteLog(CUtil.eTraceType.Warning, 0,
									"Paste: skipped '{0}' because of a locked cell ({1}, {2}).",
									name, activeRow, sheet.ActiveColumnIndex);
							}

							activeRow++;
						}

						if (activeRow >= sheet.RowCount)
							break;
					}

					// One alert is shown for all skipped cells, so the user is not asked about
					// each locked row one by one.
					if (atLeastOnLockedCellFound)
						m_XDevices.ShowAlert(
							ctlOutputsContainer_Resources.Some_names_where_skipped_because_the_target_cells_have_been_locked_eg_inactive_channel);
				}
			}

			// Focus goes back to the grid only outside edit mode, because taking focus would end
			// the active edit.
			if (!m_Grid.EditMode)
				m_Grid.Focus();
		}

		/// <summary>
		/// Handles the opening of the signal source grid editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixSourceContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{ e.Cancel = true; return; }

			SheetView sheet = m_Grid.ActiveSheet;

			if (sheet.RowCount == 0)
			{ e.Cancel = true; return; }

			SignalData sd = sheet.ActiveRow.Tag as SignalData;

			// MX410 rows have no source menu at all.
			if (sd.IsMX410)
			{ e.Cancel = true; return; }

			bixEditSignalGenerator.Visible = sd.IsAnalogOutChannel && sd.HasSignalGeneratorFeature;
			// The generator entry is enabled only when it is visible and the user is allowed to
			// edit modules.
			bixEditSignalGenerator.Enabled = bixEditSignalGenerator.Visible &&m_AccessRights.EditModule;

			// A source can be removed only from a channel that is not off and is either an analog
			// output or active.
			bixSourceRemove.Enabled = !sd.IsOff && (sd.IsAnalogOutChannel || sd.IsChannelActive) && m_AccessRights.EditModule;
		}

		/// <summary>
		/// Handles the editing of the signal generator.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixEditSignalGenerator_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
				return;

			// create dialog to configure signal generator parameters
			EditSignalGenerator();
		}

		/// <summary>
		/// Handler that removes the signal assignment.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixSourceRemove_Click(object sender, EventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
				return;

			RemoveSourcesInSelection();
		}

		/// <summary>
		/// Handles the opening of the grid editor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bixSettingsContext_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CUtil.IsOneParentDisabled(sender))
			{ e.Cancel = true; return; }

			if (m_SelectionStates.IsEtherCatAuto)
			{ e.Cancel = true; return; }

			bixChannelInfo.Enabled = biOutChannelInfo.Enabled;
			bixChannelEdit.Enabled = biOutChannelEdit.Enabled;
			bixCopySignal.Enabled = biOutCopySignal.Enabled;
			bixPasteSignal.Enabled = biOutPasteSignal.Enabled;

			HandleCanEnableButtons(m_SelectionStates.SignalData0);
			HandleEtherCatEnableButtons(m_SelectionStates.SignalData0);
			HandleProfinetEnableButtons(m_SelectionStates.SignalData0);
			HandleXcpOnEthernetEnableButtons(m_SelectionStates.SignalData0);
		}

		/// <summary>
		/// Handles whether the active transmit messages within the CAN Bus load calculation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbiCanBusLoadActiveOutputs_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			if (e.NewChecked.Checked)
			{
				CanBusLoadHelper.ActivateCanBusLoadPolling();
				return;
			}

			// dispose timer immediately
			CanBusLoadHelper.DeactivateCanBusLoadPolling();
			EnableButtons();
		}

		/// <summary>
		/// Triggered if the user switches between sub-containers.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabStripOutputs_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			biOutAdaptScaling.Visible = (e.NewTab.Equals(tabiAOuts));

			biOutHideInactiveSecondaryMessages.Visible = (e.NewTab.Equals(tabiCanOut));

			// hide deactivated signals in selected sub-container
			SetSignalVisibility();

			RefreshGrid();

			BuildSourceTopology();

			SheetView sheet = m_Grid.ActiveSheet;

			if (sheet.RowCount == 0)
				return;

			if (!sheet.HasVisibleRows())
				return;

			Row firstVisibleRow = sheet.FirstVisibleRow();
			sheet.ClearSelection();
			sheet.SetActiveCell(firstVisibleRow.Index, (int)eOutputsGridCol.Path);
			sheet.AddSelection(firstVisibleRow.Index, (int)eOutputsGridCol.Path, 1, 1);

			SELDAVIKHeaderRenderer.SetSheetCornerExpandedState(sheet); //If true, the row header column expand button shows that rows are expanded; otherwise it is set to rows collapsed.
		}

		/// <summary>
		/// Handles the fitting of the columns in dependency on the sub-container width.
		/// </summary>
		/// <param name="sender">The view receives the event notification e.g. the grid.</param>
		/// <param name="e">The system parameters containing the ResizeCallArgument (Control - filter which calls the event, Args).</param>
		private void m_Grid_Resize(object sender, EventArgs e)
		{ // only container is vissible the others are currently hidden
			// When the sources panel sits in its stored parent, the grid is hidden behind it and
			// its columns are not fitted.
			if ((Control)pnlSources.Parent == pnlSources.Tag as Control)
				return;

			FpSpread fs = sender as FpSpread;
			if (fs == null)
				return;

			SheetView view = fs.ActiveSheet;
			// Fitting is done only for the seven-column layout. Other column counts are left
			// unchanged.
			if (view.ColumnCount != 7)
				return;

			bool isEtherCat = tabiEtherCat.Visible && tabiEtherCat.IsSelected;
			bool isXcp = tabiXcpOnEthernet.Visible && tabiXcpOnEthernet.IsSelected;

			eOutputsGridCol minWidthField = 0;
			// On the EtherCAT and XCP tabs the Source column takes the spare width, and on every
			// other tab the Name column does, with a minimum of 20.
			minWidthField = (!isEtherCat && !isXcp) ? eOutputsGridCol.Name : eOutputsGridCol.Source;

			if (view.Columns[(int)minWidthField].Visible)
				view.SetColumnWidth((int)minWidthField, (int)CUtil.GetAlignedColumnWidth(fs, view, (int)minWidthField, 20));
		}

		/// <summary>
		/// Forces the minimum width of the specific column under mouse move.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
		{
			FpSpread fs = sender as FpSpread;
			if (fs == null)
				return;

			SheetView view = fs.ActiveSheet;
			ColumnWidthChangeExtents changeSpan = null;

			// The first changed extent decides which neighbouring column takes up the width.
			changeSpan = e.ColumnList[0] as ColumnWidthChangeExtents;

			foreach (ColumnWidthChangeExtents ext in e.ColumnList)
			{
				for (int i = ext.FirstColumn; i <= ext.LastColumn; i++)
				{
					// Resized columns are clamped to at least 20, so the user cannot drag a column
					// out of sight.
					if (view.Columns[i].Width < 20f)
						view.Columns[i].Width = 20f;
				}
			}

			eOutputsGridCol minWidthField = eOutputsGridCol.Source;

			bool isEtherCat = tabiEtherCat.Visible && tabiEtherCat.IsSelected;
			bool isXcp = tabiXcpOnEthernet.Visible && tabiXcpOnEthernet.IsSelected;

			minWidthField = (!isEtherCat && !isXcp) ? eOutputsGridCol.Name : eOutputsGridCol.Source;

			int colIndex = (int)minWidthField;

			// When a column between the fill column and Flag is resized, the next visible and
			// resizable column to its right is refitted. If there is none, the resized column
			// itself is refitted.
			if (changeSpan.FirstColumn >= (int)minWidthField && changeSpan.FirstColumn < (int)eOutputsGridCol.Flag)
			{
				colIndex = changeSpan.FirstColumn + 1;
				for (; colIndex < view.ColumnCount; colIndex++)
				{
					if (view.Columns[colIndex].Visible && view.Columns[colIndex].Resizable)
						break;
				}
			}

			if (colIndex == view.ColumnCount)
				colIndex = changeSpan.FirstColumn;

			view.SetColumnWidth(colIndex, (int)CUtil.GetAlignedColumnWidth(fs, view, colIndex, 20));
		}

		/// <summary>
		/// Handles the ButtonClicked event of the grid. Triggered on  the grids side panels, which is not enabled at the moment.
		/// </summary>
		/// <param name="sender">The view receives the event notification e.g. the grid.</param>
		/// <param name="e">The event parameters e.g. the view, the row and column index, whether the event is handled.</param>
		private void m_Grid_ButtonClicked(object sender, EditorNotifyEventArgs e)
		{
			object tag = e.View.GetSheetView().Rows[e.Row].Tag;
		}

		/// <summary>
		/// Handles the ButtonClicked event of the grid (Base class for column headers and row entries).
		/// </summary>
		/// <param name="sender">The view receives the event notification e.g. the grid.</param>
		/// <param name="e">The event parameters (e.g. buttons, view, horizontal and vertical offset, row, column header ()?, row header (has row tags)).</param>
		private void m_Grid_CellClick(object sender, CellClickEventArgs e)
		{
			SheetView view = e.View.GetSheetView();
			if (view.RowCount == 0)
				return;

			if (e.Button == System.Windows.Forms.MouseButtons.Left && e.RowHeader)
				SELDAVIKHeaderRenderer.HandleRowHeaderClick(e, SetExpandedState);

			if (e.Button != System.Windows.Forms.MouseButtons.Right)
				return;

			if (e.RowHeader)
				return;

			// FA4.12 QXA strukturiert die Inhalte des Kontextmenüs in Abhängigkeit der angeklickten Spalte
			FpSpread fs = sender as FpSpread;
			if (fs == null)
				return;

			if (e.ColumnHeader)
			{ // select all rows
				view.ClearSelection();
				view.SetActiveCell(0, e.Column);
				view.AddSelection(-1, e.Column, -1, 1);

				//raise selection change manually
				m_Grid_Model_Selection_Changed(sender, new SheetSelectionModelEventArgs(-1, e.Column, -1, 1));

				fs.Refresh();
			}
			else if (!view.IsAnyCellInRowSelected(e.Row))
			{ // activate the clicked cell if its row is not part of the selection
				SetActiveCell(fs, e.Row, e.Column, true);
				fs.Refresh();
			}

			// Each column opens its own context menu. Displayed is reset first so the same menu
			// can pop up again.
			switch ((eOutputsGridCol)e.Column)
			{
				case eOutputsGridCol.Path:
					bixPathContext.Displayed = false;
					bixPathContext.PopupMenu(Control.MousePosition);
					break;

				case eOutputsGridCol.Type:
					bixConnectorTypeContext.Displayed = false;
					bixConnectorTypeContext.PopupMenu(Control.MousePosition);
					break;

				case eOutputsGridCol.Name:
					bixSignalNameContext.Displayed = false;
					bixSignalNameContext.PopupMenu(Control.MousePosition);
					break;

				case eOutputsGridCol.Source:
					bixSourceContext.Displayed = false;
					bixSourceContext.PopupMenu(Control.MousePosition);
					break;

				case eOutputsGridCol.Settings:
					bixSettingsContext.Displayed = false;
					bixSettingsContext.PopupMenu(Control.MousePosition);
					break;
			}
		}

		/// <summary>
		/// Handles the DoubleClicked event of the grid (Base class for row entries).
		/// </summary>
		/// <param name="sender">The view receives the event notification e.g. the grid.</param>
		/// <param name="e">The event parameters e.g. the view, the row and column index.</param>
		private void m_Grid_CellDoubleClick(object sender, CellClickEventArgs e)
		{
			if (e.RowHeader)
			{
				// A double click on a row header is cancelled and handled as one more single
				// click, which toggles the expand state again.
				e.Cancel = true;

				m_Grid_CellClick(sender, e);
			}
			else if (!e.ColumnHeader && e.Column == (int)eOutputsGridCol.Type)
			{
				// The type cell opens the signal's own settings.
				m_Grid_FilterCell_Click(sender, e);
			}
		}

		/// <summary>
		/// Cancels the editing of signal names that may not be changed.
		/// </summary>
		/// <param name="sender">The view receives the event notification e.g. the grid.</param>
		/// <param name="e"></param>
		private void m_Grid_EditModeOn(object sender, EventArgs e)
		{
			Cell cell = m_Grid.ActiveSheet.ActiveCell;

			if (cell.Column.Index != (int)eOutputsGridCol.Name)
				return;

			if (cell.Tag == null)
				return;

			bool isProfinet = tabiProfinet.Visible && tabiProfinet.IsSelected;
			bool isXcp = tabiXcpOnEthernet.Visible && tabiXcpOnEthernet.IsSelected;

			// Names cannot be edited on cells tagged true, without module edit rights, or on the
			// PROFINET and XCP tabs.
			if ((((cell.Tag is bool && (bool)cell.Tag) || !m_AccessRights.EditModule))
				|| isProfinet
				|| isXcp
				)
			{
				m_Grid.CancelCellEditing();
				SystemSounds.Hand.Play();
			}
		}

		/// <summary>
		/// Handles the change event of the views. If the signal name has been changed, it is passed to the channel.
		/// </summary>
		/// <param name="sender">The view receives the event notification e.g. the grid.</param>
		/// <param name="e">The event parameters e.g. the view, the row and column index.</param>
		private void m_Grid_Change(object sender, ChangeEventArgs e)
		{
			if (e.Column != (int)eOutputsGridCol.Name)
				return;

			SheetView view = m_Grid.ActiveSheet;
			if (e.View != null)
				view = e.View.GetSheetView();

			// The SignalData is stored in the row tag, read through column -1.
			SignalData sd = view.GetTag(e.Row, -1) as SignalData;

			m_XDevices.Channel.SetChannelName(sd, view.GetText(e.Row, e.Column).Trim(), e.Row, SetSignalInGrid);
		}

		/// <summary>
		/// Handles the copy and paste actions via keyboard.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Grid_KeyDown(object sender, KeyEventArgs e)
		{
			SheetView sheet = m_Grid.ActiveSheet;

			if (sheet.RowCount <= 0)
				return;

			// we support multiple editing of the signal name
			if (sheet.ActiveColumnIndex != (int)eOutputsGridCol.Name)
				return;

			// Ctrl+C and Ctrl+V in the Name column are handled here, so several names can be
			// copied and pasted at once. Plain Ctrl is needed; Ctrl+Shift is not handled here.
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
			{
				e.Handled = true;
				bixCopySignalName_Click(null, EventArgs.Empty);
				return;
			}

			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V)
			{
				e.Handled = true;
				bixPasteSignalName_Click(null, EventArgs.Empty);
				return;
			}
		}

		/// <summary>
		/// Tooltip will only be shown if the mouse hovers the specific column.
		/// </summary>
		/// <param name="sender">Spread grid</param>
		/// <param name="e"></param>
		private void m_Grid_MouseLeave(object sender, EventArgs e)
		{
			if (superTooltip3.IsTooltipVisible)
				superTooltip3.HideTooltip();

			superTooltip3.Enabled = false;
		}

		/// <summary>
		/// Determines the cell under mouse move. Important for tooltip events.
		/// </summary>
		/// <param name="sender">Spread grid</param>
		/// <param name="e"></param>
		private void m_Grid_MouseMove(object sender, MouseEventArgs e)
		{
			FpSpread fs = sender as FpSpread;
			if (fs == null)
				return;

			if (fs.ActiveSheet.RowCount == 0)
				return;

			CellRange cr = fs.GetCellFromPixel(0, 0, e.X, e.Y);
			if (cr.Column < 0 || cr.Row < 0)
			{
				if (superTooltip3.IsTooltipVisible)
				{
					superTooltip3.HideTooltip();
					superTooltip3.Enabled = false;
				}
				return;
			}

			string header = string.Empty;
			string toolTip = string.Empty;
			header = CUtil.GetLocalizedEnumText((eOutputsGridCol)cr.Column);

			// toolTip is never filled in, so the tooltip is always hidden here and
			// ShowSuperTooltip is never reached.
			if (string.IsNullOrEmpty(toolTip))
			{
				if (superTooltip3.IsTooltipVisible)
				{
					superTooltip3.HideTooltip();
					superTooltip3.Enabled = false;
				}
				return;
			}

			CUtil.ShowSuperTooltip(superTooltip3, m_Grid, header, toolTip);
		}

		/// <summary>
		/// Handles drag enter event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Grid_DragEnter(object sender, DragEventArgs e)
		{
			Form canvas = this.FindForm();
			// The drag image is drawn relative to the form, so screen coordinates are converted to
			// the form's client coordinates and not the grid's.
			Point p = canvas.PointToClient(new Point(e.X, e.Y));
			DragDropAPI.ImageList_DragEnter(canvas.Handle, p.X, p.Y);

			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Handles drag over event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Grid_DragOver(object sender, DragEventArgs e)
		{
			FpSpread fs = sender as FpSpread;

			// move the image
			Form canvas = this.FindForm();
			Point p = canvas.PointToClient(new Point(e.X, e.Y));
			DragDropAPI.ImageList_DragMove(p.X, p.Y);

			// The drop is refused unless every check below passes.
			e.Effect = DragDropEffects.None;

			if (m_SelectionStates.IsEtherCatAuto)
				return;

			if (m_SelectionStates.HasRowInSelectionEcuInUse)
				return;

			if (!m_AccessRights.EditModule)
				return;

			CellRange cr;
			Point clientPoint = fs.PointToClient(new Point(e.X, e.Y));
			cr = fs.GetCellFromPixel(0, 0, clientPoint.X, clientPoint.Y);

			if (cr.Contains(-1, -1, -1, -1))
				return;

			if (cr.Row >= 0)
			{
				Node node = GetTreeNode(e.Data);
				// When a category node is dragged, its first child decides whether the drop is
				// allowed.
				if (node != null && node.HasChildNodes)
					node = node.Nodes[0];

				SignalData si = fs.ActiveSheet.GetTag(cr.Row, -1) as SignalData;
				SignalData sk = node != null ? node.Tag as SignalData : null;

				if (si != null && sk != null)
				{// within the same module, EtherCAT and PROFINET transmit channels and XCP memory mappings are no drop targets
					// A drop is always allowed from another module. Within the same module it is
					// allowed only on rows that are not EtherCAT or PROFINET transmit channels and
					// not XCP memory mappings.
					if (sk.UUID != si.UUID || (!si.IsEtherCatTransmitChannel && !si.IsProfinetTransmitChannel && !si.IsXcpMemoryMapping))
					{
						fs.Cursor = Cursors.Default;
						e.Effect = DragDropEffects.Move;
					}
				}
			}
		}

		/// <summary>
		/// Handles drag leave event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Grid_DragLeave(object sender, EventArgs e)
		{
			Form canvas = this.FindForm();
			DragDropAPI.ImageList_DragLeave(canvas.Handle);
		}

		/// <summary>
		/// Handles drag drop event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Grid_DragDrop(object sender, DragEventArgs e)
		{
			FpSpread fs = sender as FpSpread;

			Form canvas = this.FindForm();
			// The drag image is removed first, so it does not stay on screen if an error message
			// box opens.
			DragDropAPI.ImageList_DragLeave(canvas.Handle);

			CellRange cr;
			Point clientPoint = fs.PointToClient(new Point(e.X, e.Y));
			cr = fs.GetCellFromPixel(0, 0, clientPoint.X, clientPoint.Y);

			if (cr.Contains(-1, -1, -1, -1))
				return;

			// When the drop lands on a row that is already part of a block selection, the
			// selection is kept so the source is assigned to the whole block. Otherwise the drop
			// cell becomes the only target.
			if (!fs.ActiveSheet.IsBlockSelected || !fs.ActiveSheet.IsAnyCellInRowSelected(cr.Row))
			// if a block is selected, you should be able to drop the defsig to empty cells
				SetActiveCell(fs, cr.Row, cr.Column, true);

			try
			{
				SetSignalRefsInSelection(fs.ActiveSheet, e.Data);
			}
			catch (Exception ex)
			{
				CUtil.ShowMsgBox(ex.Message, ctlOutputsContainer_Resources.Drop, eMsgBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Handles the edit of analog out sources. Handled as double click and by pressing enter or F2.
		/// </summary>
		/// <param name="sender">The view receives the event notification e.g. the grid.</param>
		/// <param name="e">The event parameters e.g. the view, the row and column index.</param>
		private void m_Grid_SourceCell_Click(object sender, EventArgs e)
		{ // let the active sheet know the selected column
			SheetView sheet = m_Grid.ActiveSheet;
			m_Grid_Model_Selection_Changed(m_Grid, new SheetSelectionModelEventArgs(sheet.ActiveRowIndex, sheet.ActiveColumnIndex, 1, 1));

			EditSource();
		}
		#endregion
	}
}
