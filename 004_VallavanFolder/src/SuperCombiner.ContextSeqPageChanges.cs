/*
 * Supplies the closure objects that a fold over page-change syntax uses to merge the folded
 * results of child nodes into one lazily built sequence of r values. Most types take a context
 * value, and sometimes a Positioning, a keyword Identifier or a position array, plus one or two
 * Folded accumulators. They return either the ResultValue of one accumulator or the two
 * ResultValues concatenated in argument order, and never read the extra inputs. The stateless
 * types share one Instance per c,r pair, while the three constant providers hold a sequence
 * captured at construction. PageAccumulatorFactory2 is the only two-stage step: its five-argument
 * call captures the accumulators in a PageAccumulatorClosure2, and that closure's later call with
 * an identifier and positions does the joining.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Stateless first stage of the page-accumulator step. It derives from the five-argument
        /// optimized closure, so callers holding all five arguments reach Invoke directly, while
        /// curried F# callers go through the base class's partial application. Its result is itself
        /// a function still waiting for the keyword Identifier and the positions.
        /// </summary>
        [Serializable]
        internal sealed class PageAccumulatorFactory2<c, r> : OptimizedClosures.FSharpFunc<c,
                                          Folded<Vallavan.Syntax.Property, IEnumerable<r>>,
                                          FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>>,
                                          FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>>,
                                          Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>>,
                                          FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>>>
        {
            /// <summary>
            /// Internal constructor with nothing to set; the static Instance below is the shared
            /// copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PageAccumulatorFactory2()
            {
            }
            /// <summary>
            /// Does no joining itself and only packages the five arguments. No ResultValue is read
            /// here; each is read only when the returned closure is invoked.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>>
            Invoke(c ctx, Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc,
                   FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc,
                   FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc,
                   Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc)
            {
                // Passes this factory as Owner; the closure stores it, but its Invoke never reads
                // it.
                return new PageAccumulatorClosure2<c, r>(this, ctx, pacc, pelacc, peaacc, cacc);
            }
            /// <summary>
            /// Because static fields belong to each closed generic type, there is one instance per
            /// c,r pair. It can be reused because the factory carries no fields.
            /// </summary>
            internal static readonly SuperCombiner.PageAccumulatorFactory2<c, r> Instance = new SuperCombiner.PageAccumulatorFactory2<c, r>();
        }

        /// <summary>
        /// Second stage, holding the five captured arguments. Its two-argument Invoke builds the
        /// page result from the property results, then the layout results if present, then the
        /// action results if present, then the results of the variable/procedure/event tuple
        /// accumulator.
        /// </summary>
        [Serializable]
        internal sealed class PageAccumulatorClosure2<c, r> : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
        {
            /// <summary>
            /// Reference back to the factory. It is hidden from the debugger's variable views and
            /// is not used by Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.PageAccumulatorFactory2<c, r> Owner;

            /// <summary>
            /// Context captured from the first stage. Invoke ignores it, so the joined sequence is
            /// the same for any context.
            /// </summary>
            public c ctx;

            /// <summary>
            /// Accumulator whose ResultValue always starts the joined sequence. It is dereferenced
            /// without a check, so it must not be null.
            /// </summary>
            public Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc;

            /// <summary>
            /// Optional layout accumulator. F# represents None as null, which is why Invoke tests
            /// it with == null instead of reading IsSome.
            /// </summary>
            public FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc;

            /// <summary>
            /// Optional actions accumulator. It is handled like the layout option, and its results
            /// are appended after the layout results.
            /// </summary>
            public FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc;

            /// <summary>
            /// Accumulator over the tuple of variable declaration list, procedure, event and
            /// positions. Its ResultValue always ends the joined sequence.
            /// </summary>
            public Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc;

            /// <summary>
            /// Copies each argument into its field without validation; a null option stays null and
            /// means None.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PageAccumulatorClosure2(PageAccumulatorFactory2<c, r> owner, c ctx, Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc,
                        FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>>> pelacc,
                        FSharpOption<Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>>> peaacc,
                        Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<r>> cacc)
            {
                this.Owner = owner;

                this.ctx = ctx;

                this.pacc = pacc;

                this.pelacc = pelacc;

                this.peaacc = peaacc;

                this.cacc = cacc;
            }
            /// <summary>
            /// keywordId and p are never read, so the result depends only on the captured
            /// accumulators. Example: property results [a], no layout, action results [b] and tuple
            /// results [c] give pp = [a], ee = [a, b] and a returned sequence of [a, b, c].
            /// </summary>
            public override IEnumerable<r> Invoke(Vallavan.Syntax.Identifier keywordId, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // Holds the property results, followed by the layout results when a layout exists.
                IEnumerable<r> pp;

                // In the None case the sequence is the property results alone, with no empty
                // append.
                if (pelacc == null)
                {
                    pp = pacc.ResultValue;
                }
                else
                {
                    Folded<Vallavan.Syntax.PageExtensionLayout, IEnumerable<r>> layoutacc = pelacc.Value;
                    // Seq.append keeps the order and is lazy, so neither part is enumerated here.
                    pp = SeqModule.Append<r>(pacc.ResultValue, layoutacc.ResultValue);
                }
                IEnumerable<r> ee;
                // The actions step builds on pp, so layout results always come before action
                // results.
                if (peaacc == null)
                {
                    ee = pp;
                }
                else
                {
                    Folded<Vallavan.Syntax.PageExtensionActions, IEnumerable<r>> actionsacc = peaacc.Value;
                    ee = SeqModule.Append<r>(pp, actionsacc.ResultValue);
                }
                // Tuple accumulator results go last; enumerating the result walks the property,
                // layout, action and tuple results in that order.
                return SeqModule.Append<r>(ee, cacc.ResultValue);

            }

        }

        /// <summary>
        /// Pass-through for a concrete control change. It returns the single accumulator's
        /// ResultValue and ignores the context and the positions.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteControlChangeSelector4<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ConcreteControlChange, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ConcreteControlChangeSelector4()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ConcreteControlChange, IEnumerable<r>> cccacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // There is no copy or append here; the caller receives the accumulator's own
                // sequence object.
                return cccacc.ResultValue;
            }
            /// <summary>
            /// One shared stateless instance per c,r pair.
            /// </summary>
            internal static readonly SuperCombiner.ConcreteControlChangeSelector4<c, r> Instance = new SuperCombiner.ConcreteControlChangeSelector4<c, r>();
        }

        /// <summary>
        /// Joins an identifier accumulator with a page-control accumulator. The Positioning
        /// argument is accepted but never read.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPageControlJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Folded<Vallavan.Syntax.PageControl, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal IdentifierPageControlJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Vallavan.Syntax.Positioning p, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Folded<Vallavan.Syntax.PageControl, IEnumerable<r>> pcacc)
            {
                // Identifier results come first. With identifier results [x] and control results
                // [y, z], the output is [x, y, z].
                return SeqModule.Append<r>(aidacc.ResultValue, pcacc.ResultValue);
            }
            internal static readonly SuperCombiner.IdentifierPageControlJoiner<c, r> Instance = new SuperCombiner.IdentifierPageControlJoiner<c, r>();
        }

        /// <summary>
        /// Joins identifier results with property results, identifier results first. This shape
        /// takes no Positioning argument.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyJoiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Folded<Vallavan.Syntax.Property, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal IdentifierPropertyJoiner2()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc)
            {
                return SeqModule.Append<r>(aidacc.ResultValue, pacc.ResultValue);
            }
            internal static readonly IdentifierPropertyJoiner2<c, r> Instance = new IdentifierPropertyJoiner2<c, r>();
        }

        /// <summary>
        /// Joins identifier results with the results folded over an identifier list. The
        /// Positioning psng is never read.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal IdentifierListJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Vallavan.Syntax.Positioning psng, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>> cidsacc)
            {
                // If the list accumulator's ResultValue is empty, the output is just the
                // identifier results.
                return SeqModule.Append<r>(aidacc.ResultValue, cidsacc.ResultValue);
            }
            internal static readonly IdentifierListJoiner<c, r> Instance = new IdentifierListJoiner<c, r>();
        }

        /// <summary>
        /// Single-argument function that ignores its context and returns the sequence given at
        /// construction. Unlike the joiners it has no Instance, because each object carries its own
        /// sequence.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSeqProvider3<c, r> : FSharpFunc<c, IEnumerable<r>>
        {
            /// <summary>
            /// Stored sequence, returned as is and hidden from debugger views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ConstantSeqProvider3(IEnumerable<r> initial)
            {
                this.initial = initial;
            }
            public override IEnumerable<r> Invoke(c ctx)
            {
                // Returns the same stored object on every call, whatever the context.
                return this.initial;
            }
        }

        /// <summary>
        /// Merges the results of two sibling control changes, first then second, and ignores the
        /// context.
        /// </summary>
        [Serializable]
        internal sealed class ControlChangeJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ControlChange, IEnumerable<r>>, Folded<Vallavan.Syntax.ControlChange, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ControlChangeJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ControlChange, IEnumerable<r>> cc1acc, Folded<Vallavan.Syntax.ControlChange, IEnumerable<r>> cc2acc)
            {
                // Example: [a] and [b, c] give [a, b, c]; swapping the arguments would change the
                // order of the results.
                return SeqModule.Append<r>(cc1acc.ResultValue, cc2acc.ResultValue);
            }
            internal static readonly ControlChangeJoiner<c, r> Instance = new ControlChangeJoiner<c, r>();
        }

        /// <summary>
        /// Unary pass-through for a control change accumulator; the context is not read.
        /// </summary>
        [Serializable]
        internal sealed class ControlChangeIdentity2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ControlChange, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ControlChangeIdentity2()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ControlChange, IEnumerable<r>> ccacc)
            {
                return ccacc.ResultValue;
            }
            internal static readonly ControlChangeIdentity2<c, r> Instance = new ControlChangeIdentity2<c, r>();
        }

        /// <summary>
        /// Pass-through for a concrete action change; the context and the position array are
        /// ignored.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteActionChangeIdentity2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ConcreteActionChange, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ConcreteActionChangeIdentity2()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ConcreteActionChange, IEnumerable<r>> cacacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return cacacc.ResultValue;
            }
            internal static readonly ConcreteActionChangeIdentity2<c, r> Instance = new ConcreteActionChangeIdentity2<c, r>();
        }

        /// <summary>
        /// Joins an identifier accumulator with a page-action accumulator, identifier results
        /// first. The Positioning argument is never read.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPageActionJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Folded<Vallavan.Syntax.PageAction, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal IdentifierPageActionJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Vallavan.Syntax.Positioning p, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Folded<Vallavan.Syntax.PageAction, IEnumerable<r>> paacc)
            {
                return SeqModule.Append<r>(aidacc.ResultValue, paacc.ResultValue);
            }
            internal static readonly IdentifierPageActionJoiner<c, r> Instance = new IdentifierPageActionJoiner<c, r>();
        }

        /// <summary>
        /// Same shape and body as IdentifierPropertyJoiner2: identifier results followed by
        /// property results.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyPairJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Folded<Vallavan.Syntax.Property, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal IdentifierPropertyPairJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc)
            {
                return SeqModule.Append<r>(aidacc.ResultValue, pacc.ResultValue);
            }
            internal static readonly IdentifierPropertyPairJoiner<c, r> Instance = new IdentifierPropertyPairJoiner<c, r>();
        }

        /// <summary>
        /// Same body as IdentifierListJoiner: identifier results are appended before the
        /// identifier-list results, and psng is never read.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListPairJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal IdentifierListPairJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Vallavan.Syntax.Positioning psng, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> aidacc, Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>> idsacc)
            {
                return SeqModule.Append<r>(aidacc.ResultValue, idsacc.ResultValue);
            }
            internal static readonly IdentifierListPairJoiner<c, r> Instance = new IdentifierListPairJoiner<c, r>();
        }

        /// <summary>
        /// Another constant provider that ignores the context and returns the sequence stored at
        /// construction.
        /// </summary>
        [Serializable]
        internal sealed class InitialSeqProvider<c, r> : FSharpFunc<c, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal InitialSeqProvider(IEnumerable<r> initial)
            {
                this.initial = initial;
            }
            public override IEnumerable<r> Invoke(c ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Merges the results of two sibling action changes in argument order.
        /// </summary>
        [Serializable]
        internal sealed class ActionChangeJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ActionChange, IEnumerable<r>>, Folded<Vallavan.Syntax.ActionChange, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ActionChangeJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ActionChange, IEnumerable<r>> ac1acc, Folded<Vallavan.Syntax.ActionChange, IEnumerable<r>> ac2acc)
            {
                return SeqModule.Append<r>(ac1acc.ResultValue, ac2acc.ResultValue);
            }
            internal static readonly ActionChangeJoiner<c, r> Instance = new ActionChangeJoiner<c, r>();
        }


        /// <summary>
        /// Unary pass-through for an action change accumulator.
        /// </summary>
        [Serializable]
        internal sealed class ActionChangeIdentity2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ActionChange, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ActionChangeIdentity2()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ActionChange, IEnumerable<r>> acacc)
            {
                return acacc.ResultValue;
            }
            internal static readonly ActionChangeIdentity2<c, r> Instance = new ActionChangeIdentity2<c, r>();
        }

        /// <summary>
        /// Pass-through for a concrete view change; the context and the positions are ignored.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteViewChangeIdentity2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ConcreteViewChange, IEnumerable<r>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ConcreteViewChangeIdentity2()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ConcreteViewChange, IEnumerable<r>> cvcacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return cvcacc.ResultValue;
            }
            internal static readonly ConcreteViewChangeIdentity2<c, r> Instance = new ConcreteViewChangeIdentity2<c, r>();
        }

        /// <summary>
        /// Joins the results folded over an optional identifier with those folded over a list of
        /// identifier, property, optional layout and positions tuples. Both the Positioning and the
        /// trailing keyword Identifier are received but never read.
        /// </summary>
        [Serializable]
        internal sealed class OptionIdentifierViewJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning,
                                                                       Folded<FSharpOption<Vallavan.Syntax.Identifier>, IEnumerable<r>>,
                                                                       Folded<FSharpList<Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property,
                                                                       FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>>,
                                                                       Vallavan.Syntax.Identifier, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal OptionIdentifierViewJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Vallavan.Syntax.Positioning p, Folded<FSharpOption<Vallavan.Syntax.Identifier>,
                            IEnumerable<r>> idOptacc, Folded<FSharpList<Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>,
                            ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<r>> viewacc, Vallavan.Syntax.Identifier keywordId)
            {
                // The option accumulator's ResultValue is used whether the option was Some or
                // None. No null test is made here, unlike for the option fields in
                // PageAccumulatorClosure2, because this option sits inside the Folded rather than
                // around it.
                return SeqModule.Append<r>(idOptacc.ResultValue, viewacc.ResultValue);
            }
            internal static readonly OptionIdentifierViewJoiner<c, r> Instance = new OptionIdentifierViewJoiner<c, r>();
        }

        /// <summary>
        /// Joins identifier results and property results, identifier results first, with the same
        /// body as the other identifier/property joiners.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyCombiner9<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>>, Folded<Vallavan.Syntax.Property, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal IdentifierPropertyCombiner9()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.Identifier, IEnumerable<r>> idacc, Folded<Vallavan.Syntax.Property, IEnumerable<r>> pacc)
            {
                return SeqModule.Append<r>(idacc.ResultValue, pacc.ResultValue);
            }
            internal static readonly IdentifierPropertyCombiner9<c, r> Instance = new IdentifierPropertyCombiner9<c, r>();
        }

        /// <summary>
        /// Like OptionIdentifierViewJoiner but for a plain identifier list. Positioning and
        /// keywordId are accepted but never read.
        /// </summary>
        [Serializable]
        internal sealed class OptionIdentifierListJoiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning,
                                                                        Folded<FSharpOption<Vallavan.Syntax.Identifier>, IEnumerable<r>>,
                                                                        Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>>,
                                                                        Vallavan.Syntax.Identifier, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal OptionIdentifierListJoiner()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Vallavan.Syntax.Positioning p, Folded<FSharpOption<Vallavan.Syntax.Identifier>, IEnumerable<r>> idOptacc,
                            Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<r>> viewacc, Vallavan.Syntax.Identifier keywordId)
            {
                return SeqModule.Append<r>(idOptacc.ResultValue, viewacc.ResultValue);
            }
            internal static readonly OptionIdentifierListJoiner<c, r> Instance = new OptionIdentifierListJoiner<c, r>();
        }

        /// <summary>
        /// Constant provider that returns the sequence captured at construction for any context.
        /// </summary>
        [Serializable]
        internal sealed class InitialSeqHolder<c, r> : FSharpFunc<c, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal InitialSeqHolder(IEnumerable<r> initial)
            {
                this.initial = initial;
            }
            public override IEnumerable<r> Invoke(c ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Merges the results of two sibling view changes, first then second.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangeJoiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ViewChange, IEnumerable<r>>, Folded<Vallavan.Syntax.ViewChange, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ViewChangeJoiner2()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ViewChange, IEnumerable<r>> view1acc, Folded<Vallavan.Syntax.ViewChange, IEnumerable<r>> view2acc)
            {
                return SeqModule.Append<r>(view1acc.ResultValue, view2acc.ResultValue);
            }
            internal static readonly ViewChangeJoiner2<c, r> Instance = new ViewChangeJoiner2<c, r>();
        }

        /// <summary>
        /// Unary pass-through for a view change accumulator; the context is not read.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangeIdentity<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ViewChange, IEnumerable<r>>, IEnumerable<r>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ViewChangeIdentity()
            {
            }
            public override IEnumerable<r> Invoke(c ctx, Folded<Vallavan.Syntax.ViewChange, IEnumerable<r>> viewacc)
            {
                return viewacc.ResultValue;
            }
            internal static readonly ViewChangeIdentity<c, r> Instance = new ViewChangeIdentity<c, r>();
        }

        [Serializable]
        internal sealed partial class AnalysisViewCombiner3<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Positioning,
                                                                        Folded<FSharpOption<Vallavan.Syntax.Identifier>, IEnumerable<r>>,
                                                                        Folded<FSharpList<Vallavan.Syntax.AnalysisView>, IEnumerable<r>>,
                                                                        Vallavan.Syntax.Identifier, IEnumerable<r>>
        {
            /// <summary>
            /// Parameterless internal constructor with nothing to initialize.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal AnalysisViewCombiner3()
            {
            }
        }
    }
}
