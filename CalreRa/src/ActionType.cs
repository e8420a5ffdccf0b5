/*
 * Names three action kinds, stored in one byte as 0, 1 and 2.
 */
namespace CalreRa
{
	internal enum ActionType : byte
    {
        Execute,
        LocalBrowse,
        ShowPanel
    }
}
