/*
 * Saves the graph's data to a file the user picks, and passes print, print preview and editor
 * requests to the graph held in m_IGraph. Saving suggests a timestamped name and asks before
 * clearing a read-only flag. It deletes any existing file, and for exports other than .bin it may
 * switch the thread culture to the input language's culture. It then calls SaveAs and restores the
 * earlier culture afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using System.Globalization;
using System.Threading;


using SELDAVIK.Graph.Interfaces;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class GraphContainer : UserControl
    {
        public void SaveData()
        {
            // The suggested name has the form Graph_yyyyMMdd_HHmmss, so names suggested in
            // different seconds differ.
            saveDataDialog.FileName = "Graph_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            if (saveDataDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;

            if (File.Exists(saveDataDialog.FileName))
            {
                FileAttributes attributes = File.GetAttributes(saveDataDialog.FileName);
                // The read-only flag is cleared only if the user agrees; answering No returns with
                // the file untouched.
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    if (System.Windows.Forms.DialogResult.Yes != CUtil.ShowMsgBox(ctlGraphContainer_Resources.The_file_is_write_protectedbrDo_you_want_to_overwrite_it, ctlGraphContainer_Resources.Save,
                        eMsgBoxButtons.YesNo, MessageBoxIcon.Question))
                        return;

                    File.SetAttributes(saveDataDialog.FileName, attributes & ~FileAttributes.ReadOnly);
                }
                // The existing file is deleted before SaveAs runs, so SaveAs writes to a path
                // where no file exists.
                File.Delete(saveDataDialog.FileName);
            }

            string ext = Path.GetExtension(saveDataDialog.FileName);

            // A clone of the current culture is kept so the finally block can restore it after the
            // thread culture is replaced.
            CultureInfo sysCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture.Clone() as System.Globalization.CultureInfo;

            // The question is asked only when the extension is not .bin (in any letter case) and
            // the decimal separators differ, for example "," against ".".
            if (!ext.Equals(".bin", System.StringComparison.InvariantCultureIgnoreCase) &&
                !sysCultureInfo.NumberFormat.NumberDecimalSeparator.Equals(Application.CurrentInputLanguage.Culture.NumberFormat.NumberDecimalSeparator))
            {
                if (System.Windows.Forms.DialogResult.Yes == CUtil.ShowMsgBox(ctlGraphContainer_Resources.The_systems_decimal_format_differs_from_the_program_settingsbrso_that_the_wrong_decimal_format_may_be_written_for_other_applicationsbrDo_you_want_to_use_the_system_format,
                ctlGraphContainer_Resources.Save, eMsgBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // switch to system setting for export
                    Thread.CurrentThread.CurrentCulture = System.Windows.Forms.Application.CurrentInputLanguage.Culture.Clone() as CultureInfo;
                }
            }

            try
            {
                m_IGraph.SaveAs(saveDataDialog.FileName);
            }
            catch (System.NotSupportedException)
            {
                // A NotSupportedException from SaveAs becomes a warning naming the extension; any
                // other exception is rethrown.
                CUtil.ShowMsgBox(
                    string.Format(ctlGraphContainer_Resources.The_chosen_extension_0_is_not_supportedbrPlease_try_another_one,
                    Path.GetExtension(saveDataDialog.FileName)),
                    ctlGraphContainer_Resources.Save, eMsgBoxButtons.OK, MessageBoxIcon.Warning);

            }
            catch
            {
                throw;
            }
            finally
            {
                // Cultures are compared by name, so the culture is reassigned only when it was
                // switched above.
                if (!Thread.CurrentThread.CurrentCulture.Name.Equals(sysCultureInfo.Name))
                {
                    // reset to previous setting
                    Thread.CurrentThread.CurrentCulture = sysCultureInfo;
                }
            }
        }

        public void PrintPreviewDiagram()
        {
            m_IGraph.PrintPreview();
        }

        public void PrintDiagram()
        {
            m_IGraph.Print();
        }

        /// <summary>
        /// Opens the graph's own editor.
        /// </summary>
        private void buttonItem1_Click(object sender, EventArgs e)
        {
            m_IGraph.ShowEditor();
        }
    }
}
