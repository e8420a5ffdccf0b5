/*
 * Holds string constants used as tag names when parameters are exchanged as XML, plus a few
 * control constants. XMLTags groups the names by area: server and module identification, network
 * adapter settings, system and firmware information, topology, channel configuration, sensor
 * scaling and identification, and CAN input and output. Many identifiers differ from the strings
 * they hold, so the reading and writing sides must both use the constant rather than the
 * identifier spelling. clControls supplies a format string that wraps one value in a ControlParams
 * document, together with a control id string.
 */
using System;

namespace SELDAVIK.XUpdater.XAPI
{
    /// <summary>
    /// Tag strings for parameters transfferred in xml format using udh/tcp
    /// </summary>
    public static class XMLTags
    {
        public const string Name = "Name";
        public const string ModuleType = "ModuleType";
        /// <summary>
        /// The identifier is not always the string sent: IpAddress holds "IpAdr". Renaming a
        /// constant leaves the XML unchanged, while editing its value changes what is written and
        /// matched.
        /// </summary>
        public const string IpAddress = "IpAdr";
        public const string TcpPort = "TcpPort";
        public const string ServerParams = "SrvParams";
        public const string Module = "Module";
        public const string Reply = "Reply";

        public const string ID = "Id";
        public const string Value = "Value";
        public const string Context = "Context";
        public const string Message = "Message";
        public const string Type = "Type";
        public const string Text = "Text";

        public const string NetSetting = "NetSetting";
        public const string AdapterName = "AdapterName";
        public const string PhysicalAddress = "PhyAdr";
        public const string AdapterType = "AdapterType";
        public const string Communication = "Communication";
        public const string ModuleName = "ModuleName";

        public const string Network = "Network";
        /// <summary>
        /// eth is a bare prefix beside the four numbered names eth0 to eth3; there are no constants
        /// for higher numbers.
        /// </summary>
        public const string eth = "eth";
        public const string eth0 = "eth0";
        public const string eth1 = "eth1";
        public const string eth2 = "eth2";
        public const string eth3 = "eth3";

        public const string Config = "Config";
        public const string SubMask = "SubMask";
        public const string GateWay = "GateWay";
        public const string Ntp = "Ntp";
        public const string UdpPort = "UdpPort";

        public const string System = "System";
        /// <summary>
        /// Serialnumber here and SerialNumber further down differ only in case, yet both hold the
        /// same string "SerialNumber".
        /// </summary>
        public const string Serialnumber = "SerialNumber";
        /// <summary>
        /// FirmwareVersion and FirmwareVersionLoader map to MspApplVersion and MspLoaderVersion, so
        /// searching the XML for the identifier text finds nothing.
        /// </summary>
        public const string FirmwareVersion = "MspApplVersion";
        public const string FirmwareVersionLoader = "MspLoaderVersion";
        public const string HardwareRevision = "HardwareRevision";
        public const string CPLDVersion = "CPLDVersion";
        public const string PFFirmwareVersion = "PFFirmwareVersion";
        public const string HardwareIdentification = "HardwareIdentification";

        public const string Topology = "Topology";
        public const string Leaf = "Leaf";
        /// <summary>
        /// UUID holds "Uuid" and DeviceType below holds "DevType"; the XML spelling comes only from
        /// these values.
        /// </summary>
        public const string UUID = "Uuid";

        public const string DeviceType = "DevType";
        public const string Node = "Node";

        public const string Description = "Description";
        /// <summary>
        /// Device holds "Amplifier", not "Device", so code that matches on the literal word Device
        /// misses this tag.
        /// </summary>
        public const string Device = "Amplifier";

        public const string Connector = "Connector";

        public const string Mode = "Mode";
        public const string AnalogInChannel = "AnalogInChannel";
        public const string OutputUnit = "OutputUnit";
        public const string OutputUnitUsr = "OutputUnitUsr";
        public const string AppScaling = "AppScaling";
        public const string InputUnit = "InputUnit";
        public const string ZeroOffset = "ZeroOffset";
        public const string Target = "Target";
        public const string Offset = "Offset";

        public const string SyncSignal = "SyncSignal";

        public const string OutputRate = "OutputRate";

        public const string Decimals = "Decimals";

        public const string FilterType = "FilterType";
        public const string LowPass = "Lowpass";
        /// <summary>
        /// The XML uses the short forms FiltCharact and FiltFreq, while the identifiers spell the
        /// words out in full.
        /// </summary>
        public const string FilterCharacteristic = "FiltCharact";
        public const string FilterFrequency = "FiltFreq";

        public const string Sensor = "Sensor";
        public const string Count = "Count";
        public const string Scalingtype = "Scalingtype";

        public const string Scaling = "Scaling";
        public const string ZeroSpan = "ZeroSpan";
        public const string ElecZero = "ElecZero";
        public const string ElecSpan = "ElecSpan";
        public const string PhysSpan = "PhysSpan";

        public const string Polynom = "Polynom";
        public const string Segment = "Segment";
        public const string Start = "Start";
        public const string Coeff = "Coeff";
        public const string Factor = "Factor";
        public const string Exponent = "Exponent";

        public const string LinTable = "LinTable";
        public const string Point = "Point";
        public const string X = "X";
        public const string Y = "Y";

        public const string Gain = "Gain";
        public const string m = "m";
        public const string b = "b";

        public const string Off = "Off";

        public const string Identification = "Identification";
        public const string SensorID = "SensorId";
        public const string SensorName = "SensorName";
        public const string ManufacturerName = "ManuName";
        public const string SerialNumber = "SerialNumber";
        public const string TypeName = "TypeName";
        public const string Location = "Location";

        public const string TedsOptions = "TedsOptions";
        public const string UseTeds = "UseTeds";
        public const string ParseTeds = "ParseTeds";
        public const string BinData = "BinData";

        public const string Sensortype = "Sensortype";

        public const string Pwm = "Pwm";

        public const string LVDT = "LVDT";

        public const string SSI = "SSI";
        public const string SsiClockFreq = "SsiClockFreq";
        public const string SsiResolution = "SsiResolution";
        public const string SsiCoding = "SsiCoding";

        public const string Frequency = "Frequency";
        public const string Counter = "Counter";
        /// <summary>
        /// IndexEnabled, Signal2Enabled and QuadratureSignalEnabled are sent as IndexEnbl, S2Enbl
        /// and F4Enbl.
        /// </summary>
        public const string IndexEnabled = "IndexEnbl";
        public const string IndexDivisor = "IndexDivisor";
        public const string Signal2Enabled = "S2Enbl";
        public const string QuadratureSignalEnabled = "F4Enbl";

        public const string Potentiometer = "Potentiometer";

        public const string Pt = "Pt";
        public const string PtType = "PtType";
        public const string Current = "Current";
        public const string Voltage = "Voltage";
        public const string ThermoCouple = "Thermocouple";
        public const string ThermoCoupleType = "ThermocoupleType";
        public const string Resistance = "Resistance";

        public const string Bridge = "Bridge";
        public const string MaxElectrical = "MaxElectrical";
        public const string ExciteAmpl = "ExciteAmpl";
        public const string ExciteFreq = "ExciteFreq";
        public const string Wiring = "Wiring";
        public const string BridgeType = "BridgeType";

        public const string CanBus = "CanBus";
        public const string Supply = "Supply";
        public const string Baudrate = "Baudrate";

        public const string RawInChannel = "RawInChannel";
        /// <summary>
        /// Address holds the lowercase "address", and Choice below holds "choice", unlike the
        /// capitalized tags around them. XML names are case-sensitive, so a match against "Address"
        /// fails.
        /// </summary>
        public const string Address = "address";
        public const string CanInChannel = "CanInChannel";
        public const string Active = "Active";
        public const string ChannelName = "ChannelName";
        public const string AsyncSignal = "AsyncSignal";
        public const string MaxRepTime = "MaxRepTime";
        public const string SignalFormat = "SignalFormat";

        public const string CanSensor = "CanSensor";
        public const string Identifier = "Identifier";
        public const string SignalName = "SignalName";
        public const string ExtendedFrame = "ExtendedFrame";
        public const string BitSequence = "BitSequence";
        public const string StartBit = "StartBit";
        public const string SignalLength = "SignalLength";
        public const string ScalingFactor = "ScalingFactor";
        public const string ScalingOffset = "ScalingOffset";
        public const string RawValueFormat = "RawValueFormat";
        public const string PhysUnit = "PhysUnit";
        public const string PhysUnitUsr = "PhysUnitUsr";
        public const string ModeStartbit = "ModeStartbit";
        public const string ModeLength = "ModeLength";
        public const string ModeBitSequence = "ModeBitSequence";
        public const string ModeValueFormat = "ModeValueFormat";
        public const string ModeValue = "ModeValue";
        public const string SignalType = "SignalType";
        public const string Min = "Min";
        public const string Max = "Max";

        public const string CanOutChannel = "CanOutChannel";
        public const string CanMessage = "CanMessage";
        public const string ByteCount = "ByteCount";
        /// <summary>
        /// Byte1 to Byte8 give eight fixed byte tags, one per position; ByteCount is a separate tag
        /// beside them.
        /// </summary>
        public const string Byte1 = "Byte1";
        public const string Byte2 = "Byte2";
        public const string Byte3 = "Byte3";
        public const string Byte4 = "Byte4";
        public const string Byte5 = "Byte5";
        public const string Byte6 = "Byte6";
        public const string Byte7 = "Byte7";
        public const string Byte8 = "Byte8";
        public const string RepetitionTime = "RepetitionTime";

        public const string Choice = "choice";

        public const string GageFactor = "GageFactor";
        public const string BridgeFactor = "BridgeFactor";
        public const string BridgeResistance = "BridgeResistance";

        public const string StrainGage = "StrainGage";

    }

    /// <summary>
    /// Constants for control requests: NOTDEF is zero, and the two strings either build a request
    /// body or name a control.
    /// </summary>
    public static class clControls
    {
        public const Int32 NOTDEF = 0;
        /// <summary>
        /// A composite format string with one placeholder. For example, an argument of 5 yields the
        /// XML declaration followed by
        /// &lt;ControlParams&gt;&lt;Par1&gt;5&lt;/Par1&gt;&lt;/ControlParams&gt;. The argument is
        /// inserted as text without XML escaping.
        /// </summary>
        public const string Control_Param_1 = "<?xml version=\"1.0\"?><ControlParams><Par1>{0}</Par1></ControlParams>";
        /// <summary>
        /// The string holds no underscores, so it differs from the identifier's spelling, and only
        /// the string value is the control id.
        /// </summary>
        public const string CONTROLID_CONNECTOR_RECONNECT = "CONNECTORRECONNECT";
    }

}
