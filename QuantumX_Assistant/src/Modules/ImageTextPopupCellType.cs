using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using FarPoint.Win.Spread;
using Appearance = FarPoint.Win.Spread.Appearance;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// custom cell type which enables displaying a custom Editor popup when clicking a cell. Cell type to be set via code
	/// </summary>
	public class ImageTextPopupCellType : ImageTextCellType
	{
		#region Memberdeclaration

		/// <summary>
		/// Null when the parameterless constructor is used. Then there is no hover tracking, the
		/// button always paints as not hovered, and SheetView is null.
		/// </summary>
		private FpSpread					m_Spread;

		/// <summary>
		/// Raised from GetEditorControl, that is, when the spread asks this cell for an editor.
		/// </summary>
		public event EventHandler<EventArgs>	Click;

		private bool						m_IgnoreLockedBackgroundColor;
		#endregion

		#region ctor

		/// <summary>
		/// Constructor
		/// </summary>
		public ImageTextPopupCellType()
		{
		}


		/// <summary>
		/// Each instance built this way adds its own MouseMove handler to the spread.
		/// </summary>
		public ImageTextPopupCellType(FpSpread spread)
		{
			this.m_Spread = spread;

			// add event handler to ensure we can update the border
			m_Spread.MouseMove += new MouseEventHandler(m_Spread_MouseMove);

		}
		#endregion

		#region Propertys

		public FarPoint.Win.Spread.SheetView SheetView
		{
			get
			{
				if (this.m_Spread == null)
					return null;

				return this.m_Spread.ActiveSheet;
			}
		}

		[DefaultValue(false)]
		public bool IgnoreLockedBackgroundColor
		{
			get
			{
				return m_IgnoreLockedBackgroundColor;
			}
			set
			{
				m_IgnoreLockedBackgroundColor = value;
			}
		}

		#endregion

		#region event handlers

		/// <summary>
		/// subscribed to mouse move to be able to update the cell on mouse move enabling the differentiation if mouse is 
		/// currently hovering the popup area or not
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Spread_MouseMove(object sender, MouseEventArgs e)
		{
			// A negative row or column means the pointer is not over a cell.
			FarPoint.Win.Spread.Model.CellRange curRange = m_Spread.GetCellFromPixel(m_Spread.GetRowViewportIndexFromY(e.Y), m_Spread.GetColumnViewportIndexFromX(e.X), e.X, e.Y);

			if (curRange.Row < 0 || curRange.Column < 0)
				return;

			FarPoint.Win.Spread.SheetView view = this.m_Spread.ActiveSheet;

			FarPoint.Win.Spread.StyleInfo style = view.Models.Style.GetCompositeInfo(curRange.Row, curRange.Column, -1);
			if (style != null)
			{
				// Any of the three popup types is repainted, so this one handler also refreshes
				// hover state for cells of the other popup types.
				if (style.CellType is TextPopupCellType || style.CellType is ImageTextPopupCellType || style.CellType is NullableTextPopupCellType)
				{
					view.Cells[curRange.Row, curRange.Column].Invalidate();
				}
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// asks if the mouse pointer is currently on the popup button
		/// if mouse pointer is on the button and mouse is clicked the Click event is raised
		/// </summary>
		/// <param name="g"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="rc"></param>
		/// <param name="appearance"></param>
		/// <param name="value"></param>
		/// <param name="zoomFactor"></param>
		/// <returns></returns>
		public override object IsReservedLocation(Graphics g, int x, int y, Rectangle rc, Appearance appearance, object value, float zoomFactor)
		{
			// Only the button area is reserved. A hit returns this cell type, and clicks elsewhere
			// behave like a normal cell.
			if (PopupButton.GetButtonRectangle(ref rc, zoomFactor).Contains(x, y))
				return this;
			return null;
		}

		/// <summary>
		/// Raises the Click event; no editor control is used.
		/// </summary>
		/// <param name="appearance"></param>
		/// <returns></returns>
		public override Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			// Returning null means no in-cell editor is shown. The subscriber shows its own popup.
			if (this.Click != null)
			{
				this.Click(this, EventArgs.Empty);
			}

			return null;
		}

		public override Size GetPreferredSize(Graphics g, Size size, Appearance appearance, object value, float zoomFactor)
		{
			Size sizePreferred = base.GetPreferredSize(g, size, appearance, value, zoomFactor);
			
			// add width of popup button
			sizePreferred.Width += (PopupButton.GetButtonWidth(zoomFactor) + 1);

			return sizePreferred;
		}

		/// <summary>
		/// draws the popup button on the cell rectangle
		/// </summary>
		/// <param name="g"></param>
		/// <param name="r"></param>
		/// <param name="appearance"></param>
		/// <param name="value"></param>
		/// <param name="isSelected"></param>
		public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			GraphicsState gState = g.Save();
			g.IntersectClip(r);

			// The text area is the cell minus the button width and 1 pixel.
			Rectangle rCell = new Rectangle((int)r.X, (int)r.Y, (int)r.Width - (PopupButton.GetButtonWidth(zoomFactor) + 1), r.Height);

			// background
			base.PaintCell(g, r, appearance, null, isSelected, isLocked && !m_IgnoreLockedBackgroundColor, zoomFactor);

			// text
			base.PaintCell(g, rCell, appearance, value, isSelected, isLocked && !m_IgnoreLockedBackgroundColor, zoomFactor);

			// popupButton
			Rectangle rPopup = PopupButton.GetButtonRectangle(ref r, zoomFactor);

			bool bMouseOnButton = false;

			if (this.m_Spread != null)
			{
				// PaintCell gets no mouse data, so the cursor position is converted to spread
				// client coordinates for the hover test.
				Point point = this.m_Spread.PointToClient(Cursor.Position);
				bMouseOnButton = (this.IsReservedLocation(g, point.X, point.Y, r, appearance, value, zoomFactor) != null);
			}

			// The button always receives the real lock state, even when the locked background is
			// ignored.
			PopupButton.Paint(g, rPopup, isLocked, bMouseOnButton, zoomFactor);

			g.Restore(gState);
		}

		#endregion
	}
}
