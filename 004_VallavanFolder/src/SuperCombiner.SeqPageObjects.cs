/*
 * Builds F# function objects that merge already-computed results of type IEnumerable<r> for page
 * and object-reference shapes. PageFoldStarter, ObjectReferenceFoldStarter and
 * PageExtensionAppendStarter each take five arguments at once and return a new closure that stores
 * them, so the caller can supply the last one or two arguments later. PageFoldInvoker and
 * PageExtensionAppendInvoker read the ResultValue of each stored Folded argument and join them in
 * a fixed order with SeqModule.Append, skipping option arguments that hold no value. The finisher
 * classes and ObjectReferenceFoldInvoker ignore every argument but one Folded value and return its
 * ResultValue unchanged. Each class that has an Instance field holds no fields of its own, so one
 * shared object for each r serves every call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Five-argument function whose result is the ResultValue of its fourth argument, pbacc. The
    /// context, id, name and positions are accepted only so that the class fits the expected
    /// function type.
    /// </summary>
    [Serializable]
    internal sealed class PageTupleFinisher<r>
        : OptimizedClosures.FSharpFunc<
            Unit,
            int,
            string,
            Folded<
                Tuple<
                    Property,
                    FSharpOption<PageLayout>,
                    FSharpOption<PageActions>,
                    FSharpOption<PageViews>,
                    FSharpOption<AnalysisViews>,
                    Tuple<
                        FSharpList<VariableDeclarations>,
                        ProcedureDeclaration,
                        EventDeclaration,
                        ImmutableArray<Position>
                    >
                >,
                IEnumerable<r>
            >,
            ImmutableArray<Position>,
            IEnumerable<r>
        >
    {
        internal PageTupleFinisher() { }

        /// <summary>
        /// Returns the sequence already held in pbacc without reading the tuple of page parts, so
        /// every element comes from that one argument.
        /// </summary>
        public override IEnumerable<r> Invoke(
            Unit ctx,
            int id,
            string name,
            Folded<
                Tuple<
                    Property,
                    FSharpOption<PageLayout>,
                    FSharpOption<PageActions>,
                    FSharpOption<PageViews>,
                    FSharpOption<AnalysisViews>,
                    Tuple<
                        FSharpList<VariableDeclarations>,
                        ProcedureDeclaration,
                        EventDeclaration,
                        ImmutableArray<Position>
                    >
                >,
                IEnumerable<r>
            > pbacc,
            ImmutableArray<Position> p
        ) => pbacc.ResultValue;

        /// <summary>
        /// Generic static fields exist once per closed type, so each r gets its own single
        /// instance. That is enough because the class stores no state.
        /// </summary>
        internal static readonly PageTupleFinisher<r> Instance = new PageTupleFinisher<r>();
    }

    /// <summary>
    /// Takes the property result and three optional page extension results in one call. It returns
    /// a curried function that still needs the analysis views option and then the body result.
    /// </summary>
    [Serializable]
    internal sealed class PageFoldStarter<r>
        : OptimizedClosures.FSharpFunc<
            Unit,
            Folded<Property, IEnumerable<r>>,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>>,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>>,
            FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>>,
            FSharpFunc<
                FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>,
                FSharpFunc<
                    Folded<
                        Tuple<
                            FSharpList<VariableDeclarations>,
                            ProcedureDeclaration,
                            EventDeclaration,
                            ImmutableArray<Position>
                        >,
                        IEnumerable<r>
                    >,
                    IEnumerable<r>
                >
            >
        >
    {
        internal PageFoldStarter() { }

        /// <summary>
        /// PageFoldInvoker is a two-argument optimized closure, which is itself an FSharpFunc of
        /// one argument returning another FSharpFunc. That is why it can be returned as the nested
        /// function type declared here.
        /// </summary>
        public override FSharpFunc<
            FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>,
            FSharpFunc<
                Folded<
                    Tuple<
                        FSharpList<VariableDeclarations>,
                        ProcedureDeclaration,
                        EventDeclaration,
                        ImmutableArray<Position>
                    >,
                    IEnumerable<r>
                >,
                IEnumerable<r>
            >
        > Invoke(
            Unit ctx,
            Folded<Property, IEnumerable<r>> pacc,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt,
            FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt
        ) => new PageFoldInvoker<r>(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);

        /// <summary>
        /// Stateless, so one shared instance for each r is enough.
        /// </summary>
        internal static readonly PageFoldStarter<r> Instance = new PageFoldStarter<r>();
    }

    /// <summary>
    /// Holds the five arguments given to PageFoldStarter. Once it receives the analysis views
    /// option and the body result, it concatenates every available part into one sequence.
    /// </summary>
    [Serializable]
    internal sealed class PageFoldInvoker<r>
        : OptimizedClosures.FSharpFunc<
            FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>,
            Folded<
                Tuple<
                    FSharpList<VariableDeclarations>,
                    ProcedureDeclaration,
                    EventDeclaration,
                    ImmutableArray<Position>
                >,
                IEnumerable<r>
            >,
            IEnumerable<r>
        >
    {
        public PageFoldStarter<r> Starter;
        public Unit ctx;
        /// <summary>
        /// Result for the property part. It is the only part always present, so the concatenation
        /// starts from it.
        /// </summary>
        public Folded<Property, IEnumerable<r>> pacc;
        /// <summary>
        /// Optional layout result. An F# None arrives here as null.
        /// </summary>
        public FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt;
        public FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt;
        public FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt;

        internal PageFoldInvoker(
            PageFoldStarter<r> starter,
            Unit ctx,
            Folded<Property, IEnumerable<r>> pacc,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt,
            FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt
        )
        {
            Starter = starter;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pelaccOpt = pelaccOpt;
            this.peaaccOpt = peaaccOpt;
            this.pvaccOpt = pvaccOpt;
        }

        /// <summary>
        /// Builds the result in this order: property, then layout, views, actions and analysis
        /// views when present, then the body result. For example, pacc [a], no layout, views [b],
        /// actions [c], no analysis views and cacc [d] give a, b, c, d.
        /// </summary>
        public override IEnumerable<r> Invoke(
            FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>> peavaccOpt,
            Folded<
                Tuple<
                    FSharpList<VariableDeclarations>,
                    ProcedureDeclaration,
                    EventDeclaration,
                    ImmutableArray<Position>
                >,
                IEnumerable<r>
            > cacc
        )
        {
            // An F# None is represented as null, and a type pattern never matches null. So this
            // branch runs only for Some, and Value is then non-null.
            IEnumerable<r> withLayout =
                pelaccOpt is FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt_2
                    ? SeqModule.Append(pacc.ResultValue, pelaccOpt_2.Value.ResultValue)
                    : pacc.ResultValue;
            // Views are appended before actions here, which differs from the parameter order.
            // Changing this step changes the order of elements callers see.
            IEnumerable<r> withViews =
                pvaccOpt is FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt_2
                    ? SeqModule.Append(withLayout, pvaccOpt_2.Value.ResultValue)
                    : withLayout;
            IEnumerable<r> withActions =
                peaaccOpt is FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt_2
                    ? SeqModule.Append(withViews, peaaccOpt_2.Value.ResultValue)
                    : withViews;
            // The analysis views option is supplied at call time rather than stored, but it is
            // tested the same way as the stored options.
            IEnumerable<r> withAnalysisViews =
                peavaccOpt is FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>> peavaccOpt_2
                    ? SeqModule.Append(withActions, peavaccOpt_2.Value.ResultValue)
                    : withActions;
            // The body result is always appended last and is not optional. SeqModule.Append only
            // joins sequences, so the Folded values are read here, but the elements are produced
            // when the result is enumerated.
            return SeqModule.Append(withAnalysisViews, cacc.ResultValue);
        }
    }

    /// <summary>
    /// Splits a six-argument function into five arguments now and the positions later. The result
    /// does not depend on the id, name or object reference.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceFoldStarter<r>
        : OptimizedClosures.FSharpFunc<
            Unit,
            int,
            string,
            ObjectReference,
            Folded<
                Tuple<
                    Property,
                    FSharpOption<PageExtensionLayout>,
                    FSharpOption<PageExtensionActions>,
                    FSharpOption<PageExtensionViews>,
                    FSharpOption<PageExtensionAnalysisViews>,
                    Tuple<
                        FSharpList<VariableDeclarations>,
                        ProcedureDeclaration,
                        EventDeclaration,
                        ImmutableArray<Position>
                    >
                >,
                IEnumerable<r>
            >,
            FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        >
    {
        internal ObjectReferenceFoldStarter() { }

        /// <summary>
        /// Stores all five arguments in a new ObjectReferenceFoldInvoker, which serves as the
        /// one-argument function waiting for the positions.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(
            Unit ctx,
            int id,
            string name,
            ObjectReference oref,
            Folded<
                Tuple<
                    Property,
                    FSharpOption<PageExtensionLayout>,
                    FSharpOption<PageExtensionActions>,
                    FSharpOption<PageExtensionViews>,
                    FSharpOption<PageExtensionAnalysisViews>,
                    Tuple<
                        FSharpList<VariableDeclarations>,
                        ProcedureDeclaration,
                        EventDeclaration,
                        ImmutableArray<Position>
                    >
                >,
                IEnumerable<r>
            > pebacc
        ) => new ObjectReferenceFoldInvoker<r>(this, ctx, id, name, oref, pebacc);

        /// <summary>
        /// Stateless, so one shared instance for each r is enough.
        /// </summary>
        internal static readonly ObjectReferenceFoldStarter<r> Instance = new ObjectReferenceFoldStarter<r>();
    }

    /// <summary>
    /// Second stage of ObjectReferenceFoldStarter. It keeps the arguments from the first call and
    /// produces the result once it is given the positions.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceFoldInvoker<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
        public ObjectReferenceFoldStarter<r> Starter;
        public Unit ctx;
        public int id;
        public string name;
        public ObjectReference oref;
        public Folded<
            Tuple<
                Property,
                FSharpOption<PageExtensionLayout>,
                FSharpOption<PageExtensionActions>,
                FSharpOption<PageExtensionViews>,
                FSharpOption<PageExtensionAnalysisViews>,
                Tuple<
                    FSharpList<VariableDeclarations>,
                    ProcedureDeclaration,
                    EventDeclaration,
                    ImmutableArray<Position>
                >
            >,
            IEnumerable<r>
        > pebacc;

        internal ObjectReferenceFoldInvoker(
            ObjectReferenceFoldStarter<r> starter,
            Unit ctx,
            int id,
            string name,
            ObjectReference oref,
            Folded<
                Tuple<
                    Property,
                    FSharpOption<PageExtensionLayout>,
                    FSharpOption<PageExtensionActions>,
                    FSharpOption<PageExtensionViews>,
                    FSharpOption<PageExtensionAnalysisViews>,
                    Tuple<
                        FSharpList<VariableDeclarations>,
                        ProcedureDeclaration,
                        EventDeclaration,
                        ImmutableArray<Position>
                    >
                >,
                IEnumerable<r>
            > pebacc
        )
        {
            Starter = starter;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.pebacc = pebacc;
        }

        /// <summary>
        /// The positions argument is ignored; the result is exactly the sequence stored in pebacc.
        /// </summary>
        public override IEnumerable<r> Invoke(ImmutableArray<Position> p) => pebacc.ResultValue;
    }

    /// <summary>
    /// Same first-stage arguments as PageFoldStarter, but there is no body stage. The returned
    /// function needs only the analysis views option and then yields the merged sequence.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionAppendStarter<r>
        : OptimizedClosures.FSharpFunc<
            Unit,
            Folded<Property, IEnumerable<r>>,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>>,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>>,
            FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>>,
            FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>, IEnumerable<r>>
        >
    {
        internal PageExtensionAppendStarter() { }

        /// <summary>
        /// The invoker it creates stores the five arguments until the analysis views option is
        /// supplied.
        /// </summary>
        public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>, IEnumerable<r>> Invoke(
            Unit ctx,
            Folded<Property, IEnumerable<r>> pacc,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt,
            FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt
        ) => new PageExtensionAppendInvoker<r>(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);

        /// <summary>
        /// Stateless, so one shared instance for each r is enough.
        /// </summary>
        internal static readonly PageExtensionAppendStarter<r> Instance = new PageExtensionAppendStarter<r>();
    }

    /// <summary>
    /// Holds the property result and the three optional page extension results from
    /// PageExtensionAppendStarter. It completes the merge when the analysis views option arrives.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionAppendInvoker<r>
        : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>, IEnumerable<r>>
    {
        public PageExtensionAppendStarter<r> Starter;
        public Unit ctx;
        public Folded<Property, IEnumerable<r>> pacc;
        public FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt;
        public FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt;
        public FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt;

        internal PageExtensionAppendInvoker(
            PageExtensionAppendStarter<r> starter,
            Unit ctx,
            Folded<Property, IEnumerable<r>> pacc,
            FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt,
            FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt,
            FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt
        )
        {
            Starter = starter;
            this.ctx = ctx;
            this.pacc = pacc;
            this.pelaccOpt = pelaccOpt;
            this.peaaccOpt = peaaccOpt;
            this.pvaccOpt = pvaccOpt;
        }

        /// <summary>
        /// Builds the result in this order: property, then layout, actions, views and analysis
        /// views when present. For example, pacc [a], layout [b], no actions, views [c] and
        /// analysis views [d] give a, b, c, d. Here actions come before views, unlike
        /// PageFoldInvoker.
        /// </summary>
        public override IEnumerable<r> Invoke(
            FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>> avsaccOpt
        )
        {
            // A null option (None) fails the type pattern, so an absent layout leaves the property
            // result as it is.
            IEnumerable<r> withLayout =
                pelaccOpt is FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt_2
                    ? SeqModule.Append(pacc.ResultValue, pelaccOpt_2.Value.ResultValue)
                    : pacc.ResultValue;
            IEnumerable<r> withActions =
                peaaccOpt is FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt_2
                    ? SeqModule.Append(withLayout, peaaccOpt_2.Value.ResultValue)
                    : withLayout;
            // Views are appended after actions in this class. Swapping the steps would change the
            // order of the output elements.
            IEnumerable<r> withViews =
                pvaccOpt is FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt_2
                    ? SeqModule.Append(withActions, pvaccOpt_2.Value.ResultValue)
                    : withActions;
            // When no analysis views option is present, the result is the property result with
            // whichever of layout, actions and views were present.
            return avsaccOpt is FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>> avsaccOpt_2
                ? SeqModule.Append(withViews, avsaccOpt_2.Value.ResultValue)
                : withViews;
        }
    }

    /// <summary>
    /// Five-argument function returning the ResultValue of cbacc. Its tuple has no body element,
    /// unlike the one in ObjectReferenceFoldStarter.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceFoldFinisher<r>
        : OptimizedClosures.FSharpFunc<
            Unit,
            string,
            ObjectReference,
            Folded<
                Tuple<
                    Property,
                    FSharpOption<PageExtensionLayout>,
                    FSharpOption<PageExtensionActions>,
                    FSharpOption<PageExtensionViews>,
                    FSharpOption<PageExtensionAnalysisViews>
                >,
                IEnumerable<r>
            >,
            ImmutableArray<Position>,
            IEnumerable<r>
        >
    {
        internal ObjectReferenceFoldFinisher() { }

        /// <summary>
        /// The name, object reference and positions are ignored; the sequence in cbacc is passed
        /// through unchanged.
        /// </summary>
        public override IEnumerable<r> Invoke(
            Unit ctx,
            string name,
            ObjectReference @ref,
            Folded<
                Tuple<
                    Property,
                    FSharpOption<PageExtensionLayout>,
                    FSharpOption<PageExtensionActions>,
                    FSharpOption<PageExtensionViews>,
                    FSharpOption<PageExtensionAnalysisViews>
                >,
                IEnumerable<r>
            > cbacc,
            ImmutableArray<Position> p
        ) => cbacc.ResultValue;

        /// <summary>
        /// Stateless, so one shared instance for each r is enough.
        /// </summary>
        internal static readonly ObjectReferenceFoldFinisher<r> Instance = new ObjectReferenceFoldFinisher<r>();
    }
}
