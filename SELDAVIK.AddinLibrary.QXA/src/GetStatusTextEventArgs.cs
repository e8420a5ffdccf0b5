/*
 * Carries status text back from handlers: Text starts empty and any handler may overwrite it.
 */
using System;

namespace SELDAVIK.AddinLibrary.QXA
{
	public class GetStatusTextEventArgs : EventArgs
	{
		private string m_Text;

		public GetStatusTextEventArgs()
		{
			m_Text = string.Empty;
		}

		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
	}
}
