using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using DataBaseTools;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Frames;
using System.Windows.Forms.Design;
using FarPoint.Win.Spread.CellType;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using QXDataBase;
using SELDAVIK.GUI.UserControls;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using Resources = SELDAVIK.QuantumX_Assistant.GUI.UserControls; // the namespace of the ctl*_Resources classes

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
	/// <summary>
	/// User control showing Outputs.
	/// </summary>
	public partial class OutputsContainer : System.Windows.Forms.UserControl
	{
		#region Methods

		/// <summary>
		/// Callback for new change event of property grid values.
		/// </summary>
		/// <param name="uuid">The uuid of the object.</param>
		/// <param name="e">property value changed parameters</param>
		/// <param name="signalData">Information about the signal.</param>
		/// <returns>True, if the event can be treated.</returns>
		private bool HandlePropertyValueChangedEvent(ulong uuid, PropertyValueChangedEventArgs e, SignalData signalData)
		{
			if (tabiCanOut.IsSelected)
			{
				switch (e.ChangedItem.PropertyDescriptor?.Name)
				{
					case "Identifier":
						GridItem canIdentifier = GetRootItem(e.ChangedItem);
						if (canIdentifier != null)
						{
							m_XDevices.Channel.ChangeCanIDs(canIdentifier.Value, (uint)e.ChangedItem.Value);
						}
						break;

					case "ExtendedFrame":
						GridItem canExtended = GetRootItem(e.ChangedItem);
						if (canExtended != null)
						{
							m_XDevices.Channel.ChangeCanExtendedFrameFormat(canExtended.Value, (int)e.ChangedItem.Value);
						}
						break;
				}
			}
			if (tabiProfinet.IsSelected)
			{
				switch (e.ChangedItem.PropertyDescriptor?.Name)
				{
					case "Slot":
						if (GetRootItem(e.ChangedItem) != null)
						{
							if ((int)e.ChangedItem.Value < 2)
							{
								CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Slot 1 is reserved for timestamp");
								return false;
							}
						}
						break;

					case "IPAddress":
						if (!CUtil.IsIpValid(e.ChangedItem.Value as string))
						{
							CUtil.WriteLog(CUtil.eTraceType.Warning, 0, string.Format("The given IP address is invalid: '{0}'", e.ChangedItem.Value));
							return false;
						}
						break;

					case "SubnetMask":
						if (!CUtil.IsSubnetMaskValid(e.ChangedItem.Value as string))
						{
							CUtil.WriteLog(CUtil.eTraceType.Warning, 0, string.Format("The given subnet mask is invalid: '{0}'", e.ChangedItem.Value));
							return false;
						}
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the root of the tree of the given grid item.
		/// </summary>
		/// <param name="gridItem">The grid item</param>
		/// <returns>The root grid item of the tree</returns>
		private static GridItem GetRootItem(GridItem gridItem)
		{
			while (gridItem.Parent != null)
			{
				gridItem = gridItem.Parent;
			}
			return gridItem;
		}

		/// <summary>
		/// Edit the current selected signal.
		/// </summary>
		private void EditSignal()
		{
			// Access denied -> Exit
			if (!m_AccessRights.EditModule)
			{
				return;
			}

			FpSpread fpSpread = m_Grid;
			SheetView sheetView = fpSpread.ActiveSheet;
			// No signal -> Exit
			if (sheetView.RowCount == 0)
			{
				return;
			}

			// Get the active signal
			SignalData signalData = sheetView.ActiveRow.Tag as SignalData;

			// do nothing if the data type is set to Off
			if (signalData.IsOff)
			{
				return;
			}

			// If more than one signal is selected and there are analog and can transmitting assignments, the signal dialog cannot be opened (and should not be opened).
			// First check if analog and can are selected; if so, a signal dialog must not be allowed to open.
			int multipleChannels = 0;
			bool hasAnalog = false;
			bool hasCanTransmit = false;
			foreach (Row spreadRow in CUtil.GetAllSelectedRows(sheetView))
			{
				if (spreadRow.Tag is SignalData)
				{
					multipleChannels++;
					SignalData sigData = spreadRow.Tag as SignalData;
					if (!hasAnalog)
					{
						hasAnalog = sigData.IsAnalogOutChannel;
					}
					if (!hasCanTransmit)
					{
						hasCanTransmit = sigData.IsCanTransmitChannel || sigData.IsCanTransmitMappingMessage;
					}
					if (hasAnalog && hasCanTransmit)
					{
						break;
					}
				}
			}
			// selection has both analog and can out signal
			if (hasAnalog && hasCanTransmit)
			{
				// Do not edit signal (would cause a null ref error)
				SetStatusText(null);
				return;
			}

			try
			{
				PauseThread();

				using (frmDialogEditObject frmDialogEditObject = new frmDialogEditObject(m_XDevices))
				{
					frmDialogEditObject.HelpRequested += m_frmMain.frmMain_HelpRequested;
					frmDialogEditObject.HelpButton = true;
					frmDialogEditObject.BackColor = BackColor;

					// Set the bitmap for the CAN message member
					frmDialogEditObject.Image = GetChannelImage(signalData);

					// Make a copy for editing, results are copied back after the edit.
					object obj = (object)m_XDevices.Signal.CloneSignal(signalData);

					// set the relevant fields to write enabled
					m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
					m_XDevices.SetReadOnly(false);
					m_XDevices.AddReadOnlyPropertyNames(obj);

					frmDialogEditObject.Object = obj;
					frmDialogEditObject.ExpandAll = true;

					frmDialogEditObject.ShowDialog(this);
					// Cancel button clears the new settings
					frmDialogEditObject.Object = null;
					frmDialogEditObject.ExpandAll = false;
				}
			}
			finally
			{
				if (m_XDevices != null)
				{
					m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
				}
				ResumeThread();

				SetStatusText(null);
			}
		}

		/// <summary>
		/// Edit signal generator.
		/// </summary>
		private void EditSignalGenerator()
		{
			FpSpread fpSpread = m_Grid;
			SheetView sheetView = fpSpread.ActiveSheet;

			// No signal -> Exit
			if (sheetView.RowCount == 0)
			{
				return;
			}

			// Get the active signal
			SignalData signalData = sheetView.ActiveRow.Tag as SignalData;

			// do nothing if the data type is set to Off
			if (signalData.IsOff)
			{
				return;
			}

			m_XDevices.ShowAlert(null);

			SetStatusText(Resources.ctlOutputsContainer_Resources.Edit_signal_generator);
			sheetView.ClearSelection();

			try
			{
				PauseThread();

				using (frmDialogEditObject frmDialogEditObject = new frmDialogEditObject(m_XDevices))
				{
					frmDialogEditObject.BackColor = BackColor;
					frmDialogEditObject.Text = string.Format(Resources.ctlOutputsContainer_Resources.Edit_signal_generator_0, signalData.SignalPath + ": " + signalData.SignalName);

					// Set the help string
					frmDialogEditObject.InfoText = Resources.ctlOutputsContainer_Resources.Edit_signal_generator;

					frmDialogEditObject.Image = SELDAVIK.QuantumX_Assistant.Properties.Resources.SignalGenerator;

					SignalData sigGenSignalData = m_XDevices.Signal.GetSignalGeneratorSignalData(signalData);

					object sigGenObj = (object)m_XDevices.Signal.CloneSignalGeneratorObject(sigGenSignalData);

					// set the relevant fields to write enabled
					m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
					m_XDevices.SetReadOnly(false);
					m_XDevices.AddReadOnlyPropertyNames(sigGenObj);

					frmDialogEditObject.Object = sigGenObj;
					frmDialogEditObject.ExpandAll = true;

					frmDialogEditObject.ShowDialog(this);

					// OK button sets the new settings
					if (frmDialogEditObject.Object != null)
					{
						m_XDevices.Sensor.SetFunction(sigGenSignalData, frmDialogEditObject.Object, sheetView.ActiveRowIndex, SetSignalInGrid);

						// In case signal generator is inactive, user cannot and should not set the reference.
						if (!sigGenSignalData.IsSignalGeneratorChannelActive)
						{
							Resources.ctlOutputsContainer_Resources.Culture = CUtil.English;
							CUtil.WriteLog(CUtil.eTraceType.Warning, 0, Resources.ctlOutputsContainer_Resources.Signal_reference_will_not_be_set_due_to_inactive_signal_generator);
							Resources.ctlOutputsContainer_Resources.Culture = null;

							CUtil.ShowMsgBox(Resources.ctlOutputsContainer_Resources.Signal_reference_will_not_be_set_due_to_inactive_signal_generator,
								Resources.ctlOutputsContainer_Resources.Edit_signal_generator, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
							SetSignalInGrid(sheetView.ActiveRowIndex, signalData);
						}
						else
						{
							m_XDevices.Signal.SetSignalReference(signalData, sigGenSignalData, null, biOutAdaptScaling.Checked, biOutUseSourceName.Checked, sheetView.ActiveRow.Index, SetSignalInGrid);
						}
					}

					// Canel button clears the new settings
					frmDialogEditObject.Object = null;
					frmDialogEditObject.ExpandAll = false;
				}
			}
			finally
			{
				if (m_XDevices != null)
				{
					m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
				}
				ResumeThread();

				SetStatusText(null);
			}
		}

		/// <summary>
		/// Removes all source references of selected objects.
		/// </summary>
		private void RemoveSourcesInSelection()
		{
			FpSpread fpSpread = m_Grid;
			SheetView sheetView = fpSpread.ActiveSheet;

			// No signal -> Exit
			if (sheetView.RowCount == 0)
			{
				return;
			}

			int activeRowNo = sheetView.ActiveRowIndex;
			int activeColumnNo = sheetView.ActiveColumnIndex;

			m_XDevices.ShowAlert(null);
			CUtil.SetWaitCursor(this);
			SetStatusText(Resources.ctlOutputsContainer_Resources.Remove_source);
			InitProgress();

			// Important: Pause event processing if any
			PauseThread();

			// Get all the selected cells
			CellRange[] cellRanges = CUtil.GetAllSelectedCellRanges(sheetView);

			// Get all the selected signals, remove doublettes
			List<Row> selectedRows = CUtil.GetAllSelectedRows(sheetView, cellRanges, MultipleSettingsBegin).ToList();

			// Check if multiple settings was on
			bool wasMultipleSettingPreschanged = m_XDevices.IsDoMultipleSettings;

			// remove all source signal references
			SignalHelper.eSourceAction sourceAction = SignalHelper.eSourceAction.Replace;

			// Check if can transmit mapping messages rows are selected
			if (tabiCanOut.IsSelected && ChannelHelper.HasMultipleSources(selectedRows))
			{
				// Check if user wants to remove all source reference or keep one.
				frmDialogChoiceSelector.Parameters chioceParameter = new frmDialogChoiceSelector.Parameters();
				chioceParameter.TitleText = Resources.ctlOutputsContainer_Resources.Remove_source;
				chioceParameter.InfoText = Resources.ctlOutputsContainer_Resources.Please_select_which_source_reference_should_be_removed;
				List<string> choiceTextsList = new List<string> { Resources.ctlOutputsContainer_Resources.Remove_all_source_references };
				if (selectedRows.Count == 1)
				{
					SignalData parentData = selectedRows[0].Tag as SignalData;
					choiceTextsList.AddRange(parentData.GetActiveCanTransmitMappingSourceNames());
				}
				List<int> choiceValuesList = new List<int>(choiceTextsList.Count);
				choiceValuesList.Add((int)SignalHelper.eSourceAction.Replace);
				for (int i = 0; i < choiceTextsList.Count - 1; i++)
				{
					choiceValuesList.Add(((int)SignalHelper.eSourceAction.ReplaceNumber) + i);
				}

				string[] choiceTexts = choiceTextsList.ToArray();
				int[] choiceValues = choiceValuesList.ToArray();
				chioceParameter.ChoiceTexts = choiceTexts;
				chioceParameter.ChoiceValues = choiceValues;
				chioceParameter.SelectedChoice = choiceValues[0];
				using (frmDialogChoiceSelector selector = new frmDialogChoiceSelector(chioceParameter))
				{
					selector.ShowDialog(this);
					if (selector.IsCanceled)
					{
						EndAction(true);
						return;
					}

					sourceAction = (SignalHelper.eSourceAction)selector.SelectedChoice;
				}
			}

			double percentPerSignal = (100d - 12) / selectedRows.Count;
			foreach (Row selectedRow in selectedRows)
			{
				SignalData currentSignalData = selectedRow.Tag as SignalData;
				if (currentSignalData != null)
				{
					// If it's turned off we won't remove the source (else sensor analog channels with no sources will be shut off)
					if (!currentSignalData.IsOff)
					{
						// don't remove source for simulated channels
						if (currentSignalData.IsAnalogOutChannel || currentSignalData.IsChannelActive)
						{
							m_XDevices.Signal.RemoveSignalReference(currentSignalData, selectedRow.Index, SetSignalInGrid, sourceAction);
						}
					}

					if ((selectedRows.Count == 1) && currentSignalData.IsCanTransmitMappingMessage)
					{
						// remove analog/digital mapping source
						m_XDevices.ListTree.RefreshOutputsInGrid(currentSignalData, null, selectedRow.Index, SetSignalInGrid);
					}
				}

				IncrementProgress(percentPerSignal);
			}
			SetProgress(100);

			if (wasMultipleSettingPreschanged)
			{
				m_XDevices.MultipleSettingsEnd(false);

				m_XDevices.ListTree.BuildValueIndexLists();
				BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());

				SetActiveCell(m_Grid, activeRowNo, activeColumnNo, true);

				foreach (CellRange range in cellRanges)
					sheetView.AddSelection(range.Row, range.Column, range.RowCount, range.ColumnCount);
			}

			EndAction(true);
		}

		/// <summary>
		/// Retrives or creates the image for the leaf node.
		/// </summary>
		/// <param name="signalData">The object.</param>
		/// <returns>The Image of the tree view.</returns>
		private Image GetChannelImage(SignalData signalData)
		{
			Image image = null;
			string key = signalData.SensorImageKey;
			image = this.SourcesTreeView.ImageList.Images[key];
			if (image != null)
			{
				image.Tag = "with_background";
			}
			return image;
		}

		/// <summary>
		/// Sets a reference or a group of references in the current selection of the sheetView. The given tag must not be null.
		/// </summary>
		/// <param name="sheetView">The sheet to work with.</param>
		/// <param name="treeTag">The tag from a signal tree node.</param>
		/// <returns>True, if setting succeeded at least once.</returns>
		private bool SetSignalRefsInSelection(SheetView sheetView, object treeTag)
		{
			bool gridRefreshNeeded = false;
			bool singleSettingChanged = false;
			bool groupSettingChanged = false;
			bool hasOneSourceAssigned = true;

			// Check if a valid item from source list is selected
			if (treeTag == null)
			{
				return false;
			}
			if (sheetView.RowCount == 0)
			{
				return false;
			}

			int lastActiveRowNo = sheetView.ActiveRowIndex;
			int lastActiveColumnNo = sheetView.ActiveColumnIndex;

			sheetView.ClearSelection();

			m_XDevices.ShowAlert(null);
			CUtil.SetWaitCursor(this);
			SetStatusText(Resources.ctlOutputsContainer_Resources.Set_signal_reference);
			InitProgress();

			// Important: Pause event processing if any
			PauseThread();

			// Interpretate the drag data from the source list
			List<SignalData> sourceSignalDataList = CollectSignalReferencesAndMarkCells(treeTag, sheetView);

			// Check if there is at least one source.
			if (sourceSignalDataList.Count == 0)
			{
				CUtil.ShowMsgBox(Resources.ctlOutputsContainer_Resources.Unable_to_set_the_signal_reference_source_object_not_found,
					Resources.ctlOutputsContainer_Resources.Set_signal_reference, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
				EndAction(true);
				return false;
			}

			bool wasCanTransmitMapping = false;
			int nRequested = 1; // Default for all but can transmit mapping messages is one source.
			SignalHelper.SourceActionParameters sourceParameters = new SignalHelper.SourceActionParameters(); // default action: SignalHelper.eSourceAction.ReferenceFirst

			// Check if can transmit mapping messages rows are selected
			if (tabiCanOut.IsSelected)
			{
				SignalData targetSignalData = (SignalData)sheetView.ActiveRow.Tag;
				wasCanTransmitMapping = targetSignalData.IsCanTransmitMappingMessage;
				if (wasCanTransmitMapping)
				{
					if ((sourceSignalDataList.Count == 1) && targetSignalData.IsSigRefAlreadyMapped(sourceSignalDataList[0]))
					{
						// Overwrite existing?
						if (CUtil.ShowMsgBox(Resources.ctlOutputsContainer_Resources.The_source_is_already_assigned_to_the_messagebrDo_you_want_to_reassign_it, Resources.ctlOutputsContainer_Resources.Set_signal_reference,
							eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							EndAction(true);
							return false;
						}
						targetSignalData.GetSourceActionParametersFromCanTransmitMappingSource(sourceSignalDataList[0], sourceParameters);
					}
					else
					{
						targetSignalData.GetSourceActionParametersFromCanTransmitMessage(sourceParameters);
						if (!ShowCanSourceSelector(sheetView, lastActiveRowNo, targetSignalData, sourceSignalDataList.Count, IsDigitalSignal(sourceSignalDataList[0].ChannelType), sourceParameters, ref nRequested))
						{
							EndAction(true);
							return false;
						}
					}
				}
			}
			else if (tabiEtherCat.IsSelected)
			{
				if (((SignalData)sheetView.ActiveRow.Tag).IsEtherCatAuto)
				{
					Resources.ctlOutputsContainer_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Warning, 0, Resources.ctlOutputsContainer_Resources.No_source_assignment_possiblebrbecause_the_EtherCAT_mapping_is_set_to_Auto);
					Resources.ctlOutputsContainer_Resources.Culture = null;
					CUtil.ShowMsgBox(Resources.ctlOutputsContainer_Resources.No_source_assignment_possiblebrbecause_the_EtherCAT_mapping_is_set_to_Auto,
						Resources.ctlOutputsContainer_Resources.Set_signal_reference, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
					EndAction(true);
					return false;
				}
			}
			else if (tabiProfinet.IsSelected)
			{
				SignalData targetSignalData = (SignalData)sheetView.ActiveRow.Tag;
				if (!ShowProfinetSourceSelector(targetSignalData, sourceParameters))
				{
					EndAction(true);
					return false;
				}
			}

			m_XDevices.ShowAlert(null);

			// set progress for preparing the actions with 5 %
			IncrementProgress(5);

			// Get all the selected cells
			CellRange[] cellRanges = CUtil.GetAllSelectedCellRanges(sheetView);

			// Get all the selected signals, remove doublettes and handle multiple setting
			List<Row> targetSignalDataList = CUtil.GetAllSelectedRows(sheetView, cellRanges, MultipleSettingsBegin).ToList();

			// Check if multiple settings was on
			groupSettingChanged = m_XDevices.IsDoMultipleSettings;

			// The remaining progress, depending on how often RefreshValueIndex has to be called
			// if it is called only once for a whole group of changes, the 10 % have to be deduced from progress
			double percentPerSignal = (100d - m_frmMain.GetProgress() - 10) / targetSignalDataList.Count;

			// the current index in the list of sources
			int currentSourceIndex = 0;

			// Map source references and targets per index.
			int skippedCount = 0;
			using (var sourceEnumerator = sourceSignalDataList.GetEnumerator())
			{
				foreach (Row signalRow in targetSignalDataList)
				{
					if (signalRow.Tag is SignalData targetSignalData)
					{
						singleSettingChanged = targetSignalData.IsOff;

						// when the source action is remove, remove the old sources.
						if (wasCanTransmitMapping && targetSignalData.HasCanTransmitMappingSources)
						{
							// only remove mapping sources, if a group is selected or replace is active.
							if ((wasCanTransmitMapping && sourceParameters.IsMultiple) || (sourceParameters.SourceAction == SignalHelper.eSourceAction.Replace))
								m_XDevices.Signal.RemoveSignalReference(targetSignalData, -1, null, SignalHelper.eSourceAction.Replace);
						}

						for (int i = 0; i < nRequested; i++)
						{
							if (!sourceEnumerator.MoveNext())
							{
								break; // stop iterating if there are no more sources left
							}
							SignalData sourceSignalData = sourceEnumerator.Current;

							if (sourceSignalData != null)
							{
								if ((!sourceSignalData.IsRtAvailable) && (targetSignalData.UUID != sourceSignalData.UUID))
								{
									Resources.ctlOutputsContainer_Resources.Culture = CUtil.English;
									CUtil.WriteLog(CUtil.eTraceType.Warning, 0, Resources.ctlOutputsContainer_Resources.The_signal_reference_is_not_set_for_isochronous_data_transfer + " " + sourceSignalData.ChannelName + " (" + sourceSignalData.SignalPath + ")");
									Resources.ctlOutputsContainer_Resources.Culture = null;
									skippedCount++;
								}
								currentSourceIndex++;

								gridRefreshNeeded |= SetSignalRef(sheetView, signalRow.Index, targetSignalData, sourceSignalData, sourceParameters);
							}
							else if (!groupSettingChanged)
							{
								singleSettingChanged = false;
							}

							// Check if gridrefresh is needed
							if (wasCanTransmitMapping && sourceSignalDataList.Count == 1)
							{
								m_XDevices.ListTree.RefreshOutputsInGrid(targetSignalData, null, signalRow.Index, SetSignalInGrid);
								hasOneSourceAssigned = targetSignalData.ActiveCanTransmitMappingSourceCount >= nRequested;
							}
						}
						IncrementProgress(percentPerSignal);
					}
					else
					{
						CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetSignalRefsInSelection() - Row {0} has no SignalData.", signalRow.Index);
					}
				}
			}
			if (skippedCount > 0)
			{
				if (skippedCount == 1 && currentSourceIndex == 1)
				{
					m_XDevices.ShowAlert(Resources.ctlOutputsContainer_Resources.The_signal_reference_is_not_set_for_isochronous_data_transfer);
				}
				else
				{
					m_XDevices.ShowAlert(Resources.ctlOutputsContainer_Resources.At_least_one_signal_reference_is_not_set_for_isochronous_data_transfer);
				}
			}
			if (groupSettingChanged)
				m_XDevices.MultipleSettingsEnd(false);

			if (singleSettingChanged | groupSettingChanged | gridRefreshNeeded)
			{
				m_XDevices.ListTree.BuildValueIndexLists();
				BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());

				// make sure the target is on the active cell and display it
				SetActiveCell(m_Grid, lastActiveRowNo, (int)eColumns.SignalName, true);

				// and again select the whole selection (catches rare case of an active cell outside the selected cells)
				if (groupSettingChanged && !gridRefreshNeeded)
				{
					foreach (CellRange range in cellRanges)
						sheetView.AddSelection(range.Row, range.Column, range.RowCount, range.ColumnCount);
				}
			}
			// You never know if the selection also changed!?
			else
			{
				SetActiveCell(m_Grid, lastActiveRowNo, (int)eColumns.SignalName, true);
				m_Grid_Model_Selection_Changed(m_Grid, new SheetSelectionModelEventArgs(lastActiveRowNo, (int)eColumns.SignalName, 1, 1));
			}

			// Set progress to 100 %, then clear the status bar and progress bar
			SetProgress(100);

			if (SourcesTreeView.HasCheckBoxes)
			{
				bixSourcesMultiSelect.Checked = false;
			}
			EndAction(!gridRefreshNeeded);

			return hasOneSourceAssigned;
		}

		/// <summary>
		/// Collects the source signal references and marks the target cells.
		/// <list>
		/// 1. signalData object is returned.
		/// </list>
		/// <list>
		/// 2. if dragData contains a treeNode, which has checked childs, all the checked childs are returned. If there are no checked childs, all childs will be returned.
		/// </list>
		/// <list>
		/// 3. The given list will be returned.
		/// </list>
		/// If more than one reference is found, the same amount of target cells will be marked.
		/// </summary>
		/// <param name="treeTag">The tag from a signal tree node.</param>
		/// <param name="sheetView">The sheetView from the output grid.</param>
		/// <returns></returns>
		private List<SignalData> CollectSignalReferencesAndMarkCells(object treeTag, SheetView sheetView)
		{
			List<SignalData> signalDataList = new List<SignalData>();
			int actSignalRow = sheetView.ActiveRowIndex;

			// Handle different types of signalreferences
			if (treeTag is SignalData)
			{
				// Only one signalData object.
				signalDataList.Add((SignalData)treeTag);
			}
			else if (treeTag is IDataObject)
			{
				// Try to get a tree node
				Node node = GetTreeNode(treeTag as IDataObject);

				// get all checked or all if tree does not support checkboxes nodes or a signalData object
				if (node != null)
				{
					if (node.TreeControl is SELDAVIKCheckedAdvTree treeView)
					{
						if (treeView.HasCheckedNode)
						{
							signalDataList.AddRange(treeView.CheckedNodes.Select(checkedNode => checkedNode.Tag as SignalData));
						}
						// Get all sub nodes if there are no checked nodes
						else if (node.HasChildNodes)
						{
							signalDataList.AddRange(node.Nodes.Cast<Node>().Select(childNode => childNode.Tag as SignalData));
						}
					}
					if (signalDataList.Count == 0 && node.Tag is SignalData)
					{
						signalDataList.Add((SignalData)node.Tag);
					}
				}
			}
			// Try to get a list of signalData objects
			else if (treeTag is List<SignalData>)
			{
				signalDataList = (List<SignalData>)treeTag;
			}

			// Mark all target cells according to number of signal references to assign.
			if (signalDataList.Count > 0)
			{
				int numRows = signalDataList.Count;

				// Make sure the active cell is on the signal name column
				SetActiveCell(sheetView.FpSpread, actSignalRow, (int)eColumns.SignalName, true);

				// and select numRows rows
				sheetView.AddSelection(actSignalRow, (int)eColumns.SignalName, numRows, 1);
			}
			return signalDataList;
		}

		/// <summary>
		/// Returns the Node this data object reflects, or null if the data object is
		/// not a Node.
		/// </summary>
		/// <param name="data">The Data Object containing node data to get.</param>
		/// <returns>The Node this data object reflects, or null if the data object is not
		/// a Node.</returns>
		private static Node GetTreeNode(IDataObject data)
		{
			Node treeNode = null;
			if (data.GetDataPresent(typeof(DevComponents.AdvTree.Node)))
			{
				treeNode = data.GetData(typeof(DevComponents.AdvTree.Node)) as DevComponents.AdvTree.Node;
			}
			else if (data.GetDataPresent(typeof(SELDAVIKAdvTreeNode)))
			{
				treeNode = data.GetData(typeof(SELDAVIKAdvTreeNode)) as DevComponents.AdvTree.Node;
			}
			return treeNode;
		}

		/// <summary>
		/// Shows a dialog to edit the start slot.
		/// </summary>
		/// <param name="targetSignalData">The target signal and its target at 1..n .</param>
		/// <param name="sourceActionParameters">The start slot to preset and where to save the source selection.</param>
		/// <returns>True if result is OK, false if result is cancel, start slot and source selection are not changed.</returns>
		private bool ShowProfinetSourceSelector(SignalData targetSignalData, SignalHelper.SourceActionParameters sourceActionParameters)
		{
			sourceActionParameters.ProfinetStartSlot = -1;

			// Keep the start slot if there are already anchestors.
			if (targetSignalData.HasActiveProfinetTransmitChannels)
			{
				return true;
			}

			using (frmDialogStartSlotSelector selector = new frmDialogStartSlotSelector())
			{
				selector.TitleText = Resources.ctlOutputsContainer_Resources.Assign_source;
				selector.InfoText = Resources.ctlOutputsContainer_Resources.Please_enter_the_desired_slot_number_with_which_the_assignment_will_start;
				selector.ShowDialog(this);

				if (selector.IsCanceled)
				{
					return false;
				}
				sourceActionParameters.ProfinetStartSlot = selector.SelectedStartingSlot;
			}
			return true;
		}

		/// <summary>
		/// Asks whether the sources are added to the CAN message's mapping or replace it, and counts
		/// how many of the sources the message takes.
		/// </summary>
		/// <param name="sheetView">The sheet with the target message.</param>
		/// <param name="rowNo">The row of the target message.</param>
		/// <param name="targetSignalData">The target CAN message.</param>
		/// <param name="sourceCount">The number of sources to assign.</param>
		/// <param name="isDigital">The sources are digital signals (one bit each).</param>
		/// <param name="sourceActionParameters">The source action preset from the message and where to save the selection.</param>
		/// <param name="nRequested">The number of sources the message takes.</param>
		/// <returns>True if result is OK, false if result is cancel, source action and count are not changed.</returns>
		private bool ShowCanSourceSelector(SheetView sheetView, int rowNo, SignalData targetSignalData, int sourceCount, bool isDigital, SignalHelper.SourceActionParameters sourceActionParameters, ref int nRequested)
		{
			// A message that already has sources asks whether to keep them.
			if (targetSignalData.HasCanTransmitMappingSources)
			{
				frmDialogChoiceSelector.Parameters choiceParameters = new frmDialogChoiceSelector.Parameters();
				choiceParameters.TitleText = Resources.ctlOutputsContainer_Resources.Assign_source;
				choiceParameters.InfoText = Resources.ctlOutputsContainer_Resources.Set_signal_reference;
				choiceParameters.ChoiceTexts = new[] { CUtil.GetLocalizedEnumText(SignalHelper.eSourceAction.Map), CUtil.GetLocalizedEnumText(SignalHelper.eSourceAction.Replace) };
				choiceParameters.ChoiceValues = new[] { (int)SignalHelper.eSourceAction.Map, (int)SignalHelper.eSourceAction.Replace };
				choiceParameters.SelectedChoice = (int)SignalHelper.eSourceAction.Map;
				using (frmDialogChoiceSelector selector = new frmDialogChoiceSelector(choiceParameters))
				{
					selector.ShowDialog(this);
					if (selector.IsCanceled)
					{
						return false;
					}
					sourceActionParameters.SourceAction = (SignalHelper.eSourceAction)selector.SelectedChoice;
				}
			}

			// The message takes as many sources as fit into its bytes, at least one.
			int bitsPerSource = isDigital ? 1 : Math.Max(1, sourceActionParameters.CanSignalLength);
			nRequested = Math.Max(1, Math.Min(sourceCount, sourceActionParameters.MaxMessageByteCount * 8 / bitsPerSource));
			sourceActionParameters.IsMultiple = nRequested > 1;
			return true;
		}

		/// <summary>
		/// Sets a reference in the given row and updates the progress bar.
		/// </summary>
		/// <param name="sheetView">The sheet to work with.</param>
		/// <param name="rowNo">The row to set.</param>
		/// <param name="signalData">The signal information.</param>
		/// <param name="sourceSignalData">The source signal information.</param>
		/// <param name="sourceParameters">The source action parameters.</param>
		/// <returns>True, of the setting action was successfull. False otherwise.</returns>
		private bool SetSignalRef(SheetView sheetView, int rowNo, SignalData signalData, SignalData sourceSignalData, SignalHelper.SourceActionParameters sourceParameters)
		{
			// In case of inactive signals in the tree, the sheduled measurement object can return incorrectly if this signal is inactive
			// due to MergeChannel setting.
			// Therefore all signals with inactive flag must be handled like ON-signals.
			return (!sheetView.Rows[rowNo].Visible && !signalData.IsOff) ? false : m_XDevices.Signal.SetSignalReference(signalData, sourceSignalData, sourceParameters, biOutAdaptScaling.Checked, biOutUseSourceName.Checked, rowNo, SetSignalInGrid);
		}

		/// <summary>
		/// Checks if the given sheet has a first selection that is a can transmit or can transmit mapping message.
		/// </summary>
		/// <param name="sheetView">The sheetView that contains the selection.</param>
		/// <returns>The given can transmit or can transmit mapping message. Null if none of them was found.</returns>
		private static SignalData GetFirstCanSignalFromGridSelection(SheetView sheetView)
		{
			SignalData canOutput = null;

			foreach (Row row in CUtil.GetAllSelectedRows(sheetView))
			{
				if (row.Tag is SignalData)
				{
					if ((row.Tag as SignalData).IsCanTransmitChannel || (row.Tag as SignalData).IsCanTransmitMappingMessage)
					{
						canOutput = row.Tag as SignalData;
						break;
					}
				}
			}
			return canOutput;
		}

		/// <summary>
		/// Checks if the given sheet has a first selection that is a EtherCat transmit channel.
		/// </summary>
		/// <param name="sheetView">The sheetView that contains the selection.</param>
		/// <returns>The given transmit channel 1. Null if none of them was found.</returns>
		private static SignalData GetFirstEtherCatSignalFromGrid(SheetView sheetView)
		{
			for (int rowIndex = sheetView.ActiveRowIndex; rowIndex >= 0; rowIndex--)
			{
				SignalData signalData = sheetView.GetTag(rowIndex, -1) as SignalData;
				if (!signalData.IsEtherCatTransmitChannel)
				{
					break;
				}
				else if (signalData.ChannelNo == 0)
				{
					return signalData;
				}
			}
			return null;
		}

		/// <summary>
		/// Checks if the given sheet has a first selection that is a EtherCat output channel.
		/// </summary>
		/// <param name="sheetView">The sheetView that contains the selection.</param>
		/// <returns>The row index of the first EtherCat transmit channel. -1, if none of them was found.</returns>
		private static int GetFirstEtherCatSignalRowFromGrid(SheetView sheetView)
		{
			for (int rowIndex = sheetView.ActiveRowIndex; rowIndex >= 0; rowIndex--)
			{
				SignalData signalData = sheetView.GetTag(rowIndex, -1) as SignalData;
				if (!signalData.IsEtherCatTransmitChannel)
				{
					break;
				}
				else if (signalData.ChannelNo == 0)
				{
					return rowIndex;
				}
			}
			return -1;
		}

		#endregion

		#region UI handling

		/// <summary>
		/// Check the current page of the output tab control.
		/// </summary>
		/// <param name="isAOutAvailable">A out is available.</param>
		/// <param name="isCanOutAvailable">Can out is available.</param>
		/// <param name="isEtherCatAvailable">EtherCAT outputs are available.</param>
		/// <param name="isProfinetAvailable">Profinet outputs are available.</param>
		/// <param name="isXcpOnEthernetAvailable">XcpOnEthernet outputs are available.</param>
		/// <returns>False if current page has to change.</returns>
		internal bool SelectedTabOK(
			bool isAOutAvailable,
			bool isCanOutAvailable,
			bool isEtherCatAvailable,
			bool isProfinetAvailable,
			bool isXcpOnEthernetAvailable)
		{
			return ((isAOutAvailable) && (tabStripOutputs.SelectedTab == tabiAOuts))
				|| ((isCanOutAvailable) && (tabStripOutputs.SelectedTab == tabiCanOut))
				|| ((isEtherCatAvailable) && (tabStripOutputs.SelectedTab == tabiEtherCat))
				|| ((isProfinetAvailable) && (tabStripOutputs.SelectedTab == tabiProfinet))
				|| ((isXcpOnEthernetAvailable) && (tabStripOutputs.SelectedTab == tabiXcpOnEthernet));
		}

		/// <summary>
		/// Select the AOut tab.
		/// </summary>
		internal void SelectAOutTab()
		{
			if (tabiAOuts.Visible && (!tabiAOuts.IsSelected))
			{
				this.tabStripOutputs.SelectedTab = this.tabiAOuts;
			}
		}

		/// <summary>
		/// Select the Can out tab.
		/// </summary>
		internal void SelectCanOutTab()
		{
			if (tabiCanOut.Visible && (!tabiCanOut.IsSelected))
			{
				this.tabStripOutputs.SelectedTab = this.tabiCanOut;
			}
		}

		/// <summary>
		/// Select the EtherCAT tab.
		/// </summary>
		internal void SelectEtherCatTab()
		{
			if (tabiEtherCat.Visible && (!tabiEtherCat.IsSelected))
			{
				this.tabStripOutputs.SelectedTab = this.tabiEtherCat;
			}
		}

		/// <summary>
		/// Select the Profinet tab.
		/// </summary>
		internal void SelectProfinetTab()
		{
			if (tabiProfinet.Visible && (!tabiProfinet.IsSelected))
			{
				this.tabStripOutputs.SelectedTab = this.tabiProfinet;
			}
		}

		/// <summary>
		/// Select the XcpOnEthernet tab.
		/// </summary>
		internal void SelectXcpOnEthernetTab()
		{
			if (tabiXcpOnEthernet.Visible && (!tabiXcpOnEthernet.IsSelected))
			{
				this.tabStripOutputs.SelectedTab = this.tabiXcpOnEthernet;
			}
		}

		/// <summary>
		/// Refresh the current sender signal.
		/// </summary>
		private void RefreshEtherCat()
		{
			SheetView sheetView = m_Grid.ActiveSheet;

			// Check min 1 signal row is given
			int firstRowIndex = GetFirstEtherCatSignalRowFromGrid(sheetView);
			if (firstRowIndex == -1)
			{
				m_XDevices.ListTree.BuildValueIndexLists();
				BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());
				return;
			}

			// Refresh all sub signals
			SignalData signalData = sheetView.GetTag(firstRowIndex, -1) as SignalData;
			int maxRow = firstRowIndex + signalData.ChannelCount - 1;
			for (int rowIndex = firstRowIndex; rowIndex < maxRow; rowIndex++)
			{
				signalData = sheetView.GetTag(rowIndex, -1) as SignalData;
				SetSignalInGrid(rowIndex, signalData);
			}
		}
		#endregion
	}
}
