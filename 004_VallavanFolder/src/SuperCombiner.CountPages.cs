/*
 * Supplies the combining functions for a fold over the Vallavan syntax tree in which every node's
 * result is an int count. Each function receives the already-folded results of a node's children
 * as Folded values and reads their ResultValue. It then passes a single child count through or
 * adds several together. The unit context, identifiers, Positioning values and position arrays are
 * accepted to fit the node's shape but add nothing to the total. The stateless classes are shared
 * through a static Instance. The two page folders return a second closure that holds the child
 * results until the identifier and positions arrive.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using PageViewTuple = System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using CodeTuple = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    /// <summary>
    /// Combines an identifier with its folded property and returns only the property count, so an
    /// identifier contributes 0 of its own.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPropertyCount2 : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, int>
    {
      internal IdentifierPropertyCount2() { }

      public override int Invoke(Unit ctx, Identifier aid, Folded<Property, int> pacc)
      {
        return pacc.ResultValue;
      }

      internal static readonly IdentifierPropertyCount2 Instance = new IdentifierPropertyCount2();
    }

    /// <summary>
    /// Behaves exactly like IdentifierPropertyCount2 and gives the same count for the same property
    /// result, so either instance can be used where this function shape is expected.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPropertyCountCopy : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, int>
    {
      internal IdentifierPropertyCountCopy() { }

      public override int Invoke(Unit ctx, Identifier aid, Folded<Property, int> pacc)
      {
        return pacc.ResultValue;
      }

      internal static readonly IdentifierPropertyCountCopy Instance = new IdentifierPropertyCountCopy();
    }

    /// <summary>
    /// Node result equals its concrete page action's count; the position array is ignored.
    /// </summary>
    [Serializable]
    internal sealed class ConcretePageActionCount : OptimizedClosures.FSharpFunc<Unit, Folded<ConcretePageAction, int>, ImmutableArray<Position>, int>
    {
      internal ConcretePageActionCount() { }

      public override int Invoke(Unit ctx, Folded<ConcretePageAction, int> cpaacc, ImmutableArray<Position> p)
      {
        return cpaacc.ResultValue;
      }

      internal static readonly ConcretePageActionCount Instance = new ConcretePageActionCount();
    }

    /// <summary>
    /// Result for a node with no folded children, so such a node adds nothing to any sum that
    /// includes it.
    /// </summary>
    [Serializable]
    internal sealed class ZeroValue : FSharpFunc<Unit, int>
    {
      internal ZeroValue() { }

      public override int Invoke(Unit ctx)
      {
        return 0;
      }

      internal static readonly ZeroValue Instance = new ZeroValue();
    }

    /// <summary>
    /// Adds the counts of two page action areas, for example 2 and 3 give 5.
    /// </summary>
    [Serializable]
    internal sealed class PageActionAreaSum : OptimizedClosures.FSharpFunc<Unit, Folded<PageActionArea, int>, Folded<PageActionArea, int>, int>
    {
      internal PageActionAreaSum() { }

      public override int Invoke(Unit ctx, Folded<PageActionArea, int> paa1cc, Folded<PageActionArea, int> paa2cc)
      {
        return paa1cc.ResultValue + paa2cc.ResultValue;
      }

      internal static readonly PageActionAreaSum Instance = new PageActionAreaSum();
    }

    /// <summary>
    /// Sums the folded page action and property counts; the identifier and the positions add
    /// nothing, for example 1 action plus 4 properties gives 5.
    /// </summary>
    [Serializable]
    internal sealed class PageActionAndPropertySum : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<PageAction, int>, Folded<Property, int>, ImmutableArray<Position>, int>
    {
      internal PageActionAndPropertySum() { }

      public override int Invoke(Unit ctx, Identifier aaid, Folded<PageAction, int> paacc, Folded<Property, int> pacc, ImmutableArray<Position> _p)
      {
        return paacc.ResultValue + pacc.ResultValue;
      }

      internal static readonly PageActionAndPropertySum Instance = new PageActionAndPropertySum();
    }

    /// <summary>
    /// Counts the properties plus the layout when one is present.
    /// </summary>
    [Serializable]
    internal sealed class PropertyWithOptionalLayoutCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, FSharpOption<Folded<PageExtensionLayout, int>>, ImmutableArray<Position>, int>
    {
      internal PropertyWithOptionalLayoutCount() { }

      public override int Invoke(Unit ctx, Identifier vid, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> laccOpt, ImmutableArray<Position> p)
      {
        int total = pacc.ResultValue;
        // An F# None option is represented as null, so an absent layout adds nothing: 4 properties
        // with no layout give 4, and with a layout worth 2 they give 6.
        if (laccOpt == null)
          return total;
        return total + laccOpt.Value.ResultValue;
      }

      internal static readonly PropertyWithOptionalLayoutCount Instance = new PropertyWithOptionalLayoutCount();
    }

    /// <summary>
    /// Adds the result of one page view tuple to the result already folded for a list of such
    /// tuples, so totals build up as the two are combined.
    /// </summary>
    [Serializable]
    internal sealed class TupleAndListSum : OptimizedClosures.FSharpFunc<Unit, Folded<PageViewTuple, int>, Folded<FSharpList<PageViewTuple>, int>, int>
    {
      internal TupleAndListSum() { }

      public override int Invoke(Unit ctx, Folded<PageViewTuple, int> pv1acc, Folded<FSharpList<PageViewTuple>, int> pv2acc)
      {
        return pv1acc.ResultValue + pv2acc.ResultValue;
      }

      internal static readonly TupleAndListSum Instance = new TupleAndListSum();
    }

    /// <summary>
    /// Node result is its property count alone; the identifier and positions are dropped.
    /// </summary>
    [Serializable]
    internal sealed class PropertyCountOnly : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, ImmutableArray<Position>, int>
    {
      internal PropertyCountOnly() { }

      public override int Invoke(Unit ctx, Identifier vid, Folded<Property, int> pacc, ImmutableArray<Position> p)
      {
        return pacc.ResultValue;
      }

      internal static readonly PropertyCountOnly Instance = new PropertyCountOnly();
    }

    /// <summary>
    /// Adds one analysis view's count to the count already folded for a list of analysis views,
    /// mirroring TupleAndListSum.
    /// </summary>
    [Serializable]
    internal sealed class AnalysisViewSum : OptimizedClosures.FSharpFunc<Unit, Folded<AnalysisView, int>, Folded<FSharpList<AnalysisView>, int>, int>
    {
      internal AnalysisViewSum() { }

      public override int Invoke(Unit ctx, Folded<AnalysisView, int> av1acc, Folded<FSharpList<AnalysisView>, int> av2acc)
      {
        return av1acc.ResultValue + av2acc.ResultValue;
      }

      internal static readonly AnalysisViewSum Instance = new AnalysisViewSum();
    }

    /// <summary>
    /// Passes a page action area's count up unchanged; positions are ignored.
    /// </summary>
    [Serializable]
    internal sealed class PageActionAreaCount : OptimizedClosures.FSharpFunc<Unit, Folded<PageActionArea, int>, ImmutableArray<Position>, int>
    {
      internal PageActionAreaCount() { }

      public override int Invoke(Unit ctx, Folded<PageActionArea, int> paaacc, ImmutableArray<Position> p)
      {
        return paaacc.ResultValue;
      }

      internal static readonly PageActionAreaCount Instance = new PageActionAreaCount();
    }

    /// <summary>
    /// Passes a page control area's count up unchanged; positions are ignored.
    /// </summary>
    [Serializable]
    internal sealed class PageControlAreaCount2 : OptimizedClosures.FSharpFunc<Unit, Folded<PageControlArea, int>, ImmutableArray<Position>, int>
    {
      internal PageControlAreaCount2() { }

      public override int Invoke(Unit ctx, Folded<PageControlArea, int> pcaacc, ImmutableArray<Position> p)
      {
        return pcaacc.ResultValue;
      }

      internal static readonly PageControlAreaCount2 Instance = new PageControlAreaCount2();
    }

    /// <summary>
    /// Node result equals the count folded for its list of page view tuples.
    /// </summary>
    [Serializable]
    internal sealed class TupleListCount : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<PageViewTuple>, int>, int>
    {
      internal TupleListCount() { }

      public override int Invoke(Unit ctx, Folded<FSharpList<PageViewTuple>, int> pvlacc)
      {
        return pvlacc.ResultValue;
      }

      internal static readonly TupleListCount Instance = new TupleListCount();
    }

    /// <summary>
    /// Node result equals the count folded for its list of analysis views.
    /// </summary>
    [Serializable]
    internal sealed class AnalysisViewListCount : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<AnalysisView>, int>, int>
    {
      internal AnalysisViewListCount() { }

      public override int Invoke(Unit ctx, Folded<FSharpList<AnalysisView>, int> avlacc)
      {
        return avlacc.ResultValue;
      }

      internal static readonly AnalysisViewListCount Instance = new AnalysisViewListCount();
    }

    /// <summary>
    /// Takes the property, optional layout, optional actions and code results in one call and
    /// returns a function that still needs the identifier and the positions. The sum is computed
    /// only when that returned function is applied.
    /// </summary>
    [Serializable]
    internal sealed class PageLayoutActionsFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, FSharpOption<Folded<PageLayout, int>>, FSharpOption<Folded<PageActions, int>>, Folded<CodeTuple, int>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, int>>>
    {
      internal PageLayoutActionsFolder() { }

      public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, int>> Invoke(Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageLayout, int>> placc, FSharpOption<Folded<PageActions, int>> paacc, Folded<CodeTuple, int> cacc)
      {
        // The closure keeps all four child results, so nothing is added until its own Invoke runs.
        return new PageLayoutActionsFolderClosure(this, ctx, pacc, placc, paacc, cacc);
      }

      internal static readonly PageLayoutActionsFolder Instance = new PageLayoutActionsFolder();
    }

    /// <summary>
    /// Holds the child results that PageLayoutActionsFolder captured until the identifier and
    /// positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class PageLayoutActionsFolderClosure : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, int>
    {
      public PageLayoutActionsFolder Owner;
      public Unit ctx;
      public Folded<Property, int> pacc;
      public FSharpOption<Folded<PageLayout, int>> placc;
      public FSharpOption<Folded<PageActions, int>> paacc;
      public Folded<CodeTuple, int> cacc;

      internal PageLayoutActionsFolderClosure(PageLayoutActionsFolder owner, Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageLayout, int>> placc, FSharpOption<Folded<PageActions, int>> paacc, Folded<CodeTuple, int> cacc)
      {
        Owner = owner;
        this.ctx = ctx;
        this.pacc = pacc;
        this.placc = placc;
        this.paacc = paacc;
        this.cacc = cacc;
      }

      /// <summary>
      /// The keyword identifier and positions do not change the total; only the captured counts do.
      /// </summary>
      public override int Invoke(Identifier keywordId, ImmutableArray<Position> p)
      {
        // Properties and code are always counted, and each optional part adds its count only when
        // present (non-null). For example, 3 properties, no layout, actions worth 2 and code worth
        // 1 give 6.
        int total = pacc.ResultValue;
        if (placc != null)
          total += placc.Value.ResultValue;
        if (paacc != null)
          total += paacc.Value.ResultValue;
        return total + cacc.ResultValue;
      }
    }

    /// <summary>
    /// Extension counterpart of PageLayoutActionsFolder. It takes the property, optional extension
    /// layout, optional extension actions and code results, and returns a closure that waits for
    /// the identifier and positions.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionActionsFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, FSharpOption<Folded<PageExtensionLayout, int>>, FSharpOption<Folded<PageExtensionActions, int>>, Folded<CodeTuple, int>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, int>>>
    {
      internal PageExtensionActionsFolder() { }

      public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, int>> Invoke(Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelacc, FSharpOption<Folded<PageExtensionActions, int>> peaacc, Folded<CodeTuple, int> cacc)
      {
        // Captures the four extension child results so the sum is deferred to the closure's
        // Invoke.
        return new PageExtensionActionsFolderClosure(this, ctx, pacc, pelacc, peaacc, cacc);
      }

      internal static readonly PageExtensionActionsFolder Instance = new PageExtensionActionsFolder();
    }

    /// <summary>
    /// Holds the extension child results until the identifier and positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionActionsFolderClosure : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, int>
    {
      public PageExtensionActionsFolder Owner;
      public Unit ctx;
      public Folded<Property, int> pacc;
      public FSharpOption<Folded<PageExtensionLayout, int>> pelacc;
      public FSharpOption<Folded<PageExtensionActions, int>> peaacc;
      public Folded<CodeTuple, int> cacc;

      internal PageExtensionActionsFolderClosure(PageExtensionActionsFolder owner, Unit ctx, Folded<Property, int> pacc, FSharpOption<Folded<PageExtensionLayout, int>> pelacc, FSharpOption<Folded<PageExtensionActions, int>> peaacc, Folded<CodeTuple, int> cacc)
      {
        Owner = owner;
        this.ctx = ctx;
        this.pacc = pacc;
        this.pelacc = pelacc;
        this.peaacc = peaacc;
        this.cacc = cacc;
      }

      public override int Invoke(Identifier keywordId, ImmutableArray<Position> p)
      {
        // Same rule as the page variant: properties and code always count, and absent (null)
        // extension layout or actions add 0. For example, 2 properties with a layout worth 5, no
        // actions and code worth 0 give 7.
        int total = pacc.ResultValue;
        if (pelacc != null)
          total += pelacc.Value.ResultValue;
        if (peaacc != null)
          total += peaacc.Value.ResultValue;
        return total + cacc.ResultValue;
      }
    }

    /// <summary>
    /// Passes a concrete control change's count up unchanged; positions are ignored.
    /// </summary>
    [Serializable]
    internal sealed class ConcreteControlChangeCount : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteControlChange, int>, ImmutableArray<Position>, int>
    {
      internal ConcreteControlChangeCount() { }

      public override int Invoke(Unit ctx, Folded<ConcreteControlChange, int> cccacc, ImmutableArray<Position> p)
      {
        return cccacc.ResultValue;
      }

      internal static readonly ConcreteControlChangeCount Instance = new ConcreteControlChangeCount();
    }

    /// <summary>
    /// Adds the folded identifier count to the page control count; the Positioning value does not
    /// affect the total, for example 0 plus 3 gives 3.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPageControlSum : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, int>, Folded<PageControl, int>, int>
    {
      internal IdentifierPageControlSum() { }

      public override int Invoke(Unit ctx, Positioning p, Folded<Identifier, int> aidacc, Folded<PageControl, int> pcacc)
      {
        return aidacc.ResultValue + pcacc.ResultValue;
      }

      internal static readonly IdentifierPageControlSum Instance = new IdentifierPageControlSum();
    }

    /// <summary>
    /// Adds the identifier count and the property count of the node.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPropertySum : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<Property, int>, int>
    {
      internal IdentifierPropertySum() { }

      public override int Invoke(Unit ctx, Folded<Identifier, int> aidacc, Folded<Property, int> pacc)
      {
        return aidacc.ResultValue + pacc.ResultValue;
      }

      internal static readonly IdentifierPropertySum Instance = new IdentifierPropertySum();
    }

    /// <summary>
    /// Adds the identifier count to the count folded for the identifier list; the Positioning value
    /// is ignored, for example 1 plus 2 gives 3.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListSum2 : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, int>, Folded<FSharpList<Identifier>, int>, int>
    {
      internal IdentifierListSum2() { }

      public override int Invoke(Unit ctx, Positioning psng, Folded<Identifier, int> aidacc, Folded<FSharpList<Identifier>, int> cidsacc)
      {
        return aidacc.ResultValue + cidsacc.ResultValue;
      }

      internal static readonly IdentifierListSum2 Instance = new IdentifierListSum2();
    }

    /// <summary>
    /// Same result as ZeroValue: a node with no folded children counts 0.
    /// </summary>
    [Serializable]
    internal sealed class EmptyCount : FSharpFunc<Unit, int>
    {
      internal EmptyCount() { }

      public override int Invoke(Unit ctx)
      {
        return 0;
      }

      internal static readonly EmptyCount Instance = new EmptyCount();
    }

    /// <summary>
    /// Adds the counts of two control changes, for example 1 and 4 give 5.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangePairSum : OptimizedClosures.FSharpFunc<Unit, Folded<ControlChange, int>, Folded<ControlChange, int>, int>
    {
      internal ControlChangePairSum() { }

      public override int Invoke(Unit ctx, Folded<ControlChange, int> cc1acc, Folded<ControlChange, int> cc2acc)
      {
        return cc1acc.ResultValue + cc2acc.ResultValue;
      }

      internal static readonly ControlChangePairSum Instance = new ControlChangePairSum();
    }

    /// <summary>
    /// Passes a single control change's count up unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangeCount : OptimizedClosures.FSharpFunc<Unit, Folded<ControlChange, int>, int>
    {
      internal ControlChangeCount() { }

      public override int Invoke(Unit ctx, Folded<ControlChange, int> ccacc)
      {
        return ccacc.ResultValue;
      }

      internal static readonly ControlChangeCount Instance = new ControlChangeCount();
    }
  }
}
