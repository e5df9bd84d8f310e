using System.Collections.Generic;

namespace Vallavan.License
{
    /// <summary>
    /// The licence operations of the desktop windows (activation, feedback, trial request).
    /// <see cref="LicenseManager"/> implements it over the licence file.
    /// </summary>
    public interface ILicenseService
    {
        /// <summary>The status in force, as last made current by loading.</summary>
        PrismLicenseStatus LicenseStatus { get; }

        /// <summary>The profile of the status in force (Community unless a valid licence is loaded).</summary>
        PrismApplicationProfile ActiveProfile { get; }

        /// <summary>Validates a key without storing it.</summary>
        PrismLicenseStatus CheckLicense(string licenseCode);

        /// <summary>Stores a key in the licence file; the key it replaces is kept as a previous key when it was valid.</summary>
        void SaveLicense(string licenseCode);

        /// <summary>Validates the stored key again, without making the result current.</summary>
        PrismLicenseStatus LoadLicense();

        /// <summary>Removes the stored key; it is kept as a previous key when it was valid.</summary>
        void RemoveLicense();

        /// <summary>Loads the stored key, makes its status current and tells the listeners.</summary>
        void UpdateLicenseStatus();

        /// <summary>Earlier keys that may be restored, newest first; each is validated again before use.</summary>
        IEnumerable<string> PreviousLicenseCodes { get; }

        string GetLocalMachineCode();
    }
}
