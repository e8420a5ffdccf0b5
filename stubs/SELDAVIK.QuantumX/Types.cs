// Stand-in for the maker's SELDAVIK.QuantumX library (not available): scan results, status,
// problems, notifications, measurement values and the library's exceptions.
using System;
using System.Collections.Generic;
using SELDAVIK.DeviceComponents;

namespace SELDAVIK.QuantumX
{
	public delegate void QXEventHandler<T>(T e);

	/// <summary>A module found by a scan (or named in a direct connect).</summary>
	public class ScanResult
	{
		public ulong UUID { get; set; }
		public string Name { get; set; }
		public string ModuleLabel { get; set; }
		public string FirmwareVersion { get; set; }
		public string IPAddress { get; set; }
		public string SubNetMask { get; set; }
		public int Port { get; set; }
		public string Location { get; set; }
		public ulong ParentUUID { get; set; }
		public bool IsConnectable { get; set; }
		public ulong InterfaceMacAddress { get; set; }

		/// <summary>The module's update services (name and port), told by the simulated system.</summary>
		internal List<KeyValuePair<string, int>> Services { get; } = new List<KeyValuePair<string, int>>();

		/// <summary>
		/// The services as values of the caller's type: each one is filled field by field (a string
		/// field takes the name, an integer field the port).
		/// </summary>
		internal T[] GetServices<T>() where T : new()
		{
			T[] result = new T[Services.Count];
			for (int i = 0; i < Services.Count; i++)
			{
				object item = new T();
				foreach (System.Reflection.FieldInfo field in typeof(T).GetFields())
				{
					if (field.FieldType == typeof(string))
					{
						field.SetValue(item, Services[i].Key);
					}
					else if (field.FieldType.IsPrimitive)
					{
						field.SetValue(item, Convert.ChangeType(Services[i].Value, field.FieldType));
					}
				}
				result[i] = (T)item;
			}
			return result;
		}
	}

	public class SubDevice
	{
		public ulong UUID { get; set; }
		public eDeviceTypes DeviceType { get; set; }
		public List<SubDevice> SubDevices { get; } = new List<SubDevice>();
	}

	public class DAQProblem
	{
		public DAQProblem(ulong uuid, string message, eDAQErrors daqError)
		{
			UUID = uuid;
			Message = message;
			DAQError = daqError;
		}

		public ulong UUID { get; }
		public string Message { get; }
		public eDAQErrors DAQError { get; }
	}

	public class Problem
	{
		public enum eProblemType
		{
			Error,
			Warning
		}

		public int ID { get; set; }
		public string Text { get; set; }
		public string Value { get; set; }
		public string Context { get; set; }
		public eProblemType Type { get; set; }
	}

	public class ModuleStatus
	{
		public int Connector { get; set; }
		public int Channel { get; set; }
		public eModuleStatusIDs ID { get; set; }
		public ulong Value { get; set; }
	}

	/// <summary>An error a module reports about itself or one of its signals.</summary>
	public class ErrorStatus
	{
		public int Id { get; set; }
		public string Message { get; set; }
	}

	/// <summary>An error status together with the name of the module that reports it.</summary>
	public class ModuleErrorStatus
	{
		public ModuleErrorStatus(string moduleName, ErrorStatus errorStatus)
		{
			ModuleName = moduleName;
			ErrorStatus = errorStatus;
		}

		public string ModuleName { get; }
		public ErrorStatus ErrorStatus { get; }
	}

	public class MeasurementValues
	{
		public double[] Values { get; set; }
		public double[] TimeStamps { get; set; }
	}

	public class DeviceNotificationEventArgs : EventArgs
	{
		public ulong UUID { get; set; }
		public eDeviceNotificationTypes NotificationType { get; set; }

		/// <summary>
		/// A status notification's place (numbers from 0, -1: all), the status and its value: a bool,
		/// or the eTedsValidation of a TEDS status.
		/// </summary>
		public int ConnectorNo { get; set; } = -1;
		public int ChannelNo { get; set; } = -1;
		public int SignalNo { get; set; } = -1;
		public eModuleStatusIDs StatusID { get; set; }
		public object Value { get; set; }
	}

	/// <summary>A call to a module failed; the module's problems are in DAQProblems when known.</summary>
	public class DAQFailedException : Exception
	{
		public DAQFailedException(string message, List<DAQProblem> daqProblems = null) : base(message)
		{
			DAQProblems = daqProblems;
		}

		public List<DAQProblem> DAQProblems { get; }
	}

	public class StartDAQFailedException : DAQFailedException
	{
		public StartDAQFailedException(string message, List<DAQProblem> daqProblems = null) : base(message, daqProblems) { }
	}

	public class GetDataBlockFailedException : DAQFailedException
	{
		public GetDataBlockFailedException(string message, List<DAQProblem> daqProblems = null) : base(message, daqProblems) { }
	}

	public class GetSingleShotFailedException : DAQFailedException
	{
		public GetSingleShotFailedException(string message, List<DAQProblem> daqProblems = null) : base(message, daqProblems) { }
	}

	public class SubscribeSignalFailedException : DAQFailedException
	{
		public SubscribeSignalFailedException(string message, List<DAQProblem> daqProblems = null) : base(message, daqProblems) { }
	}

	public class ReadFailedException : Exception
	{
		public ReadFailedException(string message, Exception inner = null) : base(message, inner) { }
	}

	public class AssignFailedException : Exception
	{
		public AssignFailedException(string message, Exception inner = null) : base(message, inner) { }
	}

	public class ConnectFailedException : Exception
	{
		public ConnectFailedException(string message) : base(message) { }
	}

	public enum eDAQErrors
	{
		OK,
		FWTIMEOUT,
		LostDevice,
		DAQStreamLost,
		MeasuringThreadTimedOut,
		SSHOT_FAULT,
		SlowDown,
		SpeedUp
	}

	public enum eDAQValueState
	{
		OK,
		NOK,
		Overflow
	}

	public enum eScaleType
	{
		Physical,
		Electrical
	}

	public enum eDeviceTypes
	{
		Unknown,
		QuantumX_MX,
		QuantumX_MXTemp,
		QuantumX_CX
	}

	public enum eModuleStatusIDs
	{
		SensorIsConnected = 1,
		TEDS,
		MeasRangeInvalid,
		MeasRangeExceeded,
		TestSignalIsActivated,
		ChargeAmpResetHasError,
		CommError,
		DigitalFilterApplied,
		ExcitationHasError,
		LowPowerStateReached,
		ExtCalSigActive,
		ResetChargeAmpActive,
		ShuntActive,
		PlugDetection,
		SensorDetection
	}

	[Flags]
	public enum eTestSigStatusCodes : ulong
	{
		TestSigIsActive = 1,
		AutoAdjustAutoCalInhibited = 2,
		ShuntCalSignalIsActive = 4,
		CalSignalIsActive = 8,
		ResetChargeAmpIsActive = 16
	}

	public enum eLedMode
	{
		Normal,
		Off,
		OffColor1,
		BlinkLocal,
		SlowBlink,
		BlinkGreen,
		BlinkRed,
		BlinkYellow
	}

	[Flags]
	public enum eDeviceNotificationTypes
	{
		None = 0,
		ConnectionLost = 1,
		ConnectionRestored = 2,
		SettingsChanged = 4,
		StatusChanged = 8
	}
}
