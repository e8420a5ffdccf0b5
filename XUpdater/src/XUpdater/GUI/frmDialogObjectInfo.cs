/*
 * Shows an object in a property grid as a view whose edits are undone. The grid splitter width and
 * the dialog size are restored from Settings on Load and saved back on FormClosing. The grid
 * colors come from the global Office 2007 renderer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELDAVIK.XUpdater.Properties;
using SELDAVIK.Modules;
using DevComponents.DotNetBar.Rendering;
using SELDAVIK.QuantumX_Assistant.GUI;

namespace SELDAVIK.XUpdater.GUI
{
    public partial class frmDialogObjectInfo : frmDialogTemplate
    {
        public frmDialogObjectInfo(object obj)
        {
            InitializeComponent();
            this.propertyGrid1.SelectedObject = obj;
        }


        /// <summary>
        /// Get/Set HideExpandCollapseAll
        /// </summary>
        public bool HideExpandCollapseAll
        {
            // Only the expand button is read, since the setter always keeps both buttons'
            // visibility equal.
            get { return !this.btnExpandAll.Visible; }
            set
            {
                this.btnExpandAll.Visible = !value;
                this.btnCollapseAll.Visible = !value;
            }
        }

        private void frmDialogObjectInfo_Load(object sender, EventArgs e)
        {
            CUtil.setPropertyGrid_SplitterWidth(propertyGrid1, Settings.Default.frmDialogObjectInfo_Splitter);
            this.Size = Settings.Default.frmDialogObjectInfo_Size;

            //Set Backcolor of Grid to Background color of Form
            Office2007Renderer renderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as Office2007Renderer;
            // The grid, help area and view take the renderer's menu column colors so they blend
            // with the form background.
            propertyGrid1.BackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            propertyGrid1.HelpBackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            propertyGrid1.ViewBackColor = renderer.ColorTable.Menu.FileColumnOneBackground;

            this.btnExpandAll.BackColor = propertyGrid1.BackColor;
            this.btnCollapseAll.BackColor = propertyGrid1.BackColor;

            // The panel holding the grid and buttons is brought to the front of the form's
            // controls.
            this.panel2.BringToFront();

            CUtil.FitControlToText(this.btnExpandAll);
            CUtil.FitControlToText(this.btnCollapseAll);
            // After both buttons are sized to their text, Collapse All is placed 8 pixels right of
            // Expand All. For example, a button at Left 10 with Width 80 gives Left 98.
            this.btnCollapseAll.Left = this.btnExpandAll.Left + this.btnExpandAll.Width + 8;

            propertyGrid1.Focus();
        }

        private void frmDialogObjectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.frmDialogObjectInfo_Splitter = CUtil.getPropertyGrid_SplitterWidth(propertyGrid1);
            Settings.Default.frmDialogObjectInfo_Size = this.Size;
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // For a nested property the parent grid item holds the owning object. At top level
            // that value is null, so the grid's selected object is used instead.
            Object obj = e.ChangedItem.Parent.Value;
            if (obj == null)
                obj = (s as PropertyGrid).SelectedObject;
            // Writing the old value back undoes every edit, which keeps the shown object
            // unchanged. Refresh then redraws the restored value.
            e.ChangedItem.PropertyDescriptor.SetValue(obj, e.OldValue);
            propertyGrid1.Refresh();
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            propertyGrid1.ExpandAllGridItems();
            propertyGrid1.Focus();
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            propertyGrid1.CollapseAllGridItems();
            propertyGrid1.Focus();
        }
    }
}
