// Stand-in for the TraceTool viewer program (TraceTool.exe, which the updater starts when logging is on): it shows
// nothing and runs until TTrace.CloseViewer asks it to end or the program that started it has ended.
using System;
using System.IO;
using System.Threading;

namespace TraceTool
{
	internal static class Viewer
	{
		/// <summary>File whose appearance beside the viewer asks it to end.</summary>
		internal static string CloseRequestFile => Path.Combine(Path.GetDirectoryName(typeof(Viewer).Assembly.Location), "TraceTool.close");

		private static int Main()
		{
			TryDelete(CloseRequestFile);
			int parent = ParentId();
			while (true)
			{
				Thread.Sleep(200);
				if (File.Exists(CloseRequestFile))
				{
					TryDelete(CloseRequestFile);
					return 0;
				}
				// A child whose parent ended gets another parent (Linux); 0 where /proc is missing.
				if (parent > 1 && ParentId() != parent)
				{
					return 0;
				}
			}
		}

		private static int ParentId()
		{
			try
			{
				string stat = File.ReadAllText("/proc/self/stat");
				string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
				return int.Parse(fields[1]);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		private static void TryDelete(string path)
		{
			try
			{
				File.Delete(path);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}
	}
}
