namespace SELDAVIK.QuantumX_Assistant.BusinessTier.Modules
{
    using Stubble.Core.Builders;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public static class XCPtoA2L
    {
        private const string CX_A2L_TEMPLATE_PATH = "/var/www/webmx/xcp/";
        private const string CX_A2L_TEMPLATE_FILE = "A2LTemplate.zip";
        private const string UNKNOWN_SIGNAL_NAME_FORMAT = "Unknown_Signal_{0}";

        private static string m_A2lTemplate;

        /// <summary>
        /// Find the source signal data of the given signal data by searching its device uuid and its signal reference text in the given list of signal datas.
        /// </summary>
        /// <param name="sourceSignalDataList">The source signal data list to search in.</param>
        /// <param name="signalData">The signal data to search the source signal data for.</param>
        /// <returns>The source signal data of the given signal data or <c>null</c> if no source signal data was found.</returns>
        private static SignalData FindSourceSignalData(List<SignalData> sourceSignalDataList, SignalData signalData)
        {
            // search the signal by the UUID and the channel reference text
            string[] referenceTexts = SignalData.GetInputReferenceTexts(signalData.Input);
            // Reference text 0 holds "UUID=" followed by the device id, and text 1 holds the
            // signal reference; both must match the source entry.
            string referenceUuid = referenceTexts[0].Replace("UUID=", string.Empty);
            string signalReference = referenceTexts[1];

            // The reference texts are split before this null check, so a bad Input still fails
            // when there is no source list.
            if (sourceSignalDataList == null)
            {
                return null;
            }

            return sourceSignalDataList.FirstOrDefault(sd => sd.UuidInHex12 == referenceUuid && sd.SignalReference == signalReference);
        }

        public static string Init(ulong uuid)
        {
             // The template is kept in a static field, so it is shared by all callers; BuildA2L
             // returns false until Init has loaded it.
             m_A2lTemplate = XDevices.ReadTextFromQxZipFile(uuid, CX_A2L_TEMPLATE_PATH, CX_A2L_TEMPLATE_FILE, out string id);
            return id;
        }

        /// <summary>
        /// Generates an ASAM-compliant A2L file which describes the measured signals of the given signalDatas list based on the given sourceSignalDataList .
        /// </summary>
        /// <param name="signalDatas">The source signal data list deliver the measurement data to the XCP slave.</param>
        /// <param name="sourceSignalDataList">The list of signal data which contain the addresses of the data to write to the XCP slaves recording memory.</param>
        /// <param name="ipAddress">The ip address of the XCP slave.</param>
        /// <param name="tcpPort">The TCP port number of the XCP slave.</param>
        /// <param name="creationDateTime">The same creation TimeStamp as was used for the project files.</param>
        /// <param name="outputFileName">The full path and filename where the A2L should be stored.</param>
        /// <returns><c>true</c> if the A2L file was successfully generated, <c>false</c> otherwise.</returns>
        public static bool BuildA2L(List<SignalData> signalDatas, List<SignalData> sourceSignalDataList, string ipAddress, int tcpPort, DateTime creationDateTime, string outputFileName)
        {
            if ((m_A2lTemplate == null) ||
                (signalDatas == null) || (signalDatas.Count == 0))
            {
                return false;
            }

            // Get the same TimeStamp as was used for the project files.
            string creationTime = creationDateTime.ToString("HH:mm:ss");
            string creationDate = creationDateTime.ToString("yyyy-MM-dd");

            // Get the program name and version
            string productName, productVersion;
            CUtil.GetProductNameAndVersion(out productName, out productVersion);

            // The first signal alone sets the data-rate domain for the whole file, so every signal
            // must share one domain.
            bool useClassicDataRate = signalDatas[0].SampleRateDomain == SignalData.eDataRateDomain.classic;
            bool useDecimalDataRate = signalDatas[0].SampleRateDomain == SignalData.eDataRateDomain.@decimal;

            int measAddr = 0;
            List<object> measAddresses = new List<object>(signalDatas.Count);

            foreach (var signalData in signalDatas)
            {
                var sourceSignalData = FindSourceSignalData(sourceSignalDataList, signalData);

                string signalName = CUtil.GetAdaptedSignalName(sourceSignalData?.SignalName);
                // A missing source signal or a NaN limit falls back to the float range, so the A2L
                // always gets numeric limits.
                double physicalMinimum = sourceSignalData?.PhysicalMinimum ?? double.NaN;
                double physicalMaximum = sourceSignalData?.PhysicalMaximum ?? double.NaN;

                if (double.IsNaN(physicalMinimum))
                {
                    physicalMinimum = float.MinValue;
                }

                if (double.IsNaN(physicalMaximum))
                {
                    physicalMaximum = float.MaxValue;
                }

                // Anonymous objects work here because Stubble finds the template values by
                // property name through reflection.
                measAddresses.Add(new
                {
                    SignalName = signalName ?? string.Format(UNKNOWN_SIGNAL_NAME_FORMAT, ++measAddr),
                    MeasAddr = signalData.XcpOnEthernetMemoryMapping.Address,
                    OutputUnit = sourceSignalData?.OutputUnit,
                    RangeMin = physicalMinimum,
                    RangeMax = physicalMaximum
                });
            }

            // These property names must match the template placeholders exactly; a name the
            // template does not find renders as empty text.
            var model = new
            {
                DaqListName = "CX27C_project",
                ProjectText = "CX27C XCP Interface Description generated by " + productName + " " + productVersion + " at " + creationTime + " on " + creationDate,
                ApplicationVersion = productName + " " + productVersion,
                CreationTime=creationTime,
                CreationDate=creationDate,
                IpAddress=ipAddress,
                TcpPort=tcpPort,
                UseClassicDataRate = useClassicDataRate,
                UseDecimalDataRate = useDecimalDataRate,
                MeasAddresses = measAddresses
            };

            // replace place holders by their values
            string outputText = new StubbleBuilder().Build().Render(m_A2lTemplate, model);
            
            // write output text
            try
            {
                // CreateText overwrites any file that already exists, and a failure to write is
                // logged and reported as false.
                using (StreamWriter sw = File.CreateText(outputFileName))
                {
                    sw.Write(outputText);
                }

                return true;
            }
            catch (Exception oError)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error writing A2L file ({0}) - {1}", oError.GetType().Name, oError.Message);
            }

            return false;
        }
    }
}
