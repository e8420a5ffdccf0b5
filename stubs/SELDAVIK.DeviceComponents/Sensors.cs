// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): sensors, sensor
// types and scalings.
using System;
using System.Collections.Generic;
using SELDAVIK.DeviceComponents.BaseClasses;

namespace SELDAVIK.DeviceComponents
{
	/// <summary>What every sensor kind has: its electrical and physical range.</summary>
	public interface ISensorCommons
	{
		ElecRange ElectricalRange { get; }
		PhysRange PhysicalRange { get; }
	}

	[Serializable]
	public class ElecRange : XmlParamBase
	{
		public double Min { get; set; }
		public double Max { get; set; }
	}

	[Serializable]
	public class PhysRange : XmlParamBase
	{
		public double Min { get; set; }
		public double Max { get; set; }
	}

	[Serializable]
	public class Sensor : XmlParamBase
	{
		public Identification Identification { get; set; } = new Identification();
		public SensorType SensorType { get; set; } = new SensorType();
		public ScalingType ScalingType { get; set; } = new ScalingType();
		public ePhysicalUnits PhysicalUnit { get; set; }
		public string PhysicalUnitUser { get; set; }
		public ePhysicalUnits ElectricalUnit { get; set; }
		public eOverloadDetectionMode OverloadDetectionMode { get; set; }
		public double? RefWavelength { get; set; }
		public double? Supply { get; set; }
		public TedsOptions TedsOptions { get; set; }
		/// <summary>Free slot for the caller (e.g. a TEDS image).</summary>
		public object Tag { get; set; }
	}

	[Serializable]
	public class CanSensor : XmlParamBase
	{
		public string SignalName { get; set; }
		public uint Identifier { get; set; }
		public eExtendedFrame ExtendedFrame { get; set; }
		public ePhysicalUnits PhysicalUnit { get; set; }
		public string PhysicalUnitUser { get; set; }
		public double? Min { get; set; }
		public double? Max { get; set; }
		public double Min_ => Min ?? 0.0;
		public double Max_ => Max ?? 0.0;
		public double? ScalingFactor { get; set; } = 1.0;
		public double? ScalingOffset { get; set; }
		public double ScalingOffset_ => ScalingOffset ?? 0.0;
		public uint StartBit { get; set; }
		public uint SignalLength { get; set; }
		public eBitSequence BitSequence { get; set; }
		public eRawValueFormat RawValueFormat { get; set; }
		public eSignalType SignalType { get; set; }
		public long? ModeValue { get; set; }
		public eModeValueFormats ModeValueFormat { get; set; }
		public uint ModeStartbit { get; set; }
		public uint ModeLength { get; set; }
		public eBitSequence ModeBitSequence { get; set; }
	}

	[Serializable]
	public class Identification : XmlParamBase
	{
		public string SensorID { get; set; }
		public string SensorName { get; set; }
		public string ConnectorName { get; set; }
		public string TypeName { get; set; }
		public string SerialNumber { get; set; }
		public string ManufacturerName { get; set; }
		public string Description { get; set; }
		public string Comment { get; set; }
		public string Location { get; set; }
		public DateTime CalDate { get; set; }
		public string CalInitials { get; set; }
		public uint CalPeriod { get; set; }
		/// <summary>Set only from a TEDS image (through its private field).</summary>
		public string UserDefinedID { get => mUserDefinedID; private set => mUserDefinedID = value; }
		private string mUserDefinedID;
	}

	[Serializable]
	public class TedsOptions : XmlParamBase
	{
		public eTedsUsages TedsUsage { get; set; }
		public byte[] BinaryData { get; set; }
	}

	[Serializable]
	public class SensorType : ActiveTypeBase<eSensorTypes>
	{
		public ePhysicalUnits ElectricalUnit { get; set; }
		public Bridge Bridge { get => Part<Bridge>(); set => SetPart(value); }
		public IndBridge IndBridge { get => Part<IndBridge>(); set => SetPart(value); }
		public Counter Counter { get => Part<Counter>(); set => SetPart(value); }
		public IndCounter IndCounter { get => Part<IndCounter>(); set => SetPart(value); }
		public Frequency Frequency { get => Part<Frequency>(); set => SetPart(value); }
		public IndFrequency IndFrequency { get => Part<IndFrequency>(); set => SetPart(value); }
		public CrankshaftWheelCounter CrankshaftWheelCounter { get => Part<CrankshaftWheelCounter>(); set => SetPart(value); }
		public CrankshaftWheelFrequency CrankshaftWheelFrequency { get => Part<CrankshaftWheelFrequency>(); set => SetPart(value); }
		public IndCrankshaftWheelCounter IndCrankshaftWheelCounter { get => Part<IndCrankshaftWheelCounter>(); set => SetPart(value); }
		public IndCrankshaftWheelFrequency IndCrankshaftWheelFrequency { get => Part<IndCrankshaftWheelFrequency>(); set => SetPart(value); }
		public PWM PWM { get => Part<PWM>(); set => SetPart(value); }
		public Current Current { get => Part<Current>(); set => SetPart(value); }
		public Voltage Voltage { get => Part<Voltage>(); set => SetPart(value); }
		public IEPE IEPE { get => Part<IEPE>(); set => SetPart(value); }
		public LVDT LVDT { get => Part<LVDT>(); set => SetPart(value); }
		public Resistor Resistor { get => Part<Resistor>(); set => SetPart(value); }
		public Potentiometer Potentiometer { get => Part<Potentiometer>(); set => SetPart(value); }
		public Pressure Pressure { get => Part<Pressure>(); set => SetPart(value); }
		public Pt Pt { get => Part<Pt>(); set => SetPart(value); }
		public ThermoCouple ThermoCouple { get => Part<ThermoCouple>(); set => SetPart(value); }
		public IRIG IRIG { get => Part<IRIG>(); set => SetPart(value); }
		public SSI SSI { get => Part<SSI>(); set => SetPart(value); }
		public OpticalWavelength OpticalWavelength { get => Part<OpticalWavelength>(); set => SetPart(value); }
		public OpticalGeneric OpticalGeneric { get => Part<OpticalGeneric>(); set => SetPart(value); }
		public OpticalTemperature OpticalTemperature { get => Part<OpticalTemperature>(); set => SetPart(value); }
		[PartOf("OpticalAcceleration")]
		public OpticalAccelerometer OpticalAccelerometer { get => Part<OpticalAccelerometer>(); set => SetPart(value); }
		[PartOf("OpticalStrain")]
		public OpticalStraingage OpticalStraingage { get => Part<OpticalStraingage>(); set => SetPart(value); }
	}

	/// <summary>What every sensor kind has: its electrical and physical ranges.</summary>
	/// <summary>A sensor kind with a maximal electrical value.</summary>
	public interface IMaxElectricalSensor
	{
		double? MaxElectrical { get; set; }
	}

	[Serializable]
	public abstract class SensorKind : XmlParamBase, ISensorCommons, IMaxElectricalSensor
	{
		public ElecRange ElectricalRange { get; set; } = new ElecRange();
		public PhysRange PhysicalRange { get; set; } = new PhysRange();
		public double? MaxElectrical { get; set; }
	}

	[Serializable] public class Current : SensorKind { }
	[Serializable] public class Voltage : SensorKind { }
	[Serializable] public class IEPE : SensorKind { }
	[Serializable] public class LVDT : SensorKind { }

	[Serializable]
	public abstract class BridgeKind : SensorKind
	{
		public eBridgeTypes BridgeType { get; set; }
		public eWirings Wiring { get; set; }
		public double? ExciteAmplitude { get; set; }
		public eExcitationFrequencies ExciteFrequency { get; set; }
		public double? Impedance { get; set; }
	}

	[Serializable] public class Bridge : BridgeKind { }
	[Serializable] public class IndBridge : BridgeKind { }

	[Serializable]
	public class Resistor : SensorKind
	{
		public eWirings Wiring { get; set; }
	}

	[Serializable]
	public class Potentiometer : SensorKind
	{
		public double? Resistance { get; set; }
		public eWirings Wiring { get; set; }
	}

	[Serializable]
	public class Pressure : SensorKind
	{
		public double? MaxPressure { get; set; }
		public ePressureTypes PressureType { get; set; }
	}

	[Serializable]
	public class Pt : SensorKind
	{
		public ePtTypes PtType { get; set; }
		public eWirings Wiring { get; set; }
	}

	[Serializable]
	public class ThermoCouple : SensorKind
	{
		public eThermoCoupleTypes ThermoCoupleType { get; set; } = eThermoCoupleTypes.eTCType_K;
		public double? Resistance { get; set; }
	}

	[Serializable]
	public class IRIG : SensorKind
	{
		public eIrigFormat Format { get; set; }
	}

	[Serializable]
	public class SSI : SensorKind
	{
		public eSSIClockFrequencies SSIClockFreq { get; set; }
		public eSSICodings SSICoding { get; set; }
		public eSSIResolutions SSIResolution { get; set; }
	}

	[Serializable]
	public class OpticalWavelength : SensorKind
	{
		public eWavelengthValueTypes Type { get; set; }
	}

	[Serializable]
	public class OpticalGeneric : SensorKind
	{
		public double? CalibrationFactorS0 { get; set; }
		public double? CalibrationFactorS1 { get; set; }
		public double? CalibrationFactorS2 { get; set; }
		public double? CalibrationFactorS3 { get; set; }
	}

	[Serializable] public class OpticalTemperature : OpticalGeneric { }

	[Serializable]
	public class OpticalAccelerometer : SensorKind
	{
		public double? CalibrationFactorS { get; set; }
	}

	[Serializable]
	public class OpticalStraingage : SensorKind
	{
		public double? KFactor { get; set; }
	}

	/// <summary>Pulse sensors: the special (output) parameters differ per kind.</summary>
	[Serializable]
	public abstract class PulseKind<TSpecial> : SensorKind where TSpecial : SpecialParameters, new()
	{
		public TSpecial SpecialParameters { get; set; } = new TSpecial();
		public int? PulsesPerRound { get; set; }
		public int? IndexDivisor { get; set; }
		public bool? IndexEnabled { get; set; }
		public bool? QuadratureSignalEnabled { get; set; }
		public eS2Enable Signal2Enabled { get; set; }
	}

	[Serializable] public class Counter : PulseKind<SpecialCounterParameters> { }
	[Serializable] public class IndCounter : PulseKind<SpecialIndCounterParameters> { }
	[Serializable] public class Frequency : PulseKind<SpecialFrequencyParameters> { }
	[Serializable] public class IndFrequency : PulseKind<SpecialIndFrequencyParameters> { }

	[Serializable]
	public abstract class CrankshaftKind<TSpecial> : SensorKind where TSpecial : SpecialParameters, new()
	{
		public TSpecial SpecialParameters { get; set; } = new TSpecial();
		public uint? PulsesPerRound { get; set; }
		public uint? IndexDivisor { get; set; }
		public string GapPositionList { get; set; }
		public ePulseDetectionEdge PulseDetectionEdge { get; set; }
		public eZeroDetectionEdge ZeroDetectionEdge { get; set; }
		public uint? ZeroIndexPosition { get; set; }
	}

	[Serializable] public class CrankshaftWheelCounter : CrankshaftKind<SpecialIndCrankshaftWheelCounterParameters> { }
	[Serializable] public class CrankshaftWheelFrequency : CrankshaftKind<SpecialIndCrankshaftWheelFrequencyParameters> { }
	[Serializable] public class IndCrankshaftWheelCounter : CrankshaftKind<SpecialIndCrankshaftWheelCounterParameters> { }
	[Serializable] public class IndCrankshaftWheelFrequency : CrankshaftKind<SpecialIndCrankshaftWheelFrequencyParameters> { }

	/// <summary>The output settings of a pulse sensor's computed signal.</summary>
	[Serializable]
	public abstract class SpecialParameters : XmlParamBase
	{
		public eActive? OutputEnable { get; set; }
		public uint? OutputDivisor { get; set; }
	}

	[Serializable] public class SpecialCounterParameters : SpecialParameters { }
	[Serializable] public class SpecialIndCounterParameters : SpecialParameters { }
	[Serializable] public class SpecialFrequencyParameters : SpecialParameters { }
	[Serializable] public class SpecialIndFrequencyParameters : SpecialParameters { }
	[Serializable]
	public class SpecialIndCrankshaftWheelCounterParameters : SpecialParameters
	{
		public int? IndexShift { get; set; }
		public eActive? InterpolationEnabled { get; set; }
	}
	[Serializable] public class SpecialIndCrankshaftWheelFrequencyParameters : SpecialParameters { }
	[Serializable] public class SpecialPwmParameters : SpecialParameters { }

	[Serializable]
	public class PWM : ActiveTypeBase<ePWMMode>, ISensorCommons
	{
		public ePWMMode Mode { get => ActiveType; set => ActiveType = value; }
		public ElecRange ElectricalRange { get; set; } = new ElecRange();
		public PhysRange PhysicalRange { get; set; } = new PhysRange();
		public PwmPart Pwm { get => Part<PwmPart>(); set => SetPart(value); }
		public PwmPart Period { get => Part<PwmPart>(); set => SetPart(value); }
		public PwmPart PulseWidth { get => Part<PwmPart>(); set => SetPart(value); }
	}

	[Serializable]
	public class PwmPart : XmlParamBase, ISensorCommons, IMaxElectricalSensor
	{
		public ElecRange ElectricalRange { get; set; } = new ElecRange();
		public PhysRange PhysicalRange { get; set; } = new PhysRange();
		public double? MaxElectrical { get; set; }
		public SpecialPwmParameters SpecialParameters { get; set; } = new SpecialPwmParameters();
	}

	[Serializable]
	public class ScalingType : ActiveTypeBase<eScalingTypes>
	{
		public ZeroSpan ZeroSpan { get => Part<ZeroSpan>(); set => SetPart(value); }
		public Gain Gain { get => Part<Gain>(); set => SetPart(value); }
		public LinTable LinTable { get => Part<LinTable>(); set => SetPart(value); }
		public Polynom Polynom { get => Part<Polynom>(); set => SetPart(value); }
		public Straingage Straingage { get => Part<Straingage>(); set => SetPart(value); }
	}

	[Serializable]
	public class AnalogOutScalingType : ActiveTypeBase<eAnalogOutScalingTypes>
	{
		public Lintable_TwoPoint LinTable { get => Part<Lintable_TwoPoint>(); set => SetPart(value); }
		public Gain Gain { get => Part<Gain>(); set => SetPart(value); }
	}

	[Serializable]
	public class ZeroSpan : XmlParamBase
	{
		public double? ElectricalZero { get; set; } = 0;
		public double? ElectricalSpan { get; set; }
		public double? PhysicalSpan { get; set; }
	}

	[Serializable]
	public class Gain : XmlParamBase
	{
		public double? m { get; set; }
		public double? b { get; set; }
	}

	[Serializable]
	public class Straingage : XmlParamBase
	{
		public double BridgeFactor { get; set; } = 1.0;
		public double KFactor { get; set; } = 2.0;
	}

	[Serializable]
	public class Point : XmlParamBase
	{
		public double X { get; set; }
		public double Y { get; set; }
	}

	[Serializable]
	public class LinTable : XmlParamBase
	{
		public int NumberOfUsedPoints { get; set; }
		public Point[] Points { get; set; } = NewPoints(21);

		internal static Point[] NewPoints(int count)
		{
			Point[] points = new Point[count];
			for (int i = 0; i < count; i++)
			{
				points[i] = new Point();
			}
			return points;
		}
	}

	[Serializable]
	public class Lintable_TwoPoint : XmlParamBase
	{
		public Point[] Points { get; set; } = LinTable.NewPoints(2);
	}

	[Serializable]
	public class Polynom : XmlParamBase
	{
		public int NumberOfUsedSegments { get; set; }
		public Segment[] Segments { get; set; } = { new Segment(), new Segment(), new Segment(), new Segment() };

		[Serializable]
		public class Segment : XmlParamBase
		{
			public double Start { get; set; }
			public int NumberOfUsedCoefficients { get; set; }
			public Coefficient[] a { get; set; } = { new Coefficient(), new Coefficient(), new Coefficient(), new Coefficient(), new Coefficient(), new Coefficient() };

			[Serializable]
			public class Coefficient : XmlParamBase
			{
				public double Factor { get; set; }
				public double Exponent { get; set; }
			}
		}
	}

	[Serializable]
	public class DriftCompensation : XmlParamBase
	{
		public Adjustment Request { get; set; } = new Adjustment();
		public Adjustment CurrentState { get; set; } = new Adjustment();
	}

	[Serializable]
	public class Adjustment : XmlParamBase
	{
		public eAdjustmentTypes ActiveType { get; set; }
	}
}
