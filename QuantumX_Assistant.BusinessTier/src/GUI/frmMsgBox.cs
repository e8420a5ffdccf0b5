/*
 * Shows a modal message box with a localized button set, an optional system icon and sound, and an
 * optional countdown that closes the box by itself. The static ShowDialog finds an owner form,
 * rewrites the text for markup, maps the eMsgBoxButtons value to button captions and
 * DialogResults, then sets up the icon and countdown before showing the form. When the form loads
 * it fits itself to the message inside the screen's working area, starts the countdown timer and
 * centres itself. The button clicks and the timer decide both the returned DialogResult and
 * IsCanceled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX.Lib.Base.Localization;

namespace SELDAVIK.GUI
{
    public class frmMsgBox : Office2007Form
    {
        /// <summary>
        /// Set to true only by an OK click. A Cancel click, a timeout or closing the window leaves
        /// it false.
        /// </summary>
        protected bool m_IsClosedOk;
        private bool m_OkButtonOnly;
        private string m_Text;
        private Timer m_Timer;
        /// <summary>
        /// Seconds left on the countdown, lowered by one on each timer tick.
        /// </summary>
        private int m_CountDownTime;
        /// <summary>
        /// Composite format whose {0} receives the remaining time as mm:ss. It must be set before
        /// CountDownTime, because that setter writes the button text at once.
        /// </summary>
        private string m_CountDownTextFormat;
        private IContainer components;
        private ButtonX btnCancel;
        private DotNetBarManager dotNetBarManager1;
        private DockSite leftDockSite;
        private DockSite rightDockSite;
        private DockSite topDockSite;
        protected DockSite bottomDockSite;
        private PanelEx tpnlButtonPanel;
        private ButtonX btnOk;
        private Panel pnlDisplay;
        private PictureBox pic;
        private DockSite dockSite1;
        private DockSite dockSite2;
        private DockSite dockSite3;
        private DockSite dockSite4;
        private PanelEx tpnlMessageText;

        public frmMsgBox()
        {
            this.InitializeComponent();
            RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable((Control) this);
            // Takes the size the designer layout produced as the floor, so the form never shrinks
            // below it.
            this.MinimumSize = this.Size;
        }

        [Category("Appearance")]
        [Description("Determines if only the 'OK' button is needed.")]
        [DefaultValue(false)]
        [Localizable(false)]
        public bool OkButtonOnly
        {
            get => this.m_OkButtonOnly;
            set
            {
                this.m_OkButtonOnly = value;
                // Cancel's visibility changes when the form is showing or when OK-only is switched
                // on. Switching it off on a hidden form leaves Cancel as it was.
                if (this.Visible || this.m_OkButtonOnly)
                    this.btnCancel.Visible = !this.m_OkButtonOnly;
                if (!this.m_OkButtonOnly)
                    return;
                // OK moves into Cancel's right-hand slot. Setting the property back to false does
                // not move it back.
                this.btnOk.Location = this.btnCancel.Location;
            }
        }

        [Category("Appearance")]
        [Description("Get/set the text of the 'OK' button.")]
        public string OKText
        {
            get => this.btnOk.Text;
            set => this.btnOk.Text = value;
        }

        [Category("Behavior")]
        [Description("Get/set the DialogResult of the 'OK' button.")]
        public DialogResult OKDialogResult
        {
            get => this.btnOk.DialogResult;
            set => this.btnOk.DialogResult = value;
        }

        [Category("Behavior")]
        [Description("Get/set the DialogResult of the 'Cancel' button.")]
        public DialogResult CancelDialogResult
        {
            get => this.btnCancel.DialogResult;
            set => this.btnCancel.DialogResult = value;
        }

        [Category("Appearance")]
        [Description("Get/set the text of the 'Cancel' button.")]
        public string CancelText
        {
            get => this.btnCancel.Text;
            set => this.btnCancel.Text = value;
        }

        [Category("Behavior")]
        [Description("Enable or disable the 'OK' button.")]
        [DefaultValue(true)]
        [Localizable(false)]
        public bool OkEnable
        {
            get => this.btnOk.Enabled;
            set => this.btnOk.Enabled = value;
        }

        [Browsable(false)]
        public bool IsCanceled => !this.m_IsClosedOk;

        [Category("Behavior")]
        [Description("Count down time in seconds or empty for no count down.")]
        [DefaultValue(null)]
        public int? CountDownTime
        {
            get
            {
                if (this.m_Timer == null)
                    return new int?();
                return new int?(this.m_Timer.Interval);
            }
            set
            {
                // A null or non-positive value drops the timer. The timer is created here but only
                // enabled in the Load handler, so counting starts when the form appears.
                this.m_CountDownTime = value ?? 0;
                if (this.m_CountDownTime > 0)
                {
                    if (this.m_Timer == null)
                        this.m_Timer = new Timer();
                    this.m_Timer.Interval = 1000;
                    this.m_Timer.Tick += new EventHandler(this.m_Timer_Tick);
                    // Writes the starting time into the OK button before the first tick, for
                    // example "OK  [00:10]" for 10 seconds.
                    this.SetCountDownButtonText();
                }
                else
                {
                    if (this.m_Timer == null)
                        return;
                    this.m_Timer.Enabled = false;
                    this.m_Timer.Tick -= new EventHandler(this.m_Timer_Tick);
                    this.m_Timer = (Timer) null;
                }
            }
        }

        private void frmMsgBox_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            if (this.Owner == null)
                this.CenterToScreen();
            else
                this.CenterToParent();
            this.SetupColors();
            if (this.m_Timer != null)
                this.m_Timer.Enabled = true;
            // Stops '&' in the message from being read as a mnemonic, so it shows as typed.
            this.tpnlMessageText.Style.UseMnemonic = false;
            this.tpnlMessageText.Text = this.m_Text;
            Rectangle workingArea = Screen.GetWorkingArea((Control) this);
            // Keeps 20 pixels of clearance on every side of the screen's working area.
            workingArea.Inflate(-20, -20);
            int leftMargin = this.tpnlMessageText.PointToScreen(this.tpnlMessageText.Location).X - this.Left;
            int width = this.Width - (leftMargin + this.tpnlMessageText.Width);
            // The widest the text may wrap to is the working-area width minus the space left and
            // right of the text panel. With a 1880-pixel area, a 56-pixel left margin and a
            // 6-pixel right margin, the text wraps at 1818.
            Size autoSize = this.tpnlMessageText.GetAutoSize(workingArea.Width - leftMargin - width);
            // The form grows or shrinks by however much the fitted text size differs from the
            // panel's current size. The panel is anchored on all sides, so it follows the form.
            this.Size = this.Size + (autoSize - this.tpnlMessageText.Size);
            if (this.Owner == null)
                this.CenterToScreen();
            else
                this.CenterToParent();
            // Clamps the centred form into the working area. A Left of −5 with an area starting at
            // 20 becomes 20, and a form too far right is pulled back so its right edge meets the
            // area's edge.
            this.Location = new Point(Math.Min(Math.Max(this.Left, workingArea.Left), workingArea.Right - this.Width), Math.Min(Math.Max(this.Top, workingArea.Top), workingArea.Bottom - this.Height));
        }

        private void frmMsgBox_LocationChanged(object sender, EventArgs e)
        {
            // Recentres only when X has dropped to −32768 or below.
            if (this.Location.X > short.MinValue)
                return;
            this.CenterToParent();
        }

        private void frmMsgBox_ResizeEnd(object sender, EventArgs e)
        {
            // Acts only when the width is exactly −32768. It then restores the minimum size if
            // both its sides are positive, and otherwise 100×100.
            if (this.Size.Width != short.MinValue)
                return;
            if (this.MinimumSize.Width > 0 && this.MinimumSize.Height > 0)
                this.Size = this.MinimumSize;
            else
                this.Size = new Size(100, 100);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.m_IsClosedOk = true;
            // btnOk also carries a DialogResult, so the modal loop ends with that result.
            this.Close();
        }

        /// <summary>
        /// No Close call is needed here, because btnCancel's DialogResult ends the modal loop.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) => this.m_IsClosedOk = false;

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // With 3 seconds, the ticks show 00:02, 00:01 and 00:00. On the third tick the timer
            // stops and Abort becomes the result, which closes the modal form and leaves
            // IsCanceled true.
            --this.m_CountDownTime;
            this.SetCountDownButtonText();
            if (this.m_CountDownTime > 0)
                return;
            this.m_Timer.Enabled = false;
            this.DialogResult = DialogResult.Abort;
        }

        private void SetCountDownButtonText()
        {
            // Seconds times 10,000,000 gives DateTime ticks of 100 ns each. "mm:ss" prints only
            // minutes and seconds, so 75 shows as 01:15 and 3725 shows as 02:05, with the hour
            // dropped.
            this.btnOk.Text = string.Format(this.m_CountDownTextFormat, (object) new DateTime((long) this.m_CountDownTime * 10000000L).ToString("mm:ss"));
        }

        private void SetupColors()
        {
            // Every style except Office2010Blue takes its background from the menu file-column
            // colour of the current global renderer's colour table.
            Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
            if (StyleManager.Style != DevComponents.DotNetBar.eStyle.Office2010Blue)
            {
                this.BackColor = renderer.ColorTable.Menu.FileColumnOneBackground;
            }
            else
            {
                this.BackColor = Color.GhostWhite;
            }
        }

        public static DialogResult ShowDialog(
          string text,
          string caption,
          eMsgBoxButtons buttons,
          MessageBoxIcon icon)
        {
            // A countdown of 0 means no timer.
            return frmMsgBox.ShowDialog(text, caption, 0, buttons, icon);
        }

        public static DialogResult ShowDialog(
          string text,
          string caption,
          int countDownTime,
          eMsgBoxButtons buttons,
          MessageBoxIcon icon)
        {
            Form owner = (Form) null;
            if (Application.OpenForms.Count > 0)
            {
                // Walks Application.OpenForms from the last entry backwards and takes the first
                // form derived from Office2007Form or Office2007RibbonForm. IsSubclassOf does not
                // match those exact base types themselves. The chosen owner is activated so the
                // dialog appears over it.
                for (int index = Application.OpenForms.Count - 1; index >= 0; --index)
                {
                    if (Application.OpenForms[index].GetType().IsSubclassOf(typeof (Office2007Form)) || Application.OpenForms[index].GetType().IsSubclassOf(typeof (Office2007RibbonForm)))
                    {
                        owner = Application.OpenForms[index];
                        owner.Activate();
                        break;
                    }
                }
            }
            using (frmMsgBox frmMsgBox = new frmMsgBox())
            {
                frmMsgBox.Text = caption;
                // Only text that has both a newline and one of these markup tags is rewritten.
                // Plain text keeps its line breaks untouched. "a << b\r\n<b>x</b>" becomes "a
                // &lt;&lt; b<br/><b>x</b>".
                if (text.Contains("\n") && (text.Contains("<br/>") || text.Contains("<u>") || (text.Contains("<b>") || text.Contains("<i>"))))
                {
                    text = text.Replace("\r", string.Empty).Replace("\n", "<br/>");
                    if (text.Contains("<<"))
                        text = text.Replace("<<", "&lt;&lt;");
                    if (text.Contains(">>"))
                        text = text.Replace(">>", "&gt;&gt;");
                }
                frmMsgBox.m_Text = text;
                // The localized text lists the captions separated by ';' in the order the switch
                // reads them. It needs at least as many entries as the highest index used: one for
                // the default case, two for the pairs, three (Yes;No;Cancel) for YesNoCancel.
                string[] buttonTexts = CUtil.GetLocalizedEnumText((Enum) buttons).Split(new char[1]
                {
          ';'
                });
                switch (buttons)
                {
                    case eMsgBoxButtons.OKCancel:
                        frmMsgBox.OKText = buttonTexts[0];
                        frmMsgBox.CancelText = buttonTexts[1];
                        frmMsgBox.OKDialogResult = DialogResult.OK;
                        frmMsgBox.CancelDialogResult = DialogResult.Cancel;
                        break;
                    case eMsgBoxButtons.RetryCancel:
                        frmMsgBox.OKText = buttonTexts[0];
                        frmMsgBox.CancelText = buttonTexts[1];
                        frmMsgBox.OKDialogResult = DialogResult.Retry;
                        frmMsgBox.CancelDialogResult = DialogResult.Cancel;
                        break;
                    case eMsgBoxButtons.YesNo:
                        frmMsgBox.OKText = buttonTexts[0];
                        frmMsgBox.CancelText = buttonTexts[1];
                        frmMsgBox.OKDialogResult = DialogResult.Yes;
                        frmMsgBox.CancelDialogResult = DialogResult.No;
                        break;
                    case eMsgBoxButtons.YesNoCancel:
                        // A "No" button takes the place of "Yes", which moves one place to the left.
                        frmMsgBox.OKText = buttonTexts[0];
                        frmMsgBox.CancelText = buttonTexts[2];
                        frmMsgBox.OKDialogResult = DialogResult.Yes;
                        frmMsgBox.CancelDialogResult = DialogResult.Cancel;
                        // With the designer positions this gap is 127 − 46 = 81, so OK moves to
                        // −35. Raising the minimum width by 81 widens the form, and the
                        // right-anchored buttons shift right with it, leaving Yes, No and Cancel
                        // in three slots.
                        int buttonStep = frmMsgBox.btnCancel.Left - frmMsgBox.btnOk.Left;
                        ButtonX btnNo = new ButtonX { Text = buttonTexts[1], DialogResult = DialogResult.No, Size = frmMsgBox.btnOk.Size, Location = frmMsgBox.btnOk.Location, Anchor = frmMsgBox.btnOk.Anchor, ColorTable = frmMsgBox.btnOk.ColorTable };
                        frmMsgBox.btnOk.Left -= buttonStep;
                        frmMsgBox.tpnlButtonPanel.Controls.Add((Control) btnNo);
                        frmMsgBox.MinimumSize = new Size(frmMsgBox.MinimumSize.Width + buttonStep, frmMsgBox.MinimumSize.Height);
                        break;
                    default:
                        // Covers OK and every other value. OK-only hides Cancel and puts OK in its
                        // place.
                        frmMsgBox.OkButtonOnly = true;
                        frmMsgBox.OKText = buttonTexts[0];
                        frmMsgBox.OKDialogResult = DialogResult.OK;
                        break;
                }
                // Hand, Exclamation and Asterisk share their values with Error, Warning and
                // Information, so those values land here too. The sound plays before the dialog is
                // shown.
                switch (icon)
                {
                    case MessageBoxIcon.Hand:
                        frmMsgBox.pic.Image = (Image) SystemIcons.Error.ToBitmap();
                        SystemSounds.Hand.Play();
                        break;
                    case MessageBoxIcon.Exclamation:
                        frmMsgBox.pic.Image = (Image) SystemIcons.Exclamation.ToBitmap();
                        SystemSounds.Exclamation.Play();
                        break;
                    case MessageBoxIcon.Asterisk:
                        frmMsgBox.pic.Image = (Image) SystemIcons.Information.ToBitmap();
                        SystemSounds.Asterisk.Play();
                        break;
                    case MessageBoxIcon.Question:
                        frmMsgBox.pic.Image = (Image) SystemIcons.Question.ToBitmap();
                        SystemSounds.Question.Play();
                        break;
                    default:
                        frmMsgBox.pic.Image = (Image) null;
                        break;
                }
                if (countDownTime > 0)
                {
                    // Built from the OK caption chosen by the button switch above, so this step
                    // has to come after it. The time appears in bold after two spaces.
                    frmMsgBox.m_CountDownTextFormat = frmMsgBox.OKText + "  <b>[{0}]</b>";
                    frmMsgBox.CountDownTime = new int?(countDownTime);
                }
                if (frmMsgBox.pic.Image == null)
                {
                    // With no icon, the text panel takes over the icon's column. From the designer
                    // layout it widens by 50 − 12 = 38 pixels and moves to the icon's spot.
                    frmMsgBox.tpnlMessageText.Width += frmMsgBox.tpnlMessageText.Left - frmMsgBox.pic.Left;
                    frmMsgBox.tpnlMessageText.Location = frmMsgBox.pic.Location;
                    frmMsgBox.pic.Visible = false;
                }
                // The form is disposed by the using block right after it returns, so the caller
                // gets only the DialogResult.
                return owner != null ? frmMsgBox.ShowDialog((IWin32Window) owner) : frmMsgBox.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a 208×79 client area with a 35-pixel button strip docked at the
        /// bottom and a filling display panel holding the icon and the text. The form is TopMost
        /// and fixed-size, and uses manual start position, so the Load handler does all the
        /// placement. AcceptButton and CancelButton map Enter to OK and Esc to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnCancel = new ButtonX();
            this.btnOk = new ButtonX();
            this.dotNetBarManager1 = new DotNetBarManager(this.components);
            this.bottomDockSite = new DockSite();
            this.leftDockSite = new DockSite();
            this.rightDockSite = new DockSite();
            this.dockSite4 = new DockSite();
            this.dockSite1 = new DockSite();
            this.dockSite2 = new DockSite();
            this.dockSite3 = new DockSite();
            this.topDockSite = new DockSite();
            this.tpnlButtonPanel = new PanelEx();
            this.pnlDisplay = new Panel();
            this.tpnlMessageText = new PanelEx();
            this.pic = new PictureBox();
            this.tpnlButtonPanel.SuspendLayout();
            this.pnlDisplay.SuspendLayout();
            ((ISupportInitialize) this.pic).BeginInit();
            this.SuspendLayout();
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(127, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(46, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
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
            this.dotNetBarManager1.LicenseKey = "<DOTNETBAR-LICENSE-KEY>";
            this.dotNetBarManager1.ParentForm = (Form) this;
            this.dotNetBarManager1.RightDockSite = this.rightDockSite;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite4;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite1;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite2;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite3;
            this.dotNetBarManager1.TopDockSite = this.topDockSite;
            this.dotNetBarManager1.UseGlobalColorScheme = true;
            this.bottomDockSite.AccessibleRole = AccessibleRole.Window;
            this.bottomDockSite.Dock = DockStyle.Bottom;
            this.bottomDockSite.DocumentDockContainer = new DocumentDockContainer();
            this.bottomDockSite.Location = new Point(0, 44);
            this.bottomDockSite.Name = "bottomDockSite";
            this.bottomDockSite.Size = new Size(208, 0);
            this.bottomDockSite.TabIndex = 5;
            this.bottomDockSite.TabStop = false;
            this.leftDockSite.AccessibleRole = AccessibleRole.Window;
            this.leftDockSite.Dock = DockStyle.Left;
            this.leftDockSite.DocumentDockContainer = new DocumentDockContainer();
            this.leftDockSite.Location = new Point(0, 0);
            this.leftDockSite.Name = "leftDockSite";
            this.leftDockSite.Size = new Size(0, 44);
            this.leftDockSite.TabIndex = 2;
            this.leftDockSite.TabStop = false;
            this.rightDockSite.AccessibleRole = AccessibleRole.Window;
            this.rightDockSite.Dock = DockStyle.Right;
            this.rightDockSite.DocumentDockContainer = new DocumentDockContainer();
            this.rightDockSite.Location = new Point(208, 0);
            this.rightDockSite.Name = "rightDockSite";
            this.rightDockSite.Size = new Size(0, 44);
            this.rightDockSite.TabIndex = 3;
            this.rightDockSite.TabStop = false;
            this.dockSite4.AccessibleRole = AccessibleRole.Window;
            this.dockSite4.Dock = DockStyle.Bottom;
            this.dockSite4.Location = new Point(0, 79);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new Size(208, 0);
            this.dockSite4.TabIndex = 14;
            this.dockSite4.TabStop = false;
            this.dockSite1.AccessibleRole = AccessibleRole.Window;
            this.dockSite1.Dock = DockStyle.Left;
            this.dockSite1.Location = new Point(0, 0);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new Size(0, 79);
            this.dockSite1.TabIndex = 11;
            this.dockSite1.TabStop = false;
            this.dockSite2.AccessibleRole = AccessibleRole.Window;
            this.dockSite2.Dock = DockStyle.Right;
            this.dockSite2.Location = new Point(208, 0);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new Size(0, 79);
            this.dockSite2.TabIndex = 12;
            this.dockSite2.TabStop = false;
            this.dockSite3.AccessibleRole = AccessibleRole.Window;
            this.dockSite3.Dock = DockStyle.Top;
            this.dockSite3.Location = new Point(0, 0);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new Size(208, 0);
            this.dockSite3.TabIndex = 13;
            this.dockSite3.TabStop = false;
            this.topDockSite.AccessibleRole = AccessibleRole.Window;
            this.topDockSite.Dock = DockStyle.Top;
            this.topDockSite.DocumentDockContainer = new DocumentDockContainer();
            this.topDockSite.Location = new Point(0, 0);
            this.topDockSite.Name = "topDockSite";
            this.topDockSite.Size = new Size(208, 0);
            this.topDockSite.TabIndex = 4;
            this.topDockSite.TabStop = false;
            this.tpnlButtonPanel.AntiAlias = false;
            this.tpnlButtonPanel.CanvasColor = SystemColors.Control;
            this.tpnlButtonPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tpnlButtonPanel.Controls.Add((Control) this.btnOk);
            this.tpnlButtonPanel.Controls.Add((Control) this.btnCancel);
            this.tpnlButtonPanel.Dock = DockStyle.Bottom;
            this.tpnlButtonPanel.Location = new Point(0, 44);
            this.tpnlButtonPanel.Name = "tpnlButtonPanel";
            this.tpnlButtonPanel.Padding = new Padding(3);
            this.tpnlButtonPanel.Size = new Size(208, 35);
            this.tpnlButtonPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tpnlButtonPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tpnlButtonPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tpnlButtonPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.tpnlButtonPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tpnlButtonPanel.Style.GradientAngle = 90;
            this.tpnlButtonPanel.Style.LineAlignment = StringAlignment.Near;
            this.tpnlButtonPanel.TabIndex = 6;
            this.pnlDisplay.Controls.Add((Control) this.tpnlMessageText);
            this.pnlDisplay.Controls.Add((Control) this.pic);
            this.pnlDisplay.Dock = DockStyle.Fill;
            this.pnlDisplay.Location = new Point(0, 0);
            this.pnlDisplay.Name = "pnlDisplay";
            this.pnlDisplay.Size = new Size(208, 44);
            this.pnlDisplay.TabIndex = 10;
            this.tpnlMessageText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tpnlMessageText.AntiAlias = false;
            this.tpnlMessageText.CanvasColor = Color.Transparent;
            this.tpnlMessageText.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tpnlMessageText.Location = new Point(50, 6);
            this.tpnlMessageText.Name = "tpnlMessageText";
            this.tpnlMessageText.Size = new Size(152, 30);
            this.tpnlMessageText.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tpnlMessageText.Style.BorderWidth = 0;
            this.tpnlMessageText.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tpnlMessageText.Style.GradientAngle = 90;
            this.tpnlMessageText.Style.LineAlignment = StringAlignment.Near;
            this.tpnlMessageText.Style.WordWrap = true;
            this.tpnlMessageText.TabIndex = 4;
            this.pic.BackColor = Color.Transparent;
            this.pic.Location = new Point(12, 6);
            this.pic.Name = "pic";
            this.pic.Size = new Size(32, 32);
            this.pic.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pic.TabIndex = 9;
            this.pic.TabStop = false;
            this.AcceptButton = (IButtonControl) this.btnOk;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(174, 201, 235);
            this.CancelButton = (IButtonControl) this.btnCancel;
            this.ClientSize = new Size(208, 79);
            this.Controls.Add((Control) this.pnlDisplay);
            this.Controls.Add((Control) this.leftDockSite);
            this.Controls.Add((Control) this.rightDockSite);
            this.Controls.Add((Control) this.topDockSite);
            this.Controls.Add((Control) this.bottomDockSite);
            this.Controls.Add((Control) this.tpnlButtonPanel);
            this.Controls.Add((Control) this.dockSite1);
            this.Controls.Add((Control) this.dockSite2);
            this.Controls.Add((Control) this.dockSite3);
            this.Controls.Add((Control) this.dockSite4);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(210, 111);
            this.Name = nameof (frmMsgBox);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = nameof (frmMsgBox);
            this.TopMost = true;
            this.Load += new EventHandler(this.frmMsgBox_Load);
            this.ResizeEnd += new EventHandler(this.frmMsgBox_ResizeEnd);
            this.LocationChanged += new EventHandler(this.frmMsgBox_LocationChanged);
            this.tpnlButtonPanel.ResumeLayout(false);
            this.pnlDisplay.ResumeLayout(false);
            ((ISupportInitialize) this.pic).EndInit();
            this.ResumeLayout(false);
        }
    }
}
