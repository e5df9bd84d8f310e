using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    internal sealed partial class IdentifierViewJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folded<FSharpList<Identifier>, IEnumerable<r>>, Identifier, IEnumerable<r>>
    {
      public override IEnumerable<r> Invoke(Unit ctx, Positioning p, Folded<FSharpOption<Identifier>, IEnumerable<r>> idOptacc, Folded<FSharpList<Identifier>, IEnumerable<r>> viewacc, Identifier keywordId)
      {
        return SeqModule.Append<r>(idOptacc.ResultValue, viewacc.ResultValue);
      }

      internal static readonly IdentifierViewJoiner<r> Instance = new IdentifierViewJoiner<r>();
    }
    [Serializable]
    internal sealed class ThunkSequence<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ThunkSequence(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return initial;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
    }
    [Serializable]
    internal sealed class ViewChangeJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ViewChange, IEnumerable<r>>, Folded<ViewChange, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ViewChangeJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ViewChange, IEnumerable<r>> view1acc, Folded<ViewChange, IEnumerable<r>> view2acc)
      {
        return SeqModule.Append<r>(view1acc.ResultValue, view2acc.ResultValue);
      }

      internal static readonly ViewChangeJoiner<r> Instance = new ViewChangeJoiner<r>();
    }
    [Serializable]
    internal sealed class ViewChangeUnwrapper2<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ViewChange, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ViewChangeUnwrapper2()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ViewChange, IEnumerable<r>> viewacc)
      {
        return viewacc.ResultValue;
      }

      internal static readonly ViewChangeUnwrapper2<r> Instance = new ViewChangeUnwrapper2<r>();
    }
    [Serializable]
    internal sealed class IdentifierAnalysisViewJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folded<FSharpList<AnalysisView>, IEnumerable<r>>, Identifier, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal IdentifierAnalysisViewJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Positioning p, Folded<FSharpOption<Identifier>, IEnumerable<r>> idOptAcc, Folded<FSharpList<AnalysisView>, IEnumerable<r>> avsacc, Identifier keywordId)
      {
        return SeqModule.Append<r>(idOptAcc.ResultValue, avsacc.ResultValue);
      }

      internal static readonly IdentifierAnalysisViewJoiner<r> Instance = new IdentifierAnalysisViewJoiner<r>();
    }
    [Serializable]
    internal sealed class IdentifierPropertyJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal IdentifierPropertyJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<Identifier, IEnumerable<r>> idacc, Folded<Property, IEnumerable<r>> pacc, ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(idacc.ResultValue, pacc.ResultValue);
      }

      internal static readonly IdentifierPropertyJoiner<r> Instance = new IdentifierPropertyJoiner<r>();
    }
    [Serializable]
    internal sealed class OptionalIdentifierListJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folded<FSharpList<Identifier>, IEnumerable<r>>, Identifier, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal OptionalIdentifierListJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Positioning p, Folded<FSharpOption<Identifier>, IEnumerable<r>> idOptAcc, Folded<FSharpList<Identifier>, IEnumerable<r>> avsacc, Identifier keyword)
      {
        return SeqModule.Append<r>(idOptAcc.ResultValue, avsacc.ResultValue);
      }

      internal static readonly OptionalIdentifierListJoiner<r> Instance = new OptionalIdentifierListJoiner<r>();
    }
    [Serializable]
    internal sealed class AnalysisViewChangeJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Folded<AnalysisViewChange, IEnumerable<r>>, Folded<FSharpList<AnalysisViewChange>, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal AnalysisViewChangeJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<AnalysisViewChange, IEnumerable<r>> aview1acc, Folded<FSharpList<AnalysisViewChange>, IEnumerable<r>> aview2acc)
      {
        return SeqModule.Append<r>(aview1acc.ResultValue, aview2acc.ResultValue);
      }

      internal static readonly AnalysisViewChangeJoiner<r> Instance = new AnalysisViewChangeJoiner<r>();
    }
    [Serializable]
    internal sealed class AnalysisViewChangeUnwrapper<r> : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<AnalysisViewChange>, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal AnalysisViewChangeUnwrapper()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<FSharpList<AnalysisViewChange>, IEnumerable<r>> avsacc)
      {
        return avsacc.ResultValue;
      }

      internal static readonly AnalysisViewChangeUnwrapper<r> Instance = new AnalysisViewChangeUnwrapper<r>();
    }
    [Serializable]
    internal sealed class ReportDataItemsUnwrapper2<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ReportDataItems, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportDataItemsUnwrapper2()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ReportDataItems, IEnumerable<r>> dsiacc, ImmutableArray<Position> p)
      {
        return dsiacc.ResultValue;
      }

      internal static readonly ReportDataItemsUnwrapper2<r> Instance = new ReportDataItemsUnwrapper2<r>();
    }
    [Serializable]
    internal sealed class LazySequenceThunk<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal LazySequenceThunk(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return initial;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
    }
    [Serializable]
    internal sealed class ReportDataItemsJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ReportDataItems, IEnumerable<r>>, Folded<ReportDataItems, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportDataItemsJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ReportDataItems, IEnumerable<r>> dsi1acc, Folded<ReportDataItems, IEnumerable<r>> dsi2acc)
      {
        return SeqModule.Append<r>(dsi1acc.ResultValue, dsi2acc.ResultValue);
      }

      internal static readonly ReportDataItemsJoiner<r> Instance = new ReportDataItemsJoiner<r>();
    }
    [Serializable]
    internal sealed class ReportElementBinder2<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<ReportDataItemElement, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
      [DebuggerNonUserCode]
      internal ReportElementBinder2()
      {
      }

      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<r>> eltacc, Folded<Property, IEnumerable<r>> pacc)
      {
        return new ReportElementClosure2<r>(this, ctx, id, tref, eltacc, pacc);
      }

      internal static readonly ReportElementBinder2<r> Instance = new ReportElementBinder2<r>();
    }
    [Serializable]
    internal sealed class ReportElementClosure2<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportElementClosure2(ReportElementBinder2<r> binder, Unit ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<r>> eltacc, Folded<Property, IEnumerable<r>> pacc)
      {
        this.Binder = binder;
        this.ctx = ctx;
        this.id = id;
        this.tref = tref;
        this.eltacc = eltacc;
        this.pacc = pacc;
      }

      public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(eltacc.ResultValue, pacc.ResultValue);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ReportElementBinder2<r> Binder;

      public Unit ctx;

      public Identifier id;

      public ObjectReference tref;

      public Folded<ReportDataItemElement, IEnumerable<r>> eltacc;

      public Folded<Property, IEnumerable<r>> pacc;
    }
    [Serializable]
    internal sealed class SequenceThunk<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal SequenceThunk(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return initial;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
    }
    [Serializable]
    internal sealed class ReportColumnsJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ReportColumns, IEnumerable<r>>, Folded<ReportColumns, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportColumnsJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ReportColumns, IEnumerable<r>> dsi1acc, Folded<ReportColumns, IEnumerable<r>> dsi2acc)
      {
        return SeqModule.Append<r>(dsi1acc.ResultValue, dsi2acc.ResultValue);
      }

      internal static readonly ReportColumnsJoiner<r> Instance = new ReportColumnsJoiner<r>();
    }
    [Serializable]
    internal sealed class ExpressionPropertyBinder2<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
      [DebuggerNonUserCode]
      internal ExpressionPropertyBinder2()
      {
      }

      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, Identifier id, Folded<Expression, IEnumerable<r>> eacc, Folded<Property, IEnumerable<r>> pacc, Position epos)
      {
        return new ExpressionPropertyClosure2<r>(this, ctx, id, eacc, pacc, epos);
      }

      internal static readonly ExpressionPropertyBinder2<r> Instance = new ExpressionPropertyBinder2<r>();
    }
    [Serializable]
    internal sealed class ExpressionPropertyClosure2<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ExpressionPropertyClosure2(ExpressionPropertyBinder2<r> binder, Unit ctx, Identifier id, Folded<Expression, IEnumerable<r>> eacc, Folded<Property, IEnumerable<r>> pacc, Position epos)
      {
        this.Binder = binder;
        this.ctx = ctx;
        this.id = id;
        this.eacc = eacc;
        this.pacc = pacc;
        this.epos = epos;
      }

      public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
      {
        return SeqModule.Append<r>(eacc.ResultValue, pacc.ResultValue);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ExpressionPropertyBinder2<r> Binder;

      public Unit ctx;

      public Identifier id;

      public Folded<Expression, IEnumerable<r>> eacc;

      public Folded<Property, IEnumerable<r>> pacc;

      public Position epos;
    }
    [Serializable]
    internal sealed class DeferredEnumerableThunk<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal DeferredEnumerableThunk(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return initial;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
    }
    [Serializable]
    internal sealed class ReportElementJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ReportDataItemElement, IEnumerable<r>>, Folded<ReportDataItemElement, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportElementJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ReportDataItemElement, IEnumerable<r>> di1acc, Folded<ReportDataItemElement, IEnumerable<r>> di2acc)
      {
        return SeqModule.Append<r>(di1acc.ResultValue, di2acc.ResultValue);
      }

      internal static readonly ReportElementJoiner<r> Instance = new ReportElementJoiner<r>();
    }
    [Serializable]
    internal sealed class ReportElementUnwrapper<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ReportElement, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportElementUnwrapper()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ReportElement, IEnumerable<r>> reacc)
      {
        return reacc.ResultValue;
      }

      internal static readonly ReportElementUnwrapper<r> Instance = new ReportElementUnwrapper<r>();
    }
    [Serializable]
    internal sealed class ReportLayoutUnwrapper<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLayout, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportLayoutUnwrapper()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ReportLayout, IEnumerable<r>> rlacc)
      {
        return rlacc.ResultValue;
      }

      internal static readonly ReportLayoutUnwrapper<r> Instance = new ReportLayoutUnwrapper<r>();
    }
    [Serializable]
    internal sealed class DeferredSourceThunk<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal DeferredSourceThunk(IEnumerable<r> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<r> Invoke(Unit ctx)
      {
        return initial;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<r> initial;
    }
    [Serializable]
    internal sealed class ReportLayoutJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLayout, IEnumerable<r>>, Folded<ReportLayout, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportLayoutJoiner()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ReportLayout, IEnumerable<r>> rl1acc, Folded<ReportLayout, IEnumerable<r>> rl2acc)
      {
        return SeqModule.Append<r>(rl1acc.ResultValue, rl2acc.ResultValue);
      }

      internal static readonly ReportLayoutJoiner<r> Instance = new ReportLayoutJoiner<r>();
    }
    [Serializable]
    internal sealed class PropertyUnwrapper<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal PropertyUnwrapper()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Identifier lid, Folded<Property, IEnumerable<r>> pacc)
      {
        return pacc.ResultValue;
      }

      internal static readonly PropertyUnwrapper<r> Instance = new PropertyUnwrapper<r>();
    }
    [Serializable]
    internal sealed class ReportLabelUnwrapper<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLabel, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
      [DebuggerNonUserCode]
      internal ReportLabelUnwrapper()
      {
      }

      public override IEnumerable<r> Invoke(Unit ctx, Folded<ReportLabel, IEnumerable<r>> rlacc, ImmutableArray<Position> p)
      {
        return rlacc.ResultValue;
      }

      internal static readonly ReportLabelUnwrapper<r> Instance = new ReportLabelUnwrapper<r>();
    }
  }
}
