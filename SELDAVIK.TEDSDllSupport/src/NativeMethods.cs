using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SELDAVIK.TEDSDllSupport
{
    /// <summary>
    /// Declarations of SELDAVIK's native TEDS-DLL, as TedsDll calls them.
    /// All functions return an error code: negative values are errors, zero and positive values
    /// are results (a template index, a byte count).
    /// </summary>
    internal static class NativeMethods
    {
        private const string DllName = "SELDAVIKTedsDll.dll";

        /// <summary>
        /// Access rights given to TEDS_Init.
        /// </summary>
        public enum eAccessRights : int
        {
            Admin = 1
        }

        /// <summary>
        /// Error codes of the TEDS-DLL.
        /// </summary>
        public enum eErrorCodes : int
        {
            /// <summary>
            /// Fetched value out of range, also: template or property not available.
            /// </summary>
            TEDS_E_OVERRANGE = -44
        }

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int TEDS_Init(string xmlStoragePath, eAccessRights accessRights);

        [DllImport(DllName)]
        public static extern int TEDS_Reset();

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int TEDS_SetBinData(string tid, byte[] binData, int binDataLen, string reserved1, string reserved2);

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int TEDS_SetBasicInfo(string manufacturerID, string modelID, string serialNumber, string versionLetter, string versionNumber);

        [DllImport(DllName)]
        public static extern int TEDS_GetTemplateID(TedsDll.eManufacturerIDs manufacturerID, TedsDll.eTemplateIDs templateID);

        [DllImport(DllName)]
        public static extern int TEDS_AddTemplate(int mode, TedsDll.eManufacturerIDs manufacturerID, TedsDll.eTemplateIDs templateID);

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int TEDS_SetParameter(int property, string value);

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int TEDS_SetProperty(string property, string value, StringBuilder message, int messageLen);

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int TEDS_GetProperty(string property, ref int resultLen, StringBuilder result, int resultBufLen,
            ref double value, ref double min, ref double max, StringBuilder comment, int commentLen);

        [DllImport(DllName)]
        public static extern int TEDS_GetBinData([Out] byte[] binData, int binDataLen);

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int TEDS_LoadBinData(string fileName);

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int TEDS_SaveBinData(string fileName);

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int get_Factor(string fromUnit, string toUnit, ref double factor, ref double offset);

        [DllImport(DllName, CharSet = CharSet.Ansi)]
        public static extern int get_PhysicalUnitFromID(uint unitID, StringBuilder unitName, int unitNameLen);

        [DllImport(DllName, CharSet = CharSet.Ansi, EntryPoint = "get_ListOfConformableUnits")]
        private static extern int get_ListOfConformableUnitsText(string unit, StringBuilder list, int listLen);

        /// <summary>
        /// Gets the units conformable to the given one as a string array of "unitID:factor" entries.
        /// A string array in a VARIANT does not cross the native boundary under Mono, so the native
        /// function hands a ';' separated list and the array is built here.
        /// </summary>
        public static int get_ListOfConformableUnits(string unit, ref object listOfConformableUnits)
        {
            StringBuilder list = new StringBuilder(4096);
            int err = get_ListOfConformableUnitsText(unit, list, list.Capacity - 1);
            if(err >= 0)
            {
                listOfConformableUnits = list.ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            return err;
        }
    }
}
