/*
 * Holds status text fixed at construction; unlike GetStatusTextEventArgs, handlers cannot change
 * it.
 */
using System;

namespace SELDAVIK.AddinLibrary.QXA
{
	public class SetStatusTextEventArgs : EventArgs
	{
		private string m_Text;

		public SetStatusTextEventArgs(string text)
		{
			m_Text = text;
		}

		public string Text { get { return m_Text; } }
	}
}
