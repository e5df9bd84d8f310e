/*
 * Supplies the callbacks that a fold over report syntax uses to gather Link sequences, with one
 * small function object for each kind of node: view changes, data items and their elements,
 * columns, layouts, labels and report elements. The Initial objects hand back a starting sequence
 * they store. The Append objects join the accumulated results of two Folded values in order. The
 * Result objects pass a child's Folded Result on unchanged. Every Invoke defined here receives a
 * NodePath ctx and none of them reads it, so the path never changes which links come out. Most
 * callbacks are reached through a static Instance singleton, while the Initial objects and the two
 * AtPositions closures carry per-use state in public fields.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;

namespace IxdaRio;

public static partial class DeclarationSearch
{
  internal sealed partial class MoveViewChange : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Syntax.Positioning,global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Syntax.Identifier,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// One shared MoveViewChange object. Its base type takes a NodePath, a Positioning, a folded
    /// optional Identifier, a folded Identifier list and an Identifier, and yields a Link sequence,
    /// so a single static instance lets every use share the same object.
    /// </summary>
    internal static readonly DeclarationSearch.MoveViewChange Instance = new DeclarationSearch.MoveViewChange();
  }
  /// <summary>
  /// Constant callback for the view change fold. It keeps a starting Link sequence and returns that
  /// same reference on every call, whatever NodePath it is given.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ViewChangesInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Starting sequence that Invoke hands back. The field is public and writable, so an assignment
    /// after construction shows up in every later Invoke. The attribute hides it from the
    /// debugger's variable views.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    /// <summary>
    /// Stores the sequence by reference without enumerating it, so a lazy sequence is only
    /// evaluated when something downstream of the fold enumerates it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ViewChangesInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// Returns the stored reference whatever ctx is. Two calls with different paths therefore give
    /// back the identical object, and enumerating both results walks the same underlying sequence
    /// twice.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Combiner for two view change accumulators. Because it derives from the three-argument
  /// OptimizedClosures.FSharpFunc, a caller that applies all three arguments at once reaches the
  /// Invoke below directly, while curried application goes through the base class adapter and ends
  /// in the same Invoke.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AppendViewChanges : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Holds no state, which lets the single Instance below serve every pair of accumulators.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AppendViewChanges()
    {
    }

    /// <summary>
    /// view1acc and view2acc are Folded values whose Result holds the links already gathered for
    /// each side. Only Result is read, and ctx is ignored.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> view1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> view2acc)
    {
      // Seq.append is lazy and keeps order. If view1acc.Result yields links a and b and
      // view2acc.Result yields c, the result yields a, b, c, and neither side is enumerated until
      // the returned sequence is.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(view1acc.Result, view2acc.Result);
    }

    /// <summary>
    /// Since the class has no fields, this one instance behaves exactly like any freshly built one.
    /// </summary>
    internal static readonly DeclarationSearch.AppendViewChanges Instance = new DeclarationSearch.AppendViewChanges();
  }
  /// <summary>
  /// Result callback for a single view change. It lifts the change's accumulated links to the
  /// caller as they are, with no copy, filter or reordering.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ViewChangeResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ViewChangeResult()
    {
    }

    /// <summary>
    /// Hands back viewacc.Result itself, so the caller sees the same sequence object the fold built
    /// for this view change. The ctx argument plays no part.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> viewacc)
    {
      return viewacc.Result;
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.ViewChangeResult Instance = new DeclarationSearch.ViewChangeResult();
  }
  /// <summary>
  /// Result callback for a group of data items. It takes the group's accumulator and a position
  /// array, and hands back only the accumulator's links.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportDataItemsResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportDataItemsResult()
    {
    }

    /// <summary>
    /// The position array p is part of the signature but never read. An empty array and a full one
    /// give the same output, and so does any ctx.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsiacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // Returns the accumulator's Result by reference, so laziness in the underlying sequence is
      // kept.
      return dsiacc.Result;
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.ReportDataItemsResult Instance = new DeclarationSearch.ReportDataItemsResult();
  }
  /// <summary>
  /// Same starting-value leaf as ViewChangesInitial, used for the data item fold.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportDataItemsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Public and writable like the view change version. Whatever sequence is here when Invoke runs
    /// is what every data item group receives.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    /// <summary>
    /// Keeps the reference as given. Nothing is enumerated or copied at construction.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportDataItemsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// Ignores ctx and returns the same stored reference on each call.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Combiner for two data item group accumulators. As with AppendViewChanges, the three-argument
  /// base class routes both full and curried application to the Invoke below.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AppendReportDataItems : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// No fields, so the static Instance can be reused for every pair.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AppendReportDataItems()
    {
    }

    /// <summary>
    /// Only the Result of each Folded argument matters. dsi1acc supplies the leading links.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsi2acc)
    {
      // Lazy, order-keeping join. If dsi1acc yields no links and dsi2acc yields x and y, the
      // result yields x, y; with both empty, the result is an empty sequence.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(dsi1acc.Result, dsi2acc.Result);
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.AppendReportDataItems Instance = new DeclarationSearch.AppendReportDataItems();
  }
  /// <summary>
  /// Result callback for one data item. It takes the path, the item's Identifier, its
  /// ObjectReference, the folded elements and the folded properties. It returns a function rather
  /// than links, so the caller must still apply a position array before any Link sequence exists.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportDataItemResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Syntax.Identifier,global::Vallavan.Syntax.ObjectReference,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportDataItemResult()
    {
    }

    /// <summary>
    /// Because this override returns a function, the five-argument call does no work on the
    /// accumulators. Their Result values are read only when the returned function is invoked.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc)
    {
      // Passes this along with every argument, so each call builds a new function object holding
      // its own copy of these references.
      return new DeclarationSearch.ReportDataItemAtPositions(this, ctx, id, tref, eltacc, pacc);
    }

    /// <summary>
    /// Stateless itself, so one shared instance can build any number of per-item functions.
    /// </summary>
    internal static readonly DeclarationSearch.ReportDataItemResult Instance = new DeclarationSearch.ReportDataItemResult();
  }
  /// <summary>
  /// Closure returned by ReportDataItemResult once its five leading arguments are bound; it waits only for the
  /// position array before producing links.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportDataItemAtPositions : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::IxdaRio.DeclarationSearch.ReportDataItemResult outer;
    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
    public global::Vallavan.Syntax.Identifier id;
    public global::Vallavan.Syntax.ObjectReference tref;
    /// <summary>
    /// Folded elements of the data item. Its Result supplies the first run of links that Invoke
    /// returns.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eltacc;
    /// <summary>
    /// Folded properties of the data item. Its Result follows the element links in the output.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportDataItemAtPositions(global::IxdaRio.DeclarationSearch.ReportDataItemResult outer, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc)
    {
      // Plain field assignments. No argument is checked or enumerated here, and all reading of
      // Result is deferred to Invoke.
      this.outer = outer;
      this.ctx = ctx;
      this.id = id;
      this.tref = tref;
      this.eltacc = eltacc;
      this.pacc = pacc;
    }

    /// <summary>
    /// The incoming position array is not consulted. The output depends only on the two stored
    /// accumulators.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // With element links e1 and e2 and property link q1, the result enumerates e1, e2, q1 for
      // any position array, empty or not. The join is lazy, so nothing is pulled from either side
      // until enumeration.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(eltacc.Result, pacc.Result);
    }
  }
  /// <summary>
  /// Same starting-value leaf as ViewChangesInitial, used for the column fold.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportColumnsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Public and writable. Invoke returns whatever sequence is stored here at the moment of the
    /// call.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    /// <summary>
    /// Keeps the given reference without enumerating it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportColumnsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// Same reference on every call, independent of ctx.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Combiner for two column group accumulators. The parameters keep the names dsi1acc and dsi2acc,
  /// but here they hold ReportColumns folds.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AppendReportColumns : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// No fields, so the shared Instance serves every pair.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AppendReportColumns()
    {
    }

    /// <summary>
    /// Only Result is read from each side, and ctx is ignored.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsi2acc)
    {
      // Columns from dsi1acc come before those from dsi2acc. For example, two links followed by
      // three give one lazy sequence of five in that order.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(dsi1acc.Result, dsi2acc.Result);
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.AppendReportColumns Instance = new DeclarationSearch.AppendReportColumns();
  }
  /// <summary>
  /// Result callback for one column. It takes the path, the column's Identifier, a folded
  /// Expression, folded properties and a Position epos, and returns a function that still needs a
  /// position array before it yields links.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportColumnResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Syntax.Identifier,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Syntax.Position,global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportColumnResult()
    {
    }

    /// <summary>
    /// Like ReportDataItemResult, this call only captures its arguments. The expression and
    /// property Results are read later, when the returned function runs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc, global::Vallavan.Syntax.Position epos)
    {
      // Each call allocates a fresh ReportColumnAtPositions holding this and all five arguments.
      return new DeclarationSearch.ReportColumnAtPositions(this, ctx, id, eacc, pacc, epos);
    }

    /// <summary>
    /// Stateless itself, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.ReportColumnResult Instance = new DeclarationSearch.ReportColumnResult();
  }
  /// <summary>
  /// Closure returned by ReportColumnResult; like ReportDataItemAtPositions it holds the bound arguments and ignores the position array
  /// it finally receives.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportColumnAtPositions : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::IxdaRio.DeclarationSearch.ReportColumnResult outer;
    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
    public global::Vallavan.Syntax.Identifier id;
    /// <summary>
    /// Folded expression of the column. Its Result provides the leading links.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eacc;
    /// <summary>
    /// Folded properties of the column. Its Result is appended after the expression links.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc;
    public global::Vallavan.Syntax.Position epos;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportColumnAtPositions(global::IxdaRio.DeclarationSearch.ReportColumnResult outer, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc, global::Vallavan.Syntax.Position epos)
    {
      // Straight field copies. No validation or enumeration happens at construction.
      this.outer = outer;
      this.ctx = ctx;
      this.id = id;
      this.eacc = eacc;
      this.pacc = pacc;
      this.epos = epos;
    }

    /// <summary>
    /// Neither p nor the stored Position changes the output. Only the two accumulators decide it.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // Expression links first, then property links. With expression links r1 and property links
      // q1 and q2, the sequence is r1, q1, q2, built lazily.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(eacc.Result, pacc.Result);
    }
  }
  /// <summary>
  /// Same starting-value leaf as ViewChangesInitial, used for the data item element fold.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportDataItemElementsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Public and writable. The data item element fold receives whatever sequence is here when
    /// Invoke runs.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    /// <summary>
    /// Keeps the given reference and does not enumerate it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportDataItemElementsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// Returns the stored reference for any ctx.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Combiner for two data item element accumulators. Their accumulator type matches the eltacc
  /// that ReportDataItemResult receives.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AppendReportDataItemElements : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// No fields, so one Instance serves every pair.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AppendReportDataItemElements()
    {
    }

    /// <summary>
    /// Reads only the Result of di1acc and di2acc.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> di1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> di2acc)
    {
      // Order is kept: links from di1acc precede those from di2acc, and the join stays lazy.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(di1acc.Result, di2acc.Result);
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.AppendReportDataItemElements Instance = new DeclarationSearch.AppendReportDataItemElements();
  }
  /// <summary>
  /// Result callback that lifts a report element's accumulated links upward unchanged.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportElementResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportElementResult()
    {
    }

    /// <summary>
    /// Returns reacc.Result by reference. ctx has no effect.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> reacc)
    {
      return reacc.Result;
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.ReportElementResult Instance = new DeclarationSearch.ReportElementResult();
  }
  /// <summary>
  /// Result callback that passes a report layout's accumulated links on as they are.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportLayoutResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportLayoutResult()
    {
    }

    /// <summary>
    /// Only rlacc.Result is used, and it is returned without copying.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> rlacc)
    {
      return rlacc.Result;
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.ReportLayoutResult Instance = new DeclarationSearch.ReportLayoutResult();
  }
  /// <summary>
  /// Same starting-value leaf as ViewChangesInitial, used for the layout fold.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportLayoutsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Public and writable. Each layout fold that calls Invoke receives the current value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    /// <summary>
    /// Stores the reference without enumerating it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportLayoutsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// Returns the same stored reference whatever NodePath arrives.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Combiner for two report layout accumulators. It keeps their order in one lazy sequence.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AppendReportLayouts : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// No fields, so the shared Instance covers every pair.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AppendReportLayouts()
    {
    }

    /// <summary>
    /// rl1acc supplies the leading links and rl2acc the trailing ones, and ctx is ignored.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> rl1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> rl2acc)
    {
      // For example, one link from rl1acc and two from rl2acc give a three-link sequence in that
      // order, pulled only when enumerated.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(rl1acc.Result, rl2acc.Result);
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.AppendReportLayouts Instance = new DeclarationSearch.AppendReportLayouts();
  }
  /// <summary>
  /// Result callback for one report label. It receives the label's Identifier lid and its folded
  /// properties.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportLabelResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Syntax.Identifier,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportLabelResult()
    {
    }

    /// <summary>
    /// lid is not read. The label contributes only the links already gathered from its properties.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier lid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc)
    {
      // Returns the property accumulator's Result as is, so a label with no property links yields
      // whatever empty sequence that fold produced.
      return pacc.Result;
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.ReportLabelResult Instance = new DeclarationSearch.ReportLabelResult();
  }
  /// <summary>
  /// Result callback for a group of labels. It takes the group's accumulator and a position array.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportLabelsResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportLabelsResult()
    {
    }

    /// <summary>
    /// As in ReportDataItemsResult, the position array and ctx are ignored, so any array gives the
    /// same links.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> rlacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // Hands back the accumulated label links by reference, with no copy or reordering.
      return rlacc.Result;
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal static readonly DeclarationSearch.ReportLabelsResult Instance = new DeclarationSearch.ReportLabelsResult();
  }
}
