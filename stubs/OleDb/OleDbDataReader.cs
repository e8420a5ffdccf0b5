// Stand-in for System.Data.OleDb.OleDbDataReader with the Jet 4.0 provider: reads SQLite rows and
// hands out the .NET types that Jet gives for the declared column types (SMALLINT Int16,
// INTEGER Int32, REAL Single, DOUBLE Double, TEXT/MEMO String, DATETIME DateTime, BIT Boolean).
// The typed getters are strict casts, as Jet's are: GetInt32 on a SMALLINT column throws.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal sealed class OleDbDataReader : IDisposable
	{
		private readonly SqliteCommand m_Command;
		private readonly SqliteDataReader m_Reader;

		internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
		{
			m_Command = command;
			m_Reader = reader;
		}

		public int FieldCount
		{
			get { return m_Reader.FieldCount; }
		}

		public bool Read()
		{
			return m_Reader.Read();
		}

		public void Dispose()
		{
			m_Reader.Dispose();
			m_Command.Dispose();
		}

		public string GetName(int ordinal)
		{
			return m_Reader.GetName(ordinal);
		}

		/// <summary>
		/// Case-insensitive like Jet's; a name that is not there throws IndexOutOfRangeException.
		/// </summary>
		public int GetOrdinal(string name)
		{
			for (int i = 0; i < m_Reader.FieldCount; i++)
			{
				if (string.Equals(m_Reader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			throw new IndexOutOfRangeException(name);
		}

		/// <summary>
		/// Jet has no 64-bit integer: SQLite's Int64 (INTEGER columns, MAX(), COUNT()) is Int32.
		/// </summary>
		public Type GetFieldType(int ordinal)
		{
			Type type = m_Reader.GetFieldType(ordinal);
			return type == typeof(long) ? typeof(int) : type;
		}

		public bool IsDBNull(int ordinal)
		{
			return m_Reader.IsDBNull(ordinal);
		}

		public object GetValue(int ordinal)
		{
			object value = m_Reader.GetValue(ordinal);
			if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
			{
				return (int)(long)value;
			}
			return value;
		}

		public bool GetBoolean(int ordinal)
		{
			return (bool)GetValue(ordinal);
		}

		public byte GetByte(int ordinal)
		{
			return (byte)GetValue(ordinal);
		}

		public short GetInt16(int ordinal)
		{
			return (short)GetValue(ordinal);
		}

		public int GetInt32(int ordinal)
		{
			return (int)GetValue(ordinal);
		}

		public float GetFloat(int ordinal)
		{
			return (float)GetValue(ordinal);
		}

		public double GetDouble(int ordinal)
		{
			return (double)GetValue(ordinal);
		}

		public string GetString(int ordinal)
		{
			return (string)GetValue(ordinal);
		}

		public DateTime GetDateTime(int ordinal)
		{
			return (DateTime)GetValue(ordinal);
		}
	}
}
