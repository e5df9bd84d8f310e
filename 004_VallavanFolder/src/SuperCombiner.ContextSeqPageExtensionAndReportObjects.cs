/*
 * Merges the finding sequences from folding the parts of page extensions, pages and reports into
 * one sequence per object. The merging is built from F# closure classes that F# code can apply
 * either curried or all at once. Each closure class is a stateless singleton: given its leading
 * arguments, it returns a partial-application object that holds them. Applying that object to the
 * remaining arguments appends the held accumulators' results in a fixed section order, and a
 * section that is an F# None is skipped. All joining goes through Seq.append, which is lazy, so
 * nothing is enumerated until the final sequence is.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Vallavan.Folder;

public static partial class SuperCombiner {
  internal sealed partial class AnalysisViewsAppender<c, r>
      : OptimizedClosures.FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>,
          Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
            IEnumerable<r>>,
          IEnumerable<r>> {
    /// <summary>
    /// Second stage of a curried combine: it takes the optional analysis-views accumulator and the
    /// code accumulator and chains them after the sections captured earlier. Example: properties
    /// give 2 findings, layout is None, actions give 1, views are None, analysis views give 3 and
    /// code gives 0; the result yields 6 findings in that order.
    /// </summary>
    public override
        IEnumerable<r>
        Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>> peavaccOpt,
               Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                 IEnumerable<r>>
                 cacc) {
      // F# represents None as null at runtime, so a null check is how an absent section is left
      // out. The properties accumulator is not optional and always starts the chain.
      IEnumerable<r> withLayout = this.pelaccOpt == null
          ? this.pacc.ResultValue
          : SeqModule.Append<r>(this.pacc.ResultValue, this.pelaccOpt.Value.ResultValue);
      // Each step builds on the previous one, so a missing section passes the chain through
      // unchanged rather than breaking it.
      IEnumerable<r> withActions = this.peaaccOpt == null
          ? withLayout
          : SeqModule.Append<r>(withLayout, this.peaaccOpt.Value.ResultValue);
      IEnumerable<r> withViews = this.pvaccOpt == null
          ? withActions
          : SeqModule.Append<r>(withActions, this.pvaccOpt.Value.ResultValue);
      // Findings come out in a fixed order: properties, layout, actions, views, analysis views,
      // then code, as in ExtensionsCombinerPartial and the page fold.
      IEnumerable<r> withAnalysisViews = peavaccOpt == null
          ? withViews
          : SeqModule.Append<r>(withViews, peavaccOpt.Value.ResultValue);
      // The code accumulator is not an option, so its findings are appended unconditionally and
      // always come last.
      return SeqModule.Append<r>(withAnalysisViews, cacc.ResultValue);
    }
  }

  /// <summary>
  /// Five-argument closure for the page-extension builder step. OptimizedClosures lets F# callers
  /// pass all five arguments in one call, and the function it returns still waits for a positions
  /// argument.
  /// </summary>
  internal sealed class PageBuilderClosure2<c, r>
      : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference,
          Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>,
              Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>,
          FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>> {
    /// <summary>
    /// The closure holds no state, so one shared instance per pair of type arguments serves every
    /// call.
    /// </summary>
    internal static readonly PageBuilderClosure2<c, r> Instance = new PageBuilderClosure2<c, r>();

    internal PageBuilderClosure2() {
    }

    public override
        FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        Invoke(c ctx, int id, string name, ObjectReference oref,
               Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>,
                 Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>
                 pebacc) {
      // Stores every argument in a new partial object; nothing is read from the accumulator until
      // the positions are supplied.
      return new PageBuilderPartial<c, r>(this, ctx, id, name, oref, pebacc);
    }
  }

  /// <summary>
  /// Remaining one-argument function of the page builder; its fields hold the arguments that
  /// PageBuilderClosure2.Invoke passed along.
  /// </summary>
  internal sealed class PageBuilderPartial<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> {
    /// <summary>
    /// The closure instance that created this partial application.
    /// </summary>
    public SuperCombiner.PageBuilderClosure2<c, r> Owner;

    public c ctx;

    public int id;

    public string name;

    public ObjectReference oref;

    /// <summary>
    /// Accumulator already folded over the whole page-extension body, from properties through code;
    /// its findings become the result.
    /// </summary>
    public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>,
      Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>
      pebacc;

    internal PageBuilderPartial(SuperCombiner.PageBuilderClosure2<c, r> a, c ctx, int id, string name, ObjectReference oref,
               Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>,
                 Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>
                 pebacc) : base() {
      this.Owner = a;
      this.ctx = ctx;
      this.id = id;
      this.name = name;
      this.oref = oref;
      this.pebacc = pebacc;
    }

    /// <summary>
    /// Returns the builder accumulator's findings exactly as they are, whatever positions are
    /// passed in.
    /// </summary>
    public override System.Collections.Generic.IEnumerable<r> Invoke(System.Collections.Immutable.ImmutableArray<Position> p) {
      return this.pebacc.ResultValue;
    }
  }

  /// <summary>
  /// Takes the context and the accumulators for properties, layout, actions and views in one call.
  /// It returns a function that still waits for the optional analysis-views accumulator.
  /// </summary>
  internal sealed class ExtensionsCombinerClosure<c, r>
      : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>,
          FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>>,
          FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>>,
          FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>>,
          FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>,
            IEnumerable<r>>> {
    /// <summary>
    /// Holds no state, so a single shared instance per type-argument pair is enough.
    /// </summary>
    internal static readonly ExtensionsCombinerClosure<c, r> Instance = new ExtensionsCombinerClosure<c, r>();

    internal ExtensionsCombinerClosure() {
    }

    public override
        FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>, IEnumerable<r>>
        Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt,
               FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt) {
      // Only stores the arguments; no sequence is built until the analysis-views option arrives.
      return new ExtensionsCombinerPartial<c, r>(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
    }
  }

  /// <summary>
  /// Last stage of the extension combine; its fields keep the accumulators given to
  /// ExtensionsCombinerClosure.Invoke.
  /// </summary>
  internal sealed class ExtensionsCombinerPartial<c, r> : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>>, System.Collections.Generic.IEnumerable<r>> {
    public SuperCombiner.ExtensionsCombinerClosure<c, r> Owner;

    public c ctx;

    /// <summary>
    /// Property findings are always present, so they head every result.
    /// </summary>
    public Folded<Property, IEnumerable<r>> pacc;

    /// <summary>
    /// The layout, actions and views accumulators are F# options, and any of them may be null when
    /// that section is missing.
    /// </summary>
    public FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt;

    public FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt;

    public FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt;

    internal ExtensionsCombinerPartial(SuperCombiner.ExtensionsCombinerClosure<c, r> a, c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelaccOpt,
               FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<r>>> pvaccOpt) : base() {
      this.Owner = a;
      this.ctx = ctx;
      this.pacc = pacc;
      this.pelaccOpt = pelaccOpt;
      this.peaaccOpt = peaaccOpt;
      this.pvaccOpt = pvaccOpt;
    }

    /// <summary>
    /// Builds the same chain as AnalysisViewsAppender but stops after analysis views, with no code
    /// section. Example: if every option is None, the result is just the property findings.
    /// </summary>
    public override System.Collections.Generic.IEnumerable<r> Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<r>>> avsaccOpt) {
      IEnumerable<r> withLayout = this.pelaccOpt == null
          ? this.pacc.ResultValue
          : SeqModule.Append<r>(this.pacc.ResultValue, this.pelaccOpt.Value.ResultValue);
      IEnumerable<r> withActions = this.peaaccOpt == null
          ? withLayout
          : SeqModule.Append<r>(withLayout, this.peaaccOpt.Value.ResultValue);
      IEnumerable<r> withViews = this.pvaccOpt == null
          ? withActions
          : SeqModule.Append<r>(withActions, this.pvaccOpt.Value.ResultValue);
      // Analysis-view findings are appended last, after views, and only when the option is Some.
      return avsaccOpt == null
          ? withViews
          : SeqModule.Append<r>(withViews, avsaccOpt.Value.ResultValue);
    }
  }

  /// <summary>
  /// Combine step that turns an already built accumulator into its findings, taking all five
  /// arguments in one call.
  /// </summary>
  internal sealed class ProjectionClosure<c, r>
      : OptimizedClosures.FSharpFunc<c, string, ObjectReference,
          Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>,
            IEnumerable<r>>,
          ImmutableArray<Position>, IEnumerable<r>> {
    internal static readonly ProjectionClosure<c, r> Instance = new ProjectionClosure<c, r>();

    internal ProjectionClosure() {
    }

    public override
        IEnumerable<r>
        Invoke(c ctx, string name, ObjectReference @ref,
               Folded<Tuple<Property, FSharpOption<PageExtensionLayout>,
                 FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, IEnumerable<r>>
                 cbacc, ImmutableArray<Position> p) {
      // The result is exactly the combined accumulator's findings; the other arguments do not
      // change it.
      return cbacc.ResultValue;
    }
  }

  /// <summary>
  /// Takes the context and the accumulators for properties, data set, a nested page section and
  /// rendering. It returns a function that then waits for the optional labels accumulator and the
  /// code accumulator.
  /// </summary>
  internal sealed class DataSetCombinerClosure<c, r>
      : OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>,
          FSharpOption<Folded<DataSet, IEnumerable<r>>>,
          FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>,
            FSharpOption<PageActions>,
            Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier,
            ImmutableArray<Position>>, IEnumerable<r>>>,
          FSharpOption<Folded<Rendering, IEnumerable<r>>>,
          FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>,
            FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
              IEnumerable<r>>, IEnumerable<r>>>> {
    /// <summary>
    /// Stateless shared instance, one per type-argument pair.
    /// </summary>
    internal static readonly DataSetCombinerClosure<c, r> Instance = new DataSetCombinerClosure<c, r>();

    internal DataSetCombinerClosure() {
    }

    public override
        FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>,
          FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
            IEnumerable<r>>, IEnumerable<r>>>
        Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc,
               FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>,
                 FSharpOption<PageActions>,
                 Tuple<FSharpList<VariableDeclarations>,
                   ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>>
                 rpacc,
               FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc) {
      // Stores the five arguments; the labels and code accumulators are supplied later to
      // DataSetCombinerPartial.
      return new DataSetCombinerPartial<c, r>(this, ctx, pacc, dsacc, rpacc, reacc);
    }
  }

  internal sealed partial class DataSetCombinerPartial<c, r>
      : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>,
          IEnumerable<r>> {
    /// <summary>
    /// The closure instance that created this partial application.
    /// </summary>
    public SuperCombiner.DataSetCombinerClosure<c, r> Owner;

    public c ctx;

    /// <summary>
    /// Property findings; this accumulator is not optional.
    /// </summary>
    public Folded<Property, IEnumerable<r>> pacc;

    /// <summary>
    /// Data-set accumulator, or null when the F# option is None.
    /// </summary>
    public FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc;

    /// <summary>
    /// Accumulator for a nested page section, folded over properties, optional layout and actions,
    /// code, an identifier and positions; null when absent.
    /// </summary>
    public FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>,
      Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier,
      ImmutableArray<Position>>,
      IEnumerable<r>>>
      rpacc;

    /// <summary>
    /// Rendering accumulator, or null when that section is absent.
    /// </summary>
    public FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc;

    /// <summary>
    /// Keeps the arguments from DataSetCombinerClosure.Invoke for the two-argument stage that takes
    /// labels and code.
    /// </summary>
    internal DataSetCombinerPartial(SuperCombiner.DataSetCombinerClosure<c, r> a, c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc,
               FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>,
                 Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                 Identifier,
                 ImmutableArray<Position>>,
                 IEnumerable<r>>>
                 rpacc,
               FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc) : base() {
      this.Owner = a;
      this.ctx = ctx;
      this.pacc = pacc;
      this.dsacc = dsacc;
      this.rpacc = rpacc;
      this.reacc = reacc;
    }
  }
}
