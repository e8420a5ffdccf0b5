using System;
using System.IO;
using QualeVex;
using Xunit;

/// <summary>
/// 007 SdbxConverter: exports a sensor database (.sdb, an SQLite file read through the OleDb
/// stand-in) to the .sdbx text format. The database is the maker's shipped one, made from
/// SELDAVIK.SensorDatabase/Data/Schema.sql with groups and sensors.
/// </summary>
public class SdbxConverterTests
{
	private static readonly string ms_MakerDatabase = Path.Combine(Path.GetDirectoryName(typeof(SdbxConverterTests).Assembly.Location),
		"..", "..", "SELDAVIK.SensorDatabase", "Data", "SELDAVIKSensorDatabase.sdb");

	[Fact]
	public void Convert_WritesAboutGroupsAndSensorsAsText()
	{
		string sdbx = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sdbx");
		try
		{
			Assert.True(new SdbxConverter().Convert(ms_MakerDatabase, sdbx));

			string[] lines = File.ReadAllText(sdbx).Split(new[] { "\r\n" }, StringSplitOptions.None);
			Assert.StartsWith("SDBX_source:QualeVex_v", lines[0]);
			Assert.Equal("Version", lines[1]);
			Assert.Equal("\"20210907\"", lines[2]);
			Assert.Equal("GroupIndex\tParentIndex\tPositionIndex\tName", lines[3]);
			Assert.Contains("2\t1\t0\t\"Voltage\"", lines);
			// The sensor row: texts quoted, numbers in invariant form, empty columns as null and
			// a text of blanks (the serial number " ") as an empty cell.
			string[] header = Array.Find(lines, l => l.StartsWith("Description\t")).Split('\t');
			string[] sensor = Array.Find(lines, l => l.StartsWith("\"Voltage 10 V\"\t")).Split('\t');
			Assert.Equal("\"SV10\"", sensor[Array.IndexOf(header, "TID")]);
			Assert.Equal("4", sensor[Array.IndexOf(header, "GenericType")]);
			Assert.Equal("-10", sensor[Array.IndexOf(header, "ElecRangeMin")]);
			Assert.Equal("null", sensor[Array.IndexOf(header, "CalDate")]);
			Assert.Equal(string.Empty, sensor[Array.IndexOf(header, "SNR")]);
		}
		finally
		{
			File.Delete(sdbx);
		}
	}

	[Fact]
	public void Convert_MissingDatabase_ThrowsFileNotFound()
	{
		string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sdb");

		Assert.Throws<FileNotFoundException>(() => new SdbxConverter().Convert(missing, missing + "x"));
	}
}
