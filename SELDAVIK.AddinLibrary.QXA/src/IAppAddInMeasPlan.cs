/*
 * Declares what an implementer offers a measurement-plan add-in: grid and sensor image-list
 * access, a lock flag, status and progress events, and sensor, binary TEDS and unit operations.
 * Sensors pass as object, so callers must cast them, while binary TEDS images travel as byte
 * arrays.
 */
using System;
using System.Windows.Forms;

namespace SELDAVIK.AddinLibrary.QXA
{
	public interface IAppAddInMeasPlan : IAppAddIn
	{
		Control GridContainer { get; }

		Control ActiveGrid { get; }

		ImageList SensorImageList { get; }

		bool IsMeasPlanLocked { get; }

		/// <summary>
		/// Because the args' Text is settable, a handler answers this event by writing the text
		/// into the shared args.
		/// </summary>
		event EventHandler<GetStatusTextEventArgs> GetStatusText;

		event EventHandler<SetStatusTextEventArgs> SetStatusText;

		event EventHandler<ProgressEventArgs> SetProgress;

		event EventHandler<ProgressEventArgs> IncrementProgress;

		event EventHandler<EventArgs> HideProgress;

		event EventHandler<EventArgs> SelectedSensorChanged;

		bool IsSensorType(string sensorID);

		bool IsSensorIndividual(string sensorID);

		bool MakeSensorVisibleInTypesOrIndividualsGrid(string sensorID);

		void EditSensorAdaptation(string sensorID, object sensor);

		void EditSensor(string sensorID);

		object GetSensor(string sensorID);

		void SetSensor(object sensor);

		byte[] GetBinTeds(string chipTID, string sensorID);

		void SetBinTeds(string sensorID, byte[] binTeds);

		bool LockMeasPlanInDB();

		void UnlockMeasPlanInDB(bool isOk);

		bool MarkMssAsRigged();

		/// <summary>
		/// The unit comes back through the out parameter, so it is assigned even when the check
		/// returns false.
		/// </summary>
		bool CheckMeasurandName(string name, out string unit);

		byte[] GetBinaryTedsImage(string chipTID, string sensorID, bool isWithUserDefinedId, string channelName);

		object GetSensorFromBinaryTedsImage(byte[] binTeds, string tid);

		string[] GetCompatibleUnits(int unitId);

		/// <summary>
		/// offset and factor are ref, so the caller must assign both before calling and reads the
		/// converted values from them afterwards.
		/// </summary>
		void GetUnitConversionParameters(int unitIdFrom, int unitIdTo, ref double offset, ref double factor);

		byte[] UpdateBinaryTedsImage(string chipTID, byte[] binTeds, string channelName,
			string outputUnit, string filterCharacteristics, double signalBandwidth, double zeroCompensation);

		byte[] UpdateBinaryTedsImage(string chipTID, byte[] binTeds, object tag);

		bool CheckManufacturerAndModel(object sensorObj);
	}

	/// <summary>
	/// Because it lives in this namespace, it takes precedence over System.Action here, so every
	/// Action in this namespace binds to this parameterless void delegate.
	/// </summary>
	public delegate void Action();
}
