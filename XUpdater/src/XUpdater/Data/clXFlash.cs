using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using TraceTool;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data.Config;

namespace SELDAVIK.XUpdater.Data
{
    /// <summary>
    /// The firmware packages (*.zip, *.qxi) of the firmware folder that fit one module.
    /// </summary>
    public class clXFlash
    {
        private Hashtable m_AvailableFileList = new Hashtable();
        private List<string> m_AvailableMSPList = new List<string>();

        public clXFlash()
        {
        }

        /// <summary>
        /// Get the packages that fit the module: the key is the file name without extension, the
        /// value the full path.
        /// </summary>
        public Hashtable AvailableFileList
        {
            get { return m_AvailableFileList; }
        }

        /// <summary>
        /// Get the controller modes (MSP Modus of the update description) that the packages hold
        /// files for.
        /// </summary>
        public List<string> AvailableMSPList
        {
            get { return m_AvailableMSPList; }
        }

        /// <summary>
        /// Reads the firmware folder (CUtil.CommandLineArgs.CustomDirForFirmwareFiles) again and
        /// keeps the packages that fit the module. A package that carries a conditions file
        /// (Settings.FirmwareConditionsFiles) fits the module types named there; any other package
        /// fits when it holds a file that the update description lists for the module type.
        /// </summary>
        public void ActualDownloadPath(clModulInfo module, clUpdateFile configXFile)
        {
            m_AvailableFileList.Clear();
            m_AvailableMSPList.Clear();

            string downloadPath = CUtil.CommandLineArgs.CustomDirForFirmwareFiles;
            if (string.IsNullOrEmpty(downloadPath) || !Directory.Exists(downloadPath) ||
                module.SystemParameters == null || string.IsNullOrEmpty(module.SystemParameters.ModuleType))
            {
                return;
            }

            string moduleType = module.SystemParameters.ModuleType;
            clUpdateFile.clUpdateModule updateModule = configXFile.getModuleByName(moduleType);
            string conditionsFile = Properties.Settings.Default.FirmwareConditionsFiles;

            List<string> packages = new List<string>(Directory.GetFiles(downloadPath, "*.zip"));
            packages.AddRange(Directory.GetFiles(downloadPath, "*.qxi"));
            foreach (string package in packages)
            {
                bool fits = false;
                if (clExtractUtils.IsFileInZipFile(package, conditionsFile))
                {
                    byte[] data = new clExtractUtils().GetFileByte(package, conditionsFile);
                    FirmwareUpdateField conditions = data.Length > 0 ? xmlParse<FirmwareUpdateField>.Parse(data) : null;
                    fits = conditions != null && conditions.isForModuleType(moduleType);
                }
                else if (updateModule != null)
                {
                    fits = updateModule.FirmwareFiles != null && updateModule.FirmwareFiles.File.Exists(f => clExtractUtils.IsFileInZipFile(package, f.File));
                    foreach (clUpdateFile.clMSP msp in updateModule.MSP)
                    {
                        if (msp.File.Exists(f => clExtractUtils.IsFileInZipFile(package, f.File)))
                        {
                            fits = true;
                            if (!m_AvailableMSPList.Contains(msp.Modus))
                            {
                                m_AvailableMSPList.Add(msp.Modus);
                            }
                        }
                    }
                    fits |= updateModule.NEC.Exists(nec => nec.File.Exists(f => clExtractUtils.IsFileInZipFile(package, f.File)));
                }

                string key = Path.GetFileNameWithoutExtension(package);
                if (fits && !m_AvailableFileList.ContainsKey(key))
                {
                    m_AvailableFileList.Add(key, package);
                }
            }
            TTrace.Debug.Send(string.Format("{0}: {1} firmware file(s) in {2}", module.HEX_UUID, m_AvailableFileList.Count, downloadPath));
        }
    }
}
