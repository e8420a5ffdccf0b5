/*
 * Provides a reusable dialog frame built on a DotNetBar Office 2007 form: a bottom panel holding
 * OK, Cancel, Help and two extra buttons, plus a status bar with a text label and a progress bar.
 * When running outside the designer, Load reads the window state, location and size from
 * application settings under keys made of the form's Name plus a suffix. The move and resize-end
 * handlers write changed values back under those same keys. Button layout is recomputed on load
 * and whenever a misc button's text or the Help button's visibility changes. The OK click records
 * a successful close that IsCanceled reports afterwards, and FormClosing vetoes an OK close while
 * OK is disabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SELDAVIK.Modules;
using SELDAVIK.QXNameRiggingAddIn.Properties;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public class frmDialogTemplate : DevComponents.DotNetBar.Office2007Form
    {
        #region Const Data

        /// <summary>
        /// Pixel gap between neighbouring buttons, used by the layout in Load and by
        /// ResetButtonPositions.
        /// </summary>
        private const int CTRL_SPACE = 8;

        #endregion

        #region Private data

        /// <summary>
        /// Set in Load when the matching setting key exists; the persisting handlers write back
        /// only keys found there, so a form without such a setting never gains it at run time.
        /// </summary>
        private bool m_HasWindowState;
        private bool m_HasLocation;
        private bool m_HasSize;

        /// <summary>
        /// Offset returned by CUtil.GetClientOffset at the end of Load; the drag handlers add it to
        /// client coordinates before passing them to the drag-image calls, and it is (0,0) until
        /// Load has run.
        /// </summary>
        private Point m_ClientOffset = new Point();

        /// <summary>
        /// True only after the OK click handler ran with OK enabled; IsCanceled returns its
        /// negation, so a close by Escape or the title bar counts as canceled.
        /// </summary>
        protected bool m_IsClosedOk;
        protected bool m_IsRuntime = true;

        /// <summary>
        /// 16x16 ARGB bitmap that the Image setter draws into; it is allocated once and reused, so
        /// it is cleared before each drawing.
        /// </summary>
        private Image m_Image = null;
        /// <summary>
        /// Icon captured in the constructor; RestoreOrgIcon assigns it back after disposing any
        /// icon generated from m_Image.
        /// </summary>
        private Icon m_OrgIcon;
        private bool m_OkButtonOnly;

        /// <summary>
        /// Set when a press on the status bar starts on its resize grip, so the matching release
        /// raises ResizeEnd and the new size gets stored.
        /// </summary>
        private bool m_IsStatusBarResizing;

        /// <summary>
        /// Read only in Load, where it is copied to btnHelp.Visible.
        /// </summary>
        private bool m_HelpButton;

        #endregion

        #region Controls and Components

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite leftDockSite;
        private DevComponents.DotNetBar.DockSite rightDockSite;
        private DevComponents.DotNetBar.DockSite topDockSite;
        protected DevComponents.DotNetBar.DockSite bottomDockSite;
        private DevComponents.DotNetBar.DockSite toolbarLeftDockSite;
        private DevComponents.DotNetBar.DockSite toolbarRightDockSite;
        private DevComponents.DotNetBar.DockSite toolbarTopDockSite;
        private DevComponents.DotNetBar.DockSite toolbarBottomDockSite;
        private DevComponents.DotNetBar.Bar statusBar1;
        private DevComponents.DotNetBar.LabelItem statusLabel;
        private DevComponents.DotNetBar.ProgressBarItem progressBarItem1;
        protected System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.ButtonX btnMisc;
        private DevComponents.DotNetBar.ButtonX btnHelp;
        private DevComponents.DotNetBar.ButtonX btnMisc2;

        #endregion

        #region Form framework

        /// <summary>
        /// Erzeugen des Formulars mit Dialog-Darstellung
        /// </summary>
        public frmDialogTemplate()
        {

            InitializeComponent();

            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
            this.panel1.SendToBack();
            this.bottomDockSite.SendToBack();
            // The progress bar stays hidden until InitProgressBar or SetProgress shows it.
            this.progressBarItem1.Visible = false;
            // Must run before Image is assigned: the null path of the Image setter calls
            // RestoreOrgIcon, which reassigns m_OrgIcon, and then clears and hides the icon, so
            // the dialog starts without a visible icon.
            this.m_OrgIcon = this.Icon;
            this.Image = null;

        }//frmDialogTemplate

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base property only to mark it Browsable(false); get and set pass straight
        /// through to Form.Icon.
        /// </summary>
        [Browsable(false)]
        public new Icon Icon
        {
            get
            {
                return base.Icon;
            }
            set
            {
                base.Icon = value;
            }
        }

        /// <summary>
        /// A null value clears and hides the icon; any other image is scaled into m_Image and
        /// turned into a new icon through GetHicon.
        /// </summary>
        [Category("Appearance"),
        Description("The form image in the top left corner."),
        Localizable(false)]
        public Image Image
        {
            get { return m_Image; }
            set
            {
                if (value == null)
                {
                    // Delete the image
                    RestoreOrgIcon();
                    this.m_Image = null;
                    this.Icon = null;
                    this.ShowIcon = false;
                }
                else
                {
                    // Resize the image into a 16x16 bitmap.
                    RestoreOrgIcon();
                    // Created on first use and then reused, so every set overwrites the previous
                    // drawing.
                    if (m_Image == null)
                    {
                        m_Image = new Bitmap(
                            16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    }
                    using (Graphics g = Graphics.FromImage(m_Image))
                    {
                        // A non-null Tag on the source image selects a translucent white backdrop
                        // (alpha 50 of 255) instead of full transparency.
                        if (value == null || value.Tag == null)
                        {
                            g.Clear(Color.Transparent);
                        }
                        else
                        {
                            g.Clear(Color.FromArgb(50, Color.White));
                        }

                        if (value != null)
                        {
                            // The whole source is scaled to 16x16; for example, a 32x32 image is
                            // halved in each direction.
                            g.DrawImage(value, 0, 0, m_Image.Width, m_Image.Height);
                        }
                    }

                    // Set the icon
                    this.Icon = Icon.FromHandle(((Bitmap)m_Image).GetHicon());
                    // The icon built from the HICON is disposed by RestoreOrgIcon, which runs on
                    // the next Image set and on FormClosing.
                    this.ShowIcon = true;
                }
            }
        }

        [Category("Appearance"),
        Description("Determines if only the OK button is needed."),
        DefaultValue(false), Localizable(false)]
        public bool OkButtonOnly
        {
            get { return m_OkButtonOnly; }
            set
            {
                m_OkButtonOnly = value;
                // The layout is redone here only while the form is visible; before that, Load
                // applies m_OkButtonOnly. OK takes Cancel's place, and when Cancel stays visible,
                // OK moves left by its own width plus 8.
                if (this.Visible)
                {
                    this.btnOk.Location = this.btnCancel.Location;
                    this.btnCancel.Visible = !this.m_OkButtonOnly;
                    if (this.btnCancel.Visible)
                        this.btnOk.Left = this.btnOk.Location.X - this.btnOk.Width - 8;
                }
            }
        }

        [Category("Appearance"),
        Description("The text of the OK button."),
        Localizable(true)]
        public string OkButtonText
        {
            get
            {
                return this.btnOk.Text;
            }
            set
            {
                this.btnOk.Text = value;
            }
        }

        [Browsable(false)]
        public String StatusBarText
        {
            get { return statusLabel.Text; }
            // Exceptions from setting the label or refreshing are swallowed; Refresh repaints the
            // bar at once, so the new text shows before the UI thread returns to its message loop.
            set
            {
                try
                {
                    statusLabel.Text = value;
                    statusBar1.Refresh();
                }
                catch
                {
                }
            }
        }

        [Browsable(false)]
        public bool IsCanceled
        {
            get
            {
                return !m_IsClosedOk;
            }
        }

        /// <summary>
        /// Disabling OK also makes FormClosing cancel any close whose DialogResult is OK.
        /// </summary>
        [Category("Behavior"),
        Description("Enable or disable the OK button."),
        DefaultValue(true), Localizable(false)]
        public bool OkEnable
        {
            get { return this.btnOk.Enabled; }
            set { this.btnOk.Enabled = value; }
        }

        /// <summary>
        /// Returns the button itself so callers can set its text, visibility and handlers; a text
        /// change re-runs the width fit and the layout through btn_TextChanged.
        /// </summary>
        public DevComponents.DotNetBar.ButtonX MiscButton
        {
            get
            {
                return this.btnMisc;
            }
        }

        public DevComponents.DotNetBar.ButtonX MiscButton2
        {
            get
            {
                return this.btnMisc2;
            }
        }

        public bool HelpButton
        {
            get
            {
                return this.m_HelpButton;
            }
            set
            {
                this.m_HelpButton = value;
            }
        }

        #endregion

        #region Form event handlers

        private void frmDialogTemplate_Load(object sender, System.EventArgs e)
        {

            // Placement settings are only touched at run time, not in the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // Each key is Name plus a suffix; for example, a form named frmRename reads
                // frmRename_Location. A missing key leaves the matching flag false.
                this.m_HasWindowState = IsSettingAvailable(Name + "_WindowState");
                this.m_HasLocation = IsSettingAvailable(Name + "_Location");
                this.m_HasSize = IsSettingAvailable(Name + "_Size");
                FormWindowState state = FormWindowState.Normal;

                if (m_HasWindowState)
                {
                    state = (FormWindowState)Settings.Default[Name + "_WindowState"];
                }
                if (m_HasLocation)
                {
                    this.Location = (Point)Settings.Default[Name + "_Location"];
                }
                else
                {
                    // Without a stored location, the dialog is centered on its parent.
                    this.CenterToParent();
                }
                if (m_HasSize)
                {
                    this.Size = (Size)Settings.Default[Name + "_Size"];
                }
                // WindowState is applied after location and size, and any exception from assigning
                // it is ignored.
                try
                {
                    this.WindowState = state;
                }
                catch
                {
                }
            }

            // Cancel is right-aligned in panel1 with a CTRL_SPACE margin, and OK starts at the
            // same spot. Example: panel width 400 and Cancel width 75 give Cancel.Left 317; with
            // Cancel shown, OK.Left = 317 - (75 + 8) = 234.
            this.btnCancel.Left = this.panel1.Width - this.btnCancel.Width - CTRL_SPACE;
            this.btnOk.Location = this.btnCancel.Location;
            this.btnCancel.Visible = !this.m_OkButtonOnly;
            if (this.btnCancel.Visible)
                this.btnOk.Left -= this.btnCancel.Width + CTRL_SPACE;
            // Setting btnHelp.Visible can raise btn_VisibleChanged. ResetButtonPositions is also
            // called directly, so the misc buttons are placed even when no event is raised.
            btnHelp.Visible = this.m_HelpButton;
            ResetButtonPositions();

            // The form background and every LabelItem in the status bar take their colours from
            // the global Office 2007 renderer's colour table.
            DevComponents.DotNetBar.Rendering.Office2007Renderer renderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer;
            this.BackColor = renderer.ColorTable.Form.BackColor;

            foreach (DevComponents.DotNetBar.BaseItem item in this.dotNetBarManager1.Bars["statusBar1"].Items)
            {
                var lblItem = (item as DevComponents.DotNetBar.LabelItem);
                if (lblItem == null)
                    continue;
                lblItem.ForeColor = (DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as
                    DevComponents.DotNetBar.Rendering.Office2007Renderer).ColorTable.Form.Active.CaptionText;
            }

            // Repeats the constructor's z-order arrangement after the button layout, this time
            // with panel1 brought to the front; WinForms docks controls starting from the back of
            // the z-order.
            this.bottomDockSite.SendToBack();
            this.panel1.BringToFront();

            // The status bar's own mouse events are hooked so that a drag on its grip is reported
            // as a form resize (see statusBar_MouseDown).
            this.dotNetBarManager1.Bars["statusBar1"].MouseDown += new System.Windows.Forms.MouseEventHandler(statusBar_MouseDown);
            this.dotNetBarManager1.Bars["statusBar1"].MouseUp += new System.Windows.Forms.MouseEventHandler(statusBar_MouseUp);
            // Clears the status label at run time; in the designer, the text from resources stays
            // visible.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
                StatusBarText = String.Empty;
            this.m_ClientOffset = CUtil.GetClientOffset(this);
        }

        private void frmDialogTemplate_FormClosing(object sender, FormClosingEventArgs e)
        {

            // A close with DialogResult OK while OK is disabled is cancelled. Any other close
            // disables panel1 so no button reacts during closing, and CancelClosing re-enables it.
            if (!this.btnOk.Enabled && this.DialogResult == DialogResult.OK)
            {
                e.Cancel = true;
            }
            else
            {
                this.panel1.Enabled = false;
            }
            // Runs on every closing attempt, including a cancelled one, so a generated icon is
            // released either way.
            RestoreOrgIcon();

        }

        private void frmDialogTemplate_LocationChanged(object sender, System.EventArgs e)
        {

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // An X position at or below -32768 resets the form to the centre of its parent.
            if (this.Location.X <= short.MinValue)
            {
                CenterToParent();
            }
            // The location is stored only in the Normal state and only when it differs, so a
            // maximized position never replaces the stored one.
            if (m_HasLocation && WindowState == FormWindowState.Normal)
            {
                if (!((Point)Settings.Default[this.Name + "_Location"]).Equals(this.Location))
                {
                    Settings.Default[this.Name + "_Location"] = this.Location;
                }
            }
            // Window state is saved from this handler, but never as Minimized, so a stored value
            // cannot reopen the form minimized.
            if (this.m_HasWindowState && this.WindowState != FormWindowState.Minimized &&
                ((FormWindowState)Settings.Default[Name + "_WindowState"]) != this.WindowState )
            {
                Settings.Default[Name + "_WindowState"] = this.WindowState;
            }
            // In the Normal state, the current bounds go to CUtil.GetSafeLocationInScreen; a
            // non-empty result replaces Location, and if that point differs, this handler runs
            // again.
            if (this.WindowState == FormWindowState.Normal)
            {
                Point normalWindowLocation = CUtil.GetSafeLocationInScreen(new Rectangle(this.Location, this.Size));
                if (!normalWindowLocation.IsEmpty)
                {
                    this.Location = normalWindowLocation;
                }
            }
        }

        private void frmDialogTemplate_ResizeEnd(object sender, System.EventArgs e)
        {

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // A width equal to -32768 is replaced by MinimumSize when both of its sides are
            // positive, otherwise by 100x100.
            if (this.Size.Width == short.MinValue)
            {
                if (this.MinimumSize.Width > 0 && this.MinimumSize.Height > 0)
                {
                    this.Size = this.MinimumSize;
                }
                else
                {
                    this.Size = new Size(100, 100);
                }
            }

            // The size is stored only in the Normal state and only when it differs from the stored
            // value.
            if (m_HasSize && WindowState == FormWindowState.Normal)
            {
                if (!((Size)Settings.Default[this.Name + "_Size"]).Equals(this.Size))
                {
                    Settings.Default[this.Name + "_Size"] = this.Size;
                }
            }
            // Same repositioning as in LocationChanged, applied once the new size is settled.
            if ( this.WindowState == FormWindowState.Normal)
            {
                Point normalWindowLocation = CUtil.GetSafeLocationInScreen(new Rectangle(this.Location, this.Size));
                if (!normalWindowLocation.IsEmpty)
                {
                    this.Location = normalWindowLocation;
                }
            }
        }

        #endregion

        #region Form buttons Handler

        private void statusBar_MouseDown(object sender, MouseEventArgs e)
        {

            Control ctrl = sender as Control;
            if (ctrl == null)
                return;
            // Only a press while the diagonal resize cursor is showing starts tracking;
            // OnResizeBegin is raised by hand so that handlers see a normal begin/end pair.
            if (ctrl.Cursor != Cursors.SizeNWSE)
                return;

            this.m_IsStatusBarResizing = true;
            this.OnResizeBegin(new EventArgs());

        }

        private void statusBar_MouseUp(object sender, MouseEventArgs e)
        {

            if (!this.m_IsStatusBarResizing)
                return;
            this.m_IsStatusBarResizing = false;
            // Raising ResizeEnd runs frmDialogTemplate_ResizeEnd, which stores the new size.
            this.OnResizeEnd(new EventArgs());

        }

        private void biFileMenu_DoubleClick(object sender, System.EventArgs e)
        {

            this.btnCancel.PerformClick();

        }

        private void btn_VisibleChanged(object sender, EventArgs e)
        {

            // Wired to btnHelp; the misc buttons are moved because their positions depend on
            // Help's width and visibility.
            CUtil.FitControlWidthToText(sender as DevComponents.DotNetBar.ButtonX);
            ResetButtonPositions();

        }

        private void btn_TextChanged(object sender, EventArgs e)
        {

            // Wired to both misc buttons; new text can change a button's width, and btnMisc2's
            // position depends on btnMisc's width.
            CUtil.FitControlWidthToText(sender as DevComponents.DotNetBar.ButtonX);
            ResetButtonPositions();

        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (!this.btnHelp.Enabled)
            {
                return;
            }

            // Help is raised through OnHelpRequested, passing the current mouse position in screen
            // coordinates.
            this.OnHelpRequested(new System.Windows.Forms.HelpEventArgs(Control.MousePosition));
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {

            if (!this.btnOk.Enabled)
            {
                return;
            }

            // Set before Close, so IsCanceled reports false once the dialog has ended.
            m_IsClosedOk = true;
            this.Close();

        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (!this.btnCancel.Enabled)
            {
                return;
            }

            // Only resets the flag; the closing comes from the button's DialogResult of Cancel,
            // set in InitializeComponent, which ends a modally shown dialog.
            m_IsClosedOk = false;
        }

        #endregion

        #region Drag/Drop functions

        internal void ctrl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Screen coordinates from the event are converted to client coordinates and shifted by
            // m_ClientOffset before the drag image is shown over the form's handle.
            Point index = this.PointToClient(new Point(e.X, e.Y));
            index.Offset(this.m_ClientOffset);
            DragDropAPI.ImageList_DragEnter(this.Handle, index.X, index.Y);
        }

        internal void ctrl_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Point index = this.PointToClient(new Point(e.X, e.Y));
            index.Offset(this.m_ClientOffset);
            DragDropAPI.ImageList_DragMove(index.X, index.Y);
            // The drag image follows the pointer, but the effect is None, so the form accepts no
            // drop.
            e.Effect = DragDropEffects.None;
        }

        internal void ctrl_DragLeave(object sender, EventArgs e)
        {
            DragDropAPI.ImageList_DragLeave(this.Handle);
        }

        #endregion

        #region public functions

        /// <summary>
        /// Settings.Default throws when no property of that name is defined; that case counts as
        /// absent, and so does a defined property whose value is null.
        /// </summary>
        private static bool IsSettingAvailable(string settingName)
        {
            bool result = false;
            try
            {
                result = Settings.Default[settingName] != null;
            }
            catch
            { // not present
            }
            return result;
        }

        private void RestoreOrgIcon()
        {
            // Disposes the current icon only when it is neither the original nor null, so
            // m_OrgIcon itself is never disposed here.
            if (Icon != m_OrgIcon && Icon != null)
            {
                Icon.Dispose();
            }

            Icon = m_OrgIcon;
        }

        /// <summary>
        /// Lays out btnHelp, btnMisc and btnMisc2 left to right from Help's location, leaving no
        /// gap for hidden ones. Example: Help visible at X 10 with width 30, and btnMisc visible
        /// with width 75, give btnMisc.Left 10+30+8 = 48 and btnMisc2.Left 48+75+8 = 131; with Help
        /// hidden, btnMisc sits at 10.
        /// </summary>
        private void ResetButtonPositions()
        {
            Point startPosition = this.btnHelp.Location;
            this.btnMisc.Location = startPosition;
            this.btnMisc2.Location = startPosition;

            if (this.btnHelp.Visible)
            {
                this.btnMisc.Left += this.btnHelp.Width + CTRL_SPACE;
                this.btnMisc2.Left = this.btnMisc.Left;
            }
            if (this.btnMisc.Visible)
            {
                this.btnMisc2.Left += this.btnMisc.Width + CTRL_SPACE;
            }
        }


        public void HideStatusBar()
        {
            dotNetBarManager1.Bars["statusBar1"].Visible = false;
        }


        /// <summary>
        /// initialize the progress bar in the status bar
        /// </summary>
        /// <param name="max">maximum value of the progres bar</param>
        internal void InitProgressBar(int max)
        {
            if (!this.progressBarItem1.Visible)
                progressBarItem1.Visible = true;

            // Value is zeroed first, so it already lies inside the new range 0..max when Minimum
            // and Maximum are set.
            progressBarItem1.Value = 0;
            progressBarItem1.Minimum = 0;
            progressBarItem1.Maximum = max;
            statusBar1.Refresh();
        }

        /// <summary>
        /// sets the progress bar
        /// </summary>
        /// <param name="value"></param>
        internal void SetProgress(int value)
        {

            // A hidden bar is first shown with the range 0..100. Out-of-range values are clamped:
            // with the range 0..50, a value of 70 sets 50 and -5 sets 0, while an unchanged value
            // skips the repaint.
            if (!this.progressBarItem1.Visible)
                InitProgressBar(100);

            if (progressBarItem1.Value == value)
                return;

            if (value < progressBarItem1.Minimum)
            {
                progressBarItem1.Value = progressBarItem1.Minimum;
            }
            else if (value > progressBarItem1.Maximum)
            {
                progressBarItem1.Value = progressBarItem1.Maximum;
            }
            else
            {
                progressBarItem1.Value = value;
            }

            statusBar1.Refresh();
        }

        /// <summary>
        /// Increments the progress bar
        /// </summary>
        internal void IncrementProgress()
        {
            IncrementProgress(1);
        }


        /// <summary>
        /// Increments the progress bar
        /// </summary>
        /// <param name="increment"></param>
        internal void IncrementProgress(int increment)
        {

            // Does nothing while the bar is hidden, unlike SetProgress, which shows it. Increments
            // past Maximum stop there: at 95 of 100, +10 gives 100.
            if (!this.progressBarItem1.Visible)
                return;

            if ((progressBarItem1.Value + increment) <= progressBarItem1.Maximum)
            {
                progressBarItem1.Value += increment;
            }
            else
            {
                progressBarItem1.Value = progressBarItem1.Maximum;
            }

            statusBar1.Refresh();
        }

        /// <summary>
        /// hides the progress bar
        /// </summary>
        internal void HideProgressBar()
        {
            // Resets the range to 0..100, the same default SetProgress uses when it has to show
            // the bar.
            this.progressBarItem1.Value = 0;
            this.progressBarItem1.Minimum = 0;
            this.progressBarItem1.Maximum = 100;
            if (this.progressBarItem1.Visible)
                this.progressBarItem1.Visible = false;
            this.statusBar1.Refresh();
        }

        internal bool IsProgressMax
        {
            get
            {
                // True when Value equals Maximum, which IncrementProgress and SetProgress both
                // reach by clamping.
                return this.progressBarItem1.Value == this.progressBarItem1.Maximum;
            }
        }

        internal void CancelClosing()
        {
            // Undoes the panel1 disable that FormClosing applies to closes it lets through.
            this.panel1.Enabled = true;
        }
        #endregion

        #region [Dispose() and InitializeComponent()]
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns the DotNetBarManager created with it in InitializeComponent, so
                // disposing the container also releases that manager.
                if (components != null)
                {
                    // Free managed resources
                    components.Dispose();
                }
            }

            // Call the parent class' function
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogTemplate));
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.bottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.leftDockSite = new DevComponents.DotNetBar.DockSite();
            this.rightDockSite = new DevComponents.DotNetBar.DockSite();
            this.toolbarBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.statusBar1 = new DevComponents.DotNetBar.Bar();
            this.statusLabel = new DevComponents.DotNetBar.LabelItem();
            this.progressBarItem1 = new DevComponents.DotNetBar.ProgressBarItem();
            this.toolbarLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this.toolbarRightDockSite = new DevComponents.DotNetBar.DockSite();
            this.toolbarTopDockSite = new DevComponents.DotNetBar.DockSite();
            this.topDockSite = new DevComponents.DotNetBar.DockSite();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnMisc2 = new DevComponents.DotNetBar.ButtonX();
            this.btnMisc = new DevComponents.DotNetBar.ButtonX();
            this.btnHelp = new DevComponents.DotNetBar.ButtonX();
            this.toolbarBottomDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.bottomDockSite;
            this.dotNetBarManager1.LeftDockSite = this.leftDockSite;
            this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.rightDockSite;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.toolbarBottomDockSite;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.toolbarLeftDockSite;
            this.dotNetBarManager1.ToolbarRightDockSite = this.toolbarRightDockSite;
            this.dotNetBarManager1.ToolbarTopDockSite = this.toolbarTopDockSite;
            this.dotNetBarManager1.TopDockSite = this.topDockSite;
            // 
            // bottomDockSite
            // 
            this.bottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
            this.bottomDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.bottomDockSite.Name = "bottomDockSite";
            this.bottomDockSite.TabStop = false;
            // 
            // leftDockSite
            // 
            this.leftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.leftDockSite, "leftDockSite");
            this.leftDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.leftDockSite.Name = "leftDockSite";
            this.leftDockSite.TabStop = false;
            // 
            // rightDockSite
            // 
            this.rightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.rightDockSite, "rightDockSite");
            this.rightDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.rightDockSite.Name = "rightDockSite";
            this.rightDockSite.TabStop = false;
            // 
            // toolbarBottomDockSite
            // 
            this.toolbarBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.toolbarBottomDockSite.Controls.Add(this.statusBar1);
            resources.ApplyResources(this.toolbarBottomDockSite, "toolbarBottomDockSite");
            this.toolbarBottomDockSite.Name = "toolbarBottomDockSite";
            this.toolbarBottomDockSite.TabStop = false;
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.statusBar1.CanCustomize = false;
            this.statusBar1.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.statusBar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.statusBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.statusLabel,
        this.progressBarItem1});
            this.statusBar1.ItemSpacing = 2;
            this.statusBar1.LockDockPosition = true;
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Stretch = true;
            this.statusBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.statusBar1.TabStop = false;
            // 
            // statusLabel
            // 
            this.statusLabel.GlobalName = "statusLabel";
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Stretch = true;
            resources.ApplyResources(this.statusLabel, "statusLabel");
            // 
            // progressBarItem1
            // 
            this.progressBarItem1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarItem1.ChunkGradientAngle = 0F;
            this.progressBarItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.progressBarItem1.Name = "progressBarItem1";
            this.progressBarItem1.RecentlyUsed = false;
            this.progressBarItem1.Width = 120;
            // 
            // toolbarLeftDockSite
            // 
            this.toolbarLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.toolbarLeftDockSite, "toolbarLeftDockSite");
            this.toolbarLeftDockSite.Name = "toolbarLeftDockSite";
            this.toolbarLeftDockSite.TabStop = false;
            // 
            // toolbarRightDockSite
            // 
            this.toolbarRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.toolbarRightDockSite, "toolbarRightDockSite");
            this.toolbarRightDockSite.Name = "toolbarRightDockSite";
            this.toolbarRightDockSite.TabStop = false;
            // 
            // toolbarTopDockSite
            // 
            this.toolbarTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.toolbarTopDockSite, "toolbarTopDockSite");
            this.toolbarTopDockSite.Name = "toolbarTopDockSite";
            this.toolbarTopDockSite.TabStop = false;
            // 
            // topDockSite
            // 
            this.topDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.topDockSite, "topDockSite");
            this.topDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.topDockSite.Name = "topDockSite";
            this.topDockSite.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnMisc2);
            this.panel1.Controls.Add(this.btnMisc);
            this.panel1.Controls.Add(this.btnHelp);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnMisc2
            // 
            this.btnMisc2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnMisc2, "btnMisc2");
            this.btnMisc2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnMisc2.Name = "btnMisc2";
            this.btnMisc2.TextChanged += new System.EventHandler(this.btn_TextChanged);
            // 
            // btnMisc
            // 
            this.btnMisc.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnMisc, "btnMisc");
            this.btnMisc.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnMisc.Name = "btnMisc";
            this.btnMisc.TextChanged += new System.EventHandler(this.btn_TextChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHelp.Image = global::SELDAVIK.QXNameRiggingAddIn.Properties.Resources.Question2;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.VisibleChanged += new System.EventHandler(this.btn_VisibleChanged);
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // frmDialogTemplate
            // 
            this.AcceptButton = this.btnOk;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.leftDockSite);
            this.Controls.Add(this.rightDockSite);
            this.Controls.Add(this.topDockSite);
            this.Controls.Add(this.bottomDockSite);
            this.Controls.Add(this.toolbarLeftDockSite);
            this.Controls.Add(this.toolbarRightDockSite);
            this.Controls.Add(this.toolbarTopDockSite);
            this.Controls.Add(this.toolbarBottomDockSite);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.MinimizeBox = false;
            this.Name = "frmDialogTemplate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmDialogTemplate_Load);
            this.LocationChanged += new System.EventHandler(this.frmDialogTemplate_LocationChanged);
            this.FormClosing += new FormClosingEventHandler(this.frmDialogTemplate_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.frmDialogTemplate_ResizeEnd);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrl_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrl_DragOver);
            this.DragLeave += new System.EventHandler(this.ctrl_DragLeave);
            this.toolbarBottomDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }//class frmDialogTemplate

}//namespace SELDAVIK.QuantumX_Assistant
