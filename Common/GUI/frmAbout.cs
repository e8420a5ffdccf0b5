/*
 * Builds one dialog that serves as both the splash window and the About box, with every text taken
 * from the running program's assembly attributes and from the suite's resource strings. The
 * constructor fills the labels and docks them into a content panel above a button panel. IsSplash
 * can be switched afterwards to restyle the same instance: it hides the button panel, empties the
 * caption and keeps the window on top.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Splash window and About box of any program of the suite: the running program's (entry
	/// assembly's) title, version, description and copyright. As splash (IsSplash, which
	/// CApplicationContext sets) it has no frame and no button; as About box it closes with its
	/// button, Escape or Enter.
	/// </summary>
	public class frmAbout : Form
	{
		private bool m_IsSplash;
		private readonly Label lblTitle;
		private readonly Label lblVersion;
		private readonly Label lblDescription;
		private readonly Label lblCopyright;
		private readonly Button btnClose;

		public frmAbout()
		{
			Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

			// The labels are docked rather than placed, so their heights are the only layout
			// values that matter here.
			lblTitle = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 44, TextAlign = ContentAlignment.MiddleLeft };
			lblTitle.Font = new Font(Font.FontFamily, 16f, FontStyle.Bold);
			lblVersion = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 22 };
			lblDescription = new Label { AutoSize = false, Dock = DockStyle.Fill };
			lblCopyright = new Label { AutoSize = false, Dock = DockStyle.Bottom, Height = 22 };
			btnClose = new Button { DialogResult = DialogResult.OK, Size = new Size(90, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			// The literal is used when the resource yields null; the '&' makes Alt+C a shortcut
			// for the button.
			btnClose.Text = Common_Resources.frmAbout_Close ?? "&Close";

			// An empty title attribute is not null, so it skips ProductName and reaches the
			// assembly-name fallback below. The same happens when ProductName itself is empty.
			lblTitle.Text = GetAttribute<AssemblyTitleAttribute>(assembly)?.Title ?? Application.ProductName;
			if (string.IsNullOrEmpty(lblTitle.Text))
				lblTitle.Text = assembly.GetName().Name;
			string versionFormat = Common_Resources.frmAbout_Version ?? "Version {0}";
			lblVersion.Text = string.Format(versionFormat, assembly.GetName().Version);
			lblDescription.Text = GetAttribute<AssemblyDescriptionAttribute>(assembly)?.Description ?? string.Empty;
			lblCopyright.Text = GetAttribute<AssemblyCopyrightAttribute>(assembly)?.Copyright ?? string.Empty;

			Panel content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(16, 12, 16, 8) };
			// Docking is laid out from the last added control back to the first. lblTitle
			// therefore takes the very top, with lblVersion under it and lblCopyright at the
			// bottom, and lblDescription, added first, fills what is left.
			content.Controls.Add(lblDescription);
			content.Controls.Add(lblCopyright);
			content.Controls.Add(lblVersion);
			content.Controls.Add(lblTitle);
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			buttons.Controls.Add(btnClose);
			// At this point the panel is not yet docked to the form, so this position is
			// provisional; the line after the form sizing sets Left again.
			btnClose.Location = new Point(buttons.Width - btnClose.Width - 12, 8);

			Name = "frmAbout";
			Text = lblTitle.Text;
			ClientSize = new Size(420, 220);
			// content is added before buttons so that the bottom-docked button panel is laid out
			// first and the filled content takes the rest.
			Controls.Add(content);
			Controls.Add(buttons);
			// With one button as both Accept and Cancel button, Enter and Escape both close the
			// box; its DialogResult OK ends a modal ShowDialog.
			AcceptButton = btnClose;
			CancelButton = btnClose;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			// Aligns the button 12 pixels from the right of the button panel; the Right anchor
			// then keeps it there.
			btnClose.Left = buttons.ClientSize.Width - btnClose.Width - 12;
		}

		/// <summary>
		/// Shown as splash: no frame, no button, on top, centred on the screen.
		/// </summary>
		public bool IsSplash
		{
			get { return m_IsSplash; }
			set
			{
				m_IsSplash = value;
				FormBorderStyle = value ? FormBorderStyle.FixedSingle : FormBorderStyle.FixedDialog;
				ControlBox = !value;
				// Windows Forms drops the caption bar when ControlBox is false and Text is empty,
				// so the splash shows only a thin single border.
				Text = value ? string.Empty : lblTitle.Text;
				// Hides the whole button panel, not just the button, so the content fills the
				// freed space.
				btnClose.Parent.Visible = !value;
				TopMost = value;
				StartPosition = value ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
			}
		}

		private static T GetAttribute<T>(Assembly assembly) where T : Attribute
		{
			// Returns null when the assembly has no attribute of that type, which the callers turn
			// into their fallbacks.
			return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
		}
	}
}
