using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DRALARA;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.SensorDatabase;
using SELDAVIK.TEDSDllSupport;
using SELDAVIK.TEDSEditorSupport;
using Xunit;

/// <summary>
/// The small libraries of the main program: 005 TedsDll (native TEDS library), 006 TedsHelper (TEDS editor)
/// and 008 XPDF (PDF renderer), each through its stand-in partner; and 009's unit conversion through the
/// TEDS library.
/// </summary>
public class TedsLibrariesTests
{
	private static TedsDll NewTeds()
	{
		TedsDll teds = new TedsDll();
		teds.New("TID-0815", TedsDll.eManufacturerIDs.SELDAVIK, TedsDll.eModelIDs.NoTypeGiven, 4711, 'A', 1);
		return teds;
	}

	[Fact]
	public void TedsDll_BuildsImageWithChannelNameAndUnit_AndReadsThemBack()
	{
		TedsDll teds = NewTeds();
		teds.SetSELDAVIKChannelName("Druck Düse");
		teds.SetSELDAVIKOutputUnit(12);
		byte[] image = teds.GetTeds();

		teds.Reset();
		teds.LoadTeds(image);

		Assert.Equal("Druck Duese", teds.GetProperty(TedsDll.eTedsProperties.MDEF_Ucc));
		double val, min, max;
		string unit;
		Assert.Equal("12", teds.GetProperty(TedsDll.eTedsProperties.MDEF_OutputUnit, out val, out min, out max, out unit));
		Assert.Equal(teds.GetUnitFromId(12), unit);
	}

	[Fact]
	public void TedsDll_ReportsOverRange()
	{
		TedsDll teds = NewTeds();

		Assert.Equal(-44, teds.GetTemplateID(TedsDll.eManufacturerIDs.SELDAVIK, TedsDll.eTemplateIDs.SELDAVIK_Signal_Conditioning));
		Assert.False(teds.SetSELDAVIKSignalConditioningLPFreq(1000));
		TedsDllSupportException ex = Assert.Throws<TedsDllSupportException>(() => teds.SetSELDAVIKChannelName(new string('x', 40)));
		Assert.Equal(-44, ex.ErrorCode);
	}

	[Fact]
	public void ConvertValue_ConvertsBetweenTheDeviceLibrarysUnits()
	{
		// joined as the main window joins the sensor database's converter when it loads the add-in
		XDevices.GetUnitConversionParameters = new TedsConverter().GetUnitConversionParameters;
		try
		{
			Assert.Equal(1500, XDevices.ConvertValue((int)ePhysicalUnits.V, (int)ePhysicalUnits.mV, 1.5));
			Assert.Equal(2000, XDevices.ConvertValue((int)ePhysicalUnits.kN, (int)ePhysicalUnits.N, 2));
		}
		finally
		{
			XDevices.GetUnitConversionParameters = null;
		}
	}

	[Theory]
	[InlineData("SV10", eSensorTypes.Voltage)]
	[InlineData("SPT100", eSensorTypes.Pt)]
	public void SensorDatabaseAddIn_WritesAShippedSensorIntoATedsImage_AndReadsItBack(string sensorID, eSensorTypes type)
	{
		// the maker's database as the add-in reads it into its tree, and the sensor as selecting its node reads it
		string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SELDAVIKSensorDatabase.sdb");
		var database = new TreeNode { Name = "SELDAVIKSensorDatabaseRootNode", Tag = new DatabaseUtils.InfoTag(connectionString, "0", DatabaseUtils.InfoTag.NodeTypes.GroupEntry, false, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null) };
		DatabaseUtils.BuildTreeview(0, database, connectionString, false, "PositionIndex");
		IEnumerable<TreeNode> Nodes(TreeNode node) => node.Nodes.Cast<TreeNode>().SelectMany(n => Nodes(n).Prepend(n));
		Sensor sensor = DatabaseUtils.ReadSensor(Nodes(database).First(n => ((DatabaseUtils.InfoTag)n.Tag).Key == sensorID));

		using (var errorBox = new Timer { Interval = 500 })
		{
			// the converter (and the form, for a database of its settings that is gone) shows its errors in a message box
			// before it goes on: closing it lets a failure end the test
			errorBox.Tick += (s, e) => Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
			errorBox.Start();
			using (var form = new frmSensorDatabase())
			{
				// as the channels tab's Write TEDS and Read TEDS call the add-in
				var sensorDB = (IAppAddInSensorDB)form;
				byte[] image = sensorDB.GetBinaryTedsImage("1400000012345678", sensor, "Rig 1");
				var read = (Sensor)sensorDB.GetSensorFromBinaryTedsImage(image, "1400000012345678");

				Assert.Equal(type, read.SensorType.ActiveType);
				Assert.Equal(sensor.Identification.TypeName, read.Identification.TypeName);
				Assert.Equal("Rig 1", read.Identification.SensorName);
				Assert.Equal(sensor.PhysicalUnit, read.PhysicalUnit);
			}
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TedsConverter_UpdatingAnImageWithTheUnknownFilterCharacteristic_ClearsTheLowpassFilter(bool isThroughTheStoredImage)
	{
		var teds = new SELDAVIK.TEDS.Teds();
		var parameters = new SELDAVIK.TEDS.SensorParameters();
		parameters.SignalConditioning.SignalConditioningUsage = SELDAVIK.TEDS.eSignalConditioningUsage.LowpassFilterConfigured;
		parameters.SignalConditioning.LowpassFilterCharact = eFilterCharacteristics.Bessel.ToString().ToUpperInvariant();
		parameters.SignalConditioning.LowpassFilterFreq = 100;
		byte[] image = teds.ConvertToBinaryTeds(parameters);
		var converter = new TedsConverter();

		// the filter switched off, as a caller passes the device's filter characteristic by its name
		string filter = eFilterCharacteristics.unknown.ToString();
		image = isThroughTheStoredImage ? converter.UpdateBinaryTedsImage("1400000012345678", image, filter, 0, double.NaN)
		                                : converter.UpdateBinaryTedsImage("1400000012345678", image, "Rig 1", "V", filter, 0, double.NaN);

		SELDAVIK.TEDS.SignalConditioning read = teds.ConvertFromBinaryTeds(image, "1400000012345678").SignalConditioning;
		Assert.Equal(SELDAVIK.TEDS.eSignalConditioningUsage.None, read.SignalConditioningUsage & SELDAVIK.TEDS.eSignalConditioningUsage.LowpassFilterConfigured);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TedsHelper_EditTeds_ReadsAndUnlessReadOnlyWritesBack(bool isReadOnly)
	{
		byte[] sheet = { 0x31, 0x00, 0x07, 0x42 };
		byte[] written = null;
		int reads = 0;
		TedsHelper helper = new TedsHelper();
		helper.ReadTeds = () => { reads++; return sheet; };
		helper.WriteTeds = b => written = b;

		helper.EditTeds("TID-0815", string.Empty, string.Empty, isReadOnly);

		Assert.Equal(1, reads);
		Assert.Equal(isReadOnly ? null : sheet, written);
	}

	[Fact]
	public void Xpdf_CreatePdf_WritesPdfHoldingTheText()
	{
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
		string xslt = "<?xml version=\"1.0\"?><xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">"
			+ "<xsl:template match=\"/\">Module: <xsl:value-of select=\"//Name\"/></xsl:template></xsl:stylesheet>";
		try
		{
			XPDF.CreatePdf("<?xml version=\"1.0\" encoding=\"utf-8\"?><overview><device><Name>MX840B (Werk 3)</Name></device></overview>", xslt, file, false);

			string pdf = File.ReadAllText(file, Encoding.ASCII);
			Assert.StartsWith("%PDF-", pdf);
			Assert.Contains(@"(Module: MX840B \(Werk 3\))", pdf);
			Assert.Throws<XpdfException>(() => XPDF.CreatePdf("<?xml version=\"1.0\"?><a><b></a>", file, false));
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void Xpdf_CreatePdfFromZip_KeepsUmlautsAcrossTheReadBlocks()
	{
		// an .xml entry of a device's zip (UTF-8 with byte order mark), a run of "ü" across its 4096-byte read blocks
		string head = "<?xml version=\"1.0\" encoding=\"utf-8\"?><overview><Name>";
		string text = (head.Length % 2 == 1 ? "x" : "") + new string('ü', 3000); // the first "ü" at an odd byte, after the 3-byte mark
		byte[] xml = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(head + text + "</Name></overview>")).ToArray();
		byte[] zip;
		using (var stream = new MemoryStream())
		{
			using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(stream) { IsStreamOwner = false })
			{
				archive.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("report.xml"));
				archive.Write(xml, 0, xml.Length);
			}
			zip = stream.ToArray();
		}
		string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		try
		{
			string file = Assert.Single(XPDF.CreatePdfFromZip(zip, folder, false));

			string pdf = File.ReadAllText(file, Encoding.ASCII);
			Assert.Equal(3000, Regex.Matches(pdf, @"\\374").Count);
		}
		finally
		{
			Directory.Delete(folder, true);
		}
	}
}
