/*
 * Resolves a component license through the .NET LicenseProvider mechanism and leaves key lookup,
 * validation and license construction to a subclass. GetLicense picks where the key comes from by
 * usage mode, then runs three checks in a fixed order: a key must exist, the subclass must accept
 * it, and the subclass must build a non-null license. Each failing check throws a LicenseException
 * when the caller allows exceptions and returns null otherwise.
 */
namespace Licensing
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.IO;

    internal abstract class LicenseProviderBase<TLicense>
        :LicenseProvider
        where TLicense : License
    {
        #region Overriden LicenseProvider methods
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // A null context yields null even when allowExceptions is true, so callers cannot rely
            // on an exception for this case.
            if (context == null)
            {
                return null;
            }

            string licenseKey = null;

            switch (context.UsageMode)
            {
                case LicenseUsageMode.Runtime:
                    // At runtime only a key already saved in the context is used; no file or path
                    // lookup happens in this branch.
                    licenseKey = context.GetSavedLicenseKey(type, null);
                    break;

                case LicenseUsageMode.Designtime:
                    string binPath = null;
                    // try to get the type resolution service from design mode (the dot net container is supposed to supply one)
                    ITypeResolutionService typeResolutionService = context.GetService(typeof(System.ComponentModel.Design.ITypeResolutionService)) as ITypeResolutionService;
                    if (typeResolutionService != null)
                    {
                        binPath = typeResolutionService.GetPathOfAssembly(type.Assembly.GetName());
                    }
                    if (string.IsNullOrEmpty(binPath))
                    {
                        // Without a resolution service, or when it gives no path, the loaded
                        // module's own file path is used instead.
                        binPath = type.Module.FullyQualifiedName;
                    }
                    binPath = Path.GetDirectoryName(binPath);
                    licenseKey = GetDesignTimeLicenseKey(type, binPath);
                    // The key, null included, is stored in the context so that a later
                    // GetSavedLicenseKey call for this type can return it.
                    context.SetSavedLicenseKey(type, licenseKey);
                    break;
            }

            if (licenseKey == null)
            {
                if (allowExceptions)
                {
                    throw new LicenseException(type, instance, "No appropriate license key was located.");
                }
                else
                {
                    return null;
                }
            }
            if (!IsLicenseKeyValid(type, licenseKey))
            {
                if (allowExceptions)
                {
                    throw new LicenseException(type, instance, "License key is not valid.");
                }
                else
                {
                    return null;
                }
            }

            TLicense license = CreateLicense(type, licenseKey);
            if (license == null)
            {
                if (allowExceptions)
                {
                    throw new LicenseException(type, instance, "License could not be created.");
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return license;
            }
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// modulePath is a directory, not a file: GetLicense strips the file name before calling.
        /// </summary>
        protected abstract string GetDesignTimeLicenseKey(Type type, string modulePath);
        protected abstract bool IsLicenseKeyValid(Type type, string licenseKey);
        protected abstract TLicense CreateLicense(Type type, string licenseKey);
        #endregion
    }
}
