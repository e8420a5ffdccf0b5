/*
 * Maps user-interface actions to numeric help identifiers, with several actions sharing one value.
 */
namespace SELDAVIK.SensorDatabase
{
    // specified in definition issue
    enum eHelpIDs
    {
        Search = 92,
        AddCANDatabase = 200,
        /// <summary>
        /// Members with equal values cannot be told apart once converted to int.
        /// </summary>
        NewUserDatabase = 94,
        OpenUserDatabase = 94,
        AddSensor = 89,
        AddNewGroup = 169,
        DeleteGroup = 169,
        PasteClipboard = 169,
        CutClipboard = 169,
        CopyClipboard = 169,
        Default = 90,
        MainHelpPage = 90,
    }
}
