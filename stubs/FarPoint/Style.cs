// Stand-in for the FarPoint Spread library: cell styles (StyleInfo, NamedStyle), the Appearance handed to
// cell types when they paint, and the small enums of the FarPoint.Win.Spread namespace.
// Written from the suite's calls only.
using System.Drawing;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
	public enum CellHorizontalAlignment { General, Left, Center, Right }

	public enum CellVerticalAlignment { General, Top, Center, Bottom }

	public enum SortState { None, Ascending }

	/// <summary>Only named by a using alias of the suite.</summary>
	public enum SortOrder { }

	public enum OperationMode { Normal, ReadOnly, RowMode, SingleSelect }

	public enum HeaderAutoText { Numbers, Blank }

	public enum SelectionStyles { SelectionColors }

	/// <summary>
	/// A set of style settings; a setting left unset falls back to the next level
	/// (cell, then row, then column, then the area's default style).
	/// </summary>
	public class StyleInfo
	{
		internal Color? m_BackColor, m_ForeColor;
		internal Font m_Font;
		internal bool? m_Locked;
		internal BaseCellType m_CellType;
		internal IRenderer m_Renderer;
		internal Border m_Border;
		internal CellHorizontalAlignment? m_HAlign;
		internal CellVerticalAlignment? m_VAlign;

		/// <summary>Color.Empty means "not set": the next level's colour applies.</summary>
		public Color BackColor { get => m_BackColor ?? Color.Empty; set => m_BackColor = value.IsEmpty ? (Color?)null : value; }
		public bool Locked { get => m_Locked ?? false; set => m_Locked = value; }
		public BaseCellType CellType { get => m_CellType; set => m_CellType = value; }
		public IRenderer Renderer { get => m_Renderer; set => m_Renderer = value; }
		internal Color ForeColor => m_ForeColor ?? Color.Empty;
		internal Font Font => m_Font;
		internal Border Border => m_Border;
		internal CellHorizontalAlignment HorizontalAlignment => m_HAlign ?? CellHorizontalAlignment.General;
		internal CellVerticalAlignment VerticalAlignment => m_VAlign ?? CellVerticalAlignment.General;

		/// <summary>Fills the settings still unset here from s (the next level down).</summary>
		internal void Inherit(StyleInfo s)
		{
			if (s == null)
				return;
			m_BackColor = m_BackColor ?? s.m_BackColor;
			m_ForeColor = m_ForeColor ?? s.m_ForeColor;
			m_Font = m_Font ?? s.m_Font;
			m_Locked = m_Locked ?? s.m_Locked;
			m_CellType = m_CellType ?? s.m_CellType;
			m_Renderer = m_Renderer ?? s.m_Renderer;
			m_Border = m_Border ?? s.m_Border;
			m_HAlign = m_HAlign ?? s.m_HAlign;
			m_VAlign = m_VAlign ?? s.m_VAlign;
		}
	}

	/// <summary>An area's default style (data area, headers, sheet corner).</summary>
	public class NamedStyle : StyleInfo
	{
		/// <summary>Name of the style this one is based on.</summary>
		public string Parent { get; set; }
	}

	/// <summary>The colours, font and alignment a cell type paints a cell with.</summary>
	public class Appearance
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Color LockBackColor { get; set; }
		public Color LockForeColor { get; set; }
		public Color SelectionBackColor { get; set; }
		public Color SelectionForeColor { get; set; }
		public Font Font { get; set; }
		public CellHorizontalAlignment HorizontalAlignment { get; set; }
		public CellVerticalAlignment VerticalAlignment { get; set; }
		public bool DrawSecondaryButton { get; set; }
		public SortState SortState { get; set; }
	}

	/// <summary>Look of the text tips over cells (set by the designer; this stand-in shows no tips itself).</summary>
	public class TipAppearance
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
	}

	public class ComplexBorderSide
	{
		internal readonly Color m_Color;

		public ComplexBorderSide(Color color)
		{
			m_Color = color;
		}
	}

	/// <summary>A border with its own colour per side; a null side is not drawn.</summary>
	public class ComplexBorder : Border
	{
		readonly ComplexBorderSide m_Left, m_Top, m_Right, m_Bottom;

		public ComplexBorder(ComplexBorderSide left, ComplexBorderSide top, ComplexBorderSide right, ComplexBorderSide bottom)
		{
			m_Left = left; m_Top = top; m_Right = right; m_Bottom = bottom;
		}

		internal override void Paint(Graphics g, Rectangle r)
		{
			if (m_Left != null) Line(g, m_Left.m_Color, 1, new Point(r.Left, r.Top), new Point(r.Left, r.Bottom - 1));
			if (m_Top != null) Line(g, m_Top.m_Color, 1, new Point(r.Left, r.Top), new Point(r.Right - 1, r.Top));
			if (m_Right != null) Line(g, m_Right.m_Color, 1, new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom - 1));
			if (m_Bottom != null) Line(g, m_Bottom.m_Color, 1, new Point(r.Left, r.Bottom - 1), new Point(r.Right - 1, r.Bottom - 1));
		}
	}

	/// <summary>A grid line of the sheet (its shadow colour is read for module separator borders).</summary>
	public class GridLine
	{
		internal GridLine(Color color, Color shadowColor)
		{
			Color = color; ShadowColor = shadowColor;
		}

		internal Color Color { get; }
		public Color ShadowColor { get; }
	}
}
