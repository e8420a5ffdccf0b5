/*
 * Shows a dialog that asks for a starting slot number and, optionally, whether to assign subslot
 * numbers. A caller sets InfoText and may set SelectedStartingSlot and IsAssignSubslotNumbers
 * before showing it. Load then grows the dialog to fit the info text and the options group, and
 * fixes that size as the minimum. When the dialog is closed with OK, FormClosing blocks the close
 * if the slot control carries an error text; otherwise it copies the control values into the
 * fields the properties return. Resize keeps the info label tall enough for its wrapped text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;

using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public class frmDialogStartSlotSelector : frmDialogTemplate
    {
        /// <summary>
        /// Label height as laid out by the designer. Load and Resize measure growth against it, so
        /// the label never becomes shorter than this.
        /// </summary>
        private int m_lblInfoDefaultHeight;
        private bool m_IsAssignSubslotNumbers;
        /// <summary>
        /// Matches the control's MinValue and initial Value of 2, so the property and the control
        /// agree before anything is set.
        /// </summary>
        private int m_SelectedStartingSlot = 2;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblInfo;
        private DevComponents.DotNetBar.Controls.Line line1;
        private DevComponents.DotNetBar.LabelX lblStartingSlotNumber;
        private DevComponents.Editors.IntegerInput intinStartingSlotNumber;
        private System.Windows.Forms.TableLayoutPanel pnlSignalFormat;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.GroupBox grpStartParameters;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox grpOptions;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAssignSubslotNumbers;

        public frmDialogStartSlotSelector()
            : base()
        {
            InitializeComponent();

            // Starts from the minimum size; Load then grows the dialog to fit the info text and
            // the options group.
            this.Size = this.MinimumSize;

            // save default height
            m_lblInfoDefaultHeight = lblInfo.Height;

            // by default hide options panel
            grpOptions.Visible = false;
        }

        #region Properties

        public string InfoText
        {
            get
            {
                return lblInfo.Text;
            }
            set
            {
                lblInfo.Text = value;
            }
        }
        
        /// <summary>
        /// Returns the value from the last accepted set or the last OK close. Edits in the control
        /// show up here only after OK, and a Cancel keeps the earlier value.
        /// </summary>
        public int SelectedStartingSlot
        {
            get
            {
                return m_SelectedStartingSlot;
            }
            // Values outside the control's range (2 to 16384) are ignored silently, leaving the
            // previous selection in place.
            set
            {
                // verification phase
                if (value < intinStartingSlotNumber.MinValue
                    || value > intinStartingSlotNumber.MaxValue)
                {
                    return;
                }
                
                m_SelectedStartingSlot = value;
                // refresh control
                intinStartingSlotNumber.Value = m_SelectedStartingSlot;
            }
        }

        public bool IsAssignSubslotNumbers
        {
            get
            {
                return m_IsAssignSubslotNumbers;
            }
            // Setting this property, even to false, is what makes the options group visible; set
            // it before the dialog loads so the height is adjusted.
            set
            {
                m_IsAssignSubslotNumbers = value;

                // show options
                grpOptions.Visible = true;
                // refresh control
                cbAssignSubslotNumbers.Checked = m_IsAssignSubslotNumbers;
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Example: if the info text prefers a height of 80 and the designer height is 40,
        /// heightOffset is 40. The dialog grows by 40 and the label becomes 80 high.
        /// </summary>
        private void frmDialogStartSlotSelector_Load(object sender, EventArgs e)
        {
            // Brings the info label, line and main panel to the front of the z-order for docking
            // before the size is measured.
            lblInfo.BringToFront();
            line1.BringToFront();
            pnlMain.BringToFront();

            // calculate offset for width
            int widthOffset = lblInfo.PreferredSize.Width - lblInfo.Width;
            // The dialog only ever widens here; it never narrows.
            if(widthOffset > 0)
            {
                this.Width += widthOffset;
            }

            // calculate offset for height
            int heightOffset = lblInfo.PreferredSize.Height - m_lblInfoDefaultHeight;

            if (heightOffset > 0)
            {
                // modify dialog height
                this.Height += heightOffset;
                // expand info label
                lblInfo.Height = m_lblInfoDefaultHeight + heightOffset;
            }


            // The options group is hidden unless IsAssignSubslotNumbers was set, so its extra
            // height is added only when it is shown.
            if (grpOptions.Visible)
            {
                // The distance between the two group bottoms is the space the options group takes
                // up below the parameters group.
                this.Height += (grpOptions.Bottom - grpStartParameters.Bottom);
            }

            // The grown size becomes the minimum, so the user can enlarge the dialog but never cut
            // off the info text.
            this.MinimumSize = this.Size;
            this.Refresh();
        }

        /// <summary>
        /// On OK, refuses to close while the slot control still carries an error text; Cancel or
        /// other results close without checking or storing anything.
        /// </summary>
        private void frmDialogStartSlotSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                return;
            }

            // check for control input error(s)
            string error = errorProvider1.GetError(intinStartingSlotNumber);
            if (!String.IsNullOrEmpty(error))
            {
                CUtil.ShowMsgBox(error, this.TitleText,
                    eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);

                // cancel closing
                e.Cancel = true;
                // Also tells the base dialog template that closing was cancelled, besides setting
                // e.Cancel.
                CancelClosing();
                // focus control
                intinStartingSlotNumber.Focus();

                return;
            }

            // store selected values
            this.m_SelectedStartingSlot = intinStartingSlotNumber.Value;
            this.m_IsAssignSubslotNumbers = cbAssignSubslotNumbers.Checked;
        }

        private void frmDialogStartSlotSelector_Resize(object sender, EventArgs e)
        {
            // resize dialog elements

            // adopt height of label when window size has been changed
            int height = Math.Max(m_lblInfoDefaultHeight, lblInfo.GetPreferredSize(lblInfo.Size).Height);
            // Assigns only on a real change, so a resize that leaves the wrapped text height
            // unchanged does not set the label height again.
            if (lblInfo.Height != height)
            {
                lblInfo.Height = height;
            }
        }

        private void intinSignalLength_ValueChanged(object sender, EventArgs e)
        {

        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Clears the input error of the starting slot control
        /// </summary>
        /// <param name="maxBitCount">max bit count availaible in current free space</param>

        private void CheckInputErrorStatus(int maxBitCount)
        {
            // starting slot number
            if (!String.IsNullOrEmpty(this.errorProvider1.GetError(this.intinStartingSlotNumber)))
            {
                this.errorProvider1.SetError(this.intinStartingSlotNumber, String.Empty);
            }
        }
        #endregion


        #region Designer

        /// <summary>
        /// errorProvider1 is created with the components container, so disposing the container also
        /// releases the error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most sizes and positions come from the resource file through ApplyResources. The slot
        /// limits of 2 and 16384 set here are the range that SelectedStartingSlot checks against.
        /// The SetChildIndex calls at the end fix the z-order of the docked controls, which decides
        /// how they share the form's space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogStartSlotSelector));
            this.grpStartParameters = new System.Windows.Forms.GroupBox();
            this.pnlSignalFormat = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartingSlotNumber = new DevComponents.DotNetBar.LabelX();
            this.intinStartingSlotNumber = new DevComponents.Editors.IntegerInput();
            this.lblInfo = new DevComponents.DotNetBar.LabelX();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.cbAssignSubslotNumbers = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grpStartParameters.SuspendLayout();
            this.pnlSignalFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intinStartingSlotNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.grpOptions.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomDockSite
            // 
            resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            // 
            // grpStartParameters
            // 
            resources.ApplyResources(this.grpStartParameters, "grpStartParameters");
            this.grpStartParameters.Controls.Add(this.pnlSignalFormat);
            this.grpStartParameters.Name = "grpStartParameters";
            this.grpStartParameters.TabStop = false;
            // 
            // pnlSignalFormat
            // 
            resources.ApplyResources(this.pnlSignalFormat, "pnlSignalFormat");
            this.pnlSignalFormat.Controls.Add(this.lblStartingSlotNumber, 0, 0);
            this.pnlSignalFormat.Controls.Add(this.intinStartingSlotNumber, 1, 0);
            this.pnlSignalFormat.Name = "pnlSignalFormat";
            // 
            // lblStartingSlotNumber
            // 
            resources.ApplyResources(this.lblStartingSlotNumber, "lblStartingSlotNumber");
            this.lblStartingSlotNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartingSlotNumber.Name = "lblStartingSlotNumber";
            this.lblStartingSlotNumber.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // intinStartingSlotNumber
            // 
            this.intinStartingSlotNumber.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intinStartingSlotNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.intinStartingSlotNumber.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.intinStartingSlotNumber.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            resources.ApplyResources(this.intinStartingSlotNumber, "intinStartingSlotNumber");
            this.intinStartingSlotNumber.MaxValue = 16384;
            this.intinStartingSlotNumber.MinValue = 2;
            this.intinStartingSlotNumber.Name = "intinStartingSlotNumber";
            this.intinStartingSlotNumber.ShowUpDown = true;
            this.intinStartingSlotNumber.Value = 2;
            this.intinStartingSlotNumber.ValueChanged += new System.EventHandler(this.intinSignalLength_ValueChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.PaddingBottom = 2;
            this.lblInfo.PaddingLeft = 2;
            this.lblInfo.PaddingRight = 2;
            this.lblInfo.PaddingTop = 2;
            this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblInfo.WordWrap = true;
            // 
            // line1
            // 
            resources.ApplyResources(this.line1, "line1");
            this.line1.Name = "line1";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // grpOptions
            // 
            resources.ApplyResources(this.grpOptions, "grpOptions");
            this.grpOptions.Controls.Add(this.cbAssignSubslotNumbers);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.TabStop = false;
            // 
            // cbAssignSubslotNumbers
            // 
            resources.ApplyResources(this.cbAssignSubslotNumbers, "cbAssignSubslotNumbers");
            this.cbAssignSubslotNumbers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAssignSubslotNumbers.Name = "cbAssignSubslotNumbers";
            this.cbAssignSubslotNumbers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.grpOptions);
            this.pnlMain.Controls.Add(this.grpStartParameters);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // frmDialogStartSlotSelector
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.lblInfo);
            this.Name = "frmDialogStartSlotSelector";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogStartSlotSelector_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogStartSlotSelector_Load);
            this.Resize += new System.EventHandler(this.frmDialogStartSlotSelector_Resize);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.line1, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.grpStartParameters.ResumeLayout(false);
            this.grpStartParameters.PerformLayout();
            this.pnlSignalFormat.ResumeLayout(false);
            this.pnlSignalFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intinStartingSlotNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
