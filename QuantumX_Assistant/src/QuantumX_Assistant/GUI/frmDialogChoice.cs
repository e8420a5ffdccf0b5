/*
 * Builds a choice form on top of frmDialogTemplate. A wrapping info label is followed by one check
 * box per option, stacked top-down in a flow panel that fills the form. After the form closes, the
 * caller reads OptionValues to get the check states in option order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.QuantumX_Assistant.BusinessTier;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// An info text and one check box per option; OptionValues holds the states on OK.
    /// </summary>
    public class frmDialogChoice : frmDialogTemplate
    {
        private readonly XDevices m_XDevices;
        private readonly LabelX lblInfo = new LabelX();
        private readonly FlowLayoutPanel pnlOptions = new FlowLayoutPanel();
        private readonly List<CheckBoxX> m_OptionBoxes = new List<CheckBoxX>();

        public frmDialogChoice(XDevices xDevices, string[] options, bool[] optionValues)
        {
            m_XDevices = xDevices;
            Name = "frmDialogChoice";
            ClientSize = new Size(460, 220);

            pnlOptions.Dock = DockStyle.Fill;
            pnlOptions.FlowDirection = FlowDirection.TopDown;
            pnlOptions.Padding = new Padding(12);
            lblInfo.AutoSize = false;
            lblInfo.Size = new Size(420, 80);
            lblInfo.WordWrap = true;
            pnlOptions.Controls.Add(lblInfo);
            for (int i = 0; i < options.Length; i++)
            {
                // An option with no matching entry in optionValues starts unchecked; for example,
                // three options with two values leave the third box clear.
                CheckBoxX cb = new CheckBoxX { Text = options[i], Checked = i < optionValues.Length && optionValues[i], AutoSize = true };
                m_OptionBoxes.Add(cb);
                pnlOptions.Controls.Add(cb);
            }
            Controls.Add(pnlOptions);
            // Docked controls are laid out from the back of the z-order, so bringing the Fill
            // panel to the front gives it only the space that other docked controls leave.
            pnlOptions.BringToFront();
        }

        public string InfoText
        {
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }

        /// <summary> The tag the caller gives the image ("with_background"). </summary>
        public string ImageTag { get; set; }

        public IEnumerable<bool> OptionValues
        {
            // ToArray takes a snapshot, so the returned sequence does not follow later toggling of
            // the boxes.
            get { return m_OptionBoxes.Select(cb => cb.Checked).ToArray(); }
        }
    }
}
