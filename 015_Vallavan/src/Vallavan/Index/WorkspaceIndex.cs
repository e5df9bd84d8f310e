/*
 * Bundles the settings for starting a workspace loading agent, pairs a loaded symbol index with
 * the temporary package cache it relies on, and offers static entry points that build both. The
 * options record goes to WorkspaceSymbolIndexHelper, whose constructor forwards every setting to
 * its WorkspaceStartupAgent base but passes the cache helper's Agent rather than the helper
 * itself. TempWorkspaceSymbolIndex ties an index to its cache, so disposing the pair releases the
 * cache. Its Lookup matches one object reference against the index and then fetches that object
 * synchronously from the index's workspace agent. Both static methods return delayed asyncs, so no
 * work starts until the async is run.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace Vallavan.Index
{
    /// <summary>
    /// Immutable record of every input WorkspaceSymbolIndexHelper needs. All fields are set once in
    /// the constructor and exposed only through getters, so changing a setting means building a new
    /// instance.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WorkspaceSymbolIndexHelperOptions
    {
        internal readonly FileSystem.IFileProvider fileProvider;
        internal readonly Workspace.WorkspaceSourceRef sourceRef;
        internal readonly Workspace.PackageResolutionDepth packageResolutionDepth;
        internal readonly bool isResolvingModulesUsingPackageCache;
        /// <summary>
        /// Maps a file path to the list of package-cache locations to search for it. An empty list
        /// gives the resolver nothing to offer for that path.
        /// </summary>
        internal readonly FSharpFunc<FileSystem.FilePath, FSharpList<Workspace.PackageCachePathResolution>> packageCachePathResolver;
        internal readonly Workspace.TempPackageCacheHelper tempPackageCache;
        internal readonly Workspace.ModuleFormats acceptedModuleFormats;
        internal readonly bool keepObjectsInMemory;
        /// <summary>
        /// Optional event carrying an object's info and a Guid. As an FSharpOption, a null value
        /// means None, meaning no event was supplied.
        /// </summary>
        internal readonly FSharpOption<FSharpEvent<Tuple<Workspace.AlObjectInfo, Guid>>> onObject;
        internal readonly Workspace.Synchronicity loading;
        /// <summary>
        /// Parser taking the source file info, the active preprocessor symbols and the compiler
        /// directives, and producing a parsed compilation unit.
        /// </summary>
        internal readonly FSharpFunc<Tuple<Workspace.SourceFileInfo, FSharpSet<Syntax.PreprocessorSymbol>, FSharpList<Syntax.CompilerDirective>>, Workspace.CompilationUnitFile> parser;
        internal readonly Serilog.ILogger logger;
        /// <summary>
        /// Receives operations wrapping PrismEvent values and returns an async that must be run for
        /// the reaction to take effect.
        /// </summary>
        internal readonly FSharpFunc<Basis.Operation<Basis.PrismEvent>, FSharpAsync<Unit>> reactor;
        /// <summary>
        /// Stores the arguments exactly as given, with no checks. A null reference argument is kept
        /// as is, and any failure appears only where the field is later used.
        /// </summary>
        public WorkspaceSymbolIndexHelperOptions(FileSystem.IFileProvider fileProvider, Workspace.WorkspaceSourceRef sourceRef, Workspace.PackageResolutionDepth packageResolutionDepth,
            bool isResolvingModulesUsingPackageCache, FSharpFunc<FileSystem.FilePath, FSharpList<Workspace.PackageCachePathResolution>> packageCachePathResolver,
            Workspace.TempPackageCacheHelper tempPackageCache, Workspace.ModuleFormats acceptedModuleFormats, bool keepObjectsInMemory,
            FSharpOption<FSharpEvent<Tuple<Workspace.AlObjectInfo, Guid>>> onObject, Workspace.Synchronicity loading,
            FSharpFunc<Tuple<Workspace.SourceFileInfo, FSharpSet<Syntax.PreprocessorSymbol>, FSharpList<Syntax.CompilerDirective>>, Workspace.CompilationUnitFile> parser, Serilog.ILogger logger,
            FSharpFunc<Basis.Operation<Basis.PrismEvent>, FSharpAsync<Unit>> reactor)
        {
            this.fileProvider = fileProvider;
            this.sourceRef = sourceRef;
            this.packageResolutionDepth = packageResolutionDepth;
            this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
            this.packageCachePathResolver = packageCachePathResolver;
            this.tempPackageCache = tempPackageCache;
            this.acceptedModuleFormats = acceptedModuleFormats;
            this.keepObjectsInMemory = keepObjectsInMemory;
            this.onObject = onObject;
            this.loading = loading;
            this.parser = parser;
            this.logger = logger;
            this.reactor = reactor;
        }
        /// <summary>
        /// The sequence numbers in these CompilationMapping attributes set the field order that F#
        /// reflection reports for this record. They do not follow the constructor's parameter
        /// order, so keep them consistent when adding or reordering fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Microsoft.FSharp.Core.FSharpFunc<Vallavan.FileSystem.FilePath, Microsoft.FSharp.Collections.FSharpList<Vallavan.Workspace.PackageCachePathResolution>> PackageCachePathResolver
        {
            get
            {
                return this.packageCachePathResolver;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FileSystem.IFileProvider FileProvider
        {
            get
            {
                return this.fileProvider;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Workspace.ModuleFormats AcceptedModuleFormats
        {
            get
            {
                return this.acceptedModuleFormats;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public bool IsResolvingModulesUsingPackageCache
        {
            get
            {
                return this.isResolvingModulesUsingPackageCache;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public bool KeepObjectsInMemory
        {
            get
            {
                return this.keepObjectsInMemory;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public Workspace.Synchronicity Loading
        {
            get
            {
                return this.loading;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public Serilog.ILogger Logger
        {
            get
            {
                return this.logger;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.Operation<Vallavan.Basis.PrismEvent>, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> Reactor
        {
            get
            {
                return this.reactor;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public Workspace.TempPackageCacheHelper TempPackageCache
        {
            get
            {
                return this.tempPackageCache;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpOption<FSharpEvent<Tuple<Workspace.AlObjectInfo, Guid>>> OnObject
        {
            get
            {
                return this.onObject;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpFunc<Tuple<Workspace.SourceFileInfo, FSharpSet<Syntax.PreprocessorSymbol>, FSharpList<Syntax.CompilerDirective>>, Workspace.CompilationUnitFile> Parser
        {
            get
            {
                return this.parser;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public Workspace.PackageResolutionDepth PackageResolutionDepth
        {
            get
            {
                return this.packageResolutionDepth;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public Workspace.WorkspaceSourceRef SourceRef
        {
            get
            {
                return this.sourceRef;
            }
        }
        /// <summary>
        /// Formats the record with F# structured %+A printing. The output therefore includes
        /// whatever the logger, functions and provider print as.
        /// </summary>
        public override string ToString()
        {
            return PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSymbolIndexHelperOptions, string>, Unit, string, string, WorkspaceSymbolIndexHelperOptions>("%+A")).Invoke(this);
        }
    }
    /// <summary>
    /// Result of loading a temporary workspace. It owns the temp package cache, which it disposes,
    /// while the symbol index is only carried along and is left undisposed.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TempWorkspaceSymbolIndex : IEquatable<TempWorkspaceSymbolIndex>, System.Collections.IStructuralEquatable, IDisposable
    {
        internal readonly WorkspaceSymbolIndex symbolIndex;
        internal readonly Workspace.TempPackageCacheHelper tempPackageCache;
        /// <summary>
        /// Takes ownership of tempPackageCache for disposal. The caller should not dispose the same
        /// helper separately.
        /// </summary>
        public TempWorkspaceSymbolIndex(WorkspaceSymbolIndex symbolIndex, Workspace.TempPackageCacheHelper tempPackageCache)
        {
            this.symbolIndex = symbolIndex;
            this.tempPackageCache = tempPackageCache;
        }
        public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<TempWorkspaceSymbolIndex, string>, Unit, string, string, TempWorkspaceSymbolIndex>("%+A")).Invoke(this);
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WorkspaceSymbolIndex SymbolIndex
        {
            get
            {
                return this.symbolIndex;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Workspace.TempPackageCacheHelper TempPackageCache
        {
            get
            {
                return this.tempPackageCache;
            }
        }
        /// <summary>
        /// Uses F#'s generic equality comparer, so the hash agrees with the IEquatable Equals
        /// below.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Folds the two field hashes into one accumulator, tempPackageCache first and symbolIndex
        /// second. Swapping that order changes every hash value.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this is null)
            {
                return 0;
            }
            else
            {
                {
                    int num = 0;
                    // Starting from num = 0, the shift terms vanish, so this step gives the
                    // constant plus the cache hash. The next step mixes that result, shifted left
                    // by 6 and right by 2, with the index hash.
                    num = -1640531527
                          + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Workspace.TempPackageCacheHelper>(
                              comp, this.tempPackageCache)
                             + ((num << 6) + (num >> 2)));
                    num = -1640531527
                          + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<WorkspaceSymbolIndex>(
                              comp, this.symbolIndex)
                             + ((num << 6) + (num >> 2)));
                    return num;
                }
            }
        }
        /// <summary>
        /// The as cast yields null for objects of other types, and the typed Equals then returns
        /// false.
        /// </summary>
        public override bool Equals(object obj) { return Equals(obj as TempWorkspaceSymbolIndex); }
        /// <summary>
        /// Compares with the supplied comparer, symbolIndex first. The cache helper is compared
        /// only when the indexes match, and a null obj gives false.
        /// </summary>
        public bool Equals(TempWorkspaceSymbolIndex obj, System.Collections.IEqualityComparer comp)
        {
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                {
                    if (!(obj is null))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<WorkspaceSymbolIndex>(
                            comp, this.symbolIndex, obj.symbolIndex))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<
                                Workspace.TempPackageCacheHelper>(comp, this.tempPackageCache, obj.tempPackageCache);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns false for any obj that is not a TempWorkspaceSymbolIndex, including null, before
        /// the field comparison runs.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            return obj is TempWorkspaceSymbolIndex tWSI ? Equals(tWSI, comp) : false;
        }
        /// <summary>
        /// Returns the index's context-free symbol number for the reference, together with the
        /// AlObject it names. This call blocks the calling thread until the object has loaded.
        /// </summary>
        public Tuple<int, Vallavan.Syntax.AlObject> Lookup(Vallavan.Syntax.ObjectReference oref)
        {
            // TryExactlyOne gives None when no entry matches and also when several do. Both cases
            // end in the failwith-style Object not found in index exception, so an ambiguous name
            // reports the same error as a missing one.
            Workspace.QualifiedObjectReference qualifiedRef = SeqModule.TryExactlyOne<Workspace.QualifiedObjectReference>(SeqModule.Filter<Workspace.QualifiedObjectReference>(new GraphTraversal.WorkspaceFactories.ObjectReferenceNameMatcher(oref), this.symbolIndex.ObjectReferences)) is FSharpOption<Workspace.QualifiedObjectReference> match
                ? match.Value : PrintfModule.PrintFormatToStringThenFail<Workspace.QualifiedObjectReference, Workspace.QualifiedObjectReference>(new PrintfFormat<Workspace.QualifiedObjectReference, Unit, string, Workspace.QualifiedObjectReference, Vallavan.Syntax.ObjectReference>("Object not found in index: %A%P()", new object[] { oref }, new Type[] { typeof(Vallavan.Syntax.ObjectReference) }));
            // Works out how the object must be fetched for this qualified reference. The result
            // feeds straight into GetObjectAsync, so the reference must already be resolved.
            Workspace.ObjectLookupAction lookupAction = ObjectLookupActionExtensions.ResolveObjectLookupAction(this.symbolIndex, qualifiedRef);
            // RunSynchronously with null timeout and token waits indefinitely with no
            // cancellation. Only the Item of the returned module item is kept.
            Vallavan.Syntax.AlObject item = FSharpAsync.RunSynchronously<Workspace.ModuleItem<Vallavan.Syntax.AlObject>>(Workspace.IWorkspaceAgentExtensions.GetObjectAsync(this.symbolIndex.options.workspaceAgent, qualifiedRef, lookupAction), null, null).Item;
            // The symbol number is computed from the same qualified reference used for the fetch,
            // so both halves of the tuple refer to one object.
            return Tuple.Create<int, Vallavan.Syntax.AlObject>(this.symbolIndex.ContextFreeObjectSymbol(qualifiedRef), item);
        }
        /// <summary>
        /// Explicit implementation, so Dispose is reached only through an IDisposable reference or
        /// a using block, and it releases the package cache alone.
        /// </summary>
        void IDisposable.Dispose() { ((IDisposable)(this.tempPackageCache)).Dispose(); }
        /// <summary>
        /// Uses F# equivalence-relation equality on each field, symbolIndex checked before
        /// tempPackageCache. A null obj gives false.
        /// </summary>
        public bool Equals(TempWorkspaceSymbolIndex obj)
        {
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                {
                    if (!(obj is null))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<WorkspaceSymbolIndex>(this.symbolIndex, obj.symbolIndex))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Workspace.
                                TempPackageCacheHelper>(this.tempPackageCache, obj.tempPackageCache);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Startup agent that also keeps its full options record, so the TempPackageCacheHelper stays
    /// reachable alongside the base agent that only receives the helper's Agent.
    /// </summary>
    [Serializable]
    public class WorkspaceSymbolIndexHelper : WorkspaceStartupAgent
    {
        /// <summary>
        /// Copies the options into WorkspaceStartupAgentOptions positionally. The argument order
        /// must match that constructor, and tempPackageCache is replaced by its Agent here.
        /// </summary>
        internal WorkspaceSymbolIndexHelper(WorkspaceSymbolIndexHelperOptions options)
            : base(new WorkspaceStartupAgentOptions(options.fileProvider, options.sourceRef, options.packageResolutionDepth,
                options.isResolvingModulesUsingPackageCache, options.packageCachePathResolver, options.tempPackageCache.Agent,
                options.acceptedModuleFormats, options.keepObjectsInMemory, options.onObject, options.loading, options.parser,
                options.logger, options.reactor))
        {
            this.options = options;
        }

        /// <summary>
        /// Set only after the base constructor has finished, so base-class code running during
        /// construction sees it as null.
        /// </summary>
        internal WorkspaceSymbolIndexHelperOptions options;
        /// <summary>
        /// Each optional argument left as null counts as None, and the factory applies its own
        /// value for it. Delay defers calling the factory until the async runs, and each run calls
        /// it again.
        /// </summary>
        public static FSharpAsync<Tuple<IWorkspaceStartupAgent, Workspace.TempPackageCacheHelper>> CreateDefaultAsync(Workspace.WorkspaceSourceRef sourceRef, Serilog.ILogger logger, FSharpOption<FSharpFunc<Basis.Operation<Basis.PrismEvent>, FSharpAsync<Unit>>> reactor = null, FSharpOption<Workspace.PackageResolutionDepth> packageResolutionDepth = null, FSharpOption<bool> keepObjectsInMemory = null, FSharpOption<FSharpEvent<Tuple<Workspace.AlObjectInfo, Guid>>> onObjectEvent = null, FSharpOption<Workspace.Synchronicity> loading = null, FSharpOption<bool> isResolvingModulesUsingPackageCache = null, FSharpOption<Workspace.ModuleFormats> acceptedModuleFormats = null) => DefaultAsyncBuilder.Delay<Tuple<IWorkspaceStartupAgent, Workspace.TempPackageCacheHelper>>(new GraphTraversal.WorkspaceFactories.TempPackageCacheFactory(sourceRef, logger, reactor, packageResolutionDepth, keepObjectsInMemory, onObjectEvent, loading, isResolvingModulesUsingPackageCache, acceptedModuleFormats));

        /// <summary>
        /// Returns a delayed async that builds a default symbol index together with its temp
        /// package cache when run. The caller owns the resulting TempWorkspaceSymbolIndex and
        /// should dispose it to release the cache.
        /// </summary>
        public static FSharpAsync<TempWorkspaceSymbolIndex> LoadTempWorkspaceAsync(Workspace.WorkspaceSourceRef sourceRef, Serilog.ILogger logger, FSharpOption<FSharpEvent<Tuple<Workspace.AlObjectInfo, Guid>>> onObjectEvent = null, FSharpOption<bool> keepObjectsInMemory = null) => DefaultAsyncBuilder.Delay<TempWorkspaceSymbolIndex>(new GraphTraversal.WorkspaceFactories.CreateDefaultSymbolIndex(sourceRef, logger, onObjectEvent, keepObjectsInMemory));
    }
}
