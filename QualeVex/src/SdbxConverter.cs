/*
 * Converts a database file into a tab-delimited UTF-8 text file. Convert checks the source file
 * and target directory, writes a header line, then ReadSdb opens the source through the Jet OLE DB
 * provider and ReadTable appends the About, Groups and SenPara tables in that order, each as a
 * column-name row followed by one row per record. GetDbValue formats each cell by its column type,
 * and CreateSdbx writes the whole buffer at once, so nothing is written if reading throws.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using QualeVex.COM;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;

namespace QualeVex
{
	[ComVisible(true)]
	[Guid("1799B040-06B9-412F-971C-52DCB21F0A01")]
	[ClassInterface(ClassInterfaceType.None)]
	public class SdbxConverter : ISdbxConverter
	{
		/// <summary>
		/// Columns are separated by a tab and rows end with CR LF; cNULL is written for a database
		/// null in any column.
		/// </summary>
		private const string cDELIMITER = "\t";
		private const string cCRLF = "\r\n";
		private const string cNULL = "null";

		/// <summary>
		/// Dates use en-US formatting while numbers and booleans use the invariant culture, so
		/// numeric output does not vary with the machine's locale.
		/// </summary>
		private static readonly IFormatProvider ms_EnUsCulture;
		private static readonly IFormatProvider ms_InvariantCulture;

		static SdbxConverter()
		{
			ms_EnUsCulture    = CultureInfo.GetCultureInfo("en-US");
			ms_InvariantCulture = CultureInfo.InvariantCulture;
		}

		private static string GetDbValue(OleDbDataReader reader, int fieldNumber, TypeCode typeCode)
		{
			string s = null;

			// Checked before the switch so the typed getters are never called on a null cell.
			if (reader.IsDBNull(fieldNumber))
			{
				return cNULL;
			}

			switch (typeCode)
			{
				case TypeCode.Boolean:
					s = reader.GetBoolean(fieldNumber).ToString(ms_InvariantCulture);
					break;
				case TypeCode.Byte:
					s = reader.GetByte(fieldNumber).ToString(ms_InvariantCulture);
					break;
				// Text-like values are trimmed and wrapped in double quotes; a value that is empty
				// after trimming stays unquoted.
				case TypeCode.Char:
					s = reader.GetValue(fieldNumber).ToString().Trim();
					if (!string.IsNullOrEmpty(s))
					{
						s = "\"" + s + "\"";
					}
					break;
				case TypeCode.DateTime:
					s = reader.GetDateTime(fieldNumber).ToString(ms_EnUsCulture);
					if (!string.IsNullOrEmpty(s))
					{
						s = "\"" + s + "\"";
					}
					break;
				case TypeCode.Double:
					s = reader.GetDouble(fieldNumber).ToString(ms_InvariantCulture);
					break;
				case TypeCode.Int16:
					s = reader.GetInt16(fieldNumber).ToString(ms_InvariantCulture);
					break;
				case TypeCode.Int32:
					s = reader.GetInt32(fieldNumber).ToString(ms_InvariantCulture);
					break;
				case TypeCode.Single:
					s = reader.GetFloat(fieldNumber).ToString(ms_InvariantCulture);
					break;
				case TypeCode.String:
					s = reader.GetString(fieldNumber).Trim();
					if (!string.IsNullOrEmpty(s))
					{
						s = "\"" + s + "\"";
					}
					break;
				// Unlisted types such as Decimal or Int64 yield an inline marker in the cell
				// instead of throwing, so the conversion goes on.
				default:
					s = "#ERR_unknown type " + typeCode.ToString() + "_ERR#";
					break;
			}
			return s;
		}

		private static void ReadTable(OleDbConnection connection, string tableName, StringBuilder data)
		{

			using (OleDbCommand command = connection.CreateCommand())
			{
				command.CommandText = "select * from " + tableName + ";";

				using (OleDbDataReader rdr = command.ExecuteReader())
				{
					int fieldCount = rdr.FieldCount;
					// Type codes are captured once while writing the header row and reused for
					// every data row.
					TypeCode[] typeCodes = new TypeCode[fieldCount];

					for (int i = 0; i < fieldCount; i++)
					{
						if (i > 0)
						{
							data.Append(cDELIMITER);
						}
						data.Append(rdr.GetName(i));
						typeCodes[i] = Type.GetTypeCode(rdr.GetFieldType(i));
					}

					data.Append(cCRLF);

					while (rdr.Read())
					{
						for (int i = 0; i < fieldCount; i++)
						{
							if (i > 0)
							{
								data.Append(cDELIMITER);
							}
							data.Append(GetDbValue(rdr, i, typeCodes[i]));
						}
						data.Append(cCRLF);
					}
				}
			}
		}

		private static bool ReadSdb(string sdbName, StringBuilder data)
		{
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0; User Id=; Password=; Data Source=" + sdbName + ";";

			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				connection.Open();
				ReadTable(connection, "About",     data);
				ReadTable(connection, "Groups",    data);
				ReadTable(connection, "SenPara",   data);
			}
			// Read failures surface as exceptions from Open or ReadTable, never as false.
			return true;
		}

		private static bool CreateSdbx(string sdbxName, StringBuilder data)
		{
			try
			{
				File.WriteAllText(sdbxName, data.ToString(), Encoding.UTF8);
			}
			catch (Exception ex)
			{
				// Write errors are shown in a message box and reported as false, unlike read
				// errors and missing paths, which throw.
				MessageBox.Show("Error creating SDBX" + " - " + ex.Message);
				return false;
			}
			return true;
		}

		public bool Convert(string sdbName, string sdbxName)
		{
			if (!File.Exists(sdbName))
			{
				throw new FileNotFoundException("SDB file not found!", sdbName);
			}

			// Resolves a relative name against the current directory; for example, "out.sdbx" in
			// C:\work gives C:\work as the directory checked.
			string sdbxFullPath = Path.GetFullPath(sdbxName);

			if (!Directory.Exists(Path.GetDirectoryName(sdbxFullPath)))
			{
				throw new DirectoryNotFoundException("SDBX directory not found!");
			}

			bool res = false;
			StringBuilder sdbxText = new StringBuilder();
			Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();

			sdbxText.Append("SDBX_source:");
			sdbxText.Append(GetType().Namespace);
			sdbxText.Append("_v");
			// The major version is padded to two digits, so version 1 yields the header
			// "SDBX_source:QualeVex_v01".
			sdbxText.Append(thisAssembly.GetName().Version.Major.ToString("00"));
			sdbxText.Append(cCRLF);

			if (ReadSdb(sdbName, sdbxText) && CreateSdbx(sdbxName, sdbxText))
			{
				res = true;
			}
			return res;
		}

		/// <summary>
		/// COM calls through the interface forward to the public method, so both entry points
		/// behave the same.
		/// </summary>
		bool ISdbxConverter.Convert(string sdbName, string sdbxName)
		{
			return Convert(sdbName, sdbxName);
		}
	}
}
