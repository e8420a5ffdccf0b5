namespace SELDAVIK.QuantumX_Assistant.GUI
{
	internal enum eHelpIDs
	{
		#region user defined IDs
		Default = -1,
		/// <summary>
		/// The values count up from 1, so biEditSignal is 23.
		/// </summary>
		DasWichtigste = 1,
		biCopyToClipboard,
		biGraphOptions,
		biGraphEditGraph,
		biGraphMeasurementStartStop,
		biGraphTrigger,
		biZoom,
		MessketteKonfig,
		biZero,
		biConnectorBlinkLed,
		biDisconnect,
		biEditSensorAdaptation,
		biFileMenu,
		biSaveDiagram,
		biScanMenu,
		biConnectorInfo,
		biEditSensor,
		biSetSensor,
		biCanBus,
		tabScope,
		biPreferencesMenu,
		bixIpAddress,       // can't use ip address as id => internal error
		/// <summary>
		/// New IDs added here get 24, 25 and so on. From 26 they would silently share values with
		/// the generated IDs below.
		/// </summary>
		biEditSignal,
		#endregion user defined IDs
		#region generated IDs
		//  Der Wert der im .hhc-Dokument verwendeten IDs stimmt nicht mit dem
		//  der IDs in jeder Quelldatei von Visual Studio überein.  Hier sind ID-Werte für Erstellungsdateien.
		Functions = 0x1A, // 26 Durch den Code generierter Wert.	
		EtherCatOut = 0x1B, // 27 Durch den Code generierter Wert.
		AnalogDatOut = 0x1C, // 28 Durch den Code generierter Wert.
		CANOut = 0x1D, // 29 Durch den Code generierter Wert.
        DatOutput = 0x1E, // 30 Durch den Code generierter Wert.
        DigitalInputs = 0x1F, // 31 Durch den Code generierter Wert.
		DigitalOutputs = 0x20, // 32 Durch den Code generierter Wert.
		SetAutoCal = 0x21, // 33 Durch den Code generierter Wert.
		FirmwareUpdate = 0x22, // 34 Durch den Code generierter Wert.
		TimeSource = 0x23, // 35 Durch den Code generierter Wert.
        /// <summary>
        /// These are 36, 37 and 38 in decimal.
        /// </summary>
        MathFunctions = 0x24,
		PeakFunctions = 0x25,
		LimitSwitchFunctions = 0x26,
        #endregion generated IDs
    }
}
