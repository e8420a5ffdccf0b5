/*
 * Runs measurements on a background thread that repeatedly reads single values or DAQ data from an
 * XDevices instance and reports the results, and any errors, to the owner control's thread through
 * events. Only one thread at a time can own m_BlockMutex: the loop holds it while a measurement
 * runs, and PauseThread holds it on the caller's thread to block the loop. ResumeThread and
 * StopThread release it again, so pause, resume and stop have to be called on one and the same
 * thread. Events are posted with BeginInvoke, so the worker never waits on the owner's thread
 * while that thread may be blocked waiting for the mutex. When devices are lost, the loop
 * schedules PauseThread on the owner's thread and sets m_PauseThread so it does not measure again
 * before that call takes the mutex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using SELDAVIK.QuantumX;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    /// <summary>
    /// Controls the measuring thread through StartThread, PauseThread, ResumeThread and StopThread.
    /// Results and errors come back as events raised on the owner control's thread.
    /// </summary>
    public class CMeasuringThreadWorker : IDisposable
    {
        #region private and protected members

        /// <summary>
        /// Control whose thread receives every event and runs the PauseThread calls that the
        /// measuring thread schedules.
        /// </summary>
        private Control m_Owner;

        /// <summary>
        /// Runs ThreadLoop. It is replaced whenever StartThread finds it missing or no longer
        /// alive, and set to null by StopThread.
        /// </summary>
        private Thread m_Thread;
        /// <summary>
        /// Gate for each loop iteration. Whoever owns it, the loop while it measures or the
        /// caller's thread while paused, decides whether DoWork can run.
        /// </summary>
        private Mutex m_BlockMutex;
        /// <summary>
        /// Starts signaled and is reset when ThreadLoop begins. It is set again when the loop
        /// exits, which lets StopThread wait for the loop to end.
        /// </summary>
        private AutoResetEvent m_LoopEndedEvent;
        /// <summary>
        /// Target period of one loop iteration in milliseconds. The LoopSleepTime setter keeps it
        /// within 100 to 1000.
        /// </summary>
        private int m_LoopSleepTime = 200;
        /// <summary>
        /// Measures how long one iteration took, from the end of the previous sleep, so that time
        /// can be subtracted from the next sleep.
        /// </summary>
        private Stopwatch m_ThreadLoopStopWatch = Stopwatch.StartNew();
        private bool m_LoopShouldEnd; // endlos
        /// <summary>
        /// Paused means the caller's thread holds m_BlockMutex. Stopped is set when ThreadLoop
        /// exits.
        /// </summary>
        private eThreadWorkerState m_ThreadWorkerState;
        private XDevices m_XDevices;

        /// <summary>
        /// Read by DoWork to choose single values or DAQ. It can't be changed while Running.
        /// </summary>
        private eMeasurementType m_MeasurementType;
        private double[][] m_Values;
        private double[][] m_TimeStamps;
        /// <summary>
        /// Status codes from the last single-value read. MeasureDaq sets it to null.
        /// </summary>
        private int[] m_Status;
        /// <summary>
        /// StartThread retries once after a failed start. It is reset to 1 after every successful
        /// start.
        /// </summary>
        private int m_StartRetries = 1;
        private long m_LostDeviceTicks;		// Next time after which a LostDeviceEvent may be raised.
        /// <summary>
        /// Set when devices are lost. It keeps the loop spinning after releasing the mutex until
        /// PauseThread, run on the owner's thread, has taken the mutex and cleared the flag.
        /// </summary>
        private bool m_PauseThread;
        public enum eMeasurementType
        {
            SingleValue,
            DAQ
        }

        /// <summary>
        /// IsRunning is true only for Running, so a paused worker reports false.
        /// </summary>
        public enum eThreadWorkerState
        {
            Stopped,
            
            Running,
            Paused
        }

        #endregion
        #region EventArgsClasses

        /// <summary>
        /// Carries a message for the user and its category to the Error event.
        /// </summary>
        public class ErrorEventArgs : EventArgs
        {
            public enum eThreadErrors
            {
                Unknown,
                ConnectionLost,
                TimeOut,  
                DAQStreamLost ,
            }

            private string m_Text;
            private eThreadErrors m_ThreadError;

            public string Text
            {
                get { return m_Text; }
            }

            public eThreadErrors ThreadError
            {
                get { return m_ThreadError; }

            }

            public ErrorEventArgs( string text, eThreadErrors error)
            {
                m_Text = text;
                m_ThreadError = error;
            }

        }

        /// <summary>
        /// Holds references to the arrays that MeasureSingleshot allocated. Each iteration
        /// allocates new ones, so a later read doesn't overwrite what a handler received.
        /// </summary>
        public class GetSingleshotValuesEventArgs : EventArgs
        {
            private double[] m_Values;
            private int[] m_Status;

            public double[] Values
            {
                get { return m_Values; }
            }
        
            public int[] Status
            {
                get { return m_Status; }
            }

            public GetSingleshotValuesEventArgs(double[] values, int[] status)
            {
                m_Values = values;
                m_Status = status;
            }
        }

        /// <summary>
        /// Copies the DAQ data, because the handler runs later on the owner's thread.
        /// </summary>
        public class GetDaqValuesEventArgs : EventArgs
        {
            private double[][] m_Values;
            private double[][] m_TimeStamps;

            public double[][] Values
            {
                get { return m_Values; }
            }

            public double[][] TimeStamps
            {
                get { return m_TimeStamps; }
            }

            /// <summary>
            /// Each inner array is cloned and null entries stay null. timeStamps must have at least
            /// as many entries as values.
            /// </summary>
            public GetDaqValuesEventArgs(double[][] values, double[][] timeStamps)
            {
                int nVals = values.Length;
                m_Values = new double[nVals][];
                m_TimeStamps = new double[nVals][];

                for (int i = 0; i < nVals; i++)
                {
                    if(values[i] != null)
                        m_Values[i] = (double[]) values[i].Clone();

                    if (timeStamps[i] != null)
                        m_TimeStamps[i] = (double[])timeStamps[i].Clone();
                }

            }
        }
        #endregion

        #region c'tor,d'tor

        public CMeasuringThreadWorker(Control owner)
        {
            m_Owner = owner;

            m_BlockMutex = new Mutex();
            // Starts in the signaled state, so a wait before any loop has run returns at once.
            m_LoopEndedEvent = new AutoResetEvent(true);
        }

       #endregion

        #region public interface

        public bool IsRunning
        {
            get { return (m_ThreadWorkerState == eThreadWorkerState.Running); }
        }

        /// <summary>
        /// A new value is silently ignored while Running. It is accepted while Paused or Stopped.
        /// </summary>
        public XDevices Devices
        {

            get
            {
                return m_XDevices;
            }
            set
            {
                if (m_ThreadWorkerState != eThreadWorkerState.Running)
                {
                    m_XDevices = value;
                }
            }
        }

        public int LoopSleepTime
        {
            get
            { 
                return m_LoopSleepTime; 
            }
            set
            {
                // Clamps to 100..1000 ms. For example, 95 becomes 100, 350 stays 350, and 1200
                // becomes 1000.
                if (value > 1000)
                    m_LoopSleepTime = 1000;
                else if (value >= 100)
                    m_LoopSleepTime = value;
                else
                    m_LoopSleepTime = 100;
            }
        }

        public eMeasurementType MeasurementType
        {
            get
            {
                return m_MeasurementType;
            }
            set
            {
                // Changing the type in the middle of a loop would switch DoWork between
                // single-value and DAQ reads, so this throws while Running.
                if(m_ThreadWorkerState == eThreadWorkerState.Running)
                {
                    throw new System.AccessViolationException(clsMeasuringThreadWorker_Resources.Cant_set_MeasurementType_because_the_measuring_thread_is_running);
                }
                m_MeasurementType = value;
            }
        }

        public event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// Raises Error on the owner's thread. Off that thread it posts with BeginInvoke and
        /// returns without waiting.
        /// </summary>
        protected void OnError( ErrorEventArgs e )
        {
            // Copying the delegate keeps a handler removed on another thread, as Dispose does,
            // from turning the invocation into a null call.
            var temp = Error;

            if (temp != null)
            {
            
                if (m_Owner.InvokeRequired)
                {
                    m_Owner.BeginInvoke(temp, this, e);
                }
                else
                {
                    temp(this, e);
                }
            }
        }

        public event EventHandler<GetSingleshotValuesEventArgs> GetSingleshotValues;

        /// <summary>
        /// Same marshaling as OnError, for single-value results.
        /// </summary>
        protected void OnGetSingleshotValues(GetSingleshotValuesEventArgs e)
        {
            var temp = GetSingleshotValues;

            if (temp != null)
            {
                if (m_Owner.InvokeRequired)
                {
                    m_Owner.BeginInvoke(temp, this, e);
                }
                else
                {
                    temp(this, e);
                }
            }
        }

        public event EventHandler<GetDaqValuesEventArgs> GetDaqValues;

        /// <summary>
        /// Same marshaling as OnError, for DAQ results.
        /// </summary>
        protected void OnGetDaqValues(GetDaqValuesEventArgs e)
        {
            var temp = GetDaqValues;

            if (temp != null)
            {
                if (m_Owner.InvokeRequired)
                {
                    m_Owner.BeginInvoke(temp, this, e);
                }
                else
                {
                    temp(this, e);
                }
            }
        }

        /// <summary>
        /// Runs on the calling thread and copies its culture and UI culture onto the measuring
        /// thread. Only a different UI culture name triggers the copy.
        /// </summary>
        private void CheckCultures()
        {
            if (m_Thread.CurrentUICulture.Name != Thread.CurrentThread.CurrentUICulture.Name)
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Measuring thread culture changed ({0} -> {1}).", m_Thread.CurrentUICulture.Name, Thread.CurrentThread.CurrentUICulture.Name);
                m_Thread.CurrentCulture   = Thread.CurrentThread.CurrentCulture;
                m_Thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            }
        }

        /// <summary>
        /// Body of the measuring thread. Each pass takes the mutex, measures, releases it, then
        /// sleeps for the rest of the period. An exception ends the loop with an Unknown error, and
        /// every exit stops the devices and marks the worker Stopped.
        /// </summary>
        private void ThreadLoop()
        {
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "ThreadLoop Start---------------");
            m_LoopShouldEnd = false;
            m_LoopEndedEvent.Reset();
            // A suspended start has already set Paused, and that state is kept.
            if (m_ThreadWorkerState == eThreadWorkerState.Stopped)
                m_ThreadWorkerState = eThreadWorkerState.Running;

            try
            {
                while (!m_LoopShouldEnd)
                {
                    // Blocks here while the caller's thread holds the mutex for a pause.
                    m_BlockMutex.WaitOne();
                    // StopThread sets the flag and then releases the mutex of a paused worker. The
                    // loop wakes here and must exit without measuring.
                    if (m_LoopShouldEnd)
                    {
                        m_BlockMutex.ReleaseMutex();
                        break;
                    }

                    DoWork();

                    m_BlockMutex.ReleaseMutex();

                    // Holds the loop, with the mutex free, until the scheduled PauseThread has
                    // taken it. The 50 ms spin counts toward the elapsed time.
                    while (m_PauseThread)
                    {
                        Thread.Sleep(50);
                    }

                    // Sleeps only for what is left of the period. For example, with a period of
                    // 200 and 120 ms elapsed it sleeps 80; with 180 ms elapsed, 20 is raised to
                    // the 50 ms minimum. The mask keeps the cast value non-negative.
                    int timeToSleep = m_LoopSleepTime - (int)(m_ThreadLoopStopWatch.ElapsedMilliseconds & 0x7fffffff);

                    if(timeToSleep < 50)
                        timeToSleep = 50;

                    Thread.Sleep(timeToSleep);
                    // Restarting after the sleep makes the next measurement cover only the work
                    // and pause time.
                    m_ThreadLoopStopWatch.Reset();
                    m_ThreadLoopStopWatch.Start();

                }

                
            }
            catch(Exception x)
            {
                try
                {
                    // The exception may have been thrown while the mutex was not held, and
                    // ReleaseMutex then throws. That is swallowed here.
                    m_BlockMutex.ReleaseMutex();
                }
                catch (Exception)
                {
                    

                }

                // The log entry is built from English resources. Culture is reset before the error
                // text for the user is built.
                clsMeasuringThreadWorker_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsMeasuringThreadWorker_Resources.CMeasuringThreadWorkerThreadLoop__Exception_ + CUtil.BuildExceptionString(x));
                clsMeasuringThreadWorker_Resources.Culture = null;
                OnError(new ErrorEventArgs(clsMeasuringThreadWorker_Resources._1_Exception_ + x.GetType().ToString() + " - " + x.Message, ErrorEventArgs.eThreadErrors.Unknown));
            }

            // Runs after both a normal exit and an exception, so the devices are stopped whichever
            // way the loop ends.
            if (m_XDevices != null)
            {
                m_XDevices.StopMeasurement();
            }
           
            
            m_ThreadWorkerState = eThreadWorkerState.Stopped;
            m_LoopEndedEvent.Set();
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "ThreadLoop Done---------------");
        }

        /// <summary>
        /// One measurement. An event is raised only when the matching Measure method returns true,
        /// and nothing happens without devices.
        /// </summary>
        private void DoWork()
        {


            if (m_XDevices == null)
                return;


            if (m_MeasurementType == eMeasurementType.SingleValue)            
            {
                // single quantities

                m_Values = new double[1][];
                m_TimeStamps = new double[1][];

                // Returns early on lost devices or an exception, so no event is raised for that
                // pass.
                if (!MeasureSingleshot(out m_Values[0], out m_Status))
                    return;

                OnGetSingleshotValues(new GetSingleshotValuesEventArgs(m_Values[0], m_Status));
            }
            else
            {
                // DAQ
                if (!MeasureDaq(out m_Values, out m_TimeStamps))
                    return;

                OnGetDaqValues(new GetDaqValuesEventArgs(m_Values, m_TimeStamps));

            }
        }

        /// <summary>
        /// Reads one value and one status per signal. Warnings adjust the loop period or are
        /// logged. Any lost device returns false and schedules a pause, and so does an exception.
        /// </summary>
        private bool MeasureSingleshot(out double[] values, out int[] status)
        {
            values = null;
            status = null;

            if (m_XDevices == null)
                return false;

            // Arrays sized to the signal count. GetSingleshotValues fills them by ref.
            values = new double[m_XDevices.NumberOfSignals];
            status = new int[m_XDevices.NumberOfSignals];



            try
            {
                var lostDevices = new List<ulong>();
                var warnings = m_XDevices.GetSingleshotValues(ref values, ref status);

                if (warnings != null)
                {
                    foreach (DAQProblem warn in warnings)
                    {
                        switch (warn.DAQError)
                        { 
                            // SlowDown shortens the sleep by 5 ms and SpeedUp lengthens it by 5
                            // ms, both through the clamping setter.
                            case eDAQErrors.SlowDown:
                                LoopSleepTime -= 5;
                                break;
                            case eDAQErrors.LostDevice:
                                lostDevices.Add(warn.UUID);
                                break;
                            case eDAQErrors.SpeedUp:
                                LoopSleepTime += 5;
                                break;
                            case eDAQErrors.MeasuringThreadTimedOut:
                                clsMeasuringThreadWorker_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsMeasuringThreadWorker_Resources.MeasuringThread_timed_out__0_1, warn.Message, SignalData.GetUuidInHex6(warn.UUID));
                                clsMeasuringThreadWorker_Resources.Culture = null;
                                break;

                            default:
                                clsMeasuringThreadWorker_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsMeasuringThreadWorker_Resources.MeasuringThread_warning__0_1, warn.Message, SignalData.GetUuidInHex6(warn.UUID));
                                clsMeasuringThreadWorker_Resources.Culture = null;
                                break;
                        }
                    }

                    // The pause is posted with BeginInvoke because PauseThread has to own the
                    // mutex on the owner's thread. The flag keeps this thread from measuring again
                    // in the meantime.
                    if (lostDevices.Count > 0)
                    {
                        m_PauseThread = true;

                        m_Owner.BeginInvoke((MethodInvoker)delegate ()
                        {
                            PauseThread();
                        });


                        // Raises ConnectionLost at most once per window. Later losses inside the
                        // window are only logged, with the raw count.
                        if (m_LostDeviceTicks < DateTime.Now.Ticks)
                        {
                            int n = m_XDevices.Device.AddLostDeviceUuids(lostDevices.ToArray());

                            string text = string.Format(clsMeasuringThreadWorker_Resources.Lost_the_connection_to_0_devices, n);

                            OnError(new ErrorEventArgs(text, ErrorEventArgs.eThreadErrors.ConnectionLost));
                            // Ticks are 100 ns, so 1000 * 10000 * 2 = 20,000,000 ticks, which is
                            // two seconds.
                            m_LostDeviceTicks = DateTime.Now.Ticks + 1000 * 10000 * 2; // 2 Sekunden
                        }
                        else
                        {
                            clsMeasuringThreadWorker_Resources.Culture = CUtil.English;
                            string text = string.Format(clsMeasuringThreadWorker_Resources.Lost_the_connection_to_0_devices, lostDevices.Count);
                            CUtil.WriteLog(CUtil.eTraceType.Error, 1, "MeasuringThread Error - " + text);
                            clsMeasuringThreadWorker_Resources.Culture = null;
                        }
                        // Values read alongside lost devices are discarded.
                        return false; // => no values
                    }
                }
            }
            catch 
            {
                return false; // => no values
            }

            return true;

        }
        /// <summary>
        /// Reads one value array and one timestamp array per signal. Lost DAQ streams take
        /// precedence over lost devices, and the stream error is raised without the two-second
        /// throttle. It returns false only when every channel lacks timestamps; an exception is
        /// swallowed and the method returns true.
        /// </summary>
        private bool MeasureDaq ( out double[][] values, out double[][] timeStamps )
        {
            values = null;
            timeStamps = null;
            // DAQ reads have no status, so stale single-value status is cleared.
            m_Status = null;

            if (m_XDevices == null)
                return false;

            values = new double[m_XDevices.NumberOfSignals][];
            timeStamps = new double[m_XDevices.NumberOfSignals][];

            try
            {
                int lostStreams = 0;
                var lostDevices = new List<ulong>();
                var warnings = m_XDevices.GetDaqValues(ref values, ref timeStamps);

                if (warnings != null)
                {
                    foreach (DAQProblem warn in warnings)
                    {
                        switch (warn.DAQError)
                        {
                            case eDAQErrors.SlowDown:
                                LoopSleepTime -= 5;
                                break;
                            case eDAQErrors.DAQStreamLost:
                                lostStreams++;
                                break;
                            case eDAQErrors.LostDevice:
                                lostDevices.Add(warn.UUID);
                                break;
                            case eDAQErrors.SpeedUp:
                                LoopSleepTime += 5;
                                break;
                            case eDAQErrors.MeasuringThreadTimedOut:
                                clsMeasuringThreadWorker_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsMeasuringThreadWorker_Resources.MeasuringThread_timed_out__0_1, warn.Message, warn.UUID);
                                clsMeasuringThreadWorker_Resources.Culture = null;
                                break;

                            default:
                                clsMeasuringThreadWorker_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsMeasuringThreadWorker_Resources.MeasuringThread_warning__0_1, warn.Message, warn.UUID);
                                clsMeasuringThreadWorker_Resources.Culture = null;
                                break;
                        }
                    }

                    if( lostStreams > 0 )
                    {
                        m_Owner.BeginInvoke((MethodInvoker)delegate ()
                        {
                            PauseThread();
                        });

                        string text = string.Format (clsMeasuringThreadWorker_Resources.DAQ_stream_of_0_modules_lost, lostStreams);
                        OnError(new ErrorEventArgs(text, ErrorEventArgs.eThreadErrors.DAQStreamLost));
                    }
                    else if (lostDevices.Count > 0)
                    {
                        // Unlike the single-value path, this doesn't set m_PauseThread. It also
                        // doesn't return false, so data read alongside the lost devices can still
                        // be reported.
                        m_Owner.BeginInvoke((MethodInvoker)delegate ()
                        {
                            PauseThread();
                        });

                        if (m_LostDeviceTicks < DateTime.Now.Ticks)
                        {
                            int n = m_XDevices.Device.AddLostDeviceUuids(lostDevices.ToArray());

                            string text = string.Format(clsMeasuringThreadWorker_Resources.Lost_the_connection_to_0_devices, n);
                            OnError(new ErrorEventArgs(text, ErrorEventArgs.eThreadErrors.ConnectionLost));
                            m_LostDeviceTicks = DateTime.Now.Ticks + 1000 * 10000 * 2; // 2 Sekunden
                        }
                        else
                        {
                            clsMeasuringThreadWorker_Resources.Culture = CUtil.English;
                            string text = string.Format(clsMeasuringThreadWorker_Resources.Lost_the_connection_to_0_devices, lostDevices.Count);

                            CUtil.WriteLog(CUtil.eTraceType.Error, 2, "MeasuringThread Error - " + text);
                            clsMeasuringThreadWorker_Resources.Culture = null;
                        }
                    }
                }

                // check if some channels are missing
                int nEmptyChannels = 0;
                // Only the following if statement is the loop body. It counts channels with null
                // or empty timestamps.
                for (int index = 0; index < timeStamps.Length; index++)

                    if (timeStamps[index] == null || timeStamps[index].Length == 0)
                    {
                        nEmptyChannels++;
                    }

                // For example, with 4 signals and none filled, 4 == 4 and the method returns
                // false. With zero signals, 0 == 0 also returns false.
                if (nEmptyChannels == timeStamps.Length)
                    return false; // => no values

            }
            catch { }

            return true;
        }

        /// <summary>
        /// Creates the thread if needed and starts it. With suspended set, the caller's thread
        /// takes the mutex first, so the loop blocks before its first measurement and the state is
        /// Paused.
        /// </summary>
        public void StartThread( bool suspended )
        {
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Start MeasuringThread - {0:HH:mm:ss.FFF}", DateTime.Now);

            m_LoopShouldEnd = false;
            m_PauseThread = false;

            // A thread that is still alive is reused. Only its flags are reset.
            if ( m_Thread == null || !m_Thread.IsAlive)
            {
                m_Thread = new Thread(new ThreadStart(ThreadLoop));
                m_Thread.Name = "MeasuringThread";
                // A background thread doesn't keep the process running at exit.
                m_Thread.IsBackground = true;

                CheckCultures();

                
            }

            if (suspended)
            {
                m_BlockMutex.WaitOne();
                m_ThreadWorkerState = eThreadWorkerState.Paused;
            }

            try
            {
                // Starting an already alive thread would throw, so only a new or dead thread is
                // started.
                if(!m_Thread.IsAlive)
                    m_Thread.Start();

                m_StartRetries = 1;
            }
            catch(Exception x)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error starting the thread - " + x.Message);

                // Allows exactly one retry. The recursive call runs with m_StartRetries at 0, so a
                // second failure is only logged.
                if (m_StartRetries > 0)
                {
                    m_StartRetries--;

                    // Releases the mutex taken for the suspended start and ends any loop that is
                    // running, so the replacement thread begins clean.
                    if (suspended && m_ThreadWorkerState == eThreadWorkerState.Paused)
                    {
                        m_LoopShouldEnd = true;
                        m_BlockMutex.ReleaseMutex();
                    }

                    // Waits up to 5 s for a loop that was told to end, otherwise aborts it. A live
                    // thread without the end flag is aborted at once.
                    if (m_Thread.IsAlive)
                    {
                        if (m_LoopShouldEnd)
                        {
                            if (!m_LoopEndedEvent.WaitOne(5000, false))
                            {
                                m_Thread.Abort();
                            }
                        }
                        else
                        {
                            m_Thread.Abort();
                        }
                    }

                    m_Thread = null;

                    StartThread(suspended);
                }
            }
        }

        /// <summary>
        /// Takes the mutex on the calling thread, which blocks until the current measurement
        /// finishes, then marks the worker Paused and stops the devices. It does nothing when
        /// stopping or when not Running.
        /// </summary>
        public void PauseThread()
        {
            if (m_LoopShouldEnd)
                return;

            if (m_ThreadWorkerState != eThreadWorkerState.Running)
                return;

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Pause MeasuringThread - {0:HH:mm:ss.FFF}", DateTime.Now);

            m_BlockMutex.WaitOne();

            // Clearing the flag releases the loop from its spin. It then sleeps and blocks on the
            // mutex held here.
            if (m_PauseThread)
                m_PauseThread = false;

            m_ThreadWorkerState = eThreadWorkerState.Paused;

            if (m_XDevices != null)
            {
                m_XDevices.StopMeasurement();
            }

        }

        /// <summary>
        /// Restarts a stopped thread in the suspended state, then starts the devices. The mutex is
        /// released, and the state becomes Running, only when a measurement is actually running.
        /// </summary>
        public void ResumeThread()
        {
            if (m_LoopShouldEnd)
                return;

            if (m_ThreadWorkerState == eThreadWorkerState.Running)
                return;

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Resume MeasuringThread - {0:HH:mm:ss.FFF}", DateTime.Now);

            // StartThread clears the end flag again and leaves the worker Paused with the mutex
            // held, so the code below can resume it.
            if (m_ThreadWorkerState == eThreadWorkerState.Stopped)
            {
                m_LoopShouldEnd = true;
                StartThread(true);
            }

            if (m_XDevices != null)
            {
                CheckCultures();

                // Without devices, or if starting fails, the method returns with the mutex still
                // held and the worker stays Paused.
                m_XDevices.StartMeasurement();

                if (!m_XDevices.IsMeasurementRunning)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Info, 0, "MeasuringThread not running - {0:HH:mm:ss.FFF}", DateTime.Now);
                    return;
                }

                try
                {
                    // ReleaseMutex throws if this thread doesn't own the mutex. That is ignored,
                    // and the state is still set to Running.
                    m_BlockMutex.ReleaseMutex();
                }
                catch
                {

                }
                m_ThreadWorkerState = eThreadWorkerState.Running;
            }
        }

        /// <summary>
        /// Signals the loop to end and waits up to 5 s for m_LoopEndedEvent before aborting. After
        /// this, m_LoopShouldEnd stays true, so Pause, Resume and Stop do nothing until StartThread
        /// clears it.
        /// </summary>
        public void StopThread()
        {
            {
                if (m_LoopShouldEnd)
                    return;

                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Stop MeasuringThread - {0:HH:mm:ss.FFF}", DateTime.Now);

                m_LoopShouldEnd = true;

                // A paused loop is blocked on the mutex. Releasing it lets the loop see the end
                // flag and exit.
                if (m_ThreadWorkerState == eThreadWorkerState.Paused)
                {
                    m_BlockMutex.ReleaseMutex();
                }

                // A successful wait resets the auto-reset event. The guard on m_LoopShouldEnd
                // above keeps a second call from waiting on an event that is no longer signaled.
                if (!m_LoopEndedEvent.WaitOne(5000, false))
                {
                    m_Thread.Abort();
                }

                if (m_XDevices != null)
                {
                    m_XDevices.StopMeasurement();
                }

                m_Thread = null;
            }
        }

        /// <summary>
        /// Dispose the thread worker
        /// </summary>
        public void Dispose()
        {
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0,"MeasuringThread - Dispose()");

            // Removing the subscribers first means no results or errors reach handlers while the
            // thread shuts down.
            Error = null;
            GetSingleshotValues = null;
            GetDaqValues = null;
            
            StopThread();

            // With the mutex set to null, the worker can't be started or paused again after
            // Dispose.
            m_BlockMutex = null;

            m_Thread = null;
            m_XDevices = null;

            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "MeasuringThread - Dispose().");
        }
        #endregion
    }
}
