// Stand-in for the TraceTool trace library: TTrace, its trace nodes and its window write each trace line, with its
// level and time, to "<program>_trace.log" beside the program; nothing is shown (the viewer is Viewer.c).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace TraceTool
{
	/// <summary>Entry point of the trace library: the Debug, Warning and Error channels and the trace window.</summary>
	public static class TTrace
	{
		internal static readonly object Lock = new object();

		public static TraceNode Debug { get; } = new TraceNode("Debug");
		public static TraceNode Warning { get; } = new TraceNode("Warning");
		public static TraceNode Error { get; } = new TraceNode("Error");
		public static WinTrace WinTrace { get; } = new WinTrace();

		/// <summary>The log file: "&lt;entry assembly name&gt;_trace.log" in the program's folder.</summary>
		internal static string LogFile
		{
			get
			{
				string name = Assembly.GetEntryAssembly()?.GetName().Name ?? "TraceTool";
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + "_trace.log");
			}
		}

		/// <summary>Would show or hide the viewer; the stand-in shows nothing.</summary>
		public static void Show(bool isVisible)
		{
		}

		/// <summary>Lines are written as they are sent, so nothing waits here.</summary>
		public static void Flush()
		{
		}

		/// <summary>Asks the viewer (TraceTool.exe) to end, through a "TraceTool.close" file beside it.</summary>
		public static void CloseViewer()
		{
			try
			{
				File.WriteAllText(Path.Combine(Path.GetDirectoryName(typeof(TTrace).Assembly.Location), "TraceTool.close"), string.Empty);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		internal static void Write(TraceNode node, int depth, string leftMsg, string rightMsg)
		{
			DateTime time = DateTime.Now;
			string text = new string(' ', 2 * depth) + leftMsg + (string.IsNullOrEmpty(rightMsg) ? string.Empty : " | " + rightMsg);
			lock (Lock)
			{
				WinTrace.Add(node, time, text);
				try
				{
					File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-7} {2}{3}", time, node.Level, text, Environment.NewLine));
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
		}

		/// <summary>Text of a traced value: its ToString, the items of a collection or the public properties of an object.</summary>
		internal static string Format(object value)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value is Exception || value is Version || value is Enum)
			{
				return value == null ? "null" : value.ToString();
			}
			var parts = new List<string>();
			if (value is IDictionary dictionary)
			{
				foreach (DictionaryEntry entry in dictionary) parts.Add(entry.Key + "=" + entry.Value);
			}
			else if (value is IEnumerable items)
			{
				foreach (object item in items) parts.Add(Convert.ToString(item));
			}
			else
			{
				foreach (PropertyInfo p in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (p.GetIndexParameters().Length > 0) continue;
					object v;
					try { v = p.GetValue(value, null); } catch (Exception ex) { v = ex.GetType().Name; }
					parts.Add(p.Name + "=" + v);
				}
			}
			return value.GetType().Name + " {" + string.Join("; ", parts) + "}";
		}
	}

	/// <summary>A trace channel or one traced line; lines sent through a node are its children (indented).</summary>
	public class TraceNode
	{
		private readonly TraceNode m_Parent;
		private readonly int m_Depth;
		private bool m_Enabled = true;
		private int m_Indent;

		internal TraceNode(string level)
		{
			Level = level;
			m_Depth = -1;
		}

		private TraceNode(TraceNode parent, int depth)
		{
			m_Parent = parent;
			Level = parent.Level;
			m_Depth = depth;
		}

		internal string Level { get; }

		/// <summary>Whether the channel writes; a line node follows its channel.</summary>
		public bool Enabled
		{
			get { return m_Parent == null ? m_Enabled : m_Parent.Enabled; }
			set { if (m_Parent == null) m_Enabled = value; else m_Parent.Enabled = value; }
		}

		internal bool IsOrDescendsFrom(TraceNode node)
		{
			return this == node || (m_Parent != null && m_Parent.IsOrDescendsFrom(node));
		}

		public TraceNode Send(string leftMsg)
		{
			return Send(leftMsg, null);
		}

		public TraceNode Send(string leftMsg, string rightMsg)
		{
			TraceNode child = new TraceNode(this, m_Depth + 1 + m_Indent);
			if (Enabled)
			{
				TTrace.Write(child, child.m_Depth, leftMsg, rightMsg);
			}
			return child;
		}

		public TraceNode SendValue(string leftMsg, object value)
		{
			return Send(leftMsg, TTrace.Format(value));
		}

		public TraceNode SendValue(string leftMsg, object value, bool isPublic)
		{
			return SendValue(leftMsg, value);
		}

		public TraceNode SendValue(string leftMsg, object value, bool isPublic, int maxLevel)
		{
			return SendValue(leftMsg, value);
		}

		/// <summary>Sends a line and indents the lines sent after it through this node, until UnIndent.</summary>
		public void Indent(string leftMsg)
		{
			Send(leftMsg);
			m_Indent++;
		}

		public void Indent(string leftMsg, string rightMsg)
		{
			Send(leftMsg, rightMsg);
			m_Indent++;
		}

		public void UnIndent()
		{
			if (m_Indent > 0) m_Indent--;
		}

		/// <summary>Ends the indentation and sends a closing line.</summary>
		public void UnIndent(string leftMsg)
		{
			UnIndent();
			Send(leftMsg);
		}

		/// <summary>Adds text to this line; the log file gets it as a line of its own.</summary>
		public TraceNode Append(string leftMsg, string rightMsg)
		{
			if (Enabled)
			{
				TTrace.Write(this, Math.Max(0, m_Depth), "+" + leftMsg, rightMsg);
			}
			return this;
		}

		/// <summary>Fonts are not shown; returns the node.</summary>
		public TraceNode SetFontDetail(int colId, bool bold, bool italic, int color, int size)
		{
			return this;
		}

		/// <summary>Removes the line and its children from the trace window (the log file keeps them).</summary>
		public void Delete()
		{
			TTrace.WinTrace.Remove(this);
		}
	}

	/// <summary>The trace window: keeps the lines sent since the start, to save them as XML.</summary>
	public class WinTrace
	{
		private readonly List<Tuple<TraceNode, DateTime, string>> m_Lines = new List<Tuple<TraceNode, DateTime, string>>();

		internal void Add(TraceNode node, DateTime time, string text)
		{
			m_Lines.Add(Tuple.Create(node, time, text));
		}

		internal void Remove(TraceNode node)
		{
			lock (TTrace.Lock)
			{
				m_Lines.RemoveAll(line => line.Item1.IsOrDescendsFrom(node));
			}
		}

		/// <summary>Would show the window; the stand-in shows nothing.</summary>
		public void DisplayWin()
		{
		}

		/// <summary>Saves the lines as &lt;Data&gt;&lt;Node Time Level&gt;text&lt;/Node&gt;...&lt;/Data&gt;.</summary>
		public void SaveToXml(string fileName)
		{
			if (Path.DirectorySeparatorChar != '\\')
			{
				fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
			}
			lock (TTrace.Lock)
			{
				using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8 }))
				{
					writer.WriteStartElement("Data");
					foreach (var line in m_Lines)
					{
						writer.WriteStartElement("Node");
						writer.WriteAttributeString("Time", line.Item2.ToString("yyyy-MM-dd HH:mm:ss.fff"));
						writer.WriteAttributeString("Level", line.Item1.Level);
						writer.WriteString(line.Item3);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
			}
		}
	}
}
