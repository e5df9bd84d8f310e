/*
 * These nested types are F# function objects that turn a property node into a sequence of index
 * search results. Each closure captures one ObjectSymbolIndexOptions and, when given a container
 * level, the property, its key identifier, a typed value and positions, passes options, level,
 * property, key and positions to SearchPropertyInContext. A few key names are sent to
 * SearchProperty instead: UseTemporary and SourceTableTemporary for booleans, SourceTable for
 * object references, and ObsoleteState for expressions with a position. Some closures take their
 * arguments in two stages: the first call stores everything in a partial object, and a later call
 * with the positions runs the search. PropertySearchSequence is a hand-written sequence state
 * machine that yields at most one trigger index entry, and only when options.acceptContainerLevel
 * accepts the level.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index {

    public static partial class ObjectSymbolIndexer
    {
        /// <summary>
        /// Handles properties whose value is a list of strings. The result depends only on options,
        /// ctx, node, key and positions, so two nodes with the same key but different lists are
        /// searched in the same way.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ListKeyIndexClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, Microsoft.FSharp.Collections.FSharpList<string>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            /// <summary>
            /// Set once by the constructor and read on every Invoke. Every closure here holds its
            /// own copy of this reference, so a single closure instance can be reused for many
            /// properties.
            /// </summary>
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ListKeyIndexClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            /// <summary>
            /// Deriving from OptimizedClosures.FSharpFunc with five type arguments lets F# callers
            /// pass all five arguments in one call rather than applying them one at a time.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Microsoft.FSharp.Collections.FSharpList<string> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return ObjectSymbolIndexer.SearchPropertyInContext(options, ctx, node, k, p);
            }
        }
        /// <summary>
        /// Two-stage function. The first call takes level, property, key, a string value and
        /// optional label attributes, and returns a one-argument function that waits for the
        /// positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LabelAttributesClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LabelAttributesClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
            {
                // Passing this lets the partial reach the captured options through the closure.
                // For an object built here, that is the same reference as the options argument.
                return new LabelAttributesPartial(options, this, ctx, node, k, v, attributes);
            }
        }
        /// <summary>
        /// Holds the arguments of the first stage. Value and attributes are stored, but the search
        /// in Invoke reads only ctx, node, Key and the closure's options.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LabelAttributesPartial : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public LabelAttributesClosure LabelClosure;
        
            public ContainerLevel ctx;
        
            public Vallavan.Syntax.Property node;
        
            public Identifier Key;
        
            public string Value;
        
            public FSharpOption<LabelAttributes> attributes;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LabelAttributesPartial(ObjectSymbolIndexOptions options, LabelAttributesClosure closure, ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, string v, FSharpOption<LabelAttributes> attributes)
            {
                this.options = options;
                this.LabelClosure=closure;
                this.ctx=ctx;
                this.node=node;
                this.Key=k;
                this.Value=v;
                this.attributes=attributes;
            }
        
            /// <summary>
            /// Runs the second stage. The captured fields and the positions p are passed to
            /// SearchPropertyInContext, and its sequence is returned unchanged.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                LabelAttributesClosure closure=     this.LabelClosure;
                ContainerLevel level=     this.ctx;
                Vallavan.Syntax.Property property=     this.node;
                Identifier key=     this.Key;
                return ObjectSymbolIndexer.SearchPropertyInContext(closure.options, level, property, key, p);
            }
        }
        /// <summary>
        /// Handles properties whose value is a folded list of optional identifiers. The fold result
        /// vs is not consulted: only the key and positions decide the search.
        /// </summary>
        [global::System.Serializable]
        internal sealed class OptionIdentifierListClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<FSharpOption<Identifier>>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OptionIdentifierListClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<FSharpOption<Identifier>>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> vs, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return ObjectSymbolIndexer.SearchPropertyInContext(options, ctx, node, k, p);
            }
        }
        /// <summary>
        /// Handles integer-valued properties. The number v has no effect on the outcome, so the
        /// values 0 and 100 under the same key produce the same search.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IntValueIndexClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, int, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IntValueIndexClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, int v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return ObjectSymbolIndexer.SearchPropertyInContext(options, ctx, node, k, p);
            }
        }
        /// <summary>
        /// Boolean properties are routed by key name, never by their true or false value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyBooleanIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, bool, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyBooleanIndexer(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, bool v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                string name = k.Name;     
                // The comparison is ordinal and ignores case, so keys such as "usetemporary" or
                // "SOURCETABLETEMPORARY" also take the SearchProperty branch. A key such as
                // "Editable" falls through to SearchPropertyInContext.
                if (string.Equals("UseTemporary", name, System.StringComparison.OrdinalIgnoreCase)
                    || string.Equals("SourceTableTemporary", name, System.StringComparison.OrdinalIgnoreCase))
                {
                    return ObjectSymbolIndexer.SearchProperty(options, ctx, node, k, p);
                }
                return ObjectSymbolIndexer.SearchPropertyInContext(options, ctx, node, k, p);
            }
        }
        /// <summary>
        /// Handles properties whose value is an object reference. The only special case is the key
        /// named SourceTable.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectReferenceIndexClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, Vallavan.Syntax.ObjectReference, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ObjectReferenceIndexClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Vallavan.Syntax.ObjectReference v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // This is an equality test, not a prefix test. "sourcetable" matches, but
                // "SourceTableView" goes to SearchPropertyInContext.
                if (string.Equals(k.Name, "SourceTable", System.StringComparison.OrdinalIgnoreCase))
                {
                    return ObjectSymbolIndexer.SearchProperty(options, ctx, node, k, p);
                }
                return ObjectSymbolIndexer.SearchPropertyInContext(options, ctx, node, k, p);
            }
        }
        /// <summary>
        /// Handles permission properties that have already been folded. It always searches in
        /// context, whatever the folded permission holds.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FoldedPermissionIndexClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FoldedPermissionIndexClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return ObjectSymbolIndexer.SearchPropertyInContext(options, ctx, node, k, p);
            }
        }
        /// <summary>
        /// Two-stage handler for expression properties. The first call takes the folded expression
        /// and one position, and returns a function that waits for the position array.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FoldedExpressionClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FoldedExpressionClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc, Vallavan.Syntax.Position epos)
            {
                // Captures this closure together with the five arguments. The search is deferred
                // until the partial is invoked with the positions.
                return new FoldedExpressionPartial(options, this, ctx, node, k, eacc, epos);
            }
        }
        /// <summary>
        /// Keeps eacc and epos with the other arguments. Invoke passes only ctx, node, Key and the
        /// later position array to the search, so the single epos position is not part of the
        /// result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FoldedExpressionPartial : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FoldedExpressionClosure ExpressionClosure;
        
            public ContainerLevel ctx;
        
            public Vallavan.Syntax.Property node;
        
            public Identifier Key;
        
            public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc;
        
            public Vallavan.Syntax.Position epos;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FoldedExpressionPartial(ObjectSymbolIndexOptions options, FoldedExpressionClosure closure, ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc, Vallavan.Syntax.Position epos)
            {
                this.options = options;
                this.ExpressionClosure=closure;
                this.ctx=ctx;
                this.node=node;
                this.Key=k;
                this.eacc=eacc;
                this.epos=epos;
            }
        
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                FoldedExpressionClosure closure=     this.ExpressionClosure;
                ContainerLevel level=     this.ctx;
                Vallavan.Syntax.Property property=     this.node;
                Identifier key=     this.Key;
                // The positions given in this final call are the ones searched, not the epos
                // captured earlier.
                return ObjectSymbolIndexer.SearchPropertyInContext(closure.options, level, property, key, p);
            }
        }
        /// <summary>
        /// Has the same shape as FoldedExpressionClosure. The difference lies in its partial, which
        /// treats the ObsoleteState key separately.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FoldedExpressionPositionClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Vallavan.Syntax.Position, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FoldedExpressionPositionClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> v, Vallavan.Syntax.Position p)
            {
                // The single position p is stored as Position. The array that arrives later, named
                // ps, is what reaches the search.
                return new FoldedExpressionPositionPartial(options, this, ctx, node, k, v, p);
            }
        }
        /// <summary>
        /// Holds the first-stage arguments of FoldedExpressionPositionClosure until the position
        /// array arrives.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FoldedExpressionPositionPartial : FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FoldedExpressionPositionClosure ExpressionPositionClosure;
        
            public ContainerLevel ctx;
        
            public Vallavan.Syntax.Property node;
        
            public Identifier Key;
        
            public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> FoldedExpression;
        
            public Vallavan.Syntax.Position Position;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FoldedExpressionPositionPartial(ObjectSymbolIndexOptions options, FoldedExpressionPositionClosure closure, ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> v, Vallavan.Syntax.Position p)
            {
                this.options = options;
                this.ExpressionPositionClosure=closure;
                this.ctx=ctx;
                this.node=node;
                this.Key=k;
                this.FoldedExpression=v;
                this.Position=p;
            }
        
            /// <summary>
            /// The local copies read the captured state once before the key test. Both branches
            /// then use the same values.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> ps)
            {
                FoldedExpressionPositionClosure closure=     this.ExpressionPositionClosure;
                ContainerLevel level=     this.ctx;
                Vallavan.Syntax.Property property=     this.node;
                Identifier key=     this.Key;
                // The match is ordinal and ignores case: "obsoletestate" takes the SearchProperty
                // path, and any other key takes SearchPropertyInContext.
                if (string.Equals(key.Name, "ObsoleteState", System.StringComparison.OrdinalIgnoreCase))
                {
                    return ObjectSymbolIndexer.SearchProperty(closure.options, level, property, key, ps);
                }
                return ObjectSymbolIndexer.SearchPropertyInContext(closure.options, level, property, key, ps);
            }
        }
        /// <summary>
        /// Handles calculated-formula properties. The folded formula cf is not read, so the result
        /// comes from the key and positions alone.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CalcFormulaIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.CalcFormula, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CalcFormulaIndexer(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            public override System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property node, Identifier k, Vallavan.Folder.Folded<Vallavan.Syntax.CalcFormula, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> cf, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return ObjectSymbolIndexer.SearchPropertyInContext(options, ctx, node, k, p);
            }
        }
        /// <summary>
        /// Enumerable that yields a single trigger index result for a trigger property, or nothing.
        /// GeneratedSequenceBase drives it by calling GenerateNext repeatedly until it returns 0.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class PropertySearchSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
        {
            /// <summary>
            /// The options supply both the acceptContainerLevel filter and the context that is
            /// placed in the produced node.
            /// </summary>
            public ObjectSymbolIndexOptions options;
        
            public ContainerLevel ctx;
        
            /// <summary>
            /// Expected to be a TriggerProperty case. Any other case raises an exception, but only
            /// once the container level has been accepted.
            /// </summary>
            public Vallavan.Syntax.Property prop;
        
            [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
        
            [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ObjectIndexSearchResult<SymbolContext> current = null;
        
            /// <summary>
            /// Callers can set the starting state directly. GetFreshEnumerator always starts from
            /// pc 0 and current null, so each enumeration begins again.
            /// </summary>
            public PropertySearchSequence(ObjectSymbolIndexOptions options, ContainerLevel ctx, Vallavan.Syntax.Property prop, int pc, ObjectIndexSearchResult<SymbolContext> current)
            {
                this.options = options;
                this.ctx=ctx;
                this.prop=prop;
                this.pc=pc;
                this.current=current;
            }

            /// <summary>
            /// Returns 1 after placing an element in current, or 0 when there is nothing more to
            /// produce. The ref parameter is not assigned on any path here.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                switch (pc)
                {
                    // The element has already been yielded, so the state moves to finished and
                    // falls through to return 0. A trace for an accepted trigger is: first call pc
                    // 0 gives 1, second call pc 1 gives 0.
                    case 1:
                        pc = 2;
                        break;
                    // Already finished, whether by exhaustion or by Close. Every further call
                    // returns 0 again.
                    case 2:
                        break;
                    default:
                        // When the level is rejected, the property is never inspected, so a
                        // non-trigger property yields an empty sequence instead of throwing.
                        if (options.acceptContainerLevel.Invoke(ctx))
                        {
                            global::Vallavan.Syntax.TriggerHeader header;
                            if (prop is Vallavan.Syntax.Property.TriggerProperty trigger)
                            {
                                // The trigger syntax wrapped by the property case is passed to
                                // this extension, and its result becomes the header of the index
                                // node.
                                header = Vallavan.Syntax.Extensions.SyntaxExtensions.__nbf2420992d201ff59fa70781(trigger.Item);
                            }
                            else
                            {
                                // Reached only when the level is accepted but the property is not
                                // a trigger. The exception goes up through the enumerator's
                                // MoveNext.
                                throw new global::System.Exception("Unexpected discriminator");
                            }

                            // Set before returning so that the next call takes the case 1 branch
                            // and ends the sequence.
                            pc = 1;
                            // The node carries the options context wrapped in Some, plus the
                            // header. Its annotation, parameter and variable lists are empty, and
                            // its two remaining arguments are null.
                            current = ObjectIndexSearchResult<SymbolContext>.NewTriggerIndex(new TriggerIndexNode<SymbolContext>(global::Microsoft.FSharp.Core.FSharpOption<SymbolContext>.Some(options.context), header, global::Microsoft.FSharp.Collections.FSharpList<AnnotationIndexNode<SymbolContext>>.Empty, global::Microsoft.FSharp.Collections.FSharpList<ParameterIndexNode<SymbolContext>>.Empty, null, global::Microsoft.FSharp.Collections.FSharpList<VariableIndexNode<SymbolContext>>.Empty, null));
                            return 1;
                        }
                        // A rejected level goes straight to the finished state with no element.
                        pc = 2;
                        break;
                }
                current = null;
                return 0;
            }
            /// <summary>
            /// Closing at any point sets the finished state. A sequence closed before its first
            /// step produces nothing after that.
            /// </summary>
            public override void Close() 
            { 
                pc = 2;
            }
            /// <summary>
            /// Returning false tells the base class that Close has nothing to release here.
            /// </summary>
            public override bool CheckClose
            {
                get { return false; }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override ObjectIndexSearchResult<SymbolContext> LastGenerated
            {
                get { return current; }
            }
            /// <summary>
            /// Each new enumeration gets a separate object with the same options, level and
            /// property. Enumerating twice repeats the level check and may yield the trigger entry
            /// again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::System.Collections.Generic.IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
            {
                return new ObjectSymbolIndexer.PropertySearchSequence(options, ctx, prop, 0, null);
            }
        }
        /// <summary>
        /// First stage of a curried handler. It takes the level, property, folded annotations, an
        /// identifier and the folded parameter declaration, and returns a function that accepts the
        /// folded return type, the folded variable declarations with body, and finally the
        /// positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FoldedAnnotationClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Vallavan.Syntax.Property, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.ParameterDeclaration, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<Vallavan.Folder.Folded<FSharpOption<Vallavan.Syntax.ReturnType>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<Vallavan.Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>>>
        {
            public ObjectSymbolIndexOptions options;
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FoldedAnnotationClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }
        
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<Vallavan.Folder.Folded<FSharpOption<Vallavan.Syntax.ReturnType>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<Vallavan.Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>> Invoke(ContainerLevel ctx, Vallavan.Syntax.Property prop, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos, Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.ParameterDeclaration, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paramsacc)
            {
                // The returned FoldedAnnotationPartial takes the remaining three arguments in one
                // optimized call, because it derives from the three-argument
                // OptimizedClosures.FSharpFunc.
                return new FoldedAnnotationPartial(options, this, ctx, prop, annos, id, paramsacc);
            }
        }
        [global::System.Serializable]
        internal sealed partial class FoldedAnnotationPartial : OptimizedClosures.FSharpFunc<Vallavan.Folder.Folded<FSharpOption<Vallavan.Syntax.ReturnType>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Vallavan.Folder.Folded<Tuple<FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            /// <summary>
            /// Copied from the creating closure, so it is the same reference as
            /// AnnotationClosure.options for objects built by FoldedAnnotationClosure.Invoke.
            /// </summary>
            public ObjectSymbolIndexOptions options;
        
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FoldedAnnotationClosure AnnotationClosure;
        
            public ContainerLevel ctx;
        
            public Vallavan.Syntax.Property prop;
        
            /// <summary>
            /// The folded annotation list from the first stage. It is kept together with its
            /// accumulated search results.
            /// </summary>
            public Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos;
        
            /// <summary>
            /// Identifier passed to the first stage, stored next to the property it came from.
            /// </summary>
            public Identifier id;
        
            /// <summary>
            /// The folded parameter declaration from the first stage, kept for when the remaining
            /// arguments arrive.
            /// </summary>
            public Vallavan.Folder.Folded<Vallavan.Syntax.ParameterDeclaration, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paramsacc;
        
            /// <summary>
            /// Only stores the seven values. No search runs until the remaining arguments are
            /// supplied.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FoldedAnnotationPartial(ObjectSymbolIndexOptions options, FoldedAnnotationClosure closure, ContainerLevel ctx, Vallavan.Syntax.Property prop, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> annos, Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.ParameterDeclaration, System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paramsacc)
            {
                this.options = options;
                this.AnnotationClosure=closure;
                this.ctx=ctx;
                this.prop=prop;
                this.annos=annos;
                this.id=id;
                this.paramsacc=paramsacc;
            }
        }

    }

}
