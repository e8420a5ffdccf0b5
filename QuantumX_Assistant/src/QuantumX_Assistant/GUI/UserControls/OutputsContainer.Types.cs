/*
 * Defines the nested types of the OutputsContainer control: a parameterless delegate, an enum that
 * numbers the outputs grid columns, private enums that alias some of those columns, an enum of
 * output tabs, and a struct of flags about the current selection. The column and tab enums start
 * at zero and count up by one, so each member's value is its position.
 */
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.GUI.Dialogs;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls.ToolTips;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SELDAVIK.ModuleWrapper;
using SELDAVIK.Library.Internal;
using DevComponents.DotNetBar;
using System.Runtime.CompilerServices;
using SELDAVIK.Dataservice;
using SELDAVIK.Library.QxConstants;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
	public partial class OutputsContainer : UserControl
	{
		public delegate void VoidDelegate();

		/// <summary>
		/// The converter is given this same enum as its type argument, so it handles conversion of
		/// eOutputsGridCol values.
		/// </summary>
		[TypeConverter( typeof( SELDAVIKEnumTypeConverter<eOutputsGridCol> ) )]
		public enum eOutputsGridCol
		{
			Edit = 0,
			Path,                       //1
            Type,                       //2
            Name,                       //3
            Source,                     //4
            Flag,                       //5
            Settings,                   //6
            /// <summary>
            /// This is implicitly 7, one past Settings, so it equals the number of columns before
            /// it; new columns must go above it to keep that true.
            /// </summary>
            ColCount
		};
		/// <summary>
		/// The grid columns under the names the row activating handlers use.
		/// </summary>
		private enum eAction { Selected = eOutputsGridCol.Path, ColType = eOutputsGridCol.Type }
		/// <summary>
		/// SignalName takes the value of the Name column, 3, so it can be cast to and compared with
		/// eOutputsGridCol.
		/// </summary>
		private enum eColumns { SignalName = eOutputsGridCol.Name }
        public enum eOutputsTabs
		{
			Analog = 0,
			CAN,
            EtherCAT,
            Profinet,
            XcpOnEthernet,
		};


		/// <summary>
		/// This is a value type, so each assignment or argument passes a separate copy of all these
		/// flags.
		/// </summary>
		private struct tSelectionStates
		{
			public SignalData SignalData0;
            public bool IsActiveCellNotOff;
            public bool IsInSourceCol;
            public bool IsInSettingsCol;
            public bool IsMultipleTypes;
            public bool IsAdditionalConnector;
            public bool IsOff;
            public bool IsCan;
            public bool IsAOut;
            public bool IsEtherCat;
            public bool IsEtherCatAuto;
            public bool IsProfinet;
            public bool IsXcpOnEthernet;

			public bool IsOffTypeEnabled;
            public bool IsCanTypeEnabled;
            public bool IsAOutTypeEnabled;
            public bool IsEtherCatTypeEnabled;
            public bool IsProfinetTypeEnabled;
            public bool IsXcpOnEthernetTypeEnabled;
            public bool HasRowInSelectionActiveSignal;
			public bool HasRowInSelectionInactiveSignal;
			public bool HasRowInSelectionEcuInUse;
		};
	}
}
