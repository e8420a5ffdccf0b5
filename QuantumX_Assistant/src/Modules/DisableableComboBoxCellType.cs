/*
 * Combo box cell type that lets the base class paint the cell, then, for a locked cell, paints a
 * disabled drop-down button over the button area. The visual-style renderer is used when it
 * supports the element, otherwise ControlPaint. Exceptions in this overlay step are logged through
 * CUtil.WriteLog instead of propagating.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Appearance = FarPoint.Win.Spread.Appearance;

namespace SELDAVIK.Modules
{
	public class DisableableComboBoxCellType : ComboBoxCellType
	{
		public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			base.PaintCell(g, r, appearance, value, isSelected, isLocked, zoomFactor);
			try
			{
				if (isLocked)
				{
					GraphicsState gState = g.Save();
					g.IntersectClip(r);

					// The button width is the system vertical scroll bar width scaled by zoom, or
					// 0 when the appearance draws no secondary button. For example, 17 px at zoom
					// 1.5 gives 25.
					int iWidth = appearance.DrawSecondaryButton ? (int)(SystemInformation.VerticalScrollBarWidth * zoomFactor) : 0;

					Rectangle rSecButtonRect = new Rectangle(r.Left, r.Top, iWidth, r.Height);

					// The rectangle starts at the cell's left edge and moves to the right edge
					// unless buttons are left-aligned.
					if (base.ButtonAlign != FarPoint.Win.ButtonAlign.Left)
						rSecButtonRect.Offset(r.Width - iWidth, 0);

					System.Windows.Forms.VisualStyles.VisualStyleElement visualStyleElement = isLocked ? System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox.DropDownButton.Disabled : System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox.DropDownButton.Normal;
					if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported && System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(visualStyleElement))
					{
						new FarPoint.Win.FpVisualStyleRenderer(visualStyleElement).DrawBackground(g, rSecButtonRect);
					}
					else
					{
						ControlPaint.DrawComboButton(g, rSecButtonRect, isLocked ? System.Windows.Forms.ButtonState.Inactive : System.Windows.Forms.ButtonState.Normal);
					}
					g.Restore(gState);
				}
				
			}
			catch (Exception eet)
			{
				CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, "### Error in ComboBoxCellType Paint() - " + eet.ToString());
			}
		}
	}
}
