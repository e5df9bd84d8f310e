/*
 * Reads values from a CryptoLicensing license object and turns them into this application's own
 * types. It derives the kind of license holder from the user data embedded in the license, and it
 * maps the library's validation status enum onto LicenseValidationStatus. UserData wraps the
 * license so fields can be looked up by name.
 */
using System;
using LogicNP.CryptoLicensing;

namespace Vallavan.License;

public static partial class LicenseExtensions
{
    [Serializable]
    public sealed partial class UserData
    {
        /// <summary>
        /// The license whose embedded user data the lookups read.
        /// </summary>
        internal CryptoLicense license;
    }

    internal static string trimOrEmpty(string txt)
    {
        // string.Equals with null is true only for a null input, so null becomes empty and
        // anything else is trimmed, e.g. "  Foo " gives "Foo".
        return string.Equals(txt, null) ? "" : txt.Trim();
    }

    /// Parse likewise the user data in the license
    public static LicenseUserType userTypeOfLicense(CryptoLicense license)
    {
        var userData = new UserData(license);
        string company = trimOrEmpty(userData.lookup("LicensedToCompany"));
        string user = trimOrEmpty(userData.lookup("LicensedToUser"));

        // Order matters: a missing company beats everything, and a company of MVP with no user
        // gives CompanyWide rather than MVP; the MVP match is exact and case-sensitive.
        if (string.IsNullOrEmpty(company))
            return LicenseUserType.NewUnknown("License has no LicensedToCompany");
        if (string.IsNullOrEmpty(user))
            return LicenseUserType.CompanyWide;
        if (string.Equals(company, "MVP"))
            return LicenseUserType.MVP;
        return LicenseUserType.NamedUser;
    }

    public static LicenseValidationStatus validationStatus(LicenseStatus status)
    {
        switch (status)
        {
            case LicenseStatus.Valid:
                return LicenseValidationStatus.Valid;
            case LicenseStatus.InvalidSignature:
                return LicenseValidationStatus.SignatureInvalid;
            case LicenseStatus.Expired:
                return LicenseValidationStatus.Expired;
            case LicenseStatus.UsageDaysExceeded:
                return LicenseValidationStatus.UsageDaysExceeded;
            case LicenseStatus.UniqueUsageDaysExceeded:
                return LicenseValidationStatus.UniqueUsageDaysExceeded;
            case LicenseStatus.ExecutionsExceeded:
                return LicenseValidationStatus.ExecutionsExceeded;
            case LicenseStatus.CumulativeRunTimeExceeded:
                return LicenseValidationStatus.CumulativeRunTimeExceeded;
            case LicenseStatus.RunTimeExceeded:
                return LicenseValidationStatus.RunTimeExceeded;
            case LicenseStatus.EvaluationExpired:
                return LicenseValidationStatus.EvaluationExpired;
            case LicenseStatus.MachineCodeInvalid:
                return LicenseValidationStatus.MachineCodeInvalid;
            default:
                // A status with no named counterpart keeps its numeric value inside Other, which
                // evaluateHelper2 reports as an invalid license.
                return LicenseValidationStatus.NewOther((int)status);
        }
    }
}
