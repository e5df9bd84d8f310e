/*
 * Holds the license singleton and turns a CryptoLicensing license into a status with three cases:
 * Unlicensed with a message, Community, or Licensed wrapping a PrismLicense.
 * LicenseManager.Instance loads license state on first access, and currentLicenseStatus starts as
 * Community. OfCryptoLicense merges the license's own expiry date with the evaluation usage-day
 * expiry, then runs an ordered chain of checks. Most refusals go through
 * LicenseUtilities.CreateFallbackStatus, which still yields a Licensed case, but one marked not
 * valid and carrying the Community profile and a reason. The status properties read that case, so
 * callers get the active profile, expiry and holder details without matching on subclasses.
 */
using System;
using System.IO;
using System.Text;
using LogicNP.CryptoLicensing;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.License.Internal;

namespace Vallavan.License
{
    public sealed partial class LicenseManager
    {
        /// <summary>
        /// Shared instance handed out by Instance; it is built eagerly, but loading waits for the
        /// first Instance access.
        /// </summary>
        internal static LicenseManager licenseManager = new LicenseManager();
        /// <summary>
        /// Guards the one-time Load call. Instance, IsEnabled and Assert all test it with TrySet
        /// before reading licenseManager.
        /// </summary>
        internal static AtomicBool initialized = new AtomicBool();

        /// <summary>
        /// Passed to the CryptoLicense that GetLocalMachineCode constructs.
        /// </summary>
        internal string ValidationKey = "YOUR_CRYPTOLICENSING_VALIDATION_KEY";

        /// <summary>Taken from the user's data folder at each use, so it follows a changed profile folder.</summary>
        internal string licenseFile => ApplicationData.special_application_file_location.licenses.licenseFile("Prism.xml");

        internal Encoding licenseFileEncoding = Encoding.UTF8;

        /// <summary>
        /// Starts as the shared Community case, so status queries made before any license is loaded
        /// report the Community profile.
        /// </summary>
        internal PrismLicenseStatus currentLicenseStatus = PrismLicenseStatus.Community;

        /// <summary>
        /// Builds a CryptoLicense only to read this machine's code as a string; the using
        /// declaration disposes it when the method returns.
        /// </summary>
        public string GetLocalMachineCode()
        {
            using var license = new CryptoLicense(ValidationKey);
            return license.GetLocalMachineCodeAsString();
        }

        /// <summary>
        /// Checks only that a file exists at licenseFile's current path; it does not read or
        /// validate the contents.
        /// </summary>
        internal bool LicenseExists()
        {
            return File.Exists(licenseFile);
        }

        /// <summary>An event firing when a new license status has been loaded.
        /// Typically fires at startup and when handling incoming license files.</summary>
        internal FSharpEvent<Unit> licenseStatusChangedEvent = new FSharpEvent<Unit>();
        /// <summary>
        /// Exposes the F# event to .NET subscribers by forwarding add and remove to its Publish
        /// side, so handlers attached here are the ones the F# event invokes.
        /// </summary>
        public event FSharpHandler<Unit> LicenseStatusChanged
        {
            add { licenseStatusChangedEvent.Publish.AddHandler(value); }
            remove { licenseStatusChangedEvent.Publish.RemoveHandler(value); }
        }

        /// <summary>A singleton instance. The first time this value is used, the license(s) are checked if this has not been done before.</summary>
        public static LicenseManager Instance
        {
            get
            {
                // Load runs only when TrySet succeeds on the shared flag, so repeated reads of
                // Instance do not reload; later reads return the same object in whatever state
                // Load left it.
                if (initialized.TrySet()) licenseManager.Load();
                return licenseManager;
            }
        }

        /// <summary>
        /// Read-only view of the current status; unlike Instance, reading it does not trigger
        /// loading.
        /// </summary>
        public PrismLicenseStatus CurrentLicenseStatus
        {
            get => currentLicenseStatus;
        }
    }

    /// <summary>
    /// Closed set of three cases: Unlicensed, CommunityCase and Licensed. The internal constructor
    /// keeps subclasses inside this assembly, and Community is one shared object.
    /// </summary>
    public abstract class PrismLicenseStatus
    {
        /// <summary>
        /// Aliases for the CryptoLicensing statuses that OfCryptoLicense tests.
        /// </summary>
        private const LicenseStatus ValidStatus = LicenseStatus.Valid;
        private const LicenseStatus InvalidSignatureStatus = LicenseStatus.InvalidSignature;
        private const LicenseStatus NotValidOnThisMachineStatus = LicenseStatus.MachineCodeInvalid;
        private const LicenseStatus ExpiredStatus = LicenseStatus.Expired;
        private const LicenseStatus UsageDaysExceededStatus = LicenseStatus.UsageDaysExceeded;
        private const LicenseStatus UniqueUsageDaysExceededStatus = LicenseStatus.UniqueUsageDaysExceeded;
        private const LicenseStatus EvaluationExpiredStatus = LicenseStatus.EvaluationExpired;
        private const LicenseStatus CumulativeRunTimeExceededStatus = LicenseStatus.CumulativeRunTimeExceeded;
        private const LicenseStatus ExecutionsExceededStatus = LicenseStatus.ExecutionsExceeded;
        private const LicenseStatus RunTimeExceededStatus = LicenseStatus.RunTimeExceeded;

        internal static readonly PrismLicenseStatus uniqueCommunity = new CommunityCase();

        internal PrismLicenseStatus()
        {
        }

        public static PrismLicenseStatus NewUnlicensed(string item) => new Unlicensed(item);

        public static PrismLicenseStatus Community => uniqueCommunity;

        public static PrismLicenseStatus NewLicensed(PrismLicense item) => new Licensed(item);

        public bool IsUnlicensed => this is Unlicensed;

        public bool IsCommunity => this is CommunityCase;

        public bool IsLicensed => this is Licensed;

        /// <summary>
        /// Numbers the cases as Unlicensed 0, Community 1 and Licensed 2.
        /// </summary>
        public int Tag => this is Licensed ? 2 : this is CommunityCase ? 1 : 0;

        /// <summary>
        /// A fallback status is a Licensed case with isValid false, so it counts as an invalid
        /// license here and in HasInvalidLicense; Unlicensed is neither valid nor invalid.
        /// </summary>
        public bool HasValidLicense => this switch
        {
            CommunityCase _ => false,
            Licensed x => x.Item.isValid,
            _ => false
        };

        public bool HasInvalidLicense => this switch
        {
            CommunityCase _ => false,
            Licensed x => !x.Item.isValid,
            _ => false
        };

        /// <summary>
        /// Returns None only for Unlicensed; a fallback Licensed case still yields Some, holding
        /// the Community profile that CreateFallbackStatus stored.
        /// </summary>
        public FSharpOption<PrismApplicationProfile> LicensedApplicationProfile => this switch
        {
            CommunityCase _ => FSharpOption<PrismApplicationProfile>.Some(PrismApplicationProfiles.Community),
            Licensed x => FSharpOption<PrismApplicationProfile>.Some(x.Item.applicationProfile),
            _ => null
        };

        /// <summary>
        /// Never null: every case other than a valid Licensed one falls back to the Community
        /// profile, which is what the feature checks in IsEnabled and Assert read.
        /// </summary>
        public PrismApplicationProfile ActiveApplicationProfile => this switch
        {
            CommunityCase _ => PrismApplicationProfiles.Community,
            Licensed x when !x.Item.isValid => PrismApplicationProfiles.Community,
            Licensed x => x.Item.applicationProfile,
            _ => PrismApplicationProfiles.Community
        };

        public bool IsTrial => this switch
        {
            Licensed x when x.Item.isTrial => true,
            _ => false
        };

        /// <summary>
        /// IsTrial and IsNormal are both false for Unlicensed and Community, so neither is the
        /// negation of the other.
        /// </summary>
        public bool IsNormal => this switch
        {
            Licensed x when !x.Item.isTrial => true,
            _ => false
        };

        public bool IsExpired => this switch
        {
            Licensed x when x.Item.isExpired => true,
            _ => false
        };

        /// <summary>
        /// Gives the hash only for a valid license, while the user and company getters below return
        /// Some for any Licensed case, fallbacks included.
        /// </summary>
        public FSharpOption<string> TryGetLicenseHash => this switch
        {
            Licensed x when x.Item.isValid => FSharpOption<string>.Some(x.Item.licenseHash),
            _ => null
        };

        public FSharpOption<string> TryGetLicensedToUser => this switch
        {
            Licensed x => FSharpOption<string>.Some(x.Item.licensedToUser),
            _ => null
        };

        public FSharpOption<string> TryGetLicensedToCompany => this switch
        {
            Licensed x => FSharpOption<string>.Some(x.Item.licensedToCompany),
            _ => null
        };

        public bool IsExpiringSoon
        {
            get
            {
                switch (this)
                {
                    case CommunityCase _:
                        return false;
                    case Licensed x:
                        // Fallbacks may carry DateTime.MinValue as their expiry, which would
                        // otherwise give a huge negative day count and read as expiring soon.
                        if (!x.Item.isValid) return false;
                        // Measured against local time. A date 20 days ahead gives 20.0 and returns
                        // true, 40 days ahead returns false, and a date already past gives a
                        // negative count, which also returns true.
                        TimeSpan expiresIn = x.Item.expirationDate - DateTime.Now;
                        double expiresInDays = expiresIn.TotalDays;
                        const int expiringSoon = 32;
                        return expiresInDays <= expiringSoon;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Computes the flags and the merged expiry first, then runs checks in a fixed order, and
        /// the first that fails decides the result: empty code, bad signature, wrong edition,
        /// missing expiry, expired, unknown user type for non-trials, wrong machine, then any other
        /// non-valid status. Only a license passing all of them becomes a valid Licensed case.
        /// </summary>
        public static PrismLicenseStatus OfCryptoLicense(CryptoLicense license)
        {
            ProductEdition licenseType = ProductEdition.OfLicense(license);
            // A bad signature forces isTrial to false, regardless of the edition or evaluation
            // flags.
            bool isTrial = license.Status != InvalidSignatureStatus &&
                           (license.IsEvaluationLicense() || licenseType.IsTrial); // License status can be "licensed to specific machine id" but be a trial license, hence the extra check is done as well
            FSharpOption<DateTime> licenseDateExpires = license.HasDateExpires ? FSharpOption<DateTime>.Some(license.DateExpires) : null;
            FSharpOption<DateTime> usageDateExpires;
            // Evaluation licenses get an expiry of now plus the remaining usage days; with 10 days
            // left, the expiry is exactly ten days from now.
            if (license.IsEvaluationLicense())
            {
                double experiesIn = license.RemainingUsageDays;
                DateTime now = DateTime.Now;
                usageDateExpires = FSharpOption<DateTime>.Some(now.AddDays(experiesIn));
            }
            else
            {
                usageDateExpires = null;
            }
            FSharpOption<DateTime> dateExpires;
            // When both dates exist the earlier wins: a license date 90 days out and 10 usage days
            // left give an expiry 10 days out. With only one of them, that one is used, and with
            // neither, dateExpires stays None.
            if (licenseDateExpires != null)
            {
                dateExpires = usageDateExpires != null
                    ? FSharpOption<DateTime>.Some(LicenseUtilities.EarlierDate(licenseDateExpires.Value, usageDateExpires.Value))
                    : FSharpOption<DateTime>.Some(licenseDateExpires.Value);
            }
            else
            {
                dateExpires = usageDateExpires != null ? FSharpOption<DateTime>.Some(usageDateExpires.Value) : null;
            }
            // Every usage, run-time, execution, evaluation and date-limit status counts as
            // expired; a machine mismatch is tracked separately in the next flag.
            bool isExpired = license.Status == UsageDaysExceededStatus
                             || license.Status == UniqueUsageDaysExceededStatus
                             || license.Status == EvaluationExpiredStatus
                             || license.Status == CumulativeRunTimeExceededStatus
                             || license.Status == ExecutionsExceededStatus
                             || license.Status == RunTimeExceededStatus
                             || license.Status == ExpiredStatus;
            bool isNotValidOnThisMachine = license.Status == NotValidOnThisMachineStatus; // Typically license transferred to another machine

            // The empty-key check comes before the signature check, so an empty key yields an
            // Unlicensed prompt instead of a fallback.
            if (string.IsNullOrEmpty(license.LicenseCode))
            {
                return NewUnlicensed("Please enter license key (real or trial)");
            }
            // Fallbacks before the expiry check below may have no expiry date; CreateFallbackStatus
            // then records DateTime.MinValue, which stands for "no expiry date".
            if (license.Status == InvalidSignatureStatus)
            {
                // Logged as a warning and also kept as the fallback reason inside the returned
                // Licensed case.
                string message = "The license signature is invalid: please ensure you entered the license key correctly and in its entirety, and try again." + Environment.NewLine + Environment.NewLine +
                                 "If this does not help then please contact your company license administrator. The license administrator can " +
                                 "log into licensing.example and access MyPages where the named users and license keys are available." + Environment.NewLine + Environment.NewLine +
                                 "You can also write to Vallavan directly at feedback@licensing.example and we will assist you as soon as possible.";
                Serilog.Log.Warning(message);
                return LicenseUtilities.CreateFallbackStatus(license, isTrial, dateExpires, isExpired, isNotValidOnThisMachine, message);
            }
            // Binds the edition for use once all checks pass; any other edition becomes a
            // fallback.
            if (!(licenseType is ProductEdition.PrismForAL prismForAL))
            {
                return LicenseUtilities.CreateFallbackStatus(license, isTrial, dateExpires, isExpired, isNotValidOnThisMachine, "The license key is not for Prism for AL");
            }
            // A key for this product must carry an expiry date.
            if (dateExpires == null)
            {
                // Returns Unlicensed rather than a fallback, so the holder details are not kept.
                return NewUnlicensed("Illegal license - no expiry date");
            }
            if (isExpired)
            {
                return LicenseUtilities.CreateFallbackStatus(license, isTrial, dateExpires, isExpired, isNotValidOnThisMachine, "Expired");
            }
            // Trial licenses skip the user type check.
            if (!isTrial && LicenseUserType.OfLicense(license).IsUnknown)
            {
                Serilog.Log.Warning("License type unknown. Status is: {licenseStatus}", license.Status.ToString());
                return LicenseUtilities.CreateFallbackStatus(license, isTrial, dateExpires, isExpired, isNotValidOnThisMachine, "Unknown license type");
            }
            // This check and the next see only statuses not already treated as expired or as a bad
            // signature; the final check catches any remaining non-Valid status.
            if (license.Status == NotValidOnThisMachineStatus)
            {
                Serilog.Log.Warning("License invalid: {licenseStatus}", license.Status.ToString());
                return LicenseUtilities.CreateFallbackStatus(license, isTrial, dateExpires, isExpired, isNotValidOnThisMachine, "Not valid on this machine");
            }
            if (license.Status != ValidStatus)
            {
                Serilog.Log.Warning("License invalid: {licenseStatus}", license.Status.ToString());
                return LicenseUtilities.CreateFallbackStatus(license, isTrial, dateExpires, isExpired, isNotValidOnThisMachine, "Invalid");
            }

            // From here on the license has passed every check, so isExpired is false and the
            // fallback reason stays None.
            Edition x = prismForAL.Item;
            PrismApplicationProfile profile = x.Profile;
            string expiryDateMessage = license.HasDateExpires ? (" Expires " + license.DateExpires.ToString() + ".") : "";
            // Only the hash of the license code is logged, not the code itself.
            Serilog.Log.Information("Validation of license {LicenseHash} (hashed) succeeded.{ExpirationMessage} Profile is {Profile}", LicenseFunctions.LicenseHash(license.LicenseCode), expiryDateMessage, profile.ToString());
            UserData userData = new UserData(license);
            string licensedToUser = userData.lookup("LicensedToUser");
            string licensedToCompany = userData.lookup("LicensedToCompany");
            string userEmailAddress = userData.lookup("UserEmailAddress");
            FSharpOption<string> fallbackReason = null;
            DateTime expirationDate = dateExpires.Value;
            LicenseUserType userType = LicenseUserType.OfLicense(license);
            return NewLicensed(
                new PrismLicense(
                    true,
                    isExpired,
                    isNotValidOnThisMachine,
                    isTrial,
                    LicenseFunctions.LicenseHash(license.LicenseCode),
                    licensedToUser,
                    licensedToCompany,
                    userEmailAddress,
                    expirationDate,
                    userType,
                    profile,
                    fallbackReason));
        }

        /// <summary>
        /// Carries the message telling the user why no license applies.
        /// </summary>
        public class Unlicensed : PrismLicenseStatus
        {
            internal readonly string item;

            internal Unlicensed(string item)
            {
                this.item = item;
            }

            public string Item => item;
        }

        /// <summary>
        /// Has a single shared instance, uniqueCommunity; IsCommunity and the switches test by
        /// type, so any other instance would still behave as Community.
        /// </summary>
        internal class CommunityCase : PrismLicenseStatus
        {
            internal CommunityCase()
            {
            }
        }

        /// <summary>
        /// Wraps a PrismLicense whether or not it is valid; its isValid field separates accepted
        /// licenses from fallbacks.
        /// </summary>
        public class Licensed : PrismLicenseStatus
        {
            internal readonly PrismLicense item;

            internal Licensed(PrismLicense item)
            {
                this.item = item;
            }

            public PrismLicense Item => item;
        }
    }
}

namespace Vallavan.License.Internal
{
    // Helping functions for License validation
    internal static class LicenseUtilities
    {
        internal static string TrimOrEmpty(string txt)
        {
            // Null gives an empty string; anything else is trimmed of surrounding whitespace.
            return string.Equals(txt, null) ? "" : txt.Trim();
        }

        internal static DateTime EarlierDate(DateTime d1, DateTime d2)
        {
            // Compares raw ticks and builds a new DateTime from the smaller value, so the result's
            // Kind is Unspecified whatever Kind the inputs carried.
            return new DateTime(Math.Min(d1.Ticks, d2.Ticks));
        }

        /// <summary>
        /// Builds the not-valid Licensed case for each refused key. It logs the reason and keeps
        /// the holder details and flags, but sets isValid to false and uses the Community profile,
        /// so ActiveApplicationProfile grants only community features.
        /// </summary>
        internal static PrismLicenseStatus CreateFallbackStatus(CryptoLicense license, bool isTrial, FSharpOption<DateTime> dateExpires, bool isExpired, bool isNotValidOnThisMachine, string fallbackReason)
        {
            Serilog.Log.Warning("License validation of license {LicenseHash} (hashed) failed with message: {FallbackReason}. Defaulting to profile: {Profile}",
                        LicenseFunctions.LicenseHash(license.LicenseCode), fallbackReason, PrismApplicationProfiles.Community.ToString());
            UserData userData = new UserData(license);
            string licensedToUser = userData.lookup("LicensedToUser");
            string licensedToCompany = userData.lookup("LicensedToCompany");
            string userEmailAddress = userData.lookup("UserEmailAddress");
            FSharpOption<string> reason = FSharpOption<string>.Some(fallbackReason);
            // DateTime.MinValue stands for "no expiry date" (a key refused before its date is read).
            DateTime expirationDate = dateExpires != null ? dateExpires.Value : DateTime.MinValue;
            LicenseUserType userType = LicenseUserType.OfLicense(license);
            return PrismLicenseStatus.NewLicensed(
                new PrismLicense(
                    false,
                    isExpired,
                    isNotValidOnThisMachine,
                    isTrial,
                    LicenseFunctions.LicenseHash(license.LicenseCode),
                    licensedToUser,
                    licensedToCompany,
                    userEmailAddress,
                    expirationDate,
                    userType,
                    PrismApplicationProfiles.Community,
                    reason));
        }
    }
}
