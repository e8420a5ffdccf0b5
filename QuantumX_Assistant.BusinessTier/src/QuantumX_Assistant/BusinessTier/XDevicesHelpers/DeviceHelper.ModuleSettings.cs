/*
 * Keeps the cached per-module Device objects in m_DeviceList in step with the hardware and answers
 * queries about them: reloading modules, resetting factory defaults, sample-rate domain and
 * speed-mode, fieldbus mode, overload detection, module names and error status. Every setter
 * follows the same pattern: it checks the cache, skips the write when the requested value is
 * already in place, assigns through QXSystem, then reads the value back so the cache reflects what
 * the module actually accepted. Assignment and read-back sit in separate try blocks that pass
 * failures to m_XDevices.ProcessProblems. Getters return clones, or fall back to defaults when a
 * uuid is not in the cache. After bulk rereads, the signal lists of ListTree are rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Instrumentation;
using DevComponents.Tree;
using SELDAVIK.AddinLibrary;
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Properties;
using DevComponents.DotNetBar.Rendering;

// ReSharper disable once CheckNamespace

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
  // This class is the helper class of the XDevices class for the Device specific functions
  public partial class DeviceHelper
  {
    /// <summary>
    /// Rereads the full configuration of each listed module that is already in the cache; uuids
    /// that are not in the cache are skipped silently. The signal lists are rebuilt once after the
    /// whole loop rather than once per module, and the status text is then restored.
    /// </summary>
    public void ReloadModuleSettings(IList<ulong> uuids)
    {
      // The current status text is kept so each progress message can be built on top of it and the
      // original restored at the end.
      string oldStatusText = m_XDevices.DoGetStatusText();
      foreach (ulong uuid in uuids)
      {
        if (m_DeviceList.ContainsKey(uuid))
        {
          try
          {
            // The log resource is switched to English only for the log entry and reset to null
            // afterwards, so the status-bar message below uses the UI culture.
            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0,
              clsDevices_Resources._0__reading_device_1,
              clsDevices_Resources.Reload_module_settings, uuid);
            clsDevices_Resources.Culture = null;
            m_XDevices.DoSetStatusText(string.Format(
              clsDevices_Resources._0__reading_device_1,
              oldStatusText, uuid));
            // Replaces the cached Device object outright, so any reference held elsewhere to the
            // previous object no longer reflects this module.
            m_DeviceList[uuid] = QXSystem.ReadDevice(uuid);
          }
          catch (Exception ex)
          {
            m_XDevices.ProcessProblems(
              clsDevices_Resources.Reload_module_settings,
              uuid, ex, true);
          }
          // Notifications are re-subscribed after the read attempt even when the read failed and
          // left the old Device object in the cache.
          if (IsWithNotifications(uuid))
          {
            ReSubscribeNotifications(uuid);
          }
        }
      }

      m_XDevices.ListTree.BuildInternalSignalLists();

      m_XDevices.DoSetStatusText(oldStatusText);
    }
    
    // reassign device-specific settings to default
    public void AssignDeviceDefaults(ulong uuid)
    {
      // Only modules already in the cache are reset; unknown uuids return without touching the
      // hardware or the status text.
      if (!m_DeviceList.ContainsKey(uuid))
      {
        return;
      }
      string oldStatusText;
      try
      {
        QXSystem.AssignDeviceDefaults(uuid);
      }
      catch (Exception ex)
      {
        m_XDevices.ProcessProblems(clsDevices_Resources.Factory_settings, uuid, ex, true);
      }
      oldStatusText = m_XDevices.DoGetStatusText();
      // The read-back has its own try block, so it is attempted even after a failed assignment,
      // provided ProcessProblems returns; its error context is tagged " (read)" to tell the two
      // failures apart.
      try
      {
        clsDevices_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Verbose, 0,
          clsDevices_Resources._0__reading_device_1,
          clsDevices_Resources.Factory_settings, uuid);
        clsDevices_Resources.Culture = null;
        m_XDevices.DoSetStatusText(string.Format(
          clsDevices_Resources._0__reading_device_1,
          oldStatusText, uuid));
        m_DeviceList[uuid] = QXSystem.ReadDevice(uuid);
      }
      catch (Exception ex)
      {
        m_XDevices.ProcessProblems(
          clsDevices_Resources.Factory_settings + " (read)", 
          uuid, ex, true);
      }

      m_XDevices.ListTree.BuildInternalSignalLists();

      m_XDevices.DoSetStatusText(oldStatusText);
    }

    /// <summary>
    /// Returns the device object for a given uuid or null, if device doesn't exist.
    /// </summary>
    /// <param name="uuid">the module's uuid.</param>
    /// <returns>the module's current configuration represented by <see cref="Device"/> or null.</returns>
    public object GetConnectedDeviceObject(ulong uuid)
    {
      Device dev; // Device for an existing uuid
      m_DeviceList.TryGetValue(uuid, out dev);
      return dev;
    }

    /// <summary>
    /// Returns the device object for a given IP address or null, if no device exists with this IP address.
    /// </summary>
    /// <param name="ipAddress">an IP address.</param>
    /// <returns>the device object with the given IP address or null.</returns>
    public object GetConnectedDeviceObject(string ipAddress)
    {
      if (String.IsNullOrEmpty(ipAddress))
      {
        return null;
      }
      // Searches a snapshot of the cached devices and returns the first match, or null when none
      // matches.
      List<Device> devices = new List<Device>(m_DeviceList.Values);
      return devices.Find(dev =>
      {
        // A device matches on its front-side address only when it has its own front-side adapter
        // setting. Otherwise, or when the front side does not match, the backplane-side address
        // decides. In both cases only a static address counts: a side configured for DHCP never
        // matches, whatever address it reports.
        NetworkData nwd = new NetworkData(dev.UUID, dev.Communication.Network);
        if (nwd.HasSpecificAdapter(eAdapterPosition.FrontSide))
        { // only if client side has an own network setting and uses it...
          if (!nwd.GetIsDhcp(eAdapterPosition.FrontSide) 
            && nwd.GetIpAddress(eAdapterPosition.FrontSide)
            .Equals(ipAddress))
          {
            return true; // found connection
          }
        }
        return !nwd.GetIsDhcp(eAdapterPosition.BackplaneSide) 
          && nwd.GetIpAddress(eAdapterPosition.BackplaneSide)
          .Equals(ipAddress); // found connection?
      });
    }

    /// <summary>
    /// Unlike most methods here, this indexes the cache directly, so the uuid must already be
    /// present. The peak functions are replaced on the cached Device object in place.
    /// </summary>
    public void RereadPeakFunctions(ulong uuid)
    {
      Device dev = m_DeviceList[uuid];
      dev.AdditionalFunctions.PeakFunctions
        = QXSystem.ReadPeakFunctions(uuid);
    }

    /// <summary>
    /// uuid 0 returns a new default object rather than looking anything up. For other uuids a clone
    /// is returned, so callers can edit it without changing the cache; an unknown uuid or a module
    /// without a domain gives null.
    /// </summary>
    public object GetSampleRateDomain(ulong uuid)
    {
      if (uuid == 0)
      { // return Sample rate domain object of current system
        return new SampleRateDomain();
      }
      Device dev;
      m_DeviceList.TryGetValue(uuid, out dev);
      return dev?.System.SampleRateDomain?.Clone();
    }

    /// <summary>
    /// Sets the sample-rate domain.
    /// </summary>
    /// <param name="uuid">module's UUID</param>
    /// <param name="sampleRateDomainObject">sample-rate domain object.</param>
    /// <returns><c>true</c>, if sample-rate domain was set.</returns>
    /// <exception cref="System.ArgumentNullException">
    /// when parameter <paramref name="sampleRateDomainObject"/> is null or not of <see cref="SampleRateDomain"/>.
    /// </exception>
    public bool SetSampleRateDomain(ulong uuid, object sampleRateDomainObject)
    {
      Device dev;
      if (!m_DeviceList.TryGetValue(uuid, out dev))
      {
        return false;
      }
      // The pattern test rejects both null and objects of any other type, and both cases surface
      // as ArgumentNullException.
      if (!(sampleRateDomainObject is SampleRateDomain sampleRateDomain))
      {
        throw new ArgumentNullException(
          nameof(sampleRateDomainObject),
          string.Format(clsDevices_Resources
            ._0__Parameter_is_either_null_or_not_of_type_1,
            "SetSampleRateDomain()", nameof(SampleRateDomain)));
      }

      SampleRateDomain sampleRateDomainAs;
      if ((sampleRateDomainAs = dev.System.SampleRateDomain) == null) 
        return false; // Exception when using ctrl+z instead of ok
      if (!dev.ContainsFeature(0, sampleRateDomain.Request))
      {
        return false; // Exception when reproducing a measurement
      }
      if (sampleRateDomain.Request == sampleRateDomainAs.Request)
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0,
          "Sample-rate domain request for module {0:X12} already assigned.", uuid);
        return false; // no change needed
      }
      CUtil.WriteLog(CUtil.eTraceType.Info, 0,
        "Setting sample-rate domain for module {0:X12}.", uuid);
      try
      {
        QXSystem.AssignSampleRateDomain(uuid,
          sampleRateDomain);
      }
      catch (Exception ex)
      {
        m_XDevices.ProcessProblems("SetSampleRateDomain(assign)",
          uuid, ex, true);
      }
      try
      {
        // The read-back is copied into the existing cached object through an XML round trip
        // instead of replacing it, so references to dev.System.SampleRateDomain held elsewhere
        // stay current.
        sampleRateDomainAs.ConvertFromXML(
          QXSystem.ReadSampleRateDomain(uuid)
            .ConvertToXML());
      }
      catch (Exception ex)
      {
        m_XDevices.ProcessProblems("SetSampleRateDomain(read)",
          uuid, ex, true);
      }
      return true;
    }

    /// <summary>
    /// A uuid that is not in the cache counts as "set" (true); only known modules are passed to the
    /// object-based check.
    /// </summary>
    public bool IsSampleRateDomainRequestSet(ulong uuid)
    {
      return
        !m_DeviceList.TryGetValue(uuid, out Device dev) 
        || IsSampleRateDomainRequestSet(
          dev.System.SampleRateDomain);
    }

    /// <summary>
    /// Anything that is not a SampleRateDomain is passed on as null to the typed overload.
    /// </summary>
    public bool IsSampleRateDomainRequestSet(object sampleRateDomainObj)
    {
      return IsSampleRateDomainRequestSet(
        sampleRateDomainObj as SampleRateDomain);
    }

    /// <summary>
    /// Compares either the requested or the current domain of every cached device. A module with no
    /// domain counts as the enum's default value, because of GetValueOrDefault. An empty cache
    /// returns true.
    /// </summary>
    public bool AreAllSampleRateDomainsEqual(bool isUseRequest = false)
    {
      // The cast -2 marks that no device has been seen yet. Example: three devices reporting A, A,
      // B set the marker to A at the first, pass the second, and return false at the third.
      eSampleRateDomain sampleRateDomain = (eSampleRateDomain)(-2);
      foreach (Device dev in m_DeviceList.Values)
      {
        eSampleRateDomain srdCurrent = (isUseRequest 
          ? dev.System.SampleRateDomain?.Request 
          : dev.System.SampleRateDomain?.CurrentState).GetValueOrDefault();
        if (sampleRateDomain == (eSampleRateDomain)(-2))
        {
          sampleRateDomain = srdCurrent;
        }
        else if (sampleRateDomain != srdCurrent)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Gets sample rate domain state as English readable text.
    /// </summary>
    /// <param name="uuid">module's UUID</param>
    /// <returns>sample rate domain state in English.</returns>
    public string GetSampleRateDomainStateEN(ulong uuid)
    {
      string sampleRateDomainState = string.Empty;
      if (m_DeviceList.TryGetValue(uuid, out Device dev))
      {
        SampleRateDomain sampleRateDomain
          = dev.System.SampleRateDomain;
        if (sampleRateDomain != null)
        {
          // SetUICulture returns the previous culture, which is restored right after the text
          // lookup so the English switch does not leak into the rest of the UI.
          var ci = CUtil.SetUICulture(CUtil.English);
          sampleRateDomainState =
            CUtil.GetLocalizedEnumText(sampleRateDomain.CurrentState);
          CUtil.SetUICulture(ci);
        }
      }
      return sampleRateDomainState;
    }

    /// <summary>
    /// Determines whether the module in general works in extended sample rate mode.
    /// </summary>
    /// <param name="uuid">module's UUID.</param>
    /// <returns><c>true</c>, if module works in extended rate mode.</returns>
    public bool IsExtendedSampleRate(ulong uuid)
    {
      if (!m_DeviceList.TryGetValue(uuid, out Device dev))
      {
        return false;
      }

      if (dev.Connectors == null)
      {
        return false;
      }

      foreach (Connector conn in dev.Connectors)
      {
        if (conn.ActiveType == eConnectorTypes.AnalogIn)
        {
          return conn.AnalogInChannel.SpeedMode 
            != eSpeedMode.NormalSpeed;
        }
      }
      return false;
    }

    /// <summary>
    /// Same pattern as GetSampleRateDomain: uuid 0 gives a new default object; otherwise a clone of
    /// the cached speed-mode, or null.
    /// </summary>
    public object GetSampleRateSpeedMode(ulong uuid)
    {
      if (uuid == 0)
      { // return Sample rate speed-mode object of current system
        return new SampleRateSpeedMode();
      }
      Device dev;
      m_DeviceList.TryGetValue(uuid, out dev);
      return dev?.System.SampleRateSpeedMode?.Clone();
    }

    /// <summary>
    /// Sets the sample-rate speed-mode.
    /// </summary>
    /// <param name="uuid">module's UUID</param>
    /// <param name="sampleRateSpeedModeObject">sample-rate speed-mode object.</param>
    /// <exception cref="System.ArgumentNullException">
    /// when parameter <paramref name="sampleRateSpeedModeObject"/> is null or not of <see cref="SampleRateSpeedMode"/>.
    /// </exception>
    public void SetSampleRateSpeedMode(ulong uuid, 
      object sampleRateSpeedModeObject)
    {
      if (!m_DeviceList.TryGetValue(uuid, out Device dev))
      {
        return;
      }
      if (!(sampleRateSpeedModeObject is SampleRateSpeedMode 
        sampleRateSpeedMode))
      {
        throw new ArgumentNullException(
          nameof(sampleRateSpeedModeObject),
          string.Format(clsDevices_Resources
            ._0__Parameter_is_either_null_or_not_of_type_1,
            "SetSampleRateSpeedMode()", nameof(SampleRateSpeedMode)));
      }
      bool isSampleRateSpeedModeExists
        = dev.System.SampleRateSpeedMode != null;
      if (isSampleRateSpeedModeExists 
        && sampleRateSpeedMode.Request
        == dev.System.SampleRateSpeedMode.Request)
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0,
          "Sample-rate speed-mode request for module {0:X12} already assigned.", 
          uuid);
        return; // no change needed
      }
      CUtil.WriteLog(CUtil.eTraceType.Info, 0,
        "Setting sample-rate speed-mode for module {0:X12}.", uuid);
      try
      {
        QXSystem.AssignSampleRateSpeedMode(uuid,
          sampleRateSpeedMode);
      }
      catch (Exception ex)
      {
        m_XDevices.ProcessProblems("SetSampleRateSpeedMode(assign)",
          uuid, ex, true);
      }
      try
      {
        // The read-back keeps the cached object when one exists, updating it through XML.
        // Otherwise it stores a clone as a new object on the device.
        if (isSampleRateSpeedModeExists)
        {
          dev.System.SampleRateSpeedMode.ConvertFromXML(
            QXSystem.ReadSampleRateSpeedMode(uuid).ConvertToXML());
        }
        else
        {
          dev.System.SampleRateSpeedMode = (SampleRateSpeedMode)
            QXSystem.ReadSampleRateSpeedMode(uuid).Clone();
        }
      }
      catch (Exception ex)
      {
        m_XDevices.ProcessProblems("SetSampleRateSpeedMode(read)",
          uuid, ex, true);
      }
    }

    /// <summary>
    /// Determines whether sample-rate speed-mode request is set.
    /// </summary>
    /// <param name="uuid">module's UUID.</param>
    /// <returns>
    /// <c>true</c>, if sample-rate speed-mode request is set.
    /// </returns>
    public bool IsSampleRateSpeedModeRequestSet(ulong uuid)
    {
      return
        !m_DeviceList.TryGetValue(uuid, out Device dev) 
        || IsSampleRateSpeedModeRequestSet(
          dev.System.SampleRateSpeedMode);
    }

    /// <summary>
    /// Determines whether sample-rate speed-mode is available.
    /// </summary>
    /// <param name="uuid">module's UUID.</param>
    /// <returns>
    /// <c>true</c>, if sample-rate speed-mode is available.
    /// </returns>
    public bool IsSampleRateSpeedModeAvailable(ulong uuid)
    {
      return
        !m_DeviceList.TryGetValue(uuid, out Device dev)
        || dev.System.SampleRateSpeedMode != null;
    }

    /// <summary>
    /// Gets sample-rate speed-mode state as English readable text.
    /// </summary>
    /// <param name="uuid">module's UUID.</param>
    /// <returns>sample rate domain state in English.</returns>
    public string GetSampleRateSpeedModeStateEN(ulong uuid)
    {
      string sampleRateSpeedModeState = string.Empty;
      if (m_DeviceList.TryGetValue(uuid, out Device dev))
      {
        SampleRateSpeedMode sampleRateSpeedMode
          = dev.System.SampleRateSpeedMode;
        if (sampleRateSpeedMode != null)
        {
          var ci = CUtil.SetUICulture(CUtil.English);
          sampleRateSpeedModeState =
            CUtil.GetLocalizedEnumText(
              sampleRateSpeedMode.CurrentState.Mode);
          CUtil.SetUICulture(ci);
        }
      }
      return sampleRateSpeedModeState;
    }

    /// <summary>
    /// Collects the union of fieldbus modes offered by the listed cached devices. Listed uuids that
    /// are not cached are ignored, and so are devices whose FieldbusModes feature list is empty.
    /// The result maps each distinct mode's integer value to its localized text, sorted by enum
    /// value. Example: one device offering CANIn and EtherCAT, another offering EtherCAT, give two
    /// entries.
    /// </summary>
    public Dictionary<int, string> GetPossibleFieldbusModeChoices(
      IList<ulong> uuids)
    {
      List<eFieldbusMode> fieldbusModes =
        new List<eFieldbusMode>(uuids.Count);
      foreach (Device dev in m_DeviceList
        .Select(kvp => kvp.Value)
        .Where(dev => uuids.Contains(dev.UUID)))
      {
        IList fieldbusModesTgt
          = dev.Features[eFeatureTypes.FieldbusModes];
        if (fieldbusModesTgt.Count > 0)
        {
          // Only the first element of the feature list is read, and it must hold an
          // IList<eFieldbusMode>; the cast fails for any other type.
          fieldbusModes.AddRange(
            (IList<eFieldbusMode>)fieldbusModesTgt[0]);
        }
      }

      fieldbusModes = fieldbusModes.Distinct().ToList();
      fieldbusModes.Sort();

      Dictionary<int, string> choices
        = new Dictionary<int, string>(fieldbusModes.Count);
      foreach (eFieldbusMode fieldbusMode in fieldbusModes)
      {
        choices.Add((int)fieldbusMode,
          CUtil.GetLocalizedEnumText(fieldbusMode));
      }
      return choices;
    }

    /// <summary>
    /// True when at least one fieldbus mode is offered; IsFieldbusModeSelectable below needs at
    /// least two, so a fixed single mode is available but not selectable.
    /// </summary>
    public bool IsFieldbusModeAvailable(ulong uuid)
    {
      return GetPossibleFieldbusModeChoices(new List<ulong>{uuid}).Count > 0;
    }

    public bool IsFieldbusModeSelectable(ulong uuid)
    {
      return GetPossibleFieldbusModeChoices(new List<ulong>{uuid}).Count > 1;
    }

    /// <summary>
    /// An uncached uuid also yields the NoXYZ value, so callers cannot tell it apart from a module
    /// reporting NoXYZ.
    /// </summary>
    public int GetFieldbusMode(ulong uuid)
    {
      if (!m_DeviceList.TryGetValue(uuid, out Device dev)
        || dev.System.FieldbusMode == eFieldbusMode.NoXYZ)
      {
        return (int)eFieldbusMode.NoXYZ;
      }
      return (int)dev.System.FieldbusMode;
    }

    public void SetFieldbusMode(ulong uuid, 
      object fieldbusModeObject)
    {
      if (!m_DeviceList.TryGetValue(uuid, out Device dev))
      {
        return;
      }
      // The argument is unboxed to eFieldbusMode without a type check, so a null or unrelated
      // object throws here, and only after the cache lookup succeeded.
      var fieldbusMode = (eFieldbusMode) fieldbusModeObject;
      SystemView systemView = dev.System;
      // Modules whose current mode is NoXYZ or None are treated as not supporting a change; this
      // is logged and nothing is written.
      if (systemView.FieldbusMode == eFieldbusMode.NoXYZ
          || systemView.FieldbusMode == eFieldbusMode.None)
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0,
          "Setting fieldbus mode for module {0:X12} not supported.", uuid);
        return;
      }
      if (fieldbusMode == systemView.FieldbusMode)
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0,
          "Fieldbus mode {1} for module {0:X12} already assigned.",
          uuid, fieldbusMode);
        return; // no change needed
      }
      CUtil.WriteLog(CUtil.eTraceType.Info, 0,
        "Setting fieldbus mode to {1} for module {0:X12}.", 
        uuid, fieldbusMode);
      try
      {
        QXSystem.AssignFieldbusMode(uuid,
          fieldbusMode);
      }
      catch (Exception ex)
      {
        m_XDevices.ProcessProblems("SetFieldbusMode(assign)",
          uuid, ex, true);
      }
      try
      {
        // The cache keeps what the module reports after the assignment, not the requested value.
        systemView.FieldbusMode
          = QXSystem.ReadFieldbusMode(uuid);
      }
      catch (Exception ex)
      {
        m_XDevices.ProcessProblems("SetFieldbusMode(read)",
          uuid, ex, true);
      }
    }

    /// <summary>
    /// Picks an icon by key from the given ImageList. Unknown modules, or modules reporting NoXYZ,
    /// get null.
    /// </summary>
    public Image GetFieldbusModeImage(ulong uuid,
      ImageList imglSystem)
    {
      if (!m_DeviceList.TryGetValue(uuid, out Device dev))
      {
        return null;
      }
      eFieldbusMode fieldbusMode
        = dev.System.FieldbusMode;
      if (fieldbusMode == eFieldbusMode.NoXYZ)
      {
        return null;
      }
      switch (fieldbusMode)
      {
        // With no active fieldbus mode, the icon is taken from the first matching additional
        // connector type, in the order EtherCAT, ProfiNet, then CAN. When none of them is present,
        // the method falls through to null.
        case eFieldbusMode.None:
          if (dev.AdditionalConnectors.Any(conn => 
            conn.ActiveType == eAdditionalConnectorTypes.EtherCAT))
          {
            return imglSystem.Images["EtherCAT"];
          }
          if (dev.AdditionalConnectors.Any(conn =>
            conn.ActiveType == eAdditionalConnectorTypes.ProfiNet))
          {
            return imglSystem.Images["Profinet"];
          }
          if (dev.AdditionalConnectors.Any(conn => 
            conn.ActiveType == eAdditionalConnectorTypes.CANI))
          {
            return imglSystem.Images["CANIn"];
          }
          break;
        case eFieldbusMode.CANIn:
          return imglSystem.Images["CANIn"];
        case eFieldbusMode.EtherCAT:
          return imglSystem.Images["EtherCAT"];
        case eFieldbusMode.ProfiNet:
          return imglSystem.Images["Profinet"];
        // Any mode without an icon is logged as a warning and gets null.
        default:
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, 
            "Unknown Fieldbus mode '{0}'", fieldbusMode);
          break;
      }
      return null;
    }

    /// <summary>
    /// Builds one OverloadDetectionModes object covering all listed cached modules. It returns null
    /// for a null or empty list, but an empty object when none of the uuids is cached.
    /// </summary>
    public object GetOverloadDetectionModes(IList<ulong> uuids)
    {
      if (uuids == null || uuids.Count == 0)
      {
        return null;
      }
      var overloadModes = new OverloadDetectionModes();

      foreach (ulong uuid in uuids)
      {
        if (!m_DeviceList.TryGetValue(uuid, out Device dev))
        {
          continue;
        }
        // The label shows the low 24 bits of the uuid as six hex digits: uuid 0x0A1B2C3D gives
        // "Name (1B2C3D)".
        var module = overloadModes.AddModule(uuid,
          $"{dev.System.ModuleName} ({uuid & 0xffffff:X6})");
        // Set the overload mode of all channels of this module
        List<SignalData> chans =
          m_XDevices.ListTree.SignalDatas.FindAll(sd =>
            sd.UUID == uuid && sd.IsAnalogInChannel && sd.SignalNo == 0);
        // Only analog-input entries with SignalNo 0 are taken, giving one entry per channel rather
        // than one per signal.
        if (chans.Count > 0)
        {
          foreach (var chan in chans)
          {
            module.AddChannel(chan);
          }
        }
      }
      // The common mode is computed only after every module's channels have been added, so it
      // spans all listed modules.
      overloadModes.CommonOverloadDetectionMode
        = overloadModes.GetCommonModeFromChannels();
      return overloadModes;
    }

    /// <summary>
    /// The argument must be an OverloadDetectionModes; the direct cast fails for anything else.
    /// Only channels flagged IsChanged are written, and the others are removed from the caller's
    /// object as a side effect.
    /// </summary>
    public void SetOverloadDetectionModes(object overloadDetectionModesObj)
    {
      foreach (OverloadDetectionModes.Module module in 
        ((OverloadDetectionModes) overloadDetectionModesObj).Modules)
      {
        if (m_DeviceList.ContainsKey(module.UUID))
        {
          module.Channels.RemoveAll(channel => !channel.IsChanged);
          if (module.Channels.Count > 0)
          {
            // The map is keyed by channel index, so each channel must appear only once per module;
            // Add throws on a duplicate index.
            Dictionary<int, eOverloadDetectionMode> ovldModes
              = new Dictionary<int, eOverloadDetectionMode>(module.Channels.Count);
            foreach (OverloadDetectionModes.Channel channel in module.Channels)
            {
              ovldModes.Add(channel.Index, channel.Value);
            }
            try
            {
              QXSystem.AssignOverloadDetectionModes(module.UUID, ovldModes);
            }
            catch (Exception ex)
            {
              m_XDevices.ProcessProblems("SetOverloadDetectionModes(assign)",
                module.UUID, ex, true);
            }
            try
            {
              // read back overload detection modes
              foreach (OverloadDetectionModes.Channel channel in module.Channels)
              {
                Sensor sensor = QXSystem.ReadSensor(
                  module.UUID, channel.Index);
                channel.SignalData.OverloadDetectionMode
                  = sensor.OverloadDetectionMode;
              }
            }
            catch (Exception ex)
            {
              m_XDevices.ProcessProblems("SetOverloadDetectionModes(read)",
                module.UUID, ex, true);
            }
          }
        }
      }
    }

    /// <summary>
    /// Asks the module only when it is cached and has Fiber data; otherwise it returns the fixed
    /// value 3.0 without any device call.
    /// </summary>
    public double ReadMxfsAutoDetectionThreshold(ulong uuid)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev) 
        && dev.System.Fiber != null 
        ? QXSystem.ReadMxfsAutoDetectionThreshold(uuid) 
        : 3.0;
    }

    // check for necessary firmware version
    public static bool IsCorrectFirmware(SystemView systemView)
    {
      if (systemView.Platform == null)
      {
        return false;
      }
      Version maxFWVersion = new Version("3.22.3.0");
      CUtil.WriteLog(CUtil.eTraceType.Verbose, 0,
        "Checking Firmware version {0} against {1}.",
        systemView.Platform.FirmwareVersion,
        maxFWVersion);
      Version curFWVersion = CUtil.ParseVersion(systemView.Platform.FirmwareVersion);
      bool ret = maxFWVersion.CompareTo(curFWVersion) <= 0;
      CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "-> {0}",
        ret ? "OK" : "too low!");
      return ret;
    }

    // get uuids of all devices with optional shortcut, if rootDevice's uuid is given
    public List<ulong> GetUuids(ulong rootUuid, bool isWithoutCX = false)
    {
      var uuids = new List<ulong>();
      if (rootUuid == 0)
      { // assume "All devices" node was selected
        foreach (SubDevice rootDevice in QXSystem.SubDevicesHierarchical)
        {
          uuids.AddRange(BuildUuidList(rootDevice, isWithoutCX));
        }
      }
      else
      { // assume a device was selected
        SubDevice sub = GetSubDeviceFromHierarchy(rootUuid);
        if (sub != null)
        {
          uuids.AddRange(BuildUuidList(sub, isWithoutCX));
        }
      }
      return uuids;
    }

    /// <summary>
    /// Gets the uuid of module.
    /// </summary>
    /// <param name="deviceObj">module's device object.</param>
    /// <returns>module's UUID or 0, if module not found.</returns>
    public ulong GetUuid(object deviceObj)
    {
      return (deviceObj is Device device) 
        ? device.UUID 
        : 0;
    }

    /// <summary>
    /// Gets all CX uuids for subset of uuids.
    /// </summary>
    /// <param name="uuids">uuids list.</param>
    /// <returns>CX uuids contained in lits.</returns>
    public IEnumerable<ulong> GetCXUuids(List<ulong> uuids)
    {
      foreach (var uuid in uuids)
      {
        SubDevice sub = QXSystem.SubDevicesLinear.Find(sr => sr.UUID == uuid);
        if (sub != null && sub.DeviceType == eDeviceTypes.QuantumX_CX)
        {
          yield return uuid;
        }
      }
    }

    /// <summary>
    /// Gets all MX uuids for subset of uuids.
    /// </summary>
    /// <param name="uuids">uuids list.</param>
    /// <returns>MX uuids contained in lits.</returns>
    public IEnumerable<ulong> GetMXUuids(List<ulong> uuids)
    {
      foreach (var uuid in uuids)
      {
        SubDevice sub = QXSystem.SubDevicesLinear.Find(sr => sr.UUID == uuid);
        if (sub != null)
        {
          if (sub.DeviceType == eDeviceTypes.QuantumX_MX
            || sub.DeviceType == eDeviceTypes.QuantumX_MXTemp)
          {
            yield return uuid;
          }
        }
      }
    }

    // Set module name of module
    public void SetModuleName(ulong uuid, string moduleName)
    {
      clsDevices_Resources.Culture = CUtil.English;
      CUtil.WriteLog(CUtil.eTraceType.Info, 0,
        clsDevices_Resources.Setting_module_name_of_module_0_to_1,
        SignalData.GetUuidInHex6(uuid), moduleName);
      clsDevices_Resources.Culture = null;
      QXSystem.AssignModuleName(uuid, moduleName);
      m_DeviceList[uuid].System.ModuleName
        = QXSystem.ReadModuleName(uuid);
    }

    // Get module name of module
    public string GetModuleName(ulong uuid)
    {
      return QXSystem.ReadModuleName(uuid);
    }

    // Get module name with UUID of module
    public string GetModuleName(object deviceObj)
    {
      if (!(deviceObj is Device device))
      {
        return "?";
      }
      return
        $"{device.System.ModuleName} ({SignalData.GetUuidInHex6(device.UUID)})";
    }

    // Return an array of module error status objects of all given modules uuids or null
    public object GetErrorStatusList(IList<ulong> uuids)
    {
      List<ModuleErrorStatus> modErrStats = new List<ModuleErrorStatus>();
      foreach (ulong uuid in uuids)
      {
        Device device = m_DeviceList[uuid];
        List<ModuleErrorStatus> modStats = QXSystem.ReadErrorStatus(uuid)
          .ConvertAll(errStat => new ModuleErrorStatus(
            SignalData.GetModuleNameWithUUID(device), errStat));
        modErrStats.AddRange(modStats);
      }
      return modErrStats.Count > 0
        ? modErrStats.ToArray()
        : null;
    }

    // Return an array of module error status objects for given signal data or null
    public object GetErrorStatusList(SignalData signalData)
    {
      if (signalData == null)
        throw new ArgumentNullException(nameof(signalData),
          string.Format(clsDevices_Resources
            ._0__Parameter_is_either_null_or_not_of_type_1,
            "GetErrorStatusObject()",
            nameof(SignalData)));

      Device device = m_DeviceList[signalData.UUID];
      List<ModuleErrorStatus> modErrStats = QXSystem.ReadErrorStatus(
        signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo,
        signalData.SignalNo)
        .ConvertAll(errStat => new ModuleErrorStatus(
          SignalData.GetModuleNameWithUUID(device), errStat));
      return modErrStats.Count > 0
        ? modErrStats.ToArray()
        : null;
    }

    /// <summary>
    /// Prefix match, so a shorter type string such as "MX4" also matches "MX410". An uncached uuid
    /// gives false.
    /// </summary>
    public bool EqualsModuleType(ulong uuid, string moduleType)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev) 
        && dev.System.ModuleType.StartsWith(moduleType);
    }

    public bool IsCX(ulong uuid)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev) 
             && dev.System.ModuleType.StartsWith("CX");
    }

    /// <summary>
    /// Requires both the type prefix and an Extension of exactly "C"; a null Extension gives false.
    /// </summary>
    public bool IsCX27C(ulong uuid)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev)
             && dev.System.ModuleType.StartsWith("CX27")
             && (dev.System.Extension?.Equals("C") ?? false);
    }

    /// <summary>
    /// The type checks from here on are prefix tests on the cached ModuleType, so longer type names
    /// with the same start also match, and uncached modules always give false.
    /// </summary>
    public bool IsMX410(ulong uuid)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev) 
             && dev.System.ModuleType.StartsWith("MX410");
    }

    public bool IsMX411(ulong uuid)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev)
             && dev.System.ModuleType.StartsWith("MX411");
    }

    public bool IsMX403(ulong uuid)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev)
             && dev.System.ModuleType.StartsWith("MX403");
    }

    public bool IsMX460(ulong uuid)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev)
             && dev.System.ModuleType.StartsWith("MX460");
    }

    /// <summary>
    /// Like IsCX27C, this also requires the Extension "C".
    /// </summary>
    public bool IsMX471C(ulong uuid)
    {
      return m_DeviceList
        .TryGetValue(uuid, out Device dev)
             && dev.System.ModuleType.StartsWith("MX471")
             && (dev.System.Extension?.Equals("C") ?? false);
    }

    public bool IsMX590(ulong uuid)
    {
      return m_DeviceList.TryGetValue(uuid, out Device dev)
             && dev.System.ModuleType.StartsWith("MX590");
    }
  }
}
