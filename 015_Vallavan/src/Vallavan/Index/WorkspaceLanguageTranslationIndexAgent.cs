/*
 * Keeps the translation-file metadata for a workspace's modules and fronts a mailbox agent that
 * owns per-module, per-language-pair translation indexes. The options record bundles the symbol
 * index, a module-to-metadata map, the source and target language sets and a logger, and gives
 * them F# structural equality and hashing. Metadata queries are answered directly from that
 * record: an object reference is widened to its own module plus the extension modules the symbol
 * index reports. Finding, creating, destroying and disposing indexes are posted as messages to the
 * mailbox processor, which handles them one at a time. Every public agent member first checks
 * InitializationStage and fails if the instance is not yet initialized.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Vallavan.Index;

/// <summary>
/// Immutable record of everything the agent needs. Equality and hashing cover all five fields.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
internal sealed class WorkspaceLanguageTranslationIndexAgentOptions :
    IEquatable<WorkspaceLanguageTranslationIndexAgentOptions>, IStructuralEquatable
{
    /// <summary>
    /// Backing field for Symbols. The agent calls FindObjectExtensionModules on it to find the
    /// modules that extend an object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSymbolIndex SymbolIndex;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    internal WorkspaceSymbolIndex Symbols
    {
        [DebuggerNonUserCode]
        get
        {
            return SymbolIndex;
        }
    }

    /// <summary>
    /// Maps a module id to the translation files that apply to it. A module with no entry is
    /// treated as having no files, not as an error.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ImmutableDictionary<Guid, ImmutableArray<ApplicableTranslationFileMetadata>> ModuleMetadataMap;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    internal ImmutableDictionary<Guid, ImmutableArray<ApplicableTranslationFileMetadata>> ModuleMetadata
    {
        [DebuggerNonUserCode]
        get
        {
            return ModuleMetadataMap;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ImmutableHashSet<LanguageTag> SourceLanguageSet;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    internal ImmutableHashSet<LanguageTag> SourceLanguages
    {
        [DebuggerNonUserCode]
        get
        {
            return SourceLanguageSet;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ImmutableHashSet<LanguageTag> TargetLanguageSet;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    internal ImmutableHashSet<LanguageTag> TargetLanguages
    {
        [DebuggerNonUserCode]
        get
        {
            return TargetLanguageSet;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ILogger LoggerInstance;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    internal ILogger Logger
    {
        [DebuggerNonUserCode]
        get
        {
            return LoggerInstance;
        }
    }

    /// <summary>
    /// Stores the given references as they are. Nothing is validated or copied, so null arguments
    /// are kept and only fail when later used.
    /// </summary>
    internal WorkspaceLanguageTranslationIndexAgentOptions(WorkspaceSymbolIndex symbols, ImmutableDictionary<Guid, ImmutableArray<ApplicableTranslationFileMetadata>> moduleMetadata, ImmutableHashSet<LanguageTag> sourceLanguages, ImmutableHashSet<LanguageTag> targetLanguages, ILogger logger)
    {
        SymbolIndex = symbols;
        ModuleMetadataMap = moduleMetadata;
        SourceLanguageSet = sourceLanguages;
        TargetLanguageSet = targetLanguages;
        LoggerInstance = logger;
    }

    public override string ToString()
    {
        // Formats the record with the F# "%+A" structured printer, so the output shows the field
        // names with their values.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceLanguageTranslationIndexAgentOptions, string>>(new PrintfFormat<FSharpFunc<WorkspaceLanguageTranslationIndexAgentOptions, string>, Unit, string, string, WorkspaceLanguageTranslationIndexAgentOptions>("%+A")).Invoke(this);
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Folds the field hashes into an accumulator that starts at 0, going from the logger back to
    /// the symbol index. Each step adds a fixed constant, the field's hash and (acc &lt;&lt; 6) +
    /// (acc &gt;&gt; 2). On the first step acc is 0, so the shift terms are 0 and the result is the
    /// constant plus the logger's hash. The result depends on field order, so keep this order
    /// consistent with the equality methods when adding a field.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int acc = 0;
            acc = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, LoggerInstance) + ((acc << 6) + (acc >> 2));
            acc = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, TargetLanguageSet) + ((acc << 6) + (acc >> 2));
            acc = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, SourceLanguageSet) + ((acc << 6) + (acc >> 2));
            acc = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ModuleMetadataMap) + ((acc << 6) + (acc >> 2));
            acc = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, SymbolIndex) + ((acc << 6) + (acc >> 2));
            return acc;
        }
        return 0;
    }

    /// <summary>
    /// The "as" cast turns an object of any other type into null. The typed overload then returns
    /// false for it.
    /// </summary>
    public override bool Equals(object obj)
    {
        return Equals(obj as WorkspaceLanguageTranslationIndexAgentOptions);
    }

    /// <summary>
    /// Compares the fields in declaration order with F# equivalence-relation equality and stops at
    /// the first mismatch. All five fields, the logger included, must match for two options to be
    /// equal.
    /// </summary>
    public bool Equals(WorkspaceLanguageTranslationIndexAgentOptions obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(SymbolIndex, obj.SymbolIndex))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ModuleMetadataMap, obj.ModuleMetadataMap))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(SourceLanguageSet, obj.SourceLanguageSet))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(TargetLanguageSet, obj.TargetLanguageSet))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(LoggerInstance, obj.LoggerInstance);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// IStructuralEquatable variant. It passes the caller's comparer to each field comparison
    /// instead of using the default equality.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj is WorkspaceLanguageTranslationIndexAgentOptions workspaceLanguageTranslationIndexAgentOptions)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, SymbolIndex, workspaceLanguageTranslationIndexAgentOptions.SymbolIndex))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ModuleMetadataMap, workspaceLanguageTranslationIndexAgentOptions.ModuleMetadataMap))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, SourceLanguageSet, workspaceLanguageTranslationIndexAgentOptions.SourceLanguageSet))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, TargetLanguageSet, workspaceLanguageTranslationIndexAgentOptions.TargetLanguageSet))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, LoggerInstance, workspaceLanguageTranslationIndexAgentOptions.LoggerInstance);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }
}

/// <summary>
/// Public entry point for translation-index management. Queries answer from the options, and index
/// lifecycle work is done by messages to the mailbox processor.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class WorkspaceLanguageTranslationIndexAgent : IDisposable
{
    /// <summary>
    /// Set at construction and only read afterwards. Metadata queries use it directly without going
    /// through the mailbox.
    /// </summary>
    internal WorkspaceLanguageTranslationIndexAgentOptions options;

    internal bool disposed;

    /// <summary>
    /// Backing event for ModuleTranslationIndexCreated. Subscribers attach through its Publish
    /// object.
    /// </summary>
    internal FSharpEvent<ImmutableArray<ModuleLanguageKey>> moduleTranslationIndexCreated;

    /// <summary>
    /// Backing event for ModuleTranslationIndexDestroyed, wired the same way as the created event.
    /// </summary>
    internal FSharpEvent<ImmutableArray<ModuleLanguageKey>> moduleTranslationIndexDestroyed;

    /// <summary>
    /// Receives every find, create, destroy and dispose request. The mailbox processes messages one
    /// at a time, so requests are handled in posting order.
    /// </summary>
    internal FSharpMailboxProcessor<WorkspaceLanguageTranslationIndexAgentMessage> agent;

    /// <summary>
    /// Read with Volatile.Read by every member, and anything below 1 makes the member call FailInit
    /// and throw. The volatile read means another thread sees the completed value rather than a
    /// stale one.
    /// </summary>
    internal int InitializationStage;

    /// <summary>
    /// Returned straight from the options. No mailbox round trip is needed.
    /// </summary>
    public ImmutableHashSet<LanguageTag> SourceLanguages
    {
        get
        {
            if (Volatile.Read(ref InitializationStage) < 1)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return options.SourceLanguageSet;
        }
    }

    public ImmutableHashSet<LanguageTag> TargetLanguages
    {
        get
        {
            if (Volatile.Read(ref InitializationStage) < 1)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            return options.TargetLanguageSet;
        }
    }

    /// <summary>
    /// Add and remove forward the handler to the underlying F# event's Publish object, which is
    /// viewed through IDelegateEvent.
    /// </summary>
    public event FSharpHandler<ImmutableArray<ModuleLanguageKey>> ModuleTranslationIndexCreated
    {
        add
        {
            if (Volatile.Read(ref InitializationStage) < 1)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            FSharpEvent<ImmutableArray<ModuleLanguageKey>> fSharpEvent = moduleTranslationIndexCreated;
            FSharpHandler<ImmutableArray<ModuleLanguageKey>> handler = value;
            ((IDelegateEvent<FSharpHandler<ImmutableArray<ModuleLanguageKey>>>)(object)fSharpEvent.Publish).AddHandler(handler);
        }
        remove
        {
            if (Volatile.Read(ref InitializationStage) < 1)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            FSharpEvent<ImmutableArray<ModuleLanguageKey>> fSharpEvent = moduleTranslationIndexCreated;
            FSharpHandler<ImmutableArray<ModuleLanguageKey>> handler = value;
            ((IDelegateEvent<FSharpHandler<ImmutableArray<ModuleLanguageKey>>>)(object)fSharpEvent.Publish).RemoveHandler(handler);
        }
    }

    /// <summary>
    /// Same forwarding as the created event, but against the destroyed event.
    /// </summary>
    public event FSharpHandler<ImmutableArray<ModuleLanguageKey>> ModuleTranslationIndexDestroyed
    {
        add
        {
            if (Volatile.Read(ref InitializationStage) < 1)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            FSharpEvent<ImmutableArray<ModuleLanguageKey>> fSharpEvent = moduleTranslationIndexDestroyed;
            FSharpHandler<ImmutableArray<ModuleLanguageKey>> handler = value;
            ((IDelegateEvent<FSharpHandler<ImmutableArray<ModuleLanguageKey>>>)(object)fSharpEvent.Publish).AddHandler(handler);
        }
        remove
        {
            if (Volatile.Read(ref InitializationStage) < 1)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            FSharpEvent<ImmutableArray<ModuleLanguageKey>> fSharpEvent = moduleTranslationIndexDestroyed;
            FSharpHandler<ImmutableArray<ModuleLanguageKey>> handler = value;
            ((IDelegateEvent<FSharpHandler<ImmutableArray<ModuleLanguageKey>>>)(object)fSharpEvent.Publish).RemoveHandler(handler);
        }
    }

    /// <summary>
    /// Missing modules yield an empty array rather than an exception. TryFindReadOnly returns an F#
    /// option, and its None case is represented as null.
    /// </summary>
    public ImmutableArray<ApplicableTranslationFileMetadata> GetTranslationsApplicableTo(Guid moduleId)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        FSharpOption<ImmutableArray<ApplicableTranslationFileMetadata>> found = IDictionaryExtensions.TryFindReadOnly<Guid, ImmutableArray<ApplicableTranslationFileMetadata>>(options.ModuleMetadataMap, moduleId);
        if (found == null)
        {
            return ImmutableArray<ApplicableTranslationFileMetadata>.Empty;
        }
        return found.Value;
    }

    /// <summary>
    /// Flattens each module's files in input order. Repeated ids repeat their files, and an empty
    /// input gives an empty array.
    /// </summary>
    public ImmutableArray<ApplicableTranslationFileMetadata> GetTranslationsApplicableTo(IEnumerable<Guid> moduleIds)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        return ImmutableArray.CreateRange(from mid in moduleIds
                                          from tfile in GetTranslationsApplicableTo(mid)
                                          select tfile);
    }

    /// <summary>
    /// Builds the module list with the object's own module first, when it has one, then the
    /// extension modules. F# sets enumerate in sorted order, so the extensions come after it in
    /// that order. For example, own module A with extensions {B, C} yields A's files, then B's,
    /// then C's.
    /// </summary>
    public ImmutableArray<ApplicableTranslationFileMetadata> GetTranslationsApplicableTo(QualifiableObjectReference qoref)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        FSharpSet<Guid> extensionModules = options.SymbolIndex.FindObjectExtensionModules(qoref);
        List<Guid> moduleIds = new List<Guid>();
        if (qoref.Module.IsSome)
        {
            moduleIds.Add(qoref.Module.Value);
        }
        moduleIds.AddRange(extensionModules);
        return GetTranslationsApplicableTo((IEnumerable<Guid>)moduleIds);
    }

    /// <summary>
    /// Reduces the files to distinct (source, target) pairs. Tuple equality is structural, so two
    /// files with the same language pair give one entry.
    /// </summary>
    public ImmutableHashSet<Tuple<LanguageTag, LanguageTag>> GetTranslationLanguagesApplicableTo(Guid moduleId)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        return ImmutableHashSet.CreateRange(from file in GetTranslationsApplicableTo(moduleId)
                                            select Tuple.Create(file.SourceLanguage, file.TargetLanguage));
    }

    /// <summary>
    /// Objects that have no translation node id give an empty set. Only files of objectRef.Module
    /// whose Objects contain that node id count. Extension modules are not consulted here, unlike
    /// in the QualifiableObjectReference overloads.
    /// </summary>
    public ImmutableHashSet<Tuple<LanguageTag, LanguageTag>> GetTranslationLanguagesApplicableTo(QualifiedObjectReference objectRef)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        FSharpValueOption<Vallavan.Syntax.Xliff.TranslationNodeId> nodeName = Vallavan.Index.Xliff.ObjectReferenceTranslationExtensions.ToTranslationNodeId(objectRef.Object);
        if (!nodeName.IsSome)
        {
            return ImmutableHashSet<Tuple<LanguageTag, LanguageTag>>.Empty;
        }
        Vallavan.Syntax.Xliff.TranslationNodeId value = nodeName.Item;
        return ImmutableHashSet.CreateRange(from file in GetTranslationsApplicableTo(objectRef.Module)
                                            where file.File.Objects.Contains(value)
                                            select Tuple.Create(file.SourceLanguage, file.TargetLanguage));
    }

    /// <summary>
    /// Goes through TryFind, so this call blocks until the mailbox replies. It returns false when
    /// no index agent exists for the key; otherwise it returns that agent's readiness.
    /// </summary>
    public bool HasModuleIndexReady(ModuleLanguageKey key)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        FSharpOption<ModuleLanguageTranslationIndexAgent> found = TryFind(key);
        if (found == null)
        {
            return false;
        }
        return found.Value.status.IsReady;
    }

    /// <summary>
    /// PostAndReply blocks the calling thread until the mailbox answers. The null timeout means the
    /// default, which is to wait without limit.
    /// </summary>
    public FSharpOption<ModuleLanguageTranslationIndexAgent> TryFind(ModuleLanguageKey key)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        return agent.PostAndReply(FSharpFunc<FSharpAsyncReplyChannel<FSharpOption<ModuleLanguageTranslationIndexAgent>>, WorkspaceLanguageTranslationIndexAgentMessage>.FromConverter(rc => WorkspaceLanguageTranslationIndexAgentMessage.NewFindModuleLanguageTranslationIndex(rc, key)), null);
    }

    /// <summary>
    /// Non-blocking form of TryFind. The request is posted when the returned async is run, not when
    /// this method is called.
    /// </summary>
    public FSharpAsync<FSharpOption<ModuleLanguageTranslationIndexAgent>> TryFindAsync(ModuleLanguageKey key)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        return agent.PostAndAsyncReply(FSharpFunc<FSharpAsyncReplyChannel<FSharpOption<ModuleLanguageTranslationIndexAgent>>, WorkspaceLanguageTranslationIndexAgentMessage>.FromConverter(rc => WorkspaceLanguageTranslationIndexAgentMessage.NewFindModuleLanguageTranslationIndex(rc, key)), null);
    }

    /// <summary>
    /// Produces one key per module, the own module first and then the extensions, all with the same
    /// language pair. It does not check the metadata map, so keys may name modules that have no
    /// translation files.
    /// </summary>
    public ImmutableArray<ModuleLanguageKey> GetModuleLanguageKeys(QualifiableObjectReference objectRef, LanguageTag sourceLang, LanguageTag targetLang)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        FSharpSet<Guid> extensionModules = options.SymbolIndex.FindObjectExtensionModules(objectRef);
        List<Guid> moduleIds = new List<Guid>();
        if (objectRef.Module.IsSome)
        {
            moduleIds.Add(objectRef.Module.Value);
        }
        moduleIds.AddRange(extensionModules);
        return ImmutableArray.CreateRange(from moduleId in moduleIds
                                          select new ModuleLanguageKey(moduleId, sourceLang, targetLang));
    }

    /// <summary>
    /// Starts the create request in the background and discards the reply. The caller neither waits
    /// nor learns the outcome.
    /// </summary>
    public void InitiateCreate(ModuleLanguageKey key)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        FSharpAsync.Start(FSharpAsync.Ignore(agent.PostAndAsyncReply(FSharpFunc<FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>>, WorkspaceLanguageTranslationIndexAgentMessage>.FromConverter(rc => WorkspaceLanguageTranslationIndexAgentMessage.NewInitiateCreate(rc, ImmutableArray.Create(key))), null)), null);
    }

    /// <summary>
    /// Batch form of the fire-and-forget create, with all keys sent in a single message.
    /// </summary>
    public void InitiateCreate(ImmutableArray<ModuleLanguageKey> keys)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        FSharpAsync.Start(FSharpAsync.Ignore(agent.PostAndAsyncReply(FSharpFunc<FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>>, WorkspaceLanguageTranslationIndexAgentMessage>.FromConverter(rc => WorkspaceLanguageTranslationIndexAgentMessage.NewInitiateCreate(rc, keys)), null)), null);
    }

    /// <summary>
    /// Delay defers posting until the async runs. The single key is sent as a one-element array,
    /// and the first agent in the reply is returned.
    /// </summary>
    public FSharpAsync<ModuleLanguageTranslationIndexAgent> CreateAsync(ModuleLanguageKey key)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<ModuleLanguageTranslationIndexAgent>>.FromConverter(unit =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                agent.PostAndAsyncReply(FSharpFunc<FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>>, WorkspaceLanguageTranslationIndexAgentMessage>.FromConverter(rc => WorkspaceLanguageTranslationIndexAgentMessage.NewCreateAndReply(rc, ImmutableArray.Create(key))), null),
                FSharpFunc<ImmutableArray<ModuleLanguageTranslationIndexAgent>, FSharpAsync<ModuleLanguageTranslationIndexAgent>>.FromConverter(m => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(m.First())))));
    }

    /// <summary>
    /// Sends all keys in one CreateAndReply message, and the caller receives the full array the
    /// mailbox replies with.
    /// </summary>
    public FSharpAsync<ImmutableArray<ModuleLanguageTranslationIndexAgent>> CreateAsync(ImmutableArray<ModuleLanguageKey> keys)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        return agent.PostAndAsyncReply(FSharpFunc<FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>>, WorkspaceLanguageTranslationIndexAgentMessage>.FromConverter(rc => WorkspaceLanguageTranslationIndexAgentMessage.NewCreateAndReply(rc, keys)), null);
    }

    /// <summary>
    /// Key construction, including the symbol-index lookup, is deferred by Delay until the async
    /// runs. It then delegates to the array overload.
    /// </summary>
    public FSharpAsync<ImmutableArray<ModuleLanguageTranslationIndexAgent>> CreateAsync(QualifiableObjectReference objectRef, LanguageTag sourceLang, LanguageTag targetLang)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<ImmutableArray<ModuleLanguageTranslationIndexAgent>>>.FromConverter(unit => CreateAsync(GetModuleLanguageKeys(objectRef, sourceLang, targetLang))));
    }

    /// <summary>
    /// Post is one-way. The index is destroyed later, in mailbox order, after any messages already
    /// queued.
    /// </summary>
    public void Destroy(ModuleLanguageKey key)
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        agent.Post(WorkspaceLanguageTranslationIndexAgentMessage.NewDestroy(ImmutableArray.Create(key)));
    }

    /// <summary>
    /// Also one-way. Messages posted before it are handled first.
    /// </summary>
    public void DestroyAll()
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        agent.Post(WorkspaceLanguageTranslationIndexAgentMessage.DestroyAll);
    }

    /// <summary>
    /// Only queues the Dispose message, so disposal completes after this returns. As an explicit
    /// interface implementation, it is reachable only through an IDisposable reference or a using
    /// statement.
    /// </summary>
    void IDisposable.Dispose()
    {
        if (Volatile.Read(ref InitializationStage) < 1)
        {
            LanguagePrimitives.IntrinsicFunctions.FailInit();
        }
        agent.Post(WorkspaceLanguageTranslationIndexAgentMessage.Dispose);
    }
}
