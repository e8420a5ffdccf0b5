using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SELDAVIK.DeviceComponents;
using SELDAVIK.SensorDatabase.Properties;

namespace SELDAVIK.SensorDatabase
{
    /// <summary>
    /// Reads CAN databases (.dbc files) into tree nodes: under the database node a "Messages" node
    /// holds one node per message (BO_) with its signals (SG_), and a "Signals" node holds every
    /// signal once more as a flat list, which the search walks. Every node carries an InfoTag
    /// without a connection string, and each signal node carries its CanSensor in that tag.
    /// </summary>
    public static class CanDatabaseUtils
    {
        /// <summary>BO_ &lt;id&gt; &lt;name&gt;: &lt;length&gt; &lt;sender&gt;</summary>
        private static readonly Regex s_MessageRegex = new Regex(@"^BO_\s+(\d+)\s+(\w+)\s*:\s*(\d+)");

        /// <summary>
        /// SG_ &lt;name&gt; [M|m&lt;n&gt;] : &lt;start&gt;|&lt;length&gt;@&lt;1 Intel, 0 Motorola&gt;&lt;+ unsigned, - signed&gt;
        /// (&lt;factor&gt;,&lt;offset&gt;) [&lt;min&gt;|&lt;max&gt;] "&lt;unit&gt;" &lt;receivers&gt;
        /// </summary>
        private static readonly Regex s_SignalRegex = new Regex(
            @"^SG_\s+(\w+)\s*(M|m\d+)?\s*:\s*(\d+)\|(\d+)@([01])([+-])\s*\(\s*([^,\s]+)\s*,\s*([^)\s]+)\s*\)\s*\[\s*([^|\s]+)\s*\|\s*([^\]\s]+)\s*\]\s*""([^""]*)""");

        /// <summary>
        /// Gets the CAN sensor of a signal node: read from the database for a CAN sensor of a user
        /// database, taken from the tag for a signal of a .dbc file. Null for any other node.
        /// </summary>
        public static CanSensor ReadCanSensor(TreeNode node)
        {
            DatabaseUtils.InfoTag infoTag = node?.Tag as DatabaseUtils.InfoTag;
            if (infoTag == null || infoTag.NodeType != DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(infoTag.ConnectionString))
            {
                DatabaseUtils.ConvertDBFieldsToSensorObject(infoTag);
            }

            return infoTag.CanSensor;
        }

        /// <summary>
        /// Parses a .dbc file into the "Messages" and "Signals" nodes under the database node.
        /// With an image list, the group and signal images are its "GROUP" and "CAN" images;
        /// without one, the given indices are used. Returns false when the file can't be read or
        /// holds no message; lines that can't be parsed are skipped, traced and returned in
        /// <paramref name="errors"/>.
        /// </summary>
        public static bool ParseDbcFileToTreeCollection(string fileName, TreeNode databaseNode, ImageList imageList,
                                                        int groupImageIndex, int signalImageIndex, out string errors)
        {
            errors = string.Empty;
            string[] lines;
            try
            {
                lines = File.ReadAllLines(fileName, Encoding.Default);
            }
            catch (Exception ex)
            {
                errors = ex.Message;
                Trace.TraceError("ParseDbcFileToTreeCollection() - {0} - {1}", fileName, ex.Message);
                return false;
            }

            if (imageList != null)
            {
                groupImageIndex = imageList.Images.IndexOfKey("GROUP");
                signalImageIndex = imageList.Images.IndexOfKey("CAN");
            }

            TreeNode messagesNode = CreateGroupNode(Resources.CANDBMessagesDirText, frmSensorDatabase.c_CANMessagesName, fileName, groupImageIndex);
            TreeNode signalsNode = CreateGroupNode(Resources.CANDBSignalsDirText, frmSensorDatabase.c_CANSignalsName, fileName, groupImageIndex);
            var errorText = new StringBuilder();
            TreeNode messageNode = null;
            uint identifier = 0;
            bool isExtended = false;
            // The multiplexed signals of a message get the position of its multiplexor signal
            // when the message ends, as the multiplexor may come after them.
            CanSensor multiplexor = null;
            var multiplexedSignals = new List<CanSensor>();

            for (int i = 0; i <= lines.Length; i++)
            {
                string line = i < lines.Length ? lines[i].Trim() : string.Empty;
                bool isMessage = line.StartsWith("BO_ ", StringComparison.Ordinal);
                if (isMessage || i == lines.Length)
                {
                    SetMultiplexorPosition(multiplexor, multiplexedSignals);
                    multiplexor = null;
                    multiplexedSignals.Clear();
                    messageNode = null;
                }

                if (isMessage)
                {
                    Match match = s_MessageRegex.Match(line);
                    if (!match.Success)
                    {
                        errorText.AppendLine(string.Format("Line {0}: {1}", i + 1, line));
                        continue;
                    }

                    // Bit 31 of the DBC identifier marks an extended (29 bit) frame.
                    ulong rawIdentifier = ulong.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                    isExtended = (rawIdentifier & 0x80000000) != 0;
                    identifier = (uint)(rawIdentifier & 0x1FFFFFFF);
                    messageNode = CreateGroupNode(match.Groups[2].Value, match.Groups[2].Value, fileName, groupImageIndex);
                    messageNode.ToolTipText = string.Format("{0} (0x{1:X})", match.Groups[2].Value, identifier);
                    messagesNode.Nodes.Add(messageNode);
                }
                else if (line.StartsWith("SG_ ", StringComparison.Ordinal))
                {
                    Match match = s_SignalRegex.Match(line);
                    if (!match.Success || messageNode == null)
                    {
                        errorText.AppendLine(string.Format("Line {0}: {1}", i + 1, line));
                        continue;
                    }

                    CanSensor sensor = CreateCanSensor(match, identifier, isExtended);
                    if (sensor.SignalType == eSignalType.Multiplexor)
                    {
                        multiplexor = sensor;
                    }
                    else if (sensor.SignalType == eSignalType.Multiplexed)
                    {
                        multiplexedSignals.Add(sensor);
                    }

                    messageNode.Nodes.Add(CreateSignalNode(sensor, messageNode.ToolTipText, signalImageIndex));
                    signalsNode.Nodes.Add(CreateSignalNode(sensor, messageNode.ToolTipText, signalImageIndex));
                }
            }

            errors = errorText.ToString();
            if (errors.Length > 0)
            {
                Trace.TraceWarning("ParseDbcFileToTreeCollection() - {0} - lines not parsed:{1}{2}", fileName, Environment.NewLine, errors);
            }

            if (messagesNode.Nodes.Count == 0)
            {
                return false;
            }

            databaseNode.Nodes.Add(messagesNode);
            databaseNode.Nodes.Add(signalsNode);
            return true;
        }

        /// <summary>
        /// Puts a copy of each signal of the CAN database node whose name or identifier contains
        /// the search text (any case) under the search results node; an empty text finds every
        /// signal. The search stops when <paramref name="stopSearching"/> is set.
        /// </summary>
        public static void SearchForSensorsWithinCANDB(TreeNode searchResultsRoot, TreeNode startSearch, string searchString,
                                                       ref bool stopSearching)
        {
            searchResultsRoot.Nodes.Clear();
            TreeNode signalsNode = startSearch.Nodes[frmSensorDatabase.c_CANSignalsName];
            if (signalsNode == null)
            {
                return;
            }

            foreach (TreeNode signalNode in signalsNode.Nodes)
            {
                if (stopSearching)
                {
                    break;
                }

                CanSensor sensor = ((DatabaseUtils.InfoTag)signalNode.Tag).CanSensor;
                if (signalNode.Text.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    sensor.Identifier.ToString(CultureInfo.InvariantCulture).Contains(searchString))
                {
                    searchResultsRoot.Nodes.Add((TreeNode)signalNode.Clone());
                }
            }
        }

        private static CanSensor CreateCanSensor(Match match, uint identifier, bool isExtended)
        {
            string multiplexing = match.Groups[2].Value;
            string unit = match.Groups[11].Value.Trim();
            var sensor = new CanSensor
            {
                SignalName = match.Groups[1].Value,
                Identifier = identifier,
                ExtendedFrame = isExtended ? eExtendedFrame.Extended : eExtendedFrame.Dissabled,
                SignalType = multiplexing.Length == 0 ? eSignalType.Standard
                           : multiplexing == "M" ? eSignalType.Multiplexor : eSignalType.Multiplexed,
                StartBit = uint.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture),
                SignalLength = uint.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture),
                BitSequence = match.Groups[5].Value == "1" ? eBitSequence.Intel : eBitSequence.Motorola,
                RawValueFormat = match.Groups[6].Value == "-" ? eRawValueFormat.Signed32 : eRawValueFormat.Unsigned32,
                ScalingFactor = ParseDouble(match.Groups[7].Value),
                ScalingOffset = ParseDouble(match.Groups[8].Value),
                Min = ParseDouble(match.Groups[9].Value),
                Max = ParseDouble(match.Groups[10].Value),
                ModeValueFormat = eModeValueFormats.Unsigned,
                ModeValue = multiplexing.StartsWith("m", StringComparison.Ordinal)
                    ? long.Parse(multiplexing.Substring(1), CultureInfo.InvariantCulture) : 0
            };

            // As for the CAN sensors of a database: a unit text that names no known unit is kept
            // as a user unit.
            if (unit.Length > 0)
            {
                sensor.PhysicalUnit = DatabaseUtils.GetPhysicalUnit(unit, true);
                if (sensor.PhysicalUnit == ePhysicalUnits.none)
                {
                    sensor.PhysicalUnitUser = unit;
                    sensor.PhysicalUnit = ePhysicalUnits.UserUnit;
                }
            }

            return sensor;
        }

        private static void SetMultiplexorPosition(CanSensor multiplexor, List<CanSensor> multiplexedSignals)
        {
            if (multiplexor == null)
            {
                return;
            }

            foreach (CanSensor sensor in multiplexedSignals)
            {
                sensor.ModeStartbit = (uint)multiplexor.StartBit;
                sensor.ModeLength = (uint)multiplexor.SignalLength;
                sensor.ModeBitSequence = multiplexor.BitSequence;
            }
        }

        private static double ParseDouble(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static TreeNode CreateGroupNode(string text, string name, string fileName, int imageIndex)
        {
            return new TreeNode(text)
            {
                Name = name,
                ImageIndex = imageIndex,
                SelectedImageIndex = imageIndex,
                Tag = new DatabaseUtils.InfoTag(string.Empty, fileName, DatabaseUtils.InfoTag.NodeTypes.GroupEntry, false,
                                                DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (CanSensor)null)
            };
        }

        private static TreeNode CreateSignalNode(CanSensor sensor, string messageText, int imageIndex)
        {
            return new TreeNode(sensor.SignalName)
            {
                Name = sensor.SignalName,
                ToolTipText = messageText,
                ImageIndex = imageIndex,
                SelectedImageIndex = imageIndex,
                Tag = new DatabaseUtils.InfoTag(string.Empty, sensor.Identifier.ToString(CultureInfo.InvariantCulture),
                                                DatabaseUtils.InfoTag.NodeTypes.SensorEntry, false,
                                                DatabaseUtils.InfoTag.SensorTypes.CAN, sensor)
            };
        }
    }
}
