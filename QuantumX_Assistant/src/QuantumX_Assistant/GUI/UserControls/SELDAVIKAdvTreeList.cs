/*
 * List-style tree: zero ExpandWidth replaces the base 24, so data-bound nodes hide expanders.
 */
using DevComponents.AdvTree;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public class SELDAVIKAdvTreeList : SELDAVIKAdvTree
    {
        public SELDAVIKAdvTreeList()
            : base()
        {
            this.ExpandWidth = 0;
        }
    }
}
