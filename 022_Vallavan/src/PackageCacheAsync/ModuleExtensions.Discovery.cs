namespace Vallavan.Workspace;

using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Version = System.Version;

public static partial class ModuleExtensions
{
    /// A module definition with every optional field empty, version 1.0.0.0 and no dependencies.
    public static ModuleDefinition CreateDefault() =>
        new ModuleDefinition(
            null, Guid.Empty, "", "", "", null, "1.0.0.0", null, null, null, null, null,
            SetModule.Empty<ModuleDependency>(), SetModule.Empty<string>(), null, SetModule.Empty<IdRange>(), null,
            null, null, null, null, SetModule.Empty<string>(),
            null, FSharpList<string>.Empty, SetModule.Empty<ModuleVisibility>(), null, null,
            null, SetModule.Empty<PreprocessorSymbol>(), null, null,
            SetModule.Empty<string>(), SetModule.Empty<string>(), null, null, null, FSharpList<string>.Empty, FSharpList<string>.Empty);

    /// The dependency's version as a lower bound; None when the version text does not parse.
    public static FSharpOption<VersionConstraint> ParseDependencyVersionConstraint(ModuleDependency @this)
    {
        string text = string.IsNullOrEmpty(@this.minVersionText) ? @this.versionText : @this.minVersionText;
        return Version.TryParse(text, out var v) ? FSharpOption<VersionConstraint>.Some(VersionConstraint.NewAtLeast(v)) : null;
    }

    /// The module's version; 0.0.0.0 when the version text does not parse.
    public static Version getHighestResolvedVersion(ModuleDefinition @this) =>
        Version.TryParse(@this.moduleVersion, out var v) ? v : new Version(0, 0, 0, 0);

    /// Writes the module to the log as "{Publisher} / {Name} / {Version}", then its ID unless `withId` is `false`.
    public static void WriteTo(ModuleDefinition @this, ILogWriter writer, FSharpOption<bool> withId = null)
    {
        writer.Var("publisher", @this.modulePublisher);
        writer.Text(" / ");
        writer.Var("name", @this.moduleName);
        writer.Text(" / ");
        writer.Var("version", @this.moduleVersion);
        if (!Equals(withId, FSharpOption<bool>.Some(false)))
        {
            writer.Text(" (");
            writer.Var("moduleId", @this.moduleId);
            writer.Text(" )");
        }
    }
}
