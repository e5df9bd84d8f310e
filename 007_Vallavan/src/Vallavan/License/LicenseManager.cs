/*
 * Answers feature queries from the active profile of the current license status, loading license
 * state first if that has not happened yet.
 */
using System;
using System.Linq;

namespace Vallavan.License
{
    public partial class LicenseManager
    {
        public bool IsEnabled(PrismFeature feature)
        {
            // Reads the shared licenseManager rather than this, so every instance answers from the
            // singleton's status.
            if (initialized.TrySet()) licenseManager.Load();
            PrismApplicationProfile profile = licenseManager.currentLicenseStatus.ActiveApplicationProfile;
            return profile.features.Contains(feature);
        }

        public void Assert(PrismFeature feature)
        {
            if (initialized.TrySet()) licenseManager.Load();
            licenseManager.currentLicenseStatus.ActiveApplicationProfile.Assert(feature);  // Will throw an exception if feature is not enabled.
        }

        public bool HasDeveloperFeatures
        {
            get => currentLicenseStatus.ActiveApplicationProfile.HasDeveloperFeatures;
        }
    }
}
