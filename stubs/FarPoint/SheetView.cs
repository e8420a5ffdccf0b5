// Stand-in for the FarPoint Spread library: SheetView, one sheet of a spread. It owns the rows and columns
// of the data area and of the headers, the active cell, the selection, spans, the per-sheet colours and a
// simple binding to a list of objects (one row per object, one column per property).
// Written from the suite's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	public enum ClipboardPasteOptions { Values }

	public class SheetView : ISupportInitialize
	{
		internal const float DefaultRowHeight = 20;
		internal const float DefaultColumnWidth = 60;

		readonly List<Row> m_Rows = new List<Row>();
		readonly List<Column> m_Columns = new List<Column>();
		readonly List<Row> m_HeaderRows = new List<Row>();
		readonly List<Column> m_HeaderColumns = new List<Column>();
		internal readonly Area m_Data, m_ColumnHeader, m_RowHeader, m_Corner;
		int m_ActiveRow, m_ActiveColumn;
		object m_DataSource;
		internal FpSpread m_Owner;

		public SheetView()
		{
			m_Data = new Area(this, m_Rows, m_Columns, DefaultStyle);
			m_ColumnHeader = new Area(this, m_HeaderRows, m_Columns, new NamedStyle { BackColor = SystemColors.Control, m_HAlign = CellHorizontalAlignment.Center, m_VAlign = CellVerticalAlignment.Center });
			m_RowHeader = new Area(this, m_Rows, m_HeaderColumns, new NamedStyle { BackColor = SystemColors.Control, m_HAlign = CellHorizontalAlignment.Center, m_VAlign = CellVerticalAlignment.Center });
			m_Corner = new Area(this, m_HeaderRows, m_HeaderColumns, SheetCornerStyle);
			SheetCornerStyle.BackColor = SystemColors.Control;
			Cells = new Cells(m_Data);
			Rows = new Rows(m_Data);
			Columns = new Columns(m_Data);
			ColumnHeader = new SheetArea(m_ColumnHeader);
			RowHeader = new SheetArea(m_RowHeader);
			SheetCorner = new SheetArea(m_Corner);
			Models = new SheetModels(this);
			Resize(m_HeaderRows, 1, m_ColumnHeader);
			Resize(m_HeaderColumns, 1, m_RowHeader);
			m_HeaderColumns[0].Width = 30;
			Resize(m_Columns, 5, m_Data);
			Resize(m_Rows, 10, m_Data);
		}

		public void BeginInit() { }

		public void EndInit() { }

		#region areas and counts

		public Cells Cells { get; }
		public Rows Rows { get; }
		public Columns Columns { get; }
		public SheetArea ColumnHeader { get; }
		public SheetArea RowHeader { get; }
		public SheetArea SheetCorner { get; }
		public SheetModels Models { get; }
		internal NamedStyle DefaultStyle { get; } = new NamedStyle();
		public NamedStyle SheetCornerStyle { get; } = new NamedStyle();

		public int RowCount
		{
			get => m_Rows.Count;
			set => Resize(m_Rows, value, m_Data);
		}

		public int ColumnCount
		{
			get => m_Columns.Count;
			set => Resize(m_Columns, value, m_Data);
		}

		public int ColumnHeaderRowCount
		{
			get => m_HeaderRows.Count;
			set => Resize(m_HeaderRows, value, m_ColumnHeader);
		}

		public void AddRows(int index, int count)
		{
			Insert(m_Rows, index, count, m_Data);
		}

		internal void Resize<T>(List<T> list, int count, Area area) where T : AxisItem, new()
		{
			if (count < 0)
				throw new ArgumentOutOfRangeException(nameof(count));
			if (count > list.Count)
				Insert(list, list.Count, count - list.Count, area);
			else if (count < list.Count)
				Remove(list, count, list.Count - count);
		}

		void Insert<T>(List<T> list, int index, int count, Area area) where T : AxisItem, new()
		{
			if (index < 0 || index > list.Count)
				throw new ArgumentOutOfRangeException(nameof(index));
			for (int i = 0; i < count; i++)
				list.Insert(index, new T { m_Area = area });
			ShiftSpans(list, index, count);
			if (list == (object)m_Rows)
			{
				if (m_ActiveRow >= index && m_ActiveRow < m_Rows.Count - count)
					m_ActiveRow += count;
				Models.Selection.Forget(index);
			}
			Repaint();
		}

		void Remove<T>(List<T> list, int index, int count) where T : AxisItem
		{
			if (index < 0 || count < 0 || index + count > list.Count)
				throw new ArgumentOutOfRangeException(nameof(index));
			List<T> gone = list.GetRange(index, count);
			list.RemoveRange(index, count);
			foreach (T item in gone)
			{
				item.m_Area = null;
				if (item is Column c)
					foreach (Row r in m_Rows.Concat(m_HeaderRows))
						r.m_Cells.Remove(c);
			}
			ShiftSpans(list, index, -count);
			if (list == (object)m_Rows)
			{
				if (m_ActiveRow >= index + count)
					m_ActiveRow -= count;
				else if (m_ActiveRow >= index)
					m_ActiveRow = Math.Min(index, m_Rows.Count - 1);
				Models.Selection.Forget(index);
			}
			else if (list == (object)m_Columns && m_ActiveColumn >= m_Columns.Count)
				m_ActiveColumn = Math.Max(0, m_Columns.Count - 1);
			Repaint();
		}

		/// <summary>Moves the spans of the areas that use list past an insert (delta &gt; 0) or removal (delta &lt; 0) at index.</summary>
		void ShiftSpans(IList list, int index, int delta)
		{
			foreach (Area a in new[] { m_Data, m_ColumnHeader, m_RowHeader, m_Corner })
			{
				bool rows = a.RowList == list, cols = a.ColumnList == list;
				if (!rows && !cols)
					continue;
				for (int i = a.Spans.Count - 1; i >= 0; i--)
				{
					CellRange s = a.Spans[i];
					int start = rows ? s.Row : s.Column, n = rows ? s.RowCount : s.ColumnCount;
					if (start + n <= index)
						continue;
					if (delta < 0 && start < index - delta)
					{
						a.Spans.RemoveAt(i);
						continue;
					}
					start += delta;
					a.Spans[i] = rows ? new CellRange(start, s.Column, s.RowCount, s.ColumnCount) : new CellRange(s.Row, start, s.RowCount, s.ColumnCount);
				}
			}
		}

		/// <summary>Empties the sheet: no rows, the default columns and headers, no selection.</summary>
		public void Reset()
		{
			// Only the data rows and columns, their cells, the spans, the active cell, the data
			// source and the selection are reset here, with 10 rows and 5 columns rebuilt.
			// Colours, styles, SheetName, ZoomFactor and the header row and column counts keep
			// their values, unlike FarPoint Spread, whose Reset returns the whole sheet to its
			// default settings.
			Remove(m_Rows, 0, m_Rows.Count);
			Remove(m_Columns, 0, m_Columns.Count);
			Resize(m_Columns, 5, m_Data);
			Resize(m_Rows, 10, m_Data);
			foreach (Area a in new[] { m_Data, m_ColumnHeader, m_RowHeader, m_Corner })
				a.Spans.Clear();
			m_ActiveRow = m_ActiveColumn = 0;
			m_DataSource = null;
			Models.Selection.ClearSelection();
		}

		#endregion

		#region values

		internal void Repaint()
		{
			m_Owner?.Invalidate();
		}

		/// <summary>The area and row/column objects of a data cell; -1 for the column stands for the row itself.</summary>
		Cell DataCell(int row, int column)
		{
			return Cells[row, column];
		}

		public object GetValue(int row, int column)
		{
			return DataCell(row, column).Value;
		}

		public void SetValue(int row, int column, object value)
		{
			DataCell(row, column).Value = value;
		}

		public string GetText(int row, int column)
		{
			return DataCell(row, column).Text;
		}

		public void SetText(int row, int column, string text)
		{
			DataCell(row, column).Text = text;
		}

		/// <summary>A cell's tag; column -1 means the row's own tag, row and column -1 the sheet's, which keeps none (as
		/// for an empty sheet's active row).</summary>
		public object GetTag(int row, int column)
		{
			if (row < 0 && column < 0)
				return null;
			return column < 0 ? m_Data.RowAt(row).Tag : DataCell(row, column).Tag;
		}

		public void SetTag(int row, int column, object tag)
		{
			if (column < 0)
				m_Data.RowAt(row).Tag = tag;
			else
				DataCell(row, column).Tag = tag;
		}

		/// <summary>The first row after startRow (from the top when null) whose tag equals tag, or null.</summary>
		public Row GetRowFromTag(Row startRow, object tag)
		{
			for (int i = startRow == null ? 0 : startRow.Index + 1; i < m_Rows.Count; i++)
				if (Equals(m_Rows[i].Tag, tag))
					return m_Rows[i];
			return null;
		}

		/// <summary>Sets a block of values starting at (row, column).</summary>
		public void SetArray(int row, int column, object[,] values)
		{
			for (int r = 0; r < values.GetLength(0); r++)
				for (int c = 0; c < values.GetLength(1); c++)
					SetValue(row + r, column + c, values[r, c]);
		}

		/// <summary>Clears the values of a block (row/column -1 for all); without dataOnly the whole cells (tags, styles).</summary>
		public void ClearRange(int row, int column, int rowCount, int columnCount, bool dataOnly)
		{
			int r1 = row < 0 ? 0 : row, r2 = row < 0 ? m_Rows.Count : Math.Min(m_Rows.Count, row + rowCount);
			int c1 = column < 0 ? 0 : column, c2 = column < 0 ? m_Columns.Count : Math.Min(m_Columns.Count, column + columnCount);
			for (int r = r1; r < r2; r++)
				for (int c = c1; c < c2; c++)
				{
					if (!m_Rows[r].m_Cells.TryGetValue(m_Columns[c], out CellData d))
						continue;
					if (dataOnly)
						d.Value = null;
					else
						m_Rows[r].m_Cells.Remove(m_Columns[c]);
				}
			Repaint();
		}

		internal string FormatValue(Area area, Row row, Column column, object value)
		{
			if (area.Composite(row, column).CellType is BaseCellType type)
				return type.Format(value) ?? string.Empty;
			return value?.ToString() ?? string.Empty;
		}

		internal object ParseText(Area area, Row row, Column column, string text)
		{
			if (area.Composite(row, column).CellType is BaseCellType type)
				return type.Parse(text);
			return text;
		}

		internal StyleInfo GetCompositeInfo(int row, int column, StyleInfo info)
		{
			StyleInfo s = info ?? new StyleInfo();
			if (row >= 0 && column >= 0)
				s.Inherit(m_Data.Composite(m_Data.RowAt(row), m_Data.ColumnAt(column)));
			else
			{
				if (row >= 0) s.Inherit(m_Data.RowAt(row).m_Style);
				if (column >= 0) s.Inherit(m_Data.ColumnAt(column).m_Style);
				s.Inherit(DefaultStyle);
			}
			return s;
		}

		#endregion

		#region rows and columns

		public bool GetRowVisible(int row) => m_Data.RowAt(row).Visible;

		public void SetRowVisible(int row, bool visible) { m_Data.RowAt(row).Visible = visible; Repaint(); }

		public bool GetColumnVisible(int column) => m_Data.ColumnAt(column).Visible;

		public void SetColumnVisible(int column, bool visible) { m_Data.ColumnAt(column).Visible = visible; Repaint(); }

		public int GetColumnWidth(int column) => (int)m_Data.ColumnAt(column).Width;

		public void SetColumnWidth(int column, int width) => m_Data.ColumnAt(column).Width = width;

		/// <summary>Sets count columns from column on to width.</summary>
		public void SetMultipleColumnWidths(int column, int count, int width)
		{
			for (int c = column; c < Math.Min(m_Columns.Count, column + count); c++)
				m_Columns[c].Width = width;
		}

		/// <summary>Width that fits the widest formatted text of the column, its header cells included.</summary>
		public float GetPreferredColumnWidth(int column)
		{
			return PreferredWidth(m_Data.ColumnAt(column), m_Data);
		}

		/// <summary>The same, the header cells left out where ignoreHeaders is set.</summary>
		public float GetPreferredColumnWidth(int column, bool ignoreHeaders)
		{
			return PreferredWidth(m_Data.ColumnAt(column), m_Data, ignoreHeaders);
		}

		internal float PreferredWidth(Column col, Area area, bool ignoreHeaders = false)
		{
			float w = 0;
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				int c = area.ColumnList.IndexOf(col);
				for (int r = 0; r < area.RowList.Count; r++)
					w = Math.Max(w, MeasureCell(g, area, r, c).Width);
				if (area == m_Data && !ignoreHeaders)
					for (int r = 0; r < m_HeaderRows.Count; r++)
						if (m_ColumnHeader.SpanAt(r, c) == null)
							w = Math.Max(w, MeasureCell(g, m_ColumnHeader, r, c).Width);
			}
			return w;
		}

		/// <summary>Size a cell needs: its renderer's preferred size, else its text plus a small margin.</summary>
		internal SizeF MeasureCell(Graphics g, Area area, int row, int column)
		{
			Row r = area.RowList[row];
			Column c = area.ColumnList[column];
			StyleInfo style = area.Composite(r, c);
			object value = r.m_Cells.TryGetValue(c, out CellData d) ? d.Value : null;
			Font font = style.Font ?? m_Owner?.Font ?? Control.DefaultFont;
			IRenderer renderer = style.Renderer ?? style.CellType as IRenderer;
			if (renderer != null)
				return renderer.GetPreferredSize(g, new Size((int)c.Width, (int)r.Height), MakeAppearance(style, font), value, ZoomFactor);
			SizeF s = g.MeasureString(FormatValue(area, r, c, value), font);
			return new SizeF(s.Width + 6, s.Height + 4);
		}

		internal Appearance MakeAppearance(StyleInfo style, Font font)
		{
			Color fore = style.ForeColor.IsEmpty ? SystemColors.WindowText : style.ForeColor;
			return new Appearance
			{
				BackColor = style.BackColor.IsEmpty ? SystemColors.Window : style.BackColor,
				ForeColor = fore,
				LockBackColor = LockBackColor,
				SelectionBackColor = SelectionBackColor,
				SelectionForeColor = SelectionForeColor.IsEmpty ? fore : SelectionForeColor,	// none set: the cell's own text colour
				Font = font,
				HorizontalAlignment = style.HorizontalAlignment,
				VerticalAlignment = style.VerticalAlignment,
				DrawSecondaryButton = true,
			};
		}

		public void SetRowMerge(int row, MergePolicy policy)
		{
			foreach (Row r in row < 0 ? m_Rows.ToList() : new List<Row> { m_Data.RowAt(row) })
				r.MergePolicy = policy;
		}

		public void SetColumnMerge(int column, MergePolicy policy)
		{
			foreach (Column c in column < 0 ? m_Columns.ToList() : new List<Column> { m_Data.ColumnAt(column) })
				c.MergePolicy = policy;
		}

		/// <summary>Joins a block of data cells into one cell shown with the value of its first cell.</summary>
		public void AddSpanCell(int row, int column, int rowCount, int columnCount)
		{
			SetSpan(m_Data, row, column, rowCount, columnCount);
		}

		public void AddColumnHeaderSpanCell(int row, int column, int rowCount, int columnCount)
		{
			SetSpan(m_ColumnHeader, row, column, rowCount, columnCount);
		}

		internal void SetSpan(Area area, int row, int column, int rowCount, int columnCount)
		{
			area.Spans.RemoveAll(s => s.Row < row + rowCount && row < s.Row + s.RowCount && s.Column < column + columnCount && column < s.Column + s.ColumnCount);
			if (rowCount > 1 || columnCount > 1)
				area.Spans.Add(new CellRange(row, column, rowCount, columnCount));
			Repaint();
		}

		#endregion

		#region active cell and selection

		public int ActiveRowIndex
		{
			get => m_Rows.Count == 0 ? -1 : m_ActiveRow;
			set { m_ActiveRow = value; Repaint(); }
		}

		public int ActiveColumnIndex
		{
			get => m_Columns.Count == 0 ? -1 : m_ActiveColumn;
			set { m_ActiveColumn = value; Repaint(); }
		}

		public Row ActiveRow => ActiveRowIndex >= 0 && ActiveRowIndex < m_Rows.Count ? m_Rows[ActiveRowIndex] : null;

		internal Column ActiveColumn => ActiveColumnIndex >= 0 && ActiveColumnIndex < m_Columns.Count ? m_Columns[ActiveColumnIndex] : null;

		public Cell ActiveCell => ActiveRow != null && ActiveColumn != null ? new Cell(m_Data, ActiveRow, ActiveColumn) : null;

		public void SetActiveCell(int row, int column)
		{
			SetActiveCell(row, column, true);
		}

		/// <summary>Moves the active cell; with clearSelection the selection becomes just that cell.</summary>
		public void SetActiveCell(int row, int column, bool clearSelection)
		{
			m_ActiveRow = row;
			m_ActiveColumn = column;
			if (clearSelection)
			{
				Models.Selection.ClearSelection();
				if (row >= 0 && column >= 0)
					Models.Selection.AddSelection(row, column, 1, 1);
			}
			Repaint();
		}

		public OperationMode OperationMode { get; set; } = OperationMode.Normal;

		public SelectionPolicy SelectionPolicy { get => Models.Selection.SelectionPolicy; set => Models.Selection.SelectionPolicy = value; }

		public SelectionUnit SelectionUnit { get => Models.Selection.SelectionUnit; set => Models.Selection.SelectionUnit = value; }

		public SelectionStyles SelectionStyle { get; set; } = SelectionStyles.SelectionColors;

		public void AddSelection(int row, int column, int rowCount, int columnCount)
		{
			Models.Selection.AddSelection(row, column, rowCount, columnCount);
			Repaint();
		}

		public void ClearSelection()
		{
			Models.Selection.ClearSelection();
			Repaint();
		}

		public CellRange[] GetSelections() => Models.Selection.GetSelections();

		public bool IsSelected(int row, int column) => Models.Selection.IsSelected(row, column);

		public bool IsAnyCellInRowSelected(int row) => Models.Selection.IsAnyCellInRowSelected(row);

		/// <summary>True when more than one row, or more than one cell of a row, is selected.</summary>
		public bool IsBlockSelected
		{
			get
			{
				CellRange[] ranges = GetSelections();
				return ranges.Length > 1 || ranges.Any(r => (r.Row < 0 ? RowCount : r.RowCount) > 1 || (r.Column >= 0 && r.ColumnCount > 1));
			}
		}

		#endregion

		#region appearance and misc

		public string SheetName { get; set; } = "Sheet1";
		public FpSpread FpSpread => m_Owner;
		public object Tag { get; set; }
		public float ZoomFactor { get; set; } = 1f;
		public ReferenceStyle ReferenceStyle { get; set; }
		public HeaderAutoText RowHeaderAutoText { get; set; }
		public Color LockBackColor { get; set; } = Color.Empty;
		public Color SelectionBackColor { get; set; } = SystemColors.Highlight;
		public Color SelectionForeColor { get; set; } = Color.Empty;
		public Color GrayAreaBackColor { get; set; } = SystemColors.ControlDark;
		public GridLine HorizontalGridLine { get; } = new GridLine(Color.LightGray, SystemColors.ControlDark);

		/// <summary>
		/// Shows a list (array, collection, DataTable view) of objects: one row per item, one text column per
		/// browsable property with the property's display name as header.
		/// </summary>
		public object DataSource
		{
			get => m_DataSource;
			// Values are copied into the cells once, when the source is set. Later changes to the
			// list or its items do not show, and text typed into a cell is never written back to
			// the item, unlike a bound sheet in FarPoint Spread, which keeps its cells tied to the
			// data source.
			set
			{
				m_DataSource = value;
				IList items = value is IListSource src ? src.GetList() : value as IList;
				if (items == null)
					return;
				PropertyDescriptorCollection props = items is ITypedList typed ? typed.GetItemProperties(null)
					: TypeDescriptor.GetProperties(items.GetType().IsArray ? items.GetType().GetElementType() : items.Count > 0 ? items[0].GetType() : typeof(object));
				List<PropertyDescriptor> shown = props.Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).ToList();
				RowCount = 0;
				ColumnCount = shown.Count;
				RowCount = items.Count;
				for (int c = 0; c < shown.Count; c++)
				{
					m_Columns[c].CellType = new TextCellType();
					m_Columns[c].DataField = shown[c].Name;
					ColumnHeader.Cells[m_HeaderRows.Count - 1, c].Value = shown[c].DisplayName;
					for (int r = 0; r < items.Count; r++)
						Cells[r, c].Value = shown[c].GetValue(items[r]);
				}
			}
		}

		/// <summary>Copies the selected block (else the active cell) to the clipboard as tab separated text.</summary>
		public void ClipboardCopy()
		{
			CellRange r = GetSelections().FirstOrDefault() ?? new CellRange(ActiveRowIndex, ActiveColumnIndex, 1, 1);
			int r1 = Math.Max(0, r.Row), c1 = Math.Max(0, r.Column);
			int r2 = r.Row < 0 ? RowCount : r.Row + r.RowCount, c2 = r.Column < 0 ? ColumnCount : r.Column + r.ColumnCount;
			StringBuilder sb = new StringBuilder();
			for (int row = r1; row < r2; row++)
			{
				for (int col = c1; col < c2; col++)
					sb.Append(col > c1 ? "\t" : "").Append(GetText(row, col));
				sb.Append("\r\n");
			}
			if (sb.Length > 0)
				Clipboard.SetText(sb.ToString());
		}

		/// <summary>Pastes tab separated clipboard text from the active cell on, into unlocked cells inside the sheet.</summary>
		public void ClipboardPaste() { ClipboardPaste(ClipboardPasteOptions.Values); }

		/// <summary>
		/// options is ignored, and the enum offers only Values, so clipboard text is always pasted
		/// as plain values through SetText. FarPoint Spread's ClipboardPasteOptions also has
		/// choices for formatting and formulas.
		/// </summary>
		public void ClipboardPaste(ClipboardPasteOptions options)
		{
			if (!Clipboard.ContainsText() || ActiveRowIndex < 0 || ActiveColumnIndex < 0)
				return;
			string[] lines = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
			for (int i = 0; i < lines.Length && ActiveRowIndex + i < RowCount; i++)
			{
				string[] parts = lines[i].Split('\t');
				for (int j = 0; j < parts.Length && ActiveColumnIndex + j < ColumnCount; j++)
					if (!Cells[ActiveRowIndex + i, ActiveColumnIndex + j].Locked)
						SetText(ActiveRowIndex + i, ActiveColumnIndex + j, parts[j]);
			}
		}

		#endregion
	}
}
