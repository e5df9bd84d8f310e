/*
 * Combines the folded results of a report or report-extension node's parts into one sequence. A
 * builder takes the node path and the accumulators for properties, dataset, request page and
 * rendering. It returns an appender closure that waits for the labels and code accumulators, then
 * joins each part's Result. The builders keep no state, so each exposes one shared Instance per
 * result type. ReportBodyResult returns the report body's already-folded result as it is, ignoring
 * the path, number, name and positions it is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Folder;

namespace Vallavan.Semantics {
  public static partial class NodePathContextBuilder {

    /// <summary>
    /// Five-argument curried step of the report fold. It captures the leading accumulators and
    /// returns a function that still needs the labels and code accumulators before any result
    /// exists.
    /// </summary>
    [Serializable]
    internal sealed class ReportContextBuilder<r> : OptimizedClosures.FSharpFunc<
      SemanticAnalysis.NodePath,
      Folded<Property, IEnumerable<r>>,
      FSharpOption<Folded<DataSet, IEnumerable<r>>>,
      FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>>,
      FSharpOption<Folded<Rendering, IEnumerable<r>>>,
      FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>>> {

      /// <summary>
      /// The builder has no fields, so this one object serves every call for a given r.
      /// </summary>
      internal static readonly ReportContextBuilder<r> Instance = new ReportContextBuilder<r>();

      internal ReportContextBuilder() {
      }

      public override FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>> Invoke(
        SemanticAnalysis.NodePath ctx,
        Folded<Property, IEnumerable<r>> pacc,
        FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc,
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpacc,
        FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc) {
          // Only captures the arguments. Nothing is combined until the returned appender is
          // invoked with the remaining two accumulators.
          return new ReportContextAppender<r>(this, ctx, pacc, dsacc, rpacc, reacc);
      }
    }

    /// <summary>
    /// Second half of the report step: it holds what ReportContextBuilder captured and builds the
    /// merged sequence once labels and code arrive.
    /// </summary>
    [Serializable]
    internal sealed class ReportContextAppender<r> : OptimizedClosures.FSharpFunc<
      FSharpOption<Folded<Labels, IEnumerable<r>>>,
      Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>,
      IEnumerable<r>> {

      /// <summary>
      /// Builder that created this closure.
      /// </summary>
      public ReportContextBuilder<r> parent;
      public SemanticAnalysis.NodePath ctx;
      /// <summary>
      /// Properties accumulator. Unlike the sections below it is not optional, so its result always
      /// opens the output.
      /// </summary>
      public Folded<Property, IEnumerable<r>> pacc;
      /// <summary>
      /// Optional dataset accumulator, where null is F#'s representation of None and means the
      /// report has no dataset section.
      /// </summary>
      public FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc;
      /// <summary>
      /// Optional request page accumulator, whose folded node carries properties, optional layout
      /// and actions, code, an identifier and positions.
      /// </summary>
      public FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpacc;
      /// <summary>
      /// Optional rendering accumulator, null when the report has no rendering section.
      /// </summary>
      public FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc;

      internal ReportContextAppender(
        ReportContextBuilder<r> parent,
        SemanticAnalysis.NodePath ctx,
        Folded<Property, IEnumerable<r>> pacc,
        FSharpOption<Folded<DataSet, IEnumerable<r>>> dsacc,
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpacc,
        FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc) {
          this.parent = parent;
          this.ctx = ctx;
          this.pacc = pacc;
          this.dsacc = dsacc;
          this.rpacc = rpacc;
          this.reacc = reacc;
      }

      /// <summary>
      /// Joins the results in a fixed order: properties, dataset, request page, rendering, labels,
      /// then code. For example, with dataset and labels absent, it yields the results of pacc,
      /// rpacc, reacc and cacc in that order.
      /// </summary>
      public override IEnumerable<r> Invoke(
        FSharpOption<Folded<Labels, IEnumerable<r>>> lsacc,
        Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc) {
          IEnumerable<r> result = pacc.Result;
          // A null check is how an absent optional section is skipped instead of appended.
          // SeqModule.Append is lazy, so no element of any part is read here.
          result = dsacc is null ? result : SeqModule.Append(result, dsacc.Value.Result);
          result = rpacc is null ? result : SeqModule.Append(result, rpacc.Value.Result);
          result = reacc is null ? result : SeqModule.Append(result, reacc.Value.Result);
          result = lsacc is null ? result : SeqModule.Append(result, lsacc.Value.Result);
          // The code accumulator is required and always comes last.
          return SeqModule.Append(result, cacc.Result);
      }
    }

    /// <summary>
    /// Final step for a report body, whose parts are already folded into rbacc. Only that
    /// accumulator's Result is returned.
    /// </summary>
    [Serializable]
    internal sealed class ReportBodyResult<r> : OptimizedClosures.FSharpFunc<
      SemanticAnalysis.NodePath,
      int,
      string,
      Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>,
      ImmutableArray<Position>,
      IEnumerable<r>> {

      /// <summary>
      /// Stateless, so a single shared instance per r is enough.
      /// </summary>
      internal static readonly ReportBodyResult<r> Instance = new ReportBodyResult<r>();

      internal ReportBodyResult() {
      }

      public override IEnumerable<r> Invoke(
        SemanticAnalysis.NodePath ctx,
        int id,
        string name,
        Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> rbacc,
        ImmutableArray<Position> p) {
          return rbacc.Result;
      }
    }

    /// <summary>
    /// Same shape as ReportContextBuilder, but for a report extension: the dataset slot holds
    /// DataSetChanges, and the request page slot holds extension layout and actions.
    /// </summary>
    [Serializable]
    internal sealed class ReportExtensionContextBuilder<r> : OptimizedClosures.FSharpFunc<
      SemanticAnalysis.NodePath,
      Folded<Property, IEnumerable<r>>,
      FSharpOption<Folded<DataSetChanges, IEnumerable<r>>>,
      FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>>,
      FSharpOption<Folded<Rendering, IEnumerable<r>>>,
      FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>>> {

      /// <summary>
      /// Stateless, so a single shared instance per r is enough.
      /// </summary>
      internal static readonly ReportExtensionContextBuilder<r> Instance = new ReportExtensionContextBuilder<r>();

      internal ReportExtensionContextBuilder() {
      }

      public override FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>> Invoke(
        SemanticAnalysis.NodePath ctx,
        Folded<Property, IEnumerable<r>> pacc,
        FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc,
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpeacc,
        FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc) {
          // Only captures the arguments. They are used once the appender receives the labels and
          // code accumulators.
          return new ReportExtensionContextAppender<r>(this, ctx, pacc, dscacc, rpeacc, reacc);
      }
    }

    [Serializable]
    internal sealed partial class ReportExtensionContextAppender<r> : OptimizedClosures.FSharpFunc<
      FSharpOption<Folded<Labels, IEnumerable<r>>>,
      Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>,
      IEnumerable<r>> {

      /// <summary>
      /// Builder that created this closure.
      /// </summary>
      public ReportExtensionContextBuilder<r> parent;
      public SemanticAnalysis.NodePath ctx;
      /// <summary>
      /// Properties accumulator, the one non-optional section among the captured values.
      /// </summary>
      public Folded<Property, IEnumerable<r>> pacc;
      /// <summary>
      /// Optional dataset-changes accumulator, where null is F#'s representation of None.
      /// </summary>
      public FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc;
      /// <summary>
      /// Optional request page extension accumulator, null when the extension adds no request page.
      /// </summary>
      public FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpeacc;
      /// <summary>
      /// Optional rendering accumulator, null when the extension has no rendering section.
      /// </summary>
      public FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc;

      internal ReportExtensionContextAppender(
        ReportExtensionContextBuilder<r> parent,
        SemanticAnalysis.NodePath ctx,
        Folded<Property, IEnumerable<r>> pacc,
        FSharpOption<Folded<DataSetChanges, IEnumerable<r>>> dscacc,
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpeacc,
        FSharpOption<Folded<Rendering, IEnumerable<r>>> reacc) {
          // The constructor only stores the captured values and does no combining.
          this.parent = parent;
          this.ctx = ctx;
          this.pacc = pacc;
          this.dscacc = dscacc;
          this.rpeacc = rpeacc;
          this.reacc = reacc;
      }
    }
  }
}
