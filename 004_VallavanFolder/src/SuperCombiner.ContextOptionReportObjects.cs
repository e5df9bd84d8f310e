/*
 * Supplies the combining steps for a fold over page-extension and rendering syntax, where each
 * step receives the already-folded results of its child parts and reports the first child result
 * that is present. Binder objects take the first five arguments of a curried fold function and
 * return a continuation object that captures them. Calling that continuation with the remaining
 * arguments performs the merge. Merging checks results in a fixed order and relies on F#
 * representing None as null, so `??` picks the first Some. The selector classes pass a single
 * accumulated result straight through and ignore the context, names, ids and positions they
 * receive.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    internal sealed partial class ExtensionMergeSeed<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>>, FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>>, FSharpOption<Folded<PageExtensionViews, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, FSharpOption<r>>>, FSharpOption<r>>>
    {
      /// <summary>
      /// Only the first five curried arguments arrive here and the analysis-views accumulator comes
      /// later. So this returns a closure holding the five values, and the merge runs only when
      /// that closure is invoked.
      /// </summary>
      public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, FSharpOption<r>>>, FSharpOption<r>> Invoke(
        c ctx,
        Folded<Property, FSharpOption<r>> pacc,
        FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>> pelaccOpt,
        FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>> peaaccOpt,
        FSharpOption<Folded<PageExtensionViews, FSharpOption<r>>> pvaccOpt)
      {
        return new PropertyFoldContinuation<c, r>(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
      }

      /// <summary>
      /// One shared instance per closed pair of type arguments, created once by the static
      /// initializer, so callers need not allocate a binder for each fold.
      /// </summary>
      internal static readonly ExtensionMergeSeed<c, r> DefaultBinder = new ExtensionMergeSeed<c, r>();
    }

    /// <summary>
    /// Second stage of the extension merge. It holds the property result, which is always supplied,
    /// and three optional section results, and it finishes the merge once the optional
    /// analysis-views result arrives.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFoldContinuation<c, r> : FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, FSharpOption<r>>>, FSharpOption<r>>
    {
      public ExtensionMergeSeed<c, r> Binder;
      public c ctx;
      public Folded<Property, FSharpOption<r>> pacc;
      /// <summary>
      /// Null here means the section was absent (F# None), so Invoke skips it instead of reading
      /// Value.
      /// </summary>
      public FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>> pelaccOpt;
      public FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>> peaaccOpt;
      public FSharpOption<Folded<PageExtensionViews, FSharpOption<r>>> pvaccOpt;

      internal PropertyFoldContinuation(
        ExtensionMergeSeed<c, r> binder,
        c ctx,
        Folded<Property, FSharpOption<r>> pacc,
        FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>> pelaccOpt,
        FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>> peaaccOpt,
        FSharpOption<Folded<PageExtensionViews, FSharpOption<r>>> pvaccOpt)
      {
        Binder = binder;
        this.ctx = ctx;
        this.pacc = pacc;
        this.pelaccOpt = pelaccOpt;
        this.peaaccOpt = peaaccOpt;
        this.pvaccOpt = pvaccOpt;
      }

      /// <summary>
      /// Returns the first present result in the order property, layout, actions, views, analysis
      /// views. For example, take a property result of None, an absent layout and an actions result
      /// of Some x. The property check leaves null, layout is skipped, actions yields Some x, and
      /// the views and analysis-views results are never read because `??` short-circuits. If every
      /// input is absent or None, the result is null, which is None.
      /// </summary>
      public override FSharpOption<r> Invoke(FSharpOption<Folded<PageExtensionAnalysisViews, FSharpOption<r>>> avsaccOpt)
      {
        FSharpOption<r> result = pacc.ResultValue;
        // Each optional accumulator is tested for null before .Value is read, because an absent
        // section is null and dereferencing it would throw. Changing the order of these checks
        // changes which result wins when several are present.
        if (pelaccOpt != null)
          result = result ?? pelaccOpt.Value.ResultValue;
        if (peaaccOpt != null)
          result = result ?? peaaccOpt.Value.ResultValue;
        if (pvaccOpt != null)
          result = result ?? pvaccOpt.Value.ResultValue;
        if (avsaccOpt != null)
          result = result ?? avsaccOpt.Value.ResultValue;
        return result;
      }
    }

    /// <summary>
    /// Reduces an object-reference node to the result already folded from its body tuple. The
    /// context, name, reference and positions play no part.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceSelector<c, r> : OptimizedClosures.FSharpFunc<c, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
      internal ObjectReferenceSelector()
      {
      }

      public override FSharpOption<r> Invoke(
        c ctx,
        string name,
        ObjectReference @ref,
        Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, FSharpOption<r>> cbacc,
        ImmutableArray<Position> p)
      {
        return cbacc.ResultValue;
      }

      /// <summary>
      /// The class has no fields, so a single shared instance per type-argument pair serves every
      /// fold.
      /// </summary>
      internal static readonly ObjectReferenceSelector<c, r> DefaultSelector = new ObjectReferenceSelector<c, r>();
    }

    /// <summary>
    /// First stage of the rendering merge. It takes the context plus the property, data set,
    /// request page and rendering accumulators, and returns a two-argument continuation for the
    /// labels and code accumulators.
    /// </summary>
    [Serializable]
    internal sealed class RenderingFoldBinder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, FSharpOption<Folded<DataSet, FSharpOption<r>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpOption<r>>>, FSharpOption<Folded<Rendering, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<Labels, FSharpOption<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>>>
    {
      internal RenderingFoldBinder()
      {
      }

      public override FSharpFunc<FSharpOption<Folded<Labels, FSharpOption<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>> Invoke(
        c ctx,
        Folded<Property, FSharpOption<r>> pacc,
        FSharpOption<Folded<DataSet, FSharpOption<r>>> dsacc,
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpOption<r>>> rpacc,
        FSharpOption<Folded<Rendering, FSharpOption<r>>> reacc)
      {
        // RenderingFoldContinuation derives from a two-argument optimized closure, which is itself
        // a function returning a function. That lets it match the nested curried return type
        // declared here.
        return new RenderingFoldContinuation<c, r>(this, ctx, pacc, dsacc, rpacc, reacc);
      }

      internal static readonly RenderingFoldBinder<c, r> DefaultBinder = new RenderingFoldBinder<c, r>();
    }

    [Serializable]
    internal sealed class RenderingFoldContinuation<c, r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, FSharpOption<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>
    {
      public RenderingFoldBinder<c, r> Binder;
      public c ctx;
      public Folded<Property, FSharpOption<r>> pacc;
      public FSharpOption<Folded<DataSet, FSharpOption<r>>> dsacc;
      public FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpOption<r>>> rpacc;
      public FSharpOption<Folded<Rendering, FSharpOption<r>>> reacc;

      internal RenderingFoldContinuation(
        RenderingFoldBinder<c, r> binder,
        c ctx,
        Folded<Property, FSharpOption<r>> pacc,
        FSharpOption<Folded<DataSet, FSharpOption<r>>> dsacc,
        FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpOption<r>>> rpacc,
        FSharpOption<Folded<Rendering, FSharpOption<r>>> reacc)
      {
        Binder = binder;
        this.ctx = ctx;
        this.pacc = pacc;
        this.dsacc = dsacc;
        this.rpacc = rpacc;
        this.reacc = reacc;
      }

      /// <summary>
      /// Uses the same first-present rule as the extension merge, in the order property, data set,
      /// request page, rendering, labels, then code. The code accumulator is not optional, so it is
      /// the final fallback and is read only when every earlier result is None or absent; its own
      /// result may still be None.
      /// </summary>
      public override FSharpOption<r> Invoke(
        FSharpOption<Folded<Labels, FSharpOption<r>>> lsacc,
        Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>> cacc)
      {
        FSharpOption<r> result = pacc.ResultValue;
        if (dsacc != null)
          result = result ?? dsacc.Value.ResultValue;
        if (rpacc != null)
          result = result ?? rpacc.Value.ResultValue;
        if (reacc != null)
          result = result ?? reacc.Value.ResultValue;
        if (lsacc != null)
          result = result ?? lsacc.Value.ResultValue;
        // Because cacc is not wrapped in an option, no null check precedes it, unlike the five
        // accumulators above.
        return result ?? cacc.ResultValue;
      }
    }

    /// <summary>
    /// Reduces a resolved reference, which carries a numeric id and a name, to the result folded
    /// from its body tuple. The id, name, context and positions are ignored.
    /// </summary>
    [Serializable]
    internal sealed class ResolvedReferenceSelector<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
      internal ResolvedReferenceSelector()
      {
      }

      public override FSharpOption<r> Invoke(
        c ctx,
        int id,
        string name,
        Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> rbacc,
        ImmutableArray<Position> p)
      {
        return rbacc.ResultValue;
      }

      internal static readonly ResolvedReferenceSelector<c, r> DefaultResolver = new ResolvedReferenceSelector<c, r>();
    }

    [Serializable]
    internal sealed partial class DataSetChangesFoldContinuation<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, FSharpOption<Folded<DataSetChanges, FSharpOption<r>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpOption<r>>>, FSharpOption<Folded<Rendering, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<Labels, FSharpOption<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>>>
    {
      /// <summary>
      /// Takes no arguments and sets nothing. The closure's signature mirrors the rendering binder,
      /// but with data-set changes and an extension-layout request page in place of the data set
      /// and page layout.
      /// </summary>
      internal DataSetChangesFoldContinuation()
      {
      }
    }
  }
}
