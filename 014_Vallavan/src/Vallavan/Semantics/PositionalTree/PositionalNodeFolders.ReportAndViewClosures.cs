using Vallavan.Semantics.PositionalTree;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics.PositionalTree
{
  internal static partial class PositionalNodeFolders
  {
    [global::System.Serializable]
    internal sealed class vl : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vl()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> idacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(idacc.Result, pacc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vl daz;

      static vl()
      {
        daz = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vl();
      }
    }

    [global::System.Serializable]
    internal sealed class vm : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vm()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Positioning p, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> idOptacc, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> viewacc, global::Vallavan.Syntax.Identifier keywordId)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(idOptacc.Result, viewacc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vm dba;

      static vm()
      {
        dba = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vm();
      }
    }

    [global::System.Serializable]
    internal sealed partial class wi : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal wi(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        this.initial = initial;
      }
    }

    [global::System.Serializable]
    internal sealed class vn : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vn(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        return initial;
      }
    }

    [global::System.Serializable]
    internal sealed class vo : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vo()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> view1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> view2acc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(view1acc.Result, view2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vo dbb;

      static vo()
      {
        dbb = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vo();
      }
    }

    [global::System.Serializable]
    internal sealed class vp : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vp()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> viewacc)
      {
        return viewacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vp dbc;

      static vp()
      {
        dbc = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vp();
      }
    }

    [global::System.Serializable]
    internal sealed class vq : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vq()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsiacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return dsiacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vq dbd;

      static vq()
      {
        dbd = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vq();
      }
    }

    [global::System.Serializable]
    internal sealed class vr : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vr(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        return initial;
      }
    }

    [global::System.Serializable]
    internal sealed class vt : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vt()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsi2acc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(dsi1acc.Result, dsi2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vt dbe;

      static vt()
      {
        dbe = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vt();
      }
    }

    [global::System.Serializable]
    internal sealed class vu : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vu()
      {
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc)
      {
        var closure = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vv(this, ctx, id, tref, eltacc, pacc);
        return closure;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vu dbf;

      static vu()
      {
        dbf = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vu();
      }
    }

    [global::System.Serializable]
    internal sealed class vv : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vu parent;

      public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

      public global::Vallavan.Syntax.Identifier id;

      public global::Vallavan.Syntax.ObjectReference tref;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vv(global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vu parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc)
      {
        this.parent = parent;
        this.ctx = ctx;
        this.id = id;
        this.tref = tref;
        this.eltacc = eltacc;
        this.pacc = pacc;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(eltacc.Result, pacc.Result);
      }
    }

    [global::System.Serializable]
    internal sealed class vw : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vw(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        return initial;
      }
    }

    [global::System.Serializable]
    internal sealed class vx : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vx()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsi2acc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(dsi1acc.Result, dsi2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vx dbh;

      static vx()
      {
        dbh = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vx();
      }
    }

    [global::System.Serializable]
    internal sealed class vy : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Position, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vy()
      {
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Vallavan.Syntax.Position epos)
      {
        var closure = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vz(this, ctx, id, eacc, pacc, epos);
        return closure;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vy dbi;

      static vy()
      {
        dbi = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vy();
      }
    }

    [global::System.Serializable]
    internal sealed class vz : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vy parent;

      public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

      public global::Vallavan.Syntax.Identifier id;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;

      public global::Vallavan.Syntax.Position epos;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal vz(global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.vy parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Vallavan.Syntax.Position epos)
      {
        this.parent = parent;
        this.ctx = ctx;
        this.id = id;
        this.eacc = eacc;
        this.pacc = pacc;
        this.epos = epos;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(eacc.Result, pacc.Result);
      }
    }

    [global::System.Serializable]
    internal sealed class wa : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal wa(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        return initial;
      }
    }

    [global::System.Serializable]
    internal sealed class wb : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal wb()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> di1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> di2acc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(di1acc.Result, di2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wb dbk;

      static wb()
      {
        dbk = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wb();
      }
    }

    [global::System.Serializable]
    internal sealed class wc : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal wc()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> reacc)
      {
        return reacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wc dbl;

      static wc()
      {
        dbl = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wc();
      }
    }

    [global::System.Serializable]
    internal sealed class wd : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal wd()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rlacc)
      {
        return rlacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wd dbm;

      static wd()
      {
        dbm = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wd();
      }
    }

    [global::System.Serializable]
    internal sealed class we : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal we(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        return initial;
      }
    }

    [global::System.Serializable]
    internal sealed class wf : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal wf()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rl1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rl2acc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(rl1acc.Result, rl2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wf dbn;

      static wf()
      {
        dbn = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wf();
      }
    }

    [global::System.Serializable]
    internal sealed class wg : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal wg()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier lid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc)
      {
        return pacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wg dbo;

      static wg()
      {
        dbo = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wg();
      }
    }

    [global::System.Serializable]
    internal sealed class wh : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal wh()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rlacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return rlacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wh dbp;

      static wh()
      {
        dbp = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.wh();
      }
    }
  }
}
