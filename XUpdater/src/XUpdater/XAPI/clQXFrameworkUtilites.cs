/*
 * Wraps the native QXFramework calls that scan for devices, connect to them over TCP/IP, put them
 * into flashing mode, write firmware, poll flash status, reboot them and read or write their XML
 * parameter views. It turns raw result codes and byte buffers into bools, strings and parsed
 * objects. Most native calls store their code in the shared QXFramework.LastResult, and
 * GetLastErrorTxt builds error text from that field, so it has to run before another call
 * overwrites it. Many native calls run under the private _locker, and many methods are also
 * MethodImplOptions.Synchronized, which for static methods locks on the class type; both monitors
 * are reentrant, so wrappers can call one another. Devices are addressed by a ulong UUID, such as
 * the one Connect returns through its ref parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.XAPI.Enums;
using TraceTool;

namespace SELDAVIK.XUpdater.XAPI
{
    /// <summary>
    /// Provides a class for access to highlevel frame of QX 
    /// that means you do NOT need to care about flashing processes or something like that
    /// You only set the parameters and the class does the rest of the job
    /// </summary>
    public class clQXFrameworkUtilites
    {
        /// <summary>
        /// Shared by every caller of SysParamXslst; it starts empty, and the getter loads the
        /// stylesheet into it lazily.
        /// </summary>
        private static XslCompiledTransform m_SysParamXslt = new XslCompiledTransform();

        public static XslCompiledTransform SysParamXslst
        {
            get
            {
                // The stylesheet Data\SysParamNew.xslt under the application's startup folder is
                // loaded whenever TemporaryFiles is null or empty, so the load can run on more
                // than one get.
                if ((m_SysParamXslt.TemporaryFiles == null) || (m_SysParamXslt.TemporaryFiles.Count == 0))
                {
                    m_SysParamXslt.Load(Application.StartupPath + @"\Data\SysParamNew.xslt");
                }
                return m_SysParamXslt;
            }
        }

        #region public methods

        /// <summary>
        /// Start the system into flashing mode (Needs to be done prior to any flashing procedure)
        /// </summary>
        /// <param name="UUID">"Unique system identifier (needs to be acquired by the Scan-Method) "</param>
        /// <param name="errorMessage">reference messages from framework</param>
        /// <returns>true, if successful, otherwise false </returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool StartFlashing(ulong UUID, ref string errorMessage)
        {
            bool success = false;
            errorMessage = string.Empty;
            try
            {
                Monitor.Enter(_locker);
                // ERR_MTHD_SYS_STILLFLASHING is accepted as success below, so calling this on a
                // system that already reports it is still flashing returns true.
                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XSYS_StartFlashing(UUID);
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("### Exception StartFlashing[" + UUID.ToString() + "]", ex);
                // The exception is traced and shown in a message box; after the finally, the
                // LastResult check below still decides the return value.
                CUtil.ShowMsgBox("StartFlashing UUID:" + UUID.ToString() + " Exception:" + ex.Message, "StartFlashing", eMsgBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            finally
            {
                Monitor.Exit(_locker);
            }

            if ((QXFramework.LastResult == QXFramework.enError.ERR_SUCCESS) || (QXFramework.LastResult == QXFramework.enError.ERR_MTHD_SYS_STILLFLASHING))
            {
                success = true;
            }
            else
            {
                // errorMessage is cleared on entry and only filled here, so it is empty whenever
                // the method returns true.
                errorMessage = string.Format("Start flashing failed. Framework error:({0}){1}", QXFramework.LastResult.ToString(), GetLastErrorTxt());
                TTrace.Error.SendValue("### Exception StartFlashing", errorMessage);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Set the system into MSP firmware flashing mode 
        /// </summary>
        /// <param name="UUID">"Unique system identifier (needs to be acquired by the Scan-Method) "</param>
        /// <param name="MSP">Model specific parameter</param>
        /// <param name="errorMessage">reference messages from framework</param>
        /// <returns>framework result code, 0 if successful, -1 on exception</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static int StartMSPFlashing(ulong UUID, uint MSP, ref string errorMessage)
        {
            int result = 0;
            try
            {
                Monitor.Enter(_locker);
                // The raw framework code is returned as is, and LastResult is not updated here, so
                // GetLastErrorTxt below reports whatever LastResult an earlier call left.
                result = QXFramework.SELDAVIK_XSYS_StartMSPFlashing(UUID, MSP);
            }
            catch (Exception ex)
            {
                CUtil.ShowMsgBox("StartMSPFlashing UUID:" + UUID.ToString() + " Exception:" + ex.Message, "StartFlashing", eMsgBoxButtons.OK, MessageBoxIcon.Error);
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
                result = -1;
            }
            finally
            {
                Monitor.Exit(_locker);
            }

            // errorMessage is only written on failure and is not cleared on success, so callers
            // should pass it in empty.
            if (result != (int)QXFramework.enError.ERR_SUCCESS)
            {
                errorMessage = string.Format("Start MSP-Flashing failed. framework error:({0}){1}", ((QXFramework.enError)result).ToString(), GetLastErrorTxt());
                TTrace.Error.SendValue("Start MSP-Flashing failed", errorMessage);
            }

            return result;
        }

        /// <summary>
        /// Determine the flashing process status 
        /// </summary>
        /// <param name="UUID">"Unique system identifier (needs to be acquired by the Scan-Method) "</param>
        /// <param name="Status">Status of the flashing process as reported by the framework</param>
        /// <param name="Progress">Progress in percent [0..100]</param>
        /// <param name="errorMessage">reference messages from framework</param>
        /// <returns>framework result code, 0 if successful, -1 on exception</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static int GetFlashStatus(ulong UUID, ref int Status, ref uint Progress, ref string errorMessage)
        {
            int result = 0;
            try
            {
                Monitor.Enter(_locker);
                // Status and Progress are written by the framework through their ref parameters.
                result = QXFramework.SELDAVIK_XSYS_GetFlashStatus(UUID, ref Status, ref Progress);
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
                result = -1;
            }
            finally
            {
                Monitor.Exit(_locker);
            }

            if (result != (int)QXFramework.enError.ERR_SUCCESS)
            {
                TTrace.Error.Send(string.Format("GetFlashStatus UUID:{0} framework error:({1}){2}", UUID, ((QXFramework.enError)result).ToString(), GetLastErrorTxt()));
                // On any failure, including an exception (-1), Status is reset to 0 and Progress
                // is forced to 100, so a loop that waits for Progress to reach 100 ends; the
                // return code then tells failure from completion.
                Status = 0;
                Progress = 100;
                errorMessage = string.Format("Flash status failed. framework error:({0}){1}", ((QXFramework.enError)result).ToString(), GetLastErrorTxt());
            }

            return result;
        }

        /// <summary>
        /// Write the firmware using the framework library 
        /// </summary>
        /// <param name="UUID">"Unique system identifier (needs to be acquired by the Scan-Method) "</param>
        /// <param name="FirmwarePath">Path to the firmware files</param>
        /// <param name="errorMessage">reference messages from framework</param>
        /// <returns>framework result code, 0 if successful, -1 on exception</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static int WriteFirmware(ulong UUID, string FirmwarePath, ref string errorMessage)
        {
            int result = 0;
            try
            {
                // A trailing backslash is ensured before the path reaches the framework, e.g.
                // "C:\fw" becomes "C:\fw\"; a null path throws inside the try and ends as result
                // -1.
                appendSlash(ref FirmwarePath);
                Monitor.Enter(_locker);
                result = QXFramework.SELDAVIK_XSYS_WriteFirmware(UUID, FirmwarePath);
                // The code is also stored in LastResult here, so GetLastErrorTxt below describes
                // this call.
                QXFramework.LastResult = (QXFramework.enError)result;
                System.Threading.Thread.Sleep(100); // a little bit time to write dat
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
                result = -1;
            }
            finally
            {
                Monitor.Exit(_locker);
            }

            // -1 from an exception is excluded, so in that case only the exception trace is
            // written and errorMessage keeps its incoming value.
            if (result != (int)QXFramework.enError.ERR_SUCCESS && result != -1)
            {
                TTrace.Error.Send(string.Format("WriteFirmware UUID:{0} framework error:({1}){2}", clDevicesHelper.GetUuidInHex6(UUID), ((QXFramework.enError)result).ToString(), GetLastErrorTxt()));
                errorMessage = string.Format("Write firmware failed. framework error:({0}){1}", ((QXFramework.enError)result).ToString(), GetLastErrorTxt());
            }

            return result;
        }

        /// <summary>
        /// Cold boots the system via UDP
        /// </summary>
        /// <param name="UUID">"Unique system identifier (needs to be acquired by the Scan-Method) "</param>
        /// <param name="errorMessage">reference messages from framework</param>
        /// <returns>true, if successful, otherwise false</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool RebootUDP(ulong UUID, ref string errorMessage)
        {
            // Delegates to Reboot with useUDP set to true; Reboot always asks for a cold restart.
            return Reboot(UUID, true, ref errorMessage);
        }

        /// <summary>
        /// Sends a cold restart (bCold is fixed to true), with useUDP passed through, and returns
        /// true only when the final stored LastResult is ERR_SUCCESS. No _locker is taken here,
        /// only the type lock from Synchronized. Example: results STILLFLASHING, STILLFLASHING,
        /// SUCCESS give three calls, two 5 s pauses and true.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool Reboot(ulong UUID, bool useUDP, ref string errorMessage)
        {
            bool bCold = true;
            bool success = false;

            try
            {
                // The restart is sent once, then repeated up to 10 more times while the system
                // reports it is still flashing, with a 5 s pause before each of those tries. That
                // is at most about 50 s of waiting.
                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XSYS_DoRestartSystem(UUID, bCold, useUDP);
                for (int i = 0; i < 10; i++)
                {
                    if (QXFramework.LastResult != QXFramework.enError.ERR_MTHD_SYS_STILLFLASHING)
                    {
                        break;
                    }
                    Thread.Sleep(5000);
                    QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XSYS_DoRestartSystem(UUID, bCold, useUDP);
                }
                // success is set even when the retries run out; the LastResult check below turns
                // any non-success, including a final STILLFLASHING, into false.
                success = true;
            }
            catch (Exception ex)
            {
                // After an exception success stays false, and the check below still reads
                // LastResult, which holds the last stored restart result or an older value.
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
            }

            if (QXFramework.LastResult != QXFramework.enError.ERR_SUCCESS)
            {
                TTrace.Error.Send(string .Format ( "Reboot UUID:{0} cold:{1} useUDP:{2}; framework error:({3}) {4}", UUID, bCold, useUDP, QXFramework.LastResult.ToString(), GetLastErrorTxt()));
                // This message carries the numeric code as well as the enum name of LastResult.
                errorMessage = string.Format("Reboot failed. framework error:({0}-{1}) {2}", (int)QXFramework.LastResult, QXFramework.LastResult.ToString(), GetLastErrorTxt());
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Reads the device's list of parameter views as XML into a 100000-byte buffer and parses
        /// it; the buffer is cut to the reported length first, so only the reply bytes reach the
        /// parser. Returns null when the framework reports an error or an empty reply.
        /// IfViewIsAvailable calls this before each section read or write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ParameterViewsList ReadParamterViews(ulong UUID)
        {
            byte[] data = new byte[100000];
            uint length = 0;
            ParameterViewsList pvList = null;

            lock (_locker)
            {
                // Passing ref data[0] hands the native side the address of the array's first byte,
                // and data.Length tells it how much room there is; length comes back with the
                // number of bytes written.
                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XPAR_GetParViewsString(UUID, ref data[0], ref length, (uint)data.Length);
            }

            if (QXFramework.LastResult == QXFramework.enError.ERR_SUCCESS && length > 0)
            {
                Array.Resize<byte>(ref data, (int)length);
                pvList = Data.xmlParse<ParameterViewsList>.Parse(data);
            }

            return pvList;
        }

        /// <summary>
        /// Writes one XML section, addressed by xpath, into the InternalSystemParameter view and
        /// returns the raw framework code; unlike WriteXMLParamer it takes no _locker and does not
        /// update LastResult. An empty xml string skips the call, because ref Data[0] on an empty
        /// array would throw, and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static int WriteSysParamSection(ulong UUID, string xpath, string xml)
        {
            byte[] Data = System.Text.Encoding.UTF8.GetBytes(xml);
            uint Length = 0;
            int ret = 0;

            Length = Convert.ToUInt32(Data.GetLength(0));
            if (Length > 0)
            {
                ret = QXFramework.SELDAVIK_XPAR_WriteXMLSect(UUID, (uint)QXFramework.eViewType.InternalSystemParameter,
                                                        xpath, ref Data[0], Length);
            }
            // X12 pads the UUID to 12 hex digits, e.g. 0x1A2B is shown as 000000001A2B.
            TTrace.Debug.Send(string.Format("[{0}]SELDAVIK_XPAR_WriteXMLSect  ret = {1}", UUID.ToString("X12"), ret));
            return ret;
        }

        /// <summary>
        /// Writes a complete XML document into view viewId under _locker and returns the raw
        /// framework code; as in WriteSysParamSection, empty xml makes no call and returns 0. The
        /// result goes to both the trace and the console.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static int WriteXMLParamer(ulong UUID, uint viewId, string xml)
        {
            byte[] Data = Encoding.UTF8.GetBytes(xml);
            uint Length = 0;
            int retCode = 0;

            Length = Convert.ToUInt32(Data.GetLength(0));
            if (Length > 0)
            {
                // global lock for writeXML execution
                lock (_locker)
                {
                    retCode = QXFramework.SELDAVIK_XPAR_WriteXML((ulong)UUID, viewId,
                                                        ref Data[0], Length);
                }
            }
            TTrace.Debug.Send(string.Format("[{0}]SELDAVIK_XPAR_WriteXML ret = {1}, view={2}", UUID.ToString("X12"), retCode, viewId));
            Console.WriteLine(string.Format("[{0}]SELDAVIK_XPAR_WriteXML ret = {1}, view={2}", UUID.ToString("X12"), retCode, viewId));
            return retCode;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string ReadXMLParam(ulong UUID, uint viewId)
        {
            byte[] data = new byte[1000000];//sysParam file is about 500 K
            uint length = 0;
            string retStr = string.Empty;

            lock (_locker)
            {
                // Access argument 0 is passed, and the 1000000-byte buffer bounds the reply; on a
                // framework error or empty reply the method returns an empty string, not null.
                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XPAR_ReadXML(UUID, viewId, 0, ref data[0], ref length, (uint)data.Length);
            }

            if (QXFramework.LastResult == QXFramework.enError.ERR_SUCCESS && length > 0)
            {
                // Only the reported length is decoded, so unused buffer bytes never reach the
                // string.
                retStr = System.Text.Encoding.UTF8.GetString(data, 0, (int)length);
            }

            return retStr;
        }

        /// <summary>
        /// Reads the InternalSystemParameter view, runs it through the SysParamXslst stylesheet and
        /// parses the output into clSystemParameters. If the transform or that parse throws, the
        /// raw XML is parsed instead, and a null parse result is replaced by an empty
        /// clSystemParameters in the finally. So after a successful read the method returns an
        /// object or throws from the fallback parse; null is returned only when the read fails or
        /// is empty, and that case is traced as an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static clSystemParameters ReadSystemParamers(ulong UUID)
        {
            byte[] data = new byte[1000000];
            uint length = 0;
            clSystemParameters systemParameters = null;

            lock (_locker)
            {
                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XPAR_ReadXML((ulong)UUID, (uint)QXFramework.eViewType.InternalSystemParameter, 0, ref data[0], ref length, (uint)data.Length);
            }

            if (QXFramework.LastResult == QXFramework.enError.ERR_SUCCESS && length > 0)
            {
                try
                {
                    MemoryStream ms = new MemoryStream();

                    // The transform writes into ms, which is rewound before its buffer is
                    // inspected.
                    SysParamXslst.Transform(new XPathDocument(new MemoryStream(data, 0, (int)length)), null, ms);

                    ms.Seek(0, SeekOrigin.Begin);

                    int indx = 0;
                    // A leading UTF-8 byte order mark is skipped so the decoded text starts with
                    // the XML: a buffer starting EF BB BF 3C gives indx 3 and decoding starts at
                    // the '<', while EF BB followed by any other byte gives indx 2.
                    if (ms.Length > 0 && ms.GetBuffer()[0] == 0xEF && ms.GetBuffer()[1] == 0xBB)
                    {
                        indx = 2;
                        if (ms.GetBuffer()[2] == 0xBF)
                        {
                            indx++;
                        }
                    }

                    // The regex drops every char from U+0001 to U+001F before parsing, which
                    // removes tab, CR and LF as well as other control characters.
                    systemParameters = Data.xmlParse<clSystemParameters>.Parse(Regex.Replace(Encoding.UTF8.GetString(ms.GetBuffer(), indx, (int)ms.Length - indx), @"[\x01-\x1f]", string.Empty));

                }
                catch
                {
                    // The fallback decodes the untransformed reply and applies the same
                    // control-character filter.
                    systemParameters = Data.xmlParse<clSystemParameters>.Parse(Regex.Replace(Encoding.UTF8.GetString(data, 0, (int)length), @"[\x01-\x1f]", string.Empty));
                }
                finally
                {
                    if (systemParameters == null)
                    {
                        systemParameters = new clSystemParameters();
                    }
                }

                // The raw XML read from the device is traced on every non-empty successful read,
                // whichever parse path was taken.
                TTrace.Debug.Send(string.Format("[{0}] read SystemParamers", clDevicesHelper.GetUuidInHex12(UUID)), Encoding.UTF8.GetString(data, 0, (int)length));
            }

            if (systemParameters == null)
            {
                TTrace.Error.Send(string.Format("[{0}] ReadSystemParamers", clDevicesHelper.GetUuidInHex12(UUID)), QXFramework.LastResult.ToString());
            }

            return systemParameters;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ConnectorReconnect(ulong UUID, uint ConnectorNumber)
        {
            try
            {
                Monitor.Enter(_locker);
                // Runs the control command CONNECTORRECONNECT with the connector number as Par1,
                // e.g. 3 gives <ControlParams><Par1>3</Par1></ControlParams>. Exceptions are
                // swallowed, so the trace after the finally reports LastResult, which keeps its
                // earlier value if the call threw.
                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XCTRL_ExecuteXMLPars((ulong)UUID
                        , "CONNECTORRECONNECT"
                        , 0, string.Format("<?xml version=\"1.0\"?><ControlParams><Par1>{0}</Par1></ControlParams>", ConnectorNumber));
            }
            catch
            {
            }
            finally
            {
                Monitor.Exit(_locker);
            }
            TTrace.Debug.Send(string.Format("[{0}]ConnectorReconnect({1})", UUID.ToString("X12"), ConnectorNumber.ToString()), QXFramework.LastResult.ToString());
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static clDataModuleTopology GetQXTopology()
        {
            byte[] data = new byte[100000];
            uint length = 0;
            clDataModuleTopology qxTopology = null;

            lock (_locker)
            {
                // The topology request takes no UUID; the reply is bounded by the 100000-byte
                // buffer and parsed only when the read succeeded and returned bytes, otherwise
                // qxTopology stays null.
                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XSTAT_GetTopologyString(ref data[0], ref length, (uint)data.Length);
            }

            if (QXFramework.LastResult == QXFramework.enError.ERR_SUCCESS && length > 0)
            {
                Array.Resize<byte>(ref data, (int)length);
                qxTopology = Data.xmlParse<clDataModuleTopology>.Parse(data);
            }

            // Remove unwanted modules, only the devices from SELDAVIK are wanted.
            if (qxTopology != null && !CUtil.CommandLineArgs.ScanAllDevices)
            {
                // Unless ScanAllDevices is set, a node or leaf is kept only when its UUID shifted
                // right by 24 bits equals 0x9E5: 0x9E5123456 >> 24 = 0x9E5 stays, while
                // 0x9E6000001 >> 24 = 0x9E6 is removed. Each node's own Leaf list is pruned inside
                // the predicate before the node itself is judged, so kept nodes carry only
                // matching leaves.
                qxTopology.Node.RemoveAll(m => 
                {
                    m.Leaf.RemoveAll(mm => { return mm.UUID >> 24 != 0x9E5; });
                    return m.UUID >> 24 != 0x9E5; 
                });
                qxTopology.Leaf.RemoveAll(m => m.UUID >> 24 != 0x9E5);
            }

            return qxTopology;
        }

        /// <summary>
        /// Writes network settings either directly over UDP (AssignEthernetViaUdp) or into the
        /// Communication/Network section of the ComminicationSetting view (AssignNetwork). A zero
        /// uuid or null networkData throws ArgumentException to the caller; failures inside either
        /// write are traced and shown in a warning box and do not propagate.
        /// </summary>
        internal static void SetNetworkData(ulong uuid, bool isUdp, Data.clNetworkData networkData)
        {
            if (uuid == 0)
                throw new ArgumentException("uuid", string.Format(clQXFrameworkUtilites_Resource._0__Parameter_must_not_be_0, "SetNetworkData()"));

            if (networkData == null)
                throw new ArgumentException("networkData", string.Format(clQXFrameworkUtilites_Resource._0__Parameter_must_not_be_null_or_empty, "SetNetworkData()"));

            try
            {
                if (isUdp)
                {
                    AssignEthernetViaUdp(uuid, networkData);
                }
                else
                {
                    AssignNetwork(uuid, networkData);
                }
            }
            catch (Exception ex)
            {
                // X12 followed by Substring(6) keeps the last six hex digits, e.g. 0x00AB00123456
                // gives "123456".
                TTrace.Error.Send(uuid.ToString("X12").Substring(6) + " - " + CUtil.BuildExceptionString(ex));
                CUtil.ShowMsgBox(ex.Message, uuid.ToString("X12").Substring(6), eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Reads network settings the same two ways SetNetworkData writes them. Returns false for a
        /// zero uuid or when a read throws (after a warning box), and true otherwise, even when
        /// networkData is null because ReadXMLSect found the view unavailable.
        /// </summary>
        internal static bool GetNetworkData(ulong uuid, bool isUdp, out Data.clNetworkData networkData)
        {
            networkData = null;

            if (uuid == 0)
            {
                TTrace.Error.Send(string.Format(clQXFrameworkUtilites_Resource._0__Parameter_must_not_be_0, "UUID", "GetNetworkData()"));
                return false;
            }

            try
            {
                if (isUdp)
                {
                    networkData = ReadEthernetViaUdp(uuid);
                }
                else
                {
                    networkData = ReadNetwork(uuid);
                }
            }
            catch (Exception ex)
            {
                TTrace.Error.Send(uuid.ToString("X12").Substring(6) + " - " + CUtil.BuildExceptionString(ex));
                CUtil.ShowMsgBox(ex.Message, uuid.ToString("X12").Substring(6), eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private static void AssignNetwork(ulong uuid, Data.clNetworkData networkData)
        {
            // AssignNetwork and ReadNetwork build the same /Communication/Network path, so reads
            // and writes address one XML section.
            string XMLPath = string.Format("/{0}/{1}", "Communication", "Network");
            AssignXMLSect(uuid, QXFramework.eViewType.ComminicationSetting, XMLPath, networkData.ToXML());
        }

        private static Data.clNetworkData ReadNetwork(ulong uuid)
        {
            string XMLPath = string.Format("/{0}/{1}", "Communication", "Network");
            return ReadXMLSect(uuid, QXFramework.eViewType.ComminicationSetting, XMLPath);
        }

        /// <summary>
        /// Writes already serialised XML into XMLPath of View under _locker, but only after
        /// IfViewIsAvailable confirms the device offers that view; when it does not, the method
        /// returns without writing or throwing. Every exception, including the framework failure
        /// thrown inside the try, leaves as an AssignFailedException with internal-error text and
        /// the original as inner exception.
        /// </summary>
        private static void AssignXMLSect(ulong uuid, QXFramework.eViewType View, string XMLPath, string SerializedObject)
        {
            try
            {
                if (IfViewIsAvailable(uuid, View))
                {
                    byte[] data = Encoding.UTF8.GetBytes(SerializedObject);

                    lock (_locker)
                    {
                        QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XPAR_WriteXMLSect(uuid, (uint)View, XMLPath, ref data[0], (uint)data.Length);
                    }

                    if (QXFramework.LastResult != QXFramework.enError.ERR_SUCCESS)
                    {
                        throw new Exeption.AssignFailedException("Assign failed. Error in framework: " + GetLastErrorTxt());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exeption.AssignFailedException("Assign failed due to an internal error", ex);
            }
        }

        /// <summary>
        /// Reads the section at XMLPath of the view with admin access into a 5000-byte buffer and
        /// converts it to clNetworkData, returning null without error when the view is not offered.
        /// A framework error leaves as ReadFailedException with the framework text; any other
        /// exception is wrapped in a ReadFailedException with the cause as inner exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static Data.clNetworkData ReadXMLSect(ulong uuid, QXFramework.eViewType view, string XMLPath)
        {
            Data.clNetworkData networkData = null;

            if (IfViewIsAvailable(uuid, view))
            {
                try
                {
                    byte[] data = new byte[5000];
                    uint length = 0;

                    QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XPAR_ReadXMLSect(uuid, (uint)view, (uint)enParViewAccessType.PV_ACCESS_ADMIN, XMLPath, ref data[0], ref length, (uint)data.Length);

                    if (QXFramework.LastResult != QXFramework.enError.ERR_SUCCESS)
                    {
                        throw new Exeption.ReadFailedException("Read failed. Error in framework: " + GetLastErrorTxt());
                    }

                    string xml = Encoding.UTF8.GetString(data, 0, (int)length);
                    networkData = Data.clNetworkData.ConvertFromXML(xml);
                }
                catch (Exeption.ReadFailedException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw new Exeption.ReadFailedException("Read failed due to an internal error", ex);
                }
            }

            return networkData;
        }


        /// <summary>
        /// Each call reads the full view list from the device, so every section read or write costs
        /// one extra framework round trip. A view counts as available when some ViewItem.Id equals
        /// the view's enum value; a failed view-list read counts as not available.
        /// </summary>
        private static bool IfViewIsAvailable(ulong uuid, QXFramework.eViewType view)
        {
            bool viewExists = false;
            ParameterViewsList viewList = ReadParamterViews(uuid);

            if (viewList != null)
            {
                foreach (ViewItem view_item in viewList.View)
                {
                    if (view_item.Id == (int)view)
                    {
                        viewExists = true;
                        break;
                    }
                }
            }
            else
            {
                viewExists = false;
            }


            return viewExists;
        }

        /// <summary>
        /// Queries the framework, without a device UUID, for network adapters and parses the XML
        /// reply; it returns null on a framework error, an empty reply or an exception, and traces
        /// the error code in the first two cases.
        /// </summary>
        public static clNetworkAdapters GetNetworkAdapters()
        {
            clNetworkAdapters _networkAdapters = null;

            try
            {
                byte[] data = new byte[100000];
                uint length = 0;

                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XCOM_GetNetAdapter(ref data[0], ref length, (uint)data.Length);

                if (QXFramework.LastResult == QXFramework.enError.ERR_SUCCESS && length > 0)
                {
                    Array.Resize<byte>(ref data, (int)length);
                    _networkAdapters = Data.xmlParse<clNetworkAdapters>.Parse(data);
                }
                else
                {
                    TTrace.Error.Send("Local netadapter", QXFramework.LastResult.ToString());
                }
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
                return null;
            }

            return _networkAdapters;
        }

        /// <summary>
        /// Reads network settings directly with ReadNetSettings, without the view check or _locker
        /// used by ReadXMLSect; error handling matches ReadXMLSect, so callers only see
        /// ReadFailedException.
        /// </summary>
        public static Data.clNetworkData ReadEthernetViaUdp(ulong Uuid)
        {
            Data.clNetworkData _networkData = null;
            try
            {

                byte[] data = new byte[5000];
                uint length = 0;

                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XCOM_ReadNetSettings(Uuid, ref data[0], ref length, (uint)data.Length);

                if (QXFramework.LastResult != QXFramework.enError.ERR_SUCCESS)
                {
                    throw new Exeption.ReadFailedException("Read failed. Error in framework: " + GetLastErrorTxt());
                }

                string xml = Encoding.UTF8.GetString(data, 0, (int)length);
                _networkData = Data.clNetworkData.ConvertFromXML(xml);
            }
            catch (Exeption.ReadFailedException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new Exeption.ReadFailedException("Read failed due to an internal error", ex);
            }

            return _networkData;
        }

        /// <summary>
        /// Serialises NetworkData with ToXML and sends it with WriteNetSetting; as in
        /// AssignXMLSect, any failure, including the framework one and a null NetworkData, surfaces
        /// as an AssignFailedException with internal-error text and the cause inside.
        /// </summary>
        public static void AssignEthernetViaUdp(ulong Uuid, Data.clNetworkData NetworkData)
        {
            try
            {
                string _xml = NetworkData.ToXML();
                byte[] data = Encoding.UTF8.GetBytes(_xml);

                QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XCOM_WriteNetSetting(Uuid, ref data[0], (uint)data.Length);

                if (QXFramework.LastResult != QXFramework.enError.ERR_SUCCESS)
                {
                    throw new Exeption.AssignFailedException("Assign failed. Error in framework: " + GetLastErrorTxt());
                }

            }
            catch (Exception ex)
            {
                throw new Exeption.AssignFailedException("Assign failed due to an internal error", ex);
            }
        }

        public static List<Data.clDataScanModule> ScanForQXDevices()
        {
            // Scans adapter index 0 only.
            return ScanForQXDevices(0);
        }

        public static List<Data.clDataScanModule> ScanForQXDevices(int NetworkAdapterIndex)
        {
            int[] networkAdapterIndexes;
            // Index 999 is scanned and then followed by a FireWire scan, since -1 selects FireWire
            // below: 999 gives { 999, -1 }, while 2 gives { 2 }.
            if (NetworkAdapterIndex == 999)
            {
                networkAdapterIndexes = new int[] { NetworkAdapterIndex, -1 };
            }
            else
            {
                networkAdapterIndexes = new int[] { NetworkAdapterIndex };
            }
            return ScanForQXDevices(networkAdapterIndexes);
        }

        /// <summary>
        /// Scans each listed adapter in order, with -1 meaning a FireWire scan, and merges the
        /// modules of all successful replies into one list. A scan that fails or returns no bytes
        /// is skipped, and an empty list is returned if none succeed. An exception anywhere
        /// discards all results and returns null. One 100000-byte buffer is reused for every scan.
        /// </summary>
        public static List<Data.clDataScanModule> ScanForQXDevices(int[] NetworkAdapterIndex)
        {
            Data.clDataScanResult devices = null;
            List<Data.clDataScanModule> _devices = new List<Data.clDataScanModule>();

            try
            {
                byte[] data = new byte[100000];
                uint length = 0;
                for (uint i = 0; i < NetworkAdapterIndex.Length; i++)
                {
                    bool isFireWireScan = NetworkAdapterIndex[i] == -1;
                    if (!isFireWireScan)
                    {
                        QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XCOM_DoNetScan((uint)NetworkAdapterIndex[i], ref data[0], ref length, (uint)data.Length);
                    }
                    else
                    {
                        QXFramework.LastResult = (QXFramework.enError)QXFramework.SELDAVIK_XCOM_DoFirewireScan(ref data[0], ref length, (uint)data.Length);
                    }

                    if (QXFramework.LastResult == QXFramework.enError.ERR_SUCCESS && length > 0)
                    {
                        // A copy cut to the reply length is parsed, so data keeps its full size
                        // for the next scan.
                        byte[] reply = data;
                        Array.Resize<byte>(ref reply, (int)length);

                        devices = Data.xmlParse<Data.clDataScanResult>.Parse(reply);

                        if (devices != null)
                        {
                            for (int j = 0; j < devices.Modules.Count; j++)
                            {
                                // FireWire modules get FIREWIREIDENTIFIER as their IpAddress,
                                // which ReConnect and Disconnect check to skip TCP handling for
                                // them.
                                devices.Modules[j].IsFireWire = isFireWireScan;
                                if (isFireWireScan)
                                {
                                    devices.Modules[j].IpAddress = QXFramework.FIREWIREIDENTIFIER;
                                }
                            }
                            _devices.AddRange(devices.Modules);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
                return null;
            }

            return _devices;
        }

        public static QXFramework.enError Connect(string IpAddress, uint Port, ref ulong UUID)
        {
            // Connects without showing message boxes.
            return Connect(IpAddress, Port, ref UUID, false);
        }

        /// <summary>
        /// Connects over TCP/IP and returns the framework code, which is also stored in LastResult.
        /// ERR_TCP_IPADR_ALREADY_CONNECTED counts as success and leaves UUID as the framework set
        /// it; any other failure resets UUID to 0, traces the error and, with DisplayMsgBox, shows
        /// it. Port is narrowed to ushort, so only 0..65535 pass unchanged, e.g. 70000 becomes
        /// 4464.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static QXFramework.enError Connect(string IPAddress, uint Port, ref ulong UUID, bool DisplayMsgBox)
        {
            QXFramework.enError dummy = QXFramework.enError.ERR_SUCCESS;
            try
            {
                Monitor.Enter(_locker);
                int result = QXFramework.SELDAVIK_XCOM_ConnectToTcpIpDev(IPAddress, (ushort)Port, ref UUID);
                dummy = (QXFramework.enError)result;
                QXFramework.LastResult = (QXFramework.enError)result;
                Console.WriteLine("SELDAVIK_XCOM_ConnectToTcpIpDev= " + dummy.ToString());
                if (dummy != QXFramework.enError.ERR_SUCCESS && dummy != QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED)
                {
                    UUID = 0;
                    if (DisplayMsgBox)
                    {
                        CUtil.ShowMsgBox(string.Format("Connection failed. Error in framework: ip:{0} port:{1} ({2}){3}",
                                    IPAddress, Port, QXFramework.LastResult.ToString(), GetLastErrorTxt()), "Connect", eMsgBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    TTrace.Error.Send(string.Format("Connection failed. Error in framework: ip:{0} port:{1} ({2}) {3}",
                                        IPAddress, Port, dummy.ToString(), GetLastErrorTxt()));
                }


            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
                if (DisplayMsgBox)
                {
                    CUtil.ShowMsgBox("No connection to device! ip:" + IPAddress + " port:" + Port.ToString() + " Exception:" + ex.Message, "Connect", eMsgBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Monitor.Exit(_locker);
            }

            return dummy;
        }
        /// <summary>
        /// Drops and reopens a TCP/IP connection: Disconnect, a fixed 3 s pause, then Connect. A
        /// FireWire device (IPAddress equal to FIREWIREIDENTIFIER) returns ERR_SUCCESS without any
        /// call. Disconnect failures are ignored, and an exception escaping Connect becomes
        /// ERR_TCP_CONNECT. Both inner methods are Synchronized on the same type, which the
        /// reentrant monitor allows.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static QXFramework.enError ReConnect(string IPAddress, uint Port, ref ulong UUID, bool DisplayMsgBox)
        {
            QXFramework.enError retCode = QXFramework.enError.ERR_SUCCESS;

            if (IPAddress.Equals(QXFramework.FIREWIREIDENTIFIER))
            {
                return retCode;
            }

            try
            {
                Disconnect(IPAddress, (ushort)Port);
                System.Threading.Thread.Sleep(3000);
            }
            catch
            {
            }

            try
            {
                retCode = Connect(IPAddress, Port, ref UUID, DisplayMsgBox);
            }
            catch
            {
                retCode = QXFramework.enError.ERR_TCP_CONNECT;
            }

            return retCode;
        }

        /// <summary>
        /// Closes the TCP/IP connection for IPAddress and Port; the framework result is not
        /// checked, exceptions are only traced, and FireWire identifiers return at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void Disconnect(string IPAddress, uint Port)
        {
            if (IPAddress.Equals(QXFramework.FIREWIREIDENTIFIER))
            {
                return;
            }

            try
            {
                TTrace.Debug.Send("Disconnecting", string.Format("ip:{0} port:{1}", IPAddress, Port));
                Monitor.Enter(_locker);
                QXFramework.SELDAVIK_XCOM_DisconnectFromTcpIpDev(IPAddress, (ushort)Port);
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
            }
            finally
            {
                Monitor.Exit(_locker);
            }
        }

        /// <summary>
        /// Builds text for the code currently in LastResult, so it must run right after the call
        /// whose result it should explain. ERR_SRV_MTHDOUT_TOOMUCH fetches the last server error
        /// data as a pointer and byte count and reads that many ANSI chars; ERR_SUCCESS gives an
        /// empty string; every other code is looked up with XUTIL_GetText.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string GetLastErrorTxt()
        {
            string errorTxt = string.Empty;
            switch (QXFramework.LastResult)
            {
                case QXFramework.enError.ERR_SRV_MTHDOUT_TOOMUCH:
                    IntPtr iData = IntPtr.Zero;
                    uint length = 0;
                    QXFramework.SELDAVIK_XCOM_GetSyncReqrSrvLastErrDat(ref iData, ref length);
                    errorTxt = Marshal.PtrToStringAnsi(iData, (int)length);
                    break;
                case QXFramework.enError.ERR_SUCCESS:

                    break;
                default:
                    errorTxt = Marshal.PtrToStringAnsi(QXFramework.SELDAVIK_XUTIL_GetText((int)QXFramework.LastResult));
                    break;
            }
            return errorTxt;
        }

        /// <summary>
        /// Sets the LED mode on indices 0 to 16, or mode 0 when isBlink is false, taking and
        /// releasing _locker per LED. The loop can only stop after LED 0, because success stays
        /// true once set, so the result is true exactly when index 0 was accepted, whatever happens
        /// on 1 to 16. With isBlink true, ledMode is unboxed as eLedMode, so a value of another
        /// enum type throws InvalidCastException, which is caught and traced.
        /// </summary>
        public static bool BlinkLed(ulong Uuid, Enum ledMode, bool isBlink)
        {
            bool success = false;
            bool started = false;
            for (uint i = 0; i < 17; i++)
            {
                try
                {
                    Monitor.Enter(_locker);
                    started = QXFramework.SELDAVIK_XCTRL_SetLedMode(Uuid, i, isBlink ? (uint)((QXFramework.eLedMode)ledMode) : 0) == (int)QXFramework.enError.ERR_SUCCESS;

                    if (started && i >= 0)
                    {
                        success = true;
                    }
                }
                catch (Exception ex)
                {
                    TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);

                    if (i == 0)
                    {
                        success = false;
                    }
                }
                finally
                {
                    Monitor.Exit(_locker);
                }

                if (!success)
                {
                    break;
                }
            }
            return success;
        }

        #endregion public methods

        /// <summary>
        /// Reads the result of background service bg for Connector as UTF-8 text. The framework
        /// return code is not checked, and a reported length larger than the 100000-byte buffer is
        /// clamped, e.g. 150000 decodes only 100000 bytes. Exceptions are traced and give an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string GetBackgroundServiceResult(ulong UUID, uint Connector, XUpdater.XAPI.Enums.enBgService bg)
        {
            byte[] data = new byte[100000];
            uint length = 0;
            string ret = string.Empty;
            try
            {
                QXFramework.SELDAVIK_XSYS_GetBackgroundServiceResult(UUID, Connector, bg, ref data[0], ref length, (uint)data.Length);

                if (length > data.Length)
                {
                    length = (uint)data.Length;
                }
                ret = System.Text.Encoding.UTF8.GetString(data, 0, (int)length);
            }
            catch (Exception ex)
            {
                TTrace.Error.SendValue("### Exception " + MethodBase.GetCurrentMethod().ToString(), ex);
            }
            return ret;
        }

        /// <summary>
        /// Ensures str ends with a backslash: "" becomes "\", "C:\fw" becomes "C:\fw\", and
        /// "C:\fw\" is unchanged; a null str throws NullReferenceException.
        /// </summary>
        public static void appendSlash(ref string str)
        {
            string slash = "\\";

            if (str.Length == 0)
            {
                str = slash;
                return;
            }

            if (str.Substring(str.Length - 1, 1) != slash)
            {
                str = str + slash;
            }


        }

        #region private

        /// <summary>
        /// Shared monitor around many native framework calls, held in addition to the class-type
        /// lock of Synchronized methods; both are reentrant, so a method holding them can call
        /// another that takes them again.
        /// </summary>
        private static readonly object _locker = new object();
        #endregion private
    }
}
