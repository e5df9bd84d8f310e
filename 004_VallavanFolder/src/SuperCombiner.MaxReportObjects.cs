/*
 * Combines integer results already folded from the parts of object declarations into one value,
 * the largest of them. Each combiner is an F# function object. A singleton factory takes a first
 * group of arguments in one call and captures them in a calculator instance, which then takes the
 * remaining arguments and returns the maximum. Optional parts arrive as FSharpOption values, where
 * None is represented by null, so a missing part is skipped rather than counted as zero. Two
 * selector types ignore every argument but one folded result and return its value unchanged.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using MembersTuple = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ExtensionPartsTuple = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionViews>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>>;
using ExtensionBodyTuple = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionViews>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>;
using RequestPageTuple = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class ExtensionSizeMaxFunc : OptimizedClosures.FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, Folded<MembersTuple, int>, int>
        {
            /// <summary>
            /// Starts from the stored property result and raises it with each optional part that is
            /// present, then with the members result. For example, property 2, layout Some 9, views
            /// None, actions Some 4, analysis views None and members 6 gives 9.
            /// </summary>
            public override int Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, int>> peavaccOpt, Folded<MembersTuple, int> cacc)
            {
                int size = pacc.ResultValue;
                // A null option is None, so that part is left out of the maximum instead of being
                // read, which would fail on null.
                if (pelaccOpt != null)
                {
                    size = Math.Max(size, pelaccOpt.Value.ResultValue);
                }
                if (pvaccOpt != null)
                {
                    size = Math.Max(size, pvaccOpt.Value.ResultValue);
                }
                if (peaaccOpt != null)
                {
                    size = Math.Max(size, peaaccOpt.Value.ResultValue);
                }
                if (peavaccOpt != null)
                {
                    size = Math.Max(size, peavaccOpt.Value.ResultValue);
                }
                // The members result is not optional, so it always takes part in the maximum even
                // when every optional part is None.
                return Math.Max(size, cacc.ResultValue);
            }
        }

        /// <summary>
        /// Takes five arguments in one call and returns a function of positions. The context, id,
        /// name and object reference are captured, but the final result depends only on the folded
        /// body result.
        /// </summary>
        [Serializable]
        internal sealed class ReferenceBinderFactory : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference, Folded<ExtensionBodyTuple, int>, FSharpFunc<ImmutableArray<Position>, int>>
        {
            /// <summary>
            /// The factory holds no state of its own, so this one shared instance serves every
            /// call.
            /// </summary>
            internal static readonly ReferenceBinderFactory Instance = new ReferenceBinderFactory();

            [DebuggerNonUserCode]
            internal ReferenceBinderFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, int id, string name, ObjectReference oref, Folded<ExtensionBodyTuple, int> pebacc)
            {
                // Each call builds a new selector holding its arguments. Nothing is read from the
                // folded body until that selector is given positions.
                return new ReferenceSizeSelector(this, ctx, id, name, oref, pebacc);
            }
        }

        /// <summary>
        /// Second stage of the function built by ReferenceBinderFactory. Its fields hold the
        /// arguments given to the factory.
        /// </summary>
        [Serializable]
        internal sealed class ReferenceSizeSelector : FSharpFunc<ImmutableArray<Position>, int>
        {
            /// <summary>
            /// Link back to the factory that created this instance, hidden from debugger displays.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ReferenceBinderFactory Owner;
            public Unit ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Folded<ExtensionBodyTuple, int> pebacc;

            [DebuggerNonUserCode]
            internal ReferenceSizeSelector(ReferenceBinderFactory owner, Unit ctx, int id, string name, ObjectReference oref, Folded<ExtensionBodyTuple, int> pebacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }

            public override int Invoke(ImmutableArray<Position> p)
            {
                // The positions argument is ignored, so an empty or any other array gives the same
                // value: the body's folded result.
                return pebacc.ResultValue;
            }
        }

        /// <summary>
        /// First stage of a two-stage function for page extension parts. It takes the context,
        /// property, layout, actions and views results and returns a function that still waits for
        /// the analysis views result.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionMaxFactory : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, FSharpOption<Folded<PageExtensionLayout, int>>, FSharpOption<Folded<PageExtensionActions, int>>, FSharpOption<Folded<PageExtensionViews, int>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, int>>
        {
            internal static readonly ExtensionMaxFactory Instance = new ExtensionMaxFactory();

            [DebuggerNonUserCode]
            internal ExtensionMaxFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, int> Invoke(Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt)
            {
                // The captured options may each be None (null). They are checked only when the
                // returned calculator is invoked.
                return new ExtensionMaxCalculator(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }
        }

        /// <summary>
        /// Same maximum as ExtensionSizeMaxFunc, but it has no members result and ends after the
        /// analysis views.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionMaxCalculator : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, int>>, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExtensionMaxFactory Owner;
            public Unit ctx;
            public Folded<Property, int> pacc;
            public FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt;

            [DebuggerNonUserCode]
            internal ExtensionMaxCalculator(ExtensionMaxFactory owner, Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, int>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, int>> pvaccOpt)
            {
                Owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }

            /// <summary>
            /// For example, property 3, layout Some 7, actions None, views Some 5 and analysis
            /// views None gives 7. The order of the checks does not change the result, because the
            /// maximum does not depend on order.
            /// </summary>
            public override int Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, int>> avsaccOpt)
            {
                int size = pacc.ResultValue;
                if (pelaccOpt != null)
                {
                    size = Math.Max(size, pelaccOpt.Value.ResultValue);
                }
                if (peaaccOpt != null)
                {
                    size = Math.Max(size, peaaccOpt.Value.ResultValue);
                }
                if (pvaccOpt != null)
                {
                    size = Math.Max(size, pvaccOpt.Value.ResultValue);
                }
                if (avsaccOpt != null)
                {
                    size = Math.Max(size, avsaccOpt.Value.ResultValue);
                }
                // When every option is None, the result is the property value itself.
                return size;
            }
        }

        /// <summary>
        /// Takes all five arguments in one call and returns only the folded extension parts result.
        /// The context, name, reference and positions do not affect the value.
        /// </summary>
        [Serializable]
        internal sealed class SizeSelector : OptimizedClosures.FSharpFunc<Unit, string, ObjectReference, Folded<ExtensionPartsTuple, int>, ImmutableArray<Position>, int>
        {
            internal static readonly SizeSelector Instance = new SizeSelector();

            [DebuggerNonUserCode]
            internal SizeSelector()
            {
            }

            public override int Invoke(Unit ctx, string name, ObjectReference @ref, Folded<ExtensionPartsTuple, int> cbacc, ImmutableArray<Position> p)
            {
                // The positions are ignored here, as in ReferenceSizeSelector, so an empty array
                // gives the same result.
                return cbacc.ResultValue;
            }
        }

        /// <summary>
        /// First stage of the report combiner. It takes the context and the property, dataset,
        /// request page and rendering results, and returns a function that still needs the labels
        /// and members results.
        /// </summary>
        [Serializable]
        internal sealed class DataSetMaxFactory : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, FSharpOption<Folded<DataSet, int>>, FSharpOption<Folded<RequestPageTuple, int>>, FSharpOption<Folded<Rendering, int>>, FSharpFunc<FSharpOption<Folded<Labels, int>>, FSharpFunc<Folded<MembersTuple, int>, int>>>
        {
            internal static readonly DataSetMaxFactory Instance = new DataSetMaxFactory();

            [DebuggerNonUserCode]
            internal DataSetMaxFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<Labels, int>>, FSharpFunc<Folded<MembersTuple, int>, int>> Invoke(Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<DataSet, int>> dsacc, FSharpOption<Folded<RequestPageTuple, int>> rpacc, FSharpOption<Folded<Rendering, int>> reacc)
            {
                // Every call allocates a new calculator, so results from different reports never
                // share captured values.
                return new DataSetMaxCalculator(this, ctx, pacc, dsacc, rpacc, reacc);
            }
        }

        /// <summary>
        /// Two-argument final stage. Deriving from the OptimizedClosures form lets callers pass
        /// labels and members together, while the F# library still allows applying them one at a
        /// time.
        /// </summary>
        [Serializable]
        internal sealed class DataSetMaxCalculator : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, int>>, Folded<MembersTuple, int>, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DataSetMaxFactory Owner;
            public Unit ctx;
            public Folded<Property, int> pacc;
            public FSharpOption<Folded<DataSet, int>> dsacc;
            public FSharpOption<Folded<RequestPageTuple, int>> rpacc;
            public FSharpOption<Folded<Rendering, int>> reacc;

            [DebuggerNonUserCode]
            internal DataSetMaxCalculator(DataSetMaxFactory owner, Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<DataSet, int>> dsacc, FSharpOption<Folded<RequestPageTuple, int>> rpacc, FSharpOption<Folded<Rendering, int>> reacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dsacc = dsacc;
                this.rpacc = rpacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// For example, property 1, dataset Some 4, request page None, rendering Some 8, labels
            /// Some 3 and members 5 gives 8.
            /// </summary>
            public override int Invoke(FSharpOption<Folded<Labels, int>> lsacc, Folded<MembersTuple, int> cacc)
            {
                // The property result is the base, so it is the answer whenever every other part
                // is absent or smaller.
                int size = pacc.ResultValue;
                if (dsacc != null)
                {
                    size = Math.Max(size, dsacc.Value.ResultValue);
                }
                if (rpacc != null)
                {
                    size = Math.Max(size, rpacc.Value.ResultValue);
                }
                if (reacc != null)
                {
                    size = Math.Max(size, reacc.Value.ResultValue);
                }
                if (lsacc != null)
                {
                    size = Math.Max(size, lsacc.Value.ResultValue);
                }
                // As in ExtensionSizeMaxFunc, the members result is required and always counted
                // last.
                return Math.Max(size, cacc.ResultValue);
            }
        }
    }
}
