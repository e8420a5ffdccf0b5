using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using SELDAVIK.Modules;
using Settings = SELDAVIK.Modules.DialogWindowSettings;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
	/// <summary>
	/// Base dialog window. Derived dialogs get OK, Cancel, Help and two extra buttons, a status bar
	/// with a progress bar, and a small title image. Each dialog stores its size, location and
	/// window state in application settings under keys built from its Name. A key is used only when
	/// it exists as a setting.
	/// </summary>
	public class frmDialogTemplate : Office2007Form
	{
		private const int CTRL_SPACE = 8;
		/// <summary>
		/// Special X position and width value. A location at or below this X is treated as a
		/// request to center on the parent. A width equal to it after a resize is replaced by a
		/// usable size.
		/// </summary>
		private const int WIDTH_UNDEFINED = -32768;
		/// <summary>
		/// Marker X position set by BeginInitialization. While Location.X equals this value,
		/// location changes are not saved and the stored location is not applied yet.
		/// </summary>
		private const int WIDTH_INIT_PHASE = -30000;

		private readonly bool m_IsDesignTime;

		private bool m_HasWindowState;
		private bool m_HasLocation;
		private bool m_HasSize;

		private Point m_ClientOffset;
		protected bool m_IsClosedOk;
		protected bool m_IsRuntime;

		private Image m_Image;
		private bool m_OkButtonOnly = false;
		private bool m_IsStatusBarResizing;
		private bool m_HelpButton;
		private Icon m_OrgIcon;

		private System.ComponentModel.IContainer components;
		private DotNetBarManager dotNetBarManager1;
		private DockSite leftDockSite;
		private DockSite rightDockSite;
		private DockSite topDockSite;
		protected DockSite bottomDockSite;
		private DockSite toolbarLeftDockSite;
		private DockSite toolbarRightDockSite;
		private DockSite toolbarTopDockSite;
		private DockSite toolbarBottomDockSite;
		private Bar statusBar1;
		private LabelItem statusLabel;
		protected System.Windows.Forms.Panel panel1;
		private ButtonX btnCancel;
		private ButtonX btnOk;
		private ButtonX btnMisc;
		private ButtonX btnHelp;
		private ButtonX btnMisc2;
		private ProgressBarItem progressBarItem1;

		////////////////////////////////////////////////////////////////////////////
		//
		//	class initialization / finalization
		//
		public frmDialogTemplate()
		{
			this.m_IsDesignTime = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

			InitializeComponent();

			RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
			this.panel1.SendToBack();
			this.bottomDockSite.SendToBack();
			this.progressBarItem1.Visible = false;

			this.m_OrgIcon = this.Icon;
			this.Image = null;

			if (this.m_IsDesignTime)
			{
				// show the help button in the designer
				this.m_HelpButton = true;
			}
		}
		////////////////////////////////////////////////////////////////////////////
		//
		//	class properties
		//
		[Browsable(false)]
		public new Icon Icon
		{
			get { return base.Icon; }
			set { base.Icon = value; }
		}
		[Category("Appearance"),
		Description("The form image in the top left corner."),
		Localizable(false)]
		public Image Image
		{
			get { return this.m_Image; }
			set
			{
				// Releases the icon and bitmap built for the previous image. This must run before
				// a new bitmap is created. Otherwise m_Image is still set, the old bitmap is
				// reused, and the next RestoreOrgIcon call disposes it.
				this.RestoreOrgIcon();

				if (value == null)
				{
					this.m_Image = null;
					Icon = null;
					ShowIcon = false;
				}
				else
				{
					// The 16x16 bitmap is created only once and then drawn over for each new
					// image. The source image is scaled to fit 16x16.
					if (this.m_Image == null)
						this.m_Image = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

					using (var gr = Graphics.FromImage(this.m_Image))
					{
						// clear to transparent color
						gr.Clear((value.Tag == null) ? Color.Transparent : Color.FromArgb(50, Color.White));

						gr.DrawImage(value, 0, 0, this.m_Image.Width, this.m_Image.Height);
					}

					// GetHicon creates a native icon handle that Icon.FromHandle does not own.
					// RestoreOrgIcon disposes the Icon object when the next image is set or the
					// form closes.
					Icon = Icon.FromHandle(((Bitmap)this.m_Image).GetHicon());
					ShowIcon = true;
				}
			}
		}
		[Category("Appearance"),
		Description("Determines if only the OK button is needed."),
		DefaultValue(false), Localizable(false)]
		public bool OkButtonOnly
		{
			get { return this.m_OkButtonOnly; }
			set
			{
				this.m_OkButtonOnly = value;
				// While the form is hidden, only the flag is stored. The Load handler lays out the
				// buttons from the flag.
				if (Visible)
				{
					// The OK button takes Cancel's slot when Cancel is hidden. If Cancel stays
					// visible, OK moves one button width plus CTRL_SPACE to its left.
					this.btnOk.Location = this.btnCancel.Location;
					this.btnCancel.Visible = !this.m_OkButtonOnly;
					if (this.btnCancel.Visible)
						this.btnOk.Left = this.btnOk.Location.X - this.btnOk.Width - CTRL_SPACE;
				}
			}
		}
		[Category("Appearance"),
		Description("The text of the OK button."),
		Localizable(true)]
		public string OkButtonText
		{
			get { return this.btnOk.Text; }
			set { this.btnOk.Text = value; }
		}
		/// <summary>
		/// Gets the left ok button.
		/// </summary>
		/// <value>The left ok button.</value>
		[Browsable(false)]
		public int OKButtonLeft { get { return this.btnOk.Left; } }
		[Browsable(false)]
		public string StatusBarText
		{
			get { return this.statusLabel.Text; }
			set
			{
				// Status text can be set from progress code at any time. Errors from updating or
				// refreshing the bar are ignored so that they never interrupt the caller.
				try
				{
					this.statusLabel.Text = value;
					this.statusBar1.Refresh();
				}
				catch { /* ignore any error here */ }
			}
		}
		/// <summary>
		/// Is the dialog canceled?
		/// </summary>
		[Browsable(false)]
		public bool IsCanceled
		{
			// This is true unless the OK handler ran. Closing by the title bar or the Escape key
			// counts as canceled.
			get { return this.m_IsClosedOk == false; }
		}
		[Category("Behavior"),
		Description("Enable or disable the OK button."),
		DefaultValue(true), Localizable(false)]
		public bool OkEnable
		{
			get { return this.btnOk.Enabled; }
			set { this.btnOk.Enabled = value; }
		}
		public ButtonX MiscButton
		{
			get { return this.btnMisc; }
		}
		public ButtonX MiscButton2
		{
			get { return this.btnMisc2; }
		}
		public bool HelpButton
		{
			get { return this.m_HelpButton; }
			set { this.m_HelpButton = value; }
		}
		////////////////////////////////////////////////////////////////////////////
		//
		//	eventhandler
		//
		/// <summary>
		/// Handles the Load event of the frmDialogTemplate control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void frmDialogTemplate_Load(object sender, EventArgs e)
		{
			if (this.m_IsDesignTime == false)
			{
				// settings only when running
				this.m_HasWindowState = IsSettingAvailable(Name + "_WindowState");
				this.m_HasLocation = IsSettingAvailable(Name + "_Location");
				this.m_HasSize = IsSettingAvailable(Name + "_Size");

				LoadFormSizeAndLocation();
			}

			// so layout button set is correct ///////////////////////////
			this.btnCancel.Left = this.panel1.Width - this.btnCancel.Width - CTRL_SPACE;
			this.btnOk.Location = this.btnCancel.Location;
			this.btnCancel.Visible = !this.m_OkButtonOnly;
			if (this.btnCancel.Visible)
				this.btnOk.Left -= this.btnCancel.Width + CTRL_SPACE;
			this.btnHelp.Visible = this.m_HelpButton;
			ResetButtonPositions();
			///////////////////////////////////////////////////////////////

			// get font colors from renderer
			Office2007Renderer rend = GlobalManager.Renderer as Office2007Renderer;
			// The cast assumes the global renderer is an Office2007Renderer. The constructor
			// applies the Office 2007 color table before this runs.
			this.BackColor = rend.ColorTable.Form.BackColor;

			// init status label colors
			foreach (BaseItem bi in this.dotNetBarManager1.Bars["statusBar1"].Items)
			{
				if (bi is LabelItem)
					((LabelItem)bi).ForeColor = (GlobalManager.Renderer as Office2007Renderer).ColorTable.Form.Active.CaptionText;
			}

			this.bottomDockSite.SendToBack();
			this.panel1.BringToFront();

			// register mousedown/up events to stabilize move/resize of the form
			this.dotNetBarManager1.Bars["statusBar1"].MouseDown += statusBar_MouseDown;
			this.dotNetBarManager1.Bars["statusBar1"].MouseUp += statusBar_MouseUp;

			if (this.m_IsDesignTime == false)
			{
				// clear and empty status bar
				StatusBarText = string.Empty;
				
				// The offset is captured after Load has sized and placed the form. The drag image
				// handlers use it to convert screen points to the form's own coordinates.
				StoreClientOffset();
			}
		}
		/// <summary>
		/// Handles the FormClosing event of the frmDialogTemplate control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
		private void frmDialogTemplate_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing with DialogResult OK while OK is disabled is vetoed. Every other close
			// disables the panel, and CancelClosing can enable it again.
			if ((this.btnOk.Enabled == false) && (this.DialogResult == DialogResult.OK))
				e.Cancel = true;
			else
				this.panel1.Enabled = false; // disable all controls to avoid accitional reentrance

			this.RestoreOrgIcon();
		}
		/// <summary>
		/// Store the new form location to application settings.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void frmDialogTemplate_LocationChanged(object sender, EventArgs e)
		{
			if (this.m_IsDesignTime)
				return;

			// Moves made during the initialization phase are not written to the settings.
			if (IsInitializing())
				return;

			UpdateLocationSetting();
		}
		/// <summary>
		/// Stores the new form size to application settings.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void frmDialogTemplate_ResizeEnd(object sender, EventArgs e)
		{
			if (this.m_IsDesignTime)
				return;

			// some windows forms magic: width set to undefined (fast maximize/minimize)???
			if (Size.Width == WIDTH_UNDEFINED)
			{
				if ((MinimumSize.Width > 0) && (MinimumSize.Height > 0))
					Size = MinimumSize;
				else
					Size = new Size(100, 100);
			}

			// save location and size ///////////////////////////////////////
			if (this.m_HasSize && (WindowState == FormWindowState.Normal))
			{
				if (Settings.Default[this.Name + "_Size"].Equals(Size) == false)
					Settings.Default[this.Name + "_Size"] = Size;
			}

			if (WindowState == FormWindowState.Normal)
			{
				// check if the form is on the same screen with the same settings
				// --> the snap to screen rules sometimes destroys the position?
				Point tmp = CUtil.GetSafeLocationInScreen(new Rectangle(Location, Size));

				if (tmp.IsEmpty == false)
					Location = tmp;
			}
		}
		/// <summary>
		/// Store the mouse down position to correct a wired resize effect.
		/// The form has to be resised to its original position after it is resized
		/// without the move of the mouse during mouse down and up events.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		private void statusBar_MouseDown(object sender, MouseEventArgs e)
		{
			Control ctrl = sender as Control;
			if (ctrl == null)
				return;

			// Only a press on the grip, shown by the SizeNWSE cursor, starts the tracked resize.
			if (ctrl.Cursor != Cursors.SizeNWSE)
				return;

			// this is the resize area --> start remembers every resize related strange behavior

			// store store current position
			this.m_IsStatusBarResizing = true;

			// maybe MR238981 is fit for DBV 4.29 (DOTNETBAR-1567)
			// It is necessary to move back the form to the original position when it
			// is changed by a combination of resize and with mouse move events. I
			// cannot forecast why it happens (Win 8) and any manual repair to
			// reset the new form position to original makes no problem so far.
			this.OnResizeBegin(new EventArgs());
		}
		/// <summary>
		/// Move the form to the original position after the mouse down position
		/// is stored and the following mouse up event arrived.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		private void statusBar_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.m_IsStatusBarResizing == false)
				return;

			// The flag is cleared first so that only one resize-end step runs per press on the
			// grip.
			this.m_IsStatusBarResizing = false;

			// maybe MR238981 is fit for DBV 4.29 (DOTNETBAR-1567)
			// It is necessary to move back the form to the original position when it
			// is changed by a combination of resize and with mouse move events. I
			// cannot forecast why it happens (Win 8) and any manual repair to
			// reset the new form position to original makes no problem so far.
			this.OnResizeEnd(new EventArgs());
		}
		/// <summary>
		/// Handles the double click on the close button to close quickly.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void biFileMenu_DoubleClick(object sender, EventArgs e)
		{
			this.btnCancel.PerformClick();
		}
		/// <summary>
		/// Handles the buttons visible change.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void btn_VisibleChanged(object sender, EventArgs e)
		{
			if (this.m_IsDesignTime == false)
				FitControlWidthToText(sender as ButtonX);

			ResetButtonPositions();
		}
		/// <summary>
		/// Handles the buttons text change.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btn_TextChanged(object sender, EventArgs e)
		{
			if (this.m_IsDesignTime == false)
				FitControlWidthToText(sender as ButtonX);

			ResetButtonPositions();
		}
		/// <summary>
		/// Handles the help button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			if (this.btnHelp.Enabled == false)
				return;

			OnHelpRequested(new HelpEventArgs(Control.MousePosition));
		}
		/// <summary>
		/// Handles the OK button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void btnOk_Click(object sender, EventArgs e)
		{
			if (this.btnOk.Enabled == false)
				return;

			// OK button means: close the dialog as accepted.
			this.m_IsClosedOk = true;

			Close();
		}
		/// <summary>
		/// Handles the Cancel button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		void btnCancel_Click(object sender, EventArgs e)
		{
			if (this.btnCancel.Enabled == false)
				return;

			// AND this is where we record whether a cancel operation was performed or not.
			this.m_IsClosedOk = false;
		}

		////////////////////////////////////////////////////////////////////////////
		//
		//	event handler for abstract arrow selector
		//
		/// <summary>
		/// Handles the handler="ctrl_DragEnter" DragEnter event of the ControlEvent control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
		protected internal void ctrl_DragEnter(object sender, DragEventArgs e)
		{
			Point pt = PointToClient(new Point(e.X, e.Y));
			// The offset turns client coordinates into window coordinates, which the ImageList
			// drag calls use.
			pt.Offset(this.m_ClientOffset);

			DragDropAPI.ImageList_DragEnter(Handle, pt.X, pt.Y);
		}
		/// <summary>
		/// Handles the handler="ctrl_DragOver" DragOverl event of the ControlEvent control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
		protected internal void ctrl_DragOver(object sender, DragEventArgs e)
		{
			Point pt = PointToClient(new Point(e.X, e.Y));
			pt.Offset(this.m_ClientOffset);

			DragDropAPI.ImageList_DragMove(pt.X, pt.Y);

			// These handlers only move the drag image. Dropping on the form itself is never
			// allowed.
			e.Effect = DragDropEffects.None;
		}
		/// <summary>
		/// Handles the handler="ctrl_DragLeave" DragLeave event of the ControlEvent control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected internal void ctrl_DragLeave(object sender, EventArgs e)
		{
			DragDropAPI.ImageList_DragLeave(Handle);
		}

		////////////////////////////////////////////////////////////////////////////
		//
		//	class implementation
		//
		private bool IsInitializing()
		{
			return (this.Location.X == WIDTH_INIT_PHASE);
		}
		/// <summary>
		/// Stores the client offset.
		/// </summary>
		private void StoreClientOffset()
		{
			m_ClientOffset = CUtil.GetClientOffset(this);
		}
		/// <summary>
		/// Determines whether the specified setting is available.
		/// </summary>
		/// <param name="settingName">Name of the setting.</param>
		/// <returns>
		///   <c>true</c> if the setting is available; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsSettingAvailable(string settingName)
		{
			bool ret = false;
			try
			{
				// A missing key makes the settings indexer throw. The exception is treated the
				// same as a null value, meaning the setting does not exist.
				ret = Settings.Default[settingName] != null;
			}
			catch { /* ignore */ }

			return (ret);
		}
		/// <summary>
		/// Updates the location setting.
		/// </summary>
		private void UpdateLocationSetting()
		{
			// For dual screen to always open the form at the main screen (within the main screen).
			// !The location of the defined center screen is WIDTH_UNDEFINED as X position!
			if (this.Location.X <= WIDTH_UNDEFINED)
				CenterToParent();

			// save location and size ///////////////////////////////////////
			if (this.m_HasLocation && (WindowState == FormWindowState.Normal))
			{
				if (Settings.Default[this.Name + "_Location"].Equals(Location) == false)
					Settings.Default[this.Name + "_Location"] = Location;
			}

			// A minimized state is never saved, so the dialog never reopens minimized.
			if (this.m_HasWindowState && (WindowState != FormWindowState.Minimized) && ((FormWindowState)Settings.Default[this.Name + "_WindowState"] != WindowState))
				Settings.Default[this.Name + "_WindowState"] = WindowState;

			if (WindowState == FormWindowState.Normal)
			{
				// check if the form is on the same screen with the same settings
				// --> the snap to screen rules sometimes destroys the position?
				Point tmp = CUtil.GetSafeLocationInScreen(new Rectangle(Location, Size));

				if (tmp.IsEmpty == false)
					Location = tmp;
			}
		}
		private void LoadFormSizeAndLocation(bool isEndInitializationPhase = false)
		{
			FormWindowState ws = FormWindowState.Normal;
			if (this.m_HasWindowState)
				ws = (FormWindowState)Settings.Default[this.Name + "_WindowState"];

			// The size is applied before the location so that centering uses the restored size.
			if (this.m_HasSize)
				Size = (Size)Settings.Default[this.Name + "_Size"];

			// only center location be default if the position is not set before
			if (isEndInitializationPhase || (IsInitializing() == false))
			{
				if (this.m_HasLocation)
					Location = (Point)Settings.Default[this.Name + "_Location"];
				else
					CenterToParent();
			}

			try
			{
				// Errors from setting the window state are ignored, so the size and location
				// applied above still stand.
				WindowState = ws;
			}
			catch { /* ignore any error here */ }
		}
		/// <summary>
		/// Restores the org icon.
		/// </summary>
		private void RestoreOrgIcon()
		{
			try
			{
				// When the original icon is already shown, nothing is disposed. This keeps the
				// original icon alive.
				if (Icon == this.m_OrgIcon)
					return;

				Icon oldIcon = Icon;
				Icon = this.m_OrgIcon;
				// Only the generated icon and bitmap are disposed. m_OrgIcon stays owned by the
				// form.
				if (oldIcon != null)
					oldIcon.Dispose();

				if (this.m_Image != null)
					this.m_Image.Dispose();

				this.m_Image = null;
			}
			catch (Exception) { /* ignore any error here */ }
		}
		/// <summary>
		/// Fits the control width to text.
		/// </summary>
		/// <param name="btn">The button.</param>
		private void FitControlWidthToText(ButtonX btn)
		{
			CUtil.FitControlWidthToText(btn);
		}
		/// <summary>
		/// Resets the button positions.
		/// </summary>
		private void ResetButtonPositions()
		{
			// set help button align left
			Point loc = this.btnHelp.Location;

			// set all buttons to align left
			this.btnMisc.Location = loc;
			// Both extra buttons start at the Help button's slot. Visible buttons to their left
			// push them right, each by its width plus CTRL_SPACE.
			this.btnMisc2.Location = loc;

			// left is help only, if visible
			if (this.btnHelp.Visible)
			{
				this.btnMisc.Left += this.btnHelp.Width + CTRL_SPACE;
				this.btnMisc2.Left = this.btnMisc.Left;
			}

			// left is left most button
			if (this.btnMisc.Visible)
				this.btnMisc2.Left += this.btnMisc.Width + CTRL_SPACE;
		}
		////////////////////////////////////////////////////////////////////////////
		//
		// Some workarounds:
		//
		protected internal void BeginInitialization()
		{
			// because we need DragEnter/DragLeave/DragOver events we have
			// to reset the proposed location --> now the form has the correct
			// initial location
			Location = new Point(WIDTH_INIT_PHASE, WIDTH_INIT_PHASE);
		}
		protected internal void EndInitialization()
		{
			LoadFormSizeAndLocation(true);
		}
		protected internal void CancelClosing()
		{
			// Undoes the panel disabling done in FormClosing when a derived dialog vetoes the
			// close.
			this.panel1.Enabled = true;
		}
		////////////////////////////////////////////////////////////////////////////
		// HIDE stuff ...
		//
		/// <summary>
		/// Hide all StatusBar elements.
		/// </summary>
		public void HideStatusBar()
		{
			this.dotNetBarManager1.Bars["statusBar1"].Visible = false;
		}
		////////////////////////////////////////////////////////////////////////////
		// progress bar functions
		//
		protected internal void InitProgressBar(int max)
		{
			if (this.progressBarItem1.Visible == false)
				this.progressBarItem1.Visible = true;
			this.progressBarItem1.Value = 0;
			this.progressBarItem1.Minimum = 0;
			this.progressBarItem1.Maximum = max;
			this.statusBar1.Refresh();
		}
		protected internal void SetProgress(int value)
		{
			if (this.progressBarItem1.Visible == false)
				InitProgressBar(100);

			if (this.progressBarItem1.Value == value)
				return;

			// Values are clamped to the range. For example, with a range of 0 to 100, a value of
			// 150 shows as 100 and -5 shows as 0.
			if (value < this.progressBarItem1.Minimum)
				this.progressBarItem1.Value = this.progressBarItem1.Minimum;
			else if (value > this.progressBarItem1.Maximum)
				this.progressBarItem1.Value = this.progressBarItem1.Maximum;
			else
				this.progressBarItem1.Value = value;
			this.statusBar1.Refresh();
		}
		protected internal void IncrementProgress()
		{
			IncrementProgress(1);
		}
		protected internal void IncrementProgressBar()
		{
			IncrementProgress(1);
		}
		protected internal void IncrementProgress(int increment)
		{
			// Increments are ignored while the bar is hidden, unlike SetProgress. Increments past
			// Maximum stop at Maximum.
			if (this.progressBarItem1.Visible == false)
				return;

			if (this.progressBarItem1.Value + increment <= this.progressBarItem1.Maximum)
				this.progressBarItem1.Value += increment;
			else
				this.progressBarItem1.Value = this.progressBarItem1.Maximum;
			this.statusBar1.Refresh();
		}
		protected internal void HideProgressBar()
		{
			// Resets the bar to a range of 0 to 100 so that the next SetProgress call starts from
			// a known state.
			this.progressBarItem1.Value = 0;
			this.progressBarItem1.Minimum = 0;
			this.progressBarItem1.Maximum = 100;

			if (this.progressBarItem1.Visible)
				this.progressBarItem1.Visible = false;
			this.statusBar1.Refresh();
		}
		protected internal bool IsProgressMax
		{
			get { return (this.progressBarItem1.Value == this.progressBarItem1.Maximum); }
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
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
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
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
			resources.ApplyResources(this.btnMisc2, "btnMisc2");
			this.btnMisc2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnMisc2.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnMisc2.Name = "btnMisc2";
			this.btnMisc2.TextChanged += new System.EventHandler(this.btn_TextChanged);
			// 
			// btnMisc
			// 
			resources.ApplyResources(this.btnMisc, "btnMisc");
			this.btnMisc.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnMisc.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnMisc.Name = "btnMisc";
			this.btnMisc.TextChanged += new System.EventHandler(this.btn_TextChanged);
			// 
			// btnHelp
			// 
			this.btnHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.btnHelp.Image = global::SELDAVIK.Modules.Common_Resources.Question2;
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
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogTemplate_FormClosing);
			this.Load += new System.EventHandler(this.frmDialogTemplate_Load);
			this.ResizeEnd += new System.EventHandler(this.frmDialogTemplate_ResizeEnd);
			this.LocationChanged += new System.EventHandler(this.frmDialogTemplate_LocationChanged);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrl_DragEnter);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrl_DragOver);
			this.DragLeave += new System.EventHandler(this.ctrl_DragLeave);
			this.toolbarBottomDockSite.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBar1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion		
	}
}
