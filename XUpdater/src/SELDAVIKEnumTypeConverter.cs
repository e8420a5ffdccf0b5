/*
 * Converts enum values to and from localized display text. Each member is looked up under the key
 * "<enum name>_<member name>" in the resources of the enum's assembly. ConvertTo first tries a
 * "Resources" set named after the type that declares the enum, then the assembly's first
 * "*.Properties.Resources" set, and falls back to EnumConverter when neither has the key.
 * ConvertFrom chooses one of the same two sets by probing the first member's key, then compares
 * the input with each member's localized text. Resource errors are swallowed, so missing
 * localization only means plain enum handling is used.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace SELDAVIK
{
    /// <summary>
    /// The type argument is handed to EnumConverter as the enum type; Enum.GetNames and Enum.Parse
    /// are later called on it, so it has to be an enum.
    /// </summary>
    public class SELDAVIKEnumTypeConverter<EnumType>: EnumConverter {

        public SELDAVIKEnumTypeConverter()
            : base(typeof(EnumType))
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string) && value is EnumType)
            {
                // try resource files from the enum's declaring type
                string resourceName = string.Format("{0}_{1}", typeof(EnumType).Name, value);
                string localizedResource = null;

                // first look into classes/structs in which the enum type is declared
                Assembly enumAssembly = typeof(EnumType).Assembly;
                List<string> manifestResourceNames = new List<string>(enumAssembly.GetManifestResourceNames());
                
                // Only nested enums have a declaring type; for clUpdateFile.eType the base name
                // would be "SELDAVIK.XUpdater.Data.Config.clUpdateFile.Resources".
                if (typeof(EnumType).DeclaringType != null)
                {
                    try {
                        string resourcesBaseName = typeof(EnumType).DeclaringType.FullName + ".Resources";
                        // check if resources exists (only possible when using Visual Studio Resource builder
                        if (manifestResourceNames.Contains(resourcesBaseName + ".resources"))
                        {
                            ResourceManager manager = new ResourceManager(resourcesBaseName, enumAssembly);
                            // GetString returns null when the key is absent, and control then
                            // moves on to the project-wide resources below.
                            localizedResource = manager.GetString(resourceName, culture);
                            if (localizedResource != null)
                            {
                                return localizedResource;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // ignore wrong references because localization is an optional feature.
                    }
                }

                // then in resource files for the whole solution, project or namespace
                try
                {
                    // Only the first manifest resource with this suffix is used.
                    int foundIndex = manifestResourceNames.FindIndex(s => s.EndsWith(".Properties.Resources.resources"));
                    if (foundIndex >= 0)
                    {
                        string resourcesBaseName = manifestResourceNames[foundIndex];
                        // ResourceManager expects the base name without the extension, so
                        // "X.Properties.Resources.resources" becomes "X.Properties.Resources".
                        resourcesBaseName = resourcesBaseName.Substring(0, resourcesBaseName.LastIndexOf("."));

                        ResourceManager manager = new ResourceManager(resourcesBaseName, enumAssembly);
                        localizedResource = manager.GetString(resourceName, culture);
                        if (localizedResource != null)
                        {
                            return localizedResource;
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore no ResX resource entry found
                }
            }

            // Reached for non-string targets, for values not of EnumType, or when no localized
            // text was found; EnumConverter then produces its usual member-name text.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string) {
                string[] names = Enum.GetNames(typeof(EnumType));

                ResourceManager rm = null;
                try {
                    // try to find ResX localization
                    string resourceBasename = typeof(EnumType).DeclaringType.FullName + ".Resources";
                    Assembly assembly = typeof(EnumType).Assembly;
                    rm = new ResourceManager(resourceBasename, assembly);
                    // test if resource for enum element is found
                    string testResourceName = string.Format("{0}_{1}", typeof(EnumType).Name, names[0]);
                    string test = rm.GetString(testResourceName, culture);
                    if (test == null)
                    {
                        // no ResX localization supplied
                        rm = GetPropertiesResources(typeof(EnumType).Assembly);
                    }

                }
                catch
                {
                    // no ResX-generated resources file
                    rm = GetPropertiesResources(typeof(EnumType).Assembly);
                }

                // try to find enum item
                foreach (string s in names)
                {
                    try
                    {
                        string resourceName = string.Format("{0}_{1}", typeof(EnumType).Name, s);
                        // The comparison is exact and case-sensitive against the text for the
                        // given culture; a null rm makes GetString throw, the catch ignores it,
                        // and no member matches.
                        if (((string)value).Equals(rm.GetString(resourceName, culture)))
                        {
                            return Enum.Parse(typeof(EnumType), s);
                        }
                    }
                    catch
                    {
                        // just ignore other GetString problems
                    }
                }
            }

            // Strings that match no localized text, and all non-string values, are passed to
            // EnumConverter, which can still parse plain member names.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// The "*.Properties.Resources" of the enum's assembly (as ConvertTo uses), or null.
        /// </summary>
        private static ResourceManager GetPropertiesResources(Assembly assembly)
        {
            string name = assembly.GetManifestResourceNames().FirstOrDefault(s => s.EndsWith(".Properties.Resources.resources"));
            // Cuts off the final ".resources" to get the base name, and returns null when the
            // assembly has no such resource.
            return name == null ? null : new ResourceManager(name.Substring(0, name.LastIndexOf(".")), assembly);
        }
    }
}
