/*
 * Manages the external TraceTool log viewer and the application's log channels. BeginLog applies
 * the saved Debug/Error/Warning flags, starts the viewer process when none is running, and then
 * writes a start banner and system details. EndLog writes an end banner, saves the log to XML and
 * closes the viewer. If this class launched the viewer, it closes it without asking; if the viewer
 * was already running, it asks the user first. m_ProcessTraceTool holds the process started by
 * BeginLog, and EndLog checks it to choose between these two paths, so BeginLog must run first.
 * The Debug, Error and Warning properties write each flag both to TTrace and to the in-memory
 * Settings.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using TraceTool;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Management;
using System.Collections.Generic;
using SELDAVIK.Modules;
using System.Threading;
using SELDAVIK.XUpdater.Properties;

namespace SELDAVIK.XUpdater.Modules
{
    public class clTraceToolHelper
    {
        public static void BeginLog()
        {
            EnabledLogs(Settings.Default.Trace_DebugEnabled, Settings.Default.Trace_ErrorEnabled, Settings.Default.Trace_WarningEnabled);
            if (IsLoggingEnabled())
            {
                // A placeholder node is sent before the viewer check and removed once the viewer
                // is known to be running.
                TraceNode traceNode = TTrace.Debug.Send("===");
                if (!isTraceToolStarted())
                {
                    // The viewer executable is looked for next to the application, named after the
                    // TraceTool assembly plus ".exe".
                    String appName = Path.Combine(Application.StartupPath, Assembly.GetAssembly(typeof(TraceTool.TTrace)).GetName().Name + ".exe");
                    try
                    {
                        m_ProcessStartInfoTraceTool = new ProcessStartInfo(appName);
                        m_ProcessTraceTool = Process.Start ( m_ProcessStartInfoTraceTool );
                        // Polls every 200 ms until a TraceTool process shows up or the launched
                        // process exits; there is no time limit.
                        while (!m_ProcessTraceTool.HasExited && !isTraceToolStarted())
                        {
                            Thread.Sleep(200);
                        }
                    }
                    catch ( Exception exception )
                    {
                        m_ProcessTraceTool = null;
                        m_ProcessStartInfoTraceTool = null;

                        String errorMessage = CUtil.BuildExceptionString(exception);

                        CUtil.ShowMsgBox(errorMessage, "Application_ThreadException()");
                        // A failed launch turns all channels off, which also writes false to the
                        // settings, and returns before any banner is written.
                        EnabledLogs(false, false, false);
                        return;
                    }
                    TTrace.Show(false);
                }

                traceNode.Delete();
                AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
                Version assemblyVersion = assemblyName.Version;
                TraceNode t = TTrace.Debug.Send("===").SetFontDetail((int)-1, (bool)true, (bool)false, (int)Color.BlueViolet.ToArgb(), (int)10);
                TraceNode tn = TTrace.Debug.Send("-- start ----------------", String.Format("{0} V{1}.{2} R{3}", assemblyName.Name, assemblyVersion.Major, assemblyVersion.Minor, assemblyVersion.Build)).SetFontDetail((int)-1, (bool)true, (bool)false, (int)Color.BlueViolet.ToArgb(), (int)10).SendValue("-- Version", assemblyVersion).SetFontDetail((int)-1, (bool)true, (bool)false, (int)Color.BlueViolet.ToArgb(), (int)10);
                // The date is written as day.month.year without leading zeros.
                t = TTrace.Debug.Send("-- date: " + DateTime.Now.Day.ToString() + "." + DateTime.Now.Month.ToString() + "." + DateTime.Now.Year.ToString()).SetFontDetail((int)-1, (bool)true, (bool)false, (int)Color.BlueViolet.ToArgb(), (int)10);

                // Only NotImplementedException is caught here; any other exception from the WMI
                // queries reaches BeginLog's caller.
                try { LogSystemInfos(); } catch (NotImplementedException) { }   // no WMI under Mono
            }
        }

        private static Boolean m_TraceToolStarted = false;
        /// <summary>
        /// Checks by process name "TraceTool" on every call; the static field only stores the
        /// latest answer.
        /// </summary>
        public static Boolean isTraceToolStarted()
        {
            System.Diagnostics.Process[] processes = null;
            try
            {
                processes = System.Diagnostics.Process.GetProcessesByName("TraceTool");
            }
            catch
            {
            }
            if (processes.Length > 0)
            {
                m_TraceToolStarted = true;
            }
            else
                m_TraceToolStarted = false;

            return m_TraceToolStarted;
        }

        private static ProcessStartInfo m_ProcessStartInfoTraceTool;
        private static Process m_ProcessTraceTool;
        public static void EndLog()
        {
            if (IsLoggingEnabled())
            {
                TTrace.Flush();
                // Flushing first sends pending trace messages before the end banner.
                TraceNode traceNode = TTrace.Debug.Send("-- end -----------------", Assembly.GetExecutingAssembly().GetName().Name).SetFontDetail((int)-1, (bool)true, (bool)false, (int)Color.BlueViolet.ToArgb(), (int)10);
                SaveLog();
            }

            // A running viewer with no recorded process was not started by BeginLog (or its launch
            // failed), so the user is asked before it is closed.
            if (isTraceToolStarted() && m_ProcessTraceTool == null )
            {
                String Msg = Assembly.GetExecutingAssembly().GetName().Name + " logging ist eingeschaltet. Möchten Sie das externe Logging/TraceTool beenden?\n(Nachträglich mit Ctrl + Alt + X oder über das Icon shutdown zu beenden)";
                if (CUtil.ShowMsgBox(Msg, Assembly.GetExecutingAssembly().GetName().Name + " Logging - TraceTool", eMsgBoxButtons.YesNo) == DialogResult.Yes)
                {
                    TTrace.CloseViewer();
                    Thread.Sleep(200);
                }
            }

            // Process.Close only releases this handle; CloseViewer is what asks the viewer to shut
            // down, and DoEvents plus the sleep give it time before the application exits.
            if (m_ProcessTraceTool != null && !m_ProcessTraceTool.HasExited)
            {
                m_ProcessTraceTool.Close();
                TTrace.CloseViewer();
                Application.DoEvents();
                Thread.Sleep(500);
            }
        }

        public static void SaveLog()
        {
            if (IsLoggingEnabled())
            {
                TTrace.Flush();
                TTrace.WinTrace.DisplayWin();
                // The log file goes next to the executable and is named after the product, for
                // example "<ProductName>_log.xml".
                TTrace.WinTrace.SaveToXml(Application.StartupPath + "\\" + Application.ProductName + "_log.xml");
            }
        }

        public static void LogSystemInfos()
        {
            if (IsLoggingEnabled())
            {

                // OS Type
                ObjectQuery manQuery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                ManagementObjectSearcher manSearcher = new ManagementObjectSearcher(manQuery);
                ManagementObjectCollection manObjectCollection = manSearcher.Get();
                Dictionary<string, object> dictinfo = new Dictionary<string, object>();
                foreach (ManagementObject obj in manObjectCollection)
                {
                    // Win32_OperatingSystem returns the installed OS, and its caption, version and
                    // manufacturer are sent as one dictionary node.
                    dictinfo.Add("Operating System", obj["Caption"]);
                    dictinfo.Add("Version", obj["Version"]);
                    dictinfo.Add("Manufacturer", obj["Manufacturer"]);
                }
                TTrace.Debug.SendValue("-- Operating system", dictinfo, false).SetFontDetail((int)-1, (bool)true, (bool)false, (int)Color.BlueViolet.ToArgb(), (int)10);
                dictinfo.Clear();

                ObjectQuery manQueryIp = new ObjectQuery("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");
                ManagementObjectSearcher manSearcherIp = new ManagementObjectSearcher(manQueryIp);
                ManagementObjectCollection manObjectCollectionIp = manSearcherIp.Get();

                try
                {
                    foreach (ManagementObject obj in manObjectCollectionIp)
                    {
                        String hostIP = obj["Description"].ToString();
                        TTrace.Debug.Send("NetworkCard", hostIP);
                        String[] addresses = (string[])obj["IPAddress"];
                        String[] subnets = (string[])obj["IPSubnet"];

                        // Every address of an adapter is paired with its first subnet only:
                        // addresses [a, b] with subnets [s] give "1. IPAddress=a; IPSubnet=s" and
                        // "2. IPAddress=b; IPSubnet=s".
                        for (int i = 0; i < addresses.Length; i++)
                        {
                            TTrace.Debug.Send((i + 1).ToString() + ". IPAddress=" + addresses[i] + "; IPSubnet=" + subnets[0]);
                        }
                    }

                }
                catch
                {
                }


            }

        }
        /// <summary>
        /// Assigns through the properties so TTrace and Settings stay in step; nothing here calls
        /// Save, so only the in-memory settings change.
        /// </summary>
        public static void EnabledLogs(Boolean debug, Boolean error, Boolean warning)
        {
            Debug = debug;
            Error = error;
            Warning = warning;
        }

        public static Boolean IsLoggingEnabled()
        {
            // Logging counts as on when any one of the three channels is enabled.
            return (TTrace.Error.Enabled || TTrace.Warning.Enabled || TTrace.Debug.Enabled);
        }

        /// <summary>
        /// The getter reads TTrace, while the setter also copies the value into Settings; the same
        /// holds for Error and Warning.
        /// </summary>
        public static Boolean Debug
        {
            get { return TTrace.Debug.Enabled; }
            set
            {
                TTrace.Debug.Enabled = value;
                Settings.Default.Trace_DebugEnabled = value;
            }
        }

        public static Boolean Error
        {
            get { return TTrace.Error.Enabled; }
            set
            {
                TTrace.Error.Enabled = value;
                Settings.Default.Trace_ErrorEnabled = value;
            }
        }

        public static Boolean Warning
        {
            get { return TTrace.Warning.Enabled; }
            set
            {
                TTrace.Warning.Enabled = value;
                Settings.Default.Trace_WarningEnabled = value;
            }
        }
    }
}
