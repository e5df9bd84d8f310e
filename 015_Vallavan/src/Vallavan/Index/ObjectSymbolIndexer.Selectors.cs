/*
 * Narrows the object symbol index's search results into typed views and builds the results for one
 * declaration. Selectors pull one optional node (property, parameter, type definition or return
 * type) out of each ObjectIndexSearchResult. Lazy state-machine sequences then drop the absent
 * entries and hand out only the present nodes. PropertyNamesFilter chains these steps for
 * properties and keeps the nodes that match a list of names. SearchResultFunction and
 * SearchResultBuilder capture a declaration's annotations, identifier, type-definition results and
 * scope, then produce a SearchResultSequence that may yield one variable result before the
 * type-definition results, with every node created here stamped with the context from
 * ObjectSymbolIndexOptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSymbolIndexer
{
    /// <summary>
    /// Lazily walks a sequence of optional property nodes and yields only the present ones. States:
    /// 0 not started, 1 enumerator opened, 2 an item was just yielded and the loop resumes on the
    /// same enumerator, 3 finished with the enumerator disposed.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PropertyNodeSequence : GeneratedSequenceBase<PropertyIndexNode<SymbolContext>>
    {
        /// <summary>
        /// Source of optional nodes; it is read only when a new enumerator is opened, so each fresh
        /// enumeration replays it from the start.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<FSharpValueOption<PropertyIndexNode<SymbolContext>>> arg;

        /// <summary>
        /// Open enumerator over arg in states 1 and 2; null before the start and after finishing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<FSharpValueOption<PropertyIndexNode<SymbolContext>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PropertyIndexNode<SymbolContext> current;

        /// <summary>
        /// Passing pc 0 with null enum and current gives a sequence that has not started, which is
        /// how PropertyNamesFilter and GetFreshEnumerator create it.
        /// </summary>
        public PropertyNodeSequence(IEnumerable<FSharpValueOption<PropertyIndexNode<SymbolContext>>> arg, IEnumerator<FSharpValueOption<PropertyIndexNode<SymbolContext>>> @enum, int pc, PropertyIndexNode<SymbolContext> current)
        {
            this.arg = arg;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after storing the next present node in current, or 0 once the source is
        /// exhausted. For a source [ValueSome a, ValueNone, ValueSome b], call one opens the
        /// enumerator and yields a (state 2), call two resumes, skips the ValueNone and yields b,
        /// and call three runs out, disposes and returns 0 in state 3.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<PropertyIndexNode<SymbolContext>> next)
        {
            switch (State)
            {
                // State 1 on entry means an earlier call opened the enumerator but did not yield
                // from the loop, so this call goes straight to cleanup instead of resuming.
                case 1:
                    break;
                // Already finished: repeated calls keep returning 0 without touching the disposed
                // enumerator.
                case 3:
                    current = null;
                    return 0;
                default:
                    // State 0 opens a new enumerator; state 2 keeps the one already open so
                    // enumeration continues after the last yielded item.
                    if (State != 2)
                    {
                        @enum = arg.GetEnumerator();
                        State = 1;
                    }

                    while (@enum.MoveNext())
                    {
                        FSharpValueOption<PropertyIndexNode<SymbolContext>> value = @enum.Current;
                        // Tag 1 is ValueSome; ValueNone entries are skipped without yielding
                        // anything.
                        if (value.Tag == 1)
                        {
                            // Setting state 2 before returning makes the next call resume this
                            // loop instead of reopening arg.
                            State = 2;
                            current = value.Item;
                            return 1;
                        }
                    }

                    break;
            }

            // Shared exit for exhaustion and for state 1: dispose the enumerator and clear both
            // fields so the finished sequence keeps no references.
            State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Releases the enumerator when enumeration stops early. State is set to 3 before Dispose,
        /// so the loop body runs once even if Dispose throws; the exception is kept, unwrapped from
        /// RuntimeWrappedException when it carries a non-Exception object, and rethrown once the
        /// loop ends.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (State != 3)
            {
                try
                {
                    // State 0 never opened an enumerator, so there is nothing to dispose.
                    if (State != 0)
                    {
                        State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    State = 3;
                    current = null;
                }
                catch (Exception ex2)
                {
                    ex = ex2 is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex2;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cleanup is needed only while an enumerator may be open, which is states 1 and 2.
        /// </summary>
        public override bool CheckClose => State != 0 && State != 3;

        [DebuggerNonUserCode]
        public override PropertyIndexNode<SymbolContext> LastGenerated => current;

        /// <summary>
        /// Each new enumeration starts in state 0 over the same arg, so arg is enumerated again
        /// from its beginning.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<PropertyIndexNode<SymbolContext>> GetFreshEnumerator()
        {
            return new PropertyNodeSequence(arg, null, 0, null);
        }
    }

    /// <summary>
    /// Function from search results to the list of property nodes that pass a
    /// PropertyNameListMatcher built from names.
    /// </summary>
    [Serializable]
    internal sealed class PropertyNamesFilter : FSharpFunc<IEnumerable<ObjectIndexSearchResult<SymbolContext>>, FSharpList<PropertyIndexNode<SymbolContext>>>
    {
        public FSharpList<string> names;

        [DebuggerNonUserCode]
        internal PropertyNamesFilter(FSharpList<string> names)
        {
            this.names = names;
        }

        /// <summary>
        /// Maps each result through PropertySelectorAlternative to an optional property node, lets
        /// PropertyNodeSequence keep only the present nodes, applies the matcher as a filter, then
        /// ToList forces the whole lazy chain at once. A new matcher is built on every call from
        /// the current names field, and an empty xs gives an empty list.
        /// </summary>
        public override FSharpList<PropertyIndexNode<SymbolContext>> Invoke(IEnumerable<ObjectIndexSearchResult<SymbolContext>> xs)
        {
            PropertyNameListMatcher matcher = new PropertyNameListMatcher(names);
            IEnumerable<FSharpValueOption<PropertyIndexNode<SymbolContext>>> properties = SeqModule.Map<ObjectIndexSearchResult<SymbolContext>, FSharpValueOption<PropertyIndexNode<SymbolContext>>>(PropertySelectorAlternative.Instance, xs);
            return SeqModule.ToList<PropertyIndexNode<SymbolContext>>(SeqModule.Filter<PropertyIndexNode<SymbolContext>>(matcher, new PropertyNodeSequence(properties, null, 0, null)));
        }
    }

    /// <summary>
    /// Projects a search result to its optional parameter node; it holds no state, so the single
    /// Instance is shared.
    /// </summary>
    [Serializable]
    internal sealed class ParameterNodeSelector : FSharpFunc<ObjectIndexSearchResult<SymbolContext>, FSharpValueOption<ParameterIndexNode<SymbolContext>>>
    {
        [DebuggerNonUserCode]
        internal ParameterNodeSelector()
        {
        }

        public override FSharpValueOption<ParameterIndexNode<SymbolContext>> Invoke(ObjectIndexSearchResult<SymbolContext> x)
        {
            return x.Parameter;
        }

        internal static readonly ParameterNodeSelector Instance = new ParameterNodeSelector();
    }

    /// <summary>
    /// Same state machine as PropertyNodeSequence, yielding the present parameter nodes from a
    /// sequence of ValueOption values.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ParameterNodeList : GeneratedSequenceBase<ParameterIndexNode<SymbolContext>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<FSharpValueOption<ParameterIndexNode<SymbolContext>>> arg;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<FSharpValueOption<ParameterIndexNode<SymbolContext>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ParameterIndexNode<SymbolContext> current;

        public ParameterNodeList(IEnumerable<FSharpValueOption<ParameterIndexNode<SymbolContext>>> arg, IEnumerator<FSharpValueOption<ParameterIndexNode<SymbolContext>>> @enum, int pc, ParameterIndexNode<SymbolContext> current)
        {
            this.arg = arg;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with the next present parameter node in current and 0 when exhausted; state 2
        /// resumes the open enumerator and state 3 stays finished.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ParameterIndexNode<SymbolContext>> next)
        {
            switch (State)
            {
                case 1:
                    break;
                case 3:
                    current = null;
                    return 0;
                default:
                    if (State != 2)
                    {
                        @enum = arg.GetEnumerator();
                        State = 1;
                    }

                    while (@enum.MoveNext())
                    {
                        FSharpValueOption<ParameterIndexNode<SymbolContext>> value = @enum.Current;
                        // ValueNone entries are skipped; only ValueSome items are yielded.
                        if (value.Tag == 1)
                        {
                            State = 2;
                            current = value.Item;
                            return 1;
                        }
                    }

                    break;
            }

            State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// The loop body runs once, because state becomes 3 before Dispose; any exception is
        /// unwrapped and rethrown after the loop.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (State != 3)
            {
                try
                {
                    if (State != 0)
                    {
                        State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    State = 3;
                    current = null;
                }
                catch (Exception ex2)
                {
                    ex = ex2 is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex2;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True only while an enumerator may be open, in states 1 and 2.
        /// </summary>
        public override bool CheckClose => State != 0 && State != 3;

        [DebuggerNonUserCode]
        public override ParameterIndexNode<SymbolContext> LastGenerated => current;

        /// <summary>
        /// Restarts from state 0 over the same arg, so every enumeration reads the source again.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<ParameterIndexNode<SymbolContext>> GetFreshEnumerator()
        {
            return new ParameterNodeList(arg, null, 0, null);
        }
    }

    /// <summary>
    /// Projects a search result to its optional type-definition node; the stateless Instance is
    /// shared.
    /// </summary>
    [Serializable]
    internal sealed class TypeDefinitionNodeSelector : FSharpFunc<ObjectIndexSearchResult<SymbolContext>, FSharpValueOption<TypeDefinitionIndexNode<SymbolContext>>>
    {
        [DebuggerNonUserCode]
        internal TypeDefinitionNodeSelector()
        {
        }

        public override FSharpValueOption<TypeDefinitionIndexNode<SymbolContext>> Invoke(ObjectIndexSearchResult<SymbolContext> x)
        {
            return x.TypeDefinition;
        }

        internal static readonly TypeDefinitionNodeSelector Instance = new TypeDefinitionNodeSelector();
    }

    /// <summary>
    /// Same state machine as PropertyNodeSequence, yielding the present type-definition nodes and
    /// skipping the absent ones.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class TypeDefinitionNodeList : GeneratedSequenceBase<TypeDefinitionIndexNode<SymbolContext>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<FSharpValueOption<TypeDefinitionIndexNode<SymbolContext>>> arg;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<FSharpValueOption<TypeDefinitionIndexNode<SymbolContext>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TypeDefinitionIndexNode<SymbolContext> current;

        public TypeDefinitionNodeList(IEnumerable<FSharpValueOption<TypeDefinitionIndexNode<SymbolContext>>> arg, IEnumerator<FSharpValueOption<TypeDefinitionIndexNode<SymbolContext>>> @enum, int pc, TypeDefinitionIndexNode<SymbolContext> current)
        {
            this.arg = arg;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with the next present type-definition node in current and 0 when exhausted,
        /// after which the enumerator is disposed.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<TypeDefinitionIndexNode<SymbolContext>> next)
        {
            switch (State)
            {
                case 1:
                    break;
                case 3:
                    current = null;
                    return 0;
                default:
                    if (State != 2)
                    {
                        @enum = arg.GetEnumerator();
                        State = 1;
                    }

                    while (@enum.MoveNext())
                    {
                        FSharpValueOption<TypeDefinitionIndexNode<SymbolContext>> value = @enum.Current;
                        // Only ValueSome entries (Tag 1) become yielded items.
                        if (value.Tag == 1)
                        {
                            State = 2;
                            current = value.Item;
                            return 1;
                        }
                    }

                    break;
            }

            State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes the enumerator only if enumeration started; state 3 is set first so a throwing
        /// Dispose does not repeat the loop.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (State != 3)
            {
                try
                {
                    if (State != 0)
                    {
                        State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    State = 3;
                    current = null;
                }
                catch (Exception ex2)
                {
                    ex = ex2 is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex2;
                }
            }

            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cleanup is requested only between opening and finishing, in states 1 and 2.
        /// </summary>
        public override bool CheckClose => State != 0 && State != 3;

        [DebuggerNonUserCode]
        public override TypeDefinitionIndexNode<SymbolContext> LastGenerated => current;

        /// <summary>
        /// Each enumeration gets a new instance in state 0 over the same arg.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<TypeDefinitionIndexNode<SymbolContext>> GetFreshEnumerator()
        {
            return new TypeDefinitionNodeList(arg, null, 0, null);
        }
    }

    /// <summary>
    /// Projects a search result to its optional return-type node, returning a reference option
    /// instead of a value option.
    /// </summary>
    [Serializable]
    internal sealed class ReturnTypeNodeSelector : FSharpFunc<ObjectIndexSearchResult<SymbolContext>, FSharpOption<ReturnTypeIndexNode<SymbolContext>>>
    {
        [DebuggerNonUserCode]
        internal ReturnTypeNodeSelector()
        {
        }

        public override FSharpOption<ReturnTypeIndexNode<SymbolContext>> Invoke(ObjectIndexSearchResult<SymbolContext> x)
        {
            FSharpValueOption<ReturnTypeIndexNode<SymbolContext>> returnType = x.ReturnType;
            // ValueSome r becomes Some r, while ValueNone becomes null, which is how F# represents
            // None for FSharpOption.
            return (returnType.Tag == 1)
                ? FSharpOption<ReturnTypeIndexNode<SymbolContext>>.Some(returnType.Item)
                : null;
        }

        internal static readonly ReturnTypeNodeSelector Instance = new ReturnTypeNodeSelector();
    }

    /// <summary>
    /// Wraps one Annotation in an index node tagged with the options' context; SearchResultSequence
    /// maps a declaration's annotation list through it.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationNodeFactory : FSharpFunc<Annotation, AnnotationIndexNode<SymbolContext>>
    {
        public ObjectSymbolIndexOptions options;

        [DebuggerNonUserCode]
        internal AnnotationNodeFactory(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        public override AnnotationIndexNode<SymbolContext> Invoke(Annotation a)
        {
            // options.context is read on each call, so a node gets the context held by options at
            // the moment of mapping.
            return new AnnotationIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), a);
        }
    }

    /// <summary>
    /// Produces the results for one declaration: at most one variable result, then the results in
    /// tdacc.Result. States: 0 not started, 1 variable result yielded, 2 handed over to
    /// tdacc.Result, 3 finished.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [SpecialName]
    internal sealed class SearchResultSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
    {
        public ObjectSymbolIndexOptions options;

        /// <summary>
        /// Only annos.Source, the declaration's raw annotation list, is read here.
        /// </summary>
        public Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos;

        public Identifier id;

        /// <summary>
        /// tdacc.Result supplies both the variable's type-definition node and the rest of this
        /// sequence.
        /// </summary>
        public Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> tdacc;

        /// <summary>
        /// Decides whether a variable result is emitted: only a Global scope with a non-null Item
        /// produces one.
        /// </summary>
        public VariableScope scope;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ObjectIndexSearchResult<SymbolContext> current;

        public SearchResultSequence(ObjectSymbolIndexOptions options, Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos, Identifier id, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> tdacc, VariableScope scope, int pc, ObjectIndexSearchResult<SymbolContext> current)
        {
            this.options = options;
            this.annos = annos;
            this.id = id;
            this.tdacc = tdacc;
            this.scope = scope;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Returning 1 yields current, returning 2 with next set hands enumeration over to next,
        /// and returning 0 ends. For a Global scope with an object, call one yields the variable
        /// result and call two returns 2 with tdacc.Result; for any other scope call one returns 2
        /// directly.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
        {
            switch (State)
            {
                case 1:
                    break;
                // Reached only if called again after the hand-over, so the sequence ends here.
                case 2:
                    State = 3;
                    current = null;
                    return 0;
                case 3:
                    current = null;
                    return 0;
                default:
                    if (scope is VariableScope.Global variableScopeGlobal && variableScopeGlobal.Item != null)
                    {
                        //Global with the current object defined
                        FSharpList<AnnotationIndexNode<SymbolContext>> annos1 = ListModule.Map<Annotation, AnnotationIndexNode<SymbolContext>>(new AnnotationNodeFactory(options), annos.Source);
                        // The variable's type is the first type-definition node found in
                        // tdacc.Result, and the same results are still yielded after the variable
                        // result.
                        TypeDefinitionIndexNode<SymbolContext> idxDef = FirstTypeDefinitionNode(tdacc.Result);
                        // State 1 makes the next call fall through to the hand-over below.
                        State = 1;
                        current = ObjectIndexSearchResult<SymbolContext>.NewVariableIndex(new VariableIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), annos1, id, idxDef, scope));
                        return 1;
                    }

                    //Global with no current object defined or not a global scope -> Skip to type definition construction
                    break;
            }

            // Both state 1 and the non-global path arrive here; next must be set before returning
            // 2 so that the base sequence can switch to it.
            State = 2;
            next = tdacc.Result;
            return 2;
        }

        /// <summary>
        /// No enumerator is held, so closing only marks the sequence finished.
        /// </summary>
        public override void Close()
        {
            State = 3;
        }

        /// <summary>
        /// Nothing needs disposing, so cleanup is never requested.
        /// </summary>
        public override bool CheckClose => false;

        [DebuggerNonUserCode]
        public override ObjectIndexSearchResult<SymbolContext> LastGenerated => current;

        /// <summary>
        /// Each enumeration restarts at state 0 from the captured values, so the variable result
        /// and its annotation nodes are rebuilt every time.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
        {
            return new SearchResultSequence(options, annos, id, tdacc, scope, 0, null);
        }
    }

    /// <summary>
    /// Takes the five per-declaration values in one call and returns a function of positions; it
    /// keeps options so that the later sequence can stamp nodes with the context.
    /// </summary>
    [Serializable]
    internal sealed class SearchResultFunction : OptimizedClosures.FSharpFunc<ContainerLevel, Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Identifier, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>
    {
        public ObjectSymbolIndexOptions options;

        [DebuggerNonUserCode]
        internal SearchResultFunction(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> Invoke(ContainerLevel ctx, Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos, Identifier id, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> tdacc,
            VariableScope scope)
        {
            // Passing this lets the builder reach options through its Factory field.
            return new SearchResultBuilder(options, this, ctx, annos, id, tdacc, scope);
        }
    }

    /// <summary>
    /// Holds one declaration's captured values until the positions arrive; each Invoke returns a
    /// new SearchResultSequence that is not yet evaluated.
    /// </summary>
    [Serializable]
    internal sealed class SearchResultBuilder : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
        public ObjectSymbolIndexOptions options;

        [DebuggerNonUserCode]
        internal SearchResultBuilder(ObjectSymbolIndexOptions options, SearchResultFunction a, ContainerLevel ctx, Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos, Identifier id, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> tdacc, VariableScope scope)
        {
            this.options = options;
            Factory = a;
            this.ctx = ctx;
            this.annos = annos;
            this.id = id;
            this.tdacc = tdacc;
            this.scope = scope;
        }

        /// <summary>
        /// Copies the captured values into locals and builds the sequence with Factory.options, the
        /// same object that SearchResultFunction.Invoke passed as options. Nothing is enumerated
        /// here; the work happens when the caller iterates the result.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ImmutableArray<Position> p)
        {
            SearchResultFunction a = Factory;
            Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos = this.annos;
            Identifier id = this.id;
            Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> tdacc = this.tdacc;
            VariableScope scope = this.scope;
            return new SearchResultSequence(a.options, annos, id, tdacc, scope, 0, null);
        }

        /// <summary>
        /// The SearchResultFunction that created this builder; its options feed the sequence.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SearchResultFunction Factory;

        public ContainerLevel ctx;

        public Folded<FSharpList<Annotation>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos;

        public Identifier id;

        /// <summary>
        /// Type-definition results for the declaration, later both searched for the first node and
        /// yielded in full.
        /// </summary>
        public Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> tdacc;

        /// <summary>
        /// Scope that decides whether the sequence starts with a variable result.
        /// </summary>
        public VariableScope scope;
    }

    [Serializable]
    internal sealed partial class ParameterDeclarationIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, ParameterEvaluation, Identifier, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
    {
        /// <summary>
        /// Index options captured once at construction and held for the closure's lifetime.
        /// </summary>
        public ObjectSymbolIndexOptions options;

        [DebuggerNonUserCode]
        internal ParameterDeclarationIndexer(ObjectSymbolIndexOptions options)
        {
            this.options = options;
        }
    }
}
