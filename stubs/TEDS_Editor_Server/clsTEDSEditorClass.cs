// Stand-in for the COM class TEDS_Editor_Server.clsTEDSEditorClass of the external TEDS editor
// (a host program, no COM here). Only the members 006 TedsHelper calls. It has no window: EditTEDS
// reads each added channel's TEDS through the caller's ITedsHelperInterface (found by its IID, as
// COM would) and, unless the channel was added read-only, writes the sheet back, so the round trip runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TEDS_Editor_Server
{
	public class clsTEDSEditorClass
	{
		/// <summary>IID of SELDAVIK.TEDSEditorSupport.ITedsHelperInterface.</summary>
		private static readonly Guid m_HelperIID = new Guid("5ef5e638-a635-489e-b54b-14826c153f75");
		/// <summary>Edit type that opens a sheet read-only.</summary>
		private const int ReadOnlyEditType = 4;

		private readonly List<Channel> m_Channels = new List<Channel>();

		private class Channel
		{
			public short Index;
			public bool IsReadOnly;
		}

		/// <summary>Adds a channel to edit with the next EditTEDS (TID, file and status texts are only shown by the real editor).</summary>
		public void AddTEDS(int channelIndex, string tid, ref string filename, int editType, string errString, string warnString)
		{
			m_Channels.Add(new Channel { Index = (short)channelIndex, IsReadOnly = editType == ReadOnlyEditType });
		}

		/// <summary>Edits the added channels through the helper's call-backs, then forgets them.</summary>
		public void EditTEDS(ref object tedsHelper)
		{
			Type helperInterface = tedsHelper?.GetType().GetInterfaces().FirstOrDefault(i => i.GUID == m_HelperIID);
			if (helperInterface == null)
				throw new InvalidCastException("The TEDS helper does not implement ITedsHelperInterface.");
			MethodInfo read = helperInterface.GetMethod("ReadTEDS");
			MethodInfo write = helperInterface.GetMethod("WriteTEDS");
			try
			{
				foreach (Channel channel in m_Channels)
				{
					object[] args = { channel.Index, null };
					read.Invoke(tedsHelper, args);
					byte[] sheet = (byte[])args[1] ?? new byte[0];
					if (!channel.IsReadOnly)
						write.Invoke(tedsHelper, new object[] { channel.Index, sheet, sheet.Length });
				}
			}
			finally
			{
				m_Channels.Clear();
			}
		}
	}
}
