/*
 * Models one node of a tree of source ranges: a node path, a start position, an optional code
 * start position, a stop position and child nodes. TryFind searches children before the node
 * itself, so the deepest node covering an index wins. get_CheckIntegrity walks the same tree
 * recursively and throws on the first range that is not nested inside its parent's range. ToString
 * gives a one-line summary, Print renders the subtree through WriteTo, and Positions flattens the
 * positions of several nodes through NodePositions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics {
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  [DebuggerDisplay("{Context}")]
  public readonly partial struct PositionalNode {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SemanticAnalysis.NodePath context;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Vallavan.Syntax.Position startPosition;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<Vallavan.Syntax.Position> codeStartPosition;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Vallavan.Syntax.Position stopPosition;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<PositionalNode> children;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public SemanticAnalysis.NodePath Context {
      [DebuggerNonUserCode]
      get { return context; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Vallavan.Syntax.Position StartPosition {
      [DebuggerNonUserCode]
      get { return startPosition; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<Vallavan.Syntax.Position> CodeStartPosition {
      [DebuggerNonUserCode]
      get { return codeStartPosition; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public Vallavan.Syntax.Position StopPosition {
      [DebuggerNonUserCode]
      get { return stopPosition; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpList<PositionalNode> Children {
      [DebuggerNonUserCode]
      get { return children; }
    }
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PositionalNode))]
    public PositionalNode(SemanticAnalysis.NodePath context, Vallavan.Syntax.Position startPosition, FSharpOption<Vallavan.Syntax.Position> codeStartPosition, Vallavan.Syntax.Position stopPosition, FSharpList<PositionalNode> children) {
      this.context = context;
      this.startPosition = startPosition;
      this.codeStartPosition = codeStartPosition;
      this.stopPosition = stopPosition;
      this.children = children;
    }
    // The same fields under the names the node folders of namespace Vallavan.Semantics.PositionalTree read them by.
    internal Vallavan.Syntax.Position ciz => startPosition;
    internal FSharpOption<Vallavan.Syntax.Position> cja => codeStartPosition;
    internal Vallavan.Syntax.Position cjb => stopPosition;
    internal FSharpList<PositionalNode> cjc => children;

    /// <summary>
    /// Each node is mapped through NodePositions and the resulting sequences are concatenated
    /// lazily in input order, so an empty input gives an empty sequence.
    /// </summary>
    public static IEnumerable<Vallavan.Syntax.Position> Positions(IEnumerable<PositionalNode> nodes) {
      return Microsoft.FSharp.Collections.SeqModule.Concat<IEnumerable<Vallavan.Syntax.Position>, Vallavan.Syntax.Position>(Microsoft.FSharp.Collections.SeqModule.Map(FSharpFunc<PositionalNode, IEnumerable<Vallavan.Syntax.Position>>.FromConverter(PositionalNode.NodePositions), nodes));
    }
    public FSharpOption<PositionalNode> TryFind(int index) {
      // TryPick stops at the first child in list order that returns Some, and each child recurses
      // the same way, so the innermost match is found first.
      FSharpOption<PositionalNode> a = Microsoft.FSharp.Collections.SeqModule.TryPick(FSharpFunc<PositionalNode, FSharpOption<PositionalNode>>.FromConverter(child => child.TryFind(index)), this.children);
      // An FSharpOption of None is null, so a non-null value means some descendant contains the
      // index.
      if (a != null) {
        return a;
      }
      // The node itself answers only when no child does. Example: parent 0..10 with child 2..5
      // gives the child for index 3, the parent for 7, and None for 10, since the stop is
      // exclusive.
      if (this.Contains(index)) {
        return FSharpOption<PositionalNode>.Some(this);
      }
      return null;
    }
    /// <summary>
    /// Parent-level checks run before recursing into a child, so a violation nearer the root is
    /// reported before deeper ones; each message includes the printed node for locating it.
    /// </summary>
    public void get_CheckIntegrity() {
      FSharpOption<Vallavan.Syntax.Position> a = this.codeStartPosition;
      if (a != null) {
        // The code start's StartIndex must not fall before this node's start.
        if (a.Value.StartIndex < this.startPosition.StartIndex) {
          throw new Exception($"Code start position lower than start position in object {this.context.Object.NameReference}:\r\n{this.Print()}");
        }
        // The code position's StopIndex is compared with the node's stop, keeping the code part
        // inside the node's range.
        if (a.Value.StopIndex > this.stopPosition.StopIndex) {
          throw new Exception($"Code stop position greater than stop position in object {this.context.Object.NameReference}:\r\n{this.Print()}");
        }
      }
      foreach (PositionalNode child in this.children) {
        // Each child's range must lie within the parent's range before that child's own subtree is
        // checked.
        if (child.startPosition.StartIndex < this.startPosition.StartIndex) {
          throw new Exception($"Child start position lower than parent start position in object {this.context.Object.NameReference}:\r\nChild:\r\n{child.Print()}\r\nParent:\r\n{this.Print()}");
        }
        if (child.stopPosition.StopIndex > this.stopPosition.StopIndex) {
          throw new Exception($"Child stop position greater than parent stop position in object {this.context.Object.NameReference}:\r\nChild:\r\n{child.Print()}\r\nParent:\r\n{this.Print()}");
        }
        child.get_CheckIntegrity();
      }
    }
    /// <summary>
    /// The range is half-open: the start's StartIndex is included and the stop's StopIndex is
    /// excluded, so start 4 and stop 9 contain indices 4 to 8.
    /// </summary>
    public bool Contains(int index) => this.startPosition.StartIndex <= index && index < this.stopPosition.StopIndex;
    public override string ToString() {
      // The code segment appears between start and stop only when a code start is present.
      string codePart = this.codeStartPosition != null ? " - " + PositionalNode.FormatPosition("code", this.codeStartPosition.Value) : "";
      string range = PositionalNode.FormatPosition("start", this.startPosition) + codePart + " - " + PositionalNode.FormatPosition("stop", this.stopPosition);
      return $"{this.context.PathLabel(false, true, null)} @ {range} | {this.children.Length} children";
    }
    public string Print() {
      StringBuilder a = new StringBuilder();
      // Writing starts at level 0, so the root is rendered first and its children follow beneath
      // it.
      this.WriteTo(a, 0);
      return a.ToString();
    }
  }
}
