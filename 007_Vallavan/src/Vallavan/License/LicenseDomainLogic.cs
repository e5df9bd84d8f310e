/*
 * Turns the raw facts read from a license key into a license evaluation plus an ordered list of
 * diagnostics. evaluate works out the shared inputs once: the key hash, the trial flag, the
 * combined expiry, and the expired and wrong-machine flags. It hands them to evaluateLicenseKey,
 * which runs its checks in a fixed order and either returns Unlicensed or delegates to
 * evaluateHelper for a refusal or to evaluateHelper2 for the last status and edition checks. All
 * three append to one diagnostics list owned by evaluate and returned with the result, and
 * LicenseLogging writes each diagnostic to a Serilog logger.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Serilog;
using Vallavan.Basis;

namespace Vallavan.License;

public static partial class LicenseDomainLogic
{
    /// Compute the evaluation, including updating the diagnostics.
    /// Return the evaluation and the license diagnostics.
    public static LicenseEvaluation evaluate(LicenseFacts facts, TimeProvider timeProvider)
    {
        // Owned by this call and filled by the helpers in the order their checks run; the result
        // carries it as an F# list in that same order.
        var diags = new List<LicenseDiagnostics>();

        // An empty or null key skips hashing and leaves the hash empty; diagnostics and the
        // license record carry this hash rather than the key itself.
        string licenseHash =
            string.IsNullOrEmpty(facts.LicenseCode) ? "" : LicenseHash.compute(facts.LicenseCode);

        ProductEdition productEdition = facts.ProductEdition;

        // A key whose signature failed is never treated as trial, even when it claims to be an
        // evaluation license or a trial edition.
        bool isTrial =
            !facts.Status.Equals(LicenseValidationStatus.SignatureInvalid)
            && (facts.IsEvaluationLicense || productEdition.IsTrial);

        // Expiration date, days to expiry
        DateTime? dateExpires = facts.HasDateExpires ? facts.DateExpires : (DateTime?)null;

        // Evaluation licenses expire the remaining usage days after the current local time, e.g.
        // 10 remaining days gives now plus 10 days and 0 gives now.
        DateTime? evaluationExpires = facts.IsEvaluationLicense
            ? timeProvider.GetLocalNow().LocalDateTime.AddDays(facts.RemainingUsageDays)
            : (DateTime?)null;

        DateTime? expirationDate = dateExpires ?? evaluationExpires;
        // When both dates exist the later one wins, e.g. a fixed expiry 5 days out and 10
        // evaluation days left gives the 10-day date; a tie keeps the fixed expiry.
        if (dateExpires.HasValue && evaluationExpires.HasValue)
            expirationDate = latest(dateExpires.Value, evaluationExpires.Value);

        // Determine isExpired
        LicenseValidationStatus status = facts.Status;
        // The usage-limit statuses count as expired outright, but Expired counts only when a known
        // expiry lies before local now; an Expired status with no expiry date yields false here.
        bool isExpired =
            status.Equals(LicenseValidationStatus.UsageDaysExceeded)
            || status.Equals(LicenseValidationStatus.UniqueUsageDaysExceeded)
            || status.Equals(LicenseValidationStatus.ExecutionsExceeded)
            || status.Equals(LicenseValidationStatus.CumulativeRunTimeExceeded)
            || status.Equals(LicenseValidationStatus.RunTimeExceeded)
            || status.Equals(LicenseValidationStatus.EvaluationExpired)
            || (status.Equals(LicenseValidationStatus.Expired)
                && expirationDate.HasValue
                && expirationDate.Value < timeProvider.GetLocalNow().LocalDateTime);

        bool isNotValidOnThisMachine = facts.Status.Equals(LicenseValidationStatus.MachineCodeInvalid);
        // PrismLicense needs a non-null date, so a missing expiry becomes DateTime.MinValue; the
        // nullable form is still passed on so evaluateLicenseKey can detect the no-expiry case.
        DateTime expirationDate_ = expirationDate ?? DateTime.MinValue;

        // Evaluate license
        PrismLicenseStatus evaluation = string.IsNullOrEmpty(facts.LicenseCode)
            ? PrismLicenseStatus.NewUnlicensed("Please enter license key (real or trial)")
            : evaluateLicenseKey(facts, diags, licenseHash, productEdition, isTrial, expirationDate, isExpired,
                isNotValidOnThisMachine, expirationDate_);

        return new LicenseEvaluation(evaluation, SeqModule.ToList(diags));
    }

    /// The later of two dates.
    internal static DateTime latest(DateTime d1, DateTime d2) => d1 >= d2 ? d1 : d2;

    /// <summary>
    /// A refused key: Licensed but not valid, so the active profile is Community; user, company and
    /// expiry stay readable and the reason is recorded as a ValidationFailed diagnostic.
    /// </summary>
    internal static PrismLicenseStatus evaluateHelper(
        LicenseFacts facts,
        List<LicenseDiagnostics> diags,
        string licenseHash,
        bool isTrial,
        bool isExpired,
        bool isNotValidOnThisMachine,
        DateTime expirationDate,
        string fallbackReason)
    {
        // A refused key runs as Community whatever edition the key names.
        PrismApplicationProfile profile = PrismApplicationProfiles.Community;
        diags.Add(LicenseDiagnostics.NewValidationFailed(licenseHash, fallbackReason, profile.ToString()));
        // The first flag false marks the license as not valid, and the reason is stored in the
        // record as Some as well as in the diagnostic.
        return PrismLicenseStatus.NewLicensed(
            new PrismLicense(false, isExpired, isNotValidOnThisMachine, isTrial, licenseHash, facts.LicensedToUser,
                facts.LicensedToCompany, facts.UserEmailAddress, expirationDate, facts.UserType, profile,
                Microsoft.FSharp.Core.FSharpOption<string>.Some(fallbackReason)));
    }

    /// <summary>
    /// Last checks once evaluateLicenseKey has ruled out signature, edition, expiry, user-type and
    /// machine problems: the status must be Valid or Expired, and an Expired status gets here only
    /// when its expiry is not yet past, because isExpired was false. The edition's inner Edition
    /// then supplies the granted profile.
    /// </summary>
    internal static PrismLicenseStatus evaluateHelper2(
        LicenseFacts facts,
        List<LicenseDiagnostics> diags,
        string licenseHash,
        ProductEdition productEdition,
        bool isTrial,
        bool isExpired,
        bool isNotValidOnThisMachine,
        DateTime expirationDate)
    {
        // Any other status, such as one mapped to Other(n), produces two diagnostics in order:
        // InvalidLicense here, then ValidationFailed from evaluateHelper.
        if (!facts.Status.IsValid && !facts.Status.IsExpired)
        {
            diags.Add(LicenseDiagnostics.NewInvalidLicense(facts.Status));
            return evaluateHelper(facts, diags, licenseHash, isTrial, isExpired, isNotValidOnThisMachine,
                expirationDate, "Invalid");
        }

        if (productEdition.IsUnknown)
            return evaluateHelper(facts, diags, licenseHash, isTrial, isExpired, isNotValidOnThisMachine,
                expirationDate, "This license key is not valid for Prism for C/AL");

        if (!(productEdition is ProductEdition.PrismForCAL prismForCal))
            return evaluateHelper(facts, diags, licenseHash, isTrial, isExpired, isNotValidOnThisMachine,
                expirationDate, "This license key is not valid for Prism for C/AL; the license key is for Prism for AL");

        // The granted profile comes from the edition carried by the key rather than from a fixed
        // default.
        Edition edition = prismForCal.Item;
        PrismApplicationProfile profile = edition.Profile;
        // DateTime.ToString uses the current culture, so the logged expiry text depends on the
        // machine's locale.
        string expiration = facts.HasDateExpires ? $"Expires {facts.DateExpires.ToString()}." : "";
        diags.Add(LicenseDiagnostics.NewValidationSucceeded(licenseHash, expiration, profile.ToString()));

        // Valid flag true and a null reason, which is how F# represents None.
        return PrismLicenseStatus.NewLicensed(
            new PrismLicense(true, isExpired, isNotValidOnThisMachine, isTrial, licenseHash, facts.LicensedToUser,
                facts.LicensedToCompany, facts.UserEmailAddress, expirationDate, facts.UserType, profile, null));
    }

    /// <summary>
    /// The first failing check decides the outcome and its diagnostics, e.g. a key with a bad
    /// signature is reported as such even if it is also expired. The dateExpires parameter receives
    /// evaluate's combined nullable expiry, and expirationDate receives its non-null form.
    /// </summary>
    internal static PrismLicenseStatus evaluateLicenseKey(
        LicenseFacts facts,
        List<LicenseDiagnostics> diags,
        string licenseHash,
        ProductEdition productEdition,
        bool isTrial,
        DateTime? dateExpires,
        bool isExpired,
        bool isNotValidOnThisMachine,
        DateTime expirationDate)
    {
        if (facts.Status.Equals(LicenseValidationStatus.SignatureInvalid))
        {
            diags.Add(LicenseDiagnostics.NewSignatureInvalid(LicenseFallbackReason.SignatureInvalid));
            return evaluateHelper(facts, diags, licenseHash, isTrial, isExpired, isNotValidOnThisMachine,
                expirationDate, LicenseFallbackReason.SignatureInvalid);
        }

        if (!(productEdition is ProductEdition.PrismForCAL))
            return evaluateHelper(facts, diags, licenseHash, isTrial, isExpired, isNotValidOnThisMachine,
                expirationDate, "The license key is not for Prism for C/AL");

        // A key with no expiry from either source is Unlicensed outright, with no diagnostic and
        // no user or company details.
        if (!dateExpires.HasValue)
            return PrismLicenseStatus.NewUnlicensed("Illegal license - no expiry date");

        // The expiry check comes before the user-type check, so an expired key with an unknown
        // user type is reported as Expired.
        if (isExpired)
            return evaluateHelper(facts, diags, licenseHash, isTrial, isExpired, isNotValidOnThisMachine,
                expirationDate, "Expired");

        // Trial keys may lack a user type; any other key needs a known one.
        if (!isTrial && facts.UserType.IsUnknown)
        {
            diags.Add(LicenseDiagnostics.NewUnknownLicenseType(facts.Status));
            return evaluateHelper(facts, diags, licenseHash, isTrial, isExpired, isNotValidOnThisMachine,
                expirationDate, "Unknown license type");
        }

        // Same condition as isNotValidOnThisMachine, which the refused license also records.
        if (facts.Status.Equals(LicenseValidationStatus.MachineCodeInvalid))
        {
            diags.Add(LicenseDiagnostics.NewMachineCodeMismatch(facts.Status));
            return evaluateHelper(facts, diags, licenseHash, isTrial, isExpired, isNotValidOnThisMachine,
                expirationDate, "Not valid on this machine");
        }

        // Everything else, including a Valid status, goes on to evaluateHelper2.
        return evaluateHelper2(facts, diags, licenseHash, productEdition, isTrial, isExpired,
            isNotValidOnThisMachine, expirationDate);
    }
}

/// <summary>
/// Shared so that the SignatureInvalid diagnostic message and the refused license's reason carry
/// the same text.
/// </summary>
public static class LicenseFallbackReason
{
    /// The application (Input, Prism) falls back to triall licensing
    public static string SignatureInvalid { get; } = "Signature invalid";
}

public static class LicenseLogging
{
    /// <summary>
    /// Writes one structured Serilog event per diagnostic: ValidationSucceeded logs at Information
    /// and the refusal cases at Warning, and where a license is identified it appears as its hash.
    /// </summary>
    public static void log(ILogger logger, LicenseDiagnostics d)
    {
        switch (d)
        {
            case LicenseDiagnostics.ValidationFailed failed:
                logger.Warning(
                    "License validation of license {License} (hashed) failed with message: {Reason}. Defaulting to profile: {Profile}",
                    failed.licenseHash,
                    failed.reason,
                    failed.profile);
                break;
            case LicenseDiagnostics.SignatureInvalid signatureInvalid:
                logger.Warning("{Message}", signatureInvalid.message);
                break;
            case LicenseDiagnostics.UnknownLicenseType unknownLicenseType:
                logger.Warning("License type unknown. Status is: {licenseStatus}", unknownLicenseType.status);
                break;
            case LicenseDiagnostics.InvalidLicense invalidLicense:
                logger.Warning("License invalid: {licenseStatus}", invalidLicense.status);
                break;
            case LicenseDiagnostics.MachineCodeMismatch machineCodeMismatch:
                logger.Warning("License not valid on this machine: {licenseStatus}", machineCodeMismatch.status);
                break;
            case LicenseDiagnostics.ValidationSucceeded succeeded:
                logger.Information(
                    "Validation of license {License} (hashed) succeeded. {Message} Profile is {Profile}",
                    succeeded.licenseHash,
                    succeeded.expirationMessage,
                    succeeded.profile);
                break;
        }
    }
}
