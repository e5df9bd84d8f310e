/*
 * Start-up state for a package cache module agent, shaped as an F# record and union.
 * InitialPackageOptions holds the inputs for extracting a package. InitialPackageCacheModuleState
 * chooses between that and a folder already in the cache. The union's shared properties test the
 * case with a type check and read the matching field, so callers get the cache provider, module,
 * logger or folder without matching on the case themselves. Every field is read-only once built.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    /// <summary>Inputs of a package cache module agent that extracts a package file into the cache.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class InitialPackageOptions
    {
        internal readonly IFileProvider cacheProvider;
        internal readonly IFileAccessor packageAccessor;
        internal readonly FilePath subpath;
        internal readonly ModuleDefinition moduleDefinition;
        internal readonly FSharpOption<PackageSignature> signature;
        /// <summary>
        /// Keyed by module Guid; each entry is a predicate over a module definition.
        /// </summary>
        internal readonly FSharpMap<Guid, FSharpFunc<ModuleDefinition, bool>> memoryMirror;
        internal readonly ILogger logger;

        /// <summary>
        /// Stores each argument as given; no argument is checked.
        /// </summary>
        public InitialPackageOptions(IFileProvider cacheProvider, IFileAccessor packageAccessor, FilePath subpath, ModuleDefinition moduleDefinition, FSharpOption<PackageSignature> signature, FSharpMap<Guid, FSharpFunc<ModuleDefinition, bool>> memoryMirror, ILogger logger)
        {
            this.cacheProvider = cacheProvider;
            this.packageAccessor = packageAccessor;
            this.subpath = subpath;
            this.moduleDefinition = moduleDefinition;
            this.signature = signature;
            this.memoryMirror = memoryMirror;
            this.logger = logger;
        }

        public IFileProvider CacheProvider => cacheProvider;
        public IFileAccessor PackageAccessor => packageAccessor;
        public FilePath Subpath => subpath;
        public ModuleDefinition ModuleDefinition => moduleDefinition;
        public FSharpOption<PackageSignature> Signature => signature;
        public FSharpMap<Guid, FSharpFunc<ModuleDefinition, bool>> MemoryMirror => memoryMirror;
        public ILogger Logger => logger;
    }

    /// <summary>
    /// How a package cache module agent starts: from a package file to extract (Package) or from a
    /// folder already in the cache (Directory).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class InitialPackageCacheModuleState
    {
        public static class Tags
        {
            /// <summary>
            /// The tag numbers follow case order: Package first, Directory second.
            /// </summary>
            public const int Package = 0;
            public const int Directory = 1;
        }

        public sealed class Package : InitialPackageCacheModuleState
        {
            internal readonly InitialPackageOptions item;
            /// <summary>
            /// The case constructors are internal, so other assemblies build cases through
            /// NewPackage and NewDirectory.
            /// </summary>
            internal Package(InitialPackageOptions item) { this.item = item; }
            public InitialPackageOptions Item => item;
        }

        public sealed class Directory : InitialPackageCacheModuleState
        {
            internal readonly InitialPackageDirectoryOptions item;
            internal Directory(InitialPackageDirectoryOptions item) { this.item = item; }
            public InitialPackageDirectoryOptions Item => item;
        }

        public static InitialPackageCacheModuleState NewPackage(InitialPackageOptions item) => new Package(item);
        public static InitialPackageCacheModuleState NewDirectory(InitialPackageDirectoryOptions item) => new Directory(item);

        /// <summary>
        /// Any instance that is not a Directory reports the Package tag.
        /// </summary>
        public int Tag => this is Directory ? Tags.Directory : Tags.Package;
        public bool IsPackage => this is Package;
        public bool IsDirectory => this is Directory;

        /// <summary>The package file, or the cache folder.</summary>
        public FileName FileName => this is Package p ? FileName.NewFile(p.item.packageAccessor.Path) : FileName.NewDirectory(((Directory)this).item.subpath);

        /// <summary>The module's folder, relative to FileProvider.</summary>
        public FilePath LocalPath => this is Package p ? p.item.subpath : ((Directory)this).item.subpath;

        /// <summary>
        /// Both cases carry a cache provider, so this property and the next two read the same field
        /// from whichever case holds it.
        /// </summary>
        public IFileProvider FileProvider => this is Package p ? p.item.cacheProvider : ((Directory)this).item.cacheProvider;

        public ModuleDefinition Module => this is Package p ? p.item.moduleDefinition : ((Directory)this).item.moduleDefinition;

        public ILogger Logger => this is Package p ? p.item.logger : ((Directory)this).item.logger;

        /// <summary>
        /// Only the Directory case carries a reactor. A Package start gets PrismReactors.Noop, so
        /// callers always have a reactor to invoke.
        /// </summary>
        public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor => this is Directory d ? d.item.reactor : PrismReactors.Noop;

        /// <summary>
        /// Names the case and its subpath, so a package start and a folder start with the same
        /// subpath print differently.
        /// </summary>
        public override string ToString() => this is Package p ? $"Package {p.item.subpath}" : $"Directory {((Directory)this).item.subpath}";
    }
}
