// Stand-in for System.Data.OleDb.OleDbCommand with the Jet 4.0 provider: runs the Jet SQL that the
// code writes on SQLite, after turning the Jet-only forms it uses into SQLite's (see JetToSqlite).
using System;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal sealed class OleDbCommand : IDisposable
	{
		private static readonly Regex ms_DeleteStar =
			new Regex(@"^\s*DELETE\s+\*\s+FROM\b", RegexOptions.IgnoreCase);
		private static readonly Regex ms_AlterColumn =
			new Regex(@"^\s*ALTER\s+TABLE\s+(\S+)\s+ALTER\s+COLUMN\s+(\S+)\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		private readonly OleDbConnection m_Connection;

		internal OleDbCommand(OleDbConnection connection)
		{
			m_Connection = connection;
		}

		public string CommandText { get; set; }

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand command = CreateSqliteCommand();
			return new OleDbDataReader(command, command.ExecuteReader());
		}

		public int ExecuteNonQuery()
		{
			Match alterColumn = ms_AlterColumn.Match(CommandText ?? string.Empty);
			if (alterColumn.Success)
			{
				AlterColumn(alterColumn.Groups[1].Value, alterColumn.Groups[2].Value, alterColumn.Groups[3].Value);
				return 0;
			}
			using (SqliteCommand command = CreateSqliteCommand())
			{
				return command.ExecuteNonQuery();
			}
		}

		public void Dispose()
		{
		}

		private SqliteCommand CreateSqliteCommand()
		{
			SqliteCommand command = m_Connection.SqliteConnection.CreateCommand();
			command.CommandText = JetToSqlite(CommandText);
			return command;
		}

		/// <summary>
		/// The Jet forms in the given SQL that SQLite reads otherwise: "DELETE * FROM" becomes
		/// "DELETE FROM", and a double-quoted text ("abc", a literal in Jet, a name in SQLite)
		/// becomes 'abc'. Brackets around names, LIKE with % and quoted numbers for number
		/// columns work on SQLite as they are.
		/// </summary>
		internal static string JetToSqlite(string sql)
		{
			if (string.IsNullOrEmpty(sql))
			{
				throw new InvalidOperationException("The command text is empty.");
			}
			sql = ms_DeleteStar.Replace(sql, "DELETE FROM");

			var result = new StringBuilder(sql.Length);
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c != '\'' && c != '"')
				{
					result.Append(c);
					continue;
				}
				// Copy one quoted text; a doubled quote inside it stands for one quote.
				var text = new StringBuilder();
				int j = i + 1;
				for (; j < sql.Length; j++)
				{
					if (sql[j] == c)
					{
						if (j + 1 < sql.Length && sql[j + 1] == c)
						{
							text.Append(c);
							j++;
							continue;
						}
						break;
					}
					text.Append(sql[j]);
				}
				if (j >= sql.Length)
				{
					throw new InvalidOperationException("Unclosed quotation mark in: " + sql);
				}
				result.Append('\'').Append(text.ToString().Replace("'", "''")).Append('\'');
				i = j;
			}
			return result.ToString();
		}

		/// <summary>
		/// SQLite cannot retype a column. A column that already has the asked type is left as it is
		/// and succeeds, as on Jet; any other type change fails, as Jet fails on conversions it
		/// rejects.
		/// </summary>
		private void AlterColumn(string tableName, string columnName, string type)
		{
			tableName = tableName.Trim('[', ']');
			columnName = columnName.Trim('[', ']');
			using (SqliteCommand command = m_Connection.SqliteConnection.CreateCommand())
			{
				command.CommandText = "SELECT type FROM pragma_table_info(@table) WHERE name = @column COLLATE NOCASE";
				command.Parameters.AddWithValue("@table", tableName);
				command.Parameters.AddWithValue("@column", columnName);
				object currentType = command.ExecuteScalar();
				if (currentType == null)
				{
					throw new InvalidOperationException("No column " + columnName + " in table " + tableName + ".");
				}
				if (!string.Equals(Regex.Replace((string)currentType, @"\s", string.Empty), Regex.Replace(type, @"\s", string.Empty),
				                   StringComparison.OrdinalIgnoreCase))
				{
					throw new NotSupportedException("Column " + columnName + " is " + currentType + "; changing its type to " + type +
					                                " is not supported.");
				}
			}
		}
	}
}
