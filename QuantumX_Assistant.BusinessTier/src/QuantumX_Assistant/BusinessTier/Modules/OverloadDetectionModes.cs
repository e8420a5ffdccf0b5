namespace SELDAVIK.QuantumX_Assistant.BusinessTier.Modules
{
    using SELDAVIK.DeviceComponents;
    using SELDAVIK.QuantumX_Assistant.BusinessTier.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Linq;

    /// <summary>Enable the setting and getting of the overload detection modes.</summary>
    [TypeConverter(typeof(SELDAVIKExpandableObjectConverter<OverloadDetectionModes>))]
    public class OverloadDetectionModes
    {
        #region cCtor

        /// <summary />
        public OverloadDetectionModes()
        {
        }

        #endregion cCtor

        /// <summary>Represents the common overload detection mode for all signals of a quantumX compact device.</summary>
        #region eCommonOverloadDetectionMode

        /// <summary>Represents the common overload detection mode for all signals of a quantumX compact device.</summary>
        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eCommonOverloadDetectionMode>))]
        public enum eCommonOverloadDetectionMode
        {
            /// <summary>
            /// This value is hidden from the property grid, so a user cannot pick it; it only comes
            /// from channels that differ from each other.
            /// </summary>
            [Browsable(false)]
            Individual = -1,
            ChannelInvalid = 0,
            SensorInvalid = 1,
            SensorOverload = 2
        }

        #endregion eCommonOverloadDetectionMode

        /// <summary>Contains the common overload detection mode for all signals of a quantumX compact device.</summary>
        #region CommonOverloadDetectionMode

        /// <summary>Contains the common overload detection mode for all signals of a quantumX compact device.</summary>
        [LocalizedCategory("OverloadDetectionModes", typeof(Resources))]
        [LocalizedDisplayName("OverloadDetectionModes.CommonOverloadDetectionMode.DisplayName", typeof(Resources))]
        [LocalizedDescription("OverloadDetectionModes.CommonOverloadDetectionMode.Description", typeof(Resources))]
        [SELDAVIKPropertyOrder(0)]
        public eCommonOverloadDetectionMode CommonOverloadDetectionMode { get; set; }

        #endregion CommonOverloadDetectionMode

        /// <summary>Represents the conditions under which an overload coming from a sensor has been detected.<br/>Let's have a look to some examples:
        /// <list type="bullet"><item><term> Channel with a TEDS-equipped full-bridge strain gauge SELDAVIK LY11-6/120. In this case the overload detection modes are: </term></item></list>
        /// <list type="number"><item><term> SensorOverload The Sensor becomes overloaded outside of its TEDS-specified limits. </term></item><item><term> SensorInvalid The Sensor TEDS indicates invalid data. </term></item><item><term> ChannelInvalid The Reading received from the measurement module lies outside the valid range. This is normally due to a short circuit or a faulty supply voltage. </term></item></list>
        /// <list type="bullet"><item><term> Channel with a thermocouple (type K): </term></item></list>
        /// <list type="number"><item><term> SensorOverload The temperature Reading received from the measurement module lies outside the valid range. </term></item></list>
        /// </summary>
        #region Modules

        /// <summary>Represents the conditions under which an overload coming from a sensor has been detected.<br/>Let's have a look to some examples:
        /// <list type="bullet"><item><term /></item></list>
        /// <list type="number"><item><term /></item></list>
        /// <list type="bullet"><item><term /></item></list>
        /// <list type="number"><item><term /></item></list>
        /// </summary>
        [LocalizedCategory("OverloadDetectionModes", typeof(Resources))]
        [LocalizedDisplayName("OverloadDetectionModes.Modules.DisplayName", typeof(Resources))]
        [LocalizedDescription("OverloadDetectionModes.Modules.Description", typeof(Resources))]
        [Editor(typeof(SELDAVIKDisabledCollectionEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(SELDAVIKCollectionWithNameConverter<Module>))]
        [SELDAVIKPropertyOrder(1)]
        public List<Module> Modules { get; set; } = new List<Module>();

        #endregion Modules

        #region MethodsInternal

        /// <summary>Adds a new module item to the collection of modules.</summary>
        /// <param name="uuid">The uuid.</param>
        /// <param name="name">The name.</param>
        /// <returns>The module item created using the given parameters.</returns>
        public Module AddModule(ulong uuid, string name)
        {
            // Nothing stops a uuid from being added twice, so a duplicate module entry is
            // possible.
            Module module = new Module(uuid, name);

            Modules.Add(module);

            return module;
        }

        /// <summary>
        /// Gets the common mode from all channels.
        /// </summary>
        /// <returns>Returns the common mode if all channels have the same mode or <see cref="eCommonOverloadDetectionMode.Individual"/> if not.</returns>
        public eCommonOverloadDetectionMode GetCommonModeFromChannels()
        {
            // get the first channel 
            eOverloadDetectionMode firstOverloadDetectionMode =
                Modules.FirstOrDefault(module => module.Channels.Count > 0)?.Channels.FirstOrDefault()?.Value ??
                    ((eOverloadDetectionMode)(-1));

            // not all channels have the same mode
            if (!Modules.All(module => module.Channels.Count == 0 || module.Channels.All(channel => channel.Value == firstOverloadDetectionMode)))
            {
                return eCommonOverloadDetectionMode.Individual;
            }

            // all have the same mode
            return (eCommonOverloadDetectionMode)firstOverloadDetectionMode;
        }

        /// <summary>Sets the common mode to all channels.</summary>
        public void SetCommonModeToChannels()
        {
            // A concrete common mode overwrites every channel's mode; Individual leaves the
            // channels as they are.
            if (CommonOverloadDetectionMode != eCommonOverloadDetectionMode.Individual)
            {
                Modules.ForEach(module => module.Channels.ForEach(channel => channel.Value = (eOverloadDetectionMode)CommonOverloadDetectionMode));
                return;
            }

            // derive the common mode from the channels if the current state is individual
            eCommonOverloadDetectionMode commonMode = GetCommonModeFromChannels();

            // In the Individual state the property takes on the shared channel mode when all
            // channels agree, so the next call will push that mode back to them.
            if (CommonOverloadDetectionMode != commonMode)
            {
                CommonOverloadDetectionMode = commonMode;
            }
        }

        #endregion MethodsInternal

        /// <summary>
        /// Represents a module within the QuantumX device.
        /// </summary>
        #region Module

        [LocalizedDisplayName("Module.DisplayName", typeof(Resources))]
        [LocalizedDescription("Module.Description", typeof(Resources))]
        [TypeConverter(typeof(SELDAVIKExpandableObjectConverter<Module>))]
        public class Module
        {
            private ulong m_UUID;
            private string m_Name;

            /// <summary>Represents a module within the QuantumX device.</summary>
            public Module(ulong uuid, string name)
            {
                m_UUID = uuid;
                m_Name = name;
            }

            /// <summary>Gets the name of this module.</summary>
            [Browsable(false)]
            public string Name
            {
                get
                {
                    return m_Name;
                }
            }

            #region ChannelList

            /// <summary>Contains the channels of this module.</summary>
            [LocalizedCategory("Module", typeof(Resources))]
            [LocalizedDisplayName("Module.Channels.DisplayName", typeof(Resources))]
            [LocalizedDescription("Module.Channels.Description", typeof(Resources))]
            [Editor(typeof(SELDAVIKDisabledCollectionEditor), typeof(UITypeEditor))]
            [TypeConverter(typeof(SELDAVIKCollectionWithNameValueConverter<Channel>))]
            [SELDAVIKPropertyOrder(2)]
            public List<Channel> Channels { get; set; } = new List<Channel>();

            #endregion ChannelList

            /// <summary>Gets the unique identifier of this module.</summary>
            [Browsable(false)]
            public ulong UUID
            {
                get
                {
                    return m_UUID;
                }
            }

            /// <summary>Finds and adds a Channel using the given module and signal information of the driver.</summary>
            internal Channel AddChannel(SignalData signalData)
            {
                // A single-channel connector is indexed by its connector number, and a
                // multi-channel connector by its channel number.
                int index = signalData.ChannelCount == 1 ? signalData.ConnectorNo : signalData.ChannelNo;
                eOverloadDetectionMode mode = signalData.Sensor.OverloadDetectionMode;

                // A sensor mode of -1 means the channel has no overload detection, so no channel
                // is added and the caller gets null.
                if (mode == ((eOverloadDetectionMode) (-1)))
                {
                    return null;
                }

                // Width budget is two characters per digit of ConnectorCount, so 5 connectors give
                // 2 and 12 connectors give 4; PadLeft pads only up to that total width.
                int numberOfConnectors = (signalData.ConnectorCount > 99 ? 3 : (signalData.ConnectorCount > 9 ? 2 : 1)) * 2;
                int connectorNumber = (signalData.ConnectorNo + 1).ToString().Length;
                int numberOfSignals = (signalData.SignalsPerChannel > 99 ? 3 : (signalData.SignalsPerChannel > 9 ? 2 : 1)) * 2;
                int signalNumber = (signalData.SignalNo + 1).ToString().Length;
                // Non-breaking spaces pad the number so names line up, e.g. connector 3 of 12
                // gives width 4 minus 1 digit, so "3" is padded to 3 characters.
                string connector = (signalData.ConnectorNo + 1).ToString().PadLeft(numberOfConnectors - connectorNumber, '\u00A0');
                // The width comes from SignalNo and SignalsPerChannel, but the printed number is
                // ChannelNo + 1, so the padding follows the signal count, not the channel count.
                string signal = (signalData.ChannelNo + 1).ToString().PadLeft(numberOfSignals - signalNumber, '\u00A0');

                Channel channel = new Channel(index, connector + "." + signal + ": " + signalData.ChannelName, mode, signalData);

                Channels.Add(channel);

                return channel;
            }

            /// <summary />
            public override string ToString()
            {
                return m_Name;
            }
        }

        #endregion Module

        /// <summary>Represents a channel within a module.</summary>
        #region Channel

        /// <summary>Represents a channel within a module.</summary>
        [TypeConverter(typeof(LocalizedEnumConverter<eOverloadDetectionMode>))]
        public class Channel : NameValuePair<eOverloadDetectionMode>
        {
            private int m_Index;
            private SignalData m_SignalData;

            /// <summary>Represents a channel within a module.</summary>
            public Channel(int index, string name, eOverloadDetectionMode mode, SignalData signalData = null) : base(name, mode)
            {
                m_Index = index;
                m_SignalData = signalData;
            }

            /// <summary>Gets the index of this channel.</summary>
            [Browsable(false)]
            public int Index
            {
                get
                {
                    return m_Index;
                }
            }

            /// <summary>Gets a <see cref="bool" /> value indicating whether the <see cref="Value" /> of this channel is changed compared to the value of the original <see cref="SignalData" />.</summary>
            [Browsable(false)]
            public bool IsChanged
            {
                get
                {
                    // This throws when the channel was built without SignalData, which the
                    // constructor allows by default.
                    return Value != m_SignalData.OverloadDetectionMode;
                }
            }

            /// <summary>Gets the <see cref="SignalData" /> of this channel.</summary>
            [Browsable(false)]
            public SignalData SignalData
            {
                get
                {
                    return m_SignalData;
                }
            }
        }

        #endregion Channel
    }
}
