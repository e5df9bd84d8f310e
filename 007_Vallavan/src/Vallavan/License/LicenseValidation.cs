/*
 * Loads a license code into a CryptoLicense set up with the fixed validation key, reads its
 * LicenseFacts, and disposes the license even when reading throws. Null or empty codes are never
 * assigned.
 */
using LogicNP.CryptoLicensing;

namespace Vallavan.License;

/// <summary>
/// Validates license codes against the fixed Prism public key.
/// </summary>
internal static class LicenseValidation
{
    internal const string ValidationKey =
        "AMAAMACoNyllRSvLduB5CWJbOPJNoZcLxu959XJU5DAygButK2EdVTjG4iioJD1k9VvyaeMDAAEAAQ==";

    internal static LicenseFacts factsOfCode(string licenseCode)
    {
        var license = new CryptoLicense();
        try
        {
            license.ValidationKey = ValidationKey;
            if (!string.IsNullOrEmpty(licenseCode))
                license.LicenseCode = licenseCode;
            return LicenseExtensions.Facts(license);
        }
        finally
        {
            license.Dispose();
        }
    }
}
