// Stand-in for the maker's SELDAVIK.QuantumX library (not available): the simple measurement
// interface. The simulated modules deliver, for each subscribed signal, values computed from time
// (SimulatedSystem.Value): single shots give one value per measuring signal of a module, data
// blocks give the samples since the last block at each signal's output rate.
using System;
using System.Collections.Generic;
using System.Linq;
using SELDAVIK.DeviceComponents;
using Math = System.Math;

namespace SELDAVIK.QuantumX
{
	public static class QXSimpleDAQ
	{
		private class Subscription
		{
			public ulong Uuid;
			public string SignalReference;
			public uint BufferSize;
			public DateTime Next;
			public MeasurementValues Block = new MeasurementValues { Values = new double[0], TimeStamps = new double[0] };
		}

		private static readonly object s_Lock = new object();
		private static readonly SortedDictionary<int, Subscription> s_Subscriptions = new SortedDictionary<int, Subscription>();
		private static readonly Dictionary<ulong, uint> s_PacketRates = new Dictionary<ulong, uint>();
		private static bool s_IsRunning;
		private static DateTime s_StartTime;

		/// <summary>Subscribes a signal of a module under a number; the number selects its data later.</summary>
		public static void SubscribeSignal(ulong uuid, string signalReference, int number, uint bufferSize)
		{
			lock (s_Lock)
			{
				SimModule module;
				try
				{
					module = QXSystem.Module(uuid);
				}
				catch (Exception ex)
				{
					throw new SubscribeSignalFailedException(ex.Message, new List<DAQProblem> { new DAQProblem(uuid, ex.Message, eDAQErrors.LostDevice) });
				}
				if (!SimulatedSystem.Outputs(module.Device).Any(o => o.SignalReference == signalReference))
				{
					throw new SubscribeSignalFailedException(string.Format("Module {0:X12} has no signal '{1}'.", uuid, signalReference));
				}
				s_Subscriptions[number] = new Subscription { Uuid = uuid, SignalReference = signalReference, BufferSize = Math.Max(1u, bufferSize) };
			}
		}

		public static void StartDAQ()
		{
			lock (s_Lock)
			{
				List<DAQProblem> problems = s_Subscriptions.Values.Where(s => !IsConnected(s.Uuid))
					.Select(s => new DAQProblem(s.Uuid, string.Format("Module {0:X12} is not connected.", s.Uuid), eDAQErrors.LostDevice)).ToList();
				if (problems.Count > 0)
				{
					throw new StartDAQFailedException("The measurement could not be started.", problems);
				}
				s_StartTime = DateTime.UtcNow;
				foreach (Subscription subscription in s_Subscriptions.Values)
				{
					subscription.Next = s_StartTime;
				}
				s_IsRunning = true;
			}
		}

		/// <summary>Stops the measurement and drops the subscriptions.</summary>
		public static void StopDAQ()
		{
			lock (s_Lock)
			{
				s_IsRunning = false;
				s_Subscriptions.Clear();
			}
		}

		/// <summary>Fetches for every subscription the samples due since the last block.</summary>
		public static void GetDataBlock()
		{
			lock (s_Lock)
			{
				if (!s_IsRunning)
				{
					throw new GetDataBlockFailedException("No measurement is running.", new List<DAQProblem> { new DAQProblem(0, "No measurement is running.", eDAQErrors.DAQStreamLost) });
				}
				DateTime now = DateTime.UtcNow;
				List<DAQProblem> problems = new List<DAQProblem>();
				foreach (Subscription subscription in s_Subscriptions.Values)
				{
					if (!IsConnected(subscription.Uuid))
					{
						subscription.Block = new MeasurementValues { Values = new double[0], TimeStamps = new double[0] };
						problems.Add(new DAQProblem(subscription.Uuid, string.Format("Module {0:X12} is lost.", subscription.Uuid), eDAQErrors.LostDevice));
						continue;
					}
					SimModule module = QXSystem.Module(subscription.Uuid);
					double period = 1.0 / SimulatedSystem.Rate(module.Device, subscription.SignalReference);
					List<double> values = new List<double>();
					List<double> times = new List<double>();
					for (DateTime time = subscription.Next; time <= now && values.Count < subscription.BufferSize; time = time.AddSeconds(period))
					{
						values.Add(SimulatedSystem.Value(module, subscription.SignalReference, time));
						times.Add((time - s_StartTime).TotalSeconds);
						subscription.Next = time.AddSeconds(period);
					}
					subscription.Block = new MeasurementValues { Values = values.ToArray(), TimeStamps = times.ToArray() };
				}
				if (problems.Count > 0)
				{
					throw new GetDataBlockFailedException("Not every module delivered values.", problems);
				}
			}
		}

		/// <summary>The samples of the last block for a subscription number; returns their count.</summary>
		public static int GetSignalData(int number, out MeasurementValues measurementValues)
		{
			lock (s_Lock)
			{
				measurementValues = s_Subscriptions.TryGetValue(number, out Subscription subscription) ? subscription.Block : null;
				return measurementValues?.Values.Length ?? 0;
			}
		}

		/// <summary>
		/// The current value of every measuring signal of a module with its state, in the order of
		/// the device object: connectors, additional connectors, functions, digital IO pins (see
		/// SimulatedSystem.Outputs; switched-off channels deliver none).
		/// </summary>
		public static void GetSingleShot(ulong uuid, bool isWaitForNewValues, out double[] values, out eDAQValueState[] states)
		{
			SimModule module;
			try
			{
				module = QXSystem.Module(uuid);
			}
			catch (Exception ex)
			{
				throw new GetSingleShotFailedException(ex.Message, new List<DAQProblem> { new DAQProblem(uuid, ex.Message, eDAQErrors.LostDevice) });
			}
			DateTime now = DateTime.UtcNow;
			lock (s_Lock)
			{
				values = SimulatedSystem.Outputs(module.Device).Select(o => SimulatedSystem.Value(module, o.SignalReference, now)).ToArray();
			}
			states = values.Select(v => double.IsNaN(v) ? eDAQValueState.NOK : eDAQValueState.OK).ToArray();
		}

		public static void GetSinglePoint(ulong uuid, string signalReference, out double value)
		{
			GetSinglePoint(uuid, signalReference, eScaleType.Physical, out value);
		}

		/// <summary>The current value of one signal (the simulated sensors scale 1:1).</summary>
		public static void GetSinglePoint(ulong uuid, string signalReference, eScaleType scaleType, out double value)
		{
			SimModule module;
			try
			{
				module = QXSystem.Module(uuid);
			}
			catch (Exception ex)
			{
				throw new GetSingleShotFailedException(ex.Message, new List<DAQProblem> { new DAQProblem(uuid, ex.Message, eDAQErrors.LostDevice) });
			}
			value = SimulatedSystem.Value(module, signalReference, DateTime.UtcNow);
		}

		/// <summary>Sets how many packets per second a module sends (taken by the caller through reflection).</summary>
		private static void SetDevicePacketRate(ulong uuid, uint packetRate)
		{
			lock (s_Lock)
			{
				s_PacketRates[uuid] = packetRate;
			}
		}

		private static bool IsConnected(ulong uuid)
		{
			try
			{
				QXSystem.Module(uuid);
				return true;
			}
			catch (InvalidOperationException)
			{
				return false;
			}
		}
	}
}
