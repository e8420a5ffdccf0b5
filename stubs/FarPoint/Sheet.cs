// Stand-in for the FarPoint Spread library: the sheet as a data model. A SheetView holds rows and columns
// (with their headers and the sheet corner); every cell's value, tag and style is stored in its row, keyed
// by its column, so adding or removing rows moves the data with them.
// Written from the suite's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	/// <summary>One area of a sheet (data, column header, row header or corner): its rows, columns, default style and spans.</summary>
	internal class Area
	{
		internal readonly SheetView Sheet;
		internal readonly List<Row> RowList;
		internal readonly List<Column> ColumnList;
		internal readonly NamedStyle DefaultStyle;
		internal readonly List<CellRange> Spans = new List<CellRange>();

		internal Area(SheetView sheet, List<Row> rows, List<Column> columns, NamedStyle style)
		{
			Sheet = sheet; RowList = rows; ColumnList = columns; DefaultStyle = style;
		}

		internal Row RowAt(int index)
		{
			if (index < 0 || index >= RowList.Count)
				throw new ArgumentOutOfRangeException(nameof(index), index, "row index out of range");
			return RowList[index];
		}

		internal Column ColumnAt(int index)
		{
			if (index < 0 || index >= ColumnList.Count)
				throw new ArgumentOutOfRangeException(nameof(index), index, "column index out of range");
			return ColumnList[index];
		}

		/// <summary>The span that covers (row, column), or null.</summary>
		internal CellRange SpanAt(int row, int column)
		{
			foreach (CellRange s in Spans)
				if (row >= s.Row && row < s.Row + s.RowCount && column >= s.Column && column < s.Column + s.ColumnCount)
					return s;
			return null;
		}

		/// <summary>Style of one cell: cell, then row, then column, then the area default.</summary>
		internal StyleInfo Composite(Row row, Column column)
		{
			StyleInfo s = new StyleInfo();
			if (row.m_Cells.TryGetValue(column, out CellData d))
				s.Inherit(d.Style);
			s.Inherit(row.m_Style);
			s.Inherit(column.m_Style);
			s.Inherit(DefaultStyle);
			return s;
		}
	}

	/// <summary>What a cell stores.</summary>
	internal class CellData
	{
		internal object Value;
		internal object Tag;
		internal readonly StyleInfo Style = new StyleInfo();
	}

	/// <summary>The settings shared by rows and columns.</summary>
	public abstract class AxisItem
	{
		internal readonly StyleInfo m_Style = new StyleInfo();
		internal Area m_Area;

		public object Tag { get; set; }
		bool m_Visible = true;

		public bool Visible { get => m_Visible; set { m_Visible = value; Repaint(); } }
		public bool Resizable { get; set; } = true;
		public MergePolicy MergePolicy { get; set; }
		public Color BackColor { get => m_Style.BackColor; set { m_Style.BackColor = value; Repaint(); } }
		public Color ForeColor { get => m_Style.m_ForeColor ?? Color.Empty; set { m_Style.m_ForeColor = value.IsEmpty ? (Color?)null : value; Repaint(); } }
		public Font Font { get => m_Style.m_Font; set { m_Style.m_Font = value; Repaint(); } }
		public bool Locked { get => m_Style.Locked; set => m_Style.Locked = value; }
		public BaseCellType CellType { get => m_Style.CellType; set { m_Style.CellType = value; Repaint(); } }
		public Border Border { get => m_Style.m_Border; set { m_Style.m_Border = value; Repaint(); } }
		public CellHorizontalAlignment HorizontalAlignment { get => m_Style.HorizontalAlignment; set => m_Style.m_HAlign = value; }
		public CellVerticalAlignment VerticalAlignment { get => m_Style.VerticalAlignment; set => m_Style.m_VAlign = value; }

		internal void Repaint()
		{
			m_Area?.Sheet.Repaint();
		}
	}

	public class Row : AxisItem
	{
		/// <summary>The row's cells in every area it belongs to, keyed by their column.</summary>
		internal readonly Dictionary<Column, CellData> m_Cells = new Dictionary<Column, CellData>();
		float m_Height = SheetView.DefaultRowHeight;

		public int Index => m_Area == null ? -1 : m_Area.RowList.IndexOf(this);

		public float Height { get => m_Height; set { m_Height = value; Repaint(); } }

		/// <summary>Height that fits the tallest text of the row's cells.</summary>
		public float GetPreferredHeight()
		{
			float h = SheetView.DefaultRowHeight;
			if (m_Area == null)
				return h;
			int r = Index;
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
				for (int c = 0; c < m_Area.ColumnList.Count; c++)
					h = Math.Max(h, m_Area.Sheet.MeasureCell(g, m_Area, r, c).Height);
			return h;
		}
	}

	public class Column : AxisItem
	{
		float m_Width = SheetView.DefaultColumnWidth;

		public int Index => m_Area == null ? -1 : m_Area.ColumnList.IndexOf(this);

		public float Width { get => m_Width; set { m_Width = value; Repaint(); } }

		public string DataField { get; set; }

		/// <summary>The editor of the column's cell type.</summary>
		public BaseCellType Editor => CellType as BaseCellType;

		/// <summary>Width that fits the widest text of the column's cells, its header included.</summary>
		public float GetPreferredWidth()
		{
			return m_Area == null ? m_Width : m_Area.Sheet.PreferredWidth(this, m_Area);
		}
	}

	/// <summary>The rows of an area.</summary>
	public class Rows : IEnumerable
	{
		readonly Area m_Area;

		internal Rows(Area area)
		{
			m_Area = area;
		}

		public Row this[int index] => m_Area.RowAt(index);

		public int Count => m_Area.RowList.Count;

		public IEnumerator GetEnumerator()
		{
			return m_Area.RowList.ToList().GetEnumerator();
		}
	}

	/// <summary>The columns of an area.</summary>
	public class Columns : IEnumerable
	{
		readonly Area m_Area;

		internal Columns(Area area)
		{
			m_Area = area;
		}

		public Column this[int index] => m_Area.ColumnAt(index);

		public int Count => m_Area.ColumnList.Count;

		/// <summary>Settings for columns in general; kept, but the header columns it is used for are never resized here.</summary>
		public Column Default { get; } = new Column();

		public IEnumerator GetEnumerator()
		{
			return m_Area.ColumnList.ToList().GetEnumerator();
		}
	}

	/// <summary>The cells of an area: one cell, or a block of cells whose settings are set all at once.</summary>
	public class Cells
	{
		readonly Area m_Area;

		internal Cells(Area area)
		{
			m_Area = area;
		}

		public Cell this[int row, int column] => new Cell(m_Area, m_Area.RowAt(row), m_Area.ColumnAt(column));

		public Cell this[int row, int column, int row2, int column2] => new Cell(m_Area, row, column, row2, column2);
	}

	/// <summary>
	/// A cell (or block of cells). It refers to its row and column objects, so it stays the same cell when
	/// rows move; reading a block reads its first cell, setting sets every cell of it.
	/// </summary>
	public class Cell
	{
		readonly Area m_Area;
		readonly Row m_Row;
		readonly Column m_Column;
		readonly int m_R1, m_C1, m_R2, m_C2;

		internal Cell(Area area, Row row, Column column)
		{
			m_Area = area; m_Row = row; m_Column = column;
		}

		internal Cell(Area area, int row, int column, int row2, int column2)
		{
			m_Area = area;
			m_R1 = Math.Min(row, row2); m_R2 = Math.Max(row, row2);
			m_C1 = Math.Min(column, column2); m_C2 = Math.Max(column, column2);
			m_Row = area.RowAt(m_R1);
			m_Column = area.ColumnAt(m_C1);
			area.RowAt(m_R2);
			area.ColumnAt(m_C2);
			m_IsBlock = true;
		}

		readonly bool m_IsBlock;

		CellData Data
		{
			get
			{
				if (!m_Row.m_Cells.TryGetValue(m_Column, out CellData d))
					m_Row.m_Cells[m_Column] = d = new CellData();
				return d;
			}
		}

		void Set(Action<CellData> set)
		{
			if (!m_IsBlock)
				set(Data);
			else
				for (int r = m_R1; r <= m_R2; r++)
					for (int c = m_C1; c <= m_C2; c++)
						set(new Cell(m_Area, m_Area.RowList[r], m_Area.ColumnList[c]).Data);
			m_Area.Sheet.Repaint();
		}

		T Get<T>(Func<CellData, T> get)
		{
			return m_Row.m_Cells.TryGetValue(m_Column, out CellData d) ? get(d) : get(new CellData());
		}

		public Column Column => m_Column;

		public object Value
		{
			get => Get(d => d.Value);
			set => Set(d => d.Value = value);
		}

		/// <summary>The value as the cell type formats it; setting text stores what the cell type parses from it.</summary>
		public string Text
		{
			get => m_Area.Sheet.FormatValue(m_Area, m_Row, m_Column, Value);
			set => Value = m_Area.Sheet.ParseText(m_Area, m_Row, m_Column, value);
		}

		public object Tag { get => Get(d => d.Tag); set => Set(d => d.Tag = value); }

		public BaseCellType CellType { get => Get(d => d.Style.CellType); set => Set(d => d.Style.CellType = value); }
		public IRenderer Renderer { get => Get(d => d.Style.Renderer); set => Set(d => d.Style.Renderer = value); }
		public Color BackColor { get => Get(d => d.Style.BackColor); set => Set(d => d.Style.BackColor = value); }
		public Color ForeColor { get => Get(d => d.Style.m_ForeColor ?? Color.Empty); set => Set(d => d.Style.m_ForeColor = value.IsEmpty ? (Color?)null : value); }
		public Font Font { get => Get(d => d.Style.m_Font); set => Set(d => d.Style.m_Font = value); }
		public Border Border { get => Get(d => d.Style.m_Border); set => Set(d => d.Style.m_Border = value); }
		public CellHorizontalAlignment HorizontalAlignment { get => Get(d => d.Style.HorizontalAlignment); set => Set(d => d.Style.m_HAlign = value); }
		public CellVerticalAlignment VerticalAlignment { get => Get(d => d.Style.VerticalAlignment); set => Set(d => d.Style.m_VAlign = value); }

		/// <summary>Locked as it applies to the cell: its own setting, else its row's, column's or the area's.</summary>
		public bool Locked
		{
			get => m_Area.Composite(m_Row, m_Column).Locked;
			set => Set(d => d.Style.Locked = value);
		}

		/// <summary>Number of columns the cell spans (1 when it spans none).</summary>
		public int ColumnSpan
		{
			get => m_Area.SpanAt(m_Row.Index, m_Column.Index) is CellRange s && s.Row == m_Row.Index && s.Column == m_Column.Index ? s.ColumnCount : 1;
			set => m_Area.Sheet.SetSpan(m_Area, m_Row.Index, m_Column.Index, 1, value);
		}

		/// <summary>Repaints the cell.</summary>
		public void Invalidate()
		{
			m_Area.Sheet.Repaint();
		}
	}

	/// <summary>A header area (column header, row header) or the sheet corner.</summary>
	public class SheetArea
	{
		internal readonly Area m_Area;

		internal SheetArea(Area area)
		{
			m_Area = area;
			Cells = new Cells(area);
			Rows = new Rows(area);
			Columns = new Columns(area);
		}

		public Cells Cells { get; }
		public Rows Rows { get; }
		public Columns Columns { get; }
		public NamedStyle DefaultStyle => m_Area.DefaultStyle;

		public bool Visible
		{
			get => m_Visible;
			set { m_Visible = value; m_Area.Sheet.Repaint(); }
		}

		bool m_Visible = true;
	}
}
