namespace Vallavan.Workspace;

using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;
using Version = System.Version;

[AutoOpen]
public static partial class ModuleExtensions
{
    /// Whether this resource exposure policy sets any of its options.
    public static bool HasResourceExposureSetting(ResourceExposurePolicy @this) => @this.debuggingAllowed is not null || @this.downloadingSourceAllowed is not null || @this.sourceInSymbolFile is not null;

    /// Copy a module definition with the given additional dependency added. There must not already be the same dependency, and there must not be a dependency to itself.
    public static ModuleDefinition AddDependency(ModuleDefinition @this, ModuleDependency dependency)
    {
        // Self-reference is checked before duplicates, so adding a module to itself always reports
        // the self-reference even when the set already holds a matching entry.
        var modId = @this.moduleId;
        var depModId = dependency.moduleId;
        // Module ids are compared with Equals, so the self-check depends on the id alone and
        // ignores name, publisher and version.
        if (modId.Equals(depModId))
        {
            throw new Exception("Module cannot have a dependency to itself.");
        }
        else if (SetModule.Exists(FuncConvert.FromFunc<ModuleDependency, bool>(d => d.moduleId.Equals(depModId) && Equals(d.magicOption, dependency.magicOption)), @this.moduleDependencies))
        {
            throw new Exception("Module cannot have a redundant dependency.");
        }
        else
        {
            // Every field is copied unchanged except the dependency set, so a new field on
            // ModuleDefinition has to be threaded through here as well.
            return new ModuleDefinition
            (
                @this.moduleFileType,
                @this.moduleId,
                @this.moduleName,
                @this.modulePublisher,
                @this.moduleBrief,
                @this.moduleDescription,
                @this.moduleVersion,
                @this.moduleEula,
                @this.modulePrivacyStatement,
                @this.moduleHelp,
                @this.moduleUrl,
                @this.moduleLogo,
                @this.moduleDependencies.Add(dependency),
                @this.moduleScreenshots,
                @this.modulePlatform,
                @this.moduleIdRanges,
                @this.moduleShowMyCode,
                @this.moduleResourceExposurePolicy,
                @this.moduleTarget,
                @this.moduleContextSensitiveHelpUrl,
                @this.moduleHelpBaseUrl,
                @this.moduleSupportedLocales,
                @this.moduleRuntime,
                @this.moduleFeatures,
                @this.moduleInternalsVisibleTo,
                @this.moduleCompatibilityId,
                @this.moduleApplication,
                @this.modulePropagateDependencies,
                @this.modulePreprocessorSymbols,
                @this.moduleApplicationInsightsKey,
                @this.moduleApplicationInsightsConnectionString,
                @this.moduleKeyVaultUrls,
                @this.moduleSuppressWarnings,
                @this.moduleTest,
                @this.moduleSource,
                @this.moduleBuild,
                @this.moduleAlternateIds,
                @this.moduleResourceFolders
            );
        }
    }

    /// Whether this module has a dependency on the System module.
    public static bool HasCoreDependency(ModuleDefinition @this) => SetModule.Exists(FuncConvert.FromFunc<ModuleDependency, bool>(dep => dep.moduleId.Equals(BuiltInModules.SystemModuleLazyProperty.Value.moduleId)), @this.moduleDependencies);

    /// Whether this module is not the System module and has a platform version.
    public static bool HasVersionRequirement(ModuleDefinition @this) => @this.moduleId != BuiltInModules.SystemModuleLazyProperty.Value.moduleId && @this.modulePlatform != null;

    /// The version constraint given by the platform version, if any. Returns `None` if parsing the version fails.
    public static FSharpOption<VersionConstraint> ParseVersionConstraint(ModuleDefinition @this)
    {
        // A missing platform and unparsable platform text both yield None, so callers cannot tell
        // the two apart.
        if (@this.modulePlatform is not { } platform)
        {
            return null;
        }
        else if (Version.TryParse(platform.Value, out var v) == true)
        {
            // The platform is only a lower bound; for example, "14.0" accepts 14.0 and every later
            // version, including 15.x.
            return VersionConstraint.NewAtLeast(v);
        }
        else
        {
            return null;
        }
    }

    /// This module with an added dependency on the System module at the platform version. If there is no platform version, this returns `this`.
    public static ModuleDefinition WithVersionedCoreDependency(ModuleDefinition @this)
    {
        // The System module never gets a dependency on itself, and with no platform there is no
        // version to pin. Returning the input here keeps AddDependency from throwing on the
        // self-reference.
        if (@this.moduleId == BuiltInModules.SystemModuleLazyProperty.Value.moduleId || @this.modulePlatform == null)
        {
            return @this;
        }
        else
        {
            // Every field comes from the built-in System dependency except the fifth argument,
            // which is replaced by this module's platform text.
            var coreDependency = BuiltInModules.SystemModuleLazyProperty.Value.dependency.Value;
            // AddDependency still throws if a System dependency with the same magic option is
            // already present, so this must not be applied twice to one module.
            return AddDependency(@this, new ModuleDependency(coreDependency.moduleId, coreDependency.moduleName, coreDependency.publisherName, coreDependency.versionText, @this.modulePlatform.Value, coreDependency.compatibilityKey, coreDependency.magicOption));
        }
    }

    /// Possibly resolved from `ShowMyCode` and the resource exposure policy of this module.
    public static bool ShouldPropagateDependencies(ModuleDefinition @this)
    {
        var showMyCode = @this.moduleShowMyCode;
        var exposurePolicy = @this.moduleResourceExposurePolicy;
        // With neither setting present the result is false. Defaults from DefaultFlag are not
        // consulted here.
        if (showMyCode is null && exposurePolicy is null)
        {
            return false;
        }
        else if (exposurePolicy is null)
        {
            return showMyCode.Value;
        }
        else if (showMyCode is null)
        {
            // With only a policy present, the decision is delegated entirely to PolicyPropagatesDependencies.
            return PolicyPropagatesDependencies(exposurePolicy.Value);
        }
        else
        {
            // When both are present, an explicit sourceInSymbolFile overrides ShowMyCode, and
            // ShowMyCode is used only when that option is null.
            var sourceInSymbolFile = exposurePolicy.Value.sourceInSymbolFile;
            if (sourceInSymbolFile is null)
            {
                return showMyCode.Value;
            }
            else
            {
                return sourceInSymbolFile.Value;
            }
        }
    }

    /// `ShowMyCode` of this module, or the default if not given.
    public static bool ResolveShowMyCode(ModuleDefinition @this)
    {
        var defaultValue = BuiltInModules.DefaultFlagLazyProperty.Value;
        return @this.moduleShowMyCode is null ? defaultValue : @this.moduleShowMyCode.Value;
    }

    /// `PropagateDependencies` of this module, or the default if not given.
    public static bool ResolveTargetFlag(ModuleDefinition @this)
    {
        // This falls back to AltFlag, not the ShowMyCode default, even though the method name
        // suggests a target.
        var defaultValue = BuiltInModules.AltFlagLazyProperty.Value;
        return @this.modulePropagateDependencies is null ? defaultValue : @this.modulePropagateDependencies.Value;
    }

    /// Whether this module is from Microsoft.
    public static bool IsMicrosoftPublisher(ModuleDefinition @this) => string.Equals("Microsoft", @this.modulePublisher, StringComparison.OrdinalIgnoreCase);

    /// Whether this is the Application module.
    public static bool IsApplicationName(ModuleDefinition @this) => string.Equals("Application", @this.moduleName, StringComparison.OrdinalIgnoreCase);

    /// Whether a module reference has the same Id as the given module.
    public static bool MatchesModuleRef(ModuleDefinition @this, ModuleRef moduleRef)
    {
        // An Application reference matches by name, ignoring case, not by id. Any module named
        // "Application" therefore matches, whatever its id.
        if (moduleRef is ModuleRef._Application app)
        {
            return string.Equals("Application", @this.moduleName, StringComparison.OrdinalIgnoreCase);
        }
        else if (moduleRef is ModuleRef.ModuleId modId)
        {
            return modId.item == @this.moduleId;
        }
        else
        {
            // Reference kinds other than Application and ModuleId never match.
            return false;
        }
    }

    /// The default target.
    public static ModuleTarget GetDefaultTarget(ModuleDefinition _) => BuiltInModules.CloudTargetLazyProperty.Value;

    /// The target of this module, or the default if not given.
    public static ModuleTarget ResolveTarget(ModuleDefinition @this)
    {
        // ResolveTarget and GetDefaultTarget read the same CloudTarget value, so they agree
        // whenever the target is unset.
        var defaultTarget = BuiltInModules.CloudTargetLazyProperty.Value;
        return @this.moduleTarget is null ? defaultTarget : @this.moduleTarget.Value;
    }

    /// The version constraint given by the application version, if any. Returns `None` if parsing the version fails.
    public static FSharpOption<VersionConstraint> ParseTargetVersionConstraint(ModuleDefinition @this)
    {
        // This follows the same rules as ParseVersionConstraint, but reads the application version
        // text.
        if (@this.moduleApplication is not { } application)
        {
            return null;
        }
        else if (Version.TryParse(application.Value, out var v) == true)
        {
            return VersionConstraint.NewAtLeast(v);
        }
        else
        {
            return null;
        }
    }

    /// Whether the module has a dependency to another with the given Id.
    public static bool HasDependencyOn(ModuleDefinition @this, Guid moduleId)
    {
        var deps = @this.moduleDependencies;
        return SeqModule.Exists(FuncConvert.FromFunc<ModuleDependency, bool>(dep => dep.moduleId == moduleId), deps);
    }

    /// Whether the module has a dependency to another with the given Id. Also, another test must be satisfied by the dependency.
    public static bool HasDependencyOnWhere(ModuleDefinition @this, Guid moduleId, FSharpFunc<ModuleDependency, bool> check)
    {
        var deps = @this.moduleDependencies;
        // The id is compared first, so check runs only on dependencies with a matching id.
        return SeqModule.Exists(FuncConvert.FromFunc<ModuleDependency, bool>(dep => dep.moduleId == moduleId && check.Invoke(dep)), deps);
    }

    /// Write the module dependency to the log as "{Publisher} / {Name} / {Version}", followed by its ID unless `withId` is `false`.
    public static void WriteDependency(ModuleDependency @this, ILogWriter writer, FSharpOption<bool> withId = null)
    {
        FSharpOption<VersionConstraint> version;
        writer.Var("publisher", @this.publisherName);
        writer.Text(" / ");
        writer.Var("name", @this.moduleName);
        writer.Text(" / ");
        // When dmy yields no constraint, a "-" is written so that the three slash-separated fields
        // keep their positions.
        if ((version = ParseDependencyVersionConstraint(@this)) != null)
        {
            var v = version.Value;
            v.Write(writer);
        }
        else
        {
            writer.Text("-");
        }
        // Only an explicit Some(false) suppresses the id. Both null (the default) and Some(true)
        // print it.
        if (!Equals(withId, FSharpOption<bool>.Some(false)))
        {
            writer.Text(" (");
            writer.Var("moduleId", @this.moduleId);
            writer.Text(" )");
        }
    }

    /// Write the module dependency with a header to the log.
    public static void WriteDependencyBlock(ModuleDependency @this, ILogWriter writer)
    {
        SectionModule.Single(writer, "Module dependency", () =>
        {
            // The id is always included in a block.
            WriteDependency(@this, writer, true);
            writer.EnsureNewline();
            // A dependency without magic writes no DependencyMagic line.
            if (@this.magicOption is { } magic)
            {
                switch (magic.Value.Tag)
                {
                    case DependencyMagic.Tags.System:
                        writer.Eq("DependencyMagic", "System");
                        break;
                    case DependencyMagic.Tags.Application:
                        writer.Eq("DependencyMagic", "Application");
                        break;
                    case DependencyMagic.Tags.Propagated:
                        // This log text is spelled "Propagted", so anything searching the log must
                        // match that exact spelling.
                        writer.Eq("DependencyMagic", "Propagted");
                        break;
                }
            }
            // The section callback must return a value, and null serves for a unit result.
            return null;
        });
    }

    /// Whether the dependency has no magic other than `Application`.
    public static bool IsPlainDependency(ModuleDependency @this)
    {
        // Both no magic and Application magic count as plain. System and Propagated magic do not.
        return @this.magicOption is null || @this.magicOption.Value.Tag == DependencyMagic.Tags.Application;
    }
}
