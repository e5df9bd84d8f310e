/*
 * Wraps a licence-derived feature set as an application profile: an edition, a trial flag and an
 * F# set of PrismFeature values supplied at construction. Every query (IsEnabled, Assert, State,
 * the developer and end-user subsets, DisabledFeatures) reads that one set. The subset properties
 * rebuild their sets by filtering on each access rather than caching them. Name, Version and
 * ToString combine the edition's names with PrismEnv.ProductVersion for display.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Vallavan.Basis;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using LicenseSupport = Vallavan.License.Internal;

namespace Vallavan.License;

[Serializable]
[NoEquality]
[NoComparison]
[DebuggerDisplay("{Name}")]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class PrismApplicationProfile
{

/// <summary>
/// Stores the three arguments as given, with no check that the features fit the edition or the
/// trial flag.
/// </summary>
[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrismApplicationProfile))]
public PrismApplicationProfile(ProfileEdition edition, bool isTrial, FSharpSet<PrismFeature> features)
{
    this.edition = edition;
    this.isTrial = isTrial;
    this.features = features;
}

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal ProfileEdition edition;

[CompilationMapping(SourceConstructFlags.Field, 0)]
[DebuggerNonUserCode]
public ProfileEdition Edition { get => edition; }

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal bool isTrial;

[CompilationMapping(SourceConstructFlags.Field, 1)]
[DebuggerNonUserCode]
public bool IsTrial { get => isTrial; }
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal FSharpSet<PrismFeature> features;

[CompilationMapping(SourceConstructFlags.Field, 2)]
[DebuggerNonUserCode]
public FSharpSet<PrismFeature> Features { get => features; }

public bool IsEnabled(PrismFeature feature) => Features.Contains(feature);
public bool IsDisabled(PrismFeature feature) => !Features.Contains(feature);

/// <summary>
/// Works as logical implication: it is false only when feature is enabled and impliedFeature is
/// not. With features {A}, the pair (A, B) gives false, while (B, A) gives true because B is
/// absent.
/// </summary>
public bool FeatureImpliesFeature(PrismFeature feature, PrismFeature impliedFeature)
{
    var a = Features.Contains(feature);
    var b = Features.Contains(impliedFeature);
    return !a || b;
}


/// <summary>
/// Returns silently when the feature is enabled. Otherwise it throws PrismFeatureDisabledException
/// carrying the message, the feature and this profile, so a handler can report which profile
/// refused it.
/// </summary>
public void Assert(PrismFeature feature)
{
    if (Features.Contains(feature))
        return;
    var msg = PrintfModule.PrintFormatToStringThen(new PrintfFormat<string,Unit,string,string, Tuple<PrismFeature, string>>(
        "Feature %P() is not enabled by the current application profile %P()",
        [feature, Edition.Name], null));
    throw new PrismFeatureDisabledException(msg, feature, this);
}


public string State(PrismFeature feature) => Features.Contains(feature) ? "Enabled" : "Disabled";
/// <summary>
/// True when at least one enabled feature passes DeveloperFeatureTest; an empty feature set gives
/// false.
/// </summary>
public bool HasDeveloperFeatures => SetModule.Exists(LicenseSupport.FeaturePredicates.DeveloperFeatureTest.Instance, Features);
public FSharpSet<PrismFeature> DeveloperFeatures => SetModule.Filter(LicenseSupport.FeaturePredicates.DeveloperOnlyFeatureTest.Instance, Features);

public FSharpSet<PrismFeature> EndUserFeatures => SetModule.Filter(LicenseSupport.FeaturePredicates.EndUserFeatureTest.Instance, Features);
/// <summary>
/// Compares the end-user subset with PrismFeature.AllEndUser by F# structural equality, so it is
/// true whenever the two sets differ, for example when one end-user feature is absent from
/// Features.
/// </summary>
public bool IsEndUserFeatureLimited => !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(PrismFeature.AllEndUser, EndUserFeatures);

/// <summary>
/// The complement of Features: every PrismFeature case returned by Reflection.GetAllUnionCases,
/// minus the enabled ones, rebuilt on each call.
/// </summary>
public FSharpSet<PrismFeature> DisabledFeatures => new FSharpSet<PrismFeature>(Reflection.GetAllUnionCases<PrismFeature>()) - Features;
public FSharpSet<PrismFeature> DisabledEndUserFeatures => SetModule.Filter(LicenseSupport.FeaturePredicates.EndUserFeatureCheck.Instance, DisabledFeatures);

/// <summary>
/// For the Standard edition this yields "Vallavan Prism for AL SE" followed by
/// PrismEnv.ProductVersion, with the four parts joined by single spaces.
/// </summary>
public string Name => PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, Tuple<string,string,string,string>>("%P() %P() %P() %P()",
    ["Vallavan", "Prism for AL", Edition.ShortName, PrismEnv.ProductVersion], null));


/// <summary>
/// The product and profile this profile stands for; ProfileName reads "Vallavan Prism for AL" and
/// the edition name.
/// </summary>
public VersionClient.ProductVersion Version => new VersionClient.ProductVersion
{
    version = PrismEnv.ProductVersion,
    source = "Vallavan",
    name = "Prism for AL",
    profileShortName = Edition.ShortName,
    profile = Edition.Name
};

/// <summary>Finding where objects are used (the MCP reference tools): FindObjectUsages.</summary>
public ApplicationFeature UsedByFeature => IsEnabled(PrismFeature.FindObjectUsages) ? ApplicationFeature.Enabled : ApplicationFeature.Disabled;

/// <summary>Reading object source code (the MCP source tools): OpenObjectSourceCodeInTextEditor.</summary>
public ApplicationFeature SourceCodeFeature => IsEnabled(PrismFeature.OpenObjectSourceCodeInTextEditor) ? ApplicationFeature.Enabled : ApplicationFeature.Disabled;

/// <summary>
/// Returning Name keeps ToString in line with the DebuggerDisplay on the class.
/// </summary>
public override string ToString() => Name;


}
