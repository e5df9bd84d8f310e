namespace Vallavan.Workspace
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Reflection;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections.Immutable;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Concurrent;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    [Serializable()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public partial class PackageCachePathSettingResolver : IPackageCachePathSettingResolver
    {
        /// <summary>
        /// The options are kept as passed to New and are not copied.
        /// </summary>
        internal ALPackageCachePathSettingResolverOptions options;
        internal string name;
        /// <summary>
        /// Lazy wrapper, so reading the user settings file is deferred until its value is first
        /// requested, then reused.
        /// </summary>
        internal Lazy<FSharpOption<AlPackageCachePathSetting>> vscodeUserSetting;
        /// <summary>
        /// Factory that returns the interface type, so callers depend only on
        /// IPackageCachePathSettingResolver.
        /// </summary>
        public static IPackageCachePathSettingResolver New(ALPackageCachePathSettingResolverOptions options) => new PackageCachePathSettingResolver(options);
        /// <summary>
        /// The resolver a workspace source is opened with: the modules' own .vscode/settings.json, read through a
        /// provider of the source made as WorkspaceStartupAgent.Create makes its own (no .code-workspace or user
        /// settings). Blocks while the file provider is created.
        /// </summary>
        public static IPackageCachePathSettingResolver ForSource(WorkspaceSourceRef source, Serilog.ILogger logger) =>
            New(new ALPackageCachePathSettingResolverOptions(FSharpAsync.RunSynchronously(source.CreateFileProviderAsync(logger), null, null), null, null, logger));
    }
}
