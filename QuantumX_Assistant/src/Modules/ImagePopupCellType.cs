/*
 * Draws an image in a spreadsheet cell with a popup button on its right edge, and raises Click
 * when the grid asks for an editor. The spread given to the constructor is kept so that painting
 * can tell whether the mouse is over the button. The spread's MouseMove handler invalidates the
 * cell under the pointer whenever that cell uses one of the text popup cell types, so those cells
 * repaint as the mouse moves. A point inside the button area is reported to the grid as a reserved
 * location of this cell type.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using System;
using System.Drawing;
using System.Windows.Forms;
using Appearance = FarPoint.Win.Spread.Appearance;

namespace SELDAVIK.Modules
{
    public class ImagePopupCellType : ImageCellType
    {
        /// <summary>
        /// Stays null after the parameterless constructor; in that case SheetView returns null, no
        /// MouseMove handler is attached, and the button is always painted in its plain state.
        /// </summary>
        private FpSpread m_Spread;

        public SheetView SheetView
        {
            get
            {
                if (m_Spread == null)
                {
                    return null;
                }
                return m_Spread.ActiveSheet;
            }
        }

        public event EventHandler<EventArgs> Click;

        public ImagePopupCellType()
        {
        }

        public ImagePopupCellType(FpSpread spread)
        {
            m_Spread = spread;
            // The handler stays attached for as long as the spread raises events; nothing in this
            // class detaches it.
            m_Spread.MouseMove += m_Spread_MouseMove;
        }

        private void m_Spread_MouseMove(object sender, MouseEventArgs e)
        {
            // The pixel position is first turned into row and column viewport indexes, which
            // GetCellFromPixel needs along with the coordinates.
            CellRange cellFromPixel = m_Spread.GetCellFromPixel(m_Spread.GetRowViewportIndexFromY(e.Y), m_Spread.GetColumnViewportIndexFromX(e.X), e.X, e.Y);
            // A negative row or column means the pointer is not over a data cell, for example over
            // a header or empty space, so nothing is invalidated.
            if (cellFromPixel.Row >= 0 && cellFromPixel.Column >= 0)
            {
                SheetView activeSheet = m_Spread.ActiveSheet;
                // Reads the cell's effective style, so the cell type is found even when it is set
                // on the row, the column or the sheet rather than on the cell itself.
                StyleInfo compositeInfo = activeSheet.Models.Style.GetCompositeInfo(cellFromPixel.Row, cellFromPixel.Column, -1, null);
                if (compositeInfo != null && (compositeInfo.CellType is TextPopupCellType || compositeInfo.CellType is ImageTextPopupCellType || compositeInfo.CellType is NullableTextPopupCellType))
                {
                    activeSheet.Cells[cellFromPixel.Row, cellFromPixel.Column].Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns this cell type when the point lies inside the button rectangle computed from the
        /// cell rectangle, and null anywhere else, so the grid treats only clicks on the button as
        /// belonging to the cell type.
        /// </summary>
        public override object IsReservedLocation(Graphics g, int x, int y, Rectangle rc, Appearance appearance, object value, float zoomFactor)
        {
            if (PopupButton.GetButtonRectangle(ref rc, zoomFactor).Contains(new Point(x, y)))
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// No editor control is created. Asking for an editor raises Click and returns null, so
        /// callers open their popup from the event handler.
        /// </summary>
        public override Control GetEditorControl(Appearance appearance, float zoomFactor)
        {
            this.Click?.Invoke(this, EventArgs.Empty);
            return null;
        }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            System.Drawing.Drawing2D.GraphicsState gstate = g.Save();
            g.IntersectClip(r);
            // The image area is the cell width minus the button width minus one pixel: a 100 px
            // cell with a 16 px button leaves 83 px for the image.
            Rectangle imageRectangle = new Rectangle(r.X, r.Y, r.Width - (PopupButton.GetButtonWidth(zoomFactor) + 1), r.Height);
            Rectangle buttonRectangle = PopupButton.GetButtonRectangle(ref r, zoomFactor);
            // Painting with a null value fills the whole cell, including the area behind the
            // button, before the image is drawn into the narrower rectangle.
            base.PaintCell(g, r, appearance, null, isSelected, isLocked, zoomFactor);
            base.PaintCell(g, imageRectangle, appearance, value, isSelected, isLocked, zoomFactor);
            bool flag = false;
            if (m_Spread != null)
            {
                // Cursor.Position is in screen coordinates, so it is converted to spread client
                // coordinates before being tested against the button rectangle.
                Point point = m_Spread.PointToClient(Cursor.Position);
                flag = IsReservedLocation(g, point.X, point.Y, r, appearance, value, zoomFactor) != null;
            }
            PopupButton.Paint(g, buttonRectangle, isLocked, flag, zoomFactor);
            // Restoring the saved state removes the clip set above, so cells painted after this
            // one are not clipped to this cell.
            g.Restore(gstate);
        }
    }
}
