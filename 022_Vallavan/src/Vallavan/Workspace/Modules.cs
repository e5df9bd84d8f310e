namespace Vallavan.Workspace;

using Microsoft.FSharp.Core;
using PackageCacheAsync;
using Vallavan.Basis;
using Version = System.Version;

/// Resolved modules of standard libraries.
[RequireQualifiedAccess]
public static class Modules
{
    /// Resolved module of `System`.
    public static BasicModuleData System => BuiltInModules.SystemModule;

    /// Resolved module `SystemApplication`.
    public static BasicModuleData SystemApplication => BuiltInModules.SystemApplicationModule;
    /// Resolved module of the default `Application`.
    public static BasicModuleData Application => BuiltInModules.ApplicationModule;

    /// Resolved module of the default `BaseApplication`.
    public static BasicModuleData BaseApplication => BuiltInModules.BaseApplicationModule;

    /// The `Artificial` module.
    public static ModuleDefinition Artificial => BuiltInModules.ArtificialModule;

    /// The `ShowMyCode` default.
    public static bool DefaultShowMyCode => BuiltInModules.DefaultFlag;

    /// The default target profile.
    public static ModuleTarget DefaultTarget => BuiltInModules.CloudTarget;

    /// The default value of `PropagateDependencies`.
    public static bool DefaultPropagateDependencies => BuiltInModules.AltFlag;

    /// Try to parse a version from its numerical string format (e.g. "1.2.3" or "4")
    public static Microsoft.FSharp.Core.FSharpOption<Version> TryParseVersion(string version) => Version.TryParse(version != null && !version.Contains(".") ? version + ".0" : version, out var v) == true ? Microsoft.FSharp.Core.FSharpOption<Version>.Some(v) : null;

    /// Whether the second version is compatible with the first, i.e. has the same major version. If parsing versions fails, the versions are only allowed to be exactly the same.
    public static bool IsVersionCompatibleString(string sourceVersion, string targetVersion)
    {
        // Both versions must parse before any major-version check happens. If either fails, the
        // code falls back to comparing the raw text.
        if (TryParseVersion(sourceVersion) is Microsoft.FSharp.Core.FSharpOption<Version> o && TryParseVersion(targetVersion) is Microsoft.FSharp.Core.FSharpOption<Version> t)
        {
            var source = o.Value;
            var target = t.Value;
            // Only the major version matters; for example, "2.9" is compatible with "2.0", while
            // "3.0" is not.
            return source.Major == target.Major;
        }
        else
        {
            // The fallback is an exact, case-sensitive match after trimming, so " abc " equals
            // "abc". This throws if either string is null.
            return sourceVersion.Trim() == targetVersion.Trim();
        }
    }
}
