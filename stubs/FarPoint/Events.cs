// Stand-in for the FarPoint Spread library: the event arguments and handlers of FpSpread, the view they
// refer to, and the key map (InputMap) of the control. Written from the suite's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	/// <summary>The view of a spread that an event comes from.</summary>
	public class SpreadView
	{
		internal SpreadView(FpSpread owner)
		{
			Owner = owner;
		}

		public FpSpread Owner { get; }

		public SheetView GetSheetView()
		{
			return Owner.ActiveSheet;
		}
	}

	/// <summary>A mouse click on a cell; header clicks set ColumnHeader/RowHeader (both for the sheet corner).</summary>
	public class CellClickEventArgs : CancelEventArgs
	{
		internal CellClickEventArgs(SpreadView view, int row, int column, int x, int y, MouseButtons button, bool columnHeader, bool rowHeader)
		{
			View = view; Row = row; Column = column; X = x; Y = y; Button = button; ColumnHeader = columnHeader; RowHeader = rowHeader;
		}

		public SpreadView View { get; }
		public int Row { get; }
		public int Column { get; }
		public int X { get; }
		public int Y { get; }
		public MouseButtons Button { get; }
		public bool ColumnHeader { get; }
		public bool RowHeader { get; }
	}

	public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

	/// <summary>A cell's editor did something (button clicked, combo list opened, closed or changed).</summary>
	public class EditorNotifyEventArgs : EventArgs
	{
		public EditorNotifyEventArgs(SpreadView view, Control editingControl, int row, int column)
		{
			View = view; EditingControl = editingControl; Row = row; Column = column;
		}

		public SpreadView View { get; }
		public Control EditingControl { get; }
		public int Row { get; }
		public int Column { get; }
	}

	public delegate void EditorNotifyEventHandler(object sender, EditorNotifyEventArgs e);

	/// <summary>A cell's value was changed by the user.</summary>
	public class ChangeEventArgs : EventArgs
	{
		public ChangeEventArgs(SpreadView view, int row, int column)
		{
			View = view; Row = row; Column = column;
		}

		public SpreadView View { get; }
		public int Row { get; }
		public int Column { get; }
	}

	public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);

	/// <summary>The first and last column of a width change.</summary>
	public class ColumnWidthChangeExtents
	{
		internal ColumnWidthChangeExtents(int firstColumn, int lastColumn)
		{
			FirstColumn = firstColumn; LastColumn = lastColumn;
		}

		public int FirstColumn { get; }
		public int LastColumn { get; }
	}

	public class ColumnWidthChangedEventArgs : EventArgs
	{
		internal ColumnWidthChangedEventArgs(ColumnWidthChangeExtents[] columnList)
		{
			ColumnList = new ArrayList(columnList);
		}

		/// <summary>The changed columns, as ColumnWidthChangeExtents.</summary>
		public ArrayList ColumnList { get; }
	}

	public delegate void ColumnWidthChangedEventHandler(object sender, ColumnWidthChangedEventArgs e);

	/// <summary>Raised when the pointer moves onto another cell while text tips are on.</summary>
	public class TextTipFetchEventArgs : EventArgs
	{
		internal TextTipFetchEventArgs(SpreadView view, int row, int column, bool columnHeader, bool rowHeader)
		{
			View = view; Row = row; Column = column; ColumnHeader = columnHeader; RowHeader = rowHeader;
		}

		public SpreadView View { get; }
		public int Row { get; }
		public int Column { get; }
		public bool ColumnHeader { get; }
		public bool RowHeader { get; }
	}

	public delegate void TextTipFetchEventHandler(object sender, TextTipFetchEventArgs e);

	public class SelectionChangedEventArgs : EventArgs
	{
		internal SelectionChangedEventArgs(SpreadView view, CellRange range)
		{
			View = view; Range = range;
		}

		public SpreadView View { get; }
		public CellRange Range { get; }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	/// <summary>Raised before a paste from the clipboard; set Handled to stop the spread's own paste.</summary>
	public class ClipboardPastingEventArgs : EventArgs
	{
		internal ClipboardPastingEventArgs()
		{
		}

		public bool Handled { get; set; }
	}

	public delegate void ClipboardPastingEventHandler(object sender, ClipboardPastingEventArgs e);

	public enum InputMapMode { WhenFocused }

	/// <summary>The actions a key can be mapped to.</summary>
	public enum SpreadActions { None, ClearCell, MoveToPreviousRow }

	/// <summary>A key with its modifiers.</summary>
	public class Keystroke
	{
		public Keystroke(Keys keyCode, Keys modifiers)
		{
			KeyData = keyCode | modifiers;
		}

		internal Keys KeyData { get; }
	}

	/// <summary>Key to action map of a spread.</summary>
	public class InputMap
	{
		readonly Dictionary<Keys, SpreadActions> m_Map = new Dictionary<Keys, SpreadActions>();

		public void Put(Keystroke keystroke, SpreadActions action)
		{
			m_Map[keystroke.KeyData] = action;
		}

		internal SpreadActions Get(Keys keyData)
		{
			return m_Map.TryGetValue(keyData, out SpreadActions a) ? a : SpreadActions.None;
		}
	}
}
