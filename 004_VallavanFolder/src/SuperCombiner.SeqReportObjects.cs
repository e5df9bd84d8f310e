/*
 * Combines the per-part results of a fold over object declarations into one lazy sequence of r.
 * FoldCombinerStage and ExtensionCombinerStage are stateless two-step functions. The first call
 * takes the unit context, the property result and three optional part results, and returns a
 * closure that holds them. The labels and trailing-tuple results arrive later in a second call on
 * that closure. CombinedSequenceFold then appends the captured results in a fixed order, skipping
 * each absent optional part, and ExtensionCombinerClosure holds the same kind of captured values
 * for the extension form. RowBindingSelector passes a row binding's folded result through and
 * ignores its other arguments.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using System.Collections.Generic;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// First stage of a curried F# function of seven arguments. Invoke with five arguments
        /// returns the function that takes the remaining two. It has no fields, so one shared
        /// instance serves every caller for a given r, and the returned CombinedSequenceFold
        /// carries all per-call state.
        /// </summary>
        [System.Serializable]
        internal sealed class FoldCombinerStage<r> : 
            OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, 
                FSharpOption<Folded<DataSet, IEnumerable<r>>>, 
                FSharpOption<Folded<System.Tuple<Property, 
                    FSharpOption<PageLayout>, 
                    FSharpOption<PageActions>, 
                    System.Tuple<FSharpList<VariableDeclarations>, 
                        ProcedureDeclaration, 
                        EventDeclaration, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                    Identifier, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                    IEnumerable<r>>>, 
                FSharpOption<Folded<Rendering, IEnumerable<r>>>, 
                FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, 
                    FSharpFunc<Folded<System.Tuple<FSharpList<VariableDeclarations>, 
                        ProcedureDeclaration, 
                        EventDeclaration, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                        IEnumerable<r>>, 
                        IEnumerable<r>>>>
        {
            /// <summary>
            /// Reused across calls because the stage keeps no state of its own; each Invoke
            /// allocates a new CombinedSequenceFold instead.
            /// </summary>
            internal static readonly FoldCombinerStage<r> StageOneInstance = new FoldCombinerStage<r>();
            
            internal FoldCombinerStage()
            {
            }
            
            /// <summary>
            /// Does no work on the sequences yet. It only captures the five arguments, so nothing
            /// is appended until the returned closure is invoked with the labels and trailing
            /// results. Any of dsacc, rpacc and reacc may be None.
            /// </summary>
            public override FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, 
                FSharpFunc<Folded<System.Tuple<FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                    IEnumerable<r>>, 
                    IEnumerable<r>>> Invoke(
                    Unit ctx, 
                    Folded<Property, IEnumerable<r>> pacc, 
                    FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc, 
                    FSharpOption<Folded<System.Tuple<Property, 
                        FSharpOption<PageLayout>, 
                        FSharpOption<PageActions>, 
                        System.Tuple<FSharpList<VariableDeclarations>, 
                            ProcedureDeclaration, 
                            EventDeclaration, 
                            System.Collections.Immutable.ImmutableArray<Position>>, 
                        Identifier, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                        IEnumerable<r>>> rpacc, 
                    FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc)
            {
                // The stage passes itself as the outer reference, so the closure keeps a link to
                // the instance that created it.
                return new CombinedSequenceFold<r>(this, ctx, pacc, dsacc, rpacc, reacc);
            }
        }
        
        /// <summary>
        /// Second stage holding the values captured by FoldCombinerStage.Invoke. Its own Invoke
        /// finishes the call by taking the labels result and the trailing declaration-tuple result.
        /// </summary>
        [System.Serializable]
        internal sealed class CombinedSequenceFold<r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, 
            Folded<System.Tuple<FSharpList<VariableDeclarations>, 
                ProcedureDeclaration, 
                EventDeclaration, 
                System.Collections.Immutable.ImmutableArray<Position>>, 
                IEnumerable<r>>, 
            IEnumerable<r>>
        {
            /// <summary>
            /// Back-reference to the stage that created this closure.
            /// </summary>
            public FoldCombinerStage<r> OuterStage;
            public Unit ctx;
            /// <summary>
            /// Required property result; its elements always start the combined sequence.
            /// </summary>
            public Folded<Property, IEnumerable<r>> pacc;
            /// <summary>
            /// Optional data-set result. F# represents None as null, which is what Invoke tests
            /// for.
            /// </summary>
            public FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc;
            /// <summary>
            /// Optional result for the tuple of a Property, optional PageLayout and PageActions,
            /// the declaration tuple, an Identifier and positions; appended after the data-set
            /// result when present.
            /// </summary>
            public FSharpOption<Folded<System.Tuple<Property, 
                FSharpOption<PageLayout>, 
                FSharpOption<PageActions>, 
                System.Tuple<FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                Identifier, 
                System.Collections.Immutable.ImmutableArray<Position>>, 
                IEnumerable<r>>> rpacc;
            /// <summary>
            /// Optional rendering result, appended after the data-set and page parts.
            /// </summary>
            public FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc;
            
            /// <summary>
            /// Copies each argument into its field unchanged; no option is unwrapped here, so a
            /// None stays null until Invoke checks it.
            /// </summary>
            internal CombinedSequenceFold(
                FoldCombinerStage<r> outerStage, 
                Unit ctx, 
                Folded<Property, IEnumerable<r>> pacc, 
                FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc, 
                FSharpOption<Folded<System.Tuple<Property, 
                    FSharpOption<PageLayout>, 
                    FSharpOption<PageActions>, 
                    System.Tuple<FSharpList<VariableDeclarations>, 
                        ProcedureDeclaration, 
                        EventDeclaration, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                    Identifier, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                    IEnumerable<r>>> rpacc, 
                FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc)
            {
                OuterStage = outerStage;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dsacc = dsacc;
                this.rpacc = rpacc;
                this.reacc = reacc;
            }
            
            /// <summary>
            /// Builds the result by chaining Seq.append in a fixed order: property, data set, page
            /// tuple, rendering, labels and finally the trailing declaration tuple. Any optional
            /// part that is None is skipped. Seq.append is lazy, so no element is enumerated here,
            /// and each source is enumerated again whenever the result is. Example: with dsacc and
            /// reacc None and rpacc and lsacc Some, results [p], [q], [l] and [t] yield p, q, l, t.
            /// </summary>
            public override IEnumerable<r> Invoke(
                FSharpOption<Folded<Labels, IEnumerable<r>>> lsacc, 
                Folded<System.Tuple<FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                    IEnumerable<r>> cacc)
            {
                // Seed of the chain: the property result is included whatever the other arguments
                // are.
                IEnumerable<r> d = pacc.ResultValue;
                FSharpOption<Folded<DataSet, IEnumerable<r>>> ds = dsacc;
                
                IEnumerable<r> c;
                // A null check is the None test for an F# option; with no data set, the seed
                // passes through unchanged as c.
                if (ds == null)
                {
                    c = d;
                }
                else
                {
                    FSharpOption<Folded<DataSet, IEnumerable<r>>> ds2 = ds;
                    IEnumerable<r> d2 = d;
                    // Value is read only on this branch, where ds is known to be Some.
                    Folded<DataSet, IEnumerable<r>> ds3 = ds2.Value;
                    // Data-set elements follow the property elements.
                    c = SeqModule.Append(d2, ds3.ResultValue);
                }
                
                IEnumerable<r> b;
                // Same None test for the page tuple part; when it is absent, the chain built so
                // far, c, is kept.
                if (rpacc == null)
                {
                    b = c;
                }
                else
                {
                    FSharpOption<Folded<System.Tuple<Property, 
                        FSharpOption<PageLayout>, 
                        FSharpOption<PageActions>, 
                        System.Tuple<FSharpList<VariableDeclarations>, 
                            ProcedureDeclaration, 
                            EventDeclaration, 
                            System.Collections.Immutable.ImmutableArray<Position>>, 
                        Identifier, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                        IEnumerable<r>>> rp = rpacc;
                    IEnumerable<r> c2 = c;
                    Folded<System.Tuple<Property, 
                        FSharpOption<PageLayout>, 
                        FSharpOption<PageActions>, 
                        System.Tuple<FSharpList<VariableDeclarations>, 
                            ProcedureDeclaration, 
                            EventDeclaration, 
                            System.Collections.Immutable.ImmutableArray<Position>>, 
                        Identifier, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                        IEnumerable<r>> rp2 = rp.Value;
                    // Appended after the property and data-set elements, so the order of the
                    // output mirrors the order of these checks.
                    b = SeqModule.Append(c2, rp2.ResultValue);
                }
                
                IEnumerable<r> a;
                // The rendering part comes next; when it is absent, b is passed on as is.
                if (reacc == null)
                {
                    a = b;
                }
                else
                {
                    FSharpOption<Folded<Rendering, IEnumerable<r>>> re = reacc;
                    IEnumerable<r> b2 = b;
                    Folded<Rendering, IEnumerable<r>> re2 = re.Value;
                    a = SeqModule.Append(b2, re2.ResultValue);
                }
                
                IEnumerable<r> d3;
                // lsacc arrives in this second call rather than being captured, but it gets the
                // same None test and is placed after rendering.
                if (lsacc == null)
                {
                    d3 = a;
                }
                else
                {
                    FSharpOption<Folded<Labels, IEnumerable<r>>> ls = lsacc;
                    IEnumerable<r> a2 = a;
                    Folded<Labels, IEnumerable<r>> ls2 = ls.Value;
                    d3 = SeqModule.Append(a2, ls2.ResultValue);
                }
                
                // The trailing declaration-tuple result is not optional and always comes last. The
                // output therefore always contains every element of the pacc and cacc results,
                // even when all four optional parts are None.
                return SeqModule.Append(d3, cacc.ResultValue);
            }
        }
        
        /// <summary>
        /// Five-argument function that returns the result already folded for a row binding tuple.
        /// The unit context, the int and string arguments and the positions are accepted to match
        /// the expected signature but do not affect the output.
        /// </summary>
        [System.Serializable]
        internal sealed class RowBindingSelector<r> : OptimizedClosures.FSharpFunc<Unit, 
            int, 
            string, 
            Folded<System.Tuple<Property, 
                FSharpOption<DataSet>, 
                FSharpOption<System.Tuple<Property, 
                    FSharpOption<PageLayout>, 
                    FSharpOption<PageActions>, 
                    System.Tuple<FSharpList<VariableDeclarations>, 
                        ProcedureDeclaration, 
                        EventDeclaration, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                    Identifier, 
                    System.Collections.Immutable.ImmutableArray<Position>>>, 
                FSharpOption<Rendering>, 
                FSharpOption<Labels>, 
                System.Tuple<FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    System.Collections.Immutable.ImmutableArray<Position>>>, 
                IEnumerable<r>>, 
            System.Collections.Immutable.ImmutableArray<Position>, 
            IEnumerable<r>>
        {
            /// <summary>
            /// Single shared instance, which works because the selector has no fields and no
            /// per-call state.
            /// </summary>
            internal static readonly RowBindingSelector<r> SelectorInstance = new RowBindingSelector<r>();
            
            internal RowBindingSelector()
            {
            }
            
            public override IEnumerable<r> Invoke(
                Unit ctx, 
                int id, 
                string name, 
                Folded<System.Tuple<Property, 
                    FSharpOption<DataSet>, 
                    FSharpOption<System.Tuple<Property, 
                        FSharpOption<PageLayout>, 
                        FSharpOption<PageActions>, 
                        System.Tuple<FSharpList<VariableDeclarations>, 
                            ProcedureDeclaration, 
                            EventDeclaration, 
                            System.Collections.Immutable.ImmutableArray<Position>>, 
                        Identifier, 
                        System.Collections.Immutable.ImmutableArray<Position>>>, 
                    FSharpOption<Rendering>, 
                    FSharpOption<Labels>, 
                    System.Tuple<FSharpList<VariableDeclarations>, 
                        ProcedureDeclaration, 
                        EventDeclaration, 
                        System.Collections.Immutable.ImmutableArray<Position>>>, 
                    IEnumerable<r>> rbacc, 
                System.Collections.Immutable.ImmutableArray<Position> p)
            {
                // Passes the accumulated sequence through as is; this method appends nothing.
                return rbacc.ResultValue;
            }
        }
        
        /// <summary>
        /// Counterpart of FoldCombinerStage for the extension form. DataSetChanges replaces
        /// DataSet, and the page tuple carries PageExtensionLayout and PageExtensionActions;
        /// property, rendering, labels and the trailing tuple keep the same types. Like the first
        /// stage, it keeps no state and defers the last two arguments to the closure it returns.
        /// </summary>
        [System.Serializable]
        internal sealed class ExtensionCombinerStage<r> : OptimizedClosures.FSharpFunc<Unit, 
            Folded<Property, IEnumerable<r>>, 
            FSharpOption<Folded<DataSetChanges, IEnumerable<r>>>, 
            FSharpOption<Folded<System.Tuple<Property, 
                FSharpOption<PageExtensionLayout>, 
                FSharpOption<PageExtensionActions>, 
                System.Tuple<FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                Identifier, 
                System.Collections.Immutable.ImmutableArray<Position>>, 
                IEnumerable<r>>>, 
            FSharpOption<Folded<Rendering, IEnumerable<r>>>, 
            FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, 
                FSharpFunc<Folded<System.Tuple<FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                    IEnumerable<r>>, 
                    IEnumerable<r>>>>
        {
            /// <summary>
            /// Shared across calls because the stage has no fields.
            /// </summary>
            internal static readonly ExtensionCombinerStage<r> ExtensionStageInstance = new ExtensionCombinerStage<r>();
            
            internal ExtensionCombinerStage()
            {
            }
            
            /// <summary>
            /// Captures all five arguments without reading them. Any of dscacc, rpeacc and reacc
            /// may be None, which is held as null.
            /// </summary>
            public override FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, 
                FSharpFunc<Folded<System.Tuple<FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                    IEnumerable<r>>, 
                    IEnumerable<r>>> Invoke(
                    Unit ctx, 
                    Folded<Property, IEnumerable<r>> pacc, 
                    FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc, 
                    FSharpOption<Folded<System.Tuple<Property, 
                        FSharpOption<PageExtensionLayout>, 
                        FSharpOption<PageExtensionActions>, 
                        System.Tuple<FSharpList<VariableDeclarations>, 
                            ProcedureDeclaration, 
                            EventDeclaration, 
                            System.Collections.Immutable.ImmutableArray<Position>>, 
                        Identifier, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                        IEnumerable<r>>> rpeacc, 
                    FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc)
            {
                // Each call allocates a fresh closure, so the arguments captured by different
                // calls are kept in separate objects.
                return new ExtensionCombinerClosure<r>(this, ctx, pacc, dscacc, rpeacc, reacc);
            }
        }
        
        [System.Serializable]
        internal sealed partial class ExtensionCombinerClosure<r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, 
            Folded<System.Tuple<FSharpList<VariableDeclarations>, 
                ProcedureDeclaration, 
                EventDeclaration, 
                System.Collections.Immutable.ImmutableArray<Position>>, 
                IEnumerable<r>>, 
            IEnumerable<r>>
        {
            /// <summary>
            /// Reference to the stage that created this closure. The fields below mirror those of
            /// CombinedSequenceFold, with the extension types in place of the data-set and page
            /// parts.
            /// </summary>
            public ExtensionCombinerStage<r> OuterExtensionStage;
            public Unit ctx;
            public Folded<Property, IEnumerable<r>> pacc;
            /// <summary>
            /// Optional data-set-changes result; null stands for None.
            /// </summary>
            public FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc;
            /// <summary>
            /// Optional result for the extension page tuple of Property, optional
            /// PageExtensionLayout and PageExtensionActions, the declaration tuple, an Identifier
            /// and positions.
            /// </summary>
            public FSharpOption<Folded<System.Tuple<Property, 
                FSharpOption<PageExtensionLayout>, 
                FSharpOption<PageExtensionActions>, 
                System.Tuple<FSharpList<VariableDeclarations>, 
                    ProcedureDeclaration, 
                    EventDeclaration, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                Identifier, 
                System.Collections.Immutable.ImmutableArray<Position>>, 
                IEnumerable<r>>> rpeacc;
            /// <summary>
            /// Optional rendering result, of the same type as in CombinedSequenceFold.
            /// </summary>
            public FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc;
            
            /// <summary>
            /// Stores each argument as given, one field per argument, as CombinedSequenceFold's
            /// constructor does; no option is unwrapped here.
            /// </summary>
            internal ExtensionCombinerClosure(
                ExtensionCombinerStage<r> outerExtensionStage, 
                Unit ctx, 
                Folded<Property, IEnumerable<r>> pacc, 
                FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc, 
                FSharpOption<Folded<System.Tuple<Property, 
                    FSharpOption<PageExtensionLayout>, 
                    FSharpOption<PageExtensionActions>, 
                    System.Tuple<FSharpList<VariableDeclarations>, 
                        ProcedureDeclaration, 
                        EventDeclaration, 
                        System.Collections.Immutable.ImmutableArray<Position>>, 
                    Identifier, 
                    System.Collections.Immutable.ImmutableArray<Position>>, 
                    IEnumerable<r>>> rpeacc, 
                FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc)
            {
                OuterExtensionStage = outerExtensionStage;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }
        }
    }
}
