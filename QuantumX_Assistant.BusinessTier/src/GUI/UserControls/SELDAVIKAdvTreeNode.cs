/*
 * A tree node that stores its own tooltip text and, once a class-wide SuperTooltip component has
 * been assigned, registers that text as a lemon-coloured super tooltip for itself. The static
 * component must be set before ToolTipText is assigned, because text set earlier is stored but
 * never handed to the component.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System.Drawing;

namespace SELDAVIK.GUI.UserControls
{
    public class SELDAVIKAdvTreeNode : Node
    {
        /// <summary>
        /// Static, so one component is shared by every node of this type.
        /// </summary>
        private static SuperTooltip m_SuperTooltip;
        private string m_ToolTipText;

        public SELDAVIKAdvTreeNode() : base() { }
        public SELDAVIKAdvTreeNode(string text) : base(text) { }
        public SELDAVIKAdvTreeNode(string text, ElementStyle nodeStyle) : base(text, nodeStyle) { }

        /// <summary>
        /// Copies of the node are created as this subclass rather than plain Node.
        /// </summary>
        protected override Node CreateCopyInstance()
        { return new SELDAVIKAdvTreeNode(); }

        public static SuperTooltip SuperTooltip
        {
            get { return m_SuperTooltip; }
            set { m_SuperTooltip = value; }
        }

        public string ToolTipText
        {
            get { return m_ToolTipText; }
            set
            {
                m_ToolTipText = value;
                if (m_SuperTooltip == null) { return; }
                SuperTooltipInfo superTooltip = null;
                if (!string.IsNullOrEmpty(value))
                {
                    // Reuses any info already registered for this node, so only its body text
                    // changes.
                    superTooltip = (SuperTooltipInfo)m_SuperTooltip.SuperTooltipInfoTable[this];
                    if (superTooltip == null)
                    {
                        superTooltip = new SuperTooltipInfo(string.Empty,
                        string.Empty,
                        value, null, null, eTooltipColor.Lemon, false, false, Size.Empty);
                    }
                    else
                    {
                        superTooltip.BodyText = value;
                    }
                }
                // Null or empty text leaves superTooltip null, and that null is what gets handed
                // to the component.
                m_SuperTooltip.SetSuperTooltip(this, superTooltip);
            }
        }
    }
}
