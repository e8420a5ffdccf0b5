/*
 * Runs a two-module iPerf throughput test by sending iPerf control commands to QuantumX modules
 * through QXSystem.ReadCtrlXmlWithParameters and then reading the client's result log. Test stores
 * the two TestInfo entries and starts a background task. That task connects all modules, clears
 * the RtAvailable flag of the server's sync signals and optionally clears the client log. It then
 * runs a forward pass and a reverse pass while updating the server entry's Progress. Every exit
 * path of that task ends in FinishTest, which restores the stored flags, disconnects the modules
 * and delivers the result text to the callback on the synchronization context captured at
 * construction.
 */
namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using DeviceComponents;
    using SELDAVIK.QuantumX_Assistant.BusinessTier.Properties;
    using SELDAVIK.QuantumX;
    using Math = System.Math;
    using CUtil = SELDAVIK.Modules.CUtil;

    /// <summary>
    /// All steps of a run read m_TestInfos and m_StoredIsoSignals, so these fields belong to the
    /// run started by the last Test call.
    /// </summary>
    public class FireWireTestHelper
    {
        #region private constants

        /// <summary>
        /// Prefix used in most log messages written by the test steps.
        /// </summary>
        private const string FIREWIRE_TEST = "FireWire test";

        /// <summary>
        /// Mode for start, stop and client test of iPerf.
        /// </summary>
        private const string MODE = "40";

        /// <summary>
        /// Internal connector number. Only 0 is implemented in exchange format.
        /// </summary>
        private const string CONNECTOR = "0";

        /// <summary>
        /// Starts iPerf as server.
        /// </summary>
        private const string START_SERVER = "10";

        /// <summary>
        /// Starts iPerf as client and clears the last result log first.
        /// </summary>
        private const string START_CLIENT = "12";

        /// <summary>
        /// Starts iPerf as client and clears the last result log first and uses reverse traffic.
        /// </summary>
        private const string START_CLIENT_REV = "13";

        /// <summary>
        /// Returns the last filter log result.
        /// </summary>
        private const string GET_RESULT_LOG = "17";

        /// <summary>
        /// Clears the last filter log result.
        /// </summary>
        private const string CLEAR_RESULT_LOG = "18";

        /// <summary>
        /// Kills all iPerf tasks.
        /// </summary>
        private const string KILL_IPERF = "19";

        /// <summary>
        /// Appended to the client arguments by FilterClientArguments whenever it is not already
        /// present.
        /// </summary>
        private const string GET_SERVER_OUTPUT = "--get-server-output";

        /// <summary>
        /// Either duration spelling is searched for, and the value after it, doubled, becomes
        /// TestDurationInSeconds.
        /// </summary>
        private const string DURATION_SHORT = "-t";

        private const string DURATION = "--time";

        /// <summary>
        /// Removed from client arguments together with a following value that does not start with
        /// '-'.
        /// </summary>
        private const string LOGFILE = "--logfile";

        /// <summary>
        /// If neither bitrate spelling is present, '-b 60M' is appended to the client arguments.
        /// </summary>
        private const string BITRATE_SHORT = "-b";

        private const string BITRATE = "-bitrate";

        /// <summary>
        /// Removed from client arguments; the reverse pass is selected by START_CLIENT_REV instead.
        /// </summary>
        private const string REVERSE_SHORT = "-R";

        private const string REVERSE = "-reverse";

        private const int MIN_TEST_DURATION_S = 4;

        /// <summary>
        /// iPerf -t value added when the client arguments name no duration; the whole test then
        /// lasts twice this, one pass per direction.
        /// </summary>
        private const int DEFAULT_TEST_DURATION_S = 8;

        /// <summary>
        /// Added to each pass's wait beyond the iPerf duration before the pass is considered
        /// finished.
        /// </summary>
        private const int EXTRA_WAIT_MS = 2000;

        /// <summary>
        /// Pause after each kill command at the end of the reverse pass.
        /// </summary>
        private const int WAIT_KILL_MS = 500;

        /// <summary>
        /// Pause after clearing the client log; TestAsync also uses this value as its factor of
        /// 1000 milliseconds per second.
        /// </summary>
        private const int WAIT_CLEAR_MS = 1000;

        /// <summary>
        /// Interval of the progress loop, and also the pause between starting the server and
        /// starting the client.
        /// </summary>
        private const int WAIT_PROGRESS_MS = 250;

        #endregion

        #region private fields

        /// <summary>
        /// Location of one sync signal (module, connector, channel) together with the signal
        /// object, so the same signal can be written back with AssignSyncSignal after its flag
        /// changes.
        /// </summary>
        internal struct SyncSignalStruct
        {
            public ulong Uuid;
            public int ConnectorNumber;
            public int ChannelNumber;
            public SyncSignal Signal;

            public SyncSignalStruct(
                ulong uuid, 
                int connectorNumber, 
                int channelNumber, 
                SyncSignal signal)
            {
                Uuid = uuid;
                ConnectorNumber = connectorNumber;
                ChannelNumber = channelNumber;
                Signal = signal;
            }
        }

        /// <summary>
        /// Read from the constructing thread; FinishTest posts the callback to it, or uses the
        /// delegate's BeginInvoke when it is null.
        /// </summary>
        private readonly SynchronizationContext m_SynchronizationContext;

        private readonly XDevices m_XDevices;

        /// <summary>
        /// Modules of the current run; exactly two are required, the entry with non-zero ParentUuid
        /// acting as iPerf server and the entry with zero as client.
        /// </summary>
        private IList<TestInfo> m_TestInfos;

        /// <summary>
        /// Signals whose RtAvailable flag was cleared for the run, kept until ChangeIsoFlags
        /// restores them.
        /// </summary>
        private readonly List<SyncSignalStruct> m_StoredIsoSignals = new List<SyncSignalStruct>();

        /// <summary>
        /// Matches dotted IPv4 addresses whose first octet is 1 to 223 and whose other octets are 0
        /// to 255; used to find module addresses in result rows.
        /// </summary>
        private static Regex m_IpRegex = new Regex(@"(?:22[0-3]|2[0-1][0-9]|1[0-9][0-9]|0?[1-9][0-9]|0?0?[1-9])(?:\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9]?[0-9])){3}");

        /// <summary>
        /// Filtered server arguments; null or empty means the server is started with no arguments.
        /// </summary>
        private string m_TestArgumentsServer;

        /// <summary>
        /// Filtered client arguments; when null or empty, StartIPerf builds them from
        /// TestDurationInSeconds and TargetBitrate.
        /// </summary>
        private string m_TestArgumentsClient;

        #endregion

        #region construction and destruction

        /// <summary>
        /// Must be constructed on the thread that should receive the finished callback, because
        /// SynchronizationContext.Current is read here.
        /// </summary>
        public FireWireTestHelper(XDevices xDevices)
        {
            m_SynchronizationContext = SynchronizationContext.Current;
            m_XDevices = xDevices;
        }

        #endregion

        /// <summary>
        /// Yields 8, the value of DEFAULT_TEST_DURATION_S.
        /// </summary>
        public static int MinTestDurationInSeconds
        {
            get { return DEFAULT_TEST_DURATION_S; }
        }

        /// <summary>
        /// Filtering a single space yields an empty string, so the default server arguments are
        /// empty.
        /// </summary>
        public string DefaultTestArgumentsServer
        {
            get { return FilterServerArguments(" "); }
        }

        /// <summary>
        /// Filtering a single space yields '--get-server-output -t 8 -b 60M'; reading this property
        /// also sets TestDurationInSeconds to 16 as a side effect.
        /// </summary>
        public string DefaultTestArgumentsClient
        {
            get { return FilterClientArguments(" "); }
        }

        public string TestArgumentsServer
        {
            get { return m_TestArgumentsServer; }
            // The value is filtered before storing, so '-s', '--server' and empty tokens never
            // reach the device.
            set { m_TestArgumentsServer = FilterServerArguments(value); }
        }

        public string TestArgumentsClient
        {
            get { return m_TestArgumentsClient; }
            // Filtering can also change TestDurationInSeconds, taken from the duration option in
            // the value.
            set { m_TestArgumentsClient = FilterClientArguments(value); }
        }

        /// <summary>
        /// When true, PrepareTest clears the client's result log before the forward pass.
        /// </summary>
        public bool ClearLogBeforeStart { get; set; }

        /// <summary>
        /// Length of the whole test across both passes; each pass runs iPerf for half of it, so 16
        /// gives 8 seconds per direction.
        /// </summary>
        public int TestDurationInSeconds { get; set; }

        /// <summary>
        /// Bitrate text, used only when no client arguments are set.
        /// </summary>
        public string TargetBitrate { get; set; }

        /// <summary>
        /// Reformatted result rows from the last run, or '- empty -' when the result log held no
        /// Result nodes.
        /// </summary>
        public string ResultOutputVerbose { get; private set; }

        /// <summary>
        /// Recomputed from ResultOutputVerbose on every read.
        /// </summary>
        public string ResultOutput => GetFilterResult();

        public string OutputFileName => GetOutputFileName();

        public IList<TestInfo> TestInfos => m_TestInfos;

        #region iPerf test methods

        /// <summary>
        /// Function to set server test parameters.
        /// Filter iPerfServer additional commands like '-s'|'--server'.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string FilterServerArguments(string value)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Splitting on single spaces produces empty tokens for repeated spaces; those and the
            // server role flags are dropped, since START_SERVER selects the role. Example: '-s  -p
            // 5201' becomes '-p 5201'.
            var arguments =
                value.Split(' ')
                    .Where(param => !(param.Equals("-s")
                                   || param.Equals("--server")
                                   || param.Equals(String.Empty)))
                    .ToList();

            return string.Join(" ", arguments);
        }


        /// <summary>
        /// Function to set client test parameters.
        /// Filter iPerfClient additional commands like '-c'|'--client'.
        /// Set default parameters for the missing values.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string FilterClientArguments(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var arguments =
                value.Split(' ')
                    .Where(param => !(param.Equals("-c")
                                   || param.Equals("--client")
                                   || param.Equals(String.Empty)))
                    .ToList();

            RemoveInternalArguments();
            AddMissingArguments();

            return string.Join(" ", arguments);


            // Removes the first '--logfile' with its value, and one reverse flag.
            void RemoveInternalArguments()
            {
                int index = arguments.IndexOf(LOGFILE);
                if (index >= 0)
                {
                    arguments.RemoveAt(index);
                    // The token after the logfile flag counts as its file name only if it exists
                    // and does not start with '-'; '--logfile a.txt -t 4' keeps '-t 4'.
                    if (index < arguments.Count)
                    {
                        if (!arguments[index].StartsWith("-"))
                        {
                            arguments.RemoveAt(index);
                        }
                    }
                }

                // Math.Max picks whichever reverse spelling was found (-1 when neither is
                // present), and only that one occurrence is removed.
                index = Math.Max(arguments.IndexOf(REVERSE_SHORT), arguments.IndexOf(REVERSE));
                if (index >= 0)
                {
                    arguments.RemoveAt(index);
                }
            }


            // Appends server output, duration and bitrate options when absent and derives
            // TestDurationInSeconds from the duration.
            void AddMissingArguments()
            {
                if (!arguments.Contains(GET_SERVER_OUTPUT))
                {
                    arguments.Add(GET_SERVER_OUTPUT);
                }

                // Taking the larger of the two IndexOf results finds either duration spelling.
                int index = Math.Max(arguments.IndexOf(DURATION_SHORT), arguments.IndexOf(DURATION));
                if (index < 0)
                {
                    arguments.Add(DURATION_SHORT);
                    arguments.Add(DEFAULT_TEST_DURATION_S.ToString());
                    // With the default 8-second iPerf duration, the whole test lasts 16 seconds.
                    TestDurationInSeconds = 2 * DEFAULT_TEST_DURATION_S;
                }
                else
                {
                    // If the duration flag is the last token or its value is not an integer,
                    // TestDurationInSeconds keeps its previous value.
                    if (index + 1 < arguments.Count)
                    {
                        if (int.TryParse(arguments[index + 1], NumberStyles.Integer, null, out int duration))
                        {
                            TestDurationInSeconds = 2 * duration;
                        }
                    }
                }

                // Neither bitrate spelling present, so a fixed 60M default is appended.
                if (!arguments.Contains(BITRATE_SHORT)
                    && !arguments.Contains(BITRATE))
                {
                    arguments.Add(BITRATE_SHORT);
                    arguments.Add("60M");
                }
            }
        }

        #endregion

        /// <summary>
        /// Establish a connection to all devices mentioned in the test. If a connection fails, the loaded device
        /// projects will no longer be valid.
        /// </summary>
        /// <returns></returns>
        private bool Connect()
        {
            // Stops at the first module that fails; that module's ErrorText is set and later
            // modules are not tried.
            foreach (var testInfo in m_TestInfos)
            {
                try
                {
                    QXSystem.Connect(testInfo.IpAddress, testInfo.Port, true);
                }
                catch (Exception ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, -1, "{0} - '{1}'{2}{3}", FIREWIRE_TEST, "Connection failed for module " + testInfo.Uuid6, Environment.NewLine, CUtil.BuildExceptionString(ex));
                    testInfo.ErrorText = string.Format(Resources.Connection_failed_for_module_0_see_log_for_more_information, testInfo.Uuid6);
                    return false;
                }
            }
            return true;
        }

        private void RememberAndClearIsoFlag(TestInfo testInfoServer)
        {
            // Earlier entries are dropped, so only this run's server signals are restored later.
            m_StoredIsoSignals.Clear();

            // at first get all sync signals
            List<SyncSignalStruct> connectorSignals = testInfoServer.ModuleType.StartsWith("MXFS")
                                                          ? GetIsoSignalsFromFiberChannels(testInfoServer.Uuid)
                                                          : GetIsoSignalsFromAInChannels(testInfoServer.Uuid);

            // Nothing is stored or changed when the server has no signal with RtAvailable set.
            if (connectorSignals.Count == 0) { return; }

            // store AllAvailable state information for later restore
            m_StoredIsoSignals.AddRange(connectorSignals);

            // disable iso mode for all input channels
            ChangeIsoFlags(isIsoFlagSet: false);
        }


        /// <summary>
        /// Collects every sync signal of every analog input connector, keeping those with
        /// RtAvailable set; the channel number is 0 for these.
        /// </summary>
        private static List<SyncSignalStruct> GetIsoSignalsFromAInChannels(ulong serverUuid)
        {
            return
                QXSystem.ReadAInConnectors(serverUuid)
                    .SelectMany(
                        connector => connector.AnalogInChannel.SyncSignals,
                        (connector, signal) => new SyncSignalStruct(serverUuid, connector.Number, 0, signal))
                    .Where(connectorSignal => connectorSignal.Signal.Output.RtAvailable)
                    .ToList();
        }


        /// <summary>
        /// Same selection for modules whose type starts with 'MXFS', walking fiber connectors and
        /// their channels and keeping each channel number.
        /// </summary>
        private static List<SyncSignalStruct> GetIsoSignalsFromFiberChannels(ulong serverUuid)
        {
            return
                QXSystem.ReadAdditionalConnectors(serverUuid)
                    .SelectMany(
                        connector => connector.FiberConnector.FiberChannels,
                        (connector, channel) => new SyncSignalStruct(serverUuid, connector.Number, channel.Number, channel.SyncSignal))
                    .Where(connectorSignal => connectorSignal.Signal.Output.RtAvailable)
                    .ToList();
        }


        /// <summary>
        /// Restores or clears the isochronous flag of all stored sync signals.
        /// </summary>
        /// <param name="isIsoFlagSet">TRUE to restore or FALSE to clear</param>
        private void ChangeIsoFlags(bool isIsoFlagSet)
        {
            if (m_StoredIsoSignals.Count == 0) { return; }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0,
                            "{0} isochronous flag of all {1} SyncSignals",
                            isIsoFlagSet ? "Restoring" : "Clearing",
                            m_StoredIsoSignals.Count);

            foreach (var connectorSignal in m_StoredIsoSignals)
            {
                // The flag is changed on the stored signal object, and then the whole signal is
                // written back to the device.
                connectorSignal.Signal.Output.RtAvailable = isIsoFlagSet;

                try
                {
                    QXSystem.AssignSyncSignal(
                        connectorSignal.Uuid,
                        connectorSignal.ConnectorNumber,
                        connectorSignal.ChannelNumber,
                        connectorSignal.Signal);
                }
                catch (Exception ex)
                {
                    // A failed assignment is reported and the loop continues with the next signal.
                    m_XDevices.ProcessProblems("RememberAndClearIsoFlag", connectorSignal.Uuid, ex, true, false);
                }
            }

            // The list is emptied only after restoring, so clearing leaves the entries for the
            // later restore and a second restore does nothing.
            if (isIsoFlagSet) { m_StoredIsoSignals.Clear(); }
        }


        /// <summary>
        /// Sends the clear-log command to the client and waits WAIT_CLEAR_MS; the device reply is
        /// only logged.
        /// </summary>
        private void ClearLog(ulong clientUuid)
        {
            string item = CLEAR_RESULT_LOG;

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - clearing log of {1}", FIREWIRE_TEST, SignalData.GetUuidInHex6(clientUuid));
            string resultString = QXSystem.ReadCtrlXmlWithParameters(clientUuid, "GETVALUES", MODE, CONNECTOR, item);
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, CUtil.GetNicelyFormattedXmlString(resultString));
            Thread.Sleep(WAIT_CLEAR_MS);
        }


        private void StartIPerf(
            ulong uuid, 
            bool isReverseDirection = false, 
            string serverUuid = null)
        {
            // A missing serverUuid means this call starts the server; client calls pass the
            // server's Uuid12.
            bool isServer = string.IsNullOrEmpty(serverUuid);
            string commandArguments = string.Empty;
            if (isServer)
            {
                if (!string.IsNullOrEmpty(m_TestArgumentsServer))
                {
                    commandArguments = m_TestArgumentsServer;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(m_TestArgumentsClient))
                {
                    commandArguments = m_TestArgumentsClient;
                }
                else
                {
                    // Example: TestDurationInSeconds 16 and TargetBitrate '60M' give '-t 8 -b 60M
                    // --get-server-output'; filtering sets TestDurationInSeconds back to 16, and
                    // an odd 17 becomes 16.
                    commandArguments =
                        FilterClientArguments(
                            string.Format("{0} {1} {2} {3}",
                                          DURATION_SHORT,
                                          TestDurationInSeconds / 2,
                                          BITRATE_SHORT,
                                          TargetBitrate));
                }
            }

            string item = isServer
                              ? START_SERVER
                              : isReverseDirection
                                    ? START_CLIENT_REV
                                    : START_CLIENT;
            // Client commands carry the server id and ', ' before the arguments; server commands
            // carry the arguments only.
            string firstValue = isServer ? string.Empty : string.Concat(serverUuid,", ");
            firstValue += commandArguments;

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, 
                           "{0} - starting iPerf {1} ({2}) {3}", 
                           FIREWIRE_TEST, 
                           isServer ? "server" : "client",
                           SignalData.GetUuidInHex6(uuid), 
                           isReverseDirection ? "Reverse" : "");

            // The reply is logged but not checked.
            string resultString = QXSystem.ReadCtrlXmlWithParameters(uuid,
                                                                  "GETVALUES",
                                                                  MODE,
                                                                  CONNECTOR,
                                                                  item,
                                                                  firstValue);
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, 
                           "value = '{0}'{1}{2}", 
                           firstValue, 
                           Environment.NewLine, 
                           CUtil.GetNicelyFormattedXmlString(resultString));
        }


        private string GetTestResult(ulong clientUuid)
        {
            string item = GET_RESULT_LOG;
            // Reset first, so a log without Result nodes leaves '- empty -' and the raw reply is
            // returned unchanged.
            ResultOutputVerbose = "- empty -";

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - reading result log from client {1}", FIREWIRE_TEST, 
                           SignalData.GetUuidInHex6(clientUuid));
            string resultString = QXSystem.ReadCtrlXmlWithParameters(clientUuid,
                                                                  "GETVALUES",
                                                                  MODE,
                                                                  CONNECTOR,
                                                                  item);

            using (XMLTool2 xmlTool = new XMLTool2(resultString))
            {
                if (xmlTool.SelectSurroundingNode("//iPerf"))
                {
                    var resultList = xmlTool.GetNodeList("Result");
                    if ((resultList != null) && resultList.Count > 0)
                    {
                        int resultCount = resultList.Count;
                        // The server entry supplies the name appended to the 'Server:  UUID = '
                        // row.
                        var testInfoServer = 
                            m_TestInfos.FirstOrDefault(info => info.ParentUuid != 0);
                        StringBuilder sb = new StringBuilder(resultString.Length);

                        for (int index = 0; index < resultCount; index++)
                        {
                            string oldRow = ReplaceIpWithModuleName(resultList[index].InnerText);
                            if (oldRow.StartsWith("Server:  UUID = "))
                            {
                                oldRow += " (" + testInfoServer.Name + ")";
                            }

                            // A space is appended after ' Bytes' and after ' bits/sec' in each
                            // row.
                            oldRow = oldRow
                                .Replace(" Bytes", " Bytes ")
                                .Replace(" bits/sec", " bits/sec ");

                            sb.AppendLine(oldRow);
                        }

                        // When rows exist, both the property and the returned text hold the
                        // rewritten rows, one per line.
                        ResultOutputVerbose = resultString = sb.ToString();
                    }
                }
            }
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, resultString);

            return resultString;


            /// <summary>
            /// Replaces all found IP addresses in a text with respective module name. The IP address is calculated
            /// from uuid6 by MAC address scheme (first byte 00, then 5 byte of uuid)
            /// </summary>
            string ReplaceIpWithModuleName(string text)
            {
                // Null or whitespace text is returned unchanged.
                if (string.IsNullOrWhiteSpace(text)) { return text; }

                var ipAddresses = m_IpRegex.Matches(text);
                if (ipAddresses.Count > 0)
                {
                    foreach (Match ipAddressMatch in ipAddresses)
                    {
                        string uuid6 = 
                            IPAddress.Parse(ipAddressMatch.Value)
                                .GetAddressBytes()
                                .Skip(1)
                                .Aggregate(string.Empty, (uuidText, @byte) => uuidText + @byte.ToString("X2"));
                        string moduleName = 
                            m_TestInfos
                                .FirstOrDefault(info => info.Uuid6 == uuid6)
                                ?.Name;
                        if (moduleName != null)
                        {
                            // In rows containing 'Command: iPerf3', the module name is put in
                            // parentheses.
                            if (text.Contains("Command: iPerf3"))
                            {
                                moduleName = "(" + moduleName + ")";
                            }
                            // Every occurrence of that address in the row is replaced; addresses
                            // that match no module stay as they are.
                            text = text.Replace(ipAddressMatch.Value, moduleName);
                        }
                    }
                }
                return text;
            }
        }


        private string GetFilterResult()
        {
            if (string.IsNullOrWhiteSpace(ResultOutputVerbose))
            {
                return string.Empty;
            }

            // One enumerator is shared by both local functions, so each continues where the other
            // stopped.
            var resultLines = ResultOutputVerbose.Split(new[] { Environment.NewLine }, StringSplitOptions.None).AsEnumerable().GetEnumerator();
            StringBuilder filteredResult = new StringBuilder();
            string lastLine;
            // Alternates between copying text and skipping a table, stopping when a copy pass adds
            // no line. Example: lines 'a', '[ ID]', 'row', '- - - - -', 'sum', 'b' give 'a',
            // 'sum', 'b'.
            do
            {
                lastLine = TakeLinesUntilNextTableHeader(resultLines);
                SkipLinesUntilTableEnd(resultLines);
            } while (lastLine != null);

            return filteredResult.ToString();



            #region local functions

            // Copies lines up to one starting with '[ ID]' or the end; the header is consumed but
            // not copied. Returns the last copied line, or null when none was copied.
            string TakeLinesUntilNextTableHeader(IEnumerator<string> lines)
            {
                string currentLine = null;
                while (lines.MoveNext() && !lines.Current.StartsWith("[ ID]"))
                {
                    currentLine = lines.Current;
                    filteredResult.AppendLine(currentLine);
                }

                return currentLine;
            }


            // Skips through the line starting with '- - - - -', dropping it too, and copies the
            // single line after it.
            void SkipLinesUntilTableEnd(IEnumerator<string> lines)
            {
                while (lines.MoveNext() && !lines.Current.StartsWith("- - - - -")) ;
                if (lines.MoveNext())
                {
                    filteredResult.AppendLine(lines.Current);
                }
            }

            #endregion
        }


        /// <summary>
        /// Calculates the output file name from the last test and uses it as default
        /// </summary>
        /// <returns></returns>
        private string GetOutputFileName()
        {
            // Example: modules named 'A' and 'B' give 'iPerfOutput_A_B.log'.
            return m_TestInfos.Aggregate("iPerfOutput", (name, info) => name + "_" + info.Name) + ".log";
        }


        /// <summary>
        /// Sends the kill command to one module; the reply is only logged.
        /// </summary>
        private void KillIPerf(ulong uuid)
        {
            string item = KILL_IPERF;

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - killing iPerf on {1}", FIREWIRE_TEST, SignalData.GetUuidInHex6(uuid));
            string resultString = QXSystem.ReadCtrlXmlWithParameters(uuid, "GETVALUES", MODE, CONNECTOR, item);
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, CUtil.GetNicelyFormattedXmlString(resultString));
        }


        private void TestAsync(Action<object> testFinished)
        {
            // Any count other than two ends the run at once through FinishTest, on the calling
            // thread.
            if (m_TestInfos.Count != 2)
            {
                FinishTest(testFinished, Resources.Nothing_given_to_be_tested);
                return;
            }

            TestInfo testInfoServer = m_TestInfos.FirstOrDefault(info => info.ParentUuid != 0);
            TestInfo testInfoClient = m_TestInfos.FirstOrDefault(info => info.ParentUuid == 0);

            // The remaining steps run on a thread-pool task, so the outcome reaches the caller
            // only through testFinished.
            Task.Run(async () =>
            {
                try
                {
                if (!PrepareTest(testInfoServer, testInfoClient))
                {
                    FinishTest(testFinished, Resources.Test_not_run);
                    return;
                }

                // Per pass: half the test duration plus EXTRA_WAIT_MS. Example: 16 s gives
                // 16*1000/2+2000 = 10000 ms.
                int testRunDurationInMilliseconds = TestDurationInSeconds * WAIT_CLEAR_MS / 2 + EXTRA_WAIT_MS;
                // Progress scale per pass: CalcProgressDurationInSeconds(16) = 22, i.e. 22000 ms,
                // so a 10000 ms pass shows below 50 percent until the final set to 50.
                int progressDurationInMilliseconds = CalcProgressDurationInSeconds(TestDurationInSeconds) * WAIT_CLEAR_MS;

                // The forward pass runs first because it starts the server that the reverse pass
                // reuses.
                await RunTestAsync(testInfoServer, testInfoClient, false,
                                   testRunDurationInMilliseconds, 
                                   progressDurationInMilliseconds);

                await RunTestAsync(testInfoServer, testInfoClient, true,
                                   testRunDurationInMilliseconds, 
                                   progressDurationInMilliseconds);

                // Results are read from the client only after both passes.
                FinishTest(testFinished, GetTestResult(testInfoClient.Uuid));
                }
                catch (Exception ex)
                {
                    // Any exception in the steps above still restores flags and disconnects
                    // through FinishTest.
                    CUtil.WriteLog(CUtil.eTraceType.Error, -1, "{0} - '{1}'{2}{3}", FIREWIRE_TEST, "Test failed", Environment.NewLine, CUtil.BuildExceptionString(ex));
                    FinishTest(testFinished, Resources.Test_not_run);
                }
            });
        }


        /// <summary>
        /// Returns false only when a connection fails; flags and log are cleared before any iPerf
        /// start.
        /// </summary>
        bool PrepareTest(TestInfo testInfoServer, TestInfo testInfoClient)
        {
            if (!Connect()) { return false; }

            RememberAndClearIsoFlag(testInfoServer);

            if (ClearLogBeforeStart) { ClearLog(testInfoClient.Uuid); }

            return true;
        }

        async Task RunTestAsync(TestInfo testInfoServer, TestInfo testInfoClient, 
                                bool isReverseDirection,
                                int testDurationInMilliseconds,
                                int progressDurationInMilliseconds)
        {
            // Only the forward pass starts the server, then waits WAIT_PROGRESS_MS before starting
            // the client; the reverse pass uses the server still running.
            if (!isReverseDirection)
            {
                StartIPerf(testInfoServer.Uuid);
                await Task.Delay(TimeSpan.FromMilliseconds(WAIT_PROGRESS_MS));
            }

            StartIPerf(testInfoClient.Uuid, 
                       isReverseDirection,
                       testInfoServer.Uuid12);

            double runDurationInMilliseconds = 0;
            // The forward pass fills the bar from 0 and the reverse pass from 50.
            int delta = isReverseDirection ? 50 : 0;

            Stopwatch stopwatch = Stopwatch.StartNew();

            do
            {
                // run progress bar in server group
                testInfoServer.Progress = delta + (int)(100 * runDurationInMilliseconds / progressDurationInMilliseconds);

                await Task.Delay(TimeSpan.FromMilliseconds(WAIT_PROGRESS_MS));

                // Elapsed time is read after each delay, so the loop runs at least once and ends
                // at the first check at or past testDurationInMilliseconds.
                runDurationInMilliseconds = stopwatch.Elapsed.TotalMilliseconds;
            } while (runDurationInMilliseconds < testDurationInMilliseconds);

            // iPerf is killed on the client, then on the server, only after the reverse pass, each
            // followed by WAIT_KILL_MS.
            if (isReverseDirection)
            {
                KillIPerf(testInfoClient.Uuid);
                await Task.Delay(TimeSpan.FromMilliseconds(WAIT_KILL_MS));

                KillIPerf(testInfoServer.Uuid);
                await Task.Delay(TimeSpan.FromMilliseconds(WAIT_KILL_MS));
            }

            // finish progress bar in server group
            testInfoServer.Progress = delta + 50;
        }

        /// <summary>
        /// Restores the stored flags before disconnecting, then delivers the result text.
        /// </summary>
        void FinishTest(Action<object> testFinished, string result = null)
        {
            // restore iso flag if needed
            ChangeIsoFlags(isIsoFlagSet: true);

            // disconnect from all connected devices
            foreach (var testInfo in m_TestInfos)
            {
                QXSystem.Disconnect(testInfo.Uuid);
            }

            if (null != testFinished)
            {
                if (null != m_SynchronizationContext)
                {
                    // Post runs the callback asynchronously on the captured context, with the
                    // result string as its state.
                    m_SynchronizationContext.Post(new SendOrPostCallback(testFinished), result);
                }
                else
                {
                    testFinished.BeginInvoke(result, null, null);
                }
            }
        }

        /// <summary>
        /// Integer division makes (2*250)/1000 zero, so the result is the duration plus 6; 16 gives
        /// 22.
        /// </summary>
        public static int CalcProgressDurationInSeconds(int testDurationInSeconds)
        {
            return testDurationInSeconds + ((2 * WAIT_PROGRESS_MS) / 1000) + 6;
        }

        /// <summary>
        /// Returns at once; the run continues in the background and reports through testFinished.
        /// </summary>
        public void Test(IList<TestInfo> testInfos, Action<object> testFinished)
        {
            m_TestInfos = testInfos;
            TestAsync(testFinished);
        }

        /// <summary>
        /// Forgets the modules and the last result text, after which ResultOutput is empty.
        /// </summary>
        public void Clear()
        {
            m_TestInfos = null;
            ResultOutputVerbose = string.Empty;
        }
    }
}
