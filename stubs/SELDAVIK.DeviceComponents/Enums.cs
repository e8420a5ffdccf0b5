// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): its enumerations.
// Names the callers spell in two ways are aliases of one value. The values of ePhysicalUnits are the
// unit IDs of the TEDS library (stand-in stubs/native/SELDAVIKTedsDll.c); the main program leaves
// -1 and 0x186A0 out of the units it offers.
using System;

namespace SELDAVIK.DeviceComponents
{
	public enum eActive
	{
		Off = 0,
		Inactive = Off,
		Disabled = Off,
		No = Off,
		no = Off,
		inactive = Off,
		On = 1,
		Active = On,
		Enabled = On,
		Yes = On,
		yes = On,
		active = On,
	}

	public enum eAdapterPosition
	{
		UNKNOWN = -1,
		BackplaneSide = 0,
		ETH0 = BackplaneSide,
		FrontSide = 1,
		ETH1 = FrontSide,
	}

	public enum eAdditionalConnectorTypes
	{
		Off = 0,
		Undefined = Off,
		AnalogOut = 1,
		AOut = AnalogOut,
		CanBus = 2,
		CAN = CanBus,
		CANI = CanBus,
		CanOpen = 3,
		DigitalIO = 4,
		EtherCAT = 5,
		Fiber = 6,
		FiberOptics = Fiber,
		FrequencyOutput = 7,
		PowerSupply = 8,
		Profinet = 9,
		ProfiNet = Profinet,
		XcpOnEthernet = 10,
	}

	public enum eAdjustmentTypes
	{
		None = 0,
		Off = 1,
		Inherit = 2,
		AutoAdjust = 3,
	}

	public enum eAnalogOutScalingTypes
	{
		LinTable = 0,
		Gain = 1,
	}

	public enum eBitSequence
	{
		Intel = 0,
		LittleEndian = Intel,
		Motorola = 1,
	}

	public enum eBridgeTypes
	{
		none = 0,
		FullBridge = 1,
		HalfBridge = 2,
		QuarterBridge = 3,
		QuaterBridge = QuarterBridge,
		FullBridge_350 = 4,
		HalfBridge_120 = 5,
	}

	public enum eCanDataPhaseSpeed
	{
		Unknown = -1,
		Slow = 0,
		Fast = 1,
	}

	public enum eCanFDProtocol
	{
		ISO = 0,
		NonISO = 1,
	}

	public enum eCanTransmissionDataFormats
	{
		SignedInteger = 0,
		UnsignedInteger = 1,
		IEEEFloat = 2,
		Float = IEEEFloat,
		IEEEDouble = 3,
	}

	public enum eCanTransmissionFormat
	{
		Unknown = -1,
		Classic = 0,
		CanFD = 1,
	}

	public enum eCanTransmissionSourceTypes
	{
		MeasVal = 0,
		Alarm = 1,
	}

	public enum eCommConfig
	{
		DHCP = 0,
		MANUAL = 1,
	}

	public enum eConnectorTypes
	{
		Off = 0,
		None = Off,
		AnalogIn = 1,
		AIn = AnalogIn,
		Analog = AnalogIn,
		AOut = 2,
		CanBus = 3,
		CAN = CanBus,
		Can = CanBus,
		CanOpen = 4,
		CanTrans = 5,
		DigitalIO = 6,
		EtherCAT = 7,
		Fiber = 8,
		HighSpeedMode = 9,
		MGCPlus_Analog = AnalogIn,
		Profinet = 11,
		ProfinetTrans = 12,
		XcpOnEthernet = 13,
		Unknown = 14,
	}

	public enum eDigitalIOMode
	{
		DigitalIn = 0,
		DigitalInput = DigitalIn,
		In = DigitalIn,
		DigitalOut = 1,
		DigitalOutput = DigitalOut,
	}

	public enum eElementType
	{
		LinTableNumberOfPointSize = 0,
		PolynomialNumberOfSegmentsSize = 1,
		PolynomialNumberOfCoefficientsSize = 2,
	}

	public enum eEtherCatMappings
	{
		Auto = 0,
		Fix = 1,
	}

	public enum eEtherCatMaxUpdateRates
	{
		F1kHz = 1,
		F2kHz = 2,
		F5kHz = 3,
	}

	public enum eEtherCatSmLayouts
	{
		Undefined = 0,
		Standard = 1,
	}

	public enum eEthPosition
	{
		unused = 0,
		back_left = 1,
		back_middle = 2,
		front = 3,
	}

	public enum eExcitationFrequencies
	{
		DC = 0,
		Hz75 = 1,
		Hz225 = 2,
		Hz600 = 3,
		Hz1200 = 4,
		Hz4800 = 5,
		Hz9600 = 6,
		Khz33 = 7,
		introlab = 8,
	}

	public enum eExtendedFrame
	{
		no = 0,
		Standard = no,
		Dissabled = no,
		yes = 1,
		Extended = yes,
		On = yes,
	}

	public enum eExtendedSampleRateModes
	{
		Off = 0,
		On = 1,
		Modes_0_1_Speed_256 = On,
	}

	public enum eFeatureTypes
	{
		AnalogInput = 0,
		FieldbusModes = 1,
		MathChannels = 2,
		SampleRateDomain = 3,
	}

	public enum eFieldbusMode
	{
		None = 0,
		NoXYZ = 1,
		Disabled = 2,
		CANIn = 3,
		EtherCAT = 4,
		ProfiNet = 5,
	}

	public enum eFilterCharacteristics
	{
		unknown = 0,
		Bessel = 1,
		Butterworth = 2,
	}

	public enum eFilterTypes
	{
		Unknown = 0,
		None = 1,
		LowPass = 2,
	}

	public enum eInputThreshold
	{
		Low = 0,
		High = 1,
	}

	public enum eIrigFormat
	{
		Invalid = 0,
		B120 = 1,
	}

	public enum eLogicTypes
	{
		And = 0,
		Or = 1,
		Xor = 2,
	}

	public enum eLogicalOutputState
	{
		reset = 0,
		set = 1,
	}

	public enum eMathTypes
	{
		AddMultiply = 0,
		AddAndMultiply = AddMultiply,
		AngleDifference = 1,
		DAQTrigger = 2,
		Logic = 3,
		Matrix = 4,
		PID = 5,
		RMS = 6,
		RMSValues = RMS,
		RotationalVibration = 7,
	}

	public enum eModeValueFormats
	{
		Unsigned = 0,
		Signed = 1,
	}

	public enum eOriginOfNameTypes
	{
		User = 0,
		TedsIfSupported = 1,
	}

	public enum eOutputLogic
	{
		Normal = 0,
		Inverted = 1,
	}

	public enum eOutputType
	{
		AnalogOut = 0,
		CAN = 1,
		DigitalIn = 2,
		ECATReceive = 3,
		ProfinetReceive = 4,
		StringInput = 5,
		XcpOnEthernet = 6,
	}

	public enum eOverloadDetectionMode
	{
		Off = 0,
		On = 1,
	}

	public enum ePeakModes
	{
		Min = 0,
		Max = 1,
		PeakToPeak = 2,
	}

	public enum ePeakRunModes
	{
		Stop = 0,
		Run = 1,
		Reset = 2,
	}

	public enum ePeakTypes
	{
		Min = 0,
		Max = 1,
		PeakToPeak = 2,
	}

	public enum ePhysicalUnits
	{
		none = 0,
		unknown = 1,
		invalid = -1,
		V = 3,
		mV = 4,
		mV_V = 5,
		A = 6,
		mA = 7,
		Ohm = 8,
		Hz = 9,
		N = 10,
		kN = 11,
		kg = 12,
		m = 13,
		mm = 14,
		um_m = 15,
		m_per_s = 16,
		m_per_s_2 = 17,
		deg_m = 18,
		deg_m_s = 19,
		Deg_C = 20,
		bar = 21,
		Pa = 22,
		ratio = 23,
		unitlessratio = 24,
		Unitless = 25,
		CAN_Value = 26,
		SecondsSinceEpoch1601 = 27,
		User_defined = 0x186A0,
		User = User_defined,
		UserUnit = User_defined,
	}

	public enum ePidMode
	{
		Static = 0,
		Dynamic = 1,
	}

	public enum ePolarity
	{
		Normal = 0,
		Inverted = 1,
	}

	public enum ePtpSyncMode
	{
		Auto = 0,
		Manual = 1,
	}

	public enum ePressureTypes
	{
		Absolute = 0,
		Relative = 1,
	}

	public enum eSSICodings
	{
		Binary = 0,
		Gray = 1,
	}

	public enum ePtTypes
	{
		none = 0,
		PT100 = 1,
		PT200 = 2,
		PT500 = 3,
		PT1000 = 4,
		OHM_PT100 = PT100,
		OHM_PT200 = PT200,
		OHM_PT500 = PT500,
		OHM_PT1000 = PT1000,
	}

	public enum ePulseDetectionEdge
	{
		Rising = 0,
		Falling = 1,
	}

	public enum ePWMMode
	{
		PWM = 0,
		Pwm = PWM,
		Period = 1,
		PERIOD = Period,
		PulseWidth = 2,
		PULSEWIDTH_POS = PulseWidth,
		Width = PulseWidth,
		Duty = 3,
	}

	public enum eRawValueFormat
	{
		Signed32 = 0,
		Unsigned32 = 1,
	}

	public enum eS2Enable
	{
		Off = 0,
		None = Off,
		Direction = 1,
		Frequency = 2,
	}

	public enum eSampleRateDomain
	{
		Invalid = -1,
		Classic = 0,
		Decimal = 2,
	}

	public enum eScalingTypes
	{
		Off = 0,
		NoScaling = Off,
		ZeroSpan = 1,
		Gain = 2,
		Linear = Gain,
		AffineTransformation = Gain,
		LinTable = 3,
		Lintable = LinTable,
		Polynom = 4,
		Straingage = 5,
		StrainGage = Straingage,
		Hyperbel = 6,
		Default = 7,
		Invalid = 8,
	}

	public enum eSensorTypes
	{
		Off = 0,
		Invalid = 1,
		Bridge = 2,
		SGBridge = Bridge,
		IndBridge = 3,
		InductiveSensor = IndBridge,
		LVDT = 4,
		Voltage = 5,
		Current = 6,
		Counter = 7,
		IndCounter = 8,
		Frequency = 9,
		IndFrequency = 10,
		PWM = 11,
		Pwm = PWM,
		Pt = 12,
		PlatinumSensor = Pt,
		ThermoCouple = 13,
		Thermocouple = ThermoCouple,
		IEPE = 14,
		Piezo = 15,
		Resistor = 16,
		Potentiometer = 17,
		IRIG = 18,
		Irig = IRIG,
		SSI = 19,
		Analog = 20,
		Pressure = 21,
		Angle1Wire = 22,
		Angle2Wires = 23,
		Advanced_Counter = 24,
		Advanced_Frequency = 25,
		CrankshaftCounter = 26,
		CrankshaftFrequency = 27,
		CrankshaftWheelCounter = 28,
		CrankshaftWheelFrequency = 29,
		IndCrankshaftCounter = 30,
		IndCrankshaftFrequency = 31,
		IndCrankshaftWheelCounter = 32,
		IndCrankshaftWheelFrequency = 33,
		IndInductiveWheelCounter = 34,
		IndInductiveWheelFrequency = 35,
		Inductive = 36,
		InductiveCounter = 37,
		InductiveFrequency = 38,
		InductivePeriod = 39,
		InductiveWheelCounter = 40,
		InductiveWheelFrequency = 41,
		LambdaCounter = 42,
		LambdaFrequency = 43,
		OpticalAcceleration = 44,
		OpticalAccelerationSensor = OpticalAcceleration,
		OpticalFbgIntensity = 45,
		OpticalFbgStrain = 46,
		OpticalFbgTag = 47,
		OpticalFbgTemperature = 48,
		OpticalFbgWavelength = 49,
		OpticalGeneric = 50,
		OpticalGenericSensor = OpticalGeneric,
		OpticalStrain = 51,
		OpticalStrainSensor = OpticalStrain,
		OpticalTemperature = 52,
		OpticalTemperatureSensor = OpticalTemperature,
		OpticalWavelength = 53,
		OpticalWavelengthSensor = OpticalWavelength,
	}

	public enum eSignalFormats
	{
		Sync = 0,
		Async = 1,
	}

	public enum eSignalType
	{
		Standard = 0,
		Multiplexor = 1,
		Multiplexed = 2,
	}

	[Flags]
	public enum eSourceSignalFormats
	{
		Sync = 1,
		Async = 2,
	}

	public enum eSpeedMode
	{
		NormalSpeed = 0,
		HighSpeed = 1,
	}

	public enum eSpeedModes
	{
		Standard = 0,
		HighSpeed = 1,
	}

	public enum eSSIClockFrequencies
	{
		none = 0,
		khz100 = 1,
		khz200 = 2,
		khz500 = 3,
		mhz1 = 4,
	}

	public enum eSSIResolutions
	{
		none = 0,
	}

	public enum eSwitchingDirection
	{
		Rising = 0,
		Falling = 1,
	}

	public enum eSyncMode
	{
		AsSource = 0,
		CenterSelected = 1,
	}

	public enum eSyncSource
	{
		Free = 0,
		Ptp = 1,
		Ntp = 2,
		Irig = 3,
	}

	public enum eTedsUsages
	{
		none = 0,
		Unused = none,
		Auto = 1,
		Available = 2,
		Ignore = 3,
		Invalid = 4,
		Required = 5,
		TidOnly = 6,
		TidOnlyRequired = 7,
		Virtual = 8,
	}

	public enum eTedsValidation
	{
		None = 0,
		OK = 1,
		Valid = 2,
		NoTeds = 3,
		NotImplemented = 4,
		TedsBusy = 5,
		TedsEmpty = 6,
		TedsIdOnlyAvailable = 7,
		TedsPresUpLimEqual = 8,
		TedsPresUpLimHigher = 9,
		TedsPresUpLimLower = 10,
		ChecksumInvalid = 11,
		WrongSensorType = 12,
		UnknownError = 13,
	}

	public enum eTedsValidationCode
	{
		None = 0,
		CalibrationTablePresentInTedsButUnSupported = 1,
		KeyCalTableMissing = 2,
	}

	public enum eThermoCoupleTypes
	{
		none = 0,
		eTCType_B = 1,
		eTCType_C = 2,
		eTCType_D = 3,
		eTCType_E = 4,
		eTCType_J = 5,
		eTCType_K = 6,
		eTCType_L = 7,
		eTCType_LBII = 8,
		eTCType_N = 9,
		eTCType_R = 10,
		eTCType_S = 11,
		eTCType_T = 12,
		eTCType_U = 13,
		Ni18 = 14,
	}

	public enum eTimeSourceTypes
	{
		Ntp = 0,
		PTP = 1,
		Ptp = PTP,
		Free = 2,
	}

	public enum eTransport
	{
		Ip4Udp = 0,
		Ip6Udp = 1,
		Ethernet = 2,
	}

	public enum eWavelengthValueTypes
	{
		Static = 0,
		Dynamic = 1,
	}

	public enum eWirings
	{
		none = 0,
		TwoWire = 1,
		ThreeWire = 2,
		FourWire = 3,
		FiveWire = 4,
		SixWire = 5,
		Wiring350_4w = 6,
		Wiring120_5w = 7,
		Wiring120_6w = 8,
	}

	public enum eZeroDetectionEdge
	{
		Leading = 0,
		Lagging = 1,
	}

	public enum eAnalogOutMode
	{
		Voltage = 0,
		Current = 1,
	}
}
