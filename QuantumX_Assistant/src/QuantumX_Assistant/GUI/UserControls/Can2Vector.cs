using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using SELDAVIK.DeviceComponents;
using Math = System.Math;
using SELDAVIK.QuantumX_Assistant.BusinessTier;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
	/// <summary>
	/// Writes the CAN messages that a module transmits as a Vector CAN database (DBC) file: one BO_
	/// line a message, one SG_ line a source signal mapped into it.
	/// </summary>
	public static class Can2Vector
	{
		private const string cNode = "QuantumX";

		/// <summary>
		/// Builds the CAN database of the given transmit messages.
		/// </summary>
		/// <param name="canChannels">The active CAN transmit (mapping) messages.</param>
		/// <param name="sources">The source signals of the messages; they give units and ranges.</param>
		/// <param name="fileName">The DBC file to write.</param>
		/// <returns>True if the file was written.</returns>
		public static bool BuildDB(List<SignalData> canChannels, List<SignalData> sources, string fileName)
		{
			try
			{
				var dbc = new StringBuilder();
				dbc.AppendLine("VERSION \"\"").AppendLine().AppendLine("NS_ :").AppendLine().AppendLine("BS_:").AppendLine();
				dbc.AppendLine("BU_: " + cNode).AppendLine();
				foreach (SignalData canChannel in canChannels)
				{
					CanTransmitMappings mapping = canChannel.CanTransmitMapping;
					if (mapping == null || mapping.Messages.Length == 0)
						continue;

					CanTransmitMappingMessage message = mapping.Messages[0];
					List<CanTransmitMappingSource> mappedSources = mapping.Sources.Where(s => s.Active == eActive.On).ToList();
					// Extended identifiers carry bit 31 in a DBC file; the length is the bytes the
					// signals occupy, at least one.
					uint identifier = message.Identifier | (message.ExtendedFrame == eExtendedFrame.yes ? 0x80000000u : 0u);
					int byteCount = Math.Max(1, mappedSources.Select(s => (s.StartBit + s.Type.MeasVal.SignalLength + 7) / 8).DefaultIfEmpty(1).Max());
					dbc.AppendLine(string.Format(CultureInfo.InvariantCulture, "BO_ {0} {1}: {2} {3}",
						identifier, GetDbcName(message.ChannelName ?? canChannel.SignalName), byteCount, cNode));

					foreach (CanTransmitMappingSource source in mappedSources)
					{
						CanTransmissionSourceTypeMeasVal measVal = source.Type.MeasVal;
						SignalData sourceData = sources?.FirstOrDefault(sd => sd != null && sd.SignalName == source.SignalName);
						bool isSigned = measVal.DataFormat != eCanTransmissionDataFormats.UnsignedInteger;
						dbc.AppendLine(string.Format(CultureInfo.InvariantCulture, " SG_ {0} : {1}|{2}@{3}{4} ({5},{6}) [{7}|{8}] \"{9}\" Vector__XXX",
							GetDbcName(source.SignalName), source.StartBit, measVal.SignalLength,
							source.ByteOrder == eBitSequence.Intel ? 1 : 0, isSigned ? "-" : "+",
							measVal.Factor, measVal.Offset,
							sourceData?.PhysicalMinimum ?? 0d, sourceData?.PhysicalMaximum ?? 0d, sourceData?.OutputUnit ?? string.Empty));
					}
					dbc.AppendLine();
				}
				File.WriteAllText(fileName, dbc.ToString(), Encoding.ASCII);
				return true;
			}
			catch (Exception ex)
			{
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Can2Vector.BuildDB() - " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// A DBC name is a C identifier: every other character becomes an underscore.
		/// </summary>
		private static string GetDbcName(string name)
		{
			string dbcName = new string((name ?? string.Empty).Select(c => char.IsLetterOrDigit(c) && c < 128 ? c : '_').ToArray());
			return dbcName.Length == 0 || char.IsDigit(dbcName[0]) ? "_" + dbcName : dbcName;
		}
	}
}
