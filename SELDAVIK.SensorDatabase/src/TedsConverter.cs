/*
 * Converts sensor descriptions in both directions between the application's Sensor objects and
 * binary TEDS images, which an external TEDS library held in m_Teds encodes and decodes. To write
 * an image, a Sensor becomes a SensorParameters object, whose identification, sensor-type and
 * scaling sections are filled by paired static helpers, and that object goes to
 * ConvertToBinaryTeds. To read an image, the mirror helpers run over the SensorParameters that
 * ConvertFromBinaryTeds returns. The UpdateBinaryTedsImage overloads decode an image, change the
 * channel name, unit, filter, zero value or scaling, and encode it again. Failures in decoding or
 * conversion are traced, shown in a message box and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SELDAVIK.DeviceComponents;
using SELDAVIK.Modules;
using SELDAVIK.TEDS;
using SELDAVIK.TEDS.Data_Types;
using CUtil = SELDAVIK.Modules.CUtil;
using Sensor = SELDAVIK.DeviceComponents.Sensor;

// Indices of the generic types:
// 0: Bridge
// 1: IndBridge
// 2: Voltage
// 3: Current
// 4: Thermocouple
// 5: Pt
// 6: Potentiometer
// 7: LVDT
// 8: Counter
// 9: Frequency
// 10: SSI
// 11: Resistor
// 12: Pressure
// 13: IEPE
// 14: IndCounter
// 15: IndFrequency
// 16: PWM
// 17: IRIG
// 18: TEDS

namespace SELDAVIK.SensorDatabase
{
   /// <summary>
   /// Each instance owns one Teds object, and the public methods are instance methods because they
   /// use it. All field mapping is in static helpers that keep no state, so two converters only
   /// share what the library itself shares.
   /// </summary>
   public class TedsConverter
   {
      #region ------------------------------------------------------- Fields, private --

      /// <summary>
      /// The library object used for every encode, decode, unit lookup and manufacturer lookup. The
      /// image passed to SetBinTeds stays here, and UpdateBinaryTeds, GetBinTeds and SaveBinTeds
      /// work on it, so calls on one converter share that loaded image.
      /// </summary>
      private readonly Teds m_Teds;
      /// <summary>
      /// Holds the requested logging state. The TraceSource setter forwards a new source only while
      /// this is true.
      /// </summary>
      private bool m_IsLoggingEnabled;

      #endregion


      #region ------------------------------------------------------- Constructors ---

      public TedsConverter()
      {
         m_Teds = new Teds();
      }


      /// <summary>
      /// Enables/disables logging in the SELDAVIK.TEDS.dll
      /// </summary>
      public bool LoggingEnabled
      {
         get
         {
            return m_IsLoggingEnabled;
         }
         set
         {
            m_IsLoggingEnabled = value;
            // Logging is switched on in the library only when CUtil.TraceSource exists. If it is
            // null, this flag still becomes true, but library logging is turned off. The log line
            // then reads "(TraceSource is null)", while turning logging off with a source present
            // reads "(TraceSource is not null)".
            if (m_IsLoggingEnabled && CUtil.TraceSource != null)
            {
               m_Teds.TraceSource = CUtil.TraceSource;
               m_Teds.UseTraceLogging = true;
               CUtil.WriteLog(CUtil.eTraceType.Verbose, 0,
                              "TEDS-Converter: TEDS logging enabled");
            }
            else
            {
               m_Teds.UseTraceLogging = false;
               CUtil.WriteLog(
                  CUtil.eTraceType.Verbose, 0, "TEDS-Converter: TEDS logging disabled (TraceSource is {0}null)", CUtil.TraceSource != null ? "not " : string.Empty);
            }
         }
      }


      /// <summary>
      /// The trace source used by the TEDS library when logging is enabled
      /// </summary>
      public TraceSource TraceSource
      {
         set
         {
            // A new source is ignored unless logging was enabled and the value is non-null. If the
            // source is set first and logging is enabled later, the enable step takes
            // CUtil.TraceSource, not this value.
            if (m_IsLoggingEnabled && value != null)
            {
               m_Teds.TraceSource = value;
               // Library logging can still be off here when LoggingEnabled was set while
               // CUtil.TraceSource was null. A later valid source switches it on.
               if (!m_Teds.UseTraceLogging)
               {
                  m_Teds.UseTraceLogging = true;
                  CUtil.WriteLog(CUtil.eTraceType.Verbose, 0,
                                 "TEDS-Converter: TEDS logging enabled");
               }
               else
               {
                  CUtil.WriteLog(CUtil.eTraceType.Verbose, 0,
                                 "TEDS-Converter: TEDS logging TraceSource changed");
               }
            }
         }
         get
         {
            // Returns the library's current source. Disabling logging only clears UseTraceLogging,
            // so an earlier source is still returned afterwards.
            return m_Teds.TraceSource;
         }
      }


      #endregion


      #region ------------------------------------------------------- Public Methods --

   

      /// <summary>
      /// Guard called at the start of most public methods. It throws InvalidOperationException when
      /// no Teds instance exists, before any argument is looked at.
      /// </summary>
      private void HandleSeldavikTedsDllLoadedState()
      {
         if (null == m_Teds)
         {
            throw new InvalidOperationException("SELDAVIK.TEDS.dll or one of its dependencies not loaded.");
         }

      }

      #region ------------------------------------------------------- Get TEDS From Sensor ---

      /// <summary>
      /// Builds a complete SensorParameters for encoding. The three helpers each fill their own
      /// section (Identification, Sensor, Scaling) of the same fresh object and none reads
      /// another's output, so their order does not change the result.
      /// </summary>
      private static SensorParameters GetParametersFromSensor(string chipTID, string sensorID, Sensor sensor, bool isWithUserDefinedId, string channelName)
      {
         var parameters = new SensorParameters();
         GetIdentificationSpecifics(parameters, chipTID, sensorID, sensor, isWithUserDefinedId, channelName);
         GetSensorSpecifics(parameters, sensor);
         GetScalingSpecifics(parameters, sensor);

         return parameters;
      }


      private static void GetIdentificationSpecifics(SensorParameters parameters, string chipTID, string sensorID, Sensor sensor, bool isWithUserDefinedId, string channelName)
      {
         string versionLetter, versionNumber, serialNumber;
         ParseSerialNumber(sensor.Identification.SerialNumber, out versionLetter, out versionNumber,
                            out serialNumber);

         // The TID falls back to sensorID when chipTID is null or empty. sensorID is also stored
         // as UserDefinedId only when isWithUserDefinedId is set, so with a chip TID present and
         // the flag off, sensorID is not written at all.
         parameters.Identification.TID = string.IsNullOrEmpty(chipTID) ? sensorID : chipTID;
         if (isWithUserDefinedId)
         {
            parameters.Identification.UserDefinedId = sensorID;
         }

         parameters.Identification.Manufacturer = sensor.Identification.ManufacturerName;
         parameters.Identification.Model = sensor.Identification.TypeName;
         parameters.Identification.VersionLetter = versionLetter;
         parameters.Identification.VersionNumber = versionNumber;
         parameters.Identification.SerialNumber = serialNumber;
         
         // A channel name made only of whitespace leaves ChannelName at its default rather than
         // writing blanks.
         if (!string.IsNullOrEmpty(channelName) && channelName.Trim().Length > 0)
         {
            parameters.Identification.ChannelName = channelName;
         }

         // A CalDate of zero ticks, the DateTime default, is not written. On reading,
         // DateTime.TryParse then fails and the reverse path uses its fixed fallback date.
         if (sensor.Identification.CalDate.Ticks != 0)
         {
            // The date is formatted with DatabaseUtils.IFP.Point, but the reverse path parses it
            // with DateTime.TryParse in the current culture, so both formats must agree for the
            // date to survive a round trip.
            parameters.Identification.CalDate = sensor.Identification.CalDate.ToString(DatabaseUtils.IFP.Point);
         }
         // The period goes out as text and is read back with uint.TryParse.
         parameters.Identification.CalPeriod = sensor.Identification.CalPeriod.ToString();
         parameters.Identification.CalInitials = sensor.Identification.CalInitials;
         parameters.Identification.LocationId = sensor.Identification.Location;
      }


      /// <summary>
      /// Splits free-text serial numbers into an optional leading letter, a version number made of
      /// every digit before the last seven, and the last seven digits as the serial; a part left
      /// null is absent. Example: " A1230000456 " is trimmed, the letter "A" is taken, and
      /// "1230000456" remains, so versionNumber is "123" and serialNumber is "0000456".
      /// </summary>
      private static void ParseSerialNumber(string fullSerialNumber, out string versionLetter, out string versionNumber, out string serialNumber)
      {
         versionLetter = null;
         versionNumber = null;
         serialNumber = null;
 
         // remove leading and trailing whitespaces
         if (fullSerialNumber != null)
        {
           fullSerialNumber = fullSerialNumber.Trim();
         }

         // Beispiel: A030000014
         //	 A ist VersionLetter
         //	 03 ist VersionNumber
         //	 Rest ist Serialnumber

         // cancel when the viewed string is empty
         if (string.IsNullOrEmpty(fullSerialNumber)) return;

         // Version Letter
         if (char.IsLetter(fullSerialNumber[0]))
         {
            // Only the first character can become the letter, and it is upper-cased, so "a12…"
            // yields "A".
            versionLetter = fullSerialNumber[0].ToString().ToUpperInvariant();
            fullSerialNumber = fullSerialNumber.Substring(1);
         }

         // remove leading characters until the rest is numeric
         while (!ulong.TryParse(fullSerialNumber, out ulong res) && !string.IsNullOrEmpty(fullSerialNumber))
         {
            // Characters are removed one at a time from the front until the rest parses as ulong
            // or nothing is left. For "SN0012345", "S" became the letter and "N" is dropped here,
            // leaving "0012345"; the reverse ParseSerialNumber does not restore the "N". A digit
            // run too long for ulong also loses leading digits until it fits.
            fullSerialNumber = fullSerialNumber.Substring(1);
         }

         // cancel when the viewed string is empty
         if (string.IsNullOrEmpty(fullSerialNumber)) return;

         // Version Number
         if (fullSerialNumber.Length > 7)
         {
            // Seven digits or fewer leave versionNumber null and keep every digit as the serial,
            // so "0012345" gives serial "0012345" with no version.
            versionNumber = fullSerialNumber.Substring(0, fullSerialNumber.Length - 7);
            fullSerialNumber = fullSerialNumber.Substring(fullSerialNumber.Length - 7);
         }

         // Serial Number
         serialNumber = fullSerialNumber;
      }


      /// <summary>
      /// GenericType gets the enum name of the active type, and SensorType starts empty, so only
      /// the Bridge, IndBridge, Pressure, Pt and ThermoCouple helpers write a subtype. The PWM
      /// helper later overwrites GenericType with its mode name, which the reverse
      /// GetSensorSpecifics relies on to detect PWM.
      /// </summary>
      private static void GetSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         parameters.Sensor.GenericType = sensor.SensorType.ActiveType.ToString();
         parameters.Sensor.SensorType = string.Empty;

         // An ActiveType with no case here writes only the generic fields set around the switch.
         switch (sensor.SensorType.ActiveType)
         {
            case eSensorTypes.Bridge:
               GetBridgeSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.Counter:
               GetCounterSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.Current:
               GetCurrentSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.IEPE:
               GetIepeSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.IndBridge:
               GetIndBridgeSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.IndCounter:
               GetIndCounterSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.IndFrequency:
               GetIndFrequencySensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.IRIG:
               GetIrigSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.Frequency:
               GetFrequencySensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.LVDT:
               GetLvdtSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.Potentiometer:
               GetPotentiometerSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.Pressure:
               GetPressureSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.Pt:
               GetPtSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.PWM:
               GetPwmSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.Resistor:
               GetResistorSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.SSI:
               GetSsiSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.ThermoCouple:
               GetThermocoupleSensorSpecifics(parameters, sensor);
               break;
            case eSensorTypes.Voltage:
               GetVoltageSensorSpecifics(parameters, sensor);
               break;
         
         }

         // Units are written as text. A known PhysicalUnit is localized through
         // LocalizationHelper; unknown falls back to the user's free-text unit, which the reverse
         // path recognises because GetPhysicalUnit returns invalid or unknown for it.
         parameters.Sensor.ElecUnit = LocalizationHelper.GetPhysicalUnitString(sensor.SensorType.ElectricalUnit);
         if (sensor.PhysicalUnit != ePhysicalUnits.unknown)
         {
            parameters.Sensor.PhysUnit = LocalizationHelper.GetPhysicalUnitString(sensor.PhysicalUnit);
         }
         else
         {
            parameters.Sensor.PhysUnit = sensor.PhysicalUnitUser;
         }
         // A missing supply value is written as 0.
         parameters.Sensor.Supply = sensor.Supply.GetValueOrDefault();
      }


      /// <summary>
      /// Missing nullable values become 0 through GetValueOrDefault. The bridge type name goes into
      /// SensorType and is parsed back with eBridgeTypes.
      /// </summary>
      private static void GetBridgeSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Bridge bridge = sensor.SensorType.Bridge;
         parameters.Sensor.SensorType = bridge.BridgeType.ToString();
         parameters.Sensor.MaxElectrical = bridge.MaxElectrical.GetValueOrDefault();
         parameters.Sensor.ExcitationAmpl = bridge.ExciteAmplitude.GetValueOrDefault();
         parameters.Sensor.Impedance = bridge.Impedance.GetValueOrDefault();
      }


      private static void GetCounterSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Counter counter = sensor.SensorType.Counter;
         // S2Enable is copied as it stands, while IndexEnable and F4Enable treat a missing value
         // as false.
         parameters.Sensor.IndexEnable = counter.IndexEnabled.GetValueOrDefault();
         parameters.Sensor.S2Enable = counter.Signal2Enabled;
         parameters.Sensor.F4Enable = counter.QuadratureSignalEnabled.GetValueOrDefault();
      }


      private static void GetCurrentSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Current current = sensor.SensorType.Current;
         parameters.Sensor.MaxElectrical = current.MaxElectrical.GetValueOrDefault();
      }




      private static void GetFrequencySensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Frequency frequency = sensor.SensorType.Frequency;
         parameters.Sensor.MaxElectrical = frequency.MaxElectrical.GetValueOrDefault();
         parameters.Sensor.S2Enable = frequency.Signal2Enabled;
         parameters.Sensor.F4Enable = frequency.QuadratureSignalEnabled.GetValueOrDefault();
      }


      /// <summary>
      /// Unlike the other types, a missing MaxElectrical becomes 10.0 here rather than 0. The
      /// reverse helper for IEPE reads nothing, so this value is not restored into a Sensor.
      /// </summary>
      private static void GetIepeSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         const double defaultMaxElectrical = 10.0;
         IEPE iepe = sensor.SensorType.IEPE;
         parameters.Sensor.MaxElectrical = iepe.MaxElectrical.GetValueOrDefault(defaultMaxElectrical);
      }


      /// <summary>
      /// ExcitationFreq is always written as 4800, whatever the sensor holds, and no Impedance is
      /// written for this type.
      /// </summary>
      private static void GetIndBridgeSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         IndBridge indBridge = sensor.SensorType.IndBridge;
         parameters.Sensor.SensorType = indBridge.BridgeType.ToString();
         parameters.Sensor.MaxElectrical = indBridge.MaxElectrical.GetValueOrDefault();
         parameters.Sensor.ExcitationAmpl = indBridge.ExciteAmplitude.GetValueOrDefault();
         parameters.Sensor.ExcitationFreq = 4800;
      }


      private static void GetIndCounterSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         // no parameters atm
      }


      private static void GetIndFrequencySensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         IndFrequency indFrequency = sensor.SensorType.IndFrequency;
         parameters.Sensor.MaxElectrical = indFrequency.MaxElectrical.GetValueOrDefault();
      }


      private static void GetIrigSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         // no parameters atm
      }


      private static void GetLvdtSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         LVDT LVDT = sensor.SensorType.LVDT;
         parameters.Sensor.MaxElectrical = LVDT.MaxElectrical.GetValueOrDefault();
      }


      /// <summary>
      /// MaxElectrical is written as the constant 500 for every potentiometer, and the
      /// potentiometer's Resistance travels in the Impedance field. Only the resistance is read
      /// back.
      /// </summary>
      private static void GetPotentiometerSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Potentiometer pot = sensor.SensorType.Potentiometer;
         const double hardcodedMaxElectrical = 500;
         parameters.Sensor.MaxElectrical = hardcodedMaxElectrical;
         parameters.Sensor.Impedance = pot.Resistance.GetValueOrDefault();
      }


      /// <summary>
      /// MaxPressure is stored in the MaxElectrical field, and the reverse helper reads it from
      /// there.
      /// </summary>
      private static void GetPressureSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Pressure pressure = sensor.SensorType.Pressure;
         parameters.Sensor.SensorType = pressure.PressureType.ToString();
         parameters.Sensor.MaxElectrical = pressure.MaxPressure.GetValueOrDefault();
      }


      /// <summary>
      /// A leading "OHM_" is stripped from the Pt type name before it is written, and the reverse
      /// helper prefixes "OHM_" again. A name without that prefix is written unchanged but is still
      /// read back with the prefix added. MaxElectrical is always 0 for this type.
      /// </summary>
      private static void GetPtSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Pt pt = sensor.SensorType.Pt;
         parameters.Sensor.SensorType = pt.PtType.ToString();
         if (parameters.Sensor.SensorType.StartsWith("OHM_"))
         {
            parameters.Sensor.SensorType = parameters.Sensor.SensorType.Substring("OHM_".Length);
         }
         parameters.Sensor.MaxElectrical = 0;
      }


      /// <summary>
      /// GenericType is replaced by the mode name instead of the PWM type name. MaxElectrical comes
      /// from the pulse-width settings in Duty mode and from the period settings in Period mode,
      /// and is not written for any other mode.
      /// </summary>
      private static void GetPwmSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         PWM pwm = sensor.SensorType.PWM;
         parameters.Sensor.GenericType = pwm.Mode.ToString();
         switch (pwm.Mode)
         {
            case ePWMMode.Duty:
               parameters.Sensor.MaxElectrical = pwm.PulseWidth.MaxElectrical.GetValueOrDefault();
               break;
            case ePWMMode.Period:
               parameters.Sensor.MaxElectrical = pwm.Period.MaxElectrical.GetValueOrDefault();
               break;
         }
      }


      private static void GetResistorSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Resistor resistor = sensor.SensorType.Resistor;
         parameters.Sensor.MaxElectrical = resistor.MaxElectrical.GetValueOrDefault();
      }


      private static void GetSsiSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         // no parameters atm
      }


      private static void GetThermocoupleSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         // The thermocouple's Resistance is carried in Impedance, as with the potentiometer, and
         // the reverse helper reads it from there.
         ThermoCouple tc = sensor.SensorType.ThermoCouple;
         parameters.Sensor.SensorType = tc.ThermoCoupleType.ToString();
         parameters.Sensor.Impedance = tc.Resistance.GetValueOrDefault();
      }


      private static void GetVoltageSensorSpecifics(SensorParameters parameters, Sensor sensor)
      {
         Voltage voltage = sensor.SensorType.Voltage;
         parameters.Sensor.MaxElectrical = voltage.MaxElectrical.GetValueOrDefault();
      }


      /// <summary>
      /// Any scaling type without a case, Linear included, is written as Unknown, and the reverse
      /// GetScalingSpecifics turns Unknown into Linear.
      /// </summary>
      private static void GetScalingSpecifics(SensorParameters parameters, Sensor sensor)
      {
         switch (sensor.ScalingType.ActiveType)
         {
            case eScalingTypes.Gain:
               GetGainScalingSpecifics(parameters, sensor);
               break;
            case eScalingTypes.LinTable:
               GetLinTableScalingSpecifics(parameters, sensor);
               break;
            case eScalingTypes.Polynom:
               GetPolynomialScalingSpecifics(parameters, sensor);
               break;
            case eScalingTypes.Straingage:
               GetStraingageScalingSpecifics(parameters, sensor);
               break;
            case eScalingTypes.ZeroSpan:
               GetZeroSpanScalingSpecifics(parameters, sensor);
               break;
            default:
               parameters.Scaling.ScalingType = eScalingType.Unknown;
               break;
         }
      }


      /// <summary>
      /// Writes into the Gain object that parameters.Scaling already holds. A missing slope m or
      /// offset b becomes 0.
      /// </summary>
      private static void GetGainScalingSpecifics(SensorParameters parameters, Sensor sensor)
      {
         parameters.Scaling.ScalingType = eScalingType.Gain;

         SELDAVIK.DeviceComponents.Gain gainIn = sensor.ScalingType.Gain;
         SELDAVIK.TEDS.Data_Types.Gain gainOut = parameters.Scaling.Gain;
         gainOut.m = gainIn.m.GetValueOrDefault();
         gainOut.b = gainIn.b.GetValueOrDefault();
      }


      private static void GetLinTableScalingSpecifics(SensorParameters parameters, Sensor sensor)
      {
         parameters.Scaling.ScalingType = eScalingType.LinTable;

         SELDAVIK.DeviceComponents.LinTable linTableIn = sensor.ScalingType.LinTable;
         // PointCount is a byte, so only the low eight bits of NumberOfUsedPoints survive (300
         // becomes 44). The loop then copies that many points from the start of the sensor's list
         // into the X and Y arrays.
         parameters.Scaling.LinTable.PointCount = (byte)linTableIn.NumberOfUsedPoints;
         for (int i = 0; i < parameters.Scaling.LinTable.PointCount; i++)
         {
            parameters.Scaling.LinTable.X[i] = linTableIn.Points[i].X;
            parameters.Scaling.LinTable.Y[i] = linTableIn.Points[i].Y;
         }
      }


      /// <summary>
      /// Each sensor segment keeps only its used coefficients as (Exponent, Factor) pairs, while a
      /// TEDS segment keeps a dense array indexed by exponent up to PolynomialDegree. The degree is
      /// taken from the last used pair, so the pairs are expected in ascending exponent order.
      /// </summary>
      private static void GetPolynomialScalingSpecifics(SensorParameters parameters, Sensor sensor)
      {
         parameters.Scaling.ScalingType = eScalingType.Polynomial;

         Polynomial polynomialOut = parameters.Scaling.Polynomial;
         Polynom polynomIn = sensor.ScalingType.Polynom;
         polynomialOut.SegmentCount = (byte)polynomIn.NumberOfUsedSegments;
         // These lists hold the same segment objects as their sources, so values set through
         // enumIn.Current land in parameters.Scaling.Polynomial. By name, enumOut walks the
         // sensor's segments and enumIn the TEDS segments.
         List<Polynom.Segment> segmentsIn = new List<Polynom.Segment>(polynomIn.Segments);
         List<Segment> segmentsOut = new List<Segment>(polynomialOut.Segments);
         using (IEnumerator<Polynom.Segment> enumOut = segmentsIn.GetEnumerator())
         using (IEnumerator<Segment> enumIn = segmentsOut.GetEnumerator())
         {
            // Both lists cover every segment, not just the used ones, and copying stops when the
            // shorter list ends.
            while (enumOut.MoveNext() && enumIn.MoveNext())
            {
               enumIn.Current.Start = enumOut.Current.Start;
               // Example: the pairs (0, 1.5) and (2, 0.3), with two coefficients used, give
               // PolynomialDegree 2.
               enumIn.Current.PolynomialDegree = (byte)enumOut.Current.a[enumOut.Current.NumberOfUsedCoefficients - 1].Exponent;

               // index walks the pairs while i walks the exponents, and a pair is used only when
               // its exponent equals i. In the example, i = 0 stores 1.5 in CoeffFactors[0], i = 1
               // finds no pair and leaves CoeffFactors[1] unwritten, and i = 2 stores 0.3.
               int index = 0;
               for (int i = 0; i <= enumIn.Current.PolynomialDegree; i++)
               {
                  if ((int)enumOut.Current.a[index].Exponent == i)
                  {
                     enumIn.Current.CoeffFactors[i] = enumOut.Current.a[index].Factor;
                     index++;
                  }
               }
            }
         }
      }


      private static void GetStraingageScalingSpecifics(SensorParameters parameters, Sensor sensor)
      {
         parameters.Scaling.ScalingType = eScalingType.Straingage;

         SELDAVIK.TEDS.Data_Types.Straingage strainageOut = parameters.Scaling.Straingage;
         SELDAVIK.DeviceComponents.Straingage strainageIn = sensor.ScalingType.Straingage;
         // BridgeFactor and the k factor are copied as they stand, with no null defaults.
         strainageOut.BridgeFactor = strainageIn.BridgeFactor;
         strainageOut.kFactor = strainageIn.KFactor;
      }


      private static void GetZeroSpanScalingSpecifics(SensorParameters parameters, Sensor sensor)
      {
         parameters.Scaling.ScalingType = eScalingType.ZeroSpan;

         SELDAVIK.TEDS.Data_Types.ZeroSpan zeroSpanOut = parameters.Scaling.ZeroSpan;
         SELDAVIK.DeviceComponents.ZeroSpan zeroSpanIn = sensor.ScalingType.ZeroSpan;
         // A missing electrical zero, electrical span or physical span is written as 0.
         zeroSpanOut.ElecZero = zeroSpanIn.ElectricalZero.GetValueOrDefault();
         zeroSpanOut.ElecSpan = zeroSpanIn.ElectricalSpan.GetValueOrDefault();
         zeroSpanOut.PhysSpan = zeroSpanIn.PhysicalSpan.GetValueOrDefault();
      }
      #endregion


      #region ------------------------------------------------------- Get Sensor From TEDS ---

      /// <summary>
      /// Builds a new Sensor from decoded parameters. GetSensorSpecifics throws
      /// NotSupportedException for an unresolvable generic type, and the type helpers' Enum.Parse
      /// calls throw on unknown subtype names, so on such input an exception reaches the caller
      /// instead of a Sensor.
      /// </summary>
      private static Sensor GetSensorFromParameters(SensorParameters parameters)
      {
         var sensor = new Sensor();

         GetIdentificationSpecifics(sensor, parameters);
         GetSensorSpecifics(sensor, parameters);
         GetScalingSpecifics(sensor, parameters);

         return sensor;
      }


      private static void GetIdentificationSpecifics(Sensor sensor, SensorParameters parameters)
      {
         // The TID becomes SensorID. The three serial parts are joined again by the
         // string-returning ParseSerialNumber overload.
         sensor.Identification.SensorID = parameters.Identification.TID;
         sensor.Identification.ManufacturerName = parameters.Identification.Manufacturer;
         sensor.Identification.TypeName = parameters.Identification.Model;
         sensor.Identification.SerialNumber = ParseSerialNumber(parameters.Identification.VersionLetter,
                                               parameters.Identification.VersionNumber,
                                               parameters.Identification.SerialNumber);
         sensor.Identification.SensorName = parameters.Identification.ChannelName;
         DateTime dateTime;
         // DateTime.TryParse uses the current culture, so an empty CalDate, or one written in a
         // different format, falls to the fixed date below.
         if (DateTime.TryParse(parameters.Identification.CalDate, out dateTime))
         {
            sensor.Identification.CalDate = dateTime;
         }
         else
         {
            // far-future placeholder date when no valid calibration date is available
            sensor.Identification.CalDate = DateTime.Parse("2099-12-31");
         }
         uint calPeriod;
         // A CalPeriod that is empty, negative or not a number leaves the sensor's own default
         // period in place.
         if (uint.TryParse(parameters.Identification.CalPeriod, out calPeriod))
         {
            sensor.Identification.CalPeriod = calPeriod;
         }
         sensor.Identification.CalInitials = parameters.Identification.CalInitials;
         sensor.Identification.Location = parameters.Identification.LocationId;
         // UserDefinedId is written into the private field named "mUserDefinedID" by reflection
         // through CUtil.SetPrivateFieldValue, so this copy depends on that exact field name.
         SELDAVIK.DeviceComponents.CUtil.SetPrivateFieldValue(sensor.Identification, "mUserDefinedID", parameters.Identification.UserDefinedId);
      }


      /// <summary>
      /// Rebuilds the serial text from the letter as given, the version number padded to at least
      /// two digits, and the serial padded to at least seven. Example: "B", "3", "14" gives
      /// "B030000014", and "A", "123", "0000456" gives back "A1230000456". int.Parse throws on text
      /// that is not a number or is outside int range.
      /// </summary>
      private static string ParseSerialNumber(string versionLetter, string versionNumber, string serialNumber)
      {
         string fullSerialNumber = string.Empty;

         if (!string.IsNullOrEmpty(versionLetter))
         {
            fullSerialNumber = versionLetter;
         }

         if (!string.IsNullOrEmpty(versionNumber))
         {
            fullSerialNumber += int.Parse(versionNumber).ToString("00");
         }

         if (!string.IsNullOrEmpty(serialNumber))
         {
            fullSerialNumber += int.Parse(serialNumber).ToString("0000000");
         }

         // When all three parts are empty, the result is null instead of an empty string.
         if (0 >= fullSerialNumber.Length)
         {
            fullSerialNumber = null;
         }
         return fullSerialNumber;
      }


      private static void GetSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         // type of sensor...
         // try find the generic type
         if (Enum.TryParse(parameters.Sensor.GenericType, true, out eSensorTypes _))
         {
            sensor.SensorType.ActiveType = (eSensorTypes)Enum.Parse(typeof(eSensorTypes), parameters.Sensor.GenericType, true);
         }
         else if (Enum.IsDefined(typeof(ePWMMode), parameters.Sensor.GenericType))
         {
            sensor.SensorType.ActiveType = eSensorTypes.PWM;
         }
         else
         {
            if (string.IsNullOrEmpty(parameters.Sensor.GenericType))
            {
               throw new NotSupportedException("No sensor template found.");
            }

            throw new NotSupportedException(string.Format("Unknown generic type '{0}' for conversion.", parameters.Sensor.GenericType));
         }

         // ActiveType is set before this switch, so each helper fills the sub-object of the type
         // just chosen.
         switch (sensor.SensorType.ActiveType)
         {
            case eSensorTypes.Bridge:
               GetBridgeSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.Counter:
               GetCounterSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.Current:
               GetCurrentSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.IEPE:
               GetIepeSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.IndBridge:
               GetIndBridgeSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.IndCounter:
               GetIndCounterSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.IndFrequency:
               GetIndFrequencySensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.IRIG:
               GetIrigSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.Frequency:
               GetFrequencySensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.LVDT:
               GetLvdtSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.Potentiometer:
               GetPotentiometerSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.Pressure:
               GetPressureSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.Pt:
               GetPtSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.PWM:
               GetPwmSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.Resistor:
               GetResistorSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.SSI:
               GetSsiSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.ThermoCouple:
               GetThermocoupleSensorSpecifics(sensor, parameters);
               break;
            case eSensorTypes.Voltage:
               GetVoltageSensorSpecifics(sensor, parameters);
               break;

         }

         // Unit text that GetPhysicalUnit does not recognise is kept verbatim in PhysicalUnitUser,
         // and PhysicalUnit is set to unknown, which matches how the forward path wrote it.
         sensor.PhysicalUnit = LocalizationHelper.GetPhysicalUnit(parameters.Sensor.PhysUnit, false);
         if (ePhysicalUnits.invalid == sensor.PhysicalUnit || ePhysicalUnits.unknown == sensor.PhysicalUnit)
         {
            sensor.PhysicalUnitUser = parameters.Sensor.PhysUnit;
            sensor.PhysicalUnit = ePhysicalUnits.unknown;
         }
         sensor.Supply = parameters.Sensor.Supply;
      }


      private static void GetBridgeSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         Bridge bridge = sensor.SensorType.Bridge;

         // Enum.Parse ignores case but throws on an empty or unknown name. Afterwards, a wiring is
         // chosen from the bridge type for three types; any other type keeps the Wiring that a new
         // Sensor starts with.
         bridge.BridgeType = (eBridgeTypes)Enum.Parse(typeof(eBridgeTypes), parameters.Sensor.SensorType, true);
         bridge.MaxElectrical = parameters.Sensor.MaxElectrical;
         bridge.ExciteAmplitude = parameters.Sensor.ExcitationAmpl;
         bridge.Impedance = parameters.Sensor.Impedance;

         switch (bridge.BridgeType)
         {
            // full bridge
            case eBridgeTypes.FullBridge_350: bridge.Wiring = eWirings.Wiring350_4w;
               break;

            // half bridge
            case eBridgeTypes.HalfBridge_120: bridge.Wiring = eWirings.Wiring120_5w;
               break;

            // quarter bridge
            case eBridgeTypes.QuarterBridge: bridge.Wiring = eWirings.Wiring120_6w;
               break;
         }
      }


      private static void GetCounterSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         Counter counter = sensor.SensorType.Counter;
         // The index divisor is not carried in the parameters and is always reset to 1.
         counter.IndexDivisor = 1;
         counter.IndexEnabled = parameters.Sensor.IndexEnable;
         counter.Signal2Enabled = parameters.Sensor.S2Enable;
         counter.QuadratureSignalEnabled = parameters.Sensor.F4Enable;
      }


      private static void GetCurrentSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         Current current = sensor.SensorType.Current;
         current.MaxElectrical = parameters.Sensor.MaxElectrical;
      }


      private static void GetFrequencySensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         Frequency frequency = sensor.SensorType.Frequency;
         frequency.MaxElectrical = parameters.Sensor.MaxElectrical;
         frequency.Signal2Enabled = parameters.Sensor.S2Enable;
         frequency.QuadratureSignalEnabled = parameters.Sensor.F4Enable;
      }


      private static void GetIepeSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         // no parameters atm
      }


      private static void GetIndBridgeSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         // ExcitationFreq and Impedance are not read back for this type.
         IndBridge indBridge = sensor.SensorType.IndBridge;
         indBridge.BridgeType = (eBridgeTypes)Enum.Parse(typeof(eBridgeTypes), parameters.Sensor.SensorType, true);
         indBridge.MaxElectrical = parameters.Sensor.MaxElectrical;
         indBridge.ExciteAmplitude = parameters.Sensor.ExcitationAmpl;
      }


      private static void GetIndCounterSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         // no parameters atm
      }


      private static void GetIndFrequencySensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         IndFrequency indFrequency = sensor.SensorType.IndFrequency;
         indFrequency.MaxElectrical = parameters.Sensor.MaxElectrical;
      }


      private static void GetIrigSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         // no parameters atm
      }


      private static void GetLvdtSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         LVDT LVDT = sensor.SensorType.LVDT;
         LVDT.MaxElectrical = parameters.Sensor.MaxElectrical;
      }


      private static void GetPotentiometerSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         // Only the resistance is restored, from Impedance. The fixed MaxElectrical of 500 written
         // on the way out is ignored.
         Potentiometer pot = sensor.SensorType.Potentiometer;
         pot.Resistance = parameters.Sensor.Impedance;
      }


      private static void GetPressureSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         Pressure pressure = sensor.SensorType.Pressure;
         pressure.PressureType = (ePressureTypes)Enum.Parse(typeof(ePressureTypes), parameters.Sensor.SensorType, true);
         pressure.MaxPressure = parameters.Sensor.MaxElectrical;
      }


      private static void GetPtSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         Pt pt = sensor.SensorType.Pt;
         // "OHM_" is prefixed to undo the forward stripping. Enum.Parse ignores case and throws if
         // the result is not an ePtTypes name.
         pt.PtType = (ePtTypes)Enum.Parse(typeof(ePtTypes), "OHM_" + parameters.Sensor.SensorType, true);
      }


      private static void GetPwmSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         PWM pwm = sensor.SensorType.PWM;
         // The mode is parsed from GenericType, which holds the mode name in PWM images.
         // MaxElectrical then goes to the pulse-width or period settings, matching the forward
         // helper.
         pwm.Mode = (ePWMMode)Enum.Parse(typeof(ePWMMode), parameters.Sensor.GenericType, true);
         switch (pwm.Mode)
         {
            case ePWMMode.Duty:
               pwm.PulseWidth.MaxElectrical = parameters.Sensor.MaxElectrical;
               break;
            case ePWMMode.Period:
               pwm.Period.MaxElectrical = parameters.Sensor.MaxElectrical;
               break;
         }
      }


      private static void GetResistorSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         Resistor resistor = sensor.SensorType.Resistor;
         resistor.MaxElectrical = parameters.Sensor.MaxElectrical;
      }


      private static void GetSsiSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         // no parameters atm
      }


      private static void GetThermocoupleSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         ThermoCouple tc = sensor.SensorType.ThermoCouple;
         tc.ThermoCoupleType = (eThermoCoupleTypes)Enum.Parse(typeof(eThermoCoupleTypes), parameters.Sensor.SensorType, true);
         tc.Resistance = parameters.Sensor.Impedance;
      }


      private static void GetVoltageSensorSpecifics(Sensor sensor, SensorParameters parameters)
      {
         Voltage voltage = sensor.SensorType.Voltage;
         voltage.MaxElectrical = parameters.Sensor.MaxElectrical;
      }


      private static void GetScalingSpecifics(Sensor sensor, SensorParameters parameters)
      {
         switch (parameters.Scaling.ScalingType)
         {

            case eScalingType.Gain:
               GetGainScalingSpecifics(sensor, parameters);
               break;
            case eScalingType.LinTable:
               GetLinTableScalingSpecifics(sensor, parameters);
               break;
            case eScalingType.Polynomial:
               GetPolynomialScalingSpecifics(sensor, parameters);
               break;
            case eScalingType.Straingage:
               GetStraingageScalingSpecifics(sensor, parameters);
               break;
            case eScalingType.ZeroSpan:
               GetZeroSpanScalingSpecifics(sensor, parameters);
               break;
            // Unknown, which the forward path writes for every unlisted scaling type, also lands
            // here.
            default:
               // try linear scaling - no other plausible solution
               sensor.ScalingType.ActiveType = eScalingTypes.Linear;
               break;

         }
      }


      private static void GetGainScalingSpecifics(Sensor sensor, SensorParameters parameters)
      {
         sensor.ScalingType.ActiveType = eScalingTypes.Gain;

         SELDAVIK.DeviceComponents.Gain gainOut = sensor.ScalingType.Gain;
         SELDAVIK.TEDS.Data_Types.Gain gainIn = parameters.Scaling.Gain;
         gainOut.m = gainIn.m;
         gainOut.b = gainIn.b;
      }


      private static void GetLinTableScalingSpecifics(Sensor sensor, SensorParameters parameters)
      {
         sensor.ScalingType.ActiveType = eScalingTypes.LinTable;

         SELDAVIK.TEDS.Data_Types.LinTable linTableIn = parameters.Scaling.LinTable;
         SELDAVIK.DeviceComponents.LinTable linTableOut = sensor.ScalingType.LinTable;
         // NumberOfUsedPoints is set first and then bounds the loop, so Points must already hold
         // at least PointCount entries.
         linTableOut.NumberOfUsedPoints = linTableIn.PointCount;
         for (int i = 0; i < linTableOut.NumberOfUsedPoints; i++)
         {
            linTableOut.Points[i].X = linTableIn.X[i];
            linTableOut.Points[i].Y = linTableIn.Y[i];
         }
      }


      /// <summary>
      /// Turns each dense TEDS coefficient array back into (Exponent, Factor) pairs and skips zero
      /// factors. Example: factors 1.5, 0, 0.3 with degree 2 first set NumberOfUsedCoefficients to
      /// 3, store the pairs (0, 1.5) and (2, 0.3), and the check below lowers the count to 2.
      /// </summary>
      private static void GetPolynomialScalingSpecifics(Sensor sensor, SensorParameters parameters)
      {
         sensor.ScalingType.ActiveType = eScalingTypes.Polynom;

         Polynomial polynomialIn = parameters.Scaling.Polynomial;
         Polynom polynomialOut = sensor.ScalingType.Polynom;
         int segmentCount = polynomialIn.SegmentCount;
         polynomialOut.NumberOfUsedSegments = segmentCount;
         for (int i = 0; i < segmentCount; i++)
         {
            Segment segmentIn = polynomialIn.Segments[i];
            Polynom.Segment segmentOut = polynomialOut.Segments[i];
            segmentOut.Start = segmentIn.Start;
            segmentOut.NumberOfUsedCoefficients = segmentIn.PolynomialDegree + 1;
            int coeffIndex = 0;
            for (int j = 0; j <= segmentIn.PolynomialDegree; j++)
            {
               if (segmentIn.CoeffFactors[j] != 0)
               {
                  // Auffuellen verwendeter Koeffizienten
                  segmentOut.a[coeffIndex].Exponent = j;
                  segmentOut.a[coeffIndex].Factor = segmentIn.CoeffFactors[j];
                  coeffIndex++;
               }
            }

            // Korrektur falls zu viele "Nullen" in den Koeffizienten
            if (segmentOut.NumberOfUsedCoefficients != coeffIndex)
            {
               segmentOut.NumberOfUsedCoefficients = coeffIndex;
            }
         }
      }


      private static void GetStraingageScalingSpecifics(Sensor sensor, SensorParameters parameters)
      {
         sensor.ScalingType.ActiveType = eScalingTypes.Straingage;

         SELDAVIK.TEDS.Data_Types.Straingage straingageIn = parameters.Scaling.Straingage;
         SELDAVIK.DeviceComponents.Straingage straingageOut = sensor.ScalingType.Straingage;
         straingageOut.BridgeFactor = straingageIn.BridgeFactor;
         straingageOut.KFactor = straingageIn.kFactor;
      }


      private static void GetZeroSpanScalingSpecifics(Sensor sensor, SensorParameters parameters)
      {
         sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;

         SELDAVIK.TEDS.Data_Types.ZeroSpan zeroSpanIn = parameters.Scaling.ZeroSpan;
         SELDAVIK.DeviceComponents.ZeroSpan zeroSpanOut = sensor.ScalingType.ZeroSpan;
         zeroSpanOut.ElectricalZero = zeroSpanIn.ElecZero;
         zeroSpanOut.ElectricalSpan = zeroSpanIn.ElecSpan;
         zeroSpanOut.PhysicalSpan = zeroSpanIn.PhysSpan;
      }

      #endregion


      #region ------------------------------------------------------- BinaryTEDS - Channel ---


      /// <summary>
      /// Get Binary TEDS Image (a byte type array with the TEDS data)
      /// </summary>
      public byte[] GetBinaryTedsImage(string chipTID, string sensorID, Sensor sensor, bool isWithUserDefinedId, string channelName)
      {
         // A null sensor yields null rather than an exception. Building the parameters and
         // encoding them are wrapped separately, and the trace tag (a) or (b) names the stage that
         // failed. Either way the user sees a message box and the exception is rethrown.
         HandleSeldavikTedsDllLoadedState();

         if (null == sensor)
         {
            return null;
         }

         SensorParameters sensorParameters = null;

         try
         {
            sensorParameters = GetParametersFromSensor(chipTID, sensorID, sensor, isWithUserDefinedId, channelName);
         }
         catch (Exception exc)
         {
            Trace.TraceError("GetBinaryTedsImage(a): {0} - {1}", exc.GetType().Name, exc.Message);
            DevComponents.DotNetBar.MessageBoxEx.Show(exc.Message, "SELDAVIKSensorDatabase Exception: TEDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
         }

         byte[] tedsImage = null;
         try
         {
            Trace.TraceInformation("  Converting sensor parameters to binary TEDS image");
            tedsImage = m_Teds.ConvertToBinaryTeds(sensorParameters);
         }
         catch (Exception exc)
         {
            Trace.TraceError("GetBinaryTedsImage(b): {0} - {1}", exc.GetType().Name, exc.Message);
            DevComponents.DotNetBar.MessageBoxEx.Show(exc.Message, "SELDAVIKSensorDatabase Exception: TEDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
         }

         return tedsImage;
      }


      /// <summary>
      /// Decodes the image, overwrites channel name and output unit, sets or clears the low-pass
      /// and zero-value flags, then encodes again. filterCharacteristics must not be null because
      /// it is upper-cased. Errors from the final encoding are not caught here.
      /// </summary>
      public byte[] UpdateBinaryTedsImage(string chipTID, byte[] binTeds, string channelName, string outputUnit, string filterCharacteristics, double signalBandwidth, double zeroCompensation)
      {
         // Tracing happens before the guard, so the call is logged even if the guard then throws.
         Trace.TraceInformation(
            string.Format(
               "  Updating binary TEDS (TID = {0}) with '{1}', '{2}', '{3}', band with = {4}, zero = {5}",
               chipTID, channelName, outputUnit, filterCharacteristics, signalBandwidth, zeroCompensation));

         HandleSeldavikTedsDllLoadedState();

         if (null == binTeds)
         {
            return null;
         }

         SensorParameters sensorParameters;
         try
         {
            sensorParameters = m_Teds.ConvertFromBinaryTeds(binTeds, chipTID);
         }
         catch (Exception exc)
         {
            Trace.TraceError("UpdateBinaryTedsImage(): {0} - {1}", exc.GetType().Name, exc.Message);
            DevComponents.DotNetBar.MessageBoxEx.Show(exc.Message, "SELDAVIKSensorDatabase Exception: TEDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
         }

         sensorParameters.Identification.ChannelName = channelName;
         sensorParameters.Sensor.PhysUnit = outputUnit;
         // The comparison ignores case, so "Unknown" in any casing clears LowpassFilterConfigured
         // and leaves the stored characteristic and frequency as decoded. Any other text is stored
         // upper-cased, together with signalBandwidth.
         filterCharacteristics = filterCharacteristics.ToUpperInvariant();
         if (filterCharacteristics == eFilterCharacteristics.unknown.ToString().ToUpperInvariant())
         {
            sensorParameters.SignalConditioning.SignalConditioningUsage &= ~eSignalConditioningUsage.LowpassFilterConfigured;
         }
         else
         {
            sensorParameters.SignalConditioning.SignalConditioningUsage |= eSignalConditioningUsage.LowpassFilterConfigured;
            sensorParameters.SignalConditioning.LowpassFilterCharact = filterCharacteristics;
            sensorParameters.SignalConditioning.LowpassFilterFreq = signalBandwidth;
         }

         // NaN marks "no zero compensation" and clears ZeroValueConfigured. Any other value,
         // including 0, sets the flag and is stored.
         if (double.IsNaN(zeroCompensation))
         {
            sensorParameters.SignalConditioning.SignalConditioningUsage &= ~eSignalConditioningUsage.ZeroValueConfigured;
         }
         else
         {
            sensorParameters.SignalConditioning.SignalConditioningUsage |= eSignalConditioningUsage.ZeroValueConfigured;
            sensorParameters.SignalConditioning.ZeroValue = zeroCompensation;
         }

         binTeds = m_Teds.ConvertToBinaryTeds(sensorParameters);
         return binTeds;
      }


      /// <summary>
      /// Unlike the other overloads, this one loads the image into m_Teds with SetBinTeds and hands
      /// the library only a signal-conditioning block, then returns GetBinTeds(). SetBinTeds must
      /// run first because UpdateBinaryTeds and GetBinTeds act on the loaded image, and that image
      /// stays in m_Teds afterwards for SaveBinTeds.
      /// </summary>
      public byte[] UpdateBinaryTedsImage(string chipTID, byte[] binTeds, string filterCharacteristics, double signalBandwidth, double zeroCompensation)
      {
         HandleSeldavikTedsDllLoadedState();

         if (null == binTeds)
         {
            return null;
         }

         try
         {
            m_Teds.SetBinTeds(binTeds, chipTID);
         }
         catch (Exception exc)
         {
            Trace.TraceError("UpdateBinaryTedsImage(): {0} - {1}", exc.GetType().Name, exc.Message);
            DevComponents.DotNetBar.MessageBoxEx.Show(exc.Message, "SELDAVIKSensorDatabase Exception: TEDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
         }
         // A fresh SignalConditioning starts from its default flags and values. The same "unknown"
         // and NaN rules as in the overload above decide which flags are set.
         SignalConditioning sigCond = new SignalConditioning();
         filterCharacteristics = filterCharacteristics.ToUpperInvariant();
         if (filterCharacteristics == eFilterCharacteristics.unknown.ToString().ToUpperInvariant())
         {
            sigCond.SignalConditioningUsage &= ~eSignalConditioningUsage.LowpassFilterConfigured;
         }
         else
         {
            sigCond.SignalConditioningUsage |= eSignalConditioningUsage.LowpassFilterConfigured;
            sigCond.LowpassFilterCharact = filterCharacteristics;
            sigCond.LowpassFilterFreq = signalBandwidth;
         }

         if (double.IsNaN(zeroCompensation))
         {
            sigCond.SignalConditioningUsage &= ~eSignalConditioningUsage.ZeroValueConfigured;
         }
         else
         {
            sigCond.SignalConditioningUsage |= eSignalConditioningUsage.ZeroValueConfigured;
            sigCond.ZeroValue = zeroCompensation;
         }

         m_Teds.UpdateBinaryTeds(sigCond);
         return m_Teds.GetBinTeds();
      }


      /// <summary>
      /// Changes only the channel name, through a full decode and re-encode. A null or blank name
      /// is written as given, with no whitespace check as in the forward identification helper.
      /// </summary>
      public byte[] UpdateBinaryTedsImage(string chipTID, byte[] binTeds, string channelName)
      {
         HandleSeldavikTedsDllLoadedState();

         if (null == binTeds)
         {
            return null;
         }

         SensorParameters sensorParameters;

         try
         {
         sensorParameters = m_Teds.ConvertFromBinaryTeds(binTeds, chipTID);
         }
         catch (Exception exc)
         {
            Trace.TraceError("UpdateBinaryTedsImage(): {0} - {1}", exc.GetType().Name, exc.Message);
            DevComponents.DotNetBar.MessageBoxEx.Show(exc.Message, "SELDAVIKSensorDatabase Exception: TEDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
         }

         sensorParameters.Identification.ChannelName = channelName;
         binTeds = m_Teds.ConvertToBinaryTeds(sensorParameters);
         return binTeds;
      }


      #region ------------------------ custom binary TEDS channel scalings ---


      public byte[] UpdateBinaryTedsImage(string chipTID, byte[] binTeds, ScalingType scaling)
      {
         HandleSeldavikTedsDllLoadedState();

         if (null == binTeds)
         {
            return null;
         }

         SensorParameters sensorParameters;

         // Get the current state of the binary
         try
         {
         sensorParameters = m_Teds.ConvertFromBinaryTeds(binTeds, chipTID);
         }
         catch (Exception exc)
         {
            Trace.TraceError("UpdateBinaryTedsImage(): {0} - {1}", exc.GetType().Name, exc.Message);
            DevComponents.DotNetBar.MessageBoxEx.Show(exc.Message, "SELDAVIKSensorDatabase Exception: TEDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
         }

         // Convert the XML scaling we put in, into TEDS scaling parameters
         Sensor customSensor = new Sensor();
         // The scaling is serialised to XML and loaded into a throwaway Sensor so the forward
         // GetScalingSpecifics can fill parameters.Scaling. Identification and sensor sections
         // keep their decoded values, and only the scaling section changes.
         customSensor.ScalingType.ConvertFromXML(scaling.ConvertToXML());
         GetScalingSpecifics(sensorParameters, customSensor);

         // Save binary TEDS
         binTeds = m_Teds.ConvertToBinaryTeds(sensorParameters);
         return binTeds;
      }


      #endregion ---------------------------------- custom binary TEDS channel scalings ---
      #endregion


      /// <summary>
      /// Convert the binary TEDS image of a sensor to the corresponding sensor object
      /// </summary>
      /// <param name="binTeds"></param>
      /// <param name="tid"></param>
      /// <returns>the corresponding sensor object</returns>
      public Sensor GetSensor(byte[] binTeds, string tid)
      {
         HandleSeldavikTedsDllLoadedState();

         if (null == binTeds)
         {
            return null;
         }

         SensorParameters sensorParameters;

         try
         {
            // Decoding and conversion are wrapped separately; each traces the failure, shows a
            // message box and rethrows.
            sensorParameters = m_Teds.ConvertFromBinaryTeds(binTeds, tid);
         }
         catch (Exception exc)
         {
            Trace.TraceError("GetSensor(): {0} - {1}", exc.GetType().Name, exc.Message);
            DevComponents.DotNetBar.MessageBoxEx.Show(exc.Message, "SELDAVIKSensorDatabase Exception: TEDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
         }

         Sensor sensor = null;

         try
         {
         sensor = GetSensorFromParameters(sensorParameters);
         // An image without a channel name gets the localized name of its sensor type as
         // SensorName, so a returned Sensor always has a non-empty name.
         if (string.IsNullOrEmpty((sensor.Identification.SensorName)))
         {
            SELDAVIK.DeviceComponents.LocalizedEnumConverter<eSensorTypes> converter = new SELDAVIK.DeviceComponents.LocalizedEnumConverter<eSensorTypes>();
            sensor.Identification.SensorName = (string)converter.ConvertTo(sensor.SensorType.ActiveType, typeof(string));
         }
         }
         catch (Exception exc)
         {
            Trace.TraceError("GetSensor(): {0} - {1}", exc.GetType().Name, exc.Message);
            DevComponents.DotNetBar.MessageBoxEx.Show(exc.Message, "SELDAVIKSensorDatabase Exception: TEDS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
         }
         return sensor;
      }


      public string[] GetCompatibleUnits(int unitId)
      {
         HandleSeldavikTedsDllLoadedState();

         // The integer id is first resolved to a unit by the library, and that unit's compatible
         // unit names are returned.
         return m_Teds.GetCompatibleUnits(m_Teds.GetUnitFromId(unitId));
      }


      public void GetUnitConversionParameters(int unitIdFrom, int unitIdTo, ref double offset, ref double factor)
      {
         // The ref arguments go straight to the library, which supplies the offset and factor for
         // converting from unitIdFrom to unitIdTo.
         m_Teds.GetUnitConversionParameters(unitIdFrom, unitIdTo, ref offset, ref factor);
      }


      /// <summary>
      /// Checks if the given manufacturer is defined in the TedsConverter
      /// </summary>
      /// <param name="manufacturerName">Name of the manufacturer to check</param>
      /// <returns>true, if defined</returns>
      public bool IsManufacturerDefined(string manufacturerName)
      {
         HandleSeldavikTedsDllLoadedState();

         return m_Teds.IsManufacturerDefined(manufacturerName);
      }


      /// <summary>
      /// Checks if the given model is defined in the TedsConverter
      /// </summary>
      /// <param name="modelName">Name of the model to check</param>
      /// <returns>true, if defined</returns>
      public bool IsModelDefined(string modelName)
      {
         HandleSeldavikTedsDllLoadedState();

         return m_Teds.IsModelDefined(modelName);
      }


      /// <summary>
      /// Load an existing TEDS information
      /// </summary>
      /// <param name="sensorID">Sensor ID</param>
      /// <param name="binTeds">TEDS as binary</param>
      public void LoadBinTeds(string sensorID, byte[] binTeds)
      {
         HandleSeldavikTedsDllLoadedState();

         // Loads the image into m_Teds and returns nothing. A later SaveBinTeds writes the image
         // held there.
         m_Teds.SetBinTeds(binTeds, sensorID);
      }


      /// <summary>
      /// Save the current TEDS to a file.
      /// </summary>
      /// <param name="fileName">The target file name</param>
      public void SaveBinTeds(string fileName)
      {
         HandleSeldavikTedsDllLoadedState();

         // Any existing file is deleted before writing, so if SaveBinTeds then fails, no file is
         // left at that path.
         if (File.Exists(fileName))
         {
            File.Delete(fileName);
         }
         m_Teds.SaveBinTeds(fileName);
      }
      #endregion
   }
}
