using Vallavan.Semantics.PositionalTree;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics.PositionalTree
{
  internal static partial class PositionalNodeFolders
  {
    /// <summary>
    /// Stateless three-argument folder that concatenates the identifier and property node
    /// sequences. One shared instance is enough.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendIdentifierAndPropertyResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      /// <summary>
      /// Excluded from stepping as user code, so the debugger skips this constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AppendIdentifierAndPropertyResults()
      {
      }

      /// <summary>
      /// ctx is accepted so the signature matches the folder's shape, but it does not influence the
      /// appended result.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> idacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc)
      {
        // Identifier nodes come first, then property nodes, so swapping the arguments would
        // reorder every consumer's output. Seq.append is lazy: both sources are walked only when
        // the result is enumerated, and again on each further enumeration. It rejects a null
        // source, so each Result must be a sequence, possibly empty, never null.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(idacc.Result, pacc.Result);
      }

      /// <summary>
      /// Shared instance. Since the class carries no fields, one object serves every call.
      /// </summary>
      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendIdentifierAndPropertyResults daz;

      /// <summary>
      /// The type initializer runs once per type before first use, so the shared instance exists
      /// before any caller reads it.
      /// </summary>
      static AppendIdentifierAndPropertyResults()
      {
        daz = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendIdentifierAndPropertyResults();
      }
    }

    /// <summary>
    /// Stateless folder for a view with an optional name. It combines the name's nodes with the
    /// view's nodes.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendViewNameAndViewResults : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Positioning, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AppendViewNameAndViewResults()
      {
      }

      /// <summary>
      /// Five arguments arrive in a single call. Only the two folded results take part in the
      /// output.
      /// </summary>
      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Positioning p, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> idOptacc, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> viewacc, global::Vallavan.Syntax.Identifier keywordId)
      {
        // The optional name's nodes come before the view's nodes. When the option is None,
        // idOptacc.Result is expected to be an empty sequence, so only the view's nodes appear.
        // The positioning p and keywordId do not affect the result.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(idOptacc.Result, viewacc.Result);
      }

      /// <summary>
      /// Single shared instance; the class has no per-call state.
      /// </summary>
      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendViewNameAndViewResults dba;

      static AppendViewNameAndViewResults()
      {
        dba = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.AppendViewNameAndViewResults();
      }
    }

    [global::System.Serializable]
    internal sealed partial class ReportLabelsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      /// <summary>
      /// Hidden in debugger views, though it stays public for direct reads.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      /// <summary>
      /// Marked as non-user code, so debugger stepping passes over it.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportLabelsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        // Stores the seed sequence as given, with no copy. Later changes to a mutable source would
        // show through.
        this.initial = initial;
      }
    }

    /// <summary>
    /// Closure that ignores its context and yields a fixed seed sequence for folding view changes.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewChangesInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ViewChangesInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        // Holds the seed by reference; it is handed back as is by Invoke.
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        // Returns the same captured sequence on every call, regardless of ctx. Every fold that
        // starts here therefore shares one instance, and it is not copied.
        return initial;
      }
    }

    /// <summary>
    /// Binary combiner for view-change results. It has no state, so the static instance is reused.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewChangesAppend : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ViewChangesAppend()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> view1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> view2acc)
      {
        // First view change's nodes, then the second's. With [a] and [b, c], the result is [a, b,
        // c]; two empty inputs give an empty sequence.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(view1acc.Result, view2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ViewChangesAppend dbb;

      static ViewChangesAppend()
      {
        dbb = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ViewChangesAppend();
      }
    }

    /// <summary>
    /// Unwraps a single folded view change into its node sequence.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ViewChangeResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ViewChangeResult()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> viewacc)
      {
        // Forwards the single view change's nodes without copying or reordering them.
        return viewacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ViewChangeResult dbc;

      static ViewChangeResult()
      {
        dbc = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ViewChangeResult();
      }
    }

    /// <summary>
    /// Unwraps a data set's folded items. The trailing positions argument is accepted but plays no
    /// part.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataSetResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DataSetResult()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsiacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        // Passes through the folded data items' nodes unchanged. The positions array p does not
        // contribute.
        return dsiacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.DataSetResult dbd;

      static DataSetResult()
      {
        dbd = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.DataSetResult();
      }
    }

    /// <summary>
    /// Seed closure for folding data items.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataItemsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DataItemsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        // The seed is held by reference, not copied.
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        // Returns the captured sequence itself. Each enumeration of the fold result enumerates it
        // again, so it must support being walked more than once.
        return initial;
      }
    }

    /// <summary>
    /// Binary combiner for data item results, shared through a static instance.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataItemsAppend : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DataItemsAppend()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsi2acc)
      {
        // Concatenates in left-to-right order, preserving the source order of data items. Repeated
        // use in a fold builds nested lazy appends that are resolved only on enumeration.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(dsi1acc.Result, dsi2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.DataItemsAppend dbe;

      static DataItemsAppend()
      {
        dbe = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.DataItemsAppend();
      }
    }

    /// <summary>
    /// Curried folder for a report data item. All five arguments are taken in one call, and the
    /// last stage waits for positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItemBinder()
      {
      }

      /// <summary>
      /// Takes all five arguments in one call through the optimized closure base, so no chain of
      /// single-argument closures is built. It returns the second stage of the curried function
      /// rather than a node sequence.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc)
      {
        // The five arguments are captured in a continuation instead of being combined here, so the
        // caller gets back a function that still waits for the positions array. Nothing is
        // appended or enumerated until that function is invoked and its result is walked.
        var closure = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportDataItemContinuation(this, ctx, id, tref, eltacc, pacc);
        return closure;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportDataItemBinder dbf;

      static ReportDataItemBinder()
      {
        dbf = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportDataItemBinder();
      }
    }

    /// <summary>
    /// Second stage of ReportDataItemBinder. It holds the values captured there and yields the data
    /// item's nodes once a positions array is supplied.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      /// <summary>
      /// Hidden from debugger views. Invoke reads nothing from the binder, which is a shared
      /// instance with no state.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportDataItemBinder parent;

      public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

      public global::Vallavan.Syntax.Identifier id;

      public global::Vallavan.Syntax.ObjectReference tref;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItemContinuation(global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportDataItemBinder parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc)
      {
        // Each field is assigned once here and only read afterwards. Because the class is
        // Serializable, every captured value must itself be serializable for a continuation
        // instance to be serialized.
        this.parent = parent;
        this.ctx = ctx;
        this.id = id;
        this.tref = tref;
        this.eltacc = eltacc;
        this.pacc = pacc;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        // Element nodes always come before property nodes. With eltacc.Result = [e1, e2] and
        // pacc.Result = [p1], the sequence is [e1, e2, p1]. The positions array p, and the
        // captured ctx, id and tref, do not change the result.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(eltacc.Result, pacc.Result);
      }
    }

    /// <summary>
    /// Seed closure for folding report columns.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ColumnsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ColumnsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        // Stored once; every invocation returns this same reference.
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        // Seed for the column fold, returned unchanged for every context.
        return initial;
      }
    }

    /// <summary>
    /// Binary combiner for column results.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ColumnsAppend : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ColumnsAppend()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> dsi2acc)
      {
        // Left columns before right columns, so the node order follows the order of the columns in
        // the source.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(dsi1acc.Result, dsi2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ColumnsAppend dbh;

      static ColumnsAppend()
      {
        dbh = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ColumnsAppend();
      }
    }

    /// <summary>
    /// Curried folder for a report column, mirroring ReportDataItemBinder but with an expression
    /// and its position.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportColumnBinder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Position, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportColumnBinder()
      {
      }

      /// <summary>
      /// Receives all five arguments at once through the optimized closure base and returns a
      /// function of positions, not a node sequence.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Vallavan.Syntax.Position epos)
      {
        // Same pattern as the data item binder. The five arguments, including the expression
        // position epos, are stored in a continuation that waits for the positions array before
        // producing nodes.
        var closure = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportColumnContinuation(this, ctx, id, eacc, pacc, epos);
        return closure;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportColumnBinder dbi;

      static ReportColumnBinder()
      {
        dbi = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportColumnBinder();
      }
    }

    /// <summary>
    /// Second stage of ReportColumnBinder. It keeps the captured arguments until a positions array
    /// is passed in.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportColumnContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportColumnBinder parent;

      public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

      public global::Vallavan.Syntax.Identifier id;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc;

      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc;

      public global::Vallavan.Syntax.Position epos;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportColumnContinuation(global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportColumnBinder parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc, global::Vallavan.Syntax.Position epos)
      {
        // Fields are set once and then only read. Since the class is Serializable, each captured
        // value has to be serializable along with it.
        this.parent = parent;
        this.ctx = ctx;
        this.id = id;
        this.eacc = eacc;
        this.pacc = pacc;
        this.epos = epos;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        // Expression nodes precede property nodes. With eacc.Result = [x] and pacc.Result = [q1,
        // q2], the sequence is [x, q1, q2]. Neither p nor epos changes it.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(eacc.Result, pacc.Result);
      }
    }

    /// <summary>
    /// Seed closure for folding data item elements.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataItemElementsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DataItemElementsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        // Captured seed, returned unchanged by Invoke.
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        // Seed for the element fold. The same instance comes back on every call.
        return initial;
      }
    }

    /// <summary>
    /// Binary combiner for data item element results.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataItemElementsAppend : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DataItemElementsAppend()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> di1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> di2acc)
      {
        // Keeps element order: di1acc's nodes first, then di2acc's.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(di1acc.Result, di2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.DataItemElementsAppend dbk;

      static DataItemElementsAppend()
      {
        dbk = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.DataItemElementsAppend();
      }
    }

    [global::System.Serializable]
    internal sealed class ReportElementResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportElementResult()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> reacc)
      {
        // Forwards the element's folded nodes unchanged.
        return reacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportElementResult dbl;

      static ReportElementResult()
      {
        dbl = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportElementResult();
      }
    }

    [global::System.Serializable]
    internal sealed class RenderingResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RenderingResult()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rlacc)
      {
        // Forwards the layout's folded nodes unchanged.
        return rlacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.RenderingResult dbm;

      static RenderingResult()
      {
        dbm = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.RenderingResult();
      }
    }

    [global::System.Serializable]
    internal sealed class ReportLayoutsInitial : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportLayoutsInitial(global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> initial)
      {
        // Seed held by reference for the lifetime of this closure.
        this.initial = initial;
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
      {
        // Seed for the layout fold, independent of ctx.
        return initial;
      }
    }

    [global::System.Serializable]
    internal sealed class ReportLayoutsAppend : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportLayoutsAppend()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rl1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rl2acc)
      {
        // First layout's nodes, then the second's. As with every append here, both Results must be
        // non-null.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.PositionalNode>(rl1acc.Result, rl2acc.Result);
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportLayoutsAppend dbn;

      static ReportLayoutsAppend()
      {
        dbn = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportLayoutsAppend();
      }
    }

    [global::System.Serializable]
    internal sealed class ReportLayoutResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportLayoutResult()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier lid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pacc)
      {
        // Only the property nodes are returned. The layout identifier lid adds no node of its own
        // here.
        return pacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportLayoutResult dbo;

      static ReportLayoutResult()
      {
        dbo = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportLayoutResult();
      }
    }

    /// <summary>
    /// Unwraps a folded label. The positions array is taken but not used in the output.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportLabelResult : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportLabelResult()
      {
      }

      public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rlacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        // The label's folded nodes are returned as they are, whatever positions are passed.
        return rlacc.Result;
      }

      internal static readonly global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportLabelResult dbp;

      static ReportLabelResult()
      {
        dbp = new global::Vallavan.Semantics.PositionalTree.PositionalNodeFolders.ReportLabelResult();
      }
    }
  }
}
