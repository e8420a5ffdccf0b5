// Stand-in for the maker's SELDAVIK.TEDS library (not available): the Teds class that 004
// TedsConverter calls. It turns SensorParameters into a binary TEDS image and back, with a simple
// layout of its own (not the bit layout of IEEE 1451.4):
//   "STED", layout version 1,
//   identification: 11 texts (the chip's TID is not in the image),
//   sensor: 2 texts, 4 numbers, 3 flags, 2 texts, 1 number,
//   scaling: type byte, then the numbers of that type only,
//   signal conditioning: usage flags, filter text, 2 numbers,
//   a check byte that makes the sum of all bytes 0 (mod 256).
// A text is a presence flag and a length-prefixed UTF-8 string; numbers are little-endian doubles.
// Manufacturer and model are stored as at most 31 printable ASCII characters: those are the
// defined ones, and any other text is written as it fits. Units come from the unit table of the
// native TEDS library (SELDAVIKTedsDll.dll, stand-in stubs/native/SELDAVIKTedsDll.c).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using SELDAVIK.TEDS.Data_Types;

namespace SELDAVIK.TEDS
{
	public class Teds
	{
		private const string cMAGIC = "STED";
		private const byte cLAYOUT_VERSION = 1;
		private const int cMAX_NAME_LENGTH = 31;

		private byte[] m_BinTeds;
		private string m_Tid;

		public TraceSource TraceSource { get; set; }
		public bool UseTraceLogging { get; set; }

		#region Images

		public byte[] ConvertToBinaryTeds(SensorParameters parameters)
		{
			if (parameters == null)
			{
				throw new ArgumentNullException(nameof(parameters));
			}
			using (var stream = new MemoryStream())
			using (var writer = new BinaryWriter(stream, Encoding.UTF8))
			{
				writer.Write(Encoding.ASCII.GetBytes(cMAGIC));
				writer.Write(cLAYOUT_VERSION);

				IdentificationParameters id = parameters.Identification;
				WriteText(writer, id.UserDefinedId);
				WriteText(writer, FitName(id.Manufacturer));
				WriteText(writer, FitName(id.Model));
				foreach (string text in new[] { id.VersionLetter, id.VersionNumber, id.SerialNumber, id.ChannelName, id.CalDate,
				                                id.CalPeriod, id.CalInitials, id.LocationId })
				{
					WriteText(writer, text);
				}

				SensorTypeParameters sensor = parameters.Sensor;
				WriteText(writer, sensor.GenericType);
				WriteText(writer, sensor.SensorType);
				writer.Write(sensor.MaxElectrical);
				writer.Write(sensor.ExcitationAmpl);
				writer.Write(sensor.ExcitationFreq);
				writer.Write(sensor.Impedance);
				writer.Write(sensor.IndexEnable);
				writer.Write((int)sensor.S2Enable);
				writer.Write(sensor.F4Enable);
				WriteText(writer, sensor.ElecUnit);
				WriteText(writer, sensor.PhysUnit);
				writer.Write(sensor.Supply);

				WriteScaling(writer, parameters.Scaling);

				SignalConditioning conditioning = parameters.SignalConditioning ?? new SignalConditioning();
				writer.Write((int)conditioning.SignalConditioningUsage);
				WriteText(writer, conditioning.LowpassFilterCharact);
				writer.Write(conditioning.LowpassFilterFreq);
				writer.Write(conditioning.ZeroValue);

				writer.Write((byte)(-stream.ToArray().Sum(b => b)));
				Log("TEDS: sensor parameters converted to a binary image of {0} bytes", stream.Length);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Throws InvalidDataException for an image that is not of this layout or whose check byte
		/// does not match.
		/// </summary>
		public SensorParameters ConvertFromBinaryTeds(byte[] binTeds, string tid)
		{
			if (binTeds == null)
			{
				throw new ArgumentNullException(nameof(binTeds));
			}
			if (binTeds.Length < cMAGIC.Length + 2 || Encoding.ASCII.GetString(binTeds, 0, cMAGIC.Length) != cMAGIC ||
			    binTeds[cMAGIC.Length] != cLAYOUT_VERSION)
			{
				throw new InvalidDataException("The binary TEDS image is not of a known layout.");
			}
			if ((byte)binTeds.Sum(b => b) != 0)
			{
				throw new InvalidDataException("The check sum of the binary TEDS image is wrong.");
			}

			var parameters = new SensorParameters();
			using (var reader = new BinaryReader(new MemoryStream(binTeds, cMAGIC.Length + 1, binTeds.Length - cMAGIC.Length - 2), Encoding.UTF8))
			{
				try
				{
					IdentificationParameters id = parameters.Identification;
					id.TID = tid;
					id.UserDefinedId = ReadText(reader);
					id.Manufacturer = ReadText(reader);
					id.Model = ReadText(reader);
					id.VersionLetter = ReadText(reader);
					id.VersionNumber = ReadText(reader);
					id.SerialNumber = ReadText(reader);
					id.ChannelName = ReadText(reader);
					id.CalDate = ReadText(reader);
					id.CalPeriod = ReadText(reader);
					id.CalInitials = ReadText(reader);
					id.LocationId = ReadText(reader);

					SensorTypeParameters sensor = parameters.Sensor;
					sensor.GenericType = ReadText(reader);
					sensor.SensorType = ReadText(reader);
					sensor.MaxElectrical = reader.ReadDouble();
					sensor.ExcitationAmpl = reader.ReadDouble();
					sensor.ExcitationFreq = reader.ReadDouble();
					sensor.Impedance = reader.ReadDouble();
					sensor.IndexEnable = reader.ReadBoolean();
					sensor.S2Enable = (SELDAVIK.DeviceComponents.eS2Enable)reader.ReadInt32();
					sensor.F4Enable = reader.ReadBoolean();
					sensor.ElecUnit = ReadText(reader);
					sensor.PhysUnit = ReadText(reader);
					sensor.Supply = reader.ReadDouble();

					ReadScaling(reader, parameters.Scaling);

					SignalConditioning conditioning = parameters.SignalConditioning;
					conditioning.SignalConditioningUsage = (eSignalConditioningUsage)reader.ReadInt32();
					conditioning.LowpassFilterCharact = ReadText(reader);
					conditioning.LowpassFilterFreq = reader.ReadDouble();
					conditioning.ZeroValue = reader.ReadDouble();
				}
				catch (EndOfStreamException)
				{
					throw new InvalidDataException("The binary TEDS image is too short.");
				}
				if (reader.BaseStream.Position != reader.BaseStream.Length)
				{
					throw new InvalidDataException("The binary TEDS image is too long.");
				}
			}
			Log("TEDS: binary image of {0} bytes converted to sensor parameters (TID {1})", binTeds.Length, tid);
			return parameters;
		}

		/// <summary>
		/// Keeps a (checked) image as the current one, for UpdateBinaryTeds, GetBinTeds and SaveBinTeds.
		/// </summary>
		public void SetBinTeds(byte[] binTeds, string tid)
		{
			ConvertFromBinaryTeds(binTeds, tid);
			m_BinTeds = (byte[])binTeds.Clone();
			m_Tid = tid;
		}

		public byte[] GetBinTeds()
		{
			return m_BinTeds == null ? null : (byte[])m_BinTeds.Clone();
		}

		/// <summary>
		/// Replaces the signal conditioning section of the current image.
		/// </summary>
		public void UpdateBinaryTeds(SignalConditioning signalConditioning)
		{
			SensorParameters parameters = ConvertFromBinaryTeds(CurrentImage(), m_Tid);
			parameters.SignalConditioning = signalConditioning;
			m_BinTeds = ConvertToBinaryTeds(parameters);
		}

		public void SaveBinTeds(string fileName)
		{
			File.WriteAllBytes(fileName, CurrentImage());
		}

		private byte[] CurrentImage()
		{
			if (m_BinTeds == null)
			{
				throw new InvalidOperationException("No binary TEDS image is loaded.");
			}
			return m_BinTeds;
		}

		private static void WriteScaling(BinaryWriter writer, ScalingParameters scaling)
		{
			writer.Write((byte)scaling.ScalingType);
			switch (scaling.ScalingType)
			{
				case eScalingType.Gain:
					writer.Write(scaling.Gain.m);
					writer.Write(scaling.Gain.b);
					break;
				case eScalingType.LinTable:
					writer.Write(scaling.LinTable.PointCount);
					for (int i = 0; i < scaling.LinTable.PointCount; i++)
					{
						writer.Write(scaling.LinTable.X[i]);
						writer.Write(scaling.LinTable.Y[i]);
					}
					break;
				case eScalingType.Polynomial:
					if (scaling.Polynomial.SegmentCount > Polynomial.MaxSegments)
					{
						throw new ArgumentOutOfRangeException(nameof(scaling), "A TEDS polynomial has at most " + Polynomial.MaxSegments + " segments.");
					}
					writer.Write(scaling.Polynomial.SegmentCount);
					for (int i = 0; i < scaling.Polynomial.SegmentCount; i++)
					{
						Segment segment = scaling.Polynomial.Segments[i];
						if (segment.PolynomialDegree > Segment.MaxDegree)
						{
							throw new ArgumentOutOfRangeException(nameof(scaling), "A TEDS polynomial has at most degree " + Segment.MaxDegree + ".");
						}
						writer.Write(segment.Start);
						writer.Write(segment.PolynomialDegree);
						for (int j = 0; j <= segment.PolynomialDegree; j++)
						{
							writer.Write(segment.CoeffFactors[j]);
						}
					}
					break;
				case eScalingType.Straingage:
					writer.Write(scaling.Straingage.BridgeFactor);
					writer.Write(scaling.Straingage.kFactor);
					break;
				case eScalingType.ZeroSpan:
					writer.Write(scaling.ZeroSpan.ElecZero);
					writer.Write(scaling.ZeroSpan.ElecSpan);
					writer.Write(scaling.ZeroSpan.PhysSpan);
					break;
			}
		}

		private static void ReadScaling(BinaryReader reader, ScalingParameters scaling)
		{
			scaling.ScalingType = (eScalingType)reader.ReadByte();
			switch (scaling.ScalingType)
			{
				case eScalingType.Unknown:
					break;
				case eScalingType.Gain:
					scaling.Gain.m = reader.ReadDouble();
					scaling.Gain.b = reader.ReadDouble();
					break;
				case eScalingType.LinTable:
					scaling.LinTable.PointCount = reader.ReadByte();
					for (int i = 0; i < scaling.LinTable.PointCount; i++)
					{
						scaling.LinTable.X[i] = reader.ReadDouble();
						scaling.LinTable.Y[i] = reader.ReadDouble();
					}
					break;
				case eScalingType.Polynomial:
					scaling.Polynomial.SegmentCount = reader.ReadByte();
					if (scaling.Polynomial.SegmentCount > Polynomial.MaxSegments)
					{
						throw new InvalidDataException("Too many polynomial segments in the binary TEDS image.");
					}
					for (int i = 0; i < scaling.Polynomial.SegmentCount; i++)
					{
						Segment segment = scaling.Polynomial.Segments[i];
						segment.Start = reader.ReadDouble();
						segment.PolynomialDegree = reader.ReadByte();
						if (segment.PolynomialDegree > Segment.MaxDegree)
						{
							throw new InvalidDataException("Too high a polynomial degree in the binary TEDS image.");
						}
						for (int j = 0; j <= segment.PolynomialDegree; j++)
						{
							segment.CoeffFactors[j] = reader.ReadDouble();
						}
					}
					break;
				case eScalingType.Straingage:
					scaling.Straingage.BridgeFactor = reader.ReadDouble();
					scaling.Straingage.kFactor = reader.ReadDouble();
					break;
				case eScalingType.ZeroSpan:
					scaling.ZeroSpan.ElecZero = reader.ReadDouble();
					scaling.ZeroSpan.ElecSpan = reader.ReadDouble();
					scaling.ZeroSpan.PhysSpan = reader.ReadDouble();
					break;
				default:
					throw new InvalidDataException("Unknown scaling type in the binary TEDS image.");
			}
		}

		private static void WriteText(BinaryWriter writer, string text)
		{
			writer.Write(text != null);
			if (text != null)
			{
				writer.Write(text);
			}
		}

		private static string ReadText(BinaryReader reader)
		{
			return reader.ReadBoolean() ? reader.ReadString() : null;
		}

		#endregion

		#region Manufacturer and model

		public bool IsManufacturerDefined(string manufacturerName)
		{
			return manufacturerName != null && FitName(manufacturerName) == manufacturerName;
		}

		public bool IsModelDefined(string modelName)
		{
			return modelName != null && FitName(modelName) == modelName;
		}

		/// <summary>
		/// The text as a manufacturer or model field holds it: characters outside printable ASCII
		/// become '?', and it is cut after 31 characters.
		/// </summary>
		private static string FitName(string name)
		{
			if (name == null)
			{
				return null;
			}
			var fitted = new string(name.Select(c => c >= ' ' && c <= '~' ? c : '?').ToArray());
			return fitted.Length > cMAX_NAME_LENGTH ? fitted.Substring(0, cMAX_NAME_LENGTH) : fitted;
		}

		#endregion

		#region Units

		public string GetUnitFromId(int unitId)
		{
			var name = new StringBuilder(64);
			CheckUnitCall(get_PhysicalUnitFromID((uint)unitId, name, name.Capacity - 1), "unit ID " + unitId);
			return name.ToString();
		}

		/// <summary>
		/// The names of all units of the same dimension as the given one, itself included.
		/// </summary>
		public string[] GetCompatibleUnits(string unit)
		{
			var list = new StringBuilder(4096);
			CheckUnitCall(get_ListOfConformableUnits(unit, list, list.Capacity - 1), "unit " + unit);
			// "unitID:factor;unitID:factor;..."
			return list.ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
			           .Select(entry => GetUnitFromId(int.Parse(entry.Split(':')[0]))).ToArray();
		}

		/// <summary>
		/// to = from * factor + offset.
		/// </summary>
		public void GetUnitConversionParameters(int unitIdFrom, int unitIdTo, ref double offset, ref double factor)
		{
			string from = GetUnitFromId(unitIdFrom);
			string to = GetUnitFromId(unitIdTo);
			CheckUnitCall(get_Factor(from, to, ref factor, ref offset), from + " to " + to);
		}

		private static void CheckUnitCall(int result, string subject)
		{
			if (result < 0)
			{
				throw new ArgumentException(string.Format("TEDS units: no conversion for {0} (error {1}).", subject, result));
			}
		}

		[DllImport("SELDAVIKTedsDll.dll", CharSet = CharSet.Ansi)]
		private static extern int get_PhysicalUnitFromID(uint unitID, StringBuilder unitName, int unitNameLen);

		[DllImport("SELDAVIKTedsDll.dll", CharSet = CharSet.Ansi)]
		private static extern int get_ListOfConformableUnits(string unit, StringBuilder list, int listLen);

		[DllImport("SELDAVIKTedsDll.dll", CharSet = CharSet.Ansi)]
		private static extern int get_Factor(string fromUnit, string toUnit, ref double factor, ref double offset);

		#endregion

		private void Log(string format, params object[] args)
		{
			if (UseTraceLogging && TraceSource != null)
			{
				TraceSource.TraceEvent(TraceEventType.Verbose, 0, format, args);
			}
		}
	}
}
