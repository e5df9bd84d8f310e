/*
 * Builds and holds a per-object translation index for one source and target language pair.
 * TryCreate derives the object's translation node id and matches translation files from the symbol
 * index against the module, that node id and the two languages. It splits the files into matching
 * and mismatching ones and starts a mailbox agent whose workflow gets the matching files.
 * CreateAsync and DestroyAsync post messages to that agent and wait for its reply, while Status,
 * IsReady and Translations read the fields the workflow updates.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using GraphTraversal;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;

namespace Vallavan.Index.Xliff;

/// <summary>
/// Immutable settings for one agent: the language pair, the object whose translations are indexed,
/// the symbol index the translation files are looked up in, and the logger.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectLanguageTranslationIndexAgentOptions {
  internal readonly LanguageToLanguage languageMapping;
  internal readonly QualifiedObjectReference targetReference;
  internal readonly WorkspaceSymbolIndex symbolIndex;
  internal readonly ILogger logger;

  public ObjectLanguageTranslationIndexAgentOptions(LanguageToLanguage languageMapping, QualifiedObjectReference targetReference, WorkspaceSymbolIndex symbolIndex, ILogger logger) {
    this.languageMapping = languageMapping;
    this.targetReference = targetReference;
    this.symbolIndex = symbolIndex;
    this.logger = logger;
  }

  public LanguageToLanguage LanguageMapping => languageMapping;
  public QualifiedObjectReference TargetReference => targetReference;
  public WorkspaceSymbolIndex SymbolIndex => symbolIndex;
  public ILogger Logger => logger;
}

/// <summary>
/// Holds the translation units of one object for one language pair. Building and tearing down go
/// through the mailbox agent; lookups read the current index directly.
/// </summary>
[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class ObjectLanguageTranslationIndexAgent : IDisposable {
  internal ObjectLanguageTranslationIndexAgentOptions options;
  internal ILogger logger;
  /// <summary>
  /// Starts as an empty map, so Translations has a map to return before any indexing has completed.
  /// </summary>
  internal FMultiValueDictionary<TranslationId, ContextualizedXliffTranslationUnit> index;
  internal ObjectLanguageTranslationIndexAgentStatus status;
  internal ImmutableArray<ContextualizedXliffFile> matchingTranslationFiles;
  internal ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> mismatchingTranslationFiles;
  internal AtomicBool disposed;
  /// <summary>
  /// TryCreate assigns this right after construction, and CreateAsync and DestroyAsync rely on it
  /// being set.
  /// </summary>
  internal FSharpMailboxProcessor<ObjectLanguageTranslationIndexAgentMessage> agent = null!;

  internal ObjectLanguageTranslationIndexAgent(ObjectLanguageTranslationIndexAgentOptions options,
      ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> matchingTranslationFiles,
      ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> mismatchingTranslationFiles) {
    this.options = options;
    // Only the files are kept, so the match details of matching files are dropped, while the
    // mismatching files keep theirs for MismatchingTranslationFiles.
    this.matchingTranslationFiles = ImmutableArray.CreateRange(matchingTranslationFiles.Select(t => t.Item1));
    logger = options.logger;
    this.mismatchingTranslationFiles = mismatchingTranslationFiles;
    status = ObjectLanguageTranslationIndexAgentStatus.Empty;
    disposed = new AtomicBool();
    index = createEmptyMap();
  }

  /// <summary>
  /// None when the target object has no translation node id. Otherwise the agent is started over
  /// the translation files that match the object and the language pair; the files that do not
  /// match are kept for reporting.
  /// </summary>
  public static FSharpOption<ObjectLanguageTranslationIndexAgent> TryCreate(ObjectLanguageTranslationIndexAgentOptions options) {
    FSharpValueOption<TranslationNodeId> transId = options.targetReference.Object.ToTranslationNodeId();
    // An object referenced by id, or of a type without a translation node, gets no agent; the null
    // returned is F#'s None for an option.
    if (!transId.IsValueSome) {
      return null;
    }
    // Each criterion accepts exactly one value: the module, the node id, and the mapping's target
    // and source languages.
    var criteria = new TranslationFileCriteria(options.targetReference.Module, AcceptedTranslationNodeIds.NewSingle(transId.Item),
      AcceptedLanguages.NewSingle(options.languageMapping.Target), AcceptedLanguages.NewSingle(options.languageMapping.Source));
    ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> files =
      LanguageTranslation.MatchTranslationFiles(options.symbolIndex, criteria, options.logger);
    // The two filters split the same results on IsMatched, so every file lands in exactly one of
    // the two arrays.
    var matching = ImmutableArray.CreateRange(files.Where(t => t.Item2.IsMatched));
    var mismatching = ImmutableArray.CreateRange(files.Where(t => !t.Item2.IsMatched));
    var result = new ObjectLanguageTranslationIndexAgent(options, matching, mismatching);
    // The workflow factory receives this instance, the node id and the matching files together
    // with their match details.
    result.agent = FSharpMailboxProcessor<ObjectLanguageTranslationIndexAgentMessage>.Start(
      new AgentWorkflows.ProcessTranslationStepFactory { @this = result, targetTranslationNodeId = transId.Item, matchTranslationFiles = matching },
      null);
    return FSharpOption<ObjectLanguageTranslationIndexAgent>.Some(result);
  }

  public LanguageToLanguage LanguageMapping => options.languageMapping;
  public QualifiedObjectReference TargetObject => options.targetReference;
  public ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> MismatchingTranslationFiles => mismatchingTranslationFiles;

  public ObjectLanguageTranslationIndexStatus Status {
    get {
      // Maps the internal union's tag to the public status. Tags 1 to 3 are Indexing, Ready and
      // Disposed, and any other tag, including 0, reads as Empty.
      switch (status.Tag) {
        case 1: return ObjectLanguageTranslationIndexStatus.Indexing;
        case 2: return ObjectLanguageTranslationIndexStatus.Ready;
        case 3: return ObjectLanguageTranslationIndexStatus.Disposed;
        default: return ObjectLanguageTranslationIndexStatus.Empty;
      }
    }
  }

  public bool IsReady => status.IsReady;

  /// <summary>
  /// The current index, not copied; it is replaced as a whole when indexing completes or is reset.
  /// </summary>
  public FMultiValueDictionary<TranslationId, ContextualizedXliffTranslationUnit> Translations => index;

  /// <summary>
  /// Posts a create message and completes when the agent replies. The null is the timeout option,
  /// so the call waits without a time limit.
  /// </summary>
  public FSharpAsync<Unit> CreateAsync() =>
    agent.PostAndAsyncReply<Unit>(AgentWorkflows.CreateMessageFactory.Instance, null);

  public FSharpAsync<Unit> DestroyAsync() =>
    agent.PostAndAsyncReply<Unit>(AgentWorkflows.DestroyMessageFactory.Instance, null);

  /// <summary>
  /// Starts the one-time teardown without waiting for it.
  /// </summary>
  public void Dispose() {
    // Delay defers building the step until FSharpAsync.Start runs it, and the start uses no
    // cancellation token.
    FSharpAsync.Start(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AgentWorkflows.DisposeOnceStep { @this = this }), null);
  }

  internal IMultiMap<TranslationId, ContextualizedXliffTranslationUnit> createMap() =>
    MultiMap<TranslationId, ContextualizedXliffTranslationUnit>.New();

  /// <summary>
  /// A new map over a new backing dictionary, so every reset gets its own empty storage rather than
  /// a shared one.
  /// </summary>
  internal FMultiValueDictionary<TranslationId, ContextualizedXliffTranslationUnit> createEmptyMap() =>
    new FMultiValueDictionary<TranslationId, ContextualizedXliffTranslationUnit>(new Dictionary<TranslationId, List<ContextualizedXliffTranslationUnit>>());

  internal string fmtQref(QualifiedObjectReference qref) => qref.FormatQuoted;
}
