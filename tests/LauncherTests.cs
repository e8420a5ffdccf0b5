/*
 * Drives the launcher's main window. Each test writes an entries file of lines
 * "panel|caption|action|target" into a fresh working folder, shows the form, clicks a button by
 * its caption and checks what the action did. Execute starts programs and scripts, LocalBrowse
 * opens a folder through xdg-open, and ShowPanel swaps the visible panel. The tests need a
 * Unix-like system, since they use chmod, sh scripts and /proc.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalreRa;
using Xunit;

/// <summary>
/// The launcher's window (012 FormMain): each action of an entry, clicked in a shown window whose working folder
/// holds the entries file, as Program sets it.
/// </summary>
public class LauncherTests : IDisposable
{
	/// <summary>
	/// The working folder and PATH are saved here and restored in Dispose, since the tests change
	/// both for the whole process. xUnit builds a new instance per test, so each test gets its own
	/// folder.
	/// </summary>
	private readonly string m_OldFolder = Environment.CurrentDirectory;
	private readonly string m_OldPath = Environment.GetEnvironmentVariable("PATH");
	private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "calrera-" + Guid.NewGuid().ToString("N"));

	public LauncherTests()
	{
		Directory.CreateDirectory(Path.Combine(m_Folder, "tools"));
		Environment.CurrentDirectory = m_Folder;
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = m_OldFolder;
		Environment.SetEnvironmentVariable("PATH", m_OldPath);
		Directory.Delete(m_Folder, true);
	}

	private static FormMain Show(string entries)
	{
		// The file name is relative, so the file lands in the working folder the constructor set.
		File.WriteAllText("CalreRa.Entries.txt", entries);
		FormMain form = new FormMain();
		form.Show();
		return form;
	}

	/// <summary>
	/// Buttons are looked for two levels deep, inside the panels the form holds. PerformClick runs
	/// the handler on this thread, so its exceptions reach the caller.
	/// </summary>
	private static void Click(Form form, string caption) => form.Controls.Cast<Control>().SelectMany(panel => panel.Controls.Cast<Control>())
		.OfType<Button>().First(button => button.Text == caption).PerformClick();

	private void Script(string file, string body)
	{
		// The execute bit lets the launcher start the script directly; WaitForExit makes sure
		// chmod has finished before the test goes on.
		File.WriteAllText(file, "#!/bin/sh\n" + body + "\n");
		Process.Start("chmod", "+x " + file).WaitForExit();
	}

	private static string WaitForFile(string file)
	{
		// Polls for up to about 10 s. The extra pause gives the writer time to finish, and if the
		// file never appears ReadAllText throws and fails the test.
		for (int i = 0; i < 100 && !File.Exists(file); i++)
			Thread.Sleep(100);
		Thread.Sleep(100);
		return File.ReadAllText(file).Trim();
	}

	private static string CommandLine(int id)
	{
		// A process that exits between being listed and being read gives an IOException and counts
		// as having an empty command line.
		try { return File.ReadAllText("/proc/" + id + "/cmdline"); }
		catch (IOException) { return ""; }
	}

	[Fact]
	public void Execute_StartsTheProgramByRelativePath()
	{
		Script("tools/run.sh", "pwd > ran");
		using (FormMain form = Show("Main|Run|Execute|tools/run.sh\n"))
			Click(form, "Run");
		// pwd shows that the started script ran in the working folder, not in tools.
		Assert.Equal(m_Folder, WaitForFile(Path.Combine(m_Folder, "ran")));
	}

	[Fact]
	public void Execute_StartsABuiltProgram()
	{
		// A copy of the built launcher, without the execute bit as the build writes it, found by its command line.
		string program = Path.Combine(m_Folder, "tools", "CalreRa.exe");
		File.Copy(typeof(FormMain).Assembly.Location, program);
		File.WriteAllText("tools/CalreRa.Entries.txt", "");
		using (FormMain form = Show("Main|Run|Execute|tools/CalreRa.exe\n"))
			Click(form, "Run");
		Process started = null;
		// Checks every 100 ms, for up to about 10 s, for a process whose command line holds the
		// copy's path, then kills it so it does not outlive the test.
		for (int i = 0; i < 100 && started == null; i++, Thread.Sleep(100))
			started = Process.GetProcesses().FirstOrDefault(process => CommandLine(process.Id).Contains(program));
		Assert.NotNull(started);
		started.Kill();
	}

	[Fact]
	public void LocalBrowse_OpensTheFolder()
	{
		// Mono opens a folder through xdg-open: a stand-in on PATH notes what it was given.
		Script("tools/xdg-open", "echo \"$1\" > " + m_Folder + "/opened");
		// The tools folder is put first on PATH, so the xdg-open found is the script written here.
		Environment.SetEnvironmentVariable("PATH", Path.Combine(m_Folder, "tools") + ":" + m_OldPath);
		// The comment line in the entries file must not keep the Main panel from being built.
		using (FormMain form = Show("# comment\nMain|Tools|LocalBrowse|tools\n"))
			Click(form, "Tools");
		// The target is passed on as written, still relative.
		Assert.Equal("tools", WaitForFile(Path.Combine(m_Folder, "opened")));
	}

	[Fact]
	public void ShowPanel_SwitchesTheVisiblePanel()
	{
		using (FormMain form = Show("Main|More|ShowPanel|Other\nOther|Back|ShowPanel|Main\n"))
		{
			// Panels are controls named after their panel; only the first is visible at the start.
			Assert.False(form.Controls["Other"].Visible);
			Click(form, "More");
			Assert.True(form.Controls["Other"].Visible);
			Assert.False(form.Controls["Main"].Visible);
		}
	}

	[Theory]
	[InlineData("Execute", "tools/missing.sh", typeof(Win32Exception))]
	[InlineData("ShowPanel", "Nowhere", typeof(ArgumentException))]
	public void MissingTarget_RaisesTheError(string action, string target, Type error)
	{
		// Execute of a missing file and ShowPanel of an unknown panel both raise their errors out
		// of the click.
		using (FormMain form = Show("Main|Go|" + action + "|" + target + "\n"))
			Assert.Throws(error, () => Click(form, "Go"));
	}
}
