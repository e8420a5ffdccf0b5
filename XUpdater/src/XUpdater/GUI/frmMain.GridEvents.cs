using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.Properties;
using SELDAVIK.XUpdater.XAPI;
using DevComponents.DotNetBar;

namespace SELDAVIK.XUpdater.GUI
{
	/// <summary>
	/// Context menu handlers of the grid that the designer wires, and the module info panel.
	/// </summary>
	public partial class frmMain : Office2007RibbonForm
	{
		#region context menu events
		private void bixSelectAll_Click(object sender, EventArgs e)
		{
			SetAllCheckBoxes(true);
		}

		private void bixDeselectAll_Click(object sender, EventArgs e)
		{
			SetAllCheckBoxes(false);
		}

		private void bixMarkSameType_Click(object sender, EventArgs e)
		{
			SetSameTypeCheckBoxes(true);
		}

		private void bixUnMarkSameType_Click(object sender, EventArgs e)
		{
			SetSameTypeCheckBoxes(false);
		}

		/// <summary>
		/// Blinks the LED of the module the context menu was opened on (bixLedFlashing.Tag) until
		/// the LED dialog is closed.
		/// </summary>
		private void bixLedFlashing_Click(object sender, EventArgs e)
		{
			clModulInfo modul = bixLedFlashing.Tag as clModulInfo;
			if (modul == null) return;

			QXFramework.eLedMode ledMode = (QXFramework.eLedMode)Enum.Parse(typeof(QXFramework.eLedMode), Settings.Default.LedMode);
			if (clQXFrameworkUtilites.BlinkLed(modul.UUID, ledMode, true))
			{
				frmLedFlashing dialog = new frmLedFlashing(modul.UUID);
				dialog.ShowDialog(this);
				dialog.Dispose();
			}
			// stop blinking, also when it could not be started
			clQXFrameworkUtilites.BlinkLed(modul.UUID, ledMode, false);
		}

		/// <summary>
		/// Restarts the module the context menu was opened on (bixRebootDevice.Tag) after the same
		/// question as the reboot button.
		/// </summary>
		private void bixRebootDevice_Click(object sender, EventArgs e)
		{
			clModulInfo modul = bixRebootDevice.Tag as clModulInfo;
			if (modul == null) return;

			string question = frmMain_Resources.IfTheModuleCanBeRestarted + ":";
			if (modul.SystemParameters != null)
			{
				question += System.Environment.NewLine + "[" + modul.HEX_UUID + "] " + modul.SystemParameters.ModuleName;
			}
			if (CUtil.ShowMsgBox(question, bixRebootDevice.Text, eMsgBoxButtons.YesNo) == DialogResult.Yes)
			{
				ShowFlashMessage(new List<clModulInfo>() { modul }, true);
			}
		}
		#endregion

		#region grid events
		/// <summary>
		/// The progress column takes the width the other columns leave.
		/// </summary>
		private void m_Grid_Resize(object sender, EventArgs e)
		{
			FitProgressColumn();
		}

		private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
		{
			FitProgressColumn();
		}

		/// <summary>
		/// A firmware check box was clicked: Write is enabled while any box is checked.
		/// </summary>
		private void m_Grid_ButtonClicked(object sender, EditorNotifyEventArgs e)
		{
			if (e.Column == (int)eMainGridCol.ChkFirmWare)
			{
				UpdataCheckBox(e.Row, e.Column, m_Grid);
			}
		}

		/// <summary>
		/// Choosing a firmware file checks the row; choosing a placeholder entry unchecks it.
		/// </summary>
		private void m_Grid_ComboSelChange(object sender, EditorNotifyEventArgs e)
		{
			ComboBox combo = e.EditingControl as ComboBox;
			if (e.Column != (int)eMainGridCol.CbFirmWareFile || combo == null || combo.SelectedItem == null) return;

			string fileName = combo.SelectedItem.ToString();
			bool isFile = fileName != frmMain_Resources.cbTxtPleaseChoose && fileName != frmMain_Resources.cbTxtNoFile;
			SetCheckBoxValue(m_Grid.ActiveSheet, e.Row, (int)eMainGridCol.ChkFirmWare, isFile);
		}

		/// <summary>
		/// The chosen file is stored in the cell as soon as the list closes.
		/// </summary>
		private void m_Grid_ComboCloseUp(object sender, EditorNotifyEventArgs e)
		{
			m_Grid.StopCellEditing();
		}

		/// <summary>
		/// Shows the module's type, name and address over its model cell, and the text of the
		/// other cells over them.
		/// </summary>
		private void m_Grid_TextTipFetch(object sender, TextTipFetchEventArgs e)
		{
			SheetView sheet = m_Grid.ActiveSheet;
			if (e.ColumnHeader || e.RowHeader || e.Row < 0 || e.Row >= sheet.RowCount || e.Column < 0) return;

			clModulInfo modul = sheet.Rows[e.Row].Tag as clModulInfo;
			if (e.Column == (int)eMainGridCol.Model && modul != null && modul.SystemParameters != null)
			{
				string address = modul.ModuleInfo != null ? modul.ModuleInfo.IpAddress : string.Empty;
				ShowSuperTooltip(m_Grid, modul.SystemParameters.ModuleType + " [" + modul.HEX_UUID + "]", modul.SystemParameters.ModuleName + Environment.NewLine + address, string.Empty, null);
			}
			else
			{
				string text = sheet.GetText(e.Row, e.Column);
				if (!string.IsNullOrEmpty(text))
				{
					ShowSuperTooltip(m_Grid, string.Empty, text, string.Empty, null);
				}
			}
		}

		/// <summary>
		/// The tip is hidden while the pointer is outside the data cells.
		/// </summary>
		private void m_Grid_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_Grid.GetCellFromPixel(0, 0, e.X, e.Y).Row < 0 && superTooltip2.IsTooltipVisible)
			{
				superTooltip2.HideTooltip();
			}
		}
		#endregion

		private void FitProgressColumn()
		{
			if (m_Grid == null || m_Grid.ActiveSheet == null || m_Grid.ActiveSheet.ColumnCount <= (int)eMainGridCol.Progress) return;
			m_Grid.ActiveSheet.Columns[(int)eMainGridCol.Progress].Width = GetAlignedColumnWidth(m_Grid, m_Grid.ActiveSheet, (int)eMainGridCol.Progress);
		}

		/// <summary>
		/// Sets the firmware check box of every row.
		/// </summary>
		private void SetAllCheckBoxes(bool check)
		{
			SheetView sheet = m_Grid.ActiveSheet;
			for (int row = 0; row < sheet.RowCount; row++)
			{
				SetCheckBoxValue(sheet, row, (int)eMainGridCol.ChkFirmWare, check);
			}
		}

		/// <summary>
		/// Sets the firmware check box of every row whose module has the type of the module in the
		/// row the context menu was opened on.
		/// </summary>
		private void SetSameTypeCheckBoxes(bool check)
		{
			SheetView sheet = m_Grid.ActiveSheet;
			if (sheet.RowCount == 0) return;
			CellClickEventArgs click = bixSelectMarked.Tag as CellClickEventArgs;
			int clickedRow = click != null ? click.Row : sheet.ActiveRowIndex;
			clModulInfo clicked = clickedRow >= 0 && clickedRow < sheet.RowCount ? sheet.Rows[clickedRow].Tag as clModulInfo : null;
			if (clicked == null || clicked.SystemParameters == null) return;

			for (int row = 0; row < sheet.RowCount; row++)
			{
				clModulInfo modul = sheet.Rows[row].Tag as clModulInfo;
				if (modul != null && modul.SystemParameters != null && modul.SystemParameters.ModuleType == clicked.SystemParameters.ModuleType)
				{
					SetCheckBoxValue(sheet, row, (int)eMainGridCol.ChkFirmWare, check);
				}
			}
		}

		/// <summary>
		/// Shows the system parameters of the module in the first row of the range (the active row
		/// when whole columns are selected) in the info panel.
		/// </summary>
		private void ShowInfosInPropertyGrid(CellRange range, SheetView sheet)
		{
			int row = range.Row >= 0 ? range.Row : sheet.ActiveRowIndex;
			clModulInfo modul = row >= 0 && row < sheet.RowCount ? sheet.Rows[row].Tag as clModulInfo : null;
			propertyGrid1.SelectedObject = modul != null ? modul.SystemParameters : null;
			propertyGrid1.Refresh();   // the same object again (after a rename) is not redrawn by itself
		}
	}
}
