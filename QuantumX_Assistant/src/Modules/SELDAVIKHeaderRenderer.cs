/*
 * Paints spreadsheet header cells as gradient buttons and adds static helpers that turn row
 * headers into expand and collapse checkboxes. A shared renderer is created on first use, and its
 * colours and text alignment feed PaintCell and GetPreferredSize. MakeCollapsibleRowHeader puts a
 * plus or minus checkbox into a row header and into the sheet corner. HandleRowHeaderClick then
 * flips one row, or from the corner all visible collapsible rows, through a callback from the
 * caller, and keeps the corner in step. Expanded state is the boolean Value of each header cell,
 * with null read as expanded.
 */
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELDAVIK.QuantumX_Assistant.Properties;
using Appearance = FarPoint.Win.Spread.Appearance;

namespace SELDAVIK.Modules
{
    public class SELDAVIKHeaderRenderer : FpButton, IRenderer
    {
        /// <summary>
        /// Created on the first read of Default and reused afterwards.
        /// </summary>
        private static SELDAVIKHeaderRenderer m_Renderer;

        /// <summary>
        /// Built on first read of Border: the first two sides use the light system colour and the
        /// last two the dark one.
        /// </summary>
        private static ComplexBorder m_Border;

        private static Image m_AscendingSortIndicator;

        private static Image m_DescendingSortIndicator;

        private ButtonTextAlign m_ButtonTextAlign = ButtonTextAlign.TextLeftPictureRight;

        /// <summary>
        /// Empty means PaintCell uses the appearance's back colour. BackColor2 is used only when
        /// this is set.
        /// </summary>
        private Color m_BackColor1 = Color.Empty;

        private Color m_BackColor2 = Color.Empty;

        public static SELDAVIKHeaderRenderer Default
        {
            get
            {
                if (m_Renderer == null)
                {
                    m_Renderer = new SELDAVIKHeaderRenderer();
                }
                return m_Renderer;
            }
        }

        public static ComplexBorder Border
        {
            get
            {
                if (m_Border == null)
                {
                    ComplexBorderSide complexBorderSide = new ComplexBorderSide(SystemColors.ControlLightLight);
                    ComplexBorderSide complexBorderSide2 = new ComplexBorderSide(SystemColors.ControlDark);
                    m_Border = new ComplexBorder(complexBorderSide, complexBorderSide, complexBorderSide2, complexBorderSide2);
                }
                return m_Border;
            }
        }

        public static Image AscendingSortIndicator
        {
            get
            {
                return m_AscendingSortIndicator;
            }
            set
            {
                m_AscendingSortIndicator = value;
            }
        }

        public static Image DescendingSortIndicator
        {
            get
            {
                return m_DescendingSortIndicator;
            }
            set
            {
                m_DescendingSortIndicator = value;
            }
        }

        public ButtonTextAlign ButtonTextAlign
        {
            get
            {
                return m_ButtonTextAlign;
            }
            set
            {
                m_ButtonTextAlign = value;
            }
        }

        /// <summary>
        /// Hidden from designers and IntelliSense; BackColor1 sets the same base colour and also
        /// records the gradient start that PaintCell uses.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        public Color BackColor1
        {
            get
            {
                return m_BackColor1;
            }
            set
            {
                base.BackColor = value;
                m_BackColor1 = value;
            }
        }

        public Color BackColor2
        {
            get
            {
                return m_BackColor2;
            }
            set
            {
                base.BackColor2 = value;
                m_BackColor2 = value;
            }
        }

        public void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            // A cell of zero or negative width or height is not drawn at all.
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            string text = string.Empty;
            // An Image value produces no text; it is drawn centred after the gradient instead.
            if (value != null && !(value is Image))
            {
                text = value.ToString();
            }
            System.Drawing.Drawing2D.GraphicsState gstate = g.Save();
            // The clip keeps the gradient and a larger image inside the cell; the state saved just
            // before is restored at the end.
            g.IntersectClip(r);
            Font font = appearance.Font;
            if (zoomFactor != 1f)
            {
                float emSize = font.Size * zoomFactor;
                font = new Font(font.FontFamily, emSize, font.Style);
            }
            Color backColor = appearance.BackColor;
            Color empty = Color.Empty;
            Color foreColor = appearance.ForeColor;
            // Colours are chosen in order, and each later step overrides the earlier ones: the
            // appearance colour, then BackColor1 and BackColor2, then the selection colours, then
            // the locked colours.
            if (!m_BackColor1.IsEmpty)
            {
                backColor = m_BackColor1;
                if (!m_BackColor2.IsEmpty)
                {
                    empty = m_BackColor2;
                }
            }
            if (isSelected)
            {
                if (!appearance.SelectionBackColor.IsEmpty)
                {
                    backColor = appearance.SelectionBackColor;
                    // A selection back colour drops any second colour, so the gradient end is
                    // derived from the selection colour below.
                    empty = Color.Empty;
                }
                if (!appearance.SelectionForeColor.IsEmpty)
                {
                    foreColor = appearance.SelectionForeColor;
                }
            }
            // Locked cells always use the system control colours, even when they are selected.
            if (isLocked)
            {
                backColor = SystemColors.Control;
                foreColor = SystemColors.ControlDark;
            }
            if (empty.IsEmpty)
            {
                float num = 0.85f;
                // Without a second colour, each channel is scaled to 85% and truncated: a back
                // colour of (200, 100, 40) gives an end colour of (170, 85, 34), and 255 gives
                // 216.
                empty = Color.FromArgb(Math.Min((int)((float)(int)backColor.R * num), 255), Math.Min((int)((float)(int)backColor.G * num), 255), Math.Min((int)((float)(int)backColor.B * num), 255));
            }
            // Text containing a newline is wrapped even when WordWrap is off. The appearance's
            // sort state is passed through to the painter.
            GradientHeaderCell.DoPaint(g, r, backColor, empty, foreColor, font, ToHorizontalAlignment(appearance.HorizontalAlignment), ToVerticalAlignment(appearance.VerticalAlignment), false, false, text, m_ButtonTextAlign, base.TextOrientation, base.WordWrap || text.Contains("\n"), 1, SystemColors.ControlDark, SystemColors.ControlLightLight, base.Picture, base.PictureDown, isLocked, base.HotkeyPrefix, VisualStyles.Off, false, appearance.SortState);
            if (value is Image)
            {
                Image image = value as Image;
                Point location = r.Location;
                // Centring example: a 16x16 image in a 100x20 cell is offset by (42, 2). A larger
                // image gets a negative offset and is cut off by the clip.
                location.Offset((r.Width - image.Width) / 2, (r.Height - image.Height) / 2);
                g.DrawImage(image, location);
            }
            g.Restore(gstate);
            // Only the font created for zoom is disposed; at zoom 1 the appearance font belongs to
            // the appearance.
            if (zoomFactor != 1f)
            {
                font.Dispose();
                font = null;
            }
        }

        public bool CanBeOverflown()
        {
            return false;
        }

        public bool CanOverflow()
        {
            return false;
        }

        /// <summary>
        /// Unlike PaintCell, an Image value is measured here as its ToString text, using a font
        /// scaled by the same zoom rule.
        /// </summary>
        public Size GetPreferredSize(Graphics g, Size size, Appearance appearance, object value, float zoomFactor)
        {
            string text = string.Empty;
            if (value != null)
            {
                text = value.ToString();
            }
            Font font = appearance.Font;
            if (zoomFactor != 1f)
            {
                float emSize = font.Size * zoomFactor;
                font = new Font(font.FontFamily, emSize, font.Style);
            }
            Size preferredSize = GetPreferredSize(g, size, font, text, string.Empty, m_ButtonTextAlign, base.WordWrap, 0, base.Picture, base.PictureDown);
            if (zoomFactor != 1f)
            {
                font.Dispose();
                font = null;
            }
            return preferredSize;
        }

        /// <summary>
        /// Any alignment other than left, center or right is painted as centred.
        /// </summary>
        protected virtual FarPoint.Win.HorizontalAlignment ToHorizontalAlignment(CellHorizontalAlignment alignment)
        {
            return alignment switch
            {
                CellHorizontalAlignment.Left => FarPoint.Win.HorizontalAlignment.Left,
                CellHorizontalAlignment.Center => FarPoint.Win.HorizontalAlignment.Center,
                CellHorizontalAlignment.Right => FarPoint.Win.HorizontalAlignment.Right,
                _ => FarPoint.Win.HorizontalAlignment.Center,
            };
        }

        protected virtual FarPoint.Win.VerticalAlignment ToVerticalAlignment(CellVerticalAlignment alignment)
        {
            return alignment switch
            {
                CellVerticalAlignment.Top => FarPoint.Win.VerticalAlignment.Top,
                CellVerticalAlignment.Center => FarPoint.Win.VerticalAlignment.Center,
                CellVerticalAlignment.Bottom => FarPoint.Win.VerticalAlignment.Bottom,
                _ => FarPoint.Win.VerticalAlignment.Center,
            };
        }

        /// <summary>
        /// A negative rowNo targets the sheet corner. A cell that already has a cell type is left
        /// untouched, which also ends the recursion: after the first row has been set up, the
        /// corner already holds a checkbox.
        /// </summary>
        public static void MakeCollapsibleRowHeader(SheetView sheetView, int rowNo)
        {
            Cell cell = ((rowNo >= 0) ? sheetView.RowHeader.Cells[rowNo, 0] : sheetView.SheetCorner.Cells[0, 0]);
            if (cell.CellType != null)
            {
                return;
            }
            CheckBoxCellType checkBoxCellType = new CheckBoxCellType
            {
                ThreeState = false,
                Caption = string.Empty,
                TextAlign = ButtonTextAlign.TextBottomPictureTop
            };
            checkBoxCellType.Picture.False = Resources.Checkbox_black_plus;
            checkBoxCellType.Picture.FalseDisabled = Resources.Checkbox_black_plus_gray;
            checkBoxCellType.Picture.FalsePressed = Resources.Checkbox_black_plus_pressed;
            checkBoxCellType.Picture.True = Resources.Checkbox_black_minus;
            checkBoxCellType.Picture.TrueDisabled = Resources.Checkbox_black_minus_gray;
            checkBoxCellType.Picture.TruePressed = Resources.Checkbox_black_minus_pressed;
            cell.CellType = checkBoxCellType;
            // True means expanded, which shows the minus picture.
            cell.Value = true;
            cell.Border = Border;
            if (rowNo >= 0)
            {
                // Each collapsible row also makes sure that the corner checkbox exists.
                MakeCollapsibleRowHeader(sheetView, -1);
            }
        }

        public static void HandleRowHeaderClick(CellClickEventArgs e, Func<SheetView, Cell, int, bool, int> doSetExpandedState)
        {
            SheetView sheetView = e.View.GetSheetView();
            // Handles only left clicks in the row header area on a sheet that has rows;
            // ColumnHeader and RowHeader both set means the click was in the sheet corner.
            if (sheetView.RowCount == 0 || e.Button != MouseButtons.Left || !e.RowHeader)
            {
                return;
            }
            Cell cell = (e.ColumnHeader ? sheetView.SheetCorner.Cells[0, 0] : sheetView.RowHeader.Cells[e.Row, e.Column]);
            CheckBoxCellType checkBoxCellType = cell.CellType as CheckBoxCellType;
            if (checkBoxCellType == null)
            {
                return;
            }
            List<int> collapsibleVisibleRows = GetCollapsibleVisibleRows(sheetView);
            if (e.ColumnHeader)
            {
                // A corner click counts only inside the checkbox picture centred in the corner: a
                // 16x16 picture with a 40 px header column and a 20 px header row gives the
                // rectangle (12, 2, 16, 16).
                Size size = checkBoxCellType.Picture.False.Size;
                int x = (int)((float)(sheetView.RowHeader.Columns[0].Width - size.Width) / (float)2f);
                int y = (int)((float)(sheetView.ColumnHeader.Rows[0].Height - size.Height) / (float)2f);
                Rectangle rectangle = new Rectangle(new Point(x, y), size);
                if (!rectangle.Contains(e.X, e.Y))
                {
                    return;
                }
                // With no visible collapsible rows, the click is cancelled and nothing changes.
                if (!(collapsibleVisibleRows.Count > 0))
                {
                    e.Cancel = true;
                    return;
                }
            }
            sheetView.ClearSelection();
            // Cancelling keeps the grid from handling the click itself; the new state is set below
            // instead.
            e.Cancel = true;
            // The target is the opposite of the clicked cell's state. A corner click applies it to
            // every visible collapsible row, and a row click applies it only to that row.
            bool flag = !GetRowHeaderExpandedState(cell);
            List<int> list = (e.ColumnHeader ? collapsibleVisibleRows : new List<int> { e.Row });
            foreach (int item in list)
            {
                Cell cell2 = sheetView.RowHeader.Cells[item, 0];
                // Rows already in the target state are skipped, so the callback runs only for rows
                // that change. Its int result is not used.
                if (GetRowHeaderExpandedState(cell2) != flag)
                {
                    doSetExpandedState(sheetView, cell2, item, flag);
                }
            }
            // The corner takes the new state directly. After a single row changes, the corner is
            // worked out again from the row list taken before the callback ran.
            if (e.ColumnHeader)
            {
                SetRowHeaderExpandedState(cell, flag);
            }
            else
            {
                SetSheetCornerExpandedState(sheetView, collapsibleVisibleRows);
            }
        }

        /// <summary>
        /// The corner shows expanded when no visible collapsible rows exist or when at least one of
        /// them is expanded, and collapsed only when all of them are collapsed. A corner without a
        /// checkbox is left alone.
        /// </summary>
        public static void SetSheetCornerExpandedState(SheetView sheetView, List<int> collapsibleVisibleRows = null)
        {
            Cell cell = sheetView.SheetCorner.Cells[0, 0];
            if (cell.CellType is not CheckBoxCellType)
            {
                return;
            }
            if (collapsibleVisibleRows == null)
            {
                collapsibleVisibleRows = GetCollapsibleVisibleRows(sheetView);
            }
            if (collapsibleVisibleRows.Count == 0)
            {
                SetRowHeaderExpandedState(cell, isExpanded: true);
                return;
            }
            SetRowHeaderExpandedState(cell, isExpanded: false);
            foreach (int collapsibleVisibleRow in collapsibleVisibleRows)
            {
                if (GetRowHeaderExpandedState(sheetView.RowHeader.Cells[collapsibleVisibleRow, 0]))
                {
                    SetRowHeaderExpandedState(cell, isExpanded: true);
                    break;
                }
            }
        }

        public static void SetRowHeaderExpandedState(SheetView sheetView, int rowNo, bool isExpanded)
        {
            SetRowHeaderExpandedState(sheetView.RowHeader.Cells[rowNo, 0], isExpanded);
        }

        public static void SetRowHeaderExpandedState(Cell rowHeaderCell, bool isExpanded)
        {
            rowHeaderCell.Value = isExpanded;
        }

        public static bool GetRowHeaderExpandedState(Cell rowHeaderCell)
        {
            // A null Value, such as a cell that was never set, reads as expanded; a Value that is
            // not a bool throws InvalidCastException.
            return (bool)(rowHeaderCell.Value ?? ((object)true));
        }

        /// <summary>
        /// Collects the indexes, in ascending order, of visible rows whose header holds a checkbox;
        /// hidden rows are left out.
        /// </summary>
        public static List<int> GetCollapsibleVisibleRows(SheetView sheetView)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < sheetView.RowCount; i++)
            {
                if (sheetView.GetRowVisible(i) && sheetView.RowHeader.Cells[i, 0].CellType is CheckBoxCellType)
                {
                    list.Add(i);
                }
            }
            return list;
        }
    }
}
