using System.Collections.Generic;
using System.Windows.Forms;

namespace SELDAVIK.AddinLibrary.SDB
{
	/// <summary>
	/// The sensor database as the main program and its add-ins use it: its tree, its sensors and
	/// the conversions between sensors, TEDS images and units.
	/// </summary>
	public interface IAppAddInSensorDB : IAppAddIn
	{
		ImageList SensorImageListLarge { get; }

		ImageList SensorImageListSmall { get; }

		TreeView SensorTreeView { get; }

		string TedsDllVersion { get; }

		string TedsDllDllVersion { get; }

		bool TedsLogging { get; set; }

		void EditSensor(string sensorID);

		object GetSensor(string sensorID);

		void SetSensor(object sensor);

		IList<object> GetAllCanSignalsFromDbcFile(string dbcFileName);

		byte[] GetBinaryTedsImage(string chipTID, string sensorID, bool isWithUserDefinedId, string channelName);

		byte[] GetBinaryTedsImage(string chipTID, object sensorObj, string channelName);

		byte[] UpdateBinaryTedsImage(string chipTID, byte[] binTeds, object obj);

		object GetSensorFromBinaryTedsImage(byte[] binTeds, string tid);

		string[] GetCompatibleUnits(int unitId);

		void GetUnitConversionParameters(int unitIdFrom, int unitIdTo, ref double offset, ref double factor);

		bool CheckManufacturerAndModel(object sensorObj);
	}
}
