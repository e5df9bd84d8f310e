using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using GraphTraversal;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace Vallavan.Index.Xliff;

//emit an object index created event when an index is created and emit an object index destroyed event when an index gets destroyed
[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed partial class WorkspaceLanguageTranslationIndexAgent : IDisposable {
  /// <summary>
  /// Reads the language pairs of the workspace's translation files once, then starts the mailbox
  /// loop that creates and destroys the object translation indexes.
  /// </summary>
  public WorkspaceLanguageTranslationIndexAgent(WorkspaceSymbolIndex symbols, ILogger logger) {
    this.symbols = symbols;
    this.logger = logger;
    objectsAgentsSnapshot = ImmutableDictionary<ObjectLanguageTranslationKey, ObjectLanguageTranslationIndexAgent>.Empty;
    languageMappings = LanguageTranslation.GetLanguageMappings(symbols);
    objectTranslationIndexCreated = new FSharpEvent<ImmutableArray<ObjectLanguageTranslationKey>>();
    objectTranslationIndexDestroyed = new FSharpEvent<ImmutableArray<ObjectLanguageTranslationKey>>();
    disposed = new AtomicBool();
    agent = FSharpMailboxProcessor<WorkspaceLanguageTranslationIndexAgentMessage>.Start(
      new global::GraphTraversal.AgentWorkflows.WorkspaceMailboxStep { @this = this }, null);
  }

  public WorkspaceSymbolIndex Symbols => symbols;
  /// <summary>
  /// Exposes the current immutable snapshot, so callers keep a consistent view while the field is
  /// replaced.
  /// </summary>
  public ImmutableDictionary<ObjectLanguageTranslationKey, ObjectLanguageTranslationIndexAgent> ObjectAgents => objectsAgentsSnapshot;
  public ImmutableHashSet<LanguageToLanguage> LanguageMappings => languageMappings;

  /// <summary>
  /// Computed from the symbol index on every call; nothing here caches the result.
  /// </summary>
  public ImmutableHashSet<LanguageToLanguage> GetTranslationLanguageMappingsApplicableTo(QualifiedObjectReference targetObjectRef)
    => LanguageTranslation.GetObjectTranslationLanguageMappings(symbols, targetObjectRef, logger);

  public ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> MatchTranslationFilesToModule(Guid targetModuleId) =>
    LanguageTranslation.MatchTranslationFilesToModule(symbols, targetModuleId, logger);

  public ImmutableArray<ContextualizedXliffFile> TranslationFilesApplicableToModule(Guid targetModuleId) =>
    LanguageTranslation.TranslationFilesApplicableToModule(symbols, targetModuleId, logger);

  /// <summary>
  /// Builds one key per object under the given language mapping. With isExtended the keys also
  /// cover every extension found for the object, in the order the symbol index returns them;
  /// without it the result holds exactly one key.
  /// </summary>
  public ImmutableArray<ObjectLanguageTranslationKey> CreateObjectKeys(int @object, LanguageToLanguage languageMapping, bool isExtended) {
    var objects = new List<int> { @object };
    if (isExtended) {
      objects.AddRange(symbols.FindObjectExtensions(@object));
    }
    return ImmutableArray.CreateRange(
      SeqModule.Map<int, ObjectLanguageTranslationKey>(new global::GraphTraversal.AgentWorkflows.ObjectKeyFactory(this, languageMapping), objects));
  }


  /// <summary>
  /// True only when every key from CreateObjectKeys has an agent whose status is ready, so one
  /// missing or unready extension makes the whole object report not ready.
  /// </summary>
  public bool HasObjectTranslationsReady(int @object, LanguageToLanguage languageMapping, bool isExtended) => Block.forall<ObjectLanguageTranslationKey>(
                                   new global::GraphTraversal.AgentWorkflows.HasReadyTranslationsPredicate(this),
                                   CreateObjectKeys(@object, languageMapping, isExtended));

  public bool HasObjectTranslationsReady(ObjectLanguageTranslationKey key) {
    // A missing key yields null, which F# uses for None, so an unknown key counts as not ready
    // rather than throwing.
    var either = TryFind(key);
    return either is not null && either.Value.status.IsReady;
  }
    

  public FSharpOption<ObjectLanguageTranslationIndexAgent> TryFind(ObjectLanguageTranslationKey key) {
    // Reads the field once into a local so the lookup runs against a single immutable snapshot
    // even if the field is swapped meanwhile.
    var snapshot = objectsAgentsSnapshot;
    return snapshot.TryGetValue(key, out var agent) ? FSharpOption<ObjectLanguageTranslationIndexAgent>.Some(agent) : null;
  }
  /// <summary>
  /// Returns only the agents that exist for the object and its extensions; keys with no agent are
  /// dropped, so the result can be shorter than the key list or empty.
  /// </summary>
  public ImmutableArray<ObjectLanguageTranslationIndexAgent> TryFind(int @object, LanguageToLanguage languageMapping, bool isExtended) => Block.choose<ObjectLanguageTranslationKey, ObjectLanguageTranslationIndexAgent>(
                                                                                                                                            new global::GraphTraversal.AgentWorkflows.TryFindObjectAgent(this),
                                                                                                                                            CreateObjectKeys(@object, languageMapping, isExtended));

  /// <summary>
  /// Delay defers the work: nothing is created until the returned async is started, and each start
  /// runs the step anew.
  /// </summary>
  /// <summary>
  /// Asks the agent to create the object indexes of the keys; completes once the agent has taken them.
  /// </summary>
  public FSharpAsync<Unit> CreateAsync(ImmutableArray<ObjectLanguageTranslationKey> keys) =>
    agent.PostAndAsyncReply(new global::GraphTraversal.AgentWorkflows.CreateKeysMessage(keys), null);

  public FSharpAsync<Unit> CreateAsync(int @object, LanguageToLanguage languageMapping, bool isExtended) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                                                                                                                                 new global::GraphTraversal.AgentWorkflows.CreateObjectKeysStep(this, @object, languageMapping, isExtended));
  /// <summary>
  /// Raised when object translation indexes are created
  /// </summary>
  public event FSharpHandler<ImmutableArray<ObjectLanguageTranslationKey>> ObjectTranslationIndexCreated {
    add => objectTranslationIndexCreated.Publish
                                        .AddHandler(value);
    remove => objectTranslationIndexCreated.Publish
                                           .RemoveHandler(value);
  }

  /// <summary>
  /// Raised when object translation indexes are disposed
  /// </summary>
  public event FSharpHandler<ImmutableArray<ObjectLanguageTranslationKey>> ObjectTranslationIndexDestroyed {
    add => objectTranslationIndexDestroyed.Publish
                                          .AddHandler(value);
    remove => objectTranslationIndexDestroyed.Publish
                                             .RemoveHandler(value);
  }

  /// <summary>
  /// Marks the agent disposed once and posts the Dispose message, whose handler tears down every
  /// object agent; the mailbox loop ends after it.
  /// </summary>
  public void Dispose() {
    if (disposed.TrySet()) {
      agent.Post(WorkspaceLanguageTranslationIndexAgentMessage.Dispose);
    }
  }

  internal ILogger logger = null!;
  /// <summary>
  /// Replaced as a whole rather than mutated, which lets readers use it without locking.
  /// </summary>
  internal ImmutableDictionary<ObjectLanguageTranslationKey, ObjectLanguageTranslationIndexAgent> objectsAgentsSnapshot = null!;
  internal ImmutableHashSet<LanguageToLanguage> languageMappings = null!;
  internal FSharpEvent<ImmutableArray<ObjectLanguageTranslationKey>> objectTranslationIndexCreated = null!;
  internal FSharpEvent<ImmutableArray<ObjectLanguageTranslationKey>> objectTranslationIndexDestroyed = null!;
  internal FSharpMailboxProcessor<WorkspaceLanguageTranslationIndexAgentMessage> agent = null!;
  internal WorkspaceSymbolIndex symbols = null!;
  internal AtomicBool disposed = null!;


}
