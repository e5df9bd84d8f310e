using System;
using System.IO;
using LogicNP.CryptoLicensing;
using Serilog;

namespace Vallavan.License
{
    /// <summary>
    /// The licence file at LicenseFilePath holds the licence key as text. Loading always validates
    /// the stored key again; nothing else in the file is trusted.
    /// </summary>
    public sealed partial class LicenseManager
    {
        /// <summary>Fires after a licence key has been stored or removed by Save.</summary>
        public event EventHandler Activated;

        public string LicenseFilePath => licenseFile;

        /// <summary>
        /// Validates the stored key (none when there is no licence file), makes the result the
        /// current status and tells the LicenseStatusChanged listeners.
        /// </summary>
        public PrismLicenseStatus Load()
        {
            PrismLicenseStatus status;
            using (var license = new CryptoLicense(ValidationKey))
            {
                string licenseCode = ReadLicenseCode();
                if (!string.IsNullOrEmpty(licenseCode))
                    license.LicenseCode = licenseCode;
                status = PrismLicenseStatus.OfCryptoLicense(license);
            }
            currentLicenseStatus = status;
            licenseStatusChangedEvent.Trigger(null);
            return status;
        }

        /// <summary>Stores the key in the licence file; an empty key removes the file.</summary>
        public void Save(string licenseCode)
        {
            string code = (licenseCode ?? "").Trim();
            if (code.Length == 0)
            {
                if (File.Exists(licenseFile))
                    File.Delete(licenseFile);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(licenseFile)));
                File.WriteAllText(licenseFile, code, licenseFileEncoding);
            }
            Activated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The stored key, or "" when there is no readable licence file.</summary>
        internal string ReadLicenseCode()
        {
            if (!LicenseExists())
                return "";
            try
            {
                return File.ReadAllText(licenseFile, licenseFileEncoding).Trim();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Serilog.Log.Warning(e, "Could not read the license file {LicenseFile}", licenseFile);
                return "";
            }
        }
    }
}
