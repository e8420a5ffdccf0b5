/*
 * Checkbox cell type that replaces all six state images of the base picture (unchecked and
 * checked, each normal, disabled and pressed) with the black checkbox images from the project
 * resources.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using SELDAVIK.QuantumX_Assistant.Properties;

namespace SELDAVIK.Modules
{
    public class CustomCheckBoxCellType : CheckBoxCellType
    {
        public CustomCheckBoxCellType()
        {
            Picture.False = Resources.Checkbox_black_unchecked;
            Picture.FalseDisabled = Resources.Checkbox_black_unchecked_gray;
            Picture.FalsePressed = Resources.Checkbox_black_unchecked_pressed;
            Picture.True = Resources.Checkbox_black_checked;
            Picture.TrueDisabled = Resources.Checkbox_black_checked_gray;
            Picture.TruePressed = Resources.Checkbox_black_checked_pressed;
        }
    }
}
