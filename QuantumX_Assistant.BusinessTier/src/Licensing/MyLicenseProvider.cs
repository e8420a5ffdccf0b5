/*
 * Supplies the key handling for LicenseProviderBase: at design time it reads the key from a .lic
 * file beside the assembly, and it decides which keys pass and which count as evaluation licenses.
 */
namespace Licensing
{
    using System.ComponentModel.Design;
    using System.IO;

    class MyLicenseProvider
        : LicenseProviderBase<MyLicense>
    {
        #region private
        protected override string GetDesignTimeLicenseKey(System.Type type, string modulePath)
        {
            // The file is named after the full type name, e.g. type My.Widget in folder bin gives
            // bin/My.Widget.lic; only its first line is taken as the key.
            string licfile = Path.Combine(modulePath, type.FullName + ".lic");
            if (File.Exists(licfile))
            {
                using (Stream s = new FileStream(licfile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (StreamReader reader = new StreamReader(s))
                    {
                        string ret = reader.ReadLine();
                        reader.Close();
                        return ret;
                    }
                }
            }
            return null;
		}

[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Pending>")]
		protected override bool IsLicenseKeyValid(System.Type type, string licenseKey)
        {
            // Valid keys are the exact string "Evaluation" or any key whose text after the first
            // four characters begins with "<full type name> is a licensed component.", e.g.
            // "XXXXMy.Widget is a licensed component." for My.Widget.
            return !string.IsNullOrEmpty(licenseKey) && ((licenseKey.Length >= 4 && licenseKey.Substring(4).StartsWith(string.Format("{0} is a licensed component.", type.FullName))) || licenseKey.Equals("Evaluation")); 
        }

        protected override MyLicense CreateLicense(System.Type type, string licenseKey)
        {
            return new MyLicense(this, licenseKey, licenseKey.Equals("Evaluation"));
        }
        #endregion
    }
}
