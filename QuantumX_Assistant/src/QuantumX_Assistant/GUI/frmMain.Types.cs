using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FarPoint.Win.Spread;
using SELDAVIK.Assistant;
using SELDAVIK.QuantumX_Assistant.Properties;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmMain : Office2007RibbonForm
    {
        /// <summary>
        /// A point far off every screen, so a form placed here stays invisible.
        /// </summary>
        private static Point HIDDEN_LOCATION = new Point(-30000, -30000);

        /// <summary>
        /// The columns of the channel grid that the Channels and Signals views swap the active cell
        /// between (the channel name and the signal name column of ChannelsContainer's grid).
        /// </summary>
        internal enum eChannelsColumnOrder
        {
            ChannelName = 2,
            SignalCount = 3
        }

        /// <summary>
        /// Aufzählung der verschiedenen Anzeige-Modi
        /// </summary>
        internal enum eColorScheme
        {
            blue = 0,
            black,
            silver
        }

        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eMainGridCol>))]
        public enum eMainGridCol
        {
            Path = 0,
            Type,
            Name,
            SignalName,
            SensorName,
            Teds,
            Sensor,
            Signal,
            SignalNum,
            OutputUnit,
            Zeroing,
            Reading,
            /// <summary>
            /// ColCount must stay last; with Path at 0 it equals the column count (12).
            /// </summary>
            ColCount
        }

        /// <summary>
        /// enumeration for values in column COL_READING
        /// </summary>
        internal enum eReadingState
        {
            /// <summary>
            /// Empty is 0, so an unset reading defaults to Empty.
            /// </summary>
            Empty = 0,
            OK,
            NOK,
            OVR,
            Test,
            CalSigOK,
            CalSigOVR
        }

        public enum eTabulators
        {
            /// <summary>
            /// The DLL entries count up from -1000 (-1000 to -992), so they stay clear of the tab
            /// values; keep new ones below -1.
            /// </summary>
            Framework_Dll = -1000,
            SELDAVIKQuantumX_Dll,
            SELDAVIKDeviceComponents_Dll,
            SELDAVIKScan_Dll,
            SELDAVIKStreaming_Dll,
            SELDAVIKUpdate_Dll,
            SELDAVIKJet_Dll,
            SELDAVIKTeds_Dll,
            SELDAVIKTedsDll_Dll,
            /// <summary>
            /// MeasPlan is -1 so that Channels starts at 0; DefinedTabsCount then equals the number
            /// of tabs from Channels to SensorDB (7). Inserting a tab shifts every later value.
            /// </summary>
            MeasPlan = -1,
            Channels,
            Signals,
            Functions,
            Outputs,
            DigitalIOs,
            Graph,
            SensorDB,
            DefinedTabsCount,
            /// <summary>
            /// The first add-in tab; the add-ins count up from here (the MeasPlan add-in keeps MeasPlan).
            /// </summary>
            AddIn = DefinedTabsCount,
            MinBuiltIn = Channels,
            MaxBuiltIn = SensorDB,
            /// <summary>
            /// No tab (an item that is not a tab).
            /// </summary>
            Null = -2
        }
    }
}
