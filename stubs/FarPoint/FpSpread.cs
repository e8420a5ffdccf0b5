// Stand-in for the FarPoint Spread library: FpSpread, the grid control. It draws its active sheet as a plain
// grid (headers, cells through their cell types or renderers, grid lines, selection, focus), scrolls with
// the wheel, resizes columns by dragging a header edge, edits cells with the cell types' editor controls,
// and turns mouse and keys into the spread's events (CellClick, CellDoubleClick, ButtonClicked, Change,
// Combo*, EditMode*, SelectionChanged, ColumnWidthChanged, TextTipFetch, ClipboardPasting).
// Written from the suite's calls only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	public enum TextTipPolicy { Off, Fixed }

	/// <summary>
	/// Only two values exist in this stub. FarPoint Spread also has Always.
	/// </summary>
	public enum ScrollBarPolicy { AsNeeded, Never }

	public enum ScrollBarTrackPolicy { Off, Both }

	/// <summary>
	/// Only two values exist in this stub. FarPoint Spread also has Bottom and Nearest.
	/// </summary>
	public enum VerticalPosition { Top, Center }

	public enum SelectionBlockOptions { None }

	/// <summary>The text box that edits text, number and general cells.</summary>
	public class GeneralEditor : TextBox
	{
	}

	/// <summary>Draws the mark around the active cell.</summary>
	public interface IFocusIndicatorRenderer
	{
		void Paint(Graphics g, Rectangle r);
	}

	/// <summary>The sheets of a spread.</summary>
	public class SheetViewCollection : IEnumerable<SheetView>
	{
		readonly FpSpread m_Owner;
		readonly List<SheetView> m_Sheets = new List<SheetView>();

		internal SheetViewCollection(FpSpread owner)
		{
			m_Owner = owner;
		}

		public int Count => m_Sheets.Count;

		internal SheetView this[int index] => m_Sheets[index];

		public void Add(SheetView sheet)
		{
			sheet.m_Owner = m_Owner;
			m_Sheets.Add(sheet);
			if (m_Owner.ActiveSheetIndex < 0)
				m_Owner.ActiveSheetIndex = 0;
			m_Owner.Invalidate();
		}

		public IEnumerator<SheetView> GetEnumerator() => m_Sheets.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => m_Sheets.GetEnumerator();
	}

	public class FpSpread : Control, ISupportInitialize
	{
		enum Part { None, Data, ColumnHeader, RowHeader, Corner }

		/// <summary>A visible row or column: its index and its place on screen.</summary>
		struct Slot
		{
			public int Index, Pos, Size;
		}

		class DefaultFocusRenderer : IFocusIndicatorRenderer
		{
			public void Paint(Graphics g, Rectangle r)
			{
				using (Pen pen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
					g.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
			}
		}

		static readonly BaseCellType s_GeneralType = new BaseCellType();
		readonly SpreadView m_View;
		readonly Dictionary<InputMapMode, InputMap> m_InputMaps = new Dictionary<InputMapMode, InputMap>();
		int m_ActiveSheetIndex = -1;
		int m_TopRow;
		int m_ResizeColumn = -1, m_ResizeStartX;
		float m_ResizeStartWidth;
		Point m_TipCell = new Point(-1, -1);
		Control m_Editor;
		BaseCellType m_EditorType;
		int m_EditRow, m_EditColumn;
		int m_SuspendCount;

		public FpSpread()
		{
			m_View = new SpreadView(this);
			Sheets = new SheetViewCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
		}

		#region events

		public event CellClickEventHandler CellClick;
		public event CellClickEventHandler CellDoubleClick;
		public event EditorNotifyEventHandler ButtonClicked;
		public event EditorNotifyEventHandler ComboSelChange;
		public event EditorNotifyEventHandler ComboDropDown;
		public event EditorNotifyEventHandler ComboCloseUp;
		public event ChangeEventHandler Change;
		public event EventHandler EditModeOn;
		public event EventHandler EditModeOff;
		public event SelectionChangedEventHandler SelectionChanged;
		public event ColumnWidthChangedEventHandler ColumnWidthChanged;
		public event TextTipFetchEventHandler TextTipFetch;
		public event ClipboardPastingEventHandler ClipboardPasting;

		#endregion

		#region properties

		public SheetViewCollection Sheets { get; }

		public int ActiveSheetIndex
		{
			get => m_ActiveSheetIndex;
			set { m_ActiveSheetIndex = value; Invalidate(); }
		}

		public SheetView ActiveSheet => m_ActiveSheetIndex >= 0 && m_ActiveSheetIndex < Sheets.Count ? Sheets[m_ActiveSheetIndex] : null;

		public string About { get; set; }
		public BorderStyle BorderStyle { get; set; } = BorderStyle.Fixed3D;
		public bool AutoClipboard { get; set; } = true;
		public bool RetainSelectionBlock { get; set; } = true;
		public bool EditModeReplace { get; set; }
		public bool CellNoteIndicatorVisible { get; set; } = true;
		public bool ScrollBarShowMax { get; set; }
		public bool ScrollBarMaxAlign { get; set; }
		public int VerticalScrollBarWidth { get; set; } = SystemInformation.VerticalScrollBarWidth;
		/// <summary>
		/// The scroll bar settings are kept only. This stub draws no scroll bars, so rows scroll
		/// only with the wheel, the arrow keys and ShowRow. FarPoint Spread shows its scroll bars
		/// according to these policies.
		/// </summary>
		public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
		public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }
		public ScrollBarTrackPolicy ScrollBarTrackPolicy { get; set; }
		public SelectionBlockOptions SelectionBlockOptions { get; set; }
		public TextTipPolicy TextTipPolicy { get; set; } = TextTipPolicy.Off;
		/// <summary>
		/// Kept only: TextTipFetch is raised at once when the pointer reaches another cell, with no
		/// delay, and no tip is ever shown.
		/// </summary>
		public int TextTipDelay { get; set; } = 500;
		public TipAppearance TextTipAppearance { get; set; } = new TipAppearance();
		public IFocusIndicatorRenderer FocusRenderer { get; set; } = new DefaultFocusRenderer();

		public float ZoomFactor
		{
			get => ActiveSheet?.ZoomFactor ?? 1f;
			set { if (ActiveSheet != null) ActiveSheet.ZoomFactor = value; Invalidate(); }
		}

		/// <summary>The control editing the active cell, or null.</summary>
		public Control EditingControl => m_Editor;

		public bool IsLayoutSuspended => m_SuspendCount > 0;

		public new void SuspendLayout()
		{
			m_SuspendCount++;
			base.SuspendLayout();
		}

		public new void ResumeLayout()
		{
			ResumeLayout(true);
		}

		public new void ResumeLayout(bool performLayout)
		{
			m_SuspendCount = Math.Max(0, m_SuspendCount - 1);
			base.ResumeLayout(performLayout);
			Invalidate();
		}

		/// <summary>True while a cell editor is shown.</summary>
		public bool EditMode
		{
			get => m_Editor != null;
			set
			{
				if (value && m_Editor == null && ActiveSheet != null)
					StartEditing(ActiveSheet.ActiveRowIndex, ActiveSheet.ActiveColumnIndex);
				else if (!value)
					StopCellEditing();
			}
		}

		public void BeginInit() { }

		public void EndInit() { }

		#endregion

		#region layout

		float Zoom => ZoomFactor <= 0 ? 1f : ZoomFactor;

		int HeaderHeight(SheetView s) => s.ColumnHeader.Visible ? s.ColumnHeader.Rows.Cast<Row>().Where(r => r.Visible).Sum(r => (int)(r.Height * Zoom)) : 0;

		int HeaderWidth(SheetView s) => s.RowHeader.Visible ? s.RowHeader.Columns.Cast<Column>().Where(c => c.Visible).Sum(c => (int)(c.Width * Zoom)) : 0;

		/// <summary>The visible rows of list from first on, placed from start until the control's end.</summary>
		List<Slot> RowSlots(List<Row> list, int first, int start, bool all)
		{
			List<Slot> slots = new List<Slot>();
			int y = start;
			for (int i = Math.Max(0, first); i < list.Count && (all || y < ClientSize.Height); i++)
			{
				if (!list[i].Visible)
					continue;
				int h = (int)(list[i].Height * Zoom);
				slots.Add(new Slot { Index = i, Pos = y, Size = h });
				y += h;
			}
			return slots;
		}

		List<Slot> ColumnSlots(List<Column> list, int first, int start, bool all)
		{
			List<Slot> slots = new List<Slot>();
			int x = start;
			for (int i = Math.Max(0, first); i < list.Count && (all || x < ClientSize.Width); i++)
			{
				if (!list[i].Visible)
					continue;
				int w = (int)(list[i].Width * Zoom);
				slots.Add(new Slot { Index = i, Pos = x, Size = w });
				x += w;
			}
			return slots;
		}

		/// <summary>Which part and cell the point (x, y) is on.</summary>
		Part HitTest(int x, int y, out int row, out int column)
		{
			row = column = -1;
			SheetView s = ActiveSheet;
			if (s == null)
				return Part.None;
			int hh = HeaderHeight(s), hw = HeaderWidth(s);
			bool inHeaderRows = y < hh, inHeaderColumns = x < hw;
			List<Slot> rows = inHeaderRows ? RowSlots(s.m_ColumnHeader.RowList, 0, 0, false) : RowSlots(s.m_Data.RowList, m_TopRow, hh, false);
			List<Slot> cols = inHeaderColumns ? ColumnSlots(s.m_RowHeader.ColumnList, 0, 0, false) : ColumnSlots(s.m_Data.ColumnList, 0, hw, false);
			foreach (Slot r in rows)
				if (y >= r.Pos && y < r.Pos + r.Size)
					row = r.Index;
			foreach (Slot c in cols)
				if (x >= c.Pos && x < c.Pos + c.Size)
					column = c.Index;
			if (row < 0 || column < 0)
			{
				row = column = -1;
				return Part.None;
			}
			return inHeaderRows ? (inHeaderColumns ? Part.Corner : Part.ColumnHeader) : inHeaderColumns ? Part.RowHeader : Part.Data;
		}

		/// <summary>Screen rectangle of a data cell (empty when it is not in view), spans included.</summary>
		Rectangle CellRectangle(Area area, int row, int column)
		{
			SheetView s = ActiveSheet;
			bool dataRows = area.RowList == s.m_Data.RowList, dataCols = area.ColumnList == s.m_Data.ColumnList;
			List<Slot> rows = RowSlots(area.RowList, dataRows ? m_TopRow : 0, dataRows ? HeaderHeight(s) : 0, true);
			List<Slot> cols = ColumnSlots(area.ColumnList, 0, dataCols ? HeaderWidth(s) : 0, true);
			CellRange span = area.SpanAt(row, column);
			int r2 = span == null ? row : span.Row + span.RowCount - 1, c2 = span == null ? column : span.Column + span.ColumnCount - 1;
			var rs = rows.Where(r => r.Index >= row && r.Index <= r2).ToList();
			var cs = cols.Where(c => c.Index >= column && c.Index <= c2).ToList();
			if (rs.Count == 0 || cs.Count == 0)
				return Rectangle.Empty;
			return new Rectangle(cs[0].Pos, rs[0].Pos, cs.Sum(c => c.Size), rs.Sum(r => r.Size));
		}

		/// <summary>
		/// Always 0 here, since this stub has a single viewport. FarPoint Spread can be split into
		/// several viewports and returns the one under y.
		/// </summary>
		public int GetRowViewportIndexFromY(int y) => 0;

		public int GetColumnViewportIndexFromX(int x) => 0;

		/// <summary>The data cell at the point, as a 1x1 range; row and column are -1 outside the data cells.</summary>
		public CellRange GetCellFromPixel(int rowViewportIndex, int columnViewportIndex, int x, int y)
		{
			if (HitTest(x, y, out int row, out int column) != Part.Data)
				row = column = -1;
			return new CellRange(row, column, 1, 1);
		}

		public int GetViewportTopRow(int rowViewportIndex) => m_TopRow;

		public int GetViewportBottomRow(int rowViewportIndex)
		{
			SheetView s = ActiveSheet;
			if (s == null)
				return -1;
			List<Slot> rows = RowSlots(s.m_Data.RowList, m_TopRow, HeaderHeight(s), false);
			List<Slot> whole = rows.Where(r => r.Pos + r.Size <= ClientSize.Height).ToList();
			return whole.Count > 0 ? whole.Last().Index : rows.Count > 0 ? rows[0].Index : m_TopRow;
		}

		public bool IsCellInView(int rowViewportIndex, int columnViewportIndex, int row, int column)
		{
			SheetView s = ActiveSheet;
			if (s == null || row < m_TopRow)
				return false;
			Rectangle r = CellRectangle(s.m_Data, row, column);
			return !r.IsEmpty && r.Bottom <= ClientSize.Height && r.Right <= ClientSize.Width;
		}

		/// <summary>Scrolls so that row is shown at the top or in the centre of the view.</summary>
		public void ShowRow(int rowViewportIndex, int row, VerticalPosition position)
		{
			SheetView s = ActiveSheet;
			if (s == null || row < 0 || row >= s.RowCount)
				return;
			int room = ClientSize.Height - HeaderHeight(s), top = row;
			if (position == VerticalPosition.Center)
			{
				int used = (int)(s.Rows[row].Height * Zoom), limit = room / 2 + used / 2;
				while (top > 0 && (!s.Rows[top - 1].Visible || used + (int)(s.Rows[top - 1].Height * Zoom) <= limit))
					used += s.Rows[--top].Visible ? (int)(s.Rows[top].Height * Zoom) : 0;
			}
			m_TopRow = top;
			Invalidate();
		}

		#endregion

		#region painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			SheetView s = ActiveSheet;
			g.Clear(s?.GrayAreaBackColor ?? SystemColors.ControlDark);
			if (s != null)
			{
				int hh = HeaderHeight(s), hw = HeaderWidth(s);
				List<Slot> dataRows = RowSlots(s.m_Data.RowList, m_TopRow, hh, false), dataCols = ColumnSlots(s.m_Data.ColumnList, 0, hw, false);
				List<Slot> headRows = s.ColumnHeader.Visible ? RowSlots(s.m_ColumnHeader.RowList, 0, 0, false) : new List<Slot>();
				List<Slot> headCols = s.RowHeader.Visible ? ColumnSlots(s.m_RowHeader.ColumnList, 0, 0, false) : new List<Slot>();
				PaintArea(g, s, s.m_Data, dataRows, dataCols, Part.Data);
				PaintArea(g, s, s.m_ColumnHeader, headRows, dataCols, Part.ColumnHeader);
				PaintArea(g, s, s.m_RowHeader, dataRows, headCols, Part.RowHeader);
				PaintArea(g, s, s.m_Corner, headRows, headCols, Part.Corner);
				Rectangle active = s.ActiveRow != null && s.ActiveColumn != null ? CellRectangle(s.m_Data, s.ActiveRowIndex, s.ActiveColumnIndex) : Rectangle.Empty;
				if (FocusRenderer != null && Focused && !active.IsEmpty && active.Top >= hh && active.Left >= hw)
					FocusRenderer.Paint(g, active);
			}
			// Every style other than None gives the same thin flat line here. Fixed3D is not drawn
			// sunken as it is in FarPoint Spread.
			if (BorderStyle != BorderStyle.None)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			base.OnPaint(e);
		}

		void PaintArea(Graphics g, SheetView s, Area area, List<Slot> rows, List<Slot> cols, Part part)
		{
			using (Pen grid = new Pen(part == Part.Data ? s.HorizontalGridLine.Color : SystemColors.ControlDark))
				foreach (Slot r in rows)
					foreach (Slot c in cols)
					{
						CellRange span = area.SpanAt(r.Index, c.Index);
						if (span != null && (span.Row != r.Index || span.Column != c.Index) && rows.Any(x => x.Index == span.Row) && cols.Any(x => x.Index == span.Column))
							continue;
						Rectangle rect = span == null ? new Rectangle(c.Pos, r.Pos, c.Size, r.Size) : CellRectangle(area, span.Row, span.Column);
						if (rect.IsEmpty)
							continue;
						PaintCell(g, s, area, r.Index, c.Index, rect, part);
						g.DrawLine(grid, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
						g.DrawLine(grid, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
					}
		}

		void PaintCell(Graphics g, SheetView s, Area area, int row, int column, Rectangle rect, Part part)
		{
			Row r = area.RowList[row];
			Column c = area.ColumnList[column];
			StyleInfo style = area.Composite(r, c);
			object value = r.m_Cells.TryGetValue(c, out CellData d) ? d.Value : null;
			if (value == null && part == Part.RowHeader && column == area.ColumnList.Count - 1 && s.RowHeaderAutoText == HeaderAutoText.Numbers)
				value = (row + 1).ToString();
			Appearance ap = s.MakeAppearance(style, style.Font ?? Font);
			if (part != Part.Data && style.BackColor.IsEmpty)
				ap.BackColor = SystemColors.Control;
			bool selected = part == Part.Data && IsShownSelected(s, row, column);
			bool locked = style.Locked;
			IRenderer renderer = style.Renderer ?? style.CellType as IRenderer ?? (part == Part.Data ? s_GeneralType : null);
			var state = g.Save();
			try
			{
				g.IntersectClip(rect);
				if (renderer != null)
					renderer.PaintCell(g, rect, ap, value, selected, locked, Zoom);
				else
				{
					ControlPaint.DrawButton(g, rect, ButtonState.Normal);
					ap.HorizontalAlignment = style.HorizontalAlignment == CellHorizontalAlignment.General ? CellHorizontalAlignment.Center : style.HorizontalAlignment;
					BaseCellType.PaintText(g, rect, ap, value?.ToString(), false, false, Zoom);
				}
				style.Border?.Paint(g, rect);
			}
			catch (Exception)
			{
				// A cell type that fails to paint leaves its cell with the plain text of the value.
				g.Restore(state);
				state = g.Save();
				g.IntersectClip(rect);
				BaseCellType.PaintBackground(g, rect, ap, selected, false);
				BaseCellType.PaintText(g, rect, ap, value?.ToString(), selected, false, Zoom);
			}
			g.Restore(state);
		}

		bool IsShownSelected(SheetView s, int row, int column)
		{
			if (s.OperationMode == OperationMode.RowMode || s.OperationMode == OperationMode.SingleSelect || s.OperationMode == OperationMode.ReadOnly)
				return row == s.ActiveRowIndex && s.OperationMode != OperationMode.ReadOnly || s.IsAnyCellInRowSelected(row) && s.OperationMode != OperationMode.ReadOnly;
			return s.IsSelected(row, column) && !(row == s.ActiveRowIndex && column == s.ActiveColumnIndex && !s.IsBlockSelected);
		}

		#endregion

		#region mouse

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			StopCellEditing();
			SheetView s = ActiveSheet;
			Part part = HitTest(e.X, e.Y, out int row, out int column);
			if (s == null || part == Part.None)
				return;
			if (part == Part.ColumnHeader && e.Button == MouseButtons.Left && ResizeEdge(s, e.X) is int edge && edge >= 0)
			{
				m_ResizeColumn = edge;
				m_ResizeStartX = e.X;
				m_ResizeStartWidth = s.Columns[edge].Width;
				return;
			}
			CellClickEventArgs args = new CellClickEventArgs(m_View, row, column, e.X, e.Y, e.Button, part == Part.ColumnHeader || part == Part.Corner, part == Part.RowHeader || part == Part.Corner);
			CellClick?.Invoke(this, args);
			if (args.Cancel || part != Part.Data || e.Button != MouseButtons.Left)
				return;
			Activate(s, row, column, ModifierKeys);
			ClickCell(s, row, column, e.X, e.Y);
		}

		/// <summary>Makes (row, column) active and selects it as the operation mode and the modifier keys say.</summary>
		void Activate(SheetView s, int row, int column, Keys modifiers)
		{
			bool rows = s.OperationMode == OperationMode.RowMode || s.OperationMode == OperationMode.SingleSelect || s.OperationMode == OperationMode.ReadOnly || s.SelectionUnit == SelectionUnit.Row;
			int anchorRow = s.ActiveRowIndex, anchorColumn = s.ActiveColumnIndex;
			s.SetActiveCell(row, column, false);
			if ((modifiers & Keys.Control) == 0 || s.SelectionPolicy == SelectionPolicy.Single)
				s.Models.Selection.ClearSelection();
			CellRange range;
			if ((modifiers & Keys.Shift) != 0 && s.SelectionPolicy != SelectionPolicy.Single && anchorRow >= 0)
				range = new CellRange(Math.Min(anchorRow, row), rows ? -1 : Math.Min(anchorColumn, column), Math.Abs(anchorRow - row) + 1, rows ? -1 : Math.Abs(anchorColumn - column) + 1);
			else
				range = new CellRange(row, rows ? -1 : column, 1, rows ? -1 : 1);
			s.AddSelection(range.Row, range.Column, range.RowCount, range.ColumnCount);
			if (row < m_TopRow || row > GetViewportBottomRow(0))
				ShowRow(0, row, VerticalPosition.Center);
			SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(m_View, range));
			Invalidate();
		}

		/// <summary>A left click on a data cell: check boxes toggle, buttons click, reserved spots and combos open the editor.</summary>
		void ClickCell(SheetView s, int row, int column, int x, int y)
		{
			StyleInfo style = s.GetCompositeInfo(row, column, null);
			BaseCellType type = style.CellType as BaseCellType;
			if (type == null || style.Locked || type.Static || s.OperationMode == OperationMode.ReadOnly)
				return;
			Rectangle rect = CellRectangle(s.m_Data, row, column);
			Appearance ap = s.MakeAppearance(style, style.Font ?? Font);
			object value = s.GetValue(row, column);
			object reserved;
			using (Graphics g = CreateGraphics())
				reserved = type.IsReservedLocation(g, x, y, rect, ap, value, Zoom);
			if (type is CheckBoxCellType check)
			{
				bool on = !CheckBoxCellType.IsChecked(value);
				s.SetValue(row, column, on);
				check.SetEditorValue(on);
				ButtonClicked?.Invoke(this, new EditorNotifyEventArgs(m_View, check.GetEditorControl(ap, Zoom), row, column));
			}
			else if (reserved != null || type is ComboBoxCellType)
				StartEditing(row, column);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			SheetView s = ActiveSheet;
			Part part = HitTest(e.X, e.Y, out int row, out int column);
			if (s == null || part == Part.None)
				return;
			CellClickEventArgs args = new CellClickEventArgs(m_View, row, column, e.X, e.Y, e.Button, part == Part.ColumnHeader || part == Part.Corner, part == Part.RowHeader || part == Part.Corner);
			CellDoubleClick?.Invoke(this, args);
			if (!args.Cancel && part == Part.Data && e.Button == MouseButtons.Left && !(s.GetCompositeInfo(row, column, null).CellType is CheckBoxCellType))
				StartEditing(row, column);
		}

		/// <summary>The column whose right header edge is within 3 pixels of x, or -1.</summary>
		int ResizeEdge(SheetView s, int x)
		{
			foreach (Slot c in ColumnSlots(s.m_Data.ColumnList, 0, HeaderWidth(s), false))
				if (Math.Abs(c.Pos + c.Size - x) <= 3 && s.Columns[c.Index].Resizable)
					return c.Index;
			return -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			SheetView s = ActiveSheet;
			if (s != null && m_ResizeColumn >= 0)
			{
				s.Columns[m_ResizeColumn].Width = Math.Max(4, m_ResizeStartWidth + (e.X - m_ResizeStartX) / Zoom);
				Invalidate();
			}
			else if (s != null)
			{
				Part part = HitTest(e.X, e.Y, out int row, out int column);
				Cursor = part == Part.ColumnHeader && ResizeEdge(s, e.X) >= 0 ? Cursors.VSplit : Cursors.Default;
				FetchTip(part, row, column);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_ResizeColumn >= 0)
			{
				int c = m_ResizeColumn;
				m_ResizeColumn = -1;
				ColumnWidthChanged?.Invoke(this, new ColumnWidthChangedEventArgs(new[] { new ColumnWidthChangeExtents(c, c) }));
			}
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			SheetView s = ActiveSheet;
			if (s != null)
			{
				m_TopRow = Math.Max(0, Math.Min(Math.Max(0, s.RowCount - 1), m_TopRow - Math.Sign(e.Delta) * 3));
				Invalidate();
			}
			base.OnMouseWheel(e);
		}

		/// <summary>Raises TextTipFetch when the pointer comes onto another cell while tips are on.</summary>
		void FetchTip(Part part, int row, int column)
		{
			// This stub only raises the event and never shows a tip window, unlike FarPoint
			// Spread, which shows the tip text that the handler supplies.
			if (TextTipPolicy == TextTipPolicy.Off || new Point(row, column) == m_TipCell)
				return;
			m_TipCell = new Point(row, column);
			if (part != Part.None)
				TextTipFetch?.Invoke(this, new TextTipFetchEventArgs(m_View, row, column, part == Part.ColumnHeader || part == Part.Corner, part == Part.RowHeader || part == Part.Corner));
		}

		#endregion

		#region editing

		/// <summary>Opens the cell type's editor control over the cell (none for types that edit elsewhere).</summary>
		void StartEditing(int row, int column)
		{
			SheetView s = ActiveSheet;
			if (s == null || row < 0 || column < 0 || row >= s.RowCount || column >= s.ColumnCount)
				return;
			StyleInfo style = s.GetCompositeInfo(row, column, null);
			BaseCellType type = style.CellType as BaseCellType ?? s_GeneralType;
			if (style.Locked || type.Static || s.OperationMode == OperationMode.ReadOnly)
				return;
			Control editor = type.GetEditorControl(s.MakeAppearance(style, style.Font ?? Font), Zoom);
			if (editor == null)
				return;
			m_Editor = editor;
			m_EditorType = type;
			m_EditRow = row;
			m_EditColumn = column;
			type.SetEditorValue(s.GetValue(row, column));
			editor.Bounds = Rectangle.Inflate(CellRectangle(s.m_Data, row, column), -1, -1);
			editor.KeyDown += Editor_KeyDown;
			if (editor is ComboBox combo)
			{
				combo.SelectionChangeCommitted += Combo_SelectionChangeCommitted;
				combo.DropDownClosed += Combo_DropDownClosed;
			}
			Controls.Add(editor);
			editor.Show();
			editor.Focus();
			EditModeOn?.Invoke(this, EventArgs.Empty);
			if (editor is ComboBox box && m_Editor == editor)
			{
				ComboDropDown?.Invoke(this, new EditorNotifyEventArgs(m_View, editor, row, column));
				object value = type.GetEditorValue();
				type.GetEditorControl(s.MakeAppearance(style, style.Font ?? Font), Zoom);	// the list as the handler set it for this row
				type.SetEditorValue(value);
				box.DroppedDown = true;
			}
		}

		void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				StopCellEditing();
				Focus();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CancelCellEditing();
				Focus();
				e.Handled = true;
			}
		}

		void Combo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ComboSelChange?.Invoke(this, new EditorNotifyEventArgs(m_View, m_Editor, m_EditRow, m_EditColumn));
		}

		void Combo_DropDownClosed(object sender, EventArgs e)
		{
			ComboCloseUp?.Invoke(this, new EditorNotifyEventArgs(m_View, m_Editor, m_EditRow, m_EditColumn));
			BeginInvokeIfPossible(() => StopCellEditing());
		}

		void BeginInvokeIfPossible(Action action)
		{
			if (IsHandleCreated)
				BeginInvoke(action);
			else
				action();
		}

		/// <summary>Closes the editor and stores its value; raises Change when the value differs. False when no editor was open.</summary>
		public bool StopCellEditing()
		{
			if (m_Editor == null)
				return false;
			object value = m_EditorType.GetEditorValue();
			SheetView s = ActiveSheet;
			CloseEditor();
			if (s != null && m_EditRow < s.RowCount && m_EditColumn < s.ColumnCount && !Equals(value, s.GetValue(m_EditRow, m_EditColumn)))
			{
				s.SetValue(m_EditRow, m_EditColumn, value);
				Change?.Invoke(this, new ChangeEventArgs(m_View, m_EditRow, m_EditColumn));
			}
			return true;
		}

		/// <summary>Closes the editor and drops what was typed.</summary>
		public void CancelCellEditing()
		{
			if (m_Editor != null)
				CloseEditor();
		}

		void CloseEditor()
		{
			Control editor = m_Editor;
			m_Editor = null;
			editor.KeyDown -= Editor_KeyDown;
			if (editor is ComboBox combo)
			{
				combo.SelectionChangeCommitted -= Combo_SelectionChangeCommitted;
				combo.DropDownClosed -= Combo_DropDownClosed;
			}
			Controls.Remove(editor);
			EditModeOff?.Invoke(this, EventArgs.Empty);
			Invalidate();
		}

		#endregion

		#region keys

		public InputMap GetInputMap(InputMapMode mode)
		{
			if (!m_InputMaps.TryGetValue(mode, out InputMap map))
				m_InputMaps[mode] = map = new InputMap();
			return map;
		}

		/// <summary>A typed character starts editing the active cell with that character as its text.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			SheetView s = ActiveSheet;
			if (e.Handled || s == null || m_Editor != null || char.IsControl(e.KeyChar) || s.ActiveRowIndex < 0 || s.ActiveColumnIndex < 0
				|| s.GetCompositeInfo(s.ActiveRowIndex, s.ActiveColumnIndex, null).CellType is CheckBoxCellType)
				return;
			StartEditing(s.ActiveRowIndex, s.ActiveColumnIndex);
			if (m_Editor is TextBox box)
			{
				box.Text = e.KeyChar.ToString();
				box.SelectionStart = box.Text.Length;
				e.Handled = true;
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Enter:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			SheetView s = ActiveSheet;
			if (e.Handled || s == null || m_Editor != null)
				return;
			int row = s.ActiveRowIndex, column = s.ActiveColumnIndex;
			SpreadActions action = GetInputMap(InputMapMode.WhenFocused).Get(e.KeyData);
			if (action == SpreadActions.ClearCell)
			{
				if (row >= 0 && column >= 0 && !s.Cells[row, column].Locked && s.OperationMode != OperationMode.ReadOnly)
					s.SetValue(row, column, null);
			}
			else if (e.Control && e.KeyCode == Keys.C && AutoClipboard)
				s.ClipboardCopy();
			else if (e.Control && e.KeyCode == Keys.V)
			{
				ClipboardPastingEventArgs args = new ClipboardPastingEventArgs();
				ClipboardPasting?.Invoke(this, args);
				if (!args.Handled && AutoClipboard)
					s.ClipboardPaste(ClipboardPasteOptions.Values);
			}
			else
			{
				int dr = action == SpreadActions.MoveToPreviousRow || e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Down ? 1 : 0;
				int dc = e.KeyCode == Keys.Left ? -1 : e.KeyCode == Keys.Right ? 1 : 0;
				if (dr == 0 && dc == 0 || s.RowCount == 0 || s.ColumnCount == 0)
					return;
				int r = row + dr, c = column + dc;
				while (r >= 0 && r < s.RowCount && !s.Rows[r].Visible)
					r += dr;
				while (c >= 0 && c < s.ColumnCount && !s.Columns[c].Visible)
					c += dc;
				if (r >= 0 && r < s.RowCount && c >= 0 && c < s.ColumnCount)
					Activate(s, r, c, e.Shift ? Keys.Shift : Keys.None);
			}
			e.Handled = true;
		}

		#endregion

		/// <summary>
		/// Finds the first cell of a block whose text holds (or with exactMatch equals) text; -1/-1 when none does.
		/// Regular expressions and note search are not supported here.
		/// </summary>
		public void Search(int sheetIndex, string text, bool matchCase, bool exactMatch, bool useRegex, bool searchNotes, int rowStart, int columnStart, int rowEnd, int columnEnd, ref int foundRow, ref int foundColumn)
		{
			if (useRegex || searchNotes)
				throw new NotSupportedException("Search supports plain text only.");
			foundRow = foundColumn = -1;
			SheetView s = Sheets[sheetIndex];
			StringComparison cmp = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			for (int r = Math.Max(0, rowStart); r <= Math.Min(rowEnd, s.RowCount - 1); r++)
				for (int c = Math.Max(0, columnStart); c <= Math.Min(columnEnd, s.ColumnCount - 1); c++)
				{
					string cellText = s.GetText(r, c);
					bool hit = exactMatch ? string.Equals(cellText, text, cmp) : cellText.IndexOf(text, cmp) >= 0;
					if (hit)
					{
						foundRow = r;
						foundColumn = c;
						return;
					}
				}
		}
	}
}
