// Stand-in for the outside library LogicNP.CryptoLicensing, which NuGet does not serve here: only the members this program calls.
// A LICENCE STAND-IN THAT REFUSES EVERY KEY, ALWAYS. It holds no verification code and no key material: whatever
// validation key, licence code, file, setting or date is given, Status stays InvalidSignature, no feature is present,
// no evaluation, expiry date, usage days or user data are reported. The program therefore runs unlicensed.
using System;
using System.Security.Cryptography;
using System.Text;

namespace LogicNP.CryptoLicensing {

  /// <summary>Verdict on a licence code.</summary>
  public enum LicenseStatus {
    Valid = 0,
    InvalidSignature = 4,
    MachineCodeInvalid = 8,
    Expired = 16,
    UsageDaysExceeded = 32,
    UniqueUsageDaysExceeded = 64,
    ExecutionsExceeded = 1024,
    CumulativeRunTimeExceeded = 2048,
    RunTimeExceeded = 4096,
    EvaluationExpired = 512,
  }

  /// <summary>A licence code checked against a validation key. This stand-in refuses every code.</summary>
  public class CryptoLicense : IDisposable {
    public CryptoLicense() { }

    public CryptoLicense(string validationKey) {
      ValidationKey = validationKey;
    }

    /// <summary>Kept as given; it is never used to accept anything.</summary>
    public string ValidationKey { get; set; }

    /// <summary>Kept as given, so callers can tell "no code" from "a refused code".</summary>
    public string LicenseCode { get; set; }

    /// <summary>Always InvalidSignature: no code validates.</summary>
    public LicenseStatus Status => LicenseStatus.InvalidSignature;

    public bool IsEvaluationLicense() => false;

    public bool HasDateExpires => false;

    public DateTime DateExpires => DateTime.MinValue;

    public int RemainingUsageDays => 0;

    /// <summary>A refused licence carries no user data.</summary>
    public string UserData => "";

    /// <summary>A refused licence grants no feature.</summary>
    public bool IsFeaturePresentEx(int featureNumber) => false;

    /// <summary>An identifier of this machine (hash of its name, OS and processor count), shown to the user.</summary>
    public string GetLocalMachineCodeAsString() {
      string facts = string.Join("|", Environment.MachineName,
        System.Runtime.InteropServices.RuntimeInformation.OSDescription,
        System.Runtime.InteropServices.RuntimeInformation.OSArchitecture,
        Environment.ProcessorCount);
      byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(facts));
      return Convert.ToBase64String(hash, 0, 12);
    }

    public void Dispose() {
      LicenseCode = null;
      ValidationKey = null;
    }
  }
}
