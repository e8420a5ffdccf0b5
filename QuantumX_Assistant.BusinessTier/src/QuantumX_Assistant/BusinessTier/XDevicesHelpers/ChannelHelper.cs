using DevComponents.AdvTree;
using FarPoint.Win.Spread;
using SELDAVIK.DeviceComponents;
using SELDAVIK.DeviceComponents.BaseClasses;
using SELDAVIK.QuantumX;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Math = SELDAVIK.DeviceComponents.Math;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    /// <summary>
    /// Implements the methods for all channel setting operations regarding a <see cref="SignalData"/> object.
    /// </summary>
    public class ChannelHelper
    {
        /// <summary>
        /// This enables the access to all properties and collections of <see cref="XDevices"/>,
        /// which is the overall helper class for the tasks of the business tier.
        /// </summary>
        private readonly XDevices m_XDevices;
        /// <summary>
        /// Contains all found QuantumX devices.
        /// </summary>
        private SortedList<ulong, Device> m_DeviceList;
        /// <summary>
        /// This contains all active <see cref="SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData"/> objects.
        /// </summary>
        private List<SignalData> m_ActiveSignalDatas;
        /// <summary>
        /// This contains all active additional <see cref="SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData"/> objects.
        /// </summary>
        private List<SignalData> m_ActiveAdditionalSignalDatas;
        /// <summary>
        /// This contains all active functional <see cref="SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData"/> objects.
        /// </summary>
        private List<SignalData> m_ActiveFunctionalSignalDatas;

        /// <summary>
        /// This sorts the <see cref="SignalData"/> objects by their addressing:
        /// <br/> connector number
        /// <br/> channel number
        /// <br/> signal number
        /// </summary>
        private readonly Comparison<SignalData> m_SignalDataComparison = (sd1, sd2) =>
        {
            if (sd1.ConnectorNo == sd2.ConnectorNo)
            {
                return sd1.ChannelNo == sd2.ChannelNo
                    ? sd1.SignalNo.CompareTo(sd2.SignalNo)
                    : sd1.ChannelNo.CompareTo(sd2.ChannelNo);
            }
            else
            {
                return sd1.ConnectorNo.CompareTo(sd2.ConnectorNo);
            }
        };


        /// <summary>
        /// The constructor.
        /// <br/> For parameter description see <see cref="m_XDevices"/>.
        /// </summary>
        /// <param name="xDevices">see <see cref="m_XDevices"/></param>
        public ChannelHelper(XDevices xDevices)
        {
            m_XDevices = xDevices;
        }

        /// <summary>
        /// Gets or sets <see cref="m_DeviceList"/>.
        /// </summary>
        public SortedList<ulong, Device> DeviceList
        {
            get => m_DeviceList;
            set => m_DeviceList = value;
        }

        /// <summary>
        /// Gets or sets <see cref="m_ActiveSignalDatas"/>.
        /// </summary>
        public List<SignalData> ActiveSignalDatas
        {
            get => m_ActiveSignalDatas;
            set => m_ActiveSignalDatas = value;
        }

        /// <summary>
        /// Gets or sets <see cref="m_ActiveAdditionalSignalDatas"/>.
        /// </summary>
        public List<SignalData> ActiveAdditionalSignalDatas
        {
            get => m_ActiveAdditionalSignalDatas;
            set => m_ActiveAdditionalSignalDatas = value;
        }

        /// <summary>
        /// Gets or sets <see cref="m_ActiveFunctionalSignalDatas"/>.
        /// </summary>
        public List<SignalData> ActiveFunctionalSignalDatas
        {
            get => m_ActiveFunctionalSignalDatas;
            set => m_ActiveFunctionalSignalDatas = value;
        }

        /// <summary>
        /// This parses the given <see cref="eTedsValidationCode"/> values and converts them into complete infomation text.
        /// </summary>
        /// <param name="codes">The TEDS validation code array to be parsed.</param>
        /// <param name="text">The text builder to which the information text is added.</param>
        /// <param name="isIgnoreCalTableWarning">Whether the CalTable warnings not to be parsed.</param>
        private static void ParseTedsValidationCodes(eTedsValidationCode[] codes, StringBuilder text, bool isIgnoreCalTableWarning)
        {
            for (int i = 0; i < codes.Length; i++)
            {
                text.Append("<div>-&nbsp;<span>");
                string msg = CUtil.GetLocalizedEnumText(codes[i]);
                // A text that starts with the missing-key marker means there is no localized entry
                // for the code, so a generic message naming the code is shown instead.
                if (msg.StartsWith("missing entry for key", StringComparison.OrdinalIgnoreCase))
                {
                    msg = string.Format("TEDS validation error {0}", codes[i]);
                }
                text.Append(msg);
                // The CalTable hint is appended only for KeyCalTableMissing and only when the
                // caller has not asked to ignore it.
                if (false == isIgnoreCalTableWarning && eTedsValidationCode.KeyCalTableMissing == codes[i])
                {
                    text.Append("<br/><font color=\"OrangeRed\">");
                    text.Append(clsDevices_Resources.CalTableCheckWarning);
                    text.Append("</font>");
                }
                text.Append("</span></div>");
            }
        }

        /// <summary>
        /// Gets the channel names for the specified device.
        /// </summary>
        /// <param name="uuid">The UUID of the device.</param>
        /// <returns>The channel titles as string array.</returns>
        public string[] GetAInChannelTitles(UInt64 uuid)
        {
            List<string> titles = new List<string>();
            foreach (SignalData sd in m_ActiveSignalDatas.FindAll(sd => sd.UUID == uuid && sd.SignalNo == 0))
            {
                titles.Add(sd.ChannelTitle);
            }
            return titles.ToArray();
        }

        /// <summary>
        /// Sets the specified AnalogOut channel name to the one of its associated sync channel.
        /// </summary>
        /// <param name="signalData">The SignalData object to be set.</param>
        public static bool SetAOutChannelName(SignalData signalData)
        {
            if (signalData.IsMX410 && signalData.IsAdditionalConnector)
            {
                AnalogOutChannel aOut = signalData.AdditionalConnector.AnalogOutChannel;
                Connector con = signalData.Device.Connectors[signalData.ConnectorNo];
                if (con != null && con.ActiveType == eConnectorTypes.AnalogIn && con.AnalogInChannel?.SyncSignals[0] != null)
                {
                    aOut.Identificaton.ConnectorName = con.AnalogInChannel.SyncSignals[0].SignalName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Set the channel or sensor name depending on the given <see cref="SignalData"/>.
        /// </summary>
        /// <param name="signalData">The object to be set.</param>
        /// <param name="rowNo">The row number of the associated TreeGrid row. <u>-1</u> if it must not be updated.</param>
        /// <param name="setter">The method to update this TreeGrid row. <u>null</u> if it must not be updated.</param>
        internal bool SetChannelName(SignalData signalData, int rowNo, SetSignalDataDelegate setter)
        {
            string channelName = string.Empty;

            if (signalData.IsAnalogInChannel)
            {
                channelName = signalData.AnalogInChannel.Sensor.Identification.SensorName;
            }
            else if (signalData.IsCanInChannel)
            {
                channelName = signalData.CanInChannel.CanSensor.SignalName;
            }
            return SetChannelName(signalData, channelName, rowNo, setter);
        }

        /// <summary>
        /// Set the channel name or sensor name depending on the given <see cref="SignalData"/>.
        /// </summary>
        /// <param name="signalData">Type of element that represents a channel or a sensor.</param>
        /// <param name="channelName">The new channel name.</param>
        /// <param name="rowNo">The row number of the associated TreeGrid row. <u>-1</u> if it must not be updated.</param>
        /// <param name="setter">The method to update this TreeGrid row. <u>null</u> if it must not be updated.</param>
        public bool SetChannelName(SignalData signalData, string channelName, int rowNo, SetSignalDataDelegate setter)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetChannelName()", "SignalData"));
            }

            // The localized "no name" placeholder shown in the grid is written to the device as an
            // empty name.
            if (clsDevices_Resources.No_name == channelName)
            {
                channelName = "";
            }

            bool problems = false;

            // In multiple-settings mode this method writes and reads nothing and still returns
            // true.
            if (false == m_XDevices.IsDoMultipleSettings)
            {
                //
                // write
                //
                try
                {
                    if (signalData.IsAdditionalConnector)
                    {
                        if (signalData.IsAnalogOutChannel)
                        {
                            // Each write sends a modified clone, so the cached object changes only
                            // through the read-back that follows.
                            AnalogOutChannel aOut = (AnalogOutChannel)signalData.AnalogOutChannel.Clone();
                            aOut.Identificaton.ConnectorName = channelName;
                            QXSystem.AssignAnalogOutChannel(signalData.UUID, signalData.ConnectorNo, aOut);
                        }
                        else if (signalData.IsCanInChannel)
                        {
                            CanInChannel canIn = (CanInChannel)signalData.CanInChannel.Clone();
                            canIn.ChannelName = channelName;
                            SELDAVIK.QuantumX.QXSystem.AssignCanInChannel(signalData.UUID, signalData.ConnectorNo, canIn);
                        }
                        else if (signalData.IsCanTransmitChannel)
                        {
                            CanTransmitChannel canOut = (CanTransmitChannel)signalData.CanTransmitChannel.Clone();
                            canOut.ChannelName = channelName;
                            SELDAVIK.QuantumX.QXSystem.AssignCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, canOut);
                        }
                        else if (signalData.IsCanTransmitMappingMessage)
                        {
                            CanTransmitMappingMessage transMessage = (CanTransmitMappingMessage)signalData.CanTransmitMappingMessage.Clone();
                            transMessage.ChannelName = channelName;
                            SELDAVIK.QuantumX.QXSystem.AssignCanTransmitMapping(signalData.UUID, signalData.ConnectorNo, transMessage, null);
                        }
                        else if (signalData.IsEtherCatReceiveChannel)
                        {
                            EtherCatReceiveChannel etherCatOut = (EtherCatReceiveChannel)signalData.EtherCatReceiveChannel.Clone();
                            etherCatOut.SignalName = channelName;
                            SELDAVIK.QuantumX.QXSystem.AssignEtherCatReceiveChannel(signalData.UUID, signalData.ConnectorNo, etherCatOut);
                        }
                        else if (signalData.IsFiberChannel)
                        {
                            FiberChannel fc = (FiberChannel)signalData.FiberChannel.Clone();
                            fc.ChannelName = channelName;
                            SELDAVIK.QuantumX.QXSystem.AssignFiberChannel(signalData.UUID, signalData.ConnectorNo, fc);
                        }
                        else
                        {
                            CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetChannelName() - unknown AdditionalConnector");
                        }
                    }
                    else if (signalData.IsCanInChannel)
                    {
                        CanInChannel canIn = (CanInChannel)signalData.CanInChannel.Clone();
                        canIn.ChannelName = channelName;
                        SELDAVIK.QuantumX.QXSystem.AssignCanInChannel(signalData.UUID, signalData.ConnectorNo, canIn);
                    }
                    else if (signalData.IsDigitalIO)
                    {
                        Pin pin = (Pin)signalData.DigitalIOPin.Clone();
                        pin.Signal.SignalName = channelName;
                        SELDAVIK.QuantumX.QXSystem.AssignDigitalIOPin(signalData.UUID, pin);
                    }
                    else
                    {
                        SELDAVIK.QuantumX.QXSystem.AssignChannelName(
                            signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.ConnectorType, channelName);
                    }
                }
                catch (Exception ex)
                {
                    // A write failure is reported to the caller; a read-back failure below is only
                    // logged.
                    problems = m_XDevices.ProcessProblems("SetChannelName", signalData.UUID, ex, true);
                }

                //
                // read current
                //
                try
                {
                    if (signalData.IsAdditionalConnector)
                    {
                        if (signalData.IsAnalogOutChannel)
                        {
                            signalData.AnalogOutChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadAnalogOutChannel(
                                signalData.UUID, signalData.ConnectorNo).ConvertToXML());
                        }
                        else if (signalData.IsCanInChannel)
                        {
                            signalData.CanInChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadCanInChannel(
                                signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsCanTransmitChannel)
                        {
                            signalData.CanTransmitChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadCanTransmitChannel(
                                signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsCanTransmitMappingMessage)
                        {
                            signalData.CanTransmitMappingMessage.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadCanTransmitMessage(
                                signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsEtherCatReceiveChannel)
                        {
                            signalData.EtherCatReceiveChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadEtherCatReceiveChannel(
                                signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsFiberChannel)
                        {
                            signalData.FiberChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadFiberChannel(
                                signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                        }
                    }
                    else if (signalData.IsCanInChannel)
                    {
                        signalData.CanInChannel = SELDAVIK.QuantumX.QXSystem.ReadCanInChannel(
                            signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                    }
                    else if (signalData.IsDigitalIO)
                    {
                        signalData.DigitalIOPin.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadDigitalIOPin(
                            signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsAnalogInChannel)
                    {
                        signalData.Connector.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadConnector(
                            signalData.UUID, signalData.ConnectorNo).ConvertToXML());
                    }
                }
                catch (Exception ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetChannelName(read) - {0}", ex.Message);
                }

                if (null != setter)
                {
                    setter(rowNo, signalData);
                }

                // The name read back from the device can differ from the requested one; this
                // mismatch is only logged as a warning.
                if (channelName != signalData.ChannelName)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Channel name not changed because of possible TEDS usage.");
                }
            }

            return !problems;
        }

        /// <summary>
        /// Set the channel active or not.
        /// </summary>
        /// <param name="signalData">The object which holds channel informations.</param>
        /// <param name="isActive">Whether the channel is active.</param>
        internal void SetChannelActive(SignalData signalData, bool isActive)
        {
            SetChannelActive(signalData, isActive, -1, null);
        }

        /// <summary>
        /// Set the channel active or not.
        /// </summary>
        /// <param name="signalData">The object which holds channel informations.</param>
        /// <param name="isActive">Whether the channel is active.</param>
        /// <param name="rowNo">The row number of the associated TreeGrid row.</param>
        /// <param name="setter">Is used to update the TreeGrid.</param>
        public void SetChannelActive(SignalData signalData, bool isActive, int rowNo, SetSignalDataDelegate setter)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetChannelActive()", "SignalData"));
            }

            string oldStatus = m_XDevices.DoGetStatusText();
            m_XDevices.DoSetStatusText(string.Format("{0} - {1}", signalData.ChannelPath, oldStatus));
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - {1}", signalData.ChannelPath, oldStatus);

            if (false == m_XDevices.IsDoMultipleSettings)
            {
                //
                // write
                //
                try
                {
                    if (signalData.IsCanInChannel)
                    {
                        // A negative channel number is sent as channel 0.
                        QXSystem.AssignCanInChannelActivation(signalData.UUID, signalData.ConnectorNo,
                            0 > signalData.ChannelNo ? 0 : signalData.ChannelNo, isActive ? eActive.yes : eActive.no);
                    }
                    else if (signalData.IsCanTransmitChannel)
                    {
                        CanTransmitChannel transChan = (CanTransmitChannel)signalData.CanTransmitChannel.Clone();
                        transChan.Active = isActive ? eActive.yes : eActive.no;
                        QXSystem.AssignCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, transChan);
                    }
                    else if (signalData.IsCanTransmitMappingMessage)
                    {
                        CanTransmitMappingMessage message = (CanTransmitMappingMessage)signalData.CanTransmitMappingMessage.Clone();
                        message.Active = isActive ? eActive.yes : eActive.no;
                        SELDAVIK.QuantumX.QXSystem.AssignCanTransmitMapping(signalData.UUID, signalData.ConnectorNo, message, null);
                    }
                    else if (signalData.IsEtherCatReceiveChannel)
                    {
                        EtherCatReceiveChannel ethCAT = (EtherCatReceiveChannel)signalData.EtherCatReceiveChannel.Clone();
                        ethCAT.Active = isActive ? eActive.yes : eActive.no;
                        SELDAVIK.QuantumX.QXSystem.AssignEtherCatReceiveChannel(signalData.UUID, signalData.ConnectorNo, ethCAT);
                    }
                    else if (signalData.IsEtherCatTransmitChannel)
                    {
                        EtherCatTransmitChannel ethCAT = (EtherCatTransmitChannel)signalData.EtherCatTransmitChannel.Clone();
                        ethCAT.Active = isActive ? eActive.yes : eActive.no;
                        SELDAVIK.QuantumX.QXSystem.AssignEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, ethCAT);
                    }
                    else if (signalData.IsProfinetTransmitChannel)
                    {
                        ProfinetTransmitChannel profinet = (ProfinetTransmitChannel)signalData.ProfinetTransmitChannel.Clone();
                        profinet.Active = isActive ? eActive.yes : eActive.no;
                        SELDAVIK.QuantumX.QXSystem.AssignProfinetTransmitChannel(signalData.UUID, signalData.ConnectorNo, profinet);
                    }
                    else if (signalData.IsXcpMemoryMapping)
                    {
                        QXSystem.AssignXcpOnEthernetMemoryMapActivation(signalData.UUID, signalData.ChannelNo, isActive ? eActive.yes : eActive.no);
                    }
                    else if (signalData.IsFiberChannel)
                    {
                        QXSystem.AssignChannelActivation(signalData.UUID, signalData.ConnectorNo,
                            signalData.ChannelNo, signalData.AdditionalConnectorType, isActive ? eActive.yes : eActive.no);
                    }
                    else if (signalData.IsPeakChannel)
                    {
                        Peak actPeak = (Peak)signalData.PeakChannel.Clone();
                        actPeak.Active = isActive ? eActive.yes : eActive.no;
                        QXSystem.AssignPeak(signalData.UUID, actPeak);
                    }
                    else if (signalData.IsMathChannel)
                    {
                        Math actMath = (Math)signalData.MathChannel.Clone();
                        actMath.Active = isActive ? eActive.yes : eActive.no;
                        QXSystem.AssignMath(signalData.UUID, actMath);
                    }
                    else if (signalData.IsLimitSwitchChannel)
                    {
                        LimitSwitch actLimitSwitch = (LimitSwitch)signalData.LimitSwitchChannel.Clone();
                        actLimitSwitch.Active = isActive ? eActive.yes : eActive.no;
                        QXSystem.AssignLimitSwitch(signalData.UUID, actLimitSwitch);
                    }
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetChannelActive(assign)", signalData.UUID, ex, true);
                }

                //
                // read current
                //
                try
                {
                    if (signalData.IsCanInChannel)
                    {
                        CanInChannel canIn = signalData.CanInChannel;
                        canIn.Active = SELDAVIK.QuantumX.QXSystem.ReadCanInChannelActivation(
                            signalData.UUID, signalData.ConnectorNo, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo);
                        canIn.CanSensor.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadCanSensor(
                            signalData.UUID, signalData.ConnectorNo, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsCanTransmitChannel)
                    {
                        signalData.CanTransmitChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadCanTransmitChannel(
                            signalData.UUID, signalData.ConnectorNo, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsCanTransmitMappingMessage)
                    {
                        signalData.CanTransmitMappingMessage.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadCanTransmitMessage(
                            signalData.UUID, signalData.ConnectorNo, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsEtherCatReceiveChannel)
                    {
                        signalData.EtherCatReceiveChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadEtherCatReceiveChannel(
                            signalData.UUID, signalData.ConnectorNo, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsEtherCatTransmitChannel)
                    {
                        signalData.EtherCatTransmitChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadEtherCatTransmitChannel(
                            signalData.UUID, signalData.ConnectorNo, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsProfinetTransmitChannel)
                    {
                        signalData.ProfinetTransmitChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadProfinetTransmitChannel(
                            signalData.UUID, signalData.ConnectorNo, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsXcpMemoryMapping)
                    {
                        signalData.XcpOnEthernetMemoryMapping.Active = SELDAVIK.QuantumX.QXSystem.ReadXcpOnEthernetMemoryMapActivation(
                            signalData.UUID, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo);
                    }
                    else if (signalData.IsFiberChannel)
                    {
                        signalData.FiberChannel.Active = SELDAVIK.QuantumX.QXSystem.ReadChannelActivation(
                            signalData.UUID, signalData.ConnectorNo,
                            0 > signalData.ChannelNo ? 0 : signalData.ChannelNo, signalData.AdditionalConnectorType);
                    }
                    else if (signalData.IsPeakChannel)
                    {
                        signalData.PeakChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadPeak(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsMathChannel)
                    {
                        signalData.MathChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadMath(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsLimitSwitchChannel)
                    {
                        signalData.LimitSwitchChannel.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadLimitSwitch(
                            signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetChannelActive(read)", signalData.UUID, ex, true);
                }

                if (null != setter)
                {
                    if (null != signalData.Signals)
                    {
                        // is it some channel and not a signal??
                        int channelStart = m_ActiveFunctionalSignalDatas.IndexOf(signalData);
                        if (0 <= channelStart)
                        {
                            // The setter row numbers are shifted back by SignalNo so the updates
                            // start at the channel's first signal row. Signals of the same channel
                            // are assumed to be contiguous in the list and in the grid.
                            int prevChanRowNo = rowNo - signalData.SignalNo;
                            channelStart -= signalData.SignalNo;

                            int channelNumber = signalData.ChannelNo;
                            for (int i = channelStart; i < m_ActiveFunctionalSignalDatas.Count; i++)
                            {
                                if (m_ActiveFunctionalSignalDatas[i].ChannelNo != channelNumber)
                                {
                                    break;
                                }
                                setter(prevChanRowNo + (i - channelStart), m_ActiveFunctionalSignalDatas[i]);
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
                // In multiple-settings mode only the cached objects are changed; the device is
                // written later by the batch.
                m_XDevices.CheckAddMultipleSettings(signalData);
                eActive active = isActive ? eActive.yes : eActive.no;
                if (signalData.IsCanInChannel)
                {
                    signalData.CanInChannel.Active = active;
                }
                else if (signalData.IsCanTransmitChannel)
                {
                    signalData.CanTransmitChannel.Active = active;
                }
                else if (signalData.IsCanTransmitMappingMessage)
                {
                    signalData.CanTransmitMappingMessage.Active = active;
                }
                else if (signalData.IsEtherCatReceiveChannel)
                {
                    signalData.EtherCatReceiveChannel.Active = active;
                }
                else if (signalData.IsEtherCatTransmitChannel)
                {
                    signalData.EtherCatTransmitChannel.Active = active;
                }
                else if (signalData.IsProfinetTransmitChannel)
                {
                    signalData.ProfinetTransmitChannel.Active = active;
                }
                else if (signalData.IsXcpMemoryMapping)
                {
                    signalData.XcpOnEthernetMemoryMapping.Active = active;
                }
                else if (signalData.IsFiberChannel)
                {
                    signalData.FiberChannel.Active = active;
                }
                else if (signalData.IsPeakChannel)
                {
                    signalData.PeakChannel.Active = active;
                }
                else if (signalData.IsMathChannel)
                {
                    signalData.MathChannel.Active = active;
                }
                else if (signalData.IsLimitSwitchChannel)
                {
                    signalData.LimitSwitchChannel.Active = active;
                }
            }

            // The status text is restored on every path, because the device calls above catch
            // their own exceptions.
            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Read zero objects from the device.
        /// </summary>
        /// <param name="uuid">The UUID of the device to be read.</param>
        /// <param name="connectorNo">The number of the connector.</param>
        /// <param name="channelNo">The number of the channel.</param>
        public void ReadZero(UInt64 uuid, int connectorNo, int channelNo)
        {
            try
            {
                //
                // determine the type of signal
                // by uuid connectorNo and channelNo.
                // It is expected, that the first signal
                // of any type is the one represented
                // by this information.
                //
                ReadZero(m_XDevices.ListTree.SignalDatas.FirstOrDefault(
                    uuid, eConnectorTypes.AnalogIn, connectorNo, channelNo, -1));
            }
            catch (Exception ex)
            {
                string text = "Error reading zero: {0} - {1} ({2}.{3}.{4})";
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, text, ex.GetType().Name, ex.Message, SignalData.GetUuidInHex6(uuid), connectorNo, channelNo);
            }
        }

        /// <summary>
        /// Read the zero objects of the specified signal from the device.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        public void ReadZero(SignalData signalData)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "ReadZero()", "SignalData"));
            }

            try
            {
                ZeroOffset read = SELDAVIK.QuantumX.QXSystem.ReadZero(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.ConnectorType);
                // The zero object is updated in place when it already exists, so existing
                // references to it stay valid.
                if (null != signalData.ZeroOffsetObj)
                {
                    signalData.ZeroOffsetObj.ConvertFromXML(read.ConvertToXML());
                }
                else
                {
                    signalData.ZeroOffsetObj = read;
                }
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("ReadZero", signalData.UUID, ex, true);
            }
        }

        /// <summary>
        /// Write the specified zero objects to the device. Afterwards read back to verify.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="zeroObject">The zero object to be written to the device.</param>
        public void SetZero(SignalData signalData, object zeroObject)
        {
            ZeroOffset write = zeroObject as ZeroOffset;
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetZero()", "SignalData"));
            }
            else if (null == write)
            {
                throw new ArgumentNullException("zeroObject",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetZero()", "ZeroOffset"));
            }

            string oldStatus = m_XDevices.DoGetStatusText();

            // The resource culture is switched to English only for the log line, so log output
            // stays English while the UI stays localized.
            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Zero balancing: {0}.{1}.{2}", signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
            clsDevices_Resources.Culture = null;
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__setting_23_1, oldStatus, signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                SELDAVIK.QuantumX.QXSystem.AssignZero(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, write);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZero (set)", signalData.UUID, ex, true);
            }

            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Read_zeroing_012, signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
            clsDevices_Resources.Culture = null;
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, oldStatus, signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                ReadZero(signalData);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZero (read)", signalData.UUID, ex, true);
            }

            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Write the specified zero objects to the device or reset them at all. Afterwards read back to verify.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="isReset">True, if the zero objects are to be reset. False, if the given objects are to be written.</param>
        public void SetZero(SignalData signalData, bool isReset)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetZero()", "SignalData"));
            }

            string oldStatus = m_XDevices.DoGetStatusText();

            if (isReset)
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Clear_zeroing_012, signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
                clsDevices_Resources.Culture = null;
                try
                {
                    m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__clearing_23_1, oldStatus, signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                    SELDAVIK.QuantumX.QXSystem.ResetZero(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.ConnectorType);
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetZero (clear)", signalData.UUID, ex, true);
                }
            }
            else
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Zero balancing: {0}.{1}.{2}", signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
                try
                {
                    m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__setting_23_1, oldStatus, signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                    SELDAVIK.QuantumX.QXSystem.AssignZero(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetZero (set)", signalData.UUID, ex, true);
                }
            }

            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Read_zeroing_012, signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
            clsDevices_Resources.Culture = null;
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, oldStatus, signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                ZeroOffset dumpBuffer = SELDAVIK.QuantumX.QXSystem.ReadZero(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.ConnectorType);
                if (null != signalData.ZeroOffsetObj)
                {
                    signalData.ZeroOffsetObj.ConvertFromXML(dumpBuffer.ConvertToXML());
                }
                else
                {
                    signalData.ZeroOffsetObj = dumpBuffer;
                }
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZero (read)", signalData.UUID, ex, true);
            }

            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Assign the zero objects first with a target value of zero, read them back.
        /// Then add (<u>not</u> set!) the old target value as offset.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="targetValue">The target value.</param>
        public void SetZeroWithManualTargetValue(SignalData signalData, double targetValue)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                    "SetZeroWithManualTargetValue()", "SignalData"));
            }

            if (null == signalData.AnalogInChannel && null == signalData.FiberChannel)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                    "SetZeroWithManualTargetValue()", "AnalogInChannel, FiberChannel"));
            }

            string oldStatus = m_XDevices.DoGetStatusText();
            ZeroOffset zeroObj = signalData.ZeroOffsetObj;
            // This stores the current target before it is overwritten. A missing target becomes 0.
            double target = zeroObj.Target.GetValueOrDefault();

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Zero balancing with target: {0}.{1}.{2}", signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__setting_23_1,
                    oldStatus, signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                // Step 1 balances with the manual target value. Step 3 then writes the stored
                // target back into the zero object read in step 2.
                QXSystem.AssignZero(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, targetValue);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZeroWithManualTargetValue (set target)", signalData.UUID, ex, true);
            }

            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Read_zeroing_012,
                signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
            clsDevices_Resources.Culture = null;
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1,
                    oldStatus, signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                // zeroObj is the object held by signalData; it must not be null here, and it is
                // refreshed in place.
                zeroObj.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadZero(
                    signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.ConnectorType).ConvertToXML());
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZeroWithManualTargetValue (read 1)", signalData.UUID, ex, true);
            }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set old target value: {0}.{1}.{2}", signalData.UuidInHex6, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__setting_23_1,
                    oldStatus, signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                zeroObj.Target = target;
                QXSystem.AssignZero(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, zeroObj);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZeroWithManualTargetValue (set)", signalData.UUID, ex, true);
            }

            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Read_zeroing_012, signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1));
            clsDevices_Resources.Culture = null;
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, oldStatus, signalData.UUID, (signalData.ConnectorNo + 1), (signalData.ChannelNo + 1)));
                zeroObj.ConvertFromXML(SELDAVIK.QuantumX.QXSystem.ReadZero(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.ConnectorType).ConvertToXML());
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZeroWithManualTargetValue (read 2)", signalData.UUID, ex, true);
            }

            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Write the specified zero objects to the device. Afterwards read back to verify.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="zeroObject">The zero object to be written to the device.</param>
        public void SetZeroMath(SignalData signalData, object zeroObject)
        {
            ZeroOffset write = zeroObject as ZeroOffset;
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetZero()", "SignalData"));
            }
            else if (null == write)
            {
                throw new ArgumentNullException("zeroObject",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetZero()", "ZeroOffset"));
            }

            string oldStatus = m_XDevices.DoGetStatusText();
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Zero balancing: {0}.{1}.{2}", signalData.UuidInHex6, "M", (signalData.ChannelNo + 1));
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__setting_23_1, oldStatus, signalData.UUID, "M", (signalData.ChannelNo + 1)));
                SELDAVIK.QuantumX.QXSystem.AssignZeroMath(signalData.UUID, signalData.ChannelNo, write);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZeroMath (set)", signalData.UUID, ex, true);
            }

            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Read_zeroing_012, signalData.UUID, "M", (signalData.ChannelNo + 1));
            clsDevices_Resources.Culture = null;
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, oldStatus, signalData.UUID, "M", (signalData.ChannelNo + 1)));
                // Unlike SetZero, the math read-back replaces ZeroOffsetObj with a new instance
                // instead of updating it in place.
                zeroObject = SELDAVIK.QuantumX.QXSystem.ReadZeroMath(signalData.UUID, signalData.ChannelNo);
                signalData.ZeroOffsetObj = (ZeroOffset)zeroObject;
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZeroMath (read)", signalData.UUID, ex, true);
            }

            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Write the specified zero objects to the device or reset them at all. Afterwards read back to verify.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="isReset">True, if the zero objects are to be reset. False, if the given objects are to be written.</param>
        public void SetZeroMath(SignalData signalData, bool isReset)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetZero()", "SignalData"));
            }

            string oldStatus = m_XDevices.DoGetStatusText();
            if (isReset)
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Clear_zeroing_012, signalData.UuidInHex6, "M", (signalData.ChannelNo + 1));
                clsDevices_Resources.Culture = null;
                try
                {
                    m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__clearing_23_1, oldStatus, signalData.UuidInHex6, "M", (signalData.ChannelNo + 1)));
                    SELDAVIK.QuantumX.QXSystem.ResetZeroMath(signalData.UUID, signalData.ChannelNo);
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetZeroMath (clear)", signalData.UUID, ex, true);
                }
            }
            else
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Zero balancing: {0}.{1}.{2}", signalData.UuidInHex6, "M", (signalData.ChannelNo + 1));
                try
                {
                    m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__setting_23_1, oldStatus, signalData.UuidInHex6, "M", (signalData.ChannelNo + 1)));
                    SELDAVIK.QuantumX.QXSystem.AssignZeroMath(signalData.UUID, signalData.ChannelNo);
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetZeroMath (set)", signalData.UUID, ex, true);
                }
            }

            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Read_zeroing_012, signalData.UuidInHex6, "M", (signalData.ChannelNo + 1));
            clsDevices_Resources.Culture = null;
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, oldStatus, signalData.UuidInHex6, "M", (signalData.ChannelNo + 1)));
                ZeroOffset dumpBuffer = SELDAVIK.QuantumX.QXSystem.ReadZeroMath(signalData.UUID, signalData.ChannelNo);
                signalData.ZeroOffsetObj = dumpBuffer;
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetZeroMath (read)", signalData.UUID, ex, true);
            }

            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Makes the deep copy by serializing the zero object to XML and deserializing it
        /// again into a new object.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <returns>The cloned zero object.</returns>
        public object CloneZero(SignalData signalData)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "CloneZero()", "SignalData"));
            }
            return signalData.ZeroOffsetObj?.Clone();
        }

        /// <summary>
        /// Gets the first input specified by the given object while taking the <see cref="XDevices.Signal"/> property into account.
        /// </summary>
        /// <param name="editObj">see <see cref="SignalDataEditObject"/>, <see cref="CanTransmitMapping"/>, <see cref="CanTransmitMappingSource"/>, <see cref="EtherCatTransmitChannel"/>, <see cref="ProfinetTransmitChannel"/>, <see cref="MemoryMap"/>, <see cref="PeakModes"/></param>
        /// <returns>The first input reference object.</returns>
        public Input GetFirstInput(object editObj)
        {
            // This cast fails if GetInputRefObjects returns something other than an Input array.
            Input[] refs = (Input[])m_XDevices.Signal.GetInputRefObjects(editObj);
            if (null == refs || 0 == refs.Length)
            {
                return null;
            }
            return refs[0];
        }

        /// <summary>
        /// Writes the whole output object to the device and reads it back.
        /// </summary>
        /// <param name="signalData">The signal data object to set the new param object. It must be a "leaf", that means it must have no signals.</param>
        /// <param name="outputObj">The target object this framework internally uses to set the parameters.
        /// This can either be an <see cref="SELDAVIK.DeviceComponents.AnalogOutChannel"/>,
        /// <see cref="SELDAVIK.DeviceComponents.CanTransmitChannel"/>, <see cref="SELDAVIK.DeviceComponents.CanTransmitMappings"/>,
        /// <see cref="SELDAVIK.DeviceComponents.EtherCatTransmitChannel"/>, <see cref="SELDAVIK.DeviceComponents.ProfinetTransmitChannel"/>
        /// or <see cref="SELDAVIK.DeviceComponents.MemoryMap"/> object.</param>
        /// <param name="rowNo">The row number of the element in the spreadsheet.</param>
        /// <param name="setter">A method that first sets and then displays a value in the spreadsheet.</param>
        /// <returns>True if it is <see cref="SELDAVIK.DeviceComponents.CanTransmitMappings"/>. False otherwise.</returns>
        public bool SetOutput(SignalData signalData, object outputObj, int rowNo, SetSignalDataDelegate setter)
        {
            bool res = false;
            AnalogOutChannel aOut = outputObj as AnalogOutChannel;
            CanTransmitChannel cTChan = outputObj as CanTransmitChannel;
            CanTransmitMappings cTMappings = outputObj as CanTransmitMappings;
            EtherCatTransmitChannel eTChan = outputObj as EtherCatTransmitChannel;
            ProfinetTransmitChannel pTChan = outputObj as ProfinetTransmitChannel;
            MemoryMap mMap = outputObj as MemoryMap;
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetOutput()", "SignalData"));
            }
            else if (false == signalData.IsAdditionalConnector && false == signalData.IsCanTransmitMappingMessage && false == signalData.IsCanTransmitChannel && false == signalData.IsXcpMemoryMapping)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetOutput()", "AdditionalConnector"));
            }
            else if (null == aOut && null == cTChan && null == cTMappings && null == eTChan && null == pTChan && null == mMap)
            {
                throw new ArgumentNullException("outputObj",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetOutput()", "AnalogOutChannel or CanTransmitChannel or CanTransmitMappings or EtherCatTransmitChannel or ProfinetTransmitChannel or MemoryMap"));
            }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set output {1:X12}.{2} - {0:HH:mm:ss.FFF}", DateTime.Now, signalData.UUID, signalData.ChannelNo + 1);

            string oldStatus = m_XDevices.DoGetStatusText();
            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__assigning_23_1, oldStatus, signalData.UUID, outputObj.GetType().Name, signalData.ChannelNo + 1));
                if (null != aOut)
                {
                    SELDAVIK.QuantumX.QXSystem.AssignAnalogOutChannel(signalData.UUID, signalData.ConnectorNo, aOut);
                }
                else if (null != cTChan)
                {
                    SELDAVIK.QuantumX.QXSystem.AssignCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, cTChan);
                }
                else if (null != cTMappings)
                {
                    // For CAN mappings the setter is skipped, and true tells the caller to refresh
                    // the rows itself.
                    res = true;
                    SELDAVIK.QuantumX.QXSystem.AssignCanTransmitMappings(signalData.UUID, signalData.ConnectorNo, cTMappings);
                }
                else if (null != eTChan)
                {
                    SELDAVIK.QuantumX.QXSystem.AssignEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, eTChan);
                }
                else if (null != pTChan)
                {
                    SELDAVIK.QuantumX.QXSystem.AssignProfinetTransmitChannel(signalData.UUID, signalData.ConnectorNo, pTChan);
                }
                else if (null != mMap)
                {
                    SELDAVIK.QuantumX.QXSystem.AssignXcpOnEthernetMemoryMap(signalData.UUID, signalData.ChannelNo, mMap);
                }
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetOutput (assign output)", signalData.UUID, ex, true);
            }

            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, oldStatus, signalData.UUID, outputObj.GetType().Name, signalData.ChannelNo + 1));
                if (null != aOut)
                {
                    aOut = SELDAVIK.QuantumX.QXSystem.ReadAnalogOutChannel(signalData.UUID, signalData.ConnectorNo);
                    signalData.AnalogOutChannel.ConvertFromXML(aOut.ConvertToXML());
                }
                else if (null != cTChan)
                {
                    cTChan = SELDAVIK.QuantumX.QXSystem.ReadCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                    signalData.CanTransmitChannel.ConvertFromXML(cTChan.ConvertToXML());
                }
                else if (null != cTMappings)
                {
                    ReadCanTransmitMapping(signalData, cTMappings);
                }
                else if (null != eTChan)
                {
                    eTChan = SELDAVIK.QuantumX.QXSystem.ReadEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                    signalData.EtherCatTransmitChannel.ConvertFromXML(eTChan.ConvertToXML());
                }
                else if (null != pTChan)
                {
                    pTChan = SELDAVIK.QuantumX.QXSystem.ReadProfinetTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                    signalData.ProfinetTransmitChannel.ConvertFromXML(pTChan.ConvertToXML());
                }
                else if (null != mMap)
                {
                    mMap = SELDAVIK.QuantumX.QXSystem.ReadXcpOnEthernetMemoryMap(signalData.UUID, signalData.ChannelNo);
                    signalData.XcpOnEthernetMemoryMapping.ConvertFromXML(mMap.ConvertToXML());
                }
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetOutput (read output)", signalData.UUID, ex, true);
            }

            if (null != setter && false == res)
            {
                setter(rowNo, signalData);
            }
            m_XDevices.DoSetStatusText(oldStatus);
            return res;
        }

        /// <summary>
        /// Activate or deactivate the output enable on the selected MX460 device.
        /// Then read back to verify.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="enable">True, to activate the output enable. False, to deactivate.</param>
        public void SetMX460OutputEnable(SignalData signalData, bool enable)
        {
            if (false == signalData.IsMX460Connector4)
            {
                return;
            }
            try
            {
                QXSystem.AssignOutputEnable(signalData.UUID, signalData.Sensor, enable);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetMX460OutputEnable (assign)", signalData.UUID, ex, true);
            }
            try
            {
                signalData.IsMX460OutputEnable = QXSystem.ReadOutputEnable(
                    signalData.UUID, signalData.Sensor);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetMX460OutputEnable (read)", signalData.UUID, ex, true);
            }
        }

        /// <summary>
        /// Set the output divisor of the selected MX460 device.
        /// Then read back to verify.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="value">The divisor value.</param>
        public void SetMX460OutputDivisor(SignalData signalData, uint value)
        {
            if (false == signalData.IsMX460Connector4)
            {
                return;
            }
            try
            {
                QXSystem.AssignOutputDivisor(signalData.UUID, signalData.Sensor, (int)value);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetMX460OutputDivisor (assign)", signalData.UUID, ex, true);
            }
            try
            {
                signalData.MX460OutputDivisor = (uint)QXSystem.ReadOutputDivisor(
                    signalData.UUID, signalData.Sensor);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetMX460OutputDivisor (read)", signalData.UUID, ex, true);
            }
        }

        /// <summary>
        /// Sets the CAN ID for the specified object either as <see cref="CanTransmitMappingMessage"/> with given signal data,
        /// or as one CAN transmit message within the <see cref="CanTransmitChannel"/>.
        /// </summary>
        /// <param name="signalData">The signal data object.</param>
        /// <param name="messageID">The new message ID.</param>
        /// <param name="rowNo">The row number of the element in the spreadsheet.</param>
        /// <param name="setter">A method that first sets and then displays a value in the spreadsheet.</param>
        public void SetCanID(SignalData signalData, uint messageID, int rowNo, SetSignalDataDelegate setter)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanID()", "SignalData"));
            }

            string oldStatus = m_XDevices.DoGetStatusText();
            m_XDevices.DoSetStatusText(string.Format("{0} - {1}", signalData.ChannelPath, oldStatus));
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - {1}", signalData.ChannelPath, oldStatus);

            if (false == m_XDevices.IsDoMultipleSettings)
            {
                //
                // write
                //
                try
                {
                    if (signalData.IsCanTransmitMappingMessage)
                    {
                        CanTransmitMappings mappingWithIndexes = signalData.Tag as CanTransmitMappings;
                        if (null != mappingWithIndexes)
                        {
                            mappingWithIndexes = (CanTransmitMappings)mappingWithIndexes.Clone();
                            foreach (CanTransmitMappingMessage tmpMessage in mappingWithIndexes.Messages)
                            {
                                tmpMessage.Identifier = messageID;
                                // A standard CAN frame holds IDs up to 2047, so a larger ID forces
                                // extended frame. The frame format is never switched back to
                                // standard.
                                if (2047 < messageID && eExtendedFrame.yes != tmpMessage.ExtendedFrame)
                                {
                                    tmpMessage.ExtendedFrame = eExtendedFrame.yes;
                                }
                            }
                            foreach (CanTransmitMappingSource tmpSource in mappingWithIndexes.Sources)
                            {
                                tmpSource.Identifier = messageID;
                                if (2047 < messageID && eExtendedFrame.yes != tmpSource.ExtendedFrame)
                                {
                                    tmpSource.ExtendedFrame = eExtendedFrame.yes;
                                }
                            }
                            SELDAVIK.QuantumX.QXSystem.AssignCanTransmitMappings(
                                signalData.UUID, signalData.ConnectorNo, mappingWithIndexes);
                        }
                        else
                        {
                            CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetCanID: {0} - Tag is <null>", signalData.ChannelPath);
                        }
                    }
                    else
                    {
                        CanTransmitChannel canTransOut = (CanTransmitChannel)signalData.CanTransmitChannel.Clone();
                        canTransOut.CanTransmitMsg.Identifier = messageID;
                        if (2047 < messageID && eExtendedFrame.yes != canTransOut.CanTransmitMsg.ExtendedFrame)
                        {
                            canTransOut.CanTransmitMsg.ExtendedFrame = eExtendedFrame.yes;
                        }
                        SELDAVIK.QuantumX.QXSystem.AssignCanTransmitChannel(
                            signalData.UUID, signalData.ConnectorNo, canTransOut);
                    }
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetCanID(assign)", signalData.UUID, ex, true);
                }

                //
                // read current
                //
                try
                {
                    if (signalData.IsCanTransmitMappingMessage)
                    {
                        CanTransmitMappings mappingWithIndexes = signalData.Tag as CanTransmitMappings;
                        if (null != mappingWithIndexes)
                        {
                            // The Tag is cleared before the read, so it is consumed even if the
                            // read throws.
                            signalData.Tag = null;
                            CanTransmitMappings res = SELDAVIK.QuantumX.QXSystem.ReadCanTransmitMapping(signalData.UUID, signalData.ConnectorNo, messageID);
                            // If no mapping is found under the new ID, for example because the
                            // write failed, it is read again under the ID the signal had before.
                            if (0 == res.Messages.Length)
                            {
                                res = SELDAVIK.QuantumX.QXSystem.ReadCanTransmitMapping(signalData.UUID, signalData.ConnectorNo, signalData.CanTransmitMappingMessage.Identifier);
                            }
                            // The read-back is copied index by index, so res must have at least as
                            // many messages and sources as the cached mapping.
                            for (int i = 0; i < mappingWithIndexes.Messages.Length; i++)
                            {
                                mappingWithIndexes.Messages[i].ConvertFromXML(res.Messages[i].ConvertToXML());
                            }
                            for (int i = 0; i < mappingWithIndexes.Sources.Length; i++)
                            {
                                mappingWithIndexes.Sources[i].ConvertFromXML(res.Sources[i].ConvertToXML());
                            }
                        }
                    }
                    else
                    {
                        CanTransmitChannel canTrans = SELDAVIK.QuantumX.QXSystem.ReadCanTransmitChannel(
                            signalData.UUID, signalData.ConnectorNo, 0 > signalData.ChannelNo ? 0 : signalData.ChannelNo);
                        signalData.CanTransmitChannel.ConvertFromXML(canTrans.ConvertToXML());
                    }
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetCanID(read)", signalData.UUID, ex, true);
                }

                //
                // show new Message IDs
                //
                if (null != setter)
                {
                    setter(rowNo, signalData);
                }
            }
            else
            {
                m_XDevices.CheckAddMultipleSettings(signalData);
                if (signalData.IsCanTransmitMappingMessage)
                {
                    CanTransmitMappings mappingWithIndexes = signalData.Tag as CanTransmitMappings;
                    if (null != mappingWithIndexes)
                    {
                        foreach (CanTransmitMappingMessage tmpMessage in mappingWithIndexes.Messages)
                        {
                            tmpMessage.Identifier = messageID;
                            if (2047 < messageID && eExtendedFrame.yes != tmpMessage.ExtendedFrame)
                            {
                                tmpMessage.ExtendedFrame = eExtendedFrame.yes;
                            }
                        }
                        foreach (CanTransmitMappingSource tmpSource in mappingWithIndexes.Sources)
                        {
                            tmpSource.Identifier = messageID;
                            if (2047 < messageID && eExtendedFrame.yes != tmpSource.ExtendedFrame)
                            {
                                tmpSource.ExtendedFrame = eExtendedFrame.yes;
                            }
                        }
                    }
                    else
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetCanID: {0} - Tag is <null>", signalData.ChannelPath);
                    }
                }
                else
                {
                    // In multiple-settings mode the cached message is changed directly, not a
                    // clone.
                    CanTransmitMsg canOut = signalData.CanTransmitChannel.CanTransmitMsg;
                    canOut.Identifier = messageID;
                    if (2047 < messageID && eExtendedFrame.yes != canOut.ExtendedFrame)
                    {
                        canOut.ExtendedFrame = eExtendedFrame.yes;
                    }
                }
            }

            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Sets the whole CAN bus (QX) or CAN transmit channels (MX).
        /// </summary>
        /// <param name="signalData">The signal data object to set the new param object. It must be a "leaf", that means it must have no signals.</param>
        /// <param name="canMessages">The whole CAN bus.</param>
        public void SetCanMessages(SignalData signalData, object canMessages)
        {
            CanBus canBus = canMessages as CanBus;

            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanMessages()", "SignalData"));
            }
            else if (null == canBus)
            {
                throw new ArgumentNullException("canMessages",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanMessages()", "CanBus"));
            }

            try
            {
                QXSystem.AssignCanOutChannels(signalData.UUID, signalData.ConnectorNo, canBus.CanOutChannels);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetCanMessages (assign)", signalData.UUID, ex, true);
            }

            try
            {
                // The read-back is copied over the existing array, which must be at least as long
                // as the returned one.
                QXSystem.ReadCanOutChannels(signalData.UUID, signalData.ConnectorNo).CopyTo(signalData.CanOutChannels, 0);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetCanMessages (read)", signalData.UUID, ex, true);
            }
        }

        /// <summary>
        /// Gets the CAN message names as string only for active CAN messages.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <returns>String array of all CAN message names.</returns>
        public SortedList<int, string> GetCanMessageNames(SignalData signalData)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetCanMessageNames()", "SignalData"));
            }

            if (null == signalData.CanBus)
            {
                return null;
            }

            SortedList<int, string> mapped = new SortedList<int, string>();
            foreach (CanOutChannel can in signalData.CanOutChannels)
            {
                if (can.Active == eActive.yes)
                {
                    string txt = String.Format("{0}: {1}", can.ChannelNumber + 1, can.ChannelName);
                    if (string.IsNullOrEmpty(can.ChannelName))
                    {
                        txt += clsDevices_Resources.No_name;
                    }
                    // A duplicate channel number would throw here, because SortedList keys must be
                    // unique.
                    mapped.Add(can.ChannelNumber, txt);
                }
            }
            return mapped;
        }

        /// <summary>
        /// Deactivates all CAN messages.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        public void DeactivateCanMessages(SignalData signalData)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "DeactivateCanMessages()", "SignalData"));
            }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Deactivating all CAN transmit messages");
            CanOutChannel[] newChannels = new CanOutChannel[signalData.CanOutChannels.Length];
            for (int i = 0; i < newChannels.Length; i++)
            {
                newChannels[i] = (CanOutChannel)signalData.CanOutChannels[i].Clone();
                newChannels[i].Active = eActive.no;
            }
            try
            {
                QXSystem.AssignCanOutChannels(signalData.UUID, signalData.ConnectorNo, newChannels);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetCanMessages (assign)", signalData.UUID, ex, true);
            }

            try
            {
                newChannels = QXSystem.ReadCanOutChannels(signalData.UUID, signalData.ConnectorNo);
                newChannels.CopyTo(signalData.CanOutChannels, 0);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetCanMessages (read)", signalData.UUID, ex, true);
            }
        }

        /// <summary>
        /// Sets all given messages to the new ID. If the ID is above 4095 the user may change the frame format to extended frame.
        /// </summary>
        /// <param name="canTransmitObj">The <see cref="CanTransmitMappings"/> or <see cref="CanTransmitChannel"/> object which must have their IDs changed.</param>
        /// <param name="identifier">The new ID.</param>
        public void ChangeCanIDs(object canTransmitObj, uint identifier)
        {
            CanTransmitChannel canTrans = canTransmitObj as CanTransmitChannel;
            CanTransmitMappings canMappings = canTransmitObj as CanTransmitMappings;
            if (null == canMappings && null == canTrans)
            {
                throw new ArgumentNullException("canTransmitObj",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "ChangeCanIDs()", "CanTransmitMappings or CanTransmitChannel"));
            }

            // The value -1 marks "frame format unchanged" and is compared against in every later
            // step.
            eExtendedFrame newExtendedFrame = (eExtendedFrame)(-1);
            // The border is 4096 here, but SetCanID switches to extended frame above 2047, so IDs
            // 2048 to 4095 are treated differently by the two paths.
            eExtendedFrame extendedFrame = (4096 > identifier) ? eExtendedFrame.no : eExtendedFrame.yes;
            string extendedFrameText = CUtil.GetLocalizedEnumText(extendedFrame);

            //
            // were any CAN IDs too high => offer them to increase the frame format to extended
            //
            bool idTooHigh = false;
            if (null != canMappings)
            {
                foreach (CanTransmitMappingMessage mes in canMappings.Messages)
                {
                    if (mes.ExtendedFrame != extendedFrame && eExtendedFrame.yes == extendedFrame)
                    {
                        idTooHigh = true;
                        break;
                    }
                }
                if (false == idTooHigh)
                {
                    foreach (CanTransmitMappingSource mes in canMappings.Sources)
                    {
                        if (mes.ExtendedFrame != extendedFrame && eExtendedFrame.yes == extendedFrame)
                        {
                            idTooHigh = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (canTrans.CanTransmitMsg.ExtendedFrame != extendedFrame && eExtendedFrame.yes == extendedFrame)
                {
                    // Only a message or source still in standard frame while the new ID needs
                    // extended frame counts as too high; nothing is flagged if the new ID fits in
                    // standard frame.
                    idTooHigh = true;
                }
            }

            if (idTooHigh && DialogResult.Yes ==
                CUtil.ShowMsgBox(string.Format(
                    clsDevices_Resources.The_actual_frame_format_is_too_low_for_the_new_CAN_ID_0brDo_you_want_to_change_it_to_1_now,
                    identifier, extendedFrameText),
                clsDevices_Resources.Adapt_setting, eMsgBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                newExtendedFrame = extendedFrame;
            }

            //
            // change the CAN IDs
            //
            if (null != canMappings)
            {
                bool changeBothIDs = DialogResult.Yes ==
                    CUtil.ShowMsgBox(
                        clsDevices_Resources.Do_you_want_to_adapt_the_new_CAN_ID_to_all_associated_messages_and_sources_as_well,
                        clsDevices_Resources.Adapt_setting, eMsgBoxButtons.YesNo, MessageBoxIcon.Question);
                // When the user declines both the ID change and the frame change, nothing is
                // modified.
                if (false == changeBothIDs && newExtendedFrame == (eExtendedFrame)(-1))
                {
                    return;
                }
                foreach (CanTransmitMappingMessage mes in canMappings.Messages)
                {
                    if (changeBothIDs)
                    {
                        mes.Identifier = identifier;
                    }
                    if (newExtendedFrame != (eExtendedFrame)(-1))
                    {
                        mes.ExtendedFrame = newExtendedFrame;
                    }
                }
                foreach (CanTransmitMappingSource sou in canMappings.Sources)
                {
                    if (changeBothIDs)
                    {
                        sou.Identifier = identifier;
                    }
                    if (newExtendedFrame != (eExtendedFrame)(-1))
                    {
                        sou.ExtendedFrame = newExtendedFrame;
                    }
                }
            }
            else if (newExtendedFrame != (eExtendedFrame)(-1))
            {
                canTrans.CanTransmitMsg.ExtendedFrame = newExtendedFrame;
            }

            if (newExtendedFrame != (eExtendedFrame)(-1))
            {
                m_XDevices.ShowAlert(clsDevices_Resources.All_frame_formats_for_CAN_ID_0_set_to_1, identifier, extendedFrameText);
            }
        }

        /// <summary>
        /// Sets all given messages to the new frame format.
        /// </summary>
        /// <param name="canTransmitMappingsObj">The <see cref="CanTransmitMappings"/> object which must have their IDs changed.</param>
        /// <param name="extendedFrameFormat">The new extended frame format.</param>
        public void ChangeCanExtendedFrameFormat(object canTransmitMappingsObj, int extendedFrameFormat)
        {
            CanTransmitMappings canMappings = canTransmitMappingsObj as CanTransmitMappings;
            if (null == canMappings)
            {
                throw new ArgumentNullException("canTransmitMappingsObj",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "ChangeCanExtendedFrameFormat()", "CanTransmitMappings"));
            }

            uint identifier = 0;
            string extendedFrameName = CUtil.GetLocalizedPropertyDisplayName(typeof(CanTransmitMappingMessage), "ExtendedFrame");
            string identifierName = CUtil.GetLocalizedPropertyDisplayName(typeof(CanTransmitMappingMessage), "Identifier");

            //
            // are any CAN IDs too high => cannot change frame format
            //
            bool idTooHigh = false;
            foreach (CanTransmitMappingMessage mes in canMappings.Messages)
            {
                // Only IDs of 4096 or more block a switch away from extended frame.
                if (mes.Identifier >= 4096 && eExtendedFrame.yes != (eExtendedFrame)extendedFrameFormat)
                {
                    idTooHigh = true;
                    identifier = mes.Identifier;
                    break;
                }
            }
            if (false == idTooHigh)
            {
                foreach (CanTransmitMappingSource mes in canMappings.Sources)
                {
                    if (mes.Identifier >= 4096 && eExtendedFrame.yes != (eExtendedFrame)extendedFrameFormat)
                    {
                        idTooHigh = true;
                        identifier = mes.Identifier;
                        break;
                    }
                }
            }

            if (idTooHigh && DialogResult.Yes ==
                CUtil.ShowMsgBox(
                    string.Format("The {0} ({1}) is too high for the new {2}.<br/>Do you want to leave it at '{3}' instead?",
                    identifierName, identifier, extendedFrameName, CUtil.GetLocalizedEnumText(eExtendedFrame.yes)),
                "Adapt setting", eMsgBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                m_XDevices.ShowAlert("{0} left at {1}", extendedFrameName, CUtil.GetLocalizedEnumText(eExtendedFrame.yes));
                // Throwing this exception tells the caller to keep the extended frame format.
                throw new InvalidOperationException("extendedFrameFormat");
            }

            //
            // change the extended frame ansd all sources and messages to the new frame format
            //
            foreach (CanTransmitMappingMessage mes in canMappings.Messages)
            {
                mes.ExtendedFrame = (eExtendedFrame)extendedFrameFormat;
            }
            foreach (CanTransmitMappingSource sou in canMappings.Sources)
            {
                sou.ExtendedFrame = (eExtendedFrame)extendedFrameFormat;
            }
        }

        /// <summary>
        /// Checks whether a CAN mapping consists of a too high CAN ID while the new frame format shall switch to standard (11 bit) format.
        /// </summary>
        /// <param name="canTransmitMappingObj">The <see cref="CanTransmitMappingMessage"/> or <see cref="CanTransmitMappingSource"/> or <see cref="CanTransmitMsg"/> object to check.</param>
        /// <param name="extendedFrameFormat">The potential new extended frame format.</param>
        /// <returns>True, if the new frame format is valid. False, if there are probelms.</returns>
        public bool CheckCanExtendedFrameFormat(object canTransmitMappingObj, int extendedFrameFormat)
        {
            CanTransmitMsg canTransmitMessage = canTransmitMappingObj as CanTransmitMsg;
            CanTransmitMappingMessage mesObj = canTransmitMappingObj as CanTransmitMappingMessage;
            CanTransmitMappingSource sourceObj = canTransmitMappingObj as CanTransmitMappingSource;
            if (null == mesObj && null == sourceObj && null == canTransmitMessage)
            {
                throw new ArgumentNullException("canTransmitMappingObj",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                        "CheckCanExtendedFrameFormat()", "CanTransmitMappingMessage or CanTransmitMappingSource ot CanTransmitMsg"));
            }

            uint identifier = 0;
            string framFormatText = CUtil.GetLocalizedEnumText(eExtendedFrame.yes);

            //
            // are the CAN IDs too high => cannot change frame format
            //
            bool idTooHigh = false;
            if (null != mesObj)
            {
                if (mesObj.Identifier >= 4096 && eExtendedFrame.yes != (eExtendedFrame)extendedFrameFormat)
                {
                    idTooHigh = true;
                    identifier = mesObj.Identifier;
                }
            }
            else if (null != sourceObj)
            {
                if (sourceObj.Identifier >= 4096 && eExtendedFrame.yes != (eExtendedFrame)extendedFrameFormat)
                {
                    idTooHigh = true;
                    identifier = sourceObj.Identifier;
                }
            }
            else if (canTransmitMessage.Identifier.HasValue)
            {
                // A CanTransmitMsg without an identifier always passes the check.
                if (canTransmitMessage.Identifier.Value >= 4096 && eExtendedFrame.yes != (eExtendedFrame)extendedFrameFormat)
                {
                    idTooHigh = true;
                    identifier = canTransmitMessage.Identifier.Value;
                }
            }
            if (idTooHigh && DialogResult.Yes ==
                CUtil.ShowMsgBox(string.Format(
                    clsDevices_Resources.The_actual_CAN_ID_0_is_too_high_for_the_new_frame_formatbrDo_you_want_to_leave_it_at_1_instead,
                    identifier, framFormatText),
                clsDevices_Resources.Adapt_setting, eMsgBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                // This returns false only when the ID is too high and the user chooses to keep
                // extended frame.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Read the CAN transmit mapping objects from the device.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="canTransMappingWithIndexes">The object with indexes representing the platform to which the objects are to be written.
        /// (Used if the objects are read from database and not from UUID.)</param>
        public static void ReadCanTransmitMapping(SignalData signalData, CanTransmitMappings canTransMappingWithIndexes = null)
        {
            if (null == canTransMappingWithIndexes)
            {
                canTransMappingWithIndexes = signalData.CanTransmitMapping;
            }

            CanTransmitMappings readAll = SELDAVIK.QuantumX.QXSystem.ReadCanTransmitMappings(signalData.UUID, signalData.ConnectorNo);
            CanTransmitMappings target = signalData.CanTransmitMappings;
            // Messages and sources are refreshed in separate try blocks, so a failure in one does
            // not stop the other.
            if (target.Messages != null && 0 < target.Messages.Length)
            {
                try
                {
                    CanTransmitMappingMessage[] trgtMses = target.Messages;
                    CanTransmitMappingMessage[] rldMses = readAll.Messages;
                    foreach (CanTransmitMappingMessage tmpMessage in canTransMappingWithIndexes.Messages)
                    {
                        int i = tmpMessage.Number;
                        // Each cached entry is refreshed at the slot given by its Number, so the
                        // device array must contain that index; an out-of-range index only logs an
                        // error and leaves the remaining entries unrefreshed.
                        trgtMses[i].ConvertFromXML(rldMses[i].ConvertToXML());
                    }
                }
                catch (Exception ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error reading messages: {0} - {1}", ex.GetType().Name, ex.Message);
                }
            }

            if (target.Sources != null && 0 < target.Sources.Length)
            {
                try
                {
                    CanTransmitMappingSource[] trgtSrcs = target.Sources;
                    CanTransmitMappingSource[] rldSrcs = readAll.Sources;
                    foreach (CanTransmitMappingSource tmpSource in canTransMappingWithIndexes.Sources)
                    {
                        int i = tmpSource.Number;
                        trgtSrcs[i].ConvertFromXML(rldSrcs[i].ConvertToXML());
                    }
                }
                catch (Exception ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error reading sources: {0} - {1}", ex.GetType().Name, ex.Message);
                }
            }
        }

        /// <summary>
        /// Gets all active <see cref="SignalData"/> which hold an object of type <see cref="CanTransmitChannel"/>
        /// of the specified device within their <see cref="SignalData.UUID"/> and <see cref="SignalData.ConnectorNo"/> properties.
        /// </summary>
        /// <param name="signalData">A signalData object to get UUID and connector number from.
        /// All active signalData objects associated to these informations are returned.</param>
        /// <returns>An array. If the given object is null, null is returned.</returns>
        public List<SignalData> GetActiveCanTransmitChannels(SignalData signalData)
        {
            if (null == signalData)
            {
                return null;
            }

            UInt64 uuid = signalData.UUID;
            int connectorNo = signalData.ConnectorNo;
            List<SignalData> actSigDats = m_ActiveAdditionalSignalDatas.FindAll(
                sd => sd.UUID == uuid && sd.ConnectorNo == connectorNo && (sd.IsCanTransmitChannelActive || sd.IsCanTransmitMappingMessageActive));
            // Sorting is by connector, then channel, then signal number.
            if (1 < actSigDats.Count)
            {
                actSigDats.Sort(m_SignalDataComparison);
            }
            return actSigDats;
        }

        /// <summary>
        /// Removes all SignalData objects with the same identifier (besides the first one with this identifier).
        /// </summary>
        /// <param name="signalDatas">Object with SignalData objects in it.</param>
        public static void RemoveMessagesOfDuplicateIdentifer(List<SignalData> signalDatas)
        {
            // Because later duplicates are removed, the list keeps its first entry for each
            // identifier. Every element must have a non-null CanTransmitMappingMessage.
            for (int i = 0; i < signalDatas.Count - 1; i++)
            {
                List<SignalData> remove = new List<SignalData>();
                uint ident = signalDatas[i].CanTransmitMappingMessage.Identifier;
                for (int j = i + 1; j < signalDatas.Count; j++)
                {
                    SignalData SigDat = signalDatas[j];
                    if (SigDat.CanTransmitMappingMessage.Identifier == ident)
                    {
                        remove.Add(SigDat);
                    }
                }
                foreach (SignalData SigDat in remove)
                {
                    signalDatas.Remove(SigDat);
                }
            }
        }

        /// <summary>
        /// Gets the CAN transmit mapping objects as reference indexes.
        /// </summary>
        /// <param name="signalDatas">The list of SignalData objects.</param>
        /// <param name="canTransmitMappings">The output list of CAN transmit mapping objects.</param>
        public static void GetCanTransmitMappings(List<SignalData> signalDatas, out List<object> canTransmitMappings)
        {
            canTransmitMappings = new List<object>();
            foreach (SignalData signalData in signalDatas)
            {
                canTransmitMappings.Add(signalData.CanTransmitMapping);
            }
        }

        /// <summary>
        /// Gets the CAN message transmission type of the object specified by the given SignalData object.
        /// </summary>
        /// <param name="signalData">An active SignalData object.</param>
        /// <returns>A clone of the object if it exists. null otherwise.</returns>
        /// <remarks>In fact this is a gettter method with the semantics of a property.</remarks>
        public static object GetCanMessageTransmissionType(SignalData signalData)
        {
            return signalData?.CanTransmitMappingMessage?.TransmissionType.Clone();
        }

        /// <summary>
        /// Sets the CAN transmission type to all following selected CAN Trans Mapping SignalData objects (channels).
        /// </summary>
        /// <param name="signalDatas">The existing CAN Trans Mapping SignalData objects to write to.</param>
        /// <param name="canTransmissionTypeObj">The new Can transmission type object.</param>
        /// <param name="incrementProgress">The method that increments the progress by the given percentage.</param>
        public void SetCanMessageTransmissionTypes(IList<SignalData> signalDatas, object canTransmissionTypeObj, Action<double> incrementProgress)
        {
            if (canTransmissionTypeObj is CanTransmissionType newCanTransType)
            {
                // Progress adds up to 85 across all items plus 5 at the end. An empty list divides
                // by zero, giving infinity rather than an exception.
                double inc = 85d / signalDatas.Count;
                List<CanTransmitMappingMessage> messages = new List<CanTransmitMappingMessage>();
                ulong uuid = 0;
                int connectorNo = -1;

                // Messages are collected per device and connector and written as one batch, so a
                // module switch flushes the batch before the next module starts.
                void AssignMessagesOfCurrentConnector()
                {
                    if (0 < messages.Count)
                    {
                        try
                        {
                            SELDAVIK.QuantumX.QXSystem.AssignCanTransmitMappings(uuid, connectorNo,
                                new CanTransmitMappings(messages.ToArray(), null));
                        }
                        catch (Exception ex)
                        {
                            m_XDevices.ProcessProblems("SetCanMessageTransmissionTypes(assign)", uuid, ex, true);
                        }
                        messages.Clear();
                    }
                }

                m_XDevices.MultipleSettingsBegin(XDevices.eMultipleSettingsType.CanTrans);

                foreach (SignalData signalData in signalDatas)
                {
                    // progress bar
                    if (null != incrementProgress)
                    {
                        incrementProgress(inc);
                    }

                    if (uuid != signalData.UUID || connectorNo != signalData.ConnectorNo)
                    {
                        // assign the already found messages of the same UUID and connector right away so that a potential out of tiome exception does not loose them
                        AssignMessagesOfCurrentConnector();

                        // notify the increased value when switching to another QX module
                        m_XDevices.CheckAddMultipleSettings(signalData);

                        uuid = signalData.UUID;
                        connectorNo = signalData.ConnectorNo;
                    }
                    CanTransmitMappingMessage newMessage = (CanTransmitMappingMessage)signalData.CanTransmitMappingMessage.Clone();
                    newMessage.TransmissionType.ConvertFromXML(newCanTransType.ConvertToXML());
                    messages.Add(newMessage);
                }

                // assign the last found messages
                AssignMessagesOfCurrentConnector();

                // progress bar
                if (null != incrementProgress)
                {
                    incrementProgress(5);
                }

                m_XDevices.MultipleSettingsEnd(true);
            }
        }

        /// <summary>
        /// Gets the CAN transmission source type meas val object of the object specified by the given SignalData object.
        /// </summary>
        /// <param name="signalData">An active SignalData object.</param>
        /// <returns>A clone of the object if it exists. null otherwise.</returns>
        /// <remarks>In fact this is a gettter method with the semantics of a property.</remarks>
        public static object GetCanTransmissionSourceTypeMeasVal(SignalData signalData)
        {
            CanTransmitMappingSource mappingSource = signalData?.CanTransmitMappingSources?.FirstOrDefault();
            if (eCanTransmissionSourceTypes.MeasVal != mappingSource?.Type.ActiveType)
            {
                return null;
            }
            return mappingSource.Type.MeasVal.Clone();
        }

        /// <summary>
        /// Sets the CAN transmission source type meas val to all following selected CAN Trans Mapping SignalData objects (sources).
        /// </summary>
        /// <param name="signalDatas">The existing CAN Trans Mapping SignalData objects to write to.</param>
        /// <param name="canTransmissionSourceTypeMeasValObj">The new Can transmission source type meas val object.</param>
        /// <param name="incrementProgress">The method that increments the progress by the given percentage.</param>
        public void SetCanMessageTransmissionSourceTypeMeasVals(IList<SignalData> signalDatas, object canTransmissionSourceTypeMeasValObj, Action<double> incrementProgress)
        {
            if (canTransmissionSourceTypeMeasValObj is CanTransmissionSourceTypeMeasVal newCanTransSourceTypeMeasVal)
            {
                double inc = 85d / signalDatas.Count;
                List<CanTransmitMappingSource> sources = new List<CanTransmitMappingSource>();
                ulong uuid = 0;
                int connectorNo = -1;

                void AssignMappingSourcesOfCurrentConnector(List<CanTransmitMappingSource> canTransmitMappingSources)
                {
                    if (0 < sources.Count)
                    {
                        try
                        {
                            // The argument passed in is the same list as the captured sources
                            // field; the method clears that list after writing.
                            SELDAVIK.QuantumX.QXSystem.AssignCanTransmitMappings(uuid, connectorNo,
                                new CanTransmitMappings(null, canTransmitMappingSources.ToArray()));
                        }
                        catch (Exception ex)
                        {
                            m_XDevices.ProcessProblems("SetCanMessageTransmissionSourceTypeMeasVals(assign)", uuid, ex, true);
                        }
                        sources.Clear();
                    }
                }

                m_XDevices.MultipleSettingsBegin(XDevices.eMultipleSettingsType.CanTrans);
                foreach (SignalData signalData in signalDatas)
                {
                    // progress bar
                    if (null != incrementProgress)
                    {
                        incrementProgress(inc);
                    }

                    if (uuid != signalData.UUID || connectorNo != signalData.ConnectorNo)
                    {
                        // assign the already found messages of the same UUID and connector right away so that a potential out of tiome exception does not loose them
                        AssignMappingSourcesOfCurrentConnector(sources);

                        // notify the increased value when switching to another QX module
                        m_XDevices.CheckAddMultipleSettings(signalData);

                        uuid = signalData.UUID;
                        connectorNo = signalData.ConnectorNo;
                    }
                    string canTransmissionSourceTypeMeasValXml = newCanTransSourceTypeMeasVal.ConvertToXML();
                    // Select is lazy, but AddRange runs it right away, so the XML captured above
                    // is applied before the next iteration.
                    var newSources = signalData.CanTransmitMappingSources.Select(source =>
                    {
                        CanTransmitMappingSource newMessage = (CanTransmitMappingSource)source.Clone();
                        newMessage.Type.MeasVal.ConvertFromXML(canTransmissionSourceTypeMeasValXml);
                        return newMessage;
                    });
                    sources.AddRange(newSources);
                }

                // assign the last found messages
                AssignMappingSourcesOfCurrentConnector(sources);

                // progress bar
                if (null != incrementProgress)
                {
                    incrementProgress(5);
                }

                m_XDevices.MultipleSettingsEnd(true);
            }
        }

        /// <summary>
        /// Sets the channel of a selected EtherCAT Slave for a given index and Activation status.
        /// </summary>
        /// <param name="etherCatObj">The EtherCAT Slave device</param>
        /// <param name="index">The index to be set</param>
        /// <param name="isActive">The Activiation status of this index</param>
        public void SetEtherCatChannelActive(object etherCatObj, int index, bool isActive)
        {
            if (etherCatObj is EtherCAT ethCAT)
            {
                // The index is not range-checked; a wrong index throws.
                ethCAT.EtherCatTransmitChannels[index].Active = isActive ? eActive.yes : eActive.no;
            }
        }

        /// <summary>
        /// Sets the channel of a selected Profinet Slave for a given index and Activation status.
        /// </summary>
        /// <param name="profinetObj">The Profinet Slave device</param>
        /// <param name="index">The index to be set</param>
        /// <param name="isActive">The Activiation status of this index</param>
        public void SetProfinetChannelActive(object profinetObj, int index, bool isActive)
        {
            if (profinetObj is Profinet profinet)
            {
                profinet.TransmitChannels[index].Active = isActive ? eActive.yes : eActive.no;
            }
        }

        /// <summary>
        /// Gets all active sub-channels of the parent item.
        /// </summary>
        /// <param name="signalData">Any of the parent channels.</param>
        /// <returns>All active sub-channels.</returns>
        public List<SignalData> GetActiveProfinetChannels(SignalData signalData)
        {
            if (null == signalData)
            {
                return null;
            }
            UInt64 uuid = signalData.UUID;
            int connectorNo = signalData.ConnectorNo;
            List<SignalData> actSigDats = m_ActiveAdditionalSignalDatas.FindAll(
                sd => sd.UUID == uuid && sd.ConnectorNo == connectorNo && sd.IsProfinetTransmitChannelActive);
            if (1 < actSigDats.Count)
            {
                actSigDats.Sort(m_SignalDataComparison);
            }
            return actSigDats;
        }

        /// <summary>
        /// Sets the XCP on Ethernet memory mapping for a selected XCP device for a given index and Activation status.
        /// </summary>
        /// <param name="xcpOnEthernetObj">The XCP on Ethernet device.</param>
        /// <param name="index">The index to be set.</param>
        /// <param name="isActive">The Activation status of this index.</param>
        public void SetXcpOnEthernetMemoryMappingActive(object xcpOnEthernetObj, int index, bool isActive)
        {
            if (xcpOnEthernetObj is XcpOnEthernet xcpOnEthernet)
            {
                xcpOnEthernet.MemoryMaps[index].Active = isActive ? eActive.yes : eActive.no;
            }
        }

        /// <summary>
        /// Gets all active XCP memory maps of the parent item.
        /// </summary>
        /// <param name="signalData">The parent device.</param>
        /// <returns>All active XCP memory maps.</returns>
        public List<SignalData> GetActiveXcpOnEthernetMemoryMappings(SignalData signalData)
        {
            if (null == signalData)
            {
                return null;
            }
            UInt64 uuid = signalData.UUID;
            List<SignalData> actSigDats = m_ActiveAdditionalSignalDatas.FindAll(
                sd => sd.UUID == uuid && sd.IsXcpOnEthernetMemoryMappingActive);
            if (1 < actSigDats.Count)
            {
                actSigDats.Sort(m_SignalDataComparison);
            }
            return actSigDats;
        }

        /// <summary>
        /// Set the memory address of an XCP on Ethernet memory mapping.
        /// </summary>
        /// <param name="signalData">An XCP memory mapping signal data item.</param>
        /// <param name="memoryAddress">The memory address.</param>
        /// <param name="rowNo">The row number of the element in the spreadsheet.</param>
        /// <param name="setter">Reference to the delegate method for setting the TreeList node values.</param>
        public void SetXcpMemoryAddress(SignalData signalData, uint memoryAddress, int rowNo, SetSignalDataDelegate setter)
        {
            if (null == signalData)
            {
                throw new ArgumentNullException("signalData",
                    string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetXcpMemoryAddress()", "SignalData"));
            }

            string oldStatus = m_XDevices.DoGetStatusText();
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - {1}", signalData.ChannelPath, oldStatus);

            if (false == signalData.IsXcpMemoryMapping)
            {
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "{0} is not a XCP on Ethernet memory map entry", signalData.ChannelPath);
                return;
            }

            m_XDevices.DoSetStatusText(signalData.ChannelPath + " - " + oldStatus);

            if (false == m_XDevices.IsDoMultipleSettings)
            {
                //
                // write
                //
                try
                {
                    MemoryMap activeMemoryMap = signalData.XcpOnEthernetMemoryMapping;
                    if (null != activeMemoryMap)
                    {
                        activeMemoryMap = (MemoryMap)activeMemoryMap.Clone();
                        // The unsigned address is cast to int; addresses above int.MaxValue become
                        // negative.
                        activeMemoryMap.Address = (int)memoryAddress;

                        SELDAVIK.QuantumX.QXSystem.AssignXcpOnEthernetMemoryMap(
                            signalData.UUID, signalData.ChannelNo, activeMemoryMap);
                    }
                    else
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetXcpMemoryAddress: {0} - Memory map not found", signalData.ChannelPath);
                    }
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetXcpMemoryAddress(assign)", signalData.UUID, ex, true);
                }

                //
                // read current
                //
                try
                {
                    MemoryMap activeMemoryMap = SELDAVIK.QuantumX.QXSystem.ReadXcpOnEthernetMemoryMap(signalData.UUID, signalData.ChannelNo);
                    if (null != activeMemoryMap)
                    {
                        signalData.XcpOnEthernetMemoryMapping.ConvertFromXML(activeMemoryMap.ConvertToXML());
                    }
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetXcpMemoryAddress(read)", signalData.UUID, ex, true);
                }

                if (null != setter)
                {
                    setter(rowNo, signalData);
                }
            }
            else
            {
                m_XDevices.CheckAddMultipleSettings(signalData);
                if (signalData.IsXcpMemoryMapping)
                {
                    MemoryMap activeMemoryMap = signalData.XcpOnEthernetMemoryMapping;
                    if (null != activeMemoryMap)
                    {
                        activeMemoryMap.Address = (int)memoryAddress;
                    }
                    else
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetXcpMemoryAddress: {0} - Memory map not found", signalData.ChannelPath);
                    }
                }
            }

            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Sets the sources of XCP memory mappings of a memory mapping object according to the selected other signal data objects.
        /// </summary>
        /// <param name="selectedSignalData">The existing memory maps object to write to.</param>
        /// <param name="treeNodes">The TreeList nodes being dragged & dropped or copied & pasted.</param>
        /// <param name="incrementProgress">The method that increments the progress by the given percentage.</param>
        public void SetXcpOnEthernetMemoryMappingSources(SignalData selectedSignalData, IEnumerable<Node> treeNodes, Action<double> incrementProgress)
        {
            m_XDevices.CheckAddMultipleSettings(selectedSignalData);

            // set the XCP on EtherNet memory maps
            MemoryMap[] memoryMaps = selectedSignalData.XcpOnEthernetMemoryMappings;
            // Memory maps are filled in order from the dropped nodes that carry SignalData; once
            // the nodes run out, the remaining maps are deactivated.
            double inc = 90d / memoryMaps.Length;
            // The enumerator is disposed explicitly after the loop because it is stepped by hand
            // instead of by foreach.
            IEnumerator<Node> treeNodeEmum = treeNodes.Where(node => node.Tag is SignalData).GetEnumerator();
            foreach (MemoryMap memoryMap in memoryMaps)
            {
                // progress bar
                if (null != incrementProgress)
                {
                    incrementProgress(inc);
                }

                if (treeNodeEmum.MoveNext())
                {
                    // signal data of one slot has been found
                    SignalData srcSigDat = (SignalData)treeNodeEmum.Current?.Tag;
                    memoryMap.Active = eActive.yes;
                    memoryMap.Input.SignalReference = srcSigDat?.SignalReference;
                    // The module reference is built as "UUID=" followed by the 12-digit hex UUID.
                    memoryMap.Input.ModuleReference = "UUID=" + srcSigDat?.UuidInHex12;               
                }
                else
                {
                    // no more signal data to copy => deactivate the rest
                    memoryMap.Active = eActive.no;
                }
            }
            treeNodeEmum.Dispose();
        }

        /// <summary>
        /// Sets the digital I/O pin mode.
        /// </summary>
        /// <param name="signalData">The object which holds all other necessary properties.</param>
        /// <param name="channelType">The new digital I/O pin mode.</param>
        public void SetDigitalIOPinType(SignalData signalData, SignalData.eChannelTypes channelType)
        {
            // Nothing is done when the pin type is unchanged.
            if (channelType == signalData.ChannelType)
            {
                return;
            }
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set digital I/O pin type of {1:X12}.{2} to {3} - {0:HH:mm:ss.FFF}",
                            DateTime.Now, signalData.UUID, (signalData.ChannelNo + 1), channelType);

            string oldStatus = m_XDevices.DoGetStatusText();
            if (false == m_XDevices.IsDoMultipleSettings)
            {
                try
                {
                    m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__assigning_connector_type_2_1, oldStatus, signalData.UUID, (signalData.ChannelNo + 1)));
                    Pin pin = (Pin)signalData.DigitalIOPin.Clone();
                    pin.ActiveType = ((SignalData.eChannelTypes.DigitalIn == channelType) ? eDigitalIOMode.DigitalInput : eDigitalIOMode.DigitalOutput);
                    QXSystem.AssignDigitalIOPin(signalData.UUID, pin);
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetDigitalIOPinType (assign)", signalData.UUID, ex, true);
                }

                try
                {
                    clsDevices_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, clsDevices_Resources._0__reading_connector_type_2_1, oldStatus, signalData.UUID, (signalData.ChannelNo + 1));
                    clsDevices_Resources.Culture = null;
                    m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_connector_type_2_1, oldStatus, signalData.UUID, (signalData.ChannelNo + 1)));
                    Pin pin = QXSystem.ReadDigitalIOPin(signalData.UUID, signalData.ChannelNo);
                    if (null != pin)
                    {
                        signalData.DigitalIOPin.ConvertFromXML(pin.ConvertToXML());
                    }
                }
                catch (Exception ex)
                {
                    m_XDevices.ProcessProblems("SetDigitalIOPinType (read)", signalData.UUID, ex, true);
                }
            }
            else
            {
                signalData.DigitalIOPin.ActiveType = ((SignalData.eChannelTypes.DigitalIn == channelType) ? eDigitalIOMode.DigitalInput : eDigitalIOMode.DigitalOutput);
            }

            // This runs in both modes, unlike the other setters, which register only in
            // multiple-settings mode.
            m_XDevices.CheckAddMultipleSettings(signalData);
            m_XDevices.DoSetStatusText(oldStatus);
        }

        /// <summary>
        /// Sets the state of a digital i/o pin.
        /// </summary>
        /// <param name="signalData">The signal data object to set the new state. It must be a "leaf", that means it must have no signals.</param>
        /// <param name="isSet">True if logical "1". False if "0";</param>
        public void SetDigitalOutPinState(SignalData signalData, bool isSet)
        {
            if (null == signalData)
            {
                return;
            }

            if (false == signalData.IsDigitalOutChannel)
            {
                return;
            }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - Setting digital output pin state DO.{1} to {2}", signalData.UuidInHex6, (signalData.ChannelNo + 1), isSet ? 1 : 0);
            try
            {
                QXSystem.SetDigitalOutPinState(signalData.UUID, signalData.ChannelNo, isSet ? eLogicalOutputState.set : eLogicalOutputState.reset);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetDigitalOutPinState", signalData.UUID, ex, true);
            }
        }

        /// <summary>
        /// Checks usual detection range wavelength settings of a <see cref="FiberChannel"/>.
        /// </summary>
        /// <param name="signalData">The signal data object of a <see cref="FiberChannel"/> to check.</param>
        /// <param name="errorMsg">The error message.</param>
        /// <returns>True if detection range is ok. False if there are problems.</returns>
        public bool IsDetectionRangeOk(SignalData signalData, out string errorMsg)
        {
            errorMsg = null;

            // check detection range
            FiberChannel fc = signalData.FiberChannel;
            double wlLow = fc.DetectionRange.WavelengthLow;
            double wlHigh = fc.DetectionRange.WavelengthHigh;

            // A range with both ends at 0 counts as not specified; any other pair is accepted.
            if (0 == wlLow && 0 == wlHigh)
            {
                errorMsg = string.Format(clsDevices_Resources.No_detection_range_for_channel_0_specified, GetFiberChannelNameAndNumber(fc));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the Fiber Channel name and number as string from its respective <see cref="FiberChannel"/> object.
        /// </summary>
        /// <param name="fiberChannel">The Fiber Channel object.</param>
        /// <returns>The Fiber Channel name and number string.</returns>
        public static string GetFiberChannelNameAndNumber(FiberChannel fiberChannel)
        {
            return string.Format("'{0}' ({1} {2})", fiberChannel.SyncSignal.SignalName, clsDevices_Resources.channel, fiberChannel.Number + 1);
        }

        /// <summary>
        /// Holds fiber channel configuration fields in order to display them properly in a <see cref="FarPoint.Win.Spread.SheetView"/>.
        /// </summary>
        public class FiberChannelConfiguration
        {
            /// <summary>
            /// The overriden channel name displayed in the <see cref="FarPoint.Win.Spread.SheetView"/>.
            /// </summary>
            public string SignalName;
            /// <summary>
            /// The condensed sensor settings to be displayed in form of ({Name} | {Sensitivity} | {Reference Wavelength}).
            /// </summary>
            public string SensorSetting;
            /// <summary>
            /// The fiber channel configuration to be passed to the device using <see cref="SELDAVIK.QuantumX.QXSystem.ConfigureFiberSensor"/>.
            /// </summary>
            public QXSystem.FiberChannelConfig FiberChannelConfig;
        }

        /// <summary>
        /// Returns any <see cref="FiberChannel"/> <see cref="SignalData"/> derivatives of a QX device.
        /// </summary>
        /// <param name="signalData">Reference <see cref="SignalData"/> providing the QX module information to filter.</param>
        /// <returns>A list of <see cref="SignalData"/> that are declared to <b>IsFiberChannel</b>.</returns>
        public IList<object> GetFiberChannelConfigurations(SignalData signalData)
        {
            UInt64 uuid = signalData.UUID;
            int connectorNo = signalData.ConnectorNo;
            return
                m_XDevices.ActiveSignalDatas.FindAll(sd => sd.UUID == uuid && sd.ConnectorNo == connectorNo && sd.IsFiberChannel)
                .Select(
                        sd =>
                               (object)new FiberChannelConfiguration
                                     (

                                      )
                               {
                                   SignalName = sd.SignalName,
                                   SensorSetting = sd.Sensor != null ? SignalData.GetSensorText(sd.Sensor, 0) : clsDevices_Resources.Sensor_not_available,
                                   FiberChannelConfig = new QXSystem.FiberChannelConfig(
                                       sd.ChannelNo,
                                       sd.FiberChannel.Sensor.RefWavelength.GetValueOrDefault(),
                                       (DetectionRange)sd.FiberChannel.DetectionRange.Clone(),
                                       sd.FiberChannel.Active == eActive.yes)
                               }
                       )
                .ToList();
        }

        /// <summary>
        /// Gets the fiber channel number.
        /// </summary>
        /// <param name="fiberChannelConfiguration">The fiber channel configuration object.</param>
        /// <returns></returns>
        public static int GetFiberChannelNumber(object fiberChannelConfiguration)
        {
            return ((FiberChannelConfiguration)fiberChannelConfiguration).FiberChannelConfig.ChannelNumber;
        }

        /// <summary>
        /// Gets the fiber channel signal name.
        /// </summary>
        /// <param name="fiberChannelConfiguration">The fiber channel configuration object.</param>
        /// <returns></returns>
        public static string GetFiberChannelSignalName(object fiberChannelConfiguration)
        {
            return ((FiberChannelConfiguration)fiberChannelConfiguration).SignalName;
        }

        /// <summary>
        /// Gets the fiber channel sensor setting.
        /// </summary>
        /// <param name="fiberChannelConfiguration">The fiber channel configuration object.</param>
        /// <returns></returns>
        public static string GetFiberChannelSensorSetting(object fiberChannelConfiguration)
        {
            return ((FiberChannelConfiguration)fiberChannelConfiguration).SensorSetting;
        }
        /// <summary>
        /// Gets the fiber channel active state.
        /// </summary>
        /// <param name="fiberChannelConfiguration">The fiber channel configuration object.</param>
        /// <returns></returns>
        public static bool GetFiberChannelActive(object fiberChannelConfiguration)
        {
            return ((FiberChannelConfiguration)fiberChannelConfiguration).FiberChannelConfig.IsActive;
        }

        /// <summary>
        /// Gets the low end of the wavelength detection range of a fiber channel configuration.
        /// </summary>
        /// <param name="fiberChannelConfig">The fiber channel configuration object.</param>
        public static double GetFiberChannelDetectionRangeLow(object fiberChannelConfig)
        {
            return ((FiberChannelConfiguration)fiberChannelConfig).FiberChannelConfig.DetectionRange.WavelengthLow;
        }
        
        /// <summary>
        /// Gets the high end of the wavelength detection range of a fiber channel configuration.
        /// </summary>
        /// <param name="fiberChannelConfig">The fiber channel configuration object.</param>
        public static double GetFiberChannelDetectionRangeHigh(object fiberChannelConfig)
        {
            return ((FiberChannelConfiguration)fiberChannelConfig).FiberChannelConfig.DetectionRange.WavelengthHigh;
        }
        
        /// <summary>
        /// Gets the reference wavelength of a fiber channel configuration.
        /// </summary>
        /// <param name="fiberChannelConfig">The fiber channel configuration object.</param>
        public static double GetFiberChannelReferenceWavelength(object fiberChannelConfig)
        {
            return ((FiberChannelConfiguration)fiberChannelConfig).FiberChannelConfig.RefWaveLength;
        }

        /// <summary>
        /// Sets the active state of a fiber channel configuration.
        /// </summary>
        /// <param name="fiberChannelConfig">The fiber channel configuration object.</param>
        /// <param name="isActive">True if active. False if inactive.</param>
        public static void SetFiberChannelActive(object fiberChannelConfig, bool isActive)
        {
            ((FiberChannelConfiguration)fiberChannelConfig).FiberChannelConfig.IsActive = isActive;
        }

        /// <summary>
        /// Sets the low end of the wavelength detection range of a fiber channel configuration.
        /// </summary>
        /// <param name="fiberChannelConfig">The fiber channel configuration object.</param>
        /// <param name="value">The value to be set.</param>
        public static void SetFiberChannelDetectionRangeLow(object fiberChannelConfig, double value)
        {
            ((FiberChannelConfiguration)fiberChannelConfig).FiberChannelConfig.DetectionRange.WavelengthLow = value;
        }

        /// <summary>
        /// Sets the high end of the wavelength detection range of a fiber channel configuration.
        /// </summary>
        /// <param name="fiberChannelConfig">The fiber channel configuration object.</param>
        /// <param name="value">The value to be set.</param>
        public static void SetFiberChannelDetectionRangeHigh(object fiberChannelConfig, double value)
        {
            ((FiberChannelConfiguration)fiberChannelConfig).FiberChannelConfig.DetectionRange.WavelengthHigh = value;
        }

        /// <summary>
        /// Sets the reference wavelength of a fiber channel configuration.
        /// </summary>
        /// <param name="fiberChannelConfig">The fiber channel configuration object.</param>
        /// <param name="value">The value to be set.</param>
        public static void SetFiberChannelReferenceWavelength(object fiberChannelConfig, double value)
        {
            ((FiberChannelConfiguration)fiberChannelConfig).FiberChannelConfig.RefWaveLength = value;
        }

        /// <summary>
        /// Returns a tuple containing the active state, the detection range and the reference wavelength of a fiber channel configuration.
        /// </summary>
        /// <param name="fiberChannelConfig">The fiber channel configuration object.</param>
        /// <returns></returns>
        public static (bool isActive, double wlLow, double wlHigh, double refWL) GetFiberChannelConfigValues(object fiberChannelConfig)
        {
            QXSystem.FiberChannelConfig xFiberChannelConfig = ((FiberChannelConfiguration)fiberChannelConfig).FiberChannelConfig;
            return (xFiberChannelConfig.IsActive,
                    xFiberChannelConfig.DetectionRange.WavelengthLow,
                    xFiberChannelConfig.DetectionRange.WavelengthHigh,
                    xFiberChannelConfig.RefWaveLength);
        }

        /// <summary>
        /// Counts the number of active <see cref="SignalData"/> objects that fullfil the specified conditions.
        /// </summary>
        /// <param name="rowNo">The number of the active signal data object to pass to the method.</param>
        /// <param name="maxRowCount">The maximum row count. If there are no more rows, counting is stopped automatically.</param>
        /// <param name="forceSameUuid">Force counting while device UUID matches. Terminate counting otherwise.</param>
        /// <param name="forceCan">Whether the determination of types goes CAN regardless of provided rowNo.</param>
        /// <param name="forceAIn">Whether the determination of types goes analog regardless of provided rowNo.</param>
        /// <param name="canConnectorBorderCrossingMessage">Access to resource string for international support.</param>
        /// <param name="canConnectorBorderCrossingMessageTitle">Access to resource string for international support.</param>
        /// <returns></returns>
        public int GetChannelCountOfSameTypeOrOff(int rowNo, int maxRowCount, bool forceSameUuid, bool forceCan, bool forceAIn, string canConnectorBorderCrossingMessage, string canConnectorBorderCrossingMessageTitle)
        {
            int amount = 1;
            bool isCan = m_ActiveSignalDatas[rowNo].IsCanInChannel;
            bool isEtherCat = m_ActiveSignalDatas[rowNo].IsEtherCatReceiveChannel;
            ulong uuid = m_ActiveSignalDatas[rowNo].UUID;
            int connectorNo = m_ActiveSignalDatas[rowNo].ConnectorNo;

            // for paste CAN messages (forced CAN type)
            if (false == isCan && forceCan)
            {
                // A forced CAN paste onto a non-CAN row is capped at 128 rows; for example, a
                // maxRowCount of 200 gives 128 and a maxRowCount of 50 gives 50.
                amount = maxRowCount > 128 ? 128 : maxRowCount;
            }
            else
            {
                // for paste CAN signals (CAN IN signals must not be treated as CAN messages)
                if (isCan && forceAIn)
                {
                    // to get these unique configurations under all circumstances:
                    //[   no.(0 - 127)     -     CAN in channel    ]
                    //[ no.(128 - 255)     - CAN transmit channel  ]
                    //[ no.(256 - inf.)    -  CAN transmit message ]
                    rowNo += 127;
                    isCan = false;
                }

                // the amount of lines to be written back must not be larger than the number of lines behind the selected one
                if (rowNo + maxRowCount > m_ActiveSignalDatas.Count)
                {
                    // This clamps the range so the loop cannot run past the list; for example,
                    // with 10 rows, rowNo 7 and maxRowCount 5, the count becomes 3.
                    maxRowCount = m_ActiveSignalDatas.Count - rowNo;
                }

                DialogResult dlgRes = DialogResult.None;
                for (int i = rowNo + 1; i < m_ActiveSignalDatas.Count && amount < maxRowCount; i++)
                {
                    SignalData sigDat = m_ActiveSignalDatas[i];
                    if (isCan != sigDat.IsCanInChannel ||
                        isEtherCat != sigDat.IsEtherCatReceiveChannel)
                    {
                        break;
                    }
                    if (isCan && connectorNo != sigDat.ConnectorNo)
                    {
                        // The connector-crossing question is asked at most once, and the first
                        // answer is reused for all later rows.
                        if (DialogResult.None == dlgRes)
                        {
                            dlgRes = CUtil.ShowMsgBox(canConnectorBorderCrossingMessage,
                                canConnectorBorderCrossingMessageTitle, eMsgBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        if (DialogResult.Yes != dlgRes)
                        {
                            break;
                        }
                    }
                    if (uuid != sigDat.UUID)
                    {
                        if (forceSameUuid)
                        {
                            break;
                        }
                    }
                    // Only channel-level rows are counted: CAN, EtherCAT, signal 0 of an analog or
                    // fiber channel, or rows with no connector type. Other signal rows are skipped
                    // but do not stop the loop.
                    if (sigDat.IsCanInChannel || sigDat.IsEtherCatReceiveChannel ||
                        ((sigDat.IsAnalogInChannel || sigDat.IsFiberChannel) && sigDat.SignalNo == 0) ||
                        eConnectorTypes.None == sigDat.ConnectorType)
                    {
                        ++amount;
                    }
                }
            }
            return amount;
        }

        /// <summary>
        /// Sets the <see cref="Peak"/> active/inactive status.
        /// </summary>
        /// <param name="signalData">The object with channel informations.</param>
        /// <param name="peakModesObject">An object of type of <see cref="ePeakModes"/> .</param>
        public void SetPeakModes(SignalData signalData, object peakModesObject)
        {
            string innerOnlyTypeName = typeof(Peak).Name + "InternalOnly";
            // Only the internal peak-mode type is handled. Any other object, including one of the
            // public type, is ignored.
            if (innerOnlyTypeName != peakModesObject.GetType().Name)
            {
                return;
            }

            // Peak mode and run mode are -1 when the property is absent; the value is passed on
            // unchanged.
            ePeakModes mode = (ePeakModes)(-1);
            ePeakRunModes runMode = (ePeakRunModes)(-1);
            try
            {
                Type modeType = peakModesObject.GetType();
                PropertyInfo prop = modeType.GetProperty("PeakMode_");
                if (null != prop)
                {
                    mode = (ePeakModes)prop.GetValue(peakModesObject, null);
                }
                prop = modeType.GetProperty("RunMode_");
                if (null != prop)
                {
                    runMode = (ePeakRunModes)prop.GetValue(peakModesObject, null);
                }
            }
            catch (Exception ex)
            {
                CUtil.ShowMsgBox(ex.Message, "SetPeakModes", eMsgBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SetPeakModes(signalData, false, runMode, mode);
        }

        /// <summary>
        /// Sets the <see cref="Peak"/> modes for all peak channels of the device at once.
        /// </summary>
        /// <param name="signalData">The object with channel informations.</param>
        /// <param name="isAll">Whether it is applied to all or just the selected peak channel.</param>
        /// <param name="runMode">see <see cref="ePeakRunModes"/></param>
        /// <param name="peakMode">see <see cref="ePeakModes"/></param>
        public void SetPeakModes(SignalData signalData, bool isAll, ePeakRunModes runMode, ePeakModes peakMode)
        {
            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - Setting peak modes ({1}) to {2} / {3}",
                    signalData.UuidInHex6, isAll ? -1 : signalData.ChannelNo, runMode, peakMode);
                // Channel -1 applies the peak modes to all peak channels of the device.
                QXSystem.ControlPeakFunction(signalData.UUID, isAll ? -1 : signalData.ChannelNo, runMode, peakMode);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems("SetPeakModes", signalData.UUID, ex, true);
            }
        }

        /// <summary>
        /// Gets the connector sources of all connectors represented by a signal 0 data object.
        /// </summary>
        /// <param name="uuid">An UUID of an existing device.</param>
        /// <returns>Connector sources.</returns>
        public int[] GetAInConnectorSources(UInt64 uuid)
        {
            List<int> conSources = new List<int>();
            foreach (SignalData sd in m_ActiveSignalDatas.FindAll(sd => sd.UUID == uuid && sd.SignalNo == 0))
            {
                conSources.Add(sd.AnalogInChannel?.ConnectorSource ?? 0);
            }
            return conSources.ToArray();
        }

        /// <summary>
        /// Sets all existnat connectors with the new connector source.
        /// </summary>
        /// <param name="uuid">The currently selected UUID.</param>
        /// <param name="connectorSources">The new connector sources for all connectors.</param>
        public void SetConnectorSources(UInt64 uuid, int[] connectorSources)
        {
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - Setting the connector sources", SignalData.GetUuidInHex6(uuid));

            List<SignalData> signalDatas =
                m_ActiveSignalDatas.FindAll(sd => sd.UUID == uuid && sd.SignalNo == 0);
            int i = 0;
            // Connector sources are assigned by position, so both counts must match exactly. On a
            // mismatch nothing is written.
            if (signalDatas.Count != connectorSources.Length)
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetConnectorSources() - " +
                    clsDevices_Resources.The_number_of_channels_does_not_match_the_number_of_connector_sources_0__1,
                    signalDatas.Count, connectorSources.Length);
                clsDevices_Resources.Culture = null;
                CUtil.ShowMsgBox(
                    string.Format(
                        clsDevices_Resources.The_number_of_channels_does_not_match_the_number_of_connector_sources_0__1,
                        signalDatas.Count, connectorSources.Length),
                    clsDevices_Resources.Set_connector_sources, eMsgBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (SignalData signalData in signalDatas)
            {
                signalData.AnalogInChannel.ConnectorSource = connectorSources[i++];
            }

            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "SetConnectorSources - assign");
                // The whole connector set of the cached device is written, not only the changed
                // sources.
                QXSystem.AssignConnectors(uuid, m_DeviceList[uuid]);
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems(
                    string.Format("SetConnectorSources({0})", SignalData.GetUuidInHex6(uuid)), uuid, ex, true);
            }

            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "SetConnectorSources - read");
                Device dev = m_DeviceList[uuid];
                Device devDump = QXSystem.ReadDevice(uuid);
                // The refreshed device must have at least as many connectors as the cached one.
                for (int j = 0; j < dev.Connectors.Length; j++)
                {
                    dev.Connectors[j].ConvertFromXML(devDump.Connectors[j].ConvertToXML());
                }
            }
            catch (Exception ex)
            {
                m_XDevices.ProcessProblems(
                    string.Format("SetConnectorSources({0})", SignalData.GetUuidInHex6(uuid)), uuid, ex, true);
            }
        }

        /// <summary>
        /// Checks whether any of the elements has more than one source reference assigned.
        /// </summary>
        /// <param name="selectedRows">The selcted rows.</param>
        /// <returns>True, if there are. False, if not.</returns>
        public static bool HasMultipleSources(List<Row> selectedRows)
        {
            Predicate<CanTransmitMappingSource> selector = s => !string.IsNullOrEmpty(s.Input.SignalReference);
            foreach (Row row in selectedRows)
            {
                SignalData sd = row.Tag as SignalData;
                // A row counts only when an active mapping message has two or more sources with a
                // non-empty signal reference.
                if (null != sd &&
                    sd.IsCanTransmitMappingMessageActive &&
                    1 < Array.FindAll(sd.CanTransmitMappingSources, selector).Length)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets TEDS error and warning codes for a connector.
        /// </summary>
        /// <param name="uuid">The UUID of the device.</param>
        /// <param name="connectorNo">The number of the connector.</param>
        /// <param name="errorInfo">out: Human readable error string.</param>
        /// <param name="warningInfo">out: Human readable warning string.</param>
        public void GetTedsStatus(UInt64 uuid, int connectorNo, out string errorInfo, out string warningInfo)
        {
            QXSystem.GetTedsValidationStatus(uuid, connectorNo, out eTedsValidation validationResult, out errorInfo, out warningInfo);
        }

        /// <summary>
        /// Gets TEDS error and warning codes for a connector.
        /// </summary>
        /// <param name="uuid">The UUID of the device.</param>
        /// <param name="connectorNo">The number of the connector.</param>
        /// <param name="isIgnoreCalTableWarning">Whether this warning has to be ignored.</param>
        /// <param name="infoText">out: Human readable string.</param>
        public void GetTedsStatus(UInt64 uuid, int connectorNo, bool isIgnoreCalTableWarning, out string infoText)
        {
            QXSystem.GetTedsValidationStatus(uuid, connectorNo, out eTedsValidation validationResult, out eTedsValidationCode[] errors, out eTedsValidationCode[] warnings);
            StringBuilder text = new StringBuilder();
            // Errors come before warnings, each section under a bold heading. With no codes the
            // text is empty.
            if (0 != errors.Length)
            {
                text.Append("<b>" + clsDevices_Resources.Errors + "</b>");
                ParseTedsValidationCodes(errors, text, isIgnoreCalTableWarning);
            }
            if (0 != warnings.Length)
            {
                text.Append("<b>" + clsDevices_Resources.Warnings + "</b>");
                ParseTedsValidationCodes(warnings, text, isIgnoreCalTableWarning);
            }
            infoText = text.ToString();
        }
    }
}
