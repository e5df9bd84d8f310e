using System;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>
/// Readings of a module definition the module view shows.
/// </summary>
public static class ModuleDefinitionExtensions
{
    static bool IsTrue(FSharpOption<bool> value) => value != null && value.Value;

    /// <summary>
    /// Source download is allowed by the resource exposure policy, else by the older ShowMyCode
    /// setting; unspecified means not allowed.
    /// </summary>
    public static bool AllowDownload(this ModuleDefinition module)
    {
        var policy = module.ResourceExposurePolicy;
        if (policy != null && policy.Value.AllowDownloadingSource != null)
            return policy.Value.AllowDownloadingSource.Value;
        return IsTrue(module.ShowMyCode);
    }

    public static bool IsDownloadAllowedSpecified(this ModuleDefinition module) =>
        module.ShowMyCode != null
        || (module.ResourceExposurePolicy != null && module.ResourceExposurePolicy.Value.AllowDownloadingSource != null);

    /// <summary>
    /// A module whose source is neither downloadable, debuggable nor part of its symbols is
    /// protected: it gives no symbol source.
    /// </summary>
    public static bool IsProtected(this ModuleDefinition module)
    {
        var policy = module.ResourceExposurePolicy;
        var debugging = policy != null && IsTrue(policy.Value.AllowDebugging);
        var inSymbols = policy != null && IsTrue(policy.Value.IncludeSourceInSymbolFile);
        return !(module.AllowDownload() || debugging || inSymbols);
    }

    public static bool IsPropagateDependenciesTrue(this ModuleDefinition module) => IsTrue(module.PropagateDependencies);

    /// <summary>
    /// The runtime version as text; a missing or unreadable runtime is an error with the reason.
    /// </summary>
    public static FSharpResult<string, string> TryGetRuntime(this ModuleDefinition module)
    {
        var runtime = module.Runtime;
        if (runtime == null || string.IsNullOrWhiteSpace(runtime.Value))
            return FSharpResult<string, string>.NewError("No runtime specified.");
        return System.Version.TryParse(runtime.Value.Trim(), out var version)
            ? FSharpResult<string, string>.NewOk($"Runtime {version}")
            : FSharpResult<string, string>.NewError($"Invalid runtime version \"{runtime.Value}\".");
    }

    public static string PrettyDescriptor(this ModuleDefinition module) =>
        $"{module.Name} by {module.Publisher} {module.Version}";
}
