using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LogicNP.CryptoLicensing;
using Vallavan.Basis;
using Vallavan.License.Internal;

namespace Vallavan.License
{
    /// <summary>
    /// The hash under which a licence key is logged and reported: SHA-256 of the key's UTF-8
    /// bytes, as upper-case hex. The key itself is never logged.
    /// </summary>
    internal static class LicenseHash
    {
        internal static string compute(string licenseCode) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(licenseCode ?? "")));
    }

    /// <summary>
    /// The named values in a licence's user data, written as name=value entries separated by '#'
    /// or line breaks.
    /// </summary>
    public sealed partial class UserData
    {
        public UserData(CryptoLicense license)
        {
            this.license = license;
        }

        /// <summary>The value stored under the name, or "" when the licence has none.</summary>
        public string lookup(string name) => LicenseFunctions.LookupUserData(license.UserData, name);
    }

    public static partial class LicenseExtensions
    {
        public sealed partial class UserData
        {
            public UserData(CryptoLicense license)
            {
                this.license = license;
            }

            public string lookup(string name) => LicenseFunctions.LookupUserData(license.UserData, name);
        }

        /// <summary>
        /// The facts the C/AL pipeline (LicenseDomainLogic.evaluate) decides on, read once from the
        /// licence.
        /// </summary>
        public static LicenseFacts Facts(CryptoLicense license)
        {
            var userData = new UserData(license);
            return new LicenseFacts(
                validationStatus(license.Status),
                calProductEdition(license),
                license.IsEvaluationLicense(),
                license.RemainingUsageDays,
                license.HasDateExpires,
                license.DateExpires,
                license.LicenseCode,
                userData.lookup("LicensedToUser"),
                userData.lookup("LicensedToCompany"),
                userData.lookup("UserEmailAddress"),
                userTypeOfLicense(license));
        }

        /// <summary>
        /// Features 1, 2 and 3 are the C/AL product's trial, standard and developer editions (4 to 6
        /// are the AL product's, read by ProductEdition.OfLicense).
        /// </summary>
        internal static ProductEdition calProductEdition(CryptoLicense license)
        {
            if (license.IsFeaturePresentEx(1)) return ProductEdition.NewPrismForCAL(Edition.StandardEditionTrial);
            if (license.IsFeaturePresentEx(2)) return ProductEdition.NewPrismForCAL(Edition.StandardEdition);
            if (license.IsFeaturePresentEx(3)) return ProductEdition.NewPrismForCAL(Edition.DeveloperEdition);
            return ProductEdition.OfLicense(license);
        }
    }
}

namespace Vallavan.License.Internal
{
    internal static class LicenseFunctions
    {
        internal static string LicenseHash(string licenseCode) => Vallavan.License.LicenseHash.compute(licenseCode);

        internal static string LookupUserData(string userData, string name)
        {
            if (string.IsNullOrEmpty(userData)) return "";
            foreach (string entry in userData.Split(new[] { '#', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = entry.IndexOf('=');
                if (eq > 0 && string.Equals(entry.Substring(0, eq).Trim(), name, StringComparison.OrdinalIgnoreCase))
                    return entry.Substring(eq + 1).Trim();
            }
            return "";
        }
    }

    /// <summary>Where the application keeps its files.</summary>
    internal static class ApplicationData
    {
        internal static class special_application_file_location
        {
            /// <summary>Licence files live in the local data folder (PrismEnv.LocalDataPath).</summary>
            internal static class licenses
            {
                internal static string licenseFile(string fileName) => Path.Combine(PrismEnv.LocalDataPath, fileName);
            }
        }
    }
}
