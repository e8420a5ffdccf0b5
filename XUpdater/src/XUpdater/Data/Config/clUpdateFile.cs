/*
 * Maps an update configuration XML document onto classes used by XmlSerializer. A "System" root
 * with version and last-update attributes holds "Module" elements; each module lists firmware
 * files plus MSP and NEC file groups, whose "File" elements carry a Type attribute and hold the
 * file name as text. Type attributes are trimmed, upper-cased and stripped of spaces and commas
 * when assigned, so later comparisons with the upper-case parts of eSelectedProgram names can be
 * exact. getModuleByName finds a module from a type string, getTypeFromFile reports which program
 * a file belongs to, and excludeFileType builds, for a selected program, the list of file names
 * that do not belong to it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SELDAVIK.XUpdater.Data.Config
{
    [XmlRoot("System")]
    public class clUpdateFile : xmlParse<clUpdateFile>
    {
        private string m_ConfigFileVersion;
        private string m_LastUpdate;

        private List<clUpdateModule> m_Module;
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; the fields start out null and
        /// are filled from the XML.
        /// </summary>
        public clUpdateFile()
        {
            // Xml Serialization Infrastructure
        }

        [XmlAttribute("Version")]
        public string ConfigVersion
        {
            get { return m_ConfigFileVersion; }
            set { m_ConfigFileVersion = value; }
        }

        [XmlAttribute("LastUpdate")]
        public string LastUpdate
        {
            get { return m_LastUpdate; }
            set { m_LastUpdate = value; }
        }

        [XmlElement("Module")]
        public List<clUpdateModule> Module
        {
            get { return m_Module; }
            set { m_Module = value; }
        }

        /// <summary>
        /// Only the text before the first underscore is compared, ignoring case, so "PLATFORM_1"
        /// and "platform" both match a module of Type "PLATFORM". Returns the first match, or null
        /// if none matches. Module must have been filled, because the loop dereferences it.
        /// </summary>
        public clUpdateModule getModuleByName(string ModuleType)
        {
            string[] tmp = ModuleType.Split(new char[]
                {
                    '_'
                });
            foreach (clUpdateModule UpdMod in Module)
            {
                if (UpdMod.ModuleType.Equals(tmp[0], StringComparison.InvariantCultureIgnoreCase))
                    return UpdMod;
            }

            return null;
        }

        public enum eType
        {
            PLATFORM,
            AMPLIFIER,
            PLATFORMAMPLIFIER,
            AMPLIFIERPLATFORM
        }

        public class clUpdateModule
        {
            private string m_ModuleType;
            /// <summary>
            /// Stays false when the AllowOff element is absent from the XML.
            /// </summary>
            private bool m_AllowOff = false;
            private clFirmwareFile m_FirmwareFiles;
            private List<clMSP> m_MSP;
            private List<clNEC> m_NEC;
            public clUpdateModule()
            {
                // Xml Serialization Infrastructure
            }

            [XmlAttribute("Type")]
            public string ModuleType
            {
                get { return m_ModuleType; }
                set { m_ModuleType = value; }
            }

            [XmlElement("AllowOff")]
            public bool AllowOff
            {
                get { return m_AllowOff; }
                set { m_AllowOff = value; }
            }

            [XmlElement("FirmwareFiles")]
            public clFirmwareFile FirmwareFiles
            {
                get { return m_FirmwareFiles; }
                set { m_FirmwareFiles = value; }
            }

            [XmlElement("MSP")]
            public List<clMSP> MSP
            {
                get { return m_MSP; }
                set { m_MSP = value; }
            }

            [XmlElement("NEC")]
            public List<clNEC> NEC
            {
                get { return m_NEC; }
                set { m_NEC = value; }
            }

            /// <summary>
            /// Searches the firmware files first, then every MSP group, then every NEC group,
            /// comparing names without case. The file's type is returned with a prefix that spells
            /// an eSelectedProgram name: a firmware file of type APPLICATION gives
            /// "PPC_APPLICATION", one of type FPGA gives "FPGA" with no prefix, and an MSP file of
            /// type LOADER gives "MSP_LOADER". Returns an empty string when the name is in none of
            /// the lists.
            /// </summary>
            public string getTypeFromFile(string FileName)
            {
                string FileType = string.Empty;

                foreach (clFile file in FirmwareFiles.File)
                {
                    if (file.File.Equals(FileName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (!file.Type.Equals(clExtendetOptions.eSelectedProgram.FPGA.ToString(), StringComparison.InvariantCultureIgnoreCase))
                            FileType = "PPC_";
                        FileType += file.Type;
                        // Stops at the first matching firmware file.
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(FileType))
                    return FileType;

                // Reached only when no firmware file matched. The break leaves only the inner
                // loop, so if several MSP groups hold the same name, the type from the last
                // matching group is returned.
                foreach (clMSP msp in MSP)
                    foreach (clFile file in msp.File)
                        if (file.File.Equals(FileName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            FileType = "MSP_" + file.Type;
                            break;
                        }

                if (!string.IsNullOrEmpty(FileType))
                    return FileType;

                // The same search over NEC groups, with the same behaviour of the last matching
                // group winning.
                foreach (clNEC nec in NEC)
                    foreach (clFile file in nec.File)
                        if (file.File.Equals(FileName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            FileType = "NEC_" + file.Type;
                            break;
                        }

                return FileType;
            }

            /// <summary>
            /// Returns the file names to leave out when only sel is programmed. The group that sel
            /// belongs to is filtered by type through its own excludeFileType, while the other
            /// groups are excluded completely; ALL_APPLICATION and FPGA filter all three groups.
            /// Any other value, such as ALL, matches no case and gives an empty list, so nothing is
            /// excluded. For every handled value, all three lists are dereferenced and must be set.
            /// </summary>
            public List<string> excludeFileType(clExtendetOptions.eSelectedProgram sel)
            {

                List<string> temList = new List<string>();

                switch (sel)
                {
                    case clExtendetOptions.eSelectedProgram.ALL_APPLICATION:
                    case clExtendetOptions.eSelectedProgram.FPGA:
                        {
                            temList.AddRange(m_FirmwareFiles.excludeFileType(sel));
                            m_MSP.ForEach(m =>
                                {
                                    temList.AddRange(m.excludeFileType(sel));
                                });
                            m_NEC.ForEach(m =>
                                {
                                    temList.AddRange(m.excludeFileType(sel));
                                });
                            break;
                        }
                    case clExtendetOptions.eSelectedProgram.PPC_APPLICATION:
                    case clExtendetOptions.eSelectedProgram.PPC_BACKUP:
                    case clExtendetOptions.eSelectedProgram.PPC_BOOT:
                        {
                            // PPC selections keep the firmware files of the selected type and drop
                            // every MSP and NEC file.
                            temList.AddRange(m_FirmwareFiles.excludeFileType(sel));
                            m_MSP.ForEach(m =>
                                {
                                    temList.AddRange(m.getFileList());
                                });
                            m_NEC.ForEach(m =>
                                {
                                    temList.AddRange(m.getFileList());
                                });
                            break;
                        }
                    case clExtendetOptions.eSelectedProgram.MSP_APPLICATION:
                    case clExtendetOptions.eSelectedProgram.MSP_LOADER:
                        {
                            // MSP selections drop all firmware and NEC files and filter only the
                            // MSP groups.
                            temList.AddRange(m_FirmwareFiles.getFileList());
                            m_NEC.ForEach(n =>
                                {
                                    temList.AddRange(n.getFileList());
                                });
                            m_MSP.ForEach(m =>
                                {
                                    temList.AddRange(m.excludeFileType(sel));
                                });
                            break;
                        }
                    case clExtendetOptions.eSelectedProgram.NEC_APPLICATION:
                    case clExtendetOptions.eSelectedProgram.NEC_LOADER:
                    case clExtendetOptions.eSelectedProgram.NEC_FLASHIMAGE:
                        {
                            // NEC selections drop all firmware and MSP files and filter only the
                            // NEC groups.
                            temList.AddRange(m_FirmwareFiles.getFileList());
                            m_MSP.ForEach(m =>
                                {
                                    temList.AddRange(m.getFileList());
                                });
                            m_NEC.ForEach(m =>
                                {
                                    temList.AddRange(m.excludeFileType(sel));
                                });
                            break;
                        }
                }
                return temList;
            }
        }

        public class clFirmwareFile
        {
            private List<clFile> m_File;
            public clFirmwareFile()
            {
                // Xml Serialization Infrastructure             
            }

            [XmlElement("File")]
            public List<clFile> File
            {
                get { return m_File; }
                set { m_File = value; }
            }

            /// <summary>
            /// Splits the selection name at '_' and keeps the part after it when there are exactly
            /// two parts: PPC_APPLICATION and ALL_APPLICATION both give "APPLICATION", while FPGA
            /// stays "FPGA". Files whose type differs from that part are excluded, with three
            /// exceptions: FPGA files when the withFPGA command-line flag is set, files of type
            /// CONDITIONS, and the file named by the FirmwareConditionsFiles setting, compared
            /// without case. ALL excludes nothing.
            /// </summary>
            public List<string> excludeFileType(clExtendetOptions.eSelectedProgram sel)
            {
                List<string> val = new List<string>();
                if (sel == SELDAVIK.XUpdater.Data.Config.clExtendetOptions.eSelectedProgram.ALL)
                    return val;
                string[] tmp = sel.ToString().Split(new char[] { '_' });

                if (tmp.Length == 2)
                    tmp[0] = tmp[1];

                for (int i = 0; i < m_File.Count; i++)
                {
                    // The comparison is case-sensitive, which works because the Type setter has
                    // already upper-cased the value.
                    if (!m_File[i].Type.Equals(tmp[0]))
                    {
                        // With withFPGA set, FPGA files stay in even when another program, for
                        // example PPC_APPLICATION, is selected.
                        if (!(SELDAVIK.Modules.CUtil.CommandLineArgs.withFPGA && m_File[i].Type.Equals(clExtendetOptions.eSelectedProgram.FPGA.ToString(), StringComparison.InvariantCultureIgnoreCase)))
                            if (!m_File[i].Type.ToLower().Equals("conditions") && !m_File[i].File.ToLower().Equals(Properties.Settings.Default.FirmwareConditionsFiles.ToLower()))
                                val.Add(m_File[i].File);
                    }
                }
                return val;
            }

            /// <summary>
            /// Returns every file name in order, whatever its type; the module uses it when a whole
            /// group is excluded.
            /// </summary>
            public List<string> getFileList()
            {
                List<string> val = new List<string>();
                for (int i = 0; i < m_File.Count; i++)
                {
                    val.Add(m_File[i].File);
                }
                return val;
            }
        }

        public class clMSP
        {
            private string m_TypeString;
            private string m_Modus;
            private List<clFile> m_File;
            public clMSP()
            {
                // Xml Serialization Infrastructure             
            }

            [XmlAttribute("Type")]
            public string Type
            {
                get { return m_TypeString; }
                set
                {
                    // Normalizes the attribute as clFile.Type does, so " Loader, " becomes
                    // "LOADER".
                    m_TypeString = value;
                    m_TypeString = m_TypeString.Trim();
                    m_TypeString = m_TypeString.ToUpper();
                    m_TypeString = m_TypeString.Replace(" ", "");
                    m_TypeString = m_TypeString.Replace(",", "");
                }
            }

            [XmlAttribute("Modus")]
            public string Modus
            {
                get { return m_Modus; }
                set { m_Modus = value; }
            }

            [XmlElement("File")]
            public List<clFile> File
            {
                get { return m_File; }
                set { m_File = value; }
            }

            /// <summary>
            /// Uses the same split of the selection as clFirmwareFile.excludeFileType, so
            /// MSP_LOADER keeps LOADER files. The conditions type and the configured conditions
            /// file are always kept, and there is no FPGA exception.
            /// </summary>
            public List<string> excludeFileType(clExtendetOptions.eSelectedProgram sel)
            {
                List<string> val = new List<string>();
                if (sel == SELDAVIK.XUpdater.Data.Config.clExtendetOptions.eSelectedProgram.ALL)
                    return val;
                string[] tmp = sel.ToString().Split(new char[] { '_' });

                if (tmp.Length == 2)
                    tmp[0] = tmp[1];

                for (int i = 0; i < m_File.Count; i++)
                {
                    if (!m_File[i].Type.ToLower().Equals("conditions") && !m_File[i].File.ToLower().Equals(Properties.Settings.Default.FirmwareConditionsFiles.ToLower()) && !m_File[i].Type.Equals(tmp[0]))
                        val.Add(m_File[i].File);
                }
                return val;
            }

            public List<string> getFileList()
            {
                List<string> val = new List<string>();
                for (int i = 0; i < m_File.Count; i++)
                {
                    val.Add(m_File[i].File);
                }
                return val;
            }
        }

        public class clNEC
        {
            private string m_TypeString;
            private string m_Modus;
            private List<clFile> m_File;
            public clNEC()
            {
                // Xml Serialization Infrastructure             
            }

            [XmlAttribute("Type")]
            public string Type
            {
                get { return m_TypeString; }
                set
                {
                    m_TypeString = value;
                    m_TypeString = m_TypeString.Trim();
                    m_TypeString = m_TypeString.ToUpper();
                    m_TypeString = m_TypeString.Replace(" ", "");
                    m_TypeString = m_TypeString.Replace(",", "");
                }
            }

            [XmlAttribute("Modus")]
            public string Modus
            {
                get { return m_Modus; }
                set { m_Modus = value; }
            }

            [XmlElement("File")]
            public List<clFile> File
            {
                get { return m_File; }
                set { m_File = value; }
            }

            /// <summary>
            /// Unlike the other groups, files without a Type attribute are skipped and so are never
            /// excluded; conditions files get no special treatment here.
            /// </summary>
            public List<string> excludeFileType(clExtendetOptions.eSelectedProgram sel)
            {
                List<string> val = new List<string>();
                if (sel == SELDAVIK.XUpdater.Data.Config.clExtendetOptions.eSelectedProgram.ALL)
                    return val;
                string[] tmp = sel.ToString().Split(new char[] { '_' });

                if (tmp.Length == 2)
                    tmp[0] = tmp[1];

                for (int i = 0; i < m_File.Count; i++)
                {
                    if (m_File[i].Type != null)
                        if (!m_File[i].Type.Equals(tmp[0]))
                            val.Add(m_File[i].File);
                }
                return val;
            }

            public List<string> getFileList()
            {
                List<string> val = new List<string>();
                for (int i = 0; i < m_File.Count; i++)
                {
                    val.Add(m_File[i].File);
                }
                return val;
            }
        }

        public class clFile
        {
            private string m_TypeString;
            private string m_File;

            [XmlAttribute("Type")]
            public string Type
            {
                get { return m_TypeString; }
                set
                {
                    // Normalization example: " nec, loader " becomes "NECLOADER". The result is
                    // compared exactly with the upper-case parts of eSelectedProgram names.
                    m_TypeString = value;
                    m_TypeString = m_TypeString.Trim();
                    m_TypeString = m_TypeString.ToUpper();
                    m_TypeString = m_TypeString.Replace(" ", "");
                    m_TypeString = m_TypeString.Replace(",", "");
                }
            }

            /// <summary>
            /// The file name is the element's text content, as in &lt;File
            /// Type="..."&gt;name&lt;/File&gt;.
            /// </summary>
            [XmlText]
            public string File
            {
                get { return m_File; }
                set { m_File = value; }
            }
        }
    }

}
