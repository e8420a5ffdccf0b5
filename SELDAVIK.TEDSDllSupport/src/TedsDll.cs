using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SELDAVIK.TEDSDllSupport
{
    /// <summary>
    /// Wrapper for SELDAVIK's TEDS-DLL
    /// </summary>
    public class TedsDll
    {
        #region Constructor and static stuff

        // prevent multiple initializations!
        private static bool m_IsInitialized = false;

        /// <summary>
        /// Instantiates a new instance of the class TedsDll.
        /// </summary>
        public TedsDll()
            : this(null)
        { }

        /// <summary>
        /// Preferred method of instantiation!
        /// Instantiates a new instance of the class TedsDll.
        /// </summary>
        /// <param name="xmlStoragePath">The XML storage path to use with TEDS-DLL.
        /// If this value is omitted the environment variable TEMP will be used.</param>
        public TedsDll(string xmlStoragePath)
        {
            // A null or empty path falls back to the TEMP environment variable, so the native
            // library always gets a storage folder.
            if(string.IsNullOrEmpty(xmlStoragePath))
            {
                xmlStoragePath = Environment.GetEnvironmentVariable("TEMP");
            }

            // Initialization runs once per process. The flag is static, so later instances share
            // the native context, and any storage path they pass is ignored.
            if(!m_IsInitialized)
            {
                Trace.TraceInformation("Initializing TEDS_Dll");
                int err = NativeMethods.TEDS_Init(xmlStoragePath, NativeMethods.eAccessRights.Admin);
                HandleTedsDllError(err); // evaluates error code and throws exception if necessary.
                // The flag is set only after TEDS_Init succeeds, because HandleTedsDllError throws
                // first on failure. A failed initialization is therefore retried by the next
                // constructor.
                m_IsInitialized = true;
            } 
            
        }

        /// <summary>
        /// Negative codes are errors and always throw. Zero and positive codes are returned
        /// unchanged, so callers can use the result as a value, such as a template index or a byte
        /// count.
        /// </summary>
        private static int HandleTedsDllError(int errCode)
        {
            if(errCode < 0) // error:
            {
                string errText = "Error in TEDS_DLL method ({0})";
                #region specific error codes
                // Known codes append a description. Unknown negative codes keep only the generic
                // text.
                if(errCode < 0) // error:
                {
                    int intError = errCode;
		            switch(intError)
		            {
			            case -106000:
				            errText += ": physical unit not found";
				            break;
			            case -106002:
				            errText += ": physical unit ID not found";
				            break;
			            case -106004:
				            errText += ": physical units not related";
				            break;
			            case -106006:
				            errText += ": physical unit factors wrong";
				            break;
		            }
                }
                #endregion
                // The {0} placeholder receives the raw code, so code -106002 gives "Error in
                // TEDS_DLL method (-106002): physical unit ID not found".
                throw new TedsDllSupportException(string.Format(errText, errCode), errCode);
            }
            return errCode;
        }

        #endregion
        #region Fields and props

        /// <summary>
        /// This stays null until GetUnits finds an electrical unit in a loaded or newly created
        /// data set.
        /// </summary>
        private string m_ElectricalUnit;
        /// <summary>
        /// Gets the electrical unit of the related channel.
        /// </summary>
        public string ElectricalUnit
        {
            get
            {
                return m_ElectricalUnit;
            }
        }

        private string m_PhysicalUnit;
        /// <summary>
        /// Gets the physical unit of the related channel.
        /// </summary>
        public string PhysicalUnit
        {
            get
            {
                return m_PhysicalUnit;
            }
        }
        #endregion
        #region Basic Operations
        #region helper methods

        /// <summary>
        /// Extracts the channel units from the teds data set.
        /// If these units do not exist, nothing happens.
        /// </summary>
        private void GetUnits()
        {
            // Failures are swallowed on purpose, so a data set without unit properties leaves the
            // units as they were instead of throwing.
            try
            {
                double extVal, minVal, maxVal;
                GetProperty(eTedsProperties.MinElecVal, out extVal, out minVal, out maxVal, out m_ElectricalUnit);
                string error = GetProperty(eTedsProperties.MinPhysVal, out extVal, out minVal, out maxVal, out m_PhysicalUnit);
                // An empty or null result means the data set has no MinPhysVal. This happens, for
                // example, when the property call returns null for code -44.
                if(string.IsNullOrEmpty(error))
                {
                    // special case pressure: perhaps measurand
                    GetProperty(eTedsProperties.MDEF_MaxPressure, out extVal, out minVal, out maxVal, out m_PhysicalUnit);
                    // With only a pressure unit present, the electrical and physical units are the
                    // same.
                    m_ElectricalUnit = m_PhysicalUnit;
                }
            }
            catch
            { }
        }

        private void GetFactorBetweenUnits(string fromUnit, string toUnit, out double factor, out double offset) 
        {
            // Both outputs are set before the native call, so they always hold a defined value,
            // even when the call throws.
            factor = 0;
            offset = 0;

            int error = NativeMethods.get_Factor(fromUnit, toUnit, ref factor, ref offset);
            HandleTedsDllError(error);
        }

        #endregion
        #region TEDS_DLL wrappers

        /// <summary>
        /// Creates a new TEDS by the specified TID information
        /// </summary>
        /// <param name="tid">The TID to put right to the beginning of the file binary data.</param>
        /// <param name="manufacturerID">The manufacturer id.</param>
        /// <param name="modelID">The model id.</param>
        /// <param name="serialNumber">The serial number, 0 to 16777215.</param>
        /// <param name="versionLetter">The version letter.</param>
        /// <param name="versionNumber">The version number, 0 to 63.</param>
        public void New(string tid, eManufacturerIDs manufacturerID, eModelIDs modelID, int serialNumber, char versionLetter, int versionNumber)
        {
            // The serial number must fit in 24 bits, 0 to 16777215. It is checked before
            // TEDS_Reset runs, so invalid input leaves the current context untouched.
            if(serialNumber < 0 || serialNumber > 16777215)
            {
                throw new TedsDllSupportException("Serial number must be 0...16777215");
            }
            // The version number must fit in 6 bits, 0 to 63.
            if(versionNumber < 0 || versionNumber > 63)
            {
                throw new TedsDllSupportException("Verion number must be 0...63");
            }
            // begin with a clean context:
            HandleTedsDllError(NativeMethods.TEDS_Reset());
            // prepare TID section of TEDS binary:
            byte[] data = new byte[248];
            // The buffer is cleared so the data set starts as 248 zero bytes, the same size that
            // GetTeds returns.
            Array.Clear(data, 0, data.Length);
            // The TID is written together with the zeroed buffer before the basic info, because
            // SetBasicInfo works on this prepared binary.
            HandleTedsDllError(NativeMethods.TEDS_SetBinData(tid, data, data.Length, string.Empty, string.Empty));
            // add mandatory field in section one:
            SetBasicInfo(manufacturerID, modelID, serialNumber, versionLetter, versionNumber);
        }

        /// <summary>
        /// Reset this TEDS
        /// </summary>
        public void Reset()
        {
            HandleTedsDllError(NativeMethods.TEDS_Reset());
        }

        /// <summary>
        /// Sets the basic information in section one. Depending on the previous existence of this information it will be overwritten or created.
        /// </summary>
        /// <param name="manufacturerID">The manufacturer id.</param>
        /// <param name="modelID">The model id.</param>
        /// <param name="serialNumber">The serial number, 0 to 16777215.</param>
        /// <param name="versionLetter">The version letter.</param>
        /// <param name="versionNumber">The version number, 0 to 63.</param>
        public void SetBasicInfo(eManufacturerIDs manufacturerID, eModelIDs modelID, int serialNumber, char versionLetter, int versionNumber)
        {
            if(serialNumber < 0 || serialNumber > 16777215)
            {
                throw new TedsDllSupportException("Serial number must be 0...16777215");
            }
            if(versionNumber < 0 || versionNumber > 63)
            {
                throw new TedsDllSupportException("Verion number must be 0...63");
            }
            // Format "D" passes each enum's numeric value, so SELDAVIK is sent as "31" and not as
            // its name.
            HandleTedsDllError(NativeMethods.TEDS_SetBasicInfo(manufacturerID.ToString("D"), modelID.ToString("D"),
                serialNumber.ToString(), versionLetter.ToString(), versionNumber.ToString()));
        }

        /// <summary>
        /// Gets a template id.
        /// </summary>
        /// <param name="manufacturerID"></param>
        /// <param name="templateID"></param>
        /// <returns>The template id, or -44 when not available.</returns>
        public int GetTemplateID(eManufacturerIDs manufacturerID, eTemplateIDs templateID)
        {
            // Zero and positive values are template indices. Only -44 is returned as a negative
            // value, and it means the template is missing.
            int index = 0;
            try
            {
                index = HandleTedsDllError(NativeMethods.TEDS_GetTemplateID(manufacturerID, templateID));
            }
            catch(TedsDllSupportException ex)
            {
                // when no TEDS template data is available: 
                // return code -44: fetched value out of range
                if(ex.ErrorCode != -44)
                {
                    // Every error code except -44 is passed on to the caller.
                    throw;
                }
                index = ex.ErrorCode;
            }
            return index;
        }

        /// <summary>
        /// Adds a template to this TEDS
        /// </summary>
        /// <param name="manufacturerID">ID to identify the manufacturer whose template is to be defined.</param>
        /// <param name="templateID">ID used to identify a certain template from a specified manufacturer.</param>
        /// <returns>Index of the specified template.</returns>
        public int AddTemplate(eManufacturerIDs manufacturerID, eTemplateIDs templateID)
        {
            // get the template id. If -44, it is not yet there.
            int templID = GetTemplateID(manufacturerID, templateID);
            // The template is added only when it is missing, so calling this twice never creates a
            // duplicate.
            if(templID == (int)NativeMethods.eErrorCodes.TEDS_E_OVERRANGE)
            {
                // The first argument 2 is passed to the native call unchanged.
                templID = HandleTedsDllError(NativeMethods.TEDS_AddTemplate(2, manufacturerID, templateID));
                // special case for bridge sensor: must set bridge type!
                if(templateID == eTemplateIDs.Bridge_Sensor)
                {
                    // A bridge sensor template needs its BridgeType set right after it is created.
                    // The value "4" is passed unchanged.
                    HandleTedsDllError(NativeMethods.TEDS_SetParameter((int)eTedsProperties.BridgeType, "4"));
                }
            }
            // re-init the units, they may have been created with this call:
            GetUnits();
            // This returns the existing index or the new one. The units are refreshed in both
            // cases.
            return templID;
        }

        /// <summary>
        /// Sets the SELDAVIK channel name to this TEDS. Please only use characters that can be represented in ISO-8859-15.
        /// </summary>
        /// <param name="channelName">Name of the channel.</param>
        public void SetSELDAVIKChannelName(string channelName)
        {
            eManufacturerIDs manID = eManufacturerIDs.SELDAVIK;
            eTemplateIDs templID = eTemplateIDs.SELDAVIK_ChannelName;
            // The template must exist before its property can be written, otherwise SetProperty
            // would address a missing field.
            AddTemplate(manID, templID);
            // A null or empty name skips the replacements. SetProperty then stores an empty
            // string.
            if(!string.IsNullOrEmpty(channelName))
            {
                // try to avoid any conversion problems:
                channelName = channelName.Replace('µ', 'u').Replace('°', 'o').Replace("ä", "ae").Replace("Ä", "Ae")
                    .Replace("ö", "oe").Replace("Ö", "Oe").Replace("ü", "ue").Replace("Ü", "Ue").Replace("ß", "ss");
            }
            // Example: "Druck µm Düse" is stored as "Druck um Duese".
            SetProperty(eTedsProperties.MDEF_Ucc, channelName);
        }

        /// <summary>
        /// Sets the SELDAVIK output unit to this TEDS
        /// </summary>
        /// <param name="unitIDS"></param>
        public void SetSELDAVIKOutputUnit(int unitIDS)
        {
            eManufacturerIDs manID = eManufacturerIDs.SELDAVIK;
            eTemplateIDs templID = eTemplateIDs.SELDAVIK_Output_Unit;
            AddTemplate(manID, templID);
            // The unit ID is stored as its decimal text, so 12 becomes "12".
            SetProperty(eTedsProperties.MDEF_OutputUnit, unitIDS.ToString());
        }

        /// <summary>
        /// Sets the SELDAVIK user defined ID to this TEDS
        /// </summary>
        /// <param name="userDefID">The user-specified id.</param>
        public void SetSELDAVIKUserDefinedID(string userDefID)
        {
            eManufacturerIDs manID = eManufacturerIDs.SELDAVIK;
            eTemplateIDs templID = eTemplateIDs.SELDAVIK_User_Def_ID;
            AddTemplate(manID, templID);
            SetProperty(eTedsProperties.MDEF_UserID, userDefID);
        }

        /// <summary>
        /// Sets the SELDAVIK configurable filter frequency to this TEDS
        /// </summary>
        /// <param name="filterFrequency">The low pass filter frequency.</param>
        /// <returns>True on success; otherwise false.</returns>
        public bool SetSELDAVIKSignalConditioningLPFreq(double filterFrequency)
        {
            eManufacturerIDs manID = eManufacturerIDs.SELDAVIK;
            eTemplateIDs templID = eTemplateIDs.SELDAVIK_Signal_Conditioning;
            // Unlike the other setters, this does not add the template. It writes only when the
            // template already exists, and returns false otherwise.
            int id = GetTemplateID(manID, templID);
            if(id != (int)NativeMethods.eErrorCodes.TEDS_E_OVERRANGE)
            {
                // The en-US number format always writes a decimal point, so 12.5 becomes "12.5"
                // even on a system using a comma, such as a de-DE system.
                SetProperty(eTedsProperties.MDEF_FilterFrequencyLP, filterFrequency.ToString(IFP.Point));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the SELDAVIK signal conditioning low pass filter characteristics
        /// </summary>
        /// <param name="filterCharacteristics">The filter characteristics.</param>
        /// <returns>True on success; otherwise false.</returns>
        public bool SetSELDAVIKSignalConditioningLPFilter(string filterCharacteristics)
        {
            eManufacturerIDs manID = eManufacturerIDs.SELDAVIK;
            eTemplateIDs templID = eTemplateIDs.SELDAVIK_Signal_Conditioning;
            int id = GetTemplateID(manID, templID);
            // Same rule as the frequency setter: the template must already exist, or nothing is
            // written and false is returned.
            if(id != (int)NativeMethods.eErrorCodes.TEDS_E_OVERRANGE)
            {
                SetProperty(eTedsProperties.MDEF_FilterCharacteristicsLP, filterCharacteristics);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets a TEDS property to the specified value.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="value">The new value.</param>
        public void SetProperty(eTedsProperties property, string value)
        {
            // A null value is sent as an empty string, so the native call never receives null.
            if (value == null)
                value = string.Empty;
            // The buffer is prefilled with 255 NUL characters so it has a fixed length. Passing
            // Length-1 leaves room for the terminating character.
            StringBuilder msg = new StringBuilder(new string('\0', 255));
            try
            {
                // Properties are addressed by their enum name with a "%" prefix, so MDEF_Ucc is
                // sent as "%MDEF_Ucc".
                HandleTedsDllError(NativeMethods.TEDS_SetProperty("%" + property.ToString("G"), value, msg, msg.Length-1));
            }
            catch(TedsDllSupportException ex)
            { 
                // there may be additional error information available:
                if(msg[0] != 0)
                {
                    // When the native call wrote a message, the message replaces the generic text.
                    // The original exception and error code are kept as the inner exception and
                    // code.
                    throw new TedsDllSupportException(msg.ToString().TrimStart(new char[0]).TrimEnd(new char[]{' ', '\t', '\0'}), ex.ErrorCode, ex);
                }
                throw;
            }
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>The value of the property. Pressure types return e.g. "relative".</returns>
        public string GetProperty(eTedsProperties property)
        {
            double val, min, max;
            string unit;
            return GetProperty(property, out val, out min, out max, out unit);
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="val">The value.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>The value of the property. Pressure types return e.g. "relative".</returns>
        public string GetProperty(eTedsProperties property, out double val, out double min, out double max, out string unit)
        {
            // All outputs get defaults first, so when a missing property returns null, the caller
            // still sees 0 values and an empty unit.
            int resultlen = 0;
            val = 0;
            min = 0;
            max = 0;
            unit = string.Empty;
            StringBuilder res = new StringBuilder(new string('\0', 255));
            StringBuilder comment = new StringBuilder(new string('\0', 255));
            try
            {
                // The native call also fills a comment buffer. The unit is taken from that
                // comment, not from the value.
                HandleTedsDllError(NativeMethods.TEDS_GetProperty("%" + property.ToString("G"), ref resultlen, res, res.Length - 1, ref val, ref min, ref max, comment, comment.Length - 1));
                string strComment = comment.ToString().TrimStart(new char[0]).TrimEnd(new char[] { ' ', '\t', '\0' });
                // extract physical unit
                int ndx = strComment.IndexOf("Unit = ");
                if(ndx >= 0)
                {
                    // Only the text after "Unit = " is kept. Example: "Unit = km/hr, x" first
                    // gives "km/hr, x".
                    unit = strComment.Substring(ndx + "Unit = ".Length).Trim();
                }
                if(unit.Contains(","))
                {
                    // The text is cut at the first comma. The same example gives "km/hr".
                    unit = unit.Substring(0, unit.IndexOf(","));
                }
                if(unit.EndsWith("/hr")) 
                {
                    // Dropping the last character turns "/hr" into "/h", so the example ends as
                    // "km/h".
                    unit = unit.Remove(unit.Length - 1);
                }
            }
            catch(TedsDllSupportException ex)
            {
                // error -44 may happen: property not available
                if(ex.ErrorCode == (int)NativeMethods.eErrorCodes.TEDS_E_OVERRANGE)
                {
                    // Code -44 means the property is not present in this data set. Callers get
                    // null instead of an exception.
                    return null;
                }
                throw;
            }
            // The value text is trimmed, so pressure types read back as words such as "relative".
            return res.ToString().Trim();
        }

        /// <summary>
        /// Gets the TEDS data set.
        /// </summary>
        /// <returns></returns>
        public byte[] GetTeds()
        {
            // The 512-byte buffer leaves room for the native library to return more than 248
            // bytes. The return value is the number of bytes written.
            byte[] BinData = new byte[512];
            int ret = HandleTedsDllError(NativeMethods.TEDS_GetBinData(BinData, BinData.Length));
            if(ret < BinData.Length)
            {
                // The buffer is shrunk to the reported length, so a 100-byte result gives a
                // 100-byte array.
                Array.Resize(ref BinData, ret);
            }

            // size check!
            if(BinData.Length > 248)
            {
                // The scan runs backwards from the end, so the first non-zero byte found is the
                // last one used. Example: a non-zero byte at index 259 reports 260 > 248.
                for(int j = BinData.Length - 1; j >= 248; j--)
                {
                    if(BinData[j] != 0)
                    {
                        string msg = string.Format("Possible data loss creating binary TEDS: too much data ({0} > 248)", j + 1);
                        Trace.TraceWarning(msg);
                        MessageBox.Show(msg,
                            "Get binary TEDS",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // One warning per call is enough, so the scan stops at the first non-zero
                        // byte it finds.
                        break;
                    }
                }
                // The result is always cut to 248 bytes. Only trailing zero bytes are lost without
                // a warning.
                Array.Resize(ref BinData, 248);
            }

            return BinData;
        }

        /// <summary>
        /// Loads the TEDS from file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void LoadTedsFromFile(string fileName)
        {
            // The file is checked here so that a missing file gives a readable message instead of
            // a native error code.
            if (!File.Exists(fileName))
            { 
                throw new TedsDllSupportException(string.Format("The file does not exist! ({0})", fileName));
            }
            
            // load TEDS
            HandleTedsDllError(NativeMethods.TEDS_LoadBinData(fileName));
            // The units are read again because they belong to the newly loaded data set.
            GetUnits();
        }

        /// <summary>
        /// Loads the TEDS from byte array.
        /// </summary>
        /// <param name="binTeds">The bin teds.</param>
        public void LoadTeds(byte[] binTeds)
        {
            if(binTeds == null || binTeds.Length == 0)
            {
                throw new TedsDllSupportException("binTeds must not be null or empty.");
            }
            string tid = string.Empty;  //transducer id for eeprom 
            // An empty TID loads the bytes as they are, with no TID placed in front.
            HandleTedsDllError(NativeMethods.TEDS_SetBinData(tid, binTeds, binTeds.Length, string.Empty, string.Empty));
            // initialize units
            GetUnits();
        }

        /// <summary>
        /// Saves the TEDS to binary file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void SaveBinData(string fileName)
        {
            // overwritten?
            if (File.Exists(fileName))
            {
                // Any existing file is deleted before saving. If the save then fails, the old file
                // is gone.
                File.Delete(fileName);
            }
            HandleTedsDllError(NativeMethods.TEDS_SaveBinData(fileName));
        }

        #endregion
        #endregion
        #region other methods
        #region physical units

        public string GetUnitFromId(int unitId)
        {
            // The buffer holds 20 characters, and 19 are passed as usable, so longer unit names
            // are limited by the native call.
            StringBuilder unitName = new StringBuilder(new string('\0', 20));
            HandleTedsDllError(NativeMethods.get_PhysicalUnitFromID((uint)unitId, unitName, unitName.Length - 1));
            return unitName.ToString().TrimStart(new char[0]).TrimEnd(new char[] { '\0', '\t', ' ' });
        }

        public void GetElectricalUnitFactor(int toUnitId, out double factor, out double offset)
        {
            string toUnit = GetUnitFromId(toUnitId);
            // This converts from the unit read by GetUnits. It may be null if no data set with
            // units has been loaded.
            GetFactorBetweenUnits(this.m_ElectricalUnit, toUnit, out factor, out offset);

        }

        public void GetPhysicalUnitFactor(int toUnitId, out double factor, out double offset)
        {
            string toUnit = GetUnitFromId(toUnitId);
            GetFactorBetweenUnits(this.m_PhysicalUnit, toUnit, out factor, out offset);
        }

        public void GetFactorBetweenUnits(int fromUnitId, int toUnitId, out double factor, out double offset) 
        {
            string fromUnit = GetUnitFromId(fromUnitId);
            string toUnit = GetUnitFromId(toUnitId);
            GetFactorBetweenUnits(fromUnit, toUnit, out factor, out offset);
        }

        public int[] GetCompatibleUnitIds(int unitId)
        {
            string sUnit = GetUnitFromId(unitId);
            string[] compatibleUnits = new string[0];
            // The native call takes the array as an object passed by reference, and may replace it
            // with its own result.
            object listOfConformableUnits = compatibleUnits;
            HandleTedsDllError(NativeMethods.get_ListOfConformableUnits(sUnit, ref listOfConformableUnits));

            // all units in format "unitID:factor"
            compatibleUnits = listOfConformableUnits as string[];
            List<int> lstIDs = new List<int>();
            // Each entry has the form "unitID:factor". Entries whose ID part is not an integer are
            // skipped, and their factors are dropped.
            foreach(string idPair in compatibleUnits)
            {
                // split unitID and factor:
                if(int.TryParse(idPair.Split(':')[0], out unitId))
                {
                    // only keep IDs:
                    lstIDs.Add(unitId); 
                }
            }
            return lstIDs.ToArray();
        }

        #endregion
        #endregion
        #region enums

        public enum eManufacturerIDs : int
        {
            Unknown = 0,
            SELDAVIK = 31
        }

        public enum eModelIDs : int
        {
            NoTypeGiven = 0
        }

	    /// <summary>
	    /// BridgeType values
	    /// TEDS template 25
	    /// </summary>
	    public enum eBridgeType : int
	    {
		    Quarter,
		    Half,
		    Full
	    }

	    /// <summary>
	    /// ThermType values
	    /// </summary>
	    public enum eThermocoupleType
	    {
		    B,
		    E,
		    J,
		    K,
		    N,
		    R,
		    S,
		    T
	    }

        /// <summary>
        /// SELDAVIK pressure type values in MDEF.
        /// </summary>
        public enum ePressureType
        {
            absolute,
            relative
        }

        internal static class IFP
        {
            /// <summary>
            /// Both cultures ignore user overrides, so the separators stay fixed on any machine:
            /// "." for Point and "," for Comma.
            /// </summary>
            public static NumberFormatInfo Point = new CultureInfo("en-US", false).NumberFormat; // en-US
            public static NumberFormatInfo Comma = new CultureInfo("de-DE", false).NumberFormat; // de-DE
        }

        public enum eTemplateIDs : int
        {
            SELDAVIK_Signal_Conditioning = 2,
            SELDAVIK_Unit_Conversion = 3,
            SELDAVIK_ChannelName = 7,
            SELDAVIK_Frequency_Pulse_Sensor = 10,
            SELDAVIK_Inductive_Displacement_Transducer = 11,
            SELDAVIK_Output_Unit = 12,
            SELDAVIK_User_Def_ID = 13,
            Accelerometer_and_Force_Transducer = 25,
            Charge_Amplifier = 26,
            High_Level_Voltage_Output_Sensor = 30,
            Current_Loop_Output_Sensor = 31,
            Resistance_Sensor = 32,
            Bridge_Sensor = 33,
            LVDT = 34,
            Strain_Gage = 35,
            Thermocouple = 36,
            Resistive_Temperature_Detector = 37,
            Thermistor = 38,
            Potentiometric_Voltage_Divider = 39,
            Calibration_Table = 40,
            Calibration_Curve = 41,
        }

        /// <summary>
        /// Handle TEDS_DLL enums as enumerated instead of a big list of int constants.
        /// </summary>
        public enum eTedsProperties : int
        {
            ACDCCoupling,
            Appended_TEDS,
            Appended_TEDS_location,
            ASCIITEDS,
            Attached_MfgrID,
            Attached_ModelNum,
            Attached_SerialNum,
            Attached_VersionLetter,
            Attached_VersionNum,
            BridgeTopology,
            BridgeType,
            CableLen,
            CalCurve_Coef,
            CalCurve_Domain,
            CalCurve_PieceStart,
            CalCurve_Power,
            CalDate,
            CalInitials,
            CalPeriod,
            CalPoint_DomainValue,
            CalPoint_RangeValue,
            CalTable_Domain,
            Ccable,
            Ccic,
            Cin,
            CJSource,
            Cmic,
            Direction,
            DiscSigAmpl,
            DiscSigType,
            ElecSigType,
            ExciteAmplMax,
            ExciteAmplMin,
            ExciteAmplNom,
            ExciteCurrentDraw,
            ExciteFreqMax,
            ExciteFreqMin,
            ExciteFreqNom,
            ExciteType,
            Gain,
            GaugeFactor,
            GaugeOffset,
            LoopSupplyMax,
            LoopSupplyMin,
            MapMeth,
            MaxElecVal,
            MaxPhysVal,
            MDEF,
            MeasID,
            MinElecVal,
            MinPhysVal,
            Passive,
            PhaseCorrection,
            PoissonCoef,
            Prepolarized,
            PulseMeasType,
            Reffreq,
            RefTemp,
            RespTime,
            Rin,
            RTDCoef_A,
            RTDCoef_B,
            RTDCoef_C,
            RTDCoef_R0,
            SelfHeating,
            Sens,
            SensorImped,
            Sign,
            SteinhartA,
            SteinhartB,
            SteinhartC,
            TCType,
            TempCoef,
            TF_HP_S,
            TF_KPq,
            TF_KPr,
            TF_KZq,
            TF_KZr,
            TF_SL,
            TF_SP,
            TF_SPm,
            TF_SZ,
            TF_SZm,
            TF_Table_Ampl,
            TF_Table_Freq,
            user,
            XML,
            // SELDAVIK TEDS template 2
            MDEF_DiscSigConfig,
            MDEF_FilterCharacteristicsLP,
            MDEF_FilterFrequencyLP,
            MDEF_FilterFrequencyHP,

            // SELDAVIK TEDS template 3
            MDEF_CDVValue,
            MDEF_TaraValue,
            MDEF_ConversionUnit,
            MDEF_UnitconversionFactor,

            // SELDAVIK TEDS template 7
            MDEF_Ucc,

            // SELDAVIK TEDS template 12
            MDEF_OutputUnit,

            MDEF_MaxPressure,
            MDEF_PressureType,

            // SELDAVIK TEDS template 13
            MDEF_UserID,
        }
        #endregion
    }
}
