// Stand-in for the COM class JRO.JetEngine (Jet and Replication Objects, Windows only), which 004
// creates to compact a sensor database. Here the database is an SQLite file (see stubs/OleDb), and
// compacting writes a vacuumed copy of it. Compiled as source together with stubs/OleDb.
using System.Data.OleDb;
using System.IO;
using Mono.Data.Sqlite;

namespace JRO
{
	internal class JetEngine
	{
		/// <summary>
		/// Writes a compacted copy of the database of the source connection string to the file of
		/// the destination one, which must not exist yet (as with Jet).
		/// </summary>
		public void CompactDatabase(string sourceConnection, string destinationConnection)
		{
			string destination = OleDbConnection.GetDataSourcePath(destinationConnection);
			if (File.Exists(destination))
			{
				throw new IOException("The database to compact into already exists: " + destination);
			}
			using (var connection = new OleDbConnection(sourceConnection))
			{
				connection.Open();
				using (SqliteCommand command = connection.SqliteConnection.CreateCommand())
				{
					command.CommandText = "VACUUM INTO @destination";
					command.Parameters.AddWithValue("@destination", destination);
					command.ExecuteNonQuery();
				}
			}
		}
	}
}
