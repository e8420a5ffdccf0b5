using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SELDAVIK.XUpdater.Data.Config
{
    /// <summary>
    /// Root of the firmware update conditions file (Settings.FirmwareConditionsFiles) that a
    /// firmware package may carry. Each Module element names the module types and revisions it is
    /// meant for, a notice to show before the update and the files to write, in the form of a
    /// Module of the update description (clUpdateFile).
    /// </summary>
    [XmlRoot("FirmwareUpdate")]
    public class FirmwareUpdateField
    {
        private bool m_ForceUpdate;
        private List<ModuleField> m_Modules = new List<ModuleField>();

        public FirmwareUpdateField()
        {
            // Xml Serialization Infrastructure
        }

        [XmlAttribute("ForceUpdate")]
        public bool ForceUpdate
        {
            get { return m_ForceUpdate; }
            set { m_ForceUpdate = value; }
        }

        [XmlElement("Module")]
        public List<ModuleField> Modules
        {
            get { return m_Modules; }
            set { m_Modules = value; }
        }

        /// <summary>
        /// A package asks for a forced update itself, or the command line (-fu) forces it.
        /// </summary>
        public bool isForceUpdate()
        {
            return m_ForceUpdate || SELDAVIK.Modules.CUtil.CommandLineArgs.forceupdate;
        }

        /// <summary>
        /// true if a Module element is meant for the type; only the text before the first '_'
        /// counts, so "MX840A_QXLDR" matches "MX840A".
        /// </summary>
        public bool isForModuleType(string moduleType)
        {
            string type = moduleType.Split('_')[0];
            return m_Modules.Exists(m => m.Conditions != null && m.Conditions.System.ModuleType.Exists(t => t.Equals(type, StringComparison.InvariantCultureIgnoreCase)));
        }

        /// <summary>
        /// The file lists of the Module elements meant for this module type and, when they name
        /// revisions, for the module's revision. Each list gets the module type, so it matches
        /// like an entry of the update description. Empty if none is meant for the module.
        /// </summary>
        public List<clUpdateFile.clUpdateModule> getFilesList(string moduleType, clSystemParameters systemParameters)
        {
            List<clUpdateFile.clUpdateModule> files = new List<clUpdateFile.clUpdateModule>();
            string type = moduleType.Split('_')[0];
            foreach (ModuleField module in m_Modules)
            {
                if (module.Conditions == null || module.Files == null ||
                    !module.Conditions.System.ModuleType.Exists(t => t.Equals(type, StringComparison.InvariantCultureIgnoreCase)))
                {
                    continue;
                }
                if (module.Conditions.System.Revision.Count > 0 &&
                    (systemParameters == null || !module.Conditions.System.Revision.Contains(systemParameters.Revision)))
                {
                    continue;
                }
                module.Files.ModuleType = type;
                files.Add(module.Files);
            }
            return files;
        }
    }

    /// <summary>
    /// One entry of the conditions file.
    /// </summary>
    public class ModuleField
    {
        private ConditionsField m_Conditions;
        private DescriptionField m_Description;
        private clUpdateFile.clUpdateModule m_Files;

        [XmlElement("Conditions")]
        public ConditionsField Conditions
        {
            get { return m_Conditions; }
            set { m_Conditions = value; }
        }

        [XmlElement("Description")]
        public DescriptionField Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        [XmlElement("Files")]
        public clUpdateFile.clUpdateModule Files
        {
            get { return m_Files; }
            set { m_Files = value; }
        }
    }

    public class ConditionsField
    {
        private SystemField m_System = new SystemField();

        [XmlElement("System")]
        public SystemField System
        {
            get { return m_System; }
            set { m_System = value; }
        }
    }

    /// <summary>
    /// The module types and revisions an entry is meant for; no Revision means every revision.
    /// </summary>
    public class SystemField
    {
        private List<string> m_ModuleType = new List<string>();
        private List<string> m_Revision = new List<string>();

        [XmlElement("ModuleType")]
        public List<string> ModuleType
        {
            get { return m_ModuleType; }
            set { m_ModuleType = value; }
        }

        [XmlElement("Revision")]
        public List<string> Revision
        {
            get { return m_Revision; }
            set { m_Revision = value; }
        }
    }

    public class DescriptionField
    {
        private BeforeUpdateField m_BeforeUpdate;

        [XmlElement("BeforeUpdate")]
        public BeforeUpdateField BeforeUpdate
        {
            get { return m_BeforeUpdate; }
            set { m_BeforeUpdate = value; }
        }
    }

    /// <summary>
    /// The notice shown before the update, one text per language.
    /// </summary>
    public class BeforeUpdateField
    {
        private List<LanguageField> m_LanguageField = new List<LanguageField>();

        [XmlElement("Language")]
        public List<LanguageField> LanguageField
        {
            get { return m_LanguageField; }
            set { m_LanguageField = value; }
        }
    }

    /// <summary>
    /// A text in one language; code is the two-letter language code, e.g. "en".
    /// </summary>
    public class LanguageField
    {
        private string m_code;
        private string m_Text;

        [XmlAttribute("code")]
        public string code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        [XmlText]
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }
}
