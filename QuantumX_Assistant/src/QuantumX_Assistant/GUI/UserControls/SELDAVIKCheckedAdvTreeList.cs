/*
 * Checked tree variant for flat lists: its constructor sets ExpandWidth to zero.
 */
namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public class SELDAVIKCheckedAdvTreeList : SELDAVIKCheckedAdvTree
    {
        public SELDAVIKCheckedAdvTreeList()
        {
            this.ExpandWidth = 0;
        }
    }
}
