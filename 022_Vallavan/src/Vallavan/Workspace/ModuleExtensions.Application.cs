namespace Vallavan.Workspace;

using System;
using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;

public static partial class ModuleExtensions
{
    /// Adds a dependency on the given application module at the given version, marked as Application magic.
    public static ModuleDefinition AddApplication(ModuleDefinition @this, ModuleDefinition application, string version) =>
        AddDependency(@this, new ModuleDependency(application.moduleId, application.moduleName, application.modulePublisher,
            version, null, null, FSharpOption<DependencyMagic>.Some(DependencyMagic.Application)));

    /// Adds a dependency on the built-in Application module at the version of the constraint, marked as Application magic.
    public static ModuleDefinition AddApplication(ModuleDefinition @this, VersionConstraint versionConstraint)
    {
        var application = BuiltInModules.ApplicationModuleLazyProperty.Value;
        var version = versionConstraint.Version.ToString();
        return AddDependency(@this, new ModuleDependency(application.moduleId, application.moduleName, application.publisher,
            version, versionConstraint.IsExactConstraint ? null : version, null, FSharpOption<DependencyMagic>.Some(DependencyMagic.Application)));
    }

    /// Whether the module propagates its dependencies (as ShouldPropagateDependencies).
    public static bool PropagateDependencies(ModuleDefinition @this) => ShouldPropagateDependencies(@this);

    /// `ShowMyCode` of the module, or the default (as ResolveShowMyCode).
    public static bool ShowMyCode(ModuleDefinition @this) => ResolveShowMyCode(@this);

    /// "{Publisher} {Name} {Version}" of the module.
    public static string Description(ModuleDefinition @this) =>
        $"{@this.modulePublisher} {@this.moduleName} {@this.moduleVersion}";

    /// Whether the module's package carries its source in the symbol file (ShowMyCode, overridden
    /// by an explicit IncludeSourceInSymbolFile of the resource exposure policy); false when neither is set.
    public static bool IsSymbolSource(ModuleDefinition @this) => ShouldPropagateDependencies(@this);

    /// A policy alone propagates dependencies when it puts the source into the symbol file.
    internal static bool PolicyPropagatesDependencies(ResourceExposurePolicy policy) =>
        policy.sourceInSymbolFile is not null && policy.sourceInSymbolFile.Value;
}

/// Titled log sections.
internal static class SectionModule
{
    /// Writes the heading, then the body indented below it.
    internal static void Single(ILogWriter writer, string heading, Func<Unit> body)
    {
        writer.WriteHeading(heading);
        writer.Indent(FSharpFunc<Unit, Unit>.FromConverter(_ => body()));
    }
}
