using System;
using System.Drawing;
using System.Windows.Forms;

#region NameSpaceFarpoint

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Appearance = FarPoint.Win.Spread.Appearance;

#endregion

namespace SELDAVIK.Modules.Spread
{
	/// <summary>
	/// Represents a cell type that displays an image with a popup button  
	/// shown on the right side of the cell.
	/// </summary>
	public class ImagePopupCellType : ImageCellType
	{
		#region Methods

		/// <summary>
		/// The spread is used to read the cursor position while painting and to supply SheetView.
		/// Without it, the button never draws pressed and SheetView is null.
		/// </summary>
		FarPoint.Win.Spread.FpSpread m_Spread;


		public ImagePopupCellType()
		{
		}

		/// <summary>
		/// Pass the hosting spread so the button can show as pressed while the cursor is over it.
		/// </summary>
		public ImagePopupCellType(FarPoint.Win.Spread.FpSpread spread)
		{
			m_Spread = spread;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the SheetView object.
		/// </summary>
		/// <value>The type of the text.</value>
		public FarPoint.Win.Spread.SheetView SheetView
		{
			get
			{
				// Null when the parameterless constructor was used.
				if (m_Spread == null)
					return null;

				return m_Spread.ActiveSheet;
			}
		}

		#endregion


		#region Events

		/// <summary>
		/// Occurs when [click].
		/// </summary>
		public event EventHandler<System.EventArgs> Click;

		#endregion

		#region Overrides

		/// <summary>
		/// Determines if a reserved location exists at a point.
		/// </summary>
		/// <param name="g">The Graphics object for the painting surface.</param>
		/// <param name="x">The x-coordinate of the point at which the check is made.</param>
		/// <param name="y">The y-coordinate of the point at which the check is made.</param>
		/// <param name="rc">The Rectangle object that specifies the client area.</param>
		/// <param name="appearance">The Appearance object that contains the appearance preferences for blending and scaling.</param>
		/// <param name="value">The Object that holds the value.</param>
		/// <param name="zoomFactor">The zoom factor to scale the items to.</param>
		/// <returns></returns>
		public override Object IsReservedLocation(Graphics g, int x, int y, Rectangle rc, Appearance appearance, object value, float zoomFactor)
		{
			// Only a point inside the popup button returns this cell type; anywhere else in the
			// cell returns null.
			Rectangle buttonRect = PopupButton.GetButtonRectangle(ref rc, zoomFactor);
			if (buttonRect.Contains(new Point(x, y)))
				return this;

			return null;
		}

		/// <summary>
		/// Gets the editor control.
		/// </summary>
		/// <param name="appearance">The appearance.</param>
		/// <param name="zoomFactor">The zoom factor.</param>
		/// <returns></returns>
		public override Control GetEditorControl(Appearance appearance, float zoomFactor)
		{	// Rise the click event
			// No editor control is ever returned. Starting an edit only raises Click, and the
			// sender is this cell type rather than a cell.
			if (Click != null)
				Click(this, System.EventArgs.Empty);

			return null;
		}

		/// <summary>
		/// Paints the cell.
		/// </summary>
		/// <param name="g">The g.</param>
		/// <param name="r">The r.</param>
		/// <param name="appearance">The appearance.</param>
		/// <param name="value">The value.</param>
		/// <param name="isSelected">if set to <c>true</c> [is selected].</param>
		/// <param name="isLocked">if set to <c>true</c> [is locked].</param>
		/// <param name="zoomFactor">The zoom factor.</param>
		public override void PaintCell(System.Drawing.Graphics g, System.Drawing.Rectangle r, FarPoint.Win.Spread.Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			System.Drawing.Drawing2D.GraphicsState originalState = g.Save();

			g.IntersectClip(r);

			// The value area is the cell width minus the button width and a one-pixel gap. For
			// example, a 100px cell with an 18px button leaves 81px.
			System.Drawing.Rectangle textRect = new System.Drawing.Rectangle(r.X, r.Y, r.Width - (PopupButton.GetButtonWidth(zoomFactor) + 1), r.Height);
			System.Drawing.Rectangle buttonRect = PopupButton.GetButtonRectangle(ref r, zoomFactor);

			// Paint the cell border
			base.PaintCell(g, r, appearance, null, isSelected, isLocked, zoomFactor);

			// Paint the text in the cell
			base.PaintCell(g, textRect, appearance, value, isSelected, isLocked, zoomFactor);


			bool pushButton = false;

			if (m_Spread != null)
			{
				// Cursor.Position is in screen coordinates, so convert it to spread client
				// coordinates before hit-testing against r.
				Point cursorPos = m_Spread.PointToClient(Cursor.Position);
				pushButton = IsReservedLocation(g, cursorPos.X, cursorPos.Y, r, appearance, value, zoomFactor) != null;
			}

			// Paint the button
			PopupButton.Paint(g, buttonRect, pushButton, zoomFactor);
			

			// Restore the graphics
			g.Restore(originalState);
		}

		#endregion
	}
}
