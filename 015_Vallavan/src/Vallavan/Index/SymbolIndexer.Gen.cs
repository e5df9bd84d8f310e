/*
 * Builds index search results for XmlPort text and field attributes, enum values and .NET type
 * declarations, as lazy F# sequences and function values. Each Func class holds the options and,
 * when invoked with a declaration's parts, returns a sequence or a further function. Every
 * sequence first yields one index node whose context is Some(options.context) and whose property
 * and trigger lists are empty. After that node it continues with the results already held in the
 * Folded accumulators eacc and pacc. Sequence progress lives in StepCounter and current, and
 * GetFreshEnumerator restarts at state 0, so each enumeration rebuilds the node and reads the
 * accumulators again.
 */
namespace Vallavan.Index {
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using Vallavan.Folder;
    using Vallavan.Syntax;

    public static partial class ObjectSymbolIndexer 
    {
        /// <summary>
        /// Function from a Position to search results that holds the options, search state,
        /// identifier and three accumulators, and hands them to a PositionSearchSequence once a
        /// position is supplied.
        /// </summary>
        [Serializable]
        internal sealed class PositionSearchFunc : FSharpFunc<Position, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            /// <summary>
            /// Holds the search state passed to the constructor; Invoke reads its options member,
            /// not the options field, to build the sequence.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IndexSearchState SearchState;

            public ContainerLevel ctx;

            public Identifier name;

            /// <summary>
            /// eacc, nacc and pacc are passed unchanged to every PositionSearchSequence this
            /// function creates, so all positions searched through one instance share the same
            /// accumulators.
            /// </summary>
            public Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc;

            public Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc;

            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            [DebuggerNonUserCode]
            internal PositionSearchFunc(ObjectSymbolIndexOptions options, IndexSearchState state, ContainerLevel ctx, Identifier name, Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                this.options = options;
                SearchState = state;
                this.ctx = ctx;
                this.name = name;
                this.eacc = eacc;
                this.nacc = nacc;
                this.pacc = pacc;
            }

            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(Position p)
            {
                IndexSearchState state = SearchState;

                // The sequence starts with state 0 and null enumerator and current slots; ctx and
                // the options field are not passed on.
                return new PositionSearchSequence(state.options, name, eacc, nacc, pacc, p, null, null, 0, null);
            }
        }

        /// <summary>
        /// Lazy sequence of two parts: a single XmlPort text-attribute node for name, then every
        /// result in pacc.Result.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class TextAttributeIndexSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;

            public Identifier name;

            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            /// <summary>
            /// Progress marker: 0 means not started, 1 means the node has been yielded, 2 means
            /// pacc.Result has been handed over, 3 means finished or closed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int StepCounter;

            /// <summary>
            /// Element most recently yielded, returned by LastGenerated; it is reset to null when
            /// the sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectIndexSearchResult<SymbolContext> current;

            public TextAttributeIndexSequence(ObjectSymbolIndexOptions options, Identifier name, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, int pc, ObjectIndexSearchResult<SymbolContext> current)
            {
                this.options = options;
                this.name = name;
                this.pacc = pacc;
                this.StepCounter = pc;
                this.current = current;
            }

            /// <summary>
            /// Follows the GeneratedSequenceBase protocol: returning 1 yields current, returning 2
            /// asks the caller to enumerate next in place, and returning 0 ends the sequence.
            /// Trace: call at 0 yields the node and moves to 1, call at 1 splices pacc.Result and
            /// moves to 2, call at 2 moves to 3 and ends.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                switch (StepCounter)
                {
                    // The node has been consumed, so the property results follow; the state is
                    // advanced before returning so the next call after pacc.Result is exhausted
                    // ends the sequence.
                    case 1:
                        StepCounter = 2;
                        next = pacc.Result;
                        return 2;

                    case 2:
                        StepCounter = 3;
                        break;

                    // Already finished or closed: every further call ends the sequence again
                    // without side effects.
                    case 3:
                        break;

                    // State 0, the first call, builds the node from options.context and name; the
                    // property and trigger lists start empty here.
                    default:
                        StepCounter = 1;
                        current = ObjectIndexSearchResult<SymbolContext>.NewXmlPortTextAttributeIndex(new XmlPortTextAttributeIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, name));
                        return 1;
                }
                // Clearing current on the end paths keeps LastGenerated from returning the last
                // node after the sequence is done.
                current = null;
                return 0;
            }

            /// <summary>
            /// No enumerator is held by this sequence, so closing only has to mark it finished.
            /// </summary>
            public override void Close()
            {
                StepCounter = 3;
            }

            /// <summary>
            /// Reports false in every state, since this sequence never owns a resource that Close
            /// would need to release.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (StepCounter)
                    {
                        default:
                            return false;

                        case 0:
                        case 3:
                            return false;

                        case 1:
                            return false;

                        case 2:
                            break;
                    }
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override ObjectIndexSearchResult<SymbolContext> LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// Starts a new instance at state 0 with the same captured values, so enumerating twice
            /// yields the node twice and reads pacc.Result each time.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
            {
                return new TextAttributeIndexSequence(options, name, pacc, 0, null);
            }
        }

        /// <summary>
        /// Three-argument function that builds a TextAttributeIndexSequence; ctx is accepted but
        /// not used in building it.
        /// </summary>
        [Serializable]
        internal sealed class TextAttributeIndexFunc : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            [DebuggerNonUserCode]
            internal TextAttributeIndexFunc(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier name, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                return new TextAttributeIndexSequence(options, name, pacc, 0, null);
            }
        }

        /// <summary>
        /// Lazy sequence of three parts: one XmlPort field-attribute node, then every result of
        /// eacc.Result, then every result of pacc.Result.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FieldAttributeIndexSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;

            public Identifier name;

            /// <summary>
            /// Its Result supplies the middle part of the sequence and its Source is stored in the
            /// field node.
            /// </summary>
            public Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc;

            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            /// <summary>
            /// Position given to the function; it is recorded in the field node and is not
            /// otherwise used for filtering.
            /// </summary>
            public Position SearchPosition;

            /// <summary>
            /// Enumerator over eacc.Result, open only while StepCounter is 2 or 3; it is disposed
            /// and set to null before pacc.Result is handed over.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum;

            /// <summary>
            /// States: 0 not started, 1 node yielded, 2 enumerator just opened, 3 inside
            /// eacc.Result, 4 pacc.Result handed over, 5 finished or closed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int StepCounter;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectIndexSearchResult<SymbolContext> current;

            public FieldAttributeIndexSequence(ObjectSymbolIndexOptions options, Identifier name, Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, Position p, IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum, int pc, ObjectIndexSearchResult<SymbolContext> current)
            {
                this.options = options;
                this.name = name;
                this.eacc = eacc;
                this.pacc = pacc;
                this.SearchPosition = p;
                this.@enum = @enum;
                this.StepCounter = pc;
                this.current = current;
            }

            /// <summary>
            /// Example: with eacc.Result giving a, b and pacc.Result giving c, successive calls
            /// produce the node (state 1), a (state 3), b (state 3), then dispose the enumerator
            /// and splice pacc.Result so c follows, and the call at state 4 ends the sequence.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                bool hasNext = false;
                switch (StepCounter)
                {
                    // The enumerator is opened only after the node has been consumed, so a caller
                    // that stops after the first element never enumerates eacc.Result.
                    case 1:
                        @enum = eacc.Result.GetEnumerator();
                        StepCounter = 2;
                        hasNext = @enum.MoveNext();
                        break;

                    // Reached only if an earlier MoveNext threw before state 3 was set; it is
                    // treated as an exhausted enumerator and goes on to disposal and the property
                    // results.
                    case 2:
                        break;

                    case 3:
                        hasNext = @enum.MoveNext();
                        break;

                    // pacc.Result has been fully consumed by the caller, so the sequence ends and
                    // moves to its terminal state.
                    case 4:
                        StepCounter = 5;
                        current = null;
                        return 0;

                    case 5:
                        current = null;
                        return 0;

                    default:
                        StepCounter = 1;
                        // The node carries the identifier, eacc.Source and the search position
                        // together with the usual context and empty lists.
                        current = ObjectIndexSearchResult<SymbolContext>.NewXmlPortFieldAttributeIndex(new XmlPortFieldAttributeIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, name, eacc.Source, SearchPosition));
                        return 1;
                }
                // Each element of eacc.Result is passed through unchanged, and state 3 makes the
                // next call advance the same enumerator.
                if (hasNext)
                {
                    ObjectIndexSearchResult<SymbolContext> element = @enum.Current;
                    StepCounter = 3;
                    current = element;
                    return 1;
                }
                // State 5 is set before disposing so that, if Dispose throws, Close does not try
                // to dispose the same enumerator again.
                StepCounter = 5;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexSearchResult<SymbolContext>>>(@enum);
                @enum = null;
                // State 4 means the remaining output is pacc.Result, which the caller enumerates
                // in place because of the return value 2.
                StepCounter = 4;
                next = pacc.Result;
                return 2;
            }

            /// <summary>
            /// Loops until the terminal state, disposing the eacc enumerator if one is open, keeps
            /// the last exception raised, and rethrows it after the state is settled.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (StepCounter != 5)
                {
                    try
                    {
                        // Only states 2 and 3 hold a live enumerator; in states 0, 1 and 4 there
                        // is nothing to dispose.
                        if (StepCounter == 2 || StepCounter == 3)
                        {
                            StepCounter = 5;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexSearchResult<SymbolContext>>>(@enum);
                        }
                        StepCounter = 5;
                        current = null;
                    }
                    catch (Exception ex)
                    {
                        // Thrown objects that are not Exception arrive wrapped in
                        // RuntimeWrappedException; the inner object is recorded instead so the
                        // original value is what gets rethrown.
                        object unwrapped = ex is RuntimeWrappedException wrapped ? wrapped.WrappedException : ex;
                        error = (Exception)unwrapped;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only in states 2 and 3, the states in which Close has an enumerator to dispose.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (StepCounter)
                    {
                        default:
                            return false;

                        case 0:
                        case 5:
                            return false;

                        case 1:
                            return false;

                        case 2:
                            return true;

                        case 3:
                            return true;

                        case 4:
                            break;
                    }
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override ObjectIndexSearchResult<SymbolContext> LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// Starts at state 0 with no enumerator, so each enumeration reopens eacc.Result and
            /// yields the field node again.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
            {
                return new FieldAttributeIndexSequence(options, name, eacc, pacc, SearchPosition, null, 0, null);
            }
        }

        /// <summary>
        /// Five-argument function that builds a FieldAttributeIndexSequence from the identifier,
        /// both accumulators and the position; ctx is accepted but not used.
        /// </summary>
        [Serializable]
        internal sealed class FieldAttributeIndexFunc : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Position, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            [DebuggerNonUserCode]
            internal FieldAttributeIndexFunc(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier name, Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, Position p)
            {
                return new FieldAttributeIndexSequence(options, name, eacc, pacc, p, null, 0, null);
            }
        }

        /// <summary>
        /// Builds the result for one enum value from its number and identifier.
        /// </summary>
        [Serializable]
        internal sealed class EnumValueIndexFunc : OptimizedClosures.FSharpFunc<ContainerLevel, int, Identifier, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            [DebuggerNonUserCode]
            internal EnumValueIndexFunc(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, int num, Identifier id, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, ImmutableArray<Position> positions)
            {
                // Unlike the other functions, this one returns a one-element sequence at once,
                // with no lazy state machine and nothing taken from pacc or positions.
                return SeqModule.Singleton<ObjectIndexSearchResult<SymbolContext>>(ObjectIndexSearchResult<SymbolContext>.NewEnumValueIndex(new EnumValueIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), num, id, FSharpList<PropertyIndexNode<SymbolContext>>.Empty)));
            }
        }

        /// <summary>
        /// Lazy sequence of two parts: one .NET type node built from typeId, typeExp and alias,
        /// then every result in pacc.Result; its states match the text-attribute sequence, 0
        /// through 3.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class DotNetTypeIndexSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;

            public Identifier typeId;

            public Expression typeExp;

            /// <summary>
            /// Optional alias for the type; it is stored in the node as given, whether Some or
            /// None.
            /// </summary>
            public FSharpOption<Identifier> alias;

            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int StepCounter;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectIndexSearchResult<SymbolContext> current;

            public DotNetTypeIndexSequence(ObjectSymbolIndexOptions options, Identifier typeId, Expression typeExp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, int pc, ObjectIndexSearchResult<SymbolContext> current)
            {
                this.options = options;
                this.typeId = typeId;
                this.typeExp = typeExp;
                this.alias = alias;
                this.pacc = pacc;
                this.StepCounter = pc;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                switch (StepCounter)
                {
                    case 1:
                        StepCounter = 2;
                        next = pacc.Result;
                        return 2;

                    case 2:
                        StepCounter = 3;
                        break;

                    case 3:
                        break;

                    // First call builds the type node; typeExp is kept as the expression it was
                    // given and is not evaluated here.
                    default:
                        StepCounter = 1;
                        current = ObjectIndexSearchResult<SymbolContext>.NewDotNetTypeIndex(new DotNetTypeIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), typeId, typeExp, alias, FSharpList<PropertyIndexNode<SymbolContext>>.Empty));
                        return 1;
                }
                current = null;
                return 0;
            }

            /// <summary>
            /// Holds no enumerator, so closing only sets the terminal state.
            /// </summary>
            public override void Close()
            {
                StepCounter = 3;
            }

            public override bool CheckClose
            {
                get
                {
                    switch (StepCounter)
                    {
                        default:
                            return false;

                        case 0:
                        case 3:
                            return false;

                        case 1:
                            return false;

                        case 2:
                            break;
                    }
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override ObjectIndexSearchResult<SymbolContext> LastGenerated
            {
                get { return current; }
            }

            [DebuggerNonUserCode]
            public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
            {
                return new DotNetTypeIndexSequence(options, typeId, typeExp, alias, pacc, 0, null);
            }
        }

        /// <summary>
        /// Takes five arguments and returns a second-stage function of positions, so the
        /// declaration parts are captured first and the sequence is made only when positions are
        /// applied.
        /// </summary>
        [Serializable]
        internal sealed class DotNetTypeIndexFunc : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>
        {
            public ObjectSymbolIndexOptions options;

            [DebuggerNonUserCode]
            internal DotNetTypeIndexFunc(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> Invoke(ContainerLevel ctx, Identifier typeId, Expression typeExp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                // Passes itself as the owner so the binder can read the options from this instance
                // at call time.
                return new DotNetTypeIndexBinder(options, this, ctx, typeId, typeExp, alias, pacc);
            }
        }

        /// <summary>
        /// Second stage of DotNetTypeIndexFunc: holds the declaration parts until a positions array
        /// arrives.
        /// </summary>
        [Serializable]
        internal sealed class DotNetTypeIndexBinder : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            /// <summary>
            /// The function instance that created this binder; Invoke reads options through it
            /// rather than through the options field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DotNetTypeIndexFunc OwnerFunc;

            public ContainerLevel ctx;

            public Identifier typeId;

            public Expression typeExp;

            public FSharpOption<Identifier> alias;

            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            [DebuggerNonUserCode]
            internal DotNetTypeIndexBinder(ObjectSymbolIndexOptions options, DotNetTypeIndexFunc owner, ContainerLevel ctx, Identifier typeId, Expression typeExp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                this.options = options;
                OwnerFunc = owner;
                this.ctx = ctx;
                this.typeId = typeId;
                this.typeExp = typeExp;
                this.alias = alias;
                this.pacc = pacc;
            }

            /// <summary>
            /// The positions array is accepted but not used; each call returns a new sequence that
            /// starts at state 0.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ImmutableArray<Position> positions)
            {
                DotNetTypeIndexFunc owner = OwnerFunc;

                return new DotNetTypeIndexSequence(owner.options, typeId, typeExp, alias, pacc, 0, null);
            }
        }

    }
}
