/*
 * Implements the licence service over the licence file: keys are checked with CryptoLicense under
 * the validation key, stored or removed through Save, and made current through Load. Before a save
 * or removal, KeepPrevious copies the stored key to a .previous file as PreviousLicense.toKeep
 * decides. UpdateLicenseStatus copies a key that loads valid to a .lastvalid file.
 * PreviousLicenseCodes hands both side files to PreviousLicense.candidates for restoring.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LogicNP.CryptoLicensing;
using Microsoft.FSharp.Core;

namespace Vallavan.License
{
    public sealed partial class LicenseManager : ILicenseService
    {
        /// <summary>The key that a save or removal replaced, while it was valid.</summary>
        internal string previousLicenseFile => licenseFile + ".previous";

        /// <summary>The last stored key that loaded as a valid, unexpired licence.</summary>
        internal string lastValidLicenseFile => licenseFile + ".lastvalid";

        public PrismLicenseStatus LicenseStatus => currentLicenseStatus;

        public PrismApplicationProfile ActiveProfile => currentLicenseStatus.ActiveApplicationProfile;

        public PrismLicenseStatus CheckLicense(string licenseCode)
        {
            // Disposed on leaving the method, after OfCryptoLicense has read it.
            using var license = new CryptoLicense(ValidationKey);
            // A null or blank key is not assigned, so the status is that of a licence with no
            // code.
            string code = (licenseCode ?? "").Trim();
            if (code.Length != 0)
                license.LicenseCode = code;
            return PrismLicenseStatus.OfCryptoLicense(license);
        }

        public void SaveLicense(string licenseCode)
        {
            // Must run before Save, since it reads the key that Save then overwrites or deletes.
            KeepPrevious(licenseCode ?? "");
            Save(licenseCode);
        }

        public PrismLicenseStatus LoadLicense() => CheckLicense(ReadLicenseCode());

        public void RemoveLicense()
        {
            KeepPrevious("");
            // An empty key makes Save delete the licence file.
            Save("");
        }

        public void UpdateLicenseStatus()
        {
            PrismLicenseStatus status = Load();
            // Only a valid, unexpired load refreshes the .lastvalid copy.
            if (IsValidLicense(status))
                WriteKeyFile(lastValidLicenseFile, ReadLicenseCode());
        }

        public IEnumerable<string> PreviousLicenseCodes =>
            PreviousLicense.candidates(ReadKeyFile(previousLicenseFile), ReadKeyFile(lastValidLicenseFile));

        /// <summary>
        /// Any status other than Licensed counts as invalid.
        /// </summary>
        private static bool IsValidLicense(PrismLicenseStatus status) =>
            status is PrismLicenseStatus.Licensed l && l.Item.IsValid && !l.Item.IsExpired;

        /// <summary>Keeps the stored key as the previous one when it is valid and differs from the new key.</summary>
        private void KeepPrevious(string newCode)
        {
            string current = ReadLicenseCode();
            FSharpOption<string> keep = PreviousLicense.toKeep(current, IsValidLicense(CheckLicense(current)), newCode);
            if (keep != null)
                WriteKeyFile(previousLicenseFile, keep.Value);
        }

        private void WriteKeyFile(string path, string code)
        {
            // An empty code leaves an existing side file as it is.
            if (string.IsNullOrEmpty(code))
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, code, licenseFileEncoding);
        }

        private FSharpOption<string> ReadKeyFile(string path)
        {
            try
            {
                return File.Exists(path) ? FSharpOption<string>.Some(File.ReadAllText(path, licenseFileEncoding)) : null;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // Read failures are logged and treated like a missing file.
                Serilog.Log.Warning(e, "Could not read the license file {LicenseFile}", path);
                return null;
            }
        }
    }
}
