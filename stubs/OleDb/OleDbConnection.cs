// Stand-in for System.Data.OleDb.OleDbConnection with the Jet 4.0 provider (Windows only, not in Mono):
// the database file named by "Data Source" is an SQLite file, opened through Mono.Data.Sqlite.
// Compiled as source into 004 and 007, where it takes the place of the framework's class (CS0436).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal sealed class OleDbConnection : IDisposable
	{
		private readonly SqliteConnection m_Connection;

		public OleDbConnection(string connectionString)
		{
			// Jet never creates a missing database file on open, so neither does this.
			var builder = new SqliteConnectionStringBuilder();
			builder.DataSource = GetDataSourcePath(connectionString);
			builder.FailIfMissing = true;
			m_Connection = new SqliteConnection(builder.ConnectionString);
		}

		internal SqliteConnection SqliteConnection
		{
			get { return m_Connection; }
		}

		/// <summary>
		/// The file path of a Jet connection string ("Provider=...; Data Source=path;"), with
		/// backslashes turned into the local separator.
		/// </summary>
		internal static string GetDataSourcePath(string connectionString)
		{
			var builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			object dataSource;
			if (!builder.TryGetValue("Data Source", out dataSource) || string.IsNullOrEmpty(dataSource as string))
			{
				throw new ArgumentException("The connection string names no Data Source.", nameof(connectionString));
			}
			return ((string)dataSource).Replace('\\', Path.DirectorySeparatorChar);
		}

		public void Open()
		{
			m_Connection.Open();
		}

		public void Dispose()
		{
			m_Connection.Dispose();
		}

		public OleDbCommand CreateCommand()
		{
			return new OleDbCommand(this);
		}

		/// <summary>
		/// Only the "Columns" collection, restricted by table name (restrictions[2]); the rows hold
		/// TABLE_NAME, COLUMN_NAME and ORDINAL_POSITION (1-based).
		/// </summary>
		public DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			if (!string.Equals(collectionName, "Columns", StringComparison.OrdinalIgnoreCase))
			{
				throw new NotSupportedException("Schema collection not supported: " + collectionName);
			}
			if (restrictionValues == null || restrictionValues.Length < 3 || restrictionValues[2] == null)
			{
				throw new NotSupportedException("The Columns collection needs a table name restriction.");
			}

			var table = new DataTable("Columns");
			table.Columns.Add("TABLE_NAME", typeof(string));
			table.Columns.Add("COLUMN_NAME", typeof(string));
			table.Columns.Add("ORDINAL_POSITION", typeof(long));
			using (SqliteCommand command = m_Connection.CreateCommand())
			{
				command.CommandText = "SELECT cid, name FROM pragma_table_info(@table)";
				command.Parameters.AddWithValue("@table", restrictionValues[2]);
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						table.Rows.Add(restrictionValues[2], reader.GetString(1), reader.GetInt64(0) + 1);
					}
				}
			}
			return table;
		}
	}
}
