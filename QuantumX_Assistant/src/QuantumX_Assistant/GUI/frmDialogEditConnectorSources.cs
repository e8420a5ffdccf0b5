/*
 * Edits which connector each analog input channel measures, with one table row per entry of
 * ConnectorSources. Each row has a label with the channel title and a drop-down list with one
 * entry per channel, preselected to that channel's connector number. Setting either ChannelTitles
 * or ConnectorSources rebuilds all rows, so both can be set in any order. Reading ConnectorSources
 * back overlays the current combo selections on the stored array.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// One row per analog input channel: the connector whose signal the channel measures
    /// (ConnectorSources, zero-based connector numbers).
    /// </summary>
    public class frmDialogEditConnectorSources : frmDialogTemplate
    {
        private readonly TableLayoutPanel tblSources = new TableLayoutPanel();
        /// <summary>
        /// Both arrays start empty rather than null, so FillRows can run after only one of them has
        /// been set.
        /// </summary>
        private string[] m_ChannelTitles = new string[0];
        private int[] m_ConnectorSources = new int[0];

        public frmDialogEditConnectorSources()
        {
            Name = "frmDialogEditConnectorSources";
            ClientSize = new Size(420, 320);
            tblSources.Dock = DockStyle.Fill;
            tblSources.AutoScroll = true;
            tblSources.ColumnCount = 2;
            Controls.Add(tblSources);
            tblSources.BringToFront();
        }

        public string ModuleTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string[] ChannelTitles
        {
            get { return m_ChannelTitles; }
            set { m_ChannelTitles = value ?? new string[0]; FillRows(); }
        }

        public int[] ConnectorSources
        {
            get
            {
                // The combo boxes of the rows, in channel order.
                int[] sources = (int[])m_ConnectorSources.Clone();
                // FillRows adds each row as a label then a combo, so row i's combo is control
                // 2*i+1; for example, row 2's combo is control 5. Rows without a combo keep their
                // stored value, and a combo with nothing selected yields -1.
                for (int i = 0; i < sources.Length && 2 * i + 1 < tblSources.Controls.Count; i++)
                    sources[i] = ((ComboBox)tblSources.Controls[2 * i + 1]).SelectedIndex;
                return sources;
            }
            // A null array becomes empty, which clears the table and leaves zero rows.
            set { m_ConnectorSources = value ?? new int[0]; FillRows(); }
        }

        private void FillRows()
        {
            tblSources.Controls.Clear();
            for (int i = 0; i < m_ConnectorSources.Length; i++)
            {
                ComboBox cbo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
                // The list holds as many entries as there are channels, and the entry index is the
                // zero-based connector number. An entry without a title shows its one-based
                // number, so index 3 shows "4".
                for (int c = 0; c < m_ConnectorSources.Length; c++)
                    cbo.Items.Add(c < m_ChannelTitles.Length ? m_ChannelTitles[c] : (c + 1).ToString());
                // An out-of-range source, such as -1 or 5 with four channels, leaves nothing
                // selected, and the getter then returns -1 for that row.
                cbo.SelectedIndex = m_ConnectorSources[i] >= 0 && m_ConnectorSources[i] < cbo.Items.Count ? m_ConnectorSources[i] : -1;
                tblSources.Controls.Add(new Label { Text = i < m_ChannelTitles.Length ? m_ChannelTitles[i] : (i + 1).ToString(), AutoSize = true }, 0, i);
                tblSources.Controls.Add(cbo, 1, i);
            }
        }
    }
}
