/*
 * Loads an embedded XSLT stylesheet as text from the executing assembly's resources.
 */
namespace Xslt
{
   using System;
   using System.Linq;
   using System.Reflection;
   using System.IO;

   internal static class Read
   {
      /// <summary>
      /// Export Calibration data as XML for import into XPDF
      /// </summary>
      /// <returns>Stylesheet</returns>
      public static string CalDataToXpdf()
      {
         Assembly assembly = Assembly.GetExecutingAssembly();

         // Matching by suffix, ignoring case, lets the lookup work whatever prefix the resource
         // name has; the first match wins and no match makes the method return null.
         string name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".CalDataToXPDF.xslt", StringComparison.OrdinalIgnoreCase));

         if (!string.IsNullOrEmpty(name))
         {
            using (Stream s = assembly.GetManifestResourceStream(name))
            {
               using (StreamReader reader = new StreamReader(s))
               {
                  return reader.ReadToEnd();
               }
            }
         }
         return null;
      }
   }
}
