/*
 * Holds the outcome of a licence check as a flat record: validity, expiry and machine flags, the
 * licensee's identity, an expiry date, a user type, the PrismApplicationProfile that governs
 * features, and an optional fallback reason. The constructor copies all twelve values into
 * internal fields, and public getters expose them. Nothing is computed or cross-checked, so
 * IsExpired, IsTrial and the profile's own trial flag can disagree if the caller passes
 * inconsistent values.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.License;

[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class PrismLicense
{

    /// <summary>
    /// Each argument is stored as passed. Null strings or a null profile are accepted here and only
    /// cause trouble when a caller dereferences them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismLicense))]
    public PrismLicense(bool isValid, bool isExpired, bool isNotValidOnThisMachine, bool isTrial, string licenseHash, string licensedToUser, string licensedToCompany, string userEmailAddress, DateTime expirationDate, LicenseUserType userType, PrismApplicationProfile applicationProfile, FSharpOption<string> fallbackReason)
    {
        this.isValid = isValid;
        this.isExpired = isExpired;
        this.isNotValidOnThisMachine = isNotValidOnThisMachine;
        this.isTrial = isTrial;
        this.licenseHash = licenseHash;
        this.licensedToUser = licensedToUser;
        this.licensedToCompany = licensedToCompany;
        this.userEmailAddress = userEmailAddress;
        this.expirationDate = expirationDate;
        this.userType = userType;
        this.applicationProfile = applicationProfile;
        this.fallbackReason = fallbackReason;
    }

    /// <summary>
    /// The backing fields are internal and not readonly, so code in the same assembly can change a
    /// license after construction; the getters only hide them from outside callers.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool isValid;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    [DebuggerNonUserCode]
    public bool IsValid { get => isValid; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool isExpired;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode]
    public bool IsExpired { get => isExpired; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool isNotValidOnThisMachine;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    [DebuggerNonUserCode]
    public bool IsNotValidOnThisMachine { get => isNotValidOnThisMachine; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool isTrial;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    [DebuggerNonUserCode]
    public bool IsTrial { get => isTrial; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string licenseHash;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    [DebuggerNonUserCode]
    public string LicenseHash { get => licenseHash; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string licensedToUser;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    [DebuggerNonUserCode]
    public string LicensedToUser { get => licensedToUser; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string licensedToCompany;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    [DebuggerNonUserCode]
    public string LicensedToCompany { get => licensedToCompany; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string userEmailAddress;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    [DebuggerNonUserCode]
    public string UserEmailAddress { get => userEmailAddress; }

    /// <summary>
    /// Stored separately from isExpired; no property here compares ExpirationDate with the current
    /// time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTime expirationDate;

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    [DebuggerNonUserCode]
    public DateTime ExpirationDate { get => expirationDate; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LicenseUserType userType;

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    [DebuggerNonUserCode]
    public LicenseUserType UserType { get => userType; }

    /// <summary>
    /// The license itself has no feature queries; callers reach IsEnabled, Assert and the other
    /// feature queries through this profile.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PrismApplicationProfile applicationProfile;

    [CompilationMapping(SourceConstructFlags.Field, 10)]
    [DebuggerNonUserCode]
    public PrismApplicationProfile ApplicationProfile { get => applicationProfile; }

    /// <summary>
    /// An F# option: None is represented by null, and Some wraps the reason text.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> fallbackReason;

    [CompilationMapping(SourceConstructFlags.Field, 11)]
    [DebuggerNonUserCode]
    public FSharpOption<string> FallbackReason { get => fallbackReason; }

    /// <summary>
    /// Formats the whole instance with F#'s %+A structured printer, so the output may include the
    /// hash, user, company and email values as well as the flags.
    /// </summary>
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<PrismLicense, string>, Unit, string, string, PrismLicense>("%+A")).Invoke(this);
}
