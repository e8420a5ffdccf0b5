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
	/// A text cell with a popup button on its right edge. Starting an edit raises Click instead of
	/// opening an editor.
	/// </summary>
	public class TextPopupCellType : TextCellType
	{
		#region Methods
		/// <summary>
		/// Initializes a new instance of the <see cref="TextPopupCellType"/> class.
		/// </summary>
		public TextPopupCellType()
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="TextPopupCellType"/> class.
		/// </summary>
		/// <param name="spread">The spread.</param>
		public TextPopupCellType(FarPoint.Win.Spread.FpSpread spread)
		{
			// Pass the hosting spread so the button can show as pressed under the cursor.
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

		#region Overrides

		/// <summary>
		/// Used only for the hover test while painting and for SheetView. When null, the button
		/// never draws pressed.
		/// </summary>
		FarPoint.Win.Spread.FpSpread m_Spread;
		/// <summary>
		/// Raised from GetEditorControl. The sender is this cell type instance, not a cell or row.
		/// </summary>
		public event EventHandler<System.EventArgs> Click;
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
			// Only a point inside the popup button returns this cell type; anywhere else returns
			// null.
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
		{
			// Rise the click event
			if (Click != null)
				Click(this, System.EventArgs.Empty);

			// No editor control is returned, so the cell is never edited in place.
			return null;
		}

		/// <summary>
		/// Computes the preferred size for the cell.
		/// </summary>
		/// <param name="g">The graphics device to draw on.</param>
		/// <param name="size">The size of the drawing region.</param>
		/// <param name="appearance">Appearance settings for the cell.</param>
		/// <param name="value">The value to use for the calculation.</param>
		/// <param name="zoomFactor">The Zoom Factor for drawing the cell.</param>
		/// <returns></returns>
		public override System.Drawing.Size GetPreferredSize(System.Drawing.Graphics g, System.Drawing.Size size, Appearance appearance, object value, float zoomFactor)
		{
			// Get the preferred size
			Size preferredSize = base.GetPreferredSize(g, size, appearance, value, zoomFactor);

			// Width. Add the button width
			preferredSize.Width += PopupButton.GetButtonWidth(zoomFactor) + 1;

			// Only the width grows, by the button width plus the one-pixel gap kept clear in
			// PaintCell.
			return preferredSize;
		}

		/// <summary>
		/// Paints the cell.
		/// </summary>
		/// <param name="g">The graphics.</param>
		/// <param name="r">The r.</param>
		/// <param name="appearance">The appearance.</param>
		/// <param name="value">The value.</param>
		/// <param name="isSelected">if set to <c>true</c> [is selected].</param>
		/// <param name="isLocked">if set to <c>true</c> [is locked].</param>
		/// <param name="zoomFactor">The zoom factor.</param>
		public override void PaintCell(System.Drawing.Graphics g, System.Drawing.Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			System.Drawing.Drawing2D.GraphicsState originalState = g.Save();

			g.IntersectClip(r);
            // Errors raised while painting are caught here, so the restore below still runs.
            try
            {
                // The text gets the cell width minus the button and a one-pixel gap. For example,
                // a 100px cell with an 18px button leaves 81px.
                Rectangle textRect = new Rectangle(r.X, r.Y, r.Width - (PopupButton.GetButtonWidth(zoomFactor) + 1), r.Height);
                Rectangle buttonRect = PopupButton.GetButtonRectangle(ref r, zoomFactor);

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
            }
            catch { }
			// Restore the graphics
			g.Restore(originalState);
		}

		#endregion
	}
}
