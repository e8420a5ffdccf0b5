// Stand-in for the parameter classes of the maker's SELDAVIK.TEDS library (not available): the
// sections of a sensor's TEDS as 004 TedsConverter fills and reads them.
using SELDAVIK.TEDS.Data_Types;

namespace SELDAVIK.TEDS
{
	/// <summary>
	/// All that a binary TEDS image holds. Identification.TID is the TID of the chip and is not
	/// part of the image: decoding takes it as an argument.
	/// </summary>
	public class SensorParameters
	{
		public IdentificationParameters Identification { get; } = new IdentificationParameters();
		public SensorTypeParameters Sensor { get; } = new SensorTypeParameters();
		public ScalingParameters Scaling { get; } = new ScalingParameters();
		public SignalConditioning SignalConditioning { get; set; } = new SignalConditioning();
	}

	[System.Flags]
	public enum eSignalConditioningUsage
	{
		None = 0,
		LowpassFilterConfigured = 1,
		ZeroValueConfigured = 2
	}

	public class SignalConditioning
	{
		public eSignalConditioningUsage SignalConditioningUsage { get; set; }
		public string LowpassFilterCharact { get; set; }
		public double LowpassFilterFreq { get; set; }
		public double ZeroValue { get; set; }
	}
}

namespace SELDAVIK.TEDS.Data_Types
{
	public class IdentificationParameters
	{
		public string TID { get; set; }
		public string UserDefinedId { get; set; }
		public string Manufacturer { get; set; }
		public string Model { get; set; }
		public string VersionLetter { get; set; }
		public string VersionNumber { get; set; }
		public string SerialNumber { get; set; }
		public string ChannelName { get; set; }
		public string CalDate { get; set; }
		public string CalPeriod { get; set; }
		public string CalInitials { get; set; }
		public string LocationId { get; set; }
	}

	/// <summary>
	/// GenericType and SensorType are enum names of the caller's sensor model, kept as text.
	/// </summary>
	public class SensorTypeParameters
	{
		public string GenericType { get; set; }
		public string SensorType { get; set; }
		public double MaxElectrical { get; set; }
		public double ExcitationAmpl { get; set; }
		public double ExcitationFreq { get; set; }
		public double Impedance { get; set; }
		public bool IndexEnable { get; set; }
		public SELDAVIK.DeviceComponents.eS2Enable S2Enable { get; set; }
		public bool F4Enable { get; set; }
		public string ElecUnit { get; set; }
		public string PhysUnit { get; set; }
		public double Supply { get; set; }
	}

	public enum eScalingType
	{
		Unknown,
		Gain,
		LinTable,
		Polynomial,
		Straingage,
		ZeroSpan
	}

	/// <summary>
	/// Only the section of the active ScalingType goes into an image.
	/// </summary>
	public class ScalingParameters
	{
		public eScalingType ScalingType { get; set; }
		public Gain Gain { get; } = new Gain();
		public LinTable LinTable { get; } = new LinTable();
		public Polynomial Polynomial { get; } = new Polynomial();
		public Straingage Straingage { get; } = new Straingage();
		public ZeroSpan ZeroSpan { get; } = new ZeroSpan();
	}

	public class Gain
	{
		public double m { get; set; }
		public double b { get; set; }
	}

	public class LinTable
	{
		public byte PointCount { get; set; }
		public double[] X { get; } = new double[byte.MaxValue];
		public double[] Y { get; } = new double[byte.MaxValue];
	}

	public class Polynomial
	{
		public const int MaxSegments = 16;

		public byte SegmentCount { get; set; }
		public Segment[] Segments { get; } = CreateSegments();

		private static Segment[] CreateSegments()
		{
			var segments = new Segment[MaxSegments];
			for (int i = 0; i < segments.Length; i++)
			{
				segments[i] = new Segment();
			}
			return segments;
		}
	}

	/// <summary>
	/// CoeffFactors[i] is the factor of x^i, for i up to PolynomialDegree.
	/// </summary>
	public class Segment
	{
		public const int MaxDegree = 15;

		public double Start { get; set; }
		public byte PolynomialDegree { get; set; }
		public double[] CoeffFactors { get; } = new double[MaxDegree + 1];
	}

	public class Straingage
	{
		public double BridgeFactor { get; set; }
		public double kFactor { get; set; }
	}

	public class ZeroSpan
	{
		public double ElecZero { get; set; }
		public double ElecSpan { get; set; }
		public double PhysSpan { get; set; }
	}
}
