/*
 * Reads and writes connector-level settings of measurement modules through QXSystem and keeps the
 * in-memory SignalData model in step with the device. Most setters follow one pattern. They log in
 * English, show a status text and assign the new value to the device. They then read the value
 * back in a separate try block, so a failed write still refreshes the model. Failures go to
 * XDevices.ProcessProblems, and the saved status text is restored and the signal lists rebuilt.
 * Besides connector types it handles CAN bus, ECU, EtherCAT, PROFINET, XCP and fiber channel
 * settings, plus expanded flags per device connector, and DeviceList and SignalDatas must be set
 * before any method that looks a device up.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

using DevComponents.DotNetBar;

using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX;
using static SELDAVIK.QuantumX.QXSystem;

using System.Windows.Forms;
using Math = System.Math;


#endregion

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    /// <summary>
    /// Keeps the XDevices owner for status text, error handling, multiple-settings bookkeeping and
    /// the signal lists. Its own state is six expanded-flag lists and a buffer of pending fiber
    /// channel configurations.
    /// </summary>
    public class ConnectorHelper
    {
        #region Fields

        /// <summary>
        /// Owner object. Every device write reports errors through its ProcessProblems, and most
        /// setters use its status-text and multiple-settings members, so it must not be null.
        /// </summary>
        private readonly XDevices m_XDevices;
        /// <summary>
        /// Expanded flags for ordinary signals, keyed by device UUID; each entry maps connector
        /// numbers to a flag. SetExpandedState and GetExpandedState fall back to this list when
        /// none of the special channel kinds apply.
        /// </summary>
        private readonly SortedList<UInt64, CExpandedStates> m_ExpandedStates = new SortedList<UInt64, CExpandedStates>();
        /// <summary>
        /// Expanded flags for CAN transmit channels and CAN transmit mapping messages. They are
        /// kept apart, so the same UUID and connector can hold a different flag here than in the
        /// ordinary list.
        /// </summary>
        private readonly SortedList<UInt64, CExpandedStates> m_OutExpandedStates = new SortedList<UInt64, CExpandedStates>();
        /// <summary>
        /// Expanded flags for EtherCAT receive channels, keyed by device UUID like the other lists.
        /// </summary>
        private readonly SortedList<UInt64, CExpandedStates> m_EtherCATRecvExpandedStates = new SortedList<UInt64, CExpandedStates>();
        /// <summary>
        /// Expanded flags for EtherCAT transmit channels; checked only after the CAN transmit and
        /// EtherCAT receive tests have failed.
        /// </summary>
        private readonly SortedList<UInt64, CExpandedStates> m_EtherCATTransExpandedStates = new SortedList<UInt64, CExpandedStates>();
        /// <summary>
        /// Expanded flags for PROFINET transmit channels.
        /// </summary>
        private readonly SortedList<UInt64, CExpandedStates> m_ProfinetExpandedStates = new SortedList<UInt64, CExpandedStates>();
        /// <summary>
        /// Expanded flags for XCP memory mapping items, the last special kind tested before the
        /// ordinary list.
        /// </summary>
        private readonly SortedList<UInt64, CExpandedStates> m_XcpExpandedStates = new SortedList<UInt64, CExpandedStates>();
        
        /// <summary>
        /// Pending fiber channel configurations, one list per connector, filled by
        /// AddFiberChannelConfig. SetFiberChannelConfigs writes them and resets the field to null,
        /// and it stays null while nothing is pending.
        /// </summary>
        private Dictionary<SignalData, List<FiberChannelConfig>> m_FiberChannelConfigs;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the owner. DeviceList and SignalDatas remain null until assigned, so
        /// GetConnectorList, SetExtendedSampleRateMode and the UUID overload of ContainsFeature
        /// need them set first.
        /// </summary>
        public ConnectorHelper( XDevices xDevices )
        {
            m_XDevices = xDevices;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Devices keyed by UUID. SetExtendedSampleRateMode replaces an entry with a freshly read
        /// Device, so the list, not a Device reference kept earlier, holds the current state.
        /// </summary>
        public SortedList<UInt64, Device> DeviceList
        {
            get
            {
                return m_DeviceList;
            }
            set
            {
                m_DeviceList = value;
            }
        }
        private SortedList<UInt64, Device> m_DeviceList;
        
        /// <summary>
        /// Flat list of all signal entries; GetConnectorList filters it to find the connector-level
        /// items of one device.
        /// </summary>
        public List<SignalData> SignalDatas
        {
            get
            {
                return m_SignalDatas;
            }
            set
            {
                m_SignalDatas = value;
            }
        }
        private List<SignalData> m_SignalDatas;

        #endregion

        #region Private Methods

        /// <summary>
        /// Decides whether an edited clone differs from the current bus in a way worth writing. A
        /// null clone value for bit rate, sample point, SJW or the three CAN FD values means not
        /// edited, so it never counts as a change. With firmware text starting with 4.0., sample
        /// point, SJW and listen-only are ignored. Supply is ignored for IsMX471 items, and
        /// protocol, termination and supply count only when the current bus has a value. Example:
        /// under such firmware, a clone that differs only in Sjw gives false.
        /// </summary>
        private static Boolean CheckCanBusParameterChange( SignalData signalData, CanBus canBus, CanBus canBusClone, Boolean isFirmwareV40 )
        {
            // compare all items for change in value
            if( ( canBusClone.Baudrate != null && canBus.Baudrate != canBusClone.Baudrate ) ||
                ( ( true != isFirmwareV40 ) &&
                  ( ( canBusClone.SamplePointRatio != null && canBus.SamplePointRatio != canBusClone.SamplePointRatio ) ||
                    ( canBusClone.Sjw != null && canBus.Sjw != canBusClone.Sjw ) ||
                    ( canBus.ListenOnly != canBusClone.ListenOnly )
                  )
                ) ||
                ( ( canBus.CanFD != null ) &&
                  ( ( canBusClone.CanFD.Bitrate != null && canBusClone.CanFD.Bitrate != canBus.CanFD.Bitrate ) ||
                    ( canBusClone.CanFD.SamplePointRatio != null && canBusClone.CanFD.SamplePointRatio != canBus.CanFD.SamplePointRatio ) ||
                    ( canBusClone.CanFD.Sjw != null && canBus.CanFD.Sjw != canBusClone.CanFD.Sjw )
                  )
                ) ||
                ( ( false == signalData.IsMX471 &&
                  ( canBus.Supply != null && canBus.Supply != canBusClone.Supply ) )
                ) ||
                ( canBus.CanFDProtocol != null && canBus.CanFDProtocol != canBusClone.CanFDProtocol ) ||
                ( canBus.Termination != null && canBus.Termination != canBusClone.Termination ) )
            {
                // Nullable values are compared with lifted operators, so a current value of null
                // against a non-null clone value counts as a difference. Example: current Baudrate
                // null and clone Baudrate 250000 returns true here.
                return true;
            }

            // False tells SetCanBusSettings that no edited value differs, and then it skips the
            // whole write and read-back.
            return false;
        }

        /// <summary>
        /// Refreshes signalData.AdditionalConnector from the device. The resource culture is
        /// English only around the log call, so the log text is English while the status text that
        /// follows uses the UI language. Setting Culture back to null returns resource lookup to
        /// the current UI culture. Exceptions from the read are left to the callers, who wrap each
        /// call in their own try.
        /// </summary>
        private void ReadAdditionalConnector( SignalData signalData, String statusText )
        {
            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog( CUtil.eTraceType.Verbose, 0, clsDevices_Resources._0__reading_connector_type_2_1,
                            statusText, signalData.UUID, signalData.ConnectorNo + 1 );
            clsDevices_Resources.Culture = null;

            m_XDevices.DoSetStatusText( clsDevices_Resources._0__reading_connector_type_2_1,
                                        statusText, signalData.UUID, signalData.ConnectorNo + 1 );

            // The device may return null for a connector that no longer exists, which the branch
            // below handles.
            AdditionalConnector additionalConnector = QXSystem.ReadAdditionalConnector( signalData.UUID, signalData.ConnectorNo );

            // additional connector could already be 'removed'
            if( additionalConnector != null )
            {
                signalData.AdditionalConnector = additionalConnector;
            }
            else
            {
                // Keeps the old object instead of storing null and only resets its ActiveType.
                // Later code that reads signalData.AdditionalConnector therefore still gets an
                // object, now typed Undefined.
                signalData.AdditionalConnector.ActiveType = eAdditionalConnectorTypes.Undefined;
            }
        }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Returns the connector-level entries of one device. Main connector items have channel 0
        /// and signal 0, and additional connector items carry channel -1. An unknown UUID yields a
        /// new empty list rather than null, and FindAll also returns a new list, so changing the
        /// result does not touch SignalDatas. Example: entries (channel 0, signal 0), (channel 0,
        /// signal 1) and (channel -1, signal 0) give the first and the third.
        /// </summary>
        public List<SignalData> GetConnectorList( UInt64 uuid )
        {
            // device doesn't exist 
            if( m_DeviceList.ContainsKey( uuid ) == false )
            {
                return new List<SignalData>();
            }

            // check it is connector item or additional connector item
            return m_SignalDatas.FindAll( sd => sd.UUID == uuid && ( ( sd.ChannelNo == 0 && sd.SignalNo == 0 ) ||
                                                                     sd.ChannelNo == -1 ) );
        }

        /// <summary>
        /// Turns an object into the settings object to work on. A Connector, AdditionalConnector or
        /// XcpOnEthernet is used directly, and a SignalData is replaced by its three members. When
        /// several are present, the additional connector wins over the connector, and the connector
        /// over XCP. So a SignalData with both an additional connector and a connector yields the
        /// additional connector.
        /// </summary>
        public Object GetConnectorRefFromObject( Object obj )
        {
            if( obj == null )
            {
                return null;
            }

            // get a reference object to work with
            Connector connector = obj as Connector;
            AdditionalConnector additionalConnector = obj as AdditionalConnector;
            XcpOnEthernet xcpOnEthernet = obj as XcpOnEthernet;

            // if connectorTypes and signalData are null then signalData could be a SignalData object
            if( connector == null && additionalConnector == null && obj is SignalData )
            {
                connector = ( obj as SignalData ).Connector;
                additionalConnector = ( obj as SignalData ).AdditionalConnector;
                xcpOnEthernet = ( obj as SignalData ).XcpOnEthernet;
            }

            // if one of the 3 types was set then good, otherwise we deal with a wrong type
            if( connector == null && additionalConnector == null && xcpOnEthernet == null )
            {
                // Only logs; the return below then yields null because all three references are
                // null.
                CUtil.WriteLog( CUtil.eTraceType.Error, 0, "GetConnectorRefFromObject() - object is of unexpected type '{0}'.",
                                obj != null ? obj.GetType().Name : "null" );
            }

            // return the working reference object
            return ( additionalConnector != null ? additionalConnector : ( connector != null ? (Object) connector : xcpOnEthernet ) );
        }

        /// <summary>
        /// Changes the function of a main connector. Additional, digital IO and XCP items go to
        /// SetAdditionalConnectorType, which sends exactly the complementary case back here, so the
        /// two never call each other in a loop. It returns quietly when the type is unchanged, the
        /// module is in extended sample rate mode, or the item is a sub-channel of an AOut or CAN
        /// connector. It refuses CanBus where the module cannot hold it. After a write it reloads
        /// the connector, resets TEDS state and rebuilds the signal lists.
        /// </summary>
        public void SetConnectorType( SignalData signalData, SignalData.eConnectorTypes connectorType )
        {
            // required because additional connector actually could be a digital IO, an XcpOnEthernet or a normal Additional Connector
            if( signalData.IsAdditionalConnector || signalData.IsDigitalIO || signalData.IsXcpOnEthernet )
            {
                SetAdditionalConnectorType( signalData, connectorType );
                return;
            }

            // do nothing if actual connector type is the chosen one
            if( connectorType == SignalData.GetConnectorType( signalData.ConnectorType ) ) return;

            // do nothing if the module is in extended sample rate mode
            if( true == signalData.IsModuleInExtendedSampleRateMode ) return;

            // if the connector is (already) set to voltage output (main connector) or can channel (additional connector) exit here
            if( ( false != signalData.IsMX840 && 0 == signalData.ConnectorNo ||
                  false != signalData.IsMX471 ) &&
                ( ( eConnectorTypes.AOut == signalData.ConnectorType && 0 < signalData.ChannelNo ) ||
                  ( eAdditionalConnectorTypes.CAN == signalData.AdditionalConnectorType && 0 < signalData.ChannelNo ) ||
                  ( eConnectorTypes.CanBus == signalData.ConnectorType && 0 < signalData.ChannelNo ) )
               )
            {
                // Reached for sub-channels (ChannelNo above 0) of connector 0 of an IsMX840
                // module, or of any IsMX471 connector, that already run as AOut or CAN. Because &&
                // binds tighter than ||, the connector-0 test applies only to IsMX840. Example: an
                // IsMX471 item with ConnectorType CanBus and ChannelNo 2 returns here.
                return;
            }

            // only connector number 0 of a MX840 has a CAN channel and connct.
            // number 0 of MX471 has a CAN channel
            if( SignalData.eConnectorTypes.CanBus == connectorType &&
                ( false == signalData.IsMX840 && false == signalData.IsMX471 ||
                  ( false != signalData.IsMX840 && 0 < signalData.ConnectorNo ) ) )
            {
                // Warns unless this is a multiple-settings run. In such a run only an IsMX840 item
                // warns, and only once, because IsAlreadyWarned is set after the first box. Other
                // items in a multiple-settings run are rejected without a message.
                if( ( false == m_XDevices.IsDoMultipleSettings ) ||
                    ( false != signalData.IsMX840 &&
                      false == m_XDevices.IsAlreadyWarned ) )
                {
                    CUtil.ShowMsgBox( clsDevices_Resources.This_assignment_is_not_possiblenOnly_connector_1_of_a_MX840_module_is_capable_of_holding_CANSignals,
                                      clsDevices_Resources.Set_connector_type,
                                      eMsgBoxButtons.OK,
                                      MessageBoxIcon.Warning );

                    if( m_XDevices.IsDoMultipleSettings == true )
                    {
                        m_XDevices.IsAlreadyWarned = true;
                    }
                }
                // Rejected either way; no device write happens and the model is left as it was.
                return;
            }

            // has the connector function changed?
            if( SignalData.GetConnectorType( signalData.ConnectorType ) != connectorType )
            {
                // write log
                CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Set connector type of {1:X12}.{2} to {3} - {0:HH:mm:ss.FFF}",
                                DateTime.Now, signalData.UUID, signalData.ConnectorNo + 1, connectorType );

                // save status line
                String statusText = m_XDevices.DoGetStatusText();

                // Assign and read are separate try blocks. A failed assign, such as after a pulled
                // cable, still re-reads the device, so the model shows what the connector actually
                // holds.
                try
                {
                    // The status text is built from the saved text plus UUID and one-based
                    // connector number; the saved text is restored at the end.
                    m_XDevices.DoSetStatusText( clsDevices_Resources._0__assigning_connector_type_2_1, statusText,
                                                signalData.UUID, signalData.ConnectorNo + 1);

                    // assign new connector type
                    QXSystem.AssignConnectorType( signalData.UUID, signalData.ConnectorNo, connectorType );

                }
                catch( Exception ex ) // this can happen, if we pull the cable while parameterizing
                {
                    m_XDevices.ProcessProblems( "SetConnectorType (assign)", signalData.UUID, ex );
                }

                // ConvertFromXML copies the freshly read connector into the existing Connector
                // object instead of replacing signalData.Connector with a new instance.
                try
                {
                    // Set Culture to English please
                    clsDevices_Resources.Culture = CUtil.English;
                    CUtil.WriteLog( CUtil.eTraceType.Verbose, 0, clsDevices_Resources._0__reading_connector_type_2_1,
                                    statusText, signalData.UUID, signalData.ConnectorNo + 1 );
                    clsDevices_Resources.Culture = null;

                    m_XDevices.DoSetStatusText( clsDevices_Resources._0__reading_connector_type_2_1,
                                                statusText, signalData.UUID, signalData.ConnectorNo + 1 );

                    // read new connector settings
                    signalData.Connector.ConvertFromXML(
                        QXSystem.ReadConnector( signalData.UUID, signalData.ConnectorNo ).ConvertToXML() );
                }
                catch( Exception ex )  // this can happen, if we pull the cable while parameterizing
                {
                    m_XDevices.ProcessProblems( "SetConnectorType (read)", signalData.UUID, ex );
                }

                // Channels collecting clone not longer needed and the signalData.TriggerSystem must be updatet
                m_XDevices.CheckAddMultipleSettings( signalData );

                // change TEDS state
                signalData.BinTedsHash = 0;
                // Zeroes the TEDS hash and clears the TEDS status after every type change, whether
                // or not the assign or read succeeded.
                signalData.ClearTedsStatus();

                // recreate tree
                m_XDevices.ListTree.BuildInternalSignalLists();

                // Restores the status text saved before the change.
                m_XDevices.DoSetStatusText( statusText );
            }            
        }

        /// <summary>
        /// Changes the function of an additional connector, digital IO or XCP item; main connectors
        /// go to SetConnectorType. For an IsMX410 item switched to AOut, it looks up the signal
        /// feeding the output and that signal's physical range. With a usable range, the analog
        /// output table is set so its first two X points equal the source min and max. The plain
        /// type assign runs when the item is off or no usable range exists, and the table write
        /// runs for an IsMX410 item with a usable range. An off item with a usable range gets both.
        /// </summary>
        public void SetAdditionalConnectorType( SignalData signalData, SignalData.eConnectorTypes connectorType )
        {
            // is connector really an additional one
            if( false == signalData.IsAdditionalConnector &&
                false == signalData.IsDigitalIO &&
                false == signalData.IsXcpOnEthernet )
            {
                SetConnectorType( signalData, connectorType );
                return;
            }

            // do nothing if actual connector type is the chosen one
            if( connectorType == SignalData.GetConnectorType( signalData.AdditionalConnectorType ) ) return;

            // Sub-channels above 0 of an IsMX471 CAN connector return here without logging or
            // writing.
            if( false != signalData.IsMX471 &&
                ( eAdditionalConnectorTypes.CAN == signalData.AdditionalConnectorType && 0 < signalData.ChannelNo ) )
            {
                return;
            }

            // write log
            CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Set additional connector type of {1:X12}.{2} to {3} - {0:HH:mm:ss.FFF}",
                            DateTime.Now, signalData.UUID, signalData.ConnectorNo + 1, connectorType );

            // save status line
            String statusText = m_XDevices.DoGetStatusText();

            // Range defaults. The values 0 and 10 remain only when GetMinMaxPhysicalValues is not
            // called, and isSourceMinMaxValid then stays false, so they never reach the table.
            SignalData linkedDevice = null;
            Double sourceMin = 0;
            Double sourceMax = 10;
            Boolean isSourceMinMaxValid = false;

            // has function changed on a MX410?
            if( false != signalData.IsMX410 &&
                SignalData.eConnectorTypes.AOut == connectorType )
            {
                // FindSourceSignalData may return null; the range then stays invalid and only the
                // plain type assign path runs.
                linkedDevice = m_XDevices.Signal.FindSourceSignalData( signalData );
                if( null != linkedDevice )
                {
                    isSourceMinMaxValid = m_XDevices.Signal.GetMinMaxPhysicalValues( linkedDevice, out sourceMin, out sourceMax );
                }
            }

            // here the channel might be already "AOUT" 
            // signalData.AdditionalConnector will be emty 
            if( true == signalData.IsOff ||
                false == isSourceMinMaxValid ||
                Math.Abs( sourceMin - sourceMax ) < double.Epsilon )
            {
                // A zero-width source range also lands here. Example: min 5 and max 5 give a
                // difference below double.Epsilon, so the table path is skipped.
                try
                {
                    m_XDevices.DoSetStatusText( clsDevices_Resources._0__assigning_connector_type_2_1, statusText,
                                                signalData.UUID, signalData.ConnectorNo + 1 );

                    // assign new connector type
                    QXSystem.AssignConnectorType( signalData.UUID, signalData.ConnectorNo,
                                                  SignalData.GetAdditionalConnectorType( connectorType ) );

                }
                catch( Exception ex ) // this can happen, if we pull the cable while parameterizing
                {
                    m_XDevices.ProcessProblems( "SetAdditionalConnectorType (assign)", signalData.UUID, ex );
                }

                try
                {
                    // Reads back even when the assign failed, so the model follows the device.
                    ReadAdditionalConnector( signalData, statusText );
                }
                catch( Exception ex ) // this can happen, if we pull the cable while parameterizing
                {
                    m_XDevices.ProcessProblems( "SetAdditionalConnectorType (read)", signalData.UUID, ex );
                }
            }

            // if analog output - make output equal to source
            if( false != signalData.IsMX410 &&
                false != isSourceMinMaxValid && 
                Math.Abs( sourceMin - sourceMax ) >= double.Epsilon )
            {
                // getting link channel
                AdditionalConnector sourceConnector = signalData.AdditionalConnector;
                // Works on the live AdditionalConnector object, so the table edits are in the
                // model before the device write. The read-back below then replaces the whole
                // object with what the device returns.
                AnalogOutChannel sourceChannel = sourceConnector.AnalogOutChannel;
                // Example: a source range of -50 to 50 sets Points[0].X to -50 and Points[1].X to
                // 50 while both Y values stay. A source value of -50 then maps to the old first Y,
                // and 50 to the old second Y.
                sourceChannel.ScalingType.ActiveType = eAnalogOutScalingTypes.LinTable;
                // The X of the first and second table point are set to the source minimum and
                // maximum. Both Y values keep their current values.
                sourceChannel.ScalingType.LinTable.Points[ 0 ].X = sourceMin;
                sourceChannel.ScalingType.LinTable.Points[ 1 ].X = sourceMax;

                try
                {
                    // linkedDevice is non-null here, because a valid range is only obtained after
                    // it was found. The log line uses the saved status text as its first argument,
                    // and the alert below uses the signal path.
                    String logInfo;

                    // Set Culture to English please
                    clsDevices_Resources.Culture = CUtil.English;

                    // Write Log Entry
                    logInfo = String.Format(
                        clsDevices_Resources._0__Scaling_of_analog_output_adapted_to_source_scaling_1_5__2_V_and_3_5__4_V,
                        statusText, sourceChannel.ScalingType.LinTable.Points[ 0 ].X,
                        sourceChannel.ScalingType.LinTable.Points[ 0 ].Y,
                        sourceChannel.ScalingType.LinTable.Points[ 1 ].X,
                        sourceChannel.ScalingType.LinTable.Points[ 1 ].Y,
                        linkedDevice.OutputUnit );

                    // Set Culture again
                    clsDevices_Resources.Culture = null;

                    CUtil.WriteLog( CUtil.eTraceType.Info, 0, logInfo );

                    // Assign the channel
                    QXSystem.AssignAnalogOutChannel( signalData.UUID, signalData.ConnectorNo, sourceChannel );

                    logInfo = String.Format(
                        clsDevices_Resources._0__Scaling_of_analog_output_adapted_to_source_scaling_1_5__2_V_and_3_5__4_V,
                        signalData.SignalPath,
                        sourceChannel.ScalingType.LinTable.Points[ 0 ].X,
                        sourceChannel.ScalingType.LinTable.Points[ 0 ].Y,
                        sourceChannel.ScalingType.LinTable.Points[ 1 ].X,
                        sourceChannel.ScalingType.LinTable.Points[ 1 ].Y,
                        linkedDevice.OutputUnit );

                    // The alert is only reached when the channel assign did not throw; a failure
                    // goes to ProcessProblems instead.
                    m_XDevices.ShowAlert( logInfo );
                }
                catch( Exception ex ) // this can happen, if we pull the cable while parameterizing
                {
                    m_XDevices.ProcessProblems( "SetAdditionalConnectorType (assign b)", signalData.UUID, ex );
                }

                try
                {
                    // Second read-back, so the model holds the table as the device stored it, or
                    // as it stands after a failed write.
                    ReadAdditionalConnector( signalData, statusText );
                }
                catch( Exception ex ) // this can happen, if we pull the cable while parameterizing
                {
                    m_XDevices.ProcessProblems( "SetAdditionalConnectorType (read b)", signalData.UUID, ex );
                }
            }

            // Channels collecting clone not longer needed and the signalData.TriggerSystem must be updatet
            m_XDevices.CheckAddMultipleSettings( signalData );

            // recreate tree
            m_XDevices.ListTree.BuildInternalSignalLists();

            // Runs on every path past the early returns, including failed writes.
            m_XDevices.DoSetStatusText( statusText );
        }

        /// <summary>
        /// True for connector 0 of an IsMX840 module and for any connector of an IsMX471 module.
        /// Every other combination returns false, optionally after a warning whose title adds
        /// UuidInHex6 and the ConnectorNo value.
        /// </summary>
        public Boolean IsConnectorCanCapable( SignalData signalData, Boolean warnIfNot )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", string.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "IsConnectorCanCapable()", "SignalData" ) );
            }

            // only connector number 0 of a MX840 module has a CAN channel
            // connector number 0 of a MX471 module has a CAN channel
            if( ( ( true == signalData.IsMX840 && 0 == signalData.ConnectorNo ) ||
                  ( true == signalData.IsMX471 )
                )
                )
            {
                return true;
            }

            // if wanted warn user that this can channel assignment is not supported
            if( warnIfNot == true )
            {
                CUtil.ShowMsgBox( clsDevices_Resources.This_assignment_is_not_possiblenOnly_connector_1_of_a_MX840_module_is_capable_of_holding_CANSignals,
                                clsDevices_Resources.Set_sensor + string.Format(" ({0}.{1})", signalData.UuidInHex6, signalData.ConnectorNo),
                                eMsgBoxButtons.OK,
                                MessageBoxIcon.Warning );
            }
            return false;
        }

        /// <summary>
        /// Checks both type fields because a CAN bus can sit on a main connector (CanBus) or on an
        /// additional connector (CAN).
        /// </summary>
        public Boolean IsConnectorSetToCan( SignalData signalData )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", string.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "IsConnectorSetToCan()", "SignalData" ) );
            }

            // connector type or additional connector type contain CAN
            return ( ( signalData.ConnectorType == eConnectorTypes.CanBus ) ||
                     ( signalData.AdditionalConnectorType == eAdditionalConnectorTypes.CAN ) );
        }

        /// <summary>
        /// Forgets every flag in all six lists; afterwards GetExpandedState returns true for
        /// everything. The Count checks only skip clearing lists that are already empty.
        /// </summary>
        public void ClearExpandedStates()
        {
            if( m_ExpandedStates.Count > 0 )
            {
                m_ExpandedStates.Clear();
            }

            if( m_OutExpandedStates.Count > 0 )
            {
                m_OutExpandedStates.Clear();
            }

            if( m_EtherCATRecvExpandedStates.Count > 0 )
            {
                m_EtherCATRecvExpandedStates.Clear();
            }

            if( m_EtherCATTransExpandedStates.Count > 0 )
            {
                m_EtherCATTransExpandedStates.Clear();
            }

            if( m_ProfinetExpandedStates.Count > 0 )
            {
                m_ProfinetExpandedStates.Clear();
            }

            if( m_XcpExpandedStates.Count > 0 )
            {
                m_XcpExpandedStates.Clear();
            }
        }

        /// <summary>
        /// Stores the flag under UUID and connector number in the list chosen by signal kind. The
        /// tests run in a fixed order: CAN transmit channel or mapping message, then EtherCAT
        /// receive, EtherCAT transmit, PROFINET transmit and XCP memory mapping, else the ordinary
        /// list. GetExpandedState repeats this order, and both must stay identical or flags are
        /// read from a different list than they were written to.
        /// </summary>
        public void SetExpandedState( SignalData signalData, Boolean isExpanded )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", string.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetExpandedState()", "SignalData" ) );
            }

            // determine the list to work with
            SortedList<UInt64, CExpandedStates> useList = m_ExpandedStates;
            if( true == signalData.IsCanTransmitChannel ||
                true == signalData.IsCanTransmitMappingMessage )
            {
                useList = m_OutExpandedStates;
            }
            else if( true == signalData.IsEtherCatReceiveChannel )
            {
                useList = m_EtherCATRecvExpandedStates;
            }
            else if( true == signalData.IsEtherCatTransmitChannel )
            {
                useList = m_EtherCATTransExpandedStates;
            }
            else if( true == signalData.IsProfinetTransmitChannel )
            {
                useList = m_ProfinetExpandedStates;
            }
            else if( true == signalData.IsXcpMemoryMapping )
            {
                useList = m_XcpExpandedStates;
            }

            // update the list
            CExpandedStates expandedState;
            // The first call for a device creates its entry; later calls overwrite or add the
            // connector flag, so each UUID and connector pair holds one flag.
            if( useList.TryGetValue( signalData.UUID, out expandedState ) == true )
            {
                // device exists, now update connector state
                if( expandedState.ConnectorStates.ContainsKey( signalData.ConnectorNo ) )
                {
                    expandedState.ConnectorStates[ signalData.ConnectorNo ] = isExpanded;
                }
                else
                {
                    // adding the connector state failed - can't happen, but if so add it
                    expandedState.ConnectorStates.Add( signalData.ConnectorNo, isExpanded );
                }
            }
            else
            {
                // adding this device - create states for connectors
                CExpandedStates states = new CExpandedStates();
                states.ConnectorStates.Add( signalData.ConnectorNo, isExpanded );

                // add the device
                useList.Add( signalData.UUID, states );
            }
        }

        /// <summary>
        /// Defaults to expanded (true) when the device has no entry at all. When the device has an
        /// entry but not this connector, SortedList.TryGetValue writes default(bool) into the out
        /// variable, so the result is false, not true.
        /// </summary>
        public Boolean GetExpandedState( SignalData signalData )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", string.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetExpandedState()", "SignalData" ) );
            }

            // determine the list to work with
            SortedList<UInt64, CExpandedStates> useList = m_ExpandedStates;
            if( true == signalData.IsCanTransmitChannel || true == signalData.IsCanTransmitMappingMessage )
            {
                useList = m_OutExpandedStates;
            }
            else if( true == signalData.IsEtherCatReceiveChannel )
            {
                useList = m_EtherCATRecvExpandedStates;
            }
            else if( true == signalData.IsEtherCatTransmitChannel )
            {
                useList = m_EtherCATTransExpandedStates;
            }
            else if( true == signalData.IsProfinetTransmitChannel )
            {
                useList = m_ProfinetExpandedStates;
            }
            else if( true == signalData.IsXcpMemoryMapping )
            {
                useList = m_XcpExpandedStates;
            }

            // get the expanded state
            Boolean retExpandedState = true;

            // get the config of the specific device
            CExpandedStates expandedState;
            if( useList.TryGetValue( signalData.UUID, out expandedState ) == true )
            {
                // get the connector state
                expandedState.ConnectorStates.TryGetValue( signalData.ConnectorNo, out retExpandedState );
            }

            return retExpandedState;
        }

        /// <summary>
        /// Returns a copy of the bus settings for editing, typed by connector kind. A main CanBus
        /// connector gives a CanBus clone, an additional CAN connector an AdditionalCanBus clone,
        /// and anything else null. The result is the kind of object that SetCanBusSettings and
        /// HasOneCanBusCloneSettingChanged take as their clone argument.
        /// </summary>
        public Object GetCanBusClone( SignalData signalData )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetCanBus()", "SignalData" ) );
            }

            // is it a can capable connector
            if( signalData.ConnectorType == eConnectorTypes.CanBus )
            {
                return signalData.CanBus.Clone() as CanBus;
            }

            // may it be a additional connector
            if( signalData.AdditionalConnectorType == eAdditionalConnectorTypes.CAN )
            {
                return ( signalData.CanBus as AdditionalCanBus ).Clone() as AdditionalCanBus;
            }

            return null;
        }

        /// <summary>
        /// Same dispatch as GetCanBusClone but for ErrorMode, also returning null when the bus has
        /// no ErrorMode. The else keeps the additional-connector branch from running for a main
        /// CanBus connector without an ErrorMode.
        /// </summary>
        public Object GetCanBusErrorModeClone( SignalData signalData )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetCanBusErrorModeClone()", "SignalData" ) );
            }

            // is it a can capable connector
            if( signalData.ConnectorType == eConnectorTypes.CanBus)
            {
                if( signalData.CanBus.ErrorMode != null )
                {
                    return signalData.CanBus.ErrorMode.Clone() as ErrorMode;
                }
            }
            else
            // may it be a additional connector
            if( signalData.AdditionalConnectorType == eAdditionalConnectorTypes.CAN )
            {
                if( ( signalData.CanBus as AdditionalCanBus).ErrorMode != null )
                {
                    return ( signalData.CanBus as AdditionalCanBus ).ErrorMode.Clone() as ErrorMode ;
                }
            }

            return null;
        }

        /// <summary>
        /// Writes a new error mode only when its XML differs from the current one; comparing the
        /// serialised form covers all nested values at once. A missing current ErrorMode always
        /// counts as changed. The argument is cast before the null test, so an object of another
        /// type is reported like a null one.
        /// </summary>
        public void SetCanBusErrorMode( SignalData signalData, Object errModeObj )
        {
            ErrorMode errorMode = errModeObj as ErrorMode;

            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanBusErrorMode()", "SignalData" ) );
            }

            if( errorMode == null )
            {
                throw new ArgumentNullException( "errModeObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanBusErrorMode()", "ErrorMode" ) );
            }

            // has the config changed?
            if( signalData.CanBus.ErrorMode != null &&
                signalData.CanBus.ErrorMode.ConvertToXML().Equals( errorMode.ConvertToXML() ) == true )
            {
                return;
            }

            try
            {
                // Logs the module and the error mode's Removal.ActiveMethod before the write.
                CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Setting the CAN Bus error mode of module {0} to {1}.",
                                signalData.UuidInHex6, errorMode.Removal.ActiveMethod );

                QXSystem.AssignCANBusErrorMode( signalData.UUID, signalData.ConnectorNo, errorMode );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetCanBusErrorMode(set)", signalData.UUID, ex );
            }

            try
            {
                // The value read back replaces signalData.CanBus.ErrorMode, even after a failed
                // assign, so the model holds the device's version.
                errorMode = QXSystem.ReadCANBusErrorMode( signalData.UUID, signalData.ConnectorNo );
                signalData.CanBus.ErrorMode = errorMode;
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetCanBusErrorMode(get)", signalData.UUID, ex );
            }
        }

        /// <summary>
        /// A non-null CanBus means the connector currently runs a CAN bus; SetCanBusSettings uses
        /// the same test before writing.
        /// </summary>
        public Boolean HasCanBusSettings( SignalData signalData )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetCanBusSettings()", "SignalData" ) );
            }

            return ( signalData.CanBus != null );
        }

        /// <summary>
        /// This struct represents all settings of the can bus
        /// </summary>
        /// <remarks>The max. value of the supply is 24 Volt - for signal generating it's only 12 Volt</remarks>
        public struct tCanBusSettings
        {
            /// <summary>
            /// BitRate and ActiveBitRate are plain ints where 0 means no value. GetCanBusSettings
            /// maps a missing baud rate to 0, and CopyCanBusSettings writes only positive rates.
            /// </summary>
            public Int32 BitRate;
            /// <summary>
            /// Falls back to BitRate when the bus reports no active rate.
            /// </summary>
            public Int32 ActiveBitRate;
            public Double? SamplePointRatio;
            public Double? ActiveSamplePointRatio;
            public UInt32? Sjw;
            public UInt32? ActiveSjw;
            /// <summary>
            /// The Active values are filled only by GetCanBusSettings; CopyCanBusSettings never
            /// writes any of them back.
            /// </summary>
            public UInt32? ActivePrescaler;
            public Double? ActiveTimeQuantum;
            public UInt32? ActiveSeg1;
            public UInt32? ActiveSeg2;
            /// <summary>
            /// The FD values become null when the bus has no CanFD part, even though
            /// GetCanBusSettings first sets the two FD rates to 0.
            /// </summary>
            public Int32? FDBitRate;
            public Int32? FDActiveBitRate;
            public Double? FDSamplePointRatio;
            public Double? FDActiveSamplePointRatio;
            public UInt32? FDSjw;
            public UInt32? FDActiveSjw;
            public UInt32? FDActivePrescaler;
            public Double? FDActiveTimeQuantum;
            public UInt32? FDActiveSeg1;
            public UInt32? FDActiveSeg2;
            /// <summary>
            /// Double.NaN marks no supply value, the case for an AdditionalCanBus, and
            /// CopyCanBusSettings then leaves the supply alone.
            /// </summary>
            public Double SupplyVoltage;
            /// <summary>
            /// Not nullable, so CopyCanBusSettings always writes it.
            /// </summary>
            public bool ListenOnly;
            /// <summary>
            /// Carries the eCanFDProtocol value as a number; CopyCanBusSettings casts it back.
            /// </summary>
            public UInt32? CanFDProtocol;
            public bool? Termination;
        }

        /// <summary>
        /// Flattens a CanBus or AdditionalCanBus into a tCanBusSettings value. Of the explicit
        /// defaults, only the SupplyVoltage NaN marker can survive, because the rest are
        /// overwritten once the cast succeeds. Example: Baudrate 500000 with no ActiveBaudrate
        /// gives 500000 for both BitRate and ActiveBitRate. If ActiveBaudrate is also null, a null
        /// Baudrate gives 0 for both.
        /// </summary>
        public ConnectorHelper.tCanBusSettings GetCanBusSettings( Object canBusObj )
        {
            tCanBusSettings settings = new tCanBusSettings();
            settings.BitRate = 0;
            settings.ActiveBitRate = 0; 
            settings.SamplePointRatio = null;
            settings.ActiveSamplePointRatio = null;
            settings.Sjw = null;
            settings.ActiveSjw = null;
            settings.ActivePrescaler = null;
            settings.ActiveTimeQuantum = null;
            settings.ActiveSeg1 = null;
            settings.ActiveSeg2 = null;
            settings.FDBitRate = 0; 
            settings.FDActiveBitRate = 0; 
            settings.FDSamplePointRatio = null;
            settings.FDActiveSamplePointRatio = null;
            settings.FDSjw = null;
            settings.FDActiveSjw = null;
            settings.FDActivePrescaler = null;
            settings.FDActiveTimeQuantum = null;
            settings.FDActiveSeg1 = null;
            settings.FDActiveSeg2 = null;
            settings.SupplyVoltage = Double.NaN;
            settings.CanFDProtocol = null;
            settings.Termination = null;
            settings.ListenOnly = false;

            // An object that is not a CanBus is reported with ArgumentNullException, the same as
            // null.
            CanBus canBus = canBusObj as CanBus;
            if( canBus == null )
            {
                throw new ArgumentNullException( "canBusObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetCanBusSettings()", "CanBus" ) );
            }

            settings.BitRate = (Int32) ( canBus.Baudrate != null ? canBus.Baudrate : 0);
            settings.ActiveBitRate = (Int32) ( canBus.ActiveBaudrate != null ? canBus.ActiveBaudrate : settings.BitRate );
            settings.SamplePointRatio = canBus.SamplePointRatio;
            settings.ActiveSamplePointRatio = canBus.ActiveSamplePointRatio;
            settings.Sjw = canBus.Sjw;
            settings.ActiveSjw = canBus.ActiveSjw;
            settings.ActivePrescaler = canBus.ActivePrescaler;
            settings.ActiveTimeQuantum = canBus.ActiveTimeQuantum;
            settings.ActiveSeg1 = canBus.ActiveSeg1;
            settings.ActiveSeg2 = canBus.ActiveSeg2;
            settings.FDBitRate = canBus.CanFD?.Bitrate;
            settings.FDActiveBitRate = canBus.CanFD?.ActiveBitrate;
            settings.FDSamplePointRatio = canBus.CanFD?.SamplePointRatio;
            settings.FDActiveSamplePointRatio = canBus.CanFD?.ActiveSamplePointRatio;
            settings.FDSjw = canBus.CanFD?.Sjw;
            settings.FDActiveSjw = canBus.CanFD?.ActiveSjw;
            settings.FDActivePrescaler = canBus.CanFD?.ActivePrescaler;
            settings.FDActiveTimeQuantum = canBus.CanFD?.ActiveTimeQuantum;
            settings.FDActiveSeg1 = canBus.CanFD?.ActiveSeg1;
            settings.FDActiveSeg2 = canBus.CanFD?.ActiveSeg2;
            // CanFDProtocol stays null when unset; otherwise its enum value is converted to a
            // number.
            settings.CanFDProtocol = ( canBus.CanFDProtocol == null ? null : (UInt32?) canBus.CanFDProtocol );
            settings.Termination = canBus.Termination;
            settings.ListenOnly = canBus.ListenOnly;

            // supply only present in CanBus by now … (the max. value of the supply is 24 Volt - for signal generating it's only 12 Volt)
            if( !( canBus is AdditionalCanBus ) )
            {
                // GetValueOrDefault turns a missing supply into 0.0, not NaN, so a
                // CopyCanBusSettings call with these settings writes 0.0 as supply.
                settings.SupplyVoltage = canBus.Supply.GetValueOrDefault();
            }

            return settings;
        }

        /// <summary>
        /// Writes the configured, non-Active values into a bus object, skipping each one that
        /// carries the no-value marker: bit rates of 0 or less, nulls and a NaN supply. ListenOnly
        /// has no marker and is always written. FD values go through canBus.CanFD, so the target
        /// needs a CanFD part whenever they are non-null. Example: settings taken from an
        /// AdditionalCanBus carry a NaN supply, so copying them onto a CanBus leaves its supply
        /// unchanged.
        /// </summary>
        public void CopyCanBusSettings( Object canBusObj, tCanBusSettings settings )
        {
            CanBus canBus = canBusObj as CanBus;
            if( canBus == null )
            {
                throw new ArgumentNullException( "canBusObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetCanBusSettings()", "CanBus" ) );
            }

            if( settings.BitRate > 0 ) canBus.Baudrate = (Int32) settings.BitRate;
            if( settings.SamplePointRatio != null) canBus.SamplePointRatio = settings.SamplePointRatio;
            if( settings.Sjw != null) canBus.Sjw = settings.Sjw;
            if( settings.FDBitRate != null && settings.FDBitRate > 0 ) canBus.CanFD.Bitrate = settings.FDBitRate;
            if( settings.FDSamplePointRatio != null) canBus.CanFD.SamplePointRatio = settings.FDSamplePointRatio;
            if( settings.FDSjw != null ) canBus.CanFD.Sjw = settings.FDSjw;
            if( settings.CanFDProtocol != null ) canBus.CanFDProtocol = ( eCanFDProtocol? )settings.CanFDProtocol;
            if( settings.Termination != null ) canBus.Termination = settings.Termination;
            canBus.ListenOnly = settings.ListenOnly;

            // supply only present in CanBus by now … (the max. value of the supply is 24 Volt - for signal generating it's only 12 Volt)
            if( !( canBus is AdditionalCanBus ) )
            {
                if( !double.IsNaN( settings.SupplyVoltage ) )
                {
                    canBus.Supply = settings.SupplyVoltage;
                }
            }
        }

        /// <summary>
        /// Strict comparison of every configured value, including ListenOnly and, for
        /// non-additional buses, Supply. Unlike CheckCanBusParameterChange, a null in the clone
        /// counts as a difference and firmware plays no part. Returns false when the connector has
        /// no CanBus. The clone is expected to match signalData.CanBus in kind, like one from
        /// GetCanBusClone.
        /// </summary>
        public Boolean HasOneCanBusCloneSettingChanged( SignalData signalData, Object canBusCloneObj )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", string.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "HasCanBusCloneSettingChanged()", "SignalData" ) );
            }

            CanBus canBus = signalData.CanBus;
            CanBus canBusClone = canBusCloneObj as CanBus;

            if( canBus != null )
            {
                if( canBus.Baudrate != canBusClone.Baudrate ||
                    canBus.SamplePointRatio != canBusClone.SamplePointRatio ||
                    canBus.Sjw != canBusClone.Sjw ||
                    ( ( canBus.CanFD != null ) &&
                      ( canBus.CanFD.Bitrate != canBusClone.CanFD.Bitrate ||
                        canBus.CanFD.SamplePointRatio != canBusClone.CanFD.SamplePointRatio ||
                        canBus.CanFD.Sjw != canBusClone.CanFD.Sjw ) ) ||
                    canBus.CanFDProtocol != canBusClone.CanFDProtocol ||
                    canBus.Termination != canBusClone.Termination ||
                    canBus.ListenOnly != canBusClone.ListenOnly ||
                    // supply only present in CanBus by now … (the max. value of the supply is 24 Volt - for signal generating it's only 12 Volt)                    
                    ( !(canBus is AdditionalCanBus) &&
                        ( canBus.Supply != canBusClone.Supply )
                    ) )
                {
                    // there was one setting changed
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes an edited bus clone to the device when CheckCanBusParameterChange finds a
        /// relevant difference, then reads the controller parameters back. A connector without
        /// CanBus gets an English log line and a localized warning box, and nothing is written.
        /// </summary>
        public void SetCanBusSettings( SignalData signalData, Object canBusCloneObj )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", string.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanBusSettings()", "SignalData" ) );
            }

            CanBus canBus = signalData.CanBus;
            CanBus canBusClone = canBusCloneObj as CanBus;

            // if canBus is null the connector is not set to CAN Bus
            if( canBus == null )
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog( CUtil.eTraceType.Warning, 0,
                    clsDevices_Resources.Unable_to_set_the_CANBus_baudrate__connector_0_is_not_set_to_CANBus,
                    signalData.ConnectorNo + 1 );
                clsDevices_Resources.Culture = null;

                CUtil.ShowMsgBox( String.Format( clsDevices_Resources.Unable_to_set_the_CANBus_baudrate__connector_0_is_not_set_to_CANBus, signalData.ConnectorNo + 1 ),
                                clsDevices_Resources.Set_CANBus_baudrate,
                                eMsgBoxButtons.OK,
                                MessageBoxIcon.Warning );
                return;
            }

            // Prefix test on the platform firmware text, including the trailing dot; it needs
            // Device, System and Platform set on signalData.
            bool isFirmwareV40 = signalData.Device.System.Platform.FirmwareVersion.StartsWith("4.0.");

            // has the config changed?
            if( true == CheckCanBusParameterChange( signalData, canBus, canBusClone, isFirmwareV40 ) )
            {
                try
                {
                    CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Setting the CAN Bus parameters of module {0}.",
                                   signalData.UuidInHex6 );

                    QXSystem.AssignCANControllerParameters( signalData.UUID, signalData.ConnectorNo, canBusClone );
                }
                catch( Exception ex )
                {
                    m_XDevices.ProcessProblems( "SetCanBusSettings(set)", signalData.UUID, ex );
                }

                try
                {
                    // The existing canBus object is handed to the read call rather than replaced
                    // by a returned one, and the read runs even when the assign failed.
                    QXSystem.ReadCANControllerParameters( signalData.UUID, signalData.ConnectorNo, canBus );
                }
                catch( Exception ex )
                {
                    m_XDevices.ProcessProblems( "SetCanBusSettings(get)", signalData.UUID, ex );
                }
            }
        }

        /// <summary>
        /// Resets one CAN controller of a device; controllerNo is passed through unchanged, and
        /// failures go to ProcessProblems rather than to the caller.
        /// </summary>
        public void ResetCanController( UInt64 uuid, int controllerNo )
        {
            CUtil.WriteLog( CUtil.eTraceType.Info, 0, "{0} - Resetting CAN controller {1}",
                            SignalData.GetUuidInHex6( uuid ), controllerNo );
            try
            {
                QXSystem.ResetCANController( uuid, controllerNo );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "ResetCanController", uuid, ex );
            }
        }

        // Multi ECU methods
        public Int32 GetEcuCount( Object canBusObj )
        {
            // Anything that is not an AdditionalCanBus, or has no ECU array, counts as zero ECUs,
            // and the ECU readers below treat such objects as empty.
            AdditionalCanBus addCanBus = canBusObj as AdditionalCanBus;
            if( ( addCanBus == null ) || ( addCanBus.ECUs == null ) )
            {
                return 0;
            }

            return addCanBus.ECUs.Length;
        }

        /// <summary>
        /// An index at or beyond the array length reads as inactive instead of throwing. Example:
        /// with 2 ECUs, ecuNumber 2 returns false.
        /// </summary>
        public Boolean IsEcuActive( Object canBusObj, Int32 ecuNumber )
        {
            AdditionalCanBus addCanBus = canBusObj as AdditionalCanBus;
            if( ( addCanBus == null ) || ( addCanBus.ECUs == null ) )
            {
                return false;
            }

            if( ecuNumber >= addCanBus.ECUs.Length )
            {
                return false;
            }

            return ( addCanBus.ECUs[ ecuNumber ].Active == eActive.Yes );
        }

        /// <summary>
        /// Returns the stored DBC file name, which SetEcuSettings saves without its folder; a
        /// non-additional bus gives an empty string.
        /// </summary>
        public String GetEcuDbcFilename( Object canBusObj, Int32 ecuNumber )
        {
            AdditionalCanBus addCanBus = canBusObj as AdditionalCanBus;
            if( ( addCanBus == null ) || ( addCanBus.ECUs == null ) )
            {
                return string.Empty;
            }

            return addCanBus.ECUs[ ecuNumber ].DBC.FileName;
        }

        /// <summary>
        /// Returns the stored SKB file name, saved without its folder like the DBC name.
        /// </summary>
        public String GetEcuSkbFilename( Object canBusObj, Int32 ecuNumber )
        {
            AdditionalCanBus addCanBus = canBusObj as AdditionalCanBus;
            if( ( addCanBus == null ) || ( addCanBus.ECUs == null ) )
            {
                return string.Empty;
            }

            return addCanBus.ECUs[ ecuNumber ].SKB.FileName;
        }

        /// <summary>
        /// Updates the ECU array of an additional CAN bus, writes it to the device and copies the
        /// read-back array into signalData.ECUs. Null ecuActiveFlags clears all ECUs. Otherwise
        /// each flag index is updated, and DBC and SKB files are loaded as hex text only when both
        /// name lists are given. Returns false when the read-back fails or when ProcessProblems
        /// answers true for a failed write, and true otherwise.
        /// </summary>
        public Boolean SetEcuSettings( SignalData signalData, Object canBusObj, List<Boolean> ecuActiveFlags = null, List<String> ecuDbcFileNames = null, List<String> ecuSkbFileNames = null )
        {
            AdditionalCanBus addCanBus = canBusObj as AdditionalCanBus;

            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetEcuSettings()", "SignalData" ) );
            }

            if( addCanBus == null )
            {
                throw new ArgumentNullException( "canBusObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetEcuSettings()", "AdditionalCanBus" ) );
            }

            // has the config changed?
            if( ecuActiveFlags == null )
            {
                // clear ECUs
                CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Clear ECU(s)" );
                // Clearing keeps the array length; each ECU is deactivated and loses its DBC and
                // SKB names and contents.
                for( Int32 ecuNo = 0; ecuNo < addCanBus.ECUs.Length; ecuNo++ )
                {
                    addCanBus.ECUs[ ecuNo ].Active = eActive.No;
                    addCanBus.ECUs[ ecuNo ].DBC.FileName = string.Empty;
                    addCanBus.ECUs[ ecuNo ].DBC.Content = string.Empty;
                    addCanBus.ECUs[ ecuNo ].SKB.FileName = string.Empty;
                    addCanBus.ECUs[ ecuNo ].SKB.Content = string.Empty;
                }

            }
            else
            {
                // update ECUs
                for( Int32 ecuNo = 0; ecuNo < ecuActiveFlags.Count; ecuNo++ )
                {
                    // The flag list drives the loop, so ECUs beyond its count keep their current
                    // state, and both name lists need at least as many entries as the flag list.
                    addCanBus.ECUs[ ecuNo ].Active = ( ecuActiveFlags[ ecuNo ] ? eActive.Yes : eActive.No );

                    // set file names and content if they are given
                    if( ecuDbcFileNames != null && ecuSkbFileNames != null )
                    {
                        // DBC handling has three outcomes. Readable content sets name and content,
                        // and no content with an empty path clears both. No content with a
                        // non-empty path, such as a missing, unreadable or empty file, leaves the
                        // previous DBC untouched. Example: paths empty and a.dbc, with a.dbc
                        // missing, clear ECU 0 and keep the old DBC of ECU 1.
                        string fileName = Path.GetFileName( ecuDbcFileNames[ ecuNo ] );
                        string content = GetContentAsHexString( ecuDbcFileNames[ ecuNo ] );
                        if( string.IsNullOrEmpty( content ) == false )
                        {
                            // The logged count is the length of the hex string, two characters per
                            // file byte.
                            CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Set DBC file {0} with {1} bytes", fileName, content.Length );
                            addCanBus.ECUs[ ecuNo ].DBC.FileName = fileName;
                            addCanBus.ECUs[ ecuNo ].DBC.Content = content;
                        }
                        else
                        {
                            if( string.IsNullOrEmpty( fileName ) == true )
                            {
                                CUtil.WriteLog( CUtil.eTraceType.Info, 0, "No DBC file" );
                                addCanBus.ECUs[ ecuNo ].DBC.FileName = string.Empty;
                                addCanBus.ECUs[ ecuNo ].DBC.Content = string.Empty;
                            }
                        }

                        // SKB handling differs from DBC. An empty path clears, a non-empty path
                        // with content sets, and a non-empty path without content keeps the old
                        // SKB.
                        if( string.IsNullOrEmpty( ecuSkbFileNames[ ecuNo ] ) == false )
                        {
                            fileName = Path.GetFileName( ecuSkbFileNames[ ecuNo ] );
                            content = GetContentAsHexString( ecuSkbFileNames[ ecuNo ] );
                            if( string.IsNullOrEmpty( content ) == false )
                            {
                                CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Set SKB file {0} with {1} bytes", fileName, content.Length );
                                addCanBus.ECUs[ ecuNo ].SKB.FileName = fileName;
                                addCanBus.ECUs[ ecuNo ].SKB.Content = content;
                            }
                        }
                        else
                        {
                            CUtil.WriteLog( CUtil.eTraceType.Info, 0, "No SKB file");
                            addCanBus.ECUs[ ecuNo ].SKB.FileName = string.Empty;
                            addCanBus.ECUs[ ecuNo ].SKB.Content = string.Empty;
                        }
                    }
                }
            }

            // Takes ProcessProblems' answer if the write throws and is forced true if the
            // read-back throws; the method returns its negation.
            var ecuParamChanged = false;

            try
            {
                QXSystem.AssignCANBusECUs( signalData.UUID, signalData.ConnectorNo, addCanBus.ECUs );
            }
            catch( Exception ex )
            {
                ecuParamChanged = m_XDevices.ProcessProblems( "SetEcuSettings (assign)",
                                                              signalData.UUID, ex );
            }

            try
            {
                ECU[] ecus = QXSystem.ReadCANBusECUs( signalData.UUID, signalData.ConnectorNo );
                // CopyTo overwrites signalData.ECUs from index 0 and keeps that array object. If
                // the read returns more ECUs than the array holds, CopyTo throws and the catch
                // below runs.
                ecus.CopyTo( signalData.ECUs, 0 );
            }
            catch( Exception ex )
            {
                ecuParamChanged = true;
                m_XDevices.ProcessProblems( "SetEcuSettings (read)",
                                            signalData.UUID, ex );
            }

            return !ecuParamChanged;
        }

        /// <summary>
        /// Encodes a whole file as uppercase hexadecimal text, two digits per byte; for example,
        /// bytes 0x0A and 0xFF become 0AFF. A missing file or a read error, which is logged, yields
        /// an empty string, and SetEcuSettings treats that as no content.
        /// </summary>
        private String GetContentAsHexString( String fileName )
        {
            StringBuilder value = new StringBuilder();
            if( File.Exists( fileName ) == true )
            {
                try
                {
                    byte[] data = File.ReadAllBytes( fileName );
                    foreach( byte oneByte in data )
                    {
                        value.Append( oneByte.ToString("X2") );
                    }
                }
                catch( Exception ex2 )
                {
                    CUtil.WriteLog( CUtil.eTraceType.Error, 0, ex2.Message );
                }
            }

            return value.ToString();
        }

        /// <summary>
        /// Replaces the whole CAN bus of an additional connector. The current AdditionalConnector
        /// is cloned, its CanBus swapped for the given one, and the complete connector assigned.
        /// The read-back stores a new object in signalData.AdditionalConnector, so a reference to
        /// the old object no longer tracks the model.
        /// </summary>
        public void SetCanBus( SignalData signalData, Object canBusObj )
        {
            AdditionalCanBus newCanBus = canBusObj as AdditionalCanBus;

            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanBus()", "SignalData" ) );
            }

            if( newCanBus == null )
            {
                throw new ArgumentNullException( "canBusObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetCanBus()", "AdditionalCanBus" ) );
            }

            AdditionalConnector clone = signalData.AdditionalConnector.Clone() as AdditionalConnector;
            
            clone.CanBus = newCanBus;

            try
            {
                QXSystem.AssignAdditionalConnector( signalData.UUID, clone );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetCanBus (assign)", signalData.UUID, ex );
            }

            try
            {
                signalData.AdditionalConnector = QXSystem.ReadAdditionalConnector( signalData.UUID, signalData.ConnectorNo );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetCanBus (read)", signalData.UUID, ex );
            }
        }

        #region CanBusLoad

        /// <summary>
        /// Builds a CanBusLoadHelper around the given chart, menu and slider controls with their
        /// defaults. GetCanBusLoad is handed over as the load source, so its values include the
        /// -1.0 marker for unavailable readings.
        /// </summary>
        public CanBusLoadHelper InitCanBusLoadHelper(
            MicroChartItem microChartItem,
            ButtonItem contextMenu,
            ButtonItem lineChartType,
            ButtonItem showFiftyPercentLine,
            SliderItem pollingSpeed,
            Boolean isLineChartDefault,
            Boolean isFiftyPercentLineVisibleDefault,
            Int32 pollingIntervalDefault )
        {
            return new CanBusLoadHelper( microChartItem, contextMenu, lineChartType, showFiftyPercentLine, pollingSpeed,
                                         isLineChartDefault, isFiftyPercentLineVisibleDefault, pollingIntervalDefault,
                                         GetCanBusLoad );
        }

        /// <summary>
        /// Returns -1.0 as a no-value marker for a null item, for a connector that is not CAN and
        /// for any exception from the device read. Read errors are neither logged nor passed to
        /// ProcessProblems, so callers must test for a negative result.
        /// </summary>
        public Double GetCanBusLoad( SignalData signalData )
        {
            // something wrong with these parameters - exit here save time
            if( signalData == null )
            {
                return -1.0;
            }

            // only valid with a CAN Bus
            if( signalData.ConnectorType != eConnectorTypes.CanBus &&
                signalData.AdditionalConnectorType != eAdditionalConnectorTypes.CAN )
            {
                return -1.0;
            }

            // get the CAN Bus load
            try
            {
                return QXSystem.ReadCanBusLoad( signalData.UUID, signalData.ConnectorNo );
            }
            catch
            {
                return -1.0;
            }
        }

        #endregion

        #region EtherCAT

        /// <summary>
        /// Returns an EtherCAT copy for editing, or null when the item is neither an EtherCAT
        /// transmit nor a receive channel. With isBusSettingsOnly, the copy's transmit and receive
        /// channel lists are set to null, leaving only bus-level values in it.
        /// </summary>
        public Object GetEtherCatSettings( SignalData signalData, Boolean isBusSettingsOnly = false )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetEtherCatSettings()", "SignalData" ) );
            }

            if( signalData.IsEtherCatTransmitChannel == false && signalData.IsEtherCatReceiveChannel == false )
            {
                return null;
            }

            EtherCAT etherCatClone = signalData.EtherCAT.Clone() as EtherCAT;

            // remove channel settings?
            if( true == isBusSettingsOnly )
            {
                etherCatClone.EtherCatTransmitChannels = null;
                etherCatClone.EtherCatReceiveChannels = null;
            }

            return etherCatClone;
        }

        /// <summary>
        /// Assigns the given EtherCAT object, then copies the device's version into
        /// signalData.AdditionalConnector.EtherCAT through XML, updating that object in place. The
        /// read runs even when the assign failed.
        /// </summary>
        public void SetEtherCatSettings( SignalData signalData, Object etherCatObj )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetEtherCatSettings()", "SignalData" ) );
            }

            EtherCAT etherCat = etherCatObj as EtherCAT;
            if( etherCat == null )
            {
                throw new ArgumentNullException( "etherCatObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetEtherCatSettings()", "EtherCAT" ) );
            }

            try
            {
                // Set Culture to English please
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Setting the EtherCAT settings of device {0}",
                                signalData.UuidInHex6 );
                clsDevices_Resources.Culture = null;

                QXSystem.AssignEtherCat( signalData.UUID, signalData.ConnectorNo, etherCat );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetEtherCatSettings(set)", signalData.UUID, ex );
            }

            try
            {
                signalData.AdditionalConnector.EtherCAT.ConvertFromXML(
                    QXSystem.ReadEtherCat( signalData.UUID,
                                           signalData.ConnectorNo
                                          ).ConvertToXML() );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetEtherCatSettings(get)", signalData.UUID, ex );
            }
        }

        /// <summary>
        /// True when the sync manager layout is Undefined. The is test makes both null and an
        /// object of another type raise ArgumentNullException.
        /// </summary>
        public Boolean IsEtherCATSyncManagerLayoutUnknown( Object etherCatObj )
        {
            EtherCAT etherCat = etherCatObj as EtherCAT;
            if( !( etherCatObj is EtherCAT ) )
            {
                throw new ArgumentNullException( "etherCatObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "IsEtherCATSyncManagerLayoutUnknown()", "EtherCAT" ) );
            }

            return ( eEtherCatSmLayouts.Undefined == etherCat.SyncManagerLayout );
        }

        /// <summary>
        /// Compares the edited object's sync manager layout with the current one in
        /// signalData.EtherCAT; true means they differ.
        /// </summary>
        public Boolean IsEtherCATSyncManagerLayoutDifferent( SignalData signalData, Object etherCatObj )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "IsEtherCATSyncManagerLayoutDifferent()", "SignalData" ) );
            }

            EtherCAT etherCat = etherCatObj as EtherCAT;
            if( etherCat == null )
            {
                throw new ArgumentNullException( "etherCatObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "IsEtherCATSyncManagerLayoutDifferent()", "EtherCAT" ) );
            }

            return !( signalData.EtherCAT.SyncManagerLayout == etherCat.SyncManagerLayout );
        }

        /// <summary>
        /// Null or any non-EtherCAT object gives true; an EtherCAT object gives true only for the
        /// Fix mapping.
        /// </summary>
        public Boolean GetIsEtherCatAuto( Object obj )
        {
            EtherCAT etherCat = obj as EtherCAT;
            return etherCat == null || etherCat.Mapping == eEtherCatMappings.Fix;
        }

        /// <summary>
        /// Gets the number from the MaxUpdateRate member's name by dropping its first character and
        /// parsing the rest with the current culture. If parsing fails, TryParse leaves 0 in value.
        /// A null or non-EtherCAT object also gives 0.
        /// </summary>
        public Double GetEtherCatMaxUpdateRate( Object obj )
        {
            Double value = 0.0;

            EtherCAT etherCat = obj as EtherCAT;
            if( etherCat != null )
            {
                Double.TryParse( etherCat.MaxUpdateRate.ToString().Substring( 1 ), out value );
            }

            return value;
        }

        /// <summary>
        /// Turns the enum's numeric value into a zero-based index by subtracting 1, so a member
        /// with value 1 gives index 0; null or non-EtherCAT objects give 0 as well.
        /// </summary>
        public Int32 GetEtherCatMaxUpdateRateIndex( Object obj )
        {
            Int32 index = 0;

            EtherCAT etherCat = obj as EtherCAT;
            if( etherCat != null )
            {
                index = (Int32) ( etherCat.MaxUpdateRate ) - 1;
            }

            return index;
        }

        /// <summary>
        /// Picks a rate class from the source signals of the active transmit channels. It gives 2
        /// as soon as any source has an OutputRate of at least 4800, and the loop stops there. It
        /// gives 1 if any source reaches at least 2400, else 0. Sources not found by module and
        /// signal reference are skipped. Example: sources at 1200 and 3000 give 1, and adding one
        /// at 5000 gives 2.
        /// </summary>
        public Int32 GetEtherCatMaxOutputRateIndex( Object obj )
        {
            Int32 index = 0;

            EtherCAT etherCat = obj as EtherCAT;
            if( etherCat != null )
            {
                foreach( EtherCatTransmitChannel etherCatChannel in etherCat.EtherCatTransmitChannels )
                {
                    // only regard the active masters
                    if( etherCatChannel.Active != SELDAVIK.DeviceComponents.eActive.Yes ) continue;

                    SignalData signalData = m_XDevices.Signal.FindSignalData( etherCatChannel.Input.ModuleReference,
                                                                              etherCatChannel.Input.SignalReference );
                    if( null != signalData )
                    {
                        if( signalData.OutputRate >= 4800 )
                        {
                            index = 2;
                            break;
                        }
                        else if( signalData.OutputRate >= 2400 )
                        {
                            index = 1;
                        }
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Returns the layout's enum name; null or an object of another type raises
        /// ArgumentNullException.
        /// </summary>
        public String GetEtherCatSyncManagerLayout( Object etherCatObj )
        {
            EtherCAT etherCat = etherCatObj as EtherCAT;
            if( !( etherCatObj is EtherCAT ) )
            {
                throw new ArgumentNullException( "etherCatObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetEtherCatSyncManagerLayout()", "EtherCAT" ) );
            }

            return etherCat.SyncManagerLayout.ToString();
        }

        #endregion

        #region PROFINET

        /// <summary>
        /// Returns a PROFINET copy for editing, or null for items that are not PROFINET transmit
        /// channels.
        /// </summary>
        public Object GetProfinetSettings( SignalData signalData )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetProfinetSettings()", "SignalData" ) );
            }

            // no profinet module
            if( !signalData.IsProfinetTransmitChannel )
            {
                return null;
            }

            return signalData.Profinet.Clone();
        }

        /// <summary>
        /// Assigns the given PROFINET object, then copies the device's version into the existing
        /// signalData.Profinet through XML; the read runs even after a failed assign.
        /// </summary>
        public void SetProfinetSettings( SignalData signalData, Object profinetObj )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetProfinetSettings()", "SignalData" ) );
            }

            Profinet profinet = profinetObj as Profinet;
            if( profinet == null )
            {
                throw new ArgumentNullException( "profinetObj", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetProfinetSettings()", "Profinet" ) );
            }

            try
            {
                // Set Culture to English please
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog( CUtil.eTraceType.Info, 0, "Setting the Profinet settings of device {0}",
                                signalData.UuidInHex6 );
                clsDevices_Resources.Culture = null;

                QXSystem.AssignProfinetSettings( signalData.UUID, signalData.ConnectorNo, profinet );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetProfinetSettings(set)", signalData.UUID, ex );
            }

            try
            {
                Profinet newProfinet = QXSystem.ReadProfinetSettings( signalData.UUID, signalData.ConnectorNo );

                signalData.Profinet.ConvertFromXML( newProfinet.ConvertToXML( true ), true );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetProfinetSettings(get)", signalData.UUID, ex );
            }

        }

        #endregion

        #region XCP

        /// <summary>
        /// Returns a copy of the XCP settings for editing, or null unless the item is an XCP memory
        /// mapping.
        /// </summary>
        public Object GetXcpOnEthernetSettings( SignalData signalData )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "GetXcpOnEthernetSettings()", "SignalData" ) );
            }

            if( signalData.IsXcpMemoryMapping == false )
            {
                return null;
            }

            return signalData.XcpOnEthernet.Clone();
        }

        /// <summary>
        /// Switches XCP on Ethernet on or off; the device calls take only the UUID, no connector
        /// number. Returns false without device access when the requested state already matches.
        /// Otherwise it returns true after the attempt, even if the write or read-back failed,
        /// since those failures go to ProcessProblems. The read-back updates Active, then the
        /// signal lists are rebuilt.
        /// </summary>
        public Boolean SetXcpOnEthernetActivation( SignalData signalData, Boolean isToActivate )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetXcpOnEthernetActivation()", "SignalData" ) );
            }

            XcpOnEthernet xcpOnEthernet = signalData.XcpOnEthernet;
            if( xcpOnEthernet == null )
            {
                // A SignalData without XcpOnEthernet is reported with ArgumentNullException naming
                // xcpOnEthernet.
                throw new ArgumentNullException( "xcpOnEthernet", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetXcpOnEthernetActivation()", "XcpOnEthernet" ) );
            }

            // do nothing if there is no state change
            if( isToActivate == ( xcpOnEthernet.Active == eActive.Yes ) )
            {
                return false;
            }

            clsDevices_Resources.Culture = CUtil.English;
            String logInfo = isToActivate ? clsDevices_Resources.Activating_XCP_on_Ethernet_functionality_0 : clsDevices_Resources.Deactivating_XCP_on_Ethernet_functionality_0;
            CUtil.WriteLog( CUtil.eTraceType.Info, 0, logInfo, signalData.UuidInHex12 );
            clsDevices_Resources.Culture = null;

            // save status line
            String statusText = m_XDevices.DoGetStatusText();
            try
            {
                logInfo = isToActivate ? clsDevices_Resources._0__activating_XCP_on_Ethernet_functionality_1 : clsDevices_Resources._0__deactivating_XCP_on_Ethernet_functionality_1;
                m_XDevices.DoSetStatusText( logInfo, statusText, signalData.UuidInHex6 );
                QXSystem.AssignXcpOnEthernetActivation( signalData.UUID, isToActivate ? eActive.Yes : eActive.No );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetXcpOnEthernetActivation(set)", signalData.UUID, ex );
            }

            // update signalData
            try
            {
                signalData.XcpOnEthernet.Active = QXSystem.ReadXcpOnEthernetActivation( signalData.UUID );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetXcpOnEthernetActivation(get)", signalData.UUID, ex );
            }

            m_XDevices.ListTree.BuildInternalSignalLists();

            m_XDevices.DoSetStatusText( statusText );
            return true;
        }

        #endregion

        #region FBG

        /// <summary>
        /// Asks the device to detect fiber channels, lists them in a message box and, on Yes,
        /// writes them as the connector's configuration. A threshold of zero or less becomes 10.0
        /// for IsMXFS_SI items and 3.0 otherwise, and such a bandwidth becomes 5.0. The device call
        /// takes bandwidth before threshold. A failed detection ends the method after
        /// ProcessProblems, and finding no channels only shows an information box.
        /// </summary>
        public void FiberBandAutodetection( SignalData signalData, double threshold, double bandwidth )
        {
            List<FiberChannelConfig> found = null;

            // set default threshold and bandwidth if not available
            if( threshold <= 0 )
            {
                threshold = ( signalData.IsMXFS_SI ? 10.0 : 3.0 );
            }
            if( bandwidth <= 0 )
            {
                bandwidth = 5.0;
            }

            // get available fiber channel infos
            try
            {
                found = QXSystem.ReadFiberBandAutodetection( signalData.UUID, signalData.ConnectorNo, bandwidth, threshold );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "FiberBandAutodetection(read)", signalData.UUID, ex );
                return;
            }

            // build message for user and apply config?
            String message = String.Format( clsDevices_Resources._0_channels_found_on_the_fiber, found.Count );
            if( found.Count > 0 )
            {
                message += Environment.NewLine;
                foreach( var conf in found )
                {
                    message += Environment.NewLine;
                    // Each line shows the one-based channel number, the reference wavelength and
                    // the detection range, all with three decimals. Example: channel 0 at
                    // 1550.1234 nm shows as 1 and 1550.123 nm.
                    message += String.Format( "{0}: <b>{1:F3} nm</b>  ({2:F3} nm - {3:F3} nm)",
                                              conf.ChannelNumber + 1, conf.RefWaveLength,
                                              conf.DetectionRange.WavelengthLow, conf.DetectionRange.WavelengthHigh );
                }

                message += Environment.NewLine + Environment.NewLine;
                message += clsDevices_Resources.Do_you_want_to_apply_this_configuration;

                // write into device
                if( CUtil.ShowMsgBox(
                    message,
                    clsDevices_Resources.Autodetect_fiber_channels,
                    eMsgBoxButtons.YesNo,
                    MessageBoxIcon.Question ) == DialogResult.Yes )
                {
                    // Passes signalData.FiberChannelCount as the count argument, then waits for
                    // parameterization of this connector with a limit of 3000.
                    try
                    {
                        // write and wait until parametrization is finished
                        QXSystem.AssignFiberConfig( signalData.UUID, signalData.ConnectorNo, found, signalData.FiberChannelCount );
                        QXSystem.WaitForParameterizationToFinish( signalData.UUID, 3000, signalData.ConnectorNo );
                    }
                    catch( Exception ex )
                    {
                        m_XDevices.ProcessProblems( "FiberBandAutodetection(assign)", signalData.UUID, ex );
                        return;
                    }
                    finally
                    {
                        // check if connector must be added as multiple settings
                        m_XDevices.MultipleSettingsBeginStandard();
                        // The finally runs even after the catch's return, so the connector is
                        // always checked for multiple settings inside its own begin and end
                        // bracket.
                        m_XDevices.CheckAddMultipleSettings( signalData );
                        m_XDevices.MultipleSettingsEnd( true );
                    }
                }
            }
            else
            {
                CUtil.ShowMsgBox( message,
                    clsDevices_Resources.Autodetect_fiber_channels,
                    eMsgBoxButtons.OK,
                    MessageBoxIcon.Information );
            }
        }

        /// <summary>
        /// Collects one channel's config for a later SetFiberChannelConfigs call instead of writing
        /// at once. Entries are grouped by UUID and ConnectorNo under the first SignalData seen for
        /// that connector, so channels from different SignalData objects end up in one list.
        /// Example: adding channels 0 and 3 of connector 1 gives one key with two configs. An unset
        /// reference wavelength becomes 0.
        /// </summary>
        public void AddFiberChannelConfig( SignalData signalData, Object sensorObj )
        {
            // just build list for multiple settings
            if( m_FiberChannelConfigs == null )
            {
                m_FiberChannelConfigs = new Dictionary<SignalData, List<FiberChannelConfig>>();
            }

            // find required signal data object
            var useSignalData = m_FiberChannelConfigs.Keys.FirstOrDefault( sd => sd.UUID == signalData.UUID && sd.ConnectorNo == signalData.ConnectorNo );
            if( useSignalData == null )
            {
                useSignalData = signalData;
            }

            // does an entry already exist?
            if( !m_FiberChannelConfigs.ContainsKey( useSignalData ) )
            {
                m_FiberChannelConfigs.Add( useSignalData, new List<FiberChannelConfig>() );
            }

            // add config
            var sensor = sensorObj as Sensor;
            // sensorObj is cast with as, so it must be a Sensor; the detection range and active
            // flag come from this item's FiberChannel.
            m_FiberChannelConfigs[ useSignalData ].Add( new FiberChannelConfig(
                                   signalData.ChannelNo, sensor.RefWavelength.GetValueOrDefault(),
                                   signalData.FiberChannel.DetectionRange,
                                   signalData.FiberChannel.Active == SELDAVIK.DeviceComponents.eActive.Yes
                                   ) );
        }

        /// <summary>
        /// Writes every collected connector list inside one multiple-settings bracket with a count
        /// argument of 0. It then discards the buffer, so the next AddFiberChannelConfig starts
        /// fresh. Does nothing when nothing was collected. A failure on one connector is reported
        /// and the loop continues, and each connector is checked for multiple settings in a
        /// finally.
        /// </summary>
        public void SetFiberChannelConfigs()
        {
            if( m_FiberChannelConfigs == null ) return;

            // begin multiple settings
            m_XDevices.MultipleSettingsBeginStandard();

            // update collected devices
            foreach( var newConfig in m_FiberChannelConfigs )
            {
                var signalData = newConfig.Key;
                var configs = newConfig.Value;
                try
                {
                    QXSystem.AssignFiberConfig( signalData.UUID, signalData.ConnectorNo, configs, 0 );
                }
                catch( Exception ex )
                {
                    m_XDevices.ProcessProblems( "SetFiberChannelConfigs()", signalData.UUID, ex );
                }
                finally
                {
                    // check if connector must be added as multiple settings
                    m_XDevices.CheckAddMultipleSettings( signalData );
                }
            }

            // end multiple settings
            m_XDevices.MultipleSettingsEnd( true );

            // can forget about this now
            m_FiberChannelConfigs.Clear();
            m_FiberChannelConfigs = null;
        }

        /// <summary>
        /// Writes a prepared set of fiber channel configurations directly. Every item must be a
        /// ChannelHelper.FiberChannelConfiguration, because Cast throws InvalidCastException for
        /// anything else; a null or empty list only logs a warning. The count argument is the
        /// number of configs, whereas SetFiberChannelConfigs passes 0.
        /// </summary>
        public void AssignFiberChannelConfigurations( SignalData signalData, IList<Object> fiberChannelConfigurations )
        {
            if( null == fiberChannelConfigurations || 0 == fiberChannelConfigurations.Count )
            {
                CUtil.WriteLog( CUtil.eTraceType.Warning, 0, "AssignFiberChannelConfigurations - No fiber channel configurations given." );
                return;
            }

            IList<FiberChannelConfig> configs = fiberChannelConfigurations.Cast<ChannelHelper.FiberChannelConfiguration>()
                                      .Select( config => config.FiberChannelConfig ).ToList();
            
            try
            {
                QXSystem.AssignFiberConfig( signalData.UUID, signalData.ConnectorNo, configs, configs.Count );
                QXSystem.WaitForParameterizationToFinish( signalData.UUID, 3000, signalData.ConnectorNo );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetFiberChannelConfigs()", signalData.UUID, ex );
            }
            finally
            {
                // check if connector must be added as multiple settings
                m_XDevices.MultipleSettingsBeginStandard();
                m_XDevices.CheckAddMultipleSettings( signalData );
                m_XDevices.MultipleSettingsEnd( true );
            }

            // Clears only the local list made by ToList; the caller's fiberChannelConfigurations
            // list is untouched.
            configs.Clear();
        }

        #endregion

        #region Additional Methods

        /// <remarks>
        /// Show a message only if necessary or possible. In multiple settings mode the message should only pop up once.
        /// </remarks>
        public void ChargeAmplifierReset( SignalData signalData, Boolean isActivate )
        {
            // Only IsMX410, IsMX411 and IsMX403 items support the reset, and others get a warning
            // unless one was already shown. IsAlreadyWarned is set only in multiple-settings mode,
            // so outside it the warning appears on every call.
            if( false == signalData.IsMX410 &&
                false == signalData.IsMX411 &&
                false == signalData.IsMX403 )
            {
                if( false == m_XDevices.IsAlreadyWarned )
                {
                    CUtil.ShowMsgBox(
                        clsDevices_Resources.Only_MX410_connectors_have_the_capability_to_reset_a_charge_amplifier,
                        clsDevices_Resources.Charge_amplifier_reset,
                        eMsgBoxButtons.OK,
                        MessageBoxIcon.Warning );
                    
                    if( true == m_XDevices.IsDoMultipleSettings )
                    {
                        m_XDevices.IsAlreadyWarned = true;
                    }
                }
                return;
            }

            // English culture only for the log line; it is reset before the localized status text
            // below is taken from the resources.
            clsDevices_Resources.Culture = CUtil.English;
            String logInfo =  isActivate ? clsDevices_Resources.Activating_charge_amplifier_reset_01 : clsDevices_Resources.Deactivating_charge_amplifier_reset_01;
            CUtil.WriteLog( CUtil.eTraceType.Info, 0, logInfo, signalData.UuidInHex12, signalData.ConnectorNo + 1 );
            clsDevices_Resources.Culture = null;

            // save status line
            String statusText = m_XDevices.DoGetStatusText();
            
            try
            {
                logInfo = isActivate ? clsDevices_Resources._0__activating_charge_amplifier_reset_12 : clsDevices_Resources._0__deactivating_charge_amplifier_reset_12;
                m_XDevices.DoSetStatusText( logInfo, statusText,
                                 signalData.UuidInHex6, signalData.ConnectorNo + 1 );

                // IsChargeAmpResetControlEnabled changes only when this device call did not throw,
                // so on failure the model keeps its old state.
                QXSystem.ChargeAmplifierReset( signalData.UUID, signalData.ConnectorNo, isActivate );

                // update model signalData (after this all device controls are activated by update signals to state)
                signalData.IsChargeAmpResetControlEnabled = isActivate;
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "ChargeAmplifierReset", signalData.UUID, ex );
            }

            // check if connector must be added as multiple settings
            m_XDevices.CheckAddMultipleSettings( signalData );

            m_XDevices.DoSetStatusText( statusText );
        }

        /// <summary>
        /// Turns the manual sensor supply of one connector on at 24.0 or off with 0.0, saving and
        /// restoring the status text around the write. No module check is made here; if the device
        /// call throws, the error goes to ProcessProblems.
        /// </summary>
        public void SetManualSensorSupply( SignalData signalData, Boolean isActivate )
        {
            clsDevices_Resources.Culture = CUtil.English;
            String logInfo = isActivate ? "Activating manual sensor supply voltage ({0}.{1})" : "Deactivating manual sensor supply voltage ({0}.{1})";
            CUtil.WriteLog( CUtil.eTraceType.Info, 0, logInfo, signalData.UuidInHex12, signalData.ConnectorNo + 1 );
            clsDevices_Resources.Culture = null;

            // save status line
            String statusText = m_XDevices.DoGetStatusText();

            try
            {
                logInfo = isActivate ? clsDevices_Resources._0__activating_manual_sensor_supply_voltage_12 : clsDevices_Resources._0__deactivating_manual_sensor_supply_voltage_12;
                m_XDevices.DoSetStatusText( logInfo, statusText,
                                 signalData.UuidInHex6, signalData.ConnectorNo + 1 );

                // there is 12V,16V,20V,24V
                // set to the maximum allowed voltage
                QXSystem.SetManualSensorSupplyVoltage( signalData.UUID, signalData.ConnectorNo,
                                                       ( isActivate ?
                                                         24.0 :
                                                         0.0 ) );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetManualSensorSupplyVoltage", signalData.UUID, ex );
            }

            // check if connector must be added as multiple settings
            m_XDevices.CheckAddMultipleSettings( signalData );

            m_XDevices.DoSetStatusText( statusText );
        }

        /// <summary>
        /// Switches extended sample rate mode for the given connectors of one device, then re-reads
        /// the whole device. It returns without writing when the device is unknown, or when any
        /// AnalogIn connector already has the requested SpeedMode, even if others differ. Example:
        /// connector 0 AnalogIn with On and connector 1 AnalogIn with Off; a request for On returns
        /// at connector 0.
        /// </summary>
        public void SetExtendedSampleRateMode( UInt64 uuid, Int32[] connectorNos, Boolean isActive )
        {
            if( m_DeviceList.ContainsKey( uuid ) == false ) return;

            eExtendedSampleRateModes extendedSampleRateMode = isActive ? eExtendedSampleRateModes.On : eExtendedSampleRateModes.Off;

            Device device = m_DeviceList[ uuid ];
            foreach( Connector connector in device.Connectors )
            {
                // if at least one connector is set to AnalogIn enable the SampleRateMode
                if( connector.ActiveType == eConnectorTypes.AnalogIn && 
                    connector.AnalogInChannel.SpeedMode == extendedSampleRateMode )
                {
                    // the desired SampleRateMode is already set
                    return;
                }
            }

            try
            {
                QXSystem.AssignExtendedSampleRateMode( device.UUID, connectorNos, extendedSampleRateMode );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetExtendedSampleRateMode (assign)",
                                            uuid, ex
                                          );
            }

            // read all settings back
            try
            {
                // Waits for parameterization with a limit of 6000 and connector -1 before reading.
                // A successful read replaces the DeviceList entry; a failed one leaves the old
                // Device in place.
                QXSystem.WaitForParameterizationToFinish( device.UUID,
                                                            6000, -1);
                m_DeviceList[ uuid ] = QXSystem.ReadDevice( device.UUID );
            }
            catch( Exception ex )
            {
                m_XDevices.ProcessProblems( "SetExtendedSampleRateMode (read)",
                                            uuid, ex );
            }
            
            // recreate tree
            m_XDevices.ListTree.BuildInternalSignalLists();

        }

        /// <summary>
        /// Static overload: a null SignalData is allowed and means the feature is absent.
        /// </summary>
        public static Boolean ContainsFeature( SignalData signalData, Enum feature )
        {
            // signalData can legally be null
            if( signalData == null )
            {
                return false;
            }

            // do it
            return signalData.ContainsFeature( feature );
        }

        /// <summary>
        /// UUID 0, or a device missing from DeviceList, gives false; otherwise the Device answers
        /// for the given connector number.
        /// </summary>
        public Boolean ContainsFeature( UInt64 uuid, Int32 connectorNo, Enum feature )
        {
            if( uuid == 0 )
            {
                return false;
            }

            if( m_DeviceList.ContainsKey( uuid ) == false )
            {
                return false;
            }

            return m_DeviceList[ uuid ].ContainsFeature( connectorNo, feature );
        }

        /// <summary>
        /// Sets the LED mode twice, once for the connector and once with connector number -1, both
        /// to BlinkLocal or both to Off. Errors are only logged, not passed to ProcessProblems.
        /// </summary>
        public void BlinkLed( SignalData signalData, Boolean isBlink )
        {
            if( signalData == null )
            {
                throw new ArgumentNullException( "signalData", String.Format( clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "BlinkLed()", "SignalData" ) );
            }

            try
            {
                QXSystem.SetLedMode( signalData.UUID, signalData.ConnectorNo, isBlink ? eLedMode.BlinkLocal : eLedMode.Off );
                QXSystem.SetLedMode( signalData.UUID, -1, isBlink ? eLedMode.BlinkLocal : eLedMode.Off );
            }
            catch( Exception ex )
            {
                CUtil.WriteLog( CUtil.eTraceType.Error, 0, "BlinkLed() - " + CUtil.BuildExceptionString( ex ) );
            }
        }

        #endregion

        #endregion

        #region Nested Classes

        /// <summary>
        /// Per-device container that maps connector numbers to expanded flags. The list is created
        /// once and only its contents change, which is why the property has no setter.
        /// </summary>
        private class CExpandedStates
        {
            #region Properties

            public SortedList<Int32, Boolean> ConnectorStates
            {
                get
                {
                    return m_ConnectorStates;
                }
            }
            
            private readonly SortedList<Int32, Boolean> m_ConnectorStates = new SortedList<Int32, Boolean>();

            #endregion
        }

        #endregion
    }
}
