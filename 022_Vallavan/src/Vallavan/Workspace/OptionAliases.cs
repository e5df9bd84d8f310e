/*
 * Gives the agent options and file stamp fields the names that other code uses, and lists the tag
 * numbers of the package path setting resolution cases.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    // The options under the names the agents' message-loop closures use.

    public sealed partial class WorkspaceAgentOptions
    {
        /// <summary>
        /// Each alias only returns the backing field under another name; nothing is copied or
        /// computed.
        /// </summary>
        internal IFileProvider fileProvider => fileSource;
        internal IPackageCacheAgent packageCache => packageAgent;
        /// <summary>
        /// keepConnected is the keepInMemory flag under a different name, not a separate setting.
        /// </summary>
        internal bool keepConnected => keepInMemory;
        /// <summary>The discovery agent holds the required modules the workspace starts agents for.</summary>
        internal IWorkspaceDiscoveryAgent manifest => discoveryAgent;
        internal ILogger logger => logSink;
        internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor => reactorHandler;
    }

    public sealed partial class WorkspacePackageCacheModuleAgentOptions
    {
        internal IPackageCacheModuleAgent package => PackageCacheModuleAgent;
        internal ICompilationUnitParserAgent parser => CompilationUnitParserAgent;
        /// <summary>
        /// retainFullFiles reads KeepInMemoryFlag, so it has the same meaning as keepConnected
        /// above.
        /// </summary>
        internal bool retainFullFiles => KeepInMemoryFlag;
        internal ILogger logger => ActiveLogger;
        internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reportOperation => ReactorFunction;
    }

    public sealed partial class WorkspaceSourceModuleAgentOptions
    {
        /// <summary>
        /// In the source module options, the reactor function is exposed as reportOperation.
        /// </summary>
        internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reportOperation => reactor;
    }

    public sealed partial class FileStamp
    {
        internal FilePath path => filePath;
        internal FSharpOption<FilePath> physicalPath => physicalFilePath;
        internal System.DateTimeOffset timestamp => timestampValue;
    }

    public abstract partial class PackagePathSettingResolution
    {
        public static class Tags
        {
            /// <summary>
            /// The tag numbers run from 0 to 4 in this order, and code that switches on a tag
            /// compares against these exact numbers.
            /// </summary>
            public const int PrismSpecial = 0;
            public const int ModuleVSCodeSettings = 1;
            public const int WorkspaceFile = 2;
            public const int VSCodeUserSettings = 3;
            public const int Default = 4;
        }
    }
}
