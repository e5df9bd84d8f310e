/*
 * Keeps one translation index per module and source/target language pair. The options record
 * bundles the module id, the two language tags, the workspace symbol index, the supervising
 * workspace agent and a logger, and it gives value equality over all six. The agent class answers
 * lookups straight from a read-only dictionary keyed by string. Creating and destroying the index
 * are instead posted as messages to a mailbox processor and awaited through its reply.
 * TryTranslate uses the same lookup as TryFindTranslationUnit and then filters on the unit's
 * translate flag and target, while disposing only starts the destroy request and does not wait for
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;

namespace Vallavan.Index
{
#pragma warning disable CS0659
    /// <summary>
    /// Immutable bundle of the settings one module agent needs. Equality and hashing cover all six
    /// fields, so two options built from the same module id, language tags, symbol index,
    /// supervisor and logger compare equal under the comparers these fields use.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class ModuleLanguageTranslationIndexAgentOptions
        : IEquatable<ModuleLanguageTranslationIndexAgentOptions>, IStructuralEquatable
    {
        /// <summary>
        /// The backing fields are internal so the agent class in this namespace reads them
        /// directly, as ModuleId, SourceLanguage and Key do, rather than through the public
        /// properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid ModuleGuid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LanguageTag SourceTag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LanguageTag TargetTag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceSymbolIndex SymbolIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceLanguageTranslationIndexAgent SupervisorAgent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ILogger LoggerInstance;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid ModuleId
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ModuleGuid;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public LanguageTag SourceLanguage
        {
            [DebuggerNonUserCode]
            get
            {
                return this.SourceTag;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public LanguageTag TargetLanguage
        {
            [DebuggerNonUserCode]
            get
            {
                return this.TargetTag;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public WorkspaceSymbolIndex Symbols
        {
            [DebuggerNonUserCode]
            get
            {
                return this.SymbolIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public WorkspaceLanguageTranslationIndexAgent Supervisor
        {
            [DebuggerNonUserCode]
            get
            {
                return this.SupervisorAgent;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public ILogger Logger
        {
            [DebuggerNonUserCode]
            get
            {
                return this.LoggerInstance;
            }
        }

        /// <summary>
        /// Stores each argument as given with no validation, so null references for the symbol
        /// index, supervisor or logger are kept and only fail later where they are used.
        /// </summary>
        public ModuleLanguageTranslationIndexAgentOptions(
            Guid moduleId,
            LanguageTag sourceLanguage,
            LanguageTag targetLanguage,
            WorkspaceSymbolIndex symbols,
            WorkspaceLanguageTranslationIndexAgent supervisor,
            ILogger logger
        )
        {
            this.ModuleGuid = moduleId;
            this.SourceTag = sourceLanguage;
            this.TargetTag = targetLanguage;
            this.SymbolIndex = symbols;
            this.SupervisorAgent = supervisor;
            this.LoggerInstance = logger;
        }

        /// <summary>
        /// Formats the record with F# structured printing using the "%+A" pattern, so the text
        /// shows the record's field values.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<
                    FSharpFunc<ModuleLanguageTranslationIndexAgentOptions, string>,
                    Unit,
                    string,
                    string,
                    ModuleLanguageTranslationIndexAgentOptions
                >("%+A")
            ).Invoke(this);
        }

        /// <summary>
        /// Folds the six field hashes in reverse declaration order, logger first and module id
        /// last. Each step shifts the running value left by 6 and right by 2, adds both results,
        /// adds a fixed constant, then adds the field hash. Starting from 0, the value after the
        /// first field is that constant plus the logger's hash. Values that compare equal under the
        /// same comparer in Equals(object, IEqualityComparer) must give equal hashes here for use
        /// as dictionary keys.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int num = 0;
            int genericHashWithComparerIntrinsic =
                LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ILogger>(
                    comp,
                    this.LoggerInstance
                );
            num = -1640531527 + ((num << 6) + (num >> 2)) + genericHashWithComparerIntrinsic;
            genericHashWithComparerIntrinsic =
                LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<WorkspaceLanguageTranslationIndexAgent>(
                    comp,
                    this.SupervisorAgent
                );
            num = -1640531527 + ((num << 6) + (num >> 2)) + genericHashWithComparerIntrinsic;
            genericHashWithComparerIntrinsic =
                LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<WorkspaceSymbolIndex>(
                    comp,
                    this.SymbolIndex
                );
            num = -1640531527 + ((num << 6) + (num >> 2)) + genericHashWithComparerIntrinsic;
            genericHashWithComparerIntrinsic =
                LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LanguageTag>(
                    comp,
                    this.TargetTag
                );
            num = -1640531527 + ((num << 6) + (num >> 2)) + genericHashWithComparerIntrinsic;
            genericHashWithComparerIntrinsic =
                LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LanguageTag>(
                    comp,
                    this.SourceTag
                );
            num = -1640531527 + ((num << 6) + (num >> 2)) + genericHashWithComparerIntrinsic;
            genericHashWithComparerIntrinsic = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(
                comp,
                this.ModuleGuid
            );
            return -1640531527 + ((num << 6) + (num >> 2)) + genericHashWithComparerIntrinsic;
        }

        /// <summary>
        /// Delegates to the comparer overload, passing the F# generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the fields in declaration order with the supplied comparer and stops at the
        /// first mismatch. A null obj, or one of another type, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ModuleLanguageTranslationIndexAgentOptions moduleLanguageTranslationIndexAgentOptions = obj
                    as ModuleLanguageTranslationIndexAgentOptions;
                if (moduleLanguageTranslationIndexAgentOptions != null)
                {
                    if (
                        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(
                            comp,
                            this.ModuleGuid,
                            moduleLanguageTranslationIndexAgentOptions.ModuleGuid
                        )
                    )
                    {
                        if (
                            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LanguageTag>(
                                comp,
                                this.SourceTag,
                                moduleLanguageTranslationIndexAgentOptions.SourceTag
                            )
                        )
                        {
                            if (
                                LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LanguageTag>(
                                    comp,
                                    this.TargetTag,
                                    moduleLanguageTranslationIndexAgentOptions.TargetTag
                                )
                            )
                            {
                                if (
                                    LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<WorkspaceSymbolIndex>(
                                        comp,
                                        this.SymbolIndex,
                                        moduleLanguageTranslationIndexAgentOptions.SymbolIndex
                                    )
                                )
                                {
                                    if (
                                        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<
                                            WorkspaceLanguageTranslationIndexAgent
                                        >(
                                            comp,
                                            this.SupervisorAgent,
                                            moduleLanguageTranslationIndexAgentOptions.SupervisorAgent
                                        )
                                    )
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<
                                            ILogger
                                        >(
                                            comp,
                                            this.LoggerInstance,
                                            moduleLanguageTranslationIndexAgentOptions.LoggerInstance
                                        );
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
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Typed equality checks the same fields in the same order as the comparer overload, but
        /// uses F# ER equality for each one. A null argument gives false.
        /// </summary>
        public bool Equals(ModuleLanguageTranslationIndexAgentOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (
                        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(
                            this.ModuleGuid,
                            obj.ModuleGuid
                        )
                    )
                    {
                        if (
                            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LanguageTag>(
                                this.SourceTag,
                                obj.SourceTag
                            )
                        )
                        {
                            if (
                                LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LanguageTag>(
                                    this.TargetTag,
                                    obj.TargetTag
                                )
                            )
                            {
                                if (
                                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<WorkspaceSymbolIndex>(
                                        this.SymbolIndex,
                                        obj.SymbolIndex
                                    )
                                )
                                {
                                    if (
                                        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<
                                            WorkspaceLanguageTranslationIndexAgent
                                        >(
                                            this.SupervisorAgent,
                                            obj.SupervisorAgent
                                        )
                                    )
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<
                                            ILogger
                                        >(
                                            this.LoggerInstance,
                                            obj.LoggerInstance
                                        );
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
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// An object that is not this record type, including null, is unequal. Otherwise the typed
        /// overload decides, so both paths agree.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ModuleLanguageTranslationIndexAgentOptions moduleLanguageTranslationIndexAgentOptions = obj
                as ModuleLanguageTranslationIndexAgentOptions;
            if (moduleLanguageTranslationIndexAgentOptions != null)
            {
                return this.Equals(moduleLanguageTranslationIndexAgentOptions);
            }
            return false;
        }
    }
#pragma warning restore CS0659

    /// <summary>
    /// One agent per module and language pair. Reads are served synchronously from the index and
    /// status fields, while creation and destruction go through the mailbox processor held in the
    /// agent field.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Sealed]
    public sealed class ModuleLanguageTranslationIndexAgent : IDisposable
    {
        /// <summary>
        /// Identity of this agent: ModuleId, both language properties, Key and the Module lookup
        /// are all derived from these options.
        /// </summary>
        internal ModuleLanguageTranslationIndexAgentOptions options;

        /// <summary>
        /// Lookup table from a string key to a translation unit. TryFindTranslationUnit,
        /// TryTranslate and TranslationUnits all read whatever dictionary this field holds at the
        /// moment of the call.
        /// </summary>
        internal IReadOnlyDictionary<string, ApplicableTranslationUnit> index;

        /// <summary>
        /// Case tag read by Status and IsReady: 1 is indexing, 2 is ready, 3 is disposed, and any
        /// other tag is reported as empty.
        /// </summary>
        internal ModuleLanguageTranslationIndexAgentStatus status;

        /// <summary>
        /// Mailbox processor that receives the create and destroy messages posted by CreateAsync
        /// and DestroyAsync.
        /// </summary>
        internal FSharpMailboxProcessor<ModuleLanguageTranslationIndexAgentMessage> agent;

        public Guid ModuleId
        {
            get
            {
                return this.options.ModuleGuid;
            }
        }

        /// <summary>
        /// Queried from the workspace symbol index on every read rather than cached, so it returns
        /// None (null) whenever that index has no module with this id.
        /// </summary>
        public FSharpOption<ModuleDefinition> Module
        {
            get
            {
                return this.options.SymbolIndex.TryGetModule(this.options.ModuleGuid);
            }
        }

        public LanguageTag SourceLanguage
        {
            get
            {
                return this.options.SourceTag;
            }
        }

        public LanguageTag TargetLanguage
        {
            get
            {
                return this.options.TargetTag;
            }
        }

        /// <summary>
        /// Builds a new key from the module id and both language tags on each read.
        /// </summary>
        public ModuleLanguageKey Key
        {
            get
            {
                return new ModuleLanguageKey(
                    this.options.ModuleGuid,
                    this.options.SourceTag,
                    this.options.TargetTag
                );
            }
        }

        public ModuleLanguageTranslationIndexStatus Status
        {
            get
            {
                ModuleLanguageTranslationIndexAgentStatus moduleLanguageTranslationIndexAgentStatus =
                    this.status;
                // Maps the internal case tag to the public status. For example, tag 0 falls to the
                // default branch and reports Empty, and so would any tag above 3.
                switch (moduleLanguageTranslationIndexAgentStatus.Tag)
                {
                    default:
                        return ModuleLanguageTranslationIndexStatus.Empty;
                    case 1:
                        return ModuleLanguageTranslationIndexStatus.Indexing;
                    case 2:
                        return ModuleLanguageTranslationIndexStatus.Ready;
                    case 3:
                        return ModuleLanguageTranslationIndexStatus.Disposed;
                }
            }
        }

        public bool IsReady
        {
            get
            {
                ModuleLanguageTranslationIndexAgentStatus moduleLanguageTranslationIndexAgentStatus =
                    this.status;
                // Only tag 2 counts as ready. Indexing, empty and disposed agents all return
                // false.
                if (moduleLanguageTranslationIndexAgentStatus.Tag == 2)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Plain dictionary lookup that returns the unit as stored. A missing key gives ValueNone,
        /// and none of the filtering done by TryTranslate is applied.
        /// </summary>
        public FSharpValueOption<ApplicableTranslationUnit> TryFindTranslationUnit(string key)
        {
            return IDictionaryExtensions.TryFindReadOnlyValue<string, ApplicableTranslationUnit>(this.index, key);
        }

        /// <summary>
        /// Returns text only when the key exists, the unit is not explicitly marked untranslatable,
        /// and the unit has a target. For example, a unit with no translate flag and target text
        /// "Hallo" yields ValueSome "Hallo", while the same unit with translate set to false yields
        /// ValueNone.
        /// </summary>
        public FSharpValueOption<string> TryTranslate(string key)
        {
            FSharpValueOption<ApplicableTranslationUnit> fSharpValueOption = IDictionaryExtensions.TryFindReadOnlyValue<
                string,
                ApplicableTranslationUnit
            >(this.index, key);
            // Tag 1 is ValueSome; any other tag means the key is not in the index.
            if (fSharpValueOption.Tag != 1)
            {
                return FSharpValueOption<string>.ValueNone;
            }
            ApplicableTranslationUnit item = fSharpValueOption.Item;
            FSharpValueOption<bool> translate = item.translationUnit.Translate;
            // Only an explicit false blocks translation. An absent flag (ValueNone) or true falls
            // through to the target check.
            if (translate.Tag == 1 && !translate.Item)
            {
                return FSharpValueOption<string>.ValueNone;
            }
            FSharpOption<XliffTarget> target = item.translationUnit.Target;
            // F# represents a None option as null, so this branch is the case where the unit has
            // no target.
            if (target == null)
            {
                return FSharpValueOption<string>.ValueNone;
            }
            FSharpOption<XliffTarget> fSharpOption = target;
            XliffTarget value = fSharpOption.Value;
            // Returns the target's Text as stored.
            return FSharpValueOption<string>.NewValueSome(value.Text);
        }

        /// <summary>
        /// Returns the current index field itself, so callers see the same dictionary that the
        /// lookups read.
        /// </summary>
        public IReadOnlyDictionary<string, ApplicableTranslationUnit> TranslationUnits
        {
            get
            {
                return this.index;
            }
        }

        /// <summary>
        /// Posts a create message made by the shared builder and completes when the agent replies.
        /// The null argument is an absent timeout option, so the processor's default timeout
        /// applies.
        /// </summary>
        public FSharpAsync<Unit> CreateAsync()
        {
            return this.agent.PostAndAsyncReply<Unit>(
                DumpOrdering.TranslationAgentMessageBuilders.Create.Builder,
                null
            );
        }

        /// <summary>
        /// Same reply pattern as CreateAsync, but sends the destroy message. Awaiting it is the way
        /// to know when destruction has finished.
        /// </summary>
        public FSharpAsync<Unit> DestroyAsync()
        {
            return this.agent.PostAndAsyncReply<Unit>(
                DumpOrdering.TranslationAgentMessageBuilders.Destroy.Builder,
                null
            );
        }

        /// <summary>
        /// Starts the destroy request on the thread pool and returns at once. Callers cannot
        /// observe when destruction finishes or whether it fails, so code that needs completion
        /// should await DestroyAsync instead.
        /// </summary>
        void IDisposable.Dispose()
        {
            ModuleLanguageTranslationIndexAgent moduleLanguageTranslationIndexAgent = this;
            FSharpAsync.Start(moduleLanguageTranslationIndexAgent.DestroyAsync(), null);
        }

        /// <summary>
        /// New empty mutable dictionary with the default string comparer, so keys match
        /// case-sensitively by ordinal comparison.
        /// </summary>
        internal Dictionary<string, ApplicableTranslationUnit> createMap()
        {
            return new Dictionary<string, ApplicableTranslationUnit>();
        }

        /// <summary>
        /// Wraps a freshly created dictionary in a read-only view. No other reference to the inner
        /// dictionary exists, so the returned map stays empty.
        /// </summary>
        internal ReadOnlyDictionary<string, ApplicableTranslationUnit> createEmptyMap()
        {
            return new ReadOnlyDictionary<
                string,
                ApplicableTranslationUnit
            >(this.createMap());
        }
    }
}
