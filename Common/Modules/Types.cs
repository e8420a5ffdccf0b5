using System;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Event data that carries one value.
	/// </summary>
	public class EventArgs<T> : EventArgs
	{
		private readonly T m_Value;

		public EventArgs(T value)
		{
			m_Value = value;
		}

		public T Value
		{
			get { return m_Value; }
		}
	}

	/// <summary>
	/// Kind of a short message (CUtil.ShowSmallMessage).
	/// </summary>
	public enum eMessageType
	{
		Information,
		Warning,
		Error
	}

	/// <summary>
	/// Log ids of exceptions (CUtil.WriteLog). IGNORE is -1, the id the log window leaves out.
	/// </summary>
	public enum eException
	{
		IGNORE = -1
	}
}
