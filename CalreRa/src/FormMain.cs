using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CalreRa
{
	/// <summary>
	/// One panel of buttons per panel name in CalreRa.Entries.txt (in the working folder, which Program sets to the
	/// program's folder); a line reads "panel|caption|action|target", '#' starts a comment line.
	/// </summary>
	internal class FormMain : Form
	{
		public FormMain()
		{
			Text = "CalreRa";
			foreach (string line in File.ReadAllLines("CalreRa.Entries.txt"))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
					continue;
				string[] fields = line.Split('|');
				Control panel = Controls[fields[0]];
				if (panel == null)
				{
					panel = new FlowLayoutPanel { Name = fields[0], Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Visible = Controls.Count == 0 };
					Controls.Add(panel);
				}
				ActionType action = (ActionType)Enum.Parse(typeof(ActionType), fields[2]);
				string target = fields[3];
				Button button = new Button { Text = fields[1], AutoSize = true };
				button.Click += (sender, e) => DoAction(action, target);
				panel.Controls.Add(button);
			}
		}

		/// <summary>
		/// Errors (such as a missing target) propagate to Program's handlers.
		/// </summary>
		private void DoAction(ActionType action, string target)
		{
			switch (action)
			{
				case ActionType.Execute:
					Process.Start(new ProcessStartInfo(Path.GetFullPath(target)) { UseShellExecute = false })?.Dispose();
					break;
				case ActionType.LocalBrowse:
					// Mono (6.8) hands a folder to no opener, so under Unix the folder goes to xdg-open itself.
					Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + target + "\"")
						: new ProcessStartInfo(target))?.Dispose();
					break;
				case ActionType.ShowPanel:
					Control shown = Controls[target] ?? throw new ArgumentException("No panel named " + target, nameof(target));
					foreach (Control panel in Controls)
						panel.Visible = panel == shown;
					break;
			}
		}
	}
}
