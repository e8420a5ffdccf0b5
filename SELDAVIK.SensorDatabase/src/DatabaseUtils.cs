/*
 * Maps a sensor database reached through OLE DB onto a Windows Forms tree and onto the sensor
 * objects of the device library. BuildTreeview and SearchForSensorsNEW create nodes whose InfoTag
 * holds the connection string and a key, which is the GroupIndex for groups and the TID for
 * sensors, but no sensor object yet. ConvertDBFieldsToSensorObject later reads one SenPara row
 * into a Sensor or CanSensor. CreateDBCommand turns such an object back into an INSERT or UPDATE
 * that uses the same column codes. Shared static state holds the hidden-group SQL filter, a
 * unit-text cache and a reflection cache. AssertDatabaseCompatibility brings older tables up to
 * the expected columns.
 */
using SELDAVIK.DeviceComponents;
using SELDAVIK.Modules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Math = System.Math;

namespace SELDAVIK.SensorDatabase
{
	/// <summary>
	/// All members are static, so the caches and the group filter below are shared by every tree
	/// and every connection string in the process.
	/// </summary>
	public static class DatabaseUtils
	{
		/// <summary>
		/// Version stamp of the expected schema. AssertDatabaseCompatibility writes it into the
		/// About table when the stored stamp is older. GetDatabaseVersion returns it when the
		/// stored stamp cannot be read, so an unreadable database counts as current and every
		/// migration is skipped.
		/// </summary>
		public const string VERSION = "20210907";
		/// <summary>
		/// SQL condition listing the groups hidden from the tree and from searches, used as NOT (…)
		/// in WHERE clauses. Only BuildTreeview sets it, when it starts at the node named
		/// SELDAVIKSensorDatabaseRootNode. A search on that root therefore depends on a tree having
		/// been built first, and a later build from such a root replaces the filter for all
		/// callers.
		/// </summary>
		private static string m_HiddenSeldavikGroupIDsFilter = string.Empty;
		/// <summary>
		/// Gives the localized text of a unit enum value; GetPhysicalUnitString falls back to it
		/// when the cache has no key for that value.
		/// </summary>
		private static readonly SELDAVIK.DeviceComponents.LocalizedEnumConverter<ePhysicalUnits> m_LocalizedUnitConverter =
			new SELDAVIK.DeviceComponents.LocalizedEnumConverter<ePhysicalUnits>();

		/// <summary>
		/// Caches, per runtime type, the non-public ElecRange field that SetElectricalRange writes
		/// through reflection when the object exposes no ElectricalRange. Types without such a
		/// field are never added, so the field search for them repeats on every call.
		/// </summary>
		private static readonly Dictionary<Type, FieldInfo> m_ElecRangeFieldInfos =
			new Dictionary<Type, FieldInfo>();

		/// <summary>
		/// Two-way cache between a unit text as stored in the database and the enum value.
		/// GetPhysicalUnit adds keys from database text that names a unit other than none.
		/// GetPhysicalUnitString adds keys from localized names. One enum value can therefore have
		/// several keys, and the reverse lookup returns whichever key was added first.
		/// </summary>
		private static readonly Dictionary<string, ePhysicalUnits> m_PhysicalUnitsStorage =
			new Dictionary<string, ePhysicalUnits>();

		/// <summary>
		/// Fallback electrical range per thermocouple type. The static constructor fills it, and
		/// GetThermocoupleRange reads it when the stored ElecRangeMin and ElecRangeMax do not form
		/// a valid range.
		/// </summary>
		private static readonly Dictionary<eThermoCoupleTypes, (double elecRangeMin, double elecRangeMax )>
			m_ThermocoupleElecRanges =
				new Dictionary<eThermoCoupleTypes, (double elecRangeMin, double elecRangeMax )>();

		/// <summary>
		/// Chooses the statement CreateDBCommand builds. Only Insert and Update produce text; any
		/// other value leaves the builder empty, so an empty string comes back.
		/// </summary>
		private enum DBCommands
		{
			Insert,
			Update,
			Delete
		} //DBCommands

		/// <summary>
		/// Per-node payload kept in TreeNode.Tag. Nodes built from the database carry a null Sensor
		/// and a null CanSensor. ConvertDBFieldsToSensorObject fills one of them on demand.
		/// InfoTags and SensorList are filled only by ReadAllSensorsOfGroupNode, and only on group
		/// nodes.
		/// </summary>
		public class InfoTag
		{
			/// <summary>
			/// An empty or null connection string turns ConvertDBFieldsToSensorObject into a no-op
			/// for this tag.
			/// </summary>
			public string ConnectionString;
			/// <summary>
			/// Text, not a number: the GroupIndex digits for groups and the TID for sensors.
			/// DeleteGroup, ModifyGroup and AddGroup place it unquoted in SQL, DeleteSensor and
			/// AddSensor escape it as quoted text, and AddSensor parses a parent's key with
			/// int.Parse.
			/// </summary>
			public string Key;
			public NodeTypes NodeType;
			/// <summary>
			/// Set by the constructors and refined by ConvertDBFieldsToSensorObject. AddSensor,
			/// ModifySensor and CreateDBCommand branch on the value CAN, and AddSensor also uses
			/// its name as the icon key.
			/// </summary>
			public SensorTypes SensorType;
			public List<DatabaseUtils.InfoTag> InfoTags;
			/// <summary>
			/// Holds the Sensor or CanSensor objects, in the same order as InfoTags.
			/// </summary>
			public List<object> SensorList;
			/// <summary>
			/// Passed to every node a build or search creates, and copied from the parent by
			/// AddGroup, so a whole tree shares the editability it was built with.
			/// </summary>
			public bool IsEditable;
			public Sensor Sensor;
			public CanSensor CanSensor;

			/// <summary>
			/// Constructor for ordinary sensors and groups; CanSensor stays null.
			/// </summary>
			public InfoTag(string connectionString, string key, NodeTypes nodeType, bool isEditable,
			               SensorTypes sensorType, Sensor sensor)
			{
				this.ConnectionString = connectionString;
				this.Key = key;
				this.NodeType = nodeType;
				this.IsEditable = isEditable;
				this.SensorType = sensorType;
				this.Sensor = sensor;
			} // constructor

			/// <summary>
			/// Constructor for CAN signal entries; Sensor stays null. ReadAllSensorsOfGroupNode
			/// picks CanSensor when Sensor is null, while AddSensor and CreateDBCommand branch on
			/// SensorType being CAN.
			/// </summary>
			public InfoTag(string connectionString, string key, NodeTypes nodeType, bool isEditable,
			               SensorTypes sensorType, CanSensor canSensor)
			{
				this.ConnectionString = connectionString;
				this.Key = key;
				this.NodeType = nodeType;
				this.IsEditable = isEditable;
				this.CanSensor = canSensor;
				this.SensorType = sensorType;
			} // constructor

			public enum NodeTypes
			{
				SensorEntry,
				GroupEntry
			} //NodeTypes
			/// <summary>
			/// Member names double as ImageList keys. Callers pass ToString() of a member to
			/// FormatSensorNode and IndexOfKey, so renaming a member changes which icon is found,
			/// and a name with no image gives index -1.
			/// </summary>
			public enum SensorTypes
			{
				UNKNOWN,
				FULLBRIDGE,
				INDFULLBRIDGE,
				BRIDGE,
				HALFBRIDGE,
				INDHALFBRIDGE,
				QUARTERBRIDGE,
				QUATERBRIDGE3,
				QUATERBRIDGE4,
				CURRENT,
				FREQUENCY,
				LVDT,
				PULSE,
				PWM,
				STRAINGAGE,
				THERMOCOUPLE,
				PT,
				VOLTAGE,
				POTENTIOMETER,
				COUNTER,
				SSI,
				CAN,
				TEDS,
				RESISTOR,
				IEPE,
				INDFREQUENCY,
				INDCOUNTER,
				INDCRANKSHAFTWHEELFREQUENCY,
				INDCRANKSHAFTWHEELCOUNTER,
				CRANKSHAFTWHEELFREQUENCY,
				CRANKSHAFTWHEELCOUNTER,
				OPTICALSTRAIN,
				OPTICALTEMPERATURE,
				OPTICALACCELERATION,
				OPTICALGENERIC,
				OPTICALWAVELENGTH
			} //SensorTypes
		} //InfoTag

		internal static class IFP
		{
			/// <summary>
			/// Culture-fixed number format with '.' as the decimal separator. It is created with
			/// useUserOverride false, so user changes to the regional settings do not affect it.
			/// Doubles written into SQL or into tilde-separated scale data go through this format,
			/// and so do most values parsed back.
			/// </summary>
			public static NumberFormatInfo Point = new CultureInfo("en-US", false).NumberFormat;
		} //IFP

		/// <summary>
		/// Fills the thermocouple fallback table once per process; a type not listed here makes
		/// GetThermocoupleRange throw.
		/// </summary>
		static DatabaseUtils()
		{
			m_ThermocoupleElecRanges.Clear();
			// These ranges are used only when a thermocouple row has no usable stored range. The
			// Ni18 entry is 0 to 0, and SetElectricalRange keeps that as it is.
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.Ni18, (0.0, 0.0));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_B, (0, 1820));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_C, (0, 2315));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_D, (0, 2400));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_E, (-270, 1000));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_L, (1000, 2300));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_J, (-210, 1200));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_K, (-270, 1300));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_LBII, (-200, 148));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_N, (-270, 1300));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_R, (-50, 1768));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_S, (-50, 1768));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_T, (-270, 400));
			m_ThermocoupleElecRanges.Add(eThermoCoupleTypes.eTCType_U, (-200, 600));
		}

		//***********************************************************************

		public static void BuildTreeview(int parentIndex, TreeNode node, string connectionString, bool isEditable,
		                                 string sortBy)
		{
			// Fills node with the groups whose ParentIndex is parentIndex and adds each group's
			// sensors as leaves, recursing into every group, so a call with 0 on the root node
			// loads the whole tree. The flag is fixed to true. Each subgroup is therefore built,
			// over its own connection, before the sensors of its parent group are read, which puts
			// subgroup nodes ahead of sensor nodes in every group's Nodes.
			bool MULTIPLE_DATAREADERS_PER_CONNECTION = (true);

			// True for the root node and its direct children. The node's own name is tested first,
			// so node.Parent is never read for the node of that name.
			bool fillMainGroups = ((node.Name == "SELDAVIKSensorDatabaseRootNode") ||
			                       (node.Parent.Name == "SELDAVIKSensorDatabaseRootNode"));

			// Only the first call, at the root with parentIndex 0, rebuilds the shared filter; the
			// recursive calls reuse it.
			if (fillMainGroups && (parentIndex == 0))
			{
				// Load our "FilterString" that excludes TEDS and IRIG sensors
				m_HiddenSeldavikGroupIDsFilter = GetHiddenSeldavikGroupIDsFilter(connectionString);
			}

			// Each call opens its own connection and keeps it open while it recurses, so one
			// connection per tree level is open at a time.
			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				connection.Open();
				using (OleDbCommand groupsCommand = connection.CreateCommand())
				{
					// parentIndex 0 selects only the group with GroupIndex 1 as the single top
					// entry. Trace from the root node: the call with 0 adds group 1, then recurses
					// with 1 on a direct child of the root. In that call fillMainGroups is true,
					// so the children of group 1 pass through the NOT filter. Deeper levels use
					// the plain query.
					if (parentIndex == 0)
					{
						groupsCommand.CommandText = @"SELECT * FROM Groups WHERE GroupIndex=1 ORDER BY PositionIndex";
					}
					else
					{
						if (fillMainGroups && (parentIndex == 1))
						{
							groupsCommand.CommandText =
								string.Format(@"SELECT * FROM Groups WHERE NOT {0} AND ParentIndex={1} ORDER BY PositionIndex",
								              m_HiddenSeldavikGroupIDsFilter,
								              parentIndex);
						}
						else
						{
							groupsCommand.CommandText =
								string.Format(@"SELECT * FROM Groups WHERE ParentIndex={0} ORDER BY PositionIndex",
								              parentIndex);
						}
					}
					using (OleDbDataReader groupsReader = groupsCommand.ExecuteReader())
					{
						while (groupsReader.Read())
						{
							string name = GetDBStringValue(groupsReader, "Name");
							int groupIndex = GetDBInt32Value(groupsReader, "GroupIndex");
							TreeNode childNode = new TreeNode(name);
							childNode.Name = childNode.Text;

							// Group tags carry the GroupIndex as text in Key, which the group
							// methods and AddSensor later read back as a number.
							InfoTag infoTag = new InfoTag(connectionString, groupIndex.ToString(),
							                              DatabaseUtils.InfoTag.NodeTypes.GroupEntry,
							                              isEditable, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null);

							childNode.Tag = infoTag;
							// The node is added before FormatGroupNode runs because TreeView is
							// set only once the node hangs under a node that is already in a tree;
							// otherwise the icon index would fall back to -1.
							node.Nodes.Add(childNode);
							FormatGroupNode(childNode);

							// With the flag true, the whole subtree below the new group is built
							// before that group's own sensors are listed.
							if (MULTIPLE_DATAREADERS_PER_CONNECTION)
							{
								BuildTreeview(groupIndex, childNode, connectionString, isEditable, sortBy);
							}

							// This reader is opened on the same connection while groupsReader is
							// still positioned on the current group row, so the provider must
							// allow several open readers on one connection.
							using (OleDbCommand sensorsCommand = connection.CreateCommand())
							{
								// sortBy is inserted as raw SQL text after ORDER BY, so callers
								// must pass a SenPara column expression.
								sensorsCommand.CommandText =
									string.Format(@"SELECT * FROM SenPara WHERE GroupIndex={0} ORDER BY {1}", groupIndex, sortBy);
								using (OleDbDataReader sensorsReader = sensorsCommand.ExecuteReader())
								{
									while (sensorsReader.Read())
									{
										string description = GetDBStringValue(sensorsReader, "Description");
										InfoTag ptag;
										string tid = GetDBStringValue(sensorsReader, "TID");
										// GenericType picks the broad kind, and 100 marks CAN rows
										// throughout this class. SensorType holds the detailed
										// code, and both values feed the icon key.
										int originGenericType = GetDBInt16Value(sensorsReader, "GenericType");
										string imageKey = GetSensorIconKeyFromSensorType(
											GetDBInt16Value(sensorsReader, "SensorType"), originGenericType);

										TreeNode childChildNode = new TreeNode(description);
										childChildNode.Name = childChildNode.Text;

										// CAN rows get a CAN tag so later reads and writes take
										// the CAN branch; neither kind of tag holds a sensor
										// object yet.
										if (originGenericType == 100)
										{
											ptag = new InfoTag(connectionString, tid, DatabaseUtils.InfoTag.NodeTypes.SensorEntry,
											                   isEditable, DatabaseUtils.InfoTag.SensorTypes.CAN, (CanSensor)null);
										}
										else
										{
											ptag = new InfoTag(connectionString, tid, DatabaseUtils.InfoTag.NodeTypes.SensorEntry,
											                   isEditable, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null);
										}

										childChildNode.Tag = ptag;

										// Add all those nodes except TEDS ones !
										if (originGenericType != 32)
										{
											childNode.Nodes.Add(childChildNode);
											FormatSensorNode(childChildNode, imageKey);
										}
									}
								}
							}

							if (!MULTIPLE_DATAREADERS_PER_CONNECTION)
							{
								BuildTreeview(groupIndex, childNode, connectionString, isEditable, sortBy);
							}
						} //while
					}
				}
			}
		}

		//***********************************************************************

		private static string GetHiddenSeldavikGroupIDsFilter(string connectionString)
		{
			// Builds the SQL condition stored in m_HiddenSeldavikGroupIDsFilter from a fixed index
			// 3 plus the GroupIndex of every group directly under group 1 named IRIG or TEDS.
			// Trace: matches 7 and 9 give (GroupIndex IN (3, 7, 9)), which callers negate with
			// NOT. With no matches the result is (GroupIndex IN (3)), so the list is never empty.
			var strbldr = new StringBuilder();
			strbldr.AppendFormat("(GroupIndex IN ({0}", 3);

			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				connection.Open();
				using (OleDbCommand sensorsCommand = connection.CreateCommand())
				{
					sensorsCommand.CommandText = @"SELECT * FROM Groups WHERE ParentIndex=1 AND (Name IN ('IRIG', 'TEDS'))";
					using (OleDbDataReader sensorsReader = sensorsCommand.ExecuteReader())
					{
						while (sensorsReader.Read())
						{
							strbldr.AppendFormat(", {0}", GetDBInt32Value(sensorsReader, "GroupIndex"));
						}
					}
				}
			}
			strbldr.Append("))");
			return strbldr.ToString();
		}

		//***********************************************************************

		public static Sensor ReadSensor(TreeNode selectedNode)
		{
			// Returns null for an untagged node, for a group node and for any exception. Each call
			// reads the row again and replaces the tag's Sensor with a fresh object, so edits made
			// to an earlier returned object are not kept in the tag. A CAN row fills only
			// CanSensor, so the Sensor returned is whatever the tag held before, which is null for
			// tags built by BuildTreeview or SearchForSensorsNEW.
			try
			{
				if (selectedNode.Tag == null)
				{
					return null;
				}

				InfoTag infoTag = (InfoTag)selectedNode.Tag;
				if (infoTag.NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
				{
					return null;
				}

				ConvertDBFieldsToSensorObject(infoTag);

				return infoTag.Sensor;
			}
			catch
			{
				return null;
			}
		}

		//***********************************************************************

		public static void DeleteGroup(TreeNode node)
		{
			// Deletes the row of a sensor node, or deletes a group depth-first: every child,
			// sensor or subgroup, is deleted before the group's own Groups row. Tree nodes are not
			// removed here; the caller has to drop them. Every node in the subtree must carry an
			// InfoTag.
			if (((InfoTag)node.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
			{
				DeleteSensor(node);
			}

			if (((InfoTag)node.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
			{
				for (int i = 0; i < node.Nodes.Count; i++)
				{
					DeleteGroup(node.Nodes[i]);
				}

				using (OleDbConnection connection = new OleDbConnection(((DatabaseUtils.InfoTag)node.Tag).ConnectionString))
				{
					connection.Open();
					using (OleDbCommand command = connection.CreateCommand())
					{
						// Key is the numeric GroupIndex text and goes into the statement unquoted.
						command.CommandText = "DELETE FROM Groups WHERE GroupIndex=" + ((InfoTag)node.Tag).Key;
						command.ExecuteNonQuery();
					}
				}
			}
		}

		//***********************************************************************

		public static void AddGroup(TreeNode node)
		{
			// Writes a new group row for a node the caller has already placed under its parent,
			// then gives the node a group tag. The parent tag supplies the connection, the
			// GroupIndex and the editability. An empty parent key becomes 0, the ParentIndex at
			// which GetFullPath stops walking up.
			int newIndex = 0;
			InfoTag parentTag = (InfoTag)node.Parent.Tag;
			using (OleDbConnection connection = new OleDbConnection(parentTag.ConnectionString))
			{
				connection.Open();
				using (OleDbCommand command = connection.CreateCommand())
				{
					string parentKey = parentTag.Key;
					int index = 0;

					if (string.IsNullOrEmpty(parentKey))
					{
						parentKey = "0";
					}

					// The new position is one past the highest PositionIndex among the siblings.
					// Trace: siblings at 0, 1 and 4 give 5. With no siblings, MAX yields a
					// database null whose text is empty, so the position is 0.
					command.CommandText = "SELECT MAX(PositionIndex) FROM Groups WHERE ParentIndex=" + parentKey;
					using (OleDbDataReader indexReader = command.ExecuteReader())
					{
						string maxIndexString = "0";
						while (indexReader.Read())
						{
							maxIndexString = indexReader.GetValue(0).ToString();
						}

						if (!string.IsNullOrEmpty(maxIndexString))
						{
							index = int.Parse(maxIndexString) + 1;
						}
						else
						{
							index = 0;
						}
					}

					// GroupIndex is counted across the whole table: one more than the current
					// maximum. On an empty table MAX returns a null that fails the cast, so
					// newIndex becomes 0 and then 1.
					command.CommandText = "Select MAX(GroupIndex) FROM Groups";
					using (OleDbDataReader groupIndexReader = command.ExecuteReader())
					{
						while (groupIndexReader.Read())
						{
							try
							{
								newIndex = (int)groupIndexReader.GetValue(0);
							}
							catch
							{
								newIndex = 0;
							}
						}
					}

					newIndex++;
					// All four values are sent as quoted text, the numeric ones included. Only the
					// name is escaped; the other values are numbers computed above or the parent
					// key.
					command.CommandText =
						string.Format(
						              "INSERT INTO Groups (GroupIndex, ParentIndex, PositionIndex, Name) VALUES('{0}','{1}','{2}','{3}')",
						              newIndex, parentKey, index, EscapeSqlString(node.Text));
					command.ExecuteNonQuery();
				}
			}

			InfoTag childTag =
				new InfoTag(parentTag.ConnectionString, newIndex.ToString(), DatabaseUtils.InfoTag.NodeTypes.GroupEntry,
				            parentTag.IsEditable,
				            DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null);
			// The tag is replaced only after the insert has run; if an exception occurs first, the
			// node keeps its old tag.
			node.Tag = childTag;
		}

		//***********************************************************************

		public static void ModifyGroup(TreeNode node)
		{
			// Writes the node's current text as the group name. The GroupIndex in Key selects the
			// row, so children and positions are untouched.
			using (OleDbConnection connection = new OleDbConnection(((DatabaseUtils.InfoTag)node.Tag).ConnectionString))
			{
				connection.Open();
				using (OleDbCommand command = connection.CreateCommand())
				{
					command.CommandText = "UPDATE Groups SET Name='" + EscapeSqlString(node.Text) + "' WHERE GroupIndex=" +
					                      ((DatabaseUtils.InfoTag)node.Tag).Key;
					command.ExecuteNonQuery();
				}
			}
		}

		//***********************************************************************

		public static void DeleteSensor(TreeNode node)
		{
			// Removes every SenPara row whose TID equals the tag key. The tree node stays in place
			// for the caller to remove.
			using (OleDbConnection connection = new OleDbConnection(((DatabaseUtils.InfoTag)node.Tag).ConnectionString))
			{
				connection.Open();
				using (OleDbCommand command = connection.CreateCommand())
				{
					command.CommandText = "DELETE * FROM SenPara WHERE TID='" +
					                      EscapeSqlString(((DatabaseUtils.InfoTag)node.Tag).Key) + "'";
					command.ExecuteNonQuery();
				}
			}
		}

		//***********************************************************************

		public static void AddSensor(TreeNode node)
		{
			// Inserts the sensor held by the tag of a node the caller has already placed in the
			// tree, at the PositionIndex that matches the node's place among its siblings. Every
			// following sibling is first moved one position up, so the new row can take the old
			// position of its next sibling. The parent must be a group node whose Key is its
			// GroupIndex.
			int insertPosition = 0;
			using (OleDbConnection connection = new OleDbConnection(((DatabaseUtils.InfoTag)node.Tag).ConnectionString))
			{
				connection.Open();
				using (OleDbCommand command = connection.CreateCommand())
				{
					// Get positon, where the new sensor should be inserted
					for (int i = node.Index + 1; i < node.Parent.Nodes.Count; i++)
					{
						command.CommandText = "SELECT PositionIndex FROM SenPara WHERE TID='" +
						                      EscapeSqlString(((InfoTag)node.Parent.Nodes[i].Tag).Key) + "'";
						int position = 0;
						using (OleDbDataReader indexReader = command.ExecuteReader())
						{
							indexReader.Read();
							position = indexReader.GetInt32(0);
							if (i == (node.Index + 1))
							{
								insertPosition = position;
							}
						}

						// Increment the position of every sensor after the new one
						command.CommandText = string.Format(
						                                    @"UPDATE SenPara SET PositionIndex={0} WHERE TID='{1}'",
						                                    ++position, EscapeSqlString(((InfoTag)node.Parent.Nodes[i].Tag).Key));
						command.ExecuteNonQuery();
					}

					// One special case: If the new node is added to the end of the treeview
					if ((node.Index + 1 == node.Parent.Nodes.Count) && (node.Parent.Nodes.Count > 1) &&
					    (((InfoTag)node.Parent.Nodes[node.Index - 1].Tag).NodeType ==
					     DatabaseUtils.InfoTag.NodeTypes.SensorEntry))
					{
						command.CommandText = "SELECT PositionIndex FROM SenPara WHERE TID='" +
						                      EscapeSqlString(((InfoTag)node.Parent.Nodes[node.Index - 1].Tag).Key) + "'";
						int position = 0;
						using (OleDbDataReader indexReader = command.ExecuteReader())
						{
							indexReader.Read();
							position = indexReader.GetInt32(0);
						}

						insertPosition = position + 1;
					}

					// do and insert of the new sensor
					if (((InfoTag)node.Tag).SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
					{
						((InfoTag)node.Tag).Key = GetUniqueTID();
						// The parent key is the GroupIndex text of the group the node sits in;
						// int.Parse requires it to be numeric.
						command.CommandText = CreateDBCommand(DBCommands.Insert, (InfoTag)node.Tag,
						                                      int.Parse(((InfoTag)node.Parent.Tag).Key),
						                                      insertPosition);
						command.ExecuteNonQuery();
						node.Text = ((InfoTag)node.Tag).CanSensor.SignalName;
						// The icon key is the name of the tag's SensorType, which the caller must
						// have set, because nothing here derives it from the sensor object.
						FormatSensorNode(node, ((InfoTag)node.Tag).SensorType.ToString());
					}
					else
					{
						((InfoTag)node.Tag).Key = ((InfoTag)node.Tag).Sensor.Identification.SensorID;
						command.CommandText = CreateDBCommand(DBCommands.Insert, (InfoTag)node.Tag,
						                                      int.Parse(((InfoTag)node.Parent.Tag).Key),
						                                      insertPosition);
						command.ExecuteNonQuery();
						node.Text = ((InfoTag)node.Tag).Sensor.Identification.SensorName;
						FormatSensorNode(node, ((InfoTag)node.Tag).SensorType.ToString());
					}
				}
			}
		}

		//***********************************************************************

		public static string GetUniqueTID()
		{
			// Produces a TID from the current local time as a count of days since a fixed base
			// date, with the decimal point removed. IFP.Point makes that point '.' in every
			// culture, so the Replace always finds it. Trace: 44000.5 days gives 44000.5 and then
			// 440005. Two calls at the same clock reading return the same text, and the digit
			// count varies with how many decimals the double prints.
			DateTime date = DateTime.Now;
			date = date.Subtract(new TimeSpan(DateTime.Parse("1899-12-30").Ticks));
			return (date.Ticks / 24.0 / 60.0 / 60.0 / 1e7).ToString(IFP.Point).Replace(".", string.Empty);
		}

		//***********************************************************************

		public static void ModifySensor(TreeNode node)
		{
			// Writes the tag's object back over the row selected by the tag key, then refreshes
			// the node's text and icon. The group and position arguments are passed as 0 and not
			// used, because CreateDBCommand fills GroupIndex and PositionIndex only for INSERT, so
			// an update never moves the sensor. The node must be in a TreeView that has an
			// ImageList.
			try
			{
				InfoTag infoTag = node.Tag as InfoTag;
				if (infoTag.SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
				{
					string imageKey = DatabaseUtils.InfoTag.SensorTypes.CAN.ToString();
					using (OleDbConnection connection = new OleDbConnection(infoTag.ConnectionString))
					{
						connection.Open();
						using (OleDbCommand command = connection.CreateCommand())
						{
							command.CommandText = CreateDBCommand(DatabaseUtils.DBCommands.Update, infoTag, 0, 0);
							command.ExecuteNonQuery();
						}
					}

					node.Text = infoTag.CanSensor.SignalName;
					node.ImageIndex = node.TreeView.ImageList.Images.IndexOfKey(imageKey);
					node.SelectedImageIndex = node.ImageIndex;
				}
				else
				{
					// The icon key comes from the sensor's type object, not from the tag's
					// SensorType.
					string imageKey = GetSensorIconKeyFromSensorType(infoTag.Sensor.SensorType);
					using (OleDbConnection connection = new OleDbConnection(infoTag.ConnectionString))
					{
						connection.Open();
						using (OleDbCommand command = connection.CreateCommand())
						{
							command.CommandText = CreateDBCommand(DatabaseUtils.DBCommands.Update, infoTag, 0, 0);
							command.ExecuteNonQuery();
						}
					}

					node.Text = infoTag.Sensor.Identification.SensorName;
					// The UPDATE matches the old TID held in Key and writes the sensor's SensorID
					// into TID, so changing the ID renames the row. Key is refreshed only
					// afterwards so that the WHERE clause still finds the old row; CAN entries
					// keep their key.
					infoTag.Key = infoTag.Sensor.Identification.SensorID;
					node.ImageIndex = node.TreeView.ImageList.Images.IndexOfKey(imageKey);
					node.SelectedImageIndex = node.ImageIndex;
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		//************************************************************************

		public static void FormatGroupNode(TreeNode node)
		{
			// A node not yet in a TreeView gets index -1, and IndexOfKey also gives -1 when no
			// image has the key.
			node.ImageIndex = node.TreeView != null ? node.TreeView.ImageList.Images.IndexOfKey("Group") : -1;
			node.SelectedImageIndex = node.ImageIndex;
		}

		//************************************************************************

		public static void FormatSensorNode(TreeNode node, string sensorImageKey)
		{
			// Same rule as FormatGroupNode with a caller-chosen key, usually an
			// InfoTag.SensorTypes name; the selected image always follows the normal one.
			node.ImageIndex = node.TreeView != null ? node.TreeView.ImageList.Images.IndexOfKey(sensorImageKey) : -1;
			node.SelectedImageIndex = node.ImageIndex;
		}

		//***********************************************************************

		public static void SearchForSensorsNEW(TreeNode searchResultsRoot, TreeNode startSearch, string searchString,
		                                       ref bool stopSearching)
		{
			// Insert the wildchars to search for partitial matches
			searchString = "%" + searchString.Replace("'", "''") + "%";

			// Lists in searchResultsRoot every sensor whose Description or TID contains
			// searchString. It searches the whole database behind startSearch's tag, not a
			// subtree. Quotes in the text are doubled before the % wildcards wrap it, so a term
			// with an apostrophe stays inside the literal. When the search starts at the node
			// named SELDAVIKSensorDatabaseRootNode, rows sitting directly in the hidden groups are
			// excluded using the filter BuildTreeview left in the shared field.
			bool isSeldavikSensorDb = startSearch.Name == "SELDAVIKSensorDatabaseRootNode";
			// Result nodes inherit the editability and the connection of the node the search
			// starts from.
			bool isEditable = ((InfoTag)startSearch.Tag).IsEditable;
			string connectionString = ((InfoTag)startSearch.Tag).ConnectionString;

			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				connection.Open();
				using (OleDbCommand command = connection.CreateCommand())
				{
					command.CommandText = @"SELECT Description, TID, GenericType, SensorType FROM SenPara WHERE ";
					if (isSeldavikSensorDb)
					{
						command.CommandText += @"NOT " + m_HiddenSeldavikGroupIDsFilter + @" AND ";
					}

					// Both columns are matched with the same pattern, so a term is found anywhere
					// inside either the description or the TID.
					command.CommandText += "(Description LIKE '" + searchString + "' OR TID LIKE '" + searchString + "');";
					using (OleDbDataReader sensorsReader = command.ExecuteReader())
					{
						// Ordinals are looked up once, so each row is then read by index without a
						// name search.
						int descriptionOrdinal = sensorsReader.GetOrdinal("Description");
						int genericTypeOrdinal = sensorsReader.GetOrdinal("GenericType");
						int tidOrdinal = sensorsReader.GetOrdinal("TID");
						int sensorTypeOrdinal = sensorsReader.GetOrdinal("SensorType");

						// Previous results are cleared only after the query has run, so a failing
						// query leaves them in place.
						searchResultsRoot.Nodes.Clear();
						// stopSearching is checked after each Read. Because it is a ref parameter,
						// a handler that sets the caller's variable during DoEvents ends the loop
						// at the next row.
						while (sensorsReader.Read() && !stopSearching)
						{
							string description = GetDBStringValue(sensorsReader, descriptionOrdinal);
							InfoTag infoTag;
							string tid = GetDBStringValue(sensorsReader, tidOrdinal);
							int originGenericType = GetDBInt16Value(sensorsReader, genericTypeOrdinal);
							string imageKey = GetSensorIconKeyFromSensorType(
								GetDBInt16Value(sensorsReader, sensorTypeOrdinal), originGenericType);

							TreeNode childNode = new TreeNode(description);
							childNode.Name = childNode.Text;
							// The CAN case is recognized from the icon key, which
							// GetSensorIconKeyFromSensorType sets to CAN exactly when GenericType
							// is 100.
							if (imageKey == DatabaseUtils.InfoTag.SensorTypes.CAN.ToString())
							{
								infoTag = new InfoTag(connectionString, tid, DatabaseUtils.InfoTag.NodeTypes.SensorEntry,
								                      isEditable, DatabaseUtils.InfoTag.SensorTypes.CAN, (CanSensor)null);
							}
							else
							{
								infoTag = new InfoTag(connectionString, tid, DatabaseUtils.InfoTag.NodeTypes.SensorEntry,
								                      isEditable, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null);
							}

							childNode.Tag = infoTag;
							searchResultsRoot.Nodes.Add(childNode);
							FormatSensorNode(childNode, imageKey);
							// Each result costs another connection and one query per group level
							// to build its tooltip path.
							childNode.ToolTipText = GetFullPath(childNode);
							
							// DoEvents runs pending window messages between rows, so the form
							// stays responsive and a stop request can be handled during the
							// search.
							Application.DoEvents();
							Cursor.Current = Cursors.WaitCursor; // ensure showing the wait cursor.
						} //while
					}
				}
			}
		}

		//***********************************************************************

		public static string GetFullPath(TreeNode node)
		{
			// Returns the chain of group names from the top group down to the sensor's own group,
			// each followed by a backslash, by walking ParentIndex upward until 0. Trace: a sensor
			// in group 7 named B, under group 3 named A whose parent is 0, gives A\B\. A missing
			// sensor row reads GroupIndex as 0 through the helper's fallback, which gives an empty
			// path; any exception also gives an empty string.
			string searchedIndex = ((InfoTag)node.Tag).Key;
			string path = string.Empty;
			int groupIndex = -1;
			try
			{
				using (OleDbConnection connection = new OleDbConnection(((DatabaseUtils.InfoTag)node.Tag).ConnectionString))
				{
					connection.Open();
					using (OleDbCommand command = connection.CreateCommand())
					{
						command.CommandText = "SELECT * FROM SenPara WHERE TID='" + EscapeSqlString(searchedIndex) + "'";
						using (OleDbDataReader reader2 = command.ExecuteReader())
						{
							reader2.Read();
							groupIndex = GetDBInt32Value(reader2, "GroupIndex");
						}

						while (groupIndex != 0)
						{
							command.CommandText = "SELECT * FROM Groups WHERE GroupIndex=" + groupIndex.ToString();
							using (OleDbDataReader groupStructureReader = command.ExecuteReader())
							{
								groupStructureReader.Read();
								groupIndex = GetDBInt32Value(groupStructureReader, "ParentIndex");
								// Each level is prepended, so the outermost group ends up first.
								path = GetDBStringValue(groupStructureReader, "Name") + "\\" + path;
							}
						}
					}
				}

				return path;
			}
			catch
			{
				return string.Empty;
			}
		}

		//***********************************************************************

		internal static void ConvertDBFieldsToSensorObject(InfoTag infoTag)
		{
			// Just does something, if a connectionstring is set in the InfoTag; which is optional for reasons of performance
			if (string.IsNullOrEmpty(infoTag.ConnectionString))
			{
				return;
			}

			// Reads the SenPara row whose TID equals Key and rebuilds the tag from it. Every
			// GenericType except 100 gets a new Sensor, GenericType 100 gets a new CanSensor, and
			// SensorType is set to the matching InfoTag value. The locals below keep their initial
			// values only when an exception stops the read block before their line; a missing or
			// null column gives the helpers' own 0, false or empty value instead.
			string description = string.Empty;
			int originGenericType = 0;
			string sensorName = string.Empty;
			int stemSensorType = 0; //GenericType in Stemdatabase (smaller Categories)
			string elecUnit = string.Empty;
			string engUnit = string.Empty;
			double gageFactor = 0.0;
			double bridgeFactor = 0.0;
			int sADPara = 0;
			double excitation = 0.0;
			int scaleType = 0;
			double p1X = 0.0;
			double p1Y = 0.0;
			double p2X = 0.0;
			double p2Y = 0.0;
			double range = 0.0;
			string scaleData1 = string.Empty;
			string scaleData2 = string.Empty;
			string scaleData3 = string.Empty;
			string scaleData4 = string.Empty;
			string scaleData5 = string.Empty;
			string tID = string.Empty;
			string sNR = string.Empty;
			string comment = string.Empty;
			string location = string.Empty;
			DateTime calDate = new DateTime();
			DateTime calExpiration = new DateTime();
			string description100 = string.Empty;
			long cAN_ID = 0;
			int cAN_FrameFormat = 0;
			int cAN_ByteOrder = 0;
			int cAN_ByteCount = 0;
			int cAN_RawValueFormat = 0;
			int cAN_SigType = 0;
			int cAN_StartBit = 0;
			int cAN_BitCount = 0;
			double cAN_ScaleFac = 0;
			double cAN_Offset = 0;
			double cAN_MinVal = 0;
			double cAN_MaxVal = 0;
			string cAN_Unit = string.Empty;
			int cAN_ModeSig = 0;
			int cAN_ModeByteOrder = 0;
			int cAN_ModeMode = 0;
			int cAN_ModeStartBit = 0;
			int cAN_ModeBitCount = 0;
			int excitationFrequency = (int)eExcitationFrequencies.DC;
			int gageResistance = 0;
			// A stored 0 is turned into -1 below, and every later wiring check treats -1 as no
			// wiring stored. The initial 6 survives only when the read stops early.
			int wiring = 6;
			int sSIClockFrequency = 0;
			int sSIResolution = 0;
			int sSICoding = 0;
			string manufacturer = string.Empty;
			double maxElectrical = 0.0;
			int groupIndex = 0;
			int positionIndex = 0;
			double activeSupply = 0.0;
			int counterIndexEnabled = 0;
			int counterIndexDivisor = 1;
			string calInitials = String.Empty;
			int pulsesPerRound = 360;
			string gapPosition = "1,2";
			int counterSlope = 0;
			bool counterIndexSlope = false;
			int counterIndexPosition = 1;
			int counterIndexShift = 0;
			bool counterInterpolEnabled = false;
			double elecRangeMin = 0.0;
			double elecRangeMax = 0.0;

			try
			{
				using (OleDbConnection connection = new OleDbConnection(infoTag.ConnectionString))
				{
					connection.Open();
					using (OleDbCommand command = connection.CreateCommand())
					{
						// The TID is delimited with double quotes here, unlike the single quotes
						// used elsewhere, so embedded double quotes are doubled instead. A missing
						// row throws, and the outer catch then returns without changing the tag.
						command.CommandText = "SELECT * FROM SenPara WHERE TID=\"" +
						                      (infoTag.Key ?? string.Empty).Replace("\"", "\"\"") + "\"";
						using (OleDbDataReader reader = command.ExecuteReader())
						{
							if (!reader.Read())
							{
								throw new Exception("Sensor not found (key=" + infoTag.Key + ")");
							}

							// An exception while reading stops at that column and is reported in
							// the trace and in a message box. Processing then continues with the
							// values read so far and the initial values for the rest.
							try
							{
								description = GetDBStringValue(reader, "Description");
								originGenericType = GetDBInt16Value(reader, "GenericType");
								sensorName = GetDBStringValue(reader, "Type");
								stemSensorType = GetDBInt16Value(reader, "SensorType");
								elecUnit = GetDBStringValue(reader, "ElectrUnit").Trim();
								engUnit = GetDBStringValue(reader, "EngUnit").Trim();
								// REAL columns are read as float and converted through the float's
								// text form. This keeps the short decimal that was stored: 2.1f
								// becomes 2.1 rather than the 2.0999999046325684 a direct cast
								// gives. ToString and Parse both use the current culture, so they
								// agree.
								gageFactor = double.Parse(GetDBSingleValue(reader, "GageFactor").ToString());
								bridgeFactor = double.Parse(GetDBSingleValue(reader, "BridgeFactor").ToString());
								sADPara = GetDBInt16Value(reader, "SADPara");
								excitation = double.Parse(GetDBSingleValue(reader, "Excitation").ToString());
								scaleType = GetDBInt16Value(reader, "ScaleType");
								p1X = double.Parse(GetDBSingleValue(reader, "P1X").ToString());
								p1Y = double.Parse(GetDBSingleValue(reader, "P1Y").ToString());
								p2X = double.Parse(GetDBSingleValue(reader, "P2X").ToString());
								p2Y = double.Parse(GetDBSingleValue(reader, "P2Y").ToString());
								range = double.Parse(GetDBSingleValue(reader, "Range").ToString());
								scaleData1 = GetDBStringValue(reader, "ScaleData1");
								scaleData2 = GetDBStringValue(reader, "ScaleData2");
								scaleData3 = GetDBStringValue(reader, "ScaleData3");
								scaleData4 = GetDBStringValue(reader, "ScaleData4");
								scaleData5 = GetDBStringValue(reader, "ScaleData5");
								tID = GetDBStringValue(reader, "TID");
								sNR = GetDBStringValue(reader, "SNR");
								groupIndex = GetDBInt32Value(reader, "GroupIndex");
								positionIndex = GetDBInt32Value(reader, "PositionIndex");
								comment = GetDBStringValue(reader, "Comment");
								location = GetDBStringValue(reader, "Store");
								calDate = GetDBDateTime(reader, "CalDate");
								calInitials = GetDBStringValue(reader, "CalInitials");
								calExpiration = GetDBDateTime(reader, "CalExpiration");
								description100 = GetDBStringValue(reader, "Descriptor");
								// CAN_ID is read as a signed 32-bit value and cast to uint when
								// the CanSensor is filled.
								cAN_ID = GetDBInt32Value(reader, "CAN_ID");
								cAN_FrameFormat = GetDBInt16Value(reader, "CAN_FrameFormat");
								cAN_ByteOrder = GetDBInt16Value(reader, "CAN_ByteOrder");
								cAN_ByteCount = GetDBInt16Value(reader, "CAN_ByteCount");
								cAN_RawValueFormat = GetDBInt16Value(reader, "CAN_RawValueFormat");
								cAN_SigType = GetDBInt16Value(reader, "CAN_SigType");
								cAN_StartBit = GetDBInt16Value(reader, "CAN_StartBit");
								cAN_BitCount = GetDBInt16Value(reader, "CAN_BitCount");
								cAN_ScaleFac = double.Parse(GetDBSingleValue(reader, "CAN_ScaleFac").ToString());
								cAN_Offset = double.Parse(GetDBSingleValue(reader, "CAN_Offset").ToString());
								cAN_MinVal = double.Parse(GetDBSingleValue(reader, "CAN_MinVal").ToString());
								cAN_MaxVal = double.Parse(GetDBSingleValue(reader, "CAN_MaxVal").ToString());
								cAN_Unit = GetDBStringValue(reader, "CAN_Unit").Trim();
								cAN_ModeSig = GetDBInt16Value(reader, "CAN_ModeSig");
								cAN_ModeByteOrder = GetDBInt16Value(reader, "CAN_ModeByteOrder");
								cAN_ModeMode = GetDBInt16Value(reader, "CAN_ModeMode");
								cAN_ModeStartBit = GetDBInt16Value(reader, "CAN_ModeStartBit");
								cAN_ModeBitCount = GetDBInt16Value(reader, "CAN_ModeBitCount");
								// The frequency is stored in Hz as a double and rounded to whole
								// Hz before it is mapped onto the frequency enum.
								excitationFrequency = (int)Math.Round(GetDBDoubleValue(reader, "ExcitationFrequency"));
								gageResistance = GetDBInt32Value(reader, "Resistance");
								wiring = GetDBInt32Value(reader, "Wiring");
								// 0, like a missing column, means no wiring was stored. Turning it
								// into -1 lets the type branches below apply their own default
								// wiring.
								if (wiring == 0)
								{
									wiring = -1;
								}

								sSIClockFrequency = GetDBInt32Value(reader, "SSIClockFrequency");
								sSIResolution = GetDBInt32Value(reader, "SSIResolution");
								sSICoding = GetDBInt32Value(reader, "SSICoding");
								manufacturer = GetDBStringValue(reader, "Manufacturer");
								activeSupply = double.Parse(GetDBSingleValue(reader, "ActiveSupply").ToString());
								counterIndexEnabled = GetDBInt32Value(reader, "CounterIndexEnabled");
								counterIndexDivisor = GetDBInt32Value(reader, "CounterIndexDivisor");
								// 0 and a missing value both become 1, the same value used when
								// nothing is read.
								if (counterIndexDivisor == 0)
								{
									counterIndexDivisor = 1;
								}

								pulsesPerRound = GetDBInt32Value(reader, "PulsesPerRound");
								double expectedShuntValue = double.Parse(GetDBSingleValue(reader, "ExpectedShuntValue").ToString());
								int glitchFilter = GetDBInt16Value(reader, "GlitchFilter");
								int polarity = GetDBInt16Value(reader, "Polarity");
								double can_MaxRepTime = double.Parse(GetDBSingleValue(reader, "CAN_MaxRepTime").ToString());
								double supplyVoltageVariant = double.Parse(GetDBSingleValue(reader, "ActiveSupplyVoltage").ToString());
								// The ActiveSupplyVoltage column wins over ActiveSupply when it
								// holds more than 1.0. A 0 or a missing column leaves the
								// ActiveSupply value.
								if (supplyVoltageVariant > 1.0)
								{
									activeSupply = supplyVoltageVariant;
								}

								// transfering from DB to in memory variables
								gapPosition = GetDBStringValue(reader, "GapPosition");
								counterSlope = GetDBInt16Value(reader, "CounterSlope");
								counterIndexSlope = GetDBBoolValue(reader, "CounterIndexSlope");
								// Stored as REAL and truncated toward zero into whole positions.
								counterIndexPosition = (int)GetDBSingleValue(reader, "CounterIndexPosition");
								counterIndexShift = (int)GetDBSingleValue(reader, "CounterIndexShift");
								counterInterpolEnabled = GetDBBoolValue(reader, "CounterInterpolEnabled");
								elecRangeMin = GetDBDoubleValue(reader, "ElecRangeMin");
								elecRangeMax = GetDBDoubleValue(reader, "ElecRangeMax");
							}
							catch (Exception exc)
							{
								Trace.TraceError(exc.GetType().Name + " - " + exc.Message);
								MessageBox.Show(exc.Message, exc.GetType().Name,
								                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
						}
					}
				}

				// init typespecific,general part
				if (originGenericType != 100)
				{
					infoTag.Sensor = new Sensor();
					infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.UNKNOWN;
					// SensorID is the TID, the key AddSensor and ModifySensor later use to find
					// the row.
					infoTag.Sensor.Identification.SensorID = tID;
					infoTag.Sensor.Identification.SensorName = description;
					infoTag.Sensor.Identification.SerialNumber = sNR;
					infoTag.Sensor.SensorType.ElectricalUnit = GetPhysicalUnit(elecUnit);

					// A unit text with no known enum value is kept verbatim as a user unit, so
					// CreateDBCommand can write the same text back.
					infoTag.Sensor.PhysicalUnit = GetPhysicalUnit(engUnit);
					if (infoTag.Sensor.PhysicalUnit == ePhysicalUnits.none)
					{
						infoTag.Sensor.PhysicalUnitUser = engUnit;
						infoTag.Sensor.PhysicalUnit = ePhysicalUnits.UserUnit;
					}

					// TEDS usage is reset to none and its binary data dropped for every sensor
					// read from the database.
					TedsOptions tedsOptions = infoTag.Sensor?.TedsOptions;
					if (tedsOptions != null)
					{
						tedsOptions.TedsUsage = eTedsUsages.none;
						tedsOptions.BinaryData = null;
					}

					// Holds ActiveSupply or, when the newer column holds more than 1.0,
					// ActiveSupplyVoltage; the optical kinds reset it to null below.
					infoTag.Sensor.Supply = activeSupply;
					infoTag.Sensor.Identification.ManufacturerName = manufacturer;
					infoTag.Sensor.Identification.TypeName = sensorName;
					infoTag.Sensor.Identification.Location = location;
					infoTag.Sensor.Identification.CalDate = calDate;
					infoTag.Sensor.Identification.Comment = comment;
					infoTag.Sensor.Identification.Description = description100;
					infoTag.Sensor.Identification.CalInitials = calInitials;

					// The period is the number of whole days between calibration and expiration.
					// Trace: dates 365 days apart give 365. An expiration on or before the
					// calibration date, including two missing dates, gives 0.
					if (calDate < calExpiration)
					{
						infoTag.Sensor.Identification.CalPeriod = (uint)(calExpiration - calDate).Days;
					}
					else
					{
						infoTag.Sensor.Identification.CalPeriod = 0;
					}

					// ScaleType chooses the scaling. The codes match those CreateDBCommand writes:
					// 1 zero/span, 2 table, 4 polynomial, 512 piecewise, 64 affine, 128 none, 256
					// default, and 0 for strain gages. Codes 8, 16 and 32 are only read. The
					// GenericType cases below may override the choice.
					switch (scaleType)
					{
						case 16:
							// Only CAN sensor
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Invalid;
							break;
						case 8:
							// Only CAN sensor
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Invalid;
							break;
						case 0:
						case 1:
							// 0 == 1 Point Scaling, 1 == 2 Point Scaling
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							// Trace: P1=(0,0) and P2=(10,500) give electrical zero 0, electrical
							// span 10 and physical span 500. CreateDBCommand writes these back as
							// P1=(zero, 0) and P2=(zero+span, physical span), so only the
							// difference P2Y−P1Y survives a round trip.
							infoTag.Sensor.ScalingType.ZeroSpan.ElectricalSpan = p2X - p1X;
							infoTag.Sensor.ScalingType.ZeroSpan.ElectricalZero = p1X;
							infoTag.Sensor.ScalingType.ZeroSpan.PhysicalSpan = p2Y - p1Y;
							break;
						case 32:
							// linear more-point scaling
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.LinTable;
							// Two points taken straight from P1 and P2; ScaleData1 is not used for
							// this code.
							infoTag.Sensor.ScalingType.LinTable.NumberOfUsedPoints = 2;
							infoTag.Sensor.ScalingType.LinTable.Points[0].X = p1X;
							infoTag.Sensor.ScalingType.LinTable.Points[0].Y = p1Y;
							infoTag.Sensor.ScalingType.LinTable.Points[1].X = p2X;
							infoTag.Sensor.ScalingType.LinTable.Points[1].Y = p2Y;
							break;
						case 2:
							// linear more-point scaling
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.LinTable;
							infoTag.Sensor.ScalingType.LinTable.NumberOfUsedPoints = 0;
							// ScaleData1 holds count~x1~y1~x2~y2…, where count is the number of
							// values, two per point. Commas are turned into points first, so
							// either decimal mark parses. Trace: 4~0~0~10~500~bar~1000 gives the
							// points (0,0) and (10,500); the trailing unit and range tokens are
							// ignored. A single token leaves zero points.
							scaleData1 = scaleData1.Replace(',', '.');
							string[] points = scaleData1.Split('~');
							if (points.Length > 1)
							{
								infoTag.Sensor.ScalingType.LinTable.NumberOfUsedPoints = int.Parse(points[0]) / 2;
								for (int i = 0; i < int.Parse((points[0])) / 2; i++)
								{
									infoTag.Sensor.ScalingType.LinTable.Points[i].X =
										double.Parse(points[i * 2 + 1], IFP.Point);
									infoTag.Sensor.ScalingType.LinTable.Points[i].Y =
										double.Parse(points[i * 2 + 2], IFP.Point);
								}
							}

							break;
						case 4:
							// polynomial scaling
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Polynom;
							// ScaleData2 holds count~a0~a1~…~unit~max. Coefficient i gets exponent
							// i, and the only segment starts at negative infinity.
							infoTag.Sensor.ScalingType.Polynom.NumberOfUsedSegments = 1;
							infoTag.Sensor.ScalingType.Polynom.Segments[0].Start = double.NegativeInfinity;
							infoTag.Sensor.ScalingType.Polynom.Segments[0].NumberOfUsedCoefficients = 0;
							scaleData2 = scaleData2.Replace(',', '.');
							string[] coefficients = scaleData2.Split('~');
							if (coefficients.Length > 1)
							{
								infoTag.Sensor.ScalingType.Polynom.Segments[0].NumberOfUsedCoefficients =
									int.Parse(coefficients[0]);
								for (int i = 0; i < int.Parse((coefficients[0])); i++)
								{
									infoTag.Sensor.ScalingType.Polynom.Segments[0].a[i].Exponent = (double)i;
									infoTag.Sensor.ScalingType.Polynom.Segments[0].a[i].Factor =
										double.Parse(coefficients[i + 1], IFP.Point);
								}
							}

							// The last token is taken as the maximum electrical value.
							// AllowDecimalPoint accepts no sign or exponent, and a failed TryParse
							// sets the out value to 0, so a negative or missing maximum becomes 0.
							// Trace: 3~1.5~2~0.1~bar~10 gives a0=1.5, a1=2, a2=0.1 and a maximum
							// of 10.
							double.TryParse(coefficients[coefficients.Length - 1].Replace(",", "."),
							                NumberStyles.AllowDecimalPoint,
							                IFP.Point,
							                out maxElectrical);
							break;
						case 512:
							// piecewise polynomial scaling
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Polynom;

							// ScaleData5 holds
							// segments~start~n~factor~exponent…~start~n…~unit~max. A token that
							// parses as a number opens the next segment. The first token that does
							// not, normally the unit, ends the loop, and the last token becomes
							// maxElectrical. Trace: 2~0~2~1~0~0.5~1~100~1~3~2~mV~5 gives a segment
							// from 0 with 1·x^0+0.5·x^1, a segment from 100 with 3·x^2, and a
							// maximum of 5. Unlike the other formats, commas are not converted
							// here.
							coefficients = scaleData5.Split('~');

							infoTag.Sensor.ScalingType.Polynom.NumberOfUsedSegments = int.Parse(coefficients[0]);
							int j = 1;
							int k = 0;
							while (j < coefficients.Length)
							{
								if (double.TryParse(coefficients[j], NumberStyles.Float, IFP.Point, out double result))
								{
									infoTag.Sensor.ScalingType.Polynom.Segments[k].Start = result;
									j++;
									infoTag.Sensor.ScalingType.Polynom.Segments[k].NumberOfUsedCoefficients =
										int.Parse(coefficients[j]);
									j++;
									for (int i = 0; i < infoTag.Sensor.ScalingType.Polynom.Segments[k].NumberOfUsedCoefficients;
									     i++)
									{
										infoTag.Sensor.ScalingType.Polynom.Segments[k].a[i].Factor =
											double.Parse(coefficients[j], IFP.Point);
										j++;
										infoTag.Sensor.ScalingType.Polynom.Segments[k].a[i].Exponent =
											double.Parse(coefficients[j], IFP.Point);
										j++;
									}

									k++;
								}
								else
								{
									double.TryParse(coefficients[coefficients.Length - 1].Replace(",", "."),
									                NumberStyles.AllowDecimalPoint,
									                IFP.Point,
									                out maxElectrical);
									j = coefficients.Length;
								}
							}

							break;
						case 64:
							// Affine transformation
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.AffineTransformation;

							// ScaleData5 holds b~m; when m is missing, the object's value stays
							// unchanged.
							string[] coeffs = scaleData5.Split('~');
							if (coeffs.Length >= 1)
							{
								infoTag.Sensor.ScalingType.Gain.b = double.Parse(coeffs[0], IFP.Point);
							}

							if (coeffs.Length > 1)
							{
								infoTag.Sensor.ScalingType.Gain.m = double.Parse(coeffs[1], IFP.Point);
							}

							// Affine scale data holds no maximum, so the Range column is used.
							// GetMaxElectrical passes it through unchanged, and GetRangeString
							// writes it back into Range.
							maxElectrical = range;

							break;
						case 128:
							// no scaling
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.NoScaling;
							break;
						case 256:
							// default scaling
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
							break;
						default:
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Invalid;
							break;
					}
				} // specific CAN init 
				else
				{
					infoTag.CanSensor = new CanSensor();
				}

				// This second switch on GenericType sets the sensor kind and its electrical
				// details. For CAN rows only CanSensor exists; every other case works on the
				// Sensor created above. Most cases set MaxElectrical first and call
				// SetElectricalRange afterwards, because the fallback for an empty stored range
				// can read MaxElectrical from the object.
				switch (originGenericType)
				{
					case 1:
						// Straingage
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Bridge;
						Bridge bridge = infoTag.Sensor.SensorType.Bridge;
						// The bridge type and, for the fixed-resistance codes, the impedance come
						// from the detailed code. Other codes fall back to the Resistance column,
						// then to 350 Ω. Trace: code 363 gives a full bridge of 350 Ω, and code
						// 353 gives a full bridge with the stored Resistance, for example 500.
						bridge.BridgeType = GetBridgeType(stemSensorType);
						bridge.ExciteAmplitude = excitation;
						bridge.ExciteFrequency = GetExcitationFrequencyEnumFromHz(excitationFrequency);
						bridge.Impedance = GetStrainGageResistance(stemSensorType);
						if (bridge.Impedance == null)
						{
							bridge.Impedance = gageResistance > 0 ? gageResistance : 350.0;
						}

						// Without stored wiring, the quarter-bridge codes give three or four wires
						// through GetWiring. Otherwise the bridge type picks four, five or six
						// wires, and a bridge type of none keeps the object's wiring.
						if ((wiring == -1) || (wiring == 0))
						{
							bridge.Wiring = GetWiring(stemSensorType);
							if (bridge.Wiring == eWirings.none)
							{
								switch (bridge.BridgeType)
								{
									case eBridgeTypes.QuaterBridge:
										bridge.Wiring = eWirings.FourWire;
										break;
									case eBridgeTypes.HalfBridge:
										bridge.Wiring = eWirings.FiveWire;
										break;
									case eBridgeTypes.FullBridge:
										bridge.Wiring = eWirings.SixWire;
										break;
								}
							}
						}
						else
						{
							bridge.Wiring = (eWirings)wiring;
						}

						// MaxElectrical is fixed at 5.0 when no wiring was stored and taken from
						// Range otherwise. For strain gages, CreateDBCommand writes MaxElectrical
						// into Range.
						if ((wiring == 0) || (wiring == -1))
						{
							bridge.MaxElectrical = 5.0;
						}
						else
						{
							bridge.MaxElectrical = range;
						}

						SetElectricalRange(bridge, elecRangeMax, elecRangeMin);

						switch (bridge.BridgeType)
						{
							case eBridgeTypes.FullBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.FULLBRIDGE;
								break;
							case eBridgeTypes.HalfBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.HALFBRIDGE;
								break;
							case eBridgeTypes.QuaterBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.QUARTERBRIDGE;
								break;
							default:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.UNKNOWN;
								break;
						}

						// Strain gages always use strain-gage scaling from GageFactor and
						// BridgeFactor, replacing whatever ScaleType chose above; CreateDBCommand
						// stores ScaleType 0 for them.
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Straingage;
						infoTag.Sensor.ScalingType.Straingage.BridgeFactor = bridgeFactor;
						infoTag.Sensor.ScalingType.Straingage.KFactor = gageFactor;

						// A ratio unit is replaced by mV_V for strain gages.
						if (infoTag.Sensor.PhysicalUnit == ePhysicalUnits.ratio)
						{
							infoTag.Sensor.PhysicalUnit = ePhysicalUnits.mV_V;
						}

						break;
					case 2:
						// Bridge
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Bridge;
						Bridge bridge1 = infoTag.Sensor.SensorType.Bridge;
						bridge1.BridgeType = GetBridgeType(stemSensorType);
						bridge1.ExciteAmplitude = excitation;
						bridge1.ExciteFrequency = GetExcitationFrequencyEnumFromHz(excitationFrequency);
						bridge1.Impedance = GetStrainGageResistance(stemSensorType);
						if (bridge1.Impedance == null)
						{
							bridge1.Impedance = gageResistance > 0 ? gageResistance : 350.0;
						}

						// Unlike strain gages, plain bridges take their default wiring from the
						// bridge type only, without consulting GetWiring.
						if ((wiring == -1) || (wiring == 0))
						{
							switch (bridge1.BridgeType)
							{
								case eBridgeTypes.QuaterBridge:
									bridge1.Wiring = eWirings.FourWire;
									break;
								case eBridgeTypes.HalfBridge:
									bridge1.Wiring = eWirings.FiveWire;
									break;
								case eBridgeTypes.FullBridge:
									bridge1.Wiring = eWirings.SixWire;
									break;
							}
						}
						else
						{
							bridge1.Wiring = (eWirings)wiring;
						}

						bridge1.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);

						SetElectricalRange(bridge1, elecRangeMax, elecRangeMin);


						switch (bridge1.BridgeType)
						{
							case eBridgeTypes.FullBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.FULLBRIDGE;
								break;
							case eBridgeTypes.HalfBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.HALFBRIDGE;
								break;
							case eBridgeTypes.QuaterBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.QUARTERBRIDGE;
								break;
							default:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.UNKNOWN;
								break;
						}

						break;
					case 3:
						// LVDT
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.LVDT;
						LVDT lvdt = infoTag.Sensor.SensorType.LVDT;
						lvdt.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);

						SetElectricalRange(lvdt, elecRangeMax, elecRangeMin);

						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.LVDT;
						break;
					case 4:
						// Voltage
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Voltage;
						Voltage voltage = infoTag.Sensor.SensorType.Voltage;
						voltage.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);

						SetElectricalRange(voltage, elecRangeMax, elecRangeMin);

						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.VOLTAGE;
						break;
					case 5:
						// Current
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Current;
						Current current = infoTag.Sensor.SensorType.Current;
						current.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);

						SetElectricalRange(current, elecRangeMax, elecRangeMin);

						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.CURRENT;
						break;
					case 6:
						// All Kinds of frequency sensors
						switch (stemSensorType)
						{
							case 591:
								infoTag.Sensor.SensorType.ActiveType = eSensorTypes.IndFrequency;
								IndFrequency indFrequency = infoTag.Sensor.SensorType.IndFrequency;
								indFrequency.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);

								SetElectricalRange(indFrequency, elecRangeMax, elecRangeMin);

								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.INDFREQUENCY;
								break;
							case 604:
								infoTag.Sensor.SensorType.ActiveType = eSensorTypes.IndCrankshaftWheelFrequency;
								IndCrankshaftWheelFrequency indCrankshaftWheelFrequency =
									infoTag.Sensor.SensorType.IndCrankshaftWheelFrequency;
								indCrankshaftWheelFrequency.MaxElectrical =
									GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);
								// pulsesPerRound is cast to uint. Its initial value is 360, but a
								// missing column gives 0.
								indCrankshaftWheelFrequency.PulsesPerRound = (uint)pulsesPerRound;
								indCrankshaftWheelFrequency.GapPositionList = gapPosition;
								indCrankshaftWheelFrequency.PulseDetectionEdge = (ePulseDetectionEdge)counterSlope;

								SetElectricalRange(indCrankshaftWheelFrequency, elecRangeMax, elecRangeMin);

								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.INDCRANKSHAFTWHEELFREQUENCY;
								break;
							case 606: // CrankshaftWheelFrequency
								infoTag.Sensor.SensorType.ActiveType = eSensorTypes.CrankshaftWheelFrequency;
								CrankshaftWheelFrequency crankshaftWheelFrequency =
									infoTag.Sensor.SensorType.CrankshaftWheelFrequency;
								crankshaftWheelFrequency.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);
								crankshaftWheelFrequency.PulsesPerRound = (uint)pulsesPerRound;
								crankshaftWheelFrequency.GapPositionList = gapPosition;
								crankshaftWheelFrequency.PulseDetectionEdge = (ePulseDetectionEdge)counterSlope;

								SetElectricalRange(crankshaftWheelFrequency, elecRangeMax, elecRangeMin);

								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.CRANKSHAFTWHEELFREQUENCY;
								break;
							default:
								infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Frequency;
								Frequency frequency = infoTag.Sensor.SensorType.Frequency;
								frequency.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);
								frequency.QuadratureSignalEnabled = false;
								frequency.Signal2Enabled = eS2Enable.None;
								// Codes 521 to 523 encode the second signal: 521 frequency, 522
								// direction, and 523 direction plus quadrature. CreateDBCommand
								// writes the same codes back, and any other code, such as 520,
								// gives no second signal.
								if (stemSensorType == 521)
								{
									frequency.Signal2Enabled = eS2Enable.Frequency;
								}

								if ((stemSensorType == 522) || (stemSensorType == 523))
								{
									frequency.Signal2Enabled = eS2Enable.Direction;
								}

								if (stemSensorType == 523)
								{
									frequency.QuadratureSignalEnabled = true;
								}

								SetElectricalRange(frequency, elecRangeMax, elecRangeMin);

								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.FREQUENCY;
								break;
						}

						break;
					case 7:
						// PT
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Pt;
						Pt pt = infoTag.Sensor.SensorType.Pt;
						// The PT type comes from codes 500 to 503. Missing wiring is taken from
						// the SADPara code: 27 two, 25 three, 26 four, 28 five and 29 six wires.
						// Scaling other than default or table is forced to default, as
						// CreateDBCommand also does before writing.
						pt.PtType = GetPTType(stemSensorType);
						if ((wiring == -1) || (wiring == 0))
						{
							pt.Wiring = GetWiringFromSADPara(sADPara);
						}
						else
						{
							pt.Wiring = (eWirings)wiring;
						}

						SetElectricalRange(pt, elecRangeMax, elecRangeMin);

						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.PT;
						if ((infoTag.Sensor.ScalingType.ActiveType != eScalingTypes.Default) &&
						    (infoTag.Sensor.ScalingType.ActiveType != eScalingTypes.LinTable))
						{
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						}

						break;
					case 8:
						// ThermocouPle
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.ThermoCouple;
						ThermoCouple thermoCouple = infoTag.Sensor.SensorType.ThermoCouple;
						// The type must be set before SetElectricalRange, whose fallback for an
						// empty stored range looks the type up in the static table. A code outside
						// 450 to 463 gives type none, which is not in the table. In that case the
						// lookup throws and the outer catch ends the conversion.
						thermoCouple.ThermoCoupleType = GetTCType(stemSensorType);
						thermoCouple.Resistance = gageResistance;

						SetElectricalRange(thermoCouple, elecRangeMax, elecRangeMin);

						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.THERMOCOUPLE;
						if ((infoTag.Sensor.ScalingType.ActiveType != eScalingTypes.Default) &&
						    (infoTag.Sensor.ScalingType.ActiveType != eScalingTypes.LinTable))
						{
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						}

						break;
					case 9:
					// GenericType 9 and 31 both read as IEPE; CreateDBCommand always writes 31.
					case 31:
						// IEPE
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.IEPE;
						IEPE iepe = infoTag.Sensor.SensorType.IEPE;
						iepe.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);

						SetElectricalRange(iepe, elecRangeMax, elecRangeMin);

						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.IEPE;
						break;
					case 10:
						// Resistor
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Resistor;
						Resistor resistor = infoTag.Sensor.SensorType.Resistor;
						resistor.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);
						if ((wiring == -1) || (wiring == 0))
						{
							resistor.Wiring = GetWiringFromSADPara(sADPara);
						}
						else
						{
							resistor.Wiring = (eWirings)wiring;
						}

						SetElectricalRange(resistor, elecRangeMax, elecRangeMin);

						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.RESISTOR;
						break;
					case 11:
						// IndBridge
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.IndBridge;
						// Default wiring follows the bridge type, as for plain bridges. A quarter
						// bridge maps to the INDHALFBRIDGE tag type, and CreateDBCommand stores it
						// with code 357, which reads back as a half bridge.
						IndBridge indBridge = infoTag.Sensor.SensorType.IndBridge;
						indBridge.BridgeType = GetBridgeType(stemSensorType);
						if ((wiring == -1) || (wiring == 0))
						{
							switch (indBridge.BridgeType)
							{
								case eBridgeTypes.FullBridge:
									indBridge.Wiring = eWirings.SixWire;
									break;
								case eBridgeTypes.HalfBridge:
									indBridge.Wiring = eWirings.FiveWire;
									break;
								case eBridgeTypes.QuaterBridge:
									indBridge.Wiring = eWirings.FourWire;
									break;
							}
						}
						else
						{
							indBridge.Wiring = (eWirings)wiring;
						}

						indBridge.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);
						indBridge.ExciteAmplitude = excitation;

						SetElectricalRange(indBridge, elecRangeMax, elecRangeMin);

						switch (indBridge.BridgeType)
						{
							case eBridgeTypes.FullBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.INDFULLBRIDGE;
								break;
							case eBridgeTypes.HalfBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.INDHALFBRIDGE;
								break;
							case eBridgeTypes.QuaterBridge:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.INDHALFBRIDGE;
								break;
							default:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.UNKNOWN;
								break;
						}

						break;
					case 12:
						// Counter
						switch (stemSensorType)
						{
							case 590:
								infoTag.Sensor.SensorType.ActiveType = eSensorTypes.IndCounter;
								IndCounter indCounter = infoTag.Sensor.SensorType.IndCounter;
								indCounter.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);

								SetElectricalRange(indCounter, elecRangeMax, elecRangeMin);

								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.INDCOUNTER;
								break;
							case 605:
								infoTag.Sensor.SensorType.ActiveType = eSensorTypes.IndCrankshaftWheelCounter;
								IndCrankshaftWheelCounter indCrankshaftWheelCounter =
									infoTag.Sensor.SensorType.IndCrankshaftWheelCounter;
								indCrankshaftWheelCounter.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range,
								                                                           maxElectrical);
								indCrankshaftWheelCounter.PulsesPerRound = (uint)pulsesPerRound;
								indCrankshaftWheelCounter.GapPositionList = gapPosition;
								indCrankshaftWheelCounter.PulseDetectionEdge = (ePulseDetectionEdge)counterSlope;
								// A true CounterIndexSlope selects the lagging zero edge, and
								// false selects the leading edge.
								indCrankshaftWheelCounter.ZeroDetectionEdge = counterIndexSlope
									                                              ? eZeroDetectionEdge.Lagging
									                                              : eZeroDetectionEdge.Leading;
								indCrankshaftWheelCounter.ZeroIndexPosition = (uint)counterIndexPosition;
								indCrankshaftWheelCounter.IndexDivisor = (uint)counterIndexDivisor;

								SetElectricalRange(indCrankshaftWheelCounter, elecRangeMax, elecRangeMin);

								// When SpecialParameters is null, the index shift and
								// interpolation values are not applied.
								if (indCrankshaftWheelCounter.SpecialParameters != null)
								{
									indCrankshaftWheelCounter.SpecialParameters.IndexShift = counterIndexShift;
									indCrankshaftWheelCounter.SpecialParameters.InterpolationEnabled =
										counterInterpolEnabled ? eActive.active : eActive.inactive;
								}

								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.INDCRANKSHAFTWHEELCOUNTER;
								break;
							case 607: // assuming CrankshaftWheelCounter
								infoTag.Sensor.SensorType.ActiveType = eSensorTypes.CrankshaftWheelCounter;
								CrankshaftWheelCounter crankshaftWheelCounter = infoTag.Sensor.SensorType.CrankshaftWheelCounter;
								crankshaftWheelCounter.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range,
								                                                        maxElectrical);

								SetElectricalRange(crankshaftWheelCounter, elecRangeMax, elecRangeMin);

								crankshaftWheelCounter.PulsesPerRound = (uint)pulsesPerRound;
								crankshaftWheelCounter.GapPositionList = gapPosition;
								crankshaftWheelCounter.PulseDetectionEdge = (ePulseDetectionEdge)counterSlope;
								crankshaftWheelCounter.ZeroDetectionEdge = counterIndexSlope
									                                           ? eZeroDetectionEdge.Lagging
									                                           : eZeroDetectionEdge.Leading;
								crankshaftWheelCounter.ZeroIndexPosition = (uint)counterIndexPosition;
								crankshaftWheelCounter.IndexDivisor = (uint)counterIndexDivisor;
								if (crankshaftWheelCounter.SpecialParameters != null)
								{
									crankshaftWheelCounter.SpecialParameters.IndexShift = counterIndexShift;
									crankshaftWheelCounter.SpecialParameters.InterpolationEnabled =
										counterInterpolEnabled ? eActive.active : eActive.inactive;
								}

								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.CRANKSHAFTWHEELCOUNTER;
								break;
							default:
								infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Counter;
								Counter counter = infoTag.Sensor.SensorType.Counter;
								counter.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);

								SetElectricalRange(counter, elecRangeMax, elecRangeMin);

								counter.QuadratureSignalEnabled = false;
								counter.Signal2Enabled = eS2Enable.None;
								if (stemSensorType == 521)
								{
									counter.Signal2Enabled = eS2Enable.Frequency;
								}

								if ((stemSensorType == 522) || (stemSensorType == 523))
								{
									counter.Signal2Enabled = eS2Enable.Direction;
								}

								if (stemSensorType == 523)
								{
									counter.QuadratureSignalEnabled = true;
								}

								// Only a stored 1 enables the index; CreateDBCommand writes 1 or
								// 0.
								counter.IndexEnabled = counterIndexEnabled == 1;
								counter.IndexDivisor = counterIndexDivisor;
								counter.PulsesPerRound = pulsesPerRound;
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.COUNTER;
								break;
						}

						break;
					case 13:
						// Pulse
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Invalid;
						break;
					case 14:
						// Potentiometer
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Potentiometer;
						Potentiometer potentiometer = infoTag.Sensor.SensorType.Potentiometer;
						potentiometer.Resistance = gageResistance;

						// An explicit wiring is used as stored. With no wiring stored (-1), the
						// SADPara code picks it, and any code other than 25, 26 or 28 gives six
						// wires.
						if ((wiring != -1) && (wiring != 0))
						{
							potentiometer.Wiring = (eWirings)wiring;
						}
						else if (wiring == -1)
						{
							switch (sADPara)
							{
								case 25:
									potentiometer.Wiring = eWirings.ThreeWire;
									break;
								case 26:
									potentiometer.Wiring = eWirings.FourWire;
									break;
								case 28:
									potentiometer.Wiring = eWirings.FiveWire;
									break;
								case 29:
									potentiometer.Wiring = eWirings.SixWire;
									break;
								default:
									potentiometer.Wiring = eWirings.SixWire;
									break;
							}
						}

						potentiometer.Resistance = gageResistance;

						SetElectricalRange(potentiometer, elecRangeMax, elecRangeMin);

						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.POTENTIOMETER;
						break;
					case 15:
						// PWM
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.PWM;
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.PWM;
						PWM pwm = infoTag.Sensor.SensorType.PWM;
						// The detailed code picks the PWM mode: 539 PWM, 540 PULSEWIDTH_POS, 541
						// PERIOD. The maximum and the range go to that mode's own sub-object. Any
						// other code keeps the PWM sensor kind but marks the tag UNKNOWN.
						switch (stemSensorType)
						{
							case 539:
								pwm.Mode = ePWMMode.PWM;
								pwm.Pwm.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);
								SetElectricalRange(pwm.Pwm, elecRangeMax, elecRangeMin);
								break;
							case 540:
								pwm.Mode = ePWMMode.PULSEWIDTH_POS;
								pwm.PulseWidth.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);
								SetElectricalRange(pwm.PulseWidth, elecRangeMax, elecRangeMin);
								break;
							case 541:
								pwm.Mode = ePWMMode.PERIOD;
								pwm.Period.MaxElectrical = GetMaxElectrical(infoTag.Sensor.ScalingType, range, maxElectrical);
								SetElectricalRange(pwm.Period, elecRangeMax, elecRangeMin);
								break;
							default:
								infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.UNKNOWN;
								break;
						}

						break;
					case 16:
						// NMEA
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.Invalid;
						break;
					case 30:
						// SSI
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.SSI;
						SSI ssi = infoTag.Sensor.SensorType.SSI;
						// The clock is stored as an index from 0 to 3 and the resolution as an
						// offset from the enum value, see GetSSIResolutions; the coding is cast
						// directly.
						ssi.SSIClockFreq = GetSSIClockFrequencies(sSIClockFrequency);
						ssi.SSICoding = (eSSICodings)sSICoding;
						ssi.SSIResolution = GetSSIResolutions(sSIResolution);
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.SSI;
						break;
					case 100:
						// CAN
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.CAN;
						// CAN fields are copied by direct casts from their stored numbers. The
						// description becomes the signal name, and a unit with no enum value is
						// kept as a user unit, as for ordinary sensors.
						CanSensor canSensor = infoTag.CanSensor;
						canSensor.BitSequence = (eBitSequence)cAN_ByteOrder;
						canSensor.ExtendedFrame = (eExtendedFrame)cAN_FrameFormat;
						canSensor.Identifier = (uint)cAN_ID;
						canSensor.Max = cAN_MaxVal;
						canSensor.Min = cAN_MinVal;
						canSensor.ModeBitSequence = (eBitSequence)cAN_ModeByteOrder;
						canSensor.ModeLength = (uint)cAN_ModeBitCount;
						canSensor.ModeStartbit = (uint)cAN_ModeStartBit;
						canSensor.ModeValue = cAN_ModeMode;
						canSensor.ModeValueFormat = (eModeValueFormats)cAN_ModeSig;
						canSensor.PhysicalUnit = GetPhysicalUnit(cAN_Unit);
						if (canSensor.PhysicalUnit == ePhysicalUnits.none)
						{
							canSensor.PhysicalUnitUser = cAN_Unit;
							canSensor.PhysicalUnit = ePhysicalUnits.UserUnit;
						}

						canSensor.RawValueFormat = (eRawValueFormat)cAN_RawValueFormat;
						canSensor.ScalingFactor = cAN_ScaleFac;
						canSensor.ScalingOffset = cAN_Offset;
						canSensor.SignalLength = (uint)cAN_BitCount;
						canSensor.SignalName = description;
						canSensor.SignalType = (eSignalType)cAN_SigType;
						canSensor.StartBit = (uint)cAN_StartBit;
						break;
					case 20:
						// Optical Strain
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.OpticalStrain;
						infoTag.Sensor.SensorType.OpticalStraingage.KFactor = gageFactor;
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.OPTICALSTRAIN;
						infoTag.Sensor.Supply = null;
						break;
					case 21:
						// Optical Temperature
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.OpticalTemperature;
						OpticalTemperature opticalTemperature = infoTag.Sensor.SensorType.OpticalTemperature;
						opticalTemperature.CalibrationFactorS0 = p2X;
						opticalTemperature.CalibrationFactorS1 = p1X;
						opticalTemperature.CalibrationFactorS2 = gageFactor;
						opticalTemperature.CalibrationFactorS3 = bridgeFactor;
						infoTag.Sensor.RefWavelength = p1Y;
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.OPTICALTEMPERATURE;
						infoTag.Sensor.Supply = null;
						break;
					case 22:
						// Optical Acceleration
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.OpticalAcceleration;
						infoTag.Sensor.SensorType.OpticalAccelerometer.CalibrationFactorS = gageFactor;
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.OPTICALACCELERATION;
						infoTag.Sensor.Supply = null;
						break;
					case 23:
						// Optical Generic
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.OpticalGeneric;
						OpticalGeneric opticalGeneric = infoTag.Sensor.SensorType.OpticalGeneric;
						opticalGeneric.CalibrationFactorS0 = p2X;
						opticalGeneric.CalibrationFactorS1 = p1X;
						opticalGeneric.CalibrationFactorS2 = gageFactor;
						opticalGeneric.CalibrationFactorS3 = bridgeFactor;
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.OPTICALGENERIC;
						infoTag.Sensor.Supply = null;
						break;
					case 24:
						// Optical Wawelength
						infoTag.Sensor.SensorType.ActiveType = eSensorTypes.OpticalWavelength;
						// The wavelength value type is stored in the SADPara column.
						infoTag.Sensor.SensorType.OpticalWavelength.Type = (eWavelengthValueTypes)sADPara;
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.OPTICALWAVELENGTH;
						infoTag.Sensor.Supply = null;
						break;
					// Unknown GenericType values keep the new Sensor with its default sensor kind
					// and mark the tag UNKNOWN.
					default:
						infoTag.SensorType = DatabaseUtils.InfoTag.SensorTypes.UNKNOWN;
						break;
				}
			}
			catch
			{
			} //catch
		} //ConvertDBFieldsToSensorObject

		private static double GetMaxElectrical(ScalingType scalingType, double range, double maxElectricalValue)
		{
			// Derives the maximum electrical input from the scaling and the Range column. A table
			// scales Range by the last point's X/Y ratio: last point (10, 500) with Range 1000
			// gives 10/500·1000 = 20, and GetRangeString turns 20 back into 1000. A zero
			// coordinate returns Range unchanged. Polynomials return the value parsed from their
			// scale data. Zero/span returns zero plus span, or only the zero when the span is
			// negative: zero 1 with span 4 gives 5, with span −4 gives 1.
			switch (scalingType.ActiveType)
			{
				case eScalingTypes.LinTable:
					var point = scalingType.LinTable.Points[scalingType.LinTable.NumberOfUsedPoints - 1];
					if ((point.X == 0) || (point.Y == 0))
					{
						return range;
					}
					else
					{
						return ((point.X / point.Y) * range);
					}
				case eScalingTypes.Polynom:
					return maxElectricalValue;
				case eScalingTypes.ZeroSpan:
					return
						scalingType.ZeroSpan.ElectricalSpan >=
						0
							       ? (scalingType.ZeroSpan.ElectricalZero.Value + scalingType.ZeroSpan.ElectricalSpan.Value)
							       : scalingType.ZeroSpan.ElectricalZero.Value;
			}

			return maxElectricalValue;
		}


		/// <summary>
		/// Writes min and max into the object's electrical range. A stored range whose min is not
		/// below its max, including the 0 and 0 of missing columns, is replaced: a Pt gets −200 to
		/// 850, a thermocouple gets the table range of its type, an object offering MaxElectrical
		/// gets ±|MaxElectrical|, and anything else gets 0 to 0. A NaN minimum, which is also the
		/// default, becomes the negated maximum. Trace: an empty range with MaxElectrical −10 gives
		/// −10 to 10.
		/// </summary>
		internal static void SetElectricalRange(ISensorCommons sensorCommons, double maxElectricalValue,
		                                       double minElectricalValue = double.NaN)
		{
			if (minElectricalValue >= maxElectricalValue)
			{
				if (sensorCommons is Pt)
				{
					minElectricalValue = -200;
					maxElectricalValue = 850;
				}
				else if (sensorCommons is ThermoCouple tc)
				{
					GetThermocoupleRange(tc.ThermoCoupleType, out minElectricalValue, out maxElectricalValue);
				}
				else if (sensorCommons is IMaxElectricalSensor maeSensor)
				{
					minElectricalValue = Double.NaN;
					// A null MaxElectrical counts as 0. The NaN minimum set here is turned into
					// the negated maximum just below.
					maxElectricalValue = Math.Abs(maeSensor.MaxElectrical ?? 0);
				}
				else
				{
					minElectricalValue = 0;
					maxElectricalValue = 0;
				}
			}

			if (double.IsNaN(minElectricalValue))
			{
				minElectricalValue = -maxElectricalValue;
			}

			if (sensorCommons.ElectricalRange != null)
			{
				sensorCommons.ElectricalRange.Max = maxElectricalValue;
				sensorCommons.ElectricalRange.Min = minElectricalValue;
			}
			else
			{
				// exceptional case: currently no generic field or property available
				var type = sensorCommons.GetType();
				// The field lookup runs once per runtime type and is cached. Only a found field is
				// cached; when none exists, the range is left as it is.
				if (!m_ElecRangeFieldInfos.TryGetValue(type, out FieldInfo fieldInfo))
				{
					fieldInfo = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(
						fi => fi.FieldType == typeof(ElecRange));
					if (fieldInfo == null)
					{
						return;
					}

					m_ElecRangeFieldInfos.Add(type, fieldInfo);
				}

				ElecRange range = new ElecRange()
				{
					Max = maxElectricalValue,
					Min = minElectricalValue
				};

				// A new ElecRange object replaces whatever the field held.
				fieldInfo.SetValue(sensorCommons, range);
			}
		}

		/// <summary>
		/// Reads the fallback range of a thermocouple type from the static table. The indexer
		/// throws KeyNotFoundException for a type that is not in it, such as none.
		/// </summary>
		private static void GetThermocoupleRange(eThermoCoupleTypes thermocoupleType, out double elecRangeMin,
		                                         out double elecRangeMax)
		{
			(double elecRangeMin, double elecRangeMax ) myElecRange = m_ThermocoupleElecRanges[thermocoupleType];
			var (elecRangeMinTmp, elecRangeMaxTmp) = myElecRange;
			elecRangeMin = elecRangeMinTmp;
			elecRangeMax = elecRangeMaxTmp;
		}

		//**********************************************************************
		private static eWirings GetWiringFromSADPara(int sadPara)
		{
			// Maps the SADPara wiring codes to wirings; CreateDBCommand writes the reverse mapping
			// into the SADPara slot. Codes outside 25 to 29 give none.
			switch (sadPara)
			{
				case 27:
					return eWirings.TwoWire;
				case 25:
					return eWirings.ThreeWire;
				case 26:
					return eWirings.FourWire;
				case 28:
					return eWirings.FiveWire;
				case 29:
					return eWirings.SixWire;
				default:
					return eWirings.none;
			} //switch
		} //GetWiringFromSADPara

		//**********************************************************************
		private static ePtTypes GetPTType(int sensorType)
		{
			// Detailed codes 500 to 503 select the four PT types. GetSensorTypeStringFromPTType is
			// the inverse and returns an empty string for none.
			switch (sensorType)
			{
				case 500: // PT100
					return ePtTypes.PT100;
				case 501: // PT200
					return ePtTypes.PT200;
				case 502: // PT500
					return ePtTypes.PT500;
				case 503: // PT1000
					return ePtTypes.PT1000;
				default:
					return ePtTypes.none;
			} //switch
		} //GetPTType

		//**********************************************************************
		private static eWirings GetWiring(int sensorType)
		{
			// Only the quarter-bridge codes carry a wiring. Every other code, including all half
			// and full bridges, gives none, so the caller falls back to the bridge type.
			switch (sensorType)
			{
				case 371: // 120 Ohm Viertel-Brücke 3-Leiter
				case 372: // 350 Ohm Viertel-Brücke 3-Leiter
				case 373: // 700 Ohm Viertel-Brücke 3-Leiter
				case 374: // 1000 Ohm Viertel-Brücke 3-Leiter
				case 375: // Viertel-Brücke 3-Leiter
					return eWirings.ThreeWire;
				case 368: // 120 Ohm Viertel-Brücke 4-Leiter
				case 369: // 350 Ohm Viertel-Brücke 4-Leiter
				case 370: // 700 Ohm Viertel-Brücke 4-Leiter
				case 376: // 1000 Ohm Viertel-Brücke 4-Leiter
				case 377: // Viertel-Brücke 4-Leiter
					return eWirings.FourWire;
			} //switch

			return eWirings.none;
		} //GetWiring

		//**********************************************************************
		private static eThermoCoupleTypes GetTCType(int sensorType)
		{
			// Inverse of GetSensorTypeStringFromThermoCoupleType for codes 450 to 463. Anything
			// else gives none, including the 449 written for an unknown type.
			switch (sensorType)
			{
				case 463: // Cu50...
					return eThermoCoupleTypes.Ni18;
				case 454: // Typ B
					return eThermoCoupleTypes.eTCType_B;
				case 458: // Typ C
					return eThermoCoupleTypes.eTCType_C;
				case 459: // Typ D
					return eThermoCoupleTypes.eTCType_D;
				case 455: // Typ E
					return eThermoCoupleTypes.eTCType_E;
				case 460: // Typ L_Fe
					return eThermoCoupleTypes.eTCType_L;
				case 450: // Typ J
					return eThermoCoupleTypes.eTCType_J;
				case 451: // Typ K
					return eThermoCoupleTypes.eTCType_K;
				case 461: // Typ L_Lnejerc
					return eThermoCoupleTypes.eTCType_LBII;
				case 457: // Typ N
					return eThermoCoupleTypes.eTCType_N;
				case 456: // Typ R
					return eThermoCoupleTypes.eTCType_R;
				case 453: // Typ S
					return eThermoCoupleTypes.eTCType_S;
				case 452: // Typ T
					return eThermoCoupleTypes.eTCType_T;
				case 462: // Typ U
					return eThermoCoupleTypes.eTCType_U;
				default:
					return eThermoCoupleTypes.none;
			} //switch
		} //GetTCType

		//**********************************************************************
		private static eBridgeTypes GetBridgeType(int sensorType)
		{
			// Maps every code from 350 to 377 to a quarter, half or full bridge. It accepts more
			// codes than CreateDBCommand writes, for example 355 and 358 to 361.
			switch (sensorType)
			{
				//StrainGage
				case 368: // 120 Ohm Viertel-Brücke Kanal 1
				case 369: // 350 Ohm Viertel-Brücke Kanal 1
				case 370: // 700 Ohm Viertel-Brücke Kanal 1
				case 371: // 120 Ohm Viertel-Brücke 3-Leiter
				case 372: // 350 Ohm Viertel-Brücke 3-Leiter
				case 373: // 700 Ohm Viertel-Brücke 3-Leiter
				case 374: // 1000 Ohm Viertel-Brücke 3-Leiter
				case 375: // Viertel-Brücke 3-Leiter
				case 376: // 1000 Ohm Viertel-Brücke 4-Leiter
				case 377: // Viertel-Brücke 4-Leiter
					return eBridgeTypes.QuaterBridge;
				case 365: // 120 Ohm Halb-Brücke
				case 366: // 350 Ohm Halb-Brücke
				case 367: // 700 Ohm Halb-Brücke
					return eBridgeTypes.HalfBridge;
				case 362: // 120 Ohm Vollbrücke
				case 363: // 350 Ohm Vollbrücke
				case 364: // 700 Ohm Vollbrücke
					return eBridgeTypes.FullBridge;
				case 361: // Standard Halb-Brücke
					return eBridgeTypes.HalfBridge;
				case 360: // Standard Vollbrücke
					return eBridgeTypes.FullBridge;
				case 359: // Ind Halb-Brücke
					return eBridgeTypes.HalfBridge;
				case 358: // Ind Vollbrücke
					return eBridgeTypes.FullBridge;
				case 357: // UCA Halb-Brücke
					return eBridgeTypes.HalfBridge;
				case 356: // UCA Vollbrücke
					return eBridgeTypes.FullBridge;
				case 355: // MGCplus Viertel-Brücke
					return eBridgeTypes.QuaterBridge;
				case 354: // MGCplus Halb-Brücke
					return eBridgeTypes.HalfBridge;
				case 353: // MGCplus Vollbrücke
					return eBridgeTypes.FullBridge;
				case 352: // CX22-2DMSR Viertel-Brücke
					return eBridgeTypes.QuaterBridge;
				case 351: // CX22-2DMSR Halb-Brücke
					return eBridgeTypes.HalfBridge;
				case 350: // CX22-2DMSR Vollbrücke
					return eBridgeTypes.FullBridge;
				default:
					return eBridgeTypes.none;
			} //switch
		} //GetBridgeType

		//**********************************************************************
		// Returns the sensor type for bridge type, wiring and resistance
		private static int GetStrainGageSensorType(eBridgeTypes bridgeType, eWirings wiring, double resistance,
		                                           out bool isCustom)
		{
			// Inverse of GetBridgeType, GetWiring and GetStrainGageResistance for strain gages.
			// Resistances of 120, 350 and 700 Ω, and 1000 Ω for quarter bridges, map to fixed
			// codes. Any other value gives a generic code and sets isCustom, which tells the
			// caller to store the resistance separately. Trace: a full bridge of 500 Ω gives 353
			// with isCustom, and reading 353 back yields a full bridge that takes 500 from
			// Resistance. A quarter bridge with neither three nor four wires, or a bridge type of
			// none, gives 0.
			isCustom = false;
			switch (bridgeType)
			{
				case eBridgeTypes.QuaterBridge:
					switch (wiring)
					{
						case eWirings.ThreeWire:
							if (resistance == 120)
							{
								return 371; // 120 Ohm Viertel-Brücke 3-Leiter
							}
							else if (resistance == 350)
							{
								return 372; // 350 Ohm Viertel-Brücke 3-Leiter
							}
							else if (resistance == 700)
							{
								return 373; // 700 Ohm Viertel-Brücke 3-Leiter
							}
							else if (resistance == 1000)
							{
								return 374; // 1000 Ohm Viertel-Brücke 3-Leiter
							}
							else
							{
								isCustom = true;
								return 375; // VB3L
							}
						case eWirings.FourWire:
							if (resistance == 120)
							{
								return 368; // 120 Ohm Viertel-Brücke 4-Leiter
							}
							else if (resistance == 350)
							{
								return 369; // 350 Ohm Viertel-Brücke 4-Leiter
							}
							else if (resistance == 700)
							{
								return 370; // 700 Ohm Viertel-Brücke 4-Leiter
							}
							else if (resistance == 1000)
							{
								return 376; // 1000 Ohm Viertel-Brücke 4-Leiter
							}
							else
							{
								isCustom = true;
								return 377; // VB4L
							}
					}

					break;
				case eBridgeTypes.HalfBridge:
					if (resistance == 120)
					{
						return 365; // 120 Ohm Halb-Brücke Kanal 1
					}
					else if (resistance == 350)
					{
						return 366; // 350 Ohm Halb-Brücke Kanal 1
					}
					else if (resistance == 700)
					{
						return 367; // 700 Ohm Halb-Brücke Kanal 1
					}
					else
					{
						isCustom = true;
						return 354; // Halb-Brücke
					}
				case eBridgeTypes.FullBridge:
					if (resistance == 120)
					{
						return 362; // 120 Ohm Vollbrücke Kanal 1
					}
					else if (resistance == 350)
					{
						return 363; // 350 Ohm Vollbrücke Kanal 1
					}
					else if (resistance == 700)
					{
						return 364; // 700 Ohm Vollbrücke Kanal 1
					}
					else
					{
						isCustom = true;
						return 353; // Vollbrücke
					}
			} //switch

			return 0;
		} //GetStrainGageSensorType

		//**********************************************************************
		private static double? GetStrainGageResistance(int sensorType)
		{
			// Returns the resistance implied by a fixed-resistance code. Generic codes give null,
			// so the caller uses the Resistance column or 350 Ω.
			switch (sensorType)
			{
				case 376: // 1000 Ohm Viertel-Brücke 4-Leiter
					return 1000;
				case 374: // 1000 Ohm Viertel-Brücke 3-Leiter
					return 1000;
				case 373: // 700 Ohm Viertel-Brücke 3-Leiter
					return 700;
				case 372: // 350 Ohm Viertel-Brücke 3-Leiter
					return 350;
				case 371: // 120 Ohm Viertel-Brücke 3-Leiter
					return 120;
				case 370: // 700 Ohm Viertel-Brücke 4-Leiter
					return 700;
				case 369: // 350 Ohm Viertel-Brücke 4-Leiter
					return 350;
				case 368: // 120 Ohm Viertel-Brücke 4-Leiter
					return 120;
				case 367: // 700 Ohm Halb-Brücke
					return 700;
				case 366: // 350 Ohm Halb-Brücke
					return 350;
				case 365: // 120 Ohm Halb-Brücke
					return 120;
				case 364: // 700 Ohm Vollbrücke
					return 700;
				case 363: // 350 Ohm Vollbrücke
					return 350;
				case 362: // 120 Ohm Vollbrücke
					return 120;
				default:
					return null;
			} //switch
		} //GetStrainGageResistance

		//**************************************************************************
		public static ePhysicalUnits GetPhysicalUnit(string physicalUnit, bool noErrorLog = false)
		{
			// Trailing spaces are cut before the cache lookup, so padded and unpadded database
			// text share one entry. physicalUnit must not be null.
			physicalUnit = physicalUnit.TrimEnd(' ');
			if (m_PhysicalUnitsStorage.ContainsKey(physicalUnit))
			{
				return m_PhysicalUnitsStorage[physicalUnit];
			}

			// The text 1 is read as no unit without asking the localization helper, and a unitless
			// ratio is folded into none as well. Callers then keep the original text as a user
			// unit.
			ePhysicalUnits unit = physicalUnit == "1"
				                      ? ePhysicalUnits.none
				                      :LocalizationHelper.GetPhysicalUnit(physicalUnit, noErrorLog);
			if (unit == ePhysicalUnits.unitlessratio)
			{
				unit = ePhysicalUnits.none;
			}

			// A text read as none is kept as a user unit by the callers, so it is not cached: the
			// reverse lookup of GetPhysicalUnitString would hand it back for none.
			if (unit != ePhysicalUnits.none)
			{
				m_PhysicalUnitsStorage.Add(physicalUnit, unit);
			}
			return unit;
		} //GetPhysicalUnit

		//*********************************************************************************
		private static eSSIClockFrequencies GetSSIClockFrequencies(int dbEnum)
		{
			// Stored indices 0 to 3 map to khz100, khz200, khz500 and mhz1. CreateDBCommand writes
			// the same indices, and -1 for none.
			switch (dbEnum)
			{
				case 0:
					return eSSIClockFrequencies.khz100;
				case 1:
					return eSSIClockFrequencies.khz200;
				case 2:
					return eSSIClockFrequencies.khz500;
				case 3:
					return eSSIClockFrequencies.mhz1;
				default:
					return eSSIClockFrequencies.none;
			}
		} //GetSSIClockFrequencies

		//*********************************************************************************
		private static eSSIResolutions GetSSIResolutions(int dbEnum)
		{
			// The stored resolution is the enum value minus 12, and -1 means none. Trace: a stored
			// 4 gives enum value 16, and CreateDBCommand subtracts 12 again when writing.
			if (dbEnum == -1)
			{
				return eSSIResolutions.none;
			}

			return (eSSIResolutions)(dbEnum + 12);
		} //GetSSIResolutions

		//*********************************************************************************
		private static eExcitationFrequencies GetExcitationFrequencyEnumFromHz(int excitationFrequency)
		{
			// Maps a stored frequency in Hz onto a supported step by fixed thresholds; -1, 0 and
			// 32001 are special values. Trace: 500 Hz gives Hz600, 5000 gives Hz4800 and 10000
			// gives Hz9600. Each nominal value that GetHzFromExcitationFrequencyEnum writes lies
			// inside its own band, so a round trip keeps the enum value.
			switch (excitationFrequency)
			{
				case -1:
					return eExcitationFrequencies.introlab;
				case 0:
					return eExcitationFrequencies.DC;
				case 32001:
					return eExcitationFrequencies.Khz33;
				default:
					if (excitationFrequency < 150)
					{
						return eExcitationFrequencies.Hz75;
					}
					else if (excitationFrequency < 412)
					{
						return eExcitationFrequencies.Hz225;
					}
					else if (excitationFrequency < 900)
					{
						return eExcitationFrequencies.Hz600;
					}
					else if (excitationFrequency < 3000)
					{
						return eExcitationFrequencies.Hz1200;
					}
					else if (excitationFrequency < 7200)
					{
						return eExcitationFrequencies.Hz4800;
					}
					else
					{
						return eExcitationFrequencies.Hz9600;
					}
			}
		} //GetExcitationFrequencyEnumFromHz

		//*********************************************************************************
		private static int GetHzFromExcitationFrequencyEnum(eExcitationFrequencies excitationFreqEnum)
		{
			// Inverse of the mapping above, returning nominal values. An enum value not listed
			// gives -1, which reads back as introlab.
			switch (excitationFreqEnum)
			{
				case eExcitationFrequencies.introlab:
					return -1;
				case eExcitationFrequencies.DC:
					return 0;
				case eExcitationFrequencies.Khz33:
					return 32001;
				case eExcitationFrequencies.Hz75:
					return 75;
				case eExcitationFrequencies.Hz225:
					return 225;
				case eExcitationFrequencies.Hz600:
					return 600;
				case eExcitationFrequencies.Hz1200:
					return 1200;
				case eExcitationFrequencies.Hz4800:
					return 4800;
				case eExcitationFrequencies.Hz9600:
					return 9600;
			}

			return -1;
		} //GetHzFromExcitationFrequencyEnum

		//**************************************************************************
		// returns a SQL expression string when the command is valid,
		// otherwise returns empty string
		private static string CreateDBCommand(DatabaseUtils.DBCommands command, InfoTag infoTag, int indexGroup,
		                                      int indexPosition)
		{
			// Builds the SQL that stores a tag's sensor in SenPara. Values are first collected as
			// text in fields, one slot per column name in sensorFields, and isInt marks by
			// position which columns are written without quotes. Null slots are not written at
			// all, which is how an UPDATE leaves other columns alone. Several steps change the
			// sensor object itself: a blank serial number becomes a space, Default scaling may
			// become ZeroSpan, and a large CAN identifier switches the frame to extended.
			StringBuilder sb = new StringBuilder();
			int startLength = 0;

			// The order of this array fixes every numeric index used below (fields[11] is
			// ScaleType, fields[16] Range, fields[21] ScaleData5 and so on) and must stay aligned
			// with isInt. Inserting a column anywhere but at the end shifts all of them.
			string[] sensorFields =
			{
				"TID",
				"Description",
				"GenericType",
				"Type",
				"SensorType",
				"ElectrUnit",
				"EngUnit",
				"GageFactor",
				"BridgeFactor",
				"SADPara",
				"Excitation",
				"ScaleType",
				"P1X",
				"P1Y",
				"P2X",
				"P2Y",
				"Range",
				"ScaleData1",
				"ScaleData2",
				"ScaleData3",
				"ScaleData4",
				"ScaleData5",
				"SNR",
				"Comment",
				"Store",
				"CalDate",
				"CalExpiration",
				"[Descriptor]",
				"CAN_ID",
				"CAN_FrameFormat",
				"CAN_ByteOrder",
				"CAN_ByteCount",
				"CAN_RawValueFormat",
				"CAN_SigType",
				"CAN_StartBit",
				"CAN_BitCount",
				"CAN_ScaleFac",
				"CAN_Offset",
				"CAN_MinVal",
				"CAN_MaxVal",
				"CAN_Unit",
				"CAN_ModeSig",
				"CAN_ModeByteOrder",
				"CAN_ModeMode",
				"CAN_ModeStartBit",
				"CAN_ModeBitCount",
				"ExcitationFrequency",
				"Resistance",
				"Wiring",
				"SSIResolution",
				"SSIClockFrequency",
				"SSICoding",
				"Manufacturer",
				"GroupIndex",
				"PositionIndex",
				"ActiveSupply",
				"CounterIndexEnabled",
				"CounterIndexDivisor",
				"CalInitials",
				"PulsesPerRound",
				"ActiveSupplyVoltage",
				"RangeMin",
				"IsUnique",
				"NeedsAdaptation",
				"ChannelName",
				"LastModified",
				"IRIGFormat",
				"GapPosition",
				"CounterSlope",
				"CounterIndexPosition",
				"CounterIndexShift",
				"CounterIndexSlope",
				"CounterInterpolEnabled",
				"BridgeResistanceFloat",
				"LongComment",
				"ElecRangeMin",
				"ElecRangeMax",
			};

			// Test for all fields: Are they numbers or texts
			string isInt =
				"00101001111111111000000000001111111111110111111111110111110111111010111111011"; //(0:text, 1:int)
			// isInt must have one character per entry of sensorFields, because the loops below
			// read it at every field position.
			string[] fields = new string[sensorFields.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				fields[i] = null;
			}

			// CAN entries fill only identity and CAN columns: GenericType 100, a fixed SensorType
			// 350, a single space for SNR and ElectrUnit, and a byte count of 8.
			if (infoTag.SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
			{
				fields[2] = 100.ToString();
				fields[4] = "350";
				fields[22] = " ";
				fields[1] = infoTag.CanSensor.SignalName;
				fields[0] = infoTag.Key;
				fields[5] = " ";
				fields[28] = GetNullableUIntAsString(infoTag.CanSensor.Identifier, String.Empty);
				// Identifiers above 2047, the largest 11-bit value, set the CanSensor itself to an
				// extended frame before the frame format is written.
				if ((!string.IsNullOrEmpty(fields[28])) && (int.Parse(fields[28]) > 2047))
				{
					infoTag.CanSensor.ExtendedFrame = eExtendedFrame.Extended;
				}

				fields[29] = ((int)infoTag.CanSensor.ExtendedFrame).ToString();
				fields[30] = ((int)infoTag.CanSensor.BitSequence).ToString();
				fields[31] = "8";
				fields[32] = ((int)infoTag.CanSensor.RawValueFormat).ToString();
				fields[33] = ((int)infoTag.CanSensor.SignalType).ToString();
				fields[34] = GetNullableUIntAsString(infoTag.CanSensor.StartBit, String.Empty);
				fields[35] = GetNullableUIntAsString(infoTag.CanSensor.SignalLength, String.Empty);
				fields[36] = GetNullableDoubleAsString(infoTag.CanSensor.ScalingFactor, "0");
				fields[37] = GetNullableDoubleAsString(infoTag.CanSensor.ScalingOffset, "0");
				fields[38] = GetNullableDoubleAsString(infoTag.CanSensor.Min, String.Empty);
				fields[39] = GetNullableDoubleAsString(infoTag.CanSensor.Max, String.Empty);
				// CAN_Unit is empty for none and holds the user text for UserUnit. Otherwise it
				// holds the cached or localized unit text, or the enum name when that text is
				// empty.
				if (infoTag.CanSensor.PhysicalUnit == ePhysicalUnits.none)
				{
					fields[40] = String.Empty;
				}
				else if (infoTag.CanSensor.PhysicalUnit == ePhysicalUnits.UserUnit)
				{
					fields[40] = infoTag.CanSensor.PhysicalUnitUser ?? string.Empty;
				}
				else if (string.IsNullOrEmpty(GetPhysicalUnitString(infoTag.CanSensor.PhysicalUnit)))
				{
					fields[40] = infoTag.CanSensor.PhysicalUnit.ToString();
				}
				else
				{
					fields[40] = GetPhysicalUnitString(infoTag.CanSensor.PhysicalUnit);
				}

				fields[41] = ((int)infoTag.CanSensor.ModeValueFormat).ToString();
				fields[42] = ((int)infoTag.CanSensor.ModeBitSequence).ToString();
				fields[43] = GetNullableLongAsString(infoTag.CanSensor.ModeValue, String.Empty);
				fields[44] = GetNullableLongAsString((long?)infoTag.CanSensor.ModeStartbit, String.Empty);
				fields[45] = GetNullableLongAsString((long?)infoTag.CanSensor.ModeLength, String.Empty);
			}
			else
			{
				fields[1] = infoTag.Sensor.Identification.SensorName;
				fields[0] = infoTag.Sensor.Identification.SensorID;

				// A blank serial number is replaced in the sensor object itself by one space, so
				// SNR is never written as an empty string.
				if (string.IsNullOrEmpty(infoTag.Sensor.Identification.SerialNumber))
				{
					infoTag.Sensor.Identification.SerialNumber = " ";
				}

				fields[22] = infoTag.Sensor.Identification.SerialNumber;
				fields[24] = infoTag.Sensor.Identification.Location;
				// A CalDate of 0 ticks counts as not calibrated. Both date slots then become
				// empty, so an UPDATE writes null and an INSERT leaves them out. Otherwise the
				// expiration is CalDate plus CalPeriod days, the inverse of the period computed
				// when reading.
				if (infoTag.Sensor.Identification.CalDate.Ticks != 0)
				{
					fields[25] = string.Format("{0:" + "yyyy-MM-dd" + "}", infoTag.Sensor.Identification.CalDate);
					DateTime calExp = infoTag.Sensor.Identification.CalDate.AddDays(infoTag.Sensor.Identification.CalPeriod);
					fields[26] = string.Format("{0:" + "yyyy-MM-dd" + "}", calExp);
				}
				else
				{
					fields[25] = string.Empty;
					fields[26] = string.Empty;
				}

				fields[23] = infoTag.Sensor.Identification.Comment;
				fields[27] = infoTag.Sensor.Identification.Description;
				fields[58] = infoTag.Sensor.Identification.CalInitials;

				// EngUnit stores the user text for a user unit and otherwise the text from
				// GetPhysicalUnitString; ElectrUnit always goes through GetPhysicalUnitString.
				if (infoTag.Sensor.PhysicalUnit == ePhysicalUnits.UserUnit)
				{
					fields[6] = infoTag.Sensor.PhysicalUnitUser ?? string.Empty;
				}
				else
				{
					fields[6] = GetPhysicalUnitString(infoTag.Sensor.PhysicalUnit);
				}

				fields[5] = GetPhysicalUnitString(infoTag.Sensor.SensorType.ElectricalUnit);
				// ElecRangeMin and ElecRangeMax are written only when the active type object
				// exposes an ElectricalRange. Otherwise both slots stay null, and an UPDATE keeps
				// the stored range.
				var sensorCommons = infoTag.Sensor.SensorType.ActiveObject as ISensorCommons;
				if ((sensorCommons != null) && (sensorCommons.ElectricalRange != null))
				{
					// The point format keeps these numeric slots valid SQL literals in every
					// culture.
					fields[75] = sensorCommons.ElectricalRange.Min.ToString(IFP.Point);
					fields[76] = sensorCommons.ElectricalRange.Max.ToString(IFP.Point);
				}

				fields[52] = infoTag.Sensor.Identification.ManufacturerName;
				fields[3] = infoTag.Sensor.Identification.TypeName;

				// Supply goes into ActiveSupply and, unchanged, into ActiveSupplyVoltage, the
				// column the reader prefers when it holds more than 1.0. A null supply, as on
				// optical sensors, writes neither column.
				fields[55] = GetNullableDoubleAsString(infoTag.Sensor.Supply, String.Empty);
				fields[60] = fields[55]; // the new doublpliacted database field
				// LastModified is stamped with local time on every insert and update of an
				// ordinary sensor; CAN entries leave it unset.
				fields[65] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

				eSensorTypes sensorType = infoTag.Sensor.SensorType.ActiveType;
				// Kinds that allow only default or table scaling are normalized here, as
				// ConvertDBFieldsToSensorObject does, before the scaling is encoded.
				switch (sensorType)
				{
					case eSensorTypes.Pt:
						if ((infoTag.Sensor.ScalingType.ActiveType != eScalingTypes.Default) &&
						    (infoTag.Sensor.ScalingType.ActiveType != eScalingTypes.LinTable))
						{
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						}

						break;
					case eSensorTypes.ThermoCouple:
						if ((infoTag.Sensor.ScalingType.ActiveType != eScalingTypes.Default) &&
						    (infoTag.Sensor.ScalingType.ActiveType != eScalingTypes.LinTable))
						{
							infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						}

						break;
					case eSensorTypes.OpticalStrain:
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						break;
					case eSensorTypes.OpticalTemperature:
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						break;
					case eSensorTypes.OpticalAcceleration:
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						break;
					case eSensorTypes.OpticalGeneric:
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						break;
					case eSensorTypes.OpticalWavelength:
						infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.Default;
						break;
				} //switch

				// For every other kind, Default scaling is stored as zero/span, and the sensor
				// object is changed to match with a newly constructed ZeroSpan.
				if ((infoTag.Sensor.ScalingType.ActiveType == eScalingTypes.Default) &&
				    (sensorType != eSensorTypes.Pt) &&
				    (sensorType != eSensorTypes.ThermoCouple) &&
				    (sensorType != eSensorTypes.OpticalStrain) &&
				    (sensorType != eSensorTypes.OpticalTemperature) &&
				    (sensorType != eSensorTypes.OpticalAcceleration) &&
				    (sensorType != eSensorTypes.OpticalGeneric) &&
				    (sensorType != eSensorTypes.OpticalWavelength))
				{
					infoTag.Sensor.ScalingType.ZeroSpan = new ZeroSpan();
					infoTag.Sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
				}

				// Encodes the scaling into ScaleType and its data columns in the formats
				// ConvertDBFieldsToSensorObject parses. The sensor-kind switch below may append a
				// range or maximum to the same text.
				switch (infoTag.Sensor.ScalingType.ActiveType)
				{
					case eScalingTypes.LinTable:
						// Table format: the count of values (two per point), then x~y pairs, then
						// the unit. Trace: the points (0,0) and (10,500) with unit bar give
						// 4~0~0~10~500~bar.
						fields[11] = "2";
						fields[17] = "" + (infoTag.Sensor.ScalingType.LinTable.NumberOfUsedPoints * 2);
						for (int i = 0; i < infoTag.Sensor.ScalingType.LinTable.NumberOfUsedPoints; i++)
						{
							// Coordinates use the point format, so a token never holds a comma,
							// although the reader accepts commas too.
							fields[17] += "~" + infoTag.Sensor.ScalingType.LinTable.Points[i].X.ToString(IFP.Point);
							fields[17] += "~" + infoTag.Sensor.ScalingType.LinTable.Points[i].Y.ToString(IFP.Point);
						}

						fields[17] += "~" + fields[6];
						break;
					case eScalingTypes.Polynom:
						// More than one segment is written as piecewise code 512 into ScaleData5:
						// the segment count, then start~n~factor~exponent… for each segment, then
						// the unit.
						if (infoTag.Sensor.ScalingType.Polynom.NumberOfUsedSegments > 1)
						{
							fields[11] = "512";
							fields[21] = "" + infoTag.Sensor.ScalingType.Polynom.NumberOfUsedSegments;
							for (int i = 0; i < infoTag.Sensor.ScalingType.Polynom.NumberOfUsedSegments; i++)
							{
								fields[21] += "~" +
								              infoTag.Sensor.ScalingType.Polynom.Segments[i].Start.ToString(IFP.Point);
								fields[21] += "~" +
								              infoTag.Sensor.ScalingType.Polynom.Segments[i].NumberOfUsedCoefficients;
								for (int j = 0;
								     j < infoTag.Sensor.ScalingType.Polynom.Segments[i].NumberOfUsedCoefficients;
								     j++)
								{
									fields[21] += "~" +
									              infoTag.Sensor.ScalingType.Polynom.Segments[i].a[j].Factor
									                     .ToString(IFP.Point);
									fields[21] += "~" +
									              infoTag.Sensor.ScalingType.Polynom.Segments[i].a[j].Exponent
									                     .ToString(IFP.Point);
								}
							}

							fields[21] += "~" + fields[6];
						}
						else if (infoTag.Sensor.ScalingType.Polynom.NumberOfUsedSegments >= 1)
						{
							// A single segment is written as code 4 into ScaleData2. Factors are
							// ordered by exponent from 0 up to the highest, with 0 for any missing
							// power, and exponents are truncated to whole numbers when matched.
							// Trace: factors 1.5 for x^0 and 0.1 for x^2 give 3~1.5~0~0.1~unit.
							// The segment start is not stored, so reading it back gives negative
							// infinity.
							fields[11] = "4";
							double maxExponent = double.MinValue;
							for (int i = 0; i < infoTag.Sensor.ScalingType.Polynom.Segments[0].NumberOfUsedCoefficients; i++)
							{
								if (infoTag.Sensor.ScalingType.Polynom.Segments[0].a[i].Exponent > maxExponent)
								{
									maxExponent = infoTag.Sensor.ScalingType.Polynom.Segments[0].a[i].Exponent;
								}
							}

							// The count is the highest exponent plus 1, or 0 when no coefficient
							// has an exponent of 0 or more.
							fields[18] = "" + (maxExponent >= 0 ? (int)maxExponent + 1 : 0);
							for (int i = 0; i <= (int)maxExponent; i++)
							{
								bool foundExponent = false;
								int haveExponentAt = 0;
								for (int j = 0; j < infoTag.Sensor.ScalingType.Polynom.Segments[0].NumberOfUsedCoefficients; j++)
								{
									if ((int)infoTag.Sensor.ScalingType.Polynom.Segments[0].a[j].Exponent == i)
									{
										foundExponent = true;
										haveExponentAt = j;
										break;
									}
								}

								if (foundExponent)
								{
									fields[18] += "~" + infoTag.Sensor.ScalingType.Polynom.Segments[0].a[haveExponentAt].Factor
									                           .ToString(IFP.Point);
								}
								else
								{
									fields[18] += "~0";
								}
							}

							fields[18] += "~" + fields[6];
						}

						break;
					case eScalingTypes.ZeroSpan:
						// Zero/span is stored as two points, P1=(zero, 0) and P2=(zero+span,
						// physical span), with Range equal to P2Y. Trace: zero 1, span 4 and
						// physical span 200 give P1X 1, P1Y 0, P2X 5, P2Y 200 and Range 200.
						fields[11] = "1";
						fields[12] = GetNullableDoubleAsString(infoTag.Sensor.ScalingType.ZeroSpan.ElectricalZero, String.Empty);
						fields[13] = "0";
						// ElectricalSpan and ElectricalZero must both hold values here.
						fields[14] = ((double)(infoTag.Sensor.ScalingType.ZeroSpan.ElectricalSpan.Value +
						                       infoTag.Sensor.ScalingType.ZeroSpan.ElectricalZero.Value)).ToString(IFP.Point);
						fields[15] = GetNullableDoubleAsString(infoTag.Sensor.ScalingType.ZeroSpan.PhysicalSpan, String.Empty);
						fields[16] = fields[15];
						break;
					case eScalingTypes.AffineTransformation:
						// Affine: ScaleData5 holds b~m, with 0 for a missing value.
						fields[11] = "64";
						fields[21] = GetNullableDoubleAsString(infoTag.Sensor.ScalingType.Gain.b, "0");
						fields[21] += "~" + GetNullableDoubleAsString(infoTag.Sensor.ScalingType.Gain.m, "0");
						break;
					case eScalingTypes.NoScaling:
						fields[11] = "128";
						break;
					case eScalingTypes.Default:
						fields[11] = "256";
						break;
					case eScalingTypes.Straingage:
						// Strain gages store ScaleType 0 with the fixed points (0,0) and
						// (4000,4000). The reader ignores these because GenericType 1 forces
						// strain-gage scaling, and for bridges Range is overwritten below with
						// MaxElectrical.
						fields[11] = "0";
						fields[12] = "0";
						fields[13] = "0";
						fields[14] = "4000";
						fields[15] = "4000";
						break;
					// Any other scaling, including Invalid, throws. The exception reaches
					// ModifySensor or AddSensor before their UPDATE or INSERT runs.
					default:
						throw new NotSupportedException("Scalingtype not yet supported for use in sensor database!");
				} //switch

				// This switch writes GenericType, the detailed SensorType code and the kind's own
				// columns, using the codes the reader maps back. Most kinds also derive Range from
				// MaxElectrical with GetRangeString and append a token to the scale text: the
				// range for a table, and the maximum electrical value for a polynomial, which the
				// reader takes from the last token. For zero/span, Range stays equal to P2Y.
				switch (infoTag.Sensor.SensorType.ActiveType)
				{
					case eSensorTypes.Resistor:
						fields[2] = "10";
						fields[4] = "475";
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.Resistor.MaxElectrical);
						// fields[11] holds the ScaleType code chosen above, so the value is
						// appended to whichever scale text that code uses.
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Resistor.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Resistor.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						// Wiring goes into SADPara with the codes GetWiringFromSADPara reads,
						// four-wire for anything unlisted. The Wiring column gets -1, so the
						// reader takes the SADPara code.
						switch (infoTag.Sensor.SensorType.Resistor.Wiring)
						{
							case eWirings.TwoWire:
								fields[9] = "27";
								break;
							case eWirings.ThreeWire:
								fields[9] = "25";
								break;
							case eWirings.FourWire:
								fields[9] = "26";
								break;
							case eWirings.FiveWire:
								fields[9] = "28";
								break;
							case eWirings.SixWire:
								fields[9] = "29";
								break;
							default:
								fields[9] = "26";
								break;
						}

						fields[48] = "-1";
						break;
					case eSensorTypes.Bridge:
						switch (infoTag.Sensor.ScalingType.ActiveType)
						{
							// For strain gages the detailed code comes from
							// GetStrainGageSensorType, and Resistance holds the impedance only for
							// a custom resistance, 0 otherwise. MaxElectrical goes into both Range
							// and ScaleData4; the reader takes it from Range when a wiring is
							// stored.
							case eScalingTypes.Straingage:
								fields[2] = "1";
								fields[4] = GetStrainGageSensorType(infoTag.Sensor.SensorType.Bridge.BridgeType,
								                                    infoTag.Sensor.SensorType.Bridge.Wiring,
								                                    infoTag.Sensor.SensorType.Bridge.Impedance.GetValueOrDefault(),
								                                    out bool isCustom).ToString();
								fields[47] = (isCustom ? infoTag.Sensor.SensorType.Bridge.Impedance.GetValueOrDefault().ToString() : "0");
								fields[48] = ((int)infoTag.Sensor.SensorType.Bridge.Wiring).ToString();
								fields[10] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.Bridge.ExciteAmplitude, String.Empty);
								fields[46] =
									GetHzFromExcitationFrequencyEnum(infoTag.Sensor.SensorType.Bridge.ExciteFrequency).ToString();
								fields[7] = GetNullableDoubleAsString(infoTag.Sensor.ScalingType.Straingage.KFactor, String.Empty);
								fields[8] = GetNullableDoubleAsString(infoTag.Sensor.ScalingType.Straingage.BridgeFactor, String.Empty);
								fields[16] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.Bridge.MaxElectrical, String.Empty);
								fields[20] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.Bridge.MaxElectrical, String.Empty);
								break;
							default:
								// Other bridges store GenericType 2 and code 350, 351 or 352 by
								// bridge type, which GetBridgeType maps back. A bridge type of
								// none leaves SensorType unwritten.
								fields[2] = "2";
								fields[48] = ((int)infoTag.Sensor.SensorType.Bridge.Wiring).ToString();
								if (infoTag.Sensor.SensorType.Bridge.BridgeType == eBridgeTypes.FullBridge)
								{
									fields[4] = "350";
								}
								else if (infoTag.Sensor.SensorType.Bridge.BridgeType == eBridgeTypes.HalfBridge)
								{
									fields[4] = "351";
								}
								else if (infoTag.Sensor.SensorType.Bridge.BridgeType == eBridgeTypes.QuaterBridge)
								{
									fields[4] = "352";
								}

								fields[10] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.Bridge.ExciteAmplitude, String.Empty);
								fields[46] =
									GetHzFromExcitationFrequencyEnum(infoTag.Sensor.SensorType.Bridge.ExciteFrequency).ToString();
								fields[47] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.Bridge.Impedance, String.Empty);
								fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.Bridge.MaxElectrical);
								if (fields[11] == "2")
								{
									fields[17] += "~" + fields[16];
								}
								else if (fields[11] == "4")
								{
									fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Bridge.MaxElectrical, "~",
									                                                String.Empty);
								}
								else if (fields[11] == "512")
								{
									fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Bridge.MaxElectrical, "~",
									                                                String.Empty);
								}
								else if (fields[11] == "1")
								{
									fields[16] = fields[15];
								}

								break;
						}

						break;
					case eSensorTypes.IndBridge:
						// Half and quarter IndBridges both store 357, so a quarter bridge reads
						// back as a half bridge.
						fields[2] = "11";
						fields[48] = ((int)infoTag.Sensor.SensorType.IndBridge.Wiring).ToString();
						switch (infoTag.Sensor.SensorType.IndBridge.BridgeType)
						{
							case eBridgeTypes.FullBridge:
								fields[4] = "356";
								break;
							case eBridgeTypes.HalfBridge:
								fields[4] = "357";
								break;
							case eBridgeTypes.QuaterBridge:
								fields[4] = "357";
								break;
						}

						fields[10] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.IndBridge.ExciteAmplitude, String.Empty);
						fields[46] =
							GetHzFromExcitationFrequencyEnum(infoTag.Sensor.SensorType.IndBridge.ExciteFrequency).ToString();
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.IndBridge.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.IndBridge.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.IndBridge.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.Counter:
						fields[2] = "12";
						// Second-signal codes, tested in this order: quadrature with direction
						// 523, frequency 521, direction 522, none 525. Quadrature without
						// direction falls through to the later tests.
						if (GetNullableBool(infoTag.Sensor.SensorType.Counter.QuadratureSignalEnabled, false) &&
						    (infoTag.Sensor.SensorType.Counter.Signal2Enabled == eS2Enable.Direction))
						{
							fields[4] = "523";
						}
						else if (infoTag.Sensor.SensorType.Counter.Signal2Enabled == eS2Enable.Frequency)
						{
							fields[4] = "521";
						}
						else if (infoTag.Sensor.SensorType.Counter.Signal2Enabled == eS2Enable.Direction)
						{
							fields[4] = "522";
						}
						else
						{
							fields[4] = "525";
						}

						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.Counter.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Counter.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Counter.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						// The index enable is written as 1 or 0, with 0 when unknown; the divisor
						// defaults to 1.
						fields[56] = GetNullableBoolAsString(infoTag.Sensor.SensorType.Counter.IndexEnabled, "1", "0", "0");
						fields[57] = GetNullableIntAsString(infoTag.Sensor.SensorType.Counter.IndexDivisor, "1");
						// PulsesPerRound is written as a whole number.
						fields[59] = infoTag.Sensor.SensorType.Counter.PulsesPerRound.ToString();
						break;
					case eSensorTypes.IndCounter:
						fields[2] = "12";
						fields[4] = "590";
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.IndCounter.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.IndCounter.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.IndCounter.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.IndCrankshaftWheelCounter:
						fields[2] = "12";
						fields[4] = "605";
						// Crankshaft-wheel counters also store pulses per round, the gap list,
						// both edges, the zero index position and the divisor. Index shift and
						// interpolation are stored only when SpecialParameters exists.
						fields[59] = infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.PulsesPerRound.ToString();
						fields[67] = infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.GapPositionList;
						fields[68] = ((int)infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.PulseDetectionEdge).ToString();
						fields[71] = ((int)infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.ZeroDetectionEdge).ToString();
						fields[69] = infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.ZeroIndexPosition.ToString();
						fields[57] = infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.IndexDivisor.ToString();
						if (infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.SpecialParameters != null)
						{
							fields[70] = infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.SpecialParameters.IndexShift.ToString();
							fields[72] =
								(infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.SpecialParameters.InterpolationEnabled == eActive.active) ? "1" : "0";
						}

						fields[16] = GetRangeString(infoTag.Sensor.ScalingType,
						                            infoTag.Sensor.SensorType.IndCrankshaftWheelCounter.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(
							                                                infoTag.Sensor.SensorType.IndCrankshaftWheelCounter
							                                                       .MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(
							                                                infoTag.Sensor.SensorType.IndCrankshaftWheelCounter
							                                                       .MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.CrankshaftWheelCounter:
						fields[2] = "12";
						fields[4] = "607";
						fields[59] = infoTag.Sensor.SensorType.CrankshaftWheelCounter.PulsesPerRound.ToString();
						fields[67] = infoTag.Sensor.SensorType.CrankshaftWheelCounter.GapPositionList;
						fields[68] = ((int)infoTag.Sensor.SensorType.CrankshaftWheelCounter.PulseDetectionEdge).ToString();
						fields[71] = ((int)infoTag.Sensor.SensorType.CrankshaftWheelCounter.ZeroDetectionEdge).ToString();
						fields[69] = infoTag.Sensor.SensorType.CrankshaftWheelCounter.ZeroIndexPosition.ToString();
						fields[57] = infoTag.Sensor.SensorType.CrankshaftWheelCounter.IndexDivisor.ToString();
						if (infoTag.Sensor.SensorType.CrankshaftWheelCounter.SpecialParameters != null)
						{
							fields[70] = infoTag.Sensor.SensorType.CrankshaftWheelCounter.SpecialParameters.IndexShift.ToString();
							fields[72] =
								(infoTag.Sensor.SensorType.CrankshaftWheelCounter.SpecialParameters.InterpolationEnabled == eActive.active) ? "1" : "0";
						}

						fields[16] = GetRangeString(infoTag.Sensor.ScalingType,
						                            infoTag.Sensor.SensorType.CrankshaftWheelCounter.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(
							                                                infoTag.Sensor.SensorType.CrankshaftWheelCounter
							                                                       .MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(
							                                                infoTag.Sensor.SensorType.CrankshaftWheelCounter
							                                                       .MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.Current:
						fields[2] = "5";
						fields[4] = "421";
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.Current.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Current.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Current.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.Frequency:
						fields[2] = "6";
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.Frequency.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Frequency.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Frequency.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						if (GetNullableBool(infoTag.Sensor.SensorType.Frequency.QuadratureSignalEnabled, false) &&
						    (infoTag.Sensor.SensorType.Frequency.Signal2Enabled == eS2Enable.Direction))
						{
							fields[4] = "523";
						}
						else if (infoTag.Sensor.SensorType.Frequency.Signal2Enabled == eS2Enable.Frequency)
						{
							fields[4] = "521";
						}
						else if (infoTag.Sensor.SensorType.Frequency.Signal2Enabled == eS2Enable.Direction)
						{
							fields[4] = "522";
						}
						else
						{
							// Plain frequency inputs without a second signal use 520, not the
							// counter's 525.
							fields[4] = "520";
						}

						break;
					case eSensorTypes.IndFrequency:
						fields[2] = "6";
						fields[4] = "591";
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.IndFrequency.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.IndFrequency.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.IndFrequency.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.IndCrankshaftWheelFrequency:
						fields[2] = "6";
						fields[4] = "604";
						fields[59] = infoTag.Sensor.SensorType.IndCrankshaftWheelFrequency.PulsesPerRound.ToString();
						fields[67] = infoTag.Sensor.SensorType.IndCrankshaftWheelFrequency.GapPositionList;
						fields[68] = ((int)infoTag.Sensor.SensorType.IndCrankshaftWheelFrequency.PulseDetectionEdge).ToString();
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType,
						                            infoTag.Sensor.SensorType.IndCrankshaftWheelFrequency.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(
							                                                infoTag.Sensor.SensorType.IndCrankshaftWheelFrequency
							                                                       .MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(
							                                                infoTag.Sensor.SensorType.IndCrankshaftWheelFrequency
							                                                       .MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.CrankshaftWheelFrequency:
						fields[2] = "6";
						fields[4] = "606";
						fields[59] = infoTag.Sensor.SensorType.CrankshaftWheelFrequency.PulsesPerRound.ToString();
						fields[67] = infoTag.Sensor.SensorType.CrankshaftWheelFrequency.GapPositionList;
						fields[68] = ((int)infoTag.Sensor.SensorType.CrankshaftWheelFrequency.PulseDetectionEdge).ToString();
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType,
						                            infoTag.Sensor.SensorType.CrankshaftWheelFrequency.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(
							                                                infoTag.Sensor.SensorType.CrankshaftWheelFrequency
							                                                       .MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(
							                                                infoTag.Sensor.SensorType.CrankshaftWheelFrequency
							                                                       .MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.IEPE:
						fields[2] = "31";
						fields[4] = "581";
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.IEPE.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.IEPE.MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.IEPE.MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.LVDT:
						fields[2] = "3";
						fields[4] = "380";
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.LVDT.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.LVDT.MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.LVDT.MaxElectrical, "~", String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.Potentiometer:
						fields[2] = "14";
						fields[4] = "385";
						fields[47] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.Potentiometer.Resistance, String.Empty);
						fields[48] = ((int)infoTag.Sensor.SensorType.Potentiometer.Wiring).ToString();
						// Potentiometers do not set Range here. The table text gets the P2Y slot
						// appended, and both polynomial texts get the P2X slot.
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[15];
						}
						else if (fields[11] == "4")
						{
							fields[18] += "~" + fields[14];
						}
						else if (fields[11] == "512")
						{
							fields[21] += "~" + fields[14];
						}

						// The SADPara codes are the same as for resistors, but a wiring not listed
						// here leaves SADPara unwritten.
						switch (infoTag.Sensor.SensorType.Potentiometer.Wiring)
						{
							case eWirings.ThreeWire:
								fields[9] = "25";
								break;
							case eWirings.FourWire:
								fields[9] = "26";
								break;
							case eWirings.FiveWire:
								fields[9] = "28";
								break;
							case eWirings.SixWire:
								fields[9] = "29";
								break;
						}

						break;
					case eSensorTypes.Pt:
						fields[2] = "7";
						// The PT code is empty for type none, and empty numeric slots are turned
						// into null below, so SensorType is then left out.
						fields[4] = GetSensorTypeStringFromPTType(infoTag.Sensor.SensorType.Pt.PtType);
						switch (infoTag.Sensor.SensorType.Pt.Wiring)
						{
							case eWirings.TwoWire:
								fields[9] = "27";
								break;
							case eWirings.ThreeWire:
								fields[9] = "25";
								break;
							case eWirings.FourWire:
								fields[9] = "26";
								break;
							case eWirings.FiveWire:
								fields[9] = "28";
								break;
							case eWirings.SixWire:
								fields[9] = "29";
								break;
							default:
								fields[9] = "26";
								break;
						}

						fields[48] = "-1";

						break;
					case eSensorTypes.PWM:
						fields[2] = "15";
						// The detailed code and Range come from the active mode's sub-object; no
						// range token is appended to the scale text for PWM.
						switch (infoTag.Sensor.SensorType.PWM.Mode)
						{
							case ePWMMode.PERIOD:
								fields[4] = "541";
								fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.PWM.Period.MaxElectrical);
								break;
							case ePWMMode.PULSEWIDTH_POS:
								fields[4] = "540";
								fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.PWM.PulseWidth.MaxElectrical);
								break;
							case ePWMMode.PWM:
								fields[4] = "539";
								fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.PWM.Pwm.MaxElectrical);
								break;
						}

						break;
					case eSensorTypes.SSI:
						fields[2] = "30";
						fields[4] = "580";
						// Clock and resolution use the inverse of GetSSIClockFrequencies and
						// GetSSIResolutions; -1 marks none for both.
						switch (infoTag.Sensor.SensorType.SSI.SSIClockFreq)
						{
							case eSSIClockFrequencies.khz100:
								fields[50] = "0";
								break;
							case eSSIClockFrequencies.khz200:
								fields[50] = "1";
								break;
							case eSSIClockFrequencies.khz500:
								fields[50] = "2";
								break;
							case eSSIClockFrequencies.mhz1:
								fields[50] = "3";
								break;
							default:
								fields[50] = "-1";
								break;
						}

						if (infoTag.Sensor.SensorType.SSI.SSIResolution == eSSIResolutions.none)
						{
							fields[49] = "-1"; // need a special case, here !
						}
						else
						{
							fields[49] = "" + ((int)infoTag.Sensor.SensorType.SSI.SSIResolution - 12);
						}

						fields[51] = ((int)infoTag.Sensor.SensorType.SSI.SSICoding).ToString();
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[15];
						}
						else if (fields[11] == "4")
						{
							fields[18] += "~" + fields[14];
						}
						else if (fields[11] == "512")
						{
							fields[21] += "~" + fields[14];
						}

						break;
					case eSensorTypes.ThermoCouple:
						fields[2] = "8";
						// Unknown thermocouple types write 449, which GetTCType reads back as
						// none.
						fields[4] = GetSensorTypeStringFromThermoCoupleType(
						                                                    infoTag.Sensor.SensorType.ThermoCouple.ThermoCoupleType);
						fields[47] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.ThermoCouple.Resistance, String.Empty);
						break;
					case eSensorTypes.Voltage:
						fields[2] = "4";
						fields[4] = "420";
						fields[16] = GetRangeString(infoTag.Sensor.ScalingType, infoTag.Sensor.SensorType.Voltage.MaxElectrical);
						if (fields[11] == "2")
						{
							fields[17] += "~" + fields[16];
						}
						else if (fields[11] == "4")
						{
							fields[18] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Voltage.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "512")
						{
							fields[21] += GetNullableDoubleAsPrecededString(infoTag.Sensor.SensorType.Voltage.MaxElectrical, "~",
							                                                String.Empty);
						}
						else if (fields[11] == "1")
						{
							fields[16] = fields[15];
						}

						break;
					case eSensorTypes.OpticalStrain:
						// Optical kinds store their factors in general columns (GageFactor,
						// BridgeFactor, P1X, P2X, P1Y and SADPara), matching the reader.
						fields[2] = "20";
						fields[4] = "602";
						fields[7] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalStraingage.KFactor, String.Empty);
						break;
					case eSensorTypes.OpticalTemperature:
						fields[2] = "21";
						fields[4] = "603";
						fields[14] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalTemperature.CalibrationFactorS0,
						                                       String.Empty);
						fields[12] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalTemperature.CalibrationFactorS1,
						                                       String.Empty);
						fields[7] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalTemperature.CalibrationFactorS2,
						                                      String.Empty);
						fields[8] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalTemperature.CalibrationFactorS3,
						                                      String.Empty);
						fields[13] = GetNullableDoubleAsString(infoTag.Sensor.RefWavelength, String.Empty);
						break;
					case eSensorTypes.OpticalAcceleration:
						fields[2] = "22";
						fields[4] = "608";
						fields[7] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalAccelerometer.CalibrationFactorS,
						                                      String.Empty);
						break;
					case eSensorTypes.OpticalGeneric:
						fields[2] = "23";
						fields[4] = "609";
						fields[14] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalGeneric.CalibrationFactorS0,
						                                       String.Empty);
						fields[12] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalGeneric.CalibrationFactorS1,
						                                       String.Empty);
						fields[7] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalGeneric.CalibrationFactorS2,
						                                      String.Empty);
						fields[8] = GetNullableDoubleAsString(infoTag.Sensor.SensorType.OpticalGeneric.CalibrationFactorS3,
						                                      String.Empty);
						break;
					case eSensorTypes.OpticalWavelength:
						fields[2] = "24";
						fields[4] = "610";
						fields[9] = ((int)infoTag.Sensor.SensorType.OpticalWavelength.Type).ToString();
						break;
				} //switch
			}

			// check for empty strings and replace them
			for (var i = 0; i < fields.Length; ++i)
			{
				// Numeric columns must not receive empty text, which would produce col= with no
				// value. Such slots are nulled, so UPDATE skips them and INSERT leaves them out,
				// while empty text columns still reach UPDATE as ''.
				if ((isInt[i] == '1') && string.IsNullOrEmpty(fields[i]))
				{
					fields[i] = null;
				}
			}

			// UPDATE writes every non-null slot, TID included, and matches the row by the old Key,
			// so a changed SensorID renames the row. Empty CalDate or CalExpiration become null;
			// any other empty text becomes ''.
			if (command == DatabaseUtils.DBCommands.Update)
			{
				// UPDATE Database
				sb.Append(@"UPDATE SenPara Set ");
				startLength = sb.Length;
				for (int i = 0; i < fields.Length; i++)
				{
					if (fields[i] != null)
					{
						if (isInt.Substring(i, 1) == "1")
						{
							// Numeric slots go in unquoted, exactly as built above.
							sb.AppendFormat(@", {0}={1}", sensorFields[i], fields[i]);
						}
						else
						{
							if ((i == 25) || (i == 26))
							{
								if (string.IsNullOrEmpty(fields[i]))
								{
									sb.AppendFormat(@", {0}=null", sensorFields[i]);
									continue;
								}
							}

							// Text is quoted, with embedded quotes doubled.
							sb.AppendFormat(@", {0}='{1}'", sensorFields[i], fields[i].Replace("'", "''"));
						}
					}
				}

				// The leading comma of the first assignment sits at startLength and is removed.
				// With no assignment at all, the method returns an empty string instead of a bare
				// SET.
				if (sb.Length > startLength)
				{
					sb = sb.Remove(startLength, 1);
				}
				else
				{
					return String.Empty;
				}

				sb.AppendFormat(@" WHERE TID ='{0}'", EscapeSqlString(infoTag.Key));
			}
			else if (command == DatabaseUtils.DBCommands.Insert)
			{
				// INSERT INTO
				fields[53] = "" + indexGroup;
				fields[54] = "" + indexPosition;
				sb.AppendFormat(@"INSERT INTO SenPara ( {0}", sensorFields[0]);
				startLength = sb.Length;
				for (int i = 1; i < fields.Length; i++)
				{
					if (!String.IsNullOrEmpty(fields[i]))
					{
						sb.AppendFormat(@", {0}", sensorFields[i]);
					}
				}

				if (sb.Length == startLength)
				{
					return string.Empty;
				}

				sb.AppendFormat(@" ) VALUES ( '{0}'", EscapeSqlString(fields[0]));
				for (int i = 1; i < fields.Length; i++)
				{
					if (!String.IsNullOrEmpty(fields[i]))
					{
						if (isInt[i] == '1')
						{
							sb.AppendFormat(@", {0}", fields[i]);
						}
						else
						{
							sb.AppendFormat(@", '{0}'", fields[i].Replace("'", "''"));
						}
					}
				}

				sb.Append(" )");
			}

			return sb.ToString();
		} //CreateDBCommand

		//*********************************************************************************
		// Helper method to calculate the Max Electrical of our channel
		private static string GetRangeString(ScalingType scaling, double? maxElectrical)
		{
			// Inverse of GetMaxElectrical: turns a maximum electrical value into the physical
			// Range. Trace: a table ending at (10, 500) with maximum 20 gives 20·500/10 = 1000. A
			// missing maximum counts as 0. An empty table or a zero coordinate returns the maximum
			// itself, zero/span returns the physical span, and affine returns the maximum.
			// Polynomial and other scalings return an empty string, so Range is not written.
			if (maxElectrical == null)
			{
				maxElectrical = 0;
			}

			switch (scaling.ActiveType)
			{
				case eScalingTypes.LinTable:
					int i = scaling.LinTable.NumberOfUsedPoints - 1;
					if ((i >= 0) && (scaling.LinTable.Points[i].X != 0) && (scaling.LinTable.Points[i].Y != 0))
					{
						return ((maxElectrical * scaling.LinTable.Points[i].Y) /
						        scaling.LinTable.Points[i].X).Value.ToString(IFP.Point);
					}
					return maxElectrical.Value.ToString(IFP.Point);
				case eScalingTypes.Polynom:
					return string.Empty;
				case eScalingTypes.ZeroSpan:
					return GetNullableDoubleAsString(scaling.ZeroSpan.PhysicalSpan, String.Empty);
				case eScalingTypes.AffineTransformation:
					return maxElectrical.Value.ToString(IFP.Point);
				default:
					return string.Empty;
			}
		} //GetRangeString

		//*********************************************************************************
		// get Nullable double Value with provided default value
		private static double GetNullableDouble(double? nullableValue, double defaultValue)
		{
			return nullableValue.GetValueOrDefault(defaultValue);
		}

		//*********************************************************************************
		// get Nullable double Value and convert into string
		// provide an empty string or zero value as default value
		private static string GetNullableDoubleAsString(double? nullableValue, string defaultValue)
		{
			if (nullableValue == null)
			{
				return defaultValue;
			}

			return nullableValue.Value.ToString(IFP.Point);
		}

		//*********************************************************************************
		// get Nullable double Value and convert into prefixed string
		// if not, return provided default value
		private static string GetNullableDoubleAsPrecededString(double? nullableValue, string precede, string defaultValue)
		{
			// Appends ~value to scale data only when the value exists; a null value adds nothing
			// rather than a bare ~.
			if (nullableValue == null)
			{
				return defaultValue;
			}

			return precede + nullableValue.Value.ToString(IFP.Point);
		}

		//*********************************************************************************
		// get Nullable long Value and convert into string
		// provide an empty string or zero value as default value
		private static string GetNullableLongAsString(long? nullableValue, string defaultValue)
		{
			if (nullableValue == null)
			{
				return defaultValue;
			}

			return nullableValue.Value.ToString();
		}

		//*********************************************************************************
		// get Nullable int Value and convert into string
		// provide an empty string or zero value as default value
		private static string GetNullableIntAsString(int? nullableValue, string defaultValue)
		{
			if (nullableValue == null)
			{
				return defaultValue;
			}

			return nullableValue.Value.ToString();
		}

		//*********************************************************************************
		// get Nullable uint Value and convert into string
		// provide an empty string or zero value as default value
		private static string GetNullableUIntAsString(uint? nullableValue, string defaultValue)
		{
			if (nullableValue == null)
			{
				return defaultValue;
			}

			return nullableValue.Value.ToString();
		}

		//*********************************************************************************
		// get Nullable bool Value with provided default value
		private static bool GetNullableBool(bool? nullableValue, bool defaultValue)
		{
			return nullableValue.GetValueOrDefault(defaultValue);
		}

		//*********************************************************************************
		// get Nullable bool Value with string trueValue need to be returned if value is true
		// string falseValue need to be returned if value is false
		// if not, return provided default value
		private static string GetNullableBoolAsString(bool? nullableValue, string trueValue, string falseValue,
		                                              string defaultValue)
		{
			if (nullableValue != null)
			{
				return nullableValue.Value ? trueValue : falseValue;
			}

			return defaultValue;
		}

		//*********************************************************************************
		private static string GetSensorTypeStringFromPTType(ePtTypes pttype)
		{
			switch (pttype)
			{
				case ePtTypes.PT100: // PT100
					return 500.ToString();
				case ePtTypes.PT200: // PT200
					return 501.ToString();
				case ePtTypes.PT500: // PT500
					return 502.ToString();
				case ePtTypes.PT1000: // PT1000
					return 503.ToString();
				default:
					return String.Empty;
			}
		} //GetSensorTypeStringFromPTType

		//*********************************************************************************
		private static string GetSensorTypeStringFromThermoCoupleType(eThermoCoupleTypes thermoCoupleType)
		{
			switch (thermoCoupleType)
			{
				case eThermoCoupleTypes.Ni18: //"Cu50..";
					return 463.ToString();
				case eThermoCoupleTypes.eTCType_B: //"Type B";
					return 454.ToString();
				case eThermoCoupleTypes.eTCType_C: //"Type C";
					return 458.ToString();
				case eThermoCoupleTypes.eTCType_D: //"Type D";
					return 459.ToString();
				case eThermoCoupleTypes.eTCType_E: //"Type E";
					return 455.ToString();
				case eThermoCoupleTypes.eTCType_L: //"Type L_Fe";
					return 460.ToString();
				case eThermoCoupleTypes.eTCType_J: //"Type J";
					return 450.ToString();
				case eThermoCoupleTypes.eTCType_K: //"Typ K";
					return 451.ToString();
				case eThermoCoupleTypes.eTCType_LBII: //"Type L_Lnejerc";
					return 461.ToString();
				case eThermoCoupleTypes.eTCType_N: //"Type N";
					return 457.ToString();
				case eThermoCoupleTypes.eTCType_R: //"Type R";
					return 456.ToString();
				case eThermoCoupleTypes.eTCType_S: //"Type S";
					return 453.ToString();
				case eThermoCoupleTypes.eTCType_T: //"Type T";
					return 452.ToString();
				case eThermoCoupleTypes.eTCType_U: //"Type U";
					return 462.ToString();
				default:
					return 449.ToString();
			}
		} //GetSensorTypeStringFromThermoCoupleType

		//*********************************************************************************
		public static string GetPhysicalUnitString(ePhysicalUnits physicalUnit)
		{
			// The reverse lookup scans the cache linearly. When the localized text is already the
			// key of a different value, it is returned without being cached, so the next call asks
			// the converter again.
			if (m_PhysicalUnitsStorage.ContainsValue(physicalUnit))
			{
				return m_PhysicalUnitsStorage.First(p => p.Value == physicalUnit).Key;
			}

			var value = m_LocalizedUnitConverter.GetLocalizedString(physicalUnit);
			if (!m_PhysicalUnitsStorage.ContainsKey(value))
			{
				m_PhysicalUnitsStorage.Add(value, physicalUnit);
			}

			return value;
		} //GetPhysicalUnitString

		//*********************************************************************************
		// doubles single quotes so a value can be placed inside a SQL string literal
		private static string EscapeSqlString(string value)
		{
			return value?.Replace("'", "''");
		}

		//*********************************************************************************
		private static int GetOrdinal(OleDbDataReader reader, string fieldName)
		{
			// GetOrdinal throws for a column that does not exist. The error is traced and -1 is
			// returned, so the typed helpers return their defaults and databases lacking newer
			// columns still load.
			int ordinal = -1;
			try
			{
				ordinal = reader.GetOrdinal(fieldName);
			}
			catch (Exception e)
			{
				Trace.TraceError("Error getting ordinal for field '{0}' ({1})", fieldName, e.Message);
			}

			return ordinal;
		}

		//*********************************************************************************
		private static string GetDBStringValue(OleDbDataReader reader, string fieldName)
		{
			int ordinal = GetOrdinal(reader, fieldName);
			if (ordinal > -1)
			{
				return GetDBStringValue(reader, ordinal);
			}

			return string.Empty;
		}

		//*********************************************************************************
		private static string GetDBStringValue(OleDbDataReader reader, int fieldNumber)
		{
			// A database null gives an empty string. A value of another type throws inside
			// GetString, which is traced as a warning and also gives an empty string.
			try
			{
				if (!reader.IsDBNull(fieldNumber))
				{
					return reader.GetString(fieldNumber);
				}
			}
			catch (Exception e)
			{
				Trace.TraceWarning("Error getting string from field '{0}' ({1})", reader.GetName(fieldNumber), e.Message);
			}

			return string.Empty;
		}

		//*********************************************************************************
		private static float GetDBSingleValue(OleDbDataReader reader, string fieldName)
		{
			int ordinal = GetOrdinal(reader, fieldName);
			if (ordinal > -1)
			{
				return GetDBSingleValue(reader, ordinal);
			}

			return 0.0f;
		}

		//*********************************************************************************
		private static float GetDBSingleValue(OleDbDataReader reader, int fieldNumber)
		{
			// Only REAL columns are read directly; for other column types GetFloat throws, and the
			// value reads as 0.
			try
			{
				if (!reader.IsDBNull(fieldNumber))
				{
					return reader.GetFloat(fieldNumber);
				}
			}
			catch (Exception e)
			{
				Trace.TraceWarning("Error getting Single from field '{0}' ({1})", reader.GetName(fieldNumber), e.Message);
			}

			return 0.0f;
		}

		//*********************************************************************************
		private static double GetDBDoubleValue(OleDbDataReader reader, string fieldName)
		{
			int ordinal = GetOrdinal(reader, fieldName);
			if (ordinal > -1)
			{
				return GetDBDoubleValue(reader, ordinal);
			}

			return 0.0;
		}

		//*********************************************************************************
		private static double GetDBDoubleValue(OleDbDataReader reader, int fieldNumber)
		{
			// Only DOUBLE columns are read directly; other types are traced and read as 0.
			try
			{
				if (!reader.IsDBNull(fieldNumber))
				{
					return reader.GetDouble(fieldNumber);
				}
			}
			catch (Exception e)
			{
				Trace.TraceWarning("Error getting Double from field '{0}' ({1})", reader.GetName(fieldNumber), e.Message);
			}

			return 0.0;
		}

		//*********************************************************************************
		private static bool GetDBBoolValue(OleDbDataReader reader, string fieldName)
		{
			int ordinal = GetOrdinal(reader, fieldName);
			// A missing column reads as false without touching the reader.
			return ordinal > -1 && GetDBBoolValue(reader, ordinal);
		}

		//*********************************************************************************
		private static bool GetDBBoolValue(OleDbDataReader reader, int fieldNumber)
		{
			try
			{
				if (!reader.IsDBNull(fieldNumber))
				{
					return reader.GetBoolean(fieldNumber);
				}
			}
			catch (Exception e)
			{
				Trace.TraceWarning("Error getting Boolean from field '{0}' ({1})", reader.GetName(fieldNumber), e.Message);
			}

			return false;
		}

		//*********************************************************************************
		private static int GetDBInt16Value(OleDbDataReader reader, string fieldName)
		{
			int ordinal = GetOrdinal(reader, fieldName);
			if (ordinal > -1)
			{
				return GetDBInt16Value(reader, ordinal);
			}

			return 0;
		}

		//**************************************************************************
		private static int GetDBInt16Value(OleDbDataReader reader, int fieldNumber)
		{
			// A REAL column holding an integer code falls back to the float read and is truncated,
			// so 3.7 gives 3. Other type mismatches are traced as warnings and give 0.
			try
			{
				if (!reader.IsDBNull(fieldNumber))
				{
					return reader.GetInt16(fieldNumber);
				}
			}
			catch (Exception e)
			{
				if (reader.GetFieldType(fieldNumber) == typeof(float))
				{
					return (int)GetDBSingleValue(reader, fieldNumber);
				}

				Trace.TraceWarning("Error getting Int16 from field '{0}' ({1})", reader.GetName(fieldNumber), e.Message);
			}

			return 0;
		}

		//**************************************************************************
		private static int GetDBInt32Value(OleDbDataReader reader, string fieldName)
		{
			int ordinal = GetOrdinal(reader, fieldName);
			if (ordinal > -1)
			{
				return GetDBInt32Value(reader, ordinal);
			}

			return 0;
		}

		//*********************************************************************
		private static int GetDBInt32Value(OleDbDataReader reader, int fieldNumber)
		{
			// Only INTEGER columns are read directly. Other types are traced and give 0, which
			// GetFullPath treats as the top level.
			try
			{
				if (!reader.IsDBNull(fieldNumber))
				{
					return reader.GetInt32(fieldNumber);
				}
			}
			catch (Exception e)
			{
				Trace.TraceWarning("Error getting Int32 from field '{0}' ({1})", reader.GetName(fieldNumber), e.Message);
			}

			return 0;
		}

		//**************************************************************************
		private static DateTime GetDBDateTime(OleDbDataReader reader, string fieldName)
		{
			int ordinal = GetOrdinal(reader, fieldName);
			if (ordinal > -1)
			{
				return GetDBDateTime(reader, ordinal);
			}

			return new DateTime();
		}

		//**************************************************************************
		private static DateTime GetDBDateTime(OleDbDataReader reader, int fieldNumber)
		{
			// A null or unreadable date gives a DateTime of 0 ticks, which CreateDBCommand treats
			// as no calibration date.
			try
			{
				if (!reader.IsDBNull(fieldNumber))
				{
					return reader.GetDateTime(fieldNumber);
				}
			}
			catch (Exception e)
			{
				Trace.TraceWarning("Error getting DateTime from field '{0}' ({1})", reader.GetName(fieldNumber), e.Message);
			}

			return new DateTime();
		}

		//*********************************************************************
		public static void ReadAllSensorsOfGroupNode(TreeNode groupnode)
		{
			// Converts every direct sensor child of a group node and collects the tags and objects
			// on the group's tag; subgroups are skipped, not descended into. Both lists are
			// replaced on each call. Each SensorList entry is the child's Sensor, or its CanSensor
			// when Sensor is null, so a failed conversion can add null.
			InfoTag groupInfoTag = groupnode.Tag as InfoTag;

			if ((groupInfoTag == null) || (groupInfoTag.NodeType != DatabaseUtils.InfoTag.NodeTypes.GroupEntry))
			{
				return;
			}

			if (groupnode.Nodes == null)
			{
				return;
			}

			groupInfoTag.InfoTags = new List<InfoTag>();
			groupInfoTag.SensorList = new List<object>();

			foreach (TreeNode node in groupnode.Nodes)
			{
				InfoTag infoTag = (InfoTag)node.Tag;
				if (infoTag.NodeType != DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
				{
					ConvertDBFieldsToSensorObject(infoTag);
					groupInfoTag.InfoTags.Add(infoTag);
					if (infoTag.Sensor != null)
					{
						groupInfoTag.SensorList.Add(infoTag.Sensor);
					}
					else
					{
						groupInfoTag.SensorList.Add(infoTag.CanSensor);
					}
				}
			}
		}

		//*********************************************************************
		public static string GetDatabaseVersion(string connectionString)
		{
			// Returns the Version text of the first About row. Any exception, such as a missing
			// table, is traced, and VERSION is returned. A missing Version column yields an empty
			// string, and a table without rows yields VERSION.
			try
			{
				using (OleDbConnection connection = new OleDbConnection(connectionString))
				{
					connection.Open();
					using (OleDbCommand command = connection.CreateCommand())
					{
						command.CommandText = @"SELECT * FROM About";
						using (OleDbDataReader aboutReader = command.ExecuteReader())
						{
							if (aboutReader.Read())
							{
								return GetDBStringValue(aboutReader, "Version");
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				Trace.TraceError("GetDatabaseVersion() - " + exc.GetType().Name + " - " + exc.Message);
			}

			return VERSION;
		}

		//*********************************************************************
		public static void AssertDatabaseCompatibility(string connectionString)
		{
			// Brings SenPara and Groups up to the current schema in this order: add missing
			// columns, re-declare column types, rename one group, convert old scale codes, then
			// stamp the version. The version is read before any change, so the migrations decide
			// on the stored stamp.
			string dbVersion = GetDatabaseVersion(connectionString);

			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				connection.Open();
				using (OleDbCommand adderCommand = connection.CreateCommand())
				{
					// Each entry is a full column definition. The part before the first space is
					// the column name, with brackets stripped when compared. Adding an entry here
					// adds the column to existing databases the next time this method runs.
					string[] columnAdders =
					{
						"Description TEXT(50)",
						"GenericType SMALLINT",
						"Type TEXT(50)",
						"SensorType SMALLINT",
						"ElectrUnit TEXT(8)",
						"EngUnit TEXT(8)",
						"GageFactor REAL",
						"BridgeFactor REAL",
						"SADPara SMALLINT",
						"Excitation REAL",
						"ScaleType SMALLINT",
						"P1X REAL",
						"P1Y REAL",
						"P2X REAL",
						"P2Y REAL",
						"Range REAL",
						"ScaleData1 MEMO",
						"ScaleData2 MEMO",
						"ScaleData3 MEMO",
						"ScaleData4 MEMO",
						"ScaleData5 MEMO",
						"TID TEXT(32)",
						"SNR TEXT(50)",
						"GroupIndex INTEGER",
						"PositionIndex INTEGER",
						"Comment TEXT(50)",
						"Store TEXT(50)",
						"CalDate DATETIME",
						"CalExpiration DATETIME",
						"[Descriptor] TEXT(255)",
						"CAN_ID INTEGER",
						"CAN_FrameFormat SMALLINT",
						"CAN_ByteOrder SMALLINT",
						"CAN_ByteCount SMALLINT",
						"CAN_RawValueFormat SMALLINT",
						"CAN_SigType SMALLINT",
						"CAN_StartBit SMALLINT",
						"CAN_BitCount SMALLINT",
						"CAN_ScaleFac REAL",
						"CAN_Offset REAL",
						"CAN_MinVal REAL",
						"CAN_MaxVal REAL",
						"CAN_Unit TEXT(8)",
						"CAN_ModeSig  SMALLINT",
						"CAN_ModeByteOrder SMALLINT",
						"CAN_ModeMode SMALLINT",
						"CAN_ModeStartBit SMALLINT",
						"CAN_ModeBitCount SMALLINT",
						"ExcitationFrequency DOUBLE",
						"SSIClockFrequency INTEGER",
						"SSIResolution INTEGER",
						"SSICoding INTEGER",
						"Resistance INTEGER",
						"Wiring INTEGER",
						"Manufacturer TEXT(50)",
						"ActiveSupplyVoltage REAL",
						"CounterIndexEnabled INTEGER",
						"CounterIndexDivisor INTEGER",
						"PulsesPerRound INTEGER",
						"LastModified DATETIME",
						"GapPosition TEXT(255)",
						"CounterSlope SMALLINT",
						"CounterIndexPosition REAL",
						"CounterIndexShift REAL",
						"CounterIndexSlope BIT",
						"CounterInterpolEnabled BIT",
						"CalInitials TEXT(8)",
						"ActiveSupply REAL",
						"Supply DOUBLE",
						"CAN_MaxRepTime REAL",
						"ExpectedShuntValue REAL",
						"GlitchFilter SMALLINT",
						"Polarity SMALLINT",
						"CAN_ActiveQueryEnabled SMALLINT",
						"CAN_ActiveQuery TEXT(255)",
						"CAN_ActiveQueryRate REAL",
						"MeasRangeMicroStrain INTEGER",
						"RangeMin REAL",
						"IsUnique BIT",
						"NeedsAdaptation BIT",
						"ChannelName TEXT(255)",
						"IRIGFormat INTEGER",
						"BridgeResistanceFloat REAL",
						"LongComment TEXT(255)",
						"ElecRangeMin DOUBLE",
						"ElecRangeMax DOUBLE",
					};
					// Existing column names come from the OLE DB schema rowset, restricted to
					// table SenPara.
					DataRow[] dataRows = connection.GetSchema("Columns", new[] { null, null, "SenPara" }).Select();
					List<string> existingColumnNames = new List<string>(dataRows.Length);
					foreach (var row in dataRows)
					{
						existingColumnNames.Add(row["COLUMN_NAME"] as string);
					}

					for (int i = 0; i < columnAdders.Length; i++)
					{
						// Only columns missing from the schema are added. A failing ALTER is
						// ignored, so one bad definition does not stop the rest.
						if (!existingColumnNames.Contains(columnAdders[i].Substring(0, columnAdders[i].IndexOf(' ')).Trim('[', ']')))
						{
							try
							{
								adderCommand.CommandText = @"ALTER TABLE SenPara ADD COLUMN " + columnAdders[i] + ";";
								adderCommand.ExecuteNonQuery();
							}
							catch (Exception)
							{
							} // will throw when already existing..
						}
					}

					// Every column except GroupIndex is then re-declared with its listed type, so
					// columns created earlier with another type or size are converted; failures
					// are ignored.
					for (int i = 0; i < columnAdders.Length; i++)
					{
						if (columnAdders[i] != "GroupIndex INTEGER")
						{
							try
							{
								adderCommand.CommandText = @"ALTER TABLE SenPara ALTER COLUMN " + columnAdders[i] + ";";
								adderCommand.ExecuteNonQuery();
							}
							catch (Exception)
							{
							} // will throw when already correct..
						}
					}
				}
				using (OleDbCommand command = connection.CreateCommand())
				{
					// Finds a group named with either of two older spellings and renames it to the
					// current spelling; only the first matching row is changed.
					command.CommandText =
						@"SELECT GroupIndex,Name FROM Groups WHERE Name='Eigene CAN Sensoren' or Name='Eigene CAN  Sensoren'";
					try
					{
						int id = -1;
						using (OleDbDataReader reader = command.ExecuteReader())
						{
							if (reader.Read())
							{
								id = GetDBInt32Value(reader, "GroupIndex");
							}
						}

						if (id >= 0)
						{
							// The group is selected by the GroupIndex from the lookup, and
							// DoEvents lets pending window messages run between the schema steps.
							command.CommandText = "UPDATE Groups SET Name='Eigene CAN-Sensoren' WHERE GroupIndex=" +
							                      id;
							command.ExecuteNonQuery();
							Application.DoEvents();
						}
					}
					catch (Exception exc)
					{
						MessageBox.Show("Problems updating Sensordatabase groups! Message:" + exc.Message);
					}
				}

				// Stamps are compared as text, and only when they have the same length as VERSION;
				// digit strings of equal length then order like the numbers they spell. Databases
				// older than a fixed stamp get their ScaleType rewritten.
				if ((dbVersion.Length == VERSION.Length) &&
				    dbVersion.CompareTo("20130612") < 0)
				{
					using (OleDbCommand command = connection.CreateCommand())
					{
						try
						{
							command.CommandText =
								@"UPDATE SenPara SET ScaleType=" + 512 +
								@" WHERE ScaleType=" + 32;
							command.ExecuteNonQuery();
							Application.DoEvents();
						}
						catch (Exception exc)
						{
							MessageBox.Show("Problems updating field ScaleType! Message:" + exc.Message);
						}
					}
				}

				// Finally the stored stamp is raised to VERSION, written as an unquoted number, so
				// the ScaleType rewrite above runs only once per database.
				if ((dbVersion.Length == VERSION.Length) &&
				    dbVersion.CompareTo(VERSION) < 0)
				{
					using (OleDbCommand command = connection.CreateCommand())
					{
						try
						{
							command.CommandText = @"UPDATE About SET Version=" + VERSION;
							command.ExecuteNonQuery();
							Application.DoEvents();
						}
						catch (Exception exc)
						{
							MessageBox.Show("Problems updating field Version! Message:" + exc.Message);
						}
					}
				}
			}
		}

		//*********************************************************************
		public static void CompactDatabase(string fileName)
		{
			// Compacts a database file through the JRO.JetEngine COM object, which is bound late
			// by ProgID. Compaction writes to a new random file in the temp folder. Only after it
			// succeeds is the original deleted and replaced by a copy, and the temp file is
			// removed in every case. Errors, including inner ones, go only to the trace.
			object da = null;
			string tmpFilename = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

			// The provider part of the connection string comes from settings, and the file paths
			// are appended to it. Settings for any provider other than Jet return without doing
			// anything.
			string connString = Properties.Settings.Default.UserSensorDataBaseConnectionStingWithoutPath;

			if (!connString.ToLowerInvariant().Contains("provider=microsoft.jet.oledb."))
				return;

			try
			{
				// 1. JetEnginge object
				da = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));

				// 2. create olesource and olesource
				object[] oParam = new object[] {connString + fileName, connString + tmpFilename};
				// CompactDatabase receives two connection strings, source and destination, each
				// the settings prefix followed by a path.
				da.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, da, oParam);

				// 3. copy over
				File.Delete(fileName);
				// The compacted copy reaches the original path only after the original has been
				// deleted.
				File.Copy(tmpFilename, fileName, true);
			}
			catch (Exception exc)
			{
				string errMsg = string.Format("Error compacting the database {0} - {1}", Path.GetFileName(fileName),
				                              exc.Message);
				if (exc.InnerException != null)
				{
					errMsg += string.Format(" ({0})", exc.InnerException.Message);
				}

				Trace.TraceError(errMsg);
			}
			finally
			{
				if (da != null)
				{
					// The COM object is released explicitly rather than left to garbage
					// collection.
					Marshal.ReleaseComObject(da);
					da = null;
				}

				if (File.Exists(tmpFilename))
				{
					File.Delete(tmpFilename);
				}
			}
		}

		//*******************************************************************
		private static string GetSensorIconKeyFromSensorType(int sensorType, int fallbackGenericType)
		{
			// Picks the icon key for a database row. GenericType 100 always gives CAN, and
			// specific bridge, PWM and crankshaft codes map directly; every other code falls back
			// to the GenericType. Trace: SensorType 363 gives FULLBRIDGE, and SensorType 420 with
			// GenericType 4 gives VOLTAGE.
			if (fallbackGenericType == 100)
			{
				return DatabaseUtils.InfoTag.SensorTypes.CAN.ToString();
			}

			switch (sensorType)
			{
				// Bridges
				case 350:
				case 353:
				case 358:
				case 360:
				case 362:
				case 363:
				case 364:
					return DatabaseUtils.InfoTag.SensorTypes.FULLBRIDGE.ToString();
				case 356:
					return DatabaseUtils.InfoTag.SensorTypes.INDFULLBRIDGE.ToString();
				case 351:
				case 354:
				case 359:
				case 361:
				case 365:
				case 366:
				case 367:
					return DatabaseUtils.InfoTag.SensorTypes.HALFBRIDGE.ToString();
				case 357:
					return DatabaseUtils.InfoTag.SensorTypes.INDHALFBRIDGE.ToString();
				case 352:
				case 355:
				case 368:
				case 369:
				case 370:
				case 371:
				case 372:
				case 373:
				case 374:
				case 375:
				case 376:
				case 377:
					return DatabaseUtils.InfoTag.SensorTypes.QUARTERBRIDGE.ToString();
				// PWM
				case 539:
				case 540:
				case 541:
					return DatabaseUtils.InfoTag.SensorTypes.PWM.ToString();
				// IndFrequency, IndCrankshaftWheelFrequency
				case 591:
				case 604:
					return DatabaseUtils.InfoTag.SensorTypes.INDFREQUENCY.ToString();
				// IndCounter, IndCrankshaftWheelCounter
				case 590:
				case 605:
					return DatabaseUtils.InfoTag.SensorTypes.INDCOUNTER.ToString();
				// CrankshaftWheelFrequency
				case 606:
					return DatabaseUtils.InfoTag.SensorTypes.FREQUENCY.ToString();
				// CrankshaftWheelCounter
				case 607:
					return DatabaseUtils.InfoTag.SensorTypes.COUNTER.ToString();
				// Everything else...
				default:
					switch (fallbackGenericType)
					{
						case 10:
							return DatabaseUtils.InfoTag.SensorTypes.RESISTOR.ToString();
						case 1:
							return DatabaseUtils.InfoTag.SensorTypes.STRAINGAGE.ToString();
						case 2:
							return DatabaseUtils.InfoTag.SensorTypes.BRIDGE.ToString();
						case 3:
							return DatabaseUtils.InfoTag.SensorTypes.LVDT.ToString();
						case 4:
							return DatabaseUtils.InfoTag.SensorTypes.VOLTAGE.ToString();
						case 5:
							return DatabaseUtils.InfoTag.SensorTypes.CURRENT.ToString();
						case 6:
							return DatabaseUtils.InfoTag.SensorTypes.FREQUENCY.ToString();
						case 7:
							return DatabaseUtils.InfoTag.SensorTypes.PT.ToString();
						case 8:
							return DatabaseUtils.InfoTag.SensorTypes.THERMOCOUPLE.ToString();
						case 9:
							return DatabaseUtils.InfoTag.SensorTypes.IEPE.ToString();
						case 11:
							return DatabaseUtils.InfoTag.SensorTypes.UNKNOWN.ToString(); // Bridge, Ind
						case 12:
							return DatabaseUtils.InfoTag.SensorTypes.COUNTER.ToString();
						case 13:
							return DatabaseUtils.InfoTag.SensorTypes.UNKNOWN.ToString(); // GenericType pulse not existing
						case 14:
							return DatabaseUtils.InfoTag.SensorTypes.POTENTIOMETER.ToString();
						case 15:
							return DatabaseUtils.InfoTag.SensorTypes.UNKNOWN.ToString(); // NMEA, not existing
						case 16:
							return DatabaseUtils.InfoTag.SensorTypes.UNKNOWN.ToString(); // does not exist
						case 30:
							return DatabaseUtils.InfoTag.SensorTypes.SSI.ToString();
						case 100:
							return DatabaseUtils.InfoTag.SensorTypes.CAN.ToString();
						case 31:
							return DatabaseUtils.InfoTag.SensorTypes.IEPE.ToString();
						case 20:
							return DatabaseUtils.InfoTag.SensorTypes.OPTICALSTRAIN.ToString();
						case 21:
							return DatabaseUtils.InfoTag.SensorTypes.OPTICALTEMPERATURE.ToString();
						case 22:
							return DatabaseUtils.InfoTag.SensorTypes.OPTICALACCELERATION.ToString();
						case 23:
							return DatabaseUtils.InfoTag.SensorTypes.OPTICALGENERIC.ToString();
						case 24:
							return DatabaseUtils.InfoTag.SensorTypes.OPTICALWAVELENGTH.ToString();
						default:
							return DatabaseUtils.InfoTag.SensorTypes.UNKNOWN.ToString();
					}
			}
		}

		//*******************************************************************
		public static string GetSensorIconKeyFromSensorType(SensorType sensorType)
		{
			// Icon key for a sensor object: the name of its ActiveType, except for the bridge and
			// crankshaft kinds, which map to InfoTag.SensorTypes names. A full plain bridge gives
			// BRIDGE, and an IndBridge quarter bridge gives INDHALFBRIDGE, matching its tag type.
			string imageKey = sensorType.ActiveType.ToString();
			switch (sensorType.ActiveType)
			{
				case eSensorTypes.Bridge:
					switch (sensorType.Bridge.BridgeType)
					{
						case eBridgeTypes.FullBridge:
							imageKey = DatabaseUtils.InfoTag.SensorTypes.BRIDGE.ToString();
							break;
						case eBridgeTypes.HalfBridge:
							imageKey = DatabaseUtils.InfoTag.SensorTypes.HALFBRIDGE.ToString();
							break;
						case eBridgeTypes.QuaterBridge:
							imageKey = DatabaseUtils.InfoTag.SensorTypes.QUARTERBRIDGE.ToString();
							break;
					}
					break;
				case eSensorTypes.IndBridge:
					switch (sensorType.IndBridge.BridgeType)
					{
						case eBridgeTypes.FullBridge:
							imageKey = DatabaseUtils.InfoTag.SensorTypes.INDFULLBRIDGE.ToString();
							break;
						case eBridgeTypes.HalfBridge:
							imageKey = DatabaseUtils.InfoTag.SensorTypes.INDHALFBRIDGE.ToString();
							break;
						case eBridgeTypes.QuaterBridge:
							imageKey = DatabaseUtils.InfoTag.SensorTypes.INDHALFBRIDGE.ToString();
							break;
					}
					break;
				case eSensorTypes.IndCrankshaftWheelCounter:
					imageKey = DatabaseUtils.InfoTag.SensorTypes.INDCOUNTER.ToString();
					break;
				case eSensorTypes.IndCrankshaftWheelFrequency:
					imageKey = DatabaseUtils.InfoTag.SensorTypes.INDFREQUENCY.ToString();
					break;
				case eSensorTypes.CrankshaftWheelCounter:
					imageKey = DatabaseUtils.InfoTag.SensorTypes.COUNTER.ToString();
					break;
				case eSensorTypes.CrankshaftWheelFrequency:
					imageKey = DatabaseUtils.InfoTag.SensorTypes.FREQUENCY.ToString();
					break;
			} // switch

			return imageKey;
		} //GetSensorIconKeyFromSensorType
	}
}
