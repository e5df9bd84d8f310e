/*
 * Supplies the per-node combine functions for a syntax-tree fold that collects PositionalNode
 * values. Each one takes the already-folded results of a node's children and joins them into one
 * sequence, left to right, with SeqModule.Append. Each ignores the NodePath context, the
 * identifiers and the position arrays. Stateless combiners share one static Instance. PageNodes is
 * split in two: its first call captures the child results in a PageNodesTail, and the later
 * identifier-and-positions call builds the sequence.
 */
namespace Vallavan.Semantics
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.Immutable;
  using System.Linq;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using Serilog;
  using Serilog.Events;
  using Vallavan.Syntax;
  using static Vallavan.Semantics.SemanticAnalysis;

  internal static partial class NodeFolders
  {
    internal sealed class AreaWithActionsNodes : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folder.Folded<Property, IEnumerable<PositionalNode>>, Folder.Folded<PageAction, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal AreaWithActionsNodes()
      {
      }

      /// <summary>
      /// The output holds the property nodes first, then the page-action nodes; the identifier is
      /// not used. SeqModule.Append is lazy, so neither input is copied or enumerated until the
      /// result is enumerated.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, Folder.Folded<PageAction, IEnumerable<PositionalNode>> paacc) =>
        SeqModule.Append(pacc.Result, paacc.Result);

      /// <summary>
      /// The type has no fields, so one shared instance can serve every fold without any state
      /// leaking between calls.
      /// </summary>
      internal static readonly AreaWithActionsNodes Instance = new AreaWithActionsNodes();
    }

    internal sealed class AreaReferenceNodes : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folder.Folded<Identifier, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal AreaReferenceNodes()
      {
      }

      /// <summary>
      /// The referenced-identifier nodes come before the property nodes, so consumers see them in
      /// source-declaration order rather than grouped by kind.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Identifier, IEnumerable<PositionalNode>> ridacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc) =>
        SeqModule.Append(ridacc.Result, pacc.Result);

      internal static readonly AreaReferenceNodes Instance = new AreaReferenceNodes();
    }

    internal sealed class PropertiesNodes : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal PropertiesNodes()
      {
      }

      /// <summary>
      /// Passes the property fold's sequence through unchanged; an area that has only properties
      /// adds nothing of its own.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc) =>
        pacc.Result;

      internal static readonly PropertiesNodes Instance = new PropertiesNodes();
    }

    internal sealed class PropertiesNodes2 : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal PropertiesNodes2()
      {
      }

      /// <summary>
      /// Same body as PropertiesNodes; a distinct type keeps this fold slot separate while
      /// producing an identical result.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc) =>
        pacc.Result;

      internal static readonly PropertiesNodes2 Instance = new PropertiesNodes2();
    }

    internal sealed class PropertiesNodes3 : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal PropertiesNodes3()
      {
      }

      /// <summary>
      /// Same pass-through as PropertiesNodes, filling a third property-only fold slot.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Identifier aid, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc) =>
        pacc.Result;

      internal static readonly PropertiesNodes3 Instance = new PropertiesNodes3();
    }

    internal sealed class ConcreteActionNodes : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ConcretePageAction, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
    {
      internal ConcreteActionNodes()
      {
      }

      /// <summary>
      /// Only the folded concrete action's nodes are returned; the position array p is dropped, so
      /// this step adds no node for the action itself.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Folder.Folded<ConcretePageAction, IEnumerable<PositionalNode>> cpaacc, ImmutableArray<Position> p) =>
        cpaacc.Result;

      internal static readonly ConcreteActionNodes Instance = new ConcreteActionNodes();
    }

    /// <summary>
    /// Unlike the other combiners this holds state, so it is built per use rather than shared
    /// through a static instance.
    /// </summary>
    internal sealed class ConstantNodes : FSharpFunc<NodePath, IEnumerable<PositionalNode>>
    {
      /// <summary>
      /// Returned by reference on every call; if the caller later mutates a collection behind this
      /// sequence, every result changes with it.
      /// </summary>
      public IEnumerable<PositionalNode> initial;

      internal ConstantNodes(IEnumerable<PositionalNode> initial)
      {
        this.initial = initial;
      }

      /// <summary>
      /// Leaf case: the same initial sequence comes back for every path. Example: new
      /// ConstantNodes(empty) makes a leaf contribute zero nodes.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx) =>
        initial;
    }

    internal sealed class ActionAreasNodes : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<PageActionArea, IEnumerable<PositionalNode>>, Folder.Folded<PageActionArea, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal ActionAreasNodes()
      {
      }

      /// <summary>
      /// Joins the results of two action areas, the first before the second, as in a cons-style
      /// fold over a list of areas.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Folder.Folded<PageActionArea, IEnumerable<PositionalNode>> paa1cc, Folder.Folded<PageActionArea, IEnumerable<PositionalNode>> paa2cc) =>
        SeqModule.Append(paa1cc.Result, paa2cc.Result);

      internal static readonly ActionAreasNodes Instance = new ActionAreasNodes();
    }

    internal sealed class ActionAreaNodes : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folder.Folded<PageAction, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal ActionAreaNodes()
      {
      }

      /// <summary>
      /// Here the page-action nodes precede the property nodes, the reverse of
      /// AreaWithActionsNodes, matching the argument order this combiner receives.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Identifier aaid, Folder.Folded<PageAction, IEnumerable<PositionalNode>> paacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc) =>
        SeqModule.Append(paacc.Result, pacc.Result);

      internal static readonly ActionAreaNodes Instance = new ActionAreaNodes();
    }

    internal sealed class PageViewNodes : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folder.Folded<Property, IEnumerable<PositionalNode>>, FSharpOption<Folder.Folded<PageExtensionLayout, IEnumerable<PositionalNode>>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
    {
      internal PageViewNodes()
      {
      }

      /// <summary>
      /// laccOpt is an F# option, and in compiled form None is null. The null test therefore means
      /// "no layout given".
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Identifier vid, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, FSharpOption<Folder.Folded<PageExtensionLayout, IEnumerable<PositionalNode>>> laccOpt, ImmutableArray<Position> p)
      {
        var nodes = pacc.Result;
        // With Some layout, the layout nodes follow the property nodes. With None, only the
        // property nodes are returned, and p and vid are not used.
        if (laccOpt is not null)
          return SeqModule.Append(nodes, laccOpt.Value.Result);
        return nodes;
      }

      internal static readonly PageViewNodes Instance = new PageViewNodes();
    }

    internal sealed class PageViewsNodes : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, IEnumerable<PositionalNode>>, Folder.Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal PageViewsNodes()
      {
      }

      /// <summary>
      /// Head-then-tail join over the list of page views. An empty tail's fold result adds nothing,
      /// so a single view yields just its own nodes.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Folder.Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, IEnumerable<PositionalNode>> pv1acc, Folder.Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> pv2acc) =>
        SeqModule.Append(pv1acc.Result, pv2acc.Result);

      internal static readonly PageViewsNodes Instance = new PageViewsNodes();
    }

    internal sealed class ActionAreaItemNodes : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<PageActionArea, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
    {
      internal ActionAreaItemNodes()
      {
      }

      /// <summary>
      /// Unwraps an action-area item to its folded area nodes; positions are ignored.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Folder.Folded<PageActionArea, IEnumerable<PositionalNode>> paaacc, ImmutableArray<Position> p) =>
        paaacc.Result;

      internal static readonly ActionAreaItemNodes Instance = new ActionAreaItemNodes();
    }

    internal sealed class ControlAreaNodes : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<PageControlArea, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
    {
      internal ControlAreaNodes()
      {
      }

      /// <summary>
      /// Unwraps a control-area item to its folded area nodes, ignoring positions just as
      /// ActionAreaItemNodes does.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Folder.Folded<PageControlArea, IEnumerable<PositionalNode>> pcaacc, ImmutableArray<Position> p) =>
        pcaacc.Result;

      internal static readonly ControlAreaNodes Instance = new ControlAreaNodes();
    }

    internal sealed class PageViewListNodes : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
    {
      internal PageViewListNodes()
      {
      }

      /// <summary>
      /// The whole view list's folded nodes pass through unchanged.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(NodePath ctx, Folder.Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> pvlacc) =>
        pvlacc.Result;

      internal static readonly PageViewListNodes Instance = new PageViewListNodes();
    }

    internal sealed class PageNodes : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<Property, IEnumerable<PositionalNode>>, FSharpOption<Folder.Folded<PageLayout, IEnumerable<PositionalNode>>>, FSharpOption<Folder.Folded<PageActions, IEnumerable<PositionalNode>>>, Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>>
    {
      internal PageNodes()
      {
      }

      /// <summary>
      /// Applies only the first five arguments, returning a function that still waits for the
      /// keyword identifier and the positions. No sequence is built until that function is invoked.
      /// </summary>
      public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>> Invoke(NodePath ctx, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, FSharpOption<Folder.Folded<PageLayout, IEnumerable<PositionalNode>>> placc, FSharpOption<Folder.Folded<PageActions, IEnumerable<PositionalNode>>> paacc, Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>> cacc) =>
        new PageNodesTail(this, ctx, pacc, placc, paacc, cacc);

      internal static readonly PageNodes Instance = new PageNodes();
    }

    /// <summary>
    /// The partial application of PageNodes: it stores the five earlier arguments so that a later
    /// two-argument call can finish the page.
    /// </summary>
    internal sealed class PageNodesTail : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<PositionalNode>>
    {
      /// <summary>
      /// A back-reference to the creating PageNodes; Invoke does not read it.
      /// </summary>
      public PageNodes owner;
      public NodePath ctx;
      public Folder.Folded<Property, IEnumerable<PositionalNode>> pacc;
      /// <summary>
      /// Null stands for None here, so code that reads this field must check for null before using
      /// Value.
      /// </summary>
      public FSharpOption<Folder.Folded<PageLayout, IEnumerable<PositionalNode>>> placc;
      /// <summary>
      /// Also an F# option, with null for None, like placc.
      /// </summary>
      public FSharpOption<Folder.Folded<PageActions, IEnumerable<PositionalNode>>> paacc;
      /// <summary>
      /// The code-block fold is required, not optional, so its nodes are always appended last.
      /// </summary>
      public Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>> cacc;

      internal PageNodesTail(PageNodes owner, NodePath ctx, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, FSharpOption<Folder.Folded<PageLayout, IEnumerable<PositionalNode>>> placc, FSharpOption<Folder.Folded<PageActions, IEnumerable<PositionalNode>>> paacc, Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>> cacc)
      {
        this.owner = owner;
        this.ctx = ctx;
        this.pacc = pacc;
        this.placc = placc;
        this.paacc = paacc;
        this.cacc = cacc;
      }

      /// <summary>
      /// Builds properties, then layout, then actions, then code; keywordId and p are ignored.
      /// Example: with placc None and paacc Some, the result is pacc.Result followed by
      /// paacc.Value.Result and then cacc.Result.
      /// </summary>
      public override IEnumerable<PositionalNode> Invoke(Identifier keywordId, ImmutableArray<Position> p)
      {
        // Skipping the append when the layout is None avoids dereferencing Value on a null option.
        var withLayout = placc is null ? pacc.Result : SeqModule.Append(pacc.Result, placc.Value.Result);
        // Built on withLayout, so the action nodes always follow any layout nodes.
        var withActions = paacc is null ? withLayout : SeqModule.Append(withLayout, paacc.Value.Result);
        return SeqModule.Append(withActions, cacc.Result);
      }
    }

    internal sealed partial class PageExtensionNodes : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<Property, IEnumerable<PositionalNode>>, FSharpOption<Folder.Folded<PageExtensionLayout, IEnumerable<PositionalNode>>>, FSharpOption<Folder.Folded<PageExtensionActions, IEnumerable<PositionalNode>>>, Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>>
    {
      /// <summary>
      /// Holds no state. The type's signature mirrors PageNodes, except that it takes an extension
      /// layout and extension actions, and it likewise yields a function of an identifier and
      /// positions.
      /// </summary>
      internal PageExtensionNodes()
      {
      }
    }
  }
}
