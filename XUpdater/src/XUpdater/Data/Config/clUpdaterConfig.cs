/*
 * Holds the updater's user options as objects shown in a property grid, where the attributes
 * supply localized category, name and description keys, yes/no or on/off converters and an editor.
 * Values come from two places. Some properties keep their value in instance fields, so each
 * clOptions starts with its own copy. Others read and write Properties.Settings.Default directly,
 * so every instance sees the same application-wide value. Enum settings are stored there as member
 * names and parsed back on every read, clExtendetOptions groups the advanced download options as
 * one expandable node, and several setters clamp, reject or override values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Web;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using SELDAVIK.Modules;
using System.Security.Cryptography;
using SELDAVIK.XUpdater.Modules;
using static SELDAVIK.XUpdater.XAPI.QXFramework;
using SELDAVIK.XUpdater.Data.NecDestinationLdrIsp;
using TraceTool;

namespace SELDAVIK.XUpdater.Data.Config
{
	#region clOptions
    public class clOptions
    {
		#region member variables

		#region Input

		private string m_FirmwarePath;

        #endregion Input

        #region Logging
        /// <summary>
        /// Version checking and the three logging switches are kept only in this instance and are
        /// not written to the application settings.
        /// </summary>
        private bool m_CheckVersion;
        private bool m_TTrace_Error = false;
		private bool m_TTrace_Warning = false;
		private bool m_TTrace_Debug = false;
        #endregion Logging

        #region Setting
        /// <summary>
        /// Created together with the options object, so the advanced node is never null unless it
        /// is replaced through ExtendetOptions.
        /// </summary>
        private clExtendetOptions m_ExtendetOptions = new clExtendetOptions();
        #endregion Common

        #endregion member variables

        #region constructor

        public clOptions()
		{
            // Version checking starts switched off for each new options object.
            m_CheckVersion = false;

        }

		#endregion constructor

        #region public member properties

        #region Options.Settings

        [Browsable(true),
        LocalizedCategory("clOptions.Category.Advanced"),
        LocalizedDisplayName("clOptions.Category.Advanced"),
        LocalizedDescription("clOptions.Category.Advanced"),
        DefaultValue(false)
        ] // DisplayAttribute 
        public clExtendetOptions ExtendetOptions
        {
            set
            {
                this.m_ExtendetOptions = value;
            }
            get
            {
                return this.m_ExtendetOptions;
            }
        }
                

        #endregion Options.Settings

        #region Options.Input

        /// <summary>
        /// Uses clUIFolderNameEditor as its editor in the grid; the setter stores the text as
        /// given, without any check.
        /// </summary>
        [Browsable(true),
        LocalizedCategory("clOptions.Category.Input"),
        LocalizedDisplayName("clOptions.FirmwarePath.DisplayName"),
        LocalizedDescription("clOptions.FirmwarePath.Description"),
        Editor(typeof(global::SELDAVIK.XUpdater.Modules.clUIFolderNameEditor), typeof(UITypeEditor))
        ] // DisplayAttribute 
        public string FirmwarePath
        {
            set
            {
                m_FirmwarePath = value;
            }
            get
            {
                return m_FirmwarePath;
            }
        }

        #endregion Options.Input

        #region Options.Updater Logging


        
        /// <summary>
        /// The three logging switches share one grid category and are shown as on/off values
        /// through SELDAVIKOnOffConverter.
        /// </summary>
        [Browsable(true),
        LocalizedCategory("clOptions.Category.Updater_Logging"),
        LocalizedDisplayName("clOptions.Error.DisplayName"),
        LocalizedDescription("clOptions.Error.Description"),
        
        DefaultValue(false),
        TypeConverter(typeof(SELDAVIKOnOffConverter))
        ] // DisplayAttribute
        public bool Error
        {
            set
            {
                m_TTrace_Error = value;
            }
            get
            {
                return m_TTrace_Error;
            }
        }

        [Browsable(true),
        LocalizedCategory("clOptions.Category.Updater_Logging"),
        LocalizedDisplayName("clOptions.Warning.DisplayName"),
        LocalizedDescription("clOptions.Warning.Description"),
        DefaultValue(false),
        TypeConverter(typeof(SELDAVIKOnOffConverter))
        ] // DisplayAttribute 
        public bool Warning
        {
            set
            {
                m_TTrace_Warning = value;
            }
            get
            {
                return m_TTrace_Warning;
            }
		}

		[Browsable(true),
		LocalizedCategory("clOptions.Category.Updater_Logging"),
		LocalizedDisplayName("clOptions.Debug.DisplayName"),
		LocalizedDescription("clOptions.Debug.Description"),
		DefaultValue(false),
        TypeConverter(typeof(SELDAVIKOnOffConverter))
        ] // DisplayAttribute 
		public bool Debug
		{
			set
			{
				m_TTrace_Debug = value;
			}
			get
			{
				return m_TTrace_Debug;
			}
		}

		#endregion Options.Updater Logging

        #region Options.Common
        [Browsable(true),
        LocalizedCategory("clOptions.Category.Settings"),
        LocalizedDisplayName("clOptions.LedMode.DisplayName"),
        LocalizedDescription("clOptions.LedMode.Description"),
        DefaultValue(false)
        ] // DisplayAttribute
        public eLedMode LedMode
        {
            set
            {
                // Stored as the enum member name, so after any set the setting text names an
                // eLedMode member.
                Properties.Settings.Default.LedMode = value.ToString();
            }
            get
            {
                // Parsed from the stored text on every read; text that names no eLedMode member
                // makes Enum.Parse throw.
                return (eLedMode)Enum.Parse(typeof(eLedMode), Properties.Settings.Default.LedMode);
            }
        }

        [Browsable(true),
        LocalizedCategory("clOptions.Category.Settings"),
        LocalizedDisplayName("clOptions.ShowNewScanModules.DisplayName"),
        LocalizedDescription("clOptions.ShowNewScanModules.Description"),
        DefaultValue(false),
        TypeConverter(typeof(SELDAVIKYesNoConverter))
        ] // DisplayAttribute 
        public bool ShowNewScanModules
        {
            get
            {
                // Read and written straight through the settings object, so a change is visible to
                // every options instance at once.
                return Properties.Settings.Default.ShowNewScanModules;
            }
            set
            {
                Properties.Settings.Default.ShowNewScanModules = value;
            }
        }


         [Browsable(true),
         LocalizedCategory("clOptions.Category.Settings"),
         LocalizedDisplayName("clOptions.TimeWaitAfterFactorySetting.DisplayName"),
         LocalizedDescription("clOptions.TimeWaitAfterFactorySetting.Description")
         ] // DisplayAttribute 
        public int TimeWaitAfterFactorySetting
        {
            get
            {
                return Properties.Settings.Default.TimeWaitAfterFactorySetting;
            }
            set
            {
                // Accepts 0 or any value from 10 to 30. Anything else, such as 5 or 45, is ignored
                // and the previous setting stays.
                if (value == 0 || (value >= 10 && value <= 30))
                {
                    Properties.Settings.Default.TimeWaitAfterFactorySetting = value;
                }
            }
        }

        [Browsable(true),
        LocalizedCategory("clOptions.Category.Settings"),
        LocalizedDisplayName("clOptions.ForceLedFlashing.DisplayName"),
        LocalizedDescription("clOptions.ForceLedFlashing.Description"),
        DefaultValue(false),
        TypeConverter(typeof(SELDAVIKYesNoConverter))
        ] // DisplayAttribute 
        public bool ForceLedFlashing
        {
            get
            {
                return Properties.Settings.Default.ForceLedFlashing;
            }
            set
            {
                Properties.Settings.Default.ForceLedFlashing = value;
            }
        }

        [Browsable(true),
        LocalizedCategory("clOptions.Category.Settings"),
        LocalizedDisplayName("clOptions.RebootFirstConnect.DisplayName"),
        LocalizedDescription("clOptions.RebootFirstConnect.Description"),
        DefaultValue(false)
        ] // DisplayAttribute 
        public uint RebootFirstConnect
        {
            get
            {
                // Stored as an unsigned number with no range check.
                return Properties.Settings.Default.RebootFirstConnect;
            }
            set
            {
                Properties.Settings.Default.RebootFirstConnect = value;
            }
        }

        [Browsable(true),
        LocalizedCategory("clOptions.Category.Settings"),
        LocalizedDisplayName("clOptions.CheckVersion.DisplayName"),
        LocalizedDescription("clOptions.CheckVersion.Description"),
        DefaultValue(true),
        TypeConverter(typeof(SELDAVIKYesNoConverter))
        ] // DisplayAttribute 
        public bool CheckVersion
        {
            set
            {
                m_CheckVersion = value;
            }
            get
            {
                return m_CheckVersion;
            }

        }

        /// <summary>
        /// Display names of the members come from localized keys through LocalizedEnumConverter.
        /// The numbers start at 1, so a default eRebootMode value of 0 names no member.
        /// </summary>
        [TypeConverter(typeof(LocalizedEnumConverter<eRebootMode>))]
        public enum eRebootMode
        {
            [LocalizedDisplayName("clOptions.eRebootMode.AutoReboot")]
            AutoReboot = 1,
            [LocalizedDisplayName("clOptions.eRebootMode.ManualReboot")]
            ManualReboot = 2
        }

        [LocalizedCategory("clOptions.Category.Settings"),
        LocalizedDisplayName("clOptions.ModuleReboot.DisplayName"),
        LocalizedDescription("clOptions.ModuleReboot.Description")
        ] // DisplayAttribute 
        public eRebootMode ModuleRebootMode
        {
            set
            {
                // Stored as the member name in the RebootAfterUpdate setting, the same way LedMode
                // is stored.
                Properties.Settings.Default.RebootAfterUpdate = value.ToString();
            }
            get
            {
                // Enum.Parse throws if RebootAfterUpdate holds text that names neither AutoReboot
                // nor ManualReboot.
                return (eRebootMode)Enum.Parse(typeof(eRebootMode), Properties.Settings.Default.RebootAfterUpdate);
            }
        }


        [Browsable(true),
        LocalizedCategory("clOptions.Category.Settings"),
        LocalizedDisplayName("clOptions.AutoConnect.DisplayName"),
        LocalizedDescription("clOptions.AutoConnect.Description"),
        DefaultValue(false),
        TypeConverter(typeof(SELDAVIKYesNoConverter))
        ] // DisplayAttribute 
        public bool AutoConnect
        {
            set
            {
                Properties.Settings.Default.Auto_Connect = value;
                // Turning auto-connect on also turns the Auto_ScanModule setting off. Turning it
                // off leaves Auto_ScanModule as it was.
                if (value)
                {
                    Properties.Settings.Default.Auto_ScanModule = !value;
                }
            }
            get
            {
                return Properties.Settings.Default.Auto_Connect;
            }

        }

        #endregion Options.Common

        #endregion public member properties

        /// <summary>
        /// Log file modes with localized display names; the explicit numbers make Disabled the zero
        /// value.
        /// </summary>
        public enum enLogFileMode
        {
            [LocalizedDisplayName("clOptions.enLogFileMode.Disabled")]
            Disabled = 0,
            [LocalizedDisplayName("clOptions.enLogFileMode.EnabledNoSize")]
            EnabledNoSize = 1,
            [LocalizedDisplayName("clOptions.enLogFileMode.EnabledDaily")]
            EnabledDaily = 2
        };
    }

    #endregion clOptions

    #region clExtendetOptions
    /// <summary>
    /// The converter makes the grid show clExtendetOptions as an expandable node with its own
    /// properties under ExtendetOptions.
    /// </summary>
    [
    TypeConverter(typeof(SELDAVIKExpandableObjectConverter<clExtendetOptions>))
    ]
    public class clExtendetOptions
    {
        #region member variables
        /// <summary>
        /// Starts as ALL, the enum's zero member.
        /// </summary>
        private eSelectedProgram m_SelectedProgram;

        private bool m_ppcFirmwareIndividuallyUpdate;
        /// <summary>
        /// Starts at 1, the smallest count RepeatDownload accepts.
        /// </summary>
        private uint m_repeatDownload = 1;

        #endregion member variables

        public clExtendetOptions()
        {
        }

        #region public member properties
        [
        LocalizedDisplayName("clExtendetOptions.SelectedProgram.DisplayName"),
        LocalizedDescription("clExtendetOptions.SelectedProgram.Description")
        ]
        public eSelectedProgram SelectedProgram
        {
            set
            {
                // Without the advanced-options command-line switch, the chosen value is discarded
                // and ALL is stored, and the getter also reports ALL. A program selection
                // therefore only counts while the switch is set.
                if (CUtil.CommandLineArgs.ShowAdvancedOptions)
                {
                    m_SelectedProgram = value;
                }
                else
                {
                    m_SelectedProgram = eSelectedProgram.ALL;
                }

            }
            get
            {
                if (CUtil.CommandLineArgs.ShowAdvancedOptions)
                {
                    return m_SelectedProgram;
                }
                else
                {
                    return eSelectedProgram.ALL;
                }

            }
        }

        [
        LocalizedDisplayName("clExtendetOptions.RepeatDownload.DisplayName"),
        LocalizedDescription("clExtendetOptions.RepeatDownload.Description")
        ]
        public uint RepeatDownload
        {
            set
            {
                // A count of 0 is raised to 1, so at least one download is always configured;
                // there is no upper limit.
                if (value < 1)
                {
                    value = 1;
                }
                m_repeatDownload = value;
            }
            get
            {
                return m_repeatDownload;
            }
        }
               
        [
        LocalizedDisplayName("clExtendetOptions.ppcFirmwareIndividuallyUpdate.DisplayName"),
        LocalizedDescription("clExtendetOptions.ppcFirmwareIndividuallyUpdate.Description"),
        DefaultValue(true),
        TypeConverter(typeof(SELDAVIKYesNoConverter))
        ]
        public bool ppcFirmwareIndividuallyUpdate
        {
            set
            {
                m_ppcFirmwareIndividuallyUpdate = value;
            }
            get
            {
                return m_ppcFirmwareIndividuallyUpdate;
            }
        }
        [
            LocalizedDisplayName("clExtendetOptions.FirmwareConditionsFiles.DisplayName"),
            LocalizedDescription("clExtendetOptions.FirmwareConditionsFiles.Description"),
            DefaultValue(@"FirmwareUpdate.xml")
        ]
        public string FirmwareConditionsFiles
        {
            set
            {
                // Kept in the application settings, so the file name entered here is shared by
                // every clExtendetOptions instance.
                Properties.Settings.Default.FirmwareConditionsFiles = value;
            }
            get
            {
                return Properties.Settings.Default.FirmwareConditionsFiles;
            }
        }

        /// <summary>
        /// Explicit numbers run from 0 to 10; ALL is 0, so a selection that was never set means all
        /// programs.
        /// </summary>
        [TypeConverter(typeof(LocalizedEnumConverter<eSelectedProgram>))]
        public enum eSelectedProgram
        {
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.ALL")]
            ALL = 0,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.ALL_APPLICATION")]
            ALL_APPLICATION = 1,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.PPC_APPLICATION")]
            PPC_APPLICATION = 2,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.PPC_BACKUP")]
            PPC_BACKUP = 3,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.PPC_BOOT")]
            PPC_BOOT = 4,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.MSP_APPLICATION")]
            MSP_APPLICATION = 5,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.MSP_LOADER")]
            MSP_LOADER = 6,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.NEC_APPLICATION")]
            NEC_APPLICATION = 7,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.NEC_LOADER")]
            NEC_LOADER = 8,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.NEC_FLASHIMAGE")]
            NEC_FLASHIMAGE = 9,
            [LocalizedDisplayName("clExtendetOptions.SelectedProgram.FPGA")]
            FPGA = 10
        }

        #endregion public member properties

    }
    #endregion clExtendetOptions

}
