/*
 * Builds the curried F# closures that fold a page or page-extension node into one result of type r
 * by merging the results already folded for its parts. A first-stage step captures the context,
 * the property result and the optional layout, actions and views results. It then returns a
 * second-stage closure that takes the analysis-views result, and in the merging steps the code
 * result, and performs the merge. The merge is a left fold through the curried combine function,
 * and an absent optional part is skipped. The selector classes do no merging: they return the
 * result already folded for a body and ignore their other arguments.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    internal sealed partial class PageCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, FSharpOption<Folded<PageLayout, r>>, FSharpOption<Folded<PageActions, r>>, FSharpOption<Folded<PageViews, r>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>
    {
      /// <summary>
      /// First stage of the page fold. It only captures its arguments, so no combining happens
      /// until the returned closure receives the analysis-views and code results.
      /// </summary>
      public override FSharpFunc<FSharpOption<Folded<AnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>> Invoke(c ctx, Folded<Property, r> pacc, FSharpOption<Folded<PageLayout, r>> placc, FSharpOption<Folded<PageActions, r>> paacc, FSharpOption<Folded<PageViews, r>> pvacc)
      {
        // Passes itself as parentStep so the second stage can reach this instance's combine
        // function.
        return new PageAnalysisFoldStep<c, r>(combine, this, ctx, pacc, placc, paacc, pvacc);
      }
    }

    /// <summary>
    /// Second stage of the page fold. It holds the first-stage arguments until the last two results
    /// arrive.
    /// </summary>
    [Serializable]
    internal sealed class PageAnalysisFoldStep<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<AnalysisViews, r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>
    {
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      /// <summary>
      /// Read by Invoke for the combine function used in every merge.
      /// </summary>
      public PageCombiner<c, r> parentStep;
      public c ctx;
      public Folded<Property, r> pacc;
      public FSharpOption<Folded<PageLayout, r>> placc;
      public FSharpOption<Folded<PageActions, r>> paacc;
      /// <summary>
      /// Each FSharpOption field is null when F# holds None, so a missing layout, actions or views
      /// section shows up as null here.
      /// </summary>
      public FSharpOption<Folded<PageViews, r>> pvacc;
      internal PageAnalysisFoldStep(FSharpFunc<r, FSharpFunc<r, r>> combine, PageCombiner<c, r> parentStep, c ctx, Folded<Property, r> pacc, FSharpOption<Folded<PageLayout, r>> placc, FSharpOption<Folded<PageActions, r>> paacc, FSharpOption<Folded<PageViews, r>> pvacc)
      {
        this.combine = combine;
        this.parentStep = parentStep;
        this.ctx = ctx;
        this.pacc = pacc;
        this.placc = placc;
        this.paacc = paacc;
        this.pvacc = pvacc;
      }
      /// <summary>
      /// Merges in the fixed order property, layout, actions, views, analysis views, then code,
      /// each time as combine(acc, next). For example, with combine as integer addition and
      /// property 1, layout None, actions 2, views None, analysis views 3 and code 4, acc goes 1,
      /// 3, 6, and the result is 10.
      /// </summary>
      public override r Invoke(FSharpOption<Folded<AnalysisViews, r>> avacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r> cacc)
      {
        FSharpFunc<r, FSharpFunc<r, r>> parentCombine = parentStep.combine;
        // The property result seeds the accumulator because it is the one non-optional part
        // besides the code result.
        r acc = pacc.ResultValue;
        // F# represents None as null for FSharpOption, so the null test is how an absent part is
        // skipped rather than merged.
        if (placc != null)
        {
          // InvokeFast applies the curried combine to both arguments in one call instead of
          // building an intermediate closure.
          acc = FSharpFunc<r, r>.InvokeFast(parentCombine, acc, placc.Value.ResultValue);
        }
        if (paacc != null)
        {
          acc = FSharpFunc<r, r>.InvokeFast(parentCombine, acc, paacc.Value.ResultValue);
        }
        if (pvacc != null)
        {
          acc = FSharpFunc<r, r>.InvokeFast(parentCombine, acc, pvacc.Value.ResultValue);
        }
        if (avacc != null)
        {
          // The analysis-views result comes from the second-stage argument, not a captured field,
          // and is also optional.
          acc = FSharpFunc<r, r>.InvokeFast(parentCombine, acc, avacc.Value.ResultValue);
        }
        // The code result is never optional and is merged last, so it is always the right-hand
        // argument of the final combine.
        return FSharpFunc<r, r>.InvokeFast(parentCombine, acc, cacc.ResultValue);
      }
    }

    /// <summary>
    /// Result selector for a procedure-bearing page body. It returns the result already folded for
    /// the whole body tuple and ignores the context, id, name and positions.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureResultSelector<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, ImmutableArray<Position>, r>
    {
      /// <summary>
      /// Shared instance. The selector captures no state, so one object per type pair is enough.
      /// </summary>
      internal static readonly ProcedureResultSelector<c, r> Instance = new ProcedureResultSelector<c, r>();

      internal ProcedureResultSelector()
      {
      }

      public override r Invoke(c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> pbacc, ImmutableArray<Position> p)
      {
        return pbacc.ResultValue;
      }
    }

    /// <summary>
    /// First stage of the page-extension fold. It mirrors the page version but takes the extension
    /// layout, actions and views results.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionFoldStep<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, FSharpOption<Folded<PageExtensionLayout, r>>, FSharpOption<Folded<PageExtensionActions, r>>, FSharpOption<Folded<PageExtensionViews, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>>
    {

      public FSharpFunc<r, FSharpFunc<r, r>> combine;

      internal PageExtensionFoldStep(FSharpFunc<r, FSharpFunc<r, r>> combine)
      {
        this.combine = combine;
      }

      /// <summary>
      /// Captures everything for the second stage and defers all merging to
      /// PageExtensionAnalysisFoldStep.
      /// </summary>
      public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>> Invoke(c ctx, Folded<Property, r> pacc, FSharpOption<Folded<PageExtensionLayout, r>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, r>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, r>> pvaccOpt)
      {
        return new PageExtensionAnalysisFoldStep<c, r>(combine, this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
      }

    }

    /// <summary>
    /// Second stage of the page-extension fold, holding the first-stage arguments until the
    /// analysis-views and code results arrive.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionAnalysisFoldStep<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>
    {

      public FSharpFunc<r, FSharpFunc<r, r>> combine;

      public PageExtensionFoldStep<c, r> parentStep;

      public c ctx;

      public Folded<Property, r> pacc;

      public FSharpOption<Folded<PageExtensionLayout, r>> pelaccOpt;

      public FSharpOption<Folded<PageExtensionActions, r>> peaaccOpt;

      public FSharpOption<Folded<PageExtensionViews, r>> pvaccOpt;

      internal PageExtensionAnalysisFoldStep(FSharpFunc<r, FSharpFunc<r, r>> combine, PageExtensionFoldStep<c, r> parentStep, c ctx, Folded<Property, r> pacc, FSharpOption<Folded<PageExtensionLayout, r>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, r>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, r>> pvaccOpt)
      {
        this.combine = combine;
        this.parentStep = parentStep;
        this.ctx = ctx;
        this.pacc = pacc;
        this.pelaccOpt = pelaccOpt;
        this.peaaccOpt = peaaccOpt;
        this.pvaccOpt = pvaccOpt;
      }

      /// <summary>
      /// Merge order is that of the page fold: layout, then actions, then views, then analysis
      /// views, then the trailing code result. Unless combine is order-insensitive, reordering
      /// these steps changes the result.
      /// </summary>
      public override r Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, r>> peavaccOpt, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r> cacc)
      {
        // Taken from the parent step, as in the page fold, so both stages use the same function
        // supplied when the first stage was built.
        FSharpFunc<r, FSharpFunc<r, r>> parentCombine = parentStep.combine;
        r acc = pacc.ResultValue;
        if (pelaccOpt != null)
        {
          acc = FSharpFunc<r, r>.InvokeFast(parentCombine, acc, pelaccOpt.Value.ResultValue);
        }
        if (peaaccOpt != null)
        {
          acc = FSharpFunc<r, r>.InvokeFast(parentCombine, acc, peaaccOpt.Value.ResultValue);
        }
        if (pvaccOpt != null)
        {
          acc = FSharpFunc<r, r>.InvokeFast(parentCombine, acc, pvaccOpt.Value.ResultValue);
        }
        // Optional like the captured parts, and skipped when it is None.
        if (peavaccOpt != null)
        {
          acc = FSharpFunc<r, r>.InvokeFast(parentCombine, acc, peavaccOpt.Value.ResultValue);
        }
        return FSharpFunc<r, r>.InvokeFast(parentCombine, acc, cacc.ResultValue);
      }
    }

    /// <summary>
    /// Fold step for a page-extension node that names an object reference. It returns a closure
    /// that is still waiting for the positions argument.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceFoldStep<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>>
    {
      internal static readonly ObjectReferenceFoldStep<c, r> Instance = new ObjectReferenceFoldStep<c, r>();

      internal ObjectReferenceFoldStep()
      {
      }

      /// <summary>
      /// Captures all arguments in a result closure. No work happens until positions are supplied.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> pebacc)
      {
        return new ObjectReferenceFoldResult<c, r>(this, ctx, id, name, oref, pebacc);
      }
    }

    /// <summary>
    /// Closure that completes the object-reference fold once positions are given.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceFoldResult<c, r> : FSharpFunc<ImmutableArray<Position>, r>
    {

      public ObjectReferenceFoldStep<c, r> parentStep;

      public c ctx;

      public int id;

      public string name;

      public ObjectReference oref;

      public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> pebacc;

      internal ObjectReferenceFoldResult(ObjectReferenceFoldStep<c, r> parentStep, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> pebacc)
      {
        this.parentStep = parentStep;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.pebacc = pebacc;
      }

      /// <summary>
      /// The positions and the other captured values are not read; the result is the body's already
      /// folded value.
      /// </summary>
      public override r Invoke(ImmutableArray<Position> p)
      {
        return pebacc.ResultValue;
      }

    }

    /// <summary>
    /// First stage of a page-extension fold whose second stage takes only the analysis-views
    /// result, with no code result to merge.
    /// </summary>
    [Serializable]
    internal sealed class CombineFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, FSharpOption<Folded<PageExtensionLayout, r>>, FSharpOption<Folded<PageExtensionActions, r>>, FSharpOption<Folded<PageExtensionViews, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, r>>, r>>
    {

      public FSharpFunc<r, FSharpFunc<r, r>> combine;

      internal CombineFolder(FSharpFunc<r, FSharpFunc<r, r>> combine)
      {
        this.combine = combine;
      }

      /// <summary>
      /// Returns a continuation carrying the combine function, this folder and the captured results
      /// for the remaining argument.
      /// </summary>
      public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, r>>, r> Invoke(c ctx, Folded<Property, r> pacc, FSharpOption<Folded<PageExtensionLayout, r>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, r>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, r>> pvaccOpt)
      {
        return new PageExtensionAnalysisFoldContinuation<c, r>(combine, this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
      }

    }

    [Serializable]
    internal sealed partial class PageExtensionAnalysisFoldContinuation<c, r> : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, r>>, r>
    {

      public FSharpFunc<r, FSharpFunc<r, r>> combine;

      /// <summary>
      /// Back-reference to the folder that created this continuation, matching the parentStep
      /// fields of the other second-stage classes.
      /// </summary>
      public CombineFolder<c, r> CombineFolder;

      public c ctx;

      public Folded<Property, r> pacc;

      public FSharpOption<Folded<PageExtensionLayout, r>> pelaccOpt;

      public FSharpOption<Folded<PageExtensionActions, r>> peaaccOpt;

      public FSharpOption<Folded<PageExtensionViews, r>> pvaccOpt;

      /// <summary>
      /// Stores the first-stage arguments unchanged, and the optional ones keep null as None.
      /// </summary>
      internal PageExtensionAnalysisFoldContinuation(FSharpFunc<r, FSharpFunc<r, r>> combine, CombineFolder<c, r> combineFolder, c ctx, Folded<Property, r> pacc, FSharpOption<Folded<PageExtensionLayout, r>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, r>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, r>> pvaccOpt)
      {
        this.combine = combine;
        this.CombineFolder = combineFolder;
        this.ctx = ctx;
        this.pacc = pacc;
        this.pelaccOpt = pelaccOpt;
        this.peaaccOpt = peaaccOpt;
        this.pvaccOpt = pvaccOpt;
      }

    }
  }
}
