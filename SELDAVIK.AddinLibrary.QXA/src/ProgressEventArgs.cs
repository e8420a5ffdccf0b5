/*
 * Holds one integer, fixed at construction, for the SetProgress and IncrementProgress events.
 */
using System;

namespace SELDAVIK.AddinLibrary.QXA
{
	public class ProgressEventArgs : EventArgs
	{
		private int m_Value;

		public ProgressEventArgs(int value)
		{
			m_Value = value;
		}

		public int Value { get { return m_Value; } }
	}
}
