/*
 * Finds a device's latest calibration date by getting the path of its calibration certificate zip,
 * unpacking it, and scanning each extracted file line by line for a date. It keeps the greatest
 * date found, then deletes the extracted files and the zip. GetCalibrationDate uses m_DeviceList,
 * ReadCalibrationCertificatesZip, UnZip and GetCalDateFromLine from the rest of the partial class.
 * The file also defines a network adapter record and a syslog severity enum.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using DevComponents.DotNetBar;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using SELDAVIK.DeviceComponents;
using SELDAVIK.DeviceComponents.Tims;
using SELDAVIK.DeviceComponents.Tims.Logging;
using SELDAVIK.QuantumX.XDevice.Helper;
using static SELDAVIK.QuantumX_Assistant.BusinessTier.XDevices;
using SELDAVIK.TEDS;
using Quantum.XDevice;
using Quantum.XDevice.Util;
using Stubble.Core.Classes;
using XDevice.Firmware.UpdateModule;
using XDevice.FirmwareCache.Lib;
using XDevice.FirmwareCache.Lib.ClocalStrings;
using XDevice.Legacy.FirmwareCache;
using XDevice.Legacy.FirmwareCache.ExternFiles;
using Timer = System.Threading.Timer;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    public partial class DeviceHelper
    {
        #region Methods

        public string GetCalibrationDate(UInt64 uuid)
        {
            // "-" is returned unchanged when the device is unknown, no zip path comes back, or
            // nothing is extracted.
            string calDate = "-";
            if (!m_DeviceList.ContainsKey(uuid))
            {
                return calDate;
            }

            var zipPath = ReadCalibrationCertificatesZip(uuid, false);
            if (string.IsNullOrEmpty(zipPath))
            {
                return calDate;
            }

            var paths = UnZip(zipPath);
            if (paths == null || paths.Length == 0)
            {
                return calDate;
            }

            foreach (string path in paths)
            {
                // Each file starts from the current best, so a file with no matching line leaves
                // calDate as it was.
                string fileCalDate = calDate;
                using (StreamReader sr = new StreamReader(path))
                {
                    while (sr.Peek() >= 0)
                    {
                        string line = sr.ReadLine();
                        if (line == null)
                        {
                            break;
                        }

                        // Reading of this file stops at the first line for which
                        // GetCalDateFromLine returns true.
                        if (GetCalDateFromLine(line, ref fileCalDate))
                        {
                            break;
                        }
                    }
                }

                // This is a string comparison, so a larger string wins. For fixed-width
                // year-month-day strings that is the later date, e.g. 2021-03-01 beats 2020-12-31.
                if (calDate.CompareTo(fileCalDate) < 0)
                {
                    calDate = fileCalDate;
                }
            }

            // Cleanup runs only after every file has been read and closed by its using block.
            CUtil.DeleteFiles(paths);
            try
            {
                File.Delete(zipPath);
            }
            catch { }

            return calDate;
        }

        /// <summary>
        /// Captures the digits after the last underscore before .pdf, e.g. "Cert_20200115.pdf"
        /// gives "20200115".
        /// </summary>
        private static readonly Regex m_CalNo_Date_Regex = new Regex(@".+_(?<date>\d+)\.pdf", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        /// <summary>
        /// Captures a dash-separated date that lies between underscores before .pdf.
        /// </summary>
        private static readonly Regex m_CalNo_Date_New_Regex = new Regex(@".+_(?<date>\d+-\d+-\d+)_.+\.pdf", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        /// <summary>
        /// Singleline lets .* run across line breaks up to the closing tag; only the leading
        /// yyyy-MM-dd part is captured.
        /// </summary>
        private static readonly Regex m_CalDate_Regex = new Regex(@"<CreationDate>(?<date>\d{4}-\d{2}-\d{2}).*</CreationDate>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        #endregion
        #region Types

        public class CNetworkAdapter
        {
            public CNetworkAdapter(string name, string description, string macAddress)
            {
                m_Name = name;
                m_Description = description;
                m_MacAddress = macAddress;
            }

            public string Name
            {
                get { return m_Name; }
                private set { m_Name = value; }
            }
            public string Description
            {
                get { return m_Description; }
                private set { m_Description = value; }
            }
            public string MacAddress
            {
                get { return m_MacAddress; }
                private set { m_MacAddress = value; }
            }

            /// <summary>
            /// Gives the name, with the description in parentheses when present, e.g. "eth0 (LAN)".
            /// </summary>
            public override string ToString()
            {
                string s = m_Name;
                if (!string.IsNullOrEmpty(m_Description))
                {
                    s += " (" + m_Description + ")";
                }
                return s;
            }

            #region	Memberdaten

            private string m_Name;
            private string m_Description;
            private string m_MacAddress;

            #endregion	Memberdaten
        }
        #endregion

        public enum eSysLogLevel
        {
            /// <summary>
            /// Unknown sits below Error, so 0 to 3 rise from least to most verbose.
            /// </summary>
            Unknown = -1,
            Error = 0,
            Warning = 1,
            Info = 2,
            Debug = 3,
        }
    }
}
