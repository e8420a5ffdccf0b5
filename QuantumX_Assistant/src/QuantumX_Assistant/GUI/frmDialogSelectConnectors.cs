/*
 * Shows a module's connectors as a checked list and caps the number of checks. When the dialog
 * closes with m_IsClosedOk set, every connector left unchecked is replaced by null in Connectors.
 * Callers therefore read the chosen connectors as the non-null entries at their original indices.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SELDAVIK.QuantumX_Assistant.BusinessTier;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// Lists the connectors of a module to check up to MaxSelectedCount of them; on OK the
    /// entries of Connectors that were not checked are null.
    /// </summary>
    public class frmDialogSelectConnectors : frmDialogTemplate
    {
        private readonly CheckedListBox lstConnectors = new CheckedListBox();
        /// <summary>
        /// Holds a private copy of the assigned list; list row i shows entry i, and the closing
        /// handler relies on that match.
        /// </summary>
        private List<SignalData> m_Connectors = new List<SignalData>();

        public frmDialogSelectConnectors()
        {
            Name = "frmDialogSelectConnectors";
            ClientSize = new Size(360, 300);
            lstConnectors.Dock = DockStyle.Fill;
            lstConnectors.CheckOnClick = true;
            lstConnectors.ItemCheck += lstConnectors_ItemCheck;
            Controls.Add(lstConnectors);
            lstConnectors.BringToFront();
            FormClosing += frmDialogSelectConnectors_FormClosing;
        }

        public int MaxSelectedCount { get; set; } = int.MaxValue;

        public List<SignalData> Connectors
        {
            get { return m_Connectors; }
            set
            {
                // A null value gives an empty list, and null entries show as empty rows so the
                // indices still line up.
                m_Connectors = new List<SignalData>(value ?? new List<SignalData>());
                lstConnectors.Items.Clear();
                foreach (SignalData connector in m_Connectors)
                    lstConnectors.Items.Add(connector == null ? string.Empty : connector.ToString());
            }
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so CheckedIndices doesn't yet count the
        /// clicked item. With MaxSelectedCount 2 and two items checked, a third click is turned
        /// back to Unchecked.
        /// </summary>
        private void lstConnectors_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // No more than MaxSelectedCount connectors can be checked.
            if (e.NewValue == CheckState.Checked && lstConnectors.CheckedIndices.Count >= MaxSelectedCount)
                e.NewValue = CheckState.Unchecked;
        }

        private void frmDialogSelectConnectors_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_IsClosedOk)
                return;
            for (int i = 0; i < m_Connectors.Count; i++)
                if (!lstConnectors.GetItemChecked(i))
                    m_Connectors[i] = null;
        }
    }
}
