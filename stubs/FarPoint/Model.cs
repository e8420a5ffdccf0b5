// Stand-in for the FarPoint Spread library: the FarPoint.Win.Spread.Model namespace (cell ranges, the
// selection model with its Changed event, the style and axis models of a sheet).
// Written from the suite's calls only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FarPoint.Win.Spread.Model
{
	public enum MergePolicy { None, Always, Restricted }

	public enum ReferenceStyle { A1, R1C1 }

	public enum SelectionPolicy { Single, Range, MultiRange }

	public enum SelectionUnit { Cell, Row }

	/// <summary>A block of cells; a row or column of -1 (with count -1) stands for all rows or all columns.</summary>
	public class CellRange
	{
		public CellRange(int row, int column, int rowCount, int columnCount)
		{
			Row = row; Column = column; RowCount = rowCount; ColumnCount = columnCount;
		}

		public int Row { get; }
		public int Column { get; }
		public int RowCount { get; }
		public int ColumnCount { get; }

		internal bool Contains(int row, int column)
		{
			return (Row < 0 || (row >= Row && row < Row + RowCount)) && (Column < 0 || (column >= Column && column < Column + ColumnCount));
		}

		/// <summary>True when the given block lies inside this one (-1 standing for all rows or all columns).</summary>
		public bool Contains(int row, int column, int rowCount, int columnCount)
		{
			return Covers(Row, RowCount, row, rowCount) && Covers(Column, ColumnCount, column, columnCount);
		}

		static bool Covers(int start, int count, int otherStart, int otherCount)
		{
			if (start < 0)
				return true;
			return otherStart >= 0 && otherStart >= start && otherStart + otherCount <= start + count;
		}
	}

	public class SheetSelectionModelEventArgs : EventArgs
	{
		public SheetSelectionModelEventArgs(int row, int column, int rowCount, int columnCount)
		{
			Row = row; Column = column; RowCount = rowCount; ColumnCount = columnCount;
		}

		public int Row { get; }
		public int Column { get; }
		public int RowCount { get; }
		public int ColumnCount { get; }
	}

	public delegate void SheetSelectionModelEventHandler(object sender, SheetSelectionModelEventArgs e);

	/// <summary>The selected blocks of a sheet; every change raises Changed with the block it touched.</summary>
	public class SheetSelectionModel
	{
		readonly List<CellRange> m_Ranges = new List<CellRange>();

		public event SheetSelectionModelEventHandler Changed;

		internal SelectionPolicy SelectionPolicy { get; set; } = SelectionPolicy.MultiRange;
		internal SelectionUnit SelectionUnit { get; set; } = SelectionUnit.Cell;

		internal void AddSelection(int row, int column, int rowCount, int columnCount)
		{
			if (SelectionUnit == SelectionUnit.Row)
			{
				column = -1; columnCount = -1;
			}
			if (SelectionPolicy == SelectionPolicy.Single || SelectionPolicy == SelectionPolicy.Range)
				m_Ranges.Clear();
			if (SelectionPolicy == SelectionPolicy.Single && row >= 0)
				rowCount = Math.Min(rowCount, 1);
			m_Ranges.Add(new CellRange(row, column, rowCount, columnCount));
			OnChanged(row, column, rowCount, columnCount);
		}

		internal void ClearSelection()
		{
			if (m_Ranges.Count == 0)
				return;
			m_Ranges.Clear();
			OnChanged(-1, -1, -1, -1);
		}

		internal CellRange[] GetSelections()
		{
			return m_Ranges.ToArray();
		}

		internal bool IsSelected(int row, int column)
		{
			return m_Ranges.Any(r => r.Contains(row, column));
		}

		internal bool IsAnyCellInRowSelected(int row)
		{
			return m_Ranges.Any(r => r.Row < 0 || (row >= r.Row && row < r.Row + r.RowCount));
		}

		/// <summary>Drops the blocks that touch rows at or after index (when rows are removed or inserted).</summary>
		internal void Forget(int index)
		{
			if (m_Ranges.RemoveAll(r => r.Row >= 0 && r.Row + r.RowCount > index) > 0)
				OnChanged(-1, -1, -1, -1);
		}

		void OnChanged(int row, int column, int rowCount, int columnCount)
		{
			Changed?.Invoke(this, new SheetSelectionModelEventArgs(row, column, rowCount, columnCount));
		}
	}

	/// <summary>Style lookups of a sheet.</summary>
	public class SheetStyleModel
	{
		readonly SheetView m_Sheet;

		internal SheetStyleModel(SheetView sheet)
		{
			m_Sheet = sheet;
		}

		/// <summary>The style that applies to the cell; row or column -1 gives the column's or row's own level.</summary>
		public StyleInfo GetCompositeInfo(int row, int column, int zIndex, StyleInfo info = null)
		{
			return m_Sheet.GetCompositeInfo(row, column, info);
		}
	}

	/// <summary>Per row or per column settings of a sheet.</summary>
	public class SheetAxisModel
	{
		readonly SheetView m_Sheet;
		readonly bool m_IsRows;

		internal SheetAxisModel(SheetView sheet, bool isRows)
		{
			m_Sheet = sheet; m_IsRows = isRows;
		}

		/// <summary>Sets the merge policy of one row/column, or of all with index -1.</summary>
		public void SetMergePolicy(int index, MergePolicy policy)
		{
			if (m_IsRows)
				m_Sheet.SetRowMerge(index, policy);
			else
				m_Sheet.SetColumnMerge(index, policy);
		}
	}

	/// <summary>The models behind a sheet.</summary>
	public class SheetModels
	{
		internal SheetModels(SheetView sheet)
		{
			Style = new SheetStyleModel(sheet);
			RowAxis = new SheetAxisModel(sheet, true);
			ColumnAxis = new SheetAxisModel(sheet, false);
		}

		public SheetSelectionModel Selection { get; } = new SheetSelectionModel();
		public SheetStyleModel Style { get; }
		public SheetAxisModel RowAxis { get; }
		public SheetAxisModel ColumnAxis { get; }
	}
}
