using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Appearance = FarPoint.Win.Spread.Appearance;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// custom cell type which enables displaying a custom Editor popup when clicking a cell. Cell type to be set via code
	/// </summary>
	public class TextPopupCellType : TextCellType
	{
		#region Memberdeclaration

		/// <summary>
		/// Null when the parameterless constructor is used. Then hover tracking is off and
		/// SheetView is null.
		/// </summary>
		private readonly FpSpread		m_Spread;

		private bool					m_IgnoreLockedBackgroundColor;

		#endregion

		/// <summary>
		/// Raised from GetEditorControl, when the spread asks this cell for an editor.
		/// </summary>
		public event EventHandler<EventArgs>	Click;

		#region ctor

		/// <summary>
		/// Constructor
		/// </summary>
		public TextPopupCellType()
		{
		}


		public TextPopupCellType(FpSpread spread)
		{
			this.m_Spread = spread;

			// add event handler to ensure we can update the border
			this.m_Spread.MouseMove += this.m_Spread_MouseMove;
		}

		public SheetView SheetView => this.m_Spread?.ActiveSheet;

		[DefaultValue(false)]
		public bool IgnoreLockedBackgroundColor
		{
			get
			{
				return this.m_IgnoreLockedBackgroundColor;
			}
			set
			{
				this.m_IgnoreLockedBackgroundColor = value;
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
			FarPoint.Win.Spread.Model.CellRange curRange = this.m_Spread.GetCellFromPixel(this.m_Spread.GetRowViewportIndexFromY(e.Y), this.m_Spread.GetColumnViewportIndexFromX(e.X), e.X, e.Y);

			// A negative row or column means the pointer is outside any cell.
			if (curRange.Row < 0 || curRange.Column < 0)
				return;

			var view = this.m_Spread.ActiveSheet;

			var style = view.Models.Style.GetCompositeInfo(curRange.Row, curRange.Column, -1);
			if (style != null)
			{
				// All three popup types are repainted so their button hover state follows the
				// pointer.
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
			// Only the button area is reserved. A hit returns this cell type.
			if (PopupButton.GetButtonRectangle(ref rc, zoomFactor).Contains(new Point(x, y)))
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
			// No in-cell editor is returned. The subscriber shows its own popup.
			this.Click?.Invoke(this, EventArgs.Empty);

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

			try
			{
				// The text area is the cell minus the button width and 1 pixel.
				Rectangle rCell = new Rectangle((int) r.X, (int) r.Y, (int) (r.Width - (PopupButton.GetButtonWidth(zoomFactor) + 1)), r.Height);
				var rPopup = PopupButton.GetButtonRectangle(ref r, zoomFactor);

				// background
				base.PaintCell(g, r, appearance, null, isSelected, isLocked && !this.m_IgnoreLockedBackgroundColor, zoomFactor);

				// text
				base.PaintCell(g, rCell, appearance, value, isSelected, isLocked && !this.m_IgnoreLockedBackgroundColor, zoomFactor);

				bool bMouseOnButton = false;

				if (this.m_Spread != null)
				{
					// The cursor is converted to client coordinates because PaintCell receives no
					// mouse data.
					var point = this.m_Spread.PointToClient(Cursor.Position);
					bMouseOnButton = (this.IsReservedLocation(g, point.X, point.Y, r, appearance, value, zoomFactor) != null);
				}

				PopupButton.Paint(g, rPopup, isLocked, bMouseOnButton, zoomFactor);
			}
			catch
			{
			}

			g.Restore(gState);
		}

		#endregion
	}
}
