/*
 * Holds one module's manifest as a single object: identity (id, name, publisher, version),
 * descriptive text, links, dependencies and many optional build and runtime settings. The
 * constructor copies each argument into a matching field, and each public property hands that
 * field back unchanged. Equality and hashing are split between two paths. The comparer-taking
 * overloads serve F# structural equality through IStructuralEquatable. The plain overloads serve
 * IEquatable and object equality. Both paths check a few fields themselves and leave the rest to
 * ModuleComparers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Basis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

/// <summary>
/// Because of Serializable, field-based serializers write every field below. The fields are
/// internal, so code in this assembly can change a definition after construction, while callers
/// outside it only get the read-only properties.
/// </summary>
[Serializable]
[DebuggerDisplay("{Publisher} › {Name} › {Version}")]
public sealed class ModuleDefinition : IEquatable<ModuleDefinition>, IStructuralEquatable
{
    /// <summary>
    /// An absent optional value is F# None, which is null at runtime, so any FSharpOption field
    /// here may hold null. The FSharpSet fields sort their items and drop duplicates. The
    /// FSharpList fields keep insertion order and duplicates.
    /// </summary>
    internal FSharpOption<ModuleDefinitionFileType> moduleFileType;
    internal Guid moduleId;
    internal string moduleName;
    internal string modulePublisher;
    internal string moduleBrief;
    internal FSharpOption<string> moduleDescription;
    internal string moduleVersion;
    internal FSharpOption<Uri> moduleEula;
    internal FSharpOption<Uri> modulePrivacyStatement;
    internal FSharpOption<Uri> moduleHelp;
    internal FSharpOption<Uri> moduleUrl;
    internal FSharpOption<string> moduleLogo;
    /// <summary>
    /// Adding the same ModuleDependency twice leaves one entry, because FSharpSet merges items that
    /// compare equal.
    /// </summary>
    internal FSharpSet<ModuleDependency> moduleDependencies;
    internal FSharpSet<string> moduleScreenshots;
    internal FSharpOption<string> modulePlatform;
    internal FSharpSet<IdRange> moduleIdRanges;
    internal FSharpOption<bool> moduleShowMyCode;
    internal FSharpOption<ResourceExposurePolicy> moduleResourceExposurePolicy;
    internal FSharpOption<ModuleTarget> moduleTarget;
    internal FSharpOption<Uri> moduleContextSensitiveHelpUrl;
    internal FSharpOption<Uri> moduleHelpBaseUrl;
    internal FSharpSet<string> moduleSupportedLocales;
    internal FSharpOption<string> moduleRuntime;
    /// <summary>
    /// Features is a list rather than a set, so ["a"; "a"] keeps both entries in the given order.
    /// </summary>
    internal FSharpList<string> moduleFeatures;
    internal FSharpSet<ModuleVisibility> moduleInternalsVisibleTo;
    internal FSharpOption<string> moduleCompatibilityId;
    internal FSharpOption<string> moduleApplication;
    internal FSharpOption<bool> modulePropagateDependencies;
    internal FSharpSet<PreprocessorSymbol> modulePreprocessorSymbols;
    internal FSharpOption<string> moduleApplicationInsightsKey;
    internal FSharpOption<string> moduleApplicationInsightsConnectionString;
    internal FSharpSet<string> moduleKeyVaultUrls;
    internal FSharpSet<string> moduleSuppressWarnings;
    internal FSharpOption<string> moduleTest;
    internal FSharpOption<ModuleCommit> moduleSource;
    internal FSharpOption<ModuleBuild> moduleBuild;
    internal FSharpList<string> moduleAlternateIds;
    internal FSharpList<string> moduleResourceFolders;

    /// <summary>
    /// Each property returns the stored instance itself. The F# option, set and list types cannot
    /// be modified, so a caller cannot change a definition through them.
    /// </summary>
    public FSharpOption<ModuleDefinitionFileType> FileType => moduleFileType;
    public Guid Id => moduleId;
    public string Name => moduleName;
    public string Publisher => modulePublisher;
    public string Brief => moduleBrief;
    public FSharpOption<string> Description => moduleDescription;
    public string Version => moduleVersion;
    public FSharpOption<Uri> Eula => moduleEula;
    public FSharpOption<Uri> PrivacyStatement => modulePrivacyStatement;
    public FSharpOption<Uri> Help => moduleHelp;
    public FSharpOption<Uri> Url => moduleUrl;
    public FSharpOption<string> Logo => moduleLogo;
    public FSharpSet<ModuleDependency> Dependencies => moduleDependencies;
    public FSharpSet<string> Screenshots => moduleScreenshots;
    public FSharpOption<string> Platform => modulePlatform;
    public FSharpSet<IdRange> IdRanges => moduleIdRanges;
    public FSharpOption<bool> ShowMyCode => moduleShowMyCode;
    public FSharpOption<ResourceExposurePolicy> ResourceExposurePolicy => moduleResourceExposurePolicy;
    public FSharpOption<ModuleTarget> Target => moduleTarget;
    public FSharpOption<Uri> ContextSensitiveHelpUrl => moduleContextSensitiveHelpUrl;
    public FSharpOption<Uri> HelpBaseUrl => moduleHelpBaseUrl;
    public FSharpSet<string> SupportedLocales => moduleSupportedLocales;
    public FSharpOption<string> Runtime => moduleRuntime;
    public FSharpList<string> Features => moduleFeatures;
    public FSharpSet<ModuleVisibility> InternalsVisibleTo => moduleInternalsVisibleTo;
    public FSharpOption<string> CompatibilityId => moduleCompatibilityId;
    public FSharpOption<string> Application => moduleApplication;
    public FSharpOption<bool> PropagateDependencies => modulePropagateDependencies;
    public FSharpSet<PreprocessorSymbol> PreprocessorSymbols => modulePreprocessorSymbols;
    public FSharpOption<string> ApplicationInsightsKey => moduleApplicationInsightsKey;
    public FSharpOption<string> ApplicationInsightsConnectionString => moduleApplicationInsightsConnectionString;
    public FSharpSet<string> KeyVaultUrls => moduleKeyVaultUrls;
    public FSharpSet<string> SuppressWarnings => moduleSuppressWarnings;
    public FSharpOption<string> Test => moduleTest;
    public FSharpOption<ModuleCommit> Source => moduleSource;
    public FSharpOption<ModuleBuild> Build => moduleBuild;
    public FSharpList<string> AlternateIds => moduleAlternateIds;
    public FSharpList<string> ResourceFolders => moduleResourceFolders;

    /// <summary>
    /// The DynamicDependency tells the trimmer to keep all fields and properties of this type
    /// whenever the constructor is kept, so members reached only by reflection are not removed.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(ModuleDefinition))]
    public ModuleDefinition(
        FSharpOption<ModuleDefinitionFileType> fileType,
        Guid id,
        string name,
        string publisher,
        string brief,
        FSharpOption<string> description,
        string version,
        FSharpOption<Uri> eula,
        FSharpOption<Uri> privacyStatement,
        FSharpOption<Uri> help,
        FSharpOption<Uri> url,
        FSharpOption<string> logo,
        FSharpSet<ModuleDependency> dependencies,
        FSharpSet<string> screenshots,
        FSharpOption<string> platform,
        FSharpSet<IdRange> idRanges,
        FSharpOption<bool> showMyCode,
        FSharpOption<ResourceExposurePolicy> resourceExposurePolicy,
        FSharpOption<ModuleTarget> target,
        FSharpOption<Uri> contextSensitiveHelpUrl,
        FSharpOption<Uri> helpBaseUrl,
        FSharpSet<string> supportedLocales,
        FSharpOption<string> runtime,
        FSharpList<string> features,
        FSharpSet<ModuleVisibility> internalsVisibleTo,
        FSharpOption<string> compatibilityId,
        FSharpOption<string> application,
        FSharpOption<bool> propagateDependencies,
        FSharpSet<PreprocessorSymbol> preprocessorSymbols,
        FSharpOption<string> applicationInsightsKey,
        FSharpOption<string> applicationInsightsConnectionString,
        FSharpSet<string> keyVaultUrls,
        FSharpSet<string> suppressWarnings,
        FSharpOption<string> test,
        FSharpOption<ModuleCommit> source,
        FSharpOption<ModuleBuild> build,
        FSharpList<string> alternateIds,
        FSharpList<string> resourceFolders
    )
    {
        // Arguments are stored exactly as passed, with no null checks, trimming or validation. An
        // empty name, a null set or an unparsed version string ends up in the object as is.
        this.moduleFileType = fileType;
        this.moduleId = id;
        this.moduleName = name;
        this.modulePublisher = publisher;
        this.moduleBrief = brief;
        this.moduleDescription = description;
        this.moduleVersion = version;
        this.moduleEula = eula;
        this.modulePrivacyStatement = privacyStatement;
        this.moduleHelp = help;
        this.moduleUrl = url;
        this.moduleLogo = logo;
        this.moduleDependencies = dependencies;
        this.moduleScreenshots = screenshots;
        this.modulePlatform = platform;
        this.moduleIdRanges = idRanges;
        this.moduleShowMyCode = showMyCode;
        this.moduleResourceExposurePolicy = resourceExposurePolicy;
        this.moduleTarget = target;
        this.moduleContextSensitiveHelpUrl = contextSensitiveHelpUrl;
        this.moduleHelpBaseUrl = helpBaseUrl;
        this.moduleSupportedLocales = supportedLocales;
        this.moduleRuntime = runtime;
        this.moduleFeatures = features;
        this.moduleInternalsVisibleTo = internalsVisibleTo;
        this.moduleCompatibilityId = compatibilityId;
        this.moduleApplication = application;
        this.modulePropagateDependencies = propagateDependencies;
        this.modulePreprocessorSymbols = preprocessorSymbols;
        this.moduleApplicationInsightsKey = applicationInsightsKey;
        this.moduleApplicationInsightsConnectionString = applicationInsightsConnectionString;
        this.moduleKeyVaultUrls = keyVaultUrls;
        this.moduleSuppressWarnings = suppressWarnings;
        this.moduleTest = test;
        this.moduleSource = source;
        this.moduleBuild = build;
        this.moduleAlternateIds = alternateIds;
        this.moduleResourceFolders = resourceFolders;
    }

    /// <summary>
    /// Publisher, name and version, as in the debugger. ("%+A" cannot print this class: it has no
    /// record metadata, so the F# printer falls back to ToString and recurses without end.)
    /// </summary>
    public override string ToString() => $"{Publisher} › {Name} › {Version}";

    /// <summary>
    /// The hash is computed entirely by ModuleComparers.GetDefinitionHashCode, which receives the
    /// caller's comparer and this instance, with null as its third argument.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => ModuleComparers.GetDefinitionHashCode(comp, this, null);

    /// <summary>
    /// The parameterless hash runs through the comparer overload, using F#'s generic equality
    /// comparer as that comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The checks are joined by &amp;&amp;, so they stop at the first mismatch, and the cheap
    /// fields come before the ModuleComparers call. The static string.Equals is ordinal and treats
    /// two nulls as equal. For example, Brief "Core" against "core" returns false, and
    /// EqualsHeaderAndDependencies is never called. Two None descriptions are equal, while None
    /// against Some "x" is not.
    /// </summary>
    public bool Equals(ModuleDefinition obj, IEqualityComparer comp) =>
        obj != null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleFileType, obj.moduleFileType)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleId, obj.moduleId)
        && string.Equals(moduleName, obj.moduleName)
        && string.Equals(modulePublisher, obj.modulePublisher)
        && string.Equals(moduleBrief, obj.moduleBrief)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleDescription, obj.moduleDescription)
        && ModuleComparers.EqualsHeaderAndDependencies(this, obj, comp, null);

    /// <summary>
    /// The type pattern fails for null and for any other type, so this returns false in those cases
    /// instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ModuleDefinition other && Equals(other, comp);

    /// <summary>
    /// This path checks FileType itself, using F#'s equivalence-relation equality. Name, Publisher
    /// and every other field are left to EqualsIdentityAndUris, which gets null as its third
    /// argument.
    /// </summary>
    public bool Equals(ModuleDefinition obj) =>
        obj != null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moduleFileType, obj.moduleFileType)
        && ModuleComparers.EqualsIdentityAndUris(this, obj, null);

    /// <summary>
    /// A null argument or an object of another type makes the pattern fail, so this returns false.
    /// </summary>
    public override bool Equals(object obj) => obj is ModuleDefinition other && Equals(other);
}
