/*
 * Declares settable state for a rigging add-in: grid, sensor, IDs, a linked measurement-plan
 * add-in, and callbacks for setting sensor rows and pausing or resuming a thread.
 */
namespace SELDAVIK.AddinLibrary.QXA
{
	public delegate void SetSensorDelegate(int rowNo, object signalData, object sensor);

	public interface IAppAddInRigging : IAppAddIn
	{
		object AccessRights { get; set; }

		bool IsUsingSensorDBTree { get; }

		System.Collections.Generic.List<ulong> Uuids { get; set; }

		object Grid { get; set; }

		SetSensorDelegate DoSetSensor { get; set; }

		object Sensor { get; set; }

		IAppAddInMeasPlan MeasPlanAddIn { get; set; }

		Action DoPauseThread { get; set; }

		Action DoResumeThread { get; set; }
	}
}
