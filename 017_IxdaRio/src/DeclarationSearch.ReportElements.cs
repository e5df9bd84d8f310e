using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;

namespace IxdaRio;

public static partial class DeclarationSearch
{
  internal sealed partial class bfy : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Syntax.Positioning,global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Syntax.Identifier,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Shared stateless instance: the class holds no fields, so one copy serves every fold that
    /// needs this combiner.
    /// </summary>
    internal static readonly DeclarationSearch.bfy gnh = new DeclarationSearch.bfy();
  }
  /// <summary>
  /// Leaf handler that ignores the node path and hands back the starting links unchanged; an empty
  /// or missing part of the tree thus contributes exactly the initial sequence.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bfz : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bfz(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    /// <summary>
    /// The context argument is unused; the result depends only on the value captured at
    /// construction.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      // Returns the same sequence object on every call, so repeated leaves share it rather than
      // copying it.
      return initial;
    }
  }
  /// <summary>
  /// Joins the links of two view changes in tree order, first then second.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bga : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bga()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> view1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> view2acc)
    {
      // Append is lazy: neither accumulator is enumerated here, so a fault inside either one
      // surfaces only when the merged sequence is read.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(view1acc.Result, view2acc.Result);
    }

    internal static readonly DeclarationSearch.bga gni = new DeclarationSearch.bga();
  }
  /// <summary>
  /// Passes a single view change's links straight through, adding nothing for the wrapping node.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgb : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgb()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> viewacc)
    {
      return viewacc.Result;
    }

    internal static readonly DeclarationSearch.bgb gnj = new DeclarationSearch.bgb();
  }
  /// <summary>
  /// Data item list node: the position array is ignored and only the inner links are returned.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgc()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsiacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return dsiacc.Result;
    }

    internal static readonly DeclarationSearch.bgc gnk = new DeclarationSearch.bgc();
  }
  /// <summary>
  /// Same starting-value leaf as bfz, used for the data item fold.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgd : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgd(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Joins the links of two data item groups; order follows the tree, earlier group first.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bge : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bge()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsi2acc)
    {
      // With long lists this builds a chain of nested appends, so enumeration cost grows with the
      // depth of the chain rather than being flattened here.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(dsi1acc.Result, dsi2acc.Result);
    }

    internal static readonly DeclarationSearch.bge gnl = new DeclarationSearch.bge();
  }
  [global::System.Serializable]
  internal sealed class bgf : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Syntax.Identifier,global::Vallavan.Syntax.ObjectReference,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgf()
    {
    }

    /// <summary>
    /// Combines one data item: identifier, object reference and context are captured but never read
    /// by the resulting closure, so they add no links of their own.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc)
    {
      // Splitting the call here means the position array is applied in a second step; the captured
      // accumulators are read only when that step runs.
      return new DeclarationSearch.bgg(this, ctx, id, tref, eltacc, pacc);
    }

    internal static readonly DeclarationSearch.bgf gnm = new DeclarationSearch.bgf();
  }
  /// <summary>
  /// Closure returned by bgf once its five leading arguments are bound; it waits only for the
  /// position array before producing links.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgg : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::IxdaRio.DeclarationSearch.bgf outer;
    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
    public global::Vallavan.Syntax.Identifier id;
    public global::Vallavan.Syntax.ObjectReference tref;
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eltacc;
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgg(global::IxdaRio.DeclarationSearch.bgf outer, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc)
    {
      this.outer = outer;
      this.ctx = ctx;
      this.id = id;
      this.tref = tref;
      this.eltacc = eltacc;
      this.pacc = pacc;
    }

    /// <summary>
    /// Links from the data item elements come first and those from its properties follow, because
    /// Append keeps the order of its two inputs.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // The position array p is ignored, so two calls with different positions give the same
      // sequence; only the element and property links matter here.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(eltacc.Result, pacc.Result);
    }
  }
  /// <summary>
  /// Same starting-value leaf as bfz, used for the column fold.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgh : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgh(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Joins the links of two column groups, first group's links first.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgi : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgi()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> dsi2acc)
    {
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(dsi1acc.Result, dsi2acc.Result);
    }

    internal static readonly DeclarationSearch.bgi gno = new DeclarationSearch.bgi();
  }
  [global::System.Serializable]
  internal sealed class bgj : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Syntax.Identifier,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Syntax.Position,global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgj()
    {
    }

    /// <summary>
    /// Combines one report column: only the expression and property accumulators feed the result,
    /// and the column identifier is dropped.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc, global::Vallavan.Syntax.Position epos)
    {
      // Returns a one-argument closure so the fold can apply the position array separately.
      return new DeclarationSearch.bgk(this, ctx, id, eacc, pacc, epos);
    }

    internal static readonly DeclarationSearch.bgj gnp = new DeclarationSearch.bgj();
  }
  /// <summary>
  /// Closure returned by bgj; like bgg it holds the bound arguments and ignores the position array
  /// it finally receives.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgk : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::IxdaRio.DeclarationSearch.bgj outer;
    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
    public global::Vallavan.Syntax.Identifier id;
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eacc;
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc;
    public global::Vallavan.Syntax.Position epos;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgk(global::IxdaRio.DeclarationSearch.bgj outer, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc, global::Vallavan.Syntax.Position epos)
    {
      this.outer = outer;
      this.ctx = ctx;
      this.id = id;
      this.eacc = eacc;
      this.pacc = pacc;
      this.epos = epos;
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // Expression links come before property links; id and epos are kept in fields but do not
      // contribute, so a column's own name and position yield no link.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(eacc.Result, pacc.Result);
    }
  }
  /// <summary>
  /// Same starting-value leaf as bfz, used for the data item element fold.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgl : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgl(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Joins two data item element accumulators, keeping their order.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgm : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgm()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> di1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> di2acc)
    {
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(di1acc.Result, di2acc.Result);
    }

    internal static readonly DeclarationSearch.bgm gnr = new DeclarationSearch.bgm();
  }
  /// <summary>
  /// A report element wrapper adds no links of its own and passes the inner result through.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgn : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgn()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> reacc)
    {
      return reacc.Result;
    }

    internal static readonly DeclarationSearch.bgn gns = new DeclarationSearch.bgn();
  }
  /// <summary>
  /// A report layout wrapper passes the inner layout links through unchanged.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgo : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgo()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> rlacc)
    {
      return rlacc.Result;
    }

    internal static readonly DeclarationSearch.bgo gnt = new DeclarationSearch.bgo();
  }
  /// <summary>
  /// Same starting-value leaf as bfz, used for the layout fold.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgp : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgp(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> initial)
    {
      this.initial = initial;
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Joins the links of two layout parts, first part's links first.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgq : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgq()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> rl1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> rl2acc)
    {
      return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(rl1acc.Result, rl2acc.Result);
    }

    internal static readonly DeclarationSearch.bgq gnu = new DeclarationSearch.bgq();
  }
  /// <summary>
  /// Label combiner: the label identifier lid is dropped, so only the label's property links are
  /// returned.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgr : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Syntax.Identifier,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgr()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier lid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc)
    {
      return pacc.Result;
    }

    internal static readonly DeclarationSearch.bgr gnv = new DeclarationSearch.bgr();
  }
  /// <summary>
  /// Label list node: the position array is ignored and only the label links pass through.
  /// </summary>
  [global::System.Serializable]
  internal sealed class bgs : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>,global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bgs()
    {
    }

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel,global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> rlacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return rlacc.Result;
    }

    internal static readonly DeclarationSearch.bgs gnw = new DeclarationSearch.bgs();
  }
}
