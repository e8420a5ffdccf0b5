/*
 * Keeps checkbox behaviour but sets all six state images to the black radio-button resources, so
 * each cell toggles independently while looking like a radio button.
 */
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using SELDAVIK.QuantumX_Assistant.Properties;


namespace SELDAVIK.Modules
{
    public class CustomRadioCellType : CheckBoxCellType
    {
        public CustomRadioCellType()
        {
            Picture.False = Resources.Radio_black_unchecked;
            Picture.FalseDisabled = Resources.Radio_black_unchecked_gray;
            Picture.FalsePressed = Resources.Radio_black_unchecked_pressed;
            Picture.True = Resources.Radio_black_checked;
            Picture.TrueDisabled = Resources.Radio_black_checked_gray;
            Picture.TruePressed = Resources.Radio_black_checked_pressed;
        }
    }
}
