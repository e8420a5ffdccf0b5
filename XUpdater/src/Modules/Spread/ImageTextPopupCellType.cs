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
	/// Represents a cell type that displays an image and text and a popup button  
	/// shown on the right side of the cell.
	/// </summary>
	public class ImageTextPopupCellType : ImageTextCellType
	{
		/// <summary>
		/// Used only for the hover test while painting and for SheetView. When null, the button
		/// never draws pressed.
		/// </summary>
		FarPoint.Win.Spread.FpSpread m_Spread;

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageTextPopupCellType"/> class.
		/// </summary>
		public ImageTextPopupCellType()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageTextPopupCellType"/> class.
		/// </summary>
		/// <param name="spread">The spread.</param>
		public ImageTextPopupCellType(FarPoint.Win.Spread.FpSpread spread)
		{
			// Pass the hosting spread so the button can show as pressed under the cursor.
			this.m_Spread = spread;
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
			// Only a point inside the popup button returns this cell type; anywhere else returns
			// null.
			Rectangle buttonRect = PopupButton.GetButtonRectangle(ref rc, zoomFactor);
			if (buttonRect.Contains(x, y))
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

			// No editor is ever opened. Starting an edit only raises Click, and the sender is this
			// cell type rather than a cell.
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

			// Only the width grows, by the button width plus the one-pixel gap that PaintCell
			// keeps clear. The height stays the image-text height.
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
			// Save and clip so nothing drawn by the base calls or the button reaches neighbouring
			// cells.
			System.Drawing.Drawing2D.GraphicsState originalState = g.Save();

			g.IntersectClip(r);

			// The image and text get the cell width minus the button and a one-pixel gap. For
			// example, a 120px cell with an 18px button leaves 101px.
			Rectangle textRect = new Rectangle(r.X, r.Y, r.Width - (PopupButton.GetButtonWidth(zoomFactor) + 1), r.Height);

			// Paint the cell border
			base.PaintCell(g, r, appearance, null, isSelected, isLocked, zoomFactor);

			// Paint the imageText in the cell
			base.PaintCell(g, textRect, appearance, value, isSelected, isLocked, zoomFactor);

			// r is passed by reference here, and the hover test below uses r afterwards.
			Rectangle buttonRect = PopupButton.GetButtonRectangle(ref r, zoomFactor);

			bool pushButton = false;

			if (m_Spread != null)
			{
				// Cursor.Position is in screen coordinates, so convert it to spread client
				// coordinates before hit-testing.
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
