/*
 * Resolves the object a grid row or drag source stands for, hands out editable clones of sensors,
 * scalings, functions and pins, and writes edited objects back to the device through QXSystem.
 * Most setters follow one pattern: log, save the status text, then for a single edit clone the
 * channel object, apply the change, assign it, read the device state back into the SignalData
 * through XML so held references stay valid, and refresh grid rows through the setter delegate.
 * While the shared XDevices object is in multiple-settings mode, the same setters change only the
 * in-memory SignalData and register it with CheckAddMultipleSettings for a later batch write. The
 * active signal lists are injected from outside and serve only to find neighbouring rows to
 * refresh.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Media;
using System.Reflection;
using System.Windows.Forms;

using SELDAVIK.DeviceComponents;
using SELDAVIK.DeviceComponents.BaseClasses;
using SELDAVIK.GUI.UserControls;
using SELDAVIK.QuantumX;

using DevComponents.AdvTree;

using Math = SELDAVIK.DeviceComponents.Math;

#endregion

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
  /// <summary>
  /// Holds no device connection of its own. Every hardware call goes through the static QXSystem.
  /// Status text, warning flags, the multiple-settings state, error reporting and list rebuilding
  /// all come from the XDevices instance given to the constructor.
  /// </summary>
  public class SensorHelper
  {
    #region Variables, constants, conversions, constructor

    /// <summary>
    /// HTML line break used inside resource messages. SetIrigSensor replaces it with spaces before
    /// logging, so the log entry stays on one line while the dialog keeps the breaks.
    /// </summary>
    private const string cBr = "<br/>";

    /// <summary>
    /// Shared owner whose IsDoMultipleSettings flag decides whether the setters write to hardware
    /// or only to memory. It also keeps IsAlreadyWarned, which suppresses repeated dialogs within
    /// one batch.
    /// </summary>
    private readonly XDevices m_XDevices;

    /// <summary>
    /// Ordered list of active measurement rows. SetSensor searches it only to find the rows of the
    /// same connector that follow a changed analog signal. It must be assigned before SetSensor
    /// runs for an analog sensor in single mode with a setter, because IndexOf is called on it
    /// there.
    /// </summary>
    private List<SignalData> m_ActiveSignalDatas;
    /// <summary>
    /// Ordered list of active function rows. SetFunction searches it to refresh every signal row of
    /// one function channel, so it must be assigned before SetFunction is called with a setter for
    /// a function that has Signals.
    /// </summary>
    private List<SignalData> m_ActiveFunctionalSignalDatas;

    /// <summary>
    /// SetSensor makes the channel's FollowSensor equal to this flag, except that a native unit
    /// override forces it off in the single-write path, and when true also sets the output unit to
    /// the sensor's physical unit. A change here takes effect on the next assignment only.
    /// </summary>
    private bool m_IsChangeOutputUnitToPhysUnit;

    /// <summary>
    /// Only stores the owner. The signal lists stay null and the unit flag false until they are set
    /// through the properties.
    /// </summary>
    public SensorHelper(XDevices xDevices)
    {
      m_XDevices = xDevices;
    }

    #region Properties

    public List<SignalData> ActiveSignalDatas
    {
      set { m_ActiveSignalDatas = value; }
      get { return m_ActiveSignalDatas; }
    }

    public List<SignalData> ActiveFunctionalSignalDatas
    {
      set { m_ActiveFunctionalSignalDatas = value; }
      get { return m_ActiveFunctionalSignalDatas; }
    }

    public bool IsChangeOutputUnitToPhysUnit
    {
      get { return m_IsChangeOutputUnitToPhysUnit; }
      set { m_IsChangeOutputUnitToPhysUnit = value; }
    }

    #endregion

    #endregion

    #region Misc methods

    /// <summary>
    /// Decides whether a dropped sensor can be served by the internal sensor of an IsMX590 channel:
    /// the channel must be such a channel, the request must be a piezo sensor with the same
    /// pressure type, and its maximum pressure must not exceed the internal one. Example: an
    /// internal maximum of 100 accepts a request of 50 or 100 and rejects 150. Only
    /// HandleMX590Sensor uses it.
    /// </summary>
    private bool IsFittingMX590Sensor(SignalData signalData, Sensor sensorRequest)
    {
      if (!signalData.IsMX590)
      {
        // not mounted on a MX590ex
        return false;
      }

      if (sensorRequest.SensorType.ActiveType != eSensorTypes.Piezo)
      {
        // not a piezo sensor
        return false;
      }

      // Besides being a piezo sensor, the request must match the pressure type, and its maximum
      // may not exceed the internal sensor's maximum.
      if (signalData.Sensor.SensorType.Pressure.PressureType != sensorRequest.SensorType.Pressure.PressureType)
      {
        // different pressure type
        return false;
      }

      // The comparison is strictly less-than, so equal maxima pass.
      if (signalData.Sensor.SensorType.Pressure.MaxPressure < sensorRequest.SensorType.Pressure.MaxPressure)
      {
        // internal sensor has a smaller range
        return false;
      }

      return true;
    }

    /// <summary>
    /// The result is null when the native unit equals the sensor's unit. Angle sensors use
    /// Unitless.
    /// </summary>
    private static ePhysicalUnits? GetNativePhysUnitWhenDifferent(Sensor sensor)
    {
      // Every sensor type not listed in the switch keeps its own unit and so yields null. Only the
      // two angle types can produce a value, and only when the sensor is not already Unitless.
      ePhysicalUnits result = sensor.PhysicalUnit;

      switch (sensor.SensorType.ActiveType)
      {
        case eSensorTypes.Angle1Wire:
        case eSensorTypes.Angle2Wires:
          // Example: an Angle1Wire sensor set to degrees yields Unitless. An Angle2Wires sensor
          // that is already Unitless yields null, because the result equals its unit.
          result = ePhysicalUnits.Unitless;
          break;
      }

      if (result != sensor.PhysicalUnit)
      {
        return result;
      }
      return null;
    }

    /// <summary>
    /// Only the PhysicalUnit property changes; none of the sensor's scaling values are touched.
    /// SetSensor copies the old unit into the output unit before calling this, so the unit shown
    /// for the channel stays the same.
    /// </summary>
    private void AdaptScaling(Sensor sensor, ePhysicalUnits unit)
    {
      sensor.PhysicalUnit = unit;
    }

    /// <summary>
    /// Searches the fiber channels of an MXFS connector for one whose detection band contains the
    /// wavelength and returns that channel's display name. A non-MXFS channel, or no band that
    /// fits, gives false with a null name. ComposeRefWavelengthNotWithinDetectionRangeError uses it
    /// to suggest another channel; for example 1550 fits a band of 1540 to 1560.
    /// </summary>
    private static bool FindDetectionRange(SignalData signalData, double refWavelength,
      out string foundFiberChannelName)
    {
      // Set first because an out parameter has to be assigned on every return path, including the
      // early non-MXFS return.
      foundFiberChannelName = null;

      if (!signalData.IsMXFS)
      {
        return false;
      }

      // Channels are visited in the order of the FiberChannels collection, so when bands overlap
      // the earlier channel is reported.
      foreach (FiberChannel fc in signalData.FiberChannels)
      {
        // The first fiber channel whose inclusive range contains the wavelength is returned.
        if (refWavelength >= fc.DetectionRange.WavelengthLow &&
            refWavelength <= fc.DetectionRange.WavelengthHigh)
        {
          foundFiberChannelName = ChannelHelper.GetFiberChannelNameAndNumber(fc);
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// The checks run in a fixed order. A SignalData that has both a Sensor and another role
    /// returns the Sensor, and an unhandled kind falls through to the unexpected-type log.
    /// </summary>
    public object GetSensorRefFromObject(object obj)
    {
      // A null input returns null at once. The unexpected-type log at the end would otherwise call
      // GetType on it.
      if (obj == null)
      {
        return null;
      }

      // A SignalData is a grid row and is resolved to the object the row currently carries. The
      // order of the checks decides which object wins when several are set; for example a row with
      // a Sensor never yields its digital pin.
      SignalData signalData = obj as SignalData;
      if (signalData != null)
      {
        if (signalData.Sensor != null)
        {
          return signalData.Sensor;
        }

        // A CAN sensor is returned only when no analog sensor is set on the row.
        if (signalData.CanSensor != null)
        {
          return signalData.CanSensor;
        }

        if (signalData.IsAnalogOutChannel)
        {
          return signalData.AnalogOutChannel;
        }

        if (signalData.IsCanTransmitChannel)
        {
          return signalData.CanTransmitChannel;
        }

        if (signalData.IsCanTransmitMappingMessage)
        {
          return signalData.CanTransmitMapping;
        }

        if (signalData.IsEtherCatReceiveChannel)
        {
          return signalData.EtherCatReceiveChannel;
        }

        if (signalData.IsEtherCatTransmitChannel)
        {
          return signalData.EtherCatTransmitChannel;
        }

        if (signalData.IsProfinetTransmitChannel)
        {
          return signalData.ProfinetTransmitChannel;
        }

        if (signalData.IsXcpMemoryMapping)
        {
          return signalData.XcpOnEthernetMemoryMapping;
        }

        if (signalData.IsPeakChannel)
        {
          return signalData.PeakChannel;
        }

        if (signalData.IsMathChannel)
        {
          return signalData.MathChannel;
        }

        if (signalData.IsLimitSwitchChannel)
        {
          return signalData.LimitSwitchChannel;
        }

        if (signalData.IsDigitalIO)
        {
          return signalData.DigitalIOPin;
        }

        // An "off" channel with none of the roles above returns null here without being logged.
        if (signalData.IsOff)
        {
          return null;
        }
      }
      else
      {
        // Objects that already are a sensor, channel, function or pin type are returned as they
        // are, without cloning, so the caller gets the live reference.
        TestSignal testSignal = obj as TestSignal;
        if (testSignal != null)
        {
          return testSignal;
        }

        Sensor sensorReference = obj as Sensor;
        if (sensorReference != null)
        {
          return sensorReference;
        }

        CanSensor canSensor = obj as CanSensor;
        if (canSensor != null)
        {
          return canSensor;
        }

        AnalogOutChannel analogOutChannel = obj as AnalogOutChannel;
        if (analogOutChannel != null)
        {
          return analogOutChannel;
        }

        CanTransmitChannel canTransmitChannel = obj as CanTransmitChannel;
        if (canTransmitChannel != null)
        {
          return canTransmitChannel;
        }

        CanTransmitMappingMessage messageMapping = obj as CanTransmitMappingMessage;
        if (messageMapping != null)
        {
          return messageMapping;
        }

        CanTransmitMappingSource sourceMapping = obj as CanTransmitMappingSource;
        if (sourceMapping != null)
        {
          return sourceMapping;
        }

        EtherCatReceiveChannel etherCatReceiveChannel = obj as EtherCatReceiveChannel;
        if (etherCatReceiveChannel != null)
        {
          return etherCatReceiveChannel;
        }

        EtherCatTransmitChannel etherCatTransmitChannel = obj as EtherCatTransmitChannel;
        if (etherCatTransmitChannel != null)
        {
          return etherCatTransmitChannel;
        }

        ProfinetTransmitChannel profinetTransmitChannel = obj as ProfinetTransmitChannel;
        if (profinetTransmitChannel != null)
        {
          return profinetTransmitChannel;
        }

        MemoryMap xcpOnEthernetMemoryMapping = obj as MemoryMap;
        if (xcpOnEthernetMemoryMapping != null)
        {
          return xcpOnEthernetMemoryMapping;
        }

        Peak peak = obj as Peak;
        if (peak != null)
        {
          return peak;
        }

        Math math = obj as Math;
        if (math != null)
        {
          return math;
        }

        LimitSwitch limitSwitch = obj as LimitSwitch;
        if (limitSwitch != null)
        {
          return limitSwitch;
        }

        Pin pin = obj as Pin;
        if (pin != null)
        {
          return pin;
        }

        // A plain List<object> is passed through unchanged. CloneEditObject later takes its
        // elements one by one.
        List<object> sensorList = obj as List<object>;
        if (sensorList != null)
        {
          return sensorList;
        }

        // The drag type is matched by its full type name as a string, so renaming or moving that
        // nested type breaks this path without a compile error.
        if (obj.GetType().FullName == "SELDAVIK.SensorDatabase.DatabaseUtils+InfoTag" || obj is IDataObject)
        {
          try
          {
            // When obj is the database tag itself rather than an IDataObject, this cast gives
            // null, and obj goes straight to the node and reflection checks below.
            IDataObject dataObject = obj as IDataObject;
            if (dataObject != null)
            {
              // The formats are tried in a fixed order: the database tag first, then a WinForms
              // tree node, then an AdvTree node, then the derived SELDAVIK node. The first
              // non-null one wins.
              object val = dataObject.GetData("SELDAVIK.SensorDatabase.DatabaseUtils+InfoTag");
              if (val == null)
                val = dataObject.GetData(typeof(TreeNode));
              if (val == null)
                val = dataObject.GetData(typeof(DevComponents.AdvTree.Node));
              if (val == null)
                val = dataObject.GetData(typeof(SELDAVIKAdvTreeNode));

              // When none of the four formats is present, the formats the data object does carry
              // are logged and null is returned.
              if (val == null)
              {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "GetSensorRefFromObject() - oops, it seems that there is a new data object which is not yet handled ({0})...",
                                   String.Join(", ", dataObject.GetFormats()));
                return null;
              }
              // From here obj is the unwrapped payload and goes through the same checks as a node
              // passed in directly.
              obj = val;
            }
            
            // Stays null when a node has no Tag or the reflection lookups find nothing. The try
            // block then ends without returning, and the unexpected-type log runs.
            object tag = null;
            TreeNode treeNode = obj as TreeNode;
            if (treeNode != null)
            {
              tag = treeNode.Tag;
            }
            else
            {
              DevComponents.AdvTree.Node advTreeNode = obj as DevComponents.AdvTree.Node;
              if (advTreeNode != null)
              {
                // An AdvTree node is handled like a WinForms node: its Tag becomes the result.
                tag = advTreeNode.Tag;
              }
              else
              {
                // When the object is not a tree node, public fields named "Sensor", "CanSensor"
                // and "SensorList" are read by reflection. A type without these fields falls
                // through and reaches the unexpected-type log.
                object val = obj.GetType().GetField("Sensor")?.GetValue(obj);
                if (val != null)
                {
                  tag = val;
                }
                else
                {
                  object val2 = obj.GetType().GetField("CanSensor")?.GetValue(obj);
                  if (val2 != null)
                  {
                    tag = val2;
                  }
                  else
                  {
                    List<object> sensors = obj.GetType().GetField("SensorList")?.GetValue(obj) as List<object>;
                    if (sensors != null)
                    {
                      // A new list is returned because CloneEditObject removes items from the list
                      // it receives. Working on a copy leaves the source object's list intact.
                      return new List<object>(sensors);
                    }
                  }
                }
              }
            }

            // Cloneable tags are handed out as clones, so edits made by the caller never change
            // the object held by the tree node.
            if (tag is ICloneable cloneable)
            {
              return cloneable.Clone();
            }
            if (tag != null)
            {
              // A tag that is not cloneable is returned as the live object, so edits to it reach
              // the object the tree node holds.
              return tag;
            }
          }
          catch (Exception ex)
          {
            // Any failure while unwrapping, for example in GetData, a reflection read or a Clone,
            // is only logged. Execution then continues to the unexpected-type log and returns
            // null.
            CUtil.WriteLog(CUtil.eTraceType.Error, 0, "GetSensorRefFromObject() - " + CUtil.BuildExceptionString(ex));
          }
        }
      }

      // The resource culture is forced to English only around the log call, so log texts do not
      // depend on the UI language. Setting it back to null makes later resource lookups follow the
      // current UI culture again.
      clsDevices_Resources.Culture = CUtil.English;
      // Reached for every unmatched input, including a SignalData that has no recognised role and
      // is not off.
      CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.GetSensorFromObject__object_is_of_unexpected_type_0, obj.GetType());
      clsDevices_Resources.Culture = null;

      return null;
    }

    /// <summary>
    /// Returns null for anything that is not a Sensor, including a CanSensor and null.
    /// </summary>
    public object GetSensorTypeRefFromObject(object sensorObj)
    {
      return (sensorObj as Sensor)?.SensorType;
    }

    /// <summary>
    /// Method <c>GetDriftCompensation</c> returns the drift compensation object for a sensor.
    /// The parameter must be of type Sensor.
    /// </summary>
    /// <returns>The extracted DriftCompensation object, if available, or null if not.</returns>
    public static DriftCompensation GetDriftCompensationFromSensor(object sensorObj)
    {
      // A wrong type raises ArgumentNullException as well as a null value does. Callers catching
      // ArgumentException see both cases.
      if (!(sensorObj is Sensor))
      {
        // The message names the method and the expected type. Every argument check in this class
        // builds its text from the same resource format.
        throw new ArgumentNullException("sensorObj", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetDriftCompensationFromSensor()", "Sensor"));
      }

      // A PWM sensor keeps its drift compensation on the active object of its PWM sub type, one
      // level deeper than other sensor types.
      SensorType sensorType = (sensorObj as Sensor).SensorType;
      object activeObj = null;
      if (sensorType.ActiveType == eSensorTypes.PWM)
      {
        activeObj = sensorType.PWM.ActiveObject;
      }
      else
      {
        activeObj = sensorType.ActiveObject;
      }

      // A sensor type with no active object, such as an Off sensor, yields null here.
      if (activeObj == null)
      {
        return null;
      }
      // The property is found by name through reflection, so any active sensor type with a public
      // DriftCompensation property is supported without a type switch. A type without it yields
      // null.
      PropertyInfo driftCompensationProperty = activeObj.GetType().GetProperty("DriftCompensation");
      if (driftCompensationProperty == null)
      {
        return null;
      }
      // A property that holds another type than DriftCompensation also yields null through the
      // as-cast.
      return driftCompensationProperty.GetValue(activeObj, null) as DriftCompensation;
    }

    /// <summary>
    /// Method <c>SetDriftCompensationInSensor</c> sets the drift compensation object for a sensor.
    /// The parameter must be of type Sensor.
    /// The given DriftCompensation object can be null.
    /// </summary>
    public static void SetDriftCompensationInSensor(object sensorObj, object driftCompensationObj)
    {
      if (!(sensorObj is Sensor))
      {
        throw new ArgumentNullException("sensorObj", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetDriftCompensationInSensor()", "Sensor"));
      }

      // Null is accepted here and clears the compensation further down. Only a non-null object of
      // the wrong type is rejected.
      if (driftCompensationObj != null && !(driftCompensationObj is DriftCompensation))
      {
        throw new ArgumentNullException("driftCompensationObj", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetDriftCompensationInSensor()", "DriftCompensation"));
      }

      SensorType sensorType = (sensorObj as Sensor).SensorType;
      DriftCompensation driftCompensation = driftCompensationObj as DriftCompensation;

      object activeObj = null;
      // An "Off" sensor has no active object to carry drift compensation, so nothing is set.
      if (sensorType.ActiveType == eSensorTypes.Off)
      {
        return;
      }

      if (sensorType.ActiveType == eSensorTypes.PWM)
      {
        activeObj = sensorType.PWM.ActiveObject;
      }
      else
      {
        activeObj = sensorType.ActiveObject;
      }

      PropertyInfo driftCompensationProperty = activeObj.GetType().GetProperty("DriftCompensation");
      if (driftCompensationProperty == null)
      {
        // oops
        if (!sensorType.ActiveType.ToString().StartsWith("Optical", StringComparison.OrdinalIgnoreCase))
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Sensor object " + sensorType.ActiveObject.GetType().Name +
                            " has no DriftCompensation property");
        }
        return;
      }
      // If the active object has no drift compensation yet, or the new value is null, the property
      // is replaced. Otherwise the existing instance is overwritten through an XML round trip, so
      // references to it stay valid.
      if (!(driftCompensationProperty.GetValue(activeObj, null) is DriftCompensation activeDriftCompensation) ||
          driftCompensation == null)
      {
        // A null driftCompensation clears the property through its setter.
        driftCompensationProperty.SetValue(activeObj, driftCompensation, null);
      }
      else
      {
        activeDriftCompensation.ConvertFromXML(driftCompensation.ConvertToXML());
      }
    }

    /// <summary>
    /// Input that is not a Sensor is ignored silently, whereas SetDriftCompensationInSensor throws.
    /// The given sensor is changed in place.
    /// </summary>
    public void SetDefaultDriftCompensationInSensor(object obj)
    {
      if (!(obj is Sensor sensor))
      {
        return;
      }

      DriftCompensation driftCompensation = new DriftCompensation();
      // The default is a compensation whose requested type is Inherit.
      driftCompensation.Request.ActiveType = eAdjustmentTypes.Inherit;
      // Goes through the checking setter, which replaces a missing compensation or overwrites the
      // existing one through XML.
      SetDriftCompensationInSensor(sensor, driftCompensation);
    }

    /// <summary>
    /// Assigns a sensor-like object to one channel and returns true when the connector type was
    /// switched, which tells the caller to rebuild its lists and trees instead of refreshing rows.
    /// The steps are: classify object and channel, reject incompatible pairs, apply the TEDS guard,
    /// switch the connector type if needed, then either write to the device and read back, or
    /// during multiple settings change only memory. rowNo and setter are used to refresh grid rows
    /// after a single write.
    /// </summary>
    public bool SetSensor(SignalData signalData, object sensorObj, bool isSetChannelName, bool isSpecialParameters,
      int rowNo, SetSignalDataDelegate setter)
    {
      // Doubles as the return value. Early refusals return it while it is still false.
      bool needsListTreeAttributeAssignment = false;
      // Set when a CAN, EtherCAT, CAN transmit or fiber channel is switched on as part of the
      // write, so the value index lists are rebuilt afterwards.
      bool channelActiveStatusChanged = false;
      bool isCanSensorForChange = false;

      Sensor sensor = sensorObj as Sensor;
      // A sensor counts as optical when its type name starts with "Optical", so new optical enum
      // members are picked up automatically. isSensor and isOpticalSensor are mutually exclusive.
      bool isOpticalSensor = sensor?.SensorType.ActiveType.ToString().StartsWith("Optical", StringComparison.OrdinalIgnoreCase) == true;
      bool isSensor = (sensor != null) && !isOpticalSensor;
      bool isCanSensor = sensorObj is CanSensor;
      bool isAnalogOutSensor = sensorObj is AnalogOutChannel;
      bool isCanTransmitSensor = sensorObj is CanTransmitChannel;
      bool isEtherCatReceiveSensor = sensorObj is EtherCatReceiveChannel;
      bool isEtherCatTransmitSensor = sensorObj is EtherCatTransmitChannel;
      bool isTestSignal = sensorObj is TestSignal;

      // Checked before any property of signalData is read, so a null row always gives
      // ArgumentNullException.
      if (signalData == null)
      {
        throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSensor()", "SignalData"));
      }

      // A Sensor always sets exactly one of isSensor and isOpticalSensor, so this rejects only
      // objects of none of the accepted types, null included.
      if (!isSensor && !isOpticalSensor && !isCanSensor && !isAnalogOutSensor && !isCanTransmitSensor &&
          !isEtherCatReceiveSensor && !isEtherCatTransmitSensor && !isTestSignal)
      {
        throw new ArgumentNullException("sensorObj",
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSensor()",
            "Sensor, CanSensor or AnalogOutChannel or CanTransmitChannel or EtherCatReceiveChannel or EtherCatTransmitChannel or TestSignal"));
      }

      // The channel's kind is captured once on entry. The later connector-type switch does not
      // update these locals, so every branch below still sees the kind the channel had when the
      // call began.
      bool isSensorOff = signalData.IsOff;
      bool isAnalogInSignal = signalData.IsAnalogInChannel;
      bool isFiberOpticsSignal = signalData.IsFiberChannel;
      bool isCanInSignal = signalData.IsCanInChannel;
      bool isAnalogOutSignal = signalData.IsAnalogOutChannel;
      bool isCanTransmitSignal = signalData.IsCanTransmitChannel;
      bool isEtherCatReceiveSignal = signalData.IsEtherCatReceiveChannel;
      bool isEtherCatTransmitSignal = signalData.IsEtherCatTransmitChannel;
      bool isMx840 = signalData.IsMX840;
      bool isMX471 = signalData.IsMX471;

      // This is the compatibility table between the kind of object being dropped and the kind of
      // target channel. Sensors and CAN sensors may go on analog-in, CAN-in or "off" channels.
      // Test signals may go on analog-in or fiber channels. Every other kind needs its matching
      // channel type. Any mismatch gives a beep and a false return without touching the hardware.
      if ((isSensor && !(isCanInSignal || isAnalogInSignal || isSensorOff)) ||
          (isCanSensor && !(isCanInSignal || isAnalogInSignal || isSensorOff)) ||
          (isOpticalSensor && !isFiberOpticsSignal) ||
          (isAnalogOutSensor && !isAnalogOutSignal) ||
          (isCanTransmitSensor && !isCanTransmitSignal) ||
          (isEtherCatReceiveSensor && !isEtherCatReceiveSignal) ||
          (isEtherCatTransmitSensor && !isEtherCatTransmitSignal) ||
          (isTestSignal && !(isAnalogInSignal || isFiberOpticsSignal)))
      {
        // The beep gives immediate feedback for a refused drop, and the log records the signal
        // path.
        SystemSounds.Hand.Play();
        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Set sensor {1} impossible due to incompatible channel types - {0:HH:mm:ss.FFF}", DateTime.Now, signalData.SignalPath);
        return false;
      }

      clsDevices_Resources.Culture = CUtil.English;
      // Connector and channel numbers are zero based inside and shown one based, e.g. connector 0
      // and channel 2 are logged as 1 and 3.
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Set_sensor_123__0hhmmssFFF,
        DateTime.Now, signalData.UUID, signalData.ConnectorNo + 1, signalData.ChannelNo + 1);
      clsDevices_Resources.Culture = null;

      // When TEDS usage is enabled, a normal sensor assignment is refused if a connected TEDS is
      // present or TEDS is required. Special-parameter and drift-compensation updates pass
      // isSpecialParameters = true to bypass this guard.
      if (isSensor && signalData.HasTedsUsageFlag && !isSpecialParameters)
      {
        if (signalData.IsSensorConnected && signalData.IsTedsAvailable)
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.Sensor_not_set_because_of_TEDS);
          clsDevices_Resources.Culture = null;
          return needsListTreeAttributeAssignment;
        }

        // Even with no TEDS connected, a channel that requires TEDS refuses a manually chosen
        // sensor.
        if (signalData.IsTedsRequired)
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.Sensor_not_set_because_of_TEDS);
          clsDevices_Resources.Culture = null;
          return needsListTreeAttributeAssignment;
        }
      }

      // The current status text is saved so it can be restored at the end and when the user
      // declines a connector switch. The progress messages below are built on top of it.
      string tempText = m_XDevices.DoGetStatusText();

      // `|` binds tighter than `&&`, so this reads: (sensor or test signal) AND (CAN-in channel or
      // "off" channel). That covers the case where the connector has to be switched to analog.
      if ((isSensor | isTestSignal) && isCanInSignal | isSensorOff)
      {
        // An MX471 only takes CAN sensors, so analog assignment is refused there.
        if (isMX471)
        {
          // During multiple settings the message box is shown only once. IsAlreadyWarned
          // suppresses the repeats for the following channels.
          if (!m_XDevices.IsDoMultipleSettings || !m_XDevices.IsAlreadyWarned)
          {
            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.This_assignment_is_not_possiblenMX471_accepts_only_CAN_sensors);
            clsDevices_Resources.Culture = null;
            // The dialog title combines the action name with the device UUID in hex and the
            // connector number as stored, without the +1 used in the log.
            CUtil.ShowMsgBox(clsDevices_Resources.This_assignment_is_not_possiblenMX471_accepts_only_CAN_sensors,
              clsDevices_Resources.Set_sensor + $" ({signalData.UuidInHex6}.{signalData.ConnectorNo})",
              eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            if (m_XDevices.IsDoMultipleSettings)
            {
              // Set only in multiple-settings mode, where the flag stays on XDevices for the
              // remaining channels of the batch.
              m_XDevices.IsAlreadyWarned = true;
            }
          }
          return needsListTreeAttributeAssignment;
        }

        // For an off channel this block is skipped, so an off channel is switched to analog
        // without asking.
        if (isCanInSignal)
        {
          // Only channel index 0 of a CAN connector can switch it back to analog, because the
          // switch affects the whole connector.
          if (signalData.ChannelNo > 0)
          {
            // `&&` binds tighter than `||`: warn when this is not a multiple setting, or when the
            // module is an MX840 or MX471 that has not been warned yet.
            if (!m_XDevices.IsDoMultipleSettings || (isMx840 || isMX471) && !m_XDevices.IsAlreadyWarned)
            {
              clsDevices_Resources.Culture = CUtil.English;
              CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.This_assignment_is_not_possiblenUse_channel_1_of_connector_1_to_switch_to_analog_mode);
              clsDevices_Resources.Culture = null;
              CUtil.ShowMsgBox(clsDevices_Resources.This_assignment_is_not_possiblenUse_channel_1_of_connector_1_to_switch_to_analog_mode,
                clsDevices_Resources.Set_sensor + $" ({signalData.UuidInHex6}.{signalData.ConnectorNo})",
                eMsgBoxButtons.OK, MessageBoxIcon.Warning);
              if (m_XDevices.IsDoMultipleSettings)
              {
                m_XDevices.IsAlreadyWarned = true;
              }
            }

            return needsListTreeAttributeAssignment;
          }

          // Switching the connector type needs the user's explicit consent. Declining restores the
          // status text and changes nothing.
          if (CUtil.ShowMsgBox(
            string.Format(clsDevices_Resources.This_assignment_switches_connector_0_of_the_1_to_analog_modennContinue_operation,
              signalData.ConnectorNo + 1, signalData.DeviceType),
            clsDevices_Resources.Set_sensor + $" ({signalData.UuidInHex6}.{signalData.ConnectorNo})",
            eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
          {
            // Only the status text is restored. Nothing has been written yet, so the channel is
            // unchanged.
            m_XDevices.DoSetStatusText(tempText);
            return needsListTreeAttributeAssignment;
          }
        }

        // Changing the connector type restructures the channel tree, so the caller gets true and
        // must rebuild. The write branch below then takes the path that writes the whole
        // connector.
        m_XDevices.Connector.SetConnectorType(signalData, SignalData.eConnectorTypes.AIn);
        needsListTreeAttributeAssignment = true;
        isCanSensorForChange = true;
      }
      else if (isCanSensor && (isAnalogInSignal || isSensorOff))
      {
        // On an isMX471 module every connector accepts CAN sensors, so the checks and the
        // confirmation are skipped and the connector is switched directly.
        if (!isMX471)
        {
          // CAN sensors fit only on connector index 0 of an MX840, and on any connector of an
          // MX471.
          if (!isMx840 || (signalData.ConnectorNo > 0))
          {
            // Warns when this is not a multiple setting, or when an isMx840 module has not yet
            // been warned in this batch. For other module types inside a batch no dialog is shown
            // at all.
            if (!m_XDevices.IsDoMultipleSettings || isMx840 && !m_XDevices.IsAlreadyWarned)
            {
              clsDevices_Resources.Culture = CUtil.English;
              CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.This_assignment_is_not_possiblenOnly_connector_1_of_a_MX840_module_is_capable_of_holding_CANSignals);
              clsDevices_Resources.Culture = null;
              CUtil.ShowMsgBox(clsDevices_Resources.This_assignment_is_not_possiblenOnly_connector_1_of_a_MX840_module_is_capable_of_holding_CANSignals,
                clsDevices_Resources.Set_sensor + $" ({signalData.UuidInHex6}.{signalData.ConnectorNo})",
                eMsgBoxButtons.OK, MessageBoxIcon.Warning);
              if (m_XDevices.IsDoMultipleSettings)
              {
                m_XDevices.IsAlreadyWarned = true;
              }
            }

            return needsListTreeAttributeAssignment;
          }

          // Only connector index 0 of an isMx840 module reaches this question.
          if (CUtil.ShowMsgBox(
            string.Format(clsDevices_Resources.This_assignment_switches_connector_0_of_the_1_to_CANBus_modennContinue_operation,
              signalData.ConnectorNo + 1, signalData.DeviceType),
            clsDevices_Resources.Set_sensor + $" ({signalData.UuidInHex6}.{signalData.ConnectorNo})",
            eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
          {
            m_XDevices.DoSetStatusText(tempText);
            return needsListTreeAttributeAssignment;
          }
          // After the user confirms, later channels of the same multiple setting are not asked
          // again.
          if (m_XDevices.IsDoMultipleSettings)
          {
            m_XDevices.IsAlreadyWarned = true;
          }
        }

        // Reached after consent on an isMx840 module, or directly on an isMX471 module.
        m_XDevices.Connector.SetConnectorType(signalData, SignalData.eConnectorTypes.CanBus);
        needsListTreeAttributeAssignment = true;
        isCanSensorForChange = true;
      }

      if (isSensor)
      {
        // A sensor with TEDS usage "Unused" inherits the channel's current TEDS usage, so the
        // assignment does not silently turn TEDS handling off.
        TedsOptions sensorTedsOptions = sensor.TedsOptions;
        if (sensorTedsOptions != null && sensorTedsOptions.TedsUsage == eTedsUsages.Unused)
        {
          // signalData.Sensor is the channel's current sensor, so the inherited usage comes from
          // the state the device last reported.
          sensorTedsOptions.TedsUsage = signalData.Sensor.TedsOptions.TedsUsage;
        }
      }

      // For a single assignment the hardware is written first and then read back into signalData.
      // During multiple settings only the in-memory objects are changed and recorded.
      if (!m_XDevices.IsDoMultipleSettings)
      {
        // False means no connector-type switch happened, so only the changed channel object is
        // written. The else branch writes whole connectors after a switch.
        if (!needsListTreeAttributeAssignment)
        {
          // changes to write
          try
          {
            m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__assigning_23_1, tempText,
              signalData.UUID,
              signalData.ConnectorNo + 1,
              signalData.ChannelNo + 1));

            // Analog and optical sensors share this path. The connector clone or the fiber-channel
            // clone is chosen below by isSensor.
            if (isSensor | isOpticalSensor)
            {
              // Computed before the sensor is changed, from the incoming sensor's type and unit.
              ePhysicalUnits? nativePhysUnit = GetNativePhysUnitWhenDifferent(sensor);
              // The channel's current follow-sensor mode. If it differs from the requested mode,
              // the full write path below is needed to change it.
              bool isFollowSensor = signalData.OutputUnitObj.FollowSensor;

              // A sensor-only assignment is not enough when the channel name, the native unit or
              // the follow-sensor mode changes. In those cases the whole connector or fiber
              // channel is written.
              if (isSetChannelName || nativePhysUnit.HasValue ||
                  (isFollowSensor != m_IsChangeOutputUnitToPhysUnit))
              {
                Connector connector = null;
                FiberChannel fiberChannel = null;
                OutputUnit outputUnit = null;

                string sensorName = sensor.Identification.SensorName;
                // The "No name" placeholder becomes an empty channel name.
                if (sensorName == clsDevices_Resources.No_name)
                {
                  sensorName = string.Empty;
                }

                if (isSensor)
                {
                  // A clone is edited so that signalData keeps its old state if the assignment
                  // fails. The read-back below is what refreshes signalData.
                  connector = (Connector) signalData.Connector.Clone();
                  AnalogInChannel analogInChannel = connector.AnalogInChannel;
                  outputUnit = analogInChannel.OutputUnit;
                  analogInChannel.Sensor = sensor;
                  if (isSetChannelName)
                  {
                    analogInChannel.ChannelName = sensorName;
                    // Sync signal names follow the channel name only when the row has a sync
                    // signal at all.
                    if (signalData.SyncSignal != null)
                    {
                      foreach (SyncSignal syncSignal in analogInChannel.SyncSignals)
                      {
                        syncSignal.SignalName = sensorName;
                      }
                    }
                  }
                }
                else
                {
                  // For a fiber channel only that one channel is cloned, and it is written with
                  // its connector number below.
                  fiberChannel = (FiberChannel) signalData.FiberChannel.Clone();
                  outputUnit = fiberChannel.OutputUnit;
                  fiberChannel.Sensor = sensor;
                  if (isSetChannelName)
                  {
                    fiberChannel.ChannelName = sensorName;
                    if (signalData.SyncSignal != null)
                    {
                      fiberChannel.SyncSignal.SignalName = sensorName;
                    }
                  }
                  // An inactive fiber channel is switched on in the same write, and the flag makes
                  // the value index lists be rebuilt later.
                  if (!signalData.IsFiberChannelActive)
                  {
                    channelActiveStatusChanged = true;
                    fiberChannel.Active = eActive.On;
                  }
                }

                if (outputUnit != null)
                {
                  // For a unit override, the output unit keeps the sensor's original unit, the
                  // sensor is switched to its native unit, and follow-sensor is forced off. For
                  // example, an angle sensor becomes Unitless and the output still shows the
                  // former unit.
                  outputUnit.FollowSensor = m_IsChangeOutputUnitToPhysUnit;
                  if (nativePhysUnit.HasValue)
                  {
                    outputUnit.UnitID = sensor.PhysicalUnit;
                    AdaptScaling(sensor, nativePhysUnit.Value);
                    outputUnit.FollowSensor = false;
                  }
                  else if (m_IsChangeOutputUnitToPhysUnit && (outputUnit.UnitID != sensor.PhysicalUnit))
                  {
                    outputUnit.UnitID = sensor.PhysicalUnit;
                  }
                }

                if (connector != null)
                {
                  // The whole edited connector replaces the device connector, so channel name,
                  // sensor and output unit reach the device in one call.
                  QXSystem.AssignConnector(signalData.UUID, connector);
                }
                else if (fiberChannel != null)
                {
                  QXSystem.AssignFiberChannel(signalData.UUID, signalData.ConnectorNo, fiberChannel);
                }
              }
              else if (isSensor)
              {
                // Fast path: nothing but the sensor changes, so only the sensor is written.
                QXSystem.AssignSensor(signalData.UUID, signalData.ConnectorNo, sensor);
              }
              else
              {
                // For fiber channels that are not yet active, activation is sent before the
                // sensor.
                channelActiveStatusChanged = !signalData.IsFiberChannelActive;
                if (channelActiveStatusChanged)
                {
                  // Activation is addressed by connector, channel and additional connector type.
                  QXSystem.AssignChannelActivation(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo,
                    signalData.AdditionalConnectorType, eActive.On);
                }
                QXSystem.AssignFiberSensor(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, sensor);
              }
            }
            else if (isCanSensor)
            {
              // The CAN-in channel is cloned so that activation and channel name are sent together
              // with the sensor in one call.
              CanInChannel canInChannel = signalData.CanInChannel.Clone() as CanInChannel;

              if (!signalData.IsCanInChannelActive)
              {
                channelActiveStatusChanged = true;
                canInChannel.Active = eActive.On;
              }

              canInChannel.CanSensor = (CanSensor) sensorObj;
              if (isSetChannelName)
              {
                // The CAN channel is named after the sensor's signal name.
                canInChannel.ChannelName = canInChannel.CanSensor.SignalName;
              }

              QXSystem.AssignCanInChannel(signalData.UUID, signalData.ConnectorNo, canInChannel);
            }
            else if (isEtherCatReceiveSensor)
            {
              EtherCatReceiveChannel etherCatReceiveChannel = (EtherCatReceiveChannel) signalData.EtherCatReceiveChannel.Clone();
              if (!signalData.IsEtherCatReceiveChannelActive)
              {
                channelActiveStatusChanged = true;
                etherCatReceiveChannel.Active = eActive.On;
              }

              // Only the output unit and the scaling are taken from the dropped channel. Every
              // other setting of the target channel is kept.
              etherCatReceiveChannel.OutputUnit.ConvertFromXML(((EtherCatReceiveChannel) sensorObj).OutputUnit.ConvertToXML());
              etherCatReceiveChannel.ScalingType.ConvertFromXML(((EtherCatReceiveChannel) sensorObj).ScalingType.ConvertToXML());

              QXSystem.AssignEtherCatReceiveChannel(signalData.UUID, signalData.ConnectorNo, etherCatReceiveChannel);
            }
            else if (isCanTransmitSensor)
            {
              CanTransmitChannel canTransmitChannel = (CanTransmitChannel) signalData.CanTransmitChannel.Clone();
              if (!signalData.IsCanTransmitChannelActive)
              {
                channelActiveStatusChanged = true;
                canTransmitChannel.Active = eActive.On;
              }

              // Only the transmit message and the input are copied from the dropped channel; the
              // target keeps its other settings.
              canTransmitChannel.CanTransmitMsg.ConvertFromXML(((CanTransmitChannel) sensorObj).CanTransmitMsg.ConvertToXML());
              canTransmitChannel.Input.ConvertFromXML(((CanTransmitChannel) sensorObj).Input.ConvertToXML());

              QXSystem.AssignCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, canTransmitChannel);
            }
            else if (isEtherCatTransmitSensor)
            {
              EtherCatTransmitChannel etherCatTransmitChannel = (EtherCatTransmitChannel) signalData.EtherCatTransmitChannel.Clone();
              if (!signalData.IsEtherCatTransmitChannelActive)
              {
                channelActiveStatusChanged = true;
                etherCatTransmitChannel.Active = eActive.On;
              }

              // Only the input is copied from the dropped channel.
              etherCatTransmitChannel.Input.ConvertFromXML(((EtherCatTransmitChannel) sensorObj).Input.ConvertToXML());

              QXSystem.AssignEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, etherCatTransmitChannel);
            }
            else if (isAnalogOutSensor)
            {
              AdditionalConnector additionalConnector = signalData.AdditionalConnector.Clone() as AdditionalConnector;

              // The dropped analog output channel is assigned as a whole to the cloned additional
              // connector, not merged through XML.
              additionalConnector.AnalogOutChannel = (AnalogOutChannel) sensorObj;

              // Sent as a one-element array of additional connectors.
              QXSystem.AssignAdditionalConnectors(signalData.UUID, new[] { additionalConnector });
            }
            else if (isTestSignal)
            {
              // The test signal goes to the analog connector for analog-in and off channels, and
              // to the fiber channel otherwise.
              if (isAnalogInSignal | isSensorOff)
              {
                QXSystem.AssignTestSignal(signalData.UUID, signalData.ConnectorNo, (TestSignal) sensorObj);
              }
              else if (isFiberOpticsSignal)
              {
                // The fiber variant addresses the channel number and names FiberOptics as the
                // connector type.
                QXSystem.AssignTestSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo,
                  eAdditionalConnectorTypes.FiberOptics, (TestSignal) sensorObj);
              }
            }
          }
          catch (Exception e)
          {
            // Assignment errors are reported but do not stop the read-back, so signalData always
            // reflects whatever the device now holds.
            m_XDevices.ProcessProblems("SetSensor (assign sensor)", signalData.UUID, e, true, false);
          }

          try
          {
            m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, tempText,
              signalData.UUID,
              signalData.ConnectorNo + 1,
              signalData.ChannelNo + 1));

            // The read-back mirrors the write branches. An analog sensor reads the whole connector
            // back even after the sensor-only write, so a changed name or output unit is picked up
            // too.
            if (isSensor)
            {
              signalData.Connector.ConvertFromXML(
                QXSystem.ReadConnector(signalData.UUID, signalData.ConnectorNo).ConvertToXML());
            }
            else if (isOpticalSensor)
            {
              // An optical sensor reads back only its fiber channel.
              signalData.FiberChannel.ConvertFromXML(QXSystem
                .ReadFiberChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
            }
            else if (isCanSensor)
            {
              signalData.CanInChannel.ConvertFromXML(QXSystem
                .ReadCanInChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
            }
            else if (isEtherCatReceiveSensor)
            {
              signalData.EtherCatReceiveChannel.ConvertFromXML(QXSystem
                .ReadEtherCatReceiveChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo)
                .ConvertToXML());
            }
            else if (isCanTransmitSensor)
            {
              signalData.CanTransmitChannel.ConvertFromXML(QXSystem
                .ReadCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
            }
            else if (isEtherCatTransmitSensor)
            {
              signalData.EtherCatTransmitChannel.ConvertFromXML(QXSystem
                .ReadEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
            }
            else if (isAnalogOutSensor)
            {
              // Analog output reads back the whole additional connector, matching the object that
              // was written.
              signalData.AdditionalConnector.ConvertFromXML(QXSystem
                .ReadAdditionalConnector(signalData.UUID, signalData.ConnectorNo).ConvertToXML());
            }
            else if (isTestSignal)
            {
              if (isAnalogInSignal | isSensorOff)
              {
                signalData.AnalogInChannel.TestSignal.ConvertFromXML(
                  QXSystem.ReadTestSignal(signalData.UUID, signalData.ConnectorNo).ConvertToXML());
              }
              else if (isFiberOpticsSignal)
              {
                signalData.FiberChannel.TestSignal.ConvertFromXML(QXSystem.ReadTestSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo,
                  eAdditionalConnectorTypes.FiberOptics).ConvertToXML());
              }
            }
          }
          catch (Exception e)
          {
            // A read failure is reported the same way. signalData then keeps whatever it held
            // before the read.
            m_XDevices.ProcessProblems("SetSensor (read sensor)", signalData.UUID, e, true, false);
          }

          if (channelActiveStatusChanged)
          {
            // Activating a channel changes which values exist, so the value index lists are
            // rebuilt.
            m_XDevices.ListTree.BuildValueIndexLists();
          }
        }
        else
        {
          // Here the status text is set outside the try block.
          m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__assigning_23_1, tempText,
            signalData.UUID,
            signalData.ConnectorNo + 1,
            signalData.ChannelNo + 1));

          try
          {
            if (isSensor)
            {
              ePhysicalUnits? nativePhysUnit = GetNativePhysUnitWhenDifferent(sensor);
              // This branch runs after a connector-type switch, so the whole connector or
              // additional connector is written.
              Connector connector = (Connector) signalData.Connector.Clone();
              AnalogInChannel analogInChannel = connector.AnalogInChannel;

              analogInChannel.Sensor = sensor;
              if (isSetChannelName)
              {
                string sensorName = sensor.Identification.SensorName;
                if (sensorName == clsDevices_Resources.No_name)
                {
                  sensorName = string.Empty;
                }
                analogInChannel.ChannelName = sensorName;
                if (signalData.SyncSignal != null)
                {
                  foreach (SyncSignal syncSignal in analogInChannel.SyncSignals)
                  {
                    syncSignal.SignalName = sensorName;
                  }
                }
              }

              // Here FollowSensor is taken from the flag even when a native unit override applies,
              // whereas the branch above forces it off in that case.
              if (nativePhysUnit.HasValue)
              {
                analogInChannel.OutputUnit.UnitID = sensor.PhysicalUnit;
                AdaptScaling(analogInChannel.Sensor, nativePhysUnit.Value);
              }
              else if (m_IsChangeOutputUnitToPhysUnit && (analogInChannel.OutputUnit.UnitID != sensor.PhysicalUnit))
              {
                analogInChannel.OutputUnit.UnitID = sensor.PhysicalUnit;
              }
              analogInChannel.OutputUnit.FollowSensor = m_IsChangeOutputUnitToPhysUnit;

              if (!signalData.IsAdditionalConnector)
              {
                // The edited clone is written here.
                QXSystem.AssignConnector(signalData.UUID, connector);
              }
              else
              {
                QXSystem.AssignAdditionalConnector(signalData.UUID, signalData.AdditionalConnector);
              }
            }
            else if (isCanSensor)
            {
              // After a switch to CAN bus the CAN-in channel is always switched on, whatever its
              // earlier state.
              CanInChannel canInChannel = (CanInChannel) signalData.CanInChannel.Clone();

              canInChannel.CanSensor = (CanSensor) sensorObj;
              canInChannel.Active = eActive.On;
              if (isSetChannelName)
              {
                canInChannel.ChannelName = canInChannel.CanSensor.SignalName;
              }

              QXSystem.AssignCanInChannel(signalData.UUID, signalData.ConnectorNo, canInChannel);
            }
            else if (isTestSignal)
            {
              // A test signal after the switch goes to the analog connector unless the row is a
              // fiber channel.
              if (!isFiberOpticsSignal)
              {
                QXSystem.AssignTestSignal(signalData.UUID, signalData.ConnectorNo, (TestSignal) sensorObj);
              }
              else
              {
                QXSystem.AssignTestSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo,
                  eAdditionalConnectorTypes.FiberOptics, (TestSignal) sensorObj);
              }
            }
          }
          catch (Exception ex)
          {
            m_XDevices.ProcessProblems("SetSensor (assign sensor/connector)", signalData.UUID, ex, true, false);
          }

          m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, tempText, signalData.UUID,
            signalData.ConnectorNo + 1,
            signalData.ChannelNo + 1));

          try
          {
            // Everything except a CAN sensor reads the whole connector or additional connector
            // back, since the switch changed the connector type.
            if (!isCanSensor)
            {
              if (!signalData.IsAdditionalConnector)
              {
                signalData.Connector.ConvertFromXML(
                  QXSystem.ReadConnector(signalData.UUID, signalData.ConnectorNo).ConvertToXML());
              }
              else
              {
                signalData.AdditionalConnector.ConvertFromXML(QXSystem
                  .ReadAdditionalConnector(signalData.UUID, signalData.ConnectorNo).ConvertToXML());
              }
            }
            else
            {
              // A negative channel number is clamped to 0, e.g. -1 reads CAN-in channel 0.
              signalData.CanInChannel.ConvertFromXML(QXSystem
                .ReadCanInChannel(signalData.UUID, signalData.ConnectorNo,
                  signalData.ChannelNo < 0 ? 0 : signalData.ChannelNo).ConvertToXML());
            }
          }
          catch (Exception ex)
          {
            m_XDevices.ProcessProblems("SetSensor (read connector)", signalData.UUID, ex, true, false);
          }
        }

        // The TEDS hash and status are cleared because the channel no longer holds the
        // TEDS-derived sensor.
        signalData.BinTedsHash = 0;
        signalData.ClearTedsStatus();

        // Rows are refreshed only when no rebuild is pending, because the caller rebuilds the
        // lists and trees when true is returned.
        if (setter != null && !needsListTreeAttributeAssignment)
        {
          // Only analog sensors refresh their neighbouring rows, since the whole connector was
          // read back. Every other kind refreshes its own row.
          if (isSensor)
          {
            // All following rows that belong to the same connector are refreshed. This relies on
            // the active list being ordered so that those signals are contiguous. Row numbers are
            // offset from rowNo by their distance to idx.
            int idx = m_ActiveSignalDatas.IndexOf(signalData);
            // When signalData is not in the active list, only its own row is refreshed.
            if (idx >= 0)
            {
              // Example: idx 4, rowNo 10, connector 1. Entries 4, 5, 6 … are refreshed as rows 10,
              // 11, 12 … until an entry with another connector number appears.
              for (int i = idx; i < m_ActiveSignalDatas.Count; i++)
              {
                if (m_ActiveSignalDatas[i].ConnectorNo != signalData.ConnectorNo)
                {
                  // The first row of another connector ends the walk, so only one contiguous block
                  // is refreshed.
                  break;
                }
                setter?.Invoke(rowNo + i - idx, m_ActiveSignalDatas[i]);
              }
            }
            else
            {
              setter?.Invoke(rowNo, signalData);
            }
          }
          else
          {
            setter?.Invoke(rowNo, signalData);
          }
        }
      }
      else
      {
        // During multiple settings the changes stay in memory. CheckAddMultipleSettings records
        // the channel so the batch can be written later.
        m_XDevices.CheckAddMultipleSettings(signalData);

        if (isSensor | isOpticalSensor)
        {
          // The row's output unit object is edited directly, with no clone, because nothing is
          // sent to the device yet.
          OutputUnit outputUnit = signalData.OutputUnitObj;
          // Fiber channel activation here is only in memory; the batch write sends it later.
          if (isOpticalSensor && !signalData.IsFiberChannelActive)
          {
            signalData.FiberChannel.Active = eActive.On;
          }

          // The existing sensor instance is overwritten through XML, so other holders of that
          // reference see the new values.
          signalData.Sensor.ConvertFromXML(sensor.ConvertToXML());

          // The "No name" placeholder is not replaced by an empty string in this branch.
          if (isSetChannelName)
          {
            string sensorName = sensor.Identification.SensorName;
            if (!isOpticalSensor)
            {
              signalData.AnalogInChannel.ChannelName = sensorName;
              if (signalData.SyncSignal != null)
              {
                foreach (SyncSignal syncSignal in signalData.AnalogInChannel.SyncSignals)
                {
                  syncSignal.SignalName = sensorName;
                }
              }
            }
            else
            {
              signalData.FiberChannel.ChannelName = sensorName;
              if (signalData.SyncSignal != null)
              {
                signalData.SyncSignal.SignalName = sensorName;
              }
            }
          }

          // Applied to signalData.Sensor after the XML copy, so the stored sensor ends up with the
          // native unit while the output unit keeps the original one.
          ePhysicalUnits? nativePhysUnit = GetNativePhysUnitWhenDifferent(sensor);
          if (nativePhysUnit.HasValue)
          {
            outputUnit.UnitID = sensor.PhysicalUnit;
            AdaptScaling(signalData.Sensor, nativePhysUnit.Value);
          }
          else if (m_IsChangeOutputUnitToPhysUnit && (outputUnit.UnitID != sensor.PhysicalUnit))
          {
            outputUnit.UnitID = sensor.PhysicalUnit;
          }
          outputUnit.FollowSensor = m_IsChangeOutputUnitToPhysUnit;
        }
        else if (isCanSensor)
        {
          // The CAN sensor is stored by reference, not copied.
          signalData.CanSensor = (CanSensor) sensorObj;
          // Activation is set in memory unconditionally.
          signalData.CanInChannel.Active = eActive.On;
          if (isSetChannelName)
          {
            signalData.CanInChannel.ChannelName = ((CanSensor) sensorObj).SignalName;
          }
        }
        else if (isEtherCatReceiveSensor)
        {
          // The whole receive channel is overwritten from the dropped one in memory, whereas the
          // single write copies only output unit and scaling.
          EtherCatReceiveChannel receiveChannel = signalData.EtherCatReceiveChannel;
          receiveChannel.ConvertFromXML(((EtherCatReceiveChannel) sensorObj).ConvertToXML());
        }
        else if (isTestSignal)
        {
          if (!isFiberOpticsSignal)
          {
            signalData.AnalogInChannel.TestSignal.ConvertFromXML(((TestSignal) sensorObj).ConvertToXML());
          }
          else
          {
            signalData.FiberChannel.TestSignal.ConvertFromXML(((TestSignal) sensorObj).ConvertToXML());
          }
        }
      }

      // Restores the saved status text on every path that reaches the end.
      m_XDevices.DoSetStatusText(tempText);

      return needsListTreeAttributeAssignment;
    }

    /// <summary>
    /// Replaces the scaling of an EtherCAT receive channel: written to the device and read back for
    /// a single edit, or updated in memory during multiple settings. For other channel kinds no
    /// device call is made, yet the row is still refreshed in single mode and still recorded for
    /// the batch in multiple mode.
    /// </summary>
    public void SetScaling(SignalData signalData, object scalingObj, int rowNo, SetSignalDataDelegate setter)
    {
      // scalingObj must be a ScalingType. Only EtherCAT receive channels are written or updated by
      // this method.
      ScalingType newScalingType = scalingObj as ScalingType;
      bool isEtherCatSignal = signalData.IsEtherCatReceiveChannel;

      if (signalData == null)
      {
        throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetScaling()", "SignalData"));
      }

      // A scalingObj of any other type becomes null through the as-cast and is rejected here.
      if (newScalingType == null)
      {
        throw new ArgumentNullException("scalingObj", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetScaling()", "ScalingType"));
      }

      clsDevices_Resources.Culture = CUtil.English;
      // X12 prints the UUID as twelve hex digits.
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set scaling {1:X12}.{2}.{3} - {0:HH:mm:ss.FFF}", DateTime.Now, signalData.UUID,
        signalData.ConnectorNo + 1, signalData.ChannelNo + 1);
      clsDevices_Resources.Culture = null;

      string tempText = m_XDevices.DoGetStatusText();

      if (!m_XDevices.IsDoMultipleSettings)
      {
        // changes to write
        try
        {
          m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__assigning_23_1, tempText,
            signalData.UUID,
            signalData.ConnectorNo + 1,
            signalData.ChannelNo + 1));

          if (isEtherCatSignal)
          {
            // The channel is cloned so only the scaling changes. The device's version then comes
            // back in the read below.
            EtherCatReceiveChannel etherCatReceiveChannel = signalData.EtherCatReceiveChannel.Clone() as EtherCatReceiveChannel;
            etherCatReceiveChannel.ScalingType.ConvertFromXML(newScalingType.ConvertToXML());
            QXSystem.AssignEtherCatReceiveChannel(signalData.UUID, signalData.ConnectorNo, etherCatReceiveChannel);
          }
        }
        catch (Exception e)
        {
          m_XDevices.ProcessProblems("SetScaling (assign channel)", signalData.UUID, e, true, false);
        }

        try
        {
          m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, tempText,
            signalData.UUID,
            signalData.ConnectorNo + 1,
            signalData.ChannelNo + 1));

          if (isEtherCatSignal)
          {
            // The read-back replaces the whole receive channel content, not just the scaling.
            signalData.EtherCatReceiveChannel.ConvertFromXML(QXSystem
              .ReadEtherCatReceiveChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo)
              .ConvertToXML());
          }
        }
        catch (Exception e)
        {
          m_XDevices.ProcessProblems("SetScaling (read channel)", signalData.UUID, e, true, false);
        }

        // The row is refreshed only for single assignments.
        setter?.Invoke(rowNo, signalData);
      }
      else
      {
        // no changes to write
        m_XDevices.CheckAddMultipleSettings(signalData);

        if (isEtherCatSignal)
        {
          // Only the scaling is changed in memory.
          signalData.EtherCatReceiveChannel.ScalingType.ConvertFromXML(((ScalingType) scalingObj).ConvertToXML());
        }
      }

      m_XDevices.DoSetStatusText(tempText);
    }

    /// <summary>
    /// Returns an independent copy of the object a row or drop source carries, so it can be edited
    /// and later committed with one of the setters. The SignalData checks follow the order of
    /// GetSensorRefFromObject, but digital rows give their in or out side directly. A TestSignal,
    /// an IDataObject or any other unsupported input gives null without a log entry.
    /// </summary>
    public object CloneEditObject(object obj)
    {
      if (obj == null)
      {
        return null;
      }

      SignalData signalData = obj as SignalData;
      if (signalData != null)
      {
        if (signalData.Sensor != null)
        {
          return signalData.Sensor.Clone();
        }

        if (signalData.CanSensor != null)
        {
          return signalData.CanSensor.Clone();
        }

        if (signalData.IsAnalogOutChannel)
        {
          return signalData.AnalogOutChannel.Clone();
        }

        if (signalData.IsCanTransmitChannel)
        {
          return signalData.CanTransmitChannel.Clone();
        }

        if (signalData.IsCanTransmitMappingMessage)
        {
          return signalData.CanTransmitMapping.Clone();
        }

        if (signalData.IsEtherCatReceiveChannel)
        {
          return signalData.EtherCatReceiveChannel.Clone();
        }

        if (signalData.IsEtherCatTransmitChannel)
        {
          return signalData.EtherCatTransmitChannel.Clone();
        }

        if (signalData.IsProfinetTransmitChannel)
        {
          return signalData.ProfinetTransmitChannel.Clone();
        }

        if (signalData.IsXcpMemoryMapping)
        {
          return signalData.XcpOnEthernetMemoryMapping.Clone();
        }

        if (signalData.IsPeakChannel)
        {
          return signalData.PeakChannel.Clone();
        }

        if (signalData.IsMathChannel)
        {
          return signalData.MathChannel.Clone();
        }

        if (signalData.IsLimitSwitchChannel)
        {
          return signalData.LimitSwitchChannel.Clone();
        }

        // A digital row is resolved to the side it currently represents, not to the whole pin.
        if (signalData.IsDigitalInChannel)
        {
          return signalData.DigitalIOPin.DigitalIn.Clone();
        }

        if (signalData.IsDigitalOutChannel)
        {
          return signalData.DigitalIOPin.DigitalOut.Clone();
        }
      }
      else
      {
        Sensor sensor = obj as Sensor;
        if (sensor != null)
        {
          return sensor.Clone();
        }

        CanSensor canSensor = obj as CanSensor;
        if (canSensor != null)
        {
          return canSensor.Clone();
        }

        AnalogOutChannel analogOutChannel = obj as AnalogOutChannel;
        if (analogOutChannel != null)
        {
          return analogOutChannel.Clone();
        }

        CanTransmitChannel canTransmitChannel = obj as CanTransmitChannel;
        if (canTransmitChannel != null)
        {
          return canTransmitChannel.Clone();
        }

        CanTransmitMappingMessage canTransmitMappingMessage = obj as CanTransmitMappingMessage;
        if (canTransmitMappingMessage != null)
        {
          return canTransmitMappingMessage.Clone();
        }

        EtherCatReceiveChannel etherCatReceiveChannel = obj as EtherCatReceiveChannel;
        if (etherCatReceiveChannel != null)
        {
          return etherCatReceiveChannel.Clone();
        }

        EtherCatTransmitChannel etherCatTransmitChannel = obj as EtherCatTransmitChannel;
        if (etherCatTransmitChannel != null)
        {
          return etherCatTransmitChannel.Clone();
        }

        ProfinetTransmitChannel profinetTransmitChannel = obj as ProfinetTransmitChannel;
        if (profinetTransmitChannel != null)
        {
          return profinetTransmitChannel.Clone();
        }

        MemoryMap memoryMap = obj as MemoryMap;
        if (memoryMap != null)
        {
          return memoryMap.Clone();
        }

        Peak peak = obj as Peak;
        if (peak != null)
        {
          return peak.Clone();
        }

        Math math = obj as Math;
        if (math != null)
        {
          return math.Clone();
        }

        LimitSwitch limitSwitch = obj as LimitSwitch;
        if (limitSwitch != null)
        {
          return limitSwitch.Clone();
        }

        DigitalIn digitalIn = obj as DigitalIn;
        if (digitalIn != null)
        {
          return digitalIn.Clone();
        }

        DigitalOut digitalOut = obj as DigitalOut;
        if (digitalOut != null)
        {
          return digitalOut.Clone();
        }

        Pin pin = obj as Pin;
        if (pin != null)
        {
          // A pin yields a copy of whichever side its current mode selects.
          return pin.ActiveType == eDigitalIOMode.In ? pin.DigitalIn.Clone() : pin.DigitalOut.Clone();
        }

        // Each call takes and removes the first element. Repeated calls hand out the list's
        // sensors one by one, and an empty list yields null.
        List<object> v = obj as List<object>;
        if (v != null && v.Count > 0)
        {
          // Every element must implement ICloneable, otherwise the cast throws.
          object result = ((ICloneable)v[0]).Clone();
          v.RemoveAt(0);
          return result;
        }
      }

      return null;
    }

    /// <summary>
    /// Method <c>CloneSensorWithTedsIfAvailable</c> is used to copy a sensor object, 
    /// read the binary TEDS data of the channel, if available, and store it in the Tag of the copy.
    /// </summary>
    /// <param name="signalData"></param>
    public object CloneSensorWithTedsIfAvailable(SignalData signalData)
    {
      // The sensor is a clone of the channel's sensor. The TEDS bytes read from the device are put
      // into Tag, where ContainsBinaryTedsData later finds them.
      object sensorObj = CloneEditObject(signalData);

      Sensor sensor = sensorObj as Sensor;

      // TEDS bytes are read only for an analog sensor on a channel that reports TEDS. Other
      // objects come back as plain clones.
      if (sensor != null && signalData.IsTedsAvailable)
      {
        // transfer binary TEDS data instead of creating a new binary TEDS object
        byte[] tedsStream = m_XDevices.ReadTeds(signalData, out var _);
        // A failed or empty read leaves the clone's Tag as it was.
        if (tedsStream != null)
        {
          sensor.Tag = tedsStream;
        }
      }

      return sensorObj;
    }

    /// <summary>
    /// Builds an object from the row's live Peak instance, not from a copy. Null comes back for a
    /// null row, a row without a peak channel, or when creation fails.
    /// </summary>
    public object ClonePeakModes(SignalData signalData)
    {
      if (signalData == null)
      {
        return null;
      }

      if (signalData.IsPeakChannel)
      {
        try
        {
          Peak peak = signalData.PeakChannel;
          // A type named after Peak with the suffix "InternalOnly" is created by reflection. It
          // needs a public instance constructor that takes a Peak. On failure the error is shown
          // and null is returned.
          return Assembly.GetAssembly(typeof(Peak)).CreateInstance(
            typeof(Peak).FullName + "InternalOnly",
            false,
            BindingFlags.Instance | BindingFlags.Public,
            null,
            new object[] { peak },
            null,
            null
          );
        }
        catch (Exception e)
        {
          // A failure shows the exception message in a dialog, not the log, and null is returned
          // below.
          CUtil.ShowMsgBox(e.Message, "Error", eMsgBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      return null;
    }

    /// <summary>
    /// Builds a copy of a sensor that carries another scaling. A Sensor paired with a ScalingType
    /// gives a cloned sensor with a clone of that scaling. When sensorObj is not a Sensor but
    /// scalingObj is a CanSensor, a clone of that CAN sensor is returned.
    /// </summary>
    public object CloneSensorAndReplaceScaling(object sensorObj, object scalingObj)
    {
      Sensor sensor = sensorObj as Sensor;
      CanSensor canSensor = scalingObj as CanSensor;

      if (sensor == null && canSensor == null)
      {
        throw new ArgumentNullException("sensorObj", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "CloneSensorAndReplaceScaling()", "Sensor or CanSensor"));
      }

      // A Sensor paired with a CanSensor is rejected here, so the CAN path is taken only when
      // sensorObj is not a Sensor.
      if (sensor != null && !(scalingObj is ScalingType))
      {
        throw new ArgumentNullException("scalingObj", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "CloneSensorAndReplaceScaling()", "ScalingType"));
      }

      if (sensor != null)
      {
        // The clone is edited, so the caller's sensor keeps its scaling.
        sensor = sensor.Clone() as Sensor;

        // The scaling is cloned so the source scaling stays independent of the new sensor. For a
        // CAN sensor, scalingObj itself is cloned and sensorObj is ignored.
        sensor.ScalingType = (scalingObj as ScalingType)?.Clone() as ScalingType;
        return sensor;
      }

      return canSensor.Clone();
    }

    /// <summary>
    /// Examples of the kind checks: a Sensor and a CanSensor fail the first check, a Sensor and
    /// null fail it as well, and two strings pass the third check and count as equal.
    /// </summary>
    public bool CompareSensors(object sensorObj1, object sensorObj2, bool isIgnoreIds = false)
    {
      Sensor sensor1 = sensorObj1 as Sensor;
      Sensor sensor2 = sensorObj2 as Sensor;
      CanSensor canSensor1 = sensorObj1 as CanSensor;
      CanSensor canSensor2 = sensorObj2 as CanSensor;

      // Two non-null objects of different kinds are unequal. Two objects of neither kind count as
      // equal.
      if ((sensor1 == null) != (sensor2 == null))
      {
        return false;
      }

      if ((canSensor1 == null) != (canSensor2 == null))
      {
        return false;
      }

      if ((sensor1 == null) && (sensor2 == null) && (canSensor1 == null) && (canSensor2 == null))
      {
        return true;
      }

      string xml1 = String.Empty;
      string xml2 = String.Empty;
      // Only sensor1 is tested because the checks above make sure both objects are of the same
      // kind.
      if (sensor1 != null)
      {
        xml1 = sensor1.ConvertToXML();
        xml2 = sensor2.ConvertToXML();
      }
      else
      {
        xml1 = canSensor1.ConvertToXML();
        xml2 = canSensor2.ConvertToXML();
      }

      // With isIgnoreIds set, SensorId and UserDefId are blanked in both XML texts before
      // comparing, so identical sensors from different database entries match. CAN sensors are
      // always compared in full.
      if (isIgnoreIds && sensor1 != null)
      {
        // Each XML text is edited in its own XMLTool2. A missing node leaves that field untouched,
        // and the text is taken out before the tool is disposed.
        using (XMLTool2 tool = new XMLTool2(xml1))
        {
          if (tool.SelectSurroundingNode("//SensorId"))
          {
            tool.SelectedNode.InnerText = string.Empty;
          }

          if (tool.SelectSurroundingNode("//UserDefId"))
          {
            tool.SelectedNode.InnerText = string.Empty;
          }

          // The edited text replaces the original string used for the comparison.
          xml1 = tool.XMLDocument;
        }

        using (XMLTool2 tool = new XMLTool2(xml2))
        {
          if (tool.SelectSurroundingNode("//SensorId"))
          {
            tool.SelectedNode.InnerText = string.Empty;
          }

          if (tool.SelectSurroundingNode("//UserDefId"))
          {
            tool.SelectedNode.InnerText = string.Empty;
          }

          xml2 = tool.XMLDocument;
        }
      }

      // Equality is an exact string match of the XML, so it depends on the serializer producing
      // stable output.
      return xml1.Equals(xml2);
    }

    /// <summary>
    /// Returns what a scaling edit works on: ScalingType for most sensors, the active sensor-type
    /// object for FBG sensors, the CAN sensor itself, or the ScalingType of an analog output or
    /// EtherCAT receive channel. Anything else gives null.
    /// </summary>
    public object GetScalingObject(object sensorObj)
    {
      Sensor sensor = sensorObj as Sensor;
      CanSensor canSensor = sensorObj as CanSensor;
      AnalogOutChannel analogOutChannel = sensorObj as AnalogOutChannel;
      EtherCatReceiveChannel etherCatReceiveChannel = sensorObj as EtherCatReceiveChannel;

      if (sensor != null)
      {
        switch (sensor.SensorType.ActiveType)
        {
          // For FBG optical sensors the active sensor-type object serves as the scaling. All other
          // sensors use ScalingType.
          case eSensorTypes.OpticalFbgIntensity:
          case eSensorTypes.OpticalFbgWavelength:
          case eSensorTypes.OpticalFbgStrain:
          case eSensorTypes.OpticalFbgTemperature:
          case eSensorTypes.OpticalFbgTag:
            return sensor.SensorType.ActiveObject;
          default:
            return sensor.ScalingType;
        }
      }

      if (canSensor != null)
      {
        // A CAN sensor stands for its own scaling; CompareScalings and
        // CloneSensorAndReplaceScaling treat it the same way.
        return canSensor;
      }

      if (analogOutChannel != null)
      {
        return analogOutChannel.ScalingType;
      }

      if (etherCatReceiveChannel != null)
      {
        return etherCatReceiveChannel.ScalingType;
      }

      return null;
    }

    /// <summary>
    /// Works like CompareSensors for ScalingType or CanSensor pairs, without ID blanking. Two
    /// objects of neither kind count as equal, and mixed kinds are unequal.
    /// </summary>
    public bool CompareScalings(object scalingObj1, object scalingObj2)
    {
      ScalingType scaling1 = scalingObj1 as ScalingType;
      ScalingType scaling2 = scalingObj2 as ScalingType;
      CanSensor canSensor1 = scalingObj1 as CanSensor;
      CanSensor canSensor2 = scalingObj2 as CanSensor;

      if ((scaling1 == null) != (scaling2 == null))
      {
        return false;
      }

      if ((canSensor1 == null) != (canSensor2 == null))
      {
        return false;
      }

      if ((scaling1 == null) && (scaling2 == null) && (canSensor1 == null) && (canSensor2 == null))
      {
        return true;
      }

      string xml1 = String.Empty;
      string xml2 = String.Empty;
      if (scaling1 != null)
      {
        xml1 = scaling1.ConvertToXML();
        xml2 = scaling2.ConvertToXML();
      }
      else
      {
        xml1 = canSensor1.ConvertToXML();
        xml2 = canSensor2.ConvertToXML();
      }

      // Exact string equality of the XML, as in CompareSensors.
      return xml1.Equals(xml2);
    }

    /// <summary>
    /// A Math channel is resolved to its MathType. Any other non-null object is returned unchanged.
    /// </summary>
    public object GetFunctionRefFromObject(object obj)
    {
      if (obj == null)
      {
        return null;
      }

      if (obj is Math math)
      {
        return math.MathType;
      }

      return obj;
    }

    /// <summary>
    /// Clones a row's function channel and puts a copy of the given Signal into the function's
    /// signal array at the row's SignalNo, renamed after the row and pointing at the row's signal
    /// reference. For other objects the clone is returned without the new signal.
    /// </summary>
    public object CloneFunctionAndSetSignal(SignalData signalData, object signalObject)
    {
      // Cloned through the owner's Sensor member, so the row's own function stays unchanged until
      // the result is passed to SetFunction.
      object obj = m_XDevices.Sensor.CloneEditObject(signalData);
      Math mathChannel = obj as Math;
      Peak peakChannel = obj as Peak;
      LimitSwitch limitSwitchChannel = obj as LimitSwitch;

      // signalObject must be a Signal. The clone gets this row's signal number and name.
      Signal orgSignal = (signalObject as Signal).Clone() as Signal;

      // Example: for the third signal of a function, SignalNo 2, the copy gets number 2 and is
      // stored at index 2 below.
      orgSignal.Number = signalData.SignalNo;

      string name = signalData.SignalName;
      if (name == clsDevices_Resources.No_name)
      {
        name = string.Empty;
      }
      orgSignal.SignalName = name;

      // ReSharper disable once PossibleNullReferenceException
      CUtil.SetPrivateFieldValue(orgSignal.Output, "mSignalReference", signalData.Signal.Output.SignalReference);

      if (mathChannel != null)
      {
        switch (mathChannel.MathType.ActiveType)
        {
          case eMathTypes.AddAndMultiply:
            // The signal is placed at index SignalNo, so the function's signal array must already
            // have that slot.
            mathChannel.MathType.AddMultiply.Signals[signalData.SignalNo] = orgSignal;
            break;
          case eMathTypes.AngleDifference:
            mathChannel.MathType.AngleDifference.Signals[signalData.SignalNo] = orgSignal;
            break;
          case eMathTypes.Logic:
            mathChannel.MathType.Logic.Signals[signalData.SignalNo] = orgSignal;
            break;
          case eMathTypes.Matrix:
            mathChannel.MathType.Matrix.Signals[signalData.SignalNo] = orgSignal;
            break;
          case eMathTypes.PID:
            mathChannel.MathType.PID.Signals[signalData.SignalNo] = orgSignal;
            break;
          case eMathTypes.RMSValues:
            mathChannel.MathType.RMS.Signals[signalData.SignalNo] = orgSignal;
            break;
          case eMathTypes.RotationalVibration:
            mathChannel.MathType.RotationalVibration.Signals[signalData.SignalNo] = orgSignal;
            break;
          // An unknown math type is logged and reported to the user; the clone is still returned
          // without the new signal.
          default:
            CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Unknown MathType {0}.", mathChannel.MathType.ActiveType);
            CUtil.ShowMsgBox(
              $"Unknown MathType {mathChannel.MathType.ActiveType}.<br/>Please inform SELDAVIK.",
              nameof(CloneFunctionAndSetSignal), eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            break;
        }
      }
      else if (peakChannel != null)
      {
        // Peak and limit switch channels keep their signals in one array, so no type switch is
        // needed.
        peakChannel.Signals[signalData.SignalNo] = orgSignal;
      }
      else if (limitSwitchChannel != null)
      {
        limitSwitchChannel.Signals[signalData.SignalNo] = orgSignal;
      }

      return obj;
    }

    /// <summary>
    /// Uses the same cloning as CloneFunctionAndSetSignal but changes only the Decimals of the
    /// row's signal; e.g. decimals 3 on SignalNo 1 set Signals[1].Decimals to 3. Limit switches are
    /// not handled and come back unchanged.
    /// </summary>
    public object CloneFunctionAndSetDecimals(SignalData signalData, uint decimals)
    {
      object obj = m_XDevices.Sensor.CloneEditObject(signalData);
      Math mathChannel = obj as Math;
      Peak peakChannel = obj as Peak;

      if (mathChannel != null)
      {
        switch (mathChannel.MathType.ActiveType)
        {
          case eMathTypes.AddAndMultiply:
            mathChannel.MathType.AddMultiply.Signals[signalData.SignalNo].Decimals = decimals;
            break;
          case eMathTypes.AngleDifference:
            mathChannel.MathType.AngleDifference.Signals[signalData.SignalNo].Decimals = decimals;
            break;
          case eMathTypes.Logic:
            mathChannel.MathType.Logic.Signals[signalData.SignalNo].Decimals = decimals;
            break;
          case eMathTypes.Matrix:
            mathChannel.MathType.Matrix.Signals[signalData.SignalNo].Decimals = decimals;
            break;
          case eMathTypes.PID:
            mathChannel.MathType.PID.Signals[signalData.SignalNo].Decimals = decimals;
            break;
          case eMathTypes.RMSValues:
            mathChannel.MathType.RMS.Signals[signalData.SignalNo].Decimals = decimals;
            break;
          case eMathTypes.RotationalVibration:
            mathChannel.MathType.RotationalVibration.Signals[signalData.SignalNo].Decimals = decimals;
            break;
          default:
            CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Unknown MathType {0}.", mathChannel.MathType.ActiveType);
            CUtil.ShowMsgBox(
              $"Unknown MathType {mathChannel.MathType.ActiveType}.<br/>Please inform SELDAVIK.",
              nameof(CloneFunctionAndSetDecimals), eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            break;
        }
      }
      else if (peakChannel != null)
      {
        peakChannel.Signals[signalData.SignalNo].Decimals = decimals;
      }

      return obj;
    }

    /// <summary>
    /// Writes a Peak, Math, SignalGenerator or LimitSwitch object to the function channel of a row.
    /// True is returned only when a Math change alters the number of output signals; the internal
    /// signal lists are then rebuilt at the end and rows are not refreshed one by one. During
    /// multiple settings the object is stored in memory and false is returned.
    /// </summary>
    public bool SetFunction(SignalData signalData, object functionObj, int rowNo, SetSignalDataDelegate setter)
    {
      bool needsListTreeAttributeAssignment = false;

      Peak peakChannel = functionObj as Peak;
      Math mathChannel = functionObj as Math;
      SignalGenerator signalGeneratorChannel = functionObj as SignalGenerator;
      LimitSwitch limitSwitchChannel = functionObj as LimitSwitch;

      if (signalData == null)
      {
        throw new ArgumentNullException("signalData",
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetFunction()", "SignalData"));
      }

      // The row must belong to an additional function channel, otherwise it is rejected before any
      // device call.
      if (!signalData.IsAdditionalFunction)
      {
        throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetFunction()", "AdditionalFunction"));
      }

      if (peakChannel == null && mathChannel == null && signalGeneratorChannel == null && limitSwitchChannel == null)
      {
        throw new ArgumentNullException("sensorObj",
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetFunction()",
            "Peak or Math or SignalGenerator or LimitSwitch"));
      }

      CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set function {1:X12}.{2} - {0:HH:mm:ss.FFF}", DateTime.Now,
        signalData.UUID,
        signalData.ChannelNo + 1);

      string tempText = m_XDevices.DoGetStatusText();

      if (!m_XDevices.IsDoMultipleSettings)
      {
        try
        {
          // changes to write
          m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__assigning_23_1, tempText,
            signalData.UUID,
            functionObj.GetType().Name,
            signalData.ChannelNo + 1));

          if (peakChannel != null)
          {
            // Peak, signal generator and limit switch writes never set the rebuild flag, so their
            // rows are always refreshed individually.
            QXSystem.AssignPeak(signalData.UUID, peakChannel);
          }
          else if (mathChannel != null)
          {
            // If the number of output signals changes, the internal signal lists are rebuilt and
            // rows are not refreshed one by one.
            needsListTreeAttributeAssignment =
              !Equals(SignalHelper.GetSignals(mathChannel).Length, SignalHelper.GetSignals(signalData.MathChannel).Length);
            // The signal counts are compared before the write, between the new object and the
            // row's current math channel.
            QXSystem.AssignMath(signalData.UUID, mathChannel);
          }
          else if (signalGeneratorChannel != null)
          {
            QXSystem.AssignSignalGenerator(signalData.UUID, signalGeneratorChannel);
          }
          else if (limitSwitchChannel != null)
          {
            QXSystem.AssignLimitSwitch(signalData.UUID, limitSwitchChannel);
          }
        }
        catch (Exception e)
        {
          m_XDevices.ProcessProblems("SetFunction (assign function)", signalData.UUID, e, true, false);
        }

        try
        {
          m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, tempText,
            signalData.UUID,
            functionObj.GetType().Name,
            signalData.ChannelNo + 1));

          if (peakChannel != null)
          {
            // The read-back replaces the local object, and signalData is updated through XML so
            // its instance is kept.
            peakChannel = QXSystem.ReadPeak(signalData.UUID, signalData.ChannelNo);
            signalData.PeakChannel.ConvertFromXML(peakChannel.ConvertToXML());
            // The list's display format for the row is updated from the read-back values.
            m_XDevices.ListTree.SetDisplayFormatInList(signalData);
          }
          else if (mathChannel != null)
          {
            mathChannel = QXSystem.ReadMath(signalData.UUID, signalData.ChannelNo);
            signalData.MathChannel.ConvertFromXML(mathChannel.ConvertToXML());
            m_XDevices.ListTree.SetDisplayFormatInList(signalData);
          }
          else if (signalGeneratorChannel != null)
          {
            signalGeneratorChannel = QXSystem.ReadSignalGenerator(signalData.UUID, signalData.ChannelNo);
            signalData.SignalGeneratorChannel.ConvertFromXML(signalGeneratorChannel.ConvertToXML());
            m_XDevices.ListTree.SetDisplayFormatInList(signalData);
          }
          else if (limitSwitchChannel != null)
          {            
            limitSwitchChannel = QXSystem.ReadLimitSwitch(signalData.UUID, signalData.ChannelNo);
            signalData.LimitSwitchChannel.ConvertFromXML(limitSwitchChannel.ConvertToXML());
            m_XDevices.ListTree.SetDisplayFormatInList(signalData);
          }
        }
        catch (Exception e)
        {
          m_XDevices.ProcessProblems("SetFunction (read function)", signalData.UUID, e, true, false);
        }

        // Skipped when the signal count changed, because the list rebuild at the end replaces the
        // row refreshes.
        if (setter != null && (needsListTreeAttributeAssignment == false))
        {
          // A function with signals refreshes every row of that function; otherwise only the given
          // row is refreshed.
          if (signalData.Signals != null)
          {
            // Function rows are searched in the function list, not in the active signal list.
            int idx = m_ActiveFunctionalSignalDatas.IndexOf(signalData);
            if (idx >= 0)
            {
              // This maps the function's rows back to row numbers. Example: rowNo 12, SignalNo 2
              // and idx 7 give offset 10 and a start at idx 5, so rows 10, 11, 12 … are refreshed
              // while ChannelNo stays the same.
              int offset = rowNo - signalData.SignalNo;
              idx -= signalData.SignalNo;
              for (int i = idx; i < m_ActiveFunctionalSignalDatas.Count; i++)
              {
                if (m_ActiveFunctionalSignalDatas[i].ChannelNo != signalData.ChannelNo)
                {
                  break;
                }
                setter(offset + (i - idx), m_ActiveFunctionalSignalDatas[i]);
              }
            }
            else
            {
              setter(rowNo, signalData);
            }
          }
          else
          {
            setter(rowNo, signalData);
          }
        }
      }
      else
      {
        // no changes to write
        m_XDevices.CheckAddMultipleSettings(signalData);

        // During multiple settings the function object is stored by reference.
        if (peakChannel != null)
        {
          signalData.PeakChannel = peakChannel;
        }
        else if (mathChannel != null)
        {
          signalData.MathChannel = mathChannel;
        }
        else if (signalGeneratorChannel != null)
        {
          signalData.SignalGeneratorChannel = signalGeneratorChannel;
        }
        else if (limitSwitchChannel != null)
        {
          signalData.LimitSwitchChannel = limitSwitchChannel;
        }
      }

      if (needsListTreeAttributeAssignment)
      {
        // Runs after the read-back, so the rebuilt lists reflect the device's new signal count.
        m_XDevices.ListTree.BuildInternalSignalLists();
      }

      m_XDevices.DoSetStatusText(tempText);

      return needsListTreeAttributeAssignment;
    }

    /// <summary>
    /// Copies the coefficient rows of a matrix math channel into a rectangular array for editing.
    /// Example: two rows of three coefficients give a 2 by 3 array, where result[1,2] is
    /// CoeffRows[1].Coeffs[2].
    /// </summary>
    public double[,] GetMatrix(object functionObj)
    {
      Math mathChannel = functionObj as Math;
      if (mathChannel == null || mathChannel.MathType.ActiveType != eMathTypes.Matrix)
      {
        // An empty 0×0 array stands for "no matrix".
        return new double[0,0];
      }

      Matrix matrix = mathChannel.MathType.Matrix;
      // The column count comes from the first row, so at least one row is required and all rows
      // are taken to have equal length.
      double[,] result = new double[matrix.CoeffRows.Length, matrix.CoeffRows[0].Coeffs.Length];
      for (int i = 0; i < matrix.CoeffRows.Length; i++)
      {
        for (int j = 0; j < matrix.CoeffRows[i].Coeffs.Length; j++)
        {
          result[i, j] = matrix.CoeffRows[i].Coeffs[j];
        }
      }
      return result;
    }

    /// <summary>
    /// Writes edited values back into the coefficient table of the given object in place. The table
    /// keeps its size, nothing is sent to the device, and input that is not a matrix function is
    /// ignored.
    /// </summary>
    public void SetMatrix(object functionObj, double[,] matrix)
    {
      Math mathChannel = functionObj as Math;
      if (mathChannel == null || mathChannel.MathType.ActiveType != eMathTypes.Matrix)
      {
        return;
      }

      Matrix mathMatrix = mathChannel.MathType.Matrix;
      for (int i = 0; i < mathMatrix.CoeffRows.Length; i++)
      {
        for (int j = 0; j < mathMatrix.CoeffRows[i].Coeffs.Length; j++)
        {
          // The given array must be at least as large as the coefficient table. Extra cells are
          // ignored.
          mathMatrix.CoeffRows[i].Coeffs[j] = matrix[i, j];
        }
      }
    }

    /// <summary>
    /// Returns the input object of a dynamic PID. Non-Math objects, other math types and a static
    /// PID give null.
    /// </summary>
    public object GetPidDynamicInput(object functionObj)
    {
      Math mathChannel = functionObj as Math;

      if (mathChannel == null || mathChannel.MathType.ActiveType != eMathTypes.PID)
      {
        return null;
      }

      PID pidChannel = mathChannel.MathType.PID;

      // A static PID has no dynamic input.
      if (pidChannel.Mode.ActiveType == ePidMode.Static)
      {
        return null;
      }
      return pidChannel.Mode.Dynamic.Input;
    }

    /// <summary>
    /// Writes a DigitalIn or DigitalOut setting to a digital I/O row and reads the pin back. There
    /// is no multiple-settings branch, so each call goes straight to the device, and the row is
    /// refreshed whenever a setter is given.
    /// </summary>
    public bool SetDigitalIOPin(SignalData signalData, object pinObj, int rowNo, SetSignalDataDelegate setter)
    {
      bool needsListTreeAttributeAssignment = false;

      DigitalIn digitalIn = pinObj as DigitalIn;
      DigitalOut digigtalOut = pinObj as DigitalOut;

      if (signalData == null)
      {
        throw new ArgumentNullException("signalData",
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetDigitalIOPin()", "SignalData"));
      }

      // Rows that are not digital I/O are rejected before the device is touched.
      if (!signalData.IsDigitalIO)
      {
        throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetDigitalIOPin()", "DigitalIOPin"));
      }

      if (digitalIn == null && digigtalOut == null)
      {
        throw new ArgumentNullException("pinObj",
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetDigitalIOPin()", "DigitalIn or DigitalOut"));
      }

      CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set digital I/O pin {1:X12}.{2} - {0:HH:mm:ss.FFF}", DateTime.Now, 
        signalData.UUID,
        signalData.ChannelNo + 1);

      string tempText = m_XDevices.DoGetStatusText();

        try
        {
          // The pin is cloned and only the side matching the given object is replaced. The other
          // side keeps its device values.
          Pin pin = signalData.DigitalIOPin.Clone() as Pin;

          if (digitalIn != null)
          {
            // Only the in side is replaced; the out side keeps the values from the row's pin.
            pin.DigitalIn.ConvertFromXML(digitalIn.ConvertToXML());
          }
          else
          {
            pin.DigitalOut.ConvertFromXML(digigtalOut.ConvertToXML());
          }

          // changes to write
          m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__assigning_23_1, tempText,
            signalData.UUID,
            pinObj.GetType().Name,
            signalData.ChannelNo + 1));

          // The whole pin is sent, so both the in and the out settings reach the device.
          QXSystem.AssignDigitalIOPin(signalData.UUID, pin);
        }
        catch (Exception e)
        {
          // An assignment error is reported, and the pin is still read back.
          m_XDevices.ProcessProblems("SetDigitalIOPin (assign pin)", signalData.UUID, e, true, false);
        }

        try
        {
          m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, tempText,
            signalData.UUID,
            pinObj.GetType().Name,
            signalData.ChannelNo + 1));

          // The pin is read by channel number, and the result overwrites the row's pin through XML
          // so held references stay valid.
          Pin pin = QXSystem.ReadDigitalIOPin(signalData.UUID, signalData.ChannelNo);
          signalData.DigitalIOPin.ConvertFromXML(pin.ConvertToXML());
        }
        catch (Exception e)
        {
          m_XDevices.ProcessProblems("SetDigitalIOPin (read pin)", signalData.UUID, e, true, false);
        }

        if (setter != null && (needsListTreeAttributeAssignment == false))
        {
          setter(rowNo, signalData);
        }

      m_XDevices.DoSetStatusText(tempText);

      return needsListTreeAttributeAssignment;
    }

    public object CloneSpecialParameterObject(SignalData signalData)
    {
      // Only counter, frequency, crankshaft and PWM types have special parameters. Every other
      // type, and an unknown PWM mode, returns null.
      switch (signalData.Sensor.SensorType.ActiveType)
      {
        case eSensorTypes.Counter:
          return signalData.Sensor.SensorType.Counter.SpecialParameters.Clone();
        case eSensorTypes.Frequency:
          return signalData.Sensor.SensorType.Frequency.SpecialParameters.Clone();
        case eSensorTypes.IndCounter:
          return signalData.Sensor.SensorType.IndCounter.SpecialParameters.Clone();
        case eSensorTypes.IndFrequency:
          return signalData.Sensor.SensorType.IndFrequency.SpecialParameters.Clone();
        case eSensorTypes.IndCrankshaftWheelCounter:
          return signalData.Sensor.SensorType.IndCrankshaftWheelCounter.SpecialParameters.Clone();
        case eSensorTypes.IndCrankshaftWheelFrequency:
          return signalData.Sensor.SensorType.IndCrankshaftWheelFrequency.SpecialParameters.Clone();
        case eSensorTypes.CrankshaftWheelCounter:
          return signalData.Sensor.SensorType.CrankshaftWheelCounter.SpecialParameters.Clone();
        case eSensorTypes.CrankshaftWheelFrequency:
          return signalData.Sensor.SensorType.CrankshaftWheelFrequency.SpecialParameters.Clone();
        case eSensorTypes.PWM:
          // For PWM the mode selects which of three sub objects provides the parameters.
          switch (signalData.Sensor.SensorType.PWM.Mode) {
            case ePWMMode.Pwm:
              return signalData.Sensor.SensorType.PWM.Pwm.SpecialParameters.Clone();
            case ePWMMode.PulseWidth:
              return signalData.Sensor.SensorType.PWM.PulseWidth.SpecialParameters.Clone();
            case ePWMMode.Period:
              return signalData.Sensor.SensorType.PWM.Period.SpecialParameters.Clone();
            default:
              return null;
          }
        default:
          return null;
      }
    }

    /// <summary>
    /// Puts a copy of the edited special parameters into a clone of the channel's sensor and writes
    /// that clone through SetSensor. The expected parameter class depends on the channel's current
    /// sensor type, and a mismatch throws before anything is written.
    /// </summary>
    public void SetSpecialParameters(SignalData signalData, object obj, int rowNo, SetSignalDataDelegate setter)
    {
      if (!signalData.IsAnalogInChannel)
      {
        throw new ArgumentNullException("signalData", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "AnalogInChannel"));
      }

      // Cloned first, so a thrown type mismatch leaves the channel's sensor untouched.
      Sensor sensor = signalData.Sensor.Clone() as Sensor;

      // The switch uses the channel's current sensor type. For types not listed, the sensor is
      // written back unchanged.
      switch (signalData.Sensor.SensorType.ActiveType)
      {
        case eSensorTypes.Counter:
          if (obj == null || !(obj is SpecialCounterParameters))
          {
            throw new ArgumentNullException("obj", 
              string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialCounterParameters"));
          }

          // Each case stores a clone, so the caller's parameter object stays independent of the
          // sensor.
          sensor.SensorType.Counter.SpecialParameters = ((SpecialCounterParameters) obj).Clone() as SpecialCounterParameters;
          break;
        case eSensorTypes.Frequency:
          if (obj == null || !(obj is SpecialFrequencyParameters))
          {
            throw new ArgumentNullException("obj", 
              string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialFrequencyParameters"));
          }

          sensor.SensorType.Frequency.SpecialParameters = ((SpecialFrequencyParameters) obj).Clone() as SpecialFrequencyParameters;
          break;
        case eSensorTypes.IndCounter:
          if (obj == null || !(obj is SpecialIndCounterParameters))
          {
            throw new ArgumentNullException("obj", 
              string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialIndCounterParameters"));
          }

          sensor.SensorType.IndCounter.SpecialParameters = ((SpecialIndCounterParameters) obj).Clone() as SpecialIndCounterParameters;
          break;
        case eSensorTypes.IndFrequency:
          if (obj == null || !(obj is SpecialIndFrequencyParameters))
          {
            throw new ArgumentNullException("obj", 
              string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialIndFrequencyParameters"));
          }

          sensor.SensorType.IndFrequency.SpecialParameters = ((SpecialIndFrequencyParameters) obj).Clone() as SpecialIndFrequencyParameters;
          break;
        case eSensorTypes.IndCrankshaftWheelCounter:
          if (obj == null || !(obj is SpecialIndCrankshaftWheelCounterParameters))
          {
            throw new ArgumentNullException("obj", 
              string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialIndCrankshaftWheelCounterParameters"));
          }

          sensor.SensorType.IndCrankshaftWheelCounter.SpecialParameters = ((SpecialIndCrankshaftWheelCounterParameters) obj).Clone() as SpecialIndCrankshaftWheelCounterParameters;
          break;
        case eSensorTypes.IndCrankshaftWheelFrequency:
          if (obj == null || !(obj is SpecialIndCrankshaftWheelFrequencyParameters))
          {
            throw new ArgumentNullException("obj", 
              string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialIndCrankshaftWheelFrequencyParameters"));
          }

          sensor.SensorType.IndCrankshaftWheelFrequency.SpecialParameters = ((SpecialIndCrankshaftWheelFrequencyParameters) obj).Clone() as SpecialIndCrankshaftWheelFrequencyParameters;
          break;
        case eSensorTypes.CrankshaftWheelCounter:
          // The non-inductive crankshaft types take the inductive parameter classes.
          if (obj == null || !(obj is SpecialIndCrankshaftWheelCounterParameters))
          {
            throw new ArgumentNullException("obj", 
              string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialIndCrankshaftWheelCounterParameters"));
          }

          sensor.SensorType.CrankshaftWheelCounter.SpecialParameters = ((SpecialIndCrankshaftWheelCounterParameters) obj).Clone() as SpecialIndCrankshaftWheelCounterParameters;
          break;
        case eSensorTypes.CrankshaftWheelFrequency:
          if (obj == null || !(obj is SpecialIndCrankshaftWheelFrequencyParameters))
          {
            throw new ArgumentNullException("obj", 
              string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialIndCrankshaftWheelFrequencyParameters"));
          }

          sensor.SensorType.CrankshaftWheelFrequency.SpecialParameters = ((SpecialIndCrankshaftWheelFrequencyParameters) obj).Clone() as SpecialIndCrankshaftWheelFrequencyParameters;
          break;
        case eSensorTypes.PWM:
          // A PWM mode not listed falls through with the sensor unchanged, and that sensor is
          // still written.
          switch (sensor.SensorType.PWM.Mode)
          {
            case ePWMMode.Pwm:
              if (obj == null || !(obj is SpecialPwmParameters))
              {
                throw new ArgumentNullException("obj", 
                  string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialPwmParameters"));
              }

              sensor.SensorType.PWM.Pwm.SpecialParameters = ((SpecialPwmParameters) obj).Clone() as SpecialPwmParameters;
              break;
            case ePWMMode.PulseWidth:
              if (obj == null || !(obj is SpecialPwmParameters))
              {
                throw new ArgumentNullException("obj", 
                  string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialPwmParameters"));
              }

              sensor.SensorType.PWM.PulseWidth.SpecialParameters = ((SpecialPwmParameters) obj).Clone() as SpecialPwmParameters;
              break;
            case ePWMMode.Period:
              if (obj == null || !(obj is SpecialPwmParameters))
              {
                throw new ArgumentNullException("obj", 
                  string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetSpecialParameters()", "SpecialPwmParameters"));
              }

              sensor.SensorType.PWM.Period.SpecialParameters = ((SpecialPwmParameters) obj).Clone() as SpecialPwmParameters;
              break;
          }
          break;
      }

      // isSpecialParameters = true skips the TEDS guard in SetSensor. The channel name is kept.
      SetSensor(signalData, sensor, false, true, rowNo, setter);
    }

    /// <summary>
    /// Returns a copy for editing. A non-analog channel gives null with an Error entry, and a
    /// sensor without drift compensation gives null with a Warning entry.
    /// </summary>
    public object CloneDriftCompensationObject(SignalData signalData)
    {
      if (!signalData.IsAnalogInChannel)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "DriftCompensation object not available for non-analog input channels");
        return null;
      }

      DriftCompensation driftCompensation = GetDriftCompensationFromSensor(signalData.Sensor);
      if (driftCompensation == null)
      {
        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "DriftCompensation object is null");
        return null;
      }
      return driftCompensation.Clone();
    }

    /// <summary>
    /// Applies the edited compensation to a clone of the channel's sensor and writes it with
    /// SetSensor, which skips the TEDS guard and keeps the channel name.
    /// </summary>
    public void SetDriftCompensation(SignalData signalData, object obj, int rowNo, SetSignalDataDelegate setter)
    {
      if (!signalData.IsAnalogInChannel)
      {
        throw new ArgumentNullException("signalData", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetDriftCompensation()", "AnalogInChannel"));
      }

      if (obj == null || !(obj is DriftCompensation))
      {
        throw new ArgumentNullException("obj", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetDriftCompensation()", "DriftCompensation"));
      }

      Sensor sensor = signalData.Sensor.Clone() as Sensor;

      SetDriftCompensationInSensor(sensor, ((DriftCompensation) obj));

      SetSensor(signalData, sensor, false, true, rowNo, setter);
    }

    /// <summary>
    /// True only for analog input rows whose connector offers the IRIG feature, as ConnectorHelper
    /// reports it.
    /// </summary>
    public bool IsIrigSensorCapable(SignalData signalData)
    {
      if (signalData == null)
      {
        return false;
      }

      if (!signalData.IsAnalogInChannel)
      {
        return false;
      }

      return ConnectorHelper.ContainsFeature(signalData, eSensorTypes.Irig);
    }

    public bool IsIrigSensorActive(SignalData signalData)
    {
      if (signalData == null)
      {
        return false;
      }

      // Reads only the row's flag; unlike IsIrigSensorCapable, a non-analog row is not rejected
      // here.
      return signalData.IsIrigSensor;
    }

    /// <summary>
    /// Returns null when the row has no analog input channel.
    /// </summary>
    public object CloneIrigSensor(SignalData signalData)
    {
      if (signalData.AnalogInChannel == null)
      {
        return null;
      }

      Sensor sensor = signalData.AnalogInChannel.Sensor.Clone() as Sensor;

      // A sensor that is not yet IRIG gets a new identity, scaling Off, format B120 when none is
      // set, no TEDS bytes, the SecondsSinceEpoch1601 unit and zero supply. An existing IRIG
      // sensor is returned unchanged.
      if (sensor.SensorType.ActiveType != eSensorTypes.Irig)
      {
        sensor.Identification = new Identification {SensorID = string.Empty, SensorName = clsDevices_Resources.IRIG_time_code};

        sensor.ScalingType.ActiveType = eScalingTypes.Off;

        if (sensor.SensorType.IRIG == null)
        {
          sensor.SensorType.IRIG = new IRIG();
        }
        if (sensor.SensorType.IRIG.Format == eIrigFormat.Invalid)
        {
          sensor.SensorType.IRIG.Format = eIrigFormat.B120;
        }
        sensor.SensorType.ActiveType = eSensorTypes.Irig;

        TedsOptions tedsOptions = sensor.TedsOptions;
        if (tedsOptions != null)
        {
          tedsOptions.BinaryData = null;
        }

        sensor.PhysicalUnit = ePhysicalUnits.SecondsSinceEpoch1601;
        sensor.PhysicalUnitUser = string.Empty;
        sensor.Supply = 0;
      }
      return sensor;
    }

    /// <summary>
    /// Refuses the assignment with a warning when another analog-in connector of the same module
    /// already carries an IRIG sensor. Otherwise the sensor goes to SetSensor, which sets the
    /// channel name and applies the TEDS guard.
    /// </summary>
    public void SetIrigSensor(SignalData signalData, object obj, bool isSetChannelName, int rowNo, SetSignalDataDelegate setter)
    {
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, "SetIrigSensor ({0})", signalData.ChannelPath);

      if (!signalData.IsAnalogInChannel)
      {
        throw new ArgumentNullException("signalData", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetIrigSensor()", "AnalogInChannel"));
      }

      if (obj == null || !(obj is Sensor))
      {
        throw new ArgumentNullException("obj",
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetIrigSensor()", "Sensor"));
      }

      // Only one IRIG sensor may be active per module. The channel's own connector is excluded, so
      // an existing IRIG sensor there can be replaced.
      foreach (Connector connector in signalData.Device.Connectors)
      {
        // Only analog-in connectors are checked, so a connector in another mode never blocks the
        // assignment.
        if (connector.Number != signalData.ConnectorNo && connector.ActiveType == eConnectorTypes.AIn &&
            connector.AnalogInChannel.Sensor.SensorType.ActiveType == eSensorTypes.Irig)
        {
          clsDevices_Resources.Culture = CUtil.English;
          // The HTML line breaks are replaced for the log, and the dialog keeps them.
          CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.There_must_be_only_one_IRIG_sensor_active_per_module.Replace(cBr, "  "));
          clsDevices_Resources.Culture = null;
          CUtil.ShowMsgBox(
            clsDevices_Resources.There_must_be_only_one_IRIG_sensor_active_per_module,
            nameof(IRIG),
            eMsgBoxButtons.OK,
            MessageBoxIcon.Warning);
          return;
        }
      }

      SetSensor(signalData, obj, true, false, rowNo, setter);
    }

    /// <summary>
    /// Recognises only the five FBG types listed, whereas SetSensor checks the "Optical" name
    /// prefix.
    /// </summary>
    public static bool IsOpticalSensor(object sensorObj)
    {
      if (!(sensorObj is Sensor sensor))
      {
        return false;
      }

      switch (sensor.SensorType.ActiveType)
      {
        case eSensorTypes.OpticalFbgWavelength:
        case eSensorTypes.OpticalFbgStrain:
        case eSensorTypes.OpticalFbgTemperature:
        case eSensorTypes.OpticalFbgIntensity:
        case eSensorTypes.OpticalFbgTag:
          return true;
      }

      return false;
    }

    /// <summary>
    /// True for the FBG types that carry a reference wavelength: never for intensity, and for tag
    /// sensors only with a Static wavelength type. The sensor must not be null.
    /// </summary>
    public static bool IsRefWavelengthSensor(Sensor sensor)
    {
      switch (sensor.SensorType.ActiveType)
      {
        case eSensorTypes.OpticalFbgWavelength:
        case eSensorTypes.OpticalFbgStrain:
        case eSensorTypes.OpticalFbgTemperature:
          return true;

        case eSensorTypes.OpticalFbgTag:
          // A tag sensor has a reference wavelength only when its wavelength type is Static.
          if (sensor.SensorType.OpticalWavelength.Type == eWavelengthValueTypes.Static)
          {
            return true;
          }
          break;
      }

      return false;
    }

    public bool IsRefWavelengthWithinDetectionRange(SignalData signalData, object sensorObj)
    {
      // Only MXFS channels and reference-wavelength sensors are checked. Everything else passes.
      if (!signalData.IsMXFS)
      {
        return true;
      }

      if (sensorObj is TestSignal)
      {
        return true;
      }

      // Any object other than a TestSignal must be a Sensor here, or the cast throws
      // InvalidCastException.
      Sensor sensor = (Sensor) sensorObj;

      if (!IsRefWavelengthSensor(sensor))
      {
        return true;
      }

      // A missing reference wavelength counts as 0, which falls outside any positive detection
      // range.
      double refWavelength = sensor.RefWavelength ?? 0;

      // Example: a band of 1530 to 1560 with a reference of 1550 passes, 1565 fails, and a missing
      // reference, taken as 0, fails.
      double lower = signalData.FiberChannel.DetectionRange.WavelengthLow;
      double upper = signalData.FiberChannel.DetectionRange.WavelengthHigh;

      // Both bounds are inclusive, the same as in FindDetectionRange.
      return (refWavelength >= lower && refWavelength <= upper);
    }

    /// <summary>
    /// Builds the HTML message shown when the range check fails: the range error, a blank line,
    /// then either the name of a channel whose band fits or a note that none does. sensorObj must
    /// be a Sensor.
    /// </summary>
    public string ComposeRefWavelengthNotWithinDetectionRangeError(SignalData signalData, object sensorObj)
    {
      Sensor sensor = (Sensor) sensorObj;

      double refWavelength = sensor.RefWavelength ?? 0;
      double lower = signalData.FiberChannel.DetectionRange.WavelengthLow;
      double upper = signalData.FiberChannel.DetectionRange.WavelengthHigh;

      // The format gets the sensor name, the wavelength and both band limits in that order.
      string msg = string.Format(
          clsDevices_Resources.Invalid_reference_wavelength_of_the_sensor_0, sensor.Identification.SensorName,
          refWavelength, lower, upper);

      msg += "<br/><br/>";

      if (FindDetectionRange(signalData, refWavelength, out string foundRangeName))
      {
        msg += string.Format(clsDevices_Resources.Note_A_fitting_channel_for_this_sensor_would_be_0, foundRangeName);
      }
      else
      {
        msg += clsDevices_Resources.Note_There_is_no_channel_with_a_fitting_band_on_this_connector;
      }

      return msg;
    }

    /// <summary>
    /// Uses the same filters as IsRefWavelengthWithinDetectionRange, then compares the new
    /// reference wavelength with that of the fiber channel's current sensor. Example: 1550.0
    /// against 1550.0 passes, 1550.0 against 1550.1 fails.
    /// </summary>
    public bool IsRefWavelengthSame(SignalData signalData, object sensorObj)
    {
      if (!signalData.IsMXFS)
      {
        return true;
      }

      if (sensorObj is TestSignal)
      {
        return true;
      }

      Sensor sensor = (Sensor) sensorObj;

      if (!IsRefWavelengthSensor(sensor))
      {
        return true;
      }

      double refWavelengthNew = sensor.RefWavelength ?? 0;

      double refWaveLengthCurrent = signalData.FiberChannel.Sensor.RefWavelength ?? 0;

      // The wavelengths are compared exactly as doubles, and a missing value counts as 0 on both
      // sides.
      return (refWavelengthNew == refWaveLengthCurrent);
    }

    /// <summary>
    /// Message for a failed IsRefWavelengthSame, with the new value first and the current value
    /// second.
    /// </summary>
    public string ComposeRefWavelengthNotSameError(SignalData signalData, object sensorObj)
    {
      Sensor sensor = (Sensor) sensorObj;

      double refWavelengthNew = sensor.RefWavelength ?? 0;

      double refWaveLengthCurrent = signalData.FiberChannel.Sensor.RefWavelength ?? 0;

      return string.Format(
        clsDevices_Resources.The_given_reference_wavelength_of_the_sensor_0_differs_from_the_currently_set_value,
        sensor.Identification.SensorName, refWavelengthNew, refWaveLengthCurrent);
    }

    public double[] GetSensorRange(SignalData signalData)
    {
      if (signalData == null)
      {
        throw new ArgumentNullException("signalData", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetSensorRange()", "SignalData"));
      }

      return new double[2];
    }

    /// <summary>
    /// The analog sensor's ID wins over the CAN sensor's, and a row with neither gives an empty
    /// string.
    /// </summary>
    public string GetSensorId(SignalData signalData)
    {
      if (signalData == null)
      {
        throw new ArgumentNullException("signalData", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetSensorId()", "SignalData"));
      }

      string result = string.Empty;

      if (signalData.Sensor != null)
      {
        return GetSensorId(signalData.Sensor);
      }

      if (signalData.CanSensor != null)
      {
        return GetSensorId(signalData.CanSensor);
      }

      return result;
    }

    /// <summary>
    /// A Sensor yields its SensorID, or an empty string when that is empty. A CanSensor yields its
    /// Identifier as text. Any other object throws.
    /// </summary>
    public string GetSensorId(object sensorObj)
    {
      Sensor sensor = sensorObj as Sensor;
      CanSensor canSensor = sensorObj as CanSensor;

      if (sensor == null && canSensor == null)
      {
        if (sensor == null)
        {
          throw new ArgumentNullException("sensorObj", 
            string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetSensorId()", "Sensor"));
        }
        throw new ArgumentNullException("sensorObj", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetSensorId()", "CanSensor"));
      }

      string result = string.Empty;

      if (sensor != null)
      {
        if (!string.IsNullOrEmpty(sensor.Identification.SensorID))
        {
          result = sensor.Identification.SensorID;
        }
      }
      else if (canSensor != null)
      {
        // For a CAN sensor the ToString text of its Identifier serves as the ID.
        result = canSensor.Identifier.ToString();
      }
      return result;
    }

    /// <summary>
    /// Like GetSensorId, but an empty sensor name gives null rather than an empty string, and a CAN
    /// sensor gives its signal name.
    /// </summary>
    public string GetSensorName(object sensorObj)
    {
      Sensor sensor = sensorObj as Sensor;
      CanSensor canSensor = sensorObj as CanSensor;

      if (sensor == null && canSensor == null)
      {
        if (sensor == null)
        {
          throw new ArgumentNullException("sensorObj", 
            string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetSensorName()", "Sensor"));
        }
        throw new ArgumentNullException("sensorObj", 
          string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetSensorName()", "CanSensor"));
      }

      string result = null;
      if (sensor != null)
      {
        if (!string.IsNullOrEmpty(sensor.Identification.SensorName))
        {
          result = sensor.Identification.SensorName;
        }
      }
      else if (canSensor != null)
      {
        result = canSensor.SignalName;
      }
      return result;
    }

    public bool IsCanSensor(object sensorObj)
    {
      return sensorObj is CanSensor;
    }

    /// <summary>
    /// Places a list of CAN sensors on the CAN-in channels of a bus connector from channel 0 upward
    /// and switches off the rest of the bus: the remaining CAN-in channels, all CAN-out channels,
    /// and all transmit channels or mapping messages. Each group is assigned and read back in turn.
    /// False means a read failed, or ProcessProblems asked to abort after an assignment error;
    /// groups handled before that point stay written.
    /// </summary>
    public bool SetCanSensorsFrom0AndDisableTheRest(SignalData signalData, IList<object> canSensorObjects, bool isSetChannelName)
    {
      CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "Assign CAN sensors for ECU (CCP / XCP) and disable the rest.");

      // signalData is dereferenced before the null check below, so a null argument fails at this
      // line.
      AdditionalCanBus canBus = signalData.CanBus as AdditionalCanBus;

      if (signalData == null)
      {
        throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanSensorsFrom0AndDisableTheRest()", "SignalData"));
      }
      
      if (canBus == null)
      {
        throw new ArgumentNullException("canMessages", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanSensorsFrom0AndDisableTheRest()", "AdditionalCanBus"));
      }

      if (canSensorObjects == null)
      {
        throw new ArgumentNullException("canMessages", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanSensorsFrom0AndDisableTheRest()", "canSensorObjects"));
      }

      CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "Assign & Read CanInChannels");

      // The bus's own array is used, not a clone, so the edits below change the row's bus at once.
      // A successful read-back then replaces its elements with the device state.
      CanInChannel[] canInChannels = canBus.CanInChannels;
      // The sensors are placed from channel 0 and the remaining channels are switched off.
      // Example: 8 channels and 3 sensors give channels 0–2 on and 3–7 off. Extra sensors beyond
      // the channel count are dropped.
      int minCount = System.Math.Min(canInChannels.Length, canSensorObjects.Count);
      for (int i = 0; i < minCount; i++)
      {
        CanInChannel canInChannel = canInChannels[i];
        CanSensor canSensor = canSensorObjects[i] as CanSensor;

        canInChannel.Active = eActive.On;
        // Every entry must be a CanSensor. The channel's existing sensor instance is overwritten
        // through XML.
        canInChannel.CanSensor.ConvertFromXML(canSensor.ConvertToXML());
        if (isSetChannelName)
        {
          canInChannel.ChannelName = canSensor.SignalName;
        }
      }

      for (int i = minCount; i < canInChannels.Length; i++)
      {
        canInChannels[i].Active = eActive.Off;
      }

      try
      {
        // All CAN-in channels of the connector are sent in one call.
        QXSystem.AssignCanInChannels(signalData.UUID, signalData.ConnectorNo, canInChannels);
      }
      catch (Exception e)
      {
        // An assignment error aborts only when ProcessProblems returns true, otherwise the
        // read-back still runs. A read error always aborts.
        if (m_XDevices.ProcessProblems("SetCanSensorsFrom0AndDisableTheRest (assign a)", signalData.UUID, e, true, false))
        {
          return false;
        }
      }

      try
      {
        // The read-back is copied into the bus's own arrays so existing references see the device
        // state.
        QXSystem.ReadCanInChannels(signalData.UUID, signalData.ConnectorNo).CopyTo(canInChannels, 0);
      }
      catch (Exception e)
      {
        m_XDevices.ProcessProblems("SetCanSensorsFrom0AndDisableTheRest (read a)", signalData.UUID, e, true, false);
        return false;
      }

      CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "Disable (Assign & Read) CanOutChannels");

      CanOutChannel[] canOutChannels = canBus.CanOutChannels;
      // Every CAN-out channel is switched off, whatever its state.
      for (int i = 0; i < canOutChannels.Length; i++)
      {
        canOutChannels[i].Active = eActive.Off;
      }

      try
      {
        QXSystem.AssignCanOutChannels(signalData.UUID, signalData.ConnectorNo, canOutChannels);
      }
      catch (Exception e)
      {
        if (m_XDevices.ProcessProblems("SetCanSensorsFrom0AndDisableTheRest (assign b)", signalData.UUID, e, true, false))
        {
          return false;
        }
      }

      try
      {
        QXSystem.ReadCanOutChannels(signalData.UUID, signalData.ConnectorNo).CopyTo(canOutChannels, 0);
      }
      catch (Exception e)
      {
        m_XDevices.ProcessProblems("SetCanSensorsFrom0AndDisableTheRest (read b)", signalData.UUID, e, true, false);
        return false;
      }

      // The bus uses either plain transmit channels or transmit mappings, and only one of them is
      // disabled.
      if (canBus.CanTransmitMappings == null)
      {
        CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "Disable (Assign & Read) CanTransmitChannels");
        CanTransmitChannel[] canTransmitChannels = canBus.CanTransmitChannels;
        for (int i = 0; i < canTransmitChannels.Length; i++)
        {
          canTransmitChannels[i].Active = eActive.Off;
        }

        try
        {
          QXSystem.AssignCanTransmitChannels(signalData.UUID, signalData.ConnectorNo, canTransmitChannels);
        }
        catch (Exception e)
        {
          if (m_XDevices.ProcessProblems("SetCanSensorsFrom0AndDisableTheRest (assign c)", signalData.UUID, e, true, false))
          {
            return false;
          }
        }

        try
        {
          QXSystem.ReadCanTransmitChannels(signalData.UUID, signalData.ConnectorNo).CopyTo(canTransmitChannels, 0);
        }
        catch (Exception e)
        {
          m_XDevices.ProcessProblems("SetCanSensorsFrom0AndDisableTheRest (read c)", signalData.UUID, e, true, false);
          return false;
        }
      }
      else
      {
        CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "Disable (Assign & Read) CanTransmitMappings");
        CanTransmitMappings canTransmitMappings = canBus.CanTransmitMappings;
        // Only the message entries are switched off; the sources are left as they are.
        Array.ForEach(canTransmitMappings.Messages, message => message.Active = eActive.Off);

        try
        {
          QXSystem.AssignCanTransmitMappings(signalData.UUID, signalData.ConnectorNo, canTransmitMappings);
        }
        catch (Exception e)
        {
          if (m_XDevices.ProcessProblems("SetCanSensorsFrom0AndDisableTheRest (assign d)", signalData.UUID, e, true, false))
          {
            return false;
          }
        }

        try
        {
          CanTransmitMappings tmp = QXSystem.ReadCanTransmitMappings(signalData.UUID, signalData.ConnectorNo);
          // The mappings are one object rather than an array, so the read-back is copied in
          // through XML.
          canTransmitMappings.ConvertFromXML(tmp.ConvertToXML());
        }
        catch (Exception e)
        {
          m_XDevices.ProcessProblems("SetCanSensorsFrom0AndDisableTheRest (read d)", signalData.UUID, e, true, false);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns the object to assign when a sensor is dropped on an analog channel. A fitting piezo
    /// request on an IsMX590 channel becomes a copy of the channel's internal sensor carrying the
    /// dropped sensor's identification. Anything else is returned unchanged.
    /// </summary>
    public object HandleMX590Sensor(SignalData signalData, object sensorObj)
    {
      if (!signalData.IsAnalogInChannel)
      {
        return sensorObj;
      }

      if (!(sensorObj is Sensor sensor))
      {
        return sensorObj;
      }

      if (!IsFittingMX590Sensor(signalData, sensor))
      {
        return sensorObj;
      }

      // A fitting MX590 sensor keeps the channel's internal sensor settings and takes over only
      // the identification of the dropped sensor.
      Sensor newSensor = signalData.Sensor.Clone() as Sensor;
      newSensor.Identification = sensor.Identification;
      return newSensor;
    }

    /// <summary>
    /// True only for a Math object whose active type is PID in Dynamic mode; GetPidDynamicInput
    /// returns an input in the same case.
    /// </summary>
    public bool IsPidDynamic(object mathObj)
    {
      if (!(mathObj is Math math))
      {
        return false;
      }
      if (math.MathType.ActiveType != eMathTypes.PID)
      {
        return false;
      }
      return math.MathType.PID.Mode.ActiveType == ePidMode.Dynamic;
    }

    /// <summary>
    /// Removes inactive messages after the first from a transmit mapping, in place. Example:
    /// messages [off, on, off, on] become [off, on, on].
    /// </summary>
    public void RemoveInactiveSecondaryCanTransmitMessages(object obj)
    {
      CanTransmitMappings canTransmitMappings = obj as CanTransmitMappings;
      if (canTransmitMappings == null)
      {
        return;
      }

      // messages

      List<CanTransmitMappingMessage> list = new List<CanTransmitMappingMessage>(canTransmitMappings.Messages);
      // The loop runs down to index 1, so the first message is always kept, even when inactive.
      for (int j = list.Count - 1; j >= 1; j--)
      {
        if (list[j].Active != eActive.On)
        {
          list.RemoveAt(j);
        }
      }

      // The array is replaced only when something was removed.
      if (canTransmitMappings.Messages.Length != list.Count)
      {
        canTransmitMappings.Messages = list.ToArray();
      }
    }

    /// <summary>
    /// Trims the mapping sources the same way; e.g. [on, off, off] becomes [on].
    /// </summary>
    public void RemoveInactiveSecondaryCanTransmitSignals(object obj)
    {
      CanTransmitMappings canTransmitMappings = obj as CanTransmitMappings;
      if (canTransmitMappings == null)
      {
        return;
      }

      // signals

      List<CanTransmitMappingSource> list = new List<CanTransmitMappingSource>(canTransmitMappings.Sources);
      // As with messages, the first source is always kept.
      for (int j = list.Count - 1; j >= 1; j--)
      {
        if (list[j].Active != eActive.On)
        {
          list.RemoveAt(j);
        }
      }

      if (canTransmitMappings.Sources.Length != list.Count)
      {
        canTransmitMappings.Sources = list.ToArray();
      }
    }

    /// <summary>
    /// True when the sensor's Tag holds TEDS bytes, as set by CloneSensorWithTedsIfAvailable. Any
    /// other object or Tag type gives false.
    /// </summary>
    public bool ContainsBinaryTedsData(object sensorObj)
    {
      return (sensorObj as Sensor)?.Tag is byte[];
    }
    #endregion
  }
}
