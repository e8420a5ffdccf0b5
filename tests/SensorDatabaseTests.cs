/*
 * Exercises the user sensor database through DatabaseUtils and CanDatabaseUtils, against a copy of
 * the template file in a fresh folder per test. Each change goes through a tree node whose InfoTag
 * carries the connection string, the key and the sensor. ReadTree then rebuilds the tree from the
 * file, so assertions after it see only what was stored. Other tests parse small .dbc files into
 * CAN messages and signals, and the last one starts the add-in form with its settings pointed at
 * the new database.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.DeviceComponents;
using SELDAVIK.SensorDatabase;
using Xunit;

namespace Tests
{
	/// <summary>
	/// 004 sensor database: a user database made from the template, its groups and sensors, the
	/// search, the .dbc parser, and the add-in start of the form.
	/// </summary>
	public class SensorDatabaseTests : IDisposable
	{
		/// <summary>
		/// The file path is appended to this prefix; the form test strips it off again to hand the
		/// settings the bare path.
		/// </summary>
		private const string c_ConnectionWithoutPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
		private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "sdbtests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// ReadTree clears and refills this one view on every call; it is disposed with the test.
		/// </summary>
		private readonly TreeView m_TreeView = new TreeView { ImageList = new ImageList() };

		public SensorDatabaseTests()
		{
			Directory.CreateDirectory(m_Folder);
		}

		public void Dispose()
		{
			m_TreeView.Dispose();
			Directory.Delete(m_Folder, true);
		}

		/// <summary>
		/// A new user database as btnNewDatabase_Click makes it: a copy of the English template,
		/// brought to the current format and read into the tree under a database node.
		/// </summary>
		private TreeNode NewDatabase(out string connectionString)
		{
			string filePath = Path.Combine(m_Folder, "Sensors.sdb");
			// The template is read from beside the test assembly, and copying it leaves the
			// template itself unchanged for other tests.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserSensorDatabase_E.sdb"), filePath);
			connectionString = c_ConnectionWithoutPath + filePath;
			DatabaseUtils.AssertDatabaseCompatibility(connectionString);
			return ReadTree(connectionString);
		}

		private TreeNode ReadTree(string connectionString)
		{
			m_TreeView.Nodes.Clear();
			// The database node's tag marks it as the group entry with key "0", the root
			// BuildTreeview reads below. Its Sensor is null, since a group holds none.
			var databasesNode = new TreeNode { Name = "UserSensorDatabasesRootNode" };
			var databaseNode = new TreeNode
			{
				Name = "UserSensorDatabaseRootNode",
				Tag = new DatabaseUtils.InfoTag(connectionString, "0", DatabaseUtils.InfoTag.NodeTypes.GroupEntry, true,
				                                DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null)
			};
			m_TreeView.Nodes.Add(databasesNode);
			databasesNode.Nodes.Add(databaseNode);
			DatabaseUtils.BuildTreeview(0, databaseNode, connectionString, true, "PositionIndex");
			return databaseNode;
		}

		private static TreeNode AddGroup(TreeNode parent, string name)
		{
			// The node is attached before AddGroup is called, so AddGroup gets it already in place
			// under its parent group.
			var node = new TreeNode(name);
			parent.Nodes.Add(node);
			DatabaseUtils.AddGroup(node);
			return node;
		}

		/// <summary>As btnAddSensor_Click adds a voltage sensor.</summary>
		private static TreeNode AddVoltageSensor(TreeNode group, string name)
		{
			// The tag's Key is the sensor ID from GetUniqueTID, which tests read back as the
			// sensor's TID. The connection string is taken from the group's tag, so the group must
			// carry one.
			var sensor = new Sensor();
			sensor.SensorType.ActiveType = eSensorTypes.Voltage;
			sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
			sensor.ScalingType.ZeroSpan.ElectricalSpan = 10;
			sensor.Identification = new Identification { SensorID = DatabaseUtils.GetUniqueTID(), SensorName = name };
			var node = new TreeNode(name)
			{
				Tag = new DatabaseUtils.InfoTag(((DatabaseUtils.InfoTag)group.Tag).ConnectionString, sensor.Identification.SensorID,
				                                DatabaseUtils.InfoTag.NodeTypes.SensorEntry, true, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, sensor)
			};
			group.Nodes.Add(node);
			DatabaseUtils.AddSensor(node);
			return node;
		}

		private static TreeNode Find(TreeNode root, string text)
		{
			// Depth-first, pre-order search on Text that returns the first match or null; a nested
			// Find on a null result throws.
			foreach (TreeNode node in root.Nodes)
			{
				if (node.Text == text)
					return node;
				TreeNode found = Find(node, text);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void NewDatabaseFromTheTemplateHoldsOnlyItsTopGroup()
		{
			TreeNode database = NewDatabase(out _);

			// The template's only content is one top group with nothing under it, and after
			// AssertDatabaseCompatibility the file reports the current VERSION.
			TreeNode topGroup = Assert.Single(database.Nodes.Cast<TreeNode>());
			Assert.Empty(topGroup.Nodes);
			Assert.Equal(DatabaseUtils.VERSION, DatabaseUtils.GetDatabaseVersion(((DatabaseUtils.InfoTag)database.Tag).ConnectionString));
		}

		[Fact]
		public void GroupsAreStoredNestedAndDeletedWithTheirSensors()
		{
			TreeNode database = NewDatabase(out string connectionString);
			TreeNode outer = AddGroup(database.Nodes[0], "Outer");
			TreeNode inner = AddGroup(outer, "Inner");
			// The sensor's key is kept so that, after the delete, the test can check its record
			// went with the group.
			string tid = ((DatabaseUtils.InfoTag)AddVoltageSensor(inner, "Inside").Tag).Key;

			database = ReadTree(connectionString);
			Assert.NotNull(Find(Find(database, "Outer"), "Inner"));

			// Deleting Outer removes Inner below it and the sensor inside Inner: a fresh tag with
			// the old key reads back null.
			DatabaseUtils.DeleteGroup(Find(database, "Outer"));
			database = ReadTree(connectionString);
			Assert.Null(Find(database, "Outer"));
			Assert.Null(Find(database, "Inner"));
			var tag = new DatabaseUtils.InfoTag(connectionString, tid, DatabaseUtils.InfoTag.NodeTypes.SensorEntry, true,
			                                    DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null);
			Assert.Null(DatabaseUtils.ReadSensor(new TreeNode { Tag = tag }));
		}

		[Fact]
		public void SensorsAreAddedEditedAndDeleted()
		{
			TreeNode database = NewDatabase(out string connectionString);
			AddVoltageSensor(database.Nodes[0], "Pressure in");

			database = ReadTree(connectionString);
			TreeNode node = Find(database, "Pressure in");
			Sensor sensor = DatabaseUtils.ReadSensor(node);
			Assert.Equal(eSensorTypes.Voltage, sensor.SensorType.ActiveType);
			Assert.Equal(10.0, sensor.ScalingType.ZeroSpan.ElectricalSpan);

			// The sensor read from the node is changed in place, and ModifySensor stores it
			// through the same node. The rename shows after a fresh ReadTree, found under the new
			// name.
			sensor.Identification.SensorName = "Pressure out";
			sensor.ScalingType.ZeroSpan.PhysicalSpan = 250;
			DatabaseUtils.ModifySensor(node);
			database = ReadTree(connectionString);
			node = Find(database, "Pressure out");
			Assert.Equal(250.0, DatabaseUtils.ReadSensor(node).ScalingType.ZeroSpan.PhysicalSpan);

			DatabaseUtils.DeleteSensor(node);
			// After the delete, the top group has no children left in the file.
			Assert.Empty(ReadTree(connectionString).Nodes[0].Nodes);
		}

		[Fact]
		public void ElectricalUnitIsReadBackAndKeptByAnEditOfAnotherProperty()
		{
			// As the grid saves an edit (ModifySensor) and shows the sensor read back (ReadSensor).
			TreeNode database = NewDatabase(out string connectionString);
			TreeNode node = AddVoltageSensor(database.Nodes[0], "Bridge out");
			DatabaseUtils.ReadSensor(node).SensorType.ElectricalUnit = ePhysicalUnits.mV;
			DatabaseUtils.ModifySensor(node);
			// The second edit changes only the comment and must leave the mV unit stored by the
			// first.
			DatabaseUtils.ReadSensor(node).Identification.Comment = "checked";
			DatabaseUtils.ModifySensor(node);

			Assert.Equal(ePhysicalUnits.mV, DatabaseUtils.ReadSensor(Find(ReadTree(connectionString), "Bridge out")).SensorType.ElectricalUnit);
		}

		[Fact]
		public void PhysicalUnitUserChosenOnASensorAndACanSignalStaysAndTakesItsText()
		{
			TreeNode database = NewDatabase(out string connectionString);
			TreeNode sensorNode = AddVoltageSensor(database.Nodes[0], "Force");
			// The sensor gets newtons first, then a CAN signal is added beside it with the CAN
			// sensor type. Both are then switched to UserUnit and stored.
			DatabaseUtils.ReadSensor(sensorNode).PhysicalUnit = ePhysicalUnits.N;
			DatabaseUtils.ModifySensor(sensorNode);
			var signalNode = new TreeNode("Speed")
			{
				Tag = new DatabaseUtils.InfoTag(connectionString, DatabaseUtils.GetUniqueTID(), DatabaseUtils.InfoTag.NodeTypes.SensorEntry, true,
				                                DatabaseUtils.InfoTag.SensorTypes.CAN, new CanSensor { SignalName = "Speed", PhysicalUnit = ePhysicalUnits.N })
			};
			database.Nodes[0].Nodes.Add(signalNode);
			DatabaseUtils.AddSensor(signalNode);

			DatabaseUtils.ReadSensor(sensorNode).PhysicalUnit = ePhysicalUnits.UserUnit;
			DatabaseUtils.ModifySensor(sensorNode);
			CanDatabaseUtils.ReadCanSensor(signalNode).PhysicalUnit = ePhysicalUnits.UserUnit;
			DatabaseUtils.ModifySensor(signalNode);
			// A CAN node is read with ReadCanSensor but stored with the same ModifySensor as any
			// other sensor.
			Assert.Equal(ePhysicalUnits.UserUnit, CanDatabaseUtils.ReadCanSensor(signalNode).PhysicalUnit);
			Sensor sensor = DatabaseUtils.ReadSensor(sensorNode);
			Assert.Equal(ePhysicalUnits.UserUnit, sensor.PhysicalUnit);
			// With UserUnit chosen, the unit text kgf is stored in PhysicalUnitUser and read back
			// from the file.
			sensor.PhysicalUnitUser = "kgf";
			DatabaseUtils.ModifySensor(sensorNode);

			Assert.Equal("kgf", DatabaseUtils.ReadSensor(Find(ReadTree(connectionString), "Force")).PhysicalUnitUser);
		}

		[Fact]
		public void CrankshaftCounterWithInterpolationAndAPolynomialWithAGapIsStoredAndReadBack()
		{
			// As btnAddSensor_Click adds a sensor: y = 1 + 0.5 x^2 (no x^1 term), interpolation on.
			TreeNode database = NewDatabase(out string connectionString);
			var sensor = new Sensor();
			sensor.SensorType.ActiveType = eSensorTypes.CrankshaftWheelCounter;
			sensor.SensorType.CrankshaftWheelCounter.SpecialParameters.InterpolationEnabled = eActive.active;
			sensor.ScalingType.ActiveType = eScalingTypes.Polynom;
			// One segment with two used coefficients: a[0] = 1 at its default exponent, and a[1] =
			// 0.5 at exponent 2.
			sensor.ScalingType.Polynom.NumberOfUsedSegments = 1;
			sensor.ScalingType.Polynom.Segments[0].NumberOfUsedCoefficients = 2;
			sensor.ScalingType.Polynom.Segments[0].a[0].Factor = 1;
			sensor.ScalingType.Polynom.Segments[0].a[1].Factor = 0.5;
			sensor.ScalingType.Polynom.Segments[0].a[1].Exponent = 2;
			sensor.Identification = new Identification { SensorID = DatabaseUtils.GetUniqueTID(), SensorName = "Crank" };
			var node = new TreeNode("Crank")
			{
				Tag = new DatabaseUtils.InfoTag(connectionString, sensor.Identification.SensorID, DatabaseUtils.InfoTag.NodeTypes.SensorEntry,
				                                true, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, sensor)
			};
			database.Nodes[0].Nodes.Add(node);
			DatabaseUtils.AddSensor(node);

			Sensor stored = DatabaseUtils.ReadSensor(Find(ReadTree(connectionString), "Crank"));
			Assert.Equal(eActive.active, stored.SensorType.CrankshaftWheelCounter.SpecialParameters.InterpolationEnabled);
			Polynom.Segment segment = stored.ScalingType.Polynom.Segments[0];
			// Coefficients come back placed by exponent. The x^2 term moves to index 2, the
			// missing x^1 term reads 0, and the count of used coefficients grows from 2 to 3.
			Assert.Equal(3, segment.NumberOfUsedCoefficients);
			Assert.Equal(new[] { 1.0, 0.0, 0.5 }, segment.a.Take(3).Select(c => c.Factor));
		}

		[Fact]
		public void SearchFindsOneSensorByDescriptionOrTidAndNoneForOtherText()
		{
			TreeNode database = NewDatabase(out _);
			AddVoltageSensor(database.Nodes[0], "Wheel force");
			string tid = ((DatabaseUtils.InfoTag)AddVoltageSensor(database.Nodes[0], "Axle load").Tag).Key;
			var results = new TreeNode();
			bool stop = false;

			// The search matches on name or TID, and stop stays false so it runs to the end. The
			// same results node is reused and holds exactly one hit each time, so each search
			// replaces the earlier results.
			DatabaseUtils.SearchForSensorsNEW(results, database, "force", ref stop);
			Assert.Equal("Wheel force", Assert.Single(results.Nodes.Cast<TreeNode>()).Text);

			DatabaseUtils.SearchForSensorsNEW(results, database, tid, ref stop);
			Assert.Equal("Axle load", Assert.Single(results.Nodes.Cast<TreeNode>()).Text);

			// Text that matches no name or TID leaves the results empty.
			DatabaseUtils.SearchForSensorsNEW(results, database, "no such sensor", ref stop);
			Assert.Empty(results.Nodes);
		}

		[Fact]
		public void SensorSavedWithAnEmptyNameKeepsItsRecordWithAnEmptyName()
		{
			// As after a label edit to "": the name is stored empty, the record stays.
			TreeNode database = NewDatabase(out string connectionString);
			TreeNode node = AddVoltageSensor(database.Nodes[0], "Named");
			((DatabaseUtils.InfoTag)node.Tag).Sensor.Identification.SensorName = string.Empty;
			DatabaseUtils.ModifySensor(node);

			TreeNode stored = Assert.Single(ReadTree(connectionString).Nodes[0].Nodes.Cast<TreeNode>());
			Assert.Equal(string.Empty, stored.Text);
			Assert.Equal(string.Empty, DatabaseUtils.ReadSensor(stored).Identification.SensorName);
		}

		[Fact]
		public void DbcFileIsParsedIntoMessagesAndSignals()
		{
			string dbcPath = Path.Combine(m_Folder, "car.dbc");
			// The lines follow .dbc syntax. BO_ gives a message's identifier, name and length; SG_
			// gives a signal's start bit|length, @1 or @0 for Intel or Motorola order, + or - for
			// unsigned or signed, (factor,offset), [min|max], unit and receiver. The last signal
			// line has no valid layout.
			File.WriteAllLines(dbcPath, new[]
			{
				"VERSION \"\"",
				"BO_ 256 Engine: 8 ECU",
				" SG_ EngineSpeed : 0|16@1+ (0.25,0) [0|16383.75] \"rpm\" Dash",
				" SG_ Temperature : 23|8@0- (1,-40) [-40|215] \"degC\" Dash",
				"BO_ 2566848512 Mux: 8 ECU",
				" SG_ Value1 m1 : 8|16@1+ (0.1,0) [0|6553.5] \"V\" Dash",
				" SG_ Selector M : 0|2@1+ (1,0) [0|3] \"\" Dash",
				" SG_ Broken : x|y",
			});
			var database = new TreeNode();

			// The bad line is reported in errors, yet the file still counts as parsed, with 2
			// messages and the other 4 signals.
			Assert.True(CanDatabaseUtils.ParseDbcFileToTreeCollection(dbcPath, database, null, 0, 0, out string errors));

			Assert.Contains("Broken", errors);
			Assert.Equal(2, database.Nodes["CANMessages"].Nodes.Count);
			CanSensor[] signals = database.Nodes["CANSignals"].Nodes.Cast<TreeNode>().Select(CanDatabaseUtils.ReadCanSensor).ToArray();
			Assert.Equal(4, signals.Length);
			CanSensor temperature = signals.Single(s => s.SignalName == "Temperature");
			Assert.Equal(256u, temperature.Identifier);
			// Temperature's @0- becomes Motorola order and a signed raw value, and its offset of
			// -40 comes from (1,-40).
			Assert.Equal(eBitSequence.Motorola, temperature.BitSequence);
			Assert.Equal(eRawValueFormat.Signed32, temperature.RawValueFormat);
			Assert.Equal(-40.0, temperature.ScalingOffset);
			CanSensor value1 = signals.Single(s => s.SignalName == "Value1");
			// The second message's identifier has its top bit set, which in .dbc marks an extended
			// frame. It is stored without that bit and the frame is marked extended.
			Assert.Equal(0x18FF0000u, value1.Identifier);
			Assert.Equal(eExtendedFrame.Extended, value1.ExtendedFrame);
			// m1 makes Value1 a multiplexed signal with mode value 1; the mode length of 2 is the
			// bit length of the M selector, 0|2.
			Assert.Equal(eSignalType.Multiplexed, value1.SignalType);
			Assert.Equal(1L, value1.ModeValue);
			Assert.Equal(2u, value1.ModeLength);

			var results = new TreeNode();
			bool stop = false;
			// The CAN search ignores case: "speed" finds EngineSpeed and nothing else.
			CanDatabaseUtils.SearchForSensorsWithinCANDB(results, database, "speed", ref stop);
			Assert.Equal("EngineSpeed", Assert.Single(results.Nodes.Cast<TreeNode>()).Text);
		}

		[Fact]
		public void NewThermocoupleAndPastedDbcSignalReadBackWithTypeAndUnit()
		{
			// The thermocouple as btnAddSensor_Click adds it (no type chosen), the .dbc signal as
			// the paste stores it in the user database.
			TreeNode database = NewDatabase(out string connectionString);
			// No thermocouple type is chosen, yet the sensor reads back as type K with an
			// electrical range up to 1300.
			var thermocouple = new Sensor { PhysicalUnit = ePhysicalUnits.Deg_C };
			thermocouple.SensorType.ActiveType = eSensorTypes.ThermoCouple;
			thermocouple.Identification = new Identification { SensorID = DatabaseUtils.GetUniqueTID(), SensorName = "Exhaust" };
			var tcNode = new TreeNode("Exhaust")
			{
				Tag = new DatabaseUtils.InfoTag(connectionString, thermocouple.Identification.SensorID, DatabaseUtils.InfoTag.NodeTypes.SensorEntry,
				                                true, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, thermocouple)
			};
			database.Nodes[0].Nodes.Add(tcNode);
			DatabaseUtils.AddSensor(tcNode);
			string dbcPath = Path.Combine(m_Folder, "car.dbc");
			File.WriteAllLines(dbcPath, new[] { "BO_ 256 Vehicle: 8 ECU", " SG_ Speed : 0|16@1+ (0.01,0) [0|655.35] \"km/h\" Dash" });
			var canDatabase = new TreeNode();
			CanDatabaseUtils.ParseDbcFileToTreeCollection(dbcPath, canDatabase, null, 0, 0, out _);
			// The parsed signal is cloned, so the user database stores its own object, apart from
			// the one in the parsed tree.
			var signal = (CanSensor)CanDatabaseUtils.ReadCanSensor(canDatabase.Nodes["CANSignals"].Nodes[0]).Clone();
			var signalNode = new TreeNode("Speed")
			{
				Tag = new DatabaseUtils.InfoTag(connectionString, DatabaseUtils.GetUniqueTID(), DatabaseUtils.InfoTag.NodeTypes.SensorEntry,
				                                true, DatabaseUtils.InfoTag.SensorTypes.CAN, signal)
			};
			database.Nodes[0].Nodes.Add(signalNode);
			DatabaseUtils.AddSensor(signalNode);

			database = ReadTree(connectionString);
			Sensor storedThermocouple = DatabaseUtils.ReadSensor(Find(database, "Exhaust"));
			Assert.Equal(eThermoCoupleTypes.eTCType_K, storedThermocouple.SensorType.ThermoCouple.ThermoCoupleType);
			Assert.Equal(1300.0, storedThermocouple.SensorType.ThermoCouple.ElectricalRange.Max);
			Assert.Equal(ePhysicalUnits.Deg_C, storedThermocouple.PhysicalUnit);
			CanSensor storedSignal = CanDatabaseUtils.ReadCanSensor(Find(database, "Speed"));
			Assert.Equal(ePhysicalUnits.UserUnit, storedSignal.PhysicalUnit);
			// The .dbc unit km/h is stored as UserUnit, with its text kept in PhysicalUnitUser.
			Assert.Equal("km/h", storedSignal.PhysicalUnitUser);
		}

		[Fact]
		public void FileWithoutMessagesIsNoCanDatabase()
		{
			string path = Path.Combine(m_Folder, "empty.dbc");
			File.WriteAllText(path, "VERSION \"\"\n");

			// A file without any BO_ message is not taken as a CAN database.
			Assert.False(CanDatabaseUtils.ParseDbcFileToTreeCollection(path, new TreeNode(), null, 0, 0, out _));
		}

		[Fact]
		public void FormReopensTheDatabaseOfItsSettingsAndSetSensorAddsTheSensor()
		{
			// The host's SetSensor of a sensor the database lacks adds it through the add-voltage
			// button (its Tag comes from the form's resources) into the selected group.
			TreeNode database = NewDatabase(out string connectionString);
			AddGroup(database.Nodes[0], "Rig");
			// The add-in form reads its settings at start, so they are set first, through
			// Properties.Settings.Default reached by reflection. The form gets no upgrade, the new
			// database as its only open user database, and no CAN databases, recent files or last
			// selected node.
			var settings = (System.Configuration.ApplicationSettingsBase)typeof(frmSensorDatabase).Assembly
				.GetType("SELDAVIK.SensorDatabase.Properties.Settings").GetProperty("Default").GetValue(null);
			settings["CallUpgrade"] = false;
			settings["OpenUserSensorDataBases"] = connectionString.Substring(c_ConnectionWithoutPath.Length);
			settings["OpenCANDataBases"] = settings["RecentFiles"] = settings["FullPathOfLastSelectedNode"] = string.Empty;

			using (var form = new frmSensorDatabase())
			{
				var sensorDatabase = (IAppAddInSensorDB)form;
				// SetSensor adds a new sensor into the group selected in the form's tree, here
				// Rig.
				sensorDatabase.SensorTreeView.SelectedNode = Find(sensorDatabase.SensorTreeView.Nodes[0], "Rig");
				var sensor = new Sensor { Identification = new Identification { SensorID = "4711", SensorName = "Rig force" } };
				sensor.SensorType.ActiveType = eSensorTypes.Voltage;
				sensorDatabase.SetSensor(sensor);

				// Sensor 4711 was not in the database, so SetSensor added it and GetSensor finds
				// it by that ID. The ReadTree after the form closes shows it stored under Rig.
				Assert.Equal("Rig force", ((Sensor)sensorDatabase.GetSensor("4711")).Identification.SensorName);
			}
			Assert.NotNull(Find(Find(ReadTree(connectionString), "Rig"), "Rig force"));
		}
	}
}
