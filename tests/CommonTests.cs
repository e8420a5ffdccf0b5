/*
 * Each test sets the process-wide state it needs and restores it in a finally block: the
 * converters' name lists and read-only flag, or XDG_DATA_HOME. The instance test runs two program
 * sides in application domains of their own, each made by NewInstance. The recent-file test hands
 * RecentHelper a getter and setter over one local string in place of stored settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading;
using SELDAVIK.Modules;
using Xunit;

/// <summary>
/// The shared library (Common): the property-grid converters, the address check, the single-instance
/// hand-over and the log layout that the log window reads. They change process-wide state (the
/// converters' name lists, the log, XDG_DATA_HOME), so they run apart from the other tests.
/// </summary>
[CollectionDefinition("Common", DisableParallelization = true)]
public class CommonCollection { }

[Collection("Common")]
public class CommonTests
{
	/// <summary>
	/// A plain type whose properties are named in the converter lists as "Channel." plus the
	/// property name.
	/// </summary>
	public class Channel
	{
		public int Number { get; set; }
		public string Name { get; set; }
		public string Unit { get; set; }
	}

	[Fact]
	public void ExpandableConverter_LeavesOutHiddenNames_AndLocksReadOnlyNames()
	{
		var converter = new SELDAVIKExpandableObjectConverter<Channel>();
		SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Channel.Number");
		SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("Channel.Unit");
		try
		{
			// With the flag false, only listed names are read-only. With it true, every property
			// is read-only, and the finally block puts it back to true.
			SELDAVIKExpandableObjectConverterAttributes.IsReadOnly = false;
			PropertyDescriptorCollection props = converter.GetProperties(null, new Channel(), null);
			Assert.Null(props["Unit"]);
			Assert.True(props["Number"].IsReadOnly);
			Assert.False(props["Name"].IsReadOnly);

			SELDAVIKExpandableObjectConverterAttributes.IsReadOnly = true;
			Assert.True(converter.GetProperties(null, new Channel(), null)["Name"].IsReadOnly);
		}
		finally
		{
			SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Clear();
			SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Clear();
			SELDAVIKExpandableObjectConverterAttributes.IsReadOnly = true;
		}
	}

	/// <summary>
	/// Answers only the two enum keys and returns null for any other name.
	/// </summary>
	private class TextResources : ResourceManager
	{
		private static readonly Dictionary<string, string> s_Texts = new Dictionary<string, string>
		{
			{ "eMode.Fast", "Schnell" }, { "eMode.Slow", "Langsam" }
		};

		public static ResourceManager ResourceManager { get; } = new TextResources();

		public override string GetString(string name) { return GetString(name, null); }
		public override string GetString(string name, CultureInfo culture) { return s_Texts.TryGetValue(name, out string text) ? text : null; }
	}

	public enum eMode
	{
		/// <summary>
		/// Browsable(false) keeps Invalid out of the standard values, which are expected to be Fast
		/// and Slow only.
		/// </summary>
		[Browsable(false)] Invalid = -1,
		[LocalizedDisplayName("eMode.Fast", typeof(TextResources))] Fast = 1,
		[LocalizedDisplayName("eMode.Slow", typeof(TextResources))] Slow = 2
	}

	[Fact]
	public void LocalizedEnumConverter_TurnsMembersIntoTheirTexts_AndBack()
	{
		var converter = new LocalizedEnumConverter<eMode>();

		Assert.Equal("Langsam", converter.ConvertToString(eMode.Slow));
		Assert.Equal(eMode.Fast, converter.ConvertFromString("Schnell"));
		// Standard values come in declaration order: Fast, then Slow.
		Assert.Equal(new object[] { eMode.Fast, eMode.Slow }, converter.GetStandardValues(null).Cast<object>());
	}

	[Theory]
	[InlineData("192.168.1.10", true)]
	[InlineData("0.0.0.0", true)]
	[InlineData("256.1.1.1", false)]
	[InlineData("192.168.1", false)]
	[InlineData("192.168.1.01a", false)]
	public void IsIpValid_AcceptsOnlyFourNumbersUpTo255(string ip, bool isValid)
	{
		Assert.Equal(isValid, CUtil.IsIpValid(ip));
	}

	/// <summary>One program instance: an application domain of its own (the IPC channels are per domain).</summary>
	public class InstanceSide : MarshalByRefObject
	{
		/// <summary>
		/// Set by the callback before m_Done is signalled, so WaitReceived returns it once the wait
		/// succeeds. On timeout WaitReceived returns null.
		/// </summary>
		private string[] m_Received;
		private readonly ManualResetEventSlim m_Done = new ManualResetEventSlim();

		/// <summary>
		/// Returns true for the first instance. Its callback receives the arguments a later
		/// instance sends.
		/// </summary>
		public bool Start() { return SingleAppInstanceController.IsFirstInstance(args => { m_Received = args; m_Done.Set(); }); }
		public void Send(string[] args) { SingleAppInstanceController.Send(args); }
		public string[] WaitReceived(int milliseconds) { return m_Done.Wait(milliseconds) ? m_Received : null; }
		public void Cleanup() { SingleAppInstanceController.Cleanup(); }
	}

	private static InstanceSide NewInstance(string name)
	{
		// Copying the current setup lets the new domain load the test assembly. The unwrapped
		// object is a proxy, so its calls run inside that domain.
		AppDomain domain = AppDomain.CreateDomain(name, null, AppDomain.CurrentDomain.SetupInformation);
		return (InstanceSide)domain.CreateInstanceAndUnwrap(typeof(InstanceSide).Assembly.FullName, typeof(InstanceSide).FullName);
	}

	[Fact]
	public void SingleAppInstance_SecondStartHandsItsArgumentsToTheFirst()
	{
		InstanceSide first = NewInstance("first instance");
		InstanceSide second = NewInstance("second instance");
		try
		{
			Assert.True(first.Start());
			// a failing Send shows a message box: it runs aside so the test fails instead of waiting
			var sender = new Thread(() => second.Send(new[] { "-UUIDs=0x9E5000000001" })) { IsBackground = true };
			sender.Start();
			Assert.Equal(new[] { "-UUIDs=0x9E5000000001" }, first.WaitReceived(10000));
			// The sender is joined before the first instance cleans up.
			sender.Join(10000);	// its reply comes back before the first instance closes its channel
		}
		finally
		{
			first.Cleanup();
		}
	}

	[Fact]
	public void WriteLog_WritesTheLayoutTheLogWindowReads()
	{
		string home = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CommonTests_" + Guid.NewGuid().ToString("N"));
		// The directory name carries a new GUID, and the finally block deletes it with its
		// contents.
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
		try
		{
			CUtil.BeginLog(true, System.Diagnostics.SourceLevels.All);
			// The format item is filled from the argument, and the ERROR type appears as "Error"
			// in the line.
			CUtil.WriteLog(CUtil.eTraceType.ERROR, 12, "Module {0} lost", "0x9E5");
			// No arguments are passed, so the braces stay as written, and the Debug type appears
			// as "Verbose".
			CUtil.WriteLog(CUtil.eTraceType.Debug, 0, "hidden {braces}");
			string file = CUtil.GetLogFileName();
			CUtil.EndLog();

			string[] lines = System.IO.File.ReadAllLines(file);
			int error = Array.FindIndex(lines, l => l.EndsWith("Error: 12 : Module 0x9E5 lost"));
			// The entry is expected after the first line, which holds the start marker. The line
			// after the entry starts with "DateTime=".
			Assert.True(error > 0);
			Assert.StartsWith("DateTime=", lines[error + 1].Trim());
			Assert.Contains(lines, l => l.EndsWith("Verbose: 0 : hidden {braces}"));
			Assert.StartsWith("- start -", lines[0]);
			Assert.StartsWith("- end -", lines[lines.Length - 1]);
		}
		finally
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
			System.IO.Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void RecentFile_IsKeptInTheSettingsAndLoadedBackWithItsIcon()
	{
		string saved = null;
		string file = System.IO.Path.GetTempFileName();
		// each panel as the designer fills it: a separator between pinned and other entries
		Func<DevComponents.DotNetBar.ItemPanel> panel = () => { var p = new DevComponents.DotNetBar.ItemPanel(); p.Items.Add(new DevComponents.DotNetBar.LabelItem()); return p; };
		// The getter and setter stand for the settings store, holding the saved list in the local
		// string.
		var recent = new RecentHelper(panel(), panel(), null, null, () => saved, s => saved = s);
		Assert.NotNull(recent.AddRecentItem(file).Image);
		recent.SaveRecentItemsList();

		var files = panel();
		// The second helper has no setter, since it only loads the list that the first one saved.
		new RecentHelper(files, panel(), null, null, () => saved, null).LoadRecentItemsListFromSettings();
		// Exactly one pinned entry is expected, and its string form must be the file's path.
		Assert.Equal(file, (string)files.Items.OfType<PinnedEntry>().Single());
		System.IO.File.Delete(file);
	}
}
